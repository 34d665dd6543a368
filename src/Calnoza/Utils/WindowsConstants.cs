namespace Calnoza.Utils
{
  public static class WindowsConstants
  {
    // Shell folder ids; the values are those of Environment.SpecialFolder.
    public enum CSIDL
    {
      CSIDL_LOCAL_APPDATA = 0x1C,
      CSIDL_PROGRAM_FILES = 0x26,
    }
  }
}
