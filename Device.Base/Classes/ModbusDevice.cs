/*
 * Models a Modbus device whose connection type picks the settings reader and writer that the read,
 * write and password calls forward to. Changing DeviceType, directly or through one of the three
 * selection flags, replaces that reader and writer pair, so the type should be set before any
 * settings are read or written. Most forwarding methods catch exceptions and return the formatted
 * text instead of throwing. Communication settings, password flags and passwords are held as
 * current and new pairs, and the writer receives the whole device. CreateCopy builds a copy that
 * holds its own clones down to each Setting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Device.Base.BaseClasses;
using Device.Base.Extensions;
using Device.Base.Interfaces;
using Device.Base.Types;

namespace Device.Base.Classes
{
    [Serializable]
    public class ModbusDevice : BaseDevice, IDevice, ICloneable
    {
        private DeviceType _deviceType;
        /// <summary>
        /// _modbusTcpSelected, _modbusRtuSelected and _programmingCableSelected only record the
        /// last value assigned to each flag. The flag getters read DeviceType instead, so these
        /// fields never decide what the flags return.
        /// </summary>
        private bool _modbusTcpSelected;
        private bool _modbusRtuSelected;
        /// <summary>
        /// Reader and writer are always replaced together as a pair, and only the DeviceType setter
        /// replaces them.
        /// </summary>
        private ISettingsReader _settingsReader = new ModbusTcpSettingsReader();
        private ISettingsWriter _settingsWriter = new ModbusTcpSettingsWriter();
        
        private bool _passwordProtected;
        private bool _newPasswordProtected;

        private CommunicationSettings _curCommunicationSettings;
        private CommunicationSettings _newCommunicationSettings;

        private bool _supportsProgrammingCable;
        private bool _programmingCableSelected;

        /// <summary>
        /// The password fields are nullable, so an unset password is a separate state from 0.
        /// </summary>
        private int? _password;
        private int? _newPassword;

        public ModbusDevice()
        {
        }
        
        public IValidator Validator { get; set; }
		
        /// <summary>
        /// Setting a different value swaps the reader and writer pair; assigning the same value
        /// keeps the existing pair. A device whose type was never assigned has the TCP pair, as
        /// every type but RTU and the programming cable.
        /// </summary>
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set 
            {
                if (SetProperty(ref _deviceType, value, nameof(DeviceType)))
                {
                    // RTU and the programming cable share the RTU pair. For example, switching
                    // from RtuDevice to ProgrammingCable still creates fresh RTU instances,
                    // because SetProperty reported a change.
                    if (_deviceType == DeviceType.RtuDevice || _deviceType == DeviceType.ProgrammingCable)
                    {
                        _settingsReader = new ModbusRtuSettingsReader();
                        _settingsWriter = new ModbusRtuSettingsWriter();
                    }
                    else
                    {
                        _settingsReader = new ModbusTcpSettingsReader();
                        _settingsWriter = new ModbusTcpSettingsWriter();
                    }
                }
            }
        }
        

        public CommunicationSettings CurCommunicationSettings
        {
            get { return _curCommunicationSettings; }
            set { SetProperty(ref _curCommunicationSettings, value, nameof(CurCommunicationSettings)); }
        }

        public CommunicationSettings NewCommunicationSettings
        {
            get { return _newCommunicationSettings; }
            set { SetProperty(ref _newCommunicationSettings, value, nameof(NewCommunicationSettings)); }
        }
        
        public bool ModbusTcpSelected
        {
            get
            {
                // The getter ignores _modbusTcpSelected and derives its answer from DeviceType. It
                // therefore stays true after ModbusTcpSelected = false, as long as DeviceType is
                // still TcpDevice.
                return DeviceType == DeviceType.TcpDevice;
            }
            set 
            {
                if (SetProperty(ref _modbusTcpSelected, value, nameof(ModbusTcpSelected)))
                {
                    // Only a true assignment acts: it sets DeviceType, which swaps the
                    // reader/writer pair, then clears the other two flags. Clearing them assigns
                    // false, which updates their fields but goes no further, so the three setters
                    // cannot call each other in a loop.
                    if (value)
                    {
                        DeviceType = DeviceType.TcpDevice;
                        ModbusRtuSelected = false;
                        ProgrammingCableSelected = false;
                    }
                }
            }
        }

        public bool ModbusRtuSelected
        {
            get
            {
                return DeviceType == DeviceType.RtuDevice;
            }
            set 
            {
                // Same scheme as ModbusTcpSelected. For example, ModbusRtuSelected = true sets
                // DeviceType to RtuDevice, installs the RTU reader and writer, and assigns false
                // to the TCP and cable flags.
                if (SetProperty(ref _modbusRtuSelected, value, nameof(ModbusRtuSelected)))
                {
                    if (value)
                    {
                        DeviceType = DeviceType.RtuDevice;
                        ModbusTcpSelected = false;
                        ProgrammingCableSelected = false;
                    }
                }
            }
        }

        public bool ProgrammingCableSelected
        {
            get
            {
                return DeviceType == DeviceType.ProgrammingCable;
            }
            set
            {
                // SupportsProgrammingCable is not consulted here; selecting the cable works
                // whatever that property holds.
                if (SetProperty(ref _programmingCableSelected, value, nameof(ProgrammingCableSelected)))
                {
                    if (value)
                    {
                        DeviceType = DeviceType.ProgrammingCable;
                        ModbusTcpSelected = false;
                        ModbusRtuSelected = false;
                    }
                }
            }
        }
        
        public ISettingsReader SettingsReader
        {
            get { return _settingsReader; }
        }
        public ISettingsWriter SettingsWriter
        {
            get { return _settingsWriter; }
        }

        public bool PasswordProtected
        {
            get { return _passwordProtected; }
            set { SetProperty(ref _passwordProtected, value, nameof(PasswordProtected)); }
        }

        public bool NewPasswordProtected
        {
            get { return _newPasswordProtected; }
            set { SetProperty(ref _newPasswordProtected, value, nameof(NewPasswordProtected)); }
        }

        public int? Password
        {
            get { return _password; }
            set { SetProperty(ref _password, value, nameof(Password));}
        }

        public int? NewPassword
        {
            get { return _newPassword; }
            set { SetProperty(ref _newPassword, value, nameof(NewPassword)); }
        }

        public bool SupportsProgrammingCable
        {
            get { return _supportsProgrammingCable; }
            set { SetProperty(ref _supportsProgrammingCable, value, nameof(SupportsProgrammingCable)); }
        }

        /// <summary>
        /// The register numbers are plain auto-properties with no change notification. They default
        /// to 0 until assigned and are not interpreted in this class.
        /// </summary>
        public int SlaveIdRegister { get; set; }
        public int IpAddressRegister { get; set; }
        public int PasswordRegister { get; set; }
        public int Rs485Register { get; set; }
        public int FactoryResetRegister { get; set; }

        public int ResetDemandRegister { get; set; }
        public int MinResetRegister { get; set; }
        public int MaxResetRegister { get; set; }
        public int ResetParameterRegister { get; set; }
        public int EnergyDigitResetRegister { get; set; }
        public int ResetRunHoursRegister { get; set; }

        /// <summary>
        /// Forwards to the reader chosen by DeviceType. Any exception is turned into the string
        /// from FormatException, so callers get text on both success and failure and must inspect
        /// it rather than catch.
        /// </summary>
        public override string ReadSettings()
        {
            try
            {
                return _settingsReader.ReadSettings(this);
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
        }

        /// <summary>
        /// isExtraDevice is passed unchanged to the current writer, and errors come back as
        /// formatted text, as in ReadSettings.
        /// </summary>
        public override string WriteSettings(bool isExtraDevice)
        {
            try
            {
                return _settingsWriter.WriteSettings(this, isExtraDevice);
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
        }

        /// <summary>
        /// Writes a single Setting through the current writer, with the same conversion of errors
        /// to text.
        /// </summary>
        public override string WriteSetting(Setting setting)
        {
            try
            {
                return _settingsWriter.WriteSetting(this, setting);
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
        }

        /// <summary>
        /// Unlike the other forwarding methods, this one has no try/catch, so exceptions from the
        /// writer reach the caller.
        /// </summary>
        public override string WriteCommunicationSettings()
        {
            return _settingsWriter.WriteCommunicationSettings(this);
        }

        /// <summary>
        /// The password change goes through the current writer, which receives this device; errors
        /// come back as text.
        /// </summary>
        public string UpdatePassword()
        {
            try
            {
                return _settingsWriter.UpdatePassword(this);
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
        }

        /// <summary>
        /// Returns the DeepCopy extension's result as object; CreateCopy builds on it.
        /// </summary>
        public object Clone()
        {
            return this.DeepCopy();
        }
        
        /// <summary>
        /// Starts from Clone, then gives the copy its own clones of both communication settings,
        /// the configuration and every Setting in the configuration's dictionary. It returns null
        /// as soon as a clone does not yield the expected type, except for single settings, which
        /// are skipped. For example, a dictionary of 5 settings where one Clone yields no Setting
        /// gives a copy holding 4.
        /// </summary>
        public IDevice CreateCopy()
        {
            IDevice copy = this.Clone() as IDevice;
            if (copy == null)
            {
                return null;
            }
            // A null CurCommunicationSettings is skipped, leaving the copy's value as Clone
            // produced it; the same holds for NewCommunicationSettings below.
            if (CurCommunicationSettings != null)
            {
                copy.CurCommunicationSettings = CurCommunicationSettings.Clone() as CommunicationSettings;
                if (copy.CurCommunicationSettings == null)
                {
                    return null;
                }                
            }
            if (NewCommunicationSettings != null)
            {
                copy.NewCommunicationSettings = NewCommunicationSettings.Clone() as CommunicationSettings;
                if (copy.NewCommunicationSettings == null)
                {
                    return null;
                }
            }
            // Configuration is dereferenced without a null check, so it must be set before
            // CreateCopy is called; a null Configuration throws NullReferenceException here.
            copy.Configuration = Configuration.Clone() as DeviceConfiguration;
            if (copy.Configuration == null)
            {
                return null;
            }
            // The cloned configuration gets a fresh dictionary, refilled under the original keys,
            // so the copy does not share the original's dictionary.
            copy.Configuration.Settings = new ObservableDictionary<int, Setting>();
            foreach (var kvp in Configuration.Settings)
            {
                Setting clonedSetting = kvp.Value.Clone() as Setting;
                if (clonedSetting != null)
                {
                    copy.Configuration.Settings.Add(kvp.Key, clonedSetting);
                }
            }
            return copy;
        }
    }
}
