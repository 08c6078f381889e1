/*
 * Drives LEDControl through connecting, light switching, block write and read-back, and failure
 * handling against serial ports supplied by DeviceStandIns. xUnit builds a new instance for each
 * test. Each test therefore gets its own DefaultSetting, installed as GlobalData.defaultSetting
 * with light control on, and its own LEDControl, which Dispose disconnects afterwards. Connect
 * sets the device and use types before ConnectMotor runs inside DeviceStandIns.With, given StmVar
 * and the unit's port. On Linux, readlink on /proc/self/fd entries counts the descriptors this
 * process holds on a port, which shows whether ports that are not kept are closed.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>LEDControl against the controller stand-ins (see DeviceStandIns in MotorTests.cs).</summary>
    public class LEDControlTests : IDisposable
    {
        private readonly DefaultSetting setting = new DefaultSetting();
        private readonly LEDControl led = new LEDControl();

        public LEDControlTests()
        {
            GlobalData.defaultSetting = setting;
            setting.ledControl = true;
        }

        public void Dispose()
        {
            led.DisconnectMotor();
        }

        private void Connect(string unit, EnumDeviceType deviceType)
        {
            setting.deviceType = deviceType;
            setting.deviceUseType = EnumDeviceUseType.ImageSpec;
            DeviceStandIns.With(DeviceStandIns.StmVar, DeviceStandIns.Port(unit),
                () => Assert.Equal(string.Empty, led.ConnectMotor()));
        }

        [Fact]
        public void LightSourceUnitConnectsAndSwitchesLed()
        {
            Connect("led", EnumDeviceType.FS5X);
            // The light unit reports area type 2, unlike the lens unit's 1 below.
            Assert.Equal(2, led.Area.type);
            Assert.True(led.OpenLed(1));
            Assert.True(led.CloseLed(1));
            Assert.True(led.CloseMotor(1));
            Assert.Equal(string.Empty, led.InnerWhite(20));
        }

        [Fact]
        public void AreaWrittenInChunksIsReadBack()
        {
            Connect("lens", EnumDeviceType.FS2X);
            AREA_STRUCT area = led.Area;
            // Two fields are changed before writing, so the read-back proves that the written
            // block came back and not the unit's original one.
            area.StartX[1] = 12.5f;
            area.Motor_Deceleration = 1234;
            // The block is written with one command and read with another that differs in its last
            // byte; the remaining numbers are passed the same to both calls.
            Assert.Equal(string.Empty, led.DownData2Device(area, new byte[] { 0x12, 0x03, 0x00 }, 4, 7, 50));
            Assert.Equal(string.Empty, led.ReadInfo(new byte[] { 0x12, 0x03, 0x01 }, 4, 7, 50, out AREA_STRUCT back));
            Assert.Equal(12.5f, back.StartX[1]);
            Assert.Equal((short)1234, back.Motor_Deceleration);
            Assert.Equal(1, back.type);
        }

        [DllImport("libc")]
        static extern long readlink(string path, byte[] buffer, long size);

        static string Target(string link)
        {
            var buffer = new byte[256];
            // readlink returns a byte count and adds no terminator, so only n bytes are decoded;
            // on failure the path itself is used.
            long n = readlink(link, buffer, buffer.Length);
            return n > 0 ? Encoding.ASCII.GetString(buffer, 0, (int)n) : link;
        }

        /// <summary>How many files this process holds open on the stand-in's port.</summary>
        static int Opened(string unit)
        {
            string pts = Target(DeviceStandIns.Port(unit));
            // Each entry in /proc/self/fd links to an open file, so counting those that resolve to
            // the port's device gives this process's open handles on it.
            return Directory.GetFiles("/proc/self/fd").Count(fd => Target(fd) == pts);
        }

        [Fact]
        public void SeveralPortsKeepEachUnitAndCloseTheOthers()
        {
            // This count before connecting is the baseline; it must be the same after connecting,
            // so no handle on the motor port is left open.
            int motorOpened = Opened("motor");
            // Light control on, both units (FigSpec use): the port that answers neither type is closed.
            setting.deviceType = EnumDeviceType.FS2X;
            setting.deviceUseType = EnumDeviceUseType.FigSpec;
            // Several ports are passed in one value, separated by colons.
            string ports = string.Join(":", DeviceStandIns.Port("motor"), DeviceStandIns.Port("led"), DeviceStandIns.Port("lens"));
            DeviceStandIns.With(DeviceStandIns.StmVar, ports, () => Assert.Equal(string.Empty, led.ConnectMotor()));
            Assert.True(led.IsConnected && led.IsConnectImageSpec);
            Assert.Equal(motorOpened, Opened("motor"));
            // Light control off, imaging use: the imaging unit carries the lens traffic as well.
            led.DisconnectMotor();
            setting.ledControl = false;
            setting.deviceUseType = EnumDeviceUseType.ImageSpec;
            ports = string.Join(":", DeviceStandIns.Port("motor"), DeviceStandIns.Port("lens"));
            DeviceStandIns.With(DeviceStandIns.StmVar, ports, () => Assert.Equal(string.Empty, led.ConnectMotor()));
            Assert.True(led.IsConnectImageSpec);
            // The lens unit, reported as type 1, now serves as the imaging area.
            Assert.Equal(1, led.ImageSpecArea.type);
            Assert.Equal(motorOpened, Opened("motor"));
        }

        [Fact]
        public void ControllerNotAnsweringGivesReadFailure()
        {
            // The motor drivers do not answer controller frames.
            led.serialPort = new SerialPort(DeviceStandIns.Port("motor"), 9600) { ReadTimeout = 200, WriteTimeout = 200 };
            led.serialPort.Open();
            // GetDeviceInfo returns its fixed failure message when no reply arrives, and OpenLed
            // then returns false.
            Assert.Equal("读取仪器信息失败", led.GetDeviceInfo());
            Assert.False(led.OpenLed(1));
        }
    }
}
