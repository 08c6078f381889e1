/*
 * Holds the settings of an ENVI-style text header, reads them from a file with Parse and writes
 * them back with Save, which uses ToString. Parse starts from a default instance and overwrites
 * only the keys it recognises. Brace lists go through ParseArray into integer or floating arrays.
 * SizeOfPixel and SizeOfFrame turn DataType, Samples and Bands into the byte sizes callers use to
 * address lines in the data file, so DataType must be 4 or 12 before either is read. Clone copies
 * the arrays so a copy can be edited without touching the original.
 */
using System;

using System.Globalization;
using System.IO;
using System.Linq;

namespace ImageSpec.Spectral
{
    /// <summary>
    /// In-memory form of the text header. Defaults apply to any key the file omits.
    /// </summary>
    [Serializable]
    public class SpecHdr
    {
        /// <summary>
        /// ToString writes this verbatim, and the default already carries its own braces. Parse
        /// keeps whatever text follows the '=', braces included.
        /// </summary>
        public string Description { get; set; } = "{File Imported into ENVI.}";
        /// <summary>
        /// 采样数
        /// </summary>
        public int Samples { get; set; }
        /// <summary>
        /// 行数
        /// </summary>
        public int Lines { get; set; }
        /// <summary>
        /// Bands is one factor of SizeOfFrame, so a header without a 'bands' line leaves it 0 and
        /// every frame becomes zero bytes long.
        /// </summary>
        public int Bands { get; set; }
        public int HeaderOffset { get; set; }
        public string FileType { get; set; } = "ENVI Standard";
        /// <summary>
        /// 数据类型
        /// </summary>
        public int DataType { get; set; } 
        public string InterLeave { get; set; } = "bil";
        public string SensorType { get; set; } = "Unknown";
        public int ByteOrder { get; set; }
        public int StartX { get; set; }
        public int StartY { get; set; }
        /// <summary>
        /// 默认波段
        /// </summary>
        public int[] DefaultBands { get; set; } = new int[3];
        /// <summary>
        /// 默认阈值
        /// </summary>
        public int[] DefaultThresholds { get; set; } = new int[] { 1000, 1000, 1000 };
        public string WaveLengthUnits { get; set; } = "Nanometers";
        /// <summary>
        /// Starts empty rather than null, so ToString and the wavelength-count check in SpecStream
        /// can read Length without a null test.
        /// </summary>
        public double[] WaveLength { get; set; } = Array.Empty<double>();
        /// <summary>
        /// 波段大小
        /// </summary>
        public int SizeOfPixel 
        {
            get 
            {
                // The pixel readers treat DataType 12 as unsigned 16-bit and DataType 4 as 32-bit
                // float, hence 2 and 4 bytes. Any other code throws, including the default 0 left
                // when the header has no 'data type' line, and SizeOfFrame throws with it.
                if (DataType == 12)
                {
                    return 2;
                }
                else if (DataType == 4)
                {
                    return 4;
                }
                else
                {
                    throw new Exception("不支持数据类型");
                }
            }

        }
        /// <summary>
        /// 一帧数据的大小
        /// </summary>
        public int SizeOfFrame
        {
            get
            {
                // Gives the bytes in one file line under band-interleaved-by-line layout. For
                // example, 640 samples, 224 bands and DataType 12 give 640 * 224 * 2 = 286,720
                // bytes, computed in int.
                return Samples * Bands * SizeOfPixel;
            }
        }
        /// <summary>
        /// 深度克隆
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone shares the three arrays with the original, so each one is replaced
            // by its own copy below. The ?. keeps a null array null instead of throwing.
            var hdr = (SpecHdr)MemberwiseClone();
            hdr.DefaultBands = (int[])DefaultBands?.Clone();
            hdr.DefaultThresholds = (int[])DefaultThresholds?.Clone();
            hdr.WaveLength = (double[])WaveLength?.Clone();
            return hdr;
        }

        /// <summary>
        /// The key names match the cases in Parse, so a header saved here reads back into the same
        /// properties. Integers use default formatting, but wavelengths are forced to invariant
        /// culture so a decimal comma never appears inside the comma-separated list.
        /// </summary>
        public override string ToString()
        {
            // Braces are doubled in the format string to emit literal { } around array values,
            // matching what ParseArray strips.
            return string.Format("ENVI\r\ndescription = {0}\r\nsamples = {1}\r\nlines = {2}\r\nbands = {3}\r\nheader offset = {4}\r\nfile type = {5}\r\ndata type = {6}\r\ninterleave = {7}\r\nsensor type = {8}\r\nbyte order = {9}\r\nx start = {10}\r\ny start = {11}\r\ndefault bands = {{{12}}}\r\ndefault thresholds = {{{13}}}\r\nwavelength units = {14}\r\nwavelength = {{{15}}}",
                Description, Samples, Lines, Bands, HeaderOffset, FileType, DataType, InterLeave, SensorType, ByteOrder, StartX, StartY,
                String.Join(",", DefaultBands), String.Join(",", DefaultThresholds), WaveLengthUnits, string.Join(",", WaveLength.Select(w => w.ToString(CultureInfo.InvariantCulture))));
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void Save(string fileName)
        {
            // Overwrites any existing file; File.WriteAllText writes UTF-8 without a byte-order
            // mark.
            File.WriteAllText(fileName, ToString());
        }

        /// <summary>
        /// Only lines with exactly one '=' are read. A value that itself contains '=' makes the
        /// line be skipped. Unknown keys are ignored. A non-numeric scalar makes int.Parse throw.
        /// </summary>
        public static SpecHdr Parse(string fileName)
        {
            // Starting from a default instance is what lets omitted keys keep the property
            // defaults.
            var hdr = new SpecHdr();
            // Each entry must fit on one line; a brace list continued across lines is not joined.
            var rawFileItemArray = File.ReadAllLines(fileName);
            foreach (var item in rawFileItemArray)
            {
                var keyValue = item.Split('=');
                // The leading 'ENVI' line and blank lines have no '=' and fall out here.
                if (keyValue.Length == 2)
                {
                    var key = keyValue[0].Trim();
                    var value = keyValue[1].Trim();
                    // Keys must match exactly and in lower case after trimming. If a key appears
                    // twice, the later line wins.
                    switch (key)
                    {
                        case "description":
                            hdr.Description = value;
                            break;
                        case "samples":
                            // int.Parse here uses the current culture, unlike the array parsers,
                            // which use invariant culture.
                            hdr.Samples = int.Parse(value);
                            break;
                        case "lines":
                            hdr.Lines = int.Parse(value);
                            break;
                        case "bands":
                            hdr.Bands = int.Parse(value);
                            break;
                        case "header offset":
                            hdr.HeaderOffset = int.Parse(value);
                            break;
                        case "file type":
                            hdr.FileType = value;
                            break;
                        case "data type":
                            hdr.DataType = int.Parse(value);
                            break;
                        case "interleave":
                            hdr.InterLeave = value;
                            break;
                        case "sensor type":
                            hdr.SensorType = value;
                            break;
                        case "byte order":
                            hdr.ByteOrder = int.Parse(value);
                            break;
                        case "x start":
                            hdr.StartX = int.Parse(value);
                            break;
                        case "y start":
                            hdr.StartY = int.Parse(value);
                            break;
                        case "default bands":
                            hdr.DefaultBands = ParseIntArray(value);
                            break;
                        case "default thresholds":
                            hdr.DefaultThresholds = ParseIntArray(value);
                            break;
                        case "wavelength units":
                            hdr.WaveLengthUnits = value;
                            break;
                        // Because the whole key is compared, 'wavelength units' never lands in
                        // this case.
                        case "wavelength":
                            hdr.WaveLength = ParseDoubleArray(value);
                            break;
                    }
                }
            }
            return hdr;
        }
        /// <summary>
        /// For example, '{1, 2,3}' becomes ['1', ' 2', '3']. Trim removes any run of braces at
        /// either end. An empty list '{}' yields one empty item, not zero items.
        /// </summary>
        static string[] ParseArray(string rawValue)
        {
            // Only outer braces are trimmed. Items keep surrounding spaces, which the
            // invariant-culture number parsing tolerates.
            var items = rawValue.Trim('{', '}').Split(new[] { ',' });
            return items;
        }
        /// <summary>
        /// Returns one int per item, so '{}' becomes a one-element array holding 0.
        /// </summary>
        static int[] ParseIntArray(string rawValue)
        {
            var items = ParseArray(rawValue);
            var realValue = new int[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Unparseable items become 0 instead of failing, so the array length always
                // matches the item count.
                if (int.TryParse(items[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
                {
                    realValue[i] = result;
                }
                else
                {
                    realValue[i] = 0;
                }
            }
            return realValue;
        }
        /// <summary>
        /// Items are handled as in ParseIntArray, so '{}' gives [0.0]. With more than one band,
        /// SpecStream then rejects that header as a short wavelength list.
        /// </summary>
        static double[] ParseDoubleArray(string rawValue)
        {
            try
            {
                var items = ParseArray(rawValue);
                var realValue = new double[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    // Values are parsed as float and widened, so wavelengths keep only single
                    // precision.
                    if (float.TryParse(items[i], NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
                    {
                        realValue[i] = result;
                    }
                    else
                    {
                        realValue[i] = 0;
                    }
                }
                return realValue;
            }
            catch (Exception ex)
            {
                // On any exception the failure is traced and an empty array is returned, which
                // SpecStream accepts as a header with no wavelengths.
                System.Diagnostics.Trace.WriteLine(ex);
                return Array.Empty<double>();
            }
        }
    }
}
