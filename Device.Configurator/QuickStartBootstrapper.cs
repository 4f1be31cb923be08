using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Device.Base.BaseClasses;
using Device.Base.Classes;
using Device.Base.Interfaces;
using Device.Base.ViewModels;
using Device.Base.Views;
using Device.Configurator.Interfaces;
using Device.Configurator.ViewModels;
using Device.Configurator.Views;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Newtonsoft.Json;
using Unity;

namespace Device.Configurator
{
    /// <summary>
    /// Starts the program: creates the Unity container, registers the program's classes, the views
    /// by the names they are navigated to and the devices of the device definitions, then shows the
    /// Shell with the Home view.
    /// </summary>
    internal class QuickStartBootstrapper
    {
        private const string DeviceDefinitions = "DeviceDefinitions.json";

        public void Run()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDeviceRegistrationService, DeviceRegistrationService>();
            container.RegisterSingleton<IDeviceViewModel, DeviceViewModel>();
            container.RegisterSingleton<IShellViewModel, ShellViewModel>();
            container.RegisterSingleton<IWizardViewModel, WizardViewModel>();
            container.RegisterSingleton<object, Home>(StringConst.SHELLHOMEVIEW);
            container.RegisterSingleton<object, MenuView>(StringConst.SHELLHOMEMENU);

            // Each device of the definitions is registered, and its screen under its view name.
            var registrationService = container.Resolve<IDeviceRegistrationService>();
            string definitions = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DeviceDefinitions));
            foreach (ModbusDevice device in JsonConvert.DeserializeObject<List<ModbusDevice>>(definitions))
            {
                registrationService.RegisterDevice(device);
                container.RegisterSingleton<object, DeviceView>(device.ConfigViewName);
            }

            var shell = container.Resolve<Shell>();
            Application.Current.MainWindow = shell;
            shell.Show();
            container.Resolve<IRegionManager>().RequestNavigate(StringConst.MAINREGION, StringConst.SHELLHOMEVIEW);
        }
    }
}
