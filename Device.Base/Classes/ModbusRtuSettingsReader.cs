/*
 * Reads every readable setting of a serial Modbus RTU device or programming cable into that
 * device's configuration. ReadSettings opens a port and an RTU master through InitializeConnection
 * and keeps them in the _port and _master fields. It then reads each setting through ReadSetting,
 * which picks the slave id by device type and hands the raw registers to
 * ValueHandler.ProcessValue. It closes both through CloseConnection in its finally block.
 * TaskChanged and ProgressChanged are raised synchronously on the calling thread while the loop
 * runs, and failures come back in the returned string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Device.Base.Extensions;
using Device.Base.Helpers;
using Device.Base.Interfaces;
using Device.Base.Types;
using Modbus;
using Modbus.Device;
using Device.Resources.Resources;

namespace Device.Base.Classes
{
    public class ModbusRtuSettingsReader : ISettingsReader
    {
        /// <summary>
        /// Set by InitializeConnection and released by CloseConnection; they are per-instance, so a
        /// second overlapping ReadSettings call on the same instance would replace them.
        /// </summary>
        private SerialPort _port;
        private ModbusSerialMaster _master;

        #region Events

        public event PropertyChangedEventHandler TaskChanged;

        private void OnTaskChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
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
        public string ReadSettings(ModbusDevice device)
        {
            StringBuilder error = new StringBuilder();

            try
            {
                // Only these two types are served; the programming cable gets a fixed line setup
                // and slave id 1 further down.
                if (device.DeviceType != DeviceType.RtuDevice && device.DeviceType != DeviceType.ProgrammingCable)
                {
                    return DeviceStrings.errorDeviceIsNotRtu;
                }

                string connectionErrorMessage;
                if (!InitializeConnection(device, out connectionErrorMessage))
                {
                    return DeviceStrings.errorCouldNotConnectToDevice + connectionErrorMessage;
                }

                // The new communication settings take priority over the current ones. The id is
                // cast to a byte later, so values above 255 wrap.
                int slaveId = (device.NewCommunicationSettings ?? device.CurCommunicationSettings).SlaveId;
                // Get the settings from the device configuration.
                ObservableDictionary<int, Setting> settings = device.Configuration.Settings;

                // Only readable settings with a register address are read. These are the settings
                // the progress step is divided by.
                List<KeyValuePair<int, Setting>> settingsList = settings.Where(k => (k.Value.Id >= 0) && k.Value.IsReadable).ToList();

                if (!settingsList.Any())
                {
                    return DeviceStrings.errorNoSettingsToRead;
                }

                int index = 1; // Start index.
                // With 3 settings the step is 33.33, so the loop reports 33, 66 and 100; the int
                // cast truncates, and the report of 100 after the loop makes sure completion is
                // signalled.
                double progressStep = 100.0 / settingsList.Count;
                foreach (KeyValuePair<int, Setting> k in settingsList)
                {
                    OnTaskChanged(new PropertyChangedEventArgs("Reading setting: " + LocalizationHelper.Get(k.Value.Name)));
                    try
                    {
                        // A SlaveException is an error answer from the device and only skips this
                        // setting; any other exception reaches the outer catch and abandons the
                        // remaining settings.
                        object value = ReadSetting(slaveId, k.Value, device.DeviceType);

                        // A null result leaves the stored value and its IsDirty flag as they were.
                        if (value != null)
                        {
                            k.Value.Value = value;
                            // Clearing IsDirty marks the stored value as matching what the device
                            // holds.
                            k.Value.IsDirty = false;
                        }
                    }
                    catch (SlaveException)
                    {
                        // Messages are appended directly one after another, with no separator
                        // between settings.
                        error.Append(DeviceStrings.errorUnableToReadSetting + LocalizationHelper.Get(k.Value.Name));
                    }

                    OnProgressChanged(new ProgressChangedEventArgs((int) (index*progressStep), null));
                    index++;
                }

                // Without new communication settings, a copy of the current ones becomes the new
                // settings, so later edits don't change the current ones.
                if (device.NewCommunicationSettings == null)
                {
                    device.NewCommunicationSettings = (CommunicationSettings) device.CurCommunicationSettings.Clone();
                }

                OnProgressChanged(new ProgressChangedEventArgs(100, null));

                return error.ToString(); // String with captured errors.
            }
            catch (Exception err)
            {
                // Any other failure, including one from the clone below, ends the run here; the
                // finally block still closes the port.
                return err.FormatException();
            }
            finally
            {
                // Always close connection.
                CloseConnection();
            }
        }
        #endregion

        #region Private methods

        private bool InitializeConnection(IDevice device, out string errorOut)
        {
            errorOut = "";

            try
            {
                // If neither source is set, the PortName access throws and is reported as a
                // connection error.
                CommunicationSettings comSettings = device.NewCommunicationSettings ?? device.CurCommunicationSettings;

                if (device.DeviceType == DeviceType.ProgrammingCable)
                {
                    // The programming cable always uses 9600 baud, 8 data bits, no parity and two
                    // stop bits; only the port name is taken from the settings.
                    _port = new SerialPort(comSettings.PortName, 9600, Parity.None, 8, StopBits.Two) {ReadTimeout = 1000, WriteTimeout = 1000};
                }
                else
                {
                    _port = new SerialPort(comSettings.PortName, comSettings.Baudrate, comSettings.Parity, comSettings.DataBits, comSettings.StopBits) { ReadTimeout = 1000, WriteTimeout = 1000 };
                }
                // If Open throws, _port is already assigned, so the CloseConnection call in
                // ReadSettings still closes and disposes it.
                _port.Open();
                _master = ModbusSerialMaster.CreateRtu(_port);
                // Default timeout is very long, so we set time to 1 sec.
                _master.Transport.ReadTimeout = 1000;
                _master.Transport.WriteTimeout = 1000;
                _master.Transport.Retries = 2;
            }
            catch (Exception e)
            {
                errorOut = e.FormatException();
                return false;
            }

            return true;
        }

        private object ReadSetting(int slaveId, Setting setting, DeviceType deviceType)
        {
            // RTU devices are addressed with the configured slave id; the programming cable is
            // always addressed as slave 1.
            ushort[] values = deviceType == DeviceType.RtuDevice ? ReadSettingOverRs485(slaveId, setting) : ReadSettingOverUsb(1, setting);
            
            if (values == null)
            {
                return null;
            }
            
            return ValueHandler.ProcessValue(values, setting); // Get value from array of registers.
        }

        private ushort[] ReadSettingOverRs485(int slaveId, Setting setting)
        {
            // Id is 1-based and the protocol address is 0-based. Example: register 40
            // is requested as 39.
            return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(setting.Id - 1), (ushort)setting.NumberOfWords);
        }

        private ushort[] ReadSettingOverUsb(int slaveId, Setting setting)
        {
            // Issues the same request as the RS-485 path; the only difference is the slave id that
            // ReadSetting passes in.
            return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(setting.Id - 1), (ushort)setting.NumberOfWords);
        }

        /// <summary>
        /// Runs on every exit from ReadSettings, including early returns before any connection was
        /// made, which is why each field is checked for null.
        /// </summary>
        private void CloseConnection()
        {
            // Close connections.
            if (_master != null)
                _master.Dispose();
            if (_port != null)
                _port.Close();
            if (_port != null)
                _port.Dispose();
        }
        #endregion
    }
}
