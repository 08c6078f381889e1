/*
 * Composes the split tiles into one bitmap and lets the user drag a rectangle over it in image
 * coordinates. The calibrate button averages the raw signal of each band over that rectangle,
 * stores the result as ReflexAdjustData, saves the user data and closes the dialog with OK.
 * MouseDown sets start, MouseMove builds area, and Paint and the calibrate handler read area.
 */
using ImageSpec.Tools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// 区域反射率校准：在图像上框选白板区域，按该区域每个波段的平均原始信号作为反射率校准数据
    /// </summary>
    public partial class FormSelectArea : Form
    {
        private HDR hdr;
        /// <summary>
        /// The form owns this image and disposes of it in Dispose.
        /// </summary>
        private Bitmap image;
        private Point start;
        /// <summary>
        /// 选中的区域(图像坐标：X沿行，Y沿采样点)
        /// </summary>
        private Rectangle area = Rectangle.Empty;

        /// <summary>
        /// 反射率校准完成
        /// </summary>
        public Action ActionReflectCalibration;

        public FormSelectArea(Spectral.ImageSplitData imageSplitData, HDR hdr)
        {
            InitializeComponent();
            this.hdr = hdr;
            this.Text = ExFun.ToLanguage("key_select_the_area");
            lblTip.Text = ExFun.ToLanguage("key_please_select_a_region");
            btnCalibrate.Text = ExFun.ToLanguage("key_start_reflect_calibration");
            // The tiles are drawn into one image at their fractions of the full size.
            image = new Bitmap(imageSplitData.Width, imageSplitData.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                for (int i = 0; i < imageSplitData.Bitmaps.Count; i++)
                {
                    // Each tile is placed at fractions of the full size; for example, an XRate of
                    // 0.5 on a 1000-wide image puts the tile at x = 500.
                    g.DrawImage(imageSplitData.Bitmaps[i], imageSplitData.XRateList[i] * image.Width, imageSplitData.YRateList[i] * image.Height,
                        imageSplitData.WRateList[i] * image.Width, imageSplitData.HRateList[i] * image.Height);
                }
            }
            pictureBox1.Image = image;
        }

        /// <summary>
        /// 控件坐标转为图像坐标(图像按比例居中显示)
        /// </summary>
        private Point ToImage(Point p)
        {
            // Zoom keeps the aspect ratio and centers the image. Example: a 640×440 control and a
            // 1280×440 image give scale 0.5 and a 640×220 picture with a top offset of 110, so the
            // point (320, 220) maps to (640, 220).
            float scale = Math.Min((float)pictureBox1.Width / image.Width, (float)pictureBox1.Height / image.Height);
            float x = (p.X - (pictureBox1.Width - image.Width * scale) / 2) / scale;
            float y = (p.Y - (pictureBox1.Height - image.Height * scale) / 2) / scale;
            // The result is clamped to 0..Width and 0..Height inclusive, so a selection's Right or
            // Bottom can reach the image edge.
            return new Point(Math.Max(0, Math.Min(image.Width, (int)x)), Math.Max(0, Math.Min(image.Height, (int)y)));
        }

        private Rectangle ToControl(Rectangle r)
        {
            float scale = Math.Min((float)pictureBox1.Width / image.Width, (float)pictureBox1.Height / image.Height);
            float left = (pictureBox1.Width - image.Width * scale) / 2;
            float top = (pictureBox1.Height - image.Height * scale) / 2;
            // Uses the same scale and centering offsets as ToImage, in reverse.
            return Rectangle.Round(new RectangleF(left + r.X * scale, top + r.Y * scale, r.Width * scale, r.Height * scale));
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            start = ToImage(e.Location);
            // A new press clears the old selection and disables calibration until a drag with
            // nonzero size.
            area = Rectangle.Empty;
            btnCalibrate.Enabled = false;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Point end = ToImage(e.Location);
            area = Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
            // A plain click gives zero width or height and keeps the button disabled, so
            // calibration never divides by a zero Height.
            btnCalibrate.Enabled = area.Width > 0 && area.Height > 0;
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (area.Width > 0 && area.Height > 0)
            {
                e.Graphics.DrawRectangle(Pens.Red, ToControl(area));
            }
        }

        /// <summary>
        /// 区域内各波段原始信号的平均值存为反射率校准数据
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // One averaged line over the selected lines, bands × samples 16-bit values in BIL order.
            byte[] sData = hdr.AverageData(area.X, area.Width);
            // A null result is reported as empty image data.
            if (sData == null)
            {
                MessageBox.Show(ExFun.ToLanguage("key_image_data_empty"));
                return;
            }
            float[] reflexAdjustData = new float[hdr.bands];
            for (int i = 0; i < hdr.bands; i++)
            {
                for (int j = area.Y; j < area.Bottom; j++)
                {
                    // Y indexes samples within each band's row. Example: band 2, 640 samples and j
                    // = 100 read the two bytes at offset (2×640 + 100) × 2 = 2760.
                    reflexAdjustData[i] += BitConverter.ToUInt16(sData, (i * hdr.samples + j) * 2);
                }
                // The sum over the selected samples becomes their mean.
                reflexAdjustData[i] /= area.Height;
            }
            GlobalData.userData.ReflexAdjustData = reflexAdjustData;
            // The data is saved to disk before ActionReflectCalibration is raised.
            GlobalData.userData.SaveUserData(GlobalData.fileName);
            ActionReflectCalibration?.Invoke();
            // Setting DialogResult closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }
    }
}
