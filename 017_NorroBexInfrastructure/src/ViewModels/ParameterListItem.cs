/*
 * Holds one row of parameter number, name and unit strings set at construction; the setters raise
 * no change notification, so later edits do not reach a bound view.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Infrastructure.ViewModels
{
    public class ParameterListItem : BindableBase
    {
        #region Constructors

        public ParameterListItem(string no, string name, string unit)
        {
            this.ParameterNo = no;
            this.ParameterName = name;
            this.ParameterUnit = unit;
        }

        #endregion

        #region Properties

        public string ParameterNo { get; set; }
        public string ParameterName { get; set; }
        public string ParameterUnit { get; set; }

        #endregion
    }
}
