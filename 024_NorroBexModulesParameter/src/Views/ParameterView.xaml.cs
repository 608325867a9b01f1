/*
 * Code-behind for a parameter screen that builds its own ParameterViewModel, passes itself to it,
 * and makes it the DataContext. It gives the shell a localized title, help file and topic
 * identifiers, and a search flag through ISwView and IHelpParameter. An explicit Dispose releases
 * the view model once and clears the DataContext, while the finalizer only marks the view as
 * disposed.
 */
using System;
using System.Windows.Controls;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ViewModels;
using NorroBex.Modules.Parameter.Properties;

namespace NorroBex.Modules.Parameter.Views
{
    /// <summary>
    /// ParameterView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ParameterView : UserControl, ISwView,IHelpParameter, IDisposable
    {
        private IParameterViewModel _pvm;
        private readonly IResourceService _resourceService;
        private readonly IRegionManager _regionManager;
        private readonly string _Title;
        /// <summary>
        /// These are the default help identifiers, and the public setters can replace them at run
        /// time.
        /// </summary>
        private string _helpFileName = "0217";
        private string _helpIdName = "ID10079";
        private bool _disposed;
        private bool _nextFind;

        public ParameterView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            this._regionManager = regionManager;
            _resourceService = resourceService;
            // The title is read once from the module's resource set by base name and stored in a
            // readonly field, so later lookups are not repeated.
            this._Title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, "PARAMETER_TITLE");
            _pvm = new ParameterViewModel(container, regionManager, this);
            DataContext = _pvm;
            Focusable = false;

            _disposed = false;
        }

        public string Title
        {
            get { return _Title; }
        }

        public string DockPosition
        {
            get { return "";  }
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard turns repeated Dispose calls into no-ops, so the view model is disposed
            // at most once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // The view model is touched only on the explicit path, because during finalization it
            // may already have been collected.
            if (disposing)
            {   
                _pvm.Dispose();
                this._pvm = null;
                this.DataContext = null;
            }
          }

        ~ParameterView()
        {
            this.Dispose(false);
        }


        #region IDisposable 멤버

        public void Dispose()
        {
            this.Dispose(true);
            // Once cleanup has run explicitly, the finalizer is skipped.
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
        /// This explicit implementation forwards to the WPF DataContext, so ISwView callers read
        /// and set the same object as bindings.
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
