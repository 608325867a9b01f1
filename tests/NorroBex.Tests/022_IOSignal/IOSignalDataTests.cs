/*
 * Tests the input and output signal data classes over an IOSignalDrive's container and parameter
 * model, in the order the grid view models call them. Signal allocation is read from Pn50A and
 * Pn50E digits. Edits are staged in the parameter model and reach the drive only when
 * WriteEditParameter runs. Monitor values come from the simulated drive's live state, and forced
 * outputs are accepted only between starting and stopping forced mode.
 */
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.ViewModels;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The I/O signal grids' data (022) as the assistant's grid view models drive it: allocation read
    /// from the signal parameters, edits staged in the parameter model (024) and written, live monitor
    /// values, forced outputs; over FunctionServo and the drive stand-in (Pn50A inputs, Pn50E outputs).
    /// </summary>
    [Collection("Drive")]
    public class IOSignalDataTests
    {
        /// <summary>
        /// Modes passed to the load calls. The first argument is always Standard, and the per-unit
        /// list carries the mode under test.
        /// </summary>
        private const uint Standard = 0, Customize = 1;
        /// <summary>
        /// A new drive per test instance, so parameter values and HandedOn start fresh in each
        /// test.
        /// </summary>
        private readonly IOSignalDrive _drive = new IOSignalDrive();

        /// <summary>
        /// Opens the drive and then loads. A load result other than 0 fails the test before any
        /// signal list is checked.
        /// </summary>
        private IOInputSignalData Inputs(uint mode = Customize)
        {
            _drive.Open();
            var data = new IOInputSignalData(_drive.Container, new List<uint> { _drive.Unit }, _drive.Axes, _drive.Model, null, null, null, 0u);
            Assert.Equal(0u, data.LoadInputSignalDatat(Standard, new List<uint> { mode }));
            return data;
        }

        private IOOutputSignalData Outputs()
        {
            _drive.Open();
            var data = new IOOutputSignalData(_drive.Container, new List<uint> { _drive.Unit }, _drive.Axes, _drive.Model, null, 1u);
            Assert.Equal(0u, data.LoadOutputSignalDatat(Standard, new List<uint> { Customize }));
            return data;
        }

        /// <summary>
        /// Reads the value staged in the parameter model, not the drive's parameter. The two differ
        /// until the edit is written.
        /// </summary>
        private uint Staged(uint prm)
        {
            return _drive.Model.AssistantGetParameterInfo(_drive.Axes[0], prm).AxisVal;
        }

        [Fact]
        public void InputAllocationIsReadFromTheSignalListInStandardMode()
        {
            // S-ON digit 1 = pin 2, P-CON digit 2 = C (reversed pin 3), P-OT digit 3 = 8 (always off)
            _drive.Drive.Prm(0x50Au).Value = 0x8C20;

            IOInputSignalData data = Inputs(Standard);

            // Digit 0 of 0x8C20 is 0 and produces no row, so only S-ON, P-CON and P-OT are listed.
            Assert.Equal(new[] { "S-ON", "P-CON", "P-OT" }, data.InputList.Select(s => s.name));
            // A reversed pin is held as pin + 9. That is why digit C (12) gives index 3, and why
            // digit 8 gives 8 with the always-off status.
            Assert.Equal(new[] { 2, 3, 8 }, data.IOSignalStatusList.Select(s => s.IOSignalIndex));
            Assert.Equal(new[] { SignalPolarityStatus.ID_IO_ON_ENABLED, SignalPolarityStatus.ID_IO_OFF_ENABLED, SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED },
                data.IOSignalStatusList.Select(s => s.PolarityStatus).ToArray());
            Assert.Equal(new[] { SignalLayoutStatus.ID_IO_ALLOC, SignalLayoutStatus.ID_IO_REVERS, SignalLayoutStatus.ID_IO_SIGNALOFF },
                data.IOSignalInfoList.Select(s => s.Status).ToArray());
        }

        [Fact]
        public void AnEditedInputPinAndPolarityAreStagedAndThenWritten()
        {
            _drive.Drive.Prm(0x50Au).Value = 0x0081;
            IOInputSignalData data = Inputs();
            // Digit 1 of 0x0081 is 8, so S-ON starts at index 8.
            Assert.Equal(8, data.IOSignalStatusList[0].IOSignalIndex);

            // S-ON to pin 4, active at OFF: the digit gets 4 + 9
            data.UpdateIOSignalStatusInfo(0, 4);
            data.UpdateInputIOSignalPolarityInfo(0, (int)IOSignalPolarityIndex.INDEX_OFF);
            // The pin and polarity updates only change the row. UpdateIOSignalParamInfo is the
            // call that stages them, turning digit 1 from 8 into D (4 + 9) so the staged value is
            // 0x00D1.
            data.UpdateIOSignalParamInfo(0, null);

            Assert.Equal(0x00D1u, Staged(0x50Au));
            // The drive still holds 0x0081 until WriteEditParameter runs.
            Assert.Equal(0x0081, _drive.Drive.Prm(0x50Au).Value);
            // the assistant's Set menu writes through Assistant_Menu_Servo_Edit_Write
            Assert.Equal(1L, _drive.Model.WriteEditParameter(_drive.Axes[0], true));
            Assert.Equal(0x00D1, _drive.Drive.Prm(0x50Au).Value);
        }

        [Fact]
        public void AnEditedOutputPinIsStagedInItsDigit()
        {
            _drive.Drive.Prm(0x50Eu).Value = 0x0000;
            IOOutputSignalData data = Outputs();
            Assert.Equal(new[] { "COIN", "V-CMP", "TGON", "S-RDY" }, data.OutputList.Select(s => s.name));
            // With Pn50E at 0 every output row starts with invalid polarity.
            Assert.All(data.IOSignalStatusList, s => Assert.Equal(SignalPolarityStatus.ID_IO_INVALID, s.PolarityStatus));

            // V-CMP (digit 1) to the second output terminal
            data.UpdateIOSignalStatusInfo(1, 2);
            data.UpdateOutputIOSignalPolarityInfo(1, (int)IOSignalPolarityIndex.INDEX_ON);
            data.UpdateIOSignalParamInfo(1, null);

            // Pin 2 staged in digit 1 makes 0x0020. Choosing ON polarity also sets the row's
            // status to ON-enabled.
            Assert.Equal(0x0020u, Staged(0x50Eu));
            Assert.Equal(SignalPolarityStatus.ID_IO_ON_ENABLED, data.IOSignalStatusList[1].PolarityStatus);
        }

        [Fact]
        public void TheInputMonitorShowsTheDrivesLiveSignalLevels()
        {
            IOInputSignalData data = Inputs();
            // as IOSignalInputTimerViewModel starts it, and IOSignalInputGridViewModel.RunMonitor reads it
            data.StartFunctionServoMonitorThread(1);
            var connectors = new List<IOSignaelMoniterData>();
            var signals = new Dictionary<string, string>();
            List<List<IOSignaelMoniterData>> info = null;
            List<EvlavanServoMONITOR_STATUS[]> status = null;
            data.GetMonitorInfo(ref info);

            data.GetInputSignalStatus(connectors, signals);
            data.GetMonitorData(ref status);
            data.GetMonitorDispInputList(info[0], status[0], connectors, signals);
            // The displayed text has the form level:content. The servo being off gives Lo:OFF, and
            // setting ServoOn changes it to Hi:ON on the next read.
            Assert.Equal("Lo:OFF", signals["Input Signal Monitor"]);

            _drive.Drive.ServoOn = true;
            data.GetInputSignalStatus(connectors, signals);
            data.GetMonitorData(ref status);
            data.GetMonitorDispInputList(info[0], status[0], connectors, signals);
            Assert.Equal("Hi:ON", signals["Input Signal Monitor"]);

            data.StopFunctionServoMonitorThread();
            // Stopping the monitor leaves nothing in HandedOn.
            Assert.Empty(_drive.HandedOn);
        }

        [Fact]
        public void ASignalNameMonitoredThreeTimesIsShownOnceAndOnceAsOverlapped()
        {
            // Built without opening the drive, because the monitors and their statuses are passed
            // in directly.
            var data = new IOInputSignalData(_drive.Container, new List<uint> { _drive.Unit }, _drive.Axes, _drive.Model, null, null, null, 0u);
            var info = new EvlavanServoMONINFO { on_content = "ON", off_content = "OFF" };
            var monitors = new List<IOSignaelMoniterData>();
            for (int i = 0; i < 3; i++)
            {
                monitors.Add(new IOSignaelMoniterData(info, IOSignaelMoniterData.MonitorType.SIGANL, "S-ON"));
            }
            var status = monitors.Select(m => new EvlavanServoMONITOR_STATUS { execute_status = (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE, data = 1 }).ToArray();
            var signals = new Dictionary<string, string>();

            data.GetMonitorDispInputList(monitors, status, new List<IOSignaelMoniterData>(), signals);

            // Only the first of the three same-named monitors is shown with its value. The
            // duplicates give one more key with the -OVERLAP suffix and the text -.
            Assert.Equal(new[] { "S-ON", "S-ON-OVERLAP" }, signals.Keys);
            Assert.Equal(new[] { "Hi:ON", "-" }, signals.Values);
        }

        [Fact]
        public void TheSecondAxisSignalMonitorsAreDescribedByThatAxis()
        {
            // a second axis of the unit whose input signal monitor is named otherwise
            uint axis2 = _drive.Components.AddComponent(_drive.Unit);
            SimAxis drive2 = SimDrive.MakeAxis(SimDrive.Models[0], "W0002", "Axis W2", 400u, 2, 0, false);
            drive2.Monitor(0x005u).Name = "Input Signal Monitor 2";
            // The second axis is attached at ushort.MaxValue - 1, and its monitor 0x005 is renamed
            // so the axis it came from can be told apart.
            _drive.Components.SetComponentAxisIndex(axis2, SimDrive.Attach(ushort.MaxValue - 1, drive2));
            var data = new IOInputSignalData(_drive.Container, new List<uint> { _drive.Unit }, new List<uint> { _drive.Axis, axis2 }, _drive.Model, null, null, null, 0u);

            data.StartFunctionServoMonitor(1);
            List<List<IOSignaelMoniterData>> info = null;
            data.GetMonitorInfo(ref info);

            // The outer list of GetMonitorInfo follows the axis list, so index 1 is the second
            // axis.
            IOSignaelMoniterData signal = info[1].Single(m => m.Type == IOSignaelMoniterData.MonitorType.SIGANL && m.id == 0x005u);
            Assert.Equal("Input Signal Monitor 2", signal.SignalName);
            Assert.Equal(signal.SignalName, signal.mon_name);
        }

        [Fact]
        public void AnOutputIsForcedOnlyWhileTheForcedModeRuns()
        {
            IOOutputSignalData data = Outputs();
            data.StartFunctionServoMonitorThread(3);
            EvlavanServoIOCHKLIST[] checks = null;
            data.GetIOChkList(ref checks);
            // the ALM terminal's (SO3) row of the output pin grid, as IOSignalOutputGridPinViewModel.CreateGridDispData makes it
            var row = new IOGridDataRev1(data, data.OutputPhysicalInfoList[2].name);
            // The force cell is set from the I/O check list read after the monitor started. Its
            // ForceID names the terminal to read back.
            row.InitForceCell(0, checks, data.IOCheckListNum);
            var hiLo = new IOSignalHeaderHILoViewModel(_drive.Container, row) { MonitorCellInfo = row.IOdataItem[0] };
            ushort id = (ushort)((CellConnectorStatusInfo)row.IOdataItem[0]).ForceID, level = 0;

            data.StartFunctionServoForcedMode();
            hiLo.HiRadioButtonCommand.Execute(null);
            // Inside forced mode the Hi command forces level 1 on that terminal, and HandedOn
            // stays empty.
            Assert.Equal(1u, _drive.Servo.YeIOChkGetForcedIOIF(_drive.Axes[0], (ushort)eYeIoChkType.IO_LVL, ref id, ref level));
            Assert.Equal(1, level);
            Assert.Empty(_drive.HandedOn);

            data.StopFunctionServoForcedMode();
            hiLo.LoRadioButtonCommand.Execute(null);
            // Once forced mode is stopped, the Lo command adds exactly one HandedOn entry instead
            // of forcing the output.
            Assert.Single(_drive.HandedOn);
            data.StopFunctionServoMonitorThread();
        }

        [Fact]
        public void AnOtherStationSignalsPolarityIsStagedInItsParameter()
        {
            IOInputSignalData data = Inputs();
            // The load returns 0 and finds one other-station signal.
            Assert.Equal(0u, data.LoadOtherStaionPramDatat());
            Assert.Equal(1, data.SIGNAL_NUM);

            data.IOOtherStationSignalStatusList[0].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
            data.UpdateOtherStationSignalParamInfo();

            // Only the lowest digit of Pn50E is checked: OFF-enabled polarity stages it as 2.
            Assert.Equal(2u, Staged(0x50Eu) & 0xF);
        }

        [Fact]
        public void AnOtherStationRowWithoutAServoAreaStillShowsItsStationAndBit()
        {
            // a signal whose allocation location is not read yet keeps ServoAreaIndex -1
            var signals = new List<IOOtherStationSignalStatusInfo> { new IOOtherStationSignalStatusInfo() };
            var areas = new List<IOOtherStationServoAreaStatusInfo> { new IOOtherStationServoAreaStatusInfo() };
            var row = new IOGridDataIOAllocate(0);

            // Signals and areas are default-constructed and the monitor list is empty. The station
            // cell must still end with the station number 2, and the bit cell must show 5.
            row.InitOtherStationCell(signals, areas, new List<EvlavanServoOTHERSTATIONMONITORLIST>(), 2, 0, 0);
            row.InitBitPositionCell(signals, areas, 5, 1, 0);

            Assert.EndsWith("2", row.OSIOdataItem[0].DispValue);
            Assert.Equal("5", row.OSIOdataItem[1].DispValue);
        }
    }
}
