/*
 * Standard illuminants with explicit numbers running from 0 to 36 with no gaps, so any stored or
 * transmitted integer keeps its meaning even if members are reordered. Only the LED members carry
 * a Description, giving their display text.
 */
using System.ComponentModel;

namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// 光源
    /// </summary>
    public enum EnumLightSource
    {
        A = 0,
        C = 1,
        D50 = 2,
        D55 = 3,
        D65 = 4,
        D75 = 5,
        F1 = 6,
        F2 = 7,
        F3 = 8,
        F4 = 9,
        F5 = 10,
        F6 = 11,
        F7 = 12,
        F8 = 13,
        F9 = 14,
        F10 = 15,
        F11 = 16,
        F12 = 17,
        CWF = 18,
        U30 = 19,
        DLF = 20,
        NBF = 21,
        TL83 = 22,
        TL84 = 23,
        U35 = 24,
        B = 25,
        ID50 = 26,
        ID65 = 27,
        /// <summary>
        /// Identifiers cannot contain '-', so the Description attribute keeps the hyphenated
        /// display form, such as LED-B1.
        /// </summary>
        [Description("LED-B1")]
        LED_B1 = 28,
        [Description("LED-B2")]
        LED_B2 = 29,
        [Description("LED-B3")]
        LED_B3 = 30,
        [Description("LED-B4")]
        LED_B4 = 31,
        [Description("LED-B5")]
        LED_B5 = 32,
        [Description("LED-BH1")]
        LED_BH1 = 33,
        [Description("LED-RGB1")]
        LED_RGB1 = 34,
        [Description("LED-V1")]
        LED_V1 = 35,
        [Description("LED-V2")]
        LED_V2 = 36
    }
}
