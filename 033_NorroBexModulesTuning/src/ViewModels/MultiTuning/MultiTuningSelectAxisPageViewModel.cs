/*
 * Drives the axis-selection page of the multi-tuning sequence, where target axes and a tuning mode
 * are chosen from the model's AxisSettings. Prepare wraps AxisSettings in a ListCollectionView for
 * binding. OnMoveTo subscribes to each setting's PropertyChanged and OnMoveFrom unsubscribes, so
 * selection changes are tracked only while the page is shown. Each IsTarget change recomputes
 * which unselected axes may still be picked, based on the mode and the number selected. Next is
 * enabled once two axes are targeted, and CanExecuteNext then validates the selection, warning and
 * refusing when a target axis has no motor or Pattern1 motors differ.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using System.ComponentModel;
using System.Windows.Data;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    public class MultiTuningSelectAxisPageViewModel : MultiTuningPageViewModel, IMultiTuningSelectAxisPageViewModel
    {
        #region Fields
        protected CollectionView _collectionView;
        protected readonly IComponentService _componentService;
        protected readonly IMessageBoxService _msgboxService;
        /// <summary>
        /// Resource base name passed to GetResourceString when looking up the warning texts shown
        /// by CanExecuteNext.
        /// </summary>
        readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        #endregion

        #region Enable
        public override bool IsEnabledNext
        {
            get
            {
                // A missing model or settings list yields false, so Next stays disabled.
                if (_observableModel != null && _observableModel.AxisSettings != null)
                {
                    int axisCount = 0;
                    foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
                    {
                        if (settings.IsTarget)
                        {
                            axisCount++;
                        }
                        // The check runs after each item and stops at the second target. For
                        // example, with targets at positions 1 and 3 it returns true while
                        // visiting item 3, and a single target falls through to false.
                        if (2 <= axisCount)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// On this page Prev and Complete are disabled, and only Next and Cancel are made visible.
        /// </summary>
        public override bool IsEnabledPrev { get { return false; } }
        public override bool IsEnabledComplete { get { return false; } }
        #endregion

        #region Visible
        public override bool IsVisibleNext { get { return true; } }
        public override bool IsVisibleCancel { get { return true; } }
        #endregion

        #region public method
        /// <summary>
        /// CollectionView
        /// </summary>
        public CollectionView SelectAxisCollectionView { get { return _collectionView; } }
        /// <summary>
        /// マルチチューニングモード
        /// </summary>
        public MultiTuningMode Mode
        {
            get
            {
                return _observableModel.Mode;
            }
            set
            {
                // A real mode change clears every IsTarget before ChangeTuningMode, so no
                // selection from the old mode carries over. Directive and IsEnabledDirective are
                // raised because both depend on the mode, while Mode itself is raised even when
                // the value is unchanged.
                if (_observableModel.Mode != value)
                {
                    foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
                    {
                        settings.IsTarget = false;  //ターゲットを未選択に戻す
                    }
                    _observableModel.ChangeTuningMode(value);
                    OnPropertyChanged("IsEnabledDirective");
                    OnPropertyChanged("Directive");
                }

                OnPropertyChanged("Mode");
            }
        }
        /// <summary>
        /// 方向性のみのON、OFF
        /// </summary>
        public DirectiveMode Directive
        {
            get
            {
                return _observableModel.Directive;
            }
            set
            {
                // No equality check is made, so the notification is raised on every assignment.
                _observableModel.Directive = value;
                OnPropertyChanged("Directive");
            }
        }
        public bool Pattern1IsEnabled
        {
            get
            {
                // True only when at least two axes report CanSetTuningMode; for example, three
                // axes with one eligible give false. Pattern2IsEnabled below applies the identical
                // rule.
                var count = 0;
                foreach (var item in _observableModel.AxisSettings)
                {
                    if (item.CanSetTuningMode)
                    {
                        count++;
                    }
                }

                if (2 > count)
                {
                    return false;
                }

                return true;
            }
        }
        public bool Pattern2IsEnabled
        {
            get
            {
                var count = 0;
                foreach (var item in _observableModel.AxisSettings)
                {
                    if (item.CanSetTuningMode)
                    {
                        count++;
                    }
                }

                if (2 > count)
                {
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// 方向性有効可否
        /// </summary>
        public bool IsEnabledDirective
        {
            get
            {
                // Directive can be edited in every mode except Pattern1.
                if (_observableModel.Mode == MultiTuningMode.Pattern1)
                {
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// 軸切り替え可否
        /// </summary>
        public bool CanSelect
        {
            get
            {
                // This is the inverse of IsEnabledNext: true until a second target is found, then
                // false. A null model or settings list gives true.
                if (_observableModel != null && _observableModel.AxisSettings != null)
                {
                    int axisCount = 0;
                    foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
                    {
                        if (settings.IsTarget)
                        {
                            axisCount++;
                        }
                        if (2 <= axisCount)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }
        #endregion
        #region Constructor
        public MultiTuningSelectAxisPageViewModel(IEventAggregator eventAggregator, IComponentService componentService, IFunctionService funcCallService, IResourceService resourceService, IUnityContainer container)
            : base(eventAggregator, componentService, funcCallService, resourceService, container)
        {
            // The stored component service is resolved from the container; the componentService
            // argument is only forwarded to the base constructor.
            _componentService = _container.Resolve<IComponentService>();
            _msgboxService = container.Resolve<IMessageBoxService>();
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void Prepare()
        {
            // The early return leaves _collectionView unchanged, so it can still be null or an
            // earlier view, and SelectAxisCollectionView returns that value.
            if (_observableModel.AxisSettings == null) return;   //軸が変化した際、破棄されていないと通ることがある

            _collectionView = new ListCollectionView(_observableModel.AxisSettings);
        }

        #endregion
        #region Override Method
        protected override void OnMoveTo(NavigationContext navigationContext)
        {
            // AxisSettings must be non-null here. A handler is added on every visit and is
            // balanced by the removal in OnMoveFrom.
            foreach (MultiTuningAxisSetting setting in _observableModel.AxisSettings)
            {
                setting.PropertyChanged += new PropertyChangedEventHandler(MultiTuningSettingPropertyChanged);
            }
        }
        protected override void OnMoveFrom(NavigationContext navigationContext)
        {
            foreach (MultiTuningAxisSetting setting in _observableModel.AxisSettings)
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added in OnMoveTo.
                setting.PropertyChanged -= new PropertyChangedEventHandler(MultiTuningSettingPropertyChanged);
            }
        }
        /// <summary>
        /// 次へボタン有効可否チェック
        /// </summary>
        public override bool CanExecuteNext()
        {
            // Checks run in a fixed order: first the model's tuning setting check, which fails
            // without a message from here; then motor presence for each target axis; then, in
            // Pattern1 only, the motor-type match.
            if (!_observableModel.CheckTuningRessSetting())
            {
                return false;
            }

            foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
            {
                if (settings.IsTarget)
                {
                    var axisInfo = _componentService.GetComponentAxisInfo(settings.AxisID);
                    var encoder = axisInfo.encoder;
                    // The first target axis that hits this case shows the warning and ends the
                    // check, so later axes are not examined.
                    if (encoder == 65535)
                    {
                        //モータがない場合
                        _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "MSG_NO_MOTOR_MULTITUNING"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }

            //同モード 同一モーターチェック
            if (Mode == MultiTuningMode.Pattern1 && !_observableModel.CheckMotorTypeMatch())
            {
                //モータタイプが異なる場合
                _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "MSG_DIFFERENT_MOTOR_MULTITUNING"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                // Reached only in Pattern1 when CheckMotorTypeMatch fails, after every target axis
                // passed the motor-presence check.
                return false;
            }

            return true;
        }
        #endregion

        #region Private Method
        private void MultiTuningSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsTarget changes matter here; changes to other properties of a setting are
            // ignored.
            if (e.PropertyName == "IsTarget")
            {
                // Raising IsEnabledNext makes the bound Next button re-read its state after each
                // selection change.
                OnPropertyChanged("IsEnabledNext");

                //選択可能をチェック
                int curCount = GetSelectedAxisCount();
                // Only unselected axes are updated; selected axes keep their current CanSelect
                // value.
                foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
                {
                    //選択していない軸について
                    if (!settings.IsTarget)
                    {
                        // In Pattern1 an unselected axis is selectable only if it can take the
                        // tuning mode and fewer than two axes are selected. For example, with
                        // curCount 2 an eligible axis gets false, and after one axis is unchecked
                        // curCount is 1 and it gets true.
                        if (Mode == MultiTuningMode.Pattern1)
                        {
                            if (!settings.CanSetTuningMode)
                            {
                                settings.CanSelect = false;
                            }
                            else if (2 <= curCount)
                            {
                                settings.CanSelect = false;
                            }
                            else
                            {
                                settings.CanSelect = true;
                            }
                        }
                        else if (Mode == MultiTuningMode.Pattern2)
                        {
                            // In Pattern2 only CanSetTuningMode decides; the selected count sets
                            // no limit.
                            if (!settings.CanSetTuningMode)
                            {
                                settings.CanSelect = false;
                            }
                            else
                            {
                                settings.CanSelect = true;
                            }
                        }
                        else if (Mode == MultiTuningMode.Pattern3)
                        {
                            // Pattern3 ignores both CanSetTuningMode and the selected count.
                            settings.CanSelect = true;
                        }
                        else
                        {
                            // Any other mode value locks every unselected axis.
                            settings.CanSelect = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 選択された軸の数を取得
        /// </summary>
        /// <returns>選択された軸の数</returns>
        private int GetSelectedAxisCount()
        {
            // Counts every target without the early exit used by IsEnabledNext, so Pattern1 can
            // compare the full count against two.
            int count = 0;
            foreach (MultiTuningAxisSetting settings in _observableModel.AxisSettings)
            {
                if (settings.IsTarget)
                {
                    count++;
                }
            }

            return count;
        }
        #endregion
    }
}
