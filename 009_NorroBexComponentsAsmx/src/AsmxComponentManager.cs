/*
 * Works out, for one servo axis, whether its safety option is active, which database and parameter
 * versions apply, which parameter categories it has and which nonconformance table files fit it.
 * The axis's option entry whose nType is 2 drives every lookup. GetAsmxDBFileNames queries a
 * per-process Jet database for DB file names, and GetAsmxDBPath and GetAsmxXMLPath search the Add
 * folder and then the ProductDatabase folder for a subfolder named after each of them.
 * GetAsmxSetting reads the hash-checked asmx.xml into an AsmxSetting, and the four per-axis
 * getters each rebuild one. The BeforeConnect variants repeat the search for each fixed model ID
 * with 0xFFFF as the ymod values, and the listed I/O, XML and database exceptions become empty or
 * default results.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Components.Asmx
{
    /// <summary>
    /// Holds no per-instance state: every public call reads the registry, the database files and
    /// the XML files again, so results follow whatever is on disk at the time of the call.
    /// </summary>
    public class AsmxComponentManager : IAsmxComponentService
    {
        /// <summary>
        /// Result of GetAsmxSetting. A fresh instance means the option is not active and neither
        /// version is known, and every failure path returns one.
        /// </summary>
        private class AsmxSetting
        {
            public bool IsAsmx { get; set; }
            /// <summary>
            /// Stays -1 unless asmx.xml holds a dbVersion value in the range 0 to 0xFFFF.
            /// </summary>
            public int DBVersion { get; set; } = -1;
            /// <summary>
            /// Stays -1 only when GetAsmxSetting gives up before reaching the option's
            /// op_ymod_version, for example on a failed hash check.
            /// </summary>
            public int AsmxVersion { get; set; } = -1;
        }
        /// <summary>
        /// Lists the only values accepted for the isAsmx attribute. Any other integer leaves IsAsmx
        /// false.
        /// </summary>
        private enum AsmxType
        {
            NotAsmx = 0,
            Asmx = 1,
        }
        /// <summary>
        /// Value of nType that marks the safety option entry in an axis's clsOption list.
        /// </summary>
        private enum OptionType
        {
            Safety = 2,
        }

        /// <summary>
        /// Setting file searched for in each DB file's folder. Its hash is checked at /setting/Hash
        /// before any value is read.
        /// </summary>
        private const string XML_FILE_NAME = "asmx.xml";
        private const string XML_ASMX_HASH_TAG_PATH = "/setting/Hash";
        /// <summary>
        /// Registry key whose DataPath value is the root of every database and XML path built here.
        /// </summary>
        private const string SIGMA_WIN_PLUS7_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Ixbeza electric corp.\SigmaWinPlus7";
        private const string PASSWORD = "<MDB_PASSWORD>";                      // MDB password
        /// <summary>
        /// Applied to every OleDbCommand in this class, in seconds.
        /// </summary>
        private const int COMMAND_TIMEOUT = 30;                 // SQLTimeOUT (sec)
        #region バージョン系
        /// <summary>
        /// Marks a version that was not found or was out of range. It is the default for both
        /// AsmxSetting versions.
        /// </summary>
        private const int VERSION_NONE = -1;                    // (Invalid value)
        private const int VERSION_MIN_VALUE = 0x0000;           // ## Min value ##
        private const int VERSION_MAX_VALUE = 0xFFFF;           // ## Max value ##
        /// <summary>
        /// Serves as the 16-bit mask for op_ymod_version and as the ymod_id and ymod_type
        /// placeholder in queries when no servo model is known. For example, 0x12345 &amp; 0xFFFF
        /// gives 0x2345.
        /// </summary>
        private const int VERSION_RECENT = 0xFFFF;              // ## Latest value ##
        #endregion
        #region [IO] DB 資料 Category name ID各檔區間
        /// <summary>
        /// Inclusive bounds used by FilterContainerSafetyPrmCategoryID, so 1500 and 1699 are both
        /// kept.
        /// </summary>
        private const int CONTAINERSAFETYPRM_CATEGORYID_MIN = 1500;      // DBの'category_name_id'のうち開始値
        private const int CONTAINERSAFETYPRM_CATEGORYID_MAX = 1699;      // DBの'category_name_id'のうち終了値
        #endregion
        #region 不適合表系
        private const string NONCONFORMANCE_DIR = "NonconformanceTableData";   // 不適合表格納ディレクトリ
        /// <summary>
        /// Matches the {4} in XML_NTD_REGULAR_EXPRESSION_PART. DecideReadXMLFile cuts this many
        /// characters after the name header and parses them as hex.
        /// </summary>
        private const int XML_FILE_NAME_VERSION_CHAR_LENGTH = 4;               // ファイル名に含まれるバージョン文字列の長さ
        /// <summary>
        /// Coarse filter passed to DirectoryInfo.GetFiles. The regex then narrows the matching
        /// files.
        /// </summary>
        private const string XML_EXTENTION_FILENAME_WILD = "*.xml";            // 不適合表拡張子
        private const string XML_NTD_HASH_TAG_PATH = "Parameter/Hash";         // パスのタグ
        private const string XML_NTD_REGULAR_EXPRESSION_PART = "[a-fA-F0-9]{4}";
        /// <summary>
        /// Prefixes are 23 characters long, and that length is the offset where DecideReadXMLFile
        /// reads the version. For example, asmx_ntd_paramgroup_ver0102.xml yields 0102.
        /// </summary>
        private const string XML_FILE_NAME_HEADER_NTD_PARAMETER_GROUP = "asmx_ntd_paramgroup_ver";        // パラメータグループ不適合表名頭文字列
        private const string XML_FILE_NAME_HEADER_NTD_SAFETY_RELATED_FUNCTION = "asmx_ntd_safetyfunc_ver"; // 安全関連機能不適合表名頭文字列
        #endregion
        #region ASMXバージョン管理
        private const uint DEF_SUPPORTED_PRMVER_OPTIONID_ASMX01 = 23041;    // 支援対象パラメータバージョン 1.xx バージョン用 OPTIONID - ASMX01
        private const uint DEF_SUPPORTED_PRMVER_OPTIONID_ASMXA0 = 23200;    // 支援対象パラメータバージョン 1.xx バージョン用 OPTIONID - ASMXA0
        private const uint DEF_SUPPORTED_PRMVER_OPTIONID_ASMXA1 = 23201;    // 支援対象パラメータバージョン 1.xx バージョン用 OPTIONID - ASMXA1

        /// <summary>
        /// Builds a new array on each access. Its order is the order in which
        /// GetAsmxXMLPathBeforeConnect visits the models.
        /// </summary>
        private static uint[] AsmxModel =>
        [
            DEF_SUPPORTED_PRMVER_OPTIONID_ASMX01,
            DEF_SUPPORTED_PRMVER_OPTIONID_ASMXA0,
            DEF_SUPPORTED_PRMVER_OPTIONID_ASMXA1,
        ];
        #endregion

        /// <summary>
        /// ASMX_OPTION(set)が付加されているか
        /// </summary>
        public bool GetServoAxisOptionIsAsmx(EvlavanServoAXIS_INFO axisInfo)
        {
            // Returns false when there is no safety option or when asmx.xml cannot be found, read
            // or hash-checked.
            return GetAsmxSetting(axisInfo).IsAsmx;
        }

        /// <summary>
        /// ASMXのDBバージョンと対応パラメータバージョンを比較し、対応パラメータバージョンと等しいかより大きければ、DBバージョンに問題はないと判定した結果を返却する。
        /// </summary>
        public bool CheckServoAxisOptionAsmxDBVersion(EvlavanServoAXIS_INFO axisInfo)
        {
            AsmxSetting setting = GetAsmxSetting(axisInfo);
            // Returns true without an active option. Otherwise the DB version must be known and at
            // least the option's version. For example, DBVersion 0x0103 against AsmxVersion 0x0102
            // gives true, while a DBVersion of -1 gives false.
            return !setting.IsAsmx ||
                (setting.DBVersion != VERSION_NONE && !(setting.DBVersion < setting.AsmxVersion));
        }

        /// <summary>
        /// ASMXDBバージョンを返却する。
        /// </summary>
        public int GetServoAxisOptionDBVersion(EvlavanServoAXIS_INFO axisInfo)
        {
            return GetAsmxSetting(axisInfo).DBVersion;
        }

        /// <summary>
        /// ASMXのバージョンを返却する。
        /// </summary>
        public int GetServoAxisOptionAsmxVersion(EvlavanServoAXIS_INFO axisInfo)
        {
            return GetAsmxSetting(axisInfo).AsmxVersion;
        }

        /// <summary>
        /// AS向け機能安全安全パラメータのカテゴリIDを返却する。
        /// </summary>
        public uint[] GetServoAxisOptionAsmxCategoryIdArray(EvlavanServoAXIS_INFO axisInfo)
        {   // 安全パラメータのパスの取得
            List<uint> categoryIdList = [];

            try
            {
                // Without a safety option entry, no database is looked up.
                var asmxOption = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)OptionType.Safety);
                if (asmxOption == null)
                {
                    return [];
                }

                // Uses the first existing DB file found by the Add-then-ProductDatabase search.
                string dbPath = GetAsmxDBPath(axisInfo);
                if (string.IsNullOrEmpty(dbPath))
                {
                    return [];
                }

                // DBからパラメータ指定条件を取得
                using var dbConnection = new OleDbConnection(
                    $"Provider=Microsoft.Jet.OLEDB.4.0;" + $"Data Source={dbPath};" + $"Jet OLEDB:Database Password={PASSWORD};");

                dbConnection.Open();

                var selectQueryBuilder = new StringBuilder();
                // DISTINCT and ORDER BY give each category ID once, in ascending order.
                selectQueryBuilder.Append("SELECT DISTINCT [category_name_id] ");
                selectQueryBuilder.Append("FROM [OptionUpara] ");
                selectQueryBuilder.Append("ORDER BY [category_name_id]");
                using (var dbCommand = new OleDbCommand(selectQueryBuilder.ToString(), dbConnection))
                {
                    dbCommand.CommandTimeout = COMMAND_TIMEOUT;
                    using var reader = dbCommand.ExecuteReader();
                    while (reader.Read())
                    {
                        var tempCategoryId = reader["category_name_id"];
                        // Skips rows whose value does not parse as an unsigned integer. A DBNull
                        // value turns into empty text, which does not parse, so that row is
                        // dropped.
                        if (tempCategoryId != null && uint.TryParse(tempCategoryId.ToString(), out uint categoryId))
                        {
                            categoryIdList.Add(categoryId);
                        }
                    }
                }
                dbConnection.Close();

                return [.. categoryIdList];
            }
            catch (OleDbException)
            {
                // Only database errors are turned into an empty array here. Other exceptions reach
                // the caller.
                return [];
            }
        }
        /// <summary>
        /// AS向け機能安全安全パラメータ(category_name_idが 1500～1699のもの)以外は削除する
        /// </summary>
        public uint[] FilterContainerSafetyPrmCategoryID(List<uint> categoryIdList)
        {
            // Keeps the input order and any duplicates, and keeps only IDs from 1500 to 1699.
            return categoryIdList
                .Where(id => CONTAINERSAFETYPRM_CATEGORYID_MIN <= id && id <= CONTAINERSAFETYPRM_CATEGORYID_MAX)
                .ToArray();
        }

        /// <summary>
        /// ASMX用設定を取得
        /// </summary>
        private AsmxSetting GetAsmxSetting(EvlavanServoAXIS_INFO axisInfo)
        {
            try
            {
                // The same option entry provides the version mask value later, so it must be found
                // first.
                var asmxOption = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)OptionType.Safety);
                if (asmxOption == null)
                {
                    return new AsmxSetting();
                }

                // ASMX 設定ファイルのパスの取得
                string asmxXmlFilePath = GetAsmxXMLPath(axisInfo, XML_FILE_NAME);
                // An empty path means no folder named after any DB file holds asmx.xml.
                if (string.IsNullOrEmpty(asmxXmlFilePath))
                {
                    return new AsmxSetting();
                }

                var reslut = new AsmxSetting();

                // ReadXMLModel loads the file and checks its hash. Only after both succeed is the
                // file loaded again into an XmlDocument to read values.
                ReadXMLModel readXmlFile = new();

                if (!readXmlFile.ReadXmlFile(asmxXmlFilePath))
                {
                    return new AsmxSetting();
                }

                if (!readXmlFile.CheckXmlFileHash(XML_ASMX_HASH_TAG_PATH))
                {
                    return new AsmxSetting();
                }

                var xmlDocument = new XmlDocument();
                xmlDocument.Load(asmxXmlFilePath);

                // ASMXオプション判定
                var asmxNode = xmlDocument.SelectSingleNode("/setting/isAsmx/@value");
                // The value must parse and be one of the AsmxType members. For example, 1 sets
                // IsAsmx, 0 clears it, and 2 leaves the default false.
                if (asmxNode != null &&
                    int.TryParse(asmxNode.Value, out int value) &&
                    Enum.GetValues(typeof(AsmxType)).Cast<AsmxType>().Any(type => type == (AsmxType)value))
                {
                    reslut.IsAsmx = (value == (int)AsmxType.Asmx);
                }

                // DBバージョンの取得
                var dbVersionNode = xmlDocument.SelectSingleNode("/setting/dbVersion/@value");
                // Values outside 0 to 0xFFFF, or values that do not parse, leave DBVersion at -1.
                if (dbVersionNode != null &&
                    int.TryParse(dbVersionNode.Value, out int dbVersion) &&
                    VERSION_MIN_VALUE <= dbVersion && dbVersion <= VERSION_MAX_VALUE)
                {
                    reslut.DBVersion = dbVersion;
                }

                // 対応パラメータバージョンの取得
                // ASMXオプションでの値を取る
                reslut.AsmxVersion = ((int)asmxOption.op_ymod_version & VERSION_RECENT);

                // The result's AsmxVersion comes from op_ymod_version masked to its low 16 bits,
                // and is set whether or not isAsmx was 1.
                return reslut;
            }
            catch (Exception ex) when (ex is XmlException ||
                ex is ArgumentException ||
                ex is ArgumentNullException ||
                ex is PathTooLongException ||
                ex is DirectoryNotFoundException ||
                ex is IOException ||
                ex is UnauthorizedAccessException ||
                ex is FileNotFoundException ||
                ex is NotSupportedException ||
                ex is System.Security.SecurityException ||
                ex is XPathException)
            {
                // Any of these file, path, security or XML errors yields the default setting,
                // which means not active and both versions -1.
                return new AsmxSetting();
            }
        }

        /// <summary>
        /// 旧 GetAsmxData から分割したASMX 設定ファイルのパスの取得
        /// </summary>
        public string GetAsmxXMLPath(EvlavanServoAXIS_INFO axisInfo, string searchXmlFilename, string betweenFolder = "")
        {
            try
            {
                // Asks for an empty-string default when the value is missing, so ToString gets
                // text.
                var sigmaWinPlus7DataPath = Registry.GetValue(SIGMA_WIN_PLUS7_REGISTRY_KEY, "DataPath", string.Empty).ToString();
                var databaseAddPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "Add");
                var databaseProductPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "ProductDatabase");
                // DB file names come in the query's order, with db_type 6 rows before db_type 5
                // rows. The first file name whose folder holds the XML wins.
                foreach (var dbFileName in GetAsmxDBFileNames(axisInfo))
                    {
                    // Each DB file has its own folder, named after the file without its extension.
                    // For example, abc.mdb maps to Add\abc.
                    var folderPath = Path.GetFileNameWithoutExtension(dbFileName);
                    string filePath;

                    // ローカル接続時
                    if (string.IsNullOrEmpty(betweenFolder))
                    {
                        // With betweenFolder empty, the file is expected directly in the DB file's
                        // folder. Otherwise it is expected one level deeper.
                        filePath = Path.Combine(databaseAddPath, folderPath, searchXmlFilename);
                    }
                    else
                    {
                        filePath = Path.Combine(databaseAddPath, folderPath, betweenFolder, searchXmlFilename);
                    }

                    if (File.Exists(filePath))
                    {
                        return filePath;
                    }

                    // 追加パラメータがなくDB内にxmlファイルがある時
                    filePath = Path.Combine(databaseProductPath, folderPath, searchXmlFilename);
                    // The ProductDatabase fallback ignores betweenFolder and always looks directly
                    // in the DB file's folder.
                    if (File.Exists(filePath))
                    {
                        return filePath;
                    }
                }

                // Also returned when the query yields no file names, for example when there is no
                // safety option.
                return string.Empty;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is ArgumentException ||
                ex is ArgumentNullException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// ASMX DB ファイルパスの取得
        /// </summary>
        private string GetAsmxDBPath(EvlavanServoAXIS_INFO axisInfo)
        {
            try
            {
                var sigmaWinPlus7DataPath = Registry.GetValue(SIGMA_WIN_PLUS7_REGISTRY_KEY, "DataPath", string.Empty).ToString();
                var databaseAddPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "Add");
                var databaseProductPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "ProductDatabase");
                // Looks under Add first and then under ProductDatabase for each name, so a copy
                // under Add takes precedence over the product copy of the same name.
                foreach (var dbFileName in GetAsmxDBFileNames(axisInfo))
                    {
                    var folderPath = Path.GetFileNameWithoutExtension(dbFileName);

                    // ローカル接続時(追加パラメータファイルがあるとき)
                    var dbPath = Path.Combine(databaseAddPath, folderPath, dbFileName);
                    if (File.Exists(dbPath))
                    {
                        return dbPath;
                    }

                    // 追加パラメータがないとき
                    dbPath = Path.Combine(databaseProductPath, folderPath, dbFileName);
                    if (File.Exists(dbPath))
                    {
                        return dbPath;
                    }
                }

                return string.Empty;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is ArgumentException ||
                ex is ArgumentNullException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 旧 GetAsmxData から分割した ASMX DB ファイル名の取得
        /// </summary>
        private string[] GetAsmxDBFileNames(EvlavanServoAXIS_INFO axisInfo)
        {
            try
            {
                List<string> dbFileNameList = new();

                // Without a safety option entry there is nothing to query, and this returns an
                // empty array.
                var asmxOption = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)OptionType.Safety);
                if (asmxOption == null)
                {
                    return [];
                }

                var currentProcess = Process.GetCurrentProcess();
                // Formats the process ID as eight uppercase hex digits. For example, 4660 gives
                // TempIdeInfo_00001234.mdb, so each process reads its own database file.
                string idxStringTempFileID = string.Format("{0,0:X8}", currentProcess.Id);
                string idxStringTempFileName = $"TempIdeInfo_{idxStringTempFileID}.mdb";
                var sigmaWinPlus7DataPath = Registry.GetValue(SIGMA_WIN_PLUS7_REGISTRY_KEY, "DataPath", string.Empty).ToString();
                var databasePath = Path.Combine(sigmaWinPlus7DataPath, "Database", idxStringTempFileName);

                // DBからパラメータ指定条件を取得
                using var dbConnection = new OleDbConnection(
                    $"Provider=Microsoft.Jet.OLEDB.4.0;" + $"Data Source={databasePath};" + $"Jet OLEDB:Database Password={PASSWORD};");

                // If that per-process file cannot be opened, the OleDbException is caught below
                // and the result is empty.
                dbConnection.Open();

                // 型式と
                _ = axisInfo.servo;
                // The option's own ID is matched against option_id in both branches of the query.
                uint motorId = asmxOption.option;
                uint motorYmodId = axisInfo.y_mod;
                uint motorYmodType = axisInfo.y_mod_type;

                // ファイル指定条件取得時のサーボ型式未接続時パラメータ情報
                if (motorYmodId == 0)
                {
                    // Without a connected servo model (y_mod 0), both ymod values fall back to
                    // 0xFFFF, the same values the BeforeConnect query uses.
                    motorYmodId = VERSION_RECENT;
                    motorYmodType = VERSION_RECENT;
                }

                var selectQueryBuilder = new StringBuilder();
                selectQueryBuilder.Append("SELECT [dbfilename] ");
                selectQueryBuilder.Append("FROM [DBFileInfo] ");
                selectQueryBuilder.Append("WHERE ");
                selectQueryBuilder.Append($"(([DBFileInfo].[db_type] = 5 AND [DBFileInfo].[option_id] = {motorId}) OR ");
                selectQueryBuilder.Append($"([DBFileInfo].[db_type] = 6 AND " +
                    $"([DBFileInfo].[ymod_id] = {motorYmodId} AND [DBFileInfo].[ymod_type] = {motorYmodType}) AND [DBFileInfo].[option_id] = {motorId})) ");
                // Sorting by db_type DESC puts db_type 6 matches, which also require the ymod
                // values, ahead of db_type 5 matches, which need only option_id. The path searches
                // try names in this order.
                selectQueryBuilder.Append("ORDER BY [db_type] DESC");
                using var dbCommand = new OleDbCommand(selectQueryBuilder.ToString(), dbConnection);
                dbCommand.CommandTimeout = COMMAND_TIMEOUT;

                using var reader = dbCommand.ExecuteReader();
                while (reader.Read())
                {
                    var tempDbFileName = reader["dbfilename"];
                    // A null value is skipped. A DBNull value turns into an empty name.
                    if (tempDbFileName != null)
                    {
                        dbFileNameList.Add(tempDbFileName.ToString());
                    }
                }

                dbConnection.Close();
                return [.. dbFileNameList];
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is ArgumentException ||
                ex is ArgumentNullException ||
                ex is FormatException ||
                ex is OleDbException ||
                ex is InvalidOperationException)
            {
                // Covers a missing file, a malformed query and a failed read, so callers see only
                // an empty list.
                return [];
            }
        }

        /// <summary>
        /// ASMXの対応パラメータバージョンリストを返却する。
        /// </summary>
        public Dictionary<uint, List<int>> GetAsmxPrmVerList()
        {
            try
            {
                // Maps each model option ID to its supported parameter versions, in descending
                // order.
                Dictionary<uint, List<int>> dicPrmVerList = new();

                // 事前にASMX 設定ファイルのパスの取得
                foreach (var fileInfo in GetAsmxXMLPathBeforeConnect(XML_FILE_NAME))
                {
                    // The paths come from GetAsmxXMLPathBeforeConnect, which holds only models
                    // whose XML exists, so an empty value is not expected here.
                    string asmxXmlFilePath = fileInfo.Value;
                    if (string.IsNullOrEmpty(asmxXmlFilePath))
                    {
                        return [];
                    }

                    ReadXMLModel readXmlFile = new();

                    if (!readXmlFile.ReadXmlFile(asmxXmlFilePath))
                    {
                        // A single unreadable file discards the whole result, including models
                        // already added.
                        return [];
                    }

                    // Checks the hash at the same /setting/Hash path as GetAsmxSetting, and a
                    // mismatch also empties the whole result.
                    if (!readXmlFile.CheckXmlFileHash(XML_ASMX_HASH_TAG_PATH))
                    {
                        return [];
                    }

                    var xmlDocument = new XmlDocument();
                    xmlDocument.Load(asmxXmlFilePath);

                    // 対応パラメータバージョンリストの取得
                    var dbVersionListNode = xmlDocument.SelectSingleNode("/setting/dbVersionList/@value");
                    // A model whose file has no dbVersionList attribute is left out of the
                    // dictionary.
                    if (dbVersionListNode != null)
                    {
                        // The values are decimal integers separated by commas. For example,
                        // 258,256,513 is parsed and then ordered as 513, 258, 256.
                        var dbVersionListArray = dbVersionListNode.Value.Split(',');
                        var dbVersionList = new int[dbVersionListArray.Length];
                        for (int i = 0; i < dbVersionList.Length; i++)
                        {
                            dbVersionList[i] = int.Parse(dbVersionListArray[i]);
                        }
                        Array.Sort(dbVersionList);
                        Array.Reverse(dbVersionList);

                        // Each model ID is visited once, so Add does not meet a duplicate key.
                        dicPrmVerList.Add(fileInfo.Key, dbVersionList.ToList());
                    }
                }

                return dicPrmVerList;
            }
            catch (Exception ex) when (ex is XmlException ||
                ex is ArgumentException ||
                ex is ArgumentNullException ||
                ex is PathTooLongException ||
                ex is DirectoryNotFoundException ||
                ex is IOException ||
                ex is UnauthorizedAccessException ||
                ex is FileNotFoundException ||
                ex is NotSupportedException ||
                ex is System.Security.SecurityException ||
                ex is XPathException)
            {
                // A search or XML error returns an empty dictionary rather than a partial one.
                return [];
            }
        }

        /// <summary>
        /// ASMX 設定ファイルのパスの取得
        /// </summary>
        public Dictionary<uint, string> GetAsmxXMLPathBeforeConnect(string searchXmlFilename, string betweenFolder = "")
        {
            try
            {
                // Maps each model option ID in AsmxModel to the first matching XML path. Models
                // with no match are absent.
                Dictionary<uint, string> filePathList = new();

                var sigmaWinPlus7DataPath = Registry.GetValue(SIGMA_WIN_PLUS7_REGISTRY_KEY, "DataPath", string.Empty).ToString();
                var databaseAddPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "Add");
                var databaseProductPath = Path.Combine(sigmaWinPlus7DataPath, "Database", "ProductDatabase");

                // ASMXモデルをループする
                foreach (var motorId in AsmxModel)
                {
                    // Uses the per-model DB file names found without servo model information, so
                    // ymod_id and ymod_type are 0xFFFF.
                    foreach (var dbFileName in GetAsmxDBFileNamesBeforeConnect(motorId))
                    {
                        string filePath;
                        var folderPath = Path.GetFileNameWithoutExtension(dbFileName);

                        // ローカル接続時(追加パラメータファイルがあるとき)
                        if (string.IsNullOrEmpty(betweenFolder))
                        {
                            filePath = Path.Combine(databaseAddPath, folderPath, searchXmlFilename);
                        }
                        else
                        {
                            filePath = Path.Combine(databaseAddPath, folderPath, betweenFolder, searchXmlFilename);
                        }

                        // Checks the Add folder before the ProductDatabase folder for each DB file
                        // name, as GetAsmxXMLPath does.
                        if (File.Exists(filePath))
                        {
                            // モデルごとにXMLファイル特定
                            filePathList.Add(motorId, filePath);
                            // Stops at the first hit so each model gets one path and Add never
                            // sees the same key twice.
                            break;
                        }

                        // 追加パラメータがなくDB内にxmlファイルがある時
                        filePath = Path.Combine(databaseProductPath, folderPath, searchXmlFilename);
                        if (File.Exists(filePath))
                        {
                            // モデルごとにXMLファイル特定
                            filePathList.Add(motorId, filePath);
                            break;
                        }
                    }
                }

                // Can be empty when no model has a matching file.
                return filePathList;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is ArgumentException ||
                ex is ArgumentNullException)
            {
                return [];
            }
            }

        /// <summary>
        /// AS向け機能安全パラメータXML種類ごとのファイルのDBファイルを検索
        /// 接続前で利用するための別メソッド
        /// </summary>
        private string[] GetAsmxDBFileNamesBeforeConnect(uint option_id)
        {
            try
            {
                List<string> dbFileNameList = new();

                var currentProcess = Process.GetCurrentProcess();
                string idxStringTempFileID = string.Format("{0,0:X8}", currentProcess.Id);
                string idxStringTempFileName = $"TempIdeInfo_{idxStringTempFileID}.mdb";
                var sigmaWinPlus7DataPath = Registry.GetValue(SIGMA_WIN_PLUS7_REGISTRY_KEY, "DataPath", string.Empty).ToString();
                var databasePath = Path.Combine(sigmaWinPlus7DataPath, "Database", idxStringTempFileName);

                // DBからパラメータ指定条件を取得
                using var dbConnection = new OleDbConnection(
                    $"Provider=Microsoft.Jet.OLEDB.4.0;" + $"Data Source={databasePath};" + $"Jet OLEDB:Database Password={PASSWORD};");

                dbConnection.Open();

                // 型式と
                uint motorId = option_id;
                // A fixed 0xFFFF for both values stands in for a servo model that is not yet
                // known, so db_type 6 rows match only when stored with these values.
                uint motorYmodId = VERSION_RECENT;
                uint motorYmodType = VERSION_RECENT;

                var selectQueryBuilder = new StringBuilder();
                selectQueryBuilder.Append("SELECT [dbfilename] ");
                selectQueryBuilder.Append("FROM [DBFileInfo] ");
                selectQueryBuilder.Append("WHERE ");
                // This is the same query as GetAsmxDBFileNames, but with option_id supplied by the
                // caller instead of taken from an axis.
                selectQueryBuilder.Append($"(([DBFileInfo].[db_type] = 5 AND [DBFileInfo].[option_id] = {motorId}) OR ");
                selectQueryBuilder.Append($"([DBFileInfo].[db_type] = 6 AND " +
                    $"([DBFileInfo].[ymod_id] = {motorYmodId} AND [DBFileInfo].[ymod_type] = {motorYmodType}) AND [DBFileInfo].[option_id] = {motorId})) ");
                selectQueryBuilder.Append("ORDER BY [db_type] DESC");
                using var dbCommand = new OleDbCommand(selectQueryBuilder.ToString(), dbConnection);
                dbCommand.CommandTimeout = COMMAND_TIMEOUT;

                using var reader = dbCommand.ExecuteReader();
                while (reader.Read())
                {
                    var tempDbFileName = reader["dbfilename"];
                    if (tempDbFileName != null)
                    {
                        dbFileNameList.Add(tempDbFileName.ToString());
                    }
                }

                dbConnection.Close();
                return [.. dbFileNameList];
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is ArgumentException ||
                ex is ArgumentNullException ||
                ex is FormatException ||
                ex is OleDbException ||
                ex is InvalidOperationException)
            {
                // Any of these errors gives an empty list, and the caller then finds no path for
                // that model.
                return [];
            }
        }

        /// <summary>
        /// AS向け不適合表格納用XMLのパラメータグループ不適合表ファイルのパスを返却する
        /// 現在サーボに設定されているサーボ型式のAS向け指令機能安全オプション(ASMX_OPTION(set))の
        /// AS向け機能安全オプションのバージョンを超えないバージョン中最大の安全パラメータ生成支援ツールダウンロード時zip圧縮ファイルに格納された不適合表ファイルが選択される
        /// </summary>
        public string GetAsmxXmlFileNonConformanceTableDataParameterGroup(EvlavanServoAXIS_INFO axisInfo)
        {
            // Selects the parameter-group table by the asmx_ntd_paramgroup_ver prefix.
            return GetAsmxXmlFileNonConformanceTableData(axisInfo, XML_FILE_NAME_HEADER_NTD_PARAMETER_GROUP);
        }

        /// <summary>
        /// AS向け不適合表格納用XMLの安全関連機能確認不適合表ファイルのパスを返却する
        /// 現在サーボに設定されているサーボ型式のAS向け指令機能安全オプション(ASMX_OPTION(set))の
        /// AS向け機能安全オプションのバージョンを超えないバージョン中最大の安全パラメータ生成支援ツールダウンロード時zip圧縮ファイルに格納された不適合表ファイルが選択される
        /// </summary>
        public string GetAsmxXmlFileNonConformanceTableDataSafetyRelatedFunction(EvlavanServoAXIS_INFO axisInfo)
        {
            // Selects the safety-function table by the asmx_ntd_safetyfunc_ver prefix.
            return GetAsmxXmlFileNonConformanceTableData(axisInfo, XML_FILE_NAME_HEADER_NTD_SAFETY_RELATED_FUNCTION);
        }
        /// <summary>
        /// AS向け不適合表格納用XMLの不適合表ファイルのパスを返却する
        /// 現在サーボに設定されているサーボ型式のAS向け指令機能安全オプション(ASMX_OPTION(set))の
        /// AS向け機能安全オプションのバージョンを超えないバージョン中最大の安全パラメータ生成支援ツールダウンロード時zip圧縮ファイルに格納された不適合表ファイルが選択される
        /// </summary>
        public string GetAsmxXmlFileNonConformanceTableData(EvlavanServoAXIS_INFO axisInfo, string xmlFileHeaderName)
        {
            // This instance reads and hash-checks only the chosen table file, at Parameter/Hash.
            ReadXMLModel readXmlFile = new();

            try
            {
                // 安全パラメータのパスの取得
                var asmxOption = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)OptionType.Safety);
                if (asmxOption == null)
                {
                    return string.Empty;
                }

                string xmlFile = string.Empty;
                string dbPath = string.Empty;
                int optionVersion = 0;
                string xmlFileFullPath = string.Empty;
                string searchPattern = string.Empty;

                // 生成支援ツール用パラメータファイル(cffファイル)が格納されたパスの取得
                dbPath = GetAsmxDBPath(axisInfo);

                // Without a DB file there is no folder in which to look for tables.
                if (string.IsNullOrEmpty(dbPath))
                {
                    return string.Empty;
                }

                // 不適合表ファイルが格納されたパスの取得
                string asmxDbDir = Path.GetDirectoryName(dbPath);
                // Reads asmx.xml again through GetAsmxSetting. If that fails, the version is -1,
                // no file version can be at or below it, and the result is empty.
                optionVersion = GetServoAxisOptionAsmxVersion(axisInfo);
                // Tables sit in a NonconformanceTableData subfolder next to the chosen DB file.
                xmlFileFullPath = Path.Combine(asmxDbDir, NONCONFORMANCE_DIR);

                // Builds a pattern such as asmx_ntd_paramgroup_ver[a-fA-F0-9]{4}.xml. It is
                // matched without regard to case against each file's full path.
                searchPattern = xmlFileHeaderName + XML_NTD_REGULAR_EXPRESSION_PART + ".xml";

                // 指定条件で検索
                var fileList = SearchFile(xmlFileFullPath, searchPattern, XML_EXTENTION_FILENAME_WILD, true);
                // If the folder is missing, GetFiles throws an IOException, which the catch below
                // turns into an empty path.
                if (fileList.Count() <= 0)
                {
                    return string.Empty;
                }

                // 指定条件に一致する不適合表ファイルから、使用する不適合表選択
                xmlFile = DecideReadXMLFile(fileList, xmlFileHeaderName.Length, optionVersion, XML_FILE_NAME_VERSION_CHAR_LENGTH);

                // Empty when every candidate's version is above the option version or does not
                // parse as hex.
                if (string.IsNullOrEmpty(xmlFile))
                {
                    return string.Empty;
                }

                if (!readXmlFile.ReadXmlFile(xmlFile))
                {
                    return string.Empty;
                }

                // A chosen file that fails its hash check is not replaced by an older one. The
                // result is then empty.
                if (!readXmlFile.CheckXmlFileHash(XML_NTD_HASH_TAG_PATH))
                {
                    return string.Empty;
                }

                return xmlFile;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException ||
                ex is IOException ||
                ex is PathTooLongException ||
                ex is ArgumentException ||
                ex is ArgumentNullException)
            {
                // PathTooLongException and ArgumentException cover malformed paths, including a
                // Substring out of range in DecideReadXMLFile.
                return string.Empty;
            }
        }

        /// <summary>
        /// 不適合表ファイル検索
        /// </summary>
        private string[] SearchFile(String dirPath, String pattern, string fileWildcards, bool ignoreCase)
        {

            // Collects full paths in directory enumeration order. DecideReadXMLFile does not
            // depend on that order.
            var fileDir = new System.Collections.ArrayList();
            var opt = RegexOptions.None;
            if (ignoreCase)
            {
                opt |= RegexOptions.IgnoreCase;
            }

            // The pattern is used as a regular expression, so the dot before xml matches any
            // character.
            var reg = new Regex(pattern, opt);

            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
            // The wildcard narrows the listing first, and then each full path is tested against
            // the regex.
            foreach (FileInfo fileInfo in dirInfo.GetFiles(fileWildcards))
            {
                if (reg.IsMatch(fileInfo.FullName))
                {
                    fileDir.Add(fileInfo.FullName);
                }
            }

            // Returns an empty array when no file matches.
            return (string[])fileDir.ToArray(typeof(string));
        }

        /// <summary>
        /// 不適合表格納ディレクトリ内不適合表ファイルから、選択条件に基づき不適合表ファイル決定する
        /// </summary>
        private string DecideReadXMLFile(string[] files, int fileHeaderLength, int optionVersion, int optionVersionLength)
        {
            string ReadXmlFile = string.Empty;
            // Starts at -1 so that a file at version 0 can still be chosen.
            int bestVersion = -1;

            foreach (var fileName in files)
            {
                // Reads the version right after the header. For a 23-character header,
                // asmx_ntd_paramgroup_ver0102.xml gives 0102, which parses as 0x0102 = 258. With
                // an option version of 0x0103, that file beats one at 0x0101, and a file at 0x0104
                // is skipped.
                var versionString = Path.GetFileName(fileName).Substring(fileHeaderLength, optionVersionLength);
                int tempVersion = 0;

                // The file with the highest version not above optionVersion wins, whatever the
                // enumeration order. A file equal to optionVersion is accepted.
                if (int.TryParse(versionString, NumberStyles.HexNumber, null, out tempVersion) && tempVersion <= optionVersion && tempVersion > bestVersion)
                {
                    ReadXmlFile = fileName;
                    bestVersion = tempVersion;
                }
             }

            // Returns an empty string when no file qualifies.
            return ReadXmlFile;
        }

        /// <summary>
        /// Returns the option_str text of the axis's safety option entry, or an empty string when
        /// there is no such entry.
        /// </summary>
        public string GetAsmxAxisInfo(EvlavanServoAXIS_INFO axisInfo)
        {
            try
            {
                var asmxOption = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)OptionType.Safety);
                if (asmxOption == null)
                {
                    return string.Empty;
                }

                return asmxOption.option_str;
            }
            catch (ArgumentNullException)
            {
                // FirstOrDefault throws ArgumentNullException when clsOption is null, and that
                // case also yields an empty string.
                return string.Empty;
            }
        }
    }
}
