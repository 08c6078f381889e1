using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 白板校正模式 枚举
    /// </summary>
    public enum EnumWhiteCalibMode
    {
        /// <summary>
        /// 反射率校正
        /// </summary>
        [Description("白板反射率")]
        WhiteCalibData,
        /// <summary>
        /// 白平衡校正
        /// </summary>
        [Description("白平衡系数")]
        WhiteBalanceFactor
    }
}
