/*
 * Registers the function dialog's views and view models with the Unity container when Prism
 * initializes the module. The constructor receives the container and resolves an IFunctionService
 * from it, so that service must already be registered before this module is created. Initialize
 * only records type mappings, and nothing is built until a view or view model is resolved later.
 * Each view's constructor then resolves its own view model from the same container.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;
using NorroBex.Modules.Function.Views;
using NorroBex.Modules.Function.ViewModels;

namespace NorroBex.Modules.Function
{
    public class FunctionModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IFunctionService _funcCallService;
        public FunctionModule(IUnityContainer container)
        {
            _container = container;
            _funcCallService = _container.Resolve<IFunctionService>();
        }

        /// <summary>
        /// モジュールの初期化処理
        /// </summary>
        public void Initialize()
        {
            //UnityへのView、ViewModelの登録
            _container.RegisterType<IFunctionServoView, FunctionServoView>();
            _container.RegisterType<IFunctionAxisView, FunctionAxisView>();
            _container.RegisterType<IFunctionCauseItemView, FunctionCauseItemView>();
            _container.RegisterType<IFunctionCauseMenuView, FunctionCauseMenuView>();
            _container.RegisterType<IFunctionClassicItemView, FunctionClassicItemView>();
            _container.RegisterType<IFunctionClassicMenuView, FunctionClassicMenuView>();
            _container.RegisterType<IFunctionDetailItemView, FunctionDetailItemView>();
            _container.RegisterType<IFunctionDetailMenuView, FunctionDetailMenuView>();
            // Registering the concrete FunctionViewModel with a container-controlled lifetime
            // before mapping the interface to it makes every resolve of IFunctionViewModel return
            // one shared instance; the other mappings carry no lifetime manager, so each resolve
            // builds a new object.
            _container.RegisterType<FunctionViewModel>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFunctionViewModel, FunctionViewModel>();
            _container.RegisterType<IFunctionServoViewModel, FunctionServoViewModel>();
            _container.RegisterType<IFunctionAxisViewModel, FunctionAxisViewModel>();
            _container.RegisterType<IFunctionCauseItemViewModel, FunctionCauseItemViewModel>();
            _container.RegisterType<IFunctionCauseMenuViewModel, FunctionCauseMenuViewModel>();
            _container.RegisterType<IFunctionClassicItemViewModel, FunctionClassicItemViewModel>();
            _container.RegisterType<IFunctionClassicMenuViewModel, FunctionClassicMenuViewModel>();
            _container.RegisterType<IFunctionDetailItemViewModel, FunctionDetailItemViewModel>();
            _container.RegisterType<IFunctionDetailMenuViewModel, FunctionDetailMenuViewModel>();
        }
    }
}
