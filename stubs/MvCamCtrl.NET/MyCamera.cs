// Stand-in for the Hikvision MVS .NET SDK (MvCamCtrl.NET, class MyCamera), written from the program's calls only:
// enumerates one simulated USB3 Vision camera, 1920 × 1200, Mono8/Mono12 in 16 bits, binning 1/2/4, whose frames
// come from stubs/Shared/SimCamera.cs on a grab thread of its own. Not vendor code.
// The model name is "SIM-1920-U3" (not an "MV-" model, so GlobalData picks BaslerCamera for FS2/FS2X) unless the
// environment variable MVS_SIM_MODEL names another, e.g. MV-CA023-10UM for the MVCamera path.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MvCamCtrl.NET
{
    public class MyCamera
    {
        public const int MV_OK = 0;
        public const int MV_E_HANDLE = unchecked((int)0x80000000), MV_E_SUPPORT = unchecked((int)0x80000001),
            MV_E_BUFOVER = unchecked((int)0x80000002), MV_E_CALLORDER = unchecked((int)0x80000003),
            MV_E_PARAMETER = unchecked((int)0x80000004), MV_E_RESOURCE = unchecked((int)0x80000005),
            MV_E_NODATA = unchecked((int)0x80000006), MV_E_PRECONDITION = unchecked((int)0x80000007),
            MV_E_VERSION = unchecked((int)0x80000008), MV_E_NOENOUGH_BUF = unchecked((int)0x80000009),
            MV_E_UNKNOW = unchecked((int)0x800000FF), MV_E_GC_GENERIC = unchecked((int)0x80000100),
            MV_E_GC_ACCESS = unchecked((int)0x80000101), MV_E_ACCESS_DENIED = unchecked((int)0x80000200),
            MV_E_BUSY = unchecked((int)0x80000201), MV_E_NETER = unchecked((int)0x80000202);
        public const uint MV_GIGE_DEVICE = 1, MV_USB_DEVICE = 4;

        public enum MvGvspPixelType
        {
            PixelType_Gvsp_Undefined = -1,
            PixelType_Gvsp_Mono8 = 0x01080001,
            PixelType_Gvsp_Mono12 = 0x01100005,
            PixelType_Gvsp_Mono12_Packed = 0x010C0006,
        }

        /// <summary>
        /// Only the "off" value is declared here, while the SDK's trigger-mode enum also has
        /// MV_TRIGGER_MODE_ON = 1; this stub's MV_CC_SetEnumValue_NET accepts 1 for "TriggerMode"
        /// as a plain number, after which it delivers no frames.
        /// </summary>
        public enum MV_CAM_TRIGGER_MODE { MV_TRIGGER_MODE_OFF = 0 }
        public enum MV_CAM_TRIGGER_SOURCE { MV_TRIGGER_SOURCE_SOFTWARE = 7 }
        public enum MV_CAM_ACQUISITION_MODE { MV_ACQ_MODE_CONTINUOUS = 2 }

        /// <summary>
        /// Here pDeviceInfo holds exactly nDeviceNum pointers (an empty array when no camera is
        /// listed), while the SDK declares it as a fixed-length array; reading entries below
        /// nDeviceNum works the same with both.
        /// </summary>
        public struct MV_CC_DEVICE_INFO_LIST
        {
            public uint nDeviceNum;
            /// <summary>Pointers to MV_CC_DEVICE_INFO in the SDK's memory.</summary>
            public IntPtr[] pDeviceInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MV_CC_DEVICE_INFO
        {
            public uint nTLayerType;
            public SPECIAL_INFO SpecialInfo;
        }

        /// <summary>The transport layer's device info as bytes, read with ByteToStruct.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SPECIAL_INFO
        {
            /// <summary>
            /// A single 96-byte array serves both transport layers in this stub, which is just
            /// enough for the four strings below (32 + 32 + 16 + 16). In the SDK, SPECIAL_INFO is a
            /// union with larger members, and stUsb3VInfo is a field of its own rather than a
            /// second view of stGigEInfo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
            public byte[] stGigEInfo;
            public byte[] stUsb3VInfo => stGigEInfo;
        }

        /// <summary>
        /// Only the manufacturer, model, serial and user-defined name strings are declared, back to
        /// back. The SDK's GigE and USB3 Vision info structs carry further fields before and
        /// between these, so byte offsets read through ByteToStruct match only within this stub.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_GIGE_DEVICE_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string chManufacturerName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string chModelName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string chSerialNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string chUserDefinedName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MV_USB3_DEVICE_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string chManufacturerName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string chModelName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string chSerialNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string chUserDefinedName;
        }

        public struct MV_FRAME_OUT_INFO_EX
        {
            public ushort nWidth;
            public ushort nHeight;
            public uint nFrameLen;
            public MvGvspPixelType enPixelType;
        }

        public struct MV_DISPLAY_FRAME_INFO
        {
            public IntPtr hWnd;
            public IntPtr pData;
            public uint nDataLen;
            public ushort nWidth;
            public ushort nHeight;
            public MvGvspPixelType enPixelType;
        }

        public struct MVCC_INTVALUE { public uint nCurValue, nMax, nMin, nInc; }
        public struct MVCC_FLOATVALUE { public float fCurValue, fMax, fMin; }
        public struct MVCC_ENUMVALUE { public uint nCurValue; }

        public delegate void cbOutputExdelegate(IntPtr pData, ref MV_FRAME_OUT_INFO_EX pFrameInfo, IntPtr pUser);

        static IntPtr deviceInfo;

        /// <summary>Lists the simulated USB3 Vision camera when layers include MV_USB_DEVICE.</summary>
        public static int MV_CC_EnumDevices_NET(uint nTLayerType, ref MV_CC_DEVICE_INFO_LIST stDevList)
        {
            // Any layer mask that includes MV_USB_DEVICE yields the one simulated camera, and a
            // GigE-only enumeration succeeds with zero devices. The SDK instead reports whatever
            // real devices are attached on the requested layers.
            bool found = (nTLayerType & MV_USB_DEVICE) != 0;
            if (found)
            {
                var usb = new MV_USB3_DEVICE_INFO { chManufacturerName = "Simulated", chSerialNumber = "00E12345678",
                    chModelName = Environment.GetEnvironmentVariable("MVS_SIM_MODEL") ?? "SIM-1920-U3", chUserDefinedName = "" };
                var info = new MV_CC_DEVICE_INFO { nTLayerType = MV_USB_DEVICE, SpecialInfo = new SPECIAL_INFO { stGigEInfo = new byte[96] } };
                var pin = GCHandle.Alloc(info.SpecialInfo.stGigEInfo, GCHandleType.Pinned);
                Marshal.StructureToPtr(usb, pin.AddrOfPinnedObject(), false);
                pin.Free();
                if (deviceInfo == IntPtr.Zero) deviceInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MV_CC_DEVICE_INFO)));
                Marshal.StructureToPtr(info, deviceInfo, false);
            }
            stDevList.nDeviceNum = found ? 1u : 0u;
            stDevList.pDeviceInfo = found ? new[] { deviceInfo } : new IntPtr[0];
            return MV_OK;
        }

        public static object ByteToStruct(byte[] bytes, Type type)
        {
            var pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try { return Marshal.PtrToStructure(pin.AddrOfPinnedObject(), type); }
            finally { pin.Free(); }
        }

        const int SensorWidth = 1920, SensorHeight = 1200;
        bool created, open;
        // sizes and offsets in sensor pixels, shown divided by the binning
        long width = SensorWidth, height = SensorHeight, offsetX, offsetY, binH = 1, binV = 1;
        float exposure = 5000, gain, frameRate = 100;
        bool frameRateEnable;
        readonly Dictionary<string, uint> enums = new Dictionary<string, uint>
        {
            ["ExposureAuto"] = 0, ["GainAuto"] = 0, ["PixelFormat"] = (uint)MvGvspPixelType.PixelType_Gvsp_Mono8,
            ["TriggerMode"] = 0, ["TriggerSource"] = 0, ["AcquisitionMode"] = 2,
        };
        uint packetSize = 1500;
        cbOutputExdelegate callback;
        IntPtr callbackUser;
        readonly SimCamera.Clock clock = new SimCamera.Clock();
        IntPtr frameBuffer;
        int frameBufferSize;

        int State => !created ? MV_E_HANDLE : !open ? MV_E_CALLORDER : MV_OK;

        public int MV_CC_CreateDevice_NET(ref MV_CC_DEVICE_INFO stDevInfo)
        {
            if (created) return MV_E_CALLORDER;
            if (stDevInfo.nTLayerType != MV_USB_DEVICE) return MV_E_PARAMETER;
            created = true;
            return MV_OK;
        }

        public int MV_CC_DestroyDevice_NET()
        {
            if (!created) return MV_E_HANDLE;
            MV_CC_CloseDevice_NET();
            created = false;
            return MV_OK;
        }

        public int MV_CC_OpenDevice_NET()
        {
            if (!created) return MV_E_HANDLE;
            if (open) return MV_E_CALLORDER;
            open = true;
            return MV_OK;
        }

        public int MV_CC_CloseDevice_NET()
        {
            if (State != MV_OK) return State;
            clock.Stop();
            open = false;
            return MV_OK;
        }

        public bool MV_CC_IsDeviceConnected_NET() => open;

        /// <summary>GigE only; the simulated camera is a USB3 Vision device.</summary>
        public int MV_CC_GetOptimalPacketSize_NET() => MV_E_SUPPORT;

        public int MV_CC_GetIntValue_NET(string strKey, ref MVCC_INTVALUE pstValue)
        {
            if (State != MV_OK) return State;
            switch (strKey)
            {
                case "Width": pstValue = Int(width / binH, 32, (SensorWidth - offsetX) / binH, 32); break;
                case "Height": pstValue = Int(height / binV, 32, (SensorHeight - offsetY) / binV, 2); break;
                case "WidthMax": pstValue = Int(SensorWidth / binH, SensorWidth / binH, SensorWidth / binH, 1); break;
                case "HeightMax": pstValue = Int(SensorHeight / binV, SensorHeight / binV, SensorHeight / binV, 1); break;
                case "OffsetX": pstValue = Int(offsetX / binH, 0, (SensorWidth - width) / binH, 16); break;
                case "OffsetY": pstValue = Int(offsetY / binV, 0, (SensorHeight - height) / binV, 2); break;
                // This stub answers GevSCPSPacketSize, with a range and a writable value, although
                // its device is USB3 Vision. A real USB3 Vision camera has no such GigE streaming
                // node, so reading or setting it would fail there.
                case "GevSCPSPacketSize": pstValue = Int(packetSize, 576, 9000, 8); break;
                default: return MV_E_PARAMETER;
            }
            return MV_OK;
        }

        public int MV_CC_SetIntValue_NET(string strKey, uint nValue)
        {
            var v = new MVCC_INTVALUE();
            int ret = MV_CC_GetIntValue_NET(strKey, ref v);
            if (ret != MV_OK) return ret;
            if (nValue < v.nMin || nValue > v.nMax || nValue % v.nInc != 0 || strKey.EndsWith("Max")) return MV_E_PARAMETER;
            if (strKey != "GevSCPSPacketSize" && clock.Running) return MV_E_GC_ACCESS;
            switch (strKey)
            {
                case "Width": width = nValue * binH; break;
                case "Height": height = nValue * binV; break;
                case "OffsetX": offsetX = nValue * binH; break;
                case "OffsetY": offsetY = nValue * binV; break;
                default: packetSize = nValue; break;
            }
            return MV_OK;
        }

        public int MV_CC_GetFloatValue_NET(string strKey, ref MVCC_FLOATVALUE pstValue)
        {
            if (State != MV_OK) return State;
            switch (strKey)
            {
                case "ExposureTime": pstValue = new MVCC_FLOATVALUE { fCurValue = exposure, fMin = 15, fMax = 1e7f }; break;
                case "Gain": pstValue = new MVCC_FLOATVALUE { fCurValue = gain, fMin = 0, fMax = 20 }; break;
                case "AcquisitionFrameRate": pstValue = new MVCC_FLOATVALUE { fCurValue = frameRate, fMin = 0.1f, fMax = 1000 }; break;
                case "ResultingFrameRate": pstValue = new MVCC_FLOATVALUE { fCurValue = (float)FrameRate, fMin = 0, fMax = 1000 }; break;
                default: return MV_E_PARAMETER;
            }
            return MV_OK;
        }

        public int MV_CC_SetFloatValue_NET(string strKey, float fValue)
        {
            var v = new MVCC_FLOATVALUE();
            int ret = MV_CC_GetFloatValue_NET(strKey, ref v);
            if (ret != MV_OK) return ret;
            if (fValue < v.fMin || fValue > v.fMax || strKey == "ResultingFrameRate") return MV_E_PARAMETER;
            if (strKey == "ExposureTime") { if (enums["ExposureAuto"] != 0) return MV_E_GC_ACCESS; exposure = fValue; }
            else if (strKey == "Gain") { if (enums["GainAuto"] != 0) return MV_E_GC_ACCESS; gain = fValue; }
            else frameRate = fValue;
            return MV_OK;
        }

        public int MV_CC_GetEnumValue_NET(string strKey, ref MVCC_ENUMVALUE pstValue)
        {
            if (State != MV_OK) return State;
            if (strKey == "BinningHorizontal" || strKey == "BinningVertical")
                pstValue.nCurValue = (uint)(strKey == "BinningHorizontal" ? binH : binV);
            else if (enums.TryGetValue(strKey, out uint v)) pstValue.nCurValue = v;
            else return MV_E_PARAMETER;
            return MV_OK;
        }

        public int MV_CC_SetEnumValue_NET(string strKey, uint nValue)
        {
            var v = new MVCC_ENUMVALUE();
            int ret = MV_CC_GetEnumValue_NET(strKey, ref v);
            if (ret != MV_OK) return ret;
            bool valid;
            switch (strKey)
            {
                case "BinningHorizontal": case "BinningVertical": valid = nValue == 1 || nValue == 2 || nValue == 4; break;
                case "PixelFormat": valid = nValue == (uint)MvGvspPixelType.PixelType_Gvsp_Mono8 || nValue == (uint)MvGvspPixelType.PixelType_Gvsp_Mono12; break;
                case "TriggerSource": valid = nValue <= 3 || nValue == 7; break;
                default: valid = nValue <= 2; break;
            }
            if (!valid) return MV_E_PARAMETER;
            if (clock.Running && (strKey.StartsWith("Binning") || strKey == "PixelFormat")) return MV_E_GC_ACCESS;
            if (strKey == "BinningHorizontal") binH = nValue;
            else if (strKey == "BinningVertical") binV = nValue;
            else enums[strKey] = nValue;
            // sizes keep their sensor extent and are rounded to the new binning's increments
            width -= width % (32 * binH);
            height -= height % (2 * binV);
            return MV_OK;
        }

        public int MV_CC_GetBoolValue_NET(string strKey, ref bool pbValue)
        {
            if (State != MV_OK) return State;
            if (strKey != "AcquisitionFrameRateEnable") return MV_E_PARAMETER;
            pbValue = frameRateEnable;
            return MV_OK;
        }

        public int MV_CC_SetBoolValue_NET(string strKey, bool bValue)
        {
            if (State != MV_OK) return State;
            if (strKey != "AcquisitionFrameRateEnable") return MV_E_PARAMETER;
            frameRateEnable = bValue;
            return MV_OK;
        }

        public int MV_CC_RegisterImageCallBackEx_NET(cbOutputExdelegate cbOutput, IntPtr pUser)
        {
            if (State != MV_OK) return State;
            callback = cbOutput;
            callbackUser = pUser;
            return MV_OK;
        }

        /// <summary>Frames go to the registered callback on a grab thread, pData in unmanaged memory.</summary>
        public int MV_CC_StartGrabbing_NET()
        {
            if (State != MV_OK) return State;
            if (clock.Running) return MV_E_CALLORDER;
            clock.Start(() => FrameRate, () =>
            {
                if (enums["TriggerMode"] != 0) return; // waits for a trigger that never comes
                int w = (int)(width / binH), h = (int)(height / binV);
                bool mono8 = enums["PixelFormat"] == (uint)MvGvspPixelType.PixelType_Gvsp_Mono8;
                var frame = new byte[w * h * 2];
                SimCamera.Fill(frame, w, h, exposure * Math.Pow(10, gain / 20) * binH * binV, mono8 ? 255 : 4095,
                    r => (offsetY + (r + 0.5) * binV) / SensorHeight);
                int length = mono8 ? w * h : frame.Length;
                if (mono8) for (int i = 0; i < length; i++) frame[i] = frame[2 * i];
                if (frameBufferSize < length)
                {
                    Marshal.FreeHGlobal(frameBuffer);
                    frameBuffer = Marshal.AllocHGlobal(frameBufferSize = length);
                }
                Marshal.Copy(frame, 0, frameBuffer, length);
                var info = new MV_FRAME_OUT_INFO_EX { nWidth = (ushort)w, nHeight = (ushort)h, nFrameLen = (uint)length,
                    enPixelType = (MvGvspPixelType)enums["PixelFormat"] };
                callback?.Invoke(frameBuffer, ref info, callbackUser);
            });
            return MV_OK;
        }

        /// <summary>Stops the grab thread without waiting for it, so it may be called from the image callback.</summary>
        public int MV_CC_StopGrabbing_NET()
        {
            if (State != MV_OK) return State;
            if (!clock.Running) return MV_E_CALLORDER;
            clock.Stop();
            return MV_OK;
        }

        /// <summary>The stand-in has no window to draw into.</summary>
        public int MV_CC_DisplayOneFrame_NET(ref MV_DISPLAY_FRAME_INFO pDisplayInfo) => MV_E_SUPPORT;

        /// <summary>The set rate (when enabled), capped by the exposure and the sensor readout.</summary>
        double FrameRate => Math.Min(frameRateEnable ? frameRate : 1000, Math.Min(1e6 / exposure, 120000.0 * binV / height));

        static MVCC_INTVALUE Int(long cur, long min, long max, uint inc)
            => new MVCC_INTVALUE { nCurValue = (uint)cur, nMin = (uint)min, nMax = (uint)max, nInc = inc };
    }
}
