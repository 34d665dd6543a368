/*
 * Implements the main window: a DevExpress menu and status bar, a bulletin strip with previous and
 * next buttons, and three tabs for installs, keys and an icon list of installed applications. On
 * load it tests the server connection, then RefreshConfiguration builds Protection and Config,
 * hands both to the two manager controls, fills the icon list and loads bulletins. A timer keeps
 * re-testing the connection, and the result enables or disables the server-dependent menu items.
 * Menu handlers run server tasks synchronously, reporting progress through ShowServerStatus and
 * ShowStatusLine. Two custom window messages let other code trigger a configuration reload or a
 * refresh of available software.
 */
using Calnoza.Utils;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using DevExpress.XtraBars;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;
using Galmevo.Utils.Forms;
using ZentaTec;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace Galmevo.BlastersDesktop
{
    public partial class frmMainForm : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        #region Fields
        /// <summary>
        /// Targets opened by the Help Center, Release notes and Check for updates menu handlers.
        /// </summary>
        private const string helpAddress = "https://www.vendor.example/link/blasters-desktop";
        private const string releaseNotesAddress = "https://www.vendor.example/link/release-notes";
        private const string downloadsAddress = "https://www.vendor.example/link/downloads";

        /// <summary>
        /// WM_USER (0x400) is the first Win32 message number free for private use; the two messages
        /// below are offsets from it and are handled in WndProc.
        /// </summary>
        public const int WM_USER = 1024;
        public const int WMUSER_UPDATECONFIG = WM_USER + 5;
        public const int WMUSER_UPDATEAVAILABLESOFT = WM_USER + 6;

        /// <summary>
        /// Set by ShowTranslationView so that Load and FormClosing skip their normal work when the
        /// form is shown only for a translation check.
        /// </summary>
        private bool _TransCheck;
        private UserInterfacePrefsMgr _UIPrefs;

        /// <summary>
        /// Result of the latest CheckForConnection; it drives UpdateEnableStates and the timer
        /// interval, and UpdateConfig or the key check clear it on a service error.
        /// </summary>
        private bool _Connected;

        /// <summary>
        /// Bulletin cache for this form; it is recreated whenever the cache folder is cleared.
        /// </summary>
        BDBulletinCache _Bulletins;
        /// <summary>
        /// Bulletins shown in the strip, refilled and sorted by UpdateBulletins.
        /// </summary>
        List<BDBulletinClass> _CurrentBulletins;

        /// <summary>
        /// Index into _CurrentBulletins of the bulletin on display, or -1 when the list is empty;
        /// every bulletin-strip method checks for -1 before indexing.
        /// </summary>
        int _CurrentBulletin;

        #endregion Fields

        #region Initialization

        public frmMainForm()
        {
            InitializeComponent();
            // Preferences manager bound to this form; FormClosing saves it.
            _UIPrefs = new UserInterfacePrefsMgr(this);

            _UIPrefs.RememberForm(false);
        }

        #endregion Initialization

        #region Properties

        /// <summary>
        /// Tab index to select, applied by SetContext when the form is visible, otherwise at the
        /// end of Load; values outside the tab range are ignored.
        /// </summary>
        public int Context { get; set; }

        public Galmevo.Utils.BDConfiguration Config { get; set; }
        public Galmevo.Utils.BDProtection Protection { get; set; }

        /// <summary>
        /// Set only by mnuClose, so callers can tell a full exit from the Hide in task tray item,
        /// which closes the form without setting it.
        /// </summary>
        public bool CloseApplicationAfterFormCloses { get; private set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Stores the context every time, but switches tabs now only if the form is already
        /// visible; before that, Load applies the stored value after building the configuration.
        /// With three tabs, 2 selects Applications, and 3 or -1 leave the current tab unchanged.
        /// </summary>
        public void SetContext(int context)
        {
            Context = context;

            if (Visible)
            {
                if ((Context >= 0) && (Context < xtraTabControl1.TabPages.Count))
                {
                    xtraTabControl1.SelectedTabPageIndex = Context;
                }
            }
        }

        #endregion Public Methods

        #region Event Handlers

        private void frmMainForm_Load(object sender, EventArgs e)
        {
            // A translation-check display needs only the visible layout, so no connection test or
            // configuration loading takes place.
            if (_TransCheck) return;

            if (DesignMode) return;

            ShowServerStatus(ServerConnectionStatus.NotConnected);
            ShowStatusLine("");

            // Routes AppUtils status and connection reports to this form; FormClosing sets both
            // back to null.
            AppUtils.ShowConnectionStatusProc = ShowServerStatus;
            AppUtils.ShowStatusMessageProc = ShowStatusLine;

            // The progress popup is closed in finally so it is removed even if the connection test
            // throws.
            using (frmPopupProgress frm = new frmPopupProgress())
            {
                try
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show(this);
                    frm.SetStatus("Checking for connection to server..");
                    frm.SetProgress(1);
                    CheckForConnection();
                }
                finally
                {
                    frm.Close();
                }
            }

            // The configuration is built only after the connection test, and the requested tab is
            // selected once the tab controls have been initialized.
            RefreshConfiguration();
            if ((Context >= 0) && (Context < xtraTabControl1.TabPages.Count))
            {
                xtraTabControl1.SelectedTabPageIndex = Context;
            }
            timer1.Enabled = true;
        }

        private void frmMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mirrors the checks in Load, so a translation-check or design-mode instance neither
            // unregisters the callbacks nor saves preferences.
            if (!_TransCheck && !DesignMode)
            {
                AppUtils.ShowConnectionStatusProc = null;
                AppUtils.ShowStatusMessageProc = null;
                _UIPrefs.Save();
            }
        }

        /// <summary>
        /// Stops the timer while the test runs so no tick can fire in the middle, then restarts it
        /// with an interval in milliseconds that depends on the result: 300000 (five minutes) after
        /// a successful test, 30000 (thirty seconds) after a failure, so a lost connection is
        /// retried sooner.
        /// </summary>
        private void CheckForConnection()
        {
            timer1.Stop();
            string error;

            if (BDServiceConnector.TestConnection(out error))
            {
                _Connected = true;
                timer1.Interval = 300000;
            }
            else
            {
                _Connected = false;
                timer1.Interval = 30000;
            }

            timer1.Start();
            UpdateEnableStates();
        }

        /// <summary>
        /// Enables or disables the five menu items that need the server, all together, from
        /// _Connected.
        /// </summary>
        private void UpdateEnableStates()
        {
            if (_Connected)
            {
                menuBulletinsAdmin.Enabled = true;
                mnuHelpCheckUpdate.Enabled = true;
                mnuTaskResourceUpdate.Enabled = true;
                mnuTasksCheckSoftware.Enabled = true;
                mnuTasksCheckBulletins.Enabled = true;
            }
            else
            {
                menuBulletinsAdmin.Enabled = false;
                mnuHelpCheckUpdate.Enabled = false;
                mnuTaskResourceUpdate.Enabled = false;
                mnuTasksCheckSoftware.Enabled = false;
                mnuTasksCheckBulletins.Enabled = false;
            }
        }

        /// <summary>
        /// Each tick re-tests the connection; CheckForConnection sets the interval for the next
        /// tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            CheckForConnection();
        }

        /// <summary>
        /// Create the main configuration data object
        /// </summary>
        private void RefreshConfiguration()
        {
            // The order matters. Protection must exist before BDBetaValid is called and Config is
            // built, both manager controls need Config and Protection assigned before Initialize,
            // UpdateStatus reads Protection, InitIcons reads Config, and UpdateBulletins needs the
            // new _Bulletins. The progress values 10, 30, 50 and 70 mark these stages.
            using (frmPopupProgress frmProgress = new frmPopupProgress())
            {
                try
                {
                    frmProgress.StartPosition = FormStartPosition.CenterScreen;
                    frmProgress.TopMost = true;
                    frmProgress.Show(this);
                    frmProgress.SetStatus("Checking for activation changes");
                    frmProgress.SetProgress(10);
                    Protection = new Galmevo.Utils.BDProtection();

                    frmProgress.SetStatus("Checking for installed software changes");
                    frmProgress.SetProgress(30);
                    var beta = Protection.BDBetaValid();

                    Config = new Galmevo.Utils.BDConfiguration(beta, "en");
                    // Each manager control gets the same Config and Protection instances, so later
                    // UpdateConfig calls on either control see changes made through this form.
                    ucInstallMgr1.Config = Config;
                    ucInstallMgr1.Protection = Protection;
                    ucInstallMgr1.Initialize();

                    ucProductKeyMgr1.Config = Config;
                    ucProductKeyMgr1.Protection = Protection;
                    ucProductKeyMgr1.Initialize();

                    UpdateStatus();

                    frmProgress.SetStatus("Locating software icons");
                    frmProgress.SetProgress(50);
                    InitIcons();

                    frmProgress.SetStatus("Updating bulletins");
                    frmProgress.SetProgress(70);
                    _Bulletins = new BDBulletinCache(false);

                    UpdateBulletins();
                }
                finally
                {
                    frmProgress.Close();
                }
            }
        }

        private void mnuOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The culture name is captured before the dialog so resources are reapplied only when
            // the language actually changed.
            string csOld = LocalizationMgr.CurrentCultureDisplayName;
            if (AppSettingsMgr.EditSettings() == DialogResult.OK)
            {
                if (LocalizationMgr.CurrentCultureDisplayName != csOld)
                {
                    LocalizationMgr.SetLanguage();
                    AfterChangeLanguage();

                }
                // After an accepted settings dialog, listeners are notified, the connector
                // settings are saved and the connection is re-tested, since the dialog may have
                // changed server settings.
                NotificationMgr.PostNotification(new NotifyPreferencesUpdated());

                BDServiceConnector.SaveSettings();

                CheckForConnection();
            }
        }

        /// <summary>
        /// Reapplies localized resources to the form, its controls, each bar keyed by BarName and
        /// each bar item keyed by Name. A bar or item whose name has no matching resource entry
        /// keeps its current text.
        /// </summary>
        private void AfterChangeLanguage()
        {
            ComponentResourceManager resources = new ComponentResourceManager(GetType());
            resources.ApplyResources(this, "$this");
            LocalizationMgr.RefreshControlResources(resources, this);

            foreach (Bar bar in barManager1.Bars)
            {
                resources.ApplyResources(bar,bar.BarName);
            }

            foreach (BarItem item in barManager1.Items)
            {
                resources.ApplyResources(item, item.Name);
            }
        }

        /// <summary>
        /// Rebuilds the Applications list from Config.InstalledSoftwares. Image 0 in both image
        /// lists is the default icon and is kept; all others are removed first. Each entry with any
        /// icon adds exactly one image to both lists, using the default as filler for a missing
        /// size, so the two lists keep the same indexes. For example, entries A with both icons, B
        /// with none and C with only a small icon get indexes 1, 0 and 2. List items are added in
        /// the same order as the collection, which listView1_DoubleClick relies on.
        /// </summary>
        private void InitIcons()
        {
            listView1.Items.Clear();
            while (BigIcons.Images.Count > 1) BigIcons.Images.RemoveAt(1);
            while (SmallIcons.Images.Count > 1) SmallIcons.Images.RemoveAt(1);

            foreach (BDInstalledSoftware installsoft in Config.InstalledSoftwares)
            {
                // icon is the index of this entry's images, or 0, the default, when it has none.
                int icon = 0;
                if ((installsoft.SmallIcon != null) || (installsoft.LargeIcon != null))
                {
                    icon = SmallIcons.Images.Count;
                    if (installsoft.SmallIcon != null)
                        SmallIcons.Images.Add(installsoft.SmallIcon);
                    else
                        SmallIcons.Images.Add(SmallIcons.Images[0]);
                    if (installsoft.LargeIcon != null)
                        BigIcons.Images.Add(installsoft.LargeIcon);
                    else
                        BigIcons.Images.Add(BigIcons.Images[0]);
                }

                listView1.Items.Add(installsoft.Name, icon);
            }
        }

        /// <summary>
        /// Each selects a tab by index: 0 is Install software, 1 is Activation and keys.
        /// </summary>
        private void menuInstalls_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xtraTabControl1.SelectedTabPageIndex = 0;
        }

        private void mnuProductKeys_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xtraTabControl1.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// Empty handler; the Activate item is hidden in the menu.
        /// </summary>
        private void mnuActivate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void mnuClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The flag is set before Close so it is already true while the form is closing.
            CloseApplicationAfterFormCloses = true;
            Close();
        }

        private void mnuAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // The splash form serves as the About box; disposing it after ShowDialog releases it.
            using (Forms.frmSplash frm = new frmSplash())
            {
                frm.AllowMouseKeyToClose = true;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.TopMost = false;
                frm.ShowDialog(this);
            }
        }

        private void mnuRevisions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CalnozaUtils.OpenDocument(releaseNotesAddress);
        }

        private void mnuShowLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogFile.Instance.OpenFile();
        }

        private void mnuFindLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LogFile.Instance.OpenFolder();
        }

        /// <summary>
        /// Empty; the debug item acts through mnuDebug_CheckedChanged.
        /// </summary>
        private void mnuDebug_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Switches the log between Debug and Info levels and stores the choice under General/Debug
        /// in the machine data, then calls PreferenceMgr.UpdateStore.
        /// </summary>
        private void mnuDebug_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (mnuDebug.Checked)
            {
                LogFile.Instance.DiagnosticLevel = LogLevel.Debug;
            }
            else
            {
                LogFile.Instance.DiagnosticLevel = LogLevel.Info;
            }
            AppUtils.MachineData.NavigatePath("General").SetValue("Debug", mnuDebug.Checked);
            PreferenceMgr.UpdateStore();
        }

        /// <summary>
        /// Syncs the check mark with the log's current level each time the Log file submenu opens,
        /// so a level changed elsewhere is shown correctly.
        /// </summary>
        private void mnuLogfile_Popup(object sender, EventArgs e)
        {
            mnuDebug.Checked = (LogFile.Instance.DiagnosticLevel == LogLevel.Debug);
        }

        private void mnuContents_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MessageBoxEnh.Show("Help file under preparation by Galmevo");
        }

        private void menuEditProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Config.Valid is checked first; when it is false the dialog is not opened.
            if (!Config.Valid)
            {
                MessageBoxEnh.Show("No connection to server at this time.");
                return;
            }
            // The region code is captured before editing so a change can be detected afterwards.
            string oldRC = Galmevo.Utils.UserProfile.RegionCode;

            if (frmUserProfileDlg.Execute(null, Galmevo.Utils.UserProfile.Data, false))
            {
                // The profile is saved locally before the server update, so it stays saved even if
                // UpdateProfile fails below.
                Galmevo.Utils.UserProfile.Save();
                if (oldRC != Galmevo.Utils.UserProfile.RegionCode)
                {
                    // if region has been changed clear bulletin cache
                    BDBulletinCache.ClearCacheFolder();
                    // A fresh cache object is made after the folder is cleared, so the refresh
                    // starts from an empty cache for the new region.
                    _Bulletins = new BDBulletinCache(false);
                    DoBulletinRefresh();
                }
                try
                {
                    AppUtils.LogDebug("Saving profile ");
                    AppUtils.LogDebug("Attempting to update profile " + BDServiceConnector.WebService.Url);
                    // Sends the machine name, install ID and profile fields to the server; any
                    // exception is shown as a connection error and logged, and does not undo the
                    // local save.
                    int Ret = BDServiceConnector.WebService.UpdateProfile(Environment.MachineName, Galmevo.Utils.UserProfile.Email, Protection.InstallID.ToString(), Galmevo.Utils.UserProfile.FirstName, Galmevo.Utils.UserProfile.LastName, Galmevo.Utils.UserProfile.Organisation, Galmevo.Utils.UserProfile.RegionCode);
                    AppUtils.LogDebug("Returned response code " + Ret.ToString());
                }
                catch (Exception ex)
                {
                    MessageBoxEnh.Show("Error connecting to server.");
                    AppUtils.LogError(String.Format("Error UpdateProfile {0}", ex.Message));
                }

            }
        }

        /// <summary>
        /// After the admin dialog, a separate cache instance is updated with the argument true,
        /// then DoBulletinRefresh updates _Bulletins and the strip. The final status line reflects
        /// gotUpdates from the first update, and overwrites the line DoBulletinRefresh wrote.
        /// </summary>
        private void menuBulletinsAdmin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmBMMessageAdmin.Execute(this);
            
            AppUtils.LogInfo("Update cache after admin edit of bulletinsh using " + WebServiceConnector.Instance.ServerAddress);

            ShowServerStatus(ServerConnectionStatus.SendingData);
            ShowStatusLine("Beginning bulletin refresh...");
            // DoEvents lets the status bar repaint before the synchronous server calls block the
            // UI thread.
            Application.DoEvents();

            try
            {
                BDBulletinCache ThisCache = new BDBulletinCache(false);

                bool gotUpdates = ThisCache.UpdateCache(true);
                // A failed refresh has shown its own error.
                if (!DoBulletinRefresh())
                    return;

                if (gotUpdates)
                {
                    ShowStatusLine("Bulletin refresh completed - NEW BULLETINS DOWNLOADED!");
                }
                else
                {
                    ShowStatusLine("Bulletin refresh completed");
                }
            }
            catch (Exception ex)
            {
                ShowServerStatus(ServerConnectionStatus.CommunicationError);
                // CheckServiceException supplies a readable message for recognised service errors;
                // any other exception is logged and the status line points to the logs.
                if (!InternetConnection.CheckServiceException(ex, out string error))
                {
                    AppUtils.LogException(ex);
                    ShowStatusLine("Unknown error please check logs");
                }
                else
                    ShowStatusLine(error);
            }
        }

        private void mnuBulletinsShow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Forms.frmPagedBrowser.Execute(this, Protection.BDValid());
        }

        /// <summary>
        /// Also registered as AppUtils.ShowStatusMessageProc during Load.
        /// </summary>
        public void ShowStatusLine(string message)
        {
            barStatusLine.Caption = message;
        }

        /// <summary>
        /// Maps each status to a caption and an imageList1 image: 0 not connected, 1 connected, 2
        /// sending, 3 good response, 4 error. Every case checks the image count, so a shorter list
        /// gives a null glyph instead of an index error. The IsDisposed guard stops updates once
        /// the form has been disposed; unknown statuses change nothing.
        /// </summary>
        public void ShowServerStatus(ServerConnectionStatus status)
        {
            if (!IsDisposed)
            {
                switch (status)
                {
                    case ServerConnectionStatus.NotConnected:
                        barConnectionStatus.Caption = "Not connected";
                        barConnectionGlyph.Glyph = imageList1.Images.Count >= 1 ? imageList1.Images[0] : null;
                        break;
                    case ServerConnectionStatus.Connected:
                        barConnectionStatus.Caption = "Connected";
                        barConnectionGlyph.Glyph = imageList1.Images.Count >= 2 ? imageList1.Images[1] : null;
                        break;
                    case ServerConnectionStatus.SendingData:
                        barConnectionStatus.Caption = "Waiting for server..";
                        barConnectionGlyph.Glyph = imageList1.Images.Count >= 3 ? imageList1.Images[2] : null;
                        break;
                    case ServerConnectionStatus.GoodResponse:
                        barConnectionStatus.Caption = "Connected.";
                        barConnectionGlyph.Glyph = imageList1.Images.Count >= 4 ? imageList1.Images[3] : null;
                        break;
                    case ServerConnectionStatus.CommunicationError:
                        barConnectionStatus.Caption = "Error!";
                        barConnectionGlyph.Glyph = imageList1.Images.Count >= 5 ? imageList1.Images[4] : null;
                        break;
                    default:
                        break;
                }

            }
        }

        #endregion Event Handlers

        #region IFormTranslationCheck Implementation

        /// <summary>
        /// Explicit interface members forward to the Form base implementations.
        /// </summary>
        void IFormTranslationCheck.Hide()
        {
            base.Hide();
        }

        void IFormTranslationCheck.Close()
        {
            base.Close();
        }

        Point IFormTranslationCheck.Location { get => base.Location; set => base.Location = value; }

        public int GetNumTranslationViews()
        {
            // A single view; ShowTranslationView ignores its argument.
            return 1;
        }

        public void ShowTranslationView(int view)
        {
            // The flag must be set before Show, because Show raises Load, which checks it.
            _TransCheck = true;
            Show();
        }

        #endregion IFormTranslationCheck Implementation

        private void mnuHelpCheckUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CalnozaUtils.OpenDocument(downloadsAddress);
        }

        /// <summary>
        /// Runs the resource synchronisation synchronously with a wait cursor; finally restores the
        /// cursor whether it succeeds or fails.
        /// </summary>
        private void mnuTaskResourceUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                AppUtils.LogInfo("  USer requested updating resources using " + WebServiceConnector.Instance.ServerAddress);
                Utils.ResourceSynchronise sync = new Utils.ResourceSynchronise();
                ShowServerStatus(ServerConnectionStatus.SendingData);
                ShowStatusLine("Beginning resource update...");
                Application.DoEvents();
                sync.PerformSynchronise();
                ShowServerStatus(ServerConnectionStatus.GoodResponse);
                ShowStatusLine("Resource update completed");
            }
            catch (Exception ex)
            {
                ShowServerStatus(ServerConnectionStatus.CommunicationError);
                if (!InternetConnection.CheckServiceException(ex, out string error))
                {
                    AppUtils.LogException(ex);
                    ShowStatusLine("Unknown error please check logs");
                }
                else
                    ShowStatusLine(error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void mnuTasksCheckBulletins_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AppUtils.LogInfo("  User requested bulletins refresh");
            DoBulletinRefresh();
        }

        /// <summary>
        /// Updates _Bulletins from the server, with BDValid as the argument, then rebuilds the
        /// strip. It returns true on success. On failure it returns false after setting the error
        /// status and line, so callers can stop without overwriting that message. The cursor is
        /// reset in finally.
        /// </summary>
        private bool DoBulletinRefresh()
        {
            AppUtils.LogInfo("  Performing bulletin refresh using " + WebServiceConnector.Instance.ServerAddress);

            ShowServerStatus(ServerConnectionStatus.SendingData);
            ShowStatusLine("Beginning bulletin refresh...");
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                bool gotUpdates = _Bulletins.UpdateCache(Protection.BDValid());
                ShowServerStatus(ServerConnectionStatus.GoodResponse);
                UpdateBulletins();

                if (gotUpdates)
                {
                    ShowStatusLine("Bulletin refresh completed - NEW BULLETINS DOWNLOADED!");
                }
                else
                {
                    ShowStatusLine("Bulletin refresh completed");
                }
                return true;
            }
            catch (Exception ex)
            {
                ShowServerStatus(ServerConnectionStatus.CommunicationError);
                if (!InternetConnection.CheckServiceException(ex, out string error))
                {
                    AppUtils.LogException(ex);
                    ShowStatusLine("Unknown error please check logs");
                }
                else
                    ShowStatusLine(error);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads and sorts the bulletin list; the comparer is given Archived ascending, then
        /// PrimaryKey descending. Display starts at the first entry, or -1 when the list is empty.
        /// </summary>
        private void UpdateBulletins()
        {
            _CurrentBulletins = _Bulletins.GetBulletins(true, Protection.BDValid());
            _CurrentBulletins.Sort(new Calnoza.Utils.DynamicComparer<BDBulletinClass>("Archived ASC, PrimaryKey DESC"));

            if (_CurrentBulletins.Count > 0)
            {
                _CurrentBulletin = 0;
            }
            else
                _CurrentBulletin = -1;

            UpdateButtons();
            UpdateBulletinBar();
        }

        /// <summary>
        /// Navigation needs at least two bulletins; with zero or one, both buttons are disabled.
        /// </summary>
        private void UpdateButtons()
        {
            btnPrev.Enabled = _CurrentBulletins.Count > 1;
            btnNext.Enabled = _CurrentBulletins.Count > 1;
        }

        private void UpdateBulletinBar()
        {
            // The empty-list text and plain font are set first, then replaced when a bulletin is
            // selected; labNew shows only for bulletins not yet archived.
            labBulletinClick.Text = "No bulletins to display";
            labBulletinClick.Font = new Font(Font.FontFamily, 12.0F, FontStyle.Bold);
            labNew.Visible = false;

            if (_CurrentBulletin > -1)
            {
                labBulletinClick.Text = $"Click here for \"{_CurrentBulletins[_CurrentBulletin].Subject}\"";
                labBulletinClick.Font = new Font(Font.FontFamily, 12.0F, FontStyle.Bold | FontStyle.Underline);
                labNew.Visible = !_CurrentBulletins[_CurrentBulletin].Archived;
            }
        }

        /// <summary>
        /// Steps back and wraps from the first bulletin to the last: with 4 bulletins, index 0
        /// becomes -1 and then 3.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            _CurrentBulletin--;
            if (_CurrentBulletin < 0)
            {
                _CurrentBulletin = _CurrentBulletins.Count - 1;
            }
            UpdateButtons();
            UpdateBulletinBar();
        }

        /// <summary>
        /// Steps forward and wraps past the end: with 4 bulletins, index 3 becomes 4, which is
        /// greater than 3, so it resets to 0.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            _CurrentBulletin++;
            if (_CurrentBulletin > _CurrentBulletins.Count - 1)
            {
                _CurrentBulletin = 0;
            }
            UpdateButtons();
            UpdateBulletinBar();
        }

        private void labBulletinClick_Click(object sender, EventArgs e)
        {
            if (_CurrentBulletin > -1)
            {
                // The bulletin file path is the cache DataFolder joined directly to
                // BulletinFile(), with no separator added here.
                string sFileName = _Bulletins.DataFolder + _CurrentBulletins[_CurrentBulletin].BulletinFile();

                frmBrowserDlg.Execute(this, _CurrentBulletins[_CurrentBulletin].DateCreate, _CurrentBulletins[_CurrentBulletin].Subject, sFileName);

                // Once viewed, the bulletin is marked archived and the cache is written.
                // UnLockAccess sits in finally so it runs even if WriteCache throws, and the strip
                // is redrawn so the New label disappears.
                _CurrentBulletins[_CurrentBulletin].SetArchived();
                try
                {
                    _Bulletins.WriteCache();
                }
                finally
                {
                    _Bulletins.UnLockAccess();
                }
                UpdateBulletinBar();
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only an OK answer clears the cache folder, recreates the cache and refreshes from
            // the server.
            if (MessageBoxEnh.Show("Delete all locally cached messages and refresh the cache file. Are you sure?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                AppUtils.LogInfo("  Performing bulletin cache clear ");
                BDBulletinCache.ClearCacheFolder();
                _Bulletins = new BDBulletinCache(false);
                DoBulletinRefresh();
            }
        }

        private void mnuTasksCheckSoftware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AppUtils.LogInfo("  Performing software check using " + WebServiceConnector.Instance.ServerAddress);
            UpdateConfig();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            CalnozaUtils.OpenDocument("http://www.vendor.example");
        }

        /// <summary>
        /// The Applications list is rebuilt each time its tab is selected, so it reflects the
        /// current Config.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == xtraTabPage3)
            {
                InitIcons();
            }
        }

        private void mnuTaskSearchSoftware_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rescans installed software, reports the count, then refreshes the install manager
            // and the icon list from the updated Config.
            Config.UpdateInstalled();
            if (Config.InstalledSoftwares.Count == 0)
            {
                AppUtils.ShowStatusMessage("No installed software found");
            }
            else
            {
                AppUtils.ShowStatusMessage($"Found {Config.InstalledSoftwares.Count} installed software");
            }
            ucInstallMgr1.UpdateConfig();
            InitIcons();
        }

        /// <summary>
        /// The first selected list index is used directly as an index into
        /// Config.InstalledSoftwares; this works because InitIcons adds items in the same order.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection selItems = listView1.SelectedIndices;

            if (selItems.Count > 0)
            {
                BDInstalledSoftware installsoft = Config.InstalledSoftwares[selItems[0]];
                // The start path is the install location, a directory separator and the software's
                // StartUp value; the working directory is the install location. A start failure is
                // logged and shown in the status line.
                string StartUp = installsoft.Location + System.IO.Path.DirectorySeparatorChar + installsoft.Software.StartUp;

                Process process = new Process();

                process.StartInfo.FileName = StartUp;
                process.StartInfo.WorkingDirectory = installsoft.Location;

                try
                {
                    process.Start();
                }
                catch (Exception ex)
                {
                    AppUtils.LogException(ex, false);
                    ShowStatusLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Counts are taken before the update so growth can be detected. New software is reported
        /// ahead of new keys, so with both only the first message appears. A recognised service
        /// error clears _Connected, but the menu states stay unchanged until the next
        /// CheckForConnection.
        /// </summary>
        private void UpdateConfig()
        {
            int numSoftwares = Config.Softwares.Count;
            int numKeys = Config.Keys.Count;

            ShowServerStatus(ServerConnectionStatus.SendingData);
            ShowStatusLine("Beginning configuration check...");
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                Config.UpdateCachedFile();
                ucProductKeyMgr1.UpdateConfig();
                ucInstallMgr1.UpdateConfig();

                if (numSoftwares < Config.Softwares.Count)
                {
                    ShowStatusLine("New software found");
                }
                else if (numKeys < Config.Keys.Count)
                {
                    ShowStatusLine("New software keys found");
                }
                else
                {
                    ShowStatusLine("No new software found");
                }
                ShowServerStatus(ServerConnectionStatus.GoodResponse);
            }
            catch (Exception ex)
            {
                if (!InternetConnection.CheckServiceException(ex, out string error))
                {
                    AppUtils.LogException(ex);
                    ShowServerStatus(ServerConnectionStatus.NotConnected);
                    ShowStatusLine("Error during update please check logs for details");
                }
                else
                {
                    _Connected = false;
                    ShowServerStatus(ServerConnectionStatus.NotConnected);
                    ShowStatusLine(error);
                    AppUtils.LogError(error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void UpdateStatus()
        {
            // The Bulletins menu is shown only to administrators. The title picks the highest tier
            // that passes: admin first, then registered users, then the plain title.
            if (!Protection.BDAdminValid())
            {
                menuBulletins.Visibility = BarItemVisibility.Never;
            }
            else
            {
                menuBulletins.Visibility = BarItemVisibility.Always;
            }

            if (Protection.BDAdminValid())
            {
                Text = "Galmevo Blaster's Desktop for administrators";
            }
            else if (Protection.BDValid())
            {
                Text = "Galmevo Blaster's Desktop for registered users";
            }
            else
            {
                Text = "Galmevo Blaster's Desktop";
            }
        }

        /// <summary>
        /// The two custom messages trigger a full configuration reload or an available-software
        /// refresh; every message, including these, still goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WMUSER_UPDATECONFIG)
            {
                AppUtils.LogInfo("  frmMainForm.` Performing config update ");
                RefreshConfiguration();
            }
            else if (msg.Msg == WMUSER_UPDATEAVAILABLESOFT)
            {
                ucInstallMgr1.UpdateAvailable();
            }
            base.WndProc(ref msg);
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AppUtils.LogInfo("Performing key check using " + WebServiceConnector.Instance.ServerAddress);

            ShowServerStatus(ServerConnectionStatus.SendingData);
            ShowStatusLine("Beginning key refresh...");
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Activations are refreshed, keys checked, then key names updated from Config, in
                // that order. The finally block refreshes the key manager whether or not these
                // steps succeed.
                Protection.RefreshActivations(null);
                Protection.CheckKeys();
                Protection.UpdateKeyNames(Config);
                ShowStatusLine("Machine keys refreshed");
                ShowServerStatus(ServerConnectionStatus.GoodResponse);
            }
            catch (Exception ex)
            {
                if (!InternetConnection.CheckServiceException(ex, out string error))
                {
                    AppUtils.LogException(ex);
                    ShowServerStatus(ServerConnectionStatus.NotConnected);
                    ShowStatusLine("Error during key update please check logs for details");
                }
                else
                {
                    _Connected = false;
                    ShowServerStatus(ServerConnectionStatus.NotConnected);
                    ShowStatusLine(error);
                    AppUtils.LogError(error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                ucProductKeyMgr1.UpdateConfig();
            }

        }

        /// <summary>
        /// Unlike mnuClose, it leaves CloseApplicationAfterFormCloses false.
        /// </summary>
        private void mnuHideInTaskTray_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void mnuHelpCenter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CalnozaUtils.OpenDocument(helpAddress);
        }
    }
}
