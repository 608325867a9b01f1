using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Adapter;
using NorroBex.Functions.Project;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.Parameter.Models;

namespace NorroBex.Tests
{
    /// <summary>
    /// One online axis on the drive stand-in, opened in the parameter model (024) as
    /// AssistantViewModel opens it for the I/O signal grids (022).
    /// </summary>
    internal class IOSignalDrive
    {
        private static int _nextIndex = 2400;
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly ObservableParameterModel Model;
        public readonly FunctionServo Servo;
        public readonly Errors HandedOn = new Errors();
        public readonly SimAxis Drive;
        public readonly uint Unit;
        public readonly List<uint> Axes;

        /// <summary>The progress window (WPF) reduced to nothing.</summary>
        private class Progress : IProgressWindowService
        {
            public void CreateProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false) { }
            public void ChangeTypeProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false) { }
            public void ChangeProcessMessage(string sProcessMessage) { }
            public void SetMaxCount(int servoMaxCount, int axisMaxCount, int paramMaxCount = 1) { }
            public void SetAxisMaxCount(int axisMaxCount) { }
            public void SetParamMaxCount(int paramMaxCount) { }
            public void StartServoID(uint servoId) { }
            public void StartAxisID(uint compornentId) { }
            public void StartParamName(string paramNm) { }
            public void ServoCountUp() { }
            public void AxisCountUp() { }
            public void ParamCountUp() { }
            public void ParamCountUpValue(int upValue) { }
            public void ParamCountValue(int nowValue) { }
            public void ShowProgressWindow() { }
            public void CloseProgressWindow(int imode = 1) { }
            public System.EventHandler<CancelTypeArgs> CancelProgressHandler { get; set; }
            public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn) { return DialogResult.None; }
        }

        /// <summary>The errors handed on, as (id, code); showing them is WPF.</summary>
        internal class Errors : List<KeyValuePair<uint, uint>>, IErrorService
        {
            public ErrorResult GetLastError() { return null; }
            public uint GetLastError(uint id) { return FindLast(e => e.Key == id).Value; }
            public void SetError(uint code) { SetError(uint.MaxValue, code); }
            public void SetError(uint id, uint code) { Add(new KeyValuePair<uint, uint>(id, code)); }
            public void SetErrorException(System.Exception exception) { }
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

        public IOSignalDrive()
        {
            IUnityContainer container = Container;
            IEventAggregator events = new EventAggregator();
            var components = new ComponentManager(events);
            container.RegisterInstance<IEventAggregator>(events);
            // Shell regions, message boxes and the connection are not on these paths.
            container.RegisterInstance<IRegionManager>(null);
            container.RegisterInstance<IMessageBoxService>(null);
            container.RegisterInstance<IFunctionConnect>(null);
            container.RegisterInstance<IComponentService>(components);
            container.RegisterInstance<IExclusiveControlService>(new ExclusiveControlService());
            container.RegisterInstance<IFunctionCompatible>(new FunctionCompatible());
            container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(container));
            Servo = new FunctionServo(components);
            container.RegisterInstance<IFunctionServo>(Servo);
            container.RegisterInstance<IFunctionProject>(new FunctionProject(container, events, components, Servo, container.Resolve<IApplicationInfoService>()));
            container.RegisterInstance<IResourceService>(new Texts());
            container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            container.RegisterInstance<IProductInfoService>(new ProductInfoService(container));
            container.RegisterInstance<IInterprocessComService>(new InterprocessComService(container));
            container.RegisterInstance<IUsrsFileService>(new UsrsFileAccessService(container));
            container.RegisterInstance<IUcs7FileService>(new Ucs7FileAccessService(container));
            container.RegisterInstance<IProgressWindowService>(new Progress());
            container.RegisterInstance<IErrorService>(HandedOn);
            container.RegisterInstance<IFunctionService>(new FuncCallService(container));
            StaticAdapterClass.Container = container;
            container.Resolve<IFunctionProject>().NewProject();

            Unit = components.AddComponent(uint.MaxValue);
            uint axis = components.AddComponent(Unit);
            Axes = new List<uint> { axis };
            Drive = SimDrive.MakeAxis(SimDrive.Models[0], "IO001", "Axis IO", 400u, 1, 0, false);
            int index = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), Drive);
            components.SetComponentAxisIndex(axis, index);
            components.SetComponentAxisIndex(Unit, index);
            components.GetComponent(Unit).SetIsOnline(true);
            Model = new ObservableParameterModel(container);
        }

        /// <summary>The axis as AssistantAddCompornent opens it: ParameterBegin, CategoryInit, ParameterEditInit, SetAxisCol.</summary>
        public void Open()
        {
            Model.ParameterBegin(Axes, SigmaFuncExecuteID.Assistant);
            Model.CategoryInit(Axes);
            Model.ParameterEditInit(Axes, false);
            Model.GetAxisParameterEditlist(Model.DictAxisInfo[Axes[0]], false);
        }
    }
}
