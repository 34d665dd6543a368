using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;
using Xunit;
using static BlastersDesktop.Tests.Ui;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// The main window's bulletin bar, its window messages and the install tab's upgrade, against the server stand-in.
    /// </summary>
    public class MainWindowTests : IClassFixture<ServerTests.StandIn>
    {
        private readonly ServerTests.StandIn _StandIn;

        public MainWindowTests(ServerTests.StandIn standIn)
        {
            _StandIn = standIn;
            AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE).SetValue("ServerAddress", standIn.Address);
            UserProfile.Email = "user@example.com";
            UserProfile.RegionCode = "vt00000000024193";
        }

        private static void WaitFor(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static void WithMainWindow(Action<frmMainForm> action)
        {
            using (var tray = new BDTrayApp())
            {
                // The start's alert pass brings the configuration cache up to date first.
                tray.Start();
                Application.DoEvents();
                try { action(tray.MainWindow); }
                finally { tray.ExitThread(); }
            }
        }

        [Fact]
        public void BulletinBarStepsThroughTheBulletinsAndWrapsAround()
        {
            WithMainWindow(main =>
            {
                var bulletin = new BDBulletinClass { Subject = "Site visit", FileID = Guid.NewGuid().ToString(), FileType = ".txt", Regions = new[] { "WORLD" }, IsPublished = true, DateExpiry = DateTime.Now.AddDays(7) };
                BDServiceConnector.WebService.SetMessage(Environment.MachineName, UserProfile.Email, bulletin.ToMessageChunk(), Encoding.UTF8.GetBytes("Visit on Monday"));
                ClickMenu(main, "Check for new bulletins");
                Control bar = Find<Control>(main, "labBulletinClick");
                string first = bar.Text;
                Assert.Equal("Click here for \"Site visit\"", first);
                Assert.True(Find<Control>(main, "labNew").Visible);

                Find<Button>(main, "btnNext").PerformClick();
                string second = bar.Text;
                Assert.NotEqual(first, second);
                Find<Button>(main, "btnNext").PerformClick();
                Assert.Equal(first, bar.Text);
                Find<Button>(main, "btnPrev").PerformClick();
                Assert.Equal(second, bar.Text);
            });
        }

        [Fact]
        public void ClearBulletinCacheEmptiesTheFolderAndDownloadsTheBulletinsAgain()
        {
            WithMainWindow(main =>
            {
                string stray = new BDBulletinCache(false).DataFolder + "stray.txt";
                File.WriteAllText(stray, "old");
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    timer.Stop();
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                ClickMenu(main, "Clear bulletin cache");
                Assert.False(File.Exists(stray));
                Assert.StartsWith("Click here for \"", Find<Control>(main, "labBulletinClick").Text);
            });
        }

        // Help Center, Release notes, Check for updates and the logo each hand their address to the desktop's opener
        // (the stand-in, which records it).
        [Fact]
        public void HelpAddressesAndTheLogoReachTheOpener()
        {
            string opened = Path.GetTempFileName(), path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("BD_OPENED", opened);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(_StandIn.Root, "stubs", "bin") + ":" + path);
            try
            {
                WithMainWindow(main =>
                {
                    foreach (string caption in new[] { "Help Center", "Release notes", "Check for updates" }) ClickMenu(main, caption);
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find<PictureBox>(main, "pictureBox1"), new object[] { EventArgs.Empty });
                    WaitFor(() => File.ReadAllLines(opened).Length == 4);
                });
                Assert.Equal(new[] { "http://www.vendor.example", "https://www.vendor.example/link/blasters-desktop", "https://www.vendor.example/link/downloads", "https://www.vendor.example/link/release-notes" },
                    File.ReadAllLines(opened).OrderBy(a => a));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("BD_OPENED", null);
                File.Delete(opened);
            }
        }

        [Fact]
        public void PostedMessagesReloadTheConfigurationAndTheAvailableSoftware()
        {
            WithMainWindow(main =>
            {
                var available = Find<DevExpress.XtraGrid.GridControl>(main, "gridAvailable");
                Assert.NotEmpty((List<BDSoftware>)available.DataSource);
                main.Config.Softwares.Clear();
                ucProductKeyMgr.PostMessage(main.Handle, frmMainForm.WMUSER_UPDATEAVAILABLESOFT, 0, 0);
                WaitFor(() => ((List<BDSoftware>)available.DataSource).Count == 0);
                Assert.Empty((List<BDSoftware>)available.DataSource);

                BDConfiguration old = main.Config;
                ucProductKeyMgr.PostMessage(main.Handle, frmMainForm.WMUSER_UPDATECONFIG, 0, 0);
                WaitFor(() => main.Config != old);
                Assert.NotSame(old, main.Config);
            });
        }

        [Fact]
        public void DoubleClickOnAnApplicationStartsItInItsFolder()
        {
            string folder = Path.Combine(CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES), "Galmevo", "Blast Planner");
            string started = Path.Combine(folder, "started.txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version.txt"), "3.2.0\n");
            File.WriteAllText(Path.Combine(folder, "BlastPlanner.exe"), "#!/bin/sh\npwd > started.txt\n");
            Process.Start("chmod", "+x \"" + Path.Combine(folder, "BlastPlanner.exe") + "\"").WaitForExit();
            try
            {
                WithMainWindow(main =>
                {
                    main.SetContext(2);
                    var list = Find<ListView>(main, "listView1");
                    list.Items[0].Selected = true;
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                    WaitFor(() => File.Exists(started) && new FileInfo(started).Length > 0);
                    Assert.Equal(folder, File.ReadAllText(started).Trim());
                });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UpgradeShowsTheNewVersionWhenTheInstallWindowCloses()
        {
            string folder = Path.Combine(CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES), "Galmevo", "Blast Planner");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version.txt"), "3.1.0\n");
            try
            {
                var config = new BDConfiguration(false, "en");
                config.UpdateCachedFile();
                var prot = new BDProtection();
                using (var tab = new ucInstallMgr { Config = config, Protection = prot })
                {
                    tab.Initialize();
                    BDInstalledSoftware installed = config.InstalledSoftwares.Single();
                    Assert.True(installed.Upgradable);
                    int finished = 0;
                    installed.Software.InstallFinished += (s, e) => finished++;
                    Assert.True(installed.Software.Install(config, prot));
                    int early = finished;
                    var task = Application.OpenForms.OfType<frmInstallTask>().Single();
                    var close = Find<Button>(task, "btnClose");
                    WaitFor(() => close.Visible);
                    close.PerformClick();
                    Application.DoEvents();
                    Assert.Equal(new[] { 0, 1 }, new[] { early, finished });
                    Assert.Equal("3.2.0", config.InstalledSoftwares.Single().Version);
                    Assert.False(config.InstalledSoftwares.Single().Upgradable);

                    // Uninstalled: the search no longer links the software to an installation.
                    File.Delete(Path.Combine(folder, "version.txt"));
                    config.UpdateInstalled();
                    Assert.Null(installed.Software.Installation);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
