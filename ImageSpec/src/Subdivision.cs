/*
 * Motor microstep choices. The value is the list position, not the divisor, so OneSixteenth is 4,
 * not 16.
 */
using System.ComponentModel;
namespace ImageSpec
{
    /// <summary>
    /// 细分枚举
    /// </summary>
    public enum Subdivision
    {
        [Description("1步")]
        Full,   // 1步
        [Description("1/2步")]
        Half,  // 一半步
        [Description("1/4步")]
        Quarter,   // 1/4
        [Description("1/8步")]
        OneEighth,  // 1/8
        [Description("1/16步")]
        OneSixteenth,  // 1/16
    }
}
