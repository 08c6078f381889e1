namespace ImageSpec
{
    partial class FormMeasureImage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMeasureImage));
            this.lbl_Lab = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.txtRectSelectX = new System.Windows.Forms.TextBox();
            this.trackBarMagic = new System.Windows.Forms.TrackBar();
            this.txtRectSelectY = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.navigationFrame1 = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.navigationPage1 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.txtMagicValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.navigationPage2 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.chxfixedRectangleSize = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRectH = new System.Windows.Forms.Label();
            this.lblRectW = new System.Windows.Forms.Label();
            this.navigationPage3 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tackBarRotateStd = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.nudRotation = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtCropWidth = new System.Windows.Forms.TextBox();
            this.txtCropHeight = new System.Windows.Forms.TextBox();
            this.navigationPage4 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.chxFixedEllipseSize = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtEllipseWidth = new System.Windows.Forms.TextBox();
            this.txtEllipseHeight = new System.Windows.Forms.TextBox();
            this.navigationPage5 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtGridWidth = new System.Windows.Forms.TextBox();
            this.txtGridHeight = new System.Windows.Forms.TextBox();
            this.navigationPage6 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPushpin = new System.Windows.Forms.Button();
            this.navigationPage7 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnCustomZoom = new System.Windows.Forms.Button();
            this.btnMoveTool = new System.Windows.Forms.Button();
            this.btnMagicTool = new System.Windows.Forms.Button();
            this.btnPolygon = new System.Windows.Forms.Button();
            this.btnCluster = new System.Windows.Forms.Button();
            this.btnCrop = new System.Windows.Forms.Button();
            this.btnGridSelect = new System.Windows.Forms.Button();
            this.btnRectSelect = new System.Windows.Forms.Button();
            this.btnEllipse = new System.Windows.Forms.Button();
            this.btnSaveStd = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtZoom = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.colorPickEdit1 = new DevExpress.XtraEditors.ColorPickEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureControl = new UserControlPicture();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMagic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame1)).BeginInit();
            this.navigationFrame1.SuspendLayout();
            this.navigationPage1.SuspendLayout();
            this.navigationPage2.SuspendLayout();
            this.navigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tackBarRotateStd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotation)).BeginInit();
            this.navigationPage4.SuspendLayout();
            this.navigationPage5.SuspendLayout();
            this.navigationPage6.SuspendLayout();
            this.navigationPage7.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Lab
            // 
            this.lbl_Lab.AutoSize = true;
            this.lbl_Lab.Font = new System.Drawing.Font("宋体", 9F);
            this.lbl_Lab.Location = new System.Drawing.Point(2, 32);
            this.lbl_Lab.Name = "lbl_Lab";
            this.lbl_Lab.Size = new System.Drawing.Size(17, 36);
            this.lbl_Lab.TabIndex = 76;
            this.lbl_Lab.Text = "L:\r\na:\r\nb:";
            this.lbl_Lab.Visible = false;
            // 
            // lblColor
            // 
            this.lblColor.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblColor.Location = new System.Drawing.Point(1, 3);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(24, 24);
            this.lblColor.TabIndex = 75;
            this.lblColor.Visible = false;
            // 
            // txtRectSelectX
            // 
            this.txtRectSelectX.Location = new System.Drawing.Point(93, 6);
            this.txtRectSelectX.Name = "txtRectSelectX";
            this.txtRectSelectX.Size = new System.Drawing.Size(39, 21);
            this.txtRectSelectX.TabIndex = 93;
            this.txtRectSelectX.Text = "200";
            this.txtRectSelectX.TextChanged += new System.EventHandler(this.txtRectSelectX_TextChanged);
            // 
            // trackBarMagic
            // 
            this.trackBarMagic.AutoSize = false;
            this.trackBarMagic.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackBarMagic.Location = new System.Drawing.Point(119, 4);
            this.trackBarMagic.Maximum = 100;
            this.trackBarMagic.Name = "trackBarMagic";
            this.trackBarMagic.Size = new System.Drawing.Size(171, 20);
            this.trackBarMagic.TabIndex = 89;
            this.trackBarMagic.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMagic.Value = 20;
            this.trackBarMagic.Scroll += new System.EventHandler(this.trackBarMagic_Scroll);
            // 
            // txtRectSelectY
            // 
            this.txtRectSelectY.Location = new System.Drawing.Point(164, 6);
            this.txtRectSelectY.Name = "txtRectSelectY";
            this.txtRectSelectY.Size = new System.Drawing.Size(39, 21);
            this.txtRectSelectY.TabIndex = 105;
            this.txtRectSelectY.Text = "200";
            this.txtRectSelectY.TextChanged += new System.EventHandler(this.txtRectSelectY_TextChanged);
            // 
            // navigationFrame1
            // 
            this.navigationFrame1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.navigationFrame1.Controls.Add(this.navigationPage1);
            this.navigationFrame1.Controls.Add(this.navigationPage2);
            this.navigationFrame1.Controls.Add(this.navigationPage3);
            this.navigationFrame1.Controls.Add(this.navigationPage4);
            this.navigationFrame1.Controls.Add(this.navigationPage5);
            this.navigationFrame1.Controls.Add(this.navigationPage6);
            this.navigationFrame1.Controls.Add(this.navigationPage7);
            this.navigationFrame1.Location = new System.Drawing.Point(0, 0);
            this.navigationFrame1.Margin = new System.Windows.Forms.Padding(4);
            this.navigationFrame1.Name = "navigationFrame1";
            this.navigationFrame1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.navigationPage1,
            this.navigationPage2,
            this.navigationPage3,
            this.navigationPage4,
            this.navigationPage5,
            this.navigationPage6,
            this.navigationPage7});
            this.navigationFrame1.SelectedPage = this.navigationPage3;
            this.navigationFrame1.Size = new System.Drawing.Size(446, 30);
            this.navigationFrame1.TabIndex = 118;
            this.navigationFrame1.Text = "navigationFrame1";
            this.navigationFrame1.TransitionAnimationProperties.FrameInterval = 1000;
            this.navigationFrame1.TransitionType = DevExpress.Utils.Animation.Transitions.Comb;
            // 
            // navigationPage1
            // 
            this.navigationPage1.Controls.Add(this.txtMagicValue);
            this.navigationPage1.Controls.Add(this.trackBarMagic);
            this.navigationPage1.Controls.Add(this.label2);
            this.navigationPage1.Margin = new System.Windows.Forms.Padding(4);
            this.navigationPage1.Name = "navigationPage1";
            this.navigationPage1.Size = new System.Drawing.Size(446, 30);
            // 
            // txtMagicValue
            // 
            this.txtMagicValue.Location = new System.Drawing.Point(75, 5);
            this.txtMagicValue.Margin = new System.Windows.Forms.Padding(4);
            this.txtMagicValue.Name = "txtMagicValue";
            this.txtMagicValue.Size = new System.Drawing.Size(37, 21);
            this.txtMagicValue.TabIndex = 110;
            this.txtMagicValue.Text = "20";
            this.txtMagicValue.TextChanged += new System.EventHandler(this.txtMagicValue_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 109;
            this.label2.Text = "魔棒设置:";
            // 
            // navigationPage2
            // 
            this.navigationPage2.Controls.Add(this.chxfixedRectangleSize);
            this.navigationPage2.Controls.Add(this.label1);
            this.navigationPage2.Controls.Add(this.lblRectH);
            this.navigationPage2.Controls.Add(this.txtRectSelectY);
            this.navigationPage2.Controls.Add(this.lblRectW);
            this.navigationPage2.Controls.Add(this.txtRectSelectX);
            this.navigationPage2.Margin = new System.Windows.Forms.Padding(4);
            this.navigationPage2.Name = "navigationPage2";
            this.navigationPage2.Size = new System.Drawing.Size(446, 30);
            // 
            // chxfixedRectangleSize
            // 
            this.chxfixedRectangleSize.AutoSize = true;
            this.chxfixedRectangleSize.Location = new System.Drawing.Point(214, 8);
            this.chxfixedRectangleSize.Name = "chxfixedRectangleSize";
            this.chxfixedRectangleSize.Size = new System.Drawing.Size(72, 16);
            this.chxfixedRectangleSize.TabIndex = 120;
            this.chxfixedRectangleSize.Text = "固定大小";
            this.chxfixedRectangleSize.UseVisualStyleBackColor = true;
            this.chxfixedRectangleSize.CheckedChanged += new System.EventHandler(this.chxRectangle_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 108;
            this.label1.Text = "矩形大小:";
            // 
            // lblRectH
            // 
            this.lblRectH.AutoSize = true;
            this.lblRectH.Location = new System.Drawing.Point(140, 10);
            this.lblRectH.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.lblRectH.Name = "lblRectH";
            this.lblRectH.Size = new System.Drawing.Size(23, 12);
            this.lblRectH.TabIndex = 86;
            this.lblRectH.Text = "高:";
            // 
            // lblRectW
            // 
            this.lblRectW.AutoSize = true;
            this.lblRectW.Location = new System.Drawing.Point(70, 10);
            this.lblRectW.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.lblRectW.Name = "lblRectW";
            this.lblRectW.Size = new System.Drawing.Size(23, 12);
            this.lblRectW.TabIndex = 86;
            this.lblRectW.Text = "宽:";
            // 
            // navigationPage3
            // 
            this.navigationPage3.Controls.Add(this.label4);
            this.navigationPage3.Controls.Add(this.tackBarRotateStd);
            this.navigationPage3.Controls.Add(this.label6);
            this.navigationPage3.Controls.Add(this.nudRotation);
            this.navigationPage3.Controls.Add(this.label7);
            this.navigationPage3.Controls.Add(this.btnOK);
            this.navigationPage3.Controls.Add(this.label8);
            this.navigationPage3.Controls.Add(this.label11);
            this.navigationPage3.Controls.Add(this.btnCancel);
            this.navigationPage3.Controls.Add(this.txtCropWidth);
            this.navigationPage3.Controls.Add(this.txtCropHeight);
            this.navigationPage3.Margin = new System.Windows.Forms.Padding(4);
            this.navigationPage3.Name = "navigationPage3";
            this.navigationPage3.Size = new System.Drawing.Size(446, 30);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(194, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1, 23);
            this.label4.TabIndex = 120;
            this.label4.Text = "label4";
            // 
            // tackBarRotateStd
            // 
            this.tackBarRotateStd.AutoSize = false;
            this.tackBarRotateStd.Location = new System.Drawing.Point(299, 4);
            this.tackBarRotateStd.Maximum = 360;
            this.tackBarRotateStd.Minimum = -360;
            this.tackBarRotateStd.Name = "tackBarRotateStd";
            this.tackBarRotateStd.Size = new System.Drawing.Size(57, 22);
            this.tackBarRotateStd.TabIndex = 117;
            this.tackBarRotateStd.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tackBarRotateStd.Scroll += new System.EventHandler(this.tackBarRotateStd_Scroll);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 9);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 113;
            this.label6.Text = "裁剪:";
            // 
            // nudRotation
            // 
            this.nudRotation.DecimalPlaces = 1;
            this.nudRotation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudRotation.Location = new System.Drawing.Point(243, 5);
            this.nudRotation.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudRotation.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.nudRotation.Name = "nudRotation";
            this.nudRotation.Size = new System.Drawing.Size(50, 21);
            this.nudRotation.TabIndex = 116;
            this.nudRotation.ValueChanged += new System.EventHandler(this.nudRotation_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(118, 9);
            this.label7.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 109;
            this.label7.Text = "高:";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(363, 5);
            this.btnOK.Margin = new System.Windows.Forms.Padding(13, 4, 4, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(20, 20);
            this.btnOK.TabIndex = 112;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(44, 9);
            this.label8.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(23, 12);
            this.label8.TabIndex = 110;
            this.label8.Text = "宽:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(201, 9);
            this.label11.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 113;
            this.label11.Text = "旋转:";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(392, 5);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(7, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(20, 20);
            this.btnCancel.TabIndex = 112;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtCropWidth
            // 
            this.txtCropWidth.Location = new System.Drawing.Point(71, 5);
            this.txtCropWidth.Margin = new System.Windows.Forms.Padding(4);
            this.txtCropWidth.Name = "txtCropWidth";
            this.txtCropWidth.Size = new System.Drawing.Size(40, 21);
            this.txtCropWidth.TabIndex = 111;
            this.txtCropWidth.Text = "200";
            this.txtCropWidth.TextChanged += new System.EventHandler(this.txtCropWidth_TextChanged);
            // 
            // txtCropHeight
            // 
            this.txtCropHeight.Location = new System.Drawing.Point(147, 5);
            this.txtCropHeight.Margin = new System.Windows.Forms.Padding(4);
            this.txtCropHeight.Name = "txtCropHeight";
            this.txtCropHeight.Size = new System.Drawing.Size(40, 21);
            this.txtCropHeight.TabIndex = 112;
            this.txtCropHeight.Text = "200";
            this.txtCropHeight.TextChanged += new System.EventHandler(this.txtCropHeight_TextChanged);
            // 
            // navigationPage4
            // 
            this.navigationPage4.Controls.Add(this.chxFixedEllipseSize);
            this.navigationPage4.Controls.Add(this.label9);
            this.navigationPage4.Controls.Add(this.label10);
            this.navigationPage4.Controls.Add(this.txtEllipseWidth);
            this.navigationPage4.Controls.Add(this.txtEllipseHeight);
            this.navigationPage4.Name = "navigationPage4";
            this.navigationPage4.Size = new System.Drawing.Size(446, 30);
            // 
            // chxFixedEllipseSize
            // 
            this.chxFixedEllipseSize.AutoSize = true;
            this.chxFixedEllipseSize.Location = new System.Drawing.Point(163, 7);
            this.chxFixedEllipseSize.Name = "chxFixedEllipseSize";
            this.chxFixedEllipseSize.Size = new System.Drawing.Size(72, 16);
            this.chxFixedEllipseSize.TabIndex = 119;
            this.chxFixedEllipseSize.Text = "固定大小";
            this.chxFixedEllipseSize.UseVisualStyleBackColor = true;
            this.chxFixedEllipseSize.CheckedChanged += new System.EventHandler(this.chxFixedEllipseSize_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(87, 9);
            this.label9.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 114;
            this.label9.Text = "高:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 9);
            this.label10.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 12);
            this.label10.TabIndex = 115;
            this.label10.Text = "宽:";
            // 
            // txtEllipseWidth
            // 
            this.txtEllipseWidth.Location = new System.Drawing.Point(40, 5);
            this.txtEllipseWidth.Margin = new System.Windows.Forms.Padding(4);
            this.txtEllipseWidth.Name = "txtEllipseWidth";
            this.txtEllipseWidth.Size = new System.Drawing.Size(40, 21);
            this.txtEllipseWidth.TabIndex = 116;
            this.txtEllipseWidth.Text = "200";
            this.txtEllipseWidth.TextChanged += new System.EventHandler(this.txtEllipseWidth_TextChanged);
            // 
            // txtEllipseHeight
            // 
            this.txtEllipseHeight.Location = new System.Drawing.Point(116, 5);
            this.txtEllipseHeight.Margin = new System.Windows.Forms.Padding(4);
            this.txtEllipseHeight.Name = "txtEllipseHeight";
            this.txtEllipseHeight.Size = new System.Drawing.Size(40, 21);
            this.txtEllipseHeight.TabIndex = 117;
            this.txtEllipseHeight.Text = "200";
            this.txtEllipseHeight.TextChanged += new System.EventHandler(this.txtEllipseHeight_TextChanged);
            // 
            // navigationPage5
            // 
            this.navigationPage5.Controls.Add(this.label12);
            this.navigationPage5.Controls.Add(this.label13);
            this.navigationPage5.Controls.Add(this.label14);
            this.navigationPage5.Controls.Add(this.txtGridWidth);
            this.navigationPage5.Controls.Add(this.txtGridHeight);
            this.navigationPage5.Name = "navigationPage5";
            this.navigationPage5.Size = new System.Drawing.Size(446, 30);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 9);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 12);
            this.label12.TabIndex = 123;
            this.label12.Text = "单元格大小:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(165, 9);
            this.label13.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 12);
            this.label13.TabIndex = 119;
            this.label13.Text = "高:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(91, 9);
            this.label14.Margin = new System.Windows.Forms.Padding(13, 9, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 12);
            this.label14.TabIndex = 120;
            this.label14.Text = "宽:";
            // 
            // txtGridWidth
            // 
            this.txtGridWidth.Location = new System.Drawing.Point(118, 5);
            this.txtGridWidth.Margin = new System.Windows.Forms.Padding(4);
            this.txtGridWidth.Name = "txtGridWidth";
            this.txtGridWidth.Size = new System.Drawing.Size(40, 21);
            this.txtGridWidth.TabIndex = 121;
            this.txtGridWidth.Text = "50";
            this.txtGridWidth.TextChanged += new System.EventHandler(this.txtGridWidth_TextChanged);
            // 
            // txtGridHeight
            // 
            this.txtGridHeight.Location = new System.Drawing.Point(194, 5);
            this.txtGridHeight.Margin = new System.Windows.Forms.Padding(4);
            this.txtGridHeight.Name = "txtGridHeight";
            this.txtGridHeight.Size = new System.Drawing.Size(40, 21);
            this.txtGridHeight.TabIndex = 122;
            this.txtGridHeight.Text = "50";
            this.txtGridHeight.TextChanged += new System.EventHandler(this.txtGridHeight_TextChanged);
            // 
            // navigationPage6
            // 
            this.navigationPage6.Controls.Add(this.label3);
            this.navigationPage6.Controls.Add(this.btnPushpin);
            this.navigationPage6.Name = "navigationPage6";
            this.navigationPage6.Size = new System.Drawing.Size(446, 30);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(179, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "移到工具:使用鼠标左键拖动图像";
            // 
            // btnPushpin
            // 
            this.btnPushpin.BackColor = System.Drawing.Color.Transparent;
            this.btnPushpin.BackgroundImage = global::ImageSpec.Properties.Resources.pushpin1;
            this.btnPushpin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPushpin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnPushpin.FlatAppearance.BorderSize = 0;
            this.btnPushpin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPushpin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPushpin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPushpin.ForeColor = System.Drawing.Color.Transparent;
            this.btnPushpin.Location = new System.Drawing.Point(540, 5);
            this.btnPushpin.Margin = new System.Windows.Forms.Padding(4);
            this.btnPushpin.Name = "btnPushpin";
            this.btnPushpin.Size = new System.Drawing.Size(20, 20);
            this.btnPushpin.TabIndex = 137;
            this.btnPushpin.UseVisualStyleBackColor = false;
            this.btnPushpin.Visible = false;
            this.btnPushpin.Click += new System.EventHandler(this.btnPushpin_Click);
            // 
            // navigationPage7
            // 
            this.navigationPage7.Controls.Add(this.label5);
            this.navigationPage7.Name = "navigationPage7";
            this.navigationPage7.Size = new System.Drawing.Size(446, 30);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(317, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "多边形工具:使用鼠标左键选择区域，右键确认，Esc键撤销";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            this.btnCustomZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustomZoom.Location = new System.Drawing.Point(4, 2);
            this.btnCustomZoom.Margin = new System.Windows.Forms.Padding(4);
            this.btnCustomZoom.Name = "btnCustomZoom";
            this.btnCustomZoom.Size = new System.Drawing.Size(20, 20);
            this.btnCustomZoom.TabIndex = 136;
            this.btnCustomZoom.UseVisualStyleBackColor = false;
            this.btnCustomZoom.Click += new System.EventHandler(this.btnCustomZoom_Click);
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
            this.btnMoveTool.Location = new System.Drawing.Point(31, 2);
            this.btnMoveTool.Name = "btnMoveTool";
            this.btnMoveTool.Size = new System.Drawing.Size(20, 20);
            this.btnMoveTool.TabIndex = 87;
            this.btnMoveTool.UseVisualStyleBackColor = false;
            this.btnMoveTool.Click += new System.EventHandler(this.btnMoveTool_Click_1);
            // 
            // btnMagicTool
            // 
            this.btnMagicTool.BackColor = System.Drawing.Color.Transparent;
            this.btnMagicTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMagicTool.BackgroundImage")));
            this.btnMagicTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMagicTool.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnMagicTool.FlatAppearance.BorderSize = 0;
            this.btnMagicTool.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMagicTool.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMagicTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMagicTool.Location = new System.Drawing.Point(166, 2);
            this.btnMagicTool.Name = "btnMagicTool";
            this.btnMagicTool.Size = new System.Drawing.Size(20, 20);
            this.btnMagicTool.TabIndex = 88;
            this.btnMagicTool.UseVisualStyleBackColor = false;
            this.btnMagicTool.Click += new System.EventHandler(this.btnMagicTool_Click);
            // 
            // btnPolygon
            // 
            this.btnPolygon.BackColor = System.Drawing.Color.Transparent;
            this.btnPolygon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPolygon.BackgroundImage")));
            this.btnPolygon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPolygon.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnPolygon.FlatAppearance.BorderSize = 0;
            this.btnPolygon.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPolygon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPolygon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPolygon.Location = new System.Drawing.Point(112, 2);
            this.btnPolygon.Name = "btnPolygon";
            this.btnPolygon.Size = new System.Drawing.Size(20, 20);
            this.btnPolygon.TabIndex = 117;
            this.btnPolygon.UseVisualStyleBackColor = false;
            this.btnPolygon.Click += new System.EventHandler(this.btnPolygon_Click);
            // 
            // btnCluster
            // 
            this.btnCluster.BackColor = System.Drawing.Color.Transparent;
            this.btnCluster.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCluster.BackgroundImage")));
            this.btnCluster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCluster.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnCluster.FlatAppearance.BorderSize = 0;
            this.btnCluster.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCluster.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCluster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCluster.Location = new System.Drawing.Point(220, 2);
            this.btnCluster.Margin = new System.Windows.Forms.Padding(4);
            this.btnCluster.Name = "btnCluster";
            this.btnCluster.Size = new System.Drawing.Size(20, 20);
            this.btnCluster.TabIndex = 124;
            this.btnCluster.UseVisualStyleBackColor = false;
            this.btnCluster.Click += new System.EventHandler(this.btnCluster_Click);
            // 
            // btnCrop
            // 
            this.btnCrop.BackColor = System.Drawing.Color.Transparent;
            this.btnCrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCrop.BackgroundImage")));
            this.btnCrop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCrop.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnCrop.FlatAppearance.BorderSize = 0;
            this.btnCrop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCrop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCrop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCrop.Location = new System.Drawing.Point(193, 2);
            this.btnCrop.Margin = new System.Windows.Forms.Padding(4);
            this.btnCrop.Name = "btnCrop";
            this.btnCrop.Size = new System.Drawing.Size(20, 20);
            this.btnCrop.TabIndex = 119;
            this.btnCrop.UseVisualStyleBackColor = false;
            this.btnCrop.Click += new System.EventHandler(this.btnCrop_Click);
            // 
            // btnGridSelect
            // 
            this.btnGridSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnGridSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGridSelect.BackgroundImage")));
            this.btnGridSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGridSelect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnGridSelect.FlatAppearance.BorderSize = 0;
            this.btnGridSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGridSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGridSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGridSelect.Location = new System.Drawing.Point(139, 2);
            this.btnGridSelect.Margin = new System.Windows.Forms.Padding(4);
            this.btnGridSelect.Name = "btnGridSelect";
            this.btnGridSelect.Size = new System.Drawing.Size(20, 20);
            this.btnGridSelect.TabIndex = 123;
            this.btnGridSelect.UseVisualStyleBackColor = false;
            this.btnGridSelect.Click += new System.EventHandler(this.btnGridSelect_Click);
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
            this.btnRectSelect.Location = new System.Drawing.Point(58, 2);
            this.btnRectSelect.Name = "btnRectSelect";
            this.btnRectSelect.Size = new System.Drawing.Size(20, 20);
            this.btnRectSelect.TabIndex = 91;
            this.btnRectSelect.UseVisualStyleBackColor = false;
            this.btnRectSelect.Click += new System.EventHandler(this.btnRectSelect_Click);
            // 
            // btnEllipse
            // 
            this.btnEllipse.BackColor = System.Drawing.Color.Transparent;
            this.btnEllipse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEllipse.BackgroundImage")));
            this.btnEllipse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEllipse.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnEllipse.FlatAppearance.BorderSize = 0;
            this.btnEllipse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEllipse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEllipse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEllipse.Location = new System.Drawing.Point(85, 2);
            this.btnEllipse.Margin = new System.Windows.Forms.Padding(4);
            this.btnEllipse.Name = "btnEllipse";
            this.btnEllipse.Size = new System.Drawing.Size(20, 20);
            this.btnEllipse.TabIndex = 122;
            this.btnEllipse.UseVisualStyleBackColor = false;
            this.btnEllipse.Click += new System.EventHandler(this.btnEllipse_Click);
            // 
            // btnSaveStd
            // 
            this.btnSaveStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveStd.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveStd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaveStd.BackgroundImage")));
            this.btnSaveStd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveStd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnSaveStd.FlatAppearance.BorderSize = 0;
            this.btnSaveStd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveStd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveStd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveStd.Location = new System.Drawing.Point(521, 4);
            this.btnSaveStd.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveStd.Name = "btnSaveStd";
            this.btnSaveStd.Size = new System.Drawing.Size(20, 20);
            this.btnSaveStd.TabIndex = 126;
            this.btnSaveStd.UseVisualStyleBackColor = false;
            this.btnSaveStd.Click += new System.EventHandler(this.btnSaveJob_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.BackColor = System.Drawing.Color.Transparent;
            this.btnOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpen.BackgroundImage")));
            this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOpen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnOpen.FlatAppearance.BorderSize = 0;
            this.btnOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpen.Location = new System.Drawing.Point(493, 4);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(20, 20);
            this.btnOpen.TabIndex = 121;
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(549, 4);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(20, 20);
            this.btnAdd.TabIndex = 120;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtZoom
            // 
            this.txtZoom.Location = new System.Drawing.Point(294, 2);
            this.txtZoom.Name = "txtZoom";
            this.txtZoom.Size = new System.Drawing.Size(54, 21);
            this.txtZoom.TabIndex = 137;
            this.txtZoom.Text = "100%";
            this.txtZoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtZoom_KeyDown);
            this.txtZoom.Leave += new System.EventHandler(this.txtZoom_Leave);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.flowLayoutPanel1);
            this.panel4.Controls.Add(this.btnOpen);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.btnSaveStd);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(573, 60);
            this.panel4.TabIndex = 130;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Controls.Add(this.navigationFrame1);
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(573, 30);
            this.panel1.TabIndex = 139;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblName.Location = new System.Drawing.Point(453, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(120, 30);
            this.lblName.TabIndex = 119;
            this.lblName.Text = "图像名称";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(475, 29);
            this.flowLayoutPanel1.TabIndex = 138;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtZoom);
            this.panel2.Controls.Add(this.btnMagicTool);
            this.panel2.Controls.Add(this.colorPickEdit1);
            this.panel2.Controls.Add(this.btnCluster);
            this.panel2.Controls.Add(this.btnCrop);
            this.panel2.Controls.Add(this.btnGridSelect);
            this.panel2.Controls.Add(this.btnEllipse);
            this.panel2.Controls.Add(this.btnPolygon);
            this.panel2.Controls.Add(this.btnRectSelect);
            this.panel2.Controls.Add(this.btnMoveTool);
            this.panel2.Controls.Add(this.btnCustomZoom);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(353, 24);
            this.panel2.TabIndex = 139;
            // 
            // colorPickEdit1
            // 
            this.colorPickEdit1.EditValue = System.Drawing.Color.Empty;
            this.colorPickEdit1.Location = new System.Drawing.Point(247, 2);
            this.colorPickEdit1.Name = "colorPickEdit1";
            this.colorPickEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.colorPickEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.colorPickEdit1.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEdit1.Size = new System.Drawing.Size(40, 20);
            this.colorPickEdit1.TabIndex = 138;
            this.colorPickEdit1.EditValueChanged += new System.EventHandler(this.colorPickEdit1_EditValueChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbl_Lab);
            this.panel3.Controls.Add(this.lblColor);
            this.panel3.Controls.Add(this.pictureControl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(573, 274);
            this.panel3.TabIndex = 138;
            // 
            // pictureControl
            // 
            this.pictureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureControl.hScrollValue = 0F;
            this.pictureControl.Image = null;
            this.pictureControl.Location = new System.Drawing.Point(0, 0);
            this.pictureControl.Margin = new System.Windows.Forms.Padding(4);
            this.pictureControl.Name = "pictureControl";
            this.pictureControl.PictureTool = PictureTool.Move;
            this.pictureControl.ScrolVisible = true;
            this.pictureControl.ShowGrid = true;
            this.pictureControl.Size = new System.Drawing.Size(573, 274);
            this.pictureControl.TabIndex = 44;
            this.pictureControl.vScrollValue = 0F;
            this.pictureControl.Zoom = 1F;
            // 
            // FormMeasureImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(573, 334);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMeasureImage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMeasure";
            this.Load += new System.EventHandler(this.FormMeasureImage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMagic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame1)).EndInit();
            this.navigationFrame1.ResumeLayout(false);
            this.navigationPage1.ResumeLayout(false);
            this.navigationPage1.PerformLayout();
            this.navigationPage2.ResumeLayout(false);
            this.navigationPage2.PerformLayout();
            this.navigationPage3.ResumeLayout(false);
            this.navigationPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tackBarRotateStd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotation)).EndInit();
            this.navigationPage4.ResumeLayout(false);
            this.navigationPage4.PerformLayout();
            this.navigationPage5.ResumeLayout(false);
            this.navigationPage5.PerformLayout();
            this.navigationPage6.ResumeLayout(false);
            this.navigationPage6.PerformLayout();
            this.navigationPage7.ResumeLayout(false);
            this.navigationPage7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEdit1.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        public UserControlPicture pictureControl;
        private System.Windows.Forms.Label lbl_Lab;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.TextBox txtRectSelectX;
        private System.Windows.Forms.Button btnRectSelect;
        private System.Windows.Forms.TrackBar trackBarMagic;
        private System.Windows.Forms.Button btnMagicTool;
        private System.Windows.Forms.Button btnMoveTool;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtRectSelectY;
        private System.Windows.Forms.Button btnPolygon;
        private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRectH;
        private System.Windows.Forms.Label lblRectW;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage3;
        private System.Windows.Forms.TrackBar tackBarRotateStd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudRotation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtCropWidth;
        private System.Windows.Forms.TextBox txtCropHeight;
        private System.Windows.Forms.Button btnCrop;
        private System.Windows.Forms.TextBox txtMagicValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnEllipse;
        private System.Windows.Forms.Button btnGridSelect;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtEllipseWidth;
        private System.Windows.Forms.TextBox txtEllipseHeight;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtGridWidth;
        private System.Windows.Forms.TextBox txtGridHeight;
        private System.Windows.Forms.CheckBox chxFixedEllipseSize;
        private System.Windows.Forms.Button btnCluster;
        private System.Windows.Forms.CheckBox chxfixedRectangleSize;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnSaveStd;
        private System.Windows.Forms.Button btnCustomZoom;
        private System.Windows.Forms.TextBox txtZoom;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnPushpin;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage6;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEdit1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblName;
    }
}
