/*
 * Plain serializable record of a device's brand, model, icon, image and view names, with no logic
 * of its own.
 */
using System;
using Device.Base.Interfaces;

namespace Device.Base.Classes
{
    [Serializable]
    public class DeviceRegistration : IDeviceRegistration
    {
        public string Brand { get; set; }
        public string Model { get; set; }
        public string DeviceIcon { get; set; }
        public string DeviceImage { get; set; }
        public string ViewModelName { get; set; }
        public string ConfigViewName { get; set; }
    }
}
