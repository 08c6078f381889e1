/*
 * Drives an Ethernet camera through a native DLL: it finds and connects the camera, configures it
 * from a DefaultSetting, and streams frames to the base class as 2-byte-per-pixel buffers.
 * OpenCamera enumerates devices and connects to the last one found, keeping the handle in
 * _deviceId, which every later DLL call passes; -1 means not connected. SetCamera writes format,
 * exposure, trigger mode, frame rate and gain, then calls UpdateROI, which sets the sensor window
 * and records its size in the base class. StartGrab registers FrameChangedCallback and starts
 * capture, and bit, set whenever the format is written or read, decides how each frame buffer is
 * unpacked. A second class, DllInvoke, loads a library by path and wraps its exported functions as
 * delegates.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace ImageSpec.Tools
{
    /// <summary>
    /// Camera built on BaseCamera; besides calling its open, close and event methods, it writes the
    /// inherited fields bit, baslerWidth, baslerHeight, pixelCount and deviceStatus, and reads and
    /// updates defaultSetting.
    /// </summary>
    internal class EtherCamera : BaseCamera
    {
        //-----ether camera function-----
        #region function declaration
        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool EnumerateDevices(ref int iDevNum, out IntPtr deviceInfo, out IntPtr interfaceInfo);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool connectCamera(ref DeviceInfo deviceInfo, out int deviceId);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool disconnectCamera(int deviceId);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool startCameraCapture(int deviceId);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool stopCameraCapture(int deviceId);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setExposureMode(int deviceId, bool auto);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getExposureMode(int deviceId, ref bool auto);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setExposureTime(int deviceId, uint time);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getExposureTime(int deviceId, ref uint time);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setGainMode(int deviceId, bool auto);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getGainMode(int deviceId, ref bool auto);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setGainValue(int deviceId, char mode);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getGainValue(int deviceId, ref char mode);

        /// <summary>
        /// Signature the DLL calls for every frame: a pointer to the pixel data, its width and
        /// height, a type value and the context pointer given when the hook was set.
        /// </summary>
        private delegate void FrameChanged(IntPtr buffer, int w, int h, int t, IntPtr index);

        /// <summary>
        /// The delegate is passed as a plain Delegate and marshalled to a native function pointer;
        /// the caller must keep it referenced for as long as capture can call it.
        /// </summary>
        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setCameraFrameChangedHook(int deviceId, Delegate fn, IntPtr p);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setFrameFrequency(int deviceId, UInt32 frameRate);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getFrameFrequency(int deviceId, ref UInt32 frameRate);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getMaxResolution(int deviceId, ref UInt32 maxWidth, ref UInt32 maxHeight);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setROIZoonSize(int deviceId, ushort width, ushort height);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getROIZoonSize(int deviceId, ref ushort width, ref ushort height);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setROIZoonOffset(int deviceId, ushort offsetX, ushort offsetY);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getROIZoonOffset(int deviceId, ref ushort offsetX, ref ushort offsetY);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setImageFormat(int deviceId, char imageFormat);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getImageFormat(int deviceId, ref char imageFormat);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool setTriggerMode(int deviceId, char mode);

        [DllImport("EtherCamera.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool getTriggerMode(int deviceId, ref char mode);

        #endregion
        //---ether camera commmon----
        private DeviceInfo[] _deviceInfos;

        /// <summary>
        /// Passed by reference to EnumerateDevices, which writes the number of devices into it;
        /// OpenCamera then uses it both as the array length and, minus one, as the index of the
        /// device it connects to.
        /// </summary>
        private int _currentIndex;
        /// <summary>
        /// Full sensor width in pixels; UpdateROI always sets the window to this width.
        /// </summary>
        private const int ImagePixelX = 320;  //px,wave=320
        /// <summary>
        /// Full sensor height in pixels and the upper limit for ROIZoneSize and for ROIZoneSize
        /// plus ROIZoneOffset.
        /// </summary>
        private const int ImagePixelY = 256;  //py
        /// <summary>
        /// Device handle returned by connectCamera; -1 means no camera is connected, and
        /// CloseCamera resets it to -1.
        /// </summary>
        private int _deviceId = -1;
        /// <summary>
        /// Static so the callback delegate stays reachable and is not garbage-collected while
        /// native code still holds its function pointer.
        /// </summary>
        private static FrameChanged _frameChanged;

        public EtherCamera(DefaultSetting _defaultSetting)
            : base(_defaultSetting)
        {

        }


        //是否连接相机
        public override bool IsCameraConnect
        {
            // Uses a live ROI size query as a connection test, so a camera that stops answering
            // reads as disconnected even while _deviceId still holds a handle.
            get
            {
                ushort width = 0, height = 0;
                return (_deviceId != -1) && (getROIZoonSize(_deviceId, ref width, ref height));
            }

        }

        //打开相机
        public override string OpenCamera()
        {
            try
            {
                // Reopening first closes any existing connection so a second OpenCamera does not
                // leave the old handle connected.
                if (_deviceId > -1)
                {
                    CloseCamera();
                }
                int infoSize = Marshal.SizeOf(typeof(DeviceInfo));
                int intfInfoSize = Marshal.SizeOf(typeof(InterfaceInfo));
                IntPtr devInfoPtr, intfInfoPtr;

                // On success the DLL returns two contiguous native arrays, one DeviceInfo and one
                // InterfaceInfo per device, and writes the device count into _currentIndex.
                if (!EnumerateDevices(ref _currentIndex, out devInfoPtr, out intfInfoPtr))
                {
                    throw new Exception("EnumerateDevices fail");
                }
                _deviceInfos = new DeviceInfo[_currentIndex];
                var interfaceInfos = new InterfaceInfo[_currentIndex];
                for (var i = 0; i < _currentIndex; i++)
                {
                    // Walks the native array by byte offset: the element at index i starts at base
                    // + i * Marshal.SizeOf(DeviceInfo), and each one is copied into a managed
                    // struct.
                    var pDevInfo = new IntPtr((long)devInfoPtr + infoSize * i); // 每次增加一个DeviceInfo的长度
                    var pIntfInfo = new IntPtr((long)intfInfoPtr + intfInfoSize * i);
                    _deviceInfos[i] = (DeviceInfo)Marshal.PtrToStructure(pDevInfo, typeof(DeviceInfo));
                    interfaceInfos[i] = (InterfaceInfo)Marshal.PtrToStructure(pIntfInfo, typeof(InterfaceInfo));
                }

                // Connects to the last enumerated device. With a count of 0 the index is -1, the
                // array access throws, and the catch returns that exception's message instead of
                // connecting.
                if (!connectCamera(ref _deviceInfos[_currentIndex - 1], out _deviceId))
                {
                    throw new Exception("connectCamera fail");
                }
                // The serial number is a char array with trailing nulls; those are trimmed before
                // it is stored.
                CameraSerialNumber = new string(_deviceInfos[_currentIndex - 1].serialNumber).Trim('\0');

                OnCameraOpened(null, null);
                return base.OpenCamera();
            }
            catch (Exception e)
            {
                // Failures are reported as the returned message rather than thrown;
                // base.OpenCamera's return value is passed through on success.
                return e.Message;
            }
        }

        public override void CloseCamera()
        {
            try
            {
                // The base class is closed before the DLL disconnect; any exception is shown in a
                // message box rather than propagated, and in that case _deviceId keeps its old
                // value.
                base.CloseCamera();
                disconnectCamera(_deviceId);
                _deviceId = -1;
                OnCameraClosed(null, null);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reads every setting from the device in a fixed order and returns the first failure's
        /// text without filling cameraProperty; only when all eight reads succeed are the values
        /// copied in and an empty string returned.
        /// </summary>
        public override string GetCameraProperty(CameraProperty cameraProperty)
        {
            ushort _roiZoonWidth = 0, _roiZoonHeight = 0;
            ushort _roiZoonOffsetX = 0, _roiZoonOffsetY = 0;
            UInt32 _exposureTimeSlected = 0;
            UInt32 _frameRateSlected = 0;
            char imageFormat = '\u0003';
            bool _exposureMode = false;
            char _triggerMode = '\0';
            char _gainMode = '\0';

            if (!getROIZoonSize(_deviceId, ref _roiZoonWidth, ref _roiZoonHeight))
            {
                return "getMaxResolution fail";
            }
            if (!getROIZoonOffset(_deviceId, ref _roiZoonOffsetX, ref _roiZoonOffsetY))
            {
                return "getROIZoonOffset fail";
            }
            if (!getExposureMode(_deviceId, ref _exposureMode))
            {
                return "getExposureMode fail";
            }
            if (!getExposureTime(_deviceId, ref _exposureTimeSlected))
            {
                return "getExposureTime fail";
            }
            if (!getFrameFrequency(_deviceId, ref _frameRateSlected))
            {
                return "getFrameFrequency fail";
            }
            if (!getImageFormat(_deviceId, ref imageFormat))
            {
                return "getImageFormat fail";
            }
            if (!getTriggerMode(_deviceId, ref _triggerMode))
            {
                return "getTriggerMode fail";
            }
            if (!getGainValue(_deviceId, ref _gainMode))
            {
                return "getGainValue fail";
            }

            // The ROI width is written both to Width and to ImageHeight, and the ROI height
            // becomes the number of bands in the wave settings, e.g. a 320 x 64 window gives 64
            // bands.
            cameraProperty.Width = cameraProperty.ImageHeight = _roiZoonWidth;
            cameraProperty.Height = _roiZoonHeight;
            defaultSetting.userWaveInfo.bands = _roiZoonHeight;
            // Only the vertical offset is kept, since UpdateROI always places the window at X
            // offset 0.
            cameraProperty.ROIZoneOffset = _roiZoonOffsetY;
            cameraProperty.Gain = 0;

            cameraProperty.ExposureAuto = _exposureMode ? AutoExposure.Continuous : AutoExposure.Off;
            cameraProperty.ExposureTime = (int)_exposureTimeSlected;
            cameraProperty.AcquisitionFrameRate = _frameRateSlected;
            // Trigger mode 0 means free-running at the set frame rate, which is why it maps to
            // AcquisitionFrameRateEnable being true.
            cameraProperty.AcquisitionFrameRateEnable = _triggerMode == '\0';
            // Format code 1 is reported as Mono12 but sets bit to 14, the value
            // FrameChangedCallback tests; any other code means Mono8 and bit 8.
            cameraProperty.PixelFormat = imageFormat == 1 ? PixelFormatParameter.Mono12 : PixelFormatParameter.Mono8;
            bit = imageFormat == 1 ? 14 : 8;//此处专门用于存储图像的标识位
            cameraProperty.BinningHorizontal = BinningHorizontal.BinningHorizontal1;
            cameraProperty.BinningVertical = BinningVertical.BinningVertical1;
            defaultSetting.BinningVertical = 1;
            defaultSetting.BinningHorizontal = 1;
            // Gain code 1 maps to Gain.Low and every other code to Gain.Hight.
            cameraProperty.GainEther = _gainMode == 1 ? Gain.Low : Gain.Hight;

            return string.Empty;
        }

        public override float GetFloatValue(string name)
        {
            // Only two names are handled, both returned as whole numbers converted to float; a
            // failed read or any other name throws instead of returning an error string.
            if (name.Equals("AcquisitionFrameRate"))
            {
                UInt32 fps = 0;
                string error = GetAcquisitionFrameRate(ref fps);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
                return fps;
            }
            else if (name.Equals("ExposureTime"))
            {
                UInt32 time = 0;
                string error = GetExposureTime(ref time);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
                return time;
            }

            throw new Exception("GetFloatValue[" + name + "] Parameter not implemented");
        }

        public override string SetCamera()
        {
            // Without a connection the method returns success and writes nothing to the device.
            if (!IsCameraConnect) return string.Empty;   //若摄像机没有连接则不执行任何操作
            //设置默认格式为12bit
            if (!setImageFormat(_deviceId, '\u0001'))
            {
                return "setImageFormat fail";
            }
            bit = 14;
            Thread.Sleep(100);

            //设置曝光时间
            if (defaultSetting.ExposureTime > 0 && !setExposureTime(_deviceId, (UInt32)defaultSetting.ExposureTime))
            {
                return "setExposureTime fail";
            }
            Thread.Sleep(100);

            //设置帧率
            if (!setTriggerMode(_deviceId, (char)(defaultSetting.AutoFrameRate ? 1 : 0)))
            {
                return "setTriggerMode fail";
            }
            Thread.Sleep(100);
            if (!setFrameFrequency(_deviceId, (UInt32)defaultSetting.AcquisitionFrameRate))
            {
                return "setFrameFrequency";
            }
            Thread.Sleep(100);
            // Gain is always reset to code 0 here, which GetCameraProperty reports as Gain.Hight.
            if (!setGainValue(_deviceId, '\0'))
            {
               return "setGainValue fail";
            }

            // The ROI is applied last, and its result becomes the result of the whole setup.
            return UpdateROI();
        }

        /// <summary>
        /// Each recognised name returns an empty string as soon as its setter succeeds; a failing
        /// setter and an unknown name both fall through to the "Set ... Fail!" message.
        /// </summary>
        public override string SetFloatValue(string name, float value)
        {
            try
            {
                Thread.Sleep(100);
                if (!IsCameraConnect) return string.Empty;

                if (name.Equals("ExposureTime"))
                {
                    if (string.IsNullOrEmpty(SetExposureTime((int)value))) return string.Empty;
                }
                if (name.Equals("AcquisitionFrameRate"))
                {
                    if (string.IsNullOrEmpty(SetAcquisitionFrameRate((int)value))) return string.Empty;
                }
                if (name.Equals("GainEther"))
                {
                    // The float is truncated to a char, so 1.0 sends gain code 1; fractional
                    // values lose their fraction.
                    if (string.IsNullOrEmpty(SetGain((char)value))) return string.Empty;
                }
                return "Set " + name + " Fail!";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public override string StartGrab()
        {
            // The delegate is stored in the static field before registration so it outlives this
            // call.
            _frameChanged = FrameChangedCallback;
            // The device id is passed as the callback's context pointer; FrameChangedCallback does
            // not use it.
            if (!setCameraFrameChangedHook(_deviceId, _frameChanged, new IntPtr(_deviceId)))
            {
                // Unlike most methods here, failures throw rather than return an error string, and
                // deviceStatus is set to Running only after capture has started.
                throw new Exception("setCameraFrameChangedHook fail");
            }
            Thread.Sleep(100);

            if (!startCameraCapture(_deviceId))
            {
                throw new Exception("startCameraCapture fail");
            }
            deviceStatus = DeviceStatus.Running;
            OnGrabStarted(null, null);
            return string.Empty;
        }

        public override void StopGrab()
        {

            // Stopping with no live connection does nothing, so no GrabStoped event is raised and
            // deviceStatus is left as it was.
            if (!IsCameraConnect)
            {
                return;
            }
            stopCameraCapture(_deviceId);
            deviceStatus = DeviceStatus.Stopped;
            OnGrabStoped(null, null);
        }

        /// <summary>
        /// Sets the sensor window and stores its final size in baslerWidth, baslerHeight and
        /// pixelCount. Example with ROIZoneMode On, size 64, offset 100: 64 is even and within
        /// 32..256; the window is set to 320 x 64, and since 64 + 100 = 164 ≤ 256 the offset is set
        /// to (0, 100). The read-back gives pixelCount = 320 * 64 = 20480.
        /// </summary>
        public string UpdateROI()
        {
            const int maxWidth = ImagePixelX;   //320像素x
            int maxHeight = ImagePixelY;       //256像素y
            ushort _roiZoonWidth = 0, _roiZoonHeight = 0;
            ushort _roiZoonOffsetX = 0, _roiZoonOffsetY = 0;

            Thread.Sleep(100);  //延迟100，毫秒
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {   //如果ROIZNode为On
                const int minHeight = 32;
                int maxSize = maxHeight;
                int size = defaultSetting.ROIZoneSize;  //从配置文件读取

                // Validation failures in the On branch are returned as text, while DLL failures in
                // the Off branch and in the final read-back throw.
                if (size % 2 != 0)
                {
                    // For example, a size of 33 is rejected here before anything is written to the
                    // camera.
                    return "ROIZoneSize Must be an even number";
                }

                if (size < minHeight || size > maxSize)
                {
                    return string.Format("ROIZoneSize Must be{0}-{1}", minHeight, maxSize);
                }
                // The offset is first reset to 0, then the size is set at full width, 320, and
                // then the offset. The size + offset limit is checked only after the size has
                // already been written, so a rejected offset leaves the new size in place.
                if (!setROIZoonOffset(_deviceId, 0, 0))
                {
                    return "setROIZoonOffset fail";
                }
                Thread.Sleep(100);
                if (!setROIZoonSize(_deviceId, (ushort)maxWidth, (ushort)size))
                {
                    return "setROIZoonSize fail";
                }
                if (!getROIZoonSize(_deviceId, ref _roiZoonWidth, ref _roiZoonHeight))
                {
                    return "getROIZoonSize fail";
                }

                if (defaultSetting.ROIZoneSize + defaultSetting.ROIZoneOffset > maxHeight)
                {
                    return "ROISize + Offset Must be less than the maximum height";
                }

                Thread.Sleep(100);
                if (!setROIZoonOffset(_deviceId, 0, (ushort)defaultSetting.ROIZoneOffset))
                {
                    return "setROIZoonOffset fail";
                }
                Thread.Sleep(100);
                if (!getROIZoonOffset(_deviceId, ref _roiZoonOffsetX, ref _roiZoonOffsetY))
                {
                    return "getROIZoonOffset fail";
                }

                // The offset the camera actually accepted is written back into the settings, so
                // later reads see the device's value rather than the requested one.
                defaultSetting.ROIZoneOffset = _roiZoonOffsetY;
            }
            else//ROIZoneMode off
            {
                // With the ROI off the window is reset to the full 320 x 256 sensor, offset first
                // so that the full-height size fits.
                if (!setROIZoonOffset(_deviceId, 0, 0))
                {
                    throw new Exception("setROIZoonOffset fail");
                }
                Thread.Sleep(100);

                if (!setROIZoonSize(_deviceId, (ushort)maxWidth, (ushort)maxHeight))
                {
                    throw new Exception("setROIZoonSize fail");
                }
            }
            Thread.Sleep(100);

            if (!getROIZoonSize(_deviceId, ref _roiZoonWidth, ref _roiZoonHeight))
            {
                throw new Exception("getMaxResolution fail");
            }

            // These base-class fields come from the window read back from the device, not from the
            // requested values, so they match what the frames will contain.
            baslerWidth = _roiZoonWidth;
            baslerHeight = _roiZoonHeight;
            pixelCount = baslerWidth * baslerHeight;

            return string.Empty;
        }

        #region  function wrapper
        public string SetExposureTime(int value)
        {
            // Requests above 500000 are clamped to 500000 before being sent.
            const UInt32 maxExposureTime = 500000;
            char _triggerMode = '\0';
            string result = GetTriggerMode(ref _triggerMode);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // In trigger mode 0 the value is written once. In any other mode it is written and
            // read back in a loop until the read-back matches.
            if (_triggerMode == 0)
            {
                if (!setExposureTime(_deviceId, (UInt32)(value > maxExposureTime ? (int)maxExposureTime : value)))
                {
                    return "setExposureTime fail";
                }
            }
            else
            {
                bool isSetSuccced = false;
                bool isGetSuccced = false;
                UInt32 currentValue = 0;

                int count = 0;
                const int maxCount = 10;
                while (true)  //每次自动设置10次
                {
                    Thread.Sleep(100);
                    // Each attempt sends the clamped value, e.g. 600000 is sent as 500000, and the
                    // check after the read expects 500000 back.
                    isSetSuccced = setExposureTime(_deviceId, (UInt32)(value > maxExposureTime ? (int)maxExposureTime : value));

                    Thread.Sleep(100);
                    isGetSuccced = getExposureTime(_deviceId, ref currentValue);  //得到当前的曝光时间

                    count++;
                    // count is incremented before the test and the loop ends once it exceeds 10,
                    // so at most 11 set-and-read attempts run, each taking about 200 ms.
                    if ((isSetSuccced && isGetSuccced && ((value > maxExposureTime) ? currentValue == maxExposureTime : currentValue == value)) || count > maxCount)
                    {
                        break;
                    }
                }

                if (count > maxCount)
                {
                    return "SetExposureTime fail";
                }
            }

            return string.Empty;
        }

        public string GetExposureTime(ref UInt32 value)
        {
            if (!getExposureTime(_deviceId, ref value))
            {
                return "getExposureTime fail";
            }
            return string.Empty;
        }

        public string SetExposureMode(bool value)
        {
            if (!setExposureMode(_deviceId, value))
            {
                return "setExposureMode fail";
            }
            return string.Empty;
        }

        /// <summary>
        /// The flag is inverted into the trigger code: true sends 0 (free-running), false sends 1.
        /// </summary>
        public string SetAcquisitionFrameRateEnable(bool value)
        {   // false 关 trrigger，true 开trrigger
            char trriggerMode = (char)(value ? 0 : 1);
            if (!setTriggerMode(_deviceId, trriggerMode))
            {
                return "SetAcquisitionFrameRateEnable fail";
            }

            return string.Empty;
        }

        public string SetAcquisitionFrameRate(int value)
        {
            bool isSetSuccced = false;
            bool isGetSuccced = false;
            UInt32 currentValue = 0;
            // The value is sent unclamped; for requests above 200 the loop expects the camera
            // itself to report 200, so 250 succeeds only if the read-back is 200.
            UInt32 maxFPS = 200;

            int count = 0;
            const int maxCount = 10;
            while (true)
            {
                Thread.Sleep(100);
                isSetSuccced = setFrameFrequency(_deviceId, (UInt32)value);

                Thread.Sleep(100);
                isGetSuccced = getFrameFrequency(_deviceId, ref currentValue);

                count++;
                // As in SetExposureTime, at most 11 attempts run before the method gives up and
                // returns the failure text.
                if ((isSetSuccced && isGetSuccced && ((value > maxFPS) ? currentValue == maxFPS : currentValue == value)) || count > maxCount)
                {
                    break;
                }
            }

            if (count > maxCount)
            {
                return "SetExposureTime fail";
            }

            return string.Empty;
        }

        public string GetAcquisitionFrameRate(ref UInt32 value)
        {
            int count = 0;
            int maxCount = 5;
            bool result = false;

            // Retries the read while it fails and count ≤ 5, so up to 6 reads. The 100 ms pause
            // follows every read, including a successful one.
            do
            {
                result = getFrameFrequency(_deviceId, ref value);
                Thread.Sleep(100);
                count++;
            } while (!result && count <= maxCount);

            if (!result)
            {
                return "GetAcquisitionFrameRate fail";
            }

            return string.Empty;
        }

        public string SetGainMode(bool value)
        {
            if (!setGainMode(_deviceId, value))
            {
                return "SetGainMode fail";
            }

            return string.Empty;
        }

        public string SetGain(char value)
        {
            if (!setGainValue(_deviceId, value))
            {
                return "setGainValue fail";
            }

            return string.Empty;
        }

        /// <summary>
        /// Changes only the window height and Y offset and keeps the current width and X offset
        /// read from the device. The size is written before the offset, so a rejected offset leaves
        /// the new height in place.
        /// </summary>
        public string SetROI(int roiSize, int offset)
        {
            ushort _roiZoonWidth = 0, _roiZoonHeight = 0;
            ushort _roiZoonOffsetX = 0, _roiZoonOffsetY = 0;

            if (!getROIZoonSize(_deviceId, ref _roiZoonWidth, ref _roiZoonHeight))
            {
                return "getROIZoonSize fial";
            }
            if (!getROIZoonOffset(_deviceId, ref _roiZoonOffsetX, ref _roiZoonOffsetY))
            {
                return "getROIZoonOffset fail";
            }

            if (!setROIZoonSize(_deviceId, _roiZoonWidth, (ushort)roiSize))
            {
                return string.Format("Set Height Fail！{0} ROI height is a multiple of 32", roiSize);
            }
            if (!setROIZoonOffset(_deviceId, _roiZoonOffsetX, (ushort)offset))
            {
                return string.Format("Set OffsetY Fail！{0} ROI offset is even", offset);
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes width and height unchecked; values above 65535 are truncated by the ushort casts.
        /// </summary>
        public string SetSize(int width, int height)
        {
            if (!setROIZoonSize(_deviceId, (ushort)width, (ushort)height))
            {
                return "SetSize fail";
            }
            return string.Empty;
        }

        /// <summary>
        /// Reports the sensor's maximum resolution as given by the DLL, independent of the current
        /// ROI.
        /// </summary>
        public string GetMaxSiez(ref UInt32 width, ref UInt32 height)
        {
            if (!getMaxResolution(_deviceId, ref width, ref height))
            {
                return "getMaxResolution fail";
            }
            return string.Empty;
        }

        public string GetROIZoomSize(ref ushort width, ref ushort height)
        {
            if (!getROIZoonSize(_deviceId, ref width, ref height))
            {
                return "getROIZoonSize fail";
            }

            return string.Empty;
        }

        public string SetImageFormat(char mode)
        {
            // Any code other than 1 is forced to 0, so only the two formats that bit distinguishes
            // can be selected; bit changes only after the device accepts the format.
            if (mode != 1) { mode = '\0'; }

            if (!setImageFormat(_deviceId, mode))
            {
                return "setImageFormat fail";
            }
            bit = mode == 1 ? 14 : 8;
            return string.Empty;
        }

        public string SetTriggerMode(char mode)
        {
            if (!setTriggerMode(_deviceId, mode))
            {
                return "setTriggerMode fail";
            }

            return string.Empty;
        }

        public string GetTriggerMode(ref char mode)
        {
            if (!getTriggerMode(_deviceId, ref mode))
            {
                return "getTriggerMode fail";
            }
            return string.Empty;
        }
        #endregion
        //FrameChangedCallback
        private void FrameChangedCallback(IntPtr buf, Int32 width, Int32 height, Int32 type, IntPtr index)
        {
            // In the 16-bit format each pixel arrives as 2 bytes with 14 significant bits, so a
            // 320 x 256 frame copies 320 * 256 * 2 = 163840 bytes. In the 8-bit format each pixel
            // arrives as 1 byte and is widened into the same 2-byte layout.
            byte[] buff = new byte[width * height * 2]; //16位格式时，每个图像数据像素有16bit=2byte,表示有效数据为后14bit
            // In 8-bit mode each source byte goes into the first byte of its 2-byte slot and the
            // second byte stays zero; e.g. a 320 x 256 frame reads 81920 bytes into the
            // 163840-byte buffer. Otherwise the 2-byte pixels are copied as-is.
            if (bit == 8)
            {
                for (int i = 0; i < width * height; i++) buff[i * 2] = Marshal.ReadByte(buf, i);
            }
            else
            {
                Marshal.Copy(buf, buff, 0, width * height * 2);
            }
            // The buffer is freshly allocated per frame, so the base class receives its own copy,
            // independent of the native buffer.
            GrabedOneFrameData(buff);
        }


    }
}

namespace ImageSpec.Tools
{
    /// <summary>
    /// DLL调用类
    /// </summary>
    public class DllInvoke
    {
        /// <summary>
        /// 加载指定的dll
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);
        /// <summary>
        /// 获取指定的dll全局函数地址
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);
        /// <summary>
        ///释放指定的dll
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        /// <summary>
        /// 要使用dll的句柄
        /// </summary>
        private IntPtr hLib;

        /// <summary>
        /// 在构造函数中初始DLLName
        /// </summary>
        /// <param name="DllPath">dll的路径</param>
        public DllInvoke(string DllPath)
        {
            // The handle is whatever LoadLibrary returns for the path; nothing here checks it, so
            // a failed load only shows up later, when Invoke is called.
            hLib = LoadLibrary(DllPath);
        }
        /// <summary>
        /// 析构函数中释放dll
        /// </summary>
        ~DllInvoke()
        {
            // The library stays loaded until this object is finalized, so delegates from Invoke
            // can be used only while the instance is still referenced.
            FreeLibrary(hLib);
        }
        /// <summary>
        /// 获取指定的dll函数地址
        /// </summary>
        /// <param name="APIName">dll中的全局函数名</param>
        /// <param name="t">一个委托类型，该委托必须与所需调用函数具有相同的参数签名</param>
        /// <returns></returns>
        public Delegate Invoke(string APIName, Type t)
        {
            // Looks up the export by name in the loaded library; the function pointer is then
            // wrapped in a delegate of type t, whose signature must match the native function.
            IntPtr api = GetProcAddress(hLib, APIName);
            return (Marshal.GetDelegateForFunctionPointer(api, t));
        }
    }
}
