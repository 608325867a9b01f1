using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Modules.AnomalyDetection.ViewModels;
using NorroBex.Modules.AnomalyDetection.Views;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Services;

namespace NorroBex.Modules.AnomalyDetection
{
    /// <summary>
    /// Prism module entry point. Initialize registers nothing, so the views are built with their
    /// own constructors.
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
        }
    }
}
