// Stand-in for Prism 5 (Microsoft.Practices.Prism.Modularity): IModule, the module catalog and the
// module manager that creates each catalogued module through the container and initializes it.
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        /// <summary>The module classes, in the order they were added.</summary>
        IEnumerable<Type> Modules { get; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> _modules = new List<Type>();

        public IEnumerable<Type> Modules
        {
            get { return this._modules; }
        }

        public ModuleCatalog AddModule(Type moduleType)
        {
            this._modules.Add(moduleType);
            return this;
        }
    }

    public interface IModuleManager
    {
        void Run();
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _catalog;
        private readonly IUnityContainer _container;

        public ModuleManager(IModuleCatalog catalog, IUnityContainer container)
        {
            this._catalog = catalog;
            this._container = container;
        }

        /// <summary>Creates each module (constructor injection) and calls Initialize, in catalog order.</summary>
        public void Run()
        {
            foreach (Type moduleType in new List<Type>(this._catalog.Modules))
            {
                var module = (IModule)this._container.Resolve(moduleType);
                module.Initialize();
            }
        }
    }
}
