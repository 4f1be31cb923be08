/*
 * Multi-value converter that returns a partly transparent brush when two bound dates differ and a
 * fully transparent one when they match; if either binding has no value yet it returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;

namespace Device.Resources.Converters
{
    /// <summary>
    /// Show message about changed records.
    /// </summary>
    public class  ChangedRecordConverter :IMultiValueConverter
    {
        #region Methods
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                if (values[0]!=DependencyProperty.UnsetValue)
                {
                    if (values[1] != DependencyProperty.UnsetValue)
                    {
                        // The first value must already be a DateTime, while the second goes
                        // through Convert.ToDateTime, so it may also be a string such as a date
                        // text.
                        var value1 = (DateTime)values[0];
                        var value2 = System.Convert.ToDateTime(values[1]);

                        if (value1!=value2)
                        return new SolidColorBrush(Color.FromArgb(100, 127, 182, 0));

                        return new SolidColorBrush(Colors.Transparent);
                    }
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
