namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 测量模式 枚举
    /// </summary>
    public enum EnumMeasureMode
    {
        /// <summary>
        /// SCI
        /// </summary>
        SCI,
        /// <summary>
        /// SCE
        /// </summary>
        SCE
    }
}
