namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全モジュール初期化ウィンドウ
    /// </summary>
    public interface IResetWindow
    {
    }
}
