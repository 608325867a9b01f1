namespace NorroBex.Modules.SystemTuning.Interfaces
{
    /// <summary>
    /// 調整軸ビューモデル
    /// </summary>
    public interface ITuningAxisViewModel
    {
    }
}
