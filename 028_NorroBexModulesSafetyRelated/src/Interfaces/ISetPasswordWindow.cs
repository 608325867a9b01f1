namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全モジュールパスワード設定ウィンドウ
    /// </summary>
    public interface ISetPasswordWindow
    {
    }
}
