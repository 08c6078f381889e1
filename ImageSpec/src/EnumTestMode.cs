namespace ImageSpec
{
    /// <summary>
    /// 测试模式
    /// </summary>
    public enum EnumTestMode
    {
        /// <summary>
        /// SCI is 0 and SCE is 1; reordering changes these integers.
        /// </summary>
        SCI,
        SCE,
        Image, /* 图像 */
    }
}
