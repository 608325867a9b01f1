namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// 適用確認画面
    /// </summary>
    public interface IConfirmationApplyView
    {
    }
}
