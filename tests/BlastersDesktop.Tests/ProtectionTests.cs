using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using DevExpress.XtraEditors;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Protection;
using Galmevo.Utils;
using Galmevo.Utils.Forms;
using Xunit;

namespace BlastersDesktop.Tests
{
    public class ProtectionTests
    {
        // A product key as a user types it: the product code, then the 14 key bytes encoded.
        internal const string TypedKey = "TESTPROD-LTCX-GXCS-LKHW-J32U-AAAR-2QS";

        internal const string Config = "<Configuration><Production><Installs/><Keys>"
            + "<Product><ID>INTERN</ID><Name>Internal</Name><InternalOnly>true</InternalOnly></Product>"
            + "<Product><ID>AUSONLY</ID><Name>Australia only</Name><InternalOnly>false</InternalOnly><Regions><Region>AUS</Region></Regions></Product>"
            + "<Product><ID>ALL</ID><Name>Everywhere</Name><InternalOnly>false</InternalOnly></Product>"
            + "<Product><ID>OFF</ID><Name>Disabled</Name><InternalOnly>false</InternalOnly><Enabled>false</Enabled></Product>"
            + "<Product><ID>TESTPROD</ID><Name>Test product</Name><InternalOnly>false</InternalOnly></Product>"
            + "</Keys></Production></Configuration>";

        [Fact]
        public void TypedKeyIsDecodedAndItsCrcChecked()
        {
            ProductKey key = new ProductKey(TypedKey);
            Assert.Equal("TESTPROD", key.ProductID);
            Assert.Equal(4711u, key.SequenceNum);
            Assert.Equal(TypedKey, key.ToString());
            // One character mistyped: the block still decodes, but its CRC no longer matches.
            Assert.Throws<ArgumentException>(() => new ProductKey(TypedKey.Replace("LTCX", "LTCY")));
            // A character outside the typable set, or a character missing.
            Assert.Throws<ArgumentException>(() => new ProductKey(TypedKey.Replace("LTCX", "LTC1")));
            Assert.Throws<ArgumentException>(() => new ProductKey(TypedKey.Substring(0, TypedKey.Length - 1)));
        }

        [Fact]
        public void KeyFileIsWrittenAndLoadedBack()
        {
            using (new TempAppData())
            {
                BDProtection protection = new BDProtection();
                BDProductInstallKey key = new BDProductInstallKey();
                key.ProductKey = new ProductKey(TypedKey);
                key.ProductID = key.ProductKey.ProductID;
                key.Name = "Test product";
                Assert.Equal(0, key.SaveFile());

                protection.CheckKeys();
                BDProductInstallKey loaded = protection.GetProduct("TESTPROD");
                Assert.Equal(TypedKey, loaded.Key);
                Assert.Equal("Test product", loaded.Name);
                Assert.Equal(BDProductInstallKeyStatus.Inactive, loaded.Status);
                Assert.False(protection.BDValid());

                // A file cut short is not valid, so CheckKeys would delete it.
                string file = BDProductInstallKey.KeyFile("TESTPROD");
                File.WriteAllBytes(file, File.ReadAllBytes(file).Take(40).ToArray());
                Assert.False(new BDProductInstallKey(file).Valid());
            }
        }

        [Fact]
        public void OfferedKeysLeaveOutInternalOtherRegionsDisabledAndPresent()
        {
            using (new TempAppData())
            {
                BDConfiguration config = new BDConfiguration();
                config.LoadFile(false, "en", Config);
                BDProtection protection = new BDProtection();
                BDProductInstallKey present = new BDProductInstallKey();
                present.ProductKey = new ProductKey(TypedKey);
                present.ProductID = "TESTPROD";
                present.SaveFile();
                protection.CheckKeys();

                UserProfile.RegionCode = "USA";
                Assert.Equal(new[] { "ALL" }, protection.GetAvailableKeys(config).Select(k => k.ID));
                UserProfile.RegionCode = "aus";
                Assert.Equal(new[] { "AUSONLY", "ALL" }, protection.GetAvailableKeys(config).Select(k => k.ID));
            }
        }

        [Fact]
        public void LicenceDialogRefusesWithoutKey()
        {
            using (new TempAppData())
            {
                Assert.False(CheckProtection(null, 0, "licenceKeyPage"));
            }
        }

        [Fact]
        public void TrialDaysCountFromTheInstallDate()
        {
            using (new TempAppData())
            {
                int today = DateTime.Now.Subtract(CopyProtection.BaseDate).Days;
                new BDInstallationID();
                SetInstallDay(today - 10);
                Assert.True(CheckProtection("TESTTRL", 30, "trialPage"));
                SetInstallDay(today - 40);
                Assert.False(CheckProtection("TESTTRL", 30, "trialPage"));
            }
        }

        // A program's start continues the trial, then its Help menu shows the status in the same dialog:
        // each page the dialog shows is the only one seen, Web settings... and its OK and Close among them.
        [Fact]
        public void StatusShowsAloneAfterTheTrialContinues()
        {
            using (new TempAppData())
            using (frmProtectionDlg dlg = new frmProtectionDlg())
            using (Timer timer = new Timer { Interval = 100 })
            {
                dlg.ProductID = "TESTPROD";
                dlg.SearchIDs = new[] { "TESTPROD" };
                dlg.TrialProductID = "TESTTRL";
                dlg.TrialPeriod = 30;
                var tabs = (DevExpress.XtraTab.XtraTabControl)Field(dlg, "tabControl");
                var clicks = new Queue<string>(new[] { "trialContinueButton", "statusWebSettingsButton", "webSettingsOkButton", "statusCloseButton" });
                var seen = new List<object>();
                timer.Tick += (s, e) =>
                {
                    if (!dlg.Visible || clicks.Count == 0) return;
                    seen.Add(tabs.TabPages.Cast<TabPage>().Single(p => p.Visible));
                    ((Button)Field(dlg, clicks.Dequeue())).PerformClick();
                };
                timer.Start();
                Assert.True(dlg.CheckProtection());
                dlg.ShowStatus();
                Assert.Equal(new[] { "trialPage", "statusPage", "webSettingsPage", "statusPage" }.Select(p => Field(dlg, p)), seen);
                Assert.Equal("TESTTRL", ((Control)Field(dlg, "productIdValueLabel")).Text);
            }
        }

        static void SetInstallDay(int day)
        {
            BDInstallationID install = new BDInstallationID();
            install._InstallDates.Text = "TESTPROD=" + day;
            Assert.Equal(0, install.SaveFile());
        }

        // Runs the dialog's start-up check the way a Galmevo program does; the dialog is shown
        // first, so the check selects its page instead of opening it modally.
        static bool CheckProtection(string trialID, int trialPeriod, string page)
        {
            using (frmProtectionDlg dlg = new frmProtectionDlg())
            {
                dlg.ProductID = "TESTPROD";
                dlg.SearchIDs = new[] { "TESTPROD" };
                dlg.TrialProductID = trialID ?? "";
                dlg.TrialPeriod = trialPeriod;
                dlg.Show();
                bool result = dlg.CheckProtection(false);
                Assert.Same(Field(dlg, page), ((DevExpress.XtraTab.XtraTabControl)Field(dlg, "tabControl")).SelectedTabPage);
                return result;
            }
        }

        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }

    /// <summary>
    /// Add key and Release against the server stand-in, which refuses every activation, and with no
    /// server: each ends in the code the keys tab shows its message for, and no key is stored.
    /// </summary>
    public class ProtectionServerTests : IClassFixture<ServerTests.StandIn>
    {
        readonly ServerTests.StandIn _StandIn;

        public ProtectionServerTests(ServerTests.StandIn standIn)
        {
            _StandIn = standIn;
        }

        [Fact]
        public void KeysTabShowsTheRefusalAndReleaseEndsInItsCode()
        {
            IPreferenceNode settings = AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE);
            BDConfiguration config = new BDConfiguration();
            config.LoadFile(false, "en", ProtectionTests.Config);
            BDProtection protection = new BDProtection();
            BDProductInstallKey key = new BDProductInstallKey();
            key.ProductKey = new ProductKey(ProtectionTests.TypedKey);
            key.ProductID = "TESTPROD";
            using (ucProductKeyMgr keys = new ucProductKeyMgr())
            {
                keys.Config = config;
                keys.Protection = protection;
                keys.Initialize();
                ((TextEdit)ProtectionTests.Field(keys, "editNewKey")).Text = ProtectionTests.TypedKey;

                settings.SetValue("ServerAddress", _StandIn.Address);
                Assert.Equal("The activation has failed", MessageOf(keys, "btnAddKey_Click"));
                Assert.Equal(12, key.Release(protection));

                settings.SetValue("ServerAddress", "127.0.0.1:" + ServerTests.StandIn.FreePort());
                Assert.Equal("Communication error with server", MessageOf(keys, "btnAddKey_Click"));
                Assert.Equal(9, key.Release(protection));   // "Unable to contact server to release keys"

                Assert.Empty(protection.ProductKeys);
                Assert.False(File.Exists(BDProductInstallKey.KeyFile("TESTPROD")));
            }
        }

        // Runs a handler of the control and returns the text of the message box it shows, closing it.
        static string MessageOf(Control control, string handler)
        {
            string text = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                            f.Close();
                            break;
                        }
                    }
                };
                timer.Start();
                control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
            }
            return text;
        }
    }
}
