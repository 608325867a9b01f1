/*
 * Turns a numeric reading into a status label followed by the scaled value and unit in
 * parentheses, such as "StatusText2(45.5unit)". Convert first classifies the raw value against the
 * two thresholds. It then scales the value by PerUnit and formats it through ConvertText, adding
 * the base class's _unit field. Any failure along the way yields an empty string.
 */
using System;
using System.Globalization;

using NorroBex.Modules.LifeAssessment.Interface;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    public class EnvironmentValueTextConverter : MonitorValueTextConverter
    {
        /// <summary>
        /// Threshold1 is the inclusive upper bound for StatusText1, and Threshold2 is the exclusive
        /// upper bound for StatusText2.
        /// </summary>
        protected decimal _threshold1;
        protected decimal _threshold2;

        protected string _statusText1 = string.Empty;
        protected string _statusText2 = string.Empty;
        protected string _statusText3 = string.Empty;

        /// <summary>
        /// Defaults to 1, so the value is shown unscaled unless a factor is set.
        /// </summary>
        protected decimal _perUnit = 1;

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

        public string StatusText1
        {
            private get { return _statusText1; }
            set { _statusText1 = value; }
        }

        public string StatusText2
        {
            private get { return _statusText2; }
            set { _statusText2 = value; }
        }

        public string StatusText3
        {
            private get { return _statusText3; }
            set { _statusText3 = value; }
        }

        public decimal PerUnit
        {
            private get { return _perUnit; }
            set { _perUnit = value; }
        }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                decimal dec = System.Convert.ToDecimal(value);

                string state = string.Empty;

                // The thresholds are compared with the raw value, before PerUnit scaling. With
                // Threshold1 at 40 and Threshold2 at 60, a reading of 40 gives StatusText1, 50
                // gives StatusText2, and 60 or more gives StatusText3. If Threshold2 is not above
                // Threshold1, every value over Threshold1 falls to StatusText3.
                if (dec <= Threshold1)
                {
                    state = StatusText1;
                }
                else if (Threshold1 < dec && dec < Threshold2)
                {
                    state = StatusText2;
                }
                else
                {
                    state = StatusText3;
                }

                // Scaling only affects the displayed number, not the chosen status: with PerUnit
                // 0.1, a raw 455 is shown as 45.5.
                dec = dec * PerUnit;

                return state + "(" + ConvertText(dec) + _unit + ")";
            }
            catch
            {
                // Any exception from the decimal conversion, the multiplication or the text
                // formatting ends here, and the caller gets an empty string.
                return string.Empty;
            }
        }

        protected override string ConvertText(object value)
        {
            // Uses plain decimal-to-string conversion with the current culture in place of the
            // base class's text conversion.
            return System.Convert.ToString(value);
        }
    }
}
