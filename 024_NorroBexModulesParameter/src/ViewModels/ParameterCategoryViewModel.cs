/*
 * Backs a WPF parameter category panel under Prism MVVM. It loads the category list from an
 * injected parameter model. It also keeps paired On/Off check flags, with matching visibility
 * values, for the class, choice, reference unit, control-axis IO, servo value and
 * servo/control-axis IO groups. Each On setter forces its Off partner to the opposite value and
 * swaps the two visibilities. The Off setters of the control, servo and both groups read
 * CompareFlg, switch another group on and run ValSelectedCommand with 0, 1 or 2. ModeChange
 * receives mode numbers through the event subscription made in the constructor (removed in
 * Dispose) and sets CompareFlg, the Enable flags and the comparison visibilities.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NorroBex.Modules.Parameter.Interface;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using NorroBex.Modules.Parameter.Events;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Parameter.DataItem;
using System.Windows.Controls;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// カテゴリViewModel
    /// </summary>
    public class ParameterCategoryViewModel : BindableBase, IParameterCategoryViewModel, IDisposable
    {
        /// <summary>
        /// Source of the category list. It is set only through the write-only ObservableParameterM
        /// property and read by Loaded and UpdateCategory, so it is null until that property is
        /// assigned.
        /// </summary>
        private IObservableParameterModel _observableParameterModel;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService = null;
        private readonly IFunctionService _funcCallService = null;
        /// <summary>
        /// Resolved from the container in the constructor; its AppExecMode decides which
        /// column-width pair the _defCategoryWidth getters return.
        /// </summary>
        private readonly IInterprocessComService _interprocComService = null;

        /// <summary>
        /// String forms used for the Class and Choice visibility properties, which are strings,
        /// unlike the other visibility properties, which are of type Visibility.
        /// </summary>
        private const string _HIDDEN = "Hidden";
        private const string _VISIBLE = "Visible";
        private int _openMode;

        /// <summary>
        /// Star-sized widths for the default layout: 1* and 1* split the two columns 50/50.
        /// </summary>
        private readonly GridLength[] _defCategoryWidthSW = { new GridLength(1, GridUnitType.Star), new GridLength(1, GridUnitType.Star) };
        /// <summary>
        /// Widths used when AppExecMode is AIHANDLING: star values are divided by their sum
        /// (57+43=100), so the columns get 57% and 43% of the space.
        /// </summary>
        private readonly GridLength[] _defCategoryWidthMPE = { new GridLength(57, GridUnitType.Star), new GridLength(43, GridUnitType.Star) };

        /// <summary>
        /// Created on the first read of LoadedCommand or UnloadedCommand and reused after that;
        /// Dispose sets both back to null.
        /// </summary>
        private DelegateCommand loadedCommand;
        private DelegateCommand unloadedCommand;
        /// <summary>
        /// Set once by Dispose(bool), so repeated Dispose or Close calls and a later finalizer run
        /// return at once.
        /// </summary>
        private bool _disposed;

        public int OpenMode { get { return _openMode; } set { _openMode = value; } }

        private ObservableCollection<ItemParameterCategory> _categoryItem;
        /// <summary>
        /// Stays null until Loaded or UpdateCategory fetches it, and Loaded treats null as meaning
        /// the list has not been loaded yet.
        /// </summary>
        public ObservableCollection<ItemParameterCategory> CategoryItem { get { return _categoryItem; } set { SetProperty(ref _categoryItem, value); } }

        private int _categorySelectIndex;
        /// <summary>
        /// Reset to 0 every time the list is fetched, which selects the first category.
        /// </summary>
        public int CategorySelectIndex { get { return _categorySelectIndex; } set { SetProperty(ref _categorySelectIndex, value); } }

        private bool _classOnIsChecked;
        private bool _classOffIsChecked;
        private bool _choiceOnIsChecked;
        private bool _choiceOffIsChecked;

        private string _classOnVisibility;
        private string _classOffVisibility;
        private string _choiceOnVisibility;
        private string _choiceOffVisibility;

        private Visibility _ctrlValVisibility = Visibility.Collapsed;
        private Visibility _servoValVisibility = Visibility.Collapsed;
        private Visibility _bothValVisibility = Visibility.Collapsed;


        /// <summary>
        /// The visibility swap runs even when SetProperty finds the value unchanged, because its
        /// result is not checked. SetInit relies on this: assigning false to an already-false field
        /// still fills ClassOnVisibility and ClassOffVisibility from their null starting values.
        /// </summary>
        public bool ClassOnIsChecked
        {
            get { return _classOnIsChecked; }
            set 
            { 
                SetProperty(ref _classOnIsChecked, value);
                if (value)
                {
                    rbClassOnChecked();
                }
                else
                {
                    rbClassOffChecked();
                }
            }
        }

        /// <summary>
        /// Unlike ClassOnIsChecked, this setter triggers nothing and is not coupled to the On flag
        /// in code; only the On flag drives the visibility pair.
        /// </summary>
        public bool ClassOffIsChecked
        {
            get { return _classOffIsChecked; }
            set { SetProperty(ref _classOffIsChecked, value); }
        }

        /// <summary>
        /// Same pattern as ClassOnIsChecked. SetInit sets it true, which leaves ChoiceOffVisibility
        /// "Visible" and ChoiceOnVisibility "Hidden".
        /// </summary>
        public bool ChoiceOnIsChecked
        {
            get { return _choiceOnIsChecked; }
            set
            {
                SetProperty(ref _choiceOnIsChecked, value);
                if (value)
                {
                    rbChoiceOnChecked();
                }
                else
                {
                    rbChoiceOffChecked();
                }
            }
        }

        public bool ChoiceOffIsChecked
        {
            get { return _choiceOffIsChecked; }
            set { SetProperty(ref _choiceOffIsChecked, value); }
        }

        /// <summary>
        /// Each of the four string visibilities is written only by the rb*Checked helpers, which
        /// always set one member of a pair to "Visible" and the other to "Hidden".
        /// </summary>
        public string ClassOnVisibility
        {
            get { return _classOnVisibility; }
            set { SetProperty(ref _classOnVisibility, value);  }
        }

        public string ClassOffVisibility
        {
            get { return _classOffVisibility; }
            set { SetProperty(ref _classOffVisibility, value); }
        }

        public string ChoiceOnVisibility
        {
            get { return _choiceOnVisibility; }
            set { SetProperty(ref _choiceOnVisibility, value); }
        }

        public string ChoiceOffVisibility
        {
            get { return _choiceOffVisibility; }
            set { SetProperty(ref _choiceOffVisibility, value); }
        }

        #region レイアウト切り替え

        /// <summary>
        /// 基準位置呼び出しは使用しないため{Collapsed}を戻す
        /// </summary>
        public Visibility RefUnitVisibility
        {
            // Always Collapsed, so an element bound to it takes no layout space whatever the
            // reference-unit flags hold.
            get { return Visibility.Collapsed; }
        }

        /// <summary>
        /// カテゴリ列の幅
        /// </summary>
        public GridLength _defCategoryWidth1
        {
            get
            {
                // The mode is read on every get and no PropertyChanged is raised for this
                // property, so a binding gets 57* under AIHANDLING and 1* otherwise at the time it
                // evaluates.
                AppExecMode AppMode = _interprocComService.AppExecMode;
                if (AppMode == AppExecMode.AIHANDLING)
                {
                    return _defCategoryWidthMPE[0];
                }
                return _defCategoryWidthSW[0];
            }
        }
        /// <summary>
        /// カテゴリ列の幅
        /// </summary>
        public GridLength _defCategoryWidth2
        {
            get
            {
                // Second-column counterpart: 43* under AIHANDLING and 1* otherwise, giving a 57:43
                // or 1:1 split together with the first column.
                AppExecMode AppMode = _interprocComService.AppExecMode;
                if (AppMode == AppExecMode.AIHANDLING)
                {
                    return _defCategoryWidthMPE[1];
                }
                return _defCategoryWidthSW[1];
            }
        }

        #endregion

        #region 基準値

        private bool _refUnitOnIsChecked;
        private bool _refUnitOffIsChecked;
        private Visibility _refUnitOnVisibility;
        private Visibility _refUnitOffVisibility;

        /// <summary>
        /// Same swap pattern as ClassOnIsChecked, but with Visibility values. SetInit sets it
        /// false, leaving RefUnitOnVisibility Visible and RefUnitOffVisibility Hidden.
        /// </summary>
        public bool RefUnitOnIsChecked
        {
            get { return _refUnitOnIsChecked; }
            set 
            { 
                SetProperty(ref _refUnitOnIsChecked, value);
                if (value)
                {
                    rbRefUnitOnChecked();
                }
                else
                {
                    rbRefUnitOffChecked();
                }
            }
        }

        public bool RefUnitOffIsChecked
        {
            get { return _refUnitOffIsChecked; }
            set { SetProperty(ref _refUnitOffIsChecked, value); }
        }

        public Visibility RefUnitOnVisibility
        {
            get { return _refUnitOnVisibility; }
            set { SetProperty(ref _refUnitOnVisibility, value); }
        }

        public Visibility RefUnitOffVisibility
        {
            get { return _refUnitOffVisibility; }
            set { SetProperty(ref _refUnitOffVisibility, value); }
        }

        #endregion

        #region 制御軸IO

        private bool _ctrlValOnIsChecked;
        private bool _ctrlValOffIsChecked;
        private Visibility _ctrlValOnVisibility;
        private Visibility _ctrlValOffVisibility;

        public Visibility CtrlValVisibility
        {
            get { return _ctrlValVisibility; }
            set
            {
                SetProperty(ref _ctrlValVisibility, value);
                // The new value is copied into CtrlValOnlyVisibility on every set, so this
                // overwrites whatever ModeChange chose there earlier. ModeChange only adjusts the
                // control-only and servo/control areas while this property is already Visible.
                CtrlValOnlyVisibility = _ctrlValVisibility;
            }
        }

        public bool CtrlValOnIsChecked
        {
            get { return _ctrlValOnIsChecked; }
            set
            {
                SetProperty(ref _ctrlValOnIsChecked, value);
                // Keeps the On/Off pair opposite: when the partner equals the new value, the
                // partner is flipped. The recursion ends after one step. For example, On=false
                // while both are false sets Off to true, and the Off setter then finds On (false)
                // already unlike true and stops.
                if (CtrlValOffIsChecked == value)
                {
                    CtrlValOffIsChecked = !value;
                }
                // The visibility swap runs on every assignment, changed or not.
                if (value)
                {
                    rbCtrlValOnChecked();
                }
                else
                {
                    rbCtrlValOffChecked();
                }
            }
        }

        public bool CtrlValOffIsChecked
        {
            get { return _ctrlValOffIsChecked; }
            set
            {
                SetProperty(ref _ctrlValOffIsChecked, value);
                // Visibility is not swapped here. When Off and On would match, the On setter is
                // called, and that call does the swap through rbCtrlValOffChecked.
                if (CtrlValOnIsChecked == value)
                {
                    CtrlValOnIsChecked = !value;
                }
                if (value)
                {
                    // In modes 3 and 5, turning control off turns servo on if needed and runs
                    // ValSelectedCommand with 1, the argument this class pairs with the servo
                    // flag. In other modes Off has no further effect. The ?. makes the call do
                    // nothing while no command is assigned, as during SetInit.
                    switch (CompareFlg)
                    {
                        case 3:
                        case 5:
                            if(!ServoValOnIsChecked)
                                ServoValOnIsChecked = true;
                            ValSelectedCommand?.Execute(1);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public Visibility CtrlValOnVisibility
        {
            get { return _ctrlValOnVisibility; }
            set { SetProperty(ref _ctrlValOnVisibility, value); }
        }

        public Visibility CtrlValOffVisibility
        {
            get { return _ctrlValOffVisibility; }
            set { SetProperty(ref _ctrlValOffVisibility, value); }
        }

        private int _CompareFlg;
        /// <summary>
        /// Current comparison mode, written first in ModeChange. The Off setters and
        /// SetCtrlValOnIsChecked read it to choose which group they touch: 3 and 5 form one case
        /// and every other value forms the other. It starts at 0.
        /// </summary>
        public int CompareFlg
        {
            get { return _CompareFlg; }
            set { SetProperty(ref _CompareFlg, value); }
        }

        private bool _categoryEnabled;
        public bool CategoryEnabled
        {
            get { return _categoryEnabled; }
            set { SetProperty(ref _categoryEnabled, value); }
        }
        #endregion

        #region サーボ値

        private bool _servo_Enable;
        /// <summary>
        /// Enable flags for the three groups, set by SetInit and ModeChange. Modes 3 and 5 enable
        /// servo and control and disable both. Modes 0, 1, 2 and 4 enable servo and both and
        /// disable control.
        /// </summary>
        public bool Servo_Enable
        {
            get { return _servo_Enable; }
            set { SetProperty(ref _servo_Enable, value); }
        }

        private bool _ctrl_Enable;
        public bool Ctrl_Enable
        {
            get { return _ctrl_Enable; }
            set { SetProperty(ref _ctrl_Enable, value); }
        }
        private bool _both_Enable;
        public bool Both_Enable
        {
            get { return _both_Enable; }
            set { SetProperty(ref _both_Enable, value); }
        }

        private bool _servoValOnIsChecked;
        private bool _servoValOffIsChecked;
        private Visibility _servoValOnVisibility;
        private Visibility _servoValOffVisibility;

        /// <summary>
        /// Set from outside through SetServoValVisibility and has no side effects, unlike
        /// CtrlValVisibility.
        /// </summary>
        public Visibility ServoValVisibility
        {
            get { return _servoValVisibility; }
            set { SetProperty(ref _servoValVisibility, value); }
        }

        public bool ServoValOnIsChecked
        {
            get { return _servoValOnIsChecked; }
            set
            {
                SetProperty(ref _servoValOnIsChecked, value);
                // Same pair rule as CtrlValOnIsChecked. SetInit sets this true before it sets
                // BothValOnIsChecked false, so the Both Off path that follows already finds servo
                // on and skips its Execute.
                if (ServoValOffIsChecked == value)
                {
                    ServoValOffIsChecked = !value;
                }
                if (value)
                {
                    rbServoValOnChecked();
                }
                else
                {
                    rbServoValOffChecked();
                }
            }
        }

        public bool ServoValOffIsChecked
        {
            get { return _servoValOffIsChecked; }
            set
            {
                SetProperty(ref _servoValOffIsChecked, value);
                if (ServoValOnIsChecked == value)
                {
                    ServoValOnIsChecked = !value;
                }
                if (value)
                {
                    // Turning servo off switches another group on. In modes 3 and 5 that is
                    // control-axis IO, with ValSelectedCommand(2). Otherwise it is
                    // servo/control-axis IO, with ValSelectedCommand(0). The target flag is set
                    // only if it is not already on, but Execute runs either way, so 2 pairs with
                    // control and 0 with both throughout this class.
                    switch (CompareFlg)
                    {
                        case 3:
                        case 5:
                            if(!CtrlValOnIsChecked)
                                CtrlValOnIsChecked = true;
                            ValSelectedCommand?.Execute(2);
                            break;
                        default:
                            if(!BothValOnIsChecked)
                                BothValOnIsChecked = true;
                            ValSelectedCommand?.Execute(0);
                            break;
                    }
                }
            }
        }

        public Visibility ServoValOnVisibility
        {
            get { return _servoValOnVisibility; }
            set { SetProperty(ref _servoValOnVisibility, value); }
        }

        public Visibility ServoValOffVisibility
        {
            get { return _servoValOffVisibility; }
            set { SetProperty(ref _servoValOffVisibility, value); }
        }

        #endregion

        #region サーボ・制御軸IO

        private bool _bothValOnIsChecked;
        private bool _bothValOffIsChecked;
        private Visibility _bothValOnVisibility;
        private Visibility _bothValOffVisibility;

        public Visibility BothValVisibility
        {
            get { return _bothValVisibility; }
            set { SetProperty(ref _bothValVisibility, value); }
        }

        /// <summary>
        /// Same pair rule as the others. Turning Both on leaves the servo flag as it is; only the
        /// Off setters push a flag in another group.
        /// </summary>
        public bool BothValOnIsChecked
        {
            get { return _bothValOnIsChecked; }
            set
            {
                SetProperty(ref _bothValOnIsChecked, value);
                if (BothValOffIsChecked == value)
                {
                    BothValOffIsChecked = !value;
                }
                if (value)
                {
                    rbBothValOnChecked();
                }
                else
                {
                    rbBothValOffChecked();
                }
            }
        }

        public bool BothValOffIsChecked
        {
            get { return _bothValOffIsChecked; }
            set
            {

                SetProperty(ref _bothValOffIsChecked, value);
                if (BothValOnIsChecked == value)
                {
                    BothValOnIsChecked = !value;
                }
                if (value)
                {
                    // In modes other than 3 and 5, turning Both off turns servo on and runs
                    // ValSelectedCommand(1), but only when servo was off; the other Off setters
                    // execute the command regardless. Modes 3 and 5, where ModeChange sets
                    // Both_Enable false, get no side effect.
                    switch (CompareFlg)
                    {
                        case 3:
                        case 5:
                            break;
                        default:
                            if (!ServoValOnIsChecked)
                            {
                                ServoValOnIsChecked = true;
                                ValSelectedCommand?.Execute(1);
                            }
                            break;
                    }
                }
            }
        }

        public Visibility BothValOnVisibility
        {
            get { return _bothValOnVisibility; }
            set { SetProperty(ref _bothValOnVisibility, value); }
        }

        public Visibility BothValOffVisibility
        {
            get { return _bothValOffVisibility; }
            set { SetProperty(ref _bothValOffVisibility, value); }
        }

        #endregion

        #region 比較内容

        //比較内容 差分チェック
        private bool _CompDiffIsChecked = true;
        /// <summary>
        /// true hides the diff marker and shows the all marker, and false does the reverse. The
        /// branch runs on unchanged values too, which is how SetInit's assignment of true fills
        /// both visibilities even though the field already starts true.
        /// </summary>
        public bool CompDiffIsChecked
        {
            get { return _CompDiffIsChecked; }
            set
            {
                SetProperty(ref _CompDiffIsChecked, value);

                if (value)
                {
                    CompDiffVisibility = Visibility.Hidden;
                    CompAllVisibility = Visibility.Visible;
                }
                else
                {
                    CompDiffVisibility = Visibility.Visible;
                    CompAllVisibility = Visibility.Hidden;
                }

            }
        }

        //比較内容 全チェック
        private bool _CompAllIsChecked;
        /// <summary>
        /// Not coupled to CompDiffIsChecked or to any visibility in this class.
        /// </summary>
        public bool CompAllIsChecked
        {
            get { return _CompAllIsChecked; }
            set
            {
                SetProperty(ref _CompAllIsChecked, value);
            }
        }

        private Visibility _CompDiffVisibility;
        public Visibility CompDiffVisibility
        {
            get { return _CompDiffVisibility; }
            set { SetProperty(ref _CompDiffVisibility, value); }
        }

        private Visibility _CompAllVisibility;
        public Visibility CompAllVisibility
        {
            get { return _CompAllVisibility; }
            set { SetProperty(ref _CompAllVisibility, value); }
        }
        private Visibility _CompModeVisibility = Visibility.Collapsed;
        /// <summary>
        /// Collapsed in mode 0 and Visible in every other mode, as set by ModeChange.
        /// </summary>
        public Visibility CompModeVisibility
        {
            get { return _CompModeVisibility; }
            set { SetProperty(ref _CompModeVisibility, value); }
        }
        private Visibility _CtrlValOnlyVisibility = Visibility.Collapsed;
        /// <summary>
        /// When CtrlValVisibility is Visible, ModeChange shows exactly one of this and
        /// ServoCtrlBothVisibility: ServoCtrlBoth in modes 3 and 5 and this one otherwise. When
        /// CtrlValVisibility is not Visible, ModeChange touches neither.
        /// </summary>
        public Visibility CtrlValOnlyVisibility
        {
            get { return _CtrlValOnlyVisibility; }
            set { SetProperty(ref _CtrlValOnlyVisibility, value); }
        }
        private Visibility _ServoCtrlBothVisibility = Visibility.Collapsed;
        public Visibility ServoCtrlBothVisibility
        {
            get { return _ServoCtrlBothVisibility; }
            set { SetProperty(ref _ServoCtrlBothVisibility, value); }
        }

        #endregion
        public ICommand LoadedCommand
        {
            get
            {
                // Built on first read and reused; CanLoaded always returns true, so the command is
                // never disabled.
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return loadedCommand;
            }
        }
        public ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }
        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// Order matters: the services are stored and the interprocess service resolved before the
        /// subscription and SetInit. SetInit then runs while CompareFlg is still 0 and every
        /// selection command is null, so its setter chains take the default-mode branches and their
        /// ?.Execute calls do nothing.
        /// </summary>
        public ParameterCategoryViewModel(IUnityContainer container, IEventAggregator eventAggregator,
            IComponentService componentService,
            IFunctionService funcCallService)
        {
            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _interprocComService = container.Resolve<IInterprocessComService>();

            _disposed = false;

            // Unlike the Loaded path, this command re-fetches the list every time it runs.
            CategoryUpdateCommand = new DelegateCommand(UpdateCategory);

            // Subscribed with keepSubscriberReferenceAlive set to true, so the aggregator holds a
            // strong reference to this instance until Dispose unsubscribes. With this overload the
            // handler runs on the publisher's thread.
            _eventAggregator.GetEvent<Events.ParameterEvens.ModeChangeEvents>().Subscribe(ModeChange, true);

            SetInit();
        }

        private void Loaded()
        {
            // Only the first load fetches; later loads keep the existing list and selection.
            // ObservableParameterM must be set before the first load, or the call on the null
            // model throws NullReferenceException.
            if (CategoryItem != null)
            {
                return;
            }
            if (CategoryItem == null)
            {
                CategoryItem = _observableParameterModel.GetCategoryList();
                CategorySelectIndex = 0;
            }
        }

        /// <summary>
        /// Does nothing; any release happens in Dispose instead.
        /// </summary>
        private void Unloaded()
        {
        }

        /// <summary>
        /// Resulting state, traced through the setters: class visibilities set for Off; choice On;
        /// reference unit Off; control Off (assigning On=false flips Off to true); servo On; Both
        /// Off (its Off path finds servo already on); diff markers with CompDiffVisibility Hidden
        /// and CompAllVisibility Visible. Moving the servo line after the Both line would make the
        /// Both Off path turn servo on itself.
        /// </summary>
        private void SetInit()
        {
            //分類
            ClassOnIsChecked = false;
            //種類
            ChoiceOnIsChecked = true;
            //基準位置　最終SW制御で変更有り
            RefUnitOnIsChecked = false;
            //制御軸IO
            CtrlValOnIsChecked = false;
            //Command等設定
            SetCtrlValOnIsCheckedCommand = new DelegateCommand<bool?>(SetCtrlValOnIsChecked);
            //制御軸IO
            Servo_Enable = true;
            // The same enable pattern that ModeChange sets for modes 0, 1, 2 and 4.
            Ctrl_Enable = false;
            Both_Enable = true;
            //サーボ値
            ServoValOnIsChecked = true;
            //Command等設定
            SetServoValOnIsCheckedCommand = new DelegateCommand<bool?>(SetServoValOnIsChecked);
            //サーボ・制御軸IO
            BothValOnIsChecked = false;
            //Command等設定
            SetBothValOnIsCheckedCommand = new DelegateCommand<bool?>(SetCtrlValOnIsChecked);
            //比較親⇔現状
            CompModeVisibility = Visibility.Collapsed;
            //比較内容　省略 OFF
            CompDiffIsChecked = true;
            //Command等設定
            SetCompDiffIsCheckedCommand = new DelegateCommand<bool?>(SetCompDiffIsChecked);

        }


        #region Commands等処理

        /// <summary>
        /// パラメータモデル設定
        /// </summary>
        public IObservableParameterModel ObservableParameterM
        {
            // Write-only. It must be assigned before Loaded or UpdateCategory runs, because both
            // call GetCategoryList on it.
            set { _observableParameterModel = value; }
        }

        public DelegateCommand CategoryUpdateCommand { get; set; }

        /// <summary>
        /// Selection commands like this one are only stored and announced here. Apart from
        /// CtrlValSelectedCommand and ValSelectedCommand, whose setters run the new command at
        /// once, nothing in this class executes them.
        /// </summary>
        private ICommand _categorySelectedCommand;
        /// <summary>
        /// カテゴリ呼び出し
        /// </summary>
        public ICommand CategorySelectedCommand
        {
            get { return _categorySelectedCommand; }
            set
            {
                _categorySelectedCommand = value;
                OnPropertyChanged(() => CategorySelectedCommand);
            }
        }

        private ICommand _classSelectedCommand;
        /// <summary>
        /// 分類/ラジオボタン連動/呼出
        /// </summary>
        public ICommand ClassSelectedCommand
        {
            get { return _classSelectedCommand; }
            set
            {
                _classSelectedCommand = value;
                OnPropertyChanged(() => ClassSelectedCommand);
            }
        }

        private ICommand _choiceSelectedCommand;
        /// <summary>
        /// 種類/ラジオボタン連動/呼出
        /// </summary>
        public ICommand ChoiceSelectedCommand
        {
            get { return _choiceSelectedCommand; }
            set
            {
                _choiceSelectedCommand = value;
                OnPropertyChanged(() => ChoiceSelectedCommand);
            }
        }

        private ICommand _refUnitSelectedCommand;
        /// <summary>
        /// 基準値/ラジオボタン連動/呼出
        /// </summary>
        public ICommand RefUnitSelectedCommand
        {
            get { return _refUnitSelectedCommand; }
            set
            {
                _refUnitSelectedCommand = value;
                OnPropertyChanged(() => RefUnitSelectedCommand);
            }
        }

        /// <summary>
        /// 観覧指定に伴う呼び出し
        /// </summary>
        public void UpdateCategory()
        {
            // Replaces the list on every call, even when one is already loaded, and selects index
            // 0. It has the same non-null model precondition as Loaded.
            CategoryItem = _observableParameterModel.GetCategoryList();
            CategorySelectIndex = 0;
        }


        /// <summary>
        /// 分類/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbClassOnChecked()
        {
            // When On is checked, the Off element is shown and the On element hidden, and the Off
            // helper does the reverse. Every rb*Checked pair below follows this same inversion.
            ClassOffVisibility = _VISIBLE;
            ClassOnVisibility = _HIDDEN;
        }

        private void rbClassOffChecked()
        {
            ClassOnVisibility = _VISIBLE;
            ClassOffVisibility = _HIDDEN;
        }

        /// <summary>
        /// 種類/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbChoiceOnChecked()
        {
            ChoiceOffVisibility = _VISIBLE;
            ChoiceOnVisibility = _HIDDEN;
        }

        private void rbChoiceOffChecked()
        {
            ChoiceOnVisibility = _VISIBLE;
            ChoiceOffVisibility = _HIDDEN;
        }


        /// <summary>
        /// 基準値/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbRefUnitOnChecked()
        {
                // Same inversion as the class helpers, but with Visibility values instead of
                // strings.
                RefUnitOffVisibility = Visibility.Visible;
                RefUnitOnVisibility = Visibility.Hidden;
        }

        private void rbRefUnitOffChecked()
        {
                RefUnitOnVisibility = Visibility.Visible;
                RefUnitOffVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// 制御軸IO/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbCtrlValOnChecked()
        {
            // Reached only from CtrlValOnIsChecked, including when that setter is called from the
            // Off setter's flip.
            CtrlValOffVisibility = Visibility.Visible;
            CtrlValOnVisibility = Visibility.Hidden;
        }
        private void rbCtrlValOffChecked()
        {
            CtrlValOnVisibility = Visibility.Visible;
            CtrlValOffVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// サーボ値/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbServoValOnChecked()
        {
            ServoValOffVisibility = Visibility.Visible;
            ServoValOnVisibility = Visibility.Hidden;
        }
        private void rbServoValOffChecked()
        {
            ServoValOnVisibility = Visibility.Visible;
            ServoValOffVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// サーボ・制御軸IO/ラジオボタンの有効切り替え処理
        /// </summary>
        private void rbBothValOnChecked()
        {
            BothValOffVisibility = Visibility.Visible;
            BothValOnVisibility = Visibility.Hidden;
        }
        private void rbBothValOffChecked()
        {
            BothValOnVisibility = Visibility.Visible;
            BothValOffVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// 制御軸IO/ラジオボタンの有効_表示切り替え処理
        /// </summary>
        /// <param name="setVisibility"></param>
        public void SetCtrlValVisibility(Visibility setVisibility)
        {
            // Goes through the property setter, so CtrlValOnlyVisibility is updated to the same
            // value.
            CtrlValVisibility = setVisibility;
        }

        /// <summary>
        /// 制御軸IO/ラジオボタンの有効切り替え処理（Command
        /// </summary>
        public DelegateCommand<bool?> SetCtrlValOnIsCheckedCommand { get; set; }
        private void SetCtrlValOnIsChecked(bool? bFlg)
        {
            // Routes the bound check to the control-axis flag in modes 3 and 5 and to the
            // servo/control-axis flag otherwise. bFlg.Value throws InvalidOperationException when
            // the command is executed with null.
            switch (CompareFlg)
            {
                case 3:
                case 5:
                    CtrlValOnIsChecked = bFlg.Value;
                    break;
                default:
                    BothValOnIsChecked = bFlg.Value;
                    break;
            }
        }

        private ICommand _ctrlValSelectedCommand;
        /// <summary>
        /// 制御軸IO/ラジオボタン連動/呼出
        /// </summary>
        public ICommand CtrlValSelectedCommand
        {
            get { return _ctrlValSelectedCommand; }
            set
            {
                _ctrlValSelectedCommand = value;
                OnPropertyChanged(() => CtrlValSelectedCommand);

                // Assigning the command runs it at once, with the current CtrlValOnIsChecked boxed
                // as its parameter. The new value is stored and announced before that call.
                _ctrlValSelectedCommand.Execute(CtrlValOnIsChecked);
            }
        }

        private ICommand _valSelectedCommand;
        /// <summary>
        /// 制御軸IO/ラジオボタン連動/呼出
        /// </summary>
        public ICommand ValSelectedCommand
        {
            get { return _valSelectedCommand; }
            set
            {
                // A null assignment is ignored and the previous command is kept. A new command
                // runs right away with 1, the servo argument, which matches the servo-on default
                // from SetInit.
                if (value == null)
                    return;
                _valSelectedCommand = value;
                OnPropertyChanged(() => ValSelectedCommand);

                _valSelectedCommand.Execute(1);
            }
        }

        private ICommand _servoValSelectedCommand;
        /// <summary>
        /// サーボ値/ラジオボタン連動/呼出
        /// </summary>
        public ICommand ServoValSelectedCommand
        {
            get { return _servoValSelectedCommand; }
            set
            {
                _servoValSelectedCommand = value;
                OnPropertyChanged(() => ServoValSelectedCommand);
            }
        }

        /// <summary>
        /// サーボ値/ラジオボタンの有効_表示切り替え処理
        /// </summary>
        /// <param name="setVisibility"></param>
        public void SetServoValVisibility(Visibility setVisibility)
        {
            // A plain pass-through; ServoValVisibility has no dependent properties.
            ServoValVisibility = setVisibility;
        }

        /// <summary>
        /// サーボ値/ラジオボタンの有効切り替え処理（Command
        /// </summary>
        public DelegateCommand<bool?> SetServoValOnIsCheckedCommand { get; set; }
        private void SetServoValOnIsChecked(bool? bFlg)
        {
            // Sets the servo flag directly, whatever the mode; a null argument throws from .Value.
            ServoValOnIsChecked = bFlg.Value;
        }

        private ICommand _bothValSelectedCommand;
        /// <summary>
        /// サーボ・制御軸IO/ラジオボタン連動/呼出
        /// </summary>
        public ICommand BothValSelectedCommand
        {
            get { return _bothValSelectedCommand; }
            set
            {
                _bothValSelectedCommand = value;
                OnPropertyChanged(() => BothValSelectedCommand);
            }
        }

        /// <summary>
        /// サーボ・制御軸IO/ラジオボタンの有効_表示切り替え処理
        /// </summary>
        /// <param name="setVisibility"></param>
        public void SetBothValVisibility(Visibility setVisibility)
        {
            BothValVisibility = setVisibility;
        }

        /// <summary>
        /// サーボ・制御軸IO/ラジオボタンの有効切り替え処理（Command
        /// </summary>
        public DelegateCommand<bool?> SetBothValOnIsCheckedCommand { get; set; }
        private void SetBothValOnIsChecked(bool? bFlg)
        {
            // Forwards the flag to ServoValOnIsChecked, so the pair and Off-setter rules for servo
            // apply.
            ServoValOnIsChecked = bFlg.Value;
        }

        /// <summary>
        /// 比較内容/Comboボタンの有効切り替え処理_上位から
        /// </summary>
        private ICommand _CompSelectedCommand;
        public ICommand CompSelectedCommand
        {
            get { return _CompSelectedCommand; }
            // Uses SetProperty, so PropertyChanged fires only on an actual change; the other
            // command setters announce every assignment.
            set { SetProperty(ref _CompSelectedCommand, value); }
        }

        /// <summary>
        /// 比較内容/差分チェックの有効切り替え処理_上位から
        /// </summary>
        public DelegateCommand<bool?> SetCompDiffIsCheckedCommand { get; set; }
        private void SetCompDiffIsChecked(bool? bFlg)
        {
            // Passing through the property setter reapplies the diff/all visibilities even when
            // the value is unchanged.
            CompDiffIsChecked = bFlg.Value;
        }

        #endregion

        #region 終了処理

        public bool CanClose()
        {
            // Always allows closing; Close then disposes.
            return true;
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Managed cleanup happens in Dispose(true); after that the finalizer has nothing left
            // to do, so it is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Set before any cleanup, so repeated or reentrant calls return at once.
            _disposed = true;
            // Only the disposing path touches other objects. On the finalizer path (disposing
            // false), referenced objects such as the aggregator may already be finalized, so
            // nothing is released there.
            if (disposing)
            {
                loadedCommand = null;
                unloadedCommand = null;
                _categorySelectedCommand = null;
                _classSelectedCommand = null;
                _choiceSelectedCommand = null;
                _refUnitSelectedCommand = null;
                _ctrlValSelectedCommand = null;
                _servoValSelectedCommand = null;
                _bothValSelectedCommand = null;
                // Removes the strong subscription made in the constructor. Without this call the
                // aggregator keeps this instance reachable and ModeChange keeps running on
                // published modes.
                _eventAggregator.GetEvent<Events.ParameterEvens.ModeChangeEvents>().Unsubscribe(ModeChange);
                CategoryUpdateCommand = null;
                SetCtrlValOnIsCheckedCommand = null;
                SetServoValOnIsCheckedCommand = null;
                SetBothValOnIsCheckedCommand = null;
                SetCompDiffIsCheckedCommand = null;
            }
        }

        ~ParameterCategoryViewModel()
        {
            // Runs only if Dispose was never called, and only marks the instance as disposed.
            Dispose(false);
        }

        #endregion

        #region 比較モード切り替え

        /// <summary>
        /// 比較モード変更に伴う切り替え処理
        /// </summary>
        /// <param name="iMode"></param>
        private void ModeChange(int iMode)
        {
            // prevCompareFlg is captured before CompareFlg changes, so the mode-0 branch below can
            // tell it is leaving mode 3 or 5. CompareFlg is written first, so the setters reached
            // from the flag assignments further down already see the new mode.
            int prevCompareFlg = CompareFlg;
            CompareFlg = iMode;
            // A value outside 0 to 5 still sets CompareFlg but leaves the enable flags as they
            // were; later it is treated like a mode other than 0, 3 and 5.
            switch (iMode)
            {
                case 0:
                case 1:
                case 2:
                case 4:
                    Servo_Enable = true;
                    Ctrl_Enable = false;
                    Both_Enable = true;
                    break;
                case 3:
                case 5:
                    Servo_Enable = true;
                    Ctrl_Enable = true;
                    Both_Enable = false;
                    break;
            }

            // The area choice depends on CtrlValVisibility being Visible at this moment. A later
            // SetCtrlValVisibility call overwrites CtrlValOnlyVisibility again.
            if (iMode == 0)
            {
                CompModeVisibility = Visibility.Collapsed;
                if (CtrlValVisibility == Visibility.Visible)
                {
                    CtrlValOnlyVisibility = Visibility.Visible;
                    ServoCtrlBothVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                CompModeVisibility = Visibility.Visible;
                if (CtrlValVisibility == Visibility.Visible)
                {
                    if (iMode == 3 || iMode == 5)
                    {
                        CtrlValOnlyVisibility = Visibility.Collapsed;
                        ServoCtrlBothVisibility = Visibility.Visible;
                    }
                    else
                    {
                        CtrlValOnlyVisibility = Visibility.Visible;
                        ServoCtrlBothVisibility = Visibility.Collapsed;
                    }
                }
            }

            // Example: switching to mode 5 while control Off is checked sets CtrlValOnIsChecked
            // true. Its chain sets CtrlValOffIsChecked false, whose own setter then stops, and
            // swaps the visibilities. ValSelectedCommand then runs with 2.
            if (iMode == 3)
            {
                ServoValOnIsChecked = true;
                ValSelectedCommand?.Execute(1);
            }
            else if (iMode == 5)
            {
                CtrlValOnIsChecked = true;
                ValSelectedCommand?.Execute(2);
            }
            else if (iMode == 0)
            {
                // Returning to 0 from 3 or 5: if control was on, Both (enabled again in mode 0) is
                // turned on with 0; otherwise servo is turned on with 1. The control flag itself
                // is left as it is. Any other move into 0, and any move into 1, 2 or 4, changes no
                // check flags.
                if (prevCompareFlg == 3 || prevCompareFlg == 5)
                {
                    if (CtrlValOnIsChecked)
                    {
                        BothValOnIsChecked = true;
                        ValSelectedCommand?.Execute(0);
                    }
                    else
                    {
                        ServoValOnIsChecked = true;
                        ValSelectedCommand?.Execute(1);
                    }
                }
            }
        }

        #endregion

    }
}
