namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// トレースファイル種別
	/// </summary>
	public enum TraceFileType : int
	{
		/// <summary>
		/// Other marks a file that is neither STD nor STC. No member has the value 0, so
		/// default(TraceFileType) matches no named value.
		/// </summary>
		Other = -1,
		/// <summary>
		/// 標準形式
		/// </summary>
		STD = 1,

		/// <summary>
		/// 単精度形式
		/// </summary>
		STC = 2,
	};
}
