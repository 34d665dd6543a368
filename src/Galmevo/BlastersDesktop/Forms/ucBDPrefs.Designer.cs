namespace Galmevo.BlastersDesktop.Forms {
    partial class ucBDPrefs {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelHeading = new DevExpress.XtraEditors.LabelControl();
            this.chkAlertBulletins = new DevExpress.XtraEditors.CheckEdit();
            this.chkAlertUpgrades = new DevExpress.XtraEditors.CheckEdit();
            this.chkAlertNewSoftware = new DevExpress.XtraEditors.CheckEdit();
            this.chkPopupBulletins = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertBulletins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertUpgrades.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertNewSoftware.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPopupBulletins.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeading
            // 
            this.labelHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeading.Location = new System.Drawing.Point(0, 0);
            this.labelHeading.Name = "labelHeading";
            this.labelHeading.Size = new System.Drawing.Size(44, 13);
            this.labelHeading.TabIndex = 8;
            this.labelHeading.Text = "General";
            // 
            // chkAlertBulletins
            // 
            this.chkAlertBulletins.Location = new System.Drawing.Point(49, 34);
            this.chkAlertBulletins.Name = "chkAlertBulletins";
            this.chkAlertBulletins.Properties.Caption = "Alert me to new bulletins";
            this.chkAlertBulletins.Size = new System.Drawing.Size(280, 19);
            this.chkAlertBulletins.TabIndex = 7;
            // 
            // chkAlertUpgrades
            // 
            this.chkAlertUpgrades.Location = new System.Drawing.Point(49, 82);
            this.chkAlertUpgrades.Name = "chkAlertUpgrades";
            this.chkAlertUpgrades.Properties.Caption = "Alert me to software upgrades";
            this.chkAlertUpgrades.Size = new System.Drawing.Size(280, 19);
            this.chkAlertUpgrades.TabIndex = 9;
            // 
            // chkAlertNewSoftware
            // 
            this.chkAlertNewSoftware.Location = new System.Drawing.Point(49, 58);
            this.chkAlertNewSoftware.Name = "chkAlertNewSoftware";
            this.chkAlertNewSoftware.Properties.Caption = "Alert me to new software available";
            this.chkAlertNewSoftware.Size = new System.Drawing.Size(280, 19);
            this.chkAlertNewSoftware.TabIndex = 10;
            // 
            // chkPopupBulletins
            // 
            this.chkPopupBulletins.Location = new System.Drawing.Point(49, 106);
            this.chkPopupBulletins.Name = "chkPopupBulletins";
            this.chkPopupBulletins.Properties.Caption = "Popup bulletins as they become available";
            this.chkPopupBulletins.Size = new System.Drawing.Size(280, 19);
            this.chkPopupBulletins.TabIndex = 11;
            this.chkPopupBulletins.Visible = false;
            // 
            // ucBDPrefs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPopupBulletins);
            this.Controls.Add(this.chkAlertNewSoftware);
            this.Controls.Add(this.chkAlertUpgrades);
            this.Controls.Add(this.labelHeading);
            this.Controls.Add(this.chkAlertBulletins);
            this.Name = "ucBDPrefs";
            this.Size = new System.Drawing.Size(442, 285);
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertBulletins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertUpgrades.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertNewSoftware.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPopupBulletins.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelHeading;
        private DevExpress.XtraEditors.CheckEdit chkAlertBulletins;
        private DevExpress.XtraEditors.CheckEdit chkAlertUpgrades;
        private DevExpress.XtraEditors.CheckEdit chkAlertNewSoftware;
        private DevExpress.XtraEditors.CheckEdit chkPopupBulletins;
    }
}
