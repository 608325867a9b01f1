namespace NorroBex.Modules.Workspace.Interfaces
{
    /// <summary>
    /// ワークスペース画面の軸表示ビュー
    /// </summary>
    public interface IWorkspaceAxisView
    {
    }
}
