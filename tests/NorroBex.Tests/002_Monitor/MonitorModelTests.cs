/*
 * Each test gets a new temporary install folder holding a copy of the monitor added-information
 * file, with the machine-wide InstallPath registry value pointed at it. It also gets a
 * FunctionDrive whose container, event aggregator, axis number and simulated drive the test then
 * uses. Tests build a model with Show, read row strings with Tick, and change SimAxis values or
 * model state in between to watch the rows follow. Dispose restores the earlier InstallPath, or
 * deletes it if there was none, and removes the folder. Because the registry value is
 * machine-wide, the Drive collection keeps xUnit from running these tests in parallel with the
 * others in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using NorroBex.Infrastructure.Consts;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The monitor grids (002) through ObservableMonitorModel and its MonitorDataModel as the grid
    /// view models drive them (AddCompornent, each axis timer's UpdateMonitor, connect and close),
    /// over FunctionServo and the drive stand-in. The install folder (registry InstallPath) holds
    /// the shipped Data\MonitorAddedInformation.xml.
    /// </summary>
    [Collection("Drive")]
    public class MonitorModelTests : IDisposable
    {
        /// <summary>
        /// Registry.GetValue and SetValue need the full key name with its root; Dispose opens the
        /// same subkey through Registry.LocalMachine, so both strings must name the same key.
        /// </summary>
        private const string KeyName = @"HKEY_LOCAL_MACHINE\Software\IXBEZA Electric Corp.\SigmaWinPlus7";
        /// <summary>
        /// Grid category numbers given to Show, Tick and the model; the parameter-grid test passes
        /// category 3 directly.
        /// </summary>
        private const ushort Motion = 1, Status = 2;
        /// <summary>
        /// Read in the field initializer, before the constructor overwrites the value; null when
        /// the key or value does not exist, which Dispose treats as "delete it again".
        /// </summary>
        private readonly object _oldInstallPath = Registry.GetValue(KeyName, "InstallPath", null);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "nb_monitor_" + Guid.NewGuid().ToString("N"));
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _events;
        private readonly SimAxis _drive;
        private readonly uint _axis;

        public MonitorModelTests()
        {
            // AddedInformationNamesControlKindsAndHidesItems overwrites this copy before calling
            // Show, so the file's content at Show time is what the model uses.
            Directory.CreateDirectory(Path.Combine(_root, "Data"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "MonitorAddedInformation.xml"), AddedInfoPath);
            Registry.SetValue(KeyName, "InstallPath", _root + Path.DirectorySeparatorChar);

            var drive = new FunctionDrive(new Texts());
            _container = drive.Container;
            _events = _container.Resolve<IEventAggregator>();
            _axis = drive.Axis;
            _drive = drive.Drive;
            // The reference-unit test addresses its reply to circuit 1, station 2 and expects it
            // to reach this axis, so the two values must stay matched.
            drive.Components.SetComponentAxisInfo(_axis, new EvlavanServoAXIS_INFO { axis_no = 0x0101 });
            // These are the values the tests expect back as the strings "1500" and "12345".
            _drive.ServoOn = true;
            _drive.Speed = 1500;
            _drive.Position = 12345;
        }

        public void Dispose()
        {
            // DeleteValue with false does not throw if the value is already gone.
            if (_oldInstallPath == null)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\IXBEZA Electric Corp.\SigmaWinPlus7", true))
                {
                    key.DeleteValue("InstallPath", false);
                }
            }
            else
            {
                Registry.SetValue(KeyName, "InstallPath", _oldInstallPath);
            }
            // Recursive delete, since the folder still holds Data and the XML file.
            Directory.Delete(_root, true);
        }

        private string AddedInfoPath
        {
            get { return Path.Combine(_root, "Data", "MonitorAddedInformation.xml"); }
        }

        /// <summary>A grid's model showing the axis and monitoring it, as MonitorViewModel.AddServo and the grid's Loaded leave it.</summary>
        private ObservableMonitorModel Show(ushort category)
        {
            var model = new ObservableMonitorModel(_events, _container);
            model.AddCompornent(new List<uint> { _axis }, category);
            model.AllStartMonitor(category);
            return model;
        }

        /// <summary>One tick of the axis timer: the values of every row once they have arrived.</summary>
        private Dictionary<string, string> Tick(ObservableMonitorModel model, ushort category)
        {
            foreach (ItemMonDisp row in model.MonitorData)
            {
                // Clearing Axis0 first makes it possible to tell a value that has arrived from one
                // left over from the last tick.
                row.SetAxisValue(0, null);
            }
            model.UpdateMonitor(_axis, category);
            // Waits at most 200 × 10 ms, about 2 s; on timeout the rows still null are returned as
            // null, so the test's assert fails instead of hanging.
            for (int i = 0; i < 200 && model.MonitorData.Any(r => r.Axis0 == null); i++)
            {
                Thread.Sleep(10);
            }
            // ToDictionary throws if two rows share a MonName.
            return model.MonitorData.ToDictionary(r => r.MonName, r => r.Axis0);
        }

        private static ItemMonDisp Row(ObservableMonitorModel model, string name)
        {
            // Single throws when no row, or more than one row, has the name.
            return model.MonitorData.Single(r => r.MonName == name);
        }

        [Fact]
        public void MotionGridShowsTheDrivesValuesAsTheyChange()
        {
            ObservableMonitorModel model = Show(Motion);

            // The first axis added gets binding index 0, which is why every value is read from
            // Axis0.
            Assert.Equal(0, model.GetAxisBindingIndex(_axis));
            Dictionary<string, string> values = Tick(model, Motion);
            Assert.Equal("1500", values["Speed Reference"]);
            Assert.Equal("12345", values["Position Reference Counter"]);
            // Drive Status is a Status-grid item, so the Motion grid must not hold it.
            Assert.DoesNotContain("Drive Status", values.Keys);

            // The next tick shows the new value, so values are read from the drive on every tick,
            // not cached.
            _drive.Speed = -900;
            Assert.Equal("-900", Tick(model, Motion)["Speed Reference"]);
            model.Dispose();
        }

        [Fact]
        public void AtMostSixteenAxesAreShown()
        {
            ObservableMonitorModel model = Show(Motion);
            // Sixteen new axis numbers plus the one already shown make 17, which is refused; with
            // 15 the total is 16, which is allowed. Adding the shown axis itself to the list keeps
            // it allowed, so an axis already shown is not counted twice.
            List<uint> others = Enumerable.Range(1000, 16).Select(i => (uint)i).ToList();

            Assert.False(model.CanAddCompornent(others));
            others.RemoveAt(0);
            Assert.True(model.CanAddCompornent(others));
            others.Add(_axis);
            Assert.True(model.CanAddCompornent(others));
            model.Dispose();
        }

        [Fact]
        public void StatusGridConvertsHexAlarmAndUnsignedValues()
        {
            ObservableMonitorModel model = Show(Status);

            Dictionary<string, string> values = Tick(model, Status);
            // Hex items are shown as "H." plus four digits; with no alarm the alarm row shows
            // "Normal".
            Assert.Equal("H.0003", values["Drive Status"]);
            Assert.Equal("Normal", values["Current Alarm"]);
            // Parsed as uint: the row must hold an unsigned decimal, and the next tick must show a
            // different count.
            uint first = uint.Parse(values["Total Operation Time"]);

            // Both the alarm row, shown as "A." code " : " text, and Drive Status change on the
            // next tick.
            _drive.Raise(0x510u);
            values = Tick(model, Status);
            Assert.Equal("A.510 : Overspeed", values["Current Alarm"]);
            Assert.Equal("H.0001", values["Drive Status"]);
            Assert.NotEqual(first, uint.Parse(values["Total Operation Time"]));
            model.Dispose();
        }

        [Fact]
        public void AnAlarmTheDriveHasNoInformationForShowsTheNoDataMark()
        {
            // The alarm is raised before the model is built.
            _drive.Raise(0x999u);
            ObservableMonitorModel model = Show(Status);

            // U+FF0D is the mark shown when the drive has no information for the alarm.
            Assert.Equal("\uFF0D", Tick(model, Status)["Current Alarm"]);
            model.Dispose();
        }

        [Fact]
        public void AllMonitorsStopAndStartAgainAfterDisconnectDroppedTheAdvanceParameterSlot()
        {
            // Category 3 is the parameter grid the comment below refers to.
            ObservableMonitorModel model = Show(3);

            // Disconnecting in the parameter grid stops the advance parameters with deletion.
            model.DisconnectCompornent(_axis, 3);
            model.AllStopMonitor(3);
            model.ConnectCompornent(_axis, 3);
            model.AllStartMonitor(3);
            // After stop, reconnect and start, the axis is visible again.
            Assert.True(model.DictAxisInfo[_axis].VisibleFlg);
            model.Dispose();
        }

        [Fact]
        public void AddedInformationNamesControlKindsAndHidesItems()
        {
            // Replaces the shipped copy. The asserts below show its effect: Speed Reference gets
            // narrower control and interface kind names, Torque Reference keeps the full lists,
            // and Accumulated Load Ratio is hidden.
            File.WriteAllText(AddedInfoPath,
                "<MonitorAddedInfo>" +
                "<InfoItem monitor_id=\"1\" bit_position=\"0\" control_mode=\"2\" if_val=\"3\" visible_type=\"1\" />" +
                "<InfoItem monitor_id=\"9\" bit_position=\"0\" control_mode=\"7\" if_val=\"0\" visible_type=\"0\" />" +
                "</MonitorAddedInfo>");

            ObservableMonitorModel model = Show(Motion);

            ItemMonDisp speed = Row(model, "Speed Reference");
            Assert.Equal("CONTROL_FILTER_SPEED", speed.ControlKindNm);
            Assert.Equal("IF_FILTER_ANALOG_PULSE / IF_FILTER_MECHATROLINK", speed.IfKindNm);
            ItemMonDisp torque = Row(model, "Torque Reference");
            Assert.Equal("CONTROL_FILTER_POSITION / CONTROL_FILTER_SPEED / CONTROL_FILTER_TORQUE", torque.ControlKindNm);
            Assert.Equal("IF_FILTER_COMMON", torque.IfKindNm);
            Assert.DoesNotContain(model.MonitorData, r => r.MonName == "Accumulated Load Ratio");
            // Renamed kinds and hidden items do not change the values read.
            Assert.Equal("1500", Tick(model, Motion)["Speed Reference"]);
            model.Dispose();
        }

        [Fact]
        public void ReferenceUnitsConvertTheCommandItemsUntilReset()
        {
            // Set before the model is created.
            _container.Resolve<IInterprocessComService>().AppExecMode = AppExecMode.MPE;
            ObservableMonitorModel model = Show(Motion);

            // The reply to SendGetRefUnitInfoReq for circuit 1, station 2 (axis_no 0x0101).
            model.UpdateRefUnitInfo(new UpdateRefUnitInfoEventArgs { nCirNo = 1, nStationNo = 2, nDecimalPos = -3, fltFormula = 1000f, strUnit = "mm" }, true);
            Assert.Equal("0.001mm", Row(model, "Position Reference Counter").Unit);
            Assert.Equal("12", Tick(model, Motion)["Position Reference Counter"]);
            // Speed Reference keeps min-1: only the command items take the reference unit.
            Assert.Equal("min-1", Row(model, "Speed Reference").Unit);

            // After reset the row's unit goes back to "reference units" and the raw count is shown
            // again.
            model.ResetRefUnitInfo();
            Assert.Equal("reference units", Row(model, "Position Reference Counter").Unit);
            Assert.Equal("12345", Tick(model, Motion)["Position Reference Counter"]);
            model.Dispose();
        }

        [Fact]
        public void DisconnectStopsTheDrivesMonitorUntilConnectAndRemoveDropsTheAxis()
        {
            ObservableMonitorModel model = Show(Motion);
            IFunctionServo servo = _container.Resolve<IFunctionServo>();
            var data = new EvlavanServoMONITOR_STATUS[1];
            ushort func = (ushort)MonitorConsts.KsReqFunc.YE_REQ_SPEC_MON_CMD;
            // A direct call to the drive returns normal end while the model monitors the axis.
            Assert.Equal(ServoPackageConsts.YE_NORMAL_END, servo.YeGetSpecifiedMonitorDataIF(_axis, func, ref data));

            // Disconnect hides the axis column and stops the drive-side monitor, so the same call
            // no longer ends normally.
            model.DisconnectCompornent(_axis, Motion);
            Assert.False(model.DictAxisInfo[_axis].VisibleFlg);
            Assert.NotEqual(ServoPackageConsts.YE_NORMAL_END, servo.YeGetSpecifiedMonitorDataIF(_axis, func, ref data));

            model.ConnectCompornent(_axis, Motion);
            Assert.True(model.DictAxisInfo[_axis].VisibleFlg);
            Assert.Equal("1500", Tick(model, Motion)["Speed Reference"]);

            // Remove empties both the axis table and the rows, and stops the drive-side monitor as
            // well.
            model.RemoveCompornent(new List<uint> { _axis }, Motion);
            Assert.Empty(model.DictAxisInfo);
            Assert.Empty(model.MonitorData);
            Assert.NotEqual(ServoPackageConsts.YE_NORMAL_END, servo.YeGetSpecifiedMonitorDataIF(_axis, func, ref data));
            model.Dispose();
        }
    }
}
