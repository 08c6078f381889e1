using System.Runtime.InteropServices;

namespace LorvaTix.Models.Structs
{
    /// <summary>
    /// 仪器基本信息
    /// </summary>
    public struct DEVICEINFO
    {
        //字节1   标志位flag: bit0 1:成功存储边缘集合 bit1 1:基础参数CRC32校验成功 bit2 1:血基本参数自检成功，备用uc Flag
        public byte Flag;

        //仪器设备类型代码
        public ushort DeviceCode;

        //原始编号
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] OriginalNum;

        //仪器型号字符串（30字节空间）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] InstrumentModel;

        //仪器序列号（30字节空间）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] InstrumentSerial;

        //软件版本（30字节空间）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] SoftwareVersion;

        //硬件版本（30字节空间）
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public byte[] HardwareVersion;

        //型号显示使能标志
        public byte ModelDisplayFlag;

        //原型机标志，系统配置
        public byte PrototypeFlag;

        //中密度功能使能标志，系统配置
        public byte NeutralFlag;

        //滤光片使用次数限制
        public ushort LimitTimes;

        //二维校正X坐标起点
        public ushort Camera_Xstart;

        //二维校正y坐标起点
        public ushort Camera_Ystart;

        //预留字段1（2字节空间）
        public ushort reserve3;

        //预留字段2（2字节空间）
        public ushort reserve4;
    };
}
