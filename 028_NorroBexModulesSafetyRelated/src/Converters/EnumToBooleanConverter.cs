/*
 * Maps an enum value to a bool by comparing it with the enum member named in the converter
 * parameter, and maps true back to that member. A parameter that is not a string gives UnsetValue
 * in both directions.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NorroBex.Modules.SafetyRelated.Converters
{
    /// <summary>
    /// 列挙型ブール値コンバータ
    /// </summary>
    class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// 変換メソッド
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string enumString = parameter as string;
            if (enumString == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // A value that is not defined in its enum type, such as a cast integer outside the
            // members, yields UnsetValue rather than false.
            if (!System.Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }

            // The parameter is parsed against the bound value's own type, so it must name a member
            // of that enum. For example, value Right with parameter "Right" returns true, and with
            // "Left" returns false.
            object enumValue = System.Enum.Parse(value.GetType(), enumString);

            return enumValue.Equals(value);
        }

        /// <summary>
        /// 変換メソッド
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string enumString = parameter as string;
            if (enumString == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // Only true maps back to the named member. False or any other value returns
            // UnsetValue, which leaves the bound source unchanged.
            if (true.Equals(value))
            {
                return System.Enum.Parse(targetType, enumString);
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }
        }
    }
}
