using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    /// R.O.I 开关
    /// </summary>
    public enum ROIZoneMode
    {
        /// <summary>
        /// Descriptions are text keys in the same key_ form passed to ExFun.ToLanguage.
        /// </summary>
        [Description("key_off")]
        Off, /* 关 */
        [Description("key_on")]
        On /* 开 */
    }

    /// <summary>
    /// R.O.I 浏览区域
    /// </summary>
    public enum ROIZone
    {
        /// <summary>
        /// Zone0 to Zone3 have the values 0 to 3.
        /// </summary>
        [Description("key_region_0")]
        Zone0, /* 区域0 */
        [Description("key_region_1")]
        Zone1, /* 区域1 */
        [Description("key_region_2")]
        Zone2, /* 区域2 */
        [Description("key_region_3")]
        Zone3 /* 区域3 */
    }
}
