/*
 * Maps the program's settings objects onto fixed-size device records and back. ToWaveStruct and
 * FromWaveStruct carry a camera's wavelength calibration: serial numbers, up to five fit
 * coefficients and the calibration point pairs. ToArea and FromArea carry the instrument layout:
 * named areas, the reference regions, pixel pitch and the first motor. The methods are static and
 * share no state, but each pair must agree on the record's array sizes, the 40-byte name slots and
 * Encoding.Default, so a change to one direction needs the same change in the other.
 */
using ImageSpec.UserControls;
using LorvaTix.Globalization;
using LorvaTix.Tools;
using LorvaTix.Popups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using ImageSpec;

namespace ImageSpec
{
    /// <summary>
    /// Converts settings to and from fixed-size device records; array sizes here define the record
    /// layout.
    /// </summary>
    public class StructConvert
    {
        /// <summary>
        /// Builds a new record from waveInfo. R2 is not taken from a stored field; it is computed
        /// by CalcR2 at the time of conversion.
        /// </summary>
        public static WAVE_STRUCT ToWaveStruct(WaveInfo waveInfo)
        {
            // 0x55 is the flag written into every record produced here.
            WAVE_STRUCT data = new WAVE_STRUCT();
            data.Flag = 0x55;
            data.CameraSN = new byte[30];
            // Serial numbers are truncated to 30 bytes; shorter ones stay zero-padded, and the
            // reader trims the trailing '\0'.
            byte[] temp = Encoding.Default.GetBytes(waveInfo.cameraSN);
            Array.Copy(temp, data.CameraSN, Math.Min(30, temp.Length));
            data.InstrumentSN = new byte[30];
            temp = Encoding.Default.GetBytes(waveInfo.lorvatixSN);
            Array.Copy(temp, data.InstrumentSN, Math.Min(30, temp.Length));
            // The cast keeps only the low 8 bits, so a binning above 255 wraps, e.g. 256 is stored
            // as 0.
            data.Binning = (byte)waveInfo.BinningVertical;
            data.Num = (uint)waveInfo.bands;
            // factor must hold at least one coefficient; B to E stay 0 when fewer are given.
            data.A = (float)waveInfo.factor[0];
            if (waveInfo.factor.Length > 1)
            {
                data.B = (float)waveInfo.factor[1];
            }
            if (waveInfo.factor.Length > 2)
            {
                data.C = (float)waveInfo.factor[2];
            }
            if (waveInfo.factor.Length > 3)
            {
                data.D = (float)waveInfo.factor[3];
            }
            if (waveInfo.factor.Length > 4)
            {
                data.E = (float)waveInfo.factor[4];
            }
            // R2, like the coefficients above, is stored as float, so FromWaveStruct reads back
            // only about seven significant digits, e.g. 0.1 returns as 0.100000001490116.
            data.R2 = (float)waveInfo.CalcR2();
            // STD and Raw hold 30 entries, so more than 30 calibration points overflow the arrays;
            // CalNum is a byte.
            data.CalNum = (byte)waveInfo.m_Pixel.Length;
            data.STD = new float[30];
            data.Raw = new float[30];
            // The loop runs over m_Pixel's length, so m_Wave needs at least as many entries. Each
            // pair shares one index, with the wavelength in STD and the pixel in Raw.
            for (int i = 0; i < waveInfo.m_Pixel.Length; i++)
            {
                data.STD[i] = (float)waveInfo.m_Wave[i];
                data.Raw[i] = (float)waveInfo.m_Pixel[i];
            }
            return data;
        }

        /// <summary>
        /// Writes into the given waveInfo in place rather than creating an object; fields the
        /// record does not carry keep their values.
        /// </summary>
        public static void FromWaveStruct(WAVE_STRUCT data, WaveInfo waveInfo)
        {
            // Trim removes '\0' from both ends, so a 12-byte serial decodes as its 12 characters
            // followed by 18 NULs, and the NULs are dropped.
            waveInfo.cameraSN = Encoding.Default.GetString(data.CameraSN).Trim('\0');
            waveInfo.lorvatixSN = Encoding.Default.GetString(data.InstrumentSN).Trim('\0');
            waveInfo.BinningVertical = data.Binning;
            waveInfo.bands = (int)data.Num;
            // Always five coefficients are restored, unused ones as 0.
            waveInfo.factor = new double[5];
            waveInfo.factor[0] = data.A;
            waveInfo.factor[1] = data.B;
            waveInfo.factor[2] = data.C;
            waveInfo.factor[3] = data.D;
            waveInfo.factor[4] = data.E;
            // The calibration arrays are sized from CalNum, which must not exceed 30.
            waveInfo.m_Wave = new double[data.CalNum];
            waveInfo.m_Pixel = new double[data.CalNum];
            // Reads CalNum entries from STD and Raw, so both arrays must hold at least that many;
            // records built by ToWaveStruct hold 30.
            for (int i = 0; i < waveInfo.m_Pixel.Length; i++)
            {
                waveInfo.m_Wave[i] = data.STD[i];
                waveInfo.m_Pixel[i] = data.Raw[i];
            }
        }

        /// <summary>
        /// Builds a new record from defaultSetting. The motor fields are filled only when at least
        /// one motor is listed; otherwise they keep the values the new record starts with.
        /// </summary>
        public static AREA_STRUCT ToArea(DefaultSetting defaultSetting)
        {
            AREA_STRUCT dsf = new AREA_STRUCT();
            dsf.Flag = 0x55;
            // At most 5 areas fit: the coordinate arrays hold 5 entries and the name block 200
            // bytes in 40-byte slots.
            dsf.Num = (byte)(defaultSetting.caliberInfos.Count);
            // Several device types collapse to type 1, so reading back yields FS1X for all of
            // them.
            if (defaultSetting.deviceType == EnumDeviceType.FS1X 
                || defaultSetting.deviceType == EnumDeviceType.FS2X 
                || defaultSetting.deviceType == EnumDeviceType.FS5X
                || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
            {
                dsf.type = 0x01;
            }
            else if (defaultSetting.deviceType == EnumDeviceType.CS828)
            {
                dsf.type = 0x00;
            }
            else
            {
                // Every other device type, Frame among them, is stored as 2, which FromArea reads
                // back as Frame.
                dsf.type = 0x02;
            }
            // The arrays get their full record sizes even when fewer areas are used, so unused
            // slots stay zero. FromArea uses Num, not these zeros, to know how many areas to read.
            dsf.AreaNane = new byte[200];
            dsf.StartX = new float[5];
            dsf.StartY = new float[5];
            dsf.EndX = new float[5];
            dsf.EndY = new float[5];
            List<CaliberInfo> infos = defaultSetting.caliberInfos;
            for (int i = 0; i < infos.Count; i++)
            {
                byte[] name = Encoding.Default.GetBytes(infos[i].name);
                // Area i's name starts at byte i × 40, e.g. the third area at 80, truncated to 40
                // bytes.
                Array.Copy(name, 0, dsf.AreaNane, i * 40, Math.Min(40, name.Length));
                dsf.StartX[i] = infos[i].StartX;
                dsf.StartY[i] = infos[i].StartY;
                dsf.EndX[i] = infos[i].EndX;
                dsf.EndY[i] = infos[i].EndY;
            }

            // The black, white, fit and verify regions are copied field by field, so each of those
            // objects must be non-null.
            dsf.BlackStartX = defaultSetting.blackCaliberInfo.StartX;
            dsf.BlackStartY = defaultSetting.blackCaliberInfo.StartY;
            dsf.BlackEndX = defaultSetting.blackCaliberInfo.EndX;
            dsf.BlackEndY = defaultSetting.blackCaliberInfo.EndY;
            dsf.WhiteStartX = defaultSetting.whiteCaliberInfo.StartX;
            dsf.WhiteStartY = defaultSetting.whiteCaliberInfo.StartY;
            dsf.WhiteEndX = defaultSetting.whiteCaliberInfo.EndX;
            dsf.WhiteEndY = defaultSetting.whiteCaliberInfo.EndY;
            dsf.CalStartX = defaultSetting.fitCaliberInfo.StartX;
            dsf.CalStartY = defaultSetting.fitCaliberInfo.StartY;
            dsf.CalEndX = defaultSetting.fitCaliberInfo.EndX;
            dsf.CalEndY = defaultSetting.fitCaliberInfo.EndY;
            dsf.VerifyStartX = defaultSetting.verifyCaliberInfo.StartX;
            dsf.VerifyStartY = defaultSetting.verifyCaliberInfo.StartY;
            dsf.VerifyEndX = defaultSetting.verifyCaliberInfo.EndX;
            dsf.VerifyEndY = defaultSetting.verifyCaliberInfo.EndY;
            // These positions are stored unchanged here, but FromArea narrows them to byte, so
            // they survive the round trip only up to 255; e.g. 300 comes back as 44.
            dsf.InternalWhite_StartX = defaultSetting.minInnerWhitePos;
            dsf.InternalWhite_EndX = defaultSetting.maxInnerWhitePos;
            dsf.PixelPitch = defaultSetting.factor;
            if (defaultSetting.motorList.Count > 0)
            {
                // Only the first motor's drive settings go into the record; PreviewX below takes
                // its sample position.
                XYMotor motor = defaultSetting.motorList.First();
                dsf.Pitch = motor.ScrewsPitch;
                // The delay and speeds are narrowed to short, so values outside -32768 to 32767
                // wrap.
                dsf.MotorDelay = (short)motor.timeSpan;
                // true is stored as 1 and false as 0; FromArea reads any nonzero byte as true.
                dsf.Motor_DIR = (byte)(motor.direction ? 1 : 0);
                // Subdivision is stored as a step count, 2 to the power of the enum value, e.g. 3
                // becomes 8; FromArea maps it back.
                dsf.Motor_Subdivision = (short)Math.Pow(2, (int)motor.Subdivision);
                dsf.Motor_MeasuringSpeed = (short)motor.targetSpeed;
                dsf.Motor_ResetSpeed = (short)motor.resetSpeed;
                dsf.Motor_ZeroSpeed = (short)motor.gohomeSpeed;
                dsf.Motor_OutZeroSpeed = (short)motor.nearhomeSpeed;
                dsf.Motor_Acceleration = (short)motor.acceleration;
                dsf.Motor_Deceleration = (short)motor.deceleration;
                if (defaultSetting.motorList.Count > 1)
                {
                    // Only the second motor's sample position is stored, as PreviewY; its other
                    // settings are not saved.
                    dsf.PreviewY = defaultSetting.motorList[1].putSamplePos;
                }
                dsf.PreviewX = motor.putSamplePos;
            }

            return dsf;
        }

        /// <summary>
        /// Writes into the given defaultSetting in place. The area list is replaced by a new list
        /// of data.Num entries, while the reference regions and the first motor keep their objects
        /// and only their values change.
        /// </summary>
        public static void FromArea(DefaultSetting defaultSetting, AREA_STRUCT data)
        {
            List<CaliberInfo> caliberInfos = new List<CaliberInfo>();
            // Reads data.Num areas, which must be at most 5. Each name is decoded from its own
            // 40-byte slot, e.g. area 2 from bytes 80 to 119, and the NULs padding a shorter name
            // are trimmed.
            for (int i = 0; i < data.Num; i++)
            {
                CaliberInfo info = new CaliberInfo();
                info.name = Encoding.Default.GetString(data.AreaNane, i * 40, 40).Trim('\0');
                info.StartX = data.StartX[i];
                info.StartY = data.StartY[i];
                info.EndX = data.EndX[i];
                info.EndY = data.EndY[i];
                caliberInfos.Add(info);
            }
            defaultSetting.caliberInfos = caliberInfos;
            // An unknown type code leaves deviceType unchanged.
            if (data.type == 0x00)
            {
                defaultSetting.deviceType = EnumDeviceType.CS828;
            }
            else if (data.type == 0x01)
            {
                defaultSetting.deviceType = EnumDeviceType.FS1X;
            }
            else if (data.type == 0x02)
            {
                defaultSetting.deviceType = EnumDeviceType.Frame;
            }
            
            // The four reference-region objects must already exist on defaultSetting, because only
            // their coordinates are set.
            defaultSetting.blackCaliberInfo.StartX = data.BlackStartX;
            defaultSetting.blackCaliberInfo.StartY = data.BlackStartY;
            defaultSetting.blackCaliberInfo.EndX = data.BlackEndX;
            defaultSetting.blackCaliberInfo.EndY = data.BlackEndY;
            defaultSetting.whiteCaliberInfo.StartX = data.WhiteStartX;
            defaultSetting.whiteCaliberInfo.StartY = data.WhiteStartY;
            defaultSetting.whiteCaliberInfo.EndX = data.WhiteEndX;
            defaultSetting.whiteCaliberInfo.EndY = data.WhiteEndY;
            defaultSetting.fitCaliberInfo.StartX = data.CalStartX;
            defaultSetting.fitCaliberInfo.StartY = data.CalStartY;
            defaultSetting.fitCaliberInfo.EndX = data.CalEndX;
            defaultSetting.fitCaliberInfo.EndY = data.CalEndY;
            defaultSetting.verifyCaliberInfo.StartX = data.VerifyStartX;
            defaultSetting.verifyCaliberInfo.StartY = data.VerifyStartY;
            defaultSetting.verifyCaliberInfo.EndX = data.VerifyEndX;
            defaultSetting.verifyCaliberInfo.EndY = data.VerifyEndY;
            // Positions are narrowed to byte, so values above 255 wrap.
            defaultSetting.minInnerWhitePos = (byte)data.InternalWhite_StartX;
            defaultSetting.maxInnerWhitePos = (byte)data.InternalWhite_EndX;
            defaultSetting.factor = data.PixelPitch;

            // The first motor is updated in place; a new one is added only when the list is empty.
            XYMotor motor = new XYMotor();
            if (defaultSetting.motorList.Count > 0)
            {
                motor = defaultSetting.motorList.First();
            }
            else
            {
                defaultSetting.motorList.Add(motor);
            }
            motor.ScrewsPitch = (int)data.Pitch;
            motor.timeSpan = data.MotorDelay;
            motor.direction = data.Motor_DIR == 0x00 ? false : true;
            // Counts other than 1, 2, 4, 8 or 16 keep the existing subdivision.
            switch (data.Motor_Subdivision)
            {
                case 1:
                    motor.Subdivision = Subdivision.Full;
                    break;
                case 2:
                    motor.Subdivision = Subdivision.Half;
                    break;
                case 4:
                    motor.Subdivision = Subdivision.Quarter;
                    break;
                case 8:
                    motor.Subdivision = Subdivision.OneEighth;
                    break;
                case 16:
                    motor.Subdivision = Subdivision.OneSixteenth;
                    break;
                default:
                    break;
            }
            // The speeds come back as the shorts stored by ToArea. Motors after the first are left
            // untouched.
            motor.targetSpeed = data.Motor_MeasuringSpeed;
            motor.resetSpeed = data.Motor_ResetSpeed;
            motor.gohomeSpeed = data.Motor_ZeroSpeed;
            motor.nearhomeSpeed = data.Motor_OutZeroSpeed;
            motor.acceleration = data.Motor_Acceleration;
            motor.deceleration = data.Motor_Deceleration;
            motor.putSamplePos = data.PreviewX;
        }
    }
}
