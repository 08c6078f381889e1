using System;
using System.IO.Ports;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>LEDControl against the controller stand-ins (see DeviceStandIns in MotorTests.cs).</summary>
    public class LEDControlTests : IDisposable
    {
        /// <summary>
        /// The constructor installs this setting as the global one, so each test's deviceType and
        /// ledControl reach LEDControl.
        /// </summary>
        private readonly DefaultSetting setting = new DefaultSetting();
        private readonly LEDControl led = new LEDControl();

        public LEDControlTests()
        {
            GlobalData.defaultSetting = setting;
            setting.ledControl = true;
        }

        /// <summary>
        /// Disconnects after every test so the next test can open the port again.
        /// </summary>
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
            // Connecting to the light-source unit as FS5X gives area type 2. The lens unit as FS2X
            // gives type 1.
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
            area.StartX[1] = 12.5f;
            area.Motor_Deceleration = 1234;
            // The area is written with one command and read back with another. Both must
            // round-trip the float and short fields unchanged.
            Assert.Equal(string.Empty, led.DownData2Device(area, new byte[] { 0x12, 0x03, 0x00 }, 4, 7, 50));
            Assert.Equal(string.Empty, led.ReadInfo(new byte[] { 0x12, 0x03, 0x01 }, 4, 7, 50, out AREA_STRUCT back));
            Assert.Equal(12.5f, back.StartX[1]);
            Assert.Equal((short)1234, back.Motor_Deceleration);
            Assert.Equal(1, back.type);
        }

        [Fact]
        public void ControllerNotAnsweringGivesReadFailure()
        {
            // The motor drivers do not answer controller frames.
            led.serialPort = new SerialPort(DeviceStandIns.Port("motor"), 9600) { ReadTimeout = 200, WriteTimeout = 200 };
            led.serialPort.Open();
            // This is the message for a failed read of the instrument information.
            Assert.Equal("读取仪器信息失败", led.GetDeviceInfo());
            Assert.False(led.OpenLed(1));
        }
    }
}
