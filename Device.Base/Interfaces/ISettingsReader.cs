/*
 * Reads a Modbus device's settings, returning a string and reporting task and progress changes
 * through events.
 */
using System.ComponentModel;
using Device.Base.Classes;

namespace Device.Base.Interfaces
{
    public interface ISettingsReader
    {
        string ReadSettings(ModbusDevice device);

        event PropertyChangedEventHandler TaskChanged;
        event ProgressChangedEventHandler ProgressChanged;
    }
}
