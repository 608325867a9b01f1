using System;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>008 start: the Bootstrapper's container registrations and module catalogue.</summary>
    public class BootstrapperTests
    {
        /// <summary>The shared services the parts resolve from the container.</summary>
        private static readonly Type[] Services =
        {
            typeof(IResourceService), typeof(IApplicationInfoService), typeof(IMessageBoxService), typeof(IErrorService),
            typeof(IProductInfoService), typeof(IProgressWindowService), typeof(ILaunchService), typeof(IExclusiveControlService),
            typeof(IInterprocessComService), typeof(IUsrsFileService), typeof(ISwfmFileService), typeof(ITableEditFileService),
            typeof(IUcs7FileService), typeof(IMpeProjectFileService), typeof(IComponentService), typeof(IAsmxComponentService),
            typeof(IFunctionProject), typeof(IFunctionService), typeof(ICloseService), typeof(ISaveProjectService),
            typeof(IConnectService), typeof(IFunctionServo), typeof(IFunctionCompatible), typeof(IFunctionConnect),
        };

        [Fact]
        public void EveryServiceIsRegisteredAndResolvesToOneSharedInstance()
        {
            // The container as Prism's UnityBootstrapper leaves it (event aggregator, region manager), then the Bootstrapper's services.
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingService<IRegionManager>().Object);
            Bootstrapper.RegisterServices(container);
            foreach (Type service in Services)
            {
                Assert.True(container.IsRegistered(service), service.Name);
            }

            // These two name WPF types, which Mono cannot load: the services that hold them get none.
            container.RegisterInstance<IMessageBoxService>(null);
            container.RegisterInstance<IProgressWindowService>(null);
            foreach (Type service in Services.Where(s => s != typeof(IMessageBoxService) && s != typeof(IProgressWindowService)))
            {
                object instance = container.Resolve(service);
                Assert.IsAssignableFrom(service, instance);
                Assert.Same(instance, container.Resolve(service));
            }
            object funcCall = container.Resolve<IFunctionService>();
            Assert.Same(funcCall, container.Resolve<ICloseService>());
            Assert.Same(funcCall, container.Resolve<ISaveProjectService>());
            Assert.Same(funcCall, container.Resolve<IConnectService>());
        }

        [Fact]
        public void EveryCataloguedModuleIsAnIModule()
        {
            foreach (string typeName in Bootstrapper.ModuleTypeNames)
            {
                Assert.True(typeof(IModule).IsAssignableFrom(Type.GetType(typeName, true)), typeName);
            }
        }
    }
}
