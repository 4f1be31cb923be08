/*
 * Identity and view-name properties describing a device for registration; IDevice declares the
 * same six.
 */
namespace Device.Base.Interfaces
{
    public interface IDeviceRegistration
    {
        string Brand { get; set; }
        string Model { get; set; }
        string DeviceIcon { get; set; }
        string DeviceImage { get; set; }
        string ViewModelName { get; set; }
        string ConfigViewName { get; set; }
    }
}
