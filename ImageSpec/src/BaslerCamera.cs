/*
 * Drives a Basler camera through the pylon .NET API and exposes it through the BaseCamera
 * contract. OpenCamera creates and opens the device, attaches the connection and grab event
 * handlers and records the serial number. SetCamera then pushes binning, pixel format, trigger,
 * gain, exposure, frame rate and ROI zone values from the shared defaultSetting, and caches the
 * resulting image size. StartGrab starts continuous acquisition, and each delivered frame is
 * copied in OnImageGrabbed and handed to GrabedOneFrameData. Most methods report failure as a
 * message string, with an empty string meaning success.
 */
using Basler.Pylon;
using LorvaTix.Globalization;
using LorvaTix.Tools;
using LorvaTix.Popups;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ImageSpec
{
    public class BaslerCamera : BaseCamera
    {
        #region Constructors

        public BaslerCamera(DefaultSetting _defaultSetting) : base(_defaultSetting)
        {
        }

        #endregion Constructors

        #region Fields
        /// <summary>
        /// Null until OpenCamera succeeds and again after CloseCamera; IsCameraConnect, SetCamera,
        /// GetCameraProperty and SetFloatValue test it before touching the device.
        /// </summary>
        public Camera camera;

        #endregion Fields

        #region Properties
        public override bool IsCameraConnect
        {
            get
            {
                // The null check comes first because CloseCamera clears the field, and IsOpen
                // cannot be read on a missing object.
                if (camera == null)
                    return false;
                return camera.IsOpen;
            }
        }

        #endregion Properties

        #region Methods


        public override string StartGrab()
        {
            try
            {
                // AcquisitionMode is written only when its current value differs from Continuous.
                if (camera.Parameters[PLCamera.AcquisitionMode].GetValue() != PLCamera.AcquisitionMode.Continuous)
                {
                    camera.Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
                }
                // OneByOne delivers frames in acquisition order. ProvidedByStreamGrabber makes
                // pylon run the retrieve loop on its own thread, so OnImageGrabbed executes there
                // and not on the UI thread.
                camera.StreamGrabber.Start(GrabStrategy.OneByOne, GrabLoop.ProvidedByStreamGrabber);
                // deviceStatus changes only after Start returns without throwing; on an exception
                // the message is logged and returned instead.
                deviceStatus = DeviceStatus.Running;
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        public override void StopGrab()
        {
            try
            {
                // A missing camera is tolerated, and exceptions are logged but not reported to the
                // caller.
                if (camera != null)
                {
                    camera.StreamGrabber.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
            }
        }

        public override string OpenCamera()
        {
            try
            {
                // Reopening closes and disposes the previous instance before a new Camera replaces
                // the field.
                if (camera != null)
                    CloseCamera();
                // The parameterless constructor binds to the first camera device pylon finds.
                camera = new Camera();
                // Handlers run in subscription order when CameraOpened fires, so the
                // continuous-acquisition configuration is applied before OnCameraOpened.
                camera.CameraOpened += Configuration.AcquireContinuous;
                camera.ConnectionLost += OnConnectionLost;
                camera.CameraOpened += OnCameraOpened;
                camera.CameraClosed += OnCameraClosed;
                camera.StreamGrabber.GrabStarted += OnGrabStarted;
                camera.StreamGrabber.ImageGrabbed += OnImageGrabbed;
                camera.StreamGrabber.GrabStopped += OnGrabStoped;
                // Open raises CameraOpened, so every handler has to be attached before this call.
                camera.Open();
                CameraSerialNumber = camera.CameraInfo[CameraInfoKey.SerialNumber];
                return base.OpenCamera();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public override string SetCamera()
        {
            if (camera == null)
                return string.Empty;

            // An empty or null binning mode falls back to "Sum".
            if (string.IsNullOrEmpty(defaultSetting.BinningHorizontalMode))
            {
                camera.Parameters[PLCamera.BinningHorizontalMode].SetValue("Sum");
            }
            else
            {
                // The first letter is upper-cased to match the enumeration entries the camera
                // accepts, and the result is written back into defaultSetting. For example,
                // "average" becomes "Average".
                defaultSetting.BinningHorizontalMode = defaultSetting.BinningHorizontalMode.Substring(0, 1).ToUpper() + defaultSetting.BinningHorizontalMode.Substring(1);
                camera.Parameters[PLCamera.BinningHorizontalMode].SetValue(defaultSetting.BinningHorizontalMode);
            }

            if (string.IsNullOrEmpty(defaultSetting.BinningVerticalMode))
            {
                camera.Parameters[PLCamera.BinningVerticalMode].SetValue("Sum");
            }
            else
            {
                defaultSetting.BinningVerticalMode = defaultSetting.BinningVerticalMode.Substring(0, 1).ToUpper() + defaultSetting.BinningVerticalMode.Substring(1);
                camera.Parameters[PLCamera.BinningVerticalMode].SetValue(defaultSetting.BinningVerticalMode);
            }

            // Set to 12 to match the Mono12 pixel format requested below.
            this.bit = 12;
            // Binning uses SetValue, which throws when the camera rejects the value, and SetCamera
            // has no catch, so the exception reaches the caller. The TrySetValue calls below skip
            // a rejected value without an exception.
            camera.Parameters[PLCamera.BinningHorizontal].SetValue((long)defaultSetting.BinningHorizontal);
            camera.Parameters[PLCamera.BinningVertical].SetValue((long)defaultSetting.BinningVertical);
            camera.Parameters[PLCamera.PixelFormat].TrySetValue(PLCamera.PixelFormat.Mono12);
            // With TriggerMode Off the camera runs free at its frame rate; the Software trigger
            // source only matters once trigger mode is switched on.
            camera.Parameters[PLCamera.TriggerMode].TrySetValue("Off");
            camera.Parameters[PLCamera.TriggerSource].TrySetValue("Software");
            // AcquisitionFrameRate limits the rate only while this enable flag is true.
            camera.Parameters[PLCamera.AcquisitionFrameRateEnable].TrySetValue(true);
            camera.Parameters[PLCamera.Gain].TrySetValue((double)defaultSetting.Gain);
            // An exposure of zero or less leaves the camera's current exposure unchanged.
            if (defaultSetting.ExposureTime > 0)
            {
                camera.Parameters[PLCamera.ExposureTime].TrySetValue((double)defaultSetting.ExposureTime);
            }
            // The frame rate is written only when it is strictly above the camera minimum. For
            // example, with a minimum of 1.0 a setting of 0 or 1.0 keeps the current rate.
            double frameRateMin = camera.Parameters[PLCamera.AcquisitionFrameRate].GetMinimum();
            if (defaultSetting.AcquisitionFrameRate > frameRateMin)
            {
                camera.Parameters[PLCamera.AcquisitionFrameRate].TrySetValue(defaultSetting.AcquisitionFrameRate);
            }
            
            // The enum member name is sent as the entry string, so ROIZoneMode names must match
            // the camera's entries.
            string zoneMode = defaultSetting.ROIZoneMode.ToString();
            camera.Parameters[PLCamera.ROIZoneMode].TrySetValue(zoneMode);
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                camera.Parameters[PLCamera.ROIZoneOffset].TrySetValue((long)defaultSetting.ROIZoneOffset);
                long zoneSizeMin = camera.Parameters[PLCamera.ROIZoneSize].GetMinimum();
                long zoneSizeMax = camera.Parameters[PLCamera.ROIZoneSize].GetMaximum();
                long zoneSize = defaultSetting.ROIZoneSize;
                // Clamps the requested size into the camera's range: with a range of 1 to 100, a
                // request of 150 becomes 100. The clamped value is stored back so defaultSetting
                // matches the device.
                zoneSize = (zoneSize < zoneSizeMin ? zoneSizeMin : (zoneSize > zoneSizeMax ? zoneSizeMax : zoneSize));
                camera.Parameters[PLCamera.ROIZoneSize].TrySetValue(zoneSize);
                defaultSetting.ROIZoneSize = (int)zoneSize;
            }
            else
            {
                // With the zone off, both offsets are reset to 0.
                camera.Parameters[PLCamera.OffsetX].TrySetValue(0L);
                camera.Parameters[PLCamera.OffsetY].TrySetValue(0L);
            }

            // Read last because binning and ROI settings change the image dimensions. For example,
            // 1920 by 1200 gives a pixelCount of 2304000.
            baslerWidth = (int)camera.Parameters[PLCamera.Width].GetValue();
            baslerHeight = (int)camera.Parameters[PLCamera.Height].GetValue();
            pixelCount = baslerWidth * baslerHeight;
            return string.Empty;
        }

        public override void CloseCamera()
        {
            // The base class is closed first. The device is then closed before it is disposed, and
            // the field is nulled so IsCameraConnect reports false and OpenCamera skips a second
            // close.
            base.CloseCamera();
            if (this.camera != null)
            {
                this.camera.Close();
                this.camera.Dispose();
                this.camera = null;
            }
        }

        private void OnImageGrabbed(object sender, ImageGrabbedEventArgs e)
        {
            // Runs on the grabber thread; a missing or invalid grab result is dropped silently.
            IGrabResult grabResult = e?.GrabResult;
            if (grabResult == null || !grabResult.IsValid)
            {
                return;
            }
            byte[] destBuf = new byte[grabResult.PayloadSize];
            if (destBuf.Length == 0)
                return;
            // The frame is copied into a managed array because the grab result's buffer belongs to
            // pylon and is reused once the handler returns.
            Marshal.Copy(grabResult.PixelDataPointer, destBuf, 0, (int)grabResult.PayloadSize);

            GrabedOneFrameData(destBuf);
        }

        public override string GetCameraProperty(CameraProperty cameraProperty)
        {
            if (camera == null)
                return string.Empty;
            IParameterCollection parameter = camera.Parameters;
            int width = (int)parameter[PLCamera.Width].GetValue();
            int height = (int)parameter[PLCamera.Height].GetValue();
            // The sensor width is stored as both Width and ImageHeight, and the sensor height as
            // both Height and WaveCount.
            cameraProperty.Width = cameraProperty.ImageHeight = width;
            cameraProperty.Height = cameraProperty.WaveCount = height;

            cameraProperty.Gain = (float)parameter[PLCamera.Gain].GetValue();
            cameraProperty.ExposureTime = (int)parameter[PLCamera.ExposureTime].GetValue();
            // Reports ResultingFrameRate, the rate actually achieved, rounded to two decimals:
            // 49.996 becomes 50.
            cameraProperty.AcquisitionFrameRate = Math.Round(parameter[PLCamera.ResultingFrameRate].GetValue(), 2);

            int binHor = (int)parameter[PLCamera.BinningHorizontal].GetValue();
            int binVer = (int)parameter[PLCamera.BinningVertical].GetValue();
            // The binning factor is cast straight to the enum, so enum values must equal the
            // factors, with 2 mapping to the member valued 2.
            cameraProperty.BinningHorizontal = (BinningHorizontal)binHor;
            cameraProperty.BinningVertical = (BinningVertical)binVer;
            cameraProperty.AcquisitionFrameRateEnable = parameter[PLCamera.AcquisitionFrameRateEnable].GetValue();

            string valueHor = parameter[PLCamera.BinningHorizontalMode].GetValue();
            // Enum.Parse throws ArgumentException when the camera returns a name with no matching
            // member, and the exception propagates to the caller.
            cameraProperty.BinningHorizontalMode = (BinningMode)Enum.Parse(typeof(BinningMode), valueHor);

            string valueVer = parameter[PLCamera.BinningVerticalMode].GetValue();
            cameraProperty.BinningVerticalMode = (BinningMode)Enum.Parse(typeof(BinningMode), valueVer);

            string triggervalue = parameter[PLCamera.TriggerMode].GetValue();
            cameraProperty.TriggerMode = (TriggerMode)Enum.Parse(typeof(TriggerMode), triggervalue);

            string triggerSource = parameter[PLCamera.TriggerSource].GetValue();
            cameraProperty.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), triggerSource);

            string exposureAutoValue = parameter[PLCamera.ExposureAuto].GetValue();
            cameraProperty.ExposureAuto = (AutoExposure)Enum.Parse(typeof(AutoExposure), exposureAutoValue);

            string pixelFormat = parameter[PLCamera.PixelFormat].GetValue();
            cameraProperty.PixelFormat = (PixelFormatParameter)Enum.Parse(typeof(PixelFormatParameter), pixelFormat);

            string gainAutoValue = parameter[PLCamera.GainAuto].GetValue();
            cameraProperty.GainAuto = (GainAuto)Enum.Parse(typeof(GainAuto), gainAutoValue);

            string roiZoneModeValue = parameter[PLCamera.ROIZoneMode].GetValue();
            cameraProperty.ROIZoneMode = (ROIZoneMode)Enum.Parse(typeof(ROIZoneMode), roiZoneModeValue);

            return string.Empty;
        }

        public override string SetFloatValue(string name, float value)
        {
            try
            {
                if (camera == null)
                    return string.Empty;
                // TrySetValue returns false when the value is not accepted, which yields "Set
                // <name> Fail!". Exceptions such as an unknown parameter name return their message
                // instead.
                if (!camera.Parameters[new FloatName(name)].TrySetValue(value))
                {
                    return "Set " + name + " Fail!";
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public override float GetFloatValue(string name)
        {
            // A request for AcquisitionFrameRate is answered with ResultingFrameRate, the rate the
            // camera actually reaches.
            if (name == "AcquisitionFrameRate")
            {
                return (float)camera.Parameters[new FloatName("ResultingFrameRate")].GetValue();
            }
            return (float)camera.Parameters[new FloatName(name)].GetValue();
        }

        public string SetROI(int roiSize, int offset)
        {
            return string.Empty;
        }


        #endregion Methods
    }
}
