/*
 * Drives the parameter edit grid: it gathers its services, creates its commands, subscribes to
 * application events and builds the fixed grid columns when constructed, then finishes setup once
 * the view is loaded. Loaded finds the window that hosts the view, whether the main window or an
 * AvalonDock floating window. It then hooks the grid's LayoutUpdated, loads the customization file
 * and installs a window message hook, and Unloaded removes the hook and the handler. Customization
 * loading renames the customize categories from the file's group names and gives each row a bit
 * mask of the groups that list it. A locale change re-reads the localized column names and
 * rewrites the fixed header cells in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using C1.WPF;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using static NorroBex.Modules.Parameter.Events.ParameterEvens;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ParaGridCellFactorys;
using NorroBex.Modules.Parameter.Properties;
using NorroBex.Modules.Parameter.Views;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// 内容：ViewModelクラス
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region 定数
        /// <summary>
        /// 表示レベル No Data 表示
        /// </summary>
        private const string _NODATA = "－";

        /// <summary>
        /// ブリッジオープンマーク
        /// </summary>
        private const string _MARK_OPEN = " － ";

        /// <summary>
        /// ブリッジクローズマーク
        /// </summary>
        private const string _MARK_CLOSE = " ＋ ";

        /// <summary>
        /// プロジェクト未保存マーク
        /// </summary>
        private const string _MARK_PROJECT_SAVE = "*";

        /// <summary>
        /// Axisコンポーネント時のグリッド幅
        /// </summary>
        const double _AxisColWidth = 140;

        /// <summary>
        /// 管理カテゴリ・グループの ROW表示　ブリッジビュー　「OPEN」の有効値
        /// </summary>
        private const int _ROWVISIBLE_OPEN = 0;

        /// <summary>
        /// 管理カテゴリ・グループの ROW表示　ブリッジビュー　「CLOSE」の有効値
        /// </summary>
        private const int _ROWVISIBLE_CLOSE = 2;

        /// <summary>
        /// フィルターON時のマークパス
        /// </summary>
        private const string _FILTER_ON_MARK = "Filter_On.png";

        /// <summary>
        /// フィルターOFF時のマークパス
        /// </summary>
        private const string _FILTER_OFF_MARK = "Filter_Off.png";

        /// <summary>
        /// パラメータID 伝文情報マッピング
        /// </summary>
        private const uint PRM_ID_TELEGRAM_MAPPING = 3104;

        /// <summary>
        /// 伝文マッピング データ値　NO伝文
        /// </summary>
        private const uint PRM_VALUE_TELEMAP_NO_TELEGRAM = 0;

        /// <summary>
        /// 伝文マッピング データ値　伝文選択なし機能付き通信（自由通信）
        /// </summary>
        private const uint PRM_VALUE_TELEMAP_FREE_TELE_CONF = 999;
        
        /// <summary>
        /// パラメータID 使用装置単位変換-2301H 初回分子
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2301H_NUMER = 2818;

        /// <summary>
        /// パラメータID 使用装置単位2301h分母
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2301H_DENOM = 2820;

        /// <summary>
        /// パラメータID 使用装置単位変換-2302H 2回目分子
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2302H_NUMER = 2822;

        /// <summary>
        /// パラメータID 使用装置単位変換-2302H 2回目分母
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2302H_DENOM = 2824;

        /// <summary>
        /// パラメータID 使用装置単位変換-2303H 3回目分子
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2303H_NUMER = 2826;
        /// <summary>
        /// パラメータID 使用装置単位2303h分母
        /// </summary>
        private const uint PRM_ID_USER_UNIT_2303H_DENOM = 2828;

        /// <summary>
        /// カスタマイズ時フィルタリング判ION
        /// </summary>
        private const ushort CUSTOMIZE_FILTERING_VALUE = 1;

        #endregion

        #region private フィールド
        /// <summary>
        /// セルの塗りつぶし色　固定列
        /// </summary>
        private Brush _FIXCOL_COLOR = Brushes.Gainsboro;
        /// <summary>
        /// セルの塗りつぶし色　選択列
        /// </summary>
        private Brush _SELECTCOL_COLOR = Brushes.White;
        /// <summary>
        /// セルの塗りつぶし色　選択文字
        /// </summary>
        private Brush _SELECT_COLOR = new SolidColorBrush(Color.FromArgb(0xff, 0x1e, 0x1e, 0x1e));
        /// <summary>
        /// セルの塗りつぶし色　通常列
        /// </summary>
        private Brush _DEFCOL_COLOR = new SolidColorBrush(Color.FromArgb(0xff, 0xf5, 0xf5, 0xf5));
        /// <summary>
        /// セルの塗りつぶし色　選択外文字
        /// </summary>
        private Brush _NOSELECT_COLOR = new SolidColorBrush(Color.FromArgb(0xff, 150, 150, 150));
        /// <summary>
        /// セルメニューの幅
        /// </summary>
        private double _CELLMENU_ActWidth = 70.0;
        /// <summary>
        /// Safetyパラメータの下位4桁以外の数
        /// </summary>
        private int SAFETY_PARAMETERID_OFFSET = 7000;
        /// <summary>
        /// ヘッダ項目
        /// </summary>
        private ObservableCollection<ItemParameterHeader> _HeaderItem = new ObservableCollection<ItemParameterHeader>();
        /// <summary>
        /// セル右クリック時の表示メニュー
        /// </summary>
        private ObservableCollection<ItemCellContextMenu> _CellContextMenuItem = new ObservableCollection<ItemCellContextMenu>();
        /// <summary>
        /// リソースファイル Assembly name
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Parameter.Properties.Resources";
        /// <summary>
        /// 表示空間　選択フラグ
        /// </summary>
        private bool _ChoiceSelectedFlg = true;
        /// <summary>
        /// 表示値　コントローラ値　選択フラグ
        /// </summary>
        private bool _CtrlValSelectedFlg = true;
        /// <summary>
        /// 表示値　サーボ値　選択フラグ
        /// </summary>
        private bool _ServoValSelectedFlg = true;
        /// <summary>
        /// 表示値　コントローラ値・サーボ値 選択フラグ
        /// </summary>
        private bool _BothValSelectedFlg = true;
        /// <summary>
        /// サブメニュー表示フラグ
        /// </summary>
        private bool _SubMenuVisibleFlg = true;
        /// <summary>
        /// HEADER クリック確認　フラグ
        /// </summary>
        private int _HeaderClickFlg = 2;
        /// <summary>
        /// 表示データを参照した際に、固定列カラムのセルを結合する指定 固定カラムの☓行目を結合します。
        /// </summary>
        private int[] _fixColMerge = { 1, 2, 3, 4, 5, 7 };      //ロック、パラメータ番号、名称、単位、　ref値、営業向けカスタマイズ
        /// <summary>
        /// グリッド表示の初回時に非表示にする固定列
        /// </summary>
        private int[] _fixColInitNoVisible = { 0, 5, 6, 7 };
        /// <summary>
        /// 固定列カラム 横幅
        /// </summary>
        private double[] _fixColWidth = { 100, 30, 100, 250, 90, 140, 100, 100 };

        /// <summary>
        /// CtrlValSelected値なしチェック行
        /// </summary>
        private int _ColumPositon = -1;
        /// <summary>
        /// Comp比較の切替時にバックアップしておくBindName
        /// </summary>
        private string _CompTargetBindNm = string.Empty;

        /// <summary>
        /// 表示文字列　未選択
        /// </summary>
        private string _Select_NoData;

        /// <summary>
        /// CultureInfo英語インスタンス
        /// </summary>
        private readonly CultureInfo _CultureInfoEn = new CultureInfo(CultureInfo.CreateSpecificCulture("en").LCID & 0xff, false);
        /// <summary>
        /// CultureInfo日本語インスタンス
        /// </summary>
        private readonly CultureInfo _CultureInfoJa = new CultureInfo(CultureInfo.CreateSpecificCulture("ja").LCID & 0xff, false);
        /// <summary>
        /// CultureInfo中国語インスタンス
        /// </summary>
        private readonly CultureInfo _CultureInfoZhHans = new CultureInfo(CultureInfo.CreateSpecificCulture("zh-Hans").LCID & 0xff, false); //zh-CNはWindows7非推奨

        /// <summary>
        /// 安全オプション構成が ASMX かどうか
        /// </summary>
        private bool _SafetyOptionIsAsmx = true;

        #endregion

        #region Event
        /// <summary>
        /// These services are captured once and kept for the lifetime of the view model; most are
        /// resolved from the Unity container in the constructor rather than injected directly.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IResourceService _resourceService;
        private readonly IUnityContainer _container;
        private readonly IProgressWindowService _pwService;
        private readonly IApplicationInfoService _appInfoService;
        private readonly IMessageBoxService _msgboxService;
        /// <summary>
        /// The constructor does not assign this field, yet SetCustomizeInit and
        /// SetCustomizeNameCategory dereference it, so it must hold a model before Loaded runs.
        /// </summary>
        private IObservableParameterModel _observableParameterModel;
        private readonly IFunctionProject _functionProject;
        private readonly IInterprocessComService _interprocComService;
        private readonly IMpeProjectFileService _mpeProjectFileService;
        private readonly IErrorService _errorService;
        private readonly IExclusiveControlService _exclusiveControlService;
        private readonly IAsmxComponentService _AsmxComponentService;
        /// <summary>
        /// 表示モード 0:非比較 1:当該RT、インデックスRT比較　2:当該RT、他レバーRT比較
        /// </summary>
        public int _CompareFlg {
            // Reads the display mode: 0 is no comparison, 1 compares against the index RT and 2
            // compares against another lever's RT; LocaleChanged switches the fixed value header
            // to the default value caption when it is 2.
            get { return _compareFlg; }
            set {
                // SetProperty raises PropertyChanged only when the value differs, but the publish
                // below runs on every assignment, so listeners also receive repeated identical
                // modes.
                SetProperty(ref _compareFlg, value);
                // Announces the mode through ModeChangeEvents with the stored field, so
                // subscribers see the value just kept, e.g. assigning 2 publishes 2.
                _eventAggregator.GetEvent<ModeChangeEvents>().Publish(_compareFlg);
            }
        }
        #endregion
        #region PropertyNotify
        /// <summary>
        /// Grid control the view hands in; Loaded returns at once while it is null, and
        /// LocaleChanged reads its columns and headers directly.
        /// </summary>
        public C1.WPF.FlexGrid.C1FlexGrid FlexGridItem
        {
            get
            {
                return _flexGridItem;
            }
            set
            {
                // SetProperty raises PropertyChanged only when a different grid instance is
                // assigned.
                SetProperty(ref this._flexGridItem, value);
            }
        }

        /// <summary>
        /// Rows shown in the grid; InitCustomizeVal and SetCustomizeValue iterate over it, so it
        /// must be non-null before customization data is loaded.
        /// </summary>
        public ObservableCollection<ItemParameterDisp> DispData
        {
            get
            {
                return _dispData;
            }
            set
            {
                SetProperty(ref this._dispData, value);
            }
        }

        /// <summary>
        /// Currently selected parameter category, stored with change notification for bindings.
        /// </summary>
        public ItemParameterCategory SelectItem
        {
            get
            {
                return _selectItem;
            }
            set
            {
                SetProperty(ref this._selectItem, value);
            }
        }

        /// <summary>
        /// Unlike the other properties, the setter writes the field directly and raises no
        /// PropertyChanged, so bindings are not told when the open mode changes.
        /// </summary>
        public int OpenMode
        {
            get { return _openMode; }
            set { _openMode = value; }
        }

        /// <summary>
        /// Set to false in the constructor.
        /// </summary>
        public bool ViewCloseFlg { get; set; }
        #endregion

        /// <summary>
        /// The command is created on first read and cached, so every binding shares one instance;
        /// CanLoaded always returns true, so it is always enabled.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(Loaded, CanLoaded);
                }
                return loadedCommand;
            }
        }

        /// <summary>
        /// Cached the same way as LoadedCommand; CanUnloaded always returns true.
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(Unloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through IParameterEditGridViewModel;
        /// Loaded uses the stored view to find the floating window that hosts it.
        /// </summary>
        NorroBex.Modules.Parameter.Views.ParameterView IParameterEditGridViewModel.ParmView
        {
            get
            {
                return _parmView;
            }
            set
            {
                _parmView = value;
            }
        }

        /// <summary>
        /// Loadedコマンド
        /// </summary>
        private DelegateCommand loadedCommand;

        /// <summary>
        /// Unloadedコマンド
        /// </summary>
        private DelegateCommand unloadedCommand;

        /// <summary>
        /// ストレッチ実行中か
        /// </summary>
        private bool _ProcessRunningFlg;


        /// <summary>
        /// 編集モードかどうか
        /// </summary>
        private bool _EditFlg;

        /// <summary>
        /// EscでのEdit解除
        /// </summary>
        private bool _Esc_Edit_Cancel;

        /// <summary>
        /// 選択ラインON/OFF判定　列
        /// </summary>
        private bool _ColumnOnLineFlg;

        /// <summary>
        /// 表示モード
        /// </summary>
        private int _compareFlg;

        /// <summary>
        /// コントローラ／インデックス／サーボの選択 
        /// </summary>
        private int _NowSelectCol;
        /// <summary>
        /// 一見前のコントローラ／インデックス／サーボの選択  
        /// </summary>
        private int _OldSelectCol;
        /// <summary>
        /// 編集モードに行った Edit NG 
        /// </summary>
        private int _EditNGFlg;
        /// <summary>
        /// 表示値・編集値クラスバージョンのフラグ
        /// </summary>
        private bool _ClassSelectedFlg;
        /// <summary>
        /// 表示値 ご使用単位のフラグ
        /// </summary>
        private bool _RefUnitSelectedFlg;
        /// <summary>
        /// 表示値・編集値 選択フラグ
        /// </summary>
        private int _ValSelectedFlg;

        /// <summary>
        /// 固定列カラム　ロック
        /// </summary>
        private string _COLNM_Lock;
        /// <summary>
        /// 固定列カラムNo
        /// </summary>
        private string _COLNM_No;
        /// <summary>
        /// 固定列カラム　パラメータ名
        /// </summary>
        private string _COLNM_Name;
        /// <summary>
        /// 固定列カラム　単位
        /// </summary>
        private string _COLNM_Unit;
        /// <summary>
        /// 固定列カラム　カスタマイズ切り替え
        /// </summary>
        private string _COLNM_Customize;
        /// <summary>
        /// 固定列カラム　リファレンスユニット値
        /// </summary>
        private string _COLNM_ServoVal;
        /// <summary>
        /// 固定列カラム　デフォルト値
        /// </summary>
        private string _COLNM_DefaultVal;
        /// <summary>
        /// 固定列カラム：コントローラ値
        /// </summary>
        private string _COLNM_ControllerVal;
        /// <summary>
        /// カラム：下位階層アイテム
        /// </summary>
   
        string _DigitNm;
        /// <summary>
        /// カラム：下位階層アイテム
        /// </summary>
        string _BitNm;

        /// <summary>
        /// カラム：コントローラ値（MPE）
        /// </summary>
        private string _COLNM_CtrlVal_MPE;
        /// <summary>
        /// カラム：サーボ値（MPE）
        /// </summary>
        private string _COLNM_ServoVal_MPE;
        /// <summary>
        /// カラム：インポートファイル値（MPE）
        /// </summary>
        private string _COLNM_InportFileVal_MPE;

        /// <summary>
        /// 固定列カラムのバインド名
        /// </summary>
        private string[] _fixColBindNm;
        /// <summary>
        /// 固定列カラムのヘッダ名（上段）
        /// </summary>
        private string[] _fixHeaderNm_Up;
        /// <summary>
        /// 固定列カラムのヘッダ名（下段）
        /// </summary>
        private string[] _fixHeaderNm_Dn;

        /// <summary>
        /// オーナーウィンドウ
        /// </summary>
        private Window _OwnerWindow;

        /// <summary>
        /// フロート表示中かどうか
        /// </summary>
        private bool _FloatFlg;

        /// <summary>
        /// セル編集終了中フラグ
        /// </summary>
        private bool _CellEditEnding;

        /// <summary>
        /// 外部処理から書き込み中フラグ
        /// </summary>
        private bool _FlashWriteFlag;

        /// <summary>
        /// 現在の比較に使用しているコンポーネント.視点軸PCompId を保存
        /// </summary>
        private int _CompAxisOriginColIndex;

        /// <summary>
        /// コピー位置が外であるエラー
        /// </summary>
        private int _CompCopyOutOfRangeType;

        /// <summary>
        /// Axisで全軸表示 or 選択軸 表示
        /// </summary>
        private bool _CompALLDispMode;

        /// <summary>
        /// Nullable so that "no import target" can be told apart from any real component id,
        /// including 0.
        /// </summary>
        private uint? _ImportTargetCompId;

        /// <summary>
        /// PG機能管理製品情報
        /// </summary>
        private readonly IProductInfoService _productInfoService;

        /// <summary>
        /// DBから取得・保存するの言語
        /// </summary>
        private CultureInfo _DbSelectLanguage;

        /// <summary>
        /// MPE自動でログインするかの動作条件
        /// </summary>
        private bool _LoginCondition;


        /// <summary>
        /// グリッドコントロール
        /// </summary>
        private C1.WPF.FlexGrid.C1FlexGrid _flexGridItem;

        /// <summary>
        /// データ格納元
        /// </summary>
        private ObservableCollection<ItemParameterDisp> _dispData;

        /// <summary>
        /// パラメータグループ選択情報
        /// </summary>
        private ItemParameterCategory _selectItem;

        /// <summary>
        /// ViewのOPEN/MODEフラグ
        /// </summary>

        private int _openMode;

        /// <summary>
        /// 選択セルメニューウィンドウ
        /// </summary>
        private ucCellMenuWindow _CellMenu;

        /// <summary>
        /// 選択中のコンテキストメニューアイテム
        /// </summary>
        private ParameterGridBaseCell _gridCell;

        /// <summary>
        /// フィルタ用クラス変数
        /// </summary>
        private C1FlexGridFilter _fGridFilter;

        /// <summary>
        /// セルのコンテキストメニュー
        /// </summary>
        private ContextMenu _CellCM;

        /// <summary>
        /// プロジェクト入出力時の更新中ウィンドウ
        /// </summary>
        private ucRegistrationListWindow _ucListWindow;

        /// <summary>
        /// カスタマイズ設定切り替えウィンドウ
        /// </summary>
        private ucCustomizeSettingWindow _ucCustomizeSettingWindow;

        #region DLL Import

        /// <summary>
        /// ウィンドウメッセージ書き換えフック用
        /// </summary>
        private HwndSource _hwndSource;

        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        private IntPtr ThisSourceHandle;

        #endregion

        /// <summary>
        /// オープンしているViewModel
        /// </summary>
        private ParameterView _parmView;

        /// <summary>
        /// CopyCheckクリックメソッド生成回数制限
        /// </summary>
        private  DelegateCommand<ItemParameterDisp> _CopyCheckCommand;

        /// <summary>
        /// ReserCSVMPEボタンの活性化のための付属変数
        /// </summary>
        private volatile bool bHead;

        /// <summary>
        /// 参照/インポート/デフォルト値設定/初期化 CopyHead
        /// </summary>
        private bool? _CopyHeadIsChecked;

        /// <summary>
        /// 解放フラグ
        /// </summary>
        private bool _disposed = false;

        #region public メソッド

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParameterEditGridViewModel(IEventAggregator eventAggregator, IComponentService componentService, IFunctionService funcCallService, IResourceService resourceService, IUnityContainer container)
        {
            // The first four services and the container come from the caller; everything below is
            // resolved from the container, so each of those registrations must exist before this
            // view model is built.
            this._eventAggregator = eventAggregator;
            this._componentService = componentService;
            this._funcCallService = funcCallService;
            this._resourceService = resourceService;
            this._appInfoService = container.Resolve<IApplicationInfoService>();
            this._container = container;
            this._pwService = container.Resolve<IProgressWindowService>();
            this._msgboxService = container.Resolve<IMessageBoxService>();
            this._functionProject = container.Resolve<IFunctionProject>();
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this._mpeProjectFileService = container.Resolve<IMpeProjectFileService>();
            // Resolved by the concrete ProductInfoService type, not by the interface it is stored
            // as.
            this._productInfoService = container.Resolve<ProductInfoService>();
            this._errorService = container.Resolve<IErrorService>();
            this._exclusiveControlService = container.Resolve<IExclusiveControlService>();
            this._AsmxComponentService = container.Resolve<IAsmxComponentService>();


            // Menu commands take a nullable int so the XAML can pass the chosen index as a command
            // parameter.
            MenuCommand = new DelegateCommand<int?>(SelectMenu);
            // Both servo edit flags start enabled.
            MenuEnabled = new ItemMenuEnabled(_container);
            SelectOutOfRangeCommand = new DelegateCommand<int?>(SelectOutOfRange);
            MenuEnabled.ServoEditRead = true;
            MenuEnabled.ServoEditWrite = true;
            ViewCloseFlg = false;

            // Each radio-button command receives the button's nullable IsChecked value.
            CategorySelectedCommand = new DelegateCommand<ItemParameterCategory>(CategorySelected);
            ClassSelectedCommand = new DelegateCommand<bool?>(rbClassSelected);
            ChoiceSelectedCommand = new DelegateCommand<bool?>(rbChoiceSelected);
            RefUnitSelectedCommand = new DelegateCommand<bool?>(rbRefUnitSelected);
            CtrlValSelectedCommand = new DelegateCommand<bool?>(rbCtrlValSelected);
            ServoValSelectedCommand = new DelegateCommand<bool?>(rbServoValSelected);
            BothValSelectedCommand = new DelegateCommand<bool?>(rbBothValSelected);
            ValSelectedCommand = new DelegateCommand<int?>(rbValSelected);
            CompSelectedCommand = new DelegateCommand<bool?>(rbCompDiffSelected);

            // Runs before the event subscriptions below.
            EventSet_GetAxisComponentIdList();

            // Each handler runs synchronously on the publishing thread, and
            // keepSubscriberReferenceAlive is true, so the aggregator holds a strong reference to
            // this instance. LocaleChanged writes to a WPF grid, so it has to be published on the
            // UI thread.
            this._eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(LocaleChanged, ThreadOption.PublisherThread, true);
            this._eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Subscribe(UpdateRefUnitInfo, ThreadOption.PublisherThread, true);
            this._eventAggregator.GetEvent<UpdateAutoRefParamInfoEvents>().Subscribe(UpdateAutoRefParamInfo, ThreadOption.PublisherThread, true);
            this._eventAggregator.GetEvent<OpenProjectFileForViewerEvents>().Subscribe(OpenProjectFileForViewer, ThreadOption.PublisherThread, true);
            this._eventAggregator.GetEvent<CompareProjectFileEvents>().Subscribe(CompareProjectFile, ThreadOption.PublisherThread, true);
            this._eventAggregator.GetEvent<OpenProjectFileFromSecurityCheckEvents>().Subscribe(OpenProjectFileFromSecurityCheck, ThreadOption.PublisherThread, true);

            // -1 means no controller, index or servo column is selected yet.
            _NowSelectCol = -1;
            // Eight fixed columns, indexed 0 to 7. The same index addresses _fixColWidth, both
            // header arrays and the positions listed in _fixColMerge and _fixColInitNoVisible. For
            // example, index 5 is "ServoVal" with width 140 and header _COLNM_ServoVal.
            _fixColBindNm = new string[] { "CategoryNameId", "DispSafetyLock", "DispUserConstant", "DispParameterName", "DispUnit", "ServoVal","CompValFlg","CustomizeVal" };
            // Column captions come from the module's resource file in the current culture;
            // LocaleChanged re-reads seven of them later.
            _COLNM_Lock = _resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_Customize = _resourceService.GetResourceString(_resxName, "GRID_COLNM_CUSTOMIZE");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            _COLNM_ControllerVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_CTRLVAL");
            _COLNM_CtrlVal_MPE = _resourceService.GetResourceString(_resxName, "GRID_COLNM_CONTROLLERVAL_MPE");
            _COLNM_ServoVal_MPE = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL_MPE");
            _COLNM_InportFileVal_MPE = _resourceService.GetResourceString(_resxName, "GRID_COLNM_IMPORTFILEVAL_MPE");
            // Start empty.
            _DigitNm = string.Empty;
            _BitNm = string.Empty;
            SetSelectNoDataLocale();
            // Upper and lower header rows hold identical text, with blanks at index 0 (category)
            // and index 6 (comparison flag).
            _fixHeaderNm_Up = new string[] { "", _COLNM_Lock, _COLNM_No, _COLNM_Name, _COLNM_Unit, _COLNM_ServoVal, "", _COLNM_Customize };
            _fixHeaderNm_Dn = new string[] { "", _COLNM_Lock, _COLNM_No, _COLNM_Name, _COLNM_Unit, _COLNM_ServoVal, "", _COLNM_Customize };
            // Called last, after the bind names, captions and header arrays above have their
            // values.
            this.SetGridInit();


        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// アンロード時イベントハンドラ
        /// </summary>
        private void Unloaded()
        {
            // Unhooks WndProc and clears the reference, so the next Loaded can install a fresh
            // hook through SetHwndSource without doubling it.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
                _hwndSource = null;
            }

            if (FlexGridItem != null)
            {
                // Removing the handler keeps repeated Loaded/Unloaded cycles, such as docking or
                // floating the view, from stacking several LayoutUpdated handlers on the grid.
                FlexGridItem.LayoutUpdated -= FlexGridItem_LayoutUpdated;
            }

            // コンテキストメニュー解除（二重表示防止）
            if (_CellMenu != null)
            {
                CloseCellMenu();
            }
        }

        private bool CanUnloaded() => true;

        private bool CanLoaded() => true;

        /// <summary>
        /// Loadedイベント
        /// </summary>
        private void Loaded()
        {
            // Without a grid nothing is set up: no owner window, no LayoutUpdated handler, no
            // customization load and no window hook.
            if (FlexGridItem == null) { return; }
            // The main window is the default owner; the search below replaces it only when the
            // view sits in a floating window.
            this._OwnerWindow = Application.Current.MainWindow;

            //フロートで表示しているかどうかの取得
            if (_parmView != null)
            {
                // Only when the view's parent is a DockingManager are its floating windows
                // searched, for an anchorable whose Content is this view.
                DockingManager dm = _parmView.Parent as DockingManager;
                if (dm != null)
                {
                    foreach (LayoutFloatingWindowControl lfwc in dm.FloatingWindows)
                    {
                        LayoutAnchorableFloatingWindow w = lfwc.Model as LayoutAnchorableFloatingWindow;
                        if (w != null)
                        {
                            foreach (LayoutAnchorable la in w.Descendents().OfType<LayoutAnchorable>())
                            {
                                // There is no break, so if several floating windows matched, the
                                // last one checked would become the owner.
                                if (la.Content.Equals(_parmView))
                                {
                                    this._OwnerWindow = lfwc;
                                }
                            }
                        }
                    }
                    // Forces a layout pass on the docking manager after the search.
                    dm.UpdateLayout();
                }
            }
            if(_CellMenu != null)
            {
                // Reparents the cell menu window so it follows whichever window now hosts the
                // grid.
                _CellMenu.Owner = _OwnerWindow;
            }
            // Floating mode is simply "owner is not the main window": a view docked in the main
            // window gives false, and one found in a floating window gives true.
            if (_OwnerWindow.Equals(Application.Current.MainWindow))
            {
                _FloatFlg = false;
            }
            else
            {
                _FloatFlg = true;
            }

            //FlexGridItem のRefParamカラムの表示位置を動的に変えるために、レイアウト更新のタイミングをキャッチする。
            FlexGridItem.LayoutUpdated += this.FlexGridItem_LayoutUpdated;

            // カスタマイズ情報の読み込み
            SetCustomizeInit();

            // ハンドル処理開始
            this.SetHwndSource();
        }
        /// <summary>
        /// カスタマイズ情報の読み込み
        /// </summary>
        private void SetCustomizeInit()
        {
            // カスタマイズ情報ファイルパスの取得
            string ucs7filepath = ParameterCommon.GetCustomizeFilePath() + ParameterCommon.CUSTOMIZE_FILENAME;

            // カスタマイズ情報の初期化
            InitCustomizeVal();

            // Receives the file contents, but the later steps read the parsed data back from the
            // model through GetUcs7FileDataInfo.
            NorroBex.Infrastructure.Interfaces.Ucs7FileDataInfo ucs7FileDataInfo;
            // Customization values are cleared first, so if the import returns anything other than
            // 0, every row is left at 0. On success they are cleared again just before
            // SetCustomizeValue recomputes them.
            if (_observableParameterModel.Ucs7Import(ucs7filepath, out ucs7FileDataInfo) == 0)
            {
                // カスタマイズ名の設定
                SetCustomizeNameCategory();

                // カスタマイズ情報の初期化
                InitCustomizeVal();

                // カスタマイズ情報の設定
                SetCustomizeValue();
            }
        }

        /// <summary>
        /// カスタマイズ名の設定
        /// </summary>
        private void SetCustomizeNameCategory()
        {

            // Reads the model's category list so the customize categories among them can be
            // renamed.
            ObservableCollection<ItemParameterCategory> categorys = _observableParameterModel.GetCategoryList();


            // The IDs of customize groups 1 to 15 are sorted so that First and Last give the
            // lowest and highest; every category whose id falls in that inclusive range counts as
            // a customize category, even one between them that is not in the list.
            List<UInt16> customCategoryList = new List<UInt16>();

            for (UInt16 k = 0; k < 15; k++)
            {
                // k + 1 turns the zero-based loop index into group numbers 1 to 15.
                customCategoryList.Add(ParameterCommon.GetCustomizeCategoryId((UInt16)(k + 1)));
            }
            customCategoryList.Sort();

            // Matched categories keep the order of the model's list, and that order decides which
            // group name each one receives.
            var customizeCategorys = categorys.Where(x => (x.CategoryId >= customCategoryList.First()) && (x.CategoryId <= customCategoryList.Last()));
            if (customizeCategorys == null)
            {
                return;
            }

            NorroBex.Infrastructure.Interfaces.Ucs7FileDataInfo ucs7FileDataInfo = _observableParameterModel.GetUcs7FileDataInfo();
            // Names are handed out in order. With 3 group names and 15 matching categories, only
            // the first 3 categories are renamed and the loop stops when the names run out; with
            // more names than categories, the extra names go unused.
            if (ucs7FileDataInfo.GroupName.Count > 0)
            {
                int i = 0;
                foreach (var categoryInfo in customizeCategorys)
                {
                    categoryInfo.CategoryName = ucs7FileDataInfo.GroupName[i++];
                    if (i >= ucs7FileDataInfo.GroupName.Count)
                    {
                        break;
                    }
                }
            }
       
            // The model reloads its categories, then CategoryUpdateCommand refreshes the
            // categories shown in the grid with the new names.
            _observableParameterModel.ReloadCategory();
            //グリッドに表示するカテゴリを更新
            this.CategoryUpdateCommand.Execute();
        }

        /// <summary>
        /// カスタマイズ情報の設定
        /// </summary>
        private void SetCustomizeValue()
        {
            NorroBex.Infrastructure.Interfaces.Ucs7FileDataInfo ucs7FileDataInfo = _observableParameterModel.GetUcs7FileDataInfo();
            // A null ParameterList makes the lifted comparison false, so rows keep the 0 set by
            // InitCustomizeVal.
            if (ucs7FileDataInfo.ParameterList?.Count > 0)
            {
                // Iterates a snapshot of the rows. Each row is reset to 0 and then gains bit i for
                // every group i whose list contains its ParameterId. For example, a parameter
                // listed in groups 1 and 3 gets 1 + 4 = 5.
                foreach (var ParameterItem in DispData.ToList())
                {
                    int cnt = ucs7FileDataInfo.ParameterList.Count;


                    ParameterItem.CustomizeVal = 0;
                   // Holds one entry list per customize group, in file order.
                   List<Ucs7ParameterInfoData>[] cm = new List<Ucs7ParameterInfoData>[cnt];

                    for (int i = 0; i < cnt; i++)
                    {
                        cm[i] = ucs7FileDataInfo.ParameterList[i];
                        foreach (var mbyte in cm[i])
                        {
                            long val = 0;
                            // Entry numbers are parsed as hexadecimal without a "0x" prefix, so
                            // "0A" is 10 and "0x0A" fails. Entries that do not parse are skipped.
                            if (long.TryParse(mbyte.No, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out val)
                                && (ParameterItem.ParameterId == val))
                            {
                                // Values are added, not OR-ed, so a parameter listed twice in the
                                // same group adds the bit twice, e.g. 1 + 1 = 2.
                                ParameterItem.CustomizeVal += TransBitShiftValue(i + 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カスタマイズ情報の初期化
        /// </summary>
        private void InitCustomizeVal()
        {
            // Only rows whose value is already nonzero are touched, and the filtered list is
            // copied first so the rows can be changed while iterating.
            foreach (var ParameterItem in DispData.Where(x => x.CustomizeVal != 0).ToList())
            {
                ParameterItem.CustomizeVal = 0;
            }
        }

        /// <summary>
        /// TransBitShiftValue
        /// シフト計算
        /// </summary>
        private UInt32 TransBitShiftValue(int number)
        {
            // Group number n maps to bit n - 1: 1 gives 1, 3 gives 4 and 15 gives 16384. C# masks
            // the shift count to its low five bits, so n = 33 yields 1 again and n = 0 yields 1 <<
            // 31.
            const UInt32 BASE_BIT = 1;
            return BASE_BIT << (number - 1);
        }

        /// <summary>
        /// 言語切替の伝播受理処理
        /// </summary>
        /// <param name="culture"></param>
        private void LocaleChanged(string culture)
        {
            // Only seven captions are refreshed here, Lock, No, Name, Unit, ServoVal, DefaultVal
            // and ControllerVal, before the fixed headers are rewritten.
            _COLNM_Lock = _resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            _COLNM_ControllerVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_CTRLVAL");
            SetSelectNoDataLocale();

            C1.WPF.FlexGrid.C1FlexGrid c1FlexGrid = this.FlexGridItem;
            // A grid with fewer columns than fixed bind names has not been built yet; the
            // refreshed captions are then only stored in the fields.
            if (c1FlexGrid.Columns.Count < _fixColBindNm.Length) { return; }

            // Skip(n).ElementAt(0) picks the same entry as _fixColBindNm[n]; here it is
            // "DispSafetyLock". Both header rows are written so the merged header cell shows one
            // caption.
            c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(1).ElementAt(0)] = _COLNM_Lock;
            c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(1).ElementAt(0)] = _COLNM_Lock;
            c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(2).ElementAt(0)] = _COLNM_No;
            c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(2).ElementAt(0)] = _COLNM_No;
            c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(3).ElementAt(0)] = _COLNM_Name;
            c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(3).ElementAt(0)] = _COLNM_Name;
            c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(4).ElementAt(0)] = _COLNM_Unit;
            c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(4).ElementAt(0)] = _COLNM_Unit;

            //比較モード2の場合はデフォルト値の表示に変更
            if (_CompareFlg == 2)
            {
                // In mode 2 the column bound to "ServoVal" is captioned as the default value; in
                // every other mode it keeps the servo value caption.
                c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(5).ElementAt(0)] = _COLNM_DefaultVal;
                c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(5).ElementAt(0)] = _COLNM_DefaultVal;
            }
            else
            {
                c1FlexGrid.ColumnHeaders[0, _fixColBindNm.Skip(5).ElementAt(0)] = _COLNM_ServoVal;
                c1FlexGrid.ColumnHeaders[1, _fixColBindNm.Skip(5).ElementAt(0)] = _COLNM_ServoVal;
            }
        }
        #endregion
    }
}
