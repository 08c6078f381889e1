using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 波长范围 枚举
    /// </summary>
    public enum EnumUVMode
    {
        /// <summary>
        /// UV
        /// </summary>
        [Description("包含UV")]
        UV,

        /// <summary>
        /// UV 400
        /// </summary>
        [Description("UV400")]
        UV400,

        /// <summary>
        /// UV 420
        /// </summary>
        [Description("UV420")]
        UV420,

        /// <summary>
        /// UV 460
        /// </summary>
        [Description("UV460")]
        UV460
    }
}
