/*
 * Holds one device's communication parameters, serial (slave id, port name, baud rate, parity,
 * data bits, stop bits) and network (IP address, hostname, subnet, gateway, TCP port), raising
 * PropertyChanged on each change. The hardware address is not set from outside: the MacAddress
 * getter resolves it on first read from the IP address, or from the hostname when no IP is set,
 * through DNS and an ARP request, and caches it until either of those changes. The IDataErrorInfo
 * indexer validates the network fields and records the messages that Error joins. Equality and
 * hashing ignore the hardware address and compare text case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Device.Base.Annotations;
using Device.Base.Extensions;

namespace Device.Base.Classes
{
    /// <summary>
    /// Communication settings for a device
    /// </summary>
    public class CommunicationSettings : INotifyPropertyChanged, ICloneable, IEquatable<CommunicationSettings>,
        IDataErrorInfo
    {
        /// <summary>
        /// Serial-line parameters; the Parity and StopBits enums come from System.IO.Ports.
        /// </summary>
        private int _slaveId;
        private string _portName;
        private int _baudrate;
        private Parity _parity;
        private int _dataBits;

        private StopBits _stopBits;
        // Settings for other devices
        private string _ipaddress;
        private string _hostname;
        private string _subnet;
        /// <summary>
        /// Cache for MacAddress, filled by its getter and cleared to empty when the address it came
        /// from changes.
        /// </summary>
        private string _macAddress;
        private string _gateway;
        private int _portNumber;
        /// <summary>
        /// Dictionary with errors - property and error text
        /// </summary>
        protected Dictionary<string, string> _errors;


        /// <summary>
        /// The errors dictionary must exist before the indexer or Error is used, and Clone copies
        /// it.
        /// </summary>
        public CommunicationSettings()
        {
            _errors = new Dictionary<string, string>();
        }

        /// <summary>
        /// The IP address is configured as a static IP-address
        /// </summary>
        public string IpAddress
        {
            get => _ipaddress;

            set
            {
                if (SetProperty(ref _ipaddress, value))
                {
                    // Reading MacAddress here runs its lookup against the new address when nothing
                    // is cached. An empty result raises the MacAddress change by hand; a non-empty
                    // one, looked up or cached, is reset to empty through the private setter,
                    // which raises the change, so the next read resolves again.
                    if (String.IsNullOrEmpty(MacAddress))
                    {
                        OnPropertyChanged(nameof(MacAddress));
                        return;
                    }

                    MacAddress = "";
                }
            }
        }

        /// <summary>
        /// The hostname of the device
        /// </summary>
        public string Hostname
        {
            get => _hostname;

            set
            {
                // With no IP address the hardware address comes from the hostname, so a new
                // hostname clears the cached one.
                if (SetProperty(ref _hostname, value) && String.IsNullOrEmpty(IpAddress))
                    MacAddress = "";
            }
        }

        /// <summary>
        /// The subnetmask is configured static
        /// </summary>
        public string Subnet
        {
            get => _subnet;

            set => SetProperty(ref _subnet, value);
        }

        /// <summary>
        /// The mac address is used to find the ip-address 
        /// </summary>
        public string MacAddress
        {
            get
            {
                // A null or empty cache triggers resolution; the result, including the fallback
                // string that failures return, is stored directly in the field without raising
                // PropertyChanged.
                if (String.IsNullOrEmpty(_macAddress))
                {
                    // IpAddress takes precedence over Hostname; with both empty the getter returns
                    // the cache unchanged, null or empty.
                    string ipAddress = (!String.IsNullOrEmpty(IpAddress) ? IpAddress : Hostname);
                    if (!String.IsNullOrEmpty(ipAddress))
                    {
                        _macAddress = GetPhysicalAddress(ipAddress);
                    }
                }
                return _macAddress;
            }
            // Only the IpAddress and Hostname setters write it, and only to clear it.
            private set => SetProperty(ref _macAddress, value);
        }
        /// <summary>
        /// Standard gateway for the network configuration
        /// </summary>
        public string Gateway
        {
            get => _gateway;

            set => SetProperty(ref _gateway, value);
        }
        /// <summary>
        /// Tcp port number to be used
        /// </summary>
        public int PortNumber {
            get => _portNumber;

            set => SetProperty(ref _portNumber, value);
        }
        /// <summary>
        /// ID for the slave device
        /// </summary>
        public int SlaveId
        {
            get => _slaveId;

            set => SetProperty(ref _slaveId, value);
        }

        /// <summary>
        /// Port name to use for communication with the device
        /// </summary>
        public string PortName
        {
            get => _portName;

            set => SetProperty(ref _portName, value);
        }
        /// <summary>
        /// Baudrate for this communication
        /// </summary>
        public int Baudrate
        {
            get => _baudrate;

            set => SetProperty(ref _baudrate, value);
        }
        /// <summary>
        /// Parity to use in this communication
        /// </summary>
        public Parity Parity
        {
            get => _parity;

            set => SetProperty(ref _parity, value);
        }

        /// <summary>
        /// The number of databits
        /// </summary>
        public int DataBits
        {
            get => _dataBits;

            set => SetProperty(ref _dataBits, value);
        }
        /// <summary>
        /// The amount of stop bits
        /// </summary>
        public StopBits StopBits
        {
            get => _stopBits;

            set => SetProperty(ref _stopBits, value);
        }


        /// <summary>
        /// Resolves the hardware address of an IPv4 host as upper-case hex bytes joined by colons.
        /// A literal address is used as given; anything else is looked up in DNS. A failed lookup,
        /// a name with no IPv4 address, or a failed ARP request returns the fixed fallback string
        /// 00:00:00:00:00:00 instead of throwing.
        /// </summary>
        private static string GetPhysicalAddress(string ipAddress)
        {
            if(String.IsNullOrEmpty(ipAddress))
               return "";

            IPAddress address;
            // TryParse accepts IPv4 and IPv6 literals; only text it rejects goes to DNS.
            if (!IPAddress.TryParse(ipAddress, out address))
            {
                // user provided hostname, lookup IP Address
                IPAddress[] addresses;
                try
                {
                    addresses = Dns.GetHostAddresses(ipAddress);
                }
                catch (SocketException)
                {
                    return "00:00:00:00:00:00";
                }
                // Only an IPv4 address is taken, as ARP works on IPv4; a name resolving to one
                // IPv6 and one IPv4 address uses the IPv4 one.
                var firstOrDefault = addresses.FirstOrDefault(i => i.AddressFamily == AddressFamily.InterNetwork);
                if (firstOrDefault != null)
                {
                    address = firstOrDefault;
                }
                else
                {
                    return "00:00:00:00:00:00";
                }
            }

            // Determine MAC address based on device IP-address
            var mac = new byte[6];
            // macLen goes in as the buffer size, 6, and SendARP sets it to the number of bytes it
            // wrote.
            var macLen = (uint)mac.Length;
            // GetAddressBytes gives the four bytes in network order and ToInt32 reinterprets them
            // in place, so the int's memory keeps that order; a source address of 0 is passed. A
            // non-zero return means failure.
            if (SendARP(BitConverter.ToInt32(address.GetAddressBytes(), 0), 0, mac, ref macLen) != 0)
            {
                return "00:00:00:00:00:00";
            }

            // Only the first macLen bytes are formatted; bytes 0x00 0x1a 0x2b 0x3c 0x4d 0x5e give
            // "00:1A:2B:3C:4D:5E" after ToUpper.
            var hexBytes = new string[macLen];
            for (var idx = 0; idx < macLen; idx++) {
                hexBytes[idx] = mac[idx].ToString("x2");
            }
            return String.Join(":", hexBytes).ToUpper();
        }


        /// <summary>
        /// Gets a copy of this object
        /// </summary>
        public object Clone()
        {
            // The clone has errors and listeners of its own, so validating or changing it leaves
            // the original alone.
            var clone = (CommunicationSettings)MemberwiseClone();
            clone._errors = new Dictionary<string, string>(_errors);
            clone.PropertyChanged = null;
            return clone;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns whether the value changed; the IpAddress and Hostname setters use that to decide
        /// whether to clear the cached hardware address.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value)) return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Equals(CommunicationSettings other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares the serial fields plus IP address, hostname, subnet, gateway and TCP port;
            // the text fields ignore case.
            return _slaveId == other._slaveId && _baudrate == other._baudrate && _parity == other._parity && _dataBits == other._dataBits && _stopBits == other._stopBits &&
                string.Equals(_portName, other._portName, StringComparison.OrdinalIgnoreCase) && _portNumber == other._portNumber &&
                string.Equals(_gateway, other._gateway, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(_ipaddress, other._ipaddress, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(_hostname, other._hostname, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(_subnet, other._subnet, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check makes an instance of a derived class unequal to a base-class
            // instance through this overload, even when every field matches.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((CommunicationSettings)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes only the serial fields, hostname and subnet, a subset of what Equals
                // compares, so equal objects still share a hash; hostname and subnet use the
                // case-insensitive comparer to match Equals. unchecked lets the multiplications by
                // 397 wrap instead of raising an overflow exception.
                var hashCode = _slaveId;
                hashCode = (hashCode * 397) ^ _baudrate;
                hashCode = (hashCode * 397) ^ (int)_parity;
                hashCode = (hashCode * 397) ^ _dataBits;
                hashCode = (hashCode * 397) ^ (int)_stopBits;
                hashCode = (hashCode * 397) ^ (_hostname != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_hostname) : 0);
                hashCode = (hashCode * 397) ^ (_subnet != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(_subnet) : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Native ARP request from the IP Helper library; it fills macAddr and updates
        /// physicalAddrLen.
        /// </summary>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int destIp, int srcIp, byte[] macAddr, ref uint physicalAddrLen);

        #region Implementation of IDataErrorInfo

        /// <summary>
        /// Validates one property per call: its old message is dropped first, then IpAddress and
        /// Gateway must match the IP address pattern, Subnet the subnet mask pattern, and Hostname
        /// must be non-empty; an empty IP, subnet or gateway is also an error. Other names return
        /// the empty string and leave no entry.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                // Removing first means a property that now passes loses its old message, so Error
                // reflects only the latest check of each property queried.
                if (_errors.ContainsKey(columnName))
                {
                    _errors.Remove(columnName);
                }

                switch (columnName)
                {
                    case nameof(IpAddress):
                        if (!string.IsNullOrEmpty(IpAddress))
                        {
                            var regexIpAddress = new Regex(ValidationConstants.IpAddressFormat);
                            var match = regexIpAddress.Match(IpAddress);
                            if (!match.Success)
                            {
                                result = "Invalid IP-Address";
                            }
                        }
                        else
                        {
                            result = "Invalid IP-Address";
                        }
                        break;
                    case nameof(Subnet):
                        if (!string.IsNullOrEmpty(Subnet))
                        {
                            var regexSubnet = new Regex(ValidationConstants.SubnetMaskFormat);
                            var match = regexSubnet.Match(Subnet);
                            if (!match.Success)
                            {
                                result = "Invalid subnetmask";
                            }
                        }
                        else
                        {
                            result = "Invalid subnetmask";
                        }
                        break;
                    case nameof(Gateway):
                        if (!String.IsNullOrEmpty(Gateway))
                        {
                            var regexGateway = new Regex(ValidationConstants.IpAddressFormat);
                            var match = regexGateway.Match(Gateway);
                            if (!match.Success)
                            {
                                result = "Invalid gateway";
                            }
                        }
                        else
                        {
                            result = "Invalid gateway";
                        }
                        break;
                    // Any non-empty hostname passes; it is not checked against a pattern.
                    case nameof(Hostname):
                        if (String.IsNullOrEmpty(Hostname))
                        {
                            result = "Invalid hostname";
                        }
                        break;
                }

                // Non-empty messages are handed to the Set extension under the column name; valid
                // results leave the column without an entry.
                if (!String.IsNullOrEmpty(result))
                {
                    _errors.Set(columnName, result);
                }

                return result;
            }
        }

        public string Error
        {
            get
            {
                // Joins messages with no separator, e.g. "Invalid IP-AddressInvalid gateway", and
                // returns null rather than an empty string when there are none. It only knows
                // properties the indexer has been asked about.
                if (_errors.Count > 0)
                {
                    var sb = new System.Text.StringBuilder();

                    foreach (var propertyName in _errors.Keys)
                    {
                        sb.Append(_errors[propertyName]);
                    }
                    return sb.ToString();
                }

                return null;
            }
        }
        #endregion
    }
}
