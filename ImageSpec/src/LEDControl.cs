/*
 * Controls serial-attached instruments through fixed-length request and reply frames: 38-byte
 * frames for the LED and motor commands and 60-byte frames for everything else, each ending with
 * 0xFF and a one-byte additive checksum built by SumFromTo. ConnectMotor must run first. It lists
 * matching COM ports, probes each one with ReadInfo into Area, and uses the reply's type to give
 * the port to serialPort, imageSpecSerialPort or both, following the device type and use type in
 * GlobalData.defaultSetting. Every later command writes a frame, waits in a ReadData variant for a
 * reply of full length, and accepts it when its leading bytes echo the request and, for the
 * commands on imageSpecSerialPort, a status byte is zero. Multi-packet transfers cut a marshalled
 * struct into numbered chunks and finish with a 0xFF terminator packet. The single-frame commands
 * and the device-info reads run under the static olock, so isNotLocked can tell whether one is in
 * progress.
 */
using ImageSpec.Tools;
using ImageSpec.UserControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LorvaTix.Models.Structs;

namespace ImageSpec
{
    /// <summary>
    /// One instance holds the open ports, the last probe replies and the last device record as
    /// public fields, and callers read these directly after ConnectMotor.
    /// </summary>
    public class LEDControl
    {
        /// <summary>
        /// Used by IsConnected, ReadData, the LED and motor commands, the device-info transfers and
        /// the coefficient transfers. In the ImageSpec use type it can refer to the same SerialPort
        /// object as imageSpecSerialPort.
        /// </summary>
        public SerialPort serialPort;
        /// <summary>
        /// Used by ReadDataImageSpec and by the focus, aperture, lens and laser commands.
        /// </summary>
        public SerialPort imageSpecSerialPort;
        /// <summary>
        /// Copy of Area taken from the port whose probe reply had type 1.
        /// </summary>
        public AREA_STRUCT ImageSpecArea;
        /// <summary>
        /// Result of the latest probe. It is overwritten for every probed port, so after a
        /// multi-port loop it holds the last port's reply, not the winning one.
        /// </summary>
        public AREA_STRUCT Area;
        /// <summary>
        /// Filled by GetDeviceInfo, which resets it to default before anything else, and sent as-is
        /// by SetDeviceInfo.
        /// </summary>
        public DEVICEINFO deviceInfo;
        /// <summary>
        /// A single stopwatch shared by all three read helpers. Each read restarts it.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Static, so it is shared by every instance. The single-frame commands and the device-info
        /// reads take it, while SetDeviceInfo, DownData2Device and the ReadInfo variants do not.
        /// </summary>
        private static object olock = new object();

        /// <summary>
        /// 判断搜索是否已经完成，是否可以发送下一个命令了
        /// </summary>
        /// <returns>true可以发送，false无法发送</returns>
        public bool isNotLocked()
        {
            // TryEnter with no timeout returns at once instead of waiting. The lock is released
            // again straight away, so the check never holds it. Because Monitor is reentrant, a
            // thread already inside lock(olock) also gets true here.
            if (Monitor.TryEnter(olock))
            {
                Monitor.Exit(olock);
                return true;
            }
            // Another thread is in the middle of a locked exchange.
            return false;
        }

        /// <summary>
        /// Checks serialPort alone. A field still pointing at a closed port reads as not connected
        /// because IsOpen is false.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (serialPort == null) return false;
                else return serialPort.IsOpen;
            }
        }

        /// <summary>
        /// Same test for imageSpecSerialPort. Among the commands here, only AutoFocus uses it as
        /// its guard.
        /// </summary>
        public bool IsConnectImageSpec
        {
            get
            {
                if (imageSpecSerialPort == null) return false;
                else return imageSpecSerialPort.IsOpen;
            }
        }

        /// <summary>
        /// Re-read from GlobalData on every access, so a changed setting applies at the next
        /// connect.
        /// </summary>
        private DefaultSetting defaultSetting => GlobalData.defaultSetting;

        /// <summary>
        /// Returns string.Empty on success or a user-facing message otherwise. Several branches
        /// also return string.Empty without having opened any port.
        /// </summary>
        public string ConnectMotor()
        {
            try
            {
                // The port list comes from GetHardName filtered by a fixed device description. Its
                // count chooses the zero, one or many branch below.
                var portNames = GetHardName.GetSerialPorts("STMicroelectronics Virtual COM Port");

				string msg;
				// The two rule sets differ mainly for deviceType 0 and FS5X. With LED control
				// enabled, one port is probed and must answer type 2. With it disabled, nothing is
				// opened.
				if (defaultSetting.ledControl)
                    msg = EnableLedControl(portNames);
                else
                    msg = DisableLedControl(portNames);

                return msg;
            }
            catch (Exception ex)
            {
                // 异常处理
                if (serialPort != null)
                {
                    // Only serialPort is cleaned up here. imageSpecSerialPort keeps whatever it
                    // held when the exception was thrown.
                    serialPort.Close();
                    serialPort.Dispose();
                    serialPort = null;
                }

                return ex.Message;
            }
        }

        /// <summary>
        /// Chooses the roles of the found ports from deviceType and deviceUseType. Errors are
        /// returned as localized text, and combinations not listed fall through to string.Empty.
        /// </summary>
        private string EnableLedControl(List<string> portNames)
        {
			if (portNames == null || portNames.Count == 0)
            {
				// deviceType is compared both as the integer 0 and as FS5X, so the two are handled
				// the same way.
				if ((int)defaultSetting.deviceType == 0 || defaultSetting.deviceType == EnumDeviceType.FS5X)
                {
                    return ExFun.ToLanguage("key_light_source_disconnect_tip");
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                }
            }
            else if (portNames.Count == 1)
            {
				// Both current ports are closed first, so a port name they hold can be opened
				// again by the new SerialPort.
				DisconnectMotor();
                // These settings are shared by every probe in this file: 9600 baud, 8 data bits,
                // 200 ms read and write timeouts.
                serialPort = new SerialPort
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    ReadBufferSize = 240,
                    ReadTimeout = 200,
                    WriteTimeout = 200,
                    PortName = portNames[0]
                };

				// Open throws if the port is missing or busy. The exception ends up in
				// ConnectMotor's catch.
				serialPort.Open();
				Area = default(AREA_STRUCT);
                // Only bytes 0–3 of this buffer reach the device. ReadInfo clears everything from
                // flagIndex 4 onward before each packet, then writes the packet number at 4, 0xFF
                // at 58 and the checksum at 59.
                byte[] sendbuf = new byte[]
                {
                    0x12,
                    0x03,
                    0x01,
                    0x00,
                    0x00,
					Area.type,
					0x00,
                    0xFF,
                    0x00
                };
				// Probe reply layout: the packet number goes at byte 4, the reply must echo bytes
				// 0–3, and 50 payload bytes are taken from byte 7 onward until the size of
				// AREA_STRUCT is covered.
				ReadInfo(serialPort, sendbuf, 4, 7, 50, out Area);

				if ((int)defaultSetting.deviceType == 0 || defaultSetting.deviceType == EnumDeviceType.FS5X)
                {
					// The string GetDeviceInfo returns is discarded. A failed read leaves
					// deviceInfo at default while the connect still returns string.Empty.
					if (Area.type == 2) GetDeviceInfo();
                    else
                    {
                        return ExFun.ToLanguage("key_light_source_disconnect_tip");
                    }
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
					// In use type 0 a single port is refused. A type 1 or type 2 reply returns a
					// message, but the port stays open in serialPort. Any other type returns
					// string.Empty.
					if ((int)GlobalData.defaultSetting.deviceUseType == 0)
                    {
                        if (Area.type == 1)
                        {
                            return ExFun.ToLanguage("key_light_source_disconnect_tip");
                        }
                        if (Area.type == 2)
                        {
                            return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                        }
                    }
                    else if (GlobalData.defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        if (Area.type == 1)
                        {
                            // Both fields now hold the same SerialPort object, so IsConnected and
                            // IsConnectImageSpec both report true, and DisconnectMotor() closes it
                            // through both fields.
                            imageSpecSerialPort = serialPort;
                            ImageSpecArea = Area;
                            GetDeviceInfo();
                        }
                        else
                        {
                            return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                        }
                    }
                }
            }
            else
            {
                // More than one matching port was found.
                if ((int)defaultSetting.deviceType == 0 || defaultSetting.deviceType == EnumDeviceType.FS5X)
                {
                    return ExFun.ToLanguage("key_light_source_connect_fail_multiple_devices_exist");
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
					if ((int)defaultSetting.deviceUseType == 0)
                    {
                        // msg changes only when a type-2 port is read. If several ports answer
                        // type 2, only the last one's GetDeviceInfo result survives.
                        string msg = string.Empty;
                        for (int i = 0; i < portNames.Count; i++)
                        {
                            // Any port already held under this name is closed first, so
                            // serialPortTemp can open it.
                            if (serialPort != null && serialPort.PortName == portNames[i])
                                DisconnectMotor(serialPort);
                            if (imageSpecSerialPort != null && imageSpecSerialPort.PortName == portNames[i])
                                DisconnectMotor(imageSpecSerialPort);

							SerialPort serialPortTemp = new SerialPort
                            {
                                BaudRate = 9600,
                                DataBits = 8,
                                ReadBufferSize = 240,
                                ReadTimeout = 200,
                                WriteTimeout = 200,
                                PortName = portNames[i]
                            };

                            if (serialPortTemp.IsOpen)
                                serialPortTemp.Close();
                            serialPortTemp.Open();
                            Area = default(AREA_STRUCT);
                            byte[] sendbufs = new byte[]
                            {
                                0x12,
                                0x03,
                                0x01,
                                0x00,
                                0x00,
								Area.type,
								0x00,
                                0xFF,
                                0x00
                            };

							// The reply type decides the role of each port. A port that answers
							// neither 1 nor 2, or that a later port of its type replaces, is closed.
							ReadInfo(serialPortTemp, sendbufs, 4, 7, 50, out Area);

							if (Area.type == 1)
                            {
								ImageSpecArea = Area;
                                // The previous type-1 port is closed before it is replaced. The
                                // field is reassigned on the next line because
                                // DisconnectMotor(SerialPort) nulls only its own parameter.
                                DisconnectMotor(imageSpecSerialPort);
                                imageSpecSerialPort = serialPortTemp;
                            }
                            if (Area.type == 2)
                            {
                                DisconnectMotor(serialPort);
								serialPort = serialPortTemp;
                                // GetDeviceInfo talks over serialPort, which is this port from now
                                // on.
                                msg = GetDeviceInfo();
							}
                            if (Area.type != 1 && Area.type != 2)
                                DisconnectMotor(serialPortTemp);
                        }

                        return msg;
                    }
                    else if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        // In the ImageSpec use type several ports are refused here, whereas
                        // DisableLedControl probes them all.
                        return ExFun.ToLanguage("key_light_source_connect_fail_multiple_devices_exist");
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same branch structure as EnableLedControl. The differences: with no ports only FS2X and
        /// FS5XImaging report an error; one port with deviceType 0 or FS5X opens nothing; and the
        /// multi-port ImageSpec case probes every port.
        /// </summary>
        private string DisableLedControl(List<string> portNames)
        {
			if (portNames == null || portNames.Count == 0)
            {
                if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                }
            }
            else if (portNames.Count == 1)
            {
                // Nothing is opened and string.Empty is returned.
                if ((int)defaultSetting.deviceType == 0 || defaultSetting.deviceType == EnumDeviceType.FS5X) { }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    DisconnectMotor();
                    serialPort = new SerialPort
                    {
                        BaudRate = 9600,
                        DataBits = 8,
                        ReadBufferSize = 240,
                        ReadTimeout = 200,
                        WriteTimeout = 200,
                        PortName = portNames[0]
                    };
                    serialPort.Open();
                    Area = default(AREA_STRUCT);
                    // This buffer is ten bytes long, but as in the other probes ReadInfo
                    // overwrites everything from byte 4 onward, so the frame sent is the same.
                    byte[] sendbuf = new byte[]
                    {
                        0x12,
                        0x03,
                        0x01,
                        0x00,
                        0x00,
                        0x00,
						Area.type,
						0x00,
                        0xff,
						0x00
                    };

					ReadInfo(serialPort, sendbuf, 4, 7, 50, out Area);

					// In use type 0, a type-1 reply reads device info over serialPort and leaves
					// imageSpecSerialPort unset. A reply other than 1 or 2 returns string.Empty.
					if ((int)defaultSetting.deviceUseType == 0)
                    {
                        if (Area.type == 1) GetDeviceInfo(); // 连接的是点测/成像型号
                        else if (Area.type == 2)
                        {
                            return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                        }
                    }
                    else if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        if (Area.type == 1)
                        {
							imageSpecSerialPort = serialPort;
							ImageSpecArea = Area;
                            GetDeviceInfo();
                        }
                        else
                        {
							return $"{ExFun.ToLanguage("key_imaging_spectrometer_connect_fail")}: 2";
                        }
                    }
                }
            }
            else
            {
                if ((int)defaultSetting.deviceType == 0 || defaultSetting.deviceType == EnumDeviceType.FS5X)
                {
                    return ExFun.ToLanguage("key_light_source_connect_fail_multiple_devices_exist");
                }
                else if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                {
                    if ((int)defaultSetting.deviceUseType == 0)
                    {
                        string msg = string.Empty;
                        for (int i = 0; i < portNames.Count; i++)
                        {
                            if (serialPort != null && serialPort.PortName == portNames[i])
                                DisconnectMotor(serialPort);
                            if (imageSpecSerialPort != null && imageSpecSerialPort.PortName == portNames[i])
                                DisconnectMotor(imageSpecSerialPort);

							SerialPort serialPortTemp = new SerialPort
                            {
                                BaudRate = 9600,
                                DataBits = 8,
                                ReadBufferSize = 240,
                                ReadTimeout = 200,
                                WriteTimeout = 200,
                                PortName = portNames[i]
                            };
                            if (serialPortTemp.IsOpen)
                                serialPortTemp.Close();
                            serialPortTemp.Open();
                            Area = default(AREA_STRUCT);
                            byte[] sendbufs = new byte[]
                            {
                                0x12,
                                0x03,
                                0x01,
                                0x00,
                                0x00,
                                0x00,
								Area.type,
								0x00,
								0xff,
								0x00
                            };

							ReadInfo(serialPortTemp, sendbufs, 4, 7, 50, out Area);

							if (Area.type == 1)
                            {
								ImageSpecArea = Area;
                                DisconnectMotor(imageSpecSerialPort);
                                imageSpecSerialPort = serialPortTemp;
                            }
                            if (Area.type == 2)
                            {
                                DisconnectMotor(serialPort);
								serialPort = serialPortTemp;
								msg = GetDeviceInfo();
							}
                            if (Area.type != 1 && Area.type != 2)
                                DisconnectMotor(serialPortTemp);
                        }
                        // 知道光源仪器连接的是哪个端口的设备
                        if (ImageSpecArea.StartX == null)
                        {
							// Reached when ImageSpecArea.StartX is still null after the loop.
							// ImageSpecArea is written only on a type-1 reply, so a value left
							// from an earlier connect also passes this test.
							msg = ExFun.ToLanguage("key_light_source_connect_fail_multiple_devices_exist");
                        }

                        return msg;
                    }
                    else if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                    {
                        // Every port is probed, and the last one that answers type 1 becomes
                        // serialPort and, as with one port, imageSpecSerialPort. Every other port
                        // probed is closed.
                        string msg = string.Empty;
                        // Both fields are cleared before the loop, so serialPort being null
                        // afterwards means no port answered type 1.
                        DisconnectMotor();
                        for (int i = 0; i < portNames.Count; i++)
                        {
                            SerialPort serialPortTemp = new SerialPort
                            {
                                BaudRate = 9600,
                                DataBits = 8,
                                ReadBufferSize = 240,
                                ReadTimeout = 200,
                                WriteTimeout = 200,
                                PortName = portNames[i]
                            };
                            serialPortTemp.Open();
                            Area = default(AREA_STRUCT);
                            byte[] sendbufs = new byte[]
                            {
                                0x12,
                                0x03,
                                0x01,
                                0x00,
                                0x00,
								Area.type,
								0x00,
                                0xFF,
                                0x00
                            };

							ReadInfo(serialPortTemp, sendbufs, 4, 7, 50, out Area);

							if (Area.type == 1)
                            {
                                // The earlier type-1 port is closed before this one takes both
                                // fields. That port was also in imageSpecSerialPort, so no open
                                // port is left behind.
                                DisconnectMotor(serialPort);
                                serialPort = serialPortTemp;
                                imageSpecSerialPort = serialPortTemp;
                                ImageSpecArea = Area;
                                msg = GetDeviceInfo();
                            }
                            else
                            {
                                // Ports that do not answer type 1 are closed at once.
                                DisconnectMotor(serialPortTemp);
                            }
                        }
                        // 知道光源仪器连接的是哪个端口的设备
                        if (serialPort == null)
                        {
							// Overwrites any message GetDeviceInfo produced.
							msg = ExFun.ToLanguage("key_light_source_connect_fail_multiple_devices_exist");
                        }

						return msg;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Closes, disposes and nulls both fields. An error is shown in a message box and not
        /// passed on, so the caller cannot tell that it failed.
        /// </summary>
        public void DisconnectMotor()
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                    serialPort = null;
                }
                if (imageSpecSerialPort != null)
                {
                    imageSpecSerialPort.Close();
                    imageSpecSerialPort.Dispose();
                    imageSpecSerialPort = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes and disposes the given port only. Assigning null changes just the parameter, so
        /// the caller's field still refers to the disposed port, and IsConnected then reports
        /// false.
        /// </summary>
        public void DisconnectMotor(SerialPort serialPort)
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                    serialPort = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        ///对datasrc数组从左边开始从小到大累加求和   
        public static void SumFromTo(ref byte dir, byte[] src, int left, int right)
        {
            // The target is reset to 0 first, so a stale value in the checksum slot does not
            // count. The sum wraps modulo 256: for example, 0x01 + 0x04 + 0x01 + 0xFF = 261, which
            // is stored as 5.
            dir = 0; //自己加0字节
            // right is exclusive. Callers pass the checksum's own index (37 or 59), so the sum
            // covers every byte before it, including the 0xFF marker.
            for (int i = left; i < right; i++)
            {
                dir = (byte)(dir + src[i]);
            }
        }

        /// <summary>
        /// Polls serialPort until at least n bytes are queued, then reads n of them. On timeout it
        /// returns 0 and leaves buffer null. Callers treat any count other than n as failure.
        /// </summary>
        public int ReadData(int n, int timeout, out byte[] buffer)
        {
            buffer = null;

            int loop = 0;

            stopwatch.Restart();
            // The timeout is checked only after each sleep of at least 1 ms, so the real wait can
            // run slightly past the limit.
            while (serialPort.BytesToRead < n)
            {
                // A simple delay so we don't hog the CPU
                Thread.Sleep(1);
                loop++;

                if (stopwatch.ElapsedMilliseconds >= timeout)
                {
                    stopwatch.Stop();
                    return 0;
                }
            }
            stopwatch.Stop();

            buffer = new byte[n];
            return serialPort.Read(buffer, 0, n);
        }

        /// <summary>
        /// Same polling read as ReadData, but on imageSpecSerialPort. It needs that field to be
        /// non-null.
        /// </summary>
        public int ReadDataImageSpec(int n, int timeout, out byte[] buffer)
        {
            buffer = null;

            int loop = 0;

		    stopwatch.Restart();
			while (imageSpecSerialPort.BytesToRead < n)
            {
                // A simple delay so we don't hog the CPU
                Thread.Sleep(1);
                loop++;

                if (stopwatch.ElapsedMilliseconds >= timeout)
                {
                    stopwatch.Stop();
                    return 0;
                }
            }
            stopwatch.Stop();

            buffer = new byte[n];
            return imageSpecSerialPort.Read(buffer, 0, n);
        }

        /// <summary>
        /// Works on the port passed in, so probing and GetDevicesInfo can read from a port that is
        /// not yet stored in a field.
        /// </summary>
        public int ReadData(SerialPort serialPort, int n, int timeout, out byte[] buffer)
        {
            buffer = null;

            int loop = 0;

            stopwatch.Restart();
			while (serialPort.BytesToRead < n)
            {
                // A simple delay so we don't hog the CPU
                Thread.Sleep(1);
                loop++;

                if (stopwatch.ElapsedMilliseconds >= timeout)
                {
                    stopwatch.Stop();
                    return 0;
                }
            }
            stopwatch.Stop();

            buffer = new byte[n];
            return serialPort.Read(buffer, 0, n);
        }

        /// <summary>
        /// Builds a 38-byte frame: header bytes 0–1, flag at byte 2, 0xFF at byte 36 and the
        /// checksum at byte 37. With flag 1 the checksum is 1 + 4 + 1 + 255 = 261, which wraps to
        /// 5.
        /// </summary>
        public bool OpenMotor(byte flag)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[38];
                sendbuf[0] = 0x01;
                sendbuf[1] = 0x04;
                sendbuf[2] = flag;
                sendbuf[36] = 0xFF;
                sendbuf[37] = 0x00;
                SumFromTo(ref sendbuf[37], sendbuf, 0, 37);

                byte[] buffer;
                // The input and output buffers are cleared before writing, so the 38 bytes read
                // next belong to this request and not to an earlier reply.
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 38);
                    // At 9600 baud with 8N1 framing a byte takes 10 bit times, so the 38-byte
                    // reply needs about 40 ms on the wire. The 1000 ms limit leaves room for the
                    // device to act.
                    if (ReadData(38, 1000, out buffer) != 38) return false;
                }

                // Only the two header bytes of the reply are compared.
                if (buffer[0] == 0x01 && buffer[1] == 0x04)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same frame as OpenMotor with second byte 0x05, and the reply must echo 0x01 0x05.
        /// </summary>
        public bool CloseMotor(byte flag)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[38];
                sendbuf[0] = 0x01;
                sendbuf[1] = 0x05;
                sendbuf[2] = flag;
                sendbuf[36] = 0xFF;
                sendbuf[37] = 0x00;
                SumFromTo(ref sendbuf[37], sendbuf, 0, 37);

                byte[] buffer;
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 38);
                    if (ReadData(38, 1000, out buffer) != 38) return false;
                }

                if (buffer[0] == 0x01 && buffer[1] == 0x05)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// flog is cast to byte, so only its low 8 bits are sent (256 becomes 0). The reply is
        /// awaited for 500 ms.
        /// </summary>
        public bool OpenLed(int flog)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[38];
                sendbuf[0] = 0x01;
                sendbuf[1] = 0x02;

                sendbuf[2] = (byte)flog;
                sendbuf[36] = 0xFF;
                sendbuf[37] = 0x00;
                SumFromTo(ref sendbuf[37], sendbuf, 0, 37);

                byte[] buffer;
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 38);
                    if (ReadData(38, 500, out buffer) != 38) return false;
                }

                if (buffer[0] == 0x01 && buffer[1] == 0x02)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The 50 ms reply limit is close to the roughly 40 ms that 38 bytes take at 9600 baud, so
        /// a slow reply returns false.
        /// </summary>
        public bool CloseLed( int flog)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[38];
                sendbuf[0] = 0x01;
                sendbuf[1] = 0x03;

                sendbuf[2] = (byte)flog;
                sendbuf[36] = 0xFF;
                sendbuf[37] = 0x00;
                SumFromTo(ref sendbuf[37], sendbuf, 0, 37);

                byte[] buffer;
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 38);
                    if (ReadData(38, 50, out buffer) != 38) return false;
                }

                if (buffer[0] == 0x01 && buffer[1] == 0x03)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns string.Empty on success, a localized message on a bad or missing reply, or the
        /// exception text.
        /// </summary>
        public string InnerWhite(byte flag)
        {

            // When disconnected the method returns a fixed literal and not the localized key used
            // below.
            if (!IsConnected) return "移动拨片失败";
            try
            {

                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0xBB;
                sendbuf[1] = 0x21;
                sendbuf[2] = 0x00;
                sendbuf[3] = flag;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 1000, out buffer) != 60) return ExFun.ToLanguage("key_paddle movement failed");
                }

                if (buffer[0] == 0xBB && buffer[1] == 0x21)
                {
                    return string.Empty;
                }
                else
                {
                    return ExFun.ToLanguage("key_paddle movement failed");
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// A 60-byte request with only its header set. position stays 0 unless the reply passes
        /// every check.
        /// </summary>
        public bool LaserPosition(out float position)
        {
            position = 0;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0xBB;
                sendbuf[1] = 0x30;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 500, out buffer) != 60) return false;
                }

                // Besides the echoed header, byte 3 of the reply must be 0x01 before bytes 4–7 are
                // read.
                if (buffer[0] == 0xBB && buffer[1] == 0x30 && buffer[3] == 0x01)
                {
                    // BitConverter uses the machine's byte order, which is little-endian on
                    // Windows.
                    float pos = BitConverter.ToSingle(buffer, 4);
                    // Quadratic mapping of the raw float. For example, raw 1000 gives 0.26 − 45.94
                    // + 116.70 ≈ 71.02, and raw 0 gives 116.698.
                    position = (float)(2.60E-007 * pos * pos - 0.45942820E-001 * pos + 116.69820659);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the first Marshal.SizeOf(type) bytes into unmanaged memory and marshals them into
        /// a new object. Extra input bytes are ignored, and input shorter than the struct returns
        /// null.
        /// </summary>
        public static object BytesToStuct(byte[] bytes, Type type)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(type);
                                            //byte数组长度小于结构体的大小
            if (size > bytes.Length)
            {
                //返回空
                return null;
            }
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);
            //将内存空间转换为目标结构体
            object obj = Marshal.PtrToStructure(structPtr, type);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回结构体
            return obj;
        }


        /// <summary>
        /// Marshals the struct into unmanaged memory and copies exactly Marshal.SizeOf bytes back
        /// out. Passing false means no existing contents are freed before the write.
        /// </summary>
        public static byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            //将结构体拷到分配好的内存空间
            Marshal.StructureToPtr(structObj, structPtr, false);
            //从内存空间拷到byte数组
            Marshal.Copy(structPtr, bytes, 0, size);
            //释放内存空间
            Marshal.FreeHGlobal(structPtr);
            //返回byte数组
            return bytes;
        }

        /// <summary>
        /// deviceInfo is reset before the connection check, so every failure path leaves it at
        /// default.
        /// </summary>
        public string GetDeviceInfo()
        {
            deviceInfo = default(DEVICEINFO);
            if (!IsConnected) return "读取仪器信息失败";
            try
            {
                byte num = 0;
                const int size = 50;
                byte[] buffer = new byte[256];
                // One request per 50-byte chunk, with the chunk number at byte 2. A 120-byte
                // DEVICEINFO, for example, takes chunks 0, 1 and 2, and 150 bytes are copied.
                while (num * size < Marshal.SizeOf(default(DEVICEINFO)))
                {
                    byte[] sendbuf = new byte[60];
                    sendbuf[0] = 0xBB;
                    sendbuf[1] = 0x12;
                    sendbuf[2] = num;
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer2;
                    lock (olock)
                    {
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                        serialPort.Write(sendbuf, 0, 60);
                        // Each chunk needs a full reply with the header echoed. Any failure
                        // returns at once and discards the chunks already read.
                        if (ReadData(60, 500, out buffer2) != 60 || buffer2[0] != 0xBB || buffer2[1] != 0x12) return "读取仪器信息失败";
                    }

                    // The reply's payload starts at byte 5. Chunk num lands at offset num × 50 in
                    // the 256-byte staging buffer.
                    Array.Copy(buffer2, 5, buffer, num * size, 50);

                    num++;
                }

                // Only the first Marshal.SizeOf(DEVICEINFO) bytes are used, so whatever the last
                // chunk carries beyond the struct is dropped.
                deviceInfo = (DEVICEINFO)BytesToStuct(buffer, typeof(DEVICEINFO));

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Same chunked read as GetDeviceInfo, but on a given port. It throws on failure instead of
        /// returning a message and leaves the deviceInfo field untouched.
        /// </summary>
        public DEVICEINFO GetDevicesInfo(SerialPort serialPort)
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                byte num = 0;
                const int size = 50;
                byte[] buffer = new byte[256];
                while (num * size < Marshal.SizeOf(default(DEVICEINFO)))
                {
                    byte[] sendbuf = new byte[60];
                    sendbuf[0] = 0xBB;
                    sendbuf[1] = 0x12;
                    sendbuf[2] = num;
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer2;
                    lock (olock)
                    {
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                        serialPort.Write(sendbuf, 0, 60);
                        if (ReadData(serialPort, 60, 500, out buffer2) != 60 || buffer2[0] != 0xBB || buffer2[1] != 0x12) throw new Exception(serialPort.PortName + " 读取仪器信息失败");
                    }

                    Array.Copy(buffer2, 5, buffer, num * size, 50);

                    num++;
                }

                return (DEVICEINFO)BytesToStuct(buffer, typeof(DEVICEINFO));
            }
            else
            {
                throw new Exception(serialPort.PortName + " 读取仪器信息失败");
            }
        }

        /// <summary>
        /// Sends the deviceInfo field in 50-byte chunks from byte 5 onward, with the chunk number
        /// at byte 2. It returns string.Empty after the last chunk is acknowledged.
        /// </summary>
        public string SetDeviceInfo()
        {
            if (!IsConnected) return "设置仪器信息失败";
            try
            {
                byte num = 0;
                const int size = 50;
                byte[] sendData = StructToBytes(deviceInfo);

                while (num * size < Marshal.SizeOf(deviceInfo))
                {
                    byte[] sendbuf = new byte[60];
                    sendbuf[0] = 0xAA;
                    sendbuf[1] = 0x09;
                    sendbuf[2] = num;

                    // The last chunk carries only the remainder. For a 120-byte struct, chunks 0
                    // and 1 send 50 bytes and chunk 2 sends 120 − 100 = 20, leaving the rest of
                    // its payload zero.
                    if ((num + 1) * size > sendData.Length)
                    {
                        int lastSize = sendData.Length - size * num;
                        Array.Copy(sendData, num * size, sendbuf, 5, lastSize);
                    }
                    else
                    {
                        Array.Copy(sendData, num * size, sendbuf, 5, 50);
                    }
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer;
                    // These exchanges do not take olock, so isNotLocked reports true during them.
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    // Only the two header bytes of each acknowledgement are compared.
                    if (ReadData(60, 500, out buffer) != 60 || buffer[0] != 0xAA || buffer[1] != 0x09) return "设置仪器信息失败";

                    num++;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 焦距控制
        /// </summary>
        public bool FocusControl(Int16 value, bool isAdd)
        {
            // The guard checks serialPort, while the exchange itself goes over
            // imageSpecSerialPort.
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x04;
                sendbuf[3] = 0x02;
                // Byte 4 picks the direction: 0x02 when isAdd is true, otherwise 0x03.
                sendbuf[4] = isAdd ? (byte)0x02 : (byte)0x03;
                // value is sent little-endian in bytes 5–6. For example, 300 = 0x012C is sent as
                // 0x2C then 0x01, and −1 is sent as 0xFF 0xFF.
                sendbuf[5] = (byte)(value & 0x00FF);
                sendbuf[6] = (byte)((value & 0xFF00) >> 8);
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                // The reply must echo bytes 0–4.
                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                // Byte 6 of the reply is a status byte, and only 0 counts as success.
                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 焦距定位
        /// </summary>
        public bool FocusPosition(out int position)
        {
            // Same header as FocusControl with byte 3 set to 0x01. Only bytes 0–3 must be echoed.
            position = 0;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x04;
                sendbuf[3] = 0x01;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                // The position is stored before the status is checked, so it is set even when
                // false is returned.
                position = BitConverter.ToInt16(buffer, 7);
                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 清除电机位置
        /// </summary>
        public bool ClearPosition()
        {
            // Under the 0x12 0x00 0x04 header, byte 3 tells the commands apart: 0 here, 1 in
            // FocusPosition, 2 in FocusControl and FocusMaxMin, 3 in ResetLens.
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x04;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 焦距归限位
        /// </summary>
        public bool FocusMaxMin(bool isMax)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x04;
                sendbuf[3] = 0x02;
                // With byte 3 = 0x02, byte 4 = 0x01 or 0x00 sets the direction. FocusControl uses
                // 0x02 and 0x03 in the same byte, and the 5-byte echo check covers it.
                sendbuf[4] = isMax ? (byte)0x01 : (byte)0x00;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 光圈操作
        /// </summary>
        /// <param name="value">光圈值</param>
        public bool ApertureControl(int value)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x03;
                sendbuf[3] = 0x01;
                // value is cast to byte, so only its low 8 bits are sent. For example, 300 is sent
                // as 44.
                sendbuf[4] = (byte)value;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same header as ApertureControl with byte 3 left zero, and the same 5-byte echo and
        /// status checks.
        /// </summary>
        public bool ApertureOpen()
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x03;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///镜头信息
        /// </summary>
        public bool LensInfo(out byte[] data)
        {
            // The request has only its first byte set. data is filled from reply bytes 7–13 once
            // the echo passes.
            data = null;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                data = new byte[7];
                // data is copied before the status is checked, so it is non-null even when false
                // is returned.
                Array.Copy(buffer, 7, data, 0, 7);

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///电机焦距信息
        /// </summary>
        public bool FocalLength(out byte[] data)
        {
            // Returns two bytes from reply offset 7. As in LensInfo, they are set even when the
            // status byte is non-zero.
            data = null;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x01;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                data = new byte[2];
                Array.Copy(buffer, 7, data, 0, 2);

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Echo check on bytes 0–3 only. The reply is awaited for up to 3000 ms instead of 1000 ms.
        /// </summary>
        public bool ResetLens()
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x04;
                sendbuf[3] = 0x03;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 3000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///光圈信息
        /// </summary>
        public bool ApertureInfo(out byte[] data)
        {
            // Returns three bytes from reply offset 7, taken before the status check.
            data = null;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x00;
                sendbuf[2] = 0x02;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                data = new byte[3];
                Array.Copy(buffer, 7, data, 0, 3);

                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// type and data go in bytes 2 and 3. Bytes 0–3 must be echoed and status byte 6 must be 0.
        /// </summary>
        public bool LaserControl(byte type, byte data)
        {
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x01;
                sendbuf[2] = type;
                sendbuf[3] = data;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 1000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Waits up to 5000 ms for the reply. errorCode receives status byte 6 and is 0 on success.
        /// </summary>
        public bool LaserMeasure(out byte errorCode, out float length)
        {
            length = 0;
            errorCode = 0;
            if (!IsConnected) return false;
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x01;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    if (ReadDataImageSpec(60, 5000, out buffer) != 60) return false;
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return false;
                }
                // The float at bytes 7–10 is read before the status check, so length is set even
                // when the measurement fails.
                length = BitConverter.ToSingle(buffer, 7);
                errorCode = buffer[6];
                if (buffer[6] == 0) return true;
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps a status byte to literal message text. Any other code returns a single space, not
        /// string.Empty, so callers that test for an empty string treat an unknown code as failure.
        /// </summary>
        public static string GetErroMsg(int error)
        {
            switch (error)
            {
                case 0x0a:
                    return ("激光电量低");
                case 0x0e:
                    return ("激光计算错误");
                case 0x0f:
                    return ("超出量程");
                case 0x10:
                    return ("信号弱或者测量时间过长");
                case 0x12:
                    return ("环境光太强");
                case 0x1a:
                    return ("超出显示范围");
                default:
                    return " ";
            }
        }

        /// <summary>
        /// 基于激光对焦
        /// </summary>
        public string AutoFocus(out float laserPos, out Int16 lensPos)
        {
            laserPos = 0;
            lensPos = 0;
            byte error = 0;
            // The only command here guarded by IsConnectImageSpec, which matches the port it
            // actually uses.
            if (!IsConnectImageSpec) return "仪器未连接";
            try
            {
                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x02;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer;
                lock (olock)
                {
                    imageSpecSerialPort.DiscardInBuffer();
                    imageSpecSerialPort.DiscardOutBuffer();
                    imageSpecSerialPort.Write(sendbuf, 0, 60);
                    // A timeout and an echo mismatch return the same literal message.
                    if (ReadDataImageSpec(60, 5000, out buffer) != 60) return "和校验失败";
                }

                for (int i = 0; i < 4; i++)
                {
                    if (sendbuf[i] != buffer[i]) return "和校验失败";
                }
                // Reply layout: laser float at bytes 7–10, lens Int16 at bytes 11–12, status at
                // byte 6.
                laserPos = BitConverter.ToSingle(buffer, 7);
                lensPos = BitConverter.ToInt16(buffer, 11);
                error = buffer[6];
                // Both outputs are already set when a non-zero status is turned into text by
                // GetErroMsg.
                if (buffer[6] == 0) return string.Empty;
                else return GetErroMsg(error);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes the struct over serialPort: the header 12 02 01 00 in bytes 0–3, the packet
        /// number at byte 4, up to 50 data bytes from byte 7 onward, then a terminator packet. It
        /// returns string.Empty when every echo matches.
        /// </summary>
        public string DownData2Device(LENS_LENGHT_STRUCT data)
        {
            if (!IsConnected) return "下载系数失败";
            try
            {
                byte num = 0;
                const int size = 50;
                byte[] sendData = StructToBytes(data);
                LENS_LENGHT_STRUCT deviceInfo = (LENS_LENGHT_STRUCT)BytesToStuct(sendData, typeof(LENS_LENGHT_STRUCT));

                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x02;
                sendbuf[2] = 0x01;
                sendbuf[3] = 0x00;
                while (num * size < Marshal.SizeOf(data))
                {
                    // Everything from byte 4 onward is cleared for each packet, so a short last
                    // chunk leaves no bytes from the previous packet.
                    Array.Clear(sendbuf, 4, 56);
                    sendbuf[4] = num;
                    if ((num + 1) * size > sendData.Length)
                    {
                        int lastSize = sendData.Length - size * num;
                        Array.Copy(sendData, num * size, sendbuf, 7, lastSize);
                    }
                    else
                    {
                        Array.Copy(sendData, num * size, sendbuf, 7, size);
                    }
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 500, out buffer) != 60) return "下载系数失败";
                    // The echo check covers byte 4, so the device must also return the packet
                    // number.
                    for (int i = 0; i < 5; i++)
                    {
                        if (sendbuf[i] != buffer[i]) return "下载系数失败";
                    }

                    num++;
                }

                // The terminator packet has 0xFF in the packet-number byte and no data.
                Array.Clear(sendbuf, 4, 56);
                sendbuf[4] = 0xFF;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer2;
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendbuf, 0, 60);
                // The returned count is not checked. A timeout leaves buffer2 null, and the null
                // test below then reports failure.
                ReadData(60, 500, out buffer2);
                for (int j = 0; j < 5; j++)
                {
                    if (buffer2 == null || sendbuf[j] != buffer2[j]) return "下载系数失败";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Reads LENS_LENGHT_STRUCT with the same packet layout as DownData2Device, except that
        /// byte 3 is 0x01 instead of 0x00.
        /// </summary>
        public string ReadInfo(out LENS_LENGHT_STRUCT deviceInfo)
        {
            deviceInfo = default(LENS_LENGHT_STRUCT);
            if (!IsConnected) return "读取仪器信息失败";
            try
            {
                const int size = 50;
                byte num = 0;
                // The staging buffer has exactly the struct's size, so BytesToStuct below never
                // returns null.
                byte[] buffer = new byte[Marshal.SizeOf(deviceInfo)];

                byte[] sendbuf = new byte[60];
                sendbuf[0] = 0x12;
                sendbuf[1] = 0x02;
                sendbuf[2] = 0x01;
                sendbuf[3] = 0x01;
                while (num * size < Marshal.SizeOf(deviceInfo))
                {
                    Array.Clear(sendbuf, 4, 56);
                    sendbuf[4] = num;
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer2;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 500, out buffer2) != 60) return "读取系数失败";
                    for (int i = 0; i < 5; i++)
                    {
                        if (sendbuf[i] != buffer2[i]) return "读取系数失败";
                    }

                    // The last chunk copies only what still fits. A 70-byte struct takes 50 bytes
                    // from packet 0 and 20 from packet 1.
                    if ((num + 1) * size > buffer.Length)
                    {
                        int lastSize = buffer.Length - size * num;
                        Array.Copy(buffer2, 7, buffer, num * size, lastSize);
                    }
                    else
                    {
                        Array.Copy(buffer2, 7, buffer, num * size, size);
                    }

                    num++;
                }
                Array.Clear(sendbuf, 4, 56);
                sendbuf[4] = 0xFF;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer3;
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendbuf, 0, 60);
                // On timeout buffer3 stays null. The comparison then throws, and the catch returns
                // the exception message.
                ReadData(60, 500, out buffer3);
                for (int j = 0; j < 5; j++)
                {
                    if (sendbuf[j] != buffer3[j]) return "读取系数失败";
                }

                deviceInfo = (LENS_LENGHT_STRUCT)BytesToStuct(buffer, typeof(LENS_LENGHT_STRUCT));

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <typeparam name="T"> T为结构体类型</typeparam>
        /// <param name="buf">要下载的地址信息</param>
        /// <param name="flagIndex">地址小标识分割</param>
        /// <param name="dataIndex">下载数据位置</param>
        /// <param name="size">每一包下载的数据大小</param>
        /// <param name="deviceInfo">索引位置信息定位数据信息结构体</param>
        public string ReadInfo<T>(byte[] buf, int flagIndex, int dataIndex, int size, out T deviceInfo) where T : new()
        {
            // Generalizes the chunked read: buf supplies the fixed header, the packet number goes
            // at flagIndex, the reply must echo bytes 0 to flagIndex−1, and each reply carries
            // size bytes from dataIndex onward. dataIndex + size must stay at or below 58 so the
            // data does not reach the marker and checksum.
            deviceInfo = new T();
            if (!IsConnected) return "读取失败";
            try
            {
                byte[] buffer = new byte[Marshal.SizeOf(deviceInfo)];

                byte[] sendbuf = new byte[60];
                Array.Copy(buf, sendbuf, buf.Length);
                byte num = 0;
                while (num * size < Marshal.SizeOf(deviceInfo))
                {
                    // Only the first flagIndex bytes of buf survive into each packet, because
                    // everything after them is zeroed here.
                    Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                    sendbuf[flagIndex] = num;
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer2;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 500, out buffer2) != 60) return "读取失败";
                    for (int i = 0; i < flagIndex; i++)
                    {
                        if (sendbuf[i] != buffer2[i]) return "读取失败";
                    }

                    // Example with size 50 and a 120-byte T: packets 0 and 1 copy 50 bytes each,
                    // and packet 2 copies 120 − 100 = 20.
                    if ((num + 1) * size > buffer.Length)
                    {
                        int lastSize = buffer.Length - size * num;
                        Array.Copy(buffer2, dataIndex, buffer, num * size, lastSize);
                    }
                    else
                    {
                        Array.Copy(buffer2, dataIndex, buffer, num * size, size);
                    }

                    num++;
                }
                Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                sendbuf[flagIndex] = 0xFF;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer3;
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendbuf, 0, 60);
                // As in the non-generic ReadInfo, a timed-out terminator leaves buffer3 null and
                // ends in the catch.
                ReadData(60, 500, out buffer3);
                for (int j = 0; j < flagIndex; j++)
                {
                    if (sendbuf[j] != buffer3[j]) return "读取失败";
                }

                // deviceInfo keeps new T() on every earlier return, so callers get a fresh default
                // value when the read fails.
                deviceInfo = (T)BytesToStuct(buffer, typeof(T));

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The overload used while probing ports, before any port is stored in a field. It reads
        /// through ReadData(serialPort, ...).
        /// </summary>
        public string ReadInfo<T>(SerialPort serialPort, byte[] buf, int flagIndex, int dataIndex, int size, out T deviceInfo) where T : new()
        {
            deviceInfo = new T();
            // This check runs before the try, so a null port throws to the caller. In the probing
            // paths that caller is ConnectMotor's catch.
            if (!serialPort.IsOpen) return "读取失败";
            try
            {
                byte[] buffer = new byte[Marshal.SizeOf(deviceInfo)];

                byte[] sendbuf = new byte[60];
                Array.Copy(buf, sendbuf, buf.Length);
                byte num = 0;
                while (num * size < Marshal.SizeOf(deviceInfo))
                {
                    Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                    sendbuf[flagIndex] = num;
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer2;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(serialPort, 60, 500, out buffer2) != 60) return "读取失败";
                    for (int i = 0; i < flagIndex; i++)
                    {
                        if (sendbuf[i] != buffer2[i]) return "读取失败";
                    }

                    if ((num + 1) * size > buffer.Length)
                    {
                        int lastSize = buffer.Length - size * num;
                        Array.Copy(buffer2, dataIndex, buffer, num * size, lastSize);
                    }
                    else
                    {
                        Array.Copy(buffer2, dataIndex, buffer, num * size, size);
                    }

                    num++;
                }
                Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                sendbuf[flagIndex] = 0xFF;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer3;
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendbuf, 0, 60);
                ReadData(serialPort, 60, 500, out buffer3);
                for (int j = 0; j < flagIndex; j++)
                {
                    if (sendbuf[j] != buffer3[j]) return "读取失败";
                }

                deviceInfo = (T)BytesToStuct(buffer, typeof(T));

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Generic form of the chunked write, using the same header, flagIndex, dataIndex and size
        /// rules as ReadInfo&lt;T&gt;. It sends over serialPort without taking olock.
        /// </summary>
        public string DownData2Device<T>(T data, byte[] buf, int flagIndex, int dataIndex, int size)
        {
            if (!IsConnected) return "下载失败";
            try
            {
                byte[] sendData = StructToBytes(data);
                T deviceInfo = (T)BytesToStuct(sendData, typeof(T));

                byte[] sendbuf = new byte[60];
                Array.Copy(buf, sendbuf, buf.Length);
                byte num = 0;
                // The packet count comes from the marshalled size. For example, an 80-byte struct
                // with size 50 sends packets 0 and 1 (30 bytes), then the 0xFF terminator.
                while (num * size < Marshal.SizeOf(data))
                {
                    Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                    sendbuf[flagIndex] = num;
                    if ((num + 1) * size > sendData.Length)
                    {
                        int lastSize = sendData.Length - size * num;
                        Array.Copy(sendData, num * size, sendbuf, dataIndex, lastSize);
                    }
                    else
                    {
                        Array.Copy(sendData, num * size, sendbuf, dataIndex, size);
                    }
                    sendbuf[58] = 0xFF;
                    sendbuf[59] = 0x00;
                    SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                    byte[] buffer;
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendbuf, 0, 60);
                    if (ReadData(60, 500, out buffer) != 60) return "下载失败";
                    for (int i = 0; i < flagIndex; i++)
                    {
                        if (sendbuf[i] != buffer[i]) return "下载失败";
                    }

                    num++;
                }

                Array.Clear(sendbuf, flagIndex, 60 - flagIndex);
                sendbuf[flagIndex] = 0xFF;
                sendbuf[58] = 0xFF;
                sendbuf[59] = 0x00;
                SumFromTo(ref sendbuf[59], sendbuf, 0, 59);

                byte[] buffer2;
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(sendbuf, 0, 60);
                ReadData(60, 500, out buffer2);
                for (int j = 0; j < flagIndex; j++)
                {
                    // A timeout leaves buffer2 null, and this test reports it as a failed
                    // download.
                    if (buffer2 == null || sendbuf[j] != buffer2[j]) return "下载失败";
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
