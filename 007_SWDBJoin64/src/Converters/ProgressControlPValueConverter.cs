/*
 * Formats an integer bound value as a percentage label for one-way bindings: null shows "0%" and
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SWDBJoin64.Converters
{
    public class ProgressControlPValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return "0%";

            // Unboxes the value as int, so 42 becomes "42%".
            return ((int)value).ToString() + "%";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
