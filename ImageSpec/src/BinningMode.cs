/*
 * These enums describe ROI binning: whether pixels are summed or averaged, and the horizontal and
 * vertical factors. Descriptions are "key_" strings of the kind passed to ExFun.ToLanguage.
 */
using System.ComponentModel;
namespace ImageSpec
{
    /// <summary>
    /// R.O.I 合并模式
    /// </summary>
    public enum BinningMode
    {
        /// <summary>
        /// 取和
        /// </summary>
        [Description("key_sum")]
        Sum,
        /// <summary>
        /// 取平均值
        /// </summary>
        [Description("key_average")]
        Average
    }
    /// <summary>
    /// 水平合并值
    /// </summary>
    public enum BinningHorizontal
    {
        /// <summary>
        /// Each value equals its factor, so (int)BinningHorizontal4 is 4. There is no member for 3,
        /// so casting 3 yields an unnamed value.
        /// </summary>
        [Description("key_1")]
        BinningHorizontal1 = 1,
        [Description("key_2")]
        BinningHorizontal2 = 2,
        [Description("key_4")]
        BinningHorizontal4 = 4
    }
    /// <summary>
    /// 垂直合并值
    /// </summary>
    public enum BinningVertical
    {
        [Description("key_1")]
        BinningVertical1 = 1,
        [Description("key_2")]
        BinningVertical2 = 2,
        [Description("key_4")]
        BinningVertical4 = 4
    }
}
