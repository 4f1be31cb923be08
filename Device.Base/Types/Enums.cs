/*
 * Enumerations for Modbus data and register types, wiring systems, outputs, serial settings, reset
 * targets and display options. Most members carry explicit numbers instead of relying on
 * declaration order, and those numbers have gaps and out-of-order values. Code that stores or
 * sends these members as integers therefore depends on these exact values.
 */
using System;

namespace Device.Base.Types
{
    public enum ModbusDataTypes
    {
        /// <summary>
        /// Codes are explicit and not contiguous: the signed integers run 0x15 to 0x17 and the
        /// unsigned ones 0x33 to 0x35.
        /// </summary>
        Bit = 0x0, // BOOLEAN 
        Char = 0xB, // CHAR 8-bit ASCII character
        Int8 = 0x0015, // INT8 8-bit (1 byte) single byte integer (-128 : 127)
        Int16 = 0x0016, // INT16 16-bit (2 byte), 2 integer (-32768 : 32767)
        Int32 = 0x0017, // INT32 32-bit (4 byte), 4 integer (-2147483648 : 2147483647)
        Real = 0x1F, // REAL 32-bit (4 byte), single precision IEEE 754 floating point
        Time = 0x29, // TIME 32-bit (4 byte), integer of seconds since midnight 01/01/1900 UTC
        UInt8 = 0x33, // UNIT8 8-bit (1 byte), single byte unsigned integer (0 : 255)
        UInt16 = 0x34, // UINT16 16-bit (2 byte), 2 byte unsigned integer (0 : 65535)
        UInt32 = 0x0035, // UINT32 32-bit (4 byte), 4 byte unsigned integer (0 : 4294967295)
        Float = 0x003D, // FLOAT
        Double = 0x003E, // DOUBLE
        DateTime = 0x003F, // DATETIME
        IpAddress = 0x0065, // IP_ADDRESS16-bit (2 byte), 2 byte unsigned integer(first two bytes of IP), 16-bit(2 byte), 2 byte unsigned integer (last two bytes of IP)
        SubnetMask = 0x0066, // SUBNET_MASK 16-bit (2 byte), 2 byte unsigned integer
        Hostname = 0x0067  // HOSTNAME 30 CHARACTERS
    }

    public enum ModbusRegisterType
    {
        /// <summary>
        /// Values equal the Modbus function codes for reading each register kind: 3 reads holding
        /// registers and 4 reads input registers.
        /// </summary>
        HoldingRegister = 0x03,
        InputRegister = 0x04
    }

    public enum ModeSelection
    {
        /// <summary>
        /// Numbering starts at 1, so default(ModeSelection), which is 0, names no member.
        /// </summary>
        Normal = 1,
        Simulation = 2
    }

    public enum SystemTypeA
    {
        OnePhaseTwoWire = 1,
        ThreePhaseThreeWire = 2,
        ThreePhaseFourWire = 3

    }

    public enum SystemTypeB
    {
        /// <summary>
        /// Uses the same numbers as SystemTypeA for the same wiring and leaves out single-phase
        /// value 1.
        /// </summary>
        ThreePhaseThreeWire = 2,
        ThreePhaseFourWire = 3
    }

    public enum SystemTypeC
    {
        /// <summary>
        /// Values do not follow declaration order: four-wire balanced is 8 while four-wire
        /// unbalanced is 4.
        /// </summary>
        SinglePhase = 1,
        ThreePhaseThreeWireBalanced = 2,
        ThreePhaseThreeWireUnbalanced = 3,
        ThreePhaseFourWireBalanced = 8,
        ThreePhaseFourWireUnbalanced = 4,
        U12I1ThreePhaseThreeWireBalanced = 5,
        U23I1ThreePhaseThreeWireBalanced = 6,
        U31I1ThreePhaseThreeWireBalanced = 7
    }

    public enum DeviceType
    {
        /// <summary>
        /// No member is 0, so an unset DeviceType field holds a value outside the named cases.
        /// </summary>
        RtuDevice = 1,
        TcpDevice = 2,
        ProgrammingCable = 3
    }

    public enum NoiseCurrentElimination
    {
        Deactivate = 0,
        Activate = 30
    }

    public enum LimitConfiguration
    {
        HiAlarmEnergized = 0,
        HiAlarmDeenergized = 1,
        LoAlarmEnergized = 2,
        LoAlarmDeenergized = 3,
        /// <summary>
        /// Comes after the four alarm modes, which use 0 to 3.
        /// </summary>
        NotSupported = 4
    }

    public enum PulseConfiguration
    {
        ImportActiveEnergy = 0,
        ExportActiveEnergy= 1,
        ImportReactiveEnergy = 2,
        ExportReactiveEnergy = 3,
        ApparentEnergy = 4
    }

    public enum PulseWidth
    {
        /// <summary>
        /// Each value is the width in milliseconds that its name gives, for example HundredMs is
        /// 100.
        /// </summary>
        SixtyMs = 60,
        HundredMs = 100,
        TwoHundredMs = 200
    }

    public enum PulseDivisor
    {
        /// <summary>
        /// Each value equals its divisor, so the number can be used directly in arithmetic.
        /// </summary>
        Divisor1 = 1,
        Divisor10 = 10 ,
        Divisor100 = 100,
        Divisor1000 = 1000
    }

    public enum EnergyResolution
    {
        Wh = 1,
        KWh = 2,
        MWh = 3
    }

    public enum AnalogOutputType
    {
        Voltage = 1,
        Current = 2
    }

    public enum Rs485SettingsB
    {
        /// <summary>
        /// Each value is the baud index times four plus the framing index. Baud rates 2400, 4800,
        /// 9600 and 19200 give 0, 4, 8 and 12, and None S01, None S02, Even and Odd add 0 to 3. For
        /// example, B9600EvenS01 is 8 + 2 = 10.
        /// </summary>
        B2400NoneS01 = 0,
        B2400NoneS02 = 1,
        B2400EvenS01 = 2,
        B2400OddS01 = 3,
        B4800NoneS01 = 4,
        B4800NoneS02 = 5,
        B4800EvenS01 = 6,
        B4800OddS01 = 7,
        B9600NoneS01 = 8,
        B9600NoneS02 = 9,
        B9600EvenS01 = 10,
        B9600OddS01 = 11,
        B19200NoneS01 = 12,
        B19200NoneS02 = 13,
        B19200EvenS01 = 14,
        B19200OddS01 = 15
    }

    public enum AnalogOutputSelection
    {
        /// <summary>
        /// Numbers are sparse, for example there is no 23, 25 or 26, and the line-to-line and
        /// neutral voltages jump to 101 to 113, so the members do not form a contiguous range.
        /// </summary>
        None = 0,
        VoltageL1 = 1,
        VoltageL2 = 2,
        VoltageL3 = 3,
        CurrentL1 = 4,
        CurrentL2 = 5,
        CurrentL3 = 6,
        ActivePowerL1 = 7,
        ActivePowerL2 = 8,
        ActivePowerL3 = 9,
        ReactivePowerL1 = 10,
        ReactivePowerL2 = 11,
        ReactivePowerL3 = 12,
        ApparentPowerL1 = 13,
        ApparentPowerL2 = 14,
        ApparentPowerL3 = 15,
        PowerFactorL1 = 16,
        PowerFactorL2 = 17,
        PowerFactorL3 = 18,
        PhaseAngleL1 = 19,
        PhaseAngleL2 = 20,
        PhaseAngleL3 = 21,
        AverageVoltage = 22,
        AverageCurrent = 24,
        TotalActivePower = 27,
        TotalReactivePower = 29,
        TotalApparentPower = 31,
        AveragePowerFactor = 32,
        AveragePhaseAngle = 34,
        Frequency = 36,
        EnergyImport = 43,
        MaxEnergyImport = 44,
        EnergyExport = 45,
        MaxEnergyExport = 46,
        Va = 51,
        MaxVa = 52,
        Current = 53,
        MaxCurrent = 54,
        VoltageL12 = 101,
        VoltageL23 = 102,
        VoltageL31 = 103,
        VoltageN = 113
    }

    public enum CtSecondary
    {
        /// <summary>
        /// Each value equals the secondary current in amperes.
        /// </summary>
        CtSecondary1A = 1,
        CtSecondary5A = 5
    }

    public enum ByteOrder
    {
        /// <summary>
        /// Letters give the byte sequence of a 32-bit value relative to AB_CD: CD_AB swaps the two
        /// 16-bit words, BA_DC swaps the bytes within each word, and DC_BA reverses all four.
        /// </summary>
        AB_CD = 0,
        CD_AB = 1,
        BA_DC = 2,
        DC_BA = 3
    }

    public enum RelaisOutput
    {
        /// <summary>
        /// Only bit 7 differs: LimitOutput sets 0x80 and PulseOutput leaves it clear.
        /// </summary>
        PulseOutput = 0x00,
        LimitOutput = 0x80
    }

    public enum ResetParameterBm1200
    {
        /// <summary>
        /// Here SystemMinValues is 2 and SystemMaxValues is 3, the reverse of ResetParameterMm1400,
        /// so casting between the two enums would swap min and max.
        /// </summary>
        Energy = 0,
        Demand = 1,
        SystemMinValues = 2,
        SystemMaxValues = 3,
        RunHour = 4,
        Interruptions = 5,
        AllData = 6
    }

    public enum ResetParameterMm1400
    {
        Energy = 0,
        Demand = 1,
        SystemMaxValues = 2,
        SystemMinValues = 3,
        RunHour = 4,
        Interruptions = 5,
        PowerQuality = 6,
        TimeOfDay = 7,
        AllData = 8,
        FactoryReset = 9
    }

    public enum SimulationOutput
    {
        /// <summary>
        /// Each value is the percentage times 100, for example FiftyPercent is 5000 and
        /// HundredPercent is 10000.
        /// </summary>
        TenPercent = 1000,
        FiftheenPercent = 1500,
        TwentyPercent = 2000,
        TwentyFivePercent = 2500,
        ThirtyPercent = 3000,
        ThirtyFivePercent = 3500,
        FourtyPercent = 4000,
        FourtyFivePercent = 4500,
        FiftyPercent = 5000,
        FiftyFivePercent = 5500,
        SixtyPercent = 6000,
        SixtyFivePercent = 6500,
        SeventyPercent = 7000,
        SeventyFivePercent = 7500,
        EightyPercent = 8000,
        EightyFivePercent = 8500,
        NinetyPercent = 9000,
        NinetyFivePercent = 9500,
        HundredPercent = 10000
    }

    public enum OutputParameter
    {
        ActivePower = 1,
        ApparentPower = 2,
        ReactivePower = 3,
        PowerFactor = 4,
        PhaseAngle = 5
    }

    public enum BacklitOnOff
    {
        /// <summary>
        /// On is 0 and Off is 1, the reverse of a boolean cast.
        /// </summary>
        BacklitOn = 0,
        BacklitOff = 1
    }

    public enum AutoScroll
    {
        Deactivate = 0,
        Activate = 1
    }

    public enum DemandPeriod
    {
        /// <summary>
        /// Each value is the number its name gives, so casting to int gives the period length
        /// directly.
        /// </summary>
        Eight = 8,
        Fifteen = 15,
        Twenty = 20,
        Thirty = 30
    }

    public enum ImpulseSelection
    {
        None = 0,
        ActiveEnergy = 1,
        ReactiveEnergy = 2,
        ApparentEnergy = 3
    }

    public enum HarmonicPhaseSelection
    {
        L1 = 1,
        L2 = 2,
        L3 = 3
    }

    public enum DiagnosisMode
    {
        Normal = 0,
        Diagnosis = 1
    }
}
