namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// オプション設定
	/// </summary>
	public enum TraceOption : ushort
	{
		/// <summary>
		/// オプション設定なし
		/// </summary>
		DEF_TRC_OPTION_NONE = 0,

		/// <summary>
		/// 立ち上がり時間出力オプション
		/// </summary>
		DEF_TRC_OPTION_SETTINGTIME = 1,
	};
}
