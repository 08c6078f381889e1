// Stand-in for NModbus4's Modbus.Device: an RTU master over a SerialPort with the calls the program makes
// (CreateRtu, ReadHoldingRegisters = function 3, ReadInputRegisters = function 4, Dispose). Written from the
// program's calls, not from NModbus. A reply must arrive within the port's ReadTimeout; a Modbus exception
// reply or a bad CRC raises an exception, as the callers expect (they catch Exception).
using System;
using System.IO;
using System.IO.Ports;

namespace Modbus.Device
{
    public interface IModbusMaster : IDisposable
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    }

    public class ModbusSerialMaster : IModbusMaster
    {
        private readonly SerialPort port;

        private ModbusSerialMaster(SerialPort port) { this.port = port; }

        /// <summary>The master does not own the port: Dispose leaves it open.</summary>
        public static ModbusSerialMaster CreateRtu(SerialPort serialPort) => new ModbusSerialMaster(serialPort);

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => ReadRegisters(slaveAddress, 3, startAddress, numberOfPoints);

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => ReadRegisters(slaveAddress, 4, startAddress, numberOfPoints);

        public void Dispose() { }

        private ushort[] ReadRegisters(byte slave, byte function, ushort start, ushort count)
        {
            byte[] request = WithCrc(new byte[] { slave, function, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count });
            lock (port)
            {
                port.DiscardInBuffer();
                port.Write(request, 0, request.Length);
                // Address and function first: an exception reply (function | 0x80) is 5 bytes, a normal one 5 + 2n.
                byte[] head = ReadExactly(2);
                if (head[0] != slave || (head[1] & 0x7F) != function)
                    throw new IOException($"Modbus: unexpected reply {head[0]:X2} {head[1]:X2} from slave {slave}");
                bool isException = (head[1] & 0x80) != 0;
                byte[] rest = ReadExactly(isException ? 3 : 3 + 2 * count);
                byte[] frame = new byte[2 + rest.Length];
                head.CopyTo(frame, 0);
                rest.CopyTo(frame, 2);
                ushort crc = Crc(frame, frame.Length - 2);
                if (frame[frame.Length - 2] != (byte)crc || frame[frame.Length - 1] != (byte)(crc >> 8))
                    throw new IOException("Modbus: CRC error in reply");
                if (isException)
                    throw new IOException($"Modbus: slave {slave} exception code {frame[2]}");
                if (frame[2] != 2 * count)
                    throw new IOException("Modbus: wrong byte count in reply");
                ushort[] values = new ushort[count];
                for (int i = 0; i < count; i++) values[i] = (ushort)(frame[3 + 2 * i] << 8 | frame[4 + 2 * i]);
                return values;
            }
        }

        /// <summary>Reads n bytes; SerialPort.Read throws TimeoutException after ReadTimeout with nothing.</summary>
        private byte[] ReadExactly(int n)
        {
            byte[] buffer = new byte[n];
            for (int got = 0; got < n;) got += port.Read(buffer, got, n - got);
            return buffer;
        }

        private static byte[] WithCrc(byte[] message)
        {
            ushort crc = Crc(message, message.Length);
            byte[] frame = new byte[message.Length + 2];
            message.CopyTo(frame, 0);
            frame[message.Length] = (byte)crc;
            frame[message.Length + 1] = (byte)(crc >> 8);
            return frame;
        }

        /// <summary>CRC-16/MODBUS (polynomial 0xA001 reflected, initial 0xFFFF).</summary>
        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++) crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
