using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Device.Base.Classes
{
    /// <summary>
    /// Configuration is a collection of settings holding all data of the device.
    /// </summary>
    [Serializable]
    public class DeviceConfiguration : ICloneable
    {
        /// <summary>
        /// The keys are setting identifiers, the settings' 1-based register numbers.
        /// </summary>
        private ObservableDictionary<int, Setting> _settings;
        
        // Temp variable for testing whether GUI is in edit mode when setting new value.
        private bool _isDirty;

        public DeviceConfiguration() 
        {
            _settings = new ObservableDictionary<int, Setting>();
        }
        
        #region Properties
        public ObservableDictionary<int, Setting> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }
        #endregion

        /// <summary>
        /// Update all setting's IsDirty property.
        /// </summary>
        /// <param name="newValue">New value for setting's IsDirty property.</param>
        public void UpdateAllSettingsIsDirty(bool newValue)
        {
            foreach (KeyValuePair<int, Setting> pair in Settings)
            {
                pair.Value.IsDirty = newValue;
            }
        }

        #region Methods
        /// <summary>
        /// Clone current configuration.
        /// </summary>
        /// <returns>Returns a copy of configuration.</returns>
        public object Clone()
        {
            // This is a shallow copy, so the clone shares the same settings dictionary and Setting
            // objects as the original.
            return MemberwiseClone();
        }
        #endregion
    }
}
