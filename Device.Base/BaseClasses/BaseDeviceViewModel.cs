/*
 * Extends the validating view model with the list of serial ports found on the machine and the
 * port the user picked.
 */
using System.Collections.Generic;
using System.Linq;
using Device.Base.Extensions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Device.Base.BaseClasses
{

    /// <summary>
    /// Provides generic properties an device commands
    /// </summary>
    public class BaseDeviceViewModel : ValidatingViewModel
    {
        private List<string> _serialPorts;
        private string _selectedPort;

        public BaseDeviceViewModel(IUnityContainer uc, IEventAggregator ag, IRegionManager rg) : base(uc, ag, rg)
        {
            SerialPorts = LoadSerialPorts();
        }

        public List<string> SerialPorts
        {
            get => _serialPorts;
            private set => SetProperty(ref _serialPorts, value);
        }

        public string SelectedPort
        {
            get => _selectedPort;
            set => SetProperty(ref _selectedPort, value);
        }


        /// <summary>
        /// Load all available serial ports
        /// </summary>
        private List<string> LoadSerialPorts()
        {
            // Read once in the constructor, so ports attached later show up only in a new view
            // model; the default string ordering puts COM10 before COM2.
            var ports = System.IO.Ports.SerialPort.GetPortNames();
            return ports.OrderBy(s => s).ToList();
        }
    }
}
