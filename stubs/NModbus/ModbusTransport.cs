// Stand-in for NModbus' transports (Modbus.IO): RTU frames (slave, PDU, CRC-16) on a serial port and
// TCP frames (MBAP header, PDU) on a socket, with timeouts and retries.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using Modbus.Utility;

namespace Modbus.IO
{
    public abstract class ModbusTransport : IDisposable
    {
        public int ReadTimeout { get; set; } = 1000;
        public int WriteTimeout { get; set; } = 1000;

        /// <summary>
        /// How often a request is sent again after a timeout or a broken answer.
        /// </summary>
        public int Retries { get; set; } = 3;

        /// <summary>
        /// Sends the request PDU to the slave and returns the answer's PDU; an exception answer
        /// throws SlaveException.
        /// </summary>
        internal byte[] UnicastMessage(byte slaveAddress, byte[] pdu)
        {
            for (int attempt = 0; ; attempt++)
            {
                byte[] response;
                try
                {
                    response = Exchange(slaveAddress, pdu);
                }
                catch (Exception e) when ((e is IOException || e is TimeoutException) && attempt < Retries)
                {
                    // NModbus waits WaitToRetryMilliseconds, 250 by default, before it sends
                    // again; this stub retries at once.
                    continue;
                }
                if (response[0] == (pdu[0] | 0x80))
                    throw new SlaveException(pdu[0], response[1]);
                if (response[0] != pdu[0])
                    throw new IOException("Answer to another function.");
                return response;
            }
        }

        protected abstract byte[] Exchange(byte slaveAddress, byte[] pdu);

        public abstract void Dispose();

        protected static byte[] ReadExactly(Func<byte[], int, int, int> read, int count)
        {
            var buffer = new byte[count];
            for (int done = 0; done < count;)
            {
                int n = read(buffer, done, count - done);
                if (n <= 0) throw new IOException("Connection closed.");
                done += n;
            }
            return buffer;
        }

        protected static byte[] Concat(params byte[][] parts)
        {
            var stream = new MemoryStream();
            foreach (var part in parts)
                stream.Write(part, 0, part.Length);
            return stream.ToArray();
        }
    }

    internal class RtuTransport : ModbusTransport
    {
        private readonly SerialPort _port;

        public RtuTransport(SerialPort port)
        {
            _port = port;
        }

        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            _port.ReadTimeout = ReadTimeout;
            _port.WriteTimeout = WriteTimeout;
            _port.DiscardInBuffer();
            var request = Concat(new[] { slaveAddress }, pdu);
            request = Concat(request, ModbusUtility.CalculateCrc(request));
            _port.Write(request, 0, request.Length);

            var head = ReadExactly(_port.Read, 2);
            int rest = (head[1] & 0x80) != 0 ? 1 : head[1] == 3 || head[1] == 4 ? -1 : 4;
            var count = rest < 0 ? ReadExactly(_port.Read, 1) : new byte[0];
            var body = ReadExactly(_port.Read, (rest < 0 ? count[0] : rest) + 2);
            var frame = Concat(head, count, body);
            var crc = ModbusUtility.CalculateCrc(Concat(head, count, body.Subarray(0, body.Length - 2)));
            if (crc[0] != frame[frame.Length - 2] || crc[1] != frame[frame.Length - 1])
                throw new IOException("Wrong CRC.");
            if (head[0] != slaveAddress)
                throw new IOException("Answer from another slave.");
            return frame.Subarray(1, frame.Length - 3);
        }

        public override void Dispose()
        {
            _port.Close();
        }
    }

    internal class TcpTransport : ModbusTransport
    {
        private readonly TcpClient _client;
        private ushort _transactionId;

        public TcpTransport(TcpClient client)
        {
            _client = client;
        }

        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            var stream = _client.GetStream();
            stream.ReadTimeout = ReadTimeout;
            stream.WriteTimeout = WriteTimeout;
            ushort id = ++_transactionId;
            int length = pdu.Length + 1;
            var request = Concat(new[] { (byte)(id >> 8), (byte)id, (byte)0, (byte)0, (byte)(length >> 8), (byte)length, slaveAddress }, pdu);
            stream.Write(request, 0, request.Length);

            var header = ReadExactly(stream.Read, 7);
            var response = ReadExactly(stream.Read, (header[4] << 8 | header[5]) - 1);
            if ((header[0] << 8 | header[1]) != id)
                throw new IOException("Answer to another transaction.");
            return response;
        }

        public override void Dispose()
        {
            _client.Close();
        }
    }

    internal static class ArrayExtensions
    {
        public static byte[] Subarray(this byte[] data, int start, int length)
        {
            var part = new byte[length];
            Array.Copy(data, start, part, 0, length);
            return part;
        }
    }
}
