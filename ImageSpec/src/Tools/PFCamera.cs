/*
 * Drives a USB3 line camera through the PFCLR library and adapts it to the shared BaseCamera
 * contract: discovery and connection, feature reads and writes, ROI setup and a background frame
 * loop. Most methods return an empty string on success and an error text otherwise, built by
 * FormatErrMsg from the library result, and callers stop at the first non-empty text. OpenCamera
 * must run before the feature methods, and SetCamera or UpdateROI fix the frame size (baslerWidth,
 * baslerHeight, pixelCount). StartGrab launches a worker that pulls buffers from the stream and
 * hands each frame's bytes to GrabedOneFrameData until isStartPreview is cleared. A property-grid
 * converter at the end orders properties by an attribute value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ImageSpec.Properties;
using PFCLRCameraLib;

namespace ImageSpec.Tools {  
    /// <summary>
    /// Camera back end for one device: the first matching camera found at open time, one U3V stream
    /// and at most one active preview worker at a time.
    /// </summary>
    class PFCamera : BaseCamera {  
      
        /// <summary>
        /// Created with the object, so IsCameraConnect and Disconnect can be called before any
        /// OpenCamera.
        /// </summary>
        private PFCLRCamera camera = new PFCLRCamera();
        /// <summary>
        /// Stream added in OpenCamera and handed to the preview worker as its thread argument.
        /// </summary>
        private PFCLRStream steam;
        List<PFCLRCameraInfo> cameraInfos;
        /// <summary>
        /// Current preview worker; the loop compares itself to this field, so replacing it ends an
        /// older worker.
        /// </summary>
        private Thread previewThread;
        /// <summary>
        /// Shared between the UI side and the worker: set by StartGrab, cleared by StopGrab,
        /// CloseCamera or a worker error.
        /// </summary>
        bool isStartPreview = false;

        public PFCamera(DefaultSetting defaultSetting):base(defaultSetting) {
        }

        /// <summary>
        /// The library reports the connection as an integer, and only 1 counts as connected.
        /// </summary>
        public override bool IsCameraConnect { get { return camera.IsConnected() == 1; } }

        /// <summary>
        /// 连接USB3相机
        /// </summary>
        public override string OpenCamera() {

            // An empty list ends the open with a message and leaves the camera unconnected.
            cameraInfos = GetCameraInfos();
            if(cameraInfos.Count == 0) {
                return "No available devices found";
            }

            //连接相机
            PFCLRResult result = camera.Connect(cameraInfos[0]);
            // Any result code other than NoError is turned into a message carrying the library
            // description.
            if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                return "Connect fail:" + result.GetDescription();
            }
            CameraSerialNumber = cameraInfos[0].GetSerial();
            // Raised once the connection succeeds, before the stream is added, so a later
            // AddStream failure still follows an opened event.
            OnCameraOpened(null, null);

            //添加流U3V
            steam = new PFCLRStreamU3V();
            result = camera.AddStream(steam);
            if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                return "AddStream fail:" + result.GetDescription();
            }

            // On full success the base implementation's result is what the caller gets.
            return base.OpenCamera();
        }

        public override void CloseCamera() {
            // The base close runs first, then the device is disconnected; clearing the flag lets a
            // running worker leave its loop.
            base.CloseCamera();
            camera.Disconnect();
            isStartPreview = false;
            OnCameraClosed(null, null);
        }

        /// <summary>
        /// 获取所有相机属性参数
        /// </summary>
        public override string GetCameraProperty(CameraProperty cameraProperty) {

            // Every value is read into locals first; a failed read returns its message before any
            // field of cameraProperty or defaultSetting is written.
            long width = 0;
            long height = 0;
            long roiOffset = 0;
            bool AcquisitionFrameRateEnable = false;
            double rate = 0.0;
            double exposureTime = 0.0;
            double gain = 0.0;      

            string message = GetWidth(ref width);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = GetROISize(ref height);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = GetROIOffset(ref roiOffset);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            // The enable flag is read only so a read failure can abort; the property is set to
            // true below whatever the camera returned.
            message = GetAcquisitionFrameRateEnable(ref AcquisitionFrameRateEnable);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = GetAcquisitionFrameRate(ref rate);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = GetExposureTime(ref exposureTime);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }
            message = GetGain(ref gain);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            // ImageHeight is taken from the sensor width, while Height and the band count come
            // from the ROI total height read via GetROISize.
            cameraProperty.Width = cameraProperty.ImageHeight = (int)width;
            cameraProperty.Height = (int)height;
            defaultSetting.userWaveInfo.bands = (int)height;
            cameraProperty.ExposureTime = (int)exposureTime;
            cameraProperty.ROIZoneOffset = (int)roiOffset;
            cameraProperty.AcquisitionFrameRate = (int)rate;
            cameraProperty.AcquisitionFrameRateEnable = true;
            // Format, binning and the 16-bit depth are fixed here to match the Mono16 format and
            // unbinned setup that SetCamera writes.
            cameraProperty.PixelFormat = PixelFormatParameter.Mono16;
            cameraProperty.BinningHorizontal = BinningHorizontal.BinningHorizontal1;
            cameraProperty.BinningVertical = BinningVertical.BinningVertical1;
            cameraProperty.Gain = (float)gain;
            defaultSetting.BinningVertical = 1;
            defaultSetting.BinningHorizontal = 1;
            bit = 16;

            return string.Empty;
        }

        /// <summary>
        /// Only Gain, ExposureTime and AcquisitionFrameRate are handled; a read failure or any
        /// other name throws instead of returning a message.
        /// </summary>
        public override float GetFloatValue(string name) {
            string message = string.Empty;
            if(name.Equals("Gain")) {
                double gain = 0;
                message = GetGain(ref gain);
                if(!string.IsNullOrEmpty(message)) {
                    throw new Exception(message);
                }
                // Gain comes back already rounded to two decimals by GetGain.
                return (float)gain;
            }
            if(name.Equals("ExposureTime")) {
                double exposureTime = 0;
                message = GetExposureTime(ref exposureTime);
                if(!string.IsNullOrEmpty(message)) {
                    throw new Exception(message);
                }
                // Exposure is rounded into the narrower float type with no extra rounding.
                return (float)exposureTime;
            }
            if(name.Equals("AcquisitionFrameRate")) {
                double rate = 0;
                message = GetAcquisitionFrameRate(ref rate);
                if(!string.IsNullOrEmpty(message)) {
                    throw new Exception(message);
                }
                return (float)rate;
            }
            throw new Exception("Method not implemented");
        }

        /// <summary>
        /// Without a connection nothing is written and success is reported. The steps run in order
        /// and stop at the first failure, leaving earlier writes in place.
        /// </summary>
        public override string SetCamera() {

            if(!IsCameraConnect) {
                return string.Empty;
            }
            string message = SetPixelFormat("Mono16");
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }
            message = SetGain(defaultSetting.Gain);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = SetAcquisitionFrameRateEnable(true);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            // Frame-rate enable and mode are written before the exposure and rate values that
            // follow.
            message = SetAcquisitionFrameRateMode("ExposureControlled");
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = SetExposureMode("Timed");
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            message = SetExposureTime(defaultSetting.ExposureTime);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            // Runs after the exposure time is written, so the maximum that SetAcquisitionFrameRate
            // reads and clamps to is read with the new exposure already in place.
            message = SetAcquisitionFrameRate(defaultSetting.AcquisitionFrameRate);
            if(!string.IsNullOrEmpty(message)) {
                return message;
            }

            // The ROI result is not checked; an ROI error leaves SetCamera still reporting
            // success.
            UpdateROI();
            return string.Empty;
        }

        /// <summary>
        /// Waits 100 ms before each write, returns success when disconnected, and turns any thrown
        /// exception into its message text.
        /// </summary>
        public override string SetFloatValue(string name, float value) {
            try {
                Thread.Sleep(100);
                if(!IsCameraConnect) {
                    return string.Empty;
                }
                if(name.Equals("ExposureTime")) {
                    return SetExposureTime(value);
                }
                if(name.Equals("AcquisitionFrameRate")) {
                    return SetAcquisitionFrameRate(value);
                }
                if(name.Equals("Gain")) {
                    return SetGain(value);
                }
                // An unrecognised name is reported as a failure text rather than thrown.
                return "Set " + name + " Fail!";
            }
            catch(Exception e) {
                return e.Message;
            }
        }

        public override string StartGrab() {

            // Acquisition is started on the device before the worker exists; a failure here starts
            // no thread and leaves the status unchanged.
            PFCLRResult result = camera.Grab();
            if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                return "Grab fail:" + result.GetDescription();
            }
            // The flag must be true before Start, otherwise the new worker's loop condition fails
            // at once.
            isStartPreview = true;
            ParameterizedThreadStart previewThreadStart = new ParameterizedThreadStart(previewFrameCallback);
            previewThread = new Thread(previewThreadStart);
            // The stream is passed as the thread argument and cast back inside the loop.
            previewThread.Start(steam);
            deviceStatus = DeviceStatus.Running;
            OnGrabStarted(null, null);
            return string.Empty;
        }

        /// <summary>
        /// Only the flag is cleared here; the worker ends once its pending GetNextBuffer returns,
        /// after Freeze has stopped acquisition.
        /// </summary>
        public override void StopGrab() {
            isStartPreview = false;
            camera.Freeze();
            deviceStatus = DeviceStatus.Stopped;
            OnGrabStoped(null, null);
        }
        
        private void previewFrameCallback(object obj) {

            // The loop condition is the only stop signal. StopGrab and CloseCamera clear the flag,
            // and a later StartGrab replaces previewThread, so an older worker leaves as well; the
            // thread exits after its current GetNextBuffer call returns. The flag is not volatile.
            while(isStartPreview && previewThread == Thread.CurrentThread) {
                // Fresh buffer and image objects are made on every pass, including passes that end
                // in a wait timeout.
                PFCLRStream stream = (PFCLRStream)obj;
                PFCLRBuffer buffer = new PFCLRBuffer();
                PFCLRImage image = new PFCLRImage();
                PFCLRResult result;

                result = stream.GetNextBuffer(ref buffer);
                if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                    // A wait timeout is not an error: the loop simply tries again. Any other
                    // failure shows a message box from this worker thread and stops the preview.
                    if(result.GetResultCode() != PFCLRError.PFCLRError_Steam_WaitTimeout) {
                        MessageBox.Show("GetNextBuffer fail: " + result.GetDescription());
                        isStartPreview = false;
                        return;
                    } 
                } else {

                    result = buffer.GetImage(image);
                    if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                        MessageBox.Show("GetImage fail: " + result.GetDescription());
                        isStartPreview = false;
                        return;
                    }

                    // The array is sized from the reported image size, so with Mono16 each pixel
                    // takes two bytes.
                    byte[] imgData = new byte[image.GetImageSize()];
                    image.GetImageData(ref imgData);
                    // The frame bytes are copied into a managed array before the buffer is
                    // released, so the consumer never holds library memory.
                    GrabedOneFrameData(imgData);

                    // Each buffer is handed back to the stream after use; a failed release ends
                    // the preview like any other error.
                    result = stream.ReleaseBuffer(buffer);
                    if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                        MessageBox.Show(result.GetDescription());
                        isStartPreview = false;
                        return;
                    }
                }                
            }
        }

        /// <summary>
        /// Sets the camera ROI from defaultSetting and then records the resulting frame size in
        /// baslerWidth, baslerHeight and pixelCount. Sizes are bounded to 32..256 rows, and the ROI
        /// is turned off while size and offset are written.
        /// </summary>
        public string UpdateROI() {
            long realWidth = 0;
            long realHeigth = 0;
            int maxHeight = 256;
            int minHeight = 32;
            long roiOffSet = 0;
            string result;                
            if(defaultSetting.ROIZoneMode == ROIZoneMode.On) {                
                result = SetROIEnable(false);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                int maxSize = maxHeight;
                int minSize = minHeight;
                int roiSize = defaultSetting.ROIZoneSize;
                roiOffSet = defaultSetting.ROIZoneOffset;
                // Any odd size is rejected outright; only even sizes get rounded.
                if(roiSize % 2 != 0) {
                    return "ROIZoneSize Must be an even number";
                }
                if(roiSize % 16 != 0) {
                    // The size is rounded down to a multiple of 16 and stored, so the range
                    // check and SetROISize below use the rounded value. Example: 40 becomes 32.
                    roiSize = (roiSize / 16) * 16;
                    defaultSetting.ROIZoneSize = roiSize;
                }
                // The range check runs on the rounded size, so 20 becomes 16 and is rejected,
                // while 264 becomes 256 and passes.
                if(roiSize < minSize || roiSize > maxSize) {
                    return string.Format("ROIZoneSize Must be" + "{0}-{1}", minSize, maxSize);
                }
                result = SetROISize(roiSize);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                // This check reads the settings, so it sees the size already rounded to 16, the
                // same size the camera got. It runs after SetROISize, so a rejected
                // combination still leaves the new size on the camera.
                if(defaultSetting.ROIZoneSize + defaultSetting.ROIZoneOffset > maxHeight) {
               
                    // Example: size 128 with offset 200 gives 328, above 256, so this returns with
                    // the ROI still disabled.
                    return "ROISize + Offset Must be less than the maximum height";
                }
                result = SetROIOffset((int)roiOffSet);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                // The offset is read back and stored, so defaultSetting holds what the camera kept
                // rather than what was asked for.
                result = GetROIOffset(ref roiOffSet);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                defaultSetting.ROIZoneOffset = (int)roiOffSet;
                result = SetROIEnable(true);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                // With the ROI on, the frame height is the total height the camera reports, not
                // the requested size.
                result = GetROISize(ref realHeigth);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
            }
            else {
                // With the ROI off, the window is reset to offset 0 and the full 256 rows, and the
                // plain Height feature supplies the frame height.
                result = SetROIEnable(false);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                result = SetROIOffset(0);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                result = SetROISize(maxHeight);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
                result = GetHeight(ref realHeigth);
                if(!string.IsNullOrEmpty(result)) {
                    return result;
                }
            }
            result = GetWidth(ref realWidth);
            if(!string.IsNullOrEmpty(result)) {
                return result;
            }
            baslerWidth = (int)realWidth;
            baslerHeight = (int)realHeigth;
            // Pixels per frame. Example: width 2048 with 128 rows gives 262144.
            pixelCount = baslerWidth * baslerHeight;
            return string.Empty;
        }

        /// <summary>
        /// Estimates a maximum rate from the current exposure as 1000000 / exposure minus 1.
        /// Example: exposure 1000 gives 999. An exposure of zero gives positive infinity under
        /// double division.
        /// </summary>
        private string CalcMaxAcquisitionFrameRate(ref double rate) {

            double exposureTime = 0.0;
            PFCLRResult result = camera.GetFeatureFloat("ExposureTime", ref exposureTime);
            if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
                return "Get ExposureTime fail: " + result.GetDescription();
            }
            rate = 1000000 / exposureTime - 1;
            return string.Empty;
        }

        /// <summary>
        /// Returns the empty string on NoError; otherwise the label plus the library description,
        /// which is the message form used by every feature wrapper here.
        /// </summary>
        public string FormatErrMsg(string msg, PFCLRResult result) {
            if(result.GetResultCode() != PFCLRError.PFCLRError_NoError) {
               return msg +": "+result.GetDescription();
            }
            return string.Empty;
        }

        /// <summary>
        /// 发现USB3相机，返回相机列表
        /// </summary>
        public List<PFCLRCameraInfo> GetCameraInfos() {
            //Create USB3Discovery
            PFCLRDiscovery discovery = new PFCLRDiscovery();
            //Discover USB3Cameras
            discovery.DiscoverCameras();
            //Get count of cameras
            byte detectedCameraCount = discovery.GetCameraCount();
            // The detected count is a byte, so at most 255 indices are visited.
            List<PFCLRCameraInfo> cameraInfoList = new List<PFCLRCameraInfo>(); 
            // One info object is created before the loop and passed to GetCameraInfo on each pass,
            // and that same object is what Add stores.
            PFCLRCameraInfo cameraInfo = new PFCLRCameraInfo();
            for(int i = 0; i < (int)detectedCameraCount; i++) {
                discovery.GetCameraInfo(ref cameraInfo, (byte)i);
                // Only devices whose manufacturer text contains the given name are kept; other
                // USB3 devices are skipped.
                if(cameraInfo != null && cameraInfo.GetManufacturerInfo().Contains("Photonfocus")) {
                    cameraInfoList.Add(cameraInfo);
                }
            }
            return cameraInfoList;
        }

        public string GetWidth(ref long value) {
            PFCLRResult result = camera.GetFeatureInt("Width", ref value);
            return FormatErrMsg("GetWidth fail", result);
        }

        public string GetHeight(ref long value) {
            PFCLRResult result = camera.GetFeatureInt("Height", ref value);
            return FormatErrMsg("GetHeight fail", result);
        }

        public string SetGain(double value) {
            // Requests are clamped to 0.1..15.999 before writing; example: 20 is written as 15.999
            // and 0 as 0.1.
            double maxGain = 15.999;
            double minGain = 0.1;
            if(value < minGain) {
                value = minGain;
            }
            if(value > maxGain) {
                value = maxGain;
            }
            PFCLRResult result = camera.SetFeatureFloat("Gain", value);
            return FormatErrMsg("SetGain fail", result);
        }

        public string GetGain(ref double value) {
            PFCLRResult result = camera.GetFeatureFloat("Gain", ref value);
            // Rounds to two decimals, so 3.14159 reads as 3.14; the rounding also happens when the
            // read failed.
            value = Math.Round(value * 100) / 100;
            return FormatErrMsg("GetGain fail", result);
        }

        public string SetExposureTime(double value) {
            // Clamped to 7..200000 before writing; example: 3 is written as 7.
            value = value < 7 ? 7 : value;
            value = value > 200000 ? 200000 : value;
            PFCLRResult result = camera.SetFeatureFloat("ExposureTime", value);
            return FormatErrMsg("SetExposureTime fail", result);
        }

        public string GetExposureTime(ref double value) {
            PFCLRResult result = camera.GetFeatureFloat("ExposureTime", ref value);
            return FormatErrMsg("GetExposureTime fail", result);
        }

        /// <summary>
        /// ROI enable is the MROI_Enable feature, which UpdateROI switches off before writing size
        /// and offset.
        /// </summary>
        public string SetROIEnable(bool value) {
            PFCLRResult result = camera.SetFeatureBool("MROI_Enable", value);
            return FormatErrMsg("SetROIEnable", result);
        }

        public string GetROIEnable(ref bool value) {
            PFCLRResult result = camera.GetFeatureBool("MROI_Enable",ref value);
            return FormatErrMsg("GetROIEnable", result);
        }

        public string SetROISize(int value) {
            PFCLRResult result = camera.SetFeatureInt("MROI_H", value);
            return FormatErrMsg("SetROISize fail", result);
        }

        public string GetROISize(ref long value) {
            // Reads MROI_Htot, a different feature from the MROI_H that SetROISize writes.
            PFCLRResult result = camera.GetFeatureInt("MROI_Htot", ref value);
            return FormatErrMsg("GetROISize fail", result);
        }

        public string SetROIOffset(int value) {
            PFCLRResult result = camera.SetFeatureInt("MROI_Y", value);
            return FormatErrMsg("SetROIOffset fail", result);
        }

        public string GetROIOffset(ref long value) {
            PFCLRResult result = camera.GetFeatureInt("MROI_Y", ref value);
            return FormatErrMsg("GetROIOffset fail", result);
        }

        public string GetAcquisitionFrameRateMax(ref double value) {
            PFCLRResult result = camera.GetFeatureFloat("AcquisitionFrameRateMax", ref value);
            return FormatErrMsg("GetAcquisitionFrameRateMax fail", result);
        }

        /// <summary>
        /// The upper bound is read from the camera on every call; if that read fails nothing is
        /// written.
        /// </summary>
        public string SetAcquisitionFrameRate(double value) {
            double maxRate = 0;
            double minRate = 1;
            string result = GetAcquisitionFrameRateMax(ref maxRate);
            if(!string.IsNullOrEmpty(result)) {
                return result;
            }
            // The minimum of 1 is applied before the maximum, so when the camera reports a maximum
            // below 1 the maximum wins.
            if(value < minRate) {
                value = minRate;
            }
            if(value > maxRate) {
                value = maxRate;
            }
            PFCLRResult resultSet = camera.SetFeatureFloat("AcquisitionFrameRate", value);
            return FormatErrMsg("SetAcquisitionFrameRate fail", resultSet);
        }

        public string GetAcquisitionFrameRate(ref double value) {
            PFCLRResult result = camera.GetFeatureFloat("AcquisitionFrameRate", ref value);
            // Math.Round uses round-half-to-even, so 29.6 reads as 30 and 28.5 as 28.
            value = Math.Round(value);
            return FormatErrMsg("GetAcquisitionFrameRate fail", result);
        }

        public string SetAcquisitionFrameRateEnable(bool value) {
            PFCLRResult result = camera.SetFeatureBool("EnAcquisitionFrameRate", value);
            return FormatErrMsg("SetAcquisitionFrameRateEnable fail", result);
        }

        public string GetAcquisitionFrameRateEnable(ref bool value) {
            PFCLRResult result = camera.GetFeatureBool("EnAcquisitionFrameRate", ref value);
            return FormatErrMsg("GetAcquisitionFrameRateEnable fail", result);
        }

        public string SetAcquisitionFrameRateMode(string value) {
            PFCLRResult result = camera.SetFeatureEnum("AcquisitionFrameRateMode", value);
            return FormatErrMsg("SetAcquisitionFrameRateMode fail", result);
        }

        public string SetExposureMode(string value) {
            PFCLRResult result = camera.SetFeatureEnum("ExposureMode", value);
            return FormatErrMsg("SetExposureMode fail", result);
        }

        public string SetPixelFormat(string value) {
            PFCLRResult result = camera.SetFeatureEnum("PixelFormat", value);
            return FormatErrMsg("SetPixelFormat fail", result);
        }
    }

    /// <summary>
    /// Expandable converter that returns an object's properties sorted by PropertyOrderAttribute,
    /// then by name.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
            return true;
        }
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, object value, Attribute[] attributes) {
            // 获得对象的属性
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            // 对属性名排序
            ArrayList orderedNames = new ArrayList();
            // A property without the attribute sorts as order 0, alongside any explicitly given 0.
            foreach(PropertyDescriptor pd in pdc) {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if(attribute != null) {
                    PropertyOrderAttribute poAttribute = (PropertyOrderAttribute)attribute;
                    orderedNames.Add(new PropertyOrderPair(pd.Name, poAttribute.Order));
                }
                else {
                    orderedNames.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }
            // Uses PropertyOrderPair.CompareTo: lower order first, equal orders by name.
            orderedNames.Sort();
            ArrayList names = new ArrayList();
            foreach(PropertyOrderPair pop in orderedNames) {
                names.Add(pop.Name);
            }
            // 按照排序返回属性集合
            return pdc.Sort((string[])names.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// Can only be placed on properties; PropertySorter reads it to fix display order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute { 
        private int _order; 
        public PropertyOrderAttribute(int order) { 
            _order = order; 
        }
        public int Order { get { return _order; } }
    }

    /// <summary>
    /// Sort key of a property name and its order; CompareTo assumes the other object is also a
    /// PropertyOrderPair and casts without checking.
    /// </summary>
    public class PropertyOrderPair: IComparable {
        private int _order;
        private string _name; 
        public string Name { get { return _name; } }
        public PropertyOrderPair(string name, int order) { 
            _order = order; 
            _name = name; 
        }
        public int CompareTo(object obj) { 
            int objOrder = ((PropertyOrderPair)obj)._order; 
            if(objOrder == _order) {  
                string objName = ((PropertyOrderPair)obj)._name;
                // Ties on order fall back to string.Compare, a culture-sensitive name comparison.
                return string.Compare(_name, objName);
            } 
            // Example: order 1 against order 3 gives -1, so the order-1 property is listed first.
            return (objOrder > _order) ? -1 : 1; 
        } 
    }
}
