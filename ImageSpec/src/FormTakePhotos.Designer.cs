namespace ImageSpec
{
    partial class FormTakePhotos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTakePhotos));
            this.lblShootZoom = new System.Windows.Forms.Label();
            this.btnDisconnect = new DevExpress.XtraEditors.SimpleButton();
            this.vispShoot = new AForge.Controls.VideoSourcePlayer();
            this.btnFindCamera = new DevExpress.XtraEditors.SimpleButton();
            this.label13 = new System.Windows.Forms.Label();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.cmbCamera = new System.Windows.Forms.ComboBox();
            this.btnShoot = new DevExpress.XtraEditors.SimpleButton();
            this.cmbResolution = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.lblClarity = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.picbPreview = new UserControlPicture();
            this.btnCustomZoom = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblShootZoom
            // 
            this.lblShootZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShootZoom.AutoSize = true;
            this.lblShootZoom.Location = new System.Drawing.Point(304, 218);
            this.lblShootZoom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblShootZoom.Name = "lblShootZoom";
            this.lblShootZoom.Size = new System.Drawing.Size(29, 12);
            this.lblShootZoom.TabIndex = 122;
            this.lblShootZoom.Text = "100%";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisconnect.Location = new System.Drawing.Point(344, 144);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(96, 30);
            this.btnDisconnect.TabIndex = 121;
            this.btnDisconnect.Text = "断开连接";
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // vispShoot
            // 
            this.vispShoot.Location = new System.Drawing.Point(423, 5);
            this.vispShoot.Name = "vispShoot";
            this.vispShoot.Size = new System.Drawing.Size(17, 25);
            this.vispShoot.TabIndex = 116;
            this.vispShoot.Text = "vispShoot";
            this.vispShoot.VideoSource = null;
            this.vispShoot.Visible = false;
            this.vispShoot.NewFrame += new AForge.Controls.VideoSourcePlayer.NewFrameHandler(this.vispShoot_NewFrame);
            // 
            // btnFindCamera
            // 
            this.btnFindCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindCamera.Location = new System.Drawing.Point(344, 66);
            this.btnFindCamera.Name = "btnFindCamera";
            this.btnFindCamera.Size = new System.Drawing.Size(96, 30);
            this.btnFindCamera.TabIndex = 119;
            this.btnFindCamera.Text = "查找设备";
            this.btnFindCamera.Click += new System.EventHandler(this.btnFindCamera_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(198, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 115;
            this.label13.Text = "分辨率";
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.Location = new System.Drawing.Point(344, 105);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(96, 30);
            this.btnConnect.TabIndex = 117;
            this.btnConnect.Text = "连接设备";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // cmbCamera
            // 
            this.cmbCamera.FormattingEnabled = true;
            this.cmbCamera.Location = new System.Drawing.Point(72, 5);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(115, 20);
            this.cmbCamera.TabIndex = 112;
            this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
            // 
            // btnShoot
            // 
            this.btnShoot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShoot.Location = new System.Drawing.Point(344, 183);
            this.btnShoot.Name = "btnShoot";
            this.btnShoot.Size = new System.Drawing.Size(96, 30);
            this.btnShoot.TabIndex = 118;
            this.btnShoot.Text = "拍照";
            this.btnShoot.Click += new System.EventHandler(this.btnShoot_Click);
            // 
            // cmbResolution
            // 
            this.cmbResolution.FormattingEnabled = true;
            this.cmbResolution.Location = new System.Drawing.Point(265, 5);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Size = new System.Drawing.Size(117, 20);
            this.cmbResolution.TabIndex = 113;
            this.cmbResolution.SelectedIndexChanged += new System.EventHandler(this.cmbResolution_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 114;
            this.label12.Text = "摄像头";
            // 
            // lblClarity
            // 
            this.lblClarity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClarity.AutoSize = true;
            this.lblClarity.Location = new System.Drawing.Point(357, 39);
            this.lblClarity.Name = "lblClarity";
            this.lblClarity.Size = new System.Drawing.Size(47, 12);
            this.lblClarity.TabIndex = 123;
            this.lblClarity.Text = "清晰度:";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // picbPreview
            // 
            this.picbPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picbPreview.hScrollValue = 0F;
            this.picbPreview.Image = null;
            this.picbPreview.Location = new System.Drawing.Point(10, 39);
            this.picbPreview.Margin = new System.Windows.Forms.Padding(4);
            this.picbPreview.Name = "picbPreview";
            this.picbPreview.PictureTool = PictureTool.Move;
            this.picbPreview.ScrolVisible = true;
            this.picbPreview.ShowGrid = true;
            this.picbPreview.Size = new System.Drawing.Size(324, 191);
            this.picbPreview.TabIndex = 120;
            this.picbPreview.vScrollValue = 0F;
            this.picbPreview.Zoom = 1F;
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
            this.btnCustomZoom.Location = new System.Drawing.Point(388, 3);
            this.btnCustomZoom.Margin = new System.Windows.Forms.Padding(4);
            this.btnCustomZoom.Name = "btnCustomZoom";
            this.btnCustomZoom.Size = new System.Drawing.Size(24, 24);
            this.btnCustomZoom.TabIndex = 136;
            this.btnCustomZoom.UseVisualStyleBackColor = false;
            this.btnCustomZoom.Click += new System.EventHandler(this.btnCustomZoom_Click);
            // 
            // FormTakePhotos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(449, 235);
            this.Controls.Add(this.btnCustomZoom);
            this.Controls.Add(this.lblClarity);
            this.Controls.Add(this.lblShootZoom);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.vispShoot);
            this.Controls.Add(this.picbPreview);
            this.Controls.Add(this.btnFindCamera);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.cmbCamera);
            this.Controls.Add(this.btnShoot);
            this.Controls.Add(this.cmbResolution);
            this.Controls.Add(this.label12);
            this.Name = "FormTakePhotos";
            this.Text = "FormTakePhotos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblShootZoom;
        private DevExpress.XtraEditors.SimpleButton btnDisconnect;
        private AForge.Controls.VideoSourcePlayer vispShoot;
        private UserControlPicture picbPreview;
        private DevExpress.XtraEditors.SimpleButton btnFindCamera;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.SimpleButton btnConnect;
        private System.Windows.Forms.ComboBox cmbCamera;
        private DevExpress.XtraEditors.SimpleButton btnShoot;
        private System.Windows.Forms.ComboBox cmbResolution;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblClarity;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnCustomZoom;
    }
}
