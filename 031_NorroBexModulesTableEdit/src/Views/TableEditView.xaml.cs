/*
 * Hosts the table-edit screen and supplies ISwView and IHelpParameter values through simple
 * properties. The constructor loads the XAML and reads the title from the module's resource set.
 * It then builds its own TableEditViewModel, passing the container, region manager and itself, and
 * sets that view model as DataContext. Dispose follows the standard pattern: only the explicit
 * call disposes the view model and clears DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.ViewModels;
using NorroBex.Modules.TableEdit.Interface;

namespace NorroBex.Modules.TableEdit.Views
{
    /// <summary>
    /// TableEditView.xaml の相互作用ロジック
    /// </summary>
    public partial class TableEditView : UserControl, ISwView, IHelpParameter, IDisposable
    {
        private readonly IResourceService _resourceService;
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private ITableEditViewModel _tableEditViewModel;

        private String  _Title;
        private bool    _disposed;

        private bool    _nextFind;

        #region ヘルプ情報
        private string _helpFileName = "0217";  // ←ヘルプのファイルの英語名（拡張子は.htmlね）
        private string _helpIdName = "ID10079"; // ←FindName
        #endregion

        public TableEditView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
        {
            // Starts hidden; nothing in this class makes it visible.
            Visibility = Visibility.Hidden;

            InitializeComponent();

            _resourceService = resourceService;
            _container = container;
            _regionManager = regionManager;

            _Title = _resourceService.GetResourceString(NorroBex.Modules.TableEdit.TableEditCommon.RESOURCE_NAME, "TABLEEDIT_TITLE");
            // Built directly rather than resolved, so the Unity registration of
            // ITableEditViewModel is not used here.
            _tableEditViewModel = new TableEditViewModel(_container, _regionManager, this);
            DataContext = _tableEditViewModel;
            // Stops the control itself from taking keyboard focus; child elements can still
            // receive it.
            Focusable = (false);
            
            _disposed       = (false);
        }
		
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

        public string DockPosition
        {
            get
            {
                // Always empty.
                return "";
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops.
            if (_disposed)  return;

            _disposed = true;
            // The finalizer path passes false and skips the view model, since managed objects may
            // already be finalized by then.
            if (disposing)
            {
                _tableEditViewModel.Dispose();
                _tableEditViewModel = null;
                DataContext = null;
            }
        }

        ~TableEditView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        #region ヘルプ情報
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
        /// Plain flag for the help interface; this class never reads it.
        /// </summary>
        public bool NextFind
        {
            get { return this._nextFind; }
            set { this._nextFind = value; }
        }
        #endregion

    }
}
