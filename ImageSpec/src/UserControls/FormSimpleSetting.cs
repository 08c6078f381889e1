/*
 * Binds a settings window for the camera, the motor, the light, the lens and the display controls
 * to the shared GlobalData.defaultSetting and GlobalData.baseCamera. User edits go to the
 * connected camera or motor, are saved in the settings object and are reported to the owner
 * through PropertyChanged as a key and a value. The public write-only setters fill the controls
 * with their own ValueChanged handlers detached, so loading values does not send anything back.
 * The edit handlers call each other in a chain: an exposure change recomputes the frame rate, and
 * a frame-rate change recomputes the motor speed. UpdateUI decides which groups are visible.
 * UpdateWaveIndex fills the R, G and B channel lists, and initRGBIndex picks which display sliders
 * are shown.
 */
using DevExpress.XtraEditors;
using ImageSpec.Tools;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LorvaTix.Models.Enums;


namespace ImageSpec.UserControls
{
    public partial class FormSimpleSetting : Form
    {
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public Action<string, object> PropertyChanged;

        /// <summary>
        /// Motor number passed to the XYMotor calls of the move-to and run buttons. It starts at 1,
        /// and SetTargetSpeed receives it cast to byte.
        /// </summary>
        private int SelectMotor = 1;
        /// <summary>
        /// Replaces the designer's fixed captions with ExFun.ToLanguage lookups, so it must run
        /// after InitializeComponent has created the controls. Some controls are assigned more than
        /// once and the last assignment wins. For example, the two calibration radio buttons end
        /// with the origin-data and after-calibration texts, not the enable and disable texts set
        /// first.
        /// </summary>
        public FormSimpleSetting()
        {
            InitializeComponent();
            rdoAfterCalibration.Text = ExFun.ToLanguage("key_enable");
            rdoOrigin.Text = ExFun.ToLanguage("key_disable");
            groupBox2.Text = ExFun.ToLanguage("key_motor");
            this.btnStop.Text = ExFun.ToLanguage("key_stop");
            this.btn2SamplePos.Text = ExFun.ToLanguage("key_sample_position");
            this.btn2MeasurePos.Text = ExFun.ToLanguage("key_measure_position");
            this.btnReset.Text = ExFun.ToLanguage("key_rest");
            groupBox3.Text = ExFun.ToLanguage("key_lens");
            this.btnAutoFocal.Text = ExFun.ToLanguage("key_auto_focus");
            groupBox4.Text = ExFun.ToLanguage("key_light_source");
            this.btnCloseLight.Text = ExFun.ToLanguage("key_close");
            this.btnOpenLight.Text = ExFun.ToLanguage("key_on");
            groupBox5.Text = ExFun.ToLanguage("key_display_settings");
            label8.Text = ExFun.ToLanguage("key_display_mode");
            this.checkBoxAutoExposure.Text = ExFun.ToLanguage("key_auto_exposure_time");
            this.checkBoxAutoFrameRate.Text = ExFun.ToLanguage("key_auto_frame_rate");
            label10.Text = ExFun.ToLanguage("key_gain");
            label57.Text = ExFun.ToLanguage("key_gain");

            label9.Text = ExFun.ToLanguage("key_cureent_collection_fram");
            // Only the unit text comes from the language table. ShowFrame later replaces the
            // leading 0 with the measured rate.
            lblFrame.Text = "0" + ExFun.ToLanguage("key_frame_rate_unit");
            chxAutoSpeed.Text = ExFun.ToLanguage("key_automotor");
            label2.Text = ExFun.ToLanguage("key_speed");
            this.btnStop.Text = ExFun.ToLanguage("key_stop");
            this.btnMoveTo.Text = ExFun.ToLanguage("key_move_to");
            label1.Text = ExFun.ToLanguage("key_actual_acquired_image");
            label5.Text = ExFun.ToLanguage("key_rgb_255_value");
            rdoCustomRgb.Text = ExFun.ToLanguage("key_custom");
            label16.Text = ExFun.ToLanguage("key_brightness_adjustment");
            // The unit is appended after the translated text, matching the whole-number values
            // that nudExporsureTime accepts.
            label55.Text = ExFun.ToLanguage("key_exposure_time") + "(us)";
            label56.Text = ExFun.ToLanguage("key_frame_rate");

            groupBox1.Text = ExFun.ToLanguage("key_camera");
            lblFrameNum.Text = ExFun.ToLanguage("key_acquisition_frames");

            rdoOrigin.Text = ExFun.ToLanguage("key_origin_data");
            rdoAfterCalibration.Text = ExFun.ToLanguage("key_data_after_calibration");

            radioButtonGainLow.Text = ExFun.ToLanguage("key_low");
            radioButtonGainHeight.Text = ExFun.ToLanguage("key_height");
        }

        /// <summary>
        /// Copies the stored settings into the controls. Exposure, gain and frame count go through
        /// setters that detach their handlers, so nothing is written back. FrameRate does not
        /// detach its handler. If the stored rate differs from the designer's 120,
        /// nudFrame_ValueChanged runs, pushes the rate to a connected camera and recomputes the
        /// motor speed.
        /// </summary>
        private void FormSimpleSetting_Load(object sender, EventArgs e)
        {
            this.ExporsueTime = GlobalData.defaultSetting.ExposureTime;
            this.FrameRate = GlobalData.defaultSetting.AcquisitionFrameRate;
            this.Gain = GlobalData.defaultSetting.Gain;
            this.FrameNum = GlobalData.defaultSetting.GrabCount;
            if (currentMotor != null)
            {
                // Inverse of the conversion in nudSpeed_ValueChanged. A stored targetSpeed of 400
                // with ScrewsPitch 5 shows 400 / 200 * 5 = 10 in nudSpeed. The 1f keeps the
                // division in floating point.
                this.TargetSpeed = (currentMotor.targetSpeed * 1f / 200f) * currentMotor.ScrewsPitch;
                this.Direction = currentMotor.direction;
            }

            // Besides setting the radio buttons and panels, the EnableCIE setter is also what
            // subscribes rdoCIERGB_CheckedChanged.
            this.EnableCIE = defaultSetting.EnableCIERgb;
            // This assignment is not shielded from its handler. The designer checks
            // rdoAfterCalibration, so a stored false unchecks it. That runs
            // rdoEnableWB_CheckedChanged, which raises PropertyChanged and rebuilds the RGB
            // panels.
            this.rdoAfterCalibration.Checked = GlobalData.defaultSetting.EnableWhiteBalance;
            // Both of these check boxes start checked in the designer, so a stored false runs
            // their handlers. chxAutoSpeed_CheckedChanged re-enables nudSpeed.
            // checkBoxAutoFrameRate_CheckedChanged re-enables nudFrame and applies the frame rate
            // again. A CheckBox raises CheckedChanged only on an actual change.
            this.chxAutoSpeed.Checked = defaultSetting.autoSpeed;
            this.checkBoxAutoFrameRate.Checked = defaultSetting.AutoFrameRate;
            this.checkBoxAutoExposure.Checked = defaultSetting.AutoExposure;
            //计算RGB光谱通道
            initRGBIndex();
        }


        #region 曝光时间
        /// <summary>
        /// 曝光时间
        /// </summary>
        public int ExporsueTime
        {
            // Write-only setter. It fills the control with nudExporsureTime_ValueChanged detached,
            // so the camera is not set and no PropertyChanged is raised. TrySetValue clamps the
            // value into the control's range of 1 to 60000000.
            set
            {
                this.nudExporsureTime.ValueChanged -= new EventHandler(this.nudExporsureTime_ValueChanged);
                TrySetValue(value, nudExporsureTime);
                this.nudExporsureTime.ValueChanged += new EventHandler(this.nudExporsureTime_ValueChanged);
            }
        }

        /// <summary>
        /// Clamps the value before assigning it, because NumericUpDown.Value throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum. For nudGain, whose range is 0 to
        /// 20, an input of 25 shows 20 and -1 shows 0.
        /// </summary>
        private static void TrySetValue(decimal value, NumericUpDown numericUpDown)
        {
            decimal val = value; ;
            if (val > numericUpDown.Maximum)
            {
                val = numericUpDown.Maximum;
            }
            if (val < numericUpDown.Minimum)
            {
                val = numericUpDown.Minimum;
            }
            numericUpDown.Value = val;
        }
        #endregion

        #region 帧频
        /// <summary>
        /// 帧频
        /// </summary>
        public double FrameRate
        {
            // Unlike the other setters, this one keeps nudFrame_ValueChanged attached. A changed
            // value therefore goes to the camera, is capped by exposure and MaxFrameRate, and
            // updates the motor speed. Convert.ToDecimal throws OverflowException for NaN or
            // infinity.
            set
            {
                TrySetValue(Convert.ToDecimal(value), nudFrame);
            }
        }

        /// <summary>
        /// 最大帧频
        /// </summary>
        public double MaxFrameRate
        {
            // Upper bound that nudFrame_ValueChanged applies to the frame rate. A connected camera
            // gets 1000, except the one configured camera type singled out here, which gets 41.
            // Without a connected camera the bound is 200.
            get
            {
                if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
                {
                    if (defaultSetting.cameraType == EnumCameraType.Basler)
                    {
                        return 1000;
                    }
                    else if (defaultSetting.cameraType == EnumCameraType.ToupCamera)
                    {
                        return 41;
                    }
                    return 1000;
                }

                return 200;
            }
        }
        #endregion

        #region 增益
        /// <summary>
        /// 增益
        /// </summary>
        public float Gain
        {
            set
            {
                // Detaches nudGain_ValueChanged while filling the control, so neither the camera
                // nor the stored Gain changes.
                this.nudGain.ValueChanged -= new EventHandler(this.nudGain_ValueChanged);
                TrySetValue(Convert.ToDecimal(value), nudGain);
                this.nudGain.ValueChanged += new EventHandler(this.nudGain_ValueChanged);
            }
        }

        /// <summary>
        /// Selects the low or the high radio button. radioButtonGainLow's handler stays attached,
        /// so a change sends the matching value to a connected camera and raises GainEther.
        /// </summary>
        public bool GainEther
        {
            set
            {
                radioButtonGainLow.Checked = value;
                radioButtonGainHeight.Checked = !value;
            }
        }
        #endregion

        #region 帧数
        /// <summary>
        /// 帧数
        /// </summary>
        public int FrameNum
        {
            set
            {
                // Fills nudFramNum without storing GrabCount or raising MeasureLength; values
                // above 10000 become 10000.
                this.nudFramNum.ValueChanged -= new EventHandler(this.nudFramNum_ValueChanged);
                TrySetValue(value, nudFramNum);
                this.nudFramNum.ValueChanged += new EventHandler(this.nudFramNum_ValueChanged);
            }
        }
        #endregion

        #region 目标速度
        /// <summary>
        /// 目标速度
        /// </summary>
        public float TargetSpeed
        {
            set
            {
                // Takes a value in mm/s and fills nudSpeed without running nudSpeed_ValueChanged,
                // so the motor parameter is not rewritten. Values above 30 become 30.
                this.nudSpeed.ValueChanged -= new EventHandler(this.nudSpeed_ValueChanged);
                TrySetValue((decimal)(value), nudSpeed);
                this.nudSpeed.ValueChanged += new EventHandler(this.nudSpeed_ValueChanged);
            }
        }
        #endregion

        #region ShowFrame
        /// <summary>
        /// N2 gives two decimals and uses the current culture's group separator. For example,
        /// 29.971 shows as 29.97 followed by the translated unit.
        /// </summary>
        public void ShowFrame(float frameRate)
        {
            lblFrame.Text = string.Format("{0:N2}{1}", frameRate, ExFun.ToLanguage("key_frame_rate_unit"));
        }
        #endregion

        /// <summary>
        /// 连续模式下，应该禁用控件的0.1s后才使能
        /// </summary>
        /// <param name="enabled"></param>
        public void EnableControl(bool enabled)
        {
            // The origin and after-calibration pair follows the argument. The CIE and custom radio
            // buttons stay disabled for the three camera types tested, whatever the argument, and
            // follow the argument for any other type.
            panel4.Enabled = enabled;
            rdoCIERGB.Enabled = defaultSetting.cameraType == EnumCameraType.EtherCamera || defaultSetting.cameraType == EnumCameraType.PFCamera || defaultSetting.cameraType == EnumCameraType.ToupCamera ? false : enabled;
            rdoCustomRgb.Enabled = defaultSetting.cameraType == EnumCameraType.EtherCamera || defaultSetting.cameraType == EnumCameraType.PFCamera || defaultSetting.cameraType == EnumCameraType.ToupCamera ? false : enabled;
        }

        #region UpdateUI

        /// <summary>
        /// Shows or hides groups according to the device type, use type, motor type and camera type
        /// in GlobalData.defaultSetting. Each device branch sets the motor panels, the gain panel
        /// and the display-mode radio buttons. The steps after the branches apply to every type. A
        /// motor type other than none or EncoderMotor leaves the motor panels as they were.
        /// </summary>
        public void UpdateUI()
        {
            if (GlobalData.defaultSetting.deviceType == 0)
            {
                // 电机
                if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.none)
                {
                    this.panel1.Visible = false;
                    this.panel2.Visible = true;
                    // Unchecking a checked box runs chxAutoSpeed_CheckedChanged. That stores
                    // autoSpeed as false and re-enables nudSpeed before the box is hidden.
                    this.chxAutoSpeed.Checked = false;
                    this.chxAutoSpeed.Visible = false;
                }
                else if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.EncoderMotor)
                {
                    this.panel1.Visible = true;
                    this.panel2.Visible = false;
                    this.chxAutoSpeed.Visible = true;
                }
                // panel6 holds the frame-count input and is hidden when the motor drives a
                // translation stage. The same test is repeated after all branches, and that later
                // result is the one that stays.
                if (GlobalData.defaultSetting.isTranslationStage && GlobalData.defaultSetting.EnableMotor)
                {
                    this.panel6.Visible = false;
                }
                else
                {
                    this.panel6.Visible = true;
                }

                // Color
                this.panelGain.Visible = true;
                this.panelGainEther.Visible = false;


                this.rdoCIERGB.Enabled = true;
                this.rdoCustomRgb.Enabled = true;
                this.rdoCIERGB.Visible = true;
                this.rdoCustomRgb.Visible = true;
            }
            else if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X)
            {
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.FigSpec)
                {
                    // 电机
                    if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.none)
                    {
                        this.panel1.Visible = false;
                        this.panel2.Visible = true;
                        this.chxAutoSpeed.Checked = false;
                        this.chxAutoSpeed.Visible = false;
                    }
                    else if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.EncoderMotor)
                    {
                        this.panel1.Visible = true;
                        this.panel2.Visible = false;
                        this.chxAutoSpeed.Visible = true;
                    }
                    if (GlobalData.defaultSetting.isTranslationStage && GlobalData.defaultSetting.EnableMotor)
                    {
                        this.panel6.Visible = false;
                    }
                    else
                    {
                        this.panel6.Visible = true;
                    }
                }

                // The ImageSpec use type hides both motor panels and the frame-count row. The
                // common translation-stage check below sets the frame-count row again.
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    this.panel1.Visible = false;
                    this.panel2.Visible = false;
                    this.chxAutoSpeed.Visible = true;
                    this.panel6.Visible = false;
                }


                // Color
                this.panelGain.Visible = true;
                this.panelGainEther.Visible = false;
                this.rdoCIERGB.Enabled = true;
                this.rdoCustomRgb.Enabled = true;
                this.rdoCIERGB.Visible = true;
                this.rdoCustomRgb.Visible = true;
            }
            else if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5X)
            {
                // 电机
                if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.none)
                {
                    this.panel1.Visible = false;
                    this.panel2.Visible = true;
                    this.chxAutoSpeed.Checked = false;
                    this.chxAutoSpeed.Visible = false;
                }
                else if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.EncoderMotor)
                {
                    this.panel1.Visible = true;
                    this.panel2.Visible = false;
                    this.chxAutoSpeed.Visible = true;
                }

                // Only this camera type swaps the numeric gain for the low and high pair. Camera
                // types other than the three tested keep whichever panel was visible before.
                if (defaultSetting.cameraType == EnumCameraType.EtherCamera)
                {
                    this.panelGain.Visible = false;
                    this.panelGainEther.Visible = true;
                }
                else if (defaultSetting.cameraType == EnumCameraType.PFCamera || defaultSetting.cameraType == EnumCameraType.ToupCamera)
                {
                    this.panelGain.Visible = true;
                    this.panelGainEther.Visible = false;
                }

                if (GlobalData.defaultSetting.isTranslationStage && GlobalData.defaultSetting.EnableMotor)
                {
                    this.panel6.Visible = false;
                }
                else
                {
                    this.panel6.Visible = true;
                }

                // Color
                this.checkBoxAutoFrameRate_CheckedChanged(null, null);
                // Forces custom RGB, just after the call above re-applies the auto frame-rate
                // rule. If rdoCIERGB was checked and its handler is attached, unchecking it runs
                // rdoCIERGB_CheckedChanged, which stores EnableCIERgb as false. The buttons are
                // then disabled and hidden, so the mode cannot be switched back here.
                this.rdoCIERGB.Checked = false;
                this.rdoCIERGB.Enabled = false;
                this.rdoCustomRgb.Checked = true;
                this.rdoCustomRgb.Enabled = false;
                this.rdoCIERGB.Visible = false;
                this.rdoCustomRgb.Visible = false;
            }
            else if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.FigSpec)
                {
                    // 电机
                    if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.none)
                    {
                        this.panel1.Visible = false;
                        this.panel2.Visible = true;
                        this.chxAutoSpeed.Checked = false;
                        this.chxAutoSpeed.Visible = false;
                    }
                    else if (GlobalData.defaultSetting.motorType == LorvaTix.Models.Enums.EnumMotorType.EncoderMotor)
                    {
                        this.panel1.Visible = true;
                        this.panel2.Visible = false;
                        this.chxAutoSpeed.Visible = true;
                    }
                    if (GlobalData.defaultSetting.isTranslationStage && GlobalData.defaultSetting.EnableMotor)
                    {
                        this.panel6.Visible = false;
                    }
                    else
                    {
                        this.panel6.Visible = true;
                    }
                }

                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    this.panel1.Visible = false;
                    this.panel2.Visible = false;
                    this.panel6.Visible = false;
                    this.chxAutoSpeed.Visible = true;
                }

                if (defaultSetting.cameraType == EnumCameraType.EtherCamera)
                {
                    this.panelGain.Visible = false;
                    this.panelGainEther.Visible = true;
                }
                else if (defaultSetting.cameraType == EnumCameraType.PFCamera || defaultSetting.cameraType == EnumCameraType.ToupCamera)
                {
                    this.panelGain.Visible = true;
                    this.panelGainEther.Visible = false;
                }

                // Color
                this.rdoCIERGB.Checked = false;
                this.rdoCIERGB.Enabled = false;
                this.rdoCustomRgb.Checked = true;
                this.rdoCustomRgb.Enabled = false;
                this.rdoCIERGB.Visible = false;
                this.rdoCustomRgb.Visible = false;
            }

            // These steps apply to every device type. The motor group needs EnableMotor. The lens
            // group needs focus control and one of two device types. The light group needs both
            // LED flags.
            this.groupBox2.Visible = GlobalData.defaultSetting.EnableMotor;
            this.groupBox3.Visible = GlobalData.defaultSetting.focusControl && (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X || GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging);
            if (GlobalData.defaultSetting.isTranslationStage && GlobalData.defaultSetting.EnableMotor)
            {
                this.panel6.Visible = false;
            }
            else
            {
                this.panel6.Visible = true;
            }

            this.groupBox4.Visible = GlobalData.defaultSetting.ledControl && GlobalData.defaultSetting.ledManual;
            // Refreshes the direction radio buttons from the first motor without running
            // rdo1_CheckedChanged.
            if (currentMotor != null)
            {
                this.Direction = currentMotor.direction;
            }
        }

        #endregion

        /// <summary>
        /// 获取当前电机
        /// </summary>
        private XYMotor currentMotor { get { return GlobalData.defaultSetting.motorList.Count == 0 ? null : GlobalData.defaultSetting.motorList.First(); } }


        /// <summary>
        /// 获取LED控制器
        /// </summary>
        LEDControl LEDControl
        {
            // Reads the controller through GlobalData.baseCamera on every access, so baseCamera
            // must be set before any LED or focus button is used.
            get
            {
                return GlobalData.baseCamera.lEDControl;
            }
        }

        /// <summary>
        /// 检查是否准备就绪
        /// </summary>
        /// <returns></returns>
        public bool IsReady()
        {
            // Makes one connection attempt when the controller is disconnected and shows any error
            // text. The result still requires both a connection and isNotLocked, so a failed
            // attempt returns false.
            if (!this.LEDControl.IsConnected)
            {
                string msg = this.LEDControl.ConnectMotor();

                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
            }

            return this.LEDControl.IsConnected && this.LEDControl.isNotLocked();
        }

        /// <summary>
        /// Raises EnableWhiteBalance as true only while calibrated data is selected; the setting
        /// itself is not changed here. Nothing is raised while the raw-data button is selected.
        /// </summary>
        public void ReflectCalibrationDone()
        {
            if (this.rdoAfterCalibration.Checked)
            {
                PropertyChanged.Invoke("EnableWhiteBalance", this.rdoAfterCalibration.Checked);
            }
        }

        #region 自动对焦
        //自动对焦
        private async void btnAutoFocal_Click(object sender, EventArgs e)
        {
            // Stops here when the LED controller cannot be connected or is locked.
            if (!this.IsReady()) return;

            float laserPos = 0;
            short lensPos = 0;
            txtAutoFocus.Text = string.Empty;
            // AutoFocus runs on a pool thread. The captured locals receive its out values and are
            // read after the await, back on the UI thread. An empty message means success, and
            // laserPos is shown to three decimals, so 12.34567 shows as 12.346.
            string msg = await Task.Run(() =>
            {
                return this.LEDControl.AutoFocus(out laserPos, out lensPos);
            });

            if (string.IsNullOrEmpty(msg))
            {
                txtAutoFocus.Text = string.Format(ExFun.ToLanguage("key_focusing_completed"), Math.Round(laserPos, 3));
            }
            else
            {
                MessageBox.Show(ExFun.ToLanguage("key_autofocus_failed") + msg);
            }
        }
        #endregion

        #region 曝光时间
        //曝光时间
        public void nudExporsureTime_ValueChanged(object sender, EventArgs e)
        {
            // Truncates to whole microseconds. With a connected camera it writes ExposureTime,
            // waits 100 ms, reads back the value the camera accepted and shows it with this
            // handler detached, so the readback does not run the handler again. The stored setting
            // and the PropertyChanged value both use the read-back number.
            int time = (int)this.nudExporsureTime.Value;
            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
            {
                string msg = GlobalData.baseCamera.SetFloatValue("ExposureTime", time);

                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                System.Threading.Thread.Sleep(100);
                time = (int)GlobalData.baseCamera.GetFloatValue("ExposureTime");
                this.nudExporsureTime.ValueChanged -= new EventHandler(this.nudExporsureTime_ValueChanged);
                this.nudExporsureTime.Value = time;
                this.nudExporsureTime.ValueChanged += new EventHandler(this.nudExporsureTime_ValueChanged);
            }
            GlobalData.defaultSetting.ExposureTime = time;

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged("ExposureTime", time);
            }

            // Runs last, so nudFrame_ValueChanged computes its limit from the ExposureTime just
            // stored.
            this.nudFrame_ValueChanged(null, null);
        }
        #endregion

        #region 帧率
        //帧率
        private void nudFrame_ValueChanged(object sender, EventArgs e)
        {
            // Highest rate the exposure allows: 1000000 divided by the exposure, rounded to two
            // decimals. An exposure of 3000 gives 333.33. A zero exposure gives infinity, which
            // the MaxFrameRate cap below replaces.
            double fram = Math.Round(1000000f / GlobalData.defaultSetting.ExposureTime, 2);//计算想要的最大速度
            double setFram = (double)this.nudFrame.Value;

            fram = Math.Min(fram, MaxFrameRate);//根据曝光时间选择最大的帧频

            // The requested rate is capped by that limit, and in auto mode replaced by it. With
            // exposure 20000 the limit is 50, so a request of 120 becomes 50. With exposure 1000
            // and no camera, the limit is 200.
            if (setFram > fram)
            {
                setFram = fram;
            }
            if (checkBoxAutoFrameRate.Checked)
            {
                setFram = fram;
            }

            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
            {

                // Writes the rate, waits 500 ms, then shows the camera's reported rate with this
                // handler detached. Without a camera, the computed value is stored as it is.
                string msg = GlobalData.baseCamera.SetFloatValue("AcquisitionFrameRate", (float)(setFram));
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                System.Threading.Thread.Sleep(500);
                setFram = (float)(GlobalData.baseCamera.GetFloatValue("AcquisitionFrameRate"));

                this.nudFrame.ValueChanged -= new EventHandler(this.nudFrame_ValueChanged);
                this.nudFrame.Value = (decimal)setFram;
                this.nudFrame.ValueChanged += new EventHandler(this.nudFrame_ValueChanged);
            }

            // chxAutoSpeed_CheckedChanged, called at the end, derives the motor speed from the
            // rate shown in nudFrame.
            GlobalData.defaultSetting.AcquisitionFrameRate = setFram;

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged("AcquisitionFrameRate", setFram);
            }
            //自动设置电机速度
            this.chxAutoSpeed_CheckedChanged(null, null);
        }
        #endregion

        /// <summary>
        /// Stores the flag and locks nudFrame while auto is on. It then re-applies the frame-rate
        /// rule, which pushes the resulting rate and recomputes the motor speed.
        /// </summary>
        private void checkBoxAutoFrameRate_CheckedChanged(object sender, EventArgs e)
        {
            defaultSetting.AutoFrameRate = this.checkBoxAutoFrameRate.Checked;

            this.nudFrame.Enabled = !this.checkBoxAutoFrameRate.Checked;

            // Only a connected camera of the EtherCamera class gets a trigger-mode change: 1 in
            // auto mode and 0 otherwise.
            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect && GlobalData.baseCamera is ImageSpec.Tools.EtherCamera)
            {
                if (defaultSetting.AutoFrameRate)
                {
                    ((ImageSpec.Tools.EtherCamera)GlobalData.baseCamera).SetTriggerMode((char)1);
                }
                else
                {
                    ((ImageSpec.Tools.EtherCamera)GlobalData.baseCamera).SetTriggerMode((char)0);
                }
            }

            this.nudFrame_ValueChanged(null, null);
        }

        /// <summary>
        /// While auto speed is on, the speed is derived from nudFrame's rate, the horizontal
        /// binning and usually lenDistance / focalLength, with a factor of 5.86, 5 or 30 chosen by
        /// device and camera type. At 100 frames/s, binning 2, lenDistance 300 and focalLength 50,
        /// the 5.86 case gives 100 * 5.86 * 2 * 300 / 50 = 7032, which the cap below lowers to 30.
        /// </summary>
        private void chxAutoSpeed_CheckedChanged(object sender, EventArgs e)
        {
            this.nudSpeed.Enabled = !this.chxAutoSpeed.Checked;
            defaultSetting.autoSpeed = this.chxAutoSpeed.Checked;
            if (this.chxAutoSpeed.Checked)
            {
                double fram = (double)this.nudFrame.Value;

                double speed = 0;
                // If no branch below matches, speed stays 0 and nudSpeed is set to 0. The branches
                // that divide by 1000 instead of using lenDistance / focalLength give, at 100
                // frames/s and binning 2 with factor 5.86, 1.172.
                if (defaultSetting.deviceType == 0)
                {
                    speed = fram * 5.86 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS5X)
                {
                    if (defaultSetting.cameraType == EnumCameraType.ToupCamera)
                    {
                        speed = fram * 5 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                    }
                    else
                    {
                        speed = fram * 30 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                    }
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X)
                {
                    if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        speed = fram * 5.86 * defaultSetting.BinningHorizontal / 1000;
                    }
                    else if (defaultSetting.deviceUseType == EnumDeviceUseType.FigSpec)
                    {
                        speed = fram * 5.86 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                    }
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        if (defaultSetting.cameraType == EnumCameraType.ToupCamera)
                        {
                            speed = fram * 5 * defaultSetting.BinningHorizontal / 1000;
                        }
                        else
                        {
                            speed = fram * 30 * defaultSetting.BinningHorizontal / 1000;
                        }
                    }
                    else if (defaultSetting.deviceUseType == EnumDeviceUseType.FigSpec)
                    {
                        if (defaultSetting.cameraType == EnumCameraType.ToupCamera)
                        {
                            speed = fram * 5 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                        }
                        else
                        {
                            speed = fram * 30 * defaultSetting.BinningHorizontal * defaultSetting.lenDistance / defaultSetting.focalLength;
                        }
                    }
                }
                // Capped at nudSpeed.Maximum, which is 30 in the designer. nudSpeed's handler
                // stays attached, so a changed value is converted and sent to the motor.
                this.nudSpeed.Value = (decimal)Math.Min((int)nudSpeed.Maximum, speed);
            }
        }

        #region 增益
        //增益
        private void nudGain_ValueChanged(object sender, EventArgs e)
        {
            // The stored Gain takes the typed value. With a connected camera, the value the camera
            // reports back replaces it only in the PropertyChanged notification.
            float val = (float)this.nudGain.Value;
            GlobalData.defaultSetting.Gain = val;

            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
            {
                string msg = GlobalData.baseCamera.SetFloatValue("Gain", (float)this.nudGain.Value);

                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                //从采集卡获取当前增益
                val = GlobalData.baseCamera.GetFloatValue("Gain");
            }
            // Rounds to two decimals: 3.14159 becomes Math.Round(314.159) / 100 = 3.14.
            val = (float)(Math.Round(val * 100) / 100);
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged("Gain", val);
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking, because choosing the high button unchecks this
        /// one. Low sends 0 and high sends 2 under the GainEther name, and the same number is
        /// stored as Gain.
        /// </summary>
        private void radioButtonGainLow_CheckedChanged(object sender, EventArgs e)
        {
            if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
            {
                GlobalData.baseCamera.SetFloatValue("GainEther", radioButtonGainLow.Checked ? 0 : 2);
            }
            GlobalData.defaultSetting.Gain = (radioButtonGainLow.Checked ? 0 : 2);

            this.PropertyChanged("GainEther", radioButtonGainLow.Checked);
        }

        #endregion

        /// <summary>
        /// 方向
        /// </summary>
        private void cbxDirection_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 移动到
        /// </summary>
        private async void btnMoveTo_Click(object sender, EventArgs e)
        {
            // The target is read on the UI thread before Task.Run, because WinForms controls must
            // not be touched from a pool thread. The worker first applies the first motor's stored
            // targetSpeed, truncated to int, and moves only if that returns no error. Either error
            // text is then shown in one message box.
            float temp = (float)nudDstPosition.Value;
            string msg = await Task.Run(() =>
            {
                string error = XYMotor.SetTargetSpeed((byte)SelectMotor, (int)(currentMotor.targetSpeed));
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                return XYMotor.MotorMoveAbs(SelectMotor, temp);
            });
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// 2到放样位置
        /// </summary>
        private async void btn2SamplePos_Click(object sender, EventArgs e)
        {
            // Calls MoveToSamplePosition(1, true) on a pool thread so the window stays responsive,
            // then shows any non-empty error text.
            string msg = await Task.Run(() =>
            {
                return GlobalData.baseCamera.MoveToSamplePosition(1, true);
            });
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }
        }
        /// <summary>
        /// 2到测量位置
        /// </summary>
        private async void btn2MeasurePos_Click(object sender, EventArgs e)
        {
            // Calls Move2MeasurePosition with false and VerifyMeasure on a pool thread, then shows
            // any non-empty error text.
            string msg = await Task.Run(() =>
            {
                return GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure);
            });
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }
        }


        /// <summary>
        /// 运行
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e)
        {
            // Refuses to run without a Modbus connection. Otherwise it starts a continuous move at
            // the first motor's stored targetSpeed, which is on the converted scale that
            // nudSpeed_ValueChanged produces, not in mm/s.
            if (!ModbusHelper.IsConnected)
            {
                MessageBox.Show(ExFun.ToLanguage("key_please_connect_motor"));
                return;
            }
            string msg = XYMotor.MotorSpeedMove(SelectMotor, currentMotor.targetSpeed);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                return;
            }
        }


        /// <summary>
        /// 复位
        /// </summary>
        private async void btnReset_Click(object sender, EventArgs e)
        {
            // Resets the motors on a pool thread and shows any error text once the task completes.
            string msg = await Task.Run(() =>
            {
                return XYMotor.ResetMotors();
            });

            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Runs directly on the UI thread. Moves and resets run on pool threads, so this button
            // can still be clicked while they run.
            XYMotor.StopMotors();
        }

        /// <summary>
        /// Converts mm/s to the motor's scale as value / ScrewsPitch * 200, truncated to int, so 5
        /// mm/s at pitch 4 gives 250. Errors are shown only while Modbus is connected. Listeners
        /// receive the mm/s value. Nothing happens when no motor is configured.
        /// </summary>
        private void nudSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (currentMotor != null)
            {
                float speed = (float)(nudSpeed.Value / (decimal)currentMotor.ScrewsPitch) * 200f;
                string msg = currentMotor.SetMotorParam(EnumMotorParam.targetSpeed, (int)speed);

                if (!string.IsNullOrEmpty(msg) && ModbusHelper.IsConnected)
                {
                    MessageBox.Show(msg);
                }
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged("targetSpeed", (float)nudSpeed.Value);
                }
            }
        }

        /// <summary>
        /// Stores the count as GrabCount but reports it under the key MeasureLength.
        /// </summary>
        private void nudFramNum_ValueChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.GrabCount = (int)nudFramNum.Value;
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged("MeasureLength", (int)this.nudFramNum.Value);
            }
        }

        /// <summary>
        /// 方向正
        /// </summary>
        private void rdo1_CheckedChanged(object sender, EventArgs e)
        {

            // Only rdo1 has a handler. Choosing rdo2 unchecks rdo1, which runs this with false, so
            // both directions reach the motor.
            currentMotor.direction = rdo1.Checked;
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged("direction", rdo1.Checked);
            }
        }

        /// <summary>
        /// Sets both buttons with rdo1's handler detached, so neither the motor direction nor
        /// PropertyChanged is touched.
        /// </summary>
        public bool Direction
        {
            set
            {
                rdo1.CheckedChanged -= new EventHandler(this.rdo1_CheckedChanged);
                rdo1.Checked = value;
                rdo2.Checked = !value;
                rdo1.CheckedChanged += new EventHandler(this.rdo1_CheckedChanged);
            }
        }

        /// <summary>
        /// Connects on demand and stops if the connection returns error text; only then does it
        /// call OpenLed(1).
        /// </summary>
        private void btnOpenLight_Click(object sender, EventArgs e)
        {
            LEDControl led = GlobalData.baseCamera.lEDControl;
            if (!led.IsConnected)
            {
                string msg = led.ConnectMotor();
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                    return;
                }
            }

            led.OpenLed(1);
        }

        private void btnCloseLight_Click(object sender, EventArgs e)
        {
            // Calls CloseLed(1) directly, without the connection attempt that the open button
            // makes.
            GlobalData.baseCamera.lEDControl.CloseLed(1);
        }

        #region 显示设置

        #region  RGB波长下标事件
        /// <summary>
        /// R下标选择事件
        /// </summary>
        private void cbxR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared;
            // such calls change nothing.
            if (cbxR.SelectedIndex >= 0)
            {
                // The index is stored as a channel index. With ROI on, the camera's combo item
                // index is offset by WaveIndex[0]; a file's bands are listed from 0.
                defaultSetting.rIndex = cbxR.SelectedIndex + (defaultSetting.ROIZoneMode == ROIZoneMode.On && !bandsOfFile ? defaultSetting.WaveIndex[0] : 0);
                if (GlobalData.baseCamera != null)
                {
                    // The same channel index is also copied to the camera object when one exists.
                    GlobalData.baseCamera.rIndex = defaultSetting.rIndex;
                }
                // Re-applies the current display mode and raises EnableCIERgb. With CIE selected
                // and white balance off, this asks the user again.
                rdoCIERGB_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// G下标选择事件
        /// </summary>
        private void cbxG_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxG.SelectedIndex >= 0)
            {
                // With ROI on and WaveIndex starting at 40, list position 5 stores gIndex 45. For
                // a file's bands, position 5 stores 5.
                defaultSetting.gIndex = cbxG.SelectedIndex + (defaultSetting.ROIZoneMode == ROIZoneMode.On && !bandsOfFile ? defaultSetting.WaveIndex[0] : 0);
                if (GlobalData.baseCamera != null)
                {
                    GlobalData.baseCamera.gIndex = defaultSetting.gIndex;
                }
                rdoCIERGB_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// B下标选择事件
        /// </summary>
        private void cbxB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxB.SelectedIndex >= 0)
            {
                defaultSetting.bIndex = cbxB.SelectedIndex + (defaultSetting.ROIZoneMode == ROIZoneMode.On && !bandsOfFile ? defaultSetting.WaveIndex[0] : 0);
                if (GlobalData.baseCamera != null)
                {
                    GlobalData.baseCamera.bIndex = defaultSetting.bIndex;
                }
                rdoCIERGB_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// 输入RGB阀值的事件
        /// </summary>
        private void txtMaxSignal_KeyDown(object sender, KeyEventArgs e)
        {
            // Accepts input only on Enter while the box has focus. The trimmed text must parse as
            // an int above 0, so "0", "-5" or "12a" show the error and leave SignalThreshold
            // unchanged.
            if (e.KeyCode == Keys.Return && txtMaxSignal.Focused) //回车事件
            {
                int val;
                if (int.TryParse(txtMaxSignal.Text.Trim(), out val) && val > 0)
                {
                    defaultSetting.SignalThreshold = val;
                    rdoCIERGB_CheckedChanged(null, null);
                }
                else
                {
                    MessageBox.Show(ExFun.ToLanguage("key_please_enter_an_integer_greater_than_0"));
                }
            }
        }
        /// <summary>
        /// 文本框失去焦点事件
        /// </summary>
        private void txtMaxSignal_Leave(object sender, EventArgs e)
        {
        }
        #endregion

        #region 显示模式 RGB CIERGB 
        /// <summary>
        /// Shorthand that reads GlobalData.defaultSetting on each access rather than keeping its
        /// own copy.
        /// </summary>
        public DefaultSetting defaultSetting { get { return GlobalData.defaultSetting; } }

        /// <summary>
        /// 是否开启CIE RGB模式（rdoCustomRgb与rdoCIERGB只能同时有一个被选中）
        /// </summary>
        public bool EnableCIE
        {
            // Shows the R, G and B channel lists and enables the threshold box only in custom
            // mode. The designer does not subscribe rdoCIERGB_CheckedChanged, so the += here
            // connects it. The -= before it keeps a single subscription when the setter runs
            // again.
            set
            {
                this.rdoCIERGB.CheckedChanged -= new EventHandler(this.rdoCIERGB_CheckedChanged);
                this.rdoCIERGB.Checked = value;
                this.rdoCustomRgb.Checked = !(value);

                this.panelRIndex.Visible = !(value);
                this.panelGIndex.Visible = !(value);
                this.panelBIndex.Visible = !(value);
                this.txtMaxSignal.Enabled = !(value);

                this.rdoCIERGB.CheckedChanged += new EventHandler(this.rdoCIERGB_CheckedChanged);
            }
        }

        /// <summary>
        /// 更新光谱通道
        /// </summary>
        public void UpdateWaveIndex()
        {
            // Rebuilds the three lists from the camera's wavelengths after GetWavelength. Each
            // WaveIndex entry that lies inside WaveLengths_Camera becomes a 1-based label, so
            // index 9 at 550.04 nm shows as the channel word followed by 10:550.0nm.
            bandsOfFile = false;
            //设置阈值
            this.txtMaxSignal.Text = defaultSetting.SignalThreshold.ToString();
            //计算光谱通道
            defaultSetting.GetWavelength();
            //更新Wavelengths-camera
            MyStringConverter.SetValues(defaultSetting.WaveLengths_Camera);
            // The lists are cleared while the index handlers are still attached; the -1 guard in
            // those handlers covers this.
            cbxR.Items.Clear();
            cbxG.Items.Clear();
            cbxB.Items.Clear();
            for (int i = 0; i < GlobalData.defaultSetting.WaveIndex.Count; i++)
            {
                int idx = GlobalData.defaultSetting.WaveIndex[i];
                if (idx <= defaultSetting.WaveLengths_Camera.Length - 1)
                {
                    cbxR.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), idx + 1, defaultSetting.WaveLengths_Camera[idx].ToString("f1")));
                    cbxG.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), idx + 1, defaultSetting.WaveLengths_Camera[idx].ToString("f1")));
                    cbxB.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), idx + 1, defaultSetting.WaveLengths_Camera[idx].ToString("f1")));
                }
            }
            //初始化下标
            this.cbxR.SelectedIndexChanged -= new EventHandler(this.cbxR_SelectedIndexChanged);
            this.cbxG.SelectedIndexChanged -= new EventHandler(this.cbxG_SelectedIndexChanged);
            this.cbxB.SelectedIndexChanged -= new EventHandler(this.cbxB_SelectedIndexChanged);
            // With ROI on, WaveIndex must hold at least one entry, because its first and last
            // entries are read. Stored indexes are clamped to that span and turned into list
            // positions. With WaveIndex 40..99, a stored rIndex of 120 becomes 99 and list
            // position 59.
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                int minVal = GlobalData.defaultSetting.WaveIndex[0];
                int maxVal = GlobalData.defaultSetting.WaveIndex.Last();
                #region 修正

                if (defaultSetting.rIndex > maxVal)
                {
                    defaultSetting.rIndex = maxVal;
                }
                if (defaultSetting.rIndex < minVal)
                {
                    defaultSetting.rIndex = minVal;
                }

                if (defaultSetting.gIndex > maxVal)
                {
                    defaultSetting.gIndex = maxVal;
                }
                if (defaultSetting.gIndex < minVal)
                {
                    defaultSetting.gIndex = minVal;
                }

                if (defaultSetting.bIndex > maxVal)
                {
                    defaultSetting.bIndex = maxVal;
                }
                if (defaultSetting.bIndex < minVal)
                {
                    defaultSetting.bIndex = minVal;
                }

                #endregion

                cbxR.SelectedIndex = (int)defaultSetting.rIndex - minVal;
                cbxG.SelectedIndex = (int)defaultSetting.gIndex - minVal;
                cbxB.SelectedIndex = (int)defaultSetting.bIndex - minVal;
            }
            else
            {
                // Without ROI, the stored index is the list position. The handlers are detached,
                // so nothing is written back.
                cbxR.SelectedIndex = defaultSetting.rIndex = defaultSetting.rIndex;
                cbxG.SelectedIndex = defaultSetting.gIndex = defaultSetting.gIndex;
                cbxB.SelectedIndex = defaultSetting.bIndex = defaultSetting.bIndex;
            }
            this.cbxR.SelectedIndexChanged += new EventHandler(this.cbxR_SelectedIndexChanged);
            this.cbxG.SelectedIndexChanged += new EventHandler(this.cbxG_SelectedIndexChanged);
            this.cbxB.SelectedIndexChanged += new EventHandler(this.cbxB_SelectedIndexChanged);

            // Finishes by re-applying the auto frame-rate rule, which also recomputes the motor
            // speed.
            this.checkBoxAutoFrameRate_CheckedChanged(null, null);
        }


        /// <summary>
        /// True while the R, G and B lists hold an opened file's bands rather than the camera's
        /// channels.
        /// </summary>
        bool bandsOfFile;

        /// <summary>
        /// 更新光谱通道
        /// </summary>
        public void UpdateWaveIndex(HDR hdr)
        {
            // A null header leaves everything unchanged. Setting bandsOfFile makes the index
            // handlers store list positions without the ROI offset.
            if (hdr == null) return;
            bandsOfFile = true;
            //设置阈值
            this.txtMaxSignal.Text = defaultSetting.SignalThreshold.ToString();
            cbxR.Items.Clear();
            cbxG.Items.Clear();
            cbxB.Items.Clear();
            // Labels are 1-based, so band 0 is listed as channel 1. hdr.waveLength must hold at
            // least hdr.bands entries.
            for (int i = 0; i < hdr.bands; i++)
            {
                cbxR.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), i + 1, (hdr.waveLength[i].ToString("f1"))));
                cbxG.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), i + 1, (hdr.waveLength[i].ToString("f1"))));
                cbxB.Items.Add(string.Format("{0}{1}:{2}nm", ExFun.ToLanguage("key_channel"), i + 1, (hdr.waveLength[i].ToString("f1"))));
            }
            //初始化下标
            this.cbxR.SelectedIndexChanged -= new EventHandler(this.cbxR_SelectedIndexChanged);
            this.cbxG.SelectedIndexChanged -= new EventHandler(this.cbxG_SelectedIndexChanged);
            this.cbxB.SelectedIndexChanged -= new EventHandler(this.cbxB_SelectedIndexChanged);

            // A header without default bands uses the stored indexes directly as list positions.
            if (string.IsNullOrEmpty(hdr.defaultBands))
            {
                cbxR.SelectedIndex = (int)defaultSetting.rIndex;
                cbxG.SelectedIndex = (int)defaultSetting.gIndex;
                cbxB.SelectedIndex = (int)defaultSetting.bIndex;
            }
            else
            {
                // "{12, 34, 56}" trims to "12, 34, 56" and splits into three parts, and
                // int.TryParse accepts the leading spaces. Any other part count, such as "{1,2}",
                // falls back to all three stored indexes.
                string[] defaultBands = hdr.defaultBands.Trim(new char[] { '{', '}' }).Split(new char[] { ',' });
                if (defaultBands == null || defaultBands.Length != 3)
                {
                    cbxR.SelectedIndex = (int)defaultSetting.rIndex;
                    cbxG.SelectedIndex = (int)defaultSetting.gIndex;
                    cbxB.SelectedIndex = (int)defaultSetting.bIndex;
                }
                else
                {
                    {
                        int index;
                        // Each band falls back to the stored index on its own if it does not parse
                        // as an integer or is not below the band count. For example "{10,x,30}"
                        // selects 10, the stored gIndex, and 30.
                        if (int.TryParse(defaultBands[0], out index) && index < cbxR.Items.Count)
                        {
                            cbxR.SelectedIndex = index;
                        }
                        else
                        {
                            cbxR.SelectedIndex = (int)defaultSetting.rIndex;
                        }
                    }

                    {
                        int index;
                        if (int.TryParse(defaultBands[1], out index) && index < cbxG.Items.Count)
                        {
                            cbxG.SelectedIndex = index;
                        }
                        else
                        {
                            cbxG.SelectedIndex = (int)defaultSetting.gIndex;
                        }
                    }
                    {
                        int index;
                        if (int.TryParse(defaultBands[2], out index) && index < cbxB.Items.Count)
                        {
                            cbxB.SelectedIndex = index;
                        }
                        else
                        {
                            cbxB.SelectedIndex = (int)defaultSetting.bIndex;
                        }
                    }
                }
            }
            this.cbxR.SelectedIndexChanged += new EventHandler(this.cbxR_SelectedIndexChanged);
            this.cbxG.SelectedIndexChanged += new EventHandler(this.cbxG_SelectedIndexChanged);
            this.cbxB.SelectedIndexChanged += new EventHandler(this.cbxB_SelectedIndexChanged);

            // The handlers were detached during selection, so the selections are not stored; only
            // the motor speed is recomputed.
            this.chxAutoSpeed_CheckedChanged(null, null);
        }

        /// <summary>
        /// Acts as the general display refresh: the threshold, rate, brightness and channel
        /// handlers call it with null arguments. Choosing CIE while white balance is off asks
        /// first. Any answer but Yes returns to custom mode without saving or notifying. Yes turns
        /// EnableWhiteBalance on in the settings only and leaves the calibration radio buttons as
        /// they are.
        /// </summary>
        private void rdoCIERGB_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoCIERGB.Checked && !defaultSetting.EnableWhiteBalance)
            {
                DialogResult dialog = MessageBox.Show(ExFun.ToLanguage("key_enable_cie_mode_summary"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog != DialogResult.Yes)
                {
                    this.EnableCIE = false;
                    return;
                }
                defaultSetting.EnableWhiteBalance = true;
            }

            // Stores the mode, syncs the panels through EnableCIE, rebuilds the slider panels and
            // then notifies listeners.
            defaultSetting.EnableCIERgb = rdoCIERGB.Checked;

            this.EnableCIE = rdoCIERGB.Checked;

            initRGBIndex();
            this.PropertyChanged("EnableCIERgb", rdoCIERGB.Checked);
        }
        #endregion

        #region 增益设置 原始数据 校准后数据
        //原始数据应该是没有被校正过
        //校准后数据，白场校正
        private void rdoEnableWB_CheckedChanged(object sender, EventArgs e)
        {
            // Subscribed on rdoAfterCalibration only. Choosing rdoOrigin unchecks it and runs this
            // with false, after which initRGBIndex swaps the rate sliders for the threshold
            // sliders.
            GlobalData.defaultSetting.EnableWhiteBalance = this.rdoAfterCalibration.Checked;
            this.PropertyChanged("EnableWhiteBalance", this.rdoAfterCalibration.Checked);
            initRGBIndex();
        }

        public bool EnableWB
        {
            // Sets both buttons with the handler detached, so the stored flag, PropertyChanged and
            // the panels stay as they are.
            set
            {
                this.rdoAfterCalibration.CheckedChanged -= new EventHandler(this.rdoEnableWB_CheckedChanged);
                this.rdoAfterCalibration.Checked = value;
                this.rdoOrigin.Checked = !(value);
                this.rdoAfterCalibration.CheckedChanged += new EventHandler(this.rdoEnableWB_CheckedChanged);
            }
        }
        #endregion



        /// <summary>
        /// Recomputes the motor speed from the current frame rate when auto speed is on; when it is
        /// off, only nudSpeed is re-enabled.
        /// </summary>
        public void RefreshSpeed()
        {
            chxAutoSpeed_CheckedChanged(null, null);
        }

        /// <summary>
        /// Re-applies the auto frame-rate choice, the camera trigger mode and the frame rate, as a
        /// click on the check box would.
        /// </summary>
        public void RefreshAutoFrameRate()
        {
            checkBoxAutoFrameRate_CheckedChanged(null, null);
        }


        #region RGB Trackbar NumericUpDown
        /// <summary>
        /// Copies the slider into the stored threshold and into both controls, with the numeric
        /// box's handler detached, then refreshes the display. The slider is given the value it
        /// already holds.
        /// </summary>
        private void trackBarControlR_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownR.ValueChanged -= new EventHandler(this.numericUpDownR_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdR = trackBarControlR.Value;
            updateSignalThresholdR();
            numericUpDownR.ValueChanged += new EventHandler(this.numericUpDownR_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Same flow as the red slider, for the green threshold.
        /// </summary>
        private void trackBarControlG_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownG.ValueChanged -= new EventHandler(this.numericUpDownG_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdG = trackBarControlG.Value;
            updateSignalThresholdG();
            numericUpDownG.ValueChanged += new EventHandler(this.numericUpDownG_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void trackBarControlB_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownB.ValueChanged -= new EventHandler(this.numericUpDownB_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdB = trackBarControlB.Value;
            updateSignalThresholdB();
            numericUpDownB.ValueChanged += new EventHandler(this.numericUpDownB_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Converts the slider position to BrignessRateCIE on the 10..200 scale and back for the
        /// numeric box. With both controls spanning 0 to 100, position 50 stores 190 / 100 * 50 +
        /// 10 = 105, and calcValue maps 105 back to 100 / 190 * 95 = 50.
        /// </summary>
        private void trackBarControlLight_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownLight.ValueChanged -= new EventHandler(this.numericUpDownLight_ValueChanged);

            GlobalData.defaultSetting.BrignessRateCIE = calcRate(trackBarControlLight.Properties.Maximum, trackBarControlLight.Properties.Minimum, trackBarControlLight.Value);
            float actualRate = this.getRightValue(trackBarControlLight.Properties.Maximum, trackBarControlLight.Properties.Minimum, this.calcValue((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, GlobalData.defaultSetting.BrignessRateCIE));

            actualRate = this.getRightValue((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, actualRate);

            // The value is clamped to both controls' ranges and then truncated to int.
            numericUpDownLight.Value = (int)actualRate;
            numericUpDownLight.ValueChanged += new EventHandler(this.numericUpDownLight_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Mirror of the slider handler with the roles swapped: the slider's handler is detached
        /// while the numeric value is stored and copied.
        /// </summary>
        private void numericUpDownR_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlR.ValueChanged -= new EventHandler(this.trackBarControlR_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdR = (int)numericUpDownR.Value;
            updateSignalThresholdR();
            trackBarControlR.ValueChanged += new EventHandler(this.trackBarControlR_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void numericUpDownG_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlG.ValueChanged -= new EventHandler(this.trackBarControlG_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdG = (int)numericUpDownG.Value;
            updateSignalThresholdG();
            trackBarControlG.ValueChanged += new EventHandler(this.trackBarControlG_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void numericUpDownB_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlB.ValueChanged -= new EventHandler(this.trackBarControlB_ValueChanged);
            GlobalData.defaultSetting.SignalThresholdB = (int)numericUpDownB.Value;
            updateSignalThresholdB();
            trackBarControlB.ValueChanged += new EventHandler(this.trackBarControlB_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Numeric-to-slider version of the brightness conversion. Typing 50 stores 105, and the
        /// slider then shows 50.
        /// </summary>
        private void numericUpDownLight_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlLight.ValueChanged -= new EventHandler(this.trackBarControlLight_ValueChanged);
            GlobalData.defaultSetting.BrignessRateCIE = calcRate((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, (float)numericUpDownLight.Value);
            float actualRate = this.getRightValue(trackBarControlLight.Properties.Maximum, trackBarControlLight.Properties.Minimum, this.calcValue((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, GlobalData.defaultSetting.BrignessRateCIE));
            actualRate = this.getRightValue((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, actualRate);

            trackBarControlLight.Value = (int)actualRate;
            trackBarControlLight.ValueChanged += new EventHandler(this.trackBarControlLight_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Rates are stored with an offset of 50. Slider position 30 stores RRate 80, and the
        /// numeric box gets 80 - 50 = 30 after clamping. With both ranges at 0..100, RRate spans 50
        /// to 150.
        /// </summary>
        private void trackBarControlRGB_R_Rate_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownRGB_R_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_R_Rate_ValueChanged);
            GlobalData.defaultSetting.RRate = trackBarControlRGB_R_Rate.Value + 50;
            var actualRate = this.getRightValue(trackBarControlRGB_R_Rate.Properties.Maximum, trackBarControlRGB_R_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.RRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_R_Rate.Maximum, (int)numericUpDownRGB_R_Rate.Minimum, actualRate);
            numericUpDownRGB_R_Rate.Value = actualRate;
            numericUpDownRGB_R_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_R_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void trackBarControlRGB_G_Rate_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownRGB_G_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_G_Rate_ValueChanged);
            GlobalData.defaultSetting.GRate = trackBarControlRGB_G_Rate.Value + 50;
            var actualRate = this.getRightValue(trackBarControlRGB_G_Rate.Properties.Maximum, trackBarControlRGB_G_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.GRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_G_Rate.Maximum, (int)numericUpDownRGB_G_Rate.Minimum, actualRate);

            numericUpDownRGB_G_Rate.Value = actualRate;
            numericUpDownRGB_G_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_G_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void trackBarControlRGB_B_Rate_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownRGB_B_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_B_Rate_ValueChanged);
            GlobalData.defaultSetting.BRate = trackBarControlRGB_B_Rate.Value + 50;
            var actualRate = this.getRightValue(trackBarControlRGB_B_Rate.Properties.Maximum, trackBarControlRGB_B_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.BRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_B_Rate.Maximum, (int)numericUpDownRGB_B_Rate.Minimum, actualRate);

            numericUpDownRGB_B_Rate.Value = actualRate;
            numericUpDownRGB_B_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_B_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void numericUpDownRGB_R_Rate_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlRGB_R_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_R_Rate_ValueChanged);

            // A numeric value of 100 stores 150; the slider gets 150 - 50 = 100, clamped to both
            // ranges.
            GlobalData.defaultSetting.RRate = (int)(numericUpDownRGB_R_Rate.Value + 50m);
            var actualRate = this.getRightValue(trackBarControlRGB_R_Rate.Properties.Maximum, trackBarControlRGB_R_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.RRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_R_Rate.Maximum, (int)numericUpDownRGB_R_Rate.Minimum, actualRate);

            trackBarControlRGB_R_Rate.Value = actualRate;
            trackBarControlRGB_R_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_R_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void numericUpDownRGB_G_Rate_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlRGB_G_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_G_Rate_ValueChanged);
            GlobalData.defaultSetting.GRate = (int)(numericUpDownRGB_G_Rate.Value + 50m);
            var actualRate = this.getRightValue(trackBarControlRGB_G_Rate.Properties.Maximum, trackBarControlRGB_G_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.GRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_G_Rate.Maximum, (int)numericUpDownRGB_G_Rate.Minimum, actualRate);

            trackBarControlRGB_G_Rate.Value = actualRate;
            trackBarControlRGB_G_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_G_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        private void numericUpDownRGB_B_Rate_ValueChanged(object sender, EventArgs e)
        {
            trackBarControlRGB_B_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_B_Rate_ValueChanged);
            GlobalData.defaultSetting.BRate = (int)(numericUpDownRGB_B_Rate.Value + 50m);
            var actualRate = this.getRightValue(trackBarControlRGB_B_Rate.Properties.Maximum, trackBarControlRGB_B_Rate.Properties.Minimum, (int)(GlobalData.defaultSetting.BRate) - 50);
            actualRate = this.getRightValue((int)numericUpDownRGB_B_Rate.Maximum, (int)numericUpDownRGB_B_Rate.Minimum, actualRate);

            trackBarControlRGB_B_Rate.Value = actualRate;
            trackBarControlRGB_B_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_B_Rate_ValueChanged);
            this.rdoCIERGB_CheckedChanged(null, null);
        }

        /// <summary>
        /// Clamps the value into [min, max]: (100, 0, 130) gives 100 and (100, 0, -5) gives 0. When
        /// min exceeds max, min wins, because Math.Max is applied last.
        /// </summary>
        private float getRightValue(float max, float min, float value)
        {
            return Math.Max(Math.Min(value, max), min);
        }

        /// <summary>
        /// Integer overload, used for the rate and threshold controls.
        /// </summary>
        private int getRightValue(int max, int min, int value)
        {
            return Math.Max(Math.Min(value, max), min);
        }

        /// <summary>
        /// Pushes the stored threshold into both the slider and the numeric box, so the value must
        /// lie in both ranges. Callers detach the other control's handler first.
        /// </summary>
        private void updateSignalThresholdR()
        {
            trackBarControlR.Value = GlobalData.defaultSetting.SignalThresholdR;
            numericUpDownR.Value = GlobalData.defaultSetting.SignalThresholdR;
        }

        private void updateSignalThresholdG()
        {
            trackBarControlG.Value = GlobalData.defaultSetting.SignalThresholdG;
            numericUpDownG.Value = GlobalData.defaultSetting.SignalThresholdG;
        }

        private void updateSignalThresholdB()
        {
            trackBarControlB.Value = GlobalData.defaultSetting.SignalThresholdB;
            numericUpDownB.Value = GlobalData.defaultSetting.SignalThresholdB;
        }

        /// <summary>
        /// RGB光谱通道初始化
        /// </summary>
        public void initRGBIndex()
        {

            // Chooses one of three slider sets: brightness for CIE, per-channel rates when white
            // balance is on, and per-channel signal thresholds otherwise. In every case the
            // handlers are detached while the controls are filled. Opening a set therefore never
            // writes settings or calls rdoCIERGB_CheckedChanged.
            if (defaultSetting.EnableCIERgb)
            {
                this.panelCIE.Visible = true;
                this.panelRGB_R.Visible = false;
                this.panelRGB_G.Visible = false;
                this.panelRGB_B.Visible = false;
                this.panelRGB_R_Rate.Visible = false;
                this.panelRGB_G_Rate.Visible = false;
                this.panelRGB_B_Rate.Visible = false;

                trackBarControlLight.ValueChanged -= new EventHandler(this.trackBarControlLight_ValueChanged);
                numericUpDownLight.ValueChanged -= new EventHandler(this.numericUpDownLight_ValueChanged);
                // A BrignessRateCIE of 105 with the numeric box's range of 0 to 100 gives 50,
                // which goes into both controls unclamped.
                var val = calcValue((float)numericUpDownLight.Maximum, (float)numericUpDownLight.Minimum, GlobalData.defaultSetting.BrignessRateCIE);


                trackBarControlLight.Value = (int)val;
                numericUpDownLight.Value = (int)val;
                trackBarControlLight.ValueChanged += new EventHandler(this.trackBarControlLight_ValueChanged);
                numericUpDownLight.ValueChanged += new EventHandler(this.numericUpDownLight_ValueChanged);
            }
            else
            {
                this.panelCIE.Visible = false;

                if (GlobalData.defaultSetting.EnableWhiteBalance)
                {
                    this.panelRGB_R.Visible = false;
                    this.panelRGB_G.Visible = false;
                    this.panelRGB_B.Visible = false;
                    this.panelRGB_R_Rate.Visible = true;
                    this.panelRGB_G_Rate.Visible = true;
                    this.panelRGB_B_Rate.Visible = true;

                    trackBarControlRGB_R_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_R_Rate_ValueChanged);
                    trackBarControlRGB_G_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_G_Rate_ValueChanged);
                    trackBarControlRGB_B_Rate.ValueChanged -= new EventHandler(this.trackBarControlRGB_B_Rate_ValueChanged);
                    numericUpDownRGB_R_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_R_Rate_ValueChanged);
                    numericUpDownRGB_G_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_G_Rate_ValueChanged);
                    numericUpDownRGB_B_Rate.ValueChanged -= new EventHandler(this.numericUpDownRGB_B_Rate_ValueChanged);

                    // The values go in unclamped, so RRate, GRate and BRate must lie between 50
                    // and 150 for controls that span 0 to 100.
                    trackBarControlRGB_R_Rate.Value = (int)(GlobalData.defaultSetting.RRate - 50);
                    trackBarControlRGB_G_Rate.Value = (int)(GlobalData.defaultSetting.GRate - 50);
                    trackBarControlRGB_B_Rate.Value = (int)(GlobalData.defaultSetting.BRate - 50);

                    numericUpDownRGB_R_Rate.Value = (int)(GlobalData.defaultSetting.RRate - 50);
                    numericUpDownRGB_G_Rate.Value = (int)(GlobalData.defaultSetting.GRate - 50);
                    numericUpDownRGB_B_Rate.Value = (int)(GlobalData.defaultSetting.BRate - 50);

                    trackBarControlRGB_R_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_R_Rate_ValueChanged);
                    trackBarControlRGB_G_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_G_Rate_ValueChanged);
                    trackBarControlRGB_B_Rate.ValueChanged += new EventHandler(this.trackBarControlRGB_B_Rate_ValueChanged);
                    numericUpDownRGB_R_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_R_Rate_ValueChanged);
                    numericUpDownRGB_G_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_G_Rate_ValueChanged);
                    numericUpDownRGB_B_Rate.ValueChanged += new EventHandler(this.numericUpDownRGB_B_Rate_ValueChanged);
                }
                else
                {
                    this.panelRGB_R.Visible = true;
                    this.panelRGB_G.Visible = true;
                    this.panelRGB_B.Visible = true;

                    this.panelRGB_R_Rate.Visible = false;
                    this.panelRGB_G_Rate.Visible = false;
                    this.panelRGB_B_Rate.Visible = false;
                    trackBarControlR.ValueChanged -= new EventHandler(this.trackBarControlR_ValueChanged);
                    trackBarControlG.ValueChanged -= new EventHandler(this.trackBarControlG_ValueChanged);
                    trackBarControlB.ValueChanged -= new EventHandler(this.trackBarControlB_ValueChanged);
                    numericUpDownR.ValueChanged -= new EventHandler(this.numericUpDownR_ValueChanged);
                    numericUpDownG.ValueChanged -= new EventHandler(this.numericUpDownG_ValueChanged);
                    numericUpDownB.ValueChanged -= new EventHandler(this.numericUpDownB_ValueChanged);

                    // Top of the range: 4096 by default, 65536 for the two larger device types,
                    // and 2 to the power of the camera's bit depth when it reports one, so 10 bits
                    // gives 1024. The lower bound is 1.
                    int max = (int)Math.Pow(2, 12);
                    if (defaultSetting.deviceType == EnumDeviceType.FS5X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                    {
                        max = (int)Math.Pow(2, 16);
                    }

                    int min = 1;
                    if (GlobalData.baseCamera != null && GlobalData.baseCamera.bit > 0)
                    {
                        max = (int)Math.Pow(2, GlobalData.baseCamera.bit);
                    }

                    // Ranges are set before values, because a NumericUpDown rejects a Value
                    // outside Minimum..Maximum. Stored thresholds are clamped to the new range
                    // first, so 5000 with a top of 4096 shows 4096.
                    trackBarControlR.Properties.Maximum = max;
                    trackBarControlR.Properties.Minimum = min;

                    trackBarControlG.Properties.Maximum = max;
                    trackBarControlG.Properties.Minimum = min;

                    trackBarControlB.Properties.Maximum = max;
                    trackBarControlB.Properties.Minimum = min;

                    numericUpDownR.Maximum = (decimal)max;
                    numericUpDownR.Minimum = (decimal)min;

                    numericUpDownG.Maximum = (decimal)max;
                    numericUpDownG.Minimum = (decimal)min;

                    numericUpDownB.Maximum = (decimal)max;
                    numericUpDownB.Minimum = (decimal)min;

                    int sit = this.getRightValue(trackBarControlR.Properties.Maximum, trackBarControlR.Properties.Minimum, defaultSetting.SignalThresholdR);
                    sit = this.getRightValue((int)numericUpDownR.Maximum, (int)numericUpDownR.Minimum, sit);

                    int sitG = this.getRightValue(trackBarControlG.Properties.Maximum, trackBarControlG.Properties.Minimum, defaultSetting.SignalThresholdG);
                    sitG = this.getRightValue((int)numericUpDownG.Maximum, (int)numericUpDownG.Minimum, sitG);

                    int sitB = this.getRightValue(trackBarControlB.Properties.Maximum, trackBarControlB.Properties.Minimum, defaultSetting.SignalThresholdB);
                    sitB = this.getRightValue((int)numericUpDownB.Maximum, (int)numericUpDownB.Minimum, sitB);

                    trackBarControlR.Value = sit;
                    trackBarControlG.Value = sitG;
                    trackBarControlB.Value = sitB;

                    numericUpDownR.Value = sit;
                    numericUpDownG.Value = sitG;
                    numericUpDownB.Value = sitB;

                    trackBarControlR.ValueChanged += new EventHandler(this.trackBarControlR_ValueChanged);
                    trackBarControlG.ValueChanged += new EventHandler(this.trackBarControlG_ValueChanged);
                    trackBarControlB.ValueChanged += new EventHandler(this.trackBarControlB_ValueChanged);

                    numericUpDownR.ValueChanged += new EventHandler(this.numericUpDownR_ValueChanged);
                    numericUpDownG.ValueChanged += new EventHandler(this.numericUpDownG_ValueChanged);
                    numericUpDownB.ValueChanged += new EventHandler(this.numericUpDownB_ValueChanged);
                }
            }
        }
        /// <summary>
        /// 根据比率计算出和控件的真实值
        /// </summary>
        /// <returns></returns>
        private float calcValue(float valueMax, float valueMin, float rate)
        {
            // Maps a rate on the fixed 10..200 scale linearly onto 0..(valueMax - valueMin). Rate
            // 10 gives 0, rate 200 gives the full span, and rate 105 with a span of 100 gives 50.
            var defaultMax = 200;
            var defaultMin = 10;
            var realValue = (valueMax - valueMin) / ((float)defaultMax - defaultMin) * (rate - defaultMin);
            return realValue;
        }

        /// <summary>
        /// 根据控件中的真实值计算比率
        /// </summary>
        /// <returns></returns>
        private float calcRate(float valueMax, float valueMin, float value)
        {
            // Inverse for a range starting at 0: value 0 gives 10, and value 100 of a 0..100 range
            // gives 200. valueMax - valueMin is float, so the division is in floating point.
            var defaultMax = 200;
            var defaultMin = 10;
            var realRate = (defaultMax - defaultMin) / (valueMax - valueMin) * value + defaultMin;

            return realRate;
        }
        #endregion

        #endregion

        private void checkBoxAutoExposure_CheckedChanged(object sender, EventArgs e)
        {
            // Only records the flag in the settings; no camera call is made here.
            defaultSetting.AutoExposure = this.checkBoxAutoExposure.Checked;
        }
    }

}
