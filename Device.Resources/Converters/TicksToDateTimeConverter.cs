using System;
using System.Globalization;
using System.Windows.Data;

namespace Device.Resources.Converters
{
    /// <summary>
    /// Converter ticks to datetime;
    /// </summary>
    public class TicksToDateTimeConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Expects a long tick count and throws for any other type.
        /// </summary>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dt = new DateTime((long)value);

            // HH is the 24-hour clock, so 13:00 and 01:00 display apart.
            return(dt.ToString("dd.MM.yyyy HH:mm:ss"));
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((DateTime)value).Ticks;
        }

        #endregion

       
    }
}
