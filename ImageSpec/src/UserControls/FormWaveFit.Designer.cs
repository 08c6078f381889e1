namespace ImageSpec.UserControls
{
    partial class FormWaveFit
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesView pointSeriesView1 = new DevExpress.XtraCharts.PointSeriesView();
            this.btnExportWave = new DevExpress.XtraEditors.SimpleButton();
            this.btnWaveFit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteWave = new DevExpress.XtraEditors.SimpleButton();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbxPow = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtCameraSN = new System.Windows.Forms.TextBox();
            this.txtDeviceSN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPeakRange = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnWavePeak = new DevExpress.XtraEditors.SimpleButton();
            this.chxShowWavePeak = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxBinning = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBands = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtScrewsPitch = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPutSample = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtStartX = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEndX = new System.Windows.Forms.TextBox();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnRead = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExportWave
            // 
            this.btnExportWave.Location = new System.Drawing.Point(294, 5);
            this.btnExportWave.Name = "btnExportWave";
            this.btnExportWave.Size = new System.Drawing.Size(78, 28);
            this.btnExportWave.TabIndex = 142;
            this.btnExportWave.Text = "导出波长";
            this.btnExportWave.Click += new System.EventHandler(this.btnExportWave_Click);
            // 
            // btnWaveFit
            // 
            this.btnWaveFit.Location = new System.Drawing.Point(210, 5);
            this.btnWaveFit.Name = "btnWaveFit";
            this.btnWaveFit.Size = new System.Drawing.Size(78, 28);
            this.btnWaveFit.TabIndex = 139;
            this.btnWaveFit.Text = "数据拟合";
            this.btnWaveFit.Click += new System.EventHandler(this.btnWaveFit_Click);
            // 
            // btnDeleteWave
            // 
            this.btnDeleteWave.Location = new System.Drawing.Point(378, 5);
            this.btnDeleteWave.Name = "btnDeleteWave";
            this.btnDeleteWave.Size = new System.Drawing.Size(78, 28);
            this.btnDeleteWave.TabIndex = 140;
            this.btnDeleteWave.Text = "删除选中行";
            this.btnDeleteWave.Click += new System.EventHandler(this.btnDeleteWave_Click);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10});
            this.dataGridView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView3.Location = new System.Drawing.Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView3.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView3.RowHeadersWidth = 35;
            this.dataGridView3.RowTemplate.Height = 23;
            this.dataGridView3.Size = new System.Drawing.Size(444, 130);
            this.dataGridView3.TabIndex = 138;
            this.dataGridView3.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellValueChanged);
            this.dataGridView3.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView3_KeyDown);
            this.dataGridView3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView3_MouseClick);
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.HeaderText = "";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.Width = 55;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "像素";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Width = 60;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "TestData";
            this.dataGridViewTextBoxColumn7.HeaderText = "波长";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 60;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "拟合波长差";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn8.Width = 60;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "测试波长差";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn9.Width = 60;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "半高宽";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 60;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCopy,
            this.itemCut,
            this.itemPaste,
            this.itemDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 92);
            // 
            // itemCopy
            // 
            this.itemCopy.Name = "itemCopy";
            this.itemCopy.Size = new System.Drawing.Size(160, 22);
            this.itemCopy.Text = "复制";
            this.itemCopy.Click += new System.EventHandler(this.itemCopy_Click);
            // 
            // itemCut
            // 
            this.itemCut.Name = "itemCut";
            this.itemCut.Size = new System.Drawing.Size(160, 22);
            this.itemCut.Text = "剪切";
            this.itemCut.Click += new System.EventHandler(this.itemCut_Click);
            // 
            // itemPaste
            // 
            this.itemPaste.Name = "itemPaste";
            this.itemPaste.Size = new System.Drawing.Size(160, 22);
            this.itemPaste.Text = "粘贴";
            this.itemPaste.Click += new System.EventHandler(this.itemPaste_Click);
            // 
            // itemDelete
            // 
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.Size = new System.Drawing.Size(160, 22);
            this.itemDelete.Text = "清空选中单元格";
            this.itemDelete.Click += new System.EventHandler(this.itemDelete_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(40, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 143;
            this.checkBox1.Text = "全选";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
            // 
            // cbxPow
            // 
            this.cbxPow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPow.FormattingEnabled = true;
            this.cbxPow.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cbxPow.Location = new System.Drawing.Point(153, 9);
            this.cbxPow.Name = "cbxPow";
            this.cbxPow.Size = new System.Drawing.Size(51, 20);
            this.cbxPow.TabIndex = 144;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(120, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 145;
            this.label1.Text = "阶数";
            // 
            // txtFormula
            // 
            this.txtFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFormula.Location = new System.Drawing.Point(117, 38);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(444, 42);
            this.txtFormula.TabIndex = 147;
            // 
            // chartControl1
            // 
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            series2.Name = "Series 2";
            series2.View = pointSeriesView1;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2};
            this.chartControl1.Size = new System.Drawing.Size(444, 122);
            this.chartControl1.TabIndex = 150;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(117, 86);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.checkBox1);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chartControl1);
            this.splitContainer1.Size = new System.Drawing.Size(444, 256);
            this.splitContainer1.SplitterDistance = 130;
            this.splitContainer1.TabIndex = 151;
            // 
            // txtCameraSN
            // 
            this.txtCameraSN.Location = new System.Drawing.Point(3, 110);
            this.txtCameraSN.Name = "txtCameraSN";
            this.txtCameraSN.Size = new System.Drawing.Size(85, 21);
            this.txtCameraSN.TabIndex = 152;
            // 
            // txtDeviceSN
            // 
            this.txtDeviceSN.Location = new System.Drawing.Point(3, 149);
            this.txtDeviceSN.Name = "txtDeviceSN";
            this.txtDeviceSN.Size = new System.Drawing.Size(85, 21);
            this.txtDeviceSN.TabIndex = 153;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 95);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 154;
            this.label4.Text = "相机SN";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 155;
            this.label5.Text = "仪器SN";
            // 
            // txtPeakRange
            // 
            this.txtPeakRange.Location = new System.Drawing.Point(3, 222);
            this.txtPeakRange.Name = "txtPeakRange";
            this.txtPeakRange.Size = new System.Drawing.Size(85, 21);
            this.txtPeakRange.TabIndex = 158;
            this.txtPeakRange.Text = "20";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label25.Location = new System.Drawing.Point(3, 202);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(68, 17);
            this.label25.TabIndex = 157;
            this.label25.Text = "波峰值大于";
            // 
            // btnWavePeak
            // 
            this.btnWavePeak.Location = new System.Drawing.Point(3, 249);
            this.btnWavePeak.Name = "btnWavePeak";
            this.btnWavePeak.Size = new System.Drawing.Size(85, 28);
            this.btnWavePeak.TabIndex = 156;
            this.btnWavePeak.Text = "查找波峰";
            this.btnWavePeak.Click += new System.EventHandler(this.btnWavePeak_Click_1);
            // 
            // chxShowWavePeak
            // 
            this.chxShowWavePeak.AutoSize = true;
            this.chxShowWavePeak.Checked = true;
            this.chxShowWavePeak.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxShowWavePeak.Location = new System.Drawing.Point(3, 183);
            this.chxShowWavePeak.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.chxShowWavePeak.Name = "chxShowWavePeak";
            this.chxShowWavePeak.Size = new System.Drawing.Size(72, 16);
            this.chxShowWavePeak.TabIndex = 159;
            this.chxShowWavePeak.Text = "显示波峰";
            this.chxShowWavePeak.UseVisualStyleBackColor = true;
            this.chxShowWavePeak.CheckedChanged += new System.EventHandler(this.chxShowWavePeak_CheckedChanged);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoScroll = true;
            this.flowLayoutPanel3.Controls.Add(this.label8);
            this.flowLayoutPanel3.Controls.Add(this.cbxBinning);
            this.flowLayoutPanel3.Controls.Add(this.label9);
            this.flowLayoutPanel3.Controls.Add(this.txtBands);
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.txtCameraSN);
            this.flowLayoutPanel3.Controls.Add(this.label5);
            this.flowLayoutPanel3.Controls.Add(this.txtDeviceSN);
            this.flowLayoutPanel3.Controls.Add(this.chxShowWavePeak);
            this.flowLayoutPanel3.Controls.Add(this.label25);
            this.flowLayoutPanel3.Controls.Add(this.txtPeakRange);
            this.flowLayoutPanel3.Controls.Add(this.btnWavePeak);
            this.flowLayoutPanel3.Controls.Add(this.label6);
            this.flowLayoutPanel3.Controls.Add(this.txtScrewsPitch);
            this.flowLayoutPanel3.Controls.Add(this.label2);
            this.flowLayoutPanel3.Controls.Add(this.txtPutSample);
            this.flowLayoutPanel3.Controls.Add(this.label3);
            this.flowLayoutPanel3.Controls.Add(this.txtStartX);
            this.flowLayoutPanel3.Controls.Add(this.label7);
            this.flowLayoutPanel3.Controls.Add(this.txtEndX);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(111, 342);
            this.flowLayoutPanel3.TabIndex = 160;
            this.flowLayoutPanel3.WrapContents = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 5);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 162;
            this.label8.Text = "波长合并";
            // 
            // cbxBinning
            // 
            this.cbxBinning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBinning.FormattingEnabled = true;
            this.cbxBinning.Items.AddRange(new object[] {
            "1",
            "2",
            "4"});
            this.cbxBinning.Location = new System.Drawing.Point(3, 20);
            this.cbxBinning.Name = "cbxBinning";
            this.cbxBinning.Size = new System.Drawing.Size(85, 20);
            this.cbxBinning.TabIndex = 161;
            this.cbxBinning.SelectedIndexChanged += new System.EventHandler(this.cbxBinning_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 46);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 169;
            this.label9.Text = "波段数";
            // 
            // txtBands
            // 
            this.txtBands.Location = new System.Drawing.Point(3, 61);
            this.txtBands.Name = "txtBands";
            this.txtBands.Size = new System.Drawing.Size(85, 21);
            this.txtBands.TabIndex = 168;
            this.txtBands.Text = "300";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 290);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 164;
            this.label6.Text = "螺距";
            // 
            // txtScrewsPitch
            // 
            this.txtScrewsPitch.Location = new System.Drawing.Point(3, 305);
            this.txtScrewsPitch.Name = "txtScrewsPitch";
            this.txtScrewsPitch.Size = new System.Drawing.Size(85, 21);
            this.txtScrewsPitch.TabIndex = 165;
            this.txtScrewsPitch.Text = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 339);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 160;
            this.label2.Text = "放样位置";
            // 
            // txtPutSample
            // 
            this.txtPutSample.Location = new System.Drawing.Point(3, 354);
            this.txtPutSample.Name = "txtPutSample";
            this.txtPutSample.Size = new System.Drawing.Size(85, 21);
            this.txtPutSample.TabIndex = 162;
            this.txtPutSample.Text = "10";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 388);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 161;
            this.label3.Text = "测量开始位置";
            // 
            // txtStartX
            // 
            this.txtStartX.Location = new System.Drawing.Point(3, 403);
            this.txtStartX.Name = "txtStartX";
            this.txtStartX.Size = new System.Drawing.Size(85, 21);
            this.txtStartX.TabIndex = 163;
            this.txtStartX.Text = "10";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 427);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 166;
            this.label7.Text = "测量结束位置";
            // 
            // txtEndX
            // 
            this.txtEndX.Location = new System.Drawing.Point(3, 442);
            this.txtEndX.Name = "txtEndX";
            this.txtEndX.Size = new System.Drawing.Size(85, 21);
            this.txtEndX.TabIndex = 167;
            this.txtEndX.Text = "30";
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(513, 5);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(45, 28);
            this.btnDown.TabIndex = 161;
            this.btnDown.Text = "下载";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(462, 5);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(45, 28);
            this.btnRead.TabIndex = 162;
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // FormWaveFit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(563, 342);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnDeleteWave);
            this.Controls.Add(this.btnExportWave);
            this.Controls.Add(this.btnWaveFit);
            this.Controls.Add(this.flowLayoutPanel3);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtFormula);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxPow);
            this.Name = "FormWaveFit";
            this.Text = "FormWaveFit";
            this.Load += new System.EventHandler(this.FormWaveFit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnExportWave;
        private DevExpress.XtraEditors.SimpleButton btnWaveFit;
        private DevExpress.XtraEditors.SimpleButton btnDeleteWave;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem itemCopy;
        private System.Windows.Forms.ToolStripMenuItem itemCut;
        private System.Windows.Forms.ToolStripMenuItem itemPaste;
        private System.Windows.Forms.ToolStripMenuItem itemDelete;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.ComboBox cbxPow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFormula;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtCameraSN;
        private System.Windows.Forms.TextBox txtDeviceSN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPeakRange;
        private System.Windows.Forms.Label label25;
        private DevExpress.XtraEditors.SimpleButton btnWavePeak;
        private System.Windows.Forms.CheckBox chxShowWavePeak;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPutSample;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtStartX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtScrewsPitch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEndX;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxBinning;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBands;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnRead;
    }
}
