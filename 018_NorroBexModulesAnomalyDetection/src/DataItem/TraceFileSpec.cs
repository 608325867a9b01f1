namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// トレースファイルバージョン
	/// </summary>
	public enum TraceFileSpec : int
	{
		/// <summary>
		/// t:File-Spec(1, 4, 5, 10, 11, 12, 13, 14, 15, 16, 17, 18)トレースファイルバージョン 1.
		/// </summary>
		SV_TRACE_FILE_SPEC = 1,

		/// <summary>
		/// t:File-Spec(2, 4, 5, 10, 11, 12, 13, 14, 15, 16, 17, 18)トレースファイルバージョン 2.
		/// </summary>
		SV_TRACE_FILE_SPEC_RGB = 2,

		/// <summary>
		/// t:File-Spec(3, 4, 5, 10, 11, 12, 13, 14, 15, 16, 17, 18)文字列ベーストレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_SPEC_VER = 3,

		/// <summary>
		/// t:File-Spec(4, 5, 10, 11, 12, 13, 14, 15, 16, 17, 18)文字列ベースで条件変数出力を行った場合のトレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_PRM_READ = 4,

		/// <summary>
		/// t:File-Spec(5, 10, 11, 12, 13, 14, 15, 16, 17, 18)文字列ベーストレースファイルバージョン3Point
		/// </summary>
		SV_TRACE_FILE_SPEC_3POINTS = 5,

		/// <summary>
		/// t:File-Spec(10, 11, 12, 13, 14, 15, 16, 17, 18)USB用トレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_USB = 10,

		/// <summary>
		/// t:File-Spec(11, 12, 13, 14, 15, 16, 17, 18)拡張フォーマットバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_OPTION_EX = 11,

		/// <summary>
		/// t:File-Spec(12, 13, 14, 15, 16, 17, 18)単軸取得トレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_SINGLE_AXIS = 12,

		/// <summary>
		/// t:File-Spec(13, 14, 15, 16, 17, 18)複数軸トレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_MULTIPLE_AXIS = 13,

		/// <summary>
		/// t:File-Spec(14, 15, 16, 17, 18)yモード有無識別用拡張フィールド付トレースファイルバージョン
		/// </summary>
		SV_TRACE_FILE_SPEC_YMOD_TYPE = 14,

		/// <summary>
		/// t:File-Spec(15, 16, 17, 18)複数軸トレースファイルバージョン(16軸対応、100取得要求対応)
		/// </summary>
		SV_TRACE_FILE_SPEC_MULTIPLE_16AXIS = 15,

		/// <summary>
		/// t:File-Spec(16, 17, 18)モータ/エンコーダ型式文字表記フィールドのモータ/エンコーダシリアル番号化に伴うバージョンアップ
		/// </summary>
		SV_TRACE_FILE_SPEC_SERIAL_NO = 16,

		/// <summary>
		/// t:File-Spec(17, 18)ターゲット4対応
		/// </summary>
		SV_TRACE_FILE_SPEC_TARGET4 = 17,

		/// <summary>
		/// t:File-Spec(18)モータ/エンコーダ型式文字表記フィールドのモータシリアル番号化に伴うバージョンアップ
		/// </summary>
		SV_TRACE_FILE_SPEC_MOTOR_SERIAL_NO = 18,

		/// <summary>
		/// 最新版
		/// </summary>
		SV_TRACE_FILE_SPEC_LATEST = SV_TRACE_FILE_SPEC_MOTOR_SERIAL_NO
	};
}
