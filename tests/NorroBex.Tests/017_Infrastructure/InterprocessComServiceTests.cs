/*
 * Tests InterprocessComService against a container holding an event aggregator, a component
 * registry and an application info service, with one axis component carrying axis_no 0x0203. The
 * mode is switched by publishing command-line events; programmer messages are marshalled into a
 * WM_COPYDATA block by Receive and handed to ReceiveProcMessage, whose integer result each test
 * checks. Requests meant for a programmer window fail when none is registered.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;

namespace NorroBex.Tests
{
    /// <summary>InterprocessComService (017): start by the programmer, and its messages to this application.</summary>
    public class InterprocessComServiceTests
    {
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly IEventAggregator _events = new EventAggregator();
        private readonly ComponentManager _components;
        private readonly InterprocessComService _service;
        private readonly uint _axis;

        public InterprocessComServiceTests()
        {
            _components = new ComponentManager(_events);
            _container.RegisterInstance<IEventAggregator>(_events);
            _container.RegisterInstance<IComponentService>(_components);
            // Resolved again in the first test to show that it reports the mode the service chose.
            _container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(_container));
            _service = new InterprocessComService(_container);

            // Circuit 2, station 4 is axis_no 0x0203.
            uint servo = _components.AddComponent(uint.MaxValue);
            // Added with the servo component's id as argument; only this id is kept.
            _axis = _components.AddComponent(servo);
            _components.SetComponentAxisInfo(_axis, new EvlavanServoAXIS_INFO { axis_no = 0x0203 });
        }

        /// <summary>A WM_COPYDATA lParam holding the message; the result of ReceiveProcMessage.</summary>
        private int Receive<T>(T message)
        {
            // Lays out a COPYDATASTRUCT: a pointer-sized dwData of zero, the message size as a
            // 32-bit cbData at offset IntPtr.Size, and lpData at twice that. In a 64-bit process
            // that is offsets 0, 8 and 16 in 24 bytes; in a 32-bit one, 0, 4 and 8 in 12.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr data = Marshal.AllocHGlobal(size);
            IntPtr cds = Marshal.AllocHGlobal(IntPtr.Size * 3);
            try
            {
                // false because the block is freshly allocated and holds no earlier structure to
                // free.
                Marshal.StructureToPtr(message, data, false);
                Marshal.WriteIntPtr(cds, IntPtr.Zero);
                Marshal.WriteInt32(cds, IntPtr.Size, size);
                Marshal.WriteIntPtr(cds, IntPtr.Size * 2, data);
                return _service.ReceiveProcMessage(IntPtr.Zero, cds);
            }
            finally
            {
                // Both blocks are freed as soon as the call returns, so the service has to read
                // the message during the call.
                Marshal.FreeHGlobal(cds);
                Marshal.FreeHGlobal(data);
            }
        }

        private static SW_MSG_HEADER Header(uint id)
        {
            // Every message claims version 3; the start request test expects MPEVersion to take
            // this value.
            return new SW_MSG_HEADER { unMessageId = id, unVersion = 3, strDummy = string.Empty };
        }

        [Fact]
        public void StartedByTheProgrammerTheApplicationRunsInProgrammerMode()
        {
            // "/x" gives SW mode; "fwxide" followed by a number gives MPE mode and makes the
            // number the requesting process id.
            _events.GetEvent<ExecuteCommandLineEvents>().Publish(new ExecuteCommandLineEventArgs { CommandLine = new[] { "/x" } });
            Assert.Equal(AppExecMode.SW, _service.AppExecMode);

            _events.GetEvent<ExecuteCommandLineEvents>().Publish(new ExecuteCommandLineEventArgs { CommandLine = new[] { "fwxide", "4711" } });
            Assert.Equal(AppExecMode.MPE, _service.AppExecMode);
            Assert.Equal(AppExecMode.MPE, _container.Resolve<IApplicationInfoService>().GetAppExecMode());
            Assert.Equal(4711, _service.GetReqProcessId());
        }

        [Fact]
        public void ConnectRequestRegistersTheProgrammer()
        {
            Assert.Equal(0, Receive(new SW_MSG_PROCESSCOM_INFO { header = Header(ProcMsg.MCMSG_PROCESSCOM_START_REQ), nPgProcId = 99 }));
            Assert.Equal(AppExecMode.MPE, _service.AppExecMode);
            Assert.Equal(3, _service.MPEVersion);
            Assert.Equal(99, _service.GetReqProcessId());
            // After the start request, the state check answers with AppProcState.Register as an
            // int.
            Assert.Equal((int)AppProcState.Register, Receive(Header(ProcMsg.MCMSG_SWPROCSTATE_CHK)));
        }

        [Fact]
        public void AxisIsFoundByCircuitAndStation()
        {
            Assert.Equal(_axis, _service.GetAxisCompId(2, 4));
            // No axis sits at station 5, so the id is 0.
            Assert.Equal(0u, _service.GetAxisCompId(2, 5));
            // In message form the component id itself is the result.
            Assert.Equal((int)_axis, Receive(new SW_MSG_AXISNO_INFO { header = Header(ProcMsg.MCMSG_AXISCOMPID_REQ), nCirNo = 2, nStationNo = 4 }));

            // Display check: the axis counts as shown while a view lists it.
            var request = new SW_MSG_AXISNO_INFO { header = Header(ProcMsg.MCMSG_AXISDISP_CHK), nCirNo = 2, nStationNo = 4 };
            // With no handler no view lists the axis and the check gives 0; once a handler lists
            // it, 1.
            Assert.Equal(0, Receive(request));
            _service.GetMonitorComponentIdListEvent += (s, e) => new System.Collections.Generic.List<uint> { _axis };
            Assert.Equal(1, Receive(request));
        }

        [Fact]
        public void ReferenceUnitNoticeIsPublished()
        {
            UpdateRefUnitInfoEventArgs got = null;
            // Prism delivers on the publisher's thread by default, so got is set before Receive
            // returns.
            _events.GetEvent<UpdateRefUnitInfoEvents>().Subscribe(a => got = a);
            Receive(new SW_MSG_REFUNIT_INFO
            {
                header = Header(ProcMsg.MCMSG_REFUNITINFO_NOTICE),
                data = new SW_REFUNIT_INFO { nCirNo = 2, nStationNo = 4, nDecimalPos = 3, fltFormula = 0.5f, strUnit = "mm" },
            });
            Assert.Equal(2, got.nCirNo);
            Assert.Equal(3, got.nDecimalPos);
            Assert.Equal(0.5f, got.fltFormula);
            Assert.Equal("mm", got.strUnit);
        }

        [Fact]
        public void RequestsWithoutAProgrammerWindowFail()
        {
            // This instance never received a start request, so there is no programmer window to
            // send to.
            Assert.Equal(-1, _service.SendGetRefUnitInfoReq(2, 4));
            Assert.Equal(-1, _service.SendApplicationEnd());
        }
    }
}
