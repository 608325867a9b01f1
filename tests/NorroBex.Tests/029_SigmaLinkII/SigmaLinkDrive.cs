using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.SigmaLinkII.Models;
using NSubstitute;

namespace NorroBex.Tests
{
    /// <summary>
    /// The services the SigmaLinkII data model resolves (as the program registers them), and a
    /// servo unit whose axis is connected to the drive stand-in (one master with its three nodes).
    /// </summary>
    internal class SigmaLinkDrive
    {
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly ComponentManager Components;
        public readonly IErrorService Errors = Substitute.For<IErrorService>();
        public readonly uint Unit;
        public readonly uint Axis;
        public readonly ushort Index;
        public readonly SimAxis Drive;

        public SigmaLinkDrive()
        {
            IEventAggregator events = new EventAggregator();
            Components = new ComponentManager(events);
            // The localizing lookup is WPF: the strings are their keys here.
            IResourceService texts = Substitute.For<IResourceService>();
            texts.GetResourceString(Arg.Any<string>(), Arg.Any<string>()).Returns(c => c.ArgAt<string>(1));
            Container.RegisterInstance<IEventAggregator>(events);
            Container.RegisterInstance<IRegionManager>(null);
            Container.RegisterInstance<IMessageBoxService>(null);
            Container.RegisterInstance<IProgressWindowService>(null);
            Container.RegisterInstance<ITableEditFileService>(null);
            Container.RegisterInstance<IFunctionProject>(null);
            Container.RegisterInstance<IComponentService>(Components);
            Container.RegisterInstance<IResourceService>(texts);
            Container.RegisterInstance<IErrorService>(Errors);
            Container.RegisterInstance<IFunctionServo>(new FunctionServo(Components));
            Container.RegisterInstance<IFunctionCompatible>(new FunctionCompatible());
            Container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(Container));
            Container.RegisterInstance<IProductInfoService>(new ProductInfoService(Container));
            Container.RegisterInstance<IInterprocessComService>(new InterprocessComService(Container));
            Container.RegisterInstance<IFunctionService>(new FuncCallService(Container));

            Unit = Components.AddComponent(uint.MaxValue);
            Axis = Components.AddComponent(Unit);
            Drive = SimDrive.MakeAxis(SimDrive.Models[0], "L0001", "Axis L", 400u, 1, 0, false);
            Index = SimDrive.Attach(ushort.MaxValue, Drive);
            Components.SetComponentAxisIndex(Axis, Index);
            Components.SetComponentAxisIndex(Unit, Index);
            Components.GetComponent(Unit).SetIsOnline(true);
        }

        /// <summary>The data model of the axis page with the drive's Sigma-Link II monitors taken up, as the page starts it.</summary>
        public SigmaLinkIIDataModel Model()
        {
            SigmaLinkIIDataModel model = new SigmaLinkIIDataModel(Container, Axis);
            Xunit.Assert.True(model.GetSigmaLinkIIDBData(Axis));
            return model;
        }
    }
}
