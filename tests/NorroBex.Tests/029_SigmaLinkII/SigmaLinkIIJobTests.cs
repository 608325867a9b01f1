using System.Collections.Generic;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The jobs of a SigmaLinkII axis page that run without WPF, through the page's data model
    /// over FunctionServo and the drive stand-in (its master finds an encoder node, a digital and
    /// an analog sensor hub; the analog hub has a warning).
    /// </summary>
    [Collection("Drive")]
    public class SigmaLinkIIJobTests
    {
        /// <summary>
        /// A new drive per test keeps servo state, locks and saved configuration from carrying over
        /// between tests.
        /// </summary>
        private readonly SigmaLinkDrive _drive = new SigmaLinkDrive();

        [Fact]
        public void ThePageLocksSigmaLinkIIOnTheAxesWhileItIsOpen()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            IFunctionCompatible compatible = _drive.Container.Resolve<IFunctionCompatible>();
            // The axes handed to `SigmaLinkIIBegin`/`SigmaLinkIIEnd` are the unit's component
            // list.
            List<uint> axes = _drive.Components.GetComponentList(_drive.Unit);

            // Begin raises the axis's function count from 0 to 1, and End brings it back to 0. The
            // two calls must be paired, or the count stays raised.
            Assert.Equal(1u, model.SigmaLinkIIBegin(axes));
            Assert.Equal(1u, compatible.GetFunctionCountIF(_drive.Index));
            Assert.Equal(1u, model.SigmaLinkIIEnd(axes));
            Assert.Equal(0u, compatible.GetFunctionCountIF(_drive.Index));
        }

        [Fact]
        public void TheNodeStatusIsReadPerNode()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            ulong nodes = 0;
            ulong alarm = 0;
            // Master 1 reports three nodes.
            Assert.True(model.GetNodeNumber(_drive.Axis, 1, ref nodes));
            Assert.True(model.GetComNodeAlarm(_drive.Axis, 1, ref alarm));
            // Warning bits start at bit 16 for node 1. Node 3 is therefore bit 16 + 2 = 18.
            Assert.Equal(3ul, nodes);
            // Node 3 has a warning (bits 16 up), no node an error (bits 0 up).
            Assert.Equal(1ul << 18, alarm);

            var hub = new EvlavanServoSIGMALINKII_INFO_NODE();
            int hubType = 0;
            // Node 3 is the analog hub, the one with the warning. Its vendor and product ids drive
            // `ChkHubType`.
            Assert.True(model.GetSigmaLinkIINodeInfo(_drive.Axis, 1, 3, ref hub));
            model.ChkHubType(hub.slv_node_vendor_id, hub.slv_node_product_id, true, ref hubType);
            Assert.Equal(0x03u, hub.slv_node_address);
            Assert.Equal(2, hubType);
        }

        [Fact]
        public void SelfConfigurationRunsOnlyWhileEveryServoIsOff()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            bool possible = false;
            _drive.Drive.ServoOn = true;
            // With a servo on, the call still returns true; the refusal comes back through
            // `possible`.
            Assert.True(model.CheckSelfconfig(_drive.Axis, 1, ref possible));
            Assert.False(possible);

            _drive.Drive.ServoOn = false;
            Assert.True(model.CheckSelfconfig(_drive.Axis, 1, ref possible));
            Assert.True(possible);
            // `status` starts at 0xFFFF, so reading 0 afterwards proves the call wrote it.
            ulong status = 0xFFFF;
            Assert.True(model.SetConfigReq(_drive.Axis, 1, 1, ref status));
            Assert.Equal(0ul, status);
            // After the request, the master's status list holds exactly one entry, in
            // `GRID_CONDITION_EXE`.
            Assert.Equal("GRID_CONDITION_EXE", Assert.Single(model.GetMasterStatusInfo(_drive.Axis, 1)).Status);
        }

        [Fact]
        public void FlashWriteSavesTheConfigurationOnce()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            bool possible = false;
            ulong status = 0;
            Assert.True(model.CheckFlashWrite(_drive.Axis, 1, ref possible));
            Assert.True(possible);
            // A save request with code 1 is issued on master 1.
            Assert.True(model.SetComSetSave(_drive.Axis, 1, 1, ref status));

            var saved = Assert.Single(model.GetMasterStatusInfo(_drive.Axis, 2));
            Assert.Equal("GRID_CONDITION_SAVE", saved.Status);
            // `SaveFlg` on the single status entry marks the configuration as saved.
            Assert.True(saved.SaveFlg);
            // Saved: nothing to write until the network is configured again.
            possible = false;
            Assert.True(model.CheckFlashWrite(_drive.Axis, 1, ref possible));
            Assert.False(possible);
        }

        [Fact]
        public void NetworkResetErasesTheSavedConfigurationAndResetsTheServo()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            ulong status = 0;
            Assert.True(model.SetComSetSave(_drive.Axis, 1, 1, ref status));
            // The second request, code 2, follows the save and also leaves status 0.
            Assert.True(model.SetComSetSave(_drive.Axis, 1, 2, ref status));
            Assert.Equal(0ul, status);

            // Raising alarm 0x510 gives the software reset something to clear. The drive's alarm
            // must read 0 afterwards.
            _drive.Drive.Raise(0x510u);
            Assert.True(model.SResetSupport(_drive.Unit));
            Assert.True(model.ExecuteSoftwareReset(_drive.Axis));
            Assert.Equal(0u, _drive.Drive.Alarm);
            // A USB-connected servo needs no MP link reset; one behind a Sigma-Link II interface module does.
            Assert.False(model.CheckMpMlinkResetNecessary(_drive.Unit));
            // The component info is replaced with an MP device and a Sigma-Link II interface
            // module. This turns the MP link reset check from false to true.
            _drive.Components.SetComponentComponentInfo(_drive.Unit, new ComponentInfo
            {
                DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP,
                CMDeviceType = ComponentInfo.CMDeviceTypeNum.INTERFACEMODULE_SIGMA_LINK_II,
            });
            Assert.True(model.CheckMpMlinkResetNecessary(_drive.Unit));
            Assert.True(model.ExecuteMPlinkReset(_drive.Components.GetComponentList(_drive.Unit)));
        }

        [Fact]
        public void IOSignalModeOpensTheIOSignalScreenOfTheServo()
        {
            SigmaLinkIIDataModel model = _drive.Model();
            Assert.True(model.IOSignalSupport(_drive.Unit));
            Assert.True(model.CanIOSignal(_drive.Unit));
            // Not while the I/O signal screen runs on the axis.
            _drive.Container.Resolve<IFunctionService>().FunctionLock(SigmaFuncExecuteID.IO_SIGNAL, _drive.Axis);
            Assert.False(model.CanIOSignal(_drive.Unit));

            var ids = new List<uint>();
            // The recorder gathers the `List<uint>` passed as the second argument of any
            // two-argument call, and returns null for every call.
            var screens = new RecordingService<IFunctionService>((name, args) => { if (args.Length == 2 && args[1] is List<uint>) ids.AddRange((List<uint>)args[1]); return null; });
            _drive.Container.RegisterInstance(screens.Object);
            // A new model is built after the registration, so it is constructed from the container
            // that now holds the recorder.
            new SigmaLinkIIDataModel(_drive.Container, _drive.Axis).IOSignalExecute(_drive.Unit);
            Assert.Contains("FuncExecute(IO_SIGNAL,System.Collections.Generic.List`1[System.UInt32])", screens.Calls);
            // The list passed to the screen call holds the unit id alone.
            Assert.Equal(new[] { _drive.Unit }, ids);
        }
    }
}
