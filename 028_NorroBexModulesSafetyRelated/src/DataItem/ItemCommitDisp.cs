/*
 * Holds one row of the safety-related parameter commit display as three strings: number, name and
 * value. Each setter goes through Prism's SetProperty, which stores the value and raises
 * PropertyChanged only when it differs from the stored one.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Security.Permissions;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
	/// <summary>
	/// 安全関連パラメータ確定表示用格納クラス
	/// </summary>
	public class ItemCommitDisp : BindableBase
	{
		/// <summary>
		/// パラメータNo
		/// </summary>
		private string _ParameterNo;
		public string ParameterNo
		{
			set
			{
				this.SetProperty(ref _ParameterNo, value);
			}
			get
			{
				return this._ParameterNo;
			}
		}

		/// <summary>
		/// パラメータ名
		/// </summary>
		private string _ParameterName;
		public string ParameterName
		{
			set
			{
				this.SetProperty(ref _ParameterName, value);
			}
			get
			{
				return this._ParameterName;
			}
		}

		/// <summary>
		/// パラメータの値
		/// </summary>
		private string _ParameterValue;
		public string ParameterValue
		{
			set
			{
				this.SetProperty(ref _ParameterValue, value);
			}
			get
			{
				return this._ParameterValue;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="paramNo">パラメータNo</param>
		/// <param name="paramName">パラメータ名</param>
		/// <param name="paramValue">パラメータの値</param>
		public ItemCommitDisp(string paramNo, string paramName, string paramValue)
		{
			// Assigning through the properties rather than the fields means construction takes the
			// same SetProperty path as later edits; any value other than null counts as a change
			// here.
			this.ParameterNo = paramNo;
			this.ParameterName = paramName;
			this.ParameterValue = paramValue;
		}
	}
}
