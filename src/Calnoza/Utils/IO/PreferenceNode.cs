using System.Collections.Generic;
using System.Xml;

namespace Calnoza.Utils.IO
{
  public class PreferenceNode : IPreferenceNode
  {
    private readonly List<PreferenceNode> _Nodes = new List<PreferenceNode>();
    private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

    public PreferenceNode(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }

    // Missing nodes on the path are made, so a first run finds e.g. "General" ready to use.
    public IPreferenceNode NavigatePath(string path)
    {
      return Find(path, true);
    }

    public IPreferenceNode AddNew(string name)
    {
      PreferenceNode node = new PreferenceNode(name);
      lock (PreferenceMgr.Lock)
      {
        _Nodes.Add(node);
      }
      return node;
    }

    public void Clear()
    {
      lock (PreferenceMgr.Lock)
      {
        _Nodes.Clear();
        _Values.Clear();
      }
    }

    public bool asBool(string key)
    {
      return asBool(key, false);
    }

    public bool asBool(string key, bool def)
    {
      bool result;
      return bool.TryParse(asString(key, null), out result) ? result : def;
    }

    public string asString(string key, string def)
    {
      string value;
      PreferenceNode node = Find(ParentPath(ref key), false);
      lock (PreferenceMgr.Lock)
      {
        return node != null && node._Values.TryGetValue(key, out value) ? value : def;
      }
    }

    public void SetValue(string key, bool value)
    {
      SetValue(key, value.ToString());
    }

    public void SetValue(string key, string value)
    {
      PreferenceNode node = Find(ParentPath(ref key), true);
      lock (PreferenceMgr.Lock)
      {
        node._Values[key] = value;
      }
    }

    // Splits "A/B/key" into the path "A/B", returned, and the key, left in key.
    private static string ParentPath(ref string key)
    {
      int pos = key.LastIndexOf('/');
      string path = pos < 0 ? "" : key.Substring(0, pos);
      key = key.Substring(pos + 1);
      return path;
    }

    private PreferenceNode Find(string path, bool create)
    {
      PreferenceNode node = this;
      lock (PreferenceMgr.Lock)
      {
        foreach (string name in path.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
          PreferenceNode child = node._Nodes.Find(n => n.Name == name);
          if (child == null)
          {
            if (!create)
            {
              return null;
            }
            child = (PreferenceNode)node.AddNew(name);
          }
          node = child;
        }
      }
      return node;
    }

    internal void Write(XmlWriter writer)
    {
      writer.WriteStartElement("Node");
      writer.WriteAttributeString("Name", Name);
      foreach (KeyValuePair<string, string> value in _Values)
      {
        writer.WriteStartElement("Value");
        writer.WriteAttributeString("Name", value.Key);
        writer.WriteString(value.Value ?? "");
        writer.WriteEndElement();
      }
      foreach (PreferenceNode node in _Nodes)
      {
        node.Write(writer);
      }
      writer.WriteEndElement();
    }

    internal void Read(XmlElement element)
    {
      foreach (XmlElement child in element.ChildNodes)
      {
        if (child.Name == "Value")
        {
          _Values[child.GetAttribute("Name")] = child.InnerText;
        }
        else
        {
          ((PreferenceNode)AddNew(child.GetAttribute("Name"))).Read(child);
        }
      }
    }
  }
}
