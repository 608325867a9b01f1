using System;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.DataItem
{
    /// <summary>
    /// サーボ情報
    /// </summary>
    public class ItemServoInfo : BindableBase
    {
        /// <summary>
        /// Per-servo record. FirstAxisComponentId appears to link a servo to its first axis's
        /// ComponentId.
        /// </summary>
        public ItemServoInfo()
        {
        }
        /// <summary>
        /// コンポーネントＩＤ
        /// </summary>
        public UInt32 ComponentId { get; set; }
        /// <summary>
        /// 先頭軸コンポーネントＩＤ
        /// </summary>
        public UInt32 FirstAxisComponentId { get; set; }
        /// <summary>
        /// サーボインデックス
        /// </summary>
        public string ServoIndex { get; set; }
        /// <summary>
        /// サーボ名称
        /// </summary>
        public string ServoName { get; set; }
        /// <summary>
        /// モーターID
        /// </summary>
        public UInt32 YmodId { get; set; }
        /// <summary>
        /// モータタイプ
        /// </summary>
        public UInt32 YmodType { get; set; }
        /// <summary>
        /// ファームバージョン
        /// </summary>
        public UInt32 SoftVersion { get; set; }
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public UInt32 ServoId { get; set; }
        /// <summary>
        /// オプションＩＤ
        /// </summary>
        public UInt32 OptionId { get; set; }
        /// <summary>
        /// 型番
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// DB日付
        /// </summary>
        public string DbDate { get; set; }
        /// <summary>
        /// アクセスレベル
        /// </summary>
        public UInt16 AccessLevel { get; set; }
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        private string _servoNm;
        /// <summary>
        /// サーボＩＤ
        /// </summary>
        public string ServoNm
        {
            // Display text only. It does not feed ServoName or ServoIndex.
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
            // Starts false, so a new servo counts as offline until someone sets it.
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
            // Stores the reference it is given; it is not copied.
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
            // Defaults to 1, as in the header classes, so all three types start out alike.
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
