// Each camera class is opened through its SDK stand-in (stubs/) the way GlobalData.InitBaslerCamera picks it,
// records frames through BaseCamera (StartRecord -> vendor StartGrab -> SDK callback -> GrabedOneFrameData) into a .spe file and
// checks that the frames are W x H little-endian ushorts whose level follows the exposure.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ImageSpec;
using ImageSpec.Tools;
using Xunit;

namespace ImageSpec.Tests
{
    public class CameraTests : IDisposable
    {
        public CameraTests()
        {
            GlobalData.userData = new UserData();
            GlobalData.defaultSetting = new DefaultSetting { ledControl = false };
        }

        public void Dispose()
        {
            GlobalData.baseCamera?.CloseCamera();
            GlobalData.baseCamera = null;
            Environment.SetEnvironmentVariable("MVS_SIM_MODEL", null);
        }

        static BaseCamera Select(EnumDeviceType deviceType)
        {
            GlobalData.defaultSetting.deviceType = deviceType;
            GlobalData.InitBaslerCamera();
            return GlobalData.baseCamera;
        }

        /// <summary>PFCamera and EtherCamera are internal and only chosen when no Toupcam is found.</summary>
        static BaseCamera Create(string typeName)
        {
            var type = typeof(BaseCamera).Assembly.GetType("ImageSpec.Tools." + typeName);
            return GlobalData.baseCamera = (BaseCamera)Activator.CreateInstance(type, GlobalData.defaultSetting);
        }

        /// <summary>Opens and sets the camera, then returns the mean pixel of a frame recorded at each exposure.</summary>
        static double[] MeansAtExposures(BaseCamera camera, params float[] exposures)
        {
            Assert.Equal(string.Empty, camera.OpenCamera());
            Assert.Equal(string.Empty, camera.SetCamera());
            Assert.True(camera.IsCameraConnect);
            Assert.False(string.IsNullOrEmpty(camera.CameraSerialNumber));
            GlobalData.defaultSetting.WaveLengths_Camera = new double[camera.baslerHeight];
            camera.accumulationTime = 1; // InitMeasureData sets it for measurements; recording keeps single frames
            return exposures.Select(exposure =>
            {
                Assert.Equal(string.Empty, camera.SetFloatValue("ExposureTime", exposure));
                camera.recordData.Clear();
                string file = Path.Combine(Path.GetTempPath(), "CameraTests.spe"), header = file.Replace(".spe", ".hdr");
                File.Delete(file);
                File.Delete(header);
                Assert.Equal(string.Empty, camera.StartRecord(file));
                var watch = Stopwatch.StartNew();
                // the first frame may have been exposed before the change: use a later one
                while (camera.recordData.Count < 3 && watch.ElapsedMilliseconds < 5000) Thread.Sleep(10);
                camera.StopCamera();
                // Stopping writes the recorded frames to the file, and its header counts them.
                int frameLength = camera.baslerWidth * camera.baslerHeight * 2;
                HDR hdr = null;
                while (watch.ElapsedMilliseconds < 10000 && (hdr == null || hdr.lines < 3 || new FileInfo(file).Length < (long)hdr.lines * frameLength))
                {
                    Thread.Sleep(50);
                    hdr = File.Exists(header) && File.Exists(file) ? EnviHelper.ReadHeader(header) : null;
                }
                Assert.True(hdr != null && hdr.lines >= 3, "no frames from " + camera.GetType().Name);
                Assert.Equal((long)hdr.lines * frameLength, new FileInfo(file).Length);
                byte[] frame = File.ReadAllBytes(file).Skip((hdr.lines - 1) * frameLength).ToArray();
                Assert.Equal(frameLength, frame.Length);
                double sum = 0;
                for (int i = 0; i < frame.Length; i += 2) sum += BitConverter.ToUInt16(frame, i);
                return sum / (frame.Length / 2);
            }).ToArray();
        }

        static void AssertFollowsExposure(double[] means, int maxValue)
        {
            Assert.True(means[0] > 0 && means[1] <= maxValue, string.Join(", ", means));
            Assert.True(means[1] > means[0] * 1.3, "mean does not rise with exposure: " + string.Join(", ", means));
        }

        [Fact]
        public void Basler_IsChosenForFs2x_AndItsFramesFollowExposure()
        {
            var camera = Select(EnumDeviceType.FS2X);
            Assert.IsType<BaslerCamera>(camera);
            AssertFollowsExposure(MeansAtExposures(camera, 500, 1000), 4095);
            Assert.Equal(12, camera.bit);
        }

        [Fact]
        public void Hikvision_IsChosenForAnMvModel_AndItsFramesFollowExposure()
        {
            Environment.SetEnvironmentVariable("MVS_SIM_MODEL", "MV-CA023-10UM");
            var camera = Select(EnumDeviceType.FS2X);
            Assert.IsType<MVCamera>(camera);
            AssertFollowsExposure(MeansAtExposures(camera, 500, 1000), 4095);
        }

        [Fact]
        public void Toupcam_IsChosenForFs5x_AndItsFramesFollowExposure()
        {
            var camera = Select(EnumDeviceType.FS5X);
            Assert.IsType<ToupCamera>(camera);
            AssertFollowsExposure(MeansAtExposures(camera, 5000, 20000), 4095);
        }

        [Fact]
        public void Photonfocus_FramesFollowExposure()
        {
            GlobalData.defaultSetting.Gain = 4;
            AssertFollowsExposure(MeansAtExposures(Create("PFCamera"), 2000, 6000), 65535);
        }

        [Fact]
        public void EtherCamera_NativeLibraryFramesFollowExposure()
        {
            var camera = Create("EtherCamera");
            AssertFollowsExposure(MeansAtExposures(camera, 1000, 3000), 16383);
            Assert.Equal(320, camera.baslerWidth);
            Assert.Equal(256, camera.baslerHeight);
        }

        /// <summary>ConnectDevice as the main window calls it: the loading form is shown on this thread and the
        /// awaited connect continues through this thread's message loop.</summary>
        static string ConnectDevice(BaseCamera camera)
        {
            var connect = camera.ConnectDevice();
            while (!connect.IsCompleted) System.Windows.Forms.Application.DoEvents();
            return connect.Result;
        }

        static BaseCamera SelectWithSettings(EnumDeviceType deviceType)
        {
            GlobalData.defaultSetting = new DefaultSetting();
            if (GlobalData.TranslateTool == null)
            {
                GlobalData.InitTranslateTool();
            }
            return Select(deviceType);
        }

        [Fact]
        public void DefaultSettings_ConnectDeviceOpensTheCameraOnly()
        {
            // FS1X (the default device type) without light control or motor: the one controller port is left alone on purpose.
            Assert.Equal(EnumDeviceType.FS1X, new DefaultSetting().deviceType);
            var camera = SelectWithSettings(EnumDeviceType.FS1X);
            Assert.Contains(GlobalData.defaultSetting.cameraType, new[] { EnumCameraType.MVCamera, EnumCameraType.Basler });
            Assert.Equal(string.Empty, ConnectDevice(camera));
            // A measurement connects again while the light is not connected: the open camera is opened again.
            Assert.Equal(string.Empty, ConnectDevice(camera));
            Assert.True(camera.IsCameraConnect);
            Assert.False(camera.lEDControl.IsConnected);
            Assert.False(ModbusHelper.IsConnected);
        }

        [Fact]
        public void Fs1xWithLightAndMotor_ConnectDeviceOpensAll()
        {
            var camera = SelectWithSettings(EnumDeviceType.FS1X);
            GlobalData.defaultSetting.ledControl = GlobalData.defaultSetting.EnableMotor = true;
            try
            {
                DeviceStandIns.With(DeviceStandIns.StmVar, DeviceStandIns.Port("led"),
                    () => Assert.Equal(string.Empty, ConnectDevice(camera)));
                Assert.True(camera.IsCameraConnect);
                Assert.True(camera.lEDControl.IsConnected);
                Assert.Equal(2, camera.lEDControl.Area.type);
                Assert.Equal(new byte[] { 1, 2 }, ModbusHelper.MotorList.ConvertAll(m => m.MotorAdress).ToArray());
            }
            finally
            {
                camera.lEDControl.DisconnectMotor();
                ModbusHelper.DisconnectMotor();
            }
        }

        [Fact]
        public void MotorEnabledButNoDriveAnswering_ConnectDeviceFailsEachTime()
        {
            var camera = SelectWithSettings(EnumDeviceType.FS1X);
            GlobalData.defaultSetting.EnableMotor = true;
            // The light-source controller's port: it is there, but no drive answers on it.
            DeviceStandIns.With(DeviceStandIns.MotorVar, DeviceStandIns.Port("led"), () =>
            {
                Assert.NotEqual(string.Empty, ConnectDevice(camera));
                Assert.NotEqual(string.Empty, ConnectDevice(camera));
            });
            Assert.False(ModbusHelper.IsConnected);
        }

        [Fact]
        public void Fs2xImagingUnit_ConnectDeviceParksTheSecondAxisAndOpensAll()
        {
            var camera = SelectWithSettings(EnumDeviceType.FS2X);
            GlobalData.defaultSetting.ledControl = GlobalData.defaultSetting.EnableMotor = true;
            try
            {
                DeviceStandIns.With(DeviceStandIns.StmVar, DeviceStandIns.Port("lens"),
                    () => Assert.Equal(string.Empty, ConnectDevice(camera)));
                Assert.True(camera.IsCameraConnect);
                Assert.True(camera.lEDControl.IsConnected);
                Assert.Equal(1, camera.lEDControl.ImageSpecArea.type);
                // After parking the second axis, the stage is connected again through the first motor's port.
                Assert.Equal(new byte[] { 1, 2 }, ModbusHelper.MotorList.ConvertAll(m => m.MotorAdress).ToArray());
            }
            finally
            {
                camera.lEDControl.DisconnectMotor();
                ModbusHelper.DisconnectMotor();
            }
        }
    }
}
