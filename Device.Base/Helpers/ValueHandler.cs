/*
 * Converts setting values between .NET values and arrays of 16-bit Modbus registers, in both
 * directions. GetValue turns a setting's Value into registers for writing, going through
 * BitConverter bytes and GetUshortArray. ProcessValue turns registers read from a device back into
 * a value, going through GetByteArray and BitConverter. The setting's ByteOrder decides how the
 * registers and the bytes inside them are arranged. The two helpers apply the same arrangement in
 * opposite directions, so a numeric value written and read back with the same order comes out
 * unchanged. Both directions rely on BitConverter's byte order, which is low byte first on
 * little-endian machines.
 */
using System;
using System.Text;
using Device.Base.Classes;
using Device.Base.Types;
using Modbus.Utility;

namespace Device.Base.Helpers
{
    public static partial class ValueHandler
    {
        #region Instance methods
        /// <summary>
        /// The register count follows the converted type: Bit, Int8, Int16, UInt8 and UInt16 give
        /// one register, Char, Int32, UInt32, Real and Float give two, and Double gives four.
        /// Convert throws OverflowException when a value doesn't fit, for example 40000 as Int16,
        /// and an unlisted DataType throws ArgumentOutOfRangeException.
        /// </summary>
        public static ushort[] GetValue(Setting setting)
        {
            object preValue = setting.Value;

            if (setting.EnumType != null)
            {
                // When a setting has an enum type, its value must be boxed as int or an enum
                // convertible by an explicit unbox, or this cast throws.
                preValue = (int) preValue;
            }

            switch (setting.DataType)
            {
                case ModbusDataTypes.Bit:
                    // A boolean becomes 1 or 0 in a single register.
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToUInt16(Convert.ToBoolean(preValue))), setting.ByteOrder);
                case ModbusDataTypes.Char:
                    // Char is converted to a four-byte float, so it takes two registers.
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToSingle(preValue)), setting.ByteOrder);
                case ModbusDataTypes.Int8:
                case ModbusDataTypes.Int16:
                    // Int8 shares the Int16 path, so it is written as a full 16-bit register.
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToInt16(preValue)), setting.ByteOrder);
                case ModbusDataTypes.Int32:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToInt32(preValue)), setting.ByteOrder);
                case ModbusDataTypes.Real:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToSingle(preValue)), setting.ByteOrder);
                case ModbusDataTypes.UInt8:
                case ModbusDataTypes.UInt16:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToUInt16(preValue)), setting.ByteOrder);
                case ModbusDataTypes.UInt32:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToUInt32(preValue)), setting.ByteOrder);
                case ModbusDataTypes.Float:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToSingle(preValue)), setting.ByteOrder);
                case ModbusDataTypes.Double:
                    return GetUshortArray(BitConverter.GetBytes(Convert.ToDouble(preValue)), setting.ByteOrder);
                case ModbusDataTypes.IpAddress:
                    // The address and hostname types convert from the Value text itself, not from
                    // preValue.
                    return GetIpAddressOrSubnet(setting.Value.ToString(), setting.ByteOrder);
                case ModbusDataTypes.SubnetMask:
                    return GetIpAddressOrSubnet(setting.Value.ToString(), setting.ByteOrder);
                case ModbusDataTypes.Hostname:
                    return GetHostname(setting.Value.ToString(), setting.ByteOrder);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Expects the register count that GetValue produces for the same DataType. For the
        /// fixed-width types other than the 8-bit ones, a different count returns a boxed int 0
        /// instead of throwing, and an IP address or subnet with the wrong count returns an empty
        /// string.
        /// </summary>
        public static object ProcessValue(ushort[] inputs, Setting setting)
        {
            switch (setting.DataType)
            {
                case ModbusDataTypes.Bit:
                    // BitConverter.ToBoolean reads only the first byte from GetBytes, which is the
                    // low byte on little-endian machines, so 0x0001 gives true and 0x0100 gives
                    // false.
                    return BitConverter.ToBoolean(BitConverter.GetBytes(inputs[0]), 0);
                case ModbusDataTypes.Char:
                    throw new ArgumentOutOfRangeException();
                case ModbusDataTypes.Int8:
                {
                    // Only the low byte is kept and then sign-extended: register 0x00FF gives -1
                    // and 0x0180 gives -128.
                    return (int)(sbyte)inputs[0];
                }
                case ModbusDataTypes.Int16:
                    return inputs.Length == 1
                        ? BitConverter.ToInt16(GetByteArray(inputs, setting.ByteOrder), 0)
                        : 0;
                case ModbusDataTypes.Int32:
                    return inputs.Length == 2 ? BitConverter.ToInt32(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.Real:
                    return inputs.Length == 2 ? BitConverter.ToSingle(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.UInt8:
                {
                    // Only the low byte is kept and zero-extended, so register 0x12FF gives 255.
                    return (int)(byte)inputs[0];
                }
                case ModbusDataTypes.UInt16:
                    return inputs.Length == 1 ? BitConverter.ToUInt16(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.UInt32:
                    return inputs.Length == 2 ? BitConverter.ToUInt32(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.Float:
                    return inputs.Length == 2 ? BitConverter.ToSingle(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.Double:
                    return inputs.Length == 4 ? BitConverter.ToDouble(GetByteArray(inputs, setting.ByteOrder), 0): 0;
                case ModbusDataTypes.IpAddress:
                    return inputs.Length == 2 ? GetIpAddressOrSubnet(inputs, setting.ByteOrder) : "";
                case ModbusDataTypes.SubnetMask:
                    return inputs.Length == 2 ? GetIpAddressOrSubnet(inputs, setting.ByteOrder) : "";
                case ModbusDataTypes.Hostname:
                    return GetHostname(inputs, setting.ByteOrder);
                case ModbusDataTypes.Time:
                    // CD_AB passes the registers to GetFloat in the order they were read, and
                    // every other order passes them swapped; the resulting float is added as
                    // seconds to startReferenceDateTime.
                    float time = setting.ByteOrder == ByteOrder.CD_AB ? ModbusUtility.GetFloat(inputs[0], inputs[1]) : ModbusUtility.GetFloat(inputs[1], inputs[0]);
                    return startReferenceDateTime.AddSeconds(time);
                case ModbusDataTypes.DateTime:
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region Static methods
        /// <summary>
        /// Flattens the registers into bytes, low then high per register on a little-endian
        /// machine, then rearranges them so BitConverter yields the value. For registers 0x1122,
        /// 0x3344 read as Int32: AB_CD swaps the words and gives 0x11223344, BA_DC reverses every
        /// byte and gives 0x22114433, CD_AB keeps the order and gives 0x33441122, and DC_BA swaps
        /// the bytes within each word and gives 0x44332211.
        /// </summary>
        private static byte[] GetByteArray(ushort[] inputs, ByteOrder byteOrder)
        {
            // Null or empty input returns null, as does an unlisted byte order below.
            if (inputs == null || inputs.Length < 1) return null;

            int index = 0;
            var byteArray = new byte[inputs.Length * 2];
            //convert ushort[] to a byte[]
            for (int i = 0; i < inputs.Length; i++)
            {
                // Because index grows along with i, i + index equals 2 * i, the position of
                // register i's first byte.
                byteArray[i + index] = BitConverter.GetBytes(inputs[i])[0];
                byteArray[i + index + 1] = BitConverter.GetBytes(inputs[i])[1];
                index += 1;
            }

            var outputByteArray = new byte[inputs.Length*2];
            switch (byteOrder)
            {
                case ByteOrder.AB_CD:
                    index = 0;
                    for (int i = 0; i < inputs.Length; i++)
                    {
                        // Math.Abs((i+1) - length) - index works out to length - 1 - 2 * i, which
                        // sends register i's byte pair to the mirrored pair position; keeping the
                        // two bytes in order reverses only the words.
                        outputByteArray[Math.Abs((i+1) - byteArray.Length) - index] = byteArray[i + index + 1];
                        outputByteArray[Math.Abs((i+1) - byteArray.Length) - index -1] = byteArray[i + index];
                        index += 1;
                    }
                    return outputByteArray;
                case ByteOrder.BA_DC:
                    index = 0;
                    for (int i = 0; i < inputs.Length; i++)
                    {
                        // Same mirrored positions as AB_CD, but with the two bytes swapped, which
                        // reverses the whole byte array.
                        outputByteArray[Math.Abs((i + 1) - byteArray.Length) - index] = byteArray[i + index ];
                        outputByteArray[Math.Abs((i + 1) - byteArray.Length) - index - 1] = byteArray[i + index + 1];
                        index += 1;
                    }
                    return outputByteArray;
                case ByteOrder.CD_AB:
                    index = 0;
                    for (int i = 0; i < inputs.Length; i++)
                    {
                        outputByteArray[i + index] = byteArray[i +  index];
                        outputByteArray[i + index +1] = byteArray[i + index +1];
                        index += 1;
                    }
                    return outputByteArray;
                case ByteOrder.DC_BA:
                    index = 0;
                    for (int i = 0; i < inputs.Length; i++)
                    {
                        outputByteArray[i + index] = byteArray[i + index +1];
                        outputByteArray[i + index + 1] = byteArray[i +  index];
                        index += 1;
                    }
                    return outputByteArray;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Does the inverse of GetByteArray: it applies the same rearrangement to the BitConverter
        /// bytes of a value, then reads each byte pair back as one register. Example: Int32
        /// 0x11223344 with AB_CD has bytes 44 33 22 11, which the word swap turns into 22 11 44 33,
        /// giving registers 0x1122 and 0x3344.
        /// </summary>
        private static ushort[] GetUshortArray(byte[] inputs, ByteOrder byteOrder)
        {
            if (inputs == null || inputs.Length < 1)
                return null;

            var outputUshortArray = new ushort[inputs.Length / 2];
            var inputByteArray = new byte[inputs.Length];
            int index;

            switch (byteOrder)
            {
                case ByteOrder.AB_CD:
                    index = 0;
                    for (int i = 0; i < outputUshortArray.Length; i++)
                    {
                        inputByteArray[Math.Abs((i + 1) - inputs.Length) - index] = inputs[i + index + 1];
                        inputByteArray[Math.Abs((i + 1) - inputs.Length) - index - 1] = inputs[i + index];
                        index += 1;
                    }
                    break;
                case ByteOrder.BA_DC:
                    index = 0;
                    for (int i = 0; i < outputUshortArray.Length; i++)
                    {
                        inputByteArray[Math.Abs((i + 1) - inputs.Length) - index] = inputs[i + index];
                        inputByteArray[Math.Abs((i + 1) - inputs.Length) - index - 1] = inputs[i + index + 1];
                        index += 1;
                    }
                    break;
                case ByteOrder.CD_AB:
                    index = 0;
                    for (int i = 0; i < outputUshortArray.Length; i++)
                    {
                        inputByteArray[i + index] = inputs[i + index];
                        inputByteArray[i + index + 1] = inputs[i + index + 1];
                        index += 1;
                    }
                    break;
                case ByteOrder.DC_BA:
                    index = 0;
                    for (int i = 0; i < outputUshortArray.Length; i++)
                    {
                        inputByteArray[i + index] = inputs[i + index + 1];
                        inputByteArray[i + index + 1] = inputs[i + index];
                        index += 1;
                    }
                    break;
                default:
                    return null;
            }
            
            index = 0;
            // Each pair is read back through BitConverter, so on a little-endian machine the first
            // byte of a pair becomes the register's low byte.
            for (int i = 0; i < inputByteArray.Length; i += 2)
            {
                byte[] bytes = new byte[2];
                bytes[0] = inputByteArray[i];
                bytes[1] = inputByteArray[i + 1];
                outputUshortArray[index] = BitConverter.ToUInt16(bytes, 0);
                index += 1;
            }

            return outputUshortArray;
        }

        /// <summary>
        /// Byte 3 of the arranged array becomes the first octet. With AB_CD, registers 0xC0A8,
        /// 0x0101 give 192.168.1.1.
        /// </summary>
        private static string GetIpAddressOrSubnet(ushort[] inputs, ByteOrder byteOrder)
        {
            byte[] bytes = GetByteArray(inputs, byteOrder);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Convert.ToString(bytes[3])).Append(".").Append(Convert.ToString(bytes[2])).Append(".").Append(Convert.ToString(bytes[1])).Append(".").Append(Convert.ToString(bytes[0]));
            return stringBuilder.ToString();
        }

        private static ushort[] GetIpAddressOrSubnet(string input, ByteOrder byteOrder)
        {
            // Any part count other than four throws here, and each part must parse as a byte from
            // 0 to 255 or Convert.ToByte throws.
            var splittedInput = input.Split(new[] { '.' });
            if (splittedInput.Length != 4)
            {
                throw new Exception("IP Address is incorrect");
            }
            var outputBytes = new[] { Convert.ToByte(splittedInput[3]), Convert.ToByte(splittedInput[2]), Convert.ToByte(splittedInput[1]), Convert.ToByte(splittedInput[0]) };
            return GetUshortArray(outputBytes, byteOrder);
        }

        private static string GetHostname(ushort[] inputs, ByteOrder byteOrder)
        {
            byte[] bytes = GetByteArray(inputs, byteOrder);
            var output = new StringBuilder();
            // Bytes are read from last to first, each one taken as a character code from 0 to 255,
            // and zero bytes are then removed wherever they occur.
            for (int i = bytes.Length - 1; i >= 0; i--)
                output.Append(Convert.ToChar(bytes[i]));
            return output.ToString().Replace("\0", ""); 
        }

        private static ushort[] GetHostname(string input, ByteOrder byteOrder)
        {
            // The result is always 16 bytes, or eight registers. Characters fill from the end
            // backwards, so the first character lands in byte 15 and unused leading bytes stay
            // zero for the reader to strip. A name longer than 16 characters drives the index
            // below 0 and throws, and so does a character above code 255 in Convert.ToByte.
            var outputBytes = new byte[16];
            int index = 15;
            for (int i = 0; i < input.Length; i++)
            {
                outputBytes[index] = Convert.ToByte(Convert.ToChar(input.Substring(i, 1)));
                index--;
            }
            return GetUshortArray(outputBytes, byteOrder);
        }
        #endregion
    }
}
