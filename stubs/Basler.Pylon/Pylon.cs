// Stand-in for the Basler pylon .NET SDK (Basler.Pylon), written from the program's calls only: one simulated
// 1920 × 1200 monochrome camera (binning, ROI zones, Mono8/Mono12) whose frames come from
// stubs/Shared/SimCamera.cs on a grab thread of its own. Not vendor code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Basler.Pylon
{
    public static class CameraInfoKey
    {
        public const string SerialNumber = "SerialNumber";
    }

    public enum GrabStrategy { OneByOne }

    public enum GrabLoop { ProvidedByStreamGrabber }

    public class GrabStopEventArgs : EventArgs { }

    public class ImageGrabbedEventArgs : EventArgs
    {
        public IGrabResult GrabResult { get; internal set; }
    }

    public interface IGrabResult
    {
        bool IsValid { get; }
        long PayloadSize { get; }
        /// <summary>Valid only while the ImageGrabbed handler runs.</summary>
        IntPtr PixelDataPointer { get; }
    }

    public class IntegerName { public readonly string Name; public IntegerName(string name) { Name = name; } }
    public class FloatName { public readonly string Name; public FloatName(string name) { Name = name; } }
    public class BooleanName { public readonly string Name; public BooleanName(string name) { Name = name; } }
    public class EnumName { public readonly string Name; public EnumName(string name) { Name = name; } }

    public static class PLCamera
    {
        public static readonly IntegerName Width = new IntegerName("Width"), Height = new IntegerName("Height"),
            OffsetX = new IntegerName("OffsetX"), OffsetY = new IntegerName("OffsetY"),
            BinningHorizontal = new IntegerName("BinningHorizontal"), BinningVertical = new IntegerName("BinningVertical"),
            ROIZoneSize = new IntegerName("ROIZoneSize"), ROIZoneOffset = new IntegerName("ROIZoneOffset");
        public static readonly FloatName ExposureTime = new FloatName("ExposureTime"), Gain = new FloatName("Gain"),
            AcquisitionFrameRate = new FloatName("AcquisitionFrameRate"), ResultingFrameRate = new FloatName("ResultingFrameRate");
        public static readonly BooleanName AcquisitionFrameRateEnable = new BooleanName("AcquisitionFrameRateEnable");
        public static readonly EnumName BinningHorizontalMode = new EnumName("BinningHorizontalMode"),
            BinningVerticalMode = new EnumName("BinningVerticalMode"), TriggerMode = new EnumName("TriggerMode"),
            TriggerSource = new EnumName("TriggerSource"), ExposureAuto = new EnumName("ExposureAuto"),
            GainAuto = new EnumName("GainAuto"), ROIZoneMode = new EnumName("ROIZoneMode"),
            ROIZoneSelector = new EnumName("ROIZoneSelector");
        public static readonly AcquisitionModeName AcquisitionMode = new AcquisitionModeName();
        public static readonly PixelFormatName PixelFormat = new PixelFormatName();

        public sealed class AcquisitionModeName : EnumName
        {
            public readonly string Continuous = "Continuous";
            internal AcquisitionModeName() : base("AcquisitionMode") { }
        }

        public sealed class PixelFormatName : EnumName
        {
            public readonly string Mono12 = "Mono12";
            internal PixelFormatName() : base("PixelFormat") { }
        }
    }

    /// <summary>A camera feature; size features are locked while grabbing.</summary>
    public class Parameter
    {
        internal Func<bool> writable = () => true;
        public bool IsWritable => writable();
    }

    public sealed class IntegerParameter : Parameter
    {
        internal Func<long> get, min, max;
        internal Action<long> set;
        public long GetValue() => get();
        public long GetMinimum() => min();
        public long GetMaximum() => max();
        public bool TrySetValue(long value)
        {
            if (!IsWritable || value < min() || value > max()) return false;
            set(value);
            return true;
        }
        public void SetValue(long value)
        {
            if (!TrySetValue(value)) throw new InvalidOperationException($"Value {value} is out of range [{min()}, {max()}] or not writable.");
        }
    }

    public sealed class FloatParameter : Parameter
    {
        internal Func<double> get;
        internal double min, max;
        internal Action<double> set;
        public double GetValue() => get();
        public double GetMinimum() => min;
        public bool TrySetValue(double value)
        {
            if (set == null || !IsWritable || value < min || value > max) return false;
            set(value);
            return true;
        }
    }

    public sealed class BooleanParameter : Parameter
    {
        internal bool value;
        public bool GetValue() => value;
        /// <summary>
        /// Sets the value and returns true without consulting IsWritable, whereas pylon's
        /// TrySetValue returns false for a parameter that is not writable.
        /// </summary>
        public bool TrySetValue(bool v) { value = v; return true; }
    }

    public sealed class EnumParameter : Parameter
    {
        internal string[] values;
        internal Func<string> get;
        internal Action<string> set;
        public string GetValue() => get();
        public bool TrySetValue(string v)
        {
            if (!IsWritable || !values.Contains(v)) return false;
            set(v);
            return true;
        }
        public void SetValue(string v)
        {
            if (!TrySetValue(v)) throw new InvalidOperationException($"'{v}' is not a valid value or the parameter is not writable.");
        }
    }

    public interface IParameterCollection
    {
        IntegerParameter this[IntegerName name] { get; }
        FloatParameter this[FloatName name] { get; }
        BooleanParameter this[BooleanName name] { get; }
        EnumParameter this[EnumName name] { get; }
        Parameter this[string name] { get; }
        bool Contains(string name);
    }

    /// <summary>
    /// AcquireContinuous here only sets AcquisitionMode to Continuous; pylon's configuration of
    /// that name also switches the triggers off, so here a TriggerMode left On keeps holding back
    /// every frame.
    /// </summary>
    public static class Configuration
    {
        /// <summary>CameraOpened handler: sets the camera to continuous acquisition.</summary>
        public static void AcquireContinuous(object sender, EventArgs e)
        {
            ((Camera)sender).Parameters[PLCamera.AcquisitionMode].SetValue(PLCamera.AcquisitionMode.Continuous);
        }
    }

    public class Camera : IDisposable, IParameterCollection
    {
        const int SensorWidth = 1920, SensorHeight = 1200;
        readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
        // sizes and offsets are kept in sensor pixels and shown divided by the binning
        long width = SensorWidth, height = SensorHeight, offsetX, offsetY, binH = 1, binV = 1;
        double exposure = 5000, gain, frameRate = 100;
        readonly long[] zoneSize = { 256, 256, 256, 256 }, zoneOffset = { 0, 300, 600, 900 };
        readonly bool[] zoneOn = new bool[4];

        /// <summary>Opens the first camera found: the simulated one.</summary>
        public Camera()
        {
            Func<bool> idle = () => !StreamGrabber.IsGrabbing;
            Int("BinningHorizontal", () => binH, v => binH = v, () => 1, () => 4, idle);
            Int("BinningVertical", () => binV, v => binV = v, () => 1, () => 4, idle);
            Int("Width", () => width / binH, v => width = v * binH, () => 16, () => (SensorWidth - offsetX) / binH, idle);
            Int("Height", () => ZonesOn ? zoneOn.Select((on, i) => on ? zoneSize[i] : 0).Sum() / binV : height / binV,
                v => height = v * binV, () => 2, () => (SensorHeight - offsetY) / binV, () => idle() && !ZonesOn);
            Int("OffsetX", () => offsetX / binH, v => offsetX = v * binH, () => 0, () => (SensorWidth - width) / binH, idle);
            Int("OffsetY", () => offsetY / binV, v => offsetY = v * binV, () => 0, () => (SensorHeight - height) / binV, idle);
            Int("ROIZoneSize", () => zoneSize[Zone] / binV, v => zoneSize[Zone] = v * binV, () => 2, () => SensorHeight / binV, idle);
            Int("ROIZoneOffset", () => zoneOffset[Zone] / binV, v => zoneOffset[Zone] = v * binV, () => 0, () => (SensorHeight - 2) / binV, idle);
            Float("ExposureTime", () => exposure, v => exposure = v, 10, 1e7);
            Float("Gain", () => gain, v => gain = v, 0, 24);
            Float("AcquisitionFrameRate", () => frameRate, v => frameRate = v, 1, 1000);
            Float("ResultingFrameRate", () => ResultingFrameRate, null, 0, 0);
            parameters["AcquisitionFrameRateEnable"] = new BooleanParameter();
            Enum("AcquisitionMode", "Continuous", "SingleFrame", "MultiFrame");
            Enum("PixelFormat", "Mono8", "Mono12").writable = idle;
            Enum("BinningHorizontalMode", "Sum", "Average");
            Enum("BinningVerticalMode", "Sum", "Average");
            Enum("TriggerMode", "Off", "On");
            Enum("TriggerSource", "Software", "Line1", "Line3", "Line4", "SoftwareSignal1", "SoftwareSignal2");
            Enum("ExposureAuto", "Off", "Once", "Continuous");
            Enum("GainAuto", "Off", "Once", "Continuous");
            Enum("ROIZoneSelector", "Zone0", "Zone1", "Zone2", "Zone3");
            // ROIZoneMode is that of the zone ROIZoneSelector selects
            parameters["ROIZoneMode"] = new EnumParameter { values = new[] { "Off", "On" }, writable = idle,
                get = () => zoneOn[Zone] ? "On" : "Off", set = v => zoneOn[Zone] = v == "On" };
            StreamGrabber = new StreamGrabber(this);
            // A fixed serial number, where pylon reads the one the device reports.
            CameraInfo = new Dictionary<string, string> { [CameraInfoKey.SerialNumber] = "40012345" };
        }

        public event EventHandler<EventArgs> CameraOpened;
        public event EventHandler<EventArgs> CameraClosed;
        /// <summary>
        /// Never raised in this stub, as the simulated camera cannot be unplugged; pylon raises it
        /// when the device connection is lost.
        /// </summary>
        public event EventHandler<EventArgs> ConnectionLost;

        public bool IsOpen { get; private set; }
        public IParameterCollection Parameters => this;
        public StreamGrabber StreamGrabber { get; }
        public IReadOnlyDictionary<string, string> CameraInfo { get; }

        int Zone => int.Parse(this[PLCamera.ROIZoneSelector].GetValue().Substring(4));
        bool ZonesOn => zoneOn.Any(on => on);
        string Mode(string name) => ((EnumParameter)parameters[name]).GetValue();

        /// <summary>Frames per second the camera delivers: the set rate (when enabled), capped by exposure and readout.</summary>
        double ResultingFrameRate
        {
            get
            {
                // A made-up limit in place of the camera's own computation, with ExposureTime in
                // microseconds: with the defaults, 1e6 / 5000 gives 200 and 120000 / 1200 rows
                // gives 100, so the result is 100 frames a second unless
                // AcquisitionFrameRateEnable is true and a lower AcquisitionFrameRate is set.
                double rate = Math.Min(1e6 / exposure, Math.Min(1000, 120000.0 / this[PLCamera.Height].GetValue()));
                return this[PLCamera.AcquisitionFrameRateEnable].GetValue() ? Math.Min(rate, frameRate) : rate;
            }
        }

        public Camera Open()
        {
            IsOpen = true;
            CameraOpened?.Invoke(this, EventArgs.Empty);
            return this;
        }

        public void Close()
        {
            if (!IsOpen) return;
            StreamGrabber.Stop();
            IsOpen = false;
            CameraClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose() => Close();

        public IntegerParameter this[IntegerName name] => (IntegerParameter)parameters[name.Name];
        public FloatParameter this[FloatName name] => (FloatParameter)parameters[name.Name];
        public BooleanParameter this[BooleanName name] => (BooleanParameter)parameters[name.Name];
        public EnumParameter this[EnumName name] => (EnumParameter)parameters[name.Name];
        public Parameter this[string name] => parameters[name];
        public bool Contains(string name) => parameters.ContainsKey(name);

        void Int(string name, Func<long> get, Action<long> set, Func<long> min, Func<long> max, Func<bool> writable)
            => parameters[name] = new IntegerParameter { get = get, set = set, min = min, max = max, writable = writable };

        void Float(string name, Func<double> get, Action<double> set, double min, double max)
            => parameters[name] = new FloatParameter { get = get, set = set, min = min, max = max };

        EnumParameter Enum(string name, params string[] values)
        {
            string value = values[0];
            var p = new EnumParameter { values = values, get = () => value, set = v => value = v };
            parameters[name] = p;
            return p;
        }

        /// <summary>The frame as it would be read out now: the rows of the enabled ROI zones (or of Height from
        /// OffsetY), binned, at the exposure and gain set.</summary>
        internal byte[] Frame()
        {
            int w = (int)this[PLCamera.Width].GetValue(), h = (int)this[PLCamera.Height].GetValue();
            var rows = ZonesOn
                ? Enumerable.Range(0, 4).Where(i => zoneOn[i]).OrderBy(i => zoneOffset[i])
                    .SelectMany(i => Enumerable.Range(0, (int)(zoneSize[i] / binV)).Select(r => zoneOffset[i] + r * binV)).ToArray()
                : Enumerable.Range(0, h).Select(r => offsetY + r * binV).ToArray();
            double level = exposure * Math.Pow(10, gain / 20)
                * (Mode("BinningHorizontalMode") == "Sum" ? binH : 1) * (Mode("BinningVerticalMode") == "Sum" ? binV : 1);
            bool mono8 = Mode("PixelFormat") == "Mono8";
            var buf = new byte[w * h * 2];
            SimCamera.Fill(buf, w, h, level, mono8 ? 255 : 4095, r => (rows[r] + binV / 2.0) / SensorHeight);
            return mono8 ? buf.Where((b, i) => i % 2 == 0).ToArray() : buf;
        }

        internal double FrameRate => ResultingFrameRate;
        internal bool Triggered => Mode("TriggerMode") == "On";
    }

    public class StreamGrabber
    {
        readonly Camera camera;
        readonly SimCamera.Clock clock = new SimCamera.Clock();

        internal StreamGrabber(Camera camera) { this.camera = camera; }

        public event EventHandler<EventArgs> GrabStarted;
        public event EventHandler<ImageGrabbedEventArgs> ImageGrabbed;
        public event EventHandler<GrabStopEventArgs> GrabStopped;

        internal bool IsGrabbing => clock.Running;

        /// <summary>
        /// Both arguments are ignored: a clock thread always runs the grab loop and delivers frames
        /// one at a time, whereas pylon uses them to choose the buffer handling and whether the
        /// grab loop runs on its own thread or the caller's.
        /// </summary>
        public void Start(GrabStrategy strategy, GrabLoop loop)
        {
            if (!camera.IsOpen) throw new InvalidOperationException("The camera is not open.");
            if (IsGrabbing) throw new InvalidOperationException("The stream grabber is already grabbing.");
            clock.Start(() => camera.FrameRate, () =>
            {
                // with the trigger on, frames wait for a trigger that never comes
                if (camera.Triggered) return;
                byte[] frame = camera.Frame();
                var pin = GCHandle.Alloc(frame, GCHandleType.Pinned);
                try { ImageGrabbed?.Invoke(camera, new ImageGrabbedEventArgs { GrabResult = new GrabResult(frame.Length, pin.AddrOfPinnedObject()) }); }
                finally { pin.Free(); }
            });
            GrabStarted?.Invoke(camera, EventArgs.Empty);
        }

        /// <summary>Stops the grab thread without waiting for it (safe from inside ImageGrabbed) and raises GrabStopped.</summary>
        public void Stop()
        {
            if (!IsGrabbing) return;
            clock.Stop();
            GrabStopped?.Invoke(camera, new GrabStopEventArgs());
        }

        sealed class GrabResult : IGrabResult
        {
            public GrabResult(long size, IntPtr data) { PayloadSize = size; PixelDataPointer = data; }
            public bool IsValid => true;
            public long PayloadSize { get; }
            public IntPtr PixelDataPointer { get; }
        }
    }
}
