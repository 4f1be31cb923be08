using Device.Resources.Resources;

namespace Device.Base.Helpers
{
    /// <summary>
    /// Looks up texts of DeviceStrings by key, such as a setting's name.
    /// </summary>
    public static class LocalizationHelper
    {
        /// <summary>
        /// The text for the key in the current culture, or the key itself when there is none.
        /// </summary>
        public static string Get(string key)
        {
            return DeviceStrings.ResourceManager.GetString(key, DeviceStrings.Culture) ?? key;
        }
    }
}
