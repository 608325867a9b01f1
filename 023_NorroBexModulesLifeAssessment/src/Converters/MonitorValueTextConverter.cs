/*
 * Base class for the number-to-text converters. Each subclass formats the number in ConvertText,
 * Convert appends Unit, and any exception becomes an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for text.
    /// </summary>
    public abstract class MonitorValueTextConverter : IValueConverter
    {
        #region Property
        public String Unit
        {
            private get { return _unit; }
            set { _unit = value; }
        }
        #endregion

        #region Abstract Method
        /// <summary>
        /// An implementation may throw on bad input, because Convert catches the exception.
        /// </summary>
        abstract protected String ConvertText(object value);
        #endregion

        #region Public Method
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If Unit was set to null, concatenation treats it as empty, so only the number is
            // shown.
            try { return ConvertText(value) + _unit; }
            catch { return String.Empty; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        } 
        #endregion

        #region Member
        protected String _unit = String.Empty; 
        #endregion
    }
}
