/*
 * Holds a capture card's description and its IP, mask and gateway as fixed char arrays. It also
 * defines the Local language choices, whose Descriptions are names written in each language.
 */
using System.Runtime.InteropServices;
namespace ImageSpec.Tools
{
    [StructLayout(LayoutKind.Sequential)]
    public struct InterfaceInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 132)]
        public char[] desc;             // 采集卡描述
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] ip;               // 采集卡IP
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] mask;               // 采集卡子网掩码
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] gateway;               // 采集卡网关
    }
    /// <summary>
    /// ZH is 0 and EN is 1.
    /// </summary>
    public enum Local
    {
        [System.ComponentModel.Description("简体中文")]
        ZH,
        [System.ComponentModel.Description("English")]
        EN
    }
}
