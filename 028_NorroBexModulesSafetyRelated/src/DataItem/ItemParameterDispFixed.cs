using System;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
	/// <summary>
	/// 安全関連パラメータ表示用格納クラス
	/// </summary>
	public class ItemParameterDispFixed : IEquatable<ItemParameterDispFixed>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemParameterDispFixed()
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
		/// <param name="size"></param>
		/// <param name="unit"></param>
		/// <param name="edit_type"></param>
		/// <param name="disp_type"></param>
		public ItemParameterDispFixed(long parameter_id, string user_constant, uint category_name_id, string category_name,
										string parameter_name, long nibble_data_id, long dec_data_id, long decdata_num,
										int size, string unit, UInt16 edit_type, int disp_type)
		{
			this.ParameterId = parameter_id;
			this.UserConstant = user_constant;
			this.CategoryNameId = category_name_id;
			this.CategoryName = category_name;
			this.ParameterName = parameter_name;
			this.NibbleDataId = nibble_data_id;
			this.DecDataId = dec_data_id;
			this.DecdataNum = decdata_num;
			this.Size = size;
			this.Unit = unit;
			this.EditType = edit_type;
			this.DispType = disp_type;
		}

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
		public uint CategoryNameId { set; get; }

		/// <summary>
		/// カテゴリ名
		/// </summary>
		public string CategoryName { set; get; }

		/// <summary>
		/// パラメータ名
		/// </summary>
		public string ParameterName { set; get; }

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
		/// 単位
		/// </summary>
		public string Unit { set; get; }

		/// <summary>
		/// 入力タイプ
		/// </summary>
		public int EditType { set; get; }

		/// <summary>
		/// 表示タイプ
		/// </summary>
		public int DispType { set; get; }

		/// <summary>
		/// 基本入力タイプ
		/// </summary>
		public int BaseEditType
		{
			// Derived from EditType on every read, so it follows any later change to EditType.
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

			if (100 < editType)
			{
				// The four-digit test is checked before the common-parameter test, so a four-digit
				// code never reaches the modulo branch.
				if (editType.ToString().Length == 4)
				{
					//1xxx→xxxに変換(0～4)
					//基本サーボ
					baseEdit = editType - 1000;
				}
				// 共通化パラメータ 
				else if (ParameterCommon.CHECK_Common(editType))
				{
					baseEdit = editType % 10000;
				}
			}

			return baseEdit;
		}

		#region  IEquatable<ItemParameterDispFixed> メンバ

		/// <summary>
		/// Equals関数のオーバライド
		/// </summary>
		/// <param name="value">オブジェクト</param>
		/// <returns>比較結果</returns>
		public override bool Equals(object value)
		{
			ItemParameterDispFixed target = value as ItemParameterDispFixed;

			if (target == null)
			{
				return false;
			}

			// Any non-null object of another type compares unequal.
			return Equals(target);
		}

		/// <summary>
		/// GetHashCode関数のオーバライド
		/// </summary>
		/// <returns>HashCode</returns>
		public override int GetHashCode()
		{
			// Hash comes from the same fields that Equals compares.
			int hash = this.ParameterId.GetHashCode();
			hash = (hash * 397) ^ (this.Unit == null ? 0 : this.Unit.GetHashCode());
			hash = (hash * 397) ^ this.BaseEditType;
			return hash;
		}

		/// <summary>
		/// Equals関数
		/// </summary>
		/// <param name="other">比較オブジェクト</param>
		/// <returns>比較結果</returns>
		public bool Equals(ItemParameterDispFixed other)
		{
			if (other == null)
			{
				return false;
			}
			else
			{
				if (this.ParameterId == other.ParameterId &&
					this.Unit == other.Unit &&
					this.BaseEditType == other.BaseEditType)
				{
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
