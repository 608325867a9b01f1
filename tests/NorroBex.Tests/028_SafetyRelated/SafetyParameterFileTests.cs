using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using Xunit;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;

namespace NorroBex.Tests
{
    /// <summary>
    /// Safety parameter files (028 parameter editor jobs): the container file (.bin) and the
    /// parameter information file, writing a container to the drive and reading it back, the
    /// commit rules and the MD5-checked non-conformance tables.
    /// </summary>
    [Collection("Drive")]
    public class SafetyParameterFileTests : IDisposable
    {
        private readonly SafetyDrive _drive = new SafetyDrive();
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance's directory name is
        /// distinct.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "nb028_" + Guid.NewGuid().ToString("N"));

        public SafetyParameterFileTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Recursive delete, so the files written by the tests go with the directory.
            Directory.Delete(_dir, true);
        }

        /// <summary>The safety parameters PC068 (2 bytes), PC170 (1 byte) and PC300 (4 bytes).</summary>
        private static Dictionary<ushort, ParameterInfomationDataItem> Parameters(uint pc068 = 0, uint pc170 = 0, uint pc300 = 0)
        {
            // Keys are the parameter numbers. The first number is the id that the group check's
            // edits use for PC068 (0x1BC0), and the second is the size in bytes: 2, 1 and 4, 7
            // bytes of values in total.
            return new Dictionary<ushort, ParameterInfomationDataItem>
            {
                { 0x068, new ParameterInfomationDataItem(0x1BC0, 2, "Encoder setting", "PC068", pc068) },
                { 0x170, new ParameterInfomationDataItem(0x1C70, 1, "Safety function", "PC170", pc170) },
                { 0x300, new ParameterInfomationDataItem(0x1E00, 4, "Safety setting", "PC300", pc300) },
            };
        }

        /// <summary>A container as the editor exports it (ExportContainer).</summary>
        private byte[] Container(ushort version)
        {
            var container = new ParameterContainer(_drive.Container);
            container.Data.DataList = Parameters(0x0112, 1, 0x12345678);
            container.Header.ModuleID = 23041;
            container.Header.ParameterVersion = version;
            container.Header.EngineeringInformation.ContainerFileName = "SAFETY.bin";
            container.Header.EngineeringInformation.ContainerFilever = 2;
            // GetBytes serialises the header and the data list together with their CRCs.
            return container.GetBytes();
        }

        private WriteParameterModel Writer()
        {
            // Display rows whose sizes match Parameters.
            var disp = new List<ItemParameterDisp>
            {
                new ItemParameterDisp { DispUserConstant = "Pc068", Size = 2 },
                new ItemParameterDisp { DispUserConstant = "Pc170", Size = 1 },
                new ItemParameterDisp { DispUserConstant = "Pc300", Size = 4 },
            };
            var setting = new WriteParameterModelContainer.ParameterEditSetting { DispData = disp, EditData = new List<ItemParameterEditValue>() };
            return new WriteParameterModel(_drive.Container, _drive.Axis, setting);
        }

        [Fact]
        public void AContainerParsesBackOnlyWhileBothCrcsHold()
        {
            byte[] bytes = Container(0x0201);
            // 96 + 2 + 2 + 2 + 1 + 2 + 4 + 4 = 113 bytes, and the 2 + 1 + 4 among them are the
            // three values.
            Assert.Equal(96 + 2 + 2 + 2 + 1 + 2 + 4 + 4, bytes.Length);

            var read = new ParameterContainer(_drive.Container);
            read.Data.DataList = Parameters();
            // SetBytes succeeds, and CheckCRC is then checked separately.
            Assert.True(read.SetBytes(bytes));
            Assert.True(read.CheckCRC);
            Assert.Equal(new uint[] { 0x0112, 1, 0x12345678 }, read.Data.DataList.Values.Select(x => x.Value));
            // ParameterCount is never set in Container, yet it reads back as 3, the number of
            // entries in the data list.
            Assert.Equal(new object[] { (ushort)23041, (ushort)3, "SAFETY.bin" },
                new object[] { read.Header.ModuleID, read.Header.ParameterCount, read.Header.EngineeringInformation.ContainerFileName });

            // Offset 20 lies inside the first 96 bytes and offset 100 after them, so one bit is
            // flipped in each region.
            foreach (int corrupt in new[] { 20, 100 })
            {
                byte[] broken = (byte[])bytes.Clone();
                broken[corrupt] ^= 0x01;
                var check = new ParameterContainer(_drive.Container);
                check.Data.DataList = Parameters();
                // Parsing still succeeds on corrupt bytes; only CheckCRC fails.
                Assert.True(check.SetBytes(broken));
                Assert.False(check.CheckCRC);
            }
        }

        [Fact]
        public void AContainerFileIsWrittenToTheDriveCommittedAndReadBack()
        {
            string path = Path.Combine(_dir, "SAFETY.bin");
            File.WriteAllBytes(path, Container(0x0201));
            var writer = Writer();

            // The file's version (bytes swapped) must be the module's parameter version.
            Assert.Equal(WriteParameterResult.PARAMETER_VERSION_ERROR, writer.OpenContainerFile(path, 0x0103));
            // The container's version 0x0201 with its bytes swapped is 0x0102, so 0x0102 passes
            // where 0x0103 failed.
            Assert.Equal(WriteParameterResult.OK, writer.OpenContainerFile(path, 0x0102));
            // The module takes the file only with its password.
            var password = new SetPasswordWindowModel(_drive.Container, _drive.Axis);
            // The password is set on the module and its result is confirmed before any write is
            // tried.
            Assert.True(password.SetServoPackPassword(0x1234) && password.GetServoPackPasswordSettingResult());
            // A wrong password (0x1111) is refused with NG.
            Assert.Equal(WriteParameterResult.NG, writer.WriteRAMAsmx(0x1111));
            Assert.Equal(WriteParameterResult.OK, writer.WriteRAMAsmx(0x1234));
            // The container read back after the RAM write has the same CRC32 as the file that was
            // sent.
            Assert.Equal(writer.DownloadContainerFile.CRC32Part, writer.UploadContainerFile.CRC32Part);
            // The NVS write needs the same password as the RAM write.
            Assert.Equal(WriteParameterResult.OK, writer.WriteNVSAsmx(0x1234));

            // Reading from the drive (the editor's UploadParameter): the committed container.
            ushort size = 0xFFFF;
            string name = "UPLOAD.bin";
            // 0xFFFF-byte buffer; size and name are passed by ref to the upload.
            byte[] upload = new byte[size];
            ushort progress = 0;
            var response = new YeRequestParameterUploadResponse();
            // The upload call reports success as 1, whereas SafetyDrive's register calls expect 0.
            Assert.Equal(1u, _drive.Servo.YeParameterUploadIF(_drive.Index, 0, 0, ref size, ref name, 0, ref response, ref upload, ref progress));
            var read = new ParameterContainer(_drive.Container);
            read.Data.DataList = Parameters();
            Assert.True(read.SetBytes(upload));
            Assert.True(read.CheckCRC);
            Assert.Equal(0x12345678u, read.Data.DataList[0x300].Value);
            // The uploaded header's Command reads 1 after the NVS commit.
            Assert.Equal(1, read.Header.Command);
        }

        [Fact]
        public void ABrokenContainerFileIsRefusedBeforeWriting()
        {
            string path = Path.Combine(_dir, "BROKEN.bin");
            byte[] bytes = Container(0x0201);
            // Every bit of the last byte is inverted, a byte that lies past the 96-byte region.
            bytes[bytes.Length - 1] ^= 0xFF;
            File.WriteAllBytes(path, bytes);

            // OpenContainerFile gives CRC_ERROR, so the refusal comes before any password or write
            // step.
            Assert.Equal(WriteParameterResult.CRC_ERROR, Writer().OpenContainerFile(path, 0x0102));
        }

        [Fact]
        public void TheParameterInformationFileKeepsValuesAndCommitStates()
        {
            var info = new ParameterInfomation(_drive.Container);
            info.Data.DataList = Parameters(0x0112, 1, 7);
            info.Header.ParameterFilever = 3;
            info.Header.OriginalContainerFileName = "SAFETY.bin";
            // Only flag 1 is set, so the flags read back as false, true, false.
            info.Committed[1] = true;
            string path = Path.Combine(_dir, "SAFETY.sprm");
            // LocalLib writes the file and reads it back.
            Assert.True(LocalLib.WriteFile(path, info.GetBytes()));

            byte[] bytes = null;
            Assert.True(LocalLib.ReadFile(path, ref bytes));
            var read = new ParameterInfomation(_drive.Container);
            read.Data.DataList = Parameters();
            Assert.True(read.SetBytes(bytes));
            Assert.True(read.CheckCRC);
            Assert.Equal(new uint[] { 0x0112, 1, 7 }, read.Data.DataList.Values.Select(x => x.Value));
            Assert.Equal(new[] { false, true, false }, read.Committed.Take(3));
            Assert.Equal(3, read.Header.ParameterFilever);

            // One bit is flipped at offset 50; SetBytes still parses, but CheckCRC fails.
            bytes[50] ^= 0x01;
            var broken = new ParameterInfomation(_drive.Container);
            broken.Data.DataList = Parameters();
            Assert.True(broken.SetBytes(bytes));
            Assert.False(broken.CheckCRC);
        }

        [Fact]
        public void TheParameterInformationFileIsTheSameAtAnOffsetAndCarriesItsHeaderCrc()
        {
            var info = new ParameterInfomation(_drive.Container);
            info.Data.DataList = Parameters(0x0112, 1, 7);
            info.Header.OriginalContainerFileName = "SAFETY.bin";
            byte[] whole = info.GetBytes();
            // The buffer is 10 bytes larger. GetBytes(buffer, 10) writes at offset 10, and
            // skipping those 10 bytes must give exactly the bytes GetBytes() returns.
            byte[] buffer = new byte[whole.Length + 10];
            Assert.Equal(whole, info.GetBytes(buffer, 10).Skip(10));

            // The header alone keeps its CRC16 in bytes 44-45; the list's CRC32 covers the whole list.
            ushort crc = info.Header.CalculateCrc();
            // BitConverter reads the two bytes at offset 44 in machine byte order; they must equal
            // the header's computed CRC16.
            Assert.Equal(crc, BitConverter.ToUInt16(info.Header.GetBytes(), 44));
            // CalculateCrc() must equal the CRC computed over the serialised list.
            Assert.Equal(info.Data.CalculateCrc(), info.Data.CalculateCrc(info.Data.GetBytes()));
        }

        [Fact]
        public void AFileOver64KiBIsWrittenAndReadWholeWhileAnotherProgramHasItOpen()
        {
            string path = Path.Combine(_dir, "LARGE.sprm");
            // 70000 bytes exceeds 65536, and (byte)i cycles 0 to 255, so a chunk repeated or lost
            // by the reader would change the content.
            byte[] data = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            Assert.True(LocalLib.WriteFile(path, data));

            byte[] read = null;
            // This stream holds write access and lets others only read, so ReadFile succeeds only
            // if it opens the file with read access alone while tolerating that writer.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                Assert.True(LocalLib.ReadFile(path, ref read));
            }
            Assert.Equal(data, read);
        }

        private static ItemParameterEditValue Value(uint category, uint value)
        {
            // A row with only a category id and a value, plus empty nibble and decimal content
            // dictionaries.
            return new ItemParameterEditValue { CategoryNameId = category, AxisVal = value, ClassNibbleContent = new Dictionary<uint, string>(), ClassDecContent = new Dictionary<uint, string>() };
        }

        [Fact]
        public void ACommitNeedsTheEditsToMatchTheCategorysSnapshot()
        {
            var commit = new ParameterCommitModel(_drive.Container);
            // Category 1501 holds a header row and the sub-rows after it; 1502 follows.
            var edits = new List<ItemParameterEditValue> { Value(1501, 1), Value(0, 2), Value(1502, 3) };
            // A deep copy, so editing the rows later does not change the snapshot.
            List<ItemParameterEditValue> snapshot = commit.DeepCopyItemParameterEditValueList(edits);

            // The sub-row belongs to 1501, so only 1501 stops matching; 1502 still matches.
            edits[1].AxisVal = 20;
            Assert.False(commit.CheckMatchMemory(1501, snapshot, edits));
            Assert.True(commit.CheckMatchMemory(1502, snapshot, edits));

            // SetChangedParameter brings 1501's part of the snapshot up to date. A snapshot cut to
            // its first two rows fails even for 1501.
            commit.SetChangedParameter(1501, ref snapshot, edits);
            Assert.True(commit.CheckMatchMemory(1501, snapshot, edits));
            Assert.False(commit.CheckMatchMemory(1501, snapshot.Take(2).ToList(), edits));

            var category = new ItemParameterCategory(1501, "Safety");
            commit.ChangeParameterGroupCommitState(ref category, true);
            Assert.True(category.Commit_State);
        }

        [Fact]
        public void TheComparisonLeavesOutWhatTheSafetyFunctionSelectionDisables()
        {
            // Pc090 and Pc0BE are reported as disabled by the selection, and Pc170 itself is not.
            Assert.True(SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(new ParameterCompareDataGridDetail("Pc090", "", "1", "2")));
            Assert.True(SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(new ParameterDisagreementCompareDataGridDetail("Pc0BE")));
            Assert.False(SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(new ParameterCompareDataGridDetail("Pc170", "", "1", "2")));
        }

        /// <summary>A non-conformance table: one check row, the MD5 of the content in Hash.</summary>
        private string Table(string name, string checkValue)
        {
            // One check row; the MD5 is taken over exactly this text and written as Hash ahead of
            // it.
            string rows = "<ParamList ParamNo=\"0\"><C>1501</C><S>7104</S><SF>0</SF><SP>0</SP><SV>" + checkValue
                + "</SV><T>7105</T><TF>0</TF><TP>0</TP><TV>1</TV><M>0</M></ParamList>";
            string hash;
            using (var md5 = MD5.Create())
            {
                // "X2" gives two uppercase hex digits per byte, so 32 characters for the 16-byte
                // MD5.
                hash = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(rows)).Select(b => b.ToString("X2")));
            }
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, "<Parameter><Hash>" + hash + "</Hash>" + rows + "</Parameter>");
            return path;
        }

        [Fact]
        public void ANonConformanceTableIsTakenOnlyWithItsMd5()
        {
            string path = Table("asmx_ntd_paramgroup_ver0102.xml", "2");
            var table = new CheckNonConformanceReadXMLModel(_drive.Container);
            Assert.True(table.CheckXmlFileHash(path));
            Assert.True(table.ReadXmlFileCheckTable(path));

            string tampered = Table("tampered.xml", "2");
            // Changing SV after the hash was computed makes the MD5 differ, so CheckXmlFileHash
            // must fail.
            File.WriteAllText(tampered, File.ReadAllText(tampered).Replace("<SV>2</SV>", "<SV>3</SV>"));
            Assert.False(new CheckNonConformanceReadXMLModel(_drive.Container).CheckXmlFileHash(tampered));
        }

        /// <summary>An edited parameter of an axis (component id) in a category.</summary>
        private static ItemParameterEditValue Edited(uint axis, long id, uint category, uint value)
        {
            return new ItemParameterEditValue { ComponentId = axis, ParameterId = id, CategoryNameId = category, CategoryName = "C", AxisVal = value };
        }

        /// <summary>The editor's parameters for axes 1 and 2, as the grid hands them to the checks.</summary>
        private static IObservableParameterModel TwoAxes(List<ItemParameterEditValue> edits, ItemParameterCategory category)
        {
            // Headers for components 1 and 2, the axes whose edits TwoAxes filters by.
            var axes = new Dictionary<uint, ItemParameterHeader> { { 1, new ItemParameterHeader { ComponentId = 1 } }, { 2, new ItemParameterHeader { ComponentId = 2 } } };
            // The fake answers by member name: the DictAxisInfo getter, the edited list filtered
            // by the header's ComponentId, and a one-item category list. Any other member returns
            // null.
            return new RecordingService<IObservableParameterModel>((name, args) =>
                name == "get_DictAxisInfo" ? axes
                : name == "GetAxisParameterEditedlist" ? edits.Where(x => x.ComponentId == ((ItemParameterHeader)args[0]).ComponentId).ToList()
                : name == "GetCategoryList" ? new System.Collections.ObjectModel.ObservableCollection<ItemParameterCategory> { category }
                : (object)null).Object;
        }

        [Fact]
        public void EveryAxisIsCheckedForNonConformanceNotOnlyTheLast()
        {
            // Safety function selection table: in category 1609 with selection 1, parameter 8310
            // must keep its initial value (0).
            string path = Path.Combine(_dir, "safety_func.xml");
            // A table with no Hash element, read directly.
            File.WriteAllText(path, "<Parameter><ParamList ParamNo=\"0\"><C>1609</C><F>1</F><S>8310</S><SF>0</SF><SP>0</SP><SV>0</SV>"
                + "<T>8310</T><TF>0</TF><TP>0</TP><TV>0</TV><M>0</M></ParamList></Parameter>");
            var select = new CheckNonConformanceSafetyFuncSelectModelReadXML(_drive.Container);
            Assert.True(select.ReadXmlFileCheckTable(path));
            // Both axes select 1, but only axis 1 has 8310 off its initial value 0 (5), so
            // edits[1] alone is reported.
            var edits = new List<ItemParameterEditValue> { Edited(1, 8300, 1609, 1), Edited(1, 8310, 1609, 5), Edited(2, 8300, 1609, 1), Edited(2, 8310, 1609, 0) };
            var found = new List<ItemParameterEditValue>();
            // No category is passed here, so GetCategoryList returns a list holding null.
            Assert.True(select.CheckNonConformanceProc(1609, TwoAxes(edits, null), ref found));
            Assert.Equal(new[] { edits[1] }, found);

            // Parameter group table: 7200 = 2 together with 7201 = 1 is refused.
            path = Path.Combine(_dir, "group.xml");
            File.WriteAllText(path, "<Parameter><ParamList ParamNo=\"0\"><C>1501</C><S>7200</S><SF>0</SF><SP>0</SP><SV>2</SV>"
                + "<T>7201</T><TF>0</TF><TP>0</TP><TV>1</TV><M>2</M></ParamList></Parameter>");
            var group = new CheckNonConformanceReadXMLModel(_drive.Container);
            Assert.True(group.ReadXmlFileCheckTable(path));
            edits.Clear();
            foreach (uint axis in new uint[] { 1, 2 })
            {
                // PC068 with encoder data format 2 needs no pulse count; PC188 and PC18A are the user units.
                edits.AddRange(new[] { Edited(axis, 0x1BC0, 0, 0x0200), Edited(axis, 0x1CE0, 0, 1), Edited(axis, 0x1CE2, 0, 1),
                    Edited(axis, 7200, 1501, axis == 1 ? 2u : 0u), Edited(axis, 7201, 1501, 1) });
            }
            found.Clear();
            // The category is passed as committed, and both axes' rows are checked.
            Assert.True(group.CheckNonConformanceProc(1501, TwoAxes(edits, new ItemParameterCategory(1501, "Safety") { Commit_State = true }), ref found));
            Assert.Equal(new[] { edits[3] }, found);
        }
    }
}
