/*
 * Plain data row for CSV parameter data: a numeric id, then name, axis value and unit as strings.
 */
namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemParameterCsv
    {
        /// <summary>
        /// Strings start empty, not null.
        /// </summary>
        public ItemParameterCsv()
        {
            ParameterId = 0;
            ParameterName = string.Empty;
            axisVal = string.Empty;
            Unit = string.Empty;
        }

        public long ParameterId { get; set; }
        public string ParameterName { get; set; }
        public string axisVal { get; set; }

        public string Unit { get; set; }
    }
}
