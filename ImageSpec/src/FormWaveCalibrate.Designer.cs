namespace ImageSpec
{
    partial class FormWaveCalibrate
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            this.nudTotal = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnImportStdData = new DevExpress.XtraEditors.SimpleButton();
            this.gcStandard = new DevExpress.XtraGrid.GridControl();
            this.gvStandard = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dockPanel5 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel5_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.btnExportResult = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chxDebug = new System.Windows.Forms.CheckBox();
            this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAsStandard = new DevExpress.XtraEditors.SimpleButton();
            this.gcSample = new DevExpress.XtraGrid.GridControl();
            this.gvSample = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.btnYzMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefreshYZ = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.nudOffset = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnStopGrab = new DevExpress.XtraEditors.SimpleButton();
            this.nudMin = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudMax = new System.Windows.Forms.NumericUpDown();
            this.nudIncerment = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            this.panelContainer2.SuspendLayout();
            this.dockPanel4.SuspendLayout();
            this.dockPanel4_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStandard)).BeginInit();
            this.dockPanel5.SuspendLayout();
            this.dockPanel5_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.dockPanel3.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSample)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIncerment)).BeginInit();
            this.SuspendLayout();
            // 
            // nudTotal
            // 
            this.nudTotal.DecimalPlaces = 2;
            this.nudTotal.Location = new System.Drawing.Point(119, 42);
            this.nudTotal.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudTotal.Name = "nudTotal";
            this.nudTotal.Size = new System.Drawing.Size(64, 21);
            this.nudTotal.TabIndex = 114;
            this.nudTotal.ValueChanged += new System.EventHandler(this.nudTotal_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 115;
            this.label1.Text = "整体偏移量 b";
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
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
            this.panelContainer1.Controls.Add(this.dockPanel2);
            this.panelContainer1.Controls.Add(this.panelContainer2);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("8bc4dc4f-9b5c-4456-9463-452a3a5f7e13");
            this.panelContainer1.Location = new System.Drawing.Point(0, 260);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(200, 287);
            this.panelContainer1.SavedSizeFactor = 0D;
            this.panelContainer1.Size = new System.Drawing.Size(964, 287);
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel2.ID = new System.Guid("c292be80-19eb-4d2d-a8ed-d7cfe2b6a6f1");
            this.dockPanel2.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.OriginalSize = new System.Drawing.Size(490, 314);
            this.dockPanel2.SavedSizeFactor = 0D;
            this.dockPanel2.Size = new System.Drawing.Size(490, 287);
            this.dockPanel2.Text = "曲线";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.chartControl1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 24);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(481, 259);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // chartControl1
            // 
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = "Secondary AxisY 1";
            secondaryAxisY1.VisibleInPanesSerializable = "-1";
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1});
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBoxAndMarker;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            this.chartControl1.Size = new System.Drawing.Size(481, 259);
            this.chartControl1.TabIndex = 31;
            // 
            // panelContainer2
            // 
            this.panelContainer2.ActiveChild = this.dockPanel4;
            this.panelContainer2.Controls.Add(this.dockPanel4);
            this.panelContainer2.Controls.Add(this.dockPanel5);
            this.panelContainer2.Controls.Add(this.dockPanel3);
            this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.panelContainer2.FloatVertical = true;
            this.panelContainer2.ID = new System.Guid("e7caf3a5-ba36-47e7-8afe-0e0a27b48c90");
            this.panelContainer2.Location = new System.Drawing.Point(490, 0);
            this.panelContainer2.Name = "panelContainer2";
            this.panelContainer2.OriginalSize = new System.Drawing.Size(474, 314);
            this.panelContainer2.SavedSizeFactor = 0D;
            this.panelContainer2.Size = new System.Drawing.Size(474, 287);
            this.panelContainer2.Tabbed = true;
            this.panelContainer2.Text = "panelContainer2";
            this.panelContainer2.Click += new System.EventHandler(this.panelContainer2_Click);
            // 
            // dockPanel4
            // 
            this.dockPanel4.Controls.Add(this.dockPanel4_Container);
            this.dockPanel4.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel4.ID = new System.Guid("6b576eec-15f5-4130-a9da-fe5073cc36c2");
            this.dockPanel4.Location = new System.Drawing.Point(4, 24);
            this.dockPanel4.Name = "dockPanel4";
            this.dockPanel4.OriginalSize = new System.Drawing.Size(466, 258);
            this.dockPanel4.SavedSizeFactor = 0D;
            this.dockPanel4.Size = new System.Drawing.Size(466, 231);
            this.dockPanel4.Text = "验证";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.btnDelete);
            this.dockPanel4_Container.Controls.Add(this.listBox1);
            this.dockPanel4_Container.Controls.Add(this.btnImportStdData);
            this.dockPanel4_Container.Controls.Add(this.gcStandard);
            this.dockPanel4_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(466, 231);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(83, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(73, 32);
            this.btnDelete.TabIndex = 118;
            this.btnDelete.Text = "删除试样";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox1.BackColor = System.Drawing.SystemColors.Control;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(4, 55);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(70, 172);
            this.listBox1.TabIndex = 118;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // btnImportStdData
            // 
            this.btnImportStdData.Location = new System.Drawing.Point(4, 11);
            this.btnImportStdData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportStdData.Name = "btnImportStdData";
            this.btnImportStdData.Size = new System.Drawing.Size(73, 32);
            this.btnImportStdData.TabIndex = 36;
            this.btnImportStdData.Text = "导入标准";
            this.btnImportStdData.Click += new System.EventHandler(this.btnImportStdData_Click);
            // 
            // gcStandard
            // 
            this.gcStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcStandard.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gcStandard.Location = new System.Drawing.Point(81, 55);
            this.gcStandard.MainView = this.gvStandard;
            this.gcStandard.Margin = new System.Windows.Forms.Padding(4);
            this.gcStandard.Name = "gcStandard";
            this.gcStandard.Size = new System.Drawing.Size(381, 172);
            this.gcStandard.TabIndex = 64;
            this.gcStandard.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStandard});
            // 
            // gvStandard
            // 
            this.gvStandard.DetailHeight = 437;
            this.gvStandard.GridControl = this.gcStandard;
            this.gvStandard.Name = "gvStandard";
            this.gvStandard.OptionsCustomization.AllowFilter = false;
            this.gvStandard.OptionsCustomization.AllowSort = false;
            this.gvStandard.OptionsSelection.MultiSelect = true;
            this.gvStandard.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvStandard.OptionsView.ColumnAutoWidth = false;
            this.gvStandard.OptionsView.ShowGroupPanel = false;
            this.gvStandard.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvStandard_CustomDrawCell);
            this.gvStandard.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvStandard_SelectionChanged);
            // 
            // dockPanel5
            // 
            this.dockPanel5.Controls.Add(this.dockPanel5_Container);
            this.dockPanel5.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel5.ID = new System.Guid("8cc65c34-ca5f-4f70-9d24-a916bb6a9d04");
            this.dockPanel5.Location = new System.Drawing.Point(4, 24);
            this.dockPanel5.Name = "dockPanel5";
            this.dockPanel5.OriginalSize = new System.Drawing.Size(466, 258);
            this.dockPanel5.SavedSizeFactor = 0D;
            this.dockPanel5.Size = new System.Drawing.Size(466, 231);
            this.dockPanel5.Text = "验证结果";
            // 
            // dockPanel5_Container
            // 
            this.dockPanel5_Container.Controls.Add(this.btnExportResult);
            this.dockPanel5_Container.Controls.Add(this.btnRefresh);
            this.dockPanel5_Container.Controls.Add(this.splitContainer1);
            this.dockPanel5_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel5_Container.Name = "dockPanel5_Container";
            this.dockPanel5_Container.Size = new System.Drawing.Size(466, 231);
            this.dockPanel5_Container.TabIndex = 0;
            // 
            // btnExportResult
            // 
            this.btnExportResult.Location = new System.Drawing.Point(87, 4);
            this.btnExportResult.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExportResult.Name = "btnExportResult";
            this.btnExportResult.Size = new System.Drawing.Size(90, 29);
            this.btnExportResult.TabIndex = 38;
            this.btnExportResult.Text = "导出验证结果";
            this.btnExportResult.Click += new System.EventHandler(this.btnExportResult_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(3, 4);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(78, 29);
            this.btnRefresh.TabIndex = 37;
            this.btnRefresh.Text = "刷新结果";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 36);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridControl2);
            this.splitContainer1.Size = new System.Drawing.Size(466, 195);
            this.splitContainer1.SplitterDistance = 97;
            this.splitContainer1.TabIndex = 66;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(466, 97);
            this.gridControl1.TabIndex = 65;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.DetailHeight = 437;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(466, 94);
            this.gridControl2.TabIndex = 65;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.DetailHeight = 437;
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
            // 
            // dockPanel3
            // 
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel3.FloatVertical = true;
            this.dockPanel3.ID = new System.Guid("8c35854d-e132-4527-a8d6-deab80ae3df6");
            this.dockPanel3.Location = new System.Drawing.Point(4, 24);
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.OriginalSize = new System.Drawing.Size(466, 258);
            this.dockPanel3.SavedSizeFactor = 0D;
            this.dockPanel3.Size = new System.Drawing.Size(466, 231);
            this.dockPanel3.Text = "调试";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.chxDebug);
            this.dockPanel3_Container.Controls.Add(this.btnClearAll);
            this.dockPanel3_Container.Controls.Add(this.btnDel);
            this.dockPanel3_Container.Controls.Add(this.btnAsStandard);
            this.dockPanel3_Container.Controls.Add(this.gcSample);
            this.dockPanel3_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(466, 231);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // chxDebug
            // 
            this.chxDebug.AutoSize = true;
            this.chxDebug.Location = new System.Drawing.Point(13, 13);
            this.chxDebug.Name = "chxDebug";
            this.chxDebug.Size = new System.Drawing.Size(72, 16);
            this.chxDebug.TabIndex = 118;
            this.chxDebug.Text = "调试模式";
            this.chxDebug.UseVisualStyleBackColor = true;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(308, 6);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(70, 30);
            this.btnClearAll.TabIndex = 117;
            this.btnClearAll.Text = "清空列表";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(233, 6);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 30);
            this.btnDel.TabIndex = 116;
            this.btnDel.Text = "删除选中项";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAsStandard
            // 
            this.btnAsStandard.Location = new System.Drawing.Point(116, 6);
            this.btnAsStandard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAsStandard.Name = "btnAsStandard";
            this.btnAsStandard.Size = new System.Drawing.Size(111, 30);
            this.btnAsStandard.TabIndex = 36;
            this.btnAsStandard.Text = "将选中项设为标样";
            this.btnAsStandard.Click += new System.EventHandler(this.btnAsStandard_Click);
            // 
            // gcSample
            // 
            this.gcSample.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcSample.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gcSample.Location = new System.Drawing.Point(4, 46);
            this.gcSample.MainView = this.gvSample;
            this.gcSample.Margin = new System.Windows.Forms.Padding(4);
            this.gcSample.Name = "gcSample";
            this.gcSample.Size = new System.Drawing.Size(453, 185);
            this.gcSample.TabIndex = 63;
            this.gcSample.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSample});
            // 
            // gvSample
            // 
            this.gvSample.DetailHeight = 437;
            this.gvSample.GridControl = this.gcSample;
            this.gvSample.Name = "gvSample";
            this.gvSample.OptionsCustomization.AllowFilter = false;
            this.gvSample.OptionsCustomization.AllowSort = false;
            this.gvSample.OptionsSelection.MultiSelect = true;
            this.gvSample.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvSample.OptionsView.ColumnAutoWidth = false;
            this.gvSample.OptionsView.ShowGroupPanel = false;
            this.gvSample.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvSample_CustomDrawCell);
            this.gvSample.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvSample_SelectionChanged);
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.ID = new System.Guid("2a3ba1b8-5b4c-468d-aa2f-14999fe00ef8");
            this.dockPanel1.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(232, 72);
            this.dockPanel1.SavedSizeFactor = 0D;
            this.dockPanel1.Size = new System.Drawing.Size(232, 260);
            this.dockPanel1.Text = "设置";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.btnYzMeasure);
            this.dockPanel1_Container.Controls.Add(this.btnRefreshYZ);
            this.dockPanel1_Container.Controls.Add(this.label2);
            this.dockPanel1_Container.Controls.Add(this.nudOffset);
            this.dockPanel1_Container.Controls.Add(this.label5);
            this.dockPanel1_Container.Controls.Add(this.btnAdd);
            this.dockPanel1_Container.Controls.Add(this.btnStopGrab);
            this.dockPanel1_Container.Controls.Add(this.nudMin);
            this.dockPanel1_Container.Controls.Add(this.label1);
            this.dockPanel1_Container.Controls.Add(this.label3);
            this.dockPanel1_Container.Controls.Add(this.nudTotal);
            this.dockPanel1_Container.Controls.Add(this.nudMax);
            this.dockPanel1_Container.Controls.Add(this.nudIncerment);
            this.dockPanel1_Container.Controls.Add(this.label4);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(223, 233);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // btnYzMeasure
            // 
            this.btnYzMeasure.Location = new System.Drawing.Point(42, 150);
            this.btnYzMeasure.Name = "btnYZ2";
            this.btnYzMeasure.Size = new System.Drawing.Size(67, 30);
            this.btnYzMeasure.TabIndex = 35;
            this.btnYzMeasure.Text = "验证测量";
            this.btnYzMeasure.Click += new System.EventHandler(this.btnYzMeasure_Click);
            // 
            // btnRefreshYZ
            // 
            this.btnRefreshYZ.Location = new System.Drawing.Point(122, 189);
            this.btnRefreshYZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshYZ.Name = "btnRefreshYZ";
            this.btnRefreshYZ.Size = new System.Drawing.Size(67, 30);
            this.btnRefreshYZ.TabIndex = 37;
            this.btnRefreshYZ.Text = "验证全部";
            this.btnRefreshYZ.Click += new System.EventHandler(this.btnRefreshYZ_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 117;
            this.label2.Text = "局部偏移量 k";
            // 
            // nudOffset
            // 
            this.nudOffset.DecimalPlaces = 2;
            this.nudOffset.Location = new System.Drawing.Point(119, 11);
            this.nudOffset.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudOffset.Name = "nudOffset";
            this.nudOffset.Size = new System.Drawing.Size(64, 21);
            this.nudOffset.TabIndex = 116;
            this.nudOffset.ValueChanged += new System.EventHandler(this.nudOffset_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(126, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 123;
            this.label5.Text = "至";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(42, 189);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(67, 30);
            this.btnAdd.TabIndex = 35;
            this.btnAdd.Text = "验证一条";
            this.btnAdd.Click += new System.EventHandler(this.btnImportStd_Click);
            // 
            // btnStopGrab
            // 
            this.btnStopGrab.Location = new System.Drawing.Point(122, 150);
            this.btnStopGrab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStopGrab.Name = "btnStopGrab";
            this.btnStopGrab.Size = new System.Drawing.Size(67, 30);
            this.btnStopGrab.TabIndex = 117;
            this.btnStopGrab.Text = "停止";
            this.btnStopGrab.Click += new System.EventHandler(this.btnStopGrab_Click);
            // 
            // nudMin
            // 
            this.nudMin.DecimalPlaces = 2;
            this.nudMin.Location = new System.Drawing.Point(68, 79);
            this.nudMin.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudMin.Name = "nudMin";
            this.nudMin.Size = new System.Drawing.Size(52, 21);
            this.nudMin.TabIndex = 122;
            this.nudMin.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMin.ValueChanged += new System.EventHandler(this.nudMin_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 122;
            this.label3.Text = "范围";
            // 
            // nudMax
            // 
            this.nudMax.DecimalPlaces = 2;
            this.nudMax.Location = new System.Drawing.Point(146, 79);
            this.nudMax.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudMax.Name = "nudMax";
            this.nudMax.Size = new System.Drawing.Size(52, 21);
            this.nudMax.TabIndex = 121;
            this.nudMax.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMax.ValueChanged += new System.EventHandler(this.nudMax_ValueChanged);
            // 
            // nudIncerment
            // 
            this.nudIncerment.DecimalPlaces = 2;
            this.nudIncerment.Location = new System.Drawing.Point(68, 110);
            this.nudIncerment.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nudIncerment.Name = "nudIncerment";
            this.nudIncerment.Size = new System.Drawing.Size(52, 21);
            this.nudIncerment.TabIndex = 119;
            this.nudIncerment.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudIncerment.ValueChanged += new System.EventHandler(this.nudIncerment_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 120;
            this.label4.Text = "增量";
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(232, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(732, 260);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // FormWaveCalibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 547);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.panelContainer1);
            this.Name = "FormWaveCalibrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "波长偏移量";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormWaveCalibrate_FormClosed);
            this.Load += new System.EventHandler(this.FormWaveCalibrate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.panelContainer2.ResumeLayout(false);
            this.dockPanel4.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStandard)).EndInit();
            this.dockPanel5.ResumeLayout(false);
            this.dockPanel5_Container.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.dockPanel3.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.dockPanel3_Container.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSample)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.dockPanel1_Container.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIncerment)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.NumericUpDown nudTotal;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnStopGrab;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudOffset;
        private DevExpress.XtraEditors.SimpleButton btnClearAll;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraGrid.GridControl gcSample;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSample;
        private DevExpress.XtraEditors.SimpleButton btnAsStandard;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer2;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel4;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
        private DevExpress.XtraGrid.GridControl gcStandard;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStandard;
        private DevExpress.XtraEditors.SimpleButton btnImportStdData;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel5;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel5_Container;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.ListBox listBox1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnExportResult;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudMax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudIncerment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudMin;
        private DevExpress.XtraEditors.SimpleButton btnYzMeasure;
        private DevExpress.XtraEditors.SimpleButton btnRefreshYZ;
        private System.Windows.Forms.CheckBox chxDebug;
    }
}
