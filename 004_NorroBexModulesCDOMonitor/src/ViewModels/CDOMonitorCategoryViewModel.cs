/*
 * Holds a category list fetched from an injected model, the selected index in it, and two on/off
 * option pairs whose "On" setters swap visibility strings between paired elements. The model must
 * be assigned through ObservableParameterM before Loaded or UpdateCategory runs, since both call
 * GetCategoryList on it. Loaded fills the list only once, while UpdateCategory always refills it.
 * Column widths depend on the execution mode of the interprocess service resolved in the
 * constructor. Close and Dispose clear the command references one time only, guarded by a flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Events;
using NorroBex.Modules.CDOMonitor.Interface;

namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    public class CDOMonitorCategoryViewModel : BindableBase, ICDOMonitorCategoryViewModel, IDisposable
    {
        /// <summary>
        /// Only ObservableParameterM sets this, and it stays null until then, so Loaded or
        /// UpdateCategory called earlier would throw a NullReferenceException.
        /// </summary>
        private IObservableCDOMonitorModel _observableParameterModel;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// These strings are the names of the WPF Visibility members Hidden and Visible, and they
        /// are assigned to the string visibility properties below.
        /// </summary>
        private const string _HIDDEN = "Hidden";
        private const string _VISIBLE = "Visible";

        /// <summary>
        /// This is a plain backing field with no change notification, so a binding does not see
        /// later assignments.
        /// </summary>
        private int _openMode;
        public int OpenMode
        {
            get { return _openMode; }
            set { _openMode = value; }
        }

        /// <summary>
        /// branch parameter variables
        /// </summary>
        private ObservableCollection<ItemParameterCategory> _categoryItem;
        public ObservableCollection<ItemParameterCategory> CategoryItem
        {
            get { return _categoryItem; }
            set
            {
                SetProperty(ref _categoryItem, value);
            }
        }
        /// <summary>
        /// This is reset to 0 each time the category list is fetched, so the first category is
        /// selected after a load or an update.
        /// </summary>
        private int _categorySelectIndex;
        public int CategorySelectIndex
        {
            get { return _categorySelectIndex; }
            set { SetProperty(ref _categorySelectIndex, value); }
        }

        /// <summary>
        /// This property is write-only: the model can be injected but not read back through it.
        /// </summary>
        public IObservableCDOMonitorModel ObservableParameterM
        {
            set
            {
                this._observableParameterModel = value;
            }
        }

        private bool _classOnIsChecked;
        public bool ClassOnIsChecked
        {
            get { return _classOnIsChecked; }
            set
            {
                SetProperty(ref _classOnIsChecked, value);
                // The helper runs on every assignment, even when SetProperty found the value
                // unchanged, so the visibilities are set again each time. For example, false shows
                // ClassOn and hides ClassOff.
                if (value == true)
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
        /// Storing this flag has no side effect. Only ClassOnIsChecked drives the ClassOn/ClassOff
        /// visibility pair.
        /// </summary>
        private bool _classOffIsChecked;
        public bool ClassOffIsChecked
        {
            get { return _classOffIsChecked; }
            set
            {
                SetProperty(ref _classOffIsChecked, value);
            }
        }

        private bool _choiceOnIsChecked;
        public bool ChoiceOnIsChecked
        {
            get { return _choiceOnIsChecked; }
            set
            {
                SetProperty(ref _choiceOnIsChecked, value);
                if (value == true)
                {
                    rbChoiceOnChecked();
                }
                else
                {
                    rbChoiceOffChecked();
                }
            }
        }

        private bool _choiceOffIsChecked;
        public bool ChoiceOffIsChecked
        {
            get { return _choiceOffIsChecked; }
            set
            {
                SetProperty(ref _choiceOffIsChecked, value);
            }
        }

        /// <summary>
        /// All four visibility strings start as null. SetInit fills them through the checked
        /// setters during construction.
        /// </summary>
        private string _classOnVisibility;
        public string ClassOnVisibility
        {
            get { return _classOnVisibility; }
            set
            {
                SetProperty(ref _classOnVisibility, value);
            }
        }

        private string _classOffVisibility;
        public string ClassOffVisibility
        {
            get { return _classOffVisibility; }
            set
            {
                SetProperty(ref _classOffVisibility, value);
            }
        }

        private string _choiceOnVisibility;
        public string ChoiceOnVisibility
        {
            get { return _choiceOnVisibility; }
            set
            {
                SetProperty(ref _choiceOnVisibility, value);
            }
        }

        private string _choiceOffVisibility;
        public string ChoiceOffVisibility
        {
            get { return _choiceOffVisibility; }
            set
            {
                SetProperty(ref _choiceOffVisibility, value);
            }
        }

        /// <summary>
        /// Both columns are star-sized. SW splits the width evenly, and MPE splits it 57:43; in a
        /// 500-pixel grid that gives 285 and 215 pixels.
        /// </summary>
        readonly GridLength[] _defCategoryWidthSW = {
            new GridLength(1, GridUnitType.Star),
            new GridLength(1, GridUnitType.Star)
        };

        readonly GridLength[] _defCategoryWidthMPE = {
            new GridLength(57, GridUnitType.Star),
            new GridLength(43, GridUnitType.Star)
        };

        /// <summary>
        /// The execution mode is read on every get, but there is no change notification, so a
        /// binding keeps whichever width it read first.
        /// </summary>
        public GridLength _defCategoryWidth1 {
            get {
                if (_interprocComService.AppExecMode == AppExecMode.MPE) {
                    return _defCategoryWidthMPE[0];
                }
                else {
                    return _defCategoryWidthSW[0];
                }
            }
        }
        public GridLength _defCategoryWidth2 {
            get {
                if (_interprocComService.AppExecMode == AppExecMode.MPE) {
                    return _defCategoryWidthMPE[1];
                }
                else{
                    return _defCategoryWidthSW[1];
                }
            }
        }

        private DelegateCommand loadedCommand;
        public ICommand LoadedCommand
        {
            // The command is created lazily on first access and then reused. CanLoaded always
            // allows it to execute.
            get { if (loadedCommand == null) loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                return loadedCommand; }
        }

        private DelegateCommand unloadedCommand;
        public ICommand UnloadedCommand
        {
            get { if (unloadedCommand == null) unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                return unloadedCommand; }
        }

        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        public CDOMonitorCategoryViewModel(IUnityContainer container, IEventAggregator eventAggregator,
            IComponentService componentService, IFunctionService funcCallService)
        {
            this._eventAggregator = eventAggregator;
            this._componentService = componentService;
            this._funcCallService = funcCallService;
            // The container is used only to resolve this service. Unity throws if
            // IInterprocessComService cannot be resolved.
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this._disposed = false;

            // This command is created eagerly, unlike the Loaded and Unloaded commands, and it
            // runs UpdateCategory directly.
            CategoryUpdateCommand = new DelegateCommand(UpdateCategory);

            // SetInit runs last and sets the initial checked states, which in turn set the
            // visibility strings.
            SetInit();
        }

        private void Loaded()
        {
            // 二度呼ばれ防止の措置
            if (CategoryItem != null)
            {
                // An existing list is kept, along with the user's current selection. The null
                // check that follows is therefore always true when it is reached.
                return;
            }
            if (CategoryItem == null)
            {

                // This requires ObservableParameterM to have been set beforehand.
                CategoryItem = this._observableParameterModel.GetCategoryList();

                CategorySelectIndex = 0;
            }
        }

        private void Unloaded()
        {

        }

        public DelegateCommand CategoryUpdateCommand { get; set; }

        /// <summary>
        /// The three selection commands have no default value. They stay null unless assigned from
        /// outside, and their setters raise property-changed notifications.
        /// </summary>
        private ICommand _categorySelectedCommand;
        public ICommand CategorySelectedCommand
        {
            get { return this._categorySelectedCommand; }
            set
            {
                this._categorySelectedCommand = value;
                OnPropertyChanged(() => CategorySelectedCommand);
            }
        }

        private ICommand _classSelectedCommand;
        public ICommand ClassSelectedCommand
        {
            get { return this._classSelectedCommand; }
            set
            {
                this._classSelectedCommand = value;
                OnPropertyChanged(() => ClassSelectedCommand);
            }
        }

        private ICommand _choiceSelectedCommand;
        public ICommand ChoiceSelectedCommand
        {
            get { return this._choiceSelectedCommand; }
            set
            {
                this._choiceSelectedCommand = value;
                OnPropertyChanged(() => ChoiceSelectedCommand);
            }
        }

        private void SetInit()
        {
            // ClassOn set to false runs rbClassOffChecked, which makes ClassOn Visible and
            // ClassOff Hidden. ChoiceOn set to true runs rbChoiceOnChecked, which makes ChoiceOff
            // Visible and ChoiceOn Hidden. The two Off flags stay false.
            ClassOnIsChecked = false;
            ChoiceOnIsChecked = true;
        }

        public void UpdateCategory()
        {
            // Unlike Loaded, this always fetches the list again and resets the selection,
            // discarding whatever the user had chosen.
            CategoryItem = this._observableParameterModel.GetCategoryList();
            CategorySelectIndex = 0;
        }

        private void rbClassOnChecked()
        {
            // When the On option is checked, the On element is hidden and the Off element is
            // shown. The three helpers below follow the same inverse pattern.
            ClassOffVisibility = _VISIBLE;
            ClassOnVisibility = _HIDDEN;
        }

        private void rbClassOffChecked()
        {
            ClassOnVisibility = _VISIBLE;
            ClassOffVisibility = _HIDDEN;
        }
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
        /// Close処理
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Close処理
        /// </summary>
        public void Close()
        {
            Dispose();
        }

        //Disposeメソッドを追加する
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set before cleanup, so a repeated Dispose or Close returns immediately.
            _disposed = true;

            if (disposing)
            {
                // Free any other managed objects here.
                loadedCommand = null;
                unloadedCommand = null;
                _categorySelectedCommand = null;
                _classSelectedCommand = null;
                _choiceSelectedCommand = null;
                // CategoryUpdateCommand is an auto-property, so clearing it raises no notification
                // to bindings.
                CategoryUpdateCommand = null;
            }
        }

        /// <summary>
        ///  Disposeメソッドを追加する
        /// </summary>
        ~CDOMonitorCategoryViewModel()
        {
            // The finalizer passes false, which skips clearing the commands and leaves only the
            // flag update.
            Dispose(false);
        }
    }
}
