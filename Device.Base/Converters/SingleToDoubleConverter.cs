using System;
using System.Globalization;
using System.Windows.Data;

namespace Device.Base.Converters
{
    /// <summary>
    /// Converts values from a Single to a Double and from a Double to a Single
    /// </summary>
    public class SingleToDoubleConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Narrowing to float can lose precision, so a value typed in the UI may come back
            // slightly rounded.
            return System.Convert.ToSingle(value);
        }
    }
}
