namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 特権コード入力ウィンドウ
    /// </summary>
    public interface IInputPasswordWindow
    {
    }
}
