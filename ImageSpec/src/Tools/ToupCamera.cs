/*
 * Adapts a Toupcam device to the BaseCamera interface used by the rest of the program. OpenCamera
 * opens the first device found. SetCamera then configures it, starts pull mode with
 * OnEventCallback, applies the default exposure, frame rate and gain, and lets UpdateROI set and
 * cache the active frame size. From then on each image event pulls a frame, and StartGrab and
 * StopGrab only toggle whether that frame is passed to GrabedOneFrameData. Most methods return an
 * empty string on success and an error message on failure, so callers stop at the first message;
 * gain is exchanged with the device in hundredths and frame rate in tenths.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ImageSpec.Tools
{
    /// <summary>
    /// Most methods call through camera and so need OpenCamera to have succeeded first.
    /// </summary>
    public class ToupCamera : BaseCamera
    {
        /// <summary>
        /// Null until OpenCamera succeeds and null again after CloseCamera; IsCameraConnect reports
        /// exactly this.
        /// </summary>
        Toupcam camera;
        /// <summary>
        /// Holds the current ROI size once UpdateROI has run. They must match the ROI the device
        /// is actually using.
        /// </summary>
        int width;
        int height;
        bool isGrabed;
        /// <summary>
        /// Set by StartGrab and cleared by StopGrab; OnEventImage forwards frames only while it is
        /// true.
        /// </summary>
        bool isGrab;

        public ToupCamera(DefaultSetting defaultSetting)
            : base(defaultSetting)
        {

        }

        public override bool IsCameraConnect
        {
            get { return camera != null; }
        }

        public override String OpenCamera()
        {
            // Only the first enumerated device is opened, and its display name becomes
            // CameraSerialNumber.
            var tmpDeviceInfoArray = Toupcam.EnumV2();
            if (tmpDeviceInfoArray == null || tmpDeviceInfoArray.Length == 0)
            {
                return "No camera found";
            }

            camera = Toupcam.Open(tmpDeviceInfoArray[0].id);
            if (camera == null)
            {
                return "Camera open fail";
            }

            CameraSerialNumber = tmpDeviceInfoArray[0].displayname;
            // OnCameraOpened fires only after the handle and serial number are set; both failure
            // paths return before reaching it.
            OnCameraOpened(null, null);
            return String.Empty;
        }

        public override void CloseCamera()
        {
            // Base cleanup runs first. The device is then stopped before it is closed and
            // disposed, and the handle is cleared so IsCameraConnect turns false. OnCameraClosed
            // fires even if no camera was open.
            base.CloseCamera();

            if (camera != null)
            {
                camera.Stop();
                camera.Close();
                camera.Dispose();
                camera = null;
            }
            isGrabed = false;
            OnCameraClosed(null, null);
        }

        public override String StartGrab()
        {
            try
            {
                // Frames already flow once SetCamera has started pull mode. Grabbing only sets the
                // flag that lets OnEventImage pass them on, so no device call happens here.
                isGrab = true;
            }
            catch (Exception ex)
            {

                return ex.ToString();
            }

            deviceStatus = DeviceStatus.Running;
            OnGrabStarted(null, null);
            return String.Empty;
        }

        public override void StopGrab()
        {
            // Frames keep arriving and being pulled after this; they are simply no longer
            // forwarded.
            isGrab = false;
            deviceStatus = DeviceStatus.Stopped;
            OnGrabStoped(null, null);
        }

        public override String GetCameraProperty(CameraProperty cameraProperty)
        {
            String tmpResult;
            uint offsetX;
            uint offsetY;
            uint roiWidth;
            uint roiHeight;
            // Reads ROI, frame rate, exposure and gain in that order and returns the first error,
            // leaving cameraProperty untouched in that case.
            tmpResult = GetRoi(out offsetX, out offsetY, out roiWidth, out roiHeight);
            if (!string.IsNullOrEmpty(tmpResult))
            {
                return tmpResult;
            }

            float frameRate;
            tmpResult = GetFrameRate(out frameRate);
            if (!string.IsNullOrEmpty(tmpResult))
            {
                return tmpResult;
            }

            uint exposureTime;
            tmpResult = GetExposureTime(out exposureTime);
            if (!string.IsNullOrEmpty(tmpResult))
            {
                return tmpResult;
            }

            float gain;
            tmpResult = GetGain(out gain);
            if (!string.IsNullOrEmpty(tmpResult))
            {
                return tmpResult;
            }

            // ROI width is stored as both Width and ImageHeight, and ROI height as both Height and
            // WaveCount; ROIZoneOffset takes only the Y offset.
            cameraProperty.Width = cameraProperty.ImageHeight = (int)roiWidth;
            cameraProperty.Height = cameraProperty.WaveCount = (int)roiHeight;
            cameraProperty.ROIZoneOffset = (int)offsetY;
            cameraProperty.ROIZoneSize = (int)roiHeight;
            cameraProperty.Gain = gain;
            cameraProperty.ExposureAuto = AutoExposure.Off;
            cameraProperty.ExposureTime = (int)exposureTime;
            // The rate is rounded to a whole number, e.g. 29.6 becomes 30, after GetFrameRate has
            // already capped it by exposure.
            cameraProperty.AcquisitionFrameRate = (float)Math.Round(frameRate);
            cameraProperty.AcquisitionFrameRateEnable = false;
            // Format, bit depth and binning are reported as fixed values (Mono12, 12 bits and
            // 1×1), and the binning is also written back to defaultSetting.
            cameraProperty.PixelFormat = PixelFormatParameter.Mono12;
            bit = 12;
            cameraProperty.BinningHorizontal = BinningHorizontal.BinningHorizontal1;
            cameraProperty.BinningVertical = BinningVertical.BinningVertical1;
            defaultSetting.BinningVertical = 1;
            defaultSetting.BinningHorizontal = 1;
            // tmpResult is empty here, because every earlier failure has already returned.
            return tmpResult;
        }

        public override float GetFloatValue(string name)
        {
            // Accepts the same three names as SetFloatValue, but failures and unknown names throw
            // instead of returning a message.
            String result = string.Empty;
            if (name == "AcquisitionFrameRate")
            {
                float value;
                result = GetFrameRate(out value);
                if (!string.IsNullOrEmpty(result))
                {
                    throw new Exception(result);
                }

                return value;
            }
            else if (name == "ExposureTime")
            {
                uint value;
                result = GetExposureTime(out value);
                if (!string.IsNullOrEmpty(result))
                {
                    throw new Exception(result);
                }
                return (float)value;

            }
            else if (name == "Gain")
            {
                float value;
                result = GetGain(out value);
                if (!string.IsNullOrEmpty(result))
                {
                    throw new Exception(result);
                }

                return value;
            }
            throw new Exception(string.Format("GetFloatValue[{0}] Parameter not implemented", name));
        }

        public override String SetCamera()
        {
            // Sensor size goes into the width and height fields first; UpdateROI at the end
            // overwrites them with the active ROI. Each step returns its message on failure and
            // skips the rest, so a failure can leave the camera partly configured.
            String result = GetSize(out width, out height);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetAutoExposureEnable(false);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetRawMode();
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetBandWidth(100);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            result = SetPixelFormat(EnumPixelFormat.BIT_12);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            try
            {
                // Registers OnEventCallback for device events; an exception here is reported with
                // the same message as a false return.
                if (!camera.StartPullModeWithCallback(OnEventCallback))
                {
                    return "Fail to StartPullModeWithCallback";
                }
            }
            catch (Exception)
            {
                return "Fail to StartPullModeWithCallback";
            }

            // Defaults are cast before use: exposure to uint and frame rate to int, so 29.9 fps is
            // requested as 29.
            result = SetExposureTime((uint)defaultSetting.ExposureTime);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetFrameRate((int)defaultSetting.AcquisitionFrameRate);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetGain(defaultSetting.Gain);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            return UpdateROI();
        }

        public override String SetFloatValue(String name, float value)
        {
            // Unknown names return a message here rather than throwing, unlike GetFloatValue.
            if (name == "ExposureTime")
            {
                return SetExposureTime((uint)value);
            }
            else if (name == "AcquisitionFrameRate")
            {
                return SetFrameRate((int)value);
            }
            else if (name == "Gain")
            {
                return SetGain(value);
            }
            return string.Format("SetFloatValue[{0}] Parameter not implemented", name);
        }

        /// <summary>
        /// Pulls into a full-sensor buffer at two bytes per pixel, because the 12-bit raw samples
        /// arrive in 16-bit containers, then trims it to the frame size. For example, a 2048×100
        /// frame yields 409,600 bytes. The image is always pulled, even when isGrab is false, and
        /// a failed pull drops the frame.
        /// </summary>
        void OnEventImage()
        {
            int sensorWidth, sensorHeight;
            // If the sensor size can't be read, the event is dropped without any report.
            if (!string.IsNullOrEmpty(GetSize(out sensorWidth, out sensorHeight)))
            {
                return;
            }
            var tmpBuffer = new byte[sensorWidth * sensorHeight * 2];
            Toupcam.FrameInfoV3 frameInfo;
            if (!camera.PullImageV3(tmpBuffer, 0, 16, 0, out frameInfo))
            {
                return;
            }
            Array.Resize(ref tmpBuffer, (int)(frameInfo.width * frameInfo.height * 2));

            if (isGrab)
            {
                GrabedOneFrameData(tmpBuffer);
            }
        }

        void OnEventCallback(Toupcam.eEVENT eEVENT)
        {
            // Only image events are handled; every other event kind is ignored.
            if (eEVENT == Toupcam.eEVENT.EVENT_IMAGE)
            {
                OnEventImage();
            }
        }

        /// <summary>
        /// BIT_8 and BIT_12 carry their bit counts as values; the device codes differ and are
        /// mapped separately in GetPixelFormat and SetPixelFormat.
        /// </summary>
        public enum EnumPixelFormat
        {
            BIT_8 = 8,
            BIT_12 = 12,
            UNDEFINED = 0
        }

        public Toupcam.DeviceV2[] EnumDevices()
        {
            return Toupcam.EnumV2();
        }

        public String UpdateROI()
        {
            var result = string.Empty;
            uint width, height;
            int size_width, size_height;
            // With ROI zones on, the current X offset and width are kept, and only the Y offset
            // and height come from defaultSetting; otherwise the ROI is reset to the whole sensor.
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                // Height and offset are set together, so only the final ROI must fit within the
                // sensor.
                uint roiOffsetX, roiOffsetY;
                result = GetRoi(out roiOffsetX, out roiOffsetY, out width, out height);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                result = SetRoi(roiOffsetX, (uint)defaultSetting.ROIZoneOffset, width, (uint)defaultSetting.ROIZoneSize);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            else
            {
                result = GetSize(out size_width, out size_height);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                result = SetRoi(0, 0, (uint)size_width, (uint)size_height);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }

            uint offsetX, offsetY;
            // The ROI is read back after being set, and this reading fills width, height,
            // baslerWidth, baslerHeight and pixelCount; a 2048×100 ROI, for example, gives a
            // pixelCount of 204,800.
            result = GetRoi(out offsetX, out offsetY, out width, out height);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // The locals width and height shadow the fields, hence the this. prefix.
            this.width = (int)width;
            this.height = (int)height;
            this.baslerWidth = (int)width;
            this.baslerHeight = (int)height;
            pixelCount = baslerWidth * baslerHeight;

            return result;
        }

        public String GetSize(out int width, out int height)
        {
            if (!camera.get_Size(out width, out height))
            {
                return "Get size fail";
            }
            return string.Empty;
        }

        public String GetRoi(out uint offsetX, out uint offsetY, out uint width, out uint height)
        {
            if (!camera.get_Roi(out offsetX, out offsetY, out width, out height))
            {
                return "Get roi fail";
            }

            return string.Empty;
        }

        public String SetRoi(uint offsetX, uint offsetY, uint roiWidth, uint roiHeight)
        {
            String result;
            int size_width, size_height;
            result = GetSize(out size_width, out size_height);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // All four values must be even and the rectangle must fit the sensor. The checks run
            // in this order and return the first failure before anything reaches the device.
            if (roiWidth % 2 != 0)
            {
                return "roiWdith must even";
            }

            if (roiHeight % 2 != 0)
            {
                return "roiHeight must even";
            }

            if (offsetX % 2 != 0)
            {
                return "offsetX must even";
            }

            if (offsetY % 2 != 0)
            {
                return "offsetY must even";
            }

            if (offsetX + roiWidth > size_width)
            {
                result = string.Format("offsetX[{0}] + rorWidth[{1}] <= width[{2}]", offsetX, roiWidth, size_width);
                return result;
            }

            // The message states the condition that was broken. For example, offsetY 1000 with
            // height 100 on a 1080-row sensor fails with offsetY[1000] + roiHeight[100] <=
            // height[1080].
            if (offsetY + roiHeight > size_height)
            {
                result = string.Format("offsetY[{0}] + roiHeight[{1}] <= height[{2}]", offsetY, roiHeight, size_height);
                return result;
            }

            if (!camera.put_Roi(offsetX, offsetY, roiWidth, roiHeight))
            {
                return "Set roi fail";
            }

            return string.Empty;
        }

        public String SetROIOffsetY(int offsetY)
        {
            String result;
            uint offsetX, offsetY_tmp, width, height;
            // Reads the current ROI and changes only the Y offset, so SetRoi's checks apply to the
            // new offset combined with the unchanged width, X offset and height.
            result = GetRoi(out offsetX, out offsetY_tmp, out width, out height);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetRoi(offsetX, (uint)offsetY, width, height);

            return result;
        }

        public String SetROIHeight(int height)
        {
            String result;
            uint offsetX, offsetY, width, height_tmp;
            // Same pattern as SetROIOffsetY, changing only the height.
            result = GetRoi(out offsetX, out offsetY, out width, out height_tmp);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = SetRoi(offsetX, offsetY, width, (uint)height);

            return result;
        }

        public String GetPixelFormat(out EnumPixelFormat pixelFormat)
        {
            int tmpValue;
            // Reads OPTION_PIXEL_FORMAT, not the OPTION_BITDEPTH that SetPixelFormat writes.
            // Device value 0 maps to BIT_8 and 2 maps to BIT_12; any other value gives UNDEFINED
            // while still returning success.
            if (!camera.get_Option(Toupcam.eOPTION.OPTION_PIXEL_FORMAT, out tmpValue))
            {
                pixelFormat = EnumPixelFormat.UNDEFINED;
                return "Get pixelFormat fail";
            }

            if (tmpValue == 0)
            {
                pixelFormat = EnumPixelFormat.BIT_8;
            }
            else if (tmpValue == 2)
            {
                pixelFormat = EnumPixelFormat.BIT_12;
            }
            else
            {
                pixelFormat = EnumPixelFormat.UNDEFINED;
            }
            return string.Empty;
        }

        public String SetPixelFormat(EnumPixelFormat pixelFormat)
        {
            int tmpValue = 0;
            // BIT_8 is written as 0 and BIT_12 as 1; UNDEFINED is refused without touching the
            // device.
            if (pixelFormat == EnumPixelFormat.BIT_8)
            {
                tmpValue = 0;
            }
            else if (pixelFormat == EnumPixelFormat.BIT_12)
            {
                tmpValue = 1;
            }
            else
            {
                var tmpResult = string.Format("Not support {0}", pixelFormat);
                return tmpResult;
            }

            if (!camera.put_Option(Toupcam.eOPTION.OPTION_BITDEPTH, tmpValue))
            {
                return "Fail to put OPTION_BITDEPTH";
            }

            return string.Empty;
        }

        public String GetExposureTimeRange(out uint max, out uint min)
        {
            // The default exposure the device reports is discarded.
            uint def;
            if (!camera.get_ExpTimeRange(out max, out min, out def))
            {
                return "Get exposureTimeRange fail";
            }
            return string.Empty;
        }

        public String GetExposureTime(out uint exposureTime)
        {
            if (!camera.get_ExpoTime(out exposureTime))
            {
                return "Get exposureTime fail";
            }

            return string.Empty;
        }

        public String SetExposureTime(uint value)
        {
            String result;
            uint min_exposure, max_exposure;
            result = GetExposureTimeRange(out min_exposure, out max_exposure);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // The upper bound is capped at 1,000,000 before clamping, so a request of 2,000,000 is
            // brought down to 1,000,000 unless the lower bound exceeds that.
            max_exposure = Math.Min(max_exposure, 1000000);
            var tmpValue = Math.Max(min_exposure, Math.Min(value, max_exposure));
            if (!camera.put_ExpoTime(tmpValue))
            {
                return "Set exposure fail";
            }

            return string.Empty;
        }

        public String GetGainRange(out ushort min, out ushort max, out ushort def)
        {
            if (!camera.get_ExpoAGainRange(out min, out max, out def))
            {
                return "Get gain range fail";
            }

            return string.Empty;
        }

        public String GetGain(out float value)
        {
            ushort uint16Value;
            if (!camera.get_ExpoAGain(out uint16Value))
            {
                value = default(float);
                return "Get gain fail";
            }

            // The device reports gain in hundredths: 150 becomes 1.5.
            value = uint16Value / 100f;
            return string.Empty;
        }

        public String SetGain(float value)
        {
            ushort min, max, def;
            GetGainRange(out min, out max, out def);
            // Scaling to hundredths truncates, e.g. 1.567 becomes 156, and the result is clamped
            // into the device's gain range.
            var uint16_value = (ushort)(value * 100);
            uint16_value = Math.Max(min, Math.Min(max, uint16_value));
            if (!camera.put_ExpoAGain(uint16_value))
            {
                return "Set gain fail";
            }

            return string.Empty;
        }

        public String GetAutoExposureEnable(out bool value)
        {
            if (!camera.get_AutoExpoEnable(out value))
            {
                return "Get autoExposureEnable fail";
            }

            return string.Empty;
        }

        public String SetAutoExposureEnable(bool enable)
        {
            if (!camera.put_AutoExpoEnable(enable))
            {
                return "Set autoExposureEnable fail";
            }

            return String.Empty;
        }

        public String GetFrameRate(out float rate)
        {
            int tmpValue;
            if (!camera.get_Option(Toupcam.eOPTION.OPTION_PRECISE_FRAMERATE, out tmpValue))
            {
                rate = 0;
                return "Get frameRate fail";
            }

            // The device reports tenths of a frame per second: 305 becomes 30.5.
            rate = tmpValue / 10f;

            var result = string.Empty;
            uint exposureTime;
            result = GetExposureTime(out exposureTime);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // The code treats exposure as microseconds, so 1,000,000 / exposure is the fastest
            // rate the exposure allows; 20,000, for example, caps the rate at 50. An exposure of 0
            // gives float infinity, which leaves the device rate unchanged.
            var newFrameRate = 1000 * 1000 * 1f / exposureTime;
            rate = Math.Min(rate, newFrameRate);
            return string.Empty;
        }

        public String SetFrameRate(int rate)
        {
            var result = string.Empty;
            float maxRate;
            result = GetMaxFrameRate(out maxRate);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // Math.Min mixes int and float, so the clamp is done in float and the int cast then
            // truncates. For example, 60 with a maximum of 45.5 becomes 45 and is sent as 450
            // tenths; requests below 1 become 1.
            var newValue = (int)Math.Max(1, Math.Min(rate, maxRate));
            if (!camera.put_Option(Toupcam.eOPTION.OPTION_PRECISE_FRAMERATE, newValue * 10))
            {
                return "Fail to put OPTION_FRAMERATE";
            }

            return string.Empty;
        }


        public String GetMaxFrameRate(out float rate)
        {
            int tmpValue;
            if (!camera.get_Option(Toupcam.eOPTION.OPTION_MAX_PRECISE_FRAMERATE, out tmpValue))
            {
                rate = 0;
                return "Fail to get OPTION_MAX_PRECISE_FRAMERATE";
            }

            // Tenths again: 455 becomes 45.5.
            rate = tmpValue / 10f;
            return string.Empty;
        }

        public String GetMinFrameRate(out float rate)
        {
            int tmpValue;
            if (!camera.get_Option(Toupcam.eOPTION.OPTION_MIN_PRECISE_FRAMERATE, out tmpValue))
            {
                rate = 0;
                return "Fail to get OPTION_MIN_PRECISE_FRAMERATE";
            }

            // Same tenths scaling as GetMaxFrameRate.
            rate = tmpValue / 10f;
            return string.Empty;
        }

        String SetBandWidth(int value)
        {
            // SetCamera passes 100 here.
            if (!camera.put_Option(Toupcam.eOPTION.OPTION_BANDWIDTH, value))
            {
                return "Fail to put OPTION_BANDWIDTH";
            }

            return string.Empty;
        }

        String SetRawMode()
        {
            // Switches the device to raw output; SetCamera does this before setting the bit depth.
            if (!camera.put_Option(Toupcam.eOPTION.OPTION_RAW, 1))
            {
                return "Fail to put OPTION_RAW";
            }

            return string.Empty;
        }
    }
}
