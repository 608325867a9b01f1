/*
 * Runs a trace through FunctionServo on an axis of its own: the constructor adds a registry
 * component and links it to a fresh simulated axis, and the test walks the trace calls in order.
 * Begin comes first, the type count then sizes the type list, setup and start follow, start
 * completion is polled, the data is transferred and its monitor polled, and only then are channels
 * read. PollUntilDone caps each wait at ten calls.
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
    /// FunctionServo's function sequences whose calls copy the drive's data (the trace, read
    /// channel by channel) through the component registry to the simulated drive. Each test runs
    /// on an axis of its own.
    /// </summary>
    [Collection("Drive")]
    public class FunctionsTests
    {
        /// <summary>
        /// Starts at 200 so the indices stay apart from FunctionServoTests, which counts from 100.
        /// </summary>
        private static int _nextIndex = 200;
        private readonly FunctionServo _servo;
        private readonly uint _id;

        public FunctionsTests()
        {
            // The registry stays local; the servo holds it, and the test keeps only the component
            // id.
            ComponentManager components = new ComponentManager(new EventAggregator());
            _servo = new FunctionServo(components);
            SimAxis axis = SimDrive.MakeAxis(SimDrive.Models[0], "T0001", "Axis T", 400u, 1, 0, false);
            _id = components.AddComponent(uint.MaxValue);
            components.SetComponentAxisIndex(_id, SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), axis));
        }

        /// <summary>Polls a Complete/Monitor call until it reports 2 (at most 10 polls); returns the polls.</summary>
        private static int PollUntilDone(System.Func<uint> poll)
        {
            // Counts calls, not retries: if the third call gives 2 the result is 3; if none does,
            // polling stops after the tenth call.
            int polls = 1;
            while (poll() != 2u && polls < 10)
            {
                polls++;
            }
            return polls;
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
            // The lambda turns the call into a status: result when the call returned 1, otherwise
            // 0, which keeps polling. The returned count is not checked.
            PollUntilDone(() => _servo.YeMaTraceStartTraceCompleteIF(_id, ref result) == 1u ? result : 0u);
            Assert.Equal(1u, _servo.YeMaTraceTransferTraceDataIF(_id, false));
            PollUntilDone(() => _servo.YeMaTraceTransferTraceDataMonitorIF(_id, ref status) == 1u ? status.execute_status : 0u);

            double[] angle = new double[100];
            double[] servoOn = new double[100];
            // Channels 1 and 101 are read into arrays of 100 values, the same count given to the
            // setup.
            Assert.Equal(1u, _servo.YeMaTraceGetTraceDataIF(_id, 1, 0, ref angle));
            Assert.Equal(1u, _servo.YeMaTraceGetTraceDataIF(_id, 101, 0, ref servoOn));
            // Sample 50 of the angle is 180.0 to six decimal places, while every sample on channel
            // 101 is 0.0.
            Assert.Equal(180.0, angle[50], 6);
            Assert.All(servoOn, v => Assert.Equal(0.0, v));
        }
    }
}
