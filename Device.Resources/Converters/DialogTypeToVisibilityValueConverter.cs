using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Device.Resources.Converters
{
    /// <summary>
    /// Converter dialog type to visibility.
    /// </summary>
    public class DialogTypeToVisibilityValueConverter : IValueConverter
    {
        /// <summary>
        /// Returns either <see cref="System.Windows.Visibility.Visible"/> or <see cref="System.Windows.Visibility.Collapsed"/>.
        /// </summary>
        /// <param name="value">Dialog type.</param>
        /// <param name="targetType"><see cref="Visibility"/>.</param>
        /// <param name="parameter">Dialog type to compare with.</param>
        /// <param name="culture"><see cref="CultureInfo"/>.</param>
        /// <returns><see cref="Visibility.Visible"/> or <see cref="Visibility.Collapsed"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (parameter != null)
                {
                    // The comparison ignores case and works on text, so an enum value matches a
                    // string parameter such as "Error". A null value or parameter always gives
                    // Collapsed.
                    if (parameter.ToString().ToLower() == value.ToString().ToLower())
                    {
                        return Visibility.Visible;
                    }
                }
            }
            return Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
