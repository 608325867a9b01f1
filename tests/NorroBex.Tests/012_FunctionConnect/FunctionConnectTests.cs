/*
 * Drives FunctionConnect through device searches, connects, disconnects, servo comparisons and its
 * saved settings. It runs alongside the servo functions and component registry that
 * FunctionDrive.Register puts into a container. Each test gets a fresh container. The settings
 * files are deleted before FunctionConnect is resolved and again in Dispose, so no test reads
 * settings that another test wrote. Helpers build servos the way the connect screens do (a servo
 * entry followed by one axis entry), add them to the registry, and read connection state back
 * through the servo functions and Module1. xUnit runs the tests of the Drive collection one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Connect;
using NorroBex.Functions.Project;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using Xunit;
using DeviceTypeNum = NorroBex.Infrastructure.Interfaces.ComponentInfo.DeviceTypeNum;
using CMDeviceTypeNum = NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum;

namespace NorroBex.Tests
{
    /// <summary>FunctionConnect (012) in a container with FunctionServo (014) over the drive stand-in.</summary>
    [Collection("Drive")]
    public class FunctionConnectTests : IDisposable
    {
        // The settings files lie in the data folder, which is the working folder on this machine.
        private static readonly string[] SettingFiles = { "PCNetworkInfo.xml", "ConnectDetectInfo.xml", "ComSettingInfo.xml" };
        /// <summary>
        /// A new container per test instance means any singleton registered in it lives only for
        /// that test.
        /// </summary>
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly IEventAggregator _events;
        private readonly ComponentManager _components;
        private readonly IFunctionServo _servo;
        private readonly IFunctionConnect _connect;

        public FunctionConnectTests()
        {
            // Dispose runs first so that settings files left by an earlier test or run are gone
            // before FunctionConnect is resolved.
            Dispose();
            _components = FunctionDrive.Register(_container);
            _events = _container.Resolve<IEventAggregator>();
            _servo = _container.Resolve<IFunctionServo>();
            // ContainerControlledLifetimeManager makes IFunctionConnect a singleton within this
            // container, so every later resolve of the interface returns this same _connect.
            _container.RegisterType<IFunctionConnect, FunctionConnect>(new ContainerControlledLifetimeManager());
            _connect = _container.Resolve<IFunctionConnect>();
        }

        public void Dispose()
        {
            foreach (string file in SettingFiles)
            {
                File.Delete(file);
            }
        }

        /// <summary>A servo as the connect screens build it: the servo entry, then its axis.</summary>
        private static List<ComponentInfo> Pack(DeviceTypeNum type, CMDeviceTypeNum cmType, EvlavanServoAXIS_INFO axis, EvlavanServoMP_OPEN_INFO mp = null)
        {
            // If no open info is given, a default EvlavanServoMP_OPEN_INFO is used so that MP is
            // never null.
            ComponentInfo info = new ComponentInfo { DeviceType = type, CMDeviceType = cmType };
            info.MDLConInfo.AxisInfo = axis;
            info.MDLConInfo.MP = mp ?? new EvlavanServoMP_OPEN_INFO();
            // The list holds the same ComponentInfo object twice, so the servo entry and its axis
            // entry share every field; a change made through one shows in the other.
            return new List<ComponentInfo> { info, info };
        }

        private uint AddServo(DeviceTypeNum type, CMDeviceTypeNum cmType, EvlavanServoAXIS_INFO axis)
        {
            List<ComponentInfo> pack = Pack(type, cmType, axis);
            // Passing uint.MaxValue as parent adds a top-level servo. Its single axis is then
            // added under it, and both get the same info.
            uint servo = _components.AddComponent(uint.MaxValue);
            _components.SetComponentComponentInfo(servo, pack[0]);
            _components.SetComponentComponentInfo(_components.AddComponent(servo), pack[1]);
            return servo;
        }

        private EvlavanServoAXIS_INFO ConnectedAxis(uint servo)
        {
            EvlavanServoAXIS_INFO axis = new EvlavanServoAXIS_INFO();
            // The registry's index of the servo's first axis is cast to ushort, the type the servo
            // functions take.
            ushort index = (ushort)_components.GetComponentAxisIndex(_components.GetComponentList(servo)[0]);
            // The test expects 1 from this call for a connected axis. The axis info is filled
            // through the ref argument.
            Assert.Equal(1u, _servo.YeGetConnectAxisInfoIF(index, ref axis));
            return axis;
        }

        private bool IsConnected(uint axis)
        {
            // A nonzero result counts as connected. Any component id, servo or axis, can be
            // checked through the index the registry gives it.
            return Module1.SwIsConnectF7IF((ushort)_components.GetComponentAxisIndex(axis)) != 0;
        }

        private EvlavanServoDETECT_INFO[] SearchUSB()
        {
            // Eight result slots are passed in; status reports a value for each slot.
            var detect = new EvlavanServoDETECT_INFO[8];
            var status = new ushort[8];
            Assert.Equal(0u, _connect.SearchUSB(ref detect, ref status));
            // Only the first three slots are checked: slots 0 and 1 hold found devices and slot 2
            // is empty. Later tests use detect[0] and detect[1] as the two USB drives.
            Assert.Equal(new ushort[] { 1, 1, 0 }, new[] { status[0], status[1], status[2] });
            return detect;
        }

        /// <summary>
        /// Func and Action cannot take ref parameters, so a named delegate is needed. It matches
        /// what SearchMP, SearchEthernet and SearchPLC share once each lambda binds their address
        /// and extra arguments, which lets Found run any of them.
        /// </summary>
        private delegate uint Search(ref EvlavanServoAXIS_INFO[] axis, ref EvlavanServoAXIS_NAME[] names, ref string[] comments,
                                     ref EvlavanServoMP_OPEN_INFO[] open, ref ushort[] status, ref EvlavanServoMP_SLOT_DATA_OUT slot);

        /// <summary>Runs a controller search and returns the servos it found.</summary>
        private List<EvlavanServoAXIS_INFO> Found(Search search, out EvlavanServoMP_OPEN_INFO[] open)
        {
            // Every array gets 16 slots, and the search fills them in place through ref.
            var axis = new EvlavanServoAXIS_INFO[16];
            var names = new EvlavanServoAXIS_NAME[16];
            var comments = new string[16];
            var status = new ushort[16];
            var slot = new EvlavanServoMP_SLOT_DATA_OUT();
            // The slot data is initialized before the call, as the search takes it by ref.
            slot.Initialize();
            open = new EvlavanServoMP_OPEN_INFO[16];
            Assert.Equal(0u, search(ref axis, ref names, ref comments, ref open, ref status, ref slot));
            // Keeps the axis entries whose status is 1, in slot order. found is therefore
            // compacted, while open stays indexed by slot.
            return new List<EvlavanServoAXIS_INFO>(axis).FindAll(a => status[Array.IndexOf(axis, a)] == 1);
        }

        [Fact]
        public void SearchOnTheNetworkControllerListsItsStationsWithTheirOpenInfo()
        {
            EvlavanServoMP_OPEN_INFO[] open;
            List<EvlavanServoAXIS_INFO> found = Found((ref EvlavanServoAXIS_INFO[] a, ref EvlavanServoAXIS_NAME[] n, ref string[] c, ref EvlavanServoMP_OPEN_INFO[] o, ref ushort[] s, ref EvlavanServoMP_SLOT_DATA_OUT d)
                => _connect.SearchMP("127.0.0.1", 1, ref a, ref n, ref c, ref o, ref s, ref d, 0), out open);
            Assert.Equal(new ushort[] { 3, 4, 5 }, found.ConvertAll(a => a.axis));
            Assert.Equal(0x0101, found[1].axis_no);          // slot 1, station 2
            // open is read by slot, so open[1] belongs to slot 1 even though found has dropped the
            // empty slots.
            Assert.Equal("127.0.0.1", open[1].IPAddress);
            Assert.Equal(4, open[1].nAxisNo);
        }

        [Fact]
        public void SearchOnEthernetAndPLCFindTheServosBehindTheAddress()
        {
            EvlavanServoMP_OPEN_INFO[] open;
            Assert.Equal(3, Found((ref EvlavanServoAXIS_INFO[] a, ref EvlavanServoAXIS_NAME[] n, ref string[] c, ref EvlavanServoMP_OPEN_INFO[] o, ref ushort[] s, ref EvlavanServoMP_SLOT_DATA_OUT d)
                => _connect.SearchEthernet("127.0.0.4", 1, ref a, ref n, ref c, ref o, ref s, ref d, -1), out open).Count);
            // Like the stations, open info is read by slot; the test expects master type 8 for
            // slot 0.
            Assert.Equal(8, open[0].nMasterType);

            var slaves = new EvlavanServoSLOT_SCAN_SLAVE_INFO[1];
            slaves[0] = new EvlavanServoSLOT_SCAN_SLAVE_INFO();
            // A single slave entry is given, with cyclic slave address 5 and axis 1 in its first
            // position. The PLC search with circuit 2 is expected to return exactly one servo from
            // it.
            slaves[0].pCyclicSlaveAdrs[0] = 5;
            slaves[0].pCyclicSlaveAxisNo[0] = 1;
            List<EvlavanServoAXIS_INFO> plc = Found((ref EvlavanServoAXIS_INFO[] a, ref EvlavanServoAXIS_NAME[] n, ref string[] c, ref EvlavanServoMP_OPEN_INFO[] o, ref ushort[] s, ref EvlavanServoMP_SLOT_DATA_OUT d)
                => _connect.SearchPLC("127.0.0.1", 1, ref a, ref n, ref c, ref o, ref s, ref d, 2, ref slaves), out open);
            Assert.Equal("NBX-N02A", Assert.Single(plc).servo_str);
            Assert.Equal(0x0200, plc[0].axis_no);           // circuit 2
        }

        [Fact]
        public void AddedUSBServoIsConnectedOnlineAndDisconnected()
        {
            // The second USB device found becomes the axis info of the new servo.
            uint servo = AddServo(DeviceTypeNum.DEVICE_USB, CMDeviceTypeNum.DEVICE_NONE, SearchUSB()[1].axis);
            // The flag is set before the AddComponentEvents publish. The test expects that publish
            // to end in a connect, reported back through AddComponentedEvents.
            _components.SetComponentIsGoonConnect(servo, true);
            AddComponentedEventArgs added = null;
            _events.GetEvent<ApplicationEvents.AddComponentedEvents>().Subscribe(a => added = a);

            // Prism's default subscription runs the handler on the publishing thread. The
            // assertions right after Publish therefore rely on the whole connect running
            // synchronously inside this call.
            _events.GetEvent<ApplicationEvents.AddComponentEvents>().Publish(servo);

            Assert.True(added.isOnline);
            Assert.Equal(0u, added.ErrCode);
            Assert.Equal("D0002A", ConnectedAxis(servo).cSerialNo);
            uint axis = _components.GetComponentList(servo)[0];
            Assert.True(IsConnected(axis));
            Assert.True(IsConnected(servo));                // the servo carries its first axis's index
            // Disconnect returns 0 on success. The axis then reports not connected, and the
            // registry marks the servo offline.
            Assert.Equal(0u, _connect.Disconnect(servo));
            Assert.False(IsConnected(axis));
            Assert.False(_components.GetComponentIsOnline(servo));
        }

        [Fact]
        public void DrivesConnectedOrEditedOnTheControllerAreSavedWithTheirModelAndReopen()
        {
            // The project is built from the same container, events, registry and servo functions
            // as the connect calls. NewProject starts it empty.
            var project = new FunctionProject(_container, _events, _components, _servo, _container.Resolve<IApplicationInfoService>());
            Assert.Equal(ProjectMgrErrorCode.OK, project.NewProject());
            EvlavanServoMP_OPEN_INFO[] open;
            List<EvlavanServoAXIS_INFO> found = Found((ref EvlavanServoAXIS_INFO[] a, ref EvlavanServoAXIS_NAME[] n, ref string[] c, ref EvlavanServoMP_OPEN_INFO[] o, ref ushort[] s, ref EvlavanServoMP_SLOT_DATA_OUT d)
                => _connect.SearchMP("127.0.0.1", 1, ref a, ref n, ref c, ref o, ref s, ref d, 0), out open);
            int id = 0;
            // With i = 1 and 2, the second and third stations found are each added as a servo pack
            // with the true flag and must come out online. id receives each new servo's id, so
            // after the loop it names the third station's pack, which the edit below replaces.
            for (int i = 1; i < 3; i++)
            {
                Assert.True(project.AddServoPack(Pack(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_MPCONTROLLER, found[i], open[i]), ref id, true));
                Assert.True(_components.GetComponentIsOnline((uint)id));
            }
            // The connect screen's edit: the second drive found and chosen again is connected again.
            Assert.True(project.ModServoPack(id, Pack(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_MPCONTROLLER, found[2], open[2]), true));
            Assert.True(_components.GetComponentIsOnline((uint)id));
            // A temp file with a GUID in its name keeps runs from overwriting each other's
            // project.
            string file = Path.Combine(Path.GetTempPath(), "nb_connect_" + Guid.NewGuid().ToString("N") + ".swp");
            Assert.Equal(ProjectMgrErrorCode.OK, project.SaveAsProject(file, false));
            // Every servo is disconnected before the reopen, so any connection after OpenProject
            // comes from the reopen itself.
            _components.GetComponentList(uint.MaxValue).ForEach(servo => Assert.Equal(0u, _connect.Disconnect(servo)));

            Assert.Equal(ProjectMgrErrorCode.OK, project.OpenProject(file));
            List<uint> servos = _components.GetComponentList(uint.MaxValue);
            // After the reopen, the serials of the two stations come back in the order they were
            // added.
            Assert.Equal(new[] { "N0002A", "N0003A" }, servos.ConvertAll(servo => _components.GetComponentAxisInfo(servo).cSerialNo));
            // The servo field read back equals Models[2]'s ServoId for both drives, so the model
            // is kept through save and reopen.
            Assert.All(servos, servo => Assert.Equal(SimDrive.Models[2].ServoId, _components.GetComponentAxisInfo(servo).servo));
            servos.ForEach(servo => _connect.Disconnect(servo));
            project.NewProject();
            File.Delete(file);
        }

        [Fact]
        public void OfflineServoIsADummyOfItsModelAndAnUnknownModelFails()
        {
            // An offline servo is described only by its model and capacity, with no device to
            // reach.
            var axis = new EvlavanServoAXIS_INFO { servo = SimDrive.Models[0].ServoId, capacity = 200 };
            uint servo = AddServo(DeviceTypeNum.DEVICE_NONE, CMDeviceTypeNum.DEVICE_NONE, axis);
            bool retry = false;
            // With DEVICE_NONE, Connect is expected to return 0 and leave the servo offline. The
            // axis then holds offline info for the given model.
            Assert.Equal(0u, _connect.Connect(false, servo, false, ref retry, true, false));
            EvlavanServoAXIS_INFO offline = new EvlavanServoAXIS_INFO();
            // YeConnectGetOfflineAxisInfoIF returns 1 here and reports the same servo model that
            // was given.
            Assert.Equal(1u, _servo.YeConnectGetOfflineAxisInfoIF((ushort)_components.GetComponentAxisIndex(_components.GetComponentList(servo)[0]), ref offline));
            Assert.Equal(axis.servo, offline.servo);
            Assert.False(_components.GetComponentIsOnline(servo));
            _connect.Disconnect(servo);

            // The test names this servo value an unknown model. Connect must then fail with a
            // nonzero code and leave the axis unconnected.
            uint unknown = AddServo(DeviceTypeNum.DEVICE_NONE, CMDeviceTypeNum.DEVICE_NONE, new EvlavanServoAXIS_INFO { servo = 0x7777u });
            Assert.NotEqual(0u, _connect.Connect(false, unknown, false, ref retry, true, false));
            Assert.False(IsConnected(_components.GetComponentList(unknown)[0]));
        }

        [Fact]
        public void OfflineServoGoesOnlineWhenItMatchesTheConnectedServo()
        {
            EvlavanServoAXIS_INFO usb = SearchUSB()[0].axis;
            uint servo = AddServo(DeviceTypeNum.DEVICE_USB, CMDeviceTypeNum.DEVICE_NONE, usb);
            bool retry = false;
            // The first connect puts the USB device's own axis info into the servo, so the later
            // match is made against real data.
            Assert.Equal(0u, _connect.Connect(false, servo, false, ref retry, true, false));
            _connect.Disconnect(servo);

            // Called again with the first and fifth flags changed, Connect finds that the stored
            // info matches the connected device and brings the servo online.
            Assert.Equal(0u, _connect.Connect(true, servo, false, ref retry, false, false));
            Assert.True(_components.GetComponentIsOnline(servo));
            _connect.Disconnect(servo);
        }

        [Fact]
        public void CompareServoInfoTellsErrorsFromWarnings()
        {
            EvlavanServoAXIS_INFO online = SearchUSB()[0].axis;
            // The clone starts field-for-field equal to the online copy, so the first comparison
            // is EQUAL with no field names.
            var offline = (EvlavanServoAXIS_INFO)online.Clone();
            string[] fields = null;
            Assert.Equal(ResultNum.EQUAL, _connect.CompareServoInfo(true, DeviceTypeNum.DEVICE_USB, new[] { online }, new[] { offline }, ref fields));

            // A capacity difference alone gives CONDITIONALLY, and fields names just "capacity".
            offline.capacity = 400;
            Assert.Equal(ResultNum.CONDITIONALLY, _connect.CompareServoInfo(true, DeviceTypeNum.DEVICE_USB, new[] { online }, new[] { offline }, ref fields));
            Assert.Equal(new[] { "capacity" }, fields);

            offline.servo = SimDrive.Models[1].ServoId;
            // capacity still differs here, yet fields lists only "servo". The servo mismatch
            // yields NOT_EQUAL and its own field list in place of the warning.
            Assert.Equal(ResultNum.NOT_EQUAL, _connect.CompareServoInfo(true, DeviceTypeNum.DEVICE_USB, new[] { online }, new[] { offline }, ref fields));
            Assert.Equal(new[] { "servo" }, fields);
        }

        [Fact]
        public void CommunicationSettingsAreKeptPerDeviceType()
        {
            ComponentInfo info = new ComponentInfo { DeviceType = DeviceTypeNum.DEVICE_MP, CMDeviceType = CMDeviceTypeNum.DEVICE_PLC };
            info.MDLConInfo.MP.IPAddress = "127.0.0.7";
            info.MDLConInfo.AxisInfo.cSerialNo = "N0003A";
            _connect.SetComSettingInfo(info);
            info.MDLConInfo.MP.IPAddress = "127.0.0.8";
            // A second set for the same DEVICE_MP and DEVICE_PLC pair replaces the first, so the
            // later address is the one read back.
            _connect.SetComSettingInfo(info);

            ComponentInfo read = _connect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PLC);
            Assert.Equal("127.0.0.8", read.MDLConInfo.MP.IPAddress);
            Assert.Equal("N0003A", read.MDLConInfo.AxisInfo.cSerialNo);
            // No settings were saved for DEVICE_PCI under DEVICE_MP, so the read returns null
            // instead of an empty info.
            Assert.Null(_connect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI));
        }

        [Fact]
        public void SearchResultsAreKeptAndTheControllerOnesCanBeDeleted()
        {
            EvlavanServoDETECT_INFO[] detect = SearchUSB();
            // Status is passed for two entries, matching the two USB devices found.
            _connect.SetUSBDetectInfo(detect, new ushort[] { 1, 1 });
            var type = DeviceTypeNum.DEVICE_NONE;
            var cmType = CMDeviceTypeNum.DEVICE_NONE;
            // The device type is read from the saved search results: after a USB save it is
            // DEVICE_USB.
            Assert.True(_connect.GetDeviceTypeFromXML(ref type, ref cmType));
            Assert.Equal(DeviceTypeNum.DEVICE_USB, type);
            EvlavanServoDETECT_INFO[] read = null;
            ushort[] status = null;
            Assert.True(_connect.GetUSBDetectInfoFromXML(ref read, ref status));
            Assert.Equal("D0002A", read[1].axis.cSerialNo);

            _connect.SetMPDetectInfo(new[] { new EvlavanServoMP_OPEN_INFO { IPAddress = "127.0.0.1" } }, new[] { detect[0].axis },
                                     new[] { new EvlavanServoAXIS_NAME() }, new[] { "Station" }, new ushort[] { 1 }, CMDeviceTypeNum.DEVICE_MPCONTROLLER);
            EvlavanServoMP_OPEN_INFO[] open = null;
            EvlavanServoAXIS_INFO[] axis = null;
            EvlavanServoAXIS_NAME[] names = null;
            string[] comments = null;
            Assert.True(_connect.GetMPDetectInfo(ref open, ref axis, ref names, ref comments, ref status));
            Assert.Equal("127.0.0.1", open[0].IPAddress);
            Assert.Equal("Station", comments[0]);

            // Once the controller results are deleted, the stored type reads DEVICE_NONE even
            // though USB results were saved earlier. The read still returns true.
            _connect.DeleteMPDetectInfoFromXML();
            Assert.True(_connect.GetDeviceTypeFromXML(ref type, ref cmType));
            Assert.Equal(DeviceTypeNum.DEVICE_NONE, type);
        }

        [Fact]
        public void PCNetworkSettingsAreReadBackAtTheNextStart()
        {
            List<CMAP_NetworkAdapterInfo> adapters = null;
            Assert.Equal(MAPErrorCode.NONE, _connect.GetNetWorkAdapterList(ref adapters));
            CMAP_NetworkAdapterInfo loopback = adapters.Find(a => a.IPInfo.IPAddress == "127.0.0.1");
            // temporary is a clone of the loopback adapter, so changing its address below leaves
            // target unchanged.
            var settings = new PCNetworkInfoData { target = loopback, temporary = loopback.Clone(), autoip = false, backup = false };
            settings.temporary.IPInfo.IPAddress = "127.0.0.2";
            Assert.True(_connect.SetPCNetwork(settings));

            var read = new PCNetworkInfoData();
            // GetPCNetwork reads the saved settings back, and the test expects the changed
            // temporary address and the false backup flag.
            Assert.True(((IFunctionConnect)_container.Resolve<FunctionConnect>()).GetPCNetwork(ref read));
            Assert.Equal("127.0.0.2", read.temporary.IPInfo.IPAddress);
            Assert.False(read.backup);
        }

        [Fact]
        public void EachControllerAddressGetsItsOwnPort()
        {
            int first = -1, again = -1, other = -1, invalid = -1;
            _connect.SetEthernetPortInfoCheck("127.0.0.1", new EvlavanServoCMAP_CpcClient(), ref first);
            _connect.SetEthernetPortInfoCheck("127.0.0.1", new EvlavanServoCMAP_CpcClient(), ref again);
            _connect.SetEthernetPortInfoCheck("127.0.0.9", new EvlavanServoCMAP_CpcClient(), ref other);
            _connect.SetEthernetPortInfoCheck("127.0.0.", new EvlavanServoCMAP_CpcClient(), ref invalid);
            // The same address gets the same port twice, and a new address gets the next number
            // (first + 1).
            Assert.Equal(first, again);
            Assert.Equal(first + 1, other);
            // The malformed address leaves the value at -1.
            Assert.Equal(-1, invalid);
        }

        [Fact]
        public void FindMAOnLoopbackParsesTheControllersReply()
        {
            List<CMAP_NetworkAdapterInfo> adapters = null;
            _connect.GetNetWorkAdapterList(ref adapters);
            CMAP_NetworkAdapterInfo loopback = adapters.Find(a => a.IPInfo.IPAddress == "127.0.0.1");
            byte[] request = null;
            using (UdpClient responder = new UdpClient())
            {
                // ReuseAddress lets the responder bind to 9998 even if another socket still holds
                // that port.
                responder.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                // Binding before FindMA sends means the request is queued even if Receive has not
                // started yet.
                responder.Client.Bind(new IPEndPoint(IPAddress.Any, 9998));
                // With a 5 second timeout, a missing request ends the task with a SocketException
                // instead of hanging. answer.Wait then rethrows it.
                responder.Client.ReceiveTimeout = 5000;
                Task answer = Task.Run(() =>
                {
                    IPEndPoint from = null;
                    request = responder.Receive(ref from);
                    byte[] reply = new byte[41];
                    reply[19] = 0x27;                       // port 9999, high byte first
                    reply[20] = 0x0F;
                    reply[24] = 127;                        // address, first octet last
                    reply[21] = 1;
                    byte[] name = Encoding.ASCII.GetBytes("MA-TEST1        ");
                    for (int i = 0; i < 16; i++)
                    {
                        // i ^ 1 flips the lowest bit, swapping each pair: 'M' at i = 0 goes to
                        // byte 26 and 'A' at i = 1 to byte 25.
                        reply[25 + (i ^ 1)] = name[i];      // byte pairs swapped
                    }
                    responder.Send(reply, reply.Length, from);
                });
                var found = new List<CMAP_FindInfo>();
                Assert.Equal(MAPErrorCode.NONE, _connect.FindMA(loopback, found));
                answer.Wait();
                // The eight bytes checked are exactly the request FindMA sent to the responder.
                Assert.Equal(new byte[] { 0x00, 0x03, 0x00, 0x00, 0x00, 0x10, 0x00, 0x00 }, request);
                CMAP_FindInfo ma = Assert.Single(found);
                Assert.Equal("MA-TEST1", ma.Name.TrimEnd('\0'));
                Assert.Equal("127.0.0.1", ma.IPAddress);
                Assert.Equal(9999, ma.PortNo);
            }
        }

        [Fact]
        public void FindMAWithAnUnknownAdapterFindsNothing()
        {
            // found starts with one entry, and FindMA must clear it even when no adapter matches,
            // returning ERR_NOTFIND_MA.
            var found = new List<CMAP_FindInfo> { new CMAP_FindInfo() };
            Assert.Equal(MAPErrorCode.ERR_NOTFIND_MA, _connect.FindMA(new CMAP_NetworkAdapterInfo { MacAddress = "00-00-5E-00-53-00" }, found));
            Assert.Empty(found);
        }
    }
}
