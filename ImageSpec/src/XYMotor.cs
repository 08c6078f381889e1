/*
 * Drives up to three stepper motors on a serial Modbus line, at addresses 1 to 3. Static members
 * keep the shared MotorList and run connect, home-all, move-all and stop-all across it, while
 * instance members move one motor and track its motorStatus. Every 32-bit value travels as two
 * registers, high word first. Single moves estimate the travel time from a trapezoidal speed
 * profile, block until the per-motor timer fires while polling the optional laserFunc, and then
 * poll input register 35 until it reads zero. Millimetres are converted to pulses through
 * PulseOneMillimeter, which UpdatePulse derives and which must be refreshed after subdivision,
 * step angle or pitch changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImageSpec.Tools;

namespace ImageSpec
{
  /// <summary>
  /// 驱动器
  /// </summary>
  [Serializable]
  public class XYMotor : ModbusHelper
  {
    /// <summary>
    /// 电机运行状态
    /// </summary>
    public static bool IsRunning
    {
      get
      {
        // True as soon as any motor in MotorList is Running; with an empty list it is false.
        return MotorList.Exists(m => m.motorStatus == MotorStatus.Running);
      }
    }
    /// <summary>
    /// 是否急停
    /// </summary>
    public static bool IsEmergencyStop
    {
      get
      {
        return MotorList.Exists(m => m.motorStatus == MotorStatus.EmergencyStop);
      }
    }
    /// <summary>
    /// 串口连接电机
    /// </summary>
    /// <param name="portName">端口名</param>
    /// <param name="defaultSetting">默认参数</param>
    /// <returns>成功返回空字符串</returns>
    public static string ConnectMotor(string portName, DefaultSetting defaultSetting)
    {
      // Marks the motors as not homed; only the finally block of ResetMotors clears this flag.
      NotReset = true;
      // DisconnectMotor runs before OpenPort on every connect, including the first.
      DisconnectMotor();
      string err = OpenPort(portName);
      if (!string.IsNullOrEmpty(err)) return err;
      MotorList.Clear();
      // Probes addresses 1, 2 and 3. An address whose two input registers at 0 read back as null
      // is skipped, so MotorList ends up holding only the drives that answered.
      for (byte i = 1; i <= 3; i++)
      {
        if (ReadInputRegisters(i, 0, 2) == null) continue;
        // Reuses the saved settings object with the same address when there is one; otherwise a
        // new motor with the field defaults is used.
        XYMotor xYMotor = defaultSetting.motorList.FirstOrDefault(m => m.MotorAdress == i);
        if (xYMotor == null) xYMotor = new XYMotor() { MotorAdress = i };
        // Preview position and pitch are taken from GlobalData.defaultSetting, not from the
        // defaultSetting argument. UpdatePulse then recomputes the pulse factors for the new
        // pitch.
        var userWaveInfo = GlobalData.defaultSetting.userWaveInfo;
        if (userWaveInfo != null)
        {
          xYMotor.putSamplePos = userWaveInfo.PreviewPosition;
          xYMotor.ScrewsPitch = userWaveInfo.ScrewsPitch;
          xYMotor.UpdatePulse();
        }
        // Each motor gets a fresh timer wired to its own OnTimer. SetTimer depends on that handler
        // to end its first wait loop.
        xYMotor.timer = new System.Timers.Timer();
        xYMotor.timer.Elapsed += xYMotor.OnTimer;
        MotorList.Add(xYMotor);
      }
      // No drive answered on any of the three addresses.
      if (MotorList.Count == 0) return Tools.ExFun.ToLanguage("key_motor_connect_fail");
      // disPerPixel is static and shared by all motors. InitMotorParam below calls UpdatePulse
      // again, so stepPerPixel picks up this factor.
      disPerPixel = defaultSetting.factor;

      // The first motor whose initialisation fails ends the loop and returns its error. Motors
      // after it are not initialised, and defaultSetting.motorList is left as it was.
      for (int i = 0; i < MotorList.Count; i++)
      {
        err = MotorList[i].InitMotorParam();
        if (!string.IsNullOrEmpty(err)) return err;
      }
      // Only on full success is the saved list replaced by the live motor objects, so later
      // SetMotorParam calls change the objects held in defaultSetting.
      defaultSetting.motorList.Clear();
      defaultSetting.motorList.AddRange(MotorList);
      return string.Empty;
    }
    /// <summary>
    /// 串口连接电机
    /// </summary>
    /// <param name="portName">端口</param>
    /// <param name="area">区域</param>
    /// <param name="address">电机地址</param>
    /// <returns>成功返回空字符串</returns>
    public static string ConnectMotor2(string portName, AREA_STRUCT area, byte address)
    {
      // Unlike ConnectMotor, this does not call DisconnectMotor, probes only the given address and
      // takes pitch, pixel factor and subdivision from area.
      NotReset = true;
      string err = OpenPort(portName);
      if (!string.IsNullOrEmpty(err)) return err;
      MotorList.Clear();
      if (ReadInputRegisters(address, 0, 2) != null)
      {
        XYMotor xYMotor = new XYMotor() { MotorAdress = address };
        xYMotor.ScrewsPitch = (int)area.Pitch;
        disPerPixel = area.PixelPitch;
        // The subdivision from area is used only if its integer value is a defined Subdivision
        // member; otherwise it falls back to OneEighth.
        xYMotor.Subdivision = Enum.IsDefined(typeof(Subdivision), (int)area.Motor_Subdivision) ? (Subdivision)(Convert.ToInt32(area.Motor_Subdivision)) : Subdivision.OneEighth;
        xYMotor.timer = new System.Timers.Timer();
        xYMotor.timer.Elapsed += xYMotor.OnTimer;
        // Runs after pitch, disPerPixel and Subdivision are all set, so both pulse factors are
        // computed from the area values.
        xYMotor.UpdatePulse();
        MotorList.Add(xYMotor);
      }
      if (MotorList.Count == 0) return Tools.ExFun.ToLanguage("key_motor_connect_fail");
      for (int i = 0; i < MotorList.Count; i++)
      {
        err = MotorList[i].InitMotorParam();
        if (!string.IsNullOrEmpty(err)) return err;
      }
      return string.Empty;
    }
    /// <summary>
    /// 计数事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void OnTimer(object sender, System.Timers.ElapsedEventArgs e)
    {
      // The timer fires once per SetTimer call: it stops itself and clears timerStarted, which
      // releases the first wait loop in SetTimer. Elapsed is raised on a thread-pool thread, not
      // the caller's.
      timer.Stop();
      timerStarted = false;
    }
    /// <summary>
    /// 急停
    /// </summary>
    /// <returns></returns>
    public string StopMotor()
    {
      try
      {
        // The status is set before the write, so SetTimer, ResetMotor and the group loops keep
        // EmergencyStop instead of overwriting it with Stopped, even if the write fails.
        motorStatus = MotorStatus.EmergencyStop;
        // Clearing timerStarted here also ends SetTimer's timer wait early.
        timer.Stop();
        timerStarted = false;
        return WriteMultipleRegisters(MotorAdress, 81, new ushort[1] { 6 });
      }
      catch (Exception ex)
      {
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 计算实际速度
    /// </summary>
    /// <param name="dis"></param>
    /// <returns></returns>
    private double CalcActualSpeed(float dis)
    {
      // Peak speed v for a move too short to reach the target speed. Accelerating from minSpeed
      // and then decelerating to 0 covers (v²−vmin²)/(2a) + v²/(2d), so v² = (2·dis + vmin²/a)/h
      // with h = 1/a + 1/d. For example, with a = d = 1000, vmin = 16 and dis = 100: h = 0.002 and
      // v = √(200.256/0.002) ≈ 316.
      float h = (acceleration + deceleration) * 1.0f / (acceleration * deceleration);
      return Math.Sqrt((2 * dis + minSpeed * minSpeed * 1.0f / acceleration) / h);
    }
    /// <summary>
    /// 默认计时
    /// </summary>
    /// <param name="dis"></param>
    public void CalcTime(float dis)
    {
      // Converts millimetres to full steps: 360/stepAngle steps per turn divided by the pitch.
      // With 1.8° and a 2 mm pitch that gives 100 steps/mm, so 10 mm becomes 1000 steps. The
      // subdivision factor is not applied here.
      float length = dis * (360f / stepAngle / ScrewsPitch);
      // t1 is the time to accelerate from minSpeed to targetSpeed, and t3 is the time to
      // decelerate from targetSpeed to 0.
      t1 = (targetSpeed - minSpeed) * 1f / acceleration;
      float t3 = targetSpeed * 1f / deceleration;
      // s is the distance left for constant speed. With the defaults (target 50, min 16, a = d =
      // 1000): t1 = 0.034 and t3 = 0.05, so acceleration takes about 1.12 steps and deceleration
      // 1.25 steps. A 1000-step move therefore leaves s ≈ 997.6.
      float s = length - acceleration * t1 * t1 / 2f - minSpeed * t1 - deceleration * t3 * t3 / 2f;
      // A negative s means the target speed is never reached. The profile becomes a triangle that
      // peaks at actualSpeed, with t2 = t1 (no cruise) and s1 = s2 = the distance at the peak.
      if (s < 0)
      {
        isUniformSpeedExit = false;
        actualSpeed = (int)CalcActualSpeed(length);
        t1 = (actualSpeed - minSpeed) * 1f / acceleration;
        t2 = t1;
        s1 = s2 = acceleration * t1 * t1 / 2 + minSpeed * t1;
      }
      else
      {
        // Trapezoid case: t2 ends the cruise phase and s2 is the distance covered by then.
        // GetCurrentLocation reads these fields.
        isUniformSpeedExit = true;
        t2 = s / targetSpeed + t1;
        s1 = acceleration * t1 * t1 / 2 + minSpeed * t1;
        s2 = s1 + s;
      }
    }
    /// <summary>
    /// 解析单步计时
    /// </summary>
    /// <param name="dis"></param>
    /// <param name="targetSpeed"></param>
    /// <returns></returns>
    public float CalcSleepTime(float dis, float targetSpeed)
    {
      // Same profile as CalcTime, but it only returns the total time in seconds and writes no
      // fields. The parameter shadows the targetSpeed field, and callers pass the drive's current
      // speed register.
      float length = dis * (360f / stepAngle / ScrewsPitch);
      float t1 = (targetSpeed - minSpeed) * 1f / acceleration;
      float t3 = targetSpeed / deceleration;
      float s = length - acceleration * t1 * t1 / 2 - minSpeed * t1 - deceleration * t3 * t3 / 2;
      if (s < 0)
      {
        float actualSpeed = (float)CalcActualSpeed(length);
        t1 = (actualSpeed - minSpeed) * 1f / acceleration;
        t3 = actualSpeed / deceleration;
        return t1 + t3;
      }
      // Trapezoid total is accelerate + cruise + decelerate. With the defaults and 1000 steps:
      // 0.034 + 997.6/50 + 0.05 ≈ 20.04 s, which callers turn into 20035 ms.
      return t1 + s / targetSpeed + t3;
    }
    /// <summary>
    /// 获取当前位置
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public int GetCurrentLocation(float time)
    {
      // timeSpan is in milliseconds, so the default 16 shifts the elapsed time back by 0.016 s.
      // Negative results are clamped to 0.
      time -= timeSpan / 1000f;
      if (time < 0) time = 0;
      if (isUniformSpeedExit)
      {
        // Returns steps travelled divided by stepPerPixel, so the result is a pixel index
        // truncated to an int. This branch is the acceleration phase.
        if (time <= t1) return (int)((acceleration * time * time / 2.0f + minSpeed * time) / stepPerPixel);

        if (time <= t2) return (int)((s1 + (time - t1) * targetSpeed) / stepPerPixel);

        // After t2 the motor decelerates from targetSpeed, starting from the cruise-end distance
        // s2.
        return (int)((s2 + (time - t2) * targetSpeed - deceleration * (time - t2) * (time - t2) / 2) / stepPerPixel);
      }
      else
      {
        if (time <= t1) return (int)((acceleration * time * time / 2.0f + minSpeed * time) / stepPerPixel);

        // In the triangular profile, deceleration from actualSpeed begins right at the peak, t1.
        return (int)((s1 + (time - t1) * actualSpeed - deceleration * (time - t1) * (time - t1) / 2) / stepPerPixel);
      }
    }
    /// <summary>
    /// 获取当前位置
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public string GetMotorPosition(ref float position)
    {
      try
      {
        lock (master)
        {
          // Registers 33 and 34 hold a 32-bit pulse count. For example, {1, 34464} gives 100000
          // pulses, which is 125 mm at 800 pulses/mm. The sign is flipped when direction is false,
          // so positions read positive in the configured direction.
          ushort[] shorts = master.ReadInputRegisters(MotorAdress, 33, 2);
          int current = (shorts[0] << 16) + shorts[1];
          position = current * 1.0f / PulseOneMillimeter;
          if (!direction) position = -position;
          return string.Empty;
        }
      }
      catch (Exception ex)
      {
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 清除故障
    /// </summary>
    /// <returns></returns>
    public string ClearProblem()
    {
      // Needs both an open connection and an address above 0.
      if (!IsConnected) return Tools.ExFun.ToLanguage("key_please_connect_motor");
      if (MotorAdress <= 0) return Tools.ExFun.ToLanguage("key_please_connect_motor");
      try
      {
        WriteSingleRegister(MotorAdress, 81, 128);
        return string.Empty;
      }
      catch (Exception ex)
      {
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 开始计时 等待运动完成
    /// </summary>
    /// <param name="sleepTime"></param>
    /// <returns></returns>
    public string SetTimer(int sleepTime)
    {
      // Blocks the calling thread. Phase one loops in 10 ms steps until OnTimer or StopMotor
      // clears timerStarted, calling laserFunc on each step. A non-empty laserFunc result stops
      // every motor and is returned.
      timerStarted = true;
      timer.Interval = sleepTime;
      timer.Start();
      do
      {
        if (laserFunc != null)
        {
          var err = laserFunc();
          if (!string.IsNullOrEmpty(err))
          {
            StopMotors();
            return err;
          }
        }
        System.Threading.Thread.Sleep(10);
      } while (timerStarted);

      int number;
      ushort[] shorts;
      // Phase two covers the estimate running short: it polls register 35 every 50 ms under the
      // master lock until its 32-bit value is no longer positive. This loop runs after an
      // emergency stop too.
      do
      {
        System.Threading.Thread.Sleep(50);
        lock (master)
        {
          shorts = master.ReadInputRegisters(MotorAdress, 35, 2);
          number = (shorts[0] << 16) + shorts[1];
        }
      } while (number > 0);
      // Keeps EmergencyStop if StopMotor set it during the wait.
      if (motorStatus != MotorStatus.EmergencyStop) motorStatus = MotorStatus.Stopped;
      return string.Empty;
    }
    /// <summary>
    /// 运动并非完全位移
    /// </summary>
    /// <param name="isAdd"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public string MotorMoveRef(bool isAdd, float length)
    {
      // A motor that is already Running is rejected before any register access.
      if (motorStatus == MotorStatus.Running)
        return Tools.ExFun.ToLanguage("key_motor_is_running");
      try
      {
        ushort[] shorts;
        // Holding registers 91 and 92 supply the speed used for the time estimate, not the
        // targetSpeed field.
        shorts = master.ReadHoldingRegisters(MotorAdress, 91, 2);
        int locate = (shorts[0] << 16) + shorts[1];
        //计算耗时
        int sleepTime = (int)(1000 * CalcSleepTime(Math.Abs(length), locate));
        // Only when the estimate truncates to 0 ms or less does the method return success without
        // any write.
        if (sleepTime <= 0) return string.Empty;
        motorStatus = MotorStatus.Running;

        // Write results are concatenated and the whole sequence is always sent. Any non-empty text
        // afterwards stops every motor and is returned.
        string err = WriteSingleRegister(MotorAdress, 81, 6);
        err += WriteSingleRegister(MotorAdress, 57, 1);

        // When direction is false the isAdd flag is inverted, so isAdd always refers to the
        // configured positive direction.
        if (direction)
          err += WriteMultipleRegisters(MotorAdress, 82, new ushort[] { (ushort)(isAdd ? 1 : 0) });//设定方向
        else
          err += WriteMultipleRegisters(MotorAdress, 82, new ushort[] { (ushort)(isAdd ? 0 : 1) });//设定方向

        ushort[] sendData = new ushort[2];
        // Millimetres become pulses and are split into high and low words. For example, 2.5 mm at
        // 800 pulses/mm is 2000 pulses, sent as {0, 2000}.
        int targetPosition = (int)(length * PulseOneMillimeter);
        sendData[0] = (ushort)(targetPosition >> 16);
        sendData[1] = (ushort)(targetPosition & 0xffff);
        err += WriteMultipleRegisters(MotorAdress, 83, sendData);
        // These two control values are sent in this order after the target; the absolute move uses
        // a different pair.
        err += WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x4f });
        err += WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x5f });
        if (!string.IsNullOrEmpty(err))
        {
          StopMotors();
          return err;
        }
        // Blocks until the timer and register 35 both report the end of the move.
        return SetTimer(sleepTime);
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 设置最低速度
    /// </summary>
    /// <returns></returns>
    public string SetMinSpeed()
    {
      // minSpeed is only ever lowered, to the smallest of the four configured speeds, and never
      // below 0. With the defaults (50, 800, 500, 50) it stays 16. Setting nearhomeSpeed to 10
      // would drop it to 10.
      int target = new int[] { targetSpeed, resetSpeed, gohomeSpeed, nearhomeSpeed }.Min();
      if (target < minSpeed) minSpeed = target;
      if (minSpeed < 0) minSpeed = 0;
      return WriteMultipleRegisters(MotorAdress, 93, GetShorts(minSpeed));
    }
    public string SetMinSpeed(int speed)
    {
      // Same lowering rule, checked against a single speed; used before a speed move so the start
      // speed does not exceed it.
      if (speed < minSpeed) minSpeed = speed;
      if (minSpeed < 0) minSpeed = 0;
      return WriteMultipleRegisters(MotorAdress, 93, GetShorts(minSpeed));
    }
    /// <summary>
    /// 速度运动
    /// </summary>
    /// <param name="speed"></param>
    /// <returns></returns>
    public string MotorSpeedMove(int speed)
    {
      if (motorStatus == MotorStatus.Running)
        return Tools.ExFun.ToLanguage("key_motor_is_running");
      try
      {
        // Starts continuous motion and returns at once, ignoring the write results. The status
        // stays Running because nothing in this method resets it; StopMotor sets EmergencyStop.
        motorStatus = MotorStatus.Running;
        SetMinSpeed(speed);
        ushort[] shorts = new ushort[2];
        // The speed is written to both the target and current speed registers as high word then
        // low word.
        shorts[0] = (ushort)(speed >> 16);
        shorts[1] = (ushort)(speed & 0xffff);
        WriteMultipleRegisters(MotorAdress, 85, shorts);//目标速度
        WriteMultipleRegisters(MotorAdress, 91, shorts);//当前速度            
        WriteSingleRegister(MotorAdress, 81, 6);
        WriteSingleRegister(MotorAdress, 57, 2);
        WriteMultipleRegisters(MotorAdress, 82, new ushort[] { (ushort)(direction ? 1 : 0) });//设定方向
        WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x0f });
        return string.Empty;
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 运动并非完全位移
    /// </summary>
    /// <param name="isAdd">正方向</param>
    /// <param name="length">距离</param>
    /// <returns></returns>
    public string MotorMoveRef2(bool isAdd, float length)
    {
      // Same register sequence as MotorMoveRef, except that write results are ignored.
      // MoveChanged(true) is raised before the wait and MoveChanged(false) after it, and the
      // motion is confirmed to have started.
      if (motorStatus == MotorStatus.Running)
        return Tools.ExFun.ToLanguage("key_motor_is_running");
      try
      {
        ushort[] shorts;
        shorts = master.ReadHoldingRegisters(MotorAdress, 91, 2);
        int locate = (shorts[0] << 16) + shorts[1];
        //计算耗时
        int sleepTime = (int)(1000 * CalcSleepTime(Math.Abs(length), locate));
        if (sleepTime <= 0) return string.Empty;
        motorStatus = MotorStatus.Running;

        WriteSingleRegister(MotorAdress, 81, 6);
        WriteSingleRegister(MotorAdress, 57, 1);
        if (direction)
          WriteMultipleRegisters(MotorAdress, 82, new ushort[] { (ushort)(isAdd ? 1 : 0) });//设定方向
        else
          WriteMultipleRegisters(MotorAdress, 82, new ushort[] { (ushort)(isAdd ? 0 : 1) });//设定方向
        int targetPosition = (int)(length * PulseOneMillimeter);
        ushort[] sendData = new ushort[2];
        sendData[0] = (ushort)(targetPosition >> 16);
        sendData[1] = (ushort)(targetPosition & 0xffff);

        WriteMultipleRegisters(MotorAdress, 83, sendData);
        WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x4f });
        WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x5f });
        if (MoveChanged != null) MoveChanged(true);
        int number = 0;
        int count = 0;
        //检查运动是否开启 判断数是否大于0 增加退出条件。 
        while (number == 0)
        {
          shorts = master.ReadInputRegisters(MotorAdress, 0x23, 2);
          number = (shorts[0] << 16) + shorts[1];
          count++;
          // Reads register 0x23 (35) up to six times with no delay. If every read is zero, the
          // move is reported as failed and the status returns to Stopped.
          if (count > 5)
            break;
        }
        if (number == 0)
        {
          if (MoveChanged != null) MoveChanged(false);
          motorStatus = MotorStatus.Stopped;
          return Tools.ExFun.ToLanguage("key_motor_movement_fail");
        }
        var err = SetTimer(sleepTime);
        if (MoveChanged != null) MoveChanged(false);
        return err;
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 绝对距离运动
    /// </summary>
    /// <param name="dstPosition">目标距离</param>
    /// <returns></returns>
    public string MotorMoveAbs(float dstPosition)
    {
      if (motorStatus == MotorStatus.Running)
        return Tools.ExFun.ToLanguage("key_motor_is_running");
      try
      {
        // The target is negated when direction is false, putting it in the drive's raw coordinate
        // frame, the same frame as the position read below.
        dstPosition = direction ? dstPosition : -dstPosition;
        ushort[] shorts;
        shorts = master.ReadHoldingRegisters(MotorAdress, 91, 2);
        int speed = (shorts[0] << 16) + shorts[1];

        shorts = master.ReadInputRegisters(MotorAdress, 33, 2);
        // The timing uses the distance between the raw current position and the target. For
        // example, 10 mm to 25 mm estimates a 15 mm move.
        float current = ((shorts[0] << 16) + shorts[1]) * 1.0f / PulseOneMillimeter;

        int sleepTime = (int)(1000 * CalcSleepTime(Math.Abs(current - dstPosition), speed));
        if (sleepTime <= 0) return string.Empty;
        motorStatus = MotorStatus.Running;

        WriteSingleRegister(MotorAdress, 81, 6);
        WriteSingleRegister(MotorAdress, 57, 1);

        // The absolute target is sent in pulses, followed by control values 0x0f then 0x1f.
        int targetPosition = (int)(dstPosition * PulseOneMillimeter);
        ushort[] sendData = new ushort[2];
        sendData[0] = (ushort)(targetPosition >> 16);
        sendData[1] = (ushort)(targetPosition & 0xffff);
        WriteMultipleRegisters(MotorAdress, 83, sendData);
        WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x0f });
        WriteMultipleRegisters(MotorAdress, 81, new ushort[] { 0x1f });
        return SetTimer(sleepTime);
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// Homes one motor. The direction picks the value 17 or 18 for register 107, then the control
    /// sequence starts the motion. The method blocks, waiting 500 ms and then polling register 35
    /// every 500 ms, without taking the master lock.
    /// </summary>
    public string ResetMotor(ref float position)
    {
      if (motorStatus == MotorStatus.Running)
        return Tools.ExFun.ToLanguage("key_motor_is_running");
      try
      {
        WriteSingleRegister(MotorAdress, 81, 6);
        WriteSingleRegister(MotorAdress, 107, (ushort)(direction ? 17 : 18));
        WriteSingleRegister(MotorAdress, 57, 3);

        WriteSingleRegister(MotorAdress, 81, 6);
        WriteSingleRegister(MotorAdress, 81, 7);
        WriteSingleRegister(MotorAdress, 81, 15);
        WriteSingleRegister(MotorAdress, 81, 31);
        // Unlike the other moves, the status becomes Running only after the start writes, and
        // those write results are ignored.
        motorStatus = MotorStatus.Running;

        int locate = 0;
        System.Threading.Thread.Sleep(500);
        float number = 0f;
        ushort[] shorts;
        do
        {
          System.Threading.Thread.Sleep(500);
          shorts = master.ReadInputRegisters(MotorAdress, 35, 2);
          number = (shorts[0] << 16) + shorts[1];
        } while (number > 0f);
        if (motorStatus != MotorStatus.EmergencyStop) motorStatus = MotorStatus.Stopped;
        WriteSingleRegister(MotorAdress, 81, 6);
        shorts = master.ReadInputRegisters(MotorAdress, 33, 2);
        locate = (shorts[0] << 16) + shorts[1];

        // The returned position is the raw pulse count in millimetres and is not sign-adjusted for
        // direction, unlike GetMotorPosition.
        position = locate * 1.0f / PulseOneMillimeter;
        return string.Empty;
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 全部停止
    /// </summary>
    public static void StopMotors()
    {
      // Silently does nothing when not connected. It holds the master lock across all motors, and
      // since StopMotor catches its own exceptions, one failing drive does not skip the rest.
      if (!IsConnected) return;

      lock (master)
      {
        MotorList.ForEach(m => m.StopMotor());
      }
    }
    /// <summary>
    /// Writes straight to the given address without checking MotorList, and does not update any
    /// motor's targetSpeed field.
    /// </summary>
    public static string SetTargetSpeed(byte SelectMotor, int speed)
    {
      if (!IsConnected) return Tools.ExFun.ToLanguage("key_please_connect_motor");
      if (SelectMotor <= 0) return Tools.ExFun.ToLanguage("key_please_connect_motor");
      try
      {
        ushort[] shorts = new ushort[2];
        shorts[0] = (ushort)(speed >> 16);
        shorts[1] = (ushort)(speed & 0xffff);
        WriteMultipleRegisters(SelectMotor, 85, shorts);//目标速度
        WriteMultipleRegisters(SelectMotor, 91, shorts);//当前速度

        return string.Empty;
      }
      catch (Exception ex)
      {
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 获取当前位置
    /// </summary>
    /// <param name="SelectMotor"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static string GetMotorPosition(int SelectMotor, ref float position)
    {
      if (!IsConnected) return Tools.ExFun.ToLanguage("key_please_connect_motor");

      // The static wrappers pick the first motor with a matching address; an unknown address
      // returns a formatted message that includes it.
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.GetMotorPosition(ref position);
    }

    /// <summary>
    /// 运动并非完全位移
    /// </summary>
    /// <param name="isAdd"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static string MotorMoveRef(int SelectMotor, bool isAdd, float length)
    {
      if (!IsConnected)
        return Tools.ExFun.ToLanguage("key_please_connect_motor");
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.MotorMoveRef(isAdd, length);
    }
    /// <summary>
    /// 运动并非完全位移
    /// </summary>
    /// <param name="isAdd"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static string MotorMoveRef2(int SelectMotor, bool isAdd, float length)
    {
      if (!IsConnected)
        return Tools.ExFun.ToLanguage("key_please_connect_motor");
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.MotorMoveRef2(isAdd, length);
    }
    /// <summary>
    /// 绝对距离运动
    /// </summary>
    /// <param name="dstPosition">目标距离</param>
    /// <returns></returns>
    public static string MotorMoveAbs(int SelectMotor, float dstPosition)
    {
      if (!IsConnected)
        return Tools.ExFun.ToLanguage("key_please_connect_motor");
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.MotorMoveAbs(dstPosition);
    }
    /// <summary>
    /// 左边回原点
    /// </summary>
    /// <returns></returns>
    public static string MotorReset(int SelectMotor, ref float position)
    {
      if (!IsConnected)
        return Tools.ExFun.ToLanguage("key_please_connect_motor");
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.ResetMotor(ref position);
    }
    /// <summary>
    /// 速度运动
    /// </summary>
    /// <param name="SelectMotor"></param>
    /// <param name="speed"></param>
    /// <returns></returns>
    public static string MotorSpeedMove(int SelectMotor, int speed)
    {
      if (!IsConnected)
        return Tools.ExFun.ToLanguage("key_please_connect_motor");
      var motor = MotorList.FirstOrDefault(m => m.MotorAdress == SelectMotor);
      if (motor == null) return string.Format(Tools.ExFun.ToLanguage("key_motor_not_exist"), SelectMotor);
      return motor.MotorSpeedMove(speed);
    }
    /// <summary>
    /// 解析数值
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static ushort[] GetShorts(int value)
    {
      // Splits a 32-bit value into high and low words, in the same order the reads reassemble. For
      // example, 100000 becomes {1, 34464}, and −1 becomes {0xFFFF, 0xFFFF}, which reassembles to
      // −1.
      var shorts = new ushort[2];
      shorts[0] = (ushort)(value >> 16);
      shorts[1] = (ushort)(value & 0xffff);
      return shorts;
    }
    /// <summary>
    /// 设置电机参数
    /// </summary>
    /// <param name="type"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public string SetMotorParam(EnumMotorParam type, object data)
    {
      string errInfo = string.Empty;
      // data must box exactly the type each case unboxes to (float, bool, int or Subdivision), or
      // an InvalidCastException escapes this method. Only stepAngle goes through Convert.ToSingle
      // and accepts other numeric types.
      switch (type)
      {
        // putSamplePos, direction, ScrewsPitch, stepAngle and resetSpeed only change fields;
        // resetSpeed is sent to the drive only through SetMinSpeed.
        case EnumMotorParam.putSamplePos:
          putSamplePos = (float)data;
          break;
        case EnumMotorParam.direction:
          direction = (bool)data;
          break;
        case EnumMotorParam.ScrewsPitch:
          ScrewsPitch = (int)data;
          UpdatePulse();
          break;
        case EnumMotorParam.Subdivision:
          Subdivision = (Subdivision)data;
          errInfo = WriteSingleRegister(MotorAdress, 26, (ushort)Subdivision);
          UpdatePulse();
          break;
        case EnumMotorParam.stepAngle:
          stepAngle = Convert.ToSingle(data);
          UpdatePulse();
          break;
        case EnumMotorParam.acceleration:
          acceleration = (int)data;
          errInfo = WriteMultipleRegisters(MotorAdress, 95, GetShorts((int)data));//加速度
          break;
        case EnumMotorParam.deceleration:
          deceleration = (int)data;
          errInfo = WriteMultipleRegisters(MotorAdress, 97, GetShorts((int)data));//减速度
          break;
        case EnumMotorParam.targetSpeed:
          targetSpeed = (int)data;
          // SetMinSpeed runs first, so the start speed on the drive is no higher than the new
          // target speed.
          errInfo += SetMinSpeed();
          errInfo += WriteMultipleRegisters(MotorAdress, 85, GetShorts((int)data));
          errInfo += WriteMultipleRegisters(MotorAdress, 91, GetShorts((int)data));
          break;
        case EnumMotorParam.minSpeed:
          // Set directly without the lowering rule, so it can end up above the other speeds.
          minSpeed = (int)data;
          errInfo = WriteMultipleRegisters(MotorAdress, 93, GetShorts((int)data));
          break;
        case EnumMotorParam.gohomeSpeed:
          gohomeSpeed = (int)data;
          errInfo += SetMinSpeed();
          errInfo += WriteMultipleRegisters(MotorAdress, 108, GetShorts((int)data));
          break;
        case EnumMotorParam.resetSpeed:
          resetSpeed = (int)data;
          errInfo += SetMinSpeed();
          break;
        case EnumMotorParam.nearhomeSpeed:
          nearhomeSpeed = (int)data;
          errInfo += SetMinSpeed();
          errInfo += WriteMultipleRegisters(MotorAdress, 110, GetShorts((int)data));
          break;
      }
      return errInfo;
    }
    /// <summary>
    /// 初始化电机参数
    /// </summary>
    /// <returns></returns>
    private string InitMotorParam()
    {
      // Recomputes the pulse factors, then pushes every configured speed, the ramps and the
      // subdivision to the drive, concatenating the errors. Exceptions here are returned without
      // being logged.
      if (!IsConnected) return Tools.ExFun.ToLanguage("key_please_connect_motor");
      try
      {
        string errInfo = string.Empty;
        UpdatePulse();
        errInfo += SetMinSpeed();
        ushort[] shorts = new ushort[2];
        shorts[0] = (ushort)(acceleration >> 16);
        shorts[1] = (ushort)(acceleration & 0xffff);
        errInfo += WriteMultipleRegisters(MotorAdress, 95, shorts);//加速度
        shorts[0] = (ushort)(deceleration >> 16);
        shorts[1] = (ushort)(deceleration & 0xffff);
        errInfo += WriteMultipleRegisters(MotorAdress, 97, shorts);//减速度
        shorts[0] = (ushort)(targetSpeed >> 16);
        shorts[1] = (ushort)(targetSpeed & 0xffff);
        errInfo += WriteMultipleRegisters(MotorAdress, 85, shorts);//目标速度
        errInfo += WriteMultipleRegisters(MotorAdress, 91, shorts);//当前速度
        shorts[0] = (ushort)(gohomeSpeed >> 16);
        shorts[1] = (ushort)(gohomeSpeed & 0xffff);
        errInfo += WriteMultipleRegisters(MotorAdress, 108, shorts);//回原点速度
        shorts[0] = (ushort)(nearhomeSpeed >> 16);
        shorts[1] = (ushort)(nearhomeSpeed & 0xffff);
        errInfo += WriteMultipleRegisters(MotorAdress, 110, shorts);//悬停速度
        errInfo += WriteSingleRegister(MotorAdress, 26, (ushort)Subdivision);
        errInfo += WriteMultipleRegisters(MotorAdress, 105, new ushort[2]);//当前位置清零
        return errInfo;
      }
      catch (Exception ex)
      {
        return ex.Message;
      }
    }
    /// <summary>
    /// 获取细分数
    /// </summary>
    /// <param name="Subdivision"></param>
    /// <returns></returns>
    public static int GetSubdivision(Subdivision Subdivision)
    {
      // Maps the enum to microsteps per full step; any other value counts as 8.
      int subdiv = 8;
      switch (Subdivision)
      {
        case Subdivision.Full: subdiv = 1; break;
        case Subdivision.Half: subdiv = 2; break;
        case Subdivision.Quarter: subdiv = 4; break;
        case Subdivision.OneEighth: subdiv = 8; break;
        case Subdivision.OneSixteenth: subdiv = 16; break;
        default: subdiv = 8; break;
      }
      return subdiv;
    }
    /// <summary>
    /// 更新脉冲数
    /// </summary>
    public void UpdatePulse()
    {
      // For example, with OneEighth, 1.8° and a 2 mm pitch: 8 × 100 = 800 pulses/mm, the field
      // default. stepPerPixel leaves out the subdivision, matching the full-step lengths that
      // CalcTime feeds to GetCurrentLocation.
      PulseOneMillimeter = (int)(GetSubdivision(Subdivision) * (360f / stepAngle / ScrewsPitch));
      stepPerPixel = disPerPixel * (360f / stepAngle / ScrewsPitch);
    }
    /// <summary>
    /// 全部回原点
    /// </summary>
    /// <returns></returns>
    public static string ResetMotors()
    {
      // Read by the finally block to decide NotReset.
      bool homed = false;
      try
      {
        if (!IsConnected)
          return Tools.ExFun.ToLanguage("key_please_connect_motor");
        string err = string.Empty;
        //设定参数
        for (byte i = 0; i < MotorList.Count; i++)
        {
          // All motors start homing one after another without waiting. Because err accumulates,
          // the first motor with a write error stops every motor and returns.
          MotorList[i].motorStatus = MotorStatus.Running;
          ushort[] shorts = new ushort[] { (ushort)(MotorList[i].gohomeSpeed >> 16), (ushort)(MotorList[i].gohomeSpeed & 0xffff) };//回原点速度 电机原点速度大于运行速度    
          err += WriteMultipleRegisters(MotorList[i].MotorAdress, 108, shorts);
          // The current speed register is raised to gohomeSpeed only when it is faster than
          // targetSpeed; the cleanup loop restores it under the same condition.
          if (MotorList[i].gohomeSpeed > MotorList[i].targetSpeed)
            err += WriteMultipleRegisters(MotorList[i].MotorAdress, 91, shorts);//当前速度 否则运动
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 6);
          err += WriteSingleRegister(MotorList[i].MotorAdress, 107, (ushort)(MotorList[i].direction ? 17 : 18));
          err += WriteSingleRegister(MotorList[i].MotorAdress, 57, 3);
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 6);
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 7);
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 0xf);
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 0x1f);
          if (!string.IsNullOrEmpty(err))
          {
            StopMotors();
            return err;
          }
        }

        System.Threading.Thread.Sleep(500);
        int count = 0;
        // Every 500 ms, under the master lock, counts the motors that are not Running or whose
        // register 35 is no longer positive, and exits when all of them are counted. A motor set
        // to EmergencyStop counts as done.
        while (count < MotorList.Count)
        {
          System.Threading.Thread.Sleep(500);
          count = 0;
          ushort[] shorts;
          lock (master)
          {
            for (byte i = 0; i < MotorList.Count; i++)
            {
              if (MotorList[i].motorStatus != MotorStatus.Running)
              {
                count++;
                continue;
              }
              shorts = master.ReadInputRegisters(MotorList[i].MotorAdress, 0x23, 2);
              float number = (shorts[0] << 16) + shorts[1];
              if (number <= 0f)
              {
                count++;
                if (MotorList[i].motorStatus != MotorStatus.EmergencyStop) MotorList[i].motorStatus = MotorStatus.Stopped;
              }
            }
          }
        }
        // Every motor returns to Stopped unless it was emergency-stopped, and control value 6 is
        // written to each.
        for (byte i = 0; i < MotorList.Count; i++)
        {
          if (MotorList[i].motorStatus != MotorStatus.EmergencyStop) MotorList[i].motorStatus = MotorStatus.Stopped;
          err += WriteSingleRegister(MotorList[i].MotorAdress, 81, 6);//解除运动            
          ushort[] shorts = new ushort[] { (ushort)(MotorList[i].targetSpeed >> 16), (ushort)(MotorList[i].targetSpeed & 0xffff) };
          if (MotorList[i].gohomeSpeed > MotorList[i].targetSpeed)
            err += WriteMultipleRegisters(MotorList[i].MotorAdress, 91, shorts);//当前速度 否则运动
        }
        homed = true;
        return err;
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
      finally
      {
        // NotReset stays true if homing did not finish or an emergency stop happened during it.
        // This runs on success, error and exception alike.
        NotReset = !homed || IsEmergencyStop;
      }
    }
    /// <summary>
    /// 全部移至目的地
    /// </summary>
    /// <returns></returns>
    public static string MotorsMoveTo()
    {
      // Moves every motor to its own dstPosition at the same time, then blocks until all have
      // finished.
      try
      {
        if (MotorList.Exists(m => m.motorStatus == MotorStatus.Running))
          return Tools.ExFun.ToLanguage("key_motor_is_running");
        int count = 0;
        //设定参数
        for (byte i = 0; i < MotorList.Count; i++)
        {
          int targetPosition = 0;
          if (MotorList[i].direction)
            targetPosition = (int)(MotorList[i].dstPosition * MotorList[i].PulseOneMillimeter);
          else
            targetPosition = (int)(-MotorList[i].dstPosition * MotorList[i].PulseOneMillimeter);

          ushort[] shorts = master.ReadInputRegisters(MotorList[i].MotorAdress, 33, 2);
          int current = (shorts[0] << 16) + shorts[1];
          int subd = GetSubdivision(MotorList[i].Subdivision);
          // For example, with OneEighth a difference under 8 pulses (0.01 mm at 800 pulses/mm)
          // counts as arrived, and that motor is not commanded.
          if (Math.Abs(current - targetPosition) < subd)//当前距离小于细分数，判定为运动完成
          {
            count++;
            MotorList[i].motorStatus = MotorStatus.Stopped;
            continue;
          }
          MotorList[i].motorStatus = MotorStatus.Running;

          ushort[] sendData = new ushort[2];
          sendData[0] = (ushort)(targetPosition >> 16);
          sendData[1] = (ushort)(targetPosition & 0xffff);

          WriteSingleRegister(MotorList[i].MotorAdress, 81, 6);
          WriteSingleRegister(MotorList[i].MotorAdress, 57, 1);
          WriteMultipleRegisters(MotorList[i].MotorAdress, 83, sendData);
          WriteMultipleRegisters(MotorList[i].MotorAdress, 81, new ushort[] { 0x0f });
          WriteMultipleRegisters(MotorList[i].MotorAdress, 81, new ushort[] { 0x1f });
        }
        // When every motor is already in place, the method returns without waiting.
        if (count == MotorList.Count) return string.Empty;
        System.Threading.Thread.Sleep(2000);//回原点响应较慢
        count = 0;
        string err = string.Empty;
        while (count < MotorList.Count)
        {
          // A laserFunc error stops all motors and leaves the loop; the cleanup still runs and the
          // error is returned.
          if (laserFunc != null)
          {
            err = laserFunc();
            if (!string.IsNullOrEmpty(err))
            {
              StopMotors();
              break;
            }
          }
          System.Threading.Thread.Sleep(200);
          count = 0;
          ushort[] shorts;
          lock (master)
          {
            for (byte i = 0; i < MotorList.Count; i++)
            {
              if (MotorList[i].motorStatus != MotorStatus.Running)
              {
                count++;
                continue;
              }
              shorts = master.ReadInputRegisters(MotorList[i].MotorAdress, 0x23, 2);
              float number = (shorts[0] << 16) + shorts[1];
              if (number <= 0f)
              {
                if (MotorList[i].motorStatus != MotorStatus.EmergencyStop) MotorList[i].motorStatus = MotorStatus.Stopped;
                count++;
              }
            }
          }
        }
        for (byte i = 0; i < MotorList.Count; i++)
        {
          if (MotorList[i].motorStatus != MotorStatus.EmergencyStop) MotorList[i].motorStatus = MotorStatus.Stopped;
          WriteSingleRegister(MotorList[i].MotorAdress, 81, 6);//解除运动
        }
        return err;
      }
      catch (Exception ex)
      {
        StopMotors();
        LorvaTix.Tools.LogHelper.WriteLog(ex.Message, ex);
        return ex.Message;
      }
    }
    /// <summary>
    /// 获取电机位置 测试用
    /// </summary>
    /// <param name="positions"></param>
    /// <returns></returns>
    public static string GetMotorPositions(out float[] positions)
    {
      // Positions follow MotorList order. The first error returns immediately and leaves later
      // entries at 0.
      positions = new float[MotorList.Count];
      for (int i = 0; i < MotorList.Count; i++)
      {
        string err = GetMotorPosition((int)MotorList[i].MotorAdress, ref positions[i]);
        if (!string.IsNullOrEmpty(err))
          return err;
      }

      return string.Empty;
    }

    /// <summary>
    /// ConnectMotor and ConnectMotor2 replace this timer with a fresh one for each connected motor.
    /// </summary>
    [NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public System.Timers.Timer timer = new System.Timers.Timer();
	  [NonSerialized]
	  [System.Xml.Serialization.XmlIgnore]
	  public Action<bool> MoveChanged;
	  /// <summary>
	  /// Shared by all motors and polled during every wait; returning a non-empty string aborts all
	  /// motion.
	  /// </summary>
	  [NonSerialized]
    public static Func<string> laserFunc;
    /// <summary>
    /// Stays true from connect until a ResetMotors finishes without an emergency stop.
    /// </summary>
    public static bool NotReset;

    /// <summary>
    /// When false, the sign of targets, reported positions and isAdd is flipped.
    /// </summary>
    public bool direction = true;//true为正方向
    public byte MotorAdress = 1;
    public int ScrewsPitch = 2;//螺距（mm）
    public Subdivision Subdivision = Subdivision.OneEighth;
    public float stepAngle = 1.8f;//细分精度 电机1.8度
    public int PulseOneMillimeter = 800;//每毫米脉冲数
    public int resetSpeed = 800;//复位速度
    public int minSpeed = 16;//启动速度
    /// <summary>
    /// Written by CalcTime and read by GetCurrentLocation, in seconds.
    /// </summary>
    public float t1, t2;//1.加速所花时间 2.加速所花时间+均速运动时间
    private float s1, s2, s3;
    public float timeSpan = 16;//定时器间隔
    public int targetSpeed = 50;
    /// <summary>
    /// Peak speed of a triangular profile, set by CalcTime.
    /// </summary>
    private int actualSpeed = 100;
    private bool isUniformSpeedExit = false;//是否匀速
    public int acceleration = 1000;//加速度
    public int deceleration = 1000;//减速度
    public int gohomeSpeed = 500;//返回原点速度
    public int nearhomeSpeed = 50;//悬停速度
    /// <summary>
    /// Set by UpdatePulse as disPerPixel times full steps per mm.
    /// </summary>
    private float stepPerPixel = 0f;//每样素点移动位置
    public static float disPerPixel = 0f;//光斑直径

    public MotorStatus motorStatus = MotorStatus.Stopped;//状态
    public float putSamplePos = 0;//采样位置
    public float resetPosition = 0;//复位位置
    public float dstPosition = 0;//目标位置
    /// <summary>
    /// Set by SetTimer and cleared by OnTimer on the timer thread or by StopMotor.
    /// </summary>
    private bool timerStarted = false;//计时完成判断
  }
}
