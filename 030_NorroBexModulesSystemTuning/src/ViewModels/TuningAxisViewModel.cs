using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Controls;
using NorroBex.Modules.SystemTuning.Events;
using NorroBex.Modules.SystemTuning.Interfaces;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SystemTuning.ViewModels
{
    /// <summary>
    /// Implements IDisposable so the owner can drop the three event subscriptions, which are held
    /// with strong references, and stop the monitor loop.
    /// </summary>
    public class TuningAxisViewModel : BindableBase, ITuningAxisViewModel, IDisposable
    {
        /// <summary>
        /// ﾘｿｰｽﾌｧｲﾙ名(UIﾒｯｾｰｼﾞID登録ﾓｼﾞｭｰﾙ一覧）
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";

        #region メンバー

        /// <summary>
        /// Kept after construction because CompTuning and BackUpTuningModeSetOneParam create mode
        /// selection view models that take the container.
        /// </summary>
        private readonly IUnityContainer _container = null;
        private readonly IMessageBoxService _msgboxService = null;
        private readonly IResourceService _resourceService = null;
        private readonly IEventAggregator _eventAggregator = null;

        /// <summary>
        /// Number of entries DispStatus walks in the status array, so any array passed to it must
        /// hold at least this many.
        /// </summary>
        private const int VIB_TYPE_NUM = 3;

        /// <summary>
        /// Shared state for this axis. The page and the data model read and write its flags, and
        /// Dispose sets it to null, which is why several handlers test it first.
        /// </summary>
        private ItemSystemTuningAxis _AxisInfo = null;
        private ISystemTuningDataModel _DataModel = null;

        /// <summary>
        /// All three locks are static, so the guarded work is serialized across every axis view
        /// model in the process, not just within one instance.
        /// </summary>
        private static object syncAClearObject = new Object();  // No.51完全追従ﾎﾞﾀﾝ押下処理と、No.11～14 masterの"A"ﾊﾟﾗ解除ﾎﾞﾀﾝ押下処理の非同期排他用
        private static object syncUpDownObject = new Object();  // No.11～14 masterの"↑"/"↓"ﾎﾞﾀﾝ押下処理と、No.11～14 slaveの"↑"/"↓"ﾎﾞﾀﾝ押下処理の非同期排他用
        private static object syncObject = new Object();        // ﾁｭｰﾆﾝｸﾞ進捗中でOneParaGetFFComplete()を非同期にて呼び出さないように制御したい箇所がある場合にはsyncObjectを使用して制御する。

        /// <summary>
        /// True from StartTuning until ResetTuning, CompTuning, InitOnePara or ErrorDelete clears
        /// it. While it is true, up/down presses are written to the device and the start button
        /// publishes Reset instead of Start.
        /// </summary>
        private bool _AdjustStartFlg = false;
        private bool m_IsNotchRelease = true;

        /// <summary>
        /// Each press flag is set on entry and cleared by a dispatcher callback at ApplicationIdle,
        /// so further presses of the same group are dropped until the UI thread has drained its
        /// queued work.
        /// </summary>
        private volatile bool _FFBtn = false;           //No.11～14 masterの"↑"/"↓"ﾎﾞﾀﾝ押下処理用のﾌﾗｸﾞ
        private volatile bool _FBBtn = false;           //No.11～14 slaveの"↑"/"↓"ﾎﾞﾀﾝ押下処理用のﾌﾗｸﾞ
        /// <summary>
        /// Makes almost every handler return early. ErrorPublish sets it until the next idle, and
        /// ErrorDelete sets it when the axis is being torn down.
        /// </summary>
        private volatile bool _ErrorDelFlg = false;     //ModuleX（切替処理[SystemTuning Page]）用のﾌﾗｸﾞ

        /// <summary>
        /// Loaded in InitView. StartBtnText switches between the start caption and the restore
        /// caption as tuning starts and ends.
        /// </summary>
        private string _BtnName_AdjStart = string.Empty;
        private string _BtnName_Restore = string.Empty;
        private string _TuningNote_Individual = string.Empty;

        /// <summary>
        /// Red (on) and grey (off) radial brushes, built in InitView, for the notch and "A"
        /// indicators.
        /// </summary>
        private Brush _GradientBrush_On = null;
        private Brush _GradientBrush_Off = null;

        /// <summary>
        /// The start image is null, which collapses the image through the BtnStartImage setter, so
        /// the image shows only in the restore state.
        /// </summary>
        private ImageSource _BtnImage_AdjStart = null;
        private ImageSource _BtnImage_Restore = null;
        #endregion メンバー

        #region コマンド

        /// <summary>
        /// Each command below is created on the first read of its property and reused afterwards.
        /// </summary>
        private DelegateCommand _SetTuningModeCommand = null;
        /// <summary>
        /// 機能調整モードセット
        /// </summary>
        public ICommand SetTuningModeCommand
        {
            get
            {
                if (_SetTuningModeCommand == null)
                {
                    _SetTuningModeCommand = new DelegateCommand(ClickSetTuningModeBtn);
                }

                return _SetTuningModeCommand;
            }
        }

        private DelegateCommand _StartCommand = null;
        /// <summary>
        /// チューニング開始コマンド
        /// </summary>
        public ICommand StartCommand
        {
            get
            {
                if (_StartCommand == null)
                {
                    _StartCommand = new DelegateCommand(ClickStartBtn);
                }

                return _StartCommand;
            }
        }

        private DelegateCommand _CompCommand = null;
        /// <summary>
        /// チューニング完了コマンド
        /// </summary>
        public ICommand CompCommand
        {
            get
            {
                if (_CompCommand == null)
                {
                    _CompCommand = new DelegateCommand(ClickCompBtn);
                }

                return _CompCommand;
            }
        }

        private DelegateCommand _NotchClearCommand = null;
        /// <summary>
        /// ﾉｯﾁ解除ｺﾏﾝﾄﾞ
        /// </summary>
        public ICommand NotchClearCommand
        {
            get
            {
                if (_NotchClearCommand == null)
                {
                    _NotchClearCommand = new DelegateCommand(ClickNotchBtn);
                }

                return _NotchClearCommand;
            }
        }

        private DelegateCommand _AClearCommand = null;
        /// <summary>
        /// "A"ﾊﾟﾗ解除ｺﾏﾝﾄﾞ
        /// </summary>
        public ICommand AClearCommand
        {
            get
            {
                if (_AClearCommand == null)
                {
                    _AClearCommand = new DelegateCommand(ClickABtn);
                }

                return _AClearCommand;
            }
        }

        private DelegateCommand<string> _FFUpDownCommand = null;
        /// <summary>
        /// FF量段 ｱｯﾌﾟ・ﾀﾞｳﾝｺﾏﾝﾄﾞ
        /// </summary>
        public ICommand FFUpDownCommand
        {
            get
            {
                if (_FFUpDownCommand == null)
                {
                    _FFUpDownCommand = new DelegateCommand<string>(ClickFFUpDownBtn);
                }

                return _FFUpDownCommand;
            }
        }
        /// <summary>
        /// Handles the FF step buttons. The parameter is the step string from the view: "1"/"-1"
        /// call FirstUp/FirstDown, and "10"/"-10" call SecondUp/SecondDown. Any other string
        /// changes no value but still goes through the write and broadcast below.
        /// </summary>
        private void ClickFFUpDownBtn(string obj)
        {
            // A null or empty parameter, or an FF list with no item yet (before the first level
            // load), leaves everything unchanged.
            if (string.IsNullOrEmpty(obj))
            {
                return;
            }

            if (FFSource == null || FFSource.Count == 0)
            {
                return;
            }

            if (_FFBtn) return;

            _FFBtn = true;
            // The reset is queued rather than run here, so a second click that arrives before the
            // UI is idle still sees _FFBtn true and is ignored.
            Application.Current.Dispatcher.BeginInvoke((Action)(() => _FFBtn = false), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // Stays true when tuning has not started, so a master still broadcasts its new value
            // even though nothing was written to the device.
            bool bret_SyncroUpdateVal = true;

            // Shared with the FB handler of every axis, so step-and-write sequences never
            // interleave.
            Monitor.Enter(syncUpDownObject);
            try
            {
                // Tells the page which axis is being adjusted before its value changes.
                SelectAxisCtrl();

                switch (obj)
                {
                    case "-1":
                        FFSource[0].FirstDown();
                        break;

                    case "-10":
                        FFSource[0].SecondDown();
                        break;

                    case "1":
                        FFSource[0].FirstUp();
                        break;

                    case "10":
                        FFSource[0].SecondUp();
                        break;
                }


                // Only the level and FF/FB types write here. For any other type the step changes
                // the display only.
                if (_AdjustStartFlg)
                {
                    switch (_AxisInfo.TuningType)
                    {
                        case SystemTuningCommon.TUNING_LEVEL:
                            bret_SyncroUpdateVal = SetLevel();
                            break;

                        case SystemTuningCommon.TUNING_FF_FB:
                            bret_SyncroUpdateVal = SetDispLevel();
                            break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncUpDownObject);
            }

            // The broadcast runs outside the lock and only after a successful write, or when no
            // write was needed. SynchroFFUpDown on each checked slave copies the value, and this
            // axis skips its own id.
            if (bret_SyncroUpdateVal)
            {
                if (_AxisInfo.SynchroModeFlg && MasterCheck)
                {
                    // The buttons are disabled around Publish so the master cannot step again
                    // while the slaves are being updated.
                    UpDownBtnEnabled = false;
                    _eventAggregator.GetEvent<SynchroFFUpDownEvents>().Publish(new SynchrUpDownEventArgs() { CompornentId = CompornentId, SynchrSegmentValue = FFSource[0].SegmentValue });

                    UpDownBtnEnabled = true;
                }
            }
        }

        private DelegateCommand<string> _FBUpDownCommand = null;
        /// <summary>
        /// FB量段 ｱｯﾌﾟ・ﾀﾞｳﾝｺﾏﾝﾄﾞ
        /// </summary>
        public ICommand FBUpDownCommand
        {
            get
            {
                if (_FBUpDownCommand == null)
                {
                    _FBUpDownCommand = new DelegateCommand<string>(ClickFBUpDownBtn);
                }

                return _FBUpDownCommand;
            }
        }
        /// <summary>
        /// Follows the same flow as the FF handler but uses FBSource and the FB event. Unlike the
        /// FF handler, every tuning type other than FF/FB writes through SetLevel once tuning has
        /// started.
        /// </summary>
        private void ClickFBUpDownBtn(string obj)
        {
            if (string.IsNullOrEmpty(obj))
            {
                return;
            }

            if (FBSource == null || FBSource.Count == 0)
            {
                return;
            }

            if (_FBBtn) return;

            _FBBtn = true;
            // The queued reset at ApplicationIdle drops repeated FB clicks in the same way as
            // _FFBtn does for FF.
            Application.Current.Dispatcher.BeginInvoke((Action)(() => _FBBtn = false), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            bool bret_SyncroUpdateVal = true;

            // Uses the same static lock as the FF handler, so FF and FB steps across all axes run
            // one at a time.
            Monitor.Enter(syncUpDownObject);
            try
            {
                SelectAxisCtrl();

                switch (obj)
                {
                    case "-1":
                        FBSource[0].FirstDown();
                        break;

                    case "-10":
                        FBSource[0].SecondDown();
                        break;

                    case "1":
                        FBSource[0].FirstUp();
                        break;

                    case "10":
                        FBSource[0].SecondUp();
                        break;
                }

                // The FF/FB types write both levels with SetDispLevel, which reads FFSource[0] as
                // well as FBSource[0]. The level type writes only FBSource[0] with SetLevel.
                if (_AdjustStartFlg)
                {
                    switch (_AxisInfo.TuningType)
                    {
                        case SystemTuningCommon.TUNING_FF_FB:
                        case SystemTuningCommon.TUNING_FF_FB_PHASE:
                            bret_SyncroUpdateVal = SetDispLevel();
                            break;

                        case SystemTuningCommon.TUNING_LEVEL:
                        default:
                            bret_SyncroUpdateVal = SetLevel();
                            break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(syncUpDownObject);
            }

            // Master broadcast of the FB value. Slaves handle it in SynchroFBUpDown.
            if (bret_SyncroUpdateVal)
            {
                if (_AxisInfo.SynchroModeFlg && MasterCheck)
                {
                    UpDownBtnEnabled = false;
                    _eventAggregator.GetEvent<SynchroFBUpDownEvents>().Publish(new SynchrUpDownEventArgs() { CompornentId = CompornentId, SynchrSegmentValue = FBSource[0].SegmentValue });

                    UpDownBtnEnabled = true;
                }
            }
        }

        /// <summary>
        /// Unlike the other commands, this one is assigned from outside and raises change
        /// notification when replaced.
        /// </summary>
        private ICommand _axisDelCommand;
        /// <summary>
        /// 軸削除コマンド
        /// </summary>
        public ICommand AxisDelCommand
        {
            get
            {
                return _axisDelCommand;
            }
            set
            {
                SetProperty(ref _axisDelCommand, value);
            }
        }

        private DelegateCommand _MasterCheckCommand = null;
        /// <summary>
        /// マスターチェックボックス押下コマンド
        /// </summary>
        public ICommand MasterCheckCommand
        {
            get
            {
                if (_MasterCheckCommand == null)
                {
                    _MasterCheckCommand = new DelegateCommand(ClickMasterCheck);
                }

                return _MasterCheckCommand;
            }
        }

        private DelegateCommand _AxisCheckCommand = null;
        /// <summary>
        /// 軸チェックボックス押下コマンド
        /// </summary>
        public ICommand AxisCheckCommand
        {
            get
            {
                if (_AxisCheckCommand == null)
                {
                    _AxisCheckCommand = new DelegateCommand(ClickAxisCheck);
                }

                return _AxisCheckCommand;
            }
        }

        #endregion コマンド

        #region プロパティ

        /// <summary>
        /// Identifies this axis in every published event and data-model call. The event handlers
        /// compare against it to skip events this axis published itself.
        /// </summary>
        private uint _compornentId = 0;
        /// <summary>
        /// コンポーネントＩＤ
        /// </summary>
        public uint CompornentId
        {
            get
            {
                return _compornentId;
            }
            set
            {
                SetProperty(ref _compornentId, value);
            }
        }

        private bool _checkEnabled = true;
        /// <summary>
        /// チェックボックスの状態
        /// </summary>
        public bool CheckEnabled
        {
            get
            {
                return _checkEnabled;
            }
            set
            {
                SetProperty(ref _checkEnabled, value);
            }
        }

        private bool _ctrlEnabeld = true;
        /// <summary>
        /// 選択グループの制御有無
        /// </summary>
        public bool CtrlEnabeld
        {
            get
            {
                return _ctrlEnabeld;
            }
            set
            {
                SetProperty(ref _ctrlEnabeld, value);
            }
        }

        /// <summary>
        /// Starts false. The constructor enables it once a tuning mode is set, and it is later
        /// toggled by the mode, the check boxes and the blink state.
        /// </summary>
        private bool _upDownBtnEnabled = false;
        /// <summary>
        /// 量段up/ダウンキー 制御可否
        /// </summary>
        public bool UpDownBtnEnabled
        {
            get
            {
                return _upDownBtnEnabled;
            }
            set
            {
                SetProperty(ref _upDownBtnEnabled, value);
            }
        }

        /// <summary>
        /// Recomputed by UpdateBackgroundColor whenever either check box changes.
        /// </summary>
        private Brush _ctrlBackground = Brushes.GhostWhite;
        /// <summary>
        /// コントロール背景色
        /// </summary>
        public Brush CtrlBackground
        {
            get
            {
                return _ctrlBackground;
            }
            set
            {
                SetProperty(ref _ctrlBackground, value);
            }
        }

        private double _ctrlOpacity = 1.0;
        /// <summary>
        /// コントロール不透明度
        /// </summary>
        public double CtrlOpacity
        {
            get
            {
                return _ctrlOpacity;
            }
            set
            {
                SetProperty(ref _ctrlOpacity, value);
            }
        }

        private string _servoNm = string.Empty;
        /// <summary>
        /// サーボＩＤ名
        /// </summary>
        public string ServoNm
        {
            get
            {
                return _servoNm;
            }
            set
            {
                SetProperty(ref _servoNm, value);
            }
        }

        private string _axisNm = string.Empty;
        /// <summary>
        /// 軸名
        /// </summary>
        public string AxisNm
        {
            get
            {
                return _axisNm;
            }
            set
            {
                SetProperty(ref _axisNm, value);
            }
        }

        private bool _masterCheck = false;
        /// <summary>
        /// マスターチェックボックスの状態
        /// </summary>
        public bool MasterCheck
        {
            get
            {
                return _masterCheck;
            }
            set
            {
                // Captured before SetProperty so that an unchanged value can return early and
                // leave the dependent enable flags alone.
                bool bbefore = _masterCheck;
                SetProperty(ref _masterCheck, value);
                if (bbefore == value) return;

                UpdateBackgroundColor();

                // Checking master also checks the axis, which runs the AxisCheck setter, and locks
                // the axis box. A master therefore always stays part of the synchronized group.
                if (value)
                {
                    MasterCheckBackground = new SolidColorBrush(Color.FromArgb(0xFF, 0xFD, 0xB5, 0x0C));   //Gold;

                    AxisCheck = true;

                    AxisCheckEnabled = false;
                    SetTuningModeEnabled = true;

                    // Step, re-adjust and complete stay off until the axis has both begun
                    // one-parameter tuning and has a tuning mode set.
                    if (_AxisInfo != null && _AxisInfo.OneParaBeginFlg && _AxisInfo.TuningModeSetFlg)
                    {
                        UpDownBtnEnabled = true;

                        ReAdjEnabled = true;
                        CompEnabled = true;
                    }
                }
                else
                {
                    // Unchecking master only unlocks the axis box; AxisCheck keeps its current
                    // value.
                    MasterCheckBackground = new SolidColorBrush(Color.FromArgb(0xFF, 0xED, 0xED, 0xED));

                    AxisCheckEnabled = true;

                    SetTuningModeEnabled = false;
                    UpDownBtnEnabled = false;
                    ReAdjEnabled = false;
                    CompEnabled = false;
                }

            }
        }

        private bool _masterCheckEnabled = true;
        /// <summary>
        /// マスターチェックボックス可視状態判定用のフラグ
        /// </summary>
        public bool MasterCheckEnabled
        {
            get
            {
                return _masterCheckEnabled;
            }
            set
            {
                SetProperty(ref _masterCheckEnabled, value);
                // Uses Hidden rather than Collapsed, so the checkbox keeps its layout space.
                if (_masterCheckEnabled)
                {
                    MasterCheckVisible = Visibility.Visible;
                }
                else
                {
                    MasterCheckVisible = Visibility.Hidden;
                }
            }
        }

        private Visibility _masterCheckVisible;
        /// <summary>
        /// マスターチェックボックス可視状態
        /// </summary>
        public Visibility MasterCheckVisible
        {
            get
            {
                return _masterCheckVisible;
            }
            set { SetProperty(ref _masterCheckVisible, value); }
        }

        private Brush _masterCheckBackground = new SolidColorBrush(Color.FromArgb(0xFF, 0xED, 0xED, 0xED));

        /// <summary>
        /// マスターチェックボックス背景色
        /// </summary>
        public Brush MasterCheckBackground
        {
            get
            {
                return _masterCheckBackground;
            }
            set
            {
                SetProperty(ref _masterCheckBackground, value);
            }
        }

        /// <summary>
        /// Master takes precedence over the axis check: a master gives moccasin, a checked axis
        /// gives ghost white, and an unchecked axis gives silver.
        /// </summary>
        private void UpdateBackgroundColor()
        {
            //コントロール背景色
            if (MasterCheck)
            {
                CtrlBackground = Brushes.Moccasin;
            }
            else if (AxisCheck)
            {
                CtrlBackground = Brushes.GhostWhite;
            }
            else
            {
                CtrlBackground = Brushes.Silver;
            }
        }

        private bool _axisCheck = false;
        /// <summary>
        /// 軸チェックボックスの状態
        /// </summary>
        public bool AxisCheck
        {
            get
            {
                return _axisCheck;
            }
            set
            {
                // There is no equality short-cut here, so every assignment reruns the enable
                // logic. The setter reads _AxisInfo, so it needs the axis info to be set.
                SetProperty(ref _axisCheck, value);

                UpdateBackgroundColor();

                if (value)
                {
                    CtrlOpacity = 1.0;

                    // A checked axis gets working controls unless it is a synchronized slave,
                    // which only follows the master's broadcasts. The test reads
                    // _AxisInfo.MasterFlg, which ClickMasterCheck updates separately from
                    // MasterCheck.
                    if (!_AxisInfo.SynchroModeFlg ||
                        (_AxisInfo.SynchroModeFlg && _AxisInfo.MasterFlg))
                    {
                        SetTuningModeEnabled = true;

                        UpDownBtnEnabled = true;

                        ReAdjEnabled = true;
                        CompEnabled = true;
                    }
                    else
                    {
                        SetTuningModeEnabled = false;

                        UpDownBtnEnabled = false;

                        ReAdjEnabled = false;
                        CompEnabled = false;
                    }
                }
                else
                {
                    // Unchecked axes are dimmed to 40% opacity and all their tuning controls are
                    // disabled.
                    CtrlOpacity = 0.4;

                    SetTuningModeEnabled = false;
                    UpDownBtnEnabled = false;
                    ReAdjEnabled = false;
                    CompEnabled = false;

                    // A synchronized slave leaving the group is returned to its own
                    // communication-mode settings. If that fails, the setter returns before
                    // storing the new check state in _AxisInfo.
                    if (_AxisInfo.SynchroModeFlg)
                    {
                        if (!BackUpTuningModeSetOneParam())
                        {
                            return;
                        }
                    }
                }

                // Stored on the shared axis info so that InitMode can restore the check after a
                // mode change.
                _AxisInfo.AxisCtrlEnabeld = value;

            }
        }

        private bool _axisCheckEnabled = true;
        /// <summary>
        /// 軸チェックボックス制御	   
        /// </summary>
        public bool AxisCheckEnabled
        {
            get
            {
                return _axisCheckEnabled;
            }
            set
            {
                SetProperty(ref _axisCheckEnabled, value);
            }
        }

        private Brush _axisBackground = Brushes.Transparent;
        /// <summary>
        /// 軸背景色
        /// </summary>
        public Brush AxisBackground
        {
            get
            {
                return _axisBackground;
            }
            set
            {
                SetProperty(ref _axisBackground, value);
            }
        }

        private string _startBtnText = string.Empty;
        /// <summary>
        /// 開始・貼直ﾎﾞﾀﾝ表示文言
        /// </summary>
        public string StartBtnText
        {
            get
            {
                return _startBtnText;
            }
            set { SetProperty(ref _startBtnText, value); }
        }

        private string _paraAName = string.Empty;
        /// <summary>
        /// ﾊﾟﾗﾒｰﾀA名称
        /// </summary>
        public string ParaAName
        {
            get { return _paraAName; }
            set { SetProperty(ref _paraAName, value); }
        }

        private string _paraARange = string.Empty;
        /// <summary>
        /// ﾊﾟﾗﾒｰﾀA範囲
        /// </summary>
        public string ParaARange
        {
            get { return _paraARange; }
            set { SetProperty(ref _paraARange, value); }
        }

        private string _paraBName = string.Empty;
        /// <summary>
        /// ﾊﾟﾗﾒｰﾀB名称
        /// </summary>
        public string ParaBName
        {
            get { return _paraBName; }
            set { SetProperty(ref _paraBName, value); }
        }

        private string _paraBRange = string.Empty;
        /// <summary>
        /// ﾊﾟﾗﾒｰﾀB範囲
        /// </summary>
        public string ParaBRange
        {
            get { return _paraBRange; }
            set { SetProperty(ref _paraBRange, value); }
        }

        private Brush _notchFill = Brushes.Transparent;
        /// <summary>
        /// ﾉｯﾁ状態
        /// </summary>
        public Brush NotchFill
        {
            get
            {
                return _notchFill;
            }
            set
            {
                SetProperty(ref _notchFill, value);
            }
        }

        private bool _notchEnabeld = false;
        /// <summary>
        /// ﾉｯﾁ押下
        /// </summary>
        public bool NotchEnabeld
        {
            get
            {
                return _notchEnabeld;
            }
            set
            {
                SetProperty(ref _notchEnabeld, value);
            }
        }

        private Brush _aVibFill = Brushes.Transparent;
        /// <summary>
        /// "A"ﾊﾟﾗ状態
        /// </summary>
        public Brush AVibFill
        {
            get
            {
                return _aVibFill;
            }
            set
            {
                SetProperty(ref _aVibFill, value);
            }
        }

        private bool _aVibEnabeld = false;
        /// <summary>
        /// "A"ﾊﾟﾗ押下
        /// </summary>
        public bool AVibEnabeld
        {
            get
            {
                return _aVibEnabeld;
            }
            set
            {
                SetProperty(ref _aVibEnabeld, value);
            }
        }

        private ImageSource _btnStartImage = null;
        /// <summary>
        /// 開始貼直ﾎﾞﾀﾝ画像表示
        /// </summary>
        public ImageSource BtnStartImage
        {
            get
            {
                return _btnStartImage;
            }
            set
            {
                SetProperty(ref _btnStartImage, value);
                // A null image collapses the image element, so the start state shows text only.
                if (value == null)
                {
                    StartBtnVisibility = Visibility.Collapsed;
                }
                else
                {
                    StartBtnVisibility = Visibility.Visible;
                }
            }
        }

        private Visibility _startBtnVisibility = Visibility.Collapsed;
        /// <summary>
        /// 開始貼直ﾎﾞﾀﾝ画像表示
        /// </summary>
        public Visibility StartBtnVisibility
        {
            get
            {
                return _startBtnVisibility;
            }
            set
            {
                SetProperty(ref _startBtnVisibility, value);
            }
        }

        private bool _reAdjEnabled = false;
        /// <summary>
        /// 再調整ﾎﾞﾀﾝ制御
        /// </summary>
        public bool ReAdjEnabled
        {
            get
            {
                return _reAdjEnabled;
            }
            set
            {
                SetProperty(ref _reAdjEnabled, value);
            }
        }

        private bool _compEnabled = false;
        /// <summary>
        /// 完了ﾎﾞﾀﾝ制御
        /// </summary>
        public bool CompEnabled
        {
            get
            {
                return _compEnabled;
            }
            set
            {
                SetProperty(ref _compEnabled, value);
            }
        }

        private bool _setTuningModeEnabled = true;

        /// <summary>
        /// 機能調整手法設定ﾎﾞﾀﾝ制御
        /// </summary>
        public bool SetTuningModeEnabled
        {
            get
            {
                return _setTuningModeEnabled;
            }

            set { SetProperty(ref _setTuningModeEnabled, value); }
        }

        private Visibility _fFVisibility;
        /// <summary>
        /// FFﾊﾟﾗ可視状態
        /// </summary>
        public Visibility FFVisibility
        {
            get
            {
                return _fFVisibility;
            }
            set
            {
                SetProperty(ref _fFVisibility, value);
            }
        }

        private Visibility _synchroVisibility = Visibility.Hidden;
        /// <summary>
        /// 同期モード用フラグ
        /// </summary>
        public Visibility SynchroVisibility
        {
            get
            {
                return _synchroVisibility;
            }

            set { SetProperty(ref _synchroVisibility, value); }
        }

        private Thickness _syncroBorderThickness = new Thickness(0);
        /// <summary>
        /// 同期モード用枠線太さ
        /// </summary>
        public Thickness SyncroBorderThickness
        {
            get
            {
                return _syncroBorderThickness;
            }

            set { SetProperty(ref _syncroBorderThickness, value); }
        }

        /// <summary>
        /// FFSource and FBSource each hold at most one item in this class. Most code reads index 0
        /// only after checking Count, but SetLevel and SetDispLevel need the items to exist
        /// already.
        /// </summary>
        private ObservableCollection<ItemSegmentDispSource> _FFSource = new ObservableCollection<ItemSegmentDispSource>();
        public ObservableCollection<ItemSegmentDispSource> FFSource
        {
            get
            {
                return _FFSource;
            }

            set
            {
                SetProperty(ref _FFSource, value);
            }
        }

        private ObservableCollection<ItemSegmentDispSource> _FBSource = new ObservableCollection<ItemSegmentDispSource>();
        public ObservableCollection<ItemSegmentDispSource> FBSource
        {
            get
            {
                return _FBSource;
            }

            set
            {
                SetProperty(ref _FBSource, value);
            }
        }

        /// <summary>
        /// BackUpTuningModeSetOneParam compares this text with _TuningNote_Individual to tell
        /// whether this axis is following a master.
        /// </summary>
        private string _tuningModeNote = string.Empty;
        /// <summary>
        /// 機能調整手法
        /// </summary>
        public string TuningModeNote
        {
            get
            {
                return _tuningModeNote;
            }

            set { SetProperty(ref _tuningModeNote, value); }
        }

        private string _note = string.Empty;
        /// <summary>
        /// 備考
        /// </summary>
        public string Note
        {
            get
            {
                return _note;
            }

            set { SetProperty(ref _note, value); }
        }

        private Visibility _headerVisibility;
        /// <summary>
        /// ﾍｯﾀﾞ枠表示
        /// </summary>
        public Visibility HeaderVisibility
        {
            get
            {
                return _headerVisibility;
            }

            set { SetProperty(ref _headerVisibility, value); }
        }

        /// <summary>
        /// Disabled while tuning runs, and re-enabled on reset, completion and teardown.
        /// </summary>
        private bool _axisDelEnabled = true;
        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞ開始時の軸削除ﾎﾞﾀﾝ制御
        /// </summary>
        public bool AxisDelEnabled
        {
            get
            {
                return _axisDelEnabled;
            }

            set { SetProperty(ref _axisDelEnabled, value); }
        }

        private Visibility _tuningModeNoteVisibility = Visibility.Visible;
        /// <summary>
        /// 機能調整手法表示
        /// </summary>
        public Visibility TuningModeNoteVisibility
        {
            get { return Visibility.Visible; }
            set
            {
                SetProperty(ref _tuningModeNoteVisibility, value);
            }
        }

        private Visibility _noteVisibility = Visibility.Visible;
        /// <summary>
        /// 画面に備考ｴﾘｱを表示する/しないのﾌﾗｸﾞ
        /// </summary>
        public Visibility NoteVisibility
        {
            get { return _noteVisibility; }

            set { SetProperty(ref _noteVisibility, value); }
        }

        private Visibility _tuningCtrlVisibility = Visibility.Hidden;
        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞ制御表示
        /// </summary>
        public Visibility TuningCtrlVisibility
        {
            get { return Visibility.Visible; }
            set
            {
                SetProperty(ref _tuningCtrlVisibility, value);
            }
        }

        #endregion プロパティ

        /// <summary>
        /// Dependencies come from the container. axisInfo must not be null, because its id is read
        /// at once and the check box setters dereference it during InitView.
        /// </summary>
        public TuningAxisViewModel(IUnityContainer container, ItemSystemTuningAxis axisInfo, ISystemTuningDataModel dataModel)
        {
            _container = container;
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();

            _DataModel = dataModel;
            _AxisInfo = axisInfo;
            CompornentId = axisInfo.CompornentId;

            // FFUpDown を同期する
            _eventAggregator.GetEvent<SynchroFFUpDownEvents>().Subscribe(SynchroFFUpDown, true);

            // FBUpDown を同期する
            _eventAggregator.GetEvent<SynchroFBUpDownEvents>().Subscribe(SynchroFBUpDown, true);

            // All three subscriptions pass true, so Prism keeps strong references to this object
            // until ErrorDelete or Dispose unsubscribes.
            _eventAggregator.GetEvent<ChangeTuningModeEvents>().Subscribe(ChangeTuningMode, true);

            // The page drives this axis through these commands on the shared axis info.
            // ErrorDelete clears all of them again, and Dispose clears the start and reset
            // commands.
            _AxisInfo.StartTuningCommand = new DelegateCommand(StartTuning);
            _AxisInfo.ResetTuningCommand = new DelegateCommand<bool?>(ResetTuning);
            _AxisInfo.CompTuningCommand = new DelegateCommand(CompTuning);
            _AxisInfo.ChangeUDBtnCommand = new DelegateCommand<bool?>(ChangeUDBtn);
            _AxisInfo.ChangeModeCommand = new DelegateCommand(ChangeMode);
            _AxisInfo.ErrorDeleteCommand = new DelegateCommand(ErrorDelete);

            // InitView ends in InitMode, which sets both check boxes before any tuning values are
            // loaded.
            InitView();

            // An axis that already has a tuning mode loads its parameters and levels immediately
            // and gets working step buttons.
            if (_AxisInfo.TuningModeSetFlg)
            {
                InitOnePara();

                TuningModeNote = _AxisInfo.TuningModeNote;
                UpDownBtnEnabled = true;
            }
        }

        /// <summary>
        /// 通信モード/同期モードを切り替える
        /// </summary>
        private void ChangeMode()
        {
            if (_ErrorDelFlg) return;

            if (_AxisInfo == null) return;

            // Reapplies the check-box layout for the current SynchroModeFlg. When the axis has
            // left synchronized mode, an axis that was following a master is then returned to its
            // own settings.
            InitMode();
            if (!_AxisInfo.SynchroModeFlg)
            {
                BackUpTuningModeSetOneParam();
            }
        }

        /// <summary>
        /// FF量段を同期する
        /// </summary>
        /// <param name="arg">押下された軸のｺﾝﾎﾟｰﾈﾝﾄIDとFF量段値</param>
        private void SynchroFFUpDown(SynchrUpDownEventArgs arg)
        {
            if (_ErrorDelFlg) return;

            // 同期モードでもない場合も、masterの場合も
            if (_AxisInfo == null ||
                (!_AxisInfo.SynchroModeFlg ||
                 (_AxisInfo.SynchroModeFlg && (MasterCheck || !AxisCheck))))
            {
                return;
            }

            if (arg.CompornentId == CompornentId)
            {
                return;
            }

            if (FFSource == null || FFSource.Count == 0)
            {
                return;
            }

            // The copied value reaches the device only once tuning has started. SetDispLevel then
            // sends this FF value together with the current FB value.
            FFSource[0].SegmentValue = arg.SynchrSegmentValue;

            if (_AdjustStartFlg)
            {
                SetDispLevel();
            }
        }

        /// <summary>
        /// FB量段を同期する
        /// </summary>
        /// <param name="arg">押下された軸のｺﾝﾎﾟｰﾈﾝﾄIDとFB量段値</param>
        private void SynchroFBUpDown(SynchrUpDownEventArgs arg)
        {
            if (_ErrorDelFlg) return;

            // 同期モードでもない場合も、slaveの場合も
            if (_AxisInfo == null ||
                (!_AxisInfo.SynchroModeFlg ||
                 (_AxisInfo.SynchroModeFlg && !AxisCheck)))
            {
                return;
            }

            if (arg.CompornentId == CompornentId)
            {
                return;
            }

            if (FBSource == null || FBSource.Count == 0)
            {
                return;
            }

            // The copied FB value is sent together with the current FF value once tuning has
            // started.
            FBSource[0].SegmentValue = arg.SynchrSegmentValue;

            if (_AdjustStartFlg)
            {
                SetDispLevel();
            }
        }

        /// <summary>
        /// 機能調整手法の名称を切り替える
        /// </summary>
        /// <param name="arg">（１）通信モード_単軸 or （２）通信モード_フルクローズ or （３）同期モード_マスタ or ( (４) 同期モード_オートチューニング or  (５) 同期モード_マスタなしスレーブ) の軸か否かの判定引数</param>
        private void ChangeTuningMode(ChangeTuningModeEventArgs arg)
        {
            if (_ErrorDelFlg) return;

            if (_AxisInfo == null) return;

            // A non-synchronized event concerns one axis only, and every other axis ignores it.
            if (!arg.IsSynchroMode &&
                arg.CompornentId != CompornentId)
            {
                return;
            }

            // This test runs before the AxisCheck test, so even an unchecked axis drops back to
            // its own settings here.
            if (arg.IsSynchroMode &&
                !arg.IsMaster &&
                (arg.SyncroFFSource == null && arg.SyncroFBSource == null))
            {
                // 初期配置（通信モード　単軸）に戻るようにする
                BackUpTuningModeSetOneParam();
                return;
            }

            if (arg.IsSynchroMode && !AxisCheck)
            {
                return;
            }

            // A standalone or master axis shows its own tuning mode text. A checked slave shows
            // the MASTER_AXIS_ACCORDING resource text, which BackUpTuningModeSetOneParam later
            // uses to recognize it.
            if (!arg.IsSynchroMode ||
                (arg.IsSynchroMode && MasterCheck))
            {
                TuningModeNote = _AxisInfo.TuningModeNote;
            }
            else if (arg.IsSynchroMode &&
                     !MasterCheck &&
                     AxisCheck)
            {
                TuningModeNote = _TuningNote_Individual;
            }

            // The step buttons belong to a standalone axis or to the master; slaves follow
            // broadcasts instead.
            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg && MasterCheck))
            {
                UpDownBtnEnabled = true;
            }
            else
            {
                UpDownBtnEnabled = false;
            }

            // Reloads parameters from the device unless this is a synchronized master receiving a
            // non-master event; in synchronized mode the test reduces to arg.IsMaster or
            // !MasterCheck. A failed reload returns before a slave copies the master's values.
            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg &&
                 (arg.IsMaster || (!MasterCheck && !arg.IsMaster))))
            {
                if (!InitOnePara())
                {
                    return;
                }
            }

            // A checked slave replaces its items with copies of the master's sources and records
            // their values as backups, which ResetTuning later restores.
            if (arg.IsSynchroMode && !MasterCheck && AxisCheck)
            {
                var FFs = new ObservableCollection<ItemSegmentDispSource>();
                var FBs = new ObservableCollection<ItemSegmentDispSource>();
                ItemSegmentDispSource obj = null;

                if (arg.SyncroFFSource != null)
                {
                    obj = new ItemSegmentDispSource(arg.SyncroFFSource);
                    _AxisInfo.BackupFFSegmentValue = obj.SegmentValue;

                    FFs.Add(obj);

                    // Assigning null first raises two change notifications, so bindings drop the
                    // old collection before the new one arrives.
                    FFSource = null;
                    FFSource = FFs;
                }

                if (arg.SyncroFBSource != null)
                {
                    obj = new ItemSegmentDispSource(arg.SyncroFBSource);
                    _AxisInfo.BackupFBSegmentValue = obj.SegmentValue;

                    FBs.Add(obj);

                    FBSource = null;
                    FBSource = FBs;
                }
            }
        }

        /// <summary>
        /// チューニング開始
        /// </summary>
        private void StartTuning()
        {
            if (_ErrorDelFlg) return;

            if (_AxisInfo == null) return;

            bool bret = false;
            // Set before the device call, so up/down presses made during and after the start write
            // through.
            _AdjustStartFlg = true;

            // StartTuningModeSetting must succeed before any level is written. If it fails, bret
            // stays false and the error path runs.
            bret = _DataModel.StartTuningModeSetting(_AxisInfo);
            if (bret)
            {
                _AxisInfo.BackBtnEnabledFlg = false;

                switch (_AxisInfo.TuningType)
                {
                    case SystemTuningCommon.TUNING_FF_FB:
                    case SystemTuningCommon.TUNING_FF_FB_PHASE:
                        // For FF/FB types the monitor loop is started first and keeps running
                        // while SetDispLevel sends both current levels. The level type and unknown
                        // types only send the FB/CN value.
                        CreateOneParaMonitor();
                        bret = SetDispLevel();
                        break;

                    case SystemTuningCommon.TUNING_LEVEL:
                    default:
                        bret = SetLevel();
                        break;
                }
            }

            if (!bret)
            {
                // ErrorPublish() を呼出す前に_AxisInfo.StartTuningFlg = trueしておく
                _AxisInfo.StartTuningFlg = true;

                ErrorPublish();
                return;
            }

            // On success the axis is locked into tuning: mode setting, the axis check and deletion
            // are disabled, and the start button becomes the restore button, so its next click
            // publishes Reset.
            _AxisInfo.StartTuningFlg = true;

            SetTuningModeEnabled = false;

            AxisCheckEnabled = false;
            AxisDelEnabled = false;
            StartBtnText = _BtnName_Restore;
            BtnStartImage = _BtnImage_Restore;

            // The FF item is marked as displayed only for the FF/FB type; for the phase type it
            // stays hidden.
            if (FFSource.Count > 0 && _AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
            {
                FFSource[0].OnDisp = true;
            }

            if (FBSource.Count > 0)
            {
                FBSource[0].OnDisp = true;
            }
        }

        /// <summary>
        /// チューニングやり直し
        /// </summary>
        private void ResetTuning(bool? bRestart = false)
        {
            if (_ErrorDelFlg) return;

            if (_AxisInfo == null) return;

            // The backups are read before the device reset because SetInitLevelValue below reloads
            // the levels and overwrites both backup values with the values read from the device.
            uint rBackupFFSegmentValue = _AxisInfo.BackupFFSegmentValue;
            uint rBackupFBSegmentValue = _AxisInfo.BackupFBSegmentValue;

            // ﾊﾟﾗﾒｰﾀ初期化処理
            if (!_DataModel.ReSetOneParaMode(_AxisInfo))
            {
                ErrorPublish();
                return;
            }

            // Stops the monitor loop and the blinking before the level display is rebuilt.
            DeleteOneParaMonitor(CompornentId);

            _AdjustStartFlg = false;

            SetInitLevelValue();

            // master/slave の同期モードで、slaveを戻すために必要
            if (_AxisInfo.SynchroModeFlg && !MasterCheck && AxisCheck)
            {
                // Example: a slave whose master had FB at 120 gets 120 back, even though
                // SetInitLevelValue has just loaded the slave's own device value.
                if (FFSource.Count > 0 && _AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
                {
                    FFSource[0].SegmentValue = rBackupFFSegmentValue;
                }

                if (FBSource.Count > 0)
                {
                    FBSource[0].SegmentValue = rBackupFBSegmentValue;
                }
            }

            // Returns the axis to the idle state: not executing, back button enabled, and the
            // start caption and image restored.
            _AxisInfo.TuneExecFlg = false;
            _AxisInfo.BackBtnEnabledFlg = true;

            StartBtnText = _BtnName_AdjStart;
            BtnStartImage = _BtnImage_AdjStart;
            AxisDelEnabled = true;

            if (FFSource.Count > 0 && _AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
            {
                FFSource[0].OnDisp = false;
            }

            if (FBSource.Count > 0)
            {
                FBSource[0].OnDisp = false;
            }

            _AxisInfo.StartTuningFlg = false;

            // SynchroModeFlgがfalseな軸は無条件で有効にし、SynchroModeFlg=true(同期モード)はmasterの時だけ有効にする
            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg && _AxisInfo.MasterFlg))
            {
                AxisCheckEnabled = true;
                SetTuningModeEnabled = true;
            }
        }

        /// <summary>
        /// チューニング完了
        /// </summary>
        private void CompTuning()
        {
            if (_ErrorDelFlg) return;

            if (_AxisInfo == null) return;

            // Completion applies only while tuning is running; otherwise nothing happens.
            if (!_AxisInfo.StartTuningFlg)
            {
                return;
            }

            // The monitor stop is requested before the save call.
            DeleteOneParaMonitor(CompornentId);

            if (!_DataModel.OneParaSaveAndComplete(CompornentId))
            {
                ErrorPublish();
                return;
            }

            _AdjustStartFlg = false;
            _AxisInfo.TuneExecFlg = false;
            _AxisInfo.StartTuningFlg = false;

            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg && _AxisInfo.MasterFlg))
            {
                AxisCheckEnabled = true;
                SetTuningModeEnabled = true;
            }

            _AxisInfo.BackBtnEnabledFlg = true;

            StartBtnText = _BtnName_AdjStart;
            BtnStartImage = _BtnImage_AdjStart;
            AxisDelEnabled = true;

            // The notch and "A" indicators are reset to grey and disabled.
            NotchFill = _GradientBrush_Off;
            NotchEnabeld = false;

            AVibFill = _GradientBrush_Off;
            AVibEnabeld = false;

            if (FFSource.Count > 0 && _AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
            {
                FFSource[0].OnDisp = false;
            }

            if (FBSource.Count > 0)
            {
                FBSource[0].OnDisp = false;
            }

            // The mode selection view model is built for this axis and only its ErrorFlg is read
            // here. A set flag goes through the error path.
            ucModeSelectionWindowViewModel mswindow = new ucModeSelectionWindowViewModel(_container, _DataModel, _AxisInfo, true);

            if (mswindow.ErrorFlg)
            {
                ErrorPublish();
            }
        }

        /// <summary>
        /// 調整ﾎﾞﾀﾝ変更
        /// </summary>
        private void ChangeUDBtn(bool? obj)
        {
            if (_ErrorDelFlg)
            {
                return;
            }

            // A null argument leaves the buttons unchanged.
            if (obj == null) return;

            bool bval = (bool)obj;
            UpDownBtnEnabled = bval;
        }

        /// <summary>
        /// 機能調整手法設定
        /// </summary>
        private void ClickSetTuningModeBtn()
        {
            // Passes this axis id to the page's command. Nothing happens if the page has not set
            // that command.
            if (_AxisInfo != null && _AxisInfo.ClickSetTuningModeCommand != null)
            {
                _AxisInfo.ClickSetTuningModeCommand.Execute(CompornentId);
            }
        }

        /// <summary>
        /// 開始・再調整ボタン
        /// </summary>
        private void ClickStartBtn()
        {
            // Publishes Start before tuning begins and Reset afterwards, matching the caption and
            // image that StartTuning switches.
            if (!_AdjustStartFlg)
            {
                _eventAggregator.GetEvent<TuningBtnEvents>().Publish(new TuningBtnEventArgs() { CompornentId = CompornentId, BtnKind = (uint)BtnId.Start });
            }
            else
            {
                _eventAggregator.GetEvent<TuningBtnEvents>().Publish(new TuningBtnEventArgs() { CompornentId = CompornentId, BtnKind = (uint)BtnId.Reset });
            }
        }

        /// <summary>
        /// 完了ボタン
        /// </summary>
        private void ClickCompBtn()
        {
            _eventAggregator.GetEvent<TuningBtnEvents>().Publish(new TuningBtnEventArgs() { CompornentId = CompornentId, BtnKind = (uint)BtnId.Completion });
        }

        /// <summary>
        /// マスターチェックボックス（同期調整のマスター軸を画面へ通知）
        /// </summary>
        private void ClickMasterCheck()
        {
            if (_AxisInfo == null) return;

            // MasterFlg takes the checkbox state that the binding has already set, and the page is
            // then told which axis was picked.
            _AxisInfo.MasterFlg = MasterCheck;
            if (_AxisInfo.MasterAxisSelectedCommand != null)
            {
                _AxisInfo.MasterAxisSelectedCommand.Execute(new AxisSelectedEventArgs() { CompornentId = CompornentId, IsCheck = MasterCheck });
            }
        }

        /// <summary>
        /// 軸チェックボックス（同期調整の対象軸を画面へ通知）
        /// </summary>
        private void ClickAxisCheck()
        {
            if (_AxisInfo == null) return;

            if (_AxisInfo.AxisSelectedCommand != null)
            {
                _AxisInfo.AxisSelectedCommand.Execute(new AxisSelectedEventArgs() { CompornentId = CompornentId, IsCheck = AxisCheck });
            }
        }

        /// <summary>
        /// ﾉｯﾁ解除
        /// </summary>
        private void ClickNotchBtn()
        {
            // Unlike the "A" handler, this call takes no lock. A failure is reported through
            // ErrorPublish.
            SelectAxisCtrl();

            if (!_DataModel.OneParaNotchCancel(CompornentId))
            {
                ErrorPublish();
            }
        }

        /// <summary>
        /// "A"ﾊﾟﾗ解除
        /// </summary>
        private void ClickABtn()
        {
            // Uses the static lock shared with the other holders of syncAClearObject. The early
            // return inside try still releases it through finally.
            Monitor.Enter(syncAClearObject);
            try
            {
                SelectAxisCtrl();

                if (!_DataModel.OneParaDmp1PrmOFFCancel(_AxisInfo))
                {
                    ErrorPublish();
                    return;
                }
            }
            finally
            {
                Monitor.Exit(syncAClearObject);
            }
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void InitView()
        {
            // Captions and the follow-master note text are loaded once and reused by the start,
            // reset, completion and mode handlers.
            _BtnName_AdjStart = _resourceService.GetResourceString(_resxName, "BTN_ADJSTART");
            _BtnName_Restore = _resourceService.GetResourceString(_resxName, "BTN_RESTORE");
            _BtnImage_AdjStart = null;
            _BtnImage_Restore = SystemTuningCommon.GetImageSource("RESTORE.png");
            _TuningNote_Individual = _resourceService.GetResourceString(_resxName, "MASTER_AXIS_ACCORDING");

            //軸情報
            ServoNm = _AxisInfo.ServoNm;
            AxisNm = _AxisInfo.AxisNm + " : " + ServoNm;
            StartBtnText = _BtnName_AdjStart;
            BtnStartImage = _BtnImage_AdjStart;

            // Gradient
            var oRadialGradientBrush_On = new RadialGradientBrush();
            var oGradientStop_On = new GradientStop();

            oGradientStop_On.Color = Color.FromArgb(0xFF, 0xF1, 0x56, 0x4F);   //上側赤色
            oGradientStop_On.Offset = 0.2;
            oRadialGradientBrush_On.GradientStops.Add(oGradientStop_On);
            oGradientStop_On = new GradientStop();

            oGradientStop_On.Color = Color.FromArgb(0xFF, 0xF1, 0x07, 0x31);    //下側赤色
            oGradientStop_On.Offset = 0.8;
            oRadialGradientBrush_On.GradientStops.Add(oGradientStop_On);
            _GradientBrush_On = oRadialGradientBrush_On;

            var oRadialGradientBrush_Off = new RadialGradientBrush();
            var oGradientStop_Off = new GradientStop();

            oGradientStop_Off.Color = Color.FromArgb(255, 166, 155, 155);   //上側灰色
            oGradientStop_Off.Offset = 0.2;
            oRadialGradientBrush_Off.GradientStops.Add(oGradientStop_Off);
            oGradientStop_Off = new GradientStop();

            oGradientStop_Off.Color = Colors.Gray;  //下側灰色
            oGradientStop_Off.Offset = 0.8;
            oRadialGradientBrush_Off.GradientStops.Add(oGradientStop_Off);
            _GradientBrush_Off = oRadialGradientBrush_Off;

            InitMode();
        }

        /// <summary>
        /// 通信モード/同期モードの表示初期化
        /// </summary>
        private void InitMode()
        {
            // Synchronized mode restores both checks from the axis info, which runs their setters
            // and so also their enable logic.
            if (_AxisInfo.SynchroModeFlg)
            {
                SynchroVisibility = Visibility.Visible;
                MasterCheckVisible = Visibility.Visible;
                MasterCheck = _AxisInfo.MasterFlg;
                AxisCheck = _AxisInfo.AxisCtrlEnabeld;
            }
            else
            {
                // Standalone mode hides the master box and forces the axis into the checked,
                // non-master state.
                SynchroVisibility = Visibility.Visible;
                MasterCheckVisible = Visibility.Hidden;

                this.MasterCheck = false;
                _AxisInfo.AxisCtrlEnabeld = true;
                this.AxisCheck = true;
            }

            SyncroBorderThickness = new Thickness(2);

            // The note area is collapsed when no tuning mode is set.
            if (!_AxisInfo.TuningModeSetFlg)
            {
                NoteVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 基本機能のmode設定を切り替える
        /// </summary>
        private bool InitOnePara()
        {
            bool bret = false;

            try
            {
                // The finally block sets the cursor back to the arrow, including on every early
                // return.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Reloading parameters ends any adjustment in progress, so up/down presses stop
                // writing until StartTuning runs again.
                _AdjustStartFlg = false;

                NotchFill = _GradientBrush_Off;
                AVibFill = _GradientBrush_Off;

                // The calls run in order and stop at the first failure: GetOneParaValue,
                // GetModelFollow, GetDmp1PrmOFF, then StartTuningSetting.
                if (!_DataModel.GetOneParaValue(_AxisInfo))
                {
                    ErrorPublish();
                    return false;
                }

                if (!_DataModel.GetModelFollow(_AxisInfo))
                {
                    ErrorPublish();
                    return false;
                }

                if (!_DataModel.GetDmp1PrmOFF(_AxisInfo))
                {
                    ErrorPublish();
                    return false;
                }

                uint retMotStop = 0;

                if (!_DataModel.StartTuningSetting(_AxisInfo, ref retMotStop))
                {
                    // A non-zero retMotStop is handled without an error event.
                    // SetSyncroNoSelectAxis takes the axis out of synchronization and false is
                    // returned.
                    if (retMotStop != 0)
                    {
                        SetSyncroNoSelectAxis();

                        return false;
                    }

                    ErrorPublish();
                    return false;
                }

                // The level ranges are loaded last. A failure there has already published its own
                // error.
                bret = SetInitLevelValue();
                if (!bret)
                {
                    return false;
                }

                if (!_AxisInfo.SynchroModeFlg ||
                    (_AxisInfo.SynchroModeFlg && MasterCheck))
                {
                    ReAdjEnabled = true;
                    CompEnabled = true;
                }
            }
            finally
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }

            return bret;
        }

        /// <summary>
        /// 初期値の設定を行う
        /// </summary>
        /// <returns></returns>
        private bool SetInitLevelValue()
        {
            bool bret = false;

            // FF/FB and phase types load two levels; the level type and any unknown type load one.
            switch (_AxisInfo.TuningType)
            {
                case SystemTuningCommon.TUNING_FF_FB:
                case SystemTuningCommon.TUNING_FF_FB_PHASE:
                    bret = InitialFFLevel();
                    break;

                case SystemTuningCommon.TUNING_LEVEL:
                default:
                    bret = InitialLevel();
                    break;
            }
            return bret;
        }

        /// <summary>
        /// 初期負荷（FF制御あり）
        /// </summary>
        private bool InitialFFLevel()
        {
            bool bret = false;

            var FFs = new ObservableCollection<ItemSegmentDispSource>();
            var FBs = new ObservableCollection<ItemSegmentDispSource>();
            ItemLevelRangeValue valForFF = new ItemLevelRangeValue();
            ItemLevelRangeValue valForFB = new ItemLevelRangeValue();
            ItemSegmentDispSource obj = null;

            // The range source depends on whether NctV has a digit setting.
            if (_AxisInfo.NctV.IsSettingDigit())
            {
                if (!_DataModel.GetLevelRangeValueNctV(CompornentId, ref valForFF, ref valForFB))
                {
                    ErrorPublish();
                    return bret;
                }
            }
            else
            {
                if (!_DataModel.GetLevelRangeValue2(CompornentId, ref valForFF, ref valForFB))
                {
                    ErrorPublish();
                    return bret;
                }
            }

            // The range format is filled with the minimum and maximum divided by 10; for example,
            // a range of 0 to 500 is shown with 0 and 50.
            string strFmt = _resourceService.GetResourceString(_resxName, "RANGE_FORMAT");

            // The phase type still builds the FF item, because SetDispLevel reads it, but hides it
            // and labels the second level with the CN name.
            if (_AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
            {
                FFVisibility = Visibility.Visible;

                //FB
                ParaBName = _resourceService.GetResourceString(_resxName, "INITIAL_LEVEL_NAME_FB");
            }
            else
            {
                FFVisibility = Visibility.Hidden;

                //CN-PH
                ParaBName = _resourceService.GetResourceString(_resxName, "INITIAL_LEVEL_NAME_CN");
            }

            //FF
            obj = new ItemSegmentDispSource();
            obj.SegmentAlph.Value = SystemTuningCommon.SEGALPH_L;
            obj.SegmentValue = valForFF.lValue;
            obj.MinValue = valForFF.lMin;
            obj.MaxValue = valForFF.lMax;
            obj.IsBlinkMode = false;

            // The loaded value becomes the backup that ResetTuning restores for slaves.
            _AxisInfo.BackupFFSegmentValue = valForFF.lValue;

            ParaAName = _resourceService.GetResourceString(_resxName, "INITIAL_LEVEL_NAME_FF");
            ParaARange = string.Format(strFmt, obj.MinValue / 10, obj.MaxValue / 10);

            FFs.Add(obj);

            FFSource = null;
            FFSource = FFs;

            //FB or PH
            obj = new ItemSegmentDispSource();
            obj.SegmentAlph.Value = SystemTuningCommon.SEGALPH_L;
            obj.SegmentValue = valForFB.lValue;
            obj.MinValue = valForFB.lMin;
            obj.MaxValue = valForFB.lMax;
            obj.IsBlinkMode = false;

            _AxisInfo.BackupFBSegmentValue = valForFB.lValue;

            ParaBRange = string.Format(strFmt, obj.MinValue / 10, obj.MaxValue / 10);

            FBs.Add(obj);

            FBSource = null;
            FBSource = FBs;

            bret = true;

            return bret;
        }

        /// <summary>
        /// 初期負荷（FF制御なし）
        /// </summary>
        private bool InitialLevel()
        {
            bool bret = false;
            // Only the FB/CN item is built. FFSource keeps whatever it held before and is hidden.
            var FBs = new ObservableCollection<ItemSegmentDispSource>();

            FFVisibility = Visibility.Hidden;

            ItemLevelRangeValue valForFB = new ItemLevelRangeValue();

            if (!_DataModel.GetLevelRangeValue(CompornentId, ref valForFB))
            {
                // On failure FBSource keeps its previous items and false is returned.
                ErrorPublish();
            }
            else
            {
                string strFmt = _resourceService.GetResourceString(_resxName, "RANGE_FORMAT");

                //CN
                ItemSegmentDispSource obj = new ItemSegmentDispSource();
                obj.SegmentAlph.Value = SystemTuningCommon.SEGALPH_L;
                obj.SegmentValue = valForFB.lValue;
                obj.MinValue = valForFB.lMin;
                obj.MaxValue = valForFB.lMax;
                obj.IsBlinkMode = false;

                _AxisInfo.BackupFBSegmentValue = valForFB.lValue;

                ParaBName = _resourceService.GetResourceString(_resxName, "INITIAL_LEVEL_NAME_CN");
                ParaBRange = string.Format(strFmt, obj.MinValue / 10, obj.MaxValue / 10);

                FBs.Add(obj);

                FBSource = null;
                FBSource = FBs;

                bret = true;
            }

            return bret;
        }

        /// <summary>
        /// FB量段値設定
        /// </summary>
        private bool SetDispLevel()
        {
            bool bret = false;

            // Only the axis that owns the step buttons (standalone or master) disables them during
            // the write. On failure they stay disabled after the error is published.
            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg && MasterCheck))
            {
                UpDownBtnEnabled = false;
            }

            // Both values are sent in one call, so FFSource and FBSource must each hold an item.
            if (_AxisInfo.NctV.IsSettingDigit())
            {
                bret = _DataModel.SetLevelNctV(CompornentId, FFSource[0].SegmentValue, FBSource[0].SegmentValue, SystemTuningCommon.VIB_TYPE);
            }
            else
            {
                bret = _DataModel.SetLevel2(CompornentId, FFSource[0].SegmentValue, FBSource[0].SegmentValue, SystemTuningCommon.VIB_TYPE);
            }

            if (!bret)
            {
                ErrorPublish();
            }
            else
            {
                if (!_AxisInfo.SynchroModeFlg ||
                    (_AxisInfo.SynchroModeFlg && MasterCheck))
                {
                    UpDownBtnEnabled = true;
                }
            }

            return bret;
        }

        /// <summary>
        /// 量段値設定
        /// </summary>
        private bool SetLevel()
        {
            bool bret = false;
            // TuneExecFlg is raised around the FB/CN write and cleared only after it succeeds.
            _AxisInfo.TuneExecFlg = true;

            bret = _DataModel.SetLevel(CompornentId, FBSource[0].SegmentValue, SystemTuningCommon.VIB_TYPE);
            if (!bret)
            {
                ErrorPublish();
                return bret;
            }

            _AxisInfo.TuneExecFlg = false;

            return bret;
        }

        /// <summary>
        /// 速度応答実行中実機能監視
        /// </summary>
        private async void CreateOneParaMonitor()
        {
            // Because this is async void, the caller resumes at the await, so StartTuning goes on
            // to SetDispLevel while the loop runs on a thread-pool thread. The id and the tuning
            // type are read once, when the loop starts.
            await Task.Run(() => OneParaMultiMonitoringStatus(CompornentId, _AxisInfo.TuningType));
        }
        
        /// <summary>
        /// 速度応答実行中実機能監視 スレッド内メソッド
        /// </summary>
        /// <param name="compId">コンポーネントＩＤ</param>
        /// <param name="tuningType">制御機種</param>
        private void OneParaMultiMonitoringStatus(uint compId, ushort tuningType)
        {
            // Reset here so the loop runs even after an earlier stop. DeleteOneParaMonitor (from
            // reset, completion, errors and Dispose) and an FF timeout set it back to true.
            _exit = false;

            uint backFFFlg = 0;         //補間値設定 FF
            uint uiCurrFFflg = 0;

            // 常時表示要素.ノッチ解除
            NotchEnabeld = true;

            // 常時表示要素.初期化ﾊﾟﾗﾒｰﾀA解除
            AVibEnabeld = true;

            while (true)
            {
                if (_exit)
                {
                    break;
                }

                // Each pass turns blinking on, which disables the owning axis's step and complete
                // buttons, and marks the axis as executing. The poll below turns blinking off
                // again when the status is done, timed out or unexpected.
                SetIsBlinkMode(true);

                if (_AxisInfo != null)
                {
                    _AxisInfo.TuneExecFlg = true;
                }

                CompEnabled = false;

                // syncObject is static, so FF polls from different axes never overlap.
                Monitor.Enter(syncObject);
                try
                {
                    // 監視 FF補間
                    OneParaGetFFComplete(compId, tuningType, ref backFFFlg, ref uiCurrFFflg);

                    // The status is cleared so the next poll starts from 0.
                    uiCurrFFflg = 0;
                }
                finally
                {
                    Monitor.Exit(syncObject);
                }

                // Waits about 500 ms between polls in ten 50 ms slices, so a stop request ends the
                // loop within about one slice of the wait.
                for (int time = 0; time < 10; time++)
                {
                    if(_exit)
                    {
                        break;
                    }

                    Thread.Sleep(50);
                }
            }

            // After the loop, the notch and "A" buttons are disabled again.
            m_IsNotchRelease = false;
            NotchEnabeld = false;
            AVibEnabeld = false;
        }

        /// <summary>
        /// FFタイムアウトメッセージを表示する
        /// </summary>
        private void ShowFFTimeoutMsg()
        {
            // Acts only when called on the UI thread, which the Dispatcher.Invoke in
            // OneParaGetFFComplete provides.
            if(Application.Current.Dispatcher.CheckAccess()) // check for UI thread
            {
                string strOKMessage = _resourceService.GetResourceString(_resxName, "MSG_FFTIMEOUT_ERROR");
                strOKMessage = string.Format(strOKMessage, AxisNm);
                _msgboxService.ShowMsg(strOKMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                //モード設定画面再表示
                _eventAggregator.GetEvent<TuningBtnEvents>().Publish(new TuningBtnEventArgs() { CompornentId = CompornentId, BtnKind = (uint)BtnId.Reset });
            }
        }

        /// <summary>
        /// 速度応答FF設定/速度応答FF設定-前回調整前の取得
        /// </summary>
        private bool OneParaGetFFComplete(uint compId, ushort tuningType, ref uint lBackStat_FF, ref uint lCurrStat_FF)
        {
            bool bret = false;

            // Only the FF/FB type polls FF completion. Other types just stop blinking and return
            // false.
            if (tuningType == SystemTuningCommon.TUNING_FF_FB)
            {

                // The data-model result goes through Convert.ToBoolean, so any non-zero value
                // counts as success. The status comes back through lCurrStat_FF.
                bret = Convert.ToBoolean(_DataModel.OneParaGetFFComplete(compId, ref lCurrStat_FF));
                if (bret)
                {
                    // ZERO and ON leave blinking on; DONE, TIMEOUT and any other status turn it
                    // off.
                    switch (lCurrStat_FF)
                    {
                        case nsGeneralInterface.ModeMotStatus.COMPLETE_ST_ZERO:
                        case nsGeneralInterface.ModeMotStatus.COMPLETE_ST_ON:
                            break;

                        case nsGeneralInterface.ModeMotStatus.COMPLETE_ST_DONE:
                            SetIsBlinkMode(false);
                            break;

                        case nsGeneralInterface.ModeMotStatus.COMPLETE_ST_TIMEOUT:
                            // 速度応答FF設定失敗　タイムアウト

                            SetIsBlinkMode(false);

                            // メッセージ表示とモード設定画面再表示は画面スレッドで行う
                            Application.Current.Dispatcher.Invoke(new ShowFFTimeoutMsgDelegate(ShowFFTimeoutMsg));

                            // Dispatcher.Invoke above blocks this background thread until the
                            // message box is closed and Reset has been published; only then is the
                            // loop told to stop.
                            _exit = true;

                            break;

                        default:
                            // 失敗等
                            SetIsBlinkMode(false);
                            break;
                    }
                }
            }
            else
            {
                SetIsBlinkMode(false);
            }

            // ﾎﾞﾀﾝ有効無効化はｺﾝﾄﾛｰﾙに集める
            if (lCurrStat_FF != nsGeneralInterface.ModeMotStatus.COMPLETE_ST_ON &&
                lCurrStat_FF != nsGeneralInterface.ModeMotStatus.COMPLETE_ST_ZERO)
            {
                // Any status other than ON or ZERO clears the execution flag and re-enables
                // completion for the owning axis.
                if (_AxisInfo != null)
                {
                    _AxisInfo.TuneExecFlg = false;
                }

                if (!_AxisInfo.SynchroModeFlg ||
                    (_AxisInfo.SynchroModeFlg && _AxisInfo.MasterFlg))
                {
                    CompEnabled = true;
                }
            }

            return bret;
        }

        /// <summary>
        /// Written by the UI-side handlers and read by the monitor thread between each 50 ms wait.
        /// </summary>
        private bool _exit = false;

        /// <summary>
        /// Delegate type used to marshal ShowFFTimeoutMsg onto the dispatcher.
        /// </summary>
        private delegate void ShowFFTimeoutMsgDelegate();

        /// <summary>
        /// １回点滅の監視停止
        /// </summary>
        /// <param name="compId"></param>
        private void DeleteOneParaMonitor(uint compId)
        {
            // Only requests the loop to stop; the loop ends at its next check. Blinking is turned
            // off at once, so the owning axis gets its buttons back.
            _exit = true;
            SetIsBlinkMode(false);
        }

        /// <summary>
        /// 量段ﾎﾞﾀﾝ/完了ﾎﾞﾀﾝの調整ｺﾝﾄﾛｰﾙ可否
        /// </summary>
        private void SetIsBlinkMode(bool bFlg)
        {
            // The FF item blinks only for the FF/FB type; the hidden FF item of the phase type is
            // left alone.
            if (FFSource.Count > 0 && _AxisInfo.TuningType == SystemTuningCommon.TUNING_FF_FB)
            {
                FFSource[0].IsBlinkMode = bFlg;
            }

            if (FBSource.Count > 0)
            {
                FBSource[0].IsBlinkMode = bFlg;
            }

            // The buttons take the opposite state of blinking, and only on the owning axis; slaves
            // keep theirs off.
            if (!_AxisInfo.SynchroModeFlg ||
                (_AxisInfo.SynchroModeFlg && _AxisInfo.MasterFlg))
            {
                CompEnabled = !bFlg;
                UpDownBtnEnabled = !bFlg;
            }
        }

        /// <summary>
        /// 各周波数ﾉｯﾁ状態、"A"ﾊﾟﾗ状態表示（周波数ﾉｯﾁ監視対応)
        /// </summary>
        private void DispStatus(ushort[] pNotch)
        {
            // Walks the first VIB_TYPE_NUM entries, but only entry 1 drives the display. A
            // non-zero value lights the "A" indicator red and enables its button; zero greys it
            // out and disables it.
            for (int i = 0; i < VIB_TYPE_NUM; i++)
            {
                bool bNotch = pNotch[i] != 0;

                switch (i)
                {
                    case 1:
                        if (bNotch)
                        {
                            AVibFill = _GradientBrush_On;
                        }
                        else
                        {
                            AVibFill = _GradientBrush_Off;
                        }
                        AVibEnabeld = bNotch;
                        break;
                }
            }
        }

        /// <summary>
        /// NctVで管理している”調整軸表示状況”の更新
        /// </summary>
        private void SelectAxisCtrl()
        {
            // Tells the page which axis is being adjusted; this is skipped when the command is not
            // set.
            if (_AxisInfo.SelectedCommand != null)
            {
                _AxisInfo.SelectedCommand.Execute(CompornentId);
            }
        }

        /// <summary>
        /// 該当軸を「通信モード」に戻す
        /// </summary>
        private bool BackUpTuningModeSetOneParam()
        {
            bool bRet = false;

            // Only an axis that shows the follow-master note, meaning a synchronized slave, is
            // reverted. Any other axis returns true without a device call.
            if (TuningModeNote.Equals(_TuningNote_Individual))
            {
                ucModeSelectionWindowViewModel mswindow = new ucModeSelectionWindowViewModel(_container, _DataModel, _AxisInfo, true);

                if (mswindow.ErrorFlg)
                {
                    ErrorPublish();
                    return bRet;
                }
                else
                {
                    // On success the axis's own tuning note is shown again and its own levels are
                    // reloaded from the device.
                    TuningModeNote = _AxisInfo.TuningModeNote;
                    SetInitLevelValue();
                }
            }

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// ErrorHandling　Page(スレッド共通メッセージ切替)にError表示を行わせる
        /// </summary>
        private void ErrorPublish()
        {
            // Re-entry guard: a second error before the UI is idle is not reported again, and
            // while the flag is set most handlers in this class return early.
            if (_ErrorDelFlg) return;

            _ErrorDelFlg = true;
            Application.Current.Dispatcher.BeginInvoke((Action)(() => _ErrorDelFlg = false), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // The monitor loop is asked to stop before the Error event reaches the page.
            DeleteOneParaMonitor(CompornentId);

            _eventAggregator.GetEvent<TuningBtnEvents>().Publish(new TuningBtnEventArgs() { CompornentId = CompornentId, BtnKind = (uint)BtnId.Error });
        }

        /// <summary>
        /// 画面削除
        /// </summary>
        private void ErrorDelete()
        {
            // Blocks the handlers before the teardown below, so no event delivered during it acts
            // on the axis.
            _ErrorDelFlg = true;

            //先出し削除
            _AxisInfo.ErrorDeleteCommand = null;
            _AxisInfo.StartTuningCommand = null;
            _AxisInfo.ResetTuningCommand = null;
            _AxisInfo.CompTuningCommand = null;
            _AxisInfo.ChangeUDBtnCommand = null;
            _AxisInfo.ChangeModeCommand = null;

            // Removes the strong subscriptions taken in the constructor; Dispose does the same.
            _eventAggregator.GetEvent<SynchroFFUpDownEvents>().Unsubscribe(SynchroFFUpDown);
            _eventAggregator.GetEvent<SynchroFBUpDownEvents>().Unsubscribe(SynchroFBUpDown);
            _eventAggregator.GetEvent<ChangeTuningModeEvents>().Unsubscribe(ChangeTuningMode);

            // StopTuningSetting2 runs only if the first stop call succeeded.
            if (_DataModel.StopTuningSetting(_AxisInfo))
            {
                _DataModel.StopTuningSetting2(_AxisInfo);
            }
            _AdjustStartFlg = false;
            _AxisInfo.StartTuningFlg = false;//DMA機能を止めるための処理

            _AxisInfo.TuneExecFlg = false;
            AxisDelEnabled = true;
        }

        /// <summary>
        /// 同期解除
        /// </summary>
        private void SetSyncroNoSelectAxis()
        {
            // If the revert fails, the axis stays as it is. Otherwise, clearing MasterFlg and
            // AxisCtrlEnabeld lets InitMode uncheck both boxes, and the AxisCheck setter's own
            // revert then finds the note already restored and does nothing more.
            if (!BackUpTuningModeSetOneParam())
            {
                return;
            }

            _AxisInfo.MasterFlg = false;
            _AxisInfo.AxisCtrlEnabeld = false;

            InitMode();
        }

        #region IDisposable

        ///<summary> 
        /// Implement IDisposable. 
        /// Do not make this method virtual. 
        /// A derived class should not be able to override this method. 
        ///</summary> 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //デストラクタ
        ~TuningAxisViewModel()
        {
            // The finalizer path only sets _disposed; all cleanup needs disposing to be true.
            Dispose(false);
        }

        ///<summary> 
        /// Dispose(bool disposing) executes in two distinct scenarios. 
        /// If disposing equals true, the method has been called directly 
        /// or indirectly by a user's code. Managed and unmanaged resources 
        /// can be disposed. 
        /// If disposing equals false, the method has been called by the  
        /// runtime from inside the finalizer and you should not reference  
        /// other objects. Only unmanaged resources can be disposed. 
        ///</summary> 
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls return at once.
            if(_disposed)
            {
                return;
            }
            _disposed = true;

            if (disposing)
            {
                _eventAggregator.GetEvent<SynchroFFUpDownEvents>().Unsubscribe(SynchroFFUpDown);
                _eventAggregator.GetEvent<SynchroFBUpDownEvents>().Unsubscribe(SynchroFBUpDown);
                _eventAggregator.GetEvent<ChangeTuningModeEvents>().Unsubscribe(ChangeTuningMode);

                // The monitor stop is requested while _AxisInfo is still set.
                DeleteOneParaMonitor(CompornentId);

                _AxisInfo.StartTuningCommand = null;
                _AxisInfo.ResetTuningCommand = null;

                // After this, the handlers that test _AxisInfo for null return early.
                _AxisInfo = null;
            }
        }
        /// <summary>
        /// Set by the first Dispose call on either path.
        /// </summary>
        private bool _disposed = false;
        #endregion

    }
}
