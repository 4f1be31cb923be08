using System.Collections.Generic;
using System.Net.Sockets;
using Device.Base.Interfaces;
using Device.Base.Types;
using Device.Resources.Resources;
using Modbus.Device;

namespace Device.Base.Classes
{
    /// <summary>
    /// Writes to a TCP device over Modbus TCP; the IP address is preferred to the host name.
    /// </summary>
    public class ModbusTcpSettingsWriter : ModbusSettingsWriter
    {
        private TcpClient _client;

        protected override string CheckDeviceType(IDevice device)
        {
            return device.DeviceType == DeviceType.TcpDevice ? null : DeviceStrings.errorDeviceIsNotTcp;
        }

        protected override ModbusMaster Connect(IDevice device, CommunicationSettings settings)
        {
            _client = new TcpClient { ReceiveTimeout = 1000, SendTimeout = 1000 };
            _client.Connect(!string.IsNullOrEmpty(settings.IpAddress) ? settings.IpAddress : settings.Hostname, settings.PortNumber);
            return ModbusIpMaster.CreateIp(_client);
        }

        protected override void Disconnect()
        {
            if (_client != null)
                _client.Close();
            _client = null;
        }

        /// <summary>
        /// The slave id and the address settings: IP address, gateway, subnet mask, port and host
        /// name in the registers from IpAddressRegister on, two apart.
        /// </summary>
        protected override IEnumerable<KeyValuePair<int, object>> CommunicationRegisters(IDevice device, CommunicationSettings settings)
        {
            yield return new KeyValuePair<int, object>(device.SlaveIdRegister, settings.SlaveId);
            yield return new KeyValuePair<int, object>(device.IpAddressRegister, settings.IpAddress);
            yield return new KeyValuePair<int, object>(device.IpAddressRegister + 2, settings.Gateway);
            yield return new KeyValuePair<int, object>(device.IpAddressRegister + 4, settings.Subnet);
            yield return new KeyValuePair<int, object>(device.IpAddressRegister + 6, settings.PortNumber);
            yield return new KeyValuePair<int, object>(device.IpAddressRegister + 8, settings.Hostname);
        }
    }
}
