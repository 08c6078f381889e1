/*
 * Drives the measurement side of the main form: it opens and closes the camera, syncs the controls
 * with the global settings, and starts each kind of run (preview, camera measure, auto-exposure
 * measure, record, white-balance calibration, dark current). Every run goes through StartCamera,
 * which checks settings and stored calibration data, moves motors if they are enabled, and then
 * starts recording or preview. Grabbed frames arrive in OnGrabShortData, which only stores them
 * and raises refreshControl; timer1_Tick later repaints the preview, curve and frame rate on the
 * UI thread. State is shared through GlobalData.defaultSetting, GlobalData.baseCamera and the
 * flags below. The measurement buttons refuse to run until a successful open has set
 * isCameraOpened.
 */
using LorvaTix.Models.Enums;
using LorvaTix.Popups;
using LorvaTix.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using ImageSpec.Spectral;
using ImageSpec.Tools;
using ImageSpec.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class FormUserControl : Form, IMessageFilter
    {
        /// <summary>
        /// Static lock used by the UI work queued from timer1_Tick. Because it is static, every
        /// instance of this form shares it.
        /// </summary>
        private static object olock2 = new object();

        /// <summary>
        /// 窗口
        /// </summary>
        UserControls.FormSimpleSetting formSimpleSetting;

        /// <summary>
        /// Its attributes are locked and unlocked together with the toolbar buttons in
        /// EnabledButton, and its properties are refreshed after a successful camera open.
        /// </summary>
        public UserControls.FormDeviceSetting formDeviceSetting;
        /// <summary>
        /// Connects the motors when a run needs them, is disconnected with the camera, and is
        /// refreshed in UpdateUI and after opening.
        /// </summary>
        UserControls.FormMotorSetting formMotorSetting;
        /// <summary>
        /// Used only for FS2X and FS5XImaging devices in ImageSpec use: preview shoots a picture
        /// through it, and in any other configuration UpdateUI disconnects it.
        /// </summary>
        FormTakePhotos formTakePhotos;
        UserControls.FormLens formLens;

        /// <summary>
        /// Set by StartCamera only after all its checks and motor moves have passed, so an aborted
        /// start keeps the previous type.
        /// </summary>
        MeasureType measureType = MeasureType.None;
        /// <summary>
        /// Dirty flag: set by OnGrabShortData and cleared inside the UI callback, so timer ticks
        /// repaint only after a new frame has arrived.
        /// </summary>
        bool refreshControl = false;
        /// <summary>
        /// Becomes true only when a connect succeeds and the serial-number checks let it continue;
        /// preview, measure, calibration and dark handlers refuse to run while it is false.
        /// </summary>
        bool isCameraOpened = false;
        /// <summary>
        /// Set when an auto-exposure run starts and cleared by the stop button.
        /// </summary>
        bool isAutoExposureMeasure = false;
        /// <summary>
        /// Taken from the camera's previewHdr on each StartCamera. The stop button halts its
        /// updates, and area calibration passes it on.
        /// </summary>
        HDR hdr;
        /// <summary>
        /// Reset to false at every StartCamera and set by the stop button; it is checked after a
        /// motor slide so that a stopped run skips the move back to the measure position.
        /// </summary>
        bool stopCamera = false;
        /// <summary>
        /// Latest frame buffers, replaced by reference on every grab; StartCamera clears
        /// currentData so a new run does not start with an old frame.
        /// </summary>
        byte[] currentData = null;
        float[] currentFData = null;
        /// <summary>
        /// Incremented once per grabbed frame and copied to the progress form's value by the timer.
        /// </summary>
        int grabedNum = 0;
        /// <summary>
        /// Set after preview shoots a picture in ImageSpec mode; the next camera measure shoots
        /// again with true and clears it.
        /// </summary>
        bool takePhoto = false;

        /// <summary>
        /// 设置按钮使能
        /// </summary>
        /// <param name="enabled"></param>
        private void EnabledButton(bool enabled)
        {
            // All five toolbar buttons and the device-setting attributes switch together. Callers
            // pass IsCameraConnect after opening or stopping, and false on disconnect.
            btnRecord.Enabled = enabled;
            btnDark.Enabled = enabled;
            btnWhiteCalib.Enabled = enabled;
            btnPreview.Enabled = enabled;
            btnCamera.Enabled = enabled;
            this.formDeviceSetting.EnableAttribute(enabled);
        }


        /// <summary>
        /// 默认设置文件
        /// </summary>
        DefaultSetting defaultSetting => GlobalData.defaultSetting;

        /// <summary>
        /// 用户数据
        /// </summary>
        UserData userData => GlobalData.userData;



        /// <summary>
        /// 更新状态控件
        /// </summary>
        private void UpdateUI()
        {
            // Runs first so the point list and measure range match the current camera width before
            // the sub-forms refresh.
            RefreshPoint();
            this.formSimpleSetting?.UpdateUI();
            formSimpleSetting.UpdateWaveIndex();
            this.formMotorSetting.UpdateUI();
            this.formLens.UpdateUI();
            // The right-hand tab is shown only for FS2X or FS5XImaging devices in ImageSpec use.
            // Every other case pushes the splitter to full width, which hides the pane, and
            // disconnects the photo form.
            if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X ||
                GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    this.tabControl2.Visible = true;
                    // For example, a split container 1200 wide puts the splitter at 600, giving
                    // each pane half.
                    splitContainer1.SplitterDistance = splitContainer1.Width / 2;
                }
                else
                {
                    this.tabControl2.Visible = false;
                    splitContainer1.SplitterDistance = splitContainer1.Width;
                    this.formTakePhotos.DisConnect();
                }
            }
            else
            {
                this.tabControl2.Visible = false;
                splitContainer1.SplitterDistance = splitContainer1.Width;
                this.formTakePhotos.DisConnect();
            }
            // Each radio pair is set from a single setting, one button to the value and the other
            // to its complement, so exactly one button of a boolean pair is checked.
            EnableLightButton(GlobalData.defaultSetting.ledControl);
            this.rdoEnableLight.Checked = GlobalData.defaultSetting.ledControl;
            this.rdoDisableLight.Checked = !GlobalData.defaultSetting.ledControl;
            this.rdoSync.Checked = !GlobalData.defaultSetting.ledManual;
            this.rdoManual.Checked = GlobalData.defaultSetting.ledManual;
            this.radioButtonDarkCurrentEnable.Checked = GlobalData.defaultSetting.EnableDarkCurrent;
            this.radioButtonDarkCurrentDisable.Checked = !GlobalData.defaultSetting.EnableDarkCurrent;
            // If WhiteCalibMode is neither enum value, both buttons are left unchecked.
            this.rdoWBFactor.Checked = GlobalData.defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor;
            this.rdoWBRef.Checked = GlobalData.defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData;
            // With AdjustType Area, neither the line button nor the face button is checked.
            this.radioButtonAdjustTypeLine.Checked = GlobalData.defaultSetting.AdjustType == EnumAdjustType.Line;
            this.radioButtonAdjustTypeFace.Checked = GlobalData.defaultSetting.AdjustType == EnumAdjustType.Face;
            // NumericUpDown throws ArgumentOutOfRangeException when the stored factor lies outside
            // the control's Minimum..Maximum.
            this.nudWBFactor.Value = (decimal)(GlobalData.defaultSetting.whiteBalanceFactor);
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormUserControl_Load(object sender, EventArgs e)
        {
            barStaticItemFileName.Caption = "";
            UpdateUI();
            // The show-curve handler is then run once with null arguments, as if the box had
            // changed, so the display follows the value just set.
            this.EnableShowCurve = false;
            chxShowCurve_CheckedChanged(null, null);
            chartControl1.Series.Clear();
            // A missing userWaveInfo, or one with an empty cameraSN, opens the wizard at load.
            if (string.IsNullOrEmpty(defaultSetting.userWaveInfo?.cameraSN))
            {
                btnWizard_ItemClick(null, null);
            }
        }

        /// <summary>
        /// 刷新点
        /// </summary>
        private void RefreshPoint()
        {
            // Exits while there is no camera or its width is not known yet (0 or less), leaving
            // the list and the measure range as they were.
            if (GlobalData.baseCamera == null)
                return;
            if (GlobalData.baseCamera.baslerWidth <= 0)
                return;
            // Resets the measure range to the full sensor width. For example, baslerWidth 2048
            // gives MeasureDown 0 and MeasureUp 2047, with the reference area switched off.
            GlobalData.defaultSetting.EnableReferArea = false;
            GlobalData.defaultSetting.MeasureDown = 0;
            GlobalData.defaultSetting.MeasureUp = GlobalData.baseCamera.baslerWidth - 1;
            cbxPoint.Items.Clear();
            // One entry per pixel column, valued 0..width-1, so an item's index equals its value.
            for (int i = 0; i < GlobalData.baseCamera.baslerWidth; i++)
            {
                cbxPoint.Items.Add(i);
            }
            if (cbxPoint.Items.Count > 0)
            {
                // The saved index is restored only when it falls in 1..Count-1; 0, a negative
                // index or one past the end selects 0. For example, width 2048 with a saved 3000
                // gives 0.
                if (defaultSetting.SelectPointIndex < cbxPoint.Items.Count && defaultSetting.SelectPointIndex > 0)
                {
                    cbxPoint.SelectedIndex = defaultSetting.SelectPointIndex;
                }
                else
                    cbxPoint.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 初始化光谱平滑设置
        /// </summary>
        void initDataSmooth()
        {
            // Eleven smoothing levels, 0..10, where item index equals level. A DataSmooth above 10
            // or below -1 makes SelectedIndex throw ArgumentOutOfRangeException.
            comboBoxDataSmooth.Items.Clear();
            for (int i = 0; i < 11; i++)
            {
                comboBoxDataSmooth.Items.Add(i);
            }
            comboBoxDataSmooth.SelectedIndex = defaultSetting.DataSmooth;
        }

        /// <summary>
        /// 摄像机打开关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnOpenCloseCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The same button toggles: it connects when closed and calls DisConnect when open.
            if (!isCameraOpened)
            {
                RegisterCameraAction();
                // The caller treats an empty string as success and any other text as the error
                // message.
                string result = await GlobalData.baseCamera.ConnectDevice();
                if (!string.IsNullOrEmpty(result))
                {
                    // The "No matching camera found" text is replaced with a localized message;
                    // any other error text is shown as returned.
                    if (result.Contains("No matching camera found"))
                    {
                        MessageBox.Show(ExFun.ToLanguage("key_no_device_found"));
                        return;
                    }
                    MessageBox.Show(result);
                    return;
                }
                // After a successful connect the sub-forms are refreshed, and the saved exposure,
                // frame rate and gain are pushed into the simple-setting form.
                formSimpleSetting.UpdateUI();
                RefreshPoint();
                formDeviceSetting?.SetProperty();
                formMotorSetting.UpdateStatus();
                formSimpleSetting.ExporsueTime = defaultSetting.ExposureTime;
                formSimpleSetting.FrameRate = defaultSetting.AcquisitionFrameRate;
                formSimpleSetting.Gain = defaultSetting.Gain;
                formSimpleSetting.initRGBIndex();
                if (GlobalData.baseCamera.IsCameraConnect)
                {
                    // With no serial number in the wave info, a Yes disconnects and opens the
                    // import. Either answer returns before isCameraOpened is set, before the
                    // buttons are enabled and before UpdateWaveIndex runs.
                    if (string.IsNullOrEmpty(defaultSetting.userWaveInfo?.cameraSN))
                    {
                        if (MessageBox.Show(ExFun.ToLanguage("key_please_import_configuration_file"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DisConnect();
                            btnImportWave_ItemClick(null, null);
                        }
                        return;
                    }
                    else if (GlobalData.baseCamera.CameraSerialNumber != defaultSetting.userWaveInfo?.cameraSN)
                    {
                        if (MessageBox.Show(ExFun.ToLanguage("key_the_current_connected_device_serial_number_different"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DisConnect();
                            btnImportWave_ItemClick(null, null);
                            return;
                        }
                    }
                    isCameraOpened = true;
                    btnOpenCloseCamera.ImageOptions.Image = Properties.Resources.opened;
                }
                EnabledButton(GlobalData.baseCamera.IsCameraConnect);
            }
            else
            {
                DisConnect();
            }
            // Reached after both the open and close paths, but not after the early returns above.
            formSimpleSetting.UpdateWaveIndex();
        }

        private void DisConnect()
        {
            // The flag and icon are reset first; grabbing is then stopped before the camera
            // closes, and finally the buttons are disabled and the motors disconnected.
            isCameraOpened = false;
            btnOpenCloseCamera.ImageOptions.Image = Properties.Resources.closed;
            GlobalData.baseCamera.StopGrab();
            GlobalData.baseCamera.CloseCamera();
            EnabledButton(false);
            this.formMotorSetting.Disconnect();
        }

        /// <summary>
        /// 摄像机停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stops HDR updates and clears the auto-exposure flag. Setting stopCamera makes a
            // StartCamera waiting on a motor slide skip its return move. The buttons are then
            // re-enabled according to whether the camera is still connected.
            hdr?.StopUpdate();
            stopCamera = true;
            isAutoExposureMeasure = false;
            if (GlobalData.baseCamera != null)
            {
                GlobalData.baseCamera.StopCamera();
                EnabledButton(GlobalData.baseCamera.IsCameraConnect);
            }
        }


        /// <summary>
        /// Keeps the caller's arrays by reference and does no control work; painting is left to
        /// timer1_Tick, which sees refreshControl.
        /// </summary>
        private void OnGrabShortData(byte[] sData, float[][] data, float[] fData)
        {
            grabedNum++;
            currentFData = fData;
            currentData = sData;
            refreshControl = true;
        }

        /// <summary>
        /// Returns at once when no new frame has arrived. Otherwise BeginInvoke queues the refresh
        /// on the UI thread, where it runs under olock2 and clears the flag.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!refreshControl)
                return;
            this.BeginInvoke(new Action(() =>
            {
                lock (olock2)
                {
                    GlobalData.formProgress.ProgressValue = grabedNum;
                    picturePreview.Refresh();
                    ShowCurve();
                    refreshControl = false;
                    if (GlobalData.baseCamera != null)
                    {
                        formSimpleSetting.ShowFrame(GlobalData.baseCamera.frameRate);
                    }
                }
            }));
        }

        /// <summary>
        /// 开始相机
        /// </summary>
        private async void StartCamera(MeasureType type)
        {
            // StartCamera does the per-type setup, LED and motor connection, motor positioning,
            // dark and white data checks, InitMeasureData, the preview image swap, and then either
            // recording or a preview with an optional motor slide. Any non-empty result string
            // shows a message and ends the run. As async void it returns to the caller at its
            // first await, and exceptions raised after an await still land in the catch below.
            string result;
            try
            {
                // Auto exposure needs a confirmation first. It then starts from exposure 5000,
                // pushes that value to the simple-setting form and clears the stored signal-rate
                // array.
                if (type == MeasureType.CameraMeasureWhithAutoExposure)
                {
                    if (FormShowHelper.ShowMessage(ExFun.ToLanguage("key_auto_exposure_time_measure_tip"), null, MessageBoxButtons.YesNo, MessageBoxIcon.None) != DialogResult.Yes)
                    {
                        return;
                    }
                    isAutoExposureMeasure = true;
                    OnPropertyChanged("ExposureTime", 5000);
                    formSimpleSetting.nudExporsureTime_ValueChanged(null, null);
                    defaultSetting.AutoExposureMasSignalRateArr = null;
                }
                else if (type == MeasureType.CameraMeasure)
                {
                    if (defaultSetting.AutoExposure)
                    {
                        if (defaultSetting.AutoExposureMaxSignalRate != 0)
                        {
                            // Scales the 5000 reference exposure by the last max signal rate,
                            // targeting 0.6. For example, rate 0.5 gives 5000/0.5*0.6 = 6000,
                            // while rate 0.005 gives 600000, which is capped to 500000. A rate of
                            // 0 skips this step and keeps the current exposure.
                            double expTime = 5000f / defaultSetting.AutoExposureMaxSignalRate * 0.6;
                            expTime = Math.Min(expTime, 500000);
                            OnPropertyChanged("ExposureTime", (int)expTime);
                            formSimpleSetting.nudExporsureTime_ValueChanged(null, null);
                        }
                    }
                }
                // Cleared here so that a stop from an earlier run does not cancel this run's
                // return move.
                stopCamera = false;
                result = string.Empty;
                this.formSimpleSetting.UpdateWaveIndex();
                // The LED controller is connected only when LED control is on and it is not
                // connected already; a connect error aborts the run.
                if (defaultSetting.ledControl)
                {
                    if (!GlobalData.baseCamera.lEDControl.IsConnected)
                    {
                        result = GlobalData.baseCamera.lEDControl.ConnectMotor();
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                }
                // For a camera measure with motors, the motors are connected if needed. On a
                // translation stage the camera is first moved to the measure position off the UI
                // thread, and an emergency stop ends the run without a message.
                if (defaultSetting.EnableMotor && type == MeasureType.CameraMeasure)
                {
                    if (!ModbusHelper.IsConnected)
                    {
                        result = this.formMotorSetting.ConnectMotor();
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                    if (defaultSetting.isTranslationStage)
                    {
                        result = await Task.Run(() => GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure));
                        if (XYMotor.IsEmergencyStop)
                        {
                            return;
                        }
                    }
                }
                // For an auto-exposure run with motors, a translation stage shows a 5000 loading
                // form and moves to the measure end position before capture.
                if (defaultSetting.EnableMotor && type == MeasureType.CameraMeasureWhithAutoExposure)
                {
                    if (!ModbusHelper.IsConnected)
                    {
                        result = this.formMotorSetting.ConnectMotor();
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                    if (defaultSetting.isTranslationStage)
                    {
                        FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_motor_is_moving"), 5000, true);
                        result = await Task.Run(() => GlobalData.baseCamera.MoveToMeasureEndPosition());
                        if (XYMotor.IsEmergencyStop)
                        {
                            return;
                        }
                    }
                }
                //白平衡校准,光路对准
                if (defaultSetting.EnableMotor && type == MeasureType.WhiteBalanceFaceCalibrate)
                {
                    if (!ModbusHelper.IsConnected)
                    {
                        result = this.formMotorSetting.ConnectMotor();
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                    if (defaultSetting.isTranslationStage)
                    {
                        result = await Task.Run(() => GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure));
                        if (XYMotor.IsEmergencyStop)
                        {
                            return;
                        }
                    }
                }
                // Only FS2X or FS5XImaging devices in ImageSpec use move to the centre position
                // before a line white-balance calibration.
                if (defaultSetting.deviceType == EnumDeviceType.FS2X ||
                    defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        if (type == MeasureType.WhiteBalanceCalibrate)
                        {
                            result = await Task.Run(() => GlobalData.baseCamera.MoveToMeasureCenterPosition());
                        }
                    }
                }
                measureType = type;
                currentData = null;
                // The stored dark data is checked only for None, CameraMeasure and auto-exposure
                // runs, and only when data exists. Jude gets the exposure, gain, serial number and
                // camera type; if it returns text, the user must answer Yes to go on.
                if (defaultSetting.EnableDarkCurrent)
                {
                    if (measureType == MeasureType.None || measureType == MeasureType.CameraMeasure || measureType == MeasureType.CameraMeasureWhithAutoExposure)
                    {
                        if (userData.darkCurrentData != null && userData.darkCurrentData.Data != null)
                        {
                            result = userData.darkCurrentData.Jude(defaultSetting.ExposureTime,
                                defaultSetting.Gain, GlobalData.baseCamera.CameraSerialNumber, GlobalData.defaultSetting.cameraType);
                            if (!string.IsNullOrEmpty(result))
                            {
                                if (DialogResult.Yes != MessageBox.Show(result, ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                if (defaultSetting.EnableCIERgb)
                {
                    if (measureType == MeasureType.None || measureType == MeasureType.CameraMeasure || measureType == MeasureType.CameraMeasureWhithAutoExposure)
                    {
                        // The stored white balance data checked is the one for the current adjust
                        // type, line or face, and it also has to match the binning; Area has
                        // no check here.
                        if (defaultSetting.AdjustType == EnumAdjustType.Line)
                        {
                            if (userData.WhiteBlanceLineData != null && userData.WhiteBlanceLineData.Data != null)
                            {
                                result = userData.WhiteBlanceLineData.Jude(defaultSetting.ExposureTime,
                                    defaultSetting.Gain, GlobalData.baseCamera.CameraSerialNumber,
                                    defaultSetting.BinningVertical, defaultSetting.BinningHorizontal, defaultSetting.cameraType);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    if (DialogResult.Yes != MessageBox.Show(result, ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                        {
                            if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null)
                            {
                                result = userData.WhiteBalanceFaceData.Jude(defaultSetting.ExposureTime,
                                    defaultSetting.Gain, GlobalData.baseCamera.CameraSerialNumber,
                                    defaultSetting.BinningVertical, defaultSetting.BinningHorizontal, defaultSetting.cameraType);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    if (DialogResult.Yes != MessageBox.Show(result, ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                MeasureData measureData;
                Bitmap shortBmp;
                // Any non-empty text from InitMeasureData ends the run before the preview image or
                // the recording is touched.
                result = GlobalData.baseCamera.InitMeasureData(measureType, out measureData, out shortBmp);
                if (!string.IsNullOrEmpty(result))
                {
                    MessageBox.Show(result);
                    return;
                }
                // Refreshed on every start, so the stop button and area calibration work with the
                // current preview's HDR.
                hdr = GlobalData.baseCamera.previewHdr;
                // The new bitmap is assigned before the old one is disposed, so the picture box
                // never holds a disposed image.
                Image image = picturePreview.Image;
                picturePreview.Image = GlobalData.baseCamera.previewBmp;
                image?.Dispose();
                if (measureType == MeasureType.Record)
                {
                    // The default file name is the current time as 14 digits (yyyyMMddHHmmss).
                    // Cancelling the dialog ends the run without recording.
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "*.spe|*.spe";
                    dialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        result = GlobalData.baseCamera.StartRecord(dialog.FileName);
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    //快门测量需要加上继续运转
                    Task<string> slideTask = defaultSetting.EnableMotor &&
                             (type == MeasureType.CameraMeasure || type == MeasureType.WhiteBalanceFaceCalibrate)
                             ? Task.Run(StartMove) : null;

                    // Any slide task is already running when the preview starts, so motor motion
                    // and capture overlap. slideTask is null unless motors are enabled and the
                    // type is CameraMeasure or WhiteBalanceFaceCalibrate.
                    result = GlobalData.baseCamera.StartPreview();//预览
                    if (!string.IsNullOrEmpty(result))
                    {
                        // A slide started above is awaited and the motors stopped, so a speed-mode
                        // run does not go on without a capture.
                        if (slideTask != null)
                        {
                            await slideTask;
                            XYMotor.StopMotors();
                        }
                        MessageBox.Show(result);
                        return;
                    }
                    //需要电机运行的情况下
                    if (defaultSetting.EnableMotor)
                    {
                        if (type == MeasureType.CameraMeasure ||
                            type == MeasureType.WhiteBalanceFaceCalibrate)
                        {
                            // After a successful slide on a translation stage that was not
                            // stopped, the code waits 500 ms and moves back to the measure
                            // position. A missing camera returns an empty string, which counts as
                            // success.
                            result = await slideTask;
                            if (string.IsNullOrEmpty(result) &&
                                defaultSetting.isTranslationStage &&
                                !stopCamera)
                            {
                                result = await Task.Run(() =>
                                {
                                    System.Threading.Thread.Sleep(500);
                                    if (GlobalData.baseCamera == null)
                                        return "";
                                    return GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure);
                                });
                            }
                            if (!string.IsNullOrEmpty(result))
                            {
                                // A failed slide or a failed return move stops the camera before
                                // the message is shown.
                                GlobalData.baseCamera.StopCamera();
                                MessageBox.Show(result);
                                return;
                            }
                        }
                        else if (type == MeasureType.CameraMeasureWhithAutoExposure)
                        {
                            // Replaces the earlier 5000 loading form with a 20000 one for the
                            // auto-exposure sweep.
                            FormShowHelper.CloseLoadingForm();
                            FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_auot_exposureTime_tip"), 20000, true);
                            result = await Task.Run(() =>
                            {
                                result = string.Empty;
                                // Each motor's target speed is set and its direction set to false.
                                // The first failure returns at once, so motors after it keep their
                                // old direction.
                                for (int i = 0; i < ModbusHelper.MotorList.Count; i++)
                                {
                                    result = XYMotor.SetTargetSpeed(ModbusHelper.MotorList[i].MotorAdress, ModbusHelper.MotorList[i].targetSpeed);
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        return result;
                                    }
                                    ModbusHelper.MotorList[i].direction = false;
                                }
                                // Without a translation stage, the first motor runs at constant
                                // speed. With one, it moves by endX - startX (for example 900 -
                                // 100 = 800), the camera stops, and every direction is set back to
                                // true.
                                if (!defaultSetting.isTranslationStage)
                                {
                                    return XYMotor.MotorSpeedMove((int)ModbusHelper.MotorList[0].MotorAdress, ModbusHelper.MotorList[0].targetSpeed);
                                }
                                else
                                {
                                    result = XYMotor.MotorMoveRef((int)ModbusHelper.MotorList[0].MotorAdress,
                                        true, GlobalData.baseCamera.endX - GlobalData.baseCamera.startX);
                                    GlobalData.baseCamera.StopCamera();
                                    for (int i = 0; i < ModbusHelper.MotorList.Count; i++)
                                    {
                                        ModbusHelper.MotorList[i].direction = true;
                                    }
                                    return result;
                                }
                            });
                            // Mirrors the camera-measure path: after a successful sweep on a stage
                            // that was not stopped, it waits 500 ms and returns to the measure
                            // position.
                            if (string.IsNullOrEmpty(result) &&
                                defaultSetting.isTranslationStage &&
                                !stopCamera)
                            {
                                result = await Task.Run(() =>
                                {
                                    System.Threading.Thread.Sleep(500);
                                    return GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure);
                                });
                            }
                            if (!string.IsNullOrEmpty(result))
                            {
                                GlobalData.baseCamera.StopCamera();
                                MessageBox.Show(result);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from the body, including one after an await, is logged and
                // shown, and the run ends.
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 开启电机
        /// </summary>
        /// <returns></returns>
        private string StartMove()
        {
            // Runs on the thread pool through Task.Run. It sets every motor's target speed and
            // stops at the first error text. It expects at least one motor, because MotorList[0]
            // throws ArgumentOutOfRangeException on an empty list, and that exception reaches
            // StartCamera's catch through the await.
            string result = string.Empty;
            for (int i = 0; i < ModbusHelper.MotorList.Count; i++)
            {
                result = XYMotor.SetTargetSpeed(ModbusHelper.MotorList[i].MotorAdress, ModbusHelper.MotorList[i].targetSpeed);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            // Without a translation stage, the first motor runs at constant speed and its result
            // is returned. Otherwise it moves by endX - startX, and the camera is stopped once
            // that call returns, whatever its result.
            if (!defaultSetting.isTranslationStage)
            {
                return XYMotor.MotorSpeedMove((int)ModbusHelper.MotorList[0].MotorAdress, ModbusHelper.MotorList[0].targetSpeed);
            }
            else
            {
                result = XYMotor.MotorMoveRef((int)ModbusHelper.MotorList[0].MotorAdress,
                    true, GlobalData.baseCamera.endX - GlobalData.baseCamera.startX);
                GlobalData.baseCamera.StopCamera();
                return result;
            }
        }
        /// <summary>
        /// 随意取样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Preview needs a connected camera and a successful open.
            if (GlobalData.baseCamera == null ||
                !GlobalData.baseCamera.IsCameraConnect || !isCameraOpened)
            {
                MessageBox.Show(ExFun.ToLanguage("key_camera_is_not_open"));
                return;
            }
            if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X ||
                GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                // In ImageSpec mode, preview shoots a picture instead of starting a capture,
                // moving to sample position 1 first when motors are enabled. It leaves takePhoto
                // set for the next camera measure.
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    if (defaultSetting.EnableMotor)
                    {
                        var result = await Task.Run(() => GlobalData.baseCamera.MoveToSamplePosition(1, true));
                        if (!string.IsNullOrEmpty(result))
                        {
                            MessageBox.Show(result);
                            return;
                        }
                    }
                    formTakePhotos.ShootPic(false);
                    takePhoto = true;
                }
                else
                {
                    StartCamera(MeasureType.None);
                }
            }
            else
            {
                StartCamera(MeasureType.None);
            }
        }

        /// <summary>
        /// 相机测量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (GlobalData.baseCamera == null ||
               !GlobalData.baseCamera.IsCameraConnect || !isCameraOpened)
            {
                MessageBox.Show(ExFun.ToLanguage("key_camera_is_not_open"));
                return;
            }
            // A pending picture from preview is shot again with true and cleared before the
            // measurement starts.
            if (takePhoto)
            {
                formTakePhotos.ShootPic(true);
                takePhoto = false;
            }
            // The AutoExposure setting alone decides between the auto-exposure run and the plain
            // camera measure.
            StartCamera(defaultSetting.AutoExposure ? MeasureType.CameraMeasureWhithAutoExposure : MeasureType.CameraMeasure);
        }


        /// <summary>
        /// 视频录音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecord_ItemClick(object sender, ItemClickEventArgs e)
        {
            // StartCamera shows the save dialog for this type and records to the chosen .spe file.
            StartCamera(MeasureType.Record);
        }

        /// <summary>
        /// 白平衡校准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWhiteCalib_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Area calibration works on the current preview image, so it needs an image but
            // no open camera; line and face calibration need an open camera and start a capture.
            if (defaultSetting.AdjustType == EnumAdjustType.Area)
            {
                if (picturePreview.Image == null)
                {
                    FormShowHelper.ShowMessage(ExFun.ToLanguage("key_image_data_empty"), null, MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }
                // Five parallel lists, each holding one entry for the single preview image: angle
                // 0, X offset 0, Y offset 1 and ratio 1.
                List<Bitmap> listMax = new List<Bitmap>();
                List<float> listRotateAngle = new List<float>();
                List<float> listOffsetX = new List<float>();
                List<float> listOffsetY = new List<float>();
                List<float> listRatio = new List<float>();
                // An `as` cast gives null if the picture box holds an Image that is not a Bitmap.
                listMax.Add(picturePreview.Image as Bitmap);
                listRotateAngle.Add(0F);
                listOffsetX.Add(0);
                listOffsetY.Add(1);
                listRatio.Add(1);
                ImageSpec.UserControls.FormSelectArea selectForm = new ImageSpec.UserControls.FormSelectArea(
                    new ImageSpec.Spectral.ImageSplitData(listMax, listRotateAngle, listOffsetX, listOffsetY, listRatio,
                    picturePreview.Image.Width, picturePreview.Image.Height, picturePreview.Image.PixelFormat), hdr);
                // After the area dialog finishes a reflect calibration, the simple-setting form is
                // told through this callback.
                selectForm.ActionReflectCalibration = () =>
                {
                    formSimpleSetting?.ReflectCalibrationDone();
                };
                FormShowHelper.ShowDialog(selectForm, FormBorderStyle.FixedDialog);
            }
            else
            {
                if (GlobalData.baseCamera == null ||
                  !GlobalData.baseCamera.IsCameraConnect || !isCameraOpened)
                {
                    MessageBox.Show(ExFun.ToLanguage("key_camera_is_not_open"));
                    return;
                }
                if (MessageBox.Show(ExFun.ToLanguage("key_start_reflect_calibration"),
                    ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != System.Windows.Forms.DialogResult.Yes) return;        //开始反射校验
                // After confirmation, Line starts WhiteBalanceCalibrate and Face starts
                // WhiteBalanceFaceCalibrate; any other adjust type does nothing.
                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                {
                    StartCamera(MeasureType.WhiteBalanceCalibrate);
                }
                else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                {
                    StartCamera(MeasureType.WhiteBalanceFaceCalibrate);
                }
            }
        }

        /// <summary>
        /// 暗电流测量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDark_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Needs an open camera and two confirmations, a Yes/No and then an OK/Cancel. Inside
            // StartCamera, DarkCurrent skips the dark and white data checks and every motor step,
            // so it runs a plain preview capture.
            if (GlobalData.baseCamera == null ||
                !GlobalData.baseCamera.IsCameraConnect || !isCameraOpened)
            {
                MessageBox.Show(ExFun.ToLanguage("key_camera_is_not_open"));
                return;
            }
            if (MessageBox.Show(ExFun.ToLanguage("key_sure_dark_measure"),
                ExFun.ToLanguage("key_tip"),
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                != System.Windows.Forms.DialogResult.Yes) return;
            if (MessageBox.Show(ExFun.ToLanguage("key_dark_measuring_tip"),
    ExFun.ToLanguage("key_tip"),
    MessageBoxButtons.OKCancel, MessageBoxIcon.None) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            StartCamera(MeasureType.DarkCurrent);
        }

    }
}
