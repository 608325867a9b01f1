/*
 * Defines one row of a disagreement comparison grid: parameter number and name, the two compared
 * values AsmxParameterValue and ServoParameterValue, an alignment string and the edited value.
 */
namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    public class ParameterDisagreementCompareDataGridDetail
    {
        /// <summary>
        /// All six arguments default to empty strings; alignment comes fifth and the edit value
        /// sixth, so positional callers must keep that order, and serboParameterValue is stored in
        /// ServoParameterValue.
        /// </summary>
        public ParameterDisagreementCompareDataGridDetail(string paramaterNo = "", string parameterName = "", string asmxParameterValue = "", string serboParameterValue = "", string textAlignment = "", string editParameterValue = "")
        {
            this.ParamaterNo = paramaterNo;
            this.ParameterName = parameterName;
            this.AsmxParameterValue = asmxParameterValue;
            this.ServoParameterValue = serboParameterValue;
            this.TextAlignment = textAlignment;
            this.EditParameterValue = editParameterValue;
        }

        public string ParamaterNo { get; set; }
        public string ParameterName { get; set; }
        public string AsmxParameterValue { get; set; }
        public string ServoParameterValue { get; set; }
        public string TextAlignment { get; set; }
        public string EditParameterValue { get; set; }
    }
}
