namespace Calnoza.Utils.IO
{
  // Implemented by classes BinaryFiler streams; they need a public parameterless constructor.
  public interface IBinaryFiler
  {
    void Save(BinaryFiler filer);
    void Load(BinaryFiler filer);
  }
}
