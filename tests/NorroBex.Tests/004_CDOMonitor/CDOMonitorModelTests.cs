/*
 * Exercises the CDO monitor model through the call order the view model uses. The constructor
 * takes the container, error record, progress record, drive and axis from a FunctionDrive. Open
 * runs ParameterBegin, CategoryInit and ParameterEditInit in that order. Each test then reads,
 * lists or removes parameters and checks what reached the drive, the function lock, the error
 * record and the progress record. xUnit builds a fresh instance for every fact, so no model state
 * carries between tests. The Drive collection keeps this class from running in parallel with the
 * other classes in that collection. The last two facts check item equality and hashing without
 * touching the drive.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;
using NorroBex.Modules.CDOMonitor.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// CDOMonitor (004): the monitor's model as CDOMonitorViewModel.AddCompornent and the grid's
    /// menus drive it, over FuncCallService, FunctionServo and the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class CDOMonitorModelTests
    {
        private readonly ObservableCDOMonitorModel _model;
        private readonly FuncCallService _funcCall;
        private readonly Errors _errors;
        private readonly Progress _progress;
        private readonly SimAxis _drive;
        /// <summary>
        /// The axis the FunctionDrive set up; every per-axis lookup in these tests (DictAxisInfo,
        /// GetLastError, IsLaunchFunc) uses it.
        /// </summary>
        private readonly uint _axis;
        private readonly IComponent _unit;
        /// <summary>
        /// The model's list-taking calls work on a set of axes; here that set holds only the one
        /// axis.
        /// </summary>
        private readonly List<uint> _axes;

        public CDOMonitorModelTests()
        {
            var drive = new FunctionDrive(new Texts());
            // Cast to the concrete FuncCallService so the tests can ask IsLaunchFunc whether the
            // CDO monitor function is locked for the axis.
            _funcCall = (FuncCallService)drive.Container.Resolve<IFunctionService>();
            _errors = drive.HandedOn;
            _progress = drive.Steps;
            _drive = drive.Drive;
            _axis = drive.Axis;
            _axes = new List<uint> { _axis };
            _unit = drive.Components.GetComponent(drive.Unit);

            _model = new ObservableCDOMonitorModel(drive.Container);
            // Monitor mode is chosen before any test opens the list.
            _model.OpenMode = (int)OpenCdoType.Monitor;
        }

        /// <summary>The list as CDOMonitorViewModel.AddCompornent opens it.</summary>
        private void Open()
        {
            // Asserting the 1 inside Open makes a failed launch stop each test here, rather than
            // at a later list lookup.
            Assert.Equal(1u, _model.ParameterBegin(_axes, SigmaFuncExecuteID.CDOMonitor));
            _model.CategoryInit(_axes);
            _model.ParameterEditInit(_axes);
        }

        private ItemParameterEditValue Value(IList<ItemParameterEditValue> list, uint id)
        {
            // Single throws when the id is missing or appears twice, so every lookup also proves
            // there is exactly one edit value for that parameter.
            return list.Single(x => x.ParameterId == id);
        }

        [Fact]
        public void OpeningLocksTheFunctionAndListsTheObjectsOfTheDrivesGroups()
        {
            Open();

            Assert.True(_funcCall.IsLaunchFunc(SigmaFuncExecuteID.CDOMonitor, _axis));
            // Opening leaves the drive in UserPrm mode;
            // RemovingADriveEndsItsEditingAndUnlocksTheFunction checks that removal takes it out
            // again.
            Assert.Contains("UserPrm", _drive.Modes);
            // The drive's added group (its third, "Position") is listed; its other groups lie
            // outside the CDO group range and are left out with their objects.
            ItemParameterCategory category = Assert.Single(_model.GetCategoryList());
            Assert.Equal("Position", category.CategoryName);
            // Sorted first, so the check does not depend on the order the model lists its rows in.
            Assert.Equal(new[] { "Pn20E", "Pn210", "Pn522" }, _model.ParameterData.Select(x => x.UserConstant).OrderBy(x => x));
            Assert.All(_model.ParameterData, x => Assert.Equal(category.CategoryId, x.CategoryNameId));
            // Opening marks the axis as on in the model's axis table.
            Assert.True(_model.DictAxisInfo[_axis].OnFlg);
        }

        [Fact]
        public void ReadingTakesTheDrivesValuesAndReportsEachParameterToTheProgressWindow()
        {
            Open();
            // Set after Open, so these values can only appear if ReadAllParameter fetches them
            // from the drive; 0x20E is left as the drive holds it, which is 64.
            _drive.Prm(0x210u).Value = 3;
            _drive.Prm(0x522u).Value = 123;

            // 1 means every listed parameter was read.
            Assert.Equal(1L, _model.ReadAllParameter(_axis));

            IList<ItemParameterEditValue> values = _model.GetAxisParameterEditlist(_model.DictAxisInfo[_axis], false);
            Assert.Equal(64u, Value(values, 0x20Eu).AxisVal);
            Assert.Equal(3u, Value(values, 0x210u).AxisVal);
            Assert.Equal(123u, Value(values, 0x522u).AxisVal);
            Assert.Equal("123", Value(values, 0x522u).GetDispVal(true, false, string.Empty));
            // ParamMax is the count of listed parameters, three here, and each name reported joins
            // the number and the name with a colon.
            Assert.Equal(3, _progress.ParamMax);
            Assert.Equal("Pn20E:Electronic Gear Ratio (Numerator)", _progress.Names[0]);
        }

        [Fact]
        public void AReadTheDriveStopsGoesToTheErrorServiceAndMarksTheRestUnread()
        {
            Open();
            // With 0x210 gone, the drive fails its read: 0x20E still reads, and 0x210 and 0x522
            // both end marked unread.
            _drive.Parameters.Remove(0x210u);

            // ReadAllParameter returns -1 once a read fails.
            Assert.Equal(-1L, _model.ReadAllParameter(_axis));

            // The failed read is handed to the error service under the axis id.
            Assert.Equal(0x31000000u + (uint)ExcutiveStatus.ERROR, _errors.GetLastError(_axis));
            IList<ItemParameterEditValue> values = _model.GetAxisParameterEditlist(_model.DictAxisInfo[_axis], false);
            Assert.False(Value(values, 0x20Eu).ReadErrFlg);
            Assert.True(Value(values, 0x210u).ReadErrFlg);
            Assert.True(Value(values, 0x522u).ReadErrFlg);
            // An unread value shows as a full-width dash instead of a number.
            Assert.Equal("－", Value(values, 0x522u).GetDispVal(true, false, string.Empty));
        }

        [Fact]
        public void ASwitchListsItsDigitsUnderItsClassRowAndChoiceAddsTheSettingName()
        {
            SimParameter gear = _drive.Prm(0x210u);
            // 0x210 becomes a hex switch with two digits, position 0 named Low and position 1
            // named High, each with the choices Off and On.
            gear.Hex = true;
            gear.Nibbles = new[] { new SimNibble { Pos = 0, Name = "Low", Values = new[] { "Off", "On" } }, new SimNibble { Pos = 1, Name = "High", Values = new[] { "Off", "On" } } };
            // 0x10 puts 1 in digit position 1 (High) and 0 in position 0 (Low).
            gear.Value = 0x10;
            // Set up before Open, because the rows are built from the switch definition when the
            // list opens.
            Open();

            // The class row (shown or hidden by the class filter) comes first, then its digits.
            List<ItemParameterDisp> rows = _model.ParameterData.Where(x => x.ParameterId == 0x210).ToList();
            // The first row for the parameter is its class row; the digit rows follow in position
            // order.
            Assert.True(rows[0].ClassFlg);
            Assert.Equal(new[] { "Low", "High" }, rows.Skip(1).Select(x => x.ClassPosNm));
            IList<ItemParameterEditValue> values = _model.GetAxisParameterEditlist(_model.DictAxisInfo[_axis], false);
            ItemParameterEditValue high = values.Single(x => x.ParameterId == 0x210 && !x.ClassFlg && x.ClassPos == 1);
            Assert.Equal("1", high.GetDispVal(false, false, "-"));
            // With the first flag true the text gains a part after a full-width colon, giving
            // "1：1" instead of "1".
            Assert.Equal("1：1", high.GetDispVal(true, false, "-"));
        }

        [Fact]
        public void AnOfflineDriveShowsTheInitialValuesWithoutReading()
        {
            // Offline before Open, so the model takes no values from the drive.
            _unit.SetIsOnline(false);
            _drive.Prm(0x522u).Value = 123;
            Open();

            IList<ItemParameterEditValue> values = _model.GetAxisParameterEditlist(_model.DictAxisInfo[_axis], false);
            // The 123 on the drive never appears: the list keeps 7, and the progress record gets
            // no parameters.
            Assert.Equal(7u, Value(values, 0x522u).AxisVal);
            Assert.Equal(0, _progress.ParamMax);
        }

        [Fact]
        public void AxisColumnsBindToTheLowestFreeKey()
        {
            // Keys are handed out from the lowest free one: 10 gets 0, 11 gets 1, and a second 11
            // is refused with -1.
            Assert.Equal(0, _model.AddAxisBindingKey(10u));
            Assert.Equal(1, _model.AddAxisBindingKey(11u));
            Assert.Equal(-1, _model.AddAxisBindingKey(11u));
            _model.DeleteAxisBindingKey(10u);
            // Deleting 10 frees key 0, so 12 takes it rather than 2.
            Assert.Equal(0, _model.AddAxisBindingKey(12u));

            uint id;
            // Binding names are "Axis" followed by the key, and they map both ways: "Axis0" now
            // leads back to 12, while "Axis5" is bound to nothing.
            Assert.Equal("Axis1", _model.GetAxisBindingName(11u));
            Assert.True(_model.GetAxisCompornentId("Axis0", out id));
            Assert.Equal(12u, id);
            Assert.False(_model.GetAxisCompornentId("Axis5", out id));
        }

        [Fact]
        public void RemovingADriveEndsItsEditingAndUnlocksTheFunction()
        {
            Open();

            // DeleteServoList undoes what Open did: the drive leaves UserPrm, the function is
            // unlocked for the axis, and the axis table is emptied.
            _model.DeleteServoList(_axes);

            Assert.DoesNotContain("UserPrm", _drive.Modes);
            Assert.False(_funcCall.IsLaunchFunc(SigmaFuncExecuteID.CDOMonitor, _axis));
            Assert.Empty(_model.DictAxisInfo);
        }

        [Fact]
        public void EqualParameterItemsHashAlike()
        {
            // The two fixed items differ only in EditType (1005 against 5), yet the set keeps one,
            // so Equals and GetHashCode treat them as the same item.
            var fixedItems = new HashSet<ItemParameterDispFixed>
            {
                new ItemParameterDispFixed { ParameterId = 0x100, Unit = "ms", EditType = 1005 },
                new ItemParameterDispFixed { ParameterId = 0x100, Unit = "ms", EditType = 5 }
            };
            var nibbles = new HashSet<ItemParameterNibble>
            {
                new ItemParameterNibble(0x200, 1, 4, 4, 0, "Digit 1"), new ItemParameterNibble(0x200, 1, 4, 4, 0, "Digit 1")
            };
            Assert.Single(fixedItems);
            Assert.Single(nibbles);
        }

        [Fact]
        public void TopLevelRowsWithoutUnitCompareWithoutThrowing()
        {
            // Unit is left null here; Equals must compare it without throwing, and a null unit
            // counts as different from "ms".
            var row = new ItemParameterDisp { ParameterId = 0x300 };

            Assert.True(row.Equals(new ItemParameterDisp { ParameterId = 0x300 }));
            Assert.False(row.Equals(new ItemParameterDisp { ParameterId = 0x300, Unit = "ms" }));
        }
    }
}
