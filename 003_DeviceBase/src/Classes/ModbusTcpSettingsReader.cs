using Modbus.Device;
using System;
using System.Linq;
using System.Net.Sockets;
using Device.Base.Interfaces;
using Device.Base.Types;
using System.ComponentModel;

namespace Device.Base.Classes
{
    public class ModbusTcpSettingsReader : ISettingsReader
    {
        TcpClient _client;
        ModbusIpMaster _master;
        public ModbusTcpSettingsReader()
        {

        }
        public string ReadSettings(ModbusDevice device)
        {
            try
            {
                string connectionError;
                if (device.Type != DeviceType.TcpDevice)
                {
                    return Resources.Strings.ShouldSpecifyIpAndPort;
                }
                if (!InitializeConnection(device, out connectionError))
                {
                    return string.Concat(Resources.Strings.CouldNotConnectTo, connectionError);
                }
                // Device-specific communication settings take priority over the applied protocol
                // settings for the slave id. The byte cast keeps only the low 8 bits.
                int slaveId = device.CommunicationSettings == null ? device.AppliedProtocolSettings.SlaveId : device.CommunicationSettings.SlaveId;
                // Settings with a negative AddressId have no register and are skipped.
                // Password-protected communication settings are left out here because
                // ReadCommunicationSettings reads them afterwards as one block.
                var rb = device.Settings.Where(k => k.Value.AddressId >= 0 && k.Value.IsCommunicationSetting && !k.Value.IsPasswordProtected);
                var settings = rb.ToList();
                if (!settings.Any())
                {
                    return Resources.Strings.NoSettingsAvailable;
                }
                int i = 1;
                // Progress per setting: with 3 settings each one adds 33.33%, and the cast
                // truncates, giving 33, 66, 100.
                double pr = 100.0 / settings.Count();
                foreach (var setting in settings)
                {
                    OnTaskChanged(new PropertyChangedEventArgs(string.Concat(Resources.Strings.Reading, setting.Value.Name)));
                    var value = ReadSetting(slaveId, setting.Value);
                    if (value != null)
                    {
                        setting.Value.Value = value;
                        // Prevents the widget from being refreshed from this value after it was
                        // loaded from the device.
                        setting.Value.UpdateWidget = false;
                    }
                    OnProgressChanged(new ProgressChangedEventArgs((int)(i * pr), null));
                    ++i;
                }
                OnTaskChanged(new PropertyChangedEventArgs(System.String.Format("{0}{1}", Resources.Strings.Reading, Resources.Strings.CommunicationSettings)));
                ReadCommunicationSettings(device);
                if (device.CommunicationSettings == null)
                {
                    // When the device has no communication settings of its own, a copy of the
                    // applied protocol settings is stored as the transport settings, so later
                    // edits don't change the applied ones.
                    device.System.TransportProtocolSettings = (CommunicationSettings)device.AppliedProtocolSettings.Clone();
                }
                OnProgressChanged(new ProgressChangedEventArgs(100, null));
                // An empty string means success. Every failure returns message text instead of
                // throwing.
                return "";
            }
            catch (Exception ex)
            {
                return Helpers.FormatExceptionMessage(ex);
            }
            finally
            {
                // Runs on every return path, including the early returns for a wrong device type
                // or a failed connect, so the socket and master are always released.
                CloseConnection();
            }
        }
        private void ReadCommunicationSettings(ModbusDevice device)
        {
            int slaveId = device.CommunicationSettings != null ?
                                device.CommunicationSettings.SlaveId :
                                device.AppliedProtocolSettings.SlaveId;

            var rb = device.Settings.Where(k => k.Value.AddressId >= 0 && k.Value.IsCommunicationSetting && k.Value.IsPasswordProtected);
            var settings = rb.ToList();
            if (!settings.Any())
            {
                return;
            }
            var mergedWordsLength = settings.Sum(k => k.Value.NumberOfWords);
            // One request covers every protected communication setting. It starts at the first
            // setting's address and register type, so these settings are assumed to sit in
            // consecutive registers of one type. The request length is the sum of their word
            // counts, so settings of 2 and 1 words read 3 registers.
            var data = ReadSetting(slaveId, settings[0].Value.AddressId, settings[0].Value.RegisterType, mergedWordsLength);
            var ws = 0;
            foreach (var setting in settings)
            {
                ushort[] tempData = new ushort[setting.Value.NumberOfWords];
                // ws is the running word offset into the block. With words 2 and 1, the first
                // setting takes data[0..1] and the second takes data[2].
                Array.Copy(data, ws, tempData, 0, tempData.Length);
                var value = Helpers.ConvertTo(tempData, setting.Value);
                if (value != null)
                {
                    setting.Value.Value = value;
                    setting.Value.UpdateWidget = false;
                }
                ws += tempData.Length;
            }
        }
        private bool InitializeConnection(IDevice device, out string errorOut)
        {
            errorOut = "";
            try
            {
                CommunicationSettings connectionSettings = device.CommunicationSettings;
                if (connectionSettings == null)
                {
                    connectionSettings = device.AppliedProtocolSettings;
                }
                _client = new TcpClient();
                _client.ReceiveTimeout = 1000;
                _client.SendTimeout = 1000;
                // The IP address is preferred, and the host name is used only when the IP is null
                // or empty.
                _client.Connect(!string.IsNullOrEmpty(connectionSettings.Ip) ? connectionSettings.Ip : connectionSettings.HostName, connectionSettings.Port);
                _master = ModbusIpMaster.CreateIp(_client);
                _master.Transport.ReadTimeout = 1000;
                _master.Transport.WriteTimeout = 1000;
                // A one-second timeout with 2 retries means an unresponsive slave can stall each
                // read for a few seconds before it throws.
                _master.Transport.Retries = 2;
            }
            catch (Exception ex)
            {
                errorOut = Helpers.FormatExceptionMessage(ex);
                return false;
            }
            return true;

        }
        private object ReadSetting(int slaveId, Setting setting)
        {
            var data = ReadSetting(slaveId, setting.AddressId, setting.RegisterType, setting.NumberOfWords);
            return data != null ? Helpers.ConvertTo(data, setting) : null;
        }
        private ushort[] ReadSetting(int slaveId, int addressId, ModbusRegisterType registerType, int numberOfWords)
        {
            if (registerType == ModbusRegisterType.InputRegister)
            {
                // Setting addresses are 1-based while the Modbus request offset is 0-based, so
                // address 40 is sent as offset 39. An address of 0 would wrap to 65535 in the
                // ushort cast.
                return _master.ReadInputRegisters((byte)slaveId, (ushort)(addressId - 1), (ushort)numberOfWords);
            }
            else if (registerType == ModbusRegisterType.HoldingRegister)
            {
                return _master.ReadHoldingRegisters((byte)slaveId, (ushort)(addressId - 1), (ushort)numberOfWords);
            }
            // Coils and discrete inputs are not read here. A null result leaves the setting's
            // value unchanged.
            return null;
        }
        private void CloseConnection()
        {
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
