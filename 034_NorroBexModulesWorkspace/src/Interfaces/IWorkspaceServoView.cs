namespace NorroBex.Modules.Workspace.Interfaces
{
    /// <summary>
    /// ワークスペース画面のサーボ表示ビュー
    /// </summary>
    public interface IWorkspaceServoView
    {
    }
}
