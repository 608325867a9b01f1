/*
 * A WPF user control that hosts the parameter editor. The constructor looks up the window title
 * through the injected resource service and caches it. It then builds an EditParameterViewModel
 * from the container, the region manager and the view itself, and binds that view model as
 * DataContext. The view owns the view model and releases it through the dispose pattern.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.ViewModels;

namespace NorroBex.Modules.SafetyRelated.Views
{
    public partial class EditParameterView : UserControl, ISwView, IDisposable
    {
        private string _Title;                              // タイトルバー
        private IEditParameterViewModel _ViewModel;         // ViewModel
        private IResourceService _ResourceService;          // リソース管理
        private IRegionManager _RegionManager;              // リージョン管理

        public EditParameterView(IResourceService resourceService, IUnityContainer container,
                                 IRegionManager regionManager)
        {
            InitializeComponent();

            _RegionManager = regionManager;
            _ResourceService = resourceService;

            // The title is looked up once by resource base name and key, so Title never queries
            // the service again.
            _Title = _ResourceService.GetResourceString(
                        "NorroBex.Modules.SafetyRelated.Properties.Resources",
                        "PARAMETER_WINDOW_TITLE_ASMX");

            // ViewModel生成,DataContext設定
            _ViewModel = new EditParameterViewModel(container, regionManager, this);
            // The view model exists before it becomes DataContext, so bindings attach to a fully
            // constructed object.
            this.DataContext = _ViewModel;

            // The control itself does not take keyboard focus, though its child elements still
            // can.
            this.Focusable = false;

            _disposed = false;
        }

        #region IDisposable support

        /// <summary>
        /// This flag guards against disposing twice, whether Dispose is called repeatedly or the
        /// finalizer runs afterwards.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EditParameterView()
        {
            // Disposeメソッドが呼び出されていなければ、Finalizerから呼び出される
            this.Dispose(/*disposing =*/ false);
        }

        /// <summary>
        /// リソース破棄
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            // The flag is set before the view model is released. If _ViewModel.Dispose throws, a
            // later call will not retry the release.
            _disposed = true;

            // The view model is touched only on the explicit Dispose path. When running from the
            // finalizer, other managed objects may already have been finalized.
            if (disposing)
            {
                // マネージリソースアクセス
                _ViewModel.Dispose();
                _ViewModel = null;

                // Clearing DataContext detaches the bindings from the disposed view model.
                this.DataContext = null;
            }
        }

        /// <summary>
        /// リソース破棄明示
        /// </summary>
        public void Dispose()
        {
            this.Dispose(/*disposing =*/ true);

            // このインスタンス破棄により除去対象からはずす
            GC.SuppressFinalize(this);
        }

        #endregion
        #region 公開プロパティ

        public string Title { get { return _Title; } }

        public string DockPosition { get { return ""; } }
        #endregion
    }
}
