// Each job of the docked settings forms (FormSimpleSetting, FormDeviceSetting, FormMotorSetting, FormLens,
// FormTakePhotos, FormCalibrate) driven through the form's own handler and checked on the camera stand-ins, the
// device stand-ins (started by test.sh; DeviceStandIns is in MotorTests.cs) or the settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ImageSpec.Tools;
using ImageSpec.UserControls;
using LorvaTix.Models.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>Drives a form the way its controls do: fields and handlers by name.</summary>
    internal static class FormDriver
    {
        /// <summary>
        /// Instance members of any visibility, so private controls and handlers are reachable.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Reads a control or other field by its declared name; a misspelt name gives a null
        /// FieldInfo and so a NullReferenceException.
        /// </summary>
        public static T Ctl<T>(object form, string name) => (T)form.GetType().GetField(name, All).GetValue(form);

        /// <summary>
        /// Calls a handler as its control would, with a null sender and, when no args are given,
        /// EventArgs.Empty.
        /// </summary>
        public static void Raise(object form, string handler, EventArgs e = null) =>
            form.GetType().GetMethod(handler, All).Invoke(form, new object[] { null, e ?? EventArgs.Empty });

        /// <summary>An edit of one property of the grid object, as the PropertyGrid reports it.</summary>
        public static void EditGrid(object form, object selected, string name, object value)
        {
            // The value is set through the same descriptor the grid uses, then the change handler
            // is raised with the old value, so the form receives what a real grid edit reports.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(selected.GetType())[name];
            object old = descriptor.GetValue(selected);
            descriptor.SetValue(selected, value);
            Raise(form, "propertyGrid1_PropertyValueChanged", new PropertyValueChangedEventArgs(new EditedItem(descriptor, value), old));
        }

        /// <summary>Pumps messages (async handlers resume on the UI thread) until done or 10 s.</summary>
        public static void WaitFor(Func<bool> done, string what, int ms = 10000)
        {
            // Each turn processes queued messages and sleeps 20 ms; the final assertion checks
            // done once more, so a timeout fails with the given text.
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), what);
        }

        /// <summary>
        /// Runs action, closing every message box or other dialog it shows; how many message boxes it
        /// showed. Given a file name, Mono's file dialog is answered with it.
        /// </summary>
        public static int DismissingMessages(Action action, string fileName = null)
        {
            // Counted from the timer's Tick, which runs on this thread while a dialog opened by
            // action runs its modal loop.
            int shown = 0;
            // A Windows Forms timer ticks through the message loop, so it still fires inside the
            // modal loop of a dialog that action shows.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (o, e) =>
                {
                    // Copied to a list first because closing a form changes Application.OpenForms
                    // during the loop.
                    foreach (Form box in new List<Form>(Application.OpenForms.OfType<Form>()))
                    {
                        Button open = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                        // When a file name is given, a modal form with an Open button is answered
                        // as a file dialog: the name goes into its second combo box and Open is
                        // pressed.
                        if (box.Modal && !box.InvokeRequired && fileName != null && open != null)
                        {
                            box.Controls.OfType<ComboBox>().ElementAt(1).Text = fileName;
                            open.PerformClick();
                        }
                        else if (box.Modal && !box.InvokeRequired)
                        {
                            // Only forms whose type is named MessageBoxForm are counted, but every
                            // other modal form is closed as well.
                            shown += box.GetType().Name == "MessageBoxForm" ? 1 : 0;
                            box.Close();
                        }
                    }
                };
                timer.Start();
                // The timer is disposed once action returns, so dialogs shown later are left open.
                action();
            }
            return shown;
        }

        /// <summary>
        /// A minimal GridItem that carries the edited descriptor and new value into the change
        /// event args.
        /// </summary>
        sealed class EditedItem : GridItem
        {
            readonly PropertyDescriptor descriptor;
            readonly object value;
            public EditedItem(PropertyDescriptor descriptor, object value) { this.descriptor = descriptor; this.value = value; }
            public override GridItemCollection GridItems => GridItemCollection.Empty;
            public override GridItemType GridItemType => GridItemType.Property;
            public override string Label => descriptor.Name;
            public override GridItem Parent => null;
            public override PropertyDescriptor PropertyDescriptor => descriptor;
            public override object Value => value;
            public override bool Select() => true;
        }
    }

    /// <summary>
    /// Each fact gets fresh globals from the constructor; Dispose disconnects the motors, closes
    /// any camera and clears the camera-model variable.
    /// </summary>
    public class SettingsFormJobTests : IDisposable
    {
        /// <summary>
        /// Every (name, value) pair reported through a form's PropertyChanged callback, in order.
        /// </summary>
        readonly List<KeyValuePair<string, object>> reported = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// Reads through to the global, so it follows any replacement of GlobalData.defaultSetting.
        /// </summary>
        DefaultSetting setting => GlobalData.defaultSetting;

        public SettingsFormJobTests()
        {
            GlobalData.defaultSetting = new DefaultSetting { ledControl = false };
            GlobalData.userData = new UserData();
            // Settings saves go to a fixed file in the temp folder.
            GlobalData.fileName = Path.Combine(Path.GetTempPath(), "SettingsFormTests.lorvatix");
            if (GlobalData.TranslateTool == null)
            {
                GlobalData.InitTranslateTool();
            }
            // No camera by default; a fact that needs one opens it with OpenCamera.
            GlobalData.baseCamera = null;
        }

        public void Dispose()
        {
            ModbusHelper.DisconnectMotor();
            GlobalData.baseCamera?.CloseCamera();
            GlobalData.baseCamera = null;
            // Cleared so a camera model chosen by one fact does not change the camera built in
            // another.
            Environment.SetEnvironmentVariable("MVS_SIM_MODEL", null);
        }

        static T Ctl<T>(object form, string name) => FormDriver.Ctl<T>(form, name);
        static void Raise(object form, string handler) => FormDriver.Raise(form, handler);

        /// <summary>
        /// The latest value reported under that name, or null when there is none.
        /// </summary>
        object Reported(string name) => reported.FindLast(p => p.Key == name).Value;

        /// <summary>A camera of the type InitBaslerCamera picks for the device, opened and set.</summary>
        static BaseCamera OpenCamera(EnumDeviceType deviceType)
        {
            // The device type is set before InitBaslerCamera, which builds the camera for it.
            GlobalData.defaultSetting.deviceType = deviceType;
            GlobalData.InitBaslerCamera();
            Assert.Equal(string.Empty, GlobalData.baseCamera.OpenCamera());
            Assert.Equal(string.Empty, GlobalData.baseCamera.SetCamera());
            Assert.True(GlobalData.baseCamera.IsCameraConnect);
            // the grid's ROI labels look up the wavelength of every sensor row
            GlobalData.defaultSetting.WaveLengths_Camera = new double[2048];
            return GlobalData.baseCamera;
        }

        FormSimpleSetting SimpleSetting()
        {
            var form = new FormSimpleSetting();
            // Reports are captured in the list rather than passed on to a main window.
            form.PropertyChanged = (name, value) => reported.Add(new KeyValuePair<string, object>(name, value));
            // Shown so the controls are created and their change handlers fire.
            form.Show();
            return form;
        }

        static XYMotor ConnectMotors()
        {
            // Connects through the serial port found by its description and returns the first
            // motor of motorList.
            Assert.Equal(string.Empty, XYMotor.ConnectMotor(GetHardName.GetSerialPort("USB Serial Port"), GlobalData.defaultSetting));
            return GlobalData.defaultSetting.motorList[0];
        }

        static float Position(int motor)
        {
            // Starts as NaN so an unwritten position cannot pass for a real one; the call must
            // also return an empty string.
            float position = float.NaN;
            Assert.Equal(string.Empty, XYMotor.GetMotorPosition(motor, ref position));
            return position;
        }

        /// <summary>Waits until no motor runs, so the click's own continuation (and any message) comes now.</summary>
        static void Settle()
        {
            FormDriver.WaitFor(() => !XYMotor.IsRunning, "motors stopped");
            // After the motors stop, ten more rounds of 20 ms let the click's continuation and any
            // message it shows run.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>
        /// Runs action with DeviceStandIns.StmVar set to the port of the named unit.
        /// </summary>
        static void WithController(string unit, Action action) =>
            DeviceStandIns.With(DeviceStandIns.StmVar, DeviceStandIns.Port(unit), action);

        /// <summary>
        /// The state file is read again on every call, so a polling wait sees the unit's latest
        /// state.
        /// </summary>
        static JObject DeviceState(string unit) =>
            (JObject)JObject.Parse(File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("IMAGESPEC_DEVICE_DIR"), "state.json")))[unit];

        // ---- FormSimpleSetting: camera ----

        [Fact]
        public void ExposureBoxReachesCameraAndSettings()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            using (var form = SimpleSetting())
            {
                // Setting Value fires the box's change handler; the next three lines check the
                // camera, the settings and the report.
                Ctl<NumericUpDown>(form, "nudExporsureTime").Value = 2000;
                Assert.Equal(2000f, camera.GetFloatValue("ExposureTime"));
                Assert.Equal(2000, setting.ExposureTime);
                Assert.Equal(2000, Reported("ExposureTime"));
            }
        }

        [Fact]
        public void FrameRateBoxReachesCameraAndSettings()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            using (var form = SimpleSetting())
            {
                // With auto rate on the rate box is disabled, as the next fact shows, so auto is
                // switched off first.
                Ctl<CheckBox>(form, "checkBoxAutoFrameRate").Checked = false;
                Ctl<NumericUpDown>(form, "nudFrame").Value = 50;
                Assert.Equal(50f, camera.GetFloatValue("AcquisitionFrameRate"), 0);
                Assert.Equal(50, setting.AcquisitionFrameRate, 0);
                // The rate is reported boxed as double.
                Assert.IsType<double>(Reported("AcquisitionFrameRate"));
            }
        }

        [Fact]
        public void AutoFrameRateIsOneFramePerExposureCappedByTheCameraLimit()
        {
            using (var form = SimpleSetting())
            {
                var auto = Ctl<CheckBox>(form, "checkBoxAutoFrameRate");
                auto.Checked = false;
                // At 10000 µs one frame takes 0.01 s, so the auto rate is 1 / 0.01 = 100 frames
                // per second.
                setting.ExposureTime = 10000;
                auto.Checked = true;
                Assert.Equal(100, setting.AcquisitionFrameRate, 2);
                Assert.False(Ctl<NumericUpDown>(form, "nudFrame").Enabled);
                // 1 ms would allow 1000 fps; with no camera connected the limit is 200
                setting.ExposureTime = 1000;
                // Called directly because the exposure changed without the checkbox toggling.
                form.RefreshAutoFrameRate();
                Assert.Equal(200, setting.AcquisitionFrameRate, 2);
            }
        }

        [Fact]
        public void AutoExposureBoxChoosesTheAutoExposureMeasurement()
        {
            using (var form = SimpleSetting())
            {
                Ctl<CheckBox>(form, "checkBoxAutoExposure").Checked = true;
                // The checkbox maps straight onto setting.AutoExposure, in both directions.
                Assert.True(setting.AutoExposure);
                Ctl<CheckBox>(form, "checkBoxAutoExposure").Checked = false;
                Assert.False(setting.AutoExposure);
            }
        }

        [Fact]
        public void GainBoxReachesCameraAndSettings()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            using (var form = SimpleSetting())
            {
                Ctl<NumericUpDown>(form, "nudGain").Value = 3;
                Assert.Equal(3f, camera.GetFloatValue("Gain"), 2);
                Assert.Equal(3f, setting.Gain);
                Assert.Equal(3f, Reported("Gain"));
            }
        }

        [Fact]
        public void FrameCountIsStoredAndReportedAsMeasureLength()
        {
            using (var form = SimpleSetting())
            {
                Ctl<NumericUpDown>(form, "nudFramNum").Value = 123;
                Assert.Equal(123, setting.GrabCount);
                // The frame count is reported under the name MeasureLength, not GrabCount.
                Assert.Equal(123, Reported("MeasureLength"));
            }
        }

        // ---- FormSimpleSetting: the auto motor speed rule ----

        [Theory]
        [InlineData(EnumDeviceType.FS1X, EnumDeviceUseType.ImageSpec, 1, 100, 4.688)] // 100 fps · 5.86 µm · 0.2 m / 25 mm
        [InlineData(EnumDeviceType.FS2X, EnumDeviceUseType.FigSpec, 2, 100, 9.376)]
        [InlineData(EnumDeviceType.FS2X, EnumDeviceUseType.ImageSpec, 2, 100, 1.172)]  // 1:1, 5.86 µm · 2 per frame
        [InlineData(EnumDeviceType.FS1X, EnumDeviceUseType.ImageSpec, 1, 1000, 30)]    // capped by the speed box
        public void AutoMotorSpeedFollowsFrameRateBinningAndLensMagnification(EnumDeviceType device, EnumDeviceUseType use, int binning, int fps, double speed)
        {
            // Trace of the first row: 100 fps × 5.86 µm × binning 1 × (0.2 m / 25 mm = 8) = 4.688
            // mm/s; the FS2X FigSpec row doubles it for binning 2 to 9.376, and 1000 fps would
            // give 46.88 but stops at 30.
            setting.deviceType = device;
            setting.deviceUseType = use;
            setting.BinningHorizontal = binning;
            setting.focalLength = 25;
            setting.lenDistance = 0.2f;
            setting.ExposureTime = 500;
            using (var form = SimpleSetting())
            {
                Ctl<CheckBox>(form, "checkBoxAutoFrameRate").Checked = false;
                Ctl<NumericUpDown>(form, "nudFrame").Value = fps;
                Ctl<CheckBox>(form, "chxAutoSpeed").Checked = true;
                // RefreshSpeed recomputes once every input is set; nudSpeed stays disabled while
                // auto speed is on.
                form.RefreshSpeed();
                Assert.Equal(speed, (double)Ctl<NumericUpDown>(form, "nudSpeed").Value, 3);
                Assert.False(Ctl<NumericUpDown>(form, "nudSpeed").Enabled);
            }
        }

        [Fact]
        public void FocalLengthChangeOnTheLensTabIsReportedForTheSpeed()
        {
            // FormLens is never shown here, yet its numeric boxes still write the settings and
            // report.
            var lens = new FormLens();
            lens.PropertyChanged = (name, value) => reported.Add(new KeyValuePair<string, object>(name, value));
            Ctl<NumericUpDown>(lens, "nudFocalLength").Value = 50;
            Ctl<NumericUpDown>(lens, "nudDistance").Value = 0.4m;
            // The decimal 0.4 typed into the box is stored and reported as 0.4f.
            Assert.Equal(50f, setting.focalLength);
            Assert.Equal(0.4f, setting.lenDistance);
            Assert.Equal(50f, Reported("focalLength"));
            Assert.Equal(0.4f, Reported("lenDistance"));
            lens.Dispose();
        }

        // ---- FormSimpleSetting: stage ----

        [Fact]
        public void SpeedBoxInMillimetresSetsTheMotorSpeed()
        {
            var motor = ConnectMotors();
            using (var form = SimpleSetting())
            {
                Ctl<CheckBox>(form, "chxAutoSpeed").Checked = false;
                Ctl<NumericUpDown>(form, "nudSpeed").Value = 4;
                // mm/s to driver units is speed / ScrewsPitch × 200, truncated; for example 4 mm/s
                // on a 5 mm pitch gives 160.
                Assert.Equal((int)(4f / motor.ScrewsPitch * 200f), motor.targetSpeed);
                // The report carries the millimetre value, not driver units.
                Assert.Equal(4f, Reported("targetSpeed"));
            }
        }

        [Fact]
        public void MoveToRunsTheStageToTheTarget()
        {
            ConnectMotors();
            using (var form = SimpleSetting())
            {
                Ctl<NumericUpDown>(form, "nudDstPosition").Value = 3;
                // The click starts the move and returns; WaitFor polls motor 1 until it is within
                // 0.01 mm of 3, and Settle lets the click's continuation finish before Dispose
                // disconnects.
                Raise(form, "btnMoveTo_Click");
                FormDriver.WaitFor(() => Math.Abs(Position(1) - 3f) < 0.01f, "stage at 3 mm");
                Settle();
            }
        }

        [Fact]
        public void RunMovesTheStageAndStopHaltsIt()
        {
            var motor = ConnectMotors();
            using (var form = SimpleSetting())
            {
                float start = Position(1);
                Raise(form, "btnMove_Click");
                // Once the stage has moved more than 0.1 mm it is stopped; the same position 300
                // ms later, to two decimals, shows it no longer moves.
                FormDriver.WaitFor(() => Math.Abs(Position(1) - start) > 0.1f, "stage running");
                Raise(form, "btnStop_Click");
                float stopped = Position(1);
                Thread.Sleep(300);
                Assert.Equal(stopped, Position(1), 2);
            }
        }

        [Fact]
        public void ResetHomesTheStage()
        {
            ConnectMotors();
            // Moved to 2 mm first so homing has a distance to travel.
            Assert.Equal(string.Empty, XYMotor.MotorMoveAbs(1, 2f));
            using (var form = SimpleSetting())
            {
                Raise(form, "btnReset_Click");
                // Homed means position 0 and the NotReset flag cleared.
                FormDriver.WaitFor(() => Math.Abs(Position(1)) < 0.01f && !XYMotor.NotReset, "stage homed");
                Settle();
            }
        }

        [Fact]
        public void SampleAndMeasurePositionButtonsMoveTheScanAxis()
        {
            GlobalData.defaultSetting.deviceType = EnumDeviceType.FS2X;
            GlobalData.InitBaslerCamera();
            ConnectMotors();
            // Every motor's sample position is 5 mm and the measure start is 2 mm, so the two
            // buttons have distinct targets.
            ModbusHelper.MotorList.ForEach(m => m.putSamplePos = 5f);
            setting.verifyCaliberInfo.StartX = 2f;
            using (var form = SimpleSetting())
            {
                Raise(form, "btn2SamplePos_Click");
                FormDriver.WaitFor(() => Math.Abs(Position(1) - 5f) < 0.01f, "stage at the sample position");
                Settle();
                Raise(form, "btn2MeasurePos_Click");
                FormDriver.WaitFor(() => Math.Abs(Position(1) - 2f) < 0.01f, "stage at the measure position");
                Settle();
            }
        }

        [Fact]
        public void DirectionRadiosSetTheMotorDirection()
        {
            var motor = ConnectMotors();
            using (var form = SimpleSetting())
            {
                // rdo2 sets direction false and rdo1 true; the report is the boxed bool.
                Ctl<RadioButton>(form, "rdo2").Checked = true;
                Assert.False(motor.direction);
                Assert.Equal(false, Reported("direction"));
                Ctl<RadioButton>(form, "rdo1").Checked = true;
                Assert.True(motor.direction);
            }
        }

        // ---- FormSimpleSetting: light and autofocus ----

        [Fact]
        public void LightButtonsSwitchTheLamp()
        {
            // LED control on with FS5X, whose lamp the test reads from the led unit's state.
            setting.ledControl = true;
            setting.deviceType = EnumDeviceType.FS5X;
            GlobalData.InitBaslerCamera();
            using (var form = SimpleSetting())
            {
                // Only the open click runs inside WithController; the close click is raised after
                // it, outside.
                WithController("led", () => Raise(form, "btnOpenLight_Click"));
                // Polls leds.1 in the unit's state; the nullable cast lets a missing entry read as
                // not yet on.
                FormDriver.WaitFor(() => (bool?)DeviceState("led")["leds"]["1"] == true, "lamp on");
                Raise(form, "btnCloseLight_Click");
                FormDriver.WaitFor(() => (bool?)DeviceState("led")["leds"]["1"] == false, "lamp off");
            }
        }

        [Fact]
        public void AutofocusButtonShowsTheLaserDistance()
        {
            setting.ledControl = true;
            setting.deviceType = EnumDeviceType.FS2X;
            setting.deviceUseType = EnumDeviceUseType.ImageSpec;
            GlobalData.InitBaslerCamera();
            using (var form = SimpleSetting())
            {
                WithController("lens", () => Raise(form, "btnAutoFocal_Click"));
                // 150 is the distance the finished-focus text must show.
                string expected = string.Format(ExFun.ToLanguage("key_focusing_completed"), 150);
                FormDriver.WaitFor(() => Ctl<TextBox>(form, "txtAutoFocus").Text == expected, "autofocus result");
            }
        }

        // ---- FormSimpleSetting: display mode ----

        [Fact]
        public void RawOrCalibratedAndCieChoicesAreStoredAndReported()
        {
            // White balance starts on; the origin radio later turns it off and shows the RGB
            // panel.
            setting.EnableWhiteBalance = true;
            using (var form = SimpleSetting())
            {
                Ctl<RadioButton>(form, "rdoCIERGB").Checked = true;
                Assert.True(setting.EnableCIERgb);
                Assert.Equal(true, Reported("EnableCIERgb"));
                Assert.True(Ctl<Panel>(form, "panelCIE").Visible);
                Ctl<RadioButton>(form, "rdoCustomRgb").Checked = true;
                Assert.False(setting.EnableCIERgb);
                Ctl<RadioButton>(form, "rdoOrigin").Checked = true;
                Assert.False(setting.EnableWhiteBalance);
                Assert.Equal(false, Reported("EnableWhiteBalance"));
                Assert.True(Ctl<Panel>(form, "panelRGB_R").Visible);
            }
        }

        [Fact]
        public void BandChoiceSetsTheDisplayedBands()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            using (var form = SimpleSetting())
            {
                var r = Ctl<ComboBox>(form, "cbxR");
                // Ten entries are added so index 7 exists; the handler is raised directly after
                // the selection.
                for (int i = 0; i < 10; i++) r.Items.Add(i.ToString());
                r.SelectedIndex = 7;
                Raise(form, "cbxR_SelectedIndexChanged");
                Assert.Equal(7, setting.rIndex);
                Assert.Equal(7, camera.rIndex);
                // A band choice is also reported as an EnableCIERgb change.
                Assert.True(reported.Exists(p => p.Key == "EnableCIERgb"));
            }
        }

        [Fact]
        public void ThresholdsRatesAndBrightnessFollowTheirControls()
        {
            setting.EnableWhiteBalance = false;
            setting.EnableCIERgb = false;
            using (var form = SimpleSetting())
            {
                // Moving the trackbar to 1000 sets the threshold and the paired numeric box
                // together.
                Ctl<TrackBarControl>(form, "trackBarControlR").Value = 1000;
                Assert.Equal(1000, setting.SignalThresholdR);
                Assert.Equal(1000, Ctl<NumericUpDown>(form, "numericUpDownR").Value);
                setting.EnableWhiteBalance = true;
                // initRGBIndex refreshes the controls for the new mode before its rate box is
                // used.
                form.initRGBIndex();
                Ctl<NumericUpDown>(form, "numericUpDownRGB_R_Rate").Value = 30;
                Assert.Equal(80, setting.RRate);
                setting.EnableCIERgb = true;
                form.initRGBIndex();
                Ctl<NumericUpDown>(form, "numericUpDownLight").Value = 50;
                Assert.Equal(105f, setting.BrignessRateCIE, 3);
                Assert.Equal(50, Ctl<TrackBarControl>(form, "trackBarControlLight").Value);
            }
        }

        // ---- FormDeviceSetting ----

        FormDeviceSetting DeviceSetting()
        {
            var form = new FormDeviceSetting();
            form.PropertyChanged = (name, value) => reported.Add(new KeyValuePair<string, object>(name, value));
            form.Show();
            return form;
        }

        [Fact]
        public void DeviceModelUseTypeAndMirroringRadiosSetTheSettings()
        {
            using (var form = DeviceSetting())
            {
                // Choosing the FS5XImaging model also enables the motor.
                Ctl<RadioButton>(form, "rdofs5xImaging").Checked = true;
                Assert.Equal(EnumDeviceType.FS5XImaging, setting.deviceType);
                Assert.True(setting.EnableMotor);
                Assert.Equal(EnumDeviceType.FS5XImaging, Reported("deviceType"));
                Ctl<RadioButton>(form, "rbFigSpec").Checked = true;
                Assert.Equal(EnumDeviceUseType.FigSpec, setting.deviceUseType);
                Assert.Equal(EnumDeviceUseType.FigSpec, Reported("deviceUseType"));
                // rdo2 turns transposing on and rdo1 turns it off.
                Ctl<RadioButton>(form, "rdo2").Checked = true;
                Assert.True(setting.isTranspose);
                Ctl<RadioButton>(form, "rdo1").Checked = true;
                Assert.False(setting.isTranspose);
            }
        }

        [Fact]
        public void DeviceTypeChangeInTheMainWindowBuildsTheCameraForTheNewDevice()
        {
            setting.deviceType = EnumDeviceType.FS2X;
            // Constructing the main window builds the camera for FS2X; choosing FS5X on its docked
            // device form replaces GlobalData.baseCamera with a ToupCamera.
            using (var main = new FormUserControl())
            {
                Assert.IsType<BaslerCamera>(GlobalData.baseCamera);
                Ctl<RadioButton>(main.formDeviceSetting, "rdofs5x").Checked = true;
                Assert.Equal(EnumDeviceType.FS5X, setting.deviceType);
                Assert.IsType<ToupCamera>(GlobalData.baseCamera);
            }
        }

        [Fact]
        public void GridExposureIsWrittenToBasler()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            using (var form = DeviceSetting())
            {
                // EditGrid changes cameraProperty and raises the grid's handler, which must write
                // both the camera and the settings.
                FormDriver.EditGrid(form, form.cameraProperty, "ExposureTime", 3000);
                Assert.Equal(3000f, camera.GetFloatValue("ExposureTime"));
                Assert.Equal(3000, setting.ExposureTime);
            }
        }

        [Fact]
        public void BaslerGridLoadsPastARefusedZoneAndTakesEditsWhileGrabbing()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            // Opened while the camera grabs, the grid still writes its edits to the camera.
            Assert.Equal(string.Empty, camera.InitMeasureData(MeasureType.None, out MeasureData data, out System.Drawing.Bitmap bmp));
            Assert.Equal(string.Empty, camera.StartPreview());
            FormDeviceSetting form;
            using (form = DeviceSetting())
            {
                // The edit during the grab must show no message box.
                Assert.Equal(0, FormDriver.DismissingMessages(() => FormDriver.EditGrid(form, form.cameraProperty, "ExposureTime", 3000)));
                Assert.Equal(3000f, camera.GetFloatValue("ExposureTime"));
            }
            // Stopped as the Stop button does; the capture file is closed once the grab has stopped.
            var stopped = new ManualResetEventSlim();
            camera.GrabStopped += (o, e) => stopped.Set();
            camera.StopCamera();
            Assert.True(stopped.Wait(10000));
            // An odd stored zone size is refused and shown; the grid still gets its object.
            setting.ROIZoneMode = ROIZoneMode.On;
            setting.ROIZone0Size = 101;
            Assert.Equal(1, FormDriver.DismissingMessages(() => form = DeviceSetting()));
            using (form)
                Assert.Same(form.cameraProperty, Ctl<PropertyGrid>(form, "propertyGrid1").SelectedObject);
        }

        [Fact]
        public void GridOddRoiOffsetOrSizeOnEtherKeepsTheOldValue()
        {
            // EtherCamera is looked up by name in the camera assembly and constructed with the
            // settings.
            var type = typeof(BaseCamera).Assembly.GetType("ImageSpec.Tools.EtherCamera");
            var camera = GlobalData.baseCamera = (BaseCamera)Activator.CreateInstance(type, setting);
            Assert.Equal(string.Empty, camera.OpenCamera());
            Assert.Equal(string.Empty, camera.SetCamera());
            GlobalData.defaultSetting.WaveLengths_Camera = new double[2048];
            setting.ROIZoneMode = ROIZoneMode.On;
            setting.ROIZoneOffset = 20;
            setting.ROIZoneSize = 100;
            using (var form = DeviceSetting())
            {
                // An odd offset of 31 and an odd size of 63 are refused, so the settings keep 20
                // and 100; any message is closed without being counted.
                FormDriver.DismissingMessages(() => FormDriver.EditGrid(form, form.cameraProperty, "ROIZoneOffset", 31));
                Assert.Equal(20, setting.ROIZoneOffset);
                FormDriver.DismissingMessages(() => FormDriver.EditGrid(form, form.cameraProperty, "ROIZoneSize", 63));
                Assert.Equal(100, setting.ROIZoneSize);
            }
        }

        [Fact]
        public void GridGainIsWrittenToHikvision()
        {
            // The environment variable picks the camera model, and OpenCamera then builds an
            // MVCamera; Dispose clears the variable.
            Environment.SetEnvironmentVariable("MVS_SIM_MODEL", "MV-CA023-10UM");
            var camera = OpenCamera(EnumDeviceType.FS2X);
            Assert.IsType<MVCamera>(camera);
            using (var form = DeviceSetting())
            {
                FormDriver.EditGrid(form, form.cameraProperty, "Gain", 5f);
                Assert.Equal(5f, camera.GetFloatValue("Gain"), 2);
                Assert.Equal(5f, setting.Gain);
            }
        }

        [Fact]
        public void GridFrameRateIsWrittenToToupcamAndReportedAsDouble()
        {
            // At 5000 µs one frame takes 0.005 s, which allows up to 200 frames per second, above
            // the 20 set below.
            setting.ExposureTime = 5000;
            var camera = OpenCamera(EnumDeviceType.FS5X);
            Assert.IsType<ToupCamera>(camera);
            using (var form = DeviceSetting())
            {
                FormDriver.EditGrid(form, form.cameraProperty, "AcquisitionFrameRate", 20.0);
                Assert.Equal(20f, camera.GetFloatValue("AcquisitionFrameRate"), 0);
                Assert.Equal(20.0, setting.AcquisitionFrameRate);
                // the main window's dispatcher unboxes the rate as double
                Assert.IsType<double>(Reported("AcquisitionFrameRate"));
            }
        }

        [Fact]
        public void GridEndWaveSetsTheToupcamRoiHeightFromItsOwnOffset()
        {
            setting.ExposureTime = 5000;
            var camera = OpenCamera(EnumDeviceType.FS5X);
            setting.ROIZoneMode = ROIZoneMode.On;
            setting.ROIZoneOffset = 20;
            setting.ROIZoneSize = 60;
            setting.ROIZone0Offset = 0;
            using (var form = DeviceSetting())
            {
                // With the zone's own offset of 20, the end row 120 gives a zone size of 120 − 20
                // = 100, which also becomes the camera height.
                FormDriver.EditGrid(form, form.cameraProperty, "EndWave", "120-500.0nm");
                Assert.Equal(100, setting.ROIZoneSize);
                Assert.Equal(100, camera.baslerHeight);
            }
        }

        // ---- FormMotorSetting ----

        [Fact]
        public void MotorTabShowsTheDriverSpeedsInMillimetresAndWritesEdits()
        {
            var motor = ConnectMotors();
            using (var form = new FormMotorSetting())
            {
                form.PropertyChanged = (name, value) => reported.Add(new KeyValuePair<string, object>(name, value));
                // UpdateUI fills motorProperty from the connected motor before it is read.
                form.UpdateUI();
                var shown = Ctl<MotorProperty2>(form, "motorProperty");
                // Driver units to mm/s is targetSpeed / 200 × ScrewsPitch, the inverse of the
                // speed box conversion.
                Assert.Equal(motor.targetSpeed / 200f * motor.ScrewsPitch, shown.TargetSpeed, 3);
                FormDriver.EditGrid(form, shown, "Acceleration", 10f);
                // An edit in mm/s goes back to driver units as 10 / pitch × 200, truncated to int.
                Assert.Equal((int)(10f / motor.ScrewsPitch * 200f), motor.acceleration);
                FormDriver.EditGrid(form, shown, "TargetSpeed", 2f);
                Assert.Equal((int)(2f / motor.ScrewsPitch * 200f), motor.targetSpeed);
                Assert.Equal(2f, Reported("targetSpeed"));
            }
        }

        // ---- FormLens ----

        FormLens Lens()
        {
            // LED and focus control on for FS2X imaging, the device whose focus panel is enabled;
            // the camera is rebuilt for these settings.
            setting.ledControl = true;
            setting.deviceType = EnumDeviceType.FS2X;
            setting.deviceUseType = EnumDeviceUseType.ImageSpec;
            setting.focusControl = true;
            GlobalData.InitBaslerCamera();
            var form = new FormLens();
            form.PropertyChanged = (name, value) => reported.Add(new KeyValuePair<string, object>(name, value));
            form.Show();
            // IsReady must pass while the lens unit's port is set.
            WithController("lens", () => Assert.True(form.IsReady()));
            return form;
        }

        static int Focus()
        {
            // FocusPosition returns false on failure; the reading comes back through position.
            Assert.True(GlobalData.baseCamera.lEDControl.FocusPosition(out int position));
            return position;
        }

        [Fact]
        public void LensTabOffersFocusOnlyOnDevicesWithAMotorisedLens()
        {
            using (var form = new FormLens())
            {
                setting.deviceType = EnumDeviceType.FS5X;
                form.UpdateUI();
                // FS5X disables the focus panel and FS2X enables it.
                Assert.False(Ctl<Panel>(form, "panel1").Enabled);
                setting.deviceType = EnumDeviceType.FS2X;
                form.UpdateUI();
                Assert.True(Ctl<Panel>(form, "panel1").Enabled);
            }
        }

        [Fact]
        public void FocusButtonsStepAndDriveTheLensToItsEnds()
        {
            using (var form = Lens())
            {
                // FS2X has one controller port, the imaging unit's.
                LEDControl led = GlobalData.baseCamera.lEDControl;
                Assert.Same(led.serialPort, led.imageSpecSerialPort);
                Ctl<NumericUpDown>(form, "nudFocusAdd").Value = 300;
                int start = Focus();
                Raise(form, "btnFocusAdd_Click");
                Assert.Equal(start + 300, Focus());
                Ctl<NumericUpDown>(form, "nudFocusAdd").Value = 100;
                // Trace: +300 and then −100 from the start leaves start + 200.
                Raise(form, "btnFocusReduce_Click");
                Assert.Equal(start + 200, Focus());
                // FormFocalLength's reset button makes the position reached 0.
                Assert.True(led.ClearPosition());
                Assert.Equal(0, Focus());
                // From 0 the max button drives the lens to 3000 and the min button back to 0.
                Raise(form, "btnFocusMax_Click");
                Assert.Equal(3000, Focus());
                Raise(form, "btnFocusMin_Click");
                Assert.Equal(0, Focus());
            }
        }

        [Fact]
        public void ApertureStepIsSentAndFullOpenResetsIt()
        {
            using (var form = Lens())
            {
                Ctl<NumericUpDown>(form, "nudAperture").Value = 10;
                Raise(form, "btnApertureReduce_Click");
                // The unit's aperture reads 10 after one reduce step of 10, then 0 after full
                // open.
                FormDriver.WaitFor(() => (int)DeviceState("lens")["aperture"] == 10, "aperture step");
                Raise(form, "btnApertureMax_Click");
                FormDriver.WaitFor(() => (int)DeviceState("lens")["aperture"] == 0, "aperture open");
            }
        }

        [Fact]
        public void LaserButtonsSwitchTheLaserAndShowItsReading()
        {
            using (var form = Lens())
            {
                var laser = Ctl<Control>(form, "btnLaserOpen");
                // The button toggles: after the first click it shows key_off, after the second
                // key_on.
                Raise(form, "btnLaserOpen_Click");
                Assert.Equal(ExFun.ToLanguage("key_off"), laser.Text);
                Raise(form, "btnLaserOpen_Click");
                Assert.Equal(ExFun.ToLanguage("key_on"), laser.Text);
                Raise(form, "btnLaserMeasure_Click");
                FormDriver.WaitFor(() => Ctl<TextBox>(form, "txtLaserLength").Text == "150.000米", "laser reading");
            }
        }

        [Fact]
        public void ImportedLensFileIsReadBackAndAMalformedOneFailsToRead()
        {
            string file = Path.Combine(Path.GetTempPath(), "SettingsFormTests-lens.txt");
            // SettingsFormTests.LensFile supplies the well-formed content.
            File.WriteAllText(file, SettingsFormTests.LensFile);
            setting.LensAdjustFilePath = file;
            setting.EnableLensAdjust = true;
            // LensAdjustData reads the file when accessed while the correction is enabled;
            // Value[0] is the first coefficient pair.
            Assert.Equal(new[] { 1f, 0.5f }, setting.LensAdjustData.Value[0]);
            // Truncated JSON makes the next read throw a JsonException or a subtype of it.
            File.WriteAllText(file, "{\"Coefficients\":[{\"Key\":0,");
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => setting.LensAdjustData);
            setting.EnableLensAdjust = false;
            // With the correction disabled the property is null even though the path is still set.
            Assert.Null(setting.LensAdjustData);
        }

        [Fact]
        public void ClearingTheLensFileAndTheCorrectionBoxAreSaved()
        {
            setting.LensAdjustFilePath = "lens.txt";
            using (var form = Lens())
            {
                Ctl<CheckBox>(form, "checkBoxLensAdjust").Checked = true;
                Raise(form, "simpleButtonClera_Click");
                // The saved file, not the in-memory setting, is read so both changes are shown to
                // have been written to GlobalData.fileName.
                DefaultSetting saved = DefaultSetting.ReadDefaultSetting(GlobalData.fileName);
                Assert.Null(saved.LensAdjustFilePath);
                Assert.True(saved.EnableLensAdjust);
            }
        }

        // ---- FormTakePhotos ----

        [Fact]
        public void WebcamIsFoundConnectedPreviewedPhotographedScoredAndDisconnected()
        {
            using (var form = new FormTakePhotos())
            {
                form.Show();
                // Finding the camera also selects it and its resolution and connects.
                Raise(form, "btnFindCamera_Click");
                Assert.Equal("Simulated webcam", Ctl<ComboBox>(form, "cmbCamera").SelectedItem);
                Assert.Equal("1280 x 720", Ctl<ComboBox>(form, "cmbResolution").SelectedItem);
                Assert.True(form.IsConnected);
                // Waits for a 1280-pixel-wide frame, matching the chosen resolution.
                FormDriver.WaitFor(() => form.image != null && form.image.Width == 1280, "preview frame");
                FormDriver.WaitFor(() => Ctl<Label>(form, "lblClarity").Text != ExFun.ToLanguage("key_clarity") + ":", "sharpness score");
                // ShootPic(true) freezes the picture: after 300 ms and a round of messages the
                // same Bitmap is still shown.
                form.ShootPic(true);
                var photo = form.image;
                Thread.Sleep(300);
                Application.DoEvents();
                Assert.Same(photo, form.image);
                // Disconnecting clears the image.
                form.DisConnect();
                Assert.False(form.IsConnected);
                Assert.Null(form.image);
            }
        }

        [Fact]
        public void SharpnessIsZeroForAFlatImageAndHigherForASharpEdgeThanASoftOne()
        {
            using (var flat = new System.Drawing.Bitmap(20, 20))
            using (var sharp = new System.Drawing.Bitmap(20, 20))
            using (var soft = new System.Drawing.Bitmap(20, 20))
            {
                for (int x = 0; x < 20; x++)
                {
                    for (int y = 0; y < 20; y++)
                    {
                        flat.SetPixel(x, y, System.Drawing.Color.Gray);
                        sharp.SetPixel(x, y, x < 10 ? System.Drawing.Color.Black : System.Drawing.Color.White);
                        // Soft edge: 0 up to x = 5, then rising 25 per pixel, e.g. x = 9 gives
                        // 100, until x = 16 where 275 is clipped to 255.
                        int v = Math.Max(0, Math.Min(255, (x - 5) * 25));
                        soft.SetPixel(x, y, System.Drawing.Color.FromArgb(v, v, v));
                    }
                }
                // A uniform image scores exactly 0.
                Assert.Equal(0, FormTakePhotos.CalcClarity(flat));
                Assert.True(FormTakePhotos.CalcClarity(sharp) > FormTakePhotos.CalcClarity(soft));
            }
        }

        // ---- FormCalibrate ----

        [Fact]
        public void CalibrationReminderOpensFormCalibrateThroughTheMainWindow()
        {
            setting.ledControl = true;
            setting.deviceType = EnumDeviceType.FS5X;
            using (var main = new Form())
            {
                main.Show();
                // A plain shown Form is made GlobalData.formUI, the window the reminder opens
                // FormCalibrate through.
                GlobalData.formUI = main;
                var camera = OpenCamera(EnumDeviceType.FS5X);
                WithController("led", () => Assert.Equal(string.Empty, camera.lEDControl.ConnectMotor()));
                // OpenThread and OnTimer_Black are private, so the reminder is started and its
                // black-timer tick raised by reflection with null arguments.
                typeof(BaseCamera).GetMethod("OpenThread", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(camera, null);
                typeof(BaseCamera).GetMethod("OnTimer_Black", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(camera, new object[] { null, null });
                // The reminder sets and shows GlobalData.formCalibrate; it is closed and formUI
                // cleared so later facts start without them.
                FormDriver.WaitFor(() => GlobalData.formCalibrate != null && GlobalData.formCalibrate.Visible, "FormCalibrate shown");
                GlobalData.formCalibrate.Close();
                GlobalData.formUI = null;
            }
        }

        [Fact]
        public void BlackButtonRunsTheBlackCalibrationAndShowsItDone()
        {
            setting.ledControl = true;
            setting.deviceUseType = EnumDeviceUseType.ImageSpec;
            setting.blackCaliberInfo.EndX = 2;
            var camera = OpenCamera(EnumDeviceType.FS2X);
            ConnectMotors();
            WithController("lens", () => Assert.Equal(string.Empty, camera.lEDControl.ConnectMotor()));
            using (var main = new Form())
            using (var form = new FormCalibrate())
            {
                main.Show();
                GlobalData.formUI = main;
                form.Show();
                Raise(form, "btnBlack_Click");
                // Page 1 of the black frame is the done page; the run gets up to 60 s.
                FormDriver.WaitFor(() => Ctl<DevExpress.XtraBars.Navigation.NavigationFrame>(form, "nfBlackCalibrate").SelectedPageIndex == 1, "black calibration done", 60000);
                // The finished run leaves its result in the user data.
                Assert.NotNull(GlobalData.userData.blackData);
                GlobalData.formUI = null;
            }
        }

        [Fact]
        public void FinishedCalibrationShowsDoneAndALaterReminderSetsTheTimer()
        {
            var camera = OpenCamera(EnumDeviceType.FS2X);
            var form = new FormCalibrate();
            form.Show();
            // Reporting a finished white calibration moves only the white frame to page 1; the
            // black frame stays on page 0.
            camera.CalibrateCompleted(MeasureType.WhiteCalibrate, null);
            FormDriver.WaitFor(() => Ctl<DevExpress.XtraBars.Navigation.NavigationFrame>(form, "nfWhiteCalibrate").SelectedPageIndex == 1, "white done");
            Assert.Equal(0, Ctl<DevExpress.XtraBars.Navigation.NavigationFrame>(form, "nfBlackCalibrate").SelectedPageIndex);
            // The after-black reminder with 30 minutes is chosen before the form closes.
            Ctl<RadioButton>(form, "rdoAfterBlack").Checked = true;
            Ctl<NumericUpDown>(form, "nudBlackTime").Value = 30;
            form.Close();
            var timer = (System.Timers.Timer)typeof(BaseCamera).GetField("blackTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(camera);
            // The interval is read after the form has closed: 30 × 60 × 1000 = 1,800,000 ms.
            Assert.Equal(30 * 60 * 1000, timer.Interval);
        }
    }
}
