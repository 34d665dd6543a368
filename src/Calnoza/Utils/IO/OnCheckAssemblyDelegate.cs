namespace Calnoza.Utils.IO
{
  // Returns true when XmlExtendedReader should look in the assembly for [XSerializable] classes.
  public delegate bool OnCheckAssemblyDelegate(System.Reflection.Assembly asm);
}
