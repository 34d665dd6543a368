using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Calnoza.Utils.IO
{
  // Writes IXmlSerializable objects, their lists and named values in the layout XmlExtendedReader reads.
  public class XmlExtendedWriter : XmlTextWriter
  {
    public XmlExtendedWriter(Stream stream, Encoding encoding)
      : base(stream, encoding)
    {
      Formatting = Formatting.Indented;
    }

    // The root element is named after the object's class.
    public void WriteRoot(object root)
    {
      WriteStartDocument();
      WriteObject(root);
      WriteEndDocument();
    }

    // One child element per item, named after the item's class.
    public void WriteList(string name, IList list)
    {
      WriteStartElement(name);
      foreach (object item in list)
      {
        WriteObject(item);
      }
      WriteEndElement();
    }

    public void WriteValue(string name, int value)
    {
      WriteElementString(name, XmlConvert.ToString(value));
    }

    public void WriteValue(string name, string value)
    {
      WriteElementString(name, value ?? "");
    }

    public void WriteValue(string name, DateTime value)
    {
      WriteElementString(name, XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind));
    }

    public void WriteValue(string name, bool value)
    {
      WriteElementString(name, XmlConvert.ToString(value));
    }

    public void WriteArray<T>(string name, T[] values)
    {
      WriteStartElement(name);
      foreach (T value in values)
      {
        WriteElementString(typeof(T).Name, Convert.ToString(value, CultureInfo.InvariantCulture));
      }
      WriteEndElement();
    }

    private void WriteObject(object item)
    {
      WriteStartElement(item.GetType().Name);
      ((IXmlSerializable)item).WriteXml(this);
      WriteEndElement();
    }
  }
}
