/*
 * Shows a measured or loaded image in a picture control and turns the selection made with the
 * active tool into a PickData by querying the current MeasureData. The text boxes on the tool
 * pages hold the tool sizes. Each typed property parses one of them, reading 0 when the text does
 * not parse. Tool selection, selection sizes, zoom, scroll, crop box, fixed-size flags and
 * background colour are pushed to an optional ChildForm, so a second view follows this one. For
 * camera runs, ChangeInvoke hooks camera callbacks: grab start arms a 50 ms timer, each data chunk
 * sets a refresh flag the timer consumes, and completion shows a clone of the camera bitmap.
 * StartMeasure or OpenJob must install data through SetMeasureData before selections can produce a
 * PickData.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LorvaTix.Globalization;
using LorvaTix.Models.Jsons;
using LorvaTix.Tools;
using ImageSpec.Properties;
using ImageSpec.Tools;

namespace ImageSpec
{
    public partial class FormMeasureImage : Form
    {
        /// <summary>
        /// Raised only by btnAdd_Click, with the PickData that ShowColor has just recomputed, and
        /// only when that result is not null.
        /// </summary>
        public Action<PickData> SelectedData;

        /// <summary>
        /// Not invoked here; it is handed to FormAutoSeparation when the cluster button opens that
        /// dialog.
        /// </summary>
        public Action<PickData> ClusterData;
        /// <summary>
        /// Raised after a camera measurement completes and after OpenJob loads a file, with the
        /// current data and the bitmap now on screen.
        /// </summary>
        public Action<MeasureData, Bitmap> ImageChanged;
        /// <summary>
        /// Holds the type finally used by StartMeasure, which can differ from the requested one
        /// when a due calibration is accepted.
        /// </summary>
        public MeasureType MeasureType;

        /// <summary>
        /// SetMeasureData replaces this and clears the previous instance first. While it is null,
        /// rotation, crop, revoke, clustering and ShowColor all return without doing anything.
        /// </summary>
        public MeasureData measureData;
        /// <summary>
        /// Refers to the same bitmap the picture control shows, so the next ShowImage call disposes
        /// it.
        /// </summary>
        public Bitmap originBmp;

        /// <summary>
        /// The result of the last ShowColor, which resets it to null before recomputing it.
        /// </summary>
        public PickData pickedData;

        /// <summary>
        /// Kept in the text box in track bar units, while the tools receive a tenth of it, so 20
        /// here becomes a wand tolerance of 2.0. Unparsable text reads as 0.
        /// </summary>
        public float MagicTolerance
        {
            get => float.TryParse(txtMagicValue.Text, out float tol) ? tol : 0;
            set
            {
                // Writing the text raises txtMagicValue_TextChanged, which already moves the bar
                // and reruns ShowColor before the next line runs.
                txtMagicValue.Text = value.ToString();
                trackBarMagic.Value = (int) value;
            }
        }

        /// <summary>
        /// Like the other size properties below, writing it raises the box's TextChanged handler.
        /// For the selection sizes that handler reruns ShowColor, and for the crop sizes it resizes
        /// the crop tool.
        /// </summary>
        private int RectSelectWidth
        {
            get => int.TryParse(txtRectSelectX.Text, out int width) ? width : 0;
            set { txtRectSelectX.Text = value.ToString(); }
        }

        private int RectSelectHeight
        {
            get => int.TryParse(txtRectSelectY.Text, out int height) ? height : 0;
            set { txtRectSelectY.Text = value.ToString(); }
        }

        private int CropWidth
        {
            get => int.TryParse(txtCropWidth.Text, out int width) ? width : 0;
            set { txtCropWidth.Text = value.ToString(); }
        }

        private int CropHeight
        {
            get => int.TryParse(txtCropHeight.Text, out int height) ? height : 0;
            set { txtCropHeight.Text = value.ToString(); }
        }

        private int EllipseWidth
        {
            get => int.TryParse(txtEllipseWidth.Text, out int width) ? width : 0;
            set { txtEllipseWidth.Text = value.ToString(); }
        }

        private int EllipseHeight
        {
            get => int.TryParse(txtEllipseHeight.Text, out int height) ? height : 0;
            set { txtEllipseHeight.Text = value.ToString(); }
        }

        private int GridWidth
        {
            get => int.TryParse(txtGridWidth.Text, out int width) ? width : 0;
            set { txtGridWidth.Text = value.ToString(); }
        }

        private int GridHeight
        {
            get => int.TryParse(txtGridHeight.Text, out int height) ? height : 0;
            set { txtGridHeight.Text = value.ToString(); }
        }

        /// <summary>
        /// The new image is assigned before the old one is disposed, so the control never holds a
        /// disposed bitmap. Passing null blanks the view and disposes whatever was shown.
        /// </summary>
        public void ShowImage(Bitmap newBmp)
        {
            var oldBmp = pictureControl.Image;
            pictureControl.Image = newBmp;
            originBmp = newBmp;
            if (oldBmp == null)
                return;
            oldBmp.Dispose();
        }


        /// <summary>
        /// The camera is shared through GlobalData, so every FormMeasureImage sees the same
        /// instance. A null camera makes ChangeInvoke a no-op and makes StartMeasure report a
        /// not-connected message.
        /// </summary>
        private BaseCamera baseCamera
        {
            get => GlobalData.baseCamera;
            set => GlobalData.baseCamera = value;
        }

        public FormMeasureImage()
        {
            // The controls must exist before InitData subscribes to their events and before
            // ChangeInvoke can touch timer1.
            InitializeComponent();

            InitData();
            ChangeInvoke();
        }

        /// <summary>
        /// The camera callbacks are replaced by assignment, not added with +=, so only the form
        /// that called this most recently receives them. The same form is also published as
        /// GlobalData.formUI.
        /// </summary>
        public void ChangeInvoke()
        {
            if (baseCamera == null)
                return;
            GlobalData.formUI = this;

            baseCamera.GrabDivData = OnGrabMeasureData;
            baseCamera.MeaureCompleted = OnMeasureCompleted;

            baseCamera.GrabStarted = (o, e) =>
            {
                // The chunk counter restarts for each grab so that the progress value counts only
                // the current run.
                grabedNum = 0;
                // BeginInvoke needs a window handle, so a form that has not been shown yet skips
                // starting the timer.
                if (!IsHandleCreated)
                    return;
                BeginInvoke(new Action(() =>
                {
                    // At 50 ms the image is redrawn at most about 20 times a second, however fast
                    // chunks arrive.
                    timer1.Interval = 50;
                    timer1.Start();
                }));
            };

            baseCamera.GrabShortData = (byte[] o, float[][] e, float[] e2) =>
            {
                // Only a flag and a counter are touched here. The redraw is deferred to
                // timer1_Tick, so many chunks between two ticks cost a single refresh.
                refreshControl = true;
                grabedNum++;
            };
        }

        private void InitData()
        {
            pictureControl.PictureMouseUp += pictureOrigin_MouseUp;
            // Mirrors the zoom into the text box as a percentage with one decimal, so 1.2345 shows
            // as "123.5%". It also forwards the zoom to the child view.
            pictureControl.ZoomChanged += m =>
            {
                pictureControl.Zoom = m;
                txtZoom.Text = $"{Math.Round(m * 100, 1)}%";
                if (ChildForm != null) ChildForm.pictureControl.Zoom = m;
            };
            pictureControl.PictureHScrollChanged += OnPictureBox3_HScroll;
            pictureControl.PictureVScrollChanged += OnPictureBox3_VScroll;


            // Closing a polygon immediately recomputes the picked colour for the new region.
            pictureControl.polygonTool.PolygonSelected = () => { ShowColor(); };

            toolTip1.SetToolTip(btnMoveTool, "移动");
            toolTip1.SetToolTip(btnMagicTool, "连续区域选择");
            toolTip1.SetToolTip(btnRectSelect, "矩形框选择");
            toolTip1.SetToolTip(btnPolygon, "多边形选择");
            toolTip1.SetToolTip(btnCrop, "裁剪");
            toolTip1.SetToolTip(btnEllipse, "椭圆选择");
            toolTip1.SetToolTip(btnGridSelect, "网格选择");
            toolTip1.SetToolTip(btnOpen, "打开文件");
            toolTip1.SetToolTip(btnAdd, "添加当前选择的颜色");
            toolTip1.SetToolTip(btnOK, "确定裁剪");
            toolTip1.SetToolTip(btnCancel, "撤销");
            toolTip1.SetToolTip(btnCluster, "分色");
            toolTip1.SetToolTip(btnCustomZoom, "自适应图像大小");
            // Field initializers run before the constructor, so toolVisible is still true here and
            // the tooltip gets its first text.
            toolTip1.SetToolTip(btnPushpin, toolVisible ? "隐藏工具栏" : "显示工具栏");
        }

        /// <summary>
        /// Backing field for ChildForm. SetBackColor uses it directly so that the colour propagates
        /// down a chain of child forms.
        /// </summary>
        private FormMeasureImage childForm;

        /// <summary>
        /// Assigning a child first recomputes this form's selection and then copies the pick, tool,
        /// zoom, both scroll offsets and the background colour to it. Assigning null only detaches
        /// the child.
        /// </summary>
        public FormMeasureImage ChildForm
        {
            get => childForm;

            set
            {
                childForm = value;
                if (childForm != null)
                {
                    // Runs before SelectData so that the child receives a pickedData computed from
                    // the current geometry rather than a stale one.
                    ShowColor();
                    childForm.SelectData(pickedData);
                    childForm.SelectTool(pictureControl.pictureTool);
                    childForm.pictureControl.Zoom = pictureControl.Zoom;
                    childForm.pictureControl.hScrollValue = pictureControl.hScrollValue;
                    childForm.pictureControl.vScrollValue = pictureControl.vScrollValue;
                    childForm.SetBackColor(colorPickEdit1.Color.ToArgb());
                }
            }
        }


        /// <summary>
        /// Copies the control's current offset rather than the event value, so both views end on
        /// the same scroll position.
        /// </summary>
        private void OnPictureBox3_HScroll(object sender, ScrollEventArgs e)
        {
            if (ChildForm != null)
                ChildForm.pictureControl.hScrollValue = pictureControl.hScrollValue;
        }

        private void OnPictureBox3_VScroll(object sender, ScrollEventArgs e)
        {
            if (ChildForm != null)
                ChildForm.pictureControl.vScrollValue = pictureControl.vScrollValue;
        }

        public void StopMeasure()
        {
            //停止相机运动
            baseCamera?.StopCamera();
        }

        /// <summary>
        /// Returns an error text, or an empty string on success and also when the user declines a
        /// prompt. Exceptions are logged and their message is returned. The steps run in order:
        /// device checks, a reconnect if needed, serial checks, calibration reminders, data
        /// initialisation, and the camera run on a worker thread.
        /// </summary>
        public async Task<string> StartMeasure(MeasureType type, string fileName = null)
        {
            try
            {
                string msg;
                // A device type of 0 returns the same not-connected message as a missing camera
                // object.
                if (MVCamera.GetDeviceType() == 0)
                    return MultiLanguage.ToMultiLanguage("相机未连接");
                if (baseCamera == null)
                    return MultiLanguage.ToMultiLanguage("相机未连接");
                msg = string.Empty;
                // A reconnect happens if any of the camera, the LED or the Modbus link is down.
                // Any message from ConnectDevice aborts the run.
                if (!baseCamera.IsCameraConnect || !baseCamera.IsLEDConnect || !ModbusHelper.IsConnected)
                {
                    msg = await baseCamera.ConnectDevice();
                    if (!string.IsNullOrEmpty(msg))
                        return msg;
                }


                // This only applies when LED control is enabled and the flag equals 0x56. Because
                // of the else-if, the calibration number is compared only when the serials already
                // match, so at most one question is shown.
                if (GlobalData.defaultSetting.ledControl && baseCamera.lEDControl.deviceInfo.Flag == 0x56)
                {
                    // The device fields are byte arrays decoded with the default encoding and
                    // stripped of NUL padding before they are compared with the configured
                    // strings.
                    if (Encoding.Default.GetString(baseCamera.lEDControl.deviceInfo.InstrumentSerial)
                            .Trim(new char[] { '\0' }) != GlobalData.defaultSetting.InstrumentSerial)
                    {
                        if (MessageBox.Show(ExFun.ToLanguage("key_the_serial_number_whith_configuration_different"), "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return string.Empty;
                    }
                    else if (Encoding.Default.GetString(baseCamera.lEDControl.deviceInfo.OriginalNum)
                                 .Trim(new char[] { '\0' }) != GlobalData.defaultSetting.OriginalNum)
                    {
                        if (MessageBox.Show(ExFun.ToLanguage("key_this_calibration_number_whith_configuration_different"),
                                "提示",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return string.Empty;
                    }
                }

                // Calibration runs skip the reminders. Otherwise the black check runs first, and
                // accepting it turns the run into a black calibration, which then skips the white
                // check at 1312.
                if (type != MeasureType.BlackCalibrate && type != MeasureType.WhiteCalibrate)
                {
                    TimeSpan timeSpan;
                    // SCI mode and the other mode keep separate last-calibration times, so each
                    // mode comes due independently.
                    if (GlobalData.userData.testMode == EnumTestMode.SCI)
                        timeSpan = DateTime.Now.Subtract(GlobalData.userData.LastBlackTime);
                    else
                        timeSpan = DateTime.Now.Subtract(GlobalData.userData.LastBlackTime_SCE);
                    // Elapsed milliseconds are compared with BlackTime. For example, BlackTime
                    // 3,600,000 and a last black calibration two hours ago gives 7,200,000 ≥
                    // 3,600,000, so the prompt appears.
                    var temp = timeSpan.TotalMilliseconds >= GlobalData.userData.BlackTime;
                    // Declining the first question just carries on measuring. Accepting it and
                    // then declining the placement question cancels the whole call.
                    if (temp)
                        if (MessageBox.Show("黑校准时间已到，是否先黑校准？", "提示", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (MessageBox.Show("请将黑校准盒放在测量口\r\n点击是开始黑校准", "提示", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                type = MeasureType.BlackCalibrate;
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }

                    if (type != MeasureType.BlackCalibrate && type != MeasureType.WhiteCalibrate)
                    {
                        if (GlobalData.userData.testMode == EnumTestMode.SCI)
                            timeSpan = DateTime.Now.Subtract(GlobalData.userData.LastWhiteTime);
                        else
                            timeSpan = DateTime.Now.Subtract(GlobalData.userData.LastWhiteTime_SCE);
                        temp = timeSpan.TotalMilliseconds >= GlobalData.userData.WhiteTime;
                        if (temp)
                            if (MessageBox.Show("白校准时间已到，是否先白校准？", "提示", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (MessageBox.Show("请将白校准板放在测量口\r\n点击是开始白校准", "提示", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    type = MeasureType.WhiteCalibrate;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            }
                    }
                }

                MeasureType = type;
                MeasureData measureData = null;
                Bitmap newBmp = null;

                // The camera builds a fresh MeasureData and bitmap for the chosen type. The local
                // variable shadows the field until SetMeasureData installs it.
                msg = this.baseCamera.InitMeasureData(MeasureType, out measureData, out newBmp);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
                // Reassigns the camera callbacks to this form right before the run starts.
                ChangeInvoke();
                // Only measurement runs become the form's current data, and the file name is set
                // first so the name label shows it. Calibration results are not displayed here.
                if (type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
                {
                    measureData.fileName = fileName;
                    SetMeasureData(measureData, newBmp);
                }

                // The camera run happens on the thread pool so the UI thread stays free to process
                // the timer ticks and BeginInvoke calls that the callbacks queue.
                msg = await Task.Run(() => baseCamera.StartMeasure());

                // In HighQuality mode, a measurement that produced no data is cleared instead of being
                // left as an empty image.
                if (GlobalData.userData.testSpeed == EnumTestSpeed.HighQuality)
                {
                    if (type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
                    {
                        // This checks the same object that SetMeasureData installed. Clearing it
                        // also disposes the displayed bitmap through ShowImage(null).
                        if (measureData.TestDataDiv.Count == 0)
                        {
                            SetMeasureData(null, null);
                        }
                    }
                }

                return msg;
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(e.Message, e);
                return e.Message;
            }
        }


        // 分次返回的测量数据
        public void OnGrabMeasureData(float[][] data)
        {
        }

        /// <summary>
        /// Chunks received since the last GrabStarted, shown as the progress value.
        /// </summary>
        private int grabedNum;

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread. The redraw is still queued through
        /// BeginInvoke, and the flag is cleared only after the refresh has run.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!refreshControl)
                return;

            BeginInvoke(new Action(() =>
            {
                GlobalData.formProgress.ProgressValue = grabedNum;
                pictureControl.RefreshImage();
                refreshControl = false;
            }));
        }

        /// <summary>
        /// Set from GrabShortData and cleared by the queued refresh in timer1_Tick.
        /// </summary>
        private bool refreshControl;

        // 测量完成
        public void OnMeasureCompleted()
        {
            // The camera bitmap is cloned before anything is queued, so the form owns an
            // independent copy that a later ShowImage can dispose. The ImageChanged event receives
            // the measureData field, which StartMeasure replaces only for Measure and
            // VerifyMeasure runs.
            var newbmp = (Bitmap) baseCamera.bitmap.Clone();

            BeginInvoke(new Action(() =>
            {
                // Stopping the timer first prevents a late tick from redrawing after the final
                // image is set.
                timer1.Stop();
                ShowImage(newbmp);

                ImageChanged?.Invoke(measureData, newbmp);
            }));
        }


        private void trackBarMagic_Scroll(object sender, EventArgs e)
        {
            // This goes through the property, so the text box and the selection follow the bar.
            MagicTolerance = trackBarMagic.Value;
        }

        /// <summary>
        /// Each of these size boxes reruns ShowColor, which copies the typed size into its tool and
        /// recomputes the pick.
        /// </summary>
        private void txtRectSelectX_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void txtRectSelectY_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void txtGridWidth_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void txtGridHeight_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void txtEllipseWidth_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void txtEllipseHeight_TextChanged(object sender, EventArgs e)
        {
            ShowColor();
        }

        /// <summary>
        /// Each tool button only calls SelectTool, which handles highlighting, the options page,
        /// tool sizes and mirroring to the child.
        /// </summary>
        private void btnMoveTool_Click_1(object sender, EventArgs e)
        {
            SelectTool(PictureTool.Move);
        }

        private void btnMagicTool_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.MagicWand);
        }

        private void btnRectSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.RectangleSelect);
        }

        private void btnPolygon_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.PolygonSelection);
        }


        private void btnCrop_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.Crop);
        }

        private void btnEllipse_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.EllipseSelect);
        }

        private void btnGridSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.GridSelect);
        }

        /// <summary>
        /// After a drag, the tool's actual size is copied back into the text boxes, and ShowColor
        /// then runs once with the final geometry.
        /// </summary>
        private void pictureOrigin_MouseUp(object sender, MouseEventArgs e)
        {
            if (pictureControl.PictureTool == PictureTool.Crop)
            {
                // Writing the crop boxes raises their handlers, which only write the same width
                // and height back into cropTool, so they can stay attached. The child also
                // receives the crop position and then redraws.
                CropWidth = pictureControl.cropTool.Width;
                CropHeight = pictureControl.cropTool.Height;
                if (ChildForm != null)
                {
                    ChildForm.CropWidth = CropWidth;
                    ChildForm.CropHeight = CropHeight;
                    ChildForm.pictureControl.cropTool.X = pictureControl.cropTool.X;
                    ChildForm.pictureControl.cropTool.Y = pictureControl.cropTool.Y;
                    ChildForm.pictureControl.RefreshImage();
                }
            }
            else if (pictureControl.PictureTool == PictureTool.EllipseSelect)
            {
                txtEllipseWidth.TextChanged -= txtEllipseWidth_TextChanged;
                txtEllipseHeight.TextChanged -= txtEllipseHeight_TextChanged;
                EllipseWidth = pictureControl.ellipseTool.Width;
                EllipseHeight = pictureControl.ellipseTool.Height;
                txtEllipseWidth.TextChanged += txtEllipseWidth_TextChanged;
                txtEllipseHeight.TextChanged += txtEllipseHeight_TextChanged;
            }
            else if (pictureControl.PictureTool == PictureTool.RectangleSelect)
            {
                txtRectSelectX.TextChanged -= txtRectSelectX_TextChanged;
                txtRectSelectY.TextChanged -= txtRectSelectY_TextChanged;
                RectSelectWidth = pictureControl.rectSelectTool.Width;
                RectSelectHeight = pictureControl.rectSelectTool.Height;
                txtRectSelectX.TextChanged += txtRectSelectX_TextChanged;
                txtRectSelectY.TextChanged += txtRectSelectY_TextChanged;
            }

            ShowColor();
        }

        /// <summary>
        /// A typed number outside 0 to 100 moves the track bar to its nearest end before ShowColor
        /// runs.
        /// </summary>
        private void txtMagicValue_TextChanged(object sender, EventArgs e)
        {
            // Clamping keeps the track bar inside 0 to 100 while the text keeps the typed value.
            // Typing 150 moves the bar to 100, but ShowColor still uses 15 as the wand tolerance.
            trackBarMagic.Value = (int) Math.Max(trackBarMagic.Minimum, Math.Min(trackBarMagic.Maximum, MagicTolerance));
            ShowColor();
        }

        private void txtCropWidth_TextChanged(object sender, EventArgs e)
        {
            // The crop box size follows the text immediately, and a value that does not parse
            // makes it 0.
            pictureControl.cropTool.Width = CropWidth;
            pictureControl.RefreshImage();
        }

        private void txtCropHeight_TextChanged(object sender, EventArgs e)
        {
            pictureControl.cropTool.Height = CropHeight;
            pictureControl.RefreshImage();
        }


        private void nudRotation_ValueChanged(object sender, EventArgs e)
        {
            // Without data, the track bar does not follow either, because the whole handler
            // returns.
            if (measureData == null) return;
            try
            {
                // The bar gets the value truncated to whole degrees, so 12.7 shows as 12. Setting
                // Value from code does not raise Scroll, so the two controls do not loop.
                tackBarRotateStd.Value = (int) nudRotation.Value;
                // The rotation is applied by measureData to its own state, and the returned bitmap
                // replaces the shown one.
                var msg = measureData.RotateImage((double) nudRotation.Value, out var newBmp);
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                    return;
                }

                ShowImage(newBmp);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void tackBarRotateStd_Scroll(object sender, EventArgs e)
        {
            // Assigning the same value again raises no ValueChanged, so rotation runs only when
            // the bar really changes the angle.
            nudRotation.Value = tackBarRotateStd.Value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (measureData == null) return;
            // The crop uses the tool's on-image position together with the typed size. The view
            // changes only when the crop reports success.
            if (measureData.CropMeasureData(pictureControl.cropTool.X,
                pictureControl.cropTool.Y,
                CropWidth, CropHeight,
                out var newBmp))
                ShowImage(newBmp);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (measureData == null) return;
            // The rotation is reset first. When it was not zero, ValueChanged rotates to 0 before
            // RevokeMeasureData restores the data, and that restored image is what stays on
            // screen.
            nudRotation.Value = 0;
            measureData.RevokeMeasureData(out var newBmp);
            ShowImage(newBmp);
        }

        public void btnAdd_Click(object sender, EventArgs e)
        {
            // The pick is recomputed first, so subscribers get the selection as it is on screen
            // now.
            ShowColor();
            if (pickedData != null)
                SelectedData?.Invoke(pickedData);
        }


        public void Clear()
        {

            // The old data is cleared before the reference is dropped, and the picture control
            // loses its reference too. ShowImage(null) then disposes the shown bitmap.
            measureData?.Clear();
            measureData = null;
            pictureControl.measureData = null;
            ShowImage(null);
            lblColor.BackColor = Color.Black;
            lbl_Lab.Text = @"L:
a:
b:";
            // With measureData now null, ImageName is null and the label becomes empty.
            lblName.Text = ImageName;
        }

        // 这张图的名称
        public string FileName
        {
            get => measureData?.fileName;
            set
            {
                // Without loaded data the assignment is ignored, and the label is left unchanged.
                if(measureData!=null)
                {
                    measureData.fileName = value;
                    lblName.Text = Path.GetFileNameWithoutExtension(value);
                }
                
            }
        }

        /// <summary>
        /// This is null when there is no data or no file name.
        /// </summary>
        public string ImageName => Path.GetFileNameWithoutExtension(measureData?.fileName);

        /// <summary>
        /// The previous data is cleared before the new data is installed.
        /// </summary>
        public void SetMeasureData(MeasureData measureData, Bitmap newBmp)
        {
            this.measureData?.Clear();
            this.measureData = measureData;
            lblName.Text = ImageName;
            pictureControl.measureData = measureData;

            // The field is set before the rotation value, so the ValueChanged handler acts on the
            // new data and restores its stored angle. No event fires if the angle is unchanged.
            if (measureData != null) nudRotation.Value = (decimal) measureData.Degree;

            ShowImage(newBmp);
        }

        /// <summary>
        /// The optional OpeningJob hook can veto the open, and a null hook means open without
        /// asking. Errors from OpenJob are shown in a message box.
        /// </summary>
        private async void btnOpen_Click(object sender, EventArgs e) //插入图片
        {
            var openDlg = new OpenFileDialog();
            openDlg.Filter = GlobalData.FileNameFilters;

            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                var res = OpeningJob == null || (await OpeningJob(openDlg.FileName));
                if (!res)
                    return;
                var msg = await OpenJob(openDlg.FileName);

                if (!string.IsNullOrEmpty(msg))
                    MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// This is awaited with the chosen path before loading, and a false result cancels the
        /// open.
        /// </summary>
        public Func<string, Task<bool>> OpeningJob;
        private Task<string> task;

        /// <summary>
        /// This counts only while the load task's status is Running. OpenJob uses it to ignore a
        /// second request.
        /// </summary>
        public bool isOpeningJob => task != null && task.Status == TaskStatus.Running;

        //相关属性全部根据GlobalData.userData统一设置
        public string RefreshJob()
        {
            // Rebuilds the shown bitmap from the current data and reapplies the background colour
            // from the user settings. With no data, a null image replaces and disposes the current
            // one.
            Bitmap newBmp = null;

            if (measureData != null)
            {
                var msg = measureData.OpenMeasureData(out newBmp);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            var color = Color.FromArgb(GlobalData.userData.BackColor);
            colorPickEdit1.Color = color;
            pictureControl.pictureBrush = new SolidBrush(color);
            ShowImage(newBmp);
            return string.Empty;
        }

        public async Task<string> OpenJob(string fileName)
        {
            // A busy load returns an empty string, so the caller shows no error for the ignored
            // request.
            if (isOpeningJob)
                return "";

            if (!File.Exists(fileName))
                return ExFun.ToLanguage("key_file_does_not_exist");

            MeasureData measureData = null;
            Bitmap newBmp = null;

            // The file is parsed on the thread pool, and the form is updated only after the await,
            // back on the caller's context.
            task = Task.Run(() => MeasureData.OpenJob(fileName, out measureData, out newBmp));
            var res = await task;
            if (!string.IsNullOrEmpty(res))
                return res;

            // The data is installed before ImageChanged is raised, so subscribers see the loaded
            // state.
            SetMeasureData(measureData, newBmp);
            ImageChanged?.Invoke(measureData, newBmp);
            return string.Empty;
        }

        private void btnSaveJob_Click(object sender, EventArgs e)
        {
            GlobalData.SaveJob(measureData);
        }

        public bool EllipseFixed
        {
            get => chxFixedEllipseSize.Checked;
            // Writing Checked raises CheckedChanged, which updates the tool and passes the flag on
            // to this form's own child.
            set => chxFixedEllipseSize.Checked = value;
        }

        public bool RectangleFixed
        {
            get => chxfixedRectangleSize.Checked;
            set => chxfixedRectangleSize.Checked = value;
        }

        private void chxFixedEllipseSize_CheckedChanged(object sender, EventArgs e)
        {
            // The flag goes straight to the tool, so the next drag uses it without reselecting the
            // tool.
            pictureControl.ellipseTool.fixedSize = chxFixedEllipseSize.Checked;
            if (ChildForm != null)
                ChildForm.EllipseFixed = chxFixedEllipseSize.Checked;
        }

        private void chxRectangle_CheckedChanged(object sender, EventArgs e)
        {
            pictureControl.rectSelectTool.fixedSize = chxfixedRectangleSize.Checked;
            if (ChildForm != null)
                ChildForm.RectangleFixed = chxfixedRectangleSize.Checked;
        }

        /// <summary>
        /// None is treated as Move. The active button gets a 2-pixel border and the others get
        /// none. The options page indexes follow the designer's page order: 0 wand, 1 rectangle, 2
        /// crop, 3 ellipse, 4 grid, 5 move, 6 polygon. The typed sizes are pushed into the chosen
        /// tool before the child is switched and the view redrawn.
        /// </summary>
        private void SelectTool(PictureTool tool)
        {
            if (tool == PictureTool.None)
                tool = PictureTool.Move;
            pictureControl.PictureTool = tool;
            btnMoveTool.FlatAppearance.BorderSize = tool == PictureTool.Move ? 2 : 0;
            btnMagicTool.FlatAppearance.BorderSize = tool == PictureTool.MagicWand ? 2 : 0;
            btnRectSelect.FlatAppearance.BorderSize = tool == PictureTool.RectangleSelect ? 2 : 0;
            btnPolygon.FlatAppearance.BorderSize = tool == PictureTool.PolygonSelection ? 2 : 0;
            btnCrop.FlatAppearance.BorderSize = tool == PictureTool.Crop ? 2 : 0;
            btnEllipse.FlatAppearance.BorderSize = tool == PictureTool.EllipseSelect ? 2 : 0;
            btnGridSelect.FlatAppearance.BorderSize = tool == PictureTool.GridSelect ? 2 : 0;
            if (tool == PictureTool.Move)
            {
                navigationFrame1.SelectedPageIndex = 5;
            }
            else if (tool == PictureTool.PolygonSelection)
            {
                navigationFrame1.SelectedPageIndex = 6;
            }
            else if (tool == PictureTool.MagicWand)
            {
                navigationFrame1.SelectedPageIndex = 0;
                // The tool works in tenths of the box value, so 20 becomes 2.0.
                pictureControl.magicWandTool.magicWandTol = MagicTolerance / 10f;
            }
            else if (tool == PictureTool.RectangleSelect)
            {
                navigationFrame1.SelectedPageIndex = 1;
                pictureControl.rectSelectTool.Width = RectSelectWidth;
                pictureControl.rectSelectTool.Height = RectSelectHeight;
                pictureControl.rectSelectTool.fixedSize = chxfixedRectangleSize.Checked;
            }
            else if (tool == PictureTool.Crop)
            {
                navigationFrame1.SelectedPageIndex = 2;
                pictureControl.cropTool.Width = CropWidth;
                pictureControl.cropTool.Height = CropHeight;
            }
            else if (tool == PictureTool.EllipseSelect)
            {
                navigationFrame1.SelectedPageIndex = 3;
                pictureControl.ellipseTool.Width = EllipseWidth;
                pictureControl.ellipseTool.Height = EllipseHeight;
                pictureControl.ellipseTool.fixedSize = chxFixedEllipseSize.Checked;
            }
            else if (tool == PictureTool.GridSelect)
            {
                navigationFrame1.SelectedPageIndex = 4;
                pictureControl.gridSelectTool.gridWidth = GridWidth;
                pictureControl.gridSelectTool.gridHeight = GridHeight;
            }

            // Children repeat this whole method, so a chain of forms all switch tools.
            ChildForm?.SelectTool(tool);


            pictureControl.RefreshImage();
        }

        /// <summary>
        /// Recomputes every saved colour entry from its stored geometry against the current data
        /// and updates each entry in place. It returns null with no data, the first error message
        /// it meets, or an empty string on success.
        /// </summary>
        public string GetManualClosedData()
        {
            if (measureData == null)
                return null;
            for (var i = 0; i < measureData.colorList.Count; i++)
            {
                var pd = measureData.colorList[i];
                PickData pickDataRef = null;
                var msg = string.Empty;
                // Entries whose tool is not handled here get no region, so they keep their
                // previous values.
                if (pd.pictureTool == PictureTool.RectangleSelect)
                    msg = measureData.GetSelectData(
                        pictureControl.rectSelectTool.GetSelectPoints(pd.x, pd.y, pd.Width, pd.Height), out pickDataRef);
                else if (pd.pictureTool == PictureTool.MagicWand)
                    msg = measureData.GetClosedColorData(pd.x, pd.y, pd.magicWandTol, out pickDataRef);
                else if (pd.pictureTool == PictureTool.PolygonSelection)
                    msg = measureData.GetSelectData(
                        pictureControl.polygonTool.GetSelectPoints(pd.polygonPath), out pickDataRef);
                else if (pd.pictureTool == PictureTool.EllipseSelect)
                    msg = measureData.GetSelectData(
                        pictureControl.ellipseTool.GetSelectPoints(pd.x, pd.y, pd.Width, pd.Height), out pickDataRef);
                else if (pd.pictureTool == PictureTool.GridSelect)
                    msg = measureData.GetSelectData(
                        pictureControl.gridSelectTool.GetSelectPoints(pd.x, pd.y, pd.Width, pd.Height),
                        out pickDataRef);


                if (!string.IsNullOrEmpty(msg))
                    return msg;
                //颜色简化
                if (pickDataRef != null)
                {
                    // The colour is simplified by matching the region's L, a and b against the
                    // data within the user's manual tolerance.
                    msg = measureData.GetClosedColorData(
                        pickDataRef.dataL, pickDataRef.dataa, pickDataRef.datab,
                        GlobalData.userData.ManualTolerance,
                        out pickDataRef);
                    if (!string.IsNullOrEmpty(msg))
                        return msg;
                    if (pickDataRef == null)
                    {
                        // When nothing matches, the entry gets a zero ratio but still records the
                        // tolerance that was tried.
                        pd.radio = 0;
                        pd.tolerance = GlobalData.userData.ManualTolerance;
                    }
                    else
                    {
                        //修正颜色
                        pd.dataRef = pickDataRef.dataRef;
                        // The matched reference data is copied first, and RefreshColor then
                        // recomputes the entry's colour from it.
                        pd.RefreshColor(4, 10);
                        pd.radio = pickDataRef.radio;
                        pd.tolerance = GlobalData.userData.ManualTolerance;
                    }

                    pd.ImageId = measureData.uid;
                    pd.ImageName = Path.GetFileNameWithoutExtension(measureData.fileName);
                }
            }

            return string.Empty;
        }

        // 获取选择框的坐标集
        public PointF[] GetSelectPoints()
        {
            // The points come from the active tool's current geometry. The result is null when
            // nothing is picked or when the tool has no point set, as with move, wand and crop.
            if (pickedData == null)
                return null;
            if (pictureControl.PictureTool == PictureTool.RectangleSelect)
                return pictureControl.rectSelectTool.GetSelectPoints();
            if (pictureControl.PictureTool == PictureTool.PolygonSelection)
                return pictureControl.polygonTool.GetSelectPoints();
            if (pictureControl.PictureTool == PictureTool.EllipseSelect)
                return pictureControl.ellipseTool.GetSelectPoints();
            if (pictureControl.PictureTool == PictureTool.GridSelect)
                return pictureControl.gridSelectTool.GetSelectPoints();
            return null;
        }

        /// <summary>
        /// This is the central recompute. For the active tool it copies the typed sizes into the
        /// tool, redraws, and asks measureData for the region's data. It then stamps the geometry
        /// that SelectData and GetManualClosedData replay, updates the swatch and the Lab text, and
        /// forwards the result to the child.
        /// </summary>
        public PickData ShowColor()
        {
            pickedData = null;
            if (measureData == null)
                return null;

            var msg = string.Empty;
            if (pictureControl.PictureTool == PictureTool.RectangleSelect)
            {
                pictureControl.rectSelectTool.Width = RectSelectWidth;
                pictureControl.rectSelectTool.Height = RectSelectHeight;
                pictureControl.RefreshImage();
                // Points are taken after the resize, so the query covers the box that was just
                // drawn.
                msg = measureData.GetSelectData(pictureControl.rectSelectTool.GetSelectPoints(), out pickedData);
                if (pickedData != null)
                {
                    pickedData.pictureTool = PictureTool.RectangleSelect;
                    pickedData.x = pictureControl.rectSelectTool.X;
                    pickedData.y = pictureControl.rectSelectTool.Y;
                    pickedData.Width = RectSelectWidth;
                    pickedData.Height = RectSelectHeight;
                }
            }
            else if (pictureControl.PictureTool == PictureTool.MagicWand)
            {
                pictureControl.magicWandTool.magicWandTol = MagicTolerance / 10f;
                pictureControl.RefreshImage();
                msg = measureData.GetClosedColorData(pictureControl.magicWandTool.X, pictureControl.magicWandTool.Y,
                    MagicTolerance / 10f, out pickedData);
            }
            else if (pictureControl.PictureTool == PictureTool.PolygonSelection)
            {
                msg = measureData.GetSelectData(pictureControl.polygonTool.GetSelectPoints(), out pickedData);
                if (pickedData != null)
                {
                    // The path is stored so that SelectData can rebuild the same polygon later.
                    pickedData.polygonPath = pictureControl.polygonTool.GetPolygonPath();
                    pickedData.pictureTool = PictureTool.PolygonSelection;
                }
            }
            else if (pictureControl.PictureTool == PictureTool.EllipseSelect)
            {
                pictureControl.ellipseTool.Width = EllipseWidth;
                pictureControl.ellipseTool.Height = EllipseHeight;
                pictureControl.RefreshImage();
                msg = measureData.GetSelectData(pictureControl.ellipseTool.GetSelectPoints(), out pickedData);
                if (pickedData != null)
                {
                    pickedData.pictureTool = PictureTool.EllipseSelect;
                    pickedData.x = pictureControl.ellipseTool.X;
                    pickedData.y = pictureControl.ellipseTool.Y;
                    pickedData.Width = EllipseWidth;
                    pickedData.Height = EllipseHeight;
                }
            }
            else if (pictureControl.PictureTool == PictureTool.GridSelect)
            {
                // Empty or zero text reads as 0. The method then returns before querying, and it
                // also leaves the label and the child untouched.
                if (GridWidth == 0 || GridHeight == 0)
                    return null;
                pictureControl.gridSelectTool.gridWidth = GridWidth;
                pictureControl.gridSelectTool.gridHeight = GridHeight;
                pictureControl.RefreshImage();
                msg = measureData.GetSelectData(pictureControl.gridSelectTool.GetSelectPoints(), out pickedData);
                if (pickedData != null)
                {
                    pickedData.pictureTool = PictureTool.GridSelect;
                    pickedData.x = pictureControl.gridSelectTool.X;
                    pickedData.y = pictureControl.gridSelectTool.Y;
                    pickedData.Width = pictureControl.gridSelectTool.gridWidth;
                    pickedData.Height = pictureControl.gridSelectTool.gridHeight;
                }
            }

            // On error the message is shown and nothing is forwarded, even though pickedData may
            // already be set.
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                return null;
            }

            if (pickedData != null)
            {
                // The pick is tagged with the image it came from, which GetManualClosedData also
                // does for saved entries.
                pickedData.ImageId = this.measureData.uid;
                pickedData.ImageName = Path.GetFileNameWithoutExtension(measureData.fileName);
                lblColor.BackColor = pickedData.ColorValue;
                lbl_Lab.Text =
                    $@"L:{pickedData.dataL}
a:{pickedData.dataa}
b:{pickedData.datab}";
            }
            else
            {
                lblColor.BackColor = Color.Black;
                lbl_Lab.Text = @"L:
a:
b:";
            }

            ChildForm?.SelectData(pickedData);
            return pickedData;
        }


        private void btnCluster_Click(object sender, EventArgs e)
        {
            if (measureData == null) return;
            // The dialog is modal and receives the current data, the displayed bitmap and the
            // ClusterData callback.
            var frm = new FormAutoSeparation(measureData, originBmp, ClusterData);
            frm.ShowDialog();
        }


        /// <summary>
        /// Restores a saved pick: it switches tools, writes the saved size and position, then
        /// recomputes. Size writes already trigger ShowColor through TextChanged before X and Y are
        /// set, so the final call at 2011 is the one that uses the complete geometry.
        /// </summary>
        public void SelectData(IPickInfo pickInfo)
        {
            if (pickInfo == null)
                return;
            var tool = (PictureTool) pickInfo.PictureTool;
            SelectTool(tool);
            if (tool == PictureTool.RectangleSelect)
            {
                RectSelectWidth = pickInfo.Width;
                RectSelectHeight = pickInfo.Height;
                pictureControl.rectSelectTool.X = pickInfo.X;
                pictureControl.rectSelectTool.Y = pickInfo.Y;
            }
            else if (tool == PictureTool.MagicWand)
            {
                // This undoes the division by 10 in SelectTool, so a stored 2.0 becomes 20 in the
                // box.
                MagicTolerance = pickInfo.MagicWandTol * 10;
                pictureControl.magicWandTool.X = pickInfo.X;
                pictureControl.magicWandTool.Y = pickInfo.Y;
            }
            else if (tool == PictureTool.PolygonSelection)
            {
                pictureControl.polygonTool.AddPolygonPath(pickInfo.PolygonPath);
            }
            else if (tool == PictureTool.EllipseSelect)
            {
                EllipseWidth = pickInfo.Width;
                EllipseHeight = pickInfo.Height;
                pictureControl.ellipseTool.X = pickInfo.X;
                pictureControl.ellipseTool.Y = pickInfo.Y;
            }
            else if (tool == PictureTool.GridSelect)
            {
                GridWidth = pickInfo.Width;
                GridHeight = pickInfo.Height;
                pictureControl.gridSelectTool.X = pickInfo.X;
                pictureControl.gridSelectTool.Y = pickInfo.Y;
            }

            ShowColor();
        }


        /// <summary>
        /// A new brush is made for each call, and the colour is applied recursively down the child
        /// chain.
        /// </summary>
        public void SetBackColor(int rgb)
        {
            var color = Color.FromArgb(rgb);
            colorPickEdit1.Color = color;
            pictureControl.pictureBrush = new SolidBrush(color);
            pictureControl.RefreshImage();
            childForm?.SetBackColor(rgb);
        }

        //工具栏刷新显示
        public void ShowButton(bool visible, bool toolVisible)
        {
            // The visible flag covers the pushpin and the file and clustering buttons. The
            // toolVisible parameter, which shadows the field, covers the tool buttons, the options
            // frame and the colour readouts. When hidden, the frame moves to the pushpin's spot.
            if (!visible)
                navigationFrame1.Location = btnPushpin.Location;
            else
                navigationFrame1.Location = new Point(btnPushpin.Location.X + btnPushpin.Width + 5,
                    navigationFrame1.Location.Y);
            btnPushpin.Visible = visible;
            btnCluster.Visible = visible;
            btnOpen.Visible = visible;
            btnAdd.Visible = visible;
            btnCluster.Visible = visible;
            btnCrop.Visible = visible;

            btnMoveTool.Visible = toolVisible;
            btnMagicTool.Visible = toolVisible;
            btnGridSelect.Visible = toolVisible;
            btnEllipse.Visible = toolVisible;
            btnPolygon.Visible = toolVisible;
            btnRectSelect.Visible = toolVisible;
            navigationFrame1.Visible = toolVisible;
            lblColor.Visible = toolVisible;
            lbl_Lab.Visible = toolVisible;
        }

        private void btnCustomZoom_Click(object sender, EventArgs e)
        {
            // Zoom fitting is left to the picture control.
            pictureControl.AdaptiveImageSize();
        }

        private void txtZoom_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the zoom the same way as leaving the box.
            if (e.KeyCode == Keys.Return && txtZoom.Focused)
                txtZoom_Leave(null, null);
        }

        private void txtZoom_Leave(object sender, EventArgs e)
        {
            // The text is read as a percentage after trimming '%', so "150%" gives a zoom of 1.5.
            // Text that does not parse is left as typed, and the zoom stays unchanged.
            if (float.TryParse(txtZoom.Text.Trim('%'), out var zoom))
            {
                pictureControl.Zoom = zoom * 1f / 100;
                txtZoom.Text = $"{Math.Round(zoom, 1)}%";
            }
        }


        public bool ScroVisible
        {
            get => pictureControl.ScrolVisible;
            set => pictureControl.ScrolVisible = value;
        }

        public bool ShowGrid
        {
            get => pictureControl.ShowGrid;
            set
            {
                pictureControl.ShowGrid = value;
                pictureControl.RefreshImage();
            }
        }

        /// <summary>
        /// Every control in the tool strip is switched, including the zoom box and the colour
        /// picker, along with the options frame.
        /// </summary>
        public void ShowToolBar(bool type)
        {
            navigationFrame1.Visible = type;
            foreach (Control control in panel2.Controls)
            {
                control.Visible = type;
            }
        }

        /// <summary>
        /// Only the tooltip text reads this field, and ShowButton's parameter of the same name
        /// shadows it.
        /// </summary>
        private bool toolVisible = true;

        private void btnPushpin_Click(object sender, EventArgs e)
        {
        }

        private void FormMeasureImage_Load(object sender, EventArgs e)
        {
            // Clears the designer's placeholder name until data is loaded.
            lblName.Text = string.Empty;
            // Move is selected so the options frame shows page 5 instead of the designer's crop
            // page.
            SelectTool(PictureTool.Move);

            if (GlobalData.userData != null)
                SetBackColor(GlobalData.userData.BackColor);
        }

        private void colorPickEdit1_EditValueChanged(object sender, System.EventArgs e)
        {
            // The colour is stored in the user settings first, so RefreshJob and newly loaded
            // forms reuse it.
            var rgb = colorPickEdit1.Color.ToArgb();
            GlobalData.userData.BackColor = rgb;
            SetBackColor(rgb);
        }
    }
}
