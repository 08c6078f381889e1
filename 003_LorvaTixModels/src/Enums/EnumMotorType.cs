namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 电机类型
    /// </summary>
    public enum EnumMotorType
    {
        /// <summary>
        /// 平移台电机
        /// </summary>
        TranslationStage,

        /// <summary>
        /// 收放带电机
        /// </summary>
        ConveyorBelt
    }
}
