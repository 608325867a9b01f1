/*
 * Holds the description of one pseudo parameter: the parameter name, the pseudo-parameter name,
 * its setting value kept as text, and a ParamaterType.
 */
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Controls;
using System.Windows;

namespace NorroBex.Modules.SafetyRelated.Models
{
    internal class PseudoParamaterInfo
    {
        /// <summary>
        /// パラメータ名
        /// </summary>
        public string ParamaterName { get; set; }

        /// <summary>
        /// 擬似パラメータ名
        /// </summary>
        public string FunctionName { get; set; }

        /// <summary>
        /// 擬似パラメータ設定値
        /// </summary>
        public string FanctionValue { get; set; }


        /// <summary>
        /// パラメータの種別
        /// </summary>
        public ParamaterType ParamaterType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramname"></param>
        /// <param name="funcname"></param>
        /// <param name="funcvalue"></param>
        public PseudoParamaterInfo(string paramname, string funcname, string funcvalue, ParamaterType paramtype)
        {
            // Values are stored as given with no validation, and every property stays settable
            // after construction, so null or empty strings pass through unchanged.
            this.ParamaterName = paramname;
            this.FunctionName = funcname;
            this.FanctionValue = funcvalue;
            this.ParamaterType = paramtype;
        }

    }
}
