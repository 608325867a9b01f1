/*
 * Turns a value into a bar width of at most 150 by dividing it by Capacity and scaling the
 * fraction. The fraction is clamped to the range 0 to 1, and any positive fraction below 0.01 is
 * raised to 0.01 so that a small nonzero value still shows.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for graph width.
    /// </summary>
    internal class LifeGraphWidthConverter : IValueConverter
    {
        #region Property
        /// <summary>
        /// This has the same value as LifeAssessmentCommon.LifeGraphMaxWidth but is a separate
        /// copy, so changing one leaves the other as it was.
        /// </summary>
        private const int LifeGraphMaxWidth = 150;

        public decimal Capacity
        {
            private get { return _capacity; }
            set { _capacity = value; }
        }
        #endregion

        #region Public Method
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A capacity of zero or below would make the division fail or turn its sign, so it
                // yields width 0.
                if (_capacity > decimal.Zero)
                {
                    decimal val = System.Convert.ToDecimal(value) / _capacity;
                    // With Capacity 1000, a value of 3 gives 0.003, which is raised to 0.01 for a
                    // width of 1.5; 2000 clamps to 1 for a width of 150.
                    if (val > decimal.One) val = decimal.One;
                    else if (val <= decimal.Zero) val = decimal.Zero;
                    else if (val < 0.01m) val = 0.01m;
                    // This path returns a decimal, while the fallback paths return the int 0.
                    return LifeGraphMaxWidth * val;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        } 
        #endregion

        #region Member
        protected decimal _capacity; 
        #endregion
    }
}
