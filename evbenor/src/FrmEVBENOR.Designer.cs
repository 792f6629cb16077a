namespace evbenor
{
    partial class FrmEVBENOR
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEVBENOR));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.menuBar = new DevExpress.XtraBars.Bar();
            this.mnuFile = new DevExpress.XtraBars.BarSubItem();
            this.btnOpen = new DevExpress.XtraBars.BarButtonItem();
            this.btnSend = new DevExpress.XtraBars.BarButtonItem();
            this.btnQueryEvbenor = new DevExpress.XtraBars.BarButtonItem();
            this.btnStopComm = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
            this.btnNewRecord = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditRecord = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteRecord = new DevExpress.XtraBars.BarButtonItem();
            this.btnChangeCert = new DevExpress.XtraBars.BarButtonItem();
            this.mnuView = new DevExpress.XtraBars.BarSubItem();
            this.btnGridColumns = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowErrorDescr = new DevExpress.XtraBars.BarButtonItem();
            this.mnuTools = new DevExpress.XtraBars.BarSubItem();
            this.btnOptions = new DevExpress.XtraBars.BarButtonItem();
            this.mnuHelp = new DevExpress.XtraBars.BarSubItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.statusBar1 = new DevExpress.XtraBars.BarStaticItem();
            this.statusBar2 = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.navDocuments = new DevExpress.XtraNavBar.NavBarGroup();
            this.itDocuments = new DevExpress.XtraNavBar.NavBarItem();
            this.navLists = new DevExpress.XtraNavBar.NavBarGroup();
            this.itUserList = new DevExpress.XtraNavBar.NavBarItem();
            this.itDocList = new DevExpress.XtraNavBar.NavBarItem();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Silver;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.menuBar,
            this.toolBar,
            this.statusBar});
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusBar1,
            this.statusBar2,
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuTools,
            this.mnuHelp,
            this.btnHelp,
            this.btnAbout,
            this.btnOpen,
            this.btnClose,
            this.btnSend,
            this.btnNewRecord,
            this.btnEditRecord,
            this.btnDeleteRecord,
            this.btnGridColumns,
            this.btnOptions,
            this.btnShowErrorDescr,
            this.btnStopComm,
            this.btnQueryEvbenor,
            this.btnChangeCert});
            this.barManager.MainMenu = this.menuBar;
            this.barManager.MaxItemId = 22;
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.statusBar;
            this.barManager.ToolTipController = this.toolTipController;
            // 
            // menuBar
            // 
            this.menuBar.BarName = "Menu";
            this.menuBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.menuBar.DockCol = 0;
            this.menuBar.DockRow = 0;
            this.menuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.menuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelp)});
            this.menuBar.OptionsBar.AllowQuickCustomization = false;
            this.menuBar.OptionsBar.DisableClose = true;
            this.menuBar.OptionsBar.DisableCustomization = true;
            this.menuBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.menuBar, "menuBar");
            // 
            // mnuFile
            // 
            resources.ApplyResources(this.mnuFile, "mnuFile");
            this.mnuFile.Id = 2;
            this.mnuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSend),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnQueryEvbenor),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStopComm),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClose, true)});
            this.mnuFile.Name = "mnuFile";
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Enabled = false;
            this.btnOpen.Id = 9;
            this.btnOpen.ImageIndex = 5;
            this.btnOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.Enabled = false;
            this.btnSend.Id = 11;
            this.btnSend.ImageIndex = 6;
            this.btnSend.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.btnSend.Name = "btnSend";
            this.btnSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSend_ItemClick);
            // 
            // btnQueryEvbenor
            // 
            resources.ApplyResources(this.btnQueryEvbenor, "btnQueryEvbenor");
            this.btnQueryEvbenor.Enabled = false;
            this.btnQueryEvbenor.Id = 20;
            this.btnQueryEvbenor.ImageIndex = 12;
            this.btnQueryEvbenor.Name = "btnQueryEvbenor";
            this.btnQueryEvbenor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQueryEvbenor_ItemClick);
            // 
            // btnStopComm
            // 
            resources.ApplyResources(this.btnStopComm, "btnStopComm");
            this.btnStopComm.Enabled = false;
            this.btnStopComm.Id = 19;
            this.btnStopComm.ImageIndex = 11;
            this.btnStopComm.Name = "btnStopComm";
            this.btnStopComm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStopComm_ItemClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Id = 10;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // mnuEdit
            // 
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Id = 3;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewRecord),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditRecord),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteRecord, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnChangeCert, true)});
            this.mnuEdit.Name = "mnuEdit";
            // 
            // btnNewRecord
            // 
            resources.ApplyResources(this.btnNewRecord, "btnNewRecord");
            this.btnNewRecord.Enabled = false;
            this.btnNewRecord.Id = 12;
            this.btnNewRecord.ImageIndex = 0;
            this.btnNewRecord.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.btnNewRecord.Name = "btnNewRecord";
            this.btnNewRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewRecord_ItemClick);
            // 
            // btnEditRecord
            // 
            resources.ApplyResources(this.btnEditRecord, "btnEditRecord");
            this.btnEditRecord.Enabled = false;
            this.btnEditRecord.Id = 13;
            this.btnEditRecord.ImageIndex = 1;
            this.btnEditRecord.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.btnEditRecord.Name = "btnEditRecord";
            this.btnEditRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditRecord_ItemClick);
            // 
            // btnDeleteRecord
            // 
            resources.ApplyResources(this.btnDeleteRecord, "btnDeleteRecord");
            this.btnDeleteRecord.Enabled = false;
            this.btnDeleteRecord.Id = 14;
            this.btnDeleteRecord.ImageIndex = 2;
            this.btnDeleteRecord.Name = "btnDeleteRecord";
            this.btnDeleteRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteRecord_ItemClick);
            // 
            // btnChangeCert
            // 
            resources.ApplyResources(this.btnChangeCert, "btnChangeCert");
            this.btnChangeCert.Enabled = false;
            this.btnChangeCert.Id = 21;
            this.btnChangeCert.Name = "btnChangeCert";
            this.btnChangeCert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnChangeCert_ItemClick);
            // 
            // mnuView
            // 
            resources.ApplyResources(this.mnuView, "mnuView");
            this.mnuView.Id = 4;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGridColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowErrorDescr)});
            this.mnuView.Name = "mnuView";
            // 
            // btnGridColumns
            // 
            resources.ApplyResources(this.btnGridColumns, "btnGridColumns");
            this.btnGridColumns.Enabled = false;
            this.btnGridColumns.Id = 15;
            this.btnGridColumns.Name = "btnGridColumns";
            this.btnGridColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGridColumns_ItemClick);
            // 
            // btnShowErrorDescr
            // 
            resources.ApplyResources(this.btnShowErrorDescr, "btnShowErrorDescr");
            this.btnShowErrorDescr.Id = 17;
            this.btnShowErrorDescr.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F3);
            this.btnShowErrorDescr.Name = "btnShowErrorDescr";
            this.btnShowErrorDescr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowErrorDescr_ItemClick);
            // 
            // mnuTools
            // 
            resources.ApplyResources(this.mnuTools, "mnuTools");
            this.mnuTools.Id = 5;
            this.mnuTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOptions)});
            this.mnuTools.Name = "mnuTools";
            // 
            // btnOptions
            // 
            resources.ApplyResources(this.btnOptions, "btnOptions");
            this.btnOptions.Id = 16;
            this.btnOptions.ImageIndex = 7;
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOptions_ItemClick);
            // 
            // mnuHelp
            // 
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Id = 6;
            this.mnuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAbout, true)});
            this.mnuHelp.Name = "mnuHelp";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Id = 7;
            this.btnHelp.ImageIndex = 4;
            this.btnHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // btnAbout
            // 
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.Id = 8;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
            // 
            // toolBar
            // 
            this.toolBar.BarName = "Tool Bar";
            this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 1;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSend),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnQueryEvbenor),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStopComm),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewRecord, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEditRecord),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteRecord),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableClose = true;
            this.toolBar.OptionsBar.DisableCustomization = true;
            resources.ApplyResources(this.toolBar, "toolBar");
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status Bar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBar1),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBar2)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableClose = true;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.DrawSizeGrip = true;
            this.statusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.statusBar, "statusBar");
            // 
            // statusBar1
            // 
            this.statusBar1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.statusBar1.Id = 0;
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.TextAlignment = System.Drawing.StringAlignment.Near;
            resources.ApplyResources(this.statusBar1, "statusBar1");
            // 
            // statusBar2
            // 
            this.statusBar2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Content;
            this.statusBar2.Id = 1;
            this.statusBar2.Name = "statusBar2";
            this.statusBar2.TextAlignment = System.Drawing.StringAlignment.Near;
            resources.ApplyResources(this.statusBar2, "statusBar2");
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PaintStyleName = "WindowsXP";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // toolTipController
            // 
            this.toolTipController.ShowBeak = true;
            this.toolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController_BeforeShow);
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.navDocuments;
            this.navBar.ContentButtonHint = null;
            resources.ApplyResources(this.navBar, "navBar");
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navDocuments,
            this.navLists});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.itDocuments,
            this.itDocList,
            this.itUserList});
            this.navBar.LargeImages = this.imageList;
            this.navBar.Name = "navBar";
            this.navBar.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navBar.SmallImages = this.imageList;
            this.navBar.ToolTipController = this.toolTipController;
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XP2ViewInfoRegistrator();
            // 
            // navDocuments
            // 
            resources.ApplyResources(this.navDocuments, "navDocuments");
            this.navDocuments.Expanded = true;
            this.navDocuments.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.itDocuments)});
            this.navDocuments.Name = "navDocuments";
            // 
            // itDocuments
            // 
            this.itDocuments.CanDrag = false;
            resources.ApplyResources(this.itDocuments, "itDocuments");
            this.itDocuments.Name = "itDocuments";
            this.itDocuments.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.itDocuments_LinkClicked);
            // 
            // navLists
            // 
            resources.ApplyResources(this.navLists, "navLists");
            this.navLists.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.itUserList),
            new DevExpress.XtraNavBar.NavBarItemLink(this.itDocList)});
            this.navLists.Name = "navLists";
            // 
            // itUserList
            // 
            this.itUserList.CanDrag = false;
            resources.ApplyResources(this.itUserList, "itUserList");
            this.itUserList.Name = "itUserList";
            this.itUserList.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.itUserList_LinkClicked);
            // 
            // itDocList
            // 
            this.itDocList.CanDrag = false;
            resources.ApplyResources(this.itDocList, "itDocList");
            this.itDocList.Name = "itDocList";
            this.itDocList.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.itDocList_LinkClicked);
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.defaultLookAndFeel.LookAndFeel.UseWindowsXPTheme = true;
            // 
            // FrmEVBENOR
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "FrmEVBENOR";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmEVBENOR_Closing);
            this.Load += new System.EventHandler(this.FrmEVBENOR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
