using System.Data.OleDb;
using System.Collections;
using System.IO;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    partial class JaltaviaInsert
    {
        #region メソッド

        /// <summary>
        /// Copies FparaName rows into the base database; the bracketed column names are passed as
        /// written, so reserved words like [name] stay quoted.
        /// </summary>
        private int LocalInsertTablefparaname(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "FparaName";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[servo_id]",
										   "[ymod_id]",
										   "[ymod_type]",
										   "[ymod_ver]",
										   "[option_id]",
										   "[func_no]",
										   "[name_id]",
										   "[country_id]",
										   "[name]",
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }


        private int LocalInsertTablefparaslotregister(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "FparaSlotRegister";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[servo_id]",
										   "[ymod_id]",
										   "[ymod_type]",
										   "[ymod_ver]",
										   "[option_id]",
										   "[func_no]",
										   "[com_start_addr]",
										   "[com_size]",
										   "[first_axis_start_addr]",
										   "[first_axis_size]",
										   "[axis_offset]",
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;

        }


        /// <summary>
        /// The column order is the order handed to ExecuteInsert; adding or removing a column
        /// requires the same column to exist in both databases.
        /// </summary>
        private int LocalInsertTableymodfpara(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "YmodFpara";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[func_no]",
										   "[parameter_id]",

										    "[servo_id]",
										    "[option_id]",
										    "[ymod_id]",
										    "[ymod_type]",
										   "[ymod_ver]",
										   "[model_type]",
										   "[change_type]",
										   "[name_id]",
										   "[name]",
										   "[list_id]",
										   "[list_num]",
										   "[size]",
										   "[start_address]",
										   "[offsetbyte]",
										   "[offsetbit]",
										   "[validbit]",
										   "[num]",
										   "[max]",
										   "[min]",
										   "[max_check]",
										   "[min_check]",
										   "[initial_value]",
										   "[unit_str_id]",
										   "[unit]",
										   "[unit_multiplier]",
										   "[unit_name]",
										   "[isEditable]",
										   "[isVisible]",
										   "[isReadOnly]",
										   "[flash]",
										   "[dispType]",
										   "[access_level]",
										   "[sv_control_type]",
										   "[effective_timing]",
										   "[safetyClassify]",
										   "[help_id]"
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;

        }


        /// <summary>
        /// Unlike the fixed-column methods, this copies a table named by the caller through
        /// ExecuteCreate, with no column list.
        /// </summary>
        private int LocalInsertTable_Fpara(string baseFilePath, string tableName)
        {
            /* テーブル名取得    */
            string tablename = tableName;

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteCreate("["+tablename+"]" , baseFilePath);

            return iRet;
        }


        /// <summary>
        /// Same parameter columns as YmodFpara, but keyed by firm_id instead of the ymod_* and
        /// model_type columns.
        /// </summary>
        private int LocalInsertTablefirmfpara(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "FirmFpara";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[func_no]"				,
										   "[parameter_id]"			,

										   "[firm_id]"				,
										   "[servo_id]"				,
										   "[option_id]"			,
										   "[change_type]"			,

										   "[name_id]"				,
										   "[name]"					,
										   "[list_id]"				,
										   "[list_num]"				,
										   "[size]"					,
										   "[start_address]"		,
										   "[offsetbyte]"			,
										   "[offsetbit]"			,
										   "[validbit]"				,
										   "[num]"					,
										   "[max]"					,
										   "[min]"					,
										   "[max_check]"			,
										   "[min_check]"			,
										   "[initial_value]"		,
										   "[unit_str_id]"			,
										   "[unit]"					,
										   "[unit_multiplier]"		,
										   "[unit_name]"			,
										   "[isEditable]"			,
										   "[isVisible]"			,
										   "[isReadOnly]"			,
										   "[flash]"				,
										   "[dispType]"				,
										   "[access_level]"			,
										   "[sv_control_type]"		,
										   "[effective_timing]"		,
										   "[safetyClassify]"       ,
										   "[help_id]"
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }

        private int LocalInsertTablefirmfparaslotregister(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "FirmFparaSlotRegister";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[firm_id]"              ,
										   "[servo_id]"             ,
										   "[option_id]"            ,
										   "[change_type]"          ,

										   "[func_no]"              ,
										   "[com_start_addr]"       ,
										   "[com_size]"             ,
										   "[first_axis_start_addr]",
										   "[first_axis_size]"      ,
										   "[axis_offset]"
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;

        }

        private int LocalInsertTableymodfparaslotregister(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "YmodFparaSlotRegister";

            /* カラム名取得  */
            string[] columnnames = {
											"[servo_id]"             ,
										    "[ymod_id]"              ,
										    "[ymod_type]"            ,
										    "[ymod_ver]"             ,
										    "[option_id]"            ,
										   "[model_type]"           ,
										   "[change_type]"          ,

										   "[func_no]"              ,
										   "[com_start_addr]"       ,
										   "[com_size]"             ,
										   "[first_axis_start_addr]",
										   "[first_axis_size]"      ,
										   "[axis_offset]"
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;

        }

        /// <summary>
        /// Same as LocalInsertTable_Fpara: the table name comes from the caller and is bracketed
        /// here before ExecuteCreate.
        /// </summary>
        private int LocalInsertTable_Fparaslotregister(string baseFilePath, string tableName)
        {
            /* テーブル名取得    */
            string tablename = tableName;

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteCreate("[" + tablename + "]", baseFilePath);

            return iRet;
        }


        /// <summary>
        /// Combines the key columns of both FirmFpara and YmodFpara, so rows can carry either
        /// firm_id or the ymod_* identifiers.
        /// </summary>
        private int LocalInsertTableoptionfpara(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "OptionFpara";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[func_no]"				,
										   "[parameter_id]"			,

										    "[firm_id]"             ,
										    "[servo_id]"		    ,
										    "[option_id]"			,
										    "[ymod_id]"				,
										    "[ymod_type]"			,
										    "[ymod_ver]"			,
										    "[model_type]"			,
										    "[change_type]"			,

										   "[name_id]"				,
										   "[name]"					,
										   "[list_id]"				,
										   "[list_num]"				,
										   "[size]"					,
										   "[start_address]"		,
										   "[offsetbyte]"			,
										   "[offsetbit]"			,
										   "[validbit]"				,
										   "[num]"					,
										   "[max]"					,
										   "[min]"					,
										   "[max_check]"			,
										   "[min_check]"			,
										   "[initial_value]"		,
										   "[unit_str_id]"			,
										   "[unit]"					,
										   "[unit_multiplier]"		,
										   "[unit_name]"			,
										   "[isEditable]"			,
										   "[isVisible]"			,
										   "[isReadOnly]"			,
										   "[flash]"				,
										   "[dispType]"				,
										   "[access_level]"			,
										   "[sv_control_type]"		,
										   "[effective_timing]"		,
										   "[safetyClassify]"       ,
										   "[help_id]"
											 
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;

        }

        private int LocalInsertTableoptionfparaslotregister(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "OptionFparaSlotRegister";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[servo_id]"             ,
										   "[ymod_id]"              ,
										   "[ymod_type]"            ,
										   "[ymod_ver]"             ,
										   "[firm_id]"              ,
			                               "[option_id]"            ,
										   "[model_type]"           ,
										   "[change_type]"          ,
										   "[func_no]"              ,
										   "[com_start_addr]"       ,
										   "[com_size]"             ,
										   "[first_axis_start_addr]",
										   "[first_axis_size]"      ,
										   "[axis_offset]"
									   };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }

        private int LocalInsertTableOptionWizardIO(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "OptionWizardIO";

            /* カラム名取得  */
            string[] columnnames;
            // For DBVersion 4 through 9 the OptionWizardIO table carries an extra [mode] column;
            // every other value, including versions above 9, copies the list without it.
            if (4 == DBVersion || 5 == DBVersion || 6 == DBVersion || 7 == DBVersion || 8 == DBVersion || 9 == DBVersion)
            {
                // This list must match the source and base table schemas for the 4..9 range,
                // because ExecuteInsert builds the statement from these names.
                columnnames = new string[]{
                                           "[option_id]"			,
										  "[option_type]"			,

										  "[group]"					,
										  "[id]"					,
										  "[firm_id]"				,
										  "[ymod_id]"				,
										  "[ymod_type]"				,
										  "[ymod_firm_id]"			,
										  "[change_type]"			,
										  "[name]"					,
										  "[fixed_id]"				,
										  "[digit]"					,
										  "[reverse]"				,
										  "[initial_value]"			,
										  "[string]"				,
										  "[mark]"					,
										  "[ExtAxis]"				,
										  "[mode]"
									      };
            }
            else
            {
                columnnames = new string[]{
                                           "[option_id]"			,
										  "[option_type]"			,

										  "[group]"					,
										  "[id]"					,
										  "[firm_id]"				,
										  "[ymod_id]"				,
										  "[ymod_type]"				,
										  "[ymod_firm_id]"			,
										  "[change_type]"			,
										  "[name]"					,
										  "[fixed_id]"				,
										  "[digit]"					,
										  "[reverse]"				,
										  "[initial_value]"			,
										  "[string]"				,
										  "[mark]"					,
										  "[ExtAxis]"
									      };

            }

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }
        private int LocalInsertTableOptionIOChkMon(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "OptionIOChkMon";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[option_id]"			,
										  "[option_type]"			,

										  "[io_id]"					,
										  "[firm_id]"				,
										  "[ymod_id]"				,
										  "[ymod_type]"				,
										  "[ymod_firm_id]"			,
										  "[change_type]"			,
										  "[pinname_id]"			,
										  "[pinname]"				,
										  "[io_type]"				,
										  "[fixed_id]"				,
										  "[alloc]"					,
										  "[logicalname_id]"		,
										  "[logicalname]"			,
										  "[forced_type]"			,
										  "[forced_address]"		,
										  "[forced_bit]"
									      };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }

        private int LocalInsertTableOptionIOstsMon(string baseFilePath)
        {
            /* テーブル名取得    */
            string tablename = "OptionIOstsMon";

            /* カラム名取得  */
            string[] columnnames = {
                                           "[option_id]"			,
										  "[option_type]"			,

											"[firm_id]"				,
										  "[ymod_id]"				,
										  "[ymod_type]"				,
										  "[ymod_firm_id]"			,
										  "[change_type]"			,
										  "[logicalname]"			,
										  "[fixed_id]"
									      };

            /* SQL SELECT文書き換え処理   */
            int iRet = this.ExecuteInsert("[" + tablename + "]", columnnames, baseFilePath);

            return iRet;
        }

        private void GetResourceInfo(string strdir, System.Collections.ArrayList filenamelist)
        {
            // ResourceCopyInfo is allocated once before the loop, so every entry added to
            // ResourceFileList is the same tmp value being overwritten; whether the list ends up
            // with distinct copies depends on ResourceCopyInfo being a struct (copied on Add) or a
            // class (shared reference).
            ResourceCopyInfo tmp = new ResourceCopyInfo();

            foreach (string filename in filenamelist)
            {
                // Empty names are skipped so a blank entry never turns into a bare folder path
                // ending in a backslash.
                if (filename != "")
                {
                    tmp.strfrom = strdir + "\\" + filename;
                    // The destination keeps the source file name and always lands in
                    // comm.strDatFolder, so two sources with the same file name write to the same
                    // target.
                    tmp.strto = comm.strDatFolder + "\\" + filename;

                    ResourceFileList.Add(tmp);
                }

            }

        }

        private int LocalCopyResourceFile(ref string filename)
        {
            int iRet = 0;

            try
            {
                foreach (ResourceCopyInfo tmp in ResourceFileList)
                {
                    // filename is updated before each copy, so on return it names the last file
                    // attempted; after an error it points at the failing or missing file.
                    filename = tmp.strfrom;
                    if (File.Exists(tmp.strfrom))
                    {
                        // The third argument true overwrites an existing target file instead of
                        // throwing.
                        File.Copy(tmp.strfrom, tmp.strto, true);
                    }
                    else
                    {
                        // A missing source does not stop the loop: the remaining files are still
                        // copied, and the method returns 739115125 unless a later exception
                        // replaces it with 739115126.
                        iRet = 739115125;
                    }
                }
            }
            catch
            {
                // Any exception from File.Copy ends the whole loop at that file; files already
                // copied stay in place.
                iRet = 739115126;
            }

            return iRet;
        }

        /// <summary>
        /// Returns the registry lookup's error code unchanged when it fails; in that case
        /// ideinfoaddpath is left as the caller passed it.
        /// </summary>
        private int GetIdeInfoAddPath(ref string ideinfoaddpath)
        {
            int iRet = 0;

            /* レジストリ情報取得    */
            iRet = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);

            if (0 != iRet)
            {
                return iRet;
            }

            /* ファイル名だけ追加する   */
            ideinfoaddpath = comm.strDatabaseFolder + "\\IdeInfoAdd.mdb";

            /* ファイル存在チェック	 */
            if (!File.Exists(ideinfoaddpath))
            {
                iRet = 739115121;
            }

            return iRet;
        }

        /// <summary>
        /// Tolerates null so cleanup code can call it whether or not the reader was ever created.
        /// </summary>
        void CloseDataReader(OleDbDataReader rd)
        {
            if (rd != null)
            {
                rd.Close();
            }
        }

        void CloseConnection(OleDbConnection cn)
        {
            if (cn != null)
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Mode=Share Exclusive is needed because the ACE provider only accepts ALTER DATABASE
        /// PASSWORD on a database opened exclusively; any other open connection to the file makes
        /// the Open fail.
        /// </summary>
        private int ChangePasswordSetting(string filePath, passwdChangeType type)
        {
            int iRet = 0;

            /* 文字列の作成  */
            string strConnect = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Mode=Share Exclusive;Jet OLEDB:Database Password={1};", filePath, "DB_PASSWORD_PLACEHOLDER");
            string sql_alter = "";

            try
            {
                /* データベースに接続  */
                cn_base.ConnectionString = strConnect;
                cn_base.Open();

                /* SQL ALTER文作成   */
                if (type == passwdChangeType.ToRelease)
                {
                    // ToRelease swaps the current password for NULL, which removes it; the opening
                    // connection string must therefore carry the current password.
                    sql_alter = "ALTER DATABASE PASSWORD NULL DB_PASSWORD_PLACEHOLDER";
                }
                else
                {
                    // Any type other than ToRelease sets the password from NULL, so this branch
                    // expects the file to currently have no password.
                    sql_alter = "ALTER DATABASE PASSWORD DB_PASSWORD_PLACEHOLDER NULL";
                }

                cmd.Connection = cn_base;
                cmd.CommandText = sql_alter;

                cmd.ExecuteNonQuery();

                // The connection is closed on success and on failure alike, so the file is not
                // left exclusively locked for the following steps.
                CloseConnection(cn_base);
            }
            catch
            {
                // Failures in opening, in the ALTER statement or in closing all collapse into the
                // single code 739115122.
                iRet = 739115122;
                CloseConnection(cn_base);
                return iRet;
            }
            return iRet;
        }
        #endregion
    }
}
