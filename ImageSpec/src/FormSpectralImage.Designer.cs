namespace ImageSpec
{
    partial class FormSpectralImage
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel4 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel5 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel5_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConnectDevice = new DevExpress.XtraEditors.SimpleButton();
            this.btnContinuousShot = new DevExpress.XtraEditors.SimpleButton();
            this.btnStopGrab = new DevExpress.XtraEditors.SimpleButton();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnClarity = new DevExpress.XtraEditors.SimpleButton();
            this.btnBase64 = new DevExpress.XtraEditors.SimpleButton();
            this.lblFrame = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBlack = new DevExpress.XtraEditors.SimpleButton();
            this.btnWhite = new DevExpress.XtraEditors.SimpleButton();
            this.btnMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.btnReMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.btnYZMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.btnFit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteSelect = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnReadGrayData = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnWeightCoefficient = new DevExpress.XtraEditors.SimpleButton();
            this.chxAvgTest = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label68 = new System.Windows.Forms.Label();
            this.rdoFastTest = new System.Windows.Forms.RadioButton();
            this.rdoHighTest = new System.Windows.Forms.RadioButton();
            this.label41 = new System.Windows.Forms.Label();
            this.rdoSci = new System.Windows.Forms.RadioButton();
            this.rdoSce = new System.Windows.Forms.RadioButton();
            this.btnMode = new DevExpress.XtraEditors.SimpleButton();
            this.chxLedControl = new System.Windows.Forms.CheckBox();
            this.btnLED = new DevExpress.XtraEditors.SimpleButton();
            this.chxInnerWhite = new System.Windows.Forms.CheckBox();
            this.nudWhite = new System.Windows.Forms.NumericUpDown();
            this.btnSetWhite = new DevExpress.XtraEditors.SimpleButton();
            this.btnInnerWhite = new DevExpress.XtraEditors.SimpleButton();
            this.label56 = new System.Windows.Forms.Label();
            this.nudWhiteStartX = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.nudWhiteEndX = new System.Windows.Forms.NumericUpDown();
            this.chxEnabledLaser = new System.Windows.Forms.CheckBox();
            this.label47 = new System.Windows.Forms.Label();
            this.nudLaserPosition = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.nudFactor = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.txtMaxSignal = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSaveCaliberSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteCaliber = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnReadCaliber = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownCaliber = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.txtInstrumentSerial = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtOriginalNum = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtFileSerial = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFileCode = new System.Windows.Forms.TextBox();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportConfig = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.label12 = new System.Windows.Forms.Label();
            this.cbxDeviceType = new System.Windows.Forms.ComboBox();
            this.btnExportWave = new DevExpress.XtraEditors.SimpleButton();
            this.label26 = new System.Windows.Forms.Label();
            this.cbxCameraType = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cbxCalcDivType = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.nudBokuan = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.nudTimeSpan = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chxCaliberTimer = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.nudBlackTime = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.nudWhiteTime = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.nudInnerWhiteTime = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoPixel = new System.Windows.Forms.RadioButton();
            this.rdoRef = new System.Windows.Forms.RadioButton();
            this.chxShowCurve = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbxPoint = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.rdoAxisWaveLength = new System.Windows.Forms.RadioButton();
            this.rdoAxisNumber = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.cbxR = new System.Windows.Forms.ComboBox();
            this.cbxG = new System.Windows.Forms.ComboBox();
            this.cbxB = new System.Windows.Forms.ComboBox();
            this.btnAdd2List = new DevExpress.XtraEditors.SimpleButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.picturePreview = new ImageSpec.UserControlPicture();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPreviewZoom = new System.Windows.Forms.Label();
            this.picturePreviewOrigin = new ImageSpec.UserControlPicture();
            this.panel3 = new System.Windows.Forms.Panel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label28 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudMarkLine = new System.Windows.Forms.NumericUpDown();
            this.trackBar2 = new System.Windows.Forms.TrackBar();
            this.chxAutoScrol = new System.Windows.Forms.CheckBox();
            this.pictureOrigin = new ImageSpec.UserControlPicture();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnMoveTool = new System.Windows.Forms.Button();
            this.btnRectSelect = new System.Windows.Forms.Button();
            this.btnMagicTool = new System.Windows.Forms.Button();
            this.btnPolygon = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSaveStd = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblZoomStd = new System.Windows.Forms.Label();
            this.navigationFrame1 = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.navigationPage1 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.navigationPage2 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.navigationPage3 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label69 = new System.Windows.Forms.Label();
            this.txtRectSelectX = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.txtRectSelectY = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.trackBarMagic = new System.Windows.Forms.TrackBar();
            this.txtMagicValue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.nudMarkLine2 = new System.Windows.Forms.NumericUpDown();
            this.trackBar3 = new System.Windows.Forms.TrackBar();
            this.lbl_LabStd = new System.Windows.Forms.Label();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panelContainer1.SuspendLayout();
            this.dockPanel3.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            this.dockPanel2.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.dockPanel4.SuspendLayout();
            this.dockPanel4_Container.SuspendLayout();
            this.dockPanel5.SuspendLayout();
            this.dockPanel5_Container.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteStartX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLaserPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBokuan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSpan)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlackTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInnerWhiteTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame1)).BeginInit();
            this.navigationFrame1.SuspendLayout();
            this.navigationPage1.SuspendLayout();
            this.navigationPage2.SuspendLayout();
            this.navigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMagic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "未连接";
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanel3;
            this.panelContainer1.Controls.Add(this.dockPanel3);
            this.panelContainer1.Controls.Add(this.dockPanel2);
            this.panelContainer1.Controls.Add(this.dockPanel4);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.panelContainer1.ID = new System.Guid("3b6a1f2e-5c4d-4e8f-9a01-6d2c7b8e9f10");
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(380, 200);
            this.panelContainer1.Size = new System.Drawing.Size(380, 836);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanel3
            // 
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel3.ID = new System.Guid("3b6a1f2e-5c4d-4e8f-9a01-6d2c7b8e9f11");
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.OriginalSize = new System.Drawing.Size(372, 600);
            this.dockPanel3.Text = "操作";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.tabControl3);
            this.dockPanel3_Container.Controls.Add(this.flowLayoutPanel3);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            // 
            // dockPanel2
            // 
            this.dockPanel2.Controls.Add(this.dockPanel2_Container);
            this.dockPanel2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel2.ID = new System.Guid("3b6a1f2e-5c4d-4e8f-9a01-6d2c7b8e9f12");
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.OriginalSize = new System.Drawing.Size(372, 600);
            this.dockPanel2.Text = "相机参数";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            // 
            // dockPanel4
            // 
            this.dockPanel4.Controls.Add(this.dockPanel4_Container);
            this.dockPanel4.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanel4.ID = new System.Guid("3b6a1f2e-5c4d-4e8f-9a01-6d2c7b8e9f13");
            this.dockPanel4.Name = "dockPanel4";
            this.dockPanel4.OriginalSize = new System.Drawing.Size(372, 600);
            this.dockPanel4.Text = "电机调试";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            // 
            // dockPanel5
            // 
            this.dockPanel5.Controls.Add(this.dockPanel5_Container);
            this.dockPanel5.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanel5.ID = new System.Guid("3b6a1f2e-5c4d-4e8f-9a01-6d2c7b8e9f14");
            this.dockPanel5.Name = "dockPanel5";
            this.dockPanel5.OriginalSize = new System.Drawing.Size(200, 250);
            this.dockPanel5.Size = new System.Drawing.Size(900, 250);
            this.dockPanel5.Text = "光谱曲线";
            this.dockPanel5.SizeChanged += new System.EventHandler(this.dockPanel5_SizeChanged);
            // 
            // dockPanel5_Container
            // 
            this.dockPanel5_Container.Controls.Add(this.chartControl1);
            this.dockPanel5_Container.Controls.Add(this.groupBox1);
            this.dockPanel5_Container.Name = "dockPanel5_Container";
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tabPage1);
            this.tabControl3.Controls.Add(this.tabPage6);
            this.tabControl3.Controls.Add(this.tabPage7);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.btnConnectDevice);
            this.flowLayoutPanel3.Controls.Add(this.btnContinuousShot);
            this.flowLayoutPanel3.Controls.Add(this.btnStopGrab);
            this.flowLayoutPanel3.Controls.Add(this.button1);
            this.flowLayoutPanel3.Controls.Add(this.simpleButton1);
            this.flowLayoutPanel3.Controls.Add(this.btnClarity);
            this.flowLayoutPanel3.Controls.Add(this.btnBase64);
            this.flowLayoutPanel3.Controls.Add(this.lblFrame);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(360, 100);
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(100, 26);
            this.btnConnectDevice.Text = "打开相机";
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // 
            // btnContinuousShot
            // 
            this.btnContinuousShot.Name = "btnContinuousShot";
            this.btnContinuousShot.Size = new System.Drawing.Size(100, 26);
            this.btnContinuousShot.Text = "连续采集";
            this.btnContinuousShot.Click += new System.EventHandler(this.btnContinuousShot_Click);
            // 
            // btnStopGrab
            // 
            this.btnStopGrab.Name = "btnStopGrab";
            this.btnStopGrab.Size = new System.Drawing.Size(100, 26);
            this.btnStopGrab.Text = "停止采集";
            this.btnStopGrab.Click += new System.EventHandler(this.btnStopGrab_Click);
            // 
            // button1
            // 
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 26);
            this.button1.Text = "导入波长";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(100, 26);
            this.simpleButton1.Text = "波长偏移量";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnClarity
            // 
            this.btnClarity.Name = "btnClarity";
            this.btnClarity.Size = new System.Drawing.Size(100, 26);
            this.btnClarity.Text = "清晰度评价";
            this.btnClarity.Click += new System.EventHandler(this.btnClarity_Click);
            // 
            // btnBase64
            // 
            this.btnBase64.Name = "btnBase64";
            this.btnBase64.Size = new System.Drawing.Size(100, 26);
            this.btnBase64.Text = "Base64";
            this.btnBase64.Click += new System.EventHandler(this.btnBase64_Click);
            // 
            // lblFrame
            // 
            this.lblFrame.AutoSize = true;
            this.lblFrame.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Text = "0帧/秒";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.flowLayoutPanel2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Text = "测量";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.dataGridView1);
            this.tabPage6.Controls.Add(this.dataGridView2);
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Text = "口径设置";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label7);
            this.tabPage7.Controls.Add(this.txtInstrumentSerial);
            this.tabPage7.Controls.Add(this.label9);
            this.tabPage7.Controls.Add(this.txtOriginalNum);
            this.tabPage7.Controls.Add(this.label8);
            this.tabPage7.Controls.Add(this.txtFileSerial);
            this.tabPage7.Controls.Add(this.label10);
            this.tabPage7.Controls.Add(this.txtFileCode);
            this.tabPage7.Controls.Add(this.simpleButton3);
            this.tabPage7.Controls.Add(this.btnImportConfig);
            this.tabPage7.Controls.Add(this.simpleButton2);
            this.tabPage7.Controls.Add(this.label12);
            this.tabPage7.Controls.Add(this.cbxDeviceType);
            this.tabPage7.Controls.Add(this.btnExportWave);
            this.tabPage7.Controls.Add(this.label26);
            this.tabPage7.Controls.Add(this.cbxCameraType);
            this.tabPage7.Controls.Add(this.label27);
            this.tabPage7.Controls.Add(this.cbxCalcDivType);
            this.tabPage7.Controls.Add(this.label13);
            this.tabPage7.Controls.Add(this.nudBokuan);
            this.tabPage7.Controls.Add(this.label42);
            this.tabPage7.Controls.Add(this.nudTimeSpan);
            this.tabPage7.Controls.Add(this.groupBox5);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Text = "设备信息";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnBlack);
            this.flowLayoutPanel2.Controls.Add(this.btnWhite);
            this.flowLayoutPanel2.Controls.Add(this.btnMeasure);
            this.flowLayoutPanel2.Controls.Add(this.btnReMeasure);
            this.flowLayoutPanel2.Controls.Add(this.btnYZMeasure);
            this.flowLayoutPanel2.Controls.Add(this.btnFit);
            this.flowLayoutPanel2.Controls.Add(this.btnDelete);
            this.flowLayoutPanel2.Controls.Add(this.btnDeleteSelect);
            this.flowLayoutPanel2.Controls.Add(this.button3);
            this.flowLayoutPanel2.Controls.Add(this.btnReadGrayData);
            this.flowLayoutPanel2.Controls.Add(this.btnExport);
            this.flowLayoutPanel2.Controls.Add(this.btnWeightCoefficient);
            this.flowLayoutPanel2.Controls.Add(this.chxAvgTest);
            this.flowLayoutPanel2.Controls.Add(this.groupBox6);
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // btnBlack
            // 
            this.btnBlack.Name = "btnBlack";
            this.btnBlack.Size = new System.Drawing.Size(100, 26);
            this.btnBlack.Text = "黑标定";
            this.btnBlack.Click += new System.EventHandler(this.btnBlack_Click);
            // 
            // btnWhite
            // 
            this.btnWhite.Name = "btnWhite";
            this.btnWhite.Size = new System.Drawing.Size(100, 26);
            this.btnWhite.Text = "白标定";
            this.btnWhite.Click += new System.EventHandler(this.btnWhite_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(100, 26);
            this.btnMeasure.Text = "定标测量";
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnReMeasure
            // 
            this.btnReMeasure.Name = "btnReMeasure";
            this.btnReMeasure.Size = new System.Drawing.Size(100, 26);
            this.btnReMeasure.Text = "重新测量";
            this.btnReMeasure.Click += new System.EventHandler(this.btnReMeasure_Click);
            // 
            // btnYZMeasure
            // 
            this.btnYZMeasure.Name = "btnYZMeasure";
            this.btnYZMeasure.Size = new System.Drawing.Size(100, 26);
            this.btnYZMeasure.Text = "验证测量";
            this.btnYZMeasure.Click += new System.EventHandler(this.btnYZMeasure_Click);
            // 
            // btnFit
            // 
            this.btnFit.Name = "btnFit";
            this.btnFit.Size = new System.Drawing.Size(100, 26);
            this.btnFit.Text = "拟合";
            this.btnFit.Click += new System.EventHandler(this.btnFit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 26);
            this.btnDelete.Text = "删除最后一条";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDeleteSelect
            // 
            this.btnDeleteSelect.Name = "btnDeleteSelect";
            this.btnDeleteSelect.Size = new System.Drawing.Size(100, 26);
            this.btnDeleteSelect.Text = "删除选中";
            this.btnDeleteSelect.Click += new System.EventHandler(this.btnDeleteSelect_Click);
            // 
            // button3
            // 
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 26);
            this.button3.Text = "测量曲线";
            this.button3.Click += new System.EventHandler(this.button3_Click_3);
            // 
            // btnReadGrayData
            // 
            this.btnReadGrayData.Name = "btnReadGrayData";
            this.btnReadGrayData.Size = new System.Drawing.Size(100, 26);
            this.btnReadGrayData.Text = "读取灰度数据";
            this.btnReadGrayData.Click += new System.EventHandler(this.btnReadGrayData_Click);
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 26);
            this.btnExport.Text = "导出曲线";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnWeightCoefficient
            // 
            this.btnWeightCoefficient.Name = "btnWeightCoefficient";
            this.btnWeightCoefficient.Size = new System.Drawing.Size(100, 26);
            this.btnWeightCoefficient.Text = "导入权重系数";
            this.btnWeightCoefficient.Click += new System.EventHandler(this.btnWeightCoefficient_Click);
            // 
            // chxAvgTest
            // 
            this.chxAvgTest.AutoSize = true;
            this.chxAvgTest.Name = "chxAvgTest";
            this.chxAvgTest.Text = "平均测量";
            this.chxAvgTest.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label68);
            this.groupBox6.Controls.Add(this.rdoFastTest);
            this.groupBox6.Controls.Add(this.rdoHighTest);
            this.groupBox6.Controls.Add(this.label41);
            this.groupBox6.Controls.Add(this.rdoSci);
            this.groupBox6.Controls.Add(this.rdoSce);
            this.groupBox6.Controls.Add(this.btnMode);
            this.groupBox6.Controls.Add(this.chxLedControl);
            this.groupBox6.Controls.Add(this.btnLED);
            this.groupBox6.Controls.Add(this.chxInnerWhite);
            this.groupBox6.Controls.Add(this.nudWhite);
            this.groupBox6.Controls.Add(this.btnSetWhite);
            this.groupBox6.Controls.Add(this.btnInnerWhite);
            this.groupBox6.Controls.Add(this.label56);
            this.groupBox6.Controls.Add(this.nudWhiteStartX);
            this.groupBox6.Controls.Add(this.label57);
            this.groupBox6.Controls.Add(this.nudWhiteEndX);
            this.groupBox6.Controls.Add(this.chxEnabledLaser);
            this.groupBox6.Controls.Add(this.label47);
            this.groupBox6.Controls.Add(this.nudLaserPosition);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.nudFactor);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.txtMaxSignal);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(340, 260);
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "测量设置";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(10, 24);
            this.label68.Name = "label68";
            this.label68.Text = "测试速度:";
            // 
            // rdoFastTest
            // 
            this.rdoFastTest.AutoSize = true;
            this.rdoFastTest.Checked = true;
            this.rdoFastTest.Location = new System.Drawing.Point(86, 20);
            this.rdoFastTest.Name = "rdoFastTest";
            this.rdoFastTest.TabStop = true;
            this.rdoFastTest.Text = "快速";
            this.rdoFastTest.UseVisualStyleBackColor = true;
            this.rdoFastTest.CheckedChanged += new System.EventHandler(this.rdoFastTest_CheckedChanged);
            // 
            // rdoHighTest
            // 
            this.rdoHighTest.AutoSize = true;
            this.rdoHighTest.Location = new System.Drawing.Point(163, 20);
            this.rdoHighTest.Name = "rdoHighTest";
            this.rdoHighTest.Text = "高质量";
            this.rdoHighTest.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 54);
            this.label41.Name = "label41";
            this.label41.Text = "测量模式:";
            // 
            // rdoSci
            // 
            this.rdoSci.AutoCheck = false;
            this.rdoSci.AutoSize = true;
            this.rdoSci.Checked = true;
            this.rdoSci.Location = new System.Drawing.Point(86, 50);
            this.rdoSci.Name = "rdoSci";
            this.rdoSci.Text = "SCI";
            this.rdoSci.UseVisualStyleBackColor = true;
            this.rdoSci.Click += new System.EventHandler(this.rdoSci_Click);
            // 
            // rdoSce
            // 
            this.rdoSce.AutoCheck = false;
            this.rdoSce.AutoSize = true;
            this.rdoSce.Location = new System.Drawing.Point(159, 50);
            this.rdoSce.Name = "rdoSce";
            this.rdoSce.Text = "SCE";
            this.rdoSce.UseVisualStyleBackColor = true;
            this.rdoSce.Click += new System.EventHandler(this.rdoSce_Click);
            // 
            // btnMode
            // 
            this.btnMode.Location = new System.Drawing.Point(232, 50);
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(90, 26);
            this.btnMode.Text = "转到SCE";
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // chxLedControl
            // 
            this.chxLedControl.AutoSize = true;
            this.chxLedControl.Location = new System.Drawing.Point(10, 80);
            this.chxLedControl.Name = "chxLedControl";
            this.chxLedControl.Text = "LED控制";
            this.chxLedControl.UseVisualStyleBackColor = true;
            this.chxLedControl.CheckedChanged += new System.EventHandler(this.chxLedControl_CheckedChanged);
            // 
            // btnLED
            // 
            this.btnLED.Location = new System.Drawing.Point(114, 80);
            this.btnLED.Name = "btnLED";
            this.btnLED.Size = new System.Drawing.Size(90, 26);
            this.btnLED.Text = "LED开";
            this.btnLED.Click += new System.EventHandler(this.btnLED_Click);
            // 
            // chxInnerWhite
            // 
            this.chxInnerWhite.AutoSize = true;
            this.chxInnerWhite.Location = new System.Drawing.Point(10, 110);
            this.chxInnerWhite.Name = "chxInnerWhite";
            this.chxInnerWhite.Text = "内白板";
            this.chxInnerWhite.UseVisualStyleBackColor = true;
            this.chxInnerWhite.CheckedChanged += new System.EventHandler(this.chxInnerWhite_CheckedChanged);
            // 
            // nudWhite
            // 
            this.nudWhite.Location = new System.Drawing.Point(102, 110);
            this.nudWhite.Name = "nudWhite";
            this.nudWhite.Size = new System.Drawing.Size(70, 21);
            // 
            // btnSetWhite
            // 
            this.btnSetWhite.Location = new System.Drawing.Point(178, 110);
            this.btnSetWhite.Name = "btnSetWhite";
            this.btnSetWhite.Size = new System.Drawing.Size(90, 26);
            this.btnSetWhite.Text = "设置内白";
            this.btnSetWhite.Click += new System.EventHandler(this.btnSetWhite_Click);
            // 
            // btnInnerWhite
            // 
            this.btnInnerWhite.Location = new System.Drawing.Point(274, 110);
            this.btnInnerWhite.Name = "btnInnerWhite";
            this.btnInnerWhite.Size = new System.Drawing.Size(90, 26);
            this.btnInnerWhite.Text = "内白标定";
            this.btnInnerWhite.Click += new System.EventHandler(this.btnInnerWhite_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(10, 144);
            this.label56.Name = "label56";
            this.label56.Text = "内白起点:";
            // 
            // nudWhiteStartX
            // 
            this.nudWhiteStartX.Location = new System.Drawing.Point(86, 140);
            this.nudWhiteStartX.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudWhiteStartX.Name = "nudWhiteStartX";
            this.nudWhiteStartX.Size = new System.Drawing.Size(70, 21);
            this.nudWhiteStartX.ValueChanged += new System.EventHandler(this.nudWhiteStartX_ValueChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(162, 144);
            this.label57.Name = "label57";
            this.label57.Text = "终点:";
            // 
            // nudWhiteEndX
            // 
            this.nudWhiteEndX.Location = new System.Drawing.Point(209, 140);
            this.nudWhiteEndX.Maximum = new decimal(new int[] {255, 0, 0, 0});
            this.nudWhiteEndX.Name = "nudWhiteEndX";
            this.nudWhiteEndX.Size = new System.Drawing.Size(70, 21);
            this.nudWhiteEndX.ValueChanged += new System.EventHandler(this.nudWhiteEndX_ValueChanged);
            // 
            // chxEnabledLaser
            // 
            this.chxEnabledLaser.AutoSize = true;
            this.chxEnabledLaser.Location = new System.Drawing.Point(10, 170);
            this.chxEnabledLaser.Name = "chxEnabledLaser";
            this.chxEnabledLaser.Text = "启用激光";
            this.chxEnabledLaser.UseVisualStyleBackColor = true;
            this.chxEnabledLaser.CheckedChanged += new System.EventHandler(this.chxEnabledLaser_CheckedChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(118, 174);
            this.label47.Name = "label47";
            this.label47.Text = "激光位置:";
            // 
            // nudLaserPosition
            // 
            this.nudLaserPosition.Location = new System.Drawing.Point(194, 170);
            this.nudLaserPosition.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nudLaserPosition.Name = "nudLaserPosition";
            this.nudLaserPosition.Size = new System.Drawing.Size(70, 21);
            this.nudLaserPosition.ValueChanged += new System.EventHandler(this.nudLaserPosition_ValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 204);
            this.label23.Name = "label23";
            this.label23.Text = "系数:";
            // 
            // nudFactor
            // 
            this.nudFactor.DecimalPlaces = 3;
            this.nudFactor.Location = new System.Drawing.Point(57, 200);
            this.nudFactor.Name = "nudFactor";
            this.nudFactor.Size = new System.Drawing.Size(70, 21);
            this.nudFactor.ValueChanged += new System.EventHandler(this.nudFactor_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(133, 204);
            this.label11.Name = "label11";
            this.label11.Text = "最大信号:";
            // 
            // txtMaxSignal
            // 
            this.txtMaxSignal.Location = new System.Drawing.Point(209, 200);
            this.txtMaxSignal.Name = "txtMaxSignal";
            this.txtMaxSignal.Size = new System.Drawing.Size(90, 21);
            this.txtMaxSignal.Text = "";
            this.txtMaxSignal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxSignal_KeyDown);
            this.txtMaxSignal.Leave += new System.EventHandler(this.txtMaxSignal_Leave);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column5,
            this.TestData,
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "显示";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "名称";
            this.Column5.Name = "Column5";
            this.Column5.Width = 80;
            // 
            // TestData
            // 
            this.TestData.HeaderText = "起始X";
            this.TestData.Name = "TestData";
            this.TestData.Width = 60;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "起始Y";
            this.Column1.Name = "Column1";
            this.Column1.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "结束X";
            this.Column2.Name = "Column2";
            this.Column2.Width = 60;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "结束Y";
            this.Column3.Name = "Column3";
            this.Column3.Width = 60;
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(360, 130);
            this.dataGridView2.RowTemplate.Height = 23;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "显示";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "起始X";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "起始Y";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 60;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "结束X";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "结束Y";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 60;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSaveCaliberSet);
            this.panel2.Controls.Add(this.btnDeleteCaliber);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.btnReadCaliber);
            this.panel2.Controls.Add(this.btnDownCaliber);
            this.panel2.Controls.Add(this.btnClear);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 70);
            // 
            // btnSaveCaliberSet
            // 
            this.btnSaveCaliberSet.Location = new System.Drawing.Point(10, 5);
            this.btnSaveCaliberSet.Name = "btnSaveCaliberSet";
            this.btnSaveCaliberSet.Size = new System.Drawing.Size(90, 26);
            this.btnSaveCaliberSet.Text = "保存口径";
            this.btnSaveCaliberSet.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnDeleteCaliber
            // 
            this.btnDeleteCaliber.Location = new System.Drawing.Point(106, 5);
            this.btnDeleteCaliber.Name = "btnDeleteCaliber";
            this.btnDeleteCaliber.Size = new System.Drawing.Size(90, 26);
            this.btnDeleteCaliber.Text = "删除口径";
            this.btnDeleteCaliber.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(202, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.Text = "导出";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnReadCaliber
            // 
            this.btnReadCaliber.Location = new System.Drawing.Point(10, 37);
            this.btnReadCaliber.Name = "btnReadCaliber";
            this.btnReadCaliber.Size = new System.Drawing.Size(90, 26);
            this.btnReadCaliber.Text = "读取口径";
            this.btnReadCaliber.Click += new System.EventHandler(this.btnReadCaliber_Click);
            // 
            // btnDownCaliber
            // 
            this.btnDownCaliber.Location = new System.Drawing.Point(106, 37);
            this.btnDownCaliber.Name = "btnDownCaliber";
            this.btnDownCaliber.Size = new System.Drawing.Size(90, 26);
            this.btnDownCaliber.Text = "下载口径系数";
            this.btnDownCaliber.Click += new System.EventHandler(this.btnDownCaliber_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(202, 37);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 26);
            this.btnClear.Text = "清除口径";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 14);
            this.label7.Name = "label7";
            this.label7.Text = "仪器序列号:";
            // 
            // txtInstrumentSerial
            // 
            this.txtInstrumentSerial.Location = new System.Drawing.Point(100, 10);
            this.txtInstrumentSerial.Name = "txtInstrumentSerial";
            this.txtInstrumentSerial.Size = new System.Drawing.Size(150, 21);
            this.txtInstrumentSerial.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 44);
            this.label9.Name = "label9";
            this.label9.Text = "原始编号:";
            // 
            // txtOriginalNum
            // 
            this.txtOriginalNum.Location = new System.Drawing.Point(86, 40);
            this.txtOriginalNum.Name = "txtOriginalNum";
            this.txtOriginalNum.Size = new System.Drawing.Size(150, 21);
            this.txtOriginalNum.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 74);
            this.label8.Name = "label8";
            this.label8.Text = "文件序列号:";
            // 
            // txtFileSerial
            // 
            this.txtFileSerial.Location = new System.Drawing.Point(100, 70);
            this.txtFileSerial.Name = "txtFileSerial";
            this.txtFileSerial.Size = new System.Drawing.Size(150, 21);
            this.txtFileSerial.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 104);
            this.label10.Name = "label10";
            this.label10.Text = "文件编码:";
            // 
            // txtFileCode
            // 
            this.txtFileCode.Location = new System.Drawing.Point(86, 100);
            this.txtFileCode.Name = "txtFileCode";
            this.txtFileCode.Size = new System.Drawing.Size(150, 21);
            this.txtFileCode.Text = "";
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(10, 130);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(90, 26);
            this.simpleButton3.Text = "生成编号";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // btnImportConfig
            // 
            this.btnImportConfig.Location = new System.Drawing.Point(106, 130);
            this.btnImportConfig.Name = "btnImportConfig";
            this.btnImportConfig.Size = new System.Drawing.Size(90, 26);
            this.btnImportConfig.Text = "导入配置";
            this.btnImportConfig.Click += new System.EventHandler(this.btnImportConfig_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(202, 130);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(90, 26);
            this.simpleButton2.Text = "导出配置";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 169);
            this.label12.Name = "label12";
            this.label12.Text = "设备类型:";
            // 
            // cbxDeviceType
            // 
            this.cbxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDeviceType.Items.AddRange(new object[] { "CS828", "FS1X", "框架" });
            this.cbxDeviceType.Location = new System.Drawing.Point(86, 165);
            this.cbxDeviceType.Name = "cbxDeviceType";
            this.cbxDeviceType.Size = new System.Drawing.Size(120, 20);
            this.cbxDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbxDeviceType_SelectedIndexChanged);
            // 
            // btnExportWave
            // 
            this.btnExportWave.Location = new System.Drawing.Point(212, 165);
            this.btnExportWave.Name = "btnExportWave";
            this.btnExportWave.Size = new System.Drawing.Size(90, 26);
            this.btnExportWave.Text = "导出波长";
            this.btnExportWave.Click += new System.EventHandler(this.btnExportWave_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 199);
            this.label26.Name = "label26";
            this.label26.Text = "相机类型:";
            // 
            // cbxCameraType
            // 
            this.cbxCameraType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCameraType.Location = new System.Drawing.Point(86, 195);
            this.cbxCameraType.Name = "cbxCameraType";
            this.cbxCameraType.Size = new System.Drawing.Size(120, 20);
            this.cbxCameraType.SelectedIndexChanged += new System.EventHandler(this.cbxCameraType_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 229);
            this.label27.Name = "label27";
            this.label27.Text = "计算方式:";
            // 
            // cbxCalcDivType
            // 
            this.cbxCalcDivType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCalcDivType.Location = new System.Drawing.Point(86, 225);
            this.cbxCalcDivType.Name = "cbxCalcDivType";
            this.cbxCalcDivType.Size = new System.Drawing.Size(120, 20);
            this.cbxCalcDivType.SelectedIndexChanged += new System.EventHandler(this.cbxCalcDivType_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 259);
            this.label13.Name = "label13";
            this.label13.Text = "波宽:";
            // 
            // nudBokuan
            // 
            this.nudBokuan.DecimalPlaces = 1;
            this.nudBokuan.Location = new System.Drawing.Point(57, 255);
            this.nudBokuan.Name = "nudBokuan";
            this.nudBokuan.Size = new System.Drawing.Size(70, 21);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(133, 259);
            this.label42.Name = "label42";
            this.label42.Text = "电机间隔:";
            // 
            // nudTimeSpan
            // 
            this.nudTimeSpan.DecimalPlaces = 1;
            this.nudTimeSpan.Location = new System.Drawing.Point(209, 255);
            this.nudTimeSpan.Name = "nudTimeSpan";
            this.nudTimeSpan.Size = new System.Drawing.Size(70, 21);
            this.nudTimeSpan.ValueChanged += new System.EventHandler(this.nudTimeSpan_ValueChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chxCaliberTimer);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.nudBlackTime);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.nudWhiteTime);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.nudInnerWhiteTime);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Location = new System.Drawing.Point(10, 290);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(340, 150);
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "定时标定";
            // 
            // chxCaliberTimer
            // 
            this.chxCaliberTimer.AutoSize = true;
            this.chxCaliberTimer.Location = new System.Drawing.Point(10, 20);
            this.chxCaliberTimer.Name = "chxCaliberTimer";
            this.chxCaliberTimer.Text = "启用定时标定";
            this.chxCaliberTimer.UseVisualStyleBackColor = true;
            this.chxCaliberTimer.CheckedChanged += new System.EventHandler(this.chxCaliberTimer_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 54);
            this.label17.Name = "label17";
            this.label17.Text = "黑标定间隔:";
            // 
            // nudBlackTime
            // 
            this.nudBlackTime.Location = new System.Drawing.Point(100, 50);
            this.nudBlackTime.Maximum = new decimal(new int[] {1440, 0, 0, 0});
            this.nudBlackTime.Name = "nudBlackTime";
            this.nudBlackTime.Size = new System.Drawing.Size(70, 21);
            this.nudBlackTime.ValueChanged += new System.EventHandler(this.nudBlackTime_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(176, 54);
            this.label20.Name = "label20";
            this.label20.Text = "分钟";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 84);
            this.label18.Name = "label18";
            this.label18.Text = "白标定间隔:";
            // 
            // nudWhiteTime
            // 
            this.nudWhiteTime.Location = new System.Drawing.Point(100, 80);
            this.nudWhiteTime.Maximum = new decimal(new int[] {1440, 0, 0, 0});
            this.nudWhiteTime.Name = "nudWhiteTime";
            this.nudWhiteTime.Size = new System.Drawing.Size(70, 21);
            this.nudWhiteTime.ValueChanged += new System.EventHandler(this.nudWhiteTime_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(176, 84);
            this.label21.Name = "label21";
            this.label21.Text = "分钟";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 114);
            this.label19.Name = "label19";
            this.label19.Text = "内白标定间隔:";
            // 
            // nudInnerWhiteTime
            // 
            this.nudInnerWhiteTime.Location = new System.Drawing.Point(114, 110);
            this.nudInnerWhiteTime.Maximum = new decimal(new int[] {1440, 0, 0, 0});
            this.nudInnerWhiteTime.Name = "nudInnerWhiteTime";
            this.nudInnerWhiteTime.Size = new System.Drawing.Size(70, 21);
            this.nudInnerWhiteTime.ValueChanged += new System.EventHandler(this.nudInnerWhiteTime_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(190, 114);
            this.label22.Name = "label22";
            this.label22.Text = "分钟";
            // 
            // chartControl1
            // 
            this.chartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartControl1.Location = new System.Drawing.Point(5, 5);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(590, 210);
            this.chartControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.chartControl1_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoPixel);
            this.groupBox1.Controls.Add(this.rdoRef);
            this.groupBox1.Controls.Add(this.chxShowCurve);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cbxPoint);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.rdoAxisWaveLength);
            this.groupBox1.Controls.Add(this.rdoAxisNumber);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.cbxR);
            this.groupBox1.Controls.Add(this.cbxG);
            this.groupBox1.Controls.Add(this.cbxB);
            this.groupBox1.Controls.Add(this.btnAdd2List);
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 213);
            this.groupBox1.TabStop = false;
            // 
            // rdoPixel
            // 
            this.rdoPixel.AutoSize = true;
            this.rdoPixel.Checked = true;
            this.rdoPixel.Location = new System.Drawing.Point(10, 15);
            this.rdoPixel.Name = "rdoPixel";
            this.rdoPixel.TabStop = true;
            this.rdoPixel.Text = "原始信号";
            this.rdoPixel.UseVisualStyleBackColor = true;
            this.rdoPixel.CheckedChanged += new System.EventHandler(this.rdoPixel_CheckedChanged);
            // 
            // rdoRef
            // 
            this.rdoRef.AutoSize = true;
            this.rdoRef.Location = new System.Drawing.Point(118, 15);
            this.rdoRef.Name = "rdoRef";
            this.rdoRef.Text = "反射率";
            this.rdoRef.UseVisualStyleBackColor = true;
            // 
            // chxShowCurve
            // 
            this.chxShowCurve.AutoSize = true;
            this.chxShowCurve.Location = new System.Drawing.Point(210, 15);
            this.chxShowCurve.Name = "chxShowCurve";
            this.chxShowCurve.Text = "实时显示";
            this.chxShowCurve.UseVisualStyleBackColor = true;
            this.chxShowCurve.CheckedChanged += new System.EventHandler(this.chxShowCurve_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 44);
            this.label16.Name = "label16";
            this.label16.Text = "测量点:";
            // 
            // cbxPoint
            // 
            this.cbxPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPoint.Location = new System.Drawing.Point(71, 40);
            this.cbxPoint.Name = "cbxPoint";
            this.cbxPoint.Size = new System.Drawing.Size(80, 20);
            this.cbxPoint.SelectedIndexChanged += new System.EventHandler(this.cbxPoint_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(157, 44);
            this.label15.Name = "label15";
            this.label15.Text = "行";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 69);
            this.label14.Name = "label14";
            this.label14.Text = "横坐标:";
            // 
            // rdoAxisWaveLength
            // 
            this.rdoAxisWaveLength.AutoCheck = false;
            this.rdoAxisWaveLength.AutoSize = true;
            this.rdoAxisWaveLength.Checked = true;
            this.rdoAxisWaveLength.Location = new System.Drawing.Point(71, 65);
            this.rdoAxisWaveLength.Name = "rdoAxisWaveLength";
            this.rdoAxisWaveLength.Text = "波长";
            this.rdoAxisWaveLength.UseVisualStyleBackColor = true;
            this.rdoAxisWaveLength.Click += new System.EventHandler(this.rdoAxisWaveLength_Click);
            // 
            // rdoAxisNumber
            // 
            this.rdoAxisNumber.AutoCheck = false;
            this.rdoAxisNumber.AutoSize = true;
            this.rdoAxisNumber.Location = new System.Drawing.Point(148, 65);
            this.rdoAxisNumber.Name = "rdoAxisNumber";
            this.rdoAxisNumber.Text = "像素序号";
            this.rdoAxisNumber.UseVisualStyleBackColor = true;
            this.rdoAxisNumber.Click += new System.EventHandler(this.rdoAxisNumber_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 94);
            this.label24.Name = "label24";
            this.label24.Text = "RGB:";
            // 
            // cbxR
            // 
            this.cbxR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxR.Location = new System.Drawing.Point(53, 90);
            this.cbxR.Name = "cbxR";
            this.cbxR.Size = new System.Drawing.Size(70, 20);
            this.cbxR.SelectedIndexChanged += new System.EventHandler(this.cbxR_SelectedIndexChanged);
            // 
            // cbxG
            // 
            this.cbxG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxG.Location = new System.Drawing.Point(129, 90);
            this.cbxG.Name = "cbxG";
            this.cbxG.Size = new System.Drawing.Size(70, 20);
            this.cbxG.SelectedIndexChanged += new System.EventHandler(this.cbxG_SelectedIndexChanged);
            // 
            // cbxB
            // 
            this.cbxB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxB.Location = new System.Drawing.Point(205, 90);
            this.cbxB.Name = "cbxB";
            this.cbxB.Size = new System.Drawing.Size(70, 20);
            this.cbxB.SelectedIndexChanged += new System.EventHandler(this.cbxB_SelectedIndexChanged);
            // 
            // btnAdd2List
            // 
            this.btnAdd2List.Location = new System.Drawing.Point(10, 118);
            this.btnAdd2List.Name = "btnAdd2List";
            this.btnAdd2List.Size = new System.Drawing.Size(70, 26);
            this.btnAdd2List.Text = "添加";
            this.btnAdd2List.Click += new System.EventHandler(this.btnAdd2List_Click);
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(86, 118);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(200, 88);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(10, 150);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(70, 26);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Text = "图像";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridControl2);
            this.tabPage3.Controls.Add(this.gridControl1);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Text = "定标数据";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Text = "波长校正";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Text = "图谱融合";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage10
            // 
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Text = "焦距";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // tabPage11
            // 
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Text = "清晰度评价";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabControl2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer2.Size = new System.Drawing.Size(900, 560);
            this.splitContainer2.SplitterDistance = 450;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pictureOrigin);
            this.groupBox4.Controls.Add(this.panel4);
            this.groupBox4.Controls.Add(this.navigationFrame1);
            this.groupBox4.Controls.Add(this.lbl_LabStd);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "标准样";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.picturePreview);
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Text = "预览图像";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.picturePreviewOrigin);
            this.tabPage5.Controls.Add(this.panel3);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Text = "原始图像";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // picturePreview
            // 
            this.picturePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePreview.Name = "picturePreview";
            this.picturePreview.PictureTool = ImageSpec.PictureTool.Move;
            this.picturePreview.ScrolVisible = true;
            this.picturePreview.ShowGrid = false;
            this.picturePreview.Zoom = 1F;
            this.picturePreview.Load += new System.EventHandler(this.picturePreview_Load);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblPreviewZoom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 26);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 7);
            this.label1.Name = "label1";
            this.label1.Text = "缩放:";
            // 
            // lblPreviewZoom
            // 
            this.lblPreviewZoom.AutoSize = true;
            this.lblPreviewZoom.Location = new System.Drawing.Point(57, 7);
            this.lblPreviewZoom.Name = "lblPreviewZoom";
            this.lblPreviewZoom.Text = "100%";
            // 
            // picturePreviewOrigin
            // 
            this.picturePreviewOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePreviewOrigin.Name = "picturePreviewOrigin";
            this.picturePreviewOrigin.PictureTool = ImageSpec.PictureTool.Move;
            this.picturePreviewOrigin.ScrolVisible = true;
            this.picturePreviewOrigin.ShowGrid = false;
            this.picturePreviewOrigin.Zoom = 1F;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.trackBar1);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.nudMarkLine);
            this.panel3.Controls.Add(this.trackBar2);
            this.panel3.Controls.Add(this.chxAutoScrol);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(400, 50);
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(10, 3);
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Minimum = 10;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(120, 45);
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(136, 7);
            this.label28.Name = "label28";
            this.label28.Text = "100%";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 7);
            this.label2.Name = "label2";
            this.label2.Text = "标记线:";
            // 
            // nudMarkLine
            // 
            this.nudMarkLine.Location = new System.Drawing.Point(240, 3);
            this.nudMarkLine.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nudMarkLine.Name = "nudMarkLine";
            this.nudMarkLine.Size = new System.Drawing.Size(70, 21);
            this.nudMarkLine.ValueChanged += new System.EventHandler(this.nudMarkLine_ValueChanged);
            // 
            // trackBar2
            // 
            this.trackBar2.Location = new System.Drawing.Point(316, 3);
            this.trackBar2.Maximum = 10000;
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Size = new System.Drawing.Size(120, 45);
            this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
            // 
            // chxAutoScrol
            // 
            this.chxAutoScrol.AutoSize = true;
            this.chxAutoScrol.Location = new System.Drawing.Point(442, 3);
            this.chxAutoScrol.Name = "chxAutoScrol";
            this.chxAutoScrol.Text = "自动滚动";
            this.chxAutoScrol.UseVisualStyleBackColor = true;
            // 
            // pictureOrigin
            // 
            this.pictureOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureOrigin.Name = "pictureOrigin";
            this.pictureOrigin.PictureTool = ImageSpec.PictureTool.Move;
            this.pictureOrigin.ScrolVisible = true;
            this.pictureOrigin.ShowGrid = false;
            this.pictureOrigin.Zoom = 1F;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.btnMoveTool);
            this.panel4.Controls.Add(this.btnRectSelect);
            this.panel4.Controls.Add(this.btnMagicTool);
            this.panel4.Controls.Add(this.btnPolygon);
            this.panel4.Controls.Add(this.btnOpen);
            this.panel4.Controls.Add(this.btnSaveStd);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.lblZoomStd);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(400, 30);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 7);
            this.label3.Name = "label3";
            this.label3.Text = "工具:";
            // 
            // btnMoveTool
            // 
            this.btnMoveTool.FlatAppearance.BorderSize = 0;
            this.btnMoveTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveTool.Location = new System.Drawing.Point(57, 3);
            this.btnMoveTool.Name = "btnMoveTool";
            this.btnMoveTool.Size = new System.Drawing.Size(24, 24);
            this.btnMoveTool.Text = "移";
            this.btnMoveTool.Click += new System.EventHandler(this.btnMoveTool_Click);
            // 
            // btnRectSelect
            // 
            this.btnRectSelect.FlatAppearance.BorderSize = 0;
            this.btnRectSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRectSelect.Location = new System.Drawing.Point(87, 3);
            this.btnRectSelect.Name = "btnRectSelect";
            this.btnRectSelect.Size = new System.Drawing.Size(24, 24);
            this.btnRectSelect.Text = "矩";
            // 
            // btnMagicTool
            // 
            this.btnMagicTool.FlatAppearance.BorderSize = 0;
            this.btnMagicTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMagicTool.Location = new System.Drawing.Point(117, 3);
            this.btnMagicTool.Name = "btnMagicTool";
            this.btnMagicTool.Size = new System.Drawing.Size(24, 24);
            this.btnMagicTool.Text = "魔";
            // 
            // btnPolygon
            // 
            this.btnPolygon.FlatAppearance.BorderSize = 0;
            this.btnPolygon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPolygon.Location = new System.Drawing.Point(147, 3);
            this.btnPolygon.Name = "btnPolygon";
            this.btnPolygon.Size = new System.Drawing.Size(24, 24);
            this.btnPolygon.Text = "多";
            this.btnPolygon.Click += new System.EventHandler(this.btnPolygon_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(177, 3);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(50, 24);
            this.btnOpen.Text = "打开";
            // 
            // btnSaveStd
            // 
            this.btnSaveStd.Location = new System.Drawing.Point(233, 3);
            this.btnSaveStd.Name = "btnSaveStd";
            this.btnSaveStd.Size = new System.Drawing.Size(50, 24);
            this.btnSaveStd.Text = "保存";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(289, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(50, 24);
            this.btnAdd.Text = "添加";
            // 
            // lblZoomStd
            // 
            this.lblZoomStd.AutoSize = true;
            this.lblZoomStd.Location = new System.Drawing.Point(345, 7);
            this.lblZoomStd.Name = "lblZoomStd";
            this.lblZoomStd.Text = "100%";
            // 
            // navigationFrame1
            // 
            this.navigationFrame1.Controls.Add(this.navigationPage1);
            this.navigationFrame1.Controls.Add(this.navigationPage2);
            this.navigationFrame1.Controls.Add(this.navigationPage3);
            this.navigationFrame1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationFrame1.Name = "navigationFrame1";
            this.navigationFrame1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.navigationPage1,
            this.navigationPage2,
            this.navigationPage3});
            this.navigationFrame1.SelectedPage = this.navigationPage3;
            this.navigationFrame1.Size = new System.Drawing.Size(400, 50);
            this.navigationFrame1.Text = "navigationFrame1";
            // 
            // navigationPage1
            // 
            this.navigationPage1.Controls.Add(this.label69);
            this.navigationPage1.Controls.Add(this.txtRectSelectX);
            this.navigationPage1.Controls.Add(this.label70);
            this.navigationPage1.Controls.Add(this.txtRectSelectY);
            this.navigationPage1.Caption = "navigationPage1";
            this.navigationPage1.Name = "navigationPage1";
            // 
            // navigationPage2
            // 
            this.navigationPage2.Controls.Add(this.label4);
            this.navigationPage2.Controls.Add(this.trackBarMagic);
            this.navigationPage2.Controls.Add(this.txtMagicValue);
            this.navigationPage2.Caption = "navigationPage2";
            this.navigationPage2.Name = "navigationPage2";
            // 
            // navigationPage3
            // 
            this.navigationPage3.Controls.Add(this.label5);
            this.navigationPage3.Controls.Add(this.label25);
            this.navigationPage3.Controls.Add(this.nudMarkLine2);
            this.navigationPage3.Controls.Add(this.trackBar3);
            this.navigationPage3.Caption = "navigationPage3";
            this.navigationPage3.Name = "navigationPage3";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(10, 7);
            this.label69.Name = "label69";
            this.label69.Text = "宽:";
            // 
            // txtRectSelectX
            // 
            this.txtRectSelectX.Location = new System.Drawing.Point(42, 3);
            this.txtRectSelectX.Name = "txtRectSelectX";
            this.txtRectSelectX.Size = new System.Drawing.Size(60, 21);
            this.txtRectSelectX.Text = "10";
            this.txtRectSelectX.TextChanged += new System.EventHandler(this.txtRectSelectX_TextChanged);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(108, 7);
            this.label70.Name = "label70";
            this.label70.Text = "高:";
            // 
            // txtRectSelectY
            // 
            this.txtRectSelectY.Location = new System.Drawing.Point(140, 3);
            this.txtRectSelectY.Name = "txtRectSelectY";
            this.txtRectSelectY.Size = new System.Drawing.Size(60, 21);
            this.txtRectSelectY.Text = "10";
            this.txtRectSelectY.TextChanged += new System.EventHandler(this.txtRectSelectY_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 7);
            this.label4.Name = "label4";
            this.label4.Text = "容差:";
            // 
            // trackBarMagic
            // 
            this.trackBarMagic.Location = new System.Drawing.Point(57, 3);
            this.trackBarMagic.Maximum = 100;
            this.trackBarMagic.Name = "trackBarMagic";
            this.trackBarMagic.Size = new System.Drawing.Size(120, 45);
            this.trackBarMagic.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMagic.Scroll += new System.EventHandler(this.trackBarMagic_Scroll);
            // 
            // txtMagicValue
            // 
            this.txtMagicValue.Location = new System.Drawing.Point(183, 3);
            this.txtMagicValue.Name = "txtMagicValue";
            this.txtMagicValue.Size = new System.Drawing.Size(60, 21);
            this.txtMagicValue.Text = "";
            this.txtMagicValue.TextChanged += new System.EventHandler(this.txtMagicValue_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 7);
            this.label5.Name = "label5";
            this.label5.Text = "拖动鼠标移动图片";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(135, 7);
            this.label25.Name = "label25";
            this.label25.Text = "标记线:";
            // 
            // nudMarkLine2
            // 
            this.nudMarkLine2.Location = new System.Drawing.Point(196, 3);
            this.nudMarkLine2.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.nudMarkLine2.Name = "nudMarkLine2";
            this.nudMarkLine2.Size = new System.Drawing.Size(70, 21);
            this.nudMarkLine2.ValueChanged += new System.EventHandler(this.nudMarkLine2_ValueChanged);
            // 
            // trackBar3
            // 
            this.trackBar3.Location = new System.Drawing.Point(272, 3);
            this.trackBar3.Maximum = 10000;
            this.trackBar3.Name = "trackBar3";
            this.trackBar3.Size = new System.Drawing.Size(120, 45);
            this.trackBar3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar3.Scroll += new System.EventHandler(this.trackBar3_Scroll);
            // 
            // lbl_LabStd
            // 
            this.lbl_LabStd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbl_LabStd.Name = "lbl_LabStd";
            this.lbl_LabStd.Size = new System.Drawing.Size(400, 48);
            this.lbl_LabStd.Text = "L:\r\na:\r\nb:";
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(600, 200);
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1,
            this.dockPanel5});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip"});
            // 
            // FormSpectralImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 860);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dockPanel5);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FormSpectralImage";
            this.Text = "光谱图像系统";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpectralImage_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSpectralImage_FormClosed);
            this.Load += new System.EventHandler(this.FormSpectralImage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.panelContainer1.ResumeLayout(false);
            this.dockPanel3.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.dockPanel4.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            this.dockPanel5.ResumeLayout(false);
            this.dockPanel5_Container.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteStartX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLaserPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBokuan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeSpan)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlackTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInnerWhiteTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame1)).EndInit();
            this.navigationFrame1.ResumeLayout(false);
            this.navigationPage1.ResumeLayout(false);
            this.navigationPage1.PerformLayout();
            this.navigationPage2.ResumeLayout(false);
            this.navigationPage2.PerformLayout();
            this.navigationPage3.ResumeLayout(false);
            this.navigationPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarkLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
