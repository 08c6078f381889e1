namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 电机类型
    /// </summary>
    public enum EnumMotorType
    {
        /// <summary>
        /// 无电机 (0, the default)
        /// </summary>
        none,

        /// <summary>
        /// 平移台电机
        /// </summary>
        TranslationStage,

        /// <summary>
        /// 收放带电机
        /// </summary>
        ConveyorBelt,

        /// <summary>
        /// 编码器电机
        /// </summary>
        EncoderMotor
    }
}
