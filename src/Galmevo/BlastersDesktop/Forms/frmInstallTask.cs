/*
 * Downloads an installer from the software's install URL into the temp folder, runs it, waits for
 * it to exit, then records the installed software in the configuration. Control moves from the
 * Shown handler to BeginDownLoad, which checks the file with a HEAD request and starts an async
 * download. DownloadCompleted then calls BeginInstall, and timer1_Tick polls the installer process
 * until it exits and calls UpdateConfig. UpdateControls maps each step number onto the buttons,
 * labels and bars. _WebClient, _Installer and _DownloadFile mark the active stage and are cleared
 * as stages end; the cancel and closing paths read them to decide what to stop and which temp file
 * to delete. When ShowTranslationView sets _TransCheck, the form only displays and no download,
 * cleanup or preference save happens.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Calnoza.WinForms;
using Galmevo.Utils;
using Galmevo.BlastersDesktop.Classes;


namespace Galmevo.BlastersDesktop.Forms
{
    public partial class frmInstallTask : DevExpress.XtraEditors.XtraForm, Calnoza.WinForms.IucTranslationCheck
    {

        /// <summary>
        /// All three values describe the same five-minute timeout in different units (5 min = 300 s
        /// = 300000 ms); the millisecond value is the one passed to the web client and the shared
        /// connection.
        /// </summary>
        private const int WEB_CLIENT_TIMEOUT_MIN = 5;
        private const int WEB_CLIENT_TIMEOUT_SEC = 300;
        private const int WEB_CLIENT_TIMEOUT_MS = 300000;

        #region properties

        /// <summary>
        /// Passed to Software.CheckForKey before the installer runs; on success, UpdateConfig adds
        /// the new entry to its InstalledSoftwares list.
        /// </summary>
        public Galmevo.Utils.BDConfiguration Config
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to Software.CheckForKey in BeginInstall, before the installer is started.
        /// </summary>
        public Galmevo.Utils.BDProtection Protection
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set before the form is shown: the Shown handler reads its name and URL, and
        /// every later stage uses it.
        /// </summary>
        public Galmevo.Utils.BDSoftware Software
        {
            get;
            set;
        }

        /// <summary>
        /// True only after the Close button was pressed; any other way of closing the form leaves
        /// it false.
        /// </summary>
        public bool NormalClose
        {
            get
            {
                return _NormalClose;
            }
        }

        #endregion

        #region private members

        /// <summary>
        /// Non-null while a download is running; DownloadCompleted and FormClosing set it back to
        /// null.
        /// </summary>
        private System.Net.WebClient _WebClient;
        /// <summary>
        /// Holds the last value passed to UpdateControls.
        /// </summary>
        private int _Step = 1;
        /// <summary>
        /// Full path of the downloaded installer in the temp folder; an empty string means there is
        /// no file to delete.
        /// </summary>
        private string _DownloadFile = "";
        /// <summary>
        /// Installer process started by BeginInstall; timer1_Tick disposes it and sets it to null
        /// once it has exited.
        /// </summary>
        private System.Diagnostics.Process _Installer;
        private bool _NormalClose;
        /// <summary>
        /// Set by ShowTranslationView so that the form shows without starting a download and closes
        /// without cleanup.
        /// </summary>
        private bool _TransCheck = false;
        /// <summary>
        /// Saved in FormClosing on every close that is not a translation check.
        /// </summary>
        private Calnoza.WinForms.UserInterfacePrefsMgr _UIPrefs;
        #endregion

        public frmInstallTask()
        {
            InitializeComponent();
            _UIPrefs = new UserInterfacePrefsMgr(this);
            _UIPrefs.RememberForm(true);
        }

        /// <summary>
        /// Software is assigned after construction, so reading it here rather than in the
        /// constructor sees the caller's values; the download starts only once the window is
        /// visible.
        /// </summary>
        private void frmInstallTask_Shown(object sender, EventArgs e)
        {

            AppUtils.LogInfo(string.Format("frmInstallTask Installer job created for {0} using url {1}",
                Software.Name,Software.InstallUrl));

            this.Text = "Installing " + Software.Name;

            if (!_TransCheck) //transcheck
            {
                BeginDownLoad();
            }
        }

        /// <summary>
        /// Step codes: 1 download, 2 install, 3 register, 4 done, -1 cancelled, -2 installer
        /// failed, -3 download failed. progressBar1 has Maximum 3, so it shows 1, 2, 2 and 3 for
        /// the normal steps and 0 for any failure. A value outside these codes changes no control
        /// but is still stored in _Step.
        /// </summary>
        private void UpdateControls(int newStep)
        {

            AppUtils.LogDebug(string.Format("frmInstallTask.UpdateControls() newStep is {0}",newStep));

            switch (newStep)
            {
                case 1: //Download
                    btnCancel.Visible = true;
                    btnClose.Visible = false;
                    labStep.Text = "Step 1 of 4 - Downloading install file.";
                    progressBar1.Position = 1;
                    labProgress.Text = "Download";
                    break;

                case 2: //Install
                    btnCancel.Visible = true;
                    btnClose.Visible = false;
                    labStep.Text = "Step 2 of 4 - Running installer.";
                    progressBar1.Position = 2;
                    labProgress.Text = "Install";
                    progressBar2.Position = 50;
                    // Only step 2 enables the timer, which starts the polling of the installer
                    // process in timer1_Tick.
                    timer1.Enabled = true;
                    break;

                case 3:  //Registration
                    btnCancel.Visible = true;
                    btnClose.Visible = false;
                    labStep.Text = "Step 3 of 4 - Registering the software.";
                    progressBar1.Position = 2;
                    labProgress.Text = "Registering";
                    progressBar2.Position = 50;
                    break;

                case 4: //Done
                    btnCancel.Visible = false;
                    btnClose.Visible = true;
                    labStep.Text = "Step 4 of 4 - Press close to finish";
                    // Position 3 equals the designer's Maximum, so the outer bar is full at the
                    // end.
                    progressBar1.Position = 3;
                    labProgress.Visible = false;
                    progressBar2.Visible = false;
                    break;

                case -1:  //Canceled
                    btnCancel.Visible = false;
                    btnClose.Visible = true;
                    progressBar1.Position = 0;
                    labStep.Text = "Install cancelled";
                    labProgress.Visible = false;
                    progressBar2.Visible = false;
                    // The designer gives btnClose DialogResult.OK; the failure steps switch it to
                    // Cancel so the form's result reports that nothing was installed.
                    btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;

                case -2:  //Error in process
                    btnCancel.Visible = false;
                    btnClose.Visible = true;
                    progressBar1.Position = 0;
                    labStep.Text = "Install error";
                    labProgress.Visible = false;
                    progressBar2.Visible = false;
                    btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case -3: //Error in Download
                    btnCancel.Visible = false;
                    btnClose.Visible = true;
                    progressBar1.Position = 0;
                    labStep.Text = "Download error";
                    labProgress.Visible = false;
                    progressBar2.Visible = false;
                    btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
            }

            _Step = newStep;
            this.Invalidate();
        }

        /// <summary>
        /// Setting _NormalClose before Close makes FormClosing skip the abort prompt and the
        /// cleanup, and only save preferences.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            AppUtils.LogDebug(string.Format("frmInstallTask Installer job closed by user for {0}",Software.Name));
            _NormalClose = true;
            this.Close();
        }

        /// <summary>
        /// Stops whichever stage is active. CancelAsync does not finish at once: DownloadCompleted
        /// later runs with Cancelled set and deletes the partial file itself. CloseMainWindow asks
        /// the installer to close rather than ending it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            AppUtils.LogDebug(string.Format("frmInstallTask.btnCancelClick job cancelled by user for {0}",
                Software.Name));

            //cancel the process
            if (_WebClient != null)
            {
                _WebClient.CancelAsync();
            }
            if (_Installer != null)
            {
                if (!_Installer.HasExited)
                {
                    _Installer.CloseMainWindow();
                }
                // A cancelled install is not registered when its installer ends.
                timer1.Enabled = false;
            }

            // Deletes the file here only when no download is active, since an active one is
            // cleaned up in DownloadCompleted. A path containing * or ? is never deleted. If the
            // installer still holds the file open, the delete throws, the exception is swallowed
            // and _DownloadFile keeps its value.
            if (_WebClient == null &&
                _DownloadFile != "" &&
                System.IO.File.Exists(_DownloadFile) &&
                !_DownloadFile.Contains("*") &&
                !_DownloadFile.Contains("?"))
            {
                try
                {
                    System.IO.File.Delete(_DownloadFile);
                    _DownloadFile = "";
                }
                catch
                { }
            }
            
            //show error in the main progress
            this.UpdateControls(-1);

        }

        /// <summary>
        /// Skips everything, including the preference save, during a translation check. Otherwise,
        /// unless the Close button was used, it asks for confirmation when DialogResult is not OK;
        /// a No answer cancels the close.
        /// </summary>
        private void frmInstallTask_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (_TransCheck)
            {
                return;
            }

            AppUtils.LogDebug(string.Format("frmInstallTask.FormClosing for {0}",
                Software.Name));

            if (!_NormalClose && !_TransCheck)
            {
                //Cancel the process if needed
                if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    if (MessageBoxEnh.Show("Are you sure you want to abort the install?",
                        "Abort installation",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        AppUtils.LogDebug("frmInstallTask.FormClosing close canceled by user");
                        e.Cancel = true;
                        return;
                    }
                }

                if (_WebClient != null)
                {
                    _WebClient.CancelAsync();
                    _WebClient = null;
                }
                if (_Installer != null)
                {
                    if (!_Installer.HasExited)
                    {
                        // Unlike the Cancel button, which asks the installer to close, closing the
                        // form ends the installer process outright.
                        _Installer.Kill();
                    }
                    _Installer = null;
                }
                try
                {
                    if (_DownloadFile != "" &&
                        System.IO.File.Exists(_DownloadFile) &&
                        !_DownloadFile.Contains("*") &&
                        !_DownloadFile.Contains("?"))
                    {
                        System.IO.File.Delete(_DownloadFile);
                    }
                }
                catch
                { }
            }

            _UIPrefs.Save();

        }

        private void BeginDownLoad()
        {

            string resource = Software.InstallUrl;
            if (!resource.Contains("://"))
            {
                resource = @"http://" + resource;
            }

            //1. Does the resource exist? Basically if no then fo.contentlength will be zero.
            try
            {
                AppUtils.ShowStatusMessage("Checking for install file on server..");
                AppUtils.ShowConnectionStatus(ServerConnectionStatus.BusyConnecting);
                Application.DoEvents();

                AppUtils.LogDebug(string.Format("frmInstallTask.BeginDownload() Checking via http header for resource {0}",resource));
                
                System.Net.WebRequest request = WebRequest.Create(new Uri(resource));
                InternetConnection.SetProxy(request);
                AppUtils.LogDebug(string.Format("frmInstallTask.BeginDownload() proxy server is {0}", InternetConnection.LogProxy(request.Proxy)));
                request.Method = "HEAD";

                using (WebResponse fo = request.GetResponse())
                {

                    AppUtils.LogDebug(string.Format("frmInstallTask.BeginDownload() header response content length is {0}",
                        fo.ContentLength));
                    if (fo.ContentLength == 0)
                    {
                        this.UpdateControls(-3);
                        return;
                    }

                }
            }

            catch (Exception httpexc)
            {

                AppUtils.LogDebug(string.Format("frmInstallTask.BeginDownload() exception {0}", httpexc.ToString()));
                string status;
                // CheckServiceException supplies the status text when it returns true; otherwise
                // the exception is logged as an error and a generic message is used.
                if (!InternetConnection.CheckServiceException(httpexc,out status))
                {
                    AppUtils.LogError(string.Format("Exception downloading header {0} exception: {1}",
                                    resource, httpexc.Message));
                    status = "Unknown header download error";
                }

                AppUtils.ShowStatusMessage(status);
                AppUtils.ShowConnectionStatus(ServerConnectionStatus.Error);
                this.UpdateControls(-3);
                return;
            }

            AppUtils.ShowStatusMessage("Install file found");
            AppUtils.ShowConnectionStatus(ServerConnectionStatus.Connected);
            Application.DoEvents();
                                            
            //2. Local file in the temp folder; an existing one is overwritten
            int index = resource.LastIndexOf(@"/");
            _DownloadFile = System.IO.Path.GetTempPath() + resource.Substring(index + 1);

            AppUtils.LogDebug(string.Format("frmInstallTask.BeginDownload() Beginning download of {0} to file {1}",
                resource, _DownloadFile));

            //Begin the download
            try
            {
                // The shared InternetConnection timeout is set to the same value as the web
                // client's. NoCacheNoStore makes the download fetch a fresh copy instead of a
                // cached one.
                _WebClient = new TimeoutWebClient(WEB_CLIENT_TIMEOUT_MS);
                Galmevo.Utils.InternetConnection.Instance.TimeoutMilliSecs = WEB_CLIENT_TIMEOUT_MS;
                InternetConnection.SetProxy(_WebClient);
                _WebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                _WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompleted);
                _WebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                // DownloadFileAsync returns at once; progress arrives through ProgressChanged and
                // the result through DownloadCompleted.
                _WebClient.DownloadFileAsync(new Uri(resource), _DownloadFile);
            }

            catch (Exception exc)

            {
                // Reached only if starting the download throws; errors during the transfer arrive
                // later in DownloadCompleted.
                this.UpdateControls(-3);
                if (_DownloadFile != "" &&
                        System.IO.File.Exists(_DownloadFile) &&
                        !_DownloadFile.Contains("*") &&
                        !_DownloadFile.Contains("?"))
                {
                    System.IO.File.Delete(_DownloadFile);
                }

                string status;
                if (!InternetConnection.CheckServiceException(exc, out status))
                {
                    AppUtils.LogError(string.Format("Exception downloading {0} to file {1} \n\r{2}",
                        resource, _DownloadFile, exc.ToString()));
                        status = "Unknown download error";
                }

                AppUtils.ShowStatusMessage(status);
                AppUtils.ShowConnectionStatus(ServerConnectionStatus.Error);
                return;
            }

            //Start the progress
            AppUtils.ShowStatusMessage("Install file downloading");
            // Step 1 is shown only after the async download has started without error.
            this.UpdateControls(1);

        }

        /// <summary>
        /// The percentage from the web client drives the inner bar during step 1.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar2.Position = e.ProgressPercentage;
        }

        /// <summary>
        /// Unhooks the handlers and clears _WebClient first, so that the cancel and closing paths
        /// no longer treat a download as active. Cancellation is checked before Error and ends at
        /// step -1. An error ends at step -3 and leaves the file in place. Success moves on to
        /// BeginInstall.
        /// </summary>
        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {

            if (_WebClient != null)
            {
                _WebClient.DownloadFileCompleted -= DownloadCompleted;
                _WebClient.DownloadProgressChanged -= ProgressChanged;
                _WebClient = null;
            }

            if (e.Cancelled)
            {
                AppUtils.LogDebug(string.Format("frmInstallTask.DownloadCompleted() Download cancelled of file {0}",
                    _DownloadFile));

                if (_DownloadFile != "" &&
                        System.IO.File.Exists(_DownloadFile) &&
                        !_DownloadFile.Contains("*") &&
                        !_DownloadFile.Contains("?"))
                {
                    try
                    {
                        System.IO.File.Delete(_DownloadFile);
                        _DownloadFile = "";
                    }

                    catch
                    { }
                }

                UpdateControls(-1);
                AppUtils.ShowStatusMessage("Download cancelled");
                AppUtils.ShowConnectionStatus(ServerConnectionStatus.Connected);
                return;
            }

            if (e.Error != null)
            {
                AppUtils.LogDebug(string.Format("frmInstallTask.DownloadCompleted() Exception {0}", e.Error.ToString()));
                this.UpdateControls(-3);
                return;
            }

            AppUtils.LogDebug(string.Format("frmInstallTask.DownloadCompleted() Completed download of file {0}",
                _DownloadFile));

            BeginInstall();
            AppUtils.ShowStatusMessage("Download completed");
            AppUtils.ShowConnectionStatus(ServerConnectionStatus.Connected);
        }

        /// <summary>
        /// The key check with Protection and Config runs before the installer is started. Only a
        /// Win32Exception from starting the process is caught, and it ends at step -1 rather than
        /// an error step.
        /// </summary>
        private void BeginInstall()
        {

            AppUtils.LogDebug(string.Format("frmInstallTask.BeginInstall() filename {0}", _DownloadFile));

            AppUtils.LogDebug(string.Format("frmInstallTask.BeginInstall() checking for key {0}", _DownloadFile));
            Software.CheckForKey(Protection, Config);

            AppUtils.LogDebug(string.Format("frmInstallTask.BeginInstall() Beginning execution of file {0}", 
                _DownloadFile));

            System.Diagnostics.ProcessStartInfo info = new ProcessStartInfo(_DownloadFile);

            try
            {
                //Execute the file
                _Installer = System.Diagnostics.Process.Start(info);
                // Step 2 enables timer1, which from here on polls for the installer's exit.
                UpdateControls(2);
            }

            catch (Win32Exception e)
            {
                AppUtils.LogError(string.Format("frmInstallTask.BeginInstall() Win32Exception {0}", e.ToString()));
                UpdateControls(-1);
                AppUtils.ShowStatusMessage("Install aborted");
            }
        }

        /// <summary>
        /// The timer is turned off before each check and turned on again only while the installer
        /// is still running. This prevents a second tick from arriving while UpdateConfig shows a
        /// message box. When the installer has exited, a nonzero exit code ends at step -2 and zero
        /// leads to registration; in both cases the process is disposed and the temp file deleted.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_Installer == null)
                return;
            timer1.Enabled = false;
            if (_Installer.HasExited) //Finished
            {
                if (_Installer.ExitCode != 0)
                {
                    AppUtils.LogDebug(string.Format("frmInstallTask.TimerTick Installer exit for {0} with error code {1}",
                        Path.GetFileName(_DownloadFile), _Installer.ExitCode));
                    UpdateControls(-2);
                }

                else
                {
                    AppUtils.LogDebug(string.Format("frmInstallTask.TimerTick Installer completed for {0}",
                        Path.GetFileName(_DownloadFile)));
                    UpdateConfig();
                }
                _Installer.Dispose();
                _Installer = null;

                try
                {
                    if (_DownloadFile != "" &&
                        System.IO.File.Exists(_DownloadFile) &&
                        !_DownloadFile.Contains("*") &&
                        !_DownloadFile.Contains("?"))
                    {
                        System.IO.File.Delete(_DownloadFile);
                    }
                    // Cleared even if the file did not exist, so later cancel or close paths do
                    // not try to delete it again.
                    _DownloadFile = "";
                }

                catch
                { }
            }

            else //Keep checking
            {
                timer1.Enabled = true;
            }
        }


        /// <summary>
        /// CheckForCustomFolder gives the install location; an empty result shows a message and
        /// ends at step 4 without registering. Otherwise the new entry records LatestVersion as
        /// both versions and is marked up to date.
        /// </summary>
        private void UpdateConfig()
        {

            UpdateControls(3);

            AppUtils.LogDebug(string.Format("frmInstallTask.UpdateConfig() Begining registration for {0}", Software.Name));
            //Figure out where it was installed

            string location = Software.CheckForCustomFolder();

            if (location == "")
            {
                AppUtils.LogDebug(string.Format("Installation folder {0} not found", Software.TypicalLocation));
                MessageBoxEnh.Show("Your software was installed into a non-standard location and cannot be managed via Blaster's desktop");
                UpdateControls(4);
                return;
            }

            AppUtils.LogDebug(string.Format("frmInstallTask.UpdateConfig() Installation folder found: {0}", location));
            BDInstalledSoftware newsw = new BDInstalledSoftware();
            newsw.Name = Software.Name;
            newsw.Promotion = Software.Promotion;
            newsw.Location = location;
            newsw.Version = Software.LatestVersion;
            newsw.LatestVersion = Software.LatestVersion;
            newsw.Description = Software.Description;
            newsw.Software = Software;
            newsw.UpToDate = true;
            
            // The entry is added, and Software.Installation set, only when Contains finds no equal
            // entry; if one exists, both are left as they were.
            if (!Config.InstalledSoftwares.Contains(newsw))
            {
                AppUtils.LogDebug(string.Format("frmInstallTask.UpdateConfig() Added new installed software {0}", Software.Name));
                Config.InstalledSoftwares.Add(newsw);
                Software.Installation = newsw;
            }

            AppUtils.LogDebug(string.Format("frmInstallTask.UpdateConfig() Finished registration for {0}", Software.Name));
            UpdateControls(4);
        }

        public int GetNumTranslationViews()
        {
            // The form offers exactly one translation view.
            return 1; 
        }

        public void ShowTranslationView(int view)
        {
            // The flag is set before Show so that the Shown handler skips the download and
            // FormClosing returns at once.
            _TransCheck = true;
            Show();
        }
    }



}
