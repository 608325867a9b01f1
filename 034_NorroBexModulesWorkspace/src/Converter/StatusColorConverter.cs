/*
 * Turns an axis WorkspaceAxisModel.BitStatus into a fill brush for one-way binding. Err is gray,
 * On is medium spring green, ServoOn is light coral, and Off is white. ConvertBack returns null.
 */
using NorroBex.Modules.Workspace.Models;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.Workspace.Converter
{
    [ValueConversion(typeof(Int32), typeof(Color))]
    public class StatusColorConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The value must be a boxed WorkspaceAxisModel.BitStatus, or this cast throws.
            WorkspaceAxisModel.BitStatus status = (WorkspaceAxisModel.BitStatus)value;
            if (status == WorkspaceAxisModel.BitStatus.Err)
            {
                return new SolidColorBrush(Colors.Gray);
            }
            else if (status == WorkspaceAxisModel.BitStatus.On)
            {
                return new SolidColorBrush(Colors.MediumSpringGreen);
            }
            else if (status == WorkspaceAxisModel.BitStatus.ServoOn)
            {
                return new SolidColorBrush(Colors.LightCoral);
            }

            // Off is the only BitStatus member that reaches this line, so it is drawn white.
            return new SolidColorBrush(Colors.White);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
