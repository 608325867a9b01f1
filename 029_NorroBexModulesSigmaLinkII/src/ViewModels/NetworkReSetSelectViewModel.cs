/*
 * Backs a confirmation dialog with three buttons: initialize, reset and cancel. The constructor
 * resolves its services from the Unity container, keeps the data model, and loads the window title
 * and two message texts from the module's resources. Each button command records which button was
 * pressed in its own plain flag and then sets CloseWindow. CloseWindow raises a change
 * notification, but the flags do not, so the flags can only be read back directly. The remaining
 * bindable properties hold texts, IDs and selections with change notification, and the warning
 * icon is built on first use.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.Models;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
    /// <summary>
    /// Implements IDisposable only through a flag-based dispose pattern; disposing releases nothing
    /// held by the fields.
    /// </summary>
    public class NetworkReSetSelectViewModel : BindableBase, IDisposable
    {
        #region コンポーネント

        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly Microsoft.Practices.Prism.PubSubEvents.IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _messageService;
        private readonly IFunctionServo _functionServo;

        #endregion

        #region non-bindableフィールド

        private readonly SigmaLinkIIDataModel _Model;
        /// <summary>
        /// Resource base name passed as the first argument of every GetResourceString call in the
        /// constructor.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SigmaLinkII.Properties.Resources";
        private const int DATA_SIZE_ERR_OPTION_COUNT = 3;
        private const int OUT_OF_RENGE_ERR_OPTION_COUNT = 4;
        #endregion
        #region バインドフィールド

        private DelegateCommand _BtnInitCommand;
        private DelegateCommand _BtnReSetCommand;
        private DelegateCommand _BtnCancelCommand;
        private string _windowTitle;
        private string _BaseServoTitle;
        private string _TargetServoTitle;
        private uint _baseComponentID;
        private string _srvoInfoName;
        private string _axisInfoName;
        /// <summary>
        /// Both selections start at int.MaxValue instead of the default 0 and keep it until a value
        /// is assigned through their properties.
        /// </summary>
        private int _selectDataSizeVal = int.MaxValue;
        private int _selectOutOfRangeVal = int.MaxValue;
        private int _dataSizeSkipMode;
        private int _outofRangeSkipMode;
        private bool _isCopyBtn;
        private bool _closeWindow;
        private BitmapSource _ImageSource;
        private string _message1;
        private string _message2;
        private bool _clikInitflg;
        private bool _clikReSetflg;
        private bool _clikCancelflg;
        private string _differenceFileName;

        #endregion
        #region バインドプロパティ
        /// <summary>
        /// 初期化ボタン
        /// </summary>
        public ICommand BtnInitCommand
        {
            get
            {
                // The command is created on the first read and cached, so every binding that reads
                // the property gets the same instance.
                if (_BtnInitCommand == null)
                {
                    _BtnInitCommand = new DelegateCommand(ClickInitBtn);
                }
                return _BtnInitCommand;
            }
        }

        /// <summary>
        /// リセットボタン
        /// </summary>
        public ICommand BtnReSetCommand
        {
            get
            {
                if (_BtnReSetCommand == null)
                {
                    _BtnReSetCommand = new DelegateCommand(ClickReSetBtn);
                }
                return _BtnReSetCommand;
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public ICommand BtnCancelCommand
        {
            get
            {
                if (_BtnCancelCommand == null)
                {
                    _BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _BtnCancelCommand;
            }
        }

        public NetworkReSetSelect ParentWindow { get; set; }

        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                // Prism's SetProperty assigns and raises PropertyChanged only when the new value
                // differs from the stored one; the same holds for every SetProperty setter in this
                // class.
                SetProperty(ref this._windowTitle, value);
            }
        }

        public string BaseServoTitle
        {
            get
            {
                return _BaseServoTitle;
            }
            set
            {
                SetProperty(ref this._BaseServoTitle, value);
            }
        }

        public string TargetServoTitle
        {
            get
            {
                return _TargetServoTitle;
            }
            set
            {
                SetProperty(ref this._TargetServoTitle, value);
            }
        }

        public uint BaseComponentID
        {
            get
            {
                return _baseComponentID;
            }
            set
            {
                SetProperty(ref this._baseComponentID, value);
            }
        }

        public string SrvoInfoName
        {
            get
            {
                return _srvoInfoName;
            }
            set
            {
                SetProperty(ref this._srvoInfoName, value);
            }
        }

        public string AxisInfoName
        {
            get
            {
                return _axisInfoName;
            }
            set
            {
                SetProperty(ref this._axisInfoName, value);
            }
        }

        public int DataSizeSkipMode
        {
            get
            {
                return _dataSizeSkipMode;
            }
            set
            {
                SetProperty(ref this._dataSizeSkipMode, value);
            }
        }

        public int OutofRangeSkipMode
        {
            get
            {
                return _outofRangeSkipMode;
            }
            set
            {
                SetProperty(ref this._outofRangeSkipMode, value);
            }
        }

        public bool IsCopyBtn
        {
            get
            {
                return _isCopyBtn;
            }
            set
            {
                SetProperty(ref this._isCopyBtn, value);
            }
        }

        public int SelectDataSizeVal
        {
            get
            {
                return _selectDataSizeVal;
            }
            set
            {
                SetProperty(ref this._selectDataSizeVal, value);
            }
        }

        public int SelectOutOfRangeVal
        {
            get
            {
                return _selectOutOfRangeVal;
            }
            set
            {
                SetProperty(ref this._selectOutOfRangeVal, value);
            }
        }

        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                // The class never resets this to false, so once it is true, later button commands
                // raise no further change notification for it.
                SetProperty(ref this._closeWindow, value);
            }
        }

        public BitmapSource ImageSource
        {
            get
            {
                // The system warning icon is converted from its native handle on the first read
                // and cached. Int32Rect.Empty takes the whole icon, and FromEmptyOptions keeps its
                // native size.
                if (_ImageSource == null)
                {
                    _ImageSource = Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle,
                        Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                return _ImageSource;
            }
        }

        public string Message1
        {
            get
            {
                return _message1;
            }
            set
            {
                SetProperty(ref this._message1, value);
            }
        }

        public string Message2
        {
            get
            {
                return _message2;
            }
            set
            {
                SetProperty(ref this._message2, value);
            }
        }

        /// <summary>
        /// Unlike the bindable properties, the three click flags assign their field directly and
        /// raise no change notification.
        /// </summary>
        public bool ClickInit
        {
            get
            {
                return _clikInitflg;
            }
            set
            {
                _clikInitflg = value;
            }
        }

        public bool ClickReSet
        {
            get
            {
                return _clikReSetflg;
            }
            set
            {
                _clikReSetflg = value;
            }
        }

        public bool ClickCancel
        {
            get
            {
                return _clikCancelflg;
            }
            set
            {
                _clikCancelflg = value;
            }
        }

        public string DifferenceFileName
        {
            get
            {
                return _differenceFileName;
            }
            set
            {
                SetProperty(ref this._differenceFileName, value);
            }
        }

        #endregion

        /// <summary>
        /// This is a plain auto-property with no notification, so replacing the list is not
        /// reported to bindings.
        /// </summary>
        public List<uint> ListTargetCompId { get; set; }

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        /// <param name="Model">データモデル</param>
        public NetworkReSetSelectViewModel(IUnityContainer container, SigmaLinkIIDataModel Model)
        {
            this._container = container;
            // Each service is resolved once and kept for the object's lifetime; if Unity cannot
            // resolve any of them, the constructor throws before the texts are loaded.
            this._eventAggregator = container.Resolve<Microsoft.Practices.Prism.PubSubEvents.IEventAggregator>();
            this._resourceService = container.Resolve<IResourceService>();
            this._funcCallService = container.Resolve<IFunctionService>();
            this._componentService = container.Resolve<IComponentService>();
            this._functionCompatible = container.Resolve<IFunctionCompatible>();
            this._pwService = container.Resolve<IProgressWindowService>();
            this._messageService = container.Resolve<IMessageBoxService>();
            this._functionServo = container.Resolve<IFunctionServo>();

            // モデルの設定
            this._Model = Model;

            // The texts are loaded only after _resourceService is resolved, because they are
            // fetched through it; they are assigned through the properties, so they raise change
            // notifications.
            WindowTitle = _resourceService.GetResourceString(_resxName, "TITLE_SUB1");
            Message1 = _resourceService.GetResourceString(_resxName, "LBL_TEXT_SUB1_MESSAGE1");
            Message2 = _resourceService.GetResourceString(_resxName, "LBL_TEXT_SUB1_MESSAGE2");

        }
        #endregion

        #region メソッド

        /// <summary>
        /// This closes the window by setting only CloseWindow, without recording any of the three
        /// click flags.
        /// </summary>
        private void ClickAxisCopyBtn()
        {
            CloseWindow = true;
        }

        private void ClickInitBtn()
        {
            // The flag is set before CloseWindow, so any handler that reacts to the CloseWindow
            // change already sees which button was pressed.
            ClickInit = true;
            CloseWindow = true;
        }

        private void ClickReSetBtn()
        {
            // The same order applies here: ClickReSet is set first, then CloseWindow notifies.
            ClickReSet = true;
            CloseWindow = true;
        }

        private void ClickCancelBtn()
        {
            // Cancel also records its own flag before closing, so a cancel can be told apart from
            // a close that records no button.
            ClickCancel = true;
            CloseWindow = true;
        }

        private void ChangeCheckBox()
        {
        }

        #endregion

        #region Disposable

        private bool _disposed = false;

        /// <summary>
        /// This only records disposal; the guard makes second and later calls return at once,
        /// whether they come from Dispose or the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;
        }

        ~NetworkReSetSelectViewModel()
        {
            // The finalizer passes false, following the pattern's rule that managed objects must
            // not be touched during finalization.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // again for an object that is already disposed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
