/*
 * Turns a WorkspaceServoModel.Status into a brush for WPF binding. Alarm gives light salmon, and
 * Warning and Online both give light steel blue. Every other status takes the application's
 * "BaseLightBrush" resource. ConvertBack returns null, so the binding works one way only.
 */
using NorroBex.Modules.Workspace.Models;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.Workspace.Converter
{
    [ValueConversion(typeof(Int32), typeof(Color))]
    public class ServoColorConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The value must be a boxed WorkspaceServoModel.Status. Null or any other type makes
            // this cast throw.
            WorkspaceServoModel.Status status = (WorkspaceServoModel.Status)value;
            if (status == WorkspaceServoModel.Status.Alarm)
            {
                return new SolidColorBrush(Colors.LightSalmon);
            }
            else if (status == WorkspaceServoModel.Status.Warning)
            {
                return new SolidColorBrush(Colors.LightSteelBlue);
            }
            else if (status == WorkspaceServoModel.Status.Online)
            {
                return new SolidColorBrush(Colors.LightSteelBlue);
            }
            else
            {
                // Offline and SnappingWire reach this branch. WPF's FindResource throws if no
                // resource has this key.
                return ((SolidColorBrush)Application.Current.FindResource("BaseLightBrush"));
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
