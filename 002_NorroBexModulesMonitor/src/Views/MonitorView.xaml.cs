/*
 * Hosts the monitor's docking layout with motion, status and I/O anchorables declared in XAML. It
 * creates its own MonitorViewModel and sets it as the DataContext before InitializeComponent, so
 * the XAML bindings already see it. It then resolves the resource service to read its title.
 * MonitorDockingManager exposes the XAML docking manager so code outside the view can reach it.
 * AllDock re-docks any anchorable that floats. Dispose hides the anchorables, clears the docking
 * manager and disposes the view model, with a finalizer as the unmanaged fallback.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.ViewModels;

using System;
using System.Windows.Controls;

using Xceed.Wpf.AvalonDock;

namespace NorroBex.Modules.Monitor.Views
{
    /// <summary>
    /// MonitorView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MonitorView : UserControl, ISwView, IMonitorView, IDisposable
    {
        private readonly IRegionManager _regionManager;
        private readonly IResourceService _resourceService;

        private string _title;
        private MonitorViewModel _mvm;
        private bool _disposed;

        public MonitorView(
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IUnityContainer container)
        {
            _regionManager = regionManager;

            // Created directly instead of resolved, so this view owns the view model and is the
            // one that disposes it.
            _mvm = new MonitorViewModel(eventAggregator, container);
            DataContext = _mvm;

            InitializeComponent();

            // Resolved rather than injected; Unity's Resolve throws if IResourceService is not
            // registered.
            _resourceService = container.Resolve<IResourceService>();
            _title = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "TITLE_MONITOR");
        }

        /// <summary>
        /// win.Title 과는 다른 view 단에서 사용하는 title이다.
        /// </summary>
        public string Title { get => _title; }
        /// <summary>
        /// Dock (왼쪽에 메뉴판있는 윈도우로 도킹)
        /// 기본 왼쪽(empty),오른쪽(r)
        /// </summary>
        public string DockPosition { get => ""; }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls, and the finalizer after an explicit Dispose, do
            // nothing.
            if (_disposed) return;

            _disposed = true;

            // Only on explicit Dispose. From the finalizer, disposing is false and managed objects
            // such as the anchorables and view model are left alone.
            if (disposing)
            {
                // All three anchorables are hidden before the docking manager reference is
                // cleared.
                _MotionAnchorable.Hide(true);
                _StatusAnchorable.Hide(true);
                _IOAnchorable.Hide(true);

                MonitorDockingRegion = null;

                // Disposed and nulled before the DataContext is detached, so the view no longer
                // refers to it.
                _mvm.Dispose();
                _mvm = null;
                DataContext = null;
            }
        }

        ~MonitorView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);

            // Cleanup has already run, so the finalizer is no longer needed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Monitor의 Dock이 생성된 이후 도킹매니저를 Property탈 방식으로 뷰모델에 제공
        /// (Monitor를 Sub Monitor로 사용할 때 도킹매니저를 뷰모델에서 접근하여 사용)
        /// </summary>
        public DockingManager MonitorDockingManager
        {
            // Reads and writes the XAML-named docking manager field directly; a set replaces it,
            // including with null.
            get => MonitorDockingRegion;
            set => MonitorDockingRegion = value;
        }

        // 수동으로 추가 한 도킹들
        public void AllDock()
        {
            // Each anchorable is checked on its own, and ones that are not floating are left as
            // they are.
            if (_MotionAnchorable.IsFloating) _MotionAnchorable.Dock();
            if (_StatusAnchorable.IsFloating) _StatusAnchorable.Dock();
            if (_IOAnchorable.IsFloating) _IOAnchorable.Dock();
        }
    }
}
