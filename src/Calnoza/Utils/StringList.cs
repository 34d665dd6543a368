using System;
using System.Collections;
using System.Collections.Generic;

namespace Calnoza.Utils
{
  // A list of "name=value" lines, as Delphi's TStringList; Text holds the lines ended by CR LF.
  public class StringList : IEnumerable<string>
  {
    private readonly List<string> _Lines = new List<string>();

    public StringList(string text)
    {
      Text = text;
    }

    public string Text
    {
      get { return _Lines.Count == 0 ? "" : string.Join("\r\n", _Lines) + "\r\n"; }
      set
      {
        _Lines.Clear();
        string[] lines = value.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
          // A final line break ends the last line rather than starting an empty one.
          if (i < lines.Length - 1 || lines[i].Length > 0)
          {
            _Lines.Add(lines[i].TrimEnd('\r'));
          }
        }
      }
    }

    public int Length
    {
      get { return _Lines.Count; }
    }

    public string ByIndex(int index)
    {
      return _Lines[index];
    }

    public void ReplaceString(int index, string value)
    {
      _Lines[index] = value;
    }

    // Names are matched without regard to case, as in TStringList; -1 when none matches.
    public int IndexOfName(string name)
    {
      return _Lines.FindIndex(line => string.Equals(NameFromString(line), name, StringComparison.OrdinalIgnoreCase));
    }

    public static string NameFromString(string line)
    {
      int pos = line.IndexOf('=');
      return pos < 0 ? line : line.Substring(0, pos);
    }

    public void Clear()
    {
      _Lines.Clear();
    }

    public IEnumerator<string> GetEnumerator()
    {
      return _Lines.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
