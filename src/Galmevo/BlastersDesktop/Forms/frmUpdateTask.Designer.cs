namespace Galmevo.BlastersDesktop.Forms
{
    partial class frmUpdateTask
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
            this.progressBar2 = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labStep = new DevExpress.XtraEditors.LabelControl();
            this.labProgress = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(12, 88);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(367, 18);
            this.progressBar2.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 31);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Properties.Maximum = 3;
            this.progressBar1.Properties.PercentView = false;
            this.progressBar1.Size = new System.Drawing.Size(367, 18);
            this.progressBar1.TabIndex = 1;
            // 
            // labStep
            // 
            this.labStep.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labStep.Appearance.Options.UseFont = true;
            this.labStep.Location = new System.Drawing.Point(12, 12);
            this.labStep.Name = "labStep";
            this.labStep.Size = new System.Drawing.Size(60, 13);
            this.labStep.TabIndex = 2;
            this.labStep.Text = "Step 1 of 1";
            // 
            // labProgress
            // 
            this.labProgress.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labProgress.Appearance.Options.UseFont = true;
            this.labProgress.Location = new System.Drawing.Point(12, 69);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(87, 13);
            this.labProgress.TabIndex = 3;
            this.labProgress.Text = "Progress 100%";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Location = new System.Drawing.Point(138, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(138, 112);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(109, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmUpdateTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 148);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.labStep);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUpdateTask";
            this.ShowIcon = false;
            this.Text = "Installing";
            this.Shown += new System.EventHandler(this.frmUpdateTask_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdateTask_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressBar2;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.LabelControl labStep;
        private DevExpress.XtraEditors.LabelControl labProgress;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
