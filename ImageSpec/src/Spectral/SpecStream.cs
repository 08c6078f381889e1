/*
 * Opens a spectral image as a header plus a memory-mapped data file, then serves rendering,
 * per-pixel spectra and spectra averaged over sets of points. The constructor resolves both paths
 * from either one, parses the header, checks the wavelength count and maps the data. Every other
 * method reads Hdr and mappedFile and hands the work to SpecHelper, so Dispose must come last.
 * Points are (line, sample) pairs. Reflectance reads first build a band-major list of coefficients
 * from white-reference data in UserData, chosen by DefaultSetting, and SpecHelper multiplies each
 * band value by its coefficient.
 */
using LorvaTix.Models.Enums;
using ImageSpec.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;

namespace ImageSpec.Spectral
{
    /// <summary>
    /// Pairs a .hdr header with its .spe data file of the same base name. The data is mapped, not
    /// read into memory.
    /// </summary>
    [Serializable]
    public class SpecStream
    {
        /// <summary>
        /// Parsed once in the constructor. The reference is readonly, but its properties stay
        /// settable, and SpecHelper recomputes frame sizes from them on every call.
        /// </summary>
        public readonly SpecHdr Hdr;
        public readonly string FileName;
        public List<double> ReflexAdjustCoefficient;
        /// <summary>
        /// Shared by every read and render. Views are created and disposed per call, so each
        /// parallel render slice holds its own accessor.
        /// </summary>
        public readonly MemoryMappedFile mappedFile;
        public SpecStream(string fileName)
        {
            string specFileName = null;
            string hdrFileName = null;
            // Extension matching is case-sensitive. Any other extension leaves both names null,
            // and File.Exists(null) then returns false, so it fails with the header-missing
            // message.
            if (fileName.EndsWith(".hdr"))
            {
                // For example, 'scan.hdr' gives 'scan.spe'. LastIndexOf cuts at the final
                // occurrence, so earlier '.hdr' text in a folder name is kept.
                specFileName = fileName.Substring(0, fileName.LastIndexOf(".hdr")) + ".spe";
                hdrFileName = fileName;
            }
            else if (fileName.EndsWith(".spe"))
            {
                specFileName = fileName;
                hdrFileName = fileName.Substring(0, fileName.LastIndexOf(".spe")) + ".hdr";
            }
            // The header is checked first, so when both files are missing, the header message is
            // the one thrown.
            if (!File.Exists(hdrFileName))
            {
                throw new FileNotFoundException("key_hdr_file_not_exist".ToLanguage());
            }
            if (!File.Exists(specFileName))
            {
                throw new FileNotFoundException("key_spec_file_not_exist".ToLanguage());
            }
            // Parse can throw from int.Parse on a malformed numeric line, and it does so before
            // the data file is mapped.
            Hdr = SpecHdr.Parse(hdrFileName);
            // Missing wavelengths are allowed, but a partial list shorter than the band count is
            // rejected.
            if (Hdr.WaveLength.Length < Hdr.Bands && Hdr.WaveLength.Length != 0)
            {
                // For example, with 224 bands a list of 0 wavelengths, or of 224 or more, passes;
                // a list of 100 wavelengths reaches this throw.
                throw new Exception("key_hdr_band_number_err_tip".ToLanguage());
            }
            // FileName always names the data file, even when the caller passed the header path.
            FileName = specFileName;
            // The mapping keeps the data file open until Dispose is called.
            mappedFile = MemoryMappedFile.CreateFromFile(specFileName, FileMode.Open);
        }

        /// <summary>
        /// Releases the mapping. Render and the spectrum reads throw ObjectDisposedException once
        /// this has run.
        /// </summary>
        public void Dispose()
        {
            this.mappedFile.Dispose();
        }
        /// <summary>
        /// 渲染
        /// </summary>
        public ImageSplitData Render(int rChannel, int gChannel, int bChannel, int rThreshold, int gThreshold, int bThreshold, Action<ImageSplitData, double> action)
        {
            // The callback receives each partial tiling together with a percent done, and the
            // value returned is the final tiling.
            return SpecHelper.Render(Hdr, mappedFile, rChannel, gChannel, bChannel, rThreshold, gThreshold, bThreshold, action);
        }

        /// <summary>
        /// 计算数据均值
        /// </summary>
        public int[] GetUshortTypeSpecData(PointF[] points)
        {
            if (points == null || points.Length == 0)
            {
                return null;
            }
            int[] data = new int[Hdr.Bands];
            foreach (var point in points)
            {
                var list = GetUshortTypeSpecData((int)point.X, (int)point.Y);
                // A point outside the image returns null and adds nothing to the sums, but it
                // still counts in the divisor at the end.
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        data[i] += list[i];
                    }
                }
            }
            for (int i = 0; i < data.Length; i++)
            {
                // Integer division drops the fraction: a band sum of 10 over 4 points gives 2.
                data[i] = data[i] / points.Length;
            }
            return data;
        }
        /// <summary>
        /// 计算数据均值
        /// </summary>
        public float[] GetFloatTypeSpecData(PointF[] points)
        {
            if (points == null || points.Length == 0)
            {
                return null;
            }
            float[] data = new float[Hdr.Bands];
            foreach (var point in points)
            {
                // For DataType 4 the stored floats are averaged; for DataType 12 the counts are
                // widened to float first.
                var list = GetFloatTypeSpecData((int)point.X, (int)point.Y);
                if (list != null)
                {
                    // data.Length and list.Count are both Bands, since each spectrum holds one
                    // value per band.
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] += list[i];
                    }
                }
            }
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = data[i] / points.Length;
            }
            return data;
        }

        /// <summary>
        /// 计算数据均值
        /// </summary>
        public float[] GetFloatTypeSpecData(PointF[] points, UserData userData, DefaultSetting defaultSetting)
        {
            if (points == null || points.Length == 0)
            {
                return null;
            }
            float[] data = new float[Hdr.Bands];
            foreach (var point in points)
            {
                // Coefficients are rebuilt for every point, because in Face mode the white
                // reference frame depends on the point's line.
                var list = GetFloatTypeSpecData((int)point.X, (int)point.Y, userData, defaultSetting);
                if (list != null)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] += list[i];
                    }
                }
            }
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = data[i] / points.Length;
            }
            // A zero total, as when every point fell outside the image or no coefficient list
            // could be built, is reported as null, like an empty selection.
            if (data.Sum() == 0)
            {
                return null;
            }
            return data;
        }


        /// <summary>
        /// 获取ushort类型的光谱数据
        /// </summary>
        public List<ushort> GetUshortTypeSpecData(int x, int y)
        {
            return SpecHelper.GetUshortTypeSpecData(Hdr, mappedFile, x, y);
        }
        /// <summary>
        /// 获取float类型的光谱数据
        /// </summary>
        public List<float> GetFloatTypeSpecData(int x, int y)
        {
            return SpecHelper.GetFloatTypeSpecData(Hdr, mappedFile, x, y);
        }
        /// <summary>
        /// 获取反射率数据
        /// </summary>
        public List<float> GetFloatTypeSpecData(int x, int y, UserData userData, DefaultSetting defaultSetting)
        {
            //计算反射率 调整系数
            var reflexAdjustCoefficient = this.CalcReflexAdjustCoefficient(x, y, userData, defaultSetting);
            // SpecHelper returns null unless the list holds exactly Bands * Samples coefficients,
            // so the empty list left by an unmatched mode gives a null spectrum.
            return SpecHelper.GetFloatTypeSpecData(Hdr, mappedFile, x, y, reflexAdjustCoefficient);
        }
        /// <summary>
        /// 计算反射率调整系数
        /// </summary>
        List<double> CalcReflexAdjustCoefficient(int x, int y, UserData userData, DefaultSetting defaultSetting)
        {
            // Filled band-major: entry i * Samples + j belongs to band i at sample j, the same
            // order SpecHelper indexes with sample y.
            List<double> reflexAdjustCoefficient = new List<double>();
            // whiteFaceData holds the white board's reflectance per band, which the WhiteCalibData
            // branch below divides by the reference.
            float[] whiteFaceData = new float[Hdr.Bands];
            // WhiteBalanceFactor mode divides one scalar factor by the reference. The other mode
            // divides per-band white-board values by it. In both modes, the adjust type only picks
            // where the reference comes from: one line, a frame per line, or per-band averages.
            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
            {
                //取正中间
                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                {
                    //校正白板取最中间
                    if (userData.WhiteBlanceLineData != null && userData.WhiteBlanceLineData.Data.Length == Hdr.Samples * Hdr.Bands)
                    {

                        // The line reference must hold exactly Bands * Samples values. Otherwise
                        // no coefficient is added and the reflectance read returns null.
                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                reflexAdjustCoefficient.Add(defaultSetting.whiteBalanceFactor / userData.WhiteBlanceLineData.Data[i * Hdr.Samples + j]);
                            }
                        }
                    }
                }
                //按照面取
                else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                {
                    if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null)
                    {
                        // Face mode picks the reference frame for column x, or the last frame when
                        // x is past the end.
                        ushort[] whiteBalanceFaceData = userData.WhiteBalanceFaceData.Data.Count <= x ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[x];
                        if (whiteBalanceFaceData != null && whiteBalanceFaceData.Length == Hdr.Samples * Hdr.Bands)
                        {
                            for (int i = 0; i < Hdr.Bands; i++)
                            {
                                for (int j = 0; j < Hdr.Samples; j++)
                                {
                                    reflexAdjustCoefficient.Add(defaultSetting.whiteBalanceFactor / whiteBalanceFaceData[i * Hdr.Samples + j]);
                                }
                            }
                        }

                    }
                }
                //取光谱平均值
                else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                {
                    // Stays all zero when ReflexAdjustData is missing or has the wrong length. It
                    // still has the full length, so the loop below runs over it either way.
                    float[] whiteAvgDataSource = new float[Hdr.Bands * Hdr.Samples];
                    // The per-band averages are copied across every sample so the buffer matches
                    // the band-major frame layout.
                    if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == Hdr.Bands)
                    {
                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                whiteAvgDataSource[i * Hdr.Samples + j] = userData.ReflexAdjustData[i];
                            }
                        }
                    }
                    if (whiteAvgDataSource != null && whiteAvgDataSource.Length == Hdr.Samples * Hdr.Bands)
                    {
                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                reflexAdjustCoefficient.Add(defaultSetting.whiteBalanceFactor / whiteAvgDataSource[i * Hdr.Samples + j]);
                            }
                        }
                    }
                }
            }
            else
            {
                // Runs before the adjust-type branches because each of them reads
                // whiteFaceData[i].
                defaultSetting.GetWhiteCalibData(whiteFaceData, userData);
                //取正中间
                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                {
                    //校正白板取最中间
                    if (userData.WhiteBlanceLineData != null && userData.WhiteBlanceLineData.Data.Length == Hdr.Samples * Hdr.Bands)
                    {
                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                // Worked example: a white value of 0.9 for band i over a reference
                                // count of 2000 gives 0.00045, so a raw count of 1500 at that band
                                // and sample becomes 0.675.
                                reflexAdjustCoefficient.Add((whiteFaceData[i] / userData.WhiteBlanceLineData.Data[i * Hdr.Samples + j]));
                            }
                        }
                    }
                }
                //按照面取
                else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                {
                    if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null)
                    {
                        ushort[] whiteBalanceFaceData = userData.WhiteBalanceFaceData.Data.Count <= x ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[x];
                        if (whiteBalanceFaceData != null && whiteBalanceFaceData.Length == Hdr.Samples * Hdr.Bands)
                        {
                            for (int i = 0; i < Hdr.Bands; i++)
                            {
                                for (int j = 0; j < Hdr.Samples; j++)
                                {
                                    reflexAdjustCoefficient.Add(whiteFaceData[i] / whiteBalanceFaceData[i * Hdr.Samples + j]);
                                }
                            }
                        }

                    }
                }
                //取光谱平均值
                else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                {
                    float[] whiteAvgDataSource = new float[Hdr.Bands * Hdr.Samples];
                    if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == Hdr.Bands)
                    {
                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                whiteAvgDataSource[i * Hdr.Samples + j] = userData.ReflexAdjustData[i];
                            }
                        }
                    }
                    if (whiteAvgDataSource != null && whiteAvgDataSource.Length == Hdr.Samples * Hdr.Bands)
                    {

                        for (int i = 0; i < Hdr.Bands; i++)
                        {
                            for (int j = 0; j < Hdr.Samples; j++)
                            {
                                // Every sample of band i gets the same coefficient here, because
                                // the reference was copied from a single average per band.
                                reflexAdjustCoefficient.Add(whiteFaceData[i] / whiteAvgDataSource[i * Hdr.Samples + j]);
                            }
                        }
                    }
                }
            }
            return reflexAdjustCoefficient;
        }
    }
}
