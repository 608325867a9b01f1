/*
 * Bindable row model for one axis in a cause-and-workaround list: servo, axis, motor and parameter
 * names, cause and workaround texts, several status flags and two error states. String, flag and
 * state properties go through BindableBase.SetProperty, which raises PropertyChanged only when the
 * value changes. ServoId, CompornentId and AccessId are plain auto-properties that never notify.
 * Setting SelectCheckBoxFlg also runs the ChangeCheckBoxCommand the owner assigns, so a checkbox
 * in the grid can report selection changes back to that owner.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// 要因推定情報
    /// </summary>
    public class ItemCauseAndWorkaround : BindableBase
    {
        #region "メンバー"

        /// <summary>
        /// Backing strings start empty rather than null, so bound text columns have a value before
        /// any data is assigned.
        /// </summary>
        private string _ServoNm = string.Empty;

        private string _AxisNm = string.Empty;

        private string _ParamNm = string.Empty;

        private string _motorNm = string.Empty;

        private string _Cause = string.Empty;

        private string _Workaround = string.Empty;

        #endregion

        /// <summary>
        /// サーボID
        /// </summary>
        public uint ServoId { get; set; }

        /// <summary>
        /// サーボ名称
        /// </summary>
        public string ServoNm
        {
            get { return _ServoNm; }
            set { SetProperty(ref _ServoNm, value); }
        }

        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// アクセスID
        /// </summary>
        public uint AccessId { get; set; }

        /// <summary>
        /// 軸名
        /// </summary>
        public string AxisNm
        {
            set { SetProperty(ref _AxisNm, value); }
            get { return _AxisNm; }
        }

        /// <summary>
        /// Like the other flags in this row, it starts false until the owner assigns it.
        /// </summary>
        private bool _AddOKFlg = false;

        /// <summary>
        /// 加算OKフラグ
        /// </summary>
        public bool AddOKFlg
        {
            set { SetProperty(ref _AddOKFlg, value); }
            get { return _AddOKFlg; }
        }

        private bool _AutoGainFlg = false;

        /// <summary>
        /// 自動ゲイン生成(可能/不可能) フラグ
        /// </summary>
        public bool AutoGainFlg
        {
            set { SetProperty(ref _AutoGainFlg, value); }
            get { return _AutoGainFlg; }
        }

        private bool _CheckBoxEnableFlg = false;

        /// <summary>
        /// チェックボックスEnableフラグ
        /// </summary>
        public bool CheckBoxEnableFlg
        {
            set { SetProperty(ref _CheckBoxEnableFlg, value); }
            get { return _CheckBoxEnableFlg; }
        }

        private bool _SelectCheckBoxFlg = false;

        /// <summary>
        /// データグリッドのチェックボックスフラグ
        /// </summary>
        public bool SelectCheckBoxFlg
        {
            // The command runs after SetProperty on every assignment, even one that repeats the
            // current value, because SetProperty's result is not checked here.
            set
            {
                SetProperty(ref _SelectCheckBoxFlg, value);

                // The owner assigns ChangeCheckBoxCommand; while it is unset, the flag changes
                // without running anything. Execute gets a null parameter, so the handler must not
                // expect a command argument.
                if (ChangeCheckBoxCommand != null)
                    ChangeCheckBoxCommand.Execute(null);
            }
            get { return _SelectCheckBoxFlg; }
        }

        /// <summary>
        /// チェックボックスのコマンドデリゲート
        /// </summary>
        public ICommand ChangeCheckBoxCommand { get; set; }

        /// <summary>
        /// Starts at 0, which is neither of the two states listed for this property.
        /// </summary>
        private uint _ErrorState = 0;

        /// <summary>
        /// エラー状態(1:エラー、2:ワーニング)
        /// </summary>
        public uint ErrorState
        {
            set { SetProperty(ref _ErrorState, value); }
            get { return _ErrorState; }
        }

        /// <summary>
        /// パラメータ名
        /// </summary>
        public string ParamNm
        {
            set { SetProperty(ref _ParamNm, value); }
            get { return _ParamNm; }
        }

        /// <summary>
        /// モータ名
        /// </summary>
        public string MotorNm
        {
            set { SetProperty(ref _motorNm, value); }
            get { return _motorNm; }
        }

        /// <summary>
        /// 要因
        /// </summary>
        public string Cause
        {
            set { SetProperty(ref _Cause, value); }
            get { return _Cause; }
        }

        /// <summary>
        /// 対処方法
        /// </summary>
        public string Workaround
        {
            set { SetProperty(ref _Workaround, value); }
            get { return _Workaround; }
        }

        /// <summary>
        /// This state is kept apart from ErrorState. Both start at 0, and setting one never changes
        /// the other, so a parameter-check result and the other error state can differ on the same
        /// row.
        /// </summary>
        private uint _ParamCheckErrorState = 0;

        /// <summary>
        /// エラー状態(1:エラー、2:ワーニング)
        /// </summary>
        public uint ParamCheckErrorState
        {
            set { SetProperty(ref _ParamCheckErrorState, value); }
            get { return _ParamCheckErrorState; }
        }
    }
}
