/*
 * Sequential-layout record of a flag, a 30-byte camera serial, a count, five fit coefficients and
 * two 30-float arrays of standard and test values.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// 测量数据文件保存格式
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LENS_LENGHT_STRUCT
    {
        public Byte Flag;//!< 标志位

        /// <summary>
        /// SN holds raw bytes, so converting it to text needs an explicit encoding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] // 相机序列号
        public byte[] SN;

        // 校准组数
        public byte Num;

        // 二次拟合系数（R2）
        public float A;

        public float B;

        public float C;

        // 线性化系数（R2）
        public float D;

        public float E;

        /// <summary>
        /// STD and Raw must each be allocated with exactly 30 elements before marshalling from
        /// managed code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] // 标准测试光源
        public float[] STD;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] // 测试值
        public float[] Raw;
    }
}
