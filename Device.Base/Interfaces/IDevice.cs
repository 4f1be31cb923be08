/*
 * Describes a configurable device: its brand, model and view names, and the register numbers for
 * slave ID, IP address, RS-485, password and reset operations. It also holds optional current and
 * new passwords, current and new communication settings, and which transport is selected. Reading
 * and writing go through methods that return strings, and a reader and a writer are exposed as
 * get-only properties. Clone returns an untyped object while CreateCopy returns an IDevice, and
 * PropertyChanged lets bound views observe changes.
 */
using System.ComponentModel;
using Device.Base.Classes;
using Device.Base.Types;

namespace Device.Base.Interfaces
{
    public interface IDevice
    {
        IValidator Validator { get; set; }

        string Brand { get; set; }
        string Model { get; set; }
        string DeviceIcon { get; set; }
        string DeviceImage { get; set; }
        string ViewModelName { get; set; }
        string ConfigViewName { get; set; }
        int RebootTimeout { get; set; }

        int SlaveIdRegister { get; set; }
        int IpAddressRegister { get; set; }
        bool PasswordProtected { get; set; }
        bool NewPasswordProtected { get; set; }
        int PasswordRegister { get; set; }
        /// <summary>
        /// Nullable, so an absent password is distinct from a password of zero.
        /// </summary>
        int? Password { get; set; }
        int? NewPassword { get; set; }
        int Rs485Register { get; set; }
        int FactoryResetRegister { get; set; }
        int ResetDemandRegister { get; set; }
        int MinResetRegister { get; set; }
        int MaxResetRegister { get; set; }
        int ResetParameterRegister { get; set; }
        int EnergyDigitResetRegister { get; set; }
        int ResetRunHoursRegister { get; set; }

        DeviceConfiguration Configuration { get; set; }
        ISettingsReader SettingsReader { get; }
        ISettingsWriter SettingsWriter { get; }
        DeviceType DeviceType { get; set; }
        CommunicationSettings CurCommunicationSettings { get; set; }
        /// <summary>
        /// Kept next to the current settings so both the present and the intended values can be
        /// held at once.
        /// </summary>
        CommunicationSettings NewCommunicationSettings { get; set; }
        bool ModbusTcpSelected { get; set; }
        bool ModbusRtuSelected { get; set; }
        bool ProgrammingCableSelected { get; set; }
        bool SupportsProgrammingCable { get; set; }
        string ReadSettings();
        string WriteSettings(bool isExtraDevice);
        string WriteSetting(Setting setting);
        string WriteCommunicationSettings();
        string UpdatePassword();

        object Clone();
        IDevice CreateCopy();

        event PropertyChangedEventHandler PropertyChanged;
    }
}
