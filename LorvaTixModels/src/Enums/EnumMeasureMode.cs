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
        SCE,
        /// <summary>
        /// 样品
        /// </summary>
        Sample,
        /// <summary>
        /// 辐射率
        /// </summary>
        辐射率,
        /// <summary>
        /// 光谱比辐射率
        /// </summary>
        光谱比辐射率
    }
}
