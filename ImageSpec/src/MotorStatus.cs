namespace ImageSpec
{
    /// <summary>
    /// 电机状态
    /// </summary>
    public enum MotorStatus
    {
        /// <summary>
        /// 正在停止
        /// </summary>
        Stopping,
        /// <summary>
        /// 已经停止
        /// </summary>
        Stopped,
        /// <summary>
        /// 正在运行
        /// </summary>
        Running,
        /// <summary>
        /// 紧急停止
        /// </summary>
        EmergencyStop
    }
}
