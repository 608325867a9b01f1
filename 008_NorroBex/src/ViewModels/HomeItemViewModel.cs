/*
 * A view model for one item button on the home screen. It holds the item's id, its name, its
 * visibility and whether the item is checked, plus the brush used as the button's background.
 * HomeViewModel creates one per data item, fills these properties and assigns its own shared click
 * command. Mouse enter and leave commands from the view update IsMouseOver and repaint the
 * background. BackgroundChange derives the brush from the checked and hover states, so every
 * change to either state must go through it or through ItemMouseEnter.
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
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// HomeモジュールView用項目ViewModelクラス
    /// </summary>
    internal class HomeItemViewModel : BindableBase, IHomeItemViewModel
    {
        #region 変数定義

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
        /// Unityコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// 項目フォントサイズ
        /// </summary>
        /// <remarks>
        /// [0]:通常時
        /// [1]:カーソルが重なった時
        /// [2]:クリック時
        /// </remarks>
        private readonly uint[] _itemFontSize = new uint[] { 20, 20, 20 };

        /// <summary>
        /// 項目ID
        /// </summary>
        private string _itemId;

        /// <summary>
        /// 項目名
        /// </summary>
        private string _itemName;

        /// <summary>
        /// ボタンパレットの背景色
        /// </summary>
        private Brush _background = new SolidColorBrush(Colors.White);

        /// <summary>
        /// ボタンパレットの表示/非表示状態
        /// </summary>
        private Visibility _isVisiblity = Visibility.Hidden;

        /// <summary>
        /// 選択中か？
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// カーソルが重なっているか？
        /// </summary>
        private bool _isMouseOver;

        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        private ICommand _itemClickCommand;

        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベントコマンド
        /// </summary>
        private DelegateCommand _itemMouseEnterCommand;

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベントコマンド
        /// </summary>
        private DelegateCommand _itemMouseLeaveCommand;

        /// <summary>
        /// 「破棄処理済み」フラグ
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region プロパティ

        /// <summary>
        /// 項目ID
        /// </summary>
        public string ItemId
        {
            get { return _itemId; }
            set { SetProperty(ref _itemId, value); }
        }

        /// <summary>
        /// 項目名
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set { SetProperty(ref _itemName, value); }
        }

        /// <summary>
        /// 選択中か？
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // The value is stored before BackgroundChange runs because BackgroundChange reads
                // IsChecked. Setting true while the cursor is over the button keeps the hover
                // brush; the checked colour shows once the cursor leaves.
                SetProperty(ref _isChecked, value);
                BackgroundChange();
            }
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
        /// ボタンパレットの背景色
        /// </summary>
        public Brush Background
        {
            get { return _background; }
            set { SetProperty(ref _background, value); }
        }

        /// <summary>
        /// ボタンパレットの表示/非表示状態
        /// </summary>
        public Visibility IsVisiblity
        {
            get { return _isVisiblity; }
            set { SetProperty(ref _isVisiblity, value); }
        }


        /// <summary>
        /// 機能メニュー項目押下コマンド
        /// </summary>
        public ICommand ItemClickCommand
        {
            // HomeViewModel assigns its own ItemClickCommand here for every item, so all item
            // clicks go to one handler. That handler receives the id as an object and casts it to
            // string, then matches it against ItemId.
            get { return _itemClickCommand; }
            set { SetProperty(ref _itemClickCommand, value); }
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベントコマンド
        /// </summary>
        public ICommand ItemMouseEnterCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards, so a binding that reads it more than once gets one command.
                if (_itemMouseEnterCommand == null)
                {
                    _itemMouseEnterCommand = new DelegateCommand(ItemMouseEnter);
                }
                return _itemMouseEnterCommand;
            }
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベントコマンド
        /// </summary>
        public ICommand ItemMouseLeaveCommand
        {
            get
            {
                // Created lazily and cached, like the enter command.
                if (_itemMouseLeaveCommand == null)
                {
                    _itemMouseLeaveCommand = new DelegateCommand(ItemMouseLeave);
                }
                return _itemMouseLeaveCommand;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public HomeItemViewModel(IUnityContainer container)
        {
            // The container is kept, and the services are resolved once here. The container must
            // therefore already have registrations for all three interfaces, or construction
            // fails.
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _functionProject = container.Resolve<IFunctionProject>();

            //機能ボタン背景色の初期設定
            BackgroundChange();
        }

        #endregion

        #region メソッド


        /// <summary>
        /// 機能ボタン：マウスカーソル重ね合わせイベント
        /// </summary>
        private void ItemMouseEnter()
        {
            // The flag is raised before the brush is changed. A later BackgroundChange then sees
            // the hover state and does not overwrite the hover colour on a checked item.
            IsMouseOver = true;
            // The hover brush is set directly rather than through BackgroundChange, so hovering
            // shows this colour whether or not the item is checked.
            Background = new SolidColorBrush(Color.FromRgb(255, 196, 16));
        }

        /// <summary>
        /// 機能ボタン：マウスカーソル離脱イベント
        /// </summary>
        private void ItemMouseLeave()
        {
            IsMouseOver = false;
            // The flag is cleared first so that BackgroundChange treats the item as not hovered. A
            // checked item returns to its checked colour and an unchecked one to white.
            BackgroundChange();
        }

        /// <summary>
        /// 機能ボタン背景色変化
        /// </summary>
        private void BackgroundChange()
        {
            // There are three outcomes. Checked and not hovered gives the checked colour. Checked
            // and hovered leaves the current (hover) brush untouched. Unchecked gives white even
            // while hovered, for example when another item's click unchecks this one.
            if (IsChecked)
            {
                if (!IsMouseOver)
                {
                    Background = new SolidColorBrush(Colors.Aqua);
                }
            }
            else
            {
                Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        /// <param name="disposing">「正常破棄」フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the flag is set. No resources or subscriptions are released in either path, and
            // repeated calls return here.
            if (_disposed) { return; }
            _disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~HomeItemViewModel()
        {
            // The finalizer passes false, which takes the same flag-only path.
            Dispose(false);
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after an explicit dispose so the finalizer does not run
            // Dispose(false) again.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
