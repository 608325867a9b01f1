/*
 * Builds and maintains the list of function menu entries shown for one detail item.
 * SetMenuViewList reads the displayable menus from FuncDataManege.Instance and resolves one menu
 * view per entry from the Unity container. It fills each view's view model with the id, name,
 * icon, shared command and marker visibilities, then publishes the list sorted by name.
 * ChangeMenuStatusLink later forwards the selected axes and the online state to every entry so
 * each one can recompute whether it is usable. Dispose releases every entry's view model and the
 * item model.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;
using NorroBex.Modules.Function.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Function.ViewModels
{
    internal class FunctionDetailItemViewModel : BindableBase, IFunctionDetailItemViewModel
    {
        readonly IUnityContainer _container;
        readonly IEventAggregator _eventAggregator;
        readonly IFunctionService _funcCallService;
        readonly IErrorService _errorService;
        /// <summary>
        /// Supplies the menu icons; Dispose(true) disposes it and sets it to null, so
        /// SetMenuViewList is meant to run only before disposal.
        /// </summary>
        private FunctionItemModel _itemModel;

        public FunctionDetailItemViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _errorService = _container.Resolve<IErrorService>();

            _itemModel = new FunctionItemModel(container);
        }

        /// <summary>
        /// Every menu entry receives this same command, but it is copied into each entry when
        /// SetMenuViewList runs, so it must be assigned first; assigning a different command later
        /// does not reach entries that already exist.
        /// </summary>
        private ICommand _menuCommand;
        public ICommand MenuCommand
        {
            set { SetProperty(ref _menuCommand, value); }
            get { return _menuCommand; }
        }

        /// <summary>
        /// Replaced as a whole by SetMenuViewList and by Dispose; SetProperty raises change
        /// notification only when the list reference changes, not when entries inside it change.
        /// </summary>
        private List<IFunctionDetailMenuView> _detailMenuViewList;
        public List<IFunctionDetailMenuView> DetailMenuViewList
        {
            set { SetProperty(ref _detailMenuViewList, value); }
            get { return _detailMenuViewList; }
        }

        public void SetMenuViewList()
        {
            List<FuncDataDispMenu> dispMenuList = new List<FuncDataDispMenu>();
            // If the menu data cannot be read, the method returns early and the previously
            // published DetailMenuViewList stays as it was.
            bool bRet = FuncDataManege.Instance.GetDispMenuList(ref dispMenuList);
            if (!bRet)
            {
                return;
            }

            List<IFunctionDetailMenuView> listMenuView = new List<IFunctionDetailMenuView>();

            for (int ii = 0; ii < dispMenuList.Count; ii++)
            {
                IFunctionDetailMenuView menuView = _container.Resolve<IFunctionDetailMenuView>();
                // Each resolved view is cast to FrameworkElement and its DataContext to the menu
                // view model interface; a view that does not meet both casts throws here.
                IFunctionDetailMenuViewModel menuModel = (IFunctionDetailMenuViewModel)(menuView as FrameworkElement).DataContext;
                menuModel.MenuId = dispMenuList[ii].menuId;
                menuModel.MenuName = dispMenuList[ii].menuName;
                // The icon resource name is the menu id plus ".png", e.g. a menu id of "M01" looks
                // up "M01.png".
                string pictureName = dispMenuList[ii].menuId + ".png";
                menuModel.MenuIcon = _itemModel.GetResourceImageSource(pictureName);
                menuModel.MenuCommand = this.MenuCommand;
                menuModel.MultiControl = dispMenuList[ii].multiControl;
                // Hidden, unlike Collapsed, keeps the marker's layout space reserved whether or
                // not it shows.
                if (dispMenuList[ii].multiControl)
                {
                    menuModel.MltCtlIconVisible = Visibility.Visible;
                }
                else
                {
                    menuModel.MltCtlIconVisible = Visibility.Hidden;
                }

                if (dispMenuList[ii].newControl)
                {
                    menuModel.NewIconVisible = Visibility.Visible;
                }
                else
                {
                    menuModel.NewIconVisible = Visibility.Hidden;
                }               
                listMenuView.Add(menuView);
            }

            // Entries are ordered by MenuName with string.CompareTo, which compares by the current
            // culture; when the first entry's name is null it is placed before the other. For
            // example, "Alpha" sorts ahead of "Beta".
            listMenuView.Sort((view1, view2) =>
            {
                var item1 = (IFunctionDetailMenuViewModel)((FrameworkElement)view1).DataContext;
                var item2 = (IFunctionDetailMenuViewModel)((FrameworkElement)view2).DataContext;
                if (item1.MenuName == null && item2.MenuName == null)
                {
                    return 0;
                }
                if (item1.MenuName == null)
                {
                    return -1;
                }

                if (item1.MenuName == null)
                {
                    return 1;
                }
                return item1.MenuName.CompareTo(item2.MenuName);
            });

            // The list is published only after sorting, so bound views receive one change
            // notification carrying the final order.
            DetailMenuViewList = listMenuView;
        }

        /// <summary>
        /// Does nothing until SetMenuViewList has produced a list; otherwise each entry evaluates
        /// its own StatusLink from the same three arguments.
        /// </summary>
        public void ChangeMenuStatusLink( List<uint> axisIdList , bool IsOnline , bool bAllFalse )
        {
            if( DetailMenuViewList == null)
            {
                return;
            }

            for( int ii = 0; ii < DetailMenuViewList.Count; ii ++)
            {
                IFunctionDetailMenuView view = DetailMenuViewList[ii];
                IFunctionDetailMenuViewModel menuModel = (IFunctionDetailMenuViewModel)(view as FrameworkElement).DataContext;
                menuModel.ChangeMenuStatusLink(axisIdList, IsOnline , bAllFalse);
            }

        }

        private bool _disposed;
        /// <summary>
        /// _disposed makes repeated calls harmless. Only the disposing path releases the menu view
        /// models and the item model; the finalizer path just sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this._disposed = true;
                if (disposing)
                {
                    if (this.DetailMenuViewList != null)
                    {
                        for (int i = 0; i < this.DetailMenuViewList.Count; i++)
                        {
                            IFunctionDetailMenuViewModel menuModel = (IFunctionDetailMenuViewModel)(this.DetailMenuViewList[i] as FrameworkElement).DataContext;
                            menuModel.Dispose();
                        }
                        // Clearing and then nulling the property raises change notification, so
                        // bound views drop the entries.
                        this.DetailMenuViewList.Clear();
                        this.DetailMenuViewList = null;
                    }

                    _itemModel.Dispose();
                    _itemModel = null;
                }
            }
        }

        ~FunctionDetailItemViewModel()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
