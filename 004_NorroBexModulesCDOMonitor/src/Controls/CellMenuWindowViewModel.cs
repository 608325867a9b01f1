/*
 * Holds the display state of a small per-cell hover menu and switches it between two states. In
 * the rest state only the initial element is visible. When the mouse enters, the initial element
 * collapses and the entries that match DispCellType appear: delete-column for type 0, read and
 * write for any other value. Visibility values are the strings "Visible" and "Collapsed". The
 * mouse enter and leave commands are built here. The read, write and delete commands are assigned
 * from outside and are only cleared by Dispose. Changing DispCellType resets the menu to the rest
 * state.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// CellMenuWindow用ViewModelクラス(Decorator以下の共通処理)
    /// </summary>
    public class CellMenuWindowViewModel : BindableBase, ICellMenuWindowViewModel, IDisposable
    {
        #region メンバ変数
        /// <summary>
        /// The two visibility states are kept as the string names of the WPF Visibility
        /// enumeration.
        /// </summary>
        private const string _COLLAPSED = "Collapsed";
        private const string _VISIBLE = "Visible";
        /// <summary>
        /// Shown while the mouse is outside the menu, and collapsed while it is inside.
        /// </summary>
        private string _initMenuVisibility;
        private string _readMenuVisibility;
        private string _writeMenuVisibility;
        private string _delColMenuVisibility;
        private string _readBtnToolTip = string.Empty;
        private string _writeBtnToolTip = string.Empty;
        /// <summary>
        /// Created on first access by the matching property getter, and reused after that.
        /// </summary>
        private DelegateCommand _mouseEnterCommand;
        private DelegateCommand _mouseLeaveCommand;
        /// <summary>
        /// Set to true in the constructor; this class never reads it.
        /// </summary>
        private bool _closedFlag;
        /// <summary>
        /// 0 marks a column header; any other value gets the read and write entries. The field
        /// starts at 0 until the constructor assigns it.
        /// </summary>
        private int _dispCellType;
        /// <summary>
        /// Assigned by the owner through ReadCommand; stays null until then.
        /// </summary>
        private ICommand _readCommand;

        private ICommand _writeCommand;

        private ICommand _delColCommand;
        #endregion

        #region プロパティ
        /// <summary>
        /// Prop-InitMenuVisibility
        /// </summary>
        public string InitMenuVisibility
        {
            get
            {
                return _initMenuVisibility;
            }
            set
            {
                _initMenuVisibility = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged, unlike the SetProperty used by the tooltip setters.
                OnPropertyChanged(() => InitMenuVisibility);
            }
        }

        /// <summary>
        /// Prop-ReadMenuVisibility
        /// </summary>
        public string ReadMenuVisibility
        {
            get
            {
                return _readMenuVisibility;
            }
            set
            {
                _readMenuVisibility = value;
                OnPropertyChanged(() => ReadMenuVisibility);
            }
        }

        /// <summary>
        /// Prop-WriteMenuVisibility
        /// </summary>
        public string WriteMenuVisibility
        {
            get
            {
                return _writeMenuVisibility;
            }
            set
            {
                _writeMenuVisibility = value;
                OnPropertyChanged(() => WriteMenuVisibility);
            }
        }

        /// <summary>
        /// Prop-DelMenuVisibility
        /// </summary>
        public string DelColMenuVisibility
        {
            get
            {
                return _delColMenuVisibility;
            }
            set
            {
                _delColMenuVisibility = value;
                OnPropertyChanged(() => DelColMenuVisibility);
            }
        }

        /// <summary>
        /// Prop-ReadBtnToolTip
        /// </summary>
        public string ReadBtnToolTip
        {
            get
            {
                return _readBtnToolTip;
            }
            set
            {
                // Prism's SetProperty raises the notification only when the new value differs from
                // the stored one.
                SetProperty(ref _readBtnToolTip, value);
            }
        }

        /// <summary>
        /// Prop-WriteBtnToolTip
        /// </summary>
        public string WriteBtnToolTip
        {
            get
            {
                return _writeBtnToolTip;
            }
            set
            {
                SetProperty(ref _writeBtnToolTip, value);
            }
        }

        /// <summary>
        /// MWindowマウスエンター時デリゲートコマンド
        /// </summary>
        public ICommand MouseEnterCommand
        {
            get
            {
                // Built lazily, so every binding that reads the property gets the same command
                // instance.
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new DelegateCommand(MWindowMouseEnter);
                }
                return _mouseEnterCommand;
            }
        }

        /// <summary>
        /// MWindowマウスリーブ時デリゲートコマンド
        /// </summary>
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    _mouseLeaveCommand = new DelegateCommand(MWindowMouseLeave);
                }
                return _mouseLeaveCommand;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CellMenuWindowViewModel(IResourceService resourceService)
        {
            _closedFlag = true;
            // The field starts at 0, so setting 2 counts as a change and the setter runs
            // MWindowMouseLeave first; the assignments below then set the same rest state
            // explicitly.
            DispCellType = 2;
            InitMenuVisibility = _VISIBLE;
            ReadMenuVisibility = _COLLAPSED;
            WriteMenuVisibility = _COLLAPSED;
            DelColMenuVisibility = _COLLAPSED;
            // Both tooltips are read once, by resource base name and key, and are not refreshed
            // afterwards.
            ReadBtnToolTip = resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "MENU_HEADER_SERVO_READ");
            WriteBtnToolTip = resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "MENU_HEADER_SERVO_WRITE");
        }
        #endregion

        #region メソッド
        /// <summary>
        /// MouseEnter処理
        /// </summary>
        private void MWindowMouseEnter()
        {
            // Entering the menu always hides the initial element, whatever the cell type.
            InitMenuVisibility = _COLLAPSED;
            // Example: the constructor sets type 2, so entering shows Read and Write and keeps
            // DelCol collapsed; with type 0 only DelCol shows.
            if (DispCellType == 0)
            {
                //列ヘッダの場合
                ReadMenuVisibility = _COLLAPSED;
                WriteMenuVisibility = _COLLAPSED;
                DelColMenuVisibility = _VISIBLE;
            }
            else
            {
                ReadMenuVisibility = _VISIBLE;
                WriteMenuVisibility = _VISIBLE;
                DelColMenuVisibility = _COLLAPSED;
            }
        }

        /// <summary>
        /// MouseLeave処理
        /// </summary>
        private void MWindowMouseLeave()
        {
            // Restores exactly the state the constructor sets up, whatever DispCellType is.
            InitMenuVisibility = _VISIBLE;
            ReadMenuVisibility = _COLLAPSED;
            WriteMenuVisibility = _COLLAPSED;
            DelColMenuVisibility = _COLLAPSED;
        }
        #endregion

        /// <summary>
        /// Prop-ClosedFlag
        /// </summary>
        public bool ClosedFlag
        {
            get
            {
                return _closedFlag;
            }
            set
            {
                // A plain store with no change notification.
                _closedFlag = value;
            }
        }

        /// <summary>
        /// Prop-DispCellType
        /// </summary>
        public int DispCellType
        {
            get
            {
                return _dispCellType;
            }
            set
            {
                // A different value resets the visibilities to the rest state, so entries for the
                // old type do not stay on screen; assigning the same value leaves them untouched.
                // DispCellType itself raises no notification.
                if (_dispCellType != value)
                {
                    MWindowMouseLeave();
                }
                _dispCellType = value;
            }
        }

        /// <summary>
        /// 読み込みコマンド
        /// </summary>
        public ICommand ReadCommand
        {
            get
            {
                return _readCommand;
            }
            set
            {
                // The owner supplies the command; this class only stores it and notifies bindings.
                _readCommand = value;
                OnPropertyChanged(() => ReadCommand);
            }
        }

        /// <summary>
        /// 書き込みコマンド
        /// </summary>
        public ICommand WriteCommand
        {
            get
            {
                return _writeCommand;
            }
            set
            {
                _writeCommand = value;
                OnPropertyChanged(() => WriteCommand);
            }
        }

        /// <summary>
        /// 列削除コマンド
        /// </summary>
        public ICommand DelColCommand
        {
            get
            {
                return _delColCommand;
            }
            set
            {
                _delColCommand = value;
                OnPropertyChanged(() => DelColCommand);
            }
        }
        private bool _disposed;

        /// <summary>
        /// The _disposed flag makes only the first call do any work, whether it comes from
        /// Dispose() or from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // The command references are dropped only on the explicit Dispose() path, not when
            // called from the finalizer.
            if (disposing)
            {
                // release managed objects
                _readCommand = null;
                _writeCommand = null;
                _delColCommand = null;
            }
        }

        // unmanaged resources finalizer
        ~CellMenuWindowViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer is no longer needed, so the runtime is told
            // to skip it.
            GC.SuppressFinalize(this);
        }
    }
}
