/*
 * Code-behind for a parameter viewer screen that builds a ParameterViewerViewModel from the
 * injected container and region manager and makes it the DataContext. Like the editing screen, it
 * exposes a localized title, help identifiers and a search flag through ISwView and
 * IHelpParameter. An explicit Dispose releases the view model exactly once and clears the
 * DataContext, and the finalizer only sets the disposed flag.
 */
using System;
using System.Windows.Controls;

using C1.WPF.FlexGrid;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ViewModels;
using NorroBex.Modules.Parameter.Properties;
using NorroBex.Modules.Parameter.Models;


namespace NorroBex.Modules.Parameter.Views
{
    /// <summary>
    /// ParameterViewerView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ParameterViewerView : UserControl, ISwView,IHelpParameter, IDisposable
    {
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IRegionManager _regionManager;
        private IParameterViewModel _pvm;
        private readonly string _Title;
        private bool _disposed;
        private bool _nextFind;
        private string _helpFileName = "0217";
        /// <summary>
        /// These help identifiers start with the same defaults as ParameterView and can be
        /// overwritten through HelpFileName and HelpIdName.
        /// </summary>
        private string _helpIdName = "ID10079";

        public ParameterViewerView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            this._regionManager = regionManager;
            _container = container;
            _resourceService = resourceService;
            // The title comes from the module's resource set under the PARAMETER_TITLE key and is
            // fixed for the view's lifetime.
            this._Title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName , "PARAMETER_TITLE");
            // Unlike ParameterView, this view model receives only the container and region
            // manager, not the view itself.
            _pvm = new ParameterViewerViewModel(_container, _regionManager);
            DataContext = _pvm;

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

        protected virtual void Dispose(bool disposing)
        {
            // Because of this flag, a second Dispose call does nothing and the view model is not
            // disposed twice.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // Only the explicit path disposes the view model and detaches it from bindings; the
            // finalizer path skips managed objects it can no longer rely on.
            if (disposing)
            {
                _pvm.Dispose();
                _pvm = null;
                this.DataContext = null;
            }
        }

        ~ParameterViewerView()
        {
            this.Dispose(false);
        }


        #region IDisposable 멤버

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after explicit cleanup stops the finalizer from running
            // later.
            GC.SuppressFinalize(this);
        }

        #endregion

        public string HelpFileName
        {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }

        public string HelpIdName
        {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }

        public bool NextFind
        {
            get { return this._nextFind; }
            set { this._nextFind = value; }
        }

        #region ISwView 멤버
        /// <summary>
        /// This explicit implementation routes the ISwView contract to the control's own
        /// DataContext, so both refer to one object.
        /// </summary>
        object ISwView.DataContext
        {
            get
            {
                return DataContext;
            }
            set
            {
                DataContext = value;
            }
        }
        #endregion
    }
}
