/*
 * Backs a multi-axis tuning screen. It builds one MultiTuningAxisSetting for each axis of every
 * online servo whose series ID is 13, and keeps the mode, directive and per-axis data in one
 * MultiTuningSetting that every axis setting also receives. The constructor resolves the services
 * from the Unity container, and InitializeData must run before AxisSettings holds anything.
 * CheckTuningRessSetting compares a few parameters on each target axis with the values the code
 * expects, lets the user confirm the differences in a dialog and writes them, then either shows a
 * SW-reset notice and closes the main view or writes auto parameters. SwResetProcStart ends
 * advanced tuning and resets each servo once, or writes auto parameters when any target axis lacks
 * SW reset. EndAatex, EndAdvTune and Dispose release the per-axis state.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using MotorType = NorroBex.Infrastructure.Service.ProductInfoService.MotorType;

namespace NorroBex.Modules.Tuning.Models.MultiTuning
{
    /// <summary>
    /// マルチチューニングデータモデルクラス
    /// </summary>
    public class MultiTuningDataModel : IMultiTuningDataModel, IDisposable
    {
        #region フィールド
        // コンテナー
        private readonly IUnityContainer _container;

        // ファンクションサービス
		private readonly IFunctionService _funcCallService;
        /// <summary>
        /// Used directly for the fixed-ID parameter lookups and the USB connection update after a
        /// reset, and also passed to MultiTuningDataModelFunc in the constructor.
        /// </summary>
        private readonly IFunctionServo _functionServo;

        // PubSubEvent
        private readonly IEventAggregator _eventAggregator;

        // コンポーネントサービス
        private readonly IComponentService _componentService;

        // エラーサービス
        private readonly IErrorService _errorService;

        // プロセス間通信サービス
        private readonly IInterprocessComService _interprocComService;

        // 製品情報サービス
        private readonly IProductInfoService _productInfoService;

        // リソースサービス
        private readonly IResourceService _resourceService;

        // ファンクションの上位互換
        private readonly IFunctionCompatible _functionCompatible;

        // ダイアログサービス
        private readonly IMessageBoxService _msgboxService;

        // プログレスサービス
        private readonly IProgressWindowService _pwService;

        // PDIXファイル切り替え(axisのコンポーネントID)
        private readonly uint _axisComponentId;

        // チューニングデータ保持
        private MultiTuningSetting _setting = new MultiTuningSetting();

        /// <summary>
        /// Built in the constructor from the function, servo and error services.
        /// CreateMultiTuningSettings asks it whether each axis can change tuning mode, and Dispose
        /// releases it and sets it to null, so ModelFunc returns null afterwards.
        /// </summary>
        private IMultiTuningDataModelFunc _modelFunc = null;

        #endregion

        #region プロパティ
        // PDIXファイル切り替え(axisのコンポーネントID)
        public uint AxisComponentId
        {
            // Fixed by the constructor argument and never changed; no method in this class reads
            // it.
            get
            {
                return _axisComponentId;
            }
        }

        /// <summary>
        /// Reads and writes the mode stored in _setting. ChangeTuningMode goes through this setter
        /// and may also overwrite Directive.
        /// </summary>
        public MultiTuningMode Mode
        {
            get
            {
                return this._setting.Mode;
            }

            set
            {
                this._setting.Mode = value;
            }
        }

        /// <summary>
        /// Stored in _setting next to the mode; ChangeTuningMode overwrites it whenever the mode
        /// becomes Pattern1.
        /// </summary>
        public DirectiveMode Directive
        {
            get
            {
                return this._setting.Directive;
            }

            set
            {
                this._setting.Directive = value;
            }
        }

        /// <summary>
        /// Reads through to the MultiTuningSetting that is also handed to every
        /// MultiTuningAxisSetting in CreateMultiTuningSettings. It stays empty until InitializeData
        /// has run.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MultiTuningAxisSetting> AxisSettings
        {
            get
            {
                return this._setting.AxisSettings;
            }
        }

        /// <summary>
        /// Per-axis data keyed by uint. EndAatex and EndAdvTune walk its values and use the IC
        /// begin flags and the autoAdjustModel of each entry.
        /// </summary>
        public Dictionary<uint, SettingData> AxisSettingDatas
        {
            get
            {
                return this._setting.AxisSettingDatas;
            }
        }

        /// <summary>
        /// Returns null once Dispose has run.
        /// </summary>
        public IMultiTuningDataModelFunc ModelFunc
        {
            get
            {
                return this._modelFunc;
            }
        }

        #endregion

        #region 定数
        /// <summary>
        /// Fixed ID passed to YeGetUParaIDforFixedIDIF before each of the three parameter checks in
        /// CheckTuningRessSetting; a YE_OK answer enables that check for the axis.
        /// </summary>
        private const ushort FIXED_ID_DEVLESS = 2132;

        /// <summary>
        /// Return code of YeGetUParaIDforFixedIDIF that counts as success. Any other value skips
        /// that parameter check for the axis without an error.
        /// </summary>
        private const uint YE_OK = 1;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Only the event aggregator and the axis component ID are passed in directly; every other
        /// service is resolved from the container. The container is also kept for the
        /// AutoAdjustWizardModel, ChangeParamInfo and view model instances created later. The axis
        /// list stays empty until InitializeData runs.
        /// </summary>
        public MultiTuningDataModel(
            IEventAggregator eventAggregator,
            IUnityContainer container,
            uint axisComponentId
            )
        {
            this._container = container;
            // ファンクションサービス
            this._funcCallService = container.Resolve<IFunctionService>();
            this._functionServo = container.Resolve<IFunctionServo>();

            this._eventAggregator = eventAggregator;

            this._errorService = container.Resolve<IErrorService>();

            this._componentService = container.Resolve<IComponentService>();

            this._interprocComService = container.Resolve<IInterprocessComService>();

            this._productInfoService = container.Resolve<IProductInfoService>();

            this._resourceService = container.Resolve<IResourceService>();

            this._functionCompatible = container.Resolve<IFunctionCompatible>();

            this._msgboxService = container.Resolve<IMessageBoxService>();
            this._pwService = container.Resolve<IProgressWindowService>();

            this._axisComponentId = axisComponentId;

            // Created last because it needs the function, servo and error services resolved above.
            this._modelFunc = new MultiTuningDataModelFunc(
                this._funcCallService,
                this._functionServo,
                this._errorService
                );
        }
        #endregion

        #region データ初期化
        /// <summary>
        /// CreateMultiTuningSettings returns true on every path it has, so this returns true unless
        /// a service call throws.
        /// </summary>
        public bool InitializeData()
        {
            if (this.CreateMultiTuningSettings() == false)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region AATEX終了/アドバンストチューニング終了
        /// <summary>
        /// AATEXを終了
        /// </summary>
        /// <returns></returns>
        public bool EndAatex()
        {
            // Dispose sets _setting to null, so calling this after Dispose returns true without
            // touching any axis.
            if (this._setting == null || this._setting.AxisSettingDatas == null)
            {
                return true;
            }

            bool result = true;

            // Only axes whose AATEX begin flag is set are ended. A failure on one axis makes the
            // result false, but the loop still ends the remaining axes.
            foreach (var value in this._setting.AxisSettingDatas.Values)
            {
                if (value.IC.m_BeginAatexFlg)
                {
                    if (value.autoAdjustModel.EndAatex() == false)
                    {
                        result = false;
                    }

                    // The flag is cleared even when EndAatex failed, so a second call does not
                    // retry that axis.
                    value.IC.m_BeginAatexFlg = false;
                }
            }

            return result;
        }

        /// <summary>
        /// アドバンストチューニングを終了
        /// </summary>
        /// <returns></returns>
        public bool EndAdvTune()
        {
            if (this._setting == null || this._setting.AxisSettingDatas == null)
            {
                return true;
            }

            bool result = true;

            // Same pattern as EndAatex, using the Adv2 begin flag and EndAdvTune; SwResetProcStart
            // calls this before any reset.
            foreach (var value in this._setting.AxisSettingDatas.Values)
            {
                if (value.IC.m_BeginAdv2Flg)
                {
                    if (value.autoAdjustModel.EndAdvTune() == false)
                    {
                        result = false;
                    }

                    // Cleared whatever EndAdvTune returned, so each axis is ended at most once per
                    // begin.
                    value.IC.m_BeginAdv2Flg = false;
                }
            }

            return result;
        }
        #endregion

        #region 画面を閉じるデリゲート
        public delegate void Callback_CloseMainView();

        /// <summary>
        /// Set through SetCloseMainViewFunc. CheckTuningRessSetting invokes it without a null check
        /// on its SW-reset path, so it has to be set before that path can run.
        /// </summary>
        public Callback_CloseMainView _closeMainView;
        public void SetCloseMainViewFunc(Callback_CloseMainView closeFunc)
        {
            this._closeMainView = closeFunc;
        }
        #endregion

        #region IDipose実装
        private bool _disposed;
        /// <summary>
        /// リソースを破棄します
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once. The flag is set before anything is released, so a
            // later call, including the finalizer's, does nothing.
            if (this._disposed) return;

            // マネージオブジェクトの解放
            this._disposed = true;

            // Managed members are released only on an explicit Dispose. The finalizer passes false
            // and only marks the object as disposed.
            if (disposing)
            {
                if (this._setting != null)
                {
                    this._setting.Dispose();
                    // The null left here is what the guards in EndAatex and EndAdvTune test for.
                    this._setting = null;
                }
                if (this._modelFunc != null)
                {
                    this._modelFunc.Dispose();
                    this._modelFunc = null;
                }
            }
        }
        ~MultiTuningDataModel()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);

            // The finalizer is suppressed because Dispose(true) has already done everything it
            // would do.
            System.GC.SuppressFinalize(this);
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// オフラインのサーボユニットを除外した全ての軸情報保持クラスを生成する
        /// </summary>
        /// <returns></returns>
        private bool CreateMultiTuningSettings()
        {
            // A servo whose name lookup fails is skipped together with all its axes. Each child
            // component that GetComponentList(servoId) returns for an accepted servo becomes one
            // axis entry, labelled with the servo name and that axis's title.
            List<uint> servoIds = this.GetAllMultiTuningServo();
            List<MultiTuningAxisSetting> axisSettings = new List<MultiTuningAxisSetting>();
            foreach (uint servoId in servoIds)
            {
                string servoName = string.Empty;

                if (this.GetServoName(servoId, ref servoName))
                {
                    var componentIDs = this._componentService.GetComponentList(servoId);
                    foreach (uint componentId in componentIDs)
                    {
                        string axisTitle = this.GetAxisTitle(componentId);

                        // Every axis setting receives the same _setting instance, so they share
                        // its state.
                        var axisSetting = new MultiTuningAxisSetting(componentId, this._setting, this._resourceService);
                        axisSetting.TypeName = servoName;
                        axisSetting.AxisName = axisTitle;
                        axisSetting.CanSetTuningMode = this._modelFunc.CanSetTuningMode(componentId);
                        axisSetting.MotorType = this.GetMotorType(componentId);
                        axisSettings.Add(axisSetting);
                    }
                }
            }

            // The whole list is handed over in one call after the loop; when no servo qualifies,
            // an empty list is passed.
            this._setting.SetAxisSettings(axisSettings);

            return true;
        }

        /// <summary>
        /// 全てのマルチチューニング対応のサーボユニットを取得する
        /// </summary>
        /// <returns></returns>
        private List<uint> GetAllMultiTuningServo()
        {
            List<uint> resultList = new List<uint>();

            // マルチチューニング対応全軸を取得
            var list = this._componentService.GetComponentList(uint.MaxValue);
            // The IDs returned by GetComponentList(uint.MaxValue) are filtered in the order the
            // service returns them, and only those passing both checks are kept.
            foreach (uint index in list)
            {
                // The series check comes first, so the online query is made only for components
                // whose series ID is 13.
                if (this._componentService.GetComponentAxisInfo(index).lSeriesID != 13)
                {
                    continue;
                }

                if (!this._componentService.GetComponentIsOnline(index))
                {
                    continue;
                }

                resultList.Add(index);
            }

            return resultList;
        }

        /// <summary>
        /// サーボ名を取得する
        /// </summary>
        /// <param name="servoId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            // Both the name and the success flag come from the product-info service.
            // CreateMultiTuningSettings uses the flag to decide whether the servo's axes are
            // added.
            bool bResult = false;

            // シミュレーションモードの場合、機種固有名称を表示し、　　　そうでない場合、表示用サーボ名称を取得する。
            if (this._interprocComService.AppExecMode != AppExecMode.SIMULATE)
            {
                bResult = this._productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                bResult = this._productInfoService.GetServoName(servoId, ref name);
            }

            return bResult;
        }

        /// <summary>
        /// 指定したサーボのモータータイプを取得
        /// </summary>
        /// <param name="axisComponentID"></param>
        /// <returns></returns>
        private MotorType GetMotorType(uint axisComponentID)
        {
            MotorType motorType = MotorType.Non;

            // An encoder value of 65535 returns MotorType.Non without consulting the product-info
            // service.
            if (this._componentService.GetComponentAxisInfo(axisComponentID).encoder == 65535)
            {
                return MotorType.Non;
            }

            // The boolean result of the lookup is not checked; motorType stays Non unless the call
            // writes it.
            this._productInfoService.GetMotorCategory(axisComponentID, ref motorType);

            return motorType;
        }

        /// <summary>
        /// 指定した軸情報のタイトルを取得
        /// </summary>
        /// <param name="axisComponentId"></param>
        /// <returns></returns>
        private string GetAxisTitle(uint axisComponentId)
        {
            // モータータイプ名称を取得する
            string axisTitle = this._productInfoService.GetMotorTypeName(this._interprocComService.AppExecMode, axisComponentId);
            // A null or empty motor-type name falls back to the axis name looked up through the
            // parent servo's component ID.
            if (String.IsNullOrEmpty(axisTitle))
            {
                // 軸名称を取得
                uint servoId  = this._componentService.GetComponentParentID(axisComponentId);
                this._productInfoService.GetAxisName(servoId, false, ref axisTitle);
            }

            return axisTitle;
        }
        #endregion

        #region 自動初期化チェック
        /// <summary>
        /// 制御演算調整条件設定値のチェック
        /// </summary>
        /// <returns></returns>
        public bool CheckTuningRessSetting()
        {
            // One AutoAdjustWizardModel serves all axes. SetAxisCompID points it at the current
            // axis before that axis's reads, and again before that axis's writes further down.
            bool retbool = true;
            AutoAdjust.AutoAdjustWizardModel model = new AutoAdjust.AutoAdjustWizardModel(this._container);
            List<ChangeParamInfo> changeParamInfos = new List<ChangeParamInfo>();
            // Fallback label for the before and after text when a nibble value has no named entry
            // in the extended info list.
            var labelName = this._resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "LABEL_CHANGEPARAM_FIXED");
            foreach (MultiTuningAxisSetting autotuning in this.AxisSettings)
            {
                // Axes not marked as targets are neither checked nor changed.
                if (!autotuning.IsTarget)
                    continue;

                uint paramId = 0;
                uint paramValue = 0;
                ushort value = 0;
                model.SetAxisCompID(autotuning.AxisID);

                //442H
                EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();
                EvlavanServoNIBBLEPRM_INFO nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
                EvlavanServoNIBBLE_EX_INFO nibbleExInfo = new EvlavanServoNIBBLE_EX_INFO();

                // The same fixed-ID lookup gates each of the three checks. When it does not return
                // YE_OK, that parameter is simply not checked for this axis.
                if (_functionServo.YeGetUParaIDforFixedIDIF(autotuning.AxisID, FIXED_ID_DEVLESS, ref paramId) == YE_OK)
                {
                    // Any read failure sets false, and the break leaves the whole axis loop. Later
                    // axes are then not checked, and no dialog or write follows.
                    if (!model.GetNibbleInfo(autotuning.AxisID, 442, ref prmInfo, ref nibbleInfo))
                    {
                        retbool = false;
                        break;
                    }

                    if (!model.GetNibbleEXInfo(autotuning.AxisID, prmInfo, nibbleInfo.digit, ref nibbleExInfo))
                    {
                        retbool = false;
                        break;
                    }

                    if (!model.GetPrmInfoValue(prmInfo.id, ref paramValue))
                    {
                        retbool = false;
                        break;
                    }
                    // Extracts the 4-bit digit at position digit. For example, with paramValue
                    // 0x1230 and digit 1, shifting by 4 gives 0x123, and masking with 0xF gives 3.
                    value = (ushort)((paramValue >> (nibbleInfo.digit * 4)) & 0x000F);

                    // A digit that differs from nibbleInfo.value is recorded. The info structures
                    // just read are stored so that the later write can reuse them.
                    if (value != nibbleInfo.value)
                    {
                        ChangeParamInfo changeParamInfo = new ChangeParamInfo(_container, autotuning.AxisID);
                        changeParamInfo.ParamInfo = prmInfo;
                        changeParamInfo.NibbleInfo = nibbleInfo;
                        changeParamInfo.NibbleEXInfo = nibbleExInfo;

                        string beforestr = string.Format("{0} : {1}", value, labelName);
                        // Only the first num entries are searched. The first entry with a matching
                        // value supplies the name; otherwise the fallback label is used. For
                        // example, a current value of 3 with no entry 3 gives "3 : " followed by
                        // the fallback label.
                        for (int i = 0; i < nibbleExInfo.num; i++)
                        {
                            if (nibbleExInfo.nibble[i].value == value)
                            {
                                beforestr = string.Format("{0} : {1}", value, nibbleExInfo.nibble[i].nibble_val_name);
                                break;
                            }
                        }
                        changeParamInfo.BeforeValue = beforestr;

                        // The after text is built the same way, from nibbleInfo.value.
                        string afterstr = string.Format("{0} : {1}", nibbleInfo.value, labelName);
                        for (int i = 0; i < nibbleExInfo.num; i++)
                        {
                            if (nibbleExInfo.nibble[i].value == nibbleInfo.value)
                            {
                                afterstr = string.Format("{0} : {1}", nibbleInfo.value, nibbleExInfo.nibble[i].nibble_val_name);
                                break;
                            }
                        }
                        changeParamInfo.AfterValue = afterstr;
                        changeParamInfos.Add(changeParamInfo);
                    }
                }

                //545H
                EvlavanServoPRMINFO prmInfo2 = new EvlavanServoPRMINFO();
                EvlavanServoNIBBLEPRM_INFO nibbleInfo2 = new EvlavanServoNIBBLEPRM_INFO();
                EvlavanServoNIBBLE_EX_INFO nibbleExInfo2 = new EvlavanServoNIBBLE_EX_INFO();
                // Repeats the check above for the second parameter, with its own info structures;
                // paramValue and value are reused from the first check.
                if (_functionServo.YeGetUParaIDforFixedIDIF(autotuning.AxisID, FIXED_ID_DEVLESS, ref paramId) == YE_OK)
                {
                    if (!model.GetNibbleInfo(autotuning.AxisID, 545, ref prmInfo2, ref nibbleInfo2))
                    {
                        retbool = false;
                        break;
                    }

                    if (!model.GetNibbleEXInfo(autotuning.AxisID, prmInfo2, nibbleInfo2.digit, ref nibbleExInfo2))
                    {
                        retbool = false;
                        break;
                    }

                    if (!model.GetPrmInfoValue(prmInfo2.id, ref paramValue))
                    {
                        retbool = false;
                        break;
                    }
                    value = (ushort)((paramValue >> (nibbleInfo2.digit * 4)) & 0x000F);

                    if (value != nibbleInfo2.value)
                    {
                        ChangeParamInfo changeParamInfo = new ChangeParamInfo(_container, autotuning.AxisID);
                        changeParamInfo.ParamInfo = prmInfo2;
                        changeParamInfo.NibbleInfo = nibbleInfo2;
                        changeParamInfo.NibbleEXInfo = nibbleExInfo2;

                        string beforestr = string.Format("{0} : {1}", value, labelName);
                        for (int i = 0; i < nibbleExInfo2.num; i++)
                        {
                            if (nibbleExInfo2.nibble[i].value == value)
                            {
                                beforestr = string.Format("{0} : {1}", value, nibbleExInfo2.nibble[i].nibble_val_name);
                                break;
                            }
                        }
                        changeParamInfo.BeforeValue = beforestr;

                        string afterstr = string.Format("{0} : {1}", nibbleInfo2.value, labelName);
                        for (int i = 0; i < nibbleExInfo2.num; i++)
                        {
                            if (nibbleExInfo2.nibble[i].value == nibbleInfo2.value)
                            {
                                afterstr = string.Format("{0} : {1}", nibbleInfo2.value, nibbleExInfo2.nibble[i].nibble_val_name);
                                break;
                            }
                        }
                        changeParamInfo.AfterValue = afterstr;
                        changeParamInfos.Add(changeParamInfo);
                    }
                }

                //271 dev限定
                EvlavanServoPRMINFO prmInfo3 = new EvlavanServoPRMINFO();
                // The third check reads a whole parameter instead of a nibble and records it
                // whenever its current value is not 0.
                if (_functionServo.YeGetUParaIDforFixedIDIF(autotuning.AxisID, FIXED_ID_DEVLESS, ref paramId) == YE_OK)
                {
                    if (!model.GetPrmInfo(autotuning.AxisID, 271, ref prmInfo3))
                    {
                        retbool = false;
                        break;
                    }

                    if (!model.GetPrmInfoValue(prmInfo3.id, ref paramValue))
                    {
                        retbool = false;
                        break;
                    }

                    uint pval = 0;
                    if (paramValue != pval)
                    {
                        ChangeParamInfo changeParamInfo = new ChangeParamInfo(_container, autotuning.AxisID);
                        changeParamInfo.ParamInfo = prmInfo3;
                        changeParamInfo.NibbleInfo = null;
                        changeParamInfo.NibbleEXInfo = null;
                        // Before and after are plain numbers here, for example "5" and "0",
                        // because there is no nibble name list.
                        changeParamInfo.BeforeValue = paramValue.ToString();
                        changeParamInfo.AfterValue = pval.ToString();
                        changeParamInfos.Add(changeParamInfo);
                    }
                }
            }

            // 変わってたらパラメータ変更画面
            if (retbool)
            {
                // No recorded differences means no dialog, no writes and a true result.
                if (changeParamInfos.Count == 0)
                {
                    retbool = true;
                }
                else
                {
                    using (var dlg = new Controls.ucDevlessParamChangeWindow())
                    {
                        // The dialog gets one row for each distinct combination of Parameter,
                        // Nibble and BeforeValue. Axes with the same parameter and the same
                        // current value therefore appear once, while changeParamInfos still holds
                        // one entry per axis for the writes below.
                        dlg.VM = new Controls.ucDevlessParamChangeWindowViewModel(this._container);
                        // グループ化しているだけ
                        dlg.VM.Parameters = changeParamInfos
                                                .GroupBy(i => new { Parameter = i.Parameter, Nibble = i.Nibble, BeforeValue = i.BeforeValue })
                                                .Select(c => c.FirstOrDefault())
                                                .ToList();
                        dlg.VM.WindowTitle = this._resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_WINDOW_TITLE");
                        dlg.ShowInTaskbar = false;
                        dlg.ShowDialog();
                        // Any result other than OK, or the dialog's change-NG check, returns
                        // false. The goto leaves the using block, so the dialog is still disposed.
                        if (!dlg.VM.OKFlg || dlg.VM.IscheckedChangeNg)
                        {
                            retbool = false;
                            goto EXIT;
                        }
                    }

                    // 指定パラメータを変更
                    foreach (uint axisCompID in changeParamInfos
                                                .Select(x => x.AxisCompID)
                                                .Distinct().ToList())
                    {
                        // Writes run once for each distinct axis, in the order the axes first
                        // appear in changeParamInfos.
                        model.SetAxisCompID(axisCompID);

                        // 指令次数→0次指令
                        var changeParamInfo1 = changeParamInfos.Where(x => x.AxisCompID == axisCompID && x.ParamInfo.id == 368).FirstOrDefault();
                        // Only the first entry for this axis with ParamInfo.id 368 is used. Its
                        // nibble value is set to 0 before the write, and a failed write breaks out
                        // of the axis loop, which also skips the auto-parameter step.
                        if (changeParamInfo1 != null)
                        {
                            changeParamInfo1.NibbleInfo.value = 0;
                            if (!model.ChangeParamValue(changeParamInfo1.ParamInfo, changeParamInfo1.NibbleInfo))
                            {
                                retbool = false;
                                break;
                            }
                        }

                        // 自動Notch設定
                        var changeParamInfo2 = changeParamInfos.Where(x => x.AxisCompID == axisCompID && x.ParamInfo.id == 400).FirstOrDefault();
                        // Same handling for the entry with ParamInfo.id 400: its nibble value is
                        // set to 0 and then written.
                        if (changeParamInfo2 != null)
                        {
                            changeParamInfo2.NibbleInfo.value = 0;
                            if (!model.ChangeParamValue(changeParamInfo2.ParamInfo, changeParamInfo2.NibbleInfo))
                            {
                                retbool = false;
                                break;
                            }
                        }

                        // 摩擦補正機能選択
                        var changeParamInfo3 = changeParamInfos.Where(x => x.AxisCompID == axisCompID && x.ParamInfo.id == 271).FirstOrDefault();
                        if (changeParamInfo3 != null)
                        {
                            // The entry with ParamInfo.id 271 is written as a whole value of 0
                            // instead of through nibble info.
                            if (!model.ChangeParamValue(changeParamInfo3.ParamInfo, 0))
                            {
                                retbool = false;
                                break;
                            }
                        }
                    }

                    // オートパラメータ実行
                    if (retbool)
                    {
                        ushort axisIndex = 0;
                        // Only the first changed axis decides between SW reset and auto-parameter
                        // writing.
                        if (IsSupportSwReset(changeParamInfos[0].AxisCompID, ref axisIndex))
                        {
                            // 演算調整条件の変更完了のメッセージを表示して終了
                            CompleteTuneRessChanged(changeParamInfos[0].AxisCompID);
                            // The close delegate runs without a null check. The method then
                            // returns false on this path even though the parameter writes
                            // succeeded.
                            this._closeMainView();
                            retbool = false;
                        }
                        else
                        {
                            model.SetAxisCompID(changeParamInfos[0].AxisCompID);
                            // Every changed axis gets auto parameters. The result is false on
                            // cancel or when any write fails.
                            var changedAxes = changeParamInfos.Select(x => x.AxisCompID).Distinct().ToList();
                            // Axis indices are looked up again from the component service in the
                            // order of changedAxes, so position i refers to the same axis in both
                            // lists.
                            retbool = AutoParamProcStart(model, changedAxes.Select(x => (ushort)_componentService.GetComponent(x).GetAxisIndex()).ToList(), changedAxes);
                        }
                    }
                }
            }
EXIT:
            return retbool;
        }

        /// <summary>
        /// SWリセット機能の有無を返す
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントIDを指定</param>
        /// <param name="axisIndex">コールバックで軸IDが返る(変数のアドレスを渡すこと)</param>
        /// <returns>機能の有無</returns>
        private bool IsSupportSwReset(uint axisCompID, ref ushort axisIndex)
        {
            // 対象軸情報からAxisID取得
            IComponent comp = _componentService.GetComponent(axisCompID);
            // The index is written back through the ref parameter whatever the support answer is,
            // and it is also the index the support query receives.
            axisIndex = (ushort)comp.GetAxisIndex();

            return _functionCompatible.IsFunctionSupportIF(
                axisIndex,
                SigmaFuncExecuteID.SRESET);
        }

        /// <summary>演算調整条件の変更完了のメッセージ</summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        private void CompleteTuneRessChanged(uint axisCompID)
        {
            // The message text comes from a view model built for this axis after
            // checkParamChangeView(442). It is shown with an OK button only, so it needs no
            // answer.
            Controls.ucParamChangeWindowViewModel vm = new Controls.ucParamChangeWindowViewModel(this._container, axisCompID);
            vm.checkParamChangeView(442);
            string msg = vm.GetChangedTuneRessMessage(1);
            this._msgboxService.ShowMsg(msg,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 設定値を反映する
        /// </summary>
        /// <returns></returns>
        public bool SwResetProcStart()
        {
            bool retbool = true;
            List<ushort> axisIndex = new List<ushort>();
            List<uint> axisCompID = new List<uint>();
            bool isSupport = true;
            foreach (MultiTuningAxisSetting autotuning in this.AxisSettings)
            {
                if (!autotuning.IsTarget)
                    continue;

                ushort id = 0;
                // isSupport is ANDed over all target axes. A single axis without SW reset
                // therefore sends every axis to auto-parameter writing.
                isSupport &= this.IsSupportSwReset(autotuning.AxisID, ref id);
                // The two lists are filled in step, so index i refers to the same axis in both.
                axisIndex.Add(id);
                axisCompID.Add(autotuning.AxisID);
            }

            //マルチチューニング終了後に、SWリセットを実行する
            EndAdvTune();

            // A fresh wizard model is created here, and the chosen path receives both parallel
            // lists.
            var model = new AutoAdjust.AutoAdjustWizardModel(this._container);
            if (isSupport)
            {
                retbool = SwResetProcStart(model, axisIndex, axisCompID);
            }
            else
            {
                //他ソフトで使用していた場合はこちらのみ使用可能
                retbool = AutoParamProcStart(model, axisIndex, axisCompID);
            }

            return retbool;
        }

        /// <summary>SWリセットを開始する</summary>
        /// <param name="dataModel"></param>
        /// <param name="axisIndex"></param>
        /// <param name="axisCompID"></param>
        /// <returns></returns>
        private bool SwResetProcStart(
            AutoAdjust.AutoAdjustWizardModel dataModel,
            List<ushort> axisIndex,
            List<uint> axisCompID)
        {
            bool retbool = false;
            bool confirmMlink = false;
            string msg = string.Empty;
            Cursor cursor = null;
            bool isMsgboxDisplayed = false;
            bool resetFailed = false;
            try
            {
                msg = _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MSG_STARTSOFTRESET_MLINK");

                //デバイス判定
                confirmMlink = this.CheckMpMlinkResetNecessary(axisIndex[0]);
                // The first axis alone decides between the MLINK and the plain reset prompt, and
                // whether MLINK task resets run for every axis. The prompt defaults to Cancel.
                if (!confirmMlink)
                {
                    msg = _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MSG_STARTSOFTRESET");
                }
                DialogResult retval
                    = _msgboxService.ShowMsg(msg,
                                            MessageBoxButtons.OKCancel,
                                            MessageBoxIcon.Exclamation,
                                            MessageBoxDefaultButton.Button2);

                if (retval == DialogResult.OK)
                {
                    // The current cursor is saved here for the finally block to restore.
                    cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    string progressMsg = this._resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "MSG_SWRESET_EXECUTION");

                    this._pwService.CreateProgressWindow(ProgressType.PROGBAR_ONLY,
                                                progressMsg,
                                                false,
                                                false,
                                                false);
                    this._pwService.ShowProgressWindow();

                    // Records parent servos that have already been handled, so each servo gets one
                    // SW reset even when several of its axes are targets.
                    var ServoCompIDlist = new List<uint>();

                    for (int i = 0; i < axisIndex.Count; i++)
                    {
                        uint parentID = this._componentService.GetComponentParentID(
                            axisCompID[i]);
                        // A later axis on an already handled servo gets only the MLINK task reset,
                        // and only when it is needed. For example, with axes A1 and A2 on servo S1
                        // and axis A3 on servo S2, the order is: reset S1, MLINK reset for A2
                        // only, reset S2.
                        if (ServoCompIDlist.Contains(parentID))
                        {
                            if (confirmMlink)
                            {
                                // MP-MLINKのタスクリセット開始
                                if (!dataModel.MPLinkReset(axisCompID[i]))
                                {
                                    // Stopping here makes the method return false.
                                    resetFailed = true;
                                    break;
                                }
                            }

                            continue;
                        }
                        ServoCompIDlist.Add(parentID);

                        //SWリセットでエラーが表示されない様に確認ダイアログを表示した為 出力条件変更
                        isMsgboxDisplayed = true;
                        // The warning flag is raised before each reset and lowered when that reset
                        // fails, so whether the warning appears in finally follows the last SW
                        // reset attempted. A failed reset does not stop the loop, unlike a failed
                        // MLINK reset.
                        if (!dataModel.SwResetStart(axisCompID[i]))
                        {
                            isMsgboxDisplayed = false;
                            resetFailed = true;
                        }
                        else
                        {
                            if (confirmMlink)
                            {
                                // MP-MLINKのタスクリセット開始
                                if (!dataModel.MPLinkReset(axisCompID[i]))
                                {
                                    resetFailed = true;
                                    break;
                                }
                            }

                            // After a successful reset, a USB-connected device gets a connection
                            // update through the servo function interface.
                            if (this._componentService.GetComponentDeviceType(axisIndex[i]) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                            {
                                this._functionServo.YeConnectUSBDeviceUpdateIF(0);
                            }
                        }
                    }
                }

                // Cancelling the confirmation or a failed reset makes the method return false.
                retbool = (retval == DialogResult.OK) && !resetFailed;
            }
            finally
            {
                // The progress window is closed on every path, including Cancel and exceptions.
                // The warning is then shown if the flag is still set, and the saved cursor is
                // restored.
                this._pwService.CloseProgressWindow((int)DialogResult.OK);

                if (isMsgboxDisplayed)
                {
                    string warningMsg = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "MSG_SWRESET_WARNING");
                    this._msgboxService.ShowMsg(warningMsg,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                }

                Cursor.Current = cursor;
            }

            return retbool;
        }

        private bool AutoParamProcStart(
            AutoAdjust.AutoAdjustWizardModel dataModel,
            List<ushort> axisIndex,
            List<uint> axisCompID)
        {
            bool retbool = false;

            Cursor cursorDefault = null;
            try
            {
                string mainMessage = this._resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MSG_AUTO_AUTOPARAM");
                // The question defaults to Cancel, and cancelling returns false without writing
                // anything.
                var result = this._msgboxService.ShowMsg(mainMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    goto EXIT_FUNC;
                }

                cursorDefault = Cursor.Current;

                Cursor.Current = Cursors.WaitCursor;

                // This stops at the first axis whose auto-parameter write fails and returns
                // false, as the single-axis overload does.
                foreach (var item in axisCompID)
                {
                    // Writes go in the order of axisCompID. The goto passes through finally, so
                    // the cursor is restored before false is returned.
                    bool ok = dataModel.ConnectMPWriteAutoParam(item);
                    if (ok == false)
                    {
                        goto EXIT_FUNC;
                    }
                }

                retbool = true;
            }
            finally
            {
                Cursor.Current = cursorDefault;
            }

        EXIT_FUNC:

            return retbool;
        }

        /// <summary>
        /// Single-axis form of the overload above: one confirmation and one ConnectMPWriteAutoParam
        /// call, returning true only when the user confirms and the write succeeds.
        /// </summary>
        private bool AutoParamProcStart(
            AutoAdjust.AutoAdjustWizardModel dataModel,
            ushort axisIndex,
            uint axisCompID)
        {
            bool retbool = false;

            Cursor cursorDefault = null;
            try
            {
                string mainMessage = this._resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MSG_AUTO_AUTOPARAM");
                var result = this._msgboxService.ShowMsg(mainMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel)
                {
                    goto EXIT_FUNC;
                }

                cursorDefault = Cursor.Current;

                Cursor.Current = Cursors.WaitCursor;

                bool ok = dataModel.ConnectMPWriteAutoParam(axisCompID);
                if (ok == false)
                {
                    goto EXIT_FUNC;
                }

                retbool = true;
            }
            finally
            {
                Cursor.Current = cursorDefault;
            }

        EXIT_FUNC:

            return retbool;
        }

        /// <summary>MPLINKリセット必要ならtrue</summary>
        /// <param name="ServoCompId"></param>
        /// <returns></returns>
        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            bool bRetVal = false;
            EvlavanMONITOR_STATUS Monitor_status = new EvlavanMONITOR_STATUS();
            // True only for an MP device type whose CM device type is one of the three SGDV_CM
            // variants; any other device type gives false.
            if (this._componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                ComponentInfo.CMDeviceTypeNum sID = this._componentService.GetComponentCMDeviceType(ServoCompId);
                if (sID == ComponentInfo.CMDeviceTypeNum.SGDV_CM
                    ||
                    sID == ComponentInfo.CMDeviceTypeNum.SGDV_CM_485
                    ||
                    sID == ComponentInfo.CMDeviceTypeNum.SGDV_CM_422)
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }
        #endregion

        #region チューニングモードの変更
        /// <summary>
        /// チューニングモードの変更
        /// </summary>
        /// <param name="changeValue">設定する値</param>
        public void ChangeTuningMode(MultiTuningMode changeValue)
        {
            // The setter writes straight into _setting, the MultiTuningSetting every axis setting
            // holds.
            this.Mode = changeValue;

            // 高度チューニングでは指令の次数は指令のみになる
            if (this.Mode == MultiTuningMode.Pattern1)
            {
                // In Pattern1 mode, the directive is always overwritten with Directive, whatever was
                // set before.
                this.Directive = DirectiveMode.Directive;
            }
        }
        #endregion
    }
}
