namespace Calnoza.Utils.IO
{
  // Ordered from least to most verbose: a message is logged when its level is not above LogFile.DiagnosticLevel.
  public enum LogLevel
  {
    Critical,
    Error,
    Info,
    Debug,
  }
}
