using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// FunctionServo's function sequences (tuning, trace, jog, table run, resets, I/O check,
    /// anomaly detection, SigmaLink II, parameter transfer, command registers) through the
    /// component registry to the simulated drive. Each test runs on an axis of its own.
    /// </summary>
    [Collection("Drive")]
    public class FunctionsTests
    {
        private static int _nextIndex = 200;
        private readonly FunctionServo _servo;
        private readonly SimAxis _axis;
        private readonly uint _id;
        private readonly ushort _index;

        public FunctionsTests()
        {
            ComponentManager components = new ComponentManager(new EventAggregator());
            _servo = new FunctionServo(components);
            _axis = SimDrive.MakeAxis(SimDrive.Models[0], "T0001", "Axis T", 400u, 1, 0, false);
            _id = components.AddComponent(uint.MaxValue);
            _index = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), _axis);
            components.SetComponentAxisIndex(_id, _index);
        }

        private uint LastError()
        {
            uint code = 0;
            _servo.YeGetLastErrorIF(ref code);
            return code;
        }

        /// <summary>Polls a Complete/Monitor call until it reports 2 (at most 10 polls); returns the polls.</summary>
        private static int PollUntilDone(System.Func<uint> poll)
        {
            int polls = 1;
            while (poll() != 2u && polls < 10)
            {
                polls++;
            }
            return polls;
        }

        [Fact]
        public void AdvancedAutotuningNeedsServoOnThenRunsToCompletionAndSetsTheLoad()
        {
            uint monitor = 0;
            var status = new EvlavanServoMONITOR_STATUS();
            Assert.Equal(1u, _servo.YeAdvTune2BeginIF(_id));
            Assert.Equal(0u, _servo.YeAdvTune2ExecuteIF(_id, 1));
            Assert.Equal(SimDrive.ERR_PROHIBITED, LastError());

            Assert.Equal(1u, _servo.YeAdvTune2ServoOnIF(_id, ref monitor));
            Assert.Equal(1u, _servo.YeAdvTune2SetConditionIF(_id, new EvlavanServoADVTUNE2_CONDITION { mode = 1, level = 2 }));
            Assert.Equal(1u, _servo.YeAdvTune2ExecuteIF(_id, 1));
            ushort[] notch = new ushort[2];
            int polls = PollUntilDone(() => _servo.YeAdvTune2ExecuteCompleteIF(_id, ref status, ref notch) == 1u ? status.execute_status : 0u);

            uint inertia = 0;
            Assert.Equal(3, polls);
            Assert.Equal(1u, _servo.YeInertiaIdentifiedInertiaIF(_id, ref inertia));
            Assert.Equal(200u, inertia);
            var condition = new EvlavanServoADVTUNE2_CONDITION();
            Assert.Equal(1u, _servo.YeAdvTune2GetConditionIF(_id, ref condition));
            Assert.Equal(2u, condition.level);
        }

        [Fact]
        public void OneParameterTuningNeedsBeginAndReadsBackItsLevels()
        {
            uint ff = 0, fb = 0;
            Assert.Equal(0u, _servo.YeOneParaGetLevel2IF(_id, 0, ref ff, ref fb));
            Assert.Equal(SimDrive.ERR_NOT_STARTED, LastError());

            Assert.Equal(1u, _servo.YeOneParaBeginIF(_id));
            Assert.Equal(1u, _servo.YeOneParaSetLevel2IF(_id, 0, 50, 60, 0));
            Assert.Equal(1u, _servo.YeOneParaGetLevel2IF(_id, 0, ref ff, ref fb));
            Assert.Equal(new[] { 50u, 60u }, new[] { ff, fb });

            ushort number = 0;
            Assert.Equal(1u, _servo.YeOneParaGetModeListNumIF(_id, 0, ref number));
            var modes = new EvlavanONEPARAMODEINFO[number];
            Assert.Equal(1u, _servo.YeOneParaGetModeListIF(_id, 0, number, ref modes));
            Assert.Equal("Positioning", modes[1].mode_string);
        }

        [Fact]
        public void TraceIsSetUpStartedTransferredAndReadChannelByChannel()
        {
            ushort number = 0;
            var status = new EvlavanServoMONITOR_STATUS();
            Assert.Equal(1u, _servo.YeMaTraceBeginIF(_id));
            Assert.Equal(1u, _servo.YeMaTraceGetTraceTypeNumberIF(_id, 0, ref number));
            var types = new EvlavanServoTRACEANALOGTYPE[number];
            Assert.Equal(1u, _servo.YeMaTraceGetTraceTypeListIF(_id, 0, ref types));
            Assert.Equal("Mechanical Angle", types[6].trace_str);

            var condition = new EvlavanServoTRACE_CONDITION_EX { trace1 = types[6].data, io_trace1 = 0, period = 1, size = 1 };
            var measure = new EvlavanServoMEASUREAXIS_INFO();
            Assert.Equal(1u, _servo.YeMaTraceSetTraceSetupIF(_id, ref condition, ref measure, 100));
            Assert.Equal(1u, _servo.YeMaTraceStartTraceIF(_id, 0));
            uint result = 0;
            Assert.Equal(3, PollUntilDone(() => _servo.YeMaTraceStartTraceCompleteIF(_id, ref result) == 1u ? result : 0u));
            Assert.Equal(1u, _servo.YeMaTraceTransferTraceDataIF(_id, false));
            PollUntilDone(() => _servo.YeMaTraceTransferTraceDataMonitorIF(_id, ref status) == 1u ? status.execute_status : 0u);

            double[] angle = new double[100];
            double[] servoOn = new double[100];
            Assert.Equal(1u, _servo.YeMaTraceGetTraceDataIF(_id, 1, 0, ref angle));
            Assert.Equal(1u, _servo.YeMaTraceGetTraceDataIF(_id, 101, 0, ref servoOn));
            Assert.Equal(180.0, angle[50], 6);
            Assert.All(servoOn, v => Assert.Equal(0.0, v));
        }

        [Fact]
        public void JogRunsOnlyWithServoOnAndStops()
        {
            uint monitor = 0, running = 0;
            Assert.Equal(1u, _servo.YeJogBeginIF(_id));
            Assert.Equal(0u, _servo.YeJogStartIF(_id, 0));
            Assert.Equal(1u, _servo.YeJogServoOnIF(_id, ref monitor));
            Assert.Equal(1u, _servo.YeJogStartIF(_id, 1));
            Assert.Equal(1u, _servo.YeJogStatusCheckIF(_id, ref running));
            Assert.Equal(1u, running);
            Assert.Equal(1u, _servo.YeJogStopIF(_id));
            Assert.Equal(1u, _servo.YeJogStatusCheckIF(_id, ref running));
            Assert.Equal(0u, running);
        }

        [Fact]
        public void TableRunChecksItsCommandThenTransfersAndRuns()
        {
            uint monitor = 0;
            Assert.Equal(1u, _servo.YeTableRunBeginIF(_id));
            Assert.Equal(1u, _servo.YeTableRunServoOnIF(_id, ref monitor));
            Assert.Equal(0u, _servo.YeTableRunMakeRefDataIF(_id, new EvlavanServoTABLERUN_COMMAND_INFO { moveSpd = 7000 }, 2));
            Assert.Equal(SimDrive.ERR_RANGE, LastError());
            Assert.Equal(1u, _servo.YeTableRunMakeRefDataIF(_id, new EvlavanServoTABLERUN_COMMAND_INFO { pulse = 4096, moveSpd = 1000, accTime = 20 }, 2));
            Assert.Equal(1u, _servo.YeTableRunTransferRefDataIF(_id));
            Assert.Equal(2, PollUntilDone(() => _servo.YeTableRunTransferRefDataCompleteIF(_id, ref monitor) == 1u ? monitor : 0u));
            Assert.Equal(1u, _servo.YeTableRunStartIF(_id, 0, 0));
            Assert.Equal(4, PollUntilDone(() => _servo.YeTableRunCompleteIF(_id, ref monitor) == 1u ? monitor : 0u));
        }

        [Fact]
        public void AlarmResetClearsAResettableAlarmAndReportsOneThatStays()
        {
            uint result = 0;
            ushort code = 0;
            _axis.Raise(0x710u);
            Assert.Equal(1u, _servo.YeAlarmResetAlarmIF(_index));
            Assert.Equal(2, PollUntilDone(() => _servo.YeAlarmResetAlarmCompleteIF(_index, ref result, ref code) == 1u ? result : 0u));

            _axis.Raise(0x020u);
            _servo.YeAlarmResetAlarmIF(_index);
            _servo.YeAlarmResetAlarmCompleteIF(_index, ref result, ref code);
            Assert.Equal(new uint[] { 3, 0x020 }, new uint[] { result, code });

            var status = new EvlavanServoMONITOR_STATUS();
            _axis.Raise(0x510u);
            Assert.Equal(1u, _servo.YeSResetBeginIF(_id));
            Assert.Equal(1u, _servo.YeSResetExecuteIF(_id));
            Assert.Equal(2, PollUntilDone(() => _servo.YeSResetExecuteCompleteIF(_id, ref status) == 1u ? status.execute_status : 0u));
            Assert.Equal(0u, _axis.Alarm);
        }

        [Fact]
        public void IOCheckListsTheSignalsAndTheirAllocations()
        {
            ushort number = 0;
            Assert.Equal(1u, _servo.YeIOChkBeginIF(_id));
            Assert.Equal(1u, _servo.YeIOChkGetIONumIF(_id, ref number));
            var list = Enumerable.Range(0, number).Select(i => new EvlavanServoIOCHKLIST()).ToArray();
            Assert.Equal(1u, _servo.YeIOChkGetIOListIF(_id, number, ref list));
            foreach (var io in list)
            {
                io.allocinfo = Enumerable.Range(0, io.alloc_num).Select(i => new EvlavanServoALLOCINFO()).ToArray();
            }
            Assert.Equal(1u, _servo.YeIOChkGetIOAllocInfoIF(_id, number, ref list));

            Assert.Equal("CN1-25/26(SO3) ALM", list[2].pinname);
            Assert.Equal(1, list[2].forced_type);
            Assert.Equal("Axis T-CN1-25/26(SO3) ALM", list[2].allocinfo[0].logicname);
            Assert.Equal(list[2].iomon_id, list[2].allocinfo[0].stsmon_id);
        }

        [Fact]
        public void AnomalyDetectionSpecimenIsSavedAndReadBackInBothLayouts()
        {
            Assert.Equal(1u, _servo.YeAnomalyDetectionBeginIF(_id));
            var saved = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
            saved.specimen_data_header.axisno = 7;
            saved.specimen_data1_var[1023] = 2.5f;
            saved.reserve3[5] = 123;
            Assert.Equal(1u, _servo.YeAnomalyDetectionSaveFlashIF(_id, 2, saved));

            var read = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
            var old = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
            Assert.Equal(1u, _servo.YeAnomalyDetectionGetSpecimenDataIF(_id, 2, ref read));
            Assert.Equal(1u, _servo.YeAnomalyDetectionGetSpecimenDataIF(_id, 2, ref old));
            Assert.Equal(new object[] { (ushort)7, 2.5f, (ushort)123, (ushort)123 },
                new object[] { read.specimen_data_header.axisno, read.specimen_data1_var[1023], read.reserve3[5], old.reserve3[5] });
            Assert.Equal(513, read.specimen_data_header.mahaset2);
        }

        [Fact]
        public void SigmaLinkIINodeSettingsComeAsParameterInfo()
        {
            var res = new EvlavanServoPRMINFO[8];
            Assert.Equal(1u, _servo.YeSigmaLinkIIGetResPrmIF(_id, ref res));
            Assert.Equal("Pn844", res[2].prm_number);
            Assert.Equal("Sigma-Link II Response Data 3", res[2].prm_name);
            Assert.Equal(new[] { 0x0FFFFFFF, 0, 0 }, new[] { res[2].max, res[2].min, res[2].initial_value });
            Assert.Equal(1f, res[2].unit_multiplier);
        }

        [Fact]
        public void ParameterFileDownloadedIsUploadedBack()
        {
            string name = "PPARAM.n01";
            byte[] file = Enumerable.Range(0, 40).Select(i => (byte)(i * 3)).ToArray();
            ushort error = 9, size = 64, progress = 0;
            var down = new YeRequestParameterDownloadResponse();
            Assert.Equal(1u, _servo.YeParameterDownloadIF(_index, 0, 0, (ushort)file.Length, ref name, 0, ref down, ref file, ref error));
            Assert.Equal(new object[] { (ushort)0, 40u, name }, new object[] { error, down.FileSize, down.FileName });

            byte[] back = new byte[64];
            var up = new YeRequestParameterUploadResponse();
            Assert.Equal(1u, _servo.YeParameterUploadIF(_index, 0, 0, ref size, ref name, 0, ref up, ref back, ref progress));
            Assert.Equal(40, size);
            Assert.Equal(file, back.Take(40).ToArray());
        }

        [Fact]
        public void SafetyEncoderFrameIsSentInDirectModeAndAnswered()
        {
            byte[] digits = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0x29B1, _servo.YeCalculateSafetyEncoderCrc16IF((uint)digits.Length, ref digits));

            byte[] frame = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            byte[] status = new byte[2];
            byte[] response = new byte[32];
            Assert.Equal(0u, _servo.YeCommandTableCommIF(_index, 0x10012200u, 2, 8, ref frame));
            Assert.Equal(0u, _servo.YeCommandSetDataIF(_index, 0x10012004u, 2, 1, 0));
            Assert.Equal(0u, _servo.YeCommandGetDataIF(_index, 0x10012520u, 2, ref status));
            Assert.Equal(0u, _servo.YeCommandTraceCommIF(_index, 0, 0, 8, ref response));
            Assert.Equal(0x05, status[0]);
            Assert.Equal(frame, response);
        }

        [Fact]
        public void RippleCompensationIsWrittenAsABatchAndFixed()
        {
            var list = Enumerable.Range(0, 20).Select(i => new EvlavanServoRIPPLE_DATA_INFO { ulValue = (uint)i * 10 }).ToArray();
            var status = new EvlavanServoMONITOR_STATUS();
            ushort total = 0;
            Assert.Equal(1u, _servo.YeRippleSetValueBatchIF(_id, 0, ref list, 1));
            Assert.Equal(2, PollUntilDone(() => _servo.YeRippleSetValueBatchCompleteIF(_id, ref status, ref total) == 1u ? status.execute_status : 0u));
            Assert.Equal(19, total);

            uint mode = 0;
            Assert.Equal(0u, _servo.YeRippleFixSetValueIF(_id, 1));
            Assert.Equal(0u, _servo.YeCheckRippleFModeWriteIF(_id, ref mode));
            Assert.Equal(1u, mode);
        }
    }
}
