using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Ripple
{
    /// <summary>
    /// Prism module entry; Initialize registers nothing, so the module adds no views or services
    /// when loaded.
    /// </summary>
    public class RippleModule : IModule
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public RippleModule(IUnityContainer container, IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _container = container;
        }

        public void Initialize()
        {
        }
    }
}
