/*
 * Holds one spectral measurement and turns it into an image that can be rotated, cropped and
 * sampled for colours. The spectra live in TestDataDiv as entries of singleHeight spectra, each of
 * 31 values, tiled row by row at originWidth entries per row. OpenMeasureData, or GetImage with a
 * grab bitmap, fills the origin BGR and Lab buffers. GetImage(out) then redraws the current view
 * by mapping each view pixel back through CalcOriginXY, which relies on sin, cos, dx and dy that
 * CalcRotateParam keeps in step with Degree, cropDegree and the rotate sizes. The picking methods
 * and the manual and automatic colour separation read labDataArray and marks in the current
 * width×height layout and average spectra fetched through GetCurrentRef, so the view must be
 * redrawn after any change of size or angle. Data is saved and loaded either as a versioned binary
 * file (serialized fields followed by raw floats) or as an ENVI BIL file with its header.
 */
using kmeans;
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ImageSpec.Tools;
using LorvaTix.Tools;
using LorvaTix.Models.Enums;
using LorvaTix.Popups;
using System.Collections.Generic;

namespace ImageSpec
{
    [Serializable]
    public partial class MeasureData
    {
        /// <summary>
        /// 文件保存路径
        /// </summary>
        public string fileName;

        /// <summary>
        /// Identifies the measurement: each instance gets a new GUID, ReadData compares it, and
        /// GetAutoClusterColors copies it to picks as ImageId; OpenJob supplies one when a loaded
        /// file has none.
        /// </summary>
        public string uid;

        /// <summary>
        /// 测量模式
        /// </summary>
        public EnumTestMode testMode;

        #region 图像变换

        /// <summary>
        /// 宽度
        /// </summary>
        public int width;

        /// <summary>
        /// 长度
        /// </summary>
        public int height;

        /// <summary>
        /// 原始宽度
        /// </summary>
        public int originWidth;

        /// <summary>
        /// 原始高度
        /// </summary>
        public int originHeight;

        /// <summary>
        /// 旋转范围内的宽
        /// </summary>
        public int rotateWidth;

        /// <summary>
        /// 旋转范围内的高
        /// </summary>
        public int rotateHeight;

        /// <summary>
        /// 单层高
        /// </summary>
        public int singleHeight;

        #endregion

        #region 数据成员

        /// <summary>
        /// 分割图像
        /// </summary>
        public byte[] marks;

        /// <summary>
        /// 聚类中心Lab值
        /// </summary>
        public float[] cents;

        /// <summary>
        /// 矫正图像Lab值
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public float[] labDataArray;

        /// <summary>
        /// Lab values of the full, unrotated origin image, 3 floats per pixel, with rows of
        /// originWidth + originOffset pixels; GetImage reads the view from it.
        /// </summary>
        [NonSerialized]
        private float[] originLabDataArray;

        /// <summary>
        /// BGR bytes of the origin image, laid out exactly like originLabDataArray so one offset
        /// serves both.
        /// </summary>
        [NonSerialized]
        private byte[] originBmpData;

        /// <summary>
        /// Extra pixels at the end of each origin row: 0 for data opened from spectra, the grab's
        /// dst for bitmap grabs.
        /// </summary>
        [NonSerialized]
        private int originOffset;

        public string JColors;

        /// <summary>
        /// 测试数据
        /// </summary>
        public List<float[][]> TestDataDiv = new List<float[][]>();

        /// <summary>
        /// 快捷记录
        /// </summary>
        public List<PickData> pickDatas = new List<PickData>();

        #endregion

        #region 裁切

        /// <summary>
        /// 左上角x坐标
        /// </summary>
        public int cropX;
        /// <summary>
        /// 左上角y坐标
        /// </summary>
        public int cropY;
        /// <summary>
        /// 宽度
        /// </summary>
        public int cropWidth;
        /// <summary>
        /// 高度
        /// </summary>
        public int cropHeight;

        /// <summary>
        /// 裁切之前的旋转角度
        /// </summary>
        public double cropDegree;
        #endregion

        #region 旋转

        /// <summary>
        /// 文件旋转角度
        /// </summary>
        private double sin;
        /// <summary>
        /// sin and cos belong to the current angle minus cropDegree, and dx and dy are the matching
        /// translation; CalcRotateParam sets all four and CalcOriginXY reads them.
        /// </summary>
        private double cos;
        private double dx;
        private double dy;

        /// <summary>
        /// Backing field of Degree, in degrees. Because it is public, writing it directly leaves
        /// sin, cos, dx and dy stale until CalcRotateParam runs.
        /// </summary>
        public double _degree;

        public List<PickData> colorDEList = new List<PickData>();
        /// <summary>
        /// 规定颜色
        /// </summary>
        public List<PickData> colorList = new List<PickData>();

        /// <summary>
        /// 自动分色颜色
        /// </summary>
        public List<PickData> autoColorList = new List<PickData>();
        #endregion



        #region 构造

        /// <summary>
        /// Degree = 0 runs CalcRotateParam while every size is still 0, so width and height start
        /// at 0 until a loader sets the sizes.
        /// </summary>
        public MeasureData()
        {
            Degree = 0;
            uid = Guid.NewGuid().ToString();
        }
        #endregion

        #region 刷新数据
        /// <summary>
        /// Settles the origin and rotate sizes from the spectra and the current size, then
        /// recomputes the view size and mapping.
        /// </summary>
        public void Refresh()
        {
            if (originWidth == 0) originWidth = width;
            if (originHeight == 0) originHeight = height;
            // Number of full rows of entries. Example: 250 entries at originWidth 100 give div 2,
            // so originHeight becomes 2×singleHeight and the last 50 entries lie outside the
            // origin image.
            int div = TestDataDiv.Count / originWidth;
            if(div == 0)
            {
                // With fewer entries than one row, the row shrinks to the entries present: 30
                // entries at originWidth 100 give an image 30 wide and singleHeight tall.
                originWidth = TestDataDiv.Count;
                originHeight = singleHeight;
            }
            else
            {
                originHeight = singleHeight * div;
            }
            if (rotateWidth == 0) rotateWidth = width;
            if (rotateHeight == 0) rotateHeight = height;
            // With no usable size the angle is reset; the Degree setter already runs
            // CalcRotateParam, and the next line runs it again.
            if (rotateWidth == 0 || rotateHeight == 0)
            {
                Degree = 0;
            }
            // Recomputes width, height, dx and dy from the rotate sizes, so width and height are
            // overwritten here.
            CalcRotateParam();
        }
        #endregion

        #region 计算

        /// <summary>
        /// 旋转参数计算
        /// </summary>
        public double Degree
        {
            get { return _degree; }
            set
            {
                _degree = value;
                // Every assignment, even of an unchanged value, also overwrites width and height.
                CalcRotateParam();
            }
        }

        /// <summary>
        /// 参数计算
        /// </summary>
        private void CalcRotateParam()
        {
            // Only the angle beyond the one fixed by the last crop is applied, because the crop
            // area was taken from a view already turned by cropDegree.
            double rotate = (_degree - cropDegree) * Math.PI / 180;
            sin = Math.Sin(rotate);
            cos = Math.Cos(rotate);

            // Axis-aligned box around the rotated rotateWidth×rotateHeight rectangle, rounded to
            // the nearest pixel. Example: 100×50 at 90° gives width 50 and height 100; at 0° it
            // stays 100×50.
            width = (int)(Math.Abs(rotateWidth * cos) + Math.Abs(rotateHeight * sin) + 0.5);
            height = (int)(Math.Abs(rotateWidth * sin) + Math.Abs(rotateHeight * cos) + 0.5);
            // dx and dy put the centre of the view on the centre of the rotate area. At a relative
            // angle of 0 both are −w/2 + w/2 = 0, so the mapping is the identity.
            dx = -width / 2.0 * cos + (height) / 2.0 * sin + rotateWidth / 2.0;
            dy = -width / 2.0 * sin - (height) / 2.0 * cos + rotateHeight / 2.0;
        }

        /// <summary>
        /// 旋转图像并返回图像数据
        /// </summary>
        /// <param name="degree"></param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public string RotateImage(double degree, out Bitmap bmp)
        {
            // Setting Degree recomputes the view size first, so GetImage draws at the new size.
            this.Degree = degree;
            return GetImage(out bmp);
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Clear()
        {
            // Lists are emptied in place, so anyone holding the same list objects sees them empty;
            // sizes, angles and crop values stay as they are.
            TestDataDiv?.Clear();
            pickDatas?.Clear();
            colorList?.Clear();
            autoColorList?.Clear();
            colorDEList?.Clear();
            marks = null;
            cents = null;
            labDataArray = null;
            originLabDataArray = null;
            originBmpData = null;
            fileName = null;
            uid = null;
        }
        #endregion

        #region 点的坐标

        /// <summary>
        /// Maps a point of the current view to a pixel of the origin image. It first undoes the
        /// relative rotation into the crop area, then shifts by cropX and cropY and undoes
        /// cropDegree around the origin image's centre. The final cast truncates toward zero after
        /// 0.5 is added.
        /// </summary>
        private void CalcOriginXY(int x, int y, out int x1, out int y1)
        {
            double dx1 = x * cos - y * sin + dx;
            double dy1 = x * sin + y * cos + dy;
            double crop = cropDegree * Math.PI / 180;
            double cropSin = Math.Sin(crop);
            double cropCos = Math.Cos(crop);
            // Bounding box of the origin image rotated by cropDegree; this is the frame in which
            // CropMeasureData measured cropX and cropY.
            int cropWidth1 = (int)(Math.Abs(originWidth * cropCos) + Math.Abs(originHeight * cropSin) + 0.5);
            int cropHeight1 = (int)(Math.Abs(originWidth * cropSin) + Math.Abs(originHeight * cropCos) + 0.5);
            // cx and cy move that rotated frame back onto the origin image's own coordinates; with
            // cropDegree 0 the box equals the origin size and both are 0.
            double cx = -cropWidth1 / 2.0 * cropCos + (cropHeight1) / 2.0 * cropSin + originWidth / 2.0;
            double cy = -cropWidth1 / 2.0 * cropSin - (cropHeight1) / 2.0 * cropCos + originHeight / 2.0;

            // With no crop and no crop angle this reduces to rounding dx1 and dy1.
            x1 = (int)((dx1 + cropX) * cropCos - (dy1 + cropY) * cropSin + cx + 0.5);
            y1 = (int)((dx1 + cropX) * cropSin + (dy1 + cropY) * cropCos + cy + 0.5);
        }

        /// <summary>
        /// Inverse of CalcOriginXY: it carries an origin pixel into the cropDegree frame, subtracts
        /// the crop corner, and applies the relative rotation to give a point in the current view.
        /// </summary>
        private void CalcCurrentXY(int x, int y, out int x1, out int y1)
        {
            // dx1 and dy1 are the translation of the forward rotation from the rotate area into
            // the view, the counterpart of dx and dy.
            double dx1 = -rotateWidth / 2.0 * cos + (rotateHeight) / 2.0 * sin + width / 2.0;
            double dy1 = -rotateWidth / 2.0 * sin - (rotateHeight) / 2.0 * cos + height / 2.0;
            double crop = cropDegree * Math.PI / 180;
            double cropSin = Math.Sin(crop);
            double cropCos = Math.Cos(crop);
            //裁剪后的宽度
            int cropWidth1 = (int)(Math.Abs(originWidth * cropCos) + Math.Abs(originHeight * cropSin) + 0.5);
            int cropHeight1 = (int)(Math.Abs(originWidth * cropSin) + Math.Abs(originHeight * cropCos) + 0.5);
            // cx and cy place the origin image inside its cropDegree bounding box; with the
            // rotation below they invert the cx, cy step of CalcOriginXY.
            double cx = -originWidth / 2.0 * cropCos - (originHeight) / 2.0 * cropSin + cropWidth1 / 2.0;
            double cy = originWidth / 2.0 * cropSin - (originHeight) / 2.0 * cropCos + cropHeight1 / 2.0;

            // The intermediate point is rounded to whole pixels, while the final result below is
            // truncated without adding 0.5.
            double cx1 = (int)(x * cropCos + (y * cropSin) + cx + 0.5);
            double cy1 = (int)(-(x * cropSin) + y * cropCos + cy + 0.5);
            x1 = (int)((cx1 - cropX) * cos + (cy1 - cropY) * sin + dx1);
            y1 = (int)(-(cx1 - cropX) * sin + (cy1 - cropY) * cos + dy1);
        }
        #endregion

        /// <summary>
        /// 根据x坐标和y坐标获取当前点数据
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public float[] GetCurrentRef(int x, int y)
        {
            // With no spectra nothing can be returned.
            if (TestDataDiv == null || TestDataDiv.Count == 0) return null;
            // The bounds checked here are those of the current view, not of the origin image.
            if (x < 0 || y < 0 || x >= width || y >= height) return null;
            CalcOriginXY(x, y, out var ox, out var oy);
            // Corners of a rotated view fall outside the origin image and yield null.
            if (ox < 0 || ox >= originWidth || oy < 0 || oy >= originHeight) return null;
            // Entry index from the tiling: rows of originWidth entries, each singleHeight pixels
            // tall. Example: singleHeight 100, originWidth 640 and origin pixel (5, 230) give
            // entry 2×640+5 = 1285 and spectrum 30 within it.
            int div = oy / singleHeight * originWidth + ox;
            int h = oy % singleHeight;
            // The last row of entries may be partial, so an index past the end of the list means
            // there is no data.
            if (div >= TestDataDiv.Count || h >= singleHeight) return null;
            // The stored array itself is returned, not a copy. Callers that only sum it leave
            // TestDataDiv intact, but writing into it would change the measurement.
            return TestDataDiv[div][h];
        }

        /// <summary>
        /// 区域选择
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="tolerantX"></param>
        /// <param name="tolerantY"></param>
        /// <param name="pickData"></param>
        /// <returns></returns>
        public string GetCurrentRef(int x, int y, int tolerantX, int tolerantY, out PickData pickData)
        {
            // pickData stays null when no pixel of the window has data. The return value is empty
            // in both cases, so callers must test pickData.
            pickData = null;
            // Sums run over 31 bands, so every stored spectrum must hold at least 31 values.
            float[] dataRef = new float[31];
            int nPixel = 0;
            // The window is (2·tolerantX+1)×(2·tolerantY+1) pixels centred on (x, y), and points
            // with no data are skipped. Example: tolerances of 2 and 2 cover 25 points; if 5 miss
            // the data, the average is over 20.
            for (int i = x - tolerantX; i <= x + tolerantX; i++)
            {
                for (int j = y - tolerantY; j <= y + tolerantY; j++)
                {
                    float[] ds = GetCurrentRef(i, j);
                    if (ds != null)
                    {
                        nPixel++;
                        for (int k = 0; k < 31; k++)
                        {
                            dataRef[k] += ds[k];
                        }
                    }
                }
            }

            if (nPixel == 0) return string.Empty;
            for (int k = 0; k < 31; k++)
            {
                dataRef[k] /= nPixel;
            }

            // The pick is built with the user's current light and angle settings, passed as ints.
            pickData = new PickData(dataRef, (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
            pickData.x = x;
            pickData.y = y;
            pickData.degree = Degree;
            // The origin coordinates are stored so RevokeMeasureData and the coordinate
            // conversions can place the pick again after the view changes.
            CalcOriginXY(x, y, out pickData.originX, out pickData.originY);
            // Width and Height hold the half sizes of the window, not its full size.
            pickData.Width = tolerantX;
            pickData.Height = tolerantY;
            pickData.pictureTool = PictureTool.RectangleSelect;
            // Image test mode tags the pick as 辐射率 and every other mode as 光谱比辐射率; each picking
            // method repeats the same choice.
            if (testMode == EnumTestMode.Image)
            {
                pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.辐射率;
            }
            else
            {
                pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.光谱比辐射率;
            }
            return string.Empty;
        }

        /// <summary>
        /// 图像目标提取
        /// </summary>
        /// <param name="L"></param>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <param name="tolerant"></param>
        /// <returns></returns>
        public string GetClosedColorData(float L, float A, float B, float tolerant, out PickData pickData)
        {
            // Collects every view pixel whose Lab value lies at a Euclidean distance strictly less
            // than tolerant from the given L, A, B, and averages their spectra.
            pickData = null;
            try
            {
                int w = width;
                int h = height;
                List<float[]> dataList = new List<float[]>();
                int n = 0;

                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        // labDataArray holds 3 floats per view pixel in row order; n advances by 3
                        // for every pixel, matched or not, so it stays on the current pixel's Lab
                        // triple.
                        if (Math.Sqrt((labDataArray[n] - L) * (labDataArray[n] - L) + (labDataArray[n + 1] - A) * (labDataArray[n + 1] - A) + (labDataArray[n + 2] - B) * (labDataArray[n + 2] - B)) < tolerant)
                        {
                            float[] f = GetCurrentRef(x, y);
                            if (f != null)
                                dataList.Add(f);                           
                        }
                        n += 3;
                    }
                }
                // When nothing matches, pickData stays null and the message is empty.
                if (dataList.Count == 0) return string.Empty;
                float[] dataRef = new float[31];
                for (int i = 0; i < dataList.Count; i++)
                {
                    for (int j = 0; j < 31; j++)
                    {
                        dataRef[j] += dataList[i][j];
                    }
                }
                for (int i = 0; i < 31; i++)
                {
                    dataRef[i] /= dataList.Count;
                }

                pickData = new PickData(dataRef, (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
                // radio is the matched share of the whole view in percent, counting only matches
                // that had spectra: 500 matches in a 100×50 view give 10.
                pickData.radio = dataList.Count * 100f / (width * height);
                pickData.tolerance = tolerant;
                if (testMode == EnumTestMode.Image)
                {
                    pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.辐射率;
                }
                else
                {
                    pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.光谱比辐射率;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, for example one raised when labDataArray has not been built, is
                // logged and its message is returned instead of thrown.
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 图像目标提取
        /// </summary>
        /// <param name="x"></param> 
        /// <param name="y"></param>
        /// <param name="tolerant"></param>
        /// <returns></returns>
        public string GetClosedColorData(int x, int y, float tolerant, out PickData pickData)
        {
            // Magic-wand pick: takes the region that ClusterLab.FloodFill marks from (x, y) and
            // averages the spectra of its pixels that have data.
            pickData = null;
            try
            {
                // labDataArray exists only after GetImage has drawn the view.
                if (labDataArray == null) return "数据不存在";
                int w = width;
                int h = height;

                if (x >= w || y >= h) return string.Empty;
                // connectedMap is indexed i + j·w, one entry per view pixel; entries equal to 1
                // are taken as part of the region.
                ClusterLab.FloodFill(labDataArray, w, h, new Point(x, y), tolerant, out int[] connectedMap);
                if (connectedMap == null) return string.Empty;
                List<float[]> dataList = new List<float[]>();
                List<Point> points = new List<Point>();
                for (int i = 0; i < w; i++)
                {
                    for (int j = 0; j < h; j++)
                    {
                        // The loops run column by column but read the same row-order cells.
                        if (connectedMap[i + j * w] == 1)
                        {
                            float[] f = GetCurrentRef(i, j);
                            if (f != null)
                            {
                                points.Add(new Point(i, j));
                                dataList.Add(f);
                            }
                        }
                    }
                }

                // An empty region, or one whose pixels have no spectra, leaves pickData null.
                if (dataList.Count == 0) return string.Empty;
                float[] dataRef = new float[31];
                for (int i = 0; i < dataList.Count; i++)
                {
                    for (int j = 0; j < 31; j++)
                    {
                        dataRef[j] += dataList[i][j];
                    }
                }
                for (int i = 0; i < 31; i++)
                {
                    dataRef[i] /= dataList.Count;
                }

                pickData = new PickData(dataRef, (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
                pickData.x = x;
                pickData.y = y;
                pickData.degree = Degree;
                CalcOriginXY(x, y, out pickData.originX, out pickData.originY);
                // The pick stores its tolerance as magicWandTol and its tool as MagicWand.
                pickData.magicWandTol = tolerant;
                pickData.pictureTool = PictureTool.MagicWand;
                if (testMode == EnumTestMode.Image)
                {
                    pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.辐射率;
                }
                else
                {
                    pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.光谱比辐射率;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }
        /// <summary>
        /// Polygontool
        /// </summary>
        /// <param name="points"></param>
        /// <param name="pickData"></param>
        /// <returns></returns>
        public string GetSelectData(PointF[] points, out PickData pickData)
        {
            // Averages the spectra at the given view points. The int cast truncates each point
            // toward zero, so two points in the same pixel count that pixel twice.
            pickData = null;
            if (points == null || points.Length == 0) return string.Empty;
            float[] dataRef = new float[31];
            int nPixel = 0;
            // The lock is held while the spectra are read, so other code locking the same list
            // cannot run at the same time.
            lock (TestDataDiv)
            {
                for (int k = 0; k < points.Length; k++)
                {
                    float[] ds = GetCurrentRef((int)points[k].X, (int)points[k].Y);
                    if (ds != null)
                    {
                        nPixel++;
                        for (int j = 0; j < 31; j++)
                        {
                            dataRef[j] += ds[j];
                        }
                    }
                }
            }

            // If every point misses the data, pickData stays null.
            if (nPixel == 0) return string.Empty;
            for (int k = 0; k < 31; k++)
            {
                dataRef[k] /= nPixel;
            }
            // Unlike the other picks, only the angle is recorded here, with no position or origin
            // coordinates.
            pickData = new PickData(dataRef, (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
            pickData.degree = Degree;
            if (testMode == EnumTestMode.Image)
            {
                pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.辐射率;
            }
            else
            {
                pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.光谱比辐射率;
            }
            return string.Empty;
        }

        #region 图像

        /// <summary>
        /// Builds the origin colours and Lab values from TestDataDiv (strip after strip, one spectrum
        /// per pixel) and draws the current view.
        /// </summary>
        public string OpenMeasureData(out Bitmap bmp)
        {
            bmp = null;
            // A singleHeight of 0 would make the tiling undefined, so such data is refused like an
            // empty list.
            if (TestDataDiv == null || TestDataDiv.Count == 0 || singleHeight == 0) return "数据不存在";
            // Refresh settles originWidth, originHeight and the view size before the buffers are
            // sized from them.
            Refresh();
            // Buffers built here have rows of exactly originWidth pixels, with nothing extra at
            // the row end.
            originOffset = 0;
            originLabDataArray = new float[originWidth * originHeight * 3];
            originBmpData = new byte[originWidth * originHeight * 3];
            Color back = Color.FromArgb(GlobalData.userData.BackColor);
            for (int oy = 0; oy < originHeight; oy++)
            {
                for (int ox = 0; ox < originWidth; ox++)
                {
                    // Same tiling as GetCurrentRef: the entry comes from the row of strips and the
                    // column, the spectrum from oy % singleHeight.
                    int div = oy / singleHeight * originWidth + ox;
                    int n = (oy * originWidth + ox) * 3;
                    Color color = back;
                    // Pixels past the last entry of a partial row keep the background colour and a
                    // Lab value of 0.
                    if (div < TestDataDiv.Count)
                    {
                        // The L, a, b and display colour taken from MyColor depend on the user's
                        // light and angle settings passed to it.
                        var myColor = new ColorScience.MyColor(TestDataDiv[div][oy % singleHeight], (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
                        originLabDataArray[n] = myColor.dataL;
                        originLabDataArray[n + 1] = myColor.dataa;
                        originLabDataArray[n + 2] = myColor.datab;
                        color = myColor.ColorValue;
                    }
                    // Bytes are stored as B, G, R, which is the memory order of Format24bppRgb
                    // that GetImage writes.
                    originBmpData[n] = color.B;
                    originBmpData[n + 1] = color.G;
                    originBmpData[n + 2] = color.R;
                }
            }
            return GetImage(out bmp);
        }

        /// <summary>
        /// Takes the colours of the grab bitmap and the Lab values the grab wrote into labDataArray,
        /// both laid out at the bitmap's width: the last dst columns of each row hold no data.
        /// </summary>
        public string GetImage(Bitmap originBitmap, int dst, out Bitmap bitmap)
        {
            // dst is kept so that GetImage(out) steps through origin rows at originWidth + dst
            // pixels.
            originOffset = dst;
            // Rows are copied without the bitmap's stride padding, giving Width×3 bytes each.
            int rowLength = originBitmap.Width * 3;
            originBmpData = new byte[rowLength * originBitmap.Height];
            BitmapData bmpData = originBitmap.LockBits(new Rectangle(0, 0, originBitmap.Width, originBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < originBitmap.Height; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0 + y * bmpData.Stride, originBmpData, y * rowLength, rowLength);
            }
            originBitmap.UnlockBits(bmpData);
            // The origin Lab buffer becomes the same array the grab wrote. GetImage(out) then
            // gives labDataArray a new array, so the two stop sharing it.
            originLabDataArray = labDataArray;
            // Refresh runs after both buffers are set, so the view size is right before drawing.
            Refresh();
            return GetImage(out bitmap);
        }

        /// <summary>
        /// Draws the current (rotated, cropped) view from the origin data and fills labDataArray to
        /// match it; pixels outside the origin image take the background colour.
        /// </summary>
        public unsafe string GetImage(out Bitmap bmp)
        {
            bmp = null;
            // Both origin buffers are needed; they come from OpenMeasureData or from the grab
            // overload.
            if (originBmpData == null || originLabDataArray == null) return "数据不存在";
            Color back = Color.FromArgb(GlobalData.userData.BackColor);
            // Origin rows may carry originOffset extra pixels at the end, so the row length can be
            // wider than the image.
            int rowLength = originWidth + originOffset;
            // A new array is made on each call, sized to the current view; pixels left as
            // background keep the zeros it is created with.
            labDataArray = new float[width * height * 3];
            bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
            {
                byte* p = (byte*)bmpData.Scan0 + y * bmpData.Stride;
                for (int x = 0; x < width; x++, p += 3)
                {
                    // Every view pixel is pulled from the origin image, so a rotated view has no
                    // gaps; each pixel costs one CalcOriginXY.
                    CalcOriginXY(x, y, out int ox, out int oy);
                    if (ox < 0 || ox >= originWidth || oy < 0 || oy >= originHeight)
                    {
                        p[0] = back.B;
                        p[1] = back.G;
                        p[2] = back.R;
                        continue;
                    }
                    // The same offset indexes the BGR bytes and the Lab floats, because both hold
                    // 3 values per pixel in the same layout.
                    int o = (oy * rowLength + ox) * 3;
                    p[0] = originBmpData[o];
                    p[1] = originBmpData[o + 1];
                    p[2] = originBmpData[o + 2];
                    Array.Copy(originLabDataArray, o, labDataArray, (y * width + x) * 3, 3);
                }
            }
            bmp.UnlockBits(bmpData);
            return string.Empty;
        }

        /// <summary>
        /// A measurement of one strip: each entry of data is one line of spectra.
        /// </summary>
        public static MeasureData CreateMeasureData(List<float[][]> data, out Bitmap bmp)
        {
            MeasureData measureData = new MeasureData();
            measureData.TestDataDiv = data;
            // The first entry sets singleHeight, so data must not be empty and every entry must
            // hold at least that many spectra.
            measureData.singleHeight = data[0].Length;
            // All entries form one row: width, origin and rotate sizes equal the entry count.
            // Refresh then finds div 1 and keeps originHeight equal to singleHeight.
            measureData.width = measureData.originWidth = measureData.rotateWidth = data.Count;
            measureData.height = measureData.originHeight = measureData.rotateHeight = measureData.singleHeight;
            // The message from OpenMeasureData is dropped; bmp stays null if it fails.
            measureData.OpenMeasureData(out bmp);
            return measureData;
        }
        #endregion

        #region 打开和保存文件

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="measureData"></param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static string OpenJob(string fileName, out MeasureData measureData, out Bitmap bmp)
        {
            // A loading form is shown while the file opens and is closed in finally on every path.
            FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_opening_file"), 2000, true);
            measureData = null;
            bmp = null;
            try
            {
                string extension = Path.GetExtension(fileName);
                // The loader is chosen by an exact, case-sensitive match on the extension. Any
                // other extension leaves measureData null and gives the format error below.
                if (extension == ".xml")
                {
                    measureData = XmlHelper.XmlToModel<MeasureData>(fileName) as MeasureData;
                }
                else if (extension == ".imagecolors")
                {
                    // Files of this type are read by GlobalData's loader rather than by
                    // DeserializeData in this class.
                    measureData = GlobalData.DeserializeData(fileName) as MeasureData;
                }
                else if (extension == ".chnimg")
                {
                    measureData = DeserializeData(fileName);
                }
                else if (extension == ".spe" || extension == ".hdr")
                {
                    // .spe and .hdr files build the measurement straight from the ENVI pair and
                    // return before the steps below.
                    return ReadBILBand(fileName, out measureData, out bmp);
                }
                if (measureData == null) return "文件格式错误";
                measureData.fileName = fileName;
                // Files without a uid get a new one.
                if(string.IsNullOrEmpty(measureData.uid))
                    measureData.uid = Guid.NewGuid().ToString();
                // Builds the origin buffers and the first view; its message becomes the result.
                return measureData.OpenMeasureData(out bmp);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
            finally
            {
                FormShowHelper.CloseLoadingForm();
            }

        }
        #endregion       

        #region 裁图

        /// <summary>
        /// 裁切图像
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public bool CropMeasureData(int x, int y, int w, int h, out Bitmap bitmap)
        {
            // A start left of or above the view shrinks the box: x = −10 with w = 50 becomes x = 0
            // with w = 40.
            if (x < 0)
            {
                w += x;
                x = 0;
            }
            if (y < 0)
            {
                h += y;
                y = 0;
            }

            bitmap = null;
            // The box is clipped to the current view. A box wholly outside gives a size of 0 or
            // less, and the call returns false with no field changed.
            int actualWidth = x + w > width ? width - x : w;
            int actualHeight = y + h > height ? height - y : h;

            if (actualWidth <= 0 || actualHeight <= 0) return false;

            int ox, oy;
            // The crop corner is expressed in origin pixels, so earlier crops and rotations are
            // already taken into account.
            CalcOriginXY(x, y, out ox, out oy);

            double currentDegree = _degree;
            double currentRotate = currentDegree * Math.PI / 180;
            double currentSin = Math.Sin(currentRotate);
            double currentCos = Math.Cos(currentRotate);
            // Bounding box of the origin image rotated by the full current angle. cropX and cropY
            // are the corner's position in that rotated frame, which CalcOriginXY later undoes
            // through cropDegree.
            int currentWidth = (int)(Math.Abs(originWidth * currentCos) + Math.Abs(originHeight * currentSin) + 0.5);
            int currentHeight = (int)(Math.Abs(originWidth * currentSin) + Math.Abs(originHeight * currentCos) + 0.5);
            //中心点在裁剪后的x,y坐标
            cropX = (int)((ox - originWidth / 2.0) * currentCos + (oy - originHeight / 2.0) * currentSin + currentWidth / 2.0 + 0.5);
            cropY = (int)(-(ox - originWidth / 2.0) * currentSin + (oy - originHeight / 2.0) * currentCos + currentHeight / 2.0 + 0.5);
            cropWidth = actualWidth;
            cropHeight = actualHeight;

            // The crop box becomes the new rotate area. Setting cropDegree to the current angle
            // makes the relative rotation zero, so CalcRotateParam gives an unrotated view of
            // exactly the box size.
            width = rotateWidth = actualWidth;
            height = rotateHeight = actualHeight;
            cropDegree = Degree;
            CalcRotateParam();
            GetImage(out bitmap);
            return true;
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="bitmap"></param>
        public void RevokeMeasureData(out Bitmap bitmap)
        {
            // Clears the crop and the angle, so CalcOriginXY becomes the identity over the origin
            // image.
            cropDegree = 0;
            cropX = cropY = 0;
            width = rotateWidth = originWidth;
            height = rotateHeight = originHeight;
            // The sizes must be reset first, because the Degree setter recomputes width and height
            // from rotateWidth and rotateHeight.
            Degree = 0;
            GetImage(out bitmap);

            //处理标记点坐标
            colorList.ForEach(m =>
            {
                // In an identity view, origin coordinates equal view coordinates, so each stored
                // pick goes back to its origin point; colorDEList is left unchanged.
                m.x = m.originX;
                m.y = m.originY;
            });
            autoColorList.ForEach(m =>
            {
                m.x = m.originX;
                m.y = m.originY;
            });
            pickDatas.ForEach(m =>
            {
                m.x = m.originX;
                m.y = m.originY;
            });
        }
        #endregion

        #region 保存和读取数据文件

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public string SaveData()
        {
            // Nothing is written when there are no spectra.
            if (TestDataDiv.Count == 0) return string.Empty;
            // Without a file name, the job goes to GlobalData.SaveJob instead of being written
            // here.
            if (string.IsNullOrEmpty(fileName))
            {
                GlobalData.SaveJob(this);
                return string.Empty;
            }
            FileStream stream = null;
            try
            {
                string uid = string.Empty;
                byte[] data = null;
                bool reserve = false;
                if (File.Exists(fileName) && ReadData(fileName, uid, out data))
                {
                    reserve = true;
                }
                if (!reserve || data == null)
                {
                    SerializeData(this, fileName);
                    return string.Empty;
                }
                MeasureData measureData = new MeasureData();
                FieldInfo[] fields = typeof(MeasureData).GetFields();
                foreach (FieldInfo field in fields)
                {
                    if (field.Name != "TestDataDiv")
                        field.SetValue(measureData, field.GetValue(this));
                }
                MemoryStream stream1 = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream1, measureData);
                byte[] bytes = stream1.ToArray();

                stream = new FileStream(fileName, FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                byte[] version = new byte[25];
                byte[] temp = System.Text.Encoding.Default.GetBytes("V1.0.0.0");
                Array.Copy(temp, version, temp.Length);
                writer.Write(version, 0, 25);
                writer.Write(bytes.Length);
                writer.Write(bytes);
                writer.Write(TestDataDiv.Count);
                writer.Write(data);

                writer.Close();
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Errors are returned as the message, and the stream is closed in finally.
                return ex.Message;
            }
            finally
            {
                stream?.Close();
            }
        }

        /// <summary>
        /// 读取数据文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="uid"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool ReadData(string filePath, string uid, out byte[] data)
        {
            data = null;
            FileStream stream = null;
            // An empty uid returns false before the file is opened.
            if (string.IsNullOrEmpty(uid)) return false;
            try
            {
                stream = new FileStream(filePath, FileMode.Open);
                BinaryReader writer = new BinaryReader(stream);
                // Layout as written by SerializeData: 25 version bytes, an int32 length, the
                // serialized fields, then an int32 entry count and the raw floats.
                byte[] version = writer.ReadBytes(25);
                int count = writer.ReadInt32();
                MemoryStream stream2 = new MemoryStream(writer.ReadBytes(count));
                BinaryFormatter bf = new BinaryFormatter { Binder = new DataFileBinder() };
                MeasureData oldMeasureData = bf.Deserialize(stream2) as MeasureData;
                // Spectra are returned only when the file belongs to the same measurement.
                if (uid != oldMeasureData.uid) return false;
                int dataCount = writer.ReadInt32();
                // Byte count of the spectra is entries × singleHeight × 31 floats × 4 bytes; for
                // example 640 × 100 × 31 × 4 = 7,936,000.
                int length = dataCount * oldMeasureData.singleHeight * 31 * sizeof(float);
                data = writer.ReadBytes(length);
                return true;
            }
            catch (Exception)
            {
                // Any failure to read or deserialise, including a missing file, reports false.
                return false;
            }
            finally
            {
                stream?.Close();
            }

        }
        /// <summary>
        /// 保存光谱数据
        /// </summary>
        /// <param name="measureData"></param>
        /// <param name="filePath"></param>
        public static void SerializeData(MeasureData measureData, string filePath)
        {
            FileStream stream = null;
            try
            {
                // A copy receiving every public field except TestDataDiv is serialized, so the
                // formatter output holds settings, picks and clusters but no spectra; the copy's
                // own TestDataDiv is the empty list from its initializer.
                MeasureData measureDataPath = new MeasureData();
                // Copying uid overwrites the GUID that the copy's constructor made. labDataArray
                // is public but marked NonSerialized, so it is not written.
                FieldInfo[] fields = typeof(MeasureData).GetFields();
                foreach (FieldInfo field in fields)
                {
                    if (field.Name != "TestDataDiv")
                        field.SetValue(measureDataPath, field.GetValue(measureData));
                }
                MemoryStream stream1 = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream1, measureDataPath);
                byte[] bytes = stream1.ToArray();

                stream = new FileStream(filePath, FileMode.Create);
                BinaryWriter writer = new BinaryWriter(stream);
                // The version text is zero-padded into a fixed 25-byte block, which
                // DeserializeData skips unread.
                byte[] version = new byte[25];
                byte[] temp = System.Text.Encoding.Default.GetBytes("V1.0.0.0");
                Array.Copy(temp, version, temp.Length);
                writer.Write(version, 0, 25);
                // The length prefix lets a reader take exactly the formatter bytes before the
                // spectra.
                writer.Write(bytes.Length);
                writer.Write(bytes);
                if (measureData == null || measureData.TestDataDiv == null || measureData.TestDataDiv.Count == 0)
                {
                    writer.Write(0);
                }
                else
                {
                    // Spectra follow as an entry count, then singleHeight spectra per entry of 31
                    // little-endian floats each; only the first 31 values of each spectrum are
                    // written.
                    int wh = measureData.TestDataDiv.Count;
                    writer.Write(wh);
                    int singleH = measureData.singleHeight;
                    for (int i = 0; i < wh; i++)
                    {
                        for (int j = 0; j < singleH; j++)
                        {
                            for (int k = 0; k < 31; k++)
                            {
                                writer.Write(measureData.TestDataDiv[i][j][k]);
                            }
                        }
                    }
                }
                writer.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null) stream.Close();
            }

        }

        /// <summary>
        /// 打开光谱文件
        /// </summary>
        /// <param name="filePath"></param>
        public static MeasureData DeserializeData(string filePath)
        {
            FileStream stream = null;
            try
            {
                stream = new FileStream(filePath, FileMode.Open);
                BinaryReader reader = new BinaryReader(stream);
                // The version block is skipped without being checked.
                reader.ReadBytes(25);
                int count = reader.ReadInt32();
                MemoryStream stream2 = new MemoryStream(reader.ReadBytes(count));
                // DataFileBinder decides how type names in the stream are bound to types during
                // deserialisation.
                BinaryFormatter bf = new BinaryFormatter { Binder = new DataFileBinder() };
                var measureData = bf.Deserialize(stream2) as MeasureData;
                // The serialized copy carries an empty list, which is replaced here and refilled
                // from the raw floats.
                measureData.TestDataDiv = new List<float[][]>();
                // The entry count and the stored singleHeight fix how many floats are read. A
                // short file makes ReadSingle throw, and the exception passes on to the caller.
                int cycle = reader.ReadInt32();
                int singleH = measureData.singleHeight;
                for (int i = 0; i < cycle; i++)
                {
                    // Each spectrum is read as exactly 31 floats, matching SerializeData.
                    float[][] temp = new float[singleH][];
                    for (int j = 0; j < singleH; j++)
                    {
                        temp[j] = new float[31];
                        for (int k = 0; k < 31; k++)
                        {
                            temp[j][k] = reader.ReadSingle();
                        }
                    }
                    measureData.TestDataDiv.Add(temp);
                }
                return measureData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null) stream.Close();
            }
        }
        #endregion

        #region 自动分色

        /// <summary>
        /// 手动分色
        /// </summary>
        /// <returns></returns>
        public unsafe Bitmap GetManualClusterImage(Image originBmp, int[] rowHandles, bool showUnKnowRegion, out float radio)
        {
            radio = 0;
            // Without an image there is nothing to draw, and radio stays 0.
            if (originBmp == null) return null;
            Color color = Color.FromArgb(GlobalData.userData.BackColor);
            byte r = color.R;
            byte g = color.G;
            byte b = color.B;
            // The method works on a clone, leaving the caller's image unchanged, and overwrites
            // pixels in the clone.
            Bitmap newBmp = (Bitmap)originBmp.Clone();
            int w = newBmp.Width;
            int h = newBmp.Height;
            Rectangle rect = new Rectangle(0, 0, w, h);
            // The bitmap is locked in its own pixel format but walked as 3 bytes per pixel, so a
            // 24bpp image the size of the view is expected for labDataArray to line up.
            BitmapData bmpData = newBmp.LockBits(rect, ImageLockMode.ReadWrite, newBmp.PixelFormat);
            int stride = bmpData.Stride;
            IntPtr ptr = bmpData.Scan0;
            // offset is the row padding skipped at the end of each row.
            int offset = stride - w * 3;
            int n = 0;
            byte* p = (byte*)ptr;
            for (int i = 0; i < h; i++)
            {
                for (int j = 0; j < w; j++)
                {
                    // Lab index of this pixel, using the bitmap width w; the index of each
                    // colour's position below uses the view width.
                    int nn = i * w * 3 + j * 3;
                    float _l = labDataArray[nn];
                    float _a = labDataArray[nn + 1];
                    float _b = labDataArray[nn + 2];
                    bool temp = false;
                    // A pixel is kept when it lies within tolerance of the Lab value found at the
                    // view position of any selected colorList entry.
                    for (int k = 0; k < rowHandles.Length; k++)
                    {
                        int index = rowHandles[k];
                        // Squared distances are compared, so the tolerance is squared once:
                        // tolerance 5 gives 25, and a pixel at distance 4 (16) matches.
                        float tol = colorList[index].tolerance * colorList[index].tolerance;
                        // Entries whose stored position lies outside the view are ignored.
                        if (colorList[index].y >= 0 && colorList[index].y < height && colorList[index].x < width && colorList[index].x >= 0)
                        {
                            int nnn = colorList[index].y * width * 3 + colorList[index].x * 3;
                            if ((labDataArray[nnn] - _l)*(labDataArray[nnn] - _l) + (labDataArray[nnn + 1] - _a) * (labDataArray[nnn + 1] - _a) + (labDataArray[nnn + 2] - _b) * (labDataArray[nnn + 2] - _b) < tol)
                            {
                                temp = true;
                                break;
                            }
                        }
                    }
                    // For pixels that match no selected colour, the whole colorList is tried: a
                    // pixel near any entry is painted over, and a pixel near none is kept as
                    // unknown and counted.
                    if (!temp & showUnKnowRegion)
                    {
                        bool unknow = false;
                        for (int k = 0; k < colorList.Count; k++)
                        {
                            float tol = colorList[k].tolerance * colorList[k].tolerance;
                            if (colorList[k].y >= 0 && colorList[k].x >= 0 && colorList[k].y < height && colorList[k].x < width)
                            {
                                int nnn = colorList[k].y * width * 3 + colorList[k].x * 3;
                                if ((labDataArray[nnn] - _l) * (labDataArray[nnn] - _l) + (labDataArray[nnn + 1] - _a) * (labDataArray[nnn + 1] - _a) + (labDataArray[nnn + 2] - _b) * (labDataArray[nnn + 2] - _b) < tol)
                                {
                                    unknow = true;
                                    break;
                                }
                            }
                        }
                        // temp becomes true, so the pixel is kept, only when no colour is near.
                        temp = !unknow;
                        if (!unknow) n++;
                    }
                    // Pixels that are not kept get the background colour in B, G, R order.
                    if (!temp)
                    {
                        p[0] = b;
                        p[1] = g;
                        p[2] = r;
                    }
                    p += 3;
                }
                p += offset;
            }
            // radio is the unknown share of the view in percent; it stays 0 when showUnKnowRegion
            // is false.
            radio = n * 100f / (width * height);
            newBmp.UnlockBits(bmpData);
            return newBmp;
        }

        /// <summary>
        /// 自动分色
        /// </summary>
        /// <returns></returns>
        public unsafe string StartAutoCluster(Bitmap originBmp)
        {
            // The setting is cast to byte, so the check only catches values that wrap to 0, such
            // as 0 or 256.
            byte currentNum = (byte)GlobalData.userData.AutoClusterNum;
            if (currentNum <= 0) return "分色个数要大于0";
            // RGB clustering works on the bitmap; the other branch clusters the Lab values
            // directly.
            if (GlobalData.userData.rgbCluster)
            {
                // The colour of the top-left pixel is passed as the background colour.
                Color color = originBmp.GetPixel(0, 0);
                RGBColor backColor = new RGBColor() { R = color.R, G = color.G, B = color.B };
                // Only marks is kept; the bitmap the call returns is disposed at once.
                Cluster.StartCluster(originBmp, currentNum, backColor, 1, out marks, out _)?.Dispose();
                int count = marks.Length;
                float[] result = new float[currentNum * 3];
                int w = width;
                int h = height;
                int _singleheight = singleHeight;
                // marks is walked with a pointer, one label byte per view pixel in row order,
                // alongside labDataArray's 3 floats per pixel.
                fixed (byte* arr = marks)
                {
                    for (int i = 0; i < currentNum; i++)
                    {
                        float sum0 = 0;
                        float sum1 = 0;
                        float sum2 = 0;
                        int rr = 0;
                        byte* left = arr;
                        int nn = 0;
                        for (int j = 0; j < h; j++)
                        {
                            for (int k = 0; k < w; k++)
                            {
                                // Pixels whose tiled entry index lies past the end of TestDataDiv
                                // are left out of the centre.
                                int currentdiv = j / _singleheight * w + k;
                                if (i == *left && currentdiv < TestDataDiv.Count)
                                {
                                    sum0 += labDataArray[nn];
                                    sum1 += labDataArray[nn + 1];
                                    sum2 += labDataArray[nn + 2];
                                    rr++;
                                }
                                nn += 3;
                                left++;
                            }
                        }
                        // A label with no pixels keeps the centre (0, 0, 0).
                        if (rr > 0)
                        {
                            sum0 /= rr;
                            sum1 /= rr;
                            sum2 /= rr;
                            result[i * 3] = sum0;
                            result[i * 3 + 1] = sum1;
                            result[i * 3 + 2] = sum2;
                        }
                    }
                }
                // cents holds 3 floats per label, found at label × 3.
                cents = result;
            }
            else
            {
                // The first pixel's Lab value is passed as the background colour.
                LabColor color = new LabColor() { L = labDataArray[0], a = labDataArray[1], b = labDataArray[2] };
                ClusterLab.StartCluster(labDataArray, currentNum, color, 0.2f, out marks, out cents);
            }
            // autoColorList is rebuilt from the new labels.
            GetAutoClusterColors();
            return string.Empty;
        }

        /// <summary>
        /// 获取自动分色的样本图像
        /// </summary>
        /// <returns></returns>
        public unsafe Bitmap GetAutoClusterImage(int[] handles, Bitmap originBmp)
        {
            int n = handles.Length;
            Color color = Color.FromArgb(GlobalData.userData.BackColor);
            // b takes R and r takes B, and they are written back swapped below, so the bytes land
            // as B, G, R.
            byte b = color.R;
            byte g = color.G;
            byte r = color.B;
            Bitmap newBmp = (Bitmap)originBmp.Clone();
            int w = newBmp.Width;
            int h = newBmp.Height;
            Rectangle rect = new Rectangle(0, 0, w, h);
            BitmapData bmpData = newBmp.LockBits(rect, ImageLockMode.ReadWrite, newBmp.PixelFormat);
            int stride = bmpData.Stride;
            IntPtr ptr = bmpData.Scan0;
            int offset = stride - w * 3;
            // With tolerance enabled, a pixel must also lie within its cluster's tolerance of the
            // cluster centre to stay visible.
            bool isTolerance = GlobalData.userData.EnableTolerance;
            fixed (int* ptr1 = handles)
            {
                fixed (byte* p2 = marks)
                {
                    byte* p = (byte*)ptr;
                    byte* left = p2;
                    for (int i = 0; i < h; i++)
                    {
                        for (int j = 0; j < w; j++)
                        {
                            bool show = false;
                            for (int k = 0; k < n; k++)
                            {
                                // Only the first handle equal to the pixel's label decides; the
                                // loop breaks after it whatever the outcome.
                                if (ptr1[k] == *left)
                                {
                                    if (!isTolerance)
                                    {
                                        show = true;
                                        break;
                                    }
                                    // In tolerance mode, a label with no autoColorList entry hides
                                    // the pixel.
                                    if (ptr1[k] >= autoColorList.Count)
                                    {
                                        break;
                                    }
                                    //当前图像的Lab值
                                    float L = labDataArray[i * width * 3 + j * 3];
                                    float A = labDataArray[i * width * 3 + j * 3 + 1];
                                    float B = labDataArray[i * width * 3 + j * 3 + 2];
                                    int index = ptr1[k];
                                    //聚类中心的Lab坐标
                                    float centL = cents[index * 3];
                                    float centA = cents[index * 3 + 1];
                                    float centB = cents[index * 3 + 2];
                                    // autoColorList is indexed here by label number, and cents by
                                    // label × 3.
                                    if (Math.Sqrt((centL - L) * (centL - L) + (centA - A) * (centA - A) + (centB - B) * (centB - B)) < autoColorList[index].tolerance)
                                    {
                                        show = true;
                                        break;
                                    }
                                    break;
                                }
                            }
                            // Hidden pixels get the background colour.
                            if (!show)
                            {
                                *p = r;
                                p[1] = g;
                                p[2] = b;
                            }
                            left++;
                            p += 3;
                        }
                        // Skips the row padding of the locked bitmap.
                        p += offset;
                    }
                }
            }
            newBmp.UnlockBits(bmpData);
            return newBmp;
        }

        /// <summary>
        /// 获取自动分色颜色
        /// </summary>
        public unsafe void GetAutoClusterColors()
        {
            // Nothing happens until clustering has produced marks.
            if (marks == null) return;
            // The list is rebuilt from scratch, so earlier edits to its entries are lost.
            autoColorList.Clear();
            int w = width;
            int h = height;
            // The number of labels comes from the settings rather than from cents.
            int n = GlobalData.userData.AutoClusterNum;
            bool isTolerance = GlobalData.userData.EnableTolerance;
            // The tolerance is squared once, so distances are compared without a square root:
            // AutoTolerance 3 gives 9.
            float tol = (float)(GlobalData.userData.AutoTolerance * GlobalData.userData.AutoTolerance);
            int count = marks.Length;
            float[] cents = this.cents;
            fixed (byte* ptr1 = marks)
            {
                // For each label, the spectra of its pixels are summed, optionally only those near
                // the centre, and then averaged into one PickData.
                for (int i = 0; i < n; i++)
                {
                    float[] dataRef = new float[31];
                    int nn = 0;
                    byte* ptr2 = ptr1;
                    for (int j = 0; j < h; j++)
                    {
                        for (int k = 0; k < w; k++)
                        {
                            // Pixels of other labels only advance the pointer.
                            if (i != *ptr2)
                            {
                                ptr2++;
                                continue;
                            }
                            if (!isTolerance)
                            {
                                float[] temp = GetCurrentRef(k, j);
                                if (temp != null)
                                {
                                    nn++;
                                    for (int m = 0; m < 31; m++)
                                    {
                                        dataRef[m] += temp[m];
                                    }
                                }
                            }
                            else
                            {
                                //当前图像的Lab值
                                float L = labDataArray[j * width * 3 + k * 3];
                                float A = labDataArray[j * width * 3 + k * 3 + 1];
                                float B = labDataArray[j * width * 3 + k * 3 + 2];
                                //聚类中心的Lab坐标
                                float centL = cents[i * 3];
                                float centA = cents[i * 3 + 1];
                                float centB = cents[i * 3 + 2];
                                // Squared distance to the label's centre, tested against the
                                // squared AutoTolerance.
                                if ((centL - L) * (centL - L) + (centA - A) * (centA - A) + (centB - B) * (centB - B) < tol)
                                {
                                    float[] temp = GetCurrentRef(k, j);
                                    if (temp != null)
                                    {
                                        nn++;
                                        for (int m = 0; m < 31; m++)
                                        {
                                            dataRef[m] += temp[m];
                                        }
                                    }
                                }
                            }

                            ptr2++;
                        }
                    }
                    //容差为0时，Lab数据相同
                    bool hasData = true;
                    // If tolerance mode found no pixel, every pixel of the label is used instead,
                    // and radio is later set to 0.
                    if (nn == 0 & isTolerance)
                    {
                        hasData = false;
                        ptr2 = ptr1;
                        for (int j = 0; j < h; j++)
                        {
                            for (int k = 0; k < w; k++)
                            {
                                if (i != *ptr2)
                                {
                                    ptr2++;
                                    continue;
                                }
                                float[] temp = GetCurrentRef(k, j);
                                if (temp != null)
                                {
                                    nn++;
                                    for (int m = 0; m < 31; m++)
                                    {
                                        dataRef[m] += temp[m];
                                    }
                                }
                                ptr2++;
                            }
                        }
                    }
                    // A label with no spectra adds no entry, so the list can hold fewer entries
                    // than there are labels.
                    if (nn != 0)
                    {
                        for (int m = 0; m < 31; m++)
                        {
                            dataRef[m] /= nn;
                        }
                        PickData pickData = new PickData(dataRef, (int)GlobalData.userData.light, (int)GlobalData.userData.angle);
                        if (testMode == EnumTestMode.Image)
                        {
                            pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.辐射率;
                        }
                        else
                        {
                            pickData.MeasureMode = LorvaTix.Models.Enums.EnumMeasureMode.光谱比辐射率;
                        }
                        // Names are numbered from 1, so label 0 gets number 1.
                        pickData.name = string.Format("颜色{0}", i + 1);
                        // radio is the share of the whole view in percent: 250 pixels of a 100×50
                        // view give 5.
                        if (!hasData)
                            pickData.radio = 0;
                        else
                            pickData.radio = nn * 100f / (width * height);
                        pickData.tolerance = (float)GlobalData.userData.AutoTolerance;
                        // The pick is tied to this measurement by uid and to the file name without
                        // its extension.
                        pickData.ImageId = uid;
                        pickData.ImageName = Path.GetFileNameWithoutExtension(fileName);
                        autoColorList.Add(pickData);
                    }
                }
            }
        }
        /// <summary>
        /// Recomputes one label's average spectrum with a new tolerance and updates that
        /// autoColorList entry in place; marks, cents and labDataArray must already exist.
        /// </summary>
        public unsafe void UpdateAutoClusterColors(int layer, float tolerance)
        {
            // Squared once for the squared-distance test below.
            float tol = tolerance * tolerance;
            float[] dataRef = new float[31];
            bool isTolerance = GlobalData.userData.EnableTolerance;
            int count = marks.Length;
            float[] cents = this.cents;
            int nn = 0;
            fixed (byte* ptr1 = marks)
            {
                byte* ptr2 = ptr1;
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < width; k++)
                    {
                        if (layer != *ptr2)
                        {
                            ptr2++;
                            continue;
                        }
                        if (!isTolerance)
                        {
                            float[] temp = GetCurrentRef(k, j);
                            if (temp != null)
                            {
                                nn++;
                                for (int m = 0; m < 31; m++)
                                {
                                    dataRef[m] += temp[m];
                                }
                            }
                        }
                        else
                        {
                            //当前图像的Lab值
                            float L = labDataArray[j * width * 3 + k * 3];
                            float A = labDataArray[j * width * 3 + k * 3 + 1];
                            float B = labDataArray[j * width * 3 + k * 3 + 2];
                            //聚类中心的Lab坐标
                            float centL = cents[layer * 3];
                            float centA = cents[layer * 3 + 1];
                            float centB = cents[layer * 3 + 2];
                            if ((centL - L) * (centL - L) + (centA - A) * (centA - A) + (centB - B) * (centB - B) < tol)
                            {
                                float[] temp = GetCurrentRef(k, j);
                                if (temp != null)
                                {
                                    nn++;
                                    for (int m = 0; m < 31; m++)
                                    {
                                        dataRef[m] += temp[m];
                                    }
                                }
                            }
                        }

                        ptr2++;
                    }
                }
            }
            // With no qualifying pixel, the entry keeps its old spectrum, radio and tolerance;
            // unlike GetAutoClusterColors there is no fallback to all pixels of the label.
            if (nn != 0)
            {
                for (int m = 0; m < 31; m++)
                {
                    dataRef[m] /= nn;
                }
                // The entry is taken at index layer, so autoColorList must hold one entry per
                // label in label order.
                PickData pickColor = autoColorList[layer];
                pickColor.dataRef = dataRef;
                pickColor.RefreshColor((int)GlobalData.userData.light, (int)GlobalData.userData.angle);
                pickColor.radio = nn * 100f / (width * height);
                pickColor.tolerance = tolerance;
            }
        }
        #endregion

        #region envi

        /// <summary>
        /// 读取文件的bil数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="measureData"></param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static string ReadBILBand(string fileName, out MeasureData measureData, out Bitmap bmp)
        {
            measureData = null;
            bmp = null;
            try
            {
                HDR hDR = EnviHelper.ReadHeader(fileName);
                if (hDR == null) return ExFun.ToLanguage("key_open_fail");
                // Headers without wavelengths get the camera's default list from the settings.
                if (hDR.waveLength == null) hDR.waveLength = GlobalData.defaultSetting.WaveLengths_Camera;

                // The .spe data file is found by replacing .hdr in the given name, so either file
                // of the pair can be passed.
                FileInfo fileInfo = new FileInfo(fileName.Replace(".hdr", ".spe"));
                // A data file over 3 GiB (3 × 1,073,741,824 bytes) is refused.
                if (fileInfo.Length / Math.Pow(1024, 3) > 3)
                {
                    return "文件超过3G，打开失败";
                }
                // Only 31-band data fits the 31-value spectra used throughout.
                if (hDR.bands != 31)
                {
                    return "仅支持打开波长个数为31的文件";
                }

                // ReadBILBands loads the data into hDR; a non-empty result is an error message and
                // is returned as it is.
                string ret = EnviHelper.ReadBILBands(fileName, hDR);
                if (!string.IsNullOrEmpty(ret)) return ret;
                List<float[][]> testDatas = new List<float[][]>();
                // Each file line becomes one entry and each of its samples one spectrum, so
                // samples plays the part of singleHeight.
                int singleHeight = hDR.lines;
                // Each line array holds the bands one after another, each band samples values
                // long.
                float[][] lineDatas = hDR.GetData();
                for (int i = 0; i < singleHeight; i++)
                {
                    float[][] pixs = new float[hDR.samples][];
                    for (int j = 0; j < hDR.samples; j++)
                    {
                        pixs[j] = new float[hDR.bands];
                        // SaveBILBands writes the points of each band last to first.
                        for (int k = 0; k < hDR.bands; k++)
                        {
                            // Example with 4 samples: band 2 of spectrum 0 is read from position
                            // 2×4+3 = 11, the last point of that band.
                            pixs[j][k] = lineDatas[i][k * hDR.samples + hDR.samples - 1 - j];
                        }
                    }
                    testDatas.Add(pixs);
                }
                // CreateMeasureData puts all entries in one row and draws the first view.
                measureData = CreateMeasureData(testDatas, out bmp);
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 保存bil格式的数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string SaveBILBands(string filePath)
        {
            // Writes TestDataDiv as an ENVI BIL file with its header, the inverse of ReadBILBand;
            // every entry must hold as many spectra as the first.
            int wid = TestDataDiv.Count;
            int bands = TestDataDiv[0][0].Length;
            // GetLength(0) of the jagged array is the number of spectra per entry.
            int lines = TestDataDiv[0].GetLength(0);
            // Each entry is one ENVI line and its spectra are the samples. dataType 4 is the ENVI
            // code for 32-bit float, and byteOrder 0 means little-endian, the order BinaryWriter
            // writes.
            HDR hDR = new HDR()
            {
                samples = lines,
                lines = wid,
                bands = bands,
                headerOffset = 0,
                fileType = "ENVI Standard",
                dataType = 4,
                interleave = "bil",
                sensorType = "Unknown",
                byteOrder = 0,
                xStart = 0,
                yStart = 0,
                defaultBands = "25,15,5",
                wavelengthUnits = "Nanometers",
                LensAdjust = GlobalData.defaultSetting.EnableLensAdjust
            };

            // Wavelengths are fixed at 400 to 700 nm in 10 nm steps: band i is 400 + 10i.
            hDR.waveLength = new double[hDR.bands];
            for (int i = 0; i < 31; i++)
            {
                hDR.waveLength[i] = (400 + i * 10);
            }
            // The header is saved beside the data file, its name made by replacing .spe with .hdr.
            var error = EnviHelper.SaveHeader(filePath.Replace(".spe", ".hdr"), hDR);
            if (!string.IsNullOrEmpty(error)) return error;

            FileStream _bilstream = null;
            try
            {
                //第一步：写具体的光谱数据
                _bilstream = new FileStream(filePath, FileMode.Create);
                BinaryWriter _bilwriter = new BinaryWriter(_bilstream);
                // BIL order: for each line, all samples of band 0, then all samples of band 1, and
                // so on.
                for (int wids = 0; wids < wid; wids++)
                {
                    float[][] temp = TestDataDiv[wids];
                    for (int d = 0; d < bands; d++)
                    {
                        // Samples are written last to first, so for an entry of 3 spectra band 0
                        // is written as spectra 2, 1, 0; ReadBILBand reverses this again.
                        for (int h = lines - 1; h >= 0; h--)
                        {
                            _bilwriter.Write(temp[h][d]);
                        }
                    }
                }
                _bilwriter.Close();
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_bilstream != null)
                    _bilstream.Close();
            }
        }
        #endregion

        #region 坐标转换
        /// <summary>
        /// Moves a pick to its place in the current view from its stored origin coordinates,
        /// writing straight into the pick's x and y.
        /// </summary>
        private void UpdateColorCurrentXY(PickData m)
        {
            CalcCurrentXY(m.originX, m.originY, out m.x, out m.y);
        }
        /// <summary>
        /// Same mapping as UpdateColorCurrentXY, applied to automatic-separation entries.
        /// </summary>
        private void UpdateAutoColorCurrentXY(PickData m)
        {
            CalcCurrentXY(m.originX, m.originY, out m.x, out m.y);
        }
        /// <summary>
        /// Same mapping as UpdateColorCurrentXY, applied to entries of pickDatas.
        /// </summary>
        private void UpdatePickDataCurrentXY(PickData m)
        {
            CalcCurrentXY(m.originX, m.originY, out m.x, out m.y);
        }
        #endregion

    }

}
