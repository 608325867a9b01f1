/*
 * Bindable entry for one axis offered for selection: servo, component and access IDs, servo and
 * axis names, a motor type with its image path, and whether the axis may be checked. AxisEnabled,
 * ServoNm, MotorTypePath and AxisNm notify bindings through SetProperty. The ID and MotorType
 * auto-properties never notify, so bindings do not see later changes to them.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// 選択可能な軸情報
    /// </summary>
    public class ItemSelectionAxis : BindableBase
    {
        #region フィールド

        /// <summary>
        /// 対象軸のチェック可フラグ
        /// </summary>
        private bool _axisEnabled = true;
        /// <summary>
        /// Starts true, so every new entry can be checked until the owner disables it.
        /// </summary>
        public bool AxisEnabled
        {
            set { SetProperty(ref _axisEnabled, value); }
            get { return _axisEnabled; }
        }

        /// <summary>
        /// サーボID
        /// </summary>
        public uint ServoId { get; set; }

        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// アクセスID
        /// </summary>
        public uint AccessId { get; set; }

        /// <summary>
        /// サーボ名称
        /// </summary>
        private string _servoNm = string.Empty;
        public string ServoNm
        {
            set { SetProperty(ref _servoNm, value); }
            get { return _servoNm; }
        }

        /// <summary>
        /// モータータイプ
        /// </summary>
        public uint MotorType { get; set; }

        /// <summary>
        /// モータータイプ画像パス
        /// </summary>
        private string _motorTypePath = string.Empty;
        /// <summary>
        /// Empty by default. This class does not link MotorType and MotorTypePath, so setting one
        /// never updates the other.
        /// </summary>
        public string MotorTypePath
        {
            set { SetProperty(ref _motorTypePath, value); }
            get { return _motorTypePath; }
        }

        /// <summary>
        /// 軸名称
        /// </summary>
        private string _axisNm = string.Empty;
        public string AxisNm
        {
            set { SetProperty(ref _axisNm, value); }
            get { return _axisNm; }
        }
        #endregion
    }
}
