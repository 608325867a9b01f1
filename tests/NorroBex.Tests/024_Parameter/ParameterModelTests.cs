using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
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
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.Parameter.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Parameter editor (024): ObservableParameterModel as ParameterViewModel.AddCompornent and the
    /// edit grid's menus drive it, over FuncCallService, FunctionServo and the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class ParameterModelTests
    {
        private static int _nextIndex = 700;
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly ObservableParameterModel _model;
        private readonly Errors _errors = new Errors();
        private readonly SimAxis _drive;
        private readonly uint _unit;
        private readonly uint _axis;
        private readonly List<uint> _axes;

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

        /// <summary>The errors as the model hands them on (showing them is WPF).</summary>
        private class Errors : List<KeyValuePair<uint, uint>>, IErrorService
        {
            public ErrorResult GetLastError() { return null; }
            public uint GetLastError(uint id) { return FindLast(e => e.Key == id).Value; }
            public void SetError(uint code) { }
            public void SetError(uint id, uint code) { Add(new KeyValuePair<uint, uint>(id, code)); }
            public void SetErrorException(System.Exception exception) { }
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

        public ParameterModelTests()
        {
            IUnityContainer container = _container;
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
            container.RegisterInstance<IFunctionServo>(new FunctionServo(components));
            container.RegisterInstance<IFunctionProject>(new FunctionProject(container, events, components,
                container.Resolve<IFunctionServo>(), container.Resolve<IApplicationInfoService>()));
            container.RegisterInstance<IResourceService>(new Texts());
            container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            container.RegisterInstance<IProductInfoService>(new ProductInfoService(container));
            container.RegisterInstance<IInterprocessComService>(new InterprocessComService(container));
            container.RegisterInstance<IUsrsFileService>(new UsrsFileAccessService(container));
            container.RegisterInstance<IUcs7FileService>(new Ucs7FileAccessService(container));
            container.RegisterInstance<IProgressWindowService>(new Progress());
            container.RegisterInstance<IErrorService>(_errors);
            container.RegisterInstance<IFunctionService>(new FuncCallService(container));
            // The safety adapter (011) reaches the services through the container the program hands it.
            StaticAdapterClass.Container = container;

            // The project holds the backups (temporary files) of its servos.
            Assert.Equal(ProjectMgrErrorCode.OK, container.Resolve<IFunctionProject>().NewProject());
            _unit = components.AddComponent(uint.MaxValue);
            _axis = components.AddComponent(_unit);
            _axes = new List<uint> { _axis };
            _drive = SimDrive.MakeAxis(SimDrive.Models[0], "P0001", "Axis P", 400u, 1, 0, false);
            int index = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), _drive);
            components.SetComponentAxisIndex(_axis, index);
            // As FunctionConnect does: the servo carries the axis index of its first axis.
            components.SetComponentAxisIndex(_unit, index);
            components.GetComponent(_unit).SetIsOnline(true);

            _model = new ObservableParameterModel(container);
        }

        /// <summary>The axis as ParameterViewModel.AddCompornent opens it.</summary>
        private void Open()
        {
            Assert.Equal(1u, _model.ParameterBegin(_axes, SigmaFuncExecuteID.Parameter));
            _model.CategoryInit(_axes);
            Assert.Equal(0u, _model.CheckConnectServo(_unit));
            _model.ParameterEditInit(_axes, false);
            // SetAxisCol: each axis column takes its values (online: read from the drive).
            foreach (uint axis in _axes)
            {
                _model.GetAxisParameterEditlist(_model.DictAxisInfo[axis], false);
            }
        }

        private ItemParameterEditValue Value(uint id)
        {
            return _model.GetParameterInfo(_axis, id);
        }

        [Fact]
        public void ReadingTakesTheDrivesValues()
        {
            Open();
            _drive.Prm(0x100u).Value = 123;
            _drive.Prm(0x50Au).Value = 0x8C20;

            Assert.Equal(1L, _model.ReadAllParameter(_axis));

            Assert.Equal(123u, Value(0x100u).AxisVal);
            // a hex (nibble) parameter keeps its high byte
            Assert.Equal(0x8C20u, Value(0x50Au).AxisVal);
            Assert.False(Value(0x100u).EditFlg);
            Assert.Empty(_errors);
        }

        [Fact]
        public void WritingSendsTheEditedValueToTheDrive()
        {
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 55u, ref changed);
            Assert.True(Value(0x100u).EditFlg);

            // true: without the power-cycle notice (a message box)
            Assert.Equal(1L, _model.WriteEditParameter(_axis, true));

            Assert.Equal(55, _drive.Prm(0x100u).Value);
            Assert.False(Value(0x100u).EditFlg);
        }

        [Fact]
        public void SavingToFlashClearsTheFlashMarks()
        {
            Open();
            Value(0x100u).NeedFlashFlg = true;

            _model.FlashWriteParameter(_axis);

            Assert.False(Value(0x100u).NeedFlashFlg);
        }

        [Fact]
        public void AnExportedUsrsFileImportsTheValuesBackAndOpensInTheViewer()
        {
            Open();
            _drive.Prm(0x100u).Value = 321;
            _model.ReadAllParameter(_axis);
            string file = Path.Combine(Path.GetTempPath(), "param_" + _axis + ".usrs");
            _model.UsrsExport(file, _unit, new List<string> { "Belt" }, 1, 0, false);
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);

            Assert.Equal(0L, _model.UsrsImport(file, _unit, new List<string> { "Belt" }, ref changed));
            Assert.Equal(321u, Value(0x100u).AxisVal);

            // ParameterViewerViewModel: open mode 1 takes the values from the file, not from the drive.
            _drive.Prm(0x100u).Value = 9;
            var viewer = new ObservableParameterModel(_container) { OpenMode = 1, OpenFilePath = file };
            viewer.ParameterBegin(_axes, SigmaFuncExecuteID.ParameterView);
            viewer.CategoryInit(_axes);
            viewer.ParameterEditInit(_axes, false);
            Assert.Equal(321u, viewer.GetAxisParameterEditlist(viewer.DictAxisInfo[_axis], false).Single(x => x.ParameterId == 0x100u && x.ClassNo == 0).AxisVal);
            File.Delete(file);
        }

        [Fact]
        public void AProjectBackupIsSavedReadBackAndDeleted()
        {
            Open();
            _drive.Prm(0x100u).Value = 77;
            _model.ReadAllParameter(_axis);

            Assert.Equal(1L, _model.ProjectSave(_unit, 1, 0, false));
            Assert.Equal(1, _model.GetProjectDataCount(_unit));
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);

            _model.ProjectRead(_unit, 1);
            Assert.Equal(77u, Value(0x100u).AxisVal);

            _model.ProjectDataDelete(_unit, 1);
            Assert.Equal(0, _model.GetProjectDataCount(_unit));
        }

        [Fact]
        public void ComparingWithTheDriveListsTheDrivesValuesBesideTheEditedOnes()
        {
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);
            _drive.Prm(0x100u).Value = 66;
            var servo = new List<ItemParameterEditValue>();

            Assert.Equal(1L, _model.ReadCompareServoParam(_axis, ref servo));

            Assert.Equal(66u, servo.Single(x => x.ParameterId == 0x100u && x.ClassNo == 0).AxisVal);
            Assert.Equal(5u, Value(0x100u).AxisVal);
        }

        [Fact]
        public void CopyingAxisValuesSetsThemOnTheOtherAxis()
        {
            var components = (ComponentManager)_container.Resolve<IComponentService>();
            uint unit2 = components.AddComponent(uint.MaxValue);
            uint axis2 = components.AddComponent(unit2);
            components.SetComponentAxisIndex(axis2, SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex),
                SimDrive.MakeAxis(SimDrive.Models[0], "P0002", "Axis Q", 400u, 2, 0, false)));
            _axes.Add(axis2);
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 44u, ref changed);
            var check = new List<NorroBex.Modules.Parameter.DataItem.ItemAxisCopyCheckInfo>();

            _model.CopyAxisData(1, 1, _model.GetDataModelAxisEditDict(_axis).ToList(), new List<uint> { axis2 }, ref check, false);

            Assert.Equal(44u, _model.GetParameterInfo(axis2, 0x100u).AxisVal);
            Assert.Empty(check);
        }

        [Fact]
        public void UserCategoriesAreKeptInTheirFile()
        {
            var info = new Ucs7FileDataInfo();
            info.GroupName.Add("Gains");
            info.ParameterList.Add(new List<Ucs7ParameterInfoData> { new Ucs7ParameterInfoData { No = "0100", SortBy = "1" } });
            info.SetCustomGroupNum(1);
            string file = Path.Combine(Path.GetTempPath(), "param_" + _axis + ".ucs7");

            _model.Ucs7Copy(info);
            Assert.Equal(0L, _model.Ucs7Export(file));
            Ucs7FileDataInfo read;
            Assert.Equal(0L, _model.Ucs7Import(file, out read));

            Assert.Equal("Gains", read.GroupName.Single());
            Assert.Equal("0100", read.ParameterList[0].Single().No);
            File.Delete(file);
        }
    }
}
