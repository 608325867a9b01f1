/*
 * Exercises RippleDataModel on an axis of a FunctionDrive, with one call sequence per screen
 * action. The actions covered are jog set-up and manual jog, table runs over the movable range,
 * sampling time calculations, computing and fixing the compensation, and the parameter change with
 * software reset. Linear swaps in a second axis with a linear motor and a new model, and AxisInfo
 * supplies the trace settings that the table run and sampling checks read. Table runs report their
 * end through SetTableRunStatusEvent, so RunTable waits on that event. Private fields are read and
 * set by reflection where no public member exposes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Modules.Ripple.Models;
using Xunit;
using static NorroBex.Modules.Ripple.Events.RippleEvents;

namespace NorroBex.Tests
{
    /// <summary>
    /// The ripple compensation jobs through RippleDataModel, as RippleAxisViewModel and its dialogs
    /// drive it, on an axis of the drive stand-in. The trace itself (measure) posts through the WPF
    /// dispatcher and its trace items hold brushes, so it needs WPF and is not run here.
    /// </summary>
    [Collection("Drive")]
    public class RippleDataModelTests : IDisposable
    {
        private readonly FunctionDrive _drive = new FunctionDrive();
        /// <summary>
        /// Not readonly, because Linear disposes this model and replaces it with one on another
        /// axis.
        /// </summary>
        private RippleDataModel _model;

        public RippleDataModelTests()
        {
            _model = new RippleDataModel(_drive.Container, _drive.Axis);
        }

        /// <summary>
        /// Releases whichever model is current, including one that Linear created.
        /// </summary>
        public void Dispose()
        {
            _model.Dispose();
        }

        /// <summary>Moves the model to a new axis of the unit with a linear motor.</summary>
        private SimAxis Linear()
        {
            // Takes the first catalogue model with MotorType 1 and attaches it as a new axis under
            // the same unit.
            SimAxis drive = SimDrive.MakeAxis(SimDrive.Models.First(m => m.MotorType == 1), "L0001", "Axis L", 400u, 2, 0, false);
            uint axis = _drive.Components.AddComponent(_drive.Unit);
            _drive.Components.SetComponentAxisIndex(axis, SimDrive.Attach(0, drive));
            // The old model is disposed before its replacement is created on the same container.
            _model.Dispose();
            _model = new RippleDataModel(_drive.Container, axis);
            // Set directly, so the linear code paths run without reading the motor type first.
            _model.m_MotorType = MotorType.LINEAR;
            return drive;
        }

        /// <summary>
        /// The axis information AddNewAxis keeps, with the trace timing the table run reads. Online it
        /// would also build the trace items, whose brushes Mono cannot load; so it is made offline.
        /// </summary>
        private ItemAxisInfo AxisInfo()
        {
            ItemAxisInfo info = null;
            // The unit is offline only around AddNewAxis, then set online again so that later
            // calls reach the drive.
            _drive.Components.GetComponent(_drive.Unit).SetIsOnline(false);
            Assert.True(_model.AddNewAxis(ref info));
            _drive.Components.GetComponent(_drive.Unit).SetIsOnline(true);
            // GetUninitializedObject creates the settings without running a constructor, so every
            // field keeps its default until set below.
            info.TraceSetting = (ItemTraceSetting)FormatterServices.GetUninitializedObject(typeof(ItemTraceSetting));
            // With a cycle of 125, every expected sampling time in these tests is 125 times the
            // expected setting cycle; for example, 4375 = 35 × 125.
            info.TraceSetting.SamplingCycle = 125;
            info.TraceSetting.ReqSamplingCount = _model.SamplingCount;
            return info;
        }

        /// <summary>Runs the table run sequence as OnMovePosi / the round trip do; returns the state published.</summary>
        private TableRunStatus RunTable(TableRunMode mode)
        {
            uint monitor = 0;
            TableRunStatus state = TableRunStatus.INITIAL;
            var done = new ManualResetEventSlim();
            // The second argument keeps a strong reference to the handler, which nothing else
            // holds. The handler records the published status and releases the wait.
            _drive.Container.Resolve<IEventAggregator>().GetEvent<SetTableRunStatusEvent>().Subscribe(a => { state = a.status; done.Set(); }, true);
            Assert.True(_model.BeginTableRun());
            Assert.True(_model.TableRunServoOn(ref monitor));
            Assert.True(_model.SetTableRunSetting(mode, 25, 0));
            Assert.True(_model.ExecTableRun());
            // Waits up to five seconds for a status to be published before the run is ended.
            Assert.True(done.Wait(5000));
            Assert.True(_model.EndTableRun());
            return state;
        }

        [Fact]
        public void OpenReadsTheMotorAndTheJogSpeedAndLocksTheFunctionOnTheAxis()
        {
            MotorType type = MotorType.NONE;
            uint prmId = 0, resolution = 0, control = 0;
            bool fullClosed = true;
            var info = new EvlavanServoPRMINFO();
            Assert.True(_model.GetMotorType(ref type));
            Assert.True(_model.BeginJog());
            // Writes 10 to the jog speed parameter; the final assert reads it back as Pn304 and as
            // Prm(0x304).
            Assert.True(_model.GetJogSpeedPrmID(ref prmId) && _model.SetPrmInfoValue(prmId, 10) && _model.GetPrmInfo(prmId, ref info));
            Assert.True(_model.GetEncoderResolution(ref resolution) && _model.GetFCUsageChangeMode(ref fullClosed, ref control));
            Assert.True(_model.GetDirectionMode() && _model.GetMotorPhaseSequence());
            Assert.True(_model.EndJog());
            Assert.Equal(new object[] { MotorType.ROTARY, "Pn304", 10, 24u, false, 0u }, new object[] { type, info.prm_number, _drive.Drive.Prm(0x304u).Value, resolution, fullClosed, _model.IsMotorPhaseSequence });

            IFunctionService functions = _drive.Container.Resolve<IFunctionService>();
            // IsLaunchFunc reports true while the function is locked on the axis and false after
            // it is unlocked.
            functions.FunctionLock(SigmaFuncExecuteID.RIPPLECOMPENSATION, _drive.Axis);
            Assert.True(functions.IsLaunchFunc(SigmaFuncExecuteID.RIPPLECOMPENSATION, _drive.Axis));
            functions.FunctionUnlock(SigmaFuncExecuteID.RIPPLECOMPENSATION, _drive.Axis);
            Assert.False(functions.IsLaunchFunc(SigmaFuncExecuteID.RIPPLECOMPENSATION, _drive.Axis));
        }

        [Fact]
        public void MovableRangeRoundTripRunsOverTheEdgesSetByJog()
        {
            SimAxis drive = Linear();
            ItemAxisInfo info = AxisInfo();
            // Edges of 130000 and 30000 give a travel of 100000, which UnitConvertStoB makes 100.
            // The run starts at the negative edge and must end there.
            _model.m_MovableRngEdge_Pstv = 130000;
            _model.m_MovableRngEdge_Ngtv = 30000;
            drive.Position = 30000;

            Assert.Equal(TableRunStatus.COMPLETE, RunTable(TableRunMode.MOVE_ROUNDTRIP));
            Assert.True(_model.IsTableRunExecuted);
            Assert.Equal(30000L, drive.Position);
            // 100 mm there and back at 25 mm/s over 2048 samples of the trace.
            Assert.Equal(new[] { 4375u, 35u }, new[] { info.TraceSetting.SamplingTimeVal, info.TraceSetting.SettingCycle });
        }

        /// <summary>The drive functions, with the table run condition refused.</summary>
        private class ConditionRefused : NorroBex.Functions.Servo.FunctionServo
        {
            public ConditionRefused(IComponentService components) : base(components) { }
            /// <summary>
            /// Returning 0 from the condition call is what makes SetTableRunSetting fail below.
            /// </summary>
            public override uint YeTableRunSetConditionIF(uint A_0, EvlavanServoTABLERUN_COMMAND_INFO A_1) { return 0; }
        }

        [Fact]
        public void ATableRunWhoseConditionIsRefusedIsNotSetUp()
        {
            // Registered before Linear builds the new model, so that model is created on a
            // container that already holds the refusing servo.
            _drive.Container.RegisterInstance<IFunctionServo>(new ConditionRefused(_drive.Components));
            SimAxis drive = Linear();
            AxisInfo();
            _model.m_MovableRngEdge_Pstv = 130000;
            _model.m_MovableRngEdge_Ngtv = 30000;
            drive.Position = 30000;
            uint monitor = 0;
            Assert.True(_model.BeginTableRun());
            Assert.True(_model.TableRunServoOn(ref monitor));

            // The round trip and the move to the start point both go through the refused condition
            // and both fail.
            Assert.False(_model.SetTableRunSetting(TableRunMode.MOVE_ROUNDTRIP, 25, 0));
            Assert.False(_model.SetTableRunSetting(TableRunMode.MOVE_STARTINGPOINT, 25, 0));
            Assert.True(_model.EndTableRun());
        }

        [Fact]
        public void EditSpeedWritesTheJogSpeedParameterAndKeepsTheSamplingCycleInRange()
        {
            uint prmId = 0, value = 0;
            // 33 is written and then read back through the same parameter id.
            Assert.True(_model.GetJogSpeedPrmID(ref prmId) && _model.SetPrmInfoValue(prmId, 33));
            Assert.True(_model.GetPrmInfoValue(prmId, ref value));
            Assert.Equal(33u, value);

            Linear();
            AxisInfo();
            _model.m_MovableRngEdge_Pstv = 100000;
            // Only the positive edge is set; measuring over that travel at 25 must give a sampling
            // cycle the check accepts.
            Assert.True(_model.CheckSamplingCycleLinear(TableRunMode.MOVE_MEASURE, 25, 0));
        }

        [Fact]
        public void ServoOnAndManualJogRunTheMotorWhileTheButtonIsHeld()
        {
            uint monitor = 0, running = 0, pulses = 0;
            // The movable range dialog's set-up reads the feedback pulse monitor it shows while jogging.
            var feedback = new EvlavanServoMONINFO();
            // feedback.id is kept so that GetMonValue at the end reads this same monitor.
            Assert.True(_model.GetMonitorInfo(ref feedback));
            Assert.True(_model.BeginJog());
            Assert.True(_model.JogServoOn(ref monitor) && _model.GetServoOn());
            // Held 1600 ms: the screen sends the start again every 500 ms, and the stop on release.
            Stopwatch held = Stopwatch.StartNew();
            // Sleeps of 500, 500, 500 and 100 ms hold the button for about 1600 ms, with four
            // start calls.
            for (int i = 0; i < 4; i++)
            {
                Assert.True(_model.JogStartDrive((uint)JOG_STATUS.NEGATIVE));
                Thread.Sleep(i < 3 ? 500 : 100);
            }
            Assert.True(_model.JogStatusCheck(ref running));
            // A running state of 1 and a speed of -500 show the jog still in progress in the
            // negative direction.
            Assert.Equal(new[] { 1, -500 }, new[] { (int)running, _drive.Drive.Speed });
            Assert.True(_model.JogStop() && _model.JogStatusCheck(ref running));
            held.Stop();
            Assert.Equal(0u, running);
            // The axis moved at 500 pulses per ms the whole time; the edge buttons read the encoder
            // and the monitor shows the same place.
            int edge = 0;
            Assert.True(_model.GetMotorEncoder2IF(ref edge) && _model.GetMonValue(feedback.id, ref pulses));
            // The bounds allow for timing: at least 1550 ms of travel at 500 pulses per ms, and at
            // most the measured hold plus 10 ms. The edge is negated because the jog ran negative.
            Assert.InRange(-edge, 500L * 1550, 500L * (held.ElapsedMilliseconds + 10));
            // The monitor value arrives as a uint; casting it to int restores the negative
            // position, so it equals the encoder edge.
            Assert.Equal(new long[] { _drive.Drive.Position, edge }, new long[] { edge, (int)pulses });
            Assert.True(_model.JogServoOff(ref monitor) && _model.EndJog());
            Assert.False(_drive.Drive.ServoOn);
        }

        [Fact]
        public void MoveToStartPositionRunsTheTableBackToTheNegativeEdge()
        {
            SimAxis drive = Linear();
            AxisInfo();
            // Starting from 20000, the table must finish at the negative edge of -30000.
            _model.m_MovableRngEdge_Ngtv = -30000;
            drive.Position = 20000;

            Assert.Equal(TableRunStatus.COMPLETE, RunTable(TableRunMode.MOVE_STARTINGPOINT));
            Assert.Equal(-30000L, drive.Position);
        }

        [Fact]
        public void MoveToStartPositionAsksForAResetUntilTheDriveWasRestarted()
        {
            // Bits 0 and 1 of the power cycle register: set forward / set reverse (OnMovePosi checks 3).
            bool restarted = false;
            // Neither bit has been written yet, so the check succeeds but reports no restart.
            Assert.True(_model.CheckSoftRstOrPowerOff(3, ref restarted));
            Assert.False(restarted);

            Assert.True(_model.SetPowerCycleReg(1));
            Assert.True(_model.SetPowerCycleReg(2));
            // Once bits 1 and 2 are both written, the check with mask 3 reports a restart.
            Assert.True(_model.CheckSoftRstOrPowerOff(3, ref restarted));
            Assert.True(restarted);

            restarted = false;
            _model.IsSResetImplement = true;
            // With IsSResetImplement set, the check with mask 1 reports no restart even though bit
            // 0 was written.
            Assert.True(_model.CheckSoftRstOrPowerOff(1, ref restarted));
            Assert.False(restarted);
        }

        [Fact]
        public void MeasureSamplingSpreadsOneTurnAtJogSpeedOverTheSamples()
        {
            uint time = 0, cycle = 0;
            _model.m_MotorType = MotorType.ROTARY;
            // For the same 2048 samples, cycle 125 and speed 10, the first flag chooses the
            // result: 3250 (26 × 125) when true, and 5375 (43 × 125) when false.
            _model.CalcSamplingValueMotor(true, 2048, 125, 10, ref time, ref cycle);
            Assert.Equal(new[] { 3250u, 26u }, new[] { time, cycle });
            _model.CalcSamplingValueMotor(false, 2048, 125, 10, ref time, ref cycle);
            Assert.Equal(new[] { 5375u, 43u }, new[] { time, cycle });

            // A DD motor's jog speed is in the parameter's unit (0.1 min-1 here).
            _drive.Drive.Prm(0x304u).Decimals = 1;
            _model.m_MotorType = MotorType.TORQUE;
            _model.CalcSamplingValueMotor(true, 2048, 125, 100, ref time, ref cycle);
            Assert.Equal(new[] { 3250u, 26u }, new[] { time, cycle });
        }

        [Fact]
        public void LinearSamplingCoversTheTravelAndDoublesForARoundTrip()
        {
            Linear();
            uint time = 0, cycle = 0;
            _model.CalcSamplingValueLinear(2048, 125, 25, 0, 100000, 0, TableRunMode.MOVE_MEASURE, ref time, ref cycle);
            // Measuring over 100000 at 25 gives 2250 (18 × 125); a round trip over the same travel
            // gives 4375 (35 × 125).
            Assert.Equal(new[] { 2250u, 18u }, new[] { time, cycle });
            _model.CalcSamplingValueLinear(2048, 125, 25, 0, 100000, 0, TableRunMode.MOVE_ROUNDTRIP, ref time, ref cycle);
            Assert.Equal(new[] { 4375u, 35u }, new[] { time, cycle });
            // The two conversions are inverses with a factor of 1000: 100000 becomes 100.0, and
            // 0.0025 becomes 2.5.
            Assert.Equal(100.0, _model.UnitConvertStoB(100000), 6);
            Assert.Equal(2.5, _model.UnitConvertBtoS(0.0025), 6);

            ItemAxisInfo info = AxisInfo();
            int over = 0;
            // A travel of 40000000 still returns true, but it sets over to 1.
            Assert.True(_model.SetSamplingTimeLinear(info, 1, 0, 40000000, 0, TableRunMode.MOVE_ROUNDTRIP, ref over));
            Assert.Equal(1, over);
        }

        [Fact]
        public void WriteComputesTheCompensationFromTheMeasuredTorqueAndSendsItAsABatch()
        {
            // What AdjustEfctvData keeps of a measurement: speed, torque and angle over one turn.
            List<double> angle = Enumerable.Range(0, 360).Select(i => (double)i).ToList();
            List<double> torque = angle.Select(a => 10 * Math.Sin(a * Math.PI / 180)).ToList();
            // The field is private, so it is set by reflection: the speed list is a constant 10,
            // and the torque is a sine of amplitude 10 over the 360 angles.
            typeof(RippleDataModel).GetField("m_ListMeasureData", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(_model, new List<List<double>> { angle.Select(a => 10.0).ToList(), torque, angle });

            Assert.True(_model.BeginJog());
            Assert.True(_model.SetCompensateRange(0, 0));
            Assert.True(_model.ExeRippleCompensation(false, 0));
            var data = (EvlavanServoRIPPLE_DATA_INFO[])typeof(RippleDataModel)
                .GetField("m_rippleInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_model);
            // The first entry of the computed batch is expected to be 999 or 1000, which allows
            // for rounding.
            Assert.InRange(data[0].ulValue, 999u, 1000u);

            // A start of 200 above an end of 100 is refused, and ERR_RANGE is the last error
            // handed on.
            Assert.False(_model.SetCompensateRange(200, 100));
            Assert.Equal(SimDrive.ERR_RANGE, _drive.HandedOn.Last().Value);
        }

        [Fact]
        public void CompletingFixesTheCompensationAndResetRestoresIt()
        {
            // 9 is a starting value that neither expected mode uses, so the asserts show that the
            // read overwrote it.
            uint mode = 9;
            Assert.True(_model.ServoSetFuncmode_RippleFModeWrite(true));
            Assert.True(_model.CheckFuncmode_RippleFMode(ref mode));
            Assert.Equal(1u, mode);

            Assert.True(_model.FixRippleCompensation(1));
            Assert.True(_model.ServoSetFuncmode_RippleFModeWrite(false));
            Assert.True(_model.CheckFuncmode_RippleFMode(ref mode));
            Assert.Equal(0u, mode);
            Assert.True(_model.FixRippleCompensation(0));

            // Index 300 has no drive attached, so fixing now fails with ERR_NOT_CONNECTED.
            _drive.Components.SetComponentAxisIndex(_drive.Axis, 300);
            Assert.False(_model.FixRippleCompensation(0));
            Assert.Equal(SimDrive.ERR_NOT_CONNECTED, _drive.HandedOn.Last().Value);
        }

        [Fact]
        public void ParameterChangeWritesTheDigitAndTheSoftwareResetRestartsTheDrive()
        {
            var nibble = new EvlavanServoNIBBLEPRM_INFO();
            var prm = new EvlavanServoPRMINFO();
            // The dialog's view model is filled only when the digit differs from the one required.
            Assert.True(_model.CheckParam(null, ref nibble, ref prm));

            int before = _drive.Drive.Prm(nibble.prm_id).Value;
            // Picks a value that always differs from the current digit: 1 when the digit is 0,
            // otherwise 0. For a value of 0x0120 and digit 1, the digit is 2, so 0 is written.
            nibble.value = (ushort)((before >> (nibble.digit * 4) & 0xF) == 0 ? 1 : 0);
            Assert.True(_model.ChangeParamValue(prm, nibble));
            // In C#, shift binds tighter than &, so this isolates the written digit alone.
            Assert.Equal(nibble.value, _drive.Drive.Prm(nibble.prm_id).Value >> (nibble.digit * 4) & 0xF);

            _drive.Drive.ServoOn = true;
            // The software reset must leave the drive with the servo off.
            Assert.True(_model.SwResetStart());
            Assert.False(_drive.Drive.ServoOn);
        }
    }
}
