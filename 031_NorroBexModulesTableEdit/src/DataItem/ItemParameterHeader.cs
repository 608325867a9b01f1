using System;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.DataItem
{
    /// <summary>
    /// パラメータヘッダー術後格納用
    /// </summary>
    public class ItemParameterHeader : BindableBase
    {
        /// <summary>
        /// Bindable axis header row. Only the name, flag, backup and comment properties raise
        /// change notifications; the identity and version fields are plain auto-properties, so a
        /// view bound to them does not refresh when they are reassigned.
        /// </summary>
        public ItemParameterHeader()
        {
        }
        /// <summary>
        /// 軸インデックス
        /// </summary>
        public Int16 AxisIndex { get; set; }
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public UInt32 ServoId { get; set; }
        /// <summary>
        /// コンポーネントＩＤ
        /// </summary>
        public UInt32 ComponentId { get; set; }
        /// <summary>
        /// アクセスレベル
        /// </summary>
        public UInt16 AccessLevel { get; set; }
        /// <summary>
        /// 製品名
        /// </summary>
        public string model_name { get; set; }
        /// <summary>
        /// モータＩＤ
        /// </summary>
        public UInt32 ymod_id { get; set; }
        /// <summary>
        /// モータタイプ
        /// </summary>
        public UInt32 ymod_type { get; set; }
        /// <summary>
        /// ソフトバージョン
        /// </summary>
        public UInt32 soft_version { get; set; }
        /// <summary>
        /// データベース日付
        /// </summary>
        public string db_date { get; set; }
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        private string _servoNm;
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public string ServoNm
        {
            // ServoNm is a display string kept apart from the numeric ServoId and servo_id.
            // Nothing here keeps the three in step.
            get { return _servoNm; }
            set { _servoNm = value; OnPropertyChanged(() => ServoNm); }
        }
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public uint servo_id { get; set; }
        /// <summary>
        /// 軸番号
        /// </summary>
        private string _axisNm;
        /// <summary>
        /// 軸番号
        /// </summary>
        public string AxisNm
        {
            // AxisNm is the display text for the axis. It is independent of the numeric AxisIndex.
            get { return _axisNm; }
            set { _axisNm = value; OnPropertyChanged(() => AxisNm); }
        }
        /// <summary>
        /// オンラインフラグ
        /// </summary>
        private bool _onFlg = false;
        /// <summary>
        /// オンラインフラグ
        /// </summary>
        public bool OnFlg
        {
            // Starts false, so a new header counts as offline until someone sets it.
            get { return _onFlg; }
            set { _onFlg = value; OnPropertyChanged(() => OnFlg); }
        }

        /// <summary>
        /// プロジェクト保存フラグ
        /// </summary>
        private bool _projectSaveFlg = false;
        /// <summary>
        /// プロジェクト保存フラグ
        /// </summary>
        public bool ProjectSaveFlg
        {
            // Starts false. Each set raises a notification, even when the value is unchanged.
            get { return _projectSaveFlg; }
            set { _projectSaveFlg = value; OnPropertyChanged(() => ProjectSaveFlg); }
        }
        /// <summary>
        /// 選択フラグ
        /// </summary>
        private bool _selectFlg = false;
        /// <summary>
        /// 選択フラグ
        /// </summary>
        public bool SelectFlg
        {
            // Starts false. Each set raises a notification, even when the value is unchanged.
            get { return _selectFlg; }
            set { _selectFlg = value; OnPropertyChanged(() => SelectFlg); }
        }

        /// <summary>
        /// バックアップ情報
        /// </summary>
        private EvlavanServoBTO_AXIS_INFO _bto_Info;
        /// <summary>
        /// バックアップ情報
        /// </summary>
        public EvlavanServoBTO_AXIS_INFO BTO_Info
        {
            // Stores the reference it is given, so changes made through another holder of the same
            // object show up here without a notification.
            get { return _bto_Info; }
            set { _bto_Info = value; OnPropertyChanged(() => BTO_Info); }
        }
        /// <summary>
        /// 軸コメント
        /// </summary>
        private string _axisComments;
        /// <summary>
        /// 軸コメント
        /// </summary>
        public string AxisComments
        {
            get { return _axisComments; }
            set { _axisComments = value; OnPropertyChanged(() => AxisComments); }
        }

        /// <summary>
        /// 36ミリパルス初期化対象軸かどうか
        /// </summary>
        private ushort _isSupported = 1;
        /// <summary>
        /// 36ミリパルス初期化対象軸かどうか
        /// </summary>
        public ushort IsSupported
        {
            // This is a ushort, not a bool, and it defaults to 1. Code that tests it must compare
            // numbers, not use it as a flag.
            get
            {
                return _isSupported;
            }
            set
            {
                // No equality check is made, so writing the same value still notifies the bound
                // views.
                _isSupported = value;
                OnPropertyChanged(() => IsSupported);
            }
        }
    }

	/// <summary>
	/// テーブル情報
	/// </summary>
	public class ItemTableInfo : BindableBase
	{
		/// <summary>
		/// Same shape as ItemParameterHeader, but it has no common base type. A change to one class
		/// must be copied to the other by hand.
		/// </summary>
		public ItemTableInfo()
		{
		}
		/// <summary>
		/// 軸インデックス
		/// </summary>
		public Int16 AxisIndex { get; set; }
		/// <summary>
		/// サーボＩＤ
		/// </summary>
		public UInt32 ServoId { get; set; }
		/// <summary>
		/// コンポーネントＩＤ
		/// </summary>
		public UInt32 ComponentId { get; set; }
		/// <summary>
		/// アクセスレベル
		/// </summary>
		public UInt16 AccessLevel { get; set; }
		/// <summary>
		/// 製品名
		/// </summary>
		public string model_name { get; set; }
		/// <summary>
		/// モータＩＤ
		/// </summary>
		public UInt32 ymod_id { get; set; }
		/// <summary>
		/// モータタイプ
		/// </summary>
		public UInt32 ymod_type { get; set; }
		/// <summary>
		/// ソフトバージョン
		/// </summary>
		public UInt32 soft_version { get; set; }
		/// <summary>
		/// データベース日付
		/// </summary>
		public string db_date { get; set; }
		/// <summary>
		/// サーボＩＤ
		/// </summary>
		public UInt32 servo_id { get; set; }
		/// <summary>
		/// サーボＩＤ
		/// </summary>
		private string _servoNm;
		/// <summary>
		/// サーボＩＤ
		/// </summary>
		public string ServoNm
		{
			// Display name only. Nothing here ties it to ServoId or servo_id.
			get { return _servoNm; }
			set { _servoNm = value; OnPropertyChanged(() => ServoNm); }
		}
		/// <summary>
		/// 軸番号
		/// </summary>
		private string _axisNm;
		/// <summary>
		/// 軸番号
		/// </summary>
		public string AxisNm
		{
			get { return _axisNm; }
			set { _axisNm = value; OnPropertyChanged(() => AxisNm); }
		}
		/// <summary>
		/// オンラインフラグ
		/// </summary>
		private bool _onFlg = false;
		/// <summary>
		/// オンラインフラグ
		/// </summary>
		public bool OnFlg
		{
			// Starts false, so a new table entry counts as offline until someone sets it.
			get { return _onFlg; }
			set { _onFlg = value; OnPropertyChanged(() => OnFlg); }
		}

		/// <summary>
		/// プロジェクト保存フラグ
		/// </summary>
		private bool _projectSaveFlg = false;
		/// <summary>
		/// プロジェクト保存フラグ
		/// </summary>
		public bool ProjectSaveFlg
		{
			get { return _projectSaveFlg; }
			set { _projectSaveFlg = value; OnPropertyChanged(() => ProjectSaveFlg); }
		}
		/// <summary>
		/// 選択フラグ
		/// </summary>
		private bool _selectFlg = false;
		/// <summary>
		/// 選択フラグ
		/// </summary>
		public bool SelectFlg
		{
			get { return _selectFlg; }
			set { _selectFlg = value; OnPropertyChanged(() => SelectFlg); }
		}

		/// <summary>
		/// バックアップ情報
		/// </summary>
		private EvlavanServoBTO_AXIS_INFO _bto_Info;
		/// <summary>
		/// バックアップ情報
		/// </summary>
		public EvlavanServoBTO_AXIS_INFO BTO_Info
		{
			// Stores the reference it is given; a caller that needs its own copy must make one.
			get { return _bto_Info; }
			set { _bto_Info = value; OnPropertyChanged(() => BTO_Info); }
		}
		/// <summary>
		/// 軸コメント
		/// </summary>
		private string _axisComments;
		/// <summary>
		/// 軸コメント
		/// </summary>
		public string AxisComments
		{
			get { return _axisComments; }
			set { _axisComments = value; OnPropertyChanged(() => AxisComments); }
		}

		/// <summary>
		/// 36ミリパルス初期化対象軸かどうか
		/// </summary>
		private ushort _isSupported = 1;
		/// <summary>
		/// 36ミリパルス初期化対象軸かどうか
		/// </summary>
		public ushort IsSupported
		{
			// Defaults to 1, so a new table entry counts as a target unless it is set to 0.
			get
			{
				return _isSupported;
			}
			set
			{
				_isSupported = value;
				OnPropertyChanged(() => IsSupported);
			}
		}
	}
}
