using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using ImageSpec.Spectral;
using kmeans;
using LorvaTix.Tools;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>Jobs of 001's core that compile on their own: grey-board fit, spectra of a .spe/.hdr pair, RGB k-means.</summary>
    public class CoreTests
    {
        [Fact]
        public void GreyBoardInterpolationMapsMeasuredOntoStandardScale()
        {
            float[] measured = { 10, 50, 90 }, standard = { 5, 45, 95 };
            Assert.Equal(25f, DataFitHelper.InterpolationCalcHaze(30, 3, measured, standard, false), 4);
            Assert.Equal(70f, DataFitHelper.InterpolationCalcHaze(70, 3, measured, standard, false), 4);
            // Outside the boards the end segment is extended, or the end value kept with clamp.
            Assert.Equal(107.5f, DataFitHelper.InterpolationCalcHaze(100, 3, measured, standard, false), 4);
            Assert.Equal(95f, DataFitHelper.InterpolationCalcHaze(100, 3, measured, standard, true), 4);
            Assert.Equal(5f, DataFitHelper.InterpolationCalcHaze(0, 3, measured, standard, true), 4);
        }

        [Fact]
        public void PolynomialFitIsStatic()
        {
            double[] factor = DataFitHelper.MultiLine(new double[] { 0, 1, 2, 3 }, new double[] { 1, 3, 5, 7 }, 4, 1);
            Assert.Equal(1.0, factor[0], 9);
            Assert.Equal(2.0, factor[1], 9);
        }

        [Fact]
        public void SpeAndHdrPairReadBackWithItsBands()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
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
                var half = new System.Collections.Generic.List<double>(new double[20]);
                for (int i = 0; i < 20; i++) half[i] = i % 4 == 1 ? 0.5 : 0;
                Assert.Equal(new float[] { 500.5f, 505.5f, 510.5f, 515.5f, 520.5f }, SpecHelper.GetFloatTypeSpecData(hdr, file, 1, 1, half));
                Assert.Null(SpecHelper.GetUshortTypeSpecData(hdr, file, 3, 0));
                Assert.Null(SpecHelper.GetFloatTypeSpecData(hdr, file, 0, 1, new System.Collections.Generic.List<double>()));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RgbKMeansSeparatesTwoColours()
        {
            var bmp = new Bitmap(6, 4, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 6; x++)
                    bmp.SetPixel(x, y, x < 2 ? Color.FromArgb(200, 10 + y, 10) : Color.FromArgb(10, 10, 200 - y));
            MethodInfo start = typeof(RGBColor).Assembly.GetType("kmeans.Cluster").GetMethod("StartCluster");
            var args = new object[] { bmp, (byte)2, new RGBColor { R = 200, G = 10, B = 10 }, 1, null, null };
            using (var painted = (Bitmap)start.Invoke(null, args))
            {
                var marks = (byte[])args[4];
                var cents = (RGBColor[])args[5];
                Assert.Equal(24, marks.Length);
                for (int i = 0; i < 24; i++)
                    Assert.Equal(i % 6 < 2 ? 0 : 1, marks[i]);
                Assert.Equal(200, cents[0].R);
                Assert.Equal(12, cents[0].G);
                Assert.Equal(199, cents[1].B);
                Assert.Equal(Color.FromArgb(200, 12, 10).ToArgb(), painted.GetPixel(1, 3).ToArgb());
            }
        }
    }
}
