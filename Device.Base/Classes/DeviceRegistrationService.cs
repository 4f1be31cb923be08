using System.Collections.Generic;
using System.Linq;
using Device.Base.Interfaces;

namespace Device.Base.Classes
{
    public class DeviceRegistrationService : IDeviceRegistrationService
    {
        /// <summary>
        /// Registration order is kept, and the same device can be added more than once.
        /// </summary>
        private readonly List<IDevice> _registeredDevices = new List<IDevice>();

        public DeviceRegistrationService()
        {
        }

        public void RegisterDevice(IDevice device)
        {
            _registeredDevices.Add(device);
        }

        public List<string> GetDeviceNames()
        {
            return _registeredDevices.Select(d => d.Model).ToList();
        }
        /// <summary>
        /// All registered devices
        /// </summary>
        /// <returns>List of devices</returns>
        public List<IDevice> GetRegisteredDevices()
        {
            // Returns the internal list itself, so callers' changes affect the registry.
            return _registeredDevices;
        }

        public IDevice GetDevice(string name)
        {
            // Exact, case-sensitive match; returns the first registered match, or null when none
            // matches.
            return _registeredDevices.Find(d => d.Model == name);
        }

        /// <summary>
        /// A fresh copy of the registered device with the same brand and model, or null.
        /// </summary>
        public IDevice CreateDevice(IDevice device)
        {
            return _registeredDevices.Find(d => d.Brand == device.Brand && d.Model == device.Model)?.CreateCopy();
        }
    }
}
