/*
 * Backs the user settings screen: it lists every registered user in a grid, opens the add-user
 * dialog and deletes a checked user. The authority level comes in through OnNavigatedTo and is
 * passed on unchanged whenever the add dialog or this screen is opened again. The grid is rebuilt
 * from UserSettingModel on Loaded and after each successful delete. At construction the instance
 * subscribes Redisplay to CloseUserAddViewEvents. Once the add dialog has been opened, that
 * subscription survives Dispose, so when the dialog publishes after a successful add, this
 * instance can still reopen the settings screen and only then unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Forms;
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
    /// <summary>  ユーザ設定画面 ビューモデルクラス </summary>
    internal class UserSettingViewModel : BindableBase, IUserSettingViewModel, IDisposable, INavigationAware
    {
        /// <summary> リソース名 </summary>
        private const string RESX_NAME = @"NorroBex.Properties.Resources";
        /// <summary> ユーザ数 </summary>
        private const int MAX_REGISTERED_USER_NUMBER = 11;

        /// <summary> DIコンテナ </summary>
        private readonly IUnityContainer _container;
        /// <summary> リソース管理サービス </summary>
        private readonly IResourceService _resourceService;
        /// <summary> メッセージボックスサービス </summary>
        private readonly IMessageBoxService _msgboxService;
        /// <summary> ユーザ設定画面モデル </summary>
        private readonly UserSettingModel _userSettingModel;
        /// <summary> ファンクション呼出サービス </summary>
        private readonly IFunctionService funcCallService;
        /// <summary> アグリゲートイベント </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary> ユーザ権限 </summary>
        private int _userAuthority = -1;
        /// <summary>
        /// Rows bound to the grid. Each rebuild replaces the whole collection instead of editing
        /// it, and each row object carries its own SelectedRow check state.
        /// </summary>
        private ObservableCollection<GridItemUserInfo> _gridItemuserInfoList = new ObservableCollection<GridItemUserInfo>();
        /// <summary> 行選択チェックボックス </summary>
        private bool? _selectedRow = false;

        /// <summary> ウィンドウクローズフラグ </summary>
        private bool _closeWindow;
        /// <summary> Loadedイベントに紐付けるデリゲートコマンド </summary>
        private DelegateCommand _loadedCommand;
        /// <summary> 新規登録ボタン押下に紐付けるデリゲートコマンド </summary>
        private DelegateCommand _AddClickCommand;
        /// <summary> 削除ボタン押下に紐付けるデリゲートコマンド </summary>
        private DelegateCommand _deleteClickCommand;
        /// <summary> 閉じるボタン押下に紐付けるデリゲートコマンド </summary>
        private DelegateCommand _closeClickCommand;

        /// <summary> リソースを解放済みかどうか </summary>
        private bool _disposed;
        /// <summary> ユーザ追加画面を表示したかどうか（表示後は再表示のため購読を残す） </summary>
        private bool _userAddDisplayed;

        /// <summary>
        /// コンストラクタ。
        /// DIコンテナを引数に取る。
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        public UserSettingViewModel(IUnityContainer container)
        {
            // DIコンテナ格納
            _container = container;

            // ユーザ設定画面モデル生成
            this._userSettingModel = new UserSettingModel(this._container);

            // リソース管理サービスを取得
            this._resourceService = container.Resolve<IResourceService>();
            // メッセージボックスサービスを取得
            this._msgboxService = container.Resolve<IMessageBoxService>();
            //イベントアグリゲーターを依存関係注入（DI）
            this._eventAggregator = container.Resolve<IEventAggregator>();

            // Opens the add dialog and reopens this screen by function ID. The subscription set up
            // below passes true, so the event keeps a strong reference to this instance until
            // Redisplay or Dispose unsubscribes it.
            this.funcCallService = container.Resolve<IFunctionService>();

            // データグリッド用データリスト初期化
            GridItemUserInfoList = new ObservableCollection<GridItemUserInfo>();

            // ユーザ追加用ウインドウクローズイベントを購読開始
            this._eventAggregator.GetEvent<CloseUserAddViewEvents>().Subscribe(this.Redisplay, true);
        }

        #region プロパティー
        /// <summary>
        /// ウィンドウクローズフラグ 取得・設定処理
        /// </summary>
        public bool CloseWindow
        {
            // Set only by CloseClick in this class. Opening the add dialog does not close this
            // screen.
            get => this._closeWindow;
            set => this.SetProperty(ref this._closeWindow, value);
        }
        //ユーザ情報のグリッド表示用のプロパティ
        public ObservableCollection<GridItemUserInfo> GridItemUserInfoList
        {
            // Replacing the collection raises PropertyChanged, so the grid rebinds to the new
            // rows. Adding to the old instance would raise collection-change events instead.
            get => _gridItemuserInfoList;
            set => SetProperty(ref _gridItemuserInfoList, value);
        }

        //DataGrid内のチェックボックスのプロパティ
        public bool? SelectedRow
        {
            // This is separate from the per-row SelectedRow on GridItemUserInfo. DeleteClick reads
            // only the per-row flags.
            get => _selectedRow;
            set
            {
                SetProperty(ref _selectedRow, value);
            }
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
                // Created on first read and cached, with a can-execute delegate that always
                // returns true.
                if (this._loadedCommand == null)
                {
                    this._loadedCommand = new DelegateCommand(this.Loaded, this.CancelLoaded);
                }
                return this._loadedCommand;
            }
        }

        /// <summary>
        /// 新規登録ボタン押下に紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand AddClickCommand
        {
            get
            {
                if (this._AddClickCommand == null)
                {
                    // The limit check lives inside AddClick, because CancelAddClick always allows
                    // the command.
                    this._AddClickCommand = new DelegateCommand(this.AddClick, this.CancelAddClick);
                }
                return this._AddClickCommand;
            }
        }

        /// <summary>
        /// 削除ボタン押下に紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand DeleteClickCommand
        {
            get
            {
                if (this._deleteClickCommand == null)
                {
                    this._deleteClickCommand = new DelegateCommand(this.DeleteClick, this.CancelDeleteClick);
                }
                return this._deleteClickCommand;
            }
        }

        /// <summary>
        /// 閉じるボタン押下に紐付けるデリゲートコマンド 取得処理
        /// </summary>
        public ICommand CloseClickCommand
        {
            get
            {
                if (this._closeClickCommand == null)
                {
                    this._closeClickCommand = new DelegateCommand(this.CloseClick, this.CancelCloseClick);
                }
                return this._closeClickCommand;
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
            // The list is loaded here rather than in the constructor, so every display of the view
            // reads the users stored at that moment.
            UpdateDataGrid();

        }
        /// <summary>
        /// 新規登録ボタン押下 受付可否判定処理
        /// </summary>
        /// <returns>常にtrue：新規登録ボタン押下可能</returns>
        private bool CancelAddClick() => true;

        /// <summary>
        /// 登録ボタン押下イベント処理
        /// </summary>
        private void AddClick()
        {
            // Counts grid rows from the last rebuild, not the database. 11 equals the add dialog's
            // developer limit of 10 plus its administrator limit of 1, so with 11 rows listed the
            // dialog is not opened.
            if(GridItemUserInfoList.Count() >= MAX_REGISTERED_USER_NUMBER)
            {
                //最大ユーザ登録可能数を超えています
                string maxUserNumMsg = this._resourceService.GetResourceString(RESX_NAME, "UserAddMaxRegistrationUserNumber");
                _ = this._msgboxService.ShowMsg(maxUserNumMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            NavigationParameters param = new NavigationParameters();


            // The add dialog reads this int in its OnNavigatedTo to decide which kind of user it
            // creates and which count limit applies.
            param.Add("userAuthority", this._userAuthority);
            // Set before the dialog opens, so that Dispose keeps the CloseUserAddViewEvents
            // subscription even if this window is closed first.
            this._userAddDisplayed = true;
            // The grid is not refreshed here. After a developer add, the refresh comes from
            // Redisplay reopening the screen.
            this.funcCallService.FuncExecute(SigmaFuncExecuteID.UserAddView, new List<uint>(), param); //ユーザ追加画面表示(画面遷移しない)
        }
        /// <summary>
        /// 削除ボタン押下 受付可否判定処理
        /// </summary>
        /// <returns>常にTrue：削除ボタン押下可能</returns>
        private bool CancelDeleteClick() => true;

        /// <summary>
        /// 削除ボタン押下イベント処理
        /// </summary>
        private void DeleteClick()
        {
            //選択行の入力チェック
            List<GridItemUserInfo> checkedList = GridItemUserInfoList.Where(x => x.SelectedRow == true).ToList();
            // With no checked row, a warning is shown. With several checked rows, only the first
            // in grid order is deleted below.
            if (checkedList.Where(x => x.SelectedRow == true).Count() < 1)
            {
                //登録を削除したいユーザを選択してください。
                string userSelMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingNotMultiCauses");
                _ = this._msgboxService.ShowMsg(userSelMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // Id and password together identify the record passed to DeleteRegisteredUser.
            string userId = checkedList[0].UserId;
            string password = checkedList[0].Password;
            // ユーザ登録済み一覧取得
            List<UserInfo> userList = new List<UserInfo>();
            // Reloaded so the chosen row is checked against the stored list rather than the grid
            // built earlier.
            this._userSettingModel.GetAllUserInfoList(ref userList);

            // If no stored user matches both id and password, the same selection warning is shown
            // and nothing is deleted.
            if (userList.Where(x => x.UserId == userId && x.Password == password).Count() < 1)
            {
                //登録を削除したいユーザを選択してください。
                string userSelMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingNotMultiCauses");
                _ = this._msgboxService.ShowMsg(userSelMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            //管理者の削除はできません
            if (GridItemUserInfoList.Where(x => x.SelectedRow == true && x.UserAuthority == UserAuthorityEnum.ADMINISTRATOR.ToString()).Count() > 0)
            {
                //登録を削除したいユーザを選択してください。
                string userSelMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingNotMultiCauses");
                // Looks at every checked row and compares the enum-name text that UpdateDataGrid
                // wrote. Checking any administrator blocks the delete, even when it is not the
                // first checked row.
                _ = this._msgboxService.ShowMsg(userSelMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // 確認メッセージ「ユーザ名「＊＊＊＊＊」を削除します。よろしいですか?」を表示
            string confirm = this._resourceService.GetResourceString(RESX_NAME, "UserSettingConfirmDelete");
            // userId is substituted for the {0} placeholder in the resource text.
            confirm = string.Format(confirm, userId);
            // Only a Cancel result aborts. Any other result goes on to the delete.
            if (this._msgboxService.ShowMsg(confirm, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Cancel)
            {
                //「キャンセル」ボタンの場合は何もしない
                return;
            }



            // ユーザ情報を削除する。
            if (this._userSettingModel.DeleteRegisteredUser(userId, password) != 0)
            {
                // エラーの場合
                // 「ユーザ登録または削除に失敗しました｡」を表示
                string errMsg = this._resourceService.GetResourceString(RESX_NAME, "UserSettingAddDeleteFailure");
                // A non-zero return code is failure. The grid is then left unchanged.
                _ = this._msgboxService.ShowMsg(errMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            // The rebuild clears every check box, because each new row starts with SelectedRow
            // false.
            this.UpdateDataGrid();
        }
        /// <summary>
        /// 閉じるボタン押下 受付可否判定処理
        /// </summary>
        /// <returns>常にTrue：閉じるボタン押下可能</returns>
        private bool CancelCloseClick() => true;

        /// <summary>
        /// 閉じるボタン押下イベント処理
        /// </summary>
        private void CloseClick()
        {
            // ウィンドウを閉じる
            this.CloseWindow = true;
        }

        /// <summary>
        /// データグリッドビュー表示更新
        /// </summary>
        private void UpdateDataGrid()
        {
            //ユーザ一覧情報を取得
            List<UserInfo> userInfo = new List<UserInfo>();
            // Each stored user becomes one grid row, in the order the model returns them.
            this._userSettingModel.GetAllUserInfoList(ref userInfo);

            // DataGrid用にユーザリストをコピー
            ObservableCollection<GridItemUserInfo> gridItemUserInfoCollection = new ObservableCollection<GridItemUserInfo>();
            foreach (UserInfo user in userInfo)
            {
                GridItemUserInfo gridItemUserInfo = new GridItemUserInfo();
                // Rows start unchecked after every rebuild.
                gridItemUserInfo.SelectedRow = false;
                gridItemUserInfo.UserId = user.UserId;
                // The password is kept in the row because DeleteClick matches on id and password
                // together.
                gridItemUserInfo.Password = user.Password;
                // Authority is stored as the enum name text, which DeleteClick compares against.
                // Any other authority value leaves this text unset.
                if (user.UserAuthority == (int)UserAuthorityEnum.DEVELOPER)
                {
                    gridItemUserInfo.UserAuthority = UserAuthorityEnum.DEVELOPER.ToString();
                }
                else if (user.UserAuthority == (int)UserAuthorityEnum.ADMINISTRATOR)
                {
                    gridItemUserInfo.UserAuthority = UserAuthorityEnum.ADMINISTRATOR.ToString();
                }

                gridItemUserInfoCollection.Add(gridItemUserInfo);
            }

            // データグリッド用データリスト更新
            GridItemUserInfoList = gridItemUserInfoCollection;
        }

        /// <summary>
        /// ユーザ設定画面再表示
        /// </summary>
        /// <param name="displayed">true：ユーザ設定画面を再表示する、false：再表示しない</param>
        private void Redisplay(bool displayed)
        {
            // true comes from a developer add in the add dialog. false skips reopening but still
            // unsubscribes below.
            if (displayed)
            {
                //ユーザ設定画面表示(画面遷移しない)
                NavigationParameters param = new NavigationParameters();

                param.Add("userAuthority", this._userAuthority);
                // Reopening the screen is how the new user appears, because this instance does not
                // call UpdateDataGrid itself. The stored authority is carried forward to the new
                // screen.
                this.funcCallService.FuncExecute(SigmaFuncExecuteID.UserSettingView, new List<uint>(), param);
            }

            // アグリゲートイベントの購読を解除する
            this._eventAggregator.GetEvent<CloseUserAddViewEvents>().Unsubscribe(this.Redisplay);

        }
        #endregion


        #region prism::INavigationAware用メソッド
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
        #endregion


        #region Dispose 処理
        /// <summary>
        /// リソース破棄処理
        /// </summary>
        /// <param name="disposing">破棄したかどうかの真偽値</param>
        protected virtual void Dispose(bool disposing)
        {
            // The subscription is removed here only when disposing explicitly and the add dialog
            // was never opened. After AddClick, Redisplay removes it instead.
            if (!this._disposed)
            {
                // ユーザ追加画面を開いた場合は、再表示のため購読を残す（Redisplayで解除）
                if (disposing && !this._userAddDisplayed)
                {
                    // アグリゲートイベントの購読を解除する
                    this._eventAggregator.GetEvent<CloseUserAddViewEvents>().Unsubscribe(this.Redisplay);
                }
                // Marks disposal, so a second call skips the unsubscribe.
                this._disposed = true;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~UserSettingViewModel()
        {
            // Passes false, so the event subscription is not touched from the finalizer.
            this.Dispose(false);
        }

        /// <summary>
        /// （IDisposable）リソース破棄処理
        /// </summary>
        public void Dispose()
        {
            // Passes true, which lets Dispose(bool) remove the subscription when the add dialog
            // was never opened.
            this.Dispose(true);
            // Disposal has already run, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose 処理
    }
}
