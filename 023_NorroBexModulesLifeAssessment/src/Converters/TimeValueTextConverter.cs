/*
 * Formats a count as hours, minutes and seconds, each followed by its configured unit text. The
 * count is divided by 10 before it is treated as seconds. Days are folded into the hour figure,
 * and the minute and second figures are not zero-padded. Any input that ToUInt32 rejects,
 * including negative numbers, gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for time text.
    /// </summary>
    public class TimeValueTextConverter : IValueConverter
    {
        #region Property
        public String UnitHours
        {
            private get { return _unitHours; }
            set { _unitHours = value; }
        }

        public String UnitMinutes
        {
            private get { return _unitMinutes; }
            set { _unitMinutes = value; }
        }

        public String UnitSeconds
        {
            private get { return _unitSeconds; }
            set { _unitSeconds = value; }
        }
        #endregion

        #region Public Method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The division is integer division, so any remainder is dropped: 12345 becomes
                // 1234 seconds.
                TimeSpan time = TimeSpan.FromSeconds(System.Convert.ToUInt32(value) / 10);
                // 1234 seconds prints as 0, 20 and 34 with their units; 90000 seconds is 1 day and
                // 1 hour, which prints as 25 hours, 0 minutes, 0 seconds.
                return $"{time.Days * 24 + time.Hours}{_unitHours}{time.Minutes}{_unitMinutes}{time.Seconds}{_unitSeconds}";
            }
            catch
            {
                return String.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        } 
        #endregion

        #region Member
        protected String _unitHours = String.Empty;
        protected String _unitMinutes = String.Empty;
        protected String _unitSeconds = String.Empty; 
        #endregion
    }
}
