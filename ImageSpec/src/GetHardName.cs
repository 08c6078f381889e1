using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LorvaTix.Tools;

namespace ImageSpec
{
    /// <summary>
    /// Finds serial ports by their device description, e.g. "USB Serial Port" (motor drivers) or
    /// "STMicroelectronics Virtual COM Port" (light and lens controller).
    /// An environment variable IMAGESPEC_PORT_ + the description in capitals with every run of other
    /// characters as "_" (IMAGESPEC_PORT_USB_SERIAL_PORT) lists the ports itself, separated by
    /// Path.PathSeparator (":" on Linux, ";" on Windows); it is how ports are found where WMI does not
    /// work (Mono). Otherwise the Plug and Play names from WMI ("USB Serial Port (COM3)") are searched.
    /// </summary>
    public static class GetHardName
    {
        /// <summary>
        /// 第一个匹配的串口名，没有时为空
        /// </summary>
        public static string GetSerialPort(string pnpName)
        {
            return GetSerialPorts(pnpName).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// 所有匹配的串口名
        /// </summary>
        public static List<string> GetSerialPorts(string pnpName)
        {
            string setting = Environment.GetEnvironmentVariable("IMAGESPEC_PORT_" + Regex.Replace(pnpName.ToUpperInvariant(), "[^A-Z0-9]+", "_"));
            if (setting != null)
                return setting.Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Null when WMI fails.
            string[] names = SerialPortTool.GetSerialPort() ?? new string[0];
            return names.Where(n => n.StartsWith(pnpName + " ("))
                .Select(n => Regex.Match(n, @"\((COM\d+)\)\s*$").Groups[1].Value)
                .Where(n => n != string.Empty).ToList();
        }
    }
}
