/*
 * Provides a debug window for up to three motors: radio buttons pick a motor, a property grid
 * shows that motor's settings, and buttons connect, home, stop, jog, move to a position, run in
 * speed mode, read positions and send the camera to its preview or measurement position. Most
 * motion calls run inside Task.Run, and the await returns to the UI thread to show results. Every
 * hardware call returns a string that is non-empty on error and is shown in a MessageBox. After a
 * successful move, GetMotorPosition writes the current positions into txtPosition. SetProperty
 * must run again whenever the selected motor changes so the grid matches currentMotor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ImageSpec.Tools;

namespace ImageSpec.UserControls
{
    public partial class FormDebugMotor : Form
    {
        /// <summary>
        /// The one object shown in the grid. SetProperty copies the selected motor's fields into
        /// it, and edits go back to the motor only through propertyGrid1_PropertyValueChanged.
        /// </summary>
        MotorProperty motorProperty = new MotorProperty();

        public FormDebugMotor()
        {
            InitializeComponent();
            // Seeds the flag before binding so the grid's first view matches the global setting;
            // the other fields are filled by SetProperty on Load.
            motorProperty.EnableMotor = GlobalData.defaultSetting.EnableMotor;
            propertyGrid1.SelectedObject = motorProperty;
        }
        /// <summary>
        /// 更新勾选状态
        /// </summary>
        /// <param name="enabled"></param>
        public void EnableMotor(bool enabled)
        {
            // Keeps the grid copy and the global setting in step; Refresh is needed because the
            // grid does not see changes made from code.
            motorProperty.EnableMotor = enabled;
            GlobalData.defaultSetting.EnableMotor = enabled;
            propertyGrid1.Refresh();
        }
        
        /// <summary>
        /// 当前选择的电机
        /// </summary>
        int SelectMotor
        {
            get
            {
                // Anything that is not motor 1 or 2 maps to 3. rdoMotor1 starts checked, so the
                // value is 1 until another button is clicked.
                if (rdoMotor1.Checked)
                {
                    return 1;
                }
                else if (rdoMotor2.Checked)
                {
                    return 2;
                }
                else 
                {
                    return 3;
                }
            }
        }
        /// <summary>
        /// 当前选中的电机
        /// </summary>
        XYMotor currentMotor
        {
            get
            {
                // The property is evaluated again on every access, doing a new Find by
                // MotorAdress. It returns null when the list has no motor with that address, which
                // is why the callers check for null.
                return GlobalData.defaultSetting.motorList.Find(m => m.MotorAdress == SelectMotor);
            }
        }
        private void FormMotor_Load(object sender, EventArgs e)
        {
            SetProperty();
        }
        /// <summary>
        /// 连接电机
        /// </summary>
        /// <returns></returns>
        public string ConnectMotor()
        {
            //1、获取自动检测到的串口
            string portName = GetHardName.GetSerialPort("USB Serial Port");
            // An empty port name means no matching serial device was found, so no connect attempt
            // is made.
            if (string.IsNullOrEmpty(portName))
            {
                return "电机未连接";
            }
            //2、打开连接
            string str = XYMotor.ConnectMotor(portName, GlobalData.defaultSetting);
            // The caption also serves as the connection state that btnConnect_Click reads. It
            // follows IsConnected, so a failed connect leaves it at "连接".
            btnConnect.Text = ModbusHelper.IsConnected ? "断开" : "连接";
            SetProperty();
            return str;
        }
        /// <summary>
        /// 根据型号设置界面
        /// </summary>
        public void SetProperty()
        {
            btnConnect.Text = ModbusHelper.IsConnected ? "断开" : "连接";
            // With no matching motor, the grid keeps the values of the previously shown motor.
            if (currentMotor != null)
            {
                motorProperty.Direction = currentMotor.direction;
                motorProperty.MinSpeed = currentMotor.minSpeed;
                motorProperty.ScrewsPitch = currentMotor.ScrewsPitch;
                motorProperty.Subdivision = currentMotor.Subdivision;
                motorProperty.StepAngle = currentMotor.stepAngle;
                motorProperty.ResetSpeed = currentMotor.resetSpeed;
                motorProperty.TargetSpeed = currentMotor.targetSpeed;
                motorProperty.Acceleration = currentMotor.acceleration;
                motorProperty.Deceleration = currentMotor.deceleration;
                motorProperty.PutSamplePos = currentMotor.putSamplePos;
                motorProperty.GohomeSpeed = currentMotor.gohomeSpeed;
                motorProperty.NearhomeSpeed = currentMotor.nearhomeSpeed;
                motorProperty.EnableMotor = GlobalData.defaultSetting.EnableMotor;
                // Uses reflection to make every property of MotorProperty visible. The
                // SelectedObject assignment after the loop rebuilds the grid so the change shows.
                foreach (var item in motorProperty.GetType().GetProperties())
                {
                    PropertyHelper.SetPropertyVisibility(motorProperty, item.Name, true);
                }
                propertyGrid1.SelectedObject = motorProperty;
            }
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The branch is chosen by exact caption text; any caption other than "连接" leads to a
            // disconnect.
            if (btnConnect.Text == "连接")
            {
                string str = ConnectMotor();
                if (!string.IsNullOrEmpty(str))
                {
                    MessageBox.Show(str);
                    return;
                }
            }
            else
            {
                Disconnect();
            }
        }
        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnect()
        {
            // The caption is reset before the disconnect call and does not depend on its result.
            btnConnect.Text = "连接";
            ModbusHelper.DisconnectMotor();
        }
        /// <summary>
        /// 回到原点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnReset_Click(object sender, EventArgs e)
        {
            //2、发送命令重置
            string str = await Task.Run(() =>
            {
                // The home command is not tied to the selected motor. It runs off the UI thread,
                // and the await resumes on the UI thread before the MessageBox and the position
                // read.
                return XYMotor.ResetMotors();
            });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            GetMotorPosition();
        }
        /// <summary>
        /// 急停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Runs directly on the UI thread with no selection or status check, so it can be
            // pressed while another move is being awaited.
            XYMotor.StopMotors();
        }
        /// <summary>
        /// 正方向运动指定距离
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnAdd_Click(object sender, EventArgs e)
        {
            // Clicks made while the motor is running are dropped without a message.
            if (currentMotor == null || currentMotor.motorStatus == MotorStatus.Running)
            {
                return;
            }
            // The step comes from the relative box, so "5" gives 5.0.
            if (!float.TryParse(txtRelative.Text,out float i))
            {
                MessageBox.Show("请输入数字");
                return;
            }
            string str = await Task.Run(() => 
            {
                // The stored target speed is sent before each move, so a targetSpeed edit in the
                // grid applies to the next jog. An error here stops the move.
                string temp= XYMotor.SetTargetSpeed((byte)SelectMotor, currentMotor.targetSpeed);
                if (!string.IsNullOrEmpty(temp))
                {
                    return temp;
                }
                // true requests the positive direction; btnReduce_Click passes false with the same
                // steps.
                return XYMotor.MotorMoveRef(SelectMotor, true, i);
            });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            GetMotorPosition();
        }
        /// <summary>
        /// 负方向运动指定距离
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnReduce_Click(object sender, EventArgs e)
        {
            if (currentMotor == null || currentMotor.motorStatus == MotorStatus.Running)
            {
                return;
            }
            if (!float.TryParse(txtRelative.Text, out float i))
            {
                MessageBox.Show("请输入数字");
                return;
            }
            string str = await Task.Run(() =>
            {
                string temp = XYMotor.SetTargetSpeed((byte)SelectMotor, currentMotor.targetSpeed);
                if (!string.IsNullOrEmpty(temp))
                {
                    return temp;
                }
                return XYMotor.MotorMoveRef(SelectMotor, false, i);
            });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            GetMotorPosition();
        }
        /// <summary>
        /// 移动到指定位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnMoveto_Click(object sender, EventArgs e)
        {
            // Unlike the jog buttons, this parses before the null check and does not skip a motor
            // that is running.
            if (!float.TryParse(txtAbsolute.Text, out float i))
            {
                MessageBox.Show("请输入数字");
                return;
            }
            if (currentMotor == null)
            {
                return;
            }
            string str = await Task.Run(() =>
              {
                  string temp=XYMotor.SetTargetSpeed((byte)SelectMotor, currentMotor.targetSpeed);
                  if (!string.IsNullOrEmpty(temp))
                  {
                      return temp;
                  }
                  // Moves to the absolute value typed in, so "10" gives 10.0.
                  return XYMotor.MotorMoveAbs(SelectMotor, i);
              });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            GetMotorPosition();
        }
        /// <summary>
        /// 设置档位速度模式运动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSpeed_Click(object sender, EventArgs e)
        {
            if (currentMotor == null || currentMotor.motorStatus == MotorStatus.Running)
            {
                return;
            }
            // The TryParse result is ignored: text that does not parse leaves i at 0, and that
            // value is passed on. The call runs on the UI thread.
            int.TryParse(txtSpeed.Text, out int i);
            string str = currentMotor.MotorSpeedMove(i);
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            GetMotorPosition();
        }
        /// <summary>
        /// 获取电机位置
        /// </summary>
        private void GetMotorPosition()
        {
            // Reads all positions at once; the error string is checked before the array.
            string str = XYMotor.GetMotorPositions(out float[] pos);
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
                return;
            }
            if (pos == null)
            {
                return;
            }
            // Joins the values with commas at three decimals, so {1.5, 0} becomes "1.500,0.000".
            string mp = "";
            for (int i = 0; i < pos.Length; i++)
            {
                mp+=pos[i].ToString("F3");
                if(i < pos.Length - 1)
                {
                    mp += ",";
                }
            }
            txtPosition.Text = mp;
        }
        /// <summary>
        /// 参数修改后 下次指令起效
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // EnableMotor is stored only in the global settings; no motor command is sent for it.
            if (name == "EnableMotor")
            {
                GlobalData.defaultSetting.EnableMotor = (bool)e.ChangedItem.Value;
                return;
            }
            // Other property names must exactly match an EnumMotorParam member, and names that do
            // not match are ignored. The value is sent at once. On error the grid still shows the
            // edited value.
            if (currentMotor != null && System.Enum.TryParse(name, out EnumMotorParam enumMotorParam))
            {
                string str = currentMotor.SetMotorParam(enumMotorParam, e.ChangedItem.Value);
                if (!string.IsNullOrEmpty(str))
                {
                    MessageBox.Show(str);
                }
            }
        }

        /// <summary>
        /// By the time Click is raised, the radio button is already checked, so SetProperty reads
        /// the newly selected motor.
        /// </summary>
        private void rdoMotor1_Click(object sender, EventArgs e)
        {
            SetProperty();
        }

        private void rdoMotor2_Click(object sender, EventArgs e)
        {
            SetProperty();
        }

        private void rdoMotor3_Click(object sender, EventArgs e)
        {
            SetProperty();
        }

        private void btnPosition_Click(object sender, EventArgs e)
        {
            GetMotorPosition();
        }

        private async void btnSamplePosition_Click(object sender, EventArgs e)
        {
            string str = await Task.Run(() =>
            {
                // Moves through the camera object rather than the selected motor. txtPosition is
                // not updated afterwards.
                return GlobalData.baseCamera.MoveToSamplePosition(1, true);
            });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
            }
        }

        private async void btnMeasurePosition_Click(object sender, EventArgs e)
        {
            string str = await Task.Run(() =>
            {
                // Uses the same pattern as the preview button: any error string is shown, and
                // positions are not read back.
                return GlobalData.baseCamera.Move2MeasurePosition(false, MeasureType.VerifyMeasure);
            });
            if (!string.IsNullOrEmpty(str))
            {
                MessageBox.Show(str);
            }
        }
    }
}
