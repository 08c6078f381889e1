namespace SPLINE
{
    /// <summary>
    /// Natural cubic spline through the knots (x ascending): second derivative 0 at both ends.
    /// Outside the knots it goes on as the straight line the natural spline ends on.
    /// </summary>
    public class SPLine
    {
        private double[] xs, ys, m; // knots and the second derivatives at them

        public void Init(double[] x, double[] y)
        {
            int n = x.Length;
            xs = x;
            ys = y;
            m = new double[n];
            // Tridiagonal system for the inner second derivatives, solved by forward elimination
            // and back substitution (Thomas algorithm).
            double[] c = new double[n], d = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double h0 = x[i] - x[i - 1], h1 = x[i + 1] - x[i];
                double b = 2 * (h0 + h1) - h0 * c[i - 1];
                c[i] = h1 / b;
                d[i] = (6 * ((y[i + 1] - y[i]) / h1 - (y[i] - y[i - 1]) / h0) - h0 * d[i - 1]) / b;
            }
            for (int i = n - 2; i > 0; i--)
            {
                m[i] = d[i] - c[i] * m[i + 1];
            }
        }

        public double Interpolate(double x)
        {
            int n = xs.Length;
            if (x <= xs[0])
                return ys[0] + Slope(0, 0) * (x - xs[0]);
            if (x >= xs[n - 1])
                return ys[n - 1] + Slope(n - 2, 1) * (x - xs[n - 1]);
            int k = 0;
            while (x > xs[k + 1]) k++;
            double h = xs[k + 1] - xs[k], a = (xs[k + 1] - x) / h, t = (x - xs[k]) / h;
            return a * ys[k] + t * ys[k + 1] + ((a * a * a - a) * m[k] + (t * t * t - t) * m[k + 1]) * h * h / 6;
        }

        // Slope of segment k at its left end (t = 0) or right end (t = 1).
        private double Slope(int k, int t)
        {
            double h = xs[k + 1] - xs[k];
            double s = (ys[k + 1] - ys[k]) / h;
            return t == 0 ? s - h * (2 * m[k] + m[k + 1]) / 6 : s + h * (m[k] + 2 * m[k + 1]) / 6;
        }
    }
}
