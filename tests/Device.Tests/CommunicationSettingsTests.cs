/*
 * Checks CommunicationSettings on its own, with no device or connection. It covers the
 * per-property error strings from its indexer and the combined Error text, value equality and
 * cloning, and the MAC address read from an ARP table file that the ARP_TABLE environment variable
 * names. It also covers the codes Rs485SettingCalculator derives from baud rate, parity and stop
 * bits.
 */
using System;
using System.IO;
using System.IO.Ports;
using Device.Base.Classes;
using Device.Base.Helpers;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// Communication settings: validation, equality, the MAC lookup and the RS-485 codes.
    /// </summary>
    public class CommunicationSettingsTests
    {
        [Fact]
        public void ValidationReportsEachInvalidAddressAndForgetsFixedOnes()
        {
            // 256 is out of range for an octet, so the IP fails. The empty gateway fails too, and
            // so does Hostname, which is never set. The complete subnet passes with an empty
            // string.
            var settings = new CommunicationSettings { IpAddress = "10.0.0.256", Subnet = "255.255.255.0", Gateway = "" };

            Assert.Equal("Invalid IP-Address", settings[nameof(CommunicationSettings.IpAddress)]);
            Assert.Equal("", settings[nameof(CommunicationSettings.Subnet)]);
            Assert.Equal("Invalid gateway", settings[nameof(CommunicationSettings.Gateway)]);
            Assert.Equal("Invalid hostname", settings[nameof(CommunicationSettings.Hostname)]);
            // Error joins the messages with no separator, in the order the indexer was asked
            // above: IP, gateway, hostname.
            Assert.Equal("Invalid IP-AddressInvalid gatewayInvalid hostname", settings.Error);

            // 255 is still a valid octet, so this address passes where 256 did not.
            settings.IpAddress = "10.0.0.255";
            settings.Gateway = "10.0.0.1";
            settings.Hostname = "meter";
            Assert.Equal("", settings[nameof(CommunicationSettings.IpAddress)]);
            Assert.Equal("", settings[nameof(CommunicationSettings.Gateway)]);
            Assert.Equal("", settings[nameof(CommunicationSettings.Hostname)]);
            // Once every queried property is valid again, Error returns to null rather than an
            // empty string, so earlier failures are not remembered.
            Assert.Null(settings.Error);
        }

        [Fact]
        public void AnIndependentCloneEqualsWhateverDiffersOnlyInTheCaseOfNames()
        {
            // a's IpAddress stays unset, which the asserts below rely on.
            var a = new CommunicationSettings { SlaveId = 2, Baudrate = 9600, Hostname = "Meter", Subnet = "255.0.0.0" };
            var changes = 0;
            a.PropertyChanged += (s, e) => changes++;
            var b = (CommunicationSettings)a.Clone();
            b.Hostname = "METER";

            // Equality ignores the case of Hostname, and the hash codes agree for the two objects,
            // as a dictionary key needs.
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            // The clone's indexer flags the unset address, yet a.Error stays null. Error holds
            // only what the indexer has checked on that same object, so checking or changing b
            // leaves a alone and raises nothing on a's PropertyChanged.
            Assert.Equal("Invalid IP-Address", b[nameof(CommunicationSettings.IpAddress)]);
            Assert.Null(a.Error);
            Assert.Equal(0, changes);
            // Parity takes part in equality, unlike the case of Hostname.
            b.Parity = Parity.Odd;
            Assert.False(a.Equals(b));
            Assert.False(a.Equals(null));

            // PortName and PortNumber also take part, so either one differing alone breaks
            // equality.
            Assert.False(a.Equals(new CommunicationSettings { SlaveId = 2, Baudrate = 9600, Hostname = "Meter", Subnet = "255.0.0.0", PortName = "COM2" }));
            Assert.False(a.Equals(new CommunicationSettings { SlaveId = 2, Baudrate = 9600, Hostname = "Meter", Subnet = "255.0.0.0", PortNumber = 502 }));
        }

        [Fact]
        public void MacAddressComesFromTheArpTableAndIsLookedUpAgainForANewAddressOrHostname()
        {
            string table = Path.GetTempFileName();
            // The text follows the column layout of a Linux /proc/net/arp file with one entry.
            File.WriteAllText(table, "IP address       HW type     Flags       HW address            Mask     Device\n" +
                                     "10.9.8.7         0x1         0x2         0a:1b:2c:3d:4e:5f     *        eth0\n");
            // The variable is process-wide, so the finally block must clear it and delete the file
            // whatever the asserts do.
            Environment.SetEnvironmentVariable("ARP_TABLE", table);
            try
            {
                var settings = new CommunicationSettings { IpAddress = "10.9.8.7" };
                // The hardware address found for the IP comes back upper-cased.
                Assert.Equal("0A:1B:2C:3D:4E:5F", settings.MacAddress);

                // Changing the IP starts a new lookup, and an address missing from the table gives
                // all zeros.
                settings.IpAddress = "10.9.8.6";
                Assert.Equal("00:00:00:00:00:00", settings.MacAddress);

                // With no IP address the hostname is looked up, again when it changes.
                var byName = new CommunicationSettings { Hostname = "10.9.8.7" };
                Assert.Equal("0A:1B:2C:3D:4E:5F", byName.MacAddress);
                byName.Hostname = "10.9.8.6";
                Assert.Equal("00:00:00:00:00:00", byName.MacAddress);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARP_TABLE", null);
                File.Delete(table);
            }
        }

        [Fact]
        public void Rs485CodesFollowBaudRateParityAndStopBits()
        {
            var settings = new CommunicationSettings { Baudrate = 19200, Parity = Parity.Odd, StopBits = StopBits.One };
            Assert.Equal(11, Rs485SettingCalculator.CalculatorA(settings, 0));
            Assert.Equal(15, Rs485SettingCalculator.CalculatorB(settings, 0));

            settings.Baudrate = 2400;
            settings.Parity = Parity.None;
            settings.StopBits = StopBits.Two;
            Assert.Equal(1, Rs485SettingCalculator.CalculatorA(settings, 0));
            Assert.Equal(1, Rs485SettingCalculator.CalculatorB(settings, 0));

            // With null settings, each calculator returns the value passed as its second argument,
            // here 6.
            Assert.Equal(6, Rs485SettingCalculator.CalculatorA(null, 6));
            Assert.Equal(6, Rs485SettingCalculator.CalculatorB(null, 6));
        }
    }
}
