namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ViewModelsInterfaces
{
    /// <summary>
    /// 書き込み者入力画面 ビューモデル
    /// </summary>
    public interface IWriteParameterViewModel
    {
    }
}
