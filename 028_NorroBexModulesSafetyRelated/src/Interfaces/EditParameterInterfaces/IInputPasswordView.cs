namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// パスワード入力画面
    /// </summary>
    public interface IInputPasswordView
    {
    }
}
