// Stand-in for the Toupcam SDK's .NET class (global class Toupcam), written from the program's calls only:
// enumerates one simulated 1280 × 1024 camera, 8 or 12 bits, whose pull-mode callback fires EVENT_IMAGE from a
// thread of its own at the set frame rate; PullImageV3 hands out the frame computed by stubs/Shared/SimCamera.cs
// for the current ROI, exposure and gain. Not vendor code.
using System;

public sealed class Toupcam : IDisposable
{
    public struct DeviceV2
    {
        public string displayname;
        public string id;
    }

    public struct FrameInfoV3
    {
        public uint width;
        public uint height;
    }

    public enum eEVENT { EVENT_IMAGE }

    public enum eOPTION
    {
        OPTION_RAW,
        OPTION_BITDEPTH,
        OPTION_PIXEL_FORMAT,
        OPTION_BANDWIDTH,
        OPTION_PRECISE_FRAMERATE,
        OPTION_MAX_PRECISE_FRAMERATE,
        OPTION_MIN_PRECISE_FRAMERATE,
    }

    public delegate void DelegateEventCallback(eEVENT nEvent);

    const string Id = "sim-toupcam-0";
    const int SensorWidth = 1280, SensorHeight = 1024;
    // precise frame rates are in tenths of a frame per second
    const int MaxPreciseFrameRate = 410, MinPreciseFrameRate = 10;
    const uint MinExposure = 100, MaxExposure = 5000000;
    const ushort MinGain = 100, MaxGain = 1600;
    uint roiX, roiY, roiWidth = SensorWidth, roiHeight = SensorHeight, exposure = 10000;
    ushort gain = 100;
    bool autoExposure = true;
    int raw, bandwidth = 100, bitDepth, preciseFrameRate = MaxPreciseFrameRate;
    readonly SimCamera.Clock clock = new SimCamera.Clock();

    /// <summary>
    /// Always lists the one simulated camera whatever is attached, whereas the SDK enumerates the
    /// cameras actually connected.
    /// </summary>
    public static DeviceV2[] EnumV2() => new[] { new DeviceV2 { displayname = "TPSIM0123456", id = Id } };

    public static Toupcam Open(string id) => id == Id ? new Toupcam() : null;

    Toupcam() { }

    /// <summary>Starts the stream; the callback gets EVENT_IMAGE for every frame until Stop.</summary>
    public bool StartPullModeWithCallback(DelegateEventCallback edelegate)
    {
        if (clock.Running || edelegate == null) return false;
        clock.Start(() => Math.Min(preciseFrameRate / 10.0, 1e6 / exposure), () => edelegate(eEVENT.EVENT_IMAGE));
        return true;
    }

    /// <summary>Stops the stream without waiting for the callback thread.</summary>
    public bool Stop()
    {
        clock.Stop();
        return true;
    }

    public void Close() => Stop();

    public void Dispose() => Close();

    /// <summary>Copies the current ROI's frame into pImageData, 2 bytes a pixel for bits 16 (8 or 12 significant bits).</summary>
    public bool PullImageV3(byte[] pImageData, int bStill, int bits, int rowPitch, out FrameInfoV3 pInfo)
    {
        int w = (int)roiWidth, h = (int)roiHeight;
        pInfo = new FrameInfoV3 { width = roiWidth, height = roiHeight };
        if (bits != 16 || rowPitch != 0 || pImageData == null || pImageData.Length < w * h * 2) return false;
        uint y = roiY;
        SimCamera.Fill(pImageData, w, h, exposure * gain / 100.0, bitDepth == 1 ? 4095 : 255, r => (y + r + 0.5) / SensorHeight);
        return true;
    }

    public bool get_Size(out int nWidth, out int nHeight)
    {
        nWidth = SensorWidth;
        nHeight = SensorHeight;
        return true;
    }

    public bool get_Roi(out uint pxOffset, out uint pyOffset, out uint pxWidth, out uint pxHeight)
    {
        pxOffset = roiX; pyOffset = roiY; pxWidth = roiWidth; pxHeight = roiHeight;
        return true;
    }

    /// <summary>Even offsets and sizes (at least 16) inside the sensor.</summary>
    public bool put_Roi(uint xOffset, uint yOffset, uint xWidth, uint yHeight)
    {
        if (((xOffset | yOffset | xWidth | yHeight) & 1) != 0 || xWidth < 16 || yHeight < 16
            || xOffset + xWidth > SensorWidth || yOffset + yHeight > SensorHeight) return false;
        roiX = xOffset; roiY = yOffset; roiWidth = xWidth; roiHeight = yHeight;
        return true;
    }

    public bool get_Option(eOPTION iOption, out int iValue)
    {
        switch (iOption)
        {
            case eOPTION.OPTION_RAW: iValue = raw; break;
            case eOPTION.OPTION_BANDWIDTH: iValue = bandwidth; break;
            case eOPTION.OPTION_BITDEPTH: iValue = bitDepth; break;
            case eOPTION.OPTION_PIXEL_FORMAT: iValue = bitDepth == 1 ? 2 : 0; break; // RAW8 = 0, RAW12 = 2
            case eOPTION.OPTION_PRECISE_FRAMERATE: iValue = preciseFrameRate; break;
            case eOPTION.OPTION_MAX_PRECISE_FRAMERATE: iValue = MaxPreciseFrameRate; break;
            case eOPTION.OPTION_MIN_PRECISE_FRAMERATE: iValue = MinPreciseFrameRate; break;
            default: iValue = 0; return false;
        }
        return true;
    }

    public bool put_Option(eOPTION iOption, int iValue)
    {
        switch (iOption)
        {
            case eOPTION.OPTION_RAW when iValue == 0 || iValue == 1: raw = iValue; break;
            case eOPTION.OPTION_BANDWIDTH when iValue >= 1 && iValue <= 100: bandwidth = iValue; break;
            case eOPTION.OPTION_BITDEPTH when iValue == 0 || iValue == 1: bitDepth = iValue; break;
            case eOPTION.OPTION_PRECISE_FRAMERATE when iValue >= MinPreciseFrameRate && iValue <= MaxPreciseFrameRate: preciseFrameRate = iValue; break;
            default: return false;
        }
        return true;
    }

    public bool get_ExpTimeRange(out uint nMin, out uint nMax, out uint nDef)
    {
        nMin = MinExposure; nMax = MaxExposure; nDef = 10000;
        return true;
    }

    public bool get_ExpoTime(out uint Time)
    {
        Time = exposure;
        return true;
    }

    public bool put_ExpoTime(uint Time)
    {
        if (Time < MinExposure || Time > MaxExposure) return false;
        exposure = Time;
        return true;
    }

    public bool get_ExpoAGainRange(out ushort nMin, out ushort nMax, out ushort nDef)
    {
        nMin = MinGain; nMax = MaxGain; nDef = MinGain;
        return true;
    }

    public bool get_ExpoAGain(out ushort AGain)
    {
        AGain = gain;
        return true;
    }

    public bool put_ExpoAGain(ushort AGain)
    {
        if (AGain < MinGain || AGain > MaxGain) return false;
        gain = AGain;
        return true;
    }

    public bool get_AutoExpoEnable(out bool bAutoExposure)
    {
        bAutoExposure = autoExposure;
        return true;
    }

    /// <summary>
    /// Only the flag is stored here, so the exposure stays where put_ExpoTime left it. With the
    /// SDK, enabling auto exposure lets the camera change the exposure itself while streaming.
    /// </summary>
    public bool put_AutoExpoEnable(bool bAutoExposure)
    {
        autoExposure = bAutoExposure;
        return true;
    }
}
