/*
 * Drives a docked window that shows and edits how a servo's I/O signals are allocated, and writes
 * changes back followed by a reset. The constructor resolves services and subscribes to
 * AddFunctionServoEvents. AssistantAddCompornent then expands the event's server IDs into
 * component IDs, loads their parameters, reads the allocation type from nibble switch information,
 * labels it on the view and builds the monitor, input and output grid view models.
 * IO_ALLOCATIION_TYPE and ioallocationMode are state shared by every grid view model and rewritten
 * on a mode change. Menu and button commands lead to parameter writes, software resets and mode
 * switches, while CanClose, Close and Dispose take the window down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock; 
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout; 
using System.Windows.Media;
using System.Resources;
using MessageBox = System.Windows.Forms.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

using NorroBex.Modules.Assistant.Views;
using NorroBex.Modules.Assistant.Interface;
using NorroBex.Modules.Monitor.Views;
using NorroBex.Modules.Parameter.Views;
using NorroBex.Modules.IOSignal;
using NorroBex.Modules.IOSignal.Views;

using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.DataItem;

using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.IOSignal.ViewModels;
using System.Threading;
using System.Windows.Media;
using NorroBex.Modules.Assistant.DataItem;

namespace NorroBex.Modules.Assistant.ViewModels
{
    /// <summary>
    /// The ICloseService and IConnectService members near the end answer close, connect, disconnect
    /// and delete requests from outside. Most of them return true or do nothing. Only
    /// BeginDisconnect, CanDelete and Delete change anything: they close the edit grid or the whole
    /// assistant window.
    /// </summary>
    public class AssistantViewModel : BindableBase, Interface.IAssistantViewModel, IDisposable, ICloseService, IConnectService
    {
        // 割付モードの定義
        public enum IOAllocationType 
        {
            ID_IO_STAND_ALLOC = 0,      // 標準割付モード
            ID_IO_CUSTOMIZE_ALLOC = 1,  // カスタマイズ割付モード
            ID_IO_W_CUSTOMIZE_ALLOC = 2,// W カスタマイズ割付モード
        }

        // 割付情報
        private class IOALLOCATIONTYPE
        {
            public ulong index;     // パラメータ番号
            public ushort keta;     // 桁
            public long value;      // 値

            /// <summary>
            /// Starts every field at a fixed value. CheckIOAllocatonType overwrites all three from
            /// the nibble switch information before the entry is added to _ioAllocationtypeList, so
            /// these starting values are never read as a parameter number or digit there.
            /// </summary>
            public IOALLOCATIONTYPE()
            {
                index = 0xFFFFFFFF;
                keta = 0xFFFF;
                value = 0x0FFFFFFF;
            }
        }

        /// <summary>
        /// STAND_ALLOC and COMPATIBLE_ALLOC are never assigned in this class, so both compare as 0
        /// in DispIOAllocationMode. A mode nibble of 0 is therefore shown as standard under
        /// standard allocation, and as compatible under W customize allocation.
        /// </summary>
        private uint STAND_ALLOC;        // 標準割付のイメージ
        private uint COMPATIBLE_ALLOC;    // 従来互換割付のイメージ
        /// <summary>
        /// Set by DispIOAllocationMode. While it is true, the input note grid is still built even
        /// though the working type has been switched to W customize. The setting menu also shows
        /// and writes the backup type and modes instead of the working ones.
        /// </summary>
        private bool AP_sigmaLink_flg;    //スリム-LINK割付の場合 true
        /// <summary>
        /// Keep the type and modes as read from the servo before DispIOAllocationMode switches the
        /// IO_ALLOCATION_MODE_SLII case of standard allocation over to W customize. The setting
        /// menu shows and writes these originals, and the backup list is emptied again when that
        /// case is left.
        /// </summary>
        private IOAllocationType IO_ALLOCATIION_TYPE_bak;  // 割付タイプ(バックアップ)
        private List<uint> ioallocationMode_bak; //割付モード(バックアップ)
        /// <summary>
        /// The working allocation type. It decides which grids are built and which labels show, and
        /// it is cast to uint and handed to every grid view model constructor and to the confirm
        /// dialog.
        /// </summary>
        private IOAllocationType IO_ALLOCATIION_TYPE;    // 割付タイプ
        /// <summary>
        /// Holds one entry per component in _IdList, in the same order. It is filled with zeros
        /// before CheckIOAllocatonType writes the decoded nibbles by index, and the same list
        /// object is passed to each grid view model and dialog.
        /// </summary>
        private List<uint> ioallocationMode;             //割付モード

        /// <summary>
        /// CUSTOMIZE_ALLOC and MULTI_ALLOC both equal 1. A mode value of 1 therefore reads as
        /// customize under standard allocation and as multi under W customize allocation.
        /// </summary>
        private uint CUSTOMIZE_ALLOC = 1;  // カスタマイズ選択よるカスタマイズ割付のイメージ
        private uint MULTI_ALLOC = 1;     // マルチ割付のイメージ

        private ushort PRNBL_STAND_ALLOC = 281;       //標準割付設定項目番号
        private ushort PRNBL_CUSTOMIZE_ALLOC = 282;   //カスタマイズ割付設定項目番号
        private ushort PRNBL_W_CUSTOMIZE_ALLOC = 283; //Ｗ割付設定項目番号
        private ushort PRNBL_OTHERSTATION_ALLOC = 284;//他局モニタリング

        private uint API_SERIES_MODEL_SGDVMD = 9;     // SGDV-MD
        private uint API_SERIES_MODEL_SGD10  = 13;    // SGD10
        private uint API_SERIES_MODEL_SGP10  = 14;    // SGP10

        #region Field Definition

        private System.Windows.Window _OwnerWindow;
        /// <summary>
        /// SGF7_ON comes from YeIsIntegratedServomotorIF and selects the other-station monitoring
        /// path instead of the standard input grids. SGF7_NEWDB is true only when that path found
        /// the other-station nibble switch. It then decides whether the other-station input grids
        /// exist and whether the button and close handlers touch them.
        /// </summary>
        private bool SGF7_ON = false;
        private bool SGF7_NEWDB = true;

        /// <summary>
        /// These are bound collections. Each property getter creates its collection on first read.
        /// The grid builders insert the pin grid at index 0 and the signal grid at index 1 of the
        /// input and output collections.
        /// </summary>
        private ObservableCollection<UserControl> p_Anchorables;
        private ObservableCollection<UserControl> p_InputGrid;
        private ObservableCollection<UserControl> p_InputNoteGrid;
        private ObservableCollection<UserControl> p_OutputGrid;

        public Uri _sourceUri;
        private string _filterButtonColumnHide;
        private string _filterButtonColumnShow;
        private string _filterButtonHeader;
        private string _standardFilterImagePath;
        private string _filterButtonStandard;
        private string _toggleImagePath;
        private string _toggleTex;
        private bool _refUnitToggleCheck;
        private string _refUnitToggleText;
        private string _filterButtonClear;
        private string _ClearFilterImagePath;

        private DelegateCommand button1Command;             //ビット指定ボタンのコマンド
        private DelegateCommand button2Command;             //強制出力ボタンのコマンド
        private DelegateCommand loadedCommand;                         /// Loaded 発行イベント 

        /// <summary>
        /// Both monitor views are created once in AddServo, guarded by _pIOGridView, and each is
        /// given the matching shared monitor view model resolved in the constructor.
        /// </summary>
        private MonStatusGrid _pStatusGridView;  //ステータスグリッドビュー
        private MonIOGrid _pIOGridView;  //I/Oグリッドビュー

        //モニタ画面　ViewModel
        private MonMotionGridViewModel _monMotionGridViewModel;           // モニタ画面(モーションモニタ)のインスタンス
        private MonStatusGridViewModel _monStatusGridViewModel;           // モニタ画面(ステータスモニタ)のインスタンス
        private MonIOGridViewModel _monIOGridViewModel;                   // モニタ画面(I/Oモニタ)のインスタンス

        private readonly IEventAggregator _eventAggregator;               // Prism のサポートするイベントの集約モジュール
        private readonly IComponentService _componentService;             // システム内のコンポーネントに関連する操作を提供
        private readonly IUnityContainer _unityContainer;
        private readonly IFunctionService _funcCallService;               // データの適用範囲
        private IResourceService _resourceService;                        // リソースアクセス用interface
        private IFunctionServo _functionServo;                            // SigmaDLLの関数に関する操作を提供
        private IErrorService _errorService;                              // エラー処理に関する操作を提供

        /// <summary>
        /// Taken from the docking region while the menu view is added. Dispose checks that both
        /// this manager and the shell's manager still have AssistantMenuRegion before it removes
        /// the menu view.
        /// </summary>
        private IRegionManager _localRegionManager;                       // 地域マネージャー

        private readonly IProductInfoService _productInfoService; //コンポーネントに関連する操作を提供

        private readonly IMessageBoxService messageBoxService;                   //メッセージボックスの表示を提供
        private const string strResouceName = "NorroBex.Modules.Assistant.Properties.Resources";
        private readonly IFunctionCompatible _functionCompatible;
        private const string strInfraResouceName = "NorroBex.Infrastructure.Properties.Resources";
        private readonly IApplicationInfoService _applicationInfoService;  //システム全体の情報を提供

        private AssistantMenuView _passistantMenuView;  //メニュー　View
        private IAssistantMenuViewModel _assistantMenuViewModel; //メニュー　ViewModel

        //編集画面　View
        private ParameterEditGridView _pEditView;
        private readonly IRegionManager _regionManager;                   //地域マネージャー

        //編集画面　ViewModel
        public IObservableParameterModel _oparameterModel;  // データの抽象化の機能を提供
        /// <summary>
        /// Shared with the menu view model, the edit view and every grid view model. During setup
        /// its SetAxisCol and IOCategorySelected calls choose the I/O parameters to edit, and its
        /// Assistant_Menu_Servo_Edit_Write performs each parameter write.
        /// </summary>
        public IParameterEditGridViewModel _parameterEditGridViewModel;

        /// <summary>
        /// Set by CanDelete so that the view-close event handler skips its own close. Delete then
        /// closes the window through viewClose, which clears the flag again.
        /// </summary>
        private bool CanCloseFlg;
        /// <summary>
        /// In each build path the input timer view model is created first and handed to the input
        /// pin, signal and note grids. The output timer is shared in the same way by both output
        /// grids.
        /// </summary>
        private IOSignalInputTimerViewModel _iosignalInputTimerViewModel;
        private IOSignalInputGridPinViewModel _iosignalInputGridPinViewModel;
        private IOSignalInputGridViewModel _iosignalInputGridViewModel;
        private IOSignalInputGridNoteViewModel _iosignalInputGridNoteViewModel;
        private IOSignalOutputTimerViewModel _iosignaloutputTimerViewModel;
        private IOSignalOutputGridPinViewModel _iosignalOutputGridPinViewModel;
        private IOSignalOutputGridViewModel _iosignalOutputGridViewModel;
        private SettingPositionViewModel _settingPositionViewModel;
        private SignalAllocateAndMonitorViewModel _signalAllocateAndMonitorViewModel;

        /// <summary>
        /// Rebuilt on each call of CheckIOAllocatonType. Only entry 0 is read afterwards: its
        /// parameter number and digit locate the allocation switch both when modes are decoded and
        /// when SetAllocationMode writes them.
        /// </summary>
        private List<IOALLOCATIONTYPE> _ioAllocationtypeList;

        private AssistantView _AssistantView;

        private AssistantManualView _assistantManualView;

        private readonly IProgressWindowService _pwService;
        /// <summary>
        /// _ServoIdList keeps the event's server IDs and _IdList the component IDs expanded from
        /// them. Most servo calls here address _IdList[0] only, while writes and MLINK resets walk
        /// the whole list.
        /// </summary>
        public List<uint> _ServoIdList;
        public List<uint> _IdList;

        /// <summary>
        /// The last input and output signal grid views built. outputView ends as the output signal
        /// grid when one is made, otherwise as the output pin grid.
        /// </summary>
        public IOSignalGridView inputView;
        public IOSignalGridView outputView;

        /// <summary>
        /// CanCloseメッソドで使用するフラグ
        /// </summary>
        private bool AssistantViewModelCloseFg = false;

        /// <summary>
        /// CanCloseメッソドで使用するフラグ
        /// </summary>
        private bool AssistantViewModelCloseRes = false;

        /// <summary>
        /// Replaced by GetComponentAxisInfo in CheckIOAllocatonType. Its lSeriesID picks the SGDVMD
        /// multi case and chooses between the SGD10 and SGP10 label texts in DispIOAllocationMode.
        /// </summary>
        private EvlavanServoAXIS_INFO ServoAxisInfo = new EvlavanServoAXIS_INFO();

        #endregion

        #region 初期化
        /// <summary>
        /// Resolves every service from the container and wires the parameter edit view model to the
        /// shared parameter model. It also subscribes viewClose to the edit and monitor view
        /// models. The real setup waits for AddFunctionServoEvents. That subscription passes true
        /// to keep the subscriber reference alive, so Dispose must unsubscribe it.
        /// </summary>
        public AssistantViewModel(IUnityContainer container, IRegionManager regionManager, AssistantView AssistantView)
        {
            _unityContainer = container;
            _resourceService = _unityContainer.Resolve<IResourceService>();
            _functionServo = _unityContainer.Resolve<IFunctionServo>();
            _eventAggregator = _unityContainer.Resolve<IEventAggregator>();
            _componentService = _unityContainer.Resolve<IComponentService>();
            _funcCallService = _unityContainer.Resolve<IFunctionService>();
            _applicationInfoService = _unityContainer.Resolve<IApplicationInfoService>();
            _errorService = _unityContainer.Resolve<IErrorService>();
            _productInfoService = _unityContainer.Resolve<IProductInfoService>();

            messageBoxService = _unityContainer.Resolve<IMessageBoxService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();

            // Registered without a lifetime manager, so each Resolve in AssistantAddCompornent
            // builds a new menu view model.
            _unityContainer.RegisterType<IAssistantMenuViewModel, AssistantMenuViewModel>();

            _regionManager = regionManager;
            _pwService = _unityContainer.Resolve<IProgressWindowService>();

            //モニタ画面Model---------------------
            _monMotionGridViewModel = container.Resolve<IMonMotionGridViewModel>() as MonMotionGridViewModel;
            // The monitor view models are cast to their concrete classes. AddServo uses their
            // _MonitorModel fields, and the grid view model constructors take the concrete types.
            _monStatusGridViewModel = container.Resolve<IMonStatusGridViewModel>() as MonStatusGridViewModel;
            _monIOGridViewModel = container.Resolve<IMonIOGridViewModel>() as MonIOGridViewModel;

            //編集画面Model------------------------
            _oparameterModel = container.Resolve<IObservableParameterModel>();

            _AssistantView = AssistantView;

            //編集画面ViewModel--------------------
            _parameterEditGridViewModel = container.Resolve<IParameterEditGridViewModel>();
            _parameterEditGridViewModel.ObservableParameterM = _oparameterModel;
            // OpenMode 0 is also given to the menu view model later, so the edit grid and the menu
            // are opened in the same mode.
            _parameterEditGridViewModel.OpenMode = 0;

            //メニュー　View
            _passistantMenuView = new AssistantMenuView();

            // All four view models report a closing view to viewClose. That handler closes the
            // assistant window only when the edit grid view model reports ViewCloseFlg.
            _parameterEditGridViewModel.ViewCloseHandler += viewClose;
            _monMotionGridViewModel.ViewCloseHandler += viewClose;
            _monStatusGridViewModel.ViewCloseHandler += viewClose;
            _monIOGridViewModel.ViewCloseHandler += viewClose;

            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AssistantAddCompornent, true);

        }

        /// <summary>
        /// Runs the full setup when an AddFunctionServoEvents targets AssistantView. The steps must
        /// stay in this order: component IDs, manual and menu views, zeroed ioallocationMode,
        /// parameter load, allocation detection and label, monitor grids, input grids, output
        /// grids. A failed step sets AssistantViewModelCloseFg, so CanClose then accepts without
        /// prompting, and calls Close.
        /// </summary>
        private void AssistantAddCompornent(AddFunctionEventArgs e)
        {
            if (e.TargetType.Equals(typeof(NorroBex.Modules.Assistant.Views.AssistantView)) == false)
            {
                return;
            }
            // Once the input pin view model exists the window has already been built, so later
            // events for the same view are ignored.
            if (_iosignalInputGridPinViewModel != null)
            {
                return;
            }

            // Each server ID expands into its components. Example: servers [10] whose components
            // are [11, 12] give compIDList [11, 12], and compIDList[0] is used for every
            // single-axis call below. An empty list at either stage ends the setup quietly.
            List<UInt32> serverIDList = e.IDList;
            if (serverIDList.Count <= 0)
            {
                return;
            }

            List<UInt32> compIDList = new List<UInt32>();
            foreach(UInt32 serverID in serverIDList)
            {
                foreach (uint id in _componentService.GetComponentList(serverID))
                {
                    compIDList.Add(id);
                }
            }
            if (compIDList.Count <= 0)
            {
                return;
            }
            
            _ServoIdList = serverIDList;
            _IdList = compIDList;

            // The manual view is created only once and placed first in Anchorables, for the first
            // component.
            if (_assistantManualView == null)
            {
                _assistantManualView = new AssistantManualView(_regionManager, _unityContainer, compIDList[0]);
                Anchorables.Insert(0, _assistantManualView);
            }
            //メニュー　ViewModel-------------------
            _assistantMenuViewModel = _unityContainer.Resolve<IAssistantMenuViewModel>(); //メニュービューモデルへのアクセス権を確得
            _assistantMenuViewModel.ObservableParameterM = _oparameterModel;

            // GetDispServoName fills the name by ref for the first server. A null result leaves
            // the menu's ServoName unchanged.
            string dispServoName = string.Empty;
            _productInfoService.GetDispServoName(_ServoIdList[0], ref dispServoName);
            if (dispServoName != null)
            {
                _assistantMenuViewModel.ServoName = dispServoName;
            }

            _assistantMenuViewModel.OpenMode = 0;

            // The menu view model gets the same MenuEnabled and MenuCommand instances that this
            // class exposes, so menu clicks arrive at AssistantSelectMenu.
            MenuEnabled = new AssistantItemMenuEnabled(_unityContainer);
            MenuEnabled.TabServoItemVisibility = Visibility.Visible;
            _assistantMenuViewModel.MenuEnabled = MenuEnabled;

            MenuCommand = new DelegateCommand<int?>(AssistantSelectMenu);

            _assistantMenuViewModel.MenuCommand = MenuCommand;

            _passistantMenuView.AssistantMenuViewModel = _assistantMenuViewModel;

            //割付モードのアロケーション作成
            IRegion localRegion = _regionManager.Regions["DockingRegion"];
            if (localRegion == null)
            {
                return;
            }
            _localRegionManager = localRegion.RegionManager;
            _localRegionManager.Regions["AssistantMenuRegion"].Add(_passistantMenuView, null, createRegionManagerScope: true); //追加
            localRegion.RegionManager = _regionManager;

            // One zero per component must exist before CheckIOAllocatonType, which writes by
            // index. Example: three components give [0, 0, 0].
            ioallocationMode = new List<uint>();
            for (int i = 0; i < compIDList.Count; i++)
            {
                UInt32 cat = 0;
                ioallocationMode.Add(cat);
            }

            // 編集画面のビュー作成
            if (_pEditView == null)
            {
                _pEditView = new ParameterEditGridView();
                _pEditView.ParaEditViewModel = _parameterEditGridViewModel;
            }
            // 編集画面メニューのビュー作成
            if (_passistantMenuView == null)
            {
                IRegion localRegion2 = _regionManager.Regions["AssistantMenuRegion"];
                if (localRegion2 == null)
                {
                    return;
                }
                foreach (object view in localRegion2.Views)
                {
                    if (view.GetType().Equals(typeof(AssistantMenuView)))
                    {
                        AssistantMenuView met = view as AssistantMenuView;
                        if (met.AssistantMenuViewModel == null)
                        {
                            met.AssistantMenuViewModel = _assistantMenuViewModel;
                            _passistantMenuView = met;
                            break;
                        }
                    }
                }
            }

            // Every return inside this try, including the paths that call Close, still runs the
            // finally block. That block ends the connect state for each component.
            try
            {
                // ParameterBegin and CategoryInit prepare the shared model for these components
                // before any parameter is read.
                _oparameterModel.ParameterBegin(compIDList, SigmaFuncExecuteID.Assistant);  // パラメータビューのデータの抽象化の機能を初期化
                _oparameterModel.CategoryInit(compIDList);

                uint ret = 0;
                // The connection check uses the parent of the first component.
                uint dispSvId = _componentService.GetComponentParentID(compIDList[0]);

                // A non-zero result from the connection check is handled as a warning. Each
                // component is put into the connect-begin state with that code, the error is
                // recorded, and setup continues.
                ret = _oparameterModel.CheckConnectServo(dispSvId);                             //未接続警告対応
                if (ret != 0)
                {
                    /*--------------------------------------------------------------------*/
                    /* Set KSP Connect start                                              */
                    /*--------------------------------------------------------------------*/
                    foreach (uint id in compIDList)
                    {
                        _oparameterModel.SetConnectServoBegin(id, ret);
                    }
                    _errorService.SetError(ret);                                            //未接続警告時も処理を継続したので解除
                }

                // ParameterEditInit loads edit values for all components. The edit grid then adds
                // its axis columns before the I/O category is chosen.
                _oparameterModel.ParameterEditInit(compIDList, false);
                _parameterEditGridViewModel.SetAxisCol();

                //軸と制御カテゴリー見たらそれぞれの項目を受ける
                ushort InputSignalPrmIDNumber = 0;
                // The input and output signal parameter IDs are read for the first component and
                // joined with inputs first. Example: 3 inputs and 2 outputs give a five-entry
                // IDList with the outputs at positions 3 and 4. The edit grid then selects these
                // parameters as its I/O category.
                ushort OutputSignalPrmIDNumber = 0;
                _functionServo.YeGetInputSignalPrmIDNumberIF(compIDList[0], ref InputSignalPrmIDNumber);
                _functionServo.YeGetOutputSignalPrmIDNumberIF(compIDList[0], ref OutputSignalPrmIDNumber);

                uint[] prmInputsignalPrmIDList = new uint[InputSignalPrmIDNumber];
                uint[] prmOutputsignalPrmIDList = new uint[OutputSignalPrmIDNumber];
                uint[] IDList = new uint[InputSignalPrmIDNumber + OutputSignalPrmIDNumber];

                _functionServo.YeGetInputSignalPrmIDListIF(compIDList[0], ref prmInputsignalPrmIDList);
                _functionServo.YeGetOutputSignalPrmIDListIF(compIDList[0], ref prmOutputsignalPrmIDList);

                for (int i = 0; i < InputSignalPrmIDNumber; i++)
                {
                    IDList[i] = prmInputsignalPrmIDList[i];
                }
                for (int i = 0; i < OutputSignalPrmIDNumber; i++)
                {
                    IDList[InputSignalPrmIDNumber + i] = prmOutputsignalPrmIDList[i];
                }

                //カテゴリーで編集の項目を選択
                _parameterEditGridViewModel.IOCategorySelected(IDList);

                // SGF7_ON splits the setup into the standard allocation path and the other-station
                // monitoring path.
                _functionServo.YeIsIntegratedServomotorIF(_IdList[0], ref SGF7_ON);

                // nibbleInfo is still needed after the branch, because the other-station path
                // passes it on to GetOtherStationPrm and SetOtherStationPrm.
                EvlavanServoNIBBLEPRM_INFO nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
                if (!SGF7_ON)
                {
                    //割付モードの取得
                    if (CheckIOAllocatonType() == -1)
                    {
                        // Without a readable allocation type no grid can be built, so the window
                        // reports the error and closes itself before any grid exists.
                        messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "MSG_SIGNAL_NOT_GET_INFO"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        AssistantViewModelCloseFg = true;
                        Close();
                        return;
                    }

                    //割付モードの表示
                    DispIOAllocationMode(IO_ALLOCATIION_TYPE, ioallocationMode);
                }
                else
                {
                    //他局モニタリング情報の取得
                    nibbleInfo = CheckOtherStationPrm();
                    // A found switch shows the other-station label. Without it the input panes are
                    // hidden and write, mode change and confirm are disabled, leaving only the
                    // output grids.
                    if (nibbleInfo != null)
                    {
                        // 他局信号出力の新規作成DB
                        SGF7_NEWDB = true;
                        _AssistantView.OtherStation_LabelTitle.Visibility = Visibility.Visible;
                        _AssistantView.Allocation_Mode_LabelTitle.Content = _resourceService.GetResourceString(strResouceName, "IO_LABEL_OTHERSTATION_SIGNALMONITOR");
                    }
                    else
                    {
                        // 他局信号出力の新規作成DB
                        SGF7_NEWDB = false;
                        _AssistantView.InputGrid.Hide();
                        _AssistantView.InputNoteGrid.Hide();
                        _passistantMenuView._Write.IsEnabled = false;
                        _passistantMenuView._ModeChange.IsEnabled = false;
                        _passistantMenuView._Confirm.IsEnabled = false;
                    }
                }

                //サーボ作成-----------------------
                AddServo(e);

                if (!SGF7_ON)
                {
                    //入力グリップ作成------------
                    if (AddInputSignalGrid(e) == false)
                    {
                        AssistantViewModelCloseFg = true;
                        Close();
                        return;
                    }
                }
                else
                {
                    // The other-station input grids need the monitoring switch to be set on the
                    // servo. If it is not set, the user is asked; OK writes the switch with value
                    // 1 and resets the servo. Cancel or a failed write closes the window.
                    if (SGF7_NEWDB)
                    {
                        // 他局信号出力の新規作成DB
                        _AssistantView.InputNoteGrid.Hide();
                        // On this path the note pane is hidden and mode change is disabled, while
                        // write stays available.
                        _passistantMenuView._ModeChange.IsEnabled = false;

                        //他局モニタリングのDBを取得していない場合、取得する。
                        if (GetOtherStationPrm(_IdList[0], nibbleInfo) == false)
                        {
                            // The title and text for the question both come from the module's
                            // resources.
                            string title = _resourceService.GetResourceString(strResouceName, "TITLE_COMFIRM_OTHERSTATION");
                            string message = _resourceService.GetResourceString(strResouceName, "MSG_COMFIRM_OTHERSTATION");
                            if (messageBoxService.ShowWarningMsg(title, message) == System.Windows.Forms.DialogResult.OK)
                            {
                                // SetOtherStationPrm returns the result of
                                // WritePrmAndSoftResetForOtherStation, where 1 means the write and
                                // reset both went through.
                                if (SetOtherStationPrm(_IdList[0], nibbleInfo, true) != 1)
                                {
                                    AssistantViewModelCloseFg = true;
                                    Close();
                                    return;
                                }
                            }
                            else
                            {
                                AssistantViewModelCloseFg = true;
                                Close();
                                return;
                            }
                        }

                        //入力グリップ作成
                        if (AddInputOtherStationGrid(e) == false)
                        {
                            AssistantViewModelCloseFg = true;
                            Close();
                            return;
                        }
                    }
                }
                
                //出力グリップ作成------------
                if (AddOutputSignalGrid(e) == false)
                {
                    // The output grids are built on both paths. A false Start on the output pin
                    // grid closes the window.
                    AssistantViewModelCloseFg = true;
                    Close();
                    return;
                }
            }
            finally
            {
                // compIDList is not empty here, because empty lists returned before the try.
                if (compIDList.Count > 0)
                {
                    foreach (uint id in compIDList)
                    {
                        _oparameterModel.SetConnectServoEnd(id);
                    }
 
                }
            }

        }
        /// <summary>
        /// サーボ情報の表示
        /// </summary>
        /// <param name="e">AddFunctionEventArgs型のイベント情報</param>
        private void AddServo(AddFunctionEventArgs e)
        {
            // Repeats the caller's target and ID checks so it can also run on its own. The monitor
            // views are created only once, guarded by _pIOGridView. On every call AddCompornent
            // registers the components with the I/O monitor model and with the status monitor
            // model.
            if (e.TargetType.Equals(typeof(NorroBex.Modules.Assistant.Views.AssistantView)) == false)
            {
                return;
            }

            List<UInt32> serverIDList = e.IDList;
            if (serverIDList.Count <= 0)
            {
                return;
            }

            List<UInt32> compIDList = new List<UInt32>();
            foreach (UInt32 serverID in serverIDList)
            {
                foreach (uint id in _componentService.GetComponentList(serverID))
                {
                    compIDList.Add(id);
                }
            }
            if (compIDList.Count <= 0)
            {
                return;
            }

            if (_pIOGridView == null)
            {
                _pStatusGridView = new MonStatusGrid(_resourceService, _unityContainer);                                  //モニタ画面(ステータスグリッド)のビュー作成
                MonStatusGridViewModel _MonStatusGridViewModel = _monStatusGridViewModel;
                _pStatusGridView.StatusGridViewModel = _MonStatusGridViewModel;

                _pIOGridView = new MonIOGrid(_resourceService, _unityContainer);                                          //モニタ画面(I/Oグリッド)のビュー作成
                MonIOGridViewModel _MonIOGridViewModel = _monIOGridViewModel;
                _pIOGridView.IOGridViewModel = _MonIOGridViewModel;
            }

            _monIOGridViewModel._MonitorModel.AddCompornent(compIDList, 3);         //モニタ画面のデータの抽象化の機能を初期化(I/Oモニタ)

            _monStatusGridViewModel._MonitorModel.AddCompornent(compIDList, 2);     //モニタ画面のデータの抽象化の機能を初期化(ステータスモニタ)

        }

        /// <summary>
        /// 入力グリップ作成
        /// </summary>
        /// <param name="e">AddFunctionEventArgs型のイベント情報</param>
        private bool AddInputSignalGrid(AddFunctionEventArgs e)
        {
            // Returns true when there is nothing to build, so only a false Start on the pin grid
            // stops setup. The timer view model gets its own grid view, which is not placed in any
            // collection. The pin grid goes to InputGrid index 0 and the signal grid to index 1,
            // and both share that timer.
            bool ret = true;
            if (e.TargetType.Equals(typeof(NorroBex.Modules.Assistant.Views.AssistantView)) == false)
            {
                return ret;
            }

            List<UInt32> serverIDList = e.IDList;
            if (serverIDList.Count <= 0)
            {
                return ret;
            }

            List<UInt32> compIDList = new List<uint>();
            foreach (UInt32 serverID in serverIDList)
            {
                foreach (uint id in _componentService.GetComponentList(serverID))
                {
                    compIDList.Add(id);
                }
            }
            if (compIDList.Count <= 0)
            {
                return ret;
            }

            //２重データの作成-------------
            IOSignalGridView IOInGridPinView = new IOSignalGridView();
            // The timer view model is created before the pin and signal grids because both take it
            // in their constructors.
            _iosignalInputTimerViewModel = new IOSignalInputTimerViewModel(_unityContainer, IOInGridPinView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);

            //入力ピン作成-----------------
            IOSignalGridView IOInGridView = new IOSignalGridView();
            _iosignalInputGridPinViewModel = new IOSignalInputGridPinViewModel(_unityContainer, IOInGridView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
            IOInGridView.ViewModel = _iosignalInputGridPinViewModel;
            InputGrid.Insert(0, IOInGridView);
            //IOタイプの項目が未取得場合処理終了
            ret = _iosignalInputGridPinViewModel.Start(0);
            // False means the I/O type items could not be read. The signal and note grids are then
            // skipped and the caller closes the window.
            if (ret == false)
            {
                return ret;
            }

            //入力信号作成-----------------
            IOSignalGridView IOInGridView0 = new IOSignalGridView();
            _iosignalInputGridViewModel = new IOSignalInputGridViewModel(_unityContainer, IOInGridView0, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
            IOInGridView0.ViewModel = _iosignalInputGridViewModel;

            // inputView points at the input signal grid, not at the pin grid.
            inputView = IOInGridView0;
            InputGrid.Insert(1, IOInGridView0); 

            _iosignalInputGridViewModel.Start(0);

            //入力ノート作成
            if ((IO_ALLOCATIION_TYPE == IOAllocationType.ID_IO_STAND_ALLOC) 
                || (AP_sigmaLink_flg == true))
            {
                // The note grid is built for standard allocation and for the SLII case, where the
                // type was switched to W customize but AP_sigmaLink_flg stays true. Any other type
                // hides the note pane instead.
                IOSignalGridView IOInGridView3 = new IOSignalGridView();
                _iosignalInputGridNoteViewModel = new IOSignalInputGridNoteViewModel(_unityContainer, IOInGridView3, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOInGridView3.ViewModel = _iosignalInputGridNoteViewModel;

                InputNoteGrid.Insert(0, IOInGridView3); 
                _iosignalInputGridNoteViewModel.Start();
            }
            else
            {
                _AssistantView.InputNoteGrid.Hide();
            }
            return true;
        }

        /// <summary>
        /// 出力グリップ作成
        /// </summary>
        /// <param name="e">AddFunctionEventArgs型のイベント情報</param>
        private bool AddOutputSignalGrid(AddFunctionEventArgs e)
        {
            // The output timer exists only on the standard path. On the other-station path the pin
            // view model receives whatever _iosignaloutputTimerViewModel holds, which is null at
            // first setup. The pin grid goes to OutputGrid index 0, and the standard path adds the
            // signal grid at index 1.
            bool ret = true;
            if (e.TargetType.Equals(typeof(NorroBex.Modules.Assistant.Views.AssistantView)) == false)
            {
                return ret;
            }

            List<UInt32> serverIDList = e.IDList;
            if (serverIDList.Count <= 0)
            {
                return ret;
            }

            List<UInt32> compIDList = new List<uint>();
            foreach (UInt32 serverID in serverIDList)
            {
                foreach (uint id in _componentService.GetComponentList(serverID))
                {
                    compIDList.Add(id);
                }
            }
            if (compIDList.Count <= 0)
            {
                return ret;
            }

            if (SGF7_ON == false)
            {
                // 多重データの作成
                IOSignalGridView IOOutGridView = new IOSignalGridView();
                _iosignaloutputTimerViewModel = new IOSignalOutputTimerViewModel(_unityContainer, IOOutGridView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
            }

            // 出力信号作成
            IOSignalGridView IOOutGridView0 = new IOSignalGridView();
            _iosignalOutputGridPinViewModel = new IOSignalOutputGridPinViewModel(_unityContainer, IOOutGridView0, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _iosignaloutputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
            IOOutGridView0.ViewModel = _iosignalOutputGridPinViewModel;
            
            outputView = IOOutGridView0;
            OutputGrid.Insert(0, outputView);
            //IOタイプの項目が未取得場合処理終了
            ret = _iosignalOutputGridPinViewModel.Start(0);
            // A false Start leaves only the pin grid in place and makes the caller close the
            // window.
            if (ret == false)
            {
                return ret;
            }

            if (SGF7_ON == false)
            {
                // 出力信号作成
                IOSignalGridView IOOutGridView1 = new IOSignalGridView();
                _iosignalOutputGridViewModel = new IOSignalOutputGridViewModel(_unityContainer, IOOutGridView1, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _iosignaloutputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOOutGridView1.ViewModel = _iosignalOutputGridViewModel;

                outputView = IOOutGridView1;
                OutputGrid.Insert(1, outputView);
                _iosignalOutputGridViewModel.Start(0);
            }

            return true;
        }
        /// <summary>
        /// 他局モニタリング画面　入力信号グリップ作成
        /// </summary>
        /// <param name="e">AddFunctionEventArgs型のイベント情報</param>
        private bool AddInputOtherStationGrid(AddFunctionEventArgs e)
        {
            // Follows the same pattern on the other-station path: a shared input timer, the
            // setting position grid at InputGrid index 0, then the allocate-and-monitor grid at
            // index 1, which also receives the setting position view model. A false Start on the
            // setting position grid stops before the second grid is built.
            bool ret = true;
            if (e.TargetType.Equals(typeof(NorroBex.Modules.Assistant.Views.AssistantView)) == false)
            {
                return ret;
            }

            List<UInt32> serverIDList = e.IDList;
            if (serverIDList.Count <= 0)
            {
                return ret;
            }

            List<UInt32> compIDList = new List<uint>();
            foreach (UInt32 serverID in serverIDList)
            {
                foreach (uint id in _componentService.GetComponentList(serverID))
                {
                    compIDList.Add(id);
                }
            }
            if (compIDList.Count <= 0)
            {
                return ret;
            }

            //２重データの作成-------------
            IOSignalGridView IOInGridPinView = new IOSignalGridView();
            _iosignalInputTimerViewModel = new IOSignalInputTimerViewModel(_unityContainer, IOInGridPinView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);

            //他局モニタリング設定ピン作成------------
            IOSignalGridView settingPositionGrdView = new IOSignalGridView();
                   _settingPositionViewModel = new SettingPositionViewModel(_unityContainer, settingPositionGrdView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
            settingPositionGrdView.ViewModel = _settingPositionViewModel;
            InputGrid.Insert(0, settingPositionGrdView);
            //IOタイプの項目が未取得場合処理終了
            ret = _settingPositionViewModel.Start(0);
            if (ret == false)
            {
                return ret;
            }

            //他局からリモート操作リード値のメッセージ表示
            _settingPositionViewModel.CheckResultMessageDisp();

            //他局信号入出力割り付け作成---------
            IOSignalGridView IOInGridView = new IOSignalGridView();
            _signalAllocateAndMonitorViewModel = new SignalAllocateAndMonitorViewModel(_unityContainer, IOInGridView, serverIDList, compIDList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode, _settingPositionViewModel);
            IOInGridView.ViewModel = _signalAllocateAndMonitorViewModel;

            inputView = IOInGridView;
            InputGrid.Insert(1, IOInGridView);

            _signalAllocateAndMonitorViewModel.Start(0);

            return true;
        }

        /// <summary>
        /// 使用する割付モードの取得
        /// </summary>
        /// <returns>1:取得成功 -1:取得失敗</returns>
        private long CheckIOAllocatonType()
        {
            // Reads the standard, customize and W customize allocation switches (setting items 281
            // to 283) for the first component and picks the type from which calls return 1. Each
            // mode is decoded from the nibble that _ioAllocationtypeList[0] points at. Returns 1
            // on success, and -1 when no case matches or a parameter cannot be read.
            EvlavanServoNIBBLEPRM_INFO nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            IOALLOCATIONTYPE alloctype = new IOALLOCATIONTYPE();
            ItemParameterEditValue tblPara = new ItemParameterEditValue();

            long result = 1;

            //割付情報の取得
            _ioAllocationtypeList = new List<IOALLOCATIONTYPE>();

            // An entry is added whenever nibbleInfo comes back non-null, whatever the return code.
            // _ioAllocationtypeList[0] is therefore the standard switch whenever this first call
            // leaves nibbleInfo non-null. A fresh IOALLOCATIONTYPE is made for each switch because
            // nibbleInfo is reused for all three calls.
            uint ret1 = _functionServo.YeGetNibbleSwitchInfoIF((ushort)_IdList[0], PRNBL_STAND_ALLOC, ref nibbleInfo);
            if (nibbleInfo != null)
            {
                alloctype.index = nibbleInfo.prm_id;
                alloctype.keta = nibbleInfo.digit;
                alloctype.value = nibbleInfo.value;

                _ioAllocationtypeList.Add(alloctype);
            }

            uint ret2 = _functionServo.YeGetNibbleSwitchInfoIF((ushort)_IdList[0], PRNBL_CUSTOMIZE_ALLOC, ref nibbleInfo);
            if (nibbleInfo != null)
            {
                alloctype = new IOALLOCATIONTYPE();
                alloctype.index = nibbleInfo.prm_id;
                alloctype.keta = nibbleInfo.digit;
                alloctype.value = nibbleInfo.value;

                _ioAllocationtypeList.Add(alloctype);
            }

            uint ret3 = _functionServo.YeGetNibbleSwitchInfoIF((ushort)_IdList[0], PRNBL_W_CUSTOMIZE_ALLOC, ref nibbleInfo);
            if (nibbleInfo != null)
            {
                alloctype = new IOALLOCATIONTYPE();
                alloctype.index = nibbleInfo.prm_id;
                alloctype.keta = nibbleInfo.digit;
                alloctype.value = nibbleInfo.value;

                _ioAllocationtypeList.Add(alloctype);
            }


            //サーボ情報の取得
            ServoAxisInfo = _componentService.GetComponentAxisInfo(_IdList[0]);

            // Standard and customize switches present and W absent means standard allocation, with
            // only mode[0] decoded. Decoding example: AxisVal 0x0230 with keta 1 is shifted right
            // by 4 to 0x023, and & 0xf gives 3.
            if ((ret1 == 1) && (ret2 == 1) && (ret3 != 1))
            {
                //標準割付
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_STAND_ALLOC;

                // Only the first component is decoded here. The other entries of ioallocationMode
                // stay 0.
                tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[0], (uint)_ioAllocationtypeList[0].index);
                if (tblPara != null)
                {
                    ioallocationMode[0] = (tblPara.AxisVal >> _ioAllocationtypeList[0].keta * 4) & 0xf;
                }
                else
                {
                    return -1;
                }
            }
            else if ((ret1 != 1) && (ret2 == 1) && (ret3 == 1))
            {
                //W カスタマイズ割付(W割付)
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC;

                // W customize with customize present: each component gets its own nibble minus 1,
                // so parameter values 1 to 3 become modes 0 to 2. Example: a nibble of 2 gives
                // mode 1.
                for (int i = 0; i < _IdList.Count; i++)
                {
                    tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[i], (uint)_ioAllocationtypeList[0].index);
                    if (tblPara != null)
                    {
                        ioallocationMode[i] = ((tblPara.AxisVal >> _ioAllocationtypeList[0].keta * 4) & 0xf) - 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else if ((ret1 == 1) && (ret2 == 1) && (ret3 == 1))
            {
                //標準割付
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_STAND_ALLOC;

                // All three switches present is handled like the first case, as standard
                // allocation with only mode[0] decoded.
                tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[0], (uint)_ioAllocationtypeList[0].index);
                if (tblPara != null)
                {
                    ioallocationMode[0] = (tblPara.AxisVal >> _ioAllocationtypeList[0].keta * 4) & 0xf;
                }
                else
                {
                    return -1;
                }
            }
            else if ((ret1 != 1) && (ret2 != 1) && (ret3 == 1))
            {
                //W カスタマイズ割付(W割付のみ)
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC;

                // Only the W switch present gives W customize, but only mode[0] is decoded, again
                // minus 1.
                tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[0], (uint)_ioAllocationtypeList[0].index);
                if (tblPara != null)
                {
                    ioallocationMode[0] = ((tblPara.AxisVal >> _ioAllocationtypeList[0].keta * 4) & 0xf) - 1;
                }
                else
                {
                    return -1;
                }
            }
            else if ((ret1 != 1) && (ret2 == 1) && (ret3 != 1))
            {
                //カスタマイズ割付
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_CUSTOMIZE_ALLOC;

                // Only the customize switch present gives customize allocation, with the raw
                // nibble stored in mode[0].
                tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[0], (uint)_ioAllocationtypeList[0].index);
                if (tblPara != null)
                {
                    ioallocationMode[0] = (tblPara.AxisVal >> _ioAllocationtypeList[0].keta * 4) & 0xf;
                }
                else
                {
                    return -1;
                }
            }
            else if (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
            {
                //マルチ割付
                IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC;

                // No switch combination matched but the series is SGDVMD. This gives W customize
                // with every component in mode 1, and no parameter is read.
                for (int i = 0; i < _IdList.Count; i++)
                {
                    ioallocationMode[i] = 1;
                }
            }
            else
            {
                // Any other combination fails and makes the caller show MSG_SIGNAL_NOT_GET_INFO
                // and close.
                return -1;
            }

            return result;
        }

        /// <summary>
        /// 割付モードの表示
        /// </summary>
        /// <param name="type">割付タイプ</param>
        /// <param name="mode">割付モード</param>
        private void DispIOAllocationMode(IOAllocationType type, List<uint> mode)
        {
            // Sets the allocation labels on the view from type and mode, and clears
            // AP_sigmaLink_flg before deciding it again. Only the standard case can change state.
            // A standard mode that is neither 0 nor 1 switches the working type to W customize
            // with mode[0] set to 1, after copying the old type and modes into the backup fields.
            AP_sigmaLink_flg = false;

            if (type == IOAllocationType.ID_IO_STAND_ALLOC)
            {
                //標準割付
                _AssistantView.Allocation_Mode_LabelTitle.Visibility = Visibility.Visible;
                _AssistantView.Allocation_Mode_Label.Visibility = Visibility.Visible;
                // With STAND_ALLOC 0 and CUSTOMIZE_ALLOC 1, mode[0] 0 shows standard, 1 shows
                // customize, and 2 falls to the SLII branch.
                if (mode[0] == STAND_ALLOC)
                {
                    //標準割付 or 従来互換割付
                    _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_STAND");
                }
                else if (mode[0] == CUSTOMIZE_ALLOC)
                {
                    //カスタマイズ割付
                    _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_CUSTOMIZE");
                }
                else
                {
                    //スリム-LINK割付
                    _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_SLII");
                    AP_sigmaLink_flg = true;

                    //スリム-LINKの場合割付モードを切り替え
                    IO_ALLOCATIION_TYPE_bak = IO_ALLOCATIION_TYPE;
                    ioallocationMode_bak = new List<uint>();
                    for(int i=0;i<ioallocationMode.Count;i++)
                    {
                        ioallocationMode_bak.Add(ioallocationMode[i]);
                    }
                    IO_ALLOCATIION_TYPE = IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC;
                    ioallocationMode[0] = CUSTOMIZE_ALLOC;
                }
            }
            else if (type == IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC)
            {
                //Ｗカスタマイズ割付
                if (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    // For SGDVMD a single multi label covers all components. For other series,
                    // labels A, B and C show the first three components, each as compatible for
                    // mode 0 or multi for mode 1. SGD10 uses the SGD7 compatible and SLII texts
                    // instead.
                    _AssistantView.Allocation_Mode_LabelTitle.Visibility = Visibility.Visible;
                    _AssistantView.Allocation_Mode_Label.Visibility = Visibility.Visible;

                    _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_MULTI");
                }
                else
                {
                    _AssistantView.Allocation_Mode_LabelTitle.Visibility = Visibility.Visible;
                    _AssistantView.Allocation_Mode_Label.Visibility = Visibility.Visible;
                    _AssistantView.Allocation_Mode_Label2.Visibility = Visibility.Visible;

                    if (mode[0] == COMPATIBLE_ALLOC)
                    {
                        //従来互換
                        _AssistantView.Allocation_Mode_Label.Content = "A："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID==API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SGD7_CMPTBL" : "IO_ALLOCATION_MODE_COMPATIBLE");
                    }
                    else if (mode[0] == MULTI_ALLOC)
                    {
                        //マルチ
                        _AssistantView.Allocation_Mode_Label.Content = "A："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SLII" : "IO_ALLOCATION_MODE_MULTI");
                    }

                    // Labels B and C are filled only when that many components exist. Label C also
                    // becomes visible only in that case.
                    if ((mode.Count > 1) && (mode[1] == COMPATIBLE_ALLOC))
                    {
                        //従来互換
                        _AssistantView.Allocation_Mode_Label2.Content = "B："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SGD7_CMPTBL" : "IO_ALLOCATION_MODE_COMPATIBLE");
                    }
                    else if ((mode.Count > 1) && (mode[1] == MULTI_ALLOC))
                    {
                        //マルチ
                        _AssistantView.Allocation_Mode_Label2.Content = "B："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SLII" : "IO_ALLOCATION_MODE_MULTI");
                    }

                    if ((mode.Count > 2) && (mode[2] == COMPATIBLE_ALLOC))
                    {
                        //従来互換
                        _AssistantView.Allocation_Mode_Label3.Visibility = Visibility.Visible;
                        _AssistantView.Allocation_Mode_Label3.Content = "C："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SGD7_CMPTBL" : "IO_ALLOCATION_MODE_COMPATIBLE");
                    }
                    else if ((mode.Count > 2) && (mode[2] == MULTI_ALLOC))
                    {
                        //マルチ
                        _AssistantView.Allocation_Mode_Label3.Visibility = Visibility.Visible;
                        _AssistantView.Allocation_Mode_Label3.Content = "C："+_resourceService.GetResourceString(strResouceName, (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10) ? "IO_ALLOCATION_MODE_SLII" : "IO_ALLOCATION_MODE_MULTI");
                    }
                }
            }
            else
            {
                //カスタマイズ割付
                _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_CUSTOMIZE");

                // For the customize type the generic customize text is shown first. SGD10 and
                // SGP10 then replace it by mode: 0 gives the SGD7 compatible text and 1 gives the
                // SLII text.
                if (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGD10)
                {
                    if (mode[0] == COMPATIBLE_ALLOC)
                    {
                        //従来互換
                        _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_SGD7_CMPTBL");
                        return;
                    }
                    else if (mode[0] == CUSTOMIZE_ALLOC)
                    {
                        //カスタマイズ
                        _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_SLII");
                        return;
                    }
                }
                else if (ServoAxisInfo.lSeriesID == API_SERIES_MODEL_SGP10)
                {
                    if (mode[0] == COMPATIBLE_ALLOC)
                    {
                        _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_SGD7_CMPTBL");
                        return;
                    }
                    else if (mode[0] == CUSTOMIZE_ALLOC)
                    {
                        _AssistantView.Allocation_Mode_Label.Content = _resourceService.GetResourceString(strResouceName, "IO_ALLOCATION_MODE_SLII");
                    }
                }
            }
        }

        /// <summary>
        /// ビット指定ボタンクリック
        /// </summary>
        private void Button1Click()
        {
            // Display mode 0 is the monitor display, so bit-specify returns when it is already
            // there. After the user confirms leaving forced output, Button1 is highlighted, the
            // grids switch back to monitor mode, and write and mode change are enabled again. On
            // the other-station path this happens only when SGF7_NEWDB built those grids.
            if (_iosignalOutputGridPinViewModel.GetDispMode() == 0)
            {
                // Ａ接Ｂ接表示
                return;
            }

            var result = MessageBox.Show(Properties.Resources.IO_FORCE_RELEASE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (result == DialogResult.OK)
            {
                _AssistantView.Button2.Background = System.Windows.Media.Brushes.WhiteSmoke;
                _AssistantView.Button1.Background = System.Windows.Media.Brushes.Yellow;

                //強調表示↓ OFF
                _iosignalOutputGridPinViewModel.OutputSignalChangeMonitorMode();

                if (SGF7_ON == false)
                {
                    _iosignalOutputGridViewModel.OutputSignalChangeMonitorMode();

                    _iosignalInputGridViewModel.InputSignalChangeMonitorMode();

                    _passistantMenuView._Write.IsEnabled = true;
                    _passistantMenuView._ModeChange.IsEnabled = true;
                }
                else
                {
                    if (SGF7_NEWDB)
                    {
                        _passistantMenuView._Write.IsEnabled = true;
                        _settingPositionViewModel.ChangeMonitorMode();
                        _signalAllocateAndMonitorViewModel.ChangeMonitorMode();
                    }
                }
            }
        }

        /// <summary>
        /// 強制出力ボタンクリック
        /// </summary>
        private void Button2Click()
        {
            // Display mode 1 is forced output, so the button returns when already there.
            // YeGetServoOnIF reporting 1 blocks the switch with a message. On confirmation Button2
            // is highlighted, all grids enter forced-output mode, and write and mode change stay
            // disabled while outputs are forced.
            if (_iosignalOutputGridPinViewModel.GetDispMode() == 1)
            {
                // ON/OFF表示 
                return;
            }

            // 強制出力指令ON中には遷移しない
            uint forceout = 0;
            _functionServo.YeGetServoOnIF(_IdList[0], ref forceout);
            if (forceout == 1)
            {
                MessageBox.Show(Properties.Resources.IO_FORCE_NOT_TEXT,Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var result = MessageBox.Show(Properties.Resources.IO_FORCE_COFIRM_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (result == DialogResult.OK)
            {
                _AssistantView.Button1.Background = System.Windows.Media.Brushes.WhiteSmoke;
                _AssistantView.Button2.Background = System.Windows.Media.Brushes.Blue;
                //強調表示↓ OFF
                _iosignalOutputGridPinViewModel.OutputSignalChangeForcedOutMode();

                if (SGF7_ON == false)
                {
                    _iosignalOutputGridViewModel.OutputSignalChangeForcedOutMode();

                    _iosignalInputGridViewModel.IntputSignalChangeForcedOutMode();

                    _passistantMenuView._Write.IsEnabled = false;
                    _passistantMenuView._ModeChange.IsEnabled = false;
                }
                else
                {
                    if (SGF7_NEWDB)
                    {
                        _passistantMenuView._Write.IsEnabled = false;
                        _settingPositionViewModel.ChangeForcedOutMode();
                        _signalAllocateAndMonitorViewModel.ChangeForcedOutMode();
                    }
                }
            }
        }

        /// <summary>
        /// メニュー選択
        /// </summary>
        /// <param name="menuId">選択されたメニューID</param>
        private void AssistantSelectMenu(int? menuId)
        {
            // Handles three menu IDs: Set writes edited allocations, SetShow changes the
            // allocation mode, and ConfirmShow opens the confirmation dialog. result stays 1
            // unless a write or mode change fails. A null ID is ignored.
            long result = 1;

            if (menuId == null)
            {
                return;
            }

            switch (menuId.Value)
            {
                // 反映(アプリケーションの終了も反映の場合は反映のあとに終了する)
                case (int)EnumParameterEditMenuId.Set:
                    if (SGF7_ON)
                    {
                        // Other-station Set: when there are edits, a write needs at least one
                        // allocation or an edited polarity, then the user's confirmation, and
                        // after a successful write both grids reload. Without edits a message is
                        // always shown: the missing-allocation text when CheckSignalAllocation2 is
                        // false and CheckAddressAndNumTransEdit is true, otherwise the not-edited
                        // text.
                        if (_signalAllocateAndMonitorViewModel.CheckEditOtherStationSignal())
                        {
                            //他局編集の確認
                            //割付有無の確認	※	信号割付が一つも行われて場合処理終了
                            if ((_settingPositionViewModel.CheckSignalAllocation() == false) && (_signalAllocateAndMonitorViewModel.CheckEditPolality() == false))
                            {
                                MessageBox.Show(Properties.Resources.IO_NOT_ALLOCATE, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            //反映の確認ダイアログ
                            var dlg = new IOSignalAllocationSetView(_unityContainer);
                            dlg.ShowDialog();
                            if (dlg._iosignalAllocationSetViewModel.Result == DialogResult.OK)
                            {
                                // WritePrmAndSoftResetForOtherStation writes and resets; 1 means
                                // success.
                                result = WritePrmAndSoftResetForOtherStation();
                                if (result == 1)
                                {
                                    _settingPositionViewModel.DispDataRefreshView();
                                    _signalAllocateAndMonitorViewModel.DispDataRefreshView();
                                }
                            }
                        }
                        else
                        {
                            //他局編集のキャンセル
                            if ((_settingPositionViewModel.CheckSignalAllocation2() == false) && (_settingPositionViewModel.CheckAddressAndNumTransEdit()))
                            {
                                MessageBox.Show(Properties.Resources.IO_NOT_ALLOCATE, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.IO_NOT_EDIT_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                        }
                    }
                    else
                    {
                        //通常の信号割り付け
                        //編集可能データ　編集確認
                        if ((_iosignalInputGridViewModel.CheckEditInputSignal()) || (_iosignalOutputGridViewModel.CheckEditOutputSignal()))
                        {
                            //反映の確認ダイアログ
                            var dlg = new IOSignalAllocationSetView(_unityContainer);
                            dlg.ShowDialog();

                            // Normal Set writes only when either grid has edits. After the confirm
                            // dialog returns OK, overlapping signal allocations in either grid
                            // make the program ask the user, and No cancels the write. A
                            // successful WritePrmAndSoftReset(0) clears the grids' edit display.
                            if (dlg._iosignalAllocationSetViewModel.Result == DialogResult.OK)
                            {
                                //入出力信号割付重複確認
                                bool _ForceWriteFLG = true;
                                if ((_iosignalInputGridViewModel.CheckSignalOverlap() == true) ||
                                   (_iosignalOutputGridViewModel.CheckSignalOverlap() == true))
                                {
                                    //重複検出:警告メッセージ表示
                                    if (MessageBox.Show(Properties.Resources.IO_PARAM_OVERLAP_MSG, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                    {
                                        _ForceWriteFLG = false;
                                    }
                                }

                                if (_ForceWriteFLG)
                                {
                                    //反映処理
                                    result = WritePrmAndSoftReset(0);

                                    if (result == 1)
                                    {
                                        //入出力グリッドの編集を戻す
                                        _iosignalInputGridViewModel.CancelEditInputSignalDisp();
                                        _iosignalOutputGridViewModel.CancelEditOutputSignalDisp();
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.IO_NOT_EDIT_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    break;

                //設定
                case (int)EnumParameterEditMenuId.SetShow:
                    {
                        // Mode changes are offered only for standard or W customize types and
                        // never for SGDVMD. Customize types and SGDVMD get IO_NOT_ALLOCATION_TEXT
                        // instead.
                        if (((IO_ALLOCATIION_TYPE == IOAllocationType.ID_IO_STAND_ALLOC) || (IO_ALLOCATIION_TYPE == IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC))
                            && (ServoAxisInfo.lSeriesID != API_SERIES_MODEL_SGDVMD))
                        {
                            //Wカスタマイズ割付のモード選択
                            uint dispType;
                            List<uint> dispMode;
                            // In the SLII case the dialog shows the type and modes read from the
                            // servo, not the switched working copy.
                            if (AP_sigmaLink_flg == false)
                            {
                                dispType = (uint)IO_ALLOCATIION_TYPE;
                                dispMode = ioallocationMode;
                            }
                            else
                            {
                                dispType = (uint)IO_ALLOCATIION_TYPE_bak;
                                dispMode = ioallocationMode_bak;
                            }

                            //割付モードの変更
                            IOSignalAllocationModeView dlg = new IOSignalAllocationModeView(_unityContainer, dispType, dispMode, _IdList);
                            dlg.ShowDialog();

                            if (dlg._iosignalAllocationSetViewModel.Result == DialogResult.Yes)
                            {
                                // The dialog returns one mode per component. allocMode takes a
                                // copy because SetAllocationMode adds 1 to its entries in place
                                // for W customize.
                                List<int> allocMode = new List<int>();
                                for (int i = 0; i < _IdList.Count; i++)
                                {
                                    allocMode.Add(dlg._iosignalAllocationSetViewModel.AllocationResult[i]);
                                }

                                // The backup type is written when the SLII switch is active, or
                                // was active with backup mode 2; otherwise the current type is
                                // written. Example: standard allocation with nibble 2 was switched
                                // to W customize, and picking mode 0 writes 0 to the standard
                                // switch under the backup type.
                                if ((AP_sigmaLink_flg == true)||((ioallocationMode_bak != null)&&(ioallocationMode_bak.Count>0)&&(ioallocationMode_bak[0] == 2)))
                                {
                                    result = SetAllocationMode(allocMode, IO_ALLOCATIION_TYPE_bak);
                                }
                                else
                                {
                                    result = SetAllocationMode(allocMode, IO_ALLOCATIION_TYPE);
                                }
                                

                                // A failed write leaves ioallocationMode, the labels and the grids
                                // as they were.
                                if (result != 1)
                                {
                                    break;
                                }

                                // The working modes are updated only after a successful write, and
                                // they come from the dialog's results rather than from allocMode,
                                // which SetAllocationMode may have raised by 1.
                                for (int i = 0; i < _IdList.Count; i++)
                                {
                                    ioallocationMode[i] = (uint)dlg._iosignalAllocationSetViewModel.AllocationResult[i];
                                }
                                // Continuing the example: mode[0] becomes 0, and
                                // DispIOAllocationMode shows standard and clears AP_sigmaLink_flg.
                                // The next test then restores the standard type and empties the
                                // backup, and the grids are rebuilt by the W customize refresh.
                                if ((AP_sigmaLink_flg == true) || ((ioallocationMode_bak != null) && (ioallocationMode_bak.Count > 0) && (ioallocationMode_bak[0] == 2)))
                                {
                                    DispIOAllocationMode(IO_ALLOCATIION_TYPE_bak, ioallocationMode);

                                    if ((AP_sigmaLink_flg == false) && (ioallocationMode_bak.Count > 0) && (ioallocationMode_bak[0] == 2))
                                    {
                                        IO_ALLOCATIION_TYPE = IO_ALLOCATIION_TYPE_bak;
                                        ioallocationMode_bak = new List<uint>();
                                    }
                                    
                                    IOAllocationRefreshView(IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC);

                                }
                                else
                                {
                                    // Without the SLII backup, labels and grids follow the current
                                    // type. For standard allocation only the input grid is
                                    // refreshed, with mode[0].
                                    DispIOAllocationMode(IO_ALLOCATIION_TYPE, ioallocationMode);
                                    IOAllocationRefreshView(IO_ALLOCATIION_TYPE);
                                }
                            }
                        }
                        else
                        {
                            //カスタマイズはＮＧ
                            MessageBox.Show(Properties.Resources.IO_NOT_ALLOCATION_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }
                    }
                    break;

                //確認表示
                case (int)EnumParameterEditMenuId.ConfirmShow:
                    // Unsaved edits ask first, and No stops before the dialog opens. The dialog
                    // gets the current IDs, the shared models, the type, the modes and SGF7_ON.
                    if (SGF7_ON)
                    {
                        //他局編集値の確認
                        if (_signalAllocateAndMonitorViewModel.CheckEditOtherStationSignal())
                        {
                            //他局編集後反映をしない場合
                            if (MessageBox.Show(Properties.Resources.IO_PARAM_NOT_SAVE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                return;
                            }
                        }

                    }
                    else
                    {
                        //編集可能データ　編集確認
                        if ((_iosignalInputGridViewModel.CheckEditInputSignal()) || (_iosignalOutputGridViewModel.CheckEditOutputSignal()))
                        {
                            //一度編集したが移動していない可能性がある
                            if (MessageBox.Show(Properties.Resources.IO_PARAM_NOT_SAVE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }

                    //確認値の表示
                    IOSignalConfirmView dlg0 = new IOSignalConfirmView(_unityContainer,_ServoIdList,_IdList,_oparameterModel,_parameterEditGridViewModel,_monStatusGridViewModel,_monIOGridViewModel,(uint)IO_ALLOCATIION_TYPE, ioallocationMode,SGF7_ON);
                    dlg0.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// 割付モード情報をDBに設定
        /// </summary>
        /// <param name="mode">割付モード</param>
        /// <param name="alloctype">割付タイプ</param>
        /// <returns>設定結果</returns>
        private long SetAllocationMode(List<int> mode, IOAllocationType alloctype)
        {
            // Stages a new mode in each component's allocation switch digit, then writes and
            // resets through WritePrmAndSoftReset(1). For W customize each mode is raised by 1
            // first, in the caller's list. Example with keta 2 and W mode 0: digit becomes 0x0F00,
            // wk becomes 0xF0FF, AxisVal 0x1234 & wk gives 0x1034, and OR with 1 << 8 gives
            // 0x1134.
            uint retv = 0;
            List<uint> _IndexList = new List<uint>();
            ItemParameterEditValue tblPara = new ItemParameterEditValue();

            for (int i = 0; i < _IdList.Count; i++)
            {
                //Ｗカスタマイズ割付で割付専用スイッチを書込む場合モード加算（本ソフトではバリュー値が０～２に対し、パラメータモードが１～３となる)
                if (alloctype == IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC)
                {
                    mode[i] += 1;
                }

                //パラメータ変更
                ushort digit = 0xf;
                ushort wk = 0xffff;

                // A component whose parameter info is missing is skipped and keeps its old value,
                // but the write and reset still run for all components.
                tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[i], (uint)_ioAllocationtypeList[0].index);
                if (tblPara != null)
                {
                    digit <<= _ioAllocationtypeList[0].keta * 4;
                    wk = (ushort)(wk ^ digit);

                    retv = (tblPara.AxisVal & wk) | (uint)((mode[i] & 0xf) << _ioAllocationtypeList[0].keta * 4);
                    _oparameterModel.AssistantChangeAxisVal(_IdList[i], (uint)_ioAllocationtypeList[0].index, retv, ref _IndexList);
                }
            }

            return WritePrmAndSoftReset(1);
        }

        /// <summary>
        /// パラメータ書き込みとソフトウェアリセット
        /// </summary>
        /// <param name="mode">0:信号割付の反映 1:割付モードの変更</param>
        /// <returns>処理結果</returns>
        private long WritePrmAndSoftReset(int mode)
        {
            // Writes the edited parameters of every component with grid and timer updates paused
            // by IOAllocationRecareate(0), then resets. A write failure shows a message, restarts
            // the updates and returns its error code before any reset. Returns 1 on success; a
            // failed software reset or MLINK reset returns that call's code instead.
            long result = 1;
            long ret = Constants.SFALIB_EXECUTE_SUCCESS;

            //Servo Mode Change Start
            IOAllocationRecareate(0);

            //通信を行うのはサーボのみとする
            for (int i = 0; i < _IdList.Count; i++)
            {
                // Each component is written by the edit grid view model from the edits staged in
                // the shared parameter model.
                ret = _parameterEditGridViewModel.Assistant_Menu_Servo_Edit_Write(_IdList[i]);
                if (ret != Constants.SFALIB_EXECUTE_SUCCESS)
                {
                    MessageBox.Show(Properties.Resources.IO_PARAM_NOT_WRITE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = ret;

                    IOAllocationRecareate(1);

                    return result;
                }
            }
            // Updates restart here on the success path, just as they restart on the failure path
            // above before it returns.
            IOAllocationRecareate(1);

            string dispMessage = _resourceService.GetResourceString(strInfraResouceName, "MSG_SWRESET_EXECUTION");

            // The progress window stays open through the reset steps and is closed on every later
            // return.
            _pwService.CreateProgressWindow(ProgressType.SERVO, dispMessage, false, false, false);
            _pwService.ShowProgressWindow();

            if (result == 1)
            {
                ushort axisIndex = (ushort)_componentService.GetComponent(_IdList[0]).GetAxisIndex();
                // When the drive supports the I/O signal allocation function, the tool resets it.
                // Otherwise only a message is shown, and mode picks its text.
                if (_functionCompatible.IsFunctionSupportIF(axisIndex,  SigmaFuncExecuteID.Assistant) == true)
                {
                    ret = Assistant_SoftWareReset();
                    result = ret;
                }
                else
                {
                    if (mode == 0)
                    {
                        MessageBox.Show(Properties.Resources.MSG_ALLOCATION_SET_SOFT_RESET, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSG_ALLOCATION_MODE_SOFT_RESET, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                }

                // Components that need it also get an MLINK reset, whether or not the software
                // reset above succeeded. The first failure closes the progress window and returns.
                for (int i = 0; i < _IdList.Count; i++)
                {
                    if (CheckMpMlinkResetNecessary(_IdList[i]))
                    {
                        ret = Assistant_MLINKReset(_IdList[i]);
                        if (ret != Constants.SFALIB_EXECUTE_SUCCESS)
                        {
                            MessageBox.Show(Properties.Resources.IO_SOFT_NOT_RESET_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            result = ret;

                            _pwService.CloseProgressWindow(1);

                            return result;
                        }
                    }
                }
            }

            _pwService.CloseProgressWindow(1);

            // The final reset warning is shown unless an MLINK reset failed and returned first.
            dispMessage = _resourceService.GetResourceString(strInfraResouceName, "MSG_SWRESET_WARNING");
            messageBoxService.ShowMsg(dispMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);


            return result;
        }

        /// <summary>
        /// 編集画面用Softwareリセット
        /// </summary>
        /// <returns>処理結果</returns>
        public long Assistant_SoftWareReset()
        {
            // Runs Begin, Execute and End for the first component. A Begin failure returns at once
            // without End. After Execute the completion status is polled every 200 ms: statuses 0
            // and 1 keep polling, 2 stops with success, other values give -1, and a failed
            // completion call gives -2. Errors are recorded with the last error code, and a failed
            // reset shows a message before End runs.
            long lRtn = Constants.SFALIB_EXECUTE_SUCCESS;
            uint execute_status = 0;
            EvlavanServoMONITOR_STATUS execute_result = null;
            ushort __loop = 1;

            //--- ソフトウェアリセット ---

            //ソフトウェアリセット操作の開始
            lRtn = _functionServo.YeSResetBeginIF(_IdList[0]);
            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
                return lRtn;
            }

            //ソフトウェアリセットの実行
            lRtn = _functionServo.YeSResetExecuteIF(_IdList[0]);
            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
            }
            else
            {
                //ソフトウェアリセット実行完了待ち
                while (__loop == 1)
                {
                    //SFALIBサーボ接続解除待ち時間
                    System.Threading.Thread.Sleep(200);

                    //ソフトウェアリセット実行完了確認
                    execute_result = null;
                    execute_result = new EvlavanServoMONITOR_STATUS();
                    lRtn = _functionServo.YeSResetExecuteCompleteIF(_IdList[0], ref execute_result);
                    if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
                    {
                        // 未実行エラーの場合は、ループをここで終了
                        __loop = 0;
                        lRtn = -2;
                        _functionServo.YeGetLastErrorIF(ref execute_status);
                        _errorService.SetError(_IdList[0], execute_status);
                        break;
                    }

                    //ソフトウェアリセットの実行結果を確認
                    switch (execute_result.execute_status)
                    {
                        case 0:        // コマンド正常終了
                            __loop = 1;
                            break;
                        case 1:        // コマンド異常終了
                            __loop = 1;
                            break;
                        case 2:        // コマンドキャンセル中
                            __loop = 0;
                            break;
                        default:
                            __loop = 0;
                            lRtn = -1;
                            break;
                    }
                }
            }

            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.IO_SOFT_NOT_RESET_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            //ソフトウェアリセット操作の終了
            lRtn = _functionServo.YeSResetEndIF(_IdList[0]);
            // End always runs once Begin has succeeded, and its return value becomes the method's
            // result.
            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
            }

            if (lRtn == Constants.SFALIB_EXECUTE_SUCCESS)
            {
                // After a successful End, a USB-connected servo gets its USB device connection
                // updated.
                if (_componentService.GetComponentDeviceType(_ServoIdList[0]) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                {
                    _functionServo.YeConnectUSBDeviceUpdateIF((ushort)SigmaGetStatusOp.SigmaGetStatusOp_Connect_USB);
                }
            }

            return lRtn;
        }

        /// <summary>
        /// モードとMLINKリセット専用ソフトウエアリセット
        /// </summary>
        /// <param name="CmpId">リセット対象のコンポーネントID</param>
        /// <returns>処理結果</returns>
        public long Assistant_MLINKReset(uint CmpId)
        {
            // Wraps the MLINK reset of CmpId in the software reset Begin and End of the first
            // component. A failed Begin or reset returns early with that code and skips End. The
            // reset call counts as success only when it returns 0.
            long lRtn = Constants.SFALIB_EXECUTE_SUCCESS;
            uint execute_status = 0;

            //ソフトウェアリセット操作の開始
            lRtn = _functionServo.YeSResetBeginIF(_IdList[0]);
            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
                return lRtn;
            }

            //ソフトウェアリセットの実行
            lRtn = _functionServo.YeConnectMPMechatroLinkResetIF(CmpId);
            if (lRtn != 0)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
                return lRtn;
            }

            //ソフトウェアリセット操作の終了
            lRtn = _functionServo.YeSResetEndIF(_IdList[0]);
            if (lRtn != Constants.SFALIB_EXECUTE_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref execute_status);
                _errorService.SetError(_IdList[0], execute_status);
            }

            return lRtn;
        }

        /// <summary>
        /// MPマルチリンクリセット要否
        /// 引数に渡されたIDによって(指定がサーボならはMP/マルチリンク確認、指定がMP/マルチリンクならそのまま真偽設定)リセットの要不要を設定する
        /// </summary>
        /// <param name="ServoCompId">比較基準となるサーボコンポーネント</param>
        /// <returns>要ならtrue不要ならfalse</returns>
        private bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            // Returns true only for a component whose device type is DEVICE_MP and whose CM device
            // type is DEVICE_MPCONTROLLER, DEVICE_PCI or DEVICE_PCI_EX. Every other component
            // needs no MLINK reset.
            bool isCheckReset = false;
            EvlavanMONITOR_STATUS monitorStatus = new EvlavanMONITOR_STATUS();

            //サーボ選択時処理
            if (_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                ComponentInfo.CMDeviceTypeNum cmDeviceType = _componentService.GetComponentCMDeviceType(ServoCompId);

                //取得値がサーボパック直結、MPまたはマルチ
                if (cmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER ||
                    cmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI ||
                    cmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    isCheckReset = true;
                }
            }
            return isCheckReset;
        }

        /// <summary>
        /// 割付モード変更後の入出力グリッドの再表示
        /// </summary>
        /// <param name="alloctype">割付タイプ</param>
        public void IOAllocationRefreshView(IOAllocationType alloctype)
        {
            // For the standard type only the input signal grid is asked to refresh for mode[0].
            // For W customize all six input and output view models are disposed and built again.
            // Any other type leaves the grids unchanged.
            if (alloctype == IOAllocationType.ID_IO_STAND_ALLOC)
            {
                _iosignalInputGridViewModel.IOAllocationRefreshView(ioallocationMode[0]);
                return;
            }
            else if (alloctype == IOAllocationType.ID_IO_W_CUSTOMIZE_ALLOC)
            {
                //マルチの時は再描画をおこなう必要がある
                //再描画用にメモリから消しておく
                _iosignalInputTimerViewModel.Dispose();
                _iosignalInputTimerViewModel = null;
                _iosignalInputGridViewModel.Dispose();
                _iosignalInputGridViewModel = null;
                _iosignalInputGridPinViewModel.Dispose();
                _iosignalInputGridPinViewModel = null;

                _iosignaloutputTimerViewModel.Dispose();
                _iosignaloutputTimerViewModel = null;
                _iosignalOutputGridViewModel.Dispose();
                _iosignalOutputGridViewModel = null;
                _iosignalOutputGridPinViewModel.Dispose();
                _iosignalOutputGridPinViewModel = null;
                
                // Setting the collections to null raises change notification, and the next read of
                // each getter supplies a fresh empty collection, so the new views replace the old
                // ones in the bound panes. The note grid is not rebuilt here.
                InputGrid = null;
                OutputGrid = null;



                //２重データの作成-------------
                IOSignalGridView IOInGridPinView = new IOSignalGridView();
                // The rebuild uses the stored _ServoIdList and _IdList with the current type and
                // modes. Start results are not checked here.
                _iosignalInputTimerViewModel = new IOSignalInputTimerViewModel(_unityContainer, IOInGridPinView, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);

                //入力ピン作成-----------------
                IOSignalGridView IOInGridView = new IOSignalGridView();
                _iosignalInputGridPinViewModel = new IOSignalInputGridPinViewModel(_unityContainer, IOInGridView, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel,(uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOInGridView.ViewModel = _iosignalInputGridPinViewModel;
                InputGrid.Insert(0, IOInGridView);
                //IOタイプの項目が未取得場合処理終了
                _iosignalInputGridPinViewModel.Start(0);

                //入力信号作成-----------------
                IOSignalGridView IOInGridView0 = new IOSignalGridView();
                _iosignalInputGridViewModel = new IOSignalInputGridViewModel(_unityContainer, IOInGridView0, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, _iosignalInputTimerViewModel,(uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOInGridView0.ViewModel = _iosignalInputGridViewModel;

               
                InputGrid.Insert(1, IOInGridView0);

                _iosignalInputGridViewModel.Start(0);


                IOSignalGridView IOOutGridView = new IOSignalGridView();
                _iosignaloutputTimerViewModel = new IOSignalOutputTimerViewModel(_unityContainer, IOOutGridView, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _monStatusGridViewModel, _monIOGridViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);

                // 出力ピン作成
                IOSignalGridView IOOutGridView0 = new IOSignalGridView();
                _iosignalOutputGridPinViewModel = new IOSignalOutputGridPinViewModel(_unityContainer, IOOutGridView0, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _iosignaloutputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOOutGridView0.ViewModel = _iosignalOutputGridPinViewModel;
                outputView = IOOutGridView0;
                OutputGrid.Insert(0, outputView);
                _iosignalOutputGridPinViewModel.Start(0);

                // 出力信号作成
                IOSignalGridView IOOutGridView1 = new IOSignalGridView();
                _iosignalOutputGridViewModel = new IOSignalOutputGridViewModel(_unityContainer, IOOutGridView1, _ServoIdList, _IdList, _oparameterModel, _parameterEditGridViewModel, _iosignaloutputTimerViewModel, (uint)IO_ALLOCATIION_TYPE, ioallocationMode);
                IOOutGridView1.ViewModel = _iosignalOutputGridViewModel;
                outputView = IOOutGridView1;
                OutputGrid.Insert(1, outputView);
                _iosignalOutputGridViewModel.Start(0);
            }
        }

        /// <summary>
        /// 各ビューモデルのタイマーを停止・開始するメソッド
        /// </summary>
        /// <param name="Mode">0:停止 1:開始</param>
        private void IOAllocationRecareate(uint Mode)
        {
            // Mode 0 stops the grids first and then the two timers. Mode 1 starts the timers first
            // and then the grids, the reverse order. The note grid is touched only if it exists,
            // and any other Mode value does nothing.
            if (Mode == 0)
            {
                //入出力グリッドタイマーの停止
                _iosignalInputGridViewModel.UpdateStopIOAllocation();
                _iosignalInputGridPinViewModel.UpdateStopIOAllocation();
                if (_iosignalInputGridNoteViewModel != null)
                {
                    _iosignalInputGridNoteViewModel.UpdateStopIOAllocation();
                }
                _iosignalOutputGridViewModel.UpdateStopIOAllocation();
                _iosignalOutputGridPinViewModel.UpdateStopIOAllocation();

                //入出力タイマーの停止
                _iosignalInputTimerViewModel.UpdateTimerStopIOAllocation();
                _iosignaloutputTimerViewModel.UpdateTimerStopIOAllocation();
            }
            else if (Mode == 1)
            {
                //入出力タイマーの開始
                _iosignalInputTimerViewModel.UpdateTimerStartIOAllocation();
                _iosignaloutputTimerViewModel.UpdateTimerStartIOAllocation();

                //入出力グリッドタイマーの開始
                _iosignalInputGridViewModel.UpdateStartIOAllocation();
                _iosignalInputGridPinViewModel.UpdateStartIOAllocation();
                if(_iosignalInputGridNoteViewModel != null)
                {
                    _iosignalInputGridNoteViewModel.UpdateStartIOAllocation();
                }
                _iosignalOutputGridViewModel.UpdateStartIOAllocation();
                _iosignalOutputGridPinViewModel.UpdateStartIOAllocation();
            }
        }

        #region 他局信号割付関連

        /// <summary>
        /// 他局モニタリングの用有無の確認
        /// </summary>
        /// <returns>他局モニタリングの設定情報(他局モニタリング無しの場合はnull)</returns>
        private EvlavanServoNIBBLEPRM_INFO CheckOtherStationPrm()
        {
            // Returns the nibble info of setting item 284 only when the call returns 1 and yields
            // non-null info. Otherwise it returns null, which the setup reads as no other-station
            // monitoring.
            EvlavanServoNIBBLEPRM_INFO nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            uint ret = _functionServo.YeGetNibbleSwitchInfoIF((ushort)_IdList[0], PRNBL_OTHERSTATION_ALLOC, ref nibbleInfo);
            if ((nibbleInfo == null) || (ret != 1))
            {
                nibbleInfo = null;
            }
            return nibbleInfo;
        }

        /// <summary>
        ///　他局モニタリング設定値の取得
        /// </summary>
        /// <param name="CmpID">コンポーネントID</param>
        /// <param name="nibbleInfo">他局モニタリングの設定情報</param>
        /// <returns>設定済みならtrue</returns>
        private bool GetOtherStationPrm(uint CmpID, EvlavanServoNIBBLEPRM_INFO nibbleInfo)
        {
            //パラメータ変更
            bool retv = false;
            // Returns true when the digit named by nibbleInfo in the parameter of _IdList[0]
            // already equals nibbleInfo.value. Example: AxisVal 0x0010 with digit 1 gives 1, which
            // matches a value of 1. Missing parameter info gives false.
            ItemParameterEditValue tblPara = new ItemParameterEditValue();

            //他局モニタリング設定値の取得
            tblPara = _oparameterModel.AssistantGetParameterInfo(_IdList[0], nibbleInfo.prm_id);
            if ((tblPara != null) && (((tblPara.AxisVal >> nibbleInfo.digit * 4) & 0xf) == nibbleInfo.value))
            {
                retv = true;
            }

            return retv;
        }

        /// <summary>
        /// 他局モニタリング設定値の設定
        /// </summary>
        /// <param name="CmpID">コンポーネントID</param>
        /// <param name="nibbleInfo">他局モニタリングの設定情報</param>
        /// <param name="Value">設定値</param>
        /// <returns>処理結果</returns>
        private long SetOtherStationPrm(uint CmpID,EvlavanServoNIBBLEPRM_INFO nibbleInfo,bool Value)
        {
            //パラメータ変更
            uint retv = 0;
            // Stages 1 for true or 0 for false in that digit of CmpID's parameter, then writes and
            // resets every component; returns 1 on success.
            uint val = 0;
            List<uint> _IndexList = new List<uint>();
            if (Value == true)
            {
                val = 1;
            }

            // Example with digit 2: 1 << 8 = 0x100. The staged value sets this digit, and
            // every other digit of the parameter keeps its current value.
            retv = val << nibbleInfo.digit * 4;
            ItemParameterEditValue tblPara = _oparameterModel.AssistantGetParameterInfo(CmpID, nibbleInfo.prm_id);
            if (tblPara != null)
            {
                retv |= tblPara.AxisVal & ~((uint)0xf << nibbleInfo.digit * 4);
            }
            // When parameter info is missing, only the staged digit is set and every other digit
            // is 0.
            _oparameterModel.AssistantChangeAxisVal(CmpID, nibbleInfo.prm_id, retv, ref _IndexList);

            return WritePrmAndSoftResetForOtherStation();
        }

        /// <summary>
        /// 他局モニタリング機能ため、パラメータ書き込みとソフトウェアリセット
        /// </summary>
        /// <returns>処理結果</returns>
        private long WritePrmAndSoftResetForOtherStation()
        {
            // Follows the same write-then-reset sequence as WritePrmAndSoftReset, but without
            // pausing grid updates. A failed software reset returns at once instead of going on to
            // the MLINK resets. Unsupported drives always get the set-soft-reset text.
            long result = 1;
            long ret = Constants.SFALIB_EXECUTE_SUCCESS;

            //通信を行うのはサーボのみとする
            for (int i = 0; i < _IdList.Count; i++)
            {
                ret = _parameterEditGridViewModel.Assistant_Menu_Servo_Edit_Write(_IdList[i]);
                if (ret != Constants.SFALIB_EXECUTE_SUCCESS)
                {
                    MessageBox.Show(Properties.Resources.IO_PARAM_NOT_WRITE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = ret;

                    return result;
                }
            }

            string dispMessage = _resourceService.GetResourceString(strInfraResouceName, "MSG_SWRESET_EXECUTION");

            _pwService.CreateProgressWindow(ProgressType.SERVO, dispMessage, false, false, false);
            _pwService.ShowProgressWindow();

            //ソフトリセットを実施(サーボ側をリセット)
            if (result == 1)
            {
                ushort axisIndex = (ushort)_componentService.GetComponent(_IdList[0]).GetAxisIndex();
                // A failed software reset closes the progress window and returns without any MLINK
                // reset.
                if (_functionCompatible.IsFunctionSupportIF(axisIndex, SigmaFuncExecuteID.Assistant) == true)
                {
                    ret = Assistant_SoftWareReset();
                    if (ret != Constants.SFALIB_EXECUTE_SUCCESS)
                    {
                        result = ret;

                        _pwService.CloseProgressWindow(1);

                        return result;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.MSG_ALLOCATION_SET_SOFT_RESET, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // The reset check walks _ServoIdList, while the reset call takes the entry at the
                // same index in _IdList.
                for (int i = 0; i < _ServoIdList.Count; i++)
                {
                    if (CheckMpMlinkResetNecessary(_ServoIdList[i]))
                    {
                        ret = Assistant_MLINKReset(_IdList[i]);
                        if (ret != Constants.SFALIB_EXECUTE_SUCCESS)
                        {
                            MessageBox.Show(Properties.Resources.IO_SOFT_NOT_RESET_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            result = ret;

                            _pwService.CloseProgressWindow(1);

                            return result;
                        }
                    }
                }
            }

            _pwService.CloseProgressWindow(1);

            dispMessage = _resourceService.GetResourceString(strInfraResouceName, "MSG_SWRESET_WARNING");
            messageBoxService.ShowMsg(dispMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);


            return result;
        }
        #endregion

        #endregion

        #region プロパティのメソッド
        /// <summary>
        /// LoadedCommandイベント 
        /// </summary>
        public System.Windows.Input.ICommand LoadedCommand
        {
            // Created on first read. CanLoaded always allows it, and Loaded sets the window title.
            get
            {
                if (loadedCommand == null)
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                return loadedCommand;
            }

        }

        /// <summary>
        /// Anchorablesで使用するコレクション
        /// </summary>
        public ObservableCollection<UserControl> Anchorables
        {
            // The getter creates the collection lazily, so it is never null when read. The setter
            // raises PropertyChanged so the bound pane picks up a replaced collection. InputGrid,
            // InputNoteGrid and OutputGrid follow the same pattern.
            get
            {
                if (p_Anchorables == null)
                {
                    p_Anchorables = new ObservableCollection<UserControl>();
                }
                return p_Anchorables;
            }
            set
            {
                p_Anchorables = value;
                OnPropertyChanged(() => Anchorables);
            }
        }
        
        /// <summary>
        /// InputGridで使用するコレクション
        /// </summary>
        public ObservableCollection<UserControl> InputGrid
        {
            get
            {
                if (p_InputGrid == null)
                {
                    p_InputGrid = new ObservableCollection<UserControl>();
                }
                return p_InputGrid;
            }
            set
            {
                p_InputGrid = value;
                OnPropertyChanged(() => InputGrid);
            }
        }

        /// <summary>
        /// InputNoteGridで使用するコレクション
        /// </summary>
        public ObservableCollection<UserControl> InputNoteGrid
        {
            get
            {
                if (p_InputNoteGrid == null)
                {
                    p_InputNoteGrid = new ObservableCollection<UserControl>();
                }
                return p_InputNoteGrid;
            }
            set
            {
                p_InputNoteGrid = value;
                OnPropertyChanged(() => InputNoteGrid);
            }
        }
        
        /// <summary>
        /// OutputGridで使用するコレクション
        /// </summary>
        public ObservableCollection<UserControl> OutputGrid
        {
            get
            {
                if (p_OutputGrid == null)
                {
                    p_OutputGrid = new ObservableCollection<UserControl>();
                }
                return p_OutputGrid;
            }
            set
            {
                p_OutputGrid = value;
                OnPropertyChanged(() => OutputGrid);
            }
        }
        /// <summary>
        /// Filter項目表示の定義
        /// </summary>
        public Uri SourceUri
        {
            get
            {
                return (_sourceUri);
            }
            set
            {
                SetProperty(ref _sourceUri, value);
            }
        }
        public string FilterButtonColumnHide
        {
            get { return _filterButtonColumnHide; }
            set
            {
                SetProperty(ref _filterButtonColumnHide, value);
            }
        }

        public string FilterButtonColumnShow
        {
            get { return _filterButtonColumnShow; }
            set
            {
                SetProperty(ref _filterButtonColumnShow, value);
            }
        }

        public string FilterButtonHeader
        {
            get { return _filterButtonHeader; }
            set { SetProperty(ref _filterButtonHeader, value); }
        }

        /// <summary>
        /// StandardFilterImagePath and ClearFilterImagePath store their value without raising
        /// PropertyChanged, unlike the filter texts around them.
        /// </summary>
        public string StandardFilterImagePath
        {
            get { return _standardFilterImagePath; }
            set { _standardFilterImagePath = value; }
        }

        public string FilterButtonStandard
        {
            get { return _filterButtonStandard; }
            set
            {
                SetProperty(ref _filterButtonStandard, value);
            }
        }


        /// <summary>
        /// プロパティ画像のパス情報
        /// </summary>
        public string ToggleImagePath
        {
            get
            {
                return (_toggleImagePath);
            }
            set
            {
                SetProperty(ref _toggleImagePath, value);
            }
        }

        /// <summary>
        /// プロパティボタンタイトル情報
        /// </summary>
        public string ToggleText
        {
            get
            {
                return _toggleTex;
            }
            set
            {
                SetProperty(ref _toggleTex, value);
            }
        }

        /// <summary>
        /// 単位・備考トグルスイッチチェック情報
        /// </summary>
        public bool RefUnitToggleCheck
        {
            get
            {
                return _refUnitToggleCheck;
            }
            // The toggle text is updated before the check state: true shows the column-show text
            // and false the column-hide text.
            set
            {
                if (value == true)
                {
                    RefUnitToggleText = _filterButtonColumnShow;
                }
                else
                {
                    RefUnitToggleText = _filterButtonColumnHide;
                }
                SetProperty(ref _refUnitToggleCheck, value);
            }
        }

        /// <summary>
        /// フィルター切替スイッチ情報
        /// </summary>
        public string RefUnitToggleText
        {
            get
            {
                return _refUnitToggleText;
            }
            set
            {
                SetProperty(ref _refUnitToggleText, value);
            }
        }

        public string FilterButtonClear
        {
            get { return _filterButtonClear; }
            set
            {
                SetProperty(ref _filterButtonClear, value);
            }
        }

        public string ClearFilterImagePath
        {
            get { return _ClearFilterImagePath; }
            set { _ClearFilterImagePath = value; }
        }
        /// <summary>
		/// 入力ピンビット指定ボタンに対応したFuncコマンド
        /// </summary>
        public ICommand Button1Command
        {
            // Both button commands are created on first read and can always execute.
            get
            {
                if (button1Command == null)
                    button1Command = new DelegateCommand(Button1Click);
                return button1Command;
            }
        }

        /// <summary>
		/// 出力ピン強制出力ボタンに対応したFuncコマンド
        /// </summary>
        public ICommand Button2Command
        {
            get
            {
                if (button2Command == null)
                    button2Command = new DelegateCommand(Button2Click);
                return button2Command;
            }
        }

        /// <summary>
        /// Assigned in AssistantAddCompornent and shared with the menu view model.
        /// </summary>
        public AssistantItemMenuEnabled MenuEnabled { get; set; }

        public DelegateCommand<int?> MenuCommand { get; set; }

        public ParameterView ParmView { get; set; }


        #endregion

        #region Event



        /// <summary>
        /// Viewが閉じた時に行うイベントを登録するメソッド
        /// </summary>
        /// <param name="s">送信元</param>
        /// <param name="e">イベント情報</param>
        private void viewClose(object s, EventArgs e)
        {
            //Viewが閉じた時に行う処理
            if (!this.CanCloseFlg)
            {
                // While CanCloseFlg is set a deletion is in progress and Delete performs the close
                // itself, so the event does nothing.
                this.viewClose();
            }
        }

        /// <summary>
        /// Viewが閉じた時に行うイベント
        /// </summary>
        private void viewClose()
        {
            //全ての機能が閉じられたら、アサイン機能を閉じる。
            if ((_parameterEditGridViewModel != null) && (true == this._parameterEditGridViewModel.ViewCloseFlg))
            {
                // The assistant window closes only when the edit grid view model reports
                // ViewCloseFlg. CanCloseFlg is cleared in either case.
                _funcCallService.DockingRegionViewClose(typeof(Views.AssistantView).ToString(), this);
            }
            CanCloseFlg = false;
        }

        /// <summary>
		/// AssistantViewを閉じることが許可されているか判定する。
        /// </summary>
        /// <returns>閉じてよければtrue</returns>
        public bool CanClose()
        {
            //既に終了処理を行っている場合は終了可能
            if (AssistantViewModelCloseFg == true)
            {
                // Once set, AssistantViewModelCloseFg makes later calls accept without asking
                // again. Setup failures set it before calling Close, so a window that never
                // finished building closes without prompts.
                return true;
            }

            // Otherwise AssistantViewEnd asks the user. Its answer is stored, sets or clears the
            // flag, and is returned.
            bool res = AssistantViewEnd();
            AssistantViewModelCloseRes = res;
            if (res == true)
            {
                AssistantViewModelCloseFg = true;
            }
            else
            {
                AssistantViewModelCloseFg = false;
            }
            return AssistantViewModelCloseRes;
        }

        /// <summary>
        /// パラメータ編集画面を閉じる
        /// </summary>
        public void Close()
        {
            // Disposes the edit grid's parameter view and closes the edit grid view model.
            // BeginDisconnect does the same.
            if (_parameterEditGridViewModel.ParmView != null)
            {
                _parameterEditGridViewModel.ParmView.Dispose();
            }

            if (_parameterEditGridViewModel != null)
            {
                this._parameterEditGridViewModel.Close();
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// AssistantViewを閉じてもよいかの判定メッソド
        /// </summary>
        /// <returns>閉じてよければtrue</returns>
        public bool AssistantViewEnd()
        {
            // Asks in this order: leave forced output, discard unsaved edits, leave unconfirmed
            // bit allocations, or on the other-station path discard unsaved edits. Any Cancel or
            // No returns false and skips the remaining questions.
            bool ret = true;

            //出力ピンビット指定・強制出力で「ビット指定」処理要求していた場合の処理
            if (_iosignalOutputGridPinViewModel.GetDispMode() == 1)
            {
                // ON/OFF表示 
                var result = MessageBox.Show(Properties.Resources.IO_FORCE_RELEASE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.OK)
                {
                    //強調表示↓ OFF
                    _iosignalOutputGridPinViewModel.OutputSignalChangeMonitorMode();

                    if (SGF7_ON == false)
                    {
                        // 出力信号作成
                        _iosignalOutputGridViewModel.OutputSignalChangeMonitorMode();
                    }
                    else
                    {
                        if(_signalAllocateAndMonitorViewModel != null)
                        {
                            _signalAllocateAndMonitorViewModel.ChangeMonitorMode();
                        }
                    }
                }
                else
                {
                    ret = false;
                    return ret;
                }
            }

            //データ編集モードの確認
            if (SGF7_ON == false)
            {
                //データを編集したがパラメータ書き込みをしていない
                if ((_iosignalInputGridViewModel.CheckEditInputSignal()) || (_iosignalOutputGridViewModel.CheckEditOutputSignal())) 
                {
                    var result = MessageBox.Show(Properties.Resources.IO_PARAM_NOT_SAVE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        ret = false;
                        return ret;
                    }
                }

                //編集ビットの未確認メッセージ
                //ビット編集待ち状態のデータベースが「残っているかどうかを確認する
                if (_iosignalInputGridViewModel.CheckSignalAllocation())
                {
                    var result = MessageBox.Show(Properties.Resources.IO_PARAM_NOT_ALLOCATION_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        ret = false;
                        return ret;
                    }
                }
            }
            else
            {
                if (SGF7_NEWDB)
                {
                    // On the other-station path only a window built with SGF7_NEWDB has edits to
                    // check.
                    if (_signalAllocateAndMonitorViewModel.CheckEditOtherStationSignal())
                    {
                        //他局データ編集後の再度反映の確認画面
                        var result = MessageBox.Show(Properties.Resources.IO_PARAM_NOT_SAVE_TEXT, Properties.Resources.IO_MESSAGE_DLG_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.No)
                        {
                            ret = false;
                            return ret;
                        }
                    }
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
		/// AssistantViewのヘッダ名を再設定
        /// </summary>
        private void Loaded()
        {
            // Finds the layout anchorable that hosts this view inside the parent DockingManager
            // and sets its title to the ASSISTANT_TITLE text, " : " and the first server's display
            // index; the view's Title follows. Nothing happens when the parent is not a
            // DockingManager.
            if (_AssistantView != null)
            {
                DockingManager dockingManager = _AssistantView.Parent as DockingManager;
                if (dockingManager != null)
                {
                    foreach (LayoutAnchorable _doc in dockingManager.LayoutRootPanel.Model.Descendents().OfType<LayoutAnchorable>())
                    {
                        if (_doc.Content.Equals(_AssistantView))
                        {
                            string _dispComponentName = string.Empty;
                            _productInfoService.GetDispServoIndex(_ServoIdList[0], ref _dispComponentName, false);

                            if (_dispComponentName != null)
                            {
                                _doc.Title = _resourceService.GetResourceString(strResouceName, "ASSISTANT_TITLE") + " : " + _dispComponentName;
                                _AssistantView.Title = _doc.Title;
                            }
                        }
                    }


                    // Every floating window is checked, and the last one that hosts this view is
                    // kept in _OwnerWindow.
                    foreach (LayoutFloatingWindowControl window in dockingManager.FloatingWindows)
                    {
                        LayoutAnchorableFloatingWindow model = window.Model as LayoutAnchorableFloatingWindow;
                        if (model != null)
                        {
                            foreach (LayoutAnchorable _doc in model.Descendents().OfType<LayoutAnchorable>())
                            {
                                if (_doc.Content.Equals(_AssistantView))
                                {
                                    _OwnerWindow = window;
                                }
                            }
                        }
                    }
                    dockingManager.UpdateLayout();
                }

            }
        }

        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// システムの機能への指示が許可されているか判定する
        /// </summary>
        /// <returns>常にtrue</returns>
        public bool CanSaveProject()
        {
            return true;
        }

        /// <summary>
        /// システムの機能への指示実行後の処理が終わったら呼ばれる
        /// </summary>
        public void SavedProject()
        {

        }

        /// <summary>
        /// コンポーネント接続可否判定処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        /// <returns>常にtrue</returns>
        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        /// <summary>
        /// コンポーネント接続前の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void BeginConnect(uint nComponentID)
        {
            //接続開始
        }

        /// <summary>
        /// コンポーネント接続後の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void Connected(uint nComponentID)
        {
            //接続完了
        }

        /// <summary>
        /// コンポーネント切断可否判定処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        /// <returns>常にtrue</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            return true;
        }

        /// <summary>
        /// コンポーネント切断前の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void BeginDisconnect(uint nComponentID)
        {
            // Viewを閉じる
            if (_parameterEditGridViewModel.ParmView != null)
            {
                // Closes the edit grid and its parameter view before the component disconnects.
                _parameterEditGridViewModel.ParmView.Dispose();
            }

            if (_parameterEditGridViewModel != null)
            {
                this._parameterEditGridViewModel.Close();
            }
        }

        /// <summary>
        /// コンポーネント切断後の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void Disconnected(uint nComponentID)
        {
            //接続解除
        }

        /// <summary>
        /// コンポーネント削除可否判定処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        /// <returns>常にtrue</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            //閉じることを許可した場合
            this.CanCloseFlg = true;
            // Always allows deletion, and marks the close as coming from the delete path so the
            // view-close event handler stays out of it.
            return true;
        }

        /// <summary>
        /// コンポーネント削除可否判定処理後の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void Delete(uint nComponentID)
        {
            //コンポーネントの削除判定で閉じることを許可した場合
            if (CanCloseFlg == true)
            {
                // viewClose clears CanCloseFlg again.
                this.viewClose();
            }
        }

        /// <summary>
        /// コンポーネント削除後の処理
        /// </summary>
        /// <param name="nComponentID">対象コンポーネントＩＤ</param>
        public void Deleted(uint nComponentID)
        {
            //削除完了
        }

        #region Dispose Member

        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated calls do nothing, including the finalizer after an
            // explicit Dispose. Managed cleanup runs only when disposing is true.
            if (_disposed == true)
            {
                return;
            }
            _disposed = true;

            if (disposing == true)
            {
                //地域マネージャーに登録したビューの削除
                if ((_passistantMenuView != null) && (_localRegionManager.Regions.ContainsRegionWithName("AssistantMenuRegion") == true) && (_regionManager.Regions.ContainsRegionWithName("AssistantMenuRegion") == true))
                {
                    // The menu view and its region are removed only when both the local and the
                    // shell managers still know AssistantMenuRegion.
                    _regionManager.Regions["AssistantMenuRegion"].Remove(_passistantMenuView);
                    _regionManager.Regions.Remove("AssistantMenuRegion");
                }

                // The setup subscription kept a strong reference to this object, so it is removed
                // here.
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AssistantAddCompornent);
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);

                // Child views and view models are disposed and dropped in turn. Each is
                // null-checked, because setup may have stopped early and the other-station view
                // models exist only on that path.
                if (_assistantManualView != null)
                {
                    _assistantManualView.Dispose();
                    _assistantManualView = null;
                }
                if (_parameterEditGridViewModel != null)
                {
                    _parameterEditGridViewModel.Dispose();
                    _parameterEditGridViewModel = null;
                }
                
                if (_assistantMenuViewModel != null)
                {
                    _assistantMenuViewModel.Dispose();
                    _assistantMenuViewModel = null;
                }
                if (_oparameterModel != null)
                {
                    _oparameterModel.Dispose();
                    _oparameterModel = null;
                }
                // The edit and menu views are only dropped here, not disposed.
                if (_pEditView != null)
                {
                    _pEditView = null;
                }
                if (_passistantMenuView != null)
                {
                    _passistantMenuView = null;
                }

                if (_iosignalInputTimerViewModel != null)
                {
                    _iosignalInputTimerViewModel.Dispose();
                    _iosignalInputTimerViewModel = null;
                }
                if (_iosignaloutputTimerViewModel != null)
                {
                    _iosignaloutputTimerViewModel.Dispose();
                    _iosignaloutputTimerViewModel = null;
                }
                if (_iosignalInputGridViewModel != null)
                {
                    _iosignalInputGridViewModel.Dispose();
                    _iosignalInputGridViewModel = null;
                }
                if (_iosignalOutputGridViewModel != null)
                {
                    _iosignalOutputGridViewModel.Dispose();
                    _iosignalOutputGridViewModel = null;
                }
                if (_iosignalInputGridPinViewModel != null)
                {
                    _iosignalInputGridPinViewModel.Dispose();
                    _iosignalInputGridPinViewModel = null;
                }
                if (_iosignalOutputGridPinViewModel != null)
                {
                    _iosignalOutputGridPinViewModel.Dispose();
                    _iosignalOutputGridPinViewModel = null;
                }
                if (_monIOGridViewModel != null)
                {
                    _monIOGridViewModel.Dispose();
                    _monIOGridViewModel = null;
                }
                if (_monMotionGridViewModel != null)
                {
                    _monMotionGridViewModel.Dispose();
                    _monMotionGridViewModel = null;
                }
                if (_monStatusGridViewModel != null)
                {
                    _monStatusGridViewModel.Dispose();
                    _monStatusGridViewModel = null;
                }
                //他局信号ビューモデルの破棄
                if (_settingPositionViewModel != null)
                {
                    _settingPositionViewModel.Dispose();
                    _settingPositionViewModel = null;
                }
                if (_signalAllocateAndMonitorViewModel != null)
                {
                    _signalAllocateAndMonitorViewModel.Dispose();
                    _signalAllocateAndMonitorViewModel = null;
                }
            }
        }

        /// <summary>
        /// The finalizer passes false, so it only marks the object disposed and touches no managed
        /// member.
        /// </summary>
        ~AssistantViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            // SuppressFinalize skips the finalizer once a full Dispose has run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

}
