using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Events;
using NorroBex.Modules.Trace.MaServiceRef;
using NorroBex.Modules.Trace.Models;
using Xunit;
using static NorroBex.Modules.Trace.Events.TraceEvents;

namespace NorroBex.Tests
{
    /// <summary>
    /// Trace (032) with the trace program's stand-in host (stubs/MaService) on a loopback net.tcp
    /// endpoint: the SW's calls go over the wire through MaServiceClient; the trace program's
    /// requests are made on the callback MaServiceCallback directly (Mono's duplex channel does not
    /// reliably carry replies to calls the service starts), on to TraceModel, FunctionServo and the
    /// drive stand-in. Reading and writing .std/.stc files and the trace itself hold WPF brushes
    /// and the WPF dispatcher, so they do not run under Mono.
    /// </summary>
    [Collection("Drive")]
    public class TraceServiceTests : IDisposable
    {
        private readonly FunctionDrive _drive = new FunctionDrive();
        private readonly IEventAggregator _events;
        private readonly TraceModel _model;
        private readonly MaServiceCallback _callback;
        private readonly MaService.MaService _program = new MaService.MaService();
        private readonly ServiceHost _host;
        private readonly MaServiceClient _client;

        public TraceServiceTests()
        {
            _events = _drive.Container.Resolve<IEventAggregator>();
            _model = _drive.Container.Resolve<TraceModel>();
            _callback = new MaServiceCallback(_events, _model);

            // Port 0 lets the system pick a free port. The listener only serves to learn that
            // number and is stopped before the service host binds the same port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "net.tcp://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/MaService";
            free.Stop();
            _host = new ServiceHost(_program);
            _host.AddServiceEndpoint(typeof(IMaService), MaService.MaService.CreateBinding(), address);
            _host.Open();

            _client = new MaServiceClient(new InstanceContext(_callback), MaService.MaService.CreateBinding(), new EndpointAddress(address));
            // InitializeService must answer OK before the client is handed to the callback as its
            // Service. The exit test checks that this link is cleared again.
            Assert.Equal(MaReturnCode.OK, _client.InitializeService());
            _callback.Service = _client;
        }

        public void Dispose()
        {
            // Both channel ends are aborted rather than closed, so teardown does not wait on the
            // other side. The callback is disposed after them.
            _client.Abort();
            _host.Abort();
            _callback.Dispose();
        }

        /// <summary>The drive as AddNewServo leaves it: the trace session of its axis open.</summary>
        private void AddOnlineDrive()
        {
            // A return of 1 marks success. The ServoInfo entry makes TraceModel treat the unit as
            // an online servo, which the delete, exit and setting paths look up.
            Assert.Equal(1u, _drive.Servo.YeMaTraceBeginIF(_drive.Axis));
            _model.m_ServoInfo.Add(new ItemServoInfo { ServoComponentID = _drive.Unit, IsOnline = true });
        }

        private bool TraceSessionOpen()
        {
            // The setup call only returns 1 while the axis's trace session is open, so the tests
            // use it as a probe of that session. After DeleteServo or ExitApp the same call fails.
            var condition = new EvlavanServoTRACE_CONDITION_EX { period = 1, size = 1 };
            var measure = new EvlavanServoMEASUREAXIS_INFO();
            return _drive.Servo.YeMaTraceSetTraceSetupIF(_drive.Axis, ref condition, ref measure, 100) == 1u;
        }

        [Fact]
        public void TraceStatusAndResultOfADriveReachTheTraceProgram()
        {
            var data = new MaTraceFileData { DataSize = 3, DateTime = "2024/01/02 03:04:05" };
            data.DataTrace.Add(new MaTraceItem { Id = 6, Name = "Mechanical Angle", PlotY = new List<List<double>> { new List<double> { 0.5, 180.0, 359.5 } } });

            // WAIT_TRACE marks the unit as tracing in the host. The data published before
            // DONE_TRACE is what the host then keeps as the unit's latest data.
            _events.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = _drive.Unit, status = NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus.WAIT_TRACE });
            Assert.True(_program.IsTracing(_drive.Unit));
            _events.GetEvent<SetTraceDataEvent>().Publish(new SetTraceDataArgs { ServoCompID = _drive.Unit, data = data });
            _events.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = _drive.Unit, status = NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus.DONE_TRACE });

            Assert.Equal(NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus.DONE_TRACE, _program.Status[_drive.Unit]);
            MaTraceFileData received = _program.LatestData[_drive.Unit];
            Assert.Equal("2024/01/02 03:04:05", received.DateTime);
            Assert.Equal(new[] { 0.5, 180.0, 359.5 }, received.DataTrace[0].PlotY[0]);
            // Once the trace is done, the client's CanClose is answered OK.
            Assert.Equal(MaReturnCode.OK, _client.CanClose());
        }

        [Fact]
        public void DeletingADriveInTheTraceProgramEndsItsTraceSessionOnTheDrive()
        {
            AddOnlineDrive();
            uint deleted = 0;
            // The handler records the id the callback reports, so the test can check that it names
            // this unit.
            _callback.ServoDeleted += id => deleted = id;
            Assert.True(TraceSessionOpen());

            // This is called on the callback directly, as the trace program would call it. It must
            // raise ServoDeleted, drop the unit from TraceModel and end the unit's trace session
            // on the drive.
            Assert.Equal(MaReturnCode.OK, _callback.DeleteServo(_drive.Unit));

            Assert.Equal(_drive.Unit, deleted);
            Assert.Null(_model.GetServoInfo(_drive.Unit));
            Assert.False(TraceSessionOpen());
        }

        [Fact]
        public void ExitingTheTraceProgramEndsEveryTraceSessionAndDropsTheConnection()
        {
            AddOnlineDrive();
            bool exited = false;
            _callback.AppExited += () => exited = true;

            // ExitApp must raise AppExited, empty the servo list, end the trace session of every
            // entry and set Service to null.
            Assert.Equal(MaReturnCode.OK, _callback.ExitApp(new MaApplicationConfig(), new NorroBex.Modules.Trace.MaServiceRef.MaTraceData()));

            Assert.True(exited);
            Assert.Empty(_model.m_ServoInfo);
            Assert.False(TraceSessionOpen());
            Assert.Null(_callback.Service);
        }

        [Fact]
        public void TraceSettingOffersOnlyOnlineDrivesAndKeepsTheSettingWhenCancelled()
        {
            AddOnlineDrive();
            // Unit 99 is offline, so although it is among the requested ids it must be left out of
            // what the dialog is offered.
            _model.m_ServoInfo.Add(new ItemServoInfo { ServoComponentID = 99, IsOnline = false });
            List<ItemServoInfo> offered = null;
            // Returning false plays a cancelled dialog. The callback then reports no change and
            // leaves the first setting in the array as the very same object.
            _callback.ShowTraceSetting = (servos, datas) => { offered = servos; return false; };
            MaTraceFileData setting = new MaTraceFileData { SamplingCycle = 125 };
            MaTraceFileData[] fileData = { setting, new MaTraceFileData() };
            bool change = true;

            Assert.Equal(MaReturnCode.OK, _callback.SetSWTraceSetting(new[] { _drive.Unit, 99u }, ref change, ref fileData));

            Assert.Equal(new[] { _drive.Unit }, offered.ConvertAll(x => x.ServoComponentID));
            Assert.False(change);
            Assert.Same(setting, fileData[0]);
        }
    }
}
