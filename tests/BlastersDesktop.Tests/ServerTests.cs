using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Utils;
using Xunit;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// The program's web service calls against the server stand-in (stubs/BMSServer), started on a free port
    /// with a temp copy of its sample data.
    /// </summary>
    public class ServerTests : IClassFixture<ServerTests.StandIn>
    {
        public sealed class StandIn : IDisposable
        {
            private readonly Process _Server;
            private readonly TempAppData _AppData = new TempAppData();
            public readonly string Data = Path.Combine(Path.GetTempPath(), "bms-" + Guid.NewGuid().ToString("N"));
            public readonly string Address;

            public StandIn()
            {
                string bin = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                string root = bin;
                while (!File.Exists(Path.Combine(root, "BlastersDesktop.sln"))) root = Path.GetDirectoryName(root);
                string config = new DirectoryInfo(bin).Parent.Name;
                Copy(Path.Combine(root, "stubs", "BMSServer", "data"), Data);
                Address = "127.0.0.1:" + FreePort();
                _Server = Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                    string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(root, "stubs", "BMSServer", "bin", config, "net48", "BMSServer.exe"), Address.Split(':')[1], Data))
                { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.StartsWith("BMSServer listening", _Server.StandardOutput.ReadLine());
            }

            public static int FreePort()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }

            private static void Copy(string from, string to)
            {
                Directory.CreateDirectory(to);
                foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
                foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
            }

            public void Dispose()
            {
                _Server.Kill();
                _Server.WaitForExit();
                Directory.Delete(Data, true);
                _AppData.Dispose();
            }
        }

        private readonly StandIn _StandIn;

        public ServerTests(StandIn standIn)
        {
            _StandIn = standIn;
            AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE).SetValue("ServerAddress", standIn.Address);
        }

        private static void WithServerAddress(string address, Action action)
        {
            var node = AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE);
            string saved = node.asString("ServerAddress", "");
            node.SetValue("ServerAddress", address);
            try { action(); }
            finally { node.SetValue("ServerAddress", saved); }
        }

        [Fact]
        public void TestConnectionReachesTheServer()
        {
            Assert.True(BDServiceConnector.TestConnection(out string result));
            Assert.Contains(_StandIn.Address, result);
        }

        [Fact]
        public void ClosedPortIsAServiceFailureWithAMessage()
        {
            WithServerAddress("127.0.0.1:" + StandIn.FreePort(), () =>
            {
                Assert.False(BDServiceConnector.TestConnection(out string message));
                Assert.StartsWith("Unable to connect to the server", message);
            });
        }

        [Fact]
        public void MissingServerAddressIsNotAServiceFailure()
        {
            WithServerAddress("", () => Assert.Throws<Exception>(() => BDServiceConnector.TestConnection(out string message)));
        }
    }
}
