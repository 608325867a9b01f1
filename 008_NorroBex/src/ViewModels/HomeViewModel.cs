/*
 * The view model of the home screen. In its constructor it subscribes to StartEvents, loads the
 * function data through the HomeDataManegeModel singleton, and builds a list of item views plus
 * the menu views for the first selected item. Each item and menu view gets its view model from the
 * view's DataContext. These view models are filled here and share this class's ItemClickCommand
 * and MenuClickCommand. An item click rechecks the items and rebuilds the menu list for the
 * clicked id, and a menu click starts the matching menu. StartEvents messages run online or
 * offline functions, open project or data files through dialogs, or handle user login and user
 * setup. Dispose(true) disposes every child view model and unsubscribes from StartEvents.
 */
namespace NorroBex.ViewModels
{
    #region namespace

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;
    using static NorroBex.Infrastructure.Events.HomeModuleEvents;
    using NorroBex.Infrastructure.Interfaces;
    using Microsoft.Practices.Prism.Regions;
    using NorroBex.Functions.Jaltavia;
    using NorroBex.Infrastructure;
    using NorroBex.Infrastructure.Entity.UserManager;
    using NorroBex.Infrastructure.Events;
    using NorroBex.Interfaces;
    using NorroBex.Models;
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;

    #endregion

    /// <summary>
    /// HomeモジュールView用ViewModelクラス
    /// </summary>
    internal class HomeViewModel : BindableBase, IHomeViewModel, IDisposable
    {
        #region 変数定義

        /// <summary>
        /// Unityコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// イベントアグリゲータ
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// 機能連携処理用サービス
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// プロジェクト制御用サービス
        /// </summary>
        private readonly IFunctionProject _functionProject;

        /// <summary>
        /// エラーメッセージ表示処理用サービス
        /// </summary>
        private readonly IErrorService _errorService;

        /// <summary>
        /// アプリ情報処理用サービス
        /// </summary>
        private readonly IApplicationInfoService _appInfoService;

        /// <summary>
        /// プロセス間通信処理用サービス
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// 機能情報
        /// </summary>
        public HomeDataManegeModel m_dataManege;

        /// <summary>
        /// 項目ViewModelリスト
        /// </summary>
        private List<IHomeItemView> _itemViewList;

        /// <summary>
        /// 機能メニューViewModel
        /// </summary>
        private List<IHomeMenuView> _menuViewList;

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        private DelegateCommand<object> _itemClickCommand;

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        private DelegateCommand<object> _menuClickCommand;

        /// <summary>
        /// 「破棄処理済み」フラグ
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region プロパティ

        /// <summary>
        /// 項目ViewModelリスト
        /// </summary>
        public List<IHomeItemView> ItemViewList
        {
            get { return _itemViewList; }
            set { SetProperty(ref _itemViewList, value); }
        }

        /// <summary>
        /// 機能メニューViewModel
        /// </summary>
        public List<IHomeMenuView> MenuViewList
        {
            get { return _menuViewList; }
            set { SetProperty(ref _menuViewList, value); }
        }

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        public ICommand ItemClickCommand
        {
            get
            {
                if (_itemClickCommand == null)
                {
                    // Created once and passed to every item view model, so all item clicks arrive
                    // in ItemClick with the item id as the parameter.
                    _itemClickCommand = new DelegateCommand<object>(ItemClick);
                }
                return _itemClickCommand;
            }
        }

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        public ICommand MenuClickCommand
        {
            get
            {
                if (_menuClickCommand == null)
                {
                    // One shared instance, which SetMenuView assigns to every menu view model it
                    // builds.
                    _menuClickCommand = new DelegateCommand<object>(MenuClick);
                }
                return _menuClickCommand;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public HomeViewModel(IUnityContainer container)
        {
            _container = container;
            // All services are resolved before the subscription and the load below, because
            // Loaded, Start and their helpers use them.
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _errorService = container.Resolve<IErrorService>();
            _appInfoService = container.Resolve<IApplicationInfoService>();
            _interprocComService = container.Resolve<IInterprocessComService>();

            //モジュールイベントの設定
            _eventAggregator.GetEvent<StartEvents>().Subscribe(Start);

            //画面ロード時の処理
            Loaded();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        private void Loaded()
        {
            //初期化処理の呼び出し
            Initialize();

            //Home画面アイテムの表示
            SetItemView();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            ////機能情報クラス　取得
            m_dataManege = HomeDataManegeModel.Instance;

            // データフォルダーのパス取得
            string dataFolderPath = _appInfoService.GetDataFolderPath();

            //機能情報クラス　ファイル読み込み
            m_dataManege.ReadFile(dataFolderPath);
        }

        /// <summary>
        /// 機能項目ビュー設定
        /// </summary>
        private void SetItemView()
        {
            //DataManeveに設定されている機能情報リストをViewへ設定する
            var dataItemList = new List<HomeDataItem>();
            // If the data list cannot be obtained, no views are built and ItemViewList keeps its
            // previous value, null on first load.
            if (!HomeDataManegeModel.Instance.GetDataItemList(ref dataItemList))
            {
                return;
            }

            var itemViewList = new List<IHomeItemView>();

            // index counts positions in dataItemList, including skipped items, so firstIndex can
            // be used to index dataItemList directly.
            var index = 0;
            var firstIndex = 0;
            //ビューのインスタンス作成
            foreach (var dataItem in dataItemList)
            {
                //各項目ビューの作成
                var itemView = _container.Resolve<IHomeItemView>();
                // The view model is taken from the resolved view's DataContext. Each view must be
                // a FrameworkElement whose DataContext implements IHomeItemViewModel.
                var itemViewMdl = (IHomeItemViewModel)((System.Windows.FrameworkElement)itemView).DataContext;
                //ビューに値を設定
                itemViewMdl.ItemId = dataItem.itemId;
                itemViewMdl.ItemName = dataItem.itemName;
                itemViewMdl.ItemClickCommand = this.ItemClickCommand;
                // Every item starts unchecked and hidden, and the branches below decide which one
                // is shown and checked.
                itemViewMdl.IsChecked = false;
                itemViewMdl.IsVisiblity = System.Windows.Visibility.Hidden;
                // In Debug mode only the Help, Option and SupportModel items are kept. For items
                // [Project, Help, Option], Project is skipped and index goes to 1. Help is checked
                // and firstIndex becomes 1. Option is shown but not checked, and the menus come
                // from dataItemList[1].
                if (_interprocComService.AppExecMode == AppExecMode.Debug)
                {
                    if (dataItem.itemId == "Help" || dataItem.itemId == "Option" || dataItem.itemId == "SupportModel")
                    {
                        itemViewMdl.IsVisiblity = System.Windows.Visibility.Visible;
                        // The first kept item is checked while firstIndex is still 0, and its
                        // position is recorded for the menu build after the loop.
                        if (firstIndex == 0)
                        {
                            itemViewMdl.IsChecked = true;
                            firstIndex = index;
                        }
                    }
                    else
                    {
                        // Skipped items still advance index but are never added to the view list,
                        // so their resolved views are dropped.
                        index++;
                        continue;
                    }
                }
                else
                {
                    itemViewMdl.IsVisiblity = System.Windows.Visibility.Visible;
                    // Outside Debug mode every item is shown, and only the item at position 0 is
                    // checked, leaving firstIndex at 0.
                    if (index == 0)
                    {
                        itemViewMdl.IsChecked = true;
                        firstIndex = index;
                    }
                }
                //View用リストに追加
                itemViewList.Add(itemView);
                index++;
            }
            //View用リストを設定
            ItemViewList = itemViewList;

            // This guard avoids indexing an empty list. With data present, the menus shown are
            // those of the item recorded in firstIndex.
            if (dataItemList.Count > 0)
            {
                SetMenuView(dataItemList[firstIndex].dataMenuList);
            }
        }

        /// <summary>
        /// 機能メニュービュー設定
        /// </summary>
        /// <param name="dataMenuList">機能メニューリスト</param>
        public void SetMenuView(List<HomeDataMenu> dataMenuList)
        {
            // A new list is built and assigned as a whole, so the view gets one change
            // notification rather than per-item updates. The previous menu view models are
            // replaced without being disposed here.
            var menuViewList = new List<IHomeMenuView>();
            foreach (var dataMenu in dataMenuList)
            {
                //機能メニュービューの作成
                var menuView = _container.Resolve<IHomeMenuView>();
                var menuViewMdl = (IHomeMenuViewModel)((System.Windows.FrameworkElement)menuView).DataContext;
                //メニュービューに値を設定
                menuViewMdl.MenuId = dataMenu.menuId;
                menuViewMdl.MenuName = dataMenu.menuName;
                // Each menu starts as runnable, and only the two save menus below can turn it off.
                menuViewMdl.StatusLink = true;
                menuViewMdl.MenuClickCommand = this.MenuClickCommand;

                // Overwrite save is disabled for both NOT_OPEN and OPEN_NOTSAVE (no file yet), while SaveAs
                // is disabled only for NOT_OPEN, so a project without a file still allows SaveAs.
                if (menuViewMdl.MenuId == "SaveOverWrite")
                {
                    // The project status is read each time the menu list is rebuilt, so the save
                    // buttons reflect the state at the last item click or load.
                    var status = _functionProject.GetProjectStatus();
                    if (status == ProjectMgrStatus.NOT_OPEN || status == ProjectMgrStatus.OPEN_NOTSAVE)
                    {
                        menuViewMdl.StatusLink = false;
                    }
                }
                else if (menuViewMdl.MenuId == "SaveAs")
                {
                    var status = _functionProject.GetProjectStatus();
                    if (status == ProjectMgrStatus.NOT_OPEN)
                    {
                        menuViewMdl.StatusLink = false;
                    }
                }

                //メニュービューリストに追加
                menuViewList.Add(menuView);
            }
            //メニュービューリストを設定
            MenuViewList = menuViewList;
        }

        /// <summary>
        /// 機能項目ボタン押下コマンド
        /// </summary>
        private void ItemClick(object itemId)
        {
            // Before any item list exists, clicks are ignored.
            if (ItemViewList == null)
            {
                return;
            }

            //押下コマンド 項目ID
            var id = (string)itemId;
            foreach (var i in ItemViewList)
            {
                var itemViewMdl = (IHomeItemViewModel)((System.Windows.FrameworkElement)i).DataContext;
                // Every item is visited, so the matching one is checked and all others are
                // unchecked. Each change repaints that item through its IsChecked setter.
                if (itemViewMdl.ItemId == id)
                {
                    //機能項目カレント状態変更
                    itemViewMdl.IsChecked = true;

                    //選択項目の機能メニューリスト取得
                    var dataMenuList = new List<HomeDataMenu>();
                    // If the menu list for the clicked id cannot be read, the method returns at
                    // once. Items later in the list then keep their previous checked state, and
                    // the old menus stay shown.
                    if (!HomeDataManegeModel.Instance.GetDataMenuListByItemId(ref dataMenuList, id))
                    {
                        return;
                    }

                    //メニュービュー設定
                    SetMenuView(dataMenuList);
                }
                else
                {
                    itemViewMdl.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// 機能メニューボタン押下コマンド
        /// </summary>
        public void MenuClick(object menuId)
        {
            // Clicks before any menu list is built are ignored.
            if (MenuViewList == null)
            {
                return;
            }

            //押下コマンド メニューID
            var id = (string)menuId;
            foreach (var i in MenuViewList)
            {
                var menuViewMdl = (IHomeMenuViewModel)((System.Windows.FrameworkElement)i).DataContext;
                // Only the first menu whose id matches is started. MenuStart itself checks
                // StatusLink, so a disabled save menu does nothing.
                if (id == menuViewMdl.MenuId)
                {
                    //機能メニュー起動処理
                    menuViewMdl.MenuStart();
                    break;
                }
            }
        }

        /// <summary>
        /// モジュールイベントからの起動
        /// </summary>
        /// <param name="type"></param>
        public void Start(StartType type)
        {
            // StartType values not listed here match no case and do nothing.
            switch (type)
            {
                case StartType.Online:
                    // Online, offline and user login go straight to the function service, each
                    // with an empty argument list.
                    _funcCallService.FuncExecute(SigmaFuncExecuteID.Online, new List<uint>());
                    break;
                case StartType.Offline:
                    _funcCallService.FuncExecute(SigmaFuncExecuteID.Offline, new List<uint>());
                    break;
                case StartType.OpenProjectFile:
                    OpenProjectFile();
                    break;
                case StartType.OpenDataFile:
                    OpenDataFile();
                    break;
                case StartType.UserLogin:
                    _funcCallService.FuncExecute(SigmaFuncExecuteID.UserLoginView, new List<uint>());
                    break;
                case StartType.UserDataSetting:
                    UserDataSetting();
                    break;
            }
        }

        /// <summary>
        /// プロジェクトファイルを開く
        /// </summary>
        private void OpenProjectFile()
        {
            // In MPE execution mode, opening a project is refused with a warning before any dialog
            // is shown.
            if (_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                ShowMsg("MPE720_OpenProjectErrMsg");
                return;
            }
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = GetResourceString("OpenProjectTitle");
            dialog.Filter = GetResourceString("SaveProjectFilter");
            dialog.InitialDirectory = _appInfoService.GetInitialDirectory();
            // ShowDialog returns a nullable bool, so both false and null count as a cancel.
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var ret = _functionProject.OpenProject(dialog.FileName);
            if (ret != ProjectMgrErrorCode.OK)
            {
                // Three specific error codes get their own message keys, and any other failure
                // code falls back to the general open-project message.
                ShowMsg(ret == ProjectMgrErrorCode.ERR_PROJECT_INUSE ? "OpenProjectDuplication"
                    : ret == ProjectMgrErrorCode.ERR_PROJECT_TOOLONGNAME ? "OpenProjectPathTooLong"
                    : ret == ProjectMgrErrorCode.ERR_PROJECT_TOTALAXISOVER ? "OpenProjectTotalAxisOverMsg" : "OpenProjectErrMsg");
                return;
            }
            ((IShellViewModel)System.Windows.Application.Current.MainWindow.DataContext).UpdateTitle();
        }

        /// <summary>
        /// データファイル（パラメータファイル）を開く
        /// </summary>
        private void OpenDataFile()
        {
            if (_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                ShowMsg("MPE720_OpenDataErrMsg");
                return;
            }
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = GetResourceString("OpenDataTitle");
            dialog.Filter = GetResourceString("FILE_DIALOG_FILTER_USRS_USR");
            dialog.InitialDirectory = _appInfoService.GetInitialDirectory();
            // Several files can be chosen, and each path is wrapped in its own event argument and
            // handed to the shell in one call.
            dialog.Multiselect = true;
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var listFilepath = new List<OpenProjectFileForViewerEventsArgs>();
            foreach (var fileName in dialog.FileNames)
            {
                listFilepath.Add(new OpenProjectFileForViewerEventsArgs() { strFilePath = fileName });
            }
            ((IShellViewModel)System.Windows.Application.Current.MainWindow.DataContext).OpenDataFile(listFilepath);
        }

        /// <summary>
        /// ユーザ設定：管理者が未登録ならば管理者を登録し、管理者がログイン中ならばユーザ設定画面を開く
        /// </summary>
        private void UserDataSetting()
        {
            var userList = new List<UserInfo>();
            // A nonzero return from the user list read is treated as failure, and the user setting
            // flow stops with a warning.
            if (new UserSettingModel(_container).GetAllUserInfoList(ref userList) != 0)
            {
                ShowMsg("UserSettingAddDeleteFailure");
                return;
            }
            var param = new NavigationParameters();
            // If no administrator is registered, the add-user view opens with administrator
            // authority, so the first user created becomes the administrator.
            if (!userList.Exists(x => x.UserAuthority == (int)UserAuthorityEnum.ADMINISTRATOR))
            {
                param.Add("userAuthority", (int)UserAuthorityEnum.ADMINISTRATOR);
                _funcCallService.FuncExecute(SigmaFuncExecuteID.UserAddView, new List<uint>(), param);
                return;
            }
            bool loggedIn = false;
            // When administrators exist, the settings view opens only if an administrator is
            // logged in, and then it opens with developer authority.
            JaltaviaUserInfoManager.Instance.IsLoggedInAdministrator(ref loggedIn);
            if (!loggedIn)
            {
                ShowMsg("UserSettingLoginAdministrator");
                return;
            }
            param.Add("userAuthority", (int)UserAuthorityEnum.DEVELOPER);
            _funcCallService.FuncExecute(SigmaFuncExecuteID.UserSettingView, new List<uint>(), param);
        }

        private string GetResourceString(string key)
        {
            // The resource service is resolved on every call, and strings are looked up by key in
            // the NorroBex.Properties.Resources set.
            return _container.Resolve<IResourceService>().GetResourceString("NorroBex.Properties.Resources", key);
        }

        private void ShowMsg(string key)
        {
            // Every message goes through the message box service as a warning with a single OK
            // button.
            _container.Resolve<IMessageBoxService>().ShowMsg(GetResourceString(key), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">「正常破棄」フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return here, so the child view models are
            // disposed only once.
            if (_disposed) { return; }
            _disposed = true;

            if (disposing)
            {
                if (ItemViewList != null)
                {
                    foreach (var item in ItemViewList)
                    {
                        // Each child view model is reached through its view's DataContext, as when
                        // it was created, and disposed before the list is cleared.
                        var itemViewModel = (IHomeItemViewModel)((System.Windows.FrameworkElement)item).DataContext;
                        itemViewModel.Dispose();
                    }
                    ItemViewList.Clear();
                    // Setting the property to null raises a change notification, so bound views
                    // drop the old items.
                    ItemViewList = null;
                }
                if (MenuViewList != null)
                {
                    foreach (var item in MenuViewList)
                    {
                        var menuViewModel = (IHomeMenuViewModel)((System.Windows.FrameworkElement)item).DataContext;
                        menuViewModel.Dispose();
                    }
                    MenuViewList.Clear();
                    MenuViewList = null;
                }
                // Unsubscribing stops StartEvents from calling Start on this disposed instance.
                _eventAggregator.GetEvent<StartEvents>().Unsubscribe(Start);
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~HomeViewModel()
        {
            // The finalizer passes false, so only the flag is set, and the child view models and
            // the subscription are left alone.
            Dispose(false);
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after an explicit dispose, because the finalizer would
            // only repeat the flag check.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
