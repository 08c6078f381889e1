namespace ImageSpec.UserControls
{
    partial class FormLens
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton btnFocusAdd;
        private DevExpress.XtraEditors.SimpleButton btnFocusReduce;
        private System.Windows.Forms.NumericUpDown nudFocusAdd;
        private DevExpress.XtraEditors.SimpleButton btnFocusMax;
        private DevExpress.XtraEditors.SimpleButton btnFocusMin;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnApertureMax;
        private System.Windows.Forms.NumericUpDown nudAperture;
        private DevExpress.XtraEditors.SimpleButton btnApertureAdd;
        private DevExpress.XtraEditors.SimpleButton btnApertureReduce;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox txtLaserLength;
        private DevExpress.XtraEditors.SimpleButton btnLaserMeasure;
        private DevExpress.XtraEditors.SimpleButton btnLaserOpen;
        private DevExpress.XtraEditors.SimpleButton btnResetFocus;
        private System.Windows.Forms.RadioButton rdoDisableFocus;
        private System.Windows.Forms.RadioButton rdoEnableFocus;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nudDistance;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudFocalLength;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportLensAdjustFile;
        private DevExpress.XtraEditors.TextEdit textEditLensAdjustFile;
        private System.Windows.Forms.CheckBox checkBoxLensAdjust;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtAutoFocus;
        private DevExpress.XtraEditors.SimpleButton btnAutoFocal;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;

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
            this.rdoDisableFocus = new System.Windows.Forms.RadioButton();
            this.rdoEnableFocus = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFocusAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusReduce = new DevExpress.XtraEditors.SimpleButton();
            this.nudFocusAdd = new System.Windows.Forms.NumericUpDown();
            this.btnResetFocus = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusMax = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusMin = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnApertureMax = new DevExpress.XtraEditors.SimpleButton();
            this.btnApertureAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnApertureReduce = new DevExpress.XtraEditors.SimpleButton();
            this.nudAperture = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtLaserLength = new System.Windows.Forms.TextBox();
            this.btnLaserMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.btnLaserOpen = new DevExpress.XtraEditors.SimpleButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxLensAdjust = new System.Windows.Forms.CheckBox();
            this.textEditLensAdjustFile = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonImportLensAdjustFile = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.nudFocalLength = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.nudDistance = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtAutoFocus = new System.Windows.Forms.TextBox();
            this.btnAutoFocal = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFocusAdd)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAperture)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.panel10.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLensAdjustFile.Properties)).BeginInit();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFocalLength)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistance)).BeginInit();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoDisableFocus
            // 
            this.rdoDisableFocus.AutoSize = true;
            this.rdoDisableFocus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoDisableFocus.Location = new System.Drawing.Point(185, 3);
            this.rdoDisableFocus.Name = "rdoDisableFocus";
            this.rdoDisableFocus.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.rdoDisableFocus.Size = new System.Drawing.Size(74, 22);
            this.rdoDisableFocus.TabIndex = 165;
            this.rdoDisableFocus.Text = "不启用";
            this.rdoDisableFocus.UseVisualStyleBackColor = true;
            this.rdoDisableFocus.CheckedChanged += new System.EventHandler(this.rdoDisableFocus_CheckedChanged);
            // 
            // rdoEnableFocus
            // 
            this.rdoEnableFocus.AutoSize = true;
            this.rdoEnableFocus.Checked = true;
            this.rdoEnableFocus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoEnableFocus.Location = new System.Drawing.Point(121, 3);
            this.rdoEnableFocus.Name = "rdoEnableFocus";
            this.rdoEnableFocus.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.rdoEnableFocus.Size = new System.Drawing.Size(58, 22);
            this.rdoEnableFocus.TabIndex = 164;
            this.rdoEnableFocus.TabStop = true;
            this.rdoEnableFocus.Text = "启用";
            this.rdoEnableFocus.UseVisualStyleBackColor = true;
            this.rdoEnableFocus.CheckedChanged += new System.EventHandler(this.rdoEnableFocus_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanel2);
            this.groupBox2.Controls.Add(this.btnResetFocus);
            this.groupBox2.Controls.Add(this.btnFocusMax);
            this.groupBox2.Controls.Add(this.btnFocusMin);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(408, 192);
            this.groupBox2.TabIndex = 42;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "聚焦调节";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.Controls.Add(this.btnFocusAdd);
            this.flowLayoutPanel2.Controls.Add(this.btnFocusReduce);
            this.flowLayoutPanel2.Controls.Add(this.nudFocusAdd);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(6, 111);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(390, 30);
            this.flowLayoutPanel2.TabIndex = 45;
            // 
            // btnFocusAdd
            // 
            this.btnFocusAdd.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnFocusAdd.Appearance.Options.UseFont = true;
            this.btnFocusAdd.AutoSize = true;
            this.btnFocusAdd.Location = new System.Drawing.Point(0, 0);
            this.btnFocusAdd.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnFocusAdd.MinimumSize = new System.Drawing.Size(65, 30);
            this.btnFocusAdd.Name = "btnFocusAdd";
            this.btnFocusAdd.Size = new System.Drawing.Size(65, 30);
            this.btnFocusAdd.TabIndex = 42;
            this.btnFocusAdd.Text = "增大";
            this.btnFocusAdd.Click += new System.EventHandler(this.btnFocusAdd_Click);
            // 
            // btnFocusReduce
            // 
            this.btnFocusReduce.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnFocusReduce.Appearance.Options.UseFont = true;
            this.btnFocusReduce.AutoSize = true;
            this.btnFocusReduce.Location = new System.Drawing.Point(77, 0);
            this.btnFocusReduce.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.btnFocusReduce.MinimumSize = new System.Drawing.Size(65, 30);
            this.btnFocusReduce.Name = "btnFocusReduce";
            this.btnFocusReduce.Size = new System.Drawing.Size(65, 30);
            this.btnFocusReduce.TabIndex = 43;
            this.btnFocusReduce.Text = "缩小";
            this.btnFocusReduce.Click += new System.EventHandler(this.btnFocusReduce_Click);
            // 
            // nudFocusAdd
            // 
            this.nudFocusAdd.Font = new System.Drawing.Font("宋体", 12F);
            this.nudFocusAdd.Location = new System.Drawing.Point(154, 2);
            this.nudFocusAdd.Margin = new System.Windows.Forms.Padding(12, 2, 0, 2);
            this.nudFocusAdd.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudFocusAdd.Name = "nudFocusAdd";
            this.nudFocusAdd.Size = new System.Drawing.Size(61, 26);
            this.nudFocusAdd.TabIndex = 40;
            this.nudFocusAdd.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // btnResetFocus
            // 
            this.btnResetFocus.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnResetFocus.Appearance.Options.UseFont = true;
            this.btnResetFocus.AutoSize = true;
            this.btnResetFocus.Location = new System.Drawing.Point(7, 148);
            this.btnResetFocus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetFocus.MinimumSize = new System.Drawing.Size(93, 30);
            this.btnResetFocus.Name = "btnResetFocus";
            this.btnResetFocus.Size = new System.Drawing.Size(93, 30);
            this.btnResetFocus.TabIndex = 44;
            this.btnResetFocus.Text = "复位透镜";
            this.btnResetFocus.Click += new System.EventHandler(this.btnResetFocus_Click);
            // 
            // btnFocusMax
            // 
            this.btnFocusMax.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnFocusMax.Appearance.Options.UseFont = true;
            this.btnFocusMax.AutoSize = true;
            this.btnFocusMax.Location = new System.Drawing.Point(7, 66);
            this.btnFocusMax.MinimumSize = new System.Drawing.Size(192, 34);
            this.btnFocusMax.Name = "btnFocusMax";
            this.btnFocusMax.Size = new System.Drawing.Size(192, 34);
            this.btnFocusMax.TabIndex = 39;
            this.btnFocusMax.Text = "最大(成像无穷远)";
            this.btnFocusMax.Click += new System.EventHandler(this.btnFocusMax_Click);
            // 
            // btnFocusMin
            // 
            this.btnFocusMin.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnFocusMin.Appearance.Options.UseFont = true;
            this.btnFocusMin.AutoSize = true;
            this.btnFocusMin.Location = new System.Drawing.Point(6, 26);
            this.btnFocusMin.MinimumSize = new System.Drawing.Size(148, 34);
            this.btnFocusMin.Name = "btnFocusMin";
            this.btnFocusMin.Size = new System.Drawing.Size(148, 34);
            this.btnFocusMin.TabIndex = 37;
            this.btnFocusMin.Text = "最小(成像最近)";
            this.btnFocusMin.Click += new System.EventHandler(this.btnFocusMin_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.flowLayoutPanel5);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(8, 200);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 14, 3, 16);
            this.groupBox3.Size = new System.Drawing.Size(408, 79);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "光圈";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.btnApertureMax);
            this.flowLayoutPanel5.Controls.Add(this.btnApertureAdd);
            this.flowLayoutPanel5.Controls.Add(this.btnApertureReduce);
            this.flowLayoutPanel5.Controls.Add(this.nudAperture);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(6, 30);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(384, 30);
            this.flowLayoutPanel5.TabIndex = 121;
            // 
            // btnApertureMax
            // 
            this.btnApertureMax.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnApertureMax.Appearance.Options.UseFont = true;
            this.btnApertureMax.AutoSize = true;
            this.btnApertureMax.Location = new System.Drawing.Point(0, 0);
            this.btnApertureMax.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnApertureMax.MinimumSize = new System.Drawing.Size(65, 30);
            this.btnApertureMax.Name = "btnApertureMax";
            this.btnApertureMax.Size = new System.Drawing.Size(65, 30);
            this.btnApertureMax.TabIndex = 120;
            this.btnApertureMax.Text = "全开";
            this.btnApertureMax.Click += new System.EventHandler(this.btnApertureMax_Click);
            // 
            // btnApertureAdd
            // 
            this.btnApertureAdd.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnApertureAdd.Appearance.Options.UseFont = true;
            this.btnApertureAdd.AutoSize = true;
            this.btnApertureAdd.Location = new System.Drawing.Point(77, 0);
            this.btnApertureAdd.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.btnApertureAdd.MinimumSize = new System.Drawing.Size(65, 30);
            this.btnApertureAdd.Name = "btnApertureAdd";
            this.btnApertureAdd.Size = new System.Drawing.Size(65, 30);
            this.btnApertureAdd.TabIndex = 34;
            this.btnApertureAdd.Text = "增大";
            this.btnApertureAdd.Click += new System.EventHandler(this.btnApertureAdd_Click);
            // 
            // btnApertureReduce
            // 
            this.btnApertureReduce.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnApertureReduce.Appearance.Options.UseFont = true;
            this.btnApertureReduce.AutoSize = true;
            this.btnApertureReduce.Location = new System.Drawing.Point(154, 0);
            this.btnApertureReduce.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.btnApertureReduce.MinimumSize = new System.Drawing.Size(65, 30);
            this.btnApertureReduce.Name = "btnApertureReduce";
            this.btnApertureReduce.Size = new System.Drawing.Size(65, 30);
            this.btnApertureReduce.TabIndex = 35;
            this.btnApertureReduce.Text = "缩小";
            this.btnApertureReduce.Click += new System.EventHandler(this.btnApertureReduce_Click);
            // 
            // nudAperture
            // 
            this.nudAperture.Location = new System.Drawing.Point(231, 2);
            this.nudAperture.Margin = new System.Windows.Forms.Padding(12, 2, 0, 2);
            this.nudAperture.Name = "nudAperture";
            this.nudAperture.Size = new System.Drawing.Size(61, 26);
            this.nudAperture.TabIndex = 36;
            this.nudAperture.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudAperture.ValueChanged += new System.EventHandler(this.nudAperture_ValueChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtLaserLength);
            this.groupBox5.Controls.Add(this.btnLaserMeasure);
            this.groupBox5.Controls.Add(this.btnLaserOpen);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Location = new System.Drawing.Point(8, 279);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(10, 10, 3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(408, 63);
            this.groupBox5.TabIndex = 43;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "激光";
            // 
            // txtLaserLength
            // 
            this.txtLaserLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLaserLength.Location = new System.Drawing.Point(153, 25);
            this.txtLaserLength.Name = "txtLaserLength";
            this.txtLaserLength.ReadOnly = true;
            this.txtLaserLength.Size = new System.Drawing.Size(243, 26);
            this.txtLaserLength.TabIndex = 125;
            // 
            // btnLaserMeasure
            // 
            this.btnLaserMeasure.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnLaserMeasure.Appearance.Options.UseFont = true;
            this.btnLaserMeasure.Location = new System.Drawing.Point(80, 21);
            this.btnLaserMeasure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLaserMeasure.Name = "btnLaserMeasure";
            this.btnLaserMeasure.Size = new System.Drawing.Size(65, 30);
            this.btnLaserMeasure.TabIndex = 120;
            this.btnLaserMeasure.Text = "测量";
            this.btnLaserMeasure.Click += new System.EventHandler(this.btnLaserMeasure_Click);
            // 
            // btnLaserOpen
            // 
            this.btnLaserOpen.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnLaserOpen.Appearance.Options.UseFont = true;
            this.btnLaserOpen.Location = new System.Drawing.Point(6, 21);
            this.btnLaserOpen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLaserOpen.Name = "btnLaserOpen";
            this.btnLaserOpen.Size = new System.Drawing.Size(65, 30);
            this.btnLaserOpen.TabIndex = 121;
            this.btnLaserOpen.Text = "打开";
            this.btnLaserOpen.Click += new System.EventHandler(this.btnLaserOpen_Click);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.flowLayoutPanel6);
            this.panel10.Controls.Add(this.panel5);
            this.panel10.Controls.Add(this.panel1);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(424, 286);
            this.panel10.TabIndex = 145;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel6.Controls.Add(this.checkBoxLensAdjust);
            this.flowLayoutPanel6.Controls.Add(this.textEditLensAdjustFile);
            this.flowLayoutPanel6.Controls.Add(this.simpleButtonImportLensAdjustFile);
            this.flowLayoutPanel6.Controls.Add(this.simpleButtonClear);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(12, 85);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(397, 91);
            this.flowLayoutPanel6.TabIndex = 173;
            // 
            // checkBoxLensAdjust
            // 
            this.checkBoxLensAdjust.AutoSize = true;
            this.checkBoxLensAdjust.Location = new System.Drawing.Point(3, 3);
            this.checkBoxLensAdjust.Name = "checkBoxLensAdjust";
            this.checkBoxLensAdjust.Size = new System.Drawing.Size(91, 20);
            this.checkBoxLensAdjust.TabIndex = 169;
            this.checkBoxLensAdjust.Text = "镜头校正";
            this.checkBoxLensAdjust.UseVisualStyleBackColor = true;
            this.checkBoxLensAdjust.CheckedChanged += new System.EventHandler(this.checkBoxLensAdjust_CheckedChanged);
            // 
            // textEditLensAdjustFile
            // 
            this.textEditLensAdjustFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditLensAdjustFile.Enabled = false;
            this.textEditLensAdjustFile.Location = new System.Drawing.Point(100, 3);
            this.textEditLensAdjustFile.Name = "textEditLensAdjustFile";
            this.textEditLensAdjustFile.Size = new System.Drawing.Size(278, 20);
            this.textEditLensAdjustFile.TabIndex = 170;
            // 
            // simpleButtonImportLensAdjustFile
            // 
            this.simpleButtonImportLensAdjustFile.AutoSize = true;
            this.simpleButtonImportLensAdjustFile.Location = new System.Drawing.Point(3, 29);
            this.simpleButtonImportLensAdjustFile.Name = "simpleButtonImportLensAdjustFile";
            this.simpleButtonImportLensAdjustFile.Padding = new System.Windows.Forms.Padding(4);
            this.simpleButtonImportLensAdjustFile.Size = new System.Drawing.Size(113, 30);
            this.simpleButtonImportLensAdjustFile.TabIndex = 171;
            this.simpleButtonImportLensAdjustFile.Text = "导入镜头校正文件";
            this.simpleButtonImportLensAdjustFile.Click += new System.EventHandler(this.simpleButtonImportLensAdjustFile_Click);
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.AutoSize = true;
            this.simpleButtonClear.Location = new System.Drawing.Point(122, 29);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.simpleButtonClear.Size = new System.Drawing.Size(53, 30);
            this.simpleButtonClear.TabIndex = 172;
            this.simpleButtonClear.Text = "清空";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClera_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.flowLayoutPanel1);
            this.panel5.Controls.Add(this.flowLayoutPanel3);
            this.panel5.Location = new System.Drawing.Point(12, 11);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(398, 70);
            this.panel5.TabIndex = 174;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label10);
            this.flowLayoutPanel1.Controls.Add(this.nudFocalLength);
            this.flowLayoutPanel1.Controls.Add(this.label12);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 32);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(396, 32);
            this.flowLayoutPanel1.TabIndex = 167;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Left;
            this.label10.Font = new System.Drawing.Font("宋体", 12F);
            this.label10.Location = new System.Drawing.Point(5, 0);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 36);
            this.label10.TabIndex = 87;
            this.label10.Text = "焦距";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudFocalLength
            // 
            this.nudFocalLength.DecimalPlaces = 2;
            this.nudFocalLength.Font = new System.Drawing.Font("宋体", 12F);
            this.nudFocalLength.Location = new System.Drawing.Point(55, 5);
            this.nudFocalLength.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.nudFocalLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudFocalLength.Name = "nudFocalLength";
            this.nudFocalLength.Size = new System.Drawing.Size(93, 26);
            this.nudFocalLength.TabIndex = 88;
            this.nudFocalLength.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.nudFocalLength.ValueChanged += new System.EventHandler(this.nudFocalLength_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(158, 0);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label12.Name = "label12";
            this.label12.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.label12.Size = new System.Drawing.Size(24, 24);
            this.label12.TabIndex = 142;
            this.label12.Text = "mm";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.label11);
            this.flowLayoutPanel3.Controls.Add(this.nudDistance);
            this.flowLayoutPanel3.Controls.Add(this.label13);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(396, 32);
            this.flowLayoutPanel3.TabIndex = 168;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("宋体", 12F);
            this.label11.Location = new System.Drawing.Point(5, 0);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 36);
            this.label11.TabIndex = 89;
            this.label11.Text = "距离";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudDistance
            // 
            this.nudDistance.DecimalPlaces = 3;
            this.nudDistance.Font = new System.Drawing.Font("宋体", 12F);
            this.nudDistance.Location = new System.Drawing.Point(55, 5);
            this.nudDistance.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.nudDistance.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudDistance.Name = "nudDistance";
            this.nudDistance.Size = new System.Drawing.Size(93, 26);
            this.nudDistance.TabIndex = 90;
            this.nudDistance.Value = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.nudDistance.ValueChanged += new System.EventHandler(this.nudDistance_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(158, 0);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.label13.Size = new System.Drawing.Size(16, 24);
            this.label13.TabIndex = 143;
            this.label13.Text = "m";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.flowLayoutPanel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(12, 183);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(399, 91);
            this.panel1.TabIndex = 166;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.label2);
            this.flowLayoutPanel4.Controls.Add(this.rdoEnableFocus);
            this.flowLayoutPanel4.Controls.Add(this.rdoDisableFocus);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(397, 32);
            this.flowLayoutPanel4.TabIndex = 166;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 28);
            this.label2.TabIndex = 163;
            this.label2.Text = "是否启用对焦:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtAutoFocus);
            this.panel2.Controls.Add(this.btnAutoFocal);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(397, 51);
            this.panel2.TabIndex = 167;
            // 
            // txtAutoFocus
            // 
            this.txtAutoFocus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAutoFocus.Location = new System.Drawing.Point(111, 12);
            this.txtAutoFocus.Margin = new System.Windows.Forms.Padding(10, 12, 3, 3);
            this.txtAutoFocus.Name = "txtAutoFocus";
            this.txtAutoFocus.ReadOnly = true;
            this.txtAutoFocus.Size = new System.Drawing.Size(274, 26);
            this.txtAutoFocus.TabIndex = 162;
            // 
            // btnAutoFocal
            // 
            this.btnAutoFocal.Appearance.Font = new System.Drawing.Font("宋体", 12F);
            this.btnAutoFocal.Appearance.Options.UseFont = true;
            this.btnAutoFocal.AutoSize = true;
            this.btnAutoFocal.Location = new System.Drawing.Point(7, 10);
            this.btnAutoFocal.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.btnAutoFocal.Name = "btnAutoFocal";
            this.btnAutoFocal.Padding = new System.Windows.Forms.Padding(4);
            this.btnAutoFocal.Size = new System.Drawing.Size(81, 31);
            this.btnAutoFocal.TabIndex = 46;
            this.btnAutoFocal.Text = "自动对焦";
            this.btnAutoFocal.Click += new System.EventHandler(this.btnAutoFocal_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.groupBox5);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Location = new System.Drawing.Point(0, 292);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(8);
            this.panel3.Size = new System.Drawing.Size(424, 461);
            this.panel3.TabIndex = 147;
            // 
            // FormLens
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(424, 755);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel10);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.Name = "FormLens";
            this.Text = "FormLens";
            this.Load += new System.EventHandler(this.FormLens_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFocusAdd)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAperture)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLensAdjustFile.Properties)).EndInit();
            this.panel5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFocalLength)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistance)).EndInit();
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
