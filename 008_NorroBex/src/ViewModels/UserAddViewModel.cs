/*
 * Backs the add-user dialog. The authority level arrives through Prism navigation in
 * OnNavigatedTo, which also picks the heading text. The bound UserId and Password are checked when
 * OK is pressed. OkClick runs a fixed chain of checks, and each failure shows a resource message
 * and stops: length and character range of both fields, presence of the user database file, a
 * readable user list, no duplicate name, and the per-authority count limit. Only after all checks
 * pass does it ask UserAddModel to store the user. It then closes the window through CloseWindow
 * and publishes CloseUserAddViewEvents, whose flag tells the user settings screen whether to
 * reopen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Models;
using NorroBex.Infrastructure.Entity.UserManager;
using static NorroBex.Infrastructure.Events.ApplicationEvents;

namespace NorroBex.ViewModels
{
    /// <summary>  ユーザ追加画面 ビューモデルクラス </summary>
    internal class UserAddViewModel : BindableBase, IUserAddViewModel, IDisposable, INavigationAware
    {
        /// <summary> ユーザ名/パスワードの最小バイト数 </summary>
        private const int MIN_INPUT_BYTE_CNT = 4;
        /// <summary> ユーザ名/パスワードの最大バイト数 </summary>
        private const int MAX_INPUT_BYTE_CNT = 16;
        /// <summary> リソース名 </summary>
        private const string RESX_NAME = @"NorroBex.Properties.Resources";
        /// <summary> 開発者ユーザの登録可能な最大数 </summary>
        private const int MAX_REGISTERED_DEVELOPER_NUMBER = 10;
        /// <summary> 管理者ユーザの登録可能な最大数 </summary>
        private const int MAX_REGISTERED__ADMINISTRATOR_NUMBER = 1;

        /// <summary> DIコンテナ </summary>
        private readonly IUnityContainer _container;
        /// <summary> リソース管理サービス </summary>
        private readonly IResourceService _resourceService;
        /// <summary> メッセージボックスサービス </summary>
        private readonly IMessageBoxService _msgboxService;
        /// <summary> ユーザ追加画面モデル </summary>
        private readonly UserAddModel _userAddModel;
        /// <summary> アグリゲートイベント </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary> ユーザ権限 </summary>
        private int _userAuthority;
        /// <summary> ユーザ登録ラベル表示 </summary>
        private string _LblUserCreate = string.Empty;
        /// <summary> 登録済みユーザ名テキストボックス表示 </summary>
        private string _UserId = string.Empty;
        /// <summary> 登録済みパスワードテキストボックス表示 </summary>
        private string _Password = string.Empty;
        /// <summary> ウィンドウクローズフラグ </summary>
        private bool _closeWindow;

        /// <summary> Loadedイベントに紐付けるデリゲートコマンド </summary>
        private DelegateCommand _loadedCommand;
        /// <summary> ＯＫボタン押下に紐付けるデリゲートコマンド </summary>
        private DelegateCommand _okClickCommand;
        /// <summary> キャンセルボタン押下に紐付けるデリゲートコマンド </summary>
        private DelegateCommand _cancelClickCommand;

        /// <summary> リソースを解放済みかどうか </summary>
        private bool _disposed;

        /// <summary>
        /// コンストラクタ。
        /// DIコンテナを引数に取る。
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        public UserAddViewModel(IUnityContainer container)
        {
            // DIコンテナ格納
            this._container = container;

            // ユーザ追加画面モデル生成
            this._userAddModel = new UserAddModel(this._container);

            // リソース管理サービスを取得
            this._resourceService = container.Resolve<IResourceService>();
            // メッセージボックスサービスを取得
            this._msgboxService = container.Resolve<IMessageBoxService>();
            // アグリゲートイベントを取得
            this._eventAggregator = container.Resolve<IEventAggregator>();
        }

        #region プロパティー
        /// <summary>
        /// ウィンドウクローズフラグ 取得・設定処理
        /// </summary>
        public bool CloseWindow
        {
            // Both OK (after a successful add) and Cancel set this to true. SetProperty raises
            // PropertyChanged only when the value actually changes, so a repeated true sends no
            // second notification.
            get => this._closeWindow;
            set => this.SetProperty(ref this._closeWindow, value);
        }

        /// <summary>
        /// ユーザ登録ラベル表示テキスト 取得・設定処理
        /// </summary>
        public string LblUserCreate
        {
            // Set once per navigation from GetUserLabelText. It stays empty when the authority is
            // neither developer nor administrator.
            get => this._LblUserCreate;
            set => SetProperty(ref this._LblUserCreate, value);
        }

        /// <summary>
        /// ユーザ名 取得・設定処理
        /// </summary>
        public string UserId
        {
            // Two-way value of the user name box. It starts as an empty string, which gives zero
            // bytes and fails the four-byte minimum in ValidateCharacterCount until something is
            // typed.
            get => this._UserId;
            set => SetProperty(ref this._UserId, value);
        }

        /// <summary>
        /// パスワード 取得・設定処理
        /// </summary>
        public string Password
        {
            // Passed as entered to UserAddModel.AddUser. The same 4 to 16 character and 0x21 to
            // 0x7F range rules apply here as for UserId.
            get => this._Password;
            set => SetProperty(ref this._Password, value);
        }
        #endregion プロパティー


        #region コマンド
        /// <summary>
        /// Loadedイベントに紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Created on first read and then cached, so every binding gets the same command
                // instance. Its can-execute delegate always returns true, so the command is never
                // disabled.
                if (this._loadedCommand == null)
                {
                    this._loadedCommand = new DelegateCommand(this.Loaded, this.CancelLoaded);
                }
                return this._loadedCommand;
            }
        }

        /// <summary>
        /// ＯＫボタン押下に紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand OkClickCommand
        {
            get
            {
                // Same lazy, cached creation as LoadedCommand. RejectOkClick always returns true,
                // so OK is always enabled and all checking happens inside OkClick.
                if (this._okClickCommand == null)
                {
                    this._okClickCommand = new DelegateCommand(this.OkClick, this.RejectOkClick);
                }
                return this._okClickCommand;
            }
        }

        /// <summary>
        /// キャンセルボタン押下に紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand CancelClickCommand
        {
            get
            {
                // Cached like the other commands. Cancel only sets CloseWindow, so nothing is
                // stored and no event is published.
                if (this._cancelClickCommand == null)
                {
                    this._cancelClickCommand = new DelegateCommand(this.CancelClick, this.RejectCancelClick);
                }
                return this._cancelClickCommand;
            }
        }

        /// <summary>
        /// Loadedイベント 受付可否判定処理
        /// </summary>
        /// <returns>常にtrue:何もしない</returns>
        private bool CancelLoaded() => true;

        /// <summary>
        /// Loadedイベント処理
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// ＯＫボタン押下 受付可否判定処理
        /// </summary>
        /// <returns>常にtrue：ＯＫボタン押下可能</returns>
        private bool RejectOkClick() => true;

        /// <summary>
        /// ＯＫボタン押下イベント処理
        /// </summary>
        private void OkClick()
        {
            // ユーザIDのバリデーションチェック
            if (!this.ValidateUserId())
            {
                // ValidateUserId has already shown its own warning, so this only stops. The
                // password is not checked until the user name passes.
                return;
            }

            // パスワードのバリデーションチェック
            if (!this.ValidatePassword())
            {
                return;
            }

            // ユーザ情報DBファイルの存在チェック
            if (!this._userAddModel.IsExistUserInfoDBFile())
            {
                // 「ユーザ登録または削除に失敗しました｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingAddDeleteFailure");
                // The dialog offers only OK, so the return value of ShowMsg is discarded. This
                // message appears when the user database file cannot be found, before any read is
                // attempted.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // ユーザ登録済み一覧取得
            List<UserInfo> userList = new List<UserInfo>();
            // A non-zero return code from the model counts as failure. On success userList holds
            // every registered user, and both the duplicate-name check and the per-authority count
            // checks below depend on it.
            if (this._userAddModel.GetAllUserInfoList(ref userList) != 0)
            {
                // 「ユーザ登録または削除に失敗しました｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingAddDeleteFailure");
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 該当する登録済み一覧取得
            if (userList.Where(x => x.UserId == this.UserId).Count() > 0)
            {
                // 「登録済みのユーザ名則は入力文字数制限内でご登録ください｡ ユーザ名/パスワードは半角英数記号で４文字以上、１６文字以下でご登録ください｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddUserIdOrPasswordCharacterLimitUsed");
                // The duplicate name is found with C# string equality, which is ordinal and
                // case-sensitive, so "Abcd" and "abcd" count as different users. The warning
                // reuses the same resource text as the length and character checks.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 管理者ユーザチェック
            if (this._userAuthority == (int)UserAuthorityEnum.ADMINISTRATOR)
            {
                // ユーザ権限管理者数取得
                int registerdAdministratorCount = userList.Where(x => x.UserAuthority == (int)UserAuthorityEnum.ADMINISTRATOR).Count();
                // ユーザ権限管理者登録可能数チェック
                if (registerdAdministratorCount >= MAX_REGISTERED__ADMINISTRATOR_NUMBER)
                {
                    // 「管理者ユーザ権限のユーザは１件のみ登録できます。」を表示
                    string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddAdministratorRegistered");
                    // With a limit of one, any stored administrator blocks the add. For example,
                    // one existing administrator gives a count of 1, and 1 >= 1, so this message
                    // shows and nothing is written.
                    _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // 開発者ユーザチェック
            else if (this._userAuthority == (int)UserAuthorityEnum.DEVELOPER)
            {
                // ユーザ権限開発者数取得
                int registerdDeveloperCount = userList.Where(x => x.UserAuthority == (int)UserAuthorityEnum.DEVELOPER).Count();
                // ユーザ権限開発者登録可能数チェック
                if (registerdDeveloperCount >= MAX_REGISTERED_DEVELOPER_NUMBER)
                {
                    // 「ユーザは上限の１０人まで登録できます。」を表示
                    string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddMaxRegistrationUserNumber");
                    // Example: ten stored developers give 10 >= 10 and stop here, while nine let
                    // the add go ahead to make ten. An authority value that is neither
                    // administrator nor developer skips both limit checks.
                    _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // ユーザ名、パスワード、ユーザ権限を追加する。
            if (!this._userAddModel.AddUser(this.UserId, this.Password, this._userAuthority))
            {
                // 「ユーザ登録または削除に失敗しました｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingAddDeleteFailure");
                // AddUser reports failure as false. Nothing after this runs, so the window stays
                // open and no CloseUserAddViewEvents is published.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 登録完了メッセージ
            string complMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddRegistrationComplete");
            // The completion message is shown before CloseWindow is set, so the notice comes
            // before the close request reaches the view.
            _ = this._msgboxService.ShowMsg(complMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            // 画面を閉じる
            this.CloseWindow = true;

            // 開発者ユーザの場合のみユーザ設定画面を再表示する。
            bool pub;
            // The flag is passed to UserSettingViewModel.Redisplay. true makes the settings screen
            // reopen with a freshly loaded list. An administrator add, or any other authority,
            // publishes false, and the settings screen then only drops its subscription.
            if (_userAuthority == (int)UserAuthorityEnum.DEVELOPER)      // 開発者ユーザ＝0
            {
                pub = true;
            }
            else
            {
                pub = false;
            }
            // 一覧表示更新
            this._eventAggregator.GetEvent<CloseUserAddViewEvents>().Publish(pub);
        }

        /// <summary>
        /// キャンセルボタン押下 受付可否判定処理
        /// </summary>
        /// <returns>常にTrue：キャンセルボタン押下可能</returns>
        private bool RejectCancelClick() => true;

        /// <summary>
        /// キャンセルボタン押下イベント処理
        /// </summary>
        private void CancelClick()
        {
            // ウィンドウを閉じる
            this.CloseWindow = true;
        }
        #endregion コマンド

        /// <summary>
        /// ユーザIDバリデーション処理
        /// </summary>
        /// <returns>true：OK(次の処理を実行)、false：NG(処理中断)</returns>
        private bool ValidateUserId()
        {
            // 文字数チェック
            if (!this.ValidateCharacterCount(this.UserId))
            {
                // 「登録済みのユーザ名則は入力文字数制限内でご登録ください｡ ユーザ名/パスワードは半角英数記号で４文字以上、１６文字以下でご登録ください｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddUserIdOrPasswordCharacterLimitUsed");
                // ValidateCharacterCount counts bytes with ASCIIEncoding, where a non-ASCII
                // character is replaced by one byte, so the limit works as 4 to 16 characters. For
                // example, "abc" gives 3 and fails, "abcd" gives 4 and passes, and 17 characters
                // fail.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // ユーザIDがASCII印字可能文字のみ入力されたかチェック
            if (!this.ValidatePrintableAscii(this.UserId))
            {
                // 「登録済みのユーザ名則は入力文字数制限内でご登録ください｡ ユーザ名/パスワードは半角英数記号で４文字以上、１６文字以下でご登録ください｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddUserIdOrPasswordCharacterLimitUsed");
                // ValidatePrintableAscii accepts only characters 0x21 to 0x7F, one or more, so a
                // space, tab or Japanese character fails even when the length passed. For example,
                // "ab cd" is five bytes but stops here. Both failures share one message.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // ここまでチェックしてOK
            return true;
        }

        /// <summary>
        /// パスワードバリデーション処理
        /// </summary>
        /// <returns>true：OK(次の処理を実行)、false：NG(処理中断)</returns>
        private bool ValidatePassword()
        {
            // 文字数チェック
            if (!this.ValidateCharacterCount(this.Password))
            {
                // 「登録済みのユーザ名則は入力文字数制限内でご登録ください｡ ユーザ名/パスワードは半角英数記号で４文字以上、１６文字以下でご登録ください｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddUserIdOrPasswordCharacterLimitUsed");
                // Reached only after the user name passed both checks, so at most one warning is
                // shown per OK press.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // パスワードがASCII印字可能文字のみ入力されたかチェック
            if (!this.ValidatePrintableAscii(this.Password))
            {
                // 「登録済みのユーザ名則は入力文字数制限内でご登録ください｡ ユーザ名/パスワードは半角英数記号で４文字以上、１６文字以下でご登録ください｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddUserIdOrPasswordCharacterLimitUsed");
                // Same character range as for the user name, so a password containing a space is
                // refused.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }

            // ここまでチェックしてOK
            return true;
        }

        /// <summary>
        /// 入力文字数チェック処理
        /// </summary>
        /// <param name="value">チェック対象文字列</param>
        /// <returns>true：入力可能文字数内、false：入力可能文字数を超えている</returns>
        private bool ValidateCharacterCount(string value)
        {
            // 入力バイト数取得
            int inputByteCnt = new ASCIIEncoding().GetByteCount(value);
            // 入力バイト数が最小/最大入力可能文字列数の範囲であるかチェック
            if (inputByteCnt < MIN_INPUT_BYTE_CNT || inputByteCnt > MAX_INPUT_BYTE_CNT)
            {
                // 最大入力可能文字列数を超えている場合
                return false;
            }

            // OK
            return true;
        }

        /// <summary>
        /// ASCII印字可能文字のみ入力されたことをチェックする処理
        /// </summary>
        /// <param name="value">チェック対象文字列</param>
        /// <returns>true：ASCII印字可能文字のみ、false：一つでも非ASCII印字可能文字を含む</returns>
        private bool ValidatePrintableAscii(string value)
        {
            // 文字列の中に非ASCII印字可能文字が含まれるかどうかをチェック
            if (!Regex.IsMatch(value, "^[\\x21-\\x7f]+$"))     // NOTE:半角記号含む半角英数字のみなので半角スペースは許可しない
            {
                // 非ASCII印字可能文字が含まれている場合
                return false;
            }

            // OK
            return true;
        }

        /// <summary>
        /// ユーザ登録ラベル表示テキスト取得処理
        /// </summary>
        /// <param name="userAuthority">ユーザ権限</param>
        /// <returns>ユーザ登録ラベル表示テキスト</returns>
        private string GetUserLabelText(int userAuthority)
        {
            // Stays empty for any authority other than developer or administrator, and the label
            // is then blank.
            string retLblUserCreate = string.Empty;

            // 開発者ユーザ：権限０の場合
            if (userAuthority == (int)UserAuthorityEnum.DEVELOPER)
            {
                // テキストリソースから取得
                retLblUserCreate = this._resourceService.GetResourceString(RESX_NAME, "UserAddLblDeveloperCreate");
            }
            // 管理者ユーザ：権限１の場合
            else if (userAuthority == (int)UserAuthorityEnum.ADMINISTRATOR)
            {
                // テキストリソースから取得
                retLblUserCreate = this._resourceService.GetResourceString(RESX_NAME, "UserAddLblAdministratorCreate");
            }

            // 取得したテキスト返却
            return retLblUserCreate;
        }

        /// <summary>
        /// （INavigationAware）ナビゲーション遷移時イベント処理
        /// （画面表示時に発生するイベント。）
        /// </summary>
        /// <param name="navigationContext">ナビゲーション情報</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // 引数から渡されたパラメータを取得
            NavigationParameters prm = navigationContext.Parameters;

            // パラメータよりユーザ権限を取得し格納
            this._userAuthority = (int)prm["userAuthority"];

            // ユーザラベル表示設定
            LblUserCreate = GetUserLabelText(this._userAuthority);
        }

        /// <summary>
        /// （INavigationAware）遷移先判定処理
        /// （同一画面の場合、新しい画面インスタンスを生成するか否か判定するためのメソッド。）
        /// </summary>
        /// <param name="navigationContext">ナビゲーション情報</param>
        /// <returns>常にfalse：新たに生成する</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        /// <summary>
        /// （INavigationAware）ナビゲーション離脱時イベント
        /// （画面離脱（画面クローズ）時に発生するイベント。）
        /// </summary>
        /// <param name="navigationContext">ナビゲーション情報</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // 何もしない
        }

        #region Dispose 処理
        /// <summary>
        /// リソース破棄処理
        /// </summary>
        /// <param name="disposing">破棄したかどうかの真偽値</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the flag is set and nothing is released. A second call finds the flag true and
            // does nothing.
            if (!this._disposed)
            {
                this._disposed = true;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~UserAddViewModel()
        {
            // Runs only if Dispose() was never called, because Dispose() suppresses finalization.
            // It passes false in line with the dispose pattern.
            this.Dispose(false);
        }

        /// <summary>
        /// （IDisposable）リソース破棄処理
        /// </summary>
        public void Dispose()
        {
            // Explicit disposal path. It passes true and then takes this object off the
            // finalization queue.
            this.Dispose(true);
            // Disposal has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose 処理
    }
}
