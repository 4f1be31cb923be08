/*
 * Writes all settings, one setting, or only the communication settings to a Modbus device and
 * updates passwords, returning strings and raising task and progress events.
 */
using System.ComponentModel;
using Device.Base.Classes;

namespace Device.Base.Interfaces
{
    public interface ISettingsWriter
    {
        string WriteSettings(ModbusDevice device, bool isExtraDevice);
        string WriteSetting(ModbusDevice device, Setting setting);
        string WriteCommunicationSettings(ModbusDevice device);
        string UpdatePassword(IDevice device);
        event PropertyChangedEventHandler TaskChanged;
        event ProgressChangedEventHandler ProgressChanged;
    }
}
