/*
 * Holds the per-axis header state for the parameter views: servo and axis display names, enable,
 * selection, save, flash and import flags, the axis, servo and component ids, comments, support
 * state, and an EvlavanServoBTO_AXIS_INFO value. Most setters call OnPropertyChanged and notify on
 * every assignment. IsImportAxis, IsDiffOtherAxisTarget and IsTargetChecked use SetProperty
 * instead and notify only on change. IsTargetChecked reads false until IsDiffOtherAxisTarget has a
 * value other than -1.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterHeader : BindableBase
    {
        #region プロパティ

        /// <summary>
        /// 表示用サーボ名プロパティ
        /// </summary>
        private string _servoNm;
        /// <summary>
        /// 表示用サーボ名プロパティ
        /// </summary>
        public string ServoNm
        {
            get
            {
                return _servoNm;
            }
            set
            {
                _servoNm = value;
                // Notifies on every assignment, even when the same name is set again.
                OnPropertyChanged(() => ServoNm);
            }
        }

        /// <summary>
        /// 表示用軸名プロパティ
        /// </summary>
        private string _axisNm;
        /// <summary>
        /// 表示用軸名プロパティ
        /// </summary>
        public string AxisNm
        {
            get
            {
                return _axisNm;
            }
            set
            {
                _axisNm = value;
                OnPropertyChanged(() => AxisNm);
            }
        }

        /// <summary>
        /// 軸有効無効プロパティ
        /// </summary>
        private bool _onFlg = false;
        /// <summary>
        /// 軸有効無効プロパティ
        /// </summary>
        public bool OnFlg
        {
            get
            {
                return _onFlg;
            }
            set
            {
                _onFlg = value;
                // OnFlg, like the other flags that use OnPropertyChanged, raises its event even
                // when the value is unchanged.
                OnPropertyChanged(() => OnFlg);

            }
        }

        /// <summary>
        /// Projectへ保存済みフラグプロパティ
        /// </summary>
        private bool _projectSaveFlg = false;
        /// <summary>
        /// Projectへ保存済みフラグプロパティ
        /// </summary>
        public bool ProjectSaveFlg
        {
            get
            {
                return _projectSaveFlg;
            }
            set
            {
                _projectSaveFlg = value;
                OnPropertyChanged(() => ProjectSaveFlg);

            }
        }
        /// <summary>
        /// 選択中フラグプロパティ
        /// </summary>
        private bool _selectFlg = false;
        /// <summary>
        /// 選択中フラグプロパティ
        /// </summary>
        public bool SelectFlg
        {
            get
            {
                return _selectFlg;
            }
            set
            {
                _selectFlg = value;
                OnPropertyChanged(() => SelectFlg);
            }
        }
        /// <summary>
        /// 選択中フラグフラグプロパティ
        /// (初期処理用)
        /// </summary>
        /// <remarks>
        /// コンポーネント用プロパティバインド用
        /// </remarks>
        private bool _selectCompornentFlg = false;
        /// <summary>
        /// 選択中フラグフラグプロパティ
        /// (初期処理用)
        /// </summary>
        /// <remarks>
        /// コンポーネント用プロパティバインド用
        /// </remarks>
        public bool SelectCompornentFlg
        {
            get
            {
                return _selectCompornentFlg;
            }
            set
            {
                _selectCompornentFlg = value;
                // This flag is separate from SelectFlg and is stored and notified independently.
                // Setting one does not change the other.
                OnPropertyChanged(() => SelectCompornentFlg);
            }
        }

        /// <summary>
        /// 軸フラッシュ要否フラグプロパティ
        /// </summary>
        private bool _axisFlashWriteFlg = false;
        /// <summary>
        /// 軸フラッシュ要否フラグプロパティ
        /// </summary>
        public bool IsFlashWriteFlg
        {
            get
            {
                return _axisFlashWriteFlg;
            }
            set
            {
                _axisFlashWriteFlg = value;
                OnPropertyChanged(() => IsFlashWriteFlg);
            }
        }

        /// <summary>
        /// 制御指令送信OFFフラグプロパティ
        /// </summary>
        private bool _paramNotWriteCtrlValFlg = false;
        /// <summary>
        /// 制御指令送信OFFフラグプロパティ
        /// </summary>
        public bool ParamNotWriteCtrlValFlg
        {
            get
            {
                return _paramNotWriteCtrlValFlg;
            }
            set
            {
                _paramNotWriteCtrlValFlg = value;
                OnPropertyChanged(() => ParamNotWriteCtrlValFlg);
            }
        }

        /// <summary>
        /// 軸情報の参照を保持
        /// </summary>
        private EvlavanServoBTO_AXIS_INFO _bto_Info;
        /// <summary>
        /// 軸情報の参照を保持
        /// </summary>
        public EvlavanServoBTO_AXIS_INFO BTO_Info
        {
            get
            {
                return _bto_Info;
            }
            set
            {
                // Only assigning BTO_Info itself raises the notification. Nothing here watches the
                // members of the assigned value.
                _bto_Info = value;
                OnPropertyChanged(() => BTO_Info);
            }
        }
        /// <summary>
        /// 軸インデックスプロパティ
        /// </summary>
        public short AxisIndex { get; set; }
        /// <summary>
        /// サーボIDプロパティ
        /// </summary>
        public uint ServoId { get; set; }
        /// <summary>
        /// コンポーネントIDプロパティ
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// 軸コメントプロパティ
        /// </summary>
        private string _axisComments;
        /// <summary>
        /// 軸コメントプロパティ
        /// </summary>
        public string AxisComments
        {
            get
            {
                return _axisComments;
            }
            set
            {
                _axisComments = value;
                OnPropertyChanged(() => AxisComments);
            }
        }

        /// <summary>
        /// アクセスレベルプロパティ
        /// </summary>
        public ushort AccessLevel { get; set; }

        /// <summary>
        /// サポート状態のプロパティ
        /// </summary>
        private ushort _isSupported = 1;
        /// <summary>
        /// サポート状態のプロパティ
        /// </summary>
        public ushort IsSupported
        {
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

        /// <summary>
        /// PANELオペレータコマンド対象プロパティ
        /// </summary>
        private bool _isPnlCommandFlag = false;

        /// <summary>
        /// PANELオペレータコマンド対象プロパティ
        /// </summary>
        public bool IsPnlCommandFlag
        {
            get { return _isPnlCommandFlag; }
            set
            {
                _isPnlCommandFlag = value;
                OnPropertyChanged(() => IsPnlCommandFlag);
            }
        }

        /// <summary>
        /// 取込み中フラグプロパティ
        /// </summary>
        private bool _IsImportAxis = false;
        /// <summary>
        /// 取込み中フラグプロパティ
        /// </summary>
        public bool IsImportAxis
        {
            get { return _IsImportAxis; }
            set
            {
                // Raises PropertyChanged only when the import state actually changes.
                SetProperty(ref _IsImportAxis, value);
            }
        }

        /// <summary>
        /// 差分異常フラグプロパティ
        /// -1:未差分　0:抽出　1:差分なし
        /// </summary>
        private int _IsDiffOtherAxisTarget = -1;
        /// <summary>
        /// 差分異常フラグプロパティ
        /// -1:未差分　0:抽出　1:差分なし
        /// </summary>
        public int IsDiffOtherAxisTarget
        {
            get { return _IsDiffOtherAxisTarget; }
            // -1 means no comparison has run. It also masks IsTargetChecked.
            set { SetProperty(ref _IsDiffOtherAxisTarget, value); }
        }

        /// <summary>
        /// 他軸との差分結果のリストで使用
        /// </summary>
        private bool _IsTargetChecked = false;
        /// <summary>
        /// This property has no XML summary of its own. Its value comes from the field above and
        /// from IsDiffOtherAxisTarget.
        /// </summary>
        public bool IsTargetChecked
        {
            get
            {
                // While no comparison has run (-1), this reads false even if the stored flag is
                // true. The stored value comes back once IsDiffOtherAxisTarget becomes 0 or 1.
                // Changing IsDiffOtherAxisTarget raises no IsTargetChecked event, so a binding
                // reads the new value only when it queries the property again.
                return IsDiffOtherAxisTarget == -1 ? false : _IsTargetChecked;
            }
            set
            {
                // SetProperty compares against the stored field, not the masked value from the
                // getter. Setting true while the target is -1 therefore still notifies, even
                // though the getter keeps returning false.
                SetProperty(ref _IsTargetChecked, value);
            }
        }
        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterHeader() { }
        #endregion メソッド

        /// <summary>
        /// 編集不可フラグプロパティ
        /// </summary>
        public bool IsUneditable { get; set; }
    }
}
