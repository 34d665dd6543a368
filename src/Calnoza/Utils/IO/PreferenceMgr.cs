using System.IO;
using System.Text;
using System.Xml;

namespace Calnoza.Utils.IO
{
  // Holds the machine-wide and the per-user preference trees in memory; UpdateStore writes both
  // to their files. Before Open the trees are empty and kept in memory only.
  public static class PreferenceMgr
  {
    internal static readonly object Lock = new object();
    private static string _MachineFile;
    private static string _UserFile;

    public static IPreferenceNode MachineData { get; private set; } = new PreferenceNode("MachineData");

    public static IPreferenceNode UserData { get; private set; } = new PreferenceNode("UserData");

    // Loads both trees from their files; a missing or unreadable file gives an empty tree.
    public static void Open(string machineFile, string userFile)
    {
      _MachineFile = machineFile;
      _UserFile = userFile;
      MachineData = Load(machineFile, "MachineData");
      UserData = Load(userFile, "UserData");
    }

    public static void UpdateStore()
    {
      lock (Lock)
      {
        Save((PreferenceNode)MachineData, _MachineFile);
        Save((PreferenceNode)UserData, _UserFile);
      }
    }

    private static PreferenceNode Load(string fileName, string name)
    {
      PreferenceNode root = new PreferenceNode(name);
      try
      {
        if (File.Exists(fileName))
        {
          XmlDocument doc = new XmlDocument();
          doc.Load(fileName);
          root.Read(doc.DocumentElement);
        }
      }
      catch (XmlException)
      {
        root = new PreferenceNode(name);
      }
      return root;
    }

    // Written to a new file first, so a failed write leaves the last good store in place.
    private static void Save(PreferenceNode root, string fileName)
    {
      if (fileName == null)
      {
        return;
      }
      Directory.CreateDirectory(Path.GetDirectoryName(fileName));
      XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
      using (XmlWriter writer = XmlWriter.Create(fileName + ".new", settings))
      {
        root.Write(writer);
      }
      File.Copy(fileName + ".new", fileName, true);
      File.Delete(fileName + ".new");
    }
  }
}
