using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Calnoza.WinForms;
using Galmevo.Utils;
using Xunit;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// The forms and controls of issue 8, the server ones against the server stand-in.
    /// </summary>
    public class FormsTests : IClassFixture<ServerTests.StandIn>
    {
        private static readonly string Repo = FindRepo();
        private readonly ServerTests.StandIn _Server;

        public FormsTests(ServerTests.StandIn server)
        {
            _Server = server;
        }

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BlastersDesktop.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// Points the web services at the server stand-in, in the app data of the test.
        /// </summary>
        private void Connect()
        {
            AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE).SetValue("ServerAddress", _Server.Address);
            UserProfile.Email = "tester@example.com";
        }

        /// <summary>
        /// Pumps messages until done() holds, for at most 60 s.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void InstallTabListsTheServedSoftwareAnExternalUserMayInstall()
        {
            using (new TempAppData())
            {
                Connect();
                UserProfile.RegionCode = "AUS";
                var config = new BDConfiguration(false, "en");
                config.UpdateCachedFile();
                // No keys on this machine: not a registered (internal) user.
                var prot = new BDProtection();
                using (var tab = new ucInstallMgr { Config = config, Protection = prot })
                {
                    tab.Initialize();
                    var grid = (DevExpress.XtraGrid.GridControl)tab.Controls.Find("gridAvailable", true)[0];
                    var names = ((List<BDSoftware>)grid.DataSource).Select(s => s.Name).ToArray();
                    // Internal-only Field Tools and Vibration Monitor (not offered in AUS) are left out.
                    Assert.Equal(new[] { "Blast Planner" }, names);
                }
            }
        }

        [Fact]
        public void UpdateTaskCopiesThePatchIntoTheProgramFolder()
        {
            using (var data = new TempAppData())
            {
                Connect();
                // frmUpdateTask installs into <Program Files>\<TypicalInstall>, here in the test's app data.
                string app = Path.Combine(CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES), "Blast Planner");
                var sw = new BDSoftware
                {
                    Name = "Blast Planner", Promotion = "Release", LatestVersion = "3.2.0",
                    UpdateGuid = "{6F1C2A4E-3B7D-4E58-9A61-2C0D5B8E7F13}",
                    TypicalLocation = "Blast Planner", VersionedFile = "ChargeTables.xml",
                };
                // UpdateFolderOnly runs the update installer from the running program's folder.
                string installer = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdateInstaller.exe");
                bool copied = !File.Exists(installer);
                if (copied)
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInstaller.exe"), installer);
                var config = new BDConfiguration();
                try
                {
                    using (var task = new frmUpdateTask { Software = sw, Config = config, Protection = new BDProtection() })
                    {
                        task.Show();
                        var close = (Button)task.Controls.Find("btnClose", true)[0];
                        WaitFor(() => close.Visible);
                        Assert.True(File.Exists(Path.Combine(app, "ChargeTables.xml")));
                        Assert.True(File.Exists(Path.Combine(app, "Docs", "ReadMe.txt")));
                        Assert.Equal(app, config.InstalledSoftwares.Single().Location.Replace('\\', '/'));
                        close.PerformClick();
                    }
                }
                finally
                {
                    if (copied)
                        File.Delete(installer);
                    Directory.Delete(Path.Combine(Path.GetTempPath(), "Galmevo", "Updater", sw.UpdateGuid), true);
                }
            }
        }

        [Fact]
        public void BulletinEditorWritesTheEditsIntoTheBulletin()
        {
            using (var data = new TempAppData())
            {
                var regions = new BDRegionTree();
                regions.AddRegion(1, "WORLD", "World", 0);
                regions.AddRegion(2, "EUR", "Europe", 1);
                regions.AddRegion(3, "GB", "United Kingdom", 2);
                regions.PrepareLinks();
                var msg = new BDBulletinClass { Subject = "Old", Regions = new[] { "WORLD" }, FileID = "f1", FileType = ".txt" };
                string folder = data.Root + Path.DirectorySeparatorChar;
                File.WriteAllText(folder + "f1.txt", "Bulletin text");
                string attachment = "";

                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var frm = Application.OpenForms.OfType<frmBDNewMessage>().FirstOrDefault();
                    if (frm == null) return;
                    timer.Stop();
                    Func<string, Control> find = name => frm.Controls.Find(name, true)[0];
                    find("txtSubject").Text = "Blasting paused";
                    var list = (CheckedListBox)find("lbxRegions");
                    list.SetItemChecked(0, false);
                    list.SetItemChecked(2, true);
                    ((DateTimePicker)find("dateExpiry")).Value = new DateTime(2027, 1, 31);
                    ((ComboBox)find("cmbImportance")).SelectedIndex = 0;
                    ((ComboBox)find("cmbVisibility")).SelectedIndex = 1;
                    ((CheckBox)find("chkPublish")).Checked = true;
                    ((Button)find("btnOK")).PerformClick();
                };
                timer.Start();
                Assert.True(frmBDNewMessage.Execute(null, regions, folder, msg, false, ref attachment));

                Assert.Equal("Blasting paused", msg.Subject);
                Assert.Equal(new[] { "GB" }, msg.Regions);
                Assert.Equal(new DateTime(2027, 1, 31), msg.DateExpiry);
                Assert.Equal(0, msg.Importance);
                Assert.Equal(1, msg.IsInternal);
                Assert.True(msg.IsPublished);
                // No new document chosen: nothing to upload.
                Assert.Equal("", attachment);
            }
        }

        [Theory]
        [InlineData("Setup.ico", "")]
        [InlineData("", "Setup.exe")]
        public void InstalledSoftwareTakesItsSmallestAndLargestIcon(string iconFile, string processName)
        {
            string folder = Path.Combine(Repo, "stubs", "Setup", iconFile != "" ? "" : Path.Combine("bin", "Debug", "net48"));
            var inst = new BDInstalledSoftware { Location = folder, Software = new BDSoftware { IconFile = iconFile, ProcessName = processName } };
            inst.UpdateIcons();
            Assert.Equal(16, inst.SmallIcon.Height);
            Assert.Equal(48, inst.LargeIcon.Height);
        }
    }
}
