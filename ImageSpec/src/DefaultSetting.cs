/*
 * Holds the acquisition and calibration settings of a spectral line camera and turns raw 16-bit
 * frames into 31-band spectra, 400 to 700 nm in 10 nm steps. Settings are loaded from and saved to
 * .xml or .lorvatix files. Before band extraction, GetWavelength fills WaveLengths_Camera. Then
 * SetCenterWaveIndex or SetWeightIndex fills the private downWaveIndex/upWaveIndex row windows.
 * DivCenterWave, DivHalfWaveWeight, DivWeightCoe and ToFloat31 read those windows, so their
 * results depend on which setup method ran last. The two white-balance record classes keep the
 * parameters a calibration was taken under and report the first parameter that differs from the
 * current ones.
 */
using LorvaTix.Models.Enums;
using ImageSpec.UserControls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorvaTix.Models.Jsons;
using ImageSpec.Tools;
using LorvaTix.Tools;

namespace ImageSpec
{
    /// <summary>
    /// A one-dimensional white-balance line together with the serial number, exposure, gain and
    /// binning it was captured under. It is marked Serializable so that a binary serializer can
    /// persist it.
    /// </summary>
    [Serializable]
    public class WhiteBalanceLineData
    {
        public float[] Data;
        public int ExposureTime;
        public float Gain;
        public string SerialNum; // 光谱仪序列号
        public int BinningVertical;
        public int BinningHorizontal;
        public WhiteBalanceLineData(float[] data, int exposureTime, float gain, string serialNum, int binningVertical, int binningHorizontal)
        {
            Data = data;
            ExposureTime = exposureTime;
            Gain = gain;
            SerialNum = serialNum;
            BinningVertical = binningVertical;
            BinningHorizontal = binningHorizontal;
        }

        /// <summary>
        /// Checks the fields in a fixed order: serial, exposure, vertical binning, horizontal
        /// binning, gain. Only the first mismatch is reported, and an empty string means every
        /// field matched. For example, with the same serial, a stored exposure of 1000 and a
        /// current exposure of 2000, the message names the exposure with [2000]. serialNum must not
        /// be null, because Equals is called on it.
        /// </summary>
        public string Jude(int exposureTime, float gain, string serialNum, int binningVertical, int binningHorizontal, EnumCameraType cameraType)
        {
            string difference = string.Empty;
            if (!serialNum.Equals(SerialNum))
            {
                difference = ExFun.ToLanguage("key_camera_serial_number") + "[" + serialNum + "]";
            }else if (exposureTime != ExposureTime)
            {
                difference = $"{ExFun.ToLanguage("key_exposure_time")}[{exposureTime}]";
            } else if (binningVertical != BinningVertical)
            {
                difference = $"{ExFun.ToLanguage("key_spectral_merge")}[{binningVertical}]";
            } else if (binningHorizontal != BinningHorizontal)
            {
                difference = $"{ExFun.ToLanguage("key_horizontal_pixel_merging")}[{binningHorizontal}]";
            } else if (gain != Gain)
            {
                string gainStr = "";
                if (cameraType == EnumCameraType.EtherCamera)
                {
                    // For EtherCamera, a gain of exactly 2 is shown with the "high" label and
                    // every other value with the "low" label. Other camera types print the number
                    // itself.
                    gainStr = gain == 2 ? ExFun.ToLanguage("key_hight") : ExFun.ToLanguage("key_low");
                }
                else
                {
                    gainStr = gain.ToString();
                }
                difference = ExFun.ToLanguage("key_gain") + "[" + gainStr + "]";
            }

            // The empty string is returned unchanged, so callers can use IsNullOrEmpty to mean
            // "settings match the calibration".
            if (string.IsNullOrEmpty(difference))
            {
                return difference;
            }
            // The localized template receives the mismatch text as its only format argument.
            return "" + string.Format(ExFun.ToLanguage("key_current_setting_different_white_balance_calibration"), difference);
        }
    }

    /// <summary>
    /// The two-dimensional counterpart of WhiteBalanceLineData: a list of ushort rows plus the same
    /// acquisition parameters.
    /// </summary>
    [Serializable]
    public class WhiteBalanceFaceData
    {
        public List<ushort[]> Data;
        public int ExposureTime;
        public float Gain;
        public string SerialNum; // 光谱仪序列号
        public int BinningVertical;
        public int BinningHorizontal;
        public WhiteBalanceFaceData(List<ushort[]> data, int exposureTime, float gain, string serialNum, int binningVertical, int binningHorizontal)
        {
            Data = data;
            ExposureTime = exposureTime;
            Gain = gain;
            SerialNum = serialNum;
            BinningVertical = binningVertical;
            BinningHorizontal = binningHorizontal;
        }

        /// <summary>
        /// Same first-mismatch logic as WhiteBalanceLineData.Jude. The exposure and
        /// vertical-binning labels here are fixed Chinese text instead of being looked up through
        /// ExFun.ToLanguage.
        /// </summary>
        public string Jude(int exposureTime, float gain, string serialNum, int binningVertical, int binningHorizontal, EnumCameraType cameraType)
        {
            string difference = string.Empty;
            if (!serialNum.Equals(SerialNum))
            {
                difference = ExFun.ToLanguage("key_camera_serial_number") + "[" + serialNum + "]";
            }
            else if (exposureTime != ExposureTime)
            {
                difference = $"曝光时间[{exposureTime}]";
            }
            else if (binningVertical != BinningVertical)
            {
                difference = $"光谱合并[{binningVertical}]";
            }
            else if (binningHorizontal != BinningHorizontal)
            {
                difference = $"{ExFun.ToLanguage("key_horizontal_pixel_merging")}[{binningHorizontal}]";
            }
            else if (gain != Gain)
            {
                string gainStr = "";
                if (cameraType == EnumCameraType.EtherCamera)
                {
                    gainStr = gain == 2 ? ExFun.ToLanguage("key_hight") : ExFun.ToLanguage("key_low");
                }
                else
                {
                    gainStr = gain.ToString();
                }
                difference = ExFun.ToLanguage("key_gain") + "[" + gainStr + "]";
            }

            if (string.IsNullOrEmpty(difference))
            {
                return difference;
            }
            return "" + string.Format(ExFun.ToLanguage("key_current_setting_different_white_balance_calibration"), difference);
        }
    }

    /// <summary>
    /// The settings object, persisted whole by SaveDefaultSetting. Besides settings, it also
    /// carries per-instance working state for band extraction: the row windows and _offset.
    /// </summary>
    [Serializable]
    public class DefaultSetting:System.ComponentModel.INotifyPropertyChanged
    {
        public Local Local;
        public const int StartWave = 400;
        public const int WaveNum = 31;
        /// <summary>
        /// This field is static, so it is shared by every instance. SetWeightIndex overwrites it,
        /// and the initializer below reads it only when an instance is constructed.
        /// </summary>
        public static int CameraPixelNum = 300;
        /// <summary>
        /// Wavelength of each full-sensor row. Frame row k in the Div methods maps to entry k plus
        /// the ROI offset. GetWavelength replaces this array.
        /// </summary>
        public double[] WaveLengths_Camera = new double[CameraPixelNum];
        /// <summary>
        /// Band width in nm. The triangular weights in DivHalfWaveWeight use half of it on each
        /// side of a band centre. ReadDefaultSetting resets values below 1 to 10.
        /// </summary>
        public float Bokuan = 10;//波宽默认10nm
        public string SerialNumber = string.Empty;
        public List<float[]> SCIStdData;
        public List<float[]> SCEStdData;
        public List<float[][]> TestData; //存储计算得到的采集数据，同个面元内的波数组合在了一起，避免导出存储数据时数据转换
        public List<float[][]> SCE_TestData;
        /// <summary>
        /// Indexed as [band][full-sensor row]. SetWeightIndex derives row windows from the non-zero
        /// entries, and DivWeightCoe multiplies pixels by these entries.
        /// </summary>
        public float[][] WeightCoefficient;//权重系数
        public bool EnableReferArea;//是否启用参考区
        /// <summary>
        /// These are column bounds, and both ends are inclusive. Pixels are read at width * row +
        /// column. The defaults give 11 reference columns (0..10) and 480 measured columns
        /// (0..479), so the Div methods return 480 rows.
        /// </summary>
        public int RefDown, RefUp = 10, MeasureDown, MeasureUp = 479; //计算参考区域und测量区域
        public bool EnableCIERgb;//是否计算RGB
        public int rIndex = 110, gIndex = 70, bIndex = 20;//rgb r-540nm g-520nm b-455nm
        public bool EnableWhiteBalance;//是否启用白平衡
        public bool EnableDarkCurrent;//是否启用暗电流
        public int DataSmooth;//平滑系数
        public string LensAdjustFilePath;//镜头校正上下限文件
        public bool EnableLensAdjust;//启用镜头校正
        public int SignalThreshold = 2000;//信号阈值设置 eCIE
        public int SignalThresholdR = 2000;//信号阈值设置 eCIE
        public int SignalThresholdG = 2000;//信号阈值设置 eCIE
        public int SignalThresholdB = 2000;//信号阈值设置 eCIE
        /// <summary>
        /// ToFloat31 applies BrignessRateCIE as a percentage, so 100 leaves values unchanged. It
        /// reads that value from GlobalData.defaultSetting, not from this instance.
        /// </summary>
        public float BrignessRateCIE = 100, BrignessRateCIEMax = 200, BrignessRateCIEMin = 10;
        /// <summary>
        /// AutoExposureMaxSignalRate averages this array.
        /// </summary>
        public float[] AutoExposureMasSignalRateArr;//INL 用于计算TvCaIR的值，当前积分时间采集的峰值，BetaLux中作为自动积分时间下最大信号比
        public float Gain;
        public int RRate = 100, GRate = 100, BRate = 100;
        public float halfWaveTotalOffset;//系统偏移量
        public float halfWaveOffset;//像素偏移量
        public float laserPosition;//激光初始坐标
        public bool EnableMotor;//是否启用电机
        public EnumMotorType motorType;//电机类型
        public EnumDeviceType deviceType;//设备类型
        public bool isTranspose;//光谱转置
        public bool autoSpeed;//自动速度
        public EnumCalcDivMode calcDivType;//计算方式,默认面图计算方式
        public EnumAdjustType AdjustType;//自动增益、自动曝光调节类型
        /// <summary>
        /// This size and the zone sizes below give the number of rows each ROI zone covers.
        /// WaveIndex turns them into row indices together with the matching offsets.
        /// </summary>
        public int ROIZoneSize
        {
            get;set;
        } = 32;
        public int ROIZone0Size
        {
            get;set;
        } = 32;
        public int ROIZone1Size
        {
            get;set;
        } = 32;
        public int ROIZone2Size
        {
            get;set;
        } = 32;
        public int ROIZone3Size
        {
            get;set;
        } = 32;
        public bool AutoFrameRate, AutoExposure;//自动帧率、自动曝光
        public double AcquisitionFrameRate = 200;//采集帧率
        public int ExposureTime = 1000;//曝光时间
        public int BinningHorizontal = 4;//水平像素合并
        public int BinningVertical = 4;//垂直像素合并
        public string BinningHorizontalMode = "Sum", BinningVerticalMode = "Sum";
        public bool EnableLaser;//启用激光定位器
        public bool ledControl;//启用光源
        public bool ledManual;//启用手动调节光源
        public bool focusControl;//启用对焦
        public bool caliberTimer;//定时定标
        public float whiteBalanceFactor = 80;//白平估系数
        public int SelectPointIndex;//选中的定标点
        public WaveInfo waveInfo = new WaveInfo();//波数信息
        public WaveInfo userWaveInfo = new WaveInfo();//波长信息
        public FocalInfo focalInfo = new FocalInfo();//焦距数据
        public CaliberInfo blackCaliberInfo = new CaliberInfo() { name = "黑校准" };
        public CaliberInfo whiteCaliberInfo = new CaliberInfo() { name = "白校准" };
        public CaliberInfo fitCaliberInfo = new CaliberInfo() { name = "定标测量" };
        public CaliberInfo verifyCaliberInfo = new CaliberInfo() { name = "验证测量" };

        /// <summary>
        /// Starts with one motor at address 1. ExportWaveInfo reads only the first entry.
        /// </summary>
        public List<XYMotor> motorList = new List<XYMotor>() { new XYMotor() { MotorAdress = 1 } };
        public byte maxInnerWhitePos = 70;
        public byte minInnerWhitePos = 20;
        public float factor = 0.125f; // 折合系数
        public EnumDeviceUseType deviceUseType = EnumDeviceUseType.ImageSpec;
        public EnumCameraType cameraType = EnumCameraType.Basler;
        public EnumWhiteCalibMode WhiteCalibMode = (EnumWhiteCalibMode)1;
        public int GrabCount = 300;
        public float focalLength = 25;// 镜头焦距
        public float lenDistance = 0.2f; // 镜头与积分球开口距离

        /// <summary>
        /// caliberInfos has no initializer, so it is still null here, and the constructor always
        /// gives it one default entry. ReadDefaultSetting applies the same rule again after loading
        /// a file.
        /// </summary>
        public DefaultSetting()
        {
            if (caliberInfos == null || caliberInfos.Count == 0)
            {
                caliberInfos = new List<CaliberInfo>() { new CaliberInfo() };
            }
        }

        /// <summary>
        /// Returns null for a missing file, an unreadable file, or an extension other than .xml or
        /// .lorvatix. Errors are logged rather than thrown.
        /// </summary>
        public static DefaultSetting ReadDefaultSetting(string fileName)
        {
            DefaultSetting defaultSetting = null;
            try
            {
                if (!File.Exists(fileName))
                {
                    return null;
                }
                // The extension comparison is case-sensitive, so ".XML" matches neither branch.
                if (Path.GetExtension(fileName) == ".xml")
                {
                    defaultSetting = XmlHelper.XmlToModel<DefaultSetting>(fileName) as DefaultSetting;
                }
                else if (Path.GetExtension(fileName) == ".lorvatix")
                {
                    defaultSetting = GlobalData.DeserializeData(fileName) as DefaultSetting;
                }
                // Repairs zero or implausible values after loading: Bokuan below 1 becomes 10, a
                // focal length of 0 becomes 25, and a lens distance of 0 becomes 0.2.
                if (defaultSetting != null)
                {
                    if(defaultSetting.Bokuan < 1)
                    {
                        defaultSetting.Bokuan = 10;
                    }
                    if(defaultSetting.focalLength == 0)
                    {
                        defaultSetting.focalLength = 25;
                    }
                    if(defaultSetting.lenDistance == 0)
                    {
                        defaultSetting.lenDistance = 0.2f;
                    }
                }
                // Guarantees at least one calibration entry, the same rule the constructor keeps.
                if(defaultSetting.caliberInfos == null || defaultSetting.caliberInfos.Count == 0)
                {
                    defaultSetting.caliberInfos = new List<CaliberInfo>() { new CaliberInfo() };
                }
                return defaultSetting;
            }
            catch (Exception ex)
            {
                LorvaTix.Tools.LogHelper.WriteLog(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string on success or the error message on failure. Any extension other
        /// than .xml or .lorvatix writes nothing and still returns empty.
        /// </summary>
        public string SaveDefaultSetting(string fileName)
        {
            try
            {
                if (Path.GetExtension(fileName) == ".xml")
                {
                    XmlHelper.ModelToXml<DefaultSetting>(fileName, this);
                }
                else if (Path.GetExtension(fileName) == ".lorvatix")
                {
                    // An unsupported extension skips both branches and falls through to the empty
                    // success string.
                    GlobalData.SerializeData(this, fileName);
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(e.Message, e);
                return e.Message;
            }
        }

        /// <summary>
        /// Returns the mean of AutoExposureMasSignalRateArr, or 0 when the array is null. A
        /// non-null empty array makes LINQ Average throw InvalidOperationException.
        /// </summary>
        public float AutoExposureMaxSignalRate
        {
            get
            {
                if (AutoExposureMasSignalRateArr == null)
                {
                    return 0;
                }
                else
                {
                    return AutoExposureMasSignalRateArr.Average();
                }
            }
        }

        /// <summary>
        /// Re-reads and parses the JSON file on every get and calls init before returning. The
        /// result is null when lens adjustment is disabled or the file does not exist. File.Exists
        /// returns false for a null path.
        /// </summary>
        public LensCalibrationCoefficient LensAdjustData
        {
            get
            {
                if (File.Exists(LensAdjustFilePath) && EnableLensAdjust)
                {
                    LensCalibrationCoefficient lensCalibrationCoefficient = JsonConvert.DeserializeObject<LensCalibrationCoefficient>(File.ReadAllText(LensAdjustFilePath));
                    lensCalibrationCoefficient.init();
                    return lensCalibrationCoefficient;
                }
                return null;
            }
        }

        public int ROIZoneOffset { get; set; }
        public int ROIZone0Offset { get; set; }
        public int ROIZone1Offset { get; set; }
        public int ROIZone2Offset { get; set; }
        public int ROIZone3Offset { get; set; }
        public ROIZoneMode ROIZoneMode { get; set; }

        public ROIZone ROIZone { get; set; }

        /// <summary>
        /// Builds the sorted, duplicate-free list of sensor rows in use. With a connected Basler
        /// camera and ROI on, it is the union of the four zones, each spanning [offset, offset +
        /// size). For example, zone 0 at 0/32 and zone 1 at 16/32 give rows 0..47. Other connected
        /// cameras use the single ROI zone. With ROI off, it is every row up to baslerHeight.
        /// Without a camera, it covers the length of GlobalData.defaultSetting.WaveLengths_Camera.
        /// The Contains checks are linear, so building the list is quadratic in its length.
        /// </summary>
        public List<int> WaveIndex
        {
            get
            {
                List<int> waveIndex = new List<int>();
                if (GlobalData.baseCamera != null && GlobalData.baseCamera.IsCameraConnect)
                {
                    if (ROIZoneMode == ROIZoneMode.On)
                    {
                        if (GlobalData.baseCamera is BaslerCamera)
                        {
                            for (int i = ROIZone0Offset; i < ROIZone0Size + ROIZone0Offset; i++)
                            {
                                if (!waveIndex.Contains(i))
                                {
                                    waveIndex.Add(i);
                                }
                            }
                            for (int i = ROIZone1Offset; i < ROIZone1Size + ROIZone1Offset; i++)
                            {
                                if (!waveIndex.Contains(i))
                                {
                                    waveIndex.Add(i);
                                }
                            }
                            for (int i = ROIZone2Offset; i < ROIZone2Size + ROIZone2Offset; i++)
                            {
                                if (!waveIndex.Contains(i))
                                {
                                    waveIndex.Add(i);
                                }
                            }
                            for (int i = ROIZone3Offset; i < ROIZone3Size + ROIZone3Offset; i++)
                            {
                                if (!waveIndex.Contains(i))
                                {
                                    waveIndex.Add(i);
                                }
                            }
                        }
                        else
                        {
                            for (int i = ROIZoneOffset; i < ROIZoneSize + ROIZoneOffset; i++)
                            {
                                if (!waveIndex.Contains(i))
                                {
                                    waveIndex.Add(i);
                                }
                            }
                        }
                    }
                    else
                    {
                        for(int i = 0; i < GlobalData.baseCamera.baslerHeight; i++)
                        {
                            if (!waveIndex.Contains(i))
                            {
                                waveIndex.Add(i);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < GlobalData.defaultSetting.WaveLengths_Camera.Length; i++)
                    {
                        if (!waveIndex.Contains(i))
                        {
                            waveIndex.Add(i);
                        }
                    }
                }
                // Sorting matters for the Basler case, where overlapping zones can be added out of
                // order.
                waveIndex = waveIndex.OrderBy(i => i).ToList();
                return waveIndex;
            }
        }

        public List<CaliberInfo> caliberInfos { get; set; }

        /// <summary>
        /// For each band and measured column, takes a triangular-weighted mean over the band's row
        /// window. A row's weight is 1 - |centre - λ| / (Bokuan / 2), and only rows whose shifted
        /// wavelength lies in [centre - Bokuan/2, centre + Bokuan/2) count. With Bokuan 10, a row
        /// at 402 nm for the 400 nm band weighs 0.6. The halfWave parameters shadow the fields of
        /// the same names. Bands whose upper index is 0 stay all zero.
        /// </summary>
        public unsafe float[][] DivHalfWaveWeight(byte[] sData, int width, int height, float halfWaveOffset, float halfWaveTotalOffset)
        {
            // This local shadows the ROIZoneOffset property. It maps frame rows back into
            // full-sensor wavelength indices, and it is 0 when ROI is off.
            int ROIZoneOffset = this.ROIZoneMode == ROIZoneMode.On ? this.ROIZoneOffset : 0;
            int downPixel = MeasureDown;
            int upPixel = MeasureUp;
            int differencePixel = upPixel - downPixel + 1;
            // The wavelength shift grows linearly across the measured columns. With halfWaveOffset
            // 2 over 480 columns, each column adds about 0.00417 nm, so the last column is shifted
            // by about 1.996 nm plus the total offset.
            float halfWaveRatio = halfWaveOffset / differencePixel;
            float totalOffset = halfWaveTotalOffset;
            float[][] dataCollcet = new float[differencePixel][];
            for (int i = 0; i < differencePixel; i++)
            {
                dataCollcet[i] = new float[WaveNum];
            }
            if (!EnableReferArea)
            {
                fixed (byte* pSrc = sData)
                {
                    // The byte buffer is read as row-major ushort pixels with width columns per
                    // row, so sData must hold at least 2 * width * (highest row + 1) bytes.
                    ushort* lpStart = (ushort*)pSrc;
                    //提取Down和Up之间的数据
                    for (int i = 0; i < WaveNum; i++)
                    {
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        float lowerLimit, upperLimit;
                        lowerLimit = StartWave - Bokuan / 2 + i * 10;
                        upperLimit = StartWave + Bokuan / 2 + i * 10;
                        if (upPos > 0)
                        {
                            for (int j = downPixel; j <= upPixel; j++)
                            {
                                float pixelOffset = halfWaveRatio * (j - downPixel) + totalOffset;//计算每一列的波长偏移

                                //计算权重和加权后的信号值
                                float totalSignal = 0;
                                float sumRate = 0;
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    if (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset >= lowerLimit && WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset < upperLimit)
                                    {
                                        float waveDifference = (float)Math.Abs(StartWave + i * 10 - (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset));
                                        float currentRate = (Bokuan / 2 - waveDifference) / (Bokuan / 2);
                                        sumRate += currentRate;//计算权重值
                                        totalSignal += currentRate * lpStart[width * k + j];//加权计算信号值
                                    }
                                }
                                // When no row falls inside the band, both sums stay 0 and float
                                // division stores NaN.
                                dataCollcet[j - downPixel][i] = totalSignal / sumRate;
                            }
                        }
                    }
                }
            }
            else
            {
                // Reference mode first averages the unshifted weighted means over the reference
                // columns. It then divides each measured column's weighted mean by that average.
                // For example, a reference mean of 2000 and a column mean of 1000 give 0.5.
                fixed (byte* pSrc = sData)
                {
                    ushort* lpStart = (ushort*)pSrc;
                    for (int i = 0; i < WaveNum; i++)
                    {
                        float lowerLimit, upperLimit;
                        lowerLimit = StartWave - Bokuan / 2 + i * 10;
                        upperLimit = StartWave + Bokuan / 2 + i * 10;
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        if (upPos > 0)
                        {
                            // These are declared inside the band loop, so referRate starts from
                            // zero for every band.
                            float totalSignal = 0, ave = 0, referRate = 0;
                            for (int j = RefDown; j <= RefUp; j++)
                            {
                                // Reference columns are weighted without any wavelength shift.
                                // Only the measured columns below use the column-dependent shift.
                                float pixelOffset = 0;
                                totalSignal = 0;
                                ave = 0;
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    if (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset >= lowerLimit && WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset < upperLimit)
                                    {
                                        float waveDifference = (float)Math.Abs(StartWave + i * 10 - (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset));
                                        float currentRate = (Bokuan / 2 - waveDifference) / (Bokuan / 2);
                                        ave += currentRate;
                                        totalSignal += currentRate * lpStart[width * k + j];
                                    }
                                }
                                referRate += totalSignal / ave;
                            }
                            referRate /= (RefUp - RefDown + 1);
                            for (int j = MeasureDown; j <= MeasureUp; j++)
                            {
                                float pixelOffset = halfWaveRatio * (j - MeasureDown) + totalOffset;
                                totalSignal = 0;
                                ave = 0;
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    if (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset >= lowerLimit && WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset < upperLimit)
                                    {
                                        float waveDifference = (float)Math.Abs(StartWave + i * 10 - (WaveLengths_Camera[k + ROIZoneOffset] + pixelOffset));
                                        float currentRate = (Bokuan / 2 - waveDifference) / (Bokuan / 2);
                                        ave += currentRate;
                                        totalSignal += currentRate * lpStart[width * k + j];
                                    }
                                }
                                dataCollcet[j - MeasureDown][i] = totalSignal / ave / referRate;
                            }
                        }
                    }
                }
            }
            return dataCollcet;
        }

        /// <summary>
        /// Fills data in place by nearest-wavelength lookup. For each camera row, it finds the
        /// closest wavelength in WhiteCalibData[0] and copies the value at the same position in
        /// WhiteCalibData[1]. For example, a row at 452.3 nm with table entries 450 and 455 takes
        /// the 450 value. The strict comparison keeps the first entry on ties. The return value is
        /// a message only when no whiteboard data is loaded.
        /// </summary>
        public string GetWhiteCalibData(float[] data, UserData userData)
        {
            if (userData.WhiteCalibData[0] == null)
            {
                return ExFun.ToLanguage("key_please_import_whiteboard_data");
            }
            int ROIZOne = this.ROIZoneMode == ROIZoneMode.On ? ROIZoneOffset : 0;
            for (int i = 0; i < data.Length; i++)
            {
                // Start distance; any closer table entry replaces it.
                double tmp = 99999;
                for (int j = 0, n = userData.WhiteCalibData[0].Length; j < n;j++)
                {
                    double num = Math.Abs(WaveLengths_Camera[i + ROIZOne] - userData.WhiteCalibData[0][j]);
                    if (tmp > num)
                    {
                        tmp = num;
                        data[i] = userData.WhiteCalibData[1][j];
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Computes per-band sums of pixel times WeightCoefficient over rows [downPos, upPos); the
        /// upper end is exclusive here, unlike the other Div methods. Without a reference area, the
        /// raw sums are returned unnormalized. With one, each measured sum is divided by the mean
        /// sum over the reference columns. When WeightCoefficient is null, an all-zero array of the
        /// usual shape comes back.
        /// </summary>
        public unsafe float[][] DivWeightCoe(byte[] sData, int width, int height)
        {
            float[][] dataCollcet = new float[MeasureUp - MeasureDown + 1][];
            for (int i = 0; i < MeasureUp - MeasureDown + 1; i++)
            {
                dataCollcet[i] = new float[WaveNum];
            }
            if (WeightCoefficient == null)
            {
                return dataCollcet;
            }
            // Coefficients are indexed by full-sensor row, so the frame row k is shifted by the
            // ROI offset.
            int zoneOffset = this.ROIZoneMode == ROIZoneMode.On ? ROIZoneOffset : 0;
            if (!EnableReferArea)
            {
                fixed (byte* pSrc = sData)
                {
                    ushort* lpStart = (ushort*)pSrc;
                    //提取Down和Up之间的数据
                    for (int i = 0; i < WaveNum; i++)
                    {
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        if (upPos > 0)
                        {
                            float totalSignal = 0;
                            float[] tmpWaveCoe = WeightCoefficient[i];
                            for (int j = MeasureDown; j <= MeasureUp; j++)
                            {
                                totalSignal = 0;
                                // upPos is the first zero-weight row found by SetWeightIndex, so
                                // the exclusive bound covers exactly the positive-weight rows.
                                for (int k = downPos; k < upPos; k++)
                                {
                                    totalSignal += tmpWaveCoe[k + zoneOffset] * lpStart[width * k + j];
                                }
                                dataCollcet[j - MeasureDown][i] = totalSignal;
                            }
                        }
                    }
                }
            }
            else
            {
                fixed (byte* pSrc = sData)
                {
                    ushort* lpStart = (ushort*)pSrc;
                    for (int i = 0; i < WaveNum; i++)
                    {
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        float ave, totalSignal;
                        if (upPos > 0)
                        {
                            totalSignal = 0;
                            float[] tmpWaveCoe = WeightCoefficient[i];
                            for (int j = RefDown; j <= RefUp; j++)
                            {
                                for (int k = downPos; k < upPos; k++)
                                {
                                    totalSignal += tmpWaveCoe[k + zoneOffset] * lpStart[width * k + j];
                                }
                            }
                            // The reference sum is divided by the number of reference columns
                            // only, which gives the mean windowed sum per column.
                            ave = totalSignal * 1f / ((RefUp - RefDown + 1));
                            for (int j = MeasureDown; j <= MeasureUp; j++)
                            {
                                totalSignal = 0;
                                for (int k = downPos; k < upPos; k++)
                                {
                                    totalSignal += tmpWaveCoe[k + zoneOffset] * lpStart[width * k + j];
                                }
                                dataCollcet[j - MeasureDown][i] = totalSignal / ave;
                            }
                        }
                    }
                }
            }
            return dataCollcet;
        }

        /// <summary>
        /// Derives each band's row window from WeightCoefficient. down is the first row with weight
        /// above 1e-6, and up is the first row after it whose weight drops below 1e-6. Both are
        /// then made frame-relative and clamped to [0, height - 1]. For example, weights on rows
        /// 120..129 with ROI offset 100 and height 32 give down 20 and up 30. If either search
        /// finds nothing, the index keeps the value it held before.
        /// </summary>
        public void SetWeightIndex(int height)
        {
            // Updates the static pixel count shared by all instances.
            CameraPixelNum = WeightCoefficient[0].Length;
            for (int i = 0; i < WaveNum; i++)
            {
                for (int j = 0; j < CameraPixelNum; j++)
                {
                    if (WeightCoefficient[i][j] > 0.000001)
                    {
                        downWaveIndex[i] = j;
                        break;
                    }
                }
                for (int j = downWaveIndex[i]; j < CameraPixelNum; j++)
                {
                    if (WeightCoefficient[i][j] < 0.000001)
                    {
                        upWaveIndex[i] = j;
                        break;
                    }
                }
            }
            for (int i = 0; i < WaveNum; i++)
            {
                int down, up;
                if (this.ROIZoneMode == ROIZoneMode.On)
                {
                    // A band lying entirely outside the ROI gets 0/0. Every Div method skips bands
                    // whose upper index is 0.
                    if (upWaveIndex[i] - ROIZoneOffset < 0 || downWaveIndex[i] - ROIZoneOffset > height - 1)//超出约束的范围
                    {
                        downWaveIndex[i] = 0;
                        upWaveIndex[i] = 0;
                        continue;
                    }
                    down = downWaveIndex[i] - ROIZoneOffset;
                    if (down < 0)
                    {
                        down = 0;
                    }
                    up = upWaveIndex[i] - ROIZoneOffset;
                    if (up > height - 1)
                    {
                        up = height - 1;
                    }
                }
                else
                {
                    down = downWaveIndex[i];
                    if (down < 0)
                    {
                        down = 0;
                    }
                    up = upWaveIndex[i];
                    if (up > height - 1)
                    {
                        up = height - 1;
                    }
                }
                downWaveIndex[i] = down;
                upWaveIndex[i] = up;
            }
        }
        /// <summary>
        /// centerWavePosition holds full-sensor rows. The down/up arrays hold the frame-relative
        /// windows that the Div methods and ToFloat31 read. _offset is the window half-width, and
        /// the divisor 2 * _offset + 1 equals 5 at the default.
        /// </summary>
        private int[] centerWavePosition = new int[WaveNum];
        private int[] downWaveIndex = new int[WaveNum];
        private int[] upWaveIndex = new int[WaveNum];
        private int _offset = 2;
        /// <summary>
        /// For each band, finds the row whose wavelength plus halfWaveTotalOffset is nearest the
        /// band centre, keeping the first on ties. It then sets the window to that row ± offset,
        /// made frame-relative and clamped. For example, a 500 nm centre at row 150 with offset 2
        /// gives rows 148..152. With ROI offset 140 and height 32, that becomes 8..12. A centre row
        /// outside the ROI yields 0/0.
        /// </summary>
        public void SetCenterWaveIndex(int height, int offset, float halfWaveTotalOffset)
        {
            // Stored so the Div methods divide by the same window size used here.
            _offset = offset;
            for (int i = 0; i < WaveNum; i++)
            {
                double diff = 9999999;
                for (int j = 0; j < WaveLengths_Camera.Length; j++)
                {
                    double distance = Math.Abs(i * 10 + StartWave - WaveLengths_Camera[j] - halfWaveTotalOffset);
                    if (distance < diff)
                    {
                        centerWavePosition[i] = j;
                        diff = distance;
                    }
                }
            }
            for (int i = 0; i < WaveNum; i++)
            {
                int index = centerWavePosition[i];
                int down, up;
                if (this.ROIZoneMode == ROIZoneMode.On)
                {
                    if (index - ROIZoneOffset < 0 || index - ROIZoneOffset > height - 1)//超出约束的范围
                    {
                        downWaveIndex[i] = 0;
                        upWaveIndex[i] = 0;
                        continue;
                    }
                    down = index - offset - ROIZoneOffset;
                    if (down < 0)
                    {
                        down = 0;
                    }
                    up = index + offset - ROIZoneOffset;
                    if (up > height - 1)
                    {
                        up = height - 1;
                    }
                }
                else
                {
                    down = index - offset;
                    if (down < 0)
                    {
                        down = 0;
                    }
                    up = index + offset;
                    if (up > height - 1)
                    {
                        up = height - 1;
                    }
                }
                downWaveIndex[i] = down;
                upWaveIndex[i] = up;
            }
        }
        /// <summary>
        /// Takes a plain mean of the band's row window for each measured column. It always divides
        /// by 2 * _offset + 1, even when clamping shortened the window. In reference mode, the
        /// result is the column mean divided by the mean pixel value of the reference block.
        /// </summary>
        public unsafe float[][] DivCenterWave(byte[] sData, int width, int height)
        {
            int differencePixel = MeasureUp - MeasureDown + 1;
            float[][] dataCollcet = new float[differencePixel][];
            for (int i = 0; i < differencePixel; i++)
            {
                dataCollcet[i] = new float[WaveNum];
            }
            if (!EnableReferArea)
            {
                fixed (byte* pSrc = sData)
                {
                    ushort* lpStart = (ushort*)pSrc;
                    //提取Down和Up之间的数据
                    for (int i = 0; i < WaveNum; i++)
                    {
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        if (upPos > 0)
                        {
                            for (int j = MeasureDown; j <= MeasureUp; j++)
                            {
                                int totalSignal = 0;
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    totalSignal += lpStart[width * k + j];
                                }
                                // Both operands are int, so the quotient is truncated before it is
                                // stored. For example, a sum of 1003 over 5 rows gives 200, not
                                // 200.6.
                                dataCollcet[j - MeasureDown][i] = totalSignal / (_offset * 2 + 1);
                            }
                        }
                    }
                }
            }
            else
            {
                fixed (byte* pSrc = sData)
                {
                    ushort* lpStart = (ushort*)pSrc;
                    //提取Down和Up之间的数据
                    for (int i = 0; i < WaveNum; i++)
                    {
                        int downPos = downWaveIndex[i];
                        int upPos = upWaveIndex[i];
                        if (upPos > 0)
                        {
                            int totalSignal; float ave;
                            totalSignal = 0;
                            for (int j = RefDown; j <= RefUp; j++)
                            {
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    totalSignal += lpStart[width * k + j];
                                }
                            }
                            // This is the mean single-pixel value over all reference columns and
                            // window rows, so the line below yields a dimensionless ratio.
                            ave = totalSignal * 1f / ((RefUp - RefDown + 1) * (_offset * 2 + 1));
                            for (int j = MeasureDown; j <= MeasureUp; j++)
                            {
                                totalSignal = 0;
                                for (int k = downPos; k <= upPos; k++)
                                {
                                    totalSignal += lpStart[width * k + j];
                                }
                                dataCollcet[j - MeasureDown][i] = totalSignal / ave / (_offset * 2 + 1);
                            }
                        }
                    }
                }
            }
            return dataCollcet;
        }
        /// <summary>
        /// Converts a float frame into [column][band] values. Each value is the window mean over
        /// the band's rows, scaled by GlobalData.defaultSetting.BrignessRateCIE / 100, so 150
        /// multiplies by 1.5. Every column of the frame is converted, not just the measured range.
        /// A null input returns null.
        /// </summary>
        public unsafe float[][] ToFloat31(float[] fData, int width, int height)
        {
            if (fData == null)
            {
                return null;
            }
            float[][] collect = new float[width][];
            for (int i = 0; i < width; i++)
            {
                collect[i] = new float[WaveNum];
            }
            fixed (float* pt = fData)
            {
                //提取Down和Up之间的数据
                for (int i = 0; i < WaveNum; i++)
                {
                    int down = downWaveIndex[i];
                    int up = upWaveIndex[i];
                    if (up > 0)
                    {
                        for (int j = 0; j < width; j++)
                        {
                            float sum = 0;
                            for (int k = down; k <= up; k++)
                            {
                                sum += pt[width * k + j];
                            }
                            collect[j][i] = sum / (_offset * 2 + 1) * GlobalData.defaultSetting.BrignessRateCIE / 100;
                        }
                    }
                }
            }
            return collect;
        }

        /// <summary>
        /// Writes one sensor column, chosen by position, to CSV as one "wavelength,sample" line per
        /// row. Each sample is read as a little-endian UInt16 at byte (row * width + position) * 2.
        /// </summary>
        public static void ExportSData(byte[] currentDatas, double[] WaveLengths_Camera, int width, int height, int position)
        {
            // Cancelling the dialog returns before any file is created.
            SaveFileDialog dialog = new SaveFileDialog();
            //建立保存文件的话框
            dialog.Title = ExFun.ToLanguage("key_export");
            //对话框的标题名称
            dialog.Filter = "csv文件(*.csv)|*.csv";
            //对话框中显示的文件类型
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                fileStream = new FileStream(dialog.FileName, FileMode.Create);
                streamWriter = new StreamWriter(fileStream);
                string tmp = "";
                // The header line is the localized label immediately followed by the column
                // number.
                tmp = string.Format("{0}{1}", ExFun.ToLanguage("key_wavelength_position"), position);
                streamWriter.WriteLine(tmp);
                for (int i = 0; i < height; i++)
                {
                    // WaveLengths_Camera must have at least height entries. Row i is labelled with
                    // the wavelength of sensor row i.
                    tmp = string.Format("{0},{1}", WaveLengths_Camera[i], BitConverter.ToUInt16(currentDatas, (i * width + position) * 2));
                    streamWriter.WriteLine(tmp);
                }
                MessageBox.Show(ExFun.ToLanguage("key_save_success"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // The writer is closed before the stream so its buffered text is flushed first.
                // This runs on success, on failure and on the early return.
                streamWriter?.Close();
                fileStream?.Close();
            }
        }

        /// <summary>
        /// 获取测量的波长值
        /// </summary>
        public void GetWavelength()
        {
            // Converts the stored wavelength table, recorded at vertical binning 1, 2, or
            // otherwise treated as 4, to the current BinningVertical. Each halving step applies
            // GlobalData.HalfWave once, and each doubling step applies GlobalData.DoubledWave
            // once. For example, stored binning 1 with current binning 4 applies HalfWave twice.
            // Current values other than 1 or 2 are handled like 4.
            if (userWaveInfo?.waveLength == null)
            {
                return;
            }
            if (userWaveInfo.version < 2) // version < 2 垂直像素合并默认为4
            {
                userWaveInfo.BinningVertical = 4;
            }
            double[] waveArr = userWaveInfo.waveLength;
            if (userWaveInfo.BinningVertical == 1)
            {
                if (BinningVertical == 1)
                {
                    // When binnings match, the array is copied so later changes to
                    // WaveLengths_Camera leave userWaveInfo untouched.
                    WaveLengths_Camera = new double[waveArr.Length];
                    Array.Copy(waveArr, WaveLengths_Camera, waveArr.Length);
                }
                else if (BinningVertical == 2)
                {
                    WaveLengths_Camera = GlobalData.HalfWave(waveArr);
                }
                else
                {
                    WaveLengths_Camera = GlobalData.HalfWave(GlobalData.HalfWave(waveArr));
                }
            }
            else if (userWaveInfo.BinningVertical == 2)
            {
                if (BinningVertical == 1)
                {
                    WaveLengths_Camera = GlobalData.DoubledWave(waveArr);
                }
                else if (BinningVertical == 2)
                {
                    WaveLengths_Camera = new double[waveArr.Length];
                    Array.Copy(waveArr, WaveLengths_Camera, waveArr.Length);
                }
                else
                {
                    WaveLengths_Camera = GlobalData.HalfWave(waveArr);
                }
            }
            else
            {
                if (BinningVertical == 1)
                {
                    WaveLengths_Camera = GlobalData.DoubledWave(GlobalData.DoubledWave(waveArr));
                }
                else if (BinningVertical == 2)
                {
                    WaveLengths_Camera = GlobalData.DoubledWave(waveArr);
                }
                else
                {
                    WaveLengths_Camera = new double[waveArr.Length];
                    Array.Copy(waveArr, WaveLengths_Camera, waveArr.Length);
                }
            }
        }
        /// <summary>
        /// 导出基础数据文件
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns></returns>
        public string ExportWaveInfo(string fileName)
        {
            XYMotor item = motorList.FirstOrDefault();
            if (item != null)
            {
                userWaveInfo.PreviewPosition = item.putSamplePos;
                userWaveInfo.ScrewsPitch = item.ScrewsPitch;
            }
            userWaveInfo.MeasureStart = verifyCaliberInfo.StartX;
            userWaveInfo.MeasureEnd = verifyCaliberInfo.EndX;
            userWaveInfo.BinningVertical = BinningVertical;
            return userWaveInfo.SaveWave(fileName);
        }
        public string OriginalNum { get; set; } // 定标单个水平坐标
        public string InstrumentSerial { get; set; } // 定标的仪器序列号
        /// <summary>
        /// True for the FS2X and FS5XImaging device types. The motor-type check reads
        /// GlobalData.defaultSetting, not this instance.
        /// </summary>
        public bool isTranslationStage => this.deviceType == EnumDeviceType.FS2X || this.deviceType == EnumDeviceType.FS5XImaging || GlobalData.defaultSetting.motorType == EnumMotorType.TranslationStage;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Packs R into bits 0-7, G into bits 8-15 and B into bits 16-23. For example, R 0x12, G
        /// 0x34 and B 0x56 give 0x563412.
        /// </summary>
        public static int ParseRGB(Color color)
        {
            int rgb = 0;
            rgb |= ((ushort)color.B) << 16;
            rgb |= ((ushort)((color.G) << 8));
            rgb |= (ushort)color.R;
            return rgb;
        }

        /// <summary>
        /// Unpacks the layout ParseRGB produces. The local named b holds the low byte and is passed
        /// as the red argument, and r holds the high byte and is passed as blue. As a result,
        /// 0x563412 gives R 0x12, G 0x34, B 0x56 with full alpha.
        /// </summary>
        public static Color FromRGB(int color)
        {
            int b = color & 255;
            int g = color & 65280;
            g >>= 8;
            var r = color & 16711680;
            r >>= 16;
            var c = Color.FromArgb(b, g, r);
            return c;
        }
    }
}
