using System.Linq;
using Device.Base.Interfaces;

namespace Device.Base.Classes
{
    /// <summary>
    /// A device's settings may be written when every setting holds a value and the communication
    /// settings to be sent have no error.
    /// </summary>
    public class DeviceValidator : IValidator
    {
        public bool Validate(IDevice device)
        {
            return device.Configuration.Settings.Values.All(s => s.Value != null)
                   && string.IsNullOrEmpty(device.NewCommunicationSettings?.Error);
        }
    }
}
