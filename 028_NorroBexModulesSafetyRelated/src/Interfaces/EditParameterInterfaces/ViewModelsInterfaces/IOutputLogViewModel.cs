namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces
{
    /// <summary>
    /// ログ出力画面 ビューモデル
    /// </summary>
    public interface IOutputLogViewModel
    {
    }
}
