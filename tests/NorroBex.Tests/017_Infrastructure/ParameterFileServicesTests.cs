/*
 * Tests four parameter-file services by writing a data object to a file in a per-test temp folder,
 * reading the file back as lines, and parsing those lines into a new data object whose fields must
 * match. The usrs and usr services share UsrsData and AssertSameUsrs, so both formats are held to
 * the same checks; the table-edit and custom-group files have checks of their own. The constructor
 * registers in the container the services that the file services are built from, and Dispose
 * removes the folder with everything written into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Project;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>The four parameter-file services of 017 write a file and read it back through their own code.</summary>
    public class ParameterFileServicesTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in "N" form, 32 hex digits without hyphens, gives each test instance a
        /// folder of its own.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "nb_infra_" + Guid.NewGuid().ToString("N"));
        private readonly IUnityContainer _container = new UnityContainer();

        public ParameterFileServicesTests()
        {
            Directory.CreateDirectory(_dir);
            // The services as the program registers them: project, servo (drive stand-in) and application info.
            IEventAggregator events = new EventAggregator();
            var components = new ComponentManager(events);
            _container.RegisterInstance<IEventAggregator>(events);
            _container.RegisterInstance<IComponentService>(components);
            _container.RegisterInstance<IExclusiveControlService>(new ExclusiveControlService());
            _container.RegisterInstance<IApplicationInfoService>(new ApplicationInfoService(_container));
            _container.RegisterInstance<IFunctionServo>(new FunctionServo(components));
            // The project function is built from the servo and application info already in the
            // container, so it shares those instances.
            _container.RegisterInstance<IFunctionProject>(new FunctionProject(_container, events, components,
                _container.Resolve<IFunctionServo>(), _container.Resolve<IApplicationInfoService>()));
        }

        public void Dispose()
        {
            // Recursive, so the folder goes together with the files the test wrote into it.
            Directory.Delete(_dir, true);
        }

        private static EvlavanServoAXIS_INFO Servo()
        {
            // Only servo_str and capacity are checked after reading.
            return new EvlavanServoAXIS_INFO { servo_str = "R0400A", servo = 100, capacity = 400, y_mod = 2, spec_ver = 3 };
        }

        private static CommentInfoData Comment()
        {
            // Commas in a comment are written as they are and must read back whole.
            return new CommentInfoData { Comment = "Conveyor line 2, east", AxisComment = "Belt, left" };
        }

        private static UsrsFileDataInfo UsrsData()
        {
            // The setters describe one axis: SetAxisCount(1) matches the single axis record,
            // comment and parameter list set after it.
            var data = new UsrsFileDataInfo();
            data.SetServoInfo(Servo());
            data.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO { szServoSerialNo = "D0012345" });
            data.SetAccessLevel(2);
            data.SetAxisCount(1);
            data.SetAxisInfo(new EvlavanServoAXIS_INFO { motor_str = "M0400A", motor = 13, encoder = 7 });
            data.SetAxisComment(Comment());
            // Parameter fields are strings; the second entry, with size "4" and BTO flag "1", is
            // the one checked field by field.
            data.SetAxisParam(new List<ParameterInfoData>
            {
                new ParameterInfoData { No = "100", Value = "400", Size = "2", BTOFlag = "0" },
                new ParameterInfoData { No = "20E", Value = "16777216", Size = "4", BTOFlag = "1" },
            });
            return data;
        }

        private static void AssertSameUsrs(UsrsFileDataInfo read)
        {
            Assert.Equal("R0400A", read.ServoInfo.servo_str);
            Assert.Equal(400u, read.ServoInfo.capacity);
            Assert.Equal("D0012345", read.BTOInfo.szServoSerialNo);
            Assert.Equal(2, read.AccessLevel);
            Assert.Equal(1, read.AxisCount);
            // List fields are indexed by axis, so [0] is the single axis written above.
            Assert.Equal("M0400A", read.AxisInfoList[0].motor_str);
            Assert.Equal("Conveyor line 2, east", read.CommentList[0].Comment);
            Assert.Equal("Belt, left", read.CommentList[0].AxisComment);
            Assert.Equal(2, read.ParameterList[0].Count);
            Assert.Equal("20E", read.ParameterList[0][1].No);
            Assert.Equal("16777216", read.ParameterList[0][1].Value);
            Assert.Equal("4", read.ParameterList[0][1].Size);
            Assert.Equal("1", read.ParameterList[0][1].BTOFlag);
        }

        [Fact]
        public void UsrsFileIsWrittenAndReadBack()
        {
            var service = new UsrsFileAccessService(_container);
            string path = Path.Combine(_dir, "Parameter.usrs");
            // The type follows the extension: .usrs, .usr, and Other for anything else such as
            // .csv.
            Assert.Equal(ParameterFileType.Usrs, service.CheckFileType(path));
            Assert.Equal(ParameterFileType.Usr, service.CheckFileType(Path.Combine(_dir, "Axis.usr")));
            Assert.Equal(ParameterFileType.Other, service.CheckFileType(Path.Combine(_dir, "Axis.csv")));

            Assert.True(service.WriteFileData(path, UsrsData()));
            // Reading yields raw lines; GetValue looks a key up in them, and GetFileDataInfo
            // parses them into a data object.
            Assert.True(service.ReadFileData(path, out List<UsrsFileData> lines));
            Assert.Equal("User Parameters Data File", service.GetValue("FileType", lines)[0]);
            Assert.True(service.GetFileDataInfo(lines, out UsrsFileDataInfo read));
            AssertSameUsrs(read);
        }

        [Fact]
        public void UsrsFileThatIsMissingCannotBeRead()
        {
            var service = new UsrsFileAccessService(_container);
            // A missing file gives false and leaves lines null.
            Assert.False(service.ReadFileData(Path.Combine(_dir, "none.usrs"), out List<UsrsFileData> lines));
            Assert.Null(lines);
        }

        [Fact]
        public void SwfmFileIsWrittenAndReadBack()
        {
            var service = new SwfmFileAccessService(_container);
            // This service writes the .usr form; the data and checks are those of the usrs test.
            string path = Path.Combine(_dir, "Parameter.usr");
            Assert.Equal(ParameterFileType.Usr, service.CheckFileType(path));

            Assert.True(service.WriteFileData(path, UsrsData()));
            Assert.True(service.ReadFileData(path, out List<UsrsFileData> lines));
            Assert.True(service.GetFileDataInfo(lines, out UsrsFileDataInfo read));
            AssertSameUsrs(read);
        }

        [Fact]
        public void TableEditFileIsWrittenAndReadBack()
        {
            var service = new TableEditFileAccessService(_container);
            string path = Path.Combine(_dir, "Table.swfm0");
            // .swfm0 is the default table-edit type, while a .usrs name is Other to this service.
            Assert.Equal(TableEditFileType.Default, service.CheckFileType(path));
            Assert.Equal(TableEditFileType.Other, service.CheckFileType(Path.Combine(_dir, "Table.usrs")));

            var data = new TableEditFileDataInfo();
            data.SetServoInfo(Servo());
            data.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO { szServoSerialNo = "D0012345" });
            data.SetAccessLevel(1);
            data.SetAxisCount(1);
            data.SetAxisInfo(new EvlavanServoAXIS_INFO { motor_str = "M0400A" });
            data.SetAxisComment(Comment());
            // The slot info is written but not checked after reading.
            data.SetSlotInfo(new SlotRegisterData { func_no = 3 });
            // Two dump lines are written and must come back in the same order.
            data.SetAxisFlashDump(new List<FlashDumpData> { new FlashDumpData { Dump = "00A1FF0310" }, new FlashDumpData { Dump = "00A2FF0420" } });

            Assert.True(service.WriteFileData(path, data));
            Assert.True(service.ReadFileData(path, out List<TableEditFileData> lines));
            Assert.True(service.GetFileDataInfo(lines, out TableEditFileDataInfo read));
            Assert.Equal("R0400A", read.ServoInfo.servo_str);
            Assert.Equal(1, read.AxisCount);
            Assert.Equal("M0400A", read.AxisInfoList[0].motor_str);
            Assert.Equal("Conveyor line 2, east", read.CommentList[0].Comment);
            Assert.Equal("Belt, left", read.CommentList[0].AxisComment);
            Assert.Equal(new[] { "00A1FF0310", "00A2FF0420" }, read.FlashDumpList[0].Select(d => d.Dump));
        }

        [Fact]
        public void Ucs7CustomGroupsAreWrittenAndReadBack()
        {
            var service = new Ucs7FileAccessService(_container);
            string path = Path.Combine(_dir, "Custom.ucs7");
            var data = new Ucs7FileDataInfo();
            // The group count is set first, then each group as its name followed by its parameter
            // list, in that order.
            data.SetCustomGroupNum(2);
            data.SetGroupName("Gains");
            data.SetCustomParamList(new List<Ucs7ParameterInfoData> { new Ucs7ParameterInfoData { No = "100" }, new Ucs7ParameterInfoData { No = "102" } });
            data.SetGroupName("Limits");
            data.SetCustomParamList(new List<Ucs7ParameterInfoData> { new Ucs7ParameterInfoData { No = "402" } });

            Assert.True(service.WriteFileData(path, data));
            Assert.True(service.ReadFileData(path, out List<Ucs7FileData> lines));
            Assert.True(service.GetFileDataInfo(lines, out Ucs7FileDataInfo read));
            // The test sets no file type text; it comes from the service when writing or reading.
            Assert.Equal("Custom Setting File", read.FileInfo.FileType);
            Assert.Equal(2, read.CustomGroupNum);
            Assert.Equal(new[] { "Gains", "Limits" }, read.GroupName);
            Assert.Equal("102", read.ParameterList[0][1].No);
            // SortBy is not set by the test either, yet the second entry of the first group reads
            // back as "2".
            Assert.Equal("2", read.ParameterList[0][1].SortBy);
            Assert.Equal("402", read.ParameterList[1][0].No);
        }
    }
}
