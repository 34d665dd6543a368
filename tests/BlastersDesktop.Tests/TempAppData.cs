using System;
using System.IO;
using Calnoza.WinForms;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// Points the program's data folders at a new temp folder and initialises AppUtils there, as
    /// the program does at start-up. Under Mono, CalnozaWinUtils.AppDataFolder takes machine-wide
    /// data from XDG_DATA_HOME and per-user data from XDG_CONFIG_HOME. Dispose deletes the folder.
    /// </summary>
    public sealed class TempAppData : IDisposable
    {
        public TempAppData()
        {
            Root = Path.Combine(Path.GetTempPath(), "bd-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "machine"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "user"));
            AppUtils.Initialize("Galmevo", "BlastersDesktop");
        }

        public string Root { get; }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
