/*
 * Holds the table-edit menu's tab title and the visibility of servo-only items, both driven by the
 * open mode. Setting OpenMode to viewer mode fills the title from resources and collapses the
 * servo-only items. Loaded then replaces the title with the servo name from the model, and a later
 * locale change switches it back to the localized mode label. The model must be assigned through
 * ObservableTableEditModel before Loaded runs, and Dispose removes the locale subscription and
 * drops the commands.
 */
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using System;
using System.Windows.Input;
using System.Runtime.ExceptionServices;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public class TableEditMenuViewModel : BindableBase, ITableEditMenuViewModel, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;

        public readonly IResourceService _resourceService;

        private IObservableTableEditModel _observableTableEditModel;
        private DelegateCommand loadedCommand;

        private DelegateCommand unloadedCommand;

        private int _openMode = 0;
        public int OpenMode
        {
            get { return _openMode; }
            set
            {
                // Only viewer mode changes anything beyond the stored value; usual mode keeps the
                // empty title and the Visible setting until Loaded runs.
                if (value == TableEditCommon.OPEN_MODE_VIEWER)
                {
                    // Viewerで起動
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MENU_TAB_VIEWER");
                    ServoOnlyVisibility = System.Windows.Visibility.Collapsed.ToString();
                }
                _openMode = value;
            }
        }

        private string _servoTabNm = string.Empty;

        public string ServoTabNm
        {
            get { return _servoTabNm; }
            set { SetProperty(ref _servoTabNm, value); }
        }

        /// <summary>
        /// Visibility is exposed as the enum's name string, for example "Visible" or "Collapsed".
        /// </summary>
        private string _servoOnlyVisibility = System.Windows.Visibility.Visible.ToString();

        public string ServoOnlyVisibility
        {
            get { return _servoOnlyVisibility; }
            set { SetProperty(ref _servoOnlyVisibility, value); }
        }

        public ICommand LoadedCommand
        {
            get
            {
                // Created lazily on first read and reused afterwards, with a can-execute check
                // that always returns true.
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return loadedCommand;
            }
        }

        public ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }


        public TableEditMenuViewModel(IEventAggregator eventAggregator,
                                      IResourceService resourceService,
                                      IComponentService componentService,
                                      IFunctionService funcCallService)
        {
            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _resourceService = resourceService;

            // The true argument has Prism keep a strong reference to this subscriber, so the
            // subscription lasts until Dispose unsubscribes it.
            _eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(LocaleChanged, true);
        }

        private void Unloaded()
        {
        }

        private void Loaded()
        {
            // Any other OpenMode leaves the title as it is. In viewer mode every "0000-" in the
            // name is removed, so "0000-A1" becomes "A1".
            switch (OpenMode)
            {
                case TableEditCommon.OPEN_MODE_USUALLY:
                    ServoTabNm = _observableTableEditModel.ServoInfo.ServoName;
                    break;
                case TableEditCommon.OPEN_MODE_VIEWER:
                    ServoTabNm = _observableTableEditModel.ServoInfo.ServoName.Replace("0000-", string.Empty);
                    break;
                default:
                    break;
            }
        }

        private void LocaleChanged(string culture)
        {
            // The culture argument is unused; the resource service supplies the text, and the
            // title becomes the mode label instead of the servo name that Loaded set.
            switch (OpenMode)
            {
                case TableEditCommon.OPEN_MODE_USUALLY:
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MENU_TAB_USUALLY");
                    break;
                case TableEditCommon.OPEN_MODE_VIEWER:
                    ServoTabNm = _resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MENU_TAB_VIEWER");
                    break;
                default:
                    break;
            }
        }

        public IObservableTableEditModel ObservableTableEditModel { set => _observableTableEditModel = value; }

        private ICommand _menuCommand;

        public ICommand MenuCommand
        {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value); }
        }

        public ItemMenuEnabled MenuEnabled { get; set; }

        #region ITableEditMenuViewModel

        public bool CanClose()
        {
            // Always allows closing, and Close has nothing to release.
            return true;
        }

        public void Close()
        {
        }

        #endregion

        private bool _disposed = false;

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return at once; only an explicit Dispose (disposing true) removes the
            // subscription and the commands, because the finalizer path only sets the flag.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                _eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(LocaleChanged);

                loadedCommand = null;
                unloadedCommand = null;
                _menuCommand = null;
            }
        }

        ~TableEditMenuViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
