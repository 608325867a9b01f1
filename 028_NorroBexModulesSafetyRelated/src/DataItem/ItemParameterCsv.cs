namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Parameter data information (CSV)
    /// </summary>
    public class ItemParameterCsv
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ItemParameterCsv()
        {
            // Parameter number
            this.ParameterId = 0;

            // Parameter name
            this.ParameterName = string.Empty;

            // Axis value
            this.axisVal = string.Empty;

            // Unit
            this.Unit = string.Empty;
        }

        /// <summary>
        /// Parameter number
        /// </summary>
        public long ParameterId { get; set; }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// Axis value
        /// </summary>
        public string axisVal { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public string Unit { get; set; }

    }
}
