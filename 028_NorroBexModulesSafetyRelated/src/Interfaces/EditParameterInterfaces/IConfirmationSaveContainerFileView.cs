namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// コンテナファイル保存確認画面
    /// </summary>
    public interface IConfirmationSaveContainerFileView
    {
    }
}
