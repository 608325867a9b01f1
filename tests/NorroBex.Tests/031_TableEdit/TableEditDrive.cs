using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Project;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// A servo unit with one axis of a stand-in model (NBX-S01A unless told), the services the table editor (031)
    /// resolves, and its model opened as TableEditViewModel.AddComponent opens it. The layouts
    /// (Database\Add\TENBX-S01A_0, Database\ProductDatabase for the other models) ship with 031 and
    /// are found through the DataPath the installer writes.
    /// </summary>
    internal class TableEditDrive : IDisposable
    {
        private const string SubKey = @"SOFTWARE\Ixbeza electric corp.\SigmaWinPlus7";
        private const string Key = @"HKEY_LOCAL_MACHINE\" + SubKey;
        private readonly object _oldDataPath = Registry.GetValue(Key, "DataPath", null);
        private static int _nextIndex = 760;
        public readonly IUnityContainer Container = new UnityContainer();
        public readonly ComponentManager Components;
        public readonly Errors HandedOn = new Errors();
        public readonly uint Unit;
        public readonly uint Axis;
        public readonly SimAxis Drive;
        public ObservableTableEditModel Model;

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
            public EventHandler<CancelTypeArgs> CancelProgressHandler { get; set; }
            public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn) { return DialogResult.None; }
        }

        /// <summary>The errors handed on, as (id, code); showing them is WPF.</summary>
        internal class Errors : List<KeyValuePair<uint, uint>>, IErrorService
        {
            public ErrorResult GetLastError() { return null; }
            public uint GetLastError(uint id) { return FindLast(e => e.Key == id).Value; }
            public void SetError(uint code) { SetError(uint.MaxValue, code); }
            public void SetError(uint id, uint code) { Add(new KeyValuePair<uint, uint>(id, code)); }
            public void SetErrorException(Exception exception) { SetError((uint)exception.HResult); }
            public void SetCommStatusError(uint id, ExcutiveStatus status) { SetError(id, 0x31000000u + (uint)status); }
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

        public TableEditDrive(int model = 0)
        {
            // The installer's data folder: the layout databases are copied beside the tests.
            Registry.SetValue(Key, "DataPath", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));

            IEventAggregator events = new EventAggregator();
            Components = new ComponentManager(events);
            var container = Container;
            container.RegisterInstance<IEventAggregator>(events);
            // Shell regions and message boxes are WPF; the paths tested show none.
            container.RegisterInstance<IRegionManager>(null);
            container.RegisterInstance<IMessageBoxService>(null);
            container.RegisterInstance<IFunctionConnect>(null);
            container.RegisterInstance<IComponentService>(Components);
            container.RegisterInstance<IExclusiveControlService>(new ExclusiveControlService());
            container.RegisterInstance<IFunctionCompatible>(new FunctionCompatible());
            container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(container));
            container.RegisterInstance<IFunctionServo>(new FunctionServo(Components));
            container.RegisterInstance<IFunctionProject>(new FunctionProject(container, events, Components,
                container.Resolve<IFunctionServo>(), container.Resolve<IApplicationInfoService>()));
            container.RegisterInstance<IResourceService>(new Texts());
            container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            container.RegisterInstance<IProductInfoService>(new ProductInfoService(container));
            container.RegisterInstance<IInterprocessComService>(new InterprocessComService(container));
            container.RegisterInstance<IProgressWindowService>(new Progress());
            container.RegisterInstance<IErrorService>(HandedOn);
            container.RegisterInstance<IFunctionService>(new FuncCallService(container));
            container.RegisterInstance<ITableEditFileService>(new TableEditFileAccessService(container));

            // The project holds the backups (temporary files) of its servos.
            Assert.Equal(ProjectMgrErrorCode.OK, container.Resolve<IFunctionProject>().NewProject());
            Unit = Components.AddComponent(uint.MaxValue);
            Axis = Components.AddComponent(Unit);
            Drive = SimDrive.MakeAxis(SimDrive.Models[model], "T0001", "Axis T", 400u, 1, 0, false);
            ushort index = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), Drive);
            // As FunctionConnect does: the axis and its servo carry the index and the axis info.
            Components.SetComponentAxisIndex(Axis, index);
            Components.SetComponentAxisIndex(Unit, index);
            var info = new EvlavanServoAXIS_INFO();
            Assert.Equal(1u, container.Resolve<IFunctionServo>().YeGetConnectAxisInfoIF(index, ref info));
            Components.SetComponentAxisInfo(Axis, info);
            Components.GetComponent(Unit).SetIsOnline(true);
        }

        /// <summary>
        /// The editor (open mode 0) on function 1, as TableEditViewModel.AddComponent opens it:
        /// begin, then init (layout, cells). Its parameter check (CheckParamValue) holds a WPF
        /// dialog, and passes at once for this series.
        /// </summary>
        public ObservableTableEditModel Open()
        {
            var slots = new List<uint> { Axis };
            Model = new ObservableTableEditModel(Container);
            Model.OpenMode = 0;
            Model.FunctionNo = 1u;
            Model.Extension = string.Empty;
            Assert.Equal(1u, Model.TableEditBegin(slots));
            Model.TableEditInit(slots);
            return Model;
        }

        /// <summary>Puts the DataPath back as it was.</summary>
        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, true))
            {
                if (_oldDataPath == null)
                {
                    key.DeleteValue("DataPath", false);
                }
                else
                {
                    key.SetValue("DataPath", _oldDataPath);
                }
            }
        }

        /// <summary>The cell of parameter id in the first table of frame 0.</summary>
        public ItemParameterEditValue Cell(uint id)
        {
            object tag = null;
            Model.SetBindColumn(Axis, 0, 0, 0, ref tag);
            return ((List<ItemParameterEditValue>)tag).Find(c => c.ParameterId == id);
        }
    }
}
