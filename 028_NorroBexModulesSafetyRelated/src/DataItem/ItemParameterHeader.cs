/*
 * Holds one servo/axis header row for a parameter list view. The display members (names, comments,
 * the flags, IsSupported and IsPnlCommandFlag) raise PropertyChanged on every set through Prism's
 * expression-based OnPropertyChanged, even when the value is unchanged. AxisIndex, ServoId,
 * ComponentId and AccessLevel are plain auto-properties that raise nothing, so a bound view does
 * not refresh when only they change.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
	/// <summary>
	/// Adjustパラメータ一覧ヘッダ表示用格納クラス
	/// </summary>
	public class ItemParameterHeader : BindableBase
	{
		#region 格納項目

		/// <summary>
		/// 軸順位インデックス
		/// </summary>
		public Int16 AxisIndex
		{
			set;
			get;
		}

		/// <summary>
		/// サーボID
		/// </summary>
		public uint ServoId { set; get; }

		/// <summary>
		/// コンポーネントID
		/// </summary>
		public uint ComponentId { set; get; }

		/// <summary>
		/// アクセスレベル
		/// </summary>
		public ushort AccessLevel { set; get; }

		// 表示項目

		/// <summary>
		/// サーボ名
		/// </summary>
		string _servoNm;
		public string ServoNm
		{
			// The field is stored before the notification, so listeners reading ServoNm see the
			// new value.
			set { _servoNm = value; OnPropertyChanged(() => ServoNm); }
			get { return _servoNm; }
		}

		/// <summary>
		/// 軸名
		/// </summary>
		string _axisNm;
		public string AxisNm
		{
			set { _axisNm = value; OnPropertyChanged(() => AxisNm); }
			get { return _axisNm; }
		}

		/// <summary>
		/// フラグ
		/// </summary>
		bool _onFlg;
		public bool OnFlg
		{
			set { _onFlg = value; OnPropertyChanged(() => OnFlg); }
			get { return _onFlg; }
		}

		/// <summary>
		/// プロジェクト保存済みフラグ
		/// </summary>
		bool _projectSaveFlg;
		public bool ProjectSaveFlg
		{
			set { _projectSaveFlg = value; OnPropertyChanged(() => ProjectSaveFlg); }
			get { return _projectSaveFlg; }
		}

		/// <summary>
		/// 選択フラグ
		/// </summary>
		bool _selectFlg;
		public bool SelectFlg
		{
			set { _selectFlg = value; OnPropertyChanged(() => SelectFlg); }
			get { return _selectFlg; }
		}

		/// <summary>
		/// コンポーネント選択フラグ
		/// </summary>
		bool _selectComponentFlg;
		public bool SelectComponentFlg
		{
			set { _selectComponentFlg = value; OnPropertyChanged(() => SelectComponentFlg); }
			get { return _selectComponentFlg; }
		}

		/// <summary>
		/// 軸コメント
		/// </summary>
		string _axisComments;
		public string AxisComments
		{
			set { _axisComments = value; OnPropertyChanged(() => AxisComments); }
			get { return _axisComments; }
		}

		/// <summary>
		/// Starts at 1 instead of the ushort default of 0, so a new header reports as supported
		/// until it is set otherwise.
		/// </summary>
		ushort _isSupported = 1;
		/// <summary>
		/// この軸がサポートしているかどうかを取得または設定します。
		/// </summary>
		public ushort IsSupported
		{
			set
			{
				this._isSupported = value;
				OnPropertyChanged( () => this.IsSupported );
			}
			get { return this._isSupported; }
		}

		/// <summary>
		/// Starts false. Like the other display members, each set raises PropertyChanged.
		/// </summary>
		bool _isPnlCommandFlag;
		/// <summary>
		/// この軸が[取得確認値のみ表示]コマンド(PN1)で取得可能なパラメータを持っているどうか
		/// </summary>
		public bool IsPnlCommandFlag
		{
			set
			{
				this._isPnlCommandFlag = value;
				OnPropertyChanged(() => this.IsPnlCommandFlag);
			}
			get { return this._isPnlCommandFlag; }
		}

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ItemParameterHeader()
			: base()
		{ }
	}
}
