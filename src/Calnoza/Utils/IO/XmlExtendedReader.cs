using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Calnoza.Utils.IO
{
  // Reads what XmlExtendedWriter writes. Each IXmlSerializable.ReadXml gets this reader, and reads
  // its values in the order they were written; a value with a default may be absent.
  public class XmlExtendedReader : XmlTextReader
  {
    private readonly Dictionary<string, Type> _Classes = new Dictionary<string, Type>();

    public XmlExtendedReader(string fileName)
      : base(fileName)
    {
      WhitespaceHandling = WhitespaceHandling.None;
    }

    // Registers the [XSerializable] classes of every loaded assembly that checkAssembly accepts.
    public void AddDefaultClasses(OnCheckAssemblyDelegate checkAssembly)
    {
      foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (checkAssembly(asm))
        {
          foreach (Type type in asm.GetTypes())
          {
            if (type.IsDefined(typeof(XSerializableAttribute), false))
            {
              _Classes[type.Name] = type;
            }
          }
        }
      }
    }

    public void ReadRoot(object root)
    {
      MoveToContent();
      if (LocalName != root.GetType().Name)
      {
        throw new XmlException("Expected root element " + root.GetType().Name + " but found " + LocalName);
      }
      ReadObject(root);
    }

    // Replaces the list's items by those of element name, each made from its registered class.
    public void ReadList(string name, IList list)
    {
      list.Clear();
      if (!IsAt(name))
      {
        return;
      }
      if (IsEmptyElement)
      {
        Read();
        return;
      }
      ReadStartElement(name);
      while (MoveToContent() == XmlNodeType.Element)
      {
        Type type;
        if (!_Classes.TryGetValue(LocalName, out type))
        {
          throw new XmlException("No [XSerializable] class registered for element " + LocalName);
        }
        object item = Activator.CreateInstance(type);
        ReadObject(item);
        list.Add(item);
      }
      ReadEndElement();
    }

    public int ReadInt(string name)
    {
      return XmlConvert.ToInt32(ReadElementString(name));
    }

    public int ReadInt(string name, int def)
    {
      return IsAt(name) ? ReadInt(name) : def;
    }

    public string ReadString(string name)
    {
      return ReadElementString(name);
    }

    public string ReadString(string name, string def)
    {
      return IsAt(name) ? ReadString(name) : def;
    }

    public DateTime ReadDateTime(string name, DateTime def)
    {
      return IsAt(name) ? XmlConvert.ToDateTime(ReadElementString(name), XmlDateTimeSerializationMode.RoundtripKind) : def;
    }

    public bool ReadBool(string name, bool def)
    {
      return IsAt(name) ? XmlConvert.ToBoolean(ReadElementString(name)) : def;
    }

    // Leaves array unchanged when the element is absent.
    public void ReadArray<T>(string name, ref T[] array)
    {
      if (!IsAt(name))
      {
        return;
      }
      List<T> values = new List<T>();
      if (IsEmptyElement)
      {
        Read();
      }
      else
      {
        ReadStartElement(name);
        while (MoveToContent() == XmlNodeType.Element)
        {
          values.Add((T)Convert.ChangeType(ReadElementString(), typeof(T), CultureInfo.InvariantCulture));
        }
        ReadEndElement();
      }
      array = values.ToArray();
    }

    private bool IsAt(string name)
    {
      return MoveToContent() == XmlNodeType.Element && LocalName == name;
    }

    private void ReadObject(object item)
    {
      bool empty = IsEmptyElement;
      ReadStartElement();
      ((IXmlSerializable)item).ReadXml(this);
      if (!empty)
      {
        ReadEndElement();
      }
    }
  }
}
