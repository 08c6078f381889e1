/*
 * Finds DirectShow video input devices, streams one into a hidden VideoSourcePlayer, and shows
 * frames in picbPreview with a sharpness score. Picking a camera loads its resolutions. Picking a
 * resolution restarts the stream, so choosing a camera ends with a live preview. The player's
 * frame handler clones one frame only when canShowImage is set. timer1 then swaps that clone into
 * the preview, scores it with CalcClarity and sets the flag again, so each tick copies at most one
 * frame. The shoot button switches between live preview and a frozen frame, and its caption
 * records the current mode.
 */
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ImageSpec.Tools;

namespace ImageSpec
{
    public partial class FormTakePhotos : Form
    {
        /// <summary>
        /// Stays null until btnFindCamera_Click runs; ShootPic checks this before it connects.
        /// </summary>
        FilterInfoCollection videoDevices;
        VideoCaptureDevice videoDevice; //视频设备 
        /// <summary>
        /// Entry i matches cmbResolution item i, so the selected index picks the capability
        /// directly.
        /// </summary>
        VideoCapabilities[] videoCapabilities; //视频设备分辨率 

        /// <summary>
        /// Guards currentBmp, which the frame handler writes and the timer tick reads.
        /// </summary>
        static object olock= new object();
        /// <summary>
        /// Handshake flag: the tick sets it and the frame handler clears it when it takes one
        /// frame.
        /// </summary>
        bool canShowImage = false;
        /// <summary>
        /// The latest cloned frame; after a tick it is also picbPreview.Image, so the next swap
        /// disposes it.
        /// </summary>
        Bitmap currentBmp = null;

        public FormTakePhotos()
        {
            InitializeComponent();
            // The zoom factor is shown as a percentage, e.g. 1.5 becomes "150%".
            picbPreview.ZoomChanged += (m) => { lblShootZoom.Text = $"{m * 100}%"; };
            picbPreview.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            picbPreview.ShowGrid = false;

            btnDisconnect.Text = ExFun.ToLanguage("key_disconnect");
            lblClarity.Text = ExFun.ToLanguage("key_clarity") + ":";
            btnFindCamera.Text = ExFun.ToLanguage("key_found_device");
            btnConnect.Text = ExFun.ToLanguage("key_connect_device");
            label12.Text = ExFun.ToLanguage("key_camera");
            label13.Text = ExFun.ToLanguage("key_resolution");
        }

        private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When no camera was found, the only item is the placeholder text, Count is 0 and
                // no device is created.
                if (videoDevices.Count <= 0) { return; }
                videoDevice = new VideoCaptureDevice(videoDevices[cmbCamera.SelectedIndex].MonikerString);//连接摄像设备 
                GetDeviceResolution(videoDevice);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 获取支持分辨率
        /// </summary>
        /// <param name="videoCaptureDevice"></param>
        private void GetDeviceResolution(VideoCaptureDevice videoCaptureDevice)
        {
            // Items are added in capability order, keeping the index match that Connect relies on.
            cmbResolution.Items.Clear();
            //获取选定摄像设备所能提供的视频分辨率大小 
            videoCapabilities = videoCaptureDevice.VideoCapabilities;

            foreach (VideoCapabilities capabilty in videoCapabilities)
            {
                cmbResolution.Items.Add($"{capabilty.FrameSize.Width} x {capabilty.FrameSize.Height}");
            }

            //选择最佳分辨率
            int bestResolutionIndex = -1;
            // Takes the first capability no wider than 1280 in the device's order, not the largest
            // one. For widths 1920, 1280, 640 it picks index 1. If every width is larger, index 0
            // is used.
            for (int i = 0; i < videoCapabilities.Length; i++)
            {
                if (videoCapabilities[i].FrameSize.Width <= 1280)
                {
                    bestResolutionIndex = i;
                    break;
                }
            }

            // After Clear the index is -1, so this assignment fires
            // cmbResolution_SelectedIndexChanged, which restarts the preview.
            if (videoCapabilities.Length > 0) { cmbResolution.SelectedIndex = (bestResolutionIndex >= 0) ? bestResolutionIndex : 0; }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (Connect()){ ShootPic(false); }
        }
        /// <summary>
        /// true means the disconnected state: only Connect is enabled.
        /// </summary>
        private void EnableControlStatus(bool status)
        {
            btnConnect.Enabled = status;
            btnShoot.Enabled = !status;
            btnDisconnect.Enabled = !status;
        }

        public void EnableTakePhoto(bool visible) { btnShoot.Visible = visible; }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            DisConnect();
        }

        public bool Connect()
        {
            // Needs a created device and at least one resolution. The resolution combo's selected
            // index is used as given.
            if (videoDevice != null && (videoCapabilities != null && videoCapabilities.Length > 0))
            {
                // The resolution must be set before Start so that the stream opens at that size.
                videoDevice.VideoResolution = videoCapabilities[cmbResolution.SelectedIndex];
                vispShoot.VideoSource = videoDevice;
                vispShoot.Start();
                EnableControlStatus(false);
                picbPreview.Visible = true;
                return true;
            }
            return false;
        }

        public bool IsConnected { get { return vispShoot.VideoSource != null; } }
        public void DisConnect()
        {
            // The timer stops first so no tick swaps in frames while the stream shuts down.
            // WaitForStop blocks until the player has stopped.
            timer1.Stop();
            if (vispShoot.VideoSource != null)
            {
                vispShoot.SignalToStop();
                vispShoot.WaitForStop();
                vispShoot.VideoSource = null;
            }
            EnableControlStatus(true);
            timer1.Stop();
            picbPreview.Visible = false;
            // The preview drops its reference before currentBmp is disposed, because both may be
            // the same bitmap.
            picbPreview.Image  = null;
            currentBmp?.Dispose();
            currentBmp = null;
        }

        /// <summary>
        /// 图像
        /// </summary>
        public Bitmap image
        {
            // Returns the displayed bitmap itself. The form disposes it on the next swap or on
            // disconnect, so keep a clone if it must outlive that.
            get { return picbPreview.Image == null ? null: (Bitmap)picbPreview.Image; }
        }

        /// <summary>
        /// 拍摄
        /// </summary>
        public void ShootPic(bool type)
        {
            // true freezes the current frame; false connects if needed and resumes the live
            // preview.
            if (type)
            {
                // The frozen frame replaces the preview, the old preview bitmap is disposed, and
                // the timer stops so live frames no longer overwrite it.
                Bitmap currentBmp = vispShoot.GetCurrentVideoFrame();
                var old = picbPreview.Image;
                picbPreview.Image = currentBmp;
                old?.Dispose();

                lblShootZoom.Visible = true;
                btnShoot.Text = ExFun.ToLanguage("key_preview");
                timer1.Stop();
            }
            else
            {
                //没有连接摄像设备的情况下，先查找并建立连接
                if (vispShoot.VideoSource == null)
                {
                    //没有查询摄像设备的情况下，进行查询连接
                    if (videoDevices == null || videoDevices.Count == 0) { btnFindCamera_Click(null, null); }
                    Connect();
                }
                btnShoot.Text = ExFun.ToLanguage("key_take_photos");
                // At 150 ms the preview and clarity value refresh at most about six or seven times
                // a second.
                timer1.Interval = 150;
                timer1.Start();
            }
        }

        private void btnShoot_Click(object sender, EventArgs e)
        {
            // The take-photo caption means the live preview is running, so the click freezes a
            // frame; any other caption resumes the preview.
            ShootPic(btnShoot.Text == ExFun.ToLanguage("key_take_photos"));
        }

        private void btnFindCamera_Click(object sender, EventArgs e)
        {
            cmbCamera.Items.Clear();
            //开启设备查找器 
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count > 0)
            {
                for (int i = 0; i < videoDevices.Count; i++)
                {
                    cmbCamera.Items.Add(videoDevices[i].Name);
                }
            }
            else
            {
                // The placeholder keeps index 0 valid, so cmbCamera_SelectedIndexChanged still
                // fires and sees Count 0.
                cmbCamera.Items.Add(ExFun.ToLanguage("key_no_camera_found"));
            }

            if (cmbCamera.Items.Contains(""))
            {
                cmbCamera.SelectedItem = "";
            }
            else
            {
                // Selecting an index after Clear fires cmbCamera_SelectedIndexChanged, which
                // creates the device and loads resolutions.
                cmbCamera.SelectedIndex = 0;
            }
        }

        private void cmbResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new resolution needs a restarted stream, so the device is stopped and the preview
            // started again.
            DisConnect();
            ShootPic(false);
        }

        private void vispShoot_NewFrame(object sender, ref Bitmap image)
        {
            if (canShowImage)
            {
                canShowImage = false;
                // The clone gives the form its own bitmap, apart from the frame object the player
                // passes in.
                lock (olock) { currentBmp = (Bitmap)image.Clone(); }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (olock)
            {
                // The same reference means no new frame arrived since the last tick, so the redraw
                // and clarity calculation are skipped.
                if (picbPreview.Image != currentBmp)
                {
                    var old = picbPreview.Image;
                    picbPreview.Image = currentBmp;
                    old?.Dispose();
                    double clarity = CalcClarity(currentBmp);
                    lblClarity.Text = $"{ExFun.ToLanguage("key_clarity")}:{clarity.ToString("f2")}";
                }
            }
            // Set after the lock is released, letting the next incoming frame be captured.
            canShowImage = true;
        }

        /// <summary>
        /// 计算清晰度值
        /// </summary>
        /// <param name="bitmap">传入图片</param>
        /// <returns>清晰度值,该值越高,图片越清晰</returns>
        public static unsafe double CalcClarity(Bitmap bitmap)
        {
            // A squared-gradient score: each pixel except the last row and column adds the square
            // of its difference to its right neighbour plus the square of its difference to the
            // one below. Neighbours 10 and 20 side by side add 100.
            try
            {
                if (bitmap == null)
                {
                    return 0;
                }
                int Width = bitmap.Width;
                int Height = bitmap.Height;
                long PixelCount = Width * Height;
                //灰度化图片
                Rectangle ImageRectangle = new Rectangle(0, 0, Width, Height);
                BitmapData ImageData = null;
                Bitmap bmpSrc = GrayBmp(bitmap);
                ImageData = bmpSrc.LockBits(ImageRectangle, ImageLockMode.ReadOnly, bmpSrc.PixelFormat);
                byte* ImagePtr1 = (byte*)ImageData.Scan0;
                byte* ImagePtr2 = (byte*)ImageData.Scan0;
                int offset = ImageData.Stride;
                // After the inner loop advances Width-1 bytes, adding skip+1 moves
                // (Width-1)+(Stride-Width)+1 = Stride bytes in total, to the start of the next
                // row.
                int skip = offset - Width;
                ImagePtr2 = ImagePtr1;
                double Clarity = 0;
                for (int y = 0; y < Height - 1; y++)
                {
                    for (int x = 0; x < Width - 1; x++)
                    {
                        Clarity += ((ImagePtr2[1] - ImagePtr2[0]) * (ImagePtr2[1] - ImagePtr2[0]) + (ImagePtr2[offset] - ImagePtr2[0]) * (ImagePtr2[offset] - ImagePtr2[0]));
                        ImagePtr2++;
                    }
                    ImagePtr2 += (skip + 1);
                }
                // The sum is divided by the full Width*Height, not by the count of pixels that
                // were scored.
                Clarity = Clarity / PixelCount;
                bmpSrc.UnlockBits(ImageData);
                bmpSrc?.Dispose();
                return Clarity;
            }
            catch (Exception ex)
            {
                // Any failure is reported in a message box and scored as 0.
                MessageBox.Show("CalcClarity fail\n\n" + ex.Message, ExFun.ToLanguage("key_tip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        private static unsafe Bitmap GrayBmp(Bitmap ImageIN)
        {
            // Bytes per pixel, e.g. 24bpp gives 3 and 32bpp gives 4.
            int PixelSize = Image.GetPixelFormatSize(ImageIN.PixelFormat) / 8;
            int Height = ImageIN.Height;
            int Width = ImageIN.Width;
            //原图像扫描Scan0 由以下块代码实现：
            BitmapData ImageIN_Data = ImageIN.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, ImageIN.PixelFormat);
            // Padding bytes at the end of each source row, skipped after each row.
            int ImageIN_Stride = ImageIN_Data.Stride - Width * PixelSize;
            byte* ImageIN_Scan0 = (byte*)ImageIN_Data.Scan0.ToPointer();

            //创建灰度检测的Bitmap图
            Bitmap ImageOUT = new Bitmap(ImageIN.Width, ImageIN.Height, PixelFormat.Format8bppIndexed);
            BitmapData ImageOUT_Data = ImageOUT.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            int ImageOUT_Stride = ImageOUT_Data.Stride - Width;
            byte* ImageOUT_Scan0 = (byte*)ImageOUT_Data.Scan0.ToPointer();

            //开始灰度化
            for (int j = 0; j < Height; j++)
            {
                for (int i = 0; i < Width; i++)
                {
                    *ImageOUT_Scan0 = (byte)((*ImageIN_Scan0 + *(ImageIN_Scan0 + 1) + *(ImageIN_Scan0 + 2)) / 3); //Red+Green+Blue/3
                    ImageIN_Scan0 += PixelSize;
                    ImageOUT_Scan0++;
                }
                ImageOUT_Scan0 += ImageOUT_Stride;
                ImageIN_Scan0 += ImageIN_Stride;
            }
            ImageIN.UnlockBits(ImageIN_Data);
            ImageOUT.UnlockBits(ImageOUT_Data);
            return ImageOUT;
        }

        private void btnCustomZoom_Click(object sender, EventArgs e)
        {
            if (picbPreview.Image != null)
            {
                // Fit to view: the smaller ratio is used, so the whole image fits. For a 320x180
                // area and a 640x480 image, zoomx is 0.5, 0.5*480=240 exceeds 180, so zoomy 0.375
                // is chosen.
                float zoomx = picbPreview.PicWidth * 1.0f / picbPreview.Image.Width;
                float zoomy = picbPreview.PicHeight * 1.0f / picbPreview.Image.Height;
                if (zoomx* picbPreview.Image.Height > picbPreview.PicHeight)
                {
                    picbPreview.Zoom = zoomy;
                }
                else
                {
                    picbPreview.Zoom = zoomx;
                }
            }
        }
    }
}
