using System;
using System.Security.Cryptography;
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Extensions;
using Device.Base.Interfaces;
using Device.Base.Types;
using Device.Configurator;
using Device.Configurator.ViewModels;
using ConfiguratorResources = Device.Configurator.Resources;
using Microsoft.Practices.Prism.PubSubEvents;
using Newtonsoft.Json;
using Unity;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// The configurator's parts that run without WPF: the device files and the device wizard.
    /// </summary>
    public class ConfiguratorTests
    {
        // The JSON settings App.OnStartup makes the default.
        private static readonly JsonSerializerSettings AppSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore
        };

        private static string Password(long machineId)
        {
            return ConfiguratorResources.KeyPrefix + HashHelper.GenerateKey(BitConverter.GetBytes(machineId)) + ConfiguratorResources.KeySuffix;
        }

        [Fact]
        public void ASavedDeviceReopensWithItsSettingsAndOnlyOnThisMachine()
        {
            var device = TestDevices.Rtu("/dev/ttyS0", DeviceType.ProgrammingCable, 7);
            device.Configuration.Settings[1].Value = 2;
            device.Configuration.Settings[5].Value = 12.5f;
            device.Configuration.Settings.Remove(19);

            string file = JsonConvert.SerializeObject(device, AppSettings).SymmetricEncode(ConfiguratorResources.Salt, Password(HashHelper.GenerateDeviceId()));
            var reopened = JsonConvert.DeserializeObject<ModbusDevice>(
                file.SymmetricDecode(ConfiguratorResources.Salt, Password(HashHelper.GenerateDeviceId())), AppSettings);

            Assert.Equal(DeviceType.ProgrammingCable, reopened.DeviceType);
            Assert.Equal("/dev/ttyS0", reopened.CurCommunicationSettings.PortName);
            Assert.Equal(7, reopened.CurCommunicationSettings.SlaveId);
            Assert.Equal(SystemTypeA.ThreePhaseThreeWire, reopened.Configuration.Settings[1].Value);
            Assert.Equal(12.5f, Convert.ToSingle(reopened.Configuration.Settings[5].Value));
            Assert.Equal("192.168.0.100", reopened.Configuration.Settings[81].Value);
            Assert.IsType<DeviceValidator>(reopened.Validator);

            var registrationService = new DeviceRegistrationService();
            registrationService.RegisterDevice(TestDevices.Load());
            Assert.False(reopened.Configuration.Settings.ContainsKey(19));
            Assert.True(registrationService.CreateDevice(reopened).Configuration.Settings.ContainsKey(19));

            Assert.ThrowsAny<CryptographicException>(() => file.SymmetricDecode(ConfiguratorResources.Salt, Password(HashHelper.GenerateDeviceId() + 1)));
        }

        [Fact]
        public void TheWizardWalksFromTheDeviceToItsProtocolAndFinishes()
        {
            var container = new UnityContainer();
            var ag = new EventAggregator();
            var registrationService = new DeviceRegistrationService();
            registrationService.RegisterDevice(TestDevices.Load());
            container.RegisterInstance<IDeviceRegistrationService>(registrationService);
            var closed = 0;
            ag.GetEvent<CloseAddSourceWizard>().Subscribe(o => closed++);
            var wizard = new WizardViewModel(container, ag, null);

            wizard.Device = null;
            wizard.IsStopValidating = true;
            wizard.Initialize();
            Assert.Single(wizard.DeviceList);
            Assert.False(wizard.NextButtonEnabled);
            wizard.NextCommand.Execute("1");
            wizard.FinishCommand.Execute("1");
            Assert.False(wizard.Step21Visible);
            Assert.Equal(0, closed);

            wizard.SelectedDeviceChangedCommand.Execute(wizard.DeviceList[0]);
            Assert.True(wizard.NextButtonEnabled);
            Assert.False(wizard.FinishButtonEnabled);
            wizard.NextCommand.Execute("1");
            Assert.True(wizard.Step21Visible);
            Assert.False(wizard.Step1Visible);
            Assert.True(wizard.PreviousButtonEnabled);
            Assert.True(wizard.FinishButtonEnabled);

            wizard.PreviousCommand.Execute("2.1");
            Assert.True(wizard.Step1Visible);
            Assert.False(wizard.Step21Visible);

            wizard.NextCommand.Execute("1");
            wizard.Device.ModbusRtuSelected = true;
            wizard.FinishCommand.Execute("2.1");
            Assert.Equal(1, closed);
            Assert.Equal(DeviceType.RtuDevice, wizard.Device.DeviceType);
        }
    }
}
