/*
 * Picks one of three brushes by placing a number into bands set by two thresholds, using the same
 * comparisons as GuidanceValueTextConverter. A value at or below Threshold1 gives Color1, a value
 * strictly between the thresholds gives Color2, and anything else gives Color3. A color that was
 * never set comes back as null. If the conversion throws, Transparent is returned, so the element
 * paints nothing instead of failing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for color.
    /// </summary>
    public class LifeColorConverter : IValueConverter
    {
        #region Property
        public decimal Threshold1
        {
            private get { return _threshold1; }
            set { _threshold1 = value; }
        }

        public decimal Threshold2
        {
            private get { return _threshold2; }
            set { _threshold2 = value; }
        }

        public Brush Color1
        {
            private get { return _color1; }
            set { _color1 = value; }
        }

        public Brush Color2
        {
            private get { return _color2; }
            set { _color2 = value; }
        }

        public Brush Color3
        {
            private get { return _color3; }
            set { _color3 = value; }
        }
        #endregion

        #region Public Method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                decimal val = System.Convert.ToDecimal(value);
                // With thresholds 10 and 30, the value 10 gives Color1, 29.9 gives Color2 and 30
                // gives Color3; a null value converts to 0 and so falls into the first band
                // whenever Threshold1 is zero or more.
                if (val <= Threshold1) return Color1;
                if (val > Threshold1 && val < Threshold2) return Color2;
                return Color3;
            }
            catch
            {
                return Brushes.Transparent;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        } 
        #endregion

        #region Member
        protected decimal _threshold1;
        protected decimal _threshold2;
        protected Brush _color1;
        protected Brush _color2;
        protected Brush _color3; 
        #endregion
    }
}
