namespace Galmevo.BlastersDesktop.Forms
{
    partial class frmBrowserDlg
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
            this.labDate = new DevExpress.XtraEditors.LabelControl();
            this.labSubject = new DevExpress.XtraEditors.LabelControl();
            this.txtDocument = new System.Windows.Forms.RichTextBox();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labDate
            // 
            this.labDate.Location = new System.Drawing.Point(12, 12);
            this.labDate.Name = "labDate";
            this.labDate.Size = new System.Drawing.Size(100, 13);
            this.labDate.TabIndex = 0;
            this.labDate.Text = "Date";
            // 
            // labSubject
            // 
            this.labSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labSubject.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labSubject.Appearance.Options.UseFont = true;
            this.labSubject.AutoEllipsis = true;
            this.labSubject.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labSubject.Location = new System.Drawing.Point(118, 12);
            this.labSubject.Name = "labSubject";
            this.labSubject.Size = new System.Drawing.Size(530, 13);
            this.labSubject.TabIndex = 1;
            this.labSubject.Text = "Subject";
            // 
            // txtDocument
            // 
            this.txtDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocument.BackColor = System.Drawing.SystemColors.Window;
            this.txtDocument.Location = new System.Drawing.Point(12, 34);
            this.txtDocument.Name = "txtDocument";
            this.txtDocument.ReadOnly = true;
            this.txtDocument.Size = new System.Drawing.Size(636, 380);
            this.txtDocument.TabIndex = 2;
            this.txtDocument.Text = "";
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpen.Location = new System.Drawing.Point(12, 424);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(120, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "Open in viewer";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(573, 424);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            // 
            // frmBrowserDlg
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(660, 459);
            this.Controls.Add(this.labDate);
            this.Controls.Add(this.labSubject);
            this.Controls.Add(this.txtDocument);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "frmBrowserDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulletin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBrowserDlg_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labDate;
        private DevExpress.XtraEditors.LabelControl labSubject;
        private System.Windows.Forms.RichTextBox txtDocument;
        private DevExpress.XtraEditors.SimpleButton btnOpen;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
