/*
 * Provides the shared base for the step pages of the multi-tuning sequence. It supplies default
 * enable and visibility flags for the Next, Prev, Cancel and Complete buttons, matching CanExecute
 * hooks, and lifecycle entry points that derived pages override. Prism navigation calls are
 * forwarded to the abstract OnMoveTo and OnMoveFrom, so each page attaches and detaches its own
 * handlers there. The observable model comes in through the write-only ObservableModel setter and
 * the owning main view model through SetMainView, and both must be set before Close or
 * GetOwnerWindow run. Disconnected, Deleted and Close all route component ids into RemoveAxis.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using System.Collections.Generic;
using System.Linq;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using System.Windows;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    public abstract class MultiTuningPageViewModel : BindableBase, IMultiTuningPageViewModel, IDisposable, INavigationAware
    {
        #region Fields
        protected readonly IUnityContainer _container;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IResourceService _resourceService;
        protected readonly IFunctionService _funcCallService;
        protected readonly IErrorService _errorService;
        /// <summary>
        /// Shared with derived pages; it stays null until the ObservableModel setter is called, and
        /// derived members dereference it without a check.
        /// </summary>
        protected IObservableMultiTuningModel _observableModel;
        #endregion

        #region Create and Destroy
        /// <summary>
        /// Set by Dispose(bool) on its first call so that later calls return early.
        /// </summary>
        protected bool _disposed;
        protected abstract void OnMoveTo(NavigationContext navigationContext);
        protected abstract void OnMoveFrom(NavigationContext navigationContext);
        #endregion

        #region Enable
        /// <summary>
        /// Every button is enabled by default, but the IsVisible defaults below are false, so a
        /// page must override the visibility property to show a button at all.
        /// </summary>
        public virtual bool IsEnabledNext { get { return true; } }
        public virtual bool IsEnabledPrev { get { return true; } }
        public virtual bool IsEnabledCancel { get { return true; } }
        public virtual bool IsEnabledComplete { get { return true; } }
        #endregion

        #region Visible
        public virtual bool IsVisibleNext { get { return false; } }
        public virtual bool IsVisiblePrev { get { return false; } }
        public virtual bool IsVisibleCancel { get { return false; } }
        public virtual bool IsVisibleComplete { get { return false; } }
        #endregion

        #region MainViewModel
        /// <summary>
        /// MainViewModel
        /// </summary>
        public MultiTuningMainViewModel MainViewModel { get; set; }
        #endregion

        #region Constructor
        public MultiTuningPageViewModel(IEventAggregator eventAggregator, IComponentService componentService, IFunctionService funcCallService, IResourceService resourceService, IUnityContainer container)
        {
            _eventAggregator = eventAggregator;
            _resourceService = resourceService;
            _container = container;
            _funcCallService = funcCallService;
            // The error service is resolved from the container rather than taken as a parameter,
            // so Unity throws during construction if IErrorService has no registration.
            _errorService = _container.Resolve<IErrorService>();

        }
        #endregion

        #region Private Method
        private void RemoveAxis(List<uint> idList)
        {

        }
        #endregion
        #region Public Method

        /// <summary>
        /// ObservableMultiTuningModel
        /// </summary>
        public IObservableMultiTuningModel ObservableModel { set { _observableModel = value; } }

        /// <summary>
        /// 切断された要素削除処理
        /// </summary>
        /// <param name="compIdList"></param>
        public void Disconnected(List<uint> compIdList)
        {
            // Disconnected, Deleted and Close share this path; each hands a list of component ids
            // to RemoveAxis.
            RemoveAxis(compIdList);
        }

        /// <summary>
        /// 軸部品削除実行可否チェック
        /// </summary>
        public bool CanDelete(List<uint> compIdList)
        {
            return true;
        }
        /// <summary>
        /// 軸部品削除処理
        /// </summary>
        /// <param name="compIdList"></param>
        public void Deleted(List<uint> compIdList)
        {
            RemoveAxis(compIdList);
        }
        /// <summary>
        /// Close処理可能状態チェック
        /// </summary>
        public bool CanClose()
        {
            return true;
        }
        /// <summary>
        /// Element削除処理
        /// </summary>
        public void Close()
        {
            // Close wraps the model's single AxisComponentId in a one-item list so it can reuse
            // the same RemoveAxis path as Deleted; it throws a NullReferenceException if
            // ObservableModel was never set.
            List<uint> remIdList = new List<uint>();
            remIdList.Add(_observableModel.AxisComponentId);
            RemoveAxis(remIdList);
        }
        /// <summary>
        /// Element初期化処理
        /// </summary>
        public virtual void Prepare()
        {
        }
        #endregion

        #region dispose
        /// <summary>
        /// The flag check lets the body run only once, whether Dispose or the finalizer gets there
        /// first; here both paths only set the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }

        ~MultiTuningPageViewModel()
        {
            // The finalizer passes false because managed objects may already be finalized at that
            // point.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // Dispose(false) afterwards.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region INavigationAware
        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            OnMoveTo(navigationContext);
        }

        /// <summary>
        /// Returning true tells Prism to reuse this existing instance when navigating to its view
        /// instead of creating a new one.
        /// </summary>
        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
            OnMoveFrom(navigationContext);
        }
        #endregion

        #region PropertyChanged
        /// <summary>
        /// Lets callers that only hold the interface subscribe to the PropertyChanged event
        /// inherited from BindableBase.
        /// </summary>
        public void AddPropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            PropertyChanged += handler;
        }

        public void RemovePropertyChangedEventHandler(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            PropertyChanged -= handler;
        }
        #endregion
        #region Commands
        public virtual bool CanExecutePrev() { return true; }
        public virtual bool CanExecuteNext() { return true; }
        public virtual bool CanExecuteCancel() { return true; }
        public virtual bool CanExecuteComplete() { return true; }
        #endregion
       
        #region MultiTuningView
        public void SetMainView(MultiTuningMainViewModel mainViewModel)
        {
            MainViewModel = mainViewModel;
        }

        public Window GetOwnerWindow()
        {
            Window win = null;
            // The application's main window is the fallback owner; it is replaced only when the
            // view is found inside a floating AvalonDock window.
            win = System.Windows.Application.Current.MainWindow;

            // MainViewModel is dereferenced without a check, so SetMainView must have been called
            // first; if the view's parent is not a DockingManager, the main window is returned.
            var parentWindow = MainViewModel.MultiTuningMainView.Parent as DockingManager;
            if (parentWindow != null)
            {
                foreach (LayoutFloatingWindowControl item in parentWindow.FloatingWindows)
                {
                    var parentWindowWindowModel = item.Model as LayoutAnchorableFloatingWindow;
                    if (parentWindowWindowModel != null)
                    {
                        // Every LayoutAnchorable below the floating window is checked. The loops
                        // never break, so if several floating windows hold the view, the last one
                        // scanned wins.
                        foreach (LayoutAnchorable pair in parentWindowWindowModel.Descendents().OfType<LayoutAnchorable>())
                        {
                            if (pair.Content.Equals(MainViewModel.MultiTuningMainView))
                            {
                                // LayoutFloatingWindowControl derives from Window, so the floating
                                // window itself becomes the owner.
                                win = item;
                            }
                        }
                    }
                }
            }

            return win;
        }
        #endregion
    }
}
