namespace Galmevo.Utils.Forms
{
    partial class frmUserProfileDlg
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblEnterProfile;
        private DevExpress.XtraEditors.ComboBoxEdit comboLocation;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit txtOrganisation;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtLastName;
        private DevExpress.XtraEditors.TextEdit txtFirstName;
        private DevExpress.XtraEditors.LabelControl vers;
        private DevExpress.XtraEditors.LabelControl lblValidate;
        private DevExpress.XtraEditors.LabelControl lblPci;
        private DevExpress.XtraEditors.LabelControl lblLatin;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)  {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()  {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserProfileDlg));
            this.lblEnterProfile = new DevExpress.XtraEditors.LabelControl();
            this.comboLocation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtOrganisation = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtLastName = new DevExpress.XtraEditors.TextEdit();
            this.txtFirstName = new DevExpress.XtraEditors.TextEdit();
            this.vers = new DevExpress.XtraEditors.LabelControl();
            this.lblValidate = new DevExpress.XtraEditors.LabelControl();
            this.lblPci = new DevExpress.XtraEditors.LabelControl();
            this.lblLatin = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEnterProfile
            // 
            this.lblEnterProfile.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblEnterProfile.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.lblEnterProfile, "lblEnterProfile");
            this.lblEnterProfile.Name = "lblEnterProfile";
            // 
            // comboLocation
            // 
            resources.ApplyResources(this.comboLocation, "comboLocation");
            this.comboLocation.Name = "comboLocation";
            this.comboLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboLocation.Properties.Buttons"))))});
            this.comboLocation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboLocation.EditValueChanged += new System.EventHandler(this.delayEdit_EditValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label3.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label1.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label2.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            this.label5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label5.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            // 
            // txtOrganisation
            // 
            resources.ApplyResources(this.txtOrganisation, "txtOrganisation");
            this.txtOrganisation.Name = "txtOrganisation";
            this.txtOrganisation.EditValueChanged += new System.EventHandler(this.delayEdit_EditValueChanged);
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.EditValueChanged += new System.EventHandler(this.delayEdit_EditValueChanged);
            // 
            // txtLastName
            // 
            resources.ApplyResources(this.txtLastName, "txtLastName");
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.EditValueChanged += new System.EventHandler(this.delayEdit_EditValueChanged);
            // 
            // txtFirstName
            // 
            resources.ApplyResources(this.txtFirstName, "txtFirstName");
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.EditValueChanged += new System.EventHandler(this.delayEdit_EditValueChanged);
            // 
            // vers
            // 
            this.vers.Appearance.ForeColor = System.Drawing.Color.Red;
            this.vers.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.vers, "vers");
            this.vers.Name = "vers";
            // 
            // lblValidate
            // 
            this.lblValidate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblValidate.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblValidate.Appearance.Options.UseFont = true;
            this.lblValidate.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.lblValidate, "lblValidate");
            this.lblValidate.Name = "lblValidate";
            // 
            // lblPci
            // 
            resources.ApplyResources(this.lblPci, "lblPci");
            this.lblPci.Name = "lblPci";
            // 
            // lblLatin
            // 
            resources.ApplyResources(this.lblLatin, "lblLatin");
            this.lblLatin.Name = "lblLatin";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // frmUserProfileDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEnterProfile);
            this.Controls.Add(this.comboLocation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtOrganisation);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.vers);
            this.Controls.Add(this.lblValidate);
            this.Controls.Add(this.lblPci);
            this.Controls.Add(this.lblLatin);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserProfileDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmUserProfileDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUserProfileDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
