/*
 * Shows a configuration dialog that edits the shared GlobalData.defaultSetting in place. Three
 * combo boxes list every value of their enum types, and two check boxes hold on/off flags. Each
 * user change is written into that shared settings object first. It is then reported through
 * PropertyChanged with a fixed key and the new value, so a listener that reads the shared settings
 * already sees the change.
 */
using ImageSpec.Tools;
using LorvaTix.Models.Enums;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 配置向导：设备类型、使用类型、电机类型、启用电机和对焦；每项改动写入默认参数并通知主界面
    /// </summary>
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Receives a key string and the new value after each edit. Because it is a plain delegate
        /// field, assigning with = replaces any earlier listener, and while it is null changes are
        /// still stored but nobody is told.
        /// </summary>
        public Action<string, object> PropertyChanged;

        public FormConfig()
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_configuation_guide");
            lblDeviceType.Text = ExFun.ToLanguage("key_device_type");
            lblUseType.Text = ExFun.ToLanguage("key_type_of_use");
            lblMotorType.Text = ExFun.ToLanguage("key_motor_type");
            chxEnableMotor.Text = ExFun.ToLanguage("key_enable_motor");
            chxFocus.Text = ExFun.ToLanguage("key_enable_focus_tip");
            btnFinish.Text = ExFun.ToLanguage("key_finish");

            // The initial selections come from the same shared settings object that the change
            // handlers write back to.
            DefaultSetting setting = GlobalData.defaultSetting;
            Fill(cbxDeviceType, typeof(EnumDeviceType), setting.deviceType);
            Fill(cbxUseType, typeof(EnumDeviceUseType), setting.deviceUseType);
            Fill(cbxMotorType, typeof(EnumMotorType), setting.motorType);
            chxEnableMotor.Checked = setting.EnableMotor;
            chxFocus.Checked = setting.focusControl;
            // Handlers are attached after the current values are shown, so showing them reports nothing.
            cbxDeviceType.SelectedIndexChanged += cbxDeviceType_SelectedIndexChanged;
            cbxUseType.SelectedIndexChanged += cbxUseType_SelectedIndexChanged;
            cbxMotorType.SelectedIndexChanged += cbxMotorType_SelectedIndexChanged;
            chxEnableMotor.CheckedChanged += chxEnableMotor_CheckedChanged;
            chxFocus.CheckedChanged += chxFocus_CheckedChanged;
        }

        /// <summary>
        /// Adds the values in the order Enum.GetValues returns them, which is sorted by underlying
        /// value, and adds them as boxed enum objects. This lets the handlers cast SelectedItem
        /// straight back to the enum type. Setting SelectedItem then matches current by value, so a
        /// stored motor type selects the item equal to it.
        /// </summary>
        private static void Fill(ComboBox comboBox, Type enumType, object current)
        {
            foreach (var item in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(item);
            }
            comboBox.SelectedItem = current;
        }

        private void cbxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.deviceType = (EnumDeviceType)cbxDeviceType.SelectedItem;
            // The key strings differ in case, such as "deviceType" here and "MotorType" below, and
            // listeners must compare against them exactly as written.
            PropertyChanged?.Invoke("deviceType", GlobalData.defaultSetting.deviceType);
        }

        private void cbxUseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.deviceUseType = (EnumDeviceUseType)cbxUseType.SelectedItem;
            PropertyChanged?.Invoke("deviceUseType", GlobalData.defaultSetting.deviceUseType);
        }

        private void cbxMotorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.motorType = (EnumMotorType)cbxMotorType.SelectedItem;
            PropertyChanged?.Invoke("MotorType", GlobalData.defaultSetting.motorType);
        }

        private void chxEnableMotor_CheckedChanged(object sender, EventArgs e)
        {
            // The check-box handlers pass Checked directly; it is the same bool just stored in the
            // settings.
            GlobalData.defaultSetting.EnableMotor = chxEnableMotor.Checked;
            PropertyChanged?.Invoke("EnableMotor", chxEnableMotor.Checked);
        }

        private void chxFocus_CheckedChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.focusControl = chxFocus.Checked;
            PropertyChanged?.Invoke("focusControl", chxFocus.Checked);
        }
    }
}
