/*
 * Backs the "Cause" view, a two-level tree built from the shared FuncDataManege data, with each
 * top-level item holding its contents as children. Selecting a leaf finds that content's menu list
 * and builds one menu view per entry, enabling only those whose id appears in the display menu
 * list. Status updates are cached and applied to the current menu views. SetMenuList reapplies the
 * cached status, so the menus show the correct state even before the next update arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Models;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.ViewModels
{
    class FunctionCauseItemViewModel : BindableBase, IFunctionCauseItemViewModel
    {
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// These hold the last status values passed to ChangeMenuStatusLink. SetMenuList reapplies
        /// them to new menus; before the first update they are null and false.
        /// </summary>
        private List<uint> _axisIdList;
        private bool _isOnline;
        private FunctionItemModel _itemModel;
        /// <summary>
        /// Shared singleton that supplies both the item tree and the display menu list.
        /// </summary>
        private FuncDataManege m_dataManege;

        public FunctionCauseItemViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _itemModel = new FunctionItemModel(container);
            m_dataManege = FuncDataManege.Instance;
        }

        string _dispTypeId;
        public string DispTypeId
        {
            set
            {
                SetProperty(ref _dispTypeId, value);
            }
            get
            {
                return _dispTypeId;
            }
        }

        private ObservableCollection<CauseItem> _causeItems;
        public ObservableCollection<CauseItem> CauseItems
        {
            set
            {
                SetProperty(ref _causeItems, value);
            }
            get
            {
                return _causeItems;
            }
        }

        List<IFunctionCauseMenuView> _menuViewList;
        public List<IFunctionCauseMenuView> MenuViewList
        {
            set
            {
                SetProperty(ref _menuViewList, value);
            }
            get
            {
                return _menuViewList;
            }
        }

        ICommand _menuCommand;
        public ICommand MenuCommand
        {
            set
            {
                SetProperty(ref _menuCommand, value);
            }
            get
            {
                return _menuCommand;
            }
        }

        private DelegateCommand<Object> _setSelectedItemCommand;
        public ICommand SetSelectedItemCommand
        {
            get
            {
                if (_setSelectedItemCommand == null)
                {
                    _setSelectedItemCommand = new DelegateCommand<object>(SetSelectedItem);
                }
                return _setSelectedItemCommand;
            }
        }

        /// <summary>
        /// Only leaf nodes, meaning nodes with no children, produce a menu. Clicking a top-level
        /// item that has contents does nothing.
        /// </summary>
        public void SetSelectedItem(object obj)
        {
            TreeView selectObj = obj as TreeView;
            if (selectObj == null)
            {
                return;
            }
            CauseItem selectItem = selectObj.SelectedItem as CauseItem;
            if (selectItem == null)
            {
                return;
            }
            if (selectItem.Children.Count > 0)
            {
                return;
            }
            // A selected node without a CauseItem parent keeps indices 0 and 0, so it shows the
            // menus of the first content of the first item.
            uint indexParent = 0;
            uint indexChild = 0;
            if (selectObj.SelectedValue != null)
            {
                CauseItem parent = selectItem.Parent;
                if ((parent != null) && (parent.GetType() == typeof(CauseItem)))
                {
                    indexParent = selectItem.Parent.No;
                    indexChild = selectItem.No;
                }
            }
            SetMenuList(indexParent, indexChild);
        }

        public void SetMenuList(uint indexParent, uint indexChild)
        {
            List<FuncDataItem> funcDataItemList = new List<FuncDataItem>();
            if (!m_dataManege.GetDataItemListByDispTypeId(ref funcDataItemList, DispTypeId))
            {
                return;
            }

            int index = 0, child = 0;
            List<FuncDataUseMenu> useMenuList = null;
            // Finds the content at position indexChild inside the item at position indexParent.
            // For example, (1, 2) picks the third content of the second item. The child counter
            // advances only inside the matching item.
            foreach (var item in funcDataItemList)
            {
                if (index == indexParent)
                {
                    foreach (var content in item.contentList)
                    {
                        if (child == indexChild)
                        {
                            useMenuList = content.useMenuList;
                            break;
                        }
                        child++;
                    }
                }
                index++;
            }
            // Out-of-range indices leave useMenuList null, and the current menu list stays on
            // screen.
            if (useMenuList == null)
            {
                return;
            }

            List<FuncDataDispMenu> funcDataDispMenu = new List<FuncDataDispMenu>();
            if (!m_dataManege.GetDispMenuList(ref funcDataDispMenu))
            {
                return;
            }

            List<IFunctionCauseMenuView> funcViewList = new List<IFunctionCauseMenuView>();
            foreach (var menu in useMenuList)
            {
                string menuId = menu.menuId;
                string menuName = menu.description;
                IFunctionCauseMenuView funcCauseView = _container.Resolve<IFunctionCauseMenuView>();
                IFunctionCauseMenuViewModel data_context = (IFunctionCauseMenuViewModel)((FrameworkElement)funcCauseView).DataContext;
                data_context.MenuName = menuName;
                // A menu whose id is missing from the display list keeps StatusLink false and
                // never gets MenuId or MenuCommand. ChangeMenuStatusLink then keeps it disabled.
                data_context.StatusLink = false;
                for (int i = 0; i < funcDataDispMenu.Count; i++)
                {
                    if (menuId == funcDataDispMenu[i].menuId)
                    {
                        data_context.MenuCommand = MenuCommand;
                        data_context.MenuId = funcDataDispMenu[i].menuId;
                        data_context.MultiControl = funcDataDispMenu[i].multiControl;
						if(funcDataDispMenu[i].multiControl)
						{
							data_context.MltCtlIconVisible =  Visibility.Visible;
						}
						else
						{
							data_context.MltCtlIconVisible = Visibility.Hidden;
						}

                        if(funcDataDispMenu[i].newControl)
                        {
                            data_context.NewIconVisible = Visibility.Visible;
                        }
                        else
                        {
                            data_context.NewIconVisible = Visibility.Hidden;
                        }

                        data_context.StatusLink = true;
                        break;
                    }
                }
                funcViewList.Add(funcCauseView);
            }
			MenuViewList = funcViewList;
            // Applies the cached axis list and online state to the new menus, unless the cached
            // update said everything should be disabled.
            ChangeMenuStatusLink(_axisIdList, _isOnline, false);
        }

        public void SetItemList(string dispTypeId)
        {
            // DispTypeId is stored before the lookup, so SetMenuList uses this id even when the
            // lookup fails and the tree stays unchanged.
            DispTypeId = dispTypeId;
            List<FuncDataItem> funcDataItemList = new List<FuncDataItem>();
            if (!m_dataManege.GetDataItemListByDispTypeId(ref funcDataItemList, dispTypeId))
            {
                return;
            }

            CauseItem item;
            ObservableCollection<CauseItem> causeList = new ObservableCollection<CauseItem>();
            // Each level is numbered from zero by position. These numbers are the indices that
            // SetSelectedItem passes to SetMenuList.
            uint index = 0;
            foreach(var funcDataItem in funcDataItemList)
            {
                item = new CauseItem(index, funcDataItem.itemName, null);
                uint index2 = 0;
                foreach(var content in funcDataItem.contentList)
                {
                    item.Children.Add(new CauseItem(index2, content.name, item));
                    index2++;
                }
                causeList.Add(item);
                index++;
            }
            CauseItems = causeList;
        }

        public void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse)
        {
            // The values are cached even when no menus exist yet, so the next SetMenuList can
            // apply them.
            _axisIdList = axisIdList;
            _isOnline = IsOnline;
            if (MenuViewList == null)
            {
                return;
            }

            // メニューリストの状態更新
            for (int i = 0; i < MenuViewList.Count; i++)
            {
                IFunctionCauseMenuViewModel data_context = (IFunctionCauseMenuViewModel)((FrameworkElement)MenuViewList[i]).DataContext;
                data_context.ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse);
            }
        }

        #region IDisposableインターフェースメンバ
        private bool _disposed = false;

        /// <summary>
        /// Only records the disposal; no resources are released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (_disposed)
            {
                return;
            }
            _disposed = true;


        }

        //アンマネージリソース解放用のデストラクタを定義する。
        ~FunctionCauseItemViewModel()
        {
            // パブリックでないDisposeメソッドから、Protectedなオーバーロードされたバージョンを呼ぶ
            Dispose(false);
        }

        // Implement IDisposable.
        // パブリックなDisposeメソッドを作る。
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
