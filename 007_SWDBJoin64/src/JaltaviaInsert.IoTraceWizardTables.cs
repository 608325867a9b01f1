#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
	// 該当Eeprom Insert文設定
	partial class JaltaviaInsert
	{
		#region 拡張Eeprom処理（Insert）

		/**
		 * Eeprom作成Insert文（FirmIo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableFirmIo(string baseFilePath)
		{
			// Each method below follows one pattern: the bare table name is wrapped in square
			// brackets here and passed with a column list whose entries are already bracketed, and
			// ExecuteInsert's return value, the row count, is handed straight back.
			string bname = "FirmIo";
			// The order of this array is the order of the insert's column list, so a column can
			// only be reordered, added or removed together with whatever ExecuteInsert reads from
			// the base folder for this table.
			string[] columns = { "[Parameter_id]", "[io_code]", "[change_type]", "[firm_id]", "[servo_id]", "[address]" ,
				"[digit]", "[value]", "[logical_name_id]", "[logical_name]", "[physical_name_id]", "[physical_name]",
				"[positive_logic]", "[reverse]", "[mode_select]", "[input_mode_select]", "[reverse_address]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（YmodIo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableYmodIo(string baseFilePath)
		{
			// The ymod variant replaces "[firm_id]" with the three columns "[ymod_id]",
			// "[ymod_type]" and "[ymod_ver]", and moves "[change_type]" ahead of "[servo_id]"; the
			// rest follows FirmIo.
			string bname = "YmodIo";
			string[] columns = { "[Parameter_id]", "[io_code]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]" ,
				"[servo_id]", "[address]", "[digit]", "[value]", "[logical_name_id]", "[logical_name]",
				"[physical_name_id]", "[physical_name]", "[positive_logic]", "[reverse]", "[mode_select]", "[input_mode_select]", "[reverse_address]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（fixedio）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefixedio(string baseFilePath)
		{
			string bname = "fixedio";
			string[] columns = { "[servo_id]", "[option_id]", "[inout]", "[bit_position]" ,
				"[logical_name]", "[physical_name]", "[positive_logic]", "[reverse]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmfixedio）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmfixedio(string baseFilePath)
		{
			// Firm tables add "[firm_id]" and "[change_type]" after the base key columns of their
			// plain counterpart.
			string bname = "firmfixedio";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[inout]", "[bit_position]" ,
				"[logical_name]", "[physical_name]", "[positive_logic]", "[reverse]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodfixedio）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodfixedio(string baseFilePath)
		{
			// Ymod tables add "[ymod_id]", "[ymod_type]", "[ymod_ver]" and "[change_type]" after
			// the base key columns.
			string bname = "ymodfixedio";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]" ,
				"[inout]", "[bit_position]", "[logical_name]", "[physical_name]", "[positive_logic]", "[reverse]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（SGDB_Io）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableSGDB_Io(string baseFilePath)
		{
			string bname = "SGDB_Io";
			string[] columns = { "[servo_id]", "[sgdbvalue]", "[logical_name]", "[physical_name]", "[positive_logic]", "[reverse]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（traceaddinfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTabletraceaddinfo(string baseFilePath)
		{
			string bname = "traceaddinfo";
			string[] columns;

			//DBVersion:8以上の場合
			if (8 <= DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]",
					"[highsampling_time]", "[sampling_mode]"
				};
			}
			else //DBVersion:7以下の場合
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmtraceaddinfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmtraceaddinfo(string baseFilePath)
		{
			string bname = "firmtraceaddinfo";
			string[] columns;

			//DBVersion:8以上の場合
			if (8 <= DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]",
					"[highsampling_time]", "[sampling_mode]"
				};
			}
			else //DBVersion:7以下の場合
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodtraceaddinfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodtraceaddinfo(string baseFilePath)
		{
			string bname = "ymodtraceaddinfo";
			string[] columns;

			//DBVersion:8以上の場合
			if (8 <= DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]",
					"[highsampling_time]", "[sampling_mode]"
				};
			}
			else //DBVersion:7以下の場合
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[id]",
					"[stop_status]", "[sampling_max]", "[sampling_min]", "[mode]", "[data_length]", "[area_size]", "[sampling_period]",
					"[sampling_time]", "[sampling_period_range]", "[target1]", "[target2]", "[target3]", "[target4]", "[target1addr]", "[target2addr]", "[target3addr]",
					"[target4addr]", "[pre_trigger_num]", "[trigger_condition]", "[trigger_level]", "[trigger_point]", "[trace_complete]", "[write_round_num]", "[write_point]",
					"[multi_trigger]", "[trigger_condition2]", "[trigger_level2]", "[control_method]", "[travel_limit]", "[tcycle]",
					"[trace_area_addr]", "[name_id]", "[name]", "[unit_id]", "[unit_name]", "[area_size_1ch]", "[table_area_addr]", "[io_trace_mode]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（analogtrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableanalogtrace(string baseFilePath)
		{
			// Plain, firm and ymod analog trace tables share every column from "[analog_id]" on,
			// so a change to that tail is normally made in all three.
			string bname = "analogtrace";
			string[] columns = { "[servo_id]", "[option_id]", "[analog_id]", "[size]", 
				"[target_name_id]", "[target_name]", "[display_flag]", "[unit_str_id]", "[unit]", "[unit_multiplier]", 
				"[unit_name]", "[conversion_type]", "[limit]", "[max_level]", "[min_level]", "[default_flag]", 
				"[target]", "[order]", "[access_level]", "[sv_control_type]", "[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmanalogtrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmanalogtrace(string baseFilePath)
		{
			string bname = "firmanalogtrace";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[analog_id]", "[size]", 
				"[target_name_id]", "[target_name]", "[display_flag]", "[unit_str_id]", "[unit]", "[unit_multiplier]", 
				"[unit_name]", "[conversion_type]", "[limit]", "[max_level]", "[min_level]", "[default_flag]", 
				"[target]", "[order]", "[access_level]", "[sv_control_type]", "[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodanalogtrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodanalogtrace(string baseFilePath)
		{
			string bname = "ymodanalogtrace";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[analog_id]", "[size]", 
				"[target_name_id]", "[target_name]", "[display_flag]", "[unit_str_id]", "[unit]", "[unit_multiplier]", 
				"[unit_name]", "[conversion_type]", "[limit]", "[max_level]", "[min_level]", "[default_flag]", 
				"[target]", "[order]", "[access_level]", "[sv_control_type]", "[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（AnalogTraceInfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableAnalogTraceInfo(string baseFilePath)
		{
			string bname = "AnalogTraceInfo";
			string[] columns = { "[servo_id]", "[option_id]", 
				"[target_name_id]", "[target_name]", "[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[limit]", "[max_level]", "[min_level]", "[group_id]",
				"[sigmaIII_name_id]", "[size]", "[access_level]", "[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（iotrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableiotrace(string baseFilePath)
		{
			// The three I/O trace tables share every column from "[io_name_id]" on.
			string bname = "iotrace";
			string[] columns = { "[servo_id]", "[option_id]", "[io_name_id]", "[io_name]",
				"[value]", "[reverse]", "[default_flag]", "[io_id]", "[target]", "[order]", "[access_level]", "[sv_control_type]",
				"[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmiotrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmiotrace(string baseFilePath)
		{
			string bname = "firmiotrace";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[io_name_id]", "[io_name]",
				"[value]", "[reverse]", "[default_flag]", "[io_id]", "[target]", "[order]", "[access_level]", "[sv_control_type]",
				"[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodiotrace）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodiotrace(string baseFilePath)
		{
			string bname = "ymodiotrace";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[io_name_id]", "[io_name]",
				"[value]", "[reverse]", "[default_flag]", "[io_id]", "[target]", "[order]", "[access_level]", "[sv_control_type]",
				"[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（IOTraceInfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableIOTraceInfo(string baseFilePath)
		{
			string bname = "IOTraceInfo";
			string[] columns = { "[servo_id]", "[option_id]", "[io_name_id]", "[io_name]", "[value]", "[reverse]", "[io_id]", "[group_id]",
				"[sigmaIII_io_id]", "[info]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（triggertype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTabletriggertype(string baseFilePath)
		{
			// The trigger type tables carry no "[option_id]", unlike most tables in this file.
			string bname = "triggertype";
			string[] columns = { "[servo_id]", "[type]", "[id]", "[offline_flag]", "[typename_id]", "[type_name]", "[trigger]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmtriggertype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmtriggertype(string baseFilePath)
		{
			string bname = "firmtriggertype";
			string[] columns = { "[servo_id]", "[firm_id]", "[change_type]", "[type]", "[id]", "[offline_flag]", "[typename_id]", "[type_name]", "[trigger]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodtriggertype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodtriggertype(string baseFilePath)
		{
			string bname = "ymodtriggertype";
			string[] columns = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[type]", "[id]", "[offline_flag]", "[typename_id]", "[type_name]", "[trigger]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（reftype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablereftype(string baseFilePath)
		{
			// Only the plain reftype table has "[option_id]"; firmreftype and ymodreftype start
			// their keys directly after "[servo_id]".
			string bname = "reftype";
			string[] columns = { "[servo_id]", "[option_id]", "[reftype_id]", "[reftype_name]", "[sv_control_type]", "[max_value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmreftype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmreftype(string baseFilePath)
		{
			string bname = "firmreftype";
			string[] columns = { "[servo_id]", "[firm_id]", "[change_type]", "[reftype_id]", "[reftype_name]", "[sv_control_type]", "[max_value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodreftype）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodreftype(string baseFilePath)
		{
			string bname = "ymodreftype";
			string[] columns = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[reftype_id]", "[reftype_name]", "[sv_control_type]", "[max_value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（loopprm）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableloopprm(string baseFilePath)
		{
			// Likewise only the plain loopprm table has "[option_id]".
			string bname = "loopprm";
			string[] columns = { "[servo_id]", "[option_id]", "[upara_id]", "[value]", "[editable]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmloopprm）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmloopprm(string baseFilePath)
		{
			string bname = "firmloopprm";
			string[] columns = { "[servo_id]", "[firm_id]", "[change_type]", "[upara_id]", "[value]", "[editable]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodloopprm）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodloopprm(string baseFilePath)
		{
			string bname = "ymodloopprm";
			string[] columns = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[upara_id]", "[value]", "[editable]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（refinertia）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablerefinertia(string baseFilePath)
		{
			string bname = "refinertia";
			string[] columns = { "[servo_id]", "[option_id]", "[sv_control_type]", "[reftype_id]", "[reftype_name_id]", "[reftype_name]", 
				"[speed_change_point]", 
				"[speed_end_point]", 
				"[p_max]", 
				"[v_max]", 
				"[a_max]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（trjm）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTabletrjm(string baseFilePath)
		{
			string bname = "trjm";
			string[] columns = { "[servo_id]", "[torque_address]", "[inertia_address]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（torquevalue）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTabletorquevalue(string baseFilePath)
		{
			string bname = "torquevalue";
			string[] columns = { "[servo_id]", "[initial]", "[start]", "[end]", "[max]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmtableopcondition）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmtableopcondition(string baseFilePath)
		{
			// The bare table name is all lower case, unlike the Firm prefix used elsewhere.
			string bname = "firmtableopcondition"; // 大文字が無いのでメソッド名は統一しない

			string[] columns;

			//DBVersion:5以下の場合
			if (6 > DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]",
					"[func_type]","[mode]","[mode_use]", "[mode_name_id]", "[mode_name]",
					"[trace_area_num]", "[datalength]", "[protect]", "[target1]", "[target2]", "[target3]", "[limit]", 
					"[control]", "[mode_type]"
				};
			}
			else //DBVersion:6以上の場合
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]",
					"[func_type]","[mode]","[mode_use]", "[mode_name_id]", "[mode_name]",
					"[trace_area_num]", "[datalength]", "[protect]", "[target1]", "[target2]", "[target3]", "[limit]", 
					"[control]", "[mode_type]", "[target4]", "[target5]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodtableopcondition）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodtableopcondition(string baseFilePath)
		{
			// The bare table name is all lower case, as with firmtableopcondition.
			string bname = "ymodtableopcondition"; // 大文字が無いのでメソッド名は統一しない

			string[] columns;

			//DBVersion:5以下の場合
			if (6 > DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]",
					"[func_type]","[mode]","[mode_use]", "[mode_name_id]", "[mode_name]",
					"[trace_area_num]", "[datalength]", "[protect]", "[target1]", "[target2]", "[target3]", "[limit]", 
					"[control]", "[mode_type]"
				};
			}
			else //DBVersion:6以上の場合
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]",
					"[func_type]","[mode]","[mode_use]", "[mode_name_id]", "[mode_name]",
					"[trace_area_num]", "[datalength]", "[protect]", "[target1]", "[target2]", "[target3]", "[limit]", 
					"[control]", "[mode_type]", "[target4]", "[target5]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（refmechmaxmin: リファレンスメカ上下限データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablerefmechmaxmin(string baseFilePath)
		{
			string bname = "refmechmaxmin";
			string[] columns = { "[servo_id]", "[max]", "[min]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（commselect: 通信監視セレクトデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablecommselect(string baseFilePath)
		{
			// Only the plain commselect table has "[option_id]"; the firm and ymod variants omit
			// it.
			string bname = "commselect";
			string[] columns = { "[servo_id]", "[option_id]", "[comm_id]", "[commname_id]", "[commname]",
				"[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[use_flag]", "[max_amplitude]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（firmcommselect: ファーム通信監視セレクトデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmcommselect(string baseFilePath)
		{
			string bname = "firmcommselect";
			string[] columns = { "[servo_id]", "[firm_id]", "[change_type]", "[comm_id]", "[commname_id]", "[commname]",
				"[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[use_flag]", "[max_amplitude]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（ymodcommselect: ファーム通信監視セレクトデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodcommselect(string baseFilePath)
		{
			string bname = "ymodcommselect";
			string[] columns = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[comm_id]", "[commname_id]", "[commname]",
				"[unit_str_id]", "[unit]", "[unit_multiplier]", "[unit_name]", "[use_flag]", "[max_amplitude]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（commtype: バージョン差分処理コマンドタイプデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablecommtype(string baseFilePath)
		{
			// Only the plain commtype table has "[option_id]".
			string bname = "commtype";
			string[] columns = { "[servo_id]", "[option_id]", "[commtype_id]", "[commtypename_id]", "[commtypename]",
				"[use_flag]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（firmcommtype: ファーム差分処理コマンドタイプデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmcommtype(string baseFilePath)
		{
			string bname = "firmcommtype";
			string[] columns = { "[servo_id]", "[firm_id]", "[change_type]", "[commtype_id]", "[commtypename_id]", "[commtypename]",
				"[use_flag]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（ymodcommtype: ファーム差分処理コマンドタイプデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodcommtype(string baseFilePath)
		{
			string bname = "ymodcommtype";
			string[] columns = { "[servo_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[commtype_id]", "[commtypename_id]", "[commtypename]",
				"[use_flag]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（notchprminfo: ノッチフィルタデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablenotchprminfo(string baseFilePath)
		{
			string bname = "notchprminfo";
			string[] columns = { "[servo_id]", "[option_id]", "[fixed_id]", "[digit]", "[value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（firmnotchprminfo: ノッチフィルタデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmnotchprminfo(string baseFilePath)
		{
			// Unlike commselect and commtype, the notch tables keep "[option_id]" in the firm and
			// ymod variants as well.
			string bname = "firmnotchprminfo";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[fixed_id]", "[digit]", "[value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（ymodnotchprminfo: ノッチフィルタデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodnotchprminfo(string baseFilePath)
		{
			string bname = "ymodnotchprminfo";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[fixed_id]", "[digit]", "[value]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（notchcorrectvalue: ノッチフィルタパラメータ補正後データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablenotchcorrectvalue(string baseFilePath)
		{
			string bname = "notchcorrectvalue";
			string[] columns = { "[servo_id]", "[option_id]", "[correctvalue]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（firmnotchcorrectvalue: ファームノッチフィルタパラメータ補正後データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmnotchcorrectvalue(string baseFilePath)
		{
			string bname = "firmnotchcorrectvalue";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[correctvalue]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（ymodnotchcorrectvalue: ファームノッチフィルタパラメータ補正後データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodnotchcorrectvalue(string baseFilePath)
		{
			string bname = "ymodnotchcorrectvalue";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[correctvalue]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（RefPulseFormInit: リファレンスパルス形態設定データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableRefPulseFormInit(string baseFilePath)
		{
			string bname = "RefPulseFormInit";
			string[] columns = { "[servo_id]", "[option_id]", "[value]", "[pulse_id]", "[logic_id]", "[multi_id]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（firmpulseforminit: ファームパルス形態設定データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmpulseforminit(string baseFilePath)
		{
			// Here "[value]" comes before "[change_type]", so the firm key columns are not
			// contiguous as in most other firm tables.
			string bname = "firmpulseforminit";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[value]", "[change_type]", "[pulse_id]", "[logic_id]", "[multi_id]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（ymodpulseforminit: ファームパルス形態設定データ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodpulseforminit(string baseFilePath)
		{
			// As with firmpulseforminit, "[value]" sits between the ymod key columns and
			// "[change_type]".
			string bname = "ymodpulseforminit";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[value]", "[change_type]", "[pulse_id]", "[logic_id]", "[multi_id]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * 作成Insert文（sigmawinwizhelp: ウィザードヘルプパスデータ）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablesigmawinwizhelp(string baseFilePath)
		{
			string bname = "sigmawinwizhelp";
			string[] columns = { "[servo_id]", "[id]", "[helppath_string]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（SGDB）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableSGDB(string baseFilePath)
		{
			string bname = "SGDB";
			string[] columns = { "[servo_id]", "[option_id]", 
				"[fixed_id]", "[digit]", "[sgdbstr_id]", "[sgdb_str]", "[on_value]", "[off_value]", "[initial_value]",
				"[in_assign_mode]", "[out_assign_mode]"};

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmsgdb）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmsgdb(string baseFilePath)
		{
			string bname = "firmsgdb";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", 
				"[fixed_id]", "[digit]", "[sgdbstr_id]", "[sgdb_str]", "[on_value]", "[off_value]", "[initial_value]",
				"[in_assign_mode]", "[out_assign_mode]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodsgdb）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodsgdb(string baseFilePath)
		{
			string bname = "ymodsgdb";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", 
				"[fixed_id]", "[digit]", "[sgdbstr_id]", "[sgdb_str]", "[on_value]", "[off_value]", "[initial_value]",
				"[in_assign_mode]", "[out_assign_mode]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（WizardIO）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableWizardIO(string baseFilePath)
		{
			string bname = "WizardIO";
			string[] columns;

			// Only versions 4 through 9 get the "[mode]" column; any version above 9 falls to the
			// final else and gets neither "[ExtAxis]" nor "[mode]", so a newer format must be
			// added to this test before its rows can carry those columns.
			if ((4 == DBVersion) || (5 == DBVersion) || (6 == DBVersion) || (7 == DBVersion) || (8 == DBVersion) || (9 == DBVersion))
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]",
					"[mode]" //added for A6SG
				};
			}
			else if (3 == DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]"
				};
			}
			else
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmwizardio）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmwizardio(string baseFilePath)
		{
			string bname = "firmwizardio";
			string[] columns;

			// Same version test as WizardIO: versions 4 to 9 take the full list, 3 drops "[mode]",
			// and every other value, including anything above 9, takes the shortest list.
			if ((4 == DBVersion) || (5 == DBVersion) || (6 == DBVersion) || (7 == DBVersion) || (8 == DBVersion) || (9 == DBVersion))
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]",
					"[mode]" //added for A6SG
				};
			}
			else if (3 == DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]"
				};
			}
			else
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[firm_id]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodwizardio）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodwizardio(string baseFilePath)
		{
			string bname = "ymodwizardio";
			string[] columns;

			// Same version test as WizardIO and firmwizardio; the three methods must be kept in
			// step, since the versioned tables differ only by their leading key columns.
			if ((4 == DBVersion) || (5 == DBVersion) || (6 == DBVersion) || (7 == DBVersion) || (8 == DBVersion) || (9 == DBVersion))
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]",
					"[mode]" //added for A6SG
				};
			}
			else if (3 == DBVersion)
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]",
					"[ExtAxis]"
				};
			}
			else
			{
				columns = new string[]
				{
					"[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]",
					"[group]",
					"[id]",
					"[name]",
					"[fixed_id]",
					"[digit]",
					"[reverse]",
					"[initial_value]",
					"[string]",
					"[mark]"
				};
			}

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（WizardInfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableWizardInfo(string baseFilePath)
		{
			string bname = "WizardInfo";
			// The final column is named "[c]" and is passed as it stands.
			string[] columns = { "[servo_id]", "[option_id]", "[group]", "[order_no]" ,
				"[value]", "[unit]", "[unit_multiplier]", "[unit_name]", "[direction]", "[c]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（firmWizardInfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablefirmWizardInfo(string baseFilePath)
		{
			string bname = "firmWizardInfo";
			string[] columns = { "[servo_id]", "[option_id]", "[firm_id]", "[change_type]", "[group]", "[order_no]" ,
				"[value]", "[unit]", "[unit_multiplier]", "[unit_name]", "[direction]", "[c]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（ymodWizardInfo）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTableymodWizardInfo(string baseFilePath)
		{
			string bname = "ymodWizardInfo";
			string[] columns = { "[servo_id]", "[option_id]", "[ymod_id]", "[ymod_type]", "[ymod_ver]", "[change_type]", "[group]", "[order_no]" ,
				"[value]", "[unit]", "[unit_multiplier]", "[unit_name]", "[direction]", "[c]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}

		/**
		 * Eeprom作成Insert文（PGDividerCalcTable）
		 * @param   baseFilePath EepromデータglobalBaseフォルダパス
		 * @return  登録数
		 */
		private int LocalInsertTablepgdividercalctable(string baseFilePath)
		{
			// The table name is passed in lower case even though the method's header names it
			// PGDividerCalcTable.
			string bname = "pgdividercalctable";
			string[] columns = { "[servo_id]", "[option_id]", "[order]", "[pulse_min]", "[pulse_max]" ,
				"[division]", "[maxspeed]", "[maxspeed_base]", "[calcflag]" };

			return ExecuteInsert("[" + bname + "]", columns, baseFilePath);
		}
		#endregion
	}
}
