using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Calnoza.Utils;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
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
        public void GeneralPreferencesAreReadBackAfterUpdateStore()
        {
            AppUtils.MachineData.NavigatePath("General").SetValue("ShowNewSoftwareAlerts", false);
            PreferenceMgr.UpdateStore();
            AppUtils.Initialize("Galmevo", "BlastersDesktop");

            Assert.False(AppUtils.MachineData.asBool("General/ShowNewSoftwareAlerts", true));
            Assert.True(AppUtils.MachineData.asBool("General/ShowUpgradeAlerts", true));
        }

        [Fact]
        public void Crc32IsTheStandardCrc()
        {
            Assert.Equal(0xCBF43926u, Crc32.Compute(Encoding.ASCII.GetBytes("123456789")));
        }

        public class Part : IBinaryFiler
        {
            public string Name;
            public DateTime Made;
            public List<object> Children = new List<object>();

            public void Save(BinaryFiler filer)
            {
                filer.Write(Name);
                filer.Write(Made);
                filer.WriteList(Children);
            }

            public void Load(BinaryFiler filer)
            {
                Name = (string)filer.Read();
                Made = (DateTime)filer.Read();
                filer.ReadList(Children);
            }
        }

        [Fact]
        public void BinaryFilerRoundTripKeepsSharedObjects()
        {
            Part wheel = new Part { Name = "wheel", Made = new DateTime(2015, 6, 29) };
            Part car = new Part { Name = "car", Children = { wheel, wheel, 4 } };
            MemoryStream stream = new MemoryStream();
            new BinaryFiler(stream) { VersionID = 3 }.Serialize(car);
            stream.Position = 0;

            BinaryFiler reader = new BinaryFiler(stream);
            Part loaded = (Part)reader.Deserialize();
            Assert.Equal(3, reader.VersionID);
            Assert.Equal("car", loaded.Name);
            Part loadedWheel = (Part)loaded.Children[0];
            Assert.Equal(new DateTime(2015, 6, 29), loadedWheel.Made);
            Assert.Same(loadedWheel, loaded.Children[1]);
            Assert.Equal(4, loaded.Children[2]);
        }

        [Fact]
        public void BinaryFilerRejectsAForeignStream()
        {
            MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("<xml>not a filer stream</xml>"));
            Assert.Throws<StreamFormatErrorException>(() => new BinaryFiler(stream).Deserialize());
        }
    }
}
