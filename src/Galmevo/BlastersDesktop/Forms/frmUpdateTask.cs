/*
 * Runs one software install and shows its progress. Showing the form starts a BDRemoteUpdate for
 * Software, and the updater's status callback drives the step display. Once files are in place, or
 * already current, the callback registers the install in Config and checks its key against
 * Protection. UpdateControls is the one place that maps a step number (1 to 4 for progress, or -1,
 * -2, -3 for cancel and failures) to button visibility, labels and bar positions. Closing without
 * the Close button asks for confirmation and stops the updater, while translation-view mode shows
 * the form without starting any work.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galmevo.Utils;
using Galmevo.BlastersDesktop.Classes;
using Calnoza.WinForms;


namespace Galmevo.BlastersDesktop.Forms
{
    public partial class frmUpdateTask : XtraForm, IFormTranslationCheck
    {
        /// <summary>
        /// Set only by the Close button, so FormClosing can tell an acknowledged finish from a
        /// title-bar close, which needs confirmation.
        /// </summary>
        private bool _NormalClose;
        /// <summary>
        /// True when shown for the translation viewer; the Shown and FormClosing handlers then skip
        /// starting the update and saving preferences.
        /// </summary>
        private bool _TransCheck;
        private int _Step = 1;
        /// <summary>
        /// Created by BeginDownLoad; it is still null if the form closes before that, which is why
        /// the cancel and close paths check it.
        /// </summary>
        private BDRemoteUpdate _Updater;
        private UserInterfacePrefsMgr _UIPrefs;


        public BDConfiguration Config { get; set; }
        public BDProtection Protection { get; set; }
        public BDSoftware Software { get; set; }


        /// <summary>
        /// The preferences manager is tied to this form here and saved in FormClosing.
        /// </summary>
        public frmUpdateTask()
        {
            InitializeComponent();
            _UIPrefs = new UserInterfacePrefsMgr(this);
            _UIPrefs.RememberForm(true);
        }

        private void frmUpdateTask_Shown(object sender, EventArgs e)
        {
            // Software is read before the translation check, so it must be assigned even when the
            // form is only shown for translation.
            AppUtils.LogDebug(string.Format("Update job created for {0} using GUID {1}", Software.Name, Software.UpdateGuid));
            Text = "Installing " + Software.Name;
            if (_TransCheck)
                return;

            // The step 1 display is set before the download begins so the dialog shows progress
            // while PerformRemoteUpdate runs.
            UpdateControls(1);
            BeginDownLoad();
        }

        /// <summary>
        /// Maps newStep to the dialog's state. Steps 1 to 3 keep Cancel shown with the overall bar
        /// at 1 or 2 of its maximum of 3. Step 4 shows Close with the bar full. The values -1, -2
        /// and -3 show Close with the bar at 0. Any other value changes nothing but _Step.
        /// </summary>
        private void UpdateControls(int newStep)
        {
            if (newStep == 1)
            {
                // Getting the update
                this.btnCancel.Visible = true;
                this.btnClose.Visible = false;

                this.labStep.Text = "Step 1 of 4 - Checking for update.";
                this.progressBar1.Position = 1;
                this.labProgress.Text = "Download";
            }
            else if (newStep == 2)
            {
                // Downloading
                this.btnCancel.Visible = true;
                this.btnClose.Visible = false;

                this.labStep.Text = "Step 2 of 4 - Downloading files.";
                this.progressBar1.Position = 2;
                this.labProgress.Text = "Install";
                this.progressBar2.Position = 50;
            }
            else if (newStep == 3)
            {
                // Registering
                this.btnCancel.Visible = true;
                this.btnClose.Visible = false;

                this.labStep.Text = "Step 3 of 4 - Registering the software.";
                this.progressBar1.Position = 2;
                this.labProgress.Text = "Registering";
                this.progressBar2.Position = 50;
            }
            else if (newStep == 4)
            {
                this.btnCancel.Visible = false;
                this.btnClose.Visible = true;

                this.labStep.Text = "Step 4 of 4 - Press close to finish";
                this.progressBar1.Position = 3;
                this.labProgress.Visible = false;
                this.progressBar2.Visible = false;
            }
            else if (newStep == -1)
            {
                this.btnCancel.Visible = false;
                this.btnClose.Visible = true;

                this.progressBar1.Position = 0;
                this.labStep.Text = "Update cancelled";
                this.labProgress.Visible = false;
                this.progressBar2.Visible = false;
                // Replaces the designer's OK so that clicking Close gives the form a Cancel result
                // when the update did not complete.
                this.btnClose.DialogResult = DialogResult.Cancel;
            }
            else if (newStep == -2)
            {
                this.btnCancel.Visible = false;
                this.btnClose.Visible = true;

                this.progressBar1.Position = 0;
                this.labStep.Text = "Update error";
                this.labProgress.Visible = false;
                this.progressBar2.Visible = false;
                this.btnClose.DialogResult = DialogResult.Cancel;
            }
            else if (newStep == -3)
            {
                this.btnCancel.Visible = false;
                this.btnClose.Visible = true;

                this.progressBar1.Position = 0;
                this.labStep.Text = "Download error";
                this.labProgress.Visible = false;
                this.progressBar2.Visible = false;
                this.btnClose.DialogResult = DialogResult.Cancel;
            }

            _Step = newStep;
        }

        #region "event handlers"

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Marked before Close so FormClosing skips the abort prompt.
            _NormalClose = true;
            Close();
            AppUtils.LogDebug(string.Format("Installer job finish for {0}", Software.Name));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A Cancel click before any updater exists only changes the display.
            if (_Updater != null)
            {
                _Updater.Terminate();
            }

            UpdateControls(-1);
        }
        #endregion

        #region "BD Update routines"


        /// <summary>
        /// Status callback from BDRemoteUpdate, which can arrive on another thread. Patch ready
        /// moves to step 2, copies the updater's update folder into its app folder and registers.
        /// Files already up to date go straight to registration. Connection failure and exceptions
        /// show -2 and -3, and other statuses change nothing. Returns false in every case.
        /// </summary>
        private bool UpdateCallBack(BDRemoteUpdate caller, BDUpdateStatus status)
        {

            if (InvokeRequired)
            {
                BDUpdateStatusCallback d = new BDUpdateStatusCallback(UpdateCallBack);
                // BeginInvoke then EndInvoke runs this method again on the UI thread and blocks
                // the calling thread until it finishes, returning its result.
                return (bool)EndInvoke(BeginInvoke(d, new object[] { caller, status }));
            }
            else
            {
                if (status == BDUpdateStatus.usPatchReady)
                {
                    UpdateControls(2);
                    BDRemoteUpdate.UpdateFolderOnly(caller.UpdateFolder, caller.AppFolder);
                    // UpdateConfig moves the display through step 3 to step 4 itself.
                    UpdateConfig();
                }
                else if (status == BDUpdateStatus.usCantConnect)
                {
                    UpdateControls(-2);
                }
                else if (status == BDUpdateStatus.usException)
                {
                    UpdateControls(-3);
                }
                else if (status == BDUpdateStatus.usFilesUpToDate)
                {
                    UpdateConfig();
                }
                return false;
            }
        }

        /// <summary>
        /// Example: a TypicalLocation of Vendor\App gives &lt;Program Files&gt;\Vendor\App as the
        /// path passed to BDRemoteUpdate.
        /// </summary>
        private void BeginDownLoad()
        {
            string appPath = CalnozaWinUtils.GetSpecialFolder(Calnoza.Utils.WindowsConstants.CSIDL.CSIDL_PROGRAM_FILES) + "\\" + Software.TypicalLocation;
            _Updater = new BDRemoteUpdate(this, Software.UpdateGuid, Software.Promotion, "", appPath, false, UpdateCallBack);
            try
            {
                AppUtils.LogDebug(string.Format("Beginning update of {0} to folder {1}", Software.Name, appPath));
                _Updater.PerformRemoteUpdate();
            }
            catch (Exception ex)
            {
                // Only exceptions thrown out of PerformRemoteUpdate reach this catch; failures the
                // updater reports through the callback are handled in UpdateCallBack.
                UpdateControls(-3);
                AppUtils.LogError(string.Format("Exception updating {0}\n\r{1}", Software.Name, ex.ToString()));
            }
        }


        #endregion

        private void frmUpdateTask_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_TransCheck)
                return;

            // Any close other than the Close button, including the title bar, asks first.
            // Answering No cancels the close and leaves the updater running.
            if (!_NormalClose)
            {
                if (MessageBoxEnh.Show("Are you sure you want to abort the install?", "Abort installation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                AppUtils.LogDebug(string.Format("Update canceled for {0}", Software.Name));
                if (_Updater != null)
                {
                    _Updater.Terminate();
                }
            }
            // Preferences are saved only when the close goes ahead.
            _UIPrefs.Save();
        }

        #region "Config related"

        /// <summary>
        /// Registers the installed product. It looks up the folder the product actually went to and
        /// builds an installed-software record marked up to date at the latest version. It adds
        /// that record to Config unless an equal record is already listed, then checks the product
        /// key. The dialog ends at step 4 whether or not the folder was found.
        /// </summary>
        private void UpdateConfig()
        {
            UpdateControls(3);
            AppUtils.LogDebug(string.Format("Begining registration for {0}", Software.Name));
            string folder = Software.CheckForCustomFolder();
            // An empty result means no install folder was found; the user is told and registration
            // is skipped, but the dialog still finishes at step 4.
            if (folder == "")
            {
                AppUtils.LogDebug(string.Format("Installation folder {0} not found", Software.TypicalLocation));
                MessageBoxEnh.Show("Your software was installed into a non-standard location and cannot be managed via Blaster's desktop");
                UpdateControls(4);
                return;
            }

            AppUtils.LogDebug(string.Format("Installation folder found: {0}", folder));
            BDInstalledSoftware sw = new BDInstalledSoftware();
            sw.Name = Software.Name;
            sw.Promotion = Software.Promotion;
            sw.Location = folder;
            sw.Version = Software.LatestVersion;
            sw.LatestVersion = Software.LatestVersion;
            sw.Description = Software.Description;
            sw.Software = Software;
            sw.UpToDate = true;
            // Contains compares using BDInstalledSoftware's Equals; when an equal record is
            // already listed, neither the list nor Software.Installation is changed.
            if (!Config.InstalledSoftwares.Contains(sw))
            {
                AppUtils.LogDebug(string.Format("Added new installed software {0}", Software.Name));
                Config.InstalledSoftwares.Add(sw);
                Software.Installation = sw;
            }
            Software.CheckForKey(Protection, Config);
            AppUtils.LogDebug(string.Format("Finished registration for {0}", Software.Name));
            UpdateControls(4);
        }
        #endregion
        #region "Translation Viewer Support"
        public int GetNumTranslationViews()
        {
            return 1;
        }

        /// <summary>
        /// Puts the form in translation mode before showing it so Shown does not start an update;
        /// the view number is not used.
        /// </summary>
        public void ShowTranslationView(int view)
        {
            _TransCheck = true;
            Show();
        }

        #endregion
    }
}
