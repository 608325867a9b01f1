using System;

namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// 2軸チューニングのメインViewModel
    /// </summary>
    public interface IMultiTuningMainViewModel : IDisposable
    {
    }

    /// <summary>
    /// 2軸チューニング 軸選択ページViewModel
    /// </summary>
    public interface IMultiTuningSelectAxisPageViewModel : IMultiTuningPageViewModel
    {
    }

    /// <summary>
    /// 2軸チューニング 設定ページViewModel
    /// </summary>
    public interface IMultiTuningSettingPageViewModel : IMultiTuningPageViewModel
    {
    }

    /// <summary>
    /// 2軸チューニング 実行ページViewModel
    /// </summary>
    public interface IMultiTuningRunningPageViewModel : IMultiTuningPageViewModel
    {
    }
}
