using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using Device.Base.Extensions;
using Device.Base.Helpers;
using Device.Base.Interfaces;
using Device.Resources.Resources;
using Modbus;
using Modbus.Device;

namespace Device.Base.Classes
{
    /// <summary>
    /// Writes settings, communication settings and the password to a device over Modbus and raises
    /// task and progress events as it goes. The RTU and TCP writers open the connection. Every method
    /// returns an empty string on success, otherwise the error text; the connection is always closed.
    /// </summary>
    public abstract class ModbusSettingsWriter : ISettingsWriter
    {
        private ModbusMaster _master;

        #region Events

        public event PropertyChangedEventHandler TaskChanged;

        public event ProgressChangedEventHandler ProgressChanged;

        #endregion

        #region Implementation ISettingsWriter
        /// <summary>
        /// Writes every writable setting but the communication settings, which the update of the
        /// communication settings writes, so the connected device and an extra device of an upload
        /// alike get them and keep their own address. Written settings are no longer dirty.
        /// </summary>
        public string WriteSettings(ModbusDevice device, bool isExtraDevice)
        {
            List<Setting> settings = device.Configuration.Settings.Values
                .Where(s => s.Id >= 0 && s.IsWritable && !s.IsCommunicationSetting).ToList();
            if (!settings.Any())
            {
                return DeviceStrings.messageNothingToWrite;
            }

            return Run(device, device.NewCommunicationSettings ?? device.CurCommunicationSettings, slaveId => Write(device, slaveId, settings));
        }

        public string WriteSetting(ModbusDevice device, Setting setting)
        {
            return Run(device, device.NewCommunicationSettings ?? device.CurCommunicationSettings, slaveId => Write(device, slaveId, new List<Setting> { setting }));
        }

        /// <summary>
        /// Sends the new communication settings through the current ones; on success the new
        /// settings become the current ones. A value that its setting refuses stops the update
        /// before anything is written.
        /// </summary>
        public string WriteCommunicationSettings(ModbusDevice device)
        {
            CommunicationSettings newSettings = device.NewCommunicationSettings;
            if (newSettings == null)
            {
                return DeviceStrings.messageNothingToWrite;
            }

            var settings = new List<Setting>();
            foreach (KeyValuePair<int, object> register in CommunicationRegisters(device, newSettings))
            {
                Setting setting = device.Configuration.Settings[register.Key];
                setting.Value = register.Value;
                // A value that the setting refuses is not taken: then nothing is written.
                if (!Equals(setting.Value, setting.EnumType == null ? register.Value : Enum.ToObject(setting.EnumType, register.Value)))
                {
                    return DeviceStrings.errorUnableToWriteSetting + LocalizationHelper.Get(setting.Name);
                }
                settings.Add(setting);
            }

            string result = Run(device, device.CurCommunicationSettings, slaveId => Write(device, slaveId, settings));
            if (result.Length == 0)
            {
                device.CurCommunicationSettings = (CommunicationSettings)newSettings.Clone();
            }
            return result;
        }

        /// <summary>
        /// Switches the password on, changes it or switches it off, as NewPasswordProtected and
        /// NewPassword say. A protected device is unlocked with its current password first.
        /// </summary>
        public string UpdatePassword(IDevice device)
        {
            if (device.NewPasswordProtected && device.NewPassword == null)
            {
                return DeviceStrings.errorPasswordNotSupplied;
            }

            return Run(device, device.NewCommunicationSettings ?? device.CurCommunicationSettings, slaveId =>
            {
                string error = Unlock(device, slaveId);
                if (error.Length > 0)
                {
                    return error;
                }
                if (device.NewPasswordProtected)
                {
                    if (!WriteRegisters(slaveId, device.PasswordRegister, new[] { (ushort)device.NewPassword.Value }))
                        return DeviceStrings.errorFailedToWriteNewPassword;
                }
                else if (device.PasswordProtected)
                {
                    if (!WriteRegisters(slaveId, device.PasswordRegister, new ushort[] { 0 }))
                        return DeviceStrings.errorFailedToSwitchPasswordOff;
                }

                device.PasswordProtected = device.NewPasswordProtected;
                device.Password = device.NewPasswordProtected ? device.NewPassword : null;
                return "";
            });
        }
        #endregion

        #region Transport
        /// <summary>
        /// Error text when the device's type is not served by this writer, otherwise null.
        /// </summary>
        protected abstract string CheckDeviceType(IDevice device);

        /// <summary>
        /// Opens the connection described by the communication settings and returns its master.
        /// </summary>
        protected abstract ModbusMaster Connect(IDevice device, CommunicationSettings settings);

        protected abstract void Disconnect();

        /// <summary>
        /// The registers, with their values, that carry the communication settings.
        /// </summary>
        protected abstract IEnumerable<KeyValuePair<int, object>> CommunicationRegisters(IDevice device, CommunicationSettings settings);

        protected virtual byte GetSlaveId(IDevice device, CommunicationSettings settings)
        {
            return (byte)settings.SlaveId;
        }
        #endregion

        #region Private methods
        private string Run(IDevice device, CommunicationSettings settings, Func<byte, string> work)
        {
            string error = CheckDeviceType(device);
            if (error != null)
            {
                return error;
            }

            try
            {
                try
                {
                    _master = Connect(device, settings);
                    // One-second timeouts with 2 retries, as the readers use.
                    _master.Transport.ReadTimeout = 1000;
                    _master.Transport.WriteTimeout = 1000;
                    _master.Transport.Retries = 2;
                }
                catch (Exception ex)
                {
                    return DeviceStrings.errorCouldNotConnectToDevice + ex.FormatException();
                }
                return work(GetSlaveId(device, settings));
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
            finally
            {
                if (_master != null)
                    _master.Dispose();
                _master = null;
                Disconnect();
            }
        }

        /// <summary>
        /// Writes the settings one by one; a setting the device refuses is reported and the rest go
        /// on. A setting that triggers a reboot makes the writer wait RebootTimeout ms at the end.
        /// </summary>
        private string Write(IDevice device, byte slaveId, List<Setting> settings)
        {
            string error = Unlock(device, slaveId);
            if (error.Length > 0)
            {
                return error;
            }

            var errors = new StringBuilder();
            bool reboot = settings.Any(s => s.TriggersReboot);
            string task = reboot ? DeviceStrings.progressWritingAndRebooting : DeviceStrings.progressWriting;
            for (int i = 0; i < settings.Count; i++)
            {
                OnTaskChanged(new PropertyChangedEventArgs(task + LocalizationHelper.Get(settings[i].Name)));
                if (WriteRegisters(slaveId, settings[i].Id, ValueHandler.GetValue(settings[i])))
                    settings[i].IsDirty = false;
                else
                    errors.Append(DeviceStrings.errorUnableToWriteSetting + LocalizationHelper.Get(settings[i].Name));
                OnProgressChanged(new ProgressChangedEventArgs((i + 1) * 100 / settings.Count, null));
            }

            if (reboot)
            {
                Thread.Sleep(device.RebootTimeout);
            }
            return errors.ToString();
        }

        private string Unlock(IDevice device, byte slaveId)
        {
            if (!device.PasswordProtected)
                return "";
            if (device.Password == null)
                return DeviceStrings.errorPasswordNotSupplied;
            return WriteRegisters(slaveId, device.PasswordRegister, new[] { (ushort)device.Password.Value }) ? "" : DeviceStrings.errorFailedToWriteCurrentPassword;
        }

        /// <summary>
        /// Writes words from the 1-based register on; false when the device answers with an
        /// exception.
        /// </summary>
        private bool WriteRegisters(byte slaveId, int register, ushort[] words)
        {
            try
            {
                _master.WriteMultipleRegisters(slaveId, (ushort)(register - 1), words);
                return true;
            }
            catch (SlaveException)
            {
                return false;
            }
        }

        private void OnTaskChanged(PropertyChangedEventArgs e)
        {
            TaskChanged?.Invoke(this, e);
        }

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, e);
        }
        #endregion
    }
}
