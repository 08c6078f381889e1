namespace ImageSpec
{
    partial class FormCalibrate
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBlack = new UserControlButton();
            this.btnWhite = new UserControlButton();
            this.rdoIgnoreBlack = new System.Windows.Forms.RadioButton();
            this.rdoAfterBlack = new System.Windows.Forms.RadioButton();
            this.nudBlackTime = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nfBlackCalibrate = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.navigationPage1 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.navigationPage2 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nfWhiteCalibrate = new DevExpress.XtraBars.Navigation.NavigationFrame();
            this.navigationPage3 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.rdoIgnoreWhite = new System.Windows.Forms.RadioButton();
            this.nudWhiteTime = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoAfterWhite = new System.Windows.Forms.RadioButton();
            this.navigationPage4 = new DevExpress.XtraBars.Navigation.NavigationPage();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlackTime)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nfBlackCalibrate)).BeginInit();
            this.nfBlackCalibrate.SuspendLayout();
            this.navigationPage1.SuspendLayout();
            this.navigationPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nfWhiteCalibrate)).BeginInit();
            this.nfWhiteCalibrate.SuspendLayout();
            this.navigationPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteTime)).BeginInit();
            this.navigationPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBlack
            // 
            this.btnBlack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnBlack.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnBlack.Location = new System.Drawing.Point(73, 104);
            this.btnBlack.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnBlack.MinimumSize = new System.Drawing.Size(25, 25);
            this.btnBlack.Name = "btnBlack";
            this.btnBlack.Size = new System.Drawing.Size(129, 35);
            this.btnBlack.TabIndex = 101;
            this.btnBlack.Text = "开始黑校准";
            this.btnBlack.TextColor = System.Drawing.Color.White;
            this.btnBlack.Click += new System.EventHandler(this.btnBlack_Click);
            // 
            // btnWhite
            // 
            this.btnWhite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.btnWhite.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnWhite.Location = new System.Drawing.Point(73, 91);
            this.btnWhite.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnWhite.MinimumSize = new System.Drawing.Size(25, 25);
            this.btnWhite.Name = "btnWhite";
            this.btnWhite.Size = new System.Drawing.Size(129, 35);
            this.btnWhite.TabIndex = 102;
            this.btnWhite.Text = "开始白校准";
            this.btnWhite.TextColor = System.Drawing.Color.White;
            this.btnWhite.Click += new System.EventHandler(this.btnWhite_Click);
            // 
            // rdoIgnoreBlack
            // 
            this.rdoIgnoreBlack.AutoSize = true;
            this.rdoIgnoreBlack.Checked = true;
            this.rdoIgnoreBlack.Location = new System.Drawing.Point(24, 14);
            this.rdoIgnoreBlack.Name = "rdoIgnoreBlack";
            this.rdoIgnoreBlack.Size = new System.Drawing.Size(107, 16);
            this.rdoIgnoreBlack.TabIndex = 104;
            this.rdoIgnoreBlack.TabStop = true;
            this.rdoIgnoreBlack.Text = "忽略这次黑校准";
            this.rdoIgnoreBlack.UseVisualStyleBackColor = true;
            // 
            // rdoAfterBlack
            // 
            this.rdoAfterBlack.AutoSize = true;
            this.rdoAfterBlack.Location = new System.Drawing.Point(24, 44);
            this.rdoAfterBlack.Name = "rdoAfterBlack";
            this.rdoAfterBlack.Size = new System.Drawing.Size(107, 16);
            this.rdoAfterBlack.TabIndex = 105;
            this.rdoAfterBlack.Text = "一段时间后提醒";
            this.rdoAfterBlack.UseVisualStyleBackColor = true;
            // 
            // nudBlackTime
            // 
            this.nudBlackTime.Location = new System.Drawing.Point(137, 42);
            this.nudBlackTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudBlackTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBlackTime.Name = "nudBlackTime";
            this.nudBlackTime.Size = new System.Drawing.Size(63, 21);
            this.nudBlackTime.TabIndex = 106;
            this.nudBlackTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(206, 46);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(23, 12);
            this.label24.TabIndex = 107;
            this.label24.Text = "min";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(305, 324);
            this.flowLayoutPanel1.TabIndex = 108;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.nfBlackCalibrate);
            this.groupBox1.Controls.Add(this.btnBlack);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(282, 146);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "黑校准";
            // 
            // nfBlackCalibrate
            // 
            this.nfBlackCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nfBlackCalibrate.Controls.Add(this.navigationPage1);
            this.nfBlackCalibrate.Controls.Add(this.navigationPage2);
            this.nfBlackCalibrate.Location = new System.Drawing.Point(15, 21);
            this.nfBlackCalibrate.Margin = new System.Windows.Forms.Padding(4);
            this.nfBlackCalibrate.Name = "nfBlackCalibrate";
            this.nfBlackCalibrate.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.navigationPage1,
            this.navigationPage2});
            this.nfBlackCalibrate.SelectedPage = this.navigationPage1;
            this.nfBlackCalibrate.Size = new System.Drawing.Size(250, 77);
            this.nfBlackCalibrate.TabIndex = 109;
            this.nfBlackCalibrate.Text = "navigationFrame2";
            this.nfBlackCalibrate.TransitionAnimationProperties.FrameInterval = 1000;
            this.nfBlackCalibrate.TransitionType = DevExpress.Utils.Animation.Transitions.Slide;
            // 
            // navigationPage1
            // 
            this.navigationPage1.Caption = "navigationPage1";
            this.navigationPage1.Controls.Add(this.rdoIgnoreBlack);
            this.navigationPage1.Controls.Add(this.nudBlackTime);
            this.navigationPage1.Controls.Add(this.label24);
            this.navigationPage1.Controls.Add(this.rdoAfterBlack);
            this.navigationPage1.Name = "navigationPage1";
            this.navigationPage1.Size = new System.Drawing.Size(250, 77);
            // 
            // navigationPage2
            // 
            this.navigationPage2.Caption = "navigationPage2";
            this.navigationPage2.Controls.Add(this.label2);
            this.navigationPage2.Name = "navigationPage2";
            this.navigationPage2.Size = new System.Drawing.Size(250, 77);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 16F);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(66, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 22);
            this.label2.TabIndex = 0;
            this.label2.Text = "黑校准完成";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nfWhiteCalibrate);
            this.groupBox2.Controls.Add(this.btnWhite);
            this.groupBox2.Location = new System.Drawing.Point(3, 155);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(282, 138);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "白校准";
            // 
            // nfWhiteCalibrate
            // 
            this.nfWhiteCalibrate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nfWhiteCalibrate.Controls.Add(this.navigationPage3);
            this.nfWhiteCalibrate.Controls.Add(this.navigationPage4);
            this.nfWhiteCalibrate.Location = new System.Drawing.Point(15, 12);
            this.nfWhiteCalibrate.Margin = new System.Windows.Forms.Padding(4);
            this.nfWhiteCalibrate.Name = "nfWhiteCalibrate";
            this.nfWhiteCalibrate.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.navigationPage3,
            this.navigationPage4});
            this.nfWhiteCalibrate.SelectedPage = this.navigationPage3;
            this.nfWhiteCalibrate.Size = new System.Drawing.Size(250, 69);
            this.nfWhiteCalibrate.TabIndex = 110;
            this.nfWhiteCalibrate.Text = "navigationFrame1";
            this.nfWhiteCalibrate.TransitionAnimationProperties.FrameInterval = 1000;
            this.nfWhiteCalibrate.TransitionType = DevExpress.Utils.Animation.Transitions.Slide;
            // 
            // navigationPage3
            // 
            this.navigationPage3.Caption = "navigationPage3";
            this.navigationPage3.Controls.Add(this.rdoIgnoreWhite);
            this.navigationPage3.Controls.Add(this.nudWhiteTime);
            this.navigationPage3.Controls.Add(this.label1);
            this.navigationPage3.Controls.Add(this.rdoAfterWhite);
            this.navigationPage3.Name = "navigationPage3";
            this.navigationPage3.Size = new System.Drawing.Size(250, 69);
            // 
            // rdoIgnoreWhite
            // 
            this.rdoIgnoreWhite.AutoSize = true;
            this.rdoIgnoreWhite.Checked = true;
            this.rdoIgnoreWhite.Location = new System.Drawing.Point(23, 7);
            this.rdoIgnoreWhite.Name = "rdoIgnoreWhite";
            this.rdoIgnoreWhite.Size = new System.Drawing.Size(107, 16);
            this.rdoIgnoreWhite.TabIndex = 108;
            this.rdoIgnoreWhite.TabStop = true;
            this.rdoIgnoreWhite.Text = "忽略这次白校准";
            this.rdoIgnoreWhite.UseVisualStyleBackColor = true;
            // 
            // nudWhiteTime
            // 
            this.nudWhiteTime.Location = new System.Drawing.Point(136, 38);
            this.nudWhiteTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudWhiteTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWhiteTime.Name = "nudWhiteTime";
            this.nudWhiteTime.Size = new System.Drawing.Size(63, 21);
            this.nudWhiteTime.TabIndex = 110;
            this.nudWhiteTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(205, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 12);
            this.label1.TabIndex = 111;
            this.label1.Text = "min";
            // 
            // rdoAfterWhite
            // 
            this.rdoAfterWhite.AutoSize = true;
            this.rdoAfterWhite.Location = new System.Drawing.Point(23, 40);
            this.rdoAfterWhite.Name = "rdoAfterWhite";
            this.rdoAfterWhite.Size = new System.Drawing.Size(107, 16);
            this.rdoAfterWhite.TabIndex = 109;
            this.rdoAfterWhite.Text = "一段时间后提醒";
            this.rdoAfterWhite.UseVisualStyleBackColor = true;
            // 
            // navigationPage4
            // 
            this.navigationPage4.Caption = "navigationPage4";
            this.navigationPage4.Controls.Add(this.label3);
            this.navigationPage4.Name = "navigationPage4";
            this.navigationPage4.Size = new System.Drawing.Size(250, 69);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 16F);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(67, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 22);
            this.label3.TabIndex = 1;
            this.label3.Text = "白校准完成";
            // 
            // FormCalibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 324);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalibrate";
            this.ShowIcon = false;
            this.Text = "校准提示";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCalibrate_FormClosed);
            this.Load += new System.EventHandler(this.FormCalibrate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudBlackTime)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nfBlackCalibrate)).EndInit();
            this.nfBlackCalibrate.ResumeLayout(false);
            this.navigationPage1.ResumeLayout(false);
            this.navigationPage1.PerformLayout();
            this.navigationPage2.ResumeLayout(false);
            this.navigationPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nfWhiteCalibrate)).EndInit();
            this.nfWhiteCalibrate.ResumeLayout(false);
            this.navigationPage3.ResumeLayout(false);
            this.navigationPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWhiteTime)).EndInit();
            this.navigationPage4.ResumeLayout(false);
            this.navigationPage4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private UserControlButton btnBlack;
        private UserControlButton btnWhite;
        private System.Windows.Forms.RadioButton rdoIgnoreBlack;
        private System.Windows.Forms.RadioButton rdoAfterBlack;
        private System.Windows.Forms.NumericUpDown nudBlackTime;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdoIgnoreWhite;
        private System.Windows.Forms.NumericUpDown nudWhiteTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdoAfterWhite;
        private DevExpress.XtraBars.Navigation.NavigationFrame nfBlackCalibrate;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage1;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraBars.Navigation.NavigationFrame nfWhiteCalibrate;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage3;
        private DevExpress.XtraBars.Navigation.NavigationPage navigationPage4;
        private System.Windows.Forms.Label label3;
    }
}
