/*
 * Wizard window around the wizard view model. The constructor clears the view model's device,
 * turns validation off, initializes the view model and subscribes Finish to CloseAddSourceWizard.
 * When that event is published, Finish copies the created device into Device, unsubscribes and
 * closes the window with a true result. Pressing the left mouse button drags the window.
 */
using System.Windows;
using System.Windows.Input;
using Device.Base.Interfaces;
using System;
using Device.Base.Events;
using Device.Base.Extensions;
using Device.Configurator.Interfaces;
using Device.Configurator.ViewModels;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Device.Configurator.Views.Wizard
{
    /// <summary>
    /// Interaction logic for DeviceWizard.xaml
    /// </summary>
    public partial class DeviceWizard : Window
    {
        private readonly IWizardViewModel _vm;
        private readonly IEventAggregator _ag;

        /// <summary>
        /// Stays null if the window closes without Finish or if the view model has no device.
        /// </summary>
        public IDevice Device { get; set; }

        public DeviceWizard(IWizardViewModel vm, IEventAggregator ag)
        {
            _vm = vm;
            _ag = ag;
            DataContext = vm;
            // Cleared before Initialize, so a device from an earlier run of the wizard is not
            // carried over.
            _vm.Device = null;
            _vm.IsStopValidating = true;
            _vm.Initialize();
            InitializeComponent();
            ag.GetEvent<CloseAddSourceWizard>().Subscribe(Finish);
        }

        /// <summary>
        /// Sets the default properties of the created device binded to the view
        /// </summary>
        /// <param name="ignore"></param>
        void Finish(object ignore)
        {
            if (_vm != null && _vm.Device != null)
            {
                Device = _vm.Device;
            }

            _ag.GetEvent<CloseAddSourceWizard>().Unsubscribe(Finish);
            // Setting DialogResult throws when the window was not shown with ShowDialog or is
            // already closed. The empty catch ignores that case.
            try { DialogResult = true; } catch { }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
