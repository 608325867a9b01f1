/*
 * Backs the safety-related parameter edit grid as a Prism BindableBase view model. The constructor
 * resolves its services from the Unity container, builds the menu and radio-button commands,
 * subscribes to the locale and reference-unit events, loads the localized column headers and
 * initializes the grid. Loaded runs when the view appears. It finds the window that owns the view,
 * hooks layout and window messages, selects the first category, snapshots the edit values and
 * loads the ASMX XML mismatch table. If that table fails to load, it sets _isLoadedCancel, and
 * LayoutUpdated closes the view on a later layout pass. Unloaded removes the hooks that Loaded
 * added, and LocaleChanged rewrites the fixed column headers in the new language.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using NorroBex.Modules.SafetyRelated.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    #region[public
    public partial class ParameterEditGridViewModel : BindableBase, NorroBex.Modules.SafetyRelated.Interfaces.IParameterEditGridViewModel, IDisposable
    {
        #region[private
        #region [Const]
        private const string _NODATA = "－";                        // Nodata文字列("－")
        /// <summary>
        /// The same value as the seventh entry of _fixColWidth, the width given there to the servo
        /// value position.
        /// </summary>
        private const double _AxisColWidth = 140;                   // 一覧表示を固定列+サーボバレーム列の幅に固定する場合の列のサイズ
        private const uint NIBBLE_DIGIT_MAX = 4;                    // Nibbbleのデジット数
        private const ushort UPLOAD_PASSWORD = 0;                   // パラメータ取込パスワード
        private const ushort MESPRO_PRIORITY_HIGH = 8;              // MESPROプライオリティ
        private const uint OPERATION_MODE_SETTING_REFERENCE = 0x80004000;	// 動作モード設定参考
        private const uint OPERATION_SETTING = 0x80004002;                      // 動作設定
        private const ushort OPERATION_SETTING_RUNNING = 1;                     // 動作中
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_MODE = 0x1042; // 安全関連サーボパラメータ比較モード
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_NOMAL_MODE = 0;     // 通常モード
        private const uint SAFETY_RELATED_SERVO_PARAMETER_COMPARISON = 0x80004C20; // 安全関連サーボパラメータ比較
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_COMPARISON00_INITIAL = 0;  // 安全関連サーボパラメータ比較00（初期化中）
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_COMPLETE = 1;    // 安全関連サーボパラメータ比較01（比較完了）
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_INTERRUPT = 0x10;// 安全関連サーボパラメータ比較10（比較中断）
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_ABEND = 65535;   // 安全関連サーボパラメータ比較ab（比較異常終了）
        private const uint SAFETY_RELATED_SERVO_PARAMETER_MISMATCHE_TOTAL_NUMBER = 0x80004C22; // 安全関連サーボパラメータ不一致合計数
        private const uint SAFETY_RELATED_SERVO_PARAMETER_MISMATCHE_INDEX = 0x80004C24; // 安全関連サーボパラメータ不一致インデックス
        private const uint SAFETY_RELATED_SERVO_PARAMETER_MISMATCH_STATUS = 0x80004C26; // 安全関連サーボパラメータ不一致ステータス
        private const ushort SAFETY_RELATED_SERVO_PARAMETER_MISMATCH_STATUS_REGISTER_NUMBER = 0x10;  // 安全関連サーボパラメータ不一致ステータス 管理登録フラグ番号
        private const uint SAFETY_RELATED_SERVO_PARAMETER_NUMBER = 0x80004C40;  // 安全関連サーボパラメータ番号
        private const uint SAFETY_RELATED_SERVO_PARAMETER_VALUES = 0x80004C60;  // 安全関連サーボパラメータ設定値
        private const uint SERVO_BODY_PARAMETER_VALUES = 0x80004CA0;            // エクスプリシットメッセージ(サーボボディパラメータ設定値)
        private const UInt32 YE_OK = 0;                             // 正常
        private const UInt32 YE_NG = 0x0001;                        // 異常
        private const UInt32 YE_FAILURE = 0x0000;                   // 失敗
        private const string CONTAINER_FILE_EXTENSION = ".bin";     // コンテナファイルの拡張子
        private const string PARAMETER_FILE_EXTENSION = ".sprm";    // パラメータファイルの拡張子
        #endregion

        #region[Field
        // ライブラリからの定義
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IResourceService _resourceService;
        private readonly IUnityContainer _container;
        private readonly IProgressWindowService _pwService;
        private readonly IApplicationInfoService _appInfoService;
        private readonly IMessageBoxService _msgboxService;
        /// <summary>
        /// Not readonly and not assigned by the constructor. It must be non-null before Loaded
        /// runs, because Loaded calls GetCategoryList and GetAxisComponentId on it without a null
        /// check.
        /// </summary>
        private IObservableParameterModel _observableParameterModel;
        private readonly IInterprocessComService _interprocComService;
        private readonly IFunctionServo _functionServo;
        private readonly IAsmxComponentService _asmxComponentService;
        ushort _parameterInformationVersion;           // パラメータ情報のバージョン
        private string _importOriginalContainerFilename = string.Empty;// コンテナファイル取込時のオリジナルのファイル名
        //取込コンテナファイルのバージョン
        ushort _importOriginalContainerFileVersion = 0;
        #region [Const readonly]
        private Brush _FIXCOL_COLOR = Brushes.Gainsboro;        // 固定列背景色(Gainsboro)
        private Brush _SELECTCOL_COLOR = Brushes.White;        // 選択セル背景色(White)
        /// <summary>
        /// The ARGB values are fixed at construction, so each instance builds its own three
        /// SolidColorBrush objects. The Gainsboro and White fields above reuse the shared system
        /// brushes.
        /// </summary>
        private Brush _SELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 30, 30, 30));        // 編集セル列色（Selected）
        private Brush _DEFCOL_COLOR = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245));        // 編集セル列色（Default）
        private Brush _NOSELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 150, 150, 150));        // 編集セル列色（No Select）
        private readonly ushort SAFETY_PARAMTER_UNMATCH_ALARM_ID = 0xEC1;    // 安全関連パラメータ不一致アラーム発生IDの値
        private readonly ushort PC068_PARAMETER_ID = 0x1BC0;                // PC068(0x1Bc0) 

        #endregion
        //コンテナファイル読込後の読み込みパラメータ保持用
        private NorroBex.Modules.SafetyRelated.Models.ParameterContainer _readParameterContainer;
        //サーボパラメータ読込中
        bool _operateServoParamRead = false;
        //サーボパラメータ書込中
        bool _operateServoParamWrite = false;
        /// <summary>
        /// Paired with _operateServoParamRead and _operateServoParamWrite as in-progress markers.
        /// All of them start false for a new instance.
        /// </summary>
        private bool _operateCompareASMXConnectedParam = false;
        private bool _operateCompareSafetyRelatedParamMismatch = false;
        #endregion
        #region[Field From Original App
        private SafetyRelated.ParaGridCellFactorys.ParameterGridBaseCell _gridCell;
        private C1FlexGridFilter _fGridFilter;                       
        private HwndSource _hwndSource;                 
        private ObservableCollection<ItemParameterHeader> _HeaderItem = new ObservableCollection<ItemParameterHeader>();
        private ContextMenu _CellCM;                    
        private ObservableCollection<ItemCellContextMenu> _CellContextMenuItem = new ObservableCollection<ItemCellContextMenu>();
        /// <summary>
        /// Created with the instance. The constructor then asks it once for the editable-bit
        /// dictionary stored in _ParamEditableTable.
        /// </summary>
        private SafetyRelatedParamEditableTable _SafetyRelatedParamEditableTable = new SafetyRelatedParamEditableTable();
        // パラメータの編集可能なビットテーブル
        private Dictionary<Tuple<uint, uint>, bool> _ParamEditableTable;
        private ParameterCommitModel _ParameterCommitModel;

        ConfirmationSaveContainerFileModel _ConfirmationSaveContainerFileModel = new ConfirmationSaveContainerFileModel();
        bool _ChoiceSelectedFlg = true;
        /// <summary>
        /// This is a public property despite its field-style name. SetProperty raises
        /// PropertyChanged with the literal name "_CompareFlg", so XAML bindings must use that
        /// exact name. The notification fires only when the value actually changes.
        /// </summary>
        public int _CompareFlg
        {
            get
            {
                return _compareFlg;
            }
            set
            {
                SetProperty(ref this._compareFlg, value, "_CompareFlg");
            }
        }
        /// <summary>
        /// Used as the base name for every GetResourceString lookup in this class, both in the
        /// constructor and in LocaleChanged.
        /// </summary>
        readonly string _resxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";// リソースファイル名

        private bool _ServoValSelectedFlg = true;
        /// <summary>
        /// The values are column positions 1 to 6. They skip position 0 and position 7, which are
        /// the two positions whose headers are empty strings in the header arrays.
        /// </summary>
        private int[] _fixColMerge = { 1, 2, 3, 4, 5, 6 };
        /// <summary>
        /// Positions within the eight fixed columns. Read against _fixColBindNm, they are
        /// CategoryNameId, ParameterId, ServoVal and CompValFlg.
        /// </summary>
        private int[] _fixColInitNoVisible = { 0, 2, 6, 7 };
        /// <summary>
        /// Holds eight widths, the same count as _fixColBindNm and the two header arrays, so the
        /// three line up by position. For example, position 4 (DispParameterName) gets 250.
        /// </summary>
        private double[] _fixColWidth = { 100, 100, 30, 100, 250, 90, 140, 100 };
        private int _NowSelectCol;
        private int _OldSelectCol;
        private int _EditNGFlg;
        private bool _ClassSelectedFlg;
        private bool _RefUnitSelectedFlg;
        private bool _EditFlg;
        private bool _Esc_Edit_Cancel;
        /// <summary>
        /// Starts at -1, the same "nothing chosen" marker the constructor gives _NowSelectCol,
        /// because 0 is a valid column position.
        /// </summary>
        int _ColumPositon = -1;
        private int _compareFlg;
        private NorroBex.Modules.SafetyRelated.Views.EditParameterView _parmView;
        private List<ItemParameterEditValue> _CheckMemoryAxisData;
        private string _CompTargetBindNm = string.Empty;
        private bool _disposed;

        #endregion               

        #region [Public property ]
        private C1.WPF.FlexGrid.C1FlexGrid _flexGridItem;
        private ObservableCollection<ItemParameterDisp> _dispData;
        private ItemParameterCategory _selectItem;

        /// <summary>
        /// パラメータ編集グリッド一覧
        /// </summary>
        public C1.WPF.FlexGrid.C1FlexGrid FlexGridItem
        {
            get { return _flexGridItem; }
            set
            {
                // Replacing the grid instance does not move the LayoutUpdated handler. Loaded
                // attaches it and Unloaded detaches it on whichever instance is current at that
                // moment.
                SetProperty(ref _flexGridItem, value);
            }
        }

        /// <summary>
        /// パラメータ編集グリッド一覧表示データ
        /// </summary>
        public ObservableCollection<ItemParameterDisp> DispData
        {
            get { return _dispData; }
            set
            {
                // SetProperty from BindableBase skips the notification when the same collection
                // reference is assigned again. Changes inside the collection are reported by
                // ObservableCollection itself.
                SetProperty(ref _dispData, value);
            }
        }

        /// <summary>
        /// 選択カテゴリ名
        /// </summary>
        public ItemParameterCategory SelectItem
        {
            get { return _selectItem; }
            set
            {
                SetProperty(ref _selectItem, value);
            }
        }

        /// <summary>
        /// ビュークローズフラグ
        /// </summary>
        public bool ViewCloseFlg { get; set; }

        /// <summary>サーボ確定ボタン有効フラグ(true：有効、false：無効)</summary>
        public bool CommitBtnEnabled
        {
            get
            {
                return _CommitBtnEnabled;
            }
            set
            {
                // The commit button starts enabled (_CommitBtnEnabled is initialized to true),
                // while the release button starts disabled, because its field keeps the default
                // false.
                SetProperty(ref _CommitBtnEnabled, value);
            }
        }

        /// <summary>サーボ解除ボタン有効フラグ(true：有効、false：無効)</summary>
        public bool ReleaseCommitBtnEnabled
        {
            get
            {
                return _ReleaseCommitBtnEnabled;
            }
            set
            {
                SetProperty(ref _ReleaseCommitBtnEnabled, value);
            }
        }

        /// <summary>
        /// 注意メッセージ可視/不可視フラグ
        /// </summary>
        public Visibility CautionVisible
        {
            get
            {
                return _CautionVisible;
            }
            set
            {
                SetProperty(ref this._CautionVisible, value);
            }
        }

        /// <summary>
        /// 単位・実単位メッセージのテキスト
        /// </summary>
        public string CautionUnitSettingText
        {
            get
            {
                return _CautionUnitSettingText;
            }
            set
            {
                SetProperty(ref this._CautionUnitSettingText, value);
            }
        }

        /// <summary>
        /// ロード時のコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Each command is created on first read and cached, so bindings always get the
                // same DelegateCommand instance. CanLoaded and CanUnloaded both return true, so
                // these commands are always executable.
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(this.Loaded, this.CanLoaded);
                }
                return loadedCommand;
            }
        }

        /// <summary>
        /// アンロード時のコマンド
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(this.Unloaded, this.CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        /// <summary>
        /// レイアウト更新時のコマンド
        /// </summary>
        public ICommand LayoutUpdatedCommand
        {
            get
            {
                if (layoutUpdatedCommand == null)
                {
                    // No CanExecute delegate is passed, so this command is always enabled. It runs
                    // on every layout pass that the view forwards to it.
                    layoutUpdatedCommand = new DelegateCommand(this.LayoutUpdated);
                }
                return layoutUpdatedCommand;
            }
        }

        /// <summary>
        /// サーボ確定ボタンのコマンド
        /// </summary>
        public ICommand CommitParameterCommand
        {
            get
            {
                if (_CommitParameterCommand == null)
                {
                    _CommitParameterCommand = new DelegateCommand(this.ClickCommitParameterBtn);
                }
                return _CommitParameterCommand;
            }
        }

        /// <summary>
        /// サーボ解除ボタンのコマンド
        /// </summary>
        public ICommand ReleaseCommitParameterCommand
        {
            get
            {
                if (_ReleaseCommitParameterCommand == null)
                {
                    _ReleaseCommitParameterCommand = new DelegateCommand(this.ClickReleaseCommitParameterBtn);
                }
                return _ReleaseCommitParameterCommand;
            }
        }

        /// <summary>
        /// パラメータ編集ビュー
        /// </summary>
        NorroBex.Modules.SafetyRelated.Views.EditParameterView NorroBex.Modules.SafetyRelated.Interfaces.IParameterEditGridViewModel.ParmView
        {
            // An explicit interface implementation over a plain field, so setting it raises no
            // change notification. Loaded reads it to decide whether the view sits in a floating
            // window.
            get { return _parmView; }
            set { _parmView = value; }
        }

        /// <summary>
        /// 表示言語
        /// </summary>
        private CultureInfo _DbSelectLanguage;

        /// <summary>
        /// 言語（En）
        /// </summary>
        private readonly CultureInfo _CultureInfoEn = new CultureInfo(CultureInfo.CreateSpecificCulture("en").LCID & 0xFF, false);
        /// <summary>
        /// 言語（Ja）
        /// </summary>
        private readonly CultureInfo _CultureInfoJa = new CultureInfo(CultureInfo.CreateSpecificCulture("ja").LCID & 0xFF, false);
        /// <summary>
        /// 言語（Zh）
        /// </summary>
        private readonly CultureInfo _CultureInfoZhHans = new CultureInfo(CultureInfo.CreateSpecificCulture("zh-Hans").LCID & 0xFF, false);

        /// <summary>
        /// 注意メッセージ可視/不可視フラグ
        /// </summary>
        private Visibility _CautionVisible = Visibility.Hidden;

        /// <summary>
        /// 単位・実単位メッセージのテキスト
        /// </summary>
        private string _CautionUnitSettingText = string.Empty;
        #endregion

        #region [Colum name manager ] 
        // 固定列BindingChange名
        string[] _fixColBindNm;

        /// <summary>
        /// Localized header texts. They are filled in the constructor and filled again from the
        /// resources on every LocaleChanged.
        /// </summary>
        string _COLNM_CategoryName;
        string _COLNM_Lock;
        string _COLNM_No;
        string _COLNM_Name;
        string _COLNM_Unit;
        string _COLNM_ServoVal;
        string _COLNM_DefaultVal;
        string _Select_NoData;
        // 固定列ヘッダ名（２列ヘッダを作るので上下）
        string[] _fixHeaderNm_Up;
        /// <summary>
        /// The two rows hold identical text because the grid has a two-row header. The first and
        /// last entries are empty for the CategoryNameId and CompValFlg positions.
        /// </summary>
        string[] _fixHeaderNm_Dn;
        #endregion

        #region [DELEGATECOMMAND ]
        /// <summary>
        /// Backing fields for the lazily created commands above. Each stays null until its property
        /// is first read.
        /// </summary>
        private DelegateCommand loadedCommand;
        private DelegateCommand unloadedCommand;
        private DelegateCommand layoutUpdatedCommand;
        private DelegateCommand _CommitParameterCommand;
        private DelegateCommand _ReleaseCommitParameterCommand;
        #endregion
        IntPtr ThisSourceHandle;
        //オーナーウィンドウのハンドル取得
        private Window _OwnerWindow;
        //パラメータ編集ビューのフロートフラグ (true:フロート false:Dock)
        private bool _FloatFlg;
        //セル編集が行われたかのフラグ
        private bool _CellEditEnding;
        //ロード時キャンセル
        private bool _isLoadedCancel = false;

        //サーボ確定有効状態 true :有効 false : 無効
        private bool _CommitBtnEnabled = true;
        //サーボ解除有効状態 true :有効 false : 無効
        private bool _ReleaseCommitBtnEnabled;
        #endregion

        #region[Method
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventAggregator">IEventAggregatorインターフェイスのインスタンス</param>
        /// <param name="componentService">IComponentServiceインターフェイスのインスタンス</param>
        /// <param name="funcCallService">IFunctionServiceインターフェイスのインスタンス</param>
        /// <param name="resourceService">IResourceServiceインターフェイスのインスタンス</param>
        /// <param name="container">IUnityContainerインターフェイスのインスタンス</param>
        public ParameterEditGridViewModel(
            IEventAggregator eventAggregator,
            IComponentService componentService,
            IFunctionService funcCallService,
            IResourceService resourceService,
            IUnityContainer container)
        {
            // Five services arrive through the constructor, and the rest are resolved from the
            // Unity container. Unity's Resolve throws if an interface is not registered, so
            // construction fails when any of them is missing.
            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _resourceService = resourceService;
            _appInfoService = container.Resolve<IApplicationInfoService>();
            _container = container;
            _pwService = _container.Resolve<IProgressWindowService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _functionServo = container.Resolve<IFunctionServo>();
            _asmxComponentService = container.Resolve<IAsmxComponentService>();

            // Built with the same container. Loaded later uses it to deep-copy the edit values and
            // to load the ASMX XML mismatch table.
            _ParameterCommitModel = new ParameterCommitModel(container);

            // Create Delegate Commands ﾒﾆｭｰ＆ｶﾃｺﾞﾘ ﾀﾞﾌﾞﾙｸﾘｯｸ 
            this.MenuCommand = new DelegateCommand<int?>(this.SelectMenu);
            // Every menu entry starts enabled and the ASMX tab starts visible. The radio-button
            // commands that follow each take a nullable bool from the view.
            this.MenuEnabled = new ItemMenuEnabled(container);
            this.MenuEnabled.TabASMXItemVisibility = Visibility.Visible;
            this.MenuEnabled.ServoParamRead = true;
            this.MenuEnabled.ServoParamWrite = true;
            this.MenuEnabled.ImportParamFile = true;
            this.MenuEnabled.ImportContainerFile = true;
            this.MenuEnabled.ExportParamFile = true;
            this.MenuEnabled.ExportContainerFile = true;
            this.MenuEnabled.CompareParamFile = true;
            this.MenuEnabled.CompareASMXDefault = true;
            this.MenuEnabled.CompareASMXConnectedParam = true;
            this.MenuEnabled.CompareSafetyRelatedParamMismatch = true;
            ViewCloseFlg = false;
            // Create Delegate Commands カテゴリ選択      
            this.CategorySelectedCommand = new DelegateCommand<ItemParameterCategory>(this.CategorySelected);
            // Create Delegate Commands 回転系 ﾗｼﾞｵ選択非表示   
            this.ClassSelectedCommand = new DelegateCommand<bool?>(this.rbClassSelected);
            // Create Delegate Commands 選択対応 ﾗｼﾞｵ選択非表示   
            this.ChoiceSelectedCommand = new DelegateCommand<bool?>(this.rbChoiceSelected);
            // Create Delegate Commands 単位 ﾗｼﾞｵ選択非表示   
            this.RefUnitSelectedCommand = new DelegateCommand<bool?>(this.rbRefUnitSelected);
            // Create Delegate Commands サーボ値 ﾗｼﾞｵ選択非表示   
            this.ServoValSelectedCommand = new DelegateCommand<bool?>(this.rbServoValSelected);

            // Subscribe Prism Event
            this._eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(this.LocaleChanged, true);
            // Both subscriptions pass true for keepSubscriberReferenceAlive, so Prism holds a
            // strong reference to this view model until the handlers are unsubscribed. The event
            // aggregator can therefore keep the instance alive after the view closes.
            this._eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Subscribe(this.UpdateRefUnitInfo, true);

            // Set to -1 so that no column counts as selected before the user picks one. The
            // default 0 would point at the first column.
            this._NowSelectCol = -1;

            #region [Instance and Initialize - Columns indexes ]
            // 固定列バインドパス名
            this._fixColBindNm = new string[]{"CategoryNameId"
                                                    ,"DispCategoryName"
                                                    ,"ParameterId"
                                                    ,"DispUserConstant"
                                                    ,"DispParameterName"
                                                    ,"DispUnit"
                                                    ,"ServoVal"
                                                    ,"CompValFlg"};
            // 固定列ヘッダ
            this._COLNM_CategoryName = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_CATEGORY_NAME");
            // These lookups must run before the header arrays below are built, because the arrays
            // copy the string references as they are at that moment.
            this._COLNM_Lock = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            this._COLNM_No = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            this._COLNM_Name = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            this._COLNM_Unit = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            this._COLNM_ServoVal = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            this._COLNM_DefaultVal = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            // Repeated in LocaleChanged after the header strings are reloaded.
            SetSelectNoDataLocale();

            // 固定列ヘッダ名（２列ヘッダを作るので上下）
            this._fixHeaderNm_Up = new string[] { "",
                                                    this._COLNM_CategoryName,
                                                    this._COLNM_Lock,
                                                    this._COLNM_No,
                                                    this._COLNM_Name,
                                                    this._COLNM_Unit,
                                                    this._COLNM_ServoVal,
                                                    ""};

            // LocaleChanged reassigns the _COLNM fields but does not rebuild this array or
            // _fixHeaderNm_Up. It writes the new text straight into the grid headers instead.
            this._fixHeaderNm_Dn = new string[] { "",
                                                    this._COLNM_CategoryName,
                                                    this._COLNM_Lock,
                                                    this._COLNM_No,
                                                    this._COLNM_Name,
                                                    this._COLNM_Unit,
                                                    this._COLNM_ServoVal,
                                                    ""};
            #endregion
            // Runs after the bind names and both header arrays are filled.
            SetGridInit();

            // パラメータの編集可能なビットテーブルを作る
            _ParamEditableTable = _SafetyRelatedParamEditableTable.GetParamEditableTable();
        }

        /// <summary>
        /// Undoes the two hooks that Loaded adds. Without this, a view that is loaded again (for
        /// example after a tab switch) would stack a second WndProc hook and a second LayoutUpdated
        /// handler. Removing an event handler that was never attached has no effect.
        /// </summary>
        void Unloaded()
        {
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(this.WndProc);
                _hwndSource = null;
            }
            // LayoutUpdated削除           
            if (FlexGridItem != null)
            {
                this.FlexGridItem.LayoutUpdated -= this.FlexGridItem_LayoutUpdated;
            }
        }

        /**
        *	画面クローズ確認
        */
        bool CanUnloaded()
        {
            // Always returns true, so unloading is never blocked by the command.
            return true;
        }
        bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// LayoutUpdatedChanged
        /// </summary>
        void LayoutUpdated()
        {
            // Loaded only sets this flag when the XML table fails to load. The close happens here
            // on the next layout update, and again on every later one, since nothing in this class
            // resets the flag.
            if (_isLoadedCancel)
            {
                this.CloseView();
            }
        }

        /// <summary>
        /// The order matters: owner detection, hooks, category selection and the value snapshot all
        /// finish before the XML check at the end. A failure there therefore leaves the hooks in
        /// place, and Unloaded has to remove them.
        /// </summary>
        void Loaded()
        {
            // Returns before any hook is attached if the view has not yet set the grid.
            if (FlexGridItem == null)
            {
                return;
            }

            // The main window is the default owner. It is replaced only when the search below
            // finds this view inside a floating window.
            _OwnerWindow = Application.Current.MainWindow;

            //新規上でタブ切り替え更新した時にParemeterEditViewのOwnerが
            //MainWindowに戻ってしまっていたので追加
            // 追加したモジュールがFloat表示になっていないか調べる
            // モジュールがFloat表示になっていたらオーナーウィンドウをFloatウィンドウにする
            if (this._parmView != null)
            {
                // 親がDockingManagerかどうか調べる
                var dockingManager = this._parmView.Parent as Xceed.Wpf.AvalonDock.DockingManager;
                // The search happens only when the view's direct parent is the AvalonDock
                // DockingManager. Otherwise the main window stays the owner and _FloatFlg ends up
                // false.
                if (dockingManager != null)
                {
                    // FloatindWindowsを調べてparmViewがあるかどうか調べる（あったらviewの親windowを取得する) 
                    foreach (Xceed.Wpf.AvalonDock.Controls.LayoutFloatingWindowControl floatWin in dockingManager.FloatingWindows)
                    {
                        // Each floating window's model is walked through all its descendants. The
                        // loop has no break, so if several floating windows contained this view,
                        // the last one checked would win.
                        var layout = floatWin.Model as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow;
                        if (layout != null)
                        {
                            foreach (Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable parm in Xceed.Wpf.AvalonDock.Layout.Extensions.Descendents(layout).OfType<Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable>())
                            {
                                if (parm.Content.Equals(this._parmView))
                                {
                                    this._OwnerWindow = floatWin;
                                }
                            }
                        }
                    }
                    // Runs after every floating window has been scanned, whether or not a match
                    // was found.
                    dockingManager.UpdateLayout();
                }
            }

            // フロート状態調べる
            if (this._OwnerWindow.Equals(Application.Current.MainWindow))
            {
                // Float表示されていない 
                this._FloatFlg = false;
            }
            else
            {
                // Float表示されている 
                this._FloatFlg = true;
            }

            //グリッドが終了確認ダイアログ表示するとEscapeキーが通らないので追加
            this.FlexGridItem.LayoutUpdated += this.FlexGridItem_LayoutUpdated;

            // 下記処理の参加Functionインターフェースの設定を行う
            // 動作モード確認用の監視Notification登録等
            SetHwndSource();

            // Needs _observableParameterModel and _fGridFilter to be set and the grid to have a
            // column bound to CategoryNameId.
            var CategoryList = this._observableParameterModel.GetCategoryList();
            // The first category is selected only when the category value filter is empty. For
            // example, if a filter already holds values from an earlier load, the user's choice is
            // kept. With categories [A, B] and no filter, A is selected.
            var filter = _fGridFilter.GetColumnFilter(this.FlexGridItem.Columns["CategoryNameId"]).ValueFilter;
            // 初期表示時にカテゴリを選択状態にする
            if (CategoryList.Count != 0 && filter.Values.Count() == 0)
            {
                ItemParameterCategory category = CategoryList[0];
                CategorySelected(category);
            }

            // サーボ確定メニュークリック時にパラメータ値の変更を検出するため、パラメータ編集前の状態を保持しておく
            IList<ItemParameterEditValue> valList = GetParamEditValList();
            // Takes a deep copy, so the snapshot shares no item objects with the list the grid
            // shows and keeps the values as they were when loaded.
            _CheckMemoryAxisData = _ParameterCommitModel.DeepCopyItemParameterEditValueList(valList);

            // Asmx XMLファイル不一致情報のデータ有無リストを設定する
            uint axisCompId = 0;
            // Only the component for "Axis0" is consulted. Its axis info is what the mismatch
            // table is loaded from.
            _observableParameterModel.GetAxisComponentId("Axis0", out axisCompId);
            var axisComponent = _componentService.GetComponent(axisCompId);
            // A false result shows the hash-mismatch message, marks the load as cancelled and
            // returns. The view is closed later by LayoutUpdated rather than here.
            if (!_ParameterCommitModel.GetAsmxXmlFileNonConformanceTableData(axisComponent.GetAxisInfo()))
            {
                // データ取得に失敗した場合は、パラメータ編集画面を開かない
                string caption = this._resourceService.GetResourceString(_resxName, "MB_ERR_XML_FILE_UNMATCH_HASH");
                this._msgboxService.ShowMsg(caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                this._isLoadedCancel = true;
                return;
            }
        }

        /// <summary>
        /// Locale変更イベントハンドラ
        /// </summary>
        /// <param name="culture">カルチャー情報</param>
        private void LocaleChanged(string culture)
        {
            // 固定列ヘッダ
            this._COLNM_CategoryName = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_CATEGORY_NAME");
            // The header strings are refreshed before the column-count check below, so they are
            // current even when the grid itself is left untouched.
            this._COLNM_Lock = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            this._COLNM_No = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            this._COLNM_Name = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            this._COLNM_Unit = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            this._COLNM_ServoVal = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            this._COLNM_DefaultVal = this._resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            SetSelectNoDataLocale();
            #region Language switching process

            var flexGrid = this.FlexGridItem;

            // Skips the header rewrite while the grid has fewer columns than the eight fixed bind
            // names, such as before its columns are built.
            if (flexGrid.Columns.Count < this._fixColBindNm.Length)
            {
                return;
            }

            // 固定列ヘッダ
            flexGrid.ColumnHeaders[0, "DispCategoryName"] = this._COLNM_CategoryName;
            flexGrid.ColumnHeaders[1, "DispCategoryName"] = this._COLNM_CategoryName;
            flexGrid.ColumnHeaders[0, "ParameterId"] = this._COLNM_Lock;
            flexGrid.ColumnHeaders[1, "ParameterId"] = this._COLNM_Lock;
            flexGrid.ColumnHeaders[0, "DispUserConstant"] = this._COLNM_No;
            flexGrid.ColumnHeaders[1, "DispUserConstant"] = this._COLNM_No;
            flexGrid.ColumnHeaders[0, "DispParameterName"] = this._COLNM_Name;
            flexGrid.ColumnHeaders[1, "DispParameterName"] = this._COLNM_Name;
            flexGrid.ColumnHeaders[0, "DispUnit"] = this._COLNM_Unit;
            flexGrid.ColumnHeaders[1, "DispUnit"] = this._COLNM_Unit;
            flexGrid.ColumnHeaders[0, "ServoVal"] = this._COLNM_ServoVal;
            flexGrid.ColumnHeaders[1, "ServoVal"] = this._COLNM_ServoVal;
            #endregion Language switching process
        }
        #endregion
    }
    #endregion
}
