namespace ImageSpec.Tools
{
    /// <summary>
    /// 电机参数
    /// </summary>
    public enum EnumMotorParam
    {
        /// <summary>
        /// Values are implicit from 0 in order, so resetSpeed is 10 and nearhomeSpeed is 11.
        /// </summary>
        acceleration, // 加速度
        deceleration, // 减速度
        targetSpeed, // 目标速度
        minSpeed, // 最低速度
        direction, // 运行方向
        ScrewsPitch,// 丝杆螺距
        Subdivision, // 细分数
        stepAngle, // 步距角
        putSamplePos,// 放置样片位置
        gohomeSpeed, // 归原点速度
        resetSpeed,
        nearhomeSpeed
    }
}
