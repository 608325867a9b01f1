using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Adapter;
using NorroBex.Functions.Project;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// A servo unit with one online axis on the drive stand-in, and the services the modules
    /// resolve, registered as the program registers them.
    /// </summary>
    internal class FunctionDrive
    {
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly ComponentManager Components;
        public readonly FunctionServo Servo;
        public readonly FunctionCompatible Compatible;
        public readonly Errors HandedOn = new Errors();
        public readonly Progress Steps = new Progress();
        public readonly uint Unit;
        public readonly uint Axis;
        public readonly ushort Index;
        public readonly SimAxis Drive;

        /// <param name="texts">The strings (null: the program's resource service).</param>
        /// <param name="model">The stand-in model of the axis.</param>
        /// <param name="project">With a new project, which holds the backups (temporary files) of its servos.</param>
        public FunctionDrive(IResourceService texts = null, int model = 0, bool project = false)
        {
            Components = Register(Container, texts);
            Servo = (FunctionServo)Container.Resolve<IFunctionServo>();
            Compatible = (FunctionCompatible)Container.Resolve<IFunctionCompatible>();
            if (project)
            {
                Container.RegisterInstance<IFunctionProject>(new FunctionProject(Container, Container.Resolve<IEventAggregator>(),
                    Components, Servo, Container.Resolve<IApplicationInfoService>()));
                Assert.Equal(ProjectMgrErrorCode.OK, Container.Resolve<IFunctionProject>().NewProject());
            }
            // The connection is not on the paths tested.
            Container.RegisterInstance<IFunctionConnect>(null);
            Container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            Container.RegisterInstance<IUsrsFileService>(new UsrsFileAccessService(Container));
            Container.RegisterInstance<IUcs7FileService>(new Ucs7FileAccessService(Container));
            Container.RegisterInstance<ITableEditFileService>(new TableEditFileAccessService(Container));
            Container.RegisterInstance<IProgressWindowService>(Steps);
            Container.RegisterInstance<IErrorService>(HandedOn);
            Container.RegisterInstance<IFunctionService>(new FuncCallService(Container));
            // The safety adapter (011) reaches the services through the container the program hands it.
            StaticAdapterClass.Container = Container;

            Unit = Components.AddComponent(uint.MaxValue);
            Axis = Components.AddComponent(Unit);
            Drive = SimDrive.MakeAxis(SimDrive.Models[model], "W0001", "Axis W", 400u, 1, 0, false);
            Index = SimDrive.Attach(ushort.MaxValue, Drive);
            // As FunctionConnect does: the axis and its servo carry the index.
            Components.SetComponentAxisIndex(Axis, Index);
            Components.SetComponentAxisIndex(Unit, Index);
            Components.GetComponent(Unit).SetIsOnline(true);
        }

        /// <summary>
        /// The services under the function layer, as the program registers them: events, components,
        /// drive functions, application, strings (null: the program's), product, interprocess and
        /// exclusive control. Shell regions and message boxes are WPF (the paths tested show none),
        /// and there is no project.
        /// </summary>
        public static ComponentManager Register(IUnityContainer container, IResourceService texts = null)
        {
            IEventAggregator events = new EventAggregator();
            var components = new ComponentManager(events);
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance<IRegionManager>(null);
            container.RegisterInstance<IMessageBoxService>(null);
            container.RegisterInstance<IComponentService>(components);
            container.RegisterInstance<IFunctionCompatible>(new FunctionCompatible());
            container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(container));
            container.RegisterInstance<IFunctionServo>(new FunctionServo(components));
            container.RegisterInstance<IResourceService>(texts ?? new ResourceService(container));
            container.RegisterInstance<IProductInfoService>(new ProductInfoService(container));
            container.RegisterInstance<IInterprocessComService>(new InterprocessComService(container));
            container.RegisterInstance<IExclusiveControlService>(new ExclusiveControlService());
            container.RegisterInstance<IFunctionProject>(null);
            return components;
        }
    }
}
