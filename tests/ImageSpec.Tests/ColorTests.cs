using System;
using ColorScience;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>
    /// Expected values were computed independently in Python (plain 10 nm sums, 400-700 nm, of the
    /// CIE 1931 2° / 1964 10° colour-matching functions as tabulated in the colormath package's
    /// spectral_constants, D65 built from the CIE daylight basis S0/S1/S2, CIELAB per CIE 15).
    /// Cross-check: colormath's own spectral conversion over 340-830 nm gives the red sample
    /// L*a*b* = 57.028, 61.546, 52.222 (10°, D65), within 0.03 of the values PickDataTests checks.
    /// </summary>
    public class ColorTests
    {
        internal static readonly float[] Grey = Flat(50);
        // 5 % below 580 nm, 42.5 % at 580 nm, 80 % from 590 nm on.
        internal static readonly float[] Red = Build(i => i < 18 ? 5f : (i == 18 ? 42.5f : 80f));

        internal static float[] Flat(float v) { return Build(i => v); }
        internal static float[] Build(Func<int, float> f)
        {
            var r = new float[31];
            for (int i = 0; i < 31; i++) r[i] = f(i);
            return r;
        }

        internal static float[] Lab(float[] refl, int illu, int angle)
        {
            var cs = new ColorSource();
            float X = 0, Y = 0, Z = 0, L = 0, a = 0, b = 0;
            cs.ComuteXYZ(illu, angle, refl, ref X, ref Y, ref Z);
            cs.XYZtoLAB(illu, angle, X, Y, Z, ref L, ref a, ref b);
            return new[] { L, a, b };
        }

        internal static void Near(double[] expected, float[] actual, double tol = 0.01)
        {
            for (int i = 0; i < expected.Length; i++) Assert.InRange(actual[i], expected[i] - tol, expected[i] + tol);
        }

        [Fact]
        public void PerfectWhiteIsTheWhitePointUnderEveryTabulatedIlluminant()
        {
            foreach (int illu in new[] { 0, 1, 2, 3, 4, 5, 7, 12, 16, 18, 23, 25 })
                Near(new double[] { 100, 0, 0 }, Lab(Flat(100), illu, 2), 1e-3);
        }

        [Fact]
        public void LightSourceWithoutTableIsRefused()
        {
            float X = 0, Y = 0, Z = 0;
            Assert.Throws<NotSupportedException>(() => new ColorSource().ComuteXYZ(28, 10, Grey, ref X, ref Y, ref Z));
        }

        [Fact]
        public void LabToSrgbAndChromaticity()
        {
            var cs = new ColorSource();
            int R = 0, G = 0, B = 0;
            cs.LabtoRGB(100, 0, 0, ref R, ref G, ref B);
            Assert.Equal(new[] { 255, 255, 255 }, new[] { R, G, B });
            // L* 76.0693 is Y = 0.5: sRGB 1.055 * 0.5^(1/2.4) - 0.055 = 0.7354, i.e. 188.
            cs.LabtoRGB(76.0693f, 0, 0, ref R, ref G, ref B);
            Assert.Equal(new[] { 188, 188, 188 }, new[] { R, G, B });
            float x = 0, y = 0;
            cs.XYZtoYxy(20, 30, 50, ref x, ref y);
            Assert.Equal(0.2f, x, 5);
            Assert.Equal(0.3f, y, 5);
        }

        [Fact]
        public void WavelengthStripColours()
        {
            Assert.Equal(new[] { 255, 0, 0 }, ColorSource.lambdaToColor(700, 0.8, 255));
            Assert.Equal(new[] { 0, 255, 255 }, ColorSource.lambdaToColor(490, 0.8, 255));
            Assert.Equal(new[] { 0, 0, 0 }, ColorSource.lambdaToColor(300, 0.8, 255));
        }
    }
}
