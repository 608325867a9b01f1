namespace NorroBex.Modules.AnomalyDetection.DataItem
{
	/// <summary>
	/// トリガ条件
	/// </summary>
	public enum TriggerCond : ushort
	{
		/// <summary>
		/// 単一設定
		/// </summary>
		DEF_TRG_SINGLE = 1,
		/// <summary>
		/// AND条件
		/// </summary>
		DEF_TRG_AND = 2,
		/// <summary>
		/// OR条件
		/// </summary>
		DEF_TRG_OR = 3,
	};
}
