/*
 * Prism module entry point: the container arrives through the constructor, and when Prism calls
 * Initialize, the trace model and main view model are registered as plain type mappings.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Trace.Models;
using NorroBex.Modules.Trace.ViewModels;

namespace NorroBex.Modules.Trace
{
    /// <summary>
    /// 波形トレースモジュールクラス
    /// </summary>
    public class TraceModule : IModule
    {
        // Unityコンテナ
        private readonly IUnityContainer _container;

        public TraceModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// 初期化メソッド(画面を開くたびに新しいモデルとビューモデルを作る)
        /// </summary>
        public void Initialize()
        {
            // No lifetime manager is given, so Unity uses its transient default and builds a new
            // object on every Resolve.
            _container.RegisterType<TraceModel, TraceModel>();
            _container.RegisterType<TraceMainViewModel, TraceMainViewModel>();
        }
    }
}
