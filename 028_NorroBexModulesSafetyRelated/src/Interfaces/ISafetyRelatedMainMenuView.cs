namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全関連メインメニュー画面
    /// </summary>
    public interface ISafetyRelatedMainMenuView
    {
        /// <summary>
        /// タイトル
        /// </summary>
        string Title { get; }

        /// <summary>
        /// ドックポジション
        /// </summary>
        string DockPosition { get; }
    }
}
