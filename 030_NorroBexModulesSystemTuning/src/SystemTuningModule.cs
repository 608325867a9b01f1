using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.Interfaces;
using NorroBex.Modules.SystemTuning.Models;
using NorroBex.Modules.SystemTuning.ViewModels;
using NorroBex.Modules.SystemTuning.Views;

namespace NorroBex.Modules.SystemTuning
{
    /// <summary>
    /// Prism module. The main view is opened by FuncCallService; the menu view joins the
    /// SystemTuningMenuRegion of each opened view.
    /// </summary>
    public class SystemTuningModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="regionManager">リージョンマネージャー</param>
        public SystemTuningModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // データモデル
            _container.RegisterType<ISystemTuningDataModel, SystemTuningDataModel>();
            // メニュービューモデル
            _container.RegisterType<ISystemTuningMenuViewModel, SystemTuningMenuViewModel>();
            // メニュービュー
            _regionManager.RegisterViewWithRegion("SystemTuningMenuRegion", typeof(SystemTuningMenuView));
        }
    }
}
