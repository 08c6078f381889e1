/*
 * Two lighting angles whose numeric values equal their degrees, so (int)TenDegree is 10.
 */
using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 照明角度 枚举
    /// </summary>
    public enum EnumAngle
    {
        [Description("2°")]
        TwoDegree=2,
        [Description("10°")]
        TenDegree=10,
    }
}
