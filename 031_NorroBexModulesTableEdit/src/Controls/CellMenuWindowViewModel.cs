/*
 * Drives a small hover menu for a cell through four string-valued visibility properties that the
 * view binds to. While the pointer is outside, only the initial menu shows. On mouse enter, the
 * cell type decides which menus appear: delete-column for a table view, read and write otherwise.
 * Mouse leave, or any change of cell type, puts every menu back to that resting state. The read,
 * write and delete-column commands are supplied from outside. This class only stores them and
 * raises change notifications.
 */
using NorroBex.Modules.TableEdit.Interface;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Events;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>
    /// サーボメニュー(表示型) ビューモデル
    /// </summary>
    public class CellMenuWindowViewModel : BindableBase, ICellMenuWindowViewModel
    {
        /// <summary>
        /// Visibility is held as the strings "Collapsed" and "Visible" rather than an enum, so each
        /// menu property only ever receives one of these two strings from this class.
        /// </summary>
        private const string _COLLAPSED = "Collapsed";
        private const string _VISIBLE = "Visible";
        private string _initMenuVisibility;
        private string _readMenuVisibility;
        private string _writeMenuVisibility;
        private string _delColMenuVisibility;

        private string _readBtnToolTip = string.Empty;
        private string _writeBtnToolTip = string.Empty;

        private DelegateCommand _mouseEnterCommand;
        private DelegateCommand _mouseLeaveCommand;

        /// <summary>
        /// Backing store for ClosedFlag. The constructor sets it to true, and its setter raises no
        /// change notification.
        /// </summary>
        private bool _closedFlag;

        /// <summary>
        /// Cell type that MWindowMouseEnter reads to pick the menus. TABLEVIEW shows only
        /// delete-column, and every other value shows read and write.
        /// </summary>
        private int _dispCellType;
        #region CallBack

        /// <summary>
        /// These command fields are filled only through their property setters; this class never
        /// creates or invokes them.
        /// </summary>
        private ICommand _readCommand;
        private ICommand _writeCommand;
        private ICommand _delColCommand;

        #endregion

        #region IF

        /// <summary>
        /// Visible while the pointer is outside the menu window (at construction and after leave),
        /// and collapsed once it enters.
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
                OnPropertyChanged(() => InitMenuVisibility);
            }
        }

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

        public string ReadBtnToolTip
        {
            get { return _readBtnToolTip; }
            set
            {
                SetProperty(ref _readBtnToolTip, value);
            }
        }

        public string WriteBtnToolTip
        {
            get { return _writeBtnToolTip; }
            set
            {
                SetProperty(ref _writeBtnToolTip, value);
            }
        }


        /// <summary>
        /// The command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public ICommand MouseEnterCommand
        {
            get
            {
                if (_mouseEnterCommand == null)
                {
                    _mouseEnterCommand = new DelegateCommand(MWindowMouseEnter);
                }
                return _mouseEnterCommand;
            }
        }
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

        /// <summary>
        /// DispCellType is assigned first because its setter may call MWindowMouseLeave when the
        /// value differs from the initial 0. The explicit visibility assignments that follow set
        /// the resting state whichever way that went.
        /// </summary>
        public CellMenuWindowViewModel(IResourceService resourceService)
        {
            _closedFlag = true;
            DispCellType = (int)TableEditUtil.FormType.FORMVIEW;

            InitMenuVisibility = _VISIBLE;
            ReadMenuVisibility = _COLLAPSED;
            WriteMenuVisibility = _COLLAPSED;
            DelColMenuVisibility = _COLLAPSED;

            // ボタンの表示文字切替
            ReadBtnToolTip = resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MENU_HEADER_SERVO_READ");
            WriteBtnToolTip = resourceService.GetResourceString("NorroBex.Modules.TableEdit.Properties.Resources", "MENU_HEADER_SERVO_WRITE");

        }

        #region 操作

        /// <summary>
        /// Example: with DispCellType equal to TABLEVIEW, entering leaves only DelColMenuVisibility
        /// "Visible". With FORMVIEW, Read and Write become "Visible" and DelCol stays "Collapsed".
        /// </summary>
        private void MWindowMouseEnter()
        {
            InitMenuVisibility = _COLLAPSED;
            
            if (DispCellType == (int)TableEditUtil.FormType.TABLEVIEW)
            {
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
        /// Restores exactly the state the constructor sets, so leave is the single way back to
        /// rest.
        /// </summary>
        private void MWindowMouseLeave()
        {
            InitMenuVisibility = _VISIBLE;
            ReadMenuVisibility = _COLLAPSED;
            WriteMenuVisibility = _COLLAPSED;
            DelColMenuVisibility = _COLLAPSED;            
        }
        #endregion
        #region IF
        public bool ClosedFlag
        {
            get
            {
                return _closedFlag;
            }
            set
            {
                _closedFlag = value;
            }
        }

        /// <summary>
        /// Changing the type first collapses any open menus, so menus chosen for the old type are
        /// not left showing. Assigning the same value leaves visibility untouched, and no change
        /// notification is raised for this property.
        /// </summary>
        public int DispCellType
        {
            get
            {
                return _dispCellType;
            }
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
        /// Replacing ReadCommand, WriteCommand or DelColCommand raises a notification, so bound
        /// buttons pick up the new command.
        /// </summary>
        public ICommand ReadCommand
        {
            get
            {
                return _readCommand;
            }
            set
            {
                _readCommand = value;
                OnPropertyChanged(() => ReadCommand);
            }
        }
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
        #endregion
    }
}
