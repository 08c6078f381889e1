/*
 * Static helpers for strings and values: decoding a zero-terminated UTF-8 byte buffer, regex
 * checks for mobile numbers, e-mail addresses and Chinese characters, parsing in the current
 * culture into decimal or double, cutting a string to a byte budget, converting between DateTime
 * and Unix seconds, and removing characters not allowed in file names. The methods share no state
 * and can be called in any order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LorvaTix.Tools {
    /// <summary>
    /// 数据校验工具
    /// </summary>
    public class StrUtility {
        /// <summary>
        /// Bytes转字符串
        /// </summary>
        /// <param name="duf"></param>
        /// <returns></returns>
        public static string Bytes2String(byte[] duf) {
            // Finds the first zero byte; for a buffer whose third byte is zero, ss is 2 and the
            // two bytes before it are decoded. A buffer with no zero byte (-1) or one that starts
            // with zero (0) yields an empty string.
            var ss = duf.ToList().FindIndex(i => i == 0x00);
            if (ss > 0) {
                byte[] strByte = new byte[ss];
                Array.Copy(duf, strByte, ss);
                return Encoding.UTF8.GetString(strByte);
            }
            return string.Empty;
        }
        /// <summary>
        /// 验证是否为手机号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsMobilePhone(string value) {
            //正则 匹配
            Regex regex = new Regex(@"^1[3456789]\d{9}$");
            // Matches exactly 11 digits: a 1, then one of 3 to 9, then nine more digits.
            return regex.IsMatch(value);
        }

        /// <summary>
        /// 验证是否为邮箱
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsMail(string value) {
            //正则 匹配
            Regex regex = new Regex(@"^[a-z0-9A-Z]+[- | a-z0-9A-Z . _]+@([a-z0-9A-Z]+(-[a-z0-9A-Z]+)?\.)+[a-zA-Z]{2,}$");
            // Needs at least two characters before @, then one or more labels each ending in a
            // dot, and a final label of two or more letters.
            return regex.IsMatch(value);
        }
        /// <summary>
        /// 判断输入是否包含汉字
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsExistChinese(string value) {
            // Each character is tested on its own against the range 一 to 龥, and the first hit
            // returns true; an empty string returns false.
            Regex reg = new Regex("^[一-龥]$");
            foreach (var c in value) {
                if (reg.IsMatch(c.ToString())) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 转换为十进制
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="dData"></param>
        /// <returns></returns>
        public static bool ChangeToDecimal(string strData, out decimal dData) {
            // dData is set to 0 first, so every false result also leaves it 0.
            dData = 0;
            if (String.IsNullOrEmpty(strData))
                return false;
            try {
                // Only an uppercase E selects exponent parsing with NumberStyles.Float, e.g. 1.5E3
                // gives 1500; other text goes through Convert.ToDecimal. Any parse exception
                // becomes false.
                if (strData.Contains("E")) {
                    dData = Convert.ToDecimal(decimal.Parse(strData.ToString(), NumberStyles.Float));
                }
                else {
                    dData = Convert.ToDecimal(strData);
                }
            }
            catch (Exception) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same steps as the decimal overload but producing a double; the out parameter's type
        /// selects the overload.
        /// </summary>
        public static bool ChangeToDecimal(string strData, out double dData)
        {
            dData = 0;
            if (String.IsNullOrEmpty(strData))
                return false;
            try
            {
                if (strData.Contains("E"))
                {
                    dData = Convert.ToDouble(double.Parse(strData.ToString(), NumberStyles.Float));
                }
                else
                {
                    dData = Convert.ToDouble(strData);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按字节截字符串
        /// </summary>
        /// <param name="text"></param>
        /// <param name="length">字节长度</param>
        /// <returns></returns>
        public static string SubstringByte(string text, int length)
        {
            // If the text already fits in length bytes under Encoding.Default, it is returned
            // unchanged with no ellipsis.
            string resultStr = text;
            //是否超出长度
            if (Encoding.Default.GetBytes(text).Length > length)
            {
                //粗略截取一份字符串
                int start = length / 2;
                int end = length;
                start = start > text.Length ? text.Length : start;
                end = end > text.Length ? text.Length : end;
                // Binary search on the character count until start and end are adjacent, keeping
                // start on a prefix that fits; e.g. length 5 with an 8-character single-byte text
                // goes start 2, 3, 4 while end stays 5.
                while (start < end - 1)
                {
                    int middle = (start + end) / 2;
                    if (Encoding.Default.GetBytes(text.Substring(0, middle)).Length > length)
                    {
                        end = middle;
                    }
                    else
                    {
                        start = middle;
                    }
                }
                //验证截取的数值
                if (Encoding.Default.GetBytes(text.Substring(0, end)).Length == length)
                {
                    resultStr = text.Substring(0, end) + "...";
                }
                else
                {
                    resultStr = text.Substring(0, start) + "...";
                }
            }
            return resultStr;
        }
        /// <summary>
        /// 转换 DateTime 为 int时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static int ConvertDateTimeInt(DateTime time)
        {
            // The epoch is 1970-01-01 UTC. The time is converted to UTC with its own offset, which
            // gives Unix seconds.
            System.DateTime m = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // Fractional seconds are truncated by the int cast, and seconds beyond int.MaxValue do
            // not fit in the result; one minute after the epoch gives 60.
            return (int)(time.ToUniversalTime() - m).TotalSeconds;
        }
        /// <summary>
        /// 转换 int时间戳 为 DateTime
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static DateTime ConvertIntDateTime(double d)
        {
            // Inverse of ConvertDateTimeInt: the seconds, which may be fractional, are added to
            // the UTC epoch and the result is converted to local time; 60 gives one minute after
            // the epoch in local time.
            return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(d).ToLocalTime();
        }
        /// <summary>
        /// 去除文件非法字符
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ReplaceInvalidFileName(string fileName)
        {
           // Invalid characters are removed wherever they occur.
           return string.Join(string.Empty, fileName.Split(Path.GetInvalidFileNameChars()));
        }
    }
}
