/*
 * Exercises the program's core data paths: grey-board interpolation, cubes written by hand as
 * .spe/.hdr pairs and read back band by band, white-board, white-balance and dark-current
 * arithmetic, RGB and Lab k-means, settings and user-data files, and the MeasureData file formats.
 * The file tests each make a fresh folder under the temp path. They fill a cube whose every value
 * encodes its line, band and sample, then check values picked out against that formula. Several
 * tests assign the shared GlobalData.defaultSetting, so that static state carries from one test to
 * the next. The two k-means entry points are reached by reflection and hand back their results
 * through the argument array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using ImageSpec.Spectral;
using kmeans;
using LorvaTix.Models.Enums;
using LorvaTix.Tools;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>Jobs of 001's core: settings files, .spe/.hdr cubes, calibration arithmetic, k-means, grey-board fit.</summary>
    public class CoreTests
    {
        [Fact]
        public void GreyBoardInterpolationMapsMeasuredOntoStandardScale()
        {
            // Measured grey-board readings and the board's standard values are paired index by
            // index, and between two boards the standard value is interpolated linearly: 30 lies
            // halfway from 10 to 50, giving 5 + 0.5 × (45 − 5) = 25.
            float[] measured = { 10, 50, 90 }, standard = { 5, 45, 95 };
            Assert.Equal(25f, DataFitHelper.InterpolationCalcHaze(30, 3, measured, standard, false), 4);
            // 70 lies halfway from 50 to 90, giving 45 + 0.5 × 50 = 70; this segment's slope, 50 /
            // 40 = 1.25, is also what carries 100 on to 95 + 10 × 1.25 = 107.5 below.
            Assert.Equal(70f, DataFitHelper.InterpolationCalcHaze(70, 3, measured, standard, false), 4);
            // Outside the boards the end segment is extended, or the end value kept with clamp.
            Assert.Equal(107.5f, DataFitHelper.InterpolationCalcHaze(100, 3, measured, standard, false), 4);
            Assert.Equal(95f, DataFitHelper.InterpolationCalcHaze(100, 3, measured, standard, true), 4);
            Assert.Equal(5f, DataFitHelper.InterpolationCalcHaze(0, 3, measured, standard, true), 4);
        }

        [Fact]
        public void SpeAndHdrPairReadBackWithItsBands()
        {
            // A folder with a new GUID name keeps repeated runs from sharing files; it is deleted
            // at the end only when every assertion has passed.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The header describes 4 samples, 3 lines and 5 bands, and data type 12 is the ENVI
            // code for unsigned 16-bit values; the five wavelengths must survive the save and
            // parse.
            var written = new SpecHdr { Samples = 4, Lines = 3, Bands = 5, DataType = 12, WaveLength = new double[] { 400, 410, 420, 430, 440 } };
            written.Save(Path.Combine(dir, "a.hdr"));
            // Band-interleaved by line: value = 1000 * line + 10 * band + sample.
            using (var w = new BinaryWriter(File.Create(Path.Combine(dir, "a.spe"))))
                for (int x = 0; x < 3; x++)
                    for (int b = 0; b < 5; b++)
                        for (int s = 0; s < 4; s++)
                            w.Write((ushort)(1000 * x + 10 * b + s));

            SpecHdr hdr = SpecHdr.Parse(Path.Combine(dir, "a.hdr"));
            Assert.Equal(new double[] { 400, 410, 420, 430, 440 }, hdr.WaveLength);
            using (var file = MemoryMappedFile.CreateFromFile(Path.Combine(dir, "a.spe"), FileMode.Open))
            {
                Assert.Equal(new ushort[] { 2002, 2012, 2022, 2032, 2042 }, SpecHelper.GetUshortTypeSpecData(hdr, file, 2, 2));
                Assert.Equal(new float[] { 1003, 1013, 1023, 1033, 1043 }, SpecHelper.GetFloatTypeSpecData(hdr, file, 1, 3));
                var half = new List<double>(new double[20]);
                for (int i = 0; i < 20; i++) half[i] = i % 4 == 1 ? 0.5 : 0;
                Assert.Equal(new float[] { 500.5f, 505.5f, 510.5f, 515.5f, 520.5f }, SpecHelper.GetFloatTypeSpecData(hdr, file, 1, 1, half));
                Assert.Null(SpecHelper.GetUshortTypeSpecData(hdr, file, 3, 0));
                // An empty factor list, which cannot cover the 20 cells, also gives null.
                Assert.Null(SpecHelper.GetFloatTypeSpecData(hdr, file, 0, 1, new List<double>()));
            }
            // Reflectance against an imported white board: value × board reflectance / white reference.
            var setting = new DefaultSetting { WhiteCalibMode = EnumWhiteCalibMode.WhiteCalibData, AdjustType = EnumAdjustType.Area,
                WaveLengths_Camera = new double[] { 400, 410, 420, 430, 440 } };
            // ReflexAdjustData is the white reference per band, 2000 in each. WhiteCalibData holds
            // the board's wavelengths in its first row and its reflectance in its second.
            var user = new UserData { ReflexAdjustData = new float[] { 2000, 2000, 2000, 2000, 2000 } };
            user.WhiteCalibData = new[] { new float[] { 400, 410, 420, 430, 440 }, new float[] { 90, 80, 70, 60, 50 } };
            var spec = new SpecStream(Path.Combine(dir, "a.spe"));
            // Point (1, 3) picks the raw values 1003, 1013 and so on written above. Band 0 becomes
            // 1003 × 90 / 2000 = 45.135 and band 1 becomes 1013 × 80 / 2000 = 40.52.
            float[] reflectance = spec.GetFloatTypeSpecData(new[] { new PointF(1, 3) }, user, setting);
            // The stream is disposed before the folder is deleted, because the data file may still
            // be open through it.
            spec.Dispose();
            // Values are rounded to three decimals before the comparison so that float error in
            // the products does not matter.
            Assert.Equal(new[] { 45.135f, 40.52f, 35.805f, 30.99f, 26.075f }, reflectance.Select(v => (float)Math.Round(v, 3)));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RgbKMeansSeparatesTwoColours()
        {
            // Columns 0 and 1 are near-red, with green running 10 to 13 down the rows. Columns 2
            // to 5 are near-blue, with blue running 200 to 197, so the two clusters split by
            // column.
            var bmp = new Bitmap(6, 4, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 6; x++)
                    bmp.SetPixel(x, y, x < 2 ? Color.FromArgb(200, 10 + y, 10) : Color.FromArgb(10, 10, 200 - y));
            // The clustering type is looked up by name in the assembly that holds RGBColor, and
            // its static StartCluster is invoked by reflection.
            MethodInfo start = typeof(RGBColor).Assembly.GetType("kmeans.Cluster").GetMethod("StartCluster");
            // The arguments are the bitmap, two clusters, a seed colour equal to the red group's
            // first row, 1, and two trailing slots that the call fills with per-pixel marks and
            // cluster centres.
            var args = new object[] { bmp, (byte)2, new RGBColor { R = 200, G = 10, B = 10 }, 1, null, null };
            using (var painted = (Bitmap)start.Invoke(null, args))
            {
                // After Invoke, the out values appear in the same argument array at positions 4
                // and 5.
                var marks = (byte[])args[4];
                var cents = (RGBColor[])args[5];
                // There is one mark per pixel, row by row, so mark i belongs to column i % 6.
                Assert.Equal(24, marks.Length);
                for (int i = 0; i < 24; i++)
                    Assert.Equal(i % 6 < 2 ? 0 : 1, marks[i]);
                // Centres are group means: the red group's green averages (10 + 11 + 12 + 13) / 4
                // = 11.5 and is expected as 12, and the blue group's blue averages 198.5 and is
                // expected as 199.
                Assert.Equal(200, cents[0].R);
                Assert.Equal(12, cents[0].G);
                Assert.Equal(199, cents[1].B);
                // The returned bitmap is repainted with each pixel's centre colour, so pixel (1,
                // 3) shows (200, 12, 10).
                Assert.Equal(Color.FromArgb(200, 12, 10).ToArgb(), painted.GetPixel(1, 3).ToArgb());
            }
        }

        /// <summary>
        /// Creates a folder with a new GUID name under the temp path to hold one test's files.
        /// </summary>
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SettingsSavedAndReadBackBinaryAndXml()
        {
            string dir = NewDir();
            // The same fields go through both formats, binary and XML, which differ here only in
            // the file name's extension.
            foreach (string name in new[] { "setting.lorvatix", "setting.xml" })
            {
                var saved = new DefaultSetting();
                saved.deviceType = EnumDeviceType.FS5X;
                saved.AdjustType = EnumAdjustType.Face;
                saved.WhiteCalibMode = EnumWhiteCalibMode.WhiteCalibData;
                saved.calcDivType = EnumCalcDivMode.HalfWave;
                saved.motorType = EnumMotorType.EncoderMotor;
                saved.focalLength = 35;
                // Saving reads computed properties (WaveIndex) that look at the running settings.
                GlobalData.defaultSetting = saved;
                string file = Path.Combine(dir, name);
                // An empty string is the success result the test expects from the save.
                Assert.Equal(string.Empty, saved.SaveDefaultSetting(file));
                DefaultSetting read = DefaultSetting.ReadDefaultSetting(file);
                Assert.Equal(EnumDeviceType.FS5X, read.deviceType);
                Assert.Equal(EnumAdjustType.Face, read.AdjustType);
                Assert.Equal(EnumWhiteCalibMode.WhiteCalibData, read.WhiteCalibMode);
                Assert.Equal(EnumCalcDivMode.HalfWave, read.calcDivType);
                Assert.Equal(EnumMotorType.EncoderMotor, read.motorType);
                Assert.Equal(35, read.focalLength);
            }
            // The user data sits beside the settings as .chnuser.
            var user = new UserData { testMode = EnumTestMode.SCE, testSpeed = EnumTestSpeed.HighQuality, angle = EnumAngle.TenDegree };
            user.blackData = new[] { new float[] { 1, 2 } };
            // The user data is saved and read through the settings file's path, not through a path
            // of its own.
            string settings = Path.Combine(dir, "setting.lorvatix");
            Assert.Equal(string.Empty, user.SaveUserData(settings));
            UserData back = UserData.ReadUserData(settings);
            Assert.Equal(EnumTestMode.SCE, back.testMode);
            Assert.Equal(EnumTestSpeed.HighQuality, back.testSpeed);
            Assert.Equal(EnumAngle.TenDegree, back.angle);
            // The jagged black data comes back row by row.
            Assert.Equal(new float[] { 1, 2 }, back.blackData[0]);
            // Reading a settings file that does not exist gives null instead of an exception.
            Assert.Null(DefaultSetting.ReadDefaultSetting(Path.Combine(dir, "missing.lorvatix")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CubeWrittenAndReadBackWithItsBands()
        {
            string dir = NewDir();
            string spe = Path.Combine(dir, "cube.spe");
            // The cube has 3 samples, 2 lines and 4 bands of 16-bit values, interleaved by line.
            // The lens adjust mode is a header field that must survive the round trip.
            var hdr = new HDR { samples = 3, lines = 2, bands = 4, dataType = 12, fileType = "ENVI Standard", interleave = "bil",
                waveLength = new double[] { 400, 410, 420, 430 }, LensAdjustMode = EnumLensAdjustMode.Surface };
            Assert.Equal(string.Empty, EnviHelper.SaveHeader(spe.Replace(".spe", ".hdr"), hdr));
            var lines = new List<byte[]>();
            for (int x = 0; x < 2; x++)
            {
                // Each line holds its 4 bands one after another, each band's 3 samples together,
                // with value 100 × line + 10 × band + sample. It is copied as 24 raw bytes.
                var line = new ushort[12];
                for (int b = 0; b < 4; b++)
                    for (int s = 0; s < 3; s++)
                        line[b * 3 + s] = (ushort)(100 * x + 10 * b + s);
                var bytes = new byte[24];
                Buffer.BlockCopy(line, 0, bytes, 0, 24);
                lines.Add(bytes);
            }
            HDR.SaveBILBands(spe, lines);
            // A header without a default bands line is read all the same.
            string hdrFile = spe.Replace(".spe", ".hdr");
            File.WriteAllLines(hdrFile, File.ReadAllLines(hdrFile).Where(l => !l.StartsWith("default bands")));

            HDR read = EnviHelper.ReadHeader(spe);
            Assert.Equal(new double[] { 400, 410, 420, 430 }, read.waveLength);
            Assert.Equal(EnumLensAdjustMode.Surface, read.LensAdjustMode);
            Assert.Equal(string.Empty, EnviHelper.ReadBILBands(spe.Replace(".spe", ".hdr"), read));
            Assert.Equal(new[] { 102, 112, 122, 132 }, read.GetDataAt(new[] { new PointF(1, 2) }));
            Assert.Equal(new[] { 51, 61, 71, 81 }, read.GetDataAt(new[] { new PointF(0, 1), new PointF(1, 1) }));
            Assert.Null(read.GetDataAt(new[] { new PointF(2, 0) }));
            // Each line's data holds bands × samples = 12 values.
            Assert.Equal(12, read.GetData()[1].Length);
            // AverageData returns the mean line as bytes, and its first value is (0 + 100) / 2 =
            // 50.
            ushort[] mean = new ushort[12];
            Buffer.BlockCopy(read.AverageData(), 0, mean, 0, 24);
            Assert.Equal(50, mean[0]);
            read.Clear();
            Assert.Equal(0, read.lines);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CalibratedCubeSavedOverAnOldFileOpensAndDrawsEveryLine()
        {
            string dir = NewDir();
            // The translation tool is shared global state and is set up only if no earlier test
            // has done so.
            if (GlobalData.TranslateTool == null) GlobalData.InitTranslateTool();
            string raw = Path.Combine(dir, "raw.spe"), saved = Path.Combine(dir, "cal.spe");
            var hdr = new HDR { samples = 2, lines = 3, bands = 3, dataType = 12, fileType = "ENVI Standard", interleave = "bil",
                waveLength = new double[] { 400, 500, 600 } };
            Assert.Equal(string.Empty, EnviHelper.SaveHeader(raw.Replace(".spe", ".hdr"), hdr));
            // 18 = 2 samples × 3 lines × 3 bands values are written, all of them 1000.
            File.WriteAllBytes(raw, Enumerable.Range(0, 18).SelectMany(i => BitConverter.GetBytes((ushort)1000)).ToArray());
            HDR read = EnviHelper.ReadHeader(raw);
            Assert.Equal(string.Empty, EnviHelper.ReadBILBands(raw, read));
            // Per-line white balance with factor 50 turns each value into 1000 / 1000 × 50 = 50.
            // Bands 0, 1 and 2 feed red, green and blue when the cube is drawn.
            var setting = new DefaultSetting { AdjustType = EnumAdjustType.Line, WhiteCalibMode = EnumWhiteCalibMode.WhiteBalanceFactor, whiteBalanceFactor = 50,
                rIndex = 0, gIndex = 1, bIndex = 2 };
            GlobalData.defaultSetting = setting;
            // The white line holds one reference of 1000 for each of a line's 6 band-sample cells.
            var user = new UserData { WhiteBlanceLineData = new WhiteBalanceLineData(Enumerable.Repeat(1000f, 6).ToArray(), 0, 0, "", 1, 1) };
            // Saving the calibrated floats again over the same file replaces it.
            File.WriteAllBytes(saved, new byte[100]);
            Assert.Equal(string.Empty, read.SaveFloatType(saved, setting, user));
            Assert.Equal(string.Empty, read.SaveFloatType(saved, setting, user));
            // 72 bytes is 3 lines × 6 values × 4 bytes per float, so neither the 100 stray bytes
            // nor the first save is left over.
            Assert.Equal(3 * 6 * 4, new FileInfo(saved).Length);

            // The float cube is drawn one line a column, from column 0 on.
            HDR cal = EnviHelper.ReadHeader(saved);
            // Data type 4 is the ENVI code for 32-bit float.
            Assert.Equal(4, cal.dataType);
            Assert.Equal(string.Empty, EnviHelper.ReadBILBands(saved, cal));
            using (var bmp = new Bitmap(3, 2, PixelFormat.Format24bppRgb))
            {
                // StartUpdate returns a task whose result is error text, empty here; reading
                // Result blocks until the task completes.
                Assert.Equal(string.Empty, cal.StartUpdate(user, setting, bmp).Result);
                cal.PreviewImage();
                // Every column, one per line, shows grey 127, which comes from the calibrated 50
                // on each of the three colour bands.
                for (int x = 0; x < 3; x++)
                    Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), bmp.GetPixel(x, 1).ToArgb());
            }

            // Lattice calibration: a rectangle from the line past the last lattice row has no row to use.
            setting.AdjustType = EnumAdjustType.Face;
            // The lattice has only two rows of 6 values.
            user.WhiteBalanceFaceData = new WhiteBalanceFaceData(new List<ushort[]> { new ushort[6], new ushort[6] }, 0, 0, "", 1, 1);
            Assert.Null(read.GetFDataAt(new Rectangle(2, 0, 1, 1), user, setting));
            read.Clear();
            cal.Clear();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MeasureDataSavedAsSpeChnimgAndImagecolorsOpensBack()
        {
            string dir = NewDir();
            // The shared user data is created only if no earlier test has set it.
            GlobalData.userData = GlobalData.userData ?? new UserData();
            // 3 lines of 2 points, each point its own spectrum.
            var lines = new List<float[][]>();
            // Each spectrum has 31 values: the first point of line x runs x × 10 + i and the
            // second runs 50 + x × 10 + i, so no two spectra are equal.
            for (int x = 0; x < 3; x++)
                lines.Add(new[] { ColorTests.Build(i => x * 10 + i), ColorTests.Build(i => 50 + x * 10 + i) });
            MeasureData data = MeasureData.CreateMeasureData(lines, out Bitmap bmp);
            // A named pick is added so the .chnimg round trip can show that picks are kept.
            data.pickDatas.Add(new PickData(ColorTests.Red, 4, 10) { name = "red" });

            string spe = Path.Combine(dir, "m.spe");
            // Each format is saved and opened again, and spectra are compared by line and point
            // index in TestDataDiv.
            Assert.Equal(string.Empty, data.SaveBILBands(spe));
            Assert.Equal(string.Empty, MeasureData.ReadBILBand(spe, out MeasureData fromSpe, out bmp));
            Assert.Equal(lines[2][0], fromSpe.TestDataDiv[2][0]);
            Assert.Equal(lines[1][1], fromSpe.TestDataDiv[1][1]);

            string chnimg = Path.Combine(dir, "m.chnimg");
            MeasureData.SerializeData(data, chnimg);
            MeasureData fromChnimg = MeasureData.DeserializeData(chnimg);
            Assert.Equal(lines[2][1], fromChnimg.TestDataDiv[2][1]);
            Assert.Equal("red", fromChnimg.pickDatas[0].name);
            string colors = Path.Combine(dir, "m.imagecolors");
            // GlobalData's serializer writes the .imagecolors file, and its reader must return a
            // MeasureData.
            GlobalData.SerializeData(data, colors);
            Assert.Equal(lines[1][0], ((MeasureData)GlobalData.DeserializeData(colors)).TestDataDiv[1][0]);
            // A file holding a type that is not the program's data is refused before it is built.
            GlobalData.SerializeData(new System.Collections.ArrayList { 1 }, colors);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => GlobalData.DeserializeData(colors));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WhiteAndDarkCalibrationArithmetic()
        {
            // Two samples by two bands, so the four values are band 0's two samples followed by
            // band 1's.
            var hdr = new HDR { samples = 2, bands = 2, dataType = 12 };
            var raw = new byte[8];
            // Raw values 2000, 0, 1000 and 300, against white 4000, 4000, 4000 and 3000 with
            // factor 100, give 50, 0.01 for the zero raw, 25 and 10.
            Buffer.BlockCopy(new ushort[] { 2000, 0, 1000, 300 }, 0, raw, 0, 8);
            // Reflectance = raw / white * factor; a zero anywhere gives 0.01.
            Assert.Equal(new[] { 50f, 0.01f, 25f, 10f }, hdr.WhiteBalanceCal(raw, new float[] { 4000, 4000, 4000, 3000 }, 100f));
            // With a per-band white reflectance the factor steps once per band.
            Assert.Equal(new[] { 45f, 0.01f, 20f, 8f }, hdr.WhiteBalanceCal(raw, new float[] { 4000, 4000, 4000, 3000 }, new float[] { 90, 80 }));
            // The per-band factors are 90 and 80: 2000 / 4000 × 90 = 45, 1000 / 4000 × 80 = 20 and
            // 300 / 3000 × 80 = 8. This overload takes float raw data and 16-bit white data and
            // gives the same result.
            Assert.Equal(new[] { 45f, 0.01f, 20f, 8f }, hdr.WhiteBalanceCal(new float[] { 2000, 0, 1000, 300 }, new ushort[] { 4000, 4000, 4000, 3000 }, new float[] { 90, 80 }));
            // Dark current is subtracted; a negative result becomes 0.01.
            Assert.Equal(new[] { 1900f, 0.01f, 900f, 0.01f }, hdr.DarkCurrentCal(raw, new float[] { 100, 100, 100, 400 }));
            // A white reference of 3 values against 4 raw values gives null.
            Assert.Null(hdr.WhiteBalanceCal(raw, new float[3], 100f));
        }

        [Fact]
        public void LabKMeansSeparatesTwoGroups()
        {
            var lab = new List<float>();
            // Four colours lie near (50, 10.5, 10) and two near (80, −20, 30.5), flattened as L,
            // a, b triples.
            for (int i = 0; i < 6; i++) lab.AddRange(i < 4 ? new float[] { 50, 10 + i % 2, 10 } : new float[] { 80, -20, 30 + i % 2 });
            // This is reached by name and reflection, as the RGB clustering is above.
            MethodInfo start = typeof(LabColor).Assembly.GetType("kmeans.ClusterLab").GetMethod("StartCluster");
            var args = new object[] { lab.ToArray(), (byte)2, new LabColor { L = 50, a = 10, b = 10 }, 0.2f, null, null };
            // An empty returned string means the clustering ran, and the marks and centres come
            // back in args[4] and args[5].
            Assert.Equal(string.Empty, start.Invoke(null, args));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 1, 1 }, (byte[])args[4]);
            // Centres come back flattened as L, a, b for each cluster, each the mean of its group.
            Assert.Equal(new[] { 50f, 10.5f, 10f, 80f, -20f, 30.5f }, (float[])args[5]);
        }
    }
}
