namespace ImageSpec
{
    partial class FormUserControl
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnOpenCloseCamera = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnOpen = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnDark = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnWhiteCalib = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnPreview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnCamera = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnStop = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barItemOpen = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnImportWave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnImportWhite = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnCameraConfig = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnExportConfig = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItemExportPic = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem5 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.btnWizard = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemLan = new DevExpress.XtraBars.BarSubItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItemSize = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemPos = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemFileName = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.btnRecord = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem6 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem7 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeBlackCalibration = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel5 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel5_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.rdoSync = new System.Windows.Forms.RadioButton();
            this.rdoManual = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOpenLight = new DevExpress.XtraEditors.SimpleButton();
            this.btnCloseLight = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.rdoEnableLight = new System.Windows.Forms.RadioButton();
            this.rdoDisableLight = new System.Windows.Forms.RadioButton();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.radioButtonDarkCurrentEnable = new System.Windows.Forms.RadioButton();
            this.radioButtonDarkCurrentDisable = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButtonAdjustTypeLine = new System.Windows.Forms.RadioButton();
            this.radioButtonAdjustTypeFace = new System.Windows.Forms.RadioButton();
            this.radioButtonAdjustTypeArea = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoWBFactor = new System.Windows.Forms.RadioButton();
            this.nudWBFactor = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoWBRef = new System.Windows.Forms.RadioButton();
            this.btnWhiteFactor = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.btnViewWhiteData = new DevExpress.XtraEditors.SimpleButton();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnGetColorParams = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnSavePixelData = new DevExpress.XtraEditors.SimpleButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd2List = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxDataSmooth = new System.Windows.Forms.ComboBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chxShowCurve = new System.Windows.Forms.CheckBox();
            this.cbxPoint = new System.Windows.Forms.ComboBox();
            this.rdoPixel = new System.Windows.Forms.RadioButton();
            this.rdoRef = new System.Windows.Forms.RadioButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.picturePreview = new ImageSpec.UserControlPicture();
            this.panel9 = new System.Windows.Forms.Panel();
            this.btnPolygonSelect = new System.Windows.Forms.Button();
            this.btnEllipseSelect = new System.Windows.Forms.Button();
            this.btnMoveTool = new System.Windows.Forms.Button();
            this.btnCustomZoom = new System.Windows.Forms.Button();
            this.btnLocationTool = new System.Windows.Forms.Button();
            this.btnRectSelect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtZoom = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.chxGrid = new System.Windows.Forms.CheckBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanel5.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWBFactor)).BeginInit();
            this.flowLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem4,
            this.barSubItemHelp,
            this.barSubItemLan,
            this.btnOpenCloseCamera,
            this.btnOpen,
            this.btnSave,
            this.btnClear,
            this.btnDark,
            this.btnWhiteCalib,
            this.btnPreview,
            this.btnCamera,
            this.btnStop,
            this.barItemOpen,
            this.barItemSave,
            this.btnImportWave,
            this.btnImportWhite,
            this.btnCameraConfig,
            this.btnExportConfig,
            this.barButtonItemExportPic,
            this.barLargeButtonItem1,
            this.barLargeButtonItem2,
            this.barLargeButtonItem3,
            this.barLargeButtonItem4,
            this.barLargeButtonItem5,
            this.btnWizard,
            this.barButtonItemAbout,
            this.barStaticItemSize,
            this.barStaticItemPos,
            this.barStaticItemFileName,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barSubItem3,
            this.barSubItem5,
            this.barSubItem6,
            this.barSubItem7,
            this.btnRecord,
            this.barLargeButtonItem6,
            this.barLargeButtonItem7,
            this.barLargeBlackCalibration,
            this.barStaticItem1,
            this.barToggleSwitchItem1});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 42;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenCloseCamera),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDark),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWhiteCalib),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCamera),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStop)});
            this.bar1.Text = "Tools";
            // 
            // btnOpenCloseCamera
            // 
            this.btnOpenCloseCamera.Caption = "打开相机";
            this.btnOpenCloseCamera.Id = 4;
            this.btnOpenCloseCamera.ImageOptions.Image = global::ImageSpec.Properties.Resources.closed;
            this.btnOpenCloseCamera.Name = "btnOpenCloseCamera";
            this.btnOpenCloseCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenCloseCamera_ItemClick);
            // 
            // btnOpen
            // 
            this.btnOpen.Caption = "打开";
            this.btnOpen.Id = 5;
            this.btnOpen.ImageOptions.Image = global::ImageSpec.Properties.Resources.open_16x161;
            this.btnOpen.ImageOptions.LargeImage = global::ImageSpec.Properties.Resources.open_32x321;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ShowCaptionOnBar = false;
            this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
            // 
            // btnSave
            // 
            this.btnSave.Caption = "保存";
            this.btnSave.Id = 6;
            this.btnSave.ImageOptions.Image = global::ImageSpec.Properties.Resources.save_16x16;
            this.btnSave.ImageOptions.LargeImage = global::ImageSpec.Properties.Resources.save_32x32;
            this.btnSave.Name = "btnSave";
            this.btnSave.ShowCaptionOnBar = false;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClear
            // 
            this.btnClear.Caption = "清空界面";
            this.btnClear.Id = 7;
            this.btnClear.Name = "btnClear";
            this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
            // 
            // btnDark
            // 
            this.btnDark.Caption = "测量暗电流";
            this.btnDark.Id = 8;
            this.btnDark.Name = "btnDark";
            this.btnDark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDark_ItemClick);
            // 
            // btnWhiteCalib
            // 
            this.btnWhiteCalib.Caption = "白平衡校准";
            this.btnWhiteCalib.Id = 9;
            this.btnWhiteCalib.Name = "btnWhiteCalib";
            this.btnWhiteCalib.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWhiteCalib_ItemClick);
            // 
            // btnPreview
            // 
            this.btnPreview.Caption = "预览";
            this.btnPreview.Id = 10;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ItemClick);
            // 
            // btnCamera
            // 
            this.btnCamera.Caption = "测量";
            this.btnCamera.Id = 11;
            this.btnCamera.Name = "btnCamera";
            this.btnCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCamera_ItemClick);
            // 
            // btnStop
            // 
            this.btnStop.Caption = "停止";
            this.btnStop.Id = 12;
            this.btnStop.Name = "btnStop";
            this.btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStop_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLan)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "文件";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImportWave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImportWhite),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCameraConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExportPic)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barItemOpen
            // 
            this.barItemOpen.Caption = "打开";
            this.barItemOpen.Id = 13;
            this.barItemOpen.Name = "barItemOpen";
            this.barItemOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemOpen_ItemClick);
            // 
            // barItemSave
            // 
            this.barItemSave.Caption = "保存";
            this.barItemSave.Id = 14;
            this.barItemSave.Name = "barItemSave";
            this.barItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSave_ItemClick);
            // 
            // btnImportWave
            // 
            this.btnImportWave.Caption = "导入配置";
            this.btnImportWave.Id = 15;
            this.btnImportWave.Name = "btnImportWave";
            this.btnImportWave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportWave_ItemClick);
            // 
            // btnImportWhite
            // 
            this.btnImportWhite.Caption = "导入白板数据";
            this.btnImportWhite.Id = 16;
            this.btnImportWhite.Name = "btnImportWhite";
            this.btnImportWhite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportWhite_ItemClick);
            // 
            // btnCameraConfig
            // 
            this.btnCameraConfig.Caption = "导入相机配置";
            this.btnCameraConfig.Id = 17;
            this.btnCameraConfig.Name = "btnCameraConfig";
            this.btnCameraConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCameraConfig_ItemClick);
            // 
            // btnExportConfig
            // 
            this.btnExportConfig.Caption = "导出配置";
            this.btnExportConfig.Id = 18;
            this.btnExportConfig.Name = "btnExportConfig";
            this.btnExportConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportConfig_ItemClick);
            // 
            // barButtonItemExportPic
            // 
            this.barButtonItemExportPic.Caption = "导出图片";
            this.barButtonItemExportPic.Id = 19;
            this.barButtonItemExportPic.Name = "barButtonItemExportPic";
            this.barButtonItemExportPic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExportPic_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "设置";
            this.barSubItem4.Id = 1;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWizard)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "相机设置";
            this.barLargeButtonItem1.Id = 20;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "电机设置";
            this.barLargeButtonItem2.Id = 21;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
            // 
            // barLargeButtonItem3
            // 
            this.barLargeButtonItem3.Caption = "镜头设置";
            this.barLargeButtonItem3.Id = 22;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            // 
            // barLargeButtonItem4
            // 
            this.barLargeButtonItem4.Caption = "光源设置";
            this.barLargeButtonItem4.Id = 23;
            this.barLargeButtonItem4.Name = "barLargeButtonItem4";
            this.barLargeButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem4_ItemClick);
            // 
            // barLargeButtonItem5
            // 
            this.barLargeButtonItem5.Caption = "校准设置";
            this.barLargeButtonItem5.Id = 24;
            this.barLargeButtonItem5.Name = "barLargeButtonItem5";
            this.barLargeButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem5_ItemClick);
            // 
            // btnWizard
            // 
            this.btnWizard.Caption = "配置向导";
            this.btnWizard.Id = 25;
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWizard_ItemClick);
            // 
            // barSubItemHelp
            // 
            this.barSubItemHelp.Caption = "帮助";
            this.barSubItemHelp.Id = 2;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAbout)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barButtonItemAbout
            // 
            this.barButtonItemAbout.Caption = "关于";
            this.barButtonItemAbout.Id = 26;
            this.barButtonItemAbout.Name = "barButtonItemAbout";
            this.barButtonItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAbout_ItemClick);
            // 
            // barSubItemLan
            // 
            this.barSubItemLan.Caption = "语言";
            this.barSubItemLan.Id = 3;
            this.barSubItemLan.Name = "barSubItemLan";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemPos),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemFileName)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItemSize
            // 
            this.barStaticItemSize.Caption = "选择区域左上角:-- 矩形尺寸:--";
            this.barStaticItemSize.Id = 27;
            this.barStaticItemSize.Name = "barStaticItemSize";
            // 
            // barStaticItemPos
            // 
            this.barStaticItemPos.Caption = "当前位置:--";
            this.barStaticItemPos.Id = 28;
            this.barStaticItemPos.Name = "barStaticItemPos";
            // 
            // barStaticItemFileName
            // 
            this.barStaticItemFileName.Caption = "文件";
            this.barStaticItemFileName.Id = 29;
            this.barStaticItemFileName.Name = "barStaticItemFileName";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 30;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 31;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Id = 32;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barSubItem5
            // 
            this.barSubItem5.Id = 33;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barSubItem6
            // 
            this.barSubItem6.Id = 34;
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barSubItem7
            // 
            this.barSubItem7.Id = 35;
            this.barSubItem7.Name = "barSubItem7";
            // 
            // btnRecord
            // 
            this.btnRecord.Id = 36;
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRecord_ItemClick);
            // 
            // barLargeButtonItem6
            // 
            this.barLargeButtonItem6.Id = 37;
            this.barLargeButtonItem6.Name = "barLargeButtonItem6";
            // 
            // barLargeButtonItem7
            // 
            this.barLargeButtonItem7.Id = 38;
            this.barLargeButtonItem7.Name = "barLargeButtonItem7";
            // 
            // barLargeBlackCalibration
            // 
            this.barLargeBlackCalibration.Id = 39;
            this.barLargeBlackCalibration.Name = "barLargeBlackCalibration";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = 40;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Id = 41;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.dockPanel2});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip"});
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanel5;
            this.panelContainer1.Controls.Add(this.dockPanel5);
            this.panelContainer1.Controls.Add(this.dockPanel1);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.ID = new System.Guid("6f0c2a52-3b8e-4b35-9d52-0a7f6d3c1e01");
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(377, 200);
            this.panelContainer1.Size = new System.Drawing.Size(377, 689);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanel5
            // 
            this.dockPanel5.Controls.Add(this.dockPanel5_Container);
            this.dockPanel5.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel5.ID = new System.Guid("6f0c2a52-3b8e-4b35-9d52-0a7f6d3c1e02");
            this.dockPanel5.Name = "dockPanel5";
            this.dockPanel5.OriginalSize = new System.Drawing.Size(368, 638);
            this.dockPanel5.Text = "常用设置";
            // 
            // dockPanel5_Container
            // 
            this.dockPanel5_Container.Name = "dockPanel5_Container";
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel1.ID = new System.Guid("6f0c2a52-3b8e-4b35-9d52-0a7f6d3c1e03");
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(368, 638);
            this.dockPanel1.Text = "详细设置";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.xtraTabControl1);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 12F);
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "相机";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Text = "电机";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Text = "镜头";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel3);
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel2);
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Text = "光源";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.rdoSync);
            this.flowLayoutPanel3.Controls.Add(this.rdoManual);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(22, 147);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(318, 82);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Text = "光源亮灭方式:";
            // 
            // rdoSync
            // 
            this.rdoSync.AutoSize = true;
            this.rdoSync.Checked = true;
            this.rdoSync.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoSync.Name = "rdoSync";
            this.rdoSync.TabStop = true;
            this.rdoSync.Text = "与测量同步";
            this.rdoSync.UseVisualStyleBackColor = true;
            this.rdoSync.CheckedChanged += new System.EventHandler(this.rdoSync_CheckedChanged);
            // 
            // rdoManual
            // 
            this.rdoManual.AutoSize = true;
            this.rdoManual.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoManual.Name = "rdoManual";
            this.rdoManual.Text = "手动控制";
            this.rdoManual.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.btnOpenLight);
            this.flowLayoutPanel2.Controls.Add(this.btnCloseLight);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(22, 77);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(316, 64);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.Name = "label3";
            this.label3.Text = "光源手动控制:";
            // 
            // btnOpenLight
            // 
            this.btnOpenLight.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnOpenLight.Appearance.Options.UseFont = true;
            this.btnOpenLight.Name = "btnOpenLight";
            this.btnOpenLight.Size = new System.Drawing.Size(62, 27);
            this.btnOpenLight.Text = "打开";
            this.btnOpenLight.Click += new System.EventHandler(this.btnOpenLight_Click);
            // 
            // btnCloseLight
            // 
            this.btnCloseLight.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnCloseLight.Appearance.Options.UseFont = true;
            this.btnCloseLight.Name = "btnCloseLight";
            this.btnCloseLight.Size = new System.Drawing.Size(62, 27);
            this.btnCloseLight.Text = "关闭";
            this.btnCloseLight.Click += new System.EventHandler(this.btnCloseLight_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.rdoEnableLight);
            this.flowLayoutPanel1.Controls.Add(this.rdoDisableLight);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(22, 11);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(318, 54);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Text = "是否启用光源:";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // rdoEnableLight
            // 
            this.rdoEnableLight.AutoSize = true;
            this.rdoEnableLight.Checked = true;
            this.rdoEnableLight.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoEnableLight.Name = "rdoEnableLight";
            this.rdoEnableLight.TabStop = true;
            this.rdoEnableLight.Text = "启用";
            this.rdoEnableLight.UseVisualStyleBackColor = true;
            this.rdoEnableLight.CheckedChanged += new System.EventHandler(this.rdoEnableLight_CheckedChanged);
            // 
            // rdoDisableLight
            // 
            this.rdoDisableLight.AutoSize = true;
            this.rdoDisableLight.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoDisableLight.Name = "rdoDisableLight";
            this.rdoDisableLight.Text = "不启用";
            this.rdoDisableLight.UseVisualStyleBackColor = true;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.flowLayoutPanel9);
            this.xtraTabPage5.Controls.Add(this.groupBox2);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Text = "校准设置";
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.AutoSize = true;
            this.flowLayoutPanel9.Controls.Add(this.label8);
            this.flowLayoutPanel9.Controls.Add(this.radioButtonDarkCurrentEnable);
            this.flowLayoutPanel9.Controls.Add(this.radioButtonDarkCurrentDisable);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(9, 440);
            this.flowLayoutPanel9.MinimumSize = new System.Drawing.Size(300, 40);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.label8.Name = "label8";
            this.label8.Text = "是否扣除暗电流";
            // 
            // radioButtonDarkCurrentEnable
            // 
            this.radioButtonDarkCurrentEnable.AutoSize = true;
            this.radioButtonDarkCurrentEnable.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonDarkCurrentEnable.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonDarkCurrentEnable.Name = "radioButtonDarkCurrentEnable";
            this.radioButtonDarkCurrentEnable.Text = "是";
            this.radioButtonDarkCurrentEnable.UseVisualStyleBackColor = true;
            this.radioButtonDarkCurrentEnable.CheckedChanged += new System.EventHandler(this.radioButtonDarkCurrentEnable_CheckedChanged);
            // 
            // radioButtonDarkCurrentDisable
            // 
            this.radioButtonDarkCurrentDisable.AutoSize = true;
            this.radioButtonDarkCurrentDisable.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonDarkCurrentDisable.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonDarkCurrentDisable.Name = "radioButtonDarkCurrentDisable";
            this.radioButtonDarkCurrentDisable.Text = "否";
            this.radioButtonDarkCurrentDisable.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanel8);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox2.Location = new System.Drawing.Point(5, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(352, 420);
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "白平衡设置";
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel8.Controls.Add(this.label10);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeLine);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeFace);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeArea);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(3, 156);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(346, 254);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(324, 19);
            this.label10.Text = "校准方式";
            // 
            // radioButtonAdjustTypeLine
            // 
            this.radioButtonAdjustTypeLine.Checked = true;
            this.radioButtonAdjustTypeLine.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeLine.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeLine.Name = "radioButtonAdjustTypeLine";
            this.radioButtonAdjustTypeLine.Size = new System.Drawing.Size(314, 51);
            this.radioButtonAdjustTypeLine.TabStop = true;
            this.radioButtonAdjustTypeLine.Text = "线校准（适用于线扫描方式）";
            this.radioButtonAdjustTypeLine.UseVisualStyleBackColor = true;
            this.radioButtonAdjustTypeLine.CheckedChanged += new System.EventHandler(this.radioButtonAdjustTypeLine_CheckedChanged);
            // 
            // radioButtonAdjustTypeFace
            // 
            this.radioButtonAdjustTypeFace.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeFace.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeFace.Name = "radioButtonAdjustTypeFace";
            this.radioButtonAdjustTypeFace.Size = new System.Drawing.Size(314, 52);
            this.radioButtonAdjustTypeFace.Text = "面校准（适用于透射模式或者面扫描且整个视场都是校准板）";
            this.radioButtonAdjustTypeFace.UseVisualStyleBackColor = true;
            this.radioButtonAdjustTypeFace.CheckedChanged += new System.EventHandler(this.radioButtonAdjustTypeLine_CheckedChanged);
            // 
            // radioButtonAdjustTypeArea
            // 
            this.radioButtonAdjustTypeArea.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeArea.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeArea.Name = "radioButtonAdjustTypeArea";
            this.radioButtonAdjustTypeArea.Size = new System.Drawing.Size(314, 56);
            this.radioButtonAdjustTypeArea.Text = "区域选择白板校准（适用于整个视场内有一小区域校准板）";
            this.radioButtonAdjustTypeArea.UseVisualStyleBackColor = true;
            this.radioButtonAdjustTypeArea.CheckedChanged += new System.EventHandler(this.radioButtonAdjustTypeLine_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.flowLayoutPanel6);
            this.panel4.Controls.Add(this.flowLayoutPanel7);
            this.panel4.Controls.Add(this.flowLayoutPanel5);
            this.panel4.Location = new System.Drawing.Point(3, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(346, 133);
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.rdoWBFactor);
            this.flowLayoutPanel6.Controls.Add(this.nudWBFactor);
            this.flowLayoutPanel6.Controls.Add(this.label5);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 39);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(339, 43);
            // 
            // rdoWBFactor
            // 
            this.rdoWBFactor.AutoSize = true;
            this.rdoWBFactor.Checked = true;
            this.rdoWBFactor.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.rdoWBFactor.Name = "rdoWBFactor";
            this.rdoWBFactor.TabStop = true;
            this.rdoWBFactor.Text = "反射率系数";
            this.rdoWBFactor.UseVisualStyleBackColor = true;
            this.rdoWBFactor.CheckedChanged += new System.EventHandler(this.rdoWBFactor_CheckedChanged);
            // 
            // nudWBFactor
            // 
            this.nudWBFactor.DecimalPlaces = 2;
            this.nudWBFactor.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.nudWBFactor.Name = "nudWBFactor";
            this.nudWBFactor.Size = new System.Drawing.Size(65, 26);
            this.nudWBFactor.ValueChanged += new System.EventHandler(this.nudWBFactor_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Margin = new System.Windows.Forms.Padding(3, 11, 3, 11);
            this.label5.Name = "label5";
            this.label5.Text = "%";
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.rdoWBRef);
            this.flowLayoutPanel7.Controls.Add(this.btnWhiteFactor);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 86);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(338, 39);
            // 
            // rdoWBRef
            // 
            this.rdoWBRef.AutoSize = true;
            this.rdoWBRef.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.rdoWBRef.Name = "rdoWBRef";
            this.rdoWBRef.Text = "从文件导入";
            this.rdoWBRef.UseVisualStyleBackColor = true;
            this.rdoWBRef.CheckedChanged += new System.EventHandler(this.rdoWBRef_CheckedChanged);
            // 
            // btnWhiteFactor
            // 
            this.btnWhiteFactor.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnWhiteFactor.Appearance.Options.UseFont = true;
            this.btnWhiteFactor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnWhiteFactor.Name = "btnWhiteFactor";
            this.btnWhiteFactor.Size = new System.Drawing.Size(72, 26);
            this.btnWhiteFactor.Text = "导入";
            this.btnWhiteFactor.Click += new System.EventHandler(this.btnWhiteFactor_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.AutoSize = true;
            this.flowLayoutPanel5.Controls.Add(this.label6);
            this.flowLayoutPanel5.Controls.Add(this.btnViewWhiteData);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(341, 36);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label6.Name = "label6";
            this.label6.Text = "校准板反射率";
            // 
            // btnViewWhiteData
            // 
            this.btnViewWhiteData.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnViewWhiteData.Appearance.Options.UseFont = true;
            this.btnViewWhiteData.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnViewWhiteData.Name = "btnViewWhiteData";
            this.btnViewWhiteData.Size = new System.Drawing.Size(83, 26);
            this.btnViewWhiteData.Text = "查看曲线";
            this.btnViewWhiteData.Click += new System.EventHandler(this.btnViewWhiteData_Click);
            // 
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel2.ID = new System.Guid("6f0c2a52-3b8e-4b35-9d52-0a7f6d3c1e04");
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.OriginalSize = new System.Drawing.Size(200, 241);
            this.dockPanel2.Size = new System.Drawing.Size(800, 241);
            this.dockPanel2.Text = "光谱曲线";
            this.dockPanel2.SizeChanged += new System.EventHandler(this.dockPanel2_SizeChanged);
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.chartControl1);
            this.dockPanel2_Container.Controls.Add(this.groupBox1);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(792, 213);
            // 
            // chartControl1
            // 
            this.chartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(498, 213);
            this.chartControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.chartControl1_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel7);
            this.groupBox1.Controls.Add(this.rdoPixel);
            this.groupBox1.Controls.Add(this.rdoRef);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 10F);
            this.groupBox1.Location = new System.Drawing.Point(500, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 211);
            this.groupBox1.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel7.AutoScroll = true;
            this.panel7.Controls.Add(this.panel5);
            this.panel7.Controls.Add(this.panel11);
            this.panel7.Controls.Add(this.panel6);
            this.panel7.Location = new System.Drawing.Point(10, 41);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(276, 164);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnGetColorParams);
            this.panel5.Controls.Add(this.btnClearAdd);
            this.panel5.Controls.Add(this.btnSavePixelData);
            this.panel5.Controls.Add(this.listBox1);
            this.panel5.Controls.Add(this.btnAdd2List);
            this.panel5.Controls.Add(this.btnDel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(259, 156);
            // 
            // btnGetColorParams
            // 
            this.btnGetColorParams.Enabled = false;
            this.btnGetColorParams.Location = new System.Drawing.Point(3, 125);
            this.btnGetColorParams.Name = "btnGetColorParams";
            this.btnGetColorParams.Size = new System.Drawing.Size(113, 26);
            this.btnGetColorParams.Text = "色度参数";
            this.btnGetColorParams.Click += new System.EventHandler(this.btnGetColorParams_Click);
            // 
            // btnClearAdd
            // 
            this.btnClearAdd.Location = new System.Drawing.Point(3, 65);
            this.btnClearAdd.Name = "btnClearAdd";
            this.btnClearAdd.Size = new System.Drawing.Size(113, 26);
            this.btnClearAdd.Text = "清空";
            this.btnClearAdd.Click += new System.EventHandler(this.btnClear_Add);
            // 
            // btnSavePixelData
            // 
            this.btnSavePixelData.Location = new System.Drawing.Point(3, 95);
            this.btnSavePixelData.Name = "btnSavePixelData";
            this.btnSavePixelData.Size = new System.Drawing.Size(113, 26);
            this.btnSavePixelData.Text = "导出信号";
            this.btnSavePixelData.Click += new System.EventHandler(this.btnSavePixelData_Click);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(122, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(119, 143);
            this.listBox1.SelectedValueChanged += new System.EventHandler(this.listBox1_SelectedValueChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRename});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // toolStripMenuItemRename
            // 
            this.toolStripMenuItemRename.Name = "toolStripMenuItemRename";
            this.toolStripMenuItemRename.Text = "重命名";
            this.toolStripMenuItemRename.Click += new System.EventHandler(this.RenameToolStripMenuItem_Click);
            // 
            // btnAdd2List
            // 
            this.btnAdd2List.Location = new System.Drawing.Point(3, 5);
            this.btnAdd2List.Name = "btnAdd2List";
            this.btnAdd2List.Size = new System.Drawing.Size(113, 26);
            this.btnAdd2List.Text = "添加";
            this.btnAdd2List.Click += new System.EventHandler(this.btnAdd2List_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(3, 35);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(113, 26);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.comboBoxDataSmooth);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(259, 38);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 12);
            this.label9.Name = "label9";
            this.label9.Text = "数据平滑";
            // 
            // comboBoxDataSmooth
            // 
            this.comboBoxDataSmooth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataSmooth.Location = new System.Drawing.Point(152, 7);
            this.comboBoxDataSmooth.Name = "comboBoxDataSmooth";
            this.comboBoxDataSmooth.Size = new System.Drawing.Size(97, 24);
            this.comboBoxDataSmooth.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataSmooth_SelectedIndexChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chxShowCurve);
            this.panel6.Controls.Add(this.cbxPoint);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(259, 47);
            // 
            // chxShowCurve
            // 
            this.chxShowCurve.AutoSize = true;
            this.chxShowCurve.Enabled = false;
            this.chxShowCurve.Location = new System.Drawing.Point(5, 10);
            this.chxShowCurve.Name = "chxShowCurve";
            this.chxShowCurve.Text = "实时显示";
            this.chxShowCurve.UseVisualStyleBackColor = true;
            this.chxShowCurve.CheckedChanged += new System.EventHandler(this.chxShowCurve_CheckedChanged);
            // 
            // cbxPoint
            // 
            this.cbxPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPoint.Location = new System.Drawing.Point(152, 7);
            this.cbxPoint.Name = "cbxPoint";
            this.cbxPoint.Size = new System.Drawing.Size(97, 24);
            this.cbxPoint.SelectedIndexChanged += new System.EventHandler(this.cbxPoint_SelectedIndexChanged);
            // 
            // rdoPixel
            // 
            this.rdoPixel.AutoSize = true;
            this.rdoPixel.Checked = true;
            this.rdoPixel.Location = new System.Drawing.Point(14, 16);
            this.rdoPixel.Name = "rdoPixel";
            this.rdoPixel.TabStop = true;
            this.rdoPixel.Text = "原始信号";
            this.rdoPixel.UseVisualStyleBackColor = true;
            this.rdoPixel.CheckedChanged += new System.EventHandler(this.rdoPixel_CheckedChanged);
            // 
            // rdoRef
            // 
            this.rdoRef.AutoSize = true;
            this.rdoRef.Location = new System.Drawing.Point(132, 16);
            this.rdoRef.Name = "rdoRef";
            this.rdoRef.Text = "反射率";
            this.rdoRef.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.picturePreview);
            this.splitContainer1.Panel1.Controls.Add(this.panel9);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl2);
            this.splitContainer1.Size = new System.Drawing.Size(800, 448);
            this.splitContainer1.SplitterDistance = 382;
            // 
            // picturePreview
            // 
            this.picturePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.PictureTool = ImageSpec.PictureTool.Move;
            this.picturePreview.ScrolVisible = true;
            this.picturePreview.ShowGrid = false;
            this.picturePreview.Zoom = 1F;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.btnPolygonSelect);
            this.panel9.Controls.Add(this.btnEllipseSelect);
            this.panel9.Controls.Add(this.btnMoveTool);
            this.panel9.Controls.Add(this.btnCustomZoom);
            this.panel9.Controls.Add(this.btnLocationTool);
            this.panel9.Controls.Add(this.btnRectSelect);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(31, 426);
            // 
            // btnPolygonSelect
            // 
            this.btnPolygonSelect.FlatAppearance.BorderSize = 0;
            this.btnPolygonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPolygonSelect.Location = new System.Drawing.Point(3, 100);
            this.btnPolygonSelect.Name = "btnPolygonSelect";
            this.btnPolygonSelect.Size = new System.Drawing.Size(24, 24);
            this.btnPolygonSelect.Text = "多";
            this.btnPolygonSelect.Click += new System.EventHandler(this.btnPolygonSelect_Click);
            // 
            // btnEllipseSelect
            // 
            this.btnEllipseSelect.FlatAppearance.BorderSize = 0;
            this.btnEllipseSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEllipseSelect.Location = new System.Drawing.Point(3, 70);
            this.btnEllipseSelect.Name = "btnEllipseSelect";
            this.btnEllipseSelect.Size = new System.Drawing.Size(24, 24);
            this.btnEllipseSelect.Text = "椭";
            this.btnEllipseSelect.Click += new System.EventHandler(this.btnEllipseSelect_Click);
            // 
            // btnMoveTool
            // 
            this.btnMoveTool.FlatAppearance.BorderSize = 0;
            this.btnMoveTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveTool.Location = new System.Drawing.Point(3, 6);
            this.btnMoveTool.Name = "btnMoveTool";
            this.btnMoveTool.Size = new System.Drawing.Size(24, 24);
            this.btnMoveTool.Text = "移";
            this.btnMoveTool.Click += new System.EventHandler(this.btnMoveTool_Click);
            // 
            // btnCustomZoom
            // 
            this.btnCustomZoom.Location = new System.Drawing.Point(3, 163);
            this.btnCustomZoom.Name = "btnCustomZoom";
            this.btnCustomZoom.Size = new System.Drawing.Size(24, 24);
            this.btnCustomZoom.Text = "适";
            this.btnCustomZoom.Click += new System.EventHandler(this.btnCustomZoom_Click);
            // 
            // btnLocationTool
            // 
            this.btnLocationTool.FlatAppearance.BorderSize = 0;
            this.btnLocationTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocationTool.Location = new System.Drawing.Point(3, 131);
            this.btnLocationTool.Name = "btnLocationTool";
            this.btnLocationTool.Size = new System.Drawing.Size(24, 24);
            this.btnLocationTool.Text = "点";
            this.btnLocationTool.Click += new System.EventHandler(this.btnLocationTool_Click);
            // 
            // btnRectSelect
            // 
            this.btnRectSelect.FlatAppearance.BorderSize = 0;
            this.btnRectSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRectSelect.Location = new System.Drawing.Point(3, 40);
            this.btnRectSelect.Name = "btnRectSelect";
            this.btnRectSelect.Size = new System.Drawing.Size(24, 24);
            this.btnRectSelect.Text = "矩";
            this.btnRectSelect.Click += new System.EventHandler(this.btnRectSelect_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtZoom);
            this.panel1.Controls.Add(this.flowLayoutPanel10);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(382, 22);
            // 
            // txtZoom
            // 
            this.txtZoom.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtZoom.Name = "txtZoom";
            this.txtZoom.Size = new System.Drawing.Size(65, 23);
            this.txtZoom.Text = "100%";
            this.txtZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZoom_KeyDown);
            this.txtZoom.Leave += new System.EventHandler(this.txtZoom_Leave);
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.label1);
            this.flowLayoutPanel10.Controls.Add(this.chxGrid);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(285, 22);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Margin = new System.Windows.Forms.Padding(33, 5, 3, 5);
            this.label1.Name = "label1";
            this.label1.Text = "实际采集图像";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // chxGrid
            // 
            this.chxGrid.AutoSize = true;
            this.chxGrid.Name = "chxGrid";
            this.chxGrid.Text = "显示网格";
            this.chxGrid.UseVisualStyleBackColor = true;
            this.chxGrid.CheckedChanged += new System.EventHandler(this.chxGrid_CheckedChanged);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Text = "预览图像";
            // 
            // panel8
            // 
            this.panel8.Name = "panel8";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // toolStripMenuItem
            // 
            this.toolStripMenuItem.Name = "toolStripMenuItem";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1177, 787);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormUserControl";
            this.Text = "FigSpec";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormUserControl_FormClosed);
            this.Load += new System.EventHandler(this.FormUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel5.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWBFactor)).EndInit();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel10.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
