using DevExpress.XtraCharts;
using ImageSpec.UserControls;
using System.Windows.Forms;

namespace ImageSpec
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            Series series1 = new DevExpress.XtraCharts.Series();
            LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            Series series2 = new DevExpress.XtraCharts.Series();
            PointSeriesView pointSeriesView1 = new DevExpress.XtraCharts.PointSeriesView();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barLargeButtonItemOpenCamera = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemOpenFile = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemClear = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemDark = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem7 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemPreview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemGrab = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemStop = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barSubItemFile = new DevExpress.XtraBars.BarSubItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemImportSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemImportWhiteBandData = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemImportCameraSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemExportSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemExportImage = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItemSetting = new DevExpress.XtraBars.BarSubItem();
            this.barLargeButtonItemCameraSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemMotorSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemLensSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemLightSourceSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemAdjustSetting = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemSettingGuide = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItemHelp = new DevExpress.XtraBars.BarSubItem();
            this.barLargeButtonItemHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSubItemLanguage = new DevExpress.XtraBars.BarSubItem();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barStaticItemSize = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemPosition = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemFile = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelDetailedSettings = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageCamera = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageMotor = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageLens = new DevExpress.XtraTab.XtraTabPage();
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
            this.dockPanelCommonSettings = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnGetColorParams = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnSavePixelData = new DevExpress.XtraEditors.SimpleButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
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
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar5 = new DevExpress.XtraBars.Bar();
            this.btnPreview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem9 = new DevExpress.XtraBars.BarLargeButtonItem();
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
            this.barStaticItemPos = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanelDetailedSettings.SuspendLayout();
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
            this.dockPanelCommonSettings.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3,
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemFile,
            this.barSubItemSetting,
            this.barSubItemHelp,
            this.barSubItemLanguage,
            this.barLargeButtonItemOpenCamera,
            this.barLargeButtonItem2,
            this.barLargeButtonItemOpenFile,
            this.barLargeButtonItemSave,
            this.barLargeButtonItemClear,
            this.barLargeButtonItemDark,
            this.barLargeButtonItem7,
            this.barLargeButtonItemPreview,
            this.barLargeButtonItemGrab,
            this.barLargeButtonItemStop,
            this.barLargeButtonItem1,
            this.barLargeButtonItem3,
            this.barLargeButtonItemImportSetting,
            this.barLargeButtonItemImportWhiteBandData,
            this.barLargeButtonItemImportCameraSetting,
            this.barLargeButtonItemExportSetting,
            this.barLargeButtonItemExportImage,
            this.barLargeButtonItemCameraSetting,
            this.barLargeButtonItemMotorSetting,
            this.barLargeButtonItemLensSetting,
            this.barLargeButtonItemLightSourceSetting,
            this.barLargeButtonItemAdjustSetting,
            this.barLargeButtonItemSettingGuide,
            this.barLargeButtonItemHelp,
            this.barStaticItemSize,
            this.barStaticItemPosition,
            this.barStaticItemFile});
            this.barManager1.MainMenu = this.bar3;
            this.barManager1.MaxItemId = 31;
            this.barManager1.StatusBar = this.bar4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(60, 166);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemOpenCamera),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemOpenFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemClear),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDark),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemGrab),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemStop)});
            this.bar1.Text = "Tools";
            // 
            // barLargeButtonItemOpenCamera
            // 
            this.barLargeButtonItemOpenCamera.Caption = "打开相机";
            this.barLargeButtonItemOpenCamera.Id = 4;
            this.barLargeButtonItemOpenCamera.ImageOptions.Image = global::ImageSpec.Properties.Resources.closed;
            this.barLargeButtonItemOpenCamera.Name = "barLargeButtonItemOpenCamera";
            this.barLargeButtonItemOpenCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemOpenCamera_ItemClick);
            // 
            // barLargeButtonItemOpenFile
            // 
            this.barLargeButtonItemOpenFile.Caption = "打开";
            this.barLargeButtonItemOpenFile.Id = 6;
            this.barLargeButtonItemOpenFile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemOpenFile.ImageOptions.Image")));
            this.barLargeButtonItemOpenFile.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemOpenFile.ImageOptions.LargeImage")));
            this.barLargeButtonItemOpenFile.Name = "barLargeButtonItemOpenFile";
            this.barLargeButtonItemOpenFile.ShowCaptionOnBar = false;
            this.barLargeButtonItemOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemOpenFile_ItemClick_1);
            // 
            // barLargeButtonItemSave
            // 
            this.barLargeButtonItemSave.Caption = "保存";
            this.barLargeButtonItemSave.Id = 7;
            this.barLargeButtonItemSave.ImageOptions.Image = global::ImageSpec.Properties.Resources.save_16x16;
            this.barLargeButtonItemSave.ImageOptions.LargeImage = global::ImageSpec.Properties.Resources.save_32x32;
            this.barLargeButtonItemSave.Name = "barLargeButtonItemSave";
            this.barLargeButtonItemSave.ShowCaptionOnBar = false;
            this.barLargeButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemSave_ItemClick);
            // 
            // barLargeButtonItemClear
            // 
            this.barLargeButtonItemClear.Caption = "清空界面";
            this.barLargeButtonItemClear.Id = 8;
            this.barLargeButtonItemClear.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemClear.ImageOptions.Image")));
            this.barLargeButtonItemClear.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemClear.ImageOptions.LargeImage")));
            this.barLargeButtonItemClear.Name = "barLargeButtonItemClear";
            this.barLargeButtonItemClear.ShowCaptionOnBar = false;
            this.barLargeButtonItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemClear_ItemClick);
            // 
            // barLargeButtonItemDark
            // 
            this.barLargeButtonItemDark.Caption = "测量暗电流";
            this.barLargeButtonItemDark.Id = 9;
            this.barLargeButtonItemDark.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemDark.ImageOptions.Image")));
            this.barLargeButtonItemDark.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemDark.ImageOptions.LargeImage")));
            this.barLargeButtonItemDark.Name = "barLargeButtonItemDark";
            this.barLargeButtonItemDark.ShowCaptionOnBar = false;
            this.barLargeButtonItemDark.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemDark_ItemClick);
            // 
            // barLargeButtonItem7
            // 
            this.barLargeButtonItem7.Caption = "白平衡校准";
            this.barLargeButtonItem7.Id = 10;
            this.barLargeButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem7.ImageOptions.Image")));
            this.barLargeButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem7.ImageOptions.LargeImage")));
            this.barLargeButtonItem7.Name = "barLargeButtonItem7";
            this.barLargeButtonItem7.ShowCaptionOnBar = false;
            this.barLargeButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemWhiteAdjust_ItemClick);
            // 
            // barLargeButtonItemPreview
            // 
            this.barLargeButtonItemPreview.Caption = "预览";
            this.barLargeButtonItemPreview.Id = 11;
            this.barLargeButtonItemPreview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemPreview.ImageOptions.Image")));
            this.barLargeButtonItemPreview.Name = "barLargeButtonItemPreview";
            this.barLargeButtonItemPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemPeview_ItemClick);
            // 
            // barLargeButtonItemGrab
            // 
            this.barLargeButtonItemGrab.Caption = "测量";
            this.barLargeButtonItemGrab.Id = 12;
            this.barLargeButtonItemGrab.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemGrab.ImageOptions.Image")));
            this.barLargeButtonItemGrab.Name = "barLargeButtonItemGrab";
            this.barLargeButtonItemGrab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemGrab_ItemClick);
            // 
            // barLargeButtonItemStop
            // 
            this.barLargeButtonItemStop.Caption = "停止";
            this.barLargeButtonItemStop.Id = 13;
            this.barLargeButtonItemStop.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItemStop.ImageOptions.Image")));
            this.barLargeButtonItemStop.Name = "barLargeButtonItemStop";
            this.barLargeButtonItemStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItem1Stop_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Main menu";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemLanguage)});
            this.bar3.OptionsBar.MultiLine = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Main menu";
            // 
            // barSubItemFile
            // 
            this.barSubItemFile.Caption = "文件";
            this.barSubItemFile.Id = 0;
            this.barSubItemFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemImportSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemImportWhiteBandData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemImportCameraSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExportSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemExportImage)});
            this.barSubItemFile.Name = "barSubItemFile";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "打开";
            this.barLargeButtonItem1.Id = 14;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemOpenFile_ItemClick);
            // 
            // barLargeButtonItem3
            // 
            this.barLargeButtonItem3.Caption = "保存";
            this.barLargeButtonItem3.Id = 15;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemSaveFile_ItemClick);
            // 
            // barLargeButtonItemImportSetting
            // 
            this.barLargeButtonItemImportSetting.Caption = "导入配置";
            this.barLargeButtonItemImportSetting.Id = 16;
            this.barLargeButtonItemImportSetting.Name = "barLargeButtonItemImportSetting";
            this.barLargeButtonItemImportSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemImportSetting_ItemClick);
            // 
            // barLargeButtonItemImportWhiteBandData
            // 
            this.barLargeButtonItemImportWhiteBandData.Caption = "导入白板数据";
            this.barLargeButtonItemImportWhiteBandData.Id = 17;
            this.barLargeButtonItemImportWhiteBandData.Name = "barLargeButtonItemImportWhiteBandData";
            this.barLargeButtonItemImportWhiteBandData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemImportWhiteBandData_ItemClick);
            // 
            // barLargeButtonItemImportCameraSetting
            // 
            this.barLargeButtonItemImportCameraSetting.Caption = "导入相机配置";
            this.barLargeButtonItemImportCameraSetting.Id = 18;
            this.barLargeButtonItemImportCameraSetting.Name = "barLargeButtonItemImportCameraSetting";
            this.barLargeButtonItemImportCameraSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemImportCameraSetting_ItemClick);
            // 
            // barLargeButtonItemExportSetting
            // 
            this.barLargeButtonItemExportSetting.Caption = "导出配置";
            this.barLargeButtonItemExportSetting.Id = 19;
            this.barLargeButtonItemExportSetting.Name = "barLargeButtonItemExportSetting";
            this.barLargeButtonItemExportSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemExportSetting_ItemClick);
            // 
            // barLargeButtonItemExportImage
            // 
            this.barLargeButtonItemExportImage.Caption = "导出图片";
            this.barLargeButtonItemExportImage.Id = 20;
            this.barLargeButtonItemExportImage.Name = "barLargeButtonItemExportImage";
            this.barLargeButtonItemExportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemExportImage_ItemClick);
            // 
            // barSubItemSetting
            // 
            this.barSubItemSetting.Caption = "设置";
            this.barSubItemSetting.Id = 1;
            this.barSubItemSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCameraSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemMotorSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemLensSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemLightSourceSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemAdjustSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemSettingGuide)});
            this.barSubItemSetting.Name = "barSubItemSetting";
            // 
            // barLargeButtonItemCameraSetting
            // 
            this.barLargeButtonItemCameraSetting.Caption = "相机设置";
            this.barLargeButtonItemCameraSetting.Id = 21;
            this.barLargeButtonItemCameraSetting.Name = "barLargeButtonItemCameraSetting";
            this.barLargeButtonItemCameraSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemCameraSetting_ItemClick);
            // 
            // barLargeButtonItemMotorSetting
            // 
            this.barLargeButtonItemMotorSetting.Caption = "电机设置";
            this.barLargeButtonItemMotorSetting.Id = 22;
            this.barLargeButtonItemMotorSetting.Name = "barLargeButtonItemMotorSetting";
            this.barLargeButtonItemMotorSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemMotorSetting_ItemClick);
            // 
            // barLargeButtonItemLensSetting
            // 
            this.barLargeButtonItemLensSetting.Caption = "镜头设置";
            this.barLargeButtonItemLensSetting.Id = 23;
            this.barLargeButtonItemLensSetting.Name = "barLargeButtonItemLensSetting";
            this.barLargeButtonItemLensSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemLensSetting_ItemClick);
            // 
            // barLargeButtonItemLightSourceSetting
            // 
            this.barLargeButtonItemLightSourceSetting.Caption = "光源设置";
            this.barLargeButtonItemLightSourceSetting.Id = 24;
            this.barLargeButtonItemLightSourceSetting.Name = "barLargeButtonItemLightSourceSetting";
            this.barLargeButtonItemLightSourceSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemLightSourceSetting_ItemClick);
            // 
            // barLargeButtonItemAdjustSetting
            // 
            this.barLargeButtonItemAdjustSetting.Caption = "校准设置";
            this.barLargeButtonItemAdjustSetting.Id = 25;
            this.barLargeButtonItemAdjustSetting.Name = "barLargeButtonItemAdjustSetting";
            this.barLargeButtonItemAdjustSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemAdjustSetting_ItemClick);
            // 
            // barLargeButtonItemSettingGuide
            // 
            this.barLargeButtonItemSettingGuide.Caption = "配置向导";
            this.barLargeButtonItemSettingGuide.Id = 26;
            this.barLargeButtonItemSettingGuide.Name = "barLargeButtonItemSettingGuide";
            this.barLargeButtonItemSettingGuide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemSettingGuide_ItemClick);
            // 
            // barSubItemHelp
            // 
            this.barSubItemHelp.Caption = "帮助";
            this.barSubItemHelp.Id = 2;
            this.barSubItemHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemHelp)});
            this.barSubItemHelp.Name = "barSubItemHelp";
            // 
            // barLargeButtonItemHelp
            // 
            this.barLargeButtonItemHelp.Caption = "关于";
            this.barLargeButtonItemHelp.Id = 27;
            this.barLargeButtonItemHelp.Name = "barLargeButtonItemHelp";
            this.barLargeButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemHelp_ItemClick);
            // 
            // barSubItemLanguage
            // 
            this.barSubItemLanguage.Caption = "语言";
            this.barSubItemLanguage.Id = 3;
            this.barSubItemLanguage.Name = "barSubItemLanguage";
            // 
            // bar4
            // 
            this.bar4.BarName = "Status bar";
            this.bar4.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemPosition),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemFile)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.Text = "Status bar";
            // 
            // barStaticItemSize
            // 
            this.barStaticItemSize.Caption = "选择区域左上角:-- 矩形尺寸:--";
            this.barStaticItemSize.Id = 28;
            this.barStaticItemSize.Name = "barStaticItemSize";
            // 
            // barStaticItemPosition
            // 
            this.barStaticItemPosition.Caption = "当前位置:--";
            this.barStaticItemPosition.Id = 29;
            this.barStaticItemPosition.Name = "barStaticItemPosition";
            // 
            // barStaticItemFile
            // 
            this.barStaticItemFile.Caption = "文件";
            this.barStaticItemFile.Id = 30;
            this.barStaticItemFile.Name = "barStaticItemFile";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1177, 71);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 760);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1177, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 71);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 689);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1177, 71);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 689);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.MenuManager = this.barManager1;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl"});
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanelDetailedSettings;
            this.panelContainer1.Controls.Add(this.dockPanelCommonSettings);
            this.panelContainer1.Controls.Add(this.dockPanelDetailedSettings);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.ID = new System.Guid("e681f906-72f8-4e95-b342-74591dfda438");
            this.panelContainer1.Location = new System.Drawing.Point(0, 71);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(377, 200);
            this.panelContainer1.Size = new System.Drawing.Size(377, 689);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanelDetailedSettings
            // 
            this.dockPanelDetailedSettings.Controls.Add(this.dockPanel1_Container);
            this.dockPanelDetailedSettings.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelDetailedSettings.ID = new System.Guid("2a3cb57b-6544-4590-a03d-5268cc42baa2");
            this.dockPanelDetailedSettings.Location = new System.Drawing.Point(4, 23);
            this.dockPanelDetailedSettings.Name = "dockPanelDetailedSettings";
            this.dockPanelDetailedSettings.OriginalSize = new System.Drawing.Size(368, 638);
            this.dockPanelDetailedSettings.Size = new System.Drawing.Size(368, 634);
            this.dockPanelDetailedSettings.Text = "详细设置";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.xtraTabControl1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(368, 634);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 12F);
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageCamera;
            this.xtraTabControl1.Size = new System.Drawing.Size(368, 634);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageCamera,
            this.xtraTabPageMotor,
            this.xtraTabPageLens,
            this.xtraTabPage4,
            this.xtraTabPage5});
            // 
            // xtraTabPageCamera
            // 
            this.xtraTabPageCamera.Name = "xtraTabPageCamera";
            this.xtraTabPageCamera.Size = new System.Drawing.Size(362, 600);
            this.xtraTabPageCamera.Text = "相机";
            // 
            // xtraTabPageMotor
            // 
            this.xtraTabPageMotor.Name = "xtraTabPageMotor";
            this.xtraTabPageMotor.Size = new System.Drawing.Size(362, 600);
            this.xtraTabPageMotor.Text = "电机";
            // 
            // xtraTabPageLens
            // 
            this.xtraTabPageLens.Name = "xtraTabPageLens";
            this.xtraTabPageLens.Size = new System.Drawing.Size(362, 600);
            this.xtraTabPageLens.Text = "镜头";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel3);
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel2);
            this.xtraTabPage4.Controls.Add(this.flowLayoutPanel1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(362, 600);
            this.xtraTabPage4.Text = "光源";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.rdoSync);
            this.flowLayoutPanel3.Controls.Add(this.rdoManual);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(22, 147);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(318, 82);
            this.flowLayoutPanel3.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "光源亮灭方式:";
            // 
            // rdoSync
            // 
            this.rdoSync.AutoSize = true;
            this.rdoSync.Checked = true;
            this.rdoSync.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoSync.Location = new System.Drawing.Point(121, 3);
            this.rdoSync.Name = "rdoSync";
            this.rdoSync.Size = new System.Drawing.Size(106, 20);
            this.rdoSync.TabIndex = 29;
            this.rdoSync.TabStop = true;
            this.rdoSync.Text = "与测量同步";
            this.rdoSync.UseVisualStyleBackColor = true;
            // 
            // rdoManual
            // 
            this.rdoManual.AutoSize = true;
            this.rdoManual.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoManual.Location = new System.Drawing.Point(3, 29);
            this.rdoManual.Name = "rdoManual";
            this.rdoManual.Size = new System.Drawing.Size(90, 20);
            this.rdoManual.TabIndex = 30;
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
            this.flowLayoutPanel2.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "光源手动控制:";
            // 
            // btnOpenLight
            // 
            this.btnOpenLight.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenLight.Appearance.Options.UseFont = true;
            this.btnOpenLight.Location = new System.Drawing.Point(121, 3);
            this.btnOpenLight.Name = "btnOpenLight";
            this.btnOpenLight.Size = new System.Drawing.Size(62, 27);
            this.btnOpenLight.TabIndex = 22;
            this.btnOpenLight.Text = "打开";
            // 
            // btnCloseLight
            // 
            this.btnCloseLight.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseLight.Appearance.Options.UseFont = true;
            this.btnCloseLight.Location = new System.Drawing.Point(189, 3);
            this.btnCloseLight.Name = "btnCloseLight";
            this.btnCloseLight.Size = new System.Drawing.Size(62, 27);
            this.btnCloseLight.TabIndex = 23;
            this.btnCloseLight.Text = "关闭";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.rdoEnableLight);
            this.flowLayoutPanel1.Controls.Add(this.rdoDisableLight);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(22, 11);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(318, 54);
            this.flowLayoutPanel1.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 25;
            this.label2.Text = "是否启用光源:";
            // 
            // rdoEnableLight
            // 
            this.rdoEnableLight.AutoSize = true;
            this.rdoEnableLight.Checked = true;
            this.rdoEnableLight.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoEnableLight.Location = new System.Drawing.Point(121, 3);
            this.rdoEnableLight.Name = "rdoEnableLight";
            this.rdoEnableLight.Size = new System.Drawing.Size(58, 20);
            this.rdoEnableLight.TabIndex = 26;
            this.rdoEnableLight.TabStop = true;
            this.rdoEnableLight.Text = "启用";
            this.rdoEnableLight.UseVisualStyleBackColor = true;
            // 
            // rdoDisableLight
            // 
            this.rdoDisableLight.AutoSize = true;
            this.rdoDisableLight.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoDisableLight.Location = new System.Drawing.Point(185, 3);
            this.rdoDisableLight.Name = "rdoDisableLight";
            this.rdoDisableLight.Size = new System.Drawing.Size(74, 20);
            this.rdoDisableLight.TabIndex = 27;
            this.rdoDisableLight.Text = "不启用";
            this.rdoDisableLight.UseVisualStyleBackColor = true;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.flowLayoutPanel9);
            this.xtraTabPage5.Controls.Add(this.groupBox2);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(362, 600);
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
            this.flowLayoutPanel9.Size = new System.Drawing.Size(345, 43);
            this.flowLayoutPanel9.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label8.Location = new System.Drawing.Point(3, 11);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.label8.MinimumSize = new System.Drawing.Size(121, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 19);
            this.label8.TabIndex = 0;
            this.label8.Text = "是否扣除暗电流";
            // 
            // radioButtonDarkCurrentEnable
            // 
            this.radioButtonDarkCurrentEnable.AutoSize = true;
            this.radioButtonDarkCurrentEnable.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonDarkCurrentEnable.Location = new System.Drawing.Point(140, 10);
            this.radioButtonDarkCurrentEnable.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonDarkCurrentEnable.Name = "radioButtonDarkCurrentEnable";
            this.radioButtonDarkCurrentEnable.Size = new System.Drawing.Size(43, 23);
            this.radioButtonDarkCurrentEnable.TabIndex = 1;
            this.radioButtonDarkCurrentEnable.TabStop = true;
            this.radioButtonDarkCurrentEnable.Text = "是";
            this.radioButtonDarkCurrentEnable.UseVisualStyleBackColor = true;
            // 
            // radioButtonDarkCurrentDisable
            // 
            this.radioButtonDarkCurrentDisable.AutoSize = true;
            this.radioButtonDarkCurrentDisable.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonDarkCurrentDisable.Location = new System.Drawing.Point(199, 10);
            this.radioButtonDarkCurrentDisable.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonDarkCurrentDisable.Name = "radioButtonDarkCurrentDisable";
            this.radioButtonDarkCurrentDisable.Size = new System.Drawing.Size(43, 23);
            this.radioButtonDarkCurrentDisable.TabIndex = 2;
            this.radioButtonDarkCurrentDisable.TabStop = true;
            this.radioButtonDarkCurrentDisable.Text = "否";
            this.radioButtonDarkCurrentDisable.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.flowLayoutPanel8);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox2.Location = new System.Drawing.Point(5, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(352, 420);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "白平衡设置";
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel8.Controls.Add(this.label10);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeLine);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeFace);
            this.flowLayoutPanel8.Controls.Add(this.radioButtonAdjustTypeArea);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(3, 156);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(346, 254);
            this.flowLayoutPanel8.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 12F);
            this.label10.Location = new System.Drawing.Point(3, 12);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(324, 19);
            this.label10.TabIndex = 0;
            this.label10.Text = "校准方式";
            // 
            // radioButtonAdjustTypeLine
            // 
            this.radioButtonAdjustTypeLine.Checked = true;
            this.radioButtonAdjustTypeLine.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeLine.Location = new System.Drawing.Point(13, 41);
            this.radioButtonAdjustTypeLine.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeLine.Name = "radioButtonAdjustTypeLine";
            this.radioButtonAdjustTypeLine.Size = new System.Drawing.Size(314, 51);
            this.radioButtonAdjustTypeLine.TabIndex = 1;
            this.radioButtonAdjustTypeLine.TabStop = true;
            this.radioButtonAdjustTypeLine.Text = "线校准（适用于线扫描方式）";
            this.radioButtonAdjustTypeLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdjustTypeFace
            // 
            this.radioButtonAdjustTypeFace.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeFace.Location = new System.Drawing.Point(13, 105);
            this.radioButtonAdjustTypeFace.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeFace.Name = "radioButtonAdjustTypeFace";
            this.radioButtonAdjustTypeFace.Size = new System.Drawing.Size(314, 52);
            this.radioButtonAdjustTypeFace.TabIndex = 2;
            this.radioButtonAdjustTypeFace.Text = "面校准（适用于透射模式或者面扫描且整个视场都是校准板）";
            this.radioButtonAdjustTypeFace.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdjustTypeArea
            // 
            this.radioButtonAdjustTypeArea.Font = new System.Drawing.Font("Tahoma", 12F);
            this.radioButtonAdjustTypeArea.Location = new System.Drawing.Point(13, 170);
            this.radioButtonAdjustTypeArea.Margin = new System.Windows.Forms.Padding(13, 10, 3, 3);
            this.radioButtonAdjustTypeArea.Name = "radioButtonAdjustTypeArea";
            this.radioButtonAdjustTypeArea.Size = new System.Drawing.Size(314, 56);
            this.radioButtonAdjustTypeArea.TabIndex = 3;
            this.radioButtonAdjustTypeArea.Text = "区域选择白板校准（适用于整个视场内有一小区域校准板）";
            this.radioButtonAdjustTypeArea.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.flowLayoutPanel6);
            this.panel4.Controls.Add(this.flowLayoutPanel7);
            this.panel4.Controls.Add(this.flowLayoutPanel5);
            this.panel4.Location = new System.Drawing.Point(3, 20);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(346, 133);
            this.panel4.TabIndex = 135;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel6.Controls.Add(this.rdoWBFactor);
            this.flowLayoutPanel6.Controls.Add(this.nudWBFactor);
            this.flowLayoutPanel6.Controls.Add(this.label5);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 39);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(339, 43);
            this.flowLayoutPanel6.TabIndex = 4;
            // 
            // rdoWBFactor
            // 
            this.rdoWBFactor.AutoSize = true;
            this.rdoWBFactor.Checked = true;
            this.rdoWBFactor.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoWBFactor.Location = new System.Drawing.Point(3, 8);
            this.rdoWBFactor.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.rdoWBFactor.Name = "rdoWBFactor";
            this.rdoWBFactor.Size = new System.Drawing.Size(106, 20);
            this.rdoWBFactor.TabIndex = 132;
            this.rdoWBFactor.TabStop = true;
            this.rdoWBFactor.Text = "反射率系数";
            this.rdoWBFactor.UseVisualStyleBackColor = true;
            // 
            // nudWBFactor
            // 
            this.nudWBFactor.DecimalPlaces = 2;
            this.nudWBFactor.Location = new System.Drawing.Point(115, 7);
            this.nudWBFactor.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.nudWBFactor.Name = "nudWBFactor";
            this.nudWBFactor.Size = new System.Drawing.Size(65, 26);
            this.nudWBFactor.TabIndex = 136;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(186, 11);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 11, 3, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 16);
            this.label5.TabIndex = 138;
            this.label5.Text = "%";
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Controls.Add(this.rdoWBRef);
            this.flowLayoutPanel7.Controls.Add(this.btnWhiteFactor);
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 86);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(338, 39);
            this.flowLayoutPanel7.TabIndex = 4;
            // 
            // rdoWBRef
            // 
            this.rdoWBRef.AutoSize = true;
            this.rdoWBRef.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoWBRef.Location = new System.Drawing.Point(3, 8);
            this.rdoWBRef.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.rdoWBRef.Name = "rdoWBRef";
            this.rdoWBRef.Size = new System.Drawing.Size(106, 20);
            this.rdoWBRef.TabIndex = 133;
            this.rdoWBRef.Text = "从文件导入";
            this.rdoWBRef.UseVisualStyleBackColor = true;
            // 
            // btnWhiteFactor
            // 
            this.btnWhiteFactor.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWhiteFactor.Appearance.Options.UseFont = true;
            this.btnWhiteFactor.AutoSize = true;
            this.btnWhiteFactor.Location = new System.Drawing.Point(115, 5);
            this.btnWhiteFactor.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnWhiteFactor.MinimumSize = new System.Drawing.Size(72, 26);
            this.btnWhiteFactor.Name = "btnWhiteFactor";
            this.btnWhiteFactor.Size = new System.Drawing.Size(72, 26);
            this.btnWhiteFactor.TabIndex = 137;
            this.btnWhiteFactor.Text = "导入";
            this.btnWhiteFactor.Click += new System.EventHandler(this.btnWhiteFactor_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel5.AutoSize = true;
            this.flowLayoutPanel5.Controls.Add(this.label6);
            this.flowLayoutPanel5.Controls.Add(this.btnViewWhiteData);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(341, 36);
            this.flowLayoutPanel5.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F);
            this.label6.Location = new System.Drawing.Point(3, 10);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 16);
            this.label6.TabIndex = 136;
            this.label6.Text = "校准板反射率";
            // 
            // btnViewWhiteData
            // 
            this.btnViewWhiteData.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnViewWhiteData.Appearance.Options.UseFont = true;
            this.btnViewWhiteData.AutoSize = true;
            this.btnViewWhiteData.Location = new System.Drawing.Point(113, 5);
            this.btnViewWhiteData.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btnViewWhiteData.MinimumSize = new System.Drawing.Size(83, 26);
            this.btnViewWhiteData.Name = "btnViewWhiteData";
            this.btnViewWhiteData.Size = new System.Drawing.Size(83, 26);
            this.btnViewWhiteData.TabIndex = 139;
            this.btnViewWhiteData.Text = "查看曲线";
            // 
            // dockPanelCommonSettings
            // 
            this.dockPanelCommonSettings.Controls.Add(this.dockPanel2_Container);
            this.dockPanelCommonSettings.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelCommonSettings.ID = new System.Guid("13192c90-39ef-48cf-9a5e-a75b37ba9811");
            this.dockPanelCommonSettings.Location = new System.Drawing.Point(4, 23);
            this.dockPanelCommonSettings.Name = "dockPanelCommonSettings";
            this.dockPanelCommonSettings.OriginalSize = new System.Drawing.Size(368, 638);
            this.dockPanelCommonSettings.Size = new System.Drawing.Size(368, 634);
            this.dockPanelCommonSettings.Text = "常用设置";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(368, 634);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.controlContainer1);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel1.ID = new System.Guid("d18ffc37-68f8-4205-8f0c-6a9f25ddbb59");
            this.dockPanel1.Location = new System.Drawing.Point(377, 519);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(200, 241);
            this.dockPanel1.Size = new System.Drawing.Size(800, 241);
            this.dockPanel1.Text = "光谱曲线";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.chartControl1);
            this.controlContainer1.Controls.Add(this.groupBox1);
            this.controlContainer1.Location = new System.Drawing.Point(4, 24);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(792, 213);
            this.controlContainer1.TabIndex = 0;
            // 
            // chartControl1
            // 
            this.chartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            xyDiagram1.Margins.Bottom = 25;
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            series2.Name = "Series 2";
            pointSeriesView1.PointMarkerOptions.Size = 2;
            series2.View = pointSeriesView1;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2};
            this.chartControl1.Size = new System.Drawing.Size(498, 213);
            this.chartControl1.TabIndex = 32;
            this.chartControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartControl1_Paint);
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
            this.groupBox1.TabIndex = 8;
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
            this.panel7.TabIndex = 32;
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
            this.panel5.Location = new System.Drawing.Point(0, 85);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(259, 156);
            this.panel5.TabIndex = 32;
            // 
            // btnGetColorParams
            // 
            this.btnGetColorParams.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.btnGetColorParams.Appearance.Options.UseFont = true;
            this.btnGetColorParams.Enabled = false;
            this.btnGetColorParams.Location = new System.Drawing.Point(3, 125);
            this.btnGetColorParams.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGetColorParams.Name = "btnGetColorParams";
            this.btnGetColorParams.Size = new System.Drawing.Size(113, 26);
            this.btnGetColorParams.TabIndex = 108;
            this.btnGetColorParams.Text = "色度参数";
            // 
            // btnClearAdd
            // 
            this.btnClearAdd.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.btnClearAdd.Appearance.Options.UseFont = true;
            this.btnClearAdd.Location = new System.Drawing.Point(3, 65);
            this.btnClearAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClearAdd.Name = "btnClearAdd";
            this.btnClearAdd.Size = new System.Drawing.Size(113, 26);
            this.btnClearAdd.TabIndex = 107;
            this.btnClearAdd.Text = "清空";
            // 
            // btnSavePixelData
            // 
            this.btnSavePixelData.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.btnSavePixelData.Appearance.Options.UseFont = true;
            this.btnSavePixelData.Location = new System.Drawing.Point(3, 95);
            this.btnSavePixelData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSavePixelData.Name = "btnSavePixelData";
            this.btnSavePixelData.Size = new System.Drawing.Size(113, 26);
            this.btnSavePixelData.TabIndex = 106;
            this.btnSavePixelData.Text = "导出信号";
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox1.BackColor = System.Drawing.SystemColors.Control;
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(122, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(119, 143);
            this.listBox1.TabIndex = 34;
            // 
            // btnAdd2List
            // 
            this.btnAdd2List.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.btnAdd2List.Appearance.Options.UseFont = true;
            this.btnAdd2List.Location = new System.Drawing.Point(3, 5);
            this.btnAdd2List.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd2List.Name = "btnAdd2List";
            this.btnAdd2List.Size = new System.Drawing.Size(113, 26);
            this.btnAdd2List.TabIndex = 104;
            this.btnAdd2List.Text = "添加";
            // 
            // btnDel
            // 
            this.btnDel.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.btnDel.Appearance.Options.UseFont = true;
            this.btnDel.Location = new System.Drawing.Point(3, 35);
            this.btnDel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(113, 26);
            this.btnDel.TabIndex = 105;
            this.btnDel.Text = "删除";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.comboBoxDataSmooth);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 47);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(259, 38);
            this.panel11.TabIndex = 34;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 14);
            this.label9.TabIndex = 28;
            this.label9.Text = "数据平滑";
            // 
            // comboBoxDataSmooth
            // 
            this.comboBoxDataSmooth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataSmooth.Font = new System.Drawing.Font("宋体", 12F);
            this.comboBoxDataSmooth.FormattingEnabled = true;
            this.comboBoxDataSmooth.Location = new System.Drawing.Point(152, 7);
            this.comboBoxDataSmooth.Name = "comboBoxDataSmooth";
            this.comboBoxDataSmooth.Size = new System.Drawing.Size(97, 24);
            this.comboBoxDataSmooth.TabIndex = 27;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chxShowCurve);
            this.panel6.Controls.Add(this.cbxPoint);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(259, 47);
            this.panel6.TabIndex = 33;
            // 
            // chxShowCurve
            // 
            this.chxShowCurve.AutoSize = true;
            this.chxShowCurve.Enabled = false;
            this.chxShowCurve.Location = new System.Drawing.Point(5, 10);
            this.chxShowCurve.Name = "chxShowCurve";
            this.chxShowCurve.Size = new System.Drawing.Size(82, 18);
            this.chxShowCurve.TabIndex = 32;
            this.chxShowCurve.Text = "实时显示";
            this.chxShowCurve.UseVisualStyleBackColor = true;
            // 
            // cbxPoint
            // 
            this.cbxPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPoint.Font = new System.Drawing.Font("宋体", 12F);
            this.cbxPoint.FormattingEnabled = true;
            this.cbxPoint.Location = new System.Drawing.Point(152, 7);
            this.cbxPoint.Name = "cbxPoint";
            this.cbxPoint.Size = new System.Drawing.Size(97, 24);
            this.cbxPoint.TabIndex = 27;
            // 
            // rdoPixel
            // 
            this.rdoPixel.AutoSize = true;
            this.rdoPixel.Checked = true;
            this.rdoPixel.Font = new System.Drawing.Font("宋体", 11F);
            this.rdoPixel.Location = new System.Drawing.Point(14, 16);
            this.rdoPixel.Name = "rdoPixel";
            this.rdoPixel.Size = new System.Drawing.Size(85, 19);
            this.rdoPixel.TabIndex = 29;
            this.rdoPixel.TabStop = true;
            this.rdoPixel.Text = "原始信号";
            this.rdoPixel.UseVisualStyleBackColor = true;
            // 
            // rdoRef
            // 
            this.rdoRef.AutoSize = true;
            this.rdoRef.Font = new System.Drawing.Font("宋体", 11F);
            this.rdoRef.Location = new System.Drawing.Point(132, 16);
            this.rdoRef.Name = "rdoRef";
            this.rdoRef.Size = new System.Drawing.Size(70, 19);
            this.rdoRef.TabIndex = 30;
            this.rdoRef.Text = "反射率";
            this.rdoRef.UseVisualStyleBackColor = true;
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Id = 5;
            this.barLargeButtonItem2.ImageOptions.Image = global::ImageSpec.Properties.Resources.open_16x161;
            this.barLargeButtonItem2.ImageOptions.LargeImage = global::ImageSpec.Properties.Resources.open_32x321;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            // 
            // bar5
            // 
            this.bar5.BarName = "Main menu";
            this.bar5.DockCol = 0;
            this.bar5.DockRow = 0;
            this.bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar5.OptionsBar.MultiLine = true;
            this.bar5.OptionsBar.UseWholeRow = true;
            this.bar5.Text = "Main menu";
            // 
            // btnPreview
            // 
            this.btnPreview.Caption = "预览";
            this.btnPreview.Id = 15;
            this.btnPreview.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.ImageOptions.Image")));
            this.btnPreview.Name = "btnPreview";
            // 
            // barLargeButtonItem9
            // 
            this.barLargeButtonItem9.Caption = "预览";
            this.barLargeButtonItem9.Id = 15;
            this.barLargeButtonItem9.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem9.ImageOptions.Image")));
            this.barLargeButtonItem9.Name = "barLargeButtonItem9";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(377, 71);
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
            this.splitContainer1.TabIndex = 6;
            // 
            // picturePreview
            // 
            this.picturePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePreview.hScrollValue = 0F;
            this.picturePreview.Image = null;
            this.picturePreview.Location = new System.Drawing.Point(31, 22);
            this.picturePreview.Margin = new System.Windows.Forms.Padding(4);
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.PictureTool = ImageSpec.PictureTool.Move;
            this.picturePreview.ScrolVisible = true;
            this.picturePreview.ShowGrid = false;
            this.picturePreview.Size = new System.Drawing.Size(351, 426);
            this.picturePreview.TabIndex = 14;
            this.picturePreview.vScrollValue = 0F;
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
            this.panel9.Location = new System.Drawing.Point(0, 22);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(31, 426);
            this.panel9.TabIndex = 140;
            // 
            // btnPolygonSelect
            // 
            this.btnPolygonSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnPolygonSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPolygonSelect.BackgroundImage")));
            this.btnPolygonSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPolygonSelect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnPolygonSelect.FlatAppearance.BorderSize = 0;
            this.btnPolygonSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPolygonSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPolygonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPolygonSelect.Location = new System.Drawing.Point(3, 100);
            this.btnPolygonSelect.Name = "btnPolygonSelect";
            this.btnPolygonSelect.Size = new System.Drawing.Size(24, 24);
            this.btnPolygonSelect.TabIndex = 137;
            this.btnPolygonSelect.UseVisualStyleBackColor = false;
            this.btnPolygonSelect.Click += new System.EventHandler(this.BtnPolygonSelect_Click);
            // 
            // btnEllipseSelect
            // 
            this.btnEllipseSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnEllipseSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEllipseSelect.BackgroundImage")));
            this.btnEllipseSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEllipseSelect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnEllipseSelect.FlatAppearance.BorderSize = 0;
            this.btnEllipseSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEllipseSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEllipseSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEllipseSelect.Location = new System.Drawing.Point(3, 70);
            this.btnEllipseSelect.Name = "btnEllipseSelect";
            this.btnEllipseSelect.Size = new System.Drawing.Size(24, 24);
            this.btnEllipseSelect.TabIndex = 136;
            this.btnEllipseSelect.UseVisualStyleBackColor = false;
            this.btnEllipseSelect.Click += new System.EventHandler(this.BtnEllipseSelect_Click);
            // 
            // btnMoveTool
            // 
            this.btnMoveTool.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMoveTool.BackgroundImage")));
            this.btnMoveTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMoveTool.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnMoveTool.FlatAppearance.BorderSize = 0;
            this.btnMoveTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMoveTool.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMoveTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveTool.Location = new System.Drawing.Point(3, 6);
            this.btnMoveTool.Name = "btnMoveTool";
            this.btnMoveTool.Size = new System.Drawing.Size(24, 24);
            this.btnMoveTool.TabIndex = 126;
            this.btnMoveTool.UseVisualStyleBackColor = false;
            this.btnMoveTool.Click += new System.EventHandler(this.BtnMoveTool_Click);
            // 
            // btnCustomZoom
            // 
            this.btnCustomZoom.BackColor = System.Drawing.SystemColors.Control;
            this.btnCustomZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCustomZoom.BackgroundImage")));
            this.btnCustomZoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCustomZoom.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnCustomZoom.FlatAppearance.BorderSize = 0;
            this.btnCustomZoom.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCustomZoom.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCustomZoom.Location = new System.Drawing.Point(3, 163);
            this.btnCustomZoom.Margin = new System.Windows.Forms.Padding(4);
            this.btnCustomZoom.Name = "btnCustomZoom";
            this.btnCustomZoom.Size = new System.Drawing.Size(24, 24);
            this.btnCustomZoom.TabIndex = 135;
            this.btnCustomZoom.UseVisualStyleBackColor = false;
            this.btnCustomZoom.Click += new System.EventHandler(this.BtnCustomZoom_Click);
            // 
            // btnLocationTool
            // 
            this.btnLocationTool.BackColor = System.Drawing.Color.Transparent;
            this.btnLocationTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLocationTool.BackgroundImage")));
            this.btnLocationTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLocationTool.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnLocationTool.FlatAppearance.BorderSize = 0;
            this.btnLocationTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLocationTool.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLocationTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocationTool.Location = new System.Drawing.Point(3, 131);
            this.btnLocationTool.Margin = new System.Windows.Forms.Padding(4);
            this.btnLocationTool.Name = "btnLocationTool";
            this.btnLocationTool.Size = new System.Drawing.Size(24, 24);
            this.btnLocationTool.TabIndex = 123;
            this.btnLocationTool.UseVisualStyleBackColor = false;
            this.btnLocationTool.Click += new System.EventHandler(this.BtnLocationTool_Click);
            // 
            // btnRectSelect
            // 
            this.btnRectSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnRectSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRectSelect.BackgroundImage")));
            this.btnRectSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRectSelect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnRectSelect.FlatAppearance.BorderSize = 0;
            this.btnRectSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRectSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRectSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRectSelect.Location = new System.Drawing.Point(3, 40);
            this.btnRectSelect.Name = "btnRectSelect";
            this.btnRectSelect.Size = new System.Drawing.Size(24, 24);
            this.btnRectSelect.TabIndex = 134;
            this.btnRectSelect.UseVisualStyleBackColor = false;
            this.btnRectSelect.Click += new System.EventHandler(this.BtnRectSelect_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtZoom);
            this.panel1.Controls.Add(this.flowLayoutPanel10);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(382, 22);
            this.panel1.TabIndex = 51;
            // 
            // txtZoom
            // 
            this.txtZoom.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtZoom.Font = new System.Drawing.Font("宋体", 10F);
            this.txtZoom.Location = new System.Drawing.Point(317, 0);
            this.txtZoom.Name = "txtZoom";
            this.txtZoom.Size = new System.Drawing.Size(65, 23);
            this.txtZoom.TabIndex = 138;
            this.txtZoom.Text = "100%";
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.label1);
            this.flowLayoutPanel10.Controls.Add(this.chxGrid);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(285, 22);
            this.flowLayoutPanel10.TabIndex = 170;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(33, 5, 3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 49;
            this.label1.Text = "实际采集图像";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chxGrid
            // 
            this.chxGrid.AutoSize = true;
            this.chxGrid.Location = new System.Drawing.Point(116, 3);
            this.chxGrid.Name = "chxGrid";
            this.chxGrid.Size = new System.Drawing.Size(72, 16);
            this.chxGrid.TabIndex = 50;
            this.chxGrid.Text = "显示网格";
            this.chxGrid.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(414, 448);
            this.tabControl2.TabIndex = 128;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(406, 422);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "预览图像";
            // 
            // barStaticItemPos
            // 
            this.barStaticItemPos.Caption = "当前位置:--";
            this.barStaticItemPos.Id = 33;
            this.barStaticItemPos.Name = "barStaticItemPos";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1177, 787);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "FigSpec";
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanelDetailedSettings.ResumeLayout(false);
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
            this.dockPanelCommonSettings.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.BarSubItem barSubItemFile;
        private DevExpress.XtraBars.BarSubItem barSubItemSetting;
        private DevExpress.XtraBars.BarSubItem barSubItemHelp;
        private DevExpress.XtraBars.BarSubItem barSubItemLanguage;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemOpenCamera;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemOpenFile;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemSave;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemClear;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemDark;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem7;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemPreview;
        private DevExpress.XtraBars.BarLargeButtonItem btnPreview;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem9;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemGrab;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemStop;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelDetailedSettings;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCamera;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMotor;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLens;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdoSync;
        private System.Windows.Forms.RadioButton rdoManual;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnOpenLight;
        private DevExpress.XtraEditors.SimpleButton btnCloseLight;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoEnableLight;
        private System.Windows.Forms.RadioButton rdoDisableLight;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioButtonDarkCurrentEnable;
        private System.Windows.Forms.RadioButton radioButtonDarkCurrentDisable;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeLine;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeFace;
        private System.Windows.Forms.RadioButton radioButtonAdjustTypeArea;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.RadioButton rdoWBFactor;
        private System.Windows.Forms.NumericUpDown nudWBFactor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.RadioButton rdoWBRef;
        private DevExpress.XtraEditors.SimpleButton btnWhiteFactor;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.SimpleButton btnViewWhiteData;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelCommonSettings;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemImportSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemImportWhiteBandData;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemImportCameraSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemExportSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemExportImage;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemCameraSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemMotorSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemLensSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemLightSourceSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemAdjustSetting;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemSettingGuide;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemHelp;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItemSize;
        private DevExpress.XtraBars.BarStaticItem barStaticItemPosition;
        private DevExpress.XtraBars.BarStaticItem barStaticItemPos;
        private SplitContainer splitContainer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private GroupBox groupBox1;
        private Panel panel7;
        private Panel panel5;
        private DevExpress.XtraEditors.SimpleButton btnGetColorParams;
        private DevExpress.XtraEditors.SimpleButton btnClearAdd;
        private DevExpress.XtraEditors.SimpleButton btnSavePixelData;
        private ListBox listBox1;
        private DevExpress.XtraEditors.SimpleButton btnAdd2List;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private Panel panel11;
        private Label label9;
        private ComboBox comboBoxDataSmooth;
        private Panel panel6;
        private CheckBox chxShowCurve;
        private ComboBox cbxPoint;
        private RadioButton rdoPixel;
        private RadioButton rdoRef;
        private ChartControl chartControl1;
        private ImageSpec.UserControlPicture picturePreview;
        private FlowLayoutPanel flowLayoutPanel10;
        private Label label1;
        private CheckBox chxGrid;
        private Button btnPolygonSelect;
        private Button btnEllipseSelect;
        private Button btnMoveTool;
        private Button btnCustomZoom;
        private Button btnLocationTool;
        private Button btnRectSelect;
        private Panel panel1;
        private Panel panel9;
        private TextBox txtZoom;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private DevExpress.XtraBars.BarStaticItem barStaticItemFile;
    }
}
