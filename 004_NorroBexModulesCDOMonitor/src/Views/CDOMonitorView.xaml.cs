/*
 * A WPF user control that builds its own CDOMonitorViewModel, passing itself in, and uses that
 * view model as its DataContext. It exposes a localized title, settable help file and help id
 * values, and an empty dock position. Dispose disposes the view model once and detaches it from
 * the control.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.Interface;
using NorroBex.Modules.CDOMonitor.ViewModels;

namespace NorroBex.Modules.CDOMonitor.Views
{
    /// <summary>
    /// CDOMonitorView.xaml の相互作用ロジック
    /// </summary>
    public partial class CDOMonitorView: UserControl, ISwView, IHelpParameter, IDisposable
    {
        private string _Title;                              // ビューのタイトル
        private ICDOMonitorViewModel _pvm;                  // ViewModel
        private readonly IResourceService _resourceService; // Localize service
        private IRegionManager _regionManager;
        private bool _disposed;
        private bool _nextFind;
        /// <summary>
        /// These are default help identifiers. Both can be replaced through their public setters.
        /// </summary>
        private string _helpFileName = "0217";
        private string _helpIdName = "ID10079";

        public CDOMonitorView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            _regionManager = regionManager;
            _resourceService = resourceService;
            _Title = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PARAMETER_TITLE");
            // The view creates the view model directly rather than resolving it, so the view owns
            // it and disposes it.
            _pvm = new CDOMonitorViewModel(container, regionManager, this);
            DataContext = _pvm;

            Focusable = false;    //ビューがフォーカスを取らないようにします
            _disposed = false;

        }

        public string Title
        {
            get { return _Title; }
        }

        public string DockPosition
        {
            get { return ""; }
        }

        //Disposeメソッドを追加する
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set first so that a second Dispose call does nothing.
            _disposed = true;

            if (disposing)
            {
                // Free any other managed object here.
                _pvm.Dispose();
                // Clearing the field and the DataContext drops the bindings' source after the view
                // model has been disposed above.
                _pvm = null;
                DataContext = null;
            }
        }

        /// <summary>
        ///  Disposeメソッドを追加する
        /// </summary>
        ~CDOMonitorView()
        {
            // The finalizer passes false, so the view model is not touched from the finalizer
            // thread.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string HelpFileName {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }

        public string HelpIdName {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }

        public bool NextFind {
            get { return _nextFind; }
            set { _nextFind = value; }
        }

        #region ISwView members
        object ISwView.DataContext
        {
            // This explicit interface member forwards to the control's own FrameworkElement
            // DataContext.
            get { return DataContext; }
            set { DataContext = value; }
        }
        #endregion
    }
}
