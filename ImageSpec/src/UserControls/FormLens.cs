/*
 * A lens-control form that drives focus, aperture, laser ranging and autofocus through the shared
 * camera's LEDControl, and edits lens settings held in GlobalData.defaultSetting. Each hardware
 * button first calls IsReady and shows a localized message when the device call reports failure.
 * UpdateUI copies the settings into the controls on Load. The change handlers write values back
 * into defaultSetting and raise PropertyChanged with the setting name. The lens-correction
 * handlers also save the settings to GlobalData.fileName.
 */
using LorvaTix;
using LorvaTix.Models;
using LorvaTix.Models.Jsons;
using LorvaTix.Popups;
using ImageSpec.Tools;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    public partial class FormLens : Form
    {
        /// <summary>
        /// Optional listener called with a setting name ("focusControl", "focalLength" or
        /// "lenDistance") and its new value; every call site null-checks it.
        /// </summary>
        public Action<string, object> PropertyChanged;

        /// <summary>
        /// Re-reads GlobalData.baseCamera.lEDControl on each access, so a replaced camera object is
        /// picked up by the next click.
        /// </summary>
        private LEDControl LEDControl
        {
            get
            {
                return GlobalData.baseCamera.lEDControl;
            }
        }

        /// <summary>
        /// Gate for all hardware actions. If disconnected it tries ConnectMotor on every call and
        /// shows any non-empty message it returns. It then requires the device to be both connected
        /// and not locked.
        /// </summary>
        public bool IsReady()
        {
            if (!LEDControl.IsConnected)
            {
                string msg = LEDControl.ConnectMotor();
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
            }
            return LEDControl.IsConnected && LEDControl.isNotLocked();
        }
        public FormLens()
        {
            // Localization must follow InitializeComponent, or the designer text would overwrite
            // these strings.
            InitializeComponent();
            btnLaserOpen.Text = ExFun.ToLanguage("key_file");
            rdoEnableFocus.Text = ExFun.ToLanguage("key_enable");
            rdoDisableFocus.Text = ExFun.ToLanguage("key_disable");
            rdoDisableFocus.Text = ExFun.ToLanguage("key_disable");
            label10.Text = ExFun.ToLanguage("key_focal_length");
            label11.Text = ExFun.ToLanguage("key_distance");
            label2.Text = ExFun.ToLanguage("key_enable_focus_tip");
            btnAutoFocal.Text = ExFun.ToLanguage("key_auto_focus");
            groupBox2.Text = ExFun.ToLanguage("key_focal_adjustment");
            btnFocusMin.Text = ExFun.ToLanguage("key_smallest");
            btnFocusMax.Text = ExFun.ToLanguage("key_maximum");
            btnApertureAdd.Text = ExFun.ToLanguage("key_increase");
            btnFocusAdd.Text = ExFun.ToLanguage("key_increase");
            btnApertureReduce.Text = ExFun.ToLanguage("key_decrease");
            btnFocusReduce.Text = ExFun.ToLanguage("key_decrease");
            btnResetFocus.Text = ExFun.ToLanguage("key_rest_lens");
            groupBox3.Text = ExFun.ToLanguage("key_aperture");
            btnApertureMax.Text = ExFun.ToLanguage("key_fully_open");
            groupBox5.Text = ExFun.ToLanguage("key_laser");
            btnLaserMeasure.Text = ExFun.ToLanguage("key_measure");
            // The laser toggle compares the button text to the "key_on" string, so this final
            // assignment sets the starting state to "off".
            btnLaserOpen.Text = ExFun.ToLanguage("key_on");
            simpleButtonClear.Text = ExFun.ToLanguage("key_empty");
            checkBoxLensAdjust.Text = ExFun.ToLanguage("key_lens_calibration");
            simpleButtonImportLensAdjustFile.Text = ExFun.ToLanguage("key_import_lens_calbration_file");


        }

        private void FormLens_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Same object as GlobalData.defaultSetting; the handlers below use both spellings
        /// interchangeably.
        /// </summary>
        private DefaultSetting defaultSetting
        {
            get
            {
                return GlobalData.defaultSetting;
            }
        }

        /// <summary>
        /// When a setting differs from the control's current value, these assignments fire the
        /// matching change handler. That handler writes the same value back and raises
        /// PropertyChanged, and for the check box it also saves the settings file.
        /// </summary>
        public void UpdateUI()
        {

            checkBoxLensAdjust.Checked = GlobalData.defaultSetting.EnableLensAdjust;
            textEditLensAdjustFile.Text = GlobalData.defaultSetting.LensAdjustFilePath;

            // The focus-enable radios and autofocus button are disabled when the device type is
            // the enum default or FS5X.
            panel1.Enabled = !(GlobalData.defaultSetting.deviceType == default(EnumDeviceType) || GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5X);

            rdoEnableFocus.Checked = GlobalData.defaultSetting.focusControl;
            rdoDisableFocus.Checked = !GlobalData.defaultSetting.focusControl;

            // Must come after the radio assignments: their CheckedChanged handler sets
            // panel3.Enabled from the radio alone, and this line re-applies the device-type
            // condition.
            panel3.Enabled = GlobalData.defaultSetting.focusControl && (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X || GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging);



            // NumericUpDown throws if the value is outside Minimum..Maximum, here 0 to 10000 for
            // both fields.
            nudFocalLength.Value = (decimal)GlobalData.defaultSetting.focalLength;
            nudDistance.Value = (decimal)GlobalData.defaultSetting.lenDistance;

            // Focal length and distance are read-only only on FS2X or FS5XImaging devices used as
            // ImageSpec; every other combination allows editing.
            if (GlobalData.defaultSetting.deviceType == EnumDeviceType.FS2X || GlobalData.defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    nudFocalLength.Enabled = false;
                    nudDistance.Enabled = false;
                }
                else
                {
                    nudFocalLength.Enabled = true;
                    nudDistance.Enabled = true;
                }
            }
            else
            {
                nudFocalLength.Enabled = true;
                nudDistance.Enabled = true;
            }
        }

        private async void btnAutoFocal_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            float laserPos = 0;
            short lensPos = 0;

            txtAutoFocus.Text = string.Empty;

            // AutoFocus runs off the UI thread; its out values land in the captured locals and are
            // read after the await, back on the UI thread.
            string result = await Task.Run(() =>
            {
                return LEDControl.AutoFocus(out laserPos, out lensPos);
            });

            // An empty or null result means success. The laser position is rounded to three
            // places, e.g. 1.23456 becomes 1.235, and formatted into the localized message.
            if (string.IsNullOrEmpty(result))
            {
                txtAutoFocus.Text = string.Format(ExFun.ToLanguage("key_focusing_completed"), Math.Round(laserPos, 3));
            }
            else
            {
                MessageBox.Show(ExFun.ToLanguage("key_autofocus_failed") + result);
            }
        }

        private void btnFocusMin_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            // false selects the minimum end and true the maximum end, matching the button labels.
            if (!LEDControl.FocusMaxMin(false))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnFocusMax_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            if (!LEDControl.FocusMaxMin(true))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnFocusAdd_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            // The step is the spinner value cast to short, e.g. 500 gives (500, true); the
            // spinner's 0..10000 range fits in a short.
            if (!LEDControl.FocusControl((short)nudFocusAdd.Value, true))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnFocusReduce_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            // Reducing passes the negated step with false, e.g. 500 gives (-500, false).
            if (!LEDControl.FocusControl((short)-nudFocusAdd.Value, false))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnApertureMax_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            if (!LEDControl.ApertureOpen())
            {
                MessageBox.Show(ExFun.ToLanguage("key_opening_aperture_failed"));
            }
        }

        private void btnApertureAdd_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            // Increasing the aperture sends the negated step, e.g. 10 gives -10; reducing sends it
            // positive.
            if (!LEDControl.ApertureControl((int)-nudAperture.Value))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnApertureReduce_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            if (!LEDControl.ApertureControl((int)nudAperture.Value))
            {
                MessageBox.Show(ExFun.ToLanguage("key_setting_failed"));
            }
        }

        private void btnLaserOpen_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            // Button text holds the on/off state. Opening sends (0x3, 0x0) and switches the label
            // only on success. Closing sends (0x3, 0x1) and always restores the "on" label.
            if (btnLaserOpen.Text == ExFun.ToLanguage("key_on"))
            {
                if (!LEDControl.LaserControl(0x3, 0x0))
                {
                    MessageBox.Show(ExFun.ToLanguage("key_failed_to_turn_on_laser"));
                }
                else
                {
                    btnLaserOpen.Text = ExFun.ToLanguage("key_off");
                }
            }
            else
            {
                LEDControl.LaserControl(0x3, 0x1);
                btnLaserOpen.Text = ExFun.ToLanguage("key_on");
            }
        }

        private async void btnLaserMeasure_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }

            byte error = 0x0;
            float length = 0;

            txtLaserLength.Text = string.Empty;

            // LaserMeasure runs on a worker thread and returns success plus an error byte and a
            // length through out parameters.
            if (await Task.Run(() =>
            {
                return LEDControl.LaserMeasure(out error, out length);
            }))
            {
                // Three decimals plus a metre suffix, e.g. 2.5 shows as "2.500米".
                txtLaserLength.Text = length.ToString("f3") + "米";
            }
            else
            {
                // Fully qualified because the LEDControl property hides the type name here;
                // GetErroMsg is the static lookup that turns the error byte into text.
                MessageBox.Show(ExFun.ToLanguage("key_measurement_failed") + ImageSpec.LEDControl.GetErroMsg(error) + Environment.NewLine + ExFun.ToLanguage("key_please_aim_the_item_with_a_laser"));
            }
        }

        private void btnResetFocus_Click(object sender, EventArgs e)
        {
            if (!IsReady())
            {
                return;
            }
            if (!LEDControl.ResetLens())
            {
                MessageBox.Show(ExFun.ToLanguage("key_failed_to_reset_the_lens"));
            }
        }

        /// <summary>
        /// Radios sharing a container uncheck each other, so this handler runs for both enabling
        /// and disabling focus control.
        /// </summary>
        private void rdoEnableFocus_CheckedChanged(object sender, EventArgs e)
        {
            // Updates only the in-memory settings; nothing is saved to disk here, unlike the
            // lens-correction handlers.
            GlobalData.defaultSetting.focusControl = rdoEnableFocus.Checked;
            PropertyChanged?.Invoke("focusControl", rdoEnableFocus.Checked);

            panel3.Enabled = rdoEnableFocus.Checked;
            btnAutoFocal.Enabled = rdoEnableFocus.Checked;
        }

        private void nudFocalLength_ValueChanged(object sender, EventArgs e)
        {
            // decimal to float, e.g. 25.00 becomes 25f; the same value goes to the setting and the
            // listener.
            GlobalData.defaultSetting.focalLength = (float)nudFocalLength.Value;
            PropertyChanged?.Invoke("focalLength", (float)nudFocalLength.Value);
        }

        private void nudDistance_ValueChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.lenDistance = (float)nudDistance.Value;
            PropertyChanged?.Invoke("lenDistance", (float)nudDistance.Value);
        }

        private void rdoDisableFocus_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtAutoFocus_TextChanged(object sender, EventArgs e)
        {

        }

        private void nudAperture_ValueChanged(object sender, EventArgs e)
        {

        }

        private void simpleButtonImportLensAdjustFile_Click(object sender, EventArgs e)
        {
            // Offers only .txt files, starting in the user's desktop folder.
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title =ExFun.ToLanguage("key_please_select_file"),
                Filter = ExFun.ToLanguage("key_lens_coefficient") + "(*.txt)|*.txt",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
            };
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string selectPath = dialog.FileName;
            if (!File.Exists(selectPath))
            {
                FormShowHelper.ShowMessage(ExFun.ToLanguage("key_file_does_not_exist"));
                return;
            }
            string stringContent = File.ReadAllText(selectPath);

            try
            {
                // Parsing and init act as validation. A malformed file, or empty text that
                // deserializes to null, throws and jumps to the format-error message with the
                // stored path left unchanged.
                JsonConvert.DeserializeObject<LensCalibrationCoefficient>(stringContent).init();
                textEditLensAdjustFile.Text = selectPath;
                defaultSetting.LensAdjustFilePath = selectPath;
                // SaveDefaultSetting returns an empty string on success, otherwise a message that
                // is shown instead of the success text.
                string text = GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
                FormShowHelper.ShowMessage(string.IsNullOrEmpty(text) ? ExFun.ToLanguage("key_import_success") : text);
            }
            catch
            {
                FormShowHelper.ShowMessage(ExFun.ToLanguage("key_file_format_error"));
            }
        }

        private void simpleButtonClera_Click(object sender, EventArgs e)
        {
            // Saves a null path, then shows the now-null value, which leaves the text box empty.
            defaultSetting.LensAdjustFilePath = null;
            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
            textEditLensAdjustFile.Text = defaultSetting.LensAdjustFilePath;
        }

        private void checkBoxLensAdjust_CheckedChanged(object sender, EventArgs e)
        {

            // Saves on every toggle, including toggles caused by UpdateUI.
            defaultSetting.EnableLensAdjust = checkBoxLensAdjust.Checked;
            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
        }
    }
}
