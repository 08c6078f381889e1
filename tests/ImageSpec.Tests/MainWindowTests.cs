// The main window's jobs (FormUserControl) through the program's classes as the window joins them, on the
// camera stand-ins; the curve panel through the window itself (the tests run under xvfb-run).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using ImageSpec.UserControls;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each fact, so the constructor resets the global settings
    /// and Dispose closes the camera and deletes this instance's directory.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Flags for reaching the window's private instance members by reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A unique temp directory per instance, created in the constructor and deleted recursively
        /// in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mainwin-tests-" + Guid.NewGuid().ToString("N"));

        public MainWindowTests()
        {
            Directory.CreateDirectory(dir);
            // The global settings and user data are replaced, not edited, so values set by one
            // fact do not carry into the next.
            GlobalData.defaultSetting = new DefaultSetting { ledControl = false };
            GlobalData.userData = new UserData();
            // The translation tool is created once and kept across facts.
            if (GlobalData.TranslateTool == null) GlobalData.InitTranslateTool();
        }

        public void Dispose()
        {
            // Null-conditional because a fact that never connects leaves baseCamera null.
            GlobalData.baseCamera?.CloseCamera();
            GlobalData.baseCamera = null;
            Directory.Delete(dir, true);
        }

        /// <summary>Open the camera as btnOpenCloseCamera does, with the first-start defaults.</summary>
        static BaseCamera Connect()
        {
            GlobalData.InitBaslerCamera();
            // The task is polled with Application.DoEvents rather than blocked on, so the messages
            // the connection needs on this thread keep being processed.
            var connect = GlobalData.baseCamera.ConnectDevice(); // shows the loading form and continues through this thread's message loop
            while (!connect.IsCompleted) Application.DoEvents();
            // An empty string means success, as for every call checked this way.
            Assert.Equal("", connect.Result);
            return GlobalData.baseCamera;
        }

        /// <summary>Measure as StartCamera(type) does, until the grab stops; the cube measured.</summary>
        static HDR Measure(BaseCamera camera, MeasureType type)
        {
            // The handler is subscribed before StartPreview, so a grab that stops quickly still
            // sets the event; if the grab never stops, the 30 s wait fails the fact.
            var stopped = new ManualResetEventSlim();
            camera.GrabStopped += (o, e) => stopped.Set();
            // The data and bitmap given out here are not used; the cube is read from previewHdr
            // once the grab has stopped.
            Assert.Equal("", camera.InitMeasureData(type, out MeasureData data, out Bitmap bmp));
            Assert.Equal("", camera.StartPreview());
            Assert.True(stopped.Wait(30000));
            return camera.previewHdr;
        }

        [Fact]
        public void MeasureWithFirstStartDefaultsThenSaveAndOpenTheCube()
        {
            BaseCamera camera = Connect();
            HDR hdr = Measure(camera, MeasureType.CameraMeasure);
            // Every frame measured is one line of the cube, in the header and in the data.
            int frames = GlobalData.defaultSetting.GrabCount;
            // One frame is samples × bands values of two bytes; for example 640 samples × 200
            // bands × 2 = 256,000 bytes, so the file must hold frames × that many bytes.
            long frameBytes = (long)hdr.samples * hdr.bands * 2;
            Assert.Equal(frames, hdr.lines);
            Assert.Equal(frames * frameBytes, new FileInfo(GlobalData.TempPath + "\\Temp.spe").Length);
            Assert.Equal(camera.baslerWidth, hdr.samples);
            // The spectrum of a point follows the lamp: brighter in the middle bands than at the ends.
            int[] spectrum = hdr.GetDataAt(new[] { new PointF(10, hdr.samples / 2) });
            // At the chosen point the middle band must read more than twice the first band.
            Assert.True(spectrum[hdr.bands / 2] > 2 * spectrum[0]);
            // Save (btnSave, original signal) and open (btnOpen) give the same spectra back.
            string file = Path.Combine(dir, "m.spe");
            Assert.Equal("", hdr.SaveHdr(file));
            // Saved again over the same file, the data replaces it.
            Assert.Equal("", hdr.SaveHdr(file));
            HDR opened = EnviHelper.ReadHeader(file);
            // The data is loaded into the header object in a second step; its line count and file
            // size are then checked against the measured cube.
            Assert.Equal("", EnviHelper.ReadBILBands(file, opened));
            Assert.Equal(frames, opened.lines);
            Assert.Equal(frames * frameBytes, new FileInfo(file).Length);
            var points = new[] { new PointF(5, 7), new PointF(40, 100) };
            // The same two points must give equal spectra from memory and from the reopened file.
            Assert.Equal(hdr.GetDataAt(points), opened.GetDataAt(points));
        }

        [Fact]
        public void AutoExposureMeasureEndsBelowFullScale()
        {
            BaseCamera camera = Connect();
            // StartCamera(CameraMeasureWhithAutoExposure): a pass at the 5000 µs reference, its peak signal rate
            // (GrabStopped), then CameraMeasure at 5000 / rate × 0.6.
            Assert.Equal("", camera.SetFloatValue("ExposureTime", 5000));
            GlobalData.defaultSetting.AutoExposureMasSignalRateArr = null;
            camera.CalcAutoExposureMaxSignalRate(Measure(camera, MeasureType.CameraMeasureWhithAutoExposure).GetData());
            // Trace: with a peak rate of 1.5 the exposure is 5000 / 1.5 × 0.6 = 2000 µs; the
            // result is capped at 500000 µs and truncated to int on the next line.
            double expTime = Math.Min(5000f / GlobalData.defaultSetting.AutoExposureMaxSignalRate * 0.6, 500000);
            Assert.Equal("", camera.SetFloatValue("ExposureTime", (int)expTime));
            float[][] lines = Measure(camera, MeasureType.CameraMeasure).GetData();
            // At a bit depth of 12, full scale is 2^12 − 1 = 4095; fewer than 1 % of all values
            // may reach it.
            int fullScale = (1 << camera.bit) - 1;
            Assert.True(lines.Sum(l => l.Count(v => v >= fullScale)) < 0.01 * lines.Sum(l => l.Length));
        }

        [Fact]
        public void ImportedWaveTextGivesTheCameraSerialAndWavelengths()
        {
            string file = Path.Combine(dir, "wave.txt");
            // A text wave file of key = value lines with the wavelengths inside braces.
            File.WriteAllText(file, "FigSpec\nbands = 3\ncameraSN = 40012345\nversion = 0\nwavelength = {400.5,401,401.5}\n");
            Assert.Equal("", GlobalData.ImportWaveInfo(file, out WaveInfo wave));
            Assert.Equal("40012345", wave.cameraSN);
            Assert.Equal(new[] { 400.5, 401, 401.5 }, wave.waveLength);
            // A missing file gives a non-empty error message instead of an exception.
            Assert.NotEqual("", GlobalData.ImportWaveInfo(Path.Combine(dir, "none.txt"), out wave));
        }

        [Fact]
        public void ExportedSettingsImportBackAsAWaveFile()
        {
            DefaultSetting setting = GlobalData.defaultSetting;
            // The version and the vertical binning of 2 set here are written by the export and
            // must come back through the import.
            setting.userWaveInfo = new WaveInfo { cameraSN = "40012345", bands = 2, waveLength = new[] { 450.0, 451.25 }, version = 2 };
            setting.BinningVertical = 2;
            string file = Path.Combine(dir, "exp.chnwave");
            Assert.Equal("", setting.ExportWaveInfo(file));
            Assert.Equal("", GlobalData.ImportWaveInfo(file, out WaveInfo wave));
            Assert.Equal("40012345", wave.cameraSN);
            Assert.Equal(new[] { 450.0, 451.25 }, wave.waveLength);
            Assert.Equal(2, wave.BinningVertical);
            // A table saved at binning 2 doubles for a camera at binning 1.
            setting.userWaveInfo = wave;
            setting.BinningVertical = 1;
            setting.GetWavelength();
            // Two wavelengths saved at binning 2 become 2 × 2 / 1 = 4 at binning 1.
            Assert.Equal(4, setting.WaveLengths_Camera.Length);
        }

        [Fact]
        public void CurvePanelAddsAndDeletesRegionsOfAnOpenedFile()
        {
            string file = Path.Combine(dir, "c.spe");
            // Data type 12 with BIL interleave: 20 samples, 10 lines and 4 bands, written below as
            // ushort values.
            var cube = new HDR { samples = 20, lines = 10, bands = 4, dataType = 12, interleave = "bil", waveLength = new double[] { 500, 510, 520, 530 } };
            Assert.Equal("", EnviHelper.SaveHeader(file.Replace(".spe", ".hdr"), cube));
            // The value at flat index i is 100 + (i / 20 % 4) × 10; i / 20 picks the band row
            // within a BIL line, so bands 0–3 hold 100, 110, 120, 130 at every pixel, e.g. i = 45
            // gives 45 / 20 = 2, 2 % 4 = 2, value 120.
            File.WriteAllBytes(file, Enumerable.Range(0, 20 * 10 * 4).SelectMany(i => BitConverter.GetBytes((ushort)(100 + i / 20 % 4 * 10))).ToArray());
            using (var form = new FormUserControl())
            {
                Type t = typeof(FormUserControl);
                object[] args = { file, null };
                // Read is private, so it is invoked by reflection; an empty string means the file
                // opened.
                Assert.Equal("", t.GetMethod("Read", Private).Invoke(form, args));
                // The rectangle tool is selected before any region is added.
                t.GetMethod("btnRectSelect_Click", Private).Invoke(form, new object[] { null, null });
                var chart = (ChartControl)t.GetField("chartControl1", Private).GetValue(form);
                var list = (ListBox)t.GetField("listBox1", Private).GetValue(form);
                FieldInfo current = t.GetField("currentRegion", Private);
                // Two 3 × 3 rectangles at x 1 and 5 are made the current region in turn and added
                // as the add button does.
                foreach (int x in new[] { 1, 5 })
                {
                    current.SetValue(form, new FormUserControl.MyRegion { rect = new Rectangle(x, 2, 3, 3), toolType = PictureTool.RectangleSelect });
                    t.GetMethod("btnAdd2List_Click", Private).Invoke(form, new object[] { null, null });
                }
                // List entries are named by the rectangle's top-left corner.
                Assert.Equal(new[] { "X=1,Y=2", "X=5,Y=2" }, list.Items.Cast<object>().Select(o => o.ToString()));
                // Every pixel holds the same band values, so the first series shows 100, 110, 120,
                // 130 whichever rectangle it comes from.
                Assert.Equal(new double[] { 100, 110, 120, 130 }, chart.Series[0].Points.Cast<SeriesPoint>().Select(p => p.Values[0]));
                list.ClearSelected();
                list.SelectedIndex = 1;
                // Deleting the selected second entry removes both its list item and its chart
                // series and leaves the first.
                t.GetMethod("btnDel_Click", Private).Invoke(form, new object[] { null, null });
                Assert.Equal(new[] { "X=1,Y=2" }, list.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Contains(chart.Series.Cast<Series>(), s => s.Name == "X=1,Y=2");
                Assert.DoesNotContain(chart.Series.Cast<Series>(), s => s.Name == "X=5,Y=2");
                // Curve positions have no names: renaming one is refused, and the list keeps showing them.
                ((System.Collections.Generic.List<int>)t.GetField("selectPosition", Private).GetValue(form)).Add(3);
                ((CheckBox)t.GetField("chxShowCurve", Private).GetValue(form)).Checked = true;
                list.SelectedIndex = 0;
                // The refusal shows exactly one message box, which DismissingMessages closes and
                // counts.
                Assert.Equal(1, FormDriver.DismissingMessages(() => t.GetMethod("RenameToolStripMenuItem_Click", Private).Invoke(form, new object[] { null, null })));
                Assert.Equal(new[] { "3" }, list.Items.Cast<object>().Select(o => o.ToString()));
            }
        }
    }
}
