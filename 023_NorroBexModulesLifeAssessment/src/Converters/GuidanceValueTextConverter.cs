/*
 * Picks one of three texts by placing a number into bands set by two thresholds. A value at or
 * below Threshold1 gives Text1, a value strictly between the thresholds gives Text2, and a value
 * at or above Threshold2 gives Text3. Input that System.Convert.ToDecimal rejects gives an empty
 * string, and ConvertBack passes values through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value to guidance text.
    /// </summary>
    public class GuidanceValueTextConverter : IValueConverter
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

        public String Text1
        {
            private get { return _text1; }
            set { _text1 = value; }
        }

        public String Text2
        {
            private get { return _text2; }
            set { _text2 = value; }
        }

        public String Text3
        {
            private get { return _text3; }
            set { _text3 = value; }
        }
        #endregion

        #region Public Method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Convert.ToDecimal turns a null value into 0, so null lands in the Text1 band
                // whenever Threshold1 is zero or more.
                decimal val = System.Convert.ToDecimal(value);
                if (val <= Threshold1) return Text1;
                // With thresholds 20 and 50, the value 20 gives Text1, 35 gives Text2 and 50 gives
                // Text3; if Threshold2 is not above Threshold1, this band is empty and every value
                // above Threshold1 gives Text3.
                if (val > Threshold1 && val < Threshold2) return Text2;
                return Text3;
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
        protected decimal _threshold1;
        protected decimal _threshold2;
        protected String _text1 = String.Empty;
        protected String _text2 = String.Empty;
        protected String _text3 = String.Empty; 
        #endregion
    }
}
