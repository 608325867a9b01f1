/*
 * Drives a modal dialog that runs an absolute position reset on one component after a privilege
 * code has been entered. Assigning ComponentId builds the ResetPositionWindowModel that every
 * device call goes through. The OK command disables its own button and shows the
 * InputPasswordWindow. After a confirmed dialog it runs a chain of model calls, where each call
 * runs only if every earlier one succeeded. It then shows one result message, re-enables the
 * button and raises CloseWindow. Cancel only raises CloseWindow.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Views;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// Holds the dialog state that the view binds to: WindowTitle, ResetOkBtnEnable, Mode and
    /// CloseWindow.
    /// </summary>
    class ResetPositionWindowViewModel : BindableBase, IResetPositionWindowViewModel
    {
        #region メンバ変数およびプロパティ

        /// <summary>
        /// Stays null until ComponentId is assigned, so ComponentId must be set before the OK
        /// command runs.
        /// </summary>
        private ResetPositionWindowModel _ResetPositionWindowModel;

        private readonly IUnityContainer _Container;

        private readonly IEventAggregator _EventAggregator;

        private readonly IResourceService _ResourceService;

        private readonly IComponentService _ComponentService;

        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>
        /// Resource base name passed to every GetResourceString lookup in this class.
        /// </summary>
        private const string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// OKボタンのクリック操作状態を示すインデックス
        /// </summary>
        private bool _OperateClickResetOkBtn = false;

        /// <summary>
        /// ウインドウのタイトルを取得、設定
        /// </summary>
        private string _WindowTitle;
        public string WindowTitle
        {
            get
            {
                return this._WindowTitle;
            }

            set
            {
                this.SetProperty(ref this._WindowTitle, value);
            }
        }

        /// <summary>
        /// コンポーネントIDを取得、設定
        /// </summary>
        private uint _ComponentId;
        /// <summary>
        /// Each assignment, even of the same value, goes through Loaded and replaces the model with
        /// a new instance. It raises no PropertyChanged.
        /// </summary>
        public uint ComponentId
        {
            get
            {
                return this._ComponentId;
            }

            set
            {
                this._ComponentId = value;
                this.Loaded();
            }
        }

        /// <summary>
        /// OKボタンの操作可否を取得、設定
        /// </summary>
        private bool _ResetOkBtnEnable;
        public bool ResetOkBtnEnable
        {
            get
            {
                return this._ResetOkBtnEnable;
            }

            set
            {
                this.SetProperty(ref this._ResetOkBtnEnable, value);
            }
        }

        /// <summary>
        /// ウインドウの終了を操作するインデックスを取得、設定
        /// </summary>
        private bool _CloseWindow = false;
        /// <summary>
        /// SetProperty notifies only when the value changes, so only the first switch to true
        /// raises PropertyChanged.
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return this._CloseWindow;
            }

            set
            {
                this.SetProperty(ref this._CloseWindow, value);
            }
        }

        /// <summary>
        /// リセットのモード選択のモードを取得、設定
        /// </summary>
        public enum ModeEnum
        {
            /// <summary>
            /// The numeric value of the selected member is cast to uint and passed unchanged to
            /// ExecuteServoPackResetPosition.
            /// </summary>
            Mode0 = 0,
            Mode1 = 1,
        }
        private ModeEnum _mode;
        public ModeEnum Mode
        {
            get { return _mode; }
            set
            {
                // Raises PropertyChanged only for a real change, matching the SetProperty
                // behaviour of the other properties.
                if (_mode != value)
                {
                    _mode = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// 確定ボタンのコマンド
        /// </summary>
        private DelegateCommand _ResetOkCommand;
        public ICommand ResetOkCommand
        {
            get
            {
                // Created on first access, and the same instance is returned on every later get.
                if (this._ResetOkCommand is null)
                {
                    this._ResetOkCommand = new DelegateCommand(this.ClickResetOkBtn);
                }

                return this._ResetOkCommand;
            }
        }

        /// <summary>
        /// キャンセルボタンのコマンド
        /// </summary>
        private DelegateCommand _ResetCancelCommand;
        public ICommand ResetCancelCommand
        {
            get
            {
                if (this._ResetCancelCommand is null)
                {
                    this._ResetCancelCommand = new DelegateCommand(this.ClickResetCancelBtn);
                }

                return this._ResetCancelCommand;
            }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ResetPositionWindowViewModel(IUnityContainer container)
        {
            // Kept so that later calls can pass it to the model and the password dialog.
            this._Container = container;

            // マネージャーの取得
            this._EventAggregator = container.Resolve<IEventAggregator>();
            this._ResourceService = container.Resolve<IResourceService>();
            this._ComponentService = container.Resolve<IComponentService>();
            this._ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // ウインドウタイトルの設定
            this.WindowTitle = this._ResourceService.GetResourceString(_ResxName, "POSITION_RESET_WINDOW_TITLE_ASMX");

            // OKボタンの有効設定
            this.ResetOkBtnEnable = true;
        }

        #endregion

        #region コマンド操作

        /// <summary>
        /// クリックした結果、確定ボタンの処理
        /// </summary>
        private void ClickResetOkBtn()
        {
            // The flag and the disabled button are set before any blocking call, so a second
            // invocation while one is running returns at once.
            if (!this._OperateClickResetOkBtn)
            {
                this._OperateClickResetOkBtn = true;

                // OKボタンの無効設定
                this.ResetOkBtnEnable = false;
            }
            else
            {
                // 確定ボタンの二連クリックを禁止する
                return;
            }

            // 特権コード入力のダイアログ
            InputPasswordWindow dlg = new InputPasswordWindow(this._Container, this._ComponentId);
            // Blocks until the password dialog closes. The dialog receives the current component
            // ID.
            dlg.ShowDialog();

            // DialogResult is a bool?, so both false and null count as a cancel. The button is
            // re-enabled and the reset window stays open.
            if (dlg.DialogResult != true)
            {
                this._OperateClickResetOkBtn = false;

                // OKボタンの有効設定
                this.ResetOkBtnEnable = true;

                return;
            }

            // 選択したモードを数値型へ変換
            uint mode = (uint)this.Mode;

            // 絶対位置リセット設定
            bool bResult = this._ResetPositionWindowModel.ExecuteServoPackResetPosition(mode);

            // 選択したモードが0の場合
            if (bResult == true && this.Mode == ModeEnum.Mode0)
            {
                // 絶対位置リセット完了確認
                bResult = this._ResetPositionWindowModel.GetPositionResetSettingResult();
                if (bResult == true)
                {
                    // In Mode0 the sequence is ExecuteServoPackResetPosition(0), a result check,
                    // then ExecuteServoPackResetPosition(1). The next block checks the result
                    // again. Mode1 sends only 1 before that shared check.
                    bResult = this._ResetPositionWindowModel.ExecuteServoPackResetPosition(1);
                }
            }

            // Reached with false if any earlier step failed, which skips the confirmation and
            // password steps.
            if (bResult == true)
            {
                // 絶対位置リセット完了確認
                bResult = this._ResetPositionWindowModel.GetPositionResetSettingResult();

                // パスワード消去を設定
                if (bResult == true)
                {
                    // Sends 0 as the password value, and the next call confirms that the setting
                    // was applied.
                    bResult = this._ResetPositionWindowModel.SetServoPackPassword(0);
                }

                // パスワード消去完了確認
                if (bResult == true)
                {
                    bResult = this._ResetPositionWindowModel.GetServoPackPasswordSettingResult();
                }
            }

            // One false anywhere in the chain gives the single failure message. The message does
            // not show which step failed.
            if (bResult == true)
            {
                string message = this._ResourceService.GetResourceString(_ResxName, "POSITION_RESET_ASMX_SUCCESS");
                string title = this._ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string message = this._ResourceService.GetResourceString(_ResxName, "POSITION_RESET_ASMX_FAILED");
                string title = this._ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The flag and button are restored after both success and failure, before the window
            // is told to close.
            this._OperateClickResetOkBtn = false;

            // OKボタンの有効設定
            this.ResetOkBtnEnable = true;

            // ウインドウを終了
            this.CloseResetPositionWindow();
        }

        /// <summary>
        /// クリックした結果、中止処理
        /// </summary>
        private void ClickResetCancelBtn()
        {
            // ウインドウを終了
            this.CloseResetPositionWindow();
        }

        #endregion

        #region その他

        /// <summary>
        /// 読み込まれたら
        /// </summary>
        private void Loaded()
        {
            // リセット用モデルのインスタンス生成
            this._ResetPositionWindowModel = new ResetPositionWindowModel(this._Container, this.ComponentId);
        }

        /// <summary>
        /// ダイアログから閉じる
        /// </summary>
        private void CloseResetPositionWindow()
        {
            // The view is expected to react to this property, since this class holds no reference
            // to the window.
            this.CloseWindow = true;
        }

        #endregion
    }
}
