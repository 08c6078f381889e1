namespace ImageSpec.UserControls
{
    partial class FormDebugMotor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebugMotor));
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnMoveto = new System.Windows.Forms.Button();
            this.txtRelative = new System.Windows.Forms.TextBox();
            this.txtAbsolute = new System.Windows.Forms.TextBox();
            this.txtSpeed = new System.Windows.Forms.TextBox();
            this.btnReduce = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSpeed = new System.Windows.Forms.Button();
            this.rdoMotor3 = new System.Windows.Forms.RadioButton();
            this.rdoMotor2 = new System.Windows.Forms.RadioButton();
            this.rdoMotor1 = new System.Windows.Forms.RadioButton();
            this.btnPosition = new System.Windows.Forms.Button();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.btnSamplePosition = new System.Windows.Forms.Button();
            this.btnMeasurePosition = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(1, 1);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(197, 369);
            this.propertyGrid1.TabIndex = 1;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.SystemColors.Control;
            this.btnConnect.Location = new System.Drawing.Point(9, 409);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(50, 28);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "连接";
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.Control;
            this.btnReset.Location = new System.Drawing.Point(63, 409);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(66, 28);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "回到原点";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnMoveto
            // 
            this.btnMoveto.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnMoveto.BackgroundImage")));
            this.btnMoveto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMoveto.FlatAppearance.BorderSize = 0;
            this.btnMoveto.Location = new System.Drawing.Point(129, 506);
            this.btnMoveto.Name = "btnMoveto";
            this.btnMoveto.Size = new System.Drawing.Size(28, 24);
            this.btnMoveto.TabIndex = 6;
            this.btnMoveto.UseVisualStyleBackColor = false;
            this.btnMoveto.Click += new System.EventHandler(this.btnMoveto_Click);
            // 
            // txtRelative
            // 
            this.txtRelative.Location = new System.Drawing.Point(67, 481);
            this.txtRelative.Name = "txtRelative";
            this.txtRelative.Size = new System.Drawing.Size(60, 21);
            this.txtRelative.TabIndex = 8;
            this.txtRelative.Text = "5";
            // 
            // txtAbsolute
            // 
            this.txtAbsolute.BackColor = System.Drawing.Color.White;
            this.txtAbsolute.Location = new System.Drawing.Point(67, 508);
            this.txtAbsolute.Name = "txtAbsolute";
            this.txtAbsolute.Size = new System.Drawing.Size(60, 21);
            this.txtAbsolute.TabIndex = 9;
            this.txtAbsolute.Text = "10";
            // 
            // txtSpeed
            // 
            this.txtSpeed.Location = new System.Drawing.Point(67, 536);
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.Size = new System.Drawing.Size(60, 21);
            this.txtSpeed.TabIndex = 11;
            this.txtSpeed.Text = "100";
            // 
            // btnReduce
            // 
            this.btnReduce.BackColor = System.Drawing.Color.Transparent;
            this.btnReduce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReduce.BackgroundImage")));
            this.btnReduce.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReduce.FlatAppearance.BorderSize = 0;
            this.btnReduce.Location = new System.Drawing.Point(129, 479);
            this.btnReduce.Name = "btnReduce";
            this.btnReduce.Size = new System.Drawing.Size(28, 24);
            this.btnReduce.TabIndex = 5;
            this.btnReduce.UseVisualStyleBackColor = false;
            this.btnReduce.Click += new System.EventHandler(this.btnReduce_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.Location = new System.Drawing.Point(159, 479);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 24);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.SystemColors.Control;
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStop.FlatAppearance.BorderSize = 0;
            this.btnStop.Location = new System.Drawing.Point(133, 409);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(50, 28);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "急停";
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 485);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "相对位置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 512);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "绝对位置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 540);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "速度模式";
            // 
            // btnSpeed
            // 
            this.btnSpeed.BackColor = System.Drawing.Color.Transparent;
            this.btnSpeed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpeed.BackgroundImage")));
            this.btnSpeed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSpeed.FlatAppearance.BorderSize = 0;
            this.btnSpeed.Location = new System.Drawing.Point(129, 534);
            this.btnSpeed.Name = "btnSpeed";
            this.btnSpeed.Size = new System.Drawing.Size(28, 24);
            this.btnSpeed.TabIndex = 15;
            this.btnSpeed.UseVisualStyleBackColor = false;
            this.btnSpeed.Click += new System.EventHandler(this.btnSpeed_Click);
            // 
            // rdoMotor3
            // 
            this.rdoMotor3.AutoSize = true;
            this.rdoMotor3.Location = new System.Drawing.Point(131, 382);
            this.rdoMotor3.Name = "rdoMotor3";
            this.rdoMotor3.Size = new System.Drawing.Size(53, 16);
            this.rdoMotor3.TabIndex = 93;
            this.rdoMotor3.TabStop = true;
            this.rdoMotor3.Text = "电机3";
            this.rdoMotor3.UseVisualStyleBackColor = true;
            this.rdoMotor3.Click += new System.EventHandler(this.rdoMotor3_Click);
            // 
            // rdoMotor2
            // 
            this.rdoMotor2.AutoSize = true;
            this.rdoMotor2.Location = new System.Drawing.Point(67, 382);
            this.rdoMotor2.Name = "rdoMotor2";
            this.rdoMotor2.Size = new System.Drawing.Size(53, 16);
            this.rdoMotor2.TabIndex = 92;
            this.rdoMotor2.TabStop = true;
            this.rdoMotor2.Text = "电机2";
            this.rdoMotor2.UseVisualStyleBackColor = true;
            this.rdoMotor2.Click += new System.EventHandler(this.rdoMotor2_Click);
            // 
            // rdoMotor1
            // 
            this.rdoMotor1.AutoSize = true;
            this.rdoMotor1.Checked = true;
            this.rdoMotor1.Location = new System.Drawing.Point(6, 382);
            this.rdoMotor1.Name = "rdoMotor1";
            this.rdoMotor1.Size = new System.Drawing.Size(53, 16);
            this.rdoMotor1.TabIndex = 91;
            this.rdoMotor1.TabStop = true;
            this.rdoMotor1.Text = "电机1";
            this.rdoMotor1.UseVisualStyleBackColor = true;
            this.rdoMotor1.Click += new System.EventHandler(this.rdoMotor1_Click);
            // 
            // btnPosition
            // 
            this.btnPosition.BackColor = System.Drawing.SystemColors.Control;
            this.btnPosition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPosition.FlatAppearance.BorderSize = 0;
            this.btnPosition.Location = new System.Drawing.Point(13, 594);
            this.btnPosition.Name = "btnPosition";
            this.btnPosition.Size = new System.Drawing.Size(89, 32);
            this.btnPosition.TabIndex = 94;
            this.btnPosition.Text = "获取电机位置";
            this.btnPosition.UseVisualStyleBackColor = false;
            this.btnPosition.Click += new System.EventHandler(this.btnPosition_Click);
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(67, 564);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(120, 21);
            this.txtPosition.TabIndex = 95;
            // 
            // btnSamplePosition
            // 
            this.btnSamplePosition.BackColor = System.Drawing.SystemColors.Control;
            this.btnSamplePosition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSamplePosition.FlatAppearance.BorderSize = 0;
            this.btnSamplePosition.Location = new System.Drawing.Point(6, 443);
            this.btnSamplePosition.Name = "btnSamplePosition";
            this.btnSamplePosition.Size = new System.Drawing.Size(90, 32);
            this.btnSamplePosition.TabIndex = 97;
            this.btnSamplePosition.Text = "移动预览位置";
            this.btnSamplePosition.UseVisualStyleBackColor = false;
            this.btnSamplePosition.Click += new System.EventHandler(this.btnSamplePosition_Click);
            // 
            // btnMeasurePosition
            // 
            this.btnMeasurePosition.BackColor = System.Drawing.SystemColors.Control;
            this.btnMeasurePosition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMeasurePosition.FlatAppearance.BorderSize = 0;
            this.btnMeasurePosition.Location = new System.Drawing.Point(98, 443);
            this.btnMeasurePosition.Name = "btnMeasurePosition";
            this.btnMeasurePosition.Size = new System.Drawing.Size(90, 32);
            this.btnMeasurePosition.TabIndex = 98;
            this.btnMeasurePosition.Text = "移到测量位置";
            this.btnMeasurePosition.UseVisualStyleBackColor = false;
            this.btnMeasurePosition.Click += new System.EventHandler(this.btnMeasurePosition_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 568);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 99;
            this.label4.Text = "电机位置";
            // 
            // FormDebugMotor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(198, 632);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnMeasurePosition);
            this.Controls.Add(this.btnSamplePosition);
            this.Controls.Add(this.txtPosition);
            this.Controls.Add(this.btnPosition);
            this.Controls.Add(this.rdoMotor3);
            this.Controls.Add(this.rdoMotor2);
            this.Controls.Add(this.rdoMotor1);
            this.Controls.Add(this.btnSpeed);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSpeed);
            this.Controls.Add(this.txtAbsolute);
            this.Controls.Add(this.txtRelative);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnMoveto);
            this.Controls.Add(this.btnReduce);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.propertyGrid1);
            this.Name = "FormDebugMotor";
            this.Text = "FormMotor";
            this.Load += new System.EventHandler(this.FormMotor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnReduce;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnMoveto;
        private System.Windows.Forms.TextBox txtRelative;
        private System.Windows.Forms.TextBox txtAbsolute;
        private System.Windows.Forms.TextBox txtSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSpeed;
        private System.Windows.Forms.RadioButton rdoMotor3;
        private System.Windows.Forms.RadioButton rdoMotor2;
        private System.Windows.Forms.RadioButton rdoMotor1;
        private System.Windows.Forms.Button btnPosition;
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Button btnSamplePosition;
        private System.Windows.Forms.Button btnMeasurePosition;
        private System.Windows.Forms.Label label4;
    }
}
