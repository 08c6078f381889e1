/*
 * Fixed-layout record for one measurement area, built for marshalling to and from a native or
 * binary buffer. It carries three bytes of header and a 200-byte raw name, five-entry start and
 * end arrays for X, Y and Z, and a preview point. It then holds start and end coordinates for the
 * black, white, calibration and verify ranges, and an inner white X range. After those come pixel
 * and motor settings and ten reserved floats. Field order is the byte layout, so moving or
 * retyping any field shifts every later offset.
 */
using System.Runtime.InteropServices;

namespace ImageSpec
{
    /// <summary>
    /// With default sequential packing, Flag, type and Num take bytes 0 to 2 and AreaNane takes 3
    /// to 202. One pad byte is then inserted so StartX begins on a 4-byte boundary at 204.
    /// Motor_DIR likewise leaves a pad byte before Motor_Subdivision.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct AREA_STRUCT
    {
        public byte Flag;

        public byte type;

        public byte Num;

        /// <summary>
        /// AreaNane holds raw bytes, not a string, so whoever reads or writes it chooses the text
        /// encoding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)]
        public byte[] AreaNane;

        /// <summary>
        /// Each Start and End array must be allocated with exactly five elements before the struct
        /// is marshalled from managed code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] StartX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] StartY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] StartZ;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] EndX;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] EndY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public float[] EndZ;

        public float PreviewX;

        public float PreviewY;

        public float PreviewZ;

        public float BlackStartX;

        public float BlackStartY;

        public float BlackStartZ;

        public float BlackEndX;

        public float BlackEndY;

        public float BlackEndZ;

        public float WhiteStartX;

        public float WhiteStartY;

        public float WhiteStartZ;

        public float WhiteEndX;

        public float WhiteEndY;

        public float WhiteEndZ;

        public float CalStartX; 

        public float CalStartY; 

        public float CalStartZ; 
        public float CalEndX; 

        public float CalEndY; 

        public float CalEndZ;


        public float VerifyStartX;

        public float VerifyStartY;

        public float VerifyStartZ;
        public float VerifyEndX;

        public float VerifyEndY;

        public float VerifyEndZ;


        // 积分球辅灯白色校准范围起始坐标x
        public float InternalWhite_StartX;

        // 积分球辅灯白色校准范围结束坐标x
        public float InternalWhite_EndX;

        // 像素尺寸
        public float PixelPitch;

        // 步距角（单位：mm）
        public float Pitch;

        // 电机保持时间
        public short MotorDelay;

        // 电机运动方向
        public byte Motor_DIR;

        // 细分数
        public short Motor_Subdivision;

        // 测量速度
        public short Motor_MeasuringSpeed;

        // 复位速度
        public short Motor_ResetSpeed;

        // 归零速度
        public short Motor_ZeroSpeed;

        // 出零速度
        public short Motor_OutZeroSpeed;

        // 加速度
        public short Motor_Acceleration;

        // 减速度
        public short Motor_Deceleration;

        /*********
        * FigSpec新增
        * */
        /// <summary>
        /// 预留10个
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public float[] Reserve;
    }
}
