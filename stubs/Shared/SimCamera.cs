// Stand-in helper shared by the camera SDK stand-ins in stubs/ (linked into each project): the simulated
// line-scan spectral camera's frame formula and its frame clock. Not vendor code.
using System;
using System.Diagnostics;
using System.Threading;

internal static class SimCamera
{
    /// <summary>
    /// Fills buf with a w × h frame of little-endian ushorts (w spatial columns, h spectral rows):
    /// dark + (max - dark) · level / 100000 · S(row) · C(column), clamped to max. level is exposure (µs) ×
    /// linear gain × binning sum factor, so a pixel at the spectrum's peak saturates at level 100000
    /// (5000 µs with 4 × 4 sum binning peaks at 80 % of full scale).
    /// band(r) is the position of row r along the sensor's spectral axis, 0..1 (ROI offset and binning).
    /// </summary>
    public static void Fill(byte[] buf, int w, int h, double level, int max, Func<int, double> band)
    {
        double dark = max / 64.0;
        // gentle fall-off towards the edges of the spatial line
        var column = new double[w];
        for (int c = 0; c < w; c++) column[c] = 0.9 + 0.1 * Math.Cos(Math.PI * ((c + 0.5) / w - 0.5));
        for (int r = 0; r < h; r++)
        {
            double x = band(r);
            // a lamp spectrum over the rows: broad peak in the middle, weaker at both ends
            double rowGain = (max - dark) * level / 100000 * (0.15 + 0.85 * Math.Exp(-(x - 0.55) * (x - 0.55) / 0.08));
            for (int c = 0, i = r * w * 2; c < w; c++, i += 2)
            {
                double v = dark + rowGain * column[c];
                int p = v >= max ? max : (int)v;
                buf[i] = (byte)p;
                buf[i + 1] = (byte)(p >> 8);
            }
        }
    }

    /// <summary>Frames at fps() on a background thread of its own until Stop; Stop never waits for it, so it may
    /// be called from inside frame().</summary>
    internal sealed class Clock
    {
        volatile object token;

        public bool Running => token != null;

        public void Start(Func<double> fps, Action frame)
        {
            object me = token = new object();
            new Thread(() =>
            {
                var sw = Stopwatch.StartNew();
                double due = 0;
                while (token == me)
                {
                    // an exception from a frame handler is reported and the stream goes on, as a driver thread would
                    try { frame(); } catch (Exception e) when (!(e is ThreadAbortException)) { Console.Error.WriteLine("simulated camera: frame handler failed: " + e); }
                    due += 1000 / Math.Max(0.1, fps());
                    double wait = due - sw.Elapsed.TotalMilliseconds;
                    if (wait > 0) Thread.Sleep((int)wait);
                    else if (wait < -200) due = sw.Elapsed.TotalMilliseconds;
                }
            }) { IsBackground = true, Name = "simulated camera" }.Start();
        }

        public void Stop() => token = null;
    }
}
