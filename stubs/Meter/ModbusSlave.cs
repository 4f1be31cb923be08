// Stand-in for the meter (a device, not rebuilt): a Modbus slave that keeps holding and input registers
// in memory and answers functions 3, 4, 6 and 16 over Modbus TCP (127.0.0.1) and Modbus RTU (a serial
// device path). Registers at or above Size do not exist and give exception 2.
//
//   mono Meter.exe tcp <port> [slave id]
//   mono Meter.exe rtu <serial device path> [slave id]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Modbus.Utility;

namespace Meter
{
    public class ModbusSlave : IDisposable
    {
        private readonly List<IDisposable> _resources = new List<IDisposable>();
        private volatile bool _stopped;

        public ModbusSlave(byte slaveId, int size = 65536)
        {
            SlaveId = slaveId;
            Size = size;
        }

        public byte SlaveId { get; set; }
        public int Size { get; set; }
        public ushort[] HoldingRegisters { get; } = new ushort[65536];
        public ushort[] InputRegisters { get; } = new ushort[65536];

        public static void Main(string[] args)
        {
            using (var slave = new ModbusSlave(args.Length > 2 ? byte.Parse(args[2]) : (byte)1))
            {
                if (args[0] == "tcp")
                    Console.WriteLine("Listening on 127.0.0.1:" + slave.ListenTcp(int.Parse(args[1])));
                else
                    slave.ListenSerial(args[1]);
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Answers Modbus TCP on 127.0.0.1; port 0 takes a free port. Returns the port.
        /// </summary>
        public int ListenTcp(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            _resources.Add(new Disposer(listener.Stop));
            Start(() =>
            {
                while (!_stopped)
                {
                    var client = listener.AcceptTcpClient();
                    _resources.Add(client);
                    Start(() => ServeTcp(client.GetStream()));
                }
            });
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Answers Modbus RTU on a serial device; a frame ends with a pause in the bytes.
        /// </summary>
        public void ListenSerial(string portName)
        {
            var port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 20 };
            port.Open();
            _resources.Add(port);
            Start(() =>
            {
                var frame = new List<byte>();
                var buffer = new byte[256];
                while (!_stopped)
                {
                    try
                    {
                        frame.AddRange(new ArraySegment<byte>(buffer, 0, port.Read(buffer, 0, buffer.Length)));
                        continue;
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (frame.Count >= 4 && frame[0] == SlaveId && CrcMatches(frame))
                    {
                        var pdu = frame.GetRange(1, frame.Count - 3).ToArray();
                        var answer = new List<byte> { SlaveId };
                        answer.AddRange(Process(pdu));
                        answer.AddRange(ModbusUtility.CalculateCrc(answer.ToArray()));
                        port.Write(answer.ToArray(), 0, answer.Count);
                    }
                    frame.Clear();
                }
            });
        }

        public void Dispose()
        {
            _stopped = true;
            foreach (var resource in _resources.ToArray())
                resource.Dispose();
        }

        /// <summary>
        /// The answer PDU to a request PDU.
        /// </summary>
        public byte[] Process(byte[] pdu)
        {
            lock (HoldingRegisters)
            {
                int function = pdu[0];
                int address = pdu.Length >= 3 ? pdu[1] << 8 | pdu[2] : 0;
                int count = pdu.Length >= 5 ? pdu[3] << 8 | pdu[4] : 0;
                switch (function)
                {
                    case 3:
                    case 4:
                        if (count < 1 || count > 125) return Exception(function, 3);
                        if (address + count > Size) return Exception(function, 2);
                        var registers = function == 3 ? HoldingRegisters : InputRegisters;
                        var answer = new byte[2 + count * 2];
                        answer[0] = (byte)function;
                        answer[1] = (byte)(count * 2);
                        for (int i = 0; i < count; i++)
                        {
                            answer[2 + i * 2] = (byte)(registers[address + i] >> 8);
                            answer[3 + i * 2] = (byte)registers[address + i];
                        }
                        return answer;
                    case 6:
                        if (address >= Size) return Exception(function, 2);
                        HoldingRegisters[address] = (ushort)count;
                        return pdu;
                    case 16:
                        if (count < 1 || count > 123 || pdu.Length != 6 + count * 2) return Exception(function, 3);
                        if (address + count > Size) return Exception(function, 2);
                        for (int i = 0; i < count; i++)
                            HoldingRegisters[address + i] = (ushort)(pdu[6 + i * 2] << 8 | pdu[7 + i * 2]);
                        return new[] { pdu[0], pdu[1], pdu[2], pdu[3], pdu[4] };
                    default:
                        return Exception(function, 1);
                }
            }
        }

        private void ServeTcp(Stream stream)
        {
            try
            {
                while (!_stopped)
                {
                    var header = Read(stream, 7);
                    var pdu = Read(stream, (header[4] << 8 | header[5]) - 1);
                    if (header[6] != SlaveId) continue;
                    var answer = Process(pdu);
                    header[4] = (byte)((answer.Length + 1) >> 8);
                    header[5] = (byte)(answer.Length + 1);
                    stream.Write(header, 0, 7);
                    stream.Write(answer, 0, answer.Length);
                }
            }
            catch (IOException)
            {
            }
        }

        private static byte[] Read(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = stream.Read(buffer, done, count - done)) <= 0) throw new IOException("Closed.");
            return buffer;
        }

        private static bool CrcMatches(List<byte> frame)
        {
            var crc = ModbusUtility.CalculateCrc(frame.GetRange(0, frame.Count - 2).ToArray());
            return crc[0] == frame[frame.Count - 2] && crc[1] == frame[frame.Count - 1];
        }

        private static byte[] Exception(int function, byte code)
        {
            return new[] { (byte)(function | 0x80), code };
        }

        private void Start(ThreadStart body)
        {
            new Thread(() =>
            {
                try { body(); }
                catch (Exception) when (_stopped) { }
            }) { IsBackground = true }.Start();
        }

        private class Disposer : IDisposable
        {
            private readonly Action _dispose;
            public Disposer(Action dispose) { _dispose = dispose; }
            public void Dispose() { _dispose(); }
        }
    }
}
