/*
 * Numeric helpers for calibration. MultiLine fits a least-squares polynomial by building the
 * normal-equation matrix from power sums and solving it with ComputGauss, Gaussian elimination
 * with partial pivoting. It returns the coefficients a0..an lowest power first, which is the order
 * ComputeResult expects when it evaluates the polynomial. InterpolationCalcHaze is independent of
 * these: it maps a value piecewise-linearly between reference points.
 */
using System;

namespace LorvaTix.Tools
{
    public class DataFitHelper
    {
        //多项式拟合（a0+a1x+a2x2+···+anxn）

        //n次函数 Fx= a0+a1x+a2x2+a3x3+ ......+anXn
        //dimension= n  维数 次数
        // 两个数组 公用一个下标      //X  Y
        //length 数组的长度
        //从0计数
        public static double[] MultiLine(double[] arrX, double[] arrY, int length, int dimension)
        {
            // Row i of m holds the sums of x^(i+j) for j = 0..dimension, and its last column holds
            // the sum of x^i·y. For the points (0,1), (1,3), (2,5) with dimension 1, m is
            // [[3,3,9],[3,5,13]], which solves to [1,2], that is y = 1 + 2x.
            int n = dimension + 1;
            double[,] m = new double[n, n + 1];

            for (int i = 0; i < n; i++)
            {
                int j;
                for (j = 0; j < n; j++)
                {
                    m[i, j] = SumArr(arrX, j + i, length);
                }
                m[i, j] = SumArr(arrX, i, arrY, 1, length);
            }
            // length must not exceed either array. With fewer distinct x values than n, the system
            // is singular and ComputGauss returns zeros for the coefficients it could not solve.
            double[] x = ComputGauss(m, n);
            return x;
        }

        /// <summary>
        /// Computes the sum of multiLine[j]·value^j. With [1,2] and value 3 this gives 1 + 6 = 7. A
        /// null array, or one with fewer than two coefficients, gives 0.
        /// </summary>
        public static double ComputeResult(double value, double[] multiLine)
        {
            double result = 0;
            if (multiLine != null)
            {
                if (multiLine.Length >= 2)
                {
                    for (int j = 0; j < multiLine.Length; j++)
                    {
                        result = result + (multiLine[j] * Math.Pow(value, j));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a measured value onto the standard scale piecewise-linearly: testData holds the
        /// measured values of the num reference boards and stdData their standard values, both
        /// sorted ascending. Outside the measured range the end segment is extended, or with
        /// clamp the end standard value is returned.
        /// </summary>
        public static float InterpolationCalcHaze(float value, int num, float[] testData, float[] stdData, bool clamp)
        {
            if (clamp && value <= testData[0]) return stdData[0];
            if (clamp && value >= testData[num - 1]) return stdData[num - 1];
            // Starting at k = 1 and stopping at num − 1 makes the last segment extend past the top
            // point. Requires num >= 2 and both arrays holding at least num entries.
            int k = 1;
            while (k < num - 1 && value > testData[k]) k++;
            // With testData {10,20,40}, stdData {1,2,4} and value 30, k ends at 2, so dx is 20 and
            // the result is 2 + 10·2/20 = 3. Without clamp, 50 gives 5.
            float dx = testData[k] - testData[k - 1];
            // Two equal measured values would divide by zero, so the upper point's standard value
            // is returned instead.
            if (dx == 0) return stdData[k];
            return stdData[k - 1] + (value - testData[k - 1]) * (stdData[k] - stdData[k - 1]) / dx;
        }

        /// <summary>
        /// Math.Pow(0, 0) is 1, so with n = 0 this sum is the number of points.
        /// </summary>
        private static double SumArr(double[] arr, int n, int len)
        {
            double s = 0.0;
            for (int i = 0; i < len; i++)
            {
                s = s + Math.Pow(arr[i], n);
            }
            return s;
        }

        private static double SumArr(double[] arr1, int n1, double[] arr2, int n2, int len)
        {
            double s = 0.0;
            for (int i = 0; i < len; i++)
            {
                s = s + Math.Pow(arr1[i], n1) * Math.Pow(arr2[i], n2);
            }
            return s;
        }

        /// <summary>
        /// Works in place on the augmented n×(n+1) matrix, so the caller's matrix is left in
        /// echelon form. The result holds the solution in order of the unknowns.
        /// </summary>
        private static double[] ComputGauss(double[,] Guass, int n)
        {
            int i, j, k, r;
            double temp, max;
            double[] x = new double[n];
            for (i = 0; i < n; i++)
            {
                x[i] = 0;
            }

            for (i = 0; i < n; i++)
            {
                max = 0;
                r = i;
                // Partial pivoting: the row with the largest absolute value in column i is swapped
                // up, which limits rounding error from dividing by small pivots.
                for (j = i; j < n; j++)
                {
                    if (Math.Abs(Guass[j, i]) > max)
                    {
                        max = Math.Abs(Guass[j, i]);
                        r = j;
                    }
                }
                if (r != i)
                {
                    for (j = i; j <= n; j++)
                    {
                        temp = Guass[i, j];
                        Guass[i, j] = Guass[r, j];
                        Guass[r, j] = temp;
                    }
                }
                // An all-zero column means the system is singular. x is returned before back
                // substitution, so every coefficient is 0.
                if (0.0 == max)
                    return x;

                for (j = i + 1; j < n; j++)
                {
                    // ss keeps the original Guass[j, i], because the k = i step overwrites that
                    // entry before the later columns use it.
                    double ss = Guass[j, i];
                    for (k = i; k <= n; k++)
                    {
                        Guass[j, k] -= (Guass[i, k] * ss) / Guass[i, i];
                    }
                }
            }

            //回代过程
            for (j = n - 1; j >= 0; j--)
            {
                double t = 0.0;
                for (k = j + 1; k < n; k++)
                    t += Guass[j, k] * x[k];
                // Back substitution from the last row upward, using the x values already found for
                // the higher unknowns.
                x[j] = (Guass[j, n] - t) / Guass[j, j];
            }
            return x;
        }
    }
}
