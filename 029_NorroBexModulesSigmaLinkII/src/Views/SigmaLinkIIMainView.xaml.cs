/*
 * Main user control of the module. The constructor hides the control, loads its XAML and stores
 * the injected services. It then takes its title from resources, creates SigmaLinkIIViewModel with
 * itself as an argument and sets it as DataContext. It serves the title, dock position and help
 * identifiers through ISwView and IHelpParameter. Dispose disposes the view model and clears
 * DataContext, while the finalizer path only sets the flag.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.SigmaLinkII.Views
{
    /// <summary>
    /// SigmaLinkIIMainView.xaml の相互作用ロジック
    /// </summary>
    public partial class SigmaLinkIIMainView : UserControl, ISwView, IHelpParameter, IDisposable
    {
        private readonly IResourceService _resourceService;
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        private SigmaLinkIIViewModel _sigmaLinkIIViewModel;

        /// <summary>
        /// Default help file and topic identifiers returned through IHelpParameter; both can be
        /// replaced through their setters.
        /// </summary>
        string _helpFileName = "0217";
        string _helpIdName = "ID10079";

        public SigmaLinkIIMainView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
        {
            // Set Hidden before the XAML loads; nothing in this class sets it back to visible.
            Visibility = Visibility.Hidden;
            InitializeComponent();

            this._resourceService = resourceService;
            this._container = container;
            this._regionManager = regionManager;

            _Title = _resourceService.GetResourceString("NorroBex.Modules.SigmaLinkII.Properties.Resources", "TITLE_MAIN");
            // The view model receives this view instance as its third argument.
            _sigmaLinkIIViewModel = new SigmaLinkIIViewModel(this._container, this._regionManager, this);
            DataContext = _sigmaLinkIIViewModel;

            // The control itself does not take keyboard focus.
            Focusable = false;

            _disposed = false;
        }

        private string _Title;

        #region ISwView Members

        public string Title
        {
            get
            {
                return _Title;
            }

            set
            {
                _Title = value;
            }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public String DockPosition
        {
            get
            {
                return "";
            }
        }

        #endregion


        #region Dispose処理
        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // The flag is set before any work, so a re-entrant or repeated call returns at once.
            _disposed = true;

            if (disposing)
            {
                if (_sigmaLinkIIViewModel != null)
                {
                    _sigmaLinkIIViewModel.Dispose();
                    _sigmaLinkIIViewModel = null;
                }

                // Runs only on explicit disposal. The finalizer thread must not touch WPF objects,
                // because they belong to their creating thread.
                DataContext = null;
            }
        }

        ~SigmaLinkIIMainView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
			Dispose(true);
            // After an explicit Dispose, the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IHelpParameter メンバ
        public string HelpFileName
        {
            get
            {
                return _helpFileName;
            }
            set
            {
                _helpFileName = value;
            }
        }

        public string HelpIdName
        {
            get
            {
                return _helpIdName;
            }
            set
            {
                _helpIdName = value;
            }
        }

        /// <summary>
        /// Stored for IHelpParameter and not read in this class.
        /// </summary>
        private bool _nextFind;

        public bool NextFind
        {
            get
            {
                return _nextFind;
            }
            set
            {
                _nextFind = value;
            }
        }
        #endregion
    }
}
