using System;

namespace Calnoza.Utils.IO
{
  // Marks a class that XmlExtendedReader may create from an element of the same name.
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class XSerializableAttribute : Attribute
  {
  }
}
