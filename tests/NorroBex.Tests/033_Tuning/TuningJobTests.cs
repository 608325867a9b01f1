using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Models;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Models.Inertia;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The tuning module's jobs through its models and the view models that hold no WPF type, over
    /// the drive stand-in: a unit with two online axes of a series 13 drive (two-axis tuning needs
    /// that series).
    /// </summary>
    [Collection("Drive")]
    public class TuningJobTests
    {
        /// <summary>
        /// Holds the unit, its first axis and the registered services; the other fields add to its
        /// component tree.
        /// </summary>
        private readonly FunctionDrive _drive = new FunctionDrive(new Texts());
        private readonly uint _axis2;
        private readonly SimAxis _drive2;
        private readonly uint _offline;

        public TuningJobTests()
        {
            // Parent uint.MaxValue makes this a top-level component, created the same way
            // FunctionDrive creates its unit.
            _offline = _drive.Components.AddComponent(uint.MaxValue);
            _drive.Components.SetComponentAxisIndex(_offline, 999);
            // The second axis hangs under the same unit as the first, so two-axis tuning finds
            // both.
            _axis2 = _drive.Components.AddComponent(_drive.Unit);
            _drive2 = SimDrive.MakeAxis(SimDrive.Models[0], "W0002", "Axis W2", 400u, 2, 0, false);
            // ushort.MaxValue - 1 keeps this index apart from the ushort.MaxValue that
            // FunctionDrive attaches its axis at.
            _drive.Components.SetComponentAxisIndex(_axis2, SimDrive.Attach(ushort.MaxValue - 1, _drive2));
            // Series 13 is set on the unit, not on the axes; two-axis tuning needs it there.
            _drive.Components.SetComponentAxisInfo(_drive.Unit, new EvlavanServoAXIS_INFO { lSeriesID = 13 });
        }

        /// <summary>
        /// A new model per call, bound to the given component, so the facts can mix the online and
        /// offline components.
        /// </summary>
        private AutoAdjustWizardModel Model(uint axis)
        {
            var model = new AutoAdjustWizardModel(_drive.Container);
            model.SetAxisCompID(axis);
            return model;
        }

        [Fact]
        public void ParameterCheckFindsTheSwitchAndTheChangeIsWrittenToTheDrive()
        {
            // TuningMainViewModel.AddServo -> TuningDataModel.CheckParamValue: the check, then the write
            var vm = new ucParamChangeWindowViewModel(_drive.Container, _drive.Axis);
            Assert.True(vm.checkParamChangeView((ushort)AutoAdjustAlarm.DicCheckType.DIC_CHKMODE_AUTO_GAIN_WARNING));
            // The check picks parameter 0x000 as the one holding the switch.
            Assert.Equal(0x000u, vm.m_prmInfo.id);

            // Digit 2 lands as 0x0020 in the parameter, as the next assert shows.
            vm.m_nibbleSwInfo.value = 2;
            Assert.True(Model(_drive.Axis).ChangeParamValue(vm.m_prmInfo, vm.m_nibbleSwInfo));
            Assert.Equal(0x0020, _drive.Drive.Prm(0x000u).Value);

            // A switch that cannot be read is not changed, and the failure is recorded.
            Assert.False(Model(_offline).ChangeParamValue(vm.m_prmInfo, vm.m_nibbleSwInfo));
            // The failure is read back through the error service that FunctionDrive registered.
            Assert.Equal(SimDrive.ERR_NOT_CONNECTED, _drive.HandedOn.GetLastError(_offline));
        }

        [Fact]
        public void AutoTuningWithoutReferenceShowsTheBatchReadValuesTunesAndCanBeUndone()
        {
            // The condition page's GetParamValueInfo (its view model is WPF): the level's ids, then the
            // batch read of target 0x8D6D into the lists the automatic page shows and restores.
            var model = Model(_drive.Axis);
            // Page 0's usage check: a check that cannot be made refuses the tuning.
            Assert.False(model.CheckAdvTuneUsageRestrictions(_offline));
            // The advanced-tuning session must be open before the id list and the batch read
            // below.
            Assert.True(model.BeginAdvTune());
            ushort num = 0;
            // The count comes first so that the id array can be sized before the list is fetched.
            Assert.True(model.GetAdvTunePrmIDNumber(_drive.Axis, 1, ref num));
            var ids = new uint[num];
            Assert.True(model.GetAdvTunePrmIDList(_drive.Axis, num, ref ids));
            IntPtr idList = IntPtr.Zero, valueList = IntPtr.Zero;
            Assert.True(model.GetPrmValueBatch(_drive.Axis, 0x8D6D, 0, 0, num, ref ids, ref idList, ref valueList));
            var status = new EvlavanServoMONITOR_STATUS();
            // Polls until the call stops returning 1 or the execute status reaches 2 or more; the
            // copy below needs the read to be finished.
            while (model.GetPrmValueBatchComplete(_drive.Axis, 0x8D6D, ref status, ref num) == 1 && status.execute_status < 2) { }
            var values = ids.Select(id => new EvlavanServoPRMVALUEINFO()).ToArray();
            Assert.True(model.GetPrmValueBatchCopy(idList, valueList, ref values));
            var ic = new ItemCom { m_SvSettingCondition = new ItemAdvTuneSetteingData(1), m_PrmIdList = ids, m_prmNum = (uint)ids.Length };
            // old_data keeps the values read before tuning; ReturnParamValue later restores them.
            ic.m_SvPacPrmList = ids.Select((id, i) => new ItemSvPackPrm { id = (int)id, old_data = (int)values[i].lValue }).ToArray();

            var vm = new ucAutoAdjustAutomaticViewModel(_drive.Container, _drive.Axis, model, ic, null);
            vm.SetInit((int)ControlState.Nashi_Comm);
            // 400 is the starting value of 0x100, which the restore assert below checks again.
            Assert.Equal("400", vm.ResultList[0].PrmVal);
            // Without reference, the start stays disabled until the servo is switched on.
            Assert.False(vm.EnabledStartAjst);
            vm.CommandServoOn.Execute(null);
            Assert.True(vm.IsServoOn && vm.EnabledStartAjst);

            Assert.True(vm.StartAjst());
            int result;
            // 2 means still running; 3 is the end state, and the item's m_execStatus also holds
            // it.
            while ((result = vm.CheckAjstComplete()) == 2) { }
            Assert.Equal(3, result);
            Assert.Equal(3, ic.m_execStatus);
            // Tuning has to move 0x100 off 400 for the undo below to show anything.
            Assert.NotEqual(400, _drive.Drive.Prm(0x100u).Value);

            // With false the old values go back to the drive, and 0x100 is 400 again.
            Assert.True(vm.ReturnParamValue(false));
            Assert.Equal(400, _drive.Drive.Prm(0x100u).Value);
            Assert.True(vm.ReturnParamValue(true));
        }

        [Fact]
        public void AutoTuningWithReferenceNeedsAnOpenSession()
        {
            var model = Model(_drive.Axis);
            var vm = new ucAutoAdjustAutomaticViewModel(_drive.Container, _drive.Axis, model, new ItemCom(), null);
            // With reference, the start is enabled at once, but StartAjst still fails until
            // BeginAatex opens the session.
            vm.SetInit((int)ControlState.Ari_Comm);
            Assert.True(vm.EnabledStartAjst);
            Assert.False(vm.StartAjst());

            Assert.True(model.BeginAatex());
            Assert.True(vm.StartAjst());
            // The first poll after the start finds the job still running.
            Assert.Equal(2, vm.CheckAjstComplete());
        }

        [Fact]
        public void TwoAxisTuningRunsOnBothAxesOfTheSeries13UnitToTheCompleteState()
        {
            // The wizard's pages are WPF: the select page ticks the axes, the setting page gives each a
            // SettingData whose condition page begins advanced tuning and writes the mode on Next, the
            // running page's RunAjstWithout executes and polls each axis until the state word ends it.
            IObservableMultiTuningModel model = new ObservableMultiTuningModel(_drive.Container);
            Assert.True(model.InitializeData(_drive.Container, _drive.Axis));
            // Both axes of the series 13 unit are listed, in the order they were added.
            Assert.Equal(new[] { _drive.Axis, _axis2 }, model.AxisSettings.Select(a => a.AxisID));
            IMultiTuningDataModelFunc func = model.ModelFunc;
            foreach (MultiTuningAxisSetting axis in model.AxisSettings)
            {
                Assert.True(axis.CanSetTuningMode);
                axis.IsTarget = true;
                var setting = new SettingData(_drive.Container) { axisID = axis.AxisID };
                setting.autoAdjustModel.SetAxisCompID(axis.AxisID);
                model.AxisSettingDatas.Add(axis.AxisID, setting);
                // The flag records whether the session began, as the condition page would.
                setting.IC.m_BeginAdv2Flg = setting.autoAdjustModel.BeginAdvTune();
                Assert.True(setting.IC.m_BeginAdv2Flg && func.SetMultiTuningSetting(axis.AxisID, model.Mode));
                uint monitor = 0;
                Assert.True(func.AdvTuneServoOn(axis.AxisID, ref monitor) && func.AdvTune2Execute(axis.AxisID, 1000));
            }
            foreach (uint axis in model.AxisSettingDatas.Keys)
            {
                var status = new EvlavanServoMONITOR_STATUS();
                var notch = new ushort[3];
                // Polls while the status is 1; the do loop makes at least one call, so the status
                // is always filled.
                do { Assert.True(func.AdvTune2ExecuteComplete(axis, ref status, ref notch)); } while (status.execute_status == 1);
                // Low byte: process state 1, complete; the byte above: 0, positioned.
                Assert.Equal(1u, status.data);
            }
            // Both axes end at 300, starting from 400.
            Assert.Equal(new[] { 300, 300 }, new[] { _drive.Drive.Prm(0x100u).Value, _drive2.Prm(0x100u).Value });
            // Ending the session goes through the multi-tuning model, not each axis's SettingData.
            Assert.True(model.EndAdvTune());
        }

        /// <summary>Runs the scheduler's one row with the .adtc text given; returns the row's end state.</summary>
        private int RunSchedulerRow(string adtc)
        {
            // Uses a fixed temp path, so each run overwrites the file of the run before.
            string file = Path.Combine(Path.GetTempPath(), "tuning-test" + TuningCommon.EXTENSION_AUTOADJUST_WITHOUT);
            File.WriteAllText(file, adtc);
            // Given only the first axis, the scheduler lists one row.
            var vm = new SchedulerMainViewModel(_drive.Container, new List<uint> { _drive.Axis });
            ItemSchedulerSetting row = vm.SettingList.Single();
            // A new row defaults to operation 22, the one that reads an .adtc file.
            Assert.Equal(22, row.SelectOPE.OperationID);
            row.SettingFilePath = file;

            vm.CommandStart.Execute(null);
            // Waits up to 100 × 100 ms; if the row has not reached done or fail by then, whatever
            // state it has is returned and the caller's assert fails.
            for (int i = 0; i < 100 && row.StateID != TuningCommon.SC_STATEID_DONE && row.StateID != TuningCommon.SC_STATEID_FAIL; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return row.StateID;
        }

        [Fact]
        public void SchedulerReadsTheRowsAdtcFileAndTunesTheMotor()
        {
            Assert.Equal(TuningCommon.SC_STATEID_DONE, RunSchedulerRow(
                "<AutoAdjustWithoutSettingInfo><Mode>1</Mode><Level>3</Level><Move>1000</Move><Filtertype>1</Filtertype></AutoAdjustWithoutSettingInfo>"));
            // The file's settings give 500 in 0x100, and the servo is off again after the run.
            Assert.Equal(500, _drive.Drive.Prm(0x100u).Value);
            Assert.False(_drive.Drive.ServoOn);
        }

        [Fact]
        public void SchedulerRowWithAnUnreadableFileFailsAndLeavesTheMotor()
        {
            Assert.Equal(TuningCommon.SC_STATEID_FAIL, RunSchedulerRow("<OtherSettings />"));
            // The failed row leaves 0x100 at its starting 400.
            Assert.Equal(400, _drive.Drive.Prm(0x100u).Value);
        }

        [Fact]
        public void TheRealTimeEstimateIsReflectedIntoTheMomentOfInertiaRatio()
        {
            // ucRealTimeEstimateViewModel holds WPF fields (its main view), which Mono cannot load:
            // its calls are made here. SetInit: the ratio's info and value, and the estimate (monitor 12).
            var model = Model(_drive.Axis);
            var info = new EvlavanServoPRMINFO();
            uint value = 0, estimate = 0;
            Assert.True(model.GetInertiaPrmInfo(ref info, ref value));
            // Monitor 12 is read straight through the servo functions, as SetInit would read the
            // estimate.
            Assert.Equal(1u, _drive.Servo.YeAdvTune2GetMonValFromFixedIDIF(_drive.Axis, (uint)ServoItemFixedMon.FIXEDMONID_12_Rt_EstimateJ_old, ref estimate));
            // The estimate must differ from the current ratio for the write to be seen.
            Assert.NotEqual(value, estimate);

            // OnReflect takes the estimate as the value; OnApply writes it.
            Assert.True(model.SetInertiaValue(info, estimate));
            // Parameter 0x103 holds the ratio that is written.
            Assert.Equal((int)estimate, _drive.Drive.Prm(0x103u).Value);
        }

        [Fact]
        public void IdentifiedInertiaIsReadAndWrittenBack()
        {
            uint inertia = 0;
            Assert.False(Model(_offline).GetInertiaIdentifiedInertiaIF(_offline, ref inertia));
            Assert.True(Model(_drive.Axis).GetInertiaIdentifiedInertiaIF(_drive.Axis, ref inertia));
            Assert.Equal(100u, inertia);

            var model = new InertiaWizardModel(_drive.Container);
            model.SetAxisCompID(_drive.Axis);
            var info = new EvlavanServoPRMINFO();
            uint value = 0;
            Assert.True(model.GetInertiaPrmInfo(ref info, ref value));
            Assert.True(model.SetInertiaValue(info, inertia + 50));
            Assert.Equal(150, _drive.Drive.Prm(0x103u).Value);
        }
    }
}
