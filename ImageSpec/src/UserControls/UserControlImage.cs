/*
 * WaveInfo holds a wavelength calibration: measured pixel/wavelength point pairs, polynomial
 * coefficients, the curve evaluated at every band index and at each point, a goodness-of-fit
 * ratio, and a key=value text export saved as plain text or Base64. UserControlImage draws an
 * image held as tiles in imageSplitData inside a picture box. The mouse wheel zooms about the
 * cursor, right-drag pans, and right double-click animates back to the fitted view. When white
 * adjustment is enabled, left-drag selects a region kept as fractions of the on-screen image
 * rectangle; each paint recomputes that rectangle and maps the fractions onto it. On mouse up the
 * fractions are turned into image pixels and passed to OnWhiteAdjustRectSelect.
 */
using ImageSpec.Spectral;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    [Serializable]
    public class WaveInfo
    {
        /// <summary>
        /// Pixel positions of the calibration points; polyFit evaluates the curve at each one into
        /// fitData, index for index.
        /// </summary>
        public double[] m_Pixel;

        /// <summary>
        /// Measured wavelength for each point. CalcR2 reads fitData at the same indices, so it must
        /// not be longer than m_Pixel.
        /// </summary>
        public double[] m_Wave;
        //是否勾选该点位用于计算
        public bool[] m_checked;

        public double[] factor; //多项式系数数组 其中factor[0]是幂为0项的系数 依次类推.
        public double[] fitData;//拟合后的数据
        public double[] waveLength; //拟合后各波长对应的波长值

        public string uid = String.Empty;
        public string lorvatixSN = "";
        public string cameraSN = "";
        public DateTime fitTime = DateTime.MinValue;//拟合完成的时间
        /// <summary>
        /// Number of entries polyFit writes into waveLength, one per band index 0 to bands-1.
        /// </summary>
        public int bands = 300;
        public int BinningVertical = 4; //纵向binning
        public int ScrewsPitch = 2; //波长导杆螺距
        public int version;
        public int pow = 4;
        public float PreviewPosition;
        public float MeasureStart;
        public float MeasureEnd;

        /// <summary>
        /// Needs factor and m_Pixel set. Evaluates sum of factor[k]*x^k, with x the band index for
        /// waveLength and the pixel position for fitData. Example: factor {400, 2} at band 3 gives
        /// 400 + 2*3 = 406. Both arrays are rebuilt on each call, and only waveLength is rounded.
        /// </summary>
        public void polyFit()
        {
            this.waveLength = new double[this.bands];
            for (int index1 = 0; index1 < this.bands; ++index1)
            {
                // Math.Pow(0, 0) returns 1, so band 0 still gets the constant term factor[0].
                for (int index2 = 0; index2 < factor.Length; ++index2)
                    this.waveLength[index1] = this.waveLength[index1] + this.factor[index2] * Math.Pow((double)index1, (double)index2);
                // Rounded to two decimals, which is also how GetDataStr writes them.
                this.waveLength[index1] = Math.Round(this.waveLength[index1], 2);
            }
            this.fitData = new double[this.m_Pixel.Length];
            for (int index = 0; index < this.m_Pixel.Length; ++index)
            {
                for (int index2 = 0; index2 < factor.Length; ++index2)
                    this.fitData[index] = this.fitData[index] + this.factor[index2] * Math.Pow(this.m_Pixel[index], (double)index2);
            }
        }

        /// <summary>
        /// 计算拟合优度
        /// </summary>
        /// <returns></returns>
        public double CalcR2()
        {
            //取出给定点个数
            int m_pixnumber = m_Wave.Length;

            //计算均值
            double wavemean = 0;
            // An empty m_Wave makes the mean 0/0, which is NaN, and so is the result.
            for (int i = 0; i < m_pixnumber; i++)
                wavemean += m_Wave[i];
            wavemean /= m_pixnumber;

            double ssetotal = 0;
            // Total sum of squares of the measured wavelengths about their mean; it is zero when
            // all are equal, and the double division then gives infinity or NaN.
            for (int i = 0; i < m_pixnumber; i++)
                ssetotal += ((m_Wave[i] - wavemean) * (m_Wave[i] - wavemean));

            // Sum of squares of the fitted values about the same measured mean.
            double sumsqure = 0;
            for (int i = 0; i < m_pixnumber; i++)
                sumsqure += ((fitData[i] - wavemean) * (fitData[i] - wavemean));

            // Fitted spread over measured spread. Example: m_Wave {400, 500} has mean 450 and
            // total 5000; fitData {410, 490} gives 3200, so the result is 0.64.
            return sumsqure / ssetotal;
        }

        /// <summary>
        /// One "key = value" line per setting after a fixed header. Numbers go through
        /// string.Format, so they follow the current culture.
        /// </summary>
        public string GetDataStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("FigSpec");
            sb.AppendLine("description = {File Imported into FigSpec.}");
            sb.AppendLine("fitTime = " + this.fitTime.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendLine(string.Format("bands = {0}", this.bands));
            sb.AppendLine(string.Format("BinningVertical = {0}", BinningVertical));
            sb.AppendLine("cameraSN = " + this.cameraSN);
            sb.AppendLine("lorvatixSN = " + this.lorvatixSN);
            sb.AppendLine("uid = " + this.uid);
            sb.AppendLine(string.Format("PreviewPosition = {0}", this.PreviewPosition));
            sb.AppendLine(string.Format("MeasureStart = {0}", this.MeasureStart));
            sb.AppendLine(string.Format("MeasureEnd = {0}", this.MeasureEnd));
            sb.AppendLine(string.Format("ScrewsPitch = {0}", this.ScrewsPitch));
            sb.AppendLine(string.Format("version = {0}", version));
            // Doubled braces give literal braces around the comma-joined wavelengths. When
            // waveLength is null an empty line is written.
            string wavelength = this.waveLength == null ? string.Empty : string.Format("wavelength ={{{0}}} ", string.Join(",", this.waveLength));
            sb.AppendLine(wavelength);
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string on success and the exception message on failure, so callers test
        /// the string rather than catch.
        /// </summary>
        public string SaveWave(string fileName)
        {
            StreamWriter sw = null;
            try
            {
                // Overwrites any existing file and writes UTF-8 without a byte order mark.
                sw = new StreamWriter(fileName, false, new UTF8Encoding(false));
                string benchdata = string.Empty;
                // The extension test is case-sensitive. Any other extension leaves benchdata empty
                // and produces an empty file.
                if (System.IO.Path.GetExtension(fileName) == ".txt")
                {
                    benchdata = GetDataStr();
                }
                else if (System.IO.Path.GetExtension(fileName) == ".chnwave")
                {
                    // The text is turned into bytes with the system default encoding, then Base64;
                    // the result is ASCII, so the UTF-8 writer does not change it.
                    benchdata = Convert.ToBase64String(Encoding.Default.GetBytes(GetDataStr()));
                }
                sw.Write(benchdata);
                return string.Empty;
            }
            catch (Exception ex)
            {
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
            finally
            {
                // Runs on success and on failure, so the file handle is released either way.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }
    }
    public class UserControlImage : UserControl
    {
        /// <summary>
        /// Set by the host. While null the wheel does nothing and nothing is drawn; Width and
        /// Height are in image pixels, and the rate lists place each tile as fractions of the whole
        /// image.
        /// </summary>
        public ImageSplitData imageSplitData;

        /// <summary>
        /// The setter repaints at once so the selection overlay appears or disappears immediately.
        /// </summary>
        public bool EnableWhiteAdjsut
        {
            get => enableWhiteAdjust;
            set
            {
                this.enableWhiteAdjust = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Receives the selection in image pixel coordinates on mouse up.
        /// </summary>
        public Action<Rectangle> OnWhiteAdjustRectSelect;

        /// <summary>
        /// Client size of the picture box, set in PictureBox1_SizeChanged; the fitted image size is
        /// derived from it.
        /// </summary>
        private Size boxSize { get; set; }
        /// <summary>
        /// 1 means the image just fits the box. It never goes below 1 and is capped in the wheel
        /// handler.
        /// </summary>
        private float zoom = 1;

        /// <summary>
        /// Last mouse position; the anchor for zooming about the cursor and the reference for pan
        /// deltas.
        /// </summary>
        private Point pointLast { get; set; } = new Point(0, 0);
        /// <summary>
        /// Pan delta waiting to be applied; CalcImageRect adds it once and then clears it.
        /// </summary>
        private Size pointOffset { get; set; } = new Size(0, 0);

        /// <summary>
        /// On-screen image rectangle rebuilt each paint. Its previous size is the basis for the
        /// next zoom step.
        /// </summary>
        private Rectangle rect;
        private Rectangle cutRect;
        /// <summary>
        /// Selection in screen coordinates, derived from the relative fractions on each paint.
        /// </summary>
        private Rectangle whiteAdjustRect;

        private Point pointMove;
        private Point pointDown;

        /// <summary>
        /// Keeping fractions instead of screen points lets the selection stay on the same part of
        /// the image after zoom or pan.
        /// </summary>
        private float startXRelative = 0;//以rect为基准相对比例坐标
        private float startYRelative = 0;
        private float widthRelative = 0;
        private float heightRelative = 0;

        private Pen whitePen = new Pen(Color.White);
        private Pen dashPen = new Pen(Color.Black);
        private Pen emptyPen = new Pen(Color.Transparent);

        private bool enableWhiteAdjust = false;

        private IContainer components = null;
        private PictureBox pictureBox1;

        public UserControlImage()
        {
            InitializeComponent();
        }

        #region ==========Events Handle==========
        /// <summary>
        /// Mouse and paint handlers are attached here, so they are inactive until the control
        /// loads. SizeChanged is wired in InitializeComponent instead.
        /// </summary>
        private void UserControlImage_Load(object sender, EventArgs e)
        {
            dashPen.DashStyle = DashStyle.Dash;
            dashPen.DashOffset = 4;
            this.pictureBox1.MouseWheel += PictureBox1_MouseWheel;
            this.pictureBox1.MouseDown += PictureBox1_MouseDown;
            this.pictureBox1.MouseMove += PictureBox1_MouseMove;
            this.pictureBox1.MouseUp += PictureBox1_MouseUp;
            this.pictureBox1.Paint += PictureBox1_Paint;
        }
        /// <summary>
        /// Each notch scales zoom by 1.1 up or down. The upper cap is 500 times image size over box
        /// size in the larger ratio. Example: a 1000x800 image in a 500x400 box caps zoom at 1000.
        /// </summary>
        private void PictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (imageSplitData == null) { return; }
            if (e.Delta > 0)
            {
                zoom *= 1.1f;
                float temp = Math.Max(500f * imageSplitData.Width / boxSize.Width, 500f * imageSplitData.Height / boxSize.Height);
                zoom = Math.Min(zoom, temp);
            }
            else
            {
                zoom *= 1 / 1.1f;
                zoom = Math.Max(zoom, 1);
            }

            // Rounding to three decimals makes repeated zoom out land on exactly 1.
            zoom = (float)Math.Round(zoom, 3);

            // Stores the cursor position so CalcImageRect keeps the image point under it fixed.
            this.pointLast = new Point(e.X, e.Y);
            this.Refresh();
        }

        private void PictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (zoom == 1)
                    pointMove = e.Location;
                else
                    pointMove = e.Location;
                // The selection starts at whichever of the press point and the current point is
                // further left or up.
                if (this.pointMove.X > this.pointDown.X)
                    this.startXRelative = (float)(pointDown.X - this.rect.X) / (float)this.rect.Width;
                else if (this.pointMove.X < this.pointDown.X)
                    this.startXRelative = (float)(e.X - this.rect.X) / (float)this.rect.Width;
                if (this.pointMove.Y > this.pointDown.Y)
                    this.startYRelative = (float)(this.pointDown.Y - this.rect.Y) / (float)this.rect.Height;
                else if (this.pointMove.Y < this.pointDown.Y)
                    this.startYRelative = (float)(e.Y - this.rect.Y) / (float)this.rect.Height;
                // Rightward drag. Example: rect X=100, W=200, press at 150, move to 350; start is
                // 0.25 and the raw width 1 is capped at 0.75.
                if (pointMove.X > pointDown.X)
                {
                    if (pointDown.X < rect.X)
                        if (pointMove.X < rect.X)
                        {
                            startXRelative = 0;
                            widthRelative = 0;
                        }
                        else if (pointMove.X > rect.X + rect.Width)
                        {
                            startXRelative = 0;
                            widthRelative = 1;
                        }
                        else
                        {
                            startXRelative = 0; //因为是当前点为终点且拖动过程中不可能向左
                            widthRelative = (float)(pointMove.X - rect.X) / (float)rect.Width;
                        }
                    else
                    if (pointDown.X > rect.X + rect.Width)
                    {
                        startXRelative = 0;
                        widthRelative = 0;
                    }
                    else
                    {
                        startXRelative = (float)(pointDown.X - rect.X) / (float)rect.Width;
                        widthRelative = (float)(pointMove.X - pointDown.X) / (float)rect.Width;//计算宽度比例
                        widthRelative = Math.Min((float)1 - startXRelative, widthRelative);
                    }
                }
                else if (pointMove.X < pointDown.X)
                {
                    if (pointDown.X > rect.X + rect.Width)
                        if (pointMove.X > rect.X + rect.Width)
                        {
                            startXRelative = 0;
                            widthRelative = 0;
                        }
                        else if (pointMove.X < rect.X)
                        {
                            startXRelative = 0;
                            widthRelative = 1;
                        }
                        else
                        {
                            startXRelative = (float)(pointMove.X - rect.X) / (float)rect.Width;
                            widthRelative = (float)(rect.X + rect.Width - pointMove.X) / (float)rect.Width;
                        }
                    else
                    if (pointDown.X < rect.X)
                    {
                        startXRelative = 0;
                        widthRelative = 0;
                    }
                    else
                    {
                        startXRelative = (float)(pointMove.X - rect.X) / (float)rect.Width;
                        widthRelative = (float)(pointDown.X - pointMove.X) / (float)rect.Width;//计算宽度比例
                        startXRelative = Math.Max(0, startXRelative);
                        widthRelative = Math.Min((float)(pointDown.X - rect.X) / (float)rect.Width, widthRelative);
                    }
                }
                // Height is trimmed at the image top here; CalcWhiteAdjustRect and MouseUp trim
                // the rest to the image.
                heightRelative = (float)Math.Abs(pointDown.Y - pointMove.Y) / (float)rect.Height;//计算高度比例
                // Example: startY -0.1 with height 0.3 becomes start 0 and height 0.2.
                if (startYRelative < 0)
                {
                    heightRelative = Math.Max(0, heightRelative + startYRelative);
                    startYRelative = 0;
                }

                this.Refresh();
            }
            else if (e.Button == MouseButtons.Right)
            {
                int zoomOffsetX = (e.X - pointLast.X);
                int zoomOffsetY = (e.Y - pointLast.Y);
                this.pointOffset = new Size(zoomOffsetX, zoomOffsetY);
                this.Refresh();
            }
            // Updated after every move, so each pan delta is incremental.
            this.pointLast = new Point(e.X, e.Y);
        }
        /// <summary>
        /// A single left click sets the selection anchor. A right double-click steps zoom down to
        /// 1, repainting each step with a 3 ms pause on the UI thread.
        /// </summary>
        private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Set first so zoom out and panning both start from the click point.
            this.pointLast = e.Location;
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
                this.pointDown = e.Location;
            else if (e.Button == MouseButtons.Right && e.Clicks == 2)
            {
                while (zoom > 1)
                {
                    zoom *= 1 / 1.1f;
                    zoom = Math.Max(zoom, 1);
                    this.Refresh();
                    Thread.Sleep(3);
                }
            }
        }

        /// <summary>
        /// Runs for any button release while adjustment is enabled, including after a right-drag
        /// pan. Fractions are truncated to image pixels. Example: a 640x480 image with start 0.25
        /// and width 0.5 gives x 160, w 320.
        /// </summary>
        private void PictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (enableWhiteAdjust)
            {
                int x = (int)(this.imageSplitData.Width * this.startXRelative);
                int y = (int)(this.imageSplitData.Height * this.startYRelative);
                int w = (int)(this.imageSplitData.Width * this.widthRelative);
                int h = (int)(this.imageSplitData.Height * this.heightRelative);
                if (x < 0)
                    x = 0;
                if (y < 0)
                    y = 0;
                if (x + w > this.imageSplitData.Width)
                    w = this.imageSplitData.Width - x;
                if (y + h > this.imageSplitData.Height)
                    h = this.imageSplitData.Height - y;
                this.OnWhiteAdjustRectSelect?.Invoke(new Rectangle(x, y, w, h));
            }
        }

        /// <summary>
        /// The image rectangle is recomputed on every paint, and the selection is drawn over it.
        /// The graphics settings are restored at the end.
        /// </summary>
        private void PictureBox1_Paint(object sender, PaintEventArgs e)
        {
            GraphicsState state = e.Graphics.Save();
            e.Graphics.SmoothingMode = SmoothingMode.None;
            // Nearest neighbour keeps image pixels as sharp blocks when zoomed in.
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;//关键代码 解决分块绘制出现白色至边缘的问题
            e.Graphics.Clear(Color.White);
            this.CalcImageRect();
            this.DrawImage(e.Graphics, this.rect);
            if (enableWhiteAdjust)
            {
                this.CalcWhiteAdjustRect();
                this.DrawWhiteAdjustRect(e.Graphics);
            }
            e.Graphics.Restore(state);
        }
        #endregion

        /// <summary>
        /// Fits the image's aspect ratio into the box, then scales by zoom. Example: box 400x300,
        /// image 640x320; the image is wider, so w = 400*zoom and h = 200*zoom.
        /// </summary>
        private void CalcImageRect()
        {
            if (imageSplitData == null) { return; }
            int x = this.rect.X;
            int y = this.rect.Y;
            int w = this.rect.Width;
            int h = this.rect.Height;
            float tempBoxRate = (float)this.boxSize.Width / (float)this.boxSize.Height;
            float tempImageRate = (float)this.imageSplitData.Width / (float)this.imageSplitData.Height;
            if (tempBoxRate > tempImageRate)
            {
                w = (int)(this.boxSize.Height * tempImageRate * this.zoom);
                h = (int)(this.boxSize.Height * this.zoom);
            }
            else
            {
                w = (int)(this.boxSize.Width * this.zoom);
                h = (int)(this.boxSize.Width / tempImageRate * this.zoom);
            }
            if (w > this.boxSize.Width)
            {
                // Keeps the image point under pointLast fixed: new x = pointLast - (pointLast -
                // old x) * w / old width. Example: old x -100, old width 800, cursor 200, new
                // width 880 gives x = -130. The long cast keeps the product from overflowing int.
                if (this.rect.Width > 0)
                    x = -(int)(((long)(x * -1 + this.pointLast.X)) * w / this.rect.Width - this.pointLast.X);
                x = x + this.pointOffset.Width;
                // Clamps x between boxSize.Width - w and 0, so an image larger than the box always
                // covers it with no gap.
                x = Math.Min(x, 0);
                x = Math.Max(x, w * -1 + this.boxSize.Width);
            }
            else
            {
                // An image no wider than the box is centred, and any pan is ignored.
                x = (int)((this.boxSize.Width - w) / 2f);
            }
            if (h > this.boxSize.Height)
            {
                if (this.rect.Height > 0)
                    y = -(int)(((long)(y * -1 + this.pointLast.Y)) * h / this.rect.Height - this.pointLast.Y);
                y = y + this.pointOffset.Height;
                y = Math.Min(y, 0);
                y = Math.Max(y, h * -1 + this.boxSize.Height);
            }
            else
            {
                y = (int)((this.boxSize.Height - h) / 2f);
            }
            // Clears the pan delta so a later repaint does not apply it again.
            this.pointOffset = new Size(0, 0);
            this.rect = new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// Maps the stored fractions onto the current image rectangle, then clips the result to it.
        /// </summary>
        private void CalcWhiteAdjustRect()
        {
            int x = this.whiteAdjustRect.X;
            int y = this.whiteAdjustRect.Y;
            int w = this.whiteAdjustRect.Width;
            int h = this.whiteAdjustRect.Height;
            x = (int)(this.rect.Width * this.startXRelative + this.rect.X);
            y = (int)(this.rect.Height * this.startYRelative + this.rect.Y);
            w = (int)(this.rect.Width * this.widthRelative);
            h = (int)(this.rect.Height * this.heightRelative);
            if (x < rect.X)
                x = rect.X;
            if (x + w > rect.X + rect.Width)
                w = rect.X + rect.Width - x;
            if (y < rect.Y)
                y = rect.Y;
            if (y + h > rect.Y + rect.Height)
                h = rect.Y + rect.Height - y;
            this.whiteAdjustRect = new Rectangle(x, y, w, h);
        }

        /// <summary>
        /// Each tile is placed and scaled by its own fractions of the whole image, so all tiles
        /// zoom and pan together.
        /// </summary>
        private void DrawImage(Graphics g, Rectangle rect)
        {
            if (imageSplitData == null) { return; }
            for (int i = 0; i < imageSplitData.Bitmaps.Count; i++)
            {
                var bitmap = imageSplitData.Bitmaps[i];
                var xr = imageSplitData.XRateList[i];
                var yr = imageSplitData.YRateList[i];
                var wr = imageSplitData.WRateList[i];
                var hr = imageSplitData.HRateList[i];
                Rectangle r = new Rectangle((int)(rect.Width * xr + rect.X), (int)(rect.Height * yr + rect.Y), (int)(rect.Width * wr), (int)(rect.Height * hr));
                g.DrawImage(bitmap, r);
            }
        }

        /// <summary>
        /// A solid white outline with a black dashed one over it shows on both light and dark
        /// areas. The fill is translucent red.
        /// </summary>
        private void DrawWhiteAdjustRect(Graphics g)
        {
            g.DrawRectangle(whitePen, this.whiteAdjustRect);
            g.DrawRectangle(dashPen, this.whiteAdjustRect);

            g.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Red)), whiteAdjustRect);
            // The size label appears only when both fractions are non-zero. It uses image pixels,
            // as MouseUp does, and sits 16 pixels above the selection.
            if (widthRelative == 0 || heightRelative == 0) { return; }

            int w = (int)(imageSplitData.Width * widthRelative);
            int h = (int)(imageSplitData.Height * heightRelative);
            w = w > imageSplitData.Width ? imageSplitData.Width : w;
            h = h > imageSplitData.Height ? imageSplitData.Height : h;
            g.DrawString(String.Format("{0}*{1}", w, h), SystemFonts.DefaultFont, new SolidBrush(Color.Red), whiteAdjustRect.X, whiteAdjustRect.Y - 16);
        }

        /// <summary>
        /// Keeps boxSize in step with the picture box. It repaints only when there is an image.
        /// </summary>
        private void PictureBox1_SizeChanged(object sender, EventArgs e)
        {
            boxSize = new Size(this.pictureBox1.Width, this.pictureBox1.Height);
            if (imageSplitData != null)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Disposes designer-created components when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The picture box fills the control, and its SizeChanged handler is wired
        /// here rather than in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(150, 150);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.SizeChanged += new EventHandler(this.PictureBox1_SizeChanged);
            // 
            // UserControlImage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Name = "UserControlImage";
            this.Load += new EventHandler(this.UserControlImage_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
