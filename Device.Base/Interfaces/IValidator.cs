/*
 * Decides from a device's state whether it is valid, as a boolean.
 */
namespace Device.Base.Interfaces
{
    public interface IValidator
    {
        bool Validate(IDevice device);
    }
}
