using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ImageSpec.Tools;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>
    /// The serial device stand-ins (stubs/Devices) must be running, with the variables that
    /// stubs/Devices/start-devices.sh exports (port links and the LD_PRELOAD pty shim).
    /// </summary>
    internal static class DeviceStandIns
    {
        public const string MotorVar = "IMAGESPEC_PORT_USB_SERIAL_PORT";
        public const string StmVar = "IMAGESPEC_PORT_STMICROELECTRONICS_VIRTUAL_COM_PORT";

        /// <summary>Path of a stand-in port: motor, led (light-source unit) or lens (imaging unit).</summary>
        public static string Port(string name)
        {
            string motor = Environment.GetEnvironmentVariable(MotorVar);
            if (string.IsNullOrEmpty(motor))
                throw new InvalidOperationException(MotorVar + " is not set: start the devices with stubs/Devices/start-devices.sh");
            return Path.Combine(Path.GetDirectoryName(motor), name);
        }

        /// <summary>Runs action with the variable set to value, then restores it.</summary>
        public static void With(string variable, string value, Action action)
        {
            // The old value is put back even when the action throws; if the variable was unset
            // before, setting it to null unsets it again.
            string old = Environment.GetEnvironmentVariable(variable);
            Environment.SetEnvironmentVariable(variable, value);
            try { action(); }
            finally { Environment.SetEnvironmentVariable(variable, old); }
        }
    }

    public class MotorTests : IDisposable
    {
        private readonly DefaultSetting setting = new DefaultSetting();

        public MotorTests()
        {
            GlobalData.defaultSetting = setting;
        }

        public void Dispose()
        {
            // Both helpers are disconnected whichever one the test used.
            ModbusHelper.DisconnectMotor();
            ImageSpecMotor.DisconnectMotor();
        }

        private void Connect()
        {
            // The port is looked up by its device name; the connect must report no error and find
            // exactly the drives at addresses 1 and 2, in that order.
            Assert.Equal(string.Empty, XYMotor.ConnectMotor(GetHardName.GetSerialPort("USB Serial Port"), setting));
            Assert.Equal(new byte[] { 1, 2 }, ModbusHelper.MotorList.ConvertAll(m => m.MotorAdress).ToArray());
        }

        private static float Position(int motor)
        {
            // Starting from NaN means a read that never fills the value fails the later comparison
            // instead of passing as 0.
            float position = float.NaN;
            Assert.Equal(string.Empty, XYMotor.GetMotorPosition(motor, ref position));
            return position;
        }

        [Fact]
        public void MoveToAbsolutePositionIsReadBack()
        {
            Connect();
            Assert.Equal(string.Empty, XYMotor.SetTargetSpeed(1, 800));
            Assert.Equal(string.Empty, XYMotor.MotorMoveAbs(1, 3f));
            // The absolute move returns only after the drive has stopped, so status and position
            // can be checked right away; axis 2 must not have moved.
            Assert.Equal(MotorStatus.Stopped, ModbusHelper.MotorList[0].motorStatus);
            Assert.Equal(3f, Position(1), 2);
            Assert.Equal(0f, Position(2), 2);
        }

        [Fact]
        public void RelativeMoveReportsStartAndEnd()
        {
            Connect();
            var motor = ModbusHelper.MotorList[1];
            var changes = new System.Collections.Generic.List<bool>();
            // Each move reports true when it starts and false when it ends, so two moves give four
            // entries; the second call moves back 0.5 from 2, leaving 1.5.
            motor.MoveChanged = changes.Add;
            Assert.Equal(string.Empty, XYMotor.SetTargetSpeed(2, 800));
            Assert.Equal(string.Empty, XYMotor.MotorMoveRef2(2, true, 2f));
            Assert.Equal(string.Empty, XYMotor.MotorMoveRef2(2, false, 0.5f));
            Assert.Equal(new[] { true, false, true, false }, changes);
            Assert.Equal(1.5f, Position(2), 2);
        }

        [Fact]
        public void StopEndsMoveWherePositionIs()
        {
            Connect();
            // The long move runs on another task so the stop can be sent while it is under way;
            // after 800 ms the axis must be past 0.05 but short of 39, and the move call must
            // return within 2 s.
            Task<string> move = Task.Run(() => XYMotor.MotorMoveAbs(1, 40f));
            Thread.Sleep(800);
            XYMotor.StopMotors();
            Assert.True(move.Wait(2000));
            Assert.Equal(MotorStatus.EmergencyStop, ModbusHelper.MotorList[0].motorStatus);
            float stoppedAt = Position(1);
            Assert.InRange(stoppedAt, 0.05f, 39f);
            // Reading again 300 ms later catches a drive that keeps moving after the stop.
            Thread.Sleep(300);
            Assert.Equal(stoppedAt, Position(1));
        }

        [Fact]
        public void HomingReturnsToOrigin()
        {
            Connect();
            Assert.Equal(string.Empty, XYMotor.SetTargetSpeed(1, 800));
            Assert.Equal(string.Empty, XYMotor.MotorMoveAbs(1, 2f));
            // Homing must bring axis 1 from 2 back to 0 and clear the not-reset flag.
            Assert.Equal(string.Empty, XYMotor.ResetMotors());
            Assert.False(XYMotor.NotReset);
            Assert.Equal(0f, Position(1), 2);
        }

        [Fact]
        public void ImageSpecMotorConnectsToSlave2AndMoves()
        {
            // This helper connects without a port argument, and its single Motor object must
            // report stopped after the move on slave 2.
            Assert.Equal(string.Empty, ImageSpecMotor.ConnectMotor());
            Assert.True(ImageSpecMotor.IsConnected);
            Assert.Equal(string.Empty, ImageSpecMotor.SetTargetSpeed(2, 800));
            Assert.Equal(string.Empty, ImageSpecMotor.MotorMoveAbs(2, 1f));
            Assert.Equal(MotorStatus.Stopped, ImageSpecMotor.Motor.motorStatus);
        }

        [Fact]
        public void PortWithoutDriveIsSkipped()
        {
            // The light-source controller does not speak Modbus: no drive answers there.
            string led = DeviceStandIns.Port("led"), motor = DeviceStandIns.Port("motor");
            // The list is joined with the platform path separator; the led port comes first and
            // must be passed over for the motor port, with the led port alone no port is found,
            // and neither probe leaves a connection open.
            DeviceStandIns.With(DeviceStandIns.MotorVar, led + Path.PathSeparator + motor,
                () => Assert.Equal(motor, ImageSpecMotor.GetSerialPort(1)));
            DeviceStandIns.With(DeviceStandIns.MotorVar, led,
                () => Assert.Equal(string.Empty, ImageSpecMotor.GetSerialPort(2)));
            Assert.False(ImageSpecMotor.IsConnected);
        }

        [Fact]
        public void AbsentDriveGivesNoReply()
        {
            Connect();
            // No drive answers at address 3: a read yields null and a write returns the no-reply
            // message instead of throwing.
            Assert.Null(ModbusHelper.ReadInputRegisters(3, 0, 2));
            Assert.Equal("电机无应答", ModbusHelper.WriteSingleRegister(3, 81, 6));
        }
    }
}
