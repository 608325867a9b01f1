/*
 * A view model for one function-menu button on the home screen. It holds the menu id and name, a
 * link flag that says whether the menu may run, and the background brush. HomeViewModel creates
 * one per menu entry, sets StatusLink from the project state and assigns a shared click command.
 * When that command matches this menu's id, it calls MenuStart, which passes MenuId to a
 * HomeMenuModel created in the constructor. Mouse enter and leave update IsMouseOver and repaint
 * through BackgroundChange. Dispose(true) disposes and drops the model, so MenuStart must not run
 * after that.
 */
namespace NorroBex.ViewModels
{
    #region namespace

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Interfaces;
    using NorroBex.Models;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// HomeモジュールView用機能メニューViewModelクラス
    /// </summary>
    internal class HomeMenuViewModel : BindableBase, IHomeMenuViewModel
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
        /// エラーメッセージ表示処理用サービス
        /// </summary>
        private readonly IErrorService _errorService;

        /// <summary>
        /// 機能メニュー情報
        /// </summary>
        private HomeMenuModel _menuModel;

        /// <summary>
        /// 背景色
        /// </summary>
        private Brush _background = new SolidColorBrush(Color.FromRgb(0, 66, 128));

        /// <summary>
        /// 機能ID
        /// </summary>
        private string _menuId;

        /// <summary>
        /// 機能名
        /// </summary>
        private string _menuName;

        /// <summary>
        /// カーソルが重なっているか？
        /// </summary>
        private bool _isMouseOver;

        /// <summary>
        /// パレットリンク状態
        /// </summary>
        private bool _statusLink = true;

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        private ICommand _menuClickCommand;

        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベントコマンド
        /// </summary>
        private DelegateCommand _menuMouseEnterCommand;

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベントコマンド
        /// </summary>
        private DelegateCommand _menuMouseLeaveCommand;

        /// <summary>
        /// 「破棄処理済み」フラグ
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region プロパティ

        /// <summary>
        /// 機能ID
        /// </summary>
        public string MenuId
        {
            get { return _menuId; }
            set { SetProperty(ref _menuId, value); }
        }

        /// <summary>
        /// 機能名
        /// </summary>
        public string MenuName
        {
            get { return _menuName; }
            set { SetProperty(ref _menuName, value); }
        }

        /// <summary>
        /// パレットリンク状態
        /// </summary>
        public bool StatusLink
        {
            get { return _statusLink; }
            set { SetProperty(ref _statusLink, value); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Brush Background
        {
            get { return _background; }
            set { SetProperty(ref _background, value); }
        }

        /// <summary>
        /// カーソルが重なっているか？
        /// </summary>
        public bool IsMouseOver
        {
            get { return _isMouseOver; }
            set { SetProperty(ref _isMouseOver, value); }
        }

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        public ICommand MenuClickCommand
        {
            // HomeViewModel assigns the same command to every menu. It receives the menu id as a
            // parameter and calls MenuStart on the view model whose MenuId matches.
            get { return _menuClickCommand; }
            set { SetProperty(ref _menuClickCommand, value); }
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベントコマンド
        /// </summary>
        public ICommand MenuMouseEnterCommand
        {
            get
            {
                // Created on first read and cached, so every later read returns the same command.
                if (_menuMouseEnterCommand == null)
                {
                    _menuMouseEnterCommand = new DelegateCommand(MenuMouseEnter);
                }
                return _menuMouseEnterCommand;
            }
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベントコマンド
        /// </summary>
        public ICommand MenuMouseLeaveCommand
        {
            get
            {
                if (_menuMouseLeaveCommand == null)
                {
                    _menuMouseLeaveCommand = new DelegateCommand(MenuMouseLeave);
                }
                return _menuMouseLeaveCommand;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public HomeMenuViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _errorService = container.Resolve<IErrorService>();
            // The model is owned by this view model. It is created from the same container and
            // disposed in Dispose(true).
            _menuModel = new HomeMenuModel(container);
        }

        #endregion

        #region メソッド
        /// <summary>
        /// メニュー起動処理
        /// </summary>
        /// <returns>true：成功</returns>
        public bool MenuStart()
        {
            //起動可能では?
            var sts = false;
            // A menu with StatusLink false does nothing and reports false. Otherwise the model
            // starts the menu by id and the result is true, because the model call returns no
            // status here.
            if (StatusLink == true)
            {
                _menuModel.MenuStart(MenuId);
                sts = true;
            }
            return sts;
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベント
        /// </summary>
        private void MenuMouseEnter()
        {
            IsMouseOver = true;
            // The flag is set before the repaint because BackgroundChange reads it.
            BackgroundChange();
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベント
        /// </summary>
        private void MenuMouseLeave()
        {
            // Clearing the flag first makes BackgroundChange pick the base colour for a linked
            // menu.
            IsMouseOver = false;
            BackgroundChange();
        }

        /// <summary>
        /// 機能ボタン背景色変化
        /// </summary>
        private void BackgroundChange()
        {
            //パレットリンク状態が通常時
            //かつ
            //カーソルが重なっているか?
            if (StatusLink)
            {
                if (IsMouseOver == true)
                {
                    Background = new SolidColorBrush(Color.FromRgb(0, 128, 192));
                }
                else
                {
                    Background = new SolidColorBrush(Color.FromRgb(0, 66, 128));
                }
            }
            else
            {
                Background = new SolidColorBrush(Color.FromRgb(0, 66, 128));
            }
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">「正常破棄」フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second call return early, so the already-nulled model is not
            // disposed again.
            if (_disposed) { return; }
            _disposed = true;

            // The model is released only on an explicit dispose. The finalizer path passes false
            // and leaves the model alone.
            if (disposing)
            {
                _menuModel.Dispose();
                // The field is cleared so the disposed model cannot be reached through this view
                // model again.
                _menuModel = null;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~HomeMenuViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This keeps the finalizer from calling Dispose(false) after an explicit dispose.
            System.GC.SuppressFinalize(this);
        }

        #endregion

    }
}
