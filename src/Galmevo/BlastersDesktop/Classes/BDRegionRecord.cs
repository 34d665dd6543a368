/*
 * Holds one region of the tree: its ID, code, name and parent ID, plus a parent link and a depth.
 * Only the four stored fields pass through ReadXml and WriteXml; BDRegionTree.PrepareLinks fills
 * in Parent and Depth after loading.
 */
namespace Galmevo.BlastersDesktop.Classes {
  using System.Xml;
  using System.Xml.Serialization;
  using Calnoza.Utils.IO;

  [XSerializable]
  public class BDRegionRecord : IXmlSerializable {
    private int _RegionID;
    private string _RegionCode;
    private string _RegionName;
    private int _ParentID;
    /// <summary>
    /// Null for the root, and for any region whose ParentID matches no loaded region, since
    /// FindByID then returns null.
    /// </summary>
    private BDRegionRecord _Parent = null;
    /// <summary>
    /// Stays -1 until PrepareLinks counts the parent steps up to the root, so a root gets 0 and its
    /// children get 1.
    /// </summary>
    private int _Depth = -1;

    public BDRegionRecord() {
    }
    public BDRegionRecord(int regionID, string regionCode, string regionName, int parentID) {
      _RegionID = regionID;
      _RegionCode = regionCode;
      _RegionName = regionName;
      _ParentID = parentID;
    }

    public int Depth { get { return _Depth; } set { _Depth = value; } }

    public int RegionID { get { return _RegionID; } }
    public string RegionCode { get { return _RegionCode; } }
    public string RegionName { get { return _RegionName; } }
    public int ParentID { get { return _ParentID; } }
    public BDRegionRecord Parent { get { return _Parent; } set { _Parent = value; } }

    public override string ToString() {
      return _RegionCode;
    }

    #region IXmlSerializable Members

    public System.Xml.Schema.XmlSchema GetSchema() {
      return (null);
    }

    public void ReadXml(System.Xml.XmlReader reader) {
      XmlExtendedReader rdr = reader as XmlExtendedReader;

      // Reads the values in the same order WriteXml writes them.
      _RegionID = rdr.ReadInt("RegionID");
      _RegionName = rdr.ReadString("RegionName");
      _ParentID = rdr.ReadInt("ParentID");
      _RegionCode = rdr.ReadString("RegionCode");
    }

    public void WriteXml(System.Xml.XmlWriter writer) {
      (writer as XmlExtendedWriter).WriteValue("RegionID", _RegionID);
      (writer as XmlExtendedWriter).WriteValue("RegionName", _RegionName);
      (writer as XmlExtendedWriter).WriteValue("ParentID", _ParentID);
      (writer as XmlExtendedWriter).WriteValue("RegionCode", _RegionCode);
    }

    #endregion
  }
}
