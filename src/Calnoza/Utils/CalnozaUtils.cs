using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Calnoza.Utils
{
  public static class CalnozaUtils
  {
    // As Delphi's IncludeTrailingPathDelimiter: callers append file names straight to the result.
    public static string IncludeTrailingPathDelimiter(string path)
    {
      if (path.Length > 0 && (path[path.Length - 1] == Path.DirectorySeparatorChar || path[path.Length - 1] == Path.AltDirectorySeparatorChar))
      {
        return path;
      }
      return path + Path.DirectorySeparatorChar;
    }

    public static string CommaSeparated(IEnumerable<string> items)
    {
      return string.Join(", ", items);
    }

    // Opens a file, folder or web address in the desktop's program for it. Mono's shell execute does not
    // run the desktop's opener on Unix, so there the opener (xdg-open) is started directly.
    public static void OpenDocument(string target)
    {
      if (Environment.OSVersion.Platform == PlatformID.Unix)
      {
        Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
      }
      else
      {
        Process.Start(target);
      }
    }
  }
}
