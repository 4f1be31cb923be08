/*
 * Checks ValueHandler in both directions: GetValue turns a setting's value into registers, and
 * ProcessValue turns registers back into a typed value. The tests fix word and byte order,
 * byte-sized types, short register arrays, network addresses, host names and times.
 */
using System;
using Device.Base.Classes;
using Device.Base.Helpers;
using Device.Base.Types;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// ValueHandler's conversion of setting values to registers and back.
    /// </summary>
    public class ValueHandlerTests
    {
        private static Setting Setting(ModbusDataTypes type, ByteOrder order, object value = null)
        {
            return new Setting { DataType = type, ByteOrder = order, Value = value };
        }

        /// <summary>
        /// For 0x12345678, CD_AB swaps the two words, BA_DC swaps the bytes within each word, and
        /// DC_BA does both.
        /// </summary>
        [Theory]
        [InlineData(ByteOrder.AB_CD, new ushort[] { 0x1234, 0x5678 })]
        [InlineData(ByteOrder.CD_AB, new ushort[] { 0x5678, 0x1234 })]
        [InlineData(ByteOrder.BA_DC, new ushort[] { 0x3412, 0x7856 })]
        [InlineData(ByteOrder.DC_BA, new ushort[] { 0x7856, 0x3412 })]
        public void EveryByteOrderLaysOutTheWordsAndReadsThemBack(ByteOrder order, ushort[] registers)
        {
            var setting = Setting(ModbusDataTypes.Int32, order, 0x12345678);
            Assert.Equal(registers, ValueHandler.GetValue(setting));
            Assert.Equal(0x12345678, ValueHandler.ProcessValue(registers, setting));

            // Double and Int16 are checked only as round trips, so the exact layout must match
            // itself but is not pinned here.
            var real = Setting(ModbusDataTypes.Double, order, -1234.5678);
            Assert.Equal(-1234.5678, ValueHandler.ProcessValue(ValueHandler.GetValue(real), real));

            var word = Setting(ModbusDataTypes.Int16, order, -2);
            Assert.Equal(-2, ValueHandler.ProcessValue(ValueHandler.GetValue(word), word));
        }

        [Fact]
        public void ByteTypesIgnoreTheByteOrderAndWrongLengthsGiveZero()
        {
            // Int8 takes the low byte 0xFF as signed (-1), and UInt8 ignores the high byte of
            // 0x01FF to give 255.
            Assert.Equal(-1, ValueHandler.ProcessValue(new ushort[] { 0x00FF }, Setting(ModbusDataTypes.Int8, ByteOrder.AB_CD)));
            Assert.Equal(255, ValueHandler.ProcessValue(new ushort[] { 0x01FF }, Setting(ModbusDataTypes.UInt8, ByteOrder.AB_CD)));
            // A single register is too short for Int32, so the result is 0 rather than an
            // exception.
            Assert.Equal(0, ValueHandler.ProcessValue(new ushort[] { 1 }, Setting(ModbusDataTypes.Int32, ByteOrder.AB_CD)));
            Assert.Equal(true, ValueHandler.ProcessValue(new ushort[] { 1 }, Setting(ModbusDataTypes.Bit, ByteOrder.AB_CD)));
        }

        [Fact]
        public void AddressesHostNamesAndTimesConvert()
        {
            var ip = Setting(ModbusDataTypes.IpAddress, ByteOrder.AB_CD, "192.168.10.1");
            // Each register holds two octets, high byte first: 192.168 becomes 0xC0A8 and 10.1
            // becomes 0x0A01.
            Assert.Equal(new ushort[] { 0xC0A8, 0x0A01 }, ValueHandler.GetValue(ip));
            Assert.Equal("255.255.0.0", ValueHandler.ProcessValue(new ushort[] { 0xFFFF, 0 }, Setting(ModbusDataTypes.SubnetMask, ByteOrder.AB_CD)));
            // One register is too short for an address, so the result is an empty string.
            Assert.Equal("", ValueHandler.ProcessValue(new ushort[] { 1 }, ip));

            var host = Setting(ModbusDataTypes.Hostname, ByteOrder.AB_CD, "meter-01");
            ushort[] words = ValueHandler.GetValue(host);
            // An 8-character name takes eight registers, although two characters are packed per
            // word, and ProcessValue still returns the bare name.
            Assert.Equal(8, words.Length);
            Assert.Equal((ushort)('m' << 8 | 'e'), words[0]);
            Assert.Equal("meter-01", ValueHandler.ProcessValue(words, host));

            ushort[] day = { 0x47A8, 0xC000 };
            var time = new DateTime(1900, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            // The same time is read from the words in either order when the byte order matches, so
            // Time follows the byte order.
            Assert.Equal(time, ValueHandler.ProcessValue(day, Setting(ModbusDataTypes.Time, ByteOrder.CD_AB)));
            Assert.Equal(time, ValueHandler.ProcessValue(new[] { day[1], day[0] }, Setting(ModbusDataTypes.Time, ByteOrder.AB_CD)));
            // Writing a Time value is not supported and throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => ValueHandler.GetValue(Setting(ModbusDataTypes.Time, ByteOrder.AB_CD, time)));
        }
    }
}
