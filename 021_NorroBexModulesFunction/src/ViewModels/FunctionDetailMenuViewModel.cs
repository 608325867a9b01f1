/*
 * View model behind one function menu entry: it holds the entry's id, name, icon, command and
 * marker visibilities, and decides whether the entry can be used. ChangeMenuStatusLink sets
 * StatusLink, and setting StatusLink in turn sets IconOpacity, so the icon is drawn at full
 * opacity when usable and faded when not. The usable state comes from
 * FunctionMenuModel.CanFuncExecute for the current menu id, selected axes and online state.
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
using System.Windows.Media;

namespace NorroBex.Modules.Function.ViewModels
{
    internal class FunctionDetailMenuViewModel : BindableBase, IFunctionDetailMenuViewModel, IFunctionMenuViewModel
    {
        readonly IUnityContainer _container;
        readonly IEventAggregator _eventAggregator;
        readonly IFunctionService _funcCallService;
        private FunctionMenuModel _menuModel;

        public FunctionDetailMenuViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            // Used only by ChangeMenuStatusLink to ask whether this menu's function can run.
            _menuModel = new FunctionMenuModel(container);
        }

        private string _menuId;
        public string MenuId
        {
            set { SetProperty(ref _menuId, value); }
            get { return _menuId; }
        }

        private string _menuName;
        public string MenuName
        {
            set { SetProperty(ref _menuName, value); }
            get { return _menuName; }
        }

        /// <summary>
        /// Starts true, so an entry is shown as usable at opacity 1.0 until ChangeMenuStatusLink
        /// runs for the first time.
        /// </summary>
        private bool _statusLink = true;
        public bool StatusLink
        {
            set
            { 
                SetProperty(ref _statusLink, value);
                // The opacity is set on every assignment, even when SetProperty found no change;
                // true gives 1.0 and false gives 0.1.
                if (StatusLink)
                {
                    IconOpacity = 1.0d;
                }
                else
                {
                    IconOpacity = 0.1d;
                }
            }
            get { return _statusLink; }
        }

        private double _iconOpacity = 1.0d;
        public double IconOpacity
        {
            set { SetProperty(ref _iconOpacity, value); }
            get { return _iconOpacity; }
        }

        private ImageSource _menuIcon;
        public ImageSource MenuIcon
        {
            set {SetProperty(ref _menuIcon, value);}
            get{ return _menuIcon; }
        }
        private bool _multiControl;
        public bool MultiControl
        {
            set { SetProperty(ref _multiControl, value); }
            get { return _multiControl; }
        }

        /// <summary>
        /// Starts Hidden; the detail item view model sets it from the menu data when it creates the
        /// entry.
        /// </summary>
        private Visibility _mltCtlIconVisible = Visibility.Hidden;
        public Visibility MltCtlIconVisible
        {
            set { SetProperty(ref _mltCtlIconVisible, value); }
            get { return _mltCtlIconVisible; }
        }
        
        private ICommand _menuCommand;
        public ICommand MenuCommand
        {
            set{	SetProperty(ref _menuCommand, value);}
            get{	return _menuCommand;}
        }
        
        /// <summary>
        /// Has no initializer, so it starts at the enum default, Visibility.Visible, until the
        /// detail item view model sets it.
        /// </summary>
        private Visibility _newIconVisible;
        public Visibility NewIconVisible
        {
            set { SetProperty(ref _newIconVisible, value); }
            get { return _newIconVisible; }
        }


        /// <summary>
        /// bAllFalse switches the entry off no matter which axes are selected. An entry lacking
        /// either its command or its id is switched off too. Otherwise the model decides: with an
        /// id, a command and bAllFalse false, StatusLink becomes CanFuncExecute(MenuId, axisIdList,
        /// IsOnline).
        /// </summary>
        public void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse)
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

            StatusLink = _menuModel.CanFuncExecute(MenuId, axisIdList , IsOnline);
        }

        private bool _disposed;
        /// <summary>
        /// Only records that disposal happened; nothing else is released and _menuModel is left as
        /// it is.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this._disposed = true;
            }
        }

        ~FunctionDetailMenuViewModel()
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
