namespace Galmevo.BlastersDesktop.Forms
{
    partial class ucProductKeyMgr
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
            this.components = new System.ComponentModel.Container();
            this.labServerError = new DevExpress.XtraEditors.LabelControl();
            this.btnActivateAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridKeys = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gridAvailKeys = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDownloadAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddKey = new DevExpress.XtraEditors.SimpleButton();
            this.editNewKey = new DevExpress.XtraEditors.TextEdit();
            this.btnReleaseAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelKeys = new DevExpress.XtraEditors.PanelControl();
            this.panelAddKey = new DevExpress.XtraEditors.PanelControl();
            this.panelDownload = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridKeys)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNewKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelKeys)).BeginInit();
            this.panelKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAddKey)).BeginInit();
            this.panelAddKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDownload)).BeginInit();
            this.panelDownload.SuspendLayout();
            this.SuspendLayout();
            // 
            // labServerError
            // 
            this.labServerError.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.labServerError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labServerError.Location = new System.Drawing.Point(466, 506);
            this.labServerError.Margin = new System.Windows.Forms.Padding(6);
            this.labServerError.Name = "labServerError";
            this.labServerError.Size = new System.Drawing.Size(320, 39);
            this.labServerError.TabIndex = 5;
            this.labServerError.Text = "No contact with server";
            // 
            // btnActivateAll
            // 
            this.btnActivateAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnActivateAll.Location = new System.Drawing.Point(10, 485);
            this.btnActivateAll.Margin = new System.Windows.Forms.Padding(6);
            this.btnActivateAll.Name = "btnActivateAll";
            this.btnActivateAll.Size = new System.Drawing.Size(182, 44);
            this.btnActivateAll.TabIndex = 6;
            this.btnActivateAll.Text = "Activate all";
            this.btnActivateAll.Click += new System.EventHandler(this.btnActivateAll_Click);
            // 
            // gridKeys
            // 
            this.gridKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridKeys.ContextMenuStrip = this.contextMenuStrip1;
            this.gridKeys.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(6);
            this.gridKeys.Location = new System.Drawing.Point(10, 48);
            this.gridKeys.MainView = this.gridView1;
            this.gridKeys.Margin = new System.Windows.Forms.Padding(6);
            this.gridKeys.Name = "gridKeys";
            this.gridKeys.Size = new System.Drawing.Size(1422, 425);
            this.gridKeys.TabIndex = 7;
            this.gridKeys.ToolTipController = this.toolTipController1;
            this.gridKeys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridKeys.MouseHover += new System.EventHandler(this.gridKeys_MouseHover);
            this.gridKeys.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridKeys_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(190, 40);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(189, 36);
            this.toolStripMenuItem1.Text = "Copy key";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn1,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn10});
            this.gridView1.GridControl = this.gridKeys;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            this.gridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Software";
            this.gridColumn9.FieldName = "Name";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.FixedWidth = true;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            this.gridColumn9.Width = 169;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "ProductID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 61;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Key";
            this.gridColumn6.FieldName = "Key";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 2;
            this.gridColumn6.Width = 275;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Status";
            this.gridColumn7.FieldName = "StatusStr";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.FixedWidth = true;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 3;
            this.gridColumn7.Width = 81;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.Caption = " ";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.FixedWidth = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 4;
            this.gridColumn8.Width = 96;
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.Caption = " ";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.OptionsColumn.FixedWidth = true;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 5;
            this.gridColumn10.Width = 96;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(10, 10);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(202, 27);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Your product keys";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(10, 10);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(369, 27);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "Additional product keys available";
            // 
            // gridAvailKeys
            // 
            this.gridAvailKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAvailKeys.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(6);
            this.gridAvailKeys.Location = new System.Drawing.Point(10, 48);
            this.gridAvailKeys.MainView = this.gridView2;
            this.gridAvailKeys.Margin = new System.Windows.Forms.Padding(6);
            this.gridAvailKeys.Name = "gridAvailKeys";
            this.gridAvailKeys.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridAvailKeys.Size = new System.Drawing.Size(1422, 340);
            this.gridAvailKeys.TabIndex = 10;
            this.gridAvailKeys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn2,
            this.gridColumn4,
            this.gridColumn5});
            this.gridView2.GridControl = this.gridAvailKeys;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView2.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.RowAutoHeight = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            this.gridView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseUp);
            this.gridView2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseMove);
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Software";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 167;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "ID";
            this.gridColumn2.FieldName = "ID";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 65;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Description";
            this.gridColumn4.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumn4.FieldName = "Description";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 355;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.ReadOnly = true;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn5.Caption = " ";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn5.Width = 93;
            // 
            // btnDownloadAll
            // 
            this.btnDownloadAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownloadAll.Location = new System.Drawing.Point(10, 400);
            this.btnDownloadAll.Margin = new System.Windows.Forms.Padding(6);
            this.btnDownloadAll.Name = "btnDownloadAll";
            this.btnDownloadAll.Size = new System.Drawing.Size(182, 44);
            this.btnDownloadAll.TabIndex = 9;
            this.btnDownloadAll.Text = "Activate all";
            this.btnDownloadAll.Click += new System.EventHandler(this.btnDownloadAll_Click);
            // 
            // btnAddKey
            // 
            this.btnAddKey.Location = new System.Drawing.Point(10, 10);
            this.btnAddKey.Margin = new System.Windows.Forms.Padding(6);
            this.btnAddKey.Name = "btnAddKey";
            this.btnAddKey.Size = new System.Drawing.Size(182, 44);
            this.btnAddKey.TabIndex = 12;
            this.btnAddKey.Text = "Add key";
            this.btnAddKey.Click += new System.EventHandler(this.btnAddKey_Click);
            // 
            // editNewKey
            // 
            this.editNewKey.Location = new System.Drawing.Point(204, 13);
            this.editNewKey.Margin = new System.Windows.Forms.Padding(6);
            this.editNewKey.Name = "editNewKey";
            this.editNewKey.Size = new System.Drawing.Size(582, 36);
            this.editNewKey.TabIndex = 13;
            // 
            // btnReleaseAll
            // 
            this.btnReleaseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReleaseAll.Location = new System.Drawing.Point(204, 485);
            this.btnReleaseAll.Margin = new System.Windows.Forms.Padding(6);
            this.btnReleaseAll.Name = "btnReleaseAll";
            this.btnReleaseAll.Size = new System.Drawing.Size(182, 44);
            this.btnReleaseAll.TabIndex = 14;
            this.btnReleaseAll.Text = "Release all";
            this.btnReleaseAll.Click += new System.EventHandler(this.btnReleaseAll_Click);
            // 
            // panelKeys
            // 
            this.panelKeys.Controls.Add(this.labelControl1);
            this.panelKeys.Controls.Add(this.btnReleaseAll);
            this.panelKeys.Controls.Add(this.btnActivateAll);
            this.panelKeys.Controls.Add(this.gridKeys);
            this.panelKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelKeys.Location = new System.Drawing.Point(0, 0);
            this.panelKeys.Margin = new System.Windows.Forms.Padding(6);
            this.panelKeys.Name = "panelKeys";
            this.panelKeys.Size = new System.Drawing.Size(1442, 538);
            this.panelKeys.TabIndex = 15;
            // 
            // panelAddKey
            // 
            this.panelAddKey.Controls.Add(this.btnAddKey);
            this.panelAddKey.Controls.Add(this.editNewKey);
            this.panelAddKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAddKey.Location = new System.Drawing.Point(0, 992);
            this.panelAddKey.Margin = new System.Windows.Forms.Padding(6);
            this.panelAddKey.Name = "panelAddKey";
            this.panelAddKey.Size = new System.Drawing.Size(1442, 60);
            this.panelAddKey.TabIndex = 16;
            // 
            // panelDownload
            // 
            this.panelDownload.Controls.Add(this.labelControl2);
            this.panelDownload.Controls.Add(this.gridAvailKeys);
            this.panelDownload.Controls.Add(this.btnDownloadAll);
            this.panelDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDownload.Location = new System.Drawing.Point(0, 538);
            this.panelDownload.Margin = new System.Windows.Forms.Padding(6);
            this.panelDownload.Name = "panelDownload";
            this.panelDownload.Size = new System.Drawing.Size(1442, 454);
            this.panelDownload.TabIndex = 17;
            // 
            // ucProductKeyMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelKeys);
            this.Controls.Add(this.panelDownload);
            this.Controls.Add(this.panelAddKey);
            this.Controls.Add(this.labServerError);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ucProductKeyMgr";
            this.Size = new System.Drawing.Size(1442, 1052);
            this.Load += new System.EventHandler(this.ucProductKeyMgr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridKeys)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editNewKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelKeys)).EndInit();
            this.panelKeys.ResumeLayout(false);
            this.panelKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAddKey)).EndInit();
            this.panelAddKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDownload)).EndInit();
            this.panelDownload.ResumeLayout(false);
            this.panelDownload.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labServerError;
        private DevExpress.XtraEditors.SimpleButton btnActivateAll;
        private DevExpress.XtraGrid.GridControl gridKeys;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.GridControl gridAvailKeys;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton btnDownloadAll;
        private DevExpress.XtraEditors.SimpleButton btnAddKey;
        private DevExpress.XtraEditors.TextEdit editNewKey;
        private DevExpress.XtraEditors.SimpleButton btnReleaseAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.PanelControl panelKeys;
        private DevExpress.XtraEditors.PanelControl panelAddKey;
        private DevExpress.XtraEditors.PanelControl panelDownload;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
