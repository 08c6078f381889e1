/*
 * Shows each grabbed frame with its clarity score and the running maximum, for focusing. The start
 * button resets the maximum and asks the owner to start grabbing through startGrab. The owner then
 * calls ShowFigSpecClarity once per frame.
 */
using ImageSpec.Tools;
using System;
using System.Drawing;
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
            // Resetting the maximum makes it cover only the current run.
            maxClarity = 0;
            startGrab?.Invoke();
        }

        /// <summary>
        /// 显示图像及其清晰度；图像由本窗体释放
        /// </summary>
        public void ShowFigSpecClarity(Bitmap bmp)
        {
            float clarity = (float)FormTakePhotos.CalcClarity(bmp);
            maxClarity = Math.Max(maxClarity, clarity);
            lblClarity.Text = string.Format("{0}: {1:F2}    {2}: {3:F2}", ExFun.ToLanguage("key_clarity"), clarity,
                ExFun.ToLanguage("key_maximum"), maxClarity);
            // The previous image is disposed only after it has been replaced, so the PictureBox
            // never holds a disposed bitmap. The passed bitmap now belongs to this form.
            Image old = pictureBox1.Image;
            pictureBox1.Image = bmp;
            old?.Dispose();
        }
    }
}
