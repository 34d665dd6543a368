namespace Galmevo.BlastersDesktop.Forms
{
    partial class frmMessageListDlg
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxMessages = new System.Windows.Forms.ListBox();
            this.labNoMessages = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lbxMessages
            // 
            this.lbxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxMessages.FormattingEnabled = true;
            this.lbxMessages.Location = new System.Drawing.Point(0, 0);
            this.lbxMessages.Name = "lbxMessages";
            this.lbxMessages.Size = new System.Drawing.Size(710, 121);
            this.lbxMessages.TabIndex = 0;
            // 
            // labNoMessages
            // 
            this.labNoMessages.Appearance.Options.UseTextOptions = true;
            this.labNoMessages.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labNoMessages.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labNoMessages.Location = new System.Drawing.Point(260, 55);
            this.labNoMessages.Name = "labNoMessages";
            this.labNoMessages.Size = new System.Drawing.Size(157, 13);
            this.labNoMessages.TabIndex = 1;
            this.labNoMessages.Text = "No Messages";
            // 
            // frmMessageListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 125);
            this.Controls.Add(this.labNoMessages);
            this.Controls.Add(this.lbxMessages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageListDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Last 10 messages";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMessageListDlg_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListBox lbxMessages;
        public DevExpress.XtraEditors.LabelControl labNoMessages;
    }
}
