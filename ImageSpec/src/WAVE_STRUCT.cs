/*
 * Sequential-layout wavelength calibration record: a flag, camera and system serials, a binning
 * byte, a sample count, fit coefficients A to E with R2, a calibration count, 30 standard and 30
 * measured wavelengths, and 10 reserved floats.
 */
using System.Runtime.InteropServices;

namespace ImageSpec
{
    [StructLayout(LayoutKind.Sequential)]
    public struct WAVE_STRUCT
    {
        public byte Flag; // 标志位

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] CameraSN; // 相机SN

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] InstrumentSN; // 系统SN

        public byte Binning; // 合并因子

        /// <summary>
        /// Flag, both serials and Binning fill bytes 0 to 61, so default packing adds two pad bytes
        /// and Num starts at 64.
        /// </summary>
        public uint Num; // 采样数

        public float A; // 波长拟合系数

        public float B;

        public float C;

        public float D;

        public float E;

        public float R2;

        /// <summary>
        /// CalNum sits at byte 92, so three pad bytes follow and STD begins at 96.
        /// </summary>
        public byte CalNum;//校准状次数

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public float[] STD; // 标准波长

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public float[] Raw; // 测量波长
        /// <summary>
        /// 预留10个
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public float[] Reserve;
    }
}
