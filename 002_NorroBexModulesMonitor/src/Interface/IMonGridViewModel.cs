namespace NorroBex.Modules.Monitor.Interface
{
    /// <summary>
    /// モーションモニタグリッドのビューモデル
    /// </summary>
    public interface IMonMotionGridViewModel : IMonGrid
    {
    }

    /// <summary>
    /// ステータスモニタグリッドのビューモデル
    /// </summary>
    public interface IMonStatusGridViewModel : IMonGrid
    {
    }

    /// <summary>
    /// I/Oモニタグリッドのビューモデル
    /// </summary>
    public interface IMonIOGridViewModel : IMonGrid
    {
    }
}
