using System;
using System.Windows.Forms;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;

namespace Galmevo.BlastersDesktop
{
    static class Program
    {
        /// <summary>
        /// Sets up the Calnoza services, the language and the settings modules, makes sure the user
        /// profile is complete, then keeps the program in the task tray with the main window open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An error in a menu or button handler is logged and shown on the status bar; the program goes on.
            Application.ThreadException += (sender, e) => AppUtils.LogException(e.Exception);

            AppUtils.Initialize("Galmevo", "BlastersDesktop");
            // The main window's Debug menu item keeps its choice in the machine data.
            LogFile.Instance.DiagnosticLevel = AppUtils.MachineData.asBool("General/Debug", false) ? LogLevel.Debug : LogLevel.Info;
            AppUtils.LogInfo("Starting " + AppUtils.ApplicationName + " " + Application.ProductVersion);
            LocalizationMgr.SetLanguage();
            AppUtils.LogInfo("Server " + WebServiceConnector.Instance.ServerAddress + ", proxy " + InternetConnection.Instance.ProxyCredentials.ProxyShortDescription());

            BDServiceConnector.Initialize(false);
            BDTrayApp tray = new BDTrayApp();
            AppSettingsMgr.RegisterModule(tray);

            using (frmSplash splash = new frmSplash())
            {
                AppUtils.SplashForm = splash;
                splash.Show();
                Application.DoEvents();
                if (!UserProfile.Validate())
                {
                    tray.Dispose();
                    return;
                }
                tray.Start();
                AppUtils.SplashForm = null;
            }
            Application.Run(tray);
        }
    }
}
