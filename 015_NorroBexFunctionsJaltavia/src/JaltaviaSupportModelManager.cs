/*
 * Builds and caches a list of supported models from Access databases, adds models from new
 * database files, and keeps a log of each add run. Model names and dates are parsed from file and
 * folder names in the product database folder and the add folder. Each name's status is then set
 * while DBFileInfo rows and the combination tables are read from the main database. One shared
 * instance sits behind static methods, so the model cache, the in-memory log and the set of added
 * file names are shared by every caller. AddDBFileInfo builds the cache through GetModelList
 * before appending new models, and Start log messages reset the in-memory log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using System.Text;
using System.Windows.Forms;

namespace NorroBex.Functions.Jaltavia {
   /// <summary>
   /// Every public static method forwards to the single private instance, so its fields act as
   /// process-wide state for this feature.
   /// </summary>
   public class JaltaviaSupportModelManager {

      #region === [フィールド] ===

      /// <summary>
      /// Name of the file under the add folder where names passed to AddDBFileInfo are appended one
      /// per line in UTF-16; ReadAddRegistFileList reads it back and can delete it.
      /// </summary>
      public const string FILE_SWP_ADD_REGIST_FILE_LIST = "SWP_AddRegistFileLits.tmp";

      /// <summary>
      /// Each method returns this on success; any other value is one of the codes below, passed
      /// back to the caller unchanged.
      /// </summary>
      private const int SWP_SUCCESS = 0;
      private const int ERR_DATABASE_FILE_NOT_FOUND = 739115042;
      private const int ERR_DATABASE_CANNOT_OPEN = 739115043;
      private const int ERR_DATABASE_SQL = 739115044;
      private const int ERR_LOG_FILE_WRITE = 739115261;
      private const int ERR_PROCESS_FAILED = 739115263;

      /// <summary>
      /// Created by the static initializer, so the first use of any static member runs the private
      /// constructor and builds the Jaltaviacomm object.
      /// </summary>
      private static JaltaviaSupportModelManager Instance = new JaltaviaSupportModelManager();

      private Jaltaviacomm dbaseComm;
      private string databaseFilePath = "";
      private string logFilePath = "";
      /// <summary>
      /// Model cache. GetModelList rebuilds it only while it is empty and AddSupportModel appends
      /// to it, so after one successful build GetModelList reads neither the folders nor the main
      /// database again.
      /// </summary>
      private List<ItemIncDB> supportModelList = new List<ItemIncDB>();
      /// <summary>
      /// Lines written by WritelLog in this process; a Start or FileCheckStart message empties it
      /// just before its own line is added.
      /// </summary>
      private List<string> lastLogList = new List<string>();
      /// <summary>
      /// Used as a set of file names: only the keys are read, and every value stored is 0.
      /// </summary>
      private Dictionary<string, int> addRegistFileList = new Dictionary<string, int>();

      #endregion

      #region === [生成・破棄] ===

      /*************************** [生成・破棄] ***************************/

      private JaltaviaSupportModelManager() {
         this.dbaseComm = new Jaltaviacomm();
         // Both paths come from Jaltaviacomm at construction. Later changes to its folders do not
         // move them.
         this.databaseFilePath = this.dbaseComm.strDatabaseFolder + "\\IdeInfoAdd.mdb";
         this.logFilePath = this.dbaseComm.strAddFolder + "\\SWP_DBAdd.log";
      }

      #endregion

      #region === [static public] ===

      //
      // モデルリスト取得
      //
      public static int GetSupportModelInfo(List<ItemIncDB> modelList) {
         return (Instance.GetModelList(modelList));
      }

      //
      // DB追加
      //
      public static int AddDBFileInfo(List<string> swdFileList) {
         return (Instance.AddSupportModelList(swdFileList));
      }

      //
      // 結果ログ取得
      //
      public static int GetSupportModelAddLog(IResourceService resourceService, List<string> logList) {
         return (Instance.GetAddLog(resourceService, logList));
      }

      /// <summary>
      /// Lets the user pick a target file, then copies the log there and appends the given lines;
      /// see SaveLogFile.
      /// </summary>
      public static int SaveSupportModelLogFile(IResourceService resourceService, List<string> dispList) {
         return (Instance.SaveLogFile(resourceService, dispList));

      }

      //
      // ログ出力
      //
      public static int WriteSupportModelLog(IResourceService resourceService, SupportModelLogType type, string swdFileName, object param1, object param2) {
         return (Instance.WritelLog(resourceService, type, swdFileName, param1, param2));
      }

      //
      // DB追加で登録処理を行ったファイルリスト操作
      //
      public static void LoadAddRegistFileList(bool isDelete) {
         // Replaces the in-memory set with the names in the list file; with isDelete true the file
         // is removed after reading, leaving the names only in memory.
         Instance.ReadAddRegistFileList(isDelete);
      }
      public static bool IsAddFile(string dbFileName) {
         return (Instance.IsAddRegistFile(dbFileName));
      }
      public static bool IsAlreadyAddFile(string modelName) {
         return (Instance.IsAlreadyAddRegistFile(modelName));
      }
      public static int GetAlreadyAddRegistFileCount() {
         // Counts names held in memory only; LoadAddRegistFileList must run first to include names
         // written by earlier calls.
         return (Instance.addRegistFileList.Count);
      }
      public static void ClearAddRegistFile() {
         // Empties the in-memory set only; the list file on disk is left untouched.
         Instance.addRegistFileList.Clear();
      }

      #endregion

      #region === [private] ===

      //************************** [サポート機種リスト取得] ***************************
      //
      // サポート機種一覧作成
      //
      private int GetModelList(List<ItemIncDB> modelList) {
         int result = SWP_SUCCESS;

         // The caller's list is emptied first, so on any failure it comes back empty.
         modelList.Clear();
         // The cache is built only while empty; an earlier failed build leaves it empty, so the
         // next call tries the whole build again.
         if (supportModelList.Count == 0) {
            // インストール先フォルダ取得
            result = this.dbaseComm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            // A non-success code from GetRegInfo is returned as is, and no folder is scanned.
            if (result != SWP_SUCCESS) return (result);

            // 製品のDB名一覧取得
            Dictionary<string, string> productDBList = new Dictionary<string, string>();
            // Each .accdb file here gives a model name and date from its name. The extension test
            // is an exact, case-sensitive comparison, so a file ending in .ACCDB is skipped.
            foreach (string dbName in Directory.GetFiles(this.dbaseComm.strProductDatabaseFolder)) {
               if (Path.GetExtension(dbName) == ".accdb") {
                  string modelName = string.Empty;
                  string date = string.Empty;

                  JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbName), ref modelName, ref date);
                  // When two files share a model name, the first one listed keeps its date.
                  if (!productDBList.ContainsKey(modelName)) {
                     productDBList.Add(modelName, date);
                  }
               }
            }

            // 追加DB名一覧取得
            Dictionary<string, string> addDBList = new Dictionary<string, string>();
            // In the add folder, subfolders rather than files are parsed, by folder name, into
            // model name and date.
            foreach (string dbFolder in Directory.GetDirectories(this.dbaseComm.strAddFolder)) {
               string modelName = string.Empty;
               string date = string.Empty;

               JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileName(dbFolder), ref modelName, ref date);
               if (!addDBList.ContainsKey(modelName)) {
                  addDBList.Add(modelName, date);
               }
            }

            // サポート機種リスト作成
            result = MakeSupportModelList(false, this.databaseFilePath, productDBList, addDBList, supportModelList);
         }

         // サポート機種リストへ追加
         if (result == SWP_SUCCESS) {
            // Copies the cache into the caller's list only on success, so the caller never sees a
            // partly built list.
            modelList.AddRange(this.supportModelList.ToArray());
         }

         return (result);
      }



      //
      // DBファイル名からモデル名・日付取得
      //
      public static void GetDBFileNameToModel(string fileName, ref string modelName, ref string date) {
         // Splits at the last underscore: "AB_C1" gives model "AB" and date "C1", and "A_B_C1"
         // gives model "A_B". For "AB_" the model is "AB" and date is not assigned, so it keeps
         // the caller's value.
         int underBarIndex = fileName.LastIndexOf("_");
         const int ADD_UNDER_BAR_HEAD = 1;
         // モデル文字列あり
         if (underBarIndex >= ADD_UNDER_BAR_HEAD) {
            modelName = fileName.Substring(0, underBarIndex);

            // Moves past the underscore to the first character of the date part.
            underBarIndex += ADD_UNDER_BAR_HEAD;
            // 日付文字列あり
            if (underBarIndex < fileName.Length) {
               date = fileName.Substring(underBarIndex, fileName.Length - underBarIndex);
               return;
            }
         }
         // モデル文字列なし
         else {
            // No underscore, or one only at index 0, makes the whole name the model: "_AB" stays
            // "_AB" with an empty date.
            modelName = fileName;

            // 日付なし
            date = "";
         }
      }

      //
      // DB接続
      //
      private int ConnectDatabase(string dbFilePath, ref OleDbConnection dbConnect) {
         int result = SWP_SUCCESS;

         // DBファイルなし
         if (!File.Exists(dbFilePath)) {
            // The file is checked first so a missing file gets its own code instead of an open
            // error.
            result = ERR_DATABASE_FILE_NOT_FOUND;
            return (result);
         }

         // Uses the ACE OLE DB 12.0 provider with a fixed database password; the same string
         // serves the main database and each file being added.
         string dbSource = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", dbFilePath, "<database-password>");
         try {
            dbConnect = new OleDbConnection(dbSource);     // データベース検索条件生成
            dbConnect.Open();     // データベース接続を試行
         } catch (Exception e) {
            // 何もしない
            string message = e.Message;
            // Every open failure maps to one code and the exception text is dropped; dbConnect may
            // already hold the unopened connection object.
            result = ERR_DATABASE_CANNOT_OPEN;
         }

         return (result);
      }


      //
      // サポート機種検索リスト作成
      //
      private int MakeSupportModelList(bool isAdd, string dbFilePath, Dictionary<string, string> productDBList, Dictionary<string, string> addDBList, List<ItemIncDB> modelList) {
         // Opens dbFilePath, fills modelList through GetDBFileInfo and closes the connection. With
         // isAdd the path is the file being added; otherwise it is the main database.
         int result = SWP_SUCCESS;

         // データベース接続
         OleDbConnection dbConnect = null;
         result = ConnectDatabase(dbFilePath, ref dbConnect);
         if (result != SWP_SUCCESS) return (result);

         // DB情報取得
         result = GetDBFileInfo(isAdd, dbConnect, productDBList, addDBList, modelList);

         // データベース切断
         if (dbConnect != null) dbConnect.Close();

         return (result);
      }

      //
      // DB情報取得
      //
      private int GetDBFileInfo(bool isAdd, OleDbConnection dbConnect, Dictionary<string, string> productDBList, Dictionary<string, string> addDBList, List<ItemIncDB> modelList) {
         int result = SWP_SUCCESS;

         // サーポート機種情報取得クエリー
         List<string> fieldList = new List<string> { "[servo_id]", "[option_id]", "[option_type]", "[ymod_id]", "[ymod_type]", "[dbfilename]", "[dbversion]", "[toolversion]", "[country_def_id]", "[db_type]", "[db_langid]", "[db_langtype]", "[db_date]", "[db_dispstr]" };
         // The key column is read only from the main database, so item[14] exists only when isAdd
         // is false.
         if (!isAdd) fieldList.Add("[UpdateKeyColumn]");
         // ExecuteDBReader fills {0} with the joined field list; rows with db_type below 3 are
         // left out.
         string selectStr = "SELECT {0} FROM [DBFileInfo] " + "WHERE [db_type] >= 3";      // 機種のデータベースタイプ以上のデータを対象とする

         // それぞれの機種の情報を取得する
         List<List<object>> rowList = new List<List<object>>();
         result = ExecuteDBReader(dbConnect, fieldList.ToArray(), selectStr, rowList);
         if (result != SWP_SUCCESS) return (result);

         // データベースファイルの確認
         //   OleDbSchemaGuid.Tables.TableNameにてデータベース内のテーブルはすべて取得できるが日本語でのテーブル名の文字化けのためSQL駆使にて確認
         Dictionary<string, bool> tableList = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
         try {
            // Table names are kept in a case-insensitive set. The restriction array filters
            // TABLE_TYPE to "TABLE", and ItemArray[2] is the TABLE_NAME column of the OLE DB
            // tables schema.
            DataTable dt = dbConnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int iRow = 0; iRow < dt.Rows.Count; iRow++) {
               string tableName = dt.Rows[iRow].ItemArray[2].ToString();
               if (!tableList.ContainsKey(tableName)) {
                  tableList.Add(tableName, false);
               }
            }
         } catch (Exception e) {
            string message = e.Message;
            result = ERR_PROCESS_FAILED;
            return (result);
         }

         // サポート機種情報のクラス作成
         modelList.Clear();
         // Each DBFileInfo row becomes one ItemIncDB, with item indexes following fieldList order,
         // e.g. item[8] is country_def_id and item[13] is db_dispstr.
         foreach (List<object> item in rowList) {
            ItemIncDB incDB = new ItemIncDB();

            if (isAdd) {
               // In add mode addDBList holds the single entry made by AddSupportModel, so every
               // row of the added file is keyed to that file's model name.
               incDB.UpdateKey = (string)(addDBList.Keys.First());
            } else {
               incDB.UpdateKey = Convert.ToString(item[14]);
            }
            incDB.Servo_id = Convert.ToInt32(item[0]);
            incDB.Option_id = Convert.ToInt32(item[1]);
            incDB.Option_type = Convert.ToInt32(item[2]);
            incDB.Ymod_id = Convert.ToInt32(item[3]);
            incDB.Ymod_type = Convert.ToInt32(item[4]);
            incDB.Tool_ver = Convert.ToString(item[7]);
            incDB.Country_Def_id = Convert.ToInt32(item[8]);
            incDB.Db_type = Convert.ToInt32(item[9]);
            incDB.Db_date = Convert.ToString(item[12]);
            incDB.Disp_str = Convert.ToString(item[13]);

            // A failure in the per-model queries discards every model built so far and stops the
            // loop.
            result = MakeDBFileInfo(isAdd, dbConnect, tableList, incDB);
            if (result != SWP_SUCCESS) {
               modelList.Clear();
               break;
            }

            // ステータスを退避
            if (isAdd) {
               // Status order: an added file is RebootEequired; otherwise a key found in the add
               // folder is BeenApplied, then a key found in the product folder is Rule, each
               // taking that folder's date.
               incDB.Status_id = SupportModelStatus.RebootEequired;
               incDB.Db_date = addDBList[incDB.UpdateKey];
            } else if (addDBList.ContainsKey(incDB.UpdateKey)) {
               incDB.Status_id = SupportModelStatus.BeenApplied;
               incDB.Db_date = addDBList[incDB.UpdateKey];
            } else if (productDBList.ContainsKey(incDB.UpdateKey)) {
               incDB.Status_id = SupportModelStatus.Rule;
               incDB.Db_date = productDBList[incDB.UpdateKey];
            } else {
               // A key found in neither folder is still marked BeenApplied and keeps the db_date
               // read from the database.
               incDB.Status_id = SupportModelStatus.BeenApplied;
            }

            // リストに登録
            modelList.Add(incDB);
         }

         return (result);
      }

      //
      // DBFileInfo情報取得
      //
      private int MakeDBFileInfo(bool isAdd, OleDbConnection dbConnect, Dictionary<string, bool> tableList, ItemIncDB modelInfo) {
         int result = SWP_SUCCESS;

         // 機種情報取得クエリー
         List<List<object>> dbInfoRow = new List<List<object>>();
         // Only db_langid is used below; db_langtype is read but not stored.
         string[] fieldList = new string[] { "[db_langid]", "[db_langtype]" };
         string whereStr = "";
         if (isAdd) {
            whereStr = "WHERE [db_type] = 2";     // 機種のデータベースタイプを対象とする
         } else {
            // Single quotes in the key are doubled for the SQL literal, so O'Neil becomes
            // 'O''Neil'. In add mode every db_type 2 row is taken.
            whereStr = string.Format("WHERE [db_type] = 2 AND [UpdateKeyColumn] = \'{0}\'", modelInfo.UpdateKey.Replace("\'", "\'\'"));     // 機種のデータベースタイプを対象とする
         }
         string selectStr = string.Format("{0}{1}", "SELECT {0} FROM [DBFileInfo] ", whereStr);

         // それぞれの機種情報を取得クエリー
         result = ExecuteDBReader(dbConnect, fieldList, selectStr, dbInfoRow);
         if (result != SWP_SUCCESS) return (result);

         // 機種情報のクラス作成
         foreach (List<object> item in dbInfoRow) {
            // Each matching row adds one language id, so a model can get several.
            modelInfo.Lang_idList.Add(Convert.ToInt32(item[0]));
         }

         // サーポート機種情報取得クエリー
         if (tableList.ContainsKey("ymodCombination")) {
            // Each combination table is queried only if the schema listing found it, compared
            // without case.
            result = SetymodCombination(dbConnect, modelInfo);
            if (result != SWP_SUCCESS) return (result);
         }

         if (tableList.ContainsKey("OptionConbination")) {
            result = SetOptionConbination(dbConnect, modelInfo);
            // This result is returned directly; if it fails, pairs already added from
            // ymodCombination stay on modelInfo.
            return (result);
         }

         return (result);
      }

      //
      // DB情報取得(機種情報取得クエリー)
      //
      private int SetymodCombination(OleDbConnection dbConnect, ItemIncDB modelInfo) {
         int result = SWP_SUCCESS;

         string[] fieldList = new string[] { "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[conbi_type]", "[conbi_id]", "[conbi_ver]" };
         // Both ids are integers formatted straight into the SQL text.
         string whereStr = string.Format("WHERE [ymod_id] = {0} AND [ymod_type] = {1}", modelInfo.Ymod_id, modelInfo.Ymod_type);
         string selectStr = string.Format("{0}{1}", "SELECT {0} FROM [ymodCombination] ", whereStr);

         List<List<object>> rowList = new List<List<object>>();
         result = ExecuteDBReader(dbConnect, fieldList, selectStr, rowList);
         if (result != SWP_SUCCESS) return(result);

         foreach (List<object> item in rowList) {
            // The pair kept is conbi_ver and conbi_id, not the ymod columns used in the filter.
            int conbi_ver = Convert.ToInt32(item[5]);
            int conbi_id = Convert.ToInt32(item[4]);
            AddCombinationList(modelInfo, conbi_ver, conbi_id);
         }

         return (result);
      }

      //
      // DB情報取得(オプション取得クエリー)
      //
      private int SetOptionConbination(OleDbConnection dbConnect, ItemIncDB modelInfo) {
         int result = SWP_SUCCESS;

         string[] fieldList = new string[] { "[option_type]", "[option_id]", "[option_ver]", "[servo_id]", "[servo_ver]" };
         string whereStr = string.Format("WHERE [option_id] = {0} AND [option_type] = {1}", modelInfo.Option_id, modelInfo.Option_type);
         string selectStr = string.Format("{0}{1}", "SELECT {0} FROM [OptionConbination] ", whereStr);

         List<List<object>> rowList = new List<List<object>>();
         result = ExecuteDBReader(dbConnect, fieldList, selectStr, rowList);
         if (result != SWP_SUCCESS) return (result);

         foreach (List<object> item in rowList) {
            // The servo columns form the pair, so option pairs go into the same lists as ymod
            // pairs.
            int servo_ver = Convert.ToInt32(item[4]);
            int servo_id = Convert.ToInt32(item[3]);
            AddCombinationList(modelInfo, servo_ver, servo_id);
         }

         return (result);
      }

      /// <summary>
      /// Keeps Combi_verList and Combi_idList as parallel lists of unique pairs, with
      /// Combination_num counting them. Adding (3, 7) twice finds a match at its index the second
      /// time, so the lists and the count stay as they were.
      /// </summary>
      private void AddCombinationList(ItemIncDB modelInfo, int ver, int id) {
         bool isNewAdd = true;
         for (int i = 0; i < modelInfo.Combi_verList.Count; i++) {
            if (modelInfo.Combi_verList[i] == ver && modelInfo.Combi_idList[i] == id) {
               isNewAdd = false;
               break;
            }
         }
         if (isNewAdd) {
            modelInfo.Combi_verList.Add(ver);
            modelInfo.Combi_idList.Add(id);
            modelInfo.Combination_num++;
         }
      }

      //
      // SQL実行
      //
      private int ExecuteDBReader(OleDbConnection dbConnect, string[] tableField, string strSelectSQL, List<List<Object>> rowList) {
         int result = SWP_SUCCESS;

         string fieldName = "";
         // Joins fields with ", ": ["[a]", "[b]"] and "SELECT {0} FROM [T]" give "SELECT [a], [b]
         // FROM [T]".
         for (int iField = 0; iField < tableField.Length; iField++) {
            fieldName += tableField[iField];
            if (iField < tableField.Length - 1) fieldName += ", ";
         }
         // strSelectSQL must hold {0} as its only format item; any other brace makes string.Format
         // throw.
         string selectSQL = string.Format(strSelectSQL, fieldName);

         OleDbDataReader dataReader = null;
         try {
            OleDbCommand dataCommnad = new OleDbCommand(selectSQL, dbConnect);
            dataReader = dataCommnad.ExecuteReader();
            // Rows are appended to rowList without clearing it. Values are provider objects, with
            // DBNull.Value for empty cells.
            while (dataReader.Read()) {
               List<Object> rows = new List<Object>();
               for (int iField = 0; iField < tableField.Length; iField++) {
                  rows.Add(dataReader.GetValue(iField));
               }
               rowList.Add(rows);
            }
         } catch (Exception e) {
            string message = e.Message;
            // Any command or read error maps to ERR_DATABASE_SQL; rows read before the error stay
            // in rowList.
            result = ERR_DATABASE_SQL;
         } finally {
            if (dataReader != null) {
               // Closed in finally so the connection can run its next command even after an error.
               dataReader.Close();
            }
         }

         return (result);
      }


      //************************** [機種追加] ***************************
      //
      // 機種追加
      //
      private int AddSupportModelList(List<string> swdFileList) {
         int result = SWP_SUCCESS;

         // アクティブフォルダからモデル名と日付を取得
         List<ItemIncDB> modelList = new List<ItemIncDB>();
         // Builds the cache first if it is empty, so added models come after the existing ones;
         // the return code is not checked.
         this.GetModelList(modelList);

         // モデル追加
         foreach (string swdFileName in swdFileList) {
            // Codes are OR-ed, so the total is zero only if every file returned success; a
            // non-zero total need not equal any single code.
            result |= AddSupportModel(swdFileName);
         }

         // ファイルリストを書き込み
         WriteAddRegistFileList(swdFileList);

         // Every name in swdFileList was written to the list file above, whether its add succeeded
         // or not, and the write's result is not part of this value.
         return (result);
      }

      //
      // モデル追加
      //
      private int AddSupportModel(string swdFileName) {
         int result = SWP_SUCCESS;

         // DB追加で登録処理を行ったファイルリストに追加
         if (!addRegistFileList.ContainsKey(swdFileName)) {
            // The name is recorded before any database work, so it stays in the set even if the
            // add fails.
            addRegistFileList.Add(swdFileName, 0);
         }

         // DBファイル名からモデル名・日付
         string modelName = string.Empty;
         string date = string.Empty;
         JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileNameWithoutExtension(swdFileName), ref modelName, ref date);
         Dictionary<string, string> addDBList = new Dictionary<string, string>();
         addDBList.Add(modelName, date);

         // 追加モデル情報取得
         List<ItemIncDB> addModelList = new List<ItemIncDB>();
         Dictionary<string, string> emptyDBList = new Dictionary<string, string>();
         // Reads the added file itself as a database: its DBFileInfo rows, language ids and its
         // own combination tables, each model keyed to this file's model name.
         result = MakeSupportModelList(true, swdFileName, emptyDBList, addDBList, addModelList);
         if (result != SWP_SUCCESS) return (result);

         OleDbConnection dbConnect = null;
         try {
            // データベース接続
            result = ConnectDatabase(this.databaseFilePath, ref dbConnect);
            if (result != SWP_SUCCESS) return (result);

            // データベースファイルの確認
            //   OleDbSchemaGuid.Tables.TableNameにてデータベース内のテーブルはすべて取得できるが日本語でのテーブル名の文字化けのためSQL駆使にて確認
            Dictionary<string, bool> tableList = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
            // Schema and query exceptions thrown in this block are caught below as
            // ERR_PROCESS_FAILED.
            DataTable dt = dbConnect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int iRow = 0; iRow < dt.Rows.Count; iRow++) {
               string tableName = dt.Rows[iRow].ItemArray[2].ToString();
               if (!tableList.ContainsKey(tableName)) {
                  tableList.Add(tableName, false);
               }
            }

            // サーポート機種情報取得クエリー
            foreach (ItemIncDB addModelInfo in addModelList) {
               if (tableList.ContainsKey("ymodCombination")) {
                  result = SetymodCombination(dbConnect, addModelInfo);
                  // Returning here still runs finally, which closes the main database.
                  if (result != SWP_SUCCESS) return (result);
               }

               if (tableList.ContainsKey("OptionConbination")) {
                  result = SetOptionConbination(dbConnect, addModelInfo);
                  if (result != SWP_SUCCESS) return (result);
               }

               // Each model goes straight into the shared cache, so the next GetSupportModelInfo
               // returns it without a rebuild.
               this.supportModelList.Add(addModelInfo);
            }
         } catch (Exception e) {
            string message = e.Message;
            result = ERR_PROCESS_FAILED;
            return (result);
         } finally {
            // データベース切断
            if (dbConnect != null) dbConnect.Close();
         }

         return (result);
      }


      //
      // DB追加で登録処理を行ったファイルリスト書き込み
      //
      private int WriteAddRegistFileList(List<string> swdFileList) {
         int result = SWP_SUCCESS;

         try {
            string fileName = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);
            // An empty list writes nothing and does not create the file.
            if (swdFileList.Count > 0) {
               // Opened for append in UTF-16 (Encoding.Unicode), keeping names from earlier calls;
               // ReadAddRegistFileList reads with the same encoding. Empty and null names are
               // skipped.
               StreamWriter st = new StreamWriter(fileName, true, Encoding.Unicode);
               foreach (string item in swdFileList) {
                  if (!string.IsNullOrEmpty(item)) {
                     st.WriteLine(item);
                  }
               }
               st.Close();
            }
         } catch (Exception ex) {
            // The error is written through Jaltaviacomm.LogWrite and the code returned.
            result = ERR_PROCESS_FAILED;

            // ログ出力
            this.dbaseComm.LogWrite("WriteAddRegistFileList", string.Format("{0} Load Error:{1}", FILE_SWP_ADD_REGIST_FILE_LIST, ex.Message));
         }

         return (result);
      }

      //
      // DB追加で登録処理を行ったファイルリスト読み込み
      //
      private int ReadAddRegistFileList(bool isDelete) {
         int result = SWP_SUCCESS;

         try {
            // DB追加で登録処理を行ったファイルリストをクリア
            this.addRegistFileList.Clear();

            // The set was cleared before the file is looked for, so a missing file leaves it empty
            // and returns success.
            string fileName = Path.Combine(this.dbaseComm.strAddFolder, FILE_SWP_ADD_REGIST_FILE_LIST);
            if (!File.Exists(fileName)) {
               return (result);
            }

            string item = string.Empty;
            StreamReader st = new StreamReader(fileName, Encoding.Unicode);
            while ((item = st.ReadLine()) != null) {
               // Blank lines and repeated names are skipped.
               if (!string.IsNullOrEmpty(item) && !this.addRegistFileList.ContainsKey(item)) {
                  this.addRegistFileList.Add(item, 0);
               }
            }
            st.Close();

            // DB追加で登録処理を行ったファイルリストを削除
            if (isDelete && File.Exists(fileName)) {
               // Deleted only once reading finished without error.
               File.Delete(fileName);
            }
         } catch (Exception ex) {
            // On error the set keeps the lines read before it.
            result = ERR_PROCESS_FAILED;

            // ログ出力
            this.dbaseComm.LogWrite("LoadAddRegistFileList", string.Format("{0} Load Error:{1}", FILE_SWP_ADD_REGIST_FILE_LIST, ex.Message));
         }

         return (result);
      }

      //
      // DB追加で登録処理を行ったファイルリスト照合
      //
      private bool IsAddRegistFile(string dbFileName) {
         // An empty set counts every file as added, and an exact name match is accepted. Otherwise
         // the model name decides: with "AB_C1.swd" stored, "AB_C2.swd" matches through model
         // "AB".
         if (addRegistFileList.Count == 0 || addRegistFileList.ContainsKey(dbFileName)) {
            return (true);
         }

         // DBファイル名からモデル名・日付
         string modelName = string.Empty;
         string date = string.Empty;
         JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFileName), ref modelName, ref date);
         if (IsAlreadyAddRegistFile(modelName)) {
            return (true);
         }

         return (false);
      }

      //
      // DB追加で登録処理を行ったファイルリスト照合
      //
      private bool IsAlreadyAddRegistFile(string modelName) {
         // Each stored name is parsed again on every call, so the cost grows with the number of
         // names held.
         foreach (string dbFileName in addRegistFileList.Keys) {
            string resultModelName = string.Empty;
            string date = string.Empty;
            JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileNameWithoutExtension(dbFileName), ref resultModelName, ref date);

            if (resultModelName == modelName) {
               return (true);
            }
         }

         return (false);
      }


      //************************** [機種追加ログ] ***************************
      //
      // ログ出力
      //
      public int WritelLog(IResourceService resourceService, SupportModelLogType type, string swdileName, object param1, object param2) {
         int result = SWP_SUCCESS;

         // ログファイルオープン
         try {
            // Append mode creates the log if it is missing; FileShare.None blocks other opens
            // while this line is written.
            using (FileStream logFile = new FileStream(this.logFilePath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
               using (StreamWriter logWriter = new StreamWriter(logFile, Encoding.GetEncoding("utf-16"))) {
                  // ログにメッセージ出力
                  try {
                     // A Start or FileCheckStart kind clears lastLogList inside
                     // MakeSupportModelLogMessage, before the Add below, so the start line becomes
                     // its first entry.
                     string message = this.MakeSupportModelLogMessage(resourceService, type, swdileName, param1, param2);
                     logWriter.WriteLine(message);
                     // Kept in memory only after WriteLine returned without error.
                     lastLogList.Add(message);
                  } catch {
                     result = ERR_LOG_FILE_WRITE;
                     // Returning inside the using blocks still disposes the writer and the stream.
                     return (result);
                  }
               }
            }
         } catch {
            result = ERR_LOG_FILE_WRITE;
            return (result);
         }

         // ログ出力結果
         return (result);
      }

      //
      // ログメッセージの作成
      //
      private string MakeSupportModelLogMessage(IResourceService resourceService, SupportModelLogType type, string swdFileName, object param1, object param2) {
         // Most kinds keep the file name as the first field; only the start and end kinds replace
         // it.
         string message = swdFileName;

         string resultString = "";
         string explain = "";
         switch (type) {
            case SupportModelLogType.FileCheckStart:
               this.lastLogList.Clear();
               // Start lines begin with the SupportStart text, which LoadLastLog uses to find the
               // latest run.
               message = string.Format("{0}{1}{2}", resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportStart"), resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFileCheck"), DateTime.Now.ToString());
               break;
            case SupportModelLogType.Start:
               this.lastLogList.Clear();
               message = string.Format("{0}{1}{2}", resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportStart"), resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportApplication"), DateTime.Now.ToString());
               break;
            case SupportModelLogType.End:
               // End lines begin with the SupportEnd text, followed by the time and the success
               // and failure texts with param1 and param2 as their counts.
               message = string.Format("{0}-{1}:{2} {3},{4} {5}", resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportEnd"), DateTime.Now.ToString(), resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSuccess")
                  , Convert.ToString(param1), resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure"), Convert.ToString(param2));
               break;
            case SupportModelLogType.Success:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSuccess");
               break;
            case SupportModelLogType.Failure:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               break;
            case SupportModelLogType.DatabaseFileError:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportDatabaseFileError");
               break;
            case SupportModelLogType.SigmaWinVersionError:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSigmaWinVersionError");
               break;
            case SupportModelLogType.DatabaseVersionError:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportDatabaseVersionError");
               break;
            case SupportModelLogType.DatabaseOldError:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportDatabaseOldError");
               break;
            case SupportModelLogType.AddSupportModel:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSuccess");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportAddSupportModel");
               break;
            case SupportModelLogType.CancelAddSupportModel:
               resultString = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportFailure");
               explain = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportCancelAddSupportModel");
               break;
         }

         // ログメッセージ出力
         return (string.Format("{0}\t{1}\t{2}", message, resultString, explain));
      }

      private int GetAddLog(IResourceService resourceService, List<string> logList) {
         int result = SWP_SUCCESS;

         // In-memory lines are appended to the caller's list; otherwise LoadLastLog replaces its
         // contents from the log file.
         if (lastLogList.Count > 0) {
            logList.AddRange(this.lastLogList.ToArray());
         } else {
            result = LoadLastLog(resourceService, logList);
         }

         return (result);
      }

      private int LoadLastLog(IResourceService resourceService, List<string> logList) {
         int result = SWP_SUCCESS;
         string startText = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportStart");
         string endText = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportEnd");

         logList.Clear();
         try {
            using (StreamReader logReader = new StreamReader(this.logFilePath, Encoding.GetEncoding("utf-16"))) {
               try {
                  string message;
                  bool isStart = false;
                  while ((message = logReader.ReadLine()) != null) {
                     // Each start line discards what was gathered before it, so only the last run
                     // is kept; if that run has no end line, everything to the end of the file is
                     // kept.
                     if (message.StartsWith(startText)) {
                        logList.Clear();
                        isStart = true;
                     }
                     if (isStart) {
                        logList.Add(message);
                     }
                     // The end line itself is kept, because it was added before isStart turns off.
                     if (message.StartsWith(endText)) {
                        isStart = false;
                     }
                  }
               } catch {
                  result = ERR_PROCESS_FAILED;
               }
            }
         } catch {
            // A log file that cannot be opened, including a missing one, lands here.
            result = ERR_PROCESS_FAILED;
         }

         return (result);
      }

      private int SaveLogFile(IResourceService resourceService, List<string> dispList) {
         int result = SWP_SUCCESS;

         // 保存先ファイル名
         string saveName = this.GetSaveFileName(resourceService);
         // 未選択
         if (string.IsNullOrEmpty(saveName)) {
            // A cancelled dialog returns success without writing anything.
            return(result);
         }
         // ファイル出力
         try {
            // Overwrites an existing target; a missing log file fails here with
            // ERR_LOG_FILE_WRITE.
            File.Copy(this.logFilePath, saveName, true);
         } catch (Exception e) {
            // 何もしない
            string message = e.Message;
            result = ERR_LOG_FILE_WRITE;
            return (result);
         }

         // ログファイルにメッセージ出力
         try {
            using (FileStream logFile = new FileStream(saveName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
               using (StreamWriter logWriter = new StreamWriter(logFile, Encoding.GetEncoding("utf-16"))) {
                  try {
                     // A blank line separates the copied log from the appended display lines.
                     logWriter.WriteLine();
                     foreach (string message in dispList) {
                        logWriter.WriteLine(message);
                     }
                     logWriter.Flush();
                  } catch(Exception e) {
                     // 何もしない
                     string message = e.Message;
                     result = ERR_LOG_FILE_WRITE;
                     return (result);
                  }
               }
            }
         } catch (Exception e) {
            // 何もしない
            string message = e.Message;
            result = ERR_LOG_FILE_WRITE;
            return(result);
         }

         return (result);
      }

      //
      // ログ保存先ファイル名の取得
      //
      private string GetSaveFileName(IResourceService resourceService) {
         // Shows a modal Windows Forms dialog, so this must run on a thread able to show one
         // (STA).
         SaveFileDialog sfd = new SaveFileDialog();
         sfd.Title = resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSaveFileDialogTitle");
         sfd.FileName = "";
         sfd.Filter = string.Format("{0}|*.txt", resourceService.GetResourceString("NorroBex.Properties.Resources", "SupportSaveFileDialogFilter"));

         string saveFileName = string.Empty;
         // Any result other than OK leaves the empty name, which SaveLogFile treats as no
         // selection.
         if (sfd.ShowDialog() == DialogResult.OK) {
            saveFileName = sfd.FileName;
         }
         sfd.Dispose();

         return(saveFileName);
      }

      #endregion
   }

}
