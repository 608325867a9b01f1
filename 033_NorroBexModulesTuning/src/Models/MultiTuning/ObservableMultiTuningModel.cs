/*
 * Bindable front for one axis's multi-tuning data model. InitializeData creates a
 * MultiTuningDataModel from the container, the axis ID and an event aggregator owned by this
 * object, and most members forward to that model. Before InitializeData, EndAatex, EndAdvTune and
 * CheckTuningRessSetting return true and AxisSettings returns null, while the other forwarding
 * members dereference the missing model and throw. ChangeTuningMode forwards the mode change and
 * then recomputes which axes can be selected, and CheckMotorTypeMatch compares motor types across
 * target axes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;

using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;

namespace NorroBex.Modules.Tuning.Models.MultiTuning
{
    public class ObservableMultiTuningModel : BindableBase, IObservableMultiTuningModel, IDisposable
    {
        #region Properties

        /// <summary>
        /// データモデルが初期化されているかどうかを返す
        /// </summary>
        public bool IsInitialized
        {
            // Becomes true once InitializeData has run, even if that initialization returned
            // false, and false again after Dispose(true).
            get { return this._model != null; }
        }

        /// <summary>
        /// 対象軸のコンポーネントID
        /// </summary>
        public uint AxisComponentId
        {
            get { return this._model.AxisComponentId; }
        }

        /// <summary>
        /// 動作モード
        /// </summary>
        public MultiTuningMode Mode
        {
            get { return _model.Mode; }
            set { _model.Mode = value; }
        }

        /// <summary>
        /// 指定入力
        /// </summary>
        public DirectiveMode Directive
        {
            get { return this._model.Directive; }
            set { _model.Directive = value; }
        }

        /// <summary>
        /// 軸設定のコレクション
        /// </summary>
        public ObservableCollection<MultiTuningAxisSetting> AxisSettings
        {
            get
            {
                if(this._model == null)
                {
                    return null;
                }
                return this._model.AxisSettings;
            }
        }

        /// <summary>
        /// 軸設定データ
        /// </summary>
        public Dictionary<uint, SettingData> AxisSettingDatas
        {
            get { return this._model.AxisSettingDatas; }
        }

        /// <summary>
        /// 切替実行時進捗状況
        /// </summary>
        public int ProgressStatus { get; set; }

        /// <summary>
        /// サーボアンプ側に対する検索・設定変更用処理
        /// </summary>
        public IMultiTuningDataModelFunc ModelFunc
        {
            get { return this._model.ModelFunc; }
        }
        #endregion

        #region Fields
        private readonly IEventAggregator _eventAggregator;
        private IMultiTuningDataModel _model;
        #endregion

        #region Public Methods

        /// <summary>
        /// メインビューが閉じられた際の処理を登録
        /// </summary>
        public void SetCloseMainViewFunc(MultiTuningDataModel.Callback_CloseMainView closeFunc)
        {
            _model.SetCloseMainViewFunc(closeFunc);
        }

        public ObservableMultiTuningModel(IUnityContainer container)
        {
            // Each instance creates its own EventAggregator, which is handed to every data model
            // it creates, so published events stay between this object and its model.
            this._eventAggregator = new EventAggregator();
        }

        /// <summary>
        /// データモデルを初期化する
        /// </summary>
        /// <param name="container"></param>
        /// <param name="axisComponentId">対象軸のコンポーネントID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool InitializeData(IUnityContainer container, uint axisComponentId)
        {
            // Replaces any earlier model with a new one for axisComponentId and returns that
            // model's initialization result. _model stays assigned even when the result is false.
            this._model = CreateDataModel(container, axisComponentId);

            return this._model.InitializeData();
        }

        /// <summary>
        /// AATEXモード中修了処理
        /// </summary>
        /// <returns></returns>
        public bool EndAatex()
        {
            if (null == this._model)
            {
                // With no model there is no session to end, so success is reported.
                return true;
            }
            return this._model.EndAatex();
        }

        /// <summary>
        /// 機能４専用モード中修了処理
        /// </summary>
        /// <returns></returns>
        public bool EndAdvTune()
        {
            if (null == this._model)
            {
                return true;
            }
            return this._model.EndAdvTune();
        }

        /// <summary>
        /// チューニングモードを切り替えを行えるかどうか
        /// </summary>
        /// <returns></returns>
        public bool CheckTuningRessSetting()
        {
            if (null == this._model)
            {
                return true;
            }
            return this._model.CheckTuningRessSetting();
        }
        #endregion

        #region Private Methods
        private IMultiTuningDataModel CreateDataModel(IUnityContainer container, uint axisComponentId)
        {
            return new MultiTuningDataModel(this._eventAggregator, container, axisComponentId);
        }

        /// <summary>
        /// 動作モードを切り替える
        /// </summary>
        /// <param name="changeValue"></param>
        public void ChangeTuningMode(MultiTuningMode changeValue)
        {
            // Forwards the change first, then updates CanSelect on every axis. Pattern1 and
            // Pattern2 allow only axes whose CanSetTuningMode is true, Pattern3 allows all axes,
            // and any other mode leaves every axis unselectable.
            this._model.ChangeTuningMode(changeValue);

            // AxisSettings is null before InitializeData, but _model.ChangeTuningMode above would
            // already have thrown in that state.
            foreach (MultiTuningAxisSetting axisSetting in AxisSettings)
            {
                Boolean canSelect = false;
                switch (changeValue)
                {
                    case MultiTuningMode.Pattern1:
                        if (axisSetting.CanSetTuningMode) canSelect = true;
                        break;
                    case MultiTuningMode.Pattern2:
                        if (axisSetting.CanSetTuningMode) canSelect = true;
                        break;
                    case MultiTuningMode.Pattern3:
                        canSelect = true;
                        break;
                }
                axisSetting.CanSelect = canSelect;
            }
        }

        /// <summary>
        /// チューニング対象軸のモータタイプが同種かどうかを確認する
        /// </summary>
        /// <returns>同種だった場合true、モータタイプが異なっていればfalse</returns>
        public bool CheckMotorTypeMatch()
        {
            // ushort.MaxValue marks "no target axis seen yet". The first target's MotorType
            // becomes the reference, and a later target with a different type ends the scan with
            // false. Example: target types 2, 2, 5 set the reference to 2 and stop at 5 with
            // false. With no target axes the result is true, and a target whose MotorType converts
            // to 65535 counts as not yet seen.
            uint comparisonValue = ushort.MaxValue;
            var blMatchFlag = true;
            foreach (var axisSetting in this.AxisSettings)
            {
                if (axisSetting.IsTarget)
                {
                    if (ushort.MaxValue == comparisonValue)
                    {
                        comparisonValue = (uint)axisSetting.MotorType;
                    }
                    else
                    {
                        if (comparisonValue != (uint)axisSetting.MotorType)
                        {
                            blMatchFlag = false;
                            break;
                        }
                    }
                }
            }
            return blMatchFlag;
        }
        #endregion

        /// <summary>
        /// Sw リセット処理開始。
        /// </summary>
        /// <returns>成功：true、失敗：false</returns>
        public bool SwResetProcStart()
        {
            // Forwards directly and throws if InitializeData has not been called.
            return this._model.SwResetProcStart();
        }

        #region Dispose
        bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            this._disposed = true;

            // Disposes and releases the data model only on explicit disposal. The finalizer path
            // touches no other managed object.
            if (disposing && this._model != null)
            {
                this._model.Dispose();
                this._model = null;
            }
        }

        /// <summary>
        /// ファイナライザ
        /// </summary>
        ~ObservableMultiTuningModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
