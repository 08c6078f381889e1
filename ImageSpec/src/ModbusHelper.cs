/*
 * Talks Modbus RTU to the motors over one serial port kept in static fields, so every motor and
 * thread shares it. OpenPort must succeed first; until then each read returns null and each write
 * returns a "connect the motor" message. The read and write methods build the request bytes by
 * hand and pass them to Send. Send appends the CRC, holds the port while it writes and collects
 * the reply, and returns only the bytes that arrived. GetErrorCode then turns that reply into an
 * empty string on success, or into text for no reply, a bad CRC or a Modbus exception code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using LorvaTix.Tools;
using Modbus.Device;

namespace ImageSpec
{
    /// <summary>
    /// Base of XYMotor and Tools.ImageSpecMotor: one Modbus RTU port (115200 8N1) shared by all motors
    /// through static fields. Writes (functions 6 and 16) and the presence read (function 4) are hand-built
    /// frames; other reads go through master. 32-bit values take two registers, high word first.
    /// </summary>
    [Serializable]
    public class ModbusHelper
    {
        /// <summary>
        /// 已连接的电机（地址1为X轴，地址2为Y轴）
        /// </summary>
        public static List<XYMotor> MotorList = new List<XYMotor>();
        /// <summary>
        /// Created by OpenPort on the same port as the hand-built frames; DisconnectMotor disposes
        /// it before it closes the port.
        /// </summary>
        protected static IModbusMaster master = null;
        protected static SerialPort serialPort = null;
        /// <summary>
        /// Shared timer for reply timeouts; only Send uses it, inside its lock, so one call at a
        /// time restarts it.
        /// </summary>
        private static Stopwatch stopwatch = new Stopwatch();

        public static bool IsConnected
        {
            get { return serialPort != null && serialPort.IsOpen; }
        }

        /// <summary>
        /// 打开并配置串口，关闭之前打开的串口
        /// </summary>
        /// <returns>打开串口成功，返回空字符串</returns>
        public static string OpenPort(string PortName)
        {
            if (string.IsNullOrEmpty(PortName))
                return "请先选择串口";
            try
            {
                // Releases any earlier port and master first, including a port opened earlier
                // under the same name.
                DisconnectMotor();
                // Parity and StopBits keep the SerialPort defaults (None, One), which gives 8N1.
                serialPort = new SerialPort
                {
                    BaudRate = 115200,
                    DataBits = 8,
                    ReadBufferSize = 240,
                    ReadTimeout = 200,
                    WriteTimeout = 200,
                    PortName = PortName
                };
                serialPort.Open();
                master = ModbusSerialMaster.CreateRtu(serialPort);
                return string.Empty;
            }
            catch (Exception ex)
            {
                // On failure the port is dropped, so IsConnected stays false; master is already
                // null from DisconnectMotor.
                if (serialPort != null)
                {
                    serialPort.Dispose();
                    serialPort = null;
                }
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// Disposes the master, then closes the port. Safe to call when nothing is open.
        /// </summary>
        public static void DisconnectMotor()
        {
            // The master is disposed before the port it sits on is closed.
            if (master != null)
            {
                master.Dispose();
                master = null;
            }
            if (serialPort != null)
            {
                if (serialPort.IsOpen)
                    serialPort.Close();
                serialPort.Dispose();
                serialPort = null;
            }
        }

        /// <summary>
        /// 读取输入寄存器（功能码4）
        /// </summary>
        /// <returns>寄存器数据；200 ms内无完整应答（无此地址的电机）时为null</returns>
        public static ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            if (!IsConnected) return null;
            byte[] msg = { slaveAddress, 4, (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints };
            // A function 4 reply is address, function, byte count, 2 bytes per register and a
            // 2-byte CRC; for 2 registers that is 5 + 2*2 = 9 bytes.
            byte[] reply = Send(msg, 5 + numberOfPoints * 2, 200);
            // A 5-byte exception reply or a timed-out partial reply fails the length test, so the
            // caller only learns that the read failed, not why.
            if (reply.Length < 5 + numberOfPoints * 2 || GetErrorCode(reply) != string.Empty)
                return null;
            ushort[] data = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                data[i] = (ushort)(reply[3 + i * 2] << 8 | reply[4 + i * 2]);
            return data;
        }

        /// <summary>
        /// 写单个寄存器（功能码6），应答限时100 ms
        /// </summary>
        /// <returns>成功返回空字符串</returns>
        public static string WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            if (!IsConnected)
                return Tools.ExFun.ToLanguage("key_please_connect_motor");
            byte[] msg = { slaveAddress, 6, (byte)(registerAddress >> 8), (byte)registerAddress, (byte)(value >> 8), (byte)value };
            // A successful function 6 reply echoes the 6 request bytes plus the CRC, so it is 8
            // bytes.
            return GetErrorCode(Send(msg, 8, 100));
        }

        /// <summary>
        /// 写多个寄存器（功能码16），应答限时1000 ms
        /// </summary>
        /// <returns>成功返回空字符串</returns>
        public static string WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            if (!IsConnected)
                return Tools.ExFun.ToLanguage("key_please_connect_motor");
            // 7 header bytes plus 2 per register, without the CRC, which Send adds; 2 registers
            // give 11 bytes, and 13 are sent.
            byte[] msg = new byte[7 + data.Length * 2];
            msg[0] = slaveAddress;
            msg[1] = 16;
            msg[2] = (byte)(startAddress >> 8);
            msg[3] = (byte)startAddress;
            msg[4] = (byte)(data.Length >> 8);
            msg[5] = (byte)data.Length;
            // Byte count of the register data that follows.
            msg[6] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                msg[7 + i * 2] = (byte)(data[i] >> 8);
                msg[8 + i * 2] = (byte)data[i];
            }
            // A function 16 reply is address, function, start address, register count and CRC: 8
            // bytes.
            return GetErrorCode(Send(msg, 8, 1000));
        }

        /// <summary>
        /// Appends the CRC (low byte first), sends the frame and waits up to timeout ms for replyLength
        /// bytes, or for a 5-byte exception reply. Returns what arrived (possibly nothing).
        /// </summary>
        private static byte[] Send(byte[] msg, int replyLength, int timeout)
        {
            ushort crc = CRC16(msg);
            byte[] sendData = new byte[msg.Length + 2];
            Array.Copy(msg, sendData, msg.Length);
            // Modbus RTU sends the CRC low byte first, unlike the register values.
            sendData[msg.Length] = (byte)crc;
            sendData[msg.Length + 1] = (byte)(crc >> 8);
            //多线程共用一个串口类，发送数据后，可能会被其他线程抢走串口缓冲区的回传数据
            lock (serialPort)
            {
                try
                {
                    // Drops stale bytes, such as a late reply to an earlier request, so they are
                    // not taken for this reply.
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                    serialPort.Write(sendData, 0, sendData.Length);
                    byte[] reply = new byte[replyLength];
                    int count = 0;
                    stopwatch.Restart();
                    // Reads whatever has arrived without going past replyLength; stops early once
                    // 5 bytes are in and the function byte has its high bit set, which marks a
                    // 5-byte exception reply; otherwise sleeps 1 ms instead of spinning.
                    while (count < replyLength && stopwatch.ElapsedMilliseconds < timeout)
                    {
                        if (serialPort.BytesToRead > 0)
                            count += serialPort.Read(reply, count, Math.Min(serialPort.BytesToRead, replyLength - count));
                        else if (count >= 5 && (reply[1] & 0x80) != 0)
                            break;
                        else
                            Thread.Sleep(1);
                    }
                    // On a timeout the array is cut to the bytes received, which may be none;
                    // callers check the length or GetErrorCode.
                    Array.Resize(ref reply, count);
                    return reply;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                    // An empty reply reads as "no reply" in GetErrorCode.
                    return new byte[0];
                }
            }
        }

        /// <summary>
        /// CRC-16/MODBUS（多项式0xA001，初值0xFFFF），发送时低字节在前
        /// </summary>
        public static ushort CRC16(byte[] data)
        {
            // Reflected CRC-16 with start value 0xFFFF; for the ASCII bytes "123456789" it gives
            // 0x4B37.
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                // Each byte is folded into the low byte, then shifted out one bit at a time,
                // XORing in 0xA001 whenever a 1 bit drops off.
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// 解析应答：空字符串表示成功，否则为无应答、校验错误或Modbus异常码的说明
        /// </summary>
        public static string GetErrorCode(byte[] data)
        {
            // The shortest valid frame, an exception reply, is address, function, code and 2 CRC
            // bytes.
            if (data == null || data.Length < 5)
                return "电机无应答";
            // The CRC covers every byte except the last two, which hold the received CRC.
            byte[] msg = new byte[data.Length - 2];
            Array.Copy(data, msg, msg.Length);
            ushort crc = CRC16(msg);
            if (data[data.Length - 2] != (byte)crc || data[data.Length - 1] != (byte)(crc >> 8))
                return "电机应答校验错误";
            // The function byte with its high bit clear means a normal reply.
            if ((data[1] & 0x80) == 0)
                return string.Empty;
            // In an exception reply the third byte is the Modbus exception code.
            switch (data[2])
            {
                case 1: return "非法功能码";
                case 2: return "非法数据地址";
                case 3: return "非法数据值";
                case 4: return "从站设备故障";
                case 5: return "从站已确认，正在处理";
                case 6: return "从站设备忙";
                default: return string.Format("Modbus异常码{0}", data[2]);
            }
        }
    }
}
