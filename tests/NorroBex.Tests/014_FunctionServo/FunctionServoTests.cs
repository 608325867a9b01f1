/*
 * Drives FunctionServo against the simulated drive and checks the records its calls copy back.
 * Each test either claims a session index from the shared counter or calls NewAxis, which adds a
 * registry component and points its axis index at a fresh axis attached to SimDrive; that
 * component id is then the first argument of the servo calls. Lists are read count first: a number
 * call sizes the array that the list call fills. Batch jobs are started under a request number and
 * polled with the matching Complete call while execute_status is 1. The Drive collection keeps
 * these tests from running in parallel with the other tests of that collection.
 */
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// FunctionServo's connect, parameter, monitor and alarm calls that copy the drive's records
    /// (through the component registry to the simulated drive).
    /// </summary>
    [Collection("Drive")]
    public class FunctionServoTests
    {
        /// <summary>
        /// Static, so every instance of the class draws from one counter; Interlocked.Increment
        /// hands out 101, 102 and so on, each index once. The other servo test class counts from
        /// 200.
        /// </summary>
        private static int _nextIndex = 100;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a registry of its own with
        /// its own event aggregator.
        /// </summary>
        private readonly ComponentManager _components = new ComponentManager(new EventAggregator());
        private readonly FunctionServo _servo;

        public FunctionServoTests()
        {
            // The servo is given this registry, so the components that NewAxis adds are the ones
            // its calls look up.
            _servo = new FunctionServo(_components);
        }

        /// <summary>A component at a fresh axis index, with a fresh device of the first model there.</summary>
        private uint NewAxis(out SimAxis axis)
        {
            // The returned id is what the tests pass to the servo calls.
            uint id = _components.AddComponent(uint.MaxValue);
            // The serial is built from the counter before it is incremented, so with the counter
            // at 100 the axis is named "T100" and is attached at index 101.
            axis = SimDrive.MakeAxis(SimDrive.Models[0], "T" + _nextIndex, "Axis", 200u, 1, 0, false);
            // Attach's result is stored as the component's axis index; this link is how a call
            // made with the component id reaches this axis.
            _components.SetComponentAxisIndex(id, SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), axis));
            return id;
        }

        [Fact]
        public void UsbSearchFindsTheServosAndSelectingOneConnectsItAtTheSessionAxis()
        {
            // Taken from the same counter as NewAxis, so the session index never equals an axis
            // index attached by this class.
            ushort index = (ushort)Interlocked.Increment(ref _nextIndex);
            var open = new EvlavanServoUSB_OPEN_OUT[128];
            var found = new EvlavanServoDETECT_INFO[16];
            var status = new ushort[16];
            ushort detected = 0;

            // 1 is the result that every successful call in these tests is checked against.
            Assert.Equal(1u, _servo.YeConnectInitializeIF(16, 0, index, 4));
            Assert.Equal(1u, _servo.YeConnectUSBOpenCommIF(16, ref open));
            Assert.Equal(1u, _servo.YeConnectUSBAutoDetectServoIF(ref found, ref detected, ref status));
            // Two servos are detected; the second, with serial "D0002A", is the one selected next.
            Assert.Equal(2, detected);
            Assert.Equal("D0002A", found[1].axis.cSerialNo);
            // found[1] is passed by ref, so the detected record itself goes to the call.
            Assert.Equal(1u, _servo.YeConnectSelectServoIF(ref found[1]));
            // Close and terminate come before the axis read, and the connection at index is
            // expected to stay readable after both.
            _servo.YeConnectUSBCloseCommIF(16);
            _servo.YeConnectTerminateIF(1, 4, 16);

            var info = new EvlavanServoAXIS_INFO();
            Assert.Equal(1u, _servo.YeGetConnectAxisInfoIF(index, ref info));
            Assert.Equal("NBX-L01A", info.servo_str);
            // The series id matches the detected record, which ties the session's axis to the
            // servo selected above.
            Assert.Equal(found[1].axis.lSeriesID, info.lSeriesID);
            Assert.Equal(1u, _servo.YeConnectReleaseServoIF(index));
        }

        [Fact]
        public void SlotScanReportsTheNetworkServosPerSlot()
        {
            var open = new EvlavanServoMP_OPEN_INFO { IPAddress = "127.0.0.1" };
            var data = new EvlavanServoMP_SLOT_DATA_OUT();
            Assert.Equal(1u, _servo.YeConnectCMSlotScanIF(ref open, ref data));
            Assert.Equal(3u, data.nCyclicSlaves[0]);
            // The first three addresses are copied into a new array so that exactly those entries,
            // 3, 4 and 5, are compared.
            Assert.Equal(new byte[] { 3, 4, 5 }, new[] { data.pSlaveInfo[0].pCyclicSlaveAdrs[0], data.pSlaveInfo[0].pCyclicSlaveAdrs[1], data.pSlaveInfo[0].pCyclicSlaveAdrs[2] });
            Assert.Equal("Station 2", data.pSlaveInfo[0].pCyclicSlaveStationName[1]);
        }

        [Fact]
        public void OfflineAxisIsADummyOfTheChosenCatalogueModel()
        {
            ushort number = 0;
            Assert.Equal(1u, _servo.YeGetOffServopackInfoNumberIF(ref number));
            var models = new EvlavanServoOFF_MODEL_INFO[number];
            Assert.Equal(1u, _servo.YeGetOffServopackInfoIF(ref models));
            string image = null;
            // The call's result is not checked; only the image name is.
            _servo.YeGetServoPackImageNameIF(models[2].lServoID, ref image);
            Assert.Equal("NBX-N02A.png", image);

            ushort index = (ushort)Interlocked.Increment(ref _nextIndex);
            // Only the catalogue servo id and a capacity are given; both come back from the
            // offline read.
            var axis = new EvlavanServoAXIS_INFO { servo = models[2].lServoID, capacity = 400 };
            _servo.YeConnectInitializeIF(16, 0, index, 4);
            Assert.Equal(1u, _servo.YeConnectSelectDummyIF(ref axis));
            var read = new EvlavanServoAXIS_INFO();
            Assert.Equal(1u, _servo.YeConnectGetOfflineAxisInfoIF(index, ref read));
            Assert.Equal("NBX-N02A", read.servo_str);
            Assert.Equal(400u, read.capacity);
            Assert.Equal(1u, _servo.YeConnectReleaseDummyIF(index));
        }

        [Fact]
        public void ParameterIdsAndInfoAreCopiedFromTheDrive()
        {
            uint id = NewAxis(out _);
            ushort number = 0;
            Assert.Equal(1u, _servo.YeGetPrmNumberIF(id, ref number));
            uint[] ids = new uint[number];
            Assert.Equal(1u, _servo.YeGetPrmIdListIF(id, ref ids));
            var info = new EvlavanServoPRMINFO();
            Assert.Equal(1u, _servo.YeGetPrmInfoIF(id, ids[3], ref info));
            Assert.Equal("Pn100", info.prm_number);
            Assert.Equal(20000, info.max);
            // A null array passed for group 1 still gives 1; what the call puts in it is not
            // checked.
            uint[] none = null;
            Assert.Equal(1u, _servo.YeUserPrmGetGroupPrmListIF(id, 1, ref none));
        }

        [Fact]
        public void BatchWriteThenBatchReadGivesTheValuesAndNamesTheRefusedOne()
        {
            uint id = NewAxis(out _);
            // Three ids with the values 500, 250 and 900, written as one batch under request
            // number 7.
            uint[] ids = { 0x102u, 0x103u, 0x402u };
            var values = new[] { new EvlavanServoPRMVALUEINFO { lValue = 500 }, new EvlavanServoPRMVALUEINFO { lValue = 250 }, new EvlavanServoPRMVALUEINFO { lValue = 900 } };
            // Both handles start at zero; the batch calls fill them, and the read's handles are
            // later given to the copy call.
            nint idList = 0, valueList = 0;
            var status = new EvlavanServoMONITOR_STATUS();
            ushort total = 0, target = 0;
            Assert.Equal(1u, _servo.YeSetPrmValueBatchIF(id, 7, 0, 0, 3, ref ids, ref values, ref idList, ref valueList));
            // Polls with the same request number as the start; the loop ends as soon as
            // execute_status is anything but 1.
            do
            {
                Assert.Equal(1u, _servo.YeSetPrmValueBatchCompleteIF(id, 7, ref status, ref total, ref target));
            } while (status.execute_status == 1);
            // The write ends with status 3 and data set to 0x402, the third id of the batch.
            Assert.Equal(3u, status.execute_status);
            Assert.Equal(0x402u, status.data);

            var read = new EvlavanServoPRMVALUEINFO[3];
            Assert.Equal(1u, _servo.YeGetPrmValueBatchIF(id, 8, 0, 0, 3, ref ids, ref idList, ref valueList));
            do
            {
                Assert.Equal(1u, _servo.YeGetPrmValueBatchCompleteIF(id, 8, ref status, ref total));
            } while (status.execute_status == 1);
            Assert.Equal(2u, status.execute_status);
            // Here the copy call returns 0, not the 1 the other calls give.
            Assert.Equal(0u, _servo.YeGetPrmValueBatchCopyIF(idList, valueList, ref read));
            // Traced: 0x102 and 0x103 read back the written 500 and 250, while 0x402 reads 800
            // instead of the 900 sent, the id the write reported.
            Assert.Equal(new uint[] { 500, 250, 800 }, new[] { read[0].lValue, read[1].lValue, read[2].lValue });
        }

        [Fact]
        public void NibbleSwitchDigitsComeWithTheirSettings()
        {
            uint id = NewAxis(out _);
            var info = new EvlavanServoPRMINFO();
            // Parameter 0x000 is read only for its nibble id; the call's result is not checked.
            _servo.YeGetPrmInfoIF(id, 0x000u, ref info);
            ushort digits = 0;
            Assert.Equal(1u, _servo.YeGetPrmNibbleInfoNumIF(id, (uint)info.nibble_id, ref digits));
            // Sized from the digit count; Base and then Info are called on the same array before
            // it is read.
            var nibbles = new EvlavanServoNIBBLE_EX_INFO[digits];
            Assert.Equal(1u, _servo.YeGetPrmNibbleInfoBaseIF(id, (uint)info.nibble_id, ref nibbles));
            Assert.Equal(1u, _servo.YeGetPrmNibbleInfoIF(id, (uint)info.nibble_id, ref nibbles));
            Assert.Equal(3, nibbles[1].num);
            Assert.Equal("Torque control", nibbles[1].nibble[2].message_str);
        }

        [Fact]
        public void SpecifiedMonitorGivesEachStartedItemItsStatus()
        {
            uint id = NewAxis(out _);
            var info = new EvlavanServoMONINFO();
            Assert.Equal(1u, _servo.YeGetMonitorInfoIF(id, 0x012u, ref info));
            Assert.Equal("Total Operation Time", info.mon_name);

            uint[] monitors = { 0x012u, 0x999u };
            var data = new[] { new EvlavanServoMONITOR_STATUS(), new EvlavanServoMONITOR_STATUS() };
            // Start and read both return 1 although 0x999 is unknown: the failure shows per item
            // in data.
            Assert.Equal(1u, _servo.YeStartSpecifiedMonitorIF(id, 5, 6, 2, ref monitors));
            Assert.Equal(1u, _servo.YeGetSpecifiedMonitorDataIF(id, 5, ref data));
            Assert.Equal(2u, data[0].execute_status);
            Assert.Equal(SimDrive.ERR_NO_MONITOR, data[1].error);
        }

        [Fact]
        public void AlarmMonitorReportsTheCurrentAlarmWithItsInfo()
        {
            SimAxis axis;
            uint id = NewAxis(out axis);
            // The alarm is raised on the simulated axis before the monitor starts, so the first
            // read already reports it.
            axis.Raise(0x720u);
            var status = new EvlavanServoMONITOR_STATUS();
            Assert.Equal(1u, _servo.YeStartAlarmMonitorIF(id));
            Assert.Equal(1u, _servo.YeGetAlarmMonitorIF(id, ref status));
            // The alarm code comes back in data and is passed straight to the info call.
            Assert.Equal(0x720u, status.data);
            var alarm = new EvlavanServoALARMINFO();
            Assert.Equal(1u, _servo.YeGetAlarmInfoIF(id, status.data, ref alarm));
            Assert.Equal("A.720", alarm.codename);
            Assert.Equal("Continuous Overload", alarm.name);
        }
    }
}
