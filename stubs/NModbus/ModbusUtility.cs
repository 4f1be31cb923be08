// Stand-in for NModbus' helpers (Modbus, Modbus.Utility): the exception answer of a slave, the CRC-16
// of RTU frames, and a float from two registers.
using System;

namespace Modbus
{
    /// <summary>
    /// The slave answered with an exception code.
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base(string.Format("Function code {0}: slave exception code {1}.", functionCode, slaveExceptionCode))
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte FunctionCode { get; private set; }
        public byte SlaveExceptionCode { get; private set; }
    }
}

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>
        /// The float whose high 16 bits are highOrderValue and low 16 bits lowOrderValue.
        /// </summary>
        public static float GetFloat(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes((uint)highOrderValue << 16 | lowOrderValue), 0);
        }

        /// <summary>
        /// Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first.
        /// </summary>
        public static byte[] CalculateCrc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
