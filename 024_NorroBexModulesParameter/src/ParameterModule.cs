/*
 * Registers the parameter module's views and view models with Prism and Unity. The constructor
 * binds the edit grid, category and menu views to their regions so each region gets its view when
 * it is shown. Initialize, which Prism calls after constructing the module, maps each view-model
 * interface and the observable parameter model interface to a concrete class in the container.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ViewModels;
using NorroBex.Modules.Parameter.Views;

namespace NorroBex.Modules.Parameter
{
    /// <summary>
    /// パラメーターモジュールクラス
    /// </summary>
    internal class ParameterModule : IModule
    {
        // Unityコンテナ
        private readonly IUnityContainer _container;
        // Prism管理クラス
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// 初期化コンストラクタ
        /// シェルのビューを生成し、リージョンにセット
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="regionManager">リージョン管理クラス</param>
        public ParameterModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;

            //モジュール起動時に表示されるViewを登録する
            _regionManager.RegisterViewWithRegion(ParameterCommon.REGION_EDIT, typeof(ParameterEditGridView));
            // Only the three standard regions get views here; the _VIEWER region names in
            // ParameterCommon are not registered by this module.
            _regionManager.RegisterViewWithRegion(ParameterCommon.REGION_CATEGORY, typeof(ParameterCategoryView));
            _regionManager.RegisterViewWithRegion(ParameterCommon.REGION_MENU, typeof(ParameterMenuView));
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public void Initialize()
        {
            //ビューモデルの登録
            _container.RegisterType<IParameterEditGridViewModel, ParameterEditGridViewModel>();
            // RegisterType without a lifetime manager makes every resolve of these interfaces
            // create a new object, so the container shares no instance between resolves.
            _container.RegisterType<IParameterCategoryViewModel, ParameterCategoryViewModel>();
            _container.RegisterType<IParameterMenuViewModel, ParameterMenuViewModel>();
            _container.RegisterType<IObservableParameterModel, Models.ObservableParameterModel>();
        }
    }
}
