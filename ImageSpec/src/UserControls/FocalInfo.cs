/*
 * Holds a polynomial fit between laser lengths and focus positions. factor holds coefficients in
 * ascending powers. PolyFit evaluates them over the laser range into fitedPositions and at each
 * input point into fitData, and CalcR2 then scores fitData against focusPosition, so PolyFit must
 * run first.
 */
using System;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// 焦距信息
    /// </summary>
    [Serializable]
    public class FocalInfo
    {
        #region 变量
        /// <summary>
        /// 拟合时间
        /// </summary>
        public DateTime fitTime = DateTime.MinValue;
        /// <summary>
        /// 映射后的对焦长度，用于拟合
        /// </summary>
        public double[] laserLength;
        /// <summary>
        /// 映射后的对焦位置，用于拟合
        /// </summary>
        public double[] focusPosition;
        /// <summary>
        /// 标志位，用于判断当前坐标是否手动选定
        /// </summary>
        public bool[] m_checked;
        /// <summary>
        /// 拟合曲线结果系数
        /// </summary>
        public double[] factor;
        /// <summary>
        /// 拟合曲线结果Y坐标下试品与标准样品位置差
        /// </summary>
        public double[] fitData;
        /// <summary>
        /// 拟合曲线结果X坐标，已对焦位置
        /// </summary>
        public double[] fitedPositions;
        /// <summary>
        /// 对焦分段
        /// </summary>
        public int bands = 100;
        #endregion

        #region 计算拟合曲线的平方差
        /// <summary>
        /// 用于计算拟合曲线的平方差
        /// </summary>
        /// <returns>平方差</returns>
        public double CalcR2()
        {
            // fitData is read at the same indices as focusPosition, so it needs at least as many
            // entries.
            var n = focusPosition.Length;
            var y_a = 0d;
            for (var i = 0; i < n; i++)
            {
                y_a += focusPosition[i];
            }
            y_a = y_a / n;
            var ssTot = 0d;
            for (var i = 0; i < n; i++)
            {
                ssTot += (focusPosition[i] - y_a) * (focusPosition[i] - y_a);
            }
            var ssRes = 0d;
            for (var i = 0; i < n; i++)
            {
                ssRes += (fitData[i] - y_a) * (fitData[i] - y_a);
            }
            // The result is the spread of the fitted values around the mean of focusPosition
            // divided by the spread of focusPosition around that mean.
            var r2 = ssRes / ssTot;
            return r2;
        }
        #endregion

        #region 多项式函数按bands等分拟合
        /// <summary>
        /// 多项式函数按bands等分拟合
        /// </summary>
        public void PolyFit()
        {
            // Resets any earlier value, so the curve always has 100 samples.
            bands = 100;
            var dataLen = laserLength.Length;
            // 输出计算得到的数据,Y轴
            var delta = (laserLength[dataLen - 1] - laserLength[0]) / bands;
            // Samples start at laserLength[0] and step by delta, so the last one is one step short
            // of the end; laserLength 0..10 gives 0, 0.1, …, 9.9.
            fitedPositions = new double[bands];
            for (var w = 0; w < bands; w++)
            {
                for (var i = 0; i < factor.Length; i++)
                {
                    // factor[i] multiplies x to the power i, so factor[0] is the constant term.
                    fitedPositions[w] += factor[i] * Math.Pow(laserLength[0] + w * delta, i);
                }
                fitedPositions[w] = Math.Round(fitedPositions[w], 2);
            }
            // One unrounded value per input laser length, for comparison with focusPosition in
            // CalcR2.
            fitData = new double[dataLen];
            for (var w = 0; w < dataLen; w++)
            {
                for (var i = 0; i < factor.Length; i++)
                {
                    fitData[w] += factor[i] * Math.Pow(laserLength[w], i);
                }
            }
        }
        #endregion
    }
}
