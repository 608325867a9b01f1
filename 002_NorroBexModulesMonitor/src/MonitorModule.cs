/*
 * Registers the monitor module's model, grid views and grid view models with the Unity container
 * when Prism initializes the module. The three grid views get a container-controlled lifetime, so
 * every resolve returns one shared instance. The model and view model registrations use Unity's
 * default lifetime, so each resolve creates a new object. The region manager is stored but not
 * used here.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Monitor.Models;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Monitor.Views;

namespace NorroBex.Modules.Monitor
{
    public class MonitorModule : IModule
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public MonitorModule(IUnityContainer container, IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _container = container;
        }

        /// <summary>
        /// Registrations must run before any of these grid views or view models are resolved.
        /// </summary>
        public void Initialize()
        {
            // Model
            _container.RegisterType<IObservableMonitorModel, ObservableMonitorModel>();

            // View
            // 여기서 싱글톤으로 등록하는 이유
            // 오토메이션 메인에서 Monitor를 할 때 편성 모니터와 가장 비슷할 수 있도록 하지만 Model은 싱글톤이기 때문에 자원 참조를 위해 싱글톤으로 한다.
            _container.RegisterType<MonMotionGrid>(new ContainerControlledLifetimeManager());
            // Has no lifetime manager, so each resolve of the interface builds a fresh view model
            // even though the grid view itself is shared.
            _container.RegisterType<IMonMotionGridViewModel, MonMotionGridViewModel>();

            _container.RegisterType<MonStatusGrid>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IMonStatusGridViewModel, MonStatusGridViewModel>();

            // Same pattern as the motion and status grids: a shared view paired with a per-resolve
            // view model.
            _container.RegisterType<MonIOGrid>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IMonIOGridViewModel, MonIOGridViewModel>();
        }
    }
}
