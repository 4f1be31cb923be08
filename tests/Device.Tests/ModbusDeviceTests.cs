/*
 * Runs ModbusDevice's ReadSettings, WriteSettings, WriteSetting, WriteCommunicationSettings and
 * UpdatePassword against an in-process ModbusSlave. The slave is reached over TCP on a port from
 * ListenTcp(0), or over a SerialLine whose two ports join the device to it. Each test fills the
 * slave's holding registers, runs one operation and compares registers or settings afterward.
 * Every operation returns an empty string on success and error text otherwise, so the tests assert
 * on that text. Here a setting with Id n lies at register n-1, and a two-register value uses
 * registers n-1 and n.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Device.Base.Classes;
using Device.Base.Types;
using Device.Resources.Resources;
using Meter;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// ModbusDevice's reads and writes against the meter stand-in over Modbus TCP, RTU and the
    /// programming cable.
    /// </summary>
    public class ModbusDeviceTests
    {
        [Fact]
        public void ReadSettingsOverTcpReadsTheCommunicationSettingsAndReportsProgress()
        {
            using (var meter = new ModbusSlave(1))
            {
                // Port 0 lets the system choose a free port; ListenTcp returns it, and the device
                // is built with it.
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                // Register 10 feeds setting 11, the slave id. Registers 80 and 81 hold one octet
                // per byte, so 0x0A00 and 0x0005 give 10.0.0.5. Register 87 is the low word of the
                // port, 1502.
                meter.HoldingRegisters[10] = 7;
                meter.HoldingRegisters[80] = 0x0A00;
                meter.HoldingRegisters[81] = 0x0005;
                meter.HoldingRegisters[87] = 1502;
                var tasks = new List<string>();
                var progress = new List<int>();
                device.SettingsReader.TaskChanged += (s, e) => tasks.Add(e.PropertyName);
                device.SettingsReader.ProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);

                Assert.Equal("", device.ReadSettings());

                Assert.Equal(7, Convert.ToInt32(device.Configuration.Settings[11].Value));
                Assert.Equal("10.0.0.5", device.Configuration.Settings[81].Value);
                Assert.Equal(1502, Convert.ToInt32(device.Configuration.Settings[87].Value));
                // Values read from the device are not marked dirty.
                Assert.False(device.Configuration.Settings[81].IsDirty);
                Assert.Contains(tasks, t => t.StartsWith(DeviceStrings.progressReading));
                Assert.Equal(100, progress.Last());
                // After a successful read, the new communication settings equal the current ones.
                Assert.Equal(device.CurCommunicationSettings, device.NewCommunicationSettings);

                // A device whose type was never assigned is answered, not failed with a null reference.
                var untyped = new ModbusDevice { CurCommunicationSettings = device.CurCommunicationSettings, Configuration = device.Configuration };
                Assert.Equal(DeviceStrings.errorDeviceIsNotTcp, untyped.ReadSettings());
            }
        }

        [Fact]
        public void ReadSettingsOverRtuReadsEveryReadableSetting()
        {
            using (var line = new SerialLine())
            using (var meter = new ModbusSlave(3))
            {
                meter.ListenSerial(line.MeterPort);
                // Register 0 = 2 gives ThreePhaseThreeWire for setting 1. Register 2 = 1 is the
                // high word of setting 3, so 1 × 65536 + 0 = 65536.
                meter.HoldingRegisters[0] = 2;
                meter.HoldingRegisters[2] = 1;
                var device = TestDevices.Rtu(line.DevicePort, slaveId: 3);

                Assert.Equal("", device.ReadSettings());

                Assert.Equal(SystemTypeA.ThreePhaseThreeWire, device.Configuration.Settings[1].Value);
                Assert.Equal(65536, Convert.ToInt32(device.Configuration.Settings[3].Value));
            }
        }

        [Fact]
        public void TheProgrammingCableAlwaysTalksToSlaveOne()
        {
            using (var line = new SerialLine())
            using (var meter = new ModbusSlave(1))
            {
                meter.ListenSerial(line.MeterPort);
                meter.HoldingRegisters[10] = 42;
                // The device is built with slave id 9, yet it reads from and writes to the slave
                // answering as 1.
                var device = TestDevices.Rtu(line.DevicePort, DeviceType.ProgrammingCable, slaveId: 9);

                Assert.Equal("", device.ReadSettings());
                Assert.Equal(42, Convert.ToInt32(device.Configuration.Settings[11].Value));

                device.Configuration.Settings[3].Value = 77;
                Assert.Equal("", device.WriteSettings(false));
                // Setting 3's value 77 lands in its low word, register 3.
                Assert.Equal(77, meter.HoldingRegisters[3]);
            }
        }

        [Fact]
        public void ReadErrorsComeBackAsText()
        {
            using (var meter = new ModbusSlave(1, 50))
            using (var line = new SerialLine())
            using (var rtuMeter = new ModbusSlave(1, 5))
            {
                // This slave answers with exception code 2, which Modbus defines as illegal data
                // address, and the text carries that code.
                var refused = TestDevices.Tcp(meter.ListenTcp(0));
                Assert.Contains("exception code 2", refused.ReadSettings());

                // Same port but slave id 2: the slave answers only id 1, so the read returns error
                // text.
                var silent = TestDevices.Tcp(refused.CurCommunicationSettings.PortNumber, slaveId: 2);
                Assert.NotEqual("", silent.ReadSettings());

                rtuMeter.ListenSerial(line.MeterPort);
                rtuMeter.HoldingRegisters[0] = 1;
                var rtu = TestDevices.Rtu(line.DevicePort);
                string result = rtu.ReadSettings();
                Assert.Contains(DeviceStrings.errorUnableToReadSetting, result);
                // The setting read before the failure keeps its value: register 0 = 1 gave
                // OnePhaseTwoWire.
                Assert.Equal(SystemTypeA.OnePhaseTwoWire, rtu.Configuration.Settings[1].Value);

                // Nothing listens on port 1, so the connection fails.
                Assert.StartsWith(DeviceStrings.errorCouldNotConnectToDevice, TestDevices.Tcp(1).ReadSettings());
            }
        }

        [Fact]
        public void WriteSettingsWritesEveryWritableSettingButTheCommunicationSettings()
        {
            using (var line = new SerialLine())
            using (var meter = new ModbusSlave(1))
            {
                meter.ListenSerial(line.MeterPort);
                var device = TestDevices.Rtu(line.DevicePort);
                // 2.5f is 0x40200000 in IEEE 754, and registers 4 and 5 are expected to hold 0 and
                // then 0x4020.
                device.Configuration.Settings[5].Value = 2.5f;

                Assert.Equal("", device.WriteSettings(false));
                Assert.Equal(new ushort[] { 0, 0x4020 }, meter.HoldingRegisters.Skip(4).Take(2));
                // Unchanged setting 3 is written too, with its loaded 100.
                Assert.Equal(100, meter.HoldingRegisters[3]);
                // Registers 10 (slave id), 12 (RS-485 code) and 202 (written by the factory reset
                // below) stay 0: this write leaves them out.
                Assert.Equal(0, meter.HoldingRegisters[10]);
                Assert.Equal(0, meter.HoldingRegisters[12]);
                Assert.Equal(0, meter.HoldingRegisters[202]);
                // A successful write clears the dirty flag.
                Assert.False(device.Configuration.Settings[5].IsDirty);

                // As after Save, which marks every setting unchanged: Upload still writes them.
                device.Configuration.UpdateAllSettingsIsDirty(false);
                // Register 3 is cleared so the next write is seen to rewrite it even though no
                // setting is dirty.
                meter.HoldingRegisters[3] = 0;
                Assert.Equal("", device.WriteSettings(false));
                Assert.Equal(100, meter.HoldingRegisters[3]);

                // The local change is replaced by the read, which brings back the 2.5 written
                // above.
                device.Configuration.Settings[5].Value = 1f;
                Assert.Equal("", device.ReadSettings());
                Assert.Equal(2.5f, Convert.ToSingle(device.Configuration.Settings[5].Value));
            }
        }

        [Fact]
        public void AnExtraDeviceGetsTheSourcesSettingsAndKeepsItsOwnAddress()
        {
            using (var source = new ModbusSlave(1))
            using (var target = new ModbusSlave(1))
            {
                // Both slaves answer as 1 but hold different slave id and IP registers, so the
                // asserts can tell whose values reach the target.
                var device = TestDevices.Tcp(source.ListenTcp(0));
                source.HoldingRegisters[10] = 7;
                source.HoldingRegisters[80] = 0x0A00;
                source.HoldingRegisters[81] = 0x0005;
                target.HoldingRegisters[10] = 3;
                target.HoldingRegisters[80] = 0x0A00;
                target.HoldingRegisters[81] = 0x0009;
                Assert.Equal("", device.ReadSettings());

                // The copy keeps the source's settings; only its port moves to the target.
                var extraDevice = device.CreateCopy();
                extraDevice.NewCommunicationSettings.PortNumber = target.ListenTcp(0);
                Assert.Equal("", extraDevice.WriteSettings(true));

                Assert.Equal(3, target.HoldingRegisters[0]);
                Assert.Equal(100, target.HoldingRegisters[3]);
                Assert.Equal(3, target.HoldingRegisters[10]);
                Assert.Equal(new ushort[] { 0x0A00, 0x0009 }, target.HoldingRegisters.Skip(80).Take(2));
                Assert.All(target.HoldingRegisters.Skip(82).Take(14), r => Assert.Equal(0, r));
            }
        }

        [Fact]
        public void WriteSettingWritesOneResetRegister()
        {
            using (var meter = new ModbusSlave(1))
            {
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                // Writing the factory reset setting sets register 202 to 1 and leaves register 204
                // at 0.
                Assert.Equal("", device.WriteSetting(device.Configuration.Settings[device.FactoryResetRegister]));
                Assert.Equal(1, meter.HoldingRegisters[202]);
                Assert.Equal(0, meter.HoldingRegisters[204]);

                // With the slave's Size lowered to 100, the reset demand write fails and comes
                // back as errorUnableToWriteSetting text.
                meter.Size = 100;
                Assert.StartsWith(DeviceStrings.errorUnableToWriteSetting, device.WriteSetting(device.Configuration.Settings[device.ResetDemandRegister]));
            }
        }

        [Fact]
        public void WriteCommunicationSettingsOverRtuWritesSlaveIdAndRs485Code()
        {
            using (var line = new SerialLine())
            using (var meter = new ModbusSlave(1))
            {
                meter.ListenSerial(line.MeterPort);
                var device = TestDevices.Rtu(line.DevicePort);
                // The new settings start as a clone of the current ones, so only the values
                // changed below differ.
                device.NewCommunicationSettings = (Device.Base.Classes.CommunicationSettings)device.CurCommunicationSettings.Clone();
                device.NewCommunicationSettings.SlaveId = 12;
                device.NewCommunicationSettings.Baudrate = 19200;
                device.NewCommunicationSettings.Parity = System.IO.Ports.Parity.Even;

                Assert.Equal("", device.WriteCommunicationSettings());

                // The new slave id goes to register 10 and the code for 19200 baud, even parity
                // and one stop bit to register 12. On success the new settings become current.
                Assert.Equal(12, meter.HoldingRegisters[10]);
                Assert.Equal((ushort)Rs485SettingsB.B19200EvenS01, meter.HoldingRegisters[12]);
                Assert.Equal(12, device.CurCommunicationSettings.SlaveId);
            }
        }

        [Fact]
        public void WriteCommunicationSettingsOverTcpWritesTheAddressSettingsThatAReadReturns()
        {
            using (var meter = new ModbusSlave(1))
            {
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                device.NewCommunicationSettings = (Device.Base.Classes.CommunicationSettings)device.CurCommunicationSettings.Clone();
                device.NewCommunicationSettings.Gateway = "10.1.2.254";
                device.NewCommunicationSettings.Subnet = "255.255.0.0";
                device.NewCommunicationSettings.Hostname = "meter7";

                Assert.Equal("", device.WriteCommunicationSettings());
                Assert.Equal(new ushort[] { 0x0A01, 0x02FE }, meter.HoldingRegisters.Skip(82).Take(2));

                // An update of the gateway alone becomes current too.
                device.NewCommunicationSettings.Gateway = "10.1.2.1";
                Assert.Equal("", device.WriteCommunicationSettings());
                Assert.Equal("10.1.2.1", device.CurCommunicationSettings.Gateway);

                // The local hostname change is replaced by the read, which returns the hostname
                // and subnet written above.
                device.Configuration.Settings[89].Value = "other";
                Assert.Equal("", device.ReadSettings());
                Assert.Equal("meter7", device.Configuration.Settings[89].Value);
                Assert.Equal("255.255.0.0", device.Configuration.Settings[85].Value);
            }
        }

        [Fact]
        public void ARefusedCommunicationValueStopsTheUpdateBeforeAnythingIsWritten()
        {
            using (var meter = new ModbusSlave(1))
            {
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                device.NewCommunicationSettings = (Device.Base.Classes.CommunicationSettings)device.CurCommunicationSettings.Clone();
                // The slave id is valid but 300 is not an octet. The update fails before any
                // write, so register 10 stays 0 and the current slave id stays 1.
                device.NewCommunicationSettings.SlaveId = 5;
                device.NewCommunicationSettings.IpAddress = "10.0.0.300";

                Assert.StartsWith(DeviceStrings.errorUnableToWriteSetting, device.WriteCommunicationSettings());
                Assert.Equal(0, meter.HoldingRegisters[10]);
                Assert.Equal(1, device.CurCommunicationSettings.SlaveId);
            }
        }

        [Fact]
        public void UpdatePasswordSwitchesItOnChangesItAndSwitchesItOff()
        {
            using (var meter = new ModbusSlave(1))
            {
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                // Switching protection on writes the password to register 14 and sets
                // PasswordProtected.
                device.NewPasswordProtected = true;
                device.NewPassword = 1234;
                Assert.Equal("", device.UpdatePassword());
                Assert.Equal(1234, meter.HoldingRegisters[14]);
                Assert.True(device.PasswordProtected);

                // A changed password is written and becomes the current Password.
                device.NewPassword = 4321;
                Assert.Equal("", device.UpdatePassword());
                Assert.Equal(4321, meter.HoldingRegisters[14]);
                Assert.Equal(4321, device.Password);

                device.NewPasswordProtected = false;
                // Switching protection off writes 0 to register 14.
                Assert.Equal("", device.UpdatePassword());
                Assert.Equal(0, meter.HoldingRegisters[14]);
                Assert.False(device.PasswordProtected);
            }
        }

        [Fact]
        public void AProtectedDeviceNeedsItsPassword()
        {
            using (var meter = new ModbusSlave(1, 10))
            {
                var device = TestDevices.Tcp(meter.ListenTcp(0));
                // The device is protected but has no current Password, so both operations stop
                // with errorPasswordNotSupplied.
                device.PasswordProtected = true;
                device.NewPasswordProtected = true;
                device.NewPassword = 1;
                device.Configuration.Settings[3].Value = 5;
                Assert.Equal(DeviceStrings.errorPasswordNotSupplied, device.WriteSettings(false));
                Assert.Equal(DeviceStrings.errorPasswordNotSupplied, device.UpdatePassword());

                device.Password = 99;
                // Once a password is given, writing the current password fails on this slave, so
                // the operation returns errorFailedToWriteCurrentPassword.
                Assert.Equal(DeviceStrings.errorFailedToWriteCurrentPassword, device.WriteSettings(false));
                // Switching protection off fails the same way, so it too needs the current
                // password to be written.
                device.NewPasswordProtected = false;
                Assert.Equal(DeviceStrings.errorFailedToWriteCurrentPassword, device.UpdatePassword());
            }
        }
    }
}
