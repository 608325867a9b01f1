/*
 * View model for one menu entry in the cause layout. It holds the entry's id, name, icon flags and
 * command, and derives its sizes and its enabled appearance. ViewType picks font size and column
 * widths from three fixed tables. ChangeMenuStatusLink decides StatusLink, either directly or by
 * asking FunctionMenuModel whether the function can run. The StatusLink setter then sets the icon
 * opacity.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;
using NorroBex.Modules.Function.Models;

namespace NorroBex.Modules.Function.ViewModels
{
    class FunctionCauseMenuViewModel : BindableBase, IFunctionCauseMenuViewModel, IFunctionMenuViewModel
    {
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        /// <summary>
        /// Decides whether this entry's function can run for the given axes and connection state.
        /// </summary>
        private FunctionMenuModel _menuModel;

        public FunctionCauseMenuViewModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _menuModel = new FunctionMenuModel(container);
        }

        private string _menuId;
        public string MenuId
        {
            set
            {
                SetProperty(ref _menuId, value);
            }
            get
            {
                return _menuId;
            }
        }

        private string _menuName;
        public string MenuName
        {
            set
            {
                SetProperty(ref _menuName, value);
            }
            get
            {
                return _menuName;
            }
        }

        private uint _viewType;

        /// <summary>
        /// The raw value is stored as given, but a value above Maximized is replaced by Normal's
        /// number for the table lookups. For example, 2 selects font size 15, an icon column of 20
        /// pixels and a name column of 800.
        /// </summary>
        public uint ViewType
        {
            set
            {
                _viewType = value;

                uint viewType = value;
                if (viewType > (uint)eViewType.Maximized)
                {
                    viewType = (uint)eViewType.Normal;
                }

                FontSize = _defItemFontSize[viewType];
                MenuIconColumnWidth = _defMenuIconColumnWidth[viewType];
                MenuNameColumnWidth = _defMenuNameColumnWidth[viewType];
            }
            get
            {
                return _viewType;
            }
        }

        private string _menuIcon;
        public string MenuIcon
        {
            set
            {
                SetProperty(ref _menuIcon, value);
            }
            get
            {
                return _menuIcon;
            }
        }

        private GridLength _menuIconColumnWidth = new GridLength(1, GridUnitType.Star);
        public GridLength MenuIconColumnWidth
        {
            set
            {
                SetProperty(ref _menuIconColumnWidth , value);
            }
            get
            {
                return _menuIconColumnWidth;
            }
        }

        private double _menuNameColumnWidth;
        public double MenuNameColumnWidth
        {
            set
            {
                SetProperty(ref _menuNameColumnWidth, value);
            }
            get
            {
                return _menuNameColumnWidth;
            }
        }

        private bool _multiControl;
        public bool MultiControl
        {
            set
            {
                SetProperty(ref _multiControl, value);
            }
            get
            {
                return _multiControl;
            }
        }

		private Visibility _mltCtlIconVisible = Visibility.Hidden;
		public Visibility MltCtlIconVisible
		{
			set
			{
				SetProperty(ref _mltCtlIconVisible, value);
			}
			get
			{
				return _mltCtlIconVisible;
			}
		}

        private uint _fontSize;
        public uint FontSize
        {
            set
            {
                SetProperty(ref _fontSize, value);
            }
            get
            {
                return _fontSize;
            }
        }

        /// <summary>
        /// Starts true, so an entry that never receives a status update looks enabled.
        /// </summary>
        private bool _statusLink = true;
        public bool StatusLink
        {
            set
            {
                SetProperty(ref _statusLink, value);
                // Opacity follows StatusLink on every assignment, including repeated ones.
                if(StatusLink)
                {
                    IconOpacity = (double)Control.OpacityProperty.DefaultMetadata.DefaultValue;
                }
                else
                {
                    // WPF's default opacity is 1.0, so a disabled entry is drawn at 0.1.
                    IconOpacity = (double)Control.OpacityProperty.DefaultMetadata.DefaultValue * 0.1;
                }
            }
            get
            {
                return _statusLink;
            }
        }
        private double _iconOpacity = (double)Control.OpacityProperty.DefaultMetadata.DefaultValue;
        public double IconOpacity
        {
            set
            {
                SetProperty(ref _iconOpacity, value);
            }
            get
            {
                return _iconOpacity;
            }
        }

        private ICommand _menuCommand;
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

        private Visibility _newIconVisible;
        public Visibility NewIconVisible
        {
            set
            {
                SetProperty(ref _newIconVisible, value);
            }
            get
            {
                return _newIconVisible;
            }
        }

        /// <summary>
        /// The three tables are indexed by view type number and must each keep three entries, one
        /// per type up to Maximized.
        /// </summary>
        readonly uint[] _defItemFontSize =
            { 10, 0, 15 };

        readonly GridLength[] _defMenuIconColumnWidth =
            { new GridLength(0, GridUnitType.Pixel), new GridLength(0, GridUnitType.Pixel), new GridLength(20, GridUnitType.Pixel) };

        readonly double[] _defMenuNameColumnWidth =
            { 370, 0, 800 };

        /// <summary>
        /// The checks run in this order: a forced-off flag, then a missing command or id, then the
        /// menu model's verdict.
        /// </summary>
        public void ChangeMenuStatusLink(List<uint> axisIdList, bool IsOnline, bool bAllFalse)
        {
            if(bAllFalse)
            {
                StatusLink = false;
                return;
            }
            // Entries that were never matched to the display menu list have no command or id, so
            // they stay disabled regardless of axes or connection state.
            if ((MenuCommand == null) || (MenuId == null))
            {
                StatusLink = false;
                return;
            }
            StatusLink = _menuModel.CanFuncExecute(MenuId, axisIdList, IsOnline);
        }

        #region IDisposableインターフェースメンバ
        private bool _disposed = false;

        /// <summary>
        /// Only records the disposal; nothing else is released.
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
        ~FunctionCauseMenuViewModel()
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
