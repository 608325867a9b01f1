/*
 * Formats a value as an unsigned 64-bit integer multiplied by the ushort PerUnit; the base class
 * appends Unit.
 */
using System;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert value for numeric text.
    /// </summary>
    public class NumericValueTextConverter : MonitorValueTextConverter
    {
        #region Property
        public ushort PerUnit
        {
            private get { return _perUnit; }
            set { _perUnit = value; }
        }
        #endregion

        #region Protected Method
        protected override String ConvertText(object value)
        {
            // With PerUnit 100, the value 12 gives "1200"; negative or fractional-out-of-range
            // input makes ToUInt64 throw, which the base class turns into an empty string.
            return System.Convert.ToString(System.Convert.ToUInt64(value) * PerUnit);
        } 
        #endregion

        #region Member
        /// <summary>
        /// Defaulting to 1 makes an unset PerUnit print the value unchanged.
        /// </summary>
        protected ushort _perUnit = 1; 
        #endregion
    }
}
