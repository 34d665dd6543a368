using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Calnoza.Utils;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.BMSDesktop;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;
using Xunit;

namespace BlastersDesktop.Tests
{
    public class CalnozaTests : IDisposable
    {
        private readonly TempAppData _Data = new TempAppData();

        public void Dispose()
        {
            _Data.Dispose();
        }

        [Fact]
        public void RegionTreeCacheIsReadBackWithLinks()
        {
            BDRegionTree tree = new BDRegionTree();
            tree.AddRegion(1, "WORLD", "World", 0);
            tree.AddRegion(2, "EU", "Europe", 1);
            tree.AddRegion(3, "BA", "Bosnia & Herzegovina", 2);
            tree.WriteCache();

            BDRegionTree loaded = new BDRegionTree();
            Assert.Equal(new[] { "WORLD", "EU", "BA" }, loaded.Regions.Select(r => r.RegionCode));
            Assert.Equal("Bosnia & Herzegovina", loaded[2].RegionName);
            Assert.Equal("Europe", loaded.FindParent("Bosnia & Herzegovina"));
            ArrayList list = new ArrayList();
            loaded.FillList(list);
            Assert.Equal(0, ListItemHelper<int>.FindInList(list, 3));
            Assert.Equal("BA", list[0].ToString());
        }

        [Fact]
        public void DamagedRegionCacheGivesAnEmptyTree()
        {
            BDRegionTree tree = new BDRegionTree();
            tree.AddRegion(1, "WORLD", "World", 0);
            tree.AddRegion(2, "EU", "Europe", 1);
            tree.WriteCache();
            string file = tree.CacheFolder + "RegionCache.xml";
            byte[] data = File.ReadAllBytes(file);
            File.WriteAllBytes(file, data.Take(data.Length / 2).ToArray());

            Assert.False(new BDRegionTree().HasData);
        }

        [Fact]
        public void BulletinCacheIsReadBack()
        {
            BDBulletinCache cache = new BDBulletinCache(false);
            cache.AddMessage(new BDBulletinClass(new MessageChunk { pkey = 7, subject = "Blast <plan> & notes", regions = new[] { "AU", "EU" }, dateExpiry = new DateTime(2030, 1, 1), publish = true }));
            cache[0].SetArchived();
            cache.WriteCache();

            BDBulletinCache loaded = new BDBulletinCache(false);
            Assert.Single(loaded.Messages);
            Assert.Equal(7, loaded[0].PrimaryKey);
            Assert.Equal("Blast <plan> & notes", loaded[0].Subject);
            Assert.Equal(new[] { "AU", "EU" }, loaded[0].Regions);
            Assert.Equal(new DateTime(2030, 1, 1), loaded[0].DateExpiry);
            Assert.True(loaded[0].Archived);
            Assert.Empty(new BDBulletinCache(true).Messages);
        }

        [Fact]
        public void DamagedBulletinCacheGivesAnEmptyList()
        {
            BDBulletinCache cache = new BDBulletinCache(false);
            cache.AddMessage(new BDBulletinClass { PrimaryKey = 3 });
            cache.WriteCache();
            string file = cache.DataFolder + BDBulletinCache._BulletinCache;
            File.WriteAllText(file, File.ReadAllText(file).Replace("<PrimaryKey>3<", "<PrimaryKey>three<"));

            Assert.Empty(new BDBulletinCache(false).Messages);
        }

        [Fact]
        public void InstallationIdIsKeptAcrossLoads()
        {
            BDInstallationID first = new BDInstallationID();
            BDInstallationID second = new BDInstallationID();

            Assert.Equal(first._InstallGUID, second._InstallGUID);
            Assert.Equal(first.ID, second.ID);
        }

        [Fact]
        public void DamagedInstallFileGivesANewId()
        {
            BDInstallationID first = new BDInstallationID();
            File.WriteAllBytes(BDInstallationID.InstallFile(), new byte[64]);

            BDInstallationID second = new BDInstallationID();
            Assert.True(second.Valid());
            Assert.NotEqual(first._InstallGUID, second._InstallGUID);
            Assert.NotEqual(first.ID, second.ID);
        }

        [Fact]
        public void OptionsPageChoicesAreReadBackAfterRestart()
        {
            ucBDPrefs page = new ucBDPrefs();
            ((CheckBox)page.Controls.Find("chkAlertNewSoftware", true)[0]).Checked = false;
            bool restart = false;
            Assert.True(page.AcceptChanges(ref restart));
            AppUtils.Initialize("Galmevo", "BlastersDesktop");

            // As BDConfiguration.CheckForAlerts reads them; an unset key keeps its default.
            Assert.False(AppUtils.MachineData.asBool("General/ShowNewSoftwareAlerts", true));
            Assert.True(AppUtils.MachineData.asBool("General/ShowUpgradeAlerts", true));
            Assert.False(((CheckBox)new ucBDPrefs().Controls.Find("chkAlertNewSoftware", true)[0]).Checked);
        }

        private class PrefsModule : IModuleAppSettings
        {
            public static readonly PrefsModule Instance = new PrefsModule();

            static PrefsModule()
            {
                AppSettingsMgr.RegisterModule(Instance);
            }

            public ModuleAppSettingsItem[] GetSettingPageNames()
            {
                return new[] { new ModuleAppSettingsItem { PageName = "General" } };
            }

            public IModuleAppSettingsPage CreateSettingsPage(string name)
            {
                return new ucBDPrefs();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OptionsDialogStoresThePagesOnlyOnOk(bool ok)
        {
            PrefsModule module = PrefsModule.Instance;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                    ((CheckBox)dialog.Controls.Find("chkAlertUpgrades", true)[0]).Checked = false;
                    ((Button)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                };
                timer.Start();
                Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, AppSettingsMgr.EditSettings());
            }
            AppUtils.Initialize("Galmevo", "BlastersDesktop");
            Assert.Equal(!ok, AppUtils.MachineData.asBool("General/ShowUpgradeAlerts", true));
        }

        [Fact]
        public void FormGeometryIsRestoredInTheNextSession()
        {
            Rectangle bounds = new Rectangle(123, 77, 500, 160);
            using (frmMessageListDlg form = new frmMessageListDlg())
            {
                form.Show();
                form.Bounds = bounds;
                form.Close();
            }
            AppUtils.Initialize("Galmevo", "BlastersDesktop");

            using (frmMessageListDlg form = new frmMessageListDlg())
            {
                Assert.Equal(FormStartPosition.Manual, form.StartPosition);
                Assert.Equal(bounds, form.Bounds);
            }
        }

        [Fact]
        public void BulletinsSortUnreadFirstThenNewestFirst()
        {
            List<BDBulletinClass> bulletins = new List<BDBulletinClass>();
            foreach (int key in new[] { 5, 8, 2, 9 })
            {
                BDBulletinClass bulletin = new BDBulletinClass { PrimaryKey = key };
                if (key > 6)
                {
                    bulletin.SetArchived();
                }
                bulletins.Add(bulletin);
            }
            bulletins.Sort(new DynamicComparer<BDBulletinClass>("Archived ASC, PrimaryKey DESC"));

            Assert.Equal(new[] { 5, 2, 9, 8 }, bulletins.Select(b => b.PrimaryKey));
        }

        [Fact]
        public void DebugLinesAreLoggedOnlyAtDebugLevel()
        {
            try
            {
                AppUtils.LogDebug("hidden detail");
                AppUtils.LogError("shown error");
                LogFile.Instance.DiagnosticLevel = LogLevel.Debug;
                AppUtils.LogDebug("shown detail");
            }
            finally
            {
                LogFile.Instance.DiagnosticLevel = LogLevel.Info;
            }
            string log = File.ReadAllText(LogFile.Instance.FileName);
            Assert.DoesNotContain("hidden detail", log);
            Assert.Contains("shown error", log);
            Assert.Contains("shown detail", log);
        }

        [Fact]
        public void Crc32IsTheStandardCrc()
        {
            Assert.Equal(0xCBF43926u, Crc32.Compute(Encoding.ASCII.GetBytes("123456789")));
        }

        public enum Finish : byte { Raw, Painted }

        public class Part : IBinaryFiler
        {
            public string Name;
            public DateTime Made;
            public Finish Finish;
            public List<object> Children = new List<object>();

            public void Save(BinaryFiler filer)
            {
                filer.Write(Name);
                filer.Write(Made);
                filer.Write(Finish);
                filer.WriteList(Children);
            }

            public void Load(BinaryFiler filer)
            {
                Name = (string)filer.Read();
                Made = (DateTime)filer.Read();
                Finish = (Finish)filer.ReadEnum(typeof(Finish));
                filer.ReadList(Children);
            }
        }

        public class Tagged<T> : IBinaryFiler
        {
            public T Value;

            public void Save(BinaryFiler filer)
            {
                filer.Write(Value);
            }

            public void Load(BinaryFiler filer)
            {
                Value = (T)filer.Read();
            }
        }

        [Fact]
        public void BinaryFilerRoundTripKeepsSharedObjects()
        {
            Part wheel = new Part { Name = "wheel", Made = new DateTime(2015, 6, 29) };
            Part car = new Part { Name = "car", Finish = Finish.Painted, Children = { wheel, wheel, 4, new Tagged<int> { Value = 5 } } };
            MemoryStream stream = new MemoryStream();
            BinaryFiler writer = new BinaryFiler(stream) { VersionID = 3 };
            writer.Serialize(car);
            // A second record on the same stream from the same filer.
            writer.Serialize(car);
            stream.Position = 0;

            BinaryFiler reader = new BinaryFiler(stream);
            Part loaded = (Part)reader.Deserialize();
            Assert.Equal(3, reader.VersionID);
            Assert.Equal("car", loaded.Name);
            Assert.Equal(Finish.Painted, loaded.Finish);
            Part loadedWheel = (Part)loaded.Children[0];
            Assert.Equal(new DateTime(2015, 6, 29), loadedWheel.Made);
            Assert.Same(loadedWheel, loaded.Children[1]);
            Assert.Equal(4, loaded.Children[2]);
            Assert.Equal(5, ((Tagged<int>)loaded.Children[3]).Value);
            Part again = (Part)reader.Deserialize();
            Assert.Same(again.Children[0], again.Children[1]);
        }

        [Fact]
        public void BinaryFilerRejectsAForeignStream()
        {
            MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("<xml>not a filer stream</xml>"));
            Assert.Throws<StreamFormatErrorException>(() => new BinaryFiler(stream).Deserialize());
        }
    }
}
