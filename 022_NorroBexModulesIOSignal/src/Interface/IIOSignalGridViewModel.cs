namespace NorroBex.Modules.IOSignal.Interface
{
    /// <summary>
    /// IO信号グリッドのビューモデル
    /// </summary>
    public interface IIOSignalGridViewModel
    {
    }

    /// <summary>
    /// IO信号確認画面のビューモデル
    /// </summary>
    public interface IIOSignalConfirmViewModel : System.IDisposable
    {
    }

    /// <summary>
    /// 強制出力Hi/Lo選択セルのビューモデル
    /// </summary>
    public interface IIOSignalHeaderHILoViewModel
    {
    }
}
