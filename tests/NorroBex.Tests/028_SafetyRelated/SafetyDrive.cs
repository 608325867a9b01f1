using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;

namespace NorroBex.Tests
{
    /// <summary>
    /// The container the safety module's models resolve from (as the program registers it), with
    /// a servo unit and its axis connected to the drive stand-in.
    /// </summary>
    internal class SafetyDrive
    {
        private static int _nextIndex = 2800;

        /// <summary>The strings by their keys (the localizing lookup is WPF).</summary>
        private class Texts : IResourceService
        {
            public List<CultureInfo> GetSupportCultureInfo() { return new List<CultureInfo>(); }
            public CultureInfo GetSelectCultureInfo() { return CultureInfo.InvariantCulture; }
            public void ChangeUICulture(string culture, bool autoReflection) { }
            public string GetResourceString(string resxName, string key) { return key; }
            public Icon GetResourceIcon(string resxName, string key) { return null; }
            public Bitmap GetResourceBitmap(string resxName, string key) { return null; }
            public string GetCultureFolderName() { return string.Empty; }
            public int GetSelectLanguage() { return 0; }
            public void SetSelectLanguage(int lcid) { }
        }

        public readonly IUnityContainer Container = new UnityContainer();
        public readonly FunctionServo Servo;
        public readonly uint Axis;
        public readonly ushort Index;

        public SafetyDrive()
        {
            IEventAggregator events = new EventAggregator();
            var components = new ComponentManager(events);
            Servo = new FunctionServo(components);
            Container.RegisterInstance<IEventAggregator>(events);
            Container.RegisterInstance<IComponentService>(components);
            Container.RegisterInstance<IFunctionServo>(Servo);
            Container.RegisterInstance<IResourceService>(new Texts());
            Container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(Container));
            Container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            Container.RegisterInstance<IProductInfoService>(new ProductInfoService(Container));
            Container.RegisterInstance<IInterprocessComService>(new InterprocessComService(Container));
            // The main menu model's SigmaLinkII data model (029) takes these; the safety paths use none.
            Container.RegisterInstance<IRegionManager>(null);
            Container.RegisterInstance<IMessageBoxService>(null);
            Container.RegisterInstance<IProgressWindowService>(null);
            Container.RegisterInstance<ITableEditFileService>(null);
            Container.RegisterInstance<IFunctionProject>(null);
            Container.RegisterInstance<IErrorService>(null);
            Container.RegisterInstance<IFunctionCompatible>(new FunctionCompatible());
            Container.RegisterInstance<IFunctionService>(new FuncCallService(Container));

            uint unit = components.AddComponent(uint.MaxValue);
            Axis = components.AddComponent(unit);
            SimAxis drive = SimDrive.MakeAxis(SimDrive.Models[0], "S0001", "Axis S", 400u, 1, 0, false);
            Index = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), drive);
            components.SetComponentAxisIndex(Axis, Index);
            components.SetComponentAxisIndex(unit, Index);
            components.GetComponent(unit).SetIsOnline(true);
        }

        /// <summary>Writes a safety register of the drive (0 = success, as the callers test).</summary>
        public void Set(uint address, uint value)
        {
            Xunit.Assert.Equal(0u, Servo.YeCommandSetDataIF(Index, address, 2, value, 8));
        }

        /// <summary>Reads a 16-bit safety register of the drive.</summary>
        public ushort Get(uint address)
        {
            byte[] data = new byte[2];
            Xunit.Assert.Equal(0u, Servo.YeCommandGetDataIF(Index, address, 2, ref data));
            return System.BitConverter.ToUInt16(data, 0);
        }
    }
}
