/*
 * The view model for one axis entry. Setting AxisCompornentId builds a FunctionAxisModel for that
 * id, then fills AxisName, AxisTypeImagePath and ExAddress from it. The mouse-enter command, the
 * mouse-leave command and the IsChecked setter share the Background brush. It is orange while the
 * pointer is over the entry, aqua when the entry is checked and not hovered, and white when
 * unchecked. The constructor resolves its services from the Unity container. Dispose releases the
 * model reference once and ignores later calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Models;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.ViewModels
{
    internal class FunctionAxisViewModel : BindableBase, IFunctionAxisViewModel
    {
        #region "Constractor"

        public FunctionAxisViewModel(IUnityContainer container)
        {
            // The container is kept so that Initialize can pass it to each new FunctionAxisModel
            // it creates.
            _container = container;
            //イベントアグリゲータ参照
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
        }

        #endregion

        #region "メンバー変数"

        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        private readonly IProductInfoService _productInfoService;
        /// <summary>
        /// Null until AxisCompornentId is first assigned, and replaced on every assignment after
        /// that; the display methods read it only after Initialize has set it.
        /// </summary>
        private FunctionAxisModel model;
        #endregion

        #region IFunctionAxisViewModel のメンバー変数

        private uint _axisCompornentId;
        private string _axisName = "";
        private bool _isOnline;
        private string _axisTypeImagePath;
        private Visibility _axisTypeVisibility;
        private string _exAddress = "";
        private bool _isChecked;
        private bool _isMouseOver;

        /// <summary>
        /// White matches the brush BackgroundChange gives an unchecked entry, so the first display
        /// agrees with IsChecked being false.
        /// </summary>
        private Brush _background = new SolidColorBrush(Colors.White);

        private ICommand _axisSelectChangeChangeCommand;
        private DelegateCommand _axisSelectMouseEnterCommand;
        private DelegateCommand _axisSelectMouseLeaveCommand;

        #endregion

        #region  "プロパティ"

        public uint AxisCompornentId
        {
            get { return _axisCompornentId; }
            set
            {
                SetProperty(ref _axisCompornentId, value);
                // Runs on every set, even when SetProperty finds the value unchanged, so assigning
                // the same id again rebuilds the model and re-reads name, image and address.
                Loaded();
            }
        }

        public string AxisName
        {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }

        public bool IsOnline
        {
            get { return _isOnline; }
            set { SetProperty(ref _isOnline, value); }
        }

        public string AxisTypeImagePath
        {
            get { return _axisTypeImagePath; }
            set
            {
                // A null or empty path only hides the image and returns before SetProperty, so the
                // previously stored path stays in _axisTypeImagePath.
                if (string.IsNullOrEmpty(value))
                {
                    AxisTypeVisibility = Visibility.Hidden;
                    return;
                }
                // Visibility is raised before the path is stored, so a binding can briefly show
                // the old path before the new one arrives.
                AxisTypeVisibility = Visibility.Visible;
                SetProperty(ref _axisTypeImagePath, value);
            }
        }

        public Visibility AxisTypeVisibility
        {
            get { return _axisTypeVisibility; }
            set { SetProperty(ref _axisTypeVisibility, value); }
        }

        public string ExAddress
        {
            get { return _exAddress; }
            set { SetProperty(ref _exAddress, value); }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                SetProperty(ref _isChecked, value);
                // Called after SetProperty so BackgroundChange reads the new IsChecked value.
                BackgroundChange();
            }
        }

        public bool IsMouseOver
        {
            get { return _isMouseOver; }
            set { SetProperty(ref _isMouseOver, value); }
        }

        public Brush Background
        {
            get { return _background; }
            set { SetProperty(ref _background, value); }
        }
        
        public ICommand AxisSelectChangeCommand
        {
            get { return _axisSelectChangeChangeCommand; }
            set { SetProperty(ref _axisSelectChangeChangeCommand, value); }
        }

        public ICommand AxisSelectMouseEnterCommand
        {
            get
            {
                // Created on the first get and cached, so every binding receives the same command
                // instance.
                return _axisSelectMouseEnterCommand ??
                    (_axisSelectMouseEnterCommand = new DelegateCommand(this.AxisSelectMouseEnter));
            }
        }

        public ICommand AxisSelectMouseLeaveCommand
        {
            get
            {
                return _axisSelectMouseLeaveCommand ??
                    (_axisSelectMouseLeaveCommand = new DelegateCommand(this.AxisSelectMouseLeave));
            }
        }
#endregion

        #region "メソッド"

        private void Loaded()
        {
            // Order matters: Initialize must create the model before DispAxisName and
            // DispAxisImage query it.
            Initialize();
            DispAxisName();
            DispAxisImage();
        }

        private void Initialize()
        {
            model = new FunctionAxisModel(_container, AxisCompornentId);
        }

        private void DispAxisName()
        {
            AxisName = model.GetMotorTypeNM();
        }

        private void DispAxisImage()
        {
            AxisTypeImagePath = model.GetAxisImagePath();
            ExAddress = model.GetDispExAddress();
        }

        private void AxisSelectMouseEnter()
        {
            IsMouseOver = true;
            // The hover brush is set whatever IsChecked is, so it covers both the aqua and the
            // white state while the pointer is over the entry.
            Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xC4, 0x10));
        }


        private void AxisSelectMouseLeave()
        {
            // IsMouseOver is cleared first so that BackgroundChange lets a checked entry return to
            // aqua instead of keeping the hover colour.
            IsMouseOver = false;
            BackgroundChange();
        }

        private void BackgroundChange()
        {
            // A checked and hovered entry keeps its current brush, so checking it while hovered
            // keeps the hover orange. An unchecked entry always turns white, even while the
            // pointer is over it.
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

        #endregion

        #region  "Idisposable"

        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing; the model is dropped only on the disposing
            // path, and the finalizer path only sets the flag.
            if (_disposed) return;

            _disposed = true;

            if (disposing)
            {
                model = null;
            }
        }

        ~FunctionAxisViewModel()
        {
            // Passes false so that finalization does not touch managed fields.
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
