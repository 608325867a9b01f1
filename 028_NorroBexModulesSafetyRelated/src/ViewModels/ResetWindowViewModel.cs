/*
 * Drives a modal dialog that starts a reset on one component and reports the result. Assigning
 * ComponentId builds the ResetWindowModel used by the OK command. The OK command disables its own
 * button and calls StartServoPackReset. When that succeeds, GetServoPackResetResult decides
 * between a success message and a failure message. After that the command re-enables the button
 * and raises CloseWindow, and Cancel only raises CloseWindow.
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
    class ResetWindowViewModel : BindableBase, IResetWindowViewModel
    {
        #region メンバ変数およびプロパティ

        /// <summary>
        /// Null until ComponentId is assigned, so ComponentId must be set before the OK command
        /// runs.
        /// </summary>
        private ResetWindowModel _ResetWindowModel;

        private readonly IUnityContainer _Container;

        private readonly IEventAggregator _EventAggregator;

        private readonly IResourceService _ResourceService;

        private readonly IComponentService _ComponentService;

        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>
        /// Resource base name used for the window title and both result messages.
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
        /// Every assignment, even of the same value, calls Loaded, which replaces the model. No
        /// PropertyChanged is raised.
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
        /// SetProperty raises PropertyChanged only on a change, so repeated true assignments after
        /// the first do nothing.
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
        /// 確定ボタンのコマンド
        /// </summary>
        private DelegateCommand _ResetOkCommand;
        public ICommand ResetOkCommand
        {
            get
            {
                // Built lazily once, so bindings always get the same command instance.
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
        public ResetWindowViewModel(IUnityContainer container)
        {
            // Stored for building the model in Loaded.
            this._Container = container;

            // マネージャーの取得
            this._EventAggregator = container.Resolve<IEventAggregator>();
            this._ResourceService = container.Resolve<IResourceService>();
            this._ComponentService = container.Resolve<IComponentService>();
            this._ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // ウインドウタイトルの設定
            this.WindowTitle = this._ResourceService.GetResourceString(_ResxName, "RESET_WINDOW_TITLE_ASMX");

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
            // The guard is set before the blocking model calls and message box, so a repeated
            // invocation in that time returns without effect.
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

            // When the start call returns false, no message is shown. The flag is reset, the
            // button re-enabled and the window closed all the same.
            if (this._ResetWindowModel.StartServoPackReset() == true)
            {
                // リセットの結果確認
                if (this._ResetWindowModel.GetServoPackResetResult() == true)
                {
                    // リセットに成功
                    string message = this._ResourceService.GetResourceString(_ResxName, "RESET_ASMX_SUCCESS");
                    // The application title is used as the message box caption for both outcomes.
                    string title = this._ApplicationInfoService.GetApplicationTitle();
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // リセット失敗
                    string message = this._ResourceService.GetResourceString(_ResxName, "RESET_ASMX_FAILED");
                    string title = this._ApplicationInfoService.GetApplicationTitle();
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Restored on every path that got past the guard, so a reopened or still-bound view
            // sees an enabled button.
            this._OperateClickResetOkBtn = false;

            // OKボタンの有効設定
            this.ResetOkBtnEnable = true;

            // ウインドウを終了
            this.ClosePasswordWindow();
        }

        /// <summary>
        /// クリックした結果、キャンセル処理
        /// </summary>
        private void ClickResetCancelBtn()
        {
            // ウインドウを終了
            this.ClosePasswordWindow();
        }

        #endregion

        #region その他

        /// <summary>
        /// 読み込まれたら
        /// </summary>
        private void Loaded()
        {
            // リセット用モデルのインスタンス生成
            this._ResetWindowModel = new ResetWindowModel(this._Container, this.ComponentId);
        }

        /// <summary>
        /// ダイアログから閉じる
        /// </summary>
        private void ClosePasswordWindow()
        {
            // Sets CloseWindow to true, which is how both the OK and Cancel paths end this dialog.
            this.CloseWindow = true;
        }
        #endregion
    }
}
