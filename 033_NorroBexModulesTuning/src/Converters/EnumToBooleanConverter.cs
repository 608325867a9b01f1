/*
 * Converts between an enum value and a bool for a binding, where the converter parameter is the
 * name of the enum member that stands for true.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NorroBex.Modules.Tuning.Converters
{
    class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var enumParam = parameter as string;

            if (enumParam == null)
                return DependencyProperty.UnsetValue;

            if (!Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }

            // For example, parameter "A" with value A gives true, and with value B gives false.
            return Enum.Parse(value.GetType(), enumParam).Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var enumParam = parameter as string;

            if (enumParam == null)
                return DependencyProperty.UnsetValue;

            // False returns UnsetValue, so unchecking a control writes nothing back to the source.
            if (true.Equals(value))
                return Enum.Parse(targetType, enumParam);

            return DependencyProperty.UnsetValue;
        }
    }
}
