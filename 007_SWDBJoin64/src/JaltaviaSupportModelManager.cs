using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
#if NORROBEX
using NorroBex.Infrastructure.Interfaces;
#else
using SWDBJoin64.Interfaces;
#endif

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    public class JaltaviaSupportModelManager
    {
        /// <summary>対応機種アップデートファイルに登録済みのファイル一覧を保存するファイル.</summary>
        public const string FILE_SWP_ADD_REGIST_FILE_LIST = "SWP_AddRegistFileLits.tmp";

        /// <summary>共通クラス.</summary>
        private Jaltaviacomm dbaseComm;

        /// <summary>IdeInfoAdd.mdb.</summary>
        private string databaseFilePath = "";

        /// <summary>対応機種登録ログファイル.</summary>
        private string logFilePath = "";

        /// <summary>対応機種一覧登録データ.</summary>
        private List<ItemIncDB> supportModelList = new List<ItemIncDB>();

        /// <summary>登録時ログ.</summary>
        private List<string> lastLogList = new List<string>();

        /// <summary>対応機種アップデートファイルに登録済みのファイル一覧.</summary>
        private Dictionary<string, int> addRegistFileList = new Dictionary<string, int>();

        /// <summary>対応機種一覧ファイル.</summary>
        private const string FILE_MODELLIST = "ModelList.xml";

        /// <summary>対応機種一覧登録ファイル.</summary>
        private const string FILE_SUPPORTMODELLIST = "SupportModelList.xml";

        /// <summary>リソース名.</summary>
        private const string RESOURCE_NAME = "SWDBJoin64.Properties.Resources";

        /// <summary>コンストラクタ.</summary>
        private JaltaviaSupportModelManager()
        {
            this.dbaseComm = new Jaltaviacomm();
            // Both paths are fixed at construction time from the Jaltaviacomm folder values.
            this.databaseFilePath = this.dbaseComm.strDatabaseFolder + @"\" + "IdeInfoAdd.mdb";
            this.logFilePath = this.dbaseComm.strAddFolder + @"\" + "SWP_DBAdd.log";
        }

        /// <summary>唯一のインスタンス.</summary>
        private static JaltaviaSupportModelManager Instance = new JaltaviaSupportModelManager();

        /// <summary>
        /// 対応機種一覧データを取得する
        /// </summary>
        /// <param name="modelList">対応機種一覧</param>
        /// <returns>実行結果</returns>
        public static int GetSupportModelInfo(List<ItemIncDB> modelList)
        {
            return Instance.GetModelList(modelList);
        }

        /// <summary>
        /// 対応機種アップデートファイルから対応機種一覧データに追加する
        /// </summary>
        /// <param name="swdFileList">対応機種アップデートファイル一覧</param>
        /// <returns>実行結果</returns>
        public static int AddDBFileInfo(List<string> swdFileList)
        {
            return Instance.AddSupportModelList(swdFileList);
        }

        /// <summary>
        /// 前回の対応機種の登録結果ログを取得する
        /// </summary>
        /// <param name="logList">対応機種ログ</param>
        /// <returns>実行結果</returns>
        public static int GetSupportModelAddLog(IResourceService resourceService, List<string> logList)
        {
            return Instance.GetAddLog(resourceService, logList);
        }

        /// <summary>
        /// 対応機種ログイベントの内容をログファイルに書き込む
        /// </summary>
        /// <param name="dispList">ログ内容</param>
        /// <returns>実行結果</returns>
        public static int SaveSupportModelLogFile(IResourceService resourceService, List<string> dispList)
        {
            return Instance.SaveLogFile(resourceService, dispList);
        } 

        /// <summary>
        /// 対応機種のログファイルに書き込む
        /// </summary>
        /// <param name="type">ログ出力タイミング</param>
        /// <param name="swdFileName">対応機種アップデートファイル</param>
        /// <param name="param1">付帯情報１</param>
        /// <param name="param2">付帯情報２</param>
        /// <returns>実行結果</returns>
        public static int WriteSupportModelLog(IResourceService resourceService, SupportModelLogType type, string swdFileName, object param1, object param2)
        {
            return Instance.WritelLog(resourceService, type, swdFileName, param1, param2);
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイル一覧を初期化する
        /// </summary>
        /// <param name="isDelete">ファイル情報を削除するか True:削除する False:削除しない</param>
        public static void LoadAddRegistFileList(bool isDelete)
        {
            Instance.ReadAddRegistFileList(isDelete);
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルであるかを取得する
        /// </summary>
        /// <param name="dbFileName">指定するファイル名(例：A_2019_0101.swd)</param>
        /// <returns>検索結果 True:登録済みのファイルである False:登録済みのファイルでない</returns>
        public static bool IsAddFile(string dbFileName)
        {
            // ファイルチェックで登録済みのファイルかチェックする
            return Instance.IsAddRegistFile(dbFileName);
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルであるかを取得する
        /// </summary>
        /// <param name="modelName">指定する対応機種名称</param>
        /// <returns>検索結果 True:登録済みのファイルである False:登録済みのファイルでない</returns>
        public static bool IsAlreadyAddFile(string modelName)
        {
            // ファイルチェックで登録済みのファイルかチェックする
            return Instance.IsAlreadyAddRegistFile(modelName);
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイル数を取得する
        /// </summary>
        /// <returns>登録済みのファイル数</returns>
        public static int GetAlreadyAddRegistFileCount()
        {
            // 登録済みのファイル数を返却する
            return Instance.addRegistFileList.Count;
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイル一覧を初期化する
        /// </summary>
        public static void ClearAddRegistFile()
        {
            // 登録済みリストを初期化する
            Instance.addRegistFileList.Clear();
        }

        /// <summary>
        /// 対応機種情報をXMLファイルに出力する
        /// </summary>
        /// <returns>実行結果</returns>
        public static int MakeModelList()
        {
            return Instance.OutputModelList();
        }

        /// <summary>
        /// 対応機種を取得する
        /// </summary>
        /// <param name="modelList">対応機種情報</param>
        /// <returns>実行結果</returns>
        private int GetModelList(List<ItemIncDB> modelList)
        {
            int ret = 0;

            modelList.Clear();

            string fileName = Path.Combine(this.dbaseComm.strAddFolder, FILE_SUPPORTMODELLIST);
            string fileName2 = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);
            var serializer = new XmlSerializer(typeof(List<ItemIncDB>));
            try
            {
                // The XML cache is trusted only when the registered-file list also exists. If
                // either file is missing, supportModelList keeps whatever is already in memory.
                if(File.Exists(fileName) == true
                && File.Exists(fileName2) == true)
                {
                    // XmlからModelListデータを読み込む
                    var xmlReaderSetting = new System.Xml.XmlReaderSettings() { CheckCharacters = false };
                    using (var sr = new StreamReader(fileName, System.Text.Encoding.UTF8))
                    using (var xmlReader = System.Xml.XmlReader.Create(sr, xmlReaderSetting))
                    {
                        // The deserialized list replaces the in-memory list. CheckCharacters is
                        // off, so characters that are invalid in XML do not stop the read.
                        this.supportModelList = (List<ItemIncDB>)serializer.Deserialize(xmlReader);
                    }
                }
            }
            catch
            {
                // ファイルがなければ、何もしない
            }
            // The list is rebuilt from the databases only when neither the cache nor memory
            // supplied any entry. An empty result from a rebuild therefore triggers another
            // rebuild on the next call.
            if (this.supportModelList.Count == 0)
            {
                // 不定期機種登録データが無い場合、不定期機種登録データの作成を行う

                // Install.regを取得する
                ret = this.dbaseComm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    // エラーの場合、処理を終了する
                    return ret;
                }

                // SWDBのファイルを取得する
                Dictionary<string, string> ProductModelList = new Dictionary<string, string>();
                // Only .accdb files count. When several files share a model name, only the first
                // one returned by Directory.GetFiles is kept.
                foreach (string dbFilePath in Directory.GetFiles(this.dbaseComm.strProductDatabaseFolder)) 
                {
                    if (Path.GetExtension(dbFilePath) == ".accdb")
                    {
                        string modelName = string.Empty;
                        string date = string.Empty;

                        // ファイル名から対応機種アップデートファイル.accdbの情報を分離し、
                        // ProductModelListに格納する
                        GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFilePath), ref modelName, ref date);
                        if (ProductModelList.ContainsKey(modelName) == false)
                        {
                            ProductModelList.Add(modelName, date);
                        }
                    }
                }

                // フォルダ名が対応機種データと一致しているデータを取得する
                Dictionary<string, string> AddModelList = new Dictionary<string, string>();
                // Subfolder names of the add folder are parsed like file names, so a folder
                // "A_2018_0101" registers model "A_2018" with date "0101".
                foreach (string updateFolder in Directory.GetDirectories(this.dbaseComm.strAddFolder))
                {
                    string modelName = string.Empty;
                    string date = string.Empty;

                    // フォルダ名から対応機種アップデートファイル.accdbの情報を分離し、
                    // AddModelListに格納する
                    GetDBFileNameToModel(Path.GetFileName(updateFolder), ref modelName, ref date);
                    if (AddModelList.ContainsKey(modelName) == false)
                    {
                        AddModelList.Add(modelName, date);
                    }
                }

                // 不定期機種登録データを作成する
                ret = MakeSupportModelList(false, this.databaseFilePath, ProductModelList, AddModelList, this.supportModelList);
            }
            // The caller's list is filled only on success. It was cleared at the start, so a
            // failure leaves it empty.
            if (ret == (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                modelList.AddRange(this.supportModelList.ToArray());
            }
            return ret;
        }

        /// <summary>
        /// 対応機種アップデートファイルの情報から不定期機種情報を分離して返却する
        /// </summary>
        /// <param name="fileName">対応機種アップデートファイルの情報(例：A_2018_0101)</param>
        /// <param name="modelName">対応機種(例：A)</param>
        /// <param name="date">バージョン(例：2018_0101)</param>
        public static void GetDBFileNameToModel(string fileName, ref string modelName, ref string date)
        {
            // The split uses the last underscore, so everything before it is the model name. For
            // example, "A_2018_0101" gives modelName "A_2018" and date "0101".
            int idx = fileName.LastIndexOf("_");
            // An underscore at index 0, or none at all, makes the whole name the model and the
            // date empty. A trailing underscore leaves date as the caller passed it in.
            if (idx >= 1)
            {
                modelName = fileName.Substring(0, idx);
                idx++;
                if (idx < fileName.Length)
                {
                    date = fileName.Substring(idx, fileName.Length - idx);
                }
            }
            else
            {
                modelName = fileName;
                date = "";
            }
        }

        /// <summary>
        /// データベースにDB接続する
        /// </summary>
        /// <param name="dbFilePath">dbファイルへのパス</param>
        /// <returns>実行結果</returns>
        private int ConnectDatabase(string dbFilePath, ref OleDbConnection dbConnect)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            if (File.Exists(dbFilePath) == false)
            {
                // 対応機種アップデートファイルがない
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_DATABASE_NOT_FOUND;
                return ret;
            }

            // コネクト文字列作成
            string connectString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;" +
                                                "Data Source={0};" +
                                                "Jet OLEDB:Database Password={1};",
                                                 dbFilePath,
                                                 "<database-password>");
            try
            {
                // コネクトを作成
                dbConnect = new OleDbConnection(connectString);
                dbConnect.Open();
            }
            catch (Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_DATABASE_OPEN;
            }
            return ret;
        }

        /// <summary>
        /// 対応機種一覧データを作成する
        /// </summary>
        /// <param name="productDBList">データベースフォルダの対応機種情報</param>
        /// <param name="addDBList">対応機種アップデートファイルフォルダの対応機種情報</param>
        /// <param name="modelList">対応機種一覧データ</param>
        /// <returns>実行結果</returns>
        private int MakeSupportModelList(bool isAdd, string dbFilePath, Dictionary<string, string> productDBList, Dictionary<string, string> addDBList, List<ItemIncDB> modelList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;
            OleDbConnection dbConnect = null;

            // 対応機種アップデートファイル.mdbにDB接続する
            ret = ConnectDatabase(dbFilePath, ref dbConnect);

            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            ret = GetDBFileInfo(isAdd, dbConnect, productDBList, addDBList, modelList);
            if (dbConnect != null)
            {
                dbConnect.Close();
            }

            return ret;
        }

        /// <summary>
        /// 対応機種情報を取得する
        /// </summary>
        /// <param name="dbConnect">対応機種アップデートファイルアクセス</param>
        /// <returns>実行結果</returns>
        private int GetDBFileInfo(bool isAdd, OleDbConnection dbConnect, Dictionary<string, string> productDBList, Dictionary<string, string> addDBList, List<ItemIncDB> modelList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            List<string> tableField = new List<string> {
                "[servo_id]"
                , "[option_id]"
                , "[option_type]"
                , "[ymod_id]"
                , "[ymod_type]"
                , "[dbfilename]"
                , "[dbversion]"
                , "[toolversion]"
                , "[country_def_id]"
                , "[db_type]"
                , "[db_langid]"
                , "[db_langtype]"
                , "[db_date]"
                , "[db_dispstr]"
            };

            if (isAdd == false)
            {
                // UpdateKeyColumn must stay the last field so that it lands at row index 14, where
                // GetDBFileInfo reads it. Update files opened in add mode are queried without this
                // column.
                tableField.Add("[UpdateKeyColumn]");
            }

            // DB検索SQL
            string strSelectSQL = "SELECT {0} " + "FROM [DBFileInfo] " + "WHERE [db_type] >= " + ((int)Jaltaviacomm.DB_Type.Option).ToString();

            // DBから読み込んだ値を保存しておく
            List<List<object>> rowList = new List<List<object>>();
            ret = ExecuteDBReader(dbConnect, tableField.ToArray(), strSelectSQL, rowList);
            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            // Table names are looked up without regard to case, so "ymodcombination" in the file
            // still enables the combination query.
            Dictionary<string, bool> tableList = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

            // テーブル一覧を取得する
            try
            {
                DataTable schemaTable = dbConnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                for (int idx = 0; idx < schemaTable.Rows.Count; ++idx)
                {
                    // Column 2 of the OLE DB Tables schema is TABLE_NAME. The restriction array
                    // limits rows to user tables.
                    string tableName = schemaTable.Rows[idx].ItemArray[2].ToString();
                    if (tableList.ContainsKey(tableName) == false)
                    {
                        tableList.Add(tableName, false);
                    }
                }
            }
            catch (Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                return ret;
            }

            // The output list is cleared before filling, and cleared again on the first failing
            // row, so callers never get a partial list.
            modelList.Clear();
            foreach (var row in rowList)
            {
                ItemIncDB modelInfo = new ItemIncDB();
                
                // In add mode the key is the first key of addDBList, which AddSupportModel always
                // fills with exactly one model name. In rebuild mode it is column 14, which exists
                // only because UpdateKeyColumn was appended to the field list as the fifteenth
                // entry.
                modelInfo.UpdateKey = isAdd ? addDBList.Keys.First() : Convert.ToString(row[14]);

                modelInfo.Servo_id = Convert.ToInt32(row[0]);
                modelInfo.Option_id = Convert.ToInt32(row[1]);
                modelInfo.Option_type = Convert.ToInt32(row[2]);
                modelInfo.Ymod_id = Convert.ToInt32(row[3]);
                modelInfo.Ymod_type = Convert.ToInt32(row[4]);
                modelInfo.Tool_ver = Convert.ToString(row[7]);
                modelInfo.Country_Def_id = Convert.ToInt32(row[8]);
                modelInfo.Db_type = Convert.ToInt32(row[9]);
                modelInfo.Db_date = Convert.ToString(row[12]);
                modelInfo.Disp_str = Convert.ToString(row[13]);

                ret = MakeDBFileInfo(isAdd, dbConnect, tableList, modelInfo);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    modelList.Clear();
                    break;
                }

                // ステータスの設定
                if (isAdd)
                {
                    modelInfo.Status_id = SupportModelStatus.RebootEequired;
                    // Added models always need a reboot and take their date from the dropped
                    // file's name.
                    modelInfo.Db_date = addDBList[modelInfo.UpdateKey];
                }
                else
                {
                    // A model present in the add folder counts as applied with the add-folder
                    // date. If it is only in the product folder, it uses the product date. If it
                    // is in neither, it is still marked applied but keeps the date read from the
                    // database.
                    if (addDBList.ContainsKey(modelInfo.UpdateKey))
                    {
                        modelInfo.Status_id = SupportModelStatus.BeenApplied;
                        modelInfo.Db_date = addDBList[modelInfo.UpdateKey];
                    }
                    else if (productDBList.ContainsKey(modelInfo.UpdateKey))
                    {
                        modelInfo.Status_id = SupportModelStatus.Rule;
                        modelInfo.Db_date = productDBList[modelInfo.UpdateKey];
                    }
                    else
                    {
                        modelInfo.Status_id = SupportModelStatus.BeenApplied;
                    }
                }

                modelList.Add(modelInfo);
            }

            return ret;
        }

        /// <summary>
        /// DBFileInfoから、対応機種の言語情報と組み合わせ情報を取得する
        /// </summary>
        /// <param name="dbConnect">対応機種アップデートファイルアクセス</param>
        /// <param name="tableList">読み込んだテーブル一覧</param>
        /// <param name="modelInfo">一致する対応機種のモデル情報</param>
        /// <returns>実行結果</returns>
        private int MakeDBFileInfo(bool isAdd, OleDbConnection dbConnect, Dictionary<string, bool> tableList, ItemIncDB modelInfo)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            List<List<object>> rowList = new List<List<object>>();

            string[] tableField = {
                "[db_langid]"
                , "[db_langtype]"
            };

            string strWhere = "";
            if (isAdd)
            {
                // In add mode every Model-type row's language is attached, because the update file
                // holds only one model.
                strWhere = "WHERE [db_type] = " + ((int)Jaltaviacomm.DB_Type.Model).ToString();
            }
            else
            {
                // Single quotes in the key are doubled so that the key stays inside the SQL string
                // literal.
                strWhere = "WHERE [db_type] = " + ((int)Jaltaviacomm.DB_Type.Model).ToString() + " AND [UpdateKeyColumn] = '" + modelInfo.UpdateKey.Replace("'", "''") + "'";
            }

            string strSelectSQL = "SELECT " + "{0} " + "FROM [DBFileInfo] " + strWhere;

            ret = ExecuteDBReader(dbConnect, tableField, strSelectSQL, rowList);
            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            // Language ids are appended and never de-duplicated, so repeated calls on the same
            // ItemIncDB add them again.
            foreach (var row in rowList)
            {
                modelInfo.Lang_idList.Add(Convert.ToInt32(row[0]));
            }

            // ymodCombinationの取得
            if (tableList.ContainsKey("ymodCombination"))
            {
                ret = SetymodCombination(dbConnect, modelInfo);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    return ret;
                }
            }

            // OptionConbinationの取得
            if (tableList.ContainsKey("OptionConbination"))
            {
                ret = SetOptionConbination(dbConnect, modelInfo);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// ymodCombinationを取得する
        /// </summary>
        /// <param name="dbConnect">対応機種アップデートファイルアクセス</param>
        /// <param name="modelInfo">一致する対応機種のモデル情報</param>
        /// <returns>実行結果</returns>
        private int SetymodCombination(OleDbConnection dbConnect, ItemIncDB modelInfo)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            string[] tableField = {
                "[ymod_id]"
                , "[ymod_type]"
                , "[ymod_ver]"
                , "[conbi_type]"
                , "[conbi_id]"
                , "[conbi_ver]"
            };

            // DB検索SQL
            string strWhere = "WHERE [ymod_id] = " + modelInfo.Ymod_id.ToString() + " AND [ymod_type] = " + modelInfo.Ymod_type.ToString();
            string strSelectSQL = "SELECT " + "{0} " + "FROM [ymodCombination] " + strWhere;

            List<List<object>> rowList = new List<List<object>>();
            ret = ExecuteDBReader(dbConnect, tableField, strSelectSQL, rowList);
            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            foreach (var row in rowList)
            {
                // Only the combination version and id are kept. The other selected columns are
                // read but not used.
                int conbi_ver = Convert.ToInt32(row[5]);
                int conbi_id = Convert.ToInt32(row[4]);

                AddCombinationList(modelInfo, conbi_ver, conbi_id);
            }

            return ret;
        }

        /// <summary>
        /// OptionConbinationを取得する
        /// </summary>
        /// <param name="dbConnect">対応機種アップデートファイルアクセス</param>
        /// <param name="modelInfo">一致する対応機種のモデル情報</param>
        /// <returns>実行結果</returns>
        private int SetOptionConbination(OleDbConnection dbConnect, ItemIncDB modelInfo)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            string[] tableField = {
                "[option_type]"
                , "[option_id]"
                , "[option_ver]"
                , "[servo_id]"
                , "[servo_ver]"
            };

            // DB検索SQL
            string strWhere = "WHERE [option_id] = " + modelInfo.Option_id.ToString() + " AND [option_type] = " + modelInfo.Option_type.ToString();
            string strSelectSQL = "SELECT " + "{0} " + "FROM [OptionConbination] " + strWhere;

            List<List<object>> rowList = new List<List<object>>();
            ret = ExecuteDBReader(dbConnect, tableField, strSelectSQL, rowList);
            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            foreach (var row in rowList)
            {
                // Here the servo version and servo id form the combination pair.
                int servo_ver = Convert.ToInt32(row[4]);
                int servo_id = Convert.ToInt32(row[3]);

                AddCombinationList(modelInfo, servo_ver, servo_id);
            }

            return ret;
        }

        /// <summary>
        /// 対応機種アップデートファイルの組み合わせ情報を重複せずに格納する
        /// </summary>
        /// <param name="modelInfo">一致する対応機種のモデル情報</param>
        /// <param name="ver">対応機種アップデートファイルの組み合わせバージョン情報</param>
        /// <param name="id">対応機種アップデートファイルの組み合わせID情報</param>
        private void AddCombinationList(ItemIncDB modelInfo, int ver, int id)
        {
            bool addFlag = true;
            // Combi_verList and Combi_idList are parallel lists, and an index pairs a version with
            // an id. A pair is added only if that exact pair is not yet present, and
            // Combination_num counts the pairs added here.
            for (int idx = 0; idx < modelInfo.Combi_verList.Count; ++idx)
            {
                if (modelInfo.Combi_verList[idx] == ver
                 && modelInfo.Combi_idList[idx] == id)
                {
                    addFlag = false;
                    break;
                }
            }

            if (addFlag)
            {
                modelInfo.Combi_verList.Add(ver);
                modelInfo.Combi_idList.Add(id);
                modelInfo.Combination_num++;
            }
        }
        
        /// <summary>
        /// DB情報を検索する
        /// </summary>
        /// <param name="dbConnect">対応機種アップデートファイルアクセス</param>
        /// <param name="tableField">読み込むカラム</param>
        /// <param name="strSelectSQL">検索SQL</param>
        /// <param name="rowList">読み込んだデータ</param>
        /// <returns>実行結果</returns>
        private int ExecuteDBReader(OleDbConnection dbConnect, string[] tableField, string strSelectSQL, List<List<object>> rowList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            string strFieldNames = "";
            for (int idx = 0; idx < tableField.Length; ++idx)
            {
                strFieldNames += tableField[idx];
                if (idx < tableField.Length - 1)
                {
                    strFieldNames += ", ";
                }
            }

            // The SELECT text carries a {0} placeholder that receives the comma-separated field
            // list. For example, fields {"[a]","[b]"} give "SELECT [a], [b] FROM ...".
            string strSQL = string.Format(strSelectSQL, strFieldNames);

            OleDbDataReader dbReader = null;

            try
            {
                OleDbCommand dbCommand = new OleDbCommand(strSQL, dbConnect);
                dbReader = dbCommand.ExecuteReader();
                while (dbReader.Read())
                {
                    List<object> row = new List<object>();
                    for (int idx = 0; idx < tableField.Length; ++idx)
                    {
                        // Values are read by position, so a row's indexes follow the order of
                        // tableField.
                        row.Add(dbReader.GetValue(idx));
                    }
                    rowList.Add(row);
                }
            }
            catch (Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_DATABASE_READ;
            }
            finally
            {
                // The reader is closed even when reading fails. The command itself is not disposed
                // here.
                if (dbReader != null)
                {
                    dbReader.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// 対応機種アップデートファイルを元に、対応機種一覧を更新する(ファイルドロップ時に行う)
        /// </summary>
        /// <param name="swdFileList">対応機種アップデートファイル一覧</param>
        /// <returns>実行結果</returns>
        private int AddSupportModelList(List<string> swdFileList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            // これまで読み込んでいた対応機種一覧の情報を読み出す
            List<ItemIncDB> modelList = new List<ItemIncDB>();
            // This loads supportModelList, from the cache or by rebuilding it, before new models
            // are appended to it. The return value is ignored.
            GetModelList(modelList);

            // 対応機種アップデートファイルのファイル一覧(ドロップされたファイル分)を取得する
            foreach (string swdFileName in swdFileList)
            {
                // 対応機種一覧データ取得
                ret |= AddSupportModel(swdFileName);
            }

            // 対応機種アップデートファイルに登録済みのファイル一覧に追加する
            WriteAddRegistFileList(swdFileList);

            return ret;
        }

        /// <summary>
        /// 対応機種アップデートファイルの情報を元に、対応機種一覧を更新する
        /// </summary>
        /// <param name="swdFileName">対応機種アップデートファイル</param>
        /// <returns>実行結果</returns>
        private int AddSupportModel(string swdFileName)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            // 対応機種アップデートファイル登録済みリストに追加する
            if (this.addRegistFileList.ContainsKey(swdFileName) == false)
            {
                // The file is marked as registered before it is read, so it stays in memory as
                // registered even if reading it fails.
                this.addRegistFileList.Add(swdFileName, 0);
            }

            // 対応機種アップデートファイルからモデル名とバージョンを抜き出し、辞書型に追加する
            string modelName = string.Empty;
            string date = string.Empty;
            GetDBFileNameToModel(Path.GetFileNameWithoutExtension(swdFileName), ref modelName, ref date);
            Dictionary<string, string> addModelList = new Dictionary<string, string>();
            addModelList.Add(modelName, date);

            // 対応機種アップデートファイルの情報から対応機種一覧の情報を作成する
            Dictionary<string, string> ProductModelList = new Dictionary<string, string>();
            List<ItemIncDB> modelList = new List<ItemIncDB>();
            // The dropped update file is opened as the database itself, with an empty product list
            // and a one-entry add list. These inputs put GetDBFileInfo in add mode.
            ret = MakeSupportModelList(true, swdFileName, ProductModelList, addModelList, modelList);
            if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                return ret;
            }

            // 対応機種アップデートファイルに追加する
            OleDbConnection dbConnect = null;

            try
            {
                // 対応機種アップデートファイルにDB接続する
                ret = ConnectDatabase(this.databaseFilePath, ref dbConnect);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    return ret;
                }

                Dictionary<string, bool> tableList = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
                DataTable schemaTable = dbConnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int idx = 0; idx < schemaTable.Rows.Count; ++idx)
                {
                    string tableName = schemaTable.Rows[idx].ItemArray[2].ToString();
                    if (tableList.ContainsKey(tableName) == false)
                    {
                        tableList.Add(tableName, false);
                    }
                }

                foreach (var modelInfo in modelList)
                {
                    // ymodCombinationの取得
                    if (tableList.ContainsKey("ymodCombination"))
                    {
                        ret = SetymodCombination(dbConnect, modelInfo);
                        if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                        {
                            return ret;
                        }
                    }

                    // OptionConbinationの取得
                    if (tableList.ContainsKey("OptionConbination"))
                    {
                        ret = SetOptionConbination(dbConnect, modelInfo);
                        if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                        {
                            return ret;
                        }
                    }

                    // The model is appended to the shared list, and the whole list is rewritten to
                    // the cache after each model. A failed write is ignored, and the in-memory
                    // list still holds the model.
                    this.supportModelList.Add(modelInfo);

                    string fileName = Path.Combine(this.dbaseComm.strAddFolder, FILE_SUPPORTMODELLIST);
                    try
                    {
                        var serializer = new XmlSerializer(typeof(List<ItemIncDB>));
                        using (var sw = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
                        {
                            serializer.Serialize(sw, this.supportModelList);
                            sw.Flush();
                        }
                    }
                    catch
                    {
                        // ファイルの書き込みの失敗は、何もしない
                    }
                }

            }
            catch (Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                return ret;
            }
            finally
            {
                if (dbConnect != null)
                {
                    dbConnect.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルを書き込む
        /// </summary>
        /// <param name="swdFileList">書き込むファイル一覧</param>
        /// <returns>実行結果</returns>
        private int WriteAddRegistFileList(List<string> swdFileList)
        {
            int RetCode = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            try
            {
                string RegistFilePath = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);

                // An empty list leaves the file untouched. Empty names are skipped so that the
                // reader never sees blank lines from here.
                if (swdFileList.Count > 0)
                {
                    // The registered-file list is appended in UTF-16 (Encoding.Unicode).
                    // ReadAddRegistFileList must read it with the same encoding.
                    StreamWriter sw = new StreamWriter(RegistFilePath, true, System.Text.Encoding.Unicode);
                    foreach (string FilePath in swdFileList)
                    {
                        // 空データの場合は、書き込まない
                        if (!string.IsNullOrEmpty(FilePath))
                        {
                            sw.WriteLine(FilePath);
                        }
                    }
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // 意味のある処理は出来ないので例外は発生しても後に何もしない
                RetCode = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                this.dbaseComm.LogWrite("WriteAddRegistFileList", string.Format("{0} Load Error:{1}", FILE_SWP_ADD_REGIST_FILE_LIST, ex.Message));
            }

            return RetCode;
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルを読み込む
        /// </summary>
        /// <param name="isDelete">ファイル情報を削除するか True:削除する False:削除しない</param>
        /// <returns>実行結果</returns>
        private int ReadAddRegistFileList(bool isDelete)
        {
            int RetCode = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            try
            {
                // The in-memory list is cleared first, so a missing file or a read failure leaves
                // it empty. IsAddRegistFile then treats every file as registered.
                this.addRegistFileList.Clear();

                string RegistFilePath = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);

                if (File.Exists(RegistFilePath) == false)
                {
                    return RetCode;
                }
                StreamReader sr = new StreamReader(RegistFilePath, System.Text.Encoding.Unicode);
                string sLine = string.Empty;
                while ((sLine = sr.ReadLine()) != null)
                {
                    // 空データの場合は、読み込まない
                    if (!string.IsNullOrEmpty(sLine) && this.addRegistFileList.ContainsKey(sLine) == false)
                    {
                        this.addRegistFileList.Add(sLine, 0);
                    }
                }
                sr.Close();

                // When deletion is requested, the file is removed after it has been read, and the
                // names stay only in memory. GetModelList then ignores the XML cache until the
                // file is written again.
                if (isDelete == true)
                {
                    if (File.Exists(RegistFilePath))
                    {
                        File.Delete(RegistFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // 意味のある処理は出来ないので例外は発生しても後に何もしない
                RetCode = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                this.dbaseComm.LogWrite("LoadAddRegistFileList", string.Format("{0} Load Error:{1}", FILE_SWP_ADD_REGIST_FILE_LIST, ex.Message));
            }

            return RetCode;
        } 

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルであるかを取得する
        /// </summary>
        /// <param name="dbFileName">検索するファイル名</param>
        /// <returns>検索結果 True:登録済みのファイルである False:登録済みのファイルでない</returns>
        private bool IsAddRegistFile(string dbFileName)
        {
            // ドロップした登録ファイル名が登録済みリストにあるかチェック
            if (this.addRegistFileList.Count == 0 || this.addRegistFileList.ContainsKey(dbFileName))
            {
                return true;
            }

            // ファイル名からモデル名を抜き出す
            string modelName = string.Empty;
            string date = string.Empty;
            GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFileName), ref modelName, ref date);

            // 登録済みのファイルであるかを取得する
            return IsAlreadyAddRegistFile(modelName);
        }

        /// <summary>
        /// 対応機種アップデートファイルに登録済みのファイルであるかを取得する
        /// </summary>
        /// <param name="modelName">検索する対応機種名称</param>
        /// <returns>検索結果 True:登録済みのファイルである False:登録済みのファイルでない</returns>
        private bool IsAlreadyAddRegistFile(string modelName)
        {
            foreach (string dbFileName in this.addRegistFileList.Keys)
            {
                // ファイル名からモデル名を抜き出す
                string swModelName = string.Empty;
                string date = string.Empty;
                GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFileName), ref swModelName, ref date);
                // Only the model-name part is compared, so "A_2019_0101.swd" matches a registered
                // "A_2018_0101.swd" because both give model "A_2019"/"A_2018" only when their
                // prefixes match exactly. Names with different dates but the same prefix before
                // the last underscore match.
                if (swModelName == modelName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 対応機種一覧情報をXMLにファイルに出力する
        /// </summary>
        /// <returns>実行結果</returns>
        private int OutputModelList()
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;
            List<ItemIncDB> modelList = new List<ItemIncDB>();

            Dictionary<string, string> ProductModelList = new Dictionary<string, string>();
            Dictionary<string, string> AddModelList = new Dictionary<string, string>();

            string fileName = Path.Combine(this.dbaseComm.strAddFolder, FILE_SUPPORTMODELLIST);
            string fileName2 = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);
            var serializer = new XmlSerializer(typeof(List<ItemIncDB>));
            try
            {
                if (File.Exists(fileName) == true
                && File.Exists(fileName2) == true)
                {
                    // XmlからModelListデータを読み込む
                    var xmlReaderSetting = new System.Xml.XmlReaderSettings() { CheckCharacters = false };
                    using (var sr = new StreamReader(fileName, System.Text.Encoding.UTF8))
                    using (var xmlReader = System.Xml.XmlReader.Create(sr, xmlReaderSetting))
                    {
                        this.supportModelList = (List<ItemIncDB>)serializer.Deserialize(xmlReader);
                    }
                }
            }
            catch
            {
                // ファイルがなければ、何もしない
            }

            // As in GetModelList, the rebuild runs only when no model list is in memory or in the
            // cache.
            if (this.supportModelList.Count == 0)
            {
                // 不定期機種登録データが無い場合、不定期機種登録データの作成を行う

                // Install.regを取得する
                ret = this.dbaseComm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
                if (ret != (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
                {
                    // エラーの場合、処理を終了する
                    return ret;
                }

                // 対応機種アップデートファイルのファイルを取得する
                foreach (string dbFilePath in Directory.GetFiles(this.dbaseComm.strProductDatabaseFolder))
                {
                    if (Path.GetExtension(dbFilePath) == ".accdb")
                    {
                        string modelName = string.Empty;
                        string date = string.Empty;

                        // ファイル名から対応機種アップデートファイル.accdbの情報を分離し、
                        // ProductModelListに格納する
                        GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFilePath), ref modelName, ref date);
                        if (ProductModelList.ContainsKey(modelName) == false)
                        {
                            ProductModelList.Add(modelName, date);
                        }
                    }
                }

                // フォルダ名が対応機種データと一致しているデータを取得する
                foreach (string updateFolder in Directory.GetDirectories(this.dbaseComm.strAddFolder))
                {
                    string modelName = string.Empty;
                    string date = string.Empty;

                    // フォルダ名から対応機種アップデートファイルの情報を分離し、
                    // AddModelListに格納する
                    GetDBFileNameToModel(Path.GetFileName(updateFolder), ref modelName, ref date);
                    if (AddModelList.ContainsKey(modelName) == false)
                    {
                        AddModelList.Add(modelName, date);
                    }
                }

                // 不定期機種登録データを作成する
                ret = MakeSupportModelList(false, this.databaseFilePath, ProductModelList, AddModelList, supportModelList);
            }

            if (ret == (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL)
            {
                modelList.AddRange(this.supportModelList.ToArray());

                // 不定期機種登録データをXmlに保存しておく
                string filePath = Path.Combine(this.dbaseComm.strAddFolder, FILE_MODELLIST);
                try
                {
                    // ModelList.xml is a separate output from SupportModelList.xml, the cache read
                    // above. It is written from a copy of the current list.
                    using (var sw = new StreamWriter(filePath, false, System.Text.Encoding.UTF8))
                    {
                        serializer.Serialize(sw, modelList);
                        sw.Flush();
                    }
                }
                catch
                {
                    // A partly written file is deleted so that no truncated XML is left behind.
                    ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 対応機種のログファイルに書き込む
        /// </summary>
        /// <param name="type">ログ出力タイミング</param>
        /// <param name="swdileName">対応機種アップデートファイル</param>
        /// <param name="param1">付帯情報１</param>
        /// <param name="param2">付帯情報２</param>
        /// <returns>実行結果</returns>
        public int WritelLog(IResourceService resourceService, SupportModelLogType type, string swdileName, object param1, object param2)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            try
            {
                // FileShare.None locks the log while this one line is appended. A concurrent
                // writer gets an IO error and receives ERR_ADD_LOG_WRITE.
                using (FileStream fs = new FileStream(logFilePath, FileMode.Append, FileAccess.Write, FileShare.None))
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("utf-16")))
                {
                    try
                    {
                        string message = MakeSupportModelLogMessage(resourceService, type, swdileName, param1, param2);
                        sw.WriteLine(message);
                        // The message is kept in memory as well, so GetAddLog can return it
                        // without reading the file.
                        this.lastLogList.Add(message);
                    }
                    catch
                    {
                        ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_LOG_WRITE;
                        return ret;
                    }
                }
            }
            catch
            {
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_LOG_WRITE;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// 対応機種のログ内容を作成する
        /// </summary>
        /// <param name="type">ログ出力タイミング</param>
        /// <param name="swdFileName">対応機種アップデートファイル</param>
        /// <param name="param1">付帯情報１</param>
        /// <param name="param2">付帯情報２</param>
        /// <returns>ログ内容</returns>
        private string MakeSupportModelLogMessage(IResourceService resourceService, SupportModelLogType type, string swdFileName, object param1, object param2)
        {
            string dispFileName = swdFileName;
            string result = "";
            string option = "";

            switch (type)
            {
                // ファイルチェック開始時
                case SupportModelLogType.FileCheckStart:
                    // A start entry clears the in-memory log, so lastLogList holds only the
                    // current session.
                    this.lastLogList.Clear();
                    dispFileName = string.Format("{0}{1}{2}"
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportStart")
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportFileCheck")
                                            , DateTime.Now.ToString());
                    break;
                // 開始時
                case SupportModelLogType.Start:
                    this.lastLogList.Clear();
                    dispFileName = string.Format("{0}{1}{2}"
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportStart")
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportApplication")
                                            , DateTime.Now.ToString());
                    break;
                // 終了時
                case SupportModelLogType.End:
                    // The end line records the success count (param1) and the failure count
                    // (param2).
                    dispFileName = string.Format("{0}-{1}:{2} {3},{4} {5}"
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportEnd")
                                            , DateTime.Now.ToString()
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportSuccess")
                                            , Convert.ToString(param1)
                                            , resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure")
                                            , Convert.ToString(param2));
                    break;
                // 成功
                case SupportModelLogType.Success:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportSuccess");
                    break;
                // 失敗
                case SupportModelLogType.Failure:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    break;
                // DBファイルエラー
                case SupportModelLogType.DatabaseFileError:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportDatabaseFileError");
                    break;
                // SigmaWinのバージョン違いエラー
                case SupportModelLogType.SigmaWinVersionError:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportSigmaWinVersionError");
                    break;
                // DBのバージョン違いエラー
                case SupportModelLogType.DatabaseVersionError:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportDatabaseVersionError");
                    break;
                // DBが古いエラー
                case SupportModelLogType.DatabaseOldError:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportDatabaseOldError");
                    break;
                // 対応機種アップデートファイルを登録する
                case SupportModelLogType.AddSupportModel:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportSuccess");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportAddSupportModel");
                    break;
                // 対応機種アップデートファイルを取消す
                case SupportModelLogType.CancelAddSupportModel:
                    result = resourceService.GetResourceString(RESOURCE_NAME, "SupportFailure");
                    option = resourceService.GetResourceString(RESOURCE_NAME, "SupportCancelAddSupportModel");
                    break;
            }

            // Each line has three tab-separated fields: the file or header, the result, and the
            // detail. Start and end lines leave the last two fields empty.
            string message = string.Format("{0}\t{1}\t{2}", dispFileName, result, option);

            return message;
        }

        /// <summary>
        /// 前回の対応機種の登録結果ログを取得する
        /// </summary>
        /// <param name="logList">対応機種ログ</param>
        /// <returns>実行結果</returns>
        private int GetAddLog(IResourceService resourceService, List<string> logList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            // Messages from this session are returned first. The log file is read only when
            // nothing has been logged since the process started.
            if (this.lastLogList.Count > 0)
            {
                logList.AddRange(this.lastLogList.ToArray());
            }
            else
            {
                ret = LoadLastLog(resourceService, logList);
            }

            return ret;
        }

        /// <summary>
        /// 前回の対応機種の登録結果ログを取得する
        /// </summary>
        /// <param name="logList">対応機種ログ</param>
        /// <returns>実行結果</returns>
        private int LoadLastLog(IResourceService resourceService, List<string> logList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            string startString = resourceService.GetResourceString(RESOURCE_NAME, "SupportStart");
            string endString = resourceService.GetResourceString(RESOURCE_NAME, "SupportEnd");

            logList.Clear();
            try
            {
                // A missing log file leaves logList empty and returns an error code.
                using (StreamReader sr = new StreamReader(logFilePath, System.Text.Encoding.GetEncoding("utf-16")))
                {
                    try
                    {
                        bool modelStart = false;
                        string message = null;
                        while ((message = sr.ReadLine()) != null)
                        {
                            // A start line discards what was gathered before it, so only the last
                            // block, from its start line through its end line, remains. Lines
                            // between an end and the next start are skipped.
                            if (message.StartsWith(startString))
                            {
                                // 開始行の場合は、リストをクリアする
                                logList.Clear();
                                modelStart = true;
                            }
                            if (modelStart == true)
                            {
                                logList.Add(message);
                            }
                            if (message.StartsWith(endString))
                            {
                                modelStart = false;
                            }
                        }
                    }
                    catch
                    {
                        ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
                    }
                }
            }
            catch
            {
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_UNZIPFILE_CREATE_DIR;
            }

            return ret;
        }

        /// <summary>
        /// 対応機種ログイベントの内容をログファイルに書き込む
        /// </summary>
        /// <param name="dispList">ログ内容</param>
        /// <returns>実行結果</returns>
        private int SaveLogFile(IResourceService resourceService, List<string> dispList)
        {
            int ret = (int)Jaltaviacomm.SigmaErrorCode.RTN_NORMAL;

            string fileName = GetSaveFileName(resourceService);
            // A cancelled dialog returns an empty name and ends without error.
            if (string.IsNullOrEmpty(fileName))
            {
                return ret;
            }

            try
            {        
                // The whole log file is copied first, overwriting any existing target. A blank
                // line and the displayed lines are then appended.
                File.Copy(this.logFilePath, fileName, true);            
            }
            catch(Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_LOG_WRITE;
                return ret;
            }

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.None))
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("utf-16")))
                {
                    try
                    {
                        sw.WriteLine();
                        foreach (string outStr in dispList) 
                        {
                            sw.WriteLine(outStr);
                        }
                        sw.Flush();
                    }
                    catch(Exception ex)
                    {
                        string e = ex.Message;
                        ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_LOG_WRITE;
                        return ret;
                    }
                }
            }
            catch(Exception ex)
            {
                string e = ex.Message;
                ret = (int)Jaltaviacomm.SigmaErrorCode.ERR_ADD_LOG_WRITE;
                return ret;
            }
        
            return ret;
        }

        /// <summary>
        /// ログファイル保存先フォルダダイアログの情報を格納する
        /// </summary>
        /// <returns>ダイアログ保存先</returns>
        private string GetSaveFileName(IResourceService resourceService)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = resourceService.GetResourceString(RESOURCE_NAME, "SupportSaveFileDialogTitle");
            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = string.Format("{0}|*.txt" , resourceService.GetResourceString(RESOURCE_NAME, "SupportSaveFileDialogFilter"));

            string fileName = string.Empty;
            // The dialog is modal and must be shown on the UI thread.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fileName = saveFileDialog1.FileName;
            }

            saveFileDialog1.Dispose();

            return fileName;
        }
    }
}
