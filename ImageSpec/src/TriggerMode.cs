/*
 * Camera trigger switch, Off 0 and On 1, with lookup keys as Descriptions.
 */
using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    /// 触发模式
    /// </summary>
    public enum TriggerMode
    {
        [Description("key_close")]
        Off,
        [Description("key_open")]
        On
    }
}
