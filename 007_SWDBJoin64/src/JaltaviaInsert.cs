using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.IO;
using System.IO.Compression;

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
    partial class JaltaviaInsert
    {
        //------------------------------------------------------------
        // 定数
        //------------------------------------------------------------
        //デフォルト値
        private const string defServo_id = "65535";     // サーボID
        private const string defOption_id = "65533";     // OPTIONID
        private const string defOption_type = "65535";     // OPTIONタイプ
        private const string defYmod_id = "65535";     // Yモジュールサーボ
        private const string defYmod_type = "65535";     // Yモジュールタイプ

        //XMLテーブルフィールド
        private const int defField_name = 3;             // キーフィールド
        private const int defField_type = 11;             // フィールド文字型
        private const int defField_size = 13;             // フィールド文字サイズ
        private const int defStrField = 130;             // 文字列フィールドサイズ

        //UPARA系テーブル名文字列
        private const string strUPARA = "Upara";
        private const string strUPARARANGE = "UparaRange";
        private const string strUPARALIMIT = "UparaLimit";

        /// <summary>
        /// These flags are set per model file in LocalInsertFile and read by ExecuteCreate to
        /// choose the template source.
        /// </summary>
        private bool bUparaRange;
        private bool bUparaLimit;

        //------------------------------------------------------------
        // メンバ変数
        //------------------------------------------------------------
        private int DBVersion;                                  //データベースバージョン
        private OleDbConnection cn_add;
        private OleDbConnection cn_base;
        private OleDbCommand cmd;
        private Jaltaviacomm comm = new Jaltaviacomm();

        private readonly IProgressWindowService progressWindowService;
        private readonly IResourceService resourceService;
        private readonly bool isAddMode;
        private DBInsertType dbRegistrationType;
        /// <summary>
        /// Column added to the central tables that holds the file key of the model each row came
        /// from.
        /// </summary>
        private const string UPDATE_KEY_COLUMN= "UpdateKeyColumn";
        private string updateColumnKeyValue;

        /// <summary>
        /// テーブル名をキーに、テーブルへの挿入処理を呼ぶデリゲートを返す。
        /// </summary>
        private Dictionary<string, LocalInsertTable> InsertFuncMap = new Dictionary<string, LocalInsertTable>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// テーブル名をキーに、テーブルへの作成処理を呼ぶデリゲートを返す。
        /// </summary>
        private Dictionary<string, LocalCreateTable> CreateFuncMap = new Dictionary<string, LocalCreateTable>(StringComparer.InvariantCultureIgnoreCase);

        //リソース.mdbリスト取得用
        private System.Collections.ArrayList ResourceFileList = new System.Collections.ArrayList();

        private string addPath = "";

        /// <summary>
        /// データベースに存在するテーブルを示すキーバリュー　ディクショナリ
        /// </summary>
        private Dictionary<string, bool> databaseTableNameList = new Dictionary<string, bool>(System.StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Starts in new-record mode with no range or limit tables pending. isAdd decides whether
        /// registered files are compared and rewritten.
        /// </summary>
        public JaltaviaInsert(IResourceService resourceService, IProgressWindowService progressWindowService, bool isAdd)
        {
            this.progressWindowService = progressWindowService;
            this.resourceService = resourceService;

            this.isAddMode = isAdd;

            // デフォルトはNewRecod
            dbRegistrationType = DBInsertType.NewRecod;
            bUparaRange = false;
            bUparaLimit = false;
        }

        /// <summary>
        /// Merges every listed model file into the central database in order and stops at the first
        /// failure. Returns 0 on success. failedfile names the file that failed, or is empty on
        /// success.
        /// </summary>
        public int LocalCreateIdeInfoAdd(ref System.Collections.ArrayList addfilelist, ref string failedfile)
        {
            int lRet = 0;
            InnitializeFuncMap();

            // 追加する先のmdbファイルパス取得
            lRet = this.GetIdeInfoAddPath(ref addPath);
            if (lRet != 0)
            {
                return lRet;
            }

            // 追加するファイルへ接続する
            string connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};",
                                                    addPath, CommonDefine.GALROTRO_ADDBASE_PASSWORD);
            try
            {
                // 追加ファイルへ接続開始
                cn_add = new OleDbConnection(connectionString);
                cn_add.Open();
            }
            catch
            {
                // The central database could not be opened. Nothing has been changed at this
                // point.
                lRet = 0x2C0E0072;
                this.CloseConnection(this.cn_add);
                return lRet;
            }

            // 追加する拡張サーボパックDB
            cn_base = new OleDbConnection();
            cmd = new OleDbCommand();

            //サポート機種比較用
            Dictionary<string, int> ComapreData = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.CurrentCultureIgnoreCase);
            if (this.isAddMode)
            {
                this.LoadAddRegistFileList(ref ComapreData);
            }

            // The key column must exist in the central tables before any insert, because every
            // insert writes UpdateKeyColumn.
            lRet = AddUpdateKeyColumn();
            if (lRet != 0)
            {
                return lRet;
            }

            int nAddfileCnt = 0;
            Jaltaviacomm comm = new Jaltaviacomm(this.resourceService);

            //ログ書き込み用
            comm.WriteSupportModelLog(SupportModelLogType.Start, "", 0, 0);

            // ファイル数分ループ
            foreach (string filepath in addfilelist)
            {
                progressWindowService.ParamCountUp();
                // The current file is recorded as the failed one before any work is done, so every
                // early return reports it. It is cleared only when everything, including the
                // resource copy, succeeds.
                failedfile = filepath;  // インストールに失敗したファイルとする。後ほど成功時にクリアする。

                // ------------------------------------------------
                // パスワードを解除する。
                // ------------------------------------------------
                lRet = this.ChangePasswordSetting(filepath, passwdChangeType.ToRelease);
                // If the protection cannot be released, the run stops before any data of this file
                // has been touched.
                if (lRet != 0)
                {
                    this.CloseConnection(cn_add);
                    return lRet;
                }


                // The registration type is reset for every file, so an update decision never leaks
                // into the next file.
                dbRegistrationType = DBInsertType.NewRecod;
                if (isAddMode)
                {
                    // 登録済みのファイルであればサポート機種比較更新とする
                    string keyData = GetDBFileName(Path.GetFileName(filepath));

                    // ComapreData is filled only in add mode, so outside add mode every file is
                    // handled as a new registration.
                    if (ComapreData.ContainsKey(keyData))
                    {
                        dbRegistrationType = DBInsertType.UpdateRecode;
                    }
                }

                // UpdateKeyColumnカラムの値として登録するファイル名
                updateColumnKeyValue = GetDBFileName(Path.GetFileName(filepath));

                // データベースバージョンを取得Upadate時の場合分けに使用
                DBVersion = this.GetDBVer(filepath);

                // ファイル挿入
                lRet = LocalInsertFile(filepath);

                // パスワードを戻す
                this.ChangePasswordSetting(filepath, passwdChangeType.ToSet);

                // On failure, the cancel entry for this model and the end entry are logged. The
                // end entry carries the count of models added so far and a flag of 1.
                if (lRet != 0)
                {
                    this.CloseConnection(cn_add);
                    comm.WriteSupportModelLog(SupportModelLogType.CancelAddSupportModel, Path.GetFileName(filepath), 0, 0);   //終了時ログ書き込み

                    //終了時ログ書き込み
                    comm.WriteSupportModelLog(SupportModelLogType.End, "", nAddfileCnt, 1);
                    return lRet;
                }

                // Counted only after the file merged without error, so the end log reports
                // successful files only.
                nAddfileCnt += 1;

                comm.WriteSupportModelLog(SupportModelLogType.AddSupportModel, Path.GetFileName(filepath), 0, 0);    //モデル追加時ログ書き込み
                // ファイル数分ループ→終了

            }

            //終了時ログ書き込み
            comm.WriteSupportModelLog(SupportModelLogType.End, "", nAddfileCnt, 0);


            this.CloseConnection(cn_add);

            // Resource files are copied only after every database file has merged without error.
            if (lRet == 0)
            {
                // リソースファイルを追加する。
                if ((ResourceFileList != null) && (ResourceFileList.Count > 0))
                {
                    lRet = this.LocalCopyResourceFile(ref failedfile);
                }
            }

            if (lRet == 0)
            {
                failedfile = "";
            }

            return lRet;
        }

        /// <summary>
        /// テーブルを作成する処理
        /// </summary>
        /// <param name="targetTable">対象テーブル名</param>
        /// <param name="baseFilePath">対象ファイル名</param>
        private int ExecuteCreate(string targetTable, string baseFilePath)
        {
            int nRet = 0;


            if(this.dbRegistrationType == DBInsertType.UpdateRecode)
            {
                // When a registered model is being rewritten, the existing table is dropped first
                // because SELECT ... INTO always creates a new table. It would fail on a table
                // that already exists, and also when the column count has changed between
                // versions.
                if (this.databaseTableNameList.ContainsKey(targetTable))
                {
                    // サポート機種比較で上書きする場合は、ターゲットテーブルを削除してから INTO でテーブル追加する。
                    // INTOコマンドでテーブルを新規に作成するのでカラム数が変わるとエラーになる
                    string strTableCommand = "";
                    try
                    {
                        // DROPコマンドの実行
                        strTableCommand = string.Format("DROP TABLE {0}", targetTable);

                        cmd.Connection = this.cn_add;
                        cmd.CommandText = strTableCommand;
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A failed DROP is logged, but the method goes on to SELECT INTO. That
                        // statement then fails on the existing table and returns its own error
                        // code.
                        nRet = 0x2C0E00FF;
                        comm.LogWrite("ExecuteCreate(NG)", "TargetTable=" + targetTable + " File=" + baseFilePath + "ErrCode=" + nRet.ToString("x4") + " Message=" + ex.Message);
                    }
                }
            }


            // テーブル名
            string strTableNm = "";

            // A queued range or limit table has no source in the model file. It is built from the
            // template table of the same base name in the central database, but only while the
            // matching flag is set for the current file.
            if ((targetTable.IndexOf(JaltaviaInsert.strUPARARANGE) >= 0) && this.bUparaRange)
            {
                strTableNm = string.Format("SELECT * INTO " + targetTable + " FROM " + JaltaviaInsert.strUPARARANGE);
            }
            else if ((targetTable.IndexOf(JaltaviaInsert.strUPARALIMIT) >= 0) && this.bUparaLimit)
            {
                strTableNm = string.Format("SELECT * INTO " + targetTable + " FROM " + JaltaviaInsert.strUPARALIMIT);
            }else{
                strTableNm = string.Format("SELECT * INTO " + targetTable + " FROM [MS Access;DATABASE=" + baseFilePath + ";]." + targetTable);
            }

            try
            {
                cmd.Connection = cn_add;
                cmd.CommandText = strTableNm;
                // ExecuteNonQuery never returns a negative count for an executed statement, so in
                // practice errors arrive here through exceptions.
                if (cmd.ExecuteNonQuery() < 0)
                {
                    nRet = 0x2C0E0074;

                    comm.LogWrite("ExecuteCreate(NG)", "TargetTable=" + targetTable
                                                        + " File=" + baseFilePath
                                                        + "ErrCode=" + nRet.ToString("x4"));
                    return nRet;
                }
                return nRet;
            }
            catch
            {
                nRet = 0x2C0E0073;

                comm.LogWrite("ExecuteCreate(NG)", "TargetTable=" + targetTable
                                                    + " File=" + baseFilePath
                                                    + "ErrCode=" + nRet.ToString("x4"));
                return nRet;
            }
        }

        /// <summary>
        /// テーブルにデータを挿入する処理
        /// サポート機種比較で挿入される場合は対象モデルのデータをfirstに挿入する
        /// </summary>
        /// <param name="tableName">対象テーブル名</param>
        /// <param name="tableField">フィールド名</param>
        /// <param name="baseFilePath">対象ファイル名</param>
        private int ExecuteInsert(string tableName, string[] tableField, string baseFilePath)
        {
            int ret = 0;
            string strSQLCommand = "";       // SQLコマンド
            string strInsertColumnNames = "";

            // フィールド名連結
            for (int cntFld = 0; cntFld < tableField.Length; cntFld++)
            {
                strInsertColumnNames = strInsertColumnNames + tableField[cntFld];
                if (cntFld < (tableField.Length - 1))
                {
                    strInsertColumnNames = strInsertColumnNames + ", ";
                }
            }

            //サポート機種比較行線用
            strSQLCommand = string.Format("INSERT INTO {0}  ([{1}] , {2}) ",
                                          tableName,
                                          UPDATE_KEY_COLUMN,
                                          strInsertColumnNames);

            // SQLコマンド作成
            strSQLCommand += string.Format("SELECT '{0}',{1}",
                                           this.updateColumnKeyValue.Replace("'", "''"),
                                           strInsertColumnNames);

            strSQLCommand += string.Format(" FROM [MS Access;DATABASE=" + baseFilePath + ";]." + tableName);

            try
            {
                // データ読み込み
                cmd.Connection = cn_add;
                cmd.CommandText = strSQLCommand;
                if (cmd.ExecuteNonQuery() < 0)
                {
                    ret = 0x2C0E0074;

                    this.comm.LogWrite("ExecuteInsert", "TableName=" + tableName
                                                        + " File=" + baseFilePath
                                                        + " ErrCode=" + ret.ToString("x4"));
                    return ret;
                }
            }
            catch
            {
                ret = 0x2C0E0073;

                comm.LogWrite("ExecuteInsert", "TableName=" + tableName
                                                + " File=" + baseFilePath
                                                + " ErrCode=" + ret.ToString("x4"));
            }

            return ret;
        }

        /// <summary>
        ///  PC版サポート機種比較の更新で一度データを削除する処理。
        /// </summary>
        /// <param name="tableName">対象テーブルネーム</param>
        private int ExecuteAddRecodeDelete(string tableName)
        {
            int ret = 0;
            string strSQLCommand = "";       // SQLコマンド

            try
            {
                cmd.Connection = cn_add;
                // Deletes only the rows carrying this file's key, leaving rows from other model
                // files untouched.
                strSQLCommand = string.Format("DELETE FROM {0} WHERE {1}", tableName,string.Format("[{0}] = '{1}'",UPDATE_KEY_COLUMN,this.updateColumnKeyValue.Replace("'", "''")));
                cmd.CommandText = strSQLCommand;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ret = 0x2C0E00FF;

                // The exception message is logged in the ErrCode slot, together with the SQL text,
                // so the failing statement can be seen in the log.
                comm.LogWrite("ExecuteAddRecodeInsert", string.Format("TableName={0} ErrCode={1} SQL={2}", tableName, ex.Message, strSQLCommand));
            }

            return ret;
        }


        /// <summary>
        /// 追加ファイルに存在するレコードを対象テーブルから削除する処理
        /// </summary>
        /// <param name="tableName">対象テーブル名</param>
        /// <param name="tableField">フィールド名</param>
        /// <param name="strFields">連結済みフィールド名</param>
        /// <param name="baseFilePath">対象ファイル名</param>
        /// <returns></returns>
        private int ExecuteAddRecodeDelete(string tableName, string[] tableField, string strFields, string baseFilePath)
        {
            int ret = 0;
            OleDbDataReader reader = null;
            string strSQLCommand = "";       // SQLコマンド

            try
            {
                //一度テーブルにあるレコードを配列に入れる
                List<List<Object>> recodes = new List<List<Object>>();

                // フィールド名連結
                strSQLCommand = "SELECT "+strFields;

                // SQLコマンド作成
                strSQLCommand += string.Format(" FROM [MS Access;DATABASE=" + baseFilePath + ";]." + tableName);

                // データ読み込み
                cmd.Connection = cn_add;
                cmd.CommandText = strSQLCommand;
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    List<Object> recode = new List<Object>();

                    for (int tableFieldIndex = 0; tableFieldIndex < tableField.Length; tableFieldIndex++)
                    {
                        // Values are read by ordinal, so the columns in strFields must be in the
                        // same order as tableField, and tableField must not be longer than
                        // strFields.
                        recode.Add(reader.GetValue(tableFieldIndex));
                    }

                    recodes.Add(recode);
                }

                reader.Close();

                cmd.Connection = this.cn_add;
                // All deletes for this table run in one transaction, so a failure part way rolls
                // back every delete instead of leaving the table half cleared.
                cmd.Transaction = this.cmd.Connection.BeginTransaction();

                //追加データのレコードをループさせDELETE文発行
                foreach (List<Object> recode in recodes)
                {
                    string whereString = string.Empty;
                    cmd.Parameters.Clear();

                    for (int dataIndex=0; dataIndex < recode.Count;dataIndex++)
                    {
                        if(dataIndex != 0)
                        {
                            whereString += " and ";
                        }

                        // A NULL column must be matched with IS NULL, because "= NULL" never
                        // matches a row in SQL.
                        if (recode[dataIndex] is DBNull)
                        {
                            whereString += string.Format("{0} IS NULL", tableField[dataIndex]);
                        }
                        else if (recode[dataIndex] is string)
                        {
                            // Single quotes are doubled so that text values containing an
                            // apostrophe still form a valid literal. For example, O'Neil becomes
                            // 'O''Neil'.
                            string text = (recode[dataIndex].ToString().Replace("'", "''"));
                            whereString += string.Format("{0} = '{1}'", tableField[dataIndex], text);
                        }
                        else
                        {
                            // Non-string values are passed as parameters, so numbers and dates
                            // compare directly regardless of culture.
                            whereString += string.Format("{0} = ?", tableField[dataIndex]);
                            cmd.Parameters.AddWithValue("?", recode[dataIndex]);
                        }
                    }

                    strSQLCommand = string.Format("DELETE FROM {0} WHERE {1}", tableName, whereString);
                    cmd.CommandText = strSQLCommand;
                    cmd.ExecuteNonQuery();
                }

                this.cmd.Transaction.Commit();
            }
            catch (Exception ex)
            {
                // The reader must be closed before a rollback or before the next command on the
                // same connection. A connection allows only one open reader.
                if ((reader != null) && (reader.IsClosed == false))
                {
                    reader.Close();
                }

                ret = 0x2C0E0073;

                comm.LogWrite("ExecuteAddRecodeInsert", string.Format("TableName={0} File={1} ErrCode={2} SQL={3}", tableName, baseFilePath, ex.Message, strSQLCommand));
                if (this.cmd.Transaction != null)
                {
                    this.cmd.Transaction.Rollback();
                }
            }

            // The transaction is detached whether the deletes succeeded or not, so later commands
            // on the shared cmd do not run inside a committed or rolled-back transaction.
            cmd.Transaction = null;
            cmd.Parameters.Clear();

            return ret;
        }

        /// <summary>
        /// 対象ファイルのデータで既存のレコードを更新する処理
        /// </summary>
        /// <param name="tableName">対象テーブル名</param>
        /// <param name="keyField">比較対象フィールド名</param>
        /// <param name="tableField">フィールド名</param>
        /// <param name="baseFilePath">対象ファイル名</param>
        private int ExecuteUpdateInsert(string tableName, string[] keyField, string[] tableField, string baseFilePath)
        {
            int ret = 0;
            string strSQLCommand = string.Empty;       // SQLコマンド

            string joinCommand = string.Empty;
            string setCommand = string.Empty;

            // Builds the join condition from the key columns. For example, keys {[a],[b]} give
            // "(M1.[a]=M2.[a]) AND (M1.[b]=M2.[b])".
            for (int cntKey = 0; cntKey < keyField.Length; cntKey++)
            {
                if (0 < cntKey)
                {
                    joinCommand += " AND ";
                }
                joinCommand += "(";
                joinCommand = joinCommand + "M1." + keyField[cntKey] + "=M2." + keyField[cntKey];
                joinCommand += ")";
            }

            // Every listed column of M1 is overwritten by the same column of M2. For example,
            // {[x],[y]} gives "M1.[x]=M2.[x], M1.[y]=M2.[y]".
            for (int cntFld = 0; cntFld < tableField.Length; cntFld++)
            {
                if (0 < cntFld)
                {
                    setCommand = setCommand + ", ";
                }
                setCommand = setCommand + "M1."+ tableField[cntFld] + "=M2." + tableField[cntFld];
            }

            // The target table is M1 and the model file's table is M2. Because of the RIGHT JOIN,
            // every row of the file drives the update through its key match.
            strSQLCommand = " UPDATE " + tableName + " AS M1";
            strSQLCommand = strSQLCommand + " RIGHT JOIN " + string.Format("[MS Access;DATABASE=" + baseFilePath + ";]." + tableName) + " AS M2";
            strSQLCommand = strSQLCommand + " ON " + joinCommand;
            strSQLCommand = strSQLCommand + " SET " + setCommand;

            try
            {
                cmd.Connection = cn_add;
                cmd.CommandText = strSQLCommand;
                if (cmd.ExecuteNonQuery() < 0)
                {
                    ret = 0x2C0E0074;

                    this.comm.LogWrite("ExecuteUpdateInsert", "TableName=" + tableName
                                                        + " File=" + baseFilePath
                                                        + " ErrCode=" + ret.ToString("x4"));
                    return ret;
                }
            }
            catch
            {
                ret = 0x2C0E0073;

                comm.LogWrite("ExecuteUpdateInsert", "TableName=" + tableName
                                                + " File=" + baseFilePath
                                                + " ErrCode=" + ret.ToString("x4"));
                return ret;
            }

            return ret;
        }


        /// <summary>
        /// ファイル挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        public int LocalInsertFile(string baseFilePath)
        {
            int nRet = 0;
            // レコードリーダー
            OleDbDataReader reader = null;
            ArrayList except_table = new ArrayList();

            // 追加対象外テーブルを設定する
            except_table.Add("tablemanager");
            except_table.Add("OptionManager");
            except_table.Add("SigmaWinResource");

            string connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};",
                                                    baseFilePath, CommonDefine.GALROTRO_ADDBASE_PASSWORD);

            // 指定したパスのDBに接続する
            try
            {
                cn_base.ConnectionString = connectionString;
                cn_base.Open();
            }
            catch
            {
                // Open失敗
                nRet = 0x2C0E0072;

                this.CloseConnection(this.cn_base);
                return nRet;
            }


            // テーブル名リスト
            ArrayList listInsTblName = new ArrayList();

            // SQL文
            string strSQLCommand = "";


            try
            {
                // The "TABLE" restriction limits the schema rows to user tables, which leaves out
                // views and system tables. Column 2 of each row holds TABLE_NAME.
                DataTable dt = cn_base.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                // テーブル名作成
                for (int sta2 = 0; sta2 < dt.Rows.Count; sta2++)
                {
                    listInsTblName.Add(dt.Rows[sta2].ItemArray[2].ToString());
                }

                // Uparaテーブルがあり、UparaRange・UparaLimitテーブルがない場合は作成対象に追加する。テーブル名にアンダーバーがついている前提
                int index = updateColumnKeyValue.IndexOf("_");

                if (index >= 0)
                {
                    string uparaTableName = this.updateColumnKeyValue.Substring(index + 1);
                    string getUparaName = uparaTableName + "_" + strUPARA;
                    string getUparaRange = uparaTableName + "_" + strUPARARANGE;
                    string getUparaLimit = uparaTableName + "_" + strUPARALIMIT;

                    // The range table is queued for creation only when the file has the Upara
                    // table and lacks the range table. The flag then tells ExecuteCreate to copy
                    // the central UparaRange table instead of reading from the file, which does
                    // not have one.
                    if ((listInsTblName.LastIndexOf(getUparaName) >= 0) && (listInsTblName.LastIndexOf(getUparaRange) < 0))
                    {
                        listInsTblName.Add(getUparaRange);
                        this.bUparaRange = true;
                    }
                    else
                    {
                        this.bUparaRange = false;
                    }

                    // Same rule as above for the limit table. Both flags are decided anew for
                    // every file, so one file's result never carries over to the next file that
                    // has an underscore.
                    if ((listInsTblName.LastIndexOf(getUparaName) >= 0) && (listInsTblName.LastIndexOf(getUparaLimit) < 0))
                    {
                        listInsTblName.Add(getUparaLimit);
                        this.bUparaLimit = true;
                    }
                    else
                    {
                        this.bUparaLimit = false;
                    }
                }
            }
            catch
            {
                nRet = 0x2C0E0073;

                this.CloseDataReader(reader);
                this.CloseConnection(this.cn_base);
                return nRet;
            }


            // Wio一覧テーブル取得
            try
            {
                // The resource list of the model file is read first, so that its files can be
                // queued for copying once all databases have been merged.
                strSQLCommand = "SELECT [filename] FROM [SigmaWinResource]";

                this.CloseDataReader(reader);
                cmd.Connection = this.cn_base;
                cmd.CommandText = strSQLCommand;
                reader = cmd.ExecuteReader();

                //取得したリソースファイルを.mdbに保持
                ArrayList rtrnList = new ArrayList();
                while (reader.Read())
                {
                    //オブジェクト型で fileName_str を受けて、代入
                    object fileName_str = reader.GetValue(0);
                    rtrnList.Add(fileName_str.ToString());
                }

                if (rtrnList.Count > 0)
                {
                    //Wio一覧テーブル取得
                    this.GetResourceInfo(Path.GetDirectoryName(baseFilePath), rtrnList);
                }
            }
            catch
            {

                // PC版では、Wio一覧テーブルが存在しないこともあるので異常終了にしない。
                ;
            }


            // Wio一覧以外の処理用。リーダを破棄する。
            this.CloseDataReader(reader);
            this.CloseConnection(this.cn_base);

            //サポート機種比較更新の場合は、登録済みのデータを削除する

            if (this.dbRegistrationType == DBInsertType.UpdateRecode)
            {
                //データベースに存在するテーブルがbool値と共に入っています
                foreach (string existTable in this.databaseTableNameList.Keys)
                {
                    if (this.databaseTableNameList[existTable].Equals(true))
                    {
                        nRet = this.ExecuteAddRecodeDelete(existTable);

                        if (nRet != 0)
                        {
                            return nRet;
                        }
                    }
                }
            }


            // テーブル名の数分ループ
            for (int cntTable = 0; cntTable < listInsTblName.Count;  cntTable++ )
            {
                //テーブル名を小文字に書き換える
                string tableName = ((string)listInsTblName[cntTable]).ToLower();

                // Tables in the exclusion list are management or resource tables of the source
                // file, and they are never copied into the central database.
                if (except_table.Contains(tableName) == false)
                {
                    // Fixed-name tables are inserted through their handler. Any failure ends
                    // processing of this file, and tables still in the list are not touched.
                    if (InsertFuncMap.ContainsKey(tableName))
                    {
                        // 決まったテーブル名で処理が分岐する。
                        nRet = InsertFuncMap[tableName](baseFilePath);
                        if (0 != nRet)
                        {
                            return nRet;
                        }
                    }
                    else
                    {
                        // A table without a fixed insert handler is matched against the create
                        // handlers by substring, and the first key found inside the name wins. On
                        // success the search stops. On any failure the whole file aborts with that
                        // code.
                        foreach (string id in this.CreateFuncMap.Keys)
                        {
                            if (tableName.Contains(id) == true)
                            {
                                nRet = this.CreateFuncMap[id](baseFilePath, (string)listInsTblName[cntTable]);
                                if (nRet==0)
                                {
                                    break;
                                }
                                return nRet;
                            }
                        }
                    }
                }
            }

            return nRet;
        }


        /// <summary>
        /// テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableunit(string baseFilePath)
        {
            string strTableName = "unit";
            string[] strFields = {"[servo_id]",
                                "[option_id]",
                                "[option_type]",
                                "[ymod_id]",
                                "[ymod_type]",
                                "[country_id]",
                                "[unit_str_id]",
                                "[unit]",
                                "[unit_multiplier]",
                                "[unit_name]",
                                "[unit_eng]"};

            // The name is wrapped in brackets so that it is quoted in the generated SQL. The field
            // names are already bracketed, which covers reserved words such as [order], [min] and
            // [max].
            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }


        /// <summary>
        /// テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableFunctionStrings(string baseFilePath)
        {
            string strTableName = "FunctionStrings";
            string[] strFields = {  "[servo_id]",
                                    "[option_id]",
                                    "[option_type]",
                                    "[ymod_id]",
                                    "[ymod_type]",
                                    "[country_id]",
                                    "[string_id]",
                                    "[string]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }


        /// <summary>
        /// DBFileInfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableDBFileInfo(string baseFilePath)
        {
            string strTableName = "DBFileInfo";
            string[] strFields = {"[servo_id]",
                                "[option_id]",
                                "[option_type]",
                                "[ymod_id]",
                                "[ymod_type]",
                                "[dbfilename]",
                                "[dbversion]",
                                "[toolversion]",
                                "[country_def_id]",
                                "[db_type]",
                                "[db_langid]",
                                "[db_langtype]",
                                "[db_date]",
                                "[db_dispstr]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }


        /// <summary>
        /// sfuncname テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablesfuncname(string baseFilePath)
        {
            string strTableName = "sfuncname";
            string[] strFields = {
                                "[servo_id]",
                                "[ymod_id]",
                                "[ymod_type]",
                                "[sfunction_name_id]",
                                "[country_id]",
                                "[sfunction_name]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }


        /// <summary>
        /// encoder_typename テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableencoder_typename(string baseFilePath)
        {
            string strTableName = "encoder_typename";
            string[] strFields = {  "[typecode]",
                                    "[country_id]",
                                    "[typename]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// mdb_status テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemdb_status(string baseFilePath)
        {
            string strTableName = "mdb_status";
            string[] strFields = {  "[id]",
                                    "[mdbname]",
                                    "[mdb_status]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// machineinfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemachineinfo(string baseFilePath)
        {
            string strTableName = "machineinfo";
            string[] strFields = {
                                "[servo_type]",
                                "[servo_firm]",
                                "[servo_ymod]",
                                "[servo_power]",
                                "[servo_voltage]",
                                "[motor_type]",
                                "[encoder_type]",
                                "[encoder_ver]",
                                "[motor_power]",
                                "[motor_voltage]",
                                "[encoder_abs_type]",
                                "[option_type]",
                                "[option_firm]",
                                "[option_ymod]",
                                "[reg_spec_ver]",
                                "[serial_no]",
                                "[serial_no_size]",
                                "[option_type_cm]",
                                "[option_firm_cm]",
                                "[option_ymod_cm]",
                                "[option_type_sf]",
                                "[option_firm_sf]",
                                "[option_ymod_sf]",
                                "[option_type_fb]",
                                "[option_firm_fb]",
                                "[option_ymod_fb]",
                                "[module_axis_count]",
                                "[slot0_axis]",
                                "[exaddr_offset]",
                                "[input_signal_mask]",
                                "[output_signal_mask]",
                                "[servo_ymod_class]",
                                "[bto_flag]",
                                "[servo_bto_no]",
                                "[servo_bto_no_size]",
                                "[indexer_extension]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// DCRS232InitPrm テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableDCRS232InitPrm(string baseFilePath)
        {
            string strTableName = "DCRS232InitPrm";
            string[] strFields = {
                                "[device]",
                                "[port]",
                                "[speed]",
                                "[startbit]",
                                "[stopbit]",
                                "[databit]",
                                "[parity]",
                                "[xflow]",
                                "[shift]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// CommunicationInfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableCommunicationInfo(string baseFilePath)
        {
            string strTableName = "CommunicationInfo";
            string[] strFields = {
                                "[DeviceID]",
                                "[SendTime]",
                                "[RecTime]",
                                "[SendByteTime]",
                                "[RecByteTime]",
                                "[SendBuf]",
                                "[RecBuf]",
                                "[RetryIntervalP]",
                                "[RetryTimeP]",
                                "[RetryIntervalL]",
                                "[RetryTimeL]",
                                "[SendTimer]",
                                "[RecTimer]",
                                "[ScriptTimes]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// protocol テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableprotocol(string baseFilePath)
        {
            string strTableName = "protocol";
            string[] strFields = {
                                "[type]",
                                "[sub_command]",
                                "[min]",
                                "[max]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// MenuExecutionInfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableMenuExecutionInfo(string baseFilePath)
        {
            string strTableName = "MenuExecutionInfo";
            string[] strFields = {
                                "[ConnectState]",
                                "[MenuID]",
                                "[AllowMultiNum]",
                                "[ExecutableID]",
                                "[Notes]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// PowerRateSymbol テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablePowerRateSymbol(string baseFilePath)
        {
            string strTableName = "PowerRateSymbol";
            string[] strFields = {  "[servo_id]",
                                    "[symbol_id]",
                                    "[powerrating_id]",
                                    "[voltage_output]",
                                    "[prate_symbol]",
                                    "[prate_string]",
                                    "[supply_voltage_symbol]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// voltagesymbol テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablevoltagesymbol(string baseFilePath)
        {
            string strTableName = "voltagesymbol";
            string[] strFields = {  "[voltage_id]",
                                    "[voltage_symbol_id]",
                                    "[voltage_symbol]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }


        /// <summary>
        /// motor テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemotor(string baseFilePath)
        {
            string strTableName = "motor";
            string[] strFields = {  "[motor_id]",
                                    "[sv_control_type]",
                                    "[motor_name]",
                                    "[motor_tablename]",
                                    "[create_type]",
                                    "[disp_flag]",
                                    "[motor_help]",
                                    "[motor_image_file]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// motorvoltagesymbol テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemotorvoltagesymbol(string baseFilePath)
        {
            string strTableName = "motorvoltagesymbol";
            string[] strFields = {  "[voltage_symbol_id]",
                                    "[voltage_symbol]",
                                    "[voltage_String]",
                                    "[voltage]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// motor_specstring テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemotor_specstring(string baseFilePath)
        {
            string strTableName = "motor_specstring";
            string[] strFields = {  "[sv_control_type]",
                                    "[order]",
                                    "[name_field]",
                                    "[name_id]",
                                    "[name_string]",
                                    "[unit_str_id]",
                                    "[unit]",
                                    "[unit_multiplier]",
                                    "[unit_name]",
                                    "[min]",
                                    "[max]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// motorspec テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemotorspec(string baseFilePath)
        {
            string strTableName = "motorspec";
            string[] strFields = {  "[motorsp_id]",
                                    "[motor_id]",
                                    "[motorsp_name]",
                                    "[power_id]",
                                    "[power_name]",
                                    "[voltage]",
                                    "[magnet_id]",
                                    "[magnet_name]",
                                    "[coil_id]",
                                    "[coil_name]",
                                    "[torque_id]",
                                    "[torque_name]",
                                    "[ext_size_id]",
                                    "[ext_size_name]",
                                    "[output_value]",
                                    "[torque]",
                                    "[max_torque]",
                                    "[current]",
                                    "[max_current]",
                                    "[velocity]",
                                    "[max_velocity]",
                                    "[torque_constant]",
                                    "[moment]",
                                    "[power_rate]",
                                    "[radian]",
                                    "[machine_constant]",
                                    "[electric_constant]",
                                    "[inertia_correct]",
                                    "[oilseal_compensation]",
                                    "[sv_control_type]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// optioninfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableoptioninfo(string baseFilePath)
        {
            string strTableName = "optioninfo";
            string[] strFields = {  "[motor_id]",
                                    "[motor_option_id]",
                                    "[name_id]",
                                    "[name_string]",
                                    "[break]",
                                    "[oilseal]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// encodor テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableencodor(string baseFilePath)
        {
            string strTableName = "encodor";
            string[] strFields = {  "[encodor_id]",
                                    "[motor_id]",
                                    "[encodor_ability]",
                                    "[encodor_type]",
                                    "[encodor_help]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// Firmencodor テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableFirmencodor(string baseFilePath)
        {
            string strTableName = "Firmencodor";
            string[] strFields = {  "[encodor_id]",
                                    "[firm_id]",
                                    "[change_type]",
                                    "[encodor_ability]",
                                    "[motor_id]",
                                    "[encodor_type]",
                                    "[encodor_help]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// pginfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablepginfo(string baseFilePath)
        {
            string strTableName = "pginfo";
            string[] strFields = {  "[motor_id]",
                                    "[pg_id]",
                                    "[name_id]",
                                    "[name_string]",
                                    "[resolution]",
                                    "[sign]",
                                    "[type]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// motorservo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablemotorservo(string baseFilePath)
        {
            string strTableName = "motorservo";
            string[] strFields = {"[servosp_id]",
                                "[motorsp_id]",
                                "[motor_sign]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// sigmawinhelp テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablesigmawinhelp(string baseFilePath)
        {
            string strTableName = "sigmawinhelp";
            string[] strFields = {  "[help_id]",
                                    "[id]",
                                    "[model_id]",
                                    "[helppath]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// password テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablepassword(string baseFilePath)
        {
            string strTableName = "password";
            string[] strFields = {  "[servo_id]",
                                    "[option_id]",
                                    "[possible]",
                                    "[impossible]",
                                    "[wait_time]",
                                    "[user_level1_val]",
                                    "[user_level1_magicword]",
                                    "[user_level2_val]",
                                    "[user_level2_magicword]",
                                    "[system_level1_val]",
                                    "[system_level1_magicword]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// iotrace_sigma2 テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableiotrace_sigma2(string baseFilePath)
        {
            string strTableName = "iotrace_sigma2";
            string[] strFields = {  "[servo_id]",
                                    "[table_name]",
                                    "[io_name]",
                                    "[value]",
                                    "[reverse]",
                                    "[io_id]",
                                    "[group_id]",
                                    "[sigmaIII_io_id]",
                                    "[info]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }
        /// <summary>
        /// inertiaendcheck テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableinertiaendcheck(string baseFilePath)
        {
            string strTableName = "inertiaendcheck";
            string[] strFields = {  "[times]",
                                    "[min_value]",
                                    "[max_value]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// sgmtrjm テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablesgmtrjm(string baseFilePath)
        {
            string strTableName = "sgmtrjm";
            string[] strFields = {  "[sv_control_type]",
                                    "[model_inertia]",
                                    "[model_rated_torque]",
                                    "[model_max_torque]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// inertiastatus テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableinertiastatus(string baseFilePath)
        {
            JaltaviaServoKeyInfo servokeyinfo = new JaltaviaServoKeyInfo();
            JaltaviaServoKeyInfo RefservoKeyInfo = new JaltaviaServoKeyInfo();

            string strTableName = "inertiastatus";
            string[] strFields = {  "[status_id]",
                                    "[status_name_id]",
                                    "[status_name]",
                                    "[sv_control_type]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// totaltime テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTabletotaltime(string baseFilePath)
        {
            string strTableName = "totaltime";
            string[] strFields = {  "[time]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// inertiarefinfo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableinertiarefinfo(string baseFilePath)
        {
            string strTableName = "inertiarefinfo";
            string[] strFields = {  "[sv_control_type]",
                                    "[jrate_max]",
                                    "[t1_max]",
                                    "[p_name_id]",
                                    "[p_name]",
                                    "[p_unit]",
                                    "[p_unit_str]",
                                    "[p_unit_multiplier]",
                                    "[p_unit_name]",
                                    "[v_name_id]",
                                    "[v_name]",
                                    "[v_unit]",
                                    "[v_unit_str]",
                                    "[v_unit_multiplier]",
                                    "[v_unit_name]",
                                    "[a_name_id]",
                                    "[a_name]",
                                    "[a_unit]",
                                    "[a_unit_str]",
                                    "[a_unit_multiplier]",
                                    "[a_unit_name]",
                                    "[refv_name_id]",
                                    "[refv_name]",
                                    "[refv_unit]",
                                    "[refv_unit_str]",
                                    "[refv_unit_multiplier]",
                                    "[refv_unit_name]",
                                    "[reft1_name_id]",
                                    "[reft1_name]",
                                    "[reft1_unit]",
                                    "[reft1_unit_str]",
                                    "[reft1_unit_multiplier]",
                                    "[reft1_unit_name]",
                                    "[reft2_name_id]",
                                    "[reft2_name]",
                                    "[reft2_unit]",
                                    "[reft2_unit_str]",
                                    "[reft2_unit_multiplier]",
                                    "[reft2_unit_name]",
                                    "[refp_name_id]",
                                    "[refp_name]",
                                    "[refp_unit]",
                                    "[refp_unit_str]",
                                    "[refp_unit_multiplier]",
                                    "[refp_unit_name]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// tableopcondition テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTabletableopcondition(string baseFilePath)
        {
            string strTableName = "tableopcondition";
            string[] strFields;

            // DBバージョン6以降でフィールドが変わる。
            if (DBVersion < 6)
            {
                strFields = new string[]
                                {
                                    "[servo_id]",
                                    "[option_id]",
                                    "[func_type]",
                                    "[mode]",
                                    "[mode_use]",
                                    "[mode_name_id]",
                                    "[mode_name]",
                                    "[trace_area_num]",
                                    "[datalength]",
                                    "[protect]",
                                    "[target1]",
                                    "[target2]",
                                    "[target3]",
                                    "[limit]",
                                    "[control]",
                                    "[mode_type]"};
            }
            else
            {
                strFields = new string[]
                                {
                                    "[servo_id]",
                                    "[option_id]",
                                    "[func_type]",
                                    "[mode]",
                                    "[mode_use]",
                                    "[mode_name_id]",
                                    "[mode_name]",
                                    "[trace_area_num]",
                                    "[datalength]",
                                    "[protect]",
                                    "[target1]",
                                    "[target2]",
                                    "[target3]",
                                    "[limit]",
                                    "[control]",
                                    "[mode_type]",
                                    "[target4]",
                                    "[target5]"};
            }
            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }
        /// <summary>
        /// refmech テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTablerefmech(string baseFilePath)
        {
            string strTableName = "refmech";
            string[] strFields = {  "[burst]",
                                    "[smooth]",
                                    "[mav]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }

        /// <summary>
        /// convertservo テーブルデータ挿入
        /// </summary>
        /// <param name="baseFilePath">a5shbXXX.mdb</param>
        /// <returns></returns>
        private int LocalInsertTableconvertservo(string baseFilePath)
        {
            string strTableName = "convertservo";
            string[] strFields = {  "[servo_id_s]",
                                    "[option_id_s]",
                                    "[firm_id_s]",
                                    "[type_s]",
                                    "[servo_name_s]",
                                    "[para_name_s]",
                                    "[servo_id_d]",
                                    "[option_id_d]",
                                    "[type_d]",
                                    "[para_name_d]",
                                    "[group_id]"};

            return this.ExecuteInsert("[" + strTableName + "]", strFields, baseFilePath);
        }
    }
}
