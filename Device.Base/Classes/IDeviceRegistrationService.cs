/*
 * Device registry contract: register devices, list their names or instances, look one up by name,
 * and create a device from a given one.
 */
using System.Collections.Generic;
using Device.Base.Interfaces;

namespace Device.Base.Classes
{
    public interface IDeviceRegistrationService
    {
        void RegisterDevice(IDevice device);
        List<string> GetDeviceNames();
        IDevice GetDevice(string name);
        List<IDevice> GetRegisteredDevices();
        IDevice CreateDevice(IDevice device);
    }
}
