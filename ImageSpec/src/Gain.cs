using System.ComponentModel;
namespace ImageSpec
{
    /// <summary>
    /// 增益模式
    /// </summary>
    public enum GainAuto
    {
        /// <summary>
        /// Off is 0, so an unset GainAuto is Off.
        /// </summary>
        [Description("key_close")]
        Off, /* 关 */
        [Description("key_once")]
        Once, /* 单次增益 */
        [Description("key_continuous")]
        Continuous /* 连续增益 */
    }
    /// <summary>
    /// 增益值
    /// </summary>
    public enum Gain
    {
        /// <summary>
        /// Low is 0, so an unset Gain is Low.
        /// </summary>
        [Description("key_low")]
        Low, /* 低 */
        [Description("key_height")]
        Hight /* 高 */
    }
}
