/*
 * Defines one row of a parameter comparison grid, pairing a parameter number and name with its
 * value in the parameter being edited and in the other parameter, plus an alignment string.
 */
namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    public class ParameterCompareDataGridDetail
    {
        /// <summary>
        /// Every argument defaults to an empty string, so calling this with no arguments gives a
        /// row whose five properties are empty rather than null.
        /// </summary>
        public ParameterCompareDataGridDetail(string paramaterNo = "",　string parameterName = "",　string editParameterValue = "",　string compParameterValue = "",　string textAlignment = "")
        {
            this.ParamaterNo = paramaterNo;
            this.ParameterName = parameterName;
            this.EditParameterValue = editParameterValue;
            this.CompParameterValue = compParameterValue;
            this.TextAlignment = textAlignment;
        }

        public string ParamaterNo { get; set; }
        public string ParameterName { get; set; }
        public string EditParameterValue { get; set; }          // 編集中パラメータの値
        public string CompParameterValue { get; set; }          // 相手パラメータの値
        public string TextAlignment { get; set; }
    }
}
