/*
 * The view model for one item in the classic function view. ViewType (0 to 2, with larger values
 * using type 0's settings) picks the icon size, row height, visibilities, menu column count and
 * margin from parallel fixed arrays. SetMenuViewList builds one menu view for each requested id
 * found in the display menu list from FuncDataManege. It resolves each view from the container and
 * configures that view's view model through its DataContext. ChangeMenuStatusLink passes the
 * readiness inputs to every menu, and Dispose disposes each menu view model and the item model.
 * ViewType and MenuCommand should be set before SetMenuViewList, because it copies both into each
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Models;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.ViewModels
{
    /// <summary>
    /// 従来機能項目用ビューモデルクラス
    /// </summary>
    internal class FunctionClassicItemViewModel : BindableBase, IFunctionClassicItemViewModel
    {
        #region "Constractor"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public FunctionClassicItemViewModel(IUnityContainer container)
        {
            _container = container;
            //イベントアグリゲータ参照
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            // The item model is owned here; Dispose disposes it, and SetMenuViewList uses it to
            // load menu icons.
            _itemModel = new FunctionItemModel(container);
        }

        #endregion

        #region "メンバー変数"

        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;

        private FunctionItemModel _itemModel;
        #endregion

        #region "プロパティメンバー変数"

        private string _itemName;
        private uint _viewType = 0;
        private uint _iconSize;
        private string _itemIcon;
        private GridLength _itemRowHeight = new GridLength(35, GridUnitType.Pixel);
        private Visibility _itemNameVisible = Visibility.Hidden;
        private Visibility _itemIconVisible = Visibility.Hidden;
        private ICommand _menuCommand;

        private List<IFunctionClassicMenuView> _menuViewList;
        private Visibility _menuListVisible = Visibility.Hidden;
        private uint _menuColumns = 0;
        private Thickness _menuMargin;

        #endregion

        #region "プロパティ用の固定値定義"

        /// <summary>
        /// Parallel tables indexed by the clamped ViewType; each needs exactly three entries in the
        /// same order. For example, type 1 gives a 50 icon size, a 50 px row, a visible icon, a
        /// hidden menu list and one column.
        /// </summary>
        private readonly uint[] _defItemIconSize = new uint[] { 30, 50, 30 };
        private readonly GridLength[] _defItemRowHeight = new GridLength[] {
            new GridLength(0, GridUnitType.Pixel),
            new GridLength(50, GridUnitType.Pixel),
            new GridLength(0, GridUnitType.Pixel)
        };
        private readonly Visibility[] _defItemNameVisible = new Visibility[] {
            Visibility.Hidden, Visibility.Hidden, Visibility.Hidden };
        private readonly Visibility[] _defItemIconVisible = new Visibility[] {
            Visibility.Hidden, Visibility.Visible, Visibility.Hidden };
        private readonly uint[] _defMenuColumns = new uint[] { 1, 1, 2 };
        private readonly Thickness[] _defMenuMargin = new Thickness[] {
            new Thickness(-3, 0, -5, -5),
            new Thickness(0, 0, 0, 0),
            new Thickness(50, 0, 0, 0)
        };
        private readonly Visibility[] _defMenuListVisible = new Visibility[] {
            Visibility.Visible, Visibility.Hidden, Visibility.Visible };
        #endregion

        #region "プロパティ"

        public string ItemName
        {
            get { return _itemName; }
            set { SetProperty(ref _itemName, value); }
        }

        public uint ViewType
        {
            get { return _viewType; }
            set
            {
                // The raw value is stored, but the tables are read with a clamped index. Setting 5
                // stores 5 and applies the type-0 layout, and SetMenuViewList, which tests for 1
                // and 2, then builds menus without icons.
                SetProperty(ref _viewType, value);

                uint defValue = value;
                if (defValue > 2)
                { defValue = 0; }
                // Each assignment raises its own change notification, even when the clamped type
                // gives the same value as before.
                IconSize = _defItemIconSize[defValue];
                ItemRowHeight = _defItemRowHeight[defValue];
                ItemNameVisible = _defItemNameVisible[defValue];
                ItemIconVisible = _defItemIconVisible[defValue];
                MenuColumns = _defMenuColumns[defValue];
                MenuMargin = _defMenuMargin[defValue];
                MenuListVisible = _defMenuListVisible[defValue];
            }
        }

        public uint IconSize
        {
            get { return _iconSize; }
            set { SetProperty(ref _iconSize, value); }
        }

        public string ItemIcon
        {
            get { return _itemIcon; }
            set { SetProperty(ref _itemIcon, value); }
        }

        public GridLength ItemRowHeight
        {
            get { return _itemRowHeight; }
            set { SetProperty(ref _itemRowHeight, value); }
        }

        public Visibility ItemNameVisible
        {
            get { return _itemNameVisible; }
            set { SetProperty(ref _itemNameVisible, value); }
        }

        public Visibility ItemIconVisible
        {
            get { return _itemIconVisible; }
            set { SetProperty(ref _itemIconVisible, value); }
        }

        public ICommand MenuCommand
        {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value); }
        }

        public List<IFunctionClassicMenuView> MenuViewList
        {
            get { return _menuViewList; }
            set { SetProperty(ref _menuViewList, value); }
        }

        public Visibility MenuListVisible
        {
            get { return _menuListVisible; }
            set { SetProperty(ref _menuListVisible, value); }
        }

        public uint MenuColumns
        {
            get { return _menuColumns; }
            set { SetProperty(ref _menuColumns, value); }
        }

        public Thickness MenuMargin
        {
            get { return _menuMargin; }
            set { SetProperty(ref _menuMargin, value); }
        }

        public void SetMenuViewList(List<string> menuList)
        {
            // Type 1 hides the menu list, so no menus are built and MenuViewList keeps whatever it
            // held before.
            if (_viewType != 1)
            {
                IFunctionClassicMenuView view;
                IFunctionClassicMenuViewModel viewModel;
                List<FuncDataDispMenu> dispMenusList = new List<FuncDataDispMenu>();
                // If the display menu list cannot be read, the method returns and leaves
                // MenuViewList unchanged.
                if (!FuncDataManege.Instance.GetDispMenuList(ref dispMenusList))
                { return; }
                List<IFunctionClassicMenuView> menu = new List<IFunctionClassicMenuView>();
                // Menus follow the order of menuList, not of the display list. Ids with no match
                // are skipped, and an id listed twice yields two separate views. menuList must not
                // be null, because calling ForEach on null throws.
                menuList.ForEach((name) =>
                {

                    // Only the first matching display entry is used; the return inside the lambda
                    // ends the search for this id and moves on to the next one.
                    for (int i = 0; i < dispMenusList.Count; i++)
                    {
                        if (name == dispMenusList[i].menuId)
                        {
                            view = _container.Resolve<IFunctionClassicMenuView>();
                            // The view's DataContext must be the menu view model, or this cast
                            // throws InvalidCastException.
                            viewModel = (IFunctionClassicMenuViewModel)((FrameworkElement)(object)view).DataContext;
                            // ViewType is set first so that the menu's font size and icon column
                            // width match this item's layout.
                            viewModel.ViewType = _viewType;
                            viewModel.MenuName = dispMenusList[i].menuName;
                            if (_viewType == 2)
                            {
                                // Only type 2 shows menu icons; the image file name is the menu id
                                // followed by ".png".
                                string imageName = dispMenusList[i].menuId + ".png";
                                viewModel.MenuIcon = _itemModel.GetResourceImageSource(imageName);
                            }
                            viewModel.MenuId = dispMenusList[i].menuId;
                            // The command is copied at build time, so a later change to this
                            // item's MenuCommand does not reach menus already built.
                            viewModel.MenuCommand = MenuCommand;
                            viewModel.MultiControl = dispMenusList[i].multiControl;
                            if (dispMenusList[i].multiControl)
                            { viewModel.MltCtlIconVisible = Visibility.Visible; }
                            else
                            { viewModel.MltCtlIconVisible = Visibility.Hidden; }
                            //NEWフラグがある場合NEWアイコン表示
                            if (dispMenusList[i].newControl)
                            {
                                viewModel.NewIconVisible = Visibility.Visible;
                            }
                            else
                            {
                                viewModel.NewIconVisible = Visibility.Hidden;
                            }
                            menu.Add(view);
                            return;
                        }
                    }
                });
                // The whole list is replaced at once, which raises a single change notification
                // for the bound menu list.
                MenuViewList = menu;
            }
        }

        /// <summary>
        /// メニュー実行レディ状態を変更する（エラー判定付き）
        /// </summary>
        /// <param name="axisIdList"></param>
        /// <param name="IsOnline"></param>
        /// <param name="bAllFalse"></param>
        /// <param name="isConnectedAsmx">ASMX通信確認フラグ</param>
        /// <param name="loggedIn">ログイン確認フラグ</param>
        public void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse, bool isConnectedAsmx, bool loggedIn)
        {

            // Does nothing until SetMenuViewList has built menus, for example for type 1. Each
            // menu uses the five-argument overload, so the safety-limit check is always included.
            if (MenuViewList == null) { return; }
            for (int i = 0; i < MenuViewList.Count; i++)
            {
                ((IFunctionClassicMenuViewModel)((FrameworkElement)(object)MenuViewList[i]).DataContext)
                    .ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse, isConnectedAsmx, loggedIn);
            }
        }
        #endregion

        #region  "Idisposable"

        private bool _disposed = false;

        /// <summary>
        /// The flag makes repeated calls do nothing. The managed clean-up runs only when disposing
        /// is true, so the finalizer does not touch the menu views or the item model.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;

            if (disposing)
            {
                if (MenuViewList != null)
                {
                    // Each menu's view model is disposed through its view's DataContext before the
                    // list is cleared. Setting the list to null raises a change notification for
                    // bindings.
                    for (int i = 0; i < MenuViewList.Count; i++)
                    {
                        ((IFunctionClassicMenuViewModel)((FrameworkElement)(object)MenuViewList[i]).DataContext).Dispose();
                    }
                    MenuViewList.Clear();
                    MenuViewList = null;
                }
                // The item model is disposed and its reference dropped; a later SetMenuViewList
                // for type 2 would fail on the null model.
                _itemModel.Dispose();
                _itemModel = null;
            }
        }

        ~FunctionClassicItemViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
