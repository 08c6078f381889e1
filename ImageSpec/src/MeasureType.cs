namespace ImageSpec
{
    /// <summary>
    /// 采集图像模式
    /// </summary>
    public enum MeasureType
    {
        /// <summary>
        /// None is -1, so default(MeasureType), which is 0, is BlackCalibrate, not None.
        /// </summary>
        None = -1,
        BlackCalibrate = 0, /* 黑校准 */
        WhiteCalibrate = 1, /* 白校准 */
        FitCalibrate = 2, /* 拟合校准 */
        Measure = 3, /* 样品测量 */
        InnerWhiteCalibrate0 = 4, /* 积分球校白0 */
        InnerWhiteCalibrate1 = 5, /* 积分球校白1 */
        /// <summary>
        /// From here values are implicit, running from 6 for VerifyMeasure to 13 for Record.
        /// </summary>
        VerifyMeasure,/* 自动校验 */
        WhiteBalanceCalibrate,// 自动白平衡
        WhiteBalanceFaceCalibrate,// 自动白平衡
        DarkCurrent,// 暗电流
        CameraMeasure,// 相机测试
        CameraMeasureWhithAutoExposure,// 自动曝光相机测试
        AvgWhiteCalibrate,//平滑后白校准
        Record//录制图像预览
    }
}
