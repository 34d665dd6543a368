namespace Galmevo.Utils.Forms
{
	partial class frmProtectionDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProtectionDlg));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.statusPage = new DevExpress.XtraTab.XtraTabPage();
            this.statusCloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.statusWebSettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.statusDeactivateButton = new DevExpress.XtraEditors.SimpleButton();
            this.statusNewKeyButton = new DevExpress.XtraEditors.SimpleButton();
            this.statusRefreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.infoCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceStatusValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceStatusCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.productStatusValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.productStatusCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.installDateValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.installDateCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.installationIdValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.installationIdCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.productKeyValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.productKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.productIdValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.productIdCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.statusTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.errorPage = new DevExpress.XtraTab.XtraTabPage();
            this.errorMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.errorPictureBox = new System.Windows.Forms.PictureBox();
            this.errorTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.errorCloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorClearButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorWebSettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorRetryButton = new DevExpress.XtraEditors.SimpleButton();
            this.trialPage = new DevExpress.XtraTab.XtraTabPage();
            this.trialLicenceButton = new DevExpress.XtraEditors.SimpleButton();
            this.trialContinueButton = new DevExpress.XtraEditors.SimpleButton();
            this.trialDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.trialDaysLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceKeyPage = new DevExpress.XtraTab.XtraTabPage();
            this.productIdsLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceKeyManualButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenceKeyOnlineButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenceKeyErrorLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.licenceKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceKeyDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.licenceKeyTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.activationKeyPage = new DevExpress.XtraTab.XtraTabPage();
            this.activationKeyCloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.activationKeyBackButton = new DevExpress.XtraEditors.SimpleButton();
            this.activationKeyDecodeButton = new DevExpress.XtraEditors.SimpleButton();
            this.activationKeyErrorLabel = new DevExpress.XtraEditors.LabelControl();
            this.activationKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.activationKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.activationKeyTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.userInfoPage = new DevExpress.XtraTab.XtraTabPage();
            this.countryRequiredMarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.countryComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.countryCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.requiredMarkLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.requiredMarkLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.requiredMarkLabel3 = new DevExpress.XtraEditors.LabelControl();
            this.requiredMarkLabel4 = new DevExpress.XtraEditors.LabelControl();
            this.userInfoWebSettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.userInfoCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.userInfoValidateButton = new DevExpress.XtraEditors.SimpleButton();
            this.organisationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.emailTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.lastNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.firstNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requiredNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.userInfoErrorLabel = new DevExpress.XtraEditors.LabelControl();
            this.organisationCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.emailCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.lastNameCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.firstNameCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.userInfoLicenceKeyLabel = new DevExpress.XtraEditors.LabelControl();
            this.userInfoLicenceKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.userInfoTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.activationRequestPage = new DevExpress.XtraTab.XtraTabPage();
            this.requestResetButton = new DevExpress.XtraEditors.SimpleButton();
            this.requestCloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.requestEnterKeyButton = new DevExpress.XtraEditors.SimpleButton();
            this.requestCopyButton = new DevExpress.XtraEditors.SimpleButton();
            this.activationRequestTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requestProductKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.requestDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.activationRequestCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.requestProductKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.requestTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.webSettingsPage = new DevExpress.XtraTab.XtraTabPage();
            this.webSettingsDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.webSettingsSaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.webSettingsOkButton = new DevExpress.XtraEditors.SimpleButton();
            this.webSettingsTestButton = new DevExpress.XtraEditors.SimpleButton();
            this.useInternetCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.serverAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.serverAddressCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.webSettingsTitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.proxyGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.proxyEditButton = new DevExpress.XtraEditors.SimpleButton();
            this.proxyDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.deactivationPage = new DevExpress.XtraTab.XtraTabPage();
            this.deactivationBackButton = new DevExpress.XtraEditors.SimpleButton();
            this.deactivationConfirmButton = new DevExpress.XtraEditors.SimpleButton();
            this.deactivationCopyButton = new DevExpress.XtraEditors.SimpleButton();
            this.deactivationDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.deactivationInstallationIdTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.deactivationProductKeyTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.deactivationInstallationIdCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.deactivationProductKeyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.deactivationTitleLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.statusPage.SuspendLayout();
            this.errorPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).BeginInit();
            this.trialPage.SuspendLayout();
            this.licenceKeyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenceKeyTextEdit.Properties)).BeginInit();
            this.activationKeyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activationKeyTextEdit.Properties)).BeginInit();
            this.userInfoPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countryComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.organisationTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextEdit.Properties)).BeginInit();
            this.activationRequestPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activationRequestTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestProductKeyTextEdit.Properties)).BeginInit();
            this.webSettingsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useInternetCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyGroupControl)).BeginInit();
            this.proxyGroupControl.SuspendLayout();
            this.deactivationPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deactivationInstallationIdTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deactivationProductKeyTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "nk");
            this.tabControl.Name = "nk";
            this.tabControl.SelectedTabPage = this.activationRequestPage;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.errorPage,
            this.trialPage,
            this.licenceKeyPage,
            this.activationKeyPage,
            this.userInfoPage,
            this.activationRequestPage,
            this.statusPage,
            this.webSettingsPage,
            this.deactivationPage});
            this.tabControl.UseDisabledStatePainter = false;
            // 
            // statusPage
            // 
            this.statusPage.Controls.Add(this.statusCloseButton);
            this.statusPage.Controls.Add(this.statusWebSettingsButton);
            this.statusPage.Controls.Add(this.statusDeactivateButton);
            this.statusPage.Controls.Add(this.statusNewKeyButton);
            this.statusPage.Controls.Add(this.statusRefreshButton);
            this.statusPage.Controls.Add(this.infoValueLabel);
            this.statusPage.Controls.Add(this.infoCaptionLabel);
            this.statusPage.Controls.Add(this.licenceStatusValueLabel);
            this.statusPage.Controls.Add(this.licenceStatusCaptionLabel);
            this.statusPage.Controls.Add(this.productStatusValueLabel);
            this.statusPage.Controls.Add(this.productStatusCaptionLabel);
            this.statusPage.Controls.Add(this.installDateValueLabel);
            this.statusPage.Controls.Add(this.installDateCaptionLabel);
            this.statusPage.Controls.Add(this.installationIdValueLabel);
            this.statusPage.Controls.Add(this.installationIdCaptionLabel);
            this.statusPage.Controls.Add(this.productKeyValueLabel);
            this.statusPage.Controls.Add(this.productKeyCaptionLabel);
            this.statusPage.Controls.Add(this.productIdValueLabel);
            this.statusPage.Controls.Add(this.productIdCaptionLabel);
            this.statusPage.Controls.Add(this.statusTitleLabel);
            this.statusPage.Name = "nr";
            resources.ApplyResources(this.statusPage, "nr");
            // 
            // statusCloseButton
            // 
            resources.ApplyResources(this.statusCloseButton, "qk");
            this.statusCloseButton.Name = "qk";
            this.statusCloseButton.Click += new System.EventHandler(this.statusCloseButton_Click);
            // 
            // statusWebSettingsButton
            // 
            resources.ApplyResources(this.statusWebSettingsButton, "ql");
            this.statusWebSettingsButton.Name = "ql";
            this.statusWebSettingsButton.Click += new System.EventHandler(this.statusWebSettingsButton_Click);
            // 
            // statusDeactivateButton
            // 
            resources.ApplyResources(this.statusDeactivateButton, "qm");
            this.statusDeactivateButton.Name = "qm";
            this.statusDeactivateButton.Click += new System.EventHandler(this.statusDeactivateButton_Click);
            // 
            // statusNewKeyButton
            // 
            resources.ApplyResources(this.statusNewKeyButton, "qn");
            this.statusNewKeyButton.Name = "qn";
            this.statusNewKeyButton.Click += new System.EventHandler(this.statusNewKeyButton_Click);
            // 
            // statusRefreshButton
            // 
            resources.ApplyResources(this.statusRefreshButton, "qo");
            this.statusRefreshButton.Name = "qo";
            this.statusRefreshButton.Click += new System.EventHandler(this.statusRefreshButton_Click);
            // 
            // infoValueLabel
            // 
            this.infoValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pv.Appearance.Font")));
            resources.ApplyResources(this.infoValueLabel, "pv");
            this.infoValueLabel.Name = "pv";
            // 
            // infoCaptionLabel
            // 
            resources.ApplyResources(this.infoCaptionLabel, "pw");
            this.infoCaptionLabel.Name = "pw";
            // 
            // licenceStatusValueLabel
            // 
            this.licenceStatusValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("px.Appearance.Font")));
            resources.ApplyResources(this.licenceStatusValueLabel, "px");
            this.licenceStatusValueLabel.Name = "px";
            // 
            // licenceStatusCaptionLabel
            // 
            resources.ApplyResources(this.licenceStatusCaptionLabel, "py");
            this.licenceStatusCaptionLabel.Name = "py";
            // 
            // productStatusValueLabel
            // 
            this.productStatusValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pz.Appearance.Font")));
            resources.ApplyResources(this.productStatusValueLabel, "pz");
            this.productStatusValueLabel.Name = "pz";
            // 
            // productStatusCaptionLabel
            // 
            resources.ApplyResources(this.productStatusCaptionLabel, "qa");
            this.productStatusCaptionLabel.Name = "qa";
            // 
            // installDateValueLabel
            // 
            this.installDateValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qb.Appearance.Font")));
            resources.ApplyResources(this.installDateValueLabel, "qb");
            this.installDateValueLabel.Name = "qb";
            // 
            // installDateCaptionLabel
            // 
            resources.ApplyResources(this.installDateCaptionLabel, "qc");
            this.installDateCaptionLabel.Name = "qc";
            // 
            // installationIdValueLabel
            // 
            this.installationIdValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qd.Appearance.Font")));
            resources.ApplyResources(this.installationIdValueLabel, "qd");
            this.installationIdValueLabel.Name = "qd";
            // 
            // installationIdCaptionLabel
            // 
            resources.ApplyResources(this.installationIdCaptionLabel, "qe");
            this.installationIdCaptionLabel.Name = "qe";
            // 
            // productKeyValueLabel
            // 
            this.productKeyValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qf.Appearance.Font")));
            resources.ApplyResources(this.productKeyValueLabel, "qf");
            this.productKeyValueLabel.Name = "qf";
            this.productKeyValueLabel.Click += new System.EventHandler(this.productKeyValueLabel_Click);
            // 
            // productKeyCaptionLabel
            // 
            resources.ApplyResources(this.productKeyCaptionLabel, "qg");
            this.productKeyCaptionLabel.Name = "qg";
            // 
            // productIdValueLabel
            // 
            this.productIdValueLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qh.Appearance.Font")));
            resources.ApplyResources(this.productIdValueLabel, "qh");
            this.productIdValueLabel.Name = "qh";
            // 
            // productIdCaptionLabel
            // 
            resources.ApplyResources(this.productIdCaptionLabel, "qi");
            this.productIdCaptionLabel.Name = "qi";
            // 
            // statusTitleLabel
            // 
            this.statusTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qj.Appearance.Font")));
            this.statusTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qj.Appearance.ForeColor")));
            resources.ApplyResources(this.statusTitleLabel, "qj");
            this.statusTitleLabel.Name = "qj";
            // 
            // errorPage
            // 
            this.errorPage.Controls.Add(this.errorMessageLabel);
            this.errorPage.Controls.Add(this.errorPictureBox);
            this.errorPage.Controls.Add(this.errorTitleLabel);
            this.errorPage.Controls.Add(this.errorCloseButton);
            this.errorPage.Controls.Add(this.errorClearButton);
            this.errorPage.Controls.Add(this.errorWebSettingsButton);
            this.errorPage.Controls.Add(this.errorRetryButton);
            this.errorPage.Name = "nl";
            resources.ApplyResources(this.errorPage, "nl");
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.errorMessageLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.errorMessageLabel, "oa");
            this.errorMessageLabel.Name = "oa";
            // 
            // errorPictureBox
            // 
            this.errorPictureBox.Image = global::Galmevo.Utils.Properties.StrResources.zp;
            resources.ApplyResources(this.errorPictureBox, "nu");
            this.errorPictureBox.Name = "nu";
            this.errorPictureBox.TabStop = false;
            // 
            // errorTitleLabel
            // 
            this.errorTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("nv.Appearance.Font")));
            this.errorTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("nv.Appearance.ForeColor")));
            resources.ApplyResources(this.errorTitleLabel, "nv");
            this.errorTitleLabel.Name = "nv";
            // 
            // errorCloseButton
            // 
            resources.ApplyResources(this.errorCloseButton, "nw");
            this.errorCloseButton.Name = "nw";
            this.errorCloseButton.Click += new System.EventHandler(this.errorCloseButton_Click);
            // 
            // errorClearButton
            // 
            resources.ApplyResources(this.errorClearButton, "nx");
            this.errorClearButton.Name = "nx";
            this.errorClearButton.Click += new System.EventHandler(this.errorClearButton_Click);
            // 
            // errorWebSettingsButton
            // 
            resources.ApplyResources(this.errorWebSettingsButton, "ny");
            this.errorWebSettingsButton.Name = "ny";
            this.errorWebSettingsButton.Click += new System.EventHandler(this.errorWebSettingsButton_Click);
            // 
            // errorRetryButton
            // 
            resources.ApplyResources(this.errorRetryButton, "nz");
            this.errorRetryButton.Name = "nz";
            this.errorRetryButton.Click += new System.EventHandler(this.errorRetryButton_Click);
            // 
            // trialPage
            // 
            this.trialPage.Controls.Add(this.trialLicenceButton);
            this.trialPage.Controls.Add(this.trialContinueButton);
            this.trialPage.Controls.Add(this.trialDescriptionLabel);
            this.trialPage.Controls.Add(this.trialDaysLabel);
            this.trialPage.Name = "nm";
            resources.ApplyResources(this.trialPage, "nm");
            // 
            // trialLicenceButton
            // 
            resources.ApplyResources(this.trialLicenceButton, "od");
            this.trialLicenceButton.Name = "od";
            this.trialLicenceButton.Click += new System.EventHandler(this.trialLicenceButton_Click);
            // 
            // trialContinueButton
            // 
            resources.ApplyResources(this.trialContinueButton, "oe");
            this.trialContinueButton.Name = "oe";
            this.trialContinueButton.Click += new System.EventHandler(this.trialContinueButton_Click);
            // 
            // trialDescriptionLabel
            // 
            this.trialDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.trialDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.trialDescriptionLabel, "ob");
            this.trialDescriptionLabel.Name = "ob";
            // 
            // trialDaysLabel
            // 
            this.trialDaysLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("oc.Appearance.Font")));
            this.trialDaysLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("oc.Appearance.ForeColor")));
            resources.ApplyResources(this.trialDaysLabel, "oc");
            this.trialDaysLabel.Name = "oc";
            // 
            // licenceKeyPage
            // 
            this.licenceKeyPage.Controls.Add(this.productIdsLabel);
            this.licenceKeyPage.Controls.Add(this.licenceKeyManualButton);
            this.licenceKeyPage.Controls.Add(this.licenceKeyOnlineButton);
            this.licenceKeyPage.Controls.Add(this.licenceKeyErrorLabel);
            this.licenceKeyPage.Controls.Add(this.licenceKeyTextEdit);
            this.licenceKeyPage.Controls.Add(this.licenceKeyCaptionLabel);
            this.licenceKeyPage.Controls.Add(this.licenceKeyDescriptionLabel);
            this.licenceKeyPage.Controls.Add(this.licenceKeyTitleLabel);
            this.licenceKeyPage.Name = "nn";
            resources.ApplyResources(this.licenceKeyPage, "nn");
            // 
            // productIdsLabel
            // 
            resources.ApplyResources(this.productIdsLabel, "rk");
            this.productIdsLabel.Name = "rk";
            // 
            // licenceKeyManualButton
            // 
            resources.ApplyResources(this.licenceKeyManualButton, "og");
            this.licenceKeyManualButton.Name = "og";
            this.licenceKeyManualButton.Click += new System.EventHandler(this.licenceKeyManualButton_Click);
            // 
            // licenceKeyOnlineButton
            // 
            resources.ApplyResources(this.licenceKeyOnlineButton, "oh");
            this.licenceKeyOnlineButton.Name = "oh";
            this.licenceKeyOnlineButton.Click += new System.EventHandler(this.licenceKeyOnlineButton_Click);
            // 
            // licenceKeyErrorLabel
            // 
            this.licenceKeyErrorLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("oi.Appearance.ForeColor")));
            resources.ApplyResources(this.licenceKeyErrorLabel, "oi");
            this.licenceKeyErrorLabel.Name = "oi";
            // 
            // licenceKeyTextEdit
            // 
            resources.ApplyResources(this.licenceKeyTextEdit, "oj");
            this.licenceKeyTextEdit.Name = "oj";
            // 
            // licenceKeyCaptionLabel
            // 
            resources.ApplyResources(this.licenceKeyCaptionLabel, "ok");
            this.licenceKeyCaptionLabel.Name = "ok";
            // 
            // licenceKeyDescriptionLabel
            // 
            this.licenceKeyDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.licenceKeyDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.licenceKeyDescriptionLabel, "ol");
            this.licenceKeyDescriptionLabel.Name = "ol";
            // 
            // licenceKeyTitleLabel
            // 
            this.licenceKeyTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("of.Appearance.Font")));
            this.licenceKeyTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("of.Appearance.ForeColor")));
            resources.ApplyResources(this.licenceKeyTitleLabel, "of");
            this.licenceKeyTitleLabel.Name = "of";
            // 
            // activationKeyPage
            // 
            this.activationKeyPage.Controls.Add(this.activationKeyCloseButton);
            this.activationKeyPage.Controls.Add(this.activationKeyBackButton);
            this.activationKeyPage.Controls.Add(this.activationKeyDecodeButton);
            this.activationKeyPage.Controls.Add(this.activationKeyErrorLabel);
            this.activationKeyPage.Controls.Add(this.activationKeyTextEdit);
            this.activationKeyPage.Controls.Add(this.activationKeyCaptionLabel);
            this.activationKeyPage.Controls.Add(this.activationKeyTitleLabel);
            this.activationKeyPage.Name = "no";
            resources.ApplyResources(this.activationKeyPage, "no");
            // 
            // activationKeyCloseButton
            // 
            resources.ApplyResources(this.activationKeyCloseButton, "om");
            this.activationKeyCloseButton.Name = "om";
            this.activationKeyCloseButton.Click += new System.EventHandler(this.activationKeyCloseButton_Click);
            // 
            // activationKeyBackButton
            // 
            resources.ApplyResources(this.activationKeyBackButton, "oo");
            this.activationKeyBackButton.Name = "oo";
            this.activationKeyBackButton.Click += new System.EventHandler(this.activationKeyBackButton_Click);
            // 
            // activationKeyDecodeButton
            // 
            resources.ApplyResources(this.activationKeyDecodeButton, "op");
            this.activationKeyDecodeButton.Name = "op";
            this.activationKeyDecodeButton.Click += new System.EventHandler(this.activationKeyDecodeButton_Click);
            // 
            // activationKeyErrorLabel
            // 
            this.activationKeyErrorLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("oq.Appearance.ForeColor")));
            resources.ApplyResources(this.activationKeyErrorLabel, "oq");
            this.activationKeyErrorLabel.Name = "oq";
            // 
            // activationKeyTextEdit
            // 
            resources.ApplyResources(this.activationKeyTextEdit, "os");
            this.activationKeyTextEdit.Name = "os";
            // 
            // activationKeyCaptionLabel
            // 
            resources.ApplyResources(this.activationKeyCaptionLabel, "ot");
            this.activationKeyCaptionLabel.Name = "ot";
            // 
            // activationKeyTitleLabel
            // 
            this.activationKeyTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ou.Appearance.Font")));
            this.activationKeyTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ou.Appearance.ForeColor")));
            resources.ApplyResources(this.activationKeyTitleLabel, "ou");
            this.activationKeyTitleLabel.Name = "ou";
            // 
            // userInfoPage
            // 
            this.userInfoPage.Controls.Add(this.countryRequiredMarkLabel);
            this.userInfoPage.Controls.Add(this.countryComboBox);
            this.userInfoPage.Controls.Add(this.countryCaptionLabel);
            this.userInfoPage.Controls.Add(this.requiredMarkLabel1);
            this.userInfoPage.Controls.Add(this.requiredMarkLabel2);
            this.userInfoPage.Controls.Add(this.requiredMarkLabel3);
            this.userInfoPage.Controls.Add(this.requiredMarkLabel4);
            this.userInfoPage.Controls.Add(this.userInfoWebSettingsButton);
            this.userInfoPage.Controls.Add(this.userInfoCancelButton);
            this.userInfoPage.Controls.Add(this.userInfoValidateButton);
            this.userInfoPage.Controls.Add(this.organisationTextEdit);
            this.userInfoPage.Controls.Add(this.emailTextEdit);
            this.userInfoPage.Controls.Add(this.lastNameTextEdit);
            this.userInfoPage.Controls.Add(this.firstNameTextEdit);
            this.userInfoPage.Controls.Add(this.requiredNoteLabel);
            this.userInfoPage.Controls.Add(this.userInfoErrorLabel);
            this.userInfoPage.Controls.Add(this.organisationCaptionLabel);
            this.userInfoPage.Controls.Add(this.emailCaptionLabel);
            this.userInfoPage.Controls.Add(this.lastNameCaptionLabel);
            this.userInfoPage.Controls.Add(this.firstNameCaptionLabel);
            this.userInfoPage.Controls.Add(this.userInfoLicenceKeyLabel);
            this.userInfoPage.Controls.Add(this.userInfoLicenceKeyCaptionLabel);
            this.userInfoPage.Controls.Add(this.userInfoTitleLabel);
            this.userInfoPage.Name = "np";
            resources.ApplyResources(this.userInfoPage, "np");
            // 
            // countryRequiredMarkLabel
            // 
            this.countryRequiredMarkLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("rq.Appearance.ForeColor")));
            resources.ApplyResources(this.countryRequiredMarkLabel, "rq");
            this.countryRequiredMarkLabel.Name = "rq";
            // 
            // countryComboBox
            // 
            resources.ApplyResources(this.countryComboBox, "ro");
            this.countryComboBox.Name = "ro";
            this.countryComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ro.Properties.Buttons"))))});
            this.countryComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // countryCaptionLabel
            // 
            resources.ApplyResources(this.countryCaptionLabel, "rp");
            this.countryCaptionLabel.Name = "rp";
            // 
            // requiredMarkLabel1
            // 
            this.requiredMarkLabel1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qx.Appearance.ForeColor")));
            resources.ApplyResources(this.requiredMarkLabel1, "qx");
            this.requiredMarkLabel1.Name = "qx";
            // 
            // requiredMarkLabel2
            // 
            this.requiredMarkLabel2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qy.Appearance.ForeColor")));
            resources.ApplyResources(this.requiredMarkLabel2, "qy");
            this.requiredMarkLabel2.Name = "qy";
            // 
            // requiredMarkLabel3
            // 
            this.requiredMarkLabel3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qz.Appearance.ForeColor")));
            resources.ApplyResources(this.requiredMarkLabel3, "qz");
            this.requiredMarkLabel3.Name = "qz";
            // 
            // requiredMarkLabel4
            // 
            this.requiredMarkLabel4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ra.Appearance.ForeColor")));
            resources.ApplyResources(this.requiredMarkLabel4, "ra");
            this.requiredMarkLabel4.Name = "ra";
            // 
            // userInfoWebSettingsButton
            // 
            resources.ApplyResources(this.userInfoWebSettingsButton, "oy");
            this.userInfoWebSettingsButton.Name = "oy";
            this.userInfoWebSettingsButton.Click += new System.EventHandler(this.userInfoWebSettingsButton_Click);
            // 
            // userInfoCancelButton
            // 
            resources.ApplyResources(this.userInfoCancelButton, "oz");
            this.userInfoCancelButton.Name = "oz";
            this.userInfoCancelButton.Click += new System.EventHandler(this.userInfoCancelButton_Click);
            // 
            // userInfoValidateButton
            // 
            resources.ApplyResources(this.userInfoValidateButton, "pa");
            this.userInfoValidateButton.Name = "pa";
            this.userInfoValidateButton.Click += new System.EventHandler(this.userInfoValidateButton_Click);
            // 
            // organisationTextEdit
            // 
            resources.ApplyResources(this.organisationTextEdit, "pb");
            this.organisationTextEdit.Name = "pb";
            // 
            // emailTextEdit
            // 
            resources.ApplyResources(this.emailTextEdit, "pc");
            this.emailTextEdit.Name = "pc";
            // 
            // lastNameTextEdit
            // 
            resources.ApplyResources(this.lastNameTextEdit, "pd");
            this.lastNameTextEdit.Name = "pd";
            // 
            // firstNameTextEdit
            // 
            resources.ApplyResources(this.firstNameTextEdit, "pe");
            this.firstNameTextEdit.Name = "pe";
            // 
            // requiredNoteLabel
            // 
            this.requiredNoteLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pf.Appearance.ForeColor")));
            resources.ApplyResources(this.requiredNoteLabel, "pf");
            this.requiredNoteLabel.Name = "pf";
            // 
            // userInfoErrorLabel
            // 
            this.userInfoErrorLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pg.Appearance.Font")));
            this.userInfoErrorLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pg.Appearance.ForeColor")));
            resources.ApplyResources(this.userInfoErrorLabel, "pg");
            this.userInfoErrorLabel.Name = "pg";
            // 
            // organisationCaptionLabel
            // 
            resources.ApplyResources(this.organisationCaptionLabel, "ph");
            this.organisationCaptionLabel.Name = "ph";
            // 
            // emailCaptionLabel
            // 
            resources.ApplyResources(this.emailCaptionLabel, "pi");
            this.emailCaptionLabel.Name = "pi";
            // 
            // lastNameCaptionLabel
            // 
            resources.ApplyResources(this.lastNameCaptionLabel, "pj");
            this.lastNameCaptionLabel.Name = "pj";
            // 
            // firstNameCaptionLabel
            // 
            resources.ApplyResources(this.firstNameCaptionLabel, "pk");
            this.firstNameCaptionLabel.Name = "pk";
            // 
            // userInfoLicenceKeyLabel
            // 
            resources.ApplyResources(this.userInfoLicenceKeyLabel, "ov");
            this.userInfoLicenceKeyLabel.Name = "ov";
            // 
            // userInfoLicenceKeyCaptionLabel
            // 
            resources.ApplyResources(this.userInfoLicenceKeyCaptionLabel, "ow");
            this.userInfoLicenceKeyCaptionLabel.Name = "ow";
            // 
            // userInfoTitleLabel
            // 
            this.userInfoTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ox.Appearance.Font")));
            this.userInfoTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("ox.Appearance.ForeColor")));
            resources.ApplyResources(this.userInfoTitleLabel, "ox");
            this.userInfoTitleLabel.Name = "ox";
            // 
            // activationRequestPage
            // 
            this.activationRequestPage.Controls.Add(this.requestResetButton);
            this.activationRequestPage.Controls.Add(this.requestCloseButton);
            this.activationRequestPage.Controls.Add(this.requestEnterKeyButton);
            this.activationRequestPage.Controls.Add(this.requestCopyButton);
            this.activationRequestPage.Controls.Add(this.activationRequestTextEdit);
            this.activationRequestPage.Controls.Add(this.requestProductKeyTextEdit);
            this.activationRequestPage.Controls.Add(this.requestDescriptionLabel);
            this.activationRequestPage.Controls.Add(this.activationRequestCaptionLabel);
            this.activationRequestPage.Controls.Add(this.requestProductKeyCaptionLabel);
            this.activationRequestPage.Controls.Add(this.requestTitleLabel);
            this.activationRequestPage.Name = "nq";
            resources.ApplyResources(this.activationRequestPage, "nq");
            // 
            // requestResetButton
            // 
            resources.ApplyResources(this.requestResetButton, "pl");
            this.requestResetButton.Name = "pl";
            this.requestResetButton.Click += new System.EventHandler(this.requestResetButton_Click);
            // 
            // requestCloseButton
            // 
            resources.ApplyResources(this.requestCloseButton, "pm");
            this.requestCloseButton.Name = "pm";
            this.requestCloseButton.Click += new System.EventHandler(this.requestCloseButton_Click);
            // 
            // requestEnterKeyButton
            // 
            resources.ApplyResources(this.requestEnterKeyButton, "pn");
            this.requestEnterKeyButton.Name = "pn";
            this.requestEnterKeyButton.Click += new System.EventHandler(this.requestEnterKeyButton_Click);
            // 
            // requestCopyButton
            // 
            this.requestCopyButton.Image = global::Galmevo.Utils.Properties.StrResources.zo;
            resources.ApplyResources(this.requestCopyButton, "po");
            this.requestCopyButton.Name = "po";
            this.requestCopyButton.Click += new System.EventHandler(this.requestCopyButton_Click);
            // 
            // activationRequestTextEdit
            // 
            resources.ApplyResources(this.activationRequestTextEdit, "pp");
            this.activationRequestTextEdit.Name = "pp";
            // 
            // requestProductKeyTextEdit
            // 
            resources.ApplyResources(this.requestProductKeyTextEdit, "pq");
            this.requestProductKeyTextEdit.Name = "pq";
            // 
            // requestDescriptionLabel
            // 
            this.requestDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.requestDescriptionLabel, "pr");
            this.requestDescriptionLabel.Name = "pr";
            // 
            // activationRequestCaptionLabel
            // 
            resources.ApplyResources(this.activationRequestCaptionLabel, "ps");
            this.activationRequestCaptionLabel.Name = "ps";
            // 
            // requestProductKeyCaptionLabel
            // 
            resources.ApplyResources(this.requestProductKeyCaptionLabel, "pt");
            this.requestProductKeyCaptionLabel.Name = "pt";
            // 
            // requestTitleLabel
            // 
            this.requestTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pu.Appearance.Font")));
            this.requestTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pu.Appearance.ForeColor")));
            resources.ApplyResources(this.requestTitleLabel, "pu");
            this.requestTitleLabel.Name = "pu";
            // 
            // webSettingsPage
            // 
            this.webSettingsPage.Controls.Add(this.webSettingsDescriptionLabel);
            this.webSettingsPage.Controls.Add(this.webSettingsSaveButton);
            this.webSettingsPage.Controls.Add(this.webSettingsOkButton);
            this.webSettingsPage.Controls.Add(this.webSettingsTestButton);
            this.webSettingsPage.Controls.Add(this.useInternetCheckEdit);
            this.webSettingsPage.Controls.Add(this.serverAddressTextEdit);
            this.webSettingsPage.Controls.Add(this.serverAddressCaptionLabel);
            this.webSettingsPage.Controls.Add(this.webSettingsTitleLabel);
            this.webSettingsPage.Controls.Add(this.proxyGroupControl);
            this.webSettingsPage.Name = "ns";
            resources.ApplyResources(this.webSettingsPage, "ns");
            // 
            // webSettingsDescriptionLabel
            // 
            this.webSettingsDescriptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("rd.Appearance.Font")));
            this.webSettingsDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.webSettingsDescriptionLabel, "rd");
            this.webSettingsDescriptionLabel.Name = "rd";
            // 
            // webSettingsSaveButton
            // 
            resources.ApplyResources(this.webSettingsSaveButton, "re");
            this.webSettingsSaveButton.Name = "re";
            this.webSettingsSaveButton.Click += new System.EventHandler(this.webSettingsSaveButton_Click);
            // 
            // webSettingsOkButton
            // 
            resources.ApplyResources(this.webSettingsOkButton, "rf");
            this.webSettingsOkButton.Name = "rf";
            this.webSettingsOkButton.Click += new System.EventHandler(this.webSettingsOkButton_Click);
            // 
            // webSettingsTestButton
            // 
            resources.ApplyResources(this.webSettingsTestButton, "rg");
            this.webSettingsTestButton.Name = "rg";
            this.webSettingsTestButton.Click += new System.EventHandler(this.webSettingsTestButton_Click);
            // 
            // useInternetCheckEdit
            // 
            resources.ApplyResources(this.useInternetCheckEdit, "rh");
            this.useInternetCheckEdit.Name = "rh";
            this.useInternetCheckEdit.Properties.Caption = resources.GetString("rh.Properties.Caption");
            // 
            // serverAddressTextEdit
            // 
            resources.ApplyResources(this.serverAddressTextEdit, "ri");
            this.serverAddressTextEdit.Name = "ri";
            this.serverAddressTextEdit.Enabled = false;
            // 
            // serverAddressCaptionLabel
            // 
            resources.ApplyResources(this.serverAddressCaptionLabel, "rj");
            this.serverAddressCaptionLabel.Name = "rj";
            // 
            // webSettingsTitleLabel
            // 
            this.webSettingsTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qp.Appearance.Font")));
            this.webSettingsTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qp.Appearance.ForeColor")));
            resources.ApplyResources(this.webSettingsTitleLabel, "qp");
            this.webSettingsTitleLabel.Name = "qp";
            // 
            // proxyGroupControl
            // 
            this.proxyGroupControl.Controls.Add(this.proxyEditButton);
            this.proxyGroupControl.Controls.Add(this.proxyDescriptionLabel);
            resources.ApplyResources(this.proxyGroupControl, "rl");
            this.proxyGroupControl.Name = "rl";
            // 
            // proxyEditButton
            // 
            resources.ApplyResources(this.proxyEditButton, "rm");
            this.proxyEditButton.Name = "rm";
            this.proxyEditButton.Click += new System.EventHandler(this.proxyEditButton_Click);
            // 
            // proxyDescriptionLabel
            // 
            this.proxyDescriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.proxyDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.proxyDescriptionLabel, "rn");
            this.proxyDescriptionLabel.Name = "rn";
            // 
            // deactivationPage
            // 
            this.deactivationPage.Controls.Add(this.deactivationBackButton);
            this.deactivationPage.Controls.Add(this.deactivationConfirmButton);
            this.deactivationPage.Controls.Add(this.deactivationCopyButton);
            this.deactivationPage.Controls.Add(this.deactivationDescriptionLabel);
            this.deactivationPage.Controls.Add(this.deactivationInstallationIdTextEdit);
            this.deactivationPage.Controls.Add(this.deactivationProductKeyTextEdit);
            this.deactivationPage.Controls.Add(this.deactivationInstallationIdCaptionLabel);
            this.deactivationPage.Controls.Add(this.deactivationProductKeyCaptionLabel);
            this.deactivationPage.Controls.Add(this.deactivationTitleLabel);
            this.deactivationPage.Name = "nt";
            resources.ApplyResources(this.deactivationPage, "nt");
            // 
            // deactivationBackButton
            // 
            resources.ApplyResources(this.deactivationBackButton, "rb");
            this.deactivationBackButton.Name = "rb";
            this.deactivationBackButton.Click += new System.EventHandler(this.deactivationBackButton_Click);
            // 
            // deactivationConfirmButton
            // 
            resources.ApplyResources(this.deactivationConfirmButton, "rc");
            this.deactivationConfirmButton.Name = "rc";
            this.deactivationConfirmButton.Click += new System.EventHandler(this.deactivationConfirmButton_Click);
            // 
            // deactivationCopyButton
            // 
            this.deactivationCopyButton.Image = global::Galmevo.Utils.Properties.StrResources.zo;
            resources.ApplyResources(this.deactivationCopyButton, "qq");
            this.deactivationCopyButton.Name = "qq";
            this.deactivationCopyButton.Click += new System.EventHandler(this.deactivationCopyButton_Click);
            // 
            // deactivationDescriptionLabel
            // 
            this.deactivationDescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.deactivationDescriptionLabel, "qr");
            this.deactivationDescriptionLabel.Name = "qr";
            // 
            // deactivationInstallationIdTextEdit
            // 
            resources.ApplyResources(this.deactivationInstallationIdTextEdit, "qs");
            this.deactivationInstallationIdTextEdit.Name = "qs";
            // 
            // deactivationProductKeyTextEdit
            // 
            resources.ApplyResources(this.deactivationProductKeyTextEdit, "qt");
            this.deactivationProductKeyTextEdit.Name = "qt";
            // 
            // deactivationInstallationIdCaptionLabel
            // 
            resources.ApplyResources(this.deactivationInstallationIdCaptionLabel, "qu");
            this.deactivationInstallationIdCaptionLabel.Name = "qu";
            // 
            // deactivationProductKeyCaptionLabel
            // 
            resources.ApplyResources(this.deactivationProductKeyCaptionLabel, "qv");
            this.deactivationProductKeyCaptionLabel.Name = "qv";
            // 
            // deactivationTitleLabel
            // 
            this.deactivationTitleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("qw.Appearance.Font")));
            this.deactivationTitleLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("qw.Appearance.ForeColor")));
            resources.ApplyResources(this.deactivationTitleLabel, "qw");
            this.deactivationTitleLabel.Name = "qw";
            // 
            // frmProtectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProtectionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProtection_FormClosed);
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.statusPage.ResumeLayout(false);
            this.statusPage.PerformLayout();
            this.errorPage.ResumeLayout(false);
            this.errorPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).EndInit();
            this.trialPage.ResumeLayout(false);
            this.trialPage.PerformLayout();
            this.licenceKeyPage.ResumeLayout(false);
            this.licenceKeyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenceKeyTextEdit.Properties)).EndInit();
            this.activationKeyPage.ResumeLayout(false);
            this.activationKeyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activationKeyTextEdit.Properties)).EndInit();
            this.userInfoPage.ResumeLayout(false);
            this.userInfoPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countryComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.organisationTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextEdit.Properties)).EndInit();
            this.activationRequestPage.ResumeLayout(false);
            this.activationRequestPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activationRequestTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requestProductKeyTextEdit.Properties)).EndInit();
            this.webSettingsPage.ResumeLayout(false);
            this.webSettingsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useInternetCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proxyGroupControl)).EndInit();
            this.proxyGroupControl.ResumeLayout(false);
            this.deactivationPage.ResumeLayout(false);
            this.deactivationPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deactivationInstallationIdTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deactivationProductKeyTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

		}


        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage errorPage;
        private DevExpress.XtraTab.XtraTabPage trialPage;
        private DevExpress.XtraTab.XtraTabPage licenceKeyPage;
        private DevExpress.XtraTab.XtraTabPage activationKeyPage;
        private DevExpress.XtraTab.XtraTabPage userInfoPage;
        private DevExpress.XtraTab.XtraTabPage activationRequestPage;
        private DevExpress.XtraTab.XtraTabPage statusPage;
        private DevExpress.XtraTab.XtraTabPage webSettingsPage;
        private DevExpress.XtraTab.XtraTabPage deactivationPage;
        private System.Windows.Forms.PictureBox errorPictureBox;
        private DevExpress.XtraEditors.LabelControl errorTitleLabel;
        private DevExpress.XtraEditors.SimpleButton errorCloseButton;
        private DevExpress.XtraEditors.SimpleButton errorClearButton;
        private DevExpress.XtraEditors.SimpleButton errorWebSettingsButton;
        private DevExpress.XtraEditors.SimpleButton errorRetryButton;
        private DevExpress.XtraEditors.LabelControl errorMessageLabel;
        private DevExpress.XtraEditors.LabelControl trialDescriptionLabel;
        private DevExpress.XtraEditors.LabelControl trialDaysLabel;
        private DevExpress.XtraEditors.SimpleButton trialLicenceButton;
        private DevExpress.XtraEditors.SimpleButton trialContinueButton;
        private DevExpress.XtraEditors.LabelControl licenceKeyTitleLabel;
        private DevExpress.XtraEditors.SimpleButton licenceKeyManualButton;
        private DevExpress.XtraEditors.SimpleButton licenceKeyOnlineButton;
        private DevExpress.XtraEditors.LabelControl licenceKeyErrorLabel;
        private DevExpress.XtraEditors.TextEdit licenceKeyTextEdit;
        private DevExpress.XtraEditors.LabelControl licenceKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl licenceKeyDescriptionLabel;
        private DevExpress.XtraEditors.SimpleButton activationKeyCloseButton;
        private DevExpress.XtraEditors.SimpleButton activationKeyBackButton;
        private DevExpress.XtraEditors.SimpleButton activationKeyDecodeButton;
        private DevExpress.XtraEditors.LabelControl activationKeyErrorLabel;
        private DevExpress.XtraEditors.TextEdit activationKeyTextEdit;
        private DevExpress.XtraEditors.LabelControl activationKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl activationKeyTitleLabel;
        private DevExpress.XtraEditors.LabelControl userInfoLicenceKeyLabel;
        private DevExpress.XtraEditors.LabelControl userInfoLicenceKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl userInfoTitleLabel;
        private DevExpress.XtraEditors.SimpleButton userInfoWebSettingsButton;
        private DevExpress.XtraEditors.SimpleButton userInfoCancelButton;
        private DevExpress.XtraEditors.SimpleButton userInfoValidateButton;
        private DevExpress.XtraEditors.TextEdit organisationTextEdit;
        private DevExpress.XtraEditors.TextEdit emailTextEdit;
        private DevExpress.XtraEditors.TextEdit lastNameTextEdit;
        private DevExpress.XtraEditors.TextEdit firstNameTextEdit;
        private DevExpress.XtraEditors.LabelControl requiredNoteLabel;
        private DevExpress.XtraEditors.LabelControl userInfoErrorLabel;
        private DevExpress.XtraEditors.LabelControl organisationCaptionLabel;
        private DevExpress.XtraEditors.LabelControl emailCaptionLabel;
        private DevExpress.XtraEditors.LabelControl lastNameCaptionLabel;
        private DevExpress.XtraEditors.LabelControl firstNameCaptionLabel;
        private DevExpress.XtraEditors.SimpleButton requestResetButton;
        private DevExpress.XtraEditors.SimpleButton requestCloseButton;
        private DevExpress.XtraEditors.SimpleButton requestEnterKeyButton;
        private DevExpress.XtraEditors.SimpleButton requestCopyButton;
        private DevExpress.XtraEditors.TextEdit activationRequestTextEdit;
        private DevExpress.XtraEditors.TextEdit requestProductKeyTextEdit;
        private DevExpress.XtraEditors.LabelControl requestDescriptionLabel;
        private DevExpress.XtraEditors.LabelControl activationRequestCaptionLabel;
        private DevExpress.XtraEditors.LabelControl requestProductKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl requestTitleLabel;
        private DevExpress.XtraEditors.LabelControl infoValueLabel;
        private DevExpress.XtraEditors.LabelControl infoCaptionLabel;
        private DevExpress.XtraEditors.LabelControl licenceStatusValueLabel;
        private DevExpress.XtraEditors.LabelControl licenceStatusCaptionLabel;
        private DevExpress.XtraEditors.LabelControl productStatusValueLabel;
        private DevExpress.XtraEditors.LabelControl productStatusCaptionLabel;
        private DevExpress.XtraEditors.LabelControl installDateValueLabel;
        private DevExpress.XtraEditors.LabelControl installDateCaptionLabel;
        private DevExpress.XtraEditors.LabelControl installationIdValueLabel;
        private DevExpress.XtraEditors.LabelControl installationIdCaptionLabel;
        private DevExpress.XtraEditors.LabelControl productKeyValueLabel;
        private DevExpress.XtraEditors.LabelControl productKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl productIdValueLabel;
        private DevExpress.XtraEditors.LabelControl productIdCaptionLabel;
        private DevExpress.XtraEditors.LabelControl statusTitleLabel;
        private DevExpress.XtraEditors.SimpleButton statusCloseButton;
        private DevExpress.XtraEditors.SimpleButton statusWebSettingsButton;
        private DevExpress.XtraEditors.SimpleButton statusDeactivateButton;
        private DevExpress.XtraEditors.SimpleButton statusNewKeyButton;
        private DevExpress.XtraEditors.SimpleButton statusRefreshButton;
        private DevExpress.XtraEditors.LabelControl webSettingsTitleLabel;
        private DevExpress.XtraEditors.SimpleButton deactivationCopyButton;
        private DevExpress.XtraEditors.LabelControl deactivationDescriptionLabel;
        private DevExpress.XtraEditors.TextEdit deactivationInstallationIdTextEdit;
        private DevExpress.XtraEditors.TextEdit deactivationProductKeyTextEdit;
        private DevExpress.XtraEditors.LabelControl deactivationInstallationIdCaptionLabel;
        private DevExpress.XtraEditors.LabelControl deactivationProductKeyCaptionLabel;
        private DevExpress.XtraEditors.LabelControl deactivationTitleLabel;
        private DevExpress.XtraEditors.LabelControl requiredMarkLabel1;
        private DevExpress.XtraEditors.LabelControl requiredMarkLabel2;
        private DevExpress.XtraEditors.LabelControl requiredMarkLabel3;
        private DevExpress.XtraEditors.LabelControl requiredMarkLabel4;
        private DevExpress.XtraEditors.SimpleButton deactivationBackButton;
        private DevExpress.XtraEditors.SimpleButton deactivationConfirmButton;
        private DevExpress.XtraEditors.LabelControl webSettingsDescriptionLabel;
        private DevExpress.XtraEditors.SimpleButton webSettingsSaveButton;
        private DevExpress.XtraEditors.SimpleButton webSettingsOkButton;
        private DevExpress.XtraEditors.SimpleButton webSettingsTestButton;
        private DevExpress.XtraEditors.CheckEdit useInternetCheckEdit;
        private DevExpress.XtraEditors.TextEdit serverAddressTextEdit;
        private DevExpress.XtraEditors.LabelControl serverAddressCaptionLabel;
        private DevExpress.XtraEditors.LabelControl productIdsLabel;
        private DevExpress.XtraEditors.GroupControl proxyGroupControl;
        private DevExpress.XtraEditors.SimpleButton proxyEditButton;
        private DevExpress.XtraEditors.LabelControl proxyDescriptionLabel;
        private DevExpress.XtraEditors.ComboBoxEdit countryComboBox;
        private DevExpress.XtraEditors.LabelControl countryCaptionLabel;
        private DevExpress.XtraEditors.LabelControl countryRequiredMarkLabel;
    }
}
