using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Calnoza.Utils.IO;

namespace Calnoza.WinForms
{
  // Application-wide services: names and data folders, the log, the preference stores, the status
  // bar of the main form and the splash screen. Initialize runs first, at start-up.
  public static class AppUtils
  {
    public enum TestConfiguration
    {
      None,
      Tester2 = 2,
    }

    public static string CompanyName { get; private set; }

    public static string ApplicationName { get; private set; }

    public static TestConfiguration AppTestConfiguration { get; set; }

    public static Form MainForm { get; set; }

    // Hidden and shown again around modal dialogs by HideSplashFormImmediate and ReShowSplashForm.
    public static Form SplashForm { get; set; }

    public static Action<ServerConnectionStatus> ShowConnectionStatusProc { get; set; }

    public static Action<string> ShowStatusMessageProc { get; set; }

    public static IPreferenceNode MachineData
    {
      get { return PreferenceMgr.MachineData; }
    }

    public static IPreferenceNode UserData
    {
      get { return PreferenceMgr.UserData; }
    }

    // Data goes to AppDataFolder(applicationName): the log "<applicationName>.log" and the
    // machine-wide "Preferences.xml"; the user's "Preferences.xml" is in the per-user folder.
    public static void Initialize(string companyName, string applicationName)
    {
      CompanyName = companyName;
      ApplicationName = applicationName;
      CheckMachineAppDataFolder(applicationName, false);
      string folder = CalnozaWinUtils.AppDataFolder(applicationName, false);
      LogFile.Instance.FileName = Path.Combine(folder, applicationName + ".log");
      PreferenceMgr.Open(Path.Combine(folder, "Preferences.xml"), Path.Combine(CalnozaWinUtils.AppDataFolder(applicationName, true), "Preferences.xml"));
    }

    public static void LogInfo(string message)
    {
      LogFile.Instance.Log(LogLevel.Info, message);
    }

    public static void LogDebug(string message)
    {
      LogFile.Instance.Log(LogLevel.Debug, message);
    }

    public static void LogError(string message)
    {
      LogFile.Instance.Log(LogLevel.Error, message);
    }

    // Logs type, message and stack; showStatusMessage also puts the message on the status bar.
    public static void LogException(Exception ex, bool showStatusMessage = true)
    {
      LogFile.Instance.Log(LogLevel.Error, ex.ToString());
      if (showStatusMessage)
      {
        ShowStatusMessage(ex.Message);
      }
    }

    public static void ShowStatusMessage(string message)
    {
      Action<string> proc = ShowStatusMessageProc;
      if (proc != null)
      {
        OnFormThread(proc.Target as Control, () => proc(message));
      }
    }

    public static void ShowConnectionStatus(ServerConnectionStatus status)
    {
      Action<ServerConnectionStatus> proc = ShowConnectionStatusProc;
      if (proc != null)
      {
        OnFormThread(proc.Target as Control, () => proc(status));
      }
    }

    // Calls from worker threads are posted to the thread that owns the form.
    private static void OnFormThread(Control control, Action action)
    {
      if (control != null && control.InvokeRequired)
      {
        if (!control.IsDisposed)
        {
          control.BeginInvoke(action);
        }
      }
      else
      {
        action();
      }
    }

    public static void SavePreferences()
    {
      PreferenceMgr.UpdateStore();
    }

    // Creates the machine data folder; on Windows every user gets write access to it, since all
    // users' processes share what is kept there.
    public static void CheckMachineAppDataFolder(string folder, bool perUser)
    {
      string path = CalnozaWinUtils.AppDataFolder(folder, perUser);
      if (!Directory.Exists(path))
      {
        Directory.CreateDirectory(path);
        if (!perUser && Environment.OSVersion.Platform != PlatformID.Unix)
        {
          DirectorySecurity security = Directory.GetAccessControl(path);
          security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.Modify,
            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
          Directory.SetAccessControl(path, security);
        }
      }
    }

    public static void HideSplashFormImmediate()
    {
      if (SplashForm != null && !SplashForm.IsDisposed)
      {
        SplashForm.Hide();
      }
    }

    public static void ReShowSplashForm()
    {
      if (SplashForm != null && !SplashForm.IsDisposed)
      {
        SplashForm.Show();
      }
    }
  }
}
