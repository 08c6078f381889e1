using System.ComponentModel;
namespace ImageSpec
{
    /// <summary>
    /// 自动曝光
    /// </summary>
    public enum AutoExposure
    {
        /// <summary>
        /// Same keys and order as GainAuto, so Off is 0 in both.
        /// </summary>
        [Description("key_close")]
        Off, /* 关 */
        [Description("key_once")]
        Once, /* 单次曝光 */
        [Description("key_continuous")]
        Continuous /* 连续曝光 */
    }
}
