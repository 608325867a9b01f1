using System;

namespace NorroBex.Modules.LifeAssessment.Converters
{
    /// <summary>
    /// Value text convert class with factor.
    /// </summary>
    public class DecimalValueTextConverter : MonitorValueTextConverter
    {
        /// <summary>
        /// The default is 0, so a converter whose PerUnit is never set always shows "0".
        /// </summary>
        protected decimal _perUnit = 0;

        /// <summary>
        /// Multiply factor.
        /// </summary>
        public decimal PerUnit
        {
            private get { return _perUnit; }
            set { _perUnit = value; }
        }

        /// <summary>
        /// Text convert process.
        /// </summary>
        /// <param name="value">input value</param>
        /// <returns>multiply result (string)</returns>
        protected override string ConvertText(object value)
        {
            // ToInt16 throws for values outside -32768..32767 and for non-numeric input. Example:
            // value 150 with PerUnit 0.1 gives 15.0.
            decimal multiplyResult = _perUnit * System.Convert.ToInt16(value);

            return System.Convert.ToString(multiplyResult);
        }
    }
}
