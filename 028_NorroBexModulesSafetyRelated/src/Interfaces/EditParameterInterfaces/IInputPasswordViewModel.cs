namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// パスワード入力画面 ビューモデル
    /// </summary>
    public interface IInputPasswordViewModel
    {
    }
}
