using ImageSpec.Tools;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// 清晰度评价：连续采集时显示每帧图像的清晰度(梯度能量)和最大值，用于调焦
    /// </summary>
    public partial class FormEvaluation : Form
    {
        private float maxClarity;

        /// <summary>
        /// 开始采集
        /// </summary>
        public Action startGrab;

        public FormEvaluation()
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_clarity");
            btnStart.Text = ExFun.ToLanguage("key_start_grab");
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            maxClarity = 0;
            startGrab?.Invoke();
        }

        /// <summary>
        /// 显示图像及其清晰度；图像由本窗体释放
        /// </summary>
        public void ShowFigSpecClarity(Bitmap bmp)
        {
            float clarity = CalcClarity(bmp);
            maxClarity = Math.Max(maxClarity, clarity);
            lblClarity.Text = string.Format("{0}: {1:F2}    {2}: {3:F2}", ExFun.ToLanguage("key_clarity"), clarity,
                ExFun.ToLanguage("key_maximum"), maxClarity);
            Image old = pictureBox1.Image;
            pictureBox1.Image = bmp;
            old?.Dispose();
        }

        /// <summary>
        /// 梯度能量：相邻像素灰度差平方和(横向和纵向)的平均值，越清晰越大
        /// </summary>
        public static float CalcClarity(Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height;
            byte[] gray = new byte[w * h];
            using (Bitmap rgb = new Bitmap(w, h, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(rgb))
                {
                    g.DrawImage(bmp, 0, 0, w, h);
                }
                BitmapData data = rgb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] bytes = new byte[data.Stride * h];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                rgb.UnlockBits(data);
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        int p = y * data.Stride + x * 3;
                        gray[y * w + x] = (byte)((bytes[p] * 114 + bytes[p + 1] * 587 + bytes[p + 2] * 299) / 1000);
                    }
                }
            }
            if (w < 2 || h < 2)
            {
                return 0;
            }
            double sum = 0;
            for (int y = 0; y < h - 1; y++)
            {
                for (int x = 0; x < w - 1; x++)
                {
                    int dx = gray[y * w + x + 1] - gray[y * w + x];
                    int dy = gray[(y + 1) * w + x] - gray[y * w + x];
                    sum += dx * dx + dy * dy;
                }
            }
            return (float)(sum / ((w - 1) * (h - 1)));
        }
    }
}
