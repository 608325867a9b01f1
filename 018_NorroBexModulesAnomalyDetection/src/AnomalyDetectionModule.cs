using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Modules.AnomalyDetection.ViewModels;
using NorroBex.Modules.AnomalyDetection.Views;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.AnomalyDetection
{
    /// <summary>
    /// Prism module entry point. The main view is opened by FuncCallService; the pages and models
    /// are built by the main view model.
    /// </summary>
    class AnomalyDetectionModule : IModule
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public AnomalyDetectionModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // STDファイル操作モデル（編集ページが使用）
            _container.RegisterType<IStdFileAccessModel, StdFileAccessModel>();
        }
    }
}
