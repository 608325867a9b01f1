using System.Windows;
using System.Data.OleDb;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    internal partial class JaltaviaInsert
    {
        //======================================================================
        //
        // Access側テーブル名：firmpgdividercalctable
        //
        //======================================================================
        private int LocalInsertTablefirmpgdividercalctable(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[order]","[servo_id]","[option_id]","[firm_id]","[change_type]",
                "[pulse_min]","[pulse_max]","[division]","[maxspeed]","[maxspeed_base]",
                "[calcflag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmpgdividercalctable" + "]";

            // Every routine in this class follows one pattern: it names a single table, lists its
            // columns and passes both to ExecuteInsert together with the source file path,
            // returning that result unchanged. Every column name is wrapped in square brackets
            // because several of them, such as order, group, min, max, value, type, name and
            // comment, are reserved words in Access SQL and would not parse unbracketed. This
            // table is the only one here whose list starts with order rather than servo_id, so a
            // change to the shared prefix rule must not be applied to it blindly.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodpgdividercalctable
        //
        //======================================================================
        private int LocalInsertTableymodpgdividercalctable(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[order]","[servo_id]","[option_id]","[ymod_id]","[ymod_type]",
                "[ymod_ver]","[change_type]","[pulse_min]","[pulse_max]","[division]",
                "[maxspeed]","[maxspeed_base]","[calcflag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodpgdividercalctable" + "]";

            // The ymod variant of a table inserts ymod_id, ymod_type, ymod_ver and change_type
            // where the firm variant has firm_id and change_type. Here that block sits after
            // order, servo_id and option_id, giving 13 columns against 11 in the firm variant.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }
        //======================================================================
        //
        // Access側テーブル名：oneparaprm
        //
        //======================================================================
        private int LocalInsertTableoneparaprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[nct_type]","[id]","[fixed_id]",
                "[access_level]","[disp]","[group]" 
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "oneparaprm" + "]";

            // The base table carries only the servo_id and option_id keys, with no firm or ymod
            // columns, so it holds 8 columns. Its firm and ymod variants repeat these same 8 names
            // in the same order after their extra key columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmoneparaprm
        //
        //======================================================================
        private int LocalInsertTablefirmoneparaprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[nct_type]",
                "[id]","[fixed_id]","[access_level]","[disp]","[group]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmoneparaprm" + "]";

            // The firm variant equals the base list with firm_id and change_type placed after
            // option_id: 8 base columns plus 2 gives 10. A column added to the base table has to
            // be added here and in the ymod variant too, or the three lists drift apart.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodoneparaprm
        //
        //======================================================================
        private int LocalInsertTableymodoneparaprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]",
                "[change_type]","[nct_type]","[id]","[fixed_id]","[access_level]",
                "[disp]","[group]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodoneparaprm" + "]";

            // The ymod variant equals the base list with ymod_id, ymod_type, ymod_ver and
            // change_type placed after option_id: 8 plus 4 gives 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：oneparalevelrange
        //
        //======================================================================
        private int LocalInsertTableoneparalevelrange(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[min]","[max]","[nct_type]","[level_type]","[gain_type]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "oneparalevelrange" + "]";

            // In this table min and max come before nct_type, unlike the other tables. The list
            // order is the order handed to ExecuteInsert, so reordering it changes which names
            // that call receives in which position.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmoneparalevelrange
        //
        //======================================================================
        private int LocalInsertTablefirmoneparalevelrange(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[min]",
                "[max]","[nct_type]","[level_type]","[gain_type]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmoneparalevelrange" + "]";

            // The firm variant holds 7 base columns plus firm_id and change_type, 9 in all.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodoneparalevelrange
        //
        //======================================================================
        private int LocalInsertTableymodoneparalevelrange(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]",
                "[change_type]","[min]","[max]","[nct_type]","[level_type]","[gain_type]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodoneparalevelrange" + "]";

            // The ymod variant holds 7 base columns plus the four ymod and change keys, 11 in all.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：oneparamodelist
        //
        //======================================================================
        private int LocalInsertTableoneparamodelist(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[mode]","[modename_id]","[modename]",
                "[group]","[access_level]","[tuning]","[type]","[predict]",
                "[posi]","[filter]","[comment_id]","[comment]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "oneparamodelist" + "]";

            // The mode list keeps both an id and a text column for modename and for comment. Both
            // names of each pair have to stay in the list for the pair to be copied together. 14
            // columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmoneparamodelist
        //
        //======================================================================
        private int LocalInsertTablefirmoneparamodelist(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[mode]",
                "[modename_id]","[modename]","[group]","[access_level]","[tuning]","[type]",
                "[predict]","[posi]","[filter]","[comment_id]","[comment]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmoneparamodelist" + "]";

            // The firm mode list holds 14 base columns plus 2, giving 16.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodoneparamodelist
        //
        //======================================================================
        private int LocalInsertTableymodoneparamodelist(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]",
                "[change_type]","[mode]","[modename_id]","[modename]","[group]",
                "[access_level]","[tuning]","[type]","[predict]","[posi]",
                "[filter]","[comment_id]","[comment]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodoneparamodelist" + "]";

            // The ymod mode list holds 14 base columns plus 4, giving 18.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：VibDetectInfo
        //
        //======================================================================
        private int LocalInsertTableVibDetectInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[category]","[func_id]","[fixed_id]",
                "[digit]","[value]","[alm_value]","[alm_string_id]","[alm_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "VibDetectInfo" + "]";

            // The table name is passed in the mixed case shown, while its firm and ymod variants
            // are lower case. Access table names are not case sensitive, so the casing here does
            // not select a different table. 10 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmvibdetectinfo
        //
        //======================================================================
        private int LocalInsertTablefirmvibdetectinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[category]","[func_id]",
                "[fixed_id]","[digit]","[value]","[alm_value]","[alm_string_id]","[alm_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmvibdetectinfo" + "]";

            // The firm variant holds 10 base columns plus 2, giving 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodvibdetectinfo
        //
        //======================================================================
        private int LocalInsertTableymodvibdetectinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]",
                "[change_type]","[category]","[func_id]","[fixed_id]","[digit]",
                "[value]","[alm_value]","[alm_string_id]","[alm_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodvibdetectinfo" + "]";

            // The ymod variant holds 10 base columns plus 4, giving 14.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：EasyFFTInfo
        //
        //======================================================================
        private int LocalInsertTableEasyFFTInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[complete_adr]","[command_adr]","[resonance_adr]",
                "[filter1_adr]","[filter2_adr]","[filter_num]","[filter1_prm_id]","[filter1_nibble_id]",
                "[filter1_nibble_digit]","[filter1_nibble_value]","[filter2_prm_id]","[filter2_nibble_id]","[filter2_nibble_digit]",
                "[filter2_nibble_value]","[command_max]","[command_min]","[command_default]","[command_unit_id]","[unit]",
                "[unit_multiplier]","[unit_name]","[forward_string_id]","[forward_string]","[reverse_string_id]",
                "[reverse_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "EasyFFTInfo" + "]";

            // This is the widest base table in the class at 27 columns. The filter1 and filter2
            // groups each list prm_id, nibble_id, nibble_digit and nibble_value in the same order,
            // so an edit to one group should be mirrored in the other.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmeasyfftinfo
        //
        //======================================================================
        private int LocalInsertTablefirmeasyfftinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[complete_adr]","[command_adr]",
                "[resonance_adr]","[filter1_adr]","[filter2_adr]","[filter_num]","[filter1_prm_id]",
                "[filter1_nibble_id]","[filter1_nibble_digit]","[filter1_nibble_value]","[filter2_prm_id]","[filter2_nibble_id]",
                "[filter2_nibble_digit]","[filter2_nibble_value]","[command_max]","[command_min]","[command_default]","[command_unit_id]",
                "[unit]","[unit_multiplier]","[unit_name]","[forward_string_id]","[forward_string]","[reverse_string_id]","[reverse_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmeasyfftinfo" + "]";

            // The firm variant holds 27 base columns plus firm_id and change_type, giving 29.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodeasyfftinfo
        //
        //======================================================================
        private int LocalInsertTableymodeasyfftinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[complete_adr]","[command_adr]","[resonance_adr]","[filter1_adr]","[filter2_adr]",
                "[filter_num]","[filter1_prm_id]","[filter1_nibble_id]","[filter1_nibble_digit]","[filter1_nibble_value]",
                "[filter2_prm_id]","[filter2_nibble_id]","[filter2_nibble_digit]","[filter2_nibble_value]","[command_max]",
                "[command_min]","[command_default]","[command_unit_id]","[unit]","[unit_multiplier]","[unit_name]","[forward_string_id]",
                "[forward_string]","[reverse_string_id]","[reverse_string]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodeasyfftinfo" + "]";

            // The ymod variant holds 27 base columns plus the four ymod and change keys, giving
            // 31.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：VibMonFreqInfo
        //
        //======================================================================
        private int LocalInsertTableVibMonFreqInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[freq_flag]","[freq_id]","[freq_adr]","[freq_peek_adr]",
                "[freq_name_id]","[freq_name]","[freq_unit]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "VibMonFreqInfo" + "]";

            // Both freq_unit and unit appear in this list as separate columns, and both are
            // copied. 12 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmvibmonfreqinfo
        //
        //======================================================================
        private int LocalInsertTablefirmvibmonfreqinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[freq_flag]","[freq_id]","[freq_adr]","[freq_peek_adr]",
                "[freq_name_id]","[freq_name]","[freq_unit]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmvibmonfreqinfo" + "]";

            // The firm variant holds 12 base columns plus 2, giving 14.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodvibmonfreqinfo
        //
        //======================================================================
        private int LocalInsertTableymodvibmonfreqinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]",
                "[change_type]","[freq_flag]","[freq_id]","[freq_adr]","[freq_peek_adr]",
                "[freq_name_id]","[freq_name]","[freq_unit]","[unit]","[unit_multiplier]",
                "[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodvibmonfreqinfo" + "]";

            // The ymod variant holds 12 base columns plus 4, giving 16.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：VibMonPrm
        //
        //======================================================================
        private int LocalInsertTableVibMonPrm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "VibMonPrm" + "]";

            // This is one of the smallest lists here, only the two keys plus func_id and fixed_id.
            // Damping1Prm and Damping2prm share this exact shape.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmvibmonprm
        //
        //======================================================================
        private int LocalInsertTablefirmvibmonprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmvibmonprm" + "]";

            // The firm variant holds 4 base columns plus 2, giving 6.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodvibmonprm
        //
        //======================================================================
        private int LocalInsertTableymodvibmonprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodvibmonprm" + "]";

            // The ymod variant holds 4 base columns plus 4, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：PrgJogPrm
        //
        //======================================================================
        private int LocalInsertTablePrgJogPrm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[id]","[prm_fixed_id]","[nibble_fixed_id]",
                "[linear_flg]","[rotary_flg]","[type]","[write_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "PrgJogPrm" + "]";

            // This table keeps both linear_flg and rotary_flg as separate columns. 9 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmPrgJogPrm
        //
        //======================================================================
        private int LocalInsertTableFirmPrgJogPrm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[id]","[prm_fixed_id]","[nibble_fixed_id]",
                "[linear_flg]","[rotary_flg]","[type]","[write_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "FirmPrgJogPrm" + "]";

            // The firm variant holds 9 base columns plus 2, giving 11. The table name is passed
            // with a leading capital as shown, which Access matches without regard to case.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YModPrgJogPrm
        //
        //======================================================================
        private int LocalInsertTableYModPrgJogPrm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[id]","[prm_fixed_id]","[nibble_fixed_id]",
                "[linear_flg]","[rotary_flg]","[type]","[write_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "YModPrgJogPrm" + "]";

            // The ymod variant holds 9 base columns plus 4, giving 13.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：PrgJogPattern
        //
        //======================================================================
        private int LocalInsertTablePrgJogPattern(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[id]","[pattern]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "PrgJogPattern" + "]";

            // The base table holds the two keys plus id and pattern, 4 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmPrgJogPattern
        //
        //======================================================================
        private int LocalInsertTableFirmPrgJogPattern(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[id]","[pattern]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "FirmPrgJogPattern" + "]";

            // The firm variant holds 4 base columns plus 2, giving 6.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YModPrgJogPattern
        //
        //======================================================================
        private int LocalInsertTableYModPrgJogPattern(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[id]","[pattern]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "YModPrgJogPattern" + "]";

            // The ymod variant holds 4 base columns plus 4, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：MotorScaleInfo
        //
        //======================================================================
        private int LocalInsertTableMotorScaleInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[id]","[start_adr]","[byte_size]","[sum_adr]","[protect_adr]",
                "[protect_bit]","[protect_val]","[model_adr]","[model_size]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "MotorScaleInfo" + "]";

            // This table has no option_id column and only servo_id as a leading key, unlike nearly
            // every other table in this class, so the usual servo_id and option_id prefix does not
            // apply to it. 10 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：AdvTune2ModeInfo
        //
        //======================================================================
        private int LocalInsertTableAdvTune2ModeInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[category]","[value]","[name_id]",
                "[name]","[comment_id]","[comment]","[disptype]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "AdvTune2ModeInfo" + "]";

            // The base list holds 9 columns, including separate id and text columns for name and
            // comment.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmAdvTune2ModeInfo
        //
        //======================================================================
        private int LocalInsertTablefirmadvtune2modeinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[category]",
                "[value]","[name_id]","[name]","[comment_id]","[comment]","[disptype]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmadvtune2modeinfo" + "]";

            // The table name passed here is all lower case, while the header above spells it in
            // mixed case. Access resolves either spelling to the same table. 9 base columns plus 2
            // gives 11.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodAdvTune2ModeInfo
        //
        //======================================================================
        private int LocalInsertTableymodadvtune2modeInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[category]","[value]","[name_id]","[name]","[comment_id]","[comment]","[disptype]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodadvtune2modeInfo" + "]";

            // The name passed mixes lower and upper case differently from the header above. Access
            // matches table names without regard to case. 9 base columns plus 4 gives 13.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：AdvTune2Prm
        //
        //======================================================================
        private int LocalInsertTableAdvTune2Prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[type]","[func_id]","[fixed_id]","[tuninglevel]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "AdvTune2Prm" + "]";

            // The base list is 6 columns, ending in tuninglevel.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmAdvTune2Prm
        //
        //======================================================================
        private int LocalInsertTablefirmAdvTune2Prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[type]","[func_id]",
                "[fixed_id]","[tuninglevel]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmAdvTune2Prm" + "]";

            // The firm variant holds 6 base columns plus 2, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodAdvTune2prm
        //
        //======================================================================
        private int LocalInsertTableymodAdvTune2prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[type]",
                "[func_id]","[fixed_id]","[tuninglevel]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodAdvTune2prm" + "]";

            // The ymod variant holds 6 base columns plus 4, giving 10.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：AdvTune2MoveInfo
        //
        //======================================================================
        private int LocalInsertTableAdvTune2MoveInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[max]","[min]","[unit_id]","[unit_multiplex]",
                "[unit]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "AdvTune2MoveInfo" + "]";

            // This table family spells the column unit_multiplex, whereas the other unit groups in
            // this class use unit_multiplier. Each list has to use the exact name its own table
            // has, so the spellings cannot be unified in one place only. Here max precedes min. 8
            // columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmAdvTune2MoveInfo
        //
        //======================================================================
        private int LocalInsertTablefirmAdvTune2MoveInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[max]","[min]","[unit_id]",
                "[unit_multiplex]","[unit]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmAdvTune2MoveInfo" + "]";

            // The firm variant keeps the unit_multiplex spelling of its base table. 8 base columns
            // plus 2 gives 10.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodAdvTune2moveinfo
        //
        //======================================================================
        private int LocalInsertTableymodAdvTune2moveinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[max]","[min]","[unit_id]","[unit_multiplex]","[unit]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodAdvTune2moveinfo" + "]";

            // The ymod variant keeps the unit_multiplex spelling as well. 8 base columns plus 4
            // gives 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：Damping1Prm
        //
        //======================================================================
        private int LocalInsertTableDamping1Prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "Damping1Prm" + "]";

            // This list has the same four-column shape as VibMonPrm and Damping2prm.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmDamping1Prm
        //
        //======================================================================
        private int LocalInsertTablefirmDamping1Prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmDamping1Prm" + "]";

            // The firm variant holds 4 base columns plus 2, giving 6.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodDamping1prm
        //
        //======================================================================
        private int LocalInsertTableymodDamping1prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodDamping1prm" + "]";

            // The ymod variant holds 4 base columns plus 4, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：Damping1TuningInfo
        //
        //======================================================================
        private int LocalInsertTableDamping1TuningInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[category]","[min]","[max]","[unit_id]","[unit]",
                "[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "Damping1TuningInfo" + "]";

            // The unit group here uses unit_multiplier, and min precedes max, the reverse of
            // AdvTune2MoveInfo. 9 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmDamping1TuningInfo
        //
        //======================================================================
        private int LocalInsertTablefirmDamping1TuningInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[category]","[min]",
                "[max]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmDamping1TuningInfo" + "]";

            // The firm variant holds 9 base columns plus 2, giving 11.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodDamping1TuningInfo
        //
        //======================================================================
        private int LocalInsertTableymodDamping1TuningInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[category]","[min]","[max]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodDamping1TuningInfo" + "]";

            // The ymod variant holds 9 base columns plus 4, giving 13.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：Damping2prm
        //
        //======================================================================
        private int LocalInsertTableDamping2prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "Damping2prm" + "]";

            // This list has the same four-column shape as Damping1Prm.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmDamping2prm
        //
        //======================================================================
        private int LocalInsertTablefirmDamping2prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmDamping2prm" + "]";

            // The firm variant holds 4 base columns plus 2, giving 6.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodDamping2prm
        //
        //======================================================================
        private int LocalInsertTableymodDamping2prm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[func_id]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodDamping2prm" + "]";

            // The ymod variant holds 4 base columns plus 4, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：Damping2freq
        //
        //======================================================================
        private int LocalInsertTableDamping2freq(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[min]","[max]","[unit_id]","[unit]",
                "[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "Damping2freq" + "]";

            // This is the Damping1TuningInfo unit layout without the category column: 8 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：FirmDamping2freq
        //
        //======================================================================
        private int LocalInsertTablefirmDamping2freq(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[min]","[max]",
                "[unit_id]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmDamping2freq" + "]";

            // The firm variant holds 8 base columns plus 2, giving 10.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：YmodDamping2freq
        //
        //======================================================================
        private int LocalInsertTableymodDamping2freq(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]",
                "[min]","[max]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodDamping2freq" + "]";

            // The ymod variant holds 8 base columns plus 4, giving 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：SettingStatInfo
        //
        //======================================================================
        private int LocalInsertTableSettingStatInfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[group_id]","[sub_id]","[func_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "SettingStatInfo" + "]";

            // The base list is the two keys plus group_id, sub_id and func_id, 5 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmsettingstatinfo
        //
        //======================================================================
        private int LocalInsertTablefirmsettingstatinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[group_id]","[sub_id]","[func_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmsettingstatinfo" + "]";

            // The firm variant holds 5 base columns plus 2, giving 7.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodsettingstatinfo
        //
        //======================================================================
        private int LocalInsertTableymodsettingstatinfo(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[group_id]","[sub_id]","[func_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodsettingstatinfo" + "]";

            // The ymod variant holds 5 base columns plus 4, giving 9.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：SettingStatMessage
        //
        //======================================================================
        private int LocalInsertTableSettingStatMessage(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[menu_id]","[group_id]","[setting_name_id]","[setting_name]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "SettingStatMessage" + "]";

            // This table is keyed by servo_id and menu_id instead of option_id, and it is handled
            // here with a single routine rather than base, firm and ymod routines. 5 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：IOChkMon
        //
        //======================================================================
        private int LocalInsertTableIOChkMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[io_id]","[pinname_id]","[pinname]","[io_type]","[fixed_id]",
                "[alloc]","[logicalname_id]","[logicalname]","[forced_type]","[forced_address]","[forced_bit]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "IOChkMon" + "]";

            // The forced_type, forced_address and forced_bit columns form a trailing group that
            // the firm and ymod variants keep in the same order. 13 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmIOChkMon
        //
        //======================================================================
        private int LocalInsertTablefirmIOChkMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[io_id]","[pinname_id]","[pinname]","[io_type]",
                "[fixed_id]","[alloc]","[logicalname_id]","[logicalname]","[forced_type]","[forced_address]","[forced_bit]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmIOChkMon" + "]";

            // The firm variant holds 13 base columns plus 2, giving 15.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodIOChkMon
        //
        //======================================================================
        private int LocalInsertTableymodIOChkMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[io_id]",
                "[pinname_id]","[pinname]","[io_type]","[fixed_id]","[alloc]","[logicalname_id]",
                "[logicalname]","[forced_type]","[forced_address]","[forced_bit]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodIOChkMon" + "]";

            // The ymod variant holds 13 base columns plus 4, giving 17.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：IOstsMon
        //
        //======================================================================
        private int LocalInsertTableIOstsMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[logicalname]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "IOstsMon" + "]";

            // Here logicalname is copied before fixed_id, the reverse of the order in which
            // IOChkMon lists the two. 4 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmIOstsMon
        //
        //======================================================================
        private int LocalInsertTablefirmIOstsMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[logicalname]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmIOstsMon" + "]";

            // The firm variant holds 4 base columns plus 2, giving 6.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodIOstsMon
        //
        //======================================================================
        private int LocalInsertTableymodIOstsMon(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[logicalname]","[fixed_id]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodIOstsMon" + "]";

            // The ymod variant holds 4 base columns plus 4, giving 8.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：indexprm
        //
        //======================================================================
        private int LocalInsertTableindexprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[number]","[index_table_address]","[data_size]","[offset]","[step_data_size]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "indexprm" + "]";

            // The base list is 7 columns, from number through step_data_size.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmindexprm
        //
        //======================================================================
        private int LocalInsertTablefirmindexprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[number]","[index_table_address]","[data_size]","[offset]","[step_data_size]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmindexprm" + "]";

            // The firm variant holds 7 base columns plus 2, giving 9.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodindexprm
        //
        //======================================================================
        private int LocalInsertTableymodindexprm(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[number]","[index_table_address]","[data_size]","[offset]","[step_data_size]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodindexprm" + "]";

            // The ymod variant holds 7 base columns plus 4, giving 11.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：indexspeed
        //
        //======================================================================
        private int LocalInsertTableindexspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "indexspeed" + "]";

            // indexspeed, indexregistposition and indexregistspeed share this identical 10-column
            // list ending in extension_flag. A change to one of them usually has to be repeated in
            // the other two.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmindexspeed
        //
        //======================================================================
        private int LocalInsertTablefirmindexspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmindexspeed" + "]";

            // The firm variant holds 10 base columns plus 2, giving 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodindexspeed
        //
        //======================================================================
        private int LocalInsertTableymodindexspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]",
                "[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodindexspeed" + "]";

            // The ymod variant holds 10 base columns plus 4, giving 14.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：indexregistposition
        //
        //======================================================================
        private int LocalInsertTableindexregistposition(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "indexregistposition" + "]";

            // This list is identical to the one for indexspeed: 10 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmindexregistposition
        //
        //======================================================================
        private int LocalInsertTablefirmindexregistposition(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmindexregistposition" + "]";

            // The firm variant holds 10 base columns plus 2, giving 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodindexregistposition
        //
        //======================================================================
        private int LocalInsertTableymodindexregistposition(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]",
                "[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodindexregistposition" + "]";

            // The ymod variant holds 10 base columns plus 4, giving 14.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：indexregistspeed
        //
        //======================================================================
        private int LocalInsertTableindexregistspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "indexregistspeed" + "]";

            // This list is identical to the one for indexspeed: 10 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmindexregistspeed
        //
        //======================================================================
        private int LocalInsertTablefirmindexregistspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]","[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmindexregistspeed" + "]";

            // The firm variant holds 10 base columns plus 2, giving 12.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：ymodindexregistspeed
        //
        //======================================================================
        private int LocalInsertTableymodindexregistspeed(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[ymod_id]","[ymod_type]","[ymod_ver]","[change_type]","[min_value]","[max_value]","[default_value]","[unit_id]",
                "[unit]","[unit_multiplier]","[unit_name]","[extension_flag]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "ymodindexregistspeed" + "]";

            // The ymod variant holds 10 base columns plus 4, giving 14.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：indexpoutsignalnum
        //
        //======================================================================
        private int LocalInsertTableindexpoutsignalnum(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[pout_number]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "indexpoutsignalnum" + "]";

            // The base list is only the two keys plus pout_number, 3 columns.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }

        //======================================================================
        //
        // Access側テーブル名：firmindexpoutsignalnum
        //
        //======================================================================
        private int LocalInsertTablefirmindexpoutsignalnum(string baseFilePath)
        {
            // Access側テーブル名カラム格納用配列
            string[] AccessTableColumnNum = {
                "[servo_id]","[option_id]","[firm_id]","[change_type]","[pout_number]"
            };

            // Access側テーブル名。開始ブラケットを追加。
            string strTmpAccessTableName = "[" + "firmindexpoutsignalnum" + "]";

            // The firm variant holds 3 base columns plus firm_id and change_type, giving 5.
            return (ExecuteInsert(strTmpAccessTableName, AccessTableColumnNum, baseFilePath));
        }
    }
}
