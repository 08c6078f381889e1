namespace ImageSpec
{
    partial class FormConfig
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
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.cbxDeviceType = new System.Windows.Forms.ComboBox();
            this.lblUseType = new System.Windows.Forms.Label();
            this.cbxUseType = new System.Windows.Forms.ComboBox();
            this.lblMotorType = new System.Windows.Forms.Label();
            this.cbxMotorType = new System.Windows.Forms.ComboBox();
            this.chxEnableMotor = new System.Windows.Forms.CheckBox();
            this.chxFocus = new System.Windows.Forms.CheckBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.AutoSize = true;
            this.lblDeviceType.Location = new System.Drawing.Point(20, 24);
            this.lblDeviceType.Text = "设备类型";
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.TabIndex = 0;
            // 
            // cbxDeviceType
            // 
            this.cbxDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDeviceType.Location = new System.Drawing.Point(120, 20);
            this.cbxDeviceType.Size = new System.Drawing.Size(160, 20);
            this.cbxDeviceType.Name = "cbxDeviceType";
            this.cbxDeviceType.TabIndex = 1;
            // 
            // lblUseType
            // 
            this.lblUseType.AutoSize = true;
            this.lblUseType.Location = new System.Drawing.Point(20, 58);
            this.lblUseType.Text = "使用类型";
            this.lblUseType.Name = "lblUseType";
            this.lblUseType.TabIndex = 2;
            // 
            // cbxUseType
            // 
            this.cbxUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUseType.Location = new System.Drawing.Point(120, 54);
            this.cbxUseType.Size = new System.Drawing.Size(160, 20);
            this.cbxUseType.Name = "cbxUseType";
            this.cbxUseType.TabIndex = 3;
            // 
            // lblMotorType
            // 
            this.lblMotorType.AutoSize = true;
            this.lblMotorType.Location = new System.Drawing.Point(20, 92);
            this.lblMotorType.Text = "电机类型";
            this.lblMotorType.Name = "lblMotorType";
            this.lblMotorType.TabIndex = 4;
            // 
            // cbxMotorType
            // 
            this.cbxMotorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMotorType.Location = new System.Drawing.Point(120, 88);
            this.cbxMotorType.Size = new System.Drawing.Size(160, 20);
            this.cbxMotorType.Name = "cbxMotorType";
            this.cbxMotorType.TabIndex = 5;
            // 
            // chxEnableMotor
            // 
            this.chxEnableMotor.AutoSize = true;
            this.chxEnableMotor.Location = new System.Drawing.Point(22, 122);
            this.chxEnableMotor.Text = "启用电机";
            this.chxEnableMotor.UseVisualStyleBackColor = true;
            this.chxEnableMotor.Name = "chxEnableMotor";
            this.chxEnableMotor.TabIndex = 6;
            // 
            // chxFocus
            // 
            this.chxFocus.AutoSize = true;
            this.chxFocus.Location = new System.Drawing.Point(22, 150);
            this.chxFocus.Text = "启用对焦";
            this.chxFocus.UseVisualStyleBackColor = true;
            this.chxFocus.Name = "chxFocus";
            this.chxFocus.TabIndex = 7;
            // 
            // btnFinish
            // 
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Location = new System.Drawing.Point(205, 184);
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.Text = "完成";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.TabIndex = 8;
            // 
            // FormConfig
            // 
            this.AcceptButton = this.btnFinish;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 222);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.chxFocus);
            this.Controls.Add(this.chxEnableMotor);
            this.Controls.Add(this.cbxMotorType);
            this.Controls.Add(this.lblMotorType);
            this.Controls.Add(this.cbxUseType);
            this.Controls.Add(this.lblUseType);
            this.Controls.Add(this.cbxDeviceType);
            this.Controls.Add(this.lblDeviceType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置向导";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.ComboBox cbxDeviceType;
        private System.Windows.Forms.Label lblUseType;
        private System.Windows.Forms.ComboBox cbxUseType;
        private System.Windows.Forms.Label lblMotorType;
        private System.Windows.Forms.ComboBox cbxMotorType;
        private System.Windows.Forms.CheckBox chxEnableMotor;
        private System.Windows.Forms.CheckBox chxFocus;
        private System.Windows.Forms.Button btnFinish;
    }
}
