/*
 * Prism module entry for tuning: the constructor resolves the function service from the Unity
 * container, and Initialize maps the multi-tuning page view models and the observable model to
 * their interfaces.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning
{
    public class TuningModule : IModule
    {
        private readonly IUnityContainer _container;

        private readonly IFunctionService _funcCallService;

        public TuningModule(IUnityContainer container)
        {
            _container = container;
            // This resolve needs IFunctionService registered before Prism builds the module;
            // otherwise Unity throws.
            _funcCallService = _container.Resolve<IFunctionService>();
        }

        public void Initialize()
        {
            // チューニンググループ各View
            _container.RegisterType<IMultiTuningSelectAxisPageViewModel, MultiTuningSelectAxisPageViewModel>();
            // These are registered without a lifetime manager, so each resolve gives a new
            // instance.
            _container.RegisterType<IMultiTuningSettingPageViewModel, MultiTuningSettingPageViewModel>();
            _container.RegisterType<IMultiTuningRunningPageViewModel, MultiTuningRunningPageViewModel>();

            // マルチチューニングモデル
            _container.RegisterType<IObservableMultiTuningModel, ObservableMultiTuningModel>();
        }
    }
}
