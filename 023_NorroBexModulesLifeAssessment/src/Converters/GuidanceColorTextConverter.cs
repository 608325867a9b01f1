/*
 * Maps a brush to one of three configured texts by matching it against three configured brushes.
 * Convert checks the incoming brush against GoodColor, then WarningColor, then BadColor, and
 * returns the text paired with the first match. It returns null when the value is not a brush,
 * when nothing matches, or when anything throws. ConvertBack hands the value back unchanged, and
 * the getters are private, so brushes and texts can only be set from outside.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for color to string.
    /// </summary>
    internal class GuidanceColorTextConverter : IValueConverter
    {
        #region Property
        public Brush GoodColor
        {
            private get { return _goodColor; }
            set { _goodColor = value; }
        }

        public Brush WarningColor
        {
            private get { return _warningColor; }
            set { _warningColor = value; }
        }

        public Brush BadColor
        {
            private get { return _badColor; }
            set { _badColor = value; }
        }

        public string GoodText
        {
            private get { return _goodText; }
            set { _goodText = value; }
        }

        public string WarningText
        {
            private get { return _warningText; }
            set { _warningText = value; }
        }

        public string BadText
        {
            private get { return _badText; }
            set { _badText = value; }
        }
        #endregion

        #region Public Method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var brush = value as Brush;
                if (brush == null) return null;

                // Brush equality goes through DependencyObject.Equals, which compares references,
                // so the bound value must be the very brush instance configured here, not just a
                // brush of the same color; if one instance fills two slots, the earlier check
                // wins.
                if (brush.Equals(GoodColor)) return GoodText;
                if (brush.Equals(WarningColor)) return WarningText;
                if (brush.Equals(BadColor)) return BadText;
                return null;
            }
            catch
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
        #endregion

        #region Member
        protected Brush _goodColor;
        protected Brush _warningColor;
        protected Brush _badColor;
        /// <summary>
        /// Texts start as empty strings, so a match on a slot whose text was never set yields ""
        /// rather than null.
        /// </summary>
        protected String _goodText = String.Empty;
        protected String _warningText = String.Empty;
        protected String _badText = String.Empty; 
        #endregion
    }
}
