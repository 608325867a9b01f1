/*
 * Exposes whether the current apply function must be reflected after a parameter disagreement
 * comparison.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    internal interface IResultParameterDisagreementComparisonViewModel
    {
        /// <summary>
        /// 現在適用機能を反映させる必要があるかどうかのフラグ
        /// </summary>
        /// <returns></returns>
        bool GetApplyFlag();
    }
}
