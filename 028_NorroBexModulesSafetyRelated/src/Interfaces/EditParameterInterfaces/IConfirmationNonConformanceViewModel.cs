/*
 * Gives callers the observable table of non-conformance items that a confirmation view model
 * displays, as ItemCommitDisp rows.
 */
using NorroBex.Modules.SafetyRelated.DataItem;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    internal interface IConfirmationNonConformanceViewModel
    {
        /// <summary>
        /// 不適合項目テーブル
        /// </summary>
        ObservableCollection<ItemCommitDisp> NonConformanceGridList { get; }
    }
}
