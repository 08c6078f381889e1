namespace ImageSpec
{
    partial class FormAutoSeparation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label17 = new System.Windows.Forms.Label();
            this.nudClusterNum = new System.Windows.Forms.NumericUpDown();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureOrigin = new ImageSpec.UserControlPicture();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureCluster = new ImageSpec.UserControlPicture();
            this.btn2QC = new ImageSpec.UserControlButton();
            this.chxTolerant = new System.Windows.Forms.CheckBox();
            this.nudAutoTolerant = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCluster = new ImageSpec.UserControlButton();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.nudClusterNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoTolerant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 20F);
            this.label17.Location = new System.Drawing.Point(82, 31);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 27);
            this.label17.TabIndex = 45;
            this.label17.Text = "色彩数量";
            // 
            // nudClusterNum
            // 
            this.nudClusterNum.Font = new System.Drawing.Font("宋体", 20F);
            this.nudClusterNum.Location = new System.Drawing.Point(215, 25);
            this.nudClusterNum.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.nudClusterNum.Name = "nudClusterNum";
            this.nudClusterNum.Size = new System.Drawing.Size(120, 38);
            this.nudClusterNum.TabIndex = 47;
            this.nudClusterNum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudClusterNum.ValueChanged += new System.EventHandler(this.nudClusterNum_ValueChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(12, 214);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(576, 274);
            this.gridControl1.TabIndex = 61;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.DimGray;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.btn2QC);
            this.splitContainer1.Panel2.Controls.Add(this.chxTolerant);
            this.splitContainer1.Panel2.Controls.Add(this.nudAutoTolerant);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.btnCluster);
            this.splitContainer1.Panel2.Controls.Add(this.trackBar1);
            this.splitContainer1.Panel2.Controls.Add(this.label17);
            this.splitContainer1.Panel2.Controls.Add(this.nudClusterNum);
            this.splitContainer1.Panel2.Controls.Add(this.gridControl1);
            this.splitContainer1.Size = new System.Drawing.Size(979, 491);
            this.splitContainer1.SplitterDistance = 379;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 63;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.DimGray;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.pictureOrigin);
            this.splitContainer2.Panel1.SizeChanged += new System.EventHandler(this.splitContainer2_Panel1_SizeChanged);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Controls.Add(this.pictureCluster);
            this.splitContainer2.Panel2.SizeChanged += new System.EventHandler(this.splitContainer2_Panel2_SizeChanged);
            this.splitContainer2.Size = new System.Drawing.Size(379, 491);
            this.splitContainer2.SplitterDistance = 241;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(151, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "原始图像";
            // 
            // pictureOrigin
            // 
            this.pictureOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureOrigin.hScrollValue = 0F;
            this.pictureOrigin.Image = null;
            this.pictureOrigin.Location = new System.Drawing.Point(3, 25);
            this.pictureOrigin.Margin = new System.Windows.Forms.Padding(4);
            this.pictureOrigin.Name = "pictureOrigin";
            this.pictureOrigin.PictureTool = ImageSpec.PictureTool.Move;
            this.pictureOrigin.Size = new System.Drawing.Size(373, 213);
            this.pictureOrigin.TabIndex = 1;
            this.pictureOrigin.vScrollValue = 0F;
            this.pictureOrigin.Zoom = 1F;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(152, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 61;
            this.label2.Text = "分色图像";
            // 
            // pictureCluster
            // 
            this.pictureCluster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureCluster.hScrollValue = 0F;
            this.pictureCluster.Image = null;
            this.pictureCluster.Location = new System.Drawing.Point(2, 25);
            this.pictureCluster.Margin = new System.Windows.Forms.Padding(4);
            this.pictureCluster.Name = "pictureCluster";
            this.pictureCluster.PictureTool = ImageSpec.PictureTool.Move;
            this.pictureCluster.Size = new System.Drawing.Size(374, 225);
            this.pictureCluster.TabIndex = 60;
            this.pictureCluster.vScrollValue = 0F;
            this.pictureCluster.Zoom = 1F;
            // 
            // btn2QC
            // 
            this.btn2QC.BackColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.btn2QC.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btn2QC.Location = new System.Drawing.Point(287, 148);
            this.btn2QC.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btn2QC.MinimumSize = new System.Drawing.Size(30, 30);
            this.btn2QC.Name = "btn2QC";
            this.btn2QC.Size = new System.Drawing.Size(123, 40);
            this.btn2QC.TabIndex = 89;
            this.btn2QC.Text = "发送到QC";
            this.btn2QC.TextColor = System.Drawing.Color.White;
            this.btn2QC.Click += new System.EventHandler(this.btn2QC_Click);
            // 
            // chxTolerant
            // 
            this.chxTolerant.AutoSize = true;
            this.chxTolerant.Font = new System.Drawing.Font("宋体", 20F);
            this.chxTolerant.Location = new System.Drawing.Point(89, 91);
            this.chxTolerant.Name = "chxTolerant";
            this.chxTolerant.Size = new System.Drawing.Size(237, 31);
            this.chxTolerant.TabIndex = 88;
            this.chxTolerant.Text = "去除色差dE*ab >";
            this.chxTolerant.UseVisualStyleBackColor = true;
            this.chxTolerant.CheckedChanged += new System.EventHandler(this.chxTolerant_CheckedChanged);
            // 
            // nudAutoTolerant
            // 
            this.nudAutoTolerant.DecimalPlaces = 2;
            this.nudAutoTolerant.Font = new System.Drawing.Font("宋体", 20F);
            this.nudAutoTolerant.Location = new System.Drawing.Point(344, 87);
            this.nudAutoTolerant.Name = "nudAutoTolerant";
            this.nudAutoTolerant.Size = new System.Drawing.Size(95, 38);
            this.nudAutoTolerant.TabIndex = 76;
            this.nudAutoTolerant.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudAutoTolerant.ValueChanged += new System.EventHandler(this.nudAutoTolerant_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 74;
            this.label3.Text = "100%";
            // 
            // btnCluster
            // 
            this.btnCluster.BackColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.btnCluster.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btnCluster.Location = new System.Drawing.Point(129, 148);
            this.btnCluster.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnCluster.MinimumSize = new System.Drawing.Size(120, 40);
            this.btnCluster.Name = "btnCluster";
            this.btnCluster.Size = new System.Drawing.Size(123, 40);
            this.btnCluster.TabIndex = 73;
            this.btnCluster.Text = "自动分色";
            this.btnCluster.TextColor = System.Drawing.Color.White;
            this.btnCluster.Click += new System.EventHandler(this.btnCluster_Click);
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackBar1.Location = new System.Drawing.Point(10, 19);
            this.trackBar1.Maximum = 6400;
            this.trackBar1.Minimum = 10;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(23, 151);
            this.trackBar1.TabIndex = 72;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // FormAutoSeparation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(979, 491);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormAutoSeparation";
            this.Text = "FormAutoSeparation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAutoSeparation_FormClosed);
            this.Load += new System.EventHandler(this.FormAutoSeparation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudClusterNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoTolerant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown nudClusterNum;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private UserControlPicture pictureOrigin;
        private UserControlPicture pictureCluster;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBar1;
        private ImageSpec.UserControlButton btnCluster;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudAutoTolerant;
        private System.Windows.Forms.CheckBox chxTolerant;
        private UserControlButton btn2QC;
    }
}
