/*
 * Sequential-layout record of one network device's index, version, mode, MAC, IP settings and text
 * identity fields, with inline arrays for native marshalling.
 */
using System.Runtime.InteropServices;

namespace ImageSpec.Tools
{
    /// <summary>
    /// No CharSet is given, so the default ANSI marshalling applies and each char array element
    /// takes one byte in the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DeviceInfo
    {
        public int index; // 设备序号

        public ushort majorVersion; // 主版本号

        public ushort minorVersion; // 次版本号

        public uint deviceMode; // 设备模式

        /// <summary>
        /// The MAC is held as three 16-bit words, which is six bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ushort[] mac; // MAC

        public uint ipconfOptions; // IP配置选项

        public uint ipconfCurrent; // IP配置当前值

        public uint ip; // IP地址

        public uint subnetMask; // 子网掩码

        public uint defaultGateway; // 默认网关

        /// <summary>
        /// Text fields are fixed at 32, 32, 48, 16 and 16 chars, and managed arrays must have
        /// exactly those lengths when marshalled out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] modelName; // 设备型号

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public char[] deviceVersion; // 设备版本

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public char[] manufactureSpecInfo; // 制造商特殊信息

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] serialNumber; // 序列号

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public char[] userDefineName; // 自定义名称
    }
}
