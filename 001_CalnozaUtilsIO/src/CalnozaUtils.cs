using System.Collections.Generic;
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
  }
}
