namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// 確定確認画面
    /// </summary>
    public interface IConfirmationCommitView
    {
    }
}
