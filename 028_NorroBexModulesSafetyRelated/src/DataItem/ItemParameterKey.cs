namespace NorroBex.Modules.SafetyRelated.DataItem
{
	/// <summary>
	/// 安全関連パラメータでの検索用格納クラス
	/// </summary>
	public class ItemParameterKey
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemParameterKey()
		{ }

		/// <summary>
		/// パラメータコンストラクタ
		/// </summary>
		/// <param name="parameter_id"></param>
		/// <param name="class_flg"></param>
		/// <param name="class_no"></param>
		/// <param name="unit"></param>
		public ItemParameterKey(uint componentId, long parameter_id, bool class_flg, long class_no, string unit)
		{
			this.ComponentId = componentId;
			this.ParameterId = parameter_id;
			this.ClassFlg = class_flg;
			this.ClassNo = class_no;
			this.Unit = unit;
		}

		/// <summary>
		/// コンポーネントID
		/// </summary>
		public uint  ComponentId { set; get; }

		/// <summary>
		/// パラメータID
		/// </summary>
		public long ParameterId { set; get; }

		/// <summary>
		/// クラスフラグ
		/// </summary>
		public bool ClassFlg { set; get; }

		/// <summary>
		/// クラス番号
		/// </summary>
		public long ClassNo { set; get; }

		/// <summary>
		/// 単位
		/// </summary>
		public string Unit { set; get; }
	}
}
