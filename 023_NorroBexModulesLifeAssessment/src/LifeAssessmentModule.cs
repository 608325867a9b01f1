/*
 * A Prism module whose Initialize maps three interfaces (the assessment view model, the panel view
 * model and the observable model) to their concrete classes in the Unity container. Code that
 * later resolves one of these interfaces gets the matching implementation. Both the container and
 * the region manager come in through constructor injection.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.LifeAssessment
{
    internal class LifeAssessmentModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public LifeAssessmentModule(IUnityContainer container, IRegionManager regionManager)
        {
            this._container = container;
            this._regionManager = regionManager;
        }

        public void Initialize()
        {
            // No lifetime manager is given, so Unity's default applies and each resolve creates a
            // new instance rather than sharing one.
            _container.RegisterType<NorroBex.Modules.LifeAssessment.Interface.ILifeAssessmentViewModel, NorroBex.Modules.LifeAssessment.ViewModels.LifeAssessmentViewModel>();
            _container.RegisterType<NorroBex.Modules.LifeAssessment.Interface.ILifeAssessmentPanelViewModel, NorroBex.Modules.LifeAssessment.ViewModels.LifeAssessmentPanelViewModel>();
            _container.RegisterType<NorroBex.Modules.LifeAssessment.Interface.IObservableLifeAssessmentModel, NorroBex.Modules.LifeAssessment.Models.ObservableLifeAssessmentModel>();
        }
    }
}
