/*
 * Camera trigger sources, numbered 0 to 6 in declaration order.
 */
using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    /// 触发源
    /// </summary>
    public enum TriggerSource
    {
        /// <summary>
        /// Software has no Description attribute, unlike every other member here.
        /// </summary>
        Software, /* 软件 */
        [Description("Line 1")]
        Line1,    /* 物理硬触发 */
        /// <summary>
        /// There is no Line2 member, so Line3 has the value 2 and Line4 the value 3.
        /// </summary>
        [Description("Line 3")]
        Line3,    
        [Description("Line 4")]
        Line4,
        [Description("Software Signal 1")]
        SoftwareSignal1,
        [Description("Software Signal 2")]
        SoftwareSignal2,
        [Description("Software Signal 3")]
        SoftwareSignal3
    }
}
