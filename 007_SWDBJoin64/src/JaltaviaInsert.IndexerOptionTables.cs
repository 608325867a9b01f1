using System;
using System.CodeDom;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
     partial class JaltaviaInsert
    {
        /// <summary>
        /// Each method names one target table and the columns copied into it, then returns
        /// ExecuteInsert's result unchanged. Table and column names are passed already wrapped in
        /// brackets, which lets SQL reserved words such as [order], [value] and [string] be used as
        /// column names. A table name must therefore be written without brackets of its own. Most
        /// tables come in threes: a base table keyed by [servo_id] and [option_id], a "firm" table
        /// that inserts [firm_id] and [change_type] after those two, and a "ymod" table that
        /// inserts [ymod_id], [ymod_type], [ymod_ver] and [change_type] there instead.
        /// </summary>
        int LocalInsertTableymodindexpoutsignalnum(string baseFilePath)
        {
            String tableName = "ymodindexpoutsignalnum";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[pout_number]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// The range tables share nine trailing-key columns. That gives 9 columns here, 11 in the
        /// firm table and 13 in the ymod table.
        /// </summary>
        int LocalInsertTableindexlooprange(String baseFilePath)
        {
            String tableName = "indexlooprange";
            String[] column = { "[servo_id]", "[option_id]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmindexlooprange(String baseFilePath)
        {
            String tableName = "firmindexlooprange";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodindexlooprange(String baseFilePath)
        {
            String tableName = "ymodindexlooprange";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableindexvaluetoitem(String baseFilePath)
        {
            String tableName = "indexvaluetoitem";
            String[] column = { "[servo_id]", "[option_id]", "[id]", "[item]", "[value]", "[string]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmindexvaluetoitem(String baseFilePath)
        {
            String tableName = "firmindexvaluetoitem";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[id]", "[item]", "[value]", "[string]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodindexvaluetoitem(String baseFilePath)
        {
            String tableName = "ymodindexvaluetoitem";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[id]", "[item]", "[value]", "[string]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableStationMoveType(String baseFilePath)
        {
            String tableName = "StationMoveType";
            String[] column = { "[servo_id]", "[option_id]", "[value]", "[movetype]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmstationmovetype(String baseFilePath)
        {
            String tableName = "firmstationmovetype";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[value]", "[movetype]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodstationmovetype(String baseFilePath)
        {
            String tableName = "ymodstationmovetype";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[value]", "[movetype]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// The range columns of indexlooprange are used here with [extension_flag] appended. That
        /// gives 10 columns here, 12 in the firm table and 14 in the ymod table.
        /// </summary>
        int LocalInsertTableindexacceleration(String baseFilePath)
        {
            String tableName = "indexacceleration";
            String[] column = { "[servo_id]", "[option_id]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmindexacceleration(String baseFilePath)
        {
            String tableName = "firmindexacceleration";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodindexacceleration(String baseFilePath)
        {
            String tableName = "ymodindexacceleration";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// The column set is the same as indexacceleration, so a change to one list usually belongs
        /// in all six acceleration and deceleration lists.
        /// </summary>
        int LocalInsertTableindexdeceleration(String baseFilePath)
        {
            String tableName = "indexdeceleration";
            String[] column = { "[servo_id]", "[option_id]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmindexdeceleration(String baseFilePath)
        {
            String tableName = "firmindexdeceleration";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodindexdeceleration(String baseFilePath)
        {
            String tableName = "ymodindexdeceleration";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// The thirteen columns from [pos] to [next], with [posprefix] before them, follow the key
        /// unchanged in all three tables. That gives 15, 17 and 19 columns.
        /// </summary>
        int LocalInsertTableindexdataoffset(String baseFilePath)
        {
            String tableName = "indexdataoffset";
            String[] column = { "[servo_id]", "[option_id]", "[posprefix]", "[pos]", "[spd]", "[rdst]", "[rspd]", "[acc]", "[dec]", "[pout]", "[evflg]", "[evsel]", "[evtime]", "[nloop]", "[next]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmindexdataoffset(String baseFilePath)
        {
            String tableName = "firmindexdataoffset";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[posprefix]", "[pos]", "[spd]", "[rdst]", "[rspd]", "[acc]", "[dec]", "[pout]", "[evflg]", "[evsel]", "[evtime]", "[nloop]", "[next]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodindexdataoffset(String baseFilePath)
        {
            String tableName = "ymodindexdataoffset";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[posprefix]", "[pos]", "[spd]", "[rdst]", "[rspd]", "[acc]", "[dec]", "[pout]" , "[evflg]", "[evsel]", "[evtime]", "[nloop]", "[next]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// The jog and zone tables end with the same range columns as indexacceleration. They
        /// differ only in the address columns placed between [number] and [data_size].
        /// </summary>
        int LocalInsertTablejogprm(String baseFilePath)
        {
            String tableName = "jogprm";
            String[] column = { "[servo_id]", "[option_id]", "[number]", "[jog_rate_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmjogprm(String baseFilePath)
        {
            String tableName = "firmjogprm";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[number]", "[jog_rate_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodjogprm(String baseFilePath)
        {
            String tableName = "ymodjogprm";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[number]", "[jog_rate_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// Zone tables carry two address columns, [zonep_pos_address] and [zonen_pos_address],
        /// where the jog tables carry one, [jog_rate_address].
        /// </summary>
        int LocalInsertTablezoneprm(String baseFilePath)
        {
            String tableName = "zoneprm";
            String[] column = { "[servo_id]", "[option_id]", "[number]", "[zonep_pos_address]", "[zonen_pos_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmzoneprm(String baseFilePath)
        {
            String tableName = "firmzoneprm";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[number]", "[zonep_pos_address]", "[zonen_pos_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodzoneprm(String baseFilePath)
        {
            String tableName = "ymodzoneprm";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[number]", "[zonep_pos_address]", "[zonen_pos_address]", "[data_size]", "[offset]", "[min_value]", "[max_value]", "[default_value]", "[unit_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableserialmonbufsize(String baseFilePath)
        {
            String tableName = "serialmonbufsize";
            String[] column = { "[servo_id]", "[option_id]", "[bufsize]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmserialmonbufsize(String baseFilePath)
        {
            String tableName = "firmserialmonbufsize";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[bufsize]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodserialmonbufsize(String baseFilePath)
        {
            String tableName = "ymodserialmonbufsize";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[bufsize]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableserialmoncmdinfo(String baseFilePath)
        {
            String tableName = "serialmoncmdinfo";
            String[] column = { "[servo_id]", "[option_id]", "[fixed_id]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmserialmoncmdinfo(String baseFilePath)
        {
            String tableName = "firmserialmoncmdinfo";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[fixed_id]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodserialmoncmdinfo(String baseFilePath)
        {
            String tableName = "ymodserialmoncmdinfo";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[fixed_id]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        int LocalInsertTableserialmonctrlcode(String baseFilePath)
        {
            String tableName = "serialmonctrlcode";
            String[] column = { "[servo_id]", "[option_id]", "[disp_flag]", "[ctrl_code]", "[disp_text_id]", "[disp_text]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmserialmonctrlcode(String baseFilePath)
        {
            String tableName = "firmserialmonctrlcode";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[disp_flag]", "[ctrl_code]", "[disp_text_id]", "[disp_text]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodserialmonctrlcode(String baseFilePath)
        {
            String tableName = "ymodserialmonctrlcode";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[disp_flag]", "[ctrl_code]", "[disp_text_id]", "[disp_text]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        int LocalInsertTableserialmondelimiter(String baseFilePath)
        {
            String tableName = "serialmondelimiter";
            String[] column = { "[servo_id]", "[option_id]", "[value]", "[delimiter_code]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmserialmondelimiter(String baseFilePath)
        {
            String tableName = "firmserialmondelimiter";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[value]", "[delimiter_code]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodserialmondelimiter(String baseFilePath)
        {
            String tableName = "ymodserialmondelimiter";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[value]", "[delimiter_code]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        int LocalInsertTableMultiSize(String baseFilePath)
        {
            String tableName = "MultiSize";
            String[] column = { "[servo_id]", "[option_id]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefirmMultiSize(String baseFilePath)
        {
            String tableName = "firmMultiSize";
            String[] column = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableymodMultiSize(String baseFilePath)
        {
            String tableName = "ymodMultiSize";
            String[] column = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[address]", "[size]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// This table has no [servo_id] or [option_id]. Each row holds one ymod triple ([ymod_id],
        /// [ymod_type], [ymod_ver]) and a second triple of [conbi_type], [conbi_id] and
        /// [conbi_ver].
        /// </summary>
        int LocalInsertTableymodCombination(String baseFilePath)
        {
            String tableName = "ymodCombination";
            String[] column = { "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[conbi_type]", "[conbi_id]", "[conbi_ver]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// This table has no [servo_id] and no version columns. Text rows are told apart by
        /// [country_id], [string_id] and [string_type] alongside the option and ymod identifiers.
        /// </summary>
        int LocalInsertTableAlarmDiagName(String baseFilePath)
        {
            String tableName = "AlarmDiagName";
            String[] column = { "[option_id]", "[option_type]", "[ymod_id]", "[ymod_type]", "[country_id]", "[string_id]", "[string_type]", "[string]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// This list has the same columns as AlarmDiagName, but here [string] is listed before
        /// [string_type].
        /// </summary>
        int LocalInsertTableIoName(String baseFilePath)
        {
            String tableName = "IoName";
            String[] column = { "[option_id]", "[option_type]", "[ymod_id]", "[ymod_type]", "[country_id]", "[string_id]", "[string]", "[string_type]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }
        /// <summary>
        /// The Option tables keep firm and ymod identifiers in one row, using [firm_id], [ymod_id],
        /// [ymod_type] and [ymod_firm_id] plus [change_type]. They do not use separate firm and
        /// ymod tables as the servo tables above do.
        /// </summary>
        int LocalInsertTableOptionAnalogtrace(String baseFilePath)
        {
            String tableName = "OptionAnalogtrace";
            String[] column = { "[option_type]", "[option_id]", "[analog_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[size]", "[target_name_id]", "[target_name]", "[display_flag]", "[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[conversion_type]", "[limit]", "[max_level]", "[min_level]", "[default_flag]", "[target]", "[order]", "[access_level]", "[sv_control_type]", "[info]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableoptionmodel(String baseFilePath)
        {
            String tableName = "optionmodel";
            String[] column = { "[option_type]", "[option_id]", "[name_string]", "[comment_id]", "[comment]", "[help]", "[area]", "[info]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }
        int LocalInsertTableOptionIotrace(String baseFilePath)
        {
            String tableName = "OptionIotrace";
            String[] column = { "[option_type]", "[option_id]", "[value]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[io_name_id]", "[io_name]", "[reverse]", "[default_flag]", "[io_id]", "[target]", "[order]", "[access_level]", "[sv_control_type]", "[info]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }
        /// <summary>
        /// This list has 38 columns. [fixed_id] and [extension_flag] are the last two.
        /// </summary>
        int LocalInsertTableOptionUpara(String baseFilePath)
        {
            String tableName = "OptionUpara";
            String[] column = { "[option_id]", "[option_type]", "[Parameter_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[user_constant]", "[category_name_id]", "[category_name]", "[parameter_name_id]", "[parameter_name]", "[nibble_data_id]", "[dec_data_id]", "[decdata_num]", "[nonvolatile_address]", "[volatile_address]", "[ExtAxis]", "[size]", "[max]", "[min]", "[max_check]", "[min_check]", "[initial_value]", "[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[edit_type]", "[disp_type]", "[user_level]", "[access_level]", "[sv_control_type]", "[control_mode]", "[effective_timing]", "[fixed_id]", "[extension_flag]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }
        int LocalInsertTableOptionMon(String baseFilePath)
        {
            String tableName = "OptionMon";
            String[] column;
            // Only versions 1 and 2 leave out [fixed_id]. Any other DBVersion, including 0 or a
            // value not yet in use, takes the second list. The two lists are otherwise identical:
            // 29 columns here and 30 below.
            if ((1 == DBVersion) || (2 == DBVersion))
            {
                column = new String[] { "[option_id]", "[option_type]", "[monitor_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[user_constant]", "[category_name_id]", "[category_name]", "[monitor_name_id]", "[monitor_name]", "[display_type]", "[on_content_id]", "[on_content]", "[off_content_id]", "[off_content]", "[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[size]", "[address]", "[bit_position]", "[access_level]", "[sv_control_type]", "[dec_data_id]", "[decdata_num]" };
            }
            else
            {
                // This is the same list as above with [fixed_id] added as the last column.
                column = new String[] { "[option_id]", "[option_type]", "[monitor_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[user_constant]", "[category_name_id]", "[category_name]", "[monitor_name_id]", "[monitor_name]", "[display_type]", "[on_content_id]", "[on_content]", "[off_content_id]", "[off_content]", "[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[size]", "[address]", "[bit_position]", "[access_level]", "[sv_control_type]", "[dec_data_id]", "[decdata_num]", "[fixed_id]" };
            }
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// The address columns here, [fixed_id], [size], [address] and [bit_position], also appear
        /// in OptionMon. The version switch in LocalInsertTableOptionMon applies only to that
        /// table, not to this one.
        /// </summary>
        int LocalInsertTableOptionMonAddress(String baseFilePath)
        {
            String tableName = "OptionMonAddress";
            String[] column = { "[option_id]", "[option_type]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[fixed_id]", "[size]", "[address]", "[bit_position]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }
        int LocalInsertTableOptionDispAl(String baseFilePath)
        {
            String tableName = "OptionDispAl";
            String[] column = { "[option_id]", "[option_type]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[alarm_code]", "[indexer_alarm_code]", "[alarm_display]", "[alarm_type]", "[alarm_level]", "[alarm_category_id]", "[alarm_category]", "[alarm_name_id]", "[alarm_name]", "[alarm_meaning_id]", "[alarm_meaning]", "[alo]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// There are twelve fixed columns followed by ten numbered triples of [condition_n],
        /// [fixed_id_n] and [value_n], for 42 columns in all. Any triple added or removed needs all
        /// three of its columns with the same suffix.
        /// </summary>
        int LocalInsertTableOptionAlarmDiag(String baseFilePath)
        {
            String tableName = "OptionAlarmDiag";
            String[] column = { "[option_id]", "[option_type]", "[alarm_code]", "[alarm_name]", "[type]", "[priority]", "[factor]", "[factor_str]", "[confirm]", "[confirm_str]", "[plan]", "[plan_str]", "[condition_1]", "[fixed_id_1]", "[value_1]", "[condition_2]", "[fixed_id_2]", "[value_2]", "[condition_3]", "[fixed_id_3]", "[value_3]", "[condition_4]", "[fixed_id_4]", "[value_4]", "[condition_5]", "[fixed_id_5]", "[value_5]", "[condition_6]", "[fixed_id_6]", "[value_6]", "[condition_7]", "[fixed_id_7]", "[value_7]", "[condition_8]", "[fixed_id_8]", "[value_8]", "[condition_9]", "[fixed_id_9]", "[value_9]", "[condition_10]", "[fixed_id_10]", "[value_10]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableOptionSfunc(String baseFilePath)
        {
            String tableName = "OptionSfunc";
            String[] column = { "[option_id]", "[option_type]", "[sfunction_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[Offline_flag]", "[use_flag]", "[access_level]", "[encoder_mask]", "[svctrl_inv_mask]", "[reg_spec_ver]", "[powerrating_id]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        int LocalInsertTableOptionFixedIO(String baseFilePath)
        {
            String tableName = "OptionFixedIO";
            String[] column = { "[option_id]", "[option_type]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[inout]", "[bit_position]", "[logical_name]", "[physical_name]", "[positive_logic]", "[reverse]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTableOptionIo(String baseFilePath)
        {
            String tableName = "OptionIo";
            String[] column = { "[option_id]", "[option_type]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[ymod_firm_id]", "[change_type]", "[io_code]", "[address]", "[digit]", "[value]", "[logical_name_id]", "[logical_name]", "[physical_name_id]", "[physical_name]", "[positive_logic]", "[reverse]", "[mode_select]", "[input_mode_select]", "[reverse_address]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// The option combination rows pair [option_type], [option_id] and [option_ver] with
        /// [servo_id] and [servo_ver].
        /// </summary>
        int LocalInsertTableOptionConbination(String baseFilePath)
        {
            String tableName = "OptionConbination";
            String[] column = { "[option_type]", "[option_id]", "[option_ver]", "[servo_id]", "[servo_ver]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        /// <summary>
        /// The [backcount] run goes from 0 to 9, which is ten columns, while the [address] run goes
        /// from 0 to 7, which is eight. The two runs are not the same length. The list holds 38
        /// columns in all.
        /// </summary>
        int LocalInserrTableAlarmTraceInfo(String baseFilePath)
        {
            String tableName = "AlarmTraceInfo";
            String[] column = { "[servo_id]", "[option_id]", "[id]", "[save_cnt]", "[write_status]", "[data_size]", "[stop]", "[backcount0]", "[backcount1]", "[backcount2]", "[backcount3]", "[backcount4]", "[backcount5]", "[backcount6]", "[backcount7]", "[backcount8]", "[backcount9]", "[address0]", "[address1]", "[address2]", "[address3]", "[address4]", "[address5]", "[address6]", "[address7]", "[status]", "[mode]", "[data_length]", "[points]", "[sampling_period]", "[sampling_time]", "[sampling_period_range_lower]", "[sampling_period_range_upper]", "[trigger_condition]", "[disp_order]", "[monitor_id]", "[offset]", "[disp_type]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }


        int LocalInsertTableMlinkSlaveInfo(String baseFilePath)
        {
            String tableName = "MlinkSlaveInfo";
            String[] column;
            // Only versions 5, 7 and 9 add [servo_id], [option_id] and [ServoIDReadName]. Every
            // other DBVersion, including 0 or a value not listed, takes the four-column form. This
            // test must match the one below, because the key list picked there is a subset of the
            // column list picked here only when both tests take the same branch.
            if ((5 == DBVersion) || (7 == DBVersion) || (9 == DBVersion))
            {
                column = new String[] { "[servo_id]", "[option_id]", "[vender_code]", "[profile]", "[device_code]", "[servo_name]", "[ServoIDReadName]" };
            }
            else
            {
                column = new String[] { "[vender_code]", "[profile]", "[device_code]", "[servo_name]" };
            }
            // These are the columns that identify a row already in the target. With versions 5, 7
            // and 9, five of the seven copied columns form the key. Otherwise three of the four
            // do. In both cases [servo_name], and with the newer versions also [ServoIDReadName],
            // is copied but not part of the key.
            String[] dupflycolumn;
            if ((5 == DBVersion) || (7 == DBVersion) || (9 == DBVersion))
            {
                dupflycolumn = new String[] { "[servo_id]", "[option_id]", "[vender_code]", "[profile]", "[device_code]" };
            }
            else
            {
                dupflycolumn = new String[] { "[vender_code]", "[profile]", "[device_code]" };
            }
            // This is the one table merged by updating rows that already exist, so it goes through
            // ExecuteUpdateInsert with the key list and the full column list passed separately.
            return ExecuteUpdateInsert("[" + tableName + "]", dupflycolumn, column, baseFilePath);
        }

        /// <summary>
        /// Unlike the fixed-name methods, the table name comes from the caller and no column list
        /// is passed, so ExecuteCreate receives only the bracketed name. The caller must pass the
        /// bare name, because brackets are added here.
        /// </summary>
        int LocalInsertTable_Upara(String baseFilePath, string tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }


        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_Mon(String baseFilePath, string tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_sfunc(String baseFilePath, string tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_DispAl(String baseFilePath, string tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_Io(String baseFilePath, string tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// Here [change_type] comes before [ymod_firm_id], which is the reverse of the OptionUpara
        /// list. Each list follows its own table, so one cannot be copied to the other without
        /// checking.
        /// </summary>
        int LocalInsertTableOptionUparaRange(String baseFilePath)
        {
            String tableName = "OptionUparaRange";
            String[] column = { "[option_id]", "[option_type]", "[Parameter_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[change_type]", "[ymod_firm_id]", "[ExtAxis]", "[sv_control_type]", "[range_type]", "[max_off]", "[max_on]", "[min_off]", "[min_on]", "[initial_value]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// This list uses the same eleven leading columns as OptionUparaRange, with [script] in
        /// place of the range columns.
        /// </summary>
        int LocalInsertTableOptionUparaLimit(String baseFilePath)
        {
            String tableName = "OptionUparaLimit";
            String[] column = { "[option_id]", "[option_type]", "[Parameter_id]", "[firm_id]", "[ymod_id]", "[ymod_type]", "[change_type]", "[ymod_firm_id]", "[ExtAxis]", "[sv_control_type]", "[script]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_UparaRange(String baseFilePath, String tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// As in LocalInsertTable_Upara, the caller supplies the bare table name and ExecuteCreate
        /// gets no column list.
        /// </summary>
        int LocalInsertTable_UparaLimit(String baseFilePath, String tableName)
        {
            return ExecuteCreate("[" + tableName + "]", baseFilePath);
        }

        /// <summary>
        /// In the dynamic menu and Fpara tables, the ymod triple comes before [option_id]. In the
        /// servo tables above, [option_id] comes second.
        /// </summary>
        int LocalInsertTabledynamicmenuname(String baseFilePath)
        {
            String tableName = "DynamicMenuName";
            String[] column = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[option_id]", "[sfunction_id]", "[func_no]", "[name_id]", "[country_id]", "[name]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTabledynamicmenuinfo(String baseFilePath)
        {
            String tableName = "DynamicMenuInfo";
            // The list is split over two lines. The second line continues the same array, so the
            // column count is fifteen.
            String[] column = { "[servo_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[option_id]","[sfunction_id]","[func_no]","[name_id]","[name]","[name_detail_id]","[name_detail]",
                "[category_no]","[is_multi_control]","[tree_parent_no]","[tree_child_no]"
            };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        int LocalInsertTablefparaextension(String baseFilePath)
        {
            String tableName = "FparaExtension";
            String[] column = { "[servo_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[option_id]","[func_no]","[extension]","[extension_name_id]","[extension_name]" };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);
        }

        /// <summary>
        /// The label text is held in [label] here. FparaLabelName repeats the same key with
        /// [country_id] added.
        /// </summary>
        int LocalInsertTablefparalabel(String baseFilePath)
        {
            String tableName = "FparaLabel";
            String[] column = { 
                "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[option_id]", "[func_no]", "[label_id]", "[label]"};
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);

        }
        
        /// <summary>
        /// This list matches the FparaLabel list plus [country_id]. That gives nine columns against
        /// eight.
        /// </summary>
        int LocalInsertTablefparalabelname(String baseFilePath)
        {
            String tableName = "FparaLabelName";
            String[] column = {
                "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[option_id]", "[func_no]", "[label_id]", "[country_id]", "[label]"};
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);

        }
        
        /// <summary>
        /// The list is split over three lines. [value] and [name] on the second line belong to the
        /// same ten-column array.
        /// </summary>
        int LocalInsertTablefparalist(String baseFilePath)
        {
            String tableName = "FparaList";
            String[] column = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[option_id]", "[func_no]", "[list_id]", "[name_id]"
            , "[value]", "[name]"
            };
            return ExecuteInsert("[" + tableName + "]", column, baseFilePath);

        }
        

    }
}
