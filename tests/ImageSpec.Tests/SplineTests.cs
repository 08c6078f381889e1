using SPLINE;
using Xunit;

namespace ImageSpec.Tests
{
    public class SplineTests
    {
        // A white-board reflectance curve; values between the knots are from SciPy's
        // CubicSpline(x, y, bc_type='natural').
        static readonly double[] X = { 400, 450, 520, 600, 700 };
        static readonly double[] Y = { 88.0, 91.5, 93.2, 92.1, 90.4 };

        [Fact]
        public void SplinePassesThroughKnotsAndMatchesNaturalSplineBetween()
        {
            var s = new SPLine();
            s.Init(X, Y);
            for (int i = 0; i < X.Length; i++) Assert.Equal(Y[i], s.Interpolate(X[i]), 9);
            Assert.Equal(90.25721045850702, s.Interpolate(430), 9);
            Assert.Equal(92.91851587885445, s.Interpolate(555), 9);
            Assert.Equal(90.55878653372491, s.Interpolate(690), 9);
        }

        [Fact]
        public void ThreeKnotsByHandAndLinearBeyondTheEnds()
        {
            // y = 0, 1, 0 at x = 0, 1, 2: M1 = -3, so s(0.5) = 0.5 + 1.125 / 6 = 0.6875, and the
            // slope at x = 2 is -1 + (M1 + 2 * M2) / 6 = -1.5, continued as a line to x = 3.
            var s = new SPLine();
            s.Init(new double[] { 0, 1, 2 }, new double[] { 0, 1, 0 });
            Assert.Equal(0.6875, s.Interpolate(0.5), 9);
            Assert.Equal(-1.5, s.Interpolate(3), 9);
        }
    }
}
