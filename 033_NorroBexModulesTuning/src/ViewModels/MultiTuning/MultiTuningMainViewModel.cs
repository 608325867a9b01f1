/*
 * Runs a three-page wizard for multi-axis tuning (axis selection, settings, running) inside the
 * Prism region "MultiTuningContentRegion". The constructor resolves services, creates the three
 * views and subscribes AddComponent to AddFunctionServoEvents. AddComponent initializes the shared
 * observable model, requires at least two axis settings, shows a danger-notes dialog, locks every
 * axis and then wires up each page view model and view. The button visibility and enabled
 * properties are computed on demand from the active view's DataContext. Cancel and Complete go
 * through Close and RemoveAxis, which end the tuning and unlock the axes, while the connect and
 * delete callbacks refuse when a tuned axis is affected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;


using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;

using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.Controls.MultiTuning;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Models;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using NorroBex.Modules.Tuning.Views;
using NorroBex.Modules.Tuning.Views.MultiTuning;


namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    /// <summary>
    /// Besides IConnectService and ICloseService, the class exposes CanDelete, Delete and Deleted,
    /// which follow the same approve-then-close pattern as the disconnect callbacks.
    /// </summary>
    public class MultiTuningMainViewModel : BindableBase, IMultiTuningMainViewModel, IDisposable, IConnectService, ICloseService
    {
        #region メンバ変数
        /// <summary>
        /// The container and the region manager come in as constructor arguments; the other
        /// services are resolved from the container in the constructor and never replaced.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IErrorService _errorService;
        private readonly IMessageBoxService _msgboxService;
        protected readonly IResourceService _resourceService;

        /// <summary>
        /// The three views are created once in the constructor, but their view models stay null
        /// until AddComponent resolves them, so Dispose checks each view model for null before
        /// touching it.
        /// </summary>
        private MultiTuningSelectAxisPage _selectAxisPageView = null;
        private IMultiTuningSelectAxisPageViewModel _selectAxisPageViewModel = null;
        private MultiTuningSettingPage _settingPageView = null;
        private IMultiTuningSettingPageViewModel _settingPageViewModel = null;
        private MultiTuningRunningPage _runningPageView = null;
        private IMultiTuningRunningPageViewModel _runningPageViewModel = null;
        /// <summary>
        /// A single model instance is handed to every page view model; its AxisSettings drive the
        /// function locking and the disconnect and delete checks.
        /// </summary>
        private IObservableMultiTuningModel _observableMultiTuningModel = null;

        /// <summary>
        /// CanDisconnect and CanDelete set this to true when they approve; viewClose resets it to
        /// false. BeginDisconnect and Delete close the view only when it is true, while
        /// Disconnected, RemoveAxis and viewClose(object, EventArgs) close it only when it is
        /// false.
        /// </summary>
        private bool CanCloseFlg;           // CanClose
        /// <summary>
        /// Holds the one component ID accepted by AddComponent; it is passed to the model's
        /// InitializeData.
        /// </summary>
        private UInt32 _axisComponentId;
        #endregion

        #region プロパティ
        /// <summary>
        /// Returns Visible only when the active view's DataContext implements
        /// IMultiTuningPageViewModel and reports IsVisibleNext; it returns Hidden when there is no
        /// active view or the DataContext is of another type. The value is recomputed on each read
        /// and is refreshed only when a change notification is raised.
        /// </summary>
        public System.Windows.Visibility NextVisibility
        {
            get
            {
                UserControl page = this.GetActivePage();
                if( page != null )
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null && pagemodel.IsVisibleNext == true)
                    {
                        return System.Windows.Visibility.Visible;
                    }
                }
                return System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Follows the same pattern as NextVisibility, reading IsVisiblePrev from the active page
        /// view model.
        /// </summary>
        public System.Windows.Visibility PrevVisibility
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null && pagemodel.IsVisiblePrev == true)
                    {
                        return System.Windows.Visibility.Visible;
                    }
                }
                return System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Follows the same pattern as NextVisibility, reading IsVisibleCancel from the active page
        /// view model.
        /// </summary>
        public System.Windows.Visibility CancelVisibility
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null && pagemodel.IsVisibleCancel == true)
                    {
                        return System.Windows.Visibility.Visible;
                    }
                }
                return System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Follows the same pattern as NextVisibility, reading IsVisibleComplete from the active
        /// page view model.
        /// </summary>
        public System.Windows.Visibility CompleteVisibility
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null && pagemodel.IsVisibleComplete == true)
                    {
                        return System.Windows.Visibility.Visible;
                    }
                }
                return System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Passes through the active page view model's IsEnabledNext and falls back to false when
        /// there is no active view or no page view model. The command's own CanNext always returns
        /// true, so this property is what carries the page's enabled state.
        /// </summary>
        public bool IsEnabledNext
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null)
                    {
                        return pagemodel.IsEnabledNext;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Mirrors IsEnabledNext for the Prev button.
        /// </summary>
        public bool IsEnabledPrev
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null)
                    {
                        return pagemodel.IsEnabledPrev;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Mirrors IsEnabledNext for the Cancel button.
        /// </summary>
        public bool IsEnabledCancel
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null)
                    {
                        return pagemodel.IsEnabledCancel;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Mirrors IsEnabledNext for the Complete button.
        /// </summary>
        public bool IsEnabledComplete
        {
            get
            {
                UserControl page = this.GetActivePage();
                if (page != null)
                {
                    IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                    if (pagemodel != null)
                    {
                        return pagemodel.IsEnabledComplete;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// These are re-entrancy guards, one per button handler. Each is set on entry and cleared
        /// in that handler's finally block, so a second invocation while the first is still running
        /// returns immediately.
        /// </summary>
        private bool _btnPrev;
        private bool _btnNext;
        private bool _btnComplete;
        private bool _btnCancel;

        /// <summary>
        /// Records the wizard step after each navigation. Next and Prev decide their target by
        /// comparing the active view instance, not by reading this value.
        /// </summary>
        private PageType _activePage;
        public PageType ActivePage
        {
            get { return _activePage; }
            set { SetProperty(ref _activePage, value); }
        }
        /// <summary>
        /// The numeric values follow the wizard order: select axis, then settings, then running.
        /// </summary>
        public enum PageType
        {
            SelectAxis = 0,
            AxisSetting = 1,
            Running = 2,
        }

        /// <summary>
        /// This view is assigned in the constructor; its Visibility is set to Visible only after
        /// all three pages are registered and navigated.
        /// </summary>
        public MultiTuningMainView MultiTuningMainView { get; set; }
        #endregion

        #region コマンド
        /// <summary>
        /// Created lazily on first read of NextCommand. Its CanExecute is CanNext, which always
        /// returns true, so the command itself is never disabled.
        /// </summary>
        private DelegateCommand nextCommand;
        public ICommand NextCommand
        {
            get
            {
                if (nextCommand == null)
                {
                    nextCommand = new DelegateCommand(this.OnNext, this.CanNext);
                }

                return nextCommand;
            }
        }

        /// <summary>
        /// Created lazily on first read, with CanPrev as its always-true CanExecute.
        /// </summary>
        private DelegateCommand prevCommand;
        public ICommand PrevCommand
        {
            get
            {
                if (prevCommand == null)
                {
                    prevCommand = new DelegateCommand(this.OnPrev, this.CanPrev);
                }

                return prevCommand;
            }
        }

        /// <summary>
        /// Created lazily on first read, with CanCancel as its always-true CanExecute.
        /// </summary>
        private DelegateCommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new DelegateCommand(this.OnCancel, this.CanCancel);
                }

                return cancelCommand;
            }
        }


        /// <summary>
        /// Created lazily on first read, with CanComplete as its always-true CanExecute.
        /// </summary>
        private DelegateCommand completeCommand;
        public ICommand CompleteCommand
        {
            get
            {
                if (completeCommand == null)
                {
                    completeCommand = new DelegateCommand(this.OnComplete, this.CanComplete);
                }

                return completeCommand;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Base name of the resource set used for the window title and all message strings in this
        /// class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>
        /// Only creates the views here; the page view models are built later in AddComponent. The
        /// subscription passes true for keeping the subscriber reference alive, so the event
        /// aggregator holds this instance strongly until Dispose unsubscribes it.
        /// </summary>
        public MultiTuningMainViewModel(IUnityContainer container,
                                        IRegionManager regionManager,
                                        MultiTuningMainView _MultiTuningMainView)
        {
            this._container = container;
            this._regionManager = regionManager;

            // Serviceの取得
            this._eventAggregator = this._container.Resolve<IEventAggregator>();
            this._componentService = this._container.Resolve<IComponentService>();
            this._funcCallService = this._container.Resolve<IFunctionService>();
            this._errorService = this._container.Resolve<IErrorService>();
            this._msgboxService = this._container.Resolve<IMessageBoxService>();
            this._resourceService = this._container.Resolve<IResourceService>();

            this._observableMultiTuningModel = this._container.Resolve<IObservableMultiTuningModel>();

            this.MultiTuningMainView = _MultiTuningMainView;

            // 選択軸選択画面
            this._selectAxisPageView = new MultiTuningSelectAxisPage();

            // 設定ページ
            this._settingPageView = new MultiTuningSettingPage();

            // 実行ページ
            this._runningPageView = new MultiTuningRunningPage();

            // 軸の追加
            this._eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Subscribe(this.AddComponent, true);
        }

        #endregion

        #region 2軸チューニングオープン
        /// <summary>
        /// 2軸チューニングの開始
        /// </summary>
        /// <param name="e">軸のコンポーネントID</param>
        private void AddComponent(AddFunctionEventArgs e)
        {
            // このメインビュー以外はスルー
            if (e.TargetType.Equals(typeof(MultiTuningMainView)) == false) { return; }

            // Only a request carrying exactly one component ID is handled; any other count is
            // ignored silently.
            if (e.IDList.Count != 1) return;

            // 2軸が起動決まっている場合はスルー
            if (this._observableMultiTuningModel.IsInitialized == true) return;

            // The single ID is stored before initialization so the model can be set up for that
            // axis component.
            this._axisComponentId = e.IDList[0];

            // データの初期化に失敗
            if (this._observableMultiTuningModel.InitializeData(this._container, this._axisComponentId) == false)
            {
                // When initialization fails, the view is closed before any axis is locked, so
                // nothing needs to be unlocked here.
                this.viewClose();
                return;
            }
            else
            {
                // Hands Close to the model, which lets the model end the tuning and close this
                // view without going through a button.
                this._observableMultiTuningModel.SetCloseMainViewFunc(this.Close);
            }
            
            // At least two axis settings are required. For example, with a null list or a single
            // axis the view is closed first and then the message box is shown, and no axis is
            // locked.
            if (this._observableMultiTuningModel.AxisSettings == null || this._observableMultiTuningModel.AxisSettings.Count < 2)
            {
                this.viewClose();
                this._msgboxService.ShowMsg(this._resourceService.GetResourceString(this._resxName, "MULTITUNING_MENU_AXISNUMERR_MSG"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // The dialog is owned by the application's main window and centered on it; the owner
            // is activated before the modal dialog opens.
            Window window = Application.Current.MainWindow;
            string title = this._resourceService.GetResourceString(this._resxName, "MULTITUNING_WINDOW_TITLE");
            // The notes view model is built with the container and the value 0, and it is read
            // back after the dialog closes to see whether the user chose to proceed.
            UserControl startnotes = new ucMultiTuningDangerNotesView((new ucMultiTuningDangerNotesViewModel(this._container, 0)));

            // The using block disposes the popup once ShowDialog returns, after the notes result
            // has been read inside it.
            using (ucPopupBaseWindow popup = new ucPopupBaseWindow(title, startnotes, this._container, false))
            {
                popup.Owner = window;
                popup.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Activate();
                popup.ShowDialog();

                // A declined notes dialog closes the view before any locking happens.
                if ((startnotes.DataContext as ucMultiTuningDangerNotesViewModel).IsTuningOpen == false)
                {
                    this.viewClose();
                    return;
                }
            }

            // 軸のファンクション実行停止
            foreach (MultiTuningAxisSetting axis in this._observableMultiTuningModel.AxisSettings)
            {
                // Each axis is locked for the MultiTuning function before any page is set up.
                // RemoveAxis and the catch block below release these locks.
                this._funcCallService.FunctionLock(SigmaFuncExecuteID.MultiTuning, axis.AxisID);
            }

            // 選択軸選択画面
            try
            {
                // Each page view model is set up in the same sequence: resolve it, attach the
                // shared model and the change handler, call Prepare, give it this view model, then
                // bind it to its view and add the view to the region.
                this._selectAxisPageViewModel = this._container.Resolve<IMultiTuningSelectAxisPageViewModel>();
                this._selectAxisPageViewModel.ObservableModel = this._observableMultiTuningModel;
                this._selectAxisPageViewModel.AddPropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                this._selectAxisPageViewModel.Prepare();
                this._selectAxisPageViewModel.SetMainView(this);
                this._selectAxisPageView.DataContext = this._selectAxisPageViewModel;
                // The view is added with a null view name; later navigation finds the pages by the
                // strings "MultiTuningSelectAxisPage", "MultiTuningSettingPage" and
                // "MultiTuningRunningPage".
                this._regionManager.Regions["MultiTuningContentRegion"].Add(this._selectAxisPageView, null, true);

                // 設定ページ
                this._settingPageViewModel = this._container.Resolve<IMultiTuningSettingPageViewModel>();
                this._settingPageViewModel.AddPropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                this._settingPageViewModel.ObservableModel = this._observableMultiTuningModel;
                this._settingPageViewModel.Prepare();
                this._settingPageViewModel.SetMainView(this);
                this._settingPageView.DataContext = this._settingPageViewModel;
                this._regionManager.Regions["MultiTuningContentRegion"].Add(this._settingPageView, null, true);

                // 実行ページ
                this._runningPageViewModel = this._container.Resolve<IMultiTuningRunningPageViewModel>();
                this._runningPageViewModel.AddPropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                this._runningPageViewModel.ObservableModel = this._observableMultiTuningModel;
                this._runningPageViewModel.Prepare();
                this._runningPageViewModel.SetMainView(this);
                this._runningPageView.DataContext = this._runningPageViewModel;
                this._regionManager.Regions["MultiTuningContentRegion"].Add(this._runningPageView, null, true);

                // The step is marked as SelectAxis before navigating, so the wizard starts on the
                // axis-selection page.
                this.ActivePage = PageType.SelectAxis;

                this._regionManager.Regions["MultiTuningContentRegion"].NavigationService.RequestNavigate("MultiTuningSelectAxisPage");

                // 内容領域の表示
                this.MultiTuningMainView.Visibility = Visibility.Visible;
            }
            catch
            {
                // 軸のファンクション実行停止
                foreach (MultiTuningAxisSetting axis in this._observableMultiTuningModel.AxisSettings)
                {
                    // Any exception during page setup is caught here, and every axis is unlocked
                    // so the function locks taken above are released. The exception is not
                    // rethrown, and the view is not made visible.
                    this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.MultiTuning, axis.AxisID);
                }
            }
        }
        #endregion

        #region クローズ
        /// <summary>
        /// ビューのクローズ
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            // This closes the view only when no approved disconnect or delete has already set
            // CanCloseFlg.
            if (this.CanCloseFlg == false)
            {
                this.viewClose();
            }
        }

        /// <summary>
        /// ビューのクローズ
        /// </summary>
        private void viewClose()
        {
            // Asks the function service to close the docking view registered under the
            // MultiTuningMainView type name, then clears the approval flag so the next cycle
            // starts from false.
            this._funcCallService.DockingRegionViewClose(typeof(MultiTuningMainView).ToString(), this);
            this.CanCloseFlg = false;
        }
        #endregion

        #region メモリ解放処理(IDisposable.Dispose相当)
        /// <summary>
        /// Makes a repeated Dispose call a no-op.
        /// </summary>
        bool _disposed = false;
      
        /// <summary>
        /// Uses the standard dispose pattern. When called from the finalizer (disposing false),
        /// only the _disposed flag is set, and regions, events and view models are left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed == true)
                return;

            this._disposed = true;
            if (disposing)
            {
                // Region cleanup runs only when all three views exist and the region is still
                // registered. Each view is removed only if the region contains it, and then the
                // region itself is removed from the manager.
                if (this._selectAxisPageView != null
                    && this._settingPageView != null
                    && this._runningPageView != null
                    && this._regionManager.Regions.ContainsRegionWithName("MultiTuningContentRegion"))
                {
                    IRegion settingRegion = this._regionManager.Regions["MultiTuningContentRegion"];
                    if (settingRegion.Views.Contains(this._selectAxisPageView))
                    {
                        settingRegion.Remove(this._selectAxisPageView);
                    }
                    if (settingRegion.Views.Contains(this._settingPageView))
                    {
                        settingRegion.Remove(this._settingPageView);
                    }
                    if (settingRegion.Views.Contains(this._runningPageView))
                    {
                        settingRegion.Remove(this._runningPageView);
                    }
                    this._regionManager.Regions.Remove("MultiTuningContentRegion");
                }

                // イベント登録解除
                this._eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(this.AddComponent);

                // The change handler is detached before each page view model is disposed, and the
                // field is nulled so a later access cannot reach the disposed instance.
                if (this._selectAxisPageViewModel != null)
                {
                    this._selectAxisPageViewModel.RemovePropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                    this._selectAxisPageViewModel.Dispose();
                    this._selectAxisPageViewModel = null;
                }

                if (this._settingPageViewModel != null)
                {
                    this._settingPageViewModel.RemovePropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                    this._settingPageViewModel.Dispose();
                    this._settingPageViewModel = null;
                }

                if (this._runningPageViewModel != null)
                {
                    this._runningPageViewModel.RemovePropertyChangedEventHandler(this.MultiTuningPropertyChanged);
                    this._runningPageViewModel.Dispose();
                    this._runningPageViewModel = null;
                }

                // The shared model is disposed last, after every page view model that referenced
                // it has been released.
                if (this._observableMultiTuningModel != null)
                {
                    this._observableMultiTuningModel.Dispose();
                    this._observableMultiTuningModel = null;
                }
            }
        }

        /// <summary>
        /// The finalizer passes false, so managed cleanup is skipped when the object was never
        /// disposed explicitly.
        /// </summary>
        ~MultiTuningMainViewModel()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// SuppressFinalize prevents the finalizer from running again after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IDockingAdaptable<IConnectService>メンバ
        /// <summary>
        /// Every connection is allowed; the connect callbacks that follow do nothing.
        /// </summary>
        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        public void BeginConnect(uint nComponentID)
        {
            // 未使用
        }

        public void Connected(uint nComponentID)
        {
            // 未使用
        }

        /// <summary>
        /// 切断を試みる
        /// </summary>
        /// <returns>切断可能ならtrue</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // Refuses the disconnect when any component under nComponentID is a tuned axis. For
            // example, with axis IDs 3 and 4 and a returned list {4}, the message is shown and
            // false is returned without setting CanCloseFlg. An empty list, or a model with no
            // axis settings, falls through to approval.
            List<uint> ids = this._componentService.GetComponentList(nComponentID);
            if (ids.Count > 0)
            {
                // 2軸が起動決まっている場合
                if( this._observableMultiTuningModel.AxisSettings != null)
                {
                    foreach (MultiTuningAxisSetting axis in this._observableMultiTuningModel.AxisSettings)
                    {
                        if (ids.Contains(axis.AxisID) == true)
                        {
                            this._msgboxService.ShowMsg(this._resourceService.GetResourceString(this._resxName, "MULTITUNING_WORKSPACE_DISCONNECTERR_MSG"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            return false;
                        }
                    }
                }
            }

            // Approval is recorded so that BeginDisconnect closes the view.
            this.CanCloseFlg = true;

            return true;
        }

        /// <summary>
        /// 切断処理の開始
        /// </summary>
        public void BeginDisconnect(uint nComponentID)
        {
            // The view is closed at the start of the disconnect only if CanDisconnect approved it.
            int count = this._componentService.GetComponentList(nComponentID).Count;

            if (this.CanCloseFlg == true)
            {
                this.viewClose();
            }
        }

        /// <summary>
        /// 切断処理の完了
        /// </summary>
        public void Disconnected(uint nComponentID)
        {
            // This handles a disconnect that completed without approval from CanDisconnect, in
            // which case the view is closed here.
            if (this.CanCloseFlg == false)
            {
                this.viewClose();
            }
        }
        #endregion

        #region IDockingAdaptable<IDeleteService>メンバ
        /// <summary>
        /// 削除を試みる
        /// </summary>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Uses the same check as CanDisconnect, but with the delete error message. A refusal
            // returns before CanCloseFlg is touched, while success sets it to true.
            bool ret = true;

            List<uint> ids = this._componentService.GetComponentList(nComponentID);
            if (ids.Count > 0)
            {
                if (this._observableMultiTuningModel.AxisSettings != null)
                {
                    foreach (MultiTuningAxisSetting axis in this._observableMultiTuningModel.AxisSettings)
                    {
                        // 2軸が起動決まっている場合
                        if (ids.Contains(axis.AxisID) == true)
                        {
                            this._msgboxService.ShowMsg(this._resourceService.GetResourceString(this._resxName, "MULTITUNING_WORKSPACE_DELETEERR_MSG"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            return false;
                        }
                    }
                }
            }

            int count = ids.Count;

            this.CanCloseFlg = ret;
            return ret;
        }

        /// <summary>
        /// 削除処理の開始
        /// </summary>
        public void Delete(uint nComponentID)
        {
            // The view is closed at the start of the delete only if CanDelete approved it.
            int count = this._componentService.GetComponentList(nComponentID).Count;

            if (this.CanCloseFlg == true)
            {
                this.viewClose();
            }
        }

        /// <summary>
        /// 削除処理の完了
        /// </summary>
        public void Deleted(uint nComponentID)
        {
            // 未使用
        }
        #endregion

        #region ICloseService<IConnectService>メンバ
        /// <summary>
        /// ビューを閉じるか？(アクティブコンテンツのDataContextから確認)
        /// </summary>
        /// <returns>閉じられる場合はtrue</returns>
        public bool CanClose()
        {
            // Closing is allowed when there is no active view or its DataContext is not a page
            // view model; otherwise the page's cancel check decides.
            UserControl page = this.GetActivePage();
            if (page == null) return true;

            IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
            if (pagemodel == null) return true;

            if (pagemodel.CanExecuteCancel() == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// メインビューを閉じる
        /// </summary>
        public void Close()
        {
            // Builds a one-element list holding the model's own axis component ID, so the Contains
            // check in RemoveAxis always succeeds for this call.
            List<uint> idList = new List<uint>();
            idList.Add( this._observableMultiTuningModel.AxisComponentId );
            this.RemoveAxis(idList);
        }
        #endregion

        #region RemoveAxis
        /// <summary>
        /// 軸をRemoveする。
        /// </summary>
        /// <param name="idList"></param>
        private void RemoveAxis(List<uint> idList)
        {
            // Acts only when the list includes this tuning's axis component ID. It then ends the
            // tuning mode that matches the model's Directive, unlocks every axis, and closes the
            // view if no approval flag is set.
            if( idList.Contains(this._observableMultiTuningModel.AxisComponentId ) == true ) 
            {
                // AA/TEX終了
                if( DirectiveMode.Directive == this._observableMultiTuningModel.Directive )
                {
                    // In Directive mode the AA/TEX session is ended; any other mode ends Adv/Tune.
                    this._observableMultiTuningModel.EndAatex();
                }
                else // Adv/Tune
                {
                    this._observableMultiTuningModel.EndAdvTune();
                }

                // 軸のファンクション実行停止
                foreach (MultiTuningAxisSetting axis in this._observableMultiTuningModel.AxisSettings)
                {
                    // Releases the locks taken in AddComponent, one call per axis setting.
                    this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.MultiTuning, axis.AxisID);
                }

                // エラーした場合
                if (this.CanCloseFlg == false)
                {
                    // When a disconnect or delete has been approved, the view is left for
                    // BeginDisconnect or Delete to close.
                    this.viewClose();
                }
            }
        }
        #endregion

        #region ボタン

        #region イベント
        /// <summary>
        /// 次へ -> 設定変更および軸実施画面へ推移
        /// </summary>
        private void OnNext()
        {
            try
            {
                // A second click while this handler is running returns at once. The finally block
                // clears the guard even on the early returns below.
                if (this._btnNext == true) return;
                this._btnNext = true;

                UserControl page = this.GetActivePage();
                if (page == null) return;

                IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                if (pagemodel == null) return;

                // The active page view model can veto the move, for example when its input is not
                // complete.
                if (pagemodel.CanExecuteNext() == false)
                {
                    return;
                }

                // The target page is chosen by identity: select axis goes to settings, and
                // settings goes to running. From the running page, or from an unknown view, the
                // method returns without navigating.
                UserControl activePage = this.GetActivePage();
                if (activePage == null) return;

                string nextPage = string.Empty;
                PageType next = PageType.SelectAxis;
                if ( activePage.Equals(this._selectAxisPageView))
                {
                    nextPage = "MultiTuningSettingPage";
                    next = PageType.AxisSetting;
                }
                else if (activePage.Equals(this._settingPageView))
                {
                    nextPage = "MultiTuningRunningPage";
                    next = PageType.Running;
                }
                else
                {
                    return;
                }

                // Navigation comes first, then the step is recorded, and then all eight button
                // properties are re-raised so the UI re-reads them from the newly active page.
                this._regionManager.Regions["MultiTuningContentRegion"].NavigationService.RequestNavigate(nextPage);
                this.ActivePage = next;

                // These properties are computed rather than stored, so they change only in the UI
                // when these notifications are raised.
                this.OnPropertyChanged(() => this.PrevVisibility);
                this.OnPropertyChanged(() => this.NextVisibility);
                this.OnPropertyChanged(() => this.CancelVisibility);
                this.OnPropertyChanged(() => this.CompleteVisibility);

                this.OnPropertyChanged(() => this.IsEnabledPrev);
                this.OnPropertyChanged(() => this.IsEnabledNext);
                this.OnPropertyChanged(() => this.IsEnabledCancel);
                this.OnPropertyChanged(() => this.IsEnabledComplete);
            }
            catch
            {
                // 処理は行わない。
                return;
            }
            finally
            {
                // Always clears the guard, whether the method returned early, navigated or
                // swallowed an exception.
                this._btnNext = false;
            }
        }


        /// <summary>
        /// 戻る -> 軸選択画面に戻る
        /// </summary>
        private void OnPrev()
        {
            try
            {
                // Uses the same re-entrancy guard as OnNext, here with _btnPrev.
                if (this._btnPrev == true) return;
                this._btnPrev = true;

                UserControl page = this.GetActivePage();
                if (page == null) return;

                IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                if (pagemodel == null) return;

                // The active page view model can refuse the step back.
                if (pagemodel.CanExecutePrev() == false)
                {
                    return;
                }

                UserControl activePage = this.GetActivePage();
                if (activePage == null) return;

                string nextPage = string.Empty;
                PageType next = PageType.SelectAxis;
                // Settings goes back to select axis, and running goes back to settings. From
                // select axis there is no previous page, so the method returns.
                if (activePage.Equals(this._settingPageView))
                {
                    nextPage = "MultiTuningSelectAxisPage";
                    next = PageType.SelectAxis;
                }
                else if (activePage.Equals(this._runningPageView))
                {
                    nextPage = "MultiTuningSettingPage";
                    next = PageType.AxisSetting;
                }
                else
                {
                    return;
                }

                // After navigating, the step is recorded and all eight button properties are
                // re-raised, as in OnNext.
                this._regionManager.Regions["MultiTuningContentRegion"].NavigationService.RequestNavigate(nextPage);
                this.ActivePage = next;


                this.OnPropertyChanged(() => this.PrevVisibility);
                this.OnPropertyChanged(() => this.NextVisibility);
                this.OnPropertyChanged(() => this.CancelVisibility);
                this.OnPropertyChanged(() => this.CompleteVisibility);

                this.OnPropertyChanged(() => this.IsEnabledPrev);
                this.OnPropertyChanged(() => this.IsEnabledNext);
                this.OnPropertyChanged(() => this.IsEnabledCancel);
                this.OnPropertyChanged(() => this.IsEnabledComplete);
            }
            catch
            {
                // 処理は行わない。
                return;
            }
            finally
            {
                // Clears the guard on every exit path.
                this._btnPrev = false;
            }
        }


        /// <summary>
        /// キャンセル
        /// </summary>
        private void OnCancel()
        {
            try
            {
                // Uses the same re-entrancy guard pattern, here with _btnCancel.
                if (this._btnCancel == true) return;
                this._btnCancel = true;

                UserControl page = this.GetActivePage();
                if (page == null) return;

                IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                if (pagemodel == null) return;

                // Uses the same page check as CanClose; the tuning is closed only when the page
                // allows cancelling.
                if (pagemodel.CanExecuteCancel() == false)
                {
                    return;
                }

                // Close ends the tuning mode and unlocks the axes through RemoveAxis.
                this.Close();
            }
            catch
            {
                // 処理は行わない。
                return;
            }
            finally
            {
                // Clears the guard on every exit path, including an exception thrown inside Close.
                this._btnCancel = false;
            }
        }


        /// <summary>
        /// 完了表示
        /// </summary>
        private void OnComplete()
        {
            try
            {
                // Uses the same re-entrancy guard pattern, here with _btnComplete.
                if (this._btnComplete == true) return;
                this._btnComplete = true;

                UserControl page = this.GetActivePage();
                if (page == null) return;

                IMultiTuningPageViewModel pagemodel = page.DataContext as IMultiTuningPageViewModel;
                if (pagemodel == null) return;

                // Completion ends the tuning through the same Close path as Cancel, but only when
                // the page's CanExecuteComplete allows it.
                if (pagemodel.CanExecuteComplete() == false)
                {
                    return;
                }

                this.Close();
            }
            catch
            {
                // 処理は行わない。
                return;
            }
            finally
            {
                // Clears the guard on every exit path.
                this._btnComplete = false;
            }
        }
        #endregion

        #region 状態遷移
        /// <summary>
        /// Always true, so the commands never disable themselves; the page-driven IsEnabled
        /// properties carry the enabled state.
        /// </summary>
        private bool CanNext()
        {
            return true;
        }

        private bool CanPrev()
        {
            return true;
        }

        private bool CanCancel()
        {
            return true;
        }

        private bool CanComplete()
        {
            return true;
        }
        #endregion

        #endregion

        #region Privateメソッド
        /// <summary>
        /// Returns the first non-null active view as a UserControl. If that view is not a
        /// UserControl, the loop still breaks and null is returned, and every caller treats null as
        /// having no page.
        /// </summary>
        private UserControl GetActivePage()
        {
            IViewsCollection views = this._regionManager.Regions["MultiTuningContentRegion"].ActiveViews;
            if (views == null) return null;

            UserControl page = null;
            foreach (var view in views)
            {
                if (view == null) continue;

                page = view as UserControl;
                break;
            }
            return page;
        }

        /// <summary>
        /// Any property change from a page view model re-raises all eight button properties,
        /// whatever the property name. Senders that are not page view models are ignored.
        /// </summary>
        private void MultiTuningPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (sender is IMultiTuningPageViewModel)
            {
                this.OnPropertyChanged(() => this.PrevVisibility);
                this.OnPropertyChanged(() => this.NextVisibility);
                this.OnPropertyChanged(() => this.CancelVisibility);
                this.OnPropertyChanged(() => this.CompleteVisibility);

                this.OnPropertyChanged(() => this.IsEnabledPrev);
                this.OnPropertyChanged(() => this.IsEnabledNext);
                this.OnPropertyChanged(() => this.IsEnabledCancel);
                this.OnPropertyChanged(() => this.IsEnabledComplete);
            }

            return;
        }
        #endregion

    }
}
