/*
 * Builds Modbus devices from the JSON device definitions and points them at a local meter, either
 * over loopback TCP or over a serial line. The serial line is a socat-made pair of
 * pseudo-terminals whose links sit in a fresh temporary directory, so parallel lines do not clash.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Device.Base.Classes;
using Device.Base.Types;
using Newtonsoft.Json;

namespace Device.Tests
{
    /// <summary>
    /// Devices from the program's device definitions, set up to reach a meter stand-in.
    /// </summary>
    internal static class TestDevices
    {
        public static ModbusDevice Load()
        {
            // Auto type-name handling lets "$type" entries in the JSON pick concrete subclasses;
            // only the first definition is used, so an empty list fails on the index.
            var devices = JsonConvert.DeserializeObject<List<ModbusDevice>>(File.ReadAllText("DeviceDefinitions.json"),
                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
            // A zero reboot timeout keeps tests from waiting on a real reboot delay.
            devices[0].RebootTimeout = 0;
            return devices[0];
        }

        /// <summary>
        /// Each call loads a new copy from the file, so changes to one device never reach another.
        /// </summary>
        public static ModbusDevice Tcp(int port, int slaveId = 1)
        {
            var device = Load();
            device.DeviceType = DeviceType.TcpDevice;
            device.CurCommunicationSettings.IpAddress = "127.0.0.1";
            device.CurCommunicationSettings.PortNumber = port;
            device.CurCommunicationSettings.SlaveId = slaveId;
            return device;
        }

        /// <summary>
        /// The type stays a parameter so one helper covers every serial device type, with RtuDevice
        /// as the default.
        /// </summary>
        public static ModbusDevice Rtu(string portName, DeviceType type = DeviceType.RtuDevice, int slaveId = 1)
        {
            var device = Load();
            device.DeviceType = type;
            device.CurCommunicationSettings.PortName = portName;
            device.CurCommunicationSettings.SlaveId = slaveId;
            return device;
        }
    }

    /// <summary>
    /// A serial line: a socat pty pair. The device opens DevicePort, the meter MeterPort.
    /// </summary>
    internal sealed class SerialLine : IDisposable
    {
        /// <summary>
        /// A new GUID per line gives each line its own directory for the two pty links.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Process _socat;

        public SerialLine()
        {
            Directory.CreateDirectory(_directory);
            // Both ends are raw with echo off, so bytes pass unchanged and are not looped back to
            // the sender.
            _socat = Process.Start("socat", $"pty,raw,echo=0,link={DevicePort} pty,raw,echo=0,link={MeterPort}");
            // socat creates the links a moment after it starts, so this polls until both exist
            // before any port is opened.
            while (!File.Exists(DevicePort) || !File.Exists(MeterPort))
                Thread.Sleep(10);
        }

        public string DevicePort => Path.Combine(_directory, "device");
        public string MeterPort => Path.Combine(_directory, "meter");

        public void Dispose()
        {
            // The process is killed and then awaited so the ptys are gone before their directory
            // is removed.
            _socat.Kill();
            _socat.WaitForExit();
            Directory.Delete(_directory, true);
        }
    }
}
