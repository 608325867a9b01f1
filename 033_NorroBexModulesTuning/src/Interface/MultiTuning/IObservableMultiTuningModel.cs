using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Microsoft.Practices.Unity;

using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Models.MultiTuning;

namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// Shared multi-tuning model seen by the pages; check IsInitialized before use, since axis data
    /// is set only by InitializeData.
    /// </summary>
    public interface IObservableMultiTuningModel : IDisposable
    {
        /// <summary>
        /// 初期化できているか
        /// </summary>
        bool IsInitialized { get; }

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
        /// 各軸の設定情報
        /// </summary>
        ObservableCollection<MultiTuningAxisSetting> AxisSettings { get; }

        /// <summary>
        /// 各軸の設定値
        /// </summary>
        Dictionary<uint, SettingData> AxisSettingDatas { get; }

        /// <summary>
        /// マルチチューニングページの操作回数
        /// </summary>
        int ProgressStatus { get; set; }

        IMultiTuningDataModelFunc ModelFunc { get; }


        /// <summary>
        /// Viewに通知するデリゲートを登録
        /// </summary>
        /// <param name="closeFunc">Mainviewを閉じる</param>
        void SetCloseMainViewFunc(MultiTuningDataModel.Callback_CloseMainView closeFunc);

        /// <summary>
        /// 単軸の情報を設定
        /// </summary>
        /// <param name="axisComponentId">単軸軸コンポーネントID</param>
        bool InitializeData(IUnityContainer container, uint axisComponentId);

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
        /// モーター容量の確認
        /// </summary>
        /// <returns></returns>
        bool CheckMotorTypeMatch();

        /// <summary>
        /// 電源投入のみシーケンスとして実行させ終了するかどうか
        /// </summary>
        /// <returns></returns>
        bool SwResetProcStart();
    }
}
