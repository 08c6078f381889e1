/*
 * Shows the first motor's parameters in a PropertyGrid, with speeds converted from motor units to
 * mm/s, and writes edits back through SetMotorParam. UpdateUI copies values from the motor into
 * motorProperty. The grid's change handler sends values the other way and reports target speed
 * changes through PropertyChanged. Connection state comes from ModbusHelper, and UpdateStatus
 * reflects it in the button and label text.
 */
using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// 电机设置：连接电机，按mm/s显示和修改第一个电机的速度、加减速和螺距
    /// </summary>
    public partial class FormMotorSetting : Form
    {
        MotorProperty2 motorProperty = new MotorProperty2();

        /// <summary>
        /// 参数改变通知，目标速度以"targetSpeed"(mm/s)通知
        /// </summary>
        public Action<string, object> PropertyChanged;

        public FormMotorSetting()
        {
            InitializeComponent();
            propertyGrid1.SelectedObject = motorProperty;
            UpdateStatus();
        }

        /// <summary>
        /// 当前电机，与常用设置相同取第一个
        /// </summary>
        XYMotor currentMotor
        {
            // The result is null when the motor list is empty; UpdateUI then disables the grid.
            get { return GlobalData.defaultSetting.motorList.Count == 0 ? null : GlobalData.defaultSetting.motorList[0]; }
        }

        /// <summary>
        /// 电机速度值换算为mm/s：每转200，一转走一个螺距
        /// </summary>
        static float ToMillimeter(int value, int screwsPitch)
        {
            // Example: a value of 400 with pitch 5 gives 400 / 200 × 5 = 10 mm/s.
            return value / 200f * screwsPitch;
        }

        static int ToMotorValue(float millimeter, int screwsPitch)
        {
            // This is the inverse of ToMillimeter: 10 mm/s with pitch 5 gives 10 / 5 × 200 = 400.
            // The int cast truncates, so 10.01 mm/s gives 400.4, which becomes 400.
            return (int)(millimeter / screwsPitch * 200f);
        }

        /// <summary>
        /// 目标速度(mm/s)，只刷新显示
        /// </summary>
        public float TargetSpeed
        {
            set
            {
                // Only the displayed value changes; nothing is written to the motor here.
                motorProperty.TargetSpeed = value;
                propertyGrid1.Refresh();
            }
        }

        /// <summary>
        /// 按当前电机的参数刷新界面
        /// </summary>
        public void UpdateUI()
        {
            XYMotor motor = currentMotor;
            if (motor != null)
            {
                motorProperty.ScrewsPitch = motor.ScrewsPitch;
                motorProperty.Acceleration = ToMillimeter(motor.acceleration, motor.ScrewsPitch);
                motorProperty.Deceleration = ToMillimeter(motor.deceleration, motor.ScrewsPitch);
                motorProperty.ResetSpeed = ToMillimeter(motor.resetSpeed, motor.ScrewsPitch);
                motorProperty.TargetSpeed = ToMillimeter(motor.targetSpeed, motor.ScrewsPitch);
            }
            // With no motor, the grid is disabled so no edits can be made.
            propertyGrid1.Enabled = motor != null;
            propertyGrid1.Refresh();
            UpdateStatus();
        }

        /// <summary>
        /// 刷新连接状态
        /// </summary>
        public void UpdateStatus()
        {
            bool connected = ModbusHelper.IsConnected;
            btnConnect.Text = ExFun.ToLanguage(connected ? "key_disconnect" : "key_connect_device");
            lblStatus.Text = ExFun.ToLanguage(connected ? "key_motor_connected" : "key_motor_not_connected");
        }

        /// <summary>
        /// 连接电机，成功返回空字符串
        /// </summary>
        public string ConnectMotor()
        {
            string portName = GetHardName.GetSerialPort("USB Serial Port");
            // If no port is found, a localized failure message is returned without trying to
            // connect. Otherwise XYMotor.ConnectMotor returns its own error text, which is empty
            // on success.
            string error = string.IsNullOrEmpty(portName) ? ExFun.ToLanguage("key_motor_connect_fail")
                : XYMotor.ConnectMotor(portName, GlobalData.defaultSetting);
            if (!string.IsNullOrEmpty(error))
            {
                // After a failed attempt the link is closed, so IsConnected and the status text
                // report disconnected.
                ModbusHelper.DisconnectMotor();
            }
            // UpdateUI also calls UpdateStatus, so the button text follows the result of the
            // attempt.
            UpdateUI();
            return error;
        }

        /// <summary>
        /// 断开电机
        /// </summary>
        public void Disconnect()
        {
            ModbusHelper.DisconnectMotor();
            UpdateStatus();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The one button toggles: it disconnects when connected and connects otherwise.
            if (ModbusHelper.IsConnected)
            {
                Disconnect();
                return;
            }
            string error = ConnectMotor();
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
        }

        /// <summary>
        /// 参数写入电机(未连接时只改本地值)，下次指令起效
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            XYMotor motor = currentMotor;
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // The property name is matched to EnumMotorParam ignoring case. Properties with no
            // matching member are not sent.
            if (motor == null || !Enum.TryParse(name, true, out EnumMotorParam param))
            {
                return;
            }
            // ScrewsPitch is passed as edited. The speeds arrive as mm/s floats and are converted
            // with the motor's current pitch; for example, 10 mm/s with pitch 5 becomes 400.
            object value = param == EnumMotorParam.ScrewsPitch ? e.ChangedItem.Value
                : ToMotorValue((float)e.ChangedItem.Value, motor.ScrewsPitch);
            string error = motor.SetMotorParam(param, value);
            // Errors are shown only while connected; when offline, only the local value changes.
            if (!string.IsNullOrEmpty(error) && ModbusHelper.IsConnected)
            {
                MessageBox.Show(error);
            }
            if (param == EnumMotorParam.ScrewsPitch)
            {
                // The speeds are kept in motor units, so their mm/s values follow the new pitch.
                UpdateUI();
            }
            if (param == EnumMotorParam.targetSpeed)
            {
                // The value is sent in mm/s, as shown in the grid.
                PropertyChanged?.Invoke("targetSpeed", motorProperty.TargetSpeed);
            }
        }
    }
}
