namespace Galmevo.BlastersDesktop
{
    partial class frmMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.mnuMainActions = new DevExpress.XtraBars.BarSubItem();
            this.mnuTasksCheckSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTasksCheckBulletins = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTaskResourceUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTaskSearchSoftware = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHideInTaskTray = new DevExpress.XtraBars.BarButtonItem();
            this.mnuClose = new DevExpress.XtraBars.BarButtonItem();
            this.mnuMainEdit = new DevExpress.XtraBars.BarSubItem();
            this.mnuOptions = new DevExpress.XtraBars.BarButtonItem();
            this.menuEditProfile = new DevExpress.XtraBars.BarButtonItem();
            this.menuBulletins = new DevExpress.XtraBars.BarSubItem();
            this.menuBulletinsAdmin = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBulletinsShow = new DevExpress.XtraBars.BarButtonItem();
            this.mnuMainHelp = new DevExpress.XtraBars.BarSubItem();
            this.mnuHelpCenter = new DevExpress.XtraBars.BarButtonItem();
            this.mnuAbout = new DevExpress.XtraBars.BarButtonItem();
            this.mnuContents = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHelpCheckUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.mnuRevisions = new DevExpress.XtraBars.BarButtonItem();
            this.mnuLogfile = new DevExpress.XtraBars.BarSubItem();
            this.mnuShowLog = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFindLog = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDebug = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barConnectionGlyph = new DevExpress.XtraBars.BarButtonItem();
            this.barConnectionStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barStatusLine = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mnuActivate = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.ucInstallMgr1 = new Galmevo.BlastersDesktop.Forms.ucInstallMgr();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ucProductKeyMgr1 = new Galmevo.BlastersDesktop.Forms.ucProductKeyMgr();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.BigIcons = new System.Windows.Forms.ImageList(this.components);
            this.SmallIcons = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labBulletinClick = new DevExpress.XtraEditors.LabelControl();
            this.labNew = new DevExpress.XtraEditors.LabelControl();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Bulletins", new System.Guid("2b9f72ce-6c6f-4c30-b00d-5c4ef2c04561")),
            new DevExpress.XtraBars.BarManagerCategory("Actions", new System.Guid("ea09a0b8-df80-4272-8381-eb492553b560")),
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833")),
            new DevExpress.XtraBars.BarManagerCategory("Edit", new System.Guid("15798fb9-4d9c-472b-b536-f7cfcf1ce736"))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuOptions,
            this.mnuActivate,
            this.mnuAbout,
            this.mnuMainActions,
            this.mnuMainHelp,
            this.mnuContents,
            this.mnuLogfile,
            this.mnuShowLog,
            this.mnuFindLog,
            this.mnuDebug,
            this.mnuRevisions,
            this.mnuMainEdit,
            this.mnuClose,
            this.menuEditProfile,
            this.menuBulletinsAdmin,
            this.mnuBulletinsShow,
            this.menuBulletins,
            this.barStatusLine,
            this.barConnectionStatus,
            this.mnuTaskResourceUpdate,
            this.mnuTasksCheckSoftware,
            this.mnuTasksCheckBulletins,
            this.mnuHelpCheckUpdate,
            this.barButtonItem1,
            this.mnuTaskSearchSoftware,
            this.barButtonItem2,
            this.barConnectionGlyph,
            this.mnuHideInTaskTray,
            this.mnuHelpCenter});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 36;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuMainActions),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuMainEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBulletins),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuMainHelp)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // mnuMainActions
            // 
            this.mnuMainActions.Caption = "Tasks";
            this.mnuMainActions.CategoryGuid = new System.Guid("ea09a0b8-df80-4272-8381-eb492553b560");
            this.mnuMainActions.Id = 7;
            this.mnuMainActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTasksCheckSoftware, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTasksCheckBulletins),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTaskResourceUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTaskSearchSoftware),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHideInTaskTray, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuClose)});
            this.mnuMainActions.Name = "mnuMainActions";
            // 
            // mnuTasksCheckSoftware
            // 
            this.mnuTasksCheckSoftware.Caption = "Check for new software";
            this.mnuTasksCheckSoftware.Id = 24;
            this.mnuTasksCheckSoftware.Name = "mnuTasksCheckSoftware";
            this.mnuTasksCheckSoftware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTasksCheckSoftware_ItemClick);
            // 
            // mnuTasksCheckBulletins
            // 
            this.mnuTasksCheckBulletins.Caption = "Check for new bulletins";
            this.mnuTasksCheckBulletins.Id = 25;
            this.mnuTasksCheckBulletins.Name = "mnuTasksCheckBulletins";
            this.mnuTasksCheckBulletins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTasksCheckBulletins_ItemClick);
            // 
            // mnuTaskResourceUpdate
            // 
            this.mnuTaskResourceUpdate.Caption = "Check for resource update";
            this.mnuTaskResourceUpdate.Id = 23;
            this.mnuTaskResourceUpdate.Name = "mnuTaskResourceUpdate";
            this.mnuTaskResourceUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTaskResourceUpdate_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Check disk for keys";
            this.barButtonItem2.Id = 29;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // mnuTaskSearchSoftware
            // 
            this.mnuTaskSearchSoftware.Caption = "Search for installed software";
            this.mnuTaskSearchSoftware.Id = 28;
            this.mnuTaskSearchSoftware.Name = "mnuTaskSearchSoftware";
            this.mnuTaskSearchSoftware.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTaskSearchSoftware_ItemClick);
            // 
            // mnuHideInTaskTray
            // 
            this.mnuHideInTaskTray.Caption = "Hide in task tray";
            this.mnuHideInTaskTray.Id = 34;
            this.mnuHideInTaskTray.Name = "mnuHideInTaskTray";
            this.mnuHideInTaskTray.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuHideInTaskTray_ItemClick);
            // 
            // mnuClose
            // 
            this.mnuClose.Caption = "Close Blaster\'s Desktop";
            this.mnuClose.CategoryGuid = new System.Guid("ea09a0b8-df80-4272-8381-eb492553b560");
            this.mnuClose.Id = 16;
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuClose_ItemClick);
            // 
            // mnuMainEdit
            // 
            this.mnuMainEdit.Caption = "Edit";
            this.mnuMainEdit.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuMainEdit.Id = 15;
            this.mnuMainEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuEditProfile)});
            this.mnuMainEdit.Name = "mnuMainEdit";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Caption = "Program settings..";
            this.mnuOptions.CategoryGuid = new System.Guid("15798fb9-4d9c-472b-b536-f7cfcf1ce736");
            this.mnuOptions.Id = 0;
            this.mnuOptions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mnuOptions.ImageOptions.DisabledImage")));
            this.mnuOptions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnuOptions.ImageOptions.Image")));
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_ItemClick);
            // 
            // menuEditProfile
            // 
            this.menuEditProfile.Caption = "Profile..";
            this.menuEditProfile.CategoryGuid = new System.Guid("15798fb9-4d9c-472b-b536-f7cfcf1ce736");
            this.menuEditProfile.Id = 17;
            this.menuEditProfile.Name = "menuEditProfile";
            this.menuEditProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuEditProfile_ItemClick);
            // 
            // menuBulletins
            // 
            this.menuBulletins.Caption = "Bulletins";
            this.menuBulletins.Id = 20;
            this.menuBulletins.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBulletinsAdmin),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBulletinsShow)});
            this.menuBulletins.Name = "menuBulletins";
            // 
            // menuBulletinsAdmin
            // 
            this.menuBulletinsAdmin.Caption = "Admin..";
            this.menuBulletinsAdmin.CategoryGuid = new System.Guid("2b9f72ce-6c6f-4c30-b00d-5c4ef2c04561");
            this.menuBulletinsAdmin.Id = 18;
            this.menuBulletinsAdmin.Name = "menuBulletinsAdmin";
            this.menuBulletinsAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBulletinsAdmin_ItemClick);
            // 
            // mnuBulletinsShow
            // 
            this.mnuBulletinsShow.Caption = "Show..";
            this.mnuBulletinsShow.CategoryGuid = new System.Guid("2b9f72ce-6c6f-4c30-b00d-5c4ef2c04561");
            this.mnuBulletinsShow.Id = 19;
            this.mnuBulletinsShow.Name = "mnuBulletinsShow";
            this.mnuBulletinsShow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuBulletinsShow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBulletinsShow_ItemClick);
            // 
            // mnuMainHelp
            // 
            this.mnuMainHelp.Caption = "Help";
            this.mnuMainHelp.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuMainHelp.Id = 8;
            this.mnuMainHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAbout),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuContents, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelpCheckUpdate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRevisions),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuLogfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.mnuMainHelp.Name = "mnuMainHelp";
            // 
            // mnuHelpCenter
            // 
            this.mnuHelpCenter.Caption = "Help Center";
            this.mnuHelpCenter.Id = 35;
            this.mnuHelpCenter.Name = "mnuHelpCenter";
            this.mnuHelpCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuHelpCenter_ItemClick);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Caption = "About";
            this.mnuAbout.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuAbout.Id = 5;
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuAbout_ItemClick);
            // 
            // mnuContents
            // 
            this.mnuContents.Caption = "Contents";
            this.mnuContents.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuContents.Id = 9;
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuContents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuContents_ItemClick);
            // 
            // mnuHelpCheckUpdate
            // 
            this.mnuHelpCheckUpdate.Caption = "Check for updates";
            this.mnuHelpCheckUpdate.Id = 26;
            this.mnuHelpCheckUpdate.Name = "mnuHelpCheckUpdate";
            this.mnuHelpCheckUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuHelpCheckUpdate_ItemClick);
            // 
            // mnuRevisions
            // 
            this.mnuRevisions.Caption = "Release notes";
            this.mnuRevisions.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuRevisions.Id = 14;
            this.mnuRevisions.Name = "mnuRevisions";
            this.mnuRevisions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRevisions_ItemClick);
            // 
            // mnuLogfile
            // 
            this.mnuLogfile.Caption = "Log file";
            this.mnuLogfile.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuLogfile.Id = 10;
            this.mnuLogfile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuShowLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFindLog),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDebug)});
            this.mnuLogfile.Name = "mnuLogfile";
            this.mnuLogfile.Popup += new System.EventHandler(this.mnuLogfile_Popup);
            // 
            // mnuShowLog
            // 
            this.mnuShowLog.Caption = "Show log..";
            this.mnuShowLog.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuShowLog.Id = 11;
            this.mnuShowLog.Name = "mnuShowLog";
            this.mnuShowLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuShowLog_ItemClick);
            // 
            // mnuFindLog
            // 
            this.mnuFindLog.Caption = "Find log file..";
            this.mnuFindLog.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuFindLog.Id = 12;
            this.mnuFindLog.Name = "mnuFindLog";
            this.mnuFindLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFindLog_ItemClick);
            // 
            // mnuDebug
            // 
            this.mnuDebug.Caption = "Full logging (debug)";
            this.mnuDebug.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuDebug.Id = 13;
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.CheckedChanged += mnuDebug_CheckedChanged;
            this.mnuDebug.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDebug_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Clear bulletin cache";
            this.barButtonItem1.Id = 27;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barConnectionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barConnectionStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusLine)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barConnectionGlyph
            // 
            this.barConnectionGlyph.Id = 31;
            this.barConnectionGlyph.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barConnectionGlyph.ImageOptions.Image")));
            this.barConnectionGlyph.Name = "barConnectionGlyph";
            // 
            // barConnectionStatus
            // 
            this.barConnectionStatus.Caption = "barConnection";
            this.barConnectionStatus.Id = 22;
            this.barConnectionStatus.Name = "barConnectionStatus";
            this.barConnectionStatus.Size = new System.Drawing.Size(150, 0);
            this.barConnectionStatus.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barConnectionStatus.Width = 150;
            // 
            // barStatusLine
            // 
            this.barStatusLine.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barStatusLine.Caption = "barStatus";
            this.barStatusLine.Id = 21;
            this.barStatusLine.Name = "barStatusLine";
            this.barStatusLine.Size = new System.Drawing.Size(300, 0);
            this.barStatusLine.Width = 300;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1030, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 826);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1030, 30);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 795);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1030, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 795);
            // 
            // mnuActivate
            // 
            this.mnuActivate.Caption = "Activate..";
            this.mnuActivate.CategoryGuid = new System.Guid("8669e52d-8105-4cfd-866f-90ed281ab833");
            this.mnuActivate.Id = 2;
            this.mnuActivate.Name = "mnuActivate";
            this.mnuActivate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.mnuActivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuActivate_ItemClick);
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 103);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(1030, 723);
            this.xtraTabControl1.TabIndex = 4;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.ucInstallMgr1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1028, 693);
            this.xtraTabPage1.Text = "Install software";
            // 
            // ucInstallMgr1
            // 
            this.ucInstallMgr1.Config = null;
            this.ucInstallMgr1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucInstallMgr1.HighlightedRowHandle = int.MinValue;
            this.ucInstallMgr1.HighlightedRowHandle2 = int.MinValue;
            this.ucInstallMgr1.Location = new System.Drawing.Point(0, 0);
            this.ucInstallMgr1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.ucInstallMgr1.Name = "ucInstallMgr1";
            this.ucInstallMgr1.PressedRowHandle = int.MinValue;
            this.ucInstallMgr1.PressedRowHandle2 = int.MinValue;
            this.ucInstallMgr1.Protection = null;
            this.ucInstallMgr1.Size = new System.Drawing.Size(1028, 693);
            this.ucInstallMgr1.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ucProductKeyMgr1);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1028, 693);
            this.xtraTabPage2.Text = "Activation and keys";
            // 
            // ucProductKeyMgr1
            // 
            this.ucProductKeyMgr1.Config = null;
            this.ucProductKeyMgr1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucProductKeyMgr1.HighlightedRowHandle = int.MinValue;
            this.ucProductKeyMgr1.HighlightedRowHandle2 = int.MinValue;
            this.ucProductKeyMgr1.Location = new System.Drawing.Point(0, 0);
            this.ucProductKeyMgr1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.ucProductKeyMgr1.Name = "ucProductKeyMgr1";
            this.ucProductKeyMgr1.PressedRowHandle = int.MinValue;
            this.ucProductKeyMgr1.PressedRowHandle2 = int.MinValue;
            this.ucProductKeyMgr1.Protection = null;
            this.ucProductKeyMgr1.Size = new System.Drawing.Size(1028, 693);
            this.ucProductKeyMgr1.TabIndex = 0;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.listView1);
            this.xtraTabPage3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1028, 693);
            this.xtraTabPage3.Text = "Applications";
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.LargeImageList = this.BigIcons;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1028, 693);
            this.listView1.SmallImageList = this.SmallIcons;
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // BigIcons
            // 
            this.BigIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("BigIcons.ImageStream")));
            this.BigIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.BigIcons.Images.SetKeyName(0, "BDIcon48x48.bmp");
            // 
            // SmallIcons
            // 
            this.SmallIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SmallIcons.ImageStream")));
            this.SmallIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.SmallIcons.Images.SetKeyName(0, "BDIcon8x8.bmp");
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.pictureBox1);
            this.panelControl1.Controls.Add(this.labBulletinClick);
            this.panelControl1.Controls.Add(this.labNew);
            this.panelControl1.Controls.Add(this.btnNext);
            this.panelControl1.Controls.Add(this.btnPrev);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 31);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1030, 72);
            this.panelControl1.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(899, -1);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(129, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // labBulletinClick
            // 
            this.labBulletinClick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labBulletinClick.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labBulletinClick.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labBulletinClick.Appearance.Options.UseFont = true;
            this.labBulletinClick.Appearance.Options.UseForeColor = true;
            this.labBulletinClick.AutoEllipsis = true;
            this.labBulletinClick.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labBulletinClick.Location = new System.Drawing.Point(176, 8);
            this.labBulletinClick.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labBulletinClick.Name = "labBulletinClick";
            this.labBulletinClick.Size = new System.Drawing.Size(721, 56);
            this.labBulletinClick.TabIndex = 5;
            this.labBulletinClick.Text = "Click here for \"New message\"";
            this.labBulletinClick.Click += new System.EventHandler(this.labBulletinClick_Click);
            // 
            // labNew
            // 
            this.labNew.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labNew.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labNew.Appearance.Options.UseFont = true;
            this.labNew.Appearance.Options.UseForeColor = true;
            this.labNew.Location = new System.Drawing.Point(125, 24);
            this.labNew.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labNew.Name = "labNew";
            this.labNew.Size = new System.Drawing.Size(49, 25);
            this.labNew.TabIndex = 4;
            this.labNew.Text = "New!";
            // 
            // btnNext
            // 
            this.btnNext.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.ImageOptions.Image")));
            this.btnNext.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNext.Location = new System.Drawing.Point(65, 8);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(54, 56);
            this.btnNext.TabIndex = 3;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.ImageOptions.Image")));
            this.btnPrev.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPrev.Location = new System.Drawing.Point(7, 8);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(54, 56);
            this.btnPrev.TabIndex = 2;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Office 2016 Colorful";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "InternetDisconnected_16x16.png");
            this.imageList1.Images.SetKeyName(1, "InternetConnected_16x16.png");
            this.imageList1.Images.SetKeyName(2, "SendingData_16x16.png");
            this.imageList1.Images.SetKeyName(3, "SuccessfulResponse_16x16.png");
            this.imageList1.Images.SetKeyName(4, "CommunicationError_16x16.png");
            // 
            // frmMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 856);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.Name = "frmMainForm";
            this.Text = "Blaster\'s Desktop";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainForm_FormClosing);
            this.Load += new System.EventHandler(this.frmMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem mnuOptions;
        private DevExpress.XtraBars.BarButtonItem mnuActivate;
        private DevExpress.XtraBars.BarButtonItem mnuAbout;
        private DevExpress.XtraBars.BarSubItem mnuMainActions;
        private DevExpress.XtraBars.BarSubItem mnuMainHelp;
        private DevExpress.XtraBars.BarButtonItem mnuContents;
        private DevExpress.XtraBars.BarSubItem mnuLogfile;
        private DevExpress.XtraBars.BarButtonItem mnuShowLog;
        private DevExpress.XtraBars.BarButtonItem mnuFindLog;
        private DevExpress.XtraBars.BarSubItem mnuMainEdit;
        private DevExpress.XtraBars.BarButtonItem mnuRevisions;
        private DevExpress.XtraBars.BarCheckItem mnuDebug;
        private DevExpress.XtraBars.BarButtonItem mnuClose;
        private DevExpress.XtraBars.BarButtonItem menuEditProfile;
        private DevExpress.XtraBars.BarButtonItem menuBulletinsAdmin;
        private DevExpress.XtraBars.BarSubItem menuBulletins;
        private DevExpress.XtraBars.BarButtonItem mnuBulletinsShow;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private Forms.ucInstallMgr ucInstallMgr1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Forms.ucProductKeyMgr ucProductKeyMgr1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList BigIcons;
        private System.Windows.Forms.ImageList SmallIcons;
        private DevExpress.XtraBars.BarStaticItem barStatusLine;
        private DevExpress.XtraBars.BarStaticItem barConnectionStatus;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem mnuTaskResourceUpdate;
        private DevExpress.XtraBars.BarButtonItem mnuTasksCheckSoftware;
        private DevExpress.XtraBars.BarButtonItem mnuTasksCheckBulletins;
        private DevExpress.XtraBars.BarButtonItem mnuHelpCheckUpdate;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labBulletinClick;
        private DevExpress.XtraEditors.LabelControl labNew;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraBars.BarButtonItem mnuTaskSearchSoftware;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem barConnectionGlyph;
        private DevExpress.XtraBars.BarButtonItem mnuHideInTaskTray;
        private DevExpress.XtraBars.BarButtonItem mnuHelpCenter;
    }
}
