using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Protection;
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
            public readonly string Root;   // the checkout

            public StandIn()
            {
                string bin = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                Root = bin;
                while (!File.Exists(Path.Combine(Root, "BlastersDesktop.sln"))) Root = Path.GetDirectoryName(Root);
                string config = new DirectoryInfo(bin).Parent.Name;
                Copy(Path.Combine(Root, "stubs", "BMSServer", "data"), Data);
                Address = "127.0.0.1:" + FreePort();
                string exe = Path.Combine(Root, "stubs", "BMSServer", "bin", config, "net48", "BMSServer.exe");
                string args = string.Format("{0} \"{1}\"", Address.Split(':')[1], Data);
                bool mono = Type.GetType("Mono.Runtime") != null;
                _Server = Process.Start(new ProcessStartInfo(mono ? Process.GetCurrentProcess().MainModule.FileName : exe, mono ? "\"" + exe + "\" " + args : args)
                { UseShellExecute = false, RedirectStandardOutput = true });
                Assert.StartsWith("BMSServer listening", _Server.StandardOutput.ReadLine());
                System.Threading.Tasks.Task.Run(() => _Server.StandardOutput.ReadToEnd());  // its request log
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

        // Tasks > Check bulletins: a user in the Americas gets the published bulletin for the world, with its
        // document, but neither the one for Europe nor the draft. While the other app holds the cache's lock
        // (beyond the five seconds waited) the cache is left alone.
        [Fact]
        public void BulletinCacheGetsTheUsersBulletinsAndDocuments()
        {
            UserProfile.Email = "user@example.com";
            UserProfile.RegionCode = "vt00000000024193";
            BDBulletinCache.ClearCacheFolder();
            var cache = new BDBulletinCache(false);
            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                var other = new Thread(() =>
                {
                    var otherApp = new BDBulletinCache(false);
                    otherApp.LockAccess();
                    held.Set();
                    release.WaitOne();
                    otherApp.UnLockAccess();
                });
                other.Start();
                held.WaitOne();
                try
                {
                    Assert.False(cache.UpdateCache(false));
                    Assert.Empty(cache.Messages);
                }
                finally
                {
                    release.Set();
                    other.Join();
                }
            }
            cache.UpdateCache(false);
            Assert.Equal(new[] { 1 }, cache.Messages.Select(b => b.PrimaryKey).Where(k => k <= 3).OrderBy(k => k));
            BDBulletinClass first = cache.Messages.Single(b => b.PrimaryKey == 1);
            Assert.Equal(File.ReadAllBytes(Path.Combine(_StandIn.Data, "documents", "1.dat")), File.ReadAllBytes(cache.DataFolder + first.BulletinFile()));
        }

        // Update: the latest patch's files are fetched (gzip, size and CRC checked) into the update folder.
        [Fact]
        public void RemoteUpdateDownloadsThePatchFiles()
        {
            string app = Path.Combine(_StandIn.Data, "app");
            Directory.CreateDirectory(app);
            var status = BDUpdateStatus.usUnknown;
            var update = new BDRemoteUpdate(null, "{6F1C2A4E-3B7D-4E58-9A61-2C0D5B8E7F13}", "Release", "", app, false, (u, s) => { status = s; return false; });
            try
            {
                update.PerformRemoteUpdate();
                Assert.Equal(BDUpdateStatus.usPatchReady, status);
                Assert.Equal(3, update.PatchNumber);
                Assert.Equal(File.ReadAllBytes(Path.Combine(_StandIn.Data, "patches", "1", "Docs", "ReadMe.txt")), File.ReadAllBytes(update.UpdateFolder + "Docs\\ReadMe.txt"));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(update.UpdateFolder.TrimEnd('/', '\\')), true);
            }
        }

        // Tasks > Check for new software: the encoded configuration is fetched, cached and loaded.
        [Fact]
        public void ConfigurationIsLoadedFromTheServer()
        {
            var config = new BDConfiguration(false, "en");
            config.UpdateCachedFile();
            Assert.True(config.Valid);
            Assert.Equal(new[] { "Blast Planner", "Field Tools", "Vibration Monitor" }, config.Softwares.Select(sw => sw.Name));
            Assert.Equal("http://" + _StandIn.Address + "/downloads/BlastPlannerSetup.exe", config.Softwares[0].InstallUrl);
            Assert.Equal("Vibration Monitor", config.GetKey("VIBMON").Name);
        }

        // The licence service refuses every activation; the reply carries the reason.
        [Fact]
        public void ActivationIsRefused()
        {
            Assert.False(TestProtection.TestPerformActivation("BLTPLN-0000", out int reason, out string message));
            Assert.Equal(12, reason);
            Assert.NotEqual("", message);
        }

        // Protection dialog, web settings Test: nothing is tried while the internet is off.
        [Fact]
        public void LicenceServiceTestFollowsTheUseInternetChoice()
        {
            InternetConnection.Instance.UseInternet = false;
            Assert.Equal(WebServiceConnectorTestResult.CantAccessWeb, WebServiceConnector.Instance.TestConnectionEx());
            InternetConnection.Instance.UseInternet = true;
            Assert.Equal(WebServiceConnectorTestResult.Success, WebServiceConnector.Instance.TestConnectionEx());
        }
    }
}
