/*
 * Runs FunctionProject against a real ComponentManager and a temp folder per test, checking save,
 * open, edit, axis limits and the temporary files kept for each drive. The container holds the
 * event aggregator plus the exclusive-control and interprocess services. The servo function and
 * application info are passed as null. Every test starts from a new empty project, and Dispose
 * removes the folder with all files written. Drives() turns the registry into a
 * serial-to-axis-count dictionary, so a whole project can be compared in one assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Project;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>FunctionProject (013) over the component registry (010): project files and their drives.</summary>
    public class FunctionProjectTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "nb_project_" + Guid.NewGuid().ToString("N"));
        private readonly ComponentManager _components;
        private readonly FunctionProject _project;

        public FunctionProjectTests()
        {
            Directory.CreateDirectory(_dir);
            IUnityContainer container = new UnityContainer();
            IEventAggregator events = new EventAggregator();
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance<IExclusiveControlService>(new ExclusiveControlService());
            container.RegisterInstance<IInterprocessComService>(new InterprocessComService(container));
            _components = new ComponentManager(events);
            _project = new FunctionProject(container, events, _components, null, null);
            Assert.Equal(ProjectMgrErrorCode.OK, _project.NewProject());
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>A servo pack: the servo, then its axes, all with one serial number.</summary>
        private int AddDrive(string serial, int axes)
        {
            List<ComponentInfo> infos = new List<ComponentInfo>();
            // i runs from 0 to axes inclusive, so axes + 1 entries are built: the servo, then its
            // axes. AddDrive("S-3", 2) passes three infos and yields a servo with 2 axes.
            for (int i = 0; i <= axes; i++)
            {
                ComponentInfo info = new ComponentInfo();
                info.MDLConInfo.SerialNo = serial;
                info.MDLConInfo.AxisInfo.axis = (ushort)i;
                infos.Add(info);
            }
            // AddServoPack sets id to the new servo's id, and the test expects that call to
            // succeed.
            int id = -1;
            Assert.True(_project.AddServoPack(infos, ref id, false));
            return id;
        }

        /// <summary>Serial number -> axis count of every servo pack in the registry.</summary>
        private Dictionary<string, int> Drives()
        {
            // ToDictionary throws on a repeated serial, so each test keeps serials unique.
            return _components.GetComponentList(uint.MaxValue).ToDictionary(
                id => _components.GetComponentComponentInfo(id).MDLConInfo.SerialNo,
                id => _components.GetComponentList(id).Count);
        }

        private uint DriveId(string serial)
        {
            // Single throws unless exactly one servo has the serial.
            return _components.GetComponentList(uint.MaxValue).Single(id => _components.GetComponentComponentInfo(id).MDLConInfo.SerialNo == serial);
        }

        [Fact]
        public void SavedProjectReopensWithItsDrivesAndFiles()
        {
            int first = AddDrive("S-1", 2);
            AddDrive("S-2", 1);
            // S-1 is deleted before the save, so only S-2 and S-3 come back when the project is
            // reopened.
            Assert.True(_project.DeleteServoPack(first));
            int third = AddDrive("S-3", 2);
            Assert.True(_project.WriteTmpFile(third, @"Prm\a.usr", new byte[] { 1, 2, 3 }, 3));
            string file = Path.Combine(_dir, "line1.swp");
            // Any change leaves the project OPEN_NOTSAVE. SaveAs turns it to OPEN_SAVED and takes
            // "line1" from the file name.
            Assert.Equal(ProjectMgrStatus.OPEN_NOTSAVE, _project.GetProjectStatus());

            Assert.Equal(ProjectMgrErrorCode.OK, _project.SaveAsProject(file, false));
            Assert.Equal("line1", _project.GetProjectName());
            Assert.Equal(ProjectMgrStatus.OPEN_SAVED, _project.GetProjectStatus());
            Assert.Equal(ProjectMgrErrorCode.OK, _project.NewProject());
            Assert.Empty(Drives());
            Assert.Equal(ProjectMgrErrorCode.OK, _project.OpenProject(file));

            Assert.Equal(new Dictionary<string, int> { { "S-2", 1 }, { "S-3", 2 } }, Drives());
            Assert.Equal(file, _project.GetProjectFilePath());
            byte[] data = new byte[3];
            // Ids can change across a reopen, so the drive is looked up by its serial number.
            Assert.True(_project.ReadTmpFile((int)DriveId("S-3"), @"Prm\a.usr", ref data));
            Assert.Equal(new byte[] { 1, 2, 3 }, data);
            // S-2 never had this file written, so its size reads 0.
            Assert.Equal(0, _project.GetSizeTmpFile((int)DriveId("S-2"), @"Prm\a.usr"));
        }

        [Fact]
        public void ChangedDriveIsKeptAndSavedOverTheFile()
        {
            int id = AddDrive("S-1", 1);
            string file = Path.Combine(_dir, "p.swp");
            Assert.Equal(ProjectMgrErrorCode.OK, _project.SaveAsProject(file, false));

            ComponentInfo servo = new ComponentInfo();
            servo.MDLConInfo.SerialNo = "S-9";
            // A list holding only the servo entry is refused; the edit is accepted once an axis
            // entry follows it.
            Assert.False(_project.ModServoPack(id, new List<ComponentInfo> { servo }, false));
            Assert.True(_project.ModServoPack(id, new List<ComponentInfo> { servo, new ComponentInfo() }, false));
            // SaveProject writes to the path set by the earlier SaveAs, so the reopen shows S-9
            // with its one axis.
            Assert.Equal(ProjectMgrErrorCode.OK, _project.SaveProject());
            Assert.Equal(ProjectMgrErrorCode.OK, _project.OpenProject(file));

            Assert.Equal(new Dictionary<string, int> { { "S-9", 1 } }, Drives());
        }

        [Fact]
        public void SaveRulesGuardTheFiles()
        {
            AddDrive("S-1", 1);
            string file = Path.Combine(_dir, "old.swp");
            File.WriteAllText(file, "keep");

            // SaveProject fails before any SaveAs has named a file. SaveAs without overwrite
            // refuses an existing file and leaves it as it was; with overwrite it succeeds.
            Assert.Equal(ProjectMgrErrorCode.ERR_PROJECT_NOTEXIST, _project.SaveProject());
            Assert.Equal(ProjectMgrErrorCode.ERR_PROJECT_EXISTSAME, _project.SaveAsProject(file, false));
            Assert.Equal("keep", File.ReadAllText(file));
            Assert.Equal(ProjectMgrErrorCode.OK, _project.SaveAsProject(file, true));
        }

        [Fact]
        public void OpenRefusesBadFilesAndLeavesNothingOpen()
        {
            AddDrive("A", 9);
            AddDrive("B", 8);
            string big = Path.Combine(_dir, "big.swp");
            Assert.Equal(ProjectMgrErrorCode.OK, _project.SaveAsProject(big, false));
            string junk = Path.Combine(_dir, "junk.swp");
            File.WriteAllText(junk, "not a project");

            // 9 + 8 = 17 axes were saved, but OpenProject refuses the file with TOTALAXISOVER.
            Assert.Equal(ProjectMgrErrorCode.ERR_PROJECT_TOTALAXISOVER, _project.OpenProject(big));
            // A refused open leaves the registry empty and the project NOT_OPEN. The same holds
            // for the later calls on a file that is not a project and on a missing file.
            Assert.Empty(Drives());
            Assert.Equal(ProjectMgrStatus.NOT_OPEN, _project.GetProjectStatus());
            Assert.Equal(ProjectMgrErrorCode.ERR_PROJECT_OTHER, _project.OpenProject(junk));
            Assert.Equal(ProjectMgrErrorCode.ERR_PROJECT_NOTEXIST, _project.OpenProject(Path.Combine(_dir, "none.swp")));
        }

        [Fact]
        public void AtMostSixteenAxesFit()
        {
            AddDrive("A", 9);
            AddDrive("B", 6);

            // 9 + 6 = 15 axes, so one more reaches 16 and is allowed, while two more would be 17
            // and are refused.
            Assert.True(_project.CheckAddComponentNum(1));
            Assert.False(_project.CheckAddComponentNum(2));
        }

        [Fact]
        public void TempFilesOfADriveAreWrittenReadAndDeleted()
        {
            int id = AddDrive("S-1", 1);

            // Deleting before anything is written returns false.
            Assert.False(_project.DeleteTmpFile(id, "a.bin"));
            // Only the first 2 of the 4 bytes are written, so the size reads 2. After the delete
            // it reads 0.
            Assert.True(_project.WriteTmpFile(id, "a.bin", new byte[] { 9, 8, 7, 6 }, 2));
            Assert.Equal(2, _project.GetSizeTmpFile(id, "a.bin"));
            Assert.True(_project.DeleteTmpFile(id, "a.bin"));
            Assert.Equal(0, _project.GetSizeTmpFile(id, "a.bin"));
        }
    }
}
