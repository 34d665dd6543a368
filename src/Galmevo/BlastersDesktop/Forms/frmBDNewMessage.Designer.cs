namespace Galmevo.BlastersDesktop.Forms
{
    partial class frmBDNewMessage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.lbxRegions = new System.Windows.Forms.CheckedListBox();
            this.dateExpiry = new System.Windows.Forms.DateTimePicker();
            this.cmbImportance = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbVisibility = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkPublish = new DevExpress.XtraEditors.CheckEdit();
            this.txtAttachment = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImportance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVisibility.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPublish.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Subject";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 43);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(80, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Regions";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 203);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(80, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Expiry date";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 231);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(80, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Importance";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 259);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 13);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Visible to";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 315);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(80, 13);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Bulletin file";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(100, 12);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(420, 20);
            this.txtSubject.TabIndex = 1;
            // 
            // lbxRegions
            // 
            this.lbxRegions.CheckOnClick = true;
            this.lbxRegions.FormattingEnabled = true;
            this.lbxRegions.Location = new System.Drawing.Point(100, 40);
            this.lbxRegions.Name = "lbxRegions";
            this.lbxRegions.Size = new System.Drawing.Size(420, 150);
            this.lbxRegions.TabIndex = 3;
            // 
            // dateExpiry
            // 
            this.dateExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateExpiry.Location = new System.Drawing.Point(100, 200);
            this.dateExpiry.Name = "dateExpiry";
            this.dateExpiry.Size = new System.Drawing.Size(150, 20);
            this.dateExpiry.TabIndex = 5;
            // 
            // cmbImportance
            // 
            this.cmbImportance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbImportance.Location = new System.Drawing.Point(100, 228);
            this.cmbImportance.Name = "cmbImportance";
            this.cmbImportance.Size = new System.Drawing.Size(150, 20);
            this.cmbImportance.TabIndex = 7;
            // 
            // cmbVisibility
            // 
            this.cmbVisibility.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbVisibility.Location = new System.Drawing.Point(100, 256);
            this.cmbVisibility.Name = "cmbVisibility";
            this.cmbVisibility.Size = new System.Drawing.Size(150, 20);
            this.cmbVisibility.TabIndex = 9;
            // 
            // chkPublish
            // 
            this.chkPublish.Properties.Caption = "Published";
            this.chkPublish.Location = new System.Drawing.Point(100, 284);
            this.chkPublish.Name = "chkPublish";
            this.chkPublish.Size = new System.Drawing.Size(150, 19);
            this.chkPublish.TabIndex = 10;
            // 
            // txtAttachment
            // 
            this.txtAttachment.EditValueChanged += new System.EventHandler(this.txtAttachment_EditValueChanged);
            this.txtAttachment.Location = new System.Drawing.Point(100, 312);
            this.txtAttachment.Name = "txtAttachment";
            this.txtAttachment.Size = new System.Drawing.Size(300, 20);
            this.txtAttachment.TabIndex = 12;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.Location = new System.Drawing.Point(406, 310);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 13;
            // 
            // btnView
            // 
            this.btnView.Text = "View..";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            this.btnView.Location = new System.Drawing.Point(440, 310);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(80, 23);
            this.btnView.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(364, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(445, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Bulletin files|*.txt;*.mht;*.htm;*.html;*.pdf";
            this.openFileDialog1.Title = "Choose your bulletin file";
            // 
            // frmBDNewMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(532, 387);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.lbxRegions);
            this.Controls.Add(this.dateExpiry);
            this.Controls.Add(this.cmbImportance);
            this.Controls.Add(this.cmbVisibility);
            this.Controls.Add(this.chkPublish);
            this.Controls.Add(this.txtAttachment);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBDNewMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulletin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBDNewMessage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImportance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVisibility.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPublish.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachment.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private System.Windows.Forms.CheckedListBox lbxRegions;
        private System.Windows.Forms.DateTimePicker dateExpiry;
        private DevExpress.XtraEditors.ComboBoxEdit cmbImportance;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVisibility;
        private DevExpress.XtraEditors.CheckEdit chkPublish;
        private DevExpress.XtraEditors.TextEdit txtAttachment;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnView;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
