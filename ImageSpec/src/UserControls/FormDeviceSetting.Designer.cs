namespace ImageSpec.UserControls
{
    partial class FormDeviceSetting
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
            this.rdofs2x = new System.Windows.Forms.RadioButton();
            this.rdofs1x = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.rbFigSpec = new System.Windows.Forms.RadioButton();
            this.rbImageSpec = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.rdofs5x = new System.Windows.Forms.RadioButton();
            this.rdofs5xImaging = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.rdo2 = new System.Windows.Forms.RadioButton();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdofs2x
            // 
            this.rdofs2x.AutoSize = true;
            this.rdofs2x.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdofs2x.Location = new System.Drawing.Point(13, 39);
            this.rdofs2x.Name = "rdofs2x";
            this.rdofs2x.Size = new System.Drawing.Size(242, 20);
            this.rdofs2x.TabIndex = 168;
            this.rdofs2x.Text = "FS-2X(400-1000nm成像光谱仪)";
            this.rdofs2x.UseVisualStyleBackColor = true;
            this.rdofs2x.CheckedChanged += new System.EventHandler(this.rdofs2x_CheckedChanged);
            // 
            // rdofs1x
            // 
            this.rdofs1x.AutoSize = true;
            this.rdofs1x.Checked = true;
            this.rdofs1x.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdofs1x.Location = new System.Drawing.Point(13, 13);
            this.rdofs1x.Name = "rdofs1x";
            this.rdofs1x.Size = new System.Drawing.Size(242, 20);
            this.rdofs1x.TabIndex = 167;
            this.rdofs1x.TabStop = true;
            this.rdofs1x.Text = "FS-1X(400-1000nm高光谱相机)";
            this.rdofs1x.UseVisualStyleBackColor = true;
            this.rdofs1x.CheckedChanged += new System.EventHandler(this.rdofs1x_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(10, 16, 0, 0);
            this.label2.Size = new System.Drawing.Size(97, 123);
            this.label2.TabIndex = 166;
            this.label2.Text = "相机类型:";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(449, 247);
            this.panel1.TabIndex = 169;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoSize = true;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.flowLayoutPanel2);
            this.panel4.Location = new System.Drawing.Point(6, 132);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(432, 70);
            this.panel4.TabIndex = 174;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label4);
            this.flowLayoutPanel2.Controls.Add(this.rbFigSpec);
            this.flowLayoutPanel2.Controls.Add(this.rbImageSpec);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(430, 68);
            this.flowLayoutPanel2.TabIndex = 174;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 170;
            this.label4.Text = "使用类型:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // rbFigSpec
            // 
            this.rbFigSpec.AutoSize = true;
            this.rbFigSpec.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbFigSpec.Location = new System.Drawing.Point(90, 6);
            this.rbFigSpec.Margin = new System.Windows.Forms.Padding(7, 6, 0, 0);
            this.rbFigSpec.Name = "rbFigSpec";
            this.rbFigSpec.Size = new System.Drawing.Size(106, 20);
            this.rbFigSpec.TabIndex = 172;
            this.rbFigSpec.Text = "高光谱相机";
            this.rbFigSpec.UseVisualStyleBackColor = true;
            this.rbFigSpec.CheckedChanged += new System.EventHandler(this.rbFigSpec_CheckedChanged);
            // 
            // rbImageSpec
            // 
            this.rbImageSpec.AutoSize = true;
            this.rbImageSpec.Checked = true;
            this.rbImageSpec.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbImageSpec.Location = new System.Drawing.Point(203, 6);
            this.rbImageSpec.Margin = new System.Windows.Forms.Padding(7, 6, 0, 0);
            this.rbImageSpec.Name = "rbImageSpec";
            this.rbImageSpec.Size = new System.Drawing.Size(106, 20);
            this.rbImageSpec.TabIndex = 173;
            this.rbImageSpec.TabStop = true;
            this.rbImageSpec.Text = "成像光谱仪";
            this.rbImageSpec.UseVisualStyleBackColor = true;
            this.rbImageSpec.CheckedChanged += new System.EventHandler(this.rbImageSpec_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoSize = true;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.flowLayoutPanel4);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(5, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(433, 125);
            this.panel3.TabIndex = 173;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.rdofs1x);
            this.flowLayoutPanel4.Controls.Add(this.rdofs2x);
            this.flowLayoutPanel4.Controls.Add(this.rdofs5x);
            this.flowLayoutPanel4.Controls.Add(this.rdofs5xImaging);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(97, 0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Padding = new System.Windows.Forms.Padding(10);
            this.flowLayoutPanel4.Size = new System.Drawing.Size(334, 123);
            this.flowLayoutPanel4.TabIndex = 173;
            // 
            // rdofs5x
            // 
            this.rdofs5x.AutoSize = true;
            this.rdofs5x.Font = new System.Drawing.Font("宋体", 12F);
            this.rdofs5x.Location = new System.Drawing.Point(13, 65);
            this.rdofs5x.Name = "rdofs5x";
            this.rdofs5x.Size = new System.Drawing.Size(242, 20);
            this.rdofs5x.TabIndex = 169;
            this.rdofs5x.Text = "FS-15(900-1700nm高光谱相机)";
            this.rdofs5x.UseVisualStyleBackColor = true;
            this.rdofs5x.CheckedChanged += new System.EventHandler(this.rdofs5x_CheckedChanged);
            // 
            // rdofs5xImaging
            // 
            this.rdofs5xImaging.AutoSize = true;
            this.rdofs5xImaging.Font = new System.Drawing.Font("宋体", 12F);
            this.rdofs5xImaging.Location = new System.Drawing.Point(13, 91);
            this.rdofs5xImaging.Name = "rdofs5xImaging";
            this.rdofs5xImaging.Size = new System.Drawing.Size(242, 20);
            this.rdofs5xImaging.TabIndex = 171;
            this.rdofs5xImaging.Text = "FS-25(900-1700nm成像光谱仪)";
            this.rdofs5xImaging.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Location = new System.Drawing.Point(6, 208);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(432, 36);
            this.panel2.TabIndex = 172;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.rdo2);
            this.flowLayoutPanel1.Controls.Add(this.rdo1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(430, 34);
            this.flowLayoutPanel1.TabIndex = 172;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 169;
            this.label1.Text = "数据镜像:";
            // 
            // rdo2
            // 
            this.rdo2.AutoSize = true;
            this.rdo2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdo2.Location = new System.Drawing.Point(90, 6);
            this.rdo2.Margin = new System.Windows.Forms.Padding(7, 6, 0, 0);
            this.rdo2.Name = "rdo2";
            this.rdo2.Size = new System.Drawing.Size(58, 20);
            this.rdo2.TabIndex = 171;
            this.rdo2.Text = "启用";
            this.rdo2.UseVisualStyleBackColor = true;
            this.rdo2.CheckedChanged += new System.EventHandler(this.rdo2_CheckedChanged);
            // 
            // rdo1
            // 
            this.rdo1.AutoSize = true;
            this.rdo1.Checked = true;
            this.rdo1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdo1.Location = new System.Drawing.Point(203, 6);
            this.rdo1.Margin = new System.Windows.Forms.Padding(55, 6, 0, 0);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(74, 20);
            this.rdo1.TabIndex = 170;
            this.rdo1.TabStop = true;
            this.rdo1.Text = "不启用";
            this.rdo1.UseVisualStyleBackColor = true;
            this.rdo1.CheckedChanged += new System.EventHandler(this.rdo1_CheckedChanged);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Font = new System.Drawing.Font("宋体", 9F);
            this.propertyGrid1.Location = new System.Drawing.Point(0, 247);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(449, 235);
            this.propertyGrid1.TabIndex = 170;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // FormDeviceSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(449, 482);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 10F);
            this.Name = "FormDeviceSetting";
            this.Text = "FormDeviceSetting";
            this.Load += new System.EventHandler(this.FormDeviceSetting_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdofs2x;
        private System.Windows.Forms.RadioButton rdofs1x;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdo2;
        private System.Windows.Forms.RadioButton rdofs5x;
        private System.Windows.Forms.RadioButton rdofs5xImaging;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbImageSpec;
        private System.Windows.Forms.RadioButton rbFigSpec;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
    }
}
