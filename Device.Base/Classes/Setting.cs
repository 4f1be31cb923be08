/*
 * Holds one device setting: its value plus its Modbus metadata. Of that metadata, DataType,
 * EnumType, MinValue and MaxValue govern which new values are accepted. The Value setter runs a
 * fixed pipeline: it converts numbers to the enum when EnumType is set, checks the value against
 * DataType, then checks it against MinValue/MaxValue. It stores the value only if both checks
 * pass, and then marks the setting dirty. Rejected values are dropped silently, with no exception
 * and no change event. The other properties with a backing field raise PropertyChanged on every
 * assignment, even when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Device.Base.Annotations;
using Device.Base.Extensions;
using Device.Base.Types;
using Newtonsoft.Json;

namespace Device.Base.Classes
{
    public class Setting : INotifyPropertyChanged, ICloneable
    {
        private int _id;
        private string _name;
        private object _value;
        private ModbusRegisterType _registerType;
        private int _numberOfWords;
        private ModbusDataTypes _dataType;
        private ByteOrder _byteOrder;
        private string _toolTip;
        private double _minValue;
        private double _maxValue;
        private Type _enumType;
        private bool _isDirty;
        private bool _triggersReboot;

        [JsonProperty(Order = 1)]
        public int Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged(); }
        }
        
        [JsonProperty(Order = 2)]
        public virtual ModbusDataTypes DataType
        {
            get { return _dataType; }
            set { _dataType = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 2)]
        public Type EnumType
        {
            get { return _enumType; }
            set { _enumType = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 3)]
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 4)] 
        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; OnPropertyChanged();}
        }

        /// <summary>
        /// If MinValue and MaxValue are both within 0.0001 of zero, no range is enforced. A default
        /// setting therefore accepts any value that passes the type check, and the range [0, 0]
        /// cannot be expressed.
        /// </summary>
        [JsonProperty(Order = 5)]
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 6)]
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 7)]
        public object Value
        {
            get { return _value; }
            set
            {
                // object == compares references, so this early exit fires only for the same
                // instance or for two nulls. Two separately boxed equal numbers go on into the
                // checks and, if they pass, still set IsDirty and raise PropertyChanged.
                if (_value == value)
                    return;

                if (EnumType != null)
                {
                    double doubleValue = Math.Round(Convert.ToDouble(value), 0);
                    value = Enum.Parse(EnumType, doubleValue.ToString());
                    // Equals compares enum values, so reassigning the same member exits here
                    // without marking the setting dirty.
                    if (_value != null && _value.Equals(value)) 
                        return;
                }
                // Both checks must pass; otherwise the old value is kept and no event is raised.
                if (CheckValueWithDataType(value))
                {
                    if (CheckValueWithMinMax(value))
                    {
                        _value = value;
                        // IsDirty is raised before Value, and listeners on IsDirty already see the
                        // new value stored.
                        IsDirty = true;
                        OnPropertyChanged();
                    }
                }
            }
        }

        [JsonProperty(Order = 8)]
        public ModbusRegisterType RegisterType
        {
            get { return _registerType; }
            set { _registerType = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 9)]
        public int NumberOfWords
        {
            get { return _numberOfWords; }
            set { _numberOfWords = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 10)]
        public ByteOrder ByteOrder
        {
            get { return _byteOrder; }
            set { _byteOrder = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 11)]
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; OnPropertyChanged(); }
        }

        [JsonProperty(Order = 12)]
        public bool TriggersReboot
        {
            get { return _triggersReboot; }
            set { _triggersReboot = value; OnPropertyChanged(); }
        }

        public bool IsGeneric { get; set; }
        public bool IsReadable { get; set; }
        public bool IsWritable { get; set; }
        public bool IsReset { get; set; }
		public bool IsCommunicationSetting { get; set; }
        public bool IsPasswordProtected { get; set; }

        /// <summary>
        /// Null always passes. The value's ToString is parsed with the TryParse of the type that
        /// matches DataType, so Int16 accepts 300 but rejects 40000. Bit accepts true but rejects
        /// 1, because bool.TryParse takes only the words True or False. Parsing of numbers and
        /// dates follows the current thread culture.
        /// </summary>
        private bool CheckValueWithDataType(object value)
        {
            if (value == null)
                return true;
            // Unboxing to int works only when the enum's underlying type is int; any other
            // underlying type throws InvalidCastException here.
            if (EnumType != null)
                value = (int) value;
            switch (DataType)
            {
                case ModbusDataTypes.Bit:
                    bool bitValue;
                    if (bool.TryParse(value.ToString(), out bitValue))
                        return true;
                    break;
                case ModbusDataTypes.Char:
                    char charValue;
                    if (char.TryParse(value.ToString(), out charValue))
                        return true;
                    break;
                case ModbusDataTypes.Int8:
                    sbyte sbyteValue;
                    if (sbyte.TryParse(value.ToString(), out sbyteValue))
                        return true;
                    break;
                case ModbusDataTypes.Int16:
                    short shortValue;
                    if (short.TryParse(value.ToString(), out shortValue))
                        return true;
                    break;
                case ModbusDataTypes.Int32:
                    int intValue;
                    if (int.TryParse(value.ToString(), out intValue))
                        return true;
                    break;
                // Real is checked the same way as Float, as a single-precision value.
                case ModbusDataTypes.Real:
                case ModbusDataTypes.Float:
                    float singleValue;
                    if (float.TryParse(value.ToString(), out singleValue))
                        return true;
                    break;
                case ModbusDataTypes.UInt8:
                    byte byteValue;
                    if (byte.TryParse(value.ToString(), out byteValue))
                        return true;
                    break;
                case ModbusDataTypes.UInt16:
                    ushort uShortValue;
                    if (ushort.TryParse(value.ToString(), out uShortValue))
                        return true;
                    break;
                case ModbusDataTypes.UInt32:
                    uint uIntValue;
                    if (uint.TryParse(value.ToString(), out uIntValue))
                        return true;
                    break;
                case ModbusDataTypes.Double:
                    double doubleValue;
                    if (double.TryParse(value.ToString(), out doubleValue))
                        return true;
                    break;
                case ModbusDataTypes.Time:
                case ModbusDataTypes.DateTime:
                    DateTime time;
                    if (DateTime.TryParse(value.ToString(), out time))
                        return true;
                    break;
                // The pattern comes from ValidationConstants. Match succeeds on a match anywhere
                // in the text unless the pattern itself is anchored.
                case ModbusDataTypes.IpAddress:
                    var ipAddressRegex = new Regex(ValidationConstants.IpAddressFormat);
                    var ipAddressMatch = ipAddressRegex.Match(value.ToString());
                    if (ipAddressMatch.Success)
                        return true;
                    break;
                case ModbusDataTypes.SubnetMask:
                    var subnetMaskRegex = new Regex(ValidationConstants.SubnetMaskFormat);
                    var subnetMaskMatch = subnetMaskRegex.Match(value.ToString());
                    if (subnetMaskMatch.Success)
                        return true;
                    break;
                case ModbusDataTypes.Hostname:
                    // Any non-empty text passes as a host name; its syntax is not checked.
                    if (!value.ToString().IsNullOrEmpty())
                        return true;
                    break;
            }
            // Data types not listed in the switch are rejected.
            return false;
        }

        /// <summary>
        /// When a range is set, only numeric data types can pass: the text is parsed and compared
        /// inclusively, so Min 1 and Max 247 accept 247 and reject 248. Bit, Char, date, address
        /// and host-name settings are rejected whenever a range is set, and a null value fails the
        /// parse.
        /// </summary>
        private bool CheckValueWithMinMax(object value)
        {
            if ((Math.Abs(MinValue) < 0.0001) && (Math.Abs(MaxValue) < 0.0001))
            {
                return true;
            }

            if (EnumType != null)
                value = (int)value;
            switch (DataType)
            {
                case ModbusDataTypes.Int8:
                case ModbusDataTypes.Int16:
                case ModbusDataTypes.Int32:
                case ModbusDataTypes.Real:
                case ModbusDataTypes.UInt8:
                case ModbusDataTypes.UInt16:
                case ModbusDataTypes.UInt32:
                case ModbusDataTypes.Float:
                case ModbusDataTypes.Double:
                    double temp;
                    if ((double.TryParse(value?.ToString(), out temp)) && (temp >= MinValue) && (temp <= MaxValue))
                        return true;
                    break;
            }

            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter raises its own
        /// name without passing it.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the DeepCopy extension's result. ModbusDevice.CreateCopy leaves out any setting
        /// whose clone is not a Setting.
        /// </summary>
        public object Clone()
        {
            return this.DeepCopy();
        }
    }
}
