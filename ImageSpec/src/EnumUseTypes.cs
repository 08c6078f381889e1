namespace ImageSpec
{
    #region 设备使用类型
    /// <summary>
    /// 设备使用类型
    /// </summary>
    public enum EnumDeviceUseType {
        /// <summary>
        /// FigSpec
        /// </summary>
        FigSpec,
        /// <summary>
        /// ImageSpec
        /// </summary>
        ImageSpec
    }
    #endregion

    #region 设备类型
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum EnumDeviceType {
        /// <summary>
        /// FS1X
        /// </summary>
        FS1X,
        /// <summary>
        /// FS2X
        /// </summary>
        FS2X,
        /// <summary>
        /// FS5X
        /// </summary>
        FS5X,
        /// <summary>
        /// FS5X Imaging
        /// </summary>
        FS5XImaging,
        /// <summary>
        /// CS828
        /// </summary>
        CS828,
        /// <summary>
        /// 框架
        /// </summary>
        Frame,
        /// <summary>
        /// CS3510FA
        /// </summary>
        CS3510FA
    }
    #endregion

    #region 测试速度
    /// <summary>
    /// 测试速度
    /// </summary>
    public enum EnumTestSpeed
    {
        /// <summary>
        /// 快速
        /// </summary>
        Fast,
        /// <summary>
        /// 高清
        /// </summary>
        HighQuality
    }
    #endregion
}
