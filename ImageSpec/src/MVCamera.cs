/*
 * Drives an industrial camera through the MvCamCtrl.NET SDK behind the BaseCamera contract.
 * OpenCamera enumerates GigE and USB3 devices into a static list, opens the first one and
 * registers ImageCallbackFunc. SetCamera then writes exposure, frame rate, binning, Mono12 format,
 * trigger settings, gain and an optional ROI height, and reads the resulting width and height back
 * into the base sizes. StartGrab and StopGrab switch the SDK stream and the m_bGrabbing flag.
 * While streaming, the SDK calls ImageCallbackFunc for each frame, and it passes a managed copy of
 * the bytes to GrabedOneFrameData. Most failures come back as strings, where an empty string means
 * success.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using MvCamCtrl.NET;
using Newtonsoft.Json;

namespace ImageSpec
{
    /// <summary>
    /// Wraps one SDK handle, m_MyCamera, which exists from a successful OpenCamera until
    /// CloseCamera sets it back to null. Most public members check it for null first and return an
    /// empty or zero result without it.
    /// </summary>
    public class MVCamera : BaseCamera
    {
        /// <summary>
        /// Keeps the registered delegate referenced by this object for the camera's lifetime. A
        /// delegate held only by native code can be garbage-collected while the SDK still calls it.
        /// </summary>
        public MyCamera.cbOutputExdelegate ImageCallback;
        public bool isTriggerMode;
        public MyCamera m_MyCamera;

        /// <summary>
        /// StartGrab sets this before the SDK starts streaming. A failed start, StopGrab and
        /// CloseCamera clear it. StopGrab returns early while it is false, so a second stop does
        /// nothing.
        /// </summary>
        private bool m_bGrabbing;
        /// <summary>
        /// Static, so one lock is shared by every MVCamera instance, and frame callbacks from
        /// different cameras run one at a time.
        /// </summary>
        private static object BufForDriverLock = new object();
        private Thread m_hReceiveThread;
        /// <summary>
        /// Class-wide device list filled by DeviceListAcq. OpenCamera, GetDeviceType, GetDeviceInfo
        /// and IsCameraConnect all read it, so a later enumeration by any caller changes what the
        /// others see.
        /// </summary>
        public static MyCamera.MV_CC_DEVICE_INFO_LIST m_stDeviceList = new MyCamera.MV_CC_DEVICE_INFO_LIST();
        /// <summary>
        /// StartGrab resets its length and pixel type before each stream starts.
        /// </summary>
        MyCamera.MV_FRAME_OUT_INFO_EX m_stFrameInfo = new MyCamera.MV_FRAME_OUT_INFO_EX();
        /// <summary>
        /// Win32 block copy of count bytes from src to dest, with no overlap handling.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CopyMemory")]
        public static extern void CopyMemory(IntPtr dest, IntPtr src, uint count);

        /// <summary>
        /// Window handle for the SDK display call. It stays IntPtr.Zero until a caller sets it.
        /// </summary>
        public IntPtr displayHandle = IntPtr.Zero;
        /// <summary>
        /// Byte capacity of m_BufForDriver, kept next to the pointer so a frame's length can be
        /// compared against it.
        /// </summary>
        private uint m_nBufSizeForDriver = 0;
        private IntPtr m_BufForDriver = IntPtr.Zero;

        public MVCamera(DefaultSetting _defaultSetting) : base(_defaultSetting)
        {
        }

        /// <summary>
        /// Returns false without calling the SDK when there is no handle or the last enumeration
        /// counted no devices. Otherwise it asks the SDK. The count comes from the shared static
        /// list, so a re-enumeration that finds nothing makes an open handle read as disconnected.
        /// </summary>
        public override bool IsCameraConnect
        {
            get
            {
                if (m_MyCamera == null)
                {
                    return false;
                }

                if (m_stDeviceList.nDeviceNum == 0)
                {
                    return false;
                }

                return m_MyCamera.MV_CC_IsDeviceConnected_NET();
            }
        }

        /// <summary>
        /// 设置相机参数
        /// </summary>
        /// <returns></returns>
        public override string SetCamera()
        {
            // With no open handle nothing is written, and the empty string is returned, which
            // callers read as success.
            if (m_MyCamera == null)
            {
                return string.Empty;
            }

            // Failures are appended here instead of returned, so every remaining setting is still
            // attempted and the caller gets all failure texts joined. x8 formats a code as eight
            // hex digits, so a code of 0x106 appears as "00000106".
            var errmsg = string.Empty;

            // Auto exposure is written before the manual ExposureTime. Unlike the writes that
            // follow, its result is not collected.
            m_MyCamera.MV_CC_SetEnumValue_NET("ExposureAuto", 0);

            var nRet = m_MyCamera.MV_CC_SetFloatValue_NET("ExposureTime", (float) defaultSetting.ExposureTime);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set ExposureTime failed:{nRet:x8}";
            }


            // The enable flag is written before the rate value. Each failure is recorded on its
            // own.
            nRet = m_MyCamera.MV_CC_SetBoolValue_NET("AcquisitionFrameRateEnable", true);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set AcquisitionFrameRateEnable failed:{nRet:x8}";
            }

            nRet = m_MyCamera.MV_CC_SetFloatValue_NET("AcquisitionFrameRate", (float) defaultSetting.AcquisitionFrameRate);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set AcquisitionFrameRate failed:{nRet:x8}";
            }
            // Binning values are cast straight from the setting enums, so each enum member's
            // number must equal the camera's enumeration entry.
            nRet = m_MyCamera.MV_CC_SetEnumValue_NET("BinningHorizontal", (uint) defaultSetting.BinningHorizontal);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set BinningHorizontal failed:{nRet:x8}";
            }

            nRet = m_MyCamera.MV_CC_SetEnumValue_NET("BinningVertical", (uint) defaultSetting.BinningVertical);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set BinningVertical failed:{nRet:x8}";
            }

            // Mono12 is always written, whatever the settings hold. The base bit depth becomes 12
            // on the next step even if this write fails.
            nRet = m_MyCamera.MV_CC_SetEnumValue_NET("PixelFormat",
                (uint) MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono12);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set PixelFormat failed:{nRet:x8}";
            }

            bit = 12;

            // This struct is not used until the Width and Height reads below, where it is reused
            // for both.
            var value = new MyCamera.MVCC_INTVALUE();
            // Software is selected as the trigger source, but trigger mode is then switched off,
            // so the camera runs freely at the frame rate set above.
            nRet = m_MyCamera.MV_CC_SetEnumValue_NET("TriggerSource",
                (uint) MyCamera.MV_CAM_TRIGGER_SOURCE.MV_TRIGGER_SOURCE_SOFTWARE);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set TriggerSource failed:{nRet:x8}";
            }

            nRet = m_MyCamera.MV_CC_SetEnumValue_NET("TriggerMode",
                (uint) MyCamera.MV_CAM_TRIGGER_MODE.MV_TRIGGER_MODE_OFF); //Off 0
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Set TriggerMode failed:{nRet:x8}";
            }

            // If the requested gain is rejected, the code reads the feature's range and retries
            // with its maximum. It also stores that maximum in defaultSetting so the setting
            // matches the camera. Example: a request of 30 on a camera whose top is 24 leaves both
            // the camera and defaultSetting.Gain at 24.
            nRet = m_MyCamera.MV_CC_SetFloatValue_NET("Gain", defaultSetting.Gain);
            if (nRet != MyCamera.MV_OK)
            {
                MyCamera.MVCC_FLOATVALUE fm = new MyCamera.MVCC_FLOATVALUE();
                nRet = m_MyCamera.MV_CC_GetFloatValue_NET("Gain", ref fm);
                if (nRet != MyCamera.MV_OK)
                {
                    errmsg += $"Get Gain failed:{nRet:x8}";
                }

                nRet = m_MyCamera.MV_CC_SetFloatValue_NET("Gain", fm.fMax);
                if (nRet != MyCamera.MV_OK)
                {
                    errmsg += $"Set Gain failed:{nRet:x8}";
                }

                defaultSetting.Gain = fm.fMax;
            }

            // The ROI is applied before Width and Height are read, so the recorded sizes reflect
            // the reduced height and offset.
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                SetROI(defaultSetting.ROIZoneSize, defaultSetting.ROIZoneOffset);
            }

            // The sizes are read after every write because binning and ROI change them. If a read
            // fails, value keeps its previous contents.
            nRet = m_MyCamera.MV_CC_GetIntValue_NET("Width", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Get width failed:{nRet:x8}";
            }

            baslerWidth = (int) value.nCurValue;

            nRet = m_MyCamera.MV_CC_GetIntValue_NET("Height", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                errmsg += $"Get height failed:{nRet:x8}";
            }

            baslerHeight = (int) value.nCurValue;
            // Example: a width of 2048 and a height of 200 give a pixelCount of 409600.
            pixelCount = baslerWidth * baslerHeight;
            return errmsg;
        }

        /// <summary>
        /// Only the first enumerated device is opened. An enumeration error, an empty list or a
        /// failed open each return a message before OnCameraOpened is raised and the base open
        /// runs.
        /// </summary>
        public override string OpenCamera()
        {
            string errmsg = DeviceListAcq();
            if (!string.IsNullOrEmpty(errmsg))
            {
                return errmsg;
            }

            // Both the pointer array and the reported count are checked before element 0 is read.
            if (m_stDeviceList.pDeviceInfo.Length == 0)
            {
                return "Camera not found";
            }

            if (m_stDeviceList.nDeviceNum == 0)
            {
                return "Camera not found";
            }

            errmsg = OpenCamera(m_stDeviceList.pDeviceInfo[0]);
            if (!string.IsNullOrEmpty(errmsg))
            {
                return errmsg;
            }

            OnCameraOpened(null, null);
            return base.OpenCamera();
        }
        /// <summary>
        /// The base close runs first. Then the grabbing flag is cleared without calling
        /// StopGrabbing, and the SDK handle is closed, destroyed and set to null, so a later
        /// OpenCamera creates a new MyCamera.
        /// </summary>
        public override void CloseCamera()
        {
            base.CloseCamera();
            if (m_bGrabbing)
            {
                m_bGrabbing = false;
            }

            if (m_BufForDriver != IntPtr.Zero)
            {
                Marshal.Release(m_BufForDriver);
            }

            // The null-conditional calls let CloseCamera run when no device was ever opened.
            // OnCameraClosed is raised in that case too.
            m_MyCamera?.MV_CC_CloseDevice_NET();
            m_MyCamera?.MV_CC_DestroyDevice_NET();

            m_MyCamera = null;

            OnCameraClosed(null, null);
        }


        /// <summary>
        /// Takes a pointer to one MV_CC_DEVICE_INFO entry of the device list and marshals it into a
        /// managed struct. It then turns that entry into an open SDK handle with the serial number,
        /// packet size, acquisition mode, trigger mode and frame callback set, and returns empty on
        /// success.
        /// </summary>
        private string OpenCamera(IntPtr ptr)
        {
            var form = (MyCamera.MV_CC_DEVICE_INFO) Marshal.PtrToStructure(ptr, typeof(MyCamera.MV_CC_DEVICE_INFO));
            if (m_MyCamera == null)
            {
                m_MyCamera = new MyCamera();
                if (m_MyCamera == null)
                {
                    return "Open camera fail";
                }
            }

            // Any handle left from an earlier open is destroyed before CreateDevice binds this
            // object to the chosen device.
            m_MyCamera.MV_CC_DestroyDevice_NET();
            var bRet = m_MyCamera.MV_CC_IsDeviceConnected_NET();
            var nRet = m_MyCamera.MV_CC_CreateDevice_NET(ref form);
            if (nRet != MyCamera.MV_OK)
            {
                return "Open camera fail";
            }

            // ch:打开设备 | en:Open device
            nRet = m_MyCamera.MV_CC_OpenDevice_NET();
            if (nRet != MyCamera.MV_OK)
            {
                // On an open failure the created handle is destroyed, so the next attempt can
                // reuse the same MyCamera object.
                m_MyCamera.MV_CC_DestroyDevice_NET();
                return GetErrorMsg("Device open fail!", nRet);
            }

            // The serial number comes from the transport-specific block of the device info.
            // Transports other than GigE and USB3 leave CameraSerialNumber unchanged.
            if (form.nTLayerType == MyCamera.MV_GIGE_DEVICE)
            {
                MyCamera.MV_GIGE_DEVICE_INFO device_info =
                    (MyCamera.MV_GIGE_DEVICE_INFO) MyCamera.ByteToStruct(form.SpecialInfo.stGigEInfo,
                        typeof(MyCamera.MV_GIGE_DEVICE_INFO));
                //设置序列号
                CameraSerialNumber = device_info.chSerialNumber;
            }
            else if (form.nTLayerType == MyCamera.MV_USB_DEVICE)
            {
                //U3V 相机才有
                MyCamera.MV_USB3_DEVICE_INFO stUsbInfo =
                    (MyCamera.MV_USB3_DEVICE_INFO) MyCamera.ByteToStruct(form.SpecialInfo.stUsb3VInfo,
                        typeof(MyCamera.MV_USB3_DEVICE_INFO));
                CameraSerialNumber = stUsbInfo.chSerialNumber;
            }

            // For GigE, the SDK's optimal packet size is written to GevSCPSPacketSize. A
            // non-positive result is an SDK error code and aborts the open. Example: -1 is
            // reported as FFFFFFFF.
            if (form.nTLayerType == MyCamera.MV_GIGE_DEVICE)
            {
                //GigE相机才有SCPS包长属性
                int nPacketSize = m_MyCamera.MV_CC_GetOptimalPacketSize_NET();
                if (nPacketSize > 0)
                {
                    nRet = m_MyCamera.MV_CC_SetIntValue_NET("GevSCPSPacketSize", (uint) nPacketSize);
                    if (nRet != MyCamera.MV_OK)
                    {
                        return GetErrorMsg("Set Packet Size failed!", nRet);
                    }
                }
                else
                {
                    return GetErrorMsg("Get Packet Size failed!", nPacketSize);
                }
            }
            // Continuous acquisition with the trigger off means frames flow as soon as StartGrab
            // starts the stream. The results of these two writes are not checked.
            m_MyCamera.MV_CC_SetEnumValue_NET("AcquisitionMode", (uint) MyCamera.MV_CAM_ACQUISITION_MODE.MV_ACQ_MODE_CONTINUOUS);

            m_MyCamera.MV_CC_SetEnumValue_NET("TriggerMode", (uint) MyCamera.MV_CAM_TRIGGER_MODE.MV_TRIGGER_MODE_OFF);
            // ch:注册抓图回调 | en:Register image callback
            ImageCallback = ImageCallbackFunc;
            // Frames reach the application only through this callback, so registration has to
            // happen before StartGrab. The user pointer passed is zero.
            nRet = m_MyCamera.MV_CC_RegisterImageCallBackEx_NET(ImageCallback, (IntPtr) 0);
            if (nRet != MyCamera.MV_OK)
            {
                return "Register image callback failed!";
            }

            return string.Empty;
        }


        /// <summary>
        /// Needs a successful OpenCamera first, because m_MyCamera is used here without a null
        /// check.
        /// </summary>
        public override string StartGrab()
        {
            // ch:标志位设置为true | en:Set flag bit true
            m_bGrabbing = true;

            // Clears the cached frame length and pixel type, so header data from an earlier stream
            // is not taken as current.
            m_stFrameInfo.nFrameLen = 0;//取流之前先清除帧长度
            m_stFrameInfo.enPixelType = MyCamera.MvGvspPixelType.PixelType_Gvsp_Undefined;

            // ch:开始采集 | en:Start Grabbing
            int nRet = m_MyCamera.MV_CC_StartGrabbing_NET();
            if (nRet != MyCamera.MV_OK)
            {
                // The flag is rolled back, so StopGrab will not try to stop a stream that never
                // started.
                m_bGrabbing = false;
                return GetErrorMsg("Start Grabbing Fail!", nRet);
            }

            deviceStatus = DeviceStatus.Running;
            OnGrabStarted(null, null);
            return string.Empty;
        }

        /// <summary>
        /// A stop failure is not returned. It goes to GrabException as a formatted message, and
        /// OnGrabStoped is raised either way.
        /// </summary>
        public override void StopGrab()
        {
            if (!m_bGrabbing) // ch:是否在抓图 | en:Check if image acquisition
            {
                return;
            }

            m_bGrabbing = false;
            int nRet = m_MyCamera.MV_CC_StopGrabbing_NET();
            if (nRet != MyCamera.MV_OK)
            {
                GrabException?.Invoke(null, GetErrorMsg("Stop Grabbing Fail!", nRet));
            }

            OnGrabStoped(null, null);
        }

        /// <summary>
        /// Resets the shared count and refills the class-wide list with both GigE and USB3 devices.
        /// Callers in every instance see the new list.
        /// </summary>
        public static string DeviceListAcq()
        {
            System.GC.Collect();
            m_stDeviceList.nDeviceNum = 0;

            // ch:创建设备列表 | en:Create Device List
            int nRet = MyCamera.MV_CC_EnumDevices_NET(MyCamera.MV_GIGE_DEVICE | MyCamera.MV_USB_DEVICE, ref m_stDeviceList);
            if (0 != nRet)
            {
                return GetErrorMsg("Enumerate devices fail!", 0);
            }

            return string.Empty;
        }

        /// <summary>
        /// Re-enumerates and classifies only the first device. It returns 1 when that device's GigE
        /// or USB3 model name contains "MV-", and 2 for any other model name. It returns 0 when no
        /// device is counted or the first device uses another transport. The enumeration's error
        /// text is discarded here.
        /// </summary>
        public static int GetDeviceType()
        {
            DeviceListAcq();

            if (m_stDeviceList.nDeviceNum > 0)
            {
                MyCamera.MV_CC_DEVICE_INFO device_info =
                    (MyCamera.MV_CC_DEVICE_INFO) Marshal.PtrToStructure(m_stDeviceList.pDeviceInfo[0],
                        typeof(MyCamera.MV_CC_DEVICE_INFO));

                if (device_info.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                {
                    MyCamera.MV_GIGE_DEVICE_INFO gigeInfo =
                        (MyCamera.MV_GIGE_DEVICE_INFO) MyCamera.ByteToStruct(device_info.SpecialInfo.stGigEInfo,
                            typeof(MyCamera.MV_GIGE_DEVICE_INFO));
                    if (gigeInfo.chModelName.Contains("MV-"))
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
                else if (device_info.nTLayerType == MyCamera.MV_USB_DEVICE)
                {
                    MyCamera.MV_USB3_DEVICE_INFO usbInfo =
                        (MyCamera.MV_USB3_DEVICE_INFO) MyCamera.ByteToStruct(device_info.SpecialInfo.stUsb3VInfo,
                            typeof(MyCamera.MV_USB3_DEVICE_INFO));
                    if (usbInfo.chModelName.Contains("MV-"))
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }

            return 0;
        }


        /// <summary>
        /// Builds one label per device already in the shared list without enumerating again, so
        /// DeviceListAcq or OpenCamera must run first. A label is "GEV: " or "U3V: ", then the
        /// user-defined name, or the manufacturer and model when that name is empty, then the
        /// serial in parentheses, e.g. "U3V: Line1 (SN01)". Devices on other transports add no
        /// entry, so the list can be shorter than nDeviceNum.
        /// </summary>
        public static System.Collections.Generic.List<string> GetDeviceInfo()
        {
            GC.Collect();

            System.Collections.Generic.List<string> tempLstDevInfo = new System.Collections.Generic.List<string>();
            for (int i = 0; i < m_stDeviceList.nDeviceNum; i++)
            {
                MyCamera.MV_CC_DEVICE_INFO device_info =
                    (MyCamera.MV_CC_DEVICE_INFO) Marshal.PtrToStructure(m_stDeviceList.pDeviceInfo[i],
                        typeof(MyCamera.MV_CC_DEVICE_INFO));

                if (device_info.nTLayerType == MyCamera.MV_GIGE_DEVICE)
                {
                    MyCamera.MV_GIGE_DEVICE_INFO gigeInfo =
                        (MyCamera.MV_GIGE_DEVICE_INFO) MyCamera.ByteToStruct(device_info.SpecialInfo.stGigEInfo,
                            typeof(MyCamera.MV_GIGE_DEVICE_INFO));
                    if (gigeInfo.chUserDefinedName != "")
                    {
                        tempLstDevInfo.Add("GEV: " + gigeInfo.chUserDefinedName + " (" + gigeInfo.chSerialNumber +
                                           ")");
                    }
                    else
                    {
                        tempLstDevInfo.Add("GEV: " + gigeInfo.chManufacturerName + " " + gigeInfo.chModelName + " (" +
                                           gigeInfo.chSerialNumber + ")");
                    }
                }
                else if (device_info.nTLayerType == MyCamera.MV_USB_DEVICE)
                {
                    MyCamera.MV_USB3_DEVICE_INFO usbInfo =
                        (MyCamera.MV_USB3_DEVICE_INFO) MyCamera.ByteToStruct(device_info.SpecialInfo.stUsb3VInfo,
                            typeof(MyCamera.MV_USB3_DEVICE_INFO));
                    if (usbInfo.chUserDefinedName != "")
                    {
                        tempLstDevInfo.Add("U3V: " + usbInfo.chUserDefinedName + " (" + usbInfo.chSerialNumber + ")");
                    }
                    else
                    {
                        tempLstDevInfo.Add("U3V: " + usbInfo.chManufacturerName + " " + usbInfo.chModelName + " (" +
                                           usbInfo.chSerialNumber + ")");
                    }
                }
            }

            return tempLstDevInfo;
        }

        /// <summary>
        /// A code of zero returns the message unchanged. Any other code appends ": Error =" and the
        /// code in uppercase hex, e.g. 255 becomes "Fail: Error =FF". A code that matches one of
        /// the listed SDK constants also gets a fixed English description appended. Unmatched codes
        /// keep only the hex.
        /// </summary>
        static string GetErrorMsg(string csMessage, Int32 nErrorNum)
        {
            string errorMsg = "";
            if (nErrorNum == 0)
            {
                errorMsg = csMessage;
            }
            else
            {
                errorMsg = csMessage + ": Error =" + String.Format("{0:X}", nErrorNum);
            }

            switch (nErrorNum)
            {
                case MyCamera.MV_E_HANDLE:
                    errorMsg += " Error or invalid handle ";
                    break;
                case MyCamera.MV_E_SUPPORT:
                    errorMsg += " Not supported function ";
                    break;
                case MyCamera.MV_E_BUFOVER:
                    errorMsg += " Cache is full ";
                    break;
                case MyCamera.MV_E_CALLORDER:
                    errorMsg += " Function calling order error ";
                    break;
                case MyCamera.MV_E_PARAMETER:
                    errorMsg += " Incorrect parameter ";
                    break;
                case MyCamera.MV_E_RESOURCE:
                    errorMsg += " Applying resource failed ";
                    break;
                case MyCamera.MV_E_NODATA:
                    errorMsg += " No data ";
                    break;
                case MyCamera.MV_E_PRECONDITION:
                    errorMsg += " Precondition error, or running environment changed ";
                    break;
                case MyCamera.MV_E_VERSION:
                    errorMsg += " Version mismatches ";
                    break;
                case MyCamera.MV_E_NOENOUGH_BUF:
                    errorMsg += " Insufficient memory ";
                    break;
                case MyCamera.MV_E_UNKNOW:
                    errorMsg += " Unknown error ";
                    break;
                case MyCamera.MV_E_GC_GENERIC:
                    errorMsg += " General error ";
                    break;
                case MyCamera.MV_E_GC_ACCESS:
                    errorMsg += " Node accessing condition error ";
                    break;
                case MyCamera.MV_E_ACCESS_DENIED:
                    errorMsg += " No permission ";
                    break;
                case MyCamera.MV_E_BUSY:
                    errorMsg += " Device is busy, or network disconnected ";
                    break;
                case MyCamera.MV_E_NETER:
                    errorMsg += " Network error ";
                    break;
            }

            return errorMsg;
        }

        private void ImageCallbackFunc00(IntPtr pData, ref MyCamera.MV_FRAME_OUT_INFO_EX pFrameInfo, IntPtr pUser)
        {
            int i = (int) pUser;

            lock (BufForDriverLock)
            {
                // The buffer is reallocated only when it is missing or shorter than the incoming
                // frame, so its size only grows.
                if (m_BufForDriver == IntPtr.Zero || pFrameInfo.nFrameLen > m_nBufSizeForDriver)
                {
                    if (m_BufForDriver != IntPtr.Zero)
                    {
                        Marshal.Release(m_BufForDriver);
                        m_BufForDriver = IntPtr.Zero;
                    }

                    m_BufForDriver = Marshal.AllocHGlobal((Int32) pFrameInfo.nFrameLen);
                    if (m_BufForDriver == IntPtr.Zero)
                    {
                        return;
                    }

                    m_nBufSizeForDriver = pFrameInfo.nFrameLen;
                }

                m_stFrameInfo = pFrameInfo;
                CopyMemory(m_BufForDriver, pData, pFrameInfo.nFrameLen);
            }

            MyCamera.MV_DISPLAY_FRAME_INFO stDisplayInfo = new MyCamera.MV_DISPLAY_FRAME_INFO();
            stDisplayInfo.hWnd = displayHandle;
            stDisplayInfo.pData = pData;
            stDisplayInfo.nDataLen = pFrameInfo.nFrameLen;
            stDisplayInfo.nWidth = pFrameInfo.nWidth;
            stDisplayInfo.nHeight = pFrameInfo.nHeight;
            stDisplayInfo.enPixelType = pFrameInfo.enPixelType;
            m_MyCamera.MV_CC_DisplayOneFrame_NET(ref stDisplayInfo);
        }

        /// <summary>
        /// Runs on the SDK's callback thread for each frame. It copies exactly nFrameLen native
        /// bytes into a new managed array and calls GrabedOneFrameData while still holding the
        /// shared lock, so a slow handler delays every camera's next frame. Example: a 2048 x 200
        /// Mono12 frame, stored as two bytes per pixel, arrives as 819200 bytes.
        /// </summary>
        private void ImageCallbackFunc(IntPtr pData, ref MyCamera.MV_FRAME_OUT_INFO_EX pFrameInfo, IntPtr pUser)
        {
            lock (BufForDriverLock)
            {
                Byte[] RawBytes = new Byte[pFrameInfo.nFrameLen];
                Marshal.Copy(pData, RawBytes, 0, (int) pFrameInfo.nFrameLen);
                GrabedOneFrameData(RawBytes);
            }
        }

        /// <summary>
        /// Fills the caller's cameraProperty with current camera values and stops at the first
        /// failed read, returning its message. Fields written before the failure keep their new
        /// values. Without a handle it returns empty and leaves cameraProperty untouched.
        /// </summary>
        public override string GetCameraProperty(CameraProperty cameraProperty)
        {
            if (m_MyCamera == null)
            {
                return string.Empty;
            }

            MyCamera.MVCC_INTVALUE value = new MyCamera.MVCC_INTVALUE();
            MyCamera.MVCC_FLOATVALUE floatValue = new MyCamera.MVCC_FLOATVALUE();
            MyCamera.MVCC_ENUMVALUE enumValue = new MyCamera.MVCC_ENUMVALUE();
            int nRet = 0;
            nRet = m_MyCamera.MV_CC_GetIntValue_NET("Width", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get width failed:{nRet:x8}";
            }

            int dxImageWidth = (int) value.nCurValue;

            nRet = m_MyCamera.MV_CC_GetIntValue_NET("Height", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get height failed:{nRet:x8}";
            }

            int dxImageHeight = (int) value.nCurValue;
            // Sensor width is also stored as ImageHeight, and sensor height as WaveCount. For a
            // 2048 x 200 image that gives an ImageHeight of 2048 and a WaveCount of 200.
            cameraProperty.Width = cameraProperty.ImageHeight = dxImageWidth;
            cameraProperty.Height = cameraProperty.WaveCount = dxImageHeight;

            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("BinningHorizontal", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get BinningHorizontal failed:{nRet:x8}";
            }

            // SDK enumeration values are cast directly to the application enums, which works only
            // while their numbers match.
            cameraProperty.BinningHorizontal = (BinningHorizontal) enumValue.nCurValue;

            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("BinningVertical", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get BinningVertical failed:{nRet:x8}";
            }

            cameraProperty.BinningVertical = (BinningVertical) enumValue.nCurValue;


            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("ExposureAuto", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get ExposureAuto failed:{nRet:x8}";
            }

            cameraProperty.ExposureAuto = (AutoExposure) enumValue.nCurValue;

            nRet = m_MyCamera.MV_CC_GetFloatValue_NET("ExposureTime", ref floatValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get ExposureTime failed:{nRet:x8}";
            }

            // Exposure is truncated to an integer, e.g. 1999.7 becomes 1999. Frame rate, in
            // contrast, is rounded to two decimals below.
            cameraProperty.ExposureTime = (int) floatValue.fCurValue;

            nRet = m_MyCamera.MV_CC_GetFloatValue_NET("Gain", ref floatValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Gain failed:{nRet:x8}";
            }

            cameraProperty.Gain = floatValue.fCurValue;

            nRet = m_MyCamera.MV_CC_GetFloatValue_NET("AcquisitionFrameRate", ref floatValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get AcquisitionFrameRate failed:{nRet:x8}";
            }

            cameraProperty.AcquisitionFrameRate = Math.Round(floatValue.fCurValue, 2);

            bool en = false;
            nRet = m_MyCamera.MV_CC_GetBoolValue_NET("AcquisitionFrameRateEnable", ref en);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get AcquisitionFrameRateEnable failed:{nRet:x8}";
            }

            cameraProperty.AcquisitionFrameRateEnable = en;

            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("TriggerMode", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Trigger Mode failed:{nRet:x8}";
            }

            cameraProperty.TriggerMode = (TriggerMode) enumValue.nCurValue;


            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("TriggerSource", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Trigger Mode failed:{nRet:x8}";
            }

            if (enumValue.nCurValue == ((uint) MyCamera.MV_CAM_TRIGGER_SOURCE
                    .MV_TRIGGER_SOURCE_SOFTWARE)) //这里一定默认Software
            {
                cameraProperty.TriggerSource = TriggerSource.Software;
            }
            else
            {
                cameraProperty.TriggerSource = TriggerSource.Software;
            }

            nRet = m_MyCamera.MV_CC_GetEnumValue_NET("PixelFormat", ref enumValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get PixelFormat Mode failed:{nRet:x8}";
            }

            // Mono8, Mono12 and packed Mono12 map directly. Any other camera format is reported as
            // Mono12.
            switch ((MyCamera.MvGvspPixelType) enumValue.nCurValue)
            {
                case MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono8:
                    cameraProperty.PixelFormat = PixelFormatParameter.Mono8;
                    break;
                case MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono12:
                    cameraProperty.PixelFormat = PixelFormatParameter.Mono12;
                    break;

                case MyCamera.MvGvspPixelType.PixelType_Gvsp_Mono12_Packed:
                    cameraProperty.PixelFormat = PixelFormatParameter.Mono12p;
                    break;
                default:
                    cameraProperty.PixelFormat = PixelFormatParameter.Mono12;
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads HeightMax and then WidthMax. After a failure, imgMaxSize holds only what was read
        /// before it, so callers must check the returned string first.
        /// </summary>
        private string GetMaxSize(out Size imgMaxSize)
        {
            imgMaxSize = new Size();
            int nRet = 0;
            MyCamera.MVCC_INTVALUE value = new MyCamera.MVCC_INTVALUE();

            nRet = m_MyCamera.MV_CC_GetIntValue_NET("HeightMax", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Height Fail！{nRet}";
            }

            imgMaxSize.Height = (int) value.nCurValue;
            nRet = m_MyCamera.MV_CC_GetIntValue_NET("WidthMax", ref value);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Width Fail！{nRet}";
            }

            imgMaxSize.Width = (int) value.nCurValue;
            return string.Empty;
        }

        /// <summary>
        /// Offsets are zeroed first so the full width and height range is available for the size
        /// writes. Sizes and offsets are then computed from the maximum size and rounded down with
        /// integer division: width to a multiple of 32, height and both offsets to multiples of 16.
        /// Example: a product of 2448 gives 2448 / 32 = 76, and 76 * 32 = 2432.
        /// </summary>
        public string SetRoi(int width, int height, int offX, int offY)
        {
            if (m_MyCamera == null)
            {
                return string.Empty;
            }

            int nRet = 0;
            var errmsg = GetMaxSize(out Size imgMaxSize);
            if (!string.IsNullOrEmpty(errmsg))
            {
                return errmsg;
            }

            nRet = m_MyCamera.MV_CC_SetIntValue_NET("OffsetX", 0);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set OffsetX Fail！{nRet}";
            }

            nRet = m_MyCamera.MV_CC_SetIntValue_NET("OffsetY", 0);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set OffsetY Fail！{nRet}";
            }

            uint Wvalue = (uint) ((width * imgMaxSize.Width) / 32) * 32;
            nRet = m_MyCamera.MV_CC_SetIntValue_NET("Width", Wvalue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set Width Fail！{nRet}";
            }

            uint Hvalue = (uint) ((height * imgMaxSize.Height) / 16) * 16;

            nRet = m_MyCamera.MV_CC_SetIntValue_NET("Height", Hvalue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Get Height Fail！{nRet}";
            }

            uint offXValue = (uint) ((offX * imgMaxSize.Width) / 16) * 16;

            //偶数
            nRet = m_MyCamera.MV_CC_SetIntValue_NET("OffsetX", offXValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set OffsetX Fail！{nRet}";
            }

            uint offYValue = (uint) ((offY * imgMaxSize.Height) / 16) * 16;
            nRet = m_MyCamera.MV_CC_SetIntValue_NET("OffsetY", offYValue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set OffsetY Fail！{nRet}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Changes only Height and OffsetY and leaves width and horizontal offset alone. Height is
        /// written first, so the new offset must fit within the rows that remain. m_MyCamera is not
        /// null-checked here, so the camera must already be open.
        /// </summary>
        public string SetROI(int roiSize, int offset)
        {
            // version 2.0 Only set ROI height
            int nRet = 0;
            uint Hvalue = (uint)roiSize;
            nRet = m_MyCamera.MV_CC_SetIntValue_NET("Height", Hvalue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set Height Fail！{nRet} ROI height is a multiple of 32";
            }

            // version 2.0 Only set ROI offset
            Hvalue = (uint)offset;
            nRet = m_MyCamera.MV_CC_SetIntValue_NET("OffsetY", Hvalue);
            if (nRet != MyCamera.MV_OK)
            {
                return $"Set OffsetY Fail！{nRet} ROI offset is even";
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes any float feature by name. With no handle it returns empty, which looks the same
        /// as success.
        /// </summary>
        public override string SetFloatValue(string name, float value)
        {
            if (m_MyCamera == null)
            {
                return string.Empty;
            }


            int nRet = m_MyCamera.MV_CC_SetFloatValue_NET(name, value);
            if (nRet != MyCamera.MV_OK)
            {
                return GetErrorMsg("Set " + name + " Fail!", nRet);
            }


            return string.Empty;
        }

        /// <summary>
        /// A missing handle returns 0, but a failed read throws an Exception carrying the formatted
        /// SDK message.
        /// </summary>
        public override float GetFloatValue(string name)
        {
            if (m_MyCamera == null)
            {
                return 0;
            }

            MyCamera.MVCC_FLOATVALUE floatValue = new MyCamera.MVCC_FLOATVALUE();
            int nRet = m_MyCamera.MV_CC_GetFloatValue_NET(name, ref floatValue);
            if (nRet != MyCamera.MV_OK)
            {
                throw new Exception(GetErrorMsg("Get " + name + " Fail!", nRet));
            }

            return floatValue.fCurValue;
        }
    }
}
