namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// Constants shared by code that reads and writes trace files. FILE_ENCODING is an encoding
	/// name, so it must stay one that Encoding.GetEncoding accepts. OP_FOUL_ID and OP_INIT_ID are
	/// distinct markers, so two operator ID states can be told apart. ITEM_UNDEFINE is 0x7FFF, the
	/// largest positive 16-bit signed value.
	/// </summary>
	public static class TraceFileDef
	{
		/// <summary>
		/// 拡張子(Read専用)。
		/// </summary>
		public const string FILEEXTENSION_STD = ".std";

		/// <summary>
		/// 拡張子(Write専用)。
		/// </summary>
		public const string FILEEXTENSION_STC = ".stc";

		/// <summary>
		/// 文字エンコーディング。
		/// </summary>
		public const string FILE_ENCODING = "Shift_JIS";

		/// <summary>
		/// デリミタ。
		/// </summary>
		public const char DELIMITER_CHARA = ',';

		/// <summary>
		/// 評価軸数最大数。
		/// </summary>
		public const int AXIS_NUM_MAX = 16;

		/// <summary>
		/// 演算器最大数。
		/// </summary>
		public const int OP_MAX = 3;

		/// <summary>
		/// 演算器型式文字列長(NULL文字含む)。
		/// </summary>
		public const int OP_TYPE_LENGTH = 40;

		/// <summary>
		/// 演算器ID未設定なし時の値。
		/// </summary>
		public const uint OP_FOUL_ID = 0xFFFF;

		/// <summary>
		/// 演算器ID初期化済み時の値。
		/// </summary>
		public const uint OP_INIT_ID = 0xFFFD;

		/// <summary>
		/// ターゲット最大数。
		/// </summary>
		public const int MAX_TARGET = 4;

		/// <summary>
		/// 格納データ未定義
		/// </summary>
		public const ushort ITEM_UNDEFINE = 0x7FFF;

		/// <summary>
		/// UP文字列
		/// </summary>
		public const string EDGEUP_STR = "UP";

		/// <summary>
		/// DOWN文字列
		/// </summary>
		public const string EDGEDOWN_STR = "DOWN";

		/// <summary>
		/// UP/DOWN文字列
		/// </summary>
		public const string EDGEUPDOWN_STR = "UPDOWN";

		/// <summary>
		/// 値を上回ると文字列
		/// </summary>
		public const string EDGELVABOBE_STR = "LVABOBE";

		/// <summary>
		/// 値を下回ると文字列
		/// </summary>
		public const string EDGELVBELOW_STR = "LVBELOW";

		/// <summary>
		/// Count fixed at 5. Any loop or array sized by it changes with this value.
		/// </summary>
		public const int MAX_DUMMY = 5;
	}
}
