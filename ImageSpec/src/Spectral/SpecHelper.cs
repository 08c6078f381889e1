/*
 * Turns a hyperspectral cube held in a memory-mapped file into a false-colour image, and reads
 * single-pixel spectra from it. Render reads the cube in batches of line ranges. Each range is
 * converted on its own task by picking three bands and scaling them to bytes with BandToByte.
 * MergeRenderData then copies each range into one shared buffer whose x axis is the line index and
 * whose y axis is the sample index. After each batch, SplitImageData cuts the whole buffer into
 * bitmap strips no wider than 30000 pixels and hands them, with a percentage, to the caller's
 * callback. The spectrum readers share ReadSpectrum, which maps one line and gathers one sample's
 * value from every band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.MemoryMappedFiles;
using System.Threading.Tasks;

namespace ImageSpec.Spectral
{
    public class SpecHelper
    {
        /// <summary>
        /// Returns the strips from the last refresh. The callback sees the whole image after every
        /// batch, with lines not yet rendered still black because renderData starts zeroed.
        /// Example: 10000 lines give splitLines 500, so two batches of 8 × 500 lines cover 8000
        /// lines (progress 40, then 80), and one extra task renders the last 2000 (progress 100).
        /// </summary>
        public static ImageSplitData Render(SpecHdr hdr, MemoryMappedFile mappedFile, int rChannel, int gChannel, int bChannel, int rThreshold, int gThreshold, int bThreshold, Action<ImageSplitData, double> actionDataRefresh)
        {
            ImageSplitData imageSplitData = null;
            int lines = hdr.Lines;
            int samples = hdr.Samples;
            var splitCount = 8;
            var splitLines = SpecHelper.CalcSplitLines(splitCount, lines);
            var renderData = new byte[lines * samples * 3];
            // Each pass renders splitCount consecutive ranges of splitLines lines in parallel;
            // WaitAll below makes sure every range is finished before any merge.
            for (int i = 0; i < lines / (splitCount * splitLines); i++)
            {
                Task<byte[]>[] tasks = new Task<byte[]>[splitCount];
                for (int j = 0; j < splitCount; j++)
                {
                    var start = (i * splitCount + j) * splitLines;
                    tasks[j] = SpecHelper.SpecDataToBGR(hdr, mappedFile, start, splitLines, rChannel, gChannel, bChannel, rThreshold, gThreshold, bThreshold);
                }
                Task.WaitAll(tasks);
                for (int k = 0; k < tasks.Length; k++)
                {
                    var renderDataSplit = tasks[k].Result;
                    var start = (i * splitCount + k) * splitLines;
                    // Merging runs on this thread after WaitAll, so the tasks themselves never
                    // write to renderData.
                    MergeRenderData(renderData, renderDataSplit, lines, samples, start, splitLines);
                }

                // The image is built with Width = lines and Height = samples, so each scan line
                // becomes one column of the picture.
                imageSplitData = SplitImageData(new ImageOriginData(lines, samples, renderData), 30000);
                actionDataRefresh?.Invoke(imageSplitData, ((i + 1) * splitCount * splitLines) * 1.0 / lines * 100);
            }
            // Lines past the last full batch go to a single task covering the remainder; its
            // Result blocks until that task completes.
            if (lines % (splitCount * splitLines) != 0)
            {
                // e.g. 10000 lines with batches of 4000 gives start = 10000 - 2000 = 8000.
                var start = lines - (lines % (splitCount * splitLines));
                var task = SpecHelper.SpecDataToBGR(hdr, mappedFile, start, lines - start, rChannel, gChannel, bChannel, rThreshold, gThreshold, bThreshold);
                var renderDataSplit = task.Result;
                MergeRenderData(renderData, renderDataSplit, lines, samples, start, lines % (splitCount * splitLines));
                imageSplitData = SplitImageData(new ImageOriginData(lines, samples, renderData), 30000);
                actionDataRefresh?.Invoke(imageSplitData, 100);
                GC.Collect();
            }
            return imageSplitData;
        }
  


        /// <summary>
        /// 光谱数据 转图形数据
        /// </summary>
        public static Task<byte[]> SpecDataToBGR(SpecHdr specHdr, MemoryMappedFile mappedFile, int start, int length, int rChannel, int gChannel, int bChannel, int rThreshold, int gThreshold, int bThreshold)
        {
            // The source is band-interleaved by line: each line holds Bands runs of Samples
            // values, each SizeOfPixel bytes wide. For every sample and line, the values of
            // rChannel, gChannel and bChannel are written as the red, green and blue bytes of a
            // line-major buffer, with blue first in each pixel. DataType 12 is read as unsigned
            // 16-bit and DataType 4 as 32-bit float; any other type leaves the output zero.
            return Task.Run(() =>
            {
                // bandinfo
                var byteArray = new byte[specHdr.Samples * specHdr.Bands * specHdr.SizeOfPixel * length];
                // The view starts at byte start*SizeOfFrame and spans length frames; ReadArray
                // fills byteArray from the view's beginning.
                using (var memoryMappedViewAccessor = mappedFile.CreateViewAccessor(start * specHdr.SizeOfFrame, specHdr.SizeOfFrame * length))
                {
                    memoryMappedViewAccessor.ReadArray(0, byteArray, 0, byteArray.Length);
                }
                var bgrArray = new byte[specHdr.Samples * length * 3];
                // stepBGR is the byte count of one output line; stepValue is the byte count of one
                // band within a source line.
                var stepBGR = specHdr.Samples * 3;
                var stepValue = specHdr.Samples * specHdr.SizeOfPixel;
                for (int i = 0; i < specHdr.Samples; i++)
                {
                    for (int j = 0; j < length; j++)
                    {
                        if (specHdr.DataType == 12)
                        {
                            var rIndex = j * stepBGR + i * 3 + 2;
                            var rawIndex = j * specHdr.Bands * stepValue + rChannel * stepValue + i * 2;
                            var gIndex = j * stepBGR + i * 3 + 1;
                            var rawIndex2 = j * specHdr.Bands * stepValue + gChannel * stepValue + i * 2;
                            var bIndex = j * stepBGR + i * 3;
                            var rawIndex3 = j * specHdr.Bands * stepValue + bChannel * stepValue + i * 2;
                            var s0 = BitConverter.ToUInt16(byteArray, rawIndex);
                            var s1 = BitConverter.ToUInt16(byteArray, rawIndex2);
                            var s2 = BitConverter.ToUInt16(byteArray, rawIndex3);
                            // Every nonzero red value is written to trace output, once per pixel.
                            if (s0 > 0)
                            {
                                System.Diagnostics.Trace.WriteLine(s0);
                            }
                            bgrArray[rIndex] = BandToByte(s0, rThreshold);
                            bgrArray[gIndex] = BandToByte(s1, gThreshold);
                            bgrArray[bIndex] = BandToByte(s2, bThreshold);
                        }
                        else if (specHdr.DataType == 4)
                        {
                            var rIndex = j * stepBGR + i * 3 + 2;
                            // Float samples are 4 bytes wide, hence i*4 where the 16-bit branch
                            // uses i*2.
                            var rawIndex = j * specHdr.Bands * stepValue + rChannel * stepValue + i * 4;
                            var gIndex = j * stepBGR + i * 3 + 1;
                            var rawIndex2 = j * specHdr.Bands * stepValue + gChannel * stepValue + i * 4;
                            var bIndex = j * stepBGR + i * 3;
                            var rawIndex3 = j * specHdr.Bands * stepValue + bChannel * stepValue + i * 4;
                            bgrArray[rIndex] = BandToByte(BitConverter.ToSingle(byteArray, rawIndex), rThreshold);
                            bgrArray[gIndex] = BandToByte(BitConverter.ToSingle(byteArray, rawIndex2), gThreshold);
                            bgrArray[bIndex] = BandToByte(BitConverter.ToSingle(byteArray, rawIndex3), bThreshold);
                        }
                    }
                }
                return bgrArray;
            });
        }

        /// <summary>
        /// Copies a rendered range of length lines into the full buffer and transposes it on the
        /// way. In splitData, line i and sample j sit at (i*height + j)*3; in mainData, line
        /// start+i lands in column start+i of row j, where width is the line count. Example: width
        /// 10000, start 8000, i = 2, j = 5 puts the pixel at byte (8002 + 50000)*3 = 174006.
        /// </summary>
        public static void MergeRenderData(byte[] mainData, byte[] splitData, int width, int height, int start, int length)
        {
            // Any exception, such as an index past either array, is written to trace output, and
            // the rest of the range is not copied.
            try
            {
                for (int i = 0; i < length; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        var index = ((start + i) + j * width) * 3;
                        var index2 = (i * height + j) * 3;
                        mainData[index] = splitData[index2];
                        mainData[index + 1] = splitData[index2 + 1];
                        mainData[index + 2] = splitData[index2 + 2];
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// 计算分割行数
        /// </summary>
        public static int CalcSplitLines(int splitCount, int maxLines, int splitLines = 500)
        {
            // The requested splitLines is used only when at least one full batch of splitCount
            // ranges fits; otherwise all lines are spread over splitCount ranges. Example: 10000
            // lines with 8 ranges gives 500; 1000 lines gives 125, so a single batch of 1000
            // covers them.
            if (maxLines / (splitCount * splitLines) >= 1)
            {
                return splitLines;
            }
            else
            {
                return maxLines / splitCount;
            }
        }


        /// <summary>
        /// 切割大图
        /// </summary> 
        public static ImageSplitData SplitImageData(ImageOriginData imageData, int splitPixel = 30000)
        {
            // Cuts the image into vertical strips splitPixel wide plus a narrower last strip, or
            // returns a single tile when Width fits. Each strip's position and width are recorded
            // as fractions of the full Width, with top 0 and height 1.
            List<Bitmap> bitmaps = new List<Bitmap>();
            List<float> xRateList = new List<float>();
            List<float> yRateList = new List<float>();
            List<float> wRateList = new List<float>();
            List<float> hRateList = new List<float>();
            // Only width is ever split; an image taller than splitPixel throws
            // NotSupportedException, here or in the branch below.
            if (imageData.Width > splitPixel && imageData.Height > splitPixel)
            {
                throw new NotSupportedException();
            }
            if (imageData.Width > splitPixel)
            {
                // Example: Width 70000 with splitPixel 30000 gives two full strips at x 0 and
                // 30000; the block after this loop adds a 10000-pixel strip at x 60000.
                for (int i = 0; i < imageData.Width / splitPixel; i++)
                {
                    var bitmap = new Bitmap(splitPixel, imageData.Height, imageData.PixelFormat);
                    var addStart = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    unsafe
                    {
                        byte* s = (byte*)(void*)addStart.Scan0;
                        for (int j = 0; j < bitmap.Height; j++)
                        {
                            for (int k = 0; k < bitmap.Width; k++)
                            {
                                // Bytes are copied only for 24bpp RGB (3 per pixel) and 32bpp ARGB
                                // (4 per pixel); bitmaps in any other format are left as created.
                                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                                {
                                    var r = k * 3;
                                    // The source pixel is row j, column i*splitPixel + k of the
                                    // full buffer.
                                    var ss = (imageData.Width * j + k + i * bitmap.Width) * 3;
                                    s[r] = imageData.Data[ss];
                                    s[r + 1] = imageData.Data[ss + 1];
                                    s[r + 2] = imageData.Data[ss + 2];
                                }
                                else if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
                                {
                                    var r = k * 4;
                                    var ss = (imageData.Width * j + k + i * bitmap.Width) * 4;
                                    s[r] = imageData.Data[ss];
                                    s[r + 1] = imageData.Data[ss + 1];
                                    s[r + 2] = imageData.Data[ss + 2];
                                    s[r + 3] = imageData.Data[ss + 3];
                                }
                            }
                            // Stride, not Width times bytes per pixel, separates rows of the
                            // locked bitmap.
                            s += addStart.Stride;
                        }
                        bitmap.UnlockBits(addStart);
                    }
                    bitmaps.Add(bitmap);
                    // For a width of 70000, strip 1 gets an X fraction of 30000/70000 ≈ 0.43 and a
                    // width fraction of the same value.
                    xRateList.Add(1.0f * i * splitPixel / imageData.Width);
                    yRateList.Add(0);
                    wRateList.Add(1.0f * splitPixel / imageData.Width);
                    hRateList.Add(1.0f * 1);
                }
                //最后一块
                if (imageData.Width % splitPixel != 0)
                {
                    var bitmap = new Bitmap(imageData.Width % splitPixel, imageData.Height, imageData.PixelFormat);
                    var addStart = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                    unsafe
                    {
                        byte* s = (byte*)(void*)addStart.Scan0;
                        for (int j = 0; j < bitmap.Height; j++)
                        {
                            for (int k = 0; k < bitmap.Width; k++)
                            {
                                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                                {
                                    var r = k * 3;
                                    // The last strip starts at column Width - Width % splitPixel,
                                    // e.g. 70000 - 10000 = 60000.
                                    var ss = (imageData.Width * j + k + imageData.Width - (imageData.Width % splitPixel)) * 3;
                                    s[r] = imageData.Data[ss];
                                    s[r + 1] = imageData.Data[ss + 1];
                                    s[r + 2] = imageData.Data[ss + 2];
                                }
                                else if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
                                {
                                    var r = k * 4;
                                    var ss = (imageData.Width * j + k + imageData.Width - (imageData.Width % splitPixel)) * 4;
                                    s[r] = imageData.Data[ss];
                                    s[r + 1] = imageData.Data[ss + 1];
                                    s[r + 2] = imageData.Data[ss + 2];
                                    s[r + 3] = imageData.Data[ss + 3];
                                }
                            }
                            s += addStart.Stride;
                        }
                        bitmap.UnlockBits(addStart);
                    }
                    bitmaps.Add(bitmap);
                    xRateList.Add(((imageData.Width - (imageData.Width % splitPixel)) * 1.0f) / imageData.Width);
                    yRateList.Add(0);
                    wRateList.Add(1.0f * (imageData.Width % splitPixel) / imageData.Width);
                    hRateList.Add(1.0f * 1);
                }
            }
            else if (imageData.Height > splitPixel)
            {
                throw new NotSupportedException();
            }
            else
            {
                // With a single tile the bitmap is exactly as wide as the image, so its row length
                // matches the source buffer and the rates are 0, 0, 1, 1.
                var bitmap = new Bitmap(imageData.Width, imageData.Height, imageData.PixelFormat);
                var addStart = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                unsafe
                {
                    byte* s = (byte*)(void*)addStart.Scan0;
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        for (int k = 0; k < bitmap.Width; k++)
                        {
                            if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                            {
                                var ss = (bitmap.Width * j + k) * 3;
                                s[k * 3] = imageData.Data[ss];
                                s[k * 3 + 1] = imageData.Data[ss + 1];
                                s[k * 3 + 2] = imageData.Data[ss + 2];
                            }
                            else if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
                            {
                                var ss = (bitmap.Width * j + k) * 4;
                                s[k * 4] = imageData.Data[ss];
                                s[k * 4 + 1] = imageData.Data[ss + 1];
                                s[k * 4 + 2] = imageData.Data[ss + 2];
                                s[k * 4 + 3] = imageData.Data[ss + 3];
                            }
                        }
                        s += addStart.Stride;
                    }
                    bitmap.UnlockBits(addStart);
                }
                bitmaps.Add(bitmap);
                xRateList.Add(0);
                yRateList.Add(0);
                wRateList.Add(1);
                hRateList.Add(1);
            }
            // The returned lists are parallel: entry n of each rate list describes Bitmaps[n].
            return new ImageSplitData(bitmaps, xRateList, yRateList, wRateList, hRateList, imageData.Width, imageData.Height, imageData.PixelFormat);
        }
        /// <summary>
        /// 光谱数据转颜色
        /// </summary>
        public static byte BandToByte(ushort band, double threshod)
        {
            // Maps 0..threshod linearly onto 0..255 and saturates above it. Example: 1000 with a
            // threshold of 4000 gives 255*0.25 = 63.75, truncated to 63. The division is done in
            // double because threshod is a double.
            if (band > threshod)
            {
                return 255;
            }
            return (byte)(255 * (band / threshod));
        }
        public static byte BandToByte(float band, double threshod)
        {
            // Same mapping, used for the float samples of DataType 4 data.
            if (band > threshod)
            {
                return 255;
            }
            return (byte)(255 * (band / threshod));
        }

        /// <summary>
        /// 获取ushort类型的光谱数据: the spectrum of sample y on line x; null outside the image.
        /// </summary>
        public static List<ushort> GetUshortTypeSpecData(SpecHdr hdr, MemoryMappedFile mappedFile, int x, int y)
        {
            // Every band's value is read as a 16-bit unsigned integer, whatever DataType says.
            return ReadSpectrum(hdr, mappedFile, x, y, (view, offset) => view.ReadUInt16(offset));
        }

        /// <summary>
        /// 获取float类型的光谱数据: 16-bit counts are widened, float data is read as stored.
        /// </summary>
        public static List<float> GetFloatTypeSpecData(SpecHdr hdr, MemoryMappedFile mappedFile, int x, int y)
        {
            // The type test runs once per band, inside the read delegate.
            return ReadSpectrum(hdr, mappedFile, x, y, (view, offset) => hdr.DataType == 4 ? view.ReadSingle(offset) : view.ReadUInt16(offset));
        }

        /// <summary>
        /// 获取反射率数据: each band scaled by the coefficient of its band and sample (band-major,
        /// Bands * Samples values); null without a full set of coefficients.
        /// </summary>
        public static List<float> GetFloatTypeSpecData(SpecHdr hdr, MemoryMappedFile mappedFile, int x, int y, List<double> reflexAdjustCoefficient)
        {
            var list = GetFloatTypeSpecData(hdr, mappedFile, x, y);
            if (list == null || reflexAdjustCoefficient == null || reflexAdjustCoefficient.Count != hdr.Bands * hdr.Samples)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // The coefficient for band i at sample y sits at i*Samples + y; e.g. with Samples
                // 640, band 3, sample 10 uses entry 1930. The list comes freshly built from
                // ReadSpectrum, so scaling it in place touches no other data.
                list[i] = (float)(list[i] * reflexAdjustCoefficient[i * hdr.Samples + y]);
            }
            return list;
        }

        /// <summary>
        /// Band-interleaved by line: line x holds Bands rows of Samples values.
        /// </summary>
        static List<T> ReadSpectrum<T>(SpecHdr hdr, MemoryMappedFile mappedFile, int x, int y, Func<MemoryMappedViewAccessor, long, T> read)
        {
            // An out-of-range line or sample returns null rather than throwing.
            if (x < 0 || x >= hdr.Lines || y < 0 || y >= hdr.Samples)
            {
                return null;
            }
            var list = new List<T>(hdr.Bands);
            // The offset is widened to long before multiplying, so lines beyond the int byte range
            // can be addressed; the view spans exactly one line's frame.
            using (var view = mappedFile.CreateViewAccessor((long)x * hdr.SizeOfFrame, hdr.SizeOfFrame))
            {
                for (int i = 0; i < hdr.Bands; i++)
                {
                    // Band i of sample y sits at (i*Samples + y)*SizeOfPixel within the line; e.g.
                    // band 3, sample 10, 640 samples and 2-byte pixels give byte 3860.
                    list.Add(read(view, (long)(i * hdr.Samples + y) * hdr.SizeOfPixel));
                }
            }
            return list;
        }
    }
}
