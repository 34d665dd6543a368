namespace Galmevo.BlastersDesktop.Classes {
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using System.Linq;
  using System.Xml;
  using System.Xml.Schema;
  using System.Xml.Serialization;
  using System.IO;
  using System.Text;
  using System.Security;
  using Calnoza.WinForms;
  using Calnoza.Utils;
  using Calnoza.Utils.IO;

  /// <summary>
  /// Region hierarchy cached in RegionCache.xml; Parent links and Depth are not stored and are
  /// rebuilt by PrepareLinks after loading.
  /// </summary>
  [XSerializable]
  public class BDRegionTree : IXmlSerializable {
    private const string _FolderBase = @"BlastersDesktop\";
    private const string _FileName = "RegionCache.xml";

    private List<BDRegionRecord> _Regions = new List<BDRegionRecord>();
    private BDRegionRecord _RootNode;
    private string _DataFolder;

    public List<BDRegionRecord> Regions { get { return _Regions; } }

    public BDRegionRecord this[int i] {
      get { return _Regions[i]; }
    }

    public string CacheFolder { get { return _DataFolder; } }

    public bool HasData { get { return _Regions.Count > 0; } }

    public int IndexOfID(int id) {
      for (int i = 0; i < _Regions.Count; i++) {
        if (_Regions[i].RegionID == id) {
          return i;
        }
      }
      return -1;
    }

    public int IndexOfCode(string code) {
      // dont use region name, its not unique & cannot guarantee class will always use the same decriiption
      for (int i = 0; i < _Regions.Count; i++) {
        if (_Regions[i].RegionCode == code) {
          return i;
        }
      }
      return -1;
    }

    public BDRegionTree() {
      _DataFolder = CalnozaUtils.IncludeTrailingPathDelimiter(CalnozaWinUtils.AppDataFolder(_FolderBase, false));
      if (!Directory.Exists(_DataFolder)) {
        Directory.CreateDirectory(_DataFolder);
      }
      ReadCache();
    }

    public void AddRegion(int regionID, string regionCode, string regionName, int parentID) {
      _Regions.Add(new BDRegionRecord(regionID, regionCode, regionName, parentID));
    }

    public void Clear() {
      _Regions.Clear();
    }

    /// <summary>
    /// Must run after the list changes: Parent, Depth and the root all depend on it. A ParentID
    /// with no matching region makes that region a root.
    /// </summary>
    public void PrepareLinks() {
      // links regions back to parents, and calculates depth
      foreach (BDRegionRecord r in _Regions) {
        r.Parent = FindByID(r.ParentID);
      }
      // calculate depth
      foreach (BDRegionRecord r in _Regions) {
        BDRegionRecord rr = r.Parent;
        int depth = 0;
        while (rr != null) {
          depth++;
          rr = rr.Parent;
          // A chain longer than 10 levels is taken to be a cycle; this throws out of ReadXml and
          // ReadCache then clears the list.
          if (depth > 10) {
            // this will only happen if there is a loop in the tree (shouldnt happen!)
            throw new Exception("Too many levels in tree");
          }
        }
        r.Depth = depth;
      }
      // The first parentless region becomes the root; if there are several, the rest are ignored
      // here (Validate rejects that case).
      foreach (BDRegionRecord r in _Regions) {
        if (r.Parent == null) {
          _RootNode = r;
          break;
        }
      }
    }

    /// <summary>
    /// Returns names of regions at depth two or deeper, i.e. whose parent is not the root; this is
    /// by depth, not by absence of children.
    /// </summary>
    public IEnumerable<string> LeafRegionNames() {
      // returns all region records that do NOT have sub-regions (ie leaf nodes)
      foreach (BDRegionRecord r in _Regions) {
        if ((r.Parent != null) && (r.Parent != _RootNode)) {
          yield return r.RegionName;
        }
      }
    }

    private IEnumerable<BDRegionRecord> LeafRegions() {
      // returns all region records that do NOT have sub-regions (ie leaf nodes)
      foreach (BDRegionRecord r in _Regions) {
        if ((r.Parent != null) && (r.Parent != _RootNode)) {
          yield return r;
        }
      }
    }

    public void FillList(IList list) {
      list.Clear();
      foreach (BDRegionRecord r in LeafRegions()) {
        list.Add(new ListItemHelper<int>(r.RegionCode, r.RegionID));
      }
    }

    private BDRegionRecord FindByID(int id) {
      foreach (BDRegionRecord r in _Regions) {
        if (r.RegionID == id) {
          return r;
        }
      }
      return null;
    }

    private BDRegionRecord FindByCode(string code) {
      foreach (BDRegionRecord r in _Regions) {
        if (r.RegionCode == code) {
          return r;
        }
      }
      return null;
    }

    public string FindParent(string region) {
      // returns the parent region name or empty string
      foreach (BDRegionRecord r in _Regions) {
        if (r.RegionName == region) {
          // Matches on the first region with this name; names are not unique, so the result can be
          // for a different region of the same name.
          return (r.Parent == null) ? "" : r.Parent.RegionName;
        }
      }
      return "";
    }

    /// <summary>
    /// Unknown codes give false. Checks actual children, unlike LeafRegions which goes by depth.
    /// </summary>
    public bool RegionIsLeaf(string regionCode) {
      // returns TRUE if the region (code) is a leaf region (no subregions)
      BDRegionRecord reg = FindByCode(regionCode);
      if (reg == null) {
        return false;
      }
      foreach (BDRegionRecord r in _Regions) {
        if (r.Parent == reg) {
          return false;
        }
      }
      return true;
    }

    // returns the id of the root region, or -1
    public int WorldRegion() {
      foreach (BDRegionRecord r in _Regions) {
        if (r.Parent == null) {
          return r.RegionID;
        }
      }
      return -1;
    }

    /// <summary>
    /// maxDepth is only meaningful if PrepareLinks has run; otherwise each Depth is the default -1.
    /// </summary>
    public bool Validate(out int maxDepth) {
      // called by tree editor to validate region tree before save
      maxDepth = -1;
      if (_Regions.Count == 0) {
        return false;
      }
      foreach (BDRegionRecord r in _Regions) {
        maxDepth = Math.Max(maxDepth, r.Depth);
      }
      // only 1 root may exist
      int nroots = 0;
      foreach (BDRegionRecord r in _Regions) {
        if (r.Parent == null) {
          nroots++;
        }
      }
      if (nroots != 1) {
        return false;
      }
      // we will assume any other invaliditiy is in the code and not users perview 
      return true;
    }

    private void ReadCache() {
      try {
        // only an admin accesses this.  No locking used.
        if (File.Exists(_DataFolder + _FileName)) {
          using (XmlExtendedReader reader = new XmlExtendedReader(_DataFolder + _FileName)) {
            reader.AddDefaultClasses(new OnCheckAssemblyDelegate(CheckAssemblyForLoad));
            reader.ReadRoot(this);
            reader.Close();
          }
        }
      } catch (Exception) {
        // exceptions should be almost certainly related to attempts to read badly formated files, so force re-download 
        _Regions = new List<BDRegionRecord>();
      }
    }

    public bool CheckAssemblyForLoad(System.Reflection.Assembly asm) {
      // 20150629 speed things up by not checking all the file content
      string a = asm.FullName.Split(',')[0].ToLower();
      return (a.Contains("calnoza") || a.Contains("galmevo") || (a == "blastersdesktop") || (a == "blastersdesktopbeta"));
    }

    public void WriteCache() {
      // called by admin desktop when it saves a new region tree record
      using (FileStream stream = new FileStream(_DataFolder + _FileName, FileMode.Create)) {
        using (XmlExtendedWriter writer = new XmlExtendedWriter(stream, Encoding.UTF8)) {
          writer.WriteRoot(this);
          writer.Flush();
        }
      }
    }

    #region IXmlSerializable Members

    public XmlSchema GetSchema() {
      return (null);
    }

    public void ReadXml(XmlReader reader) {
      (reader as XmlExtendedReader).ReadList("Regions", Regions);
      PrepareLinks();
    }

    public void WriteXml(XmlWriter writer) {
      (writer as XmlExtendedWriter).WriteList("Regions", Regions);
    }

    #endregion
  }
}
