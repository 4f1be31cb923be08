/*
 * Checks ModbusDevice and its configuration without any connection. It covers that CreateCopy and
 * Clone copy deeply, and how Setting.Value refuses values by data type and range while setting
 * IsDirty only on accepted changes. It also checks that the loaded definition holds each register
 * the device jobs write, that UpdateAllSettingsIsDirty sets every flag, and how
 * DeviceRegistrationService finds devices and hands out copies. TestDevices supplies every device.
 */
using System;
using System.Linq;
using Device.Base.Classes;
using Device.Base.Types;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// The device model: copies, setting value rules, dirty flags and the registered devices.
    /// </summary>
    public class DeviceModelTests
    {
        [Fact]
        public void CloneAndCreateCopyShareNothingWithTheOriginal()
        {
            var device = TestDevices.Tcp(502);
            device.NewCommunicationSettings = new CommunicationSettings { SlaveId = 4 };

            var copy = (ModbusDevice)device.CreateCopy();
            var clone = (ModbusDevice)device.Clone();
            // Only the copy and the clone are changed. The original keeps setting 3 at 100, port
            // 502 and slave id 4, so none of these objects is shared.
            copy.Configuration.Settings[3].Value = 500;
            copy.CurCommunicationSettings.PortNumber = 1;
            copy.NewCommunicationSettings.SlaveId = 5;
            clone.Configuration.Settings[3].Value = 600;

            Assert.Equal(100, Convert.ToInt32(device.Configuration.Settings[3].Value));
            Assert.Equal(502, device.CurCommunicationSettings.PortNumber);
            Assert.Equal(4, device.NewCommunicationSettings.SlaveId);
            Assert.Equal(SystemTypeA.ThreePhaseFourWire, copy.Configuration.Settings[1].Value);
            Assert.Equal("127.0.0.1", clone.CurCommunicationSettings.IpAddress);
            // The copy gets its own reader and validator of the same types.
            Assert.IsType<ModbusTcpSettingsReader>(copy.SettingsReader);
            Assert.IsType<DeviceValidator>(copy.Validator);
        }

        [Fact]
        public void SettingValueRejectsWhatItsTypeAndRangeForbid()
        {
            var settings = TestDevices.Load().Configuration.Settings;

            // Zero, a non-number and null are all refused, so setting 3 keeps 100.
            settings[3].Value = 0;
            settings[3].Value = "many";
            settings[3].Value = null;
            // A 300 octet, a three-part subnet and an empty hostname are refused as well. Refused
            // values leave every IsDirty flag false.
            settings[81].Value = "192.168.1.300";
            settings[85].Value = "255.255.255";
            settings[89].Value = "";
            Assert.Equal(100, Convert.ToInt32(settings[3].Value));
            Assert.Equal("192.168.0.100", settings[81].Value);
            Assert.Equal("255.255.255.0", settings[85].Value);
            Assert.Equal("meter", settings[89].Value);
            Assert.DoesNotContain(settings.Values, s => s.IsDirty);

            // The demand period takes 29.6 and stores DemandPeriod.Thirty. Setting 3 accepts
            // 99999, and only this accepted change makes it dirty.
            settings[17].Value = 29.6;
            settings[3].Value = 99999;
            Assert.Equal(DemandPeriod.Thirty, settings[17].Value);
            Assert.Equal(99999, settings[3].Value);
            Assert.True(settings[3].IsDirty);

            // A setting with a data type and no limits accepts null.
            var unlimited = new Setting { DataType = ModbusDataTypes.Int16, Value = 5 };
            unlimited.Value = null;
            Assert.Null(unlimited.Value);
        }

        [Fact]
        public void DeviceDefinitionsHoldEveryRegisterTheJobsUse()
        {
            var device = TestDevices.Load();
            int[] registers =
            {
                device.SlaveIdRegister, device.Rs485Register, device.FactoryResetRegister, device.ResetDemandRegister,
                device.MinResetRegister, device.MaxResetRegister, device.ResetParameterRegister,
                device.EnergyDigitResetRegister, device.ResetRunHoursRegister, 81, 83, 85, 87, 89
            };

            // Each register a reset or communication job uses must be a key, and each key must
            // equal its setting's Id, since settings are looked up by register.
            Assert.All(registers, r => Assert.True(device.Configuration.Settings.ContainsKey(r), "register " + r));
            Assert.All(device.Configuration.Settings, s => Assert.Equal(s.Key, s.Value.Id));
            Assert.Equal(81, device.IpAddressRegister);
            // The password register has no entry among the settings.
            Assert.DoesNotContain(device.Configuration.Settings.Keys, r => r == device.PasswordRegister);
        }

        [Fact]
        public void UpdateAllSettingsIsDirtySetsEveryFlag()
        {
            var configuration = TestDevices.Load().Configuration;
            // Setting 3 is made dirty first, so the false call is seen to clear a flag that was
            // set.
            configuration.Settings[3].Value = 7;

            configuration.UpdateAllSettingsIsDirty(false);
            Assert.DoesNotContain(configuration.Settings.Values, s => s.IsDirty);
            configuration.UpdateAllSettingsIsDirty(true);
            Assert.All(configuration.Settings.Values, s => Assert.True(s.IsDirty));
        }

        [Fact]
        public void DeviceRegistrationServiceFindsDevicesByModelAndCreatesFreshCopies()
        {
            var service = new DeviceRegistrationService();
            var registered = TestDevices.Load();
            service.RegisterDevice(registered);

            Assert.Equal(new[] { "Energy Meter" }, service.GetDeviceNames());
            Assert.Same(registered, service.GetDevice("Energy Meter"));
            // Lookup by model name is case-sensitive.
            Assert.Null(service.GetDevice("energy meter"));

            // CreateDevice matches on both brand and model. It returns a new device with its own
            // settings under the same keys; another brand gives null.
            var created = service.CreateDevice(new ModbusDevice { Brand = "Modbus", Model = "Energy Meter" });
            Assert.NotSame(registered, created);
            Assert.NotSame(registered.Configuration.Settings[3], created.Configuration.Settings[3]);
            Assert.Equal(registered.Configuration.Settings.Keys, created.Configuration.Settings.Keys);
            Assert.Null(service.CreateDevice(new ModbusDevice { Brand = "Other", Model = "Energy Meter" }));
        }
    }
}
