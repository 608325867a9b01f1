namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces
{
    /// <summary>
    /// パラメータ確認画面 ビューモデル
    /// </summary>
    public interface ICheckParameterValueViewModel
    {
    }
}
