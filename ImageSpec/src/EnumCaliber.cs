namespace ImageSpec
{
    /// <summary>
    /// 口径
    /// </summary>
    public enum EnumCaliber
    {
        /// <summary>
        /// 30mm50度
        /// </summary>
        Calibrer30,
        /// <summary>
        /// 100mm20度
        /// </summary>
        Calibrer100
    }
}
