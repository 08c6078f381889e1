/*
 * Holds one spectral cube: header values plus line frames kept in a memory-mapped file, which is
 * either an existing data file or a GUID-named ring buffer that a writer fills one frame at a
 * time. Reads go through CalcPosition, so once the ring has wrapped, display index 0 is the oldest
 * frame. The point, rectangle and whole-cube readers average frames and pass them through the
 * WhiteBalanceCal overloads, which divide by a white reference and scale by a factor or a per-band
 * reflectance. Saving writes a header through EnviHelper and then appends raw or float-calibrated
 * frames. StartUpdate runs Update on a task to paint each frame as one column of bmpBuffer, while
 * a display thread copies that buffer into the preview bitmap every 200 ms until Exit is set.
 */
using LorvaTix.Models.Enums;
using LorvaTix.Tools;
using ColorScience;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class HDR
    {
        /// <summary>
        /// Inverted running flag: true means no update runs. StartUpdate clears it before starting
        /// the display thread and sets it again when Update returns. The display loop and Update's
        /// line loop both stop once it is true.
        /// </summary>
        private bool Exit = true;

        #region 图片参数
        public string fileName;

        /// <summary>
        /// Values per band in one line. Frames store them band-major, so band b at sample s sits at
        /// index b * samples + s.
        /// </summary>
        public int samples;

        /// <summary>
        /// Count of frames held. Write raises it up to _maxLines and Clear resets it to 0. It is
        /// also the preview width in pixel columns.
        /// </summary>
        public int lines;

        public int bands;

        /// <summary>
        /// Centre wavelength per band. SetCenterWave compares these directly with the targets 400,
        /// 410 and so on up to 700.
        /// </summary>
        public double[] waveLength;

        public int headerOffset;

        public string fileType;

        /// <summary>
        /// 4 is read as 32-bit float and 12 as unsigned 16-bit. _frameSize and ReadValues treat any
        /// value other than 4 as 16-bit.
        /// </summary>
        public int dataType;

        public string interleave;

        public string sensorType;

        public int byteOrder;

        public string defaultBands;

        public string wavelengthUnits;

        public int pixelSize;

        public string pixelSizeUnits;

        public string defaultStretch;

        public int xStart;

        public int yStart;

        public bool LensAdjust = false;
        public EnumLensAdjustMode LensAdjustMode;
        /// <summary>
        /// Ring capacity in frames. The int overload of InitMemoryMappedFile sets it from its
        /// argument; mapping a file sets it to the header's line count.
        /// </summary>
        private int _maxLines;
        /// <summary>
        /// Becomes true once the ring has wrapped. From then on CalcPosition and Update rotate
        /// indices so the oldest frame comes first.
        /// </summary>
        private bool _status;
        /// <summary>
        /// Next physical slot to write. After a wrap it is also the slot of the oldest frame.
        /// </summary>
        private int _position;
        /// <summary>
        /// Bytes in one frame: 640 samples × 224 bands × 2 bytes gives 286,720 for 16-bit data, and
        /// twice that for float data.
        /// </summary>
        private int _frameSize
        {
            get
            {
                return samples * bands * ((dataType == 4) ? 4 : 2);
            }
        }
        /// <summary>
        /// Byte offset of the next write in the view. It returns to 0 whenever the ring wraps.
        /// </summary>
        private long _streamPosition;


        #endregion

        #region 数据读取
        /// <summary>
        /// ReadByte opens a fresh view on this map for every read, so reads never depend on stream
        /// or its position.
        /// </summary>
        private MemoryMappedFile memoryFile;
        /// <summary>
        /// Write and ToList go through this stream, and only InitMemoryMappedFile(int) creates it.
        /// </summary>
        private MemoryMappedViewStream stream;

        /// <summary>
        /// Maps an existing data file for reading. It resets the ring state so no rotation applies,
        /// and sets the capacity to the header's line count. No view stream or pointer is created,
        /// so Write and ToList need the int overload instead. Returns an empty string on success,
        /// otherwise the exception message.
        /// </summary>
        public string InitMemoryMappedFile(String fileName)
        {
            try
            {
                _position = 0;
                _status = false;
                _streamPosition = 0;
                _maxLines = lines;
                // The data file sits beside the header and has the same name with the .spe
                // extension. Mono maps the file by its literal path (no MONO_IOMAP), hence the separators.
                memoryFile = MemoryMappedFile.CreateFromFile(fileName.Replace(".hdr", ".spe").Replace('\\', Path.DirectorySeparatorChar), FileMode.Open);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Creates a fresh writable ring buffer of maxLines frames. Clear runs first so any earlier
        /// map and pinned pointer are released, and the new GUID name means an older map is never
        /// reopened. Capacity is computed as long: 2000 lines of 640 × 224 16-bit values already
        /// need 573,440,000 bytes, and larger cubes would pass int range. Returns an empty string
        /// or the exception message.
        /// </summary>
        public unsafe string InitMemoryMappedFile(int maxLines)
        {
            Clear();
            try
            {
                _position = 0;
                _status = false;
                _maxLines = maxLines;
                _streamPosition = 0;

                long capacity = (long)maxLines * _frameSize;
                memoryFile = MemoryMappedFile.CreateOrOpen(Guid.NewGuid().ToString(), capacity, MemoryMappedFileAccess.ReadWrite);
                stream = this.memoryFile.CreateViewStream(0, capacity, MemoryMappedFileAccess.ReadWrite);

                // AcquirePointer pins the view and adds a reference, so Clear must call
                // ReleasePointer before disposing the stream. writePtr starts at the view's first
                // byte.
                stream.SafeMemoryMappedViewHandle.AcquirePointer(ref ptr);
                writePtr = ptr;


                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Releases the mapped view and file, so the temporary file can be written again. The cube
        /// is empty afterwards.
        /// </summary>
        public unsafe void Clear()
        {
            if (stream != null)
            {
                // ptr is non-null only after AcquirePointer succeeded, which keeps this release
                // paired with that acquire.
                if (ptr != null)
                {
                    stream.SafeMemoryMappedViewHandle.ReleasePointer();
                }
                stream.Dispose();
                stream = null;
            }
            memoryFile?.Dispose();
            memoryFile = null;
            ptr = null;
            writePtr = null;
            // lines drops to 0 so readers see an empty cube. _maxLines is left for the next init
            // to set.
            lines = 0;
            _position = 0;
            _status = false;
        }

        /// <summary>
        /// Overrides the ring state without moving _streamPosition or writePtr. The next Write
        /// therefore still lands at the old byte offset unless the caller keeps these consistent.
        /// </summary>
        public void UpdateWritePosition(int position, bool status)
        {
            this._position = position;
            this._status = status;

        }

        /// <summary>
        /// Writes one frame at the ring's current slot, under a lock on the stream. Each call
        /// counts as one line, so data must be exactly _frameSize bytes for ReadFrame's offsets to
        /// line up. Exceptions are printed to the console and thrown again.
        /// </summary>
        public unsafe void Write(byte[] data)
        {
            try
            {
                lock (this.stream)
                {
                    // When the ring is full, the next frame goes back to slot 0 and _status
                    // records the wrap. With _maxLines = 3, the fourth write lands in slot 0 and
                    // leaves _position = 1, so slot 1 now holds the oldest frame.
                    if (_position >= _maxLines)
                    {
                        _status = true;
                        _position = 0;
                        _streamPosition = 0;
                        writePtr = ptr;
                    }
                    this.stream.Position = _streamPosition;
                    this.stream.Write(data, 0, data.Length);
                    // lines counts the frames held, so it stops at the capacity while _position
                    // keeps cycling.
                    if (lines < _maxLines)
                    {
                        lines++;
                    }
                    _position++;
                    _streamPosition += data.Length;
                    // writePtr advances together with the stream offset, so the float overload,
                    // which writes through the pointer, continues at the same place.
                    writePtr += data.Length;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Float variant: it copies through writePtr into the pinned view rather than through the
        /// stream, advancing 4 bytes per value. Wrapping and counting work as in the byte overload.
        /// There is no try/catch, so failures reach the caller unlogged.
        /// </summary>
        public unsafe void Write(float[] data)
        {
            lock (this.stream)
            {
                if (_position >= _maxLines)
                {
                    _status = true;
                    _position = 0;
                    _streamPosition = 0;
                    writePtr = ptr;
                }
                this.stream.Position = _streamPosition;
                Marshal.Copy(data, 0, (IntPtr)writePtr, data.Length);

                if (lines < _maxLines)
                {
                    lines++;
                }
                _position++;

                _streamPosition += data.Length * 4;
                writePtr += data.Length * 4;
            }
        }
        /// <summary>
        /// Start of the pinned view, set by InitMemoryMappedFile(int). A wrap resets writePtr to
        /// this address.
        /// </summary>
        private unsafe byte* ptr = null;
        /// <summary>
        /// Address of the next float write. It moves in step with _streamPosition.
        /// </summary>
        private unsafe byte* writePtr = null;
        /// <summary>
        /// Maps a display index to a physical slot. Before the first wrap the two are equal. After
        /// it, display 0 is slot _position, the oldest frame: with _maxLines = 5 and _position = 2,
        /// display 4 maps to (4 + 2) % 5 = 1.
        /// </summary>
        private long CalcPosition(int x)
        {
            if (_status)
            {
                return (x + _position) % _maxLines;
            }
            return x;
        }

        /// <summary>
        /// Same mapping for a float index. The cast truncates toward zero, so 3.9 maps like 3.
        /// </summary>
        private long CalcPosition(float x)
        {
            if (_status)
            {

                return ((long)x + _position) % _maxLines;
            }
            return (long)x;
        }

        /// <summary>
        /// Per-band mean of calibrated values at the given points, limited to the rectangle's
        /// lines, for 16-bit data only. For each line rect.X + j, every point whose X equals it
        /// causes that frame to be read and calibrated according to WhiteCalibMode and AdjustType.
        /// The value at sample Y is then added per band. The sum is divided by the full point
        /// count, so a rectangle outside the image gives all zeros. Any calibration that yields
        /// null makes the method return null.
        /// </summary>
        public float[] GetFDataAt_(Rectangle rect, PointF[] points, UserData userData, DefaultSetting defaultSetting)
        {
            if (points == null || points.Length == 0 || memoryFile == null)
            {
                return null;
            }

            if (!(dataType == 12))
            {
                return null;
            }
            // Bytes per frame, the same value as _frameSize.
            int bandLength = bands * samples * (dataType == 4 ? 4 : 2);
            byte[] pSData = new byte[bandLength];
            float[] WhiteCalibData = new float[bands];
            // Fills one reflectance per band from the settings. It is used only when the mode is
            // not WhiteBalanceFactor.
            defaultSetting.GetWhiteCalibData(WhiteCalibData, userData);

            float[] ReflexAdjustData = new float[bands];
            // Area mode needs a full frame of reference values, so each band's single value is
            // repeated across all samples. If the user data is missing or has the wrong length,
            // the frame stays zero and the divide guard turns every output into 0.01.
            float[] ReflexAdjustData2 = new float[bands * samples];
            if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
            {
                for (int i = 0; i < bands; i++)
                {
                    for (int j = 0; j < samples; j++)
                    {
                        ReflexAdjustData2[i * samples + j] = userData.ReflexAdjustData[i];
                    }
                }
            }

            for (int j = 0; j < rect.Width; j++)
            {
                // This bounds test does not depend on j. A rectangle that reaches outside the held
                // lines or samples skips every column.
                if (rect.Width + rect.X <= lines && rect.X >= 0 && rect.Y + rect.Height <= samples && rect.Y >= 0)
                {
                    foreach (var point in points)
                    {
                        // X is compared as a float with a whole line number, so only points with
                        // integer X are read. The frame is read again for every matching point.
                        if (point.X == (rect.X + j))
                        {
                            // CalcPosition turns the point's display line into its physical slot
                            // in the ring.
                            ReadByte(pSData, CalcPosition(point.X) * bandLength, bandLength);
                            float[] FData = null;
                            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                            {
                                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                                {
                                    FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, defaultSetting.whiteBalanceFactor);
                                }
                                else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                                {
                                    if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null)
                                    {
                                        FData = null;
                                    }
                                    else
                                    {
                                        // Face mode keeps one reference frame per line. If there
                                        // are fewer reference frames than lines, the last one
                                        // serves every line; otherwise the frame at the point's
                                        // display line is used.
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[(int)point.X], defaultSetting.whiteBalanceFactor);
                                    }
                                }
                                else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                                {
                                    FData = WhiteBalanceCal(pSData, ReflexAdjustData2, defaultSetting.whiteBalanceFactor);
                                }
                            }
                            else
                            {
                                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                                {
                                    FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, WhiteCalibData);
                                }
                                else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                                {
                                    if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null)
                                    {
                                        FData = null;
                                    }
                                    else
                                    {
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[(int)point.X], WhiteCalibData);
                                    }
                                }
                                else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                                {
                                    FData = WhiteBalanceCal(pSData, ReflexAdjustData2, WhiteCalibData);
                                }
                            }
                            if (FData == null)
                            {
                                return null;
                            }
                            for (int i = 0; i < ReflexAdjustData.Length; i++)
                            {
                                // FData is band-major, so band i at sample Y sits at samples * i +
                                // Y. With 640 samples, band 3 at sample 10 is index 1930.
                                ReflexAdjustData[i] += FData[samples * i + (int)point.Y];
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < ReflexAdjustData.Length; i++)
            {
                // Three matched points give a mean over three. Points that matched no column still
                // count in the divisor.
                ReflexAdjustData[i] /= points.Length;
            }
            return ReflexAdjustData;
        }

        /// <summary>
        /// Calibrated mean spectrum of a rectangle. AverageData first merges the rect.Width lines
        /// starting at rect.X into one 16-bit frame, which is calibrated once. Samples from rect.Y
        /// onward are then averaged per band. Returns null when the rectangle is rejected, no frame
        /// could be averaged, or the calibration data for the chosen mode is missing.
        /// </summary>
        public float[] GetFDataAt(Rectangle rect, UserData userData, DefaultSetting defaultSetting)
        {
            // Rejects rectangles that start or end past the held lines, start past the last
            // sample, or are at least as tall as samples.
            if (rect.X >= lines || rect.X + rect.Width > lines || rect.Y >= samples || rect.Height >= samples)
            {
                return null;
            }

            float[] reData = null;
            // AverageData reads in display order, so rect.X counts as a display line.
            byte[] sData = AverageData(rect.X, rect.Width);
            int cStart;
            int height;

            if (sData != null)
            {
                float[] FData2 = null;
                if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                {
                    if (defaultSetting.AdjustType == EnumAdjustType.Line)
                    {
                        if (userData.WhiteBlanceLineData != null && userData.WhiteBlanceLineData.Data != null)
                        {
                            FData2 = WhiteBalanceCal(sData, userData.WhiteBlanceLineData.Data, defaultSetting.whiteBalanceFactor);
                        }
                    }
                    else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                    {
                        if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null && rect.X < userData.WhiteBalanceFaceData.Data.Count)
                        {
                            // Face mode applies the reference for the rectangle's first line to
                            // the whole averaged frame.
                            FData2 = WhiteBalanceCal(sData, userData.WhiteBalanceFaceData.Data[rect.X], defaultSetting.whiteBalanceFactor);
                        }
                    }
                    else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                    {
                        if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                        {
                            float[] ReflexAdjustData = new float[bands * samples];
                            for (int i = 0; i < bands; i++)
                            {
                                for (int j = 0; j < samples; j++)
                                {
                                    ReflexAdjustData[i * samples + j] = userData.ReflexAdjustData[i];
                                }
                            }
                            FData2 = WhiteBalanceCal(sData, ReflexAdjustData, defaultSetting.whiteBalanceFactor);
                        }
                    }
                }
                else
                {
                    float[] WhiteCalibData = new float[bands];
                    defaultSetting.GetWhiteCalibData(WhiteCalibData, userData);

                    if (defaultSetting.AdjustType == EnumAdjustType.Line)
                    {
                        if (userData.WhiteBlanceLineData != null && userData.WhiteBlanceLineData.Data != null && WhiteCalibData != null)
                        {
                            FData2 = WhiteBalanceCal(sData, userData.WhiteBlanceLineData.Data, WhiteCalibData);
                        }
                    }
                    else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                    {
                        if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null && rect.X < userData.WhiteBalanceFaceData.Data.Count)
                        {
                            FData2 = WhiteBalanceCal(sData, userData.WhiteBalanceFaceData.Data[rect.X], WhiteCalibData);
                        }
                    }
                    else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                    {
                        if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                        {

                            float[] ReflexAdjustData = new float[bands * samples];
                            for (int i = 0; i < bands; i++)
                            {
                                for (int j = 0; j < samples; j++)
                                {
                                    ReflexAdjustData[i * samples + j] = userData.ReflexAdjustData[i];
                                }
                            }
                            FData2 = WhiteBalanceCal(sData, ReflexAdjustData, WhiteCalibData);
                        }
                    }

                }

                if (FData2 != null)
                {
                    reData = new float[bands];


                    // The height is clipped to the image. With 640 samples, rect.Y = 600 and
                    // Height = 100 give 40 rows, 600 through 639, and the divisor is 40.
                    height = Math.Min(rect.Y + rect.Height, samples) - rect.Y;
                    cStart = rect.Y;
                    for (int i = 0; i < height; i++)
                    {
                        for (int j = 0; j < bands; j++)
                        {
                            reData[j] += FData2[j * samples + cStart];
                        }
                        cStart++;
                    }
                    for (int j = 0; j < bands; j++)
                    {
                        reData[j] /= height;
                    }
                }
            }
            return reData;
        }

        /// <summary>
        /// Line x in display order as stored: samples * bands values, band-major.
        /// </summary>
        private byte[] ReadFrame(int x)
        {
            byte[] pSData = new byte[_frameSize];
            // CalcPosition picks the physical slot. The offset is a long because that slot is a
            // long.
            ReadByte(pSData, CalcPosition(x) * _frameSize, _frameSize);
            return pSData;
        }

        /// <summary>
        /// Line x as floats: raw counts for 16-bit data, the stored values for float data.
        /// </summary>
        private float[] ReadValues(int x)
        {
            byte[] pSData = ReadFrame(x);
            float[] values = new float[samples * bands];
            if (dataType == 4)
            {
                // Float frames are copied byte for byte into the float array.
                Buffer.BlockCopy(pSData, 0, values, 0, pSData.Length);
            }
            else
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // 16-bit values are widened to float. BitConverter reads them in the machine's
                    // byte order.
                    values[i] = BitConverter.ToUInt16(pSData, i * 2);
                }
            }
            return values;
        }

        /// <summary>
        /// Per-band mean of the stored values at the points (X is the line, Y the sample); null when
        /// a point lies outside the image.
        /// </summary>
        public float[] GetFDataAt(PointF[] points)
        {
            if (points == null || points.Length == 0 || memoryFile == null)
            {
                return null;
            }
            float[] reData = new float[bands];
            foreach (var line in points.GroupBy(p => (int)p.X))
            {
                if (line.Key < 0 || line.Key >= lines)
                {
                    // Any point outside the held lines or samples ends the whole call with null,
                    // even after other lines were summed.
                    return null;
                }
                float[] values = ReadValues(line.Key);
                foreach (var point in line)
                {
                    if (point.Y < 0 || point.Y >= samples)
                    {
                        return null;
                    }
                    for (int i = 0; i < bands; i++)
                    {
                        reData[i] += values[i * samples + (int)point.Y];
                    }
                }
            }
            for (int i = 0; i < bands; i++)
            {
                // Mean over all points: four points whose band-0 values are 10, 12, 14 and 16 give
                // 13.
                reData[i] /= points.Length;
            }
            return reData;
        }

        /// <summary>
        /// Raw counts at the points, averaged per band.
        /// </summary>
        public int[] GetDataAt(PointF[] points)
        {
            float[] data = GetFDataAt(points);
            // Math.Round sends halves to the even neighbour, so 12.5 becomes 12.
            return data == null ? null : Array.ConvertAll(data, v => (int)Math.Round(v));
        }

        /// <summary>
        /// Calibrated spectrum at the points, read through their bounding rectangle.
        /// </summary>
        public float[] GetFDataAt(PointF[] points, UserData userData, DefaultSetting defaultSetting)
        {
            if (points == null || points.Length == 0)
            {
                return null;
            }
            // The bounding rectangle covers every point. (3, 5) and (4, 7) give X 3, Y 5, width 2
            // and height 3.
            int x = (int)points.Min(p => p.X), y = (int)points.Min(p => p.Y);
            var rect = new Rectangle(x, y, (int)points.Max(p => p.X) - x + 1, (int)points.Max(p => p.Y) - y + 1);
            return GetFDataAt_(rect, points, userData, defaultSetting);
        }

        /// <summary>
        /// Every line in display order, as floats.
        /// </summary>
        public float[][] GetData()
        {
            // One float array per line, in display order. The whole cube is held in memory at
            // once, samples * bands floats per line.
            float[][] datas = new float[lines][];
            for (int i = 0; i < lines; i++)
            {
                datas[i] = ReadValues(i);
            }
            return datas;
        }
        #region 存储

        /// <summary>
        /// 保存为ENVI格式
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string SaveHdr(string filePath)
        {
            // Only 16-bit and float data may be saved. Any other type returns the localized
            // wrong-type message.
            if (!(dataType == 4 || dataType == 12))
            {
                return Tools.ExFun.ToLanguage("key_wrong_file_type");
            }
            string errMes = string.Empty;
            // If a header already sits beside the target, it is read back and only its line count
            // is replaced, so its other fields survive. Otherwise this object's fields become the
            // header.
            if (System.IO.File.Exists(filePath.Replace(".spe", ".hdr")))
            {
                HDR prevHDR = EnviHelper.ReadHeader(filePath.Replace(".spe", ".hdr"));//相机采集的原文件头
                prevHDR.lines = this.lines;

                errMes = EnviHelper.SaveHeader(filePath.Replace(".spe", ".hdr"), prevHDR);//保存头文件
            }
            else
            {
                errMes = EnviHelper.SaveHeader(filePath.Replace(".spe", ".hdr"), this);//保存头文件
            }

            if (!string.IsNullOrEmpty(errMes))
            {
                return errMes;
            }
            try
            {
                // Only 16-bit or float data is saved. The header is written before the data, and a
                // header error stops the save. The data replaces a file of that name, as the
                // header counts only these lines.
                System.IO.File.Delete(filePath);
                this.SaveBILBands(filePath);
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Appends every line, in display order, to the data file.
        /// </summary>
        public void SaveBILBands(string filePath)
        {
            // Frames come through ReadFrame, so after a wrap the file receives them oldest first.
            // The whole cube is buffered in the list before anything is written.
            List<byte[]> datas = new List<byte[]>();
            for (int i = 0; i < lines; i++)
            {
                datas.Add(ReadFrame(i));
            }
            SaveBILBands(filePath, datas);
        }

        /// <summary>
        /// Appends each array to the file, creating the file if needed. Existing content is kept
        /// because the writer seeks to the end, which is why SaveHdr deletes the file first.
        /// </summary>
        public static void SaveBILBands(string filePath, List<byte[]> sDatas)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.OpenOrCreate);
                BinaryWriter writer = new BinaryWriter(fs);
                writer.Seek(0, SeekOrigin.End);
                for (int i = 0; i < sDatas.Count; i++)
                {
                    writer.Write(sDatas[i]);
                }
                // Closing the writer also closes fs. The later Close in finally then does nothing
                // more.
                writer.Close();
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller after finally has closed the stream.
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns every line of 16-bit data as raw frames in storage order, not display order, so
        /// after a wrap the oldest frame is not first. It reads through stream, which only
        /// InitMemoryMappedFile(int) creates. It moves that stream's position, and Write sets the
        /// position again before each write.
        /// </summary>
        public List<byte[]> ToList()
        {
            if (!(dataType == 12))
            {
                return null;
            }


            List<byte[]> datas = new List<byte[]>();
            int bandLength = samples * bands * (dataType == 4 ? 4 : 2);
            for (int i = 0; i < lines; i++)
            {
                byte[] pSData = new byte[bandLength];
                // Byte offset of physical line i.
                stream.Seek(i * bandLength, SeekOrigin.Begin);
                stream.Read(pSData, 0, bandLength);
                datas.Add(pSData);
            }
            return datas;
        }
        /// <summary>
        /// 计算平均值
        /// </summary>
        /// <returns></returns>
        public byte[] AverageData()
        {
            // Mean of all held lines.
            return AverageData(0, lines);
        }

        /// <summary>
        /// Mean of count 16-bit lines from display line start, as one 16-bit frame.
        /// </summary>
        public byte[] AverageData(int start, int count)
        {
            // A count of zero or less, or an unmapped cube, gives null.
            if (count <= 0 || memoryFile == null)
            {
                return null;
            }
            float[] sum = new float[samples * bands];
            // start is a display line, and each line is read through ReadValues and CalcPosition.
            for (int x = start; x < start + count; x++)
            {
                float[] values = ReadValues(x);
                for (int i = 0; i < sum.Length; i++)
                {
                    sum[i] += values[i];
                }
            }
            // Each mean is rounded half to even and cast to 16 bits: lines holding 100 and 101
            // give 100.5, stored as 100. The result is always a 16-bit frame, even for float data.
            ushort[] average = Array.ConvertAll(sum, v => (ushort)Math.Round(v / count));
            byte[] sData = new byte[average.Length * 2];
            // BlockCopy lays the ushorts out in memory order, which is the layout the 16-bit
            // readers and calibrations read back.
            Buffer.BlockCopy(average, 0, sData, 0, sData.Length);
            return sData;
        }

        /// <summary>
        /// Divides each 16-bit raw value by the matching white reference value and multiplies by
        /// factor, over samples * bands values in frame order. Raw 2000, white 4000 and factor 100
        /// give 50. A zero raw value, zero reference or zero factor yields 0.01 instead. Returns
        /// null for null input or a reference whose length is not samples * bands. sData must hold
        /// at least that many 16-bit values.
        /// </summary>
        public unsafe float[] WhiteBalanceCal(byte[] sData, float[] sWhiteBalanceData, float factor)
        {
            if (sData == null)
            {
                return null;
            }
            if (sWhiteBalanceData == null)
            {
                return null;
            }

            int lengt = samples * bands;
            if (sWhiteBalanceData.Length != lengt)
            {
                return null;
            }

            float[] FData = new float[lengt];
            fixed (byte* pdata = sData)
            {
                fixed (float* pWbdata = sWhiteBalanceData)
                {

                    fixed (float* pFdata = FData)
                    {
                        // The byte buffer is read as consecutive 16-bit values through the pointer
                        // cast.
                        ushort* pSdata0 = (ushort*)pdata;
                        float* pFdata0 = pFdata;
                        float* pdata1 = pWbdata;
                        for (int j = 0; j < lengt; j++)
                        {
                            if (*pSdata0 == 0 || *pdata1 == 0 || factor == 0)
                            {
                                *pFdata0 = 0.01f;
                            }
                            else
                            {
                                *pFdata0 = ((float)*pSdata0) / *pdata1 * factor;
                            }

                            pdata1++;
                            pFdata0++;
                            pSdata0++;
                        }
                    }
                }
            }
            return FData;
        }

        /// <summary>
        /// Same arithmetic as the byte[] overload, but the input is already float, so it can take
        /// the output of another calibration step.
        /// </summary>
        public unsafe float[] WhiteBalanceCal(float[] fData, float[] sWhiteBalanceData, float factor)
        {
            if (fData == null)
            {
                return null;
            }
            if (sWhiteBalanceData == null)
            {
                return null;
            }

            int lengt = samples * bands;
            if (sWhiteBalanceData.Length != lengt)
            {
                return null;
            }

            float[] FData = new float[lengt];
            fixed (float* pdata = fData)
            {
                fixed (float* pWbdata = sWhiteBalanceData)
                {

                    fixed (float* pFdata = FData)
                    {
                        float* pFData = pdata;
                        float* pdata1 = pWbdata;
                        float* pFdata0 = pFdata;
                        for (int j = 0; j < lengt; j++)
                        {
                            if (*pFData == 0 || *pdata1 == 0 || factor == 0)
                            {
                                *pFdata0 = 0.01f;
                            }
                            else
                            {
                                *pFdata0 = *pFData / *pdata1 * factor;
                            }

                            pdata1++;
                            pFData++;
                            pFdata0++;
                        }
                    }
                }
            }
            return FData;
        }

        /// <summary>
        /// Widens the 16-bit reference to float and hands it to the float overload. A null
        /// reference stays null, so that overload returns null.
        /// </summary>
        public float[] WhiteBalanceCal(float[] fData, ushort[] sWhiteBalanceData, float factor)
        {
            return WhiteBalanceCal(fData, sWhiteBalanceData == null ? null : Array.ConvertAll(sWhiteBalanceData, v => (float)v), factor);
        }

        /// <summary>
        /// Float input with a per-band reflectance, as the byte[] overload below.
        /// </summary>
        public float[] WhiteBalanceCal(float[] fData, float[] sWhiteBalanceData, float[] WhiteCalibData)
        {
            // Band-major walk: with 4 samples, band 2 at sample 1 is k = 9 and uses
            // WhiteCalibData[2]. Raw 300, reference 600 and reflectance 0.9 give 0.45.
            // WhiteCalibData must have at least bands entries.
            int lengt = samples * bands;
            if (fData == null || sWhiteBalanceData == null || sWhiteBalanceData.Length != lengt)
            {
                return null;
            }
            float[] FData = new float[lengt];
            for (int j = 0; j < bands; j++)
            {
                for (int i = 0; i < samples; i++)
                {
                    int k = j * samples + i;
                    FData[k] = fData[k] == 0 || sWhiteBalanceData[k] == 0 || WhiteCalibData[j] == 0 ? 0.01f : fData[k] / sWhiteBalanceData[k] * WhiteCalibData[j];
                }
            }
            return FData;
        }

        /// <summary>
        /// Widens the 16-bit reference to float and reuses the per-band reflectance overload above.
        /// </summary>
        public float[] WhiteBalanceCal(float[] fData, ushort[] sWhiteBalanceData, float[] WhiteCalibData)
        {
            return WhiteBalanceCal(fData, sWhiteBalanceData == null ? null : Array.ConvertAll(sWhiteBalanceData, v => (float)v), WhiteCalibData);
        }

        /// <summary>
        /// Reads the white reference as 16-bit values. The raw value is cast to float before
        /// dividing, so raw 3 over reference 4 gives 0.75 times factor, not 0.
        /// </summary>
        public unsafe float[] WhiteBalanceCal(byte[] sData, ushort[] sWhiteBalanceData, float factor)
        {
            if (sData == null)
            {
                return null;
            }
            if (sWhiteBalanceData == null)
            {
                return null;
            }

            int lengt = samples * bands;
            if (sWhiteBalanceData.Length != lengt)
            {
                return null;
            }

            float[] FData = new float[lengt];
            fixed (byte* pdata = sData)
            {
                fixed (ushort* pWbdata = sWhiteBalanceData)
                {

                    fixed (float* pFdata = FData)
                    {
                        ushort* pSdata0 = (ushort*)pdata;
                        float* pFdata0 = pFdata;
                        ushort* pdata1 = pWbdata;
                        for (int j = 0; j < lengt; j++)
                        {
                            if (*pSdata0 == 0 || *pdata1 == 0 || factor == 0)
                            {
                                *pFdata0 = 0.01f;
                            }
                            else
                            {
                                *pFdata0 = ((float)*pSdata0) / *pdata1 * factor;
                            }
                            pdata1++;
                            pFdata0++;
                            pSdata0++;
                        }
                    }
                }
            }
            return FData;
        }

        /// <summary>
        /// Subtracts the dark reference from each 16-bit raw value. Negative differences become
        /// 0.01, but an exact zero stays 0: raw 100 minus dark 120 gives 0.01, and raw 100 minus
        /// dark 100 gives 0. The null and length checks match WhiteBalanceCal.
        /// </summary>
        public unsafe float[] DarkCurrentCal(byte[] sData, float[] darkCurrentData)
        {
            if (sData == null)
            {
                return null;
            }

            if (darkCurrentData == null)
            {
                return null;
            }

            int lengt = samples * bands;
            if (darkCurrentData.Length != lengt)
            {
                return null;
            }

            float[] FData = new float[lengt];
            fixed (byte* pdata = sData)
            {
                fixed (float* pDarkCurrentData = darkCurrentData)
                {

                    fixed (float* pFdata = FData)
                    {
                        ushort* pSdata0 = (ushort*)pdata;
                        float* pFdata0 = pFdata;
                        float* pdata1 = pDarkCurrentData;
                        for (int j = 0; j < lengt; j++)
                        {
                            *pFdata0 = (*pSdata0 - *pdata1) < 0 ? 0.01f : (*pSdata0 - *pdata1);
                            pdata1++;
                            pFdata0++;
                            pSdata0++;
                        }
                    }
                }
            }
            return FData;
        }

        /// <summary>
        ///  white_r = data_r./ dw * mrate( i );
        /// data_r 是原始数据， dw 是白板参考数据， mrate( i )  是 白板反射率，需要用插值法相机波段中心波长数据算出来
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sWhiteBalanceData"></param>
        /// <param name="WhiteCalibData"></param>
        /// <returns></returns>
        public unsafe float[] WhiteBalanceCal(byte[] sData, float[] sWhiteBalanceData, float[] WhiteCalibData)
        {
            if (sData == null)
            {
                return null;
            }
            if (sWhiteBalanceData == null)
            {
                return null;
            }
            int lengt = samples * bands;
            if (sWhiteBalanceData.Length != lengt)
            {
                return null;
            }
            float[] FData = new float[lengt];
            // WhiteCalibData is not checked here and must hold at least bands entries.
            fixed (float* pDarkCurrentData = WhiteCalibData)
            {
                fixed (byte* pdata = sData)
                {
                    fixed (float* pWbdata = sWhiteBalanceData)
                    {
                        fixed (float* pFdata = FData)
                        {
                            ushort* pSdata0 = (ushort*)pdata;
                            float* pFdata0 = pFdata;
                            float* pdata1 = pWbdata;
                            float* pdata2 = pDarkCurrentData;
                            // pdata1 and the output advance once per value, while pdata2 advances
                            // once per band, so every sample of band j uses reflectance j. A zero
                            // raw value, reference or reflectance gives 0.01.
                            for (int j = 0; j < bands; j++)
                            {
                                for (int i = 0; i < samples; i++)
                                {
                                    if (*pSdata0 == 0 || *pdata1 == 0 || *pdata2 == 0)
                                    {
                                        *pFdata0 = 0.01f;
                                    }
                                    else
                                    {
                                        *pFdata0 = ((float)*pSdata0 / *pdata1) * *pdata2;
                                    }
                                    pdata1++;
                                    pFdata0++;
                                    pSdata0++;
                                }
                                pdata2++;
                            }
                        }
                    }
                }
            }

            return FData;
        }

        /// <summary>
        ///  white_r = data_r./ dw * mrate( i );
        /// data_r 是原始数据， dw 是白板参考数据， mrate( i )  是 白板反射率，需要用插值法相机波段中心波长数据算出来
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sWhiteBalanceData"></param>
        /// <param name="WhiteCalibData"></param>
        /// <returns></returns>
        public unsafe float[] WhiteBalanceCal(byte[] sData, ushort[] sWhiteBalanceData, float[] WhiteCalibData)
        {
            if (sData == null)
            {
                return null;
            }
            if (sWhiteBalanceData == null)
            {
                return null;
            }
            int lengt = samples * bands;
            if (sWhiteBalanceData.Length != lengt)
            {
                return null;
            }
            float[] FData = new float[lengt];
            fixed (float* pDarkCurrentData = WhiteCalibData)
            {
                fixed (byte* pdata = sData)
                {
                    fixed (ushort* pWbdata = sWhiteBalanceData)
                    {
                        fixed (float* pFdata = FData)
                        {
                            ushort* pSdata0 = (ushort*)pdata;
                            float* pFdata0 = pFdata;
                            ushort* pdata1 = pWbdata;
                            float* pdata2 = pDarkCurrentData;
                            // Same band loop as the float-reference overload. The raw value is
                            // cast to float before dividing by the 16-bit reference, so fractions
                            // are kept.
                            for (int j = 0; j < bands; j++)
                            {
                                for (int i = 0; i < samples; i++)
                                {
                                    if (*pSdata0 == 0 || *pdata1 == 0 || *pdata2 == 0)
                                    {
                                        *pFdata0 = 0.01f;
                                    }
                                    else
                                    {
                                        *pFdata0 = ((float)*pSdata0 / *pdata1) * *pdata2;
                                    }
                                    pdata1++;
                                    pFdata0++;
                                    pSdata0++;
                                }
                                pdata2++;
                            }
                        }
                    }
                }
            }

            return FData;
        }

        /// <summary>
        /// Opens a view of count bytes at offset, reads it into data from index 0, closes it and
        /// returns the number of bytes read. Each call maps a new view, so reads are independent of
        /// stream and of Write's position. A null memoryFile throws.
        /// </summary>
        public int ReadByte(byte[] data, long offset, int count)
        {
            var s = memoryFile.CreateViewStream(offset, count);


            int reVal = s.Read(data, 0, count);
            s.Close();
            return reVal;
        }

        #endregion

        #region 数据刷新显示
        /// <summary>
        /// True from the moment StartUpdate clears Exit until Update finishes or StopUpdate runs.
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return !Exit;
            }
        }
        /// <summary>
        /// Only sets the flag. Update notices it before its next line, and the display loop notices
        /// it after its current sleep.
        /// </summary>
        public void StopUpdate()
        {
            Exit = true;
        }

        /// <summary>
        /// 刷新显示
        /// </summary>
        public Action UpdateImage;
        /// <summary>
        /// Runs DisplayImage; a new thread is started by every StartUpdate that gets past
        /// SetCenterWave.
        /// </summary>
        Thread displayThread;
        /// <summary>
        /// Bitmap handed to StartUpdate. PreviewImage holds a lock on this object while writing
        /// pixels into it.
        /// </summary>
        private Bitmap previewBmp;
        /// <summary>
        /// Pixel staging buffer of samples rows, each bmpStride bytes, with three bytes per line
        /// column in blue, green, red order. CopyToBuffer and CalibrateDivData write columns into
        /// it under its lock.
        /// </summary>
        byte[] bmpBuffer;

        /// <summary>
        /// Display thread loop: copies the staging buffer into the bitmap about five times a second
        /// while Exit is false. Any exception ends the loop silently, including the localized one
        /// PreviewImage throws.
        /// </summary>
        protected void DisplayImage()
        {
            try
            {
                while (!Exit)
                {
                    PreviewImage();
                    Thread.Sleep(200);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Snapshot of bmpBuffer, so copying into the bitmap runs without holding the buffer lock
        /// that Update's writers need.
        /// </summary>
        byte[] bmpBuffer2;

        /// <summary>
        /// 刷新显示
        /// </summary>
        public unsafe void PreviewImage()
        {
            try
            {
                // Both are null until StartUpdate assigns them, which happens after the display
                // thread has started, so early calls do nothing.
                if (bmpBuffer != null && previewBmp != null)
                {
                    lock (bmpBuffer)
                    {
                        // Only this copy holds the buffer lock. bmpBuffer2 has the same size
                        // because StartUpdate allocates both together.
                        Array.Copy(bmpBuffer, 0, bmpBuffer2, 0, bmpBuffer.Length);
                    }
                    lock (previewBmp)
                    {
                        fixed (byte* pData = bmpBuffer2)
                        {
                            int width = previewBmp.Width;
                            int height = previewBmp.Height;
                            BitmapData data = previewBmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, previewBmp.PixelFormat);

                            // nOffset is the padding at the end of each bitmap row. The source
                            // pointer skips the same amount, so bmpBuffer rows must match the
                            // bitmap's rows in width. That holds for a 24 bpp bitmap that is lines
                            // pixels wide.
                            int nOffset = data.Stride - data.Width * 3;
                            byte* ptr = (byte*)data.Scan0;

                            byte* ptr2 = ptr;

                            byte* sPtr2 = pData;

                            for (int y = 0; y < height; ++y)
                            {

                                for (uint x = 0; x < width; ++x, ptr2 += 3)
                                {

                                    // The three bytes of each pixel are copied unchanged, since
                                    // bmpBuffer already holds them in the bitmap's blue, green,
                                    // red order.
                                    ptr2[0] = sPtr2[0];
                                    ptr2[1] = sPtr2[1];
                                    ptr2[2] = sPtr2[2];
                                    sPtr2 += 3;

                                }

                                ptr2 += nOffset;
                                sPtr2 += nOffset;
                            }

                            previewBmp.UnlockBits(data);
                        }
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Any ArgumentException raised while copying is replaced by the localized
                // refresh-speed message. Other exceptions pass through unchanged.
                throw new Exception(Tools.ExFun.ToLanguage("key_refresh_speed_is_too_fast"));
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="pSData0"></param>
        private unsafe void CopyToBuffer(float* pSData0, int displayedIndex)
        {
            lock (bmpBuffer)
            {
                fixed (byte* pDData0 = bmpBuffer)
                {
                    // The frame is band-major, so each chosen band's row of samples starts at its
                    // band index times samples.
                    float* pdataR = pSData0 + rIndex * samples;
                    float* pdataG = pSData0 + gIndex * samples;
                    float* pdataB = pSData0 + bIndex * samples;

                    // Rates are percentages read from GlobalData.defaultSetting on every call, not
                    // the copies StartUpdate stores.
                    float rRate = GlobalData.defaultSetting.RRate / 100.0f;
                    float gRate = GlobalData.defaultSetting.GRate / 100.0f;
                    float bRate = GlobalData.defaultSetting.BRate / 100.0f;

                    // Line displayedIndex becomes pixel column displayedIndex, and each sample
                    // moves one bitmap row down by bmpStride.
                    byte* pdataR0 = pDData0 + displayedIndex * 3;
                    for (int i = 0; i < samples; i++)
                    {
                        *pdataR0 = (byte)(*pdataB > 100.0 ?
                           Math.Min(255 * bRate, 255) : Math.Min(255, *pdataB * 2.55f * bRate));
                        // Values are taken as percentages. Above 100 the channel saturates at 255
                        // * rate, capped at 255; otherwise it is value * 2.55 * rate. A value of
                        // 50 with rate 100 gives 127.5, stored as 127.
                        pdataR0[1] = (byte)(*pdataG > 100.0 ?
                            Math.Min(255 * gRate, 255) : Math.Min(255, *pdataG * 2.55f * gRate));
                        pdataR0[2] = (byte)(*pdataR > 100.0 ?
                            Math.Min(255 * rRate, 255) : Math.Min(255, *pdataR * 2.55f * rRate));

                        pdataR0 += bmpStride;
                        pdataR++;
                        pdataG++;
                        pdataB++;
                    }
                }
            }
        }

        /// <summary>
        /// A null frame, as from a calibration that returned null, leaves the column unchanged.
        /// </summary>
        private unsafe void CopyToBuffer(float[] fData, int displayedIndex)
        {
            if (fData == null)
            {
                return;
            }
            fixed (float* pdata = fData)
            {
                CopyToBuffer(pdata, displayedIndex);
            }
        }

        /// <summary>
        /// Preview of raw 16-bit counts: each channel is scaled so that its signal threshold maps
        /// to 255.
        /// </summary>
        private unsafe void CopyToBuffer(byte* pSData0, int displayedIndex)
        {
            lock (bmpBuffer)
            {
                fixed (byte* pDData0 = bmpBuffer)
                {
                    ushort* pdataR = (ushort*)pSData0 + rIndex * samples;
                    ushort* pdataG = (ushort*)pSData0 + gIndex * samples;
                    ushort* pdataB = (ushort*)pSData0 + bIndex * samples;

                    byte* pdataR0 = pDData0 + displayedIndex * 3;
                    for (int i = 0; i < samples; i++)
                    {
                        // The product and the division are done in integers before the result
                        // becomes float: count 2000 with threshold 4000 gives 510000 / 4000 = 127.
                        // A threshold of 0 throws DivideByZeroException.
                        float bRES = *pdataB * 255 / signalThresholdB;
                        float gRES = *pdataG * 255 / signalThresholdG;
                        float rRES = (*pdataR) * 255 / signalThresholdR;

                        *pdataR0 = *pdataB > signalThresholdB ? (byte)255 : (byte)(bRES == 0 ? 0.01 : bRES);
                        // Counts above the threshold saturate at 255. A zero result stays 0,
                        // because 0.01 truncates to 0 when cast to byte.
                        pdataR0[1] = *pdataG > signalThresholdG ? (byte)255 : (byte)(gRES == 0 ? 0.01 : gRES);
                        pdataR0[2] = *pdataR > signalThresholdR ? (byte)255 : (byte)(rRES == 0 ? 0.01 : rRES);

                        pdataR0 += bmpStride;
                        pdataR++;
                        pdataG++;
                        pdataB++;
                    }
                }
            }
        }

        /// <summary>
        /// Pins the array and forwards to the pointer version. Null does nothing.
        /// </summary>
        private unsafe void CopyToBuffer(byte[] pData, int dispayedIndex)
        {
            if (pData == null)
            {
                return;
            }
            fixed (byte* pdata = pData)
            {
                CopyToBuffer(pdata, dispayedIndex);
            }
        }

        /// <summary>
        /// Same threshold scaling as the raw 16-bit version, but on float values, so the division
        /// keeps fractions: 2000 with threshold 4000 gives 127.5, stored as 127.
        /// </summary>
        private unsafe void CopyOriginToBuffer(float* pSData0, int displayedIndex)
        {
            lock (bmpBuffer)
            {
                fixed (byte* pDData0 = bmpBuffer)
                {
                    float* pdataR = pSData0 + rIndex * samples;
                    float* pdataG = pSData0 + gIndex * samples;
                    float* pdataB = pSData0 + bIndex * samples;

                    byte* pdataR0 = pDData0 + displayedIndex * 3;
                    for (int i = 0; i < samples; i++)
                    {
                        float bRES = *pdataB * 255 / signalThresholdB;
                        float gRES = *pdataG * 255 / signalThresholdG;
                        float rRES = (*pdataR) * 255 / signalThresholdR;

                        *pdataR0 = *pdataB > signalThresholdB ? (byte)255 : (byte)(bRES == 0 ? 0.01 : bRES);
                        pdataR0[1] = *pdataG > signalThresholdG ? (byte)255 : (byte)(gRES == 0 ? 0.01 : gRES);
                        pdataR0[2] = *pdataR > signalThresholdR ? (byte)255 : (byte)(rRES == 0 ? 0.01 : rRES);

                        pdataR0 += bmpStride;
                        pdataR++;
                        pdataG++;
                        pdataB++;
                    }
                }
            }
        }

        /// <summary>
        /// 三刺激数据
        /// </summary>
        /// <param name="divData"></param>
        /// <param name="displayedIndex"></param>
        protected unsafe void CalibrateDivData(float[][] divData, int displayedIndex)
        {
            // Colors for the whole column are computed first into a temporary pinned buffer, so
            // the lock on bmpBuffer is held only for the copy.
            fixed (byte* pdata = new byte[samples * 3])
            {
                byte* pdata0 = pdata;
                for (int i = 0; i < samples; i++)
                {
                    // divData[i] is the WaveNum-value spectrum of sample i from ToFloat31. MyColor
                    // turns it into a color whose bytes are stored blue first.
                    var color = new MyColor(divData[i], 4, 10);
                    *pdata0 = color.ColorValue.B;
                    pdata0[1] = color.ColorValue.G;
                    pdata0[2] = color.ColorValue.R;
                    pdata0 += 3;
                }

                lock (bmpBuffer)
                {
                    fixed (byte* pBmpBuffer = bmpBuffer)
                    {
                        pdata0 = pdata;
                        // Written as column displayedIndex, one bmpStride row per sample, the same
                        // as CopyToBuffer.
                        byte* pdataR0 = pBmpBuffer + displayedIndex * 3;
                        for (int i = 0; i < samples; i++)
                        {
                            *pdataR0 = *pdata0;
                            pdataR0[1] = pdata0[1];
                            pdataR0[2] = pdata0[2];
                            pdataR0 += bmpStride;
                            pdata0 += 3;
                        }
                    }
                }
            }
        }
        #endregion

        #region 计算三刺激
        /// <summary>
        /// 开始刷新
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public Task<string> StartUpdate(UserData userData, DefaultSetting defaultSetting, Bitmap bmp)
        {
            // The whole preview runs on a pool task. The returned string is empty on success,
            // otherwise an error message.
            return Task.Run(() =>
            {
                Console.WriteLine($"StartUpdate start {DateTime.Now}");
                // A second call while a preview is running returns at once with an empty string.
                if (IsUpdating)
                {
                    return string.Empty;
                }

                // SetCenterWave must run before Update because ToFloat31 reads the band windows it
                // fills. A missing wavelength list aborts before Exit changes.
                string errMessage = SetCenterWave();
                if (!string.IsNullOrEmpty(errMessage))
                {
                    return errMessage;
                }
                // Exit is cleared before the thread starts so that its loop runs. The staging
                // buffers are assigned afterwards, which PreviewImage's null check covers.
                Exit = false;
                displayThread = new Thread(DisplayImage);
                displayThread.Start();
                // Settings are copied into fields once, so changes to defaultSetting during the
                // run do not reach the raw threshold scaling.
                signalThreshold = defaultSetting.SignalThreshold;

                signalThresholdR = defaultSetting.SignalThresholdR;
                signalThresholdG = defaultSetting.SignalThresholdG;
                signalThresholdB = defaultSetting.SignalThresholdB;

                rIndex = defaultSetting.rIndex;
                gIndex = defaultSetting.gIndex;
                bIndex = defaultSetting.bIndex;
                rRate = defaultSetting.RRate;
                gRate = defaultSetting.GRate;
                bRate = defaultSetting.BRate;
                brignessRateCIE = defaultSetting.BrignessRateCIE;

                previewBmp = bmp;
                // Row size of a 24 bpp bitmap that is lines pixels wide, rounded up to a multiple
                // of four bytes. 101 lines need 303 bytes, rounded to 304; 100 lines need exactly
                // 300.
                bmpStride = lines * 3 % 4 == 0 ? lines * 3 : (lines * 3 / 4 + 1) * 4;
                // samples rows, so the bitmap has one column per line and one row per sample.
                bmpBuffer = new byte[samples * bmpStride];
                bmpBuffer2 = new byte[samples * bmpStride];
                // Update runs synchronously inside the task. Exit is set afterwards, which also
                // stops the display thread.
                errMessage = Update(userData, defaultSetting, bmp);
                Console.WriteLine($"StartUpdate end {DateTime.Now}");
                Exit = true;
                return errMessage;
            });
        }

        /// <summary>
        /// Byte length of one bmpBuffer row, set by StartUpdate before any column is written.
        /// </summary>
        int bmpStride;
        /// <summary>
        /// Number of target wavelengths, 400 to 700 in steps of 10, used by SetCenterWave and
        /// ToFloat31.
        /// </summary>
        public const int WaveNum = 31;

        /// <summary>
        /// Paints every held line into the staging buffer, one column per line, and calls
        /// UpdateImage after each. 16-bit frames are white-balanced when enabled, then shown as
        /// percentages or through the color path; otherwise raw counts are scaled by the
        /// thresholds. Float frames are shown directly or through the color path. The attribute
        /// lets the catch receive access violations from pointer code on .NET Framework. Returns
        /// empty, a calibrate-first message, or the exception message.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public unsafe string Update(UserData userData, DefaultSetting defaultSetting, Bitmap bmp)
        {
            try
            {
                float[] WhiteCalibData = new float[bands];
                // One reflectance per band, used only in WhiteCalibData mode.
                defaultSetting.GetWhiteCalibData(WhiteCalibData, userData);

                if (dataType == 12)//2B
                {
                    long bandLength = bands * samples * 2;

                    byte[] pSData = new byte[bandLength];


                    for (int k = 0; k < lines; k++)
                    {
                        if (Exit)
                        {
                            break;
                        }

                        // Inverse of CalcPosition: physical slot k goes to column (k - _position +
                        // _maxLines) % _maxLines, so after a wrap the oldest frame is the leftmost
                        // column. With _maxLines = 3 and _position = 1, slot 1 goes to column 0
                        // and slot 0 to column 2.
                        int displayedIndex = _status ? (k - _position + _maxLines) % _maxLines : k;

                        // Reads physical slot k directly; the column it is drawn in was chosen
                        // above.
                        ReadByte(pSData, k * bandLength, pSData.Length);


                        /// 白平衡校正
                        if (defaultSetting.EnableWhiteBalance)
                        {
                            float[] FData = null;
                            if (defaultSetting.AdjustType == EnumAdjustType.Line)
                            {
                                // A missing or wrong-sized line reference stops the whole preview
                                // with the localized calibrate-first message.
                                if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data.Length != samples * bands)
                                {
                                    return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                                {
                                    if (FData == null)
                                    {
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, defaultSetting.whiteBalanceFactor);
                                    }
                                    else
                                    {
                                        FData = WhiteBalanceCal(FData, userData.WhiteBlanceLineData.Data, defaultSetting.whiteBalanceFactor);
                                    }
                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                                {
                                    if (FData == null)
                                    {
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, WhiteCalibData);
                                    }
                                    else
                                    {
                                        FData = WhiteBalanceCal(FData, userData.WhiteBlanceLineData.Data, WhiteCalibData);
                                    }
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                            {
                                // Only the first reference frame's size is checked. Per line, the
                                // last frame serves every line when there are fewer frames than
                                // lines; otherwise frame k is used, indexed by physical slot.
                                if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data[0].Length != samples * bands)
                                {
                                    return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                                {
                                    if (FData == null)
                                    {
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[k], defaultSetting.whiteBalanceFactor);
                                    }
                                    else
                                    {
                                        FData = WhiteBalanceCal(FData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[k], defaultSetting.whiteBalanceFactor);
                                    }
                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                                {
                                    if (FData == null)
                                    {
                                        FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[k], WhiteCalibData);
                                    }
                                    else
                                    {
                                        FData = WhiteBalanceCal(FData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[k], WhiteCalibData);
                                    }
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                            {
                                // Area mode needs exactly one reference value per band, or the
                                // preview stops with the calibrate-first message.
                                if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != bands)
                                {
                                    return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                                {
                                    // Each band's single value is spread over all samples to form
                                    // a full reference frame.
                                    float[] ReflexAdjustData = new float[bands * samples];
                                    if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                                    {
                                        for (int i = 0; i < bands; i++)
                                        {
                                            for (int j = 0; j < samples; j++)
                                            {
                                                ReflexAdjustData[i * samples + j] = userData.ReflexAdjustData[i];
                                            }
                                        }
                                        if (FData == null)
                                        {
                                            FData = WhiteBalanceCal(pSData, ReflexAdjustData, defaultSetting.whiteBalanceFactor);
                                        }
                                        else
                                        {
                                            FData = WhiteBalanceCal(FData, ReflexAdjustData, defaultSetting.whiteBalanceFactor);
                                        }

                                    }

                                }
                                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                                {
                                    float[] ReflexAdjustData = new float[bands * samples];
                                    if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                                    {
                                        for (int i = 0; i < bands; i++)
                                        {
                                            for (int j = 0; j < samples; j++)
                                            {
                                                ReflexAdjustData[i * samples + j] = userData.ReflexAdjustData[i];
                                            }
                                        }
                                        if (FData == null)
                                        {
                                            FData = WhiteBalanceCal(pSData, ReflexAdjustData, WhiteCalibData);
                                        }
                                        else
                                        {
                                            FData = WhiteBalanceCal(FData, ReflexAdjustData, WhiteCalibData);
                                        }

                                    }

                                }
                            }
                            // The color path reduces each sample's spectrum to WaveNum window
                            // means and then to a color. Otherwise the calibrated values go
                            // straight to the percentage scaling.
                            if (defaultSetting.EnableCIERgb)
                            {
                                CalibrateDivData(ToFloat31(FData), displayedIndex);
                            }
                            else
                            {
                                CopyToBuffer(FData, displayedIndex);
                            }
                        }
                        else
                        {
                            // Without white balance, the raw counts are shown, scaled by the
                            // per-channel thresholds.
                            CopyToBuffer(pSData, displayedIndex);
                        }


                        // Raised after every line, so the view can refresh as the columns fill in.
                        UpdateImage?.Invoke();
                    }
                }
                else if (dataType == 4)//4B
                {
                    // Float frames: each one is read into a new buffer and used through a pointer,
                    // with no conversion.
                    int bandLength = samples * bands * 4;

                    for (long i = 0; i < lines; i++)
                    {
                        if (Exit)
                        {
                            break;
                        }
                        byte[] pSData = new byte[bandLength];
                        ReadByte(pSData, i * bandLength, pSData.Length);

                        fixed (byte* pSDataX = pSData)
                        {
                            float* pFData = (float*)pSDataX;

                            int displayedIndex = _status ? (int)(i - _position + _maxLines) % _maxLines : (int)i;
                            // Float frames skip calibration. The color path runs only when both
                            // white balance and CIE are enabled; otherwise the values go to the
                            // percentage scaling.
                            if (defaultSetting.EnableWhiteBalance && defaultSetting.EnableCIERgb)
                            {
                                CalibrateDivData(ToFloat31(pFData), displayedIndex);
                            }
                            else
                            {
                                CopyToBuffer(pFData, displayedIndex);

                            }
                            UpdateImage?.Invoke();
                        }
                    }
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 保存为ieee请求
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="defaultSetting"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        public unsafe string SaveFloatType(string filePath, DefaultSetting defaultSetting, UserData userData)
        {
            // Writes the cube calibrated to 32-bit floats: the header first, then one float frame
            // per line. Only 16-bit input is accepted, and the reference data for the chosen
            // AdjustType is checked before anything is written. Frames are written in storage
            // order, not display order. Returns an empty string or a localized message; exceptions
            // are rethrown.
            FileStream fs = null;
            try
            {
                if (dataType != 12)
                {
                    return Tools.ExFun.ToLanguage("key_wrong_file_type");
                }
                if (defaultSetting.AdjustType == EnumAdjustType.Line)
                {
                    if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data.Length != samples * bands)
                    {
                        return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                    }
                }
                if (defaultSetting.AdjustType == EnumAdjustType.Face)
                {
                    if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data[0].Length != samples * bands)
                    {
                        return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                    }
                }
                if (defaultSetting.AdjustType == EnumAdjustType.Area)
                {
                    if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != bands)
                    {
                        return Tools.ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                    }
                }

                // A header error stops the save before the data file is created.
                string errMes = EnviHelper.SaveHeader(filePath.Replace(".spe", ".hdr"), this, 4);
                if (!string.IsNullOrEmpty(errMes))
                {
                    return errMes;
                }
                // 读取相机内存映射数据
                long bandLength = bands * samples * 2;
                // One raw frame buffer, reused for every line.
                byte[] pSData = new byte[bandLength];

                float[] WhiteCalibData = new float[bands];
                defaultSetting.GetWhiteCalibData(WhiteCalibData, userData);

                // Float output buffer of bands * samples * 4 bytes, pinned once and reused. Each
                // calibrated frame is copied into it and then written.
                byte[] fData = new byte[bands * samples * 4];
                // FileMode.Create truncates any existing file of that name.
                fs = new FileStream(filePath, FileMode.Create);

                fixed (byte* pFData = fData)
                {
                    IntPtr pdata = (IntPtr)pFData;
                    for (long i = 0; i < lines; i++)
                    {
                        if (memoryFile == null)
                        {
                            // When nothing is mapped, the temporary data file is mapped. Its path
                            // already ends in .spe, so the .hdr replacement leaves it unchanged.
                            // Mapping also resets the ring state and sets the capacity to lines.
                            InitMemoryMappedFile(GlobalData.TempPath + @"\Temp.spe");
                        }
                        ReadByte(pSData, i * bandLength, pSData.Length);
                        float[] FData = null;
                        if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                        {
                            if (defaultSetting.AdjustType == EnumAdjustType.Line)
                            {
                                FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, defaultSetting.whiteBalanceFactor);
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                            {
                                if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null)
                                {
                                    FData = null;
                                }
                                else
                                {
                                    // Face mode picks the reference by physical line i, or the
                                    // last frame when there are fewer frames than lines.
                                    FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[(int)i], defaultSetting.whiteBalanceFactor);
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                            {
                                float[] ReflexAdjustData = new float[bands * samples];
                                if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                                {
                                    for (int j = 0; j < bands; j++)
                                    {
                                        for (int k = 0; k < samples; k++)
                                        {
                                            ReflexAdjustData[j * samples + k] = userData.ReflexAdjustData[j];
                                        }
                                    }
                                    FData = WhiteBalanceCal(pSData, ReflexAdjustData, defaultSetting.whiteBalanceFactor);
                                }

                            }
                        }
                        else
                        {
                            if (defaultSetting.AdjustType == EnumAdjustType.Line)
                            {
                                FData = WhiteBalanceCal(pSData, userData.WhiteBlanceLineData.Data, WhiteCalibData);
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                            {
                                if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null)
                                {
                                    FData = null;
                                }
                                else
                                {
                                    FData = WhiteBalanceCal(pSData, userData.WhiteBalanceFaceData.Data.Count < lines ? userData.WhiteBalanceFaceData.Data[userData.WhiteBalanceFaceData.Data.Count - 1] : userData.WhiteBalanceFaceData.Data[(int)i], WhiteCalibData);
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                            {
                                float[] ReflexAdjustData = new float[bands * samples];
                                if (userData.ReflexAdjustData != null && userData.ReflexAdjustData.Length == bands)
                                {
                                    for (int j = 0; j < bands; j++)
                                    {
                                        for (int k = 0; k < samples; k++)
                                        {
                                            ReflexAdjustData[j * samples + k] = userData.ReflexAdjustData[j];
                                        }
                                    }
                                    FData = WhiteBalanceCal(pSData, ReflexAdjustData, WhiteCalibData);
                                }

                            }

                        }
                        // Marshal.Copy writes the floats into the pinned byte buffer, so the file
                        // receives their in-memory bytes. A null FData throws
                        // ArgumentNullException, which is rethrown to the caller.
                        Marshal.Copy(FData, 0, pdata, FData.Length);
                        fs.Write(fData, 0, fData.Length);
                    }

                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Copies length structs out of unmanaged memory, stepping tSizeInBytes bytes per element,
        /// so the stride may differ from the struct's own size. Each element goes through
        /// Marshal.PtrToStructure.
        /// </summary>
        public static unsafe T[] MakeArray<T>(void* t, int length, int tSizeInBytes) where T : struct
        {
            T[] result = new T[length];
            for (int i = 0; i < length; i++)
            {
                IntPtr p = new IntPtr((byte*)t + i * tSizeInBytes);
                result[i] = (T)Marshal.PtrToStructure(p, typeof(T));
            }
            return result;
        }

        /// <summary>
        /// 全局的中心波段数组
        /// </summary>
        int[] startWaveIndex;
        /// <summary>
        /// 全局的中心波段数组
        /// </summary>
        int[] endWaveIndex;
        /// <summary>
        /// 偏移量
        /// </summary>
        int offset = 2;

        /// <summary>
        /// 自动白平衡和下面的色彩计算共用了同一个 nm
        /// </summary>
        private string SetCenterWave()
        {
            int num = WaveNum;
            startWaveIndex = new int[num];
            endWaveIndex = new int[num];
            if (waveLength == null)
            {
                return Tools.ExFun.ToLanguage("key_unknown_wavelength_error");
            }
            // Finds the target nearest the first band's wavelength; targets before it keep the
            // window 0 to 0. With waveLength[0] = 452, target 450 (index 5) is nearest, so indices
            // 0 to 4 read band 0 alone.
            double minGap = 99999;
            int minIndex = 0;
            for (int i = 0; i < num; i++)
            {
                double gap = Math.Abs(waveLength[0] - (400 + i * 10));
                if (gap < minGap)
                {
                    minGap = gap;
                    minIndex = i;
                }
            }

            int[] Index = new int[num];

            // For each remaining target, the nearest band is found by linear search. On a tie the
            // lower band index wins, because only a strictly smaller gap replaces it.
            for (int i = minIndex; i < num; i++)
            {
                double minGap2 = 9999999;
                for (int j = 0; j < waveLength.Length; j++)
                {
                    double gap = Math.Abs(i * 10 + 400 - waveLength[j]);
                    if (gap < minGap2)
                    {
                        Index[i] = j;
                        minGap2 = gap;
                    }
                }
            }

            for (int i = minIndex; i < num; i++)
            {
                // Windows are clipped to the band range: a nearest band of 1 gives 0 to 3, and
                // near the top the window stops at bands - 1.
                startWaveIndex[i] = Math.Max(0, Index[i] - offset);
                endWaveIndex[i] = Math.Min(bands - 1, Index[i] + offset);
            }
            return string.Empty;
        }

        /// <summary>
        /// 31波段
        /// </summary>
        /// <param name="pFData"></param>
        /// <returns></returns>
        public unsafe float[][] ToFloat31(float* pFData)
        {
            // Turns one band-major frame into samples spectra of WaveNum values each. Each value
            // is its window's sum divided by 5, then scaled by the BrignessRateCIE percentage from
            // GlobalData.defaultSetting. Bands holding 10, 12, 14, 16 and 18 at brightness 100
            // give 14. The divisor stays 5 even when a window was clipped, so a one-band window
            // yields a fifth of that band. SetCenterWave must have run first, which StartUpdate
            // ensures.
            float[][] floatData = new float[samples][];
            for (int i = 0; i < samples; i++)
            {
                floatData[i] = new float[WaveNum];
            }


            for (int j = 0; j < WaveNum; j++)
            {
                int bStart = startWaveIndex[j];
                int bEnd = endWaveIndex[j];
                for (int k = 0; k < samples; k++)
                {
                    float sData = 0;
                    for (int lIndex = bStart; lIndex <= bEnd; lIndex++)
                    {
                        sData += pFData[samples * lIndex + k];
                    }
                    floatData[k][j] = sData / (offset * 2 + 1) * GlobalData.defaultSetting.BrignessRateCIE / 100.0f;
                }
            }

            return floatData;
        }

        /// <summary>
        /// Same reduction for a frame whose band rows are width values long instead of samples. It
        /// recomputes the windows itself, so it does not rely on StartUpdate.
        /// </summary>
        public unsafe float[][] ToFloat31(float* pFData, int width)
        {
            SetCenterWave();
            float[][] floatData = new float[width][];
            for (int i = 0; i < width; i++)
            {
                floatData[i] = new float[WaveNum];
            }


            for (int j = 0; j < WaveNum; j++)
            {
                int bStart = startWaveIndex[j];
                int bEnd = endWaveIndex[j];
                for (int k = 0; k < width; k++)
                {
                    float sData = 0;
                    for (int lIndex = bStart; lIndex <= bEnd; lIndex++)
                    {
                        sData += pFData[width * lIndex + k];
                    }
                    floatData[k][j] = sData / (offset * 2 + 1) * GlobalData.defaultSetting.BrignessRateCIE / 100.0f;
                }
            }

            return floatData;
        }

        /// <summary>
        /// Pins the array and forwards to the pointer version with the given row width.
        /// </summary>
        public unsafe float[][] ToFloat31(float[] fData, int width)
        {
            fixed (float* pdata = fData)
            {
                return ToFloat31(pdata, width);
            }
        }

        /// <summary>
        /// Pins the array and forwards to the pointer version, which needs SetCenterWave to have
        /// run.
        /// </summary>
        public unsafe float[][] ToFloat31(float[] fData)
        {
            fixed (float* pdata = fData)
            {
                return ToFloat31(pdata);
            }
        }

        /// <summary>
        /// These fields are copied from DefaultSetting by StartUpdate. CopyToBuffer and
        /// CopyOriginToBuffer read signalThresholdR, G and B and the three band indices. The rate
        /// and brightness scaling in CopyToBuffer and ToFloat31 reads GlobalData.defaultSetting
        /// instead of these copies.
        /// </summary>
        int signalThreshold;
        int rIndex;
        int gIndex;
        int bIndex;
        int signalThresholdR;
        int signalThresholdG;
        int signalThresholdB;
        int rRate;
        int gRate;
        int bRate;
        float brignessRateCIE;
        #endregion
    }
}
