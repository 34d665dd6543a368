using System;
using System.IO;
using System.Security.Principal;
using Calnoza.Utils;

namespace Calnoza.WinForms
{
  public static class CalnozaWinUtils
  {
    // The company's data folder plus subFolder ("\" separated), without a trailing separator.
    // Machine-wide data lives in the common application data folder; Mono gives no writable one on
    // Unix, so there it is the user's local data folder (XDG_DATA_HOME). Per-user data lives in the
    // roaming application data folder (XDG_CONFIG_HOME on Unix).
    public static string AppDataFolder(string subFolder, bool perUser)
    {
      Environment.SpecialFolder root = perUser ? Environment.SpecialFolder.ApplicationData
        : Environment.OSVersion.Platform == PlatformID.Unix ? Environment.SpecialFolder.LocalApplicationData
        : Environment.SpecialFolder.CommonApplicationData;
      string path = Path.Combine(Environment.GetFolderPath(root), AppUtils.CompanyName, subFolder.Replace('\\', Path.DirectorySeparatorChar));
      return path.TrimEnd(Path.DirectorySeparatorChar);
    }

    // Mono gives no Program Files folder on Unix; there programs go to "<local application data>\Programs",
    // where BDConfiguration also looks for per-user installs.
    public static string GetSpecialFolder(WindowsConstants.CSIDL csidl)
    {
      string path = Environment.GetFolderPath((Environment.SpecialFolder)csidl);
      if (path == "" && csidl == WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES)
      {
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs");
      }
      return path.TrimEnd(Path.DirectorySeparatorChar);
    }

    // On Unix Mono counts membership of the root group as the administrator role.
    public static bool IsAnAdministrator()
    {
      return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
    }
  }
}
