/*
 * Reads and writes ENVI-style raster metadata and reads the matching binary pixel data. ReadHeader
 * parses a text header of "key = value" lines into an HDR object, using GetFieldValue for each
 * key, and SaveHeader writes those fields back in a fixed order. The band readers take the same
 * HDR, switch to the companion .spe data file and check the header dimensions against the file
 * length through GetLineLength before they allocate rows. CopyStream and CopyFile copy bytes in
 * fixed-size chunks so that large data never needs one buffer of full size.
 */
using LorvaTix.Models.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Security.AccessControl;
using System.Text;

namespace ImageSpec
{
    public static class EnviHelper
    {
        /// <summary>
        /// Extension method on string[]: returns the trimmed text between the first '=' and any
        /// next '=' on the first line whose trimmed key matches exactly and case-sensitively, or
        /// null when no line matches.
        /// </summary>
        public static string GetFieldValue(this string[] lines,string name)
        {
            return lines.FirstOrDefault(d => d.Split('=')[0].Trim() == name)?.Split('=')[1].Trim();
        }


        /// <summary>
        /// 读取文件中的头文件
        /// </summary>
        /// <param name="path">.hdr或.spe文件的路径</param>
        public static HDR ReadHeader(string path)
        {
            string filePath = string.Empty;
            // The extension test is exact and case-sensitive; any other extension leaves filePath
            // empty, File.Exists then returns false and the method returns null.
            if (Path.GetExtension(path) == ".hdr")
            {
                filePath = path;
            }
            else if (Path.GetExtension(path) == ".spe")
            {
                filePath = path.Replace(".spe", ".hdr");
            }

            if (!File.Exists(filePath))
            {
                return null;
            }

            var hdr = new HDR();
            hdr.fileName = filePath;
            var lines = File.ReadAllLines(filePath);
            // A missing key yields null, and TryParse on null or bad text leaves the field at 0
            // rather than failing.
            int.TryParse(lines.GetFieldValue("samples"), out hdr.samples);
            int.TryParse(lines.GetFieldValue("lines"), out hdr.lines);
            int.TryParse(lines.GetFieldValue("bands"), out hdr.bands);
            int.TryParse(lines.GetFieldValue("header offset"), out hdr.headerOffset);
            hdr.fileType = lines.GetFieldValue("file type");
            int.TryParse(lines.GetFieldValue("data type"), out hdr.dataType);
            hdr.interleave = lines.GetFieldValue("interleave");
            hdr.sensorType = lines.GetFieldValue("sensor type");
            int.TryParse(lines.GetFieldValue("byte order"), out hdr.byteOrder);
            hdr.wavelengthUnits = lines.GetFieldValue("wavelength units");
            hdr.defaultStretch = lines.GetFieldValue("default stretch");
            // The braces are stripped here and added back by SaveHeader, so the value round-trips.
            hdr.defaultBands = lines.GetFieldValue("default bands")?.Trim(new char[] { '{', '}' });
            // lensAdjust is reused as a scratch variable, first for the wavelength list and later
            // for the pixel size.
            var lensAdjust = lines.GetFieldValue("wavelength");
            if (lensAdjust != null)
            {
                // The list must sit on the same line as its key, because GetFieldValue reads one
                // line; "{400.5, 410.2}" becomes the entries "400.5" and " 410.2", parsed with the
                // current culture, and any entry that fails to parse stays 0.
                lensAdjust = lensAdjust.Trim(new char[] { '{', '}' });
                if (!string.IsNullOrEmpty(lensAdjust))
                {
                    var waveLengthStrings = lensAdjust.Split(',');
                    hdr.waveLength = new double[waveLengthStrings.Length];
                    for (int i = 0; i < waveLengthStrings.Length; i++)
                    {
                        double.TryParse(waveLengthStrings[i], out hdr.waveLength[i]);
                    }
                }
            }
            // SaveHeader writes this bool as "True" or "False", which bool.TryParse reads back; a
            // missing value gives false.
            bool.TryParse(lines.GetFieldValue("lens adjust"), out hdr.LensAdjust);
            // SaveHeader writes the enum member name, which Enum.TryParse accepts; a missing or
            // unknown name leaves the enum's default value.
            Enum.TryParse<EnumLensAdjustMode>(lines.GetFieldValue("lens adjust mode"), out hdr.LensAdjustMode);
            lensAdjust = lines.GetFieldValue("pixel size");
            if (!string.IsNullOrEmpty(lensAdjust))
            {
                // Element 1 of the comma list goes to EtoInt and element 2, cut at '}', becomes
                // the units; a list with fewer than three elements throws
                // IndexOutOfRangeException.
                hdr.pixelSize = EtoInt(lensAdjust.Split(',')[1]);
                hdr.pixelSizeUnits = lensAdjust.Split(',')[2].Split('}')[0];
            }
            return hdr;
        }

        /// <summary>
        /// 将头文件保存到指定路径
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="hdr">头文件内容</param>
        /// <param name="dataType">数据类型</param>
        /// <returns>错误信息</returns>
        public static string SaveHeader(string fileName, HDR hdr, int dataType)
        {
            StreamWriter sw = null;
            try
            {
                //打开流
                sw = new StreamWriter(fileName, false, new UTF8Encoding(false));
                // The whole text is built before anything is written, so a failure while building
                // it, such as a null waveLength in string.Join, leaves the file created by the
                // writer empty.
                var context = new StringBuilder();
                context.AppendLine("ENVI");
                context.AppendLine("description = {File Imported into ENVI.}");
                context.AppendLine($"samples = {hdr.samples}");
                context.AppendLine($"lines = {hdr.lines}");
                context.AppendLine($"bands = {hdr.bands}");
                context.AppendLine($"header offset = {hdr.headerOffset}");
                context.AppendLine($"file type = {hdr.fileType}");
                context.AppendLine($"data type = {dataType}");
                context.AppendLine("interleave = " + hdr.interleave);
                context.AppendLine("sensor type = " + hdr.sensorType);
                context.AppendLine($"byte order = {hdr.byteOrder}");
                // x start and y start are written here but ReadHeader does not read them back, and
                // it reads pixel size and default stretch, which are not written.
                context.AppendLine($"x start = {hdr.xStart}");
                context.AppendLine($"y start = {hdr.yStart}");
                context.AppendLine("default bands = {" + hdr.defaultBands + "}");
                context.AppendLine("wavelength units = " + hdr.wavelengthUnits);
                string wavelength = $"wavelength ={{{string.Join(",", hdr.waveLength)}}} ";
                context.AppendLine(wavelength);
                context.AppendLine($"lens adjust mode = {hdr.LensAdjustMode}");
                context.AppendLine($"lens adjust = {hdr.LensAdjust}");
                sw.Write(context.ToString());

                // An empty string means success; on failure the exception message is returned
                // instead of being thrown.
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (sw != null)
                {
                    //关闭流
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// 将头文件保存到指定路径
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <param name="hdr">头文件内容</param>
        /// <returns>错误信息</returns>
        public static string SaveHeader(string fileName, HDR hdr)
        {
            // Uses the header's own data type instead of an override.
            return SaveHeader(fileName, hdr, hdr.dataType);
        }

        /// <summary>
        /// Returns the bytes in one image line (bands × samples × bytesPerValue), computed in long
        /// so the product cannot overflow int. For example, 50 bands × 640 samples × 2 bytes gives
        /// 64,000 bytes, and 100 lines then need at least 6,400,000 bytes of stream. Math.Max
        /// counts each line as at least one byte, so a header with zero bands or samples still
        /// fails when it claims more lines than the stream has bytes.
        /// </summary>
        private static int GetLineLength(HDR hdr, int bytesPerValue, long streamLength)
        {
            if (hdr.lines < 0 || hdr.bands < 0 || hdr.samples < 0)
            {
                throw new InvalidDataException("Header dimensions must not be negative.");
            }
            long lineLength = (long)hdr.bands * hdr.samples * bytesPerValue;
            if (lineLength > int.MaxValue || (long)hdr.lines * Math.Max(lineLength, 1L) > streamLength)
            {
                throw new InvalidDataException("Header dimensions do not match the data file.");
            }
            return (int)lineLength;
        }

        /// <summary>
        /// Computes mantissa × 10^exponent from text split at 'e', so "5.5e1" gives 5.5 × 10 = 55;
        /// text without 'e' throws IndexOutOfRangeException, and results outside the Int16 range
        /// throw OverflowException.
        /// </summary>
        private static int EtoInt(string str)
        {
            var data = str.Split('e');
            var d1 = Convert.ToDouble(data[0]);
            var d2 = Convert.ToInt16(data[1]);
            return Convert.ToInt16(d1 * Math.Pow(10, d2));
        }

        /// <summary>
        /// 读取并返回图片内容(long8/int2)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ReadBILBands(string fileName, HDR hdr)
        {
            // Passes straight to the HDR instance's own InitMemoryMappedFile and returns its
            // string.
            return hdr.InitMemoryMappedFile(fileName);
        }

        /// <summary>
        /// 读取并返回图片内容(int2)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static byte[][] ReadShortBILBands(string fileName, HDR hdr)
        {
            if (hdr == null)
            {
                return null;
            }

            // The data file is the .hdr path with its extension swapped to .spe; any other
            // extension leaves path empty, so the method returns null.
            var path = "";
            if (Path.GetExtension(fileName) == ".hdr")
            {
                path = fileName.Replace(".hdr", ".spe");
            }
            else if (Path.GetExtension(fileName) == ".spe")
            {
                path = fileName;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            FileStream fs = null;
            try
            {
                // This constructor opens the file with read and write access.
                fs = new FileStream(path, FileMode.Open);
                var br = new BinaryReader(fs);
                // Validating before allocation makes a header that claims more data than the file
                // holds throw InvalidDataException, not allocate a huge array.
                var total = GetLineLength(hdr, 2, fs.Length);
                var datalines = hdr.lines;
                var datas = new byte[datalines][];

                for (int i = 0; i < datalines; i++)
                {
                    // Each row holds one whole BIL line, all bands of that line one after another,
                    // as raw 2-byte values with no conversion.
                    datas[i] = br.ReadBytes(total);
                }
                return datas;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closing the FileStream is enough here, because the BinaryReader only wraps it.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 读取float型的图片内容
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static unsafe float[][] ReadFloatBILBands(string fileName, HDR hdr)
        {
            if (hdr == null)
            {
                return null;
            }

            var path = "";
            if (Path.GetExtension(fileName) == ".hdr")
            {
                path = fileName.Replace(".hdr", ".spe");
            }
            else if (Path.GetExtension(fileName) == ".spe")
            {
                path = fileName;
            }
            if (!File.Exists(path))
            {
                return null;
            }
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Open);
                var br = new BinaryReader(fs);
                // The line length in bytes divided by four gives floats per line; 50 bands × 640
                // samples gives 128,000 bytes, so 32,000 floats.
                var total = GetLineLength(hdr, sizeof(float), fs.Length) / sizeof(float);
                var datalines = hdr.lines;
                var datas = new float[datalines][];

                for (int i = 0; i < datalines; i++)
                {
                    datas[i] = new float[total];
                    // Pinning the row lets the pointer fill it in order with no bounds checks.
                    fixed (float* pointer = datas[i])
                    {
                        var fp = pointer;
                        // ReadSingle reads little-endian values, and hdr.byteOrder is not
                        // consulted.
                        for (int j = 0; j < total; j++)
                        {
                            *fp = br.ReadSingle();
                            fp++;
                        }
                    }
                }
                return datas;
            }
            catch (Exception e)
            {
                throw e;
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
        /// 复制流中的数据
        /// </summary>
        /// <param name="srcStream">起始文件</param>
        /// <param name="dstStream">目标文件</param>
        /// <param name="eachCopyLength">每次复制的数据长度</param>
        /// <param name="copyLength">总共需复制的数据长度</param>
        public static void CopyStream(Stream srcStream, Stream dstStream, int eachCopyLength, long copyLength)
        {
            // When the total length is no larger than one chunk, it is copied as a single
            // chunk.
            if (eachCopyLength < copyLength)
            {

                long flag = 0;
                // Copies whole chunks while one still fits; with copyLength 10 and chunks of 4 it
                // copies 4 and 4, then the remaining 2.
                while (flag + eachCopyLength <= copyLength)
                {
                    CopyBytes(srcStream, dstStream, eachCopyLength);
                    flag += eachCopyLength;
                }

                int ll = (int)(copyLength - flag);
                if (ll > 0)
                {
                    CopyBytes(srcStream, dstStream, ll);
                }

            }
            else
            {
                // The cast is safe because copyLength is at most eachCopyLength, which is an int.
                CopyBytes(srcStream, dstStream, (int)copyLength);
            }

        }

        /// <summary>
        /// Allocates a buffer of count bytes and loops because Read may return fewer bytes than
        /// asked; if the source ends early, the copy stops short without an error.
        /// </summary>
        private static void CopyBytes(Stream src, Stream dst, int count)
        {
            var buffer = new byte[count];
            while (count > 0)
            {
                int read = src.Read(buffer, 0, Math.Min(count, buffer.Length));
                if (read <= 0)
                {
                    break;
                }
                dst.Write(buffer, 0, read);
                count -= read;
            }
        }

        /// <summary>
        /// 每次读取固定大小的内容,当文件比较大时采用
        /// </summary>
        /// <param name="fromPath">源文件路径</param>
        /// <param name="toPath">目标文件路径</param>
        /// <param name="eachReadLength">每次读取的长度,单位是字节</param>
        /// <returns></returns>
        public static bool CopyFile(string fromPath, string toPath, int eachReadLength)
        {
            FileStream fromFile = new FileStream(fromPath, FileMode.Open, FileAccess.Read);
            //信息文件存放路径，继续读取读取流的位置读取剩余文件
            FileStream toFile = new FileStream(toPath, FileMode.Append, FileAccess.Write);
            long toStart = toFile.Position;
            int r = 0;
            //防止文件过大，每次读取固定大小的内容
            if (eachReadLength < fromFile.Length)
            {
                byte[] buffer = new byte[eachReadLength];
                long j = 0;
                // Runs while a whole chunk remains; a 10-byte file with chunk 4 copies at j = 0
                // and 4, stops at j = 8, and the tail step copies the last 2 bytes.
                while (j <= fromFile.Length - eachReadLength)
                {
                    r = fromFile.Read(buffer, 0, eachReadLength);
                    fromFile.Flush();
                    toFile.Write(buffer, 0, eachReadLength);
                    toFile.Flush();
                    // Keeps the target's position at its start offset plus the source position, so
                    // both files advance together.
                    toFile.Position = toStart + fromFile.Position;
                    j += r;
                }
                int length = (int)(fromFile.Length - j);
                r = fromFile.Read(buffer, 0, length);
                fromFile.Flush();
                toFile.Write(buffer, 0, length);
                toFile.Flush();
            }
            //当文件比较小时，整体读取
            else
            {
                // A file no larger than one chunk is copied in a single read.
                byte[] buffer = new byte[fromFile.Length];
                fromFile.Read(buffer, 0, buffer.Length);
                fromFile.Flush();
                toFile.Write(buffer, 0, buffer.Length);
                toFile.Flush();
            }
            fromFile.Close();
            toFile.Close();
            // It returns true whenever it completes, and any failure surfaces as an exception
            // instead of false.
            return true;
        }
    }
}
