/*
 * Drives AnomalyDetectionModel through a FunctionDrive's container and simulated drive, in the
 * order the view model uses it. Opening is InitModel followed by AnomalyDetectionBegin, and
 * Dispose runs AnomalyDetectionEnd after every test. The specimen and trace transfers are
 * asynchronous and answer through IEventAggregator events, which the Reply helper waits for. Tests
 * of failure paths register a FunctionServo subclass as IFunctionServo with failing overrides,
 * then build a second model after that registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection;
using NorroBex.Modules.AnomalyDetection.Events;
using NorroBex.Modules.AnomalyDetection.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The anomaly detection jobs through AnomalyDetectionModel as the main view model drives it
    /// (open, start/stop, specimens, result monitor), on an axis of the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class AnomalyDetectionModelTests : IDisposable
    {
        /// <summary>
        /// A new FunctionDrive per test instance, so parameter values, version, servo state and the
        /// HandedOn list start fresh in each test.
        /// </summary>
        private readonly FunctionDrive _drive = new FunctionDrive();
        private readonly AnomalyDetectionModel _model;
        /// <summary>
        /// The one-axis list passed to both AnomalyDetectionBegin and AnomalyDetectionEnd.
        /// </summary>
        private readonly List<uint> _axes;

        public AnomalyDetectionModelTests()
        {
            _model = new AnomalyDetectionModel(_drive.Container);
            _axes = new List<uint> { _drive.Axis };
        }

        public void Dispose()
        {
            // Runs after every test, including tests that already called AnomalyDetectionEnd or
            // never called Begin.
            _model.AnomalyDetectionEnd(_axes);
        }

        /// <summary>Opens the function as AddServo does.</summary>
        private void Open()
        {
            // InitModel comes before AnomalyDetectionBegin. The transfer test shows that InitModel
            // alone leaves specimen transfers answering -1.
            Assert.True(_model.InitModel(_drive.Axis));
            Assert.True(_model.AnomalyDetectionBegin(_axes));
        }

        /// <summary>Subscribes to the model's reply event, runs start and waits for the reply.</summary>
        private T Reply<TEvent, T>(Action start) where TEvent : PubSubEvent<T>, new()
        {
            T reply = default(T);
            var done = new ManualResetEventSlim();
            // The handler is subscribed before start runs, so a reply published before start
            // returns is still caught. The true argument makes the event aggregator keep the
            // handler alive.
            _drive.Container.Resolve<IEventAggregator>().GetEvent<TEvent>().Subscribe(r => { reply = r; done.Set(); }, true);
            start();
            // Waits at most 5000 ms. A missing reply fails the test here instead of returning a
            // default value.
            Assert.True(done.Wait(5000));
            return reply;
        }

        [Fact]
        public void OpenFindsTheSwitchAndThresholdParametersAndHoldsTheFunctionUntilEnd()
        {
            Open();
            uint points = 0;
            Assert.True(_model.GetParmValFromFixedID(_drive.Axis, AnomalyDetectionCommon.FixedID_Data3_Warn2, ref points));
            // The value read through FixedID_Data3_Warn2 must equal the drive's parameter looked
            // up by fixed id 2111.
            Assert.Equal((uint)_drive.Drive.PrmByFixedId(2111u).Value, points);
            Assert.True(_model.ReadFlashSpecimenInfo(_drive.Axis, 1));

            _model.AnomalyDetectionEnd(_axes);
            // Once the function is ended the same read fails, and the last entry recorded in
            // HandedOn carries SimDrive.ERR_NOT_STARTED.
            Assert.False(_model.ReadFlashSpecimenInfo(_drive.Axis, 1));
            Assert.Equal(SimDrive.ERR_NOT_STARTED, _drive.HandedOn.Last().Value);
        }

        [Fact]
        public void OpenFailsOnAnAxisTheDriveDoesNotAnswer()
        {
            // The new axis component gets drive index 300, where nothing in this test attaches an
            // axis, so InitModel on it returns false.
            uint lost = _drive.Components.AddComponent(_drive.Unit);
            _drive.Components.SetComponentAxisIndex(lost, 300);
            Assert.False(_model.InitModel(lost));
        }

        [Fact]
        public void StartAndStopWriteTheDetectionDigitAndResetTheDrive()
        {
            Open();
            SimParameter sw = _drive.Drive.PrmByFixedId(2100u);
            // The switch parameter starts at 0x0010 with the servo on, so the test can see the
            // lowest digit change and the servo turn off.
            sw.Value = 0x0010;
            _drive.Drive.ServoOn = true;

            uint running = 0;
            Assert.True(_model.SetAnomalyDetectionFuncSetting(_drive.Axis, (uint)AnomalyDetectionTraceExecuteSwitch.Run));
            // The reset is told whether an MP/MLINK reset is needed by CheckMpMlinkResetNecessary
            // for the same unit.
            Assert.True(_model.ExecuteSReset(_drive.Unit, _drive.Axis, _model.CheckMpMlinkResetNecessary(_drive.Unit)));
            Assert.True(_model.GetAnomalyDetectionFuncSetting(_drive.Axis, ref running));
            // After Run and the reset, the setting reads back 1, the switch goes from 0x0010 to
            // 0x0011 (the lowest digit only), and the servo is off.
            Assert.Equal(new object[] { 1u, 0x0011, false }, new object[] { running, sw.Value, _drive.Drive.ServoOn });

            Assert.True(_model.SetAnomalyDetectionFuncSetting(_drive.Axis, (uint)AnomalyDetectionTraceExecuteSwitch.Stop));
            // Stop returns the lowest digit to 0, leaving 0x0010.
            Assert.Equal(0x0010, sw.Value);
        }

        [Fact]
        public void SpecimenIsReadFromTheDriveThroughItsTransfer()
        {
            Open();
            var saved = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
            saved.specimen_data_header.sampling_period = 4;
            saved.specimen_data1_ave[10] = 77;
            // Specimen 2 is written with marker values (sampling period 4, average point 10 = 77)
            // so the read-back can be matched field by field.
            Assert.True(_model.WriteFlashSpecimenInfo(_drive.Axis, 2, saved));

            Assert.True(_model.ReadFlashSpecimenInfo(_drive.Axis, 2));
            // The asynchronous reply carries return code 0, the specimen number and the page id.
            // The data itself is fetched afterwards with GetSpecimenInfoData.
            SpecimenInfoEventArgs reply = Reply<SpecimenInfoEvent, SpecimenInfoEventArgs>(
                () => _model.GetSpecimenInfoAsync(AnomalyDetectionCommon.PAGE_ID_MAIN, _drive.Axis, 2));
            var read = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
            Assert.True(_model.GetSpecimenInfoData(_drive.Axis, 2, ref read));

            Assert.Equal(new object[] { 0, (ushort)2, AnomalyDetectionCommon.PAGE_ID_MAIN }, new object[] { reply.Ret_GetSpecimenInfo, reply.SpecimenNo, reply.PageID });
            Assert.Equal(new object[] { (ushort)4, (ushort)77 }, new object[] { read.specimen_data_header.sampling_period, read.specimen_data1_ave[10] });
        }

        [Fact]
        public void SpecimenTransferFailsWhenTheFunctionIsNotOpenAndSucceedsOnceItIs()
        {
            Assert.True(_model.InitModel(_drive.Axis));
            SpecimenInfoEventArgs reply = Reply<SpecimenInfoEvent, SpecimenInfoEventArgs>(
                () => _model.GetSpecimenInfoAsync(AnomalyDetectionCommon.PAGE_ID_MAIN, _drive.Axis, 1));
            // With InitModel done but Begin not yet called, the transfer replies -1. After Begin
            // the same request replies 0.
            Assert.Equal(-1, reply.Ret_GetSpecimenInfo);

            Assert.True(_model.AnomalyDetectionBegin(_axes));
            reply = Reply<SpecimenInfoEvent, SpecimenInfoEventArgs>(
                () => _model.GetSpecimenInfoAsync(AnomalyDetectionCommon.PAGE_ID_MAIN, _drive.Axis, 1));
            Assert.Equal(0, reply.Ret_GetSpecimenInfo);
        }

        [Fact]
        public void DriveBelowVersion7RegistersTheSpecimenInTheOldStructure()
        {
            // Version 6 is below SPECIMEN_SWITCH_VER, so the specimen goes through the older
            // EvlavanServoANOMALYDETECTSPECIMDATASETINFO structure instead of the FromVER7 one.
            _drive.Drive.Version = 6;
            Open();
            uint version = 0;
            _model.GetSoftVER(ref version);
            Assert.True(version < AnomalyDetectionCommon.SPECIMEN_SWITCH_VER);

            var info = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
            info.specimen_data_header.target_trace[1] = 3;
            info.specimen_data2_ave[1023] = 500;
            Assert.True(_model.WriteFlashSpecimenInfo(_drive.Axis, 1, info));
            var read = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
            Assert.True(_model.GetSpecimenInfoData(_drive.Axis, 1, ref read));
            Assert.Equal(new[] { (ushort)3, (ushort)500 }, new[] { read.specimen_data_header.target_trace[1], read.specimen_data2_ave[1023] });
        }

        [Fact]
        public void SoftwareVersionReadTellsWhetherTheDriveAnswered()
        {
            Open();
            uint version = 0;
            Assert.True(_model.GetSoftVER(ref version));
            // The version returned is the drive's own. After ChangeAxis to an axis at drive index
            // 300 the read returns false.
            Assert.Equal(_drive.Drive.Version, version);

            uint lost = _drive.Components.AddComponent(_drive.Unit);
            _drive.Components.SetComponentAxisIndex(lost, 300);
            _model.ChangeAxis(lost);
            Assert.False(_model.GetSoftVER(ref version));
        }

        /// <summary>The drive functions, with the parameter batch polls failing.</summary>
        private class BatchPollFails : NorroBex.Functions.Servo.FunctionServo
        {
            public BatchPollFails(IComponentService components) : base(components) { }
            /// <summary>
            /// Both batch-complete polls return 0. The test below shows that the model treats that
            /// result as a failed parameter read and a failed parameter write.
            /// </summary>
            public override uint YeGetPrmValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3) { return 0; }
            public override uint YeSetPrmValueBatchCompleteIF(uint A_0, ushort A_1, ref EvlavanServoMONITOR_STATUS A_2, ref ushort A_3, ref ushort A_4) { return 0; }
        }

        [Fact]
        public void ParameterReadAndWriteFailWhenTheBatchPollFails()
        {
            // Registered after _model was built. Only the new model created on the next line is
            // constructed after it.
            _drive.Container.RegisterInstance<IFunctionServo>(new BatchPollFails(_drive.Components));
            var model = new AnomalyDetectionModel(_drive.Container);
            Assert.True(model.InitModel(_drive.Axis));
            uint points = 0;
            Assert.False(model.GetParmValFromFixedID(_drive.Axis, AnomalyDetectionCommon.FixedID_Data3_Warn2, ref points));
            Assert.False(model.WriteParmValFromFixedID(_drive.Axis, AnomalyDetectionCommon.FixedID_Data3_Warn2, 5));
        }

        /// <summary>The drive functions, with the transfer monitor calls failing.</summary>
        private class TransferMonitorFails : NorroBex.Functions.Servo.FunctionServo
        {
            public TransferMonitorFails(IComponentService components) : base(components) { }
            /// <summary>
            /// Both transfer monitor calls return 0. The test below shows the specimen and trace
            /// transfers then reply -1.
            /// </summary>
            public override uint YeAnomalyDetectionTransferSpecimenDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1) { return 0; }
            public override uint YeAnomalyDetectionTransferTraceDataMonitorIF(uint A_0, ref EvlavanServoMONITOR_STATUS A_1) { return 0; }
        }

        [Fact]
        public void TransfersEndAsFailedWhenTheMonitorCallFails()
        {
            _drive.Container.RegisterInstance<IFunctionServo>(new TransferMonitorFails(_drive.Components));
            var model = new AnomalyDetectionModel(_drive.Container);
            Assert.True(model.InitModel(_drive.Axis));
            Assert.True(model.AnomalyDetectionBegin(_axes));
            // Turns detection on, as in the result monitor test, so that the trace transfer is
            // tried and reaches its monitor call.
            Assert.True(model.SetAnomalyDetectionFuncSetting(_drive.Axis, 1));

            SpecimenInfoEventArgs specimen = Reply<SpecimenInfoEvent, SpecimenInfoEventArgs>(
                () => model.GetSpecimenInfoAsync(AnomalyDetectionCommon.PAGE_ID_MAIN, _drive.Axis, 1));
            TranceEndLatestAnomalyDetectionEventArgs latest = Reply<TranceEndLatestAnomalyDetectionEvent, TranceEndLatestAnomalyDetectionEventArgs>(
                () => model.GetLatestAnomalyDetectionExecuteAsync(2, _drive.Axis));
            Assert.Equal(new[] { -1, -1 }, new[] { specimen.Ret_GetSpecimenInfo, latest.Ret_GetLatestAnomalyDetection });
        }

        [Fact]
        public void ChosenSpecimenIsTheOneTheDriveJudgesWith()
        {
            Open();
            Assert.True(_model.SetSelectSpecimenNo(_drive.Axis, 3));
            var header = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();
            Assert.True(_model.GetLatestAnomalyDetectionTraceHeader(_drive.Axis, ref header));
            // The header's selected specimen matches the number passed to SetSelectSpecimenNo.
            Assert.Equal(3, header.select_speciment_data);
        }

        [Fact]
        public void ResultMonitorTransfersTheLatestTraceWithItsMahalanobisDistance()
        {
            Open();
            // No trace output is reported until the detection setting is 1.
            Assert.False(_model.CheckOutputAnomalyDetectionTraceData(_drive.Axis));
            Assert.True(_model.SetAnomalyDetectionFuncSetting(_drive.Axis, 1));
            Assert.True(_model.CheckOutputAnomalyDetectionTraceData(_drive.Axis));

            TranceEndLatestAnomalyDetectionEventArgs reply = Reply<TranceEndLatestAnomalyDetectionEvent, TranceEndLatestAnomalyDetectionEventArgs>(
                () => _model.GetLatestAnomalyDetectionExecuteAsync(2, _drive.Axis));
            var header = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();
            double[] trace = new double[1024];
            ushort[] mahalanobis = new ushort[1024];
            // Seeded with 9 so that the expected 0 proves GetSpecimenReqStopState wrote it.
            ushort state = 9;
            Assert.True(_model.GetLatestAnomalyDetectionTraceHeader(_drive.Axis, ref header));
            Assert.True(_model.GetAnomalyDetectionTraceData(_drive.Axis, 1, ref trace));
            Assert.True(_model.GetAnomalyDetectionMaharaData(_drive.Axis, 1, ref mahalanobis));
            Assert.True(_model.GetSpecimenReqStopState(_drive.Axis, ref state));

            Assert.Equal(new object[] { 0, 2u, (ushort)1, (ushort)1024, (ushort)0 },
                new object[] { reply.Ret_GetLatestAnomalyDetection, _model.m_execute_status, header.anomalydetect_data_counter, header.buffer_length, state });
            Assert.Contains(mahalanobis, d => d != 0);
        }

        [Fact]
        public void ResultMonitorTakesTheAnomalyAlarmTimeFromTheHeader()
        {
            Open();
            _drive.Drive.Raise(AnomalyDetectionCommon.DISP_ALARM_ID);
            var header = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();
            Assert.True(_model.GetLatestAnomalyDetectionTraceHeader(_drive.Axis, ref header));
            // The alarm raised on the drive appears as the header's alarm_number.
            Assert.Equal(AnomalyDetectionCommon.DISP_ALARM_ID, header.alarm_number);
            // 36615 fits in 16 bits, so the low word passed is 36615 and the high word is 0. The
            // expected text comes from the low word alone.
            Assert.Equal("1:01:01.5", AnomalyDetectionCommon.CREATE_OperationTime(36615 & 0xFFFF, 36615 >> 16));
        }
    }
}
