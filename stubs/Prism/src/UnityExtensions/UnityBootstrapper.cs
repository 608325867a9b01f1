// Stand-in for Prism 5 (Microsoft.Practices.Prism.UnityExtensions.UnityBootstrapper): Run() sets up
// the logger, the module catalog, the Unity container with Prism's default services, the service
// locator, the region adapters and behaviors, the shell and then the modules, in that order; each
// step is an overridable method.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            // No step here checks for null; Prism's Run throws InvalidOperationException when
            // CreateLogger, CreateModuleCatalog or CreateContainer returns null.
            this.Logger = this.CreateLogger();
            this.ModuleCatalog = this.CreateModuleCatalog();
            this.ConfigureModuleCatalog();
            this.Container = this.CreateContainer();
            this.ConfigureContainer();
            this.ConfigureServiceLocator();
            this.ConfigureRegionAdapterMappings();
            this.ConfigureDefaultRegionBehaviors();
            this.Logger.Log("Creating the shell.", Category.Debug, Priority.Low);
            this.Shell = this.CreateShell();
            if (this.Shell != null)
            {
                // The shell's region hosts join the application's region manager.
                RegionManager.SetRegionManager(this.Shell, this.Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                this.InitializeShell();
            }
            this.Logger.Log("Initializing the modules.", Category.Debug, Priority.Low);
            // Prism calls this only when IModuleManager is registered in the container; this stub
            // always calls it.
            this.InitializeModules();
            this.Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected virtual ILoggerFacade CreateLogger()
        {
            return new TextLogger();
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        /// <summary>The container registers itself as IUnityContainer.</summary>
        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>Registers the logger, the catalog and every default service an override has not registered yet.</summary>
        protected virtual void ConfigureContainer()
        {
            this.Container.RegisterInstance<ILoggerFacade>(this.Logger);
            this.Container.RegisterInstance<IModuleCatalog>(this.ModuleCatalog);
            this.RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
            this.RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
            this.RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
            this.RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
            this.RegisterTypeIfMissing(typeof(IRegionViewRegistry), typeof(RegionViewRegistry), true);
            this.RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory), true);
        }

        protected virtual void ConfigureServiceLocator()
        {
            var locator = new UnityServiceLocator(this.Container);
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        /// <summary>Maps ContentControl and ItemsControl hosts (and types derived from them) to their adapters.</summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = this.Container.Resolve<RegionAdapterMappings>();
            // Unlike Prism, which also maps Selector to SelectorRegionAdapter, this stub registers
            // no Selector mapping.
            mappings.RegisterMapping(typeof(ContentControl), this.Container.Resolve<ContentControlRegionAdapter>());
            mappings.RegisterMapping(typeof(ItemsControl), this.Container.Resolve<ItemsControlRegionAdapter>());
            return mappings;
        }

        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            var factory = this.Container.Resolve<IRegionBehaviorFactory>();
            // Only the auto-populate behavior is added; Prism's default list also holds others,
            // such as the region-active-aware, sync-region-context-with-host and
            // region-member-lifetime behaviors.
            factory.AddIfMissing(AutoPopulateRegionBehavior.BehaviorKey, typeof(AutoPopulateRegionBehavior));
            return factory;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            this.Container.Resolve<IModuleManager>().Run();
        }

        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (this.Container.IsRegistered(fromType))
            {
                this.Logger.Log("Type is already registered: " + fromType.Name, Category.Debug, Priority.Low);
                return;
            }
            this.Container.RegisterType(fromType, toType, null, registerAsSingleton ? new ContainerControlledLifetimeManager() : null);
        }
    }
}
