namespace NorroBex.Modules.SystemTuning.Interfaces
{
    /// <summary>
    /// システムチューニング画面用ビューモデル
    /// </summary>
    public interface ISystemTuningViewModel
    {
    }
}
