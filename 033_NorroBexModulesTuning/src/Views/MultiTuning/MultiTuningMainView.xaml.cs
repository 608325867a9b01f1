/*
 * Hosts the multi-axis tuning screen. The constructor loads the XAML, reads the window title from
 * the tuning resources, creates the main view model with this view passed to it, and makes that
 * view model the data context. Calling Dispose releases the view model and clears the data context
 * once; later calls do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Events;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Interaction logic for MultiTuningMainView.xaml
    /// </summary>
    public partial class MultiTuningMainView : UserControl, ISwView, IDisposable
    {
        private readonly IResourceService _resourceService;
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Owned by this view: it is created in the constructor, then disposed and nulled in
        /// Dispose(true).
        /// </summary>
        private IMultiTuningMainViewModel _MultiTuningMainViewModel;

        private string _Title;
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
        public string DockPosition { get { return ""; } }

        private bool _disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resourceService"></param>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public MultiTuningMainView(IResourceService resourceService,
                                    IUnityContainer container,
                                    IRegionManager regionManager)
        {
            // The view is hidden before its XAML loads.
            Visibility = Visibility.Hidden;
            InitializeComponent();
            _resourceService = resourceService;
            _container = container;
            _regionManager = regionManager;
            _Title = _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_WINDOW_TITLE");

            _MultiTuningMainViewModel = new MultiTuningMainViewModel(_container,_regionManager,this);

            this.DataContext = _MultiTuningMainViewModel;

            Focusable = true;
            IsTabStop = true;

            _disposed = false;
        }

        /// <summary>
        /// The finalizer path only marks the view disposed; the view model is released only by an
        /// explicit Dispose call.
        /// </summary>
        ~MultiTuningMainView()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Skips the finalizer, since the view model has already been released.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Set before releasing, so a second call returns at the check above.
            _disposed = true;
            if (disposing)
            {
                _MultiTuningMainViewModel.Dispose();
                _MultiTuningMainViewModel = null;
                this.DataContext = null;
            }
        }
    }
}
