/*
 * Drives a SigmaLink II settings screen for one axis component. The constructor builds a data
 * model for the axis, locks the sibling axes under its parent with SigmaLinkIIBegin, loads servo,
 * node and encoder data, and fills the master list and the five-entry menu. Dispose releases the
 * lock with SigmaLinkIIEnd. ChangeMenu switches panels through Show* methods that reload grids,
 * and edit commands raise modify flags that ModifyCancel checks before any switch. Each action
 * button asks for confirmation, shows a wait cursor and a progress window, checks the masters or
 * the servo state, writes through the data model, may reset, and then reloads.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using NorroBex.Modules.SigmaLinkII.Models;
using NorroBex.Modules.SigmaLinkII.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Forms;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;

namespace NorroBex.Modules.SigmaLinkII.ViewModels
{
	/// <summary>
	/// Every setter goes through Prism's SetProperty, which raises a change notification only when
	/// the new value differs from the stored one. The collections are handed out by reference, so
	/// the grids and the *Changed handlers below edit the same row objects that the write methods
	/// later pass to the data model.
	/// </summary>
	public class SigmaLinkIIGridViewModel : BindableBase
	{
		/// <summary>
		/// All services are resolved once from the container in the constructor and, being
		/// readonly, are never replaced afterwards.
		/// </summary>
		private readonly IEventAggregator _eventAggregator;
		private readonly IComponentService	_componentService;
		private readonly IFunctionService  _funcCallService;
		private readonly IResourceService  _resourceService;
		private readonly IFunctionServo _functionServo;
		private readonly IUnityContainer _container;
		private readonly IProgressWindowService _pwService;
		private readonly IApplicationInfoService _appInfoService;
		private readonly IMessageBoxService _messageBoxService;
		private readonly IErrorService _errorService;

		/// <summary>
		/// Base name of this module's string resources. Every prompt, error text, combo sentinel
		/// name and menu title below is looked up by key under it. _infra_resxName supplies only
		/// the shared progress text shown during resets.
		/// </summary>
		private string _resxName = "NorroBex.Modules.SigmaLinkII.Properties.Resources";
		private string _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";
		/// <summary>
		/// The two formats combine to label a configuration error. For example, code 0x1A with name
		/// N gives "0x001a : N". The x4 specifier pads to at least four lowercase hex digits and
		/// prints longer codes in full.
		/// </summary>
		string _errFormat = "{0} : {1}";
		string _errCdFormat = "0x{0:x4}";
		/// <summary>
		/// Main view passed to the constructor. Loaded uses it to find the floating dock window
		/// that hosts it.
		/// </summary>
		private SigmaLinkIIMainView SigmaLinkIIMView;
		/// <summary>
		/// Owner for the modal dialogs opened by the network reset and IO signal buttons. It stays
		/// null until Loaded runs, then holds the application main window or the floating window
		/// that contains this view.
		/// </summary>
		private Window _OwnerWindow = null;
		/// <summary>
		/// Data model for this axis. Dispose(true) sets it to null, after which the two visibility
		/// getters below return Hidden and every other member that uses it would throw.
		/// </summary>
		private SigmaLinkIIDataModel DataModel;

		/// <summary>
		/// m_MenuID is the panel shown now, m_NewMenuID the last ID that ChangeMenu accepted, and
		/// m_OldMenuID the one shown before it. Starting m_NewMenuID at -1 lets the first
		/// ChangeMenu(0) from CreateMenuList pass the repeat check.
		/// </summary>
		private int m_MenuID = 0;
		private int m_NewMenuID = -1;
		private int m_OldMenuID = -1;

		/// <summary>
		/// Enable flags for the action buttons. The constructor turns the seven button flags on,
		/// and the Show* methods, the SetWriteBtn* helpers and the startup and post-action
		/// ChkSigmaLINK2Enable checks switch individual ones off.
		/// </summary>
		private bool _isExecuteBtn  = false;
		private bool _isFlashWriteBtn = false;
		private bool _isNetworkResetBtn = false;
		private bool _isWriteEncoderBtn = false;
		private bool _isDecisionBtn = false;
		private bool _isSensorAlloBtn = false;
		private bool _isExeIOSignalBtn = false;
		/// <summary>
		/// The selection commands raise these modify flags. They are cleared after a successful
		/// write or when the user accepts the discard prompt in ModifyCancel. While any of them is
		/// true, changing panels asks for confirmation.
		/// </summary>
		private bool _isModifyEncoderAllo = false;
		private bool _isModifySensorDtSelect = false;
		private bool _isModifySensorDtAllo = false;

		/// <summary>
		/// Grid sources. The property setters below can replace a whole collection after a reload,
		/// and the *Changed handlers edit rows of the current collection by position.
		/// </summary>
		private ObservableCollection<ItemServoInfo> _itemsSrvoInfo = new ObservableCollection<ItemServoInfo>();
		private ObservableCollection<ItemServoNodeInfo> _ItemsNodeInfo = new ObservableCollection<ItemServoNodeInfo>();
		private ObservableCollection<ItemEncoderData> _ItemsSemiEncoder = new ObservableCollection<ItemEncoderData>();
		private ObservableCollection<ItemEncoderData> _ItemsFullEncoder = new ObservableCollection<ItemEncoderData>();
		private ObservableCollection<ItemSensorData> _ItemsResData = new ObservableCollection<ItemSensorData>();
		private ObservableCollection<ItemSensorData> _ItemsCmdData = new ObservableCollection<ItemSensorData>();
		private ObservableCollection<ItemSequenceData> _ItemsSeqInput = new ObservableCollection<ItemSequenceData>();
		private ObservableCollection<ItemSequenceData> _ItemsSeqOutput = new ObservableCollection<ItemSequenceData>();
		private ObservableCollection<ItemServoMasterStatus> _ItemsMasterStatus = new ObservableCollection<ItemServoMasterStatus>();

		/// <summary>
		/// Axis component this screen edits. The MaxValue start is replaced in the constructor
		/// before anything reads it.
		/// </summary>
		private uint m_AxisCompID = uint.MaxValue;

		/// <summary>
		/// Menu item that was selected before the current one. The SelectMenu setter records it so
		/// that ChangeMenu can put the selection back when a switch is refused.
		/// </summary>
		private ItemSLIIMenu oldMenu = null;
		private ItemSLIIMenu _SelectMenu = null;
		/// <summary>
		/// Panel visibilities, all Hidden at first. Each Show* method leaves exactly one of them
		/// Visible, and the constructor's ChangeMenu(0) makes the communication setup panel the
		/// first one shown.
		/// </summary>
		private Visibility _isVisSLinkIIComSet = System.Windows.Visibility.Hidden;
		private Visibility _isVisEncoderAllo = System.Windows.Visibility.Hidden;
		private Visibility _isVisSensorDtSelect = System.Windows.Visibility.Hidden;
		private Visibility _isVisSensorDtAllo = System.Windows.Visibility.Hidden;
		private Visibility _isVisIOSignalAllo = System.Windows.Visibility.Hidden;

		/// <summary>
		/// CreateMenuList fills this list with menu IDs 0 to 4. ChangeMenuEnable and ChangeMenu
		/// look entries up by those IDs.
		/// </summary>
		private List<ItemSLIIMenu> _MenuList = new List<ItemSLIIMenu>();
		/// <summary>
		/// Replacing this collection through the setter notifies the grid. Adding rows is left to
		/// ObservableCollection's own notifications.
		/// </summary>
		public ObservableCollection<ItemServoInfo> ItemsSrvoInfo
		{
			get { return _itemsSrvoInfo; }
			set { SetProperty(ref _itemsSrvoInfo, value); }
		}

		public ObservableCollection<ItemServoNodeInfo> ItemsNodeInfo
		{
			get { return _ItemsNodeInfo; }
			set { SetProperty(ref _ItemsNodeInfo, value); }
		}

		public ObservableCollection<ItemEncoderData> ItemsSemiEncoder
		{
			get { return _ItemsSemiEncoder; }
			set { SetProperty(ref _ItemsSemiEncoder, value); }
		}

		public ObservableCollection<ItemEncoderData> ItemsFullEncoder
		{
			get { return _ItemsFullEncoder; }
			set { SetProperty(ref _ItemsFullEncoder, value); }
		}

		public ObservableCollection<ItemSensorData> ItemsResData
		{
			get { return _ItemsResData; }
			set { SetProperty(ref _ItemsResData, value); }
		}

		public ObservableCollection<ItemSensorData> ItemsCmdData
		{
			get { return _ItemsCmdData; }
			set { SetProperty(ref _ItemsCmdData, value); }
		}

		public ObservableCollection<ItemSequenceData> ItemsSeqInput
		{
			get { return _ItemsSeqInput; }
			set { SetProperty(ref _ItemsSeqInput, value); }
		}

		public ObservableCollection<ItemSequenceData> ItemsSeqOutput
		{
			get { return _ItemsSeqOutput; }
			set { SetProperty(ref _ItemsSeqOutput, value); }
		}

		public ObservableCollection<ItemServoMasterStatus> ItemsMasterStatus
		{
			get { return _ItemsMasterStatus; }
			set { SetProperty(ref _ItemsMasterStatus, value); }
		}

		/// <summary>
		/// Button enable flags bound by the view. They only gate the buttons; the click handlers do
		/// not read them.
		/// </summary>
		public bool IsExecuteBtn
		{
			get { return _isExecuteBtn; }
			set { SetProperty(ref _isExecuteBtn, value); }
		}

		public bool IsFlashWriteBtn
		{
			get { return _isFlashWriteBtn; }
			set { SetProperty(ref _isFlashWriteBtn, value); }
		}

		public bool IsNetworkResetBtn
		{
			get { return _isNetworkResetBtn; }
			set { SetProperty(ref _isNetworkResetBtn, value); }
		}

		public bool IsWriteEncoderBtn
		{
			get { return _isWriteEncoderBtn; }
			set { SetProperty(ref _isWriteEncoderBtn, value); }
		}

		public bool IsDecisionBtn
		{
			get { return _isDecisionBtn; }
			set { SetProperty(ref _isDecisionBtn, value); }
		}

		public bool IsSensorAlloBtn
		{
			get { return _isSensorAlloBtn; }
			set { SetProperty(ref _isSensorAlloBtn, value); }
		}

		public bool IsExeIOSignalBtn
		{
			get { return _isExeIOSignalBtn; }
			set { SetProperty(ref _isExeIOSignalBtn, value); }
		}

		/// <summary>
		/// Bound to the panel containers. Only the Show* methods write these properties.
		/// </summary>
		public Visibility IsVisSLinkIIComSet
		{
			get { return _isVisSLinkIIComSet; }
			set { SetProperty(ref _isVisSLinkIIComSet, value); }
		}

		public Visibility IsVisEncoderAllo
		{
			get { return _isVisEncoderAllo; }
			set { SetProperty(ref _isVisEncoderAllo, value); }
		}

		public Visibility IsVisSensorDtSelect
		{
			get { return _isVisSensorDtSelect; }
			set { SetProperty(ref _isVisSensorDtSelect, value); }
		}

		public Visibility IsVisSensorDtAllo
		{
			get { return _isVisSensorDtAllo; }
			set { SetProperty(ref _isVisSensorDtAllo, value); }
		}

		public Visibility IsVisIOSignalAllo
		{
			get { return _isVisIOSignalAllo; }
			set { SetProperty(ref _isVisIOSignalAllo, value); }
		}

		/// <summary>
		/// The view reads these modify flags too, and ModifyCancel tests all three together.
		/// </summary>
		public bool IsModifyEncoderAllo
		{
			get { return _isModifyEncoderAllo; }
			set { SetProperty(ref _isModifyEncoderAllo, value); }
		}

		public bool IsModifySensorDtSelect
		{
			get { return _isModifySensorDtSelect; }
			set { SetProperty(ref _isModifySensorDtSelect, value); }
		}

		public bool IsModifySensorDtAllo
		{
			get { return _isModifySensorDtAllo; }
			set { SetProperty(ref _isModifySensorDtAllo, value); }
		}

		/// <summary>
		/// The setter replaces the list reference. Only the IsMenuSelect and MenuEnabled properties
		/// of its items are changed afterwards.
		/// </summary>
		public List<ItemSLIIMenu> MenuList
		{
			get { return _MenuList; }
			set { SetProperty(ref _MenuList, value); }
		}

		public ItemSLIIMenu SelectMenu
		{
			get { return _SelectMenu; }
			// A value with the same MenuID as the current item is ignored, so oldMenu keeps the
			// item from before. A new ID first records the current item in oldMenu and then stores
			// the new one. Null is stored without touching oldMenu, which is how ChangeMenu clears
			// the selection while a wait cursor is shown.
			set
			{
				if (value != null)
				{
					if (_SelectMenu != null && (_SelectMenu.MenuID == value.MenuID))
					{
						return;
					}
					else
					{
						oldMenu = _SelectMenu;
						SetProperty(ref _SelectMenu, value);
					}
				}
				else
				{
					SetProperty(ref _SelectMenu, value);
				}
			}
		}

		/// <summary>
		/// Title of the panel shown now. ChangeMenu copies it from the accepted menu item.
		/// </summary>
		private string _selectMenuTitle = string.Empty;
		public string SelectMenuTitle
		{
			get { return _selectMenuTitle; }
			set { SetProperty(ref _selectMenuTitle, value); }
		}

		/// <summary>
		/// The constructor loads the four arrow and gear images. The three sensor and IO images are
		/// never assigned in this class.
		/// </summary>
		private ImageSource _ImgSensorDtSelect;
		public ImageSource ImgSensorDtSelect
		{
			get { return _ImgSensorDtSelect; }
			set { SetProperty(ref _ImgSensorDtSelect, value); }
		}

		private ImageSource _ImgSensorDtAllo;
		public ImageSource ImgSensorDtAllo
		{
			get { return _ImgSensorDtAllo; }
			set { SetProperty(ref _ImgSensorDtAllo, value); }
		}

		private ImageSource _ImgIOSignalAllo;
		public ImageSource ImgIOSignalAllo
		{
			get { return _ImgIOSignalAllo; }
			set { SetProperty(ref _ImgIOSignalAllo, value); }
		}

		private ImageSource _ImgArrows;
		public ImageSource ImgArrows
		{
			get { return _ImgArrows; }
			set { SetProperty(ref _ImgArrows, value); }
		}

		private ImageSource _ImgArrowsBlue;
		public ImageSource ImgArrowsBlue
		{
			get { return _ImgArrowsBlue; }
			set { SetProperty(ref _ImgArrowsBlue, value); }
		}

		private ImageSource _ImgGear;
		public ImageSource ImgGear
		{
			get { return _ImgGear; }
			set { SetProperty(ref _ImgGear, value); }
		}

		private ImageSource _ImgGearBlue;
		public ImageSource ImgGearBlue
		{
			get { return _ImgGearBlue; }
			set { SetProperty(ref _ImgGearBlue, value); }
		}

		/// <summary>
		/// ChangeMenuEnable replaces these brushes with new SolidColorBrush objects according to
		/// whether a hub node was found.
		/// </summary>
		private SolidColorBrush _colorSensorDtSelect;
		public SolidColorBrush colorSensorDtSelect
		{
			get { return _colorSensorDtSelect; }
			set { SetProperty(ref _colorSensorDtSelect, value); }
		}

		private SolidColorBrush _colorSensorDtAllo;
		public SolidColorBrush colorSensorDtAllo
		{
			get { return _colorSensorDtAllo; }
			set { SetProperty(ref _colorSensorDtAllo, value); }
		}

		private SolidColorBrush _fontColorSensorDtSelect;
		public SolidColorBrush fontColorSensorDtSelect
		{
			get { return _fontColorSensorDtSelect; }
			set { SetProperty(ref _fontColorSensorDtSelect, value); }
		}

		/// <summary>
		/// Plain auto-property with no change notification. The constructor starts it at false.
		/// </summary>
		public bool ViewCloseFlg { get; set; }

		/// <summary>
		/// One entry per child component under the parent, with Ids counting up from 1. The
		/// execute, flash write and network reset loops walk it in order.
		/// </summary>
		private List<ItemComboInfo> _targetMasterItem = new List<ItemComboInfo>();
		public List<ItemComboInfo> TargetMasterItem
		{
			get { return _targetMasterItem; }
			set { SetProperty(ref _targetMasterItem, value); }
		}

		/// <summary>
		/// Starts at int.MaxValue converted to uint until SetMasterCombo sets it to 1. The action
		/// loops leave it at the last processed master's Id, and GetConfigErr and GetSelectMasterNm
		/// read whatever value it holds at that moment.
		/// </summary>
		private uint _selectTargetMasterVal = int.MaxValue;
		public uint SelectTargetMasterVal
		{
			get { return _selectTargetMasterVal; }
			set { SetProperty(ref _selectTargetMasterVal, value); }
		}

		/// <summary>
		/// Computed from DataModel on every read. It is Hidden while no data model exists or while
		/// command data is disabled.
		/// </summary>
		public Visibility IsCommandDataAreaVisible
		{
			get
			{
				if (DataModel == null)
				{
					return Visibility.Hidden;
				}
				else
				{
					if (DataModel.IsCommandDataEnabled)
					{
						return Visibility.Visible;
					}
					else
					{
						return Visibility.Hidden;
					}
				}
			}
		}

		/// <summary>
		/// Same rule as IsCommandDataAreaVisible, based on the data model's sequence output flag.
		/// </summary>
		public Visibility IsSequenceOutputAreaVisible
		{
			get
			{
				if (DataModel == null)
				{
					return Visibility.Hidden;
				}
				else
				{
					if (DataModel.IsSequenceOutputEnabled)
					{
						return Visibility.Visible;
					}
					else
					{
						return Visibility.Hidden;
					}
				}
			}
		}

		#region コマンド定義
		/// <summary>
		/// Each command is built on first read and cached in its field, so repeated bindings share
		/// one instance.
		/// </summary>
		private DelegateCommand loadedCommand;
		public ICommand LoadedCommand
		{
			get
			{
				if (loadedCommand == null)
				{
					// Loaded takes no argument; it resolves the owner window for later dialogs.
					loadedCommand = new DelegateCommand(Loaded);
				}
				return loadedCommand;
			}
		}

		private DelegateCommand _BtnExecuteCommand;
		public ICommand BtnExecuteCommand
		{
			get
			{
				if (_BtnExecuteCommand == null)
				{
					_BtnExecuteCommand = new DelegateCommand(ClickExecuteBtn);
				}
				return _BtnExecuteCommand;
			}
		}

		private DelegateCommand _BtnFlashWriteCommand;
		public ICommand BtnFlashWriteCommand
		{
			get
			{
				if (_BtnFlashWriteCommand == null)
				{
					_BtnFlashWriteCommand = new DelegateCommand(ClickFlashWriteBtn);
				}
				return _BtnFlashWriteCommand;
			}
		}

		private DelegateCommand _BtnNetworkResetCommand;
		public ICommand BtnNetworkResetCommand
		{
			get
			{
				if (_BtnNetworkResetCommand == null)
				{
					_BtnNetworkResetCommand = new DelegateCommand(ClickNetworkResetBtn);
				}
				return _BtnNetworkResetCommand;
			}
		}

		private DelegateCommand _BtnWriteEncoderCommand;
		public ICommand BtnWriteEncoderCommand
		{
			get
			{
				if (_BtnWriteEncoderCommand == null)
				{
					_BtnWriteEncoderCommand = new DelegateCommand(ClickWriteEncoderBtn);
				}
				return _BtnWriteEncoderCommand;
			}
		}

		private DelegateCommand _BtnDecisionCommand;
		public ICommand BtnDecisionCommand
		{
			get
			{
				if (_BtnDecisionCommand == null)
				{
					_BtnDecisionCommand = new DelegateCommand(ClickDecisionBtn);
				}
				return _BtnDecisionCommand;
			}
		}

		private DelegateCommand _BtnSensorAlloCommand;
		public ICommand BtnSensorAlloCommand
		{
			get
			{
				if (_BtnSensorAlloCommand == null)
				{
					_BtnSensorAlloCommand = new DelegateCommand(ClickSensorAlloBtn);
				}
				return _BtnSensorAlloCommand;
			}
		}

		private DelegateCommand _BtnExeIOSignalCommand;
		public ICommand BtnExeIOSignalCommand
		{
			get
			{
				if (_BtnExeIOSignalCommand == null)
				{
					_BtnExeIOSignalCommand = new DelegateCommand(ClickExeIOSignalBtn);
				}
				return _BtnExeIOSignalCommand;
			}
		}

		/// <summary>
		/// The four selection commands below only raise modify flags. The actual row updates come
		/// through the public *Changed handlers.
		/// </summary>
		private DelegateCommand _EnAlloSelectedCommand;
		public ICommand EnAlloSelectedCommand
		{
			get
			{
				if (_EnAlloSelectedCommand == null)
				{
					_EnAlloSelectedCommand = new DelegateCommand(ChangeEncoderAllo);
				}
				return _EnAlloSelectedCommand;
			}
		}

		/// <summary>
		/// The generic command passes the selected combo item, which ChangeRes does not use.
		/// </summary>
		private DelegateCommand<ItemComboInfo> _ResSelectedCommand;
		public ICommand ResSelectedCommand
		{
			get
			{
				if (_ResSelectedCommand == null)
				{
					_ResSelectedCommand = new DelegateCommand<ItemComboInfo>(ChangeRes);
				}
				return _ResSelectedCommand;
			}
		}

		private DelegateCommand _CmdSelectedCommand;
		public ICommand CmdSelectedCommand
		{
			get
			{
				if (_CmdSelectedCommand == null)
				{
					_CmdSelectedCommand = new DelegateCommand(ChangeCmd);
				}
				return _CmdSelectedCommand;
			}
		}

		private DelegateCommand _SDAlloSelectedCommand;
		public ICommand SDAlloSelectedCommand
		{
			get
			{
				if (_SDAlloSelectedCommand == null)
				{
					_SDAlloSelectedCommand = new DelegateCommand(ChangeSensorDtAllo);
				}
				return _SDAlloSelectedCommand;
			}
		}

		#endregion コマンド

		/// <summary>
		/// The order of steps matters here. DataModel must exist before SigmaLinkIIBegin and every
		/// load. SetMasterCombo must run before GetConfigErr, which reads SelectTargetMasterVal.
		/// CreateMenuList must run before ChangeMenuEnable, which dereferences menu entries by ID.
		/// </summary>
		public SigmaLinkIIGridViewModel(IUnityContainer container,
			uint axisCompId,
			SigmaLinkIIMainView mainView)
		{
			// All services come from the container passed in. The same container is also kept in
			// _container for the data model and the dialog view models.
			this._eventAggregator = container.Resolve<IEventAggregator>();
			this._componentService = container.Resolve<IComponentService>();
			this._funcCallService = container.Resolve<IFunctionService>();
			this._resourceService = container.Resolve<IResourceService>();
			this._appInfoService = container.Resolve<IApplicationInfoService>();
			this._container = container;
			this._functionServo = container.Resolve<IFunctionServo>();
			this._pwService = container.Resolve<IProgressWindowService>();
			this._messageBoxService = container.Resolve<IMessageBoxService>();
			this._errorService = container.Resolve<IErrorService>();

			// The axis ID is stored before the data model is created, because the data model and
			// every later lookup use it.
			this.m_AxisCompID = axisCompId;
			this.SigmaLinkIIMView = mainView;
			DataModel = new SigmaLinkIIDataModel(_container, m_AxisCompID);
			// The axis ID is passed both to the constructor and to SetAxisCompID; the lock call
			// below then covers every child component of the axis's parent.
			DataModel.SetAxisCompID(m_AxisCompID);
			// 軸の機能をロックし、関数起動専用モードにする（Disposeで戻す）
			DataModel.SigmaLinkIIBegin(_componentService.GetComponentList(_componentService.GetComponentParentID(m_AxisCompID)));

			// The servo info item is added to ItemsSrvoInfo, and its ServoNode collection becomes
			// ItemsNodeInfo, so both grids show data owned by the same object until an action
			// replaces ItemsNodeInfo.
			ItemServoInfo tmpItem = DataModel.GetServoInfo(m_AxisCompID);
			ItemsSrvoInfo.Add(tmpItem);
			ItemsNodeInfo = tmpItem.ServoNode;
			SetMasterCombo();

			// Only the semi encoder grid is loaded at startup. ItemsFullEncoder keeps its empty
			// initial collection in this class.
			ItemsSemiEncoder = DataModel.GetSemiEncoderInfo(m_AxisCompID);

			uint ParentID = _componentService.GetComponentParentID(m_AxisCompID);
			// 子コンポーネント数
			List<uint> comList = _componentService.GetComponentList(ParentID);

			// The second argument here is 0. The same value is used after a network reset, while
			// execute passes 1 and flash write passes 2.
			ItemsMasterStatus = DataModel.GetMasterStatusInfo(m_AxisCompID, 0);

			// All seven button flags start enabled. The checks further down and the Show* methods
			// switch some of them off.
			ViewCloseFlg = false;
			IsExecuteBtn = true;
			IsFlashWriteBtn = true;
			IsNetworkResetBtn = true;
			IsWriteEncoderBtn = true;
			IsDecisionBtn = true;
			IsSensorAlloBtn = true;
			IsExeIOSignalBtn = true;

			// The images are loaded from the module assembly's Images folder through
			// GetImageSource.
			ImgArrows = GetImageSource("arrows.bmp");
			ImgArrowsBlue = GetImageSource("arrows_blue.bmp");
			ImgGear = GetImageSource("gear.bmp");
			ImgGearBlue = GetImageSource("gear_blue.bmp");

			// Holders for the configuration error read just below. GetConfigErr sets err to 0
			// before asking the data model.
			UInt64 err = 0;
			string errNm = string.Empty;

			// コンフィギュレーション異常の取得
			GetConfigErr(ref err, ref errNm);
			// A nonzero code after GetConfigErr shows the startup error with errNm as the format
			// argument. That argument is empty when the data model returned no name.
			if (err != 0)
			{
				string errmsg = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_STARTUP"), errNm);
				_messageBoxService.ShowMsg(errmsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

			// The flash-write button is enabled first and switched off only when
			// ChkSigmaLINK2Enable fails, after a warning. The same block runs again after execute
			// and after network reset.
			IsFlashWriteBtn = true;
			if (!DataModel.ChkSigmaLINK2Enable())
			{
				string msg = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ALARM_BOOSTERUNIT_NOT_CONNECT"));
				_messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				IsFlashWriteBtn = false;
			}

			// CreateMenuList also shows the first panel through ChangeMenu(0).
			CreateMenuList();

			// The menu entries must exist before this call, because it looks them up by ID and
			// writes MenuEnabled.
			ChangeMenuEnable();
		}

		/// <summary>
		/// Runs in two passes over every master. First, CheckSelfconfig must succeed and report
		/// setInfo true for all masters. Only then is SetConfigReq with argument 1 sent to each
		/// one. Any answer but No starts the work. After the passes, node info, the flash-write
		/// button, master status and menu enablement are reloaded whatever the outcome.
		/// </summary>
		private void ClickExecuteBtn()
		{
			bool error = false;
			string masterNm = string.Empty;
			string promptText = this._resourceService.GetResourceString(_resxName, "MSG_CONFI_EXECUTE");
			DialogResult execConfirmRslt = _messageBoxService.ShowMsg(promptText, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
			if (execConfirmRslt != DialogResult.No)
			{
				// マウスカーソルを砂時計にする
				Cursor defCursor = Mouse.OverrideCursor;
				// The previous override cursor is kept in defCursor and restored later only if the
				// wait cursor is still in place.
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				// The progress window stays open through both passes, so messages shown inside the
				// loops appear while it is still open.
				this._pwService.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
				this._pwService.ShowProgressWindow();

				// マスタの数だけループ
				foreach (var item in TargetMasterItem)
				{
					// The loop variable is written into SelectTargetMasterVal, so after the loop
					// the property points at the last master reached.
					SelectTargetMasterVal = item.Id;
					masterNm = item.Name;
					bool setInfo = false;
					// A failed call stops the check without a message. A successful call with
					// setInfo false names the master in a message. In both cases no master
					// receives the request.
					if (!DataModel.CheckSelfconfig(m_AxisCompID, SelectTargetMasterVal, ref setInfo))
					{
						error = true;
						break;
					}
					// Example: with masters 1 and 2, if master 2 reports setInfo false, master 1
					// passed its check but SetConfigReq is sent to neither.
					if (!setInfo)
					{
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_EXECUTE"), masterNm);
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						error = true;
						break;
					}
				}
				//エラーが出ていなければ次の処理を行う
				if (!error)
				{
					foreach (var item in TargetMasterItem)
					{
						SelectTargetMasterVal = item.Id;
						masterNm = item.Name;
						UInt64 ErrVal = 0;
						// A false return breaks out of the loop with error set and no message,
						// leaving the remaining masters without the request.
						bool resFlag = DataModel.SetConfigReq(m_AxisCompID, SelectTargetMasterVal, 1, ref ErrVal);
						if (!resFlag)
						{
							error = true;
							break;
						}
						// When the request reports 0xFFFF, the configuration error code is read,
						// named and shown for this master. Unlike a failed call, this does not
						// break the loop, so later masters still receive the request.
						if (ErrVal == 0xFFFF)
						{
							UInt64 configErr = 0;
							string configErrNm = string.Empty;
							// If even the error read fails, the loop stops without a message.
							if (!DataModel.GetConfigErr(m_AxisCompID, SelectTargetMasterVal, ref configErr))
							{
								error = true;
								break;
							}
							configErrNm = string.Empty;
							DataModel.GetConfigErrNm(m_AxisCompID, configErr, ref configErrNm);
							if (!string.IsNullOrEmpty(configErrNm))
							{
								// A name is combined with the code, for example "0x0005 : N". An
								// empty name is passed through unchanged, so the message then
								// carries neither code nor name.
								configErrNm = string.Format(_errFormat,
									string.Format(_errCdFormat, configErr),
									configErrNm);
							}
							promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_EXECUTE"), 
								masterNm, 
								configErrNm);
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							error = true;
						}
					}
				}

				// The argument 1 is passed on every close in this class.
				this._pwService.CloseProgressWindow(1);

				// The test compares with the wait cursor itself, so a cursor that something else
				// set in the meantime is left alone.
				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}

				// The completion message appears only when both passes finished without error or
				// 0xFFFF result.
				if (!error)
				{
					// 「構成が完了しました。」とポップアップ
					promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_EXECUTE");
					_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				}

				// コンポーネント情報を丸ごと取る
				// マウスカーソルを砂時計にする
				defCursor = Mouse.OverrideCursor;
				// The wait cursor is shown again for the reload, which runs after errors as well.
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				ObservableCollection<ItemServoNodeInfo> ItemNodes = new ObservableCollection<ItemServoNodeInfo>();
				// UpdateNodeInfo fills a fresh collection, which then replaces ItemsNodeInfo so
				// that the grid binds to the new one.
				DataModel.UpdateNodeInfo(m_AxisCompID, ref ItemNodes);
				ItemsNodeInfo = ItemNodes;

				// ライトボタンの表示
				IsFlashWriteBtn = true;
				// The flash-write button is re-enabled and re-checked, because the configuration
				// just sent can change the result of ChkSigmaLINK2Enable.
				if (!DataModel.ChkSigmaLINK2Enable())
				{
					string msg = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ALARM_BOOSTERUNIT_NOT_CONNECT"));
					_messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					IsFlashWriteBtn = false;
				}

				// Master status is reloaded with argument 1 after execute.
				ItemsMasterStatus = DataModel.GetMasterStatusInfo(m_AxisCompID, 1);

				// Menu enablement depends on node data that the execute may have changed, so it is
				// recomputed here.
				ChangeMenuEnable();

				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}
			}
		}

		/// <summary>
		/// Follows the same two-pass pattern as ClickExecuteBtn, with CheckFlashWrite as the check
		/// and SetComSetSave with argument 1 as the write. Unlike execute, it does not re-check
		/// ChkSigmaLINK2Enable afterwards, and it reloads master status with argument 2.
		/// </summary>
		private void ClickFlashWriteBtn()
		{
			bool error = false;
			string masterNm = string.Empty;
			string Text = this._resourceService.GetResourceString(_resxName, "MSG_CONFI_SERVO_FLASH_WRITE");
			DialogResult execConfirmRslt = _messageBoxService.ShowMsg(Text, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
			if(execConfirmRslt != DialogResult.No)
			{
				// マウスカーソルを砂時計にする
				Cursor defCursor = Mouse.OverrideCursor;
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				this._pwService.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
				this._pwService.ShowProgressWindow();

				// マスタの数だけループ
				foreach (var item in TargetMasterItem)
				{
					SelectTargetMasterVal = item.Id;
					masterNm = item.Name;
					bool setInfo = false;
					// A failed check stops silently. A setInfo of false names the master. Either
					// way, no master is written.
					if (!DataModel.CheckFlashWrite(m_AxisCompID, SelectTargetMasterVal, ref setInfo))
					{
						error = true;
						break;
					}
					if (!setInfo)
					{
						Text = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_SERVO_FLASH_WRITE"), masterNm);
						_messageBoxService.ShowMsg(Text, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						error = true;
						break;
					}

				}

				//エラーが出ていなければ次の処理を行う
				if (!error)
				{
					foreach (var item in TargetMasterItem)
					{
						SelectTargetMasterVal = item.Id;
						masterNm = item.Name;
						UInt64 ErrVal = 0;
						// A false return breaks out of the loop without a message. A 0xFFFF result
						// reports the configuration error and continues with the next master.
						bool resFlag = DataModel.SetComSetSave(m_AxisCompID, SelectTargetMasterVal, 1, ref ErrVal);
						if (!resFlag)
						{
							error = true;
							break;
						}
						if (ErrVal == 0xFFFF)
						{
							UInt64 configErr = 0;
							string configErrNm = string.Empty;
							if (!DataModel.GetConfigErr(m_AxisCompID, SelectTargetMasterVal, ref configErr))
							{
								error = true;
								break;
							}
							configErrNm = string.Empty;
							DataModel.GetConfigErrNm(m_AxisCompID, configErr, ref configErrNm);
							if (!string.IsNullOrEmpty(configErrNm))
							{
								// Same formatting as in ClickExecuteBtn: a code of 0x10 with name
								// N reads "0x0010 : N".
								configErrNm = string.Format(_errFormat,
									string.Format(_errCdFormat, configErr),
									configErrNm);
							}
							Text = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_SERVO_FLASH_WRITE"), 
								masterNm, 
								configErrNm);
							_messageBoxService.ShowMsg(Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							error = true;
						}
					}
				}

				this._pwService.CloseProgressWindow(1);

				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}

				if (!error)
				{
					Text = this._resourceService.GetResourceString(_resxName, "MSG_COMP_SERVO_FLASH_WRITE");
					_messageBoxService.ShowMsg(Text, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				}

				// コンポーネント情報を丸ごと取る
				// マウスカーソルを砂時計にする
				defCursor = Mouse.OverrideCursor;
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				ObservableCollection<ItemServoNodeInfo> ItemNodes = new ObservableCollection<ItemServoNodeInfo>();
				// The node grid, master status and menu enablement are refreshed after every
				// confirmed write, even after an error.
				DataModel.UpdateNodeInfo(m_AxisCompID, ref ItemNodes);
				ItemsNodeInfo = ItemNodes;

				ItemsMasterStatus = DataModel.GetMasterStatusInfo(m_AxisCompID, 2);

				ChangeMenuEnable();

				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}
			}
		}

		/// <summary>
		/// Opens the reset selection dialog first and returns unless the reset was chosen. It then
		/// checks every master with CheckSelfconfig, sends SetComSetSave with argument 2 to each,
		/// and runs the resets only if all of that succeeded. The refresh at the end runs whenever
		/// the dialog was confirmed, even after errors.
		/// </summary>
		private void ClickNetworkResetBtn()
		{
			bool error = false;
			bool bMasterReset = false;
			string masterNm = string.Empty;
			string promptText = string.Empty;
			bool togetherReSet = false;
			UInt32 parentID = 0;

			// 接続MP取得
			var MPAxisIDs = _componentService.GetComponentAxisInfo(m_AxisCompID).servo;
			List<uint> comList = new List<uint>();

			// ネットワークリセット選択ダイアログ表示
			NetworkReSetSelectViewModel viewModel = new NetworkReSetSelectViewModel(this._container, DataModel);
			// The dialog is modal and owned by the window that Loaded found. The view model
			// reports which button closed it.
			using (var dlg = new NetworkReSetSelect(viewModel))
			{
				dlg.Owner = this._OwnerWindow;
				dlg.ShowDialog();

				// Returning here skips the progress window and the refresh, so nothing is changed
				// on cancel.
				if (viewModel.ClickCancel == true)
				{
					// キャンセルの場合
					return;
				}

				// Closing the dialog without pressing reset also returns without doing anything.
				if (viewModel.ClickReSet == false || viewModel.ClickCancel == true)
				{
					// 画面起動フラグがオフなら処理行わない
					return;
				}
			}

			// マウスカーソルを砂時計にする
			Cursor defCursor = Mouse.OverrideCursor;
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
			string promptText2 = this._resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
			// Unlike execute and flash write, the progress window carries the shared reset text
			// from the infrastructure resources.
			this._pwService.CreateProgressWindow(ProgressType.SERVO, promptText2, false, false, false);
			this._pwService.ShowProgressWindow();
			// マスタの数だけループ
			foreach (var item in TargetMasterItem)
			{
				SelectTargetMasterVal = item.Id;
				masterNm = item.Name;
				bool setInfo = false;
				// This uses the same self-configuration check as execute, with the reset-specific
				// not-feasible message.
				if (!DataModel.CheckSelfconfig(m_AxisCompID, SelectTargetMasterVal, ref setInfo))
				{
					error = true;
					break;
				}

				if (!setInfo)
				{
					promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_RESET"), masterNm);
					_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					error = true;
					break;
				}

			}

			//エラーが出ていなければ次の処理を行う
			if (!error)
			{
				foreach (var item in TargetMasterItem)
				{
					SelectTargetMasterVal = item.Id;
					masterNm = item.Name;
					UInt64 ErrVal = 0;
					// The argument 2 distinguishes this write from the flash write, which sends 1
					// to the same method.
					bool resFlag = DataModel.SetComSetSave(m_AxisCompID, SelectTargetMasterVal, 2, ref ErrVal);
					if (!resFlag)
					{
						error = true;
						break;
					}
					// A 0xFFFF result sets error, so the reset step below is skipped, but the loop
					// still continues with the remaining masters.
					if (ErrVal == 0xFFFF)
					{
						UInt64 configErr = 0;
						string configErrNm = string.Empty;
						// エラー通知
						if (!DataModel.GetConfigErr(m_AxisCompID, SelectTargetMasterVal, ref configErr))
						{
							error = true;
							break;
						}
						configErrNm = string.Empty;
						DataModel.GetConfigErrNm(m_AxisCompID, configErr, ref configErrNm);
						if (!string.IsNullOrEmpty(configErrNm))
						{
							configErrNm = string.Format(_errFormat,
								string.Format(_errCdFormat, configErr),
								configErrNm);
						}
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_RESET"), 
							masterNm, 
							configErrNm);
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						error = true;
					}
				}

				// エラーが出ていなければ次の処理を行う
				if (!error)
				{
					// ネットワークリセットの実行
					parentID = _componentService.GetComponentParentID(m_AxisCompID);
					// 親コンポーネントに紐づく子コンポーネント数
					comList = _componentService.GetComponentList(parentID);

					// 複合リセットの判定
					togetherReSet = DataModel.SResetSupport(parentID);
					// SResetSupport decides whether any reset runs at all.
					// CheckMpMlinkResetNecessary decides whether a master-link reset over all
					// child components follows the software reset.
					bMasterReset = DataModel.CheckMpMlinkResetNecessary(parentID);

					// 複合リセットが実行可能な場合
					if (togetherReSet)
					{
						// The software reset is addressed through this screen's axis ID, while the
						// master-link reset takes the list of all child components.
						bool resFlag = DataModel.ExecuteSoftwareReset(m_AxisCompID);
						//MPのリセットが必要な場合
						if (bMasterReset)
						{
							// resFlag is overwritten here, so when both resets run, only the
							// master-link reset's result decides error.
							resFlag = DataModel.ExecuteMPlinkReset(comList);
						}
						// The USB device update runs only after a successful reset and only when
						// the parent is connected by USB. When reset support is missing, no reset
						// runs and the completion message still follows.
						if (!resFlag)
						{
							error = true;
						}
						// 本体のUSBの設定変更の場合コネクトUSBデバイスを更新
						if (resFlag && _componentService.GetComponentDeviceType(parentID) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
						{
							// コネクトUSBデバイスを更新し、S-Linkカード検出、ソフトリセットを実施
							_functionServo.YeConnectUSBDeviceUpdateIF(0);
						}
					}
				}
			}

			// The progress window closes before the completion message, so that message never
			// overlaps it.
			this._pwService.CloseProgressWindow(1);
			// この時点で砂時計の解除
			if (Mouse.OverrideCursor == System.Windows.Input.Cursors.Wait)
			{
				Mouse.OverrideCursor = defCursor;
			}

			if (!error)
			{
				promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_RESET");
				_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}

			// コンポーネント情報を丸ごと取る
			// マウスカーソルを砂時計にする
			defCursor = Mouse.OverrideCursor;
			Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
			ObservableCollection<ItemServoNodeInfo> ItemNodes = new ObservableCollection<ItemServoNodeInfo>();
			DataModel.UpdateNodeInfo(m_AxisCompID, ref ItemNodes);
			// The node grid is replaced by the freshly read collection, as in the other actions.
			ItemsNodeInfo = ItemNodes;

			// ライトボタンの表示
			IsFlashWriteBtn = true;
			// The same flash-write availability check as at startup, because a reset can change
			// the layer configuration.
			if (!DataModel.ChkSigmaLINK2Enable())
			{
				string msg = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ALARM_BOOSTERUNIT_NOT_CONNECT"));
				_messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				IsFlashWriteBtn = false;
			}

			// Master status is reloaded with argument 0, the same value as at startup.
			ItemsMasterStatus = DataModel.GetMasterStatusInfo(m_AxisCompID, 0);

			ChangeMenuEnable();

			if (Mouse.OverrideCursor == Cursors.Wait)
			{
				Mouse.OverrideCursor = defCursor;
			}
		}

		/// <summary>
		/// Writes the semi and full encoder grids in one call after the servo state check, then
		/// runs the resets if the parent supports them. The wait cursor is set even when the answer
		/// is No, and the finally block restores it in every case, including when an exception is
		/// thrown.
		/// </summary>
		private void ClickWriteEncoderBtn()
		{
			bool error = false;
			bool needReset = false;
			string promptText = string.Empty;
			string masterNm = string.Empty;

			bool togetherReSet = false;
			bool bMasterReset = false;

			var yesNo = this._resourceService.GetResourceString(_resxName, "MSG_CONFI_WRITE_ENCODER");

			// Any answer other than No proceeds, so closing the box without choosing counts as
			// Yes.
			var res = _messageBoxService.ShowMsg(yesNo, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);


			// マウスカーソルを砂時計にする
			Cursor defCursor = Mouse.OverrideCursor;
			try
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				if (res != DialogResult.No)
				{
					this._pwService.CreateProgressWindow(ProgressType.SERVO, this._resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION"));
					this._pwService.ShowProgressWindow();

					bool writeEnable = false;
					// CheckServoOn must succeed and report writeEnable true. A failed call ends
					// with error set and no message, and a false flag shows the not-feasible
					// message.
					if (!DataModel.CheckServoOn(m_AxisCompID, ref writeEnable))
					{
						error = true;
					}
					else if (!writeEnable)
					{
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_WRITE_ENCODER"));
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						error = true;
					}
					else if (!error)
					{
						// Both encoder collections are passed as they stand in the grids,
						// including edits made through SemiEncoderChanged and FullEncoderChanged.
						if (!DataModel.WriteEncoderPrm(m_AxisCompID, ItemsSemiEncoder, ItemsFullEncoder))
						{
							promptText = this._resourceService.GetResourceString(_resxName, "MSG_ERR_WRITE_ENCODER");
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							error = true;
						}
						else
						{
							UInt32 parentID = _componentService.GetComponentParentID(m_AxisCompID);
							// 親コンポーネントに紐づく子コンポーネント数
							List<uint> comList = _componentService.GetComponentList(parentID);

							// needReset holds SResetSupport's answer. It selects both whether the
							// resets run and which completion message appears.
							needReset = DataModel.SResetSupport(parentID);
							bMasterReset = DataModel.CheckMpMlinkResetNecessary(parentID);


							if (needReset)
							{
								bool reset = DataModel.ExecuteSoftwareReset(m_AxisCompID);
								//MPのリセットが必要な場合
								if (bMasterReset)
								{
									// When both resets run, the master-link result replaces the
									// software reset result.
									reset = DataModel.ExecuteMPlinkReset(comList);
								}
								if (!reset)
								{
									error = true;
									// A failed reset shows the same error text as a failed write.
									promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_WRITE_ENCODER"));
									_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								}
								// 本体のUSBの設定変更の場合コネクトUSBデバイスを更新
								else if (_componentService.GetComponentDeviceType(parentID) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
								{
									// コネクトUSBデバイスを更新し、S-Linkカード検出、ソフトリセットを実施
									_functionServo.YeConnectUSBDeviceUpdateIF(0);
								}
							}
							else
							{
								needReset = false;
							}
						}
					}

					this._pwService.CloseProgressWindow(1);

					// With a supported reset, the normal completion message is shown; without one,
					// the _RESET variant is shown. Both clear IsModifyEncoderAllo so that
					// switching panels no longer prompts. Any error suppresses both messages.
					if (needReset)
					{
						if (!error)
						{
							promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_WRITE_ENCODER");
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
							IsModifyEncoderAllo = false;
						}
					}
					else if (!error)
					{
						if (!error)
						{
							promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_WRITE_ENCODER_RESET");
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
							IsModifyEncoderAllo = false;
						}
					}
				}
			}
			finally
			{
				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}
			}
		}

		/// <summary>
		/// Saves the resource and command sensor selections from ItemsResData and ItemsCmdData,
		/// using the same check, save and reset sequence as ClickWriteEncoderBtn. A No answer
		/// returns before the cursor is touched.
		/// </summary>
		private void ClickDecisionBtn()
		{
			bool error = false;
			bool needReset = false;
			string promptText = string.Empty;

			bool togetherReSet = false;
			bool bMasterReset = false;

			string Text = this._resourceService.GetResourceString(_resxName, "MSG_CONFI_SENSOR_SEL");
			DialogResult res = _messageBoxService.ShowMsg(Text, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
			if (res == DialogResult.No)
			{
				return;
			}
			// マウスカーソルを砂時計にする
			Cursor defCursor = Mouse.OverrideCursor;
			try
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				if (res != DialogResult.No)
				{
					this._pwService.CreateProgressWindow(ProgressType.SERVO, this._resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION"));
					this._pwService.ShowProgressWindow();

					bool writeEnable = false;
					if (!DataModel.CheckServoOn(m_AxisCompID, ref writeEnable))
					{
						error = true;
					}
					else if (!writeEnable)
					{
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_SENSOR_SEL"));
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						error = true;
					}
					else if (!error)
					{
						// Both collections go to the data model together; command rows are passed
						// even when command data is disabled.
						if (!DataModel.SaveSensorSelectData(m_AxisCompID, ItemsResData, ItemsCmdData))
						{
							error = true;
							promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_SENSOR_SEL"));
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						}
						else
						{
							UInt32 parentID = _componentService.GetComponentParentID(m_AxisCompID);
							// 親コンポーネントに紐づく子コンポーネント数
							List<uint> comList = _componentService.GetComponentList(parentID);

							// Reset support for the parent decides the reset step and later the
							// reload and message choice.
							needReset = DataModel.SResetSupport(parentID);
							bMasterReset = DataModel.CheckMpMlinkResetNecessary(parentID);
							if (needReset)
							{
								bool reset = DataModel.ExecuteSoftwareReset(m_AxisCompID);
								//MPのリセットが必要な場合
								if (bMasterReset)
								{
									reset = DataModel.ExecuteMPlinkReset(comList);
								}
								if (!reset)
								{
									error = true;
									promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_SENSOR_SEL"));
									_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								}
								// 本体のUSBの設定変更の場合コネクトUSBデバイスを更新
								else if (_componentService.GetComponentDeviceType(parentID) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
								{
									// コネクトUSBデバイスを更新し、S-Linkカード検出、ソフトリセットを実施
									_functionServo.YeConnectUSBDeviceUpdateIF(0);
								}
							}
							else
							{
								needReset = false;
							}
						}
					}

				}

				this._pwService.CloseProgressWindow(1);

				// The grids are reloaded only after a supported reset, and then even when that
				// reset failed. Command data is reloaded only when it is enabled; otherwise
				// ItemsCmdData keeps its rows.
				if (needReset)
				{
					bool bool1 = false;
					bool bool2 = false;
					ItemsResData = DataModel.GetResDataInfo(m_AxisCompID, ref bool1);
					if (DataModel.IsCommandDataEnabled)
					{
						ItemsCmdData = DataModel.GetCmdDataInfo(m_AxisCompID, ref bool2);
					}
					// The decision button is recomputed from the reloaded rows through the
					// sentinel count in SetWriteBtnSensorSel.
					SetWriteBtnSensorSel();

					if (!error)
					{
						promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_SENSOR_SEL");
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						// Only IsModifySensorDtSelect is cleared. Encoder and allocation edits
						// keep their flags.
						IsModifySensorDtSelect = false;
					}
				}
				else if (!error)
				{
					if (!error)
					{
						promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_SENSOR_SEL_RESET");
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						IsModifySensorDtSelect = false;
					}
				}
			}
			finally
			{
				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}
			}
		}

		/// <summary>
		/// Saves resource, command, sequence input and sequence output rows together with
		/// SaveSensorAlloData, then runs the resets as in the other write buttons. A successful
		/// finish clears all three modify flags, because the allocation write covers the selection
		/// data as well.
		/// </summary>
		private void ClickSensorAlloBtn()
		{
			bool error = false;
			bool resetNecessary = false;
			string promptText = string.Empty;
			bool togetherReSet = false;
			bool bMasterReset = false;

			string Text = this._resourceService.GetResourceString(_resxName, "MSG_CONFI_SENSOR_ALLO");
			DialogResult res = _messageBoxService.ShowMsg(Text, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
			if (res == DialogResult.No)
			{
				return;
			}
			// マウスカーソルを砂時計にする
			Cursor defCursor = Mouse.OverrideCursor;
			try
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
				if (res != DialogResult.No)
				{
					this._pwService.CreateProgressWindow(ProgressType.SERVO, this._resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION"));
					this._pwService.ShowProgressWindow();

					bool writeEnable = false;
					// This uses the same servo-state precondition as the encoder and sensor
					// selection writes, with the allocation-specific not-feasible message.
					if (!DataModel.CheckServoOn(m_AxisCompID, ref writeEnable))
					{
						error = true;
					}
					else if (!writeEnable)
					{
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_SENSOR_ALLO"));
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						error = true;
					}
					else if (!error)
					{
						if (!DataModel.SaveSensorAlloData(m_AxisCompID, ItemsResData, ItemsCmdData, ItemsSeqInput, ItemsSeqOutput))
						{
							error = true;
							promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_SENSOR_ALLO"));
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							error = true;
						}
						else
						{
							UInt32 parentID = _componentService.GetComponentParentID(m_AxisCompID);
							// 親コンポーネントに紐づく子コンポーネント数
							List<uint> comList = _componentService.GetComponentList(parentID);

							// resetNecessary is SResetSupport's answer and decides the reload and
							// message below.
							resetNecessary = DataModel.SResetSupport(parentID);
							bMasterReset = DataModel.CheckMpMlinkResetNecessary(parentID);

							if (resetNecessary)
							{
								bool reset = DataModel.ExecuteSoftwareReset(m_AxisCompID);
								//MPのリセットが必要な場合
								if (bMasterReset)
								{
									// When both resets run, the master-link result replaces the
									// software reset result.
									reset = DataModel.ExecuteMPlinkReset(comList);
								}
								if (!reset)
								{
									error = true;
									promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_SENSOR_ALLO"));
									_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								}
								// 本体のUSBの設定変更の場合コネクトUSBデバイスを更新
								else if (_componentService.GetComponentDeviceType(parentID) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
								{
									// コネクトUSBデバイスを更新し、S-Linkカード検出、ソフトリセットを実施
									_functionServo.YeConnectUSBDeviceUpdateIF(0);
								}
							}
							else
							{
								resetNecessary = false;
							}
						}
					}

				}

				this._pwService.CloseProgressWindow(1);

				// After a supported reset, all four grids are reloaded. Command and sequence
				// output rows are reloaded only when their features are enabled. Both button
				// helpers then recompute their flags.
				if (resetNecessary)
				{
					bool bool1 = true;
					bool bool2 = true;
					bool bool3 = true;
					bool bool4 = true;
					ItemsResData = DataModel.GetResDataInfo(m_AxisCompID, ref bool1);
					if (DataModel.IsCommandDataEnabled)
					{
						ItemsCmdData = DataModel.GetCmdDataInfo(m_AxisCompID, ref bool2);
					}
					ItemsSeqInput = DataModel.GetSeqInputInfo(m_AxisCompID, ref bool3);
					if (DataModel.IsSequenceOutputEnabled)
					{
						ItemsSeqOutput = DataModel.GetSeqOutputInfo(m_AxisCompID, ref bool4);
					}
					SetWriteBtnSensorSel();
					SetWriteBtnSensorAllo();

					if (!error)
					{
						promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_SENSOR_ALLO");
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						// All three modify flags are cleared, so a later panel switch no longer
						// prompts.
						IsModifySensorDtAllo = false;
						IsModifyEncoderAllo = false;
						IsModifySensorDtSelect = false;
					}
				}
				else if (!error)
				{
					if (!error)
					{
						promptText = this._resourceService.GetResourceString(_resxName, "MSG_COMP_SENSOR_ALLO_RESET");
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						IsModifySensorDtAllo = false;
						IsModifyEncoderAllo = false;
						IsModifySensorDtSelect = false;
					}
				}
			}
			finally
			{
				if (Mouse.OverrideCursor == Cursors.Wait)
				{
					Mouse.OverrideCursor = defCursor;
				}
			}
		}

		/// <summary>
		/// Builds an axis list with IO signal usage state from regSeq and skips the dialog when
		/// every axis already uses it. Otherwise it lets the user pick one axis or all axes, turns
		/// on IO signal mode for them, and runs the resets. The IO signal function starts only
		/// after a supported reset; without reset support, a completion message is shown instead.
		/// </summary>
		private void ClickExeIOSignalBtn()
		{
			bool error = false;
			bool reset = true;
			bool reNeedSupport = false;
			bool reNeedMpReset = false;
			// 親コンポーネントに所属するシグマ２軸数により処理遷移
			UInt32 parentID = _componentService.GetComponentParentID(m_AxisCompID);
			List<uint> comList = _componentService.GetComponentList(parentID);
			UInt32 select = 0;

			// regSeq is filled by the data model and read in step with comList below, by position.
			List<bool> regSeq = new List<bool>();
			string promptText = string.Empty;

			// IO信号使用設定の有無をMPから取得（使用している場合true）
			error = DataModel.GetSigmaLinkIIUseSeq(m_AxisCompID, ref regSeq);
			// Here error carries success: it holds GetSigmaLinkIIUseSeq's result, and a false
			// value ends the method with no message.
			if (!error)
			{
				// エラー
				return;
			}

			List<ItemComboInfo> IOSigAxisInfo = new List<ItemComboInfo>();
			ItemComboInfo item = new ItemComboInfo();
			bool allAxisFlg = true;
			string axisNm = string.Empty;

			// With a single child component, the combo holds just that axis. Its No is 1 when
			// regSeq marks it in use, which also skips the dialog, and 2 otherwise.
			if (comList.Count == 1)
			{
				DataModel.GetAxisName(comList[0], ref axisNm);
				item.Id = comList[0];
				item.Name = axisNm;

				// If regSeq is empty, No keeps its default and allAxisFlg stays true, so the
				// dialog is still shown.
				if (regSeq.Count > 0)
				{
					if (regSeq[0])
					{
						item.No = 1;
						allAxisFlg = false;
					}
					else
					{
						item.No = 2;
					}

				}
				IOSigAxisInfo.Add(item);
			}
			else
			{
				// With several axes, an all-axes entry comes first. Example: three axes with
				// regSeq true, false, true give conNum 2 and NotconNum 1, so No is 3 and the
				// dialog is shown. Three true flags give No 1 and skip the dialog. With no child
				// components, both counts are 0, which equals comList.Count, so No is 1 and the
				// dialog is skipped.
				item = new ItemComboInfo();
				// 0xFFFF is the Id that the change loop below treats as every axis.
				item.Id = 0xFFFF;
				item.Name = this._resourceService.GetResourceString(_resxName, "COMBO_SUB2_ALL_AXIS");
				// 使用中の軸
				int conNum = 0;
				int NotconNum = 0;
				foreach (var seq in regSeq)
				{
					if (!seq)
					{
						NotconNum++;
					}
					else
					{
						conNum++;
					}
				}
				if (comList.Count == conNum)
				{
					item.No = 1;
					allAxisFlg = false;
				}
				else if (comList.Count == NotconNum)
				{
					item.No = 2;
				}
				else
				{
					item.No = 3;
				}
				IOSigAxisInfo.Add(item);

				int i = 0;
				foreach (var comp in comList)
				{
					item = new ItemComboInfo();
					axisNm = string.Empty;
					DataModel.GetAxisName(comp, ref axisNm);
					item.Id = comp;
					item.Name = axisNm;

					// Per-axis rows take 1 or 2 from regSeq by position. Rows beyond regSeq's
					// length keep the default No.
					if (regSeq.Count > i)
					{
						if (regSeq[i])
						{
							item.No = 1;
						}
						else
						{
							item.No = 2;
						}

					}
					IOSigAxisInfo.Add(item);
					i++;
				}
			}

			// When allAxisFlg is false, the dialog and all writes are skipped, and the method goes
			// straight to the IOSignalSupport step with error and reset both still true.
			if (allAxisFlg)
			{
				// IO信号【軸選択】画面表示
				AxisSelectViewModel viewModelMD = new AxisSelectViewModel(this._container, DataModel);
				viewModelMD.AxisItem = IOSigAxisInfo;
				// The preselected entry is the one whose Id equals the first child component. With
				// several axes this is the first per-axis row, not the all-axes row. If no entry
				// matches, SelectAxis is null and the next line throws.
				viewModelMD.SelectAxis = IOSigAxisInfo.FirstOrDefault(x => x.Id == comList.FirstOrDefault());

				viewModelMD.SelectAxisVal = viewModelMD.SelectAxis.Id;
				using (AxisSelect selectIOSignalAxis = new AxisSelect(viewModelMD))
				{
					selectIOSignalAxis.Owner = this._OwnerWindow;
					selectIOSignalAxis.ShowDialog();

					// select is taken only when Change was pressed. Cancel, or closing without
					// Change, returns before anything is written.
					if (viewModelMD.ClickChange == true)
					{
						select = viewModelMD.SelectAxisVal;
					}

					if (viewModelMD.ClickCancel == true)
					{
						// キャンセルの場合
						return;
					}

					if (viewModelMD.ClickChange == false && viewModelMD.ClickCancel == false)
					{
						// 変更も押さず、閉じたのであればボタンが選択中表示となるだけで終了
						return;
					}
				}
				// 選択軸の設定を変更
				foreach (var comp in comList)
				{
					// A select of 0xFFFF applies the setting to every child component; otherwise
					// only the matching one is changed. CheckServoOn is asked about this screen's
					// axis on every pass, not about comp.
					if (select == 0xFFFF || select == comp)
					{
						bool writeEnable = false;
						if (!DataModel.CheckServoOn(m_AxisCompID, ref writeEnable))
						{
							error = true;
							return;
						}
						else if (!writeEnable)
						{
							promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_INFEAS_PRM_CHANGE"));
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
							return;
						}

						// SetIOSignalMode returns true on success. At the first failure, the
						// message is shown and the method returns, after earlier axes in the loop
						// were already written.
						error = DataModel.SetIOSignalMode(comp, true);
						if (!error)
						{
							promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_PRM_CHANGE"));
							_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							return;
						}
					}
				}

				// Reset support and master-link need are read only after all selected axes were
				// written.
				reNeedSupport = DataModel.SResetSupport(parentID);
				reNeedMpReset = DataModel.CheckMpMlinkResetNecessary(parentID);
				if (reNeedSupport)
				{
					// When both resets run, the master-link result replaces the software reset
					// result, and only that result decides the error message.
					error = DataModel.ExecuteSoftwareReset(m_AxisCompID);
					if (reNeedMpReset)
					{
						error = DataModel.ExecuteMPlinkReset(comList);
					}
					if (!error)
					{
						promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_ERR_PRM_CHANGE"));
						_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
					// 本体のUSBの設定変更の場合コネクトUSBデバイスを更新
					if (_componentService.GetComponentDeviceType(parentID) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
					{
						// コネクトUSBデバイスを更新し、S-Linkカード検出、ソフトリセットを実施
						_functionServo.YeConnectUSBDeviceUpdateIF(0);
					}
				}
				else
				{
					// Without reset support, reset becomes false, and the final branch shows the
					// _RESET completion message instead of starting the IO signal function.
					reset = false;
				}
			}
			// On the success path, IOSignalSupport decides whether IOSignalExecute runs for the
			// parent. A false answer ends the method without a message.
			if (error && reset)
			{
				// IO信号機能が使用可能か判定
				error = DataModel.IOSignalSupport(parentID);

				if (error)
				{
					DataModel.IOSignalExecute(parentID);
				}
			}
			else if (error && !reset)
			{
				promptText = string.Format(this._resourceService.GetResourceString(_resxName, "MSG_COMP_PRM_CHANGE_RESET"));
				_messageBoxService.ShowMsg(promptText, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}

		}

		/// <summary>
		/// Shows the communication setup panel without reloading anything. Like every Show* method,
		/// it returns false and changes nothing when ModifyCancel refuses.
		/// </summary>
		private bool ShowSLIIComSet()
		{
			if (ModifyCancel())
			{
				IsVisSLinkIIComSet = System.Windows.Visibility.Visible;
				IsVisEncoderAllo = System.Windows.Visibility.Hidden;
				IsVisSensorDtSelect = System.Windows.Visibility.Hidden;
				IsVisSensorDtAllo = System.Windows.Visibility.Hidden;
				IsVisIOSignalAllo = System.Windows.Visibility.Hidden;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Reloads only the semi encoder grid and enables the write button only when that grid has
		/// rows. The finally block restores the cursor even if the load throws. In that case the
		/// exception still propagates and the visibilities stay as they were.
		/// </summary>
		private bool ShowEncoderAllo()
		{
			if (ModifyCancel())
			{
				// マウスカーソルを砂時計にする
				var defCursor = Mouse.OverrideCursor;
				try
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
					ItemsSemiEncoder = DataModel.GetSemiEncoderInfo(m_AxisCompID);

					if (ItemsSemiEncoder.Count == 0)
					{
						IsWriteEncoderBtn = false;
					}
					else
					{
						IsWriteEncoderBtn = true;
					}

					IsVisSLinkIIComSet = System.Windows.Visibility.Hidden;
					IsVisEncoderAllo = System.Windows.Visibility.Visible;
					IsVisSensorDtSelect = System.Windows.Visibility.Hidden;
					IsVisSensorDtAllo = System.Windows.Visibility.Hidden;
					IsVisIOSignalAllo = System.Windows.Visibility.Hidden;
				}
				finally
				{
					if (Mouse.OverrideCursor == Cursors.Wait)
					{
						Mouse.OverrideCursor = defCursor;
					}
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reloads resource rows, and command rows only when command data is enabled. The final
		/// IsDecisionBtn value depends only on bool1 and bool2 and replaces the value
		/// SetWriteBtnSensorSel just set. bool2 stays true when the command load is skipped.
		/// </summary>
		private bool ShowSensorSel()
		{
			if (ModifyCancel())
			{
				// マウスカーソルを砂時計にする
				var defCursor = Mouse.OverrideCursor;
				try
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
					// リソース情報,指令情報のコンボ作成
					bool bool1 = true;
					bool bool2 = true;
					ItemsResData = DataModel.GetResDataInfo(m_AxisCompID, ref bool1);
					if (DataModel.IsCommandDataEnabled)
					{
						ItemsCmdData = DataModel.GetCmdDataInfo(m_AxisCompID, ref bool2);
					}

					// SetWriteBtnSensorSel dereferences the first entry of each row's lists, so it
					// needs the freshly loaded rows to have non-empty lists.
					SetWriteBtnSensorSel();

					if (!bool1 || !bool2)
					{
						IsDecisionBtn = false;
					}
					else
					{
						IsDecisionBtn = true;
					}

					IsVisSLinkIIComSet = System.Windows.Visibility.Hidden;
					IsVisEncoderAllo = System.Windows.Visibility.Hidden;
					IsVisSensorDtSelect = System.Windows.Visibility.Visible;
					IsVisSensorDtAllo = System.Windows.Visibility.Hidden;
					IsVisIOSignalAllo = System.Windows.Visibility.Hidden;
				}
				finally
				{
					if (Mouse.OverrideCursor == Cursors.Wait)
					{
						Mouse.OverrideCursor = defCursor;
					}
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Reloads sequence input rows, and output rows only when sequence output is enabled. As in
		/// ShowSensorSel, the final IsSensorAlloBtn value comes from the two load results, and
		/// bool2 stays true when the output load is skipped.
		/// </summary>
		private bool ShowSensorAllo()
		{
			if (ModifyCancel())
			{
				// マウスカーソルを砂時計にする
				var defCursor = Mouse.OverrideCursor;
				try
				{
					Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
					// 信号配置情報のコンボ作成
					bool bool1 = true;
					bool bool2 = true;
					ItemsSeqInput = DataModel.GetSeqInputInfo(m_AxisCompID, ref bool1);
					if (DataModel.IsSequenceOutputEnabled)
					{
						ItemsSeqOutput = DataModel.GetSeqOutputInfo(m_AxisCompID, ref bool2);
					}

					SetWriteBtnSensorAllo();

					if (!bool1 || !bool2)
					{
						IsSensorAlloBtn = false;
					}
					else
					{
						IsSensorAlloBtn = true;
					}

					IsVisSLinkIIComSet = System.Windows.Visibility.Hidden;
					IsVisEncoderAllo = System.Windows.Visibility.Hidden;
					IsVisSensorDtSelect = System.Windows.Visibility.Hidden;
					IsVisSensorDtAllo = System.Windows.Visibility.Visible;
					IsVisIOSignalAllo = System.Windows.Visibility.Hidden;

				}
				finally
				{
					if (Mouse.OverrideCursor == Cursors.Wait)
					{
						Mouse.OverrideCursor = defCursor;
					}
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Shows the IO signal panel without loading data. The IO signal button does its own
		/// reading when clicked.
		/// </summary>
		private bool ShowIOSignalAllo()
		{
			if (ModifyCancel())
			{
				IsVisSLinkIIComSet = System.Windows.Visibility.Hidden;
				IsVisEncoderAllo = System.Windows.Visibility.Hidden;
				IsVisSensorDtSelect = System.Windows.Visibility.Hidden;
				IsVisSensorDtAllo = System.Windows.Visibility.Hidden;
				IsVisIOSignalAllo = System.Windows.Visibility.Visible;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when nothing is modified, or when the user answers anything but No to the
		/// discard prompt, which also clears all three flags. On No it returns false, the flags
		/// stay set, and ChangeMenu restores the previous menu selection.
		/// </summary>
		private bool ModifyCancel()
		{
			bool res = false;
			if ((this.IsModifyEncoderAllo || this.IsModifySensorDtSelect || this.IsModifySensorDtAllo))
			{
				var yesNo = this._resourceService.GetResourceString(_resxName, "MSG_ETC_MODIFY_CANCEL");
				if (_messageBoxService.ShowMsg(yesNo, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) != DialogResult.No)
				{
					this.IsModifyEncoderAllo = false;
					this.IsModifySensorDtSelect = false;
					this.IsModifySensorDtAllo = false;
					res = true;
				}
			}
			else
			{
				res = true;
			}

			return res;
		}

		/// <summary>
		/// Counts the resource rows whose first node entry and first parameter entry are both named
		/// with the no-sensor resource string, and does the same for command rows. The decision
		/// button is disabled only when every row in both collections matches. Example: four
		/// matching resource rows and no command rows give 4 == 4 and 0 == 0, so the button is
		/// disabled. Empty collections also disable it.
		/// </summary>
		private void SetWriteBtnSensorSel()
		{
			int num = 0;
			foreach (var data in this.ItemsResData)
			{
				// FirstOrDefault on an empty list gives null, and reading Name then throws, so
				// every row needs at least one entry in both lists.
				if (data.NodeItem.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR"))
				{
					if (data.PrmItem.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR"))
					{
						num++;
					}
				}
			}

			int num2 = 0;
			foreach (var data in this.ItemsCmdData)
			{
				if (data.NodeItem.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR"))
				{
					if (data.PrmItem.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_NO_SENSOR"))
					{
						num2++;
					}
				}
			}

			if ((this.ItemsResData.Count == num) &&
				(this.ItemsCmdData.Count == num2))
			{
				this.IsDecisionBtn = false;
			}
			else
			{
				this.IsDecisionBtn = true;
			}
		}

		/// <summary>
		/// Same counting as SetWriteBtnSensorSel, using the first entry of each sequence row's list
		/// and the sensor-select resource string. The button is disabled only when every input row
		/// and every output row matches.
		/// </summary>
		private void SetWriteBtnSensorAllo()
		{
			int num = 0;
			foreach (var data in this.ItemsSeqInput)
			{
				if (data.Item.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_SENSOR_SELECT"))
				{
					num++;
				}
			}

			int num2 = 0;
			foreach (var data in this.ItemsSeqOutput)
			{
				if (data.Item.FirstOrDefault().Name == this._resourceService.GetResourceString(_resxName, "COMBO_SENSOR_SELECT"))
				{
					num2++;
				}
			}

			if ((this.ItemsSeqInput.Count == num) &&
				(this.ItemsSeqOutput.Count == num2))
			{
				this.IsSensorAlloBtn = false;
			}
			else
			{
				this.IsSensorAlloBtn = true;
			}
		}

		public UInt32 GetAxisComponentID()
		{
			return m_AxisCompID;
		}
		
		/// <summary>
		/// Semiエンコーダノードの選択が変わったタイミング
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="selectItem"></param>
		public void SemiEncoderChanged(UInt32 ComponentID, ItemComboInfo selectItem)
		{
			// A null selection and a data model with updataFlg false both return before any row is
			// touched.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			// If no row has ComponentID, index ends equal to Count. The guard below then skips the
			// update, but the clearing loops still run with that index.
			int index = 0;
			foreach (var encoder in ItemsSemiEncoder)
			{
				if (encoder.CompornentId == ComponentID)
				{
					break;
				}
				index++;
			}

			int num = ItemsSemiEncoder.Count;
			if (num > index)
			{
				// The chosen item is stored only when its Id differs from the row's current node
				// value.
				if (ItemsSemiEncoder[index].SelectNodeNoVal != selectItem.Id)
				{
					ItemsSemiEncoder[index].SelectNodeNo = selectItem;
					ItemsSemiEncoder[index].SelectNodeNoVal = selectItem.Id;
				}
			}


			// num2 - 1 is each row's zero-based position. Any other semi row already on the chosen
			// node is reset to the first entry of its own node list, so each node is held by at
			// most one semi row. Example: rows A on node 2 and B on node 3; choosing 2 for B
			// resets A to its first entry.
			int num2 = 1;
			foreach (var encoder in ItemsSemiEncoder)
			{
				if (encoder.SelectNodeNoVal == selectItem.Id && index != (num2 - 1))
				{
					// The first entry of NodeNoItem serves as the fallback selection. An empty
					// list makes tmpItem null, and reading Id would throw.
					ItemComboInfo tmpItem = ItemsSemiEncoder[num2 - 1].NodeNoItem.FirstOrDefault();
					ItemsSemiEncoder[num2 - 1].SelectNodeNo = tmpItem;
					ItemsSemiEncoder[num2 - 1].SelectNodeNoVal = tmpItem.Id;
				}
				num2++;
			}

			// Full encoder rows are never the edited row here, so every full row on the chosen
			// node falls back to its first entry. This keeps the node unique across both lists.
			num2 = 0;
			foreach (var encoder in ItemsFullEncoder)
			{
				if (encoder.SelectNodeNoVal == selectItem.Id)
				{
					ItemComboInfo tmpItem = ItemsFullEncoder[num2].NodeNoItem.FirstOrDefault();
					ItemsFullEncoder[num2].SelectNodeNo = tmpItem;
					ItemsFullEncoder[num2].SelectNodeNoVal = tmpItem.Id;
				}
				num2++;
			}
		}
		/// <summary>
		/// Fullエンコーダノードの選択が変わった時に呼ばれる
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="selectItem"></param>
		public void FullEncoderChanged(UInt32 ComponentID, ItemComboInfo selectItem)
		{
			// Mirror of SemiEncoderChanged with the roles of the two lists swapped: the edited
			// full row keeps the node, and other full rows and all semi rows using it fall back to
			// their first entry.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			// If no row has ComponentID, inedex ends equal to Count, the update is skipped, and
			// the clearing loops still run.
			int inedex = 0;
			foreach (var encoder in ItemsFullEncoder)
			{
				if (encoder.CompornentId == ComponentID)
				{
					break;
				}
				inedex++;
			}

			int num = ItemsFullEncoder.Count;
			if (num > inedex)
			{
				if (ItemsFullEncoder[inedex].SelectNodeNoVal != selectItem.Id)
				{
					ItemsFullEncoder[inedex].SelectNodeNo = selectItem;
					ItemsFullEncoder[inedex].SelectNodeNoVal = selectItem.Id;
				}
			}

			int num2 = 1;
			foreach (var encoder in ItemsFullEncoder)
			{
				if (encoder.SelectNodeNoVal == selectItem.Id && inedex != (num2 - 1))
				{
					ItemComboInfo tmpItem = ItemsFullEncoder[num2 - 1].NodeNoItem.FirstOrDefault();
					ItemsFullEncoder[num2 - 1].SelectNodeNo = tmpItem;
					ItemsFullEncoder[num2 - 1].SelectNodeNoVal = tmpItem.Id;
				}
				num2++;
			}

			// Any semi row on the chosen node is reset, so a node chosen here cannot stay selected
			// in the semi list.
			num2 = 0;
			foreach (var encoder in ItemsSemiEncoder)
			{
				if (encoder.SelectNodeNoVal == selectItem.Id)
				{
					ItemComboInfo tmpItem = ItemsSemiEncoder[num2].NodeNoItem.FirstOrDefault();
					ItemsSemiEncoder[num2].SelectNodeNo = tmpItem;
					ItemsSemiEncoder[num2].SelectNodeNoVal = tmpItem.Id;
				}
				num2++;
			}
		}

		/// <summary>
		/// リソース選択のノードが変わった時呼ばれる
		/// </summary>
		/// <param name="componentID"></param>
		/// <param name="SLINo"></param>
		/// <param name="selectItem"></param>
		public void ResNodeChanged(UInt32 componentID, UInt32 SLINo, ItemComboInfo selectItem)
		{
			// A row is identified by component and SLINo together. A null selection or updataFlg
			// false returns before the search.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsResData)
			{
				if (data.CompornentId == componentID && data.No == SLINo)
				{
					break;
				}
				index++;
			}

			int num = ItemsResData.Count;
			// No matching row leaves index equal to Count, so nothing changes.
			if (num > index)
			{
				if (ItemsResData[index].SelectNodeVal != selectItem.Id)
				{
					ItemsResData[index].SelectNodeItem = selectItem;
					ItemsResData[index].SelectNodeVal = selectItem.Id;
					// The parameter list is rebuilt for the new node, using the row's position and
					// the whole collection. SelectPrmVal is then set to UInt32.MaxValue before the
					// default parameter item and its Id are applied.
					ItemsResData[index].PrmItem = DataModel.GetResPrmCmbList(componentID, index, selectItem.Id, ItemsResData);
					ItemsResData[index].SelectPrmVal = UInt32.MaxValue;
					ItemsResData[index].SelectPrmItem = DataModel.GetResPrmDefSelect(componentID, selectItem.Id);
					ItemsResData[index].SelectPrmVal = ItemsResData[index].SelectPrmItem.Id;
				}
			}
		}

		/// <summary>
		/// リソース選択のパラメータが変わった時呼ばれる
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="SLINo"></param>
		/// <param name="selectItem"></param>
		public void ResPrmChanged(UInt32 ComponentID, UInt32 SLINo, ItemComboInfo selectItem)
		{
			// Finds the row by component and SLINo, as ResNodeChanged does, and stores the chosen
			// parameter item and its Id. The node selection is left as it is.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsResData)
			{
				if (data.CompornentId == ComponentID && data.No == SLINo)
				{
					break;
				}
				index++;
			}

			int num = ItemsResData.Count;
			if (num > index)
			{
				if (ItemsResData[index].SelectNodeVal != selectItem.Id)
				{
					ItemsResData[index].SelectPrmItem = selectItem;
					ItemsResData[index].SelectPrmVal = selectItem.Id;
				}
			}
		}

		/// <summary>
		/// 指令選択のノードが変わった時呼ばれる
		/// </summary>
		/// <param name="componentID"></param>
		/// <param name="SLINo"></param>
		/// <param name="selectItem"></param>
		public void CmdNodeChanged(UInt32 componentID, UInt32 SLINo, ItemComboInfo selectItem)
		{
			// Mirror of ResNodeChanged for command rows: it rebuilds the parameter list through
			// GetCmdPrmCmbList and applies the default from GetCmdPrmDefSelect.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsCmdData)
			{
				if (data.CompornentId == componentID && data.No == SLINo)
				{
					break;
				}
				index++;
			}

			int num = ItemsCmdData.Count;
			if (num > index)
			{
				if (ItemsCmdData[index].SelectNodeVal != selectItem.Id)
				{
					ItemsCmdData[index].SelectNodeItem = selectItem;
					ItemsCmdData[index].SelectNodeVal = selectItem.Id;
					ItemsCmdData[index].PrmItem = DataModel.GetCmdPrmCmbList(componentID, index, selectItem.Id, ItemsCmdData);
					// The value passes through UInt32.MaxValue before the default's Id is written,
					// as in the resource handler.
					ItemsCmdData[index].SelectPrmVal = UInt32.MaxValue;
					ItemsCmdData[index].SelectPrmItem = DataModel.GetCmdPrmDefSelect(componentID, selectItem.Id);
					ItemsCmdData[index].SelectPrmVal = ItemsCmdData[index].SelectPrmItem.Id;
				}
			}
		}

		/// <summary>
		/// 指令選択のパラメータが変わった時呼ばれる
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="SLINo"></param>
		/// <param name="selectItem"></param>
		public void CmdPrmChanged(UInt32 ComponentID, UInt32 SLINo, ItemComboInfo selectItem)
		{
			// Mirror of ResPrmChanged for command rows.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsCmdData)
			{
				if (data.CompornentId == ComponentID && data.No == SLINo)
				{
					break;
				}
				index++;
			}

			int num = ItemsCmdData.Count;
			if (num > index)
			{
				if (ItemsCmdData[index].SelectNodeVal != selectItem.Id)
				{
					ItemsCmdData[index].SelectPrmItem = selectItem;
					ItemsCmdData[index].SelectPrmVal = selectItem.Id;
				}
			}

		}
		/// <summary>
		/// 信号配置入力が変わった時に呼ばれる
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="No"></param>
		/// <param name="selectItem"></param>
		public void SeqInputChanged(UInt32 ComponentID, UInt32 No, ItemComboInfo selectItem)
		{
			// Rows are matched by component and No. A new selection also copies the item's No into
			// StartBit, converted to uint.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsSeqInput)
			{
				if (data.CompornentId == ComponentID && data.No == No)
				{
					break;
				}
				index++;
			}

			int num = ItemsSeqInput.Count;
			if (num > index)
			{
				if (ItemsSeqInput[index].SelectVal != selectItem.Id)
				{
					ItemsSeqInput[index].SelectItem = selectItem;
					ItemsSeqInput[index].SelectVal = selectItem.Id;
					ItemsSeqInput[index].StartBit = (uint)selectItem.No;
				}
			}
		}
		/// <summary>
		/// 信号配置出力が変わった時に呼ばれる
		/// </summary>
		/// <param name="ComponentID"></param>
		/// <param name="No"></param>
		/// <param name="selectItem"></param>
		public void SeqOutputChanged(UInt32 ComponentID, UInt32 No, ItemComboInfo selectItem)
		{
			// Same as SeqInputChanged without the StartBit update.
			if (selectItem == null)
			{
				return;
			}

			if (DataModel.updataFlg == false)
			{
				return;
			}

			int index = 0;
			foreach (var data in ItemsSeqOutput)
			{
				if (data.CompornentId == ComponentID && data.No == No)
				{
					break;
				}
				index++;
			}

			int num = ItemsSeqOutput.Count;
			if (num > index)
			{
				if (ItemsSeqOutput[index].SelectVal != selectItem.Id)
				{
					ItemsSeqOutput[index].SelectItem = selectItem;
					ItemsSeqOutput[index].SelectVal = selectItem.Id;
				}
			}
		}

		/// <summary>
		/// Builds five entries with IDs 0 to 4, with only ID 0 marked as selected. ChangeMenu runs
		/// before MenuList is replaced, so its selection loop walks the previous list, which is
		/// empty when called from the constructor, and the flags set here mark the first entry.
		/// </summary>
		private void CreateMenuList()
		{
			List<ItemSLIIMenu> tmpList = new List<ItemSLIIMenu>();
			tmpList.Add(new ItemSLIIMenu() { MenuID = 0, MenuTitle = this._resourceService.GetResourceString(_resxName, "MENU_TEXT_COM_SET"), IsMenuSelect = true });
			tmpList.Add(new ItemSLIIMenu() { MenuID = 1, MenuTitle = this._resourceService.GetResourceString(_resxName, "MENU_TEXT_ENCODER_ALLO"), IsMenuSelect = false });
			tmpList.Add(new ItemSLIIMenu() { MenuID = 2, MenuTitle = this._resourceService.GetResourceString(_resxName, "MENU_TEXT_SENSOR_SEL"), IsMenuSelect = false });
			tmpList.Add(new ItemSLIIMenu() { MenuID = 3, MenuTitle = this._resourceService.GetResourceString(_resxName, "MENU_TEXT_SENSOR_ALLO"), IsMenuSelect = false });
			tmpList.Add(new ItemSLIIMenu() { MenuID = 4, MenuTitle = this._resourceService.GetResourceString(_resxName, "MENU_TEXT_IO_SIGNAL"), IsMenuSelect = false });
			ChangeMenu(tmpList.FirstOrDefault());
			// Setting SelectMenu after ChangeMenu stores the first entry without recording an
			// oldMenu, because the current selection is still null.
			this.SelectMenu = tmpList.FirstOrDefault();
			this.MenuList = tmpList;
		}

		/// <summary>
		/// Returns false when arg is null, while a wait cursor is shown (which also clears
		/// SelectMenu), when the ID equals the last accepted one, for an ID outside 0 to 4, or when
		/// the Show* method refuses. Only the last two cases restore SelectMenu to oldMenu.
		/// </summary>
		public bool ChangeMenu(ItemSLIIMenu arg)
		{
			bool res = false;

			if (arg == null)
			{
				return res;
			}

			// The action methods set the wait cursor, so a menu click during an action is refused
			// by this test.
			if (Mouse.OverrideCursor == System.Windows.Input.Cursors.Wait)
			{
				this.SelectMenu = null;
				return res;
			}

			int chngMenuID = arg.MenuID;
			// Reselecting the panel already shown does nothing, so its grids are not reloaded.
			if (m_NewMenuID == chngMenuID)
			{
				return res;
			}

			switch (chngMenuID)
			{
			case 0:
				res = ShowSLIIComSet();
				break;
			case 1:
				res = ShowEncoderAllo();
				break;
			case 2:
				res = ShowSensorSel();
				break;
			case 3:
				res = ShowSensorAllo();
				break;
			case 4:
				res = ShowIOSignalAllo();
				break;
			default:
				break;
			}

			// On success, the three IDs shift along and exactly the matching entry gets
			// IsMenuSelect true.
			if (res)
			{
				m_NewMenuID = chngMenuID;
				m_OldMenuID = m_MenuID;
				m_MenuID = m_NewMenuID;
				this.SelectMenuTitle = arg.MenuTitle;

				foreach (var menu in MenuList)
				{
					if (menu.MenuID == m_MenuID)
					{
						menu.IsMenuSelect = true;
					}
					else
					{
						menu.IsMenuSelect = false;
					}
				}
			}
			else
			{
				// Restoring oldMenu goes through the setter, so the previous item becomes current
				// again and oldMenu is updated to the refused one.
				this.SelectMenu = oldMenu;
			}

			return res;
		}

		/// <summary>
		/// Entries 1 to 4 must exist in MenuList, otherwise FirstOrDefault returns null and the
		/// assignment throws. Later rules override earlier ones: the encoder entry set from
		/// ChkEncoderFuncEnable is replaced by the G09/G11 node check, the allocation entry is
		/// disabled without a hub node, and a failed ChkSigmaLINK2Enable disables entries 1 to 4 at
		/// the end. Entry 0 is never disabled.
		/// </summary>
		public void ChangeMenuEnable()
		{
			// エンコーダ関連が使用可能か判定
			bool enableEncoder = DataModel.ChkEncoderFuncEnable();
			// センサ関連が使用可能か判定
			bool enableSensor = DataModel.ChkSensorFuncEnable();

			// All four entries are reset to enabled first, so a feature that becomes available
			// again after an action shows up again.
			this.MenuList.FirstOrDefault(x => x.MenuID == 1).MenuEnabled = true;
			this.MenuList.FirstOrDefault(x => x.MenuID == 2).MenuEnabled = true;
			this.MenuList.FirstOrDefault(x => x.MenuID == 3).MenuEnabled = true;
			this.MenuList.FirstOrDefault(x => x.MenuID == 4).MenuEnabled = true;

			// エンコーダ関連が使用不可ならエンコーダ割付画面ボタンを非表示にする
			if (!enableEncoder)
			{
				this.MenuList.FirstOrDefault(x => x.MenuID == 1).MenuEnabled = false;
			}
			// センサ関連が使用不可ならセンサ選択、センサ割付、IO信号画面ボタンを非表示にする
			if (!enableSensor)
			{
				this.MenuList.FirstOrDefault(x => x.MenuID == 2).MenuEnabled = false;
				this.MenuList.FirstOrDefault(x => x.MenuID == 3).MenuEnabled = false;
				this.MenuList.FirstOrDefault(x => x.MenuID == 4).MenuEnabled = false;
			}

			// SigmaⅡの対応ノードを判定
			UInt32 ParentID = _componentService.GetComponentParentID(m_AxisCompID);
			// The child components are read again here, because their count gives the number of
			// masters to scan.
			List<uint> comList = _componentService.GetComponentList(ParentID);

			bool ECAT_MODE = false;
			bool G09Node = false;
			bool G11Node = false;

			// i is the 1-based master number, one per child component. j walks that master's nodes
			// as counted by GetNodeNumber, also from 1. A node count of 0 skips the inner loop.
			for (UInt32 i = 1; i <= comList.Count(); i++)
			{
				// 子コンポーネント分のシグマ2ノード基本情報を取得
				UInt64 ndNnum = 0;
				DataModel.GetNodeNumber(m_AxisCompID, i, ref ndNnum);

				for (UInt64 j = 1; j <= ndNnum; j++)
				{
					NorroBex.Infrastructure.Interfaces.EvlavanServoSIGMALINKII_INFO_NODE nodeInfo = new NorroBex.Infrastructure.Interfaces.EvlavanServoSIGMALINKII_INFO_NODE();
					// The success flag of the node read is passed on to ChkHubType along with the
					// vendor and product IDs.
					bool enableMastRes = DataModel.GetSigmaLinkIINodeInfo(m_AxisCompID, i, (UInt32)j, ref nodeInfo);
					// Hub判定
					int Hub = 0;
					// A Hub result of 1 sets ECAT_MODE. One such node anywhere is enough.
					DataModel.ChkHubType(nodeInfo.slv_node_vendor_id, nodeInfo.slv_node_product_id, enableMastRes, ref Hub);
					if (Hub == 1)
					{
						ECAT_MODE = true;
					}
					// G09タイプ判定
					bool noSupport = false;
					bool supApp = false;
					// ChkNodeFormat is asked with arguments 0 and 16, and a true answer sets
					// G09Node and G11Node respectively. Any single matching node sets the flag.
					DataModel.ChkNodeFormat(nodeInfo.slv_node_format, 0, ref noSupport);
					if (noSupport)
					{
						G09Node = true;
					}
					// G11タイプ判定
					DataModel.ChkNodeFormat(nodeInfo.slv_node_format, 16, ref supApp);
					if (supApp)
					{
						G11Node = true;
					}
				}
			}

			// エンコーダ割付画面はG09またはG11ノードが存在する場合のみ表示する
			if (!G09Node && !G11Node)
			{
				// This check decides the encoder entry regardless of what ChkEncoderFuncEnable
				// returned above.
				this.MenuList.FirstOrDefault(x => x.MenuID == 1).MenuEnabled = false;
			}
			else
			{
				this.MenuList.FirstOrDefault(x => x.MenuID == 1).MenuEnabled = true;
			}

			// シグマⅡのセンサ配置画面の指令部選択フラグに応じてボタンの装飾を変える
			SolidColorBrush tmpObj = new SolidColorBrush();
			// New brushes are created on every call, and the bound properties are replaced rather
			// than recolored.
			SolidColorBrush tmpObjFill = new SolidColorBrush();
			SolidColorBrush tmpObjFont = new SolidColorBrush();

			// Hubノードがあるか
			if (!ECAT_MODE)
			{
				// Without a hub node, the allocation entry is disabled and both sensor brushes
				// share the same gray instance, with white text.
				this.MenuList.FirstOrDefault(x => x.MenuID == 3).MenuEnabled = false;
				tmpObj.Color = System.Windows.Media.Colors.Gray;
				colorSensorDtSelect = tmpObj;
				colorSensorDtAllo = tmpObj;
				tmpObjFont.Color = System.Windows.Media.Colors.White;
				fontColorSensorDtSelect = tmpObjFont;
			}
			else
			{
				// With a hub node, the allocation brush gets a fixed opaque color built from
				// parsed byte strings, the selection brush is white, and the text is black.
				tmpObjFill.Color = System.Windows.Media.Color.FromArgb(byte.Parse("255"), byte.Parse("70"), byte.Parse("115"), byte.Parse("196"));
				colorSensorDtAllo = tmpObjFill;
				tmpObj.Color = System.Windows.Media.Colors.White;
				colorSensorDtSelect = tmpObj;
				tmpObjFont.Color = System.Windows.Media.Colors.Black;
				fontColorSensorDtSelect = tmpObjFont;
			}

			// シグマⅡレイヤ構成未選択の場合、ボタンを非表示にする
			if (!DataModel.ChkSigmaLINK2Enable())
			{
				// 【シグマ結線設定】
				this.MenuList.FirstOrDefault(x => x.MenuID == 1).MenuEnabled = false;

				// 【センサ選択】
				this.MenuList.FirstOrDefault(x => x.MenuID == 2).MenuEnabled = false;

				// 【センサ配置】
				this.MenuList.FirstOrDefault(x => x.MenuID == 3).MenuEnabled = false;

				// 【IO信号】
				this.MenuList.FirstOrDefault(x => x.MenuID == 4).MenuEnabled = false;
			}
		}

		/// <summary>
		/// Raised through EnAlloSelectedCommand, so ModifyCancel asks before leaving the encoder
		/// panel.
		/// </summary>
		public void ChangeEncoderAllo()
		{
			IsModifyEncoderAllo = true;
		}

		/// <summary>
		/// Both the resource and command selection commands mark the sensor selection panel as
		/// modified.
		/// </summary>
		public void ChangeRes(ItemComboInfo arg)
		{
			IsModifySensorDtSelect = true;
		}

		public void ChangeCmd()
		{
			IsModifySensorDtSelect = true;
		}

		/// <summary>
		/// Marks the allocation panel as modified, which ClickSensorAlloBtn clears together with
		/// the other two flags.
		/// </summary>
		public void ChangeSensorDtAllo()
		{
			IsModifySensorDtAllo = true;
		}

		/// <summary>
		/// Builds a pack URI into the Images folder of this module's assembly and converts it to an
		/// ImageSource.
		/// </summary>
		private ImageSource GetImageSource(string imageName)
		{
			var imageSorceConverter = new ImageSourceConverter();
			var path = string.Format("pack://application:,,,/NorroBex.Modules.SigmaLinkII;component/Images/{0}", imageName);
			return (ImageSource)imageSorceConverter.ConvertFromString(path);
		}

		/// <summary>
		/// Catch the event when the view is loaded
		/// </summary>
		private void Loaded()
		{
			//Owner Windowを判定するために必要
			this._OwnerWindow = System.Windows.Application.Current.MainWindow;

			//自ウインドウのOwnerを取得するために必要
			var fldWndList = new List<LayoutFloatingWindowControl>();

			//自ウインドウを取得し、自ウインドウのOwnerを探す
			if (SigmaLinkIIMView != null && SigmaLinkIIMView.Parent is Xceed.Wpf.AvalonDock.DockingManager)
			{
				// Only a view docked directly in a DockingManager is searched. Otherwise the owner
				// stays the main window.
				var dmgr = SigmaLinkIIMView.Parent as Xceed.Wpf.AvalonDock.DockingManager;


				// The floating windows are copied into a list before they are scanned.
				fldWndList.AddRange(dmgr.FloatingWindows);

				//自ウインドウを含むフローティングウインドウを探し出し、Ownerとする
				foreach (var fldWnd in fldWndList)
				{
					// Only anchorable floating windows are checked. Documents floating in other
					// window types are skipped.
					var afw = fldWnd.Model as LayoutAnchorableFloatingWindow;
					if (afw != null)
					{
						var olaList = afw.Descendents().OfType<LayoutAnchorable>();
						foreach (var ola in olaList)
						{
							// The owner is the floating window whose layout contains this view as
							// content. If several match, the last one found wins.
							if (ola.Content.Equals(SigmaLinkIIMView))
							{
								_OwnerWindow = fldWnd;
							}
						}
					}
				}
				// The layout is updated after the search, whether or not a floating owner was
				// found.
				dmgr.UpdateLayout();
			}

		}

		/// <summary>
		/// Adds one entry per child component, named by GetMasterName, with Ids 1 to N, and selects
		/// master 1. Example: three children give Ids 1, 2 and 3. Entries are appended rather than
		/// replaced, so a second call would add another set. The return value is always 0.
		/// </summary>
		public UInt32 SetMasterCombo()
		{
			UInt32 ParentID = _componentService.GetComponentParentID(m_AxisCompID);
			List<uint> comList = _componentService.GetComponentList(ParentID);

			// MPの数だけコンボ作成
			for (UInt32 i = 0; i < comList.Count(); i++)
			{
				ItemComboInfo item = new ItemComboInfo();
				item.Name = DataModel.GetMasterName(i + 1);
				item.Id = i + 1;
				TargetMasterItem.Add(item);
			}

			SelectTargetMasterVal = 1;

			return 0;
		}

		/// <summary>
		/// Looks up the entry for SelectTargetMasterVal. If no entry has that Id, select is null
		/// and reading Name throws.
		/// </summary>
		public void GetSelectMasterNm(ref string masterNm)
		{
			ItemComboInfo select = TargetMasterItem.FirstOrDefault(x => x.Id == SelectTargetMasterVal);
			masterNm = select.Name;
		}

		/// <summary>
		/// ConfigErr is set to 0 first. It returns true only when the data model read succeeded,
		/// and ConfigErrNm is changed only then, so on failure the caller's string keeps its value.
		/// A nonempty name is combined with the hex code through the two format fields.
		/// </summary>
		public bool GetConfigErr(ref UInt64 ConfigErr, ref string ConfigErrNm)
		{
			bool res = false;
			ConfigErr = 0;


			if (DataModel.GetConfigErr(m_AxisCompID, SelectTargetMasterVal, ref ConfigErr))
			{
				ConfigErrNm = string.Empty;
				DataModel.GetConfigErrNm(m_AxisCompID, ConfigErr, ref ConfigErrNm);
				if (!string.IsNullOrEmpty(ConfigErrNm))
				{
					ConfigErrNm = string.Format(_errFormat,
						string.Format(_errCdFormat, ConfigErr),
						ConfigErrNm);
				}
				res = true;
			}

			return res;
		}

		#region IDisposable 実装

		/// <summary>
		/// リソースを破棄するかどうかのフラグ
		/// </summary>
		private bool _disposed = false;

		/// <summary>
		/// リソースを破棄します。
		/// </summary>
		/// <param name="disposing">マネージ リソースとアンマネージ リソースの両方を解放する場合は
		/// True、アンマネージ リソースだけを解放する場合は false を指定します。</param>
		protected virtual void Dispose(bool disposing)
		{
			// _disposed is set before any work, so a second call, or the finalizer after a first
			// call, does nothing.
			if (!this._disposed)
			{
				this._disposed = true;

				if (disposing && DataModel != null)
				{
					// マネージ リソースの解放
					DataModel.SigmaLinkIIEnd(_componentService.GetComponentList(_componentService.GetComponentParentID(m_AxisCompID)));
					DataModel.Dispose();
					// Clearing DataModel makes the visibility getters fall back to Hidden.
					DataModel = null;
				}
				// 今回はアンマネージ リソースなし

			}
		}

		/// <summary>
		/// ファイナライザ
		/// </summary>
		~SigmaLinkIIGridViewModel()
		{
			// The finalizer passes false, so it never calls SigmaLinkIIEnd. Only an explicit
			// Dispose() releases the lock taken in the constructor.
			Dispose(false);
		}

		/// <summary>
		/// 管理対象ではなく Win32 のハンドルなどのアンマネージ リソースを解放するためのメソッド
		/// </summary>
		public void Dispose()
		{
			// Dispose(true) releases the data model, and SuppressFinalize then keeps the finalizer
			// from running later.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable 実装

	}

}
