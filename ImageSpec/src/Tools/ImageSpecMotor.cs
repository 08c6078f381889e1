/*
 * Drives one stepper motor over a Modbus RTU serial link, using both hand-built frames written
 * straight to the static serial port and an NModbus master created over that same port.
 * ConnectMotor probes USB serial ports in turn for slave 2, stores the motor object in the static
 * Motor, and loads speeds, ramps, subdivision and a zero position into the drive through
 * InitMotorParam. A move runs MotorMoveAbs, then CalcSleepTime for an expected duration, then the
 * register writes, then SetTimer. SetTimer blocks until a timer for that duration fires and then
 * polls the drive until register 35 reads zero or below. StopMotor can cut in from another thread
 * by clearing timerStarted and writing 6 to register 81; callers treat an empty string as success
 * and any other string as an error message.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using LorvaTix.Tools;
using Modbus.Device;

namespace ImageSpec.Tools
{
    /// <summary>
    /// Connection state (serialPort, master, Motor, stopwatch) is static and so shared by every
    /// instance; each instance holds its own motion parameters and timer.
    /// </summary>
    public class ImageSpecMotor : ModbusHelper
    {
        /// <summary>
        /// NModbus RTU master built by OpenPort over serialPort and disposed by DisconnectMotor;
        /// StopMotors and SetTimer's polling lock on it, while the hand-built frames lock on
        /// serialPort instead.
        /// </summary>
        [XmlIgnore]
        protected static Modbus.Device.IModbusMaster master = null;

        /// <summary>
        /// 电机的运行方向改变通知，入参为true时表示电机正在向取样位置或找原点的位置运行
        /// </summary> 
        [field: NonSerialized]
        [XmlIgnore]
        public Action<bool> MoveChanged = null;
        /// <summary>
        ///从一开始加速 直到加速完成以targetSpeed这样的速度所需的时间
        /// </summary>
        public float t1 = 0;
        /// <summary>
        ///默认一个中间态是匀速的  走一段距离 最后达到原点需要的 以targetSpeed这样的速度运行所需的时间
        /// </summary>
        public float t2 = 0;

        /// <summary>
        ///加速完成走的距离
        /// </summary>
        private float s1 = 0;
        /// <summary>
        /// 加速结束后以最大速度运行所需的距离
        /// </summary>
        private float s2 = 0;
        /// <summary>
        ///减速阶段走的距离
        /// </summary>
        private float s3 = 0;
        /// <summary>
        /// 如果不能按照设定最大运行速度走，最后退出循环，速度是否在均匀的运行
        /// </summary>
        private bool isUniformSpeedExit = false;
        /// <summary>
        /// 每一个像素点对应运行的脉冲数
        /// </summary>
        private float stepPerPixel;

        /// <summary>
        /// 每一个像素点代表的距离
        /// </summary>
        public static float disPerPixel;

        /// <summary>
        /// 往取样位置移动的位置（像素）
        /// </summary>
        public float putSamplePos = 0;
        /// <summary>
        /// 找原点的位置（像素）
        /// </summary>
        public float resetPosition = 0;
        /// <summary>
        /// 当前要去的目标位置（像素）
        /// </summary>
        public float dstPosition = 0;

        /// <summary>
        /// 进程内设备唯一访问接口。
        /// </summary>
        public static ImageSpecMotor Motor = null;
        /// <summary>
        /// Set by SetTimer and cleared by OnTimer or StopMotor; SetTimer's first wait loop keeps
        /// spinning while it stays true.
        /// </summary>
        private bool timerStarted;
        [NonSerialized]
        public System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Stopping inside the handler makes the timer fire once per SetTimer call, even though
        /// System.Timers.Timer repeats by default.
        /// </summary>
        public void OnTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer.Stop();
            timerStarted = false;
        }

        /// <summary>
        /// Reads false both before any OpenPort and after DisconnectMotor, because both leave
        /// serialPort null.
        /// </summary>
        public static bool IsConnected
        {
            get { if (serialPort == null) { return false; } else { return serialPort.IsOpen; } }
        }
        /// <summary>
        /// Each matching port is opened and asked for two input registers of slave 2, and the first
        /// one that answers becomes the static Motor, with InitMotorParam's result returned. A port
        /// that cannot be opened ends the search with OpenPort's message. If no port answers, the
        /// result is an empty string, Motor is unchanged and the port is closed.
        /// </summary>
        public static string ConnectMotor()
        {
            var portNames = GetHardName.GetSerialPorts("USB Serial Port");
            foreach (var name in portNames)
            {
                DisconnectMotor();
                var ret = OpenPort(name);
                if (!string.IsNullOrEmpty(ret))
                    return ret;
                // Used here purely as a presence probe: any reply of at least 8 bytes within 200
                // ms counts as an answer, and its values are ignored.
                var res = ReadInputRegisters(2, 0, 2);
                if (res == null)
                {
                    DisconnectMotor();
                    continue;
                }
                else
                {
                    //获取到
                    ImageSpecMotor m = new ImageSpecMotor();
                    m.timer = new System.Timers.Timer();
                    m.timer.Elapsed += new System.Timers.ElapsedEventHandler(m.OnTimer);
                    // Motor is assigned before InitMotorParam runs, so it stays set even when the
                    // parameter writes report errors.
                    Motor = m; return m.InitMotorParam();
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Runs the same probe as ConnectMotor but for any slave address, closing the port after
        /// each probe so nothing is left open. It returns the matching port name, OpenPort's error
        /// text for a port that fails to open, or an empty string when none answers.
        /// </summary>
        public static string GetSerialPort(byte motorAddress)
        {
            var portNames = GetHardName.GetSerialPorts("USB Serial Port");
            foreach (var name in portNames)
            {
                DisconnectMotor();
                var ret = OpenPort(name);
                if (!string.IsNullOrEmpty(ret))
                    return ret;
                var res = ReadInputRegisters(motorAddress, 0, 2);
                DisconnectMotor();
                if (res == null)
                    continue;
                else
                    return name;
            }
            return string.Empty;
        }
        /// <summary>
        /// Disposes the master before the port it wraps; both null checks let it run when nothing
        /// is open, and afterwards IsConnected is false.
        /// </summary>
        public static void DisconnectMotor()
        {
            if (master != null)
            {
                master.Dispose();
                master = null;
            }
            if (serialPort != null)
            {
                if (serialPort.IsOpen)
                    serialPort.Close();
                serialPort.Dispose();
                serialPort = null;
            }
        }
        /// <summary>
        /// 打开并配置串口
        /// </summary>
        /// <returns>打开串口成功，返回空字符串</returns>
        public static string OpenPort(string PortName)
        {
            // A null or empty name fails before any existing connection is touched.
            if (string.IsNullOrEmpty(PortName))
                return "请先选择串口";
            try
            {
                // Any current port and master are closed first, so a successful open replaces the
                // single static connection.
                DisconnectMotor();
                //配置串口
                serialPort = new System.IO.Ports.SerialPort
                {
                    BaudRate = 115200,
                    DataBits = 8,
                    ReadBufferSize = 240,
                    ReadTimeout = 200,
                    WriteTimeout = 200,
                    PortName = PortName
                };
                //打开串口
                serialPort.Open();
                // The NModbus master shares this port with the hand-built frames below, which read
                // replies straight from it.
                master = ModbusSerialMaster.CreateRtu(serialPort);
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Releases a port that was created but failed to open, so IsConnected reads false;
                // master is still null because DisconnectMotor cleared it.
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                    serialPort = null;
                }
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Results are concatenated, so the return is empty when every write returned empty and
        /// otherwise holds the joined error texts.
        /// </summary>
        private string InitMotorParam()
        {
            if (IsConnected == false)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            try
            {
                string result = string.Empty;
                // UpdatePulse runs first so PulseOneMillimeter matches the current subdivision;
                // SetMinSpeed lowers minSpeed to the smallest configured speed before register 93
                // is written.
                UpdatePulse();
                result += SetMinSpeed();//电机速度越快,最低速度也越大

                // Each 32-bit value is sent as two registers, high word first; for example, an
                // acceleration of 70000 becomes {1, 4464}, because 70000 = 1 × 65536 + 4464.
                ushort[] shorts = new ushort[] { (ushort)(acceleration >> 16), (ushort)(acceleration & 0xffff) };
                result += WriteMultipleRegisters(MotorAdress, 95, shorts);//设置加速度
                shorts = new ushort[] { (ushort)(deceleration >> 16), (ushort)(deceleration & 0xffff) };
                result += WriteMultipleRegisters(MotorAdress, 97, shorts);//设置减速度
                shorts = new ushort[] { (ushort)(targetSpeed >> 16), (ushort)(targetSpeed & 0xffff) };
                result += WriteMultipleRegisters(MotorAdress, 85, shorts);//初始目标速度
                // The same target speed goes to both 85 and 91; MotorMoveAbs later reads 91 back
                // to time its moves.
                result += WriteMultipleRegisters(MotorAdress, 91, shorts);//设置目标速度
                shorts = new ushort[] { (ushort)(gohomeSpeed >> 16), (ushort)(gohomeSpeed & 0xffff) };
                result += WriteMultipleRegisters(MotorAdress, 108, shorts);//回原点速度
                shorts = new ushort[] { (ushort)(nearhomeSpeed >> 16), (ushort)(nearhomeSpeed & 0xffff) };
                result += WriteMultipleRegisters(MotorAdress, 110, shorts);//靠近原点速度
                // Writes the enum's underlying value, not the factor returned by GetSubdivision.
                result += WriteSingleRegister(MotorAdress, 26, (ushort)Subdivision);//设置细分值			
                result += WriteMultipleRegisters(MotorAdress, 105, new ushort[2]);//当前位置清零
                return result;
            }
            catch (Exception ex)
            {
                // An exception ends the sequence early; registers written before the failure keep
                // their new values.
                return ex.Message;
            }
        }

        /// <summary>
        /// With the defaults (OneEighth, 1.8°, 2 mm pitch), PulseOneMillimeter = 8 × (360 / 1.8 /
        /// 2) = 8 × 100 = 800. stepPerPixel uses the same full-step factor, without the subdivision
        /// multiplier, scaled by the static disPerPixel.
        /// </summary>
        public void UpdatePulse()
        {
            PulseOneMillimeter = (int)(GetSubdivision(Subdivision) * (360f / stepAngle / ScrewsPitch));
            stepPerPixel = disPerPixel * (360f / stepAngle / ScrewsPitch);
        }
        /// <summary>
        /// Maps the enum to its microstep factor; any value outside the five named cases is treated
        /// as 8.
        /// </summary>
        public static int GetSubdivision(Subdivision Subdivision)
        {
            int n = 8;
            switch (Subdivision)
            {
                case Subdivision.Full:
                    n = 1;
                    break;
                case Subdivision.Half:
                    n = 2;
                    break;
                case Subdivision.Quarter:
                    n = 4;
                    break;
                case Subdivision.OneEighth:
                    n = 8;
                    break;
                case Subdivision.OneSixteenth:
                    n = 16;
                    break;
                default:
                    n = 8;
                    break;
            }
            return n;
        }
        /// <summary>
        /// 初始化伺服电机速度，当所需速度比最低速度还小，则修改最低速度，保持和所需速度一致
        /// </summary>
        /// <returns></returns>
        public string SetMinSpeed()
        {
            // Takes the lowest of the four configured speeds, and minSpeed is only lowered here,
            // never raised. With the defaults {50, 800, 500, 50} the minimum is 50, so minSpeed
            // stays 16; a targetSpeed of 10 would pull it down to 10.
            int speed = new int[] { targetSpeed, resetSpeed, gohomeSpeed, nearhomeSpeed }.Min();
            if (speed < minSpeed) { minSpeed = speed; }
            // A negative configured speed would make minSpeed negative, so it is clamped to 0
            // before being sent to register 93 as two words.
            if (minSpeed < 0) { minSpeed = 0; }
            return WriteMultipleRegisters(MotorAdress, 93, GetShorts(minSpeed));
        }
        #region 伺服电机运动指令
        /// <summary>
        /// SelectMotor appears only in the error text; the call always goes to the static Motor.
        /// </summary>
        public static string MotorMoveAbs(int SelectMotor, float dstPosition)
        {
            if (IsConnected == false)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (Motor == null)
            {
                return string.Format("电机{0}不存在", SelectMotor);
            }
            return Motor.MotorMoveAbs(dstPosition);
        }

        /// <summary>
        /// 读取输入寄存器
        /// </summary>
        /// <returns>输入寄存器数据</returns>
        public static ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            //发送命令数据(8Bytes) 地址+功能码+起始地址(2Bytes)+寄存器个数(2Bytes)+CRC校验(2Bytes)
            byte[] msg = new byte[6];
            // Builds a function-4 request frame; the port must already be open, because serialPort
            // is locked without an IsConnected check.
            msg[0] = slaveAddress;
            msg[1] = (byte)4;//输入寄存器
            msg[2] = (byte)(startAddress >> 8);
            msg[3] = (byte)(startAddress);
            msg[4] = (byte)(numberOfPoints >> 8);
            msg[5] = (byte)(numberOfPoints);
            //检验码
            ushort CRC = CRC16(msg);

            byte[] sendData = new byte[8];
            Array.Copy(msg, 0, sendData, 0, msg.Length);
            // Modbus RTU sends the CRC low byte first, so index 6 gets the low byte and index 7
            // the high byte.
            sendData[7] = (byte)(CRC >> 8);
            sendData[6] = (byte)(CRC);

            byte[] receivedData = null;
            lock (serialPort)//多线程共用一个串口类，发送数据后，可能会被其他线程抢走串口缓冲区的回传数据
            {
                // Stale bytes from an earlier exchange are dropped so that the bytes read next
                // belong to this request.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                //阻塞函数 --- 直接返回成功消息，不能确认回传数据是否成功获取
                serialPort.Write(sendData, 0, 8);
                // Fewer than 8 bytes within 200 ms yields null, which ConnectMotor takes to mean
                // no device on this port.
                if (ReadData(8, 200, out receivedData) < 8)
                {
                    return null;
                }
            }
            //返回转换后的短整型数据
            return new ushort[2] { (ushort)(receivedData[3] << 8), receivedData[4] };
        }

        /// <summary>
        /// Splits an int into its high and low 16-bit words; negatives keep their two's-complement
        /// bits, so -8000 gives {65535, 57536}.
        /// </summary>
        private static ushort[] GetShorts(int value)
        {
            return new ushort[2] { (ushort)(value >> 16), (ushort)(value & 0xffff) };
        }
        /// <summary>
        /// 电机绝对位置运动,指定的步数，指定的方向
        /// </summary>
        /// <param name="dstPosition">电机绝对位置（mm）</param>
        /// <returns></returns>
        public string MotorMoveAbs(float dstPosition)
        {
            // A new move is refused while the status is Running; SetTimer changes it to Stopped
            // (unless EmergencyStop) when the move finishes.
            if (motorStatus == MotorStatus.Running)
            {
                return ExFun.ToLanguage("key_motor_is_running");
            }
            try
            {
                // When direction is false the target is mirrored, so 10 mm becomes -10 mm.
                dstPosition = direction ? dstPosition : -dstPosition;
                // Reads the speed the drive currently holds at register 91, not the targetSpeed
                // field, which this local hides.
                ushort[] shorts1 = master.ReadHoldingRegisters(MotorAdress, 91, 2);
                int targetSpeed = (shorts1[0] << 16) + shorts1[1];
                // Registers 33–34 are combined as a signed 32-bit pulse count, because the int
                // shift carries the high word's top bit into the sign. So {65535, 57536} reads as
                // -8000, which at 800 pulses per mm is -10 mm.
                shorts1 = master.ReadInputRegisters(MotorAdress, 33, 2);
                float distance = (shorts1[0] << 16) + shorts1[1];
                distance /= PulseOneMillimeter;
                // Worked case with the defaults and a drive speed of 50: moving from 10 mm to -10
                // mm covers 20 mm, CalcSleepTime returns about 40.04 s, and sleepTime ≈ 40036 ms.
                int sleepTime = (int)(1000 * CalcSleepTime(Math.Abs(distance - dstPosition), targetSpeed));
                // Nothing is sent to the drive when the estimated duration is zero or below.
                if (sleepTime <= 0)
                    return string.Empty;
                motorStatus = MotorStatus.Running;
                // Register 81 gets 6, the target goes to 83–84, then 81 gets 15 and then 31. Each
                // write after the target runs only if everything before it returned empty, and any
                // error text stops the motor before it is returned.
                string err = WriteSingleRegister(MotorAdress, 81, (ushort)6);
                err += WriteSingleRegister(MotorAdress, 57, 1);
                // Target pulses are dstPosition × PulseOneMillimeter truncated toward zero; for
                // example, -10 mm × 800 = -8000, sent as {65535, 57536}.
                int position = (int)(dstPosition * PulseOneMillimeter);
                ushort[] shorts = new ushort[2] { (ushort)(position >> 16), (ushort)(position & 0xffff) };
                err += WriteMultipleRegisters(MotorAdress, 83, shorts);
                if (string.IsNullOrEmpty(err))
                    err = WriteMultipleRegisters(MotorAdress, 81, new ushort[1] { 15 });
                if (string.IsNullOrEmpty(err))
                    err = WriteMultipleRegisters(MotorAdress, 81, new ushort[1] { 31 });
                if (!string.IsNullOrEmpty(err))
                {
                    StopMotors();
                    return err;
                }
                // Blocks this thread until the estimated time has passed and the drive reports
                // register 35 at zero or below.
                return SetTimer(sleepTime);
            }
            catch (Exception ex)
            {
                // A Modbus or serial exception also stops the motor, through the static Motor.
                StopMotors();
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds a function-6 frame (slave, 6, register high/low, value high/low, CRC low/high)
        /// and waits up to 100 ms for the 8-byte echo; GetErrorCode turns whatever arrived into the
        /// result string.
        /// </summary>
        public static string WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            if (IsConnected == false)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            byte[] msg = new byte[6];
            msg[0] = slaveAddress;
            msg[1] = (byte)6;//写单个寄存器
            msg[2] = (byte)(registerAddress >> 8);
            msg[3] = (byte)registerAddress;
            msg[4] = (byte)(value >> 8);
            msg[5] = (byte)value;
            //检验码
            ushort CRC = CRC16(msg);

            byte[] sendData = new byte[8];
            Array.Copy(msg, 0, sendData, 0, msg.Length);
            sendData[7] = (byte)(CRC >> 8);
            sendData[6] = (byte)CRC;
            lock (serialPort)//多线程共用一个串口类，发送数据后，可能会被其他线程抢走串口缓冲区的回传数据
            {
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendData, 0, 8);
                ReadData(8, 100, out byte[] receivedData);
                return GetErrorCode(receivedData);
            }
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <returns>数据</returns>
        public static int ReadData(int n, int timeout, out byte[] buffer)
        {
            // 超时不用线程，也能通过计时器退出死循环，防止卡死
            buffer = null;
            // Polls BytesToRead every 1 ms until n bytes are waiting or timeout ms have passed,
            // then reads everything waiting, which can be fewer or more than n; the return value
            // is the number of bytes actually read.
            try
            {
                // The stopwatch is static and shared; every call shown here happens inside the
                // serialPort lock, which keeps two timings from overlapping.
                stopwatch.Restart();
                while (serialPort.BytesToRead < n)
                {
                    Thread.Sleep(1);
                    if (stopwatch.ElapsedMilliseconds >= timeout)
                    {
                        break;
                    }
                }
                stopwatch.Stop();
                buffer = new byte[serialPort.BytesToRead];
                return serialPort.Read(buffer, 0, buffer.Length);
            }
            catch (Exception)
            {
                // Any serial error reports 0 bytes and leaves buffer null.
                return 0;
            }
        }

        /// <summary>
        /// Estimates a trapezoidal move time in seconds from a distance in mm. pulseDis uses full
        /// steps per mm without subdivision (100 per mm with the defaults). The locals t1 and t2
        /// hide the fields of the same name, which stay unchanged.
        /// </summary>
        public float CalcSleepTime(float dis, float targetSpeed)
        {
            float pulseDis = dis * (360 / stepAngle / ScrewsPitch);
            //加速阶段走了多长
            float t1 = (targetSpeed - minSpeed) / 1f / acceleration;
            //减速阶段走了多长
            float t3 = targetSpeed / deceleration;
            //均速阶段走了多长
            float dis1 = pulseDis - acceleration * t1 * t1 / 2 - minSpeed * t1 - deceleration * t3 * t3 / 2;
            // dis1 is the distance left for cruising after accelerating from minSpeed to
            // targetSpeed and decelerating to zero; below zero, targetSpeed is never reached.
            // Example: 20 mm gives 2000 pulses, t1 = (50 − 16) / 1000 = 0.034, t3 = 0.05, dis1 ≈
            // 2000 − 0.578 − 0.544 − 1.25 = 1997.63, t2 ≈ 39.95, for a total of about 40.04 s.
            if (dis1 < 0)
            {
                // Triangle case: 0.01 mm is 1 pulse, so dis1 < 0 and the peak speed ≈ 33.59,
                // giving t1 ≈ 0.0176 and t3 ≈ 0.0336, about 0.051 s in total. If the peak falls
                // below minSpeed, t1 becomes negative and is still added.
                float curSpeed = (float)CalcActualSpeed(pulseDis);
                t1 = (curSpeed - minSpeed) / 1f / acceleration;
                //减速阶段走了多长
                t3 = curSpeed / deceleration;
                return t1 + t3;
            }
            else
            {
                //均速阶段走了多长
                float t2 = dis1 / targetSpeed;
                return (t1 + t2 + t3);
            }
        }

        /// <summary>
        /// Solves accel distance (v² − minSpeed²) / (2·acceleration) plus decel distance v² /
        /// (2·deceleration) = dis for the peak speed v, where a = 1/acceleration + 1/deceleration
        /// written as a single fraction.
        /// </summary>
        private double CalcActualSpeed(float dis)
        {
            float a = (this.acceleration + this.deceleration) / 1f / (this.acceleration * this.deceleration);
            return Math.Sqrt((2 * dis + minSpeed * minSpeed / 1f / acceleration) / a);
        }
        #endregion

        /// <summary>
        /// Does nothing when the port is closed; otherwise it stops the static Motor while holding
        /// the master lock, which SetTimer's polling also takes.
        /// </summary>
        public static void StopMotors()
        {
            if (IsConnected == false)
            {
                return;
            }
            lock (master)
            {
                Motor.StopMotor();
            }
        }
        /// <summary>
        /// Marks EmergencyStop first so SetTimer keeps that status, clears timerStarted so
        /// SetTimer's wait loop ends, then writes 6 to register 81.
        /// </summary>
        public string StopMotor()
        {
            try
            {
                motorStatus = MotorStatus.EmergencyStop;
                timer.Stop();
                timerStarted = false;
                return WriteMultipleRegisters(MotorAdress, 81, new ushort[1] { 6 });
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }
        /// <summary>
        /// Sends the speed to the given slave's registers 85 and 91 as high/low words, and address
        /// 0 is rejected with the connect message. The write results are not passed back: an empty
        /// string is returned unless an exception is thrown.
        /// </summary>
        public static string SetTargetSpeed(byte SelectMotor, int speed)
        {
            if (IsConnected == false)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (SelectMotor <= 0)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            try
            {
                ushort[] shorts = new ushort[] { (ushort)(speed >> 16), (ushort)(speed & 0xffff) };
                WriteMultipleRegisters(SelectMotor, 85, shorts);//初始目标速度
                WriteMultipleRegisters(SelectMotor, 91, shorts);//设置目标速度
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }
        /// <summary>
        /// Phase one waits for the timer set to the estimated move time, checking laserFunc every
        /// 10 ms; a non-empty answer stops the motor and is returned at once. Phase two polls input
        /// registers 35–36 every 50 ms until their signed value is zero or below. The calling
        /// thread is blocked throughout both phases.
        /// </summary>
        public string SetTimer(int sleepTime)
        {
            timerStarted = true;
            timer.Interval = sleepTime;
            timer.Start();
            do
            {
                // laserFunc is static, so the same check applies to whichever instance is moving;
                // when it is null, the check is skipped.
                if (laserFunc != null)
                {
                    string ret = laserFunc();
                    if (!string.IsNullOrEmpty(ret))
                    {
                        StopMotors();
                        return ret;
                    }
                }
                Thread.Sleep(10);
            } while (timerStarted);

            int n = 0;
            do
            {
                Thread.Sleep(50);
                // Holds the master lock for each read, so a stop issued through StopMotors cannot
                // interleave with this request.
                lock (master)
                {

                    ushort[] shorts = master.ReadInputRegisters(MotorAdress, 35, 2);
                    n = (shorts[0] << 16) + shorts[1];
                }
            } while (n > 0);
            // An emergency stop during the move is kept; otherwise the move ends as Stopped.
            if (motorStatus != MotorStatus.EmergencyStop)
            {
                motorStatus = MotorStatus.Stopped;
            }
            return string.Empty;
        }
        /// <summary>
        /// 写入多个寄存器
        /// </summary>
        /// <returns></returns>
        public static string WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            // Function-16 frame layout: slave, 16, start high/low, register count high/low, byte
            // count, data words high byte first, CRC low/high. Writing {0, 1000} to register 95 on
            // slave 2 gives 02 10 00 5F 00 02 04 00 00 03 E8 plus the CRC, 13 bytes in all.
            if (IsConnected == false)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            byte[] msg = new byte[7 + data.Length * 2];
            msg[0] = slaveAddress;
            msg[1] = (byte)16;//写多个寄存器
            msg[2] = (byte)(startAddress >> 8);
            msg[3] = (byte)startAddress;
            msg[4] = (byte)(data.Length >> 8);
            msg[5] = (byte)(data.Length);
            msg[6] = (byte)(data.Length * 2);
            for (int i = 0; i < msg[6] / 2; i++)
            {
                msg[7 + i * 2] = (byte)(data[i] >> 8);
                msg[7 + i * 2 + 1] = (byte)data[i];
            }
            //检验码
            ushort CRC = CRC16(msg);

            byte[] sendData = new byte[7 + data.Length * 2 + 2];
            Array.Copy(msg, 0, sendData, 0, msg.Length);
            sendData[7 + data.Length * 2 + 1] = (byte)(CRC >> 8);
            sendData[7 + data.Length * 2] = (byte)CRC;
            lock (serialPort)//多线程共用一个串口类，发送数据后，可能会被其他线程抢走串口缓冲区的回传数据
            {
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendData, 0, 7 + data.Length * 2 + 2);
                // The function-16 reply is 8 bytes (slave, function, start, count, CRC), and up to
                // 1000 ms are allowed for it to arrive.
                ReadData(8, 1000, out byte[] receivedData);
                return GetErrorCode(receivedData);
            }
        }
        /// <summary>
        /// The one port shared by every instance; the frames built here and the NModbus master both
        /// go through it, and the hand-built exchanges lock on it.
        /// </summary>
        [XmlIgnore]
        protected static System.IO.Ports.SerialPort serialPort = null;
        /// <summary>
        /// 用于计算串口超时
        /// </summary>
        private static Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// 电机运行方向,用来判断是否到达mark,向前为true，向后为false。
        /// </summary>
        public bool direction = true;
        /// <summary>
        /// 伺服电机地址
        /// </summary>
        public Byte MotorAdress = 2;
        /// <summary>
        /// 伺服丝杠导程（mm）
        /// </summary>
        public int ScrewsPitch = 2;
        /// <summary>
        /// 伺服电机细分
        /// </summary>
        public Subdivision Subdivision = Subdivision.OneEighth;
        /// <summary>
        /// 电机步距角（°）
        /// </summary>
        public float stepAngle = 1.8f;
        /// <summary>
        /// 每移动1mm所需的脉冲信号数量
        /// </summary>
        public int PulseOneMillimeter = 800;
        /// <summary>
        /// 回去时，电机运行最大速度
        /// </summary>
        public int resetSpeed = 800;
        /// <summary>
        /// 电机运动的最低速度 当电机速度越快，最低速度也越大
        /// </summary>
        public int minSpeed = 16;
        public float timeSpan = 16;
        /// <summary>
        /// 电机运行最大速度
        /// </summary>
        public int targetSpeed = 50;
        /// <summary>
        /// 电机实时运行速度
        /// </summary>
        int actualSpeed = 100;
        /// <summary>
        /// 电机加速度
        /// </summary>
        public int acceleration = 1000;
        /// <summary>
        /// 电机减速度
        /// </summary>
        public int deceleration = 1000;
        /// <summary>
        /// 回原点速度
        /// </summary>
        public int gohomeSpeed = 500;
        /// <summary>
        /// 回原点靠近速度
        /// </summary>
        public int nearhomeSpeed = 50;
        /// <summary>
        /// 电机当前状态
        /// </summary>
        public MotorStatus motorStatus = MotorStatus.Stopped;

        /// <summary>
        /// 是否调用LaserController类的isMovable确认，指定模体向指定位置移动，返回null允许移动，非null阻止移动并原因
        /// </summary>
        [field: NonSerialized]
        public static Func<string> laserFunc = null;
    }
}
