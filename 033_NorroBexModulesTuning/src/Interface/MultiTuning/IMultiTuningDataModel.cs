using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// Numeric values are fixed explicitly, so they must not be renumbered.
    /// </summary>
    public enum DirectiveMode
    {
        NonDirective = 0,
        Directive = 1,
    }
    /// <summary>
    /// Holds tuning state for one axis component and is disposable, so the owner must dispose it
    /// when tuning ends.
    /// </summary>
    public interface IMultiTuningDataModel : IDisposable
    {
        /// <summary>
        /// 軸コンポーネントID
        /// </summary>
        uint AxisComponentId { get; }
        /// <summary>
        /// 調整モード設定
        /// </summary>
        MultiTuningMode Mode { get; set; }
        /// <summary>
        /// 指令入力可否
        /// </summary>
        DirectiveMode Directive { get; set; }
        /// <summary>
        /// 軸別の設定情報
        /// </summary>
        ObservableCollection<MultiTuningAxisSetting> AxisSettings { get; }
        /// <summary>
        /// 軸別の設定値
        /// </summary>
        Dictionary<uint, SettingData> AxisSettingDatas { get; }
        
        /// <summary>
        /// Drive access layer that this model uses for all reads and writes.
        /// </summary>
        IMultiTuningDataModelFunc ModelFunc { get; }

        /// <summary>
        /// Viewに通知するデリゲートを登録
        /// </summary>
        /// <param name="closeFunc">Mainviewを閉じる</param>
        void SetCloseMainViewFunc(MultiTuningDataModel.Callback_CloseMainView closeFunc);

        /// <summary>
        /// データを初期化する
        /// </summary>
        bool InitializeData();

        /// <summary>
        /// AATEX実行終了(振動抑制・特性改善)
        /// </summary>
        /// <returns></returns>
        bool EndAatex();
        /// <summary>
        /// AATEX実行終了(制振制御チューニング)
        /// </summary>
        /// <returns></returns>
        bool EndAdvTune();

        /// <summary>
        /// チューニングに必要なリソースが設定されているか
        /// </summary>
        /// <returns>true:OK false:NG</returns>
        bool CheckTuningRessSetting();

        /// <summary>
        /// 調整モード切替
        /// </summary>
        /// <param name="changeValue"></param>
        void ChangeTuningMode(MultiTuningMode changeValue);

        /// <summary>
        /// 電源投入のみシーケンスとして実行させ終了するかどうか
        /// </summary>
        /// <returns></returns>
        bool SwResetProcStart();
    }
}
