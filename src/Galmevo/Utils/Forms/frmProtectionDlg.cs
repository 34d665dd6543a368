/*
 * Runs the product's licence check and activation in one dialog whose tab pages act as the steps
 * of a wizard. Every page and handler shares the single CopyProtection instance in protection,
 * which holds the product key, installation id, activation request, activation key and trial data.
 * At startup CheckProtection reads and verifies the stored data, and DisplayProtectionStatus then
 * picks the page to show: error, trial, licence key entry or activation request. The dialog opens
 * modally only when a page was chosen. ShowStatus opens the same dialog in view-only mode for an
 * installed licence, offering refresh, new key and deactivation. Handlers move between pages, edit
 * protection's fields and call ve after each change, and the isError flag they leave decides in
 * frmProtection_FormClosed whether the whole application exits.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galmevo.Protection;
using Galmevo.Utils.Properties;
using Calnoza.WinForms;
using DevExpress.XtraEditors;

namespace Galmevo.Utils.Forms
{
	public partial class frmProtectionDlg : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
	{
        /// <summary>
        /// Created in the constructor with this form. OnLoad registers the form with it and
        /// OnFormClosing saves it, so both handlers depend on the constructor having run first.
        /// </summary>
        private UserInterfacePrefsMgr prefsMgr;

		/// <summary>
		/// Holds the text of the most recent failure. The retCode branches fill it and it is then
		/// copied into errorMessageLabel. A retCode that has no branch leaves the earlier text in
		/// place, so the label can show an older message.
		/// </summary>
		private string mes;

		/// <summary>
		/// Set to true only by ShowStatus. While it is true, the close handlers do not set isError,
		/// the activation key decoder checks against _NewActivateReq, and the web settings OK
		/// button returns to the status page.
		/// </summary>
		private bool isViewOnly = false;

		/// <summary>
		/// Decides what happens to the application when the dialog closes: frmProtection_FormClosed
		/// calls Application.Exit when this is true. Each path that closes the dialog sets it
		/// first, true when the product may not run and false when it is licensed or the trial
		/// continues.
		/// </summary>
		private bool isError;

		/// <summary>
		/// Copied from the CheckProtection argument. When it is true and Utilities.CheckBDIsRunning
		/// also returns true, licence entry is handed to OpenBlastersDesktop and the online refresh
		/// in DisplayProtectionStatus is skipped.
		/// </summary>
		private bool useBlastersDesktop = true;

        /// <summary>
        /// The one protection state used by every method of the form. Handlers change its fields in
        /// memory and then call ve, and frmProtection_FormClosed calls WriteRegistryData on it when
        /// the dialog closes.
        /// </summary>
        private CopyProtection protection = new CopyProtection();


        private System.Globalization.CultureInfo _invariantCulture = System.Globalization.CultureInfo.InvariantCulture;

        		private string[] Names = new string[] {"AB", "AC", "AD", "AE", "AF", "AG", "AH", "AI", "AJ", "AK", "AL", "AM", "AN", "AO", "AP", "AQ", "AR", "AS", "AT", "AU", "AV", "AW", "AX", "AY", "AZ", "BA", "BB", "BC", "BD", "BE", "BF", "BG", "BH", "BI", "BJ", "BK", "BL", "BM", "BN", "BO", "BP", "BQ", "BR", "BS", "BT", "BU", "BV", "BW", "BX", "BY", "BZ", "CA", "CB", "CC", "CD", "CE", "CF", "CG", "CH", "CI", "CJ", "CK", "CL", "CM", "CN", "CO", "CP", "CQ", "CR", "CS", "CT", "CU", "CV", "CW", "CX", "CY", "CZ", "DA", "DB", "DC", "DD", "DE", "DF", "DG", "DH", "DI", "DJ", "DK", "DL", "DM", "DN", "DO", "DP", "DQ", "DR", "DS", "DT", "DU", "DV", "DW", "DX", "DY", "DZ", "EA", "EB", "EC", "ED", "EE", "EF", "EG", "EH", "EI", "EJ", "EK", "EL", "EM", "EN", "EO", "EP", "EQ", "ER", "ES", "ET", "EU", "EV", "EW", "EX", "EY", "EZ", "FA", "FB", "FC", "FD", "FE", "FF", "FG", "FH", "FI", "FJ", "FK", "FL", "FM", "FN", "FO", "FP", "FQ", "FR", "FS", "FT", "FU", "FV", "FW", "FX", "FY", "FZ", "GA", "GB", "GC", "GD", "GE", "GF", "GG", "GH", "GI", "GJ", "GK", "GL", "GM", "GN", "GO", "GP", "GQ", "GR", "GS", "GT", "GU", "GV", "GW", "GX", "GY", "GZ", "HA", "HB", "HC", "HD", "HE", "HF", "HG", "HH", "HI", "HJ", "HK", "HL", "HM", "HN", "HO", "HP", "HQ", "HR", "HS", "HT", "HU", "HV", "HW", "HX", "HY", "HZ", "JA", "JB", "OA", "OB", "PA", "PB", "PC", "PD", "PE", "PF", "PG", "PH", "PK", "PM", "RA", "RB", "RC", "RD", "RE", "RF", "RG", "RH", "RI", "RJ", "RK", "RN", "RO", "RU", "RV", "RW", "RX", "RY", "RZ", "SA", "SB", "SC", "SD", "SE", "SF", "SG", "SH", "SI", "SJ", "SK", "SL", "SM", "SN", "SO", "SS", "ST", "SU", "SV", "SX", "SY", "SZ", "TA", "TB", "TC", "TD", "TE", "TZ", "UA", "UB", "UC", "UD", "UE", "UF", "UG", "UH", "UI", "UJ", "UK", "UL", "UM", "UN", "UO"};
        /// <summary>
        /// This form is called when it has been detected that we are not in correct
        /// protection and we need to activate the product.
        /// </summary>
        public frmProtectionDlg()
        {
            // InitializeComponent has to run before anything else, because the lines below write
            // into serverAddressTextEdit, useInternetCheckEdit and proxyDescriptionLabel, and
            // those controls do not exist until it creates them.
            InitializeComponent();
            // The preferences manager is bound to this form instance here. OnLoad and
            // OnFormClosing both use it.
            this.prefsMgr = new UserInterfacePrefsMgr(this);

            AppUtils.LogInfo(Strings.vt(31301) + AppUtils.ApplicationName);

            // Stored protection data is read once, here in the constructor, with the current
            // UseInternet setting. CheckProtection and ShowStatus both work on what this call
            // loads.
            protection.ReadRegistryData(InternetConnection.Instance.UseInternet);

            // Load Web Service settings
            this.serverAddressTextEdit.Text = WebServiceConnector.Instance.ServerAddress;
            // The check box starts from the global UseInternet value.
            // statusWebSettingsButton_Click later overwrites it with protection._ProtectUseWeb
            // instead.
            this.useInternetCheckEdit.Checked = InternetConnection.Instance.UseInternet;
            // The long proxy description is loaded once here. It is refreshed again only by
            // errorWebSettingsButton_Click, statusWebSettingsButton_Click and
            // proxyEditButton_Click.
            this.proxyDescriptionLabel.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
        }


        #region Program Startup

        /// <summary>
        /// SearchIDs property
        /// </summary>
        public string[] SearchIDs
        {
            // Passes straight through to protection. A null or empty array makes
            // CheckLicenceInformation reject every key with ady, because there is then no id for
            // the key's product code to match.
            get { return protection._SearchIDs; }
            set { protection._SearchIDs = value; }
        }

        /// <summary>
        /// ProductID property
        /// </summary>
        public string ProductID
        {
            // Passes through to protection._ProductID. The trial path and CheckLicenceInformation
            // both overwrite that field, so reading it after a check can return a different id
            // than the one that was set.
            get { return protection._ProductID; }
            set { protection._ProductID = value; }
        }

        /// <summary>
        /// An empty TrialProductID turns off the trial branch of DisplayProtectionStatus. An
        /// install without a product key then goes to licence key entry instead.
        /// </summary>
        public string TrialProductID
        {
            // Reads and writes protection.TrialProductID directly; this form keeps no copy of its
            // own.
            get { return protection.TrialProductID; }
            set { protection.TrialProductID = value; }
        }

        /// <summary>
        /// TrialPeriod has to be above zero for the trial branch to run. The EvalDays sum in
        /// DisplayProtectionStatus counts it in the same day units as _InstallDate.
        /// </summary>
        public int TrialPeriod
        {
            // Passes through to protection.TrialPeriod, and is read again on every call to
            // DisplayProtectionStatus or ShowStatus.
            get { return protection.TrialPeriod; }
            set { protection.TrialPeriod = value; }
        }

        /// <summary>
        /// This function check the copy protection stored in registry or file store.<br />
        /// If the software isn't activated, This frmProtection.Show and ask the user to retrieve protection.
        /// </summary>
        /// <returns>true if the product is registered, otherwise, false</returns>
        public bool CheckProtection(bool useBlastersDesktop = true)
        {
            // Stored in the field so that DisplayProtectionStatus, which also runs again later
            // from the retry and settings handlers, applies the same choice without being given it
            // again.
            this.useBlastersDesktop = useBlastersDesktop;

            AppUtils.LogInfo(BINLResources.alu + protection.Today().ToString());
            AppUtils.LogInfo(string.Format(BINLResources.apr, ProductID));
            // The trial period is written to the log only when TrialProductID has non-whitespace
            // text. Otherwise an empty string fills that slot in the format.
            AppUtils.LogInfo(string.Format(BINLResources.ass, TrialProductID, (!string.IsNullOrWhiteSpace(TrialProductID) ? TrialPeriod.ToString() : "")));

            AppUtils.LogInfo(string.Format(BINLResources.alD, this.useBlastersDesktop.ToString()));

            // Builds a space-separated id list for the log, ending in a trailing space. For
            // SearchIDs {"X","Y"} it produces "X Y ". A null array leaves the list empty.
            string strSwIds = string.Empty;
            if (this.SearchIDs != null)
            foreach (string id in this.SearchIDs)
            {
                strSwIds += id + " ";
            }

            AppUtils.LogInfo(string.Format(BINLResources.alI, strSwIds));
            // CopyNotice runs here and again at the end of a successful DisplayProtectionStatus,
            // so the log shows the protection files' write times both before and after the checks.
            CopyNotice();

            // isError starts as true, so any early return, and any dialog closed before a success
            // path clears it, counts as a failure. isViewOnly is cleared because this is the
            // startup mode, not the ShowStatus mode.
            this.isViewOnly = false;
            this.isError = true;

            // Every status value label is reset to the agk placeholder, so no value left over from
            // an earlier check is shown if this check stops part way.
            this.productKeyValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.installationIdValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.installDateValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.productStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.licenceStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.infoValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;

            int retCode;

            // vf is called before the product id is read. The labels and the log below show
            // protection._ProductID as it stands after that call.
            this.protection.vf();

            AppUtils.LogInfo(string.Format(BINLResources.alb, protection._ProductID));

            this.productIdValueLabel.Text = protection._ProductID;
            // With no SearchIDs the label shows the product id alone. Otherwise the first id
            // replaces the label text and each later id is appended after the Strings.vt(30895)
            // separator; {"A","B"} gives "A", then the separator, then "B".
            if (protection._SearchIDs == null || protection._SearchIDs.Length == 0)
                this.productIdsLabel.Text = protection._ProductID;
            else
                for (int i = 0; i < protection._SearchIDs.Length; i++)
                    if (i > 0)
                        this.productIdsLabel.Text += Strings.vt(30895) + protection._SearchIDs[i];
                    else
                        this.productIdsLabel.Text = protection._SearchIDs[i];

            // A false result from vb stops the check. retCode 1 selects agx, 2 and 3 select ahd,
            // and 4 and 5 select ahe. Any other code leaves mes unchanged before the error page is
            // shown.
            if (!protection.vb(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(30897) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                // The dialog is shown modally only when it is not already on screen. The splash
                // form is hidden while the dialog is open and shown again once ShowDialog returns.
                if (!this.Visible)
                {
                    AppUtils.HideSplashFormImmediate();
                    this.ShowDialog();
                    AppUtils.ReShowSplashForm();
                }
                // This path returns false however the dialog was closed. Whether the application
                // keeps running is settled by the isError rule in frmProtection_FormClosed, not by
                // this value.
                return false;
            }
            else
                if (retCode == 2)
                {
                    // vb succeeded but reported retCode 2. The afh message is shown with the
                    // splash hidden, the event is logged, and the check carries on.
                    AppUtils.HideSplashFormImmediate();
                    MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.afh);
                    AppUtils.LogError(Strings.vt(30960));
                    AppUtils.ReShowSplashForm();
                }

            // vc uses the same retCode-to-message mapping as vb, and the same modal error page on
            // failure.
            if (!protection.vc(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }

                this.isError = true;
                AppUtils.LogError(Strings.vt(30734) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                if (!this.Visible)
                {
                    AppUtils.HideSplashFormImmediate();
                    this.ShowDialog();
                    AppUtils.ReShowSplashForm();
                }
                return false;
            }

            string str;
            // The installation id is encoded as a 16-byte block. The text goes to the status label
            // and to the log, together with the install date, the GUID and the last timestamp.
            CopyProtection.EncodeBlock(16, 4, protection._InstallationID, out str);
            this.installationIdValueLabel.Text = str;
            AppUtils.LogInfo(string.Format(BINLResources.aix,
                               protection._InstallDate,
                               protection._InstallGUID.ToString(),
                               str,
                               protection._LastTimeStamp));

            DevExpress.XtraTab.XtraTabPage selectedTab;
            // When this returns false, the page it chose is shown and the dialog opens if needed.
            // A null page, from the CheckBDIsRunning branch, shows nothing and the method simply
            // returns.
            if (!DisplayProtectionStatus(out selectedTab))
            {
                this.errorMessageLabel.Text = this.mes;
                if (selectedTab != null)
                {
                    this.tabControl.SelectedTabPage = selectedTab;
                    if (!this.Visible)
                    {
                        AppUtils.HideSplashFormImmediate();
                        this.ShowDialog();
                        AppUtils.ReShowSplashForm();
                    }
                }
            }
            // Read after any modal dialog has closed, so it reflects the isError left by whichever
            // button closed it. For example it is false after trialContinueButton_Click and true
            // after errorCloseButton_Click.
            return !this.isError;
        }

        /// <summary>
        /// Works out what the stored state allows and which page fits it. It returns true only when
        /// an activated key passes vh. Every false return sets selectedTab to a page or to null,
        /// and leaves isError true unless a trial with days left is running. The retry, web
        /// settings OK and clear handlers call it again, which is why it starts by clearing
        /// isError.
        /// </summary>
        private bool DisplayProtectionStatus(out DevExpress.XtraTab.XtraTabPage selectedTab)
        {
            int retCode;
            this.isError = false;

            // vd failure uses the same 1-to-5 message mapping as the other checks and selects the
            // error page.
            if (!protection.vd(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(31208) + retCode);
                this.errorMessageLabel.Text = this.mes;
                selectedTab = this.errorPage;
                return false;
            }
            string str;
            // This block encoding is used only for the log. The label shows _ProductKey.ToString()
            // instead.
            CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);
            this.productKeyValueLabel.Text = protection._ProductKey.ToString();
            // The install date is stored as a day count, and adding it to CopyProtection.BaseDate
            // gives the date shown; a count of 10 shows BaseDate plus ten days.
            this.installDateValueLabel.Text = CopyProtection.BaseDate.AddDays(protection._InstallDate).ToShortDateString();
            this.productStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.aja;
            AppUtils.LogInfo(string.Format(BINLResources.aiw, str));
            AppUtils.LogInfo(string.Format(BINLResources.air, protection._ActivationRequest.ToString()));
            AppUtils.LogInfo(string.Format(BINLResources.ais, protection._ActivationKey.ToString()));
            AppUtils.LogInfo(string.Format(Strings.vt(32446), protection._NewActivateReq.ToString()));

            // The licence key box is emptied here. Only the branch that has a product key but no
            // activation request fills it again.
            this.licenceKeyTextEdit.Text = "";

            // An all-zero 14-byte product key means no key has been entered. The install is then
            // either in trial or must go to licence entry.
            if (CopyProtection.CheckForZero(protection._ProductKey.data, 14))
            {
                // The trial applies only when TrialProductID is not empty and the period is
                // positive. _ProductID is then switched to the trial id for the rest of this
                // session.
                if (protection.TrialProductID != "" && protection.TrialPeriod > 0)
                {
                    protection._ProductID = protection.TrialProductID;
                    AppUtils.LogInfo(string.Format(Strings.vt(32496), protection._ProductID));
                    // A current time earlier than _LastTimeStamp ends the trial path with the ahk
                    // error, which names that timestamp, regardless of how many days are left.
                    if (DateTime.Now.CompareTo(protection._LastTimeStamp) < 0)
                    {
                        AppUtils.LogError(string.Format(Strings.vt(32288),
                                                        protection._LastTimeStamp.ToShortDateString(),
                                                        DateTime.Now.ToShortDateString()));
                        this.isError = true;
                        AppUtils.LogError(Strings.vt(31208) + retCode);
                        this.mes = string.Format(Galmevo.Utils.Properties.StrResources.ahk, protection._LastTimeStamp.ToShortDateString());
                        this.errorMessageLabel.Text = this.mes;
                        selectedTab = this.errorPage;
                        return false;
                    }
                    selectedTab = this.trialPage;
                    // Days left are TrialPeriod, minus the days from BaseDate to the last
                    // timestamp, plus the install day. With TrialPeriod 30, install day 100 and a
                    // timestamp 112 days after BaseDate, that is 30 - 112 + 100 = 18.
                    int EvalDays = protection.TrialPeriod - protection._LastTimeStamp.Subtract(CopyProtection.BaseDate).Days + protection._InstallDate;
                    AppUtils.LogInfo(string.Format(Strings.vt(32359), protection._InstallDate, protection._LastTimeStamp.Subtract(CopyProtection.BaseDate).Days, protection.TrialPeriod, EvalDays));

                    // With zero or fewer days left, both labels show the expired text, Continue is
                    // disabled and isError is set. Closing the dialog then exits the application
                    // unless a licence is activated first.
                    if (EvalDays < 1)
                    {
                        EvalDays = 0;
                        this.productStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.ajb;
                        this.trialDaysLabel.Text = Galmevo.Utils.Properties.StrResources.ajb;
                        this.trialContinueButton.Enabled = false;
                        this.isError = true;
                    }
                    else
                    {
                        this.productStatusValueLabel.Text = string.Format(Galmevo.Utils.Properties.StrResources.ajc, EvalDays);
                        this.trialDaysLabel.Text = string.Format(Galmevo.Utils.Properties.StrResources.ajc, EvalDays);
                        this.trialContinueButton.Enabled = true;
                    }
                    this.trialDescriptionLabel.Text = string.Format(Galmevo.Utils.Properties.StrResources.aac, protection.TrialPeriod);
                    AppUtils.LogInfo(string.Format(Strings.vt(32700), EvalDays));

                    // The trial path returns false even when days remain, so the caller always
                    // shows the trial page. Only trialContinueButton_Click clears isError.
                    return false;
                }
                else
                {
                    // With useBlastersDesktop set and CheckBDIsRunning true, the aik message is
                    // shown and OpenBlastersDesktop is called. isError is then set and
                    // Application.Exit is called, and the null selectedTab tells the caller to
                    // show no page.
                    if (useBlastersDesktop && Utilities.CheckBDIsRunning())
                    {
                        MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.aik);
                        AppUtils.LogInfo(Strings.vt(32750));
                        Galmevo.Utils.Utilities.OpenBlastersDesktop();
                        this.isError = true;
                        if (this.isError) { System.Windows.Forms.Application.Exit(); }
                        selectedTab = null;
                        return !this.isError;
                    }
                    else
                    {

                        // Otherwise the user has to enter a licence key. isError stays true until
                        // a later step succeeds.
                        this.isError = true;
                        selectedTab = this.licenceKeyPage;
                        this.licenceKeyTextEdit.Focus();
                        AppUtils.LogInfo(Strings.vt(32733));
                        return !this.isError;
                    }
                }
            }
            // A product key exists but the 20-byte activation key is all zero, so activation is
            // not finished. isError is true on both branches below.
            if (CopyProtection.CheckForZero(protection._ActivationKey.data, 20))
            {
                this.isError = true;
                // A non-zero stored request means a manual activation is already pending. Its page
                // is reopened with that same request and the reset button visible, and no new
                // request is made.
                if (!CopyProtection.CheckForZero(protection._ActivationRequest.data, 20))
                {
                    this.requestResetButton.Visible = true;
                    selectedTab = this.activationRequestPage;

                    CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);
                    // Product id and encoded key are joined with the Strings.vt(32608) separator,
                    // the same joining every product key field on this form uses.
                    this.requestProductKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str;
                    CopyProtection.EncodeBlock(20, 4, protection._ActivationRequest.data, out str);
                    this.activationRequestTextEdit.Text = str;

                    this.activationRequestTextEdit.Focus();

                    AppUtils.LogInfo(Strings.vt(32610));

                    return !this.isError;
                }
                else
                {
                    // No request exists yet. The licence key page is filled with the product id,
                    // then "-" and the options when _ProductOptions is not empty, then the
                    // separator and the encoded key.
                    selectedTab = this.licenceKeyPage;
                    this.licenceKeyTextEdit.Focus();
                    CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);
                    if (protection._ProductOptions != "")
                    {
                        this.licenceKeyTextEdit.Text = protection._ProductID + "-" + protection._ProductOptions + Strings.vt(32608) + str;
                    }
                    else
                    {
                        this.licenceKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str;
                    }
                    AppUtils.LogInfo(Strings.vt(31913));

                    return !this.isError;
                }
            }

            // The request and the raw key are logged. The licence status label shows the encoded
            // key until DisplayLicenceStatus replaces it with a description on success.
            CopyProtection.EncodeBlock(20, 4, protection._ActivationRequest.data, out str);
            AppUtils.LogInfo(Strings.vt(31974) + str);
            CopyProtection.EncodeBlock(20, 4, protection._ActivationKey.data, out str);
            this.licenceStatusValueLabel.Text = str;
            AppUtils.LogInfo(Strings.vt(31952) + str);

            // The online vl call runs only when _ProtectUseWeb is set and this instance is not
            // handing over to the CheckBDIsRunning process.
            if (protection._ProtectUseWeb)
            {
                if (!useBlastersDesktop || !Utilities.CheckBDIsRunning())
                {
                    AppUtils.LogInfo(Strings.vt(31798));
                    // For failures other than code 6, vl only sets mes and logs. Control falls
                    // through to vh below, and that mes is shown only if vh also fails with a code
                    // it has no message for.
                    if (!protection.vl(out retCode, out str))
                    {
                        switch (retCode)
                        {
                            case 1:
                                this.mes = Galmevo.Utils.Properties.StrResources.ahi;
                                break;
                            case 2:
                                this.mes = Galmevo.Utils.Properties.StrResources.agy; // Timeout
                                break;
                            case 3:
                                // Code 3 shows the text that vl returned in str, unchanged.
                                this.mes = str; // Web Service error
                                break;
                            case 4:
                                this.mes = Galmevo.Utils.Properties.StrResources.aha;
                                AppUtils.LogError(Strings.vt(31851) + str);
                                break;
                            // Code 6 resets the activation key, the request and _NewActivateReq,
                            // then calls ve, only logging a failure. The user sees afn and has to
                            // activate again.
                            case 6:
                                {
                                    this.mes = str;

                                    AppUtils.LogError(Strings.vt(31826) + str);

                                    protection._ActivationKey.Reset();
                                    protection._ActivationRequest.Reset();
                                    protection._NewActivateReq.Reset();
                                    if (!protection.ve(out retCode))
                                    {
                                        AppUtils.LogError(Strings.vt(32157) + retCode);
                                    }
                                    this.errorMessageLabel.Text = Galmevo.Utils.Properties.StrResources.afn;
                                    selectedTab = this.errorPage;
                                    this.isError = true;
                                    return false;
                                }

                            default:
                                this.mes = Galmevo.Utils.Properties.StrResources.ajn;
                                break;
                        }
                        AppUtils.LogError(Strings.vt(32040) + retCode);
                    }
                    else
                    {
                        AppUtils.LogInfo(Strings.vt(32114));

                        // After a successful vl the key bytes are encoded again for the label, and
                        // ve is called. If ve fails, the check ends on the error page.
                        CopyProtection.EncodeBlock(20, 4, protection._ActivationKey.data, out str);
                        licenceStatusValueLabel.Text = str;

                        if (!protection.ve(out retCode))
                        {
                            if (retCode == 1)
                            {
                                this.mes = Galmevo.Utils.Properties.StrResources.agx;
                            }
                            if (retCode == 2)
                            {
                                this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                            }
                            if (retCode == 3)
                            {
                                this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                            }
                            if (retCode == 4)
                            {
                                this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                            }
                            if (retCode == 5)
                            {
                                this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                            }
                            AppUtils.LogError(Strings.vt(29351) + retCode);
                            this.isError = true;
                            selectedTab = this.errorPage;
                            this.isError = true;
                            return false;
                        }

                    }
                }
            }


            // vh gets the stored request and key and returns futureDays. Codes 1, 2, 3, 4 and 7
            // map to ahf, ahg, ahh, ahj, and ahk with the last timestamp. Any other code keeps the
            // current mes.
            if (!protection.vh(out retCode, protection._ActivationRequest, protection._ActivationKey, out int futureDays))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahf;
                }
                else if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahg;
                }
                else if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahh;
                }
                else if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahj;
                }
                else if (retCode == 7)
                {
                    this.mes = string.Format(Galmevo.Utils.Properties.StrResources.ahk, protection._LastTimeStamp.ToShortDateString());
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(29427) + retCode);
                this.errorMessageLabel.Text = this.mes;
                // ahc is appended to the shown message only when useBlastersDesktop is set and
                // CheckBDIsRunning returns true.
                if (useBlastersDesktop && Utilities.CheckBDIsRunning())
                {
                    this.errorMessageLabel.Text += Galmevo.Utils.Properties.StrResources.ahc;
                }
                selectedTab = this.errorPage;
                return false;
            }

            this.DisplayLicenceStatus();

            // A licence with fewer than 31 days in futureDays gets a warning: 30 warns and 31 does
            // not. The splash is hidden while the message box is open.
            if (!this.isError && futureDays < 31 )
            {
                AppUtils.HideSplashFormImmediate();
                MessageBoxEnh.Show(string.Format(Galmevo.Utils.Properties.StrResources.ahp, futureDays), Galmevo.Utils.Properties.StrResources.aju, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                AppUtils.ReShowSplashForm();
            }

            CopyNotice();
            AppUtils.LogDebug(Strings.vt(29231));
            // Success: no page is selected, and the caller leaves its current page as it is.
            selectedTab = null;
            return true;
        }

        /// <summary>
        /// Opens the dialog in view-only mode for an install that already holds a key. It refills
        /// the labels, enables Refresh only when an activation key exists and New key only when
        /// _NewActivateReq is non-zero, then blocks in ShowDialog. A failure in vb, vc or vd
        /// switches to the error page and shows the dialog modally, without the splash handling
        /// that CheckProtection uses.
        /// </summary>
        public void ShowStatus()
        {
            this.productKeyValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.installationIdValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.installDateValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.productStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.licenceStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.infoValueLabel.Text = Galmevo.Utils.Properties.StrResources.agk;
            this.protection.vf();
            // Options, when present, are shown after the product id, joined with "-".
            if (!string.IsNullOrEmpty(protection._ProductOptions))
            {
                this.productIdValueLabel.Text = protection._ProductID + "-" + protection._ProductOptions;
            }
            else
            {
                this.productIdValueLabel.Text = protection._ProductID;
            }
            // Both buttons start disabled. Only the branch with a product key below turns them
            // back on.
            this.statusRefreshButton.Enabled = false;
            this.statusNewKeyButton.Enabled = false;

            int retCode = 0;

            // Same retCode-to-message mapping as in CheckProtection. retCode is set to 0 first, so
            // the mapping only sees what vb writes.
            if (!protection.vb(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                    }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(String.Format(Strings.vt(29191), retCode));
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                if (!this.Visible)
                {
                    this.ShowDialog();
                }
                return;
            }

            string str = "";
            // The installation id is shown before vc runs, so it stays visible on the status page
            // even if vc then fails.
            CopyProtection.EncodeBlock(16, 4, protection._InstallationID, out str);
            this.installationIdValueLabel.Text = str;

            if (!protection.vc(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(String.Format(Strings.vt(29261), retCode));
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                if (!this.Visible)
                {
                    this.ShowDialog();
                }
                return;
            }

            // The install day count is added to a fixed base date written here as a literal,
            // rather than to CopyProtection.BaseDate.
            this.installDateValueLabel.Text = (new DateTime(2006, 1, 1)).AddDays(protection._InstallDate).ToShortDateString();

            if (!protection.vd(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(String.Format(Strings.vt(29261), retCode));
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                if (!this.Visible)
                {
                    this.ShowDialog();
                }
                return;
            }

            // A zero product key shows the aja status. When the trial settings apply, that text is
            // then replaced by the days left.
            if (CopyProtection.CheckForZero(protection._ProductKey.data, 14))
            {
                this.productStatusValueLabel.Text = Galmevo.Utils.Properties.StrResources.aja;
                if (protection.TrialProductID != "" && protection.TrialPeriod > 0)
                {
                    tabControl.SelectedTabPage = this.trialPage;
                    // _ProductID switches to the trial id before the product id label below is
                    // written, so that label shows the trial id.
                    protection._ProductID = protection.TrialProductID;
                    DateTime tday = CopyProtection.BaseDate;
                    TimeSpan Duration = tday.Subtract(protection._LastTimeStamp);
                    // Duration is BaseDate minus the last timestamp, a negative span, so adding
                    // its days matches DisplayProtectionStatus. With period 30, install day 100
                    // and timestamp day 112, the sum is 30 + (-112) + 100 = 18.
                    int EvalDays = protection.TrialPeriod + Duration.Days + protection._InstallDate;
                    // A negative count is shown as 0 days rather than as a negative number.
                    if (EvalDays < 1)
                    {
                        EvalDays = 0;
                    }
                    this.productStatusValueLabel.Text = string.Format(Galmevo.Utils.Properties.StrResources.ajc, EvalDays);
                    this.statusDeactivateButton.Enabled = false;
                    this.statusNewKeyButton.Enabled = false;
                    this.statusRefreshButton.Enabled = false;
                    if (!string.IsNullOrEmpty(protection._ProductOptions))
                    {
                        this.productIdValueLabel.Text = protection._ProductID + "-" + protection._ProductOptions;
                    }
                    else
                    {
                        this.productIdValueLabel.Text = protection._ProductID;
                    }
                }
            }
            else
            {
                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);
                this.productKeyValueLabel.Text = protection._ProductKey.ToString();
                // The licence status is shown only when there is a non-zero activation key, and
                // Refresh needs that key. New key depends only on a pending _NewActivateReq, which
                // statusRefreshButton_Click creates.
                if (!CopyProtection.CheckForZero(protection._ActivationKey.data, 20))
                {
                    this.DisplayLicenceStatus();
                    this.statusRefreshButton.Enabled = true;
                }
                this.statusNewKeyButton.Enabled = !CopyProtection.CheckForZero(protection._NewActivateReq.data, 20);
            }

            // Whatever page the branches chose, the status page is shown. With isViewOnly set and
            // isError false, closing this view does not exit the application.
            tabControl.SelectedTabPage = this.statusPage;
            this.isViewOnly = true;
            this.isError = false;
            this.ShowDialog();
        }

        /// <summary>
        /// Logs the file name and last write time of every file that GetProtectionFileList returns,
        /// so the log records when the protection data last changed on disk.
        /// </summary>
        private void CopyNotice()
        {
            AppUtils.LogInfo(Strings.vt(29586));
            string[] protectionFiles = protection.GetProtectionFileList();
            foreach (string filename in protectionFiles)
            {
                string name = Path.GetFileName(filename);
                DateTime lastWriteTime = System.IO.File.GetLastWriteTime(filename);
                AppUtils.LogInfo(string.Format(Strings.vt(29683), name, lastWriteTime));
            }
        }

        /// <summary>
        /// Turns the stored activation key into a readable licence description and leaves the
        /// stored key as it found it. The key bytes are saved, ux is applied to the key in place,
        /// LicenceCode and DataVal are read, and the saved bytes are put back before returning.
        /// </summary>
        public string GetLicenceStatus()
        {
            string str = Galmevo.Utils.Properties.StrResources.agk;
            byte[] keyCopy = new byte[20];
            // Exactly 20 bytes are copied, the activation key size used by every EncodeBlock and
            // CheckForZero call on this form.
            Buffer.BlockCopy(protection._ActivationKey.data, 0, keyCopy, 0, 20);
            if (!CopyProtection.CheckForZero(keyCopy, 20))
                CopyProtection.EncodeBlock(20, 4, keyCopy, out str);
            // The bytes are copied back into keyCopy here, before the key is transformed in place
            // below. keyCopy then holds the key exactly as stored, and the copy back at the end
            // can put the stored form back afterwards.
            Buffer.BlockCopy(protection._ActivationKey.data, 0, keyCopy, 0, 20);
            CopyProtection.ux(ref protection._ActivationKey);
            // Every case assigns str, so the returned text depends only on LicenceCode. Code 1
            // gives the fixed afb text, 2 a date DataVal days after BaseDate, 3 a period counted
            // from the activation start, 4 a date from DataVal plus RequestSeq, and any other code
            // gives ajo.
            switch (protection._ActivationKey.LicenceCode)
            {
                case 1:
                    str = Galmevo.Utils.Properties.StrResources.afb;
                    break;
                case 2:
                    str = string.Format(Galmevo.Utils.Properties.StrResources.aez, CopyProtection.BaseDate.AddDays(protection._ActivationKey.DataVal).ToShortDateString());
                    break;
                case 3:
                    {
                        // The start day is the request's RequestSeq, unless the key carries a
                        // FirstActivation above zero. With DataVal 365 and FirstActivation 4000,
                        // the text gets BaseDate+4365, 365 and BaseDate+4000.
                        int ActivationRequestDate = protection._ActivationRequest.RequestSeq;
                        if (protection._ActivationKey.FirstActivation > 0) ActivationRequestDate = protection._ActivationKey.FirstActivation;
                        str = string.Format(Galmevo.Utils.Properties.StrResources.afa, CopyProtection.BaseDate.AddDays(protection._ActivationKey.DataVal + ActivationRequestDate).ToShortDateString(), protection._ActivationKey.DataVal, CopyProtection.BaseDate.AddDays(ActivationRequestDate).ToShortDateString());
                    }
                    break;
                case 4:
                    // Case 4 adds DataVal and RequestSeq days to BaseDate and passes the DateTime
                    // itself, so the afc format decides how it is shown instead of
                    // ToShortDateString.
                    str = string.Format(Galmevo.Utils.Properties.StrResources.afc, CopyProtection.BaseDate.AddDays(protection._ActivationKey.DataVal).AddDays(protection._ActivationRequest.RequestSeq));
                    break;
                default:
                    str = Galmevo.Utils.Properties.StrResources.ajo;
                    break;
            }
            AppUtils.LogDebug(Strings.vt(29646) + str);
            Buffer.BlockCopy(keyCopy, 0, protection._ActivationKey.data, 0, 20);
            return str;
        }

        private void DisplayLicenceStatus()
        {
            // Every licence status update on the form goes through here, so all of them show the
            // same GetLicenceStatus text.
            this.licenceStatusValueLabel.Text = GetLicenceStatus();
        }

        /// <summary>
        /// Parses licenceKeyTextEdit into protection._ProductKey and _ProductOptions, checks the
        /// key's CRC and that its product code is one of SearchIDs, sets _ProductID to the match
        /// and calls ve. On false, errorMessage holds the reason. A key that fails the CRC or
        /// product code check still leaves its decoded bytes in _ProductKey.
        /// </summary>
        private bool CheckLicenceInformation(out string errorMessage)
        {
            // errorMessage starts as aed and comes back unchanged on success, so callers always
            // get some text to put in their label.
            errorMessage = Galmevo.Utils.Properties.StrResources.aed;

            string str = this.licenceKeyTextEdit.Text.Trim();
            int len = str.Length;
            // Text longer than 29 characters carries a prefix. Everything before the first '-' is
            // split off, and of that prefix only what follows a '/' is kept. For "P1/OPT-"
            // followed by the key, _ProductOptions becomes "OPT". Text of 29 characters or fewer
            // leaves _ProductOptions as it was.
            if (len > 29)
            {
                int k = str.IndexOf('-');
                protection._ProductOptions = str.Substring(0, k);
                str = str.Substring(k + 1, str.Length - k - 1);
                k = protection._ProductOptions.IndexOf('/');
                if (k > -1)
                    protection._ProductOptions = protection._ProductOptions.Substring(k + 1, protection._ProductOptions.Length - k - 1);
                else
                    protection._ProductOptions = "";
            }
            // What remains has to decode into the 14-byte product key block, or the key is
            // rejected with adx.
            if (!CopyProtection.DecodeBlock(14, ref protection._ProductKey.data, str))
            {
                errorMessage = Galmevo.Utils.Properties.StrResources.adx;
                return false;
            }

            // CRC16Blk over the first 12 bytes has to equal the key's own CRC16 field.
            if (CopyProtection.CRC16Blk(protection._ProductKey.data, 12) != protection._ProductKey.CRC16)
            {
                errorMessage = Galmevo.Utils.Properties.StrResources.aed;
                return false;
            }

            // The 8-byte product code is upper-cased and compared with each SearchID upper-cased.
            // On a match _ProductID becomes the upper-case id; no match gives ady.
            string tmp_productID = CopyProtection.BlockToString(protection._ProductKey.ProductCode, 8).ToUpper();
            bool found = false;
            if (protection._SearchIDs != null)
                foreach (string id in protection._SearchIDs)
                {
                    if (id.ToUpper() == tmp_productID)
                    {
                        protection._ProductID = id.ToUpper();
                        found = true;
                        break;
                    }
                }
            if (!found)
            {
                errorMessage = Galmevo.Utils.Properties.StrResources.ady;
                return false;
            }

            int retCode;
            // A ve failure here also switches to the error page itself, while errorMessage keeps
            // its aed text for the caller's label.
            if (!protection.ve(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(29663) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                return false;
            }
            return true;
        }

        #endregion Program Startup

        #region Event handlers

        /// <summary>
        /// Runs after every close, whether from a button or from the window frame. Protection data
        /// is written with WriteRegistryData first, and then isError decides whether the whole
        /// application exits.
        /// </summary>
        private void frmProtection_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            protection.WriteRegistryData();
            AppUtils.LogInfo(Strings.vt(29446) + AppUtils.ApplicationName);

            if (this.isError)
            {
                System.Windows.Forms.Application.Exit();
            }
        }

        private void errorCloseButton_Click(object o, EventArgs e)
        {
            // Forces isError so that closing from the error page always exits the application.
            this.isError = true;
            this.Close();
        }

        private void trialContinueButton_Click(object o, EventArgs e)
        {
            // Clearing isError before Close is what lets the application keep running on a trial
            // that still has days left.
            this.isError = false;
            this.Close();
        }

        private void trialLicenceButton_Click(object o, EventArgs e)
        {
            // Only switches page. The key box keeps whatever DisplayProtectionStatus left in it.
            this.tabControl.SelectedTabPage = this.licenceKeyPage;
        }

        private void activationKeyBackButton_Click(object o, EventArgs e)
        {
            this.tabControl.SelectedTabPage = this.licenceKeyPage;
            this.licenceKeyTextEdit.Focus();

            // A zero product key leaves the box empty. Otherwise it is refilled as product id,
            // then the optional "-" and options, then the separator and the encoded key.
            if (CopyProtection.CheckForZero(protection._ProductKey.data, 14))
            {
                this.licenceKeyTextEdit.Text = "";
            }
            else
            {
                string str;
                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);
                if (protection._ProductOptions != "")
                {
                    this.licenceKeyTextEdit.Text = protection._ProductID + "-" + protection._ProductOptions + Strings.vt(32608) + str;
                }
                else
                {
                    this.licenceKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str;
                }
            }

        }

        private void activationKeyCloseButton_Click(object o, EventArgs e)
        {
            // In view-only mode closing only leaves the status view. At startup it marks failure,
            // so the application exits.
            if (!this.isViewOnly)
            {
                this.isError = true;
            }
            this.Close();
        }

        private void licenceKeyOnlineButton_Click(object o, EventArgs e)
        {
            string lic;
            string msg;
            // The result of CheckLicenceInformation decides whether to go on to the user details
            // page. Its message is written to licenceKeyErrorLabel on both outcomes.
            bool retCode1 = this.CheckLicenceInformation(out msg);
            if (retCode1)
            {
                this.firstNameTextEdit.Text = protection._ProtectFirstName;
                this.lastNameTextEdit.Text = protection._ProtectLastName;
                this.emailTextEdit.Text = protection._ProtectEmail;
                this.organisationTextEdit.Text = protection._ProtectOrganisation;
                // The country is matched against the items that PopulateCountryList added in
                // OnShown, so this relies on the dialog having been shown before this button is
                // clicked.
                this.countryComboBox.SelectedIndex = ListItemHelperBase<string, string>.FindInList(this.countryComboBox.Properties.Items, protection._ProtectCountry);
                this.tabControl.SelectedTabPage = this.userInfoPage;
                this.userInfoErrorLabel.Visible = false;
                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out lic);
                if (protection._ProductOptions != "")
                {
                    this.userInfoLicenceKeyLabel.Text = protection._ProductID + "-" + protection._ProductOptions + Strings.vt(32608) + lic;
                }
                else
                {
                    this.userInfoLicenceKeyLabel.Text = protection._ProductID + Strings.vt(32608) + lic;
                }
            }
            else
            {
                // Only a failure makes the label visible. On success its text is still set from
                // msg.
                this.licenceKeyErrorLabel.Visible = true;
            }
            this.licenceKeyErrorLabel.Text = msg;
        }

        private void requestCloseButton_Click(object o, EventArgs e)
        {
            if (!this.isViewOnly)
            {
                this.isError = true;
            }
            this.Close();
        }

        private void licenceKeyManualButton_Click(object o, EventArgs e)
        {
            string lic;
            string msg;
            bool retCode1 = this.CheckLicenceInformation(out msg);
            if (retCode1)
            {
                this.requestResetButton.Visible = true;
                this.tabControl.SelectedTabPage = this.activationRequestPage;

                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out lic);
                this.requestProductKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + lic;

                // A new request is made only while no activation key exists. When a key is already
                // present, the stored _ActivationRequest is shown again.
                if (CopyProtection.CheckForZero(protection._ActivationKey.data, 20))
                {
                    // The new request from vg replaces _ActivationRequest and ve is called before
                    // the request is shown, so the text given to the user comes from the request
                    // held in protection.
                    protection._ActivationRequest = protection.vg();
                    if (!protection.ve(out int retCode))
                    {
                        // This chain maps codes 1 to 5 like the others, and its failure leaves the
                        // request page for the error page.
                        if (retCode == 1)
                        {
                            this.mes = Galmevo.Utils.Properties.StrResources.agx;
                        }
                        else if (retCode == 2)
                        {
                            this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                        }
                        else if (retCode == 3)
                        {
                            this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                        }
                        else if (retCode == 4)
                        {
                            this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                        }
                        else if (retCode == 5)
                        {
                            this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                        }
                        this.isError = true;
                        AppUtils.LogError(Strings.vt(29540) + retCode);
                        this.errorMessageLabel.Text = this.mes;
                        this.tabControl.SelectedTabPage = this.errorPage;
                        return;
                    }
                }

                string customerRequest;
                // The request is encoded as a 20-byte block for the user to pass on.
                // requestCopyButton_Click copies it together with the product key.
                CopyProtection.EncodeBlock(20, 4, protection._ActivationRequest.data, out customerRequest);

                this.activationRequestTextEdit.Text = customerRequest;
                this.activationRequestTextEdit.Focus();
            }
            else
            {
                this.licenceKeyErrorLabel.Visible = true;
            }
            this.licenceKeyErrorLabel.Text = msg;
        }

        private void statusCloseButton_Click(object o, EventArgs e)
        {
            this.Close();
        }

        private void requestResetButton_Click(object o, EventArgs e)
        {
            // Only OK goes ahead. Cancel or closing the box leaves the pending request untouched.
            if (MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.ajv, Galmevo.Utils.Properties.StrResources.abs,System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The request is cleared and ve is called before the page changes, so a ve failure
            // leaves the user on the error page rather than on licence entry.
            protection._ActivationRequest.Reset();
            int retCode1;
            if (!protection.ve(out retCode1))
            {
                if (retCode1 == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode1 == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode1 == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode1 == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode1 == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(29540) + retCode1);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                return;
            }

            this.tabControl.SelectedTabPage = this.licenceKeyPage;
            this.licenceKeyTextEdit.Focus();
            if (CopyProtection.CheckForZero(protection._ProductKey.data, 14))
            {
                this.licenceKeyTextEdit.Text = "";
            }
            else
            {
                string str;
                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str);

                if (protection._ProductOptions != "")
                {
                    this.licenceKeyTextEdit.Text = protection._ProductID + "-" + protection._ProductOptions + Strings.vt(32608) + str;
                }
                else
                {
                    this.licenceKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str;
                }
            }
        }

        private void userInfoCancelButton_Click(object sender, EventArgs e)
        {
            // Leaving the user details page at startup counts as failure, so closing exits the
            // application.
            this.isError = true;
            this.Close();
        }

        // "Validate" button is clicked
        private void userInfoValidateButton_Click(object o, EventArgs e)
        {
            // Required fields are checked in this order: first name, last name, email,
            // organisation, country. The first empty one, where whitespace counts as empty, gets
            // its message and focus, and nothing is sent.
            if (this.firstNameTextEdit.Text.Trim() == "")
            {
                this.userInfoErrorLabel.Text = Galmevo.Utils.Properties.StrResources.agh;
                this.userInfoErrorLabel.Visible = true;
                this.firstNameTextEdit.Focus();
                return;
            }
            if (this.lastNameTextEdit.Text.Trim() == "")
            {
                this.userInfoErrorLabel.Text = Galmevo.Utils.Properties.StrResources.aet;
                this.userInfoErrorLabel.Visible = true;
                this.lastNameTextEdit.Focus();
                return;
            }
            if (this.emailTextEdit.Text.Trim() == "")
            {
                this.userInfoErrorLabel.Text = Galmevo.Utils.Properties.StrResources.ack;
                this.userInfoErrorLabel.Visible = true;
                this.emailTextEdit.Focus();
                return;
            }
            if (this.organisationTextEdit.Text.Trim() == "")
            {
                this.userInfoErrorLabel.Text = Galmevo.Utils.Properties.StrResources.agi;
                this.userInfoErrorLabel.Visible = true;
                this.organisationTextEdit.Focus();
                return;
            }
            if (this.countryComboBox.SelectedIndex == -1)
            {
                this.userInfoErrorLabel.Text = Galmevo.Utils.Properties.StrResources.agl;
                this.userInfoErrorLabel.Visible = true;
                this.countryComboBox.Focus();
                return;
            }

            // The untrimmed texts are stored, so leading or trailing spaces that passed the
            // emptiness checks are kept.
            protection._ProtectFirstName = this.firstNameTextEdit.Text;
            protection._ProtectLastName = this.lastNameTextEdit.Text;
            protection._ProtectEmail = this.emailTextEdit.Text;
            protection._ProtectOrganisation = this.organisationTextEdit.Text;
            // The country is read from the selected item's Payload. A null EditValue leaves
            // _ProtectCountry unchanged.
            if (this.countryComboBox.EditValue != null)
                protection._ProtectCountry = (this.countryComboBox.EditValue as ListItemHelper<string>).Payload;

            // The wait cursor is restored in the finally block on every return below, including
            // the early error returns.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // As in the manual path, a new request is created only while no activation key
                // exists yet.
                if (CopyProtection.CheckForZero(protection._ActivationKey.data, 20))
                {
                    protection._ActivationRequest = protection.vg();
                    if (!protection.ve(out int retCode))
                    {
                        if (retCode == 1)
                            this.mes = Galmevo.Utils.Properties.StrResources.agx;
                        else if (retCode == 2)
                            this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                        else if (retCode == 3)
                            this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                        else if (retCode == 4)
                            this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                        else if (retCode == 5)
                            this.mes = Galmevo.Utils.Properties.StrResources.ahe;

                        this.isError = true;
                        AppUtils.LogError(Strings.vt(29540) + retCode);
                        this.errorMessageLabel.Text = this.mes;
                        this.tabControl.SelectedTabPage = this.errorPage;
                        return;
                    }
                }

                int ActivationToken = 0;
                // check for activation

                if (!protection.vk(out int retCode1, protection._ActivationRequest, this.firstNameTextEdit.Text, this.lastNameTextEdit.Text, this.emailTextEdit.Text, this.organisationTextEdit.Text, out ActivationToken, out string debugMessage))
                {
                    // vk receives the request and the four text fields. Codes 1 to 4 also make
                    // errorWebSettingsButton visible so connection settings can be reached from
                    // the error page; any other code shows ajn.
                    if (retCode1 == 1)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahi;
                        if (debugMessage != "")
                        {
                            AppUtils.LogError(Strings.vt(29533) + debugMessage);
                        }
                        this.errorWebSettingsButton.Visible = true;
                    }
                    else if (retCode1 == 2)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.agy;
                        this.errorWebSettingsButton.Visible = true;
                    }
                    else if (retCode1 == 3)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahb;
                        this.errorWebSettingsButton.Visible = true;
                    }
                    else if (retCode1 == 4)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.aha;
                        AppUtils.LogError(Strings.vt(28848) + debugMessage);
                        this.errorWebSettingsButton.Visible = true;
                    }
                    else
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ajn;
                    }
                    this.isError = true;
                    AppUtils.LogError(Strings.vt(28806) + retCode1);
                    this.errorMessageLabel.Text = this.mes;
                    this.tabControl.SelectedTabPage = this.errorPage;
                    return;
                }

                // The (ushort) cast keeps the low 16 bits, so a token of 70000 would be stored as
                // 4464.
                protection._ActivationKey.FirstActivation = (ushort)ActivationToken;
                // ve is called after FirstActivation is set and before vh runs.
                if (!protection.ve(out retCode1))
                {
                    if (retCode1 == 1)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.agx;
                    }
                    if (retCode1 == 2)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                    }
                    if (retCode1 == 3)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                    }
                    if (retCode1 == 4)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                    }
                    if (retCode1 == 5)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                    }
                    this.isError = true;
                    AppUtils.LogError(Strings.vt(28920) + retCode1);
                    this.errorMessageLabel.Text = this.mes;
                    this.tabControl.SelectedTabPage = this.errorPage;
                    return;
                }
                // Same codes as in DisplayProtectionStatus, except that code 7 formats the
                // timestamp with ToString rather than ToShortDateString.
                if (!protection.vh(out retCode1, protection._ActivationRequest, protection._ActivationKey, out int futureDays))
                {
                    if (retCode1 == 1)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahf;
                    }
                    else if (retCode1 == 2)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahg;
                    }
                    else if (retCode1 == 3)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahh;
                    }
                    else if (retCode1 == 4)
                    {
                        this.mes = Galmevo.Utils.Properties.StrResources.ahj;
                    }
                    else if (retCode1 == 7)
                    {
                        this.mes = string.Format(Galmevo.Utils.Properties.StrResources.ahk, protection._LastTimeStamp.ToString());
                    }
                    this.isError = true;
                    AppUtils.LogError(Strings.vt(28716) + retCode1);
                    this.errorMessageLabel.Text = this.mes;
                    this.tabControl.SelectedTabPage = this.errorPage;
                    return;
                }

                // Only after vh passes is the status refreshed, isError cleared and the dialog
                // closed, which keeps the application running.
                this.DisplayLicenceStatus();
                this.isError = false;
                this.Close();
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        // "Get status" button is clicked
        private void errorRetryButton_Click(object o, EventArgs e)
        {
            // DisplayProtectionStatus returns true only with isError false, so closing here keeps
            // the application running. On false, the page it chose is selected, or the current
            // page stays when it chose none.
            if (DisplayProtectionStatus(out DevExpress.XtraTab.XtraTabPage selectedTab))
            {
                this.Close();
                return;
            }
            if (selectedTab != null)
            {
                this.tabControl.SelectedTabPage = selectedTab;
            }
        }

        private void requestEnterKeyButton_Click(object o, EventArgs e)
        {
            // Opens the key entry page with a cleared box. Back stays visible because this route
            // comes from the request page.
            this.tabControl.SelectedTabPage = this.activationKeyPage;
            this.activationKeyErrorLabel.Visible = false;
            this.activationKeyTextEdit.Text = "";
            this.activationKeyTextEdit.Focus();
            this.activationKeyBackButton.Visible = true;
        }

        // "Decode Key" button is clicked
        private void activationKeyDecodeButton_Click(object o, EventArgs e)
        {
            // A new ActivationKey receives the typed key, so the stored key stays untouched until
            // every check below has passed.
            ActivationKey DecodeKey = new ActivationKey();

            string keyIn = this.activationKeyTextEdit.Text.Trim();

            // The trimmed text has to decode into a 20-byte block, or adz is shown on the key
            // page.
            if (!CopyProtection.DecodeBlock(20, ref DecodeKey.data, keyIn))
            {
                this.activationKeyErrorLabel.Text = Galmevo.Utils.Properties.StrResources.adz;
                this.activationKeyErrorLabel.Visible = true;
                return;
            }

            // Save a copy
            byte[] DecodeKeyCopy = new byte[20];
            Array.Copy(DecodeKey.data, DecodeKeyCopy, 20);
            // ux transforms DecodeKey in place, and zerobyte then has to read 0, or aea is shown.
            // The saved copy puts back the bytes DecodeBlock produced right after, so vh receives
            // the key in that form.
            CopyProtection.ux(ref DecodeKey);

            if (DecodeKey.zerobyte != 0)
            {
                this.activationKeyErrorLabel.Text = Galmevo.Utils.Properties.StrResources.aea;
                this.activationKeyErrorLabel.Visible = true;
                return;
            }

            Array.Copy(DecodeKeyCopy, DecodeKey.data, 20);

            ActivationRequest request = protection._ActivationRequest;
            // In view-only mode the key is checked against _NewActivateReq, the request created by
            // statusRefreshButton_Click, rather than against the active request.
            if (this.isViewOnly)
            {
                request = protection._NewActivateReq;
            }
            int retCode;
            // Only codes 1 to 3 have messages here. A failure also resets
            // protection._ActivationKey, the stored key, not DecodeKey.
            if (!protection.vh(out retCode, request, DecodeKey, out int futureDays))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahf;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahg;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahh;
                }
                this.isError = true;
                protection._ActivationKey.Reset();
                AppUtils.LogError(Strings.vt(28773) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                return;
            }

            string str;
            Array.Copy(DecodeKeyCopy, DecodeKey.data, 20);
            // The key being replaced is encoded and logged before the new bytes overwrite it.
            CopyProtection.EncodeBlock(20, 4, protection._ActivationKey.data, out str);
            AppUtils.LogInfo(Strings.vt(28757) + str);
            // The new key and its request are copied into the active fields, which in view-only
            // mode promotes _NewActivateReq. _NewActivateReq is then cleared, so New key is
            // disabled on the next ShowStatus.
            Array.Copy(DecodeKey.data, protection._ActivationKey.data, 20);
            Array.Copy(request.data, protection._ActivationRequest.data, 20);
            protection._NewActivateReq.Reset();

            if (!protection.ve(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                this.isError = true;
                AppUtils.LogError(Strings.vt(29102) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                return;
            }

            this.isError = false;
            this.DisplayLicenceStatus();
            // At startup a successful decode closes the dialog. In view-only mode the dialog stays
            // open on the status page.
            if (!this.isViewOnly)
            {
                this.Close();
            }
            this.tabControl.SelectedTabPage = this.statusPage;
        }

        private void webSettingsTestButton_Click(object o, EventArgs e)
        {
            // UseInternet is set from the check box before testing, so the test uses the on-screen
            // choice even if it is never saved.
            InternetConnection.Instance.UseInternet = this.useInternetCheckEdit.Checked;

            var testResult = WebServiceConnector.Instance.TestConnectionEx();

            // Each of the five results logs the server address and proxy description and shows its
            // own message. Any other value shows nothing.
            switch (testResult)
            {
                case WebServiceConnectorTestResult.Success:
                    {
                        AppUtils.LogInfo(string.Format(Galmevo.Utils.Properties.StrResources.ahl,
                            WebServiceConnector.Instance.ServerAddress, InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
                        MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.ail, Galmevo.Utils.Properties.StrResources.adt, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                        break;
                    }
                case WebServiceConnectorTestResult.CantAccessServer:
                    AppUtils.LogInfo(string.Format(Galmevo.Utils.Properties.StrResources.ahm,
                        WebServiceConnector.Instance.ServerAddress, InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
                    MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.acs, Galmevo.Utils.Properties.StrResources.adt,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    break;
                case WebServiceConnectorTestResult.ServerError:
                    AppUtils.LogInfo(string.Format(Strings.vt(30344),
                        WebServiceConnector.Instance.ServerAddress, InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
                    MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.acr, Galmevo.Utils.Properties.StrResources.adt,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case WebServiceConnectorTestResult.MissingMemberInResponse:
                    AppUtils.LogInfo(string.Format(Galmevo.Utils.Properties.StrResources.ahn,
                        WebServiceConnector.Instance.ServerAddress, InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
                    MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.acu, Galmevo.Utils.Properties.StrResources.adt,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    break;
                case WebServiceConnectorTestResult.CantAccessWeb:
                    AppUtils.LogInfo(string.Format(Strings.vt(29142),
                        WebServiceConnector.Instance.ServerAddress, InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
                    MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.act, Galmevo.Utils.Properties.StrResources.adt,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    break;
            }
        }

        private void errorWebSettingsButton_Click(object o, EventArgs e)
        {
            // Opened from the error page, the check box is hidden and the OK button gets the ahq
            // caption. The server and proxy texts are reloaded from the current settings.
            this.tabControl.SelectedTabPage = this.webSettingsPage;
            serverAddressTextEdit.Text = WebServiceConnector.Instance.ServerAddress;
            proxyDescriptionLabel.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
            // While hidden, the check box still holds its last value, and
            // webSettingsOkButton_Click still copies it into UseInternet.
            this.useInternetCheckEdit.Visible = false;
            this.webSettingsOkButton.Text = Galmevo.Utils.Properties.StrResources.ahq;
        }

        private void webSettingsOkButton_Click(object o, EventArgs e)
        {
            // The check box value becomes the global UseInternet before the status is recomputed,
            // so a following vl call uses it.
            InternetConnection.Instance.UseInternet = this.useInternetCheckEdit.Checked;
            AppUtils.LogInfo(string.Format(Strings.vt(30333),
                WebServiceConnector.Instance.ServerAddress,
                InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
            // In view-only mode OK just goes back to the status page without checking again.
            if (this.isViewOnly)
            {
                this.tabControl.SelectedTabPage = this.statusPage;
                return;
            }
            DevExpress.XtraTab.XtraTabPage selectedTab;
            // On success the dialog stays on the web settings page without closing. On failure the
            // page that DisplayProtectionStatus chose is selected.
            if (DisplayProtectionStatus(out selectedTab))
                return;

            if (selectedTab != null)
            {
                this.tabControl.SelectedTabPage = selectedTab;
            }
        }

        private void errorClearButton_Click(object o, EventArgs e)
        {
            // Only Yes goes ahead. The result of vm is not checked before ClearAppData runs.
            if (DialogResult.Yes != MessageBoxEnh.Show(string.Format(Galmevo.Utils.Properties.StrResources.abq), Galmevo.Utils.Properties.StrResources.abs,
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
            {
                return;
            }
            // Clear use protection dlg
            protection.vm(out int retCode, out string debugMessage);

            // clear application information
            protection.ClearAppData();
            // The clear is logged as an error so that it stands out in the log.
            AppUtils.LogError(Strings.vt(30302));

            DevExpress.XtraTab.XtraTabPage selectedTab;
            // The returned value is not used. Only the chosen page matters, and a null page leaves
            // the current one shown.
            DisplayProtectionStatus(out selectedTab);
            if (selectedTab != null)
            {
                this.tabControl.SelectedTabPage = selectedTab;
            }
        }

        private void statusRefreshButton_Click(object o, EventArgs e)
        {
            string str;
            // A successful vl is followed by ve, whose failure is only logged, then a status
            // refresh and the zr message.
            bool retCode0 = this.protection.vl(out int retCode, out str);
            if (retCode0)
            {
                if (!protection.ve(out retCode))
                {
                    AppUtils.LogError(Strings.vt(30703) + retCode);
                }
                DisplayLicenceStatus();
                MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.zr, Galmevo.Utils.Properties.StrResources.adt, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // Failures other than 6 and 9 only set mes, and the user is then asked whether to fall
            // back to a manual request.
            switch (retCode)
            {
                case 1:
                    this.mes = Galmevo.Utils.Properties.StrResources.ahi;
                    break;
                case 2:
                    this.mes = Galmevo.Utils.Properties.StrResources.agy; // Timeout
                    break;
                case 3:
                    this.mes = str; // Unknown Web Service Error
                    break;
                case 4:
                    this.mes = Galmevo.Utils.Properties.StrResources.aha;
                    AppUtils.LogError(Strings.vt(28848) + str);
                    break;
                // Codes 6 and 9 reset the request, _NewActivateReq and the key, call ve, and
                // switch to the error page with afn. isError is set, so closing exits the
                // application even though this is view-only mode.
                case 6:
                case 9:
                    this.mes = str;
                    AppUtils.LogError(Strings.vt(30607) + str);
                    protection._ActivationRequest.Reset();
                    protection._NewActivateReq.Reset();
                    protection._ActivationKey.Reset();
                    if (!protection.ve(out retCode))
                    {
                        AppUtils.LogError(Strings.vt(30703) + retCode);
                    }
                    this.mes = Galmevo.Utils.Properties.StrResources.afn;
                    this.errorMessageLabel.Text = this.mes;
                    this.isError = true;
                    this.tabControl.SelectedTabPage = this.errorPage;

                    if (!this.Visible)
                    {
                        this.ShowDialog();
                    }

                    return;
                default:
                    this.mes = Galmevo.Utils.Properties.StrResources.ajn;
                    break;
            }

            // The ajj question includes mes. Any answer other than Yes leaves everything
            // unchanged.
            if (DialogResult.Yes != MessageBoxEnh.Show(string.Format(Galmevo.Utils.Properties.StrResources.ajj, this.mes), Galmevo.Utils.Properties.StrResources.abs, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
            {
                return;
            }

            // The reset button is hidden, because the request made here is held in _NewActivateReq
            // and not in the active request.
            requestResetButton.Visible = false;
            this.tabControl.SelectedTabPage = this.activationRequestPage;

            string str2;
            CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str2);
            this.requestProductKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str2;
            // The active _ActivationRequest is kept. Only a successful
            // activationKeyDecodeButton_Click replaces it with this new one.
            protection._NewActivateReq = protection.vg();
            // A ve failure here switches to the error page without setting isError, so the
            // view-only close still does not exit the application.
            if (!protection.ve(out retCode))
            {
                if (retCode == 1)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.agx;
                }
                if (retCode == 2)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 3)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahd;
                }
                if (retCode == 4)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                if (retCode == 5)
                {
                    this.mes = Galmevo.Utils.Properties.StrResources.ahe;
                }
                AppUtils.LogError(Strings.vt(30502) + retCode);
                this.errorMessageLabel.Text = this.mes;
                this.tabControl.SelectedTabPage = this.errorPage;
                return;
            }
            CopyProtection.EncodeBlock(20, 4, protection._NewActivateReq.data, out str2);
            this.activationRequestTextEdit.Text = str2;
            this.activationRequestTextEdit.Focus();
        }

        private void statusNewKeyButton_Click(object o, EventArgs e)
        {
            // Opens key entry from the status page. Back is hidden here, unlike in
            // requestEnterKeyButton_Click.
            this.tabControl.SelectedTabPage = this.activationKeyPage;
            this.activationKeyErrorLabel.Visible = false;
            this.activationKeyTextEdit.Text = "";
            this.activationKeyTextEdit.Focus();
            this.activationKeyBackButton.Visible = false;
        }

        private void statusWebSettingsButton_Click(object o, EventArgs e)
        {
            // In this route the check box shows protection._ProtectUseWeb, not the global
            // UseInternet value.
            this.tabControl.SelectedTabPage = this.webSettingsPage;
            serverAddressTextEdit.Text = WebServiceConnector.Instance.ServerAddress;
            proxyDescriptionLabel.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
            this.useInternetCheckEdit.Visible = true;
            this.useInternetCheckEdit.Checked = this.protection._ProtectUseWeb;
            this.webSettingsOkButton.Text = Galmevo.Utils.Properties.StrResources.ahr;
        }

        private void webSettingsSaveButton_Click(object o, EventArgs e)
        {
            // Save Web Service settings
            WebServiceConnector.SaveSettings();

            // Settings are saved in this order: connector settings, then UseInternet from the
            // check box, then the InternetConnection settings, then the protection data.
            InternetConnection.Instance.UseInternet = this.useInternetCheckEdit.Checked;
            InternetConnection.SaveSettings();
            protection.WriteRegistryData();

            MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.ahz);
            AppUtils.LogInfo(string.Format(Strings.vt(30490),
                WebServiceConnector.Instance.ServerAddress,
                InternetConnection.Instance.ProxyCredentials.ProxyShortDescription()));
        }

        private void statusDeactivateButton_Click(object o, EventArgs e)
        {
            // Of the three answers, only Yes goes on to deactivate.
            if (MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.aad, Galmevo.Utils.Properties.StrResources.abs,
                                   System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            string str;
            // If vm fails, the deactivation page shows the product key and installation id, which
            // deactivationCopyButton_Click can copy to the clipboard.
            bool retCode0 = this.protection.vm(out int retCode, out str);
            if (!retCode0)
            {
                string info = Strings.vt(30588) + retCode + Strings.vt(31504) + str;
                AppUtils.LogError(info);
                this.tabControl.SelectedTabPage = this.deactivationPage;
                string str2;
                CopyProtection.EncodeBlock(14, 4, protection._ProductKey.data, out str2);
                this.deactivationProductKeyTextEdit.Text = protection._ProductID + Strings.vt(32608) + str2;
                CopyProtection.EncodeBlock(16, 4, protection._InstallationID, out str2);
                this.deactivationInstallationIdTextEdit.Text = str2;
                return;
            }

            MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.zs);
            // Application.Exit is called before Close, so the application ends after deactivation
            // regardless of isError.
            System.Windows.Forms.Application.Exit();
            this.Close();
        }

        private void deactivationBackButton_Click(object o, EventArgs e)
        {
            this.tabControl.SelectedTabPage = this.statusPage;
        }

        private void deactivationConfirmButton_Click(object o, EventArgs e)
        {
            if (MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.aad, Galmevo.Utils.Properties.StrResources.abs,
                                   System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // vn's result is not checked. The zs message and the exit follow in every case.
            protection.vn();
            MessageBoxEnh.Show(Galmevo.Utils.Properties.StrResources.zs);
            System.Windows.Forms.Application.Exit();
            this.Close();
        }

        private void deactivationCopyButton_Click(object o, EventArgs e)
        {
            // The clipboard text is the agw label and the product key, then the Strings.vt(29870)
            // separator, then the acc label and the installation id.
            string str = Galmevo.Utils.Properties.StrResources.agw + this.deactivationProductKeyTextEdit.Text + Strings.vt(29870) + Galmevo.Utils.Properties.StrResources.acc + this.deactivationInstallationIdTextEdit.Text;
            Clipboard.SetText(str);
        }

        private void requestCopyButton_Click(object o, EventArgs e)
        {
            // Same layout as the deactivation copy, but with the zt label in front of the
            // activation request.
            string str = Galmevo.Utils.Properties.StrResources.agw + this.requestProductKeyTextEdit.Text  + Strings.vt(29870) + Galmevo.Utils.Properties.StrResources.zt + this.activationRequestTextEdit.Text;
            Clipboard.SetText(str);
        }

        private void userInfoWebSettingsButton_Click(object o, EventArgs e)
        {
            // The check box is shown and set from UseInternet. proxyDescriptionLabel keeps the
            // text it already had.
            this.tabControl.SelectedTabPage = this.webSettingsPage;
            this.serverAddressTextEdit.Text = WebServiceConnector.Instance.ServerAddress;
            this.useInternetCheckEdit.Visible = true;
            this.useInternetCheckEdit.Checked = InternetConnection.Instance.UseInternet;
            this.webSettingsOkButton.Text = Galmevo.Utils.Properties.StrResources.ahr;
        }

        private void proxyEditButton_Click(object o, EventArgs e)
        {
            // The description is reread after editing, so the label reflects any credentials
            // changed in that editor.
            InternetConnection.Instance.ProxyCredentials.EditProxyCredentials();
            this.proxyDescriptionLabel.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
        }

        private void OnShown(object o, EventArgs e)
        {
            // The country list is filled on Shown rather than in the constructor, so the combo box
            // is empty until the dialog first appears.
            AppUtils.HideSplashFormImmediate();
            PopulateCountryList();
        }

        private void PopulateCountryList()
        {
            // Items are added first and the current region is selected afterwards, because the
            // selection looks the region up among those items.
            UserRegions.PopulateList(this.countryComboBox.Properties.Items);
            SelectCurrentRegion(this.countryComboBox);
        }

        private void SelectCurrentRegion(DevExpress.XtraEditors.ComboBoxEdit ddl)
        {
            try
            {
                // RegionInfo throws for neutral and invariant culture ids. The catch below then
                // leaves the selection unchanged.
                System.Globalization.RegionInfo region
                    = new System.Globalization.RegionInfo(System.Threading.Thread.CurrentThread.CurrentCulture.LCID);
                string currentRegion = region.ThreeLetterISORegionName;
                if (string.IsNullOrEmpty(currentRegion))
                    return;
                // The three-letter ISO region name is looked up among the list items. An empty
                // name returns before this lookup.
                ddl.SelectedIndex = ListItemHelperBase<string, string>.FindInList(ddl.Properties.Items, currentRegion);
            }
            catch (Exception)
            {
            }
        }

        private void PopulateRegionNames()
        {
            System.Collections.Generic.List<string> _supportedGeoNames = new System.Collections.Generic.List<string>();
            System.Globalization.CultureInfo[] _cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures | System.Globalization.CultureTypes.InstalledWin32Cultures);
            for (int i = 0; i < _cultures.Length; i++)
            {
                System.Globalization.CultureInfo _culture = _cultures[i];
                if (_culture.LCID == System.Globalization.CultureInfo.InvariantCulture.LCID)
                {
                    // Invariant culture, no region information
                    continue;
                }
                System.Globalization.RegionInfo _region = new System.Globalization.RegionInfo(_culture.LCID);
                if (!_supportedGeoNames.Contains(_region.EnglishName))
                {
                    _supportedGeoNames.Add(_region.EnglishName);
                }
            }

            _supportedGeoNames.Sort();
            foreach (string s in _supportedGeoNames)
            {
                this.countryComboBox.Properties.Items.Add(s);
            }
        }

        private void productKeyValueLabel_Click(object sender, EventArgs e)
        {
            // Copies the product id and key as shown on the labels, joined with the same separator
            // as the product key fields.
            Clipboard.SetText(productIdValueLabel.Text + Strings.vt(32608) + productKeyValueLabel.Text);
        }

        #endregion Event handlers

        #region user interface methods

        public int GetNumTranslationViews()
        {
            // Each tab page counts as one translation view, so adding a page changes this count.
            return this.tabControl.TabPages.Count;
        }

        public void ShowTranslationView(int view)
        {
            // Selects the page by index and shows the form modelessly, unlike the ShowDialog calls
            // used for licensing.
            this.tabControl.SelectedTabPageIndex = view;
            this.Show();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Registers the form for remembered size and position once the form has been created.
            this.prefsMgr.RememberForm(UIPrefsFormResize.Default);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Preferences are saved on FormClosing, which runs before frmProtection_FormClosed
            // writes the protection data.
            this.prefsMgr.Save();
        }

        void IFormTranslationCheck.Hide()
        {
            // The interface member passes straight to the form's own Hide.
            base.Hide();
        }

        void IFormTranslationCheck.Close()
        {
            // Calls the form's Close, so FormClosing and frmProtection_FormClosed run as usual,
            // including the exit when isError is set.
            base.Close();
        }

        System.Drawing.Point IFormTranslationCheck.Location
        {
            // Reads and writes the form's own Location through base.
            get { return base.Location; }
            set { base.Location = value; }
        }
        #endregion user interface methods
    }
}
