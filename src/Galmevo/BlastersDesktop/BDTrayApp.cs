using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;

namespace Galmevo.BlastersDesktop
{
    /// <summary>
    /// Keeps the program in the task tray. The main window is opened from the tray icon, a new one
    /// each time, and may be closed to the tray; the program ends when it closes with
    /// CloseApplicationAfterFormCloses set. A timer looks for alerts: new and upgradable software,
    /// key changes and new bulletins, as the "General" settings page allows. The module also offers
    /// that page to the options dialog.
    /// </summary>
    public class BDTrayApp : ApplicationContext, IModuleAppSettings
    {
        public const string OPTION_PAGE_GENERAL = "General";
        private const int MAX_ALERTS = 10;
        // 900000 ms is 15 minutes between alert checks.
        private const int ALERT_INTERVAL = 900000;

        private readonly NotifyIcon _TrayIcon;
        private readonly Timer _AlertTimer;
        private readonly List<BDAlert> _LastAlerts = new List<BDAlert>();
        private frmMainForm _MainForm;

        public BDTrayApp()
        {
            ContextMenu menu = new ContextMenu(new MenuItem[] {
                new MenuItem("Install software", (s, e) => OpenMainForm(0)),
                new MenuItem("Activation and keys", (s, e) => OpenMainForm(1)),
                new MenuItem("Applications", (s, e) => OpenMainForm(2)),
                new MenuItem("-"),
                new MenuItem("Last 10 messages..", (s, e) => ShowLastAlerts()),
                new MenuItem("-"),
                new MenuItem("Exit", (s, e) => ExitThread()) });
            _TrayIcon = new NotifyIcon();
            _TrayIcon.Icon = Properties.Resources.BlastersDesktopMainIcon16x16;
            _TrayIcon.Text = "Blaster's Desktop";
            _TrayIcon.ContextMenu = menu;
            _TrayIcon.DoubleClick += (s, e) => OpenMainForm(0);
            _TrayIcon.BalloonTipClicked += (s, e) => ShowLastAlerts();
            _AlertTimer = new Timer();
            _AlertTimer.Interval = ALERT_INTERVAL;
            _AlertTimer.Tick += (s, e) => CheckForAlerts();
        }

        public frmMainForm MainWindow { get { return _MainForm; } }

        public List<BDAlert> LastAlerts { get { return _LastAlerts; } }

        /// <summary>
        /// The start-up pass brings the configuration and the bulletin cache up to date before the
        /// main window reads them.
        /// </summary>
        public void Start()
        {
            _TrayIcon.Visible = true;
            CheckForAlerts();
            _AlertTimer.Start();
            OpenMainForm(0);
        }

        public void OpenMainForm(int context)
        {
            if (_MainForm != null)
            {
                _MainForm.SetContext(context);
                _MainForm.Activate();
                return;
            }
            _MainForm = new frmMainForm();
            _MainForm.SetContext(context);
            _MainForm.FormClosed += MainForm_FormClosed;
            AppUtils.MainForm = _MainForm;
            _MainForm.Show();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            bool exit = _MainForm.CloseApplicationAfterFormCloses;
            _MainForm = null;
            AppUtils.MainForm = null;
            if (exit)
            {
                ExitThread();
            }
        }

        /// <summary>
        /// One pass of the alert timer; the time of the pass is kept, so software released before
        /// it is not announced again.
        /// </summary>
        public void CheckForAlerts()
        {
            List<BDAlert> alerts = new List<BDAlert>();
            DateTime lastRun;
            if (!DateTime.TryParse(AppUtils.MachineData.asString("General/LastAlertCheck", ""), null, System.Globalization.DateTimeStyles.RoundtripKind, out lastRun))
            {
                lastRun = DateTime.Now;
            }
            DateTime thisRun = DateTime.Now;
            try
            {
                BDProtection protection = new BDProtection();
                BDConfiguration config = new BDConfiguration(protection.BDBetaValid(), "en");
                config.UpdateCachedFile();
                config.CheckForAlerts(alerts, lastRun, !protection.BDValid(), UserProfile.RegionCode);
                protection.RefreshActivations(alerts);
                if (new BDBulletinCache(false).UpdateCache(protection.BDValid()) && AppUtils.MachineData.asBool("General/ShowBulletinAlerts", true))
                {
                    alerts.Add(new BDAlert(BDAlertType.NewMessage, "New bulletins", "New bulletins have been downloaded", null));
                }
                AppUtils.MachineData.SetValue("General/LastAlertCheck", thisRun.ToString("o"));
                AppUtils.SavePreferences();
            }
            catch (Exception ex)
            {
                string message;
                if (!InternetConnection.CheckServiceException(ex, out message))
                {
                    throw;
                }
                AppUtils.LogError("Alert check failed: " + message);
            }
            foreach (BDAlert alert in alerts)
            {
                AppUtils.LogInfo("Alert: " + alert.Title + " - " + alert.Message);
                _LastAlerts.Insert(0, alert);
            }
            if (_LastAlerts.Count > MAX_ALERTS)
            {
                _LastAlerts.RemoveRange(MAX_ALERTS, _LastAlerts.Count - MAX_ALERTS);
            }
            if (alerts.Count > 0)
            {
                _TrayIcon.ShowBalloonTip(10000, alerts[0].Title, alerts.Count == 1 ? alerts[0].Message : alerts.Count + " new messages", ToolTipIcon.Info);
            }
        }

        private void ShowLastAlerts()
        {
            using (frmMessageListDlg frm = new frmMessageListDlg())
            {
                foreach (BDAlert alert in _LastAlerts)
                {
                    frm.lbxMessages.Items.Add(alert.ToString());
                }
                frm.labNoMessages.Visible = _LastAlerts.Count == 0;
                frm.ShowDialog(_MainForm);
            }
        }

        protected override void ExitThreadCore()
        {
            _AlertTimer.Stop();
            _TrayIcon.Visible = false;
            if (_MainForm != null)
            {
                _MainForm.Close();
            }
            base.ExitThreadCore();
        }

        #region IModuleAppSettings Members

        public IModuleAppSettingsPage CreateSettingsPage(string name)
        {
            if (name == OPTION_PAGE_GENERAL)
            {
                return new ucBDPrefs();
            }
            return null;
        }

        public ModuleAppSettingsItem[] GetSettingPageNames()
        {
            ModuleAppSettingsItem[] result = new ModuleAppSettingsItem[1];
            result[0].PageName = OPTION_PAGE_GENERAL;
            return result;
        }

        #endregion
    }
}
