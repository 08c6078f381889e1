/*
 * Two caliber modes; numbering starts at 1, so default 0 names neither.
 */
using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    public enum DEnumCaliberMode
    {
        [Description("自动识别")]
        Auto = 1,
        [Description("固定口径")]
        Manual = 2,
    }
}
