using System;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia {
#else
namespace SWDBJoin64 {
#endif
    /// <summary>
    /// データベースにDLしてきたデータベースを追加する
    /// </summary>
    partial class JaltaviaInsert {

        #region テーブル中身作成関数を一元管理

        /// <summary>
        /// Pairs a source path with a destination path for a resource copy.
        /// </summary>
        struct ResourceCopyInfo {
            public string strfrom;
            public string strto;
        }

        /// <summary>
        /// Signature for functions that build a table's contents inside the given base file. The
        /// int result is an error code and 0 means success.
        /// </summary>
        private delegate int LocalCreateTable(string baseFile, string tableName);

        /// <summary>
        /// Signature for functions that insert rows from the given base file. The int result is an
        /// error code and 0 means success.
        /// </summary>
        private delegate int LocalInsertTable( string baseFile );

        #endregion


        #region 登録するDBケ-ブルを作る関数

        /// <summary>
        /// Collects the distinct base names from DBFileInfo.dbfilename into fileList, with the
        /// value set to 0. Entries already in the list are kept, and empty names are skipped. It
        /// returns 0 on success. On failure it returns the combined error code, and the list may be
        /// partly filled.
        /// </summary>
        private int LoadAddRegistFileList(ref Dictionary<string, int> fileList) {

            int returncode = 0;
            OleDbDataReader rtmpReader = null;
            string strSql = string.Empty;

            try {

                strSql = "SELECT [dbfilename] FROM [DBFileInfo]";

                // This reuses the shared command object, so it must not still have an open reader
                // on another connection.
                cmd.Connection = this.cn_add;

                cmd.CommandText = strSql;

                rtmpReader = cmd.ExecuteReader();

                while (rtmpReader.Read()) {

                    // Names are reduced with GetDBFileName, so "abc_v2" and "abc_v3" both become
                    // the key "abc".
                    string dbFileName = GetDBFileName(rtmpReader.GetValue(0).ToString());

                    if (!string.IsNullOrEmpty(dbFileName) && !fileList.ContainsKey(dbFileName)) {
                        fileList.Add(dbFileName, 0);
                    }
                }
            } catch (Exception ex) {

                returncode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;

                comm.LogWrite("LoadAddRegistFileList", string.Format("TableName=DBFileInfo ErrCode={0} SQL={1}", ex.Message, strSql));

            } finally {
                // The reader must be closed before cmd can run another statement on this
                // connection.
                if (rtmpReader != null && !rtmpReader.IsClosed) {
                    rtmpReader.Close();
                }
            }
            return returncode;
        }

        /// <summary>
        /// Cuts everything from the last underscore onward. For example, "data_01_20" gives
        /// "data_01", and "data" comes back unchanged. The input must not be null.
        /// </summary>
        public static string GetDBFileName(string fileName) {
            int index = fileName.LastIndexOf("_");
            if (index >= 0) {
                return fileName.Substring(0, index);
            } else {
                return fileName;
            }
        }
        #endregion

        /// <summary>
        /// 更新キーカラムのコラムを先に作っておく
        /// </summary>
        /// <returns></returns>
        private int AddUpdateKeyColumn() {

            // Checks every user table in cn_add. Each one is recorded in databaseTableNameList as
            // true if InsertFuncMap has an entry for it, and false if not. Tables that are
            // recorded as true and lack UPDATE_KEY_COLUMN get that column added as TEXT(128).
            int returnCode = 0;
            String messsage = "";

            try {

                this.cmd.Connection = this.cn_add;

                // コラム追加前にmessage作成のためにもテーブル名を取得しておく
                DataTable firstGetShema = this.cn_add.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                // 登録情報だけのデータがあるため登録コラム追加前テーブル名とデータの辞書作成
                for (int i = 0; i < firstGetShema.Rows.Count; i++) {

                    // テーブル名取得
                    String tableName = firstGetShema.Rows[i].ItemArray[2].ToString();

                    // テーブル名でフィルタリングしてからそのテーブルのコラム情報の取得
                    DataTable schemaOfTable = this.cn_add.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });

                    // 登録対象になるのテーブルを絞り込むため辞書に対象のテーブルがあるかどうか確認する
                    if (!InsertFuncMap.ContainsKey(tableName)) {
                        // 辞書に登録対象のテーブルが含まれていないため見つからなかった情報として追加する
                        databaseTableNameList.Add(string.Format("[{0}]", tableName), false);
                    } else {

                        // 辞書に登録対象のテーブルが見つかったためそのままの情報として登録する。
                        databaseTableNameList.Add(string.Format("[{0}]", tableName), true);

                        //登録対象のテーブルのためコラム確認
                        bool notFindColumn = true;
                        // Column 3 of the Columns schema row is COLUMN_NAME. The comparison is
                        // ordinal and case sensitive.
                        for (int columnIndex = 0; columnIndex < schemaOfTable.Rows.Count; ++columnIndex) {

                            if (schemaOfTable.Rows[columnIndex].ItemArray[3].ToString().Equals(UPDATE_KEY_COLUMN)) {
                                notFindColumn = false;
                                break;
                            }
                        }

                        // 該当テーブルにUpdateKeyColumnカラムがない場合はここでそのテーブルにカラムを追加してしまう
                        if (notFindColumn) {
                            // Only the ALTER statement is kept in messsage, so the log shows which
                            // table failed. If a failure happens before any ALTER, the message
                            // part is empty.
                            String sqlText = String.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] TEXT(128)", tableName, UPDATE_KEY_COLUMN);
                            messsage = sqlText;
                            this.cmd.CommandText = sqlText;
                            this.cmd.ExecuteNonQuery();

                        }
                    }
                }

            } catch (Exception ex) {
                // The first failure stops the loop. Tables before it may already have the column
                // and an entry in databaseTableNameList. Because the dictionary uses Add, running
                // this again in the same instance would throw on the duplicate key.
                returnCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                this.comm.LogWrite("AddUpdateKeyColumn", String.Format("{0}:{1}", messsage, ex.Message));
            }

            return returnCode;
        }

        #region DBからテーブルのコピー

        /// <summary>
        /// 追加DBのコンパクトを行う
        /// </summary>
        /// <returns></returns>
        /// <remarks>下記処理を行う
        /// 　１）追加DBをバックアップファイルに移動する。
        /// 　２）SolvelorDBAddEmpCopyを使って新たな追加DBファイルを作成する
        /// 　３）バックアップと新たな追加DBのテーブル名リストを取得する
        /// 　４）バックアップのテーブルを追加DBへコピーする（既存のテーブルは削除してから）
        /// 　５）最後にバックアップファイルを削除する。
        /// </remarks>
        public int YeDBFileCompactDB(JaltaviaIdeInfoAddCreate jaltavianet) {


            // The rebuild order matters. The live file is moved aside first so that
            // SolvelorDBAddEmpCopy can create a fresh file at addPath. Tables are then copied back
            // from the moved file.
            int returnCode = 0;
            string backupfile = "";

            // Table names are compared case-insensitively here, because Access table names ignore
            // case.
            Dictionary<string, int> releaseTablelist = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, int> addTablelist = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try {
                // The backup sits next to addPath with "Copy" added before the file name. For
                // example, C:\d\a.accdb becomes C:\d\Copya.accdb.
                backupfile = Path.Combine(Path.GetDirectoryName(addPath), string.Format("Copy{0}", Path.GetFileName(addPath)));

                // 作業用に取っておいたバックアップファイルの削除
                if (File.Exists(backupfile)) {
                    // A leftover backup from an earlier interrupted run would make File.Move
                    // throw, so it is removed first.
                    File.Delete(backupfile);
                }

                // 追加登録するDBファイル（編集中のDBファイル）のバックアップを作る
                File.Move(addPath, backupfile);

                // バックアップから永久に必要になるファイルすべてを引く抜いた情報を作る
                returnCode = jaltavianet.SolvelorDBAddEmpCopy();
                // An early return here leaves the backup in place, and addPath holds whatever
                // SolvelorDBAddEmpCopy produced. The next run deletes that backup.
                if (returnCode != 0) {
                    return returnCode;
                }

                // 登録判定するDBファイルのテーブル名リストの取得
                returnCode = GetDbTableName(backupfile, releaseTablelist);
                if (returnCode != 0) {
                    return returnCode;
                }

                // １ファイルのテーブルリスト取得、存在するか判定が必要になったためテーブル名リストを先に取り作っておく
                returnCode = GetDbTableName(this.addPath, addTablelist);
                if (returnCode != 0) {
                    return returnCode;
                }

            } catch (Exception ex) {
                // Execution continues after this catch. The connection attempt below then usually
                // fails on a missing addPath.
                returnCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                if(!backupfile.Equals("") && File.Exists(backupfile)) {
                    File.Delete(backupfile);
                }
                comm.LogWrite("YeDBFileCompactDB(NG)", "ErrCode=" + ex.Message);
            }

            OleDbConnection connection = null;
            string connetStr = String.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", this.addPath, "<DB_PASSWORD>");

            //full読み書きのためにコネクトを確保しておく
            try {
                connection = new OleDbConnection(connetStr);
                connection.Open();
            } catch {
                // An open failure is reported as ERR_AUTHORY rather than ERR_DEFAULT.
                returnCode = Jaltavianet.ErrorCode.ERR_AUTHORY | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                if (connection != null) {
                    CloseConnection(connection);
                }
                // ファイル書き出し失敗のため作成したバックアップファイルを削除して終了
                if(File.Exists(backupfile)) {
                    File.Delete(backupfile);
                }
                return returnCode;
            }

            String executeSql = "";

            int delCount = 0;
            int addCount = 0;
            int insertTotal = 0;

            try {

                // パスワードの設定を変えるかどうかは、非効率だけど「リリースのパスワード⇔セットパスワード」を毎回実行する感じにしてしまった。
                returnCode = ChangePasswordSetting(backupfile, passwdChangeType.ToRelease);
                if (returnCode != 0) {
                    return returnCode;
                }

                // バックアップファイルにすでに作成したテーブルを、作成済みファイルにインサート
                foreach (string element in releaseTablelist.Keys) {
                    // 追加登録するファイル中身から消したいテーブルを削除する
                    if (addTablelist.ContainsKey(element)) {
                        executeSql = String.Format("DROP TABLE [{0}]", element);
                        cmd.Connection = connection;
                        cmd.CommandText = executeSql;
                        cmd.ExecuteNonQuery();
                        delCount++;
                    }

                    // 追加登録するファイルに存在ないテーブルの追加
                    // Select文の[MS Access;DATABASE=があるほうの行からバックアップファイルファイルからSELECTしたデータを
                    // 生データすべて登録する
                    executeSql = String.Format("SELECT * INTO [{0}] FROM [MS Access;DATABASE={1};].[{0}]", element, backupfile);
                    cmd.CommandText = executeSql;
                    // データ件数チェック用に取得
                    int recordCount = cmd.ExecuteNonQuery();
                    // デコードに付随しているデータコード追加時にIndex作成する必要もあるため追加.
                    // テーブル名が[decdata]の場合はIndex追加処理を実施する
                    if (element == "decdata") {
                        // The indexes are created together in one transaction, so a failure rolls
                        // back every index made in this block.
                        cmd.Transaction = cmd.Connection.BeginTransaction();
                        try {
                            string[] indexcsv = new string[] { "country_id", "dec_data_id", "dec_id", "option_id", "servo_id", "ymod_id", "ymod_type" };

                            foreach(string indexname in indexcsv) {
                                // Each index takes the name of its column. A name that already
                                // exists in the file makes CREATE INDEX fail.
                                executeSql = String.Format("CREATE INDEX {1} ON [{0}] ([{1}])", element, indexname);
                                cmd.CommandText = executeSql;
                                cmd.ExecuteNonQuery();
                            }

                            cmd.Transaction.Commit();
                        } catch (Exception ex) {
                            returnCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                            cmd.Transaction.Rollback();
                            comm.LogWrite("YeDBFileCompactDB(NG)", "TargetTable=" + element + " File=" + backupfile + "ErrCode=" + ex.Message);
                            // This return skips restoring the password with ToSet. The finally
                            // block still closes the connection and keeps the backup.
                            return returnCode;
                        }
                    }
                    addCount++;
                    insertTotal += recordCount;

                    // データ量が負の場合はSQLが失敗しているためエラー
                    if (recordCount < 0) {
                        returnCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                        comm.LogWrite("YeDBFileCompactDB(NG)", "TargetTable=" + element + " File=" + backupfile + "ErrCode=" + returnCode.ToString("x4"));
                        return returnCode;
                    }
                }

                // パスワードを戻す
                returnCode = ChangePasswordSetting(backupfile, passwdChangeType.ToSet);
                if (returnCode != 0) {
                    return returnCode;
                }

            } catch (Exception ex) {
                returnCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                comm.LogWrite("YeDBFileCompactDB(NG)", " File=" + backupfile + "ErrCode=" + ex.Message);

            } finally {
                // Counts are logged on every exit path, including early returns.
                comm.LogWrite("YeDBFileCompactDB", String.Format("削除テーブル数={0} 追加テーブル数={1} 追加レコード数={2}", delCount, addCount, insertTotal));

                if (connection != null) {
                    CloseConnection(connection);
                }

                // バックアップファイルの削除
                if (returnCode == 0 && File.Exists(backupfile)) {
                    // The backup is removed only after every table was copied. After an error,
                    // addPath may hold only part of the data, so the backup is kept.
                    File.Delete(backupfile);
                }

                sw.Stop();
            }

            return returnCode;
        }

        /// <summary>
        /// データベースあちらに登録されているテーブル名取得
        /// </summary>
        /// <param name="DbFilePath">データベースファイルパス</param>
        /// <param name="tableList">テーブル名保管リスト</param>
        /// <returns>エラーコードが格納されます。</returns>
        private int GetDbTableName(string DbFilePath, Dictionary<string, int> tableList) {

            // Adds every user table name in DbFilePath to tableList. Add throws on a name the list
            // already holds, and that is reported as ERR_DEFAULT. Open failures return
            // ERR_AUTHORY.
            int retCode = 0;
            string connetStr = String.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", DbFilePath, "<DB_PASSWORD>");
            OleDbConnection connection = null;

            //full読み書きのためにコネクトを確保しておく
            try {
                connection = new OleDbConnection(connetStr);
                connection.Open();
            } catch {
                // Open時エラー
                retCode = Jaltavianet.ErrorCode.ERR_AUTHORY | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                if (connection != null) {
                    CloseConnection(connection);
                }

                return retCode;
            }

            OleDbCommand commandReader = new OleDbCommand();

            try {
                commandReader.Connection = connection;

                DataTable schemaOfDb = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                for (int i = 0; i < schemaOfDb.Rows.Count; i++) {
                    // テーブル名取得
                    String tableName = schemaOfDb.Rows[i].ItemArray[2].ToString();

                    // テーブル名保管
                    tableList.Add(tableName, 0);
                }

            } catch (Exception ex) {
                retCode = Jaltavianet.ErrorCode.ERR_DEFAULT | JaltaviaDBFilecompError.JALTAVIA_FILECOMPERR;
                comm.LogWrite("GetDbTableName", string.Format("{0} GetOleDbSchemaTable Error:{1}", DbFilePath, ex.Message));

            } finally {
                if (connection != null) {
                    CloseConnection(connection);
                }
            }
            return retCode;
        }

        /// <summary>
        /// 指定したDBのデータベースバージョンを取得する
        /// </summary>
        /// <param name="filename">確認先DB名（ファイル名）</param>
        /// <returns>dbversionに記録されている数値</returns>
        private int GetDBVer(string filename) {

            // Returns the dbversion from the DBFileInfo row whose dbfilename matches the file's
            // name exactly, including its extension. It returns 0 on any open or read error, when
            // no row matches, or when the stored text is not an integer.
            int DBVer = 0;

             string connetStr = String.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", filename, "<DB_PASSWORD>");
            string SQL = "SELECT [dbversion],[dbfilename] FROM [DBFileInfo]";
            List<string> dbver = new List<string>();
            List<string> dbname = new List<string>();
            string readfilename = "";

            OleDbConnection connection = null;

            //full読み書きのためにコネクトを確保しておく
            try {
                connection = new OleDbConnection(connetStr);
                connection.Open();

            } catch {
                //返答はしないがコネクトないとき閉じる
                if (connection != null) {
                    connection.Close();
                }

                return DBVer;
            }

            OleDbDataReader dr = null;

            // SQL文を実行してバージョン取得
            try {
                OleDbCommand cmd = new OleDbCommand(SQL, connection);
                dr = cmd.ExecuteReader();

                while (dr.Read()) {

                    // バージョンが異なる同名の2ファイルが読み込まれる事はないので、それぞれの値はクリアしない
                    dbver.Add(dr.GetString(0));     // dbversion  値はString型
                    dbname.Add(dr.GetString(1));    // dbfilename

                }
            } catch {

                // 返答はしないが読み込みとかでエラー出ているので読み込みだけ閉じる
                if (dr != null) {
                    dr.Close();
                }

                //返答はしないがコネクトないとき閉じる
                if (connection != null) {
                    connection.Close();
                }

                return DBVer;

            }

            if (dr != null) {
                dr.Close();
            }

            //返答はしないがコネクトないとき閉じる
            if (connection != null) {
                connection.Close();
            }

            readfilename = Path.GetFileName(filename);

            // The first matching row wins. The comparison is case sensitive.
            for (int i = 0; i < dbver.Count(); i++) {
                if (readfilename == dbname[i]) {
                    int.TryParse(dbver[i], out DBVer);
                    break;
                }
            }

            return DBVer;

        }


        #endregion


        /// <summary>
        /// Rows are inserted into [manual] using these bracketed columns, read from baseFilePath
        /// through ExecuteInsert.
        /// </summary>
        private int LocalInsertTablemanual(string baseFilePath) {

            string tableName = "manual";
            String[] tablecoulmLocal = {
                                       "[manual_id]",
                                       "[servo_id]",
                                       "[option_id]",
                                       "[manual_path]"
                                   };

            return ExecuteInsert("[" + tableName + "]", tablecoulmLocal, baseFilePath);
        }

        /// <summary>
        /// Same pattern as manual, with ymod_id, ymod_type, ymod_ver and change_type added to
        /// identify the module manual.
        /// </summary>
        private int LocalInsertTableymodmanual(string baseFilePath) {

            string tableName = "ymodmanual";
            String[] tablecoulmLocal = {
                                       "[manual_id]",
                                       "[servo_id]",
                                       "[option_id]",
                                       "[ymod_id]",
                                       "[ymod_type]",
                                       "[ymod_ver]",
                                       "[change_type]",
                                       "[manual_path]"
                                   };
            return ExecuteInsert("[" + tableName + "]", tablecoulmLocal, baseFilePath);
        }
        /// <summary>
        /// Each setting takes three columns, fixed_id, digit and size, for station address,
        /// transmission bytes, offset address and data size.
        /// </summary>
        private int LocalInsertTableOtherStationMonitorInfo(string baseFilePath) {

            string tableName = "OtherStationMonitorInfo";
            String[] tablecoulmLocal = {
                                       "[servo_id]",
                                       "[option_id]",
                                       "[station_id]",
                                       "[station_name_id]",
                                       "[station_name]",
                                       "[station_address_fixed_id]",
                                       "[station_address_digit]",
                                       "[station_address_size]",
                                       "[transmission_bytes_fixed_id]",
                                       "[transmission_bytes_digit]",
                                       "[transmission_bytes_size]",
                                       "[offset_address_fixed_id]",
                                       "[offset_address_digit]",
                                       "[offset_address_size]",
                                       "[data_size_fixed_id]",
                                       "[data_size_digit]",
                                       "[data_size_size]",
                                   };
            return ExecuteInsert("[" + tableName + "]", tablecoulmLocal, baseFilePath);
        }
        /// <summary>
        /// Each setting takes three columns, fixed_id, digit and size, for bit position and
        /// selected station.
        /// </summary>
        private int LocalInsertTableOtherStationMonitorIOInfo(string baseFilePath) {

            string tableName = "OtherStationMonitorIOInfo";
            String[] tablecoulmLocal = {
                                       "[servo_id]",
                                       "[option_id]",
                                       "[io_id]",
                                       "[io_name_id]",
                                       "[io_name]",
                                       "[io_type]",
                                       "[bit_position_fixed_id]",
                                       "[bit_position_digit]",
                                       "[bit_position_size]",
                                       "[select_station_fixed_id]",
                                       "[select_station_digit]",
                                       "[select_station_size]",
                                       "[mon_fixed_id]",
                                   };
            return ExecuteInsert("[" + tableName + "]", tablecoulmLocal, baseFilePath);
        }
        /// <summary>
        /// Each setting takes three columns, fixed_id, digit and size, for allocation location and
        /// polarity.
        /// </summary>
        private int LocalInsertTableOtherStationMonitorSignalInfo(string baseFilePath) {

            string tableName = "OtherStationMonitorSignalInfo";
            String[] tablecoulmLocal = {
                                       "[servo_id]",
                                       "[option_id]",
                                       "[signal_id]",
                                       "[signal_name_id]",
                                       "[signal_name]",
                                       "[signal_type]",
                                       "[allocation_location_fixed_id]",
                                       "[allocation_location_digit]",
                                       "[allocation_location_size]",
                                       "[polarity_fixed_id]",
                                       "[polarity_digit]",
                                       "[polarity_size]",
                                       "[mon_fixed_id]",
                                   };
            return ExecuteInsert("[" + tableName + "]", tablecoulmLocal, baseFilePath);
        }


        /// <summary>データベースDBYSDBVERSION登録種別</summary>
        private enum DBInsertType : int {
            // ふつうに新規で挿入
            NewRecod = 0,
            // Yeddbの情報を優先してUPDATE
            UpdateRecode = 1
        }

        // パスワード変更用。「リリースパスワード⇔自作パスワード」の設定を切り替える用
        private enum passwdChangeType : uint {
            /// <summary>
            /// ToRelease is applied before the table copy and ToSet after it, so the two are used
            /// as a pair.
            /// </summary>
            ToRelease = 1,
            ToSet = 2,
        }
    }
}
