using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// Explicit values 0 to 4; reordering members keeps stored numbers stable.
    /// </summary>
    public enum EnumCalcDivMode
    {
        [Description("中心波长")]
        WaveCenter = 0,
        [Description("权重系数")]
        Weight = 1,
        [Description("半波加权")]
        HalfWave = 2,
        [Description("HDR")]
        HDR = 3,
        [Description("灰度")]
        Gray = 4,
    }
}
