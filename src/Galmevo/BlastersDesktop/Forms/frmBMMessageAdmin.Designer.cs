namespace Galmevo.BlastersDesktop.Forms
{
  partial class frmBMMessageAdmin
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ( )
    {
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPrimaryKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOriginator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnImportance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnVisibility = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowContent = new DevExpress.XtraEditors.SimpleButton();
            this.labelFailedToConnect = new DevExpress.XtraEditors.LabelControl();
            this.chkShowDeleted = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowExpired = new DevExpress.XtraEditors.CheckEdit();
            this.btnPublish = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelExpire = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpire = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowExpired.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(1021, 426);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(102, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(12, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1003, 406);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPrimaryKey,
            this.gridColumnOriginator,
            this.gridColumn1,
            this.gridColumnSubject,
            this.gridColumnImportance,
            this.gridColumnExpiryDate,
            this.gridColumnVisibility,
            this.gridColumnEnabled});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // gridColumnPrimaryKey
            // 
            this.gridColumnPrimaryKey.Caption = "#";
            this.gridColumnPrimaryKey.FieldName = "PrimaryKey";
            this.gridColumnPrimaryKey.Name = "gridColumnPrimaryKey";
            this.gridColumnPrimaryKey.Visible = true;
            this.gridColumnPrimaryKey.VisibleIndex = 0;
            this.gridColumnPrimaryKey.Width = 44;
            // 
            // gridColumnOriginator
            // 
            this.gridColumnOriginator.Caption = "Author";
            this.gridColumnOriginator.FieldName = "Originator";
            this.gridColumnOriginator.Name = "gridColumnOriginator";
            this.gridColumnOriginator.Visible = true;
            this.gridColumnOriginator.VisibleIndex = 1;
            this.gridColumnOriginator.Width = 119;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Regions";
            this.gridColumn1.FieldName = "strRegions";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 3;
            this.gridColumn1.Width = 185;
            // 
            // gridColumnSubject
            // 
            this.gridColumnSubject.Caption = "Subject";
            this.gridColumnSubject.FieldName = "Subject";
            this.gridColumnSubject.Name = "gridColumnSubject";
            this.gridColumnSubject.Visible = true;
            this.gridColumnSubject.VisibleIndex = 2;
            this.gridColumnSubject.Width = 280;
            // 
            // gridColumnImportance
            // 
            this.gridColumnImportance.Caption = "Importance";
            this.gridColumnImportance.FieldName = "strImportance";
            this.gridColumnImportance.Name = "gridColumnImportance";
            this.gridColumnImportance.Width = 84;
            // 
            // gridColumnExpiryDate
            // 
            this.gridColumnExpiryDate.Caption = "Expiry";
            this.gridColumnExpiryDate.DisplayFormat.FormatString = "d";
            this.gridColumnExpiryDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnExpiryDate.FieldName = "DateExpiry";
            this.gridColumnExpiryDate.Name = "gridColumnExpiryDate";
            this.gridColumnExpiryDate.Visible = true;
            this.gridColumnExpiryDate.VisibleIndex = 4;
            this.gridColumnExpiryDate.Width = 100;
            // 
            // gridColumnVisibility
            // 
            this.gridColumnVisibility.Caption = "Visibility";
            this.gridColumnVisibility.FieldName = "strIsInternal";
            this.gridColumnVisibility.Name = "gridColumnVisibility";
            this.gridColumnVisibility.Visible = true;
            this.gridColumnVisibility.VisibleIndex = 5;
            this.gridColumnVisibility.Width = 150;
            // 
            // gridColumnEnabled
            // 
            this.gridColumnEnabled.Caption = "Published";
            this.gridColumnEnabled.FieldName = "IsPublished";
            this.gridColumnEnabled.Name = "gridColumnEnabled";
            this.gridColumnEnabled.Visible = true;
            this.gridColumnEnabled.VisibleIndex = 6;
            this.gridColumnEnabled.Width = 80;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(1021, 299);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(102, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(1021, 13);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(102, 23);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(1021, 42);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(102, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(1021, 71);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(102, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnShowContent
            // 
            this.btnShowContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowContent.Location = new System.Drawing.Point(1021, 158);
            this.btnShowContent.Name = "btnShowContent";
            this.btnShowContent.Size = new System.Drawing.Size(102, 23);
            this.btnShowContent.TabIndex = 6;
            this.btnShowContent.Text = "Show...";
            this.btnShowContent.Click += new System.EventHandler(this.btnShowContent_Click);
            // 
            // labelFailedToConnect
            // 
            this.labelFailedToConnect.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelFailedToConnect.Location = new System.Drawing.Point(14, 433);
            this.labelFailedToConnect.Name = "labelFailedToConnect";
            this.labelFailedToConnect.Size = new System.Drawing.Size(129, 13);
            this.labelFailedToConnect.TabIndex = 7;
            this.labelFailedToConnect.Text = "Failed to connect to server";
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.Location = new System.Drawing.Point(286, 430);
            this.chkShowDeleted.Name = "chkShowDeleted";
            this.chkShowDeleted.Properties.Caption = "Show deleted";
            this.chkShowDeleted.Size = new System.Drawing.Size(130, 19);
            this.chkShowDeleted.TabIndex = 8;
            this.chkShowDeleted.CheckedChanged += new System.EventHandler(this.chkShowDeleted_CheckedChanged);
            // 
            // chkShowExpired
            // 
            this.chkShowExpired.Location = new System.Drawing.Point(422, 430);
            this.chkShowExpired.Name = "chkShowExpired";
            this.chkShowExpired.Properties.Caption = "Show expired";
            this.chkShowExpired.Size = new System.Drawing.Size(128, 19);
            this.chkShowExpired.TabIndex = 9;
            this.chkShowExpired.CheckedChanged += new System.EventHandler(this.chkShowExpired_CheckedChanged);
            // 
            // btnPublish
            // 
            this.btnPublish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPublish.Location = new System.Drawing.Point(1021, 100);
            this.btnPublish.Name = "btnPublish";
            this.btnPublish.Size = new System.Drawing.Size(102, 23);
            this.btnPublish.TabIndex = 10;
            this.btnPublish.Text = "Publish";
            this.btnPublish.Click += new System.EventHandler(this.btnPublish_Click);
            // 
            // btnDelExpire
            // 
            this.btnDelExpire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelExpire.Location = new System.Drawing.Point(1021, 229);
            this.btnDelExpire.Name = "btnDelExpire";
            this.btnDelExpire.Size = new System.Drawing.Size(102, 23);
            this.btnDelExpire.TabIndex = 11;
            this.btnDelExpire.Text = "Delete expired";
            this.btnDelExpire.Visible = false;
            this.btnDelExpire.Click += new System.EventHandler(this.btnDelExpire_Click);
            // 
            // btnExpire
            // 
            this.btnExpire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpire.Location = new System.Drawing.Point(1021, 129);
            this.btnExpire.Name = "btnExpire";
            this.btnExpire.Size = new System.Drawing.Size(102, 23);
            this.btnExpire.TabIndex = 12;
            this.btnExpire.Text = "Expire";
            this.btnExpire.Click += new System.EventHandler(this.btnExpire_Click);
            // 
            // btnUnDelete
            // 
            this.btnUnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnDelete.Location = new System.Drawing.Point(1021, 187);
            this.btnUnDelete.Name = "btnUnDelete";
            this.btnUnDelete.Size = new System.Drawing.Size(102, 23);
            this.btnUnDelete.TabIndex = 13;
            this.btnUnDelete.Text = "Undelete";
            this.btnUnDelete.Click += new System.EventHandler(this.btnUnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(1021, 328);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear cache";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Bulletin contents  (*.txt,*.mht,*.html*)|*.txt;*.mht;*.html";
            this.openFileDialog1.Title = "Choose your bulletin file";
            // 
            // frmBMMessageAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1126, 457);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnUnDelete);
            this.Controls.Add(this.btnExpire);
            this.Controls.Add(this.btnDelExpire);
            this.Controls.Add(this.btnPublish);
            this.Controls.Add(this.chkShowExpired);
            this.Controls.Add(this.chkShowDeleted);
            this.Controls.Add(this.labelFailedToConnect);
            this.Controls.Add(this.btnShowContent);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBMMessageAdmin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blasters Desktop bulletin administration";
            this.Load += new System.EventHandler(this.frmBMMessageAdmin_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBMMessageAdmin_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowExpired.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.SimpleButton btnRefresh;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnShowContent;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnPrimaryKey;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnOriginator;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnSubject;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnImportance;
    private DevExpress.XtraEditors.LabelControl labelFailedToConnect;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnExpiryDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnVisibility;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnEnabled;
    private DevExpress.XtraEditors.CheckEdit chkShowDeleted;
    private DevExpress.XtraEditors.CheckEdit chkShowExpired;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraEditors.SimpleButton btnPublish;
    private DevExpress.XtraEditors.SimpleButton btnDelExpire;
    private DevExpress.XtraEditors.SimpleButton btnExpire;
    private DevExpress.XtraEditors.SimpleButton btnUnDelete;
    private DevExpress.XtraEditors.SimpleButton btnClear;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
  }
}
