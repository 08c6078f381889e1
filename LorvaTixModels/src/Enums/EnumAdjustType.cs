namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// Members carry implicit values 0, 1 and 2 in declaration order.
    /// </summary>
    public enum EnumAdjustType
    {
        /// <summary>
        /// 直线式
        /// </summary>
        Line,
        /// <summary>
        /// 面式
        /// </summary>
        Face,
        /// <summary>
        /// 区域式
        /// </summary>
        Area
    }
}
