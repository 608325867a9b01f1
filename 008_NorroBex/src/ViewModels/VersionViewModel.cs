/*
 * Backs a version dialog through data binding: the view reads the title, image path and version
 * text, and invokes two commands. LoadedCommand replaces the default title and version with values
 * from the application info service. OkClickCommand sets CloseWindow, a bindable flag the view can
 * watch to close itself. Every property setter goes through SetProperty, which raises change
 * notification only when the value actually changes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using System;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.ViewModels
{
    internal class VersionViewModel : BindableBase, IVersionViewModel, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationInfoService _appInfoService;
        private readonly IUnityContainer _container;

        public VersionViewModel(IUnityContainer container, IApplicationInfoService appInfoService)
        {
            this._appInfoService = appInfoService;
            _container = container;
            // The event aggregator is resolved from the container here rather than being passed in
            // as a constructor parameter.
            _eventAggregator = _container.Resolve<IEventAggregator>();
        }

        #region Declarations
        private bool _closeWindow = false;
        /// <summary>
        /// These defaults are what the view shows until Loaded runs.
        /// </summary>
        private string _imageSource = "../Images/VersionImage.png";
        private string _appTitle = "SigmaWin+Ver7.00";
        private string _version;

        #endregion

        #region Properties
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        public string ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }
        public string AppTitle
        {
            get { return _appTitle; }
            set { SetProperty(ref _appTitle, value); }
        }
        public string Version
        {
            get { return _version; }
            set { SetProperty(ref _version, value); }
        }

        #endregion

        #region Commands
        private DelegateCommand _loadedCommand;
        /// <summary>
        /// The command is created on the first get and cached, so every binding shares one
        /// instance; CanLoaded returns true, so it is always enabled.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (_loadedCommand == null)
                    _loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                return _loadedCommand;
            }
        }
        private DelegateCommand _okClickCommand;
        public ICommand OkClickCommand
        {
            get
            {
                if (_okClickCommand == null)
                    _okClickCommand = new DelegateCommand(OkClick, CanOkClick);
                return _okClickCommand;
            }
        }
        #endregion

        private bool CanLoaded()
        {
            return true;
        }
        private void Loaded()
        {
            // This local variable shadows the property, which is why the assignment below needs
            // this.
            string AppTitle = _appInfoService.GetApplicationTitle();
            this.AppTitle = AppTitle;
            string version = _appInfoService.GetVersion();
            // A null or empty version falls back to fixed text; for example, "7.01.0002" becomes
            // "Version 7.01.0002".
            if (version != "" && version != null)
            {
                Version = "Version " + version;
            }
            else
            {
                Version = "Version 7.00.0000(sample)";
            }
        }
        private bool CanOkClick()
        {
            return true;
        }
        private void OkClick()
        {
            // Once the flag is true, another click raises no change notification, because
            // SetProperty skips equal values.
            CloseWindow = true;
        }
        #region IDisposable Support
        private bool _disposed = false; // デスポーズ呼び出しを検出するには

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose or finalizer calls no-ops.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }

        ~VersionViewModel()
        {
            // The finalizer passes false to Dispose.
            Dispose(false);
        }

        //破棄可能なパターンを正しく実装するために追加されたコード。
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer is no longer needed, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
