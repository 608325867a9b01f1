/*
 * Holds one bindable row with servo, axis and difference text, checkbox flags and two uint error
 * states. Each property backed by a field goes through Prism's BindableBase.SetProperty, so a
 * bound view is told when a new value arrives. ServoId, CompornentId and ChangeCheckBoxCommand are
 * plain auto-properties, and changing them raises no notification. Setting SelectCheckBoxFlg also
 * runs ChangeCheckBoxCommand, so the owner of the row can react to each check. For that to work,
 * the owner has to assign the command before the flag is first set.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.DataItem
{
    /// <summary>コピー先アイテム</summary>
    public class ItemAxisCopyToInfo : BindableBase
    {
        /// <summary>
        /// サーボ名称
        /// </summary>
        private string _ServoNm = string.Empty;

        /// <summary>
        /// サーボ情報
        /// </summary>
        private string _SevoInfo = string.Empty;

        /// <summary>
        /// 軸名称
        /// </summary>
        private string _AxisNm = string.Empty;

        /// <summary>
        /// 差異数
        /// </summary>
        private string _Diff = string.Empty;

        /// <summary>
        /// Backs CheckBoxEnableFlg and starts false until it is set.
        /// </summary>
        private bool _CheckBoxEnableFlg;

        private bool _SelectCheckBoxFlg;

        private uint _ErrorState;
        private uint _AxisCheckErrorState;
        /// <summary>
        /// This is a plain property, so a bound view does not refresh when ServoId changes.
        /// </summary>
        public uint ServoId { get; set; }
        public string ServoNm
        {
            get
            {
                return _ServoNm;
            }
            set
            {
                SetProperty(ref _ServoNm, value);
            }
        }

        public uint CompornentId { get; set; }
        public string SevoInfo
        {
            get
            {
                return _SevoInfo;
            }
            set
            {
                SetProperty(ref _SevoInfo, value);
            }
        }
        public string AxisNm
        {
            get
            {
                return _AxisNm;
            }
            set
            {
                SetProperty(ref _AxisNm, value);
            }
        }
        public string Diff
        {
            get
            {
                return _Diff;
            }
            set
            {
                SetProperty(ref _Diff, value);
            }
        }

        public bool CheckBoxEnableFlg
        {
            get
            {
                return _CheckBoxEnableFlg;
            }
            set
            {
                SetProperty(ref _CheckBoxEnableFlg, value);
            }
        }

        public bool SelectCheckBoxFlg
        {
            get
            {
                return _SelectCheckBoxFlg;
            }
            set
            {
                // The flag is stored before the command runs, so the command reads the new value.
                // The result of SetProperty is ignored, so the command runs on every set, even
                // when the value is unchanged.
                SetProperty(ref _SelectCheckBoxFlg, value);
                // With no command assigned, setting the flag only updates the value and notifies
                // the view.
                if (ChangeCheckBoxCommand != null)
                {
                    // The command gets null as its parameter, so it has to find the row through
                    // its own state.
                    ChangeCheckBoxCommand.Execute(null);
                }
            }
        }

        public ICommand ChangeCheckBoxCommand { get; set; }

        /// <summary>
        /// SetProperty raises a notification only when the new uint differs from the stored one.
        /// </summary>
        public uint ErrorState
        {
            get
            {
                return _ErrorState;
            }
            set
            {
                SetProperty(ref _ErrorState, value);
            }
        }

        public uint AxisCheckErrorState
        {
            get
            {
                return _AxisCheckErrorState;
            }
            set
            {
                SetProperty(ref _AxisCheckErrorState, value);
            }
        }                
    }
}
