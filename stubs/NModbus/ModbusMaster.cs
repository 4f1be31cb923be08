// Stand-in for NModbus' masters (Modbus.Device): read and write registers of a slave through a
// transport that frames the requests for Modbus RTU or Modbus TCP.
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using Modbus.IO;

namespace Modbus.Device
{
    public abstract class ModbusMaster : IDisposable
    {
        protected ModbusMaster(ModbusTransport transport)
        {
            Transport = transport;
        }

        public ModbusTransport Transport { get; private set; }

        /// <summary>
        /// NModbus checks numberOfPoints against 1 to 125 and throws ArgumentException before
        /// anything is sent; this stub sends any count and leaves the check to the slave.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadRegisters(4, slaveAddress, startAddress, numberOfPoints);
        }

        /// <summary>
        /// NModbus rejects a null array and more than 123 values with an argument exception; this
        /// stub has no such check and writes the count into one byte.
        /// </summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            var pdu = new byte[6 + data.Length * 2];
            pdu[0] = 16;
            pdu[1] = Hi(startAddress);
            pdu[2] = Lo(startAddress);
            pdu[4] = (byte)data.Length;
            pdu[5] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                pdu[6 + i * 2] = Hi(data[i]);
                pdu[7 + i * 2] = Lo(data[i]);
            }
            Transport.UnicastMessage(slaveAddress, pdu);
        }

        public void Dispose()
        {
            Transport.Dispose();
        }

        private ushort[] ReadRegisters(byte function, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            var response = Transport.UnicastMessage(slaveAddress,
                new byte[] { function, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) });
            if (response.Length != 2 + numberOfPoints * 2 || response[1] != numberOfPoints * 2)
                throw new IOException("Response does not hold the registers asked for.");
            var registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)(response[2 + i * 2] << 8 | response[3 + i * 2]);
            return registers;
        }

        private static byte Hi(ushort value) => (byte)(value >> 8);
        private static byte Lo(ushort value) => (byte)value;
    }

    public class ModbusSerialMaster : ModbusMaster
    {
        private ModbusSerialMaster(ModbusTransport transport) : base(transport)
        {
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            return new ModbusSerialMaster(new RtuTransport(serialPort));
        }
    }

    public class ModbusIpMaster : ModbusMaster
    {
        private ModbusIpMaster(ModbusTransport transport) : base(transport)
        {
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient)
        {
            return new ModbusIpMaster(new TcpTransport(tcpClient));
        }
    }
}
