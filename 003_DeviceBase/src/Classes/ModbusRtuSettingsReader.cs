using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Device.Base.Helpers;
using Device.Base.Interfaces;
using Device.Base.Types;
using Modbus;
using Modbus.Device;

namespace Device.Base.Classes
{
    /// <summary>
    /// Reads the configured settings of an RTU device or programming cable over a serial Modbus RTU
    /// link and raises task and progress events as it goes.
    /// </summary>
    public class ModbusRtuSettingsReader : ISettingsReader
    {
        private SerialPort _port;
        private ModbusSerialMaster _master;

        #region Events

        public event PropertyChangedEventHandler TaskChanged;

        private void OnTaskChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = TaskChanged;
            if (handler != null)
                handler(this, e);
        }

        public event ProgressChangedEventHandler ProgressChanged;

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            ProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Implementation ISettingsReader
        /// <summary>
        /// Returns an empty string on full success, otherwise localized error text. Per-setting
        /// slave errors are appended without separators and do not stop the loop; any other
        /// exception ends the read. The port is closed on every path.
        /// </summary>
        public string ReadSettings(ModbusDevice device)
        {
            StringBuilder error = new StringBuilder();

            try
            {
                if (device.DeviceType != DeviceType.RtuDevice && device.DeviceType != DeviceType.ProgrammingCable)
                {
                    return LocalizationHelper.Get("ModbusRtuSettingsReader_ReadSettings_Ended_with_errors_Device_type_not_supported");
                }

                string connectionErrorMesssage;
                if (!InitializeConnection(device, out connectionErrorMesssage))
                {
                    return LocalizationHelper.Get("ModbusRtuSettingsReader_ReadSettings_Ended_with_errors_Unable_to_connect_to_device_on_port_") + connectionErrorMesssage;
                }

                // A null UnitAddress falls back to ModbusDeviceSerialNumber, which must then have
                // a value. The id is cast to a byte later, so values above 255 wrap.
                int slaveId = (device.UnitAddress != null) ? device.UnitAddress.Value : device.ModbusDeviceSerialNumber.Value; // Slave ID equals modbus device serial number.
                // Get the settings from the device configuration.
                ObservableDictionary<int, Setting> settings = device.Configuration.Settings;

                // Only settings with a register address, not deferred and not read-only at config
                // are read. These are the settings the progress step is divided by.
                List<KeyValuePair<int, Setting>> settingsList = settings.Where(k => (k.Value.RegisterAddress >= 0) && k.Value.Deferred == false && !k.Value.IsValueReadOnlyAtConfig).ToList();

                if (!settingsList.Any())
                {
                    return LocalizationHelper.Get("ModbusRtuSettingsReader_ReadSettings_Ended_with_errors_no_valid_settings");
                }

                int index = 1; // Start index.
                // Example: 8 settings give a step of 12.5, so progress reports 12, 25, 37 and so
                // on up to 100.
                double progressStep = 100.0 / settingsList.Count;
                foreach (KeyValuePair<int, Setting> k in settingsList)
                {
                    OnTaskChanged(new PropertyChangedEventArgs("Reading setting: " + LocalizationHelper.Get(k.Value.Name)));
                    try
                    {
                        object value = ReadSetting(slaveId, k.Value, device.DeviceType);

                        // A null result leaves the stored value and its dirty flag unchanged.
                        if (value != null)
                        {
                            k.Value.Value = value;
                            k.Value.IsValueDirty = false;
                        }
                    }
                    catch (SlaveException)
                    {
                        error.Append(LocalizationHelper.Get("ModbusRtuSettingsReader_ReadSettings_Error_while_reading_setting_") + LocalizationHelper.Get(k.Value.Name));
                    }

                    OnProgressChanged(new ProgressChangedEventArgs((int) (index*progressStep), null));
                    index++;
                }

                //Update the config with RS485 settings
                if (device.UnitAddress == null)
                {
                    // Key 60509 must exist in the settings, and its value must be
                    // CommunicationSettings, or the whole read fails here. This step runs after
                    // the loop so it uses the value just read.
                    device.SetConfigRs485((CommunicationSettings) device.Configuration.Settings[60509].Value);
                }

                OnProgressChanged(new ProgressChangedEventArgs(100, null));

                return error.ToString(); // String with captured errors.
            }
            catch (Exception err)
            {
                return ErrorMessageHelper.GetMessageFromErrorObject(err);
            }
            finally
            {
                // Always close connection.
                CloseConnection();
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Returns false with a message instead of throwing. A port created before the failure is
        /// still released by CloseConnection.
        /// </summary>
        private bool InitializeConnection(IDevice device, out string errorOut)
        {
            errorOut = "";

            try
            {
                // This assumes either source yields CommunicationSettings. If the cast gives null,
                // the Port access throws and is reported as a connection error.
                CommunicationSettings comSettings = (device.CommunicationSettings ?? device.GetRs485ConfigSettings()) as CommunicationSettings;

                if (device.DeviceType == DeviceType.ProgrammingCable)
                {
                    // The programming cable always uses 9600 baud, 8 data bits, no parity and two
                    // stop bits, whatever the stored settings say.
                    _port = new SerialPort(comSettings.Port, 9600, Parity.None, 8, StopBits.Two) {ReadTimeout = 1000, WriteTimeout = 1000};
                }
                else
                {
                    _port = new SerialPort(comSettings.Port, (int) comSettings.Baudrate, comSettings.Parity, comSettings.DataBits, comSettings.StopBits) { ReadTimeout = 1000, WriteTimeout = 1000 };
                }
                _port.Open();
                _master = ModbusSerialMaster.CreateRtu(_port);
                // Default timeout is very long, so we set time to 1 sec.
                _master.Transport.ReadTimeout = 1000;
                _master.Transport.WriteTimeout = 1000;
                // With 2 retries and 1 s timeouts, a silent slave costs a few seconds per setting.
                _master.Transport.Retries = 2;
            }
            catch (Exception e)
            {
                errorOut = ErrorMessageHelper.GetMessageFromErrorObject(e);
                return false;
            }

            return true;
        }

        private object ReadSetting(int slaveId, Setting setting, DeviceType deviceType)
        {
            // Over USB the slave id is always 1, whatever the device address.
            ushort[] values = deviceType == DeviceType.RtuDevice ? ReadSettingOverRs485(slaveId, setting) : ReadSettingOverUsb(1, setting);
            
            if (values == null)
            {
                return null;
            }
            
            return ValueHandler.ProcessValue(values, setting); // Get value from array of registers.
        }

        private ushort[] ReadSettingOverRs485(int slaveId, Setting setting)
        {
            // RegisterAddress is 1-based and the protocol address is 0-based. Example: register 40
            // is requested as 39.
            return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(setting.RegisterAddress - 1), (ushort)setting.SizeInRegisters);
        }

        private ushort[] ReadSettingOverUsb(int slaveId, Setting setting)
        {
            return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(setting.RegisterAddress - 1), (ushort)setting.SizeInRegisters);
        }

        private void CloseConnection()
        {
            // Close connections.
            if (_master != null)
                _master.Dispose();
            // Fields are not reset to null after disposal, so a later read replaces them and never
            // reuses them.
            if (_port != null)
                _port.Close();
            if (_port != null)
                _port.Dispose();
        }
        #endregion
    }
}
