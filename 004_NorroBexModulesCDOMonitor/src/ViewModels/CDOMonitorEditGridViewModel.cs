/*
 * Builds and drives a C1FlexGrid that lists parameters in seven fixed columns and adds one value
 * column for each axis component in the model's DictAxisInfo. SetAxisCol keeps the columns in step
 * with that dictionary. It drops columns whose component has left it, adds a column for each new
 * component with that component's List<ItemParameterEditValue> kept in Column.Tag, and copies the
 * values into the ItemParameterDisp rows through SetAxisVal. Selecting a cell refills the name,
 * number and unit columns of every row from the selected column's Tag list, and clicks on the
 * user-constant column fold or unfold class rows through Row.Tag and Row.Visible. Menu commands
 * read values from the servo through the model and rewrite the affected columns, while
 * RemoveAxisCol hides columns, prunes rows and rebuilds. ObservableParameterM must be set after
 * construction and before SetAxisCol or any selection event, because those paths use the model
 * without a null check.
 */
using C1.WPF.FlexGrid;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;
using NorroBex.Modules.CDOMonitor.ParaGridCellFactorys;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;

namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    /// <summary>
    /// View model behind the parameter grid view. It owns the grid instance it creates, its filter
    /// and its cell factory, and it detaches its handlers from them in Close and Dispose.
    /// </summary>
    public class CDOMonitorEditGridViewModel : BindableBase, ICDOMonitorEditGridViewModel, IDisposable
    {

        /// <summary>
        /// Used only to subscribe LocaleChanged in the constructor and to unsubscribe it in
        /// Dispose.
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
        /// Model that holds the axis dictionary, the binding-name mapping and the row data. It is
        /// set through ObservableParameterM and read without null checks by SetAxisCol, the
        /// selection handlers and the menu actions.
        /// </summary>
        private IObservableCDOMonitorModel _observableParameterModel;
        private readonly IFunctionProject _functionProject;
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// Cell factory installed on the grid. The class and choice display flags and the "no data"
        /// text are copied into it whenever they change here.
        /// </summary>
        private ParaGridCellFactorys.ParameterGridBaseCell _gridCell;
        /// <summary>
        /// Filter attached to the grid in SetGridInit. Its category, parameter-name and CompValFlg
        /// column filters decide which rows stay visible.
        /// </summary>
        private C1FlexGridFilter _fGridFilter;
        /// <summary>
        /// Index of the column the user last moved to. It is -1 until SetAxisCol or a selection
        /// sets it, and it is set to the fixed-column count when no new axis column was added.
        /// </summary>
        private int _NowSelectCol;
        /// <summary>
        /// Column whose highlight ChangeSelectColColor must undo on the next change. It starts at
        /// 0, and index 0 is never recoloured because that branch requires a value above 0.
        /// </summary>
        private int _OldSelectCol;
        /// <summary>
        /// True while class rows are shown. It gates folding in SelectionChanging, re-hiding in
        /// FilterApplied and header-row visibility. The constructor leaves it false.
        /// </summary>
        private bool _ClassSelectedFlg;
        /// <summary>
        /// When true, SetAxisCol commits the pending cell edit before it rebuilds the columns.
        /// </summary>
        private bool _EditFlg;
        /// <summary>
        /// Mirrors the OnFlg of the axis header whose column was last entered in SelectionChanging.
        /// </summary>
        private bool _ColumnOnLineFlg;
        /// <summary>
        /// Passed to GetDispVal and checked in SelectionChanged and ChangeRowClassName. When true,
        /// items flagged RefUnitFlg show Unit_Conversion instead of Unit.
        /// </summary>
        private bool _RefUnitSelectedFlg;
        /// <summary>
        /// Placeholder written into the name, number and unit cells when the selected column has no
        /// matching item.
        /// </summary>
        private const string _NODATA = "－";
        /// <summary>
        /// Fold markers put in front of a class header's user constant. They include surrounding
        /// spaces, so Replace in SelectionChanging swaps only the marker and not a dash inside the
        /// constant.
        /// </summary>
        private const string _MARK_OPEN = " － ";
        private const string _MARK_CLOSE = " ＋ ";
        private const string _MARK_PROJECT_SAVE = "*";
        /// <summary>
        /// Pixel width given to every axis column that SetAxisCol adds.
        /// </summary>
        const double _AxisColWidth = 140;
        //クラス行の開閉状態
        private const int _ROWVISIBLE_OPEN = 0;
        /// <summary>
        /// Values stored in Row.Tag of class child rows. They are compared with Equals against a
        /// boxed int, so a tag of any other type never matches either value.
        /// </summary>
        private const int _ROWVISIBLE_CLOSE = 2;
        private const uint PRM_ID_TELEGRAM_MAPPING = 3104;
        private const uint PRM_VALUE_TELEMAP_NO_TELEGRAM = 0;
        private const uint PRM_VALUE_TELEMAP_FREE_TELE_CONF = 999;
        private const uint PRM_ID_USER_UNIT_2301H_NUMER = 2818;
        private const uint PRM_ID_USER_UNIT_2301H_DENOM = 2820;
        private const uint PRM_ID_USER_UNIT_2302H_NUMER = 2822;
        private const uint PRM_ID_USER_UNIT_2302H_DENOM = 2824;
        private const uint PRM_ID_USER_UNIT_2303H_NUMER = 2826;
        private const uint PRM_ID_USER_UNIT_2303H_DENOM = 2828;

        /// <summary>
        /// The fixed columns get a grey background. The selected axis column gets a white
        /// background and near-black text, and the other axis columns revert to an off-white
        /// background and mid-grey text.
        /// </summary>
        Brush _FIXCOL_COLOR = Brushes.Gainsboro;
        Brush _SELECTCOL_COLOR = Brushes.White;
        Brush _SELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 30, 30, 30));
        Brush _DEFCOL_COLOR = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245));
        Brush _NOSELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 150, 150, 150));
        /// <summary>
        /// One header per added axis column. The same collection is handed to the cell factory, and
        /// entries are removed in SetAxisCol when their component leaves DictAxisInfo.
        /// </summary>
        ObservableCollection<ItemParameterHeader> _HeaderItem = new ObservableCollection<ItemParameterHeader>();
        /// <summary>
        /// Resource base name passed to every GetResourceString call in this class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.CDOMonitor.Properties.Resources";
        //選択状態
        private bool _ChoiceSelectedFlg = true;   //真：名称で表示 偽：値で表示
        //固定列合併定義
        private int[] _fixColMerge = new int[] { 1, 2, 3, 4, 5 };
        //固定列非表示定義
        private int[] _fixColInitNoVisible = new int[] { 0, 5, 6 };
        //固定列バインド名
        private string[] _fixColBindNm;
        //固定列ヘッダー名
        private string _COLNM_Lock;
        /// <summary>
        /// Localised header texts. They are loaded in the constructor and reloaded by
        /// LocaleChanged.
        /// </summary>
        private string _COLNM_No;
        private string _COLNM_Name;
        private string _COLNM_Unit;
        private string _COLNM_ServoVal;
        private string _COLNM_DefaultVal;

        /// <summary>
        /// Suffixes appended to class-position labels in ChangeRowClassName. Both are set to empty
        /// strings in the constructor, so the labels show only the digit range.
        /// </summary>
        private string _DigitNm;
        private string _BitNm;
        /// <summary>
        /// Localised "no data" text chosen by SetSelectNoDataLocale. It is handed to GetDispVal and
        /// to the cell factory.
        /// </summary>
        private string _Select_NoData;
        /// <summary>
        /// Header texts for the two header rows, one entry per fixed column in the order of
        /// _fixColBindNm. The rows hold identical text, which lets header merging join the two
        /// cells of each fixed column.
        /// </summary>
        private string[] _fixHeaderNm_Up ;
        private string[] _fixHeaderNm_Dn;
        //固定列幅
        private double[] _fixColWidth = new double[] { 100, 30, 150, 250, 90, 140, 100 };
        //行初期位置
        private int _ColumPositon = -1;
        /// <summary>
        /// Owner for the confirmation dialog. Loaded sets it to the main window, or to the floating
        /// dock window that hosts this view.
        /// </summary>
        private Window _OwnerWindow;
        /// <summary>
        /// Masking the LCID with 0xFF keeps its low byte, so a specific culture becomes its neutral
        /// parent; for example en-US 0x0409 becomes 0x09, the neutral "en" culture. Only the Name
        /// of these cultures is compared later.
        /// </summary>
        private readonly CultureInfo _CultureInfoEn = new CultureInfo(CultureInfo.CreateSpecificCulture("en").LCID & 0xFF, false);
        private readonly CultureInfo _CultureInfoJa = new CultureInfo(CultureInfo.CreateSpecificCulture("ja").LCID & 0xFF, false);
        private readonly CultureInfo _CultureInfoZhHans = new CultureInfo(CultureInfo.CreateSpecificCulture("zh-Hans").LCID & 0xFF, false);
        /// <summary>
        /// Culture derived from the user's language choice. SetSelectNoDataLocale uses it to pick
        /// the "no data" text.
        /// </summary>
        private CultureInfo _DbSelectLanguage;
        private bool _disposed;
        /// <summary>
        /// Grid created once in SetGridInit and bound by the view. Dispose sets it to null, after
        /// which the handlers here return early or are no longer attached.
        /// </summary>
        public C1FlexGrid FlexGridItem { get => _flexGridItem; set => SetProperty(ref _flexGridItem, value); }
        private C1.WPF.FlexGrid.C1FlexGrid _flexGridItem;
        /// <summary>
        /// Rows bound to the grid. SetAxisCol takes them from the model, SetAxisVal writes axis
        /// values into them, and RemoveAxisCol deletes rows left without any axis value.
        /// </summary>
        public ObservableCollection<ItemParameterDisp> DispData { get => _dispData; set => SetProperty(ref _dispData, value); }
        private ObservableCollection<ItemParameterDisp> _dispData;
        private int _openMode;
        public int OpenMode { get => _openMode; set => _openMode = value; }
        /// <summary>
        /// Set to true by CloseView just before ViewCloseHandler is raised.
        /// </summary>
        public bool ViewCloseFlg { get; set; }

        #region ローデイング関係
        /// <summary>
        /// The command is created lazily on first read and wraps Loaded, with CanLoaded returning
        /// true.
        /// </summary>
        public System.Windows.Input.ICommand LoadedCommand { get { return loadedCommand ?? (loadedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(Loaded, CanLoaded)); } }
        private Microsoft.Practices.Prism.Commands.DelegateCommand loadedCommand;
        public System.Windows.Input.ICommand UnloadedCommand { get { return unloadedCommand ?? (unloadedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(Unloaded, CanUnloaded)); } }
        private Microsoft.Practices.Prism.Commands.DelegateCommand unloadedCommand;

        /// <summary>
        /// Raised by CloseView with null sender and arguments once the last axis column is removed.
        /// </summary>
        public System.EventHandler ViewCloseHandler { get; set; }
        /// <summary>
        /// Dispatches the view's context-menu ids to SelectMenu.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<int?> MenuCommand { get; set; }
        /// <summary>
        /// Enabled state of the read menus. SelectionChanging toggles it to follow the OnFlg of the
        /// column's header.
        /// </summary>
        public ItemMenuEnabled MenuEnabled { get; set; }
        /// <summary>
        /// This command is not created in this class. RemoveAxisCol calls Execute on it, so the
        /// owner must assign it before any column removal that leaves axes behind.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand CategoryUpdateCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand<ItemParameterCategory> CategorySelectedCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> ClassSelectedCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }
        public System.EventHandler InitializeButtonChangeHandler { get; set; }
        /// <summary>
        /// The hosting view. Loaded uses it to find a floating dock window that contains it.
        /// </summary>
        Views.CDOMonitorView ICDOMonitorEditGridViewModel.ParmView { get => _parmView; set => _parmView = value; }
        private Views.CDOMonitorView _parmView;




        #endregion

        /// <summary>
        /// The order in the body matters. Binding names, header texts and the "no data" text must
        /// exist before the grid is built at the end, because SetGridInit reads all of them.
        /// </summary>
        public CDOMonitorEditGridViewModel(IEventAggregator eventAggregator,
                                           IComponentService componentService,
                                           IFunctionService funcCallService,
                                           IResourceService resourceService,
                                           IUnityContainer container
            )
        {

            _eventAggregator = eventAggregator;
            _componentService = componentService;
            _funcCallService = funcCallService;
            _resourceService = resourceService;
            // Only the first four services are injected; the rest are resolved from the container
            // here.
            _appInfoService = container.Resolve<IApplicationInfoService>();
            _container = container;
            _pwService = _container.Resolve<IProgressWindowService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _interprocComService = container.Resolve<IInterprocessComService>();

            // The edit-read menu starts enabled and follows the selected axis header's OnFlg from
            // then on.
            MenuCommand = new DelegateCommand<int?>(SelectMenu);
            MenuEnabled = new ItemMenuEnabled(container);
            MenuEnabled.ServoEditRead = true;
            ViewCloseFlg = false;

            #region カテゴリ選択対応
            CategorySelectedCommand = new DelegateCommand<ItemParameterCategory>(CategorySelected);
            ClassSelectedCommand = new DelegateCommand<bool?>(rbClassSelected);
            ChoiceSelectedCommand = new DelegateCommand<bool?>(rbChoiceSelected);
            #endregion

            #region #2437，#2691_【A1】並列軸一覧リンク対応
            // Registers GetAxisComponentIdList on the interprocess service; Dispose removes it.
            EventSet_GetAxisComponentIdList();
            #endregion

            // The true argument keeps a strong reference to the handler, so the subscription holds
            // this instance until Dispose unsubscribes it.
            _eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(LocaleChanged, true);

            // No column is selected until SetAxisCol or a selection change sets one.
            _NowSelectCol = -1;
            //固定列バインド名
            _fixColBindNm = new string[] {
            "CategoryNameId",
            "DispSafetyLock",
            "DispUserConstant",
            "DispParameterName", 
            "DispUnit",
            "ServoVal",
            "CompValFlg"};

            // These texts feed both header arrays built below and are refreshed by LocaleChanged.
            _COLNM_Lock = _resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            // Empty suffixes make class-position labels show only digits, such as "  2-3".
            _DigitNm = string.Empty;
            _BitNm = string.Empty;

            // Must run before SetGridInit, which copies _Select_NoData into the cell factory.
            SetSelectNoDataLocale();

            //固定列ヘッダー名
            _fixHeaderNm_Up = new string[] { "", _COLNM_Lock, _COLNM_No, _COLNM_Name, _COLNM_Unit,_COLNM_ServoVal, "" };
            // The lower header row repeats the upper one so the fixed columns can merge
            // vertically.
            _fixHeaderNm_Dn = new string[] { "", _COLNM_Lock, _COLNM_No, _COLNM_Name, _COLNM_Unit, _COLNM_ServoVal, "" };


            // 編集グリッド初期化
            SetGridInit();






        }

        #region ローデイング関係

        private void Unloaded()
        {


        }

        /// <summary>
        /// Both lifecycle commands are enabled at all times.
        /// </summary>
        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// Chooses the window that owns the confirmation dialog. A docked view keeps the main
        /// window; a view that floats in its own dock window uses that window.
        /// </summary>
        private void Loaded()
        {
            // Nothing to do before the grid exists.
            if (FlexGridItem == null)
            {
                return;
            }

            // This default stays unless the search below finds a floating window that hosts the
            // view.
            _OwnerWindow = Application.Current.MainWindow;

            //#3176対応
            if (_parmView != null)
            {
                //親ウィンドウを探す   
                var dockingManager = _parmView.Parent as DockingManager;
                // Walks every floating window of the dock manager and checks each LayoutAnchorable
                // in it. When several match, the last one wins.
                if (dockingManager != null)
                {
                    foreach (var item in dockingManager.FloatingWindows)
                    {
                        // LayoutFloatingWindowControl is a Window, so it can serve as the dialog
                        // owner once the view is found inside it.
                        LayoutFloatingWindowControl owner = item;
                        var floating = owner.Model as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow;

                        if (floating != null)
                        {
                            foreach (var content in floating.Descendents().OfType<Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable>())
                            {
                                // Compares by the content object, so only the anchorable that
                                // wraps this exact view instance matches.
                                if (content.Content.Equals(_parmView))
                                {

                                    // Dialogs shown later with this owner open over the floating
                                    // window instead of the main window.
                                    _OwnerWindow = owner;

                                }
                            }
                        }
                    }
                    //画面更新
                    dockingManager.UpdateLayout();
                }
            }




        }

        #endregion

        /// <summary>
        /// 言語切替時処理
        /// </summary>
        /// <param name="culture"></param>
        private void LocaleChanged(string culture)
        {
            // Runs on LocaleChangedEvent. It reloads the header texts and the "no data" text, then
            // rewrites both header rows of the five labelled fixed columns by column name.
            _COLNM_Lock = _resourceService.GetResourceString(_resxName, "GRID_COLNM_LOCK");
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");

            // Refreshes only this class's field; the cell factory keeps the text it was given in
            // SetGridInit.
            SetSelectNoDataLocale();

            var flexGrid = FlexGridItem;
            // With fewer columns than fixed bindings, the grid has not been built, so there are no
            // headers to rename.
            if (flexGrid.Columns.Count < _fixColBindNm.Length)
            {
                return;
            }
            // Row 0 and row 1 get the same text so the merged header cell keeps a single label.
            // The category and CompValFlg columns have blank headers and are not touched.
            flexGrid.ColumnHeaders[0, "DispSafetyLock"] = _COLNM_Lock;
            flexGrid.ColumnHeaders[1, "DispSafetyLock"] = _COLNM_Lock;
            flexGrid.ColumnHeaders[0, "DispUserConstant"] = _COLNM_No;
            flexGrid.ColumnHeaders[1, "DispUserConstant"] = _COLNM_No;
            flexGrid.ColumnHeaders[0, "DispParameterName"] = _COLNM_Name;
            flexGrid.ColumnHeaders[1, "DispParameterName"] = _COLNM_Name;
            flexGrid.ColumnHeaders[0, "DispUnit"] = _COLNM_Unit;
            flexGrid.ColumnHeaders[1, "DispUnit"] = _COLNM_Unit;
            flexGrid.ColumnHeaders[0, "ServoVal"] = _COLNM_ServoVal;
            flexGrid.ColumnHeaders[1, "ServoVal"] = _COLNM_ServoVal;


        }

        /// <summary>
        /// 「データなし」の表示Stringのセット
        /// </summary>
        private void SetSelectNoDataLocale()
        {
            // A nonzero language number is used directly as an LCID; zero falls back to the
            // current culture's primary language.
            int languageNo = _resourceService.GetSelectLanguage();
            if (languageNo != 0)
            {
                _DbSelectLanguage = new CultureInfo(languageNo, false);
            }
            else
            {
                // Masks to the low byte as the culture fields do; for example ja-JP 0x0411 becomes
                // 0x11, whose Name "ja" matches _CultureInfoJa.
                languageNo = _resourceService.GetSelectCultureInfo().LCID & 0xFF;
                _DbSelectLanguage = new CultureInfo(languageNo, false);
            }
            if (_DbSelectLanguage != null)
            {
                // Matching is by culture name. Japanese and Simplified Chinese get their own
                // strings, and every other language gets the English one.
                if (_DbSelectLanguage.Name == _CultureInfoJa.Name)
                {
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_JP");
                }
                else if (_DbSelectLanguage.Name == _CultureInfoZhHans.Name)
                {
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_ZH");
                }
                else
                {
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_EN");
                }
            }
            else
            {
                _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA");
            }
        }


        #region 編集グリッド描画関連
        /// <summary>
        /// グリッド初期処理
        /// </summary>
        private void SetGridInit()
        {



            // Creates the grid and sets its look and behaviour. It then adds the seven fixed
            // columns and their two header rows, installs the cell factory and filter, chooses the
            // merge mode and wires the event handlers. It runs once from the constructor.
            FlexGridItem = new C1FlexGrid();
            var flexGrid = FlexGridItem;
            flexGrid.HorizontalAlignment = HorizontalAlignment.Left;
            // Cell selection is what lets SelectionChanging tell which column the user entered.
            flexGrid.SelectionMode = SelectionMode.Cell;
            flexGrid.ShowSort = false;
            flexGrid.AllowSorting = false;
            // Without auto-generation, only the seven fixed columns here and the axis columns from
            // SetAxisCol exist.
            flexGrid.AutoGenerateColumns = false;
            // Shows column headers only and no row headers.
            flexGrid.HeadersVisibility = HeadersVisibility.Column;
            flexGrid.AllowDragging = C1.WPF.FlexGrid.AllowDragging.None;
            // The grid stays editable in principle, but FlexGridItem_BeginningEdit cancels every
            // edit attempt.
            flexGrid.IsReadOnly = false;
            flexGrid.ClipboardCopyMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
            flexGrid.ClipboardPasteMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
            // Both row brushes are the same, so rows are not striped.
            flexGrid.RowBackground = _DEFCOL_COLOR;
            flexGrid.AlternatingRowBackground = _DEFCOL_COLOR;
            flexGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            flexGrid.VerticalAlignment = VerticalAlignment.Stretch;
            flexGrid.Background = System.Windows.Media.Brushes.DimGray;
            flexGrid.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 163, 174, 185));
            flexGrid.BorderThickness = new System.Windows.Thickness(1.0);
            flexGrid.GridLinesVisibility = C1.WPF.FlexGrid.GridLinesVisibility.All;
            flexGrid.ShowMarquee = true;
            flexGrid.GridLinesBrush = Brushes.LightSteelBlue;
            flexGrid.HeaderGridLinesBrush = new SolidColorBrush(Color.FromArgb(255, 158, 182, 206));

            // Columns added through the header panel are also the grid's columns; the name lookups
            // on flexGrid.Columns below depend on that.
            GridPanel headingPanel = flexGrid.ColumnHeaders;

            // Adds a second header row. For axis columns, row 0 shows the servo name and row 1 the
            // axis name.
            headingPanel.Rows.Add(new Row());

            //固定列数分の列を追加            
            for (int colCnt = 0; colCnt < _fixColBindNm.Length; colCnt++)
            {
                var colm = new Column();
                colm.Binding = new Binding(_fixColBindNm[colCnt]);
                colm.Header = " ";
                colm.Width = new GridLength(_fixColWidth[colCnt], GridUnitType.Pixel);
                colm.Background = _FIXCOL_COLOR;
                colm.Foreground = System.Windows.Media.Brushes.Black;
                colm.IsReadOnly = true;
                headingPanel.Columns.Add(colm);
            }

            //列ヘッダーにテキストオブジェクト追加
            for (int row = 0; row < _fixColBindNm.Length; row++)
            {
                headingPanel[0, row] = _fixHeaderNm_Up[row];
                headingPanel[1, row] = _fixHeaderNm_Dn[row];
            }

            // Servo values are right-aligned like numbers.
            flexGrid.Columns["ServoVal"].HorizontalAlignment = HorizontalAlignment.Right;

            //セルファクトリ設定
            _gridCell = new ParameterGridBaseCell(_HeaderItem, _container);
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            _gridCell.SelectNoDataStr = _Select_NoData;
            //20200714 一時非表示
            _gridCell.CopyCheckBoxDispFlg = false;

            // Back reference so the cell factory can reach this view model.
            _gridCell._parameterEditGridVM = this;

            flexGrid.CellFactory = _gridCell;



            #region フィルター関連
            //フィルター機能使用宣言               
            _fGridFilter = new C1FlexGridFilter(FlexGridItem);

            _fGridFilter.UseCollectionView = false;

            // Only the parameter-name column offers a filter editor; the other labelled fixed
            // columns have filtering turned off.
            _fGridFilter.GetColumnFilter(flexGrid.Columns["DispParameterName"]).FilterType = FilterType.Both;
            _fGridFilter.GetColumnFilter(flexGrid.Columns["DispSafetyLock"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(flexGrid.Columns["DispUserConstant"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(flexGrid.Columns["DispUnit"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(flexGrid.Columns["ServoVal"]).FilterType = FilterType.None;
            // Keeps rows whose CompValFlg is 0. ChangeClassHeaderRowVisible sets the flag to 1 on
            // class header rows that must stay hidden.
            _fGridFilter.GetColumnFilter(flexGrid.Columns["CompValFlg"]).ValueFilter.Values = new object[] { 0 };
            #endregion
            //結合モード可否設定
            if (_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                //結合モード
                flexGrid.AllowMerging = AllowMerging.All;//縦横
                // In MPE mode, cells in both directions may merge, and a custom merge manager
                // decides which ones do.
                flexGrid.MergeManager = new ParaGridMergeManagerForMPE(_componentService,this);
            }
            else
            {
                //非結合モード
                flexGrid.AllowMerging = AllowMerging.ColumnHeaders;
                // Otherwise only header cells merge: the top header row, plus the lock, number,
                // name, unit and servo-value columns listed in _fixColMerge.
                headingPanel.Rows[0].AllowMerging = true; //パラメータ名行の結合許可
                for (int i = 0; i < _fixColMerge.Length; i++)
                {
                    headingPanel.Columns[_fixColMerge[i]].AllowMerging = true;  //NO列以降纏め位置
                }
            }

            // Freezes all seven fixed columns so they stay in view while the axis columns scroll.
            flexGrid.FrozenColumns = _fixColBindNm.Length; // 固定列数

            for (int i = 0; i < _fixColInitNoVisible.Length; i++)
            {
                // Hides the category, servo-value and CompValFlg columns. Their bindings stay, so
                // the filters on category and CompValFlg still work.
                headingPanel.Columns[_fixColInitNoVisible[i]].Visible = false; //編集情報
            }




            // Close and Dispose remove these handlers; Close removes only the header and resize
            // ones.
            flexGrid.SelectionChanging += FlexGridItem_SelectionChanging;
            flexGrid.SelectionChanged += FlexGridItem_SelectionChanged;
            flexGrid.BeginningEdit += FlexGridItem_BeginningEdit;

            _fGridFilter.FilterApplied += _fGridFilter_FilterApplied;



            flexGrid.ColumnHeaders.MouseLeave += ColumnHeaders_MouseLeave;
            flexGrid.ColumnHeaders.MouseMove += ColumnHeaders_MouseMove;
            flexGrid.ColumnHeaders.Loaded += ColumnHeaders_Loaded;
            _fGridFilter.EditorClosed += _fGridFilter_EditorClosed;
            _fGridFilter.EditorOpened += _fGridFilter_EditorOpened;
            flexGrid.ColumnHeaders.SizeChanged += ColumnHeaders_SizeChanged;
            flexGrid.ResizedColumn += FlexGridItem_ResizedColumn;
        }

        /// <summary>
        /// A column resize can move the header visuals, so the filter icon is refreshed after
        /// layout.
        /// </summary>
        private void FlexGridItem_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            ReCheckAllFilterMark();

        }

        /// <summary>
        /// ヘッダーのサイズ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnHeaders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //フィルターボタン設定
            ReCheckAllFilterMark();
        }

        /// <summary>
        /// Opening or closing the filter editor can change whether the filter is active, so the
        /// icon is re-checked.
        /// </summary>
        void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }

        void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }
        /// <summary>
        /// ヘッダー上にマウスが表示されロードされたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnHeaders_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the header panel loads and sets every header filter image to the off icon.
            if (FlexGridItem == null)
            {
                return;
            }
            GridPanel headerPanel = FlexGridItem.ColumnHeaders;
            // Fewer than two header children means the header visuals are not built yet.
            if (headerPanel != null && headerPanel.Children.Count < 2)
            {
                return;
            }

            //グリッドからborderを走査　
            foreach (Border border in FlexGridItem.ColumnHeaders.Children)
            {
                if (border == null)
                { continue; }

                //borderからGrid走査
                var grid = border.Child as Grid;
                if (grid == null)
                { continue; }

                //Gridからフィルターのimageを取得
                Image imgFilter = grid.Children.OfType<Image>().FirstOrDefault();
                if (imgFilter == null)
                { continue; }

                imgFilter.Source = GetImageSource(_FILTER_OFF_MARK);
            }


        }


        /// <summary>
        /// Tracks the hovered header column in _ColumPositon. When the pointer moves to another
        /// column, the previous column's icon is refreshed, and then the current one.
        /// </summary>
        private void ColumnHeaders_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (FlexGridItem == null)
            {
                return;
            }

            GridPanel headerPanel = FlexGridItem.ColumnHeaders;
            if (headerPanel != null && headerPanel.Children.Count < 2)
            {
                return;
            }

            //クリック位置座標
            var hitInfo = FlexGridItem.HitTest(e);
            if (hitInfo != null)
            {
                if (_ColumPositon > -1)
                {
                    // Redraws the icon of the column the pointer just left.
                    if (_ColumPositon != hitInfo.Column)
                    {
                        AddFilterMark(_ColumPositon);
                    }
                }
                //グリッドにマウスがあるとき
                if (hitInfo.Column > -1)
                {
                    AddFilterMark(hitInfo.Column);
                }
                // Stores -1 when the pointer is outside any column, so the next move refreshes
                // nothing old.
                _ColumPositon = hitInfo.Column;

            }



        }

        /// <summary>
        /// If the hit test still finds a column, only that column's icon is refreshed; otherwise
        /// every column's icon is refreshed.
        /// </summary>
        private void ColumnHeaders_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (FlexGridItem == null)
            {
                return;
            }

            GridPanel headerPanel = FlexGridItem.ColumnHeaders;
            if (headerPanel != null && headerPanel.Children.Count < 2)
            {
                return;
            }
            //クリック位置座標
            var hitInfo = FlexGridItem.HitTest(e);
            if (hitInfo != null && hitInfo.Column > -1)
            {
                //グリッドにマウスがあるとき
                AddFilterMark(hitInfo.Column);
            }
            else
            {
                //グリッドからマウスが外れたとき
                for (int i = 0; i < FlexGridItem.Columns.Count; i++)
                {
                    AddFilterMark(i);
                }
            }
        }

        /// <summary>
        /// Refreshes the icon of the column under the pointer when it enters the header area.
        /// </summary>
        private void ColumnHeaders_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (FlexGridItem == null)
            {
                return;
            }

            GridPanel headerPanel = FlexGridItem.ColumnHeaders;
            if (headerPanel != null && headerPanel.Children.Count < 2)
            {
                return;
            }

            //クリック位置座標
            var hitInfo = FlexGridItem.HitTest(e);
            if (hitInfo != null)
            {
                if (hitInfo.Column > -1)
                {
                    AddFilterMark(hitInfo.Column);
                }
            }
        }

        /// <summary>
        /// Sets the filter icon to the on image when the column's filter is active and to the off
        /// image otherwise. Columns whose filter type is None return early, so in practice only
        /// filterable columns reach the image update.
        /// </summary>
        private void AddFilterMark(int iCol)
        {

            if (FlexGridItem == null)
            {
                return;
            }

            // Guards against an index past the last column.
            if (FlexGridItem.Columns.Count <= iCol)
            {
                return;
            }

            ColumnFilter filter = null;
            filter = _fGridFilter.GetColumnFilter(FlexGridItem.Columns[iCol]);

            if (filter == null || filter.FilterType == FilterType.None)
            {
                return;
            }

            GridPanel headerPanel = FlexGridItem.ColumnHeaders;


            Border border = null;
            //フィルターアイコンがある行範囲
            if (iCol < 0 || headerPanel.Children.Count < iCol + 1)
            {
                return;
            }

            // The image is taken from the header panel's child at index 2 whatever iCol is; iCol
            // only picks which column's filter decides on or off.
            border = headerPanel.Children[2] as Border;

            //Gridからフィルターのimageを取得
            if (border != null)
            {
                //borderからGrid走査
                var grid = border.Child as Grid;
                if (grid != null)
                {
                    //Gridからフィルターのimageを取得
                    Image imgFilter = grid.Children.OfType<Image>().FirstOrDefault();
                    if (imgFilter == null)
                    {
                        return;
                    }

                    if (filter.IsActive)
                    {
                        imgFilter.Source = GetImageSource(_FILTER_ON_MARK);
                    }
                    else
                    {
                        imgFilter.Source = GetImageSource(_FILTER_OFF_MARK);
                    }
                }
            }
        }
        /// <summary>
        /// Defers the icon refresh to Loaded priority, so it runs after the current layout pass has
        /// built the header visuals. It refreshes only the parameter-name column, and any exception
        /// during the refresh is swallowed.
        /// </summary>
        private void ReCheckAllFilterMark()
        {
            if (FlexGridItem == null)
            {
                return;
            }
            FlexGridItem.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The grid can be disposed between queueing and running the callback.
                    if (FlexGridItem == null)
                    {
                        return;
                    }

                    AddFilterMark(FlexGridItem.Columns["DispParameterName"].Index);
                }
                catch { }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }


        ImageSource GetImageSource(string imageName)
        {
            ImageSourceConverter converter = new ImageSourceConverter();
            string url = string.Format("pack://application:,,,/NorroBex.Modules.CDOMonitor;component/Images/{0}", imageName);
            return (ImageSource)converter.ConvertFromString(url);
        }


        private const string _FILTER_ON_MARK = "Filter_On.png";
        private const string _FILTER_OFF_MARK = "Filter_Off.png";

        /// <summary>
        /// グリッドフィルター実行後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _fGridFilter_FilterApplied(object sender, EventArgs e)
        {
            // Runs after each filter apply and only in class mode. Applying a filter can make rows
            // visible again, so class child rows whose Tag says closed are hidden once more. Rows
            // already hidden and rows without a Tag are left alone.
            if (FlexGridItem == null || FlexGridItem.Rows.Count() <= 0)
            {
                return;
            }

            C1FlexGrid flexGrid = FlexGridItem;

            // With classes not shown, no fold state needs to be restored.
            if (!_ClassSelectedFlg)
            {
                return;
            }
            //クラス行表示対応

            //フィルター実行によりクラスが閉じている行を非表示にしない
            //クラス行の折りたたみに合わせて表示する対応
            foreach (Row row in flexGrid.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassNo > 0))
            {
                if (!row.Visible)
                {
                    continue;
                }

                if (row.Tag == null)
                {
                    continue;
                }
                // Only rows folded by SelectionChanging carry the closed tag; open rows stay as
                // the filter left them.
                if (!row.Tag.Equals(_ROWVISIBLE_CLOSE))
                {
                    continue;
                }

                row.Visible = false;
            }

        }






        /// <summary>
        /// 収束軸カラム作成。
        /// </summary>
        public void SetAxisCol()
        {
            // Makes the axis columns match DictAxisInfo. It removes stale columns, adds new ones
            // with their data, relabels the headers, rebinds the sorted rows, resets fold tags and
            // selects a starting cell. RemoveAxisCol calls it again after deleting components.
            var flexGrid = FlexGridItem;
            DispData = _observableParameterModel.ParameterData;
            GridPanel headerPanel = flexGrid.ColumnHeaders;
            #region 並列軸開閉対応
            // Commits any pending cell edit before columns are removed or added.
            if (_EditFlg)
            {
                // 編集状態を保留する
                flexGrid.FinishEditing(true);
            }
            #endregion

            //非表示列or削除列の判定
            if (headerPanel.Columns.Count > _fixColBindNm.Length)
            {
                //固定列（並列軸表示前）の場合は除く
                List<Column> deleteColumn = new List<Column>();
                // Scans only the axis columns from index 7 onward. A column whose component is
                // gone from DictAxisInfo is queued for removal, with its controller column too
                // when a header row tagged "ctrlRow" exists. The matching headers and binding keys
                // are dropped at the same time.
                for (int i = _fixColBindNm.Length; i < headerPanel.Columns.Count; i++)
                {
                    string path = headerPanel.Columns[i].Binding.Path.Path;
                    uint copmID = 0;
                    if (_observableParameterModel.GetAxisCompornentId(path, out copmID))
                    {
                        if (_observableParameterModel.DictAxisInfo.ContainsKey(copmID) == false)
                        {
                            //非表示対象を見つけた
                            string bindAxisNm = _observableParameterModel.GetAxisBindingName(copmID);
                            deleteColumn.Add(flexGrid.Columns[bindAxisNm]);
                            #region フレキシリンク対応
                            if (headerPanel.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow")) != null)
                            {
                                string controllerBind = _observableParameterModel.GetControllerBindingName(copmID);
                                if (flexGrid.Columns.Contains(controllerBind))
                                {
                                    deleteColumn.Add(flexGrid.Columns[controllerBind]);
                                }
                            }
                            #endregion
                            // Removes every header with that component id and releases each
                            // binding key in the model.
                            var deleteHeaderList = _HeaderItem.Where(x => x.CompornentId == copmID).ToList();
                            if (deleteHeaderList != null && deleteHeaderList.Count() > 0)
                            {
                                foreach (var temp in deleteHeaderList)
                                {
                                    _HeaderItem.Remove(temp);
                                    _observableParameterModel.DeleteAxisBindingKey(temp.CompornentId);
                                }
                            }
                        }
                    }
                }
                // Columns are removed only after the scan, so the indexes used in the loop stay
                // valid while it runs.
                if (deleteColumn.Count > 0)
                {
                    foreach (var temp in deleteColumn)
                    {
                        headerPanel.Columns.Remove(temp);
                    }
                }
            }

            // Counts the components without a column, to size the progress window; for example,
            // three new axes give a maximum of 3.
            int addCnt = 0;
            foreach (var compID in _observableParameterModel.DictAxisInfo)
            {
                uint copmID = compID.Key;
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(copmID);
                if (headerPanel.Columns.Contains(bindAxisNm) == false)
                {
                    addCnt++;
                }
            }
            //プログレス
            if (addCnt > 0)
            {
                // The progress window is created only when there is something to add.
                string title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true);
                this._pwService.SetMaxCount(1, addCnt,1);
            }

            //追加する列の判定
            string axisNm=string.Empty;
            // Collects every component added in this call. If one of them returns no edit list,
            // RemoveAxisCol removes all of them, including the failing one, and this method stops
            // there.
            List<uint> errorAxis = new List<uint>();
            foreach (var compID in _observableParameterModel.DictAxisInfo)
            {
                uint copmID = compID.Key;
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(copmID);
                if (headerPanel.Columns.Contains(bindAxisNm) == false)
                {

                   //追加する列を発見
                    errorAxis.Add(copmID);
                    // Registers the binding key first, then re-reads the binding name, because the
                    // name depends on the registered key. The returned index is stored as the
                    // header's AxisIndex.
                    compID.Value.AxisIndex= _observableParameterModel.AddAxisBindingKey(copmID);
                    bindAxisNm = _observableParameterModel.GetAxisBindingName(copmID);
                    if (axisNm.Equals(string.Empty))
                    {
                        //最初の列位置を保持しておく
                        axisNm = bindAxisNm;
                    }

                    //列を追加する
                    var colm = new Column();
                    // The column is bound and named by the same string, so later lookups such as
                    // Columns[bindAxisNm] find it.
                    colm.Binding = new Binding(bindAxisNm);
                    colm.Width = new GridLength( _AxisColWidth, GridUnitType.Pixel);
                    colm.ColumnName = bindAxisNm;
                    colm.Foreground = _NOSELECT_COLOR;
                    // The Tag list holds this axis's parameter data. Selection, class labels,
                    // value refresh and edit checks all read it.
                    colm.Tag = _observableParameterModel.GetAxisParameterEditlist(compID.Value, false);

                    flexGrid.Columns.Add(colm);
                   
                    var newCol = flexGrid.Columns[bindAxisNm];
                    if (colm.Tag != null)
                    {
                        // Fills this axis's value into every row, using the binding index
                        // registered above.
                        SetAxisVal(colm.Tag as List<ItemParameterEditValue>, copmID);
                    }
                    // The header is added before the null check, so RemoveAxisCol sees it when
                    // pruning rows.
                    _HeaderItem.Add(compID.Value);

                    if (colm.Tag == null)
                    {
                        RemoveAxisCol(errorAxis);
                        return;
                    }


                    // Advances the progress bar by one axis.
                    this._pwService.AxisCountUp();

                }
            }
            this._pwService.CloseProgressWindow(0);

            //再取得            
            foreach (var item in _observableParameterModel.DictAxisInfo.Values)
            {
                // Header row 0 shows the servo name and row 1 the axis name of each displayed
                // axis.
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(item.CompornentId);
                headerPanel[0, bindAxisNm] = item.ServoNm;  //サーボ軸列
                headerPanel[1, bindAxisNm] = item.AxisNm;  //サーボ軸列
                headerPanel.Rows[1].HorizontalAlignment = HorizontalAlignment.Center;

            }


            //表示している列のフィルタ設定
            foreach (var compID in _observableParameterModel.DictAxisInfo.Keys)
            {
                // Axis value columns have no filter.
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(compID);
                _fGridFilter.GetColumnFilter(flexGrid.Columns[bindAxisNm]).FilterType = FilterType.None; //フィルタなし
            }

            // Sorting by ParameterId, BaseEditType, ClassNo and ClassPos puts each class header
            // row (ClassNo 0) before its child rows (ClassNo 1, 2, …). The fold loop in
            // SelectionChanging depends on that order.
            if (DispData != null && DispData.Count() > 0)
            {
                //選択パラメータ一覧
                flexGrid.ItemsSource = DispData.OrderBy(x => x.ParameterId).ThenBy(x => x.BaseEditType).ThenBy(x => x.ClassNo).ThenBy(x => x.ClassPos);
            }
            else
            {

                flexGrid.ItemsSource = DispData;
            }

            // With no rows there is nothing to select.
            if (flexGrid.Rows.Count() <= 0)
            {
                _NowSelectCol = -1;
                return;
            }

            //クラスのタグを初期化
            foreach (Row row in flexGrid.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassNo > 0))
            {
                // Every class child row starts unfolded.
                row.Tag = _ROWVISIBLE_OPEN;
            }
            // When a column was just added, the first new column becomes current, and the class
            // and choice display modes are reapplied with the new data.
            if (DispData != null && DispData.Count > 0 && axisNm.Equals(string.Empty)==false )
            {
                _NowSelectCol = flexGrid.Columns[axisNm].Index;
                rbClassSelected(_ClassSelectedFlg);
                rbChoiceSelected(_ChoiceSelectedFlg);
            }
            else
            {
                _NowSelectCol = _fixColBindNm.Length;
            }

            // Selects the first visible row, or row 0 when none is visible.
            Row tempRow = flexGrid.Rows.FirstOrDefault(x => x.Visible == true);
            int Row = 0;
            if (tempRow != null)
            {
                Row = tempRow.Index;
            }
            flexGrid.Select(Row, _NowSelectCol, true);
            // Calls the changing handler directly so _NowSelectCol and the menu state follow this
            // programmatic selection.
            FlexGridItem_SelectionChanging(flexGrid, new CellRangeEventArgs(null, new CellRange(Row, _NowSelectCol)));
            FlexGridItem.Focus();
        }

        /// <summary>
        /// 軸データ設定
        /// </summary>
        /// <param name="axisData"></param>
        /// <param name="icompornentId"></param>
        private void SetAxisVal(List<ItemParameterEditValue> axisData, uint icompornentId)
        {
            // Writes one axis's display text into every row at that axis's binding index. Class
            // child rows match on ParameterId and ClassPos among non-header items. Class header
            // rows match the header item at ClassPos 0. Other rows match ParameterId, BaseEditType
            // and Unit.
            short i = _observableParameterModel.GetAxisBindingIndex(icompornentId);
            // Iterates a snapshot copy of the rows.
            foreach (var rowDat in DispData.ToList())
            {
                string axisVal = null;
                if (rowDat.ClassNo > 0)
                {
                    //クラスの行からセット
                    var tempCDat = axisData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.ClassNo > 0
                                                    && x.ClassFlg == false
                                                    && x.ClassPos == rowDat.ClassPos);
                    if (tempCDat == null)
                    {
                        // A row with no matching item keeps whatever value it had for this axis.
                        continue;
                    }
                    // Child rows pass false for the converted-unit flag, so they show values in
                    // the plain unit.
                    axisVal = tempCDat.GetDispVal(_ChoiceSelectedFlg, false, _Select_NoData);
                }
                else if (rowDat.ClassFlg)
                {
                    //クラス名取得
                    var tempCDat = axisData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.ClassFlg == true
                                                    && x.ClassPos == 0
                                                   );
                    if (tempCDat == null)
                    {
                        continue;
                    }

                    axisVal = tempCDat.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                }
                else
                {
                    var tempCDat = axisData.Find(x => x.ParameterId == rowDat.ParameterId && 
                                                      x.ClassFlg == false &&
                                                      x.BaseEditType == rowDat.BaseEditType &&
                                                      x.Unit == rowDat.Unit
                                                      );
                    if (tempCDat == null)
                    {
                        continue;
                    }

                    axisVal = tempCDat.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                }

                rowDat.SetAxisValue(i, axisVal);

            }
            // Redraws the grid so the new values appear.
            FlexGridItem.Invalidate(false);
        }

        /// <summary>
        /// 共通設定
        /// </summary>
        /// <param name="iParaEV"></param>
        private void SetCommonVal(ItemParameterEditValue iParaEV,int iRow)
        {
            // Copies an edited value to the same parameter on every sibling axis under the same
            // parent component, skipping the source axis. It updates only axes whose column
            // exists, whose binding index is valid and whose Tag holds data.
            uint parentId = _componentService.GetComponentParentID(iParaEV.CompornentId);
            List<uint> axisIds = _componentService.GetComponentList(parentId);

            GridPanel headerPanel = FlexGridItem.ColumnHeaders;

            foreach (var axisID in axisIds)
            {
                if (axisID == iParaEV.CompornentId)
                {
                    continue;
                }

                bool bCommonSet = false;
                //パラメータ軸情報
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(axisID);
                if (headerPanel.Columns.Contains(bindAxisNm))
                {
                    short i = _observableParameterModel.GetAxisBindingIndex(axisID);
                    if (i != -1)
                    {
                        //Tagに情報がある場合
                        List<ItemParameterEditValue> items = headerPanel.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>;
                        if (items != null)
                        {
                            // Matches the sibling item by ParameterId, Unit, ClassFlg and
                            // ClassPos.
                            var tempDat = items.Find(
                                             x => x.ParameterId == iParaEV.ParameterId &&
                                                  x.Unit == iParaEV.Unit &&
                                                  x.ClassFlg == iParaEV.ClassFlg &&
                                                  x.ClassPos == iParaEV.ClassPos
                                              );
                            if (tempDat != null)
                            {
                                // A common-digit value of 0 means the whole value is shared, so it
                                // is copied without comparison.
                                int iBindVal = CDOMonitorCommon.GET_Common_Digit(iParaEV.EditType);
                                if (iBindVal == 0)
                                {
                                    //判定不要
                                    tempDat.AxisVal = iParaEV.AxisVal;
                                    tempDat.EditFlg = true;
                                    bCommonSet = true;
                                }
                                else if ((CDOMonitorCommon.CHECK_NibbleExType(iParaEV.EditType) == true)
                                    || (CDOMonitorCommon.CHECK_NibbleType(iParaEV.EditType) == true))
                                {
                                    // Bits 0 to 3 of iBindVal pick the shared hex digits. For a
                                    // class header item, only the masked nibble is compared and
                                    // replaced. For a child item, the whole value is copied when
                                    // ClassPos equals that digit's position.
                                    uint[] checkmask = { 0x000F, 0x00F0, 0x0F00, 0xF000, 0xFFFF };
                                    uint[] relesemask = { 0xFFF0, 0xFF0F, 0xF0FF, 0x0FFF, 0x0000 };
                                    //桁
                                    if ((iBindVal & 0x0001) != 0)
                                    {
                                        if (iParaEV.ClassFlg)
                                        {
                                            //選択位置が同じかみて違っていたらクリアしてセットする
                                            if ((tempDat.AxisVal & checkmask[0]) != (iParaEV.AxisVal & checkmask[0]))
                                            {
                                                // Clears the ones nibble and adds the source's ones
                                                // nibble, leaving the other nibbles untouched.
                                                tempDat.AxisVal = (tempDat.AxisVal & relesemask[0]) + (iParaEV.AxisVal & checkmask[0]);
                                                tempDat.EditFlg = true;
                                                bCommonSet = true;
                                            }
                                        }
                                        else
                                        {
                                            if (iParaEV.ClassPos == 0)
                                            {
                                                if (tempDat.AxisVal != iParaEV.AxisVal)
                                                {
                                                    tempDat.AxisVal = iParaEV.AxisVal;
                                                    tempDat.EditFlg = true;
                                                    bCommonSet = true;
                                                }
                                            }
                                        }
                                    }
                                    //十
                                    if ((iBindVal & 0x0002) != 0)
                                    {
                                        if (iParaEV.ClassFlg)
                                        {
                                            //選択位置が同じかみて違っていたらクリアしてセットする
                                            if ((tempDat.AxisVal & checkmask[1]) != (iParaEV.AxisVal & checkmask[1]))
                                            {
                                                // Example with iBindVal 0x0002: sibling 0x1234 and
                                                // source 0x0050 give masked 0x0030 versus 0x0050,
                                                // which differ, so the new value is (0x1234 &
                                                // 0xFF0F) + 0x0050 = 0x1254.
                                                tempDat.AxisVal = (tempDat.AxisVal & relesemask[1]) + (iParaEV.AxisVal & checkmask[1]);
                                                tempDat.EditFlg = true;
                                                bCommonSet = true;
                                            }
                                        }
                                        else
                                        {
                                            if (iParaEV.ClassPos == 1)
                                            {
                                                if (tempDat.AxisVal != iParaEV.AxisVal)
                                                {
                                                    tempDat.AxisVal = iParaEV.AxisVal;
                                                    tempDat.EditFlg = true;
                                                    bCommonSet = true;
                                                }
                                            }
                                        }
                                    }
                                    //百
                                    if ((iBindVal & 0x0004) != 0)
                                    {
                                        if (iParaEV.ClassFlg)
                                        {
                                            //選択位置が同じかみて違っていたらクリアしてセットする
                                            if ((tempDat.AxisVal & checkmask[2]) != (iParaEV.AxisVal & checkmask[2]))
                                            {
                                                tempDat.AxisVal = (tempDat.AxisVal & relesemask[2]) + (iParaEV.AxisVal & checkmask[2]);
                                                tempDat.EditFlg = true;
                                                bCommonSet = true;
                                            }
                                        }
                                        else
                                        {
                                            if (iParaEV.ClassPos == 2)
                                            {
                                                if (tempDat.AxisVal != iParaEV.AxisVal)
                                                {
                                                    tempDat.AxisVal = iParaEV.AxisVal;
                                                    tempDat.EditFlg = true;
                                                    bCommonSet = true;
                                                }
                                            }
                                        }
                                    }
                                    //千
                                    if ((iBindVal & 0x0008) != 0)
                                    {
                                        if (iParaEV.ClassFlg)
                                        {
                                            //選択位置が同じかみて違っていたらクリアしてセットする
                                            if ((tempDat.AxisVal & checkmask[3]) != (iParaEV.AxisVal & checkmask[3]))
                                            {
                                                tempDat.AxisVal = (tempDat.AxisVal & relesemask[3]) + (iParaEV.AxisVal & checkmask[3]);
                                                tempDat.EditFlg = true;
                                                bCommonSet = true;
                                            }
                                        }
                                        else
                                        {
                                            if (iParaEV.ClassPos == 3)
                                            {
                                                if (tempDat.AxisVal != iParaEV.AxisVal)
                                                {
                                                    tempDat.AxisVal = iParaEV.AxisVal;
                                                    tempDat.EditFlg = true;
                                                    bCommonSet = true;
                                                }
                                            }
                                        }
                                    }

                                    //4桁無し
                                    // 設定はしない                                    
                                }
                                // Only a changed sibling is redrawn, in the row of the edited cell
                                // and at the sibling's binding index.
                                if (bCommonSet == true)
                                {
                                    ItemParameterDisp rowItem = FlexGridItem.Rows[iRow].DataItem as ItemParameterDisp;
                                    // Clearing before writing means the cell value changes even
                                    // when the new text equals the old.
                                    rowItem.SetAxisValue(i, "");
                                    rowItem.SetAxisValue(i, tempDat.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels every in-place edit, so grid cells can't be typed into.
        /// </summary>
        private void FlexGridItem_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// 列選択前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            // Runs before the selection moves. Entering an axis column updates the read menus. A
            // click on the user-constant column folds or unfolds a class in class mode and is then
            // cancelled. Other fixed columns are cancelled outright. Any accepted column becomes
            // _NowSelectCol.
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem;
            // Ignores header hits, negative indexes, an empty grid and column indexes beyond the
            // last column.
            if (e.Column >= 0 &&
                e.Row >= 0 &&
                flexGrid != null &&
                flexGrid.Rows.Count() > 0 &&
                flexGrid.Columns.Count() > e.Column)
            {
                uint compID;
                //選択列のcompornentIdを取得
                if (e.Column >= _fixColBindNm.Length)
                {
                    //パラメータ値列
                    if (GetHeaderCompornentId(e.Column, out compID))
                    {
                        // Only columns whose component is still in DictAxisInfo change the menus
                        // and the online flag.
                        if (_observableParameterModel.DictAxisInfo.ContainsKey(compID))
                        {
                            var header_ri = _observableParameterModel.DictAxisInfo[compID];

                            ChangeMenuEnabled(header_ri, e.Column);
                            _ColumnOnLineFlg = header_ri.OnFlg;
                        }
                    }
                }


                //ユーザ定数
                if (e.Column == Array.IndexOf(_fixColBindNm, "DispUserConstant"))
                {
                    // Folding happens only while classes are shown; otherwise the click is simply
                    // cancelled below.
                    if (_ClassSelectedFlg == true)
                    {
                        //クラス表示時
                        ItemParameterDisp rowItem = flexGrid.Rows[e.Row].DataItem as ItemParameterDisp;
                        // The class is identified by its nibble id, or by its decimal id when the
                        // nibble id is not positive.
                        long currentNibleDataId = rowItem.SelectNibbleDataId;
                        if (currentNibleDataId <= 0)
                        {
                            currentNibleDataId = rowItem.SelectDecDataId;
                        }
                        if (rowItem.ClassFlg)
                        {
                            //クラス行を選択した
                            int OpenRow = e.Row;
                            string classDispStr = rowItem.DispUserConstant;
                            // Flips the header between open and closed and swaps the marker in its
                            // displayed user constant to match.
                            if (rowItem.ClassHeadOpenFlg)
                            {
                                //並列軸対応(1418)
                                //並列軸表示も-と+を設定する
                                classDispStr = classDispStr.Replace(_MARK_OPEN, _MARK_CLOSE);
                                rowItem.ClassHeadOpenFlg = false;
                            }
                            else
                            {
                                //並列軸対応(1418)
                                //並列軸表示も-と+を設定する
                                classDispStr = classDispStr.Replace(_MARK_CLOSE, _MARK_OPEN);
                                rowItem.ClassHeadOpenFlg = true;
                            }
                            flexGrid.Rows[OpenRow]["DispUserConstant"] = classDispStr;
                            int childRow = 0;
                            // Walks the rows under the header until the grid ends, a row's
                            // SelectNibbleDataId differs from the header's id, or another class
                            // header starts. Opening shows only rows tagged closed; closing tags
                            // every such row closed and hides it.
                            for (int i = 0; ; ++i)
                            {
                                childRow = OpenRow + i + 1;
                                if (flexGrid.Rows.Count() <= childRow)
                                {
                                    //行数終端
                                    break;
                                }

                                ItemParameterDisp childRowItem = flexGrid.Rows[childRow].DataItem as ItemParameterDisp;
                                if (currentNibleDataId != childRowItem.SelectNibbleDataId
                                    || childRowItem.ClassFlg == true)
                                {
                                    //ニブル定義が違うかクラスヘッダ行の場合抜ける
                                    break;
                                }

                                if (rowItem.ClassHeadOpenFlg)
                                {
                                    if (flexGrid.Rows[childRow].Tag != null)
                                    {
                                        if (flexGrid.Rows[childRow].Tag.Equals(_ROWVISIBLE_CLOSE))
                                        {
                                            flexGrid.Rows[childRow].Tag = _ROWVISIBLE_OPEN;
                                            flexGrid.Rows[childRow].Visible = true;
                                        }
                                    }
                                }
                                else
                                {
                                    flexGrid.Rows[childRow].Tag = _ROWVISIBLE_CLOSE;
                                    flexGrid.Rows[childRow].Visible = false;

                                }
                            }


                        }

                    }
                    // The user-constant column never keeps the selection, so a click on it only
                    // toggles the class.
                    e.Cancel = true;
                    return;
                }
                //固定列
                if (e.Column < _fixColBindNm.Length)
                {
                    //設定ウィンドウを開かない
                    e.Cancel = true;
                    return;
                }

                // Controller columns are accepted as they are; SelectionChanged maps them to their
                // axis column.
                if (flexGrid.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    _NowSelectCol = e.Column;
                    return;
                }

                // Looks up the item under the cell; the column becomes current whether or not an
                // item is found.
                ItemParameterEditValue tempParaEV = GetCellParameterInfo(e.Column, e.Row);
                if (tempParaEV == null)
                {
                    _NowSelectCol = e.Column;
                    return;
                }
                _NowSelectCol = e.Column;
            }
        }

        /// <summary>
        /// 列選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Runs after the selection moves. It rewrites the user constant, name and unit shown
            // for every row using the selected axis's data, then recolours the columns and
            // refreshes the filter icon. A controller column uses the Tag list of its axis column.
            if (e.Column >= 0 &&
                e.Row >= 0)
            {
                var flexGrid = FlexGridItem;
                // Ignores a column index past the last column.
                if (flexGrid.Columns.Count() - 1 < e.Column)
                {
                    return;
                }
                IList<ItemParameterEditValue> axisIData = null;
                if (flexGrid.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    //フレキシリンク
                    uint compID = 0;
                    if (GetHeaderCompornentId(e.Column, out compID))
                    {
                        string bindAxisNm = _observableParameterModel.GetAxisBindingName(compID);
                        if (flexGrid.Columns.Contains(bindAxisNm))
                        {
                            axisIData = flexGrid.Columns[bindAxisNm].Tag as IList<ItemParameterEditValue>;
                        }
                    }
                }
                else
                {
                    axisIData = (flexGrid.Columns[e.Column].Tag) as IList<ItemParameterEditValue>;
                }

                //軸データ取得
                if (axisIData == null)
                {
                    // Columns without a data list, such as fixed columns, leave the rows
                    // unchanged.
                    return;
                }

                foreach (ItemParameterDisp rowItem in flexGrid.ItemsSource)
                {
                    // Rows with ClassNo 0 are plain rows or class headers and match an item by
                    // ParameterId, BaseEditType, Unit and ClassNo 0. Class child rows go to
                    // ChangeRowClassName instead.
                    if (rowItem.ClassNo == 0)
                    {
                        //単独項目の変更
                        ItemParameterEditValue temp = axisIData.FirstOrDefault(x => 
                                                            x.ParameterId == rowItem.ParameterId &&
                                                            x.BaseEditType == rowItem.BaseEditType &&
                                                            x.Unit == rowItem.Unit &&
                                                            x.ClassNo == 0
                                                      );
                        if (temp == null)
                        {
                            // With no matching item, a class header shown in class mode keeps its
                            // fold marker in front of the placeholder, but only when the column
                            // actually changed. The data ids are set to -1 so fold and value
                            // lookups find nothing.
                            if (rowItem.ClassFlg && _ClassSelectedFlg)
                            {
                                //クラス行変更
                                if (_NowSelectCol != _OldSelectCol)
                                {
                                    if (rowItem.ClassHeadOpenFlg)
                                    {
                                        rowItem.DispUserConstant = _MARK_OPEN + " " + _NODATA;
                                    }
                                    else
                                    {
                                        rowItem.DispUserConstant = _MARK_CLOSE + " " + _NODATA;
                                    }
                                }
                            }
                            else
                            {
                                rowItem.DispUserConstant = _NODATA;
                            }
                            rowItem.DispParameterName = _NODATA;
                            rowItem.DispUnit = _NODATA;
                            rowItem.SelectNibbleDataId = -1;
                            rowItem.SelectDecDataId = -1;
                        }
                        else
                        {
                            if (temp.ClassFlg && _ClassSelectedFlg)
                            {
                                //クラス行変更
                                //#2431 サーボパラメータ設定機能 クラス表示時左アローが"-"になっていることがある
                                string userConst = rowItem.DispUserConstant;
                                string newUserConst = temp.UserConstant;
                                // When the displayed constant equals the bare constant, it has no
                                // marker yet, so the header is shown open; for example "X" becomes
                                // " － X" with ClassHeadOpenFlg set.
                                if (string.IsNullOrEmpty(userConst) == false && userConst.Equals(newUserConst))
                                {
                                    rowItem.DispUserConstant = _MARK_OPEN + temp.UserConstant;
                                    //20200720クラス行初期化
                                    rowItem.ClassHeadOpenFlg = true;
                                }
                                else if (_NowSelectCol != _OldSelectCol)
                                {
                                    if (rowItem.ClassHeadOpenFlg)
                                    {
                                        rowItem.DispUserConstant = _MARK_OPEN + temp.UserConstant;
                                    }
                                    else
                                    {
                                        rowItem.DispUserConstant = _MARK_CLOSE + temp.UserConstant;
                                    }
                                }
                            }
                            else
                            {
                                rowItem.DispUserConstant = temp.UserConstant;
                            }
                            rowItem.DispParameterName = temp.ParameterName;
                            // A converted unit replaces the plain unit only when the
                            // converted-unit display is on and the item supports it. An empty unit
                            // shows the placeholder.
                            if (_RefUnitSelectedFlg && temp.RefUnitFlg)
                            {
                                //表示のみ変換単位に変更
                                rowItem.DispUnit = string.IsNullOrEmpty(temp.Unit_Conversion) ? _NODATA : temp.Unit_Conversion;
                            }
                            else
                            {
                                //通常の単位
                                rowItem.DispUnit = string.IsNullOrEmpty(temp.Unit) ? _NODATA : temp.Unit;
                            }
                            // These ids drive the fold walk in SelectionChanging and the value
                            // refresh in ChangeRowChoiceName.
                            rowItem.SelectNibbleDataId = temp.NibbleDataId;
                            rowItem.SelectDecDataId = temp.DecDataId;
                        }
                    }
                    else
                    {
                        ChangeRowClassName(rowItem, axisIData);
                    }

                }

                // Recolours using _NowSelectCol, which SelectionChanging set, rather than
                // e.Column.
                ChangeSelectColColor(_NowSelectCol);
                ReCheckAllFilterMark();
            }

        }

        /// <summary>
        /// 列色をかえる
        /// </summary>
        /// <param name="iNowCol"></param>
        private void ChangeSelectColColor(int iNowCol)
        {
            // Highlights the new column. It marks as selected the headers that share the servo and
            // IsDiffOtherAxisTarget state of that column's header. When a controller row exists,
            // it flags the selected component. Finally it restores the colours of the previously
            // highlighted column.
            uint uCompId;
            //軸の色を変更する。
            C1FlexGrid flexGrid = FlexGridItem;
            flexGrid.Columns[iNowCol].Background = _SELECTCOL_COLOR;
            flexGrid.Columns[iNowCol].Foreground = _SELECT_COLOR;
            flexGrid.Columns[iNowCol].HeaderForeground = Brushes.Black;
            if (GetHeaderCompornentId(iNowCol, out uCompId))
            {
                ItemParameterHeader tempHeader = _HeaderItem.FirstOrDefault(x => x.CompornentId == uCompId);
                if (tempHeader != null)
                {
                    foreach (var item in _HeaderItem)
                    {
                        //222対応
                        if (item.ServoId == tempHeader.ServoId && item.IsDiffOtherAxisTarget == tempHeader.IsDiffOtherAxisTarget)
                        {
                            item.SelectFlg = true;
                        }
                        else
                        {
                            item.SelectFlg = false;
                        }
                    }
                }
            }

            //並列軸対応(1226)
            if (flexGrid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow")) != null)
            {
                // Uses the grid's current selection, not iNowCol, to find the component to flag.
                if (GetHeaderCompornentId(out uCompId))
                {
                    foreach (var item in _HeaderItem)
                    {
                        if (item.CompornentId == uCompId)
                        {
                            //2451選択状態の内容切替
                            item.SelectCompornentFlg = false;
                            item.SelectCompornentFlg = true;
                        }
                        else
                        {
                            item.SelectCompornentFlg = true;
                            item.SelectCompornentFlg = false;
                        }
                    }

                }
            }
            //以前の選択位置は色を戻す。
            if (iNowCol != _OldSelectCol)
            {
                // An old index past the current column count is reset to 0, which the check below
                // skips.
                if (flexGrid.Columns.Count <= _OldSelectCol)
                {
                    _OldSelectCol = 0;
                }
                if (_OldSelectCol > 0)
                {
                    flexGrid.Columns[_OldSelectCol].Background = _DEFCOL_COLOR;
                    flexGrid.Columns[_OldSelectCol].Foreground = _NOSELECT_COLOR;
                    flexGrid.Columns[_OldSelectCol].HeaderForeground = Brushes.White;
                }
                // The remembered column is updated only when the column actually changed.
                _OldSelectCol = iNowCol;
            }
        }

        /// <summary>
        /// メニューを切り替える
        /// </summary>
        /// <param name="ColIndex"></param>
        private void ChangeMenuEnabled(ItemParameterHeader header, int ColIndex)
        {
            // Both read menus follow whether the selected axis header reports OnFlg.
            if (header.OnFlg)
            {
                //表示を制限していたら表示可能とする
                MenuEnabled.ServoEditRead = true;
                MenuEnabled.ServoAllRead = true;
            }
            else
            {
                MenuEnabled.ServoEditRead = false;
                MenuEnabled.ServoAllRead = false;
            }
        }

        /// <summary>
        /// 選択位置の軸CompatnentIDを取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private bool GetHeaderCompornentId(out uint compornentId)
        {
            // Uses the column of the grid's current selection.
            int col = this.FlexGridItem.Selection.Column;

            return GetHeaderCompornentId(col, out compornentId);
        }

        /// <summary>
        /// 指定列の軸CompatnentIDを取得
        /// </summary>
        /// <param name="iCol"></param>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private bool GetHeaderCompornentId(int iCol, out uint compornentId)
        {
            // Looks up a column's binding path in the model to get its component id. It returns
            // false and uint.MaxValue when the index is past the last column.
            bool ret = false;
            compornentId = uint.MaxValue;
            if (FlexGridItem.Columns.Count() - 1 >= iCol)
            {
                string path = FlexGridItem.Columns[iCol].Binding.Path.Path;
                ret = _observableParameterModel.GetAxisCompornentId(path, out compornentId);
            }
            return ret;
        }

        /// <summary>
        /// 行の表示名変更
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="axisdat"></param>
        private void ChangeRowClassName(ItemParameterDisp rowItem, IList<ItemParameterEditValue> axisdat)
        {
            // Relabels a class child row from an axis's data, matching ParameterId, ClassPos and a
            // positive ClassNo. With no match, or an empty position name, the row shows
            // placeholders and -1 ids.
            var temp = axisdat.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId &&
                                                    x.ClassNo > 0 &&
                                                    x.ClassPos == rowItem.ClassPos);

            if (temp == null || string.IsNullOrEmpty(temp.ClassPosNm))
            {
                rowItem.DispUserConstant = _NODATA;
                rowItem.DispParameterName = _NODATA;
                rowItem.DispUnit = _NODATA;
                rowItem.SelectNibbleDataId = -1;
                rowItem.SelectDecDataId = -1;
            }
            else
            {
                int dStart = temp.ClassPos;
                int dSize = temp.Size;
                string nDigitStr = dStart.ToString();
                // A multi-digit field shows a range; for example ClassPos 2 with Size 2 gives
                // "2-3", and Size 1 gives just "2".
                if (dSize > 1)
                {
                    nDigitStr = dStart.ToString() + "-" + (dStart + dSize - 1).ToString();
                }

                string classDispStr = rowItem.UserConstant + "." + nDigitStr;
                // In class mode, nibble, bit and byte rows show an indented range plus suffix,
                // such as "  2-3", instead of "constant.range".
                if (_ClassSelectedFlg)
                {
                    //クラスを展開しているとき
                    //ユーザ定数にニブル表示つける
                    if ((CDOMonitorCommon.CHECK_NibbleType(temp.EditType) || (CDOMonitorCommon.CHECK_NibbleExType(temp.EditType))))
                    {
                        classDispStr = "  " + nDigitStr + _DigitNm;
                    }
                    //ユーザ定数にビット表示つける                
                    else if (CDOMonitorCommon.CHECK_BitType(temp.EditType))
                    {
                        classDispStr = "  " + nDigitStr + _BitNm;
                    }
                    //ユーザ定数にビット表示つける                
                    else if (CDOMonitorCommon.CHECK_ByteType(temp.EditType))
                    {
                        classDispStr = "  " + nDigitStr + _BitNm;
                    }
                }
                rowItem.DispUserConstant = classDispStr;
                rowItem.DispParameterName = temp.ClassPosNm;
                rowItem.ClassNo = temp.ClassNo;
                // The unit falls back to the placeholder when the row's own Unit is empty, even if
                // the item carries a unit.
                if (_RefUnitSelectedFlg && temp.RefUnitFlg)
                {
                    //表示のみ変換単位に変更
                    rowItem.DispUnit = string.IsNullOrEmpty(rowItem.Unit) ? _NODATA : temp.Unit_Conversion;
                }
                else
                {
                    //通常の単位
                    rowItem.DispUnit = string.IsNullOrEmpty(rowItem.Unit) ? _NODATA : temp.Unit;
                }
                // Both ids take the class number, so the fold walk and value refresh treat the row
                // as part of that class.
                rowItem.SelectNibbleDataId = temp.ClassNo;
                rowItem.SelectDecDataId = temp.ClassNo;
            }

            return;
        }

        /// <summary>
        /// クラス表示行を展開非展開をする
        /// </summary>
        private void ChangeClassRowVisible()
        {
            // Makes every non-header row visible and resets class child rows to open. It shows
            // class header rows only in class mode; when shown, each header is opened and prefixed
            // with the open marker and the constant from the selected axis.
            var flexGrid = FlexGridItem;

            foreach (var row in flexGrid.Rows)
            {
                var rowItem = row.DataItem as ItemParameterDisp;
                if (rowItem == null)
                {
                    continue;
                }
                if (rowItem.ClassFlg == false)
                {
                    //非クラス行の判定。
                    //行のフィルターがかかってて表示になる場合をケアする。
                    row.Visible = true;
                    //フィルタがかかったときに第二つ目クラス名が消えるのでtagを初期化しておく
                    if (rowItem.ClassNo > 0)
                    {
                        row.Tag = _ROWVISIBLE_OPEN;
                    }
                }
                else
                {
                    //クラス行だったら
                    row.Visible = _ClassSelectedFlg;
                    if (_ClassSelectedFlg)
                    {
                        rowItem.ClassHeadOpenFlg = true;
                        //選択軸列にクラス行にあるデータをセットする。
                        uint compornentId = 0;
                        string bindAxisNm = string.Empty;
                        if (GetHeaderCompornentId(out compornentId))
                        {
                            bindAxisNm = _observableParameterModel.GetAxisBindingName(compornentId);
                        }
                        // Without a selected axis column the header text stays as it was.
                        if (bindAxisNm != string.Empty)
                        {
                            List<ItemParameterEditValue> axisIData = FlexGridItem.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>;
                            if (axisIData != null)
                            {
                                ItemParameterEditValue temp = axisIData.FirstOrDefault(x =>
                              x.ParameterId == rowItem.ParameterId &&
                              x.Unit == rowItem.Unit &&
                              x.BaseEditType == rowItem.BaseEditType &&
                              x.ClassNo == 0
                              );
                                if (temp != null)
                                {
                                    row["DispUserConstant"] = _MARK_OPEN + temp.UserConstant;
                                }
                                else
                                {
                                    // A header with no matching item in the selected axis shows
                                    // the open marker and the placeholder.
                                    row["DispUserConstant"] = _MARK_OPEN + " " + _NODATA;
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Hides class header rows that have no decimal data (DecDataId ≤ 0) when classes are off,
        /// and sets their CompValFlg to 1 so the CompValFlg filter keeps them out. In class mode,
        /// the flag goes back to 0. Then the filter is reapplied.
        /// </summary>
        private void ChangeClassHeaderRowVisible()
        {
            var flexGrid = FlexGridItem;
            foreach (var row in flexGrid.Rows)
            {
                var rowItem = row.DataItem as ItemParameterDisp;
                if (rowItem == null)
                {
                    continue;
                }
                if (rowItem.ClassFlg)
                {
                    if (rowItem.ClassFlg && rowItem.DecDataId <= 0)
                    {
                        if (_ClassSelectedFlg == false)
                        {
                            //クラスヘッダ行かつ非表示
                            row.Visible = false;
                            rowItem.CompValFlg = 1;
                        }
                        else
                        {
                            rowItem.CompValFlg = 0;
                        }
                    }
                }
            }

            _fGridFilter.Apply();
        }
        #endregion 編集グリッド描画関連

        #region カテゴリ選択対応

        /// <summary>
        /// カテゴリが選択されたときの処理
        /// </summary>
        /// <param name="selectItem"></param>
        internal void CategorySelected(ItemParameterCategory selectItem)
        {
            // Filters rows by category on the hidden category column. Category 0 and 65535 clear
            // the filter; 520 matches 500, 510 and 520; any other id matches only itself. Header
            // visibility is then refreshed, the filter applied, and the first visible cell
            // selected.
            if (selectItem == null)
            {
                return;
            }
            C1FlexGrid flexGrid = FlexGridItem;
            uint iCategory = selectItem.CategoryId;

            //フィルターの準備できてない場合何もしない
            if (_fGridFilter == null)
            {
                // Does nothing before SetGridInit has created the filter.
                return;
            }

            if (flexGrid == null || flexGrid.Columns.Count <= 0)
            {
                return;
            }

            //カテゴリは列につける
            ColumnFilter filter = _fGridFilter.GetColumnFilter(flexGrid.Columns["CategoryNameId"]);
            if (iCategory == 0)
            {
                filter.Clear();
            }
            else if (iCategory == 65535)
            {
                filter.Clear();
            }
            else if (iCategory == 520)
            {   //#2307軸カテゴリをサーボ軸有効無効カテゴリの別名とするため
                var values = filter.ValueFilter;
                values.Values = new object[] { 500, 510, 520 };
            }
            else
            {
                var values = filter.ValueFilter;
                values.Values = new object[] { iCategory };
            }
            //ユーザ定数非表示位置対応
            ChangeClassHeaderRowVisible();
            _fGridFilter.Apply();
            // The selected row may have been filtered out, so selection moves to a visible cell.
            SelectVisibleFirstCell();
        }

        #endregion

        #region クラス選択対応

        /// <summary>
        /// クラスの選択時の処理
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbClassSelected(bool? bSelectFlg)
        {
            // Stores the class-mode flag even when the grid is empty, so the next SetAxisCol
            // applies it. With rows present, it relabels class rows, resets their visibility,
            // hides or shows header rows, and reapplies the filter.
            if (bSelectFlg == null)
            {
                return;
            }
            _ClassSelectedFlg = (bool)bSelectFlg;
            if (FlexGridItem == null || FlexGridItem.Rows.Count() <= 0)
            {
                return;
            }
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            SetClassRowDisp();
            ChangeClassRowVisible();
            ChangeClassHeaderRowVisible();
            _fGridFilter.Apply();
        }

        /// <summary>
        /// クラスの表示名を設定
        /// </summary>
        private void SetClassRowDisp()
        {
            // Relabels every class child row from the Tag list of the currently selected axis
            // column. It does nothing when no axis column is selected or that column has no data.
            if (FlexGridItem == null || FlexGridItem.Rows.Count() <= 0)
            {
                return;
            }
            uint compornentId = 0;
            string bindAxisNm = string.Empty;
            if (GetHeaderCompornentId(out compornentId))
            {
                bindAxisNm = _observableParameterModel.GetAxisBindingName(compornentId);
            }
            if (bindAxisNm == string.Empty)
            {
                return;
            }
            //選択中の軸データ
            List<ItemParameterEditValue> axisIData = FlexGridItem.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>;
            if (axisIData == null)
            {
                return;
            }
            foreach (ItemParameterDisp rowItem in FlexGridItem.ItemsSource)
            {
                if (rowItem.ClassNo > 0)
                {
                    ChangeRowClassName(rowItem, axisIData);
                }
            }
        }

        #endregion

        #region 選択状態切り替え対応
        //選択状態切り替え
        private void rbChoiceSelected(bool? bSelectFlg)
        {
            // Switches axis values between names (true) and raw values (false), stores the flag
            // even for an empty grid, and rewrites the values when rows exist.
            if (bSelectFlg == null)
            {
                return;
            }
            _ChoiceSelectedFlg = (bool)bSelectFlg;
            var flexGrid = FlexGridItem;
            if (flexGrid == null || flexGrid.Rows.Count() <= 0)
            {
                return;
            }
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            ChangeRowChoiceName();

        }

        /// <summary>
        /// 軸列データ表示（文言／内部値）の切替
        /// </summary>
        private void ChangeRowChoiceName()
        {
            // Rewrites every axis cell from the Tag lists using the current display flags. Nibble
            // rows match by ParameterId, BaseEditType and ClassPos among non-header items; decimal
            // rows match by ParameterId and DecDataId. Rows with neither id positive keep their
            // text.
            var flexGrid = FlexGridItem;
            for (int i = 0; i < flexGrid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = flexGrid.Rows[i].DataItem as ItemParameterDisp;
                //クラスヘッダとクラスの先頭行は値を取得できないので処理スキップ
                if (rowDat.ClassFlg && rowDat.DecDataId == 0)
                {
                    continue;
                }
                foreach (uint compID in _observableParameterModel.DictAxisInfo.Keys)
                {
                    string bindAxisNm = _observableParameterModel.GetAxisBindingName(compID);
                    if (bindAxisNm == string.Empty)
                    {
                        continue;
                    }
                    // Each displayed axis column holds its own data list in its Tag.
                    List<ItemParameterEditValue> tag = flexGrid.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>;
                    if (rowDat.SelectNibbleDataId > 0)
                    {
                        var temp = tag.Find(x => x.ParameterId == rowDat.ParameterId &&
                                                    x.ClassFlg == false &&
                                                    x.BaseEditType == rowDat.BaseEditType &&
                                                    x.ClassPos == rowDat.ClassPos);
                        if (temp != null)
                        {
                            flexGrid[i, bindAxisNm] = temp.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                        }
                    }
                    else if (rowDat.SelectDecDataId > 0)
                    {
                        var temp = tag.Find(x => x.ParameterId == rowDat.ParameterId &&
                                                    x.DecDataId == rowDat.DecDataId
                                            );
                        if (temp != null)
                        {
                            flexGrid[i, bindAxisNm] = temp.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 引数のパラメータの単位省略名が導出出来るクラスの行を探すする
        /// </summary>
        private bool FindClassHeaderRow(long paramId, string unit, out int findRowNo)
        {
            // Returns the index of the first row with this ParameterId and Unit and ClassNo 0,
            // which is a plain row or a class header. It returns false and -1 when no row matches.
            bool bFind = false;
            var flexGrid = FlexGridItem;

            findRowNo = -1;
            //SWPP-1322 クラス化未対応により範囲外チェックをするように修正
            for (int i = 0; i < flexGrid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = flexGrid.Rows[i].DataItem as ItemParameterDisp;
                if (rowDat.ParameterId == paramId
                    && rowDat.Unit == unit
                    && rowDat.ClassNo == 0)
                {
                    findRowNo = i;
                    bFind = true;
                    break;
                }
            }

            return bFind;
        }

        /// <summary>
        /// 引数のパラメータの単位省略名が導出出来るクラスの行を探すする
        /// </summary>
        private bool FindClassPosRow(long paramId, long classNo, int classPos, out int findRowNo)
        {
            // Returns the index of the first non-header row with this ParameterId, ClassNo and
            // ClassPos, or false and -1 when none matches.
            bool bFind = false;
            var flexGrid = FlexGridItem;

            findRowNo = -1;
            for (int i = 0; i < flexGrid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = flexGrid.Rows[i].DataItem as ItemParameterDisp;
                if (rowDat.ParameterId == paramId
                    && !rowDat.ClassFlg
                    && rowDat.ClassNo == classNo
                    && rowDat.ClassPos == classPos)
                {
                    findRowNo = i;
                    bFind = true;
                    break;
                }
            }

            return bFind;
        }

        /// <summary>
        /// メニューの選択処理
        /// </summary>
        /// <param name="menuId"></param>

        void SelectMenu(int? menuId)
        {
            // A null id and unknown ids are ignored.
            if (menuId == null)
            {
                return;
            }
            switch (menuId.Value)
            {
                case (int)ContextMenu.SERVO_READ_EDIT:
                    Menu_Servo_Edit_Read();
                    break;
                case (int)ContextMenu.SERVO_READ_ALL:
                    Menu_Servo_All_Read();
                    break;
                case (int)ContextMenu.SERVO_READ_ALLAXIS:
                    Menu_Servo_All_Read_AllAxis();
                    break;
                case (int)ContextMenu.SERVO_FILE_EXPORT_EXCEL:
                    Menu_File_Export_Excel();
                    break;
                case (int)ContextMenu.SNAP_EXCEL:
                    Menu_Snap_Excel();
                    break;
                case (int)ContextMenu.SERVO_DEL_LIST:
                    Menu_Del_List();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// サーボから値を取得する
        /// 編集中が含まれていた場合は確認を行いたい
        /// </summary>
        void Menu_Servo_Edit_Read()
        {
            // In MPE mode the confirmation window must be accepted first. The selected axis must
            // hold edited items, or a message says so. After a Yes, edited parameters are read
            // from the servo, and every axis under the same parent is redrawn.
            if (_interprocComService.AppExecMode != AppExecMode.MPE || ShowProcessingConfirmationWindow(11))
            {
                //Grid上の選択位置のコンポーネントIDを取得する。
                uint compornentId;
                // Without an axis column under the selection, only the focus is restored.
                if (GetHeaderCompornentId(out compornentId))
                {
                    //サーボ軸同じパラメータ編集中が含まれていない場合はメッセージを表示する
                    if (!CheckEditingData(compornentId))
                    {
                        string str = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_SERVOREAD_EXP");
                        _msgboxService.ShowMsg(str,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        string strMsg;
                        strMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");
                        // Button2 is the default, so pressing Enter answers No.
                        if (_msgboxService.ShowMsg(strMsg,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.None,
                                                   MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            string title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                            this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true);
                            this._pwService.SetMaxCount(1, 1,1);
                            this._pwService.ShowProgressWindow();
                            // The model rereads the edited parameters of this axis. The loop below
                            // redraws each sibling axis from its column's Tag list.
                            _observableParameterModel.ReadEditParameter(compornentId);
                            //親IDを取得する。
                            uint commonId = _componentService.GetComponentParentID(compornentId);
                            List<uint> axisIds = _componentService.GetComponentList(commonId);
                            foreach (var axisID in axisIds)
                            {
                                string bindAxisNm = _observableParameterModel.GetAxisBindingName(axisID);
                                SetAxisVal(FlexGridItem.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>, axisID);
                            }
                        }
                    }
                }
            }
            // This runs on every path through the method, whether or not a progress window was
            // created above.
            this._pwService.CloseProgressWindow(1);
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// サーボから値を取得する
        /// </summary>
        void Menu_Servo_All_Read()
        {
            //Grid上の選択位置のコンポーネントIDを取得する。
            uint compornentId;
            // Reads all parameters of the selected axis from the servo, then redraws every axis
            // under the same parent from its Tag list. Nothing is read when no axis column is
            // selected.
            if (GetHeaderCompornentId(out compornentId))
            {
                string title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true);
                this._pwService.SetMaxCount(1, 1,1);
                this._pwService.ShowProgressWindow();
                _observableParameterModel.ReadAllParameter(compornentId);
                //親IDを取得する。
                uint commonId = _componentService.GetComponentParentID(compornentId);
                List<uint> axisIds = _componentService.GetComponentList(commonId);
                foreach (var axisID in axisIds)
                {
                    string bindAxisNm = _observableParameterModel.GetAxisBindingName(axisID);
                    SetAxisVal(FlexGridItem.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>, axisID);

                }
            }
            this._pwService.CloseProgressWindow(1);
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// 全サーボから値を取得して設定する
        /// </summary>
        void Menu_Servo_All_Read_AllAxis()
        {
            // Reads all parameters of every displayed axis in _HeaderItem order, redrawing that
            // servo's axes after each read. It stops at the first read that does not return 1. The
            // progress window is closed in finally, even if a read throws.
            if (FlexGridItem == null)
            {
                return;
            }
            if (_HeaderItem == null || _HeaderItem.Count() == 0)
            {
                return;
            }

            long ret = 0;
            List<uint> comIDs;
            bool nextServoFlg = false;
            try
            {
                this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE"), true, true);
                // The servo count sizes the outer progress bar, and the first servo's component
                // count sizes the axis bar.
                IEnumerable<uint> itemIDs = _HeaderItem.Select(x => x.ServoId).Distinct();
                comIDs = _componentService.GetComponentList(_HeaderItem[0].ServoId);
                // プログレスバー初期化
                this._pwService.SetMaxCount(itemIDs.Count(), comIDs.Count,1);

                this._pwService.ShowProgressWindow();

                for (int i = 0; i < _HeaderItem.Count(); i++)
                {
                    uint nowitemID = _HeaderItem[i].ServoId;
                    this._pwService.StartServoID(nowitemID);
                    this._pwService.StartAxisID(_HeaderItem[i].CompornentId);
                    // The axis bar is resized each time the loop moves on to a new servo.
                    if (nextServoFlg)
                    {
                        comIDs = _componentService.GetComponentList(nowitemID);
                        this._pwService.SetAxisMaxCount(comIDs.Count);
                        nextServoFlg = false;
                    }

                    ret = _observableParameterModel.ReadAllParameter_ALLAXIS(_HeaderItem[i].CompornentId);
                    foreach (var axisID in _componentService.GetComponentList(nowitemID))
                    {
                        string bindAxisNm = _observableParameterModel.GetAxisBindingName(axisID);
                        SetAxisVal(FlexGridItem.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>, axisID);
                    }
                    if (ret != 1)
                    {
                        break;
                    }
                    this._pwService.AxisCountUp();
                    string strTempCmpId; /* Next Data */
                    // When the next header belongs to the same servo, the flag stays clear;
                    // otherwise the next pass resizes the axis bar. For example, servos [A, A, B]
                    // set the flag after index 1, so index 2 uses B's component count.
                    if (i + 1 < _HeaderItem.Count())
                    {
                        strTempCmpId = _HeaderItem[i + 1].ServoId.ToString();
                        string strID = _HeaderItem[i].ServoId.ToString();
                        if (strID.Equals(strTempCmpId))
                        {
                            continue;
                        }
                    }
                    nextServoFlg = true;
                }
            }
            finally
            {
                this._pwService.CloseProgressWindow(1);
            }
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// 処理実施確認ウィンドウ表示
        /// </summary>
        ///  <param name="pcType">実行モード</param>
        private bool ShowProcessingConfirmationWindow(int pcType)
        {
            // Returns true without a dialog when the user has turned confirmation off. Otherwise
            // it shows a modal window owned by _OwnerWindow. On OK, the window's checkbox is
            // stored as the new "do not show" setting; any other close returns false.
            bool bRet = true;
            if (_appInfoService.GetParameterConfirmNotDispFlag() == true)
            {
                return bRet;
            }
            using (Controls.ucProcessingConfirmationWindow processingConfirmationWindow = new Controls.ucProcessingConfirmationWindow())
            {
                Controls.ProcessingConfirmationWindowViewModel processingConfirmationWindowVM = new Controls.ProcessingConfirmationWindowViewModel(_container, pcType);
                processingConfirmationWindow.ProcessingConfirmationWindowVM = processingConfirmationWindowVM;
                processingConfirmationWindow.Owner = _OwnerWindow;
                processingConfirmationWindow.ShowDialog();
                if (processingConfirmationWindow.ProcessingConfirmationWindowVM.OKFlg == true)
                {
                    bool confirmNotDispFlag = processingConfirmationWindow.ProcessingConfirmationWindowVM.RestartChecked;
                    _appInfoService.SetParameterConfirmNotDispFlag(confirmNotDispFlag);
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 軸取得設定時処理
        /// </summary>
        public IObservableCDOMonitorModel ObservableParameterM
        {
            set
            {
                // The model is passed to the cell factory too. _gridCell exists from the
                // constructor, so this setter works any time before Dispose.
                _observableParameterModel = value;
                _gridCell._observableParameterModel = _observableParameterModel;

            }
        }

        private ItemParameterEditValue GetCellParameterInfo(int col, int row)
        {
            // Returns the item in the column's Tag list that matches the row's ParameterId,
            // ClassFlg and ClassPos. It returns null for out-of-range indexes, rows without data
            // and columns without a list.
            ItemParameterEditValue ret = null;
            var flexGrid = FlexGridItem;
            if (flexGrid == null || col < 0 || row < 0 || flexGrid.Columns.Count() <= col || flexGrid.Rows.Count() <= row)
            {
                return ret;
            }

            ItemParameterDisp rowItem = flexGrid.Rows[row].DataItem as ItemParameterDisp;
            if (rowItem == null)
            {
                return ret;
            }

            List<ItemParameterEditValue> axisdat = flexGrid.Columns[col].Tag as List<ItemParameterEditValue>;
            if (axisdat == null)
            {
                return ret;
            }

            ret = axisdat.Find(x => x.ParameterId == rowItem.ParameterId &&
                                                  x.ClassFlg == rowItem.ClassFlg &&
                                                  x.ClassPos == rowItem.ClassPos);

            return ret;
        }




        /// <summary>
        /// システム共通呼び出し処理（コンポーネント選択イベント）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<uint> GetAxisComponentIdList(object sender,
                                   EventArgs args)
        {
            // Answers the interprocess request for the displayed axes with their component ids. It
            // returns null, not an empty list, when there is no model or DictAxisInfo is empty.
            List<uint> RetArray = null;
            if (_observableParameterModel != null && _observableParameterModel.DictAxisInfo.Count > 0)
            {
                RetArray = new List<uint>();
                foreach (var temp in _observableParameterModel.DictAxisInfo.Keys)
                {
                    RetArray.Add(_observableParameterModel.DictAxisInfo[temp].CompornentId);
                }
            }
            //データが無い場合は空で戻す
            return RetArray;
        }
        /// <summary>
        /// イベントハンドラー生成
        /// </summary>
        public void EventSet_GetAxisComponentIdList()
        {
            // Hooks the request handler once at construction; Dispose unhooks it.
            if (_interprocComService != null)
            {
                _interprocComService.GetCDOMonitorComponentIdListEvent += GetAxisComponentIdList;
            }
        }

        #region RemoveAxisCol対応
        private bool ConfirmClose_MPE(List<uint> compIdList, bool bRemoveList = false)
        {
            // Skips ids missing from DictAxisInfo or mapped to null, and collects the rest that
            // hold edited values. The method then returns true.
            bool ret = false;

            List<uint> tempComps = new List<uint>();

            foreach (uint compId in compIdList)
            {
                if (_observableParameterModel.DictAxisInfo.ContainsKey(compId) == false || _observableParameterModel.DictAxisInfo[compId] == null)
                {
                    continue;
                }

                if (CheckEditingData(compId))
                {
                    tempComps.Add(compId);
                }

            }

            ret = true;

            return ret;
        }
        /// <summary>
        /// 表示している列を非表示にする。
        /// </summary>
        /// <param name="idList"></param>
        private void RemoveAxisCol(List<uint> idList)
        {
            // Hides each given axis column and clears its value in every row. Rows left with no
            // value under any header's AxisIndex are deleted. The components are then dropped from
            // the model, and the grid is rebuilt, or the view is closed when no axis remains.
            var flexGrid = FlexGridItem;
            foreach (var temp in idList)
            {
                string bindAxisNm = _observableParameterModel.GetAxisBindingName(temp);
                if (flexGrid.Columns.Contains(bindAxisNm))
                {
                    flexGrid.Columns[bindAxisNm].Visible = false;
                }
            }

            List<ItemParameterDisp> redcs = new List<ItemParameterDisp>();
            // Iterates a copy so rows can be removed from DispData after the scan.
            foreach (ItemParameterDisp row in DispData.ToList())
            {
                foreach (var temp in idList)
                {
                    short i = _observableParameterModel.GetAxisBindingIndex(temp);
                    if (i == -1)
                    {
                        continue;
                    }
                    // Clearing to empty and then to null means the value changes even when it was
                    // already empty.
                    row.SetAxisValue(i, string.Empty);
                    row.SetAxisValue(i, null);
                }

                //表示している軸が一つも無くなった場合
                bool hit = false;
                // Headers of the removed axes are still in _HeaderItem here, but their values were
                // just cleared, so only other axes keep a row alive.
                foreach (var value in _HeaderItem)
                {
                    if (string.IsNullOrEmpty(row.GetAxisValue(value.AxisIndex)) == false)
                    {
                        //AxisIndexは軸の追加・削除に影響受けず連番となるため、変更してはならないのでindexofによる
                        hit = true;
                        break;
                    }
                }
                if (hit == false)
                {
                    redcs.Add(row);
                }
            }

            foreach (var value in redcs)
            {
                DispData.Remove(value);
            }

            // The model must drop the components before SetAxisCol, which removes columns whose
            // component is no longer in DictAxisInfo.
            _observableParameterModel.DeleteServoList(idList);
            if (_observableParameterModel.DictAxisInfo.Count() == 0)
            {
                //編集画面を閉じる
                CloseView();
                return;
            }
            // Rebuilds the columns, reloads categories, and asks the owner to refresh its category
            // list.
            SetAxisCol();
            _observableParameterModel.ReloadCategory();
            CategoryUpdateCommand.Execute();

        }

        #endregion

        #region Menuコマンド処理

        /// <summary>
        /// EXCELにエクスポート(事前処理)
        /// </summary>
        void Menu_File_Export_Excel()
        {
            // Asks for a CSV path and saves the grid with formatted values and header rows. On a
            // save error it closes the progress window and shows an error message. Cancelling the
            // dialog writes nothing.
            string filePath = string.Empty;
            List<string> commentList;
            if (ShowFileSaveDialog(ParameterFileType.Csv, 0, out filePath, out commentList))
            {
                this._pwService.CreateProgressWindow(ProgressType.PC, "", false, false);
                this._pwService.ShowProgressWindow();
                try
                {
                    // Saves what the grid shows, formatted, together with column and row headers.
                    FlexGridItem.Save(filePath, FileFormat.Csv, SaveOptions.Formatted | SaveOptions.SaveColumnHeaders | SaveOptions.SaveRowHeaders);
                }
                catch
                {
                    this._pwService.CloseProgressWindow(1);

                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_CSV_EXP");
                    _msgboxService.ShowMsg(msg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }

            }
            // Runs after both a successful save and a failed one.
            this._pwService.CloseProgressWindow(1);
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// パラメータファイル名指定ダイアログのOKが押下された時の処理
        ///  ※編集パラメータファイルまたはエクスポートファイルを指定する。
        /// </summary>
        private bool ShowFileSaveDialog(ParameterFileType fileType, uint servoCmpId, out string filePath, out List<string> commentList)
        {
            // Shows a save dialog with a filter for the requested file type and returns true with
            // the chosen path on OK. The comment list gets one empty entry per component under
            // servoCmpId.
            bool ret = false;
            commentList = null;
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            filePath = string.Empty;
            commentList = new List<string>();

            foreach (uint compId in _componentService.GetComponentList(servoCmpId))
            {
                commentList.Add(string.Empty);
            }

            switch (fileType)
            {
                case ParameterFileType.Usrs:
                    sfd.Filter = _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_USRS");

                    break;
                case ParameterFileType.Csv:
                    sfd.Filter = _resourceService.GetResourceString(_resxName, "FILE_DIALOG_FILTER_CSV");
                    break;
            }
            sfd.Title = _resourceService.GetResourceString(_resxName, "DIALOG_SAVE_EXPORT_TITLE");

            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ret = true;
                filePath = sfd.FileName;
            }


            return ret;
        }

        /// <summary>
        /// Snapに出力
        /// </summary>
        void Menu_Snap_Excel()
        {
            // Uses the same CSV export as the file menu.
            Menu_File_Export_Excel();
        }


        /// <summary>
        /// 軸一覧から除外する
        /// </summary>
        void Menu_Del_List()
        {
            // Removes the selected axis together with every axis under the same parent component.
            // Nothing happens without a selected axis column or when the parent lists no
            // components.
            uint compornentId;
            if (GetHeaderCompornentId(out compornentId) == false)
            {
                return;
            }
            uint commonId = _componentService.GetComponentParentID(compornentId);
            List<uint> axisIds = _componentService.GetComponentList(commonId);

            if (axisIds == null || axisIds.Count() <= 0)
            {
                return;
            }
            // In NorroBex mode the user confirms with the servo name. The default answer is No.
            if (_interprocComService.AppExecMode == AppExecMode.NorroBex)
            {
                //SWPlusハブモードならメッセージ表示
                string swID = string.Empty;
                string msg = _resourceService.GetResourceString(_resxName, "MB_CONF_REMOVE_LIST_SERVO_EXP");
                // The servo name of the selected header fills the message; it stays empty when no
                // header matches.
                var temp = _HeaderItem.FirstOrDefault(x => x.CompornentId == compornentId);
                if (temp != null)
                {
                    swID = temp.ServoNm;//串刺し対応
                }
                string messag = string.Format(msg, swID);

                if (_msgboxService.ShowMsg(messag,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                // In other modes the MPE check decides, and it returns true.
                if (!ConfirmClose_MPE(axisIds, true))
                {
                    return;
                }

            }


            RemoveAxisCol(axisIds);
        }


        #endregion Menuコマンド

        private void CloseView()
        {
            // Marks the view closed and raises ViewCloseHandler when one is set.
            ViewCloseFlg = true;
            if (ViewCloseHandler != null)
            {
                ViewCloseHandler(null, null);
            }
        }

        #region キー入力処理

        /// <summary>
        /// アクティブ行で可視な一番左のセルを選択する
        /// </summary>
        private void SelectVisibleFirstCell()
        {
            // Selects a cell in the first visible row and refreshes the rows through
            // SelectionChanged. It keeps the current axis column if it is visible, otherwise it
            // takes the nearest visible axis column to the left, then to the right. When the
            // selection is on a fixed column, the first axis column index is used.
            if (FlexGridItem == null)
            {
                return;
            }
            C1FlexGrid flexGrid = FlexGridItem;
            //可視な一番左のセルに移る。
            int iCol = _fixColBindNm.Length;

            // Fixed columns can't hold the selection, so the column search starts only from an
            // axis column.
            if (flexGrid.Selection.Column >= iCol)
            {
                //ユーザ定数選択位置より後ろの列も可視セルが無ければ可視セルへ
                int iOrgCol = flexGrid.Selection.Column;
                if (flexGrid.Columns[iOrgCol].Visible)
                {
                    iCol = flexGrid.Selection.Column;
                }
                else
                {
                    var find = false;
                    //左方向を探す
                    for (int Col = iOrgCol - 1; Col >= iCol; Col--)
                    {
                        if (flexGrid.Columns[Col].Visible)
                        {
                            iCol = flexGrid.Columns[Col].Index;
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {//右方向を探す
                        for (int Col = iOrgCol + 1; Col < flexGrid.Columns.Count; Col++)
                        {
                            if (flexGrid.Columns[Col].Visible)
                            {
                                iCol = flexGrid.Columns[Col].Index;
                                break;
                            }
                        }
                    }
                }
            }

            //位置を探す
            Row row = flexGrid.Rows.FirstOrDefault(x => x.Visible);
            if (row != null)
            {
                flexGrid.Select(row.Index, iCol, true);
                // Calls the changed handler directly so the fixed columns show the chosen axis's
                // data.
                FlexGridItem_SelectionChanged(flexGrid, new CellRangeEventArgs(null, new CellRange(row.Index, iCol)));
                FlexGridItem.Focus();
            }
        }
        #endregion

        /// <summary>
        /// サーボ値列に比較データを設定する
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        private bool SetRowCompareServoData(ItemParameterEditValue colData)
        {
            // Writes an item's display value into the hidden ServoVal column of its row. Plain and
            // header items use FindClassHeaderRow; class positions use FindClassPosRow. It returns
            // false when no row has the same ParameterId, ClassFlg, ClassNo and ClassPos.
            bool ret = false;
            List<ItemParameterDisp> dispList = DispData.ToList();
            if (dispList == null)
            {
                return ret;
            }
            if (dispList.Find(x => x.ParameterId == colData.ParameterId &&
                                   x.ClassFlg == colData.ClassFlg &&
                                   x.ClassNo == colData.ClassNo &&
                                   x.ClassPos == colData.ClassPos) == null)
            {
                return ret;
            }
            string dispVal = null;
            int findRowNo = -1;
            dispVal = colData.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
            if (colData.ClassNo == 0)
            {
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out findRowNo);
            }
            else
            {
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out findRowNo);
            }
            // A row that can't be found is skipped, but true is still returned.
            if (findRowNo > -1)
            {
                FlexGridItem[findRowNo, "ServoVal"] = dispVal;
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// サーボ値列に初期値データを設定する
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        private bool SetRowCompareInitData(ItemParameterEditValue colData)
        {
            // Like SetRowCompareServoData but with the item's initial value, and it returns true
            // without checking DispData first.
            string dispVal = null;
            int findRowNo = -1;
            dispVal = colData.GetInitialDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
            if (colData.ClassNo == 0)
            {
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out findRowNo);
            }
            else
            {
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out findRowNo);
            }
            if (findRowNo > -1)
            {
                FlexGridItem[findRowNo, "ServoVal"] = dispVal;
            }
            return true;
        }

        /// <summary>
        /// 指定軸に編集中のデータがあるか判定する
        /// </summary>
        /// <param name="compoId"></param>
        /// <returns></returns>
        private bool CheckEditingData(uint compoId)
        {
            // True when the axis column exists and its Tag list has at least one item with EditFlg
            // set.
            GridPanel headerPanel = FlexGridItem.ColumnHeaders;
            bool ret = false;
            string bindAxisNm = _observableParameterModel.GetAxisBindingName(compoId);
            if (!headerPanel.Columns.Contains(bindAxisNm))
            {
                return ret;
            }
            List<ItemParameterEditValue> items = headerPanel.Columns[bindAxisNm].Tag as List<ItemParameterEditValue>;
            if (items == null)
            {
                return ret;
            }
            IEnumerable<ItemParameterEditValue> editItems = items.Where(x => x.EditFlg);
            if (editItems != null && editItems.Count() > 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Connection, disconnection and deletion are allowed for any component list; each
        /// completed change removes the affected axis columns.
        /// </summary>
        public bool CanConnect(List<uint> compIdList)
        {
            return true;
        }

        public void Connected(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }

        public bool CanDisconnect(List<uint> compIdList)
        {
            return true;
        }

        public void Disconnected(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }

        public bool CanDelete(List<uint> compIdList)
        {
            return true;
        }

        public void Deleted(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }

        /// <summary>
        /// Closing is never refused.
        /// </summary>
        public bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        public void Close()
        {
            // Detaches the header and resize handlers, then removes every displayed axis through
            // RemoveAxisCol. The selection, edit and filter handlers stay attached until Dispose.
            if (FlexGridItem != null)
            {
                FlexGridItem.ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                FlexGridItem.ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                FlexGridItem.ColumnHeaders.Loaded -= ColumnHeaders_Loaded;
                FlexGridItem.ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;
                FlexGridItem.ResizedColumn -= FlexGridItem_ResizedColumn;
            }
            List<uint> idList = new List<uint>();
            // Copies the keys first, because RemoveAxisCol changes DictAxisInfo through the model.
            foreach (uint compId in _observableParameterModel.DictAxisInfo.Keys)
            {
                idList.Add(compId);
            }
            if (idList.Count > 0)
            {
                RemoveAxisCol(idList);
            }
        }

        /// <summary>
        /// 指定軸のヘッダー状態を取得する
        /// </summary>
        /// <param name="targetCompId"></param>
        /// <returns></returns>
        public int GetHeaderItemCompState(uint targetCompId)
        {
            // Returns the IsDiffOtherAxisTarget value of the axis's header, or -1 when the axis
            // has no header.
            int ret = -1;
            if (_HeaderItem != null)
            {
                ItemParameterHeader header = _HeaderItem.FirstOrDefault(x => x.CompornentId == targetCompId);
                if (header != null)
                {
                    ret = header.IsDiffOtherAxisTarget;
                }
            }
            return ret;
        }

        #region 破棄処理
        /// <summary>
        /// A second call returns at once. Only a call with disposing true detaches the grid and
        /// filter handlers, clears the rows, unsubscribes from the locale and interprocess events,
        /// and drops the commands and the grid. The finalizer path only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (disposing)
            {
                FlexGridItem.SelectionChanging -= FlexGridItem_SelectionChanging;
                FlexGridItem.SelectionChanged -= FlexGridItem_SelectionChanged;
                FlexGridItem.BeginningEdit -= FlexGridItem_BeginningEdit;
                FlexGridItem.ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                FlexGridItem.ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                FlexGridItem.ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;
                FlexGridItem.ColumnHeaders.Loaded -= ColumnHeaders_Loaded;
                FlexGridItem.ResizedColumn -= FlexGridItem_ResizedColumn;
                // Removing the cell factory ends the grid's use of the factory that points back
                // here.
                FlexGridItem.CellFactory = null;
                FlexGridItem.CommandBindings.Clear();
                if (_fGridFilter != null)
                {
                    _fGridFilter.FilterApplied -= _fGridFilter_FilterApplied;
                    _fGridFilter.EditorClosed -= _fGridFilter_EditorClosed;
                    _fGridFilter.EditorOpened -= _fGridFilter_EditorOpened;
                }
                _fGridFilter = null;
                _gridCell = null;
                if (_dispData != null)
                {
                    _dispData.Clear();
                    _dispData = null;
                }
                // Needed because the constructor subscribed with a strong reference.
                _eventAggregator.GetEvent<LocaleChangedEvent>().Unsubscribe(LocaleChanged);
                loadedCommand = null;
                unloadedCommand = null;
                ViewCloseHandler = null;
                MenuCommand = null;
                MenuEnabled = null;
                CategorySelectedCommand = null;
                ClassSelectedCommand = null;
                ChoiceSelectedCommand = null;
                CategoryUpdateCommand = null;
                FlexGridItem = null;
                if (_interprocComService != null)
                {
                    _interprocComService.GetCDOMonitorComponentIdListEvent -= GetAxisComponentIdList;
                }
                InitializeButtonChangeHandler = null;
            }
        }

        /// <summary>
        /// Runs only if Dispose was not called; it does no cleanup beyond setting the flag.
        /// </summary>
        ~CDOMonitorEditGridViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the grid resources and tells the GC the finalizer no longer needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


    }
}
