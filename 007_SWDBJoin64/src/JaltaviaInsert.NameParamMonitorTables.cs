#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// JALTAVIAデータをデータベースに登録するクラス。
    /// </summary>
    partial class JaltaviaInsert
    {
        /// <summary>
        /// convertinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableconvertinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "convertinfo";
            // フィールド名
            string[] fieldName =
            {
                "[group_id]",
                "[para_no]",
                "[position_meaning]",
                "[position]",
                "[type]",
                "[func_1]",
                "[para_1]",
                "[position_1]",
                "[calc_1]",
                "[func_2]",
                "[para_2]",
                "[position_2]",
                "[calc_2]",
                "[func_3]",
                "[para_3]",
                "[position_3]",
                "[calc_3]",
                "[func_4]",
                "[para_4]",
                "[position_4]",
                "[calc_4]",
                "[func_5]",
                "[para_5]",
                "[position_5]",
                "[calc_5]",
                "[func_6]",
                "[para_6]",
                "[position_6]",
                "[calc_6]",
                "[func_7]",
                "[para_7]",
                "[position_7]",
                "[calc_7]",
                "[func_8]",
                "[para_8]",
                "[position_8]",
                "[calc_8]",
                "[func_9]",
                "[para_9]",
                "[position_9]",
                "[calc_9]",
                "[func_10]",
                "[para_10]",
                "[position_10]",
                "[calc_10]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// paranameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableparaname(string baseFilePath)
        {
            // テーブル名
            string tableName = "paraname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[name_id]",
                "[parameter_id]",
                "[country_id]",
                "[parameter_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// decdataテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTabledecdata(string baseFilePath)
        {
            // テーブル名
            string tableName = "decdata";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[dec_id]",
                "[dec_data_id]",
                "[country_id]",
                "[dec_num]",
                "[dec_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// paracategoryテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableparacategory(string baseFilePath)
        {
            // テーブル名
            string tableName = "paracategory";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[category_id]",
                "[country_id]",
                "[category_name_id]",
                "[category_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// nibble_ex_nameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablenibble_ex_name(string baseFilePath)
        {
            // テーブル名
            string tableName = "nibble_ex_name";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[name_id]",
                "[country_id]",
                "[name_str]",
                "[fixed_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// moncategoryテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablemoncategory(string baseFilePath)
        {
            // テーブル名
            string tableName = "moncategory";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[category_name_id]",
                "[category_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// monnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablemonname(string baseFilePath)
        {
            // テーブル名
            string tableName = "monname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[mon_name_id]",
                "[monitor_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// monbitテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablemonbit(string baseFilePath)
        {
            // テーブル名
            string tableName = "monbit";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[onoff_content_id]",
                "[onoff_content]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// alarmnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablealarmname(string baseFilePath)
        {
            // テーブル名
            string tableName = "alarmname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[alarm_name_id]",
                "[country_id]",
                "[alarm_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// logicalnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablelogicalname(string baseFilePath)
        {
            // テーブル名
            string tableName = "logicalname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[logical_name_id]",
                "[logical_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// physicalnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablephysicalname(string baseFilePath)
        {
            // テーブル名
            string tableName = "physicalname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[physical_name_id]",
                "[physical_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// analogtracenameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableanalogtracename(string baseFilePath)
        {
            // テーブル名
            string tableName = "analogtracename";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[target_name_id]",
                "[country_id]",
                "[target_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// iotracenameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableiotracename(string baseFilePath)
        {
            // テーブル名
            string tableName = "iotracename";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[io_name_id]",
                "[io_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// reftypenameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablereftypename(string baseFilePath)
        {
            // テーブル名
            string tableName = "reftypename";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[reftype_id]",
                "[reftype_name]",
                "[sv_control_type]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// refinertianameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablerefinertianame(string baseFilePath)
        {
            // テーブル名
            string tableName = "refinertianame";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[country_id]",
                "[reftype_name_id]",
                "[reftype_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// refpulsestringテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablerefpulsestring(string baseFilePath)
        {
            // テーブル名
            string tableName = "refpulsestring";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[pulse_id]",
                "[pulse_string]",
                "[logic_id]",
                "[logic_string]",
                "[multi_id]",
                "[multi_string]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// cstringテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablecstring(string baseFilePath)
        {
            // テーブル名
            string tableName = "cstring";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[c]",
                "[c_string]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// directionstringテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTabledirectionstring(string baseFilePath)
        {
            // テーブル名
            string tableName = "directionstring";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[type]",
                "[direction]",
                "[direction_string]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// oneparamodenameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableoneparamodename(string baseFilePath)
        {
            // テーブル名
            string tableName = "oneparamodename";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[modename_id]",
                "[modename]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// pinnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablepinname(string baseFilePath)
        {
            // テーブル名
            string tableName = "pinname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[pinname_id]",
                "[pinname]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// noalloclogicalnameテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablenoalloclogicalname(string baseFilePath)
        {
            // テーブル名
            string tableName = "noalloclogicalname";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[logicalname_id]",
                "[logicalname]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// indexpositionテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableindexposition(string baseFilePath)
        {
            // テーブル名
            string tableName = "indexposition";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]",
                "[extension_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// indexpoutテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableindexpout(string baseFilePath)
        {
            // テーブル名
            string tableName = "indexpout";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[servopack_data]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// indexeventテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableindexevent(string baseFilePath)
        {
            // テーブル名
            string tableName = "indexevent";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[sel_flag]",
                "[sel_no]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmindexpositionテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmindexposition(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmindexposition";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[firm_id]",
                "[change_type]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]",
                "[extension_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodindexpositionテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodindexposition(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodindexposition";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]",
                "[extension_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmindexpoutテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmindexpout(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmindexpout";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[firm_id]",
                "[change_type]",
                "[Id]",
                "[box_item]",
                "[display_format]",
                "[servopack_data]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodindexpoutテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodindexpout(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodindexpout";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[Id]",
                "[box_item]",
                "[display_format]",
                "[servopack_data]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmindexeventテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmindexevent(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmindexevent";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[firm_id]",
                "[change_type]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[sel_flag]",
                "[sel_no]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodindexeventテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodindexevent(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodindexevent";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[country_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[id]",
                "[box_item]",
                "[display_format]",
                "[value_flag]",
                "[sel_flag]",
                "[sel_no]",
                "[min_value]",
                "[max_value]",
                "[default_value]",
                "[servopack_data]",
                "[unit_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[default_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// disptextテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTabledisptext(string baseFilePath)
        {
            // テーブル名
            string tableName = "disptext";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[country_id]",
                "[disp_text_id]",
                "[disp_text]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// funcidテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefuncid(string baseFilePath)
        {
            // テーブル名
            string tableName = "funcid";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[func_id]",
                "[address]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firm_funcidテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirm_funcid(string baseFilePath)
        {
            // テーブル名
            string tableName = "firm_funcid";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[change_type]",
                "[firm_id]",
                "[func_id]",
                "[address]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymod_funcidテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymod_funcid(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymod_funcid";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[change_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[func_id]",
                "[address]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// funcmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefuncmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "funcmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[mode_id]",
                "[mode_value]",
                "[wait_time]",
                "[effective_timing]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firm_funcmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirm_funcmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "firm_funcmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[firm_id]",
                "[change_type]",
                "[mode_id]",
                "[mode_value]",
                "[wait_time]",
                "[effective_timing]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymod_funcmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymod_funcmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymod_funcmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[mode_id]",
                "[mode_value]",
                "[wait_time]",
                "[effective_timing]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// opmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableopmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "opmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[mode_id]",
                "[mode_value]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firm_opmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirm_opmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "firm_opmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[firm_id]",
                "[change_type]",
                "[mode_id]",
                "[mode_value]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymod_opmodeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymod_opmode(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymod_opmode";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[mode_id]",
                "[mode_value]",
                "[use_flag]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// Firmsfuncテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFirmsfunc(string baseFilePath)
        {
            // テーブル名
            string tableName = "Firmsfunc";
            // フィールド名
            string[] fieldName =
            {
                "[firm_id]",
                "[powerrating_id]",
                "[change_type]",
                "[sfunction_id]",
                "[Offline_flag]",
                "[servo_id]",
                "[option_id]",
                "[sfunction_name_id]",
                "[sfunction_name]",
                "[use_flag]",
                "[access_level]",
                "[encoder_mask]",
                "[svctrl_inv_mask]",
                "[reg_spec_ver]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// Ymodsfuncテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableYmodsfunc(string baseFilePath)
        {
            // テーブル名
            string tableName = "Ymodsfunc";
            // フィールド名
            string[] fieldName =
            {
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[sfunction_id]",
                "[Offline_flag]",
                "[servo_id]",
                "[option_id]",
                "[sfunction_name_id]",
                "[sfunction_name]",
                "[use_flag]",
                "[access_level]",
                "[encoder_mask]",
                "[svctrl_inv_mask]",
                "[reg_spec_ver]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// FuncTypeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFuncType(string baseFilePath)
        {
            // テーブル名
            string tableName = "FuncType";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[sfunction_id]",
                "[type]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// Firmfunctypeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFirmfunctype(string baseFilePath)
        {
            // テーブル名
            string tableName = "Firmfunctype";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[firm_id]",
                "[change_type]",
                "[sfunction_id]",
                "[type]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// Ymodfunctypeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableYmodfunctype(string baseFilePath)
        {
            // テーブル名
            string tableName = "Ymodfunctype";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[sfunction_id]",
                "[type]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// FirmUParaテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFirmUPara(string baseFilePath)
        {
            // テーブル名
            string tableName = "FirmUPara";
            // フィールド名
            string[] fieldName =
            {
                "[FirmUPara_id]",
                "[firm_id]",
                "[servo_id]",
                "[option_id]",
                "[change_type]",
                "[user_constant]",
                "[category_name_id]",
                "[category_name]",
                "[parameter_name_id]",
                "[parameter_name]",
                "[nibble_data_id]",
                "[dec_data_id]",
                "[decdata_num]",
                "[volatile_address]",
                "[nonvolatile_address]",
                "[ExtAxis]",
                "[size]",
                "[max]",
                "[min]",
                "[max_check]",
                "[min_check]",
                "[initial_value]",
                "[unit_str_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[edit_type]",
                "[disp_type]",
                "[user_level]",
                "[access_level]",
                "[sv_control_type]",
                "[control_mode]",
                "[effective_timing]",
                "[fixed_id]",
                "[parameter_help]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// YmodUParaテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableYmodUPara(string baseFilePath)
        {
            // テーブル名
            string tableName = "YmodUPara";
            // フィールド名
            string[] fieldName =
            {
                "[YmodUPara_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[servo_id]",
                "[option_id]",
                "[model_type]",
                "[change_type]",
                "[user_constant]",
                "[category_name_id]",
                "[category_name]",
                "[parameter_name_id]",
                "[parameter_name]",
                "[nibble_data_id]",
                "[dec_data_id]",
                "[decdata_num]",
                "[volatile_address]",
                "[nonvolatile_address]",
                "[ExtAxis]",
                "[size]",
                "[max]",
                "[min]",
                "[max_check]",
                "[min_check]",
                "[initial_value]",
                "[unit_str_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[edit_type]",
                "[disp_type]",
                "[user_level]",
                "[access_level]",
                "[sv_control_type]",
                "[control_mode]",
                "[effective_timing]",
                "[fixed_id]",
                "[parameter_help]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// control_typeテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablecontrol_type(string baseFilePath)
        {
            // テーブル名
            string tableName = "control_type";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[type_id]",
                "[mask_value]",
                "[type_name_id]",
                "[type_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// nibble_exテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablenibble_ex(string baseFilePath)
        {
            // テーブル名
            string tableName = "nibble_ex";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[nibble_data_id]",
                "[pos]",
                "[size]",
                "[initial_value]",
                "[access_level]",
                "[nibble_name_id]",
                "[nibble_name]",
                "[content_id]",
                "[fixed_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// nibble_ex_contentテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablenibble_ex_content(string baseFilePath)
        {
            // テーブル名
            string tableName = "nibble_ex_content";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[content_id]",
                "[content_value]",
                "[access_level]",
                "[content_name_id]",
                "[content_name]",
                "[message_id]",
                "[message_str]",
                "[message_type]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// NibbleSwitchInfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableNibbleSwitchInfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "NibbleSwitchInfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[func_id]",
                "[fixed_id]",
                "[digit]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmnibbleswitchinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmnibbleswitchinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmnibbleswitchinfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[firm_id]",
                "[change_type]",
                "[func_id]",
                "[fixed_id]",
                "[digit]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodnibbleswitchinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodnibbleswitchinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodnibbleswitchinfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[func_id]",
                "[fixed_id]",
                "[digit]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// FirmMonテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFirmMon(string baseFilePath)
        {
            // テーブル名
            string tableName = "FirmMon";
            // フィールド名
            string[] fieldName =
            {
                "[monitor_id]",
                "[servo_id]",
                "[firm_id]",
                "[change_type]",
                "[user_constant]",
                "[category_name_id]",
                "[category_name]",
                "[monitor_name_id]",
                "[monitor_name]",
                "[display_type]",
                "[on_content_id]",
                "[on_content]",
                "[off_content_id]",
                "[off_content]",
                "[unit_str_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[size]",
                "[bit_position]",
                "[address]",
                "[access_level]",
                "[sv_control_type]",
                "[fixed_id]",
                "[parameter_help]",
                "[dec_data_id]",
                "[decdata_num]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// YmodMonテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableYmodMon(string baseFilePath)
        {
            // テーブル名
            string tableName = "YmodMon";
            // フィールド名
            string[] fieldName =
            {
                "[monitor_id]",
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[user_constant]",
                "[category_name_id]",
                "[category_name]",
                "[monitor_name_id]",
                "[monitor_name]",
                "[display_type]",
                "[on_content_id]",
                "[on_content]",
                "[off_content_id]",
                "[off_content]",
                "[unit_str_id]",
                "[unit]",
                "[unit_multiplier]",
                "[unit_name]",
                "[size]",
                "[bit_position]",
                "[address]",
                "[access_level]",
                "[sv_control_type]",
                "[fixed_id]",
                "[parameter_help]",
                "[dec_data_id]",
                "[decdata_num]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// MeaningMonInfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableMeaningMonInfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "MeaningMonInfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[func_id]",
                "[fixed_id]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmMeaningMonInfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmMeaningMonInfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmMeaningMonInfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[firm_id]",
                "[change_type]",
                "[func_id]",
                "[fixed_id]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodMeaningMonInfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodMeaningMonInfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodMeaningMonInfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[func_id]",
                "[fixed_id]",
                "[value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// MeaningMonGrpテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableMeaningMonGrp(string baseFilePath)
        {
            // テーブル名
            string tableName = "MeaningMonGrp";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[grp_id]",
                "[func_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmMeaningMonGrpテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmMeaningMonGrp(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmMeaningMonGrp";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[firm_id]",
                "[change_type]",
                "[grp_id]",
                "[func_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodMeaningMonGrpテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodMeaningMonGrp(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodMeaningMonGrp";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[grp_id]",
                "[func_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// sigmawinMonitorIDテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablesigmawinMonitorID(string baseFilePath)
        {
            // テーブル名
            string tableName = "sigmawinMonitorID";
            // フィールド名
            string[] fieldName =
            {
                "[monitor_id]",
                "[category_name_id]",
                "[category_name]",
                "[display_type]",
                "[monitor_name_id]",
                "[display_order]",
                "[monitor_name]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// FirmDispAlarmテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableFirmDispAlarm(string baseFilePath)
        {
            // テーブル名
            string tableName = "FirmDispAlarm";
            // フィールド名
            string[] fieldName =
            {
                "[firm_id]",
                "[servo_id]",
                "[change_type]",
                "[alarm_code]",
                "[indexer_alarm_code]",
                "[alarm_display]",
                "[alarm_type]",
                "[alarm_level]",
                "[alarm_category_id]",
                "[alarm_category]",
                "[alarm_name_id]",
                "[alarm_name]",
                "[alarm_meaning_id]",
                "[alarm_meaning]",
                "[alo]",
                "[sv_control_type]",
                "[fixed_id]",
                "[help_path]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// YmodDispAlarmテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableYmodDispAlarm(string baseFilePath)
        {
            // テーブル名
            string tableName = "YmodDispAlarm";
            // フィールド名
            string[] fieldName =
            {
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[servo_id]",
                "[change_type]",
                "[alarm_code]",
                "[indexer_alarm_code]",
                "[alarm_display]",
                "[alarm_type]",
                "[alarm_level]",
                "[alarm_category_id]",
                "[alarm_category]",
                "[alarm_name_id]",
                "[alarm_name]",
                "[alarm_meaning_id]",
                "[alarm_meaning]",
                "[alo]",
                "[sv_control_type]",
                "[fixed_id]",
                "[help_path]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// alarm_diagテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablealarm_diag(string baseFilePath)
        {
            // テーブル名
            string tableName = "alarm_diag";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[alarm_code]",
                "[alarm_name]",
                "[type]",
                "[priority]",
                "[factor]",
                "[factor_str]",
                "[confirm]",
                "[confirm_str]",
                "[plan]",
                "[plan_str]",
                "[condition_1]",
                "[fixed_id_1]",
                "[value_1]",
                "[condition_2]",
                "[fixed_id_2]",
                "[value_2]",
                "[condition_3]",
                "[fixed_id_3]",
                "[value_3]",
                "[condition_4]",
                "[fixed_id_4]",
                "[value_4]",
                "[condition_5]",
                "[fixed_id_5]",
                "[value_5]",
                "[condition_6]",
                "[fixed_id_6]",
                "[value_6]",
                "[condition_7]",
                "[fixed_id_7]",
                "[value_7]",
                "[condition_8]",
                "[fixed_id_8]",
                "[value_8]",
                "[condition_9]",
                "[fixed_id_9]",
                "[value_9]",
                "[condition_10]",
                "[fixed_id_10]",
                "[value_10]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// sigmawinModelテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablesigmawinModel(string baseFilePath)
        {
            // テーブル名
            string tableName = "sigmawinModel";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[series_id]",
                "[option_support]",
                "[servo_type]",
                "[model_name]",
                "[servo_name_string]",
                "[option_name_string]",
                "[servo_comment_id]",
                "[servo_comment]",
                "[off_flag]",
                "[simprm_flag]",
                "[wizard_flag]",
                "[linear_flag]",
                "[on_servo_name_string]",
                "[on_option_name_string]",
                "[disp_id]",
                "[servo_help]",
                "[option_help]",
                "[type]",
                "[servo_form_info]",
                "[servo_form_info_id]",
                "[servo_format_name]",
                "[series_name]",
                "[series_name_id]",
                "[servo_basic_name]",
                "[servo_basic_name_id]",
                "[servo_axis_num]",
                "[servo_if_name]",
                "[servo_if_name_id]",
                "[servo_image_file]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// powerratingテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablepowerrating(string baseFilePath)
        {
            // テーブル名
            string tableName = "powerrating";
            // フィールド名
            string[] fieldName =
            {
                "[power_id]",
                "[powerrating_id]",
                "[servo_id]",
                "[user_constant]",
                "[max]",
                "[min]",
                "[max_check]",
                "[min_check]",
                "[initial_value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// servovoltageテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableservovoltage(string baseFilePath)
        {
            // テーブル名
            string tableName = "servovoltage";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[power_id]",
                "[voltage_output]",
                "[voltage]",
                "[voltage_str]",
                "[current]",
                "[max_current]",
                "[servosp_id]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// fcsupportテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefcsupport(string baseFilePath)
        {
            // テーブル名
            string tableName = "fcsupport";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[support_flag]",
                "[fixed_id]",
                "[digit]",
                "[nouse_value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodfcsupportテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodfcsupport(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodfcsupport";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[support_flag]",
                "[fixed_id]",
                "[digit]",
                "[nouse_value]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// productSNinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableproductSNinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "productSNinfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[type]",
                "[address]",
                "[datasize]",
                "[size]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// firmproductSNinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTablefirmproductSNinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "firmproductSNinfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[firm_id]",
                "[change_type]",
                "[type]",
                "[address]",
                "[datasize]",
                "[size]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }

        /// <summary>
        /// ymodproductSNinfoテーブルにデータを登録する
        /// </summary>
        /// <returns>処理結果</returns>
        int LocalInsertTableymodproductSNinfo(string baseFilePath)
        {
            // テーブル名
            string tableName = "ymodproductSNinfo";
            // フィールド名
            string[] fieldName =
            {
                "[servo_id]",
                "[option_id]",
                "[option_type]",
                "[ymod_id]",
                "[ymod_type]",
                "[ymod_ver]",
                "[change_type]",
                "[type]",
                "[address]",
                "[datasize]",
                "[size]"
            };

            // テーブル登録
            return ExecuteInsert("[" + tableName + "]", fieldName, baseFilePath);
        }
    }
}
