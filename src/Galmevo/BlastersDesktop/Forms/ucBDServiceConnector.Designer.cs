namespace Galmevo.BlastersDesktop.Forms
{
    partial class ucBDServiceConnector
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBDServiceConnector));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.editServerAddress = new DevExpress.XtraEditors.TextEdit();
            this.checkUseInternet = new DevExpress.XtraEditors.CheckEdit();
            this.labelProxySettings = new DevExpress.XtraEditors.LabelControl();
            this.btnChangeProxy = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.labelHeading = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.editServerAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseInternet.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // editServerAddress
            // 
            resources.ApplyResources(this.editServerAddress, "editServerAddress");
            this.editServerAddress.Name = "editServerAddress";
            // 
            // checkUseInternet
            // 
            resources.ApplyResources(this.checkUseInternet, "checkUseInternet");
            this.checkUseInternet.Name = "checkUseInternet";
            this.checkUseInternet.Properties.Caption = resources.GetString("checkUseInternet.Properties.Caption");
            this.checkUseInternet.CheckedChanged += new System.EventHandler(this.checkUseInternet_CheckedChanged);
            // 
            // labelProxySettings
            // 
            this.labelProxySettings.Appearance.Options.UseTextOptions = true;
            this.labelProxySettings.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelProxySettings.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.labelProxySettings, "labelProxySettings");
            this.labelProxySettings.Name = "labelProxySettings";
            // 
            // btnChangeProxy
            // 
            resources.ApplyResources(this.btnChangeProxy, "btnChangeProxy");
            this.btnChangeProxy.Name = "btnChangeProxy";
            this.btnChangeProxy.Click += new System.EventHandler(this.btnChangeProxy_Click);
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // labelHeading
            // 
            this.labelHeading.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelHeading.Appearance.Font")));
            this.labelHeading.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelHeading, "labelHeading");
            this.labelHeading.Name = "labelHeading";
            // 
            // ucBDServiceConnector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelHeading);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.btnChangeProxy);
            this.Controls.Add(this.labelProxySettings);
            this.Controls.Add(this.checkUseInternet);
            this.Controls.Add(this.editServerAddress);
            this.Controls.Add(this.labelControl1);
            this.Name = "ucBDServiceConnector";
            ((System.ComponentModel.ISupportInitialize)(this.editServerAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseInternet.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit editServerAddress;
        private DevExpress.XtraEditors.CheckEdit checkUseInternet;
        private DevExpress.XtraEditors.LabelControl labelProxySettings;
        private DevExpress.XtraEditors.SimpleButton btnChangeProxy;
        private DevExpress.XtraEditors.SimpleButton btnTestConnection;
        private DevExpress.XtraEditors.LabelControl labelHeading;
    }
}
