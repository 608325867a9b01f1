/*
 * Tests the support-model database helpers against a temporary install data folder.
 * SWDBJoinDataFolder, shared as a class fixture, creates Database\ProductDataBase, Add and Dat
 * under a fresh temp root and points the registry DataPath at it. On Dispose it puts back or
 * deletes the earlier DataPath and removes the whole tree. The tests write model lists and .swd
 * zip archives into that tree. They check what MakeModelList, YedbDBFilesCopy, YedbDBFilesDelete
 * and DBFilesAdd leave on disk, the codes they return and the log Jaltaviacomm keeps. The
 * remaining facts cover the name and version parsers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using NorroBex.Functions.Jaltavia;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// An install data folder (Database\ProductDataBase, Add, Dat) named by the registry DataPath that
    /// Jaltaviacomm reads. It is set before the first test, because JaltaviaSupportModelManager keeps
    /// the folders its single instance found.
    /// </summary>
    public class SWDBJoinDataFolder : IDisposable
    {
        private const string SubKey = @"SOFTWARE\Wow6432Node\Ixbeza electric corp.\SigmaWinPlus7";
        private const string KeyName = @"HKEY_LOCAL_MACHINE\" + SubKey;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the DataPath from
        /// before the fixture overwrote it, or null when there was none, for Dispose to restore.
        /// </summary>
        private readonly object _oldDataPath = Registry.GetValue(KeyName, "DataPath", null);
        /// <summary>
        /// A GUID in "N" form (32 hex digits, no dashes) gives every run a root of its own.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "nb_swdb_" + Guid.NewGuid().ToString("N"));

        public SWDBJoinDataFolder()
        {
            foreach (string folder in new[] { "ProductDataBase", "Add", "Dat" })
            {
                Directory.CreateDirectory(Path.Combine(Root, "Database", folder));
            }
            Registry.SetValue(KeyName, "DataPath", Root);
        }

        public string Folder(string name)
        {
            return Path.Combine(Root, "Database", name);
        }

        public void Dispose()
        {
            // Opened writable; the key exists because the constructor's Registry.SetValue created
            // it if needed.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, true))
            {
                if (_oldDataPath == null)
                {
                    // The false stops DeleteValue from throwing if the value is already gone.
                    key.DeleteValue("DataPath", false);
                }
                else
                {
                    key.SetValue("DataPath", _oldDataPath);
                }
            }
            // A recursive delete removes everything the tests left under the root.
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// The support-model code of SWDBJoin64 (007), which NorroBex.Functions.Jaltavia builds from the
    /// same sources. The exe's own build needs WPF for its resource service, so it is not run here.
    /// </summary>
    public class SWDBJoin64Tests : IClassFixture<SWDBJoinDataFolder>
    {
        private readonly SWDBJoinDataFolder _data;

        public SWDBJoin64Tests(SWDBJoinDataFolder data)
        {
            _data = data;
        }

        [Fact]
        public void OutputDBFileInfoWritesTheRegisteredModelsToModelListXml()
        {
            var registered = new List<ItemIncDB> { new ItemIncDB { UpdateKey = "M_ABC", Disp_str = "ABC", Db_type = 4, Status_id = SupportModelStatus.RebootEequired } };
            registered[0].Combi_idList.Add(7);
            var serializer = new XmlSerializer(typeof(List<ItemIncDB>));
            using (var sw = new StreamWriter(Path.Combine(_data.Folder("Add"), "SupportModelList.xml")))
            {
                serializer.Serialize(sw, registered);
            }
            // The add-registration list names M_ABC_20200101.accdb, which is M_ABC (the entry's
            // UpdateKey) plus a date part.
            File.WriteAllText(Path.Combine(_data.Folder("Add"), JaltaviaSupportModelManager.FILE_SWP_ADD_REGIST_FILE_LIST), "M_ABC_20200101.accdb");

            // 0 means the list was made.
            Assert.Equal(0, JaltaviaSupportModelManager.MakeModelList());

            // Read as SupportModelModel (008) reads the helper's output.
            List<ItemIncDB> read;
            // CheckCharacters false lets the reader accept characters that XML 1.0 forbids.
            using (var xr = XmlReader.Create(Path.Combine(_data.Folder("Add"), "ModelList.xml"), new XmlReaderSettings { CheckCharacters = false }))
            {
                read = (List<ItemIncDB>)serializer.Deserialize(xr);
            }
            Assert.Single(read);
            Assert.Equal("ABC", read[0].Disp_str);
            Assert.Equal(SupportModelStatus.RebootEequired, read[0].Status_id);
            // The status and the combination ids come back the way they were written.
            Assert.Equal(new List<int> { 7 }, read[0].Combi_idList);
        }

        private string MakeSwd(string name, params string[] entries)
        {
            // The archive sits in the root, beside the Database folder, and holds empty entries;
            // only their names matter to these checks.
            string swd = Path.Combine(_data.Root, name + ".swd");
            using (var zip = ZipFile.Open(swd, ZipArchiveMode.Create))
            {
                foreach (string entry in entries)
                {
                    zip.CreateEntry(entry);
                }
            }
            return swd;
        }

        [Fact]
        public void DBFilesCopyUnpacksTheSwdIntoDatAndDeleteRemovesIt()
        {
            var dbAdd = new JaltaviaAddDatabase();

            // The archive is unpacked into Dat under its own name without ".swd", and tmp is what
            // YedbDBFilesDelete then takes to remove that folder.
            Assert.Equal(0, dbAdd.YedbDBFilesCopy(MakeSwd("M_ABC_20200102", "M_ABC_20200102.accdb"), out string tmp));
            Assert.True(File.Exists(Path.Combine(_data.Folder("Dat"), "M_ABC_20200102", "M_ABC_20200102.accdb")));

            Assert.Equal(0, dbAdd.YedbDBFilesDelete(tmp));
            Assert.False(Directory.Exists(Path.Combine(_data.Folder("Dat"), "M_ABC_20200102")));
        }

        /// <summary>
        /// The add as the shell runs it in-process (CheckADE32) and as SWDBJoin64 DBFilesAdd gives it
        /// as its exit code: the code of the first refusal. A good file, and the check's refusals of the tool and
        /// database versions, go through Access (OleDb, Windows only), so the copy step's refusals and the
        /// check's date refusal run here.
        /// </summary>
        [Theory]
        [InlineData("Y_A_20200103", "Y_A_2020.accdb", Jaltaviacomm.DB_FILESCOPY_ACCDBDATEERR)]
        [InlineData("Y_B_20200103", "Q_B_20200103.accdb", Jaltaviacomm.DB_FILESCOPY_ACCDBTYPEERR)]
        [InlineData("Y_C_20200103", "readme.txt", Jaltaviacomm.DB_FILESCOPY_NOACCDBFILE)]
        [InlineData("Y_D_20200103", "Y_PRODUCT_20200101.accdb", Jaltaviacomm.DB_FILESCOPY_SAMEACCDBERR)]
        public void DBFilesAddRefusesBadDatabaseNamesAndLogsTheFailure(string swdName, string entry, int expected)
        {
            // A shipped database named Y_PRODUCT_20200101, so the fourth case's entry collides
            // with it and gets DB_FILESCOPY_SAMEACCDBERR.
            File.WriteAllText(Path.Combine(_data.Folder("ProductDataBase"), "Y_PRODUCT_20200101.accdb"), "");
            var comm = new Jaltaviacomm(new Texts());

            // Each case changes one thing from a good name: the date part "2020", the type letter
            // Q against the archive's Y, a non-accdb entry, or a name already in ProductDataBase;
            // the return is the code of that refusal.
            Assert.Equal(expected, JaltaviaAddDatabase.DBFilesAdd(new List<string> { MakeSwd(swdName, entry) }, comm));
            // A refusal leaves nothing in Dat or in Add.
            Assert.False(Directory.Exists(Path.Combine(_data.Folder("Dat"), swdName)));
            Assert.False(Directory.Exists(Path.Combine(_data.Folder("Add"), swdName)));
            // The log the support-model view shows after the add.
            var log = new List<string>();
            comm.GetLastLog(log);
            // The log has three lines: the second is the file's entry, with name, result and
            // reason split by tabs, and the third ends with the success and failure totals and two
            // tabs.
            Assert.Equal(3, log.Count);
            Assert.Equal(swdName + ".swd\tSupportFailure\tSupportDatabaseFileError", log[1]);
            Assert.EndsWith(":SupportSuccess 0,SupportFailure 1\t\t", log[2]);
        }

        [Fact]
        public void DBFilesAddRefusesAFileNotNewerThanTheAddedModelWithTheDateCode()
        {
            // An Add folder for Y_E dated 20200105 makes that model already added with a later
            // date, so the 20200103 archive is refused as old.
            string added = Path.Combine(_data.Folder("Add"), "Y_E_20200105");
            Directory.CreateDirectory(added);
            var comm = new Jaltaviacomm(new Texts());

            Assert.Equal((int)Jaltaviacomm.swdFileCheck.FILECHECK_DATEOLD,
                JaltaviaAddDatabase.DBFilesAdd(new List<string> { MakeSwd("Y_E_20200103", "Y_E_20200103.accdb") }, comm));
            Assert.False(Directory.Exists(Path.Combine(_data.Folder("Dat"), "Y_E_20200103")));
            var log = new List<string>();
            comm.GetLastLog(log);
            Assert.Equal("Y_E_20200103.swd\tSupportFailure\tSupportDatabaseOldError", log[1]);
            // The fixture is shared by every test in the class, so the folder is removed so later
            // tests do not find Y_E already added.
            Directory.Delete(added);
        }

        [Fact]
        public void FormatVersionNeedsThreeNumbers()
        {
            var comm = new Jaltaviacomm();
            var ver = new Jaltaviacomm.ToolVersion();

            // Three dot-separated numbers fill Major, Sub and Build; "7.2" has only two, and
            // "7.x.1" has a part that is not a number.
            Assert.True(comm.FormatVersion("7.2.15", ref ver));
            Assert.Equal(new long[] { 7, 2, 15 }, new[] { ver.Major, ver.Sub, ver.Build });
            Assert.False(comm.FormatVersion("7.2", ref ver));
            Assert.False(comm.FormatVersion("7.x.1", ref ver));
        }

        [Theory]
        [InlineData("M_ABC_20200101", 0, "M", "")]
        [InlineData("L_x_OY_ABC_20200101", 0, "L", "OY")]
        [InlineData("L_x", Jaltaviacomm.DB_INSERT_ACCDBTYPEERR, "L", "")]
        [InlineData("L_x_Q_ABC", Jaltaviacomm.DB_INSERT_ACCDBTYPEERR, "L", "")]
        [InlineData("Z_ABC_20200101", Jaltaviacomm.DB_INSERT_ACCDBTYPEERR, "", "")]
        public void GetDBFileTypeReadsTypeAndLanguageSubType(string name, int expected, string type, string subType)
        {
            // Both start as null, so each case also shows what the call writes on failure: "L_x"
            // still yields type "L", and "Z_..." yields empty strings.
            string t = null, s = null;

            // "L_x_OY_ABC_20200101" yields type "L" and language subtype "OY", while an "M" name
            // has no subtype.
            Assert.Equal(expected, new Jaltaviacomm().GetDBFileType(name, ref t, ref s));
            Assert.Equal(type, t);
            Assert.Equal(subType, s);
        }

        [Theory]
        [InlineData("A_2018_0101", "A_2018", "0101")]
        [InlineData("Model", "Model", "")]
        [InlineData("_0101", "_0101", "")]
        public void GetDBFileNameToModelSplitsAtTheLastUnderscore(string fileName, string model, string date)
        {
            // "A_2018_0101" splits at its last underscore into "A_2018" and "0101"; with no
            // underscore, or only a leading one, the whole name is the model and the date is
            // empty.
            string m = null, d = null;

            JaltaviaSupportModelManager.GetDBFileNameToModel(fileName, ref m, ref d);

            Assert.Equal(model, m);
            Assert.Equal(date, d);
        }

        [Theory]
        [InlineData("M_ABC_20200101.accdb", "M_ABC")]
        [InlineData("data", "data")]
        public void GetDBFileNameDropsTheDatePart(string fileName, string key)
        {
            // "M_ABC_20200101.accdb" loses its extension and its date part to give "M_ABC"; a name
            // with no underscore comes back unchanged.
            Assert.Equal(key, JaltaviaInsert.GetDBFileName(fileName));
        }
    }
}
