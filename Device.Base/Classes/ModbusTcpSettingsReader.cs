/*
 * Reads a Modbus device's settings over TCP into its configuration. ReadSettings checks that the
 * device is a TCP device and opens a connection held in two fields. It then reads each
 * communication setting that is not password protected with its own register request, and reads
 * the password-protected ones afterwards in one block. The connection is closed in a finally block
 * whatever the outcome. Progress and the current step are reported through two events, and an
 * empty string return means success while any other text is an error message.
 */
using Modbus.Device;
using System;
using System.Linq;
using System.Net.Sockets;
using Device.Base.Interfaces;
using Device.Base.Types;
using System.ComponentModel;
using Device.Base.Extensions;
using Device.Base.Helpers;
using Device.Resources.Resources;

namespace Device.Base.Classes
{
    public class ModbusTcpSettingsReader : ISettingsReader
    {
        /// <summary>
        /// Set by InitializeConnection and used by the register reads; CloseConnection releases
        /// both at the end of each ReadSettings call.
        /// </summary>
        TcpClient _client;
        ModbusIpMaster _master;
        public ModbusTcpSettingsReader()
        {

        }
        /// <summary>
        /// Exceptions thrown while reading are not passed on but returned as formatted text, so
        /// callers must check the returned string instead of catching.
        /// </summary>
        public string ReadSettings(ModbusDevice device)
        {
            try
            {
                string connectionError;
                // This check runs inside the try, so the finally still calls CloseConnection even
                // though no connection was opened; the null checks there cover this case.
                if (device.DeviceType != DeviceType.TcpDevice)
                {
                    return DeviceStrings.errorDeviceIsNotTcp;
                }
                if (!InitializeConnection(device, out connectionError))
                {
                    return string.Concat(DeviceStrings.errorCouldNotConnectToDevice, connectionError);
                }
                // The new communication settings take priority over the current ones for the
                // slave id. The byte cast keeps only the low 8 bits.
                int slaveId = device.NewCommunicationSettings == null ? device.CurCommunicationSettings.SlaveId : device.NewCommunicationSettings.SlaveId;
                // Settings with a negative Id have no register and are skipped.
                // Password-protected communication settings are left out here because
                // ReadCommunicationSettings reads them afterwards as one block.
                var settings = device.Configuration.Settings.Where(k => k.Value.Id >= 0 && k.Value.IsCommunicationSetting && !k.Value.IsPasswordProtected).ToList();
                if (!settings.Any())
                {
                    return DeviceStrings.errorNoSettingsToRead;
                }
                int i = 1;
                // Each setting advances progress by an equal share: with 4 settings the step is
                // 25, so the loop reports 25, 50, 75 and 100.
                double progressStep = 100.0 / settings.Count;
                foreach (var setting in settings)
                {
                    OnTaskChanged(new PropertyChangedEventArgs(string.Concat(DeviceStrings.progressReading, LocalizationHelper.Get(setting.Value.Name))));
                    var value = ReadSetting(slaveId, setting.Value);
                    // A null value leaves the setting as it was, as happens for register types
                    // that are neither input nor holding registers.
                    if (value != null)
                    {
                        setting.Value.Value = value;
                        // A value just read from the device is not a change to write back.
                        setting.Value.IsDirty = false;
                    }
                    OnProgressChanged(new ProgressChangedEventArgs((int)(i * progressStep), null));
                    ++i;
                }
                OnTaskChanged(new PropertyChangedEventArgs(System.String.Format("{0}{1}", DeviceStrings.progressReading, DeviceStrings.SettingsGroupCommunication)));
                // This block read uses the same open connection, and the final progress of 100 is
                // sent only after it, even though the loop has already reported 100.
                ReadCommunicationSettings(device);
                if (device.NewCommunicationSettings == null)
                {
                    // When the device has no new communication settings, a copy of the current
                    // ones is stored as the new settings, so later edits don't change the current
                    // ones.
                    device.NewCommunicationSettings = (CommunicationSettings)device.CurCommunicationSettings.Clone();
                }
                OnProgressChanged(new ProgressChangedEventArgs(100, null));
                return "";
            }
            catch (Exception ex)
            {
                return ex.FormatException();
            }
            finally
            {
                CloseConnection();
            }
        }
        private void ReadCommunicationSettings(ModbusDevice device)
        {
            // Uses the same priority as ReadSettings, new settings over current ones, so both
            // reads address the same slave.
            int slaveId = device.NewCommunicationSettings != null ?
                                device.NewCommunicationSettings.SlaveId :
                                device.CurCommunicationSettings.SlaveId;

            var settings = device.Configuration.Settings.Where(k => k.Value.Id >= 0 && k.Value.IsCommunicationSetting && k.Value.IsPasswordProtected).ToList();
            if (!settings.Any())
            {
                return;
            }
            // One request covers all password-protected settings. It starts at the first setting's
            // Id, uses that setting's register type and spans the sum of their word counts, so the
            // settings are expected to sit in consecutive registers in list order.
            var mergedWordsLength = settings.Sum(k => k.Value.NumberOfWords);
            var data = ReadSetting(slaveId, settings[0].Value.Id, settings[0].Value.RegisterType, mergedWordsLength);
            // Coils and discrete inputs are not read: the values stay as they are.
            if (data == null) return;
            var wordOffset = 0;
            foreach (var setting in settings)
            {
                ushort[] tempData = new ushort[setting.Value.NumberOfWords];
                // wordOffset is the running word offset into the block. With words 2 and 1, the
                // first setting takes data[0..1] and the second takes data[2].
                Array.Copy(data, wordOffset, tempData, 0, tempData.Length);
                var value = ValueHandler.ProcessValue(tempData, setting.Value);
                if (value != null)
                {
                    setting.Value.Value = value;
                    setting.Value.IsDirty = false;
                }
                wordOffset += tempData.Length;
            }
        }
        private bool InitializeConnection(IDevice device, out string errorOut)
        {
            errorOut = "";
            try
            {
                // New settings take priority over current ones, matching the slave id choice in
                // ReadSettings.
                CommunicationSettings connectionSettings = device.NewCommunicationSettings;
                if (connectionSettings == null)
                {
                    connectionSettings = device.CurCommunicationSettings;
                }
                _client = new TcpClient();
                // Timeouts are in milliseconds, and the transport retries a failed request up to 2
                // times before the error surfaces.
                _client.ReceiveTimeout = 1000;
                _client.SendTimeout = 1000;
                // A non-empty IP address is used in preference to the host name.
                _client.Connect(!string.IsNullOrEmpty(connectionSettings.IpAddress) ? connectionSettings.IpAddress : connectionSettings.Hostname, connectionSettings.PortNumber);
                _master = ModbusIpMaster.CreateIp(_client);
                _master.Transport.ReadTimeout = 1000;
                _master.Transport.WriteTimeout = 1000;
                _master.Transport.Retries = 2;
            }
            catch (Exception ex)
            {
                // Connection errors are returned instead of thrown; ReadSettings appends this text
                // to its own error message.
                errorOut = ex.FormatException();
                return false;
            }
            return true;

        }
        private object ReadSetting(int slaveId, Setting setting)
        {
            // Converts the raw words through ValueHandler, and passes null through when no
            // registers were read.
            var data = ReadSetting(slaveId, setting.Id, setting.RegisterType, setting.NumberOfWords);
            return data != null ? ValueHandler.ProcessValue(data, setting) : null;
        }
        private ushort[] ReadSetting(int slaveId, int addressId, ModbusRegisterType registerType, int numberOfWords)
        {
            if (registerType == ModbusRegisterType.InputRegister)
            {
                // Setting Ids are treated as one-based while the request address is zero-based, so
                // Id 40 reads address 39.
                return _master.ReadInputRegisters((byte)slaveId, (ushort)(addressId - 1), (ushort)numberOfWords);
            }
            else if (registerType == ModbusRegisterType.HoldingRegister)
            {
                return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(addressId - 1), (ushort)numberOfWords);
            }
            return null;
        }
        private void CloseConnection()
        {
            // The master is disposed before the client is closed.
            if (_master != null)
            {
                _master.Dispose();
            }
            if (_client != null)
            {
                _client.Close();
            }
        }
        public event PropertyChangedEventHandler TaskChanged;
        public event ProgressChangedEventHandler ProgressChanged;
        void OnTaskChanged(PropertyChangedEventArgs e)
        {
            // Copying the handler to a local means a subscriber removed on another thread between
            // the check and the call cannot cause a null invocation.
            var handler = TaskChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        void OnProgressChanged(ProgressChangedEventArgs e)
        {
            var handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
