/*
 * Prism module that wires the CDO monitor into the host application. Its constructor registers the
 * edit grid, category and menu views under the plain region names from CDOMonitorCommon, so Prism
 * creates each view when a region with that name appears. Initialize maps the view-model and model
 * interfaces to their classes in the Unity container. These mappings have no lifetime manager, so
 * each resolve creates a new instance.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Modules.CDOMonitor.Views;
using NorroBex.Modules.CDOMonitor.ViewModels;
using NorroBex.Modules.CDOMonitor.Interface;
using C1.WPF.FlexGridFilter;
using NorroBex.Modules.CDOMonitor.Models;

namespace NorroBex.Modules.CDOMonitor
{
    /// <summary>
    /// Prism creates the module with the container and region manager injected, then calls
    /// Initialize to add the type mappings.
    /// </summary>
    internal class CDOMonitorModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="regionManager">リージョンマネージャー</param>
        public CDOMonitorModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;

            //ビューをリージョンへ登録
            // 編集グリッドビュー
            _regionManager.RegisterViewWithRegion(CDOMonitorCommon.REGION_EDIT, typeof(CDOMonitorEditGridView));
            // カテゴリビュー
            _regionManager.RegisterViewWithRegion(CDOMonitorCommon.REGION_CATEGORY, typeof(CDOMonitorCategoryView));
            // メニュービュー
            _regionManager.RegisterViewWithRegion(CDOMonitorCommon.REGION_MENU, typeof(CDOMonitorMenuView));
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // 編集グリッドビューコンポーネント
            _container.RegisterType<ICDOMonitorEditGridViewModel, CDOMonitorEditGridViewModel>();

            // カテゴリビューコンポーネント
            _container.RegisterType<ICDOMonitorCategoryViewModel, CDOMonitorCategoryViewModel>();

            // メニュービューコンポーネント
            _container.RegisterType<ICDOMonitorMenuViewModel, CDOMonitorMenuViewModel>();

            // CDOMonitorの共通レスポンスをViewModelへ送信
            _container.RegisterType<IObservableCDOMonitorModel, ObservableCDOMonitorModel>();
        }
    }
}
