/*
 * Exercises SystemTuningDataModel against a simulated servo unit. Each test checks the model's
 * answers and the parameter values that end up on the simulated axes, such as Pn100 for level
 * tuning and Pn102/Pn103 for feedforward tuning. BeginAxis runs the opening sequence that every
 * tuning test needs: session, drive mode, mode selection, then the InitOnePara reads. The model
 * resolves its services from the drive's container, so a test that registers another
 * IFunctionServo builds a second model afterwards. The "Drive" collection keeps these tests from
 * running alongside the other drive tests.
 */
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning;
using NorroBex.Modules.SystemTuning.Controls;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Models;
using NorroBex.Modules.SystemTuning.Views;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// System tuning over the drive stand-in: the one-parameter tuning sequence the axis view model
    /// runs through SystemTuningDataModel (its view models are WPF), the per-axis checks made when
    /// axes are added, and the rules behind the resets.
    /// </summary>
    [Collection("Drive")]
    public class SystemTuningTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts from a fresh drive
        /// and container and no parameter change carries over.
        /// </summary>
        private readonly FunctionDrive _drive = new FunctionDrive(new Texts());
        private readonly SystemTuningDataModel _model;

        public SystemTuningTests()
        {
            // Built from the drive's container, so the model reaches the same simulated axes whose
            // parameters the tests read back.
            _model = new SystemTuningDataModel(_drive.Container);
        }

        /// <summary>SystemTuningViewModel.SetTuningModeInfo: the session, then the mode selection without its window.</summary>
        private ItemSystemTuningAxis BeginAxis(uint driveMode, uint? axisId = null)
        {
            // GetSystemTuningAxis names the axis through the product info service, which is WPF
            var axis = new ItemSystemTuningAxis { CompornentId = axisId ?? _drive.Axis, ServoId = _drive.Unit };
            // The session has to be open before the mode is set; on an axis with no connection
            // this returns false, as the disconnected-axis test shows.
            Assert.True(_model.OneParaBegin(axis.CompornentId));
            // The mode is written straight through the servo functions: 0 leads to TUNING_LEVEL
            // and 1 to TUNING_FF_FB, as the two tuning tests assert.
            _drive.Servo.YeOneParaSetModeIF(axis.CompornentId, driveMode);
            // The third and fourth arguments are the model and the axis, so the mode read here
            // lands on that same axis item; TuningModeSetFlg shows it was taken.
            var modeSelection = new ucModeSelectionWindowViewModel(_drive.Container, _model, axis, true);
            Assert.False(modeSelection.ErrorFlg);
            Assert.True(axis.TuningModeSetFlg);
            // TuningAxisViewModel.InitOnePara
            Assert.True(_model.GetOneParaValue(axis));
            Assert.True(_model.GetModelFollow(axis));
            Assert.True(_model.GetDmp1PrmOFF(axis));
            uint dataErr = 0;
            // Only the return value is checked; dataErr is left unexamined.
            Assert.True(_model.StartTuningSetting(axis, ref dataErr));
            return axis;
        }

        [Fact]
        public void LevelTuningStartsStepsTheLevelAndCompletes()
        {
            ItemSystemTuningAxis axis = BeginAxis(0);
            Assert.Equal(SystemTuningCommon.TUNING_LEVEL, axis.TuningType);
            var level = new ItemLevelRangeValue();
            Assert.True(_model.GetLevelRangeValue(axis.CompornentId, ref level));
            // 40 is the level the simulated axis starts with before any step.
            Assert.Equal(40u, level.lValue);

            // StartTuning, one step up (FirstUp adds 10), Completion
            Assert.True(_model.StartTuningModeSetting(axis));
            // The level goes from 40 to 50, and Pn100 becomes 500, so the level reaches the drive
            // multiplied by ten.
            Assert.True(_model.SetLevel(axis.CompornentId, level.lValue + 10, SystemTuningCommon.VIB_TYPE));
            Assert.Equal(500, _drive.Drive.Prm(0x100u).Value);
            Assert.True(_model.OneParaSaveAndComplete(axis.CompornentId));
            Assert.True(_model.OneParaEnd(axis.CompornentId));
            // Once OneParaEnd has closed the session, a save is refused, so saving needs an open
            // session.
            Assert.False(_model.OneParaSaveAndComplete(axis.CompornentId));
        }

        [Fact]
        public void FeedforwardTuningReadsPn102Pn103AndReportsTheFeedforwardDone()
        {
            ItemSystemTuningAxis axis = BeginAxis(1);
            Assert.Equal(SystemTuningCommon.TUNING_FF_FB, axis.TuningType);
            var ff = new ItemLevelRangeValue();
            var fb = new ItemLevelRangeValue();
            Assert.True(_model.GetLevelRangeValue2(axis.CompornentId, ref ff, ref fb));
            // The expected level is the parameter rounded down to a multiple of ten by integer
            // division, e.g. 456 / 10 * 10 = 450.
            Assert.Equal((uint)_drive.Drive.Prm(0x102u).Value / 10 * 10, ff.lValue);
            Assert.Equal((uint)_drive.Drive.Prm(0x103u).Value / 10 * 10, fb.lValue);

            Assert.True(_model.StartTuningModeSetting(axis));
            Assert.True(_model.SetLevel2(axis.CompornentId, 60, 70, SystemTuningCommon.VIB_TYPE));
            // A feedforward level of 60 lands as 600 in Pn102, the same factor of ten as level
            // tuning.
            Assert.Equal(600, _drive.Drive.Prm(0x102u).Value);
            // the monitor loop of TuningAxisViewModel: the result code, then the status
            uint status = 0;
            // The result code 1 comes back together with the DONE status, which is what the
            // monitor loop waits for.
            Assert.Equal(1u, _model.OneParaGetFFComplete(axis.CompornentId, ref status));
            Assert.Equal(Modules.SystemTuning.nsGeneralInterface.ModeMotStatus.COMPLETE_ST_DONE, status);
            Assert.True(_model.OneParaSaveAndComplete(axis.CompornentId));
        }

        /// <summary>The drive functions, with the batch read's status call failing after naming the parameter it stopped at.</summary>
        private class BatchStatusLost : NorroBex.Functions.Servo.FunctionServo
        {
            /// <summary>
            /// The parameter id that each status call reports, so a test can choose where the batch
            /// read appears to stop.
            /// </summary>
            public uint StopAt;
            public BatchStatusLost(IComponentService components) : base(components) { }
            public override uint YeGetPrmValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3)
            {
                // The status still names the parameter while the returned 0 marks the call as
                // failed.
                A_2.data = StopAt;
                return 0;
            }
        }

        [Fact]
        public void ABatchReadWhoseStatusCallFailsIsNotTakenAsRead()
        {
            ItemSystemTuningAxis axis = BeginAxis(1);
            var lost = new BatchStatusLost(_drive.Components);
            // The replacing servo functions go into the shared container, and a new model is built
            // after this so that it resolves them.
            _drive.Container.RegisterInstance<IFunctionServo>(lost);
            var model = new SystemTuningDataModel(_drive.Container);

            // the values kept to be written back when tuning stops
            Assert.False(model.GetOneParaValue(axis));
            // A failed read leaves nothing behind to be written back later.
            Assert.Empty(axis.OneParaValueList);

            // the feedforward and feedback gains, the read stopped at the second (Pn103)
            lost.StopAt = 0x103u;
            ItemLevelRangeValue ff = new ItemLevelRangeValue(), fb = new ItemLevelRangeValue();
            Assert.False(model.GetLevelRangeValue2(axis.CompornentId, ref ff, ref fb));
        }

        [Fact]
        public void FoundNotchIsReleasedByTheNotchButton()
        {
            ItemSystemTuningAxis axis = BeginAxis(0);
            ushort[] notch = new ushort[2];
            Assert.True(_model.OneParaCheckNotch(axis.CompornentId, ref notch));
            uint state = 0, data = 0;
            // Polls until state 2; the loop has no other exit, so it relies on the notch search
            // finishing.
            while (state != 2)
            {
                Assert.True(_model.GetNotchCompleteStatus(axis.CompornentId, ref state, ref data));
            }
            Assert.NotEqual(0u, data);

            // Releasing the notch is checked on the drive itself: the notch read back afterwards
            // is zero.
            Assert.True(_model.OneParaNotchCancel(axis.CompornentId));
            _drive.Servo.YeOneParaGetNotchIF(axis.CompornentId, ref notch);
            Assert.Equal(0, notch[0]);
        }

        [Fact]
        public void TwoAxesAreTunedSideBySideEachOnItsOwnDrive()
        {
            // A second simulated axis of the same model; its own parameters are read directly
            // below to tell the two axes apart.
            SimAxis second = SimDrive.MakeAxis(SimDrive.Models[0], "W0002", "Axis W2", 400u, 2, 0, false);
            uint secondId = _drive.Components.AddComponent(_drive.Unit);
            // Binds the new component to the attached axis, so tuning calls with secondId reach
            // that axis instead of the first.
            _drive.Components.SetComponentAxisIndex(secondId, SimDrive.Attach(ushort.MaxValue, second));
            ItemSystemTuningAxis first = BeginAxis(0), other = BeginAxis(0, secondId);
            // Captured before any level is written, as the value the reset has to restore.
            int before = _drive.Drive.Prm(0x100u).Value;
            Assert.True(_model.StartTuningModeSetting(first));
            Assert.True(_model.StartTuningModeSetting(other));
            Assert.True(_model.SetLevel(first.CompornentId, 50, SystemTuningCommon.VIB_TYPE));
            Assert.True(_model.SetLevel(other.CompornentId, 70, SystemTuningCommon.VIB_TYPE));
            // Levels 50 and 70 become 500 and 700, each on its own axis, so neither write leaks
            // into the other.
            Assert.Equal(new[] { 500, 700 }, new[] { _drive.Drive.Prm(0x100u).Value, second.Prm(0x100u).Value });

            // ResetTuning, then ErrorDelete's stop: one axis gets back the values read before tuning,
            // the other stays at its level.
            Assert.True(_model.ReSetOneParaMode(first));
            Assert.True(_model.StopTuningSetting(first));
            Assert.True(_model.StopTuningSetting2(first));
            // Stopping the first axis restores only its own Pn100; the second keeps 700 until its
            // own save.
            Assert.Equal(new[] { before, 700 }, new[] { _drive.Drive.Prm(0x100u).Value, second.Prm(0x100u).Value });
            Assert.True(_model.OneParaSaveAndComplete(other.CompornentId));
        }

        [Fact]
        public void AxisChecksPassAGoodAxisAndFlagAMotorlessOne()
        {
            // Preset to true so that the false read afterwards shows the check wrote the flag.
            bool flag = true;
            Assert.Equal(0u, _model.CheckConnectServo(_drive.Axis));
            Assert.True(_model.CheckSettingMotorress(_drive.Axis, ref flag));
            Assert.False(flag);
            flag = false;
            Assert.True(_model.CheckSettingTRQ(_drive.Axis, ref flag));
            Assert.False(flag);
            Assert.True(_model.CheckSettingTuningress(_drive.Axis, ref flag));
            Assert.False(flag);
            Assert.True(_model.CheckSettingAutoGain(_drive.Axis, ref flag));
            Assert.False(flag);

            // Replacing the model with this control type is what makes the motorless check report
            // true.
            _drive.Drive.Model = new SimModel { ControlType = 0x8001u };
            Assert.True(_model.CheckSettingMotorress(_drive.Axis, ref flag));
            Assert.True(flag);
        }

        [Fact]
        public void AxisCheckOnADisconnectedAxisFailsAndHandsTheErrorOn()
        {
            uint lost = _drive.Components.AddComponent(_drive.Unit);
            // Binds the component to an index that the later calls treat as not connected.
            _drive.Components.SetComponentAxisIndex(lost, 0x7F00);
            bool flag = false;
            Assert.False(_model.CheckSettingTRQ(lost, ref flag));
            // The failing check passes its error on under the component's id, and the error is
            // non-zero.
            Assert.Contains(_drive.HandedOn, e => e.Key == lost && e.Value != 0);
            Assert.False(_model.OneParaBegin(lost));
        }

        [Fact]
        public void TroubleShootingPassesOnOnlyCheckedAxesThatCanBeAdded()
        {
            var ok = new ItemCauseAndWorkaround { CompornentId = 1, AddOKFlg = true, SelectCheckBoxFlg = true };
            var unchecked_ = new ItemCauseAndWorkaround { CompornentId = 2, AddOKFlg = true, SelectCheckBoxFlg = true };
            var motorless = new ItemCauseAndWorkaround { CompornentId = 3, AddOKFlg = false };
            var vm = new ucTroubleShootingWindowViewModel(_drive.Container, new List<ItemCauseAndWorkaround> { ok, unchecked_, motorless });
            // Unchecked after the view model is built, so Add reads the flags when it runs rather
            // than at construction.
            unchecked_.SelectCheckBoxFlg = false;
            Assert.True(vm.AddBtnEnabled);
            vm.AddCommand.Execute(null);
            // Only the checked item that can be added remains; AddOKFlg false drops the third one.
            Assert.Equal(new[] { ok }, vm.ItemsResult);

            ok.SelectCheckBoxFlg = false;
            Assert.False(vm.AddBtnEnabled);
            vm.CancelCommand.Execute(null);
            // Cancel leaves the result empty even though Add filled it earlier.
            Assert.Empty(vm.ItemsResult);
        }

        [Fact]
        public void SpeedControlIsReadAndWrittenOnlyOnTheSeriesThatHaveIt()
        {
            var axis = new ItemSystemTuningAxis { CompornentId = _drive.Axis };
            Assert.True(_model.GetSpeedControl(axis));
            // On the default series the value reads as 0.
            Assert.Equal(0u, axis.SpeedControl.ServoValue);

            // Switching the series to Sigma2 is what lets the write below reach the drive.
            _drive.Components.SetComponentAxisInfo(_drive.Axis, new EvlavanServoAXIS_INFO { lSeriesID = (uint)ProductSeriesType.Sigma2 });
            Assert.True(_model.GetSpeedControl(axis));
            Assert.True(_model.WriteSpeedControl(axis, 1));
            // A new item is read so that the 1 comes from the drive and not from the item written.
            var read = new ItemSystemTuningAxis { CompornentId = _drive.Axis };
            Assert.True(_model.GetSpeedControl(read));
            Assert.Equal(1u, read.SpeedControl.ServoValue);
        }

        [Fact]
        public void SoftwareResetRunsToCompletionAndRestartsTheDrive()
        {
            // Turned on first, so the false after the reset shows the reset restarted the drive.
            _drive.Drive.ServoOn = true;
            Assert.True(_model.SResetBegin(_drive.Axis));
            Assert.True(_model.SResetExecute(_drive.Axis));
            uint state = 0, data = 0;
            do
            {
                Assert.True(_model.SResetExecuteComplete(_drive.Axis, ref state, ref data));
            } while (state == 1);
            Assert.Equal(2u, state);
            Assert.False(_drive.Drive.ServoOn);
            Assert.True(_model.SResetEnd(_drive.Axis));
        }

        [Fact]
        public void ControllerConnectedServoNeedsTheAutoParameterWriteAndLinkReset()
        {
            // With the unit's default component info no automatic parameter write is needed.
            Assert.False(_model.CheckMPWriteAutoParamNecessary(_drive.Unit));
            _drive.Components.SetComponentComponentInfo(_drive.Unit, new ComponentInfo
            {
                DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP,
                CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_PCI,
            });
            Assert.True(_model.CheckMPWriteAutoParamNecessary(_drive.Unit));
            Assert.True(_model.CheckMpMlinkResetNecessary(_drive.Unit));

            // the answer 0 is success
            _drive.Drive.ServoOn = true;
            Assert.True(_model.MPWriteAutoParam(_drive.Axis));
            Assert.True(_model.MPMechatroLinkReset(_drive.Axis));
            // The link reset turns the servo off, as the software reset does.
            Assert.False(_drive.Drive.ServoOn);
        }

        [Fact]
        public void SyncEligibilityNeedsTheMastersModeParametersOnTheAxis()
        {
            // The connected axis holds the mode parameters for argument 1; the disconnected
            // component gives false.
            Assert.True(_model.ExistTuningModeParam(_drive.Axis, 1));
            uint lost = _drive.Components.AddComponent(_drive.Unit);
            _drive.Components.SetComponentAxisIndex(lost, 0x7F00);
            Assert.False(_model.ExistTuningModeParam(lost, 1));
        }
    }
}
