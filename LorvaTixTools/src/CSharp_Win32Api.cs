/*
 * Wraps Windows-specific calls for a desktop application. It checks internet connectivity through
 * wininet and pings a host, and it brings the current process's main window forward or changes how
 * it is shown. It can also find another running copy of the same executable, query WMI classes
 * named by HardwareEnum, and list serial ports from the registry. The static helpers act on the
 * current process and hold no state. GetHarewareInfo and GetComList are instance methods, so
 * callers need an instance of the class to use them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;

using RestSharp;

namespace LorvaTix.Tools
{
    public class CSharp_Win32Api
    {
        /// <summary>
        /// The managed name differs from the bound entry point: calls go to user32's ShowWindow,
        /// and cmdShow is passed to it as-is.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);//显示，ie SW_RESTORE

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The first argument receives connection flags, and the second is passed as 0 by every
        /// caller here.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int conState, int reder);

        [DllImport("User32.dll", EntryPoint = "WindowFromPoint")]
        public static extern IntPtr WindowFromPoint(Point p);


        /// <summary>
        /// 判断互联网是否连接
        /// </summary>
        /// <returns></returns>
        public static bool GetInternetConnectedState()
        {
            int Desc;
            // The connection flags in Desc are discarded; only the returned bool decides the
            // result.
            return InternetGetConnectedState(out Desc, 0);
        }


        /// <summary>
        /// Returns true only when the machine reports a connection and the host answers an ICMP
        /// echo within 120 ms. Any other status, or any exception, gives false.
        /// </summary>
        public static bool PingIpOrDomainName(string strIpOrDName)
        {
            try
            {
                int Desc;
                // Skips the ping entirely when wininet reports no connection.
                if (!InternetGetConnectedState(out Desc, 0)) return false;

                // Input must be an absolute URI. Only its host is pinged; any port is ignored.
                Uri http = new Uri(strIpOrDName);

                System.Net.NetworkInformation.Ping objPingSender = new System.Net.NetworkInformation.Ping();//创建对象
                PingOptions objPinOptions = new PingOptions();
                objPinOptions.DontFragment = true;

                string data = "";
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                int obTimeout = 120;
                // DnsSafeHost gives the host part of the URI, with brackets removed from an IPv6
                // literal, and the host is resolved if it is a name. The empty payload and
                // DontFragment are sent with a 120 ms timeout.
                PingReply reply = objPingSender.Send(http.DnsSafeHost, obTimeout, bytes, objPinOptions);
                string strInfo = reply.Status.ToString();
                // Comparing the status name to "Success" has the same effect as comparing
                // reply.Status with IPStatus.Success.
                if (strInfo.Equals("Success"))//返回消息
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An invalid URI, a name-resolution failure or a ping error all land here and
                // report the host as unreachable.
                return false;
            }


        }


        #region 设置软件前台显示

        public static void SetForegroundWindow()
        {
            // If the process has no visible main window, MainWindowHandle is IntPtr.Zero. The
            // returned bool is discarded, so a failed call goes unnoticed.
            SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
        }

        /// <summary>
        /// cmdShow is passed unchanged to the ShowWindow overload above, together with the current
        /// process's main window handle.
        /// </summary>
        public static void ShowWindowAsync(int cmdShow = 1)
        {
            ShowWindowAsync(Process.GetCurrentProcess().MainWindowHandle, cmdShow);
        }

        /// <summary>
        /// 获取软件当前运行的一个实例
        /// </summary>
        /// <returns></returns>
        public static Process GetCurrentRunningInstance(Process currentProcess)
        {
            Process curProcess = currentProcess;
            // Candidates share the process name; the loop below narrows them to other processes
            // that run the same executable path.
            Process[] arrProcesses = Process.GetProcessesByName(curProcess.ProcessName);
            try
            {
                foreach (Process p in arrProcesses)
                {
                    if (p.Id != curProcess.Id)
                    {
                        // Reading MainModule can throw for a process the caller is not allowed to
                        // inspect. Such an exception ends the whole search, even if a later
                        // process would match.
                        if (p.MainModule.FileName == curProcess.MainModule.FileName)
                        {
                            return p;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged, and control then falls through to return null as if no
                // other instance existed.
                LogHelper.WriteLog("软件开启过程出现异常：" + ex.Message);
            }

            return null;
        }

        #endregion


        #region 硬件信息、端口号获取

        #region 硬件信息
        /// <summary>
        /// Each member name is used verbatim as a WMI class name in the query built by
        /// GetHarewareInfo, so the names must match WMI class names exactly.
        /// </summary>
        public enum HardwareEnum
        {
            // 硬件
            Win32_Processor, // CPU 处理器
            Win32_PhysicalMemory, // 物理内存条
            Win32_Keyboard, // 键盘
            Win32_PointingDevice, // 点输设备，包括鼠标。
            Win32_FloppyDrive, // 软盘驱动器
            Win32_DiskDrive, // 硬盘驱动器
            Win32_CDROMDrive, // 光盘驱动器
            Win32_BaseBoard, // 主板
            Win32_BIOS, // BIOS 芯片
            Win32_ParallelPort, // 并口
            Win32_SerialPort, // 串口
            Win32_SerialPortConfiguration, // 串口配置
            Win32_SoundDevice, // 多媒体设置，一般指声卡。
            Win32_SystemSlot, // 主板插槽 (ISA & PCI & AGP)
            Win32_USBController, // USB 控制器
            Win32_NetworkAdapter, // 网络适配器
            Win32_NetworkAdapterConfiguration, // 网络适配器设置
            Win32_Printer, // 打印机
            Win32_PrinterConfiguration, // 打印机设置
            Win32_PrintJob, // 打印机任务
            Win32_TCPIPPrinterPort, // 打印机端口
            Win32_POTSModem, // MODEM
            Win32_POTSModemToSerialPort, // MODEM 端口
            Win32_DesktopMonitor, // 显示器
            Win32_DisplayConfiguration, // 显卡
            Win32_DisplayControllerConfiguration, // 显卡设置
            Win32_VideoController, // 显卡细节。
            Win32_VideoSettings, // 显卡支持的显示模式。
            // Shell
            Win32_TimeZone, // 时区
            Win32_SystemDriver, // 驱动程序
            Win32_DiskPartition, // 磁盘分区
            Win32_LogicalDisk, // 逻辑磁盘
            Win32_LogicalDiskToPartition, // 逻辑磁盘所在分区及始末位置。
            Win32_LogicalMemoryConfiguration, // 逻辑内存配置
            Win32_PageFile, // 系统页文件信息
            Win32_PageFileSetting, // 页文件设置
            Win32_BootConfiguration, // 系统启动配置
            Win32_ComputerSystem, // 计算机信息简要
            Win32_OperatingSystem, // 操作系统信息
            Win32_StartupCommand, // 系统自动启动程序
            Win32_Service, // 系统安装的服务
            Win32_Group, // 系统管理组
            Win32_GroupUser, // 系统组帐号
            Win32_UserAccount, // 用户帐号
            Win32_Process, // 系统进程
            Win32_Thread, // 系统线程
            Win32_Share, // 共享
            Win32_NetworkClient, // 已安装的网络客户端
            Win32_NetworkProtocol, // 已安装的网络协议
            Win32_PnPEntity //all device
        }

        public List<string> GetHarewareInfo(HardwareEnum hardType, string propKey)
        {
            List<string> strs = new List<string>();
            try
            {
                // Converting the enum to a string gives its member name, so Win32_Processor
                // produces "select * from Win32_Processor".
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from " + hardType))
                {
                    var hardInfos = searcher.Get();
                    foreach (var hardInfo in hardInfos)
                        if (hardInfo.Properties[propKey].Value != null)
                            strs.Add(hardInfo.Properties[propKey].Value.ToString());
                }
            }
            catch { }
            // On any failure the list holds only the values collected before it, which may be
            // none.
            return strs;
        }
        #endregion 硬件信息

        #region COM端口
        public List<string> GetComList()
        {
            List<string> strs = new List<string>();
            // Each value under this key holds one serial port name, such as "COM1". If the key is
            // absent, an empty list is returned.
            RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("Hardware\\DeviceMap\\SerialComm");
            if (keyCom != null)
            {
                string[] sSubKeys = keyCom.GetValueNames();
                foreach (string sName in sSubKeys)
                {
                    // The cast assumes each value is stored as a string.
                    string sValue = (string)keyCom.GetValue(sName);
                    strs.Add(sValue);
                }
            }
            return strs;
        }
        #endregion COM端口
        #endregion
    }
}
