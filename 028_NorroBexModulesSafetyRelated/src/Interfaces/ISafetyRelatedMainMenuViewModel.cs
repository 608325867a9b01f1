namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全関連メインメニュー画面 ビューモデル
    /// </summary>
    public interface ISafetyRelatedMainMenuViewModel : System.IDisposable
    {
    }
}
