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

    public static string GetSpecialFolder(WindowsConstants.CSIDL csidl)
    {
      return Environment.GetFolderPath((Environment.SpecialFolder)csidl).TrimEnd(Path.DirectorySeparatorChar);
    }

    // On Unix Mono counts membership of the root group as the administrator role.
    public static bool IsAnAdministrator()
    {
      return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
    }
  }
}
