namespace ImageSpec.UserControls
{
    partial class FormBase64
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
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnEncode = new System.Windows.Forms.Button();
            this.btnDecode = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.txtBase64 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtText.Location = new System.Drawing.Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(460, 150);
            this.txtText.Name = "txtText";
            this.txtText.TabIndex = 0;
            // 
            // btnEncode
            // 
            this.btnEncode.Location = new System.Drawing.Point(12, 170);
            this.btnEncode.Size = new System.Drawing.Size(75, 23);
            this.btnEncode.Text = "编码";
            this.btnEncode.UseVisualStyleBackColor = true;
            this.btnEncode.Click += new System.EventHandler(this.btnEncode_Click);
            this.btnEncode.Name = "btnEncode";
            this.btnEncode.TabIndex = 1;
            // 
            // btnDecode
            // 
            this.btnDecode.Location = new System.Drawing.Point(95, 170);
            this.btnDecode.Size = new System.Drawing.Size(75, 23);
            this.btnDecode.Text = "解码";
            this.btnDecode.UseVisualStyleBackColor = true;
            this.btnDecode.Click += new System.EventHandler(this.btnDecode_Click);
            this.btnDecode.Name = "btnDecode";
            this.btnDecode.TabIndex = 2;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(314, 170);
            this.btnOpenFile.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFile.Text = "打开";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.TabIndex = 3;
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Location = new System.Drawing.Point(397, 170);
            this.btnSaveFile.Size = new System.Drawing.Size(75, 23);
            this.btnSaveFile.Text = "保存";
            this.btnSaveFile.UseVisualStyleBackColor = true;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.TabIndex = 4;
            // 
            // txtBase64
            // 
            this.txtBase64.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBase64.Location = new System.Drawing.Point(12, 201);
            this.txtBase64.Multiline = true;
            this.txtBase64.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBase64.Size = new System.Drawing.Size(460, 150);
            this.txtBase64.Name = "txtBase64";
            this.txtBase64.TabIndex = 5;
            // 
            // FormBase64
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 363);
            this.Controls.Add(this.txtBase64);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.btnDecode);
            this.Controls.Add(this.btnEncode);
            this.Controls.Add(this.txtText);
            this.Name = "FormBase64";
            this.ShowIcon = false;
            this.Text = "Base64";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnEncode;
        private System.Windows.Forms.Button btnDecode;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.Button btnSaveFile;
        private System.Windows.Forms.TextBox txtBase64;
    }
}
