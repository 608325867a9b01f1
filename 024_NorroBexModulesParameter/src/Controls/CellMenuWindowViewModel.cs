/*
 * Drives a small hover menu for a grid cell through four Visibility strings bound in the view.
 * Hovering hides the initial menu and shows one group, chosen by DispCellType: the delete-column
 * entry when it is 0, or the read and write entries for any other value. Leaving restores the
 * initial menu and collapses the rest. Changing DispCellType also resets the menu to that leave
 * state. ReadCommand, WriteCommand and DelColCommand are assigned by the owner and dropped on
 * explicit Dispose. The two tooltips are loaded once from the resource service in the constructor.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// CellMenuWindowViewModelに関する処理を行います。
    /// </summary>
    public class CellMenuWindowViewModel : BindableBase, ICellMenuWindowViewModel, IDisposable
    {
        #region constant

        /// <summary>
        /// 表示非表示判定用文字列(Collapsed)
        /// </summary>
        private const string _COLLAPSED = "Collapsed";
        /// <summary>
        /// 表示非表示判定用文字列(Visible)
        /// </summary>
        private const string _VISIBLE = "Visible";

        #endregion

        #region Declaration Variable

        /// <summary>
        /// 初期用メニュー Visibility
        /// </summary>
        private string _initMenuVisibility;
        /// <summary>
        /// サーボ⇒装置 読み込みメニュー Visibility
        /// </summary>
        private string _readMenuVisibility;
        /// <summary>
        /// 装置⇒サーボ 書き込みメニュー Visibility
        /// </summary>
        private string _writeMenuVisibility;
        /// <summary>
        /// 列削除　メニュー Visibility
        /// </summary>
        private string _delColMenuVisibility;

        /// <summary>
        /// マウスが入ったことを知らせるコマンド
        /// </summary>
        private DelegateCommand _mouseEnterCommand;

        /// <summary>
        /// マウスが離れたことを知らせるコマンド
        /// </summary>
        private DelegateCommand _mouseLeaveCommand;

        /// <summary>
        /// Window状態フラグ
        /// </summary>
        private bool _closedFlag;

        /// <summary>
        /// 表示されているセルタイプ
        /// </summary>
        private int _dispCellType;

        /// <summary>
        /// ReadCommand
        /// </summary>
        private ICommand _readCommand;
        /// <summary>
        /// WriteCommand
        /// </summary>
        private ICommand _writeCommand;
        /// <summary>
        /// DelColCommand
        /// </summary>
        private ICommand _delColCommand;

        /// <summary>
        /// Disposeメソッドが呼ばれたか検知する
        /// </summary>
        private bool _disposed;

        #endregion

        #region Properties

        /// <summary>
        /// 初期用メニュー Visibility
        /// </summary>
        public string InitMenuVisibility
        {
            get => this._initMenuVisibility;
            set
            {
                this._initMenuVisibility = value;
                // OnPropertyChanged is raised on every set, even when the value is unchanged,
                // unlike the SetProperty setters below.
                this.OnPropertyChanged(() => this.InitMenuVisibility);
            }
        }

        /// <summary>
        /// サーボ⇒装置 読み込みメニュー Visibility
        /// </summary>
        public string ReadMenuVisibility
        {
            get => this._readMenuVisibility;
            set
            {
                this._readMenuVisibility = value;
                this.OnPropertyChanged(() => this.ReadMenuVisibility);
            }
        }

        /// <summary>
        /// 装置⇒サーボ 書き込みメニュー Visibility
        /// </summary>
        public string WriteMenuVisibility
        {
            get => this._writeMenuVisibility;
            set
            {
                this._writeMenuVisibility = value;
                this.OnPropertyChanged(() => this.WriteMenuVisibility);
            }
        }
        /// <summary>
        /// 列削除 メニュー Visibility
        /// </summary>
        public string DelColMenuVisibility
        {
            get => this._delColMenuVisibility;
            set
            {
                this._delColMenuVisibility = value;
                this.OnPropertyChanged(() => this.DelColMenuVisibility);
            }
        }

        /// <summary>
        /// リードボタンの「ツールチップ」を保持する変数。
        /// </summary>
        private string _readBtnToolTip = string.Empty;

        /// <summary>
        /// サーボ⇒装置読み込み ツールチップ
        /// </summary>
        public string ReadBtnToolTip
        {
            get { return _readBtnToolTip; }
            // SetProperty stores the value and raises PropertyChanged only when it differs from
            // the current one.
            set { SetProperty(ref _readBtnToolTip, value); }
        }

        /// <summary>
        /// ライトボタンの「ツールチップ」を保持する変数。
        /// </summary>
        private string _writeBtnToolTip = string.Empty;

        /// <summary>
        /// 装置⇒サーボ書き込み ツールチップ
        /// </summary>
        public string WriteBtnToolTip
        {
            get { return _writeBtnToolTip; }
            set { SetProperty(ref _writeBtnToolTip, value); }
        }

        /// <summary>
        /// MouseEnter
        /// </summary>
        public ICommand MouseEnterCommand
        {
            get
            {
                // The command is created on the first get, and that same instance is returned on
                // every later get.
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new DelegateCommand(MWindowMouseEnter);
                }
                return _mouseEnterCommand;
            }
        }

        /// <summary>
        /// MouseLeave
        /// </summary>
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (_mouseLeaveCommand == null)
                {
                    // The leave command is built lazily in the same way as the enter command.
                    _mouseLeaveCommand = new DelegateCommand(MWindowMouseLeave);
                }
                return _mouseLeaveCommand;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CellMenuWindowViewModel(Infrastructure.Interfaces.IResourceService resourceService)
        {
            // Starts as true and is only stored and returned through ClosedFlag; nothing in this
            // class acts on it.
            this._closedFlag = true;
            // This goes through the property, not the field. The field starts at 0, so setting 2
            // counts as a change, and the setter calls MWindowMouseLeave, which sets all four
            // visibilities. Starting at 2 means a hover before the owner assigns a type shows the
            // read and write entries.
            this.DispCellType = 2;      //初期表示はセルタイプ０以外

            // These give the same state that MWindowMouseLeave sets: initial menu visible, all
            // other groups collapsed.
            this.InitMenuVisibility = _VISIBLE;
            this.ReadMenuVisibility = _COLLAPSED;
            this.WriteMenuVisibility = _COLLAPSED;
            this.DelColMenuVisibility = _COLLAPSED;

            //言語ファイルを読み込む
            //サーボから装置へ読み込む
            this.ReadBtnToolTip =
                resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_HEADER_SERVO_READ");
            //装置からサーボへ書き込む
            this.WriteBtnToolTip =
                resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "MENU_HEADER_SERVO_WRITE");
        }    //public CellMenuWindowViewModel(Infrastructure.Interfaces.IResourceService resourceService)

        #endregion

        #region Method

        /// <summary>
        /// MWindowMouseEnter
        /// </summary>
        private void MWindowMouseEnter()
        {
            // Exactly one group becomes visible on hover. For example, DispCellType 0 shows only
            // the delete-column entry, while 1, 2 or a negative value show read and write.
            this.InitMenuVisibility = _COLLAPSED;

            // Only the exact value 0 selects the delete-column group; every other int falls to the
            // else branch.
            if (this.DispCellType == 0)
            {
                this.ReadMenuVisibility = _COLLAPSED;
                this.WriteMenuVisibility = _COLLAPSED;
                this.DelColMenuVisibility = _VISIBLE;
            }
            else
            {
                this.ReadMenuVisibility = _VISIBLE;
                this.WriteMenuVisibility = _VISIBLE;
                this.DelColMenuVisibility = _COLLAPSED;
            }
        }    //private void MWindowMouseEnter()

        /// <summary>
        /// MWindowMouseLeave
        /// </summary>
        private void MWindowMouseLeave()
        {
            // Leaving always returns to the constructor's layout, whatever the cell type.
            this.InitMenuVisibility = _VISIBLE;

            this.ReadMenuVisibility = _COLLAPSED;
            this.WriteMenuVisibility = _COLLAPSED;
            this.DelColMenuVisibility = _COLLAPSED;
        }    //private void MWindowMouseLeave()

        #endregion

        #region Inetface Properties

        /// <summary>
        /// 画面が閉じているか示す
        /// </summary>
        public bool ClosedFlag
        {
            // The setter raises no PropertyChanged, so a binding on ClosedFlag will not see
            // changes made here.
            get => this._closedFlag;
            set
            {
                this._closedFlag = value;
            }
        }

        /// <summary>
        /// Has no change notification. A real change collapses any open hover group and shows the
        /// initial menu, so entries chosen for the old cell type do not stay visible. Assigning the
        /// same value leaves the visibilities untouched.
        /// </summary>
        public int DispCellType
        {
            get => _dispCellType;
            set
            {
                if (_dispCellType != value)
                {
                    MWindowMouseLeave();
                }
                _dispCellType = value;
            }
        }

        /// <summary>
        /// ReadCommand
        /// </summary>
        public ICommand ReadCommand
        {
            // Stays null until the owner assigns it, so a bound menu item has no action before
            // then.
            get => this._readCommand;
            set
            {
                this._readCommand = value;
                this.OnPropertyChanged(() => this.ReadCommand);
            }
        }

        /// <summary>
        /// WriteCommand
        /// </summary>
        public ICommand WriteCommand
        {
            get => this._writeCommand;
            set
            {
                this._writeCommand = value;
                this.OnPropertyChanged(() => this.WriteCommand);
            }
        }
        /// <summary>
        /// DelColCommand
        /// </summary>
        public ICommand DelColCommand
        {
            get => this._delColCommand;
            set
            {
                this._delColCommand = value;
                this.OnPropertyChanged(() => this.DelColCommand);
            }
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// disposeメソッドのオーバーロード用の保護仮想メソッド。
        /// </summary>
        /// <param name="disposing">明示的な呼出しの場合はtrue。ファイナライザからの呼出しの場合はfalse。</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes a second call return at once, so disposing twice is harmless.
            if (this._disposed)
            {
                return;
            }

            this._disposed = true;

            // Only an explicit Dispose clears the command references. The fields are set directly,
            // so no PropertyChanged is raised. The finalizer path only marks the instance as
            // disposed.
            if (disposing)
            {
                this._readCommand = null;
                this._writeCommand = null;
                this._delColCommand = null;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CellMenuWindowViewModel()
        {
            // The finalizer passes false, so only the disposed flag is set.
            this.Dispose(false);
        }

        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // This is called after explicit disposal so the finalizer does not run later.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
