using System;
using System.Globalization;
using System.Windows.Data;
using Device.Base.Helpers;

namespace Device.Base.Converters
{
    /// <summary>
    /// Shows the DeviceStrings text of a key, such as a setting's name.
    /// </summary>
    public class LocalizationConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : LocalizationHelper.Get(value.ToString());
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
