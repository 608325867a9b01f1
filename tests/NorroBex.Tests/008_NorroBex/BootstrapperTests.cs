using System;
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
        public static readonly TheoryData<Type> Services = new TheoryData<Type>
        {
            typeof(IResourceService), typeof(IApplicationInfoService), typeof(IMessageBoxService), typeof(IErrorService),
            typeof(IProductInfoService), typeof(IProgressWindowService), typeof(ILaunchService), typeof(IExclusiveControlService),
            typeof(IInterprocessComService), typeof(IUsrsFileService), typeof(ISwfmFileService), typeof(ITableEditFileService),
            typeof(IUcs7FileService), typeof(IMpeProjectFileService), typeof(IComponentService), typeof(IAsmxComponentService),
            typeof(IFunctionProject), typeof(IFunctionService), typeof(ICloseService), typeof(ISaveProjectService),
            typeof(IConnectService), typeof(IFunctionServo), typeof(IFunctionCompatible), typeof(IFunctionConnect),
        };

        /// <summary>A container as Prism's UnityBootstrapper leaves it (event aggregator, region manager), then the Bootstrapper's services.</summary>
        private static IUnityContainer Configure()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingService<IRegionManager>().Object);
            Bootstrapper.RegisterServices(container);
            return container;
        }

        [Theory]
        [MemberData(nameof(Services))]
        public void EveryServiceResolvesToOneSharedInstance(Type service)
        {
            IUnityContainer container = Configure();
            object first = container.Resolve(service);
            Assert.IsAssignableFrom(service, first);
            Assert.Same(first, container.Resolve(service));
        }

        [Fact]
        public void TheFunctionServiceInterfacesShareOneFuncCallService()
        {
            IUnityContainer container = Configure();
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
                Assert.True(typeof(Microsoft.Practices.Prism.Modularity.IModule).IsAssignableFrom(Type.GetType(typeName, true)), typeName);
            }
        }
    }
}
