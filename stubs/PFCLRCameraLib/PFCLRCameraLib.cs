// Stand-in for the Photonfocus .NET camera library (PFCLRCameraLib), written from the program's calls only:
// discovers one simulated USB3 camera, 1024 × 256, Mono16, with a multi-ROI over the 256 spectral rows, whose
// frames come from stubs/Shared/SimCamera.cs on a grab thread of its own into the stream's buffer queue.
// Not vendor code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PFCLRCameraLib
{
    public enum PFCLRError { PFCLRError_NoError, PFCLRError_Steam_WaitTimeout, PFCLRError_Failed }

    public class PFCLRResult
    {
        readonly PFCLRError code;
        readonly string description;
        internal PFCLRResult(PFCLRError code = PFCLRError.PFCLRError_NoError, string description = "") { this.code = code; this.description = description; }
        internal static PFCLRResult Fail(string description) => new PFCLRResult(PFCLRError.PFCLRError_Failed, description);
        public PFCLRError GetResultCode() => code;
        public string GetDescription() => description;
    }

    public class PFCLRCameraInfo
    {
        internal string serial = "", manufacturer = "";
        public string GetSerial() => serial;
        public string GetManufacturerInfo() => manufacturer;
    }

    public class PFCLRDiscovery
    {
        byte count;
        public PFCLRResult DiscoverCameras() { count = 1; return new PFCLRResult(); }
        public byte GetCameraCount() => count;
        public PFCLRResult GetCameraInfo(ref PFCLRCameraInfo info, byte index)
        {
            if (index >= count) return PFCLRResult.Fail("No camera at index " + index);
            info = new PFCLRCameraInfo { serial = "PF0512345", manufacturer = "Photonfocus AG (simulated)" };
            return new PFCLRResult();
        }
    }

    public class PFCLRImage
    {
        internal byte[] data = new byte[0];
        public uint GetImageSize() => (uint)data.Length;
        public PFCLRResult GetImageData(ref byte[] buffer)
        {
            if (buffer == null || buffer.Length < data.Length) return PFCLRResult.Fail("Buffer too small");
            Buffer.BlockCopy(data, 0, buffer, 0, data.Length);
            return new PFCLRResult();
        }
    }

    public class PFCLRBuffer
    {
        internal byte[] frame;
        public PFCLRResult GetImage(PFCLRImage image)
        {
            if (frame == null) return PFCLRResult.Fail("Empty buffer");
            image.data = frame;
            return new PFCLRResult();
        }
    }

    public class PFCLRStream
    {
        internal readonly BlockingCollection<byte[]> queue = new BlockingCollection<byte[]>(16);

        /// <summary>Waits up to one second for the next frame.</summary>
        public PFCLRResult GetNextBuffer(ref PFCLRBuffer buffer)
        {
            if (!queue.TryTake(out byte[] frame, 1000)) return new PFCLRResult(PFCLRError.PFCLRError_Steam_WaitTimeout, "Wait timeout");
            buffer.frame = frame;
            return new PFCLRResult();
        }

        public PFCLRResult ReleaseBuffer(PFCLRBuffer buffer) { buffer.frame = null; return new PFCLRResult(); }
    }

    public class PFCLRStreamU3V : PFCLRStream { }

    public class PFCLRCamera
    {
        const int SensorWidth = 1024, SensorHeight = 256;
        bool connected;
        PFCLRStream stream;
        readonly SimCamera.Clock clock = new SimCamera.Clock();
        readonly Dictionary<string, long> ints = new Dictionary<string, long> { ["MROI_H"] = SensorHeight, ["MROI_Y"] = 0 };
        readonly Dictionary<string, double> floats = new Dictionary<string, double> { ["Gain"] = 1, ["ExposureTime"] = 1000, ["AcquisitionFrameRate"] = 100 };
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool> { ["MROI_Enable"] = false, ["EnAcquisitionFrameRate"] = false };
        readonly Dictionary<string, string[]> enums = new Dictionary<string, string[]>
        {
            // current value first, then the allowed ones
            ["PixelFormat"] = new[] { "Mono8", "Mono8", "Mono10", "Mono12", "Mono16" },
            ["ExposureMode"] = new[] { "Timed", "Timed" },
            ["AcquisitionFrameRateMode"] = new[] { "ExposureControlled", "ExposureControlled" },
        };

        int Height => bools["MROI_Enable"] ? (int)ints["MROI_H"] : SensorHeight;
        double FrameRateMax => Math.Min(1000, 1e6 / floats["ExposureTime"] - 1);
        double FrameRate => bools["EnAcquisitionFrameRate"] ? Math.Min(floats["AcquisitionFrameRate"], FrameRateMax) : FrameRateMax;

        public int IsConnected() => connected ? 1 : 0;

        public PFCLRResult Connect(PFCLRCameraInfo info)
        {
            if (info?.GetSerial() != "PF0512345") return PFCLRResult.Fail("Camera not found");
            connected = true;
            return new PFCLRResult();
        }

        public PFCLRResult Disconnect()
        {
            clock.Stop();
            connected = false;
            return new PFCLRResult();
        }

        public PFCLRResult AddStream(PFCLRStream s)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            stream = s;
            return new PFCLRResult();
        }

        /// <summary>Starts acquisition into the stream: frames at the frame rate, dropped while its queue is full.</summary>
        public PFCLRResult Grab()
        {
            if (!connected || stream == null) return PFCLRResult.Fail(connected ? "No stream" : "Not connected");
            if (clock.Running) return PFCLRResult.Fail("Already grabbing");
            while (stream.queue.TryTake(out _)) { }
            clock.Start(() => FrameRate, () =>
            {
                int h = Height, y = bools["MROI_Enable"] ? (int)ints["MROI_Y"] : 0;
                string format = enums["PixelFormat"][0];
                int bits = int.Parse(format.Substring(4));
                var frame = new byte[SensorWidth * h * (bits > 8 ? 2 : 1)];
                var pixels = bits > 8 ? frame : new byte[SensorWidth * h * 2];
                SimCamera.Fill(pixels, SensorWidth, h, floats["ExposureTime"] * floats["Gain"], (1 << bits) - 1, r => (y + r + 0.5) / SensorHeight);
                if (bits == 8) for (int i = 0; i < frame.Length; i++) frame[i] = pixels[2 * i];
                stream.queue.TryAdd(frame);
            });
            return new PFCLRResult();
        }

        /// <summary>Stops acquisition without waiting for the grab thread.</summary>
        public PFCLRResult Freeze()
        {
            clock.Stop();
            return new PFCLRResult();
        }

        public PFCLRResult GetFeatureInt(string name, ref long value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            switch (name)
            {
                case "Width": value = SensorWidth; break;
                case "Height": value = Height; break;
                case "MROI_Htot": value = Height; break;
                default:
                    if (!ints.TryGetValue(name, out value)) return PFCLRResult.Fail("Unknown feature " + name);
                    break;
            }
            return new PFCLRResult();
        }

        /// <summary>MROI_H is 32..256 and even (MROI_Y moves up to keep the window on the sensor), MROI_Y is even and
        /// keeps the window on the sensor; both only while the multi-ROI is off and not grabbing.</summary>
        public PFCLRResult SetFeatureInt(string name, long value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            if (!ints.ContainsKey(name)) return PFCLRResult.Fail("Feature " + name + " is not writable");
            if (bools["MROI_Enable"] || clock.Running) return PFCLRResult.Fail(name + " is locked");
            bool valid = name == "MROI_H" ? value >= 32 && value <= SensorHeight && value % 2 == 0 : value >= 0 && value % 2 == 0 && value + ints["MROI_H"] <= SensorHeight;
            if (!valid) return PFCLRResult.Fail(name + " out of range: " + value);
            ints[name] = value;
            ints["MROI_Y"] = Math.Min(ints["MROI_Y"], SensorHeight - ints["MROI_H"]);
            return new PFCLRResult();
        }

        public PFCLRResult GetFeatureFloat(string name, ref double value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            if (name == "AcquisitionFrameRateMax") value = FrameRateMax;
            else if (!floats.TryGetValue(name, out value)) return PFCLRResult.Fail("Unknown feature " + name);
            return new PFCLRResult();
        }

        public PFCLRResult SetFeatureFloat(string name, double value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            bool valid = name == "Gain" ? value >= 0.1 && value < 16 : name == "ExposureTime" ? value >= 7 && value <= 1e6
                : name == "AcquisitionFrameRate" && value >= 1 && value <= FrameRateMax;
            if (!valid) return PFCLRResult.Fail(name + " out of range: " + value);
            floats[name] = value;
            return new PFCLRResult();
        }

        public PFCLRResult GetFeatureBool(string name, ref bool value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            return bools.TryGetValue(name, out value) ? new PFCLRResult() : PFCLRResult.Fail("Unknown feature " + name);
        }

        public PFCLRResult SetFeatureBool(string name, bool value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            if (!bools.ContainsKey(name)) return PFCLRResult.Fail("Unknown feature " + name);
            if (name == "MROI_Enable" && clock.Running) return PFCLRResult.Fail(name + " is locked");
            bools[name] = value;
            return new PFCLRResult();
        }

        public PFCLRResult SetFeatureEnum(string name, string value)
        {
            if (!connected) return PFCLRResult.Fail("Not connected");
            if (!enums.TryGetValue(name, out string[] values) || Array.IndexOf(values, value, 1) < 0) return PFCLRResult.Fail(name + " cannot be " + value);
            if (name == "PixelFormat" && clock.Running) return PFCLRResult.Fail(name + " is locked");
            values[0] = value;
            return new PFCLRResult();
        }
    }
}
