/*
 * Supplies the number text for MonitorValueTextConverter by multiplying a 16-bit unsigned reading
 * by the decimal PerUnit. The base class then appends Unit.
 */
using System;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Convert life value to string.
    /// </summary>
    public class LifeValueTextConverter : MonitorValueTextConverter
    {
        #region Property
        public decimal PerUnit
        {
            private get { return _perUnit; }
            set { _perUnit = value; }
        }
        #endregion

        #region Protected Method
        protected override String ConvertText(object value)
        {
            // With PerUnit 0.5 and value 7 this gives "3.5"; values outside 0 to 65535 make
            // ToUInt16 throw, and the base class turns that into an empty string.
            return System.Convert.ToString(_perUnit * System.Convert.ToUInt16(value));
        } 
        #endregion

        #region Member
        protected decimal _perUnit; 
        #endregion
    }
}
