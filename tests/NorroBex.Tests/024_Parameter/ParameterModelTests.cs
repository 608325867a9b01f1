using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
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
        private readonly IUnityContainer _container;
        /// <summary>
        /// Not readonly because the flash-refusal and initialise tests replace the model after
        /// registering their own servo.
        /// </summary>
        private ObservableParameterModel _model;
        private readonly Errors _errors;
        /// <summary>
        /// The simulated axis; Prm(id).Value is the raw value the model reads from and writes to.
        /// </summary>
        private readonly SimAxis _drive;
        private readonly uint _unit;
        private readonly uint _axis;
        /// <summary>
        /// Axes handed to the model's multi-axis calls; the copy test appends a second axis before
        /// Open.
        /// </summary>
        private readonly List<uint> _axes;

        /// <summary>
        /// xUnit creates a new instance for each test, so no drive, model or axis list is shared
        /// between tests.
        /// </summary>
        public ParameterModelTests()
        {
            var drive = new FunctionDrive(new Texts(), project: true);
            _container = drive.Container;
            _errors = drive.HandedOn;
            _drive = drive.Drive;
            _unit = drive.Unit;
            _axis = drive.Axis;
            _axes = new List<uint> { _axis };
            _model = new ObservableParameterModel(_container);
        }

        /// <summary>The axis as ParameterViewModel.AddCompornent opens it.</summary>
        private void Open()
        {
            // ParameterBegin reports success as 1.
            Assert.Equal(1u, _model.ParameterBegin(_axes, SigmaFuncExecuteID.Parameter));
            _model.CategoryInit(_axes);
            // CheckConnectServo reports the connected unit as 0.
            Assert.Equal(0u, _model.CheckConnectServo(_unit));
            _model.ParameterEditInit(_axes, false);
            // SetAxisCol: each axis column takes its values (online: read from the drive).
            foreach (uint axis in _axes)
            {
                // Each call fills the DictAxisInfo entry's column with values read from the online
                // drive.
                _model.GetAxisParameterEditlist(_model.DictAxisInfo[axis], false);
            }
        }

        /// <summary>
        /// Returns the model's own row for id on the first axis, so setting NeedFlashFlg on the
        /// result changes the model, which the flash tests rely on.
        /// </summary>
        private ItemParameterEditValue Value(uint id)
        {
            return _model.GetParameterInfo(_axis, id);
        }

        [Fact]
        public void ReadingTakesTheDrivesValues()
        {
            Open();
            // Set after Open, so ReadAllParameter must read the drive again to pick these values
            // up.
            _drive.Prm(0x100u).Value = 123;
            _drive.Prm(0x50Au).Value = 0x8C20;

            // ReadAllParameter reports success as 1.
            Assert.Equal(1L, _model.ReadAllParameter(_axis));

            Assert.Equal(123u, Value(0x100u).AxisVal);
            // a hex (nibble) parameter keeps its high byte
            Assert.Equal(0x8C20u, Value(0x50Au).AxisVal);
            // A value that was only read is not marked as edited.
            Assert.False(Value(0x100u).EditFlg);
            Assert.Empty(_errors);
        }

        [Fact]
        public void ReadingOnAServoWithSharedDigitsKeepsTheValueWhenTheirSourceHoldsNoParameters()
        {
            // servo 182: Pn001's shared digits come from the axis at exaddr 1, or from component 1
            // (here the servo itself, which holds no parameters)
            var components = _container.Resolve<IComponentService>();
            ComponentInfo info = components.GetComponentComponentInfo(_unit);
            // Changed before Open, so the model builds the axis for servo type 182.
            info.MDLConInfo.AxisInfo.servo = 182;
            components.SetComponentComponentInfo(_unit, info);
            Open();
            _drive.Prm(0x001u).Value = 0x1023;

            Assert.Equal(1L, _model.ReadAllParameter(_axis));

            // The full value survives even though the shared-digit source has nothing to give.
            Assert.Equal(0x1023u, Value(0x001u).AxisVal);
        }

        [Fact]
        public void WritingSendsTheEditedValueToTheDrive()
        {
            Open();
            var changed = new List<uint>();
            // Sets the model's value and marks the row as edited; changed collects the ids that
            // the change touched.
            _model.AssistantChangeAxisVal(_axis, 0x100u, 55u, ref changed);
            Assert.True(Value(0x100u).EditFlg);

            // true: without the power-cycle notice (a message box)
            Assert.Equal(1L, _model.WriteEditParameter(_axis, true));

            // The drive holds the value and the row is no longer marked as edited.
            Assert.Equal(55, _drive.Prm(0x100u).Value);
            Assert.False(Value(0x100u).EditFlg);
        }

        [Fact]
        public void TheControllerExportWritesTheDrivesOperatorParameters()
        {
            // Set before Open, so both the editor's read and a fresh drive read see 222.
            _drive.Prm(0x100u).Value = 222;
            Open();
            string file = Path.Combine(Path.GetTempPath(), "ctrl_" + _axis + ".usrs");
            var files = _container.Resolve<IUsrsFileService>();

            // ParameterEditGridViewModel.Mpfnc_UsrsFileExport online: the values read from the drive
            // again (MPE read), or those the editor holds
            foreach (bool read in new[] { true, false })
            {
                List<UsrsFileData> data;
                UsrsFileDataInfo info;
                // Export reports success as 0, not 1. read = true reads the drive again, and read
                // = false uses the editor's values; both must give 222.
                Assert.Equal(0L, _model.Mpfnc_UsrsExport(true, file, _axis, 1, 0, read));
                Assert.True(files.ReadFileData(file, out data));
                Assert.True(files.GetFileDataInfo(data, out info));
                // The parameter number is written as the hex text "100" for id 0x100, and the
                // value as decimal text.
                Assert.Equal("222", info.ParameterList[0].Single(p => p.No == "100").Value);
            }
            File.Delete(file);
        }

        [Fact]
        public void TheGearRatioIsCheckedAgainstTheDrivesLimitFormula()
        {
            Open();
            var changed = new List<uint>();

            // Pn20E / Pn210 (1) must stay within 0.001 to 64000.
            _model.AssistantChangeAxisVal(_axis, 0x20Eu, 64000u, ref changed);
            // 64000 is inside the limit, and 64001 is one past the upper bound.
            Assert.True(WithinLimit(0x20Eu));
            _model.AssistantChangeAxisVal(_axis, 0x20Eu, 64001u, ref changed);
            Assert.False(WithinLimit(0x20Eu));
        }

        /// <summary>
        /// The edit grid's limit check (ParameterEditGridViewModel.ParamInfoLimitCheck, a WPF view
        /// model): each quoted keyword of the drive's formula read by the model, then the script run.
        /// </summary>
        private bool WithinLimit(uint id)
        {
            // Every quoted substring of the model's limit script becomes the number that
            // CreateParamRange and GetRangeValue give for it. The remaining text is then evaluated
            // as a C# boolean expression.
            string script = Regex.Replace(_model.GetAxisPrmLimitDict(_axis).Single(l => l.ParameterId == id).Script, "\"[^\"]*\"", keyword =>
            {
                var range = new ItemRange();
                // Every keyword must resolve; an unresolvable keyword fails the test instead of
                // leaving quoted text in the script.
                Assert.True(_model.CreateParamRange(_axis, keyword.Value, ref range));
                return _model.GetRangeValue(_axis, range).ToString();
            });
            // Result blocks until the Roslyn script has evaluated.
            return CSharpScript.EvaluateAsync<bool>(script).Result;
        }

        [Fact]
        public void SavingToFlashClearsTheFlashMarks()
        {
            Open();
            // The flash mark is set by hand, so only FlashWriteParameter can clear it.
            Value(0x100u).NeedFlashFlg = true;

            _model.FlashWriteParameter(_axis);

            Assert.False(Value(0x100u).NeedFlashFlg);
        }

        /// <summary>FunctionServo whose flash save the drive refuses.</summary>
        private class FlashRefusingServo : FunctionServo
        {
            public FlashRefusingServo(IComponentService components) : base(components) { }

            public override uint YePrmSaveFlashIF(uint A_0)
            {
                return 0;
            }
        }

        [Fact]
        public void AFailedFlashSaveKeepsTheFlashMarks()
        {
            // Registered before a new model is built, so the replacement _model runs over the
            // refusing servo.
            _container.RegisterInstance<IFunctionServo>(new FlashRefusingServo(_container.Resolve<IComponentService>()));
            _model = new ObservableParameterModel(_container);
            Open();
            Value(0x100u).NeedFlashFlg = true;

            Assert.NotEqual(1L, _model.FlashWriteParameter(_axis));

            Assert.True(Value(0x100u).NeedFlashFlg);
        }

        /// <summary>
        /// FunctionServo with the confirmation before the initialise (SafetyServoAdapter's warning,
        /// a WPF message box that Mono cannot load) answered OK: the drive's call follows at once.
        /// </summary>
        private class ConfirmedServo : FunctionServo
        {
            private readonly ushort _index;

            public ConfirmedServo(IComponentService components, ushort index) : base(components)
            {
                _index = index;
            }

            public override uint YeUserPrmInitialPrmIF(uint A_0, ushort A_1)
            {
                return Module1.YeUserPrmInitialPrm(_index, A_1);
            }
        }

        [Fact]
        public void InitialisingSetsTheDrivesParametersBackAndReadsThemIn()
        {
            var components = _container.Resolve<IComponentService>();
            // The index comes from the axis component's GetAxisIndex, so the initialise reaches
            // the same simulated axis the test reads.
            _container.RegisterInstance<IFunctionServo>(new ConfirmedServo(components, (ushort)components.GetComponent(_axis).GetAxisIndex()));
            _model = new ObservableParameterModel(_container);
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 55u, ref changed);
            // The edited value 55 goes to the drive first, so the initialise has a changed value
            // to reset.
            Assert.Equal(1L, _model.WriteEditParameter(_axis, true));
            Assert.Equal(55, _drive.Prm(0x100u).Value);

            // ParameterEditGridViewModel.Menu_Servo_Init, the axis menu: type 0 (servo)
            Assert.Equal(1L, _model.InitServo(_axis, 0));

            // After the initialise the drive holds 400 for 0x100, and the model's row shows 400 as
            // well, so the model has read the values in again.
            Assert.Equal(400, _drive.Prm(0x100u).Value);
            Assert.Equal(400u, Value(0x100u).AxisVal);
            Assert.Empty(_errors);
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
            // The model's value is changed to 5 so the import has something to overwrite.
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);

            // Import reports success as 0 and restores the exported 321.
            Assert.Equal(0L, _model.UsrsImport(file, _unit, new List<string> { "Belt" }, ref changed));
            Assert.Equal(321u, Value(0x100u).AxisVal);

            // ParameterViewerViewModel: open mode 1 takes the values from the file, not from the drive.
            _drive.Prm(0x100u).Value = 9;
            // OpenMode and OpenFilePath are set before ParameterBegin, so the viewer opens from
            // the file.
            var viewer = new ObservableParameterModel(_container) { OpenMode = 1, OpenFilePath = file };
            viewer.ParameterBegin(_axes, SigmaFuncExecuteID.ParameterView);
            viewer.CategoryInit(_axes);
            viewer.ParameterEditInit(_axes, false);
            // ClassNo 0 selects the whole-parameter row rather than one of its digit rows.
            Assert.Equal(321u, viewer.GetAxisParameterEditlist(viewer.DictAxisInfo[_axis], false).Single(x => x.ParameterId == 0x100u && x.ClassNo == 0).AxisVal);
            File.Delete(file);
        }

        [Fact]
        public void AProjectBackupIsSavedReadBackAndDeleted()
        {
            Open();
            _drive.Prm(0x100u).Value = 77;
            _model.ReadAllParameter(_axis);

            // ProjectSave reports success as 1 and leaves exactly one backup for the unit.
            Assert.Equal(1L, _model.ProjectSave(_unit, 1, 0, false));
            Assert.Equal(1, _model.GetProjectDataCount(_unit));
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);

            // Slot 1 holds the saved 77, which replaces the edited 5.
            _model.ProjectRead(_unit, 1);
            Assert.Equal(77u, Value(0x100u).AxisVal);

            // Deleting the only backup brings the count back to 0.
            _model.ProjectDataDelete(_unit, 1);
            Assert.Equal(0, _model.GetProjectDataCount(_unit));
        }

        [Fact]
        public void ANewBackupBeyondTheTenthDropsOnlyTheOldest()
        {
            Open();
            var changed = new List<uint>();
            // Twelve saves with the values 1 to 12 leave ten slots, with 12 in slot 1 down to 3 in
            // slot 10, so slot 2 holds 11.
            for (uint i = 1; i <= 12; i++)
            {
                _model.AssistantChangeAxisVal(_axis, 0x100u, i, ref changed);
                Assert.Equal(1L, _model.ProjectSave(_unit, 1, 0, false));
            }
            Assert.Equal(10, _model.GetProjectDataCount(_unit));

            // slot 1 is the newest, slot 2 the one before it
            _model.ProjectRead(_unit, 2);
            Assert.Equal(11u, Value(0x100u).AxisVal);
        }

        [Fact]
        public void ComparingWithTheDriveListsTheDrivesValuesBesideTheEditedOnes()
        {
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 5u, ref changed);
            _drive.Prm(0x100u).Value = 66;
            var servo = new List<ItemParameterEditValue>();

            // The list gets the drive's value (66) while the model's edited value (5) is
            // unchanged.
            Assert.Equal(1L, _model.ReadCompareServoParam(_axis, ref servo));

            Assert.Equal(66u, servo.Single(x => x.ParameterId == 0x100u && x.ClassNo == 0).AxisVal);
            Assert.Equal(5u, Value(0x100u).AxisVal);

            // a hex parameter's digits are listed too, each with the drive's digit
            _drive.Prm(0x50Au).Value = 0x8C20;
            servo = new List<ItemParameterEditValue>();
            Assert.Equal(1L, _model.ReadCompareServoParam(_axis, ref servo));
            Assert.Equal(0x8C20u, servo.Single(x => x.ParameterId == 0x50Au && x.ClassNo == 0).AxisVal);
            // Digit rows are counted from the lowest nibble at position 0: for 0x8C20 the
            // positions are 0, 2, C and 8, so position 2 is 0xC.
            Assert.Equal(0xCu, servo.Single(x => x.ParameterId == 0x50Au && x.ClassNo != 0 && x.ClassPos == 2).AxisVal);
        }

        [Fact]
        public void TheAssistantWritesASingleParameterToTheDrive()
        {
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 66u, ref changed);
            bool powerOff = false, dataErr = false;
            string msg = string.Empty;

            // Only the rows passed in are written; powerOff, dataErr and msg come back by ref and
            // are not checked here.
            _model.WriteCtrlValToServo(_axis, new List<ItemParameterEditValue> { Value(0x100u) }, false, ref powerOff, ref dataErr, ref msg);

            Assert.Equal(66, _drive.Prm(0x100u).Value);
        }

        [Fact]
        public void CopyingAxisValuesSetsThemOnTheOtherAxis()
        {
            // Cast to ComponentManager for AddComponent and SetComponentAxisIndex.
            var components = (ComponentManager)_container.Resolve<IComponentService>();
            // uint.MaxValue is passed as the parent of the new unit, and the axis is added under
            // that unit.
            uint unit2 = components.AddComponent(uint.MaxValue);
            uint axis2 = components.AddComponent(unit2);
            // The index that SimDrive.Attach returns ties axis2 to a newly made simulated axis.
            components.SetComponentAxisIndex(axis2, SimDrive.Attach(ushort.MaxValue,
                SimDrive.MakeAxis(SimDrive.Models[0], "P0002", "Axis Q", 400u, 2, 0, false)));
            _axes.Add(axis2);
            // axis2 is already in _axes, so Open builds both axis columns.
            Open();
            var changed = new List<uint>();
            _model.AssistantChangeAxisVal(_axis, 0x100u, 44u, ref changed);
            var check = new List<NorroBex.Modules.Parameter.DataItem.ItemAxisCopyCheckInfo>();

            // Copies the first axis's edit rows to axis2; check collects copy problems, and an
            // empty list means there were none.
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
            // One custom group, "Gains", holding parameter 0100.
            info.SetCustomGroupNum(1);
            string file = Path.Combine(Path.GetTempPath(), "param_" + _axis + ".ucs7");

            // The user categories are handed to the model before Ucs7Export writes them.
            _model.Ucs7Copy(info);
            Assert.Equal(0L, _model.Ucs7Export(file));
            Ucs7FileDataInfo read;
            // Ucs7Import reports success as 0 and returns what it read through read.
            Assert.Equal(0L, _model.Ucs7Import(file, out read));

            Assert.Equal("Gains", read.GroupName.Single());
            Assert.Equal("0100", read.ParameterList[0].Single().No);
            File.Delete(file);
        }
    }
}
