using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;

namespace NorroBex.Tests
{
    /// <summary>
    /// A servo unit with one online axis on the drive stand-in, and the services the function menu
    /// (021) and the workspace (034) resolve.
    /// </summary>
    internal class FunctionDrive
    {
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly ComponentManager Components;
        public readonly FunctionServo Servo;
        public readonly FunctionCompatible Compatible = new FunctionCompatible();
        public readonly Errors HandedOn = new Errors();
        public readonly uint Unit;
        public readonly uint Axis;
        public readonly ushort Index;
        public readonly SimAxis Drive;

        /// <summary>The errors handed on, as (id, code); showing them is WPF.</summary>
        internal class Errors : List<KeyValuePair<uint, uint>>, IErrorService
        {
            public ErrorResult GetLastError() { return null; }
            public uint GetLastError(uint id) { return FindLast(e => e.Key == id).Value; }
            public void SetError(uint code) { SetError(uint.MaxValue, code); }
            public void SetError(uint id, uint code) { Add(new KeyValuePair<uint, uint>(id, code)); }
            public void SetErrorException(System.Exception exception) { SetError((uint)exception.HResult); }
            public void SetCommStatusError(uint id, ExcutiveStatus status) { }
            public void DeleteLatest() { }
            public void DeleteLatest(uint id) { }
            public void DeleteAll() { }
            public void DeleteAll(uint id) { }
            public ErrorInfo GetErrorInfo(uint code) { return null; }
            public void ShowError(ErrorResult result) { }
            public void ShowCommStatusError(ExcutiveStatus status, ErrorResult result) { }
            public void ReSetMessageBoxTitle() { }
        }

        public FunctionDrive()
        {
            IEventAggregator events = new EventAggregator();
            Components = new ComponentManager(events);
            Container.RegisterInstance<IEventAggregator>(events);
            // Shell regions and message boxes are WPF; the paths tested show none.
            Container.RegisterInstance<IRegionManager>(null);
            Container.RegisterInstance<IMessageBoxService>(null);
            Container.RegisterInstance<IComponentService>(Components);
            Container.RegisterInstance<IFunctionCompatible>(Compatible);
            Container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(Container));
            Servo = new FunctionServo(Components);
            Container.RegisterInstance<IFunctionServo>(Servo);
            Container.RegisterInstance<IErrorService>(HandedOn);
            Container.RegisterInstance<IResourceService>(new ResourceService(Container));
            Container.RegisterInstance<IProductInfoService>(new ProductInfoService(Container));
            Container.RegisterInstance<IInterprocessComService>(new InterprocessComService(Container));
            Container.RegisterInstance<IFunctionService>(new FuncCallService(Container));

            Unit = Components.AddComponent(uint.MaxValue);
            Axis = Components.AddComponent(Unit);
            Drive = SimDrive.MakeAxis(SimDrive.Models[0], "W0001", "Axis W", 400u, 1, 0, false);
            Index = SimDrive.Attach(ushort.MaxValue, Drive);
            Components.SetComponentAxisIndex(Axis, Index);
            Components.GetComponent(Unit).SetIsOnline(true);
        }
    }
}
