/*
 * Links the main window's toolbar, radio buttons and dialogs to the shared settings in GlobalData
 * and to the loaded spectral data in hdr. Opening a file reads it on a worker thread and then sets
 * the preview image and the pixel or reflectance mode. Imports and dialogs write defaultSetting or
 * userData and save them under GlobalData.fileName. Property changes from FormConfig and from
 * local controls all go through OnPropertyChanged, which refreshes the image, the wave indices or
 * the camera wiring. The region list, the preview's selection rectangles and the curve view are
 * kept in step.
 */
using LorvaTix.Models.Enums;
using LorvaTix.Popups;
using LorvaTix.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ImageSpec.ChildForms;
using ImageSpec.Properties;
using ImageSpec.Tools;
using ImageSpec.UserControls;
using log4net;
using SPLINE;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using System.Reflection.Emit;

namespace ImageSpec
{
    public partial class FormUserControl : Form, IMessageFilter
    {
        #region 文件操作
        //打开曝光结果文件

        private async void btnOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            //打开文件
            FileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "*.hdr|*.hdr|*.spe|*.spe";
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                ClearData();
                EnabledButton(false);
                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_opening_file"), 2000, true);
                Bitmap bmp = null;
                Application.AddMessageFilter(this);
                // Read runs off the UI thread and fills bmp through its out parameter; after the
                // await the rest of the method runs on the UI thread again. The message filter
                // added just before makes PreFilterMessage drop messages 513, 514 and 515 for the
                // whole read, until it is removed below.
                string result = await Task.Run(() => Read(openDlg.FileName, out bmp));
                barStaticItemFileName.Caption = ExFun.ToLanguage("key_currently_opened_file") + ":" + hdr.fileName;
                EnabledButton(true);
                var x = picturePreview.Image;
                picturePreview.Image = bmp;
                // The old image is disposed only after the new one is assigned, so the preview
                // never draws from a disposed bitmap.
                if (x != null) { x.Dispose(); }
                Application.RemoveMessageFilter(this);
                FormShowHelper.CloseLoadingForm();
                // "NO" from Read ends quietly, any other non-empty text is an error to show, and
                // only an empty result counts as success and updates the view.
                if (result.Equals("NO"))
                {
                }
                else if (!string.IsNullOrEmpty(result)) { MessageBox.Show(result); }
                else
                {
                    if (hdr != null)
                    {
                        // A dataType of 4 selects reflectance mode. Any other type selects pixel
                        // mode. Setting these radios raises rdoPixel_CheckedChanged, which redraws
                        // the curve.
                        if (hdr.dataType == 4) { rdoPixel.Checked = false; rdoRef.Checked = true; }
                        else { rdoPixel.Checked = true; rdoRef.Checked = false; }
                    }
                    UpdateImageMode();
                    formSimpleSetting.UpdateWaveIndex(hdr);

                }
            }
        }
        #endregion





        private void rdoPixel_CheckedChanged(object sender, EventArgs e)
        {
            // Color parameters can only be fetched in reflectance mode, so the button follows the
            // opposite of the pixel radio.
            btnGetColorParams.Enabled = !rdoPixel.Checked;
            ShowCurve();
        }

        //清除数据
        void btnClear_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing asks for confirmation first; on Yes it drops the loaded data and also
            // disconnects the capture form's device.
            if (MessageBox.Show(ExFun.ToLanguage("key_clear_ui_tip"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ClearData();
                formTakePhotos.DisConnect();
            }
        }

        //导入均匀白板
        void btnImportWhite_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Importing is refused while the camera is grabbing, so the calibration data is not
            // swapped in the middle of a measurement.
            if(GlobalData.baseCamera?.deviceStatus == BaseCamera.DeviceStatus.Running)
            {
                MessageBox.Show(ExFun.ToLanguage("key_measureing_tip"));
                return;
            }
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "*.xlsx|*.xlsx|*.xls|*.xls|*.txt|*.txt";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                if(Path.GetExtension(openFile.FileName) == ".xlsx" || Path.GetExtension(openFile.FileName) == ".xls")
                {
                    // Excel files are imported and saved by GlobalData, and the method returns
                    // early.
                    GlobalData.ImportWhiteData(openFile.FileName);
                    return;
                }   

                // A text file is read as tab-separated rows; only the first two columns are used.
                // Rows that don't parse are skipped until the first good row; after that, the
                // first bad row ends the import. For example "Wave\tRef", "400\t0.9", "410\t0.91",
                // "" gives xs = [400, 410] and ys = [0.9, 0.91].
                try
                {
                    string[] lines = File.ReadAllLines(openFile.FileName);
                    List<float> xs = new List<float>();
                    List<float> ys = new List<float>();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string[] cols = lines[i].Split('\t');
                        //判断前两个是否合法，不合法退出循环
                        if (cols.Length < 2 || !float.TryParse(cols[0], out float x) || !float.TryParse(cols[1], out float y)) { if (xs.Count == 0) { continue; } break; }
                        xs.Add(x);
                        ys.Add(y);
                    }

                    // WhiteCalibData is a pair of equal-length arrays: index 0 holds wavelengths
                    // and index 1 holds reflectance values. btnViewWhiteData_Click reads the same
                    // layout.
                    userData.WhiteCalibData = new float[2][];
                    userData.WhiteCalibData[0] = xs.ToArray();
                    userData.WhiteCalibData[1] = ys.ToArray();
                    MessageBox.Show(ExFun.ToLanguage("key_import_success"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // If reading fails, the return skips the save below, and the user data file
                    // keeps its earlier content.
                    return;
                }

                GlobalData.userData.SaveUserData(GlobalData.fileName);
            }
        }

        #region 数据操作

        /// <summary>
        /// Write-only switch between the curve view and the region view. It sets the check box
        /// without running its handler, and it rebinds listBox1 to selectPosition or selectPoint.
        /// </summary>
        bool EnableShowCurve
        {
            set
            {
                // The handler is detached so this programmatic change does not run
                // chxShowCurve_CheckedChanged; it is attached again at the end.
                chxShowCurve.CheckedChanged -= chxShowCurve_CheckedChanged;
                chxShowCurve.Checked = value;
                // Setting DataSource to null first forces the list to rebind even when the same
                // list object is assigned again.
                listBox1.DataSource = null;
                if (chxShowCurve.Checked)
                {
                    listBox1.DataSource = selectPosition;
                }
                else
                {
                    listBox1.DataSource = selectPoint;
                }
                panel6.Visible = value;
                chxShowCurve.CheckedChanged += chxShowCurve_CheckedChanged;
            }
        }

        #endregion

        #region 初始化ui数据

        /// <summary>
        /// Closes any current camera, creates a new one through GlobalData and hooks this form's
        /// handlers to it. It is called again whenever the device type or the whole configuration
        /// changes, so the handlers always sit on the camera that is current.
        /// </summary>
        private void RegisterCameraAction()
        {
            GlobalData.baseCamera?.CloseCamera();
            GlobalData.InitBaslerCamera();
            GlobalData.baseCamera.GrabShortData += OnGrabShortData;
            GlobalData.baseCamera.GrabStarted += (o, e) =>
            {
                // The camera raises these events on a thread other than the UI thread, so each UI
                // change goes through Invoke.
                grabedNum = 0;
                this.Invoke(new Action(() =>
                {
                    btnOpen.Enabled = false;
                    btnSave.Enabled = false;
                    btnClear.Enabled = false;
                    EnabledButton(false);
                    EnableShowCurve = true;

                    // While grabbing, timer1 ticks every 50 ms, and the buttons and the simple
                    // settings stay locked until GrabStopped.
                    timer1.Interval = 50;
                    formSimpleSetting.EnableControl(false);
                    timer1.Start();
                }));
            };

            GlobalData.baseCamera.GrabStopped += async (o, e) =>
            {
                this.Invoke(new Action(() =>
                {
                    timer1.Stop();
                    btnOpen.Enabled = true;
                    btnSave.Enabled = true;
                    btnClear.Enabled = true;
                    EnabledButton(true);
                    EnableShowCurve = false;

                    formSimpleSetting.ShowFrame(0);
                    formSimpleSetting.EnableControl(true);


                    var x = picturePreview.Image;
                    // During an auto-exposure measurement the buttons stay locked and a second
                    // loading form replaces the first, because a further measurement follows.
                    if (isAutoExposureMeasure)
                    {
                        FormShowHelper.CloseLoadingForm();
                        FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_calc_exposure_in_process"), 20, true);
                        btnOpen.Enabled = false;
                        btnSave.Enabled = false;
                        btnClear.Enabled = false;
                        EnabledButton(false);
                    }
                }));

                //自动曝时，测量完成后开启计算自动调整曝光时间
                if (isAutoExposureMeasure)
                {
                    // The exposure calculation runs on a worker thread over the data just grabbed,
                    // so the UI thread stays free while it runs.
                    await Task.Run(() =>
                    {
                        float[][] lineData = hdr.GetData();
                        GlobalData.baseCamera.CalcAutoExposureMaxSignalRate(lineData);
                    });
                }

                if (!defaultSetting.isTranslationStage)
                {
                    //平移台继续走，下一次开始修改运动方向就好
                    XYMotor.StopMotors();
                }

                this.Invoke(new Action(() =>
                {
                    // The flag is cleared before StartCamera so that this measurement's own
                    // GrabStopped does not start yet another run.
                    if (isAutoExposureMeasure)
                    {
                        isAutoExposureMeasure = false;
                        StartCamera(MeasureType.CameraMeasure);
                        FormShowHelper.CloseLoadingForm();
                        btnOpen.Enabled = true;
                        btnSave.Enabled = true;
                        btnClear.Enabled = true;
                        EnabledButton(true);

                    }



                }));
            };

            //相机断开
            GlobalData.baseCamera.CameraClosed += (o, e) =>
            {
                // Invoke needs a window handle, so a close event that comes before the form exists
                // or after it is destroyed is ignored.
                if (!this.IsHandleCreated) { return; }
                this.Invoke(new Action(() =>
                {
                    isCameraOpened = false;
                    EnabledButton(false);
                    btnOpenCloseCamera.ImageOptions.Image = global::ImageSpec.Properties.Resources.closed;
                    // baseCamera is set to null. Any later handler that uses GlobalData.baseCamera
                    // without a null check will throw until the camera is registered again.
                    GlobalData.baseCamera = null;
                    formDeviceSetting?.SetProperty();
                }));
            };
        }
        #endregion

        #region light curve color
        /// <summary>
        /// Paints a color strip under the chart's X axis with one colored block per 0.5 of the
        /// visible wavelength range. It is redrawn on every chart paint, so it follows zoom and
        /// scroll.
        /// </summary>
        private void chartControl1_Paint(object sender, PaintEventArgs e)
        {

            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            if (diagram == null)
                return;

            double minValue = diagram.AxisX.VisualRange.MinValueInternal;
            double maxValue = diagram.AxisX.VisualRange.MaxValueInternal;

            SizeF s = e.Graphics.MeasureString(((int)(diagram.AxisY.VisualRange.MaxValueInternal)).ToString(), diagram.AxisX.Label.Font);
            // The strip starts to the right of the Y-axis labels: the width of the largest Y
            // value's text plus 15 pixels.
            float meHeight = s.Width + 5 + 6 + 4;
            int meTop = chartControl1.Height - 8;
            // Each block's width is the space left after the 96-pixel margin divided by the number
            // of 0.5 steps. For example, a range of 400 to 700 has 600 steps and the loop below
            // fills 601 blocks, since both ends are included.
            float lineWidth = (float)((chartControl1.Width - 96 - meHeight) / ((maxValue - minValue) / 0.5));


            for (double wave = minValue; wave <= maxValue; wave += 0.5)
            {
                int[] rgb = ColorScience.ColorSource.lambdaToColor(wave, 0.8, 255d);
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.FromArgb(rgb[0], rgb[1], rgb[2])))
                {
                    e.Graphics.FillRectangle(brush, meHeight, meTop, lineWidth, 5);
                }
                meHeight += lineWidth;

            }
        }
        #endregion

        #region other
        // 用户配置
        private void btnCameraConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "*.lorvatix|*.lorvatix|*.xml|*.xml";
            if (of.ShowDialog() != DialogResult.OK)
            { return; }

            // A null result means the file could not be read as settings, and nothing is changed.
            DefaultSetting my_dcf_ooa = DefaultSetting.ReadDefaultSetting(of.FileName);
            if (my_dcf_ooa != null)
            {
                GlobalData.defaultSetting = my_dcf_ooa;
                // The new settings replace the global ones. Stored calibration data is then
                // cleared, the motor is disconnected and the camera is wired again before the UI
                // is refreshed.
                GlobalData.userData.ClearCalibData();
                formMotorSetting.Disconnect();
                RegisterCameraAction();
                UpdateUI();

                // The imported settings are saved under GlobalData.fileName, and an empty error
                // string means the save worked.
                string errMsg = GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
                if (string.IsNullOrEmpty(errMsg))
                {
                    MessageBox.Show(ExFun.ToLanguage("key_import_success"));
                }
                else { MessageBox.Show(errMsg); }
            }
            else
            {
                MessageBox.Show(ExFun.ToLanguage("key_import_fail"));
            }
        }


        #endregion

        #region  图像区域
        private void btnCustomZoom_Click(object sender, EventArgs e)
        {
            if (picturePreview.Image != null)
            {
                // Fits the image into the view without distortion: the width scale uses hdr.lines
                // and the smaller of the two scales is chosen. For example, PicWidth 800 and 400
                // lines give 2; with PicHeight 600 and an image 400 high, 2 × 400 = 800 > 600, so
                // the height scale 1.5 is used.
                float xZoom = picturePreview.PicWidth * 1.0f / hdr.lines;
                float yZoom = picturePreview.PicHeight * 1.0f / picturePreview.Image.Height;
                if (xZoom * picturePreview.Image.Height > picturePreview.PicHeight) { picturePreview.Zoom = yZoom; }
                else { picturePreview.Zoom = xZoom; }
                // Both scrollbars go back to zero so the fitted image is shown from its top-left
                // corner.
                picturePreview.hScrollValue = 0;
                picturePreview.vScrollValue = 0;
            }
        }
        #endregion



        private void rdoEnableLight_CheckedChanged(object sender, EventArgs e)
        {
            // The LED setting is written only when settings are loaded, but the buttons follow the
            // radio in either case.
            if (GlobalData.defaultSetting != null)
                GlobalData.defaultSetting.ledControl = rdoEnableLight.Checked;
            EnableLightButton(rdoEnableLight.Checked);
        }

        void EnableLightButton(bool enabled)
        {
            btnOpenLight.Enabled = enabled;
            btnCloseLight.Enabled = enabled;
            rdoSync.Enabled = enabled;
            rdoManual.Enabled = enabled;
            formSimpleSetting.UpdateUI();
        }

        private void rdoSync_CheckedChanged(object sender, EventArgs e)
        {
            // Sync mode and manual LED control exclude each other, so ledManual is the inverse of
            // the sync radio.
            defaultSetting.ledManual = !rdoSync.Checked;
            formSimpleSetting.UpdateUI();
        }

        private void btnCloseLight_Click(object sender, EventArgs e)
        {
            //相机灯控制
            GlobalData.baseCamera?.lEDControl.CloseLed(1);
        }

        private void btnOpenLight_Click(object sender, EventArgs e)
        {
            var led = GlobalData.baseCamera?.lEDControl;
            if (led == null) return;
            if (!led.IsConnected)
            {
                // The LED is connected on first use. If connecting returns an error, it is shown
                // and the LED is not switched on.
                string errMsg = led.ConnectMotor();
                if (!string.IsNullOrEmpty(errMsg)) { MessageBox.Show(errMsg); return; }
            }

            led.OpenLed(1);

        }

        void ShowTabPage(int selectIndex)
        {
            // The tab is selected first, and then the dock panel that holds the tabs is shown.
            xtraTabControl1.SelectedTabPageIndex = selectIndex;
            dockPanel1.Visibility = DockVisibility.Visible;
        }

        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

            // Ends with tab 0 selected and the dock panel visible.
            ShowTabPage(1);
            ShowTabPage(0);

        }

        private void barLargeButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(1);
        }

        private void barLargeButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(2);
        }

        private void barLargeButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(3);
        }

        private void barLargeButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTabPage(4);

        }

        #region Message





        /// <summary>
        /// Write-only setter that moves both dark-current radios without running the enable radio's
        /// handler. If that handler ran, it would write the setting again and call
        /// OnPropertyChanged again.
        /// </summary>
        public bool EnableDarkCurrent
        {
            set
            {
                radioButtonDarkCurrentEnable.CheckedChanged -= radioButtonDarkCurrentEnable_CheckedChanged;
                radioButtonDarkCurrentEnable.Checked = value;
                radioButtonDarkCurrentDisable.Checked = !value;
                radioButtonDarkCurrentEnable.CheckedChanged += radioButtonDarkCurrentEnable_CheckedChanged;
            }
        }




        /// <summary>
        /// Routes a changed setting by its name to the refresh it needs. FormConfig calls it
        /// through its PropertyChanged delegate, and the local handlers below call it too. Casts
        /// such as (int)value need the boxed value to have exactly that type, or they throw
        /// InvalidCastException.
        /// </summary>
        private async void OnPropertyChanged(string name, object value)
        {
            if (name == "MeasureSize")
            {
                RefreshPoint();
            }
            else if (name == "BinningVertical" || name == "ROIZone" || name == "ROIZoneMode" || name == "ROIZoneSize" || name == "ROIZoneOffset" || name == "StartWave" || name == "EndWave")
            {
                formSimpleSetting.UpdateWaveIndex();
            }
            else if (name == "BinningHorizontal")
            {
                RefreshPoint();
                formSimpleSetting.RefreshSpeed();
            }

            else if (name == "EnableWhiteBalance")
            {
                // Turning white balance off also turns off the CIE RGB option, which is only
                // offered while white balance is on.
                if (!defaultSetting.EnableWhiteBalance)
                {
                    formSimpleSetting.EnableCIE = false;
                    defaultSetting.EnableCIERgb = false;
                }
                formSimpleSetting.EnableWB = (bool)value;
                UpdateImageMode();
            }
            else if (name == "EnableCIERgb")
            {
                formSimpleSetting.EnableWB = defaultSetting.EnableWhiteBalance;
                Console.WriteLine("EnableCIERgb");
                UpdateImageMode();
            }
            else if (name == "EnableDarkCurrent")
            {
                EnableDarkCurrent = (bool)value;
                UpdateImageMode();

            }
            else if (name == "WhiteBalanceFactor")
            {
                UpdateImageMode();

            }
            else if (name == "focalLength" || name == "lenDistance")
            {
                formSimpleSetting.RefreshSpeed();
            }
            else if (name == "MotorType" || name == "focusControl" || name == "EnableMotor")
            {
                formSimpleSetting?.UpdateUI();
            }
            else if (name == "deviceType" || name == "deviceUseType")
            {
                // A new device type needs new camera wiring, so the camera is registered again
                // before the UI, speed, frame rate, RGB index and lens views are refreshed.
                RegisterCameraAction();
                UpdateUI();
                formSimpleSetting.RefreshSpeed();
                formSimpleSetting.RefreshAutoFrameRate();
                formSimpleSetting.initRGBIndex();
                formLens.UpdateUI();

            }
            else if (name == "config_deviceType")
            {
                formDeviceSetting.SetDeviceType();
            }
            else if (name == "targetSpeed")
            {
                // Chained assignments keep the motor, device and simple setting forms showing the
                // same value.
                formMotorSetting.TargetSpeed = formSimpleSetting.TargetSpeed = (float)value;
            }
            else if (name == "MeasureLength")
            {
                formDeviceSetting.FrameNum = formSimpleSetting.FrameNum = (int)value;
            }
            else if (name == "ExposureTime")
            {
                formDeviceSetting.ExporsueTime = formSimpleSetting.ExporsueTime = (int)value;
            }
            else if (name == "AcquisitionFrameRate")
            {
                formDeviceSetting.FrameRate = formSimpleSetting.FrameRate = (double)value;
            }
            else if (name == "Gain")
            {
                formDeviceSetting.Gain = formSimpleSetting.Gain = (float)value;
            }
            else if (name == "GainEther")
            {
                bool v = (bool)value;
                formSimpleSetting.GainEther = formDeviceSetting.GainEther = (bool)value;
            }

        }
        #endregion

        private void rdoWBFactor_CheckedChanged(object sender, EventArgs e)
        {
            // Both white-calibration radios keep the mode, the factor box and the import button in
            // step. Setting the other radio's Checked raises its handler once; the calls stop
            // because CheckedChanged is only raised when the value really changes.
            GlobalData.defaultSetting.WhiteCalibMode = rdoWBFactor.Checked ? EnumWhiteCalibMode.WhiteBalanceFactor : EnumWhiteCalibMode.WhiteCalibData;

            nudWBFactor.Enabled = rdoWBFactor.Checked;
            btnWhiteFactor.Enabled = !rdoWBFactor.Checked;
            rdoWBRef.Checked = !rdoWBFactor.Checked;
        }

        private void rdoWBRef_CheckedChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.WhiteCalibMode = rdoWBRef.Checked ? EnumWhiteCalibMode.WhiteCalibData : EnumWhiteCalibMode.WhiteBalanceFactor;

            nudWBFactor.Enabled = !rdoWBRef.Checked;
            btnWhiteFactor.Enabled = rdoWBRef.Checked;
            rdoWBFactor.Checked = !rdoWBRef.Checked;
        }

        private void nudWBFactor_ValueChanged(object sender, EventArgs e)
        {
            // The factor is stored first, so that UpdateImageMode, reached through
            // OnPropertyChanged, uses the new value.
            GlobalData.defaultSetting.whiteBalanceFactor = (float)nudWBFactor.Value;

            OnPropertyChanged("WhiteBalanceFactor", (float)nudWBFactor.Value);
        }

        private void radioButtonDarkCurrentEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written before OnPropertyChanged, which sets the radios again through
            // EnableDarkCurrent without coming back here.
            GlobalData.defaultSetting.EnableDarkCurrent = radioButtonDarkCurrentEnable.Checked;
            OnPropertyChanged("EnableDarkCurrent", radioButtonDarkCurrentEnable.Checked);
        }

        private void btnWizard_ItemClick(object sender, ItemClickEventArgs e)
        {
            var config = new FormConfig();
            // The dialog reports each change through OnPropertyChanged while it is open; UpdateUI
            // runs once more after it closes.
            config.PropertyChanged = OnPropertyChanged;
            config.ShowDialog();
            UpdateUI();
        }

        private void btnWhiteFactor_Click(object sender, EventArgs e)
        {
            btnImportWhite_ItemClick(null, null);
        }

        private void btnViewWhiteData_Click(object sender, EventArgs e)
        {
            // Builds one value per camera wavelength to plot: a flat line at whiteBalanceFactor in
            // factor mode, or the imported reflectance sampled at those wavelengths.
            int length = defaultSetting.WaveLengths_Camera.Length;
            double[] xs = new double[length];
            double[] ys = new double[length];
            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
            {
                for (int i = 0; i < length; i++)
                {
                    xs[i] = defaultSetting.WaveLengths_Camera[i];
                    ys[i] = defaultSetting.whiteBalanceFactor;
                }
            }
            else
            {
                // Both imported arrays must exist before they can be interpolated, or the user is
                // told to import them first.
                if (userData?.WhiteCalibData?[0] == null || userData?.WhiteCalibData?[1] == null)
                {
                    MessageBox.Show(ExFun.ToLanguage("key_whiteboard_reflectivity_is_not_imported"));
                    return;
                }

                int n = userData.WhiteCalibData[0].Length;
                double[] x = new double[n], y = new double[n];

                for (int i = 0; i < n; i++)
                {
                    x[i] = userData.WhiteCalibData[0][i];
                    y[i] = userData.WhiteCalibData[1][i];
                }
                // A spline through the imported points gives values at the camera's own
                // wavelengths, which need not match the wavelengths in the file.
                SPLine s1 = new SPLine();
                s1.Init(x, y);
                for (int i = 0; i < length; i++)
                {
                    xs[i] = defaultSetting.WaveLengths_Camera[i];
                    ys[i] = s1.Interpolate(xs[i]);
                }
            }

            ChildForms.FormCurve form = new ChildForms.FormCurve(xs, ys);
            form.ShowDialog();
        }

        private void chxGrid_CheckedChanged(object sender, EventArgs e)
        {
            picturePreview.ShowGrid = chxGrid.Checked;
            picturePreview.RefreshImage();
        }

        private void btnExportConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "*.chnwave|*.chnwave";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // ExportWaveInfo returns an empty string on success and an error text otherwise.
                string err = defaultSetting.ExportWaveInfo(sfd.FileName);
                if (string.IsNullOrEmpty(err)) { MessageBox.Show(ExFun.ToLanguage("key_export_success")); }
                else { MessageBox.Show(err); }
            }
        }

        private void listBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            // The preview's highlighted rectangles are rebuilt from the current list selection
            // each time it changes.
            picturePreview.SelectRect.Clear();
            for (int i = 0; i < listBox1.SelectedIndices.Count; i++)
            {
                int index = listBox1.SelectedIndices[i];
                // In curve mode the list shows selectPosition, which can hold more items than
                // selectPoint, so indices past selectPoint are skipped.
                if (index < selectPoint.Count)
                {
                    picturePreview.SelectRect.Add(selectPoint[index].rect);
                }
            }
            picturePreview.Refresh();
            ShowCurve();
        }

        private void barButtonItemExportPic_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (hdr == null || hdr.lines == 0)
            {
                MessageBox.Show(ExFun.ToLanguage("key_measure_first_tip"));
                return;
            }

            FormExportPic form = new FormExportPic();
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            //打开保存文件窗口
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "*.png|*.png";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            //指定保存的文件名
            string filePath = saveFileDialog.FileName;//包含路径

            // The image-only choice saves the preview image as it is. The other choice stacks a
            // capture of the preview box above an export of the chart.
            if (form.isOnlyImage)
            {
                //只生成最后一张图片
                picturePreview.Image.Save(filePath, ImageFormat.Png);
                MessageBox.Show(ExFun.ToLanguage("key_save_success"));
            }
            else
            {
                //生成所有图片
                if (this.chartControl1.IsPrintingAvailable)
                {
                    MemoryStream stream = new MemoryStream(); //实例化内存流
                    chartControl1.ExportToImage(stream, ImageFormat.Png); //将图片写入内存流
                    // The chart is exported to PNG in memory and read back as a bitmap, so it can
                    // be joined without a temporary file.
                    Bitmap bitmap1 = new Bitmap(stream); //将内存流的图片 复制到 bitmap

                    Bitmap bitmap2 = new Bitmap(picturePreview.pictureBox.Width, picturePreview.pictureBox.Height);
                    picturePreview.pictureBox.DrawToBitmap(bitmap2, new Rectangle(0, 0, picturePreview.pictureBox.Width, picturePreview.pictureBox.Height));

                    JoinImage_UpDown(bitmap2, bitmap1).Save(filePath, ImageFormat.Png);

                    MessageBox.Show(ExFun.ToLanguage("key_save_success"));
                }
                else
                {
                    MessageBox.Show(ExFun.ToLanguage("key_chart_not_support_generating_pictures"));
                }

            }

        }

        /// <summary>
        /// 两张图合并位一张图片，上下排列（第二张图在下）
        /// </summary>
        /// <param name="Img1"></param>
        /// <param name="Img2"></param>
        public static Bitmap JoinImage_UpDown(Bitmap Img1, Bitmap Img2, int interval = 0)
        {
            // The canvas is as wide as the wider image and as tall as both plus the gap. For
            // example, 800×600 and 700×300 with interval 0 give 800×900, with the second image
            // drawn at y = 600. Where the narrower image leaves space, the canvas stays unpainted.
            int width = Math.Max(Img1.Width, Img2.Width);
            int heigth = Img1.Height + Img2.Height + interval;
            Bitmap JoinedBpimg = new Bitmap(width, heigth);
            Graphics g1 = Graphics.FromImage(JoinedBpimg);
            g1.DrawImage(Img1, 0, 0, Img1.Width, Img1.Height);
            g1.DrawImage(Img2, 0, Img1.Height + interval, Img2.Width, Img2.Height);
            return JoinedBpimg;
        }

        private void comboBoxDataSmooth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored as the DataSmooth value, and the curve is then redrawn.
            defaultSetting.DataSmooth = comboBoxDataSmooth.SelectedIndex;
            ShowCurve();
        }

        /// <summary>
        /// Moving average with radius dataSmooth over a window of 2×dataSmooth+1 values. Points
        /// nearer the ends than the radius keep their values, and integer division truncates. For
        /// example, [3,6,9,0,3] with radius 1 gives [3,6,5,4,3]. With radius 0 the same array is
        /// returned, not a copy.
        /// </summary>
        private int[] dataSmooth(int[] data, int dataSmooth)
        {
            if (dataSmooth == 0)
            {
                return data;
            }

            // Sums are read from the unchanged input, so each average uses original values and not
            // values already smoothed.
            int[] smooth_data = (int[])data.Clone();

            for (int n = 0; n < data.Length; n++)
            {
                if (n - dataSmooth >= 0 && n + dataSmooth <= data.Length - 1)
                {
                    int smooth = 0;

                    for (int i = n - dataSmooth; i < n + dataSmooth + 1; i++)
                    {
                        smooth += data[i];
                    }
                    smooth_data[n] = smooth / (dataSmooth * 2 + 1);
                }
            }
            return smooth_data;
        }

        /// <summary>
        /// Same moving average for float data, with the same edge rule and the same no-copy return
        /// at radius 0, but without truncation.
        /// </summary>
        private float[] dataSmooth(float[] data, int dataSmooth)
        {
            if (dataSmooth == 0)
            {
                return data;
            }

            float[] smooth_data = (float[])data.Clone();

            for (int n = 0; n < data.Length; n++)
            {
                if (n - dataSmooth >= 0 && n + dataSmooth <= data.Length - 1)
                {
                    float smooth = 0;

                    for (int i = n - dataSmooth; i < n + dataSmooth + 1; i++)
                    {
                        smooth += data[i];
                    }
                    smooth_data[n] = smooth / (dataSmooth * 2 + 1);
                }
            }
            return smooth_data;
        }

        private void btnReName_Click(object sender, EventArgs e)
        {

        }

        private void RenameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only regions have names; the curve positions the list may show have none.
            if (listBox1.SelectedItems.Count == 0 || chxShowCurve.Checked)
            {
                MessageBox.Show(ExFun.ToLanguage("key_please_select_a_region"));
                return;
            }

            FormRenameDialog form = new FormRenameDialog();
            form.setName(listBox1.SelectedItems[0].ToString());
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The edited item is written back into selectPoint, which keeps the change even if
                // MyRegion is a value type. The list is then rebound so it shows the new name.
                MyRegion rename = selectPoint[(int)listBox1.SelectedIndex];
                rename.name = form.getName();
                selectPoint[(int)listBox1.SelectedIndex] = rename;
                listBox1.DataSource = null;
                listBox1.DataSource = selectPoint;
            }
        }

        private void radioButtonAdjustTypeLine_CheckedChanged(object sender, EventArgs e)
        {
            // Whichever of the three adjust-type radios is checked decides the type, and the
            // settings are saved at once. If none is checked, the type stays unchanged and is
            // still saved.
            if (radioButtonAdjustTypeLine.Checked)
            {
                defaultSetting.AdjustType = EnumAdjustType.Line;
            }
            else if (radioButtonAdjustTypeFace.Checked)
            {
                defaultSetting.AdjustType = EnumAdjustType.Face;
            }
            else if (radioButtonAdjustTypeArea.Checked)
            {
                defaultSetting.AdjustType = EnumAdjustType.Area;
            }
            defaultSetting.SaveDefaultSetting(GlobalData.fileName);
        }

        private void btnGetColorParams_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndices.Count == 0)
            {
                MessageBox.Show(ExFun.ToLanguage("key_please_select_a_point"));
                return;
            }

            FormColorParams form = new FormColorParams();
            // Only the first selected region is used; the current drawing tool turns its rectangle
            // into the sample points.
            PointF[] points = picturePreview.currentTool.GetSelectPoints(selectPoint[listBox1.SelectedIndices[0]].rect);
            float[] float_datas = new float[0];
            // The reader depends on the data type: type 4 is read directly, while type 12 also
            // passes the rectangle, the user data and the settings. Any other type leaves the
            // array empty.
            if (hdr.dataType == 4)
            {
                float_datas = hdr.GetFDataAt(points);
            }
            else if (hdr.dataType == 12)
            {
                float_datas = hdr.GetFDataAt_(selectPoint[listBox1.SelectedIndices[0]].rect, points, userData, defaultSetting);
            }

            if (float_datas.Length == 0)
            {
                MessageBox.Show(string.Format("DataType[{0}] Not implemented", hdr.dataType));
                return;
            }

            // The first row of the converted data is what the color parameter form shows.
            float[][] floatDatas = hdr.ToFloat31(float_datas, 1);
            form.RefreshParams(floatDatas[0]);
            form.ShowDialog();
        }



        private void barButtonItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormAbout form = new FormAbout();
            form.ShowDialog();
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Returning true stops messages 513, 514 and 515 before any control gets them; every
            // other message passes on. This only has an effect while btnOpen_ItemClick has the
            // filter added.
            if (m.Msg == 513 || m.Msg == 514 || m.Msg == 515) { return true; }
            return false;
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
