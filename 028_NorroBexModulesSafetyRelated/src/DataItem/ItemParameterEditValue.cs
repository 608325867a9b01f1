/*
 * Holds one safety-related parameter's definition together with its current raw value, and turns
 * that value into display text. GetDispVal, GetInitialDispVal, GetDispMinVal and GetDispMaxVal all
 * call GetConvertDispVal with a mode of 0 to 3 (current, initial, minimum, maximum).
 * GetConvertDispVal returns "－" on a read error. Otherwise a ClassNo of 0 goes to
 * CreateParamDispVal, which formats by DispType. Any other ClassNo goes to the bit, byte or nibble
 * formatter, chosen by EditType checks. Choice text is looked up in ClassDecContent or
 * ClassNibbleContent and appended after "：". EditFlg's setter reads EditType, so EditType must be
 * set first. Only RefUnitBaseName raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
	/// <summary>
	/// 安全関連パラメータ編集格納クラス
	/// </summary>
	public class ItemParameterEditValue : BindableBase
	{
		#region 格納項目

		/// <summary>
		/// コンポーネントID
		/// </summary>
		public uint ComponentId { set; get; }

		/// <summary>
		/// クラスフラグ
		/// </summary>
		public bool ClassFlg { set; get; }

		/// <summary>
		/// クラス番号
		/// </summary>
		public long ClassNo { set; get; }

		/// <summary>
		/// クラスポジション
		/// </summary>
		public int ClassPos { set; get; }

		/// <summary>
		/// クラスポジション名
		/// </summary>
		public string ClassPosNm { set; get; }

		/// <summary>
		/// 軸の値
		/// </summary>
		private uint _axisVal;
		/// <summary>
		/// Raw current value, stored unsigned. The formatters reinterpret it by Size and DispType.
		/// For example, 0xFFFF with Size 2 and DispType 1 becomes (Int16) -1, while with Size 4 it
		/// becomes (Int32) 65535.
		/// </summary>
		public uint AxisVal
		{
			set { _axisVal = value; }
			get { return _axisVal; }
		}

		/// <summary>
		/// ニブルコンテンツ用の辞書型
		/// </summary>
		private Dictionary<UInt32, string> _classNibbleContent = new Dictionary<UInt32, string>();
		/// <summary>
		/// Maps a value to its choice text for the bit, byte and nibble formatters, which look keys
		/// up after casting the value to ushort. The setter stores whatever reference it is given.
		/// A null dictionary makes the lookup throw once choice text is requested.
		/// </summary>
		public Dictionary<UInt32, string> ClassNibbleContent
		{
			set { _classNibbleContent = value; }
			get { return _classNibbleContent; }
		}

		/// <summary>
		/// Decコンテンツ用の辞書型
		/// </summary>
		private Dictionary<UInt32, string> _classDecContent = new Dictionary<UInt32, string>();
		/// <summary>
		/// Choice texts for DispType 1 to 4. They are used only when the deck-type check on
		/// EditType passes and the caller asks for choice text. Keys are AxisVal or
		/// (uint)InitialValue.
		/// </summary>
		public Dictionary<UInt32, string> ClassDecContent
		{
			set { _classDecContent = value; }
			get { return _classDecContent; }
		}


		/// <summary>
		/// パラメータID
		/// </summary>
		public long ParameterId { set; get; }

		/// <summary>
		/// ユーザ定数NO
		/// </summary>
		public string UserConstant { set; get; }

		/// <summary>
		/// カテゴリ名ID
		/// </summary>
		public UInt32 CategoryNameId { set; get; }

		/// <summary>
		/// カテゴリ名
		/// </summary>
		public string CategoryName { set; get; }

		/// <summary>
		/// パラメータ名
		/// </summary>
		public string ParameterName { set; get; }

		/// <summary>
		/// フラッシュROM相対アドレス
		/// </summary>
		public long NonvolatileAddress { set; get; }

		/// <summary>
		/// 揮発性メモリ相対アドレス
		/// </summary>
		public long VolatileAddress { set; get; }

		/// <summary>
		/// 単位
		/// </summary>
		public string Unit { set; get; }

		/// <summary>
		/// 表示単位倍率
		/// </summary>
		public float UnitMultiplier { set; get; }

		/// <summary>
		/// 表示単位名
		/// </summary>
		public string UnitName { set; get; }

		/// <summary>
		/// ニブルデータID
		/// </summary>
		public long NibbleDataId { set; get; }

		/// <summary>
		/// 数値文字列データID
		/// </summary>
		public long DecDataId { set; get; }

		/// <summary>
		/// 数値文字列データ数
		/// </summary>
		public long DecdataNum { set; get; }

		/// <summary>
		/// サイズ
		/// </summary>
		public int Size { set; get; }

		/// <summary>
		/// データ最大値
		/// </summary>
		public long Max { set; get; }

		/// <summary>
		/// データ最小値
		/// </summary>
		public long Min { set; get; }

		/// <summary>
		/// 最大値チェック
		/// </summary>
		public int MaxCheck { set; get; }

		/// <summary>
		/// 最小値チェック
		/// </summary>
		public int MinCheck { set; get; }

		/// <summary>
		/// データ初期値
		/// </summary>
		public int InitialValue { set; get; }

		/// <summary>
		/// 入力タイプ
		/// </summary>
		public int EditType { set; get; }

		/// <summary>
		/// 表示タイプ
		/// </summary>
		public int DispType { set; get; }

		/// <summary>
		/// フラッシュ表示
		/// </summary>
		public int Flash { set; get; }

		/// <summary>
		/// ユーザレベル
		/// </summary>
		public int UserLevel { set; get; }

		/// <summary>
		/// アクセスレベル
		/// </summary>
		public int AccessLevel { set; get; }

		/// <summary>
		/// 制御タイプ
		/// </summary>
		public uint SvControlType { set; get; }

		/// <summary>
		/// 制御モード
		/// </summary>
		public int ControlMode { set; get; }

		/// <summary>
		/// 有効タイミング
		/// </summary>
		public int EffectiveTiming { set; get; }

		/// <summary>
		/// パラメータヘルプ
		/// </summary>
		public string ParameterHelp { set; get; }

		/// <summary>
		/// 単位変換選択用フラグ
		/// </summary>
		private bool _refUnitFlg;
		/// <summary>
		/// Unit conversion in DispType 1 and 2 applies only when both this flag and the caller's
		/// refUnitSelectedFlg are true.
		/// </summary>
		public bool RefUnitFlg
		{
			set { _refUnitFlg = value; }
			get { return _refUnitFlg; }
		}

		/// <summary>
		/// 表示単位名(変換)
		/// </summary>
		public string Unit_Conversion { set; get; }

		/// <summary>
		/// 表示単位倍率(変換)
		/// </summary>
		public float UnitMultiplier_Conversion { set; get; }

		/// <summary>
		/// 単位名(変換)
		/// </summary>
		public string UnitName_Conversion { set; get; }

		/// <summary>
		/// 螺旋ピッチ値
		/// </summary>
		private float _formula = 1;
		/// <summary>
		/// Divisor for converted display. The default is 1, but the constructor always overwrites
		/// it. A value of 0 makes the decimal division in CreateParamDispVal throw
		/// DivideByZeroException whenever converted display is used.
		/// </summary>
		public float Formula
		{
			set { _formula = value; }
			get { return _formula; }
		}

		private String _refUnitBaseName = String.Empty;
		/// <summary>
		/// The only property in this class that raises PropertyChanged. It does so on every set,
		/// even when the value is unchanged, so a bound view refreshes just this field.
		/// </summary>
		public String RefUnitBaseName
		{
			set 
			{
				this._refUnitBaseName = value;
				OnPropertyChanged(  ()=> RefUnitBaseName );
			}
			get { return this._refUnitBaseName; }
		}


		/// <summary>
		/// 編集可能フラグ
		/// </summary>
		private bool _editFlg;
		/// <summary>
		/// The setter tests EditType when the flag is assigned and stores the result. Changing
		/// EditType later does not recompute it, so assign EditType before EditFlg.
		/// </summary>
		public bool EditFlg
		{
			set
			{
				//読み取り専用はfalseで固定
				if (ParameterCommon.CHECK_ReadOnlyType(EditType))
				{
					_editFlg = false;
				}
				else
				{
					_editFlg = value;
				}
			}
			get { return _editFlg; }
		}

		/// <summary>
		/// 読取エラー確保フラグ
		/// </summary>
		private bool _readErrFlg;
		/// <summary>
		/// When true, every display getter returns "－" for all modes before any formatting runs.
		/// </summary>
		public bool ReadErrFlg
		{
			set { _readErrFlg = value; }
			get { return _readErrFlg; }
		}

		#endregion

		/// <summary>
		/// 基本入力タイプ
		/// </summary>
		public int BaseEditType
		{
			// Recomputed on every read from the current EditType; nothing is cached.
			get { return ConvBaseEdit(this.EditType); }
		}

		/// <summary>
		/// 基本入力タイプ変換関数
		/// </summary>
		/// <param name="editType">入力タイプ</param>
		/// <returns>基本入力タイプ</returns>
		private int ConvBaseEdit(int editType)
		{
			int baseEdit = editType;

			// Values of 100 or below, including negatives, pass through unchanged.
			if (100 < editType)
			{
				// For positive values a length of 4 means 1000 to 9999, and each of these has 1000
				// subtracted. For example, 1003 gives 3 and 1201 gives 201.
				if (editType.ToString().Length == 4)
				{
					//1xxx→xxxに変換(0～4)
					//基本サーボ
					baseEdit = editType - 1000;
				}
				// 共通化パラメータ 
				else if (ParameterCommon.CHECK_Common(editType))
				{
					// Reached only for 101 to 999 or for five or more digits. Keeping the lowest
					// four digits turns 10203 into 203, while 201 stays 201.
					baseEdit = editType % 10000;
				}
			}

			return baseEdit;
		}
		
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemParameterEditValue()
			: base()
		{ }

		/// <summary>
		/// パラメータコンストラクタ
		/// </summary>
		/// <param name="parameter_id"></param>
		/// <param name="user_constant"></param>
		/// <param name="category_name_id"></param>
		/// <param name="category_name"></param>
		/// <param name="parameter_name"></param>
		/// <param name="nibble_data_id"></param>
		/// <param name="dec_data_id"></param>
		/// <param name="decdata_num"></param>
		/// <param name="nonvolatile_address"></param>
		/// <param name="volatile_address"></param>
		/// <param name="size"></param>
		/// <param name="max"></param>
		/// <param name="min"></param>
		/// <param name="max_check"></param>
		/// <param name="min_check"></param>
		/// <param name="initial_value"></param>
		/// <param name="unit"></param>
		/// <param name="unit_multiplier"></param>
		/// <param name="unit_name"></param>
		/// <param name="edit_type"></param>
		/// <param name="disp_type"></param>
		/// <param name="flash"></param>
		/// <param name="user_level"></param>
		/// <param name="access_level"></param>
		/// <param name="control_type"></param>
		/// <param name="control_mode"></param>
		/// <param name="effective_timing"></param>
		/// <param name="parameter_help"></param>
		/// <param name="axis_val"></param>
		/// <param name="class_flg"></param>
		/// <param name="class_no"></param>
		/// <param name="class_pos"></param>
		/// <param name="class_pos_nm"></param>
		/// <param name="class_nibble_content"></param>
		/// <param name="class_dec_content"></param>
		/// <param name="ref_unit_flg"></param>
		/// <param name="unit_conversion"></param>
		/// <param name="unit_multiplier_conversion"></param>
		/// <param name="unit_name_conversion"></param>
		/// <param name="formula"></param>
		/// <param name="ref_unit_base_name"></param>
		/// <param name="edit_flg"></param>
		/// <param name="read_err_flg"></param>
		public ItemParameterEditValue(uint componentId,
										long parameter_id, string user_constant, uint category_name_id, string category_name, string parameter_name,										
										long nibble_data_id, long dec_data_id, long decdata_num,
										long nonvolatile_address, long volatile_address, int size,
										long max, long min, int max_check, int min_check,
										int initial_value, string unit, float unit_multiplier, string unit_name,
										int edit_type, int disp_type, int flash, int user_level, int access_level,
										UInt32 sv_control_type, int control_mode, int effective_timing, string parameter_help, 
										UInt32 axis_val,
										bool class_flg, long class_no, int class_pos, string class_pos_nm,
										Dictionary<UInt32, string> class_nibble_content, Dictionary<UInt32, string> class_dec_content,
										bool ref_unit_flg, string unit_conversion, float unit_multiplier_conversion, 
										string unit_name_conversion, float formula, string ref_unit_base_name, bool edit_flg, bool read_err_flg)
		{
			this.ComponentId = componentId;

			this.ClassFlg = class_flg;
			this.ClassNo = class_no;
			this.ClassPos = class_pos;
			this.ClassPosNm = class_pos_nm;
			// The caller's dictionaries are stored as they are, not copied, so later changes the
			// caller makes to them show up in the display lookups.
			this.ClassNibbleContent = class_nibble_content;
			this.ClassDecContent = class_dec_content;

			this.ParameterId = parameter_id;
			this.UserConstant = user_constant;
			this.CategoryNameId = category_name_id;
			this.CategoryName = category_name;
			this.ParameterName = parameter_name;
			this.NibbleDataId = nibble_data_id;
			this.DecDataId = dec_data_id;
			this.DecdataNum = decdata_num;
			this.NonvolatileAddress = nonvolatile_address;
			this.VolatileAddress = volatile_address;
			this.Size = size;
			this.Max = max;
			this.Min = min;
			this.MaxCheck = max_check;
			this.MinCheck = min_check;
			this.InitialValue = initial_value;
			this.Unit = unit;
			this.UnitMultiplier = unit_multiplier;
			this.UnitName = unit_name;
			this.EditType = edit_type;
			this.DispType = disp_type;
			this.Flash = flash;
			this.UserLevel = user_level;
			this.AccessLevel = access_level;
			this.SvControlType = sv_control_type;
			this.ControlMode = control_mode;
			this.EffectiveTiming = effective_timing;
			this.ParameterHelp = parameter_help;
			this.AxisVal = axis_val;
			this.RefUnitFlg = ref_unit_flg;
			this.Unit_Conversion = unit_conversion;
			this.UnitMultiplier_Conversion = unit_multiplier_conversion;
			this.UnitName_Conversion = unit_name_conversion;
			this.Formula = formula;
			// Raises PropertyChanged during construction, before any binding is normally attached.
			this.RefUnitBaseName = ref_unit_base_name;
			// Must stay after the EditType assignment on the line that sets EditType, because the
			// setter decides from EditType whether to keep edit_flg or force false.
			this.EditFlg = edit_flg;
			this.ReadErrFlg = read_err_flg;
		}
		#endregion

		#region 表示値取得関数

		/// <summary>
		/// Current value with no choice text: mode 0, choiceSelectedFlg false.
		/// </summary>
		public String GetDispVal( Boolean refUnitSelectedFlg )
		{
			return GetConvertDispVal(false, refUnitSelectedFlg, String.Empty, 0);
		}

		/// <summary>
		/// 表示値取得関数(デフォルト=0)
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <returns>選択データ表示書式</returns>
		public string GetDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm)
		{
			// sSelectNoDataNm is the fallback text shown after "：" when the value has no entry in
			// the choice dictionary.
			return GetConvertDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, 0);
		}

		/// <summary>
		/// 初期値表示値取得関数
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <returns>選択データ表示書式</returns>
		public string GetInitialDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, string sSelectNoDataNm)
		{
			// Mode 1 formats InitialValue. Choice text is looked up with InitialValue as the key.
			return GetConvertDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, 1);
		}

		/// <summary>
		/// 最小値表示値取得関数
		/// </summary>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <returns>選択データ表示書式</returns>
		public string GetDispMinVal( Boolean refUnitSelectedFlg )
		{
			// Mode 2 formats Min. Choice text is never requested here, and the mode-2 branches do
			// no lookup anyway.
			return GetConvertDispVal( false, refUnitSelectedFlg, String.Empty, 2 );
		}

		/// <summary>
		/// 最大値表示値取得関数
		/// </summary>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <returns>選択データ表示書式</returns>
		public string GetDispMaxVal(Boolean refUnitSelectedFlg)
		{
			// Mode 3 formats Max. It has no choice text, and for ASCII and byte-hyphen DispTypes
			// the result depends on the branches in CreateParamDispVal.
			return GetConvertDispVal(false, refUnitSelectedFlg, String.Empty, 3);
		}

		/// <summary>
		/// 表示値取得統合関数
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <param name="mode">表示データモード(0:現在値,1:初期値,2:最小値,3:最大値)</param>
		/// <returns>表示データ書式</returns>
		private string GetConvertDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, 
			string sSelectNoDataNm, int mode)
		{
			// Only the ClassNo 0 path honours DispType and unit conversion. For any other ClassNo,
			// refUnitSelectedFlg is ignored and the EditType checks are tried in order: bit, then
			// byte, with nibble for everything else.
			string sRet = String.Empty;

			//読み取りエラー確保時は"－"を表示する
			if(this.ReadErrFlg)
			{
				// The read-error check comes first, so no formatter or dictionary lookup runs on a
				// value that failed to read.
				return "－";
			}

			//クラスNoは0の場合パラメータ
			if (this.ClassNo == 0)
			{
				//クラスNoが0の場合はパラメータ
				sRet = CreateParamDispVal(choiceSelectedFlg, refUnitSelectedFlg, sSelectNoDataNm, mode);
			}
			else
			{
				//入力タイプ毎に分岐
				if (ParameterCommon.CHECK_BitType(this.EditType))
				{
					//ビット
					sRet = CreateBitDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
				}
				else if (ParameterCommon.CHECK_ByteType(this.EditType))
				{
					//バイト
					sRet = CreateByteDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
				}
				else
				{
					//ニブル
					sRet = CreateNibbleDispVal(choiceSelectedFlg, sSelectNoDataNm, mode);
				}
			}

			return sRet;
		}

		/// <summary>
		/// パラメータの表示値を返します
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="refUnitSelectedFlg">単位変換選択フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <param name="mode">表示データモード(0:現在値,1:初期値,2:最小値,3:最大値)</param>
		/// <returns>表示文字列</returns>
		private string CreateParamDispVal(bool choiceSelectedFlg, bool refUnitSelectedFlg, 
			string sSelectNoDataNm, int mode)
		{
			// Formats by DispType 1 to 6. Any other DispType returns an empty string. A mode
			// outside 0 to 3 leaves the number part empty.
			string sRet = String.Empty;

			//ニブルの文字数
			string nibbleCountFormat = String.Empty;

			//分割文字列
			string splitStr = String.Empty;

			//16進数文字列
			string hexStr = String.Empty;

			//文字列の長さ
			int len = 0;

			switch (this.DispType)
			{
				case 1:	//1:整数表示（符号付）
					// Plain signed output unless both the caller and this item ask for unit
					// conversion.
					if (refUnitSelectedFlg == false || this.RefUnitFlg == false)
					{
						switch (mode)
						{
							case 0:
								if (this.Size == 2)
								{
									// Size 2 keeps the low 16 bits as signed, so 65535 shows as
									// "-1". Any Size other than 2 takes the 32-bit branch.
									sRet = ((Int16)this.AxisVal).ToString().ToUpper();
								}
								else
								{
									// In the default unchecked context, 0xFFFFFFFF becomes -1.
									sRet = ((Int32)this.AxisVal).ToString().ToUpper();
								}
								break;
							case 1:
								if (this.Size == 2)
								{
									sRet = ((Int16)this.InitialValue).ToString().ToUpper();
								}
								else
								{
									// InitialValue is already an int, so no cast is needed for
									// 32-bit sizes.
									sRet = InitialValue.ToString().ToUpper();
								}
								break;
							case 2:
								if (this.Size == 2)
								{
									// Min is a long, so the Int16 cast keeps only its low 16 bits.
									// For example, 40000 shows as "-25536".
									sRet = ((Int16)this.Min).ToString().ToUpper();
								}
								else
								{
									sRet = ((Int32)this.Min).ToString().ToUpper();
								}
								break;
							case 3:
								if (this.Size == 2)
								{
									sRet = ((Int16)this.Max).ToString().ToUpper();
								}
								else
								{
									sRet = ((Int32)this.Max).ToString().ToUpper();
								}
								break;
						}
					}
					else
					{
						switch (mode)
						{
							case 0:
								if (this.Size == 2)
								{
									// Divides by Formula in decimal and rounds half away from
									// zero. With Formula 10, an AxisVal of 25 gives 2.5, shown as
									// "3", and an AxisVal of -25 gives "-3".
									sRet = System.Math.Round(((Int16)this.AxisVal / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((Int32)this.AxisVal / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 1:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((Int16)this.InitialValue / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round((InitialValue / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 2:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((Int16)this.Min / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((Int32)this.Min / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 3:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((Int16)this.Max / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((Int32)this.Max / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
						}
					}
					
					//表示文字列を付ける
					if (ParameterCommon.CHECK_DeckType(this.EditType))
					{
						// Choice text is appended only when the deck-type check passes and the
						// caller asks for it. For example, AxisVal 3 with ClassDecContent {3:"A"}
						// gives "3：A". For an unknown key, or for modes 2 and 3, the fallback
						// sSelectNoDataNm is shown.
						if (choiceSelectedFlg)
						{

							string sShowCharacter = sSelectNoDataNm;

							switch (mode)
							{
								case 0:
									if (this.ClassDecContent.ContainsKey(this.AxisVal))
									{
										sShowCharacter = this.ClassDecContent[this.AxisVal];
									}
									break;
								case 1:
									// A negative InitialValue wraps in the uint cast, so -1 is
									// looked up as 4294967295.
									if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
									{
										sShowCharacter = this.ClassDecContent[(uint)this.InitialValue];
									}
									break;
								case 2:
									break;
								case 3:
									break;
							}

							sRet += ("：" + sShowCharacter);
						}
					}
					break;

				// Same layout as DispType 1, but the casts are unsigned.
				case 2:	//2:整数表示（符号なし）
					if (refUnitSelectedFlg == false || this.RefUnitFlg == false)
					{
						switch (mode)
						{
							case 0:
								if (this.Size == 2)
								{
									// Size 2 keeps the low 16 bits, so 70000 shows as "4464".
									sRet = ((UInt16)this.AxisVal).ToString().ToUpper();
								}
								else
								{
									sRet = AxisVal.ToString().ToUpper();
								}
								break;
							case 1:
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.InitialValue).ToString().ToUpper();
								}
								else
								{
									// A negative InitialValue reads as its 32-bit pattern: -1
									// shows as "4294967295".
									sRet = ((UInt32)this.InitialValue).ToString().ToUpper();
								}
								break;
							case 2:
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.Min).ToString().ToUpper();
								}
								else
								{
									sRet = ((UInt32)this.Min).ToString().ToUpper();
								}
								break;
							case 3:
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.Max).ToString().ToUpper();
								}
								else
								{
									sRet = ((UInt32)this.Max).ToString().ToUpper();
								}
								break;
						}
					}
					else
					{
						switch (mode)
						{
							case 0:
								if (this.Size == 2)
								{
									// Rounding matches the signed case, but values stay
									// non-negative, so a half always rounds up. For example, 15 /
									// 10 gives "2".
									sRet = System.Math.Round(((UInt16)this.AxisVal / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round((AxisVal / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 1:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((UInt16)this.InitialValue / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((UInt32)this.InitialValue / (decimal)this.Formula),
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 2:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((UInt16)this.Min / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((UInt32)this.Min / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
							case 3:
								if (this.Size == 2)
								{
									sRet = System.Math.Round(((UInt16)this.Max / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								else
								{
									sRet = System.Math.Round(((UInt32)this.Max / (decimal)this.Formula), 
										0, MidpointRounding.AwayFromZero).ToString().ToUpper();
								}
								break;
						}
					}

					//表示文字列を付ける
					if (ParameterCommon.CHECK_DeckType(this.EditType))
					{
						if (choiceSelectedFlg)
						{

							string sShowCharacter = sSelectNoDataNm;

							switch (mode)
							{
								case 0:
									if (this.ClassDecContent.ContainsKey(this.AxisVal))
									{
										sShowCharacter = this.ClassDecContent[this.AxisVal];
									}
									break;
								case 1:
									if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
									{
										sShowCharacter = this.ClassDecContent[(uint)this.InitialValue];
									}
									break;
								case 2:
									break;
								case 3:
									break;
							}

							sRet += ("：" + sShowCharacter);
						}
					}
					break;
				// DispType 3 and 4 share this branch, and every result here is upper-cased.
				case 3:	//3:16進数表示（ 大文字）
				case 4:	//4:16進数表示（ 小文字）
					// Minimum digit count is two per byte of Size. Size 2 gives "X4", so 255 shows
					// as "00FF". The padding never cuts digits off a wider value.
					nibbleCountFormat = (this.Size * 2).ToString();
					switch (mode)
					{
						// Mode 0 gets no " H" here. Its suffix is added below, and only when the
						// deck-type check passes. Modes 1 to 3 append " H" directly.
						case 0:
							//ParameterCommonでEditTypeをチェック
							if (ParameterCommon.CHECK_NibbleExType(this.EditType) ||
								ParameterCommon.CHECK_NibbleType(this.EditType))
							{
								//const Int32の場合Hex表記の桁を合わせるため以下の処理を行っている
								//const Int32は"-80000000に対してHexファイル値""80000000"が対応するため
								//80000000 < X ≦ FFFFFFFFの場合は-800Hz ≦ 速度 < 0Hzに対応するため
								//符号付として取り扱うことにした

								sRet = this.AxisVal.ToString("X" + nibbleCountFormat).ToUpper();
							}
							else
							{
								if (this.Size == 2)
								{
									// The UInt16 cast does the truncating: 0x12345 shows as
									// "2345".
									sRet = ((UInt16)this.AxisVal).ToString("X" + nibbleCountFormat).ToUpper();
								}
								else
								{
									//const Int32の場合Hex表記の桁を合わせるため以下の処理を行っている
									//const Int32は"-80000000に対してHexファイル値""80000000"が対応するため
									//80000000 < X ≦ FFFFFFFFの場合は-800Hz ≦ 速度 < 0Hzに対応するため
									//符号付として取り扱うことにした
									sRet = this.AxisVal.ToString("X" + nibbleCountFormat).ToUpper();
								}
							}
							break;
						case 1:
							if (ParameterCommon.CHECK_NibbleExType(this.EditType) ||
								ParameterCommon.CHECK_NibbleType(this.EditType))
							{
								//const Int32の場合Hex表記の桁を合わせるため以下の処理を行っている
								//const Int32は"-80000000に対してHexファイル値""80000000"が対応するため
								//80000000 < X ≦ FFFFFFFFの場合は-800Hz ≦ 速度 < 0Hzに対応するため
								//符号付として取り扱うことにした

								sRet = this.InitialValue.ToString("X" + nibbleCountFormat).ToUpper() + " H";
							}
							else
							{
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.InitialValue).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
								else
								{
									sRet = ((UInt32)this.InitialValue).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
							}

							break;
						case 2:
							
							if (ParameterCommon.CHECK_NibbleExType(this.EditType) ||
								ParameterCommon.CHECK_NibbleType(this.EditType))
							{
								//const Int32の場合Hex表記の桁を合わせるため以下の処理を行っている
								//const Int32は"-80000000に対してHexファイル値""80000000"が対応するため
								//80000000 < X ≦ FFFFFFFFの場合は-800Hz ≦ 速度 < 0Hzに対応するため
								//符号付として取り扱うことにした

								sRet = this.Min.ToString("X" + nibbleCountFormat).ToUpper() + " H";
							}
							else
							{
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.Min).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
								else
								{
									sRet = ((UInt32)this.Min).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
							}

							break;
						case 3:
							if (ParameterCommon.CHECK_NibbleExType(this.EditType) ||
								ParameterCommon.CHECK_NibbleType(this.EditType))
							{
								//const Int32の場合Hex表記の桁を合わせるため以下の処理を行っている
								//const Int32は"-80000000に対してHexファイル値""80000000"が対応するため
								//80000000 < X ≦ FFFFFFFFの場合は-800Hz ≦ 速度 < 0Hzに対応するため
								//符号付として取り扱うことにした

								sRet = this.Max.ToString("X" + nibbleCountFormat).ToUpper() + " H";
							}
							else
							{
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.Max).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
								else
								{
									sRet = ((UInt32)this.Max).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
							}

							break;
					}

					//単位とスペースを付ける
					if (ParameterCommon.CHECK_DeckType(this.EditType))
					{
						if (choiceSelectedFlg)
						{

							string sShowCharacter = sSelectNoDataNm;

							switch (mode)
							{
								case 0:
									if (this.ClassDecContent.ContainsKey(this.AxisVal))
									{
										sShowCharacter = this.ClassDecContent[this.AxisVal];
									}
									break;
								case 1:
									if (this.ClassDecContent.ContainsKey((uint)this.InitialValue))
									{
										sShowCharacter = this.ClassDecContent[(uint)this.InitialValue];
									}
									break;
								case 2:
									break;
								case 3:
									break;
							}

							// Mode 0 still lacks " H", so it is inserted before "：" here. Modes 1
							// to 3 already end in " H".
							if (mode == 0)
							{
								sRet += (" H" + "：" + sShowCharacter);
							}
							else
							{
								sRet += ("：" + sShowCharacter);
							}
						}
						else
						{
							// With no choice text, only mode 0 needs its suffix added. If the
							// deck-type check fails, mode 0 ends without " H".
							if (mode == 0)
							{
								sRet += (" H");
							}
						}
					}
					break;
				// Shows the hex value as byte pairs joined by hyphens. Modes 2 and 3 return an
				// empty string.
				case 5:	//5:16進数表示バイト（2バイトごと大文字ハイフン）
					nibbleCountFormat = (this.Size * 2).ToString();
					switch (mode)
					{
						case 0:
							//HEX変換
							hexStr = this.AxisVal.ToString("X" + nibbleCountFormat).ToUpper();

							//文字列の長さ
							len = hexStr.Length / 2;
							// Pairs are taken from the end and prepended. For example, Size 2 with
							// 0x1234 gives "34", then "12-34". If the hex string is longer than
							// Size*2 and odd, the leading digit is dropped: Size 1 with 0x123
							// gives "23".
							for (int io = 0; io < len; io++)
							{
								int count = ((1 + io) * 2);

								//後ろから2文字取得
								splitStr = hexStr.Substring(hexStr.Length - count, 2);

								//初期化
								if (io == 0)
								{
									sRet = splitStr;
								}
								else
								{
									sRet = splitStr + "-" + sRet;
								}
							}
							break;
						case 1:
							//HEX変換
							hexStr = ((UInt32)this.InitialValue).ToString("X" + nibbleCountFormat).ToUpper();

							//文字列の長さ
							len = hexStr.Length / 2;
							for (int io = 0; io < len; io++)
							{
								int count = ((1 + io) * 2);

								//後ろから2文字取得
								splitStr = hexStr.Substring(hexStr.Length - count, 2);

								//初期化
								if (io == 0)
								{
									sRet = splitStr;
								}
								else
								{
									sRet = splitStr + "-" + sRet;
								}
							}
							break;
						case 2:
							break;
						case 3:
							break;
					}
					break;
				// Turns each byte of the value into a character, high byte first.
				// nibbleCountFormat is never set in this case, so it stays empty.
				case 6:	//6:アスキー文字列表示
					switch (mode)
					{
						case 0:
							//数値をHex文字列に変換後、１６進数にしアスキー変換をし文字列にする
													//HEX変換
							hexStr = this.AxisVal.ToString("X").ToUpper();

							//文字列の長さ
							len = hexStr.Length / 2;
							for (int count = 0; count < len; count++)
							{
								//後ろから2文字取得
								int id = ((1 + count) * 2);
								// Pairs are read from the end and each new character is prepended.
								// For example, 0x4142 gives 'B' first, then "AB".
								int val = int.Parse(hexStr.Substring(hexStr.Length - id, 2), System.Globalization.NumberStyles.HexNumber);

								//Hex値文字コード変換
								if (count == 0)
								{
									sRet = ((Char)val).ToString();
								}
								else
								{
									sRet = ((Char)val) + sRet;	//前から入力
								}

							}
							break;
						case 1:
							//数値をHex文字列に変換後、１６進数にしアスキー変換をし文字列にする
													//HEX変換
							hexStr = ((UInt32)this.InitialValue).ToString("X").ToUpper();

							//文字列の長さ
							len = hexStr.Length / 2;
							for (int count = 0; count < len; count++)
							{
								//後ろから2文字取得
								int id = ((1 + count) * 2);
								int val = int.Parse(hexStr.Substring(hexStr.Length - id, 2), System.Globalization.NumberStyles.HexNumber);

								//Hex値文字コード変換
								if (count == 0)
								{
									sRet = ((Char)val).ToString();
								}
								else
								{
									sRet = ((Char)val) + sRet;	//前から入力
								}

							}
							break;
						case 2:
							break;
						case 3:
							//ParameterCommonでEditTypeをチェック
							if (ParameterCommon.CHECK_NibbleExType(this.EditType) ||
								ParameterCommon.CHECK_NibbleType(this.EditType))
							{
								// nibbleCountFormat is still empty in this case, so the format is
								// plain "X" with no zero padding.
								sRet = this.Max.ToString("X" + nibbleCountFormat).ToUpper() + " H";
							}
							else
							{
								if (this.Size == 2)
								{
									sRet = ((UInt16)this.Max).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
								else
								{
									sRet = ((UInt32)this.Max).ToString("X" + nibbleCountFormat).ToUpper() + " H";
								}
							}
							break;
					}
					break;
				default:
					// Unknown DispType values display as an empty string, with no choice text.
					sRet = String.Empty;
					break;
			}
			
			return sRet;
		}

		/// <summary>
		/// ニブルの表示値を返します
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <param name="mode">表示データモード(0:現在値,1:初期値,2:最小値,3:最大値)</param>
		/// <returns>表示文字列</returns>
		private string CreateNibbleDispVal(bool choiceSelectedFlg, 
			string sSelectNoDataNm, int mode)
		{
			// Returns an empty string unless the nibble or nibble-ex check passes, even when
			// choice text is requested.
			string sRet = String.Empty;

			//EditTypeでチェック
			if (ParameterCommon.CHECK_NibbleType(this.EditType) ||
				ParameterCommon.CHECK_NibbleExType(this.EditType))
			{
				// Pads to Size digits, not Size*2 as in the parameter path. Size 4 with 0x1F gives
				// "001F".
				string sLen = this.Size.ToString();
				switch (mode)
				{
					case 0:
						sRet = (this.AxisVal.ToString("X" + sLen)).ToUpper();
						break;
					case 1:
						// A negative InitialValue formats as eight hex digits of two's complement,
						// regardless of Size.
						sRet = (this.InitialValue.ToString("X" + sLen)).ToUpper();
						break;
					case 2:
						sRet = (this.Min.ToString("X" + sLen)).ToUpper();
						break;
					case 3:
						sRet = (this.Max.ToString("X" + sLen)).ToUpper();
						break;
				}

				//単位とスペースを付ける
				if (choiceSelectedFlg)
				{

					string sShowCharacter = sSelectNoDataNm;

					switch (mode)
					{
						case 0:
							// The key is cast to ushort before lookup, so 0x10001 finds the entry
							// for 1.
							if (this.ClassNibbleContent.ContainsKey((ushort)this.AxisVal))
							{
								sShowCharacter = this.ClassNibbleContent[(ushort)this.AxisVal];
							}
							break;
						case 1:
							if (this.ClassNibbleContent.ContainsKey((ushort)this.InitialValue))
							{
								sShowCharacter = this.ClassNibbleContent[(ushort)this.InitialValue];
							}
							break;
						case 2:
							break;
						case 3:
							break;
					}

					sRet = sRet.ToUpper() + "：" + sShowCharacter;
				}
			}

			return sRet;
		}

		/// <summary>
		/// ビットの表示値を返します
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <param name="mode">表示データモード(0:現在値,1:初期値,2:最小値,3:最大値)</param>
		/// <returns>表示文字列</returns>
		private string CreateBitDispVal(bool choiceSelectedFlg, string sSelectNoDataNm, int mode)
		{
			// Binary text left-padded with '0' to Size digits. For example, AxisVal 5 with Size 4
			// gives "0101". A longer value is not truncated.
			string sRet = string.Empty;

			switch (mode)
			{
				case 0:
					sRet = Convert.ToString(this.AxisVal, 2).PadLeft(this.Size, '0');
					break;
				case 1:
					// A negative InitialValue prints all 32 bits as ones. A negative Min or Max
					// prints 64 bits, since each uses its own type's width.
					sRet = Convert.ToString(this.InitialValue, 2).PadLeft(this.Size, '0');
					break;
				case 2:
					sRet = Convert.ToString(this.Min, 2).PadLeft(this.Size, '0');
					break;
				case 3:
					sRet = Convert.ToString(this.Max, 2).PadLeft(this.Size, '0');
					break;
			}

			//単位とスペースを付ける
			if (choiceSelectedFlg)
			{

				string sShowCharacter = sSelectNoDataNm;

				switch (mode)
				{
					case 0:
						// Uses ClassNibbleContent with a ushort key, the same lookup as the nibble
						// formatter.
						if (this.ClassNibbleContent.ContainsKey((ushort)this.AxisVal))
						{
							sShowCharacter = this.ClassNibbleContent[(ushort)this.AxisVal];
						}
						break;
					case 1:
						if (this.ClassNibbleContent.ContainsKey((ushort)this.InitialValue))
						{
							sShowCharacter = this.ClassNibbleContent[(ushort)this.InitialValue];
						}
						break;
					case 2:
						break;
					case 3:
						break;
				}

				sRet = sRet.ToUpper() + "：" + sShowCharacter;
			}
			return sRet;
		}
		public Boolean CheckSafetyPrm()
		{
			// Compares the raw EditType against 201 to 205 and 1201 to 1205, without going through
			// BaseEditType. For example, 1203 gives true and 206 gives false.
			Boolean result = false;

			//安全拡張用パラメータチェック
			if((this.EditType == 201) || (this.EditType == 202) || (this.EditType == 203) || 
				(this.EditType == 204) || (this.EditType == 205) || (this.EditType == 1201) || 
				(this.EditType == 1202) || (this.EditType == 1203) || (this.EditType == 1204) ||
				(this.EditType == 1205))
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// バイトの表示値を返します
		/// </summary>
		/// <param name="choiceSelectedFlg">選択肢表示フラグ</param>
		/// <param name="sSelectNoDataNm">表示文字列</param>
		/// <param name="mode">表示データモード(0:現在値,1:初期値,2:最小値,3:最大値)</param>
		/// <returns>表示文字列</returns>
		private string CreateByteDispVal(bool choiceSelectedFlg, 
			string sSelectNoDataNm, int mode)
		{
			// Plain decimal text with no padding. A negative InitialValue or Min keeps its minus
			// sign.
			string sRet = String.Empty;

			switch (mode)
			{
				case 0:
					sRet = this.AxisVal.ToString();
					break;
				case 1:
					sRet = this.InitialValue.ToString();
					break;
				case 2:
					sRet = this.Min.ToString();
					break;
				case 3:
					sRet = this.Max.ToString();
					break;
			}

			//単位とスペースを付ける
			if (choiceSelectedFlg)
			{

				string sShowCharacter = sSelectNoDataNm;

				switch (mode)
				{
					case 0:
						// A value above 65535 is looked up by its low 16 bits only.
						if (this.ClassNibbleContent.ContainsKey((ushort)this.AxisVal))
						{
							sShowCharacter = this.ClassNibbleContent[(ushort)this.AxisVal];
						}
						break;
					case 1:
						if (this.ClassNibbleContent.ContainsKey((ushort)this.InitialValue))
						{
							sShowCharacter = this.ClassNibbleContent[(ushort)this.InitialValue];
						}
						break;
					case 2:
						break;
					case 3:
						break;
				}

				sRet = sRet.ToUpper() + "：" + sShowCharacter;
			}

			return sRet;
		}
		#endregion
	}
}
