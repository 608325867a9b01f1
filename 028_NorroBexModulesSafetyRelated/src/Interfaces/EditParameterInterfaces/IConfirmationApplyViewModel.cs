/*
 * Exposes the dialog's flag for whether the apply confirmation should be asked again.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    internal interface IConfirmationApplyViewModel
    {
        /// <summary>
        /// 再度問い合わせを表示するかどうかのフラグ
        /// </summary>
        /// <returns></returns>
        bool GetApplyFlag();
    }
}
