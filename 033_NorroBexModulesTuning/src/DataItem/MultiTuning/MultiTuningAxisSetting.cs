/*
 * Represents one axis row in multi-axis simultaneous tuning as a Prism bindable object. The row
 * holds type and axis name, target and configured flags, whether it can be selected, tuning and
 * parameter-write status, result flags, motor type and two capability flags. The axis component
 * ID, owning setting and resource service are fixed in the constructor and cannot change
 * afterwards. IsTarget is blocked while CanSelect is false, and IsConfigured drives the localized
 * IsConfiguredText.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Service.ProductInfoService;
using NorroBex.Modules.Tuning.Models.MultiTuning;

namespace NorroBex.Modules.Tuning.DataItem.MultiTuning
{
    /// <summary>
    /// 複数同時チューニング用データアイテムクラス。
    /// </summary>
    public class MultiTuningAxisSetting : BindableBase
    {
        /// <summary>
        /// Read by IsConfiguredText on each get to fetch localized text for the configured or
        /// not-set state.
        /// </summary>
        protected readonly IResourceService _resourceService;

        #region メンバ
        private bool                _isTarget;
        private bool                _isConfigured;
        private readonly uint       _axisComponentId;
        private readonly MultiTuningSetting                             _parent;

        private string              _typeName = string.Empty;
        private string              _axisName = string.Empty;
        /// <summary>
        /// Starts true, so a new axis accepts IsTarget changes until CanSelect is set false.
        /// </summary>
        private bool                _canSelect = true;

        /// <summary>
        /// Both enums give 0 to their first member, so a new row starts at
        /// MultiTuningStatus.Initialize and MultiParamWriteStatus.None.
        /// </summary>
        private MultiTuningCommon.MultiTuningStatus     _tuningStatus;
        private MultiTuningCommon.MultiParamWriteStatus _paramWrtStatus;
        private bool                _showResult;
        private bool                _isCreatedResult;
        private MotorType           _motorType = MotorType.Non;
        private bool                _isDirectiveInput;
        private bool                _canSetTuningMode;
        #endregion

        #region プロパティ

        public string TypeName                        //種別
        {
            get { return this._typeName; }
            set { SetProperty(ref this._typeName, value); }
        }
        public string AxisName                        //軸名
        {
            get { return this._axisName; }
            set { SetProperty(ref this._axisName, value); }
        }

        /// <summary>
        /// チューニング対象プロパティ
        /// </summary>
        public bool IsTarget
        {
            get { return this._isTarget; }
            set
            {
                // Writes are dropped without notification while CanSelect is false, so an
                // unselectable axis keeps whatever target state it had. Setting CanSelect to false
                // does not clear IsTarget.
                if (!this.CanSelect)
                {
                    return;
                }
                SetProperty(ref this._isTarget, value);
            }
        }
        /// <summary>
        /// 設定済みプロパティ
        /// </summary>
        public bool IsConfigured
        {
            get { return this._isConfigured; }
            set {
                SetProperty(ref this._isConfigured, value);
                // IsConfiguredText is derived from _isConfigured, so its notification is raised by
                // hand, even when the flag did not change.
                this.OnPropertyChanged("IsConfiguredText");
            }
        }

        public string IsConfiguredText
        {
            get {
                // Picks one of two resource keys on each read, so the text follows the resource
                // service's current lookup rather than a cached string.
                if (this._isConfigured)
                {
                    return _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_SETTING_CONFIGURED_VALUE");
                }
                return _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_SETTING_NOTSET_VALUE");
            }
        }

        /// <summary>
        /// 選択可能かを表すベプロパティ
        /// </summary>
        public bool CanSelect
        {
            get { return this._canSelect; }
            set { SetProperty(ref this._canSelect, value); }
        }

        /// <summary>
        /// Read-only and taken from the constructor, so an axis row cannot be moved to another
        /// component.
        /// </summary>
        public uint AxisID { get { return this._axisComponentId; } }
        /// <summary>
        /// Returns uint.MaxValue for every instance, which is the same value ItemAxis uses for an
        /// unset component ID.
        /// </summary>
        public uint BulkSettingID { get { return uint.MaxValue; } }

        /// <summary>
        /// チューニング状態
        /// </summary>
        public MultiTuningCommon.MultiTuningStatus TuningStatus
        {
            // Holds the raw status only. The MultiTuningCommon predicates sort it into groups, and
            // this class does not.
            get { return this._tuningStatus; }
            set { SetProperty(ref this._tuningStatus, value); }
        }

        /// <summary>
        /// パラメータ書き込み状態
        /// </summary>
        public MultiTuningCommon.MultiParamWriteStatus ParamWrtStatus
        {
            get { return this._paramWrtStatus; }
            set { SetProperty(ref this._paramWrtStatus, value); }
        }

        /// <summary>
        /// リザルト表示可能か
        /// </summary>
        public bool ShowResult
        {
            get { return this._showResult; }
            set { SetProperty(ref this._showResult, value); }
        }

        /// <summary>
        /// リザルト作成されているか
        /// </summary>
        public bool IsCreatedResult
        {
            get { return this._isCreatedResult; }
            set { SetProperty(ref this._isCreatedResult, value); }
        }

        /// <summary>
        /// モータ種別
        /// </summary>
        public MotorType MotorType
        {
            get { return this._motorType; }
            set { SetProperty(ref this._motorType, value); }
        }

        /// <summary>
        /// 指令入力可能か
        /// </summary>
        public bool IsDirectiveInput
        {
            get { return this._isDirectiveInput; }
            set { SetProperty(ref this._isDirectiveInput, value); }
        }

        /// <summary>
        /// モード設定可能か
        /// </summary>
        public bool CanSetTuningMode
        {
            get { return this._canSetTuningMode; }
            set { SetProperty(ref this._canSetTuningMode, value); }
        }

        #endregion
        
        /// <summary>
        /// Only the three readonly fields are set here. Other flags start false, names start empty,
        /// statuses start at their zero members, motor type starts at MotorType.Non and CanSelect
        /// starts true.
        /// </summary>
        public MultiTuningAxisSetting(uint axisComponentId, MultiTuningSetting parent, IResourceService resourceService)
        {
            this._axisComponentId = axisComponentId;
            this._parent = parent;
            this._resourceService = resourceService;
        }
    }
}
