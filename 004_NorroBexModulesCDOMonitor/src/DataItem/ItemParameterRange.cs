/*
 * Groups a parameter's maximum, minimum and initial bounds for one component and parameter ID.
 */
namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterRange : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        public int RangeType;
        /// <summary>
        /// Zeroes the numeric values; Max, Min and Ini stay null until assigned.
        /// </summary>
        public ItemParameterRange()
        {
            this.CompornentId = 0;
            this.ParameterId = 0;
            this.ExtAxis = 0;
            this.SvControlType = 0;
            this.RangeType = 0;
        }
        public uint CompornentId { get; set; }
        public long ParameterId { get; set; }
        public long ExtAxis { get; set; }
        public int SvControlType { get; set; }
        public ItemRange Max { get; set; }
        public ItemRange Min { get; set; }
        public ItemRange Ini { get; set; }
    }
}
