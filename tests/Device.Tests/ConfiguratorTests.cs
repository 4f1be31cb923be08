/*
 * Drives WizardViewModel without a window. A Unity container supplies a DeviceRegistrationService
 * holding the test device, and an EventAggregator carries CloseAddSourceWizard, which is counted
 * to see when the wizard closes. The steps are walked in order: nothing selected, device chosen,
 * step 2.1, back, and finish.
 */
using Device.Base.Classes;
using Device.Base.Events;
using Device.Base.Interfaces;
using Device.Base.Types;
using Device.Configurator.ViewModels;
using Microsoft.Practices.Prism.PubSubEvents;
using Unity;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// The configurator's part that runs without WPF: the device wizard.
    /// </summary>
    public class ConfiguratorTests
    {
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

            // With no device and validation stopped, Initialize can run before anything is
            // selected.
            wizard.Device = null;
            wizard.IsStopValidating = true;
            wizard.Initialize();
            Assert.Single(wizard.DeviceList);
            Assert.False(wizard.NextButtonEnabled);
            // Without a selected device, Next and Finish change nothing: step 2.1 stays hidden and
            // no close event is published.
            wizard.NextCommand.Execute("1");
            wizard.FinishCommand.Execute("1");
            Assert.False(wizard.Step21Visible);
            Assert.Equal(0, closed);

            wizard.SelectedDeviceChangedCommand.Execute(wizard.DeviceList[0]);
            Assert.True(wizard.NextButtonEnabled);
            Assert.False(wizard.FinishButtonEnabled);
            // The command parameter names the step being left. "1" moves to step 2.1, where
            // Previous and Finish become available.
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
            // Finishing from 2.1 publishes the close event once and turns the RTU choice into
            // DeviceType.RtuDevice.
            wizard.FinishCommand.Execute("2.1");
            Assert.Equal(1, closed);
            Assert.Equal(DeviceType.RtuDevice, wizard.Device.DeviceType);
        }
    }
}
