using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Workspace.Models;
using Xunit;
using static NorroBex.Modules.Workspace.Models.WorkspaceAxisModel;

namespace NorroBex.Tests
{
    /// <summary>The workspace's per-axis status and servo name (034), read from the drive stand-in.</summary>
    [Collection("Drive")]
    public class WorkspaceModelTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own attached
        /// drive.
        /// </summary>
        private readonly FunctionDrive _drive = new FunctionDrive();

        [Fact]
        public void AxisStatusAndAlarmAreReadFromTheDriveMonitor()
        {
            var model = new WorkspaceAxisModel(_drive.Container, _drive.Axis);
            Assert.True(model.StartSpecifiedMonitor());
            Assert.True(model.DICT_MEANING.ContainsKey(DispStatusID.ALARM));

            // status is cleared before each read, so entries left by an earlier read cannot
            // satisfy the assertions.
            var status = new Dictionary<DispStatusID, BitStatus>();
            uint alarm = 0, power = 0;
            Assert.True(model.GetSpecifiedMonitorData(ref status, ref alarm, ref power));
            Assert.Equal(BitStatus.On, status[DispStatusID.PowerServoOn]);
            Assert.Equal(0u, alarm);

            _drive.Drive.ServoOn = true;
            status.Clear();
            model.GetSpecifiedMonitorData(ref status, ref alarm, ref power);
            Assert.Equal(BitStatus.ServoOn, status[DispStatusID.PowerServoOn]);

            _drive.Drive.Raise(0x710u);
            status.Clear();
            model.GetSpecifiedMonitorData(ref status, ref alarm, ref power);
            Assert.Equal(0x710u, alarm);
            Assert.Equal(BitStatus.On, status[DispStatusID.PowerServoOn]);
            string name = null;
            // Seeded with 9, so the assertion below proves that GetAlarmName writes level.
            ushort level = 9;
            Assert.True(model.GetAlarmName(alarm, ref name, ref level));
            Assert.Equal("A.710", name);
            Assert.Equal(0, level);

            // Once stopped the data read fails: the tile shows the error state.
            Assert.True(model.StopSpecifiedMonitor());
            Assert.False(model.GetSpecifiedMonitorData(ref status, ref alarm, ref power));
        }

        [Fact]
        public void StopOnALostAxisHandsTheDriveErrorOn()
        {
            var model = new WorkspaceAxisModel(_drive.Container, _drive.Axis);
            model.StartSpecifiedMonitor();
            SimDrive.Detach(_drive.Index);

            Assert.False(model.StopSpecifiedMonitor());
            Assert.Equal(SimDrive.ERR_NOT_CONNECTED, _drive.HandedOn.GetLastError(_drive.Axis));
        }

        [Fact]
        public void ServoNameIsIndexAndNameBrokenAfter25Characters()
        {
            var info = new ComponentInfo();
            info.MDLConInfo.AxisInfo.servo_str = "NBX-S01A-0123456789ABCDEF";
            _drive.Components.SetComponentComponentInfo(_drive.Unit, info);
            var model = new WorkspaceServoModel(_drive.Container, _drive.Unit);

            // full is 30 characters long, so the name breaks after its first 25 and the second
            // line holds BCDEF.
            string full = "0000-" + info.MDLConInfo.AxisInfo.servo_str;
            Assert.Equal(full.Substring(0, 25) + "\n" + full.Substring(25), model.GetServoName());
        }
    }
}
