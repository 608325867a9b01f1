/*
 * The view model for one menu entry in the classic function list, filled in by the item view model
 * that creates it. ViewType selects the font size and icon column width from fixed tables.
 * StatusLink records whether the menu can run and dims the icon to 0.1 opacity when it cannot. The
 * two ChangeMenuStatusLink overloads set StatusLink. It becomes false when bAllFalse is set or the
 * command or id is missing; otherwise FunctionMenuModel decides. The five-argument form adds a
 * second check that takes the first result as input.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;
using NorroBex.Modules.Function.Models;

namespace NorroBex.Modules.Function.ViewModels
{
    /// <summary>
    /// 従来機能メニュー用ビューモデルクラス
    /// </summary>
    internal class FunctionClassicMenuViewModel : BindableBase, IFunctionClassicMenuViewModel
    {
        #region "Constractor"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public FunctionClassicMenuViewModel(IUnityContainer container)
        {
            _container = container;
            //イベントアグリゲータ参照
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            // Each menu has its own FunctionMenuModel, which answers both readiness checks for
            // this menu's id.
            _menuModel = new FunctionMenuModel(container);
        }

        #endregion

        #region "メンバー変数"

        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;

        #endregion

        #region "IFunctionClassicMenuViewModel"

        private FunctionMenuModel _menuModel;

        private string _menuId;
        private string _menuName;
        private uint _viewType = 0;
        private ImageSource _menuIcon;
        //表示項目の横幅を定義するために使用
        private GridLength _menuIconColumnWidth = new GridLength(1, GridUnitType.Star);
        private bool _multiControl;
        private uint _fontSize = 0;
        private Visibility _mltCtlIconVisible = Visibility.Hidden;

        private ICommand _menuCommand;
        /// <summary>
        /// Starts as true with full opacity, so a menu looks ready until a ChangeMenuStatusLink
        /// call says otherwise.
        /// </summary>
        private bool _statusLink = true;
        private double _iconOpacity = 1.0;

        private Visibility _newIconVisible = Visibility.Hidden;
        #endregion

        #region "固定値"

        /// <summary>
        /// Indexed by the clamped ViewType: type 0 gives font 10 and no icon column, type 1 gives
        /// font 0, and type 2 gives font 15 with a 20 px icon column.
        /// </summary>
        private readonly uint[] _defItemFontSize = new uint[] { 10, 0, 15 };
        //表示項目の横幅を定義するために使用
        private readonly GridLength[] _defMenuIconColumnWidth = new GridLength[] {
            new GridLength(0, GridUnitType.Pixel),
            new GridLength(0, GridUnitType.Pixel),
            new GridLength(20, GridUnitType.Pixel)
        };

        #endregion

        #region "プロパティ"

        public string MenuId
        {
            get { return _menuId; }
            set { SetProperty(ref _menuId, value); }
        }

        public string MenuName
        {
            get { return _menuName; }
            set { SetProperty(ref _menuName, value); }
        }
        
        public uint ViewType
        {
            get { return _viewType; }
            set
            {
                // Stored directly, so ViewType itself raises no change notification; only FontSize
                // and MenuIconColumnWidth notify. Values above 2 use the type-0 entries.
                _viewType = value;
                uint defIndex = value;
                if (defIndex > 2)
                { defIndex = 0; }
                FontSize = _defItemFontSize[defIndex];
                MenuIconColumnWidth = _defMenuIconColumnWidth[defIndex];
            }
        }

        public ImageSource MenuIcon
        {
            get { return _menuIcon; }
            set { SetProperty(ref _menuIcon, value); }
        }

        public GridLength MenuIconColumnWidth
        {
            get { return _menuIconColumnWidth; }
            set { SetProperty(ref _menuIconColumnWidth, value); }
        }

        public bool MultiControl
        {
            get { return _multiControl; }
            set { SetProperty(ref _multiControl, value); }
        }

        public Visibility MltCtlIconVisible
        {
            get { return _mltCtlIconVisible; }
            set { SetProperty(ref _mltCtlIconVisible, value); }
        }

        public uint FontSize
        {
            get { return _fontSize; }
            set { SetProperty(ref _fontSize, value); }
        }

        public bool StatusLink
        {
            get { return _statusLink; }
            set
            {
                SetProperty(ref _statusLink, value);
                // Opacity is set again on every assignment, even when SetProperty finds StatusLink
                // unchanged.
                if (StatusLink)
                { IconOpacity = 1.0; }
                else
                { IconOpacity = 0.1; }
            }
        }

        public double IconOpacity
        {
            get { return _iconOpacity; }
            set { SetProperty(ref _iconOpacity, value); }
        }

        public ICommand MenuCommand
        {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value); }
        }

        public Visibility NewIconVisible
        {
            get { return _newIconVisible; }
            set { SetProperty(ref _newIconVisible, value); }
        }


        /// <summary>
        /// メニュー実行レディ状態を変更する
        /// </summary>
        /// <param name="axisIdList"></param>
        /// <param name="IsOnline"></param>
        /// <param name="bAllFalse"></param>
        public void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse)
        {
            // bAllFalse overrides everything; the model is not consulted at all.
            if (bAllFalse)
            {
                StatusLink = false;
                return;
            }

            // A menu with no command or id is shown as not ready, and the model is never asked
            // about a null id.
            if (MenuCommand == null || MenuId == null)
            {
                StatusLink = false;
                return;
            }

            // Passes the axis list and online state to the model, whose answer becomes the menu's
            // readiness directly.
            StatusLink = _menuModel.CanFuncExecute(MenuId, axisIdList, IsOnline);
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
            if (bAllFalse)
            {
                StatusLink = false;
                return;
            }

            if (MenuCommand == null || MenuId == null)
            {
                StatusLink = false;
                return;
            }

            //基本判定
            var basicCheck = _menuModel.CanFuncExecute(MenuId, axisIdList, IsOnline);

            //詳細判定
            StatusLink = _menuModel.CanFuncExecuteSafetyLimit(basicCheck, MenuId, IsOnline, isConnectedAsmx, loggedIn);
        }
        #endregion

        #region  "Idisposable"

        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal happened, so repeated calls from Dispose or the finalizer
            // do nothing.
            if (_disposed) return;

            _disposed = true;
        }

        ~FunctionClassicMenuViewModel()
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
