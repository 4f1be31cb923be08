namespace Device.Resources.Resources
{
#pragma warning disable
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class DeviceStrings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DeviceStrings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Device.Resources.Resources.DeviceStrings", typeof(DeviceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string buttonAboutContent
        {
            get
            {
                return ResourceManager.GetString("buttonAboutContent", resourceCulture);
            }
        }

        public static string buttonCancelContent
        {
            get
            {
                return ResourceManager.GetString("buttonCancelContent", resourceCulture);
            }
        }

        public static string buttonFinishContent
        {
            get
            {
                return ResourceManager.GetString("buttonFinishContent", resourceCulture);
            }
        }

        public static string buttonNextContent
        {
            get
            {
                return ResourceManager.GetString("buttonNextContent", resourceCulture);
            }
        }

        public static string buttonNo
        {
            get
            {
                return ResourceManager.GetString("buttonNo", resourceCulture);
            }
        }

        public static string buttonOkContent
        {
            get
            {
                return ResourceManager.GetString("buttonOkContent", resourceCulture);
            }
        }

        public static string buttonPreviousContent
        {
            get
            {
                return ResourceManager.GetString("buttonPreviousContent", resourceCulture);
            }
        }

        public static string buttonUpdate
        {
            get
            {
                return ResourceManager.GetString("buttonUpdate", resourceCulture);
            }
        }

        public static string buttonYes
        {
            get
            {
                return ResourceManager.GetString("buttonYes", resourceCulture);
            }
        }

        public static string DeviceConfiguratorVersion
        {
            get
            {
                return ResourceManager.GetString("DeviceConfiguratorVersion", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionActivePowerL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionActivePowerL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionActivePowerL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionActivePowerL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionActivePowerL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionActivePowerL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionApparentPowerL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionApparentPowerL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionApparentPowerL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionApparentPowerL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionApparentPowerL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionApparentPowerL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionAverageCurrent
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionAverageCurrent", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionAveragePhaseAngle
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionAveragePhaseAngle", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionAveragePowerFactor
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionAveragePowerFactor", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionAverageVoltage
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionAverageVoltage", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionCurrent
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionCurrent", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionCurrentL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionCurrentL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionCurrentL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionCurrentL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionCurrentL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionCurrentL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionEnergyExport
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionEnergyExport", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionEnergyImport
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionEnergyImport", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionFrequency
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionFrequency", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionMaxCurrent
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionMaxCurrent", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionMaxEnergyExport
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionMaxEnergyExport", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionMaxEnergyImport
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionMaxEnergyImport", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionMaxVa
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionMaxVa", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionNone
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionNone", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPhaseAngleL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPhaseAngleL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPhaseAngleL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPhaseAngleL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPhaseAngleL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPhaseAngleL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPowerFactorL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPowerFactorL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPowerFactorL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPowerFactorL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionPowerFactorL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionPowerFactorL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionReactivePowerL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionReactivePowerL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionReactivePowerL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionReactivePowerL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionReactivePowerL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionReactivePowerL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionTotalActivePower
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionTotalActivePower", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionTotalApparentPower
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionTotalApparentPower", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionTotalReactivePower
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionTotalReactivePower", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVa
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVa", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL1
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL1", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL12
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL12", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL2
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL2", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL23
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL23", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL3
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL3", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageL31
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageL31", resourceCulture);
            }
        }

        public static string enumAnalogOutputSelectionVoltageN
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputSelectionVoltageN", resourceCulture);
            }
        }

        public static string enumAnalogOutputTypeCurrent
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputTypeCurrent", resourceCulture);
            }
        }

        public static string enumAnalogOutputTypeVoltage
        {
            get
            {
                return ResourceManager.GetString("enumAnalogOutputTypeVoltage", resourceCulture);
            }
        }

        public static string enumAutoScrollActivate
        {
            get
            {
                return ResourceManager.GetString("enumAutoScrollActivate", resourceCulture);
            }
        }

        public static string enumAutoScrollDeactivate
        {
            get
            {
                return ResourceManager.GetString("enumAutoScrollDeactivate", resourceCulture);
            }
        }

        public static string enumBacklitOnOffBacklitOff
        {
            get
            {
                return ResourceManager.GetString("enumBacklitOnOffBacklitOff", resourceCulture);
            }
        }

        public static string enumBacklitOnOffBacklitOn
        {
            get
            {
                return ResourceManager.GetString("enumBacklitOnOffBacklitOn", resourceCulture);
            }
        }

        public static string enumCtSecondaryCtSecondary1A
        {
            get
            {
                return ResourceManager.GetString("enumCtSecondaryCtSecondary1A", resourceCulture);
            }
        }

        public static string enumCtSecondaryCtSecondary5A
        {
            get
            {
                return ResourceManager.GetString("enumCtSecondaryCtSecondary5A", resourceCulture);
            }
        }

        public static string enumDemandPeriodEight
        {
            get
            {
                return ResourceManager.GetString("enumDemandPeriodEight", resourceCulture);
            }
        }

        public static string enumDemandPeriodFifteen
        {
            get
            {
                return ResourceManager.GetString("enumDemandPeriodFifteen", resourceCulture);
            }
        }

        public static string enumDemandPeriodThirty
        {
            get
            {
                return ResourceManager.GetString("enumDemandPeriodThirty", resourceCulture);
            }
        }

        public static string enumDemandPeriodTwenty
        {
            get
            {
                return ResourceManager.GetString("enumDemandPeriodTwenty", resourceCulture);
            }
        }

        public static string enumDiagnosisModeDiagnosis
        {
            get
            {
                return ResourceManager.GetString("enumDiagnosisModeDiagnosis", resourceCulture);
            }
        }

        public static string enumDiagnosisModeNormal
        {
            get
            {
                return ResourceManager.GetString("enumDiagnosisModeNormal", resourceCulture);
            }
        }

        public static string enumEnergyResolutionKWh
        {
            get
            {
                return ResourceManager.GetString("enumEnergyResolutionKWh", resourceCulture);
            }
        }

        public static string enumEnergyResolutionMWh
        {
            get
            {
                return ResourceManager.GetString("enumEnergyResolutionMWh", resourceCulture);
            }
        }

        public static string enumEnergyResolutionWh
        {
            get
            {
                return ResourceManager.GetString("enumEnergyResolutionWh", resourceCulture);
            }
        }

        public static string enumHarmonicPhaseSelectionL1
        {
            get
            {
                return ResourceManager.GetString("enumHarmonicPhaseSelectionL1", resourceCulture);
            }
        }

        public static string enumHarmonicPhaseSelectionL2
        {
            get
            {
                return ResourceManager.GetString("enumHarmonicPhaseSelectionL2", resourceCulture);
            }
        }

        public static string enumHarmonicPhaseSelectionL3
        {
            get
            {
                return ResourceManager.GetString("enumHarmonicPhaseSelectionL3", resourceCulture);
            }
        }

        public static string enumImpulseSelectionActiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumImpulseSelectionActiveEnergy", resourceCulture);
            }
        }

        public static string enumImpulseSelectionApparentEnergy
        {
            get
            {
                return ResourceManager.GetString("enumImpulseSelectionApparentEnergy", resourceCulture);
            }
        }

        public static string enumImpulseSelectionNone
        {
            get
            {
                return ResourceManager.GetString("enumImpulseSelectionNone", resourceCulture);
            }
        }

        public static string enumImpulseSelectionReactiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumImpulseSelectionReactiveEnergy", resourceCulture);
            }
        }

        public static string enumLimitConfigurationHiAlarmDeenergized
        {
            get
            {
                return ResourceManager.GetString("enumLimitConfigurationHiAlarmDeenergized", resourceCulture);
            }
        }

        public static string enumLimitConfigurationHiAlarmEnergized
        {
            get
            {
                return ResourceManager.GetString("enumLimitConfigurationHiAlarmEnergized", resourceCulture);
            }
        }

        public static string enumLimitConfigurationLoAlarmDeenergized
        {
            get
            {
                return ResourceManager.GetString("enumLimitConfigurationLoAlarmDeenergized", resourceCulture);
            }
        }

        public static string enumLimitConfigurationLoAlarmEnergized
        {
            get
            {
                return ResourceManager.GetString("enumLimitConfigurationLoAlarmEnergized", resourceCulture);
            }
        }

        public static string enumLimitConfigurationNotSupported
        {
            get
            {
                return ResourceManager.GetString("enumLimitConfigurationNotSupported", resourceCulture);
            }
        }

        public static string enumModeSelectionNormal
        {
            get
            {
                return ResourceManager.GetString("enumModeSelectionNormal", resourceCulture);
            }
        }

        public static string enumModeSelectionSimulation
        {
            get
            {
                return ResourceManager.GetString("enumModeSelectionSimulation", resourceCulture);
            }
        }

        public static string enumNoiseCurrentEliminationActivate
        {
            get
            {
                return ResourceManager.GetString("enumNoiseCurrentEliminationActivate", resourceCulture);
            }
        }

        public static string enumNoiseCurrentEliminationDeactivate
        {
            get
            {
                return ResourceManager.GetString("enumNoiseCurrentEliminationDeactivate", resourceCulture);
            }
        }

        public static string enumOutputParameterActivePower
        {
            get
            {
                return ResourceManager.GetString("enumOutputParameterActivePower", resourceCulture);
            }
        }

        public static string enumOutputParameterApparentPower
        {
            get
            {
                return ResourceManager.GetString("enumOutputParameterApparentPower", resourceCulture);
            }
        }

        public static string enumOutputParameterPhaseAngle
        {
            get
            {
                return ResourceManager.GetString("enumOutputParameterPhaseAngle", resourceCulture);
            }
        }

        public static string enumOutputParameterPowerFactor
        {
            get
            {
                return ResourceManager.GetString("enumOutputParameterPowerFactor", resourceCulture);
            }
        }

        public static string enumOutputParameterReactivePower
        {
            get
            {
                return ResourceManager.GetString("enumOutputParameterReactivePower", resourceCulture);
            }
        }

        public static string enumParityEven
        {
            get
            {
                return ResourceManager.GetString("enumParityEven", resourceCulture);
            }
        }

        public static string enumParityMark
        {
            get
            {
                return ResourceManager.GetString("enumParityMark", resourceCulture);
            }
        }

        public static string enumParityNone
        {
            get
            {
                return ResourceManager.GetString("enumParityNone", resourceCulture);
            }
        }

        public static string enumParityOdd
        {
            get
            {
                return ResourceManager.GetString("enumParityOdd", resourceCulture);
            }
        }

        public static string enumParitySpace
        {
            get
            {
                return ResourceManager.GetString("enumParitySpace", resourceCulture);
            }
        }

        public static string enumPulseConfigurationApparentEnergy
        {
            get
            {
                return ResourceManager.GetString("enumPulseConfigurationApparentEnergy", resourceCulture);
            }
        }

        public static string enumPulseConfigurationExportActiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumPulseConfigurationExportActiveEnergy", resourceCulture);
            }
        }

        public static string enumPulseConfigurationExportReactiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumPulseConfigurationExportReactiveEnergy", resourceCulture);
            }
        }

        public static string enumPulseConfigurationImportActiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumPulseConfigurationImportActiveEnergy", resourceCulture);
            }
        }

        public static string enumPulseConfigurationImportReactiveEnergy
        {
            get
            {
                return ResourceManager.GetString("enumPulseConfigurationImportReactiveEnergy", resourceCulture);
            }
        }

        public static string enumPulseDivisorDivisor1
        {
            get
            {
                return ResourceManager.GetString("enumPulseDivisorDivisor1", resourceCulture);
            }
        }

        public static string enumPulseDivisorDivisor10
        {
            get
            {
                return ResourceManager.GetString("enumPulseDivisorDivisor10", resourceCulture);
            }
        }

        public static string enumPulseDivisorDivisor100
        {
            get
            {
                return ResourceManager.GetString("enumPulseDivisorDivisor100", resourceCulture);
            }
        }

        public static string enumPulseDivisorDivisor1000
        {
            get
            {
                return ResourceManager.GetString("enumPulseDivisorDivisor1000", resourceCulture);
            }
        }

        public static string enumPulseWidthHundredMs
        {
            get
            {
                return ResourceManager.GetString("enumPulseWidthHundredMs", resourceCulture);
            }
        }

        public static string enumPulseWidthSixtyMs
        {
            get
            {
                return ResourceManager.GetString("enumPulseWidthSixtyMs", resourceCulture);
            }
        }

        public static string enumPulseWidthTwoHundredMs
        {
            get
            {
                return ResourceManager.GetString("enumPulseWidthTwoHundredMs", resourceCulture);
            }
        }

        public static string enumRelaisOutputLimitOutput
        {
            get
            {
                return ResourceManager.GetString("enumRelaisOutputLimitOutput", resourceCulture);
            }
        }

        public static string enumRelaisOutputPulseOutput
        {
            get
            {
                return ResourceManager.GetString("enumRelaisOutputPulseOutput", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200AllData
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200AllData", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200Demand
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200Demand", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200Energy
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200Energy", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200Interruptions
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200Interruptions", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200RunHour
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200RunHour", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200SystemMaxValues
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200SystemMaxValues", resourceCulture);
            }
        }

        public static string enumResetParameterBm1200SystemMinValues
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterBm1200SystemMinValues", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400AllData
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400AllData", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400Demand
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400Demand", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400Energy
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400Energy", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400FactoryReset
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400FactoryReset", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400Interruptions
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400Interruptions", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400PowerQuality
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400PowerQuality", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400RunHour
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400RunHour", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400SystemMaxValues
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400SystemMaxValues", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400SystemMinValues
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400SystemMinValues", resourceCulture);
            }
        }

        public static string enumResetParameterMm1400TimeOfDay
        {
            get
            {
                return ResourceManager.GetString("enumResetParameterMm1400TimeOfDay", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB19200EvenS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB19200EvenS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB19200NoneS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB19200NoneS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB19200NoneS02
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB19200NoneS02", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB19200OddS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB19200OddS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB2400EvenS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB2400EvenS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB2400NoneS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB2400NoneS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB2400NoneS02
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB2400NoneS02", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB2400OddS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB2400OddS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB4800EvenS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB4800EvenS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB4800NoneS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB4800NoneS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB4800NoneS02
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB4800NoneS02", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB4800OddS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB4800OddS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB9600EvenS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB9600EvenS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB9600NoneS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB9600NoneS01", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB9600NoneS02
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB9600NoneS02", resourceCulture);
            }
        }

        public static string enumRs485SettingsBB9600OddS01
        {
            get
            {
                return ResourceManager.GetString("enumRs485SettingsBB9600OddS01", resourceCulture);
            }
        }

        public static string enumSimulationOutputEightyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputEightyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputEightyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputEightyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputFiftheenPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputFiftheenPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputFiftyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputFiftyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputFiftyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputFiftyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputFourtyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputFourtyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputFourtyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputFourtyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputHundredPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputHundredPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputNinetyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputNinetyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputNinetyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputNinetyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputSeventyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputSeventyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputSeventyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputSeventyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputSixtyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputSixtyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputSixtyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputSixtyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputTenPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputTenPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputThirtyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputThirtyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputThirtyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputThirtyPercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputTwentyFivePercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputTwentyFivePercent", resourceCulture);
            }
        }

        public static string enumSimulationOutputTwentyPercent
        {
            get
            {
                return ResourceManager.GetString("enumSimulationOutputTwentyPercent", resourceCulture);
            }
        }

        public static string enumStopBitsNone
        {
            get
            {
                return ResourceManager.GetString("enumStopBitsNone", resourceCulture);
            }
        }

        public static string enumStopBitsOne
        {
            get
            {
                return ResourceManager.GetString("enumStopBitsOne", resourceCulture);
            }
        }

        public static string enumStopBitsOnePointFive
        {
            get
            {
                return ResourceManager.GetString("enumStopBitsOnePointFive", resourceCulture);
            }
        }

        public static string enumStopBitsTwo
        {
            get
            {
                return ResourceManager.GetString("enumStopBitsTwo", resourceCulture);
            }
        }

        public static string enumSystemTypeAOnePhaseTwoWire
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeAOnePhaseTwoWire", resourceCulture);
            }
        }

        public static string enumSystemTypeAThreePhaseFourWire
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeAThreePhaseFourWire", resourceCulture);
            }
        }

        public static string enumSystemTypeAThreePhaseThreeWire
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeAThreePhaseThreeWire", resourceCulture);
            }
        }

        public static string enumSystemTypeBThreePhaseFourWire
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeBThreePhaseFourWire", resourceCulture);
            }
        }

        public static string enumSystemTypeBThreePhaseThreeWire
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeBThreePhaseThreeWire", resourceCulture);
            }
        }

        public static string enumSystemTypeCSinglePhase
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCSinglePhase", resourceCulture);
            }
        }

        public static string enumSystemTypeCThreePhaseFourWireBalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCThreePhaseFourWireBalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCThreePhaseFourWireUnbalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCThreePhaseFourWireUnbalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCThreePhaseThreeWireBalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCThreePhaseThreeWireBalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCThreePhaseThreeWireUnbalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCThreePhaseThreeWireUnbalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCU12I1ThreePhaseThreeWireBalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCU12I1ThreePhaseThreeWireBalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCU23I1ThreePhaseThreeWireBalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCU23I1ThreePhaseThreeWireBalanced", resourceCulture);
            }
        }

        public static string enumSystemTypeCU31I1ThreePhaseThreeWireBalanced
        {
            get
            {
                return ResourceManager.GetString("enumSystemTypeCU31I1ThreePhaseThreeWireBalanced", resourceCulture);
            }
        }

        public static string enumSystemVaCalculationMethodArithmeticMethod
        {
            get
            {
                return ResourceManager.GetString("enumSystemVaCalculationMethodArithmeticMethod", resourceCulture);
            }
        }

        public static string enumSystemVaCalculationMethodVectorMethod
        {
            get
            {
                return ResourceManager.GetString("enumSystemVaCalculationMethodVectorMethod", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen1
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen1", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen10
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen10", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen11
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen11", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen12
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen12", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen14
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen14", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen15
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen15", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen16
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen16", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen17
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen17", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen18
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen18", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen19
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen19", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen2
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen2", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen20
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen20", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen21
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen21", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen22
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen22", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen23
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen23", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen24
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen24", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen25
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen25", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen26
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen26", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen27
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen27", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen28
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen28", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen29
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen29", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen3
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen3", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen30
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen30", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen35
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen35", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen37
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen37", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen38
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen38", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen39
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen39", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen4
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen4", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen41
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen41", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen42
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen42", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen43
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen43", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen45
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen45", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen46
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen46", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen5
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen5", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen51
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen51", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen6
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen6", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen7
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen7", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen8
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen8", resourceCulture);
            }
        }

        public static string enumUserScreenSelectionScreen9
        {
            get
            {
                return ResourceManager.GetString("enumUserScreenSelectionScreen9", resourceCulture);
            }
        }

        public static string enumUserScreensSettingDeactivate
        {
            get
            {
                return ResourceManager.GetString("enumUserScreensSettingDeactivate", resourceCulture);
            }
        }

        public static string enumUserScreensSettingFiveScreens
        {
            get
            {
                return ResourceManager.GetString("enumUserScreensSettingFiveScreens", resourceCulture);
            }
        }

        public static string enumUserScreensSettingTenScreens
        {
            get
            {
                return ResourceManager.GetString("enumUserScreensSettingTenScreens", resourceCulture);
            }
        }

        public static string errorCouldNotConnectToDevice
        {
            get
            {
                return ResourceManager.GetString("errorCouldNotConnectToDevice", resourceCulture);
            }
        }

        public static string errorDeviceIsNotRtu
        {
            get
            {
                return ResourceManager.GetString("errorDeviceIsNotRtu", resourceCulture);
            }
        }

        public static string errorDeviceIsNotTcp
        {
            get
            {
                return ResourceManager.GetString("errorDeviceIsNotTcp", resourceCulture);
            }
        }

        public static string errorFailedToSwitchPasswordOff
        {
            get
            {
                return ResourceManager.GetString("errorFailedToSwitchPasswordOff", resourceCulture);
            }
        }

        public static string errorFailedToWriteCurrentPassword
        {
            get
            {
                return ResourceManager.GetString("errorFailedToWriteCurrentPassword", resourceCulture);
            }
        }

        public static string errorFailedToWriteNewPassword
        {
            get
            {
                return ResourceManager.GetString("errorFailedToWriteNewPassword", resourceCulture);
            }
        }

        public static string errorNoSettingsToRead
        {
            get
            {
                return ResourceManager.GetString("errorNoSettingsToRead", resourceCulture);
            }
        }

        public static string errorPasswordNotSupplied
        {
            get
            {
                return ResourceManager.GetString("errorPasswordNotSupplied", resourceCulture);
            }
        }

        public static string errorUnableToReadSetting
        {
            get
            {
                return ResourceManager.GetString("errorUnableToReadSetting", resourceCulture);
            }
        }

        public static string errorUnableToWriteSetting
        {
            get
            {
                return ResourceManager.GetString("errorUnableToWriteSetting", resourceCulture);
            }
        }

        public static string labelError
        {
            get
            {
                return ResourceManager.GetString("labelError", resourceCulture);
            }
        }

        public static string menuDownload
        {
            get
            {
                return ResourceManager.GetString("menuDownload", resourceCulture);
            }
        }

        public static string menuNew
        {
            get
            {
                return ResourceManager.GetString("menuNew", resourceCulture);
            }
        }

        public static string menuOpen
        {
            get
            {
                return ResourceManager.GetString("menuOpen", resourceCulture);
            }
        }

        public static string menuSave
        {
            get
            {
                return ResourceManager.GetString("menuSave", resourceCulture);
            }
        }

        public static string menuUpload
        {
            get
            {
                return ResourceManager.GetString("menuUpload", resourceCulture);
            }
        }

        public static string messageApplicationWillClose
        {
            get
            {
                return ResourceManager.GetString("messageApplicationWillClose", resourceCulture);
            }
        }

        public static string messageCannotFindMenuItem
        {
            get
            {
                return ResourceManager.GetString("messageCannotFindMenuItem", resourceCulture);
            }
        }

        public static string messageCommandNotSupported
        {
            get
            {
                return ResourceManager.GetString("messageCommandNotSupported", resourceCulture);
            }
        }

        public static string messageEnterHostname
        {
            get
            {
                return ResourceManager.GetString("messageEnterHostname", resourceCulture);
            }
        }

        public static string messageEnterSlaveId
        {
            get
            {
                return ResourceManager.GetString("messageEnterSlaveId", resourceCulture);
            }
        }

        public static string messageNothingToWrite
        {
            get
            {
                return ResourceManager.GetString("messageNothingToWrite", resourceCulture);
            }
        }

        public static string messageTheFollowingErrorOccurred
        {
            get
            {
                return ResourceManager.GetString("messageTheFollowingErrorOccurred", resourceCulture);
            }
        }

        public static string messageTitleCreateDeviceFailed
        {
            get
            {
                return ResourceManager.GetString("messageTitleCreateDeviceFailed", resourceCulture);
            }
        }

        public static string messageTitleErrorCannotContinue
        {
            get
            {
                return ResourceManager.GetString("messageTitleErrorCannotContinue", resourceCulture);
            }
        }

        public static string messageTitleLoadingData
        {
            get
            {
                return ResourceManager.GetString("messageTitleLoadingData", resourceCulture);
            }
        }

        public static string messageTitleSavingData
        {
            get
            {
                return ResourceManager.GetString("messageTitleSavingData", resourceCulture);
            }
        }

        public static string messageUnknownLanguage
        {
            get
            {
                return ResourceManager.GetString("messageUnknownLanguage", resourceCulture);
            }
        }

        public static string messageUserAccountControlError
        {
            get
            {
                return ResourceManager.GetString("messageUserAccountControlError", resourceCulture);
            }
        }

        public static string progressReading
        {
            get
            {
                return ResourceManager.GetString("progressReading", resourceCulture);
            }
        }

        public static string progressWriting
        {
            get
            {
                return ResourceManager.GetString("progressWriting", resourceCulture);
            }
        }

        public static string progressWritingAndRebooting
        {
            get
            {
                return ResourceManager.GetString("progressWritingAndRebooting", resourceCulture);
            }
        }

        public static string screenAboutDeveloped
        {
            get
            {
                return ResourceManager.GetString("screenAboutDeveloped", resourceCulture);
            }
        }

        public static string screenConfigLabelBaudrate
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelBaudrate", resourceCulture);
            }
        }

        public static string screenConfigLabelCurrentPassword
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelCurrentPassword", resourceCulture);
            }
        }

        public static string screenConfigLabelDataBits
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelDataBits", resourceCulture);
            }
        }

        public static string screenConfigLabelGateway
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelGateway", resourceCulture);
            }
        }

        public static string screenConfigLabelHostname
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelHostname", resourceCulture);
            }
        }

        public static string screenConfigLabelIpAddress
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelIpAddress", resourceCulture);
            }
        }

        public static string screenConfigLabelL1Color
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelL1Color", resourceCulture);
            }
        }

        public static string screenConfigLabelL2Color
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelL2Color", resourceCulture);
            }
        }

        public static string screenConfigLabelL3Color
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelL3Color", resourceCulture);
            }
        }

        public static string screenConfigLabelMacAddress
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelMacAddress", resourceCulture);
            }
        }

        public static string screenConfigLabelNewPassword
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelNewPassword", resourceCulture);
            }
        }

        public static string screenConfigLabelParity
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelParity", resourceCulture);
            }
        }

        public static string screenConfigLabelPassword
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelPassword", resourceCulture);
            }
        }

        public static string screenConfigLabelPasswordProtected
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelPasswordProtected", resourceCulture);
            }
        }

        public static string screenConfigLabelPortNumber
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelPortNumber", resourceCulture);
            }
        }

        public static string screenConfigLabelReset
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelReset", resourceCulture);
            }
        }

        public static string screenConfigLabelRs485
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelRs485", resourceCulture);
            }
        }

        public static string screenConfigLabelSerialPort
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelSerialPort", resourceCulture);
            }
        }

        public static string screenConfigLabelSlaveId
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelSlaveId", resourceCulture);
            }
        }

        public static string screenConfigLabelStopBits
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelStopBits", resourceCulture);
            }
        }

        public static string screenConfigLabelSubnet
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelSubnet", resourceCulture);
            }
        }

        public static string screenConfigLabelUpdate
        {
            get
            {
                return ResourceManager.GetString("screenConfigLabelUpdate", resourceCulture);
            }
        }

        public static string screenConfigMessageNoDisplayItems
        {
            get
            {
                return ResourceManager.GetString("screenConfigMessageNoDisplayItems", resourceCulture);
            }
        }

        public static string screenConfigMessageNoMeasurementItems
        {
            get
            {
                return ResourceManager.GetString("screenConfigMessageNoMeasurementItems", resourceCulture);
            }
        }

        public static string screenErrorWindowTitle
        {
            get
            {
                return ResourceManager.GetString("screenErrorWindowTitle", resourceCulture);
            }
        }

        public static string screenHomeContentText
        {
            get
            {
                return ResourceManager.GetString("screenHomeContentText", resourceCulture);
            }
        }

        public static string screenHomeHeaderText
        {
            get
            {
                return ResourceManager.GetString("screenHomeHeaderText", resourceCulture);
            }
        }

        public static string screenProgressViewLabelProgress
        {
            get
            {
                return ResourceManager.GetString("screenProgressViewLabelProgress", resourceCulture);
            }
        }

        public static string screenProgressViewLabelTask
        {
            get
            {
                return ResourceManager.GetString("screenProgressViewLabelTask", resourceCulture);
            }
        }

        public static string screenProgressViewLabelUploadMultiple
        {
            get
            {
                return ResourceManager.GetString("screenProgressViewLabelUploadMultiple", resourceCulture);
            }
        }

        public static string screenProgressViewTitle
        {
            get
            {
                return ResourceManager.GetString("screenProgressViewTitle", resourceCulture);
            }
        }

        public static string screenShellLabelToolbar
        {
            get
            {
                return ResourceManager.GetString("screenShellLabelToolbar", resourceCulture);
            }
        }

        public static string screenUploadViewButtonAddDevice
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewButtonAddDevice", resourceCulture);
            }
        }

        public static string screenUploadViewButtonClose
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewButtonClose", resourceCulture);
            }
        }

        public static string screenUploadViewButtonDeleteDevice
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewButtonDeleteDevice", resourceCulture);
            }
        }

        public static string screenUploadViewButtonUpload
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewButtonUpload", resourceCulture);
            }
        }

        public static string screenUploadViewLabelHostname
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewLabelHostname", resourceCulture);
            }
        }

        public static string screenUploadViewLabelResult
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewLabelResult", resourceCulture);
            }
        }

        public static string screenUploadViewLabelSlaveId
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewLabelSlaveId", resourceCulture);
            }
        }

        public static string screenUploadViewTitle
        {
            get
            {
                return ResourceManager.GetString("screenUploadViewTitle", resourceCulture);
            }
        }

        public static string screenWizardLabelBrand
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelBrand", resourceCulture);
            }
        }

        public static string screenWizardLabelDeviceSelection
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelDeviceSelection", resourceCulture);
            }
        }

        public static string screenWizardLabelModbusRtu
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelModbusRtu", resourceCulture);
            }
        }

        public static string screenWizardLabelModbusTcp
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelModbusTcp", resourceCulture);
            }
        }

        public static string screenWizardLabelModel
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelModel", resourceCulture);
            }
        }

        public static string screenWizardLabelPrkab5000
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelPrkab5000", resourceCulture);
            }
        }

        public static string screenWizardLabelSelectProtocol
        {
            get
            {
                return ResourceManager.GetString("screenWizardLabelSelectProtocol", resourceCulture);
            }
        }

        public static string screenWizardStepTitleDeviceSelection
        {
            get
            {
                return ResourceManager.GetString("screenWizardStepTitleDeviceSelection", resourceCulture);
            }
        }

        public static string screenWizardStepTitleProtocolSelection
        {
            get
            {
                return ResourceManager.GetString("screenWizardStepTitleProtocolSelection", resourceCulture);
            }
        }

        public static string Setting1
        {
            get
            {
                return ResourceManager.GetString("Setting1", resourceCulture);
            }
        }

        public static string Setting103
        {
            get
            {
                return ResourceManager.GetString("Setting103", resourceCulture);
            }
        }

        public static string Setting105
        {
            get
            {
                return ResourceManager.GetString("Setting105", resourceCulture);
            }
        }

        public static string Setting107
        {
            get
            {
                return ResourceManager.GetString("Setting107", resourceCulture);
            }
        }

        public static string Setting109
        {
            get
            {
                return ResourceManager.GetString("Setting109", resourceCulture);
            }
        }

        public static string Setting11
        {
            get
            {
                return ResourceManager.GetString("Setting11", resourceCulture);
            }
        }

        public static string Setting111
        {
            get
            {
                return ResourceManager.GetString("Setting111", resourceCulture);
            }
        }

        public static string Setting113
        {
            get
            {
                return ResourceManager.GetString("Setting113", resourceCulture);
            }
        }

        public static string Setting115
        {
            get
            {
                return ResourceManager.GetString("Setting115", resourceCulture);
            }
        }

        public static string Setting117
        {
            get
            {
                return ResourceManager.GetString("Setting117", resourceCulture);
            }
        }

        public static string Setting119
        {
            get
            {
                return ResourceManager.GetString("Setting119", resourceCulture);
            }
        }

        public static string Setting121
        {
            get
            {
                return ResourceManager.GetString("Setting121", resourceCulture);
            }
        }

        public static string Setting123
        {
            get
            {
                return ResourceManager.GetString("Setting123", resourceCulture);
            }
        }

        public static string Setting13
        {
            get
            {
                return ResourceManager.GetString("Setting13", resourceCulture);
            }
        }

        public static string Setting143
        {
            get
            {
                return ResourceManager.GetString("Setting143", resourceCulture);
            }
        }

        public static string Setting145
        {
            get
            {
                return ResourceManager.GetString("Setting145", resourceCulture);
            }
        }

        public static string Setting147
        {
            get
            {
                return ResourceManager.GetString("Setting147", resourceCulture);
            }
        }

        public static string Setting149
        {
            get
            {
                return ResourceManager.GetString("Setting149", resourceCulture);
            }
        }

        public static string Setting15
        {
            get
            {
                return ResourceManager.GetString("Setting15", resourceCulture);
            }
        }

        public static string Setting151
        {
            get
            {
                return ResourceManager.GetString("Setting151", resourceCulture);
            }
        }

        public static string Setting153
        {
            get
            {
                return ResourceManager.GetString("Setting153", resourceCulture);
            }
        }

        public static string Setting155
        {
            get
            {
                return ResourceManager.GetString("Setting155", resourceCulture);
            }
        }

        public static string Setting157
        {
            get
            {
                return ResourceManager.GetString("Setting157", resourceCulture);
            }
        }

        public static string Setting159
        {
            get
            {
                return ResourceManager.GetString("Setting159", resourceCulture);
            }
        }

        public static string Setting161
        {
            get
            {
                return ResourceManager.GetString("Setting161", resourceCulture);
            }
        }

        public static string Setting17
        {
            get
            {
                return ResourceManager.GetString("Setting17", resourceCulture);
            }
        }

        public static string Setting173
        {
            get
            {
                return ResourceManager.GetString("Setting173", resourceCulture);
            }
        }

        public static string Setting175
        {
            get
            {
                return ResourceManager.GetString("Setting175", resourceCulture);
            }
        }

        public static string Setting19
        {
            get
            {
                return ResourceManager.GetString("Setting19", resourceCulture);
            }
        }

        public static string Setting203
        {
            get
            {
                return ResourceManager.GetString("Setting203", resourceCulture);
            }
        }

        public static string Setting205
        {
            get
            {
                return ResourceManager.GetString("Setting205", resourceCulture);
            }
        }

        public static string Setting207
        {
            get
            {
                return ResourceManager.GetString("Setting207", resourceCulture);
            }
        }

        public static string Setting209
        {
            get
            {
                return ResourceManager.GetString("Setting209", resourceCulture);
            }
        }

        public static string Setting21
        {
            get
            {
                return ResourceManager.GetString("Setting21", resourceCulture);
            }
        }

        public static string Setting211
        {
            get
            {
                return ResourceManager.GetString("Setting211", resourceCulture);
            }
        }

        public static string Setting213
        {
            get
            {
                return ResourceManager.GetString("Setting213", resourceCulture);
            }
        }

        public static string Setting215
        {
            get
            {
                return ResourceManager.GetString("Setting215", resourceCulture);
            }
        }

        public static string Setting217
        {
            get
            {
                return ResourceManager.GetString("Setting217", resourceCulture);
            }
        }

        public static string Setting219
        {
            get
            {
                return ResourceManager.GetString("Setting219", resourceCulture);
            }
        }

        public static string Setting23
        {
            get
            {
                return ResourceManager.GetString("Setting23", resourceCulture);
            }
        }

        public static string Setting25
        {
            get
            {
                return ResourceManager.GetString("Setting25", resourceCulture);
            }
        }

        public static string Setting27
        {
            get
            {
                return ResourceManager.GetString("Setting27", resourceCulture);
            }
        }

        public static string Setting29
        {
            get
            {
                return ResourceManager.GetString("Setting29", resourceCulture);
            }
        }

        public static string Setting3
        {
            get
            {
                return ResourceManager.GetString("Setting3", resourceCulture);
            }
        }

        public static string Setting31
        {
            get
            {
                return ResourceManager.GetString("Setting31", resourceCulture);
            }
        }

        public static string Setting33
        {
            get
            {
                return ResourceManager.GetString("Setting33", resourceCulture);
            }
        }

        public static string Setting35
        {
            get
            {
                return ResourceManager.GetString("Setting35", resourceCulture);
            }
        }

        public static string Setting39
        {
            get
            {
                return ResourceManager.GetString("Setting39", resourceCulture);
            }
        }

        public static string Setting43
        {
            get
            {
                return ResourceManager.GetString("Setting43", resourceCulture);
            }
        }

        public static string Setting45
        {
            get
            {
                return ResourceManager.GetString("Setting45", resourceCulture);
            }
        }

        public static string Setting47
        {
            get
            {
                return ResourceManager.GetString("Setting47", resourceCulture);
            }
        }

        public static string Setting49
        {
            get
            {
                return ResourceManager.GetString("Setting49", resourceCulture);
            }
        }

        public static string Setting5
        {
            get
            {
                return ResourceManager.GetString("Setting5", resourceCulture);
            }
        }

        public static string Setting51
        {
            get
            {
                return ResourceManager.GetString("Setting51", resourceCulture);
            }
        }

        public static string Setting53
        {
            get
            {
                return ResourceManager.GetString("Setting53", resourceCulture);
            }
        }

        public static string Setting55
        {
            get
            {
                return ResourceManager.GetString("Setting55", resourceCulture);
            }
        }

        public static string Setting57
        {
            get
            {
                return ResourceManager.GetString("Setting57", resourceCulture);
            }
        }

        public static string Setting59
        {
            get
            {
                return ResourceManager.GetString("Setting59", resourceCulture);
            }
        }

        public static string Setting61
        {
            get
            {
                return ResourceManager.GetString("Setting61", resourceCulture);
            }
        }

        public static string Setting63
        {
            get
            {
                return ResourceManager.GetString("Setting63", resourceCulture);
            }
        }

        public static string Setting65
        {
            get
            {
                return ResourceManager.GetString("Setting65", resourceCulture);
            }
        }

        public static string Setting67
        {
            get
            {
                return ResourceManager.GetString("Setting67", resourceCulture);
            }
        }

        public static string Setting69
        {
            get
            {
                return ResourceManager.GetString("Setting69", resourceCulture);
            }
        }

        public static string Setting71
        {
            get
            {
                return ResourceManager.GetString("Setting71", resourceCulture);
            }
        }

        public static string Setting73
        {
            get
            {
                return ResourceManager.GetString("Setting73", resourceCulture);
            }
        }

        public static string Setting75
        {
            get
            {
                return ResourceManager.GetString("Setting75", resourceCulture);
            }
        }

        public static string Setting77
        {
            get
            {
                return ResourceManager.GetString("Setting77", resourceCulture);
            }
        }

        public static string Setting79
        {
            get
            {
                return ResourceManager.GetString("Setting79", resourceCulture);
            }
        }

        public static string Setting81
        {
            get
            {
                return ResourceManager.GetString("Setting81", resourceCulture);
            }
        }

        public static string Setting81B
        {
            get
            {
                return ResourceManager.GetString("Setting81B", resourceCulture);
            }
        }

        public static string Setting83
        {
            get
            {
                return ResourceManager.GetString("Setting83", resourceCulture);
            }
        }

        public static string Setting83B
        {
            get
            {
                return ResourceManager.GetString("Setting83B", resourceCulture);
            }
        }

        public static string Setting85
        {
            get
            {
                return ResourceManager.GetString("Setting85", resourceCulture);
            }
        }

        public static string Setting85B
        {
            get
            {
                return ResourceManager.GetString("Setting85B", resourceCulture);
            }
        }

        public static string Setting87
        {
            get
            {
                return ResourceManager.GetString("Setting87", resourceCulture);
            }
        }

        public static string Setting87B
        {
            get
            {
                return ResourceManager.GetString("Setting87B", resourceCulture);
            }
        }

        public static string Setting888
        {
            get
            {
                return ResourceManager.GetString("Setting888", resourceCulture);
            }
        }

        public static string Setting89
        {
            get
            {
                return ResourceManager.GetString("Setting89", resourceCulture);
            }
        }

        public static string Setting89B
        {
            get
            {
                return ResourceManager.GetString("Setting89B", resourceCulture);
            }
        }

        public static string Setting999
        {
            get
            {
                return ResourceManager.GetString("Setting999", resourceCulture);
            }
        }

        public static string SettingB15
        {
            get
            {
                return ResourceManager.GetString("SettingB15", resourceCulture);
            }
        }

        public static string SettingBt27
        {
            get
            {
                return ResourceManager.GetString("SettingBt27", resourceCulture);
            }
        }

        public static string SettingBt29
        {
            get
            {
                return ResourceManager.GetString("SettingBt29", resourceCulture);
            }
        }

        public static string SettingBt3
        {
            get
            {
                return ResourceManager.GetString("SettingBt3", resourceCulture);
            }
        }

        public static string SettingBt31
        {
            get
            {
                return ResourceManager.GetString("SettingBt31", resourceCulture);
            }
        }

        public static string SettingBt33
        {
            get
            {
                return ResourceManager.GetString("SettingBt33", resourceCulture);
            }
        }

        public static string SettingBt35
        {
            get
            {
                return ResourceManager.GetString("SettingBt35", resourceCulture);
            }
        }

        public static string SettingBt41
        {
            get
            {
                return ResourceManager.GetString("SettingBt41", resourceCulture);
            }
        }

        public static string SettingMM120017
        {
            get
            {
                return ResourceManager.GetString("SettingMM120017", resourceCulture);
            }
        }

        public static string SettingsGroupCommunication
        {
            get
            {
                return ResourceManager.GetString("SettingsGroupCommunication", resourceCulture);
            }
        }

        public static string SettingsGroupDisplay
        {
            get
            {
                return ResourceManager.GetString("SettingsGroupDisplay", resourceCulture);
            }
        }

        public static string SettingsGroupMeasurements
        {
            get
            {
                return ResourceManager.GetString("SettingsGroupMeasurements", resourceCulture);
            }
        }

        public static string SettingsGroupService
        {
            get
            {
                return ResourceManager.GetString("SettingsGroupService", resourceCulture);
            }
        }

        public static string SettingsSubgroupAnalogOutput
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupAnalogOutput", resourceCulture);
            }
        }

        public static string SettingsSubgroupModbusRtu
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupModbusRtu", resourceCulture);
            }
        }

        public static string SettingsSubgroupModbusTcp
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupModbusTcp", resourceCulture);
            }
        }

        public static string SettingsSubgroupPassword
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupPassword", resourceCulture);
            }
        }

        public static string SettingsSubgroupRelaisOutput
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupRelaisOutput", resourceCulture);
            }
        }

        public static string SettingsSubgroupReset
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupReset", resourceCulture);
            }
        }

        public static string SettingsSubgroupSimulation
        {
            get
            {
                return ResourceManager.GetString("SettingsSubgroupSimulation", resourceCulture);
            }
        }

        public static string ToolTipSetting11
        {
            get
            {
                return ResourceManager.GetString("ToolTipSetting11", resourceCulture);
            }
        }

        public static string ToolTipSetting33
        {
            get
            {
                return ResourceManager.GetString("ToolTipSetting33", resourceCulture);
            }
        }
    }
}
#pragma warning restore
