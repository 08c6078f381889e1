namespace ImageSpec.UserControls
{
    partial class FormSimpleSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel3 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            DevExpress.XtraEditors.Repository.TrackBarLabel trackBarLabel4 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdo2 = new System.Windows.Forms.RadioButton();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btn2SamplePos = new DevExpress.XtraEditors.SimpleButton();
            this.btn2MeasurePos = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveTo = new DevExpress.XtraEditors.SimpleButton();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.nudDstPosition = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nudSpeed = new System.Windows.Forms.NumericUpDown();
            this.btnStop = new DevExpress.XtraEditors.SimpleButton();
            this.chxAutoSpeed = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnCloseLight = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenLight = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtAutoFocus = new System.Windows.Forms.TextBox();
            this.btnAutoFocal = new DevExpress.XtraEditors.SimpleButton();
            this.panel12 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblFrame = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.nudFramNum = new System.Windows.Forms.NumericUpDown();
            this.lblFrameNum = new System.Windows.Forms.Label();
            this.panelGainEther = new System.Windows.Forms.Panel();
            this.radioButtonGainHeight = new System.Windows.Forms.RadioButton();
            this.radioButtonGainLow = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.panelGain = new System.Windows.Forms.Panel();
            this.label57 = new System.Windows.Forms.Label();
            this.nudGain = new System.Windows.Forms.NumericUpDown();
            this.panel9 = new System.Windows.Forms.Panel();
            this.checkBoxAutoFrameRate = new System.Windows.Forms.CheckBox();
            this.label56 = new System.Windows.Forms.Label();
            this.nudFrame = new System.Windows.Forms.NumericUpDown();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkBoxAutoExposure = new System.Windows.Forms.CheckBox();
            this.nudExporsureTime = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panelCIE = new System.Windows.Forms.Panel();
            this.numericUpDownLight = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.trackBarControlLight = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_B_Rate = new System.Windows.Forms.Panel();
            this.numericUpDownRGB_B_Rate = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.trackBarControlRGB_B_Rate = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_G_Rate = new System.Windows.Forms.Panel();
            this.numericUpDownRGB_G_Rate = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.trackBarControlRGB_G_Rate = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_R_Rate = new System.Windows.Forms.Panel();
            this.numericUpDownRGB_R_Rate = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.trackBarControlRGB_R_Rate = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_B = new System.Windows.Forms.Panel();
            this.numericUpDownB = new System.Windows.Forms.NumericUpDown();
            this.panel15 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.trackBarControl4 = new DevExpress.XtraEditors.TrackBarControl();
            this.label13 = new System.Windows.Forms.Label();
            this.trackBarControlB = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_G = new System.Windows.Forms.Panel();
            this.numericUpDownG = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.trackBarControlG = new DevExpress.XtraEditors.TrackBarControl();
            this.panelRGB_R = new System.Windows.Forms.Panel();
            this.numericUpDownR = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.trackBarControlR = new DevExpress.XtraEditors.TrackBarControl();
            this.panel16 = new System.Windows.Forms.Panel();
            this.txtMaxSignal = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panelBIndex = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.cbxB = new System.Windows.Forms.ComboBox();
            this.panelGIndex = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.cbxG = new System.Windows.Forms.ComboBox();
            this.panelRIndex = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.cbxR = new System.Windows.Forms.ComboBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.rdoCIERGB = new System.Windows.Forms.RadioButton();
            this.rdoCustomRgb = new System.Windows.Forms.RadioButton();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdoOrigin = new System.Windows.Forms.RadioButton();
            this.rdoAfterCalibration = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDstPosition)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFramNum)).BeginInit();
            this.panelGainEther.SuspendLayout();
            this.panelGain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGain)).BeginInit();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFrame)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudExporsureTime)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panelCIE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLight.Properties)).BeginInit();
            this.panelRGB_B_Rate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_B_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_B_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_B_Rate.Properties)).BeginInit();
            this.panelRGB_G_Rate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_G_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_G_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_G_Rate.Properties)).BeginInit();
            this.panelRGB_R_Rate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_R_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_R_Rate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_R_Rate.Properties)).BeginInit();
            this.panelRGB_B.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).BeginInit();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlB.Properties)).BeginInit();
            this.panelRGB_G.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlG.Properties)).BeginInit();
            this.panelRGB_R.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlR.Properties)).BeginInit();
            this.panel16.SuspendLayout();
            this.panelBIndex.SuspendLayout();
            this.panelGIndex.SuspendLayout();
            this.panelRIndex.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Controls.Add(this.chxAutoSpeed);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(10, 1009);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox2.Size = new System.Drawing.Size(368, 260);
            this.groupBox2.TabIndex = 97;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "电机";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.rdo2);
            this.panel2.Controls.Add(this.rdo1);
            this.panel2.Controls.Add(this.btnMove);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(5, 186);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(358, 40);
            this.panel2.TabIndex = 1;
            // 
            // rdo2
            // 
            this.rdo2.AutoSize = true;
            this.rdo2.Location = new System.Drawing.Point(118, 11);
            this.rdo2.Name = "rdo2";
            this.rdo2.Size = new System.Drawing.Size(58, 20);
            this.rdo2.TabIndex = 142;
            this.rdo2.Text = "反向";
            this.rdo2.UseVisualStyleBackColor = true;
            // 
            // rdo1
            // 
            this.rdo1.AutoSize = true;
            this.rdo1.Checked = true;
            this.rdo1.Location = new System.Drawing.Point(55, 11);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(58, 20);
            this.rdo1.TabIndex = 141;
            this.rdo1.TabStop = true;
            this.rdo1.Text = "正向";
            this.rdo1.UseVisualStyleBackColor = true;
            this.rdo1.CheckedChanged += new System.EventHandler(this.rdo1_CheckedChanged);
            // 
            // btnMove
            // 
            this.btnMove.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnMove.Appearance.Options.UseFont = true;
            this.btnMove.Location = new System.Drawing.Point(184, 5);
            this.btnMove.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(80, 32);
            this.btnMove.TabIndex = 131;
            this.btnMove.Text = "运行";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 135;
            this.label1.Text = "方向";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btn2SamplePos);
            this.panel1.Controls.Add(this.btn2MeasurePos);
            this.panel1.Controls.Add(this.btnMoveTo);
            this.panel1.Controls.Add(this.btnReset);
            this.panel1.Controls.Add(this.nudDstPosition);
            this.panel1.Location = new System.Drawing.Point(5, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(358, 80);
            this.panel1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 12);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 16);
            this.label4.TabIndex = 142;
            this.label4.Text = "mm";
            // 
            // btn2SamplePos
            // 
            this.btn2SamplePos.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btn2SamplePos.Appearance.Options.UseFont = true;
            this.btn2SamplePos.Location = new System.Drawing.Point(96, 44);
            this.btn2SamplePos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn2SamplePos.Name = "btn2SamplePos";
            this.btn2SamplePos.Size = new System.Drawing.Size(80, 32);
            this.btn2SamplePos.TabIndex = 141;
            this.btn2SamplePos.Text = "放样位置";
            this.btn2SamplePos.Click += new System.EventHandler(this.btn2SamplePos_Click);
            // 
            // btn2MeasurePos
            // 
            this.btn2MeasurePos.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btn2MeasurePos.Appearance.Options.UseFont = true;
            this.btn2MeasurePos.Location = new System.Drawing.Point(185, 44);
            this.btn2MeasurePos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn2MeasurePos.Name = "btn2MeasurePos";
            this.btn2MeasurePos.Size = new System.Drawing.Size(80, 32);
            this.btn2MeasurePos.TabIndex = 140;
            this.btn2MeasurePos.Text = "测量位置";
            this.btn2MeasurePos.Click += new System.EventHandler(this.btn2MeasurePos_Click);
            // 
            // btnMoveTo
            // 
            this.btnMoveTo.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnMoveTo.Appearance.Options.UseFont = true;
            this.btnMoveTo.Location = new System.Drawing.Point(8, 4);
            this.btnMoveTo.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnMoveTo.Name = "btnMoveTo";
            this.btnMoveTo.Size = new System.Drawing.Size(80, 32);
            this.btnMoveTo.TabIndex = 139;
            this.btnMoveTo.Text = "移动到";
            this.btnMoveTo.Click += new System.EventHandler(this.btnMoveTo_Click);
            // 
            // btnReset
            // 
            this.btnReset.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnReset.Appearance.Options.UseFont = true;
            this.btnReset.Location = new System.Drawing.Point(7, 44);
            this.btnReset.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 32);
            this.btnReset.TabIndex = 134;
            this.btnReset.Text = "复位";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // nudDstPosition
            // 
            this.nudDstPosition.DecimalPlaces = 2;
            this.nudDstPosition.Location = new System.Drawing.Point(97, 7);
            this.nudDstPosition.Margin = new System.Windows.Forms.Padding(5);
            this.nudDstPosition.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudDstPosition.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.nudDstPosition.Name = "nudDstPosition";
            this.nudDstPosition.Size = new System.Drawing.Size(80, 26);
            this.nudDstPosition.TabIndex = 138;
            this.nudDstPosition.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.nudSpeed);
            this.panel3.Controls.Add(this.btnStop);
            this.panel3.Location = new System.Drawing.Point(5, 52);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(358, 44);
            this.panel3.TabIndex = 133;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(144, 14);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 141;
            this.label3.Text = "mm/s";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 140;
            this.label2.Text = "速度";
            // 
            // nudSpeed
            // 
            this.nudSpeed.DecimalPlaces = 3;
            this.nudSpeed.Location = new System.Drawing.Point(55, 9);
            this.nudSpeed.Margin = new System.Windows.Forms.Padding(5);
            this.nudSpeed.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudSpeed.Name = "nudSpeed";
            this.nudSpeed.Size = new System.Drawing.Size(80, 26);
            this.nudSpeed.TabIndex = 139;
            this.nudSpeed.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudSpeed.ValueChanged += new System.EventHandler(this.nudSpeed_ValueChanged);
            // 
            // btnStop
            // 
            this.btnStop.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnStop.Appearance.Options.UseFont = true;
            this.btnStop.Location = new System.Drawing.Point(193, 6);
            this.btnStop.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(79, 32);
            this.btnStop.TabIndex = 132;
            this.btnStop.Text = "停止";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // chxAutoSpeed
            // 
            this.chxAutoSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chxAutoSpeed.AutoSize = true;
            this.chxAutoSpeed.Checked = true;
            this.chxAutoSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxAutoSpeed.Location = new System.Drawing.Point(5, 27);
            this.chxAutoSpeed.Name = "chxAutoSpeed";
            this.chxAutoSpeed.Size = new System.Drawing.Size(155, 20);
            this.chxAutoSpeed.TabIndex = 142;
            this.chxAutoSpeed.Text = "自动设置电机速度";
            this.chxAutoSpeed.UseVisualStyleBackColor = true;
            this.chxAutoSpeed.CheckedChanged += new System.EventHandler(this.chxAutoSpeed_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnCloseLight);
            this.groupBox4.Controls.Add(this.btnOpenLight);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(10, 1269);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(368, 69);
            this.groupBox4.TabIndex = 93;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "光源";
            // 
            // btnCloseLight
            // 
            this.btnCloseLight.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseLight.Appearance.Options.UseFont = true;
            this.btnCloseLight.Location = new System.Drawing.Point(137, 25);
            this.btnCloseLight.Name = "btnCloseLight";
            this.btnCloseLight.Size = new System.Drawing.Size(80, 32);
            this.btnCloseLight.TabIndex = 26;
            this.btnCloseLight.Text = "关闭";
            this.btnCloseLight.Click += new System.EventHandler(this.btnCloseLight_Click);
            // 
            // btnOpenLight
            // 
            this.btnOpenLight.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenLight.Appearance.Options.UseFont = true;
            this.btnOpenLight.Location = new System.Drawing.Point(38, 25);
            this.btnOpenLight.Name = "btnOpenLight";
            this.btnOpenLight.Size = new System.Drawing.Size(80, 32);
            this.btnOpenLight.TabIndex = 25;
            this.btnOpenLight.Text = "打开";
            this.btnOpenLight.Click += new System.EventHandler(this.btnOpenLight_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.txtAutoFocus);
            this.groupBox3.Controls.Add(this.btnAutoFocal);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(10, 1338);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(368, 82);
            this.groupBox3.TabIndex = 92;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "镜头";
            // 
            // txtAutoFocus
            // 
            this.txtAutoFocus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAutoFocus.Location = new System.Drawing.Point(117, 28);
            this.txtAutoFocus.Name = "txtAutoFocus";
            this.txtAutoFocus.ReadOnly = true;
            this.txtAutoFocus.Size = new System.Drawing.Size(240, 26);
            this.txtAutoFocus.TabIndex = 164;
            // 
            // btnAutoFocal
            // 
            this.btnAutoFocal.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnAutoFocal.Appearance.Options.UseFont = true;
            this.btnAutoFocal.AutoSize = true;
            this.btnAutoFocal.Location = new System.Drawing.Point(6, 23);
            this.btnAutoFocal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAutoFocal.MaximumSize = new System.Drawing.Size(90, 0);
            this.btnAutoFocal.MinimumSize = new System.Drawing.Size(90, 33);
            this.btnAutoFocal.Name = "btnAutoFocal";
            this.btnAutoFocal.Size = new System.Drawing.Size(90, 33);
            this.btnAutoFocal.TabIndex = 163;
            this.btnAutoFocal.Text = "自动对焦";
            this.btnAutoFocal.Click += new System.EventHandler(this.btnAutoFocal_Click);
            // 
            // panel12
            // 
            this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel12.AutoScroll = true;
            this.panel12.Controls.Add(this.groupBox3);
            this.panel12.Controls.Add(this.groupBox4);
            this.panel12.Controls.Add(this.groupBox2);
            this.panel12.Controls.Add(this.groupBox1);
            this.panel12.Controls.Add(this.groupBox5);
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Padding = new System.Windows.Forms.Padding(10);
            this.panel12.Size = new System.Drawing.Size(405, 833);
            this.panel12.TabIndex = 94;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel6);
            this.groupBox1.Controls.Add(this.panelGainEther);
            this.groupBox1.Controls.Add(this.panelGain);
            this.groupBox1.Controls.Add(this.panel9);
            this.groupBox1.Controls.Add(this.panel7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox1.Location = new System.Drawing.Point(10, 660);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.MinimumSize = new System.Drawing.Size(250, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(368, 349);
            this.groupBox1.TabIndex = 96;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "相机";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label9);
            this.panel5.Controls.Add(this.lblFrame);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Font = new System.Drawing.Font("宋体", 12F);
            this.panel5.Location = new System.Drawing.Point(5, 304);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(358, 40);
            this.panel5.TabIndex = 96;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 16);
            this.label9.TabIndex = 95;
            this.label9.Text = "当前采集帧频";
            // 
            // lblFrame
            // 
            this.lblFrame.AutoSize = true;
            this.lblFrame.Location = new System.Drawing.Point(178, 12);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(64, 16);
            this.lblFrame.TabIndex = 94;
            this.lblFrame.Text = "0 帧/秒";
            this.lblFrame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.nudFramNum);
            this.panel6.Controls.Add(this.lblFrameNum);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(5, 264);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(358, 40);
            this.panel6.TabIndex = 0;
            // 
            // nudFramNum
            // 
            this.nudFramNum.Location = new System.Drawing.Point(139, 7);
            this.nudFramNum.Margin = new System.Windows.Forms.Padding(5);
            this.nudFramNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudFramNum.Name = "nudFramNum";
            this.nudFramNum.Size = new System.Drawing.Size(103, 26);
            this.nudFramNum.TabIndex = 92;
            this.nudFramNum.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudFramNum.ValueChanged += new System.EventHandler(this.nudFramNum_ValueChanged);
            // 
            // lblFrameNum
            // 
            this.lblFrameNum.AutoSize = true;
            this.lblFrameNum.Location = new System.Drawing.Point(7, 12);
            this.lblFrameNum.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblFrameNum.Name = "lblFrameNum";
            this.lblFrameNum.Size = new System.Drawing.Size(72, 16);
            this.lblFrameNum.TabIndex = 93;
            this.lblFrameNum.Text = "采集帧数";
            // 
            // panelGainEther
            // 
            this.panelGainEther.Controls.Add(this.radioButtonGainHeight);
            this.panelGainEther.Controls.Add(this.radioButtonGainLow);
            this.panelGainEther.Controls.Add(this.label10);
            this.panelGainEther.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGainEther.Location = new System.Drawing.Point(5, 224);
            this.panelGainEther.Name = "panelGainEther";
            this.panelGainEther.Size = new System.Drawing.Size(358, 40);
            this.panelGainEther.TabIndex = 100;
            // 
            // radioButtonGainHeight
            // 
            this.radioButtonGainHeight.Location = new System.Drawing.Point(201, 7);
            this.radioButtonGainHeight.Name = "radioButtonGainHeight";
            this.radioButtonGainHeight.Size = new System.Drawing.Size(90, 26);
            this.radioButtonGainHeight.TabIndex = 2;
            this.radioButtonGainHeight.Text = "高";
            this.radioButtonGainHeight.UseVisualStyleBackColor = true;
            // 
            // radioButtonGainLow
            // 
            this.radioButtonGainLow.Checked = true;
            this.radioButtonGainLow.Location = new System.Drawing.Point(139, 7);
            this.radioButtonGainLow.Name = "radioButtonGainLow";
            this.radioButtonGainLow.Size = new System.Drawing.Size(56, 26);
            this.radioButtonGainLow.TabIndex = 1;
            this.radioButtonGainLow.TabStop = true;
            this.radioButtonGainLow.Text = "低";
            this.radioButtonGainLow.UseVisualStyleBackColor = true;
            this.radioButtonGainLow.CheckedChanged += new System.EventHandler(this.radioButtonGainLow_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "增益";
            // 
            // panelGain
            // 
            this.panelGain.Controls.Add(this.label57);
            this.panelGain.Controls.Add(this.nudGain);
            this.panelGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGain.Location = new System.Drawing.Point(5, 184);
            this.panelGain.Name = "panelGain";
            this.panelGain.Size = new System.Drawing.Size(358, 40);
            this.panelGain.TabIndex = 99;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("宋体", 12F);
            this.label57.Location = new System.Drawing.Point(7, 12);
            this.label57.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(40, 16);
            this.label57.TabIndex = 88;
            this.label57.Text = "增益";
            // 
            // nudGain
            // 
            this.nudGain.DecimalPlaces = 2;
            this.nudGain.Font = new System.Drawing.Font("宋体", 12F);
            this.nudGain.Location = new System.Drawing.Point(139, 7);
            this.nudGain.Margin = new System.Windows.Forms.Padding(5);
            this.nudGain.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudGain.Name = "nudGain";
            this.nudGain.Size = new System.Drawing.Size(103, 26);
            this.nudGain.TabIndex = 87;
            this.nudGain.ValueChanged += new System.EventHandler(this.nudGain_ValueChanged);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.checkBoxAutoFrameRate);
            this.panel9.Controls.Add(this.label56);
            this.panel9.Controls.Add(this.nudFrame);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(5, 104);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(358, 80);
            this.panel9.TabIndex = 99;
            // 
            // checkBoxAutoFrameRate
            // 
            this.checkBoxAutoFrameRate.AutoSize = true;
            this.checkBoxAutoFrameRate.Checked = true;
            this.checkBoxAutoFrameRate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoFrameRate.Location = new System.Drawing.Point(139, 48);
            this.checkBoxAutoFrameRate.Name = "checkBoxAutoFrameRate";
            this.checkBoxAutoFrameRate.Size = new System.Drawing.Size(91, 20);
            this.checkBoxAutoFrameRate.TabIndex = 89;
            this.checkBoxAutoFrameRate.Text = "自动帧频";
            this.checkBoxAutoFrameRate.UseVisualStyleBackColor = true;
            this.checkBoxAutoFrameRate.CheckedChanged += new System.EventHandler(this.checkBoxAutoFrameRate_CheckedChanged);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("宋体", 12F);
            this.label56.Location = new System.Drawing.Point(7, 32);
            this.label56.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(40, 16);
            this.label56.TabIndex = 85;
            this.label56.Text = "帧频";
            // 
            // nudFrame
            // 
            this.nudFrame.DecimalPlaces = 2;
            this.nudFrame.Font = new System.Drawing.Font("宋体", 12F);
            this.nudFrame.Location = new System.Drawing.Point(139, 12);
            this.nudFrame.Margin = new System.Windows.Forms.Padding(5);
            this.nudFrame.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudFrame.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudFrame.Name = "nudFrame";
            this.nudFrame.Size = new System.Drawing.Size(103, 26);
            this.nudFrame.TabIndex = 86;
            this.nudFrame.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.nudFrame.ValueChanged += new System.EventHandler(this.nudFrame_ValueChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.checkBoxAutoExposure);
            this.panel7.Controls.Add(this.nudExporsureTime);
            this.panel7.Controls.Add(this.label55);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(5, 24);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(358, 80);
            this.panel7.TabIndex = 98;
            // 
            // checkBoxAutoExposure
            // 
            this.checkBoxAutoExposure.AutoSize = true;
            this.checkBoxAutoExposure.Location = new System.Drawing.Point(139, 47);
            this.checkBoxAutoExposure.Name = "checkBoxAutoExposure";
            this.checkBoxAutoExposure.Size = new System.Drawing.Size(91, 20);
            this.checkBoxAutoExposure.TabIndex = 85;
            this.checkBoxAutoExposure.Text = "自动曝光";
            this.checkBoxAutoExposure.UseVisualStyleBackColor = true;
            this.checkBoxAutoExposure.CheckedChanged += new System.EventHandler(this.checkBoxAutoExposure_CheckedChanged);
            // 
            // nudExporsureTime
            // 
            this.nudExporsureTime.Font = new System.Drawing.Font("宋体", 12F);
            this.nudExporsureTime.Location = new System.Drawing.Point(139, 13);
            this.nudExporsureTime.Margin = new System.Windows.Forms.Padding(5);
            this.nudExporsureTime.Maximum = new decimal(new int[] { 60000000, 0, 0, 0 });
            this.nudExporsureTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudExporsureTime.Name = "nudExporsureTime";
            this.nudExporsureTime.Size = new System.Drawing.Size(103, 26);
            this.nudExporsureTime.TabIndex = 84;
            this.nudExporsureTime.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudExporsureTime.ValueChanged += new System.EventHandler(this.nudExporsureTime_ValueChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("宋体", 12F);
            this.label55.Location = new System.Drawing.Point(7, 32);
            this.label55.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label55.MaximumSize = new System.Drawing.Size(120, 0);
            this.label55.MinimumSize = new System.Drawing.Size(120, 16);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(120, 16);
            this.label55.TabIndex = 83;
            this.label55.Text = "曝光时间(us)";
            // 
            // groupBox5
            // 
            this.groupBox5.AutoSize = true;
            this.groupBox5.Controls.Add(this.panel13);
            this.groupBox5.Controls.Add(this.panel17);
            this.groupBox5.Controls.Add(this.panel4);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Font = new System.Drawing.Font("宋体", 12F);
            this.groupBox5.Location = new System.Drawing.Point(10, 10);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox5.Size = new System.Drawing.Size(368, 650);
            this.groupBox5.TabIndex = 95;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "显示设置";
            // 
            // panel13
            // 
            this.panel13.AutoSize = true;
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Controls.Add(this.panelCIE);
            this.panel13.Controls.Add(this.panelRGB_B_Rate);
            this.panel13.Controls.Add(this.panelRGB_G_Rate);
            this.panel13.Controls.Add(this.panelRGB_R_Rate);
            this.panel13.Controls.Add(this.panelRGB_B);
            this.panel13.Controls.Add(this.panelRGB_G);
            this.panel13.Controls.Add(this.panelRGB_R);
            this.panel13.Controls.Add(this.panel16);
            this.panel13.Controls.Add(this.panelBIndex);
            this.panel13.Controls.Add(this.panelGIndex);
            this.panel13.Controls.Add(this.panelRIndex);
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(10, 94);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(348, 546);
            this.panel13.TabIndex = 143;
            // 
            // panelCIE
            // 
            this.panelCIE.AutoSize = true;
            this.panelCIE.Controls.Add(this.numericUpDownLight);
            this.panelCIE.Controls.Add(this.label16);
            this.panelCIE.Controls.Add(this.trackBarControlLight);
            this.panelCIE.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCIE.Location = new System.Drawing.Point(0, 495);
            this.panelCIE.Margin = new System.Windows.Forms.Padding(0);
            this.panelCIE.Name = "panelCIE";
            this.panelCIE.Size = new System.Drawing.Size(346, 49);
            this.panelCIE.TabIndex = 145;
            // 
            // numericUpDownLight
            // 
            this.numericUpDownLight.Location = new System.Drawing.Point(253, 13);
            this.numericUpDownLight.Name = "numericUpDownLight";
            this.numericUpDownLight.Size = new System.Drawing.Size(49, 26);
            this.numericUpDownLight.TabIndex = 143;
            this.numericUpDownLight.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownLight.ValueChanged += new System.EventHandler(this.numericUpDownLight_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 10F);
            this.label16.Location = new System.Drawing.Point(4, 17);
            this.label16.MaximumSize = new System.Drawing.Size(78, 0);
            this.label16.MinimumSize = new System.Drawing.Size(78, 14);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(78, 14);
            this.label16.TabIndex = 44;
            this.label16.Text = "亮度调节";
            // 
            // trackBarControlLight
            // 
            this.trackBarControlLight.EditValue = 10;
            this.trackBarControlLight.Location = new System.Drawing.Point(84, 1);
            this.trackBarControlLight.Name = "trackBarControlLight";
            this.trackBarControlLight.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlLight.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlLight.Properties.LargeChange = 100;
            this.trackBarControlLight.Properties.Maximum = 100;
            this.trackBarControlLight.Properties.SmallChange = 5;
            this.trackBarControlLight.Properties.TickFrequency = 10;
            this.trackBarControlLight.Size = new System.Drawing.Size(160, 45);
            this.trackBarControlLight.TabIndex = 142;
            this.trackBarControlLight.Value = 10;
            this.trackBarControlLight.ValueChanged += new System.EventHandler(this.trackBarControlLight_ValueChanged);
            // 
            // panelRGB_B_Rate
            // 
            this.panelRGB_B_Rate.Controls.Add(this.numericUpDownRGB_B_Rate);
            this.panelRGB_B_Rate.Controls.Add(this.label17);
            this.panelRGB_B_Rate.Controls.Add(this.trackBarControlRGB_B_Rate);
            this.panelRGB_B_Rate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_B_Rate.Location = new System.Drawing.Point(0, 445);
            this.panelRGB_B_Rate.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_B_Rate.Name = "panelRGB_B_Rate";
            this.panelRGB_B_Rate.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_B_Rate.TabIndex = 148;
            // 
            // numericUpDownRGB_B_Rate
            // 
            this.numericUpDownRGB_B_Rate.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownRGB_B_Rate.Name = "numericUpDownRGB_B_Rate";
            this.numericUpDownRGB_B_Rate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownRGB_B_Rate.TabIndex = 146;
            this.numericUpDownRGB_B_Rate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownRGB_B_Rate.ValueChanged += new System.EventHandler(this.numericUpDownRGB_B_Rate_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 16);
            this.label17.TabIndex = 44;
            this.label17.Text = "B";
            // 
            // trackBarControlRGB_B_Rate
            // 
            this.trackBarControlRGB_B_Rate.EditValue = 1;
            this.trackBarControlRGB_B_Rate.Location = new System.Drawing.Point(47, 2);
            this.trackBarControlRGB_B_Rate.Name = "trackBarControlRGB_B_Rate";
            this.trackBarControlRGB_B_Rate.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlRGB_B_Rate.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlRGB_B_Rate.Properties.LargeChange = 10;
            this.trackBarControlRGB_B_Rate.Properties.Maximum = 100;
            this.trackBarControlRGB_B_Rate.Properties.TickFrequency = 10;
            this.trackBarControlRGB_B_Rate.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlRGB_B_Rate.TabIndex = 142;
            this.trackBarControlRGB_B_Rate.Value = 1;
            this.trackBarControlRGB_B_Rate.ValueChanged += new System.EventHandler(this.trackBarControlRGB_B_Rate_ValueChanged);
            // 
            // panelRGB_G_Rate
            // 
            this.panelRGB_G_Rate.Controls.Add(this.numericUpDownRGB_G_Rate);
            this.panelRGB_G_Rate.Controls.Add(this.label18);
            this.panelRGB_G_Rate.Controls.Add(this.trackBarControlRGB_G_Rate);
            this.panelRGB_G_Rate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_G_Rate.Location = new System.Drawing.Point(0, 395);
            this.panelRGB_G_Rate.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_G_Rate.Name = "panelRGB_G_Rate";
            this.panelRGB_G_Rate.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_G_Rate.TabIndex = 149;
            // 
            // numericUpDownRGB_G_Rate
            // 
            this.numericUpDownRGB_G_Rate.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownRGB_G_Rate.Name = "numericUpDownRGB_G_Rate";
            this.numericUpDownRGB_G_Rate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownRGB_G_Rate.TabIndex = 144;
            this.numericUpDownRGB_G_Rate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownRGB_G_Rate.ValueChanged += new System.EventHandler(this.numericUpDownRGB_G_Rate_ValueChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 16);
            this.label18.TabIndex = 44;
            this.label18.Text = "G";
            // 
            // trackBarControlRGB_G_Rate
            // 
            this.trackBarControlRGB_G_Rate.EditValue = 1;
            this.trackBarControlRGB_G_Rate.Location = new System.Drawing.Point(47, 3);
            this.trackBarControlRGB_G_Rate.Name = "trackBarControlRGB_G_Rate";
            this.trackBarControlRGB_G_Rate.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlRGB_G_Rate.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            trackBarLabel1.Label = "100";
            trackBarLabel2.Label = "100";
            trackBarLabel2.Value = 100;
            this.trackBarControlRGB_G_Rate.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            trackBarLabel1,
            trackBarLabel2});
            this.trackBarControlRGB_G_Rate.Properties.LargeChange = 10;
            this.trackBarControlRGB_G_Rate.Properties.Maximum = 100;
            this.trackBarControlRGB_G_Rate.Properties.SmallChange = 10;
            this.trackBarControlRGB_G_Rate.Properties.TickFrequency = 10;
            this.trackBarControlRGB_G_Rate.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlRGB_G_Rate.TabIndex = 142;
            this.trackBarControlRGB_G_Rate.Value = 1;
            this.trackBarControlRGB_G_Rate.ValueChanged += new System.EventHandler(this.trackBarControlRGB_G_Rate_ValueChanged);
            // 
            // panelRGB_R_Rate
            // 
            this.panelRGB_R_Rate.Controls.Add(this.numericUpDownRGB_R_Rate);
            this.panelRGB_R_Rate.Controls.Add(this.label19);
            this.panelRGB_R_Rate.Controls.Add(this.trackBarControlRGB_R_Rate);
            this.panelRGB_R_Rate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_R_Rate.Location = new System.Drawing.Point(0, 345);
            this.panelRGB_R_Rate.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_R_Rate.Name = "panelRGB_R_Rate";
            this.panelRGB_R_Rate.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_R_Rate.TabIndex = 150;
            // 
            // numericUpDownRGB_R_Rate
            // 
            this.numericUpDownRGB_R_Rate.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownRGB_R_Rate.Name = "numericUpDownRGB_R_Rate";
            this.numericUpDownRGB_R_Rate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownRGB_R_Rate.TabIndex = 144;
            this.numericUpDownRGB_R_Rate.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownRGB_R_Rate.ValueChanged += new System.EventHandler(this.numericUpDownRGB_R_Rate_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 14);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(16, 16);
            this.label19.TabIndex = 44;
            this.label19.Text = "R";
            // 
            // trackBarControlRGB_R_Rate
            // 
            this.trackBarControlRGB_R_Rate.EditValue = 1;
            this.trackBarControlRGB_R_Rate.Location = new System.Drawing.Point(47, 3);
            this.trackBarControlRGB_R_Rate.Name = "trackBarControlRGB_R_Rate";
            this.trackBarControlRGB_R_Rate.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlRGB_R_Rate.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlRGB_R_Rate.Properties.LargeChange = 10;
            this.trackBarControlRGB_R_Rate.Properties.Maximum = 100;
            this.trackBarControlRGB_R_Rate.Properties.TickFrequency = 10;
            this.trackBarControlRGB_R_Rate.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlRGB_R_Rate.TabIndex = 142;
            this.trackBarControlRGB_R_Rate.Value = 1;
            this.trackBarControlRGB_R_Rate.ValueChanged += new System.EventHandler(this.trackBarControlRGB_R_Rate_ValueChanged);
            // 
            // panelRGB_B
            // 
            this.panelRGB_B.Controls.Add(this.numericUpDownB);
            this.panelRGB_B.Controls.Add(this.panel15);
            this.panelRGB_B.Controls.Add(this.label13);
            this.panelRGB_B.Controls.Add(this.trackBarControlB);
            this.panelRGB_B.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_B.Location = new System.Drawing.Point(0, 295);
            this.panelRGB_B.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_B.Name = "panelRGB_B";
            this.panelRGB_B.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_B.TabIndex = 144;
            // 
            // numericUpDownB
            // 
            this.numericUpDownB.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownB.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownB.Name = "numericUpDownB";
            this.numericUpDownB.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownB.TabIndex = 146;
            this.numericUpDownB.Value = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownB.ValueChanged += new System.EventHandler(this.numericUpDownB_ValueChanged);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.label14);
            this.panel15.Controls.Add(this.trackBarControl4);
            this.panel15.Location = new System.Drawing.Point(0, 50);
            this.panel15.Margin = new System.Windows.Forms.Padding(0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(248, 50);
            this.panel15.TabIndex = 145;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 16);
            this.label14.TabIndex = 44;
            this.label14.Text = "CIE";
            // 
            // trackBarControl4
            // 
            this.trackBarControl4.EditValue = null;
            this.trackBarControl4.Location = new System.Drawing.Point(47, 2);
            this.trackBarControl4.Name = "trackBarControl4";
            this.trackBarControl4.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControl4.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControl4.Size = new System.Drawing.Size(175, 45);
            this.trackBarControl4.TabIndex = 142;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(16, 16);
            this.label13.TabIndex = 44;
            this.label13.Text = "B";
            // 
            // trackBarControlB
            // 
            this.trackBarControlB.EditValue = 1;
            this.trackBarControlB.Location = new System.Drawing.Point(47, 2);
            this.trackBarControlB.Name = "trackBarControlB";
            this.trackBarControlB.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlB.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlB.Properties.LargeChange = 100;
            this.trackBarControlB.Properties.Maximum = 16384;
            this.trackBarControlB.Properties.Minimum = 1;
            this.trackBarControlB.Properties.SmallChange = 10;
            this.trackBarControlB.Properties.TickFrequency = 1000;
            this.trackBarControlB.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlB.TabIndex = 142;
            this.trackBarControlB.Value = 1;
            this.trackBarControlB.ValueChanged += new System.EventHandler(this.trackBarControlB_ValueChanged);
            // 
            // panelRGB_G
            // 
            this.panelRGB_G.Controls.Add(this.numericUpDownG);
            this.panelRGB_G.Controls.Add(this.label12);
            this.panelRGB_G.Controls.Add(this.trackBarControlG);
            this.panelRGB_G.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_G.Location = new System.Drawing.Point(0, 245);
            this.panelRGB_G.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_G.Name = "panelRGB_G";
            this.panelRGB_G.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_G.TabIndex = 143;
            // 
            // numericUpDownG
            // 
            this.numericUpDownG.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownG.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownG.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownG.Name = "numericUpDownG";
            this.numericUpDownG.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownG.TabIndex = 144;
            this.numericUpDownG.Value = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownG.ValueChanged += new System.EventHandler(this.numericUpDownG_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(16, 16);
            this.label12.TabIndex = 44;
            this.label12.Text = "G";
            // 
            // trackBarControlG
            // 
            this.trackBarControlG.EditValue = 1;
            this.trackBarControlG.Location = new System.Drawing.Point(47, 3);
            this.trackBarControlG.Name = "trackBarControlG";
            this.trackBarControlG.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlG.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            trackBarLabel3.Label = "100";
            trackBarLabel4.Label = "100";
            trackBarLabel4.Value = 100;
            this.trackBarControlG.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            trackBarLabel3,
            trackBarLabel4});
            this.trackBarControlG.Properties.LargeChange = 100;
            this.trackBarControlG.Properties.Maximum = 16384;
            this.trackBarControlG.Properties.Minimum = 1;
            this.trackBarControlG.Properties.SmallChange = 10;
            this.trackBarControlG.Properties.TickFrequency = 1000;
            this.trackBarControlG.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlG.TabIndex = 142;
            this.trackBarControlG.Value = 1;
            this.trackBarControlG.ValueChanged += new System.EventHandler(this.trackBarControlG_ValueChanged);
            // 
            // panelRGB_R
            // 
            this.panelRGB_R.Controls.Add(this.numericUpDownR);
            this.panelRGB_R.Controls.Add(this.label11);
            this.panelRGB_R.Controls.Add(this.trackBarControlR);
            this.panelRGB_R.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRGB_R.Location = new System.Drawing.Point(0, 195);
            this.panelRGB_R.Margin = new System.Windows.Forms.Padding(0);
            this.panelRGB_R.Name = "panelRGB_R";
            this.panelRGB_R.Size = new System.Drawing.Size(346, 50);
            this.panelRGB_R.TabIndex = 142;
            // 
            // numericUpDownR
            // 
            this.numericUpDownR.Location = new System.Drawing.Point(229, 12);
            this.numericUpDownR.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownR.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownR.Name = "numericUpDownR";
            this.numericUpDownR.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownR.TabIndex = 144;
            this.numericUpDownR.Value = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numericUpDownR.ValueChanged += new System.EventHandler(this.numericUpDownR_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(16, 16);
            this.label11.TabIndex = 44;
            this.label11.Text = "R";
            // 
            // trackBarControlR
            // 
            this.trackBarControlR.EditValue = 1;
            this.trackBarControlR.Location = new System.Drawing.Point(47, 3);
            this.trackBarControlR.Name = "trackBarControlR";
            this.trackBarControlR.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlR.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlR.Properties.LargeChange = 100;
            this.trackBarControlR.Properties.Maximum = 16384;
            this.trackBarControlR.Properties.Minimum = 1;
            this.trackBarControlR.Properties.SmallChange = 10;
            this.trackBarControlR.Properties.TickFrequency = 1000;
            this.trackBarControlR.Size = new System.Drawing.Size(180, 45);
            this.trackBarControlR.TabIndex = 142;
            this.trackBarControlR.Value = 1;
            this.trackBarControlR.ValueChanged += new System.EventHandler(this.trackBarControlR_ValueChanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.txtMaxSignal);
            this.panel16.Controls.Add(this.label5);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 144);
            this.panel16.Margin = new System.Windows.Forms.Padding(0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(346, 51);
            this.panel16.TabIndex = 95;
            this.panel16.Visible = false;
            // 
            // txtMaxSignal
            // 
            this.txtMaxSignal.Location = new System.Drawing.Point(176, 14);
            this.txtMaxSignal.Name = "txtMaxSignal";
            this.txtMaxSignal.Size = new System.Drawing.Size(67, 26);
            this.txtMaxSignal.TabIndex = 133;
            this.txtMaxSignal.Text = "4095";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 134;
            this.label5.Text = "RGB255对应的值";
            this.label5.Visible = false;
            // 
            // panelBIndex
            // 
            this.panelBIndex.Controls.Add(this.label26);
            this.panelBIndex.Controls.Add(this.cbxB);
            this.panelBIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBIndex.Location = new System.Drawing.Point(0, 112);
            this.panelBIndex.Margin = new System.Windows.Forms.Padding(0);
            this.panelBIndex.Name = "panelBIndex";
            this.panelBIndex.Size = new System.Drawing.Size(346, 32);
            this.panelBIndex.TabIndex = 141;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 8);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(16, 16);
            this.label26.TabIndex = 47;
            this.label26.Text = "B";
            // 
            // cbxB
            // 
            this.cbxB.FormattingEnabled = true;
            this.cbxB.Location = new System.Drawing.Point(34, 5);
            this.cbxB.Name = "cbxB";
            this.cbxB.Size = new System.Drawing.Size(229, 24);
            this.cbxB.TabIndex = 46;
            // 
            // panelGIndex
            // 
            this.panelGIndex.Controls.Add(this.label25);
            this.panelGIndex.Controls.Add(this.cbxG);
            this.panelGIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGIndex.Location = new System.Drawing.Point(0, 80);
            this.panelGIndex.Margin = new System.Windows.Forms.Padding(0);
            this.panelGIndex.Name = "panelGIndex";
            this.panelGIndex.Size = new System.Drawing.Size(346, 32);
            this.panelGIndex.TabIndex = 140;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(16, 16);
            this.label25.TabIndex = 45;
            this.label25.Text = "G";
            // 
            // cbxG
            // 
            this.cbxG.FormattingEnabled = true;
            this.cbxG.Location = new System.Drawing.Point(35, 5);
            this.cbxG.Name = "cbxG";
            this.cbxG.Size = new System.Drawing.Size(230, 24);
            this.cbxG.TabIndex = 44;
            // 
            // panelRIndex
            // 
            this.panelRIndex.Controls.Add(this.label24);
            this.panelRIndex.Controls.Add(this.cbxR);
            this.panelRIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRIndex.Location = new System.Drawing.Point(0, 48);
            this.panelRIndex.Margin = new System.Windows.Forms.Padding(0);
            this.panelRIndex.Name = "panelRIndex";
            this.panelRIndex.Size = new System.Drawing.Size(346, 32);
            this.panelRIndex.TabIndex = 139;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(13, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(16, 16);
            this.label24.TabIndex = 43;
            this.label24.Text = "R";
            // 
            // cbxR
            // 
            this.cbxR.FormattingEnabled = true;
            this.cbxR.Location = new System.Drawing.Point(35, 5);
            this.cbxR.Name = "cbxR";
            this.cbxR.Size = new System.Drawing.Size(228, 24);
            this.cbxR.TabIndex = 42;
            // 
            // panel14
            // 
            this.panel14.AutoSize = true;
            this.panel14.Controls.Add(this.label8);
            this.panel14.Controls.Add(this.rdoCIERGB);
            this.panel14.Controls.Add(this.rdoCustomRgb);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Margin = new System.Windows.Forms.Padding(0);
            this.panel14.Name = "panel14";
            this.panel14.Padding = new System.Windows.Forms.Padding(10);
            this.panel14.Size = new System.Drawing.Size(346, 48);
            this.panel14.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F);
            this.label8.Location = new System.Drawing.Point(2, 15);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.MaximumSize = new System.Drawing.Size(76, 48);
            this.label8.MinimumSize = new System.Drawing.Size(76, 20);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(2);
            this.label8.Size = new System.Drawing.Size(76, 20);
            this.label8.TabIndex = 138;
            this.label8.Text = "显示模式";
            // 
            // rdoCIERGB
            // 
            this.rdoCIERGB.AutoSize = true;
            this.rdoCIERGB.Checked = true;
            this.rdoCIERGB.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoCIERGB.Location = new System.Drawing.Point(104, 15);
            this.rdoCIERGB.Name = "rdoCIERGB";
            this.rdoCIERGB.Size = new System.Drawing.Size(82, 20);
            this.rdoCIERGB.TabIndex = 127;
            this.rdoCIERGB.TabStop = true;
            this.rdoCIERGB.Text = "CIE RGB";
            this.rdoCIERGB.UseVisualStyleBackColor = true;
            // 
            // rdoCustomRgb
            // 
            this.rdoCustomRgb.AutoSize = true;
            this.rdoCustomRgb.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoCustomRgb.Location = new System.Drawing.Point(211, 15);
            this.rdoCustomRgb.Name = "rdoCustomRgb";
            this.rdoCustomRgb.Size = new System.Drawing.Size(74, 20);
            this.rdoCustomRgb.TabIndex = 128;
            this.rdoCustomRgb.Text = "自定义";
            this.rdoCustomRgb.UseVisualStyleBackColor = true;
            // 
            // panel17
            // 
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(10, 74);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(348, 20);
            this.panel17.TabIndex = 95;
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.rdoOrigin);
            this.panel4.Controls.Add(this.rdoAfterCalibration);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 29);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel4.Size = new System.Drawing.Size(348, 45);
            this.panel4.TabIndex = 139;
            // 
            // rdoOrigin
            // 
            this.rdoOrigin.AutoSize = true;
            this.rdoOrigin.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoOrigin.Location = new System.Drawing.Point(17, 10);
            this.rdoOrigin.Name = "rdoOrigin";
            this.rdoOrigin.Size = new System.Drawing.Size(90, 20);
            this.rdoOrigin.TabIndex = 131;
            this.rdoOrigin.Text = "原始数据";
            this.rdoOrigin.UseVisualStyleBackColor = true;
            // 
            // rdoAfterCalibration
            // 
            this.rdoAfterCalibration.AutoSize = true;
            this.rdoAfterCalibration.Checked = true;
            this.rdoAfterCalibration.Font = new System.Drawing.Font("宋体", 12F);
            this.rdoAfterCalibration.Location = new System.Drawing.Point(175, 10);
            this.rdoAfterCalibration.Name = "rdoAfterCalibration";
            this.rdoAfterCalibration.Size = new System.Drawing.Size(106, 20);
            this.rdoAfterCalibration.TabIndex = 130;
            this.rdoAfterCalibration.TabStop = true;
            this.rdoAfterCalibration.Text = "校准后数据";
            this.rdoAfterCalibration.UseVisualStyleBackColor = true;
            this.rdoAfterCalibration.CheckedChanged += new System.EventHandler(this.rdoEnableWB_CheckedChanged);
            // 
            // FormSimpleSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 833);
            this.Controls.Add(this.panel12);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormSimpleSetting";
            this.Text = "FormSimpleSetting";
            this.Load += new System.EventHandler(this.FormSimpleSetting_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDstPosition)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpeed)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFramNum)).EndInit();
            this.panelGainEther.ResumeLayout(false);
            this.panelGainEther.PerformLayout();
            this.panelGain.ResumeLayout(false);
            this.panelGain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGain)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFrame)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudExporsureTime)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panelCIE.ResumeLayout(false);
            this.panelCIE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLight)).EndInit();
            this.panelRGB_B_Rate.ResumeLayout(false);
            this.panelRGB_B_Rate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_B_Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_B_Rate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_B_Rate)).EndInit();
            this.panelRGB_G_Rate.ResumeLayout(false);
            this.panelRGB_G_Rate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_G_Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_G_Rate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_G_Rate)).EndInit();
            this.panelRGB_R_Rate.ResumeLayout(false);
            this.panelRGB_R_Rate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRGB_R_Rate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_R_Rate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlRGB_R_Rate)).EndInit();
            this.panelRGB_B.ResumeLayout(false);
            this.panelRGB_B.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).EndInit();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlB)).EndInit();
            this.panelRGB_G.ResumeLayout(false);
            this.panelRGB_G.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlG)).EndInit();
            this.panelRGB_R.ResumeLayout(false);
            this.panelRGB_R.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlR)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panelBIndex.ResumeLayout(false);
            this.panelBIndex.PerformLayout();
            this.panelGIndex.ResumeLayout(false);
            this.panelGIndex.PerformLayout();
            this.panelRIndex.ResumeLayout(false);
            this.panelRIndex.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.SimpleButton btnStop;
        private System.Windows.Forms.NumericUpDown nudDstPosition;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtAutoFocus;
        private DevExpress.XtraEditors.SimpleButton btnAutoFocal;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudSpeed;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnMoveTo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btn2SamplePos;
        private DevExpress.XtraEditors.SimpleButton btn2MeasurePos;
        private System.Windows.Forms.RadioButton rdo2;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.SimpleButton btnCloseLight;
        private DevExpress.XtraEditors.SimpleButton btnOpenLight;
        private System.Windows.Forms.CheckBox chxAutoSpeed;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown nudFramNum;
        private System.Windows.Forms.Label lblFrameNum;
        private System.Windows.Forms.Panel panelGainEther;
        private System.Windows.Forms.RadioButton radioButtonGainHeight;
        private System.Windows.Forms.RadioButton radioButtonGainLow;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelGain;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown nudGain;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.NumericUpDown nudFrame;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.NumericUpDown nudExporsureTime;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Panel panelCIE;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlLight;
        private System.Windows.Forms.Panel panelRGB_B;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.TrackBarControl trackBarControl4;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlB;
        private System.Windows.Forms.Panel panelRGB_G;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlG;
        private System.Windows.Forms.Panel panelRGB_R;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlR;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TextBox txtMaxSignal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelBIndex;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cbxB;
        private System.Windows.Forms.Panel panelGIndex;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cbxG;
        private System.Windows.Forms.Panel panelRIndex;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cbxR;
        private System.Windows.Forms.RadioButton rdoCustomRgb;
        private System.Windows.Forms.RadioButton rdoCIERGB;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rdoOrigin;
        private System.Windows.Forms.RadioButton rdoAfterCalibration;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.NumericUpDown numericUpDownLight;
        private System.Windows.Forms.NumericUpDown numericUpDownB;
        private System.Windows.Forms.NumericUpDown numericUpDownG;
        private System.Windows.Forms.NumericUpDown numericUpDownR;
        private System.Windows.Forms.Panel panelRGB_B_Rate;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_B_Rate;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlRGB_B_Rate;
        private System.Windows.Forms.Panel panelRGB_G_Rate;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_G_Rate;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlRGB_G_Rate;
        private System.Windows.Forms.Panel panelRGB_R_Rate;
        private System.Windows.Forms.NumericUpDown numericUpDownRGB_R_Rate;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlRGB_R_Rate;
        private System.Windows.Forms.CheckBox checkBoxAutoFrameRate;
        private System.Windows.Forms.CheckBox checkBoxAutoExposure;
    }
}
