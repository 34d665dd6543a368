using System;
using System.IO;

namespace Calnoza.Utils.IO
{
  // The application's log, one line per message. AppUtils.Initialize sets FileName; until then
  // nothing is written.
  public class LogFile
  {
    private static readonly LogFile _Instance = new LogFile();
    private readonly object _Lock = new object();

    public static LogFile Instance
    {
      get { return _Instance; }
    }

    public string FileName { get; set; }

    public LogLevel DiagnosticLevel { get; set; } = LogLevel.Info;

    public void Log(LogLevel level, string message)
    {
      if (level > DiagnosticLevel || string.IsNullOrEmpty(FileName))
      {
        return;
      }
      lock (_Lock)
      {
        try
        {
          File.AppendAllText(FileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-8} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
        }
        catch (IOException)
        {
          // Logging never stops the program; a locked or full disk loses the line.
        }
        catch (UnauthorizedAccessException)
        {
        }
      }
    }

    // Opens the log in the desktop's viewer for its file type.
    public void OpenFile()
    {
      CalnozaUtils.OpenDocument(FileName);
    }

    public void OpenFolder()
    {
      CalnozaUtils.OpenDocument(Path.GetDirectoryName(FileName));
    }
  }
}
