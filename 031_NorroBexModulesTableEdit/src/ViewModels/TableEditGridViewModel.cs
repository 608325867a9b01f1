/*
 * A view model that builds and drives a two-level tab layout of C1FlexGrid grids for editing table
 * data. SetGridInit reads the model's frames and tables, creates one outer tab per frame and an
 * inner tab control per frame holding one tab per table, and gives each of those tabs a grid that
 * InitFlexGrid configures. Loaded, run through LoadedCommand, does nothing until those grids
 * exist; it titles the docking pane, picks the owner window for the cell menu, re-attaches
 * LayoutUpdated and hooks window messages, and Unloaded undoes the hook and handlers. Switching
 * either tab level points DispData at the visible grid's items. Column names and the no-data text
 * are read in the constructor and again whenever LocaleChangedEvent fires.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Models;
using static NorroBex.Modules.TableEdit.Models.TableEditModel;
using NorroBex.Modules.TableEdit.ParaGridCellFactorys;
using NorroBex.Modules.TableEdit.Utility;
using NorroBex.Modules.TableEdit.Views;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock.Layout;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public partial class TableEditGridViewModel : BindableBase, ITableEditGridViewModel, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionService _funcCallService;
        private readonly IResourceService _resourceService;
        /// <summary>
        /// The container is kept after construction and is also used in the constructor to resolve
        /// the application-info, progress-window and message-box services.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IProgressWindowService _pwService;
        private readonly IApplicationInfoService _appInfoService;
        private readonly IMessageBoxService _msgboxService;

        /// <summary>
        /// The model supplies the frame and table structure, servo and function info and the
        /// parameter values. SetGridInit, InitFlexGrid and Loaded dereference it without null
        /// checks, so it must be assigned before any of them runs.
        /// </summary>
        private IObservableTableEditModel _observableTableEditModel;
        private ucCellMenuWindow _CellMenu;
        /// <summary>
        /// Replaced on every InitFlexGrid call, so this field refers to the factory of the last
        /// grid initialized. Each grid keeps its own factory through its CellFactory property.
        /// </summary>
        private ParameterGridBaseCell _gridCell;
        private System.Windows.Media.Brush _FIXCOL_COLOR = Brushes.Gainsboro;                           //固定列色(変更不可)
        private System.Windows.Media.Brush _SELECTCOL_COLOR = Brushes.White; //パラメータ表列色
        private System.Windows.Media.Brush _SELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 30, 30, 30));//選択行色
        private System.Windows.Media.Brush _DEFCOL_COLOR = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245));//指令値列色
        private System.Windows.Media.Brush _NOSELECT_COLOR = new SolidColorBrush(Color.FromArgb(255, 150, 150, 150));//非選択行色

        /// <summary>
        /// Also replaced on every InitFlexGrid call, so it holds the filter of the last grid built.
        /// </summary>
        private C1FlexGridFilter _fGridFilter;
        private ucRegistrationListWindow _ucListWindow;               //登録リストウィンドウ

        //定数
        private const string _NODATA = "－";//設定なし
        private const string _MARK_OPEN = " － ";//open時マーク
        private const string _MARK_CLOSE = " ＋ ";//Close時マーク
        private const string _MARK_PROJECT_SAVE = "*";//Project保存時ﾌﾟﾛﾊﾟﾃｨ
        private const int _ROWVISIBLE_OPEN = 0;
        private const int _ROWVISIBLE_CLOSE = 2;//Visibleの時は２行表示されるﾊﾞｸﾞがあるため2にしてる。
        //カラム幅
        private double _CELLMENU_ActWidth = 70;        //Act列幅
        private const string _FILTER_ON_MARK = "Filter_On.png";
        private const string _FILTER_OFF_MARK = "Filter_Off.png";

        private ObservableCollection<ItemParameterHeader> _HeaderItem = new ObservableCollection<ItemParameterHeader>();
        private readonly string _resxName = "NorroBex.Modules.TableEdit.Properties.Resources";
        private const int TABLE_EDIT_MENU_TRAVERSING_BLOCKS = 4;

        /// <summary>
        /// Indexed [frame, table]. The second dimension is the largest table count of any frame, so
        /// a frame with fewer tables has spare grids that are created but never initialized or
        /// placed in a tab.
        /// </summary>
        private C1.WPF.FlexGrid.C1FlexGrid[,] _flexGridItem;
        public C1.WPF.FlexGrid.C1FlexGrid[,] FlexGridItem
        {
            get
            {
                return _flexGridItem;
            }
            set
            {
                // SetProperty from Prism's BindableBase raises PropertyChanged only when the new
                // reference differs from the stored one.
                SetProperty(ref _flexGridItem, value);
            }
        }

        private ObservableCollection<ItemParameterDisp> _dispData;
        public ObservableCollection<ItemParameterDisp> DispData
        {
            get
            {
                return _dispData;
            }
            set
            {
                // Because SetProperty ignores an identical value, the tab handlers first set null
                // and then the collection, so bindings are notified even when the same collection
                // is assigned again.
                SetProperty(ref _dispData, value);
            }
        }


        private int _openMode;
        /// <summary>
        /// The setter writes the field directly and raises no PropertyChanged, so bindings are not
        /// told about later changes.
        /// </summary>
        public int OpenMode
        {
            get
            {
                return _openMode;
            }
            set
            {
                _openMode = value;
            }
        }

        public bool ViewCloseFlg
        {
            get;
            set;
        }

        private DelegateCommand loadedCommand;
        /// <summary>
        /// Created lazily on first access. The can-execute check always returns true, so the
        /// command is never disabled.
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


        private DelegateCommand unloadedCommand;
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


        private TableEditView _tableEditView;
        /// <summary>
        /// Explicit interface implementation, so the view can be set only through
        /// ITableEditGridViewModel. Loaded uses it to find the docking pane that hosts the view.
        /// </summary>
        TableEditView ITableEditGridViewModel.TableEditView
        {
            get { return _tableEditView; }
            set { _tableEditView = value; }
        }

        private TableEditViewerView _tableEditViewerView;
        TableEditViewerView ITableEditGridViewModel.TableEditViewerView
        {
            get { return _tableEditViewerView; }
            set { _tableEditViewerView = value; }
        }

        private int _NowSelectCol;
        private int _OldSelectCol;
        //メニュー値選択時の制御　パラメータ１つで制御すると、タブが変更された時2回検索されちゃう
        private bool _ChoiceSelectedFlg = true;
        //表示物フラグ
        private bool _ClassSelectedFlg;
        private bool _SubMenuVisibleFlg = true;
        //プロセス中フラグ
        private bool _ProcessRunningFlg = false;
        private bool _EditFlg = false;
        private bool _Esc_Edit_Cancel = false;
        private int _HeaderClickFlg = 2;
        private int _EditNGFlg = 0;
        //編集禁止カラム情報
        private bool _ColumnOnLineFlg = false;
        private int _CompareFlg = 0;                            //0:全比較同処理　1:運転専用比較処理　
        //colomun位置 select_mode wordで左右キー押下時、行解除に使う（改定前はただのｆIndex）
        private int _ColumnPosition = -1;

        private string _COLNM_No;
        private string _COLNM_Name;
        private string _COLNM_Unit;
        private string _COLNM_ServoVal;
        private string _COLNM_DefaultVal;
        private string _DigitNm;
        private string _BitNm;
        private string _Select_NoData;
        private string[] _fixColBindNm;

        //多言語　CultureInfo
        readonly CultureInfo _CultureInfoEn = new CultureInfo(CultureInfo.CreateSpecificCulture("en").LCID & 0xff, false);
        /// <summary>
        /// Used in SetSelectNoDataLocale, where the selected language is matched by Name against
        /// the Japanese and Simplified Chinese neutral cultures. Any other language gets the
        /// English text.
        /// </summary>
        readonly CultureInfo _CultureInfoJa = new CultureInfo(CultureInfo.CreateSpecificCulture("ja").LCID & 0xff, false);
        readonly CultureInfo _CultureInfoZhHans = new CultureInfo(CultureInfo.CreateSpecificCulture("zh-Hans").LCID & 0xff, false);

        //画面確認判定用
        private IntPtr ThisSourceHandle = IntPtr.Zero;
        /// <summary>
        /// Unloaded removes the WndProc hook from this source and then clears the field, so a
        /// second Unloaded skips the removal.
        /// </summary>
        private HwndSource _hwndSource;
        /// <summary>
        /// Holds the main window by default, or the AvalonDock floating window that contains the
        /// edit view. Loaded makes it the owner of the cell menu.
        /// </summary>
        private Window _OwnerWindow;



        //AvalonDock 
        //onLoad時のOwner設定に使う
        private bool _FloatFlg;

        //Parameter Edit onVisibilityにするとタブ移動時に行が縮む。
        //折りたたみ時のイベント連鎖避けるのに必要。
        bool _CellEditEnding = false;

        System.Globalization.CultureInfo _DbSelectLanguage = null;

        /// <summary>
        /// Four services are injected directly and three more are resolved from the container.
        /// </summary>
        public TableEditGridViewModel(
            IEventAggregator eventAggregator,
            IComponentService componentService,
            IFunctionService funcCallService,
            IResourceService resourceService,
            IUnityContainer container
            )
        {
            this._eventAggregator = eventAggregator;
            this._componentService = componentService;
            this._funcCallService = funcCallService;
            this._resourceService = resourceService;
            this._appInfoService = container.Resolve<IApplicationInfoService>();
            this._container = container;
            this._pwService = this._container.Resolve<IProgressWindowService>();
            this._msgboxService = this._container.Resolve<IMessageBoxService>();

            this.MenuCommand = new DelegateCommand<int?>(this.SelectMenu);
            this.MenuEnabled = new ItemMenuEnabled();
            this.ViewCloseFlg = false;
            this.ClassSelectedCommand = new DelegateCommand<bool?>(this.rbClassSelected);     
            this.ChoiceSelectedCommand = new DelegateCommand<bool?>(this.rbChoiceSelected);
            //システム共通
            _eventAggregator.GetEvent<LocaleChangedEvent>().Subscribe(LocaleChanged, true);

            _NowSelectCol = -1;
            // Six bind names are listed for the fixed columns on the left of the grid.
            _fixColBindNm = new string[] { "CategoryNameId", "DispUserConstant", "DispParameterName", "DispUnit", "ServoVal", "CompValFlg" };
            // These localized header strings are read once here and read again in LocaleChanged.
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            _DigitNm = string.Empty;
            _BitNm = string.Empty;
            // Runs before any grid exists so that _Select_NoData is ready when InitFlexGrid copies
            // it into each new cell factory.
            SetSelectNoDataLocale();
        }

        private C1TabControl _frameTabControl;
        public C1TabControl FrameTabControl
        {
            get { return _frameTabControl; }
            set { SetProperty(ref _frameTabControl, value); }
        }

        private C1TabControl[] _tableTabControl;
        public C1TabControl[] TableTabControl
        {
            get { return _tableTabControl; }
            set { SetProperty(ref _tableTabControl, value); }
        }

        /// <summary>
        /// Each step can be skipped on its own: the hook only if it was set, the handlers only if
        /// SetGridInit built the tabs, and the menu only if it exists. That makes a call before
        /// initialization, or a repeated call, harmless.
        /// </summary>
        private void Unloaded()
        {
            //使っても解除はする。
            DataManagerOnline.Instance.SetDictionaryReload(false);

            // VM解除時のイベント解除
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
                _hwndSource = null;
            }
            if (_frameTabControl != null)
            {
                // The loops are bounded by the outer tab count and each inner tab's item count, so
                // they visit only grids that were placed in a tab and never the spare array slots.
                for (int t = 0; t < _frameTabControl.Items.Count; t++)
                {
                    for (int r = 0; r < _tableTabControl[t].Items.Count; r++)
                    {
                        if (_flexGridItem != null)
                        {
                            // Removing a delegate that is not subscribed does nothing for a
                            // standard .NET event, so this is harmless if Loaded had already
                            // detached the handler.
                            _flexGridItem[t, r].LayoutUpdated -= FlexGridItem_LayoutUpdated;
                        }
                    }
                }
            }
            if (_CellMenu != null)
            {
                CloseCellMenu();
            }
        }

        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        private void Loaded()
        {
            // _flexGridItem is null until SetGridInit runs, so Loaded does nothing before the
            // grids are built. Later steps rely on this check, because they use the tab controls
            // without checking them for null.
            if (_flexGridItem == null)
            {
                return;
            }

            // Starts as the main window and is replaced below only if the edit view is found
            // inside a floating window.
            _OwnerWindow = Application.Current.MainWindow;
            //セルメニューのオーナーに使用する
            if (_tableEditView != null)
            {
                // Titling and owner detection run only when the view's parent is a DockingManager.
                var manager = _tableEditView.Parent as DockingManager;
                if (manager != null)
                {
                    // Every LayoutAnchorable in the layout tree is checked. The one whose Content
                    // is this view gets the title "FunctionName : ServoIndex", so function "X" on
                    // servo index 2 shows "X : 2".
                    foreach (var anchorable in manager.LayoutRootPanel.Model.Descendents().OfType<LayoutAnchorable>())
                    {
                        if (anchorable.Content.Equals(_tableEditView))
                        {
                            if (_observableTableEditModel.FunctionInfo != null)
                            {
                                anchorable.Title = _observableTableEditModel.FunctionInfo.FunctionName + " : " + _observableTableEditModel.ServoInfo.ServoIndex;
                                _tableEditView.Title = anchorable.Title;
                            }
                        }
                    }

                    // The loop has no break, so if several floating windows held this view, the
                    // last one found would become the owner.
                    foreach (var floatingWindow in manager.FloatingWindows)
                    {
                        if (floatingWindow.Model is LayoutAnchorableFloatingWindow anchorable)
                        {
                            foreach (var key in anchorable.Descendents().OfType<LayoutAnchorable>())
                            {
                                if (key.Content.Equals(_tableEditView))
                                {
                                    _OwnerWindow = floatingWindow;
                                }
                            }
                        }

                    }
                    // Forces a synchronous layout pass so the new title is measured now rather
                    // than on a later pass.
                    manager.UpdateLayout();
                }
            }

            if (_tableEditViewerView != null)
            {
                // The viewer pane is titled with the function name alone and its floating windows
                // are not searched, so only the edit view decides the owner.
                var manager = _tableEditViewerView.Parent as DockingManager;
                if (manager != null)
                {
                    foreach (var anchorable in manager.LayoutRootPanel.Model.Descendents().OfType<LayoutAnchorable>())
                    {
                        if (anchorable.Content.Equals(_tableEditViewerView))
                        {
                            if (_observableTableEditModel.FunctionInfo != null)
                            {
                                anchorable.Title = _observableTableEditModel.FunctionInfo.FunctionName;
                                _tableEditViewerView.Title = anchorable.Title;
                            }
                        }
                    }
                }
            }

            //セルメニューウィンドウ
            if (_CellMenu != null)
            {
                // Making the menu an owned window keeps it above, and minimized with, the window
                // that actually hosts the grid.
                _CellMenu.Owner = _OwnerWindow;
            }

            // True only when a floating window was found above, meaning the view is undocked.
            if (_OwnerWindow.Equals(Application.Current.MainWindow))
            {
                _FloatFlg = false;
            }
            else
            {
                _FloatFlg = true;
            }

            for (int t = 0; t < _frameTabControl.Items.Count; t++)
            {
                for (int r = 0; r < _tableTabControl[t].Items.Count; r++)
                {
                    if (_flexGridItem != null)
                    {
                        //指令値編集時1行しか表示されない為暫定対応
                        if (_observableTableEditModel.FunctionInfo != null ? _observableTableEditModel.FunctionInfo.FunctionNo == 4 : false)
                        {
                            _flexGridItem[t, r].LayoutUpdated -= FlexGridItem_LayoutUpdated;
                        }
                        else
                        {
                            _flexGridItem[t, r].LayoutUpdated -= FlexGridItem_LayoutUpdated;
                            _flexGridItem[t, r].LayoutUpdated += FlexGridItem_LayoutUpdated;
                        }
                    }
                }
            }

            // Called after the grids and owner are settled. Unloaded removes the hook that this
            // sets up.
            SetHwndSource();

            // The menu enabled state and _ColumnOnLineFlg both follow the servo's OnFlg as it
            // stands at load time.
            ChangeMenuEnabled(_observableTableEditModel.ServoInfo.OnFlg);//機能メニュー活性非活性を制御する
            _ColumnOnLineFlg = _observableTableEditModel.ServoInfo.OnFlg;

        }

        /// <summary>
        /// The culture argument is not read. All strings are fetched again from the resource
        /// service.
        /// </summary>
        private void LocaleChanged(string culture)
        {
            _COLNM_No = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NO");
            _COLNM_Name = _resourceService.GetResourceString(_resxName, "GRID_COLNM_NAME");
            _COLNM_Unit = _resourceService.GetResourceString(_resxName, "GRID_COLNM_UNIT");
            _COLNM_ServoVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_SERVOVAL");
            _COLNM_DefaultVal = _resourceService.GetResourceString(_resxName, "GRID_COLNM_DEFAULT");
            SetSelectNoDataLocale();
        }

        /// <summary>
        /// SelectNoDataのみ多言語化対応
        /// </summary>
        private void SetSelectNoDataLocale()
        {
            // DBインストール時の言語CultureInfoを取得
            int lcid = _resourceService.GetSelectLanguage();

            // An LCID of 0 means no installation language was recorded, so the culture comes from
            // GetSelectCultureInfo instead.
            if (lcid != 0x0000)                                                                 // DBインストール時の言語CultureInfo取得済みの場合
            {
                // LCIDからCultureInfoを作成
                _DbSelectLanguage = new CultureInfo(lcid & 0xff, false);
            }
            else                                                                                // DBインストール時の言語CultureInfo取得していない場合→OS言語から取得
            {
                // CurrentCulture のLCIDが 例：ja-JP の場合、上位1ﾊﾞｲﾄを省くことで、taを生成できる。ほかの言語は確認できておりません。
                lcid = _resourceService.GetSelectCultureInfo().LCID & 0xff;
                // Both branches assign a culture object here, so the Name comparison below always
                // has a value to test.
                _DbSelectLanguage = new CultureInfo(lcid, false);
            }

            // DBインストール時の言語によって表示文言を変更
            if (_DbSelectLanguage != null)
            {
                // Names are compared, not LCIDs, because both sides are neutral cultures built
                // from a masked LCID. A nonzero DB LCID with a region, like "ja-JP", is masked to
                // its neutral culture as well.
                if (_DbSelectLanguage.Name == _CultureInfoJa.Name)                              // ja-JP
                {
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_JP");
                }
                else if (_DbSelectLanguage.Name == _CultureInfoZhHans.Name)                    // zh-HanS
                {
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_ZH");
                }
                else
                {
                    // Every culture other than Japanese and Simplified Chinese, English included,
                    // gets the EN string.
                    _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA_EN");
                }
            }
            else
            {
                _Select_NoData = _resourceService.GetResourceString(_resxName, "GRID_SELECTNODATA");
            }
        }

        /// <summary>
        /// Gridデータ表示までの初期設定
        /// </summary>
        /// <returns> 処理結果番号</returns>
        public long SetGridInit(uint servoCmpId)
        {
            // The value 1 is treated as success: any other result from BuildInitialParameterValue
            // is returned at once, before any tab is filled.
            long nRet = 1;
            var itemMixedTable = _observableTableEditModel.GetTableEditModel();
            TableEditModel_Form form = itemMixedTable._root;
            int axisCount = 0;
            // The axis headers are taken in the dictionary's enumeration order and given out one
            // by one to the "axis" frames below.
            ItemParameterHeader[] axisHeaderItems = _observableTableEditModel.DictAxisInfo.Values.ToArray();
            // Assigned through the property so the view is notified of the new outer control. The
            // inner controls and the grid array are written to their fields directly, with no
            // notification.
            FrameTabControl = new C1TabControl();
            uint framenum = form._frames._num;
            _tableTabControl = new C1TabControl[framenum];
            for (int n = 0; n < framenum; n++)
            {
                _tableTabControl[n] = new C1TabControl();
            }

            // tablemax is the largest table count of any frame. For example, frames with 3, 5 and
            // 2 tables give 5, so the grid array is 3 by 5.
            uint tablemax = 0;
            for (int i = 0; i < form._frames._num; i++)
            {
                TableEditModel_Frame framedata = form._frames._frameList[i];
                if (tablemax < framedata._tables._num)
                    tablemax = framedata._tables._num;
            }

            _flexGridItem = new C1.WPF.FlexGrid.C1FlexGrid[framenum, tablemax];
            for (int n = 0; n < framenum; n++)
            {
                for (int i = 0; i < tablemax; i++)
                {
                    _flexGridItem[n, i] = new C1.WPF.FlexGrid.C1FlexGrid();
                }
            }

            //こっちにも引っ張られているサーボが使用しているProject情報無いかチェック
            bool projectload = false;
            // Project data is offered only when the servo is offline and CheckProjectSaveData
            // finds saved data for this id. Only a Yes answer sets projectload; in every other
            // case it stays false.
            if (!(_observableTableEditModel.ServoInfo.OnFlg))
            {
                if (_observableTableEditModel.CheckProjectSaveData(servoCmpId))
                {
                    string MsgStr = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_DISP_EXP");
                    if (_msgboxService.ShowMsg(MsgStr, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1)
                        == System.Windows.Forms.DialogResult.Yes)
                    {
                        projectload = true;
                    }
                }
            }

            //初期データ設定 SoftWare  施策による読込項目を判定する為、BuildInitialParameterValue内で実施するように変更 2018/12/4
            nRet = _observableTableEditModel.BuildInitialParameterValue(_observableTableEditModel.DictAxisInfo.FirstOrDefault().Value, projectload, FinishedReadWrite);
            if (nRet != 1)
            {
                return nRet;
            }

            for (int n = 0; n < form._frames._num; n++)
            {
                TableEditModel_Frame framedata = form._frames._frameList[n];
                C1TabItem framesitem = new C1TabItem();

                //タブmodelのframe.kind "common"or"axis"を判定しヘッダ名を作成
                string headername = string.Empty;
                // "common" uses the localized common header and "axis" takes the next axis name.
                // Any other kind leaves the header empty, but the tab is still added.
                switch (framedata._kind)
                {
                    case "common":                                                          //共通のシート（共通タブ
                        headername = _resourceService.GetResourceString(_resxName, "TAB_HEADER_COMMON");  // TAB_HEADER_COMMON 共通
                        break;
                    case "axis":                                                            //各軸のシート
                        headername = axisHeaderItems[axisCount].AxisNm;
                        // The counter stops at the last index, so extra axis frames repeat the
                        // last name. For example, with 2 headers and 3 axis frames the tabs read
                        // A, B, B.
                        if (axisCount < axisHeaderItems.Length - 1)
                        {
                            axisCount++;
                        }
                        break;
                    default:                                                                //tableEdit.xmlの記述誤り
                            break;
                }
                framesitem.Header = headername;
                framesitem.TabIndex = n;

                for (int t = 0; t < framedata._tables._num; t++)
                {
                    TableEditModel_Table tabledata = framedata._tables._tableList[t];

                    C1TabItem tables = new C1TabItem();
                    tables.Header = tabledata._label;
                    tables.TabIndex = t;
                    // The grid is configured before it becomes tab content, so its columns and
                    // handlers are in place when the tab first shows it.
                    InitFlexGrid(n, t);
                    tables.Content = _flexGridItem[n, t];
                    _tableTabControl[n].Items.Add(tables);
                    _tableTabControl[n].SelectionChanged += TableEditGridViewModel_TableTab_SelectionChanged; //タブが切り替わる時に発信されてる
                }
                framesitem.Content = _tableTabControl[n];
                _frameTabControl.Items.Add(framesitem);
                _frameTabControl.SelectionChanged += TableEditGridViewModel_FrameTab_SelectionChanged;    //タブが切り替わる時に発信されてる

            }
            // Subscribed only after every tab is built, and only when initialization succeeded.
            _observableTableEditModel.PropertyChangedItemParameterEditValue += PropertyChangedItemParameterEditValue;

            return nRet;
        }

        /// <summary>
        /// FlexGridの初期化
        /// </summary>
        /// <param name="frameNo">対象エリアタブ番号</param>
        /// <param name="tableNo">対象テーブルタブ番号</param>
        private void InitFlexGrid(int frameNo, int tableNo)
        {
            // Looks up the table definition by the same frame and table indices that address the
            // grid, which SetGridInit has already allocated.
            TableEditModel_Table table = _observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = _flexGridItem[frameNo, tableNo];
            flexGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            flexGrid.VerticalAlignment = VerticalAlignment.Stretch;

            // Selection is by single cell, sorting and column dragging are off, the grid is
            // editable, and copy and paste leave out the header row.
            flexGrid.SelectionMode = C1.WPF.FlexGrid.SelectionMode.Cell;                   // セルを選択
            flexGrid.ShowSort = false;
            flexGrid.AllowSorting = false;
            flexGrid.AllowResizing = C1.WPF.FlexGrid.AllowResizing.Both;
            flexGrid.AutoGenerateColumns = false;

            flexGrid.AllowDragging = C1.WPF.FlexGrid.AllowDragging.None;                   // ドラッグ無効
            flexGrid.IsReadOnly = false;                                                   //読み取り専用　false
            flexGrid.AllowDrop = true;                                                      //ドロップ可　true
            flexGrid.ClipboardCopyMode = C1.WPF.FlexGrid.ClipboardCopyMode.ExcludeHeader;    //ヘッダー除外

            flexGrid.ClipboardPasteMode = C1.WPF.FlexGrid.ClipboardCopyMode.ExcludeHeader;    //出力に合わせる

            // Using the same brush for normal and alternating rows means the rows are not striped.
            flexGrid.RowBackground = _SELECTCOL_COLOR;
            flexGrid.AlternatingRowBackground = _SELECTCOL_COLOR;
            flexGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            flexGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            flexGrid.Background = System.Windows.Media.Brushes.DimGray;
            flexGrid.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 163, 174, 185));
            flexGrid.BorderThickness = new System.Windows.Thickness(1.0);

            flexGrid.GridLinesVisibility = C1.WPF.FlexGrid.GridLinesVisibility.All;
            flexGrid.ShowMarquee = true;
            flexGrid.GridLinesBrush = System.Windows.Media.Brushes.LightSteelBlue;
            flexGrid.HeaderGridLinesBrush = new SolidColorBrush(Color.FromArgb(255, 158, 182, 206));

            // Each grid gets its own factory that shares the _HeaderItem collection. The current
            // flag values and the no-data text are copied in, so they are fixed at the moment the
            // grid is created.
            this._gridCell = new ParameterGridBaseCell(_HeaderItem);
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            _gridCell.SelectNoDataStr = _Select_NoData;
            _gridCell._observableParameterModel = _observableTableEditModel;
            flexGrid.CellFactory = _gridCell;

            // Each grid gets its own filter instance.
            this._fGridFilter = new C1FlexGridFilter(flexGrid);

            flexGrid.SelectionChanging += FlexGridItem_SelectionChanging;
            flexGrid.SelectionChanged += FlexGridItem_SelectionChanged;
            flexGrid.PreviewMouseLeftButtonDown += FlexGridItem_PreviewMouseLeftButtonDown;
            // This is the same handler that Loaded re-attaches and that Unloaded detaches.
            flexGrid.LayoutUpdated += FlexGridItem_LayoutUpdated;

            flexGrid.PrepareCellForEdit += FlexGridItem_PrepareCellForEdit;
            flexGrid.BeginningEdit += FlexGridItem_BeginningEdit;
            flexGrid.CellEditEnding += FlexGridItem_CellEditEnding;
            flexGrid.CellEditEnded += FlexGridItem_CellEditEnded;

            flexGrid.KeyUp += FlexGridItem_KeyUp;
            flexGrid.PreviewKeyDown += FlexGridItem_PreviewKeyDown;
            flexGrid.ColumnHeaders.MouseLeave += ColumnHeaders_MouseLeave;
            flexGrid.ColumnHeaders.MouseMove += ColumnHeaders_MouseMove;
            flexGrid.ColumnHeaders.Loaded += ColumnHeaders_Loaded;
            flexGrid.ColumnHeaders.SizeChanged += ColumnHeaders_SizeChanged;
            flexGrid.ResizedColumn += FlexGridItem_ResizedColumn;

            //列データ作成
            switch (table._layout)
            {
                case "velocity":
                    //初期grid構造
                    InitFlexGrid_ColumnLayout(frameNo, tableNo);      //行が軸  VC
                    break;
                case "parameter":
                    InitFlexGrid_RowLayout(frameNo, tableNo);         //列が軸　パラメータ
                    break;
                default:
                    //エディタチェックで回避されているはずのオプションタブ「※※データ」のとき
                    break;
            }


        }

        private bool _disposed; // to detect redundant calls  

        private void TableEditGridViewModel_TableTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is C1TabControl)
            {
                C1TabControl tb = sender as C1TabControl;
                // Reacts only when the selected tab's content is a grid. If that grid has no valid
                // selection, a visible first cell is selected before DispData changes.
                if (tb.SelectedContent is C1FlexGrid)
                {
                    C1FlexGrid fg = tb.SelectedContent as C1FlexGrid;
                    if (!fg.Selection.IsValid)
                    {
                        SelectVisibleFirstCell();
                    }

                    DispData = null;
                    // The "as" cast yields null when ItemsSource is not an ItemParameterDisp
                    // collection. Invalidate then redraws the grid's cells.
                    DispData = fg.ItemsSource as ObservableCollection<ItemParameterDisp>;
                    fg.Invalidate();
                }
            }
        }
        private void TableEditGridViewModel_FrameTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is C1TabControl)
            {
                C1TabControl tb = sender as C1TabControl;
                // Goes down two levels: the selected outer tab holds an inner tab control, and
                // that control's selected tab holds the grid.
                if (tb.SelectedContent is C1TabControl)
                {
                    C1TabControl tb2 = tb.SelectedContent as C1TabControl;
                    if (tb2.SelectedContent is C1FlexGrid)
                    {
                        C1FlexGrid fg = tb2.SelectedContent as C1FlexGrid;

                        if (!fg.Selection.IsValid)
                        {
                            SelectVisibleFirstCell();
                        }

                        DispData = null;
                        // Same null-then-assign sequence as in the table tab handler, so switching
                        // frames back to a grid with the same collection still raises a change
                        // notification.
                        DispData = fg.ItemsSource as ObservableCollection<ItemParameterDisp>;
                        fg.Invalidate();
                    }
                }
            }
        }

    }
}
