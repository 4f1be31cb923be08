using System.Collections.Generic;
using System.IO.Ports;
using Device.Base.Helpers;
using Device.Base.Interfaces;
using Device.Base.Types;
using Device.Resources.Resources;
using Modbus.Device;

namespace Device.Base.Classes
{
    /// <summary>
    /// Writes to an RTU device or a programming cable over a serial Modbus RTU link. The cable
    /// always runs at 9600 baud, 8 data bits, no parity and two stop bits, to slave 1.
    /// </summary>
    public class ModbusRtuSettingsWriter : ModbusSettingsWriter
    {
        private SerialPort _port;

        protected override string CheckDeviceType(IDevice device)
        {
            return device.DeviceType == DeviceType.RtuDevice || device.DeviceType == DeviceType.ProgrammingCable ? null : DeviceStrings.errorDeviceIsNotRtu;
        }

        protected override ModbusMaster Connect(IDevice device, CommunicationSettings settings)
        {
            _port = device.DeviceType == DeviceType.ProgrammingCable
                ? new SerialPort(settings.PortName, 9600, Parity.None, 8, StopBits.Two)
                : new SerialPort(settings.PortName, settings.Baudrate, settings.Parity, settings.DataBits, settings.StopBits);
            _port.ReadTimeout = 1000;
            _port.WriteTimeout = 1000;
            _port.Open();
            return ModbusSerialMaster.CreateRtu(_port);
        }

        protected override void Disconnect()
        {
            if (_port != null)
                _port.Dispose();
            _port = null;
        }

        /// <summary>
        /// The slave id and the RS-485 code of baud rate, parity and stop bits.
        /// </summary>
        protected override IEnumerable<KeyValuePair<int, object>> CommunicationRegisters(IDevice device, CommunicationSettings settings)
        {
            int currentCode = System.Convert.ToInt32(device.Configuration.Settings[device.Rs485Register].Value);
            yield return new KeyValuePair<int, object>(device.SlaveIdRegister, settings.SlaveId);
            yield return new KeyValuePair<int, object>(device.Rs485Register, Rs485SettingCalculator.CalculatorB(settings, currentCode));
        }

        protected override byte GetSlaveId(IDevice device, CommunicationSettings settings)
        {
            // Over the programming cable the slave id is always 1, whatever the device address.
            return device.DeviceType == DeviceType.ProgrammingCable ? (byte)1 : base.GetSlaveId(device, settings);
        }
    }
}
