/*
 * Builds and drives a C1FlexGrid that shows live monitor values for one category (motion, status
 * or I/O). The grid has four frozen item columns followed by one column per axis in the model's
 * DictAxisInfo. Each axis column owns a one-second DispatcherTimer whose tick runs UpdateMonitor
 * on a worker thread, and _MonitorRunFlg gates those ticks. On a component change the timers are
 * paused, the model is changed and SetAxisCol rebuilds the columns. Timers restart only while some
 * axis is visible, and the view closes when none is. Row filters load from a working or standard
 * XML file, are saved on Close, and decide which rows are flagged to run.
 */
using C1.WPF.FlexGrid;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Monitor.MonGridCellFactorys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.IO;

namespace NorroBex.Modules.Monitor.ViewModels
{
    /// <summary>
    /// Base view model for the monitor categories. The protected constructor takes the shared
    /// model, a category id and a Unity container that must resolve the resource, application-info,
    /// component and interprocess services.
    /// </summary>
    public class MonBaseGrid : BindableBase, IMonGrid, IDisposable
    {
        #region Field
        //フィルターマーク
        private const string _FILTER_ON_MARK = "Filter_On.png";
        /// <summary>
        /// File names of the header images in the assembly's Images folder. AddFilterMark shows the
        /// on image when a column filter is active and the off image otherwise.
        /// </summary>
        private const string _FILTER_OFF_MARK = "Filter_Off.png";

        /// <summary>
        /// Resolved from the container in the constructor. _resourceService supplies the item
        /// header texts, _applicationInfoService the filter folders, _componentService the axis
        /// numbers for reference-unit requests, and _interprocComService the request channel and
        /// the component-id query.
        /// </summary>
        private readonly IResourceService _resourceService = null;
        private readonly IApplicationInfoService _applicationInfoService = null;
        private readonly IComponentService _componentService = null;
        private readonly IInterprocessComService _interprocComService = null;

        /// <summary>
        /// Shared monitor model. It owns MonitorData, which holds the grid rows, and DictAxisInfo,
        /// which has one header per axis keyed by component id and holds its timer, visibility and
        /// names. Dispose disposes it and sets it to null.
        /// </summary>
        public IObservableMonitorModel _MonitorModel = null; //モニタリング 監視データ

        /// <summary>
        /// Passed to every model call that starts, stops or updates monitoring. In the constructor
        /// it also selects the columns, colours and filter files.
        /// </summary>
        private ushort _categryId = 0;    //MotionMon/StatusMon/IOMon判別
        /// <summary>
        /// True while the axis timers are meant to run. TimerTick ignores ticks while it is false,
        /// and BaseLoaded only starts monitoring when it is false.
        /// </summary>
        private bool _MonitorRunFlg;      //モニタリング実行中フラグ
        private Brush _FIXCOL_COLOR;      //項目カラム背景色
        /// <summary>
        /// Column filter on FlexGridItem. Its definitions are loaded from and saved to XML, and
        /// SetFilterType forces each column's filter type after every load or clear.
        /// </summary>
        private C1FlexGridFilter _fGridFilter;
        private MonitorGridBaseCell _gridCell;
        /// <summary>
        /// Written by SaveFilter on Close, and preferred by LoadFilterInit whenever the file
        /// exists.
        /// </summary>
        private string FilterPath;        //フィルター設定保存先
        /// <summary>
        /// LoadFilterInit falls back to this file when the working file is absent, and
        /// LoadStandardFilter reloads it on request.
        /// </summary>
        private string StandardFilterPath;//標準フィルター設定保存先 

        //項目列情報
        private string[] _fixColBindNm;   //項目列の参照内容
        /// <summary>
        /// These arrays run parallel to _fixColWidth: index i describes fixed column i, and
        /// SetGridInit reads all of them at the same index, so their lengths must match.
        /// </summary>
        private string[] _fixHeaderNm_Up; //項目列のヘッダー内容（上段）
        private string[] _fixHeaderNm_Dn; //項目列のヘッダー内容（下段）
        private string _COLNM_CONTENTSNAME;//項目名
        private string _COLNM_CONTROL;     //軸制御用途項目名
        private string _COLNM_IFCOLUMN;    //IF項目名
        private string _COLNM_UNITCOLUMN;  //単位項目名
        
        //列マーク判別用
        private int _NowSelectCol = -1;    //現在の選択列
        /// <summary>
        /// A value of -1 means no column. SelectionChanged uses the pair to restore the previous
        /// column's background when another column is picked.
        /// </summary>
        private int _OldSelectCol = -1;    //前回の選択列
        /// <summary>
        /// Records whether the ControlKindNm and IfKindNm columns are shown. When it is false,
        /// AddFilterMark shifts column indices down by those two columns to find the header
        /// element.
        /// </summary>
        private bool _FilterColVisible;

        //FlexGrid用定義
        private C1FlexGrid _flexGridItem;
        /// <summary>
        /// Created once by SetGridInit in the constructor. Dispose sets the backing field to null
        /// directly, so no change notification is raised for that.
        /// </summary>
        public C1FlexGrid FlexGridItem
        {
            get { return _flexGridItem; }
            set { SetProperty(ref _flexGridItem, value); }
        }

        private ObservableCollection<ItemMonDisp> _dispData;
        /// <summary>
        /// Every assignment in this class replaces it with the model's MonitorData, just before
        /// grid.ItemsSource is reset to it.
        /// </summary>
        public ObservableCollection<ItemMonDisp> DispData
        {
            get { return _dispData; }
            set { SetProperty(ref _dispData, value); }
        }

        //View用定義
        public bool ViewCloseFlg { get; set; }
        /// <summary>
        /// CloseView invokes it with the category id as sender and null event args.
        /// </summary>
        public EventHandler ViewCloseHandler { get; set; }
        private DelegateCommand loadedCommand;
        /// <summary>
        /// Created on first access and cached. It can always execute, and it runs BaseLoaded.
        /// </summary>
        public System.Windows.Input.ICommand LoadedCommand
        {
            get
            {
                if (loadedCommand == null)
                {
                    loadedCommand = new DelegateCommand(BaseLoaded, CanLoaded);
                }
                return loadedCommand;
            }
        }

        private DelegateCommand unloadedCommand;
        /// <summary>
        /// Same lazy pattern as LoadedCommand, running BaseUnloaded.
        /// </summary>
        public System.Windows.Input.ICommand UnloadedCommand
        {
            get
            {
                if (unloadedCommand == null)
                {
                    unloadedCommand = new DelegateCommand(BaseUnloaded, CanUnloaded);
                }
                return unloadedCommand;
            }
        }

        //サーボ監視データの更新周期
        private TimeSpan _interval = TimeSpan.FromSeconds(1);
        private bool _RunFlg = true;

        //固定列フィルター設定
        private int[] _fixColFiterVisible = new int[] { 0, 1 };
        //固定列幅設定
        private double[] _fixColWidth = new double[] { 85, 85, 200, 90 };
        //マウス選択時表示カラー
        private Brush _SELECTCOL_COLOR = Brushes.Honeydew;
        //列マーク用
        private int _ColumPositon = -1;
        #endregion

        #region Method
        /// <summary>
        /// Order matters: the category switch must fill the column arrays, the colour and the
        /// filter paths before SetGridInit reads them. That happens only when categryId is one of
        /// the three Define constants. The interprocess event subscribed here is removed only in
        /// Dispose(true).
        /// </summary>
        protected MonBaseGrid(IObservableMonitorModel observableMonitorModel, ushort categryId, IUnityContainer unityContainer)
        {
            _MonitorModel = observableMonitorModel;
            _categryId = categryId;
            _resourceService = unityContainer.Resolve<IResourceService>();
            _applicationInfoService = unityContainer.Resolve<IApplicationInfoService>();
            _componentService = unityContainer.Resolve<IComponentService>();
            _interprocComService = unityContainer.Resolve<IInterprocessComService>();

            // The model learns its category before any start, stop or update call is made.
            _MonitorModel.CategryId = _categryId;

            _COLNM_CONTROL = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "COLUMN_CONTROL");          // 軸制御用途
            _COLNM_IFCOLUMN = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "COLUMN_IF");               // I/F
            _COLNM_CONTENTSNAME = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "COLUMN_CONTENTS");	//名称
            _COLNM_UNITCOLUMN = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "COLUMN_UNIT");            //単位

            EventSet_GetAxisComponentIdList();

            string strTempFolder = string.Empty;
            string strDataFolder = string.Empty;
            strTempFolder = _applicationInfoService.GetTempDataFolderPath();　//作業フォルダ
            strDataFolder = _applicationInfoService.GetDataFolderPath();　    //固定保存データフォルダ

            // Both paths end in Monitor\Filter. Only the working folder is created here.
            strDataFolder += "\\Monitor\\Filter";
            strTempFolder += "\\Monitor\\Filter";
            if (!Directory.Exists(strTempFolder))
            {
                Directory.CreateDirectory(strTempFolder);
            }

            // Example: for the status category the unit column binds StatusUnit under a blank
            // header, the item columns are bisque, and the filters live in StatusFilter.xml under
            // both folders.
            switch (_categryId)
            {
                case Define.CATEGRY_MOTIONMON:
                    _fixColBindNm = new string[] { "ControlKindNm", "IfKindNm", "MonName", "MotionUnit" };    // 軸制御用途、IF、コンテンツ名、単位
                    _fixHeaderNm_Up = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, _COLNM_UNITCOLUMN }; // 軸制御用途、I/F、名称、単位
                    _fixHeaderNm_Dn = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, _COLNM_UNITCOLUMN }; // 軸制御用途、I/F、名称、単位
                    _FIXCOL_COLOR = Brushes.Azure;

                    FilterPath = strTempFolder + "\\MotionFilter.xml";
                    StandardFilterPath = strDataFolder + "\\MotionFilter.xml";
                    break;

                case Define.CATEGRY_STATUSMON:
                    _fixColBindNm = new string[] { "ControlKindNm", "IfKindNm", "MonName", "StatusUnit" }; // 軸制御用途、IF、コンテンツ名、単位
                    _fixHeaderNm_Up = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, " " }; // 軸制御用途、I/F、名称、単位
                    _fixHeaderNm_Dn = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, " " }; // 軸制御用途、I/F、名称、単位
                    _FIXCOL_COLOR = Brushes.Bisque;

                    FilterPath = strTempFolder + "\\StatusFilter.xml";
                    StandardFilterPath = strDataFolder + "\\StatusFilter.xml";
                    break;

                case Define.CATEGRY_IOMON:
                    _fixColBindNm = new string[] { "ControlKindNm", "IfKindNm", "MonName", "Unit" }; // 軸制御用途、IF、コンテンツ名、単位
                    _fixHeaderNm_Up = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, " " }; // 軸制御用途、I/F、名称、単位
                    _fixHeaderNm_Dn = new string[] { _COLNM_CONTROL, _COLNM_IFCOLUMN, _COLNM_CONTENTSNAME, " " }; // 軸制御用途、I/F、名称、単位
                    _FIXCOL_COLOR = Brushes.Lavender;

                    FilterPath = strTempFolder + "\\IOFilter.xml";
                    StandardFilterPath = strDataFolder + "\\IOFilter.xml";
                    break;

            }

            SetGridInit();

        }

        private bool CanUnloaded()
        {
            return true;
        }

        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// Stops monitoring when the view unloads. Every axis timer is disabled. Only if at least
        /// one timer existed while running is _MonitorRunFlg cleared, and the model is then asked
        /// to stop the category if the grid has rows. With no timers the flag stays true.
        /// </summary>
        protected void BaseUnloaded()
        {
            //Closedで何故か2回呼ばれるので、Monitorデータのnullをチェックする
            bool bRunFlg = false;
            if (_MonitorRunFlg == true && _MonitorModel != null)
            {
                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = false;
                        bRunFlg = true;
                    }
                }

                if (_MonitorRunFlg == true && bRunFlg)
                {
                    _MonitorRunFlg = false;

                    //実行中の場合、停止要請
                    if (FlexGridItem == null) return;
                    if (FlexGridItem.Rows.Count() > 0)
                    {
                        _MonitorModel.AllStopMonitor(_categryId);
                    }
                }
            }
        }

        /// <summary>
        /// Restarts monitoring on load. While running, _MonitorRunFlg turns a repeated Loaded into
        /// a no-op. Timers are enabled only after AllStartMonitor, and after Dispose the null model
        /// skips everything.
        /// </summary>
        protected void BaseLoaded()
        {
            if (FlexGridItem == null) return;

            if (_MonitorRunFlg == false && _MonitorModel != null)
            {
                //Loadedで何故か2回呼ばれるので、Monitorデータのnullをチェックする
                _MonitorModel.AllStartMonitor(_categryId);
                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (_MonitorRunFlg == false && rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }
                _MonitorRunFlg = true;
            }

        }

        //タイマー用定義
        private async void TimerTick(object sender, EventArgs e)
        {
            //実行中の状態のみ、データの更新を行う
            if (_MonitorRunFlg == false) return;
            if (_MonitorModel == null) return;
            if (_MonitorModel.MonitorData == null) return;
            if (_MonitorModel.MonitorData.Count <= 0) return;
            if (_RunFlg == false) return;

            if (FlexGridItem == null) return;

            DispatcherTimer sendTimer = sender as DispatcherTimer;
            if (sendTimer == null) return;

            // The timer's Tag holds the component id set in SetAxisCol, so one handler serves
            // every axis. The id selects that axis's header in DictAxisInfo.
            uint iCompId = (uint)sendTimer.Tag;
            ItemMonitorHeader itemInfo = _MonitorModel.DictAxisInfo[iCompId];

            // UpdateMonitor runs on a thread-pool thread so the tick does not block the
            // dispatcher. Nothing waits for this async void handler, so the next tick can start a
            // new update before an earlier one finishes.
            await Task.Run(() =>
            {
                _MonitorModel.UpdateMonitor(itemInfo.CompornentId, _categryId);
            });

        }

        /// <summary>
        /// Creates the grid with two header rows, the fixed item columns, the cell factory,
        /// merging, the column filter and all event handlers. The filter file is loaded before the
        /// grid and header handlers are attached.
        /// </summary>
        private void SetGridInit()
        {
            FlexGridItem = new C1FlexGrid();
            FlexGridItem.HorizontalAlignment = HorizontalAlignment.Stretch;
            FlexGridItem.VerticalAlignment = VerticalAlignment.Stretch;
            FlexGridItem.SelectionMode = C1.WPF.FlexGrid.SelectionMode.None;
            FlexGridItem.ShowSort = false;
            FlexGridItem.AllowSorting = false;
            FlexGridItem.AutoGenerateColumns = false;
            FlexGridItem.HeadersVisibility = HeadersVisibility.Column;
            FlexGridItem.AllowDragging = AllowDragging.Both;
            FlexGridItem.IsReadOnly = true;
            FlexGridItem.Background = Brushes.DimGray;
            FlexGridItem.AllowDragging = AllowDragging.None;
            FlexGridItem.FontFamily = new FontFamily("Meiryo UI");
            FlexGridItem.ClipboardCopyMode = ClipboardCopyMode.None;
            FlexGridItem.ClipboardPasteMode = ClipboardCopyMode.None;
            FlexGridItem.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 163, 174, 185));
            FlexGridItem.BorderThickness = new Thickness(1);
            FlexGridItem.GridLinesVisibility = GridLinesVisibility.All;
            FlexGridItem.ShowMarquee = true;	//強調線表示
            FlexGridItem.GridLinesBrush = new SolidColorBrush(Color.FromArgb(255, 208, 215, 229));
            FlexGridItem.HeaderGridLinesBrush = new SolidColorBrush(Color.FromArgb(255, 158, 182, 206));
            FlexGridItem.AlternatingRowBackground = Brushes.WhiteSmoke;
            FlexGridItem.RowBackground = Brushes.WhiteSmoke;

            GridPanel headers = FlexGridItem.ColumnHeaders;
            // Adds a second header row. Row 0 takes the upper texts (servo names for axis columns)
            // and row 1 the lower texts (axis names).
            headers.Rows.Add(new Row());
            //項目列設定
            for (int icol = 0; icol < _fixColBindNm.Length; icol++)
            {
                var column = new Column();
                column.Binding = new Binding(_fixColBindNm[icol]);
                column.Header = " ";
                // Widths come from _fixColWidth by position: 85, 85, 200 and 90 pixels.
                column.Width = new GridLength(_fixColWidth[icol], GridUnitType.Pixel);
                column.Background = _FIXCOL_COLOR;
                headers.Columns.Add(column);
            }

            for (int icol = 0; icol < _fixColBindNm.Length; icol++)
            {
                headers[0, icol] = _fixHeaderNm_Up[icol];
                headers[1, icol] = _fixHeaderNm_Dn[icol];
            }

            //ヘッダー
            _gridCell = new MonitorGridBaseCell();
            _gridCell.GridMode = _categryId;
            FlexGridItem.CellFactory = _gridCell;

            _fGridFilter = new C1FlexGridFilter(FlexGridItem);
            // ChangeMonitorItem relies on filtered rows showing up as Row.Visible false.
            _fGridFilter.UseCollectionView = false;
            // At this point only the fixed columns exist. From here on, closing the filter editor
            // calls ChangeMonitorItem, so monitoring follows the rows that remain visible.
            SetFilterType();

            //フィルター終了チェック
            _fGridFilter.Editor.CloseEditor += delegate { ChangeMonitorItem(); };

            //固定列マージの実装
            FlexGridItem.AllowMerging = AllowMerging.Cells | AllowMerging.ColumnHeaders; //セル、列ヘッダーをマージする
            FlexGridItem.MergeManager = new MonMergeManager(); //対象列をMerge
            // Freezing exactly the fixed-column count keeps the item columns in view while the
            // axis columns scroll.
            FlexGridItem.FrozenColumns = _fixColBindNm.Length; // 固定列数を設定


            // Columns 0 and 1 (ControlKindNm and IfKindNm) start visible. ChangeFilterCol later
            // toggles the same two indices.
            for (int icol = 0; icol < _fixColFiterVisible.Length; icol++)
            {
                headers.Columns[_fixColFiterVisible[icol]].Visible = true;
            }
            // Loads the working filter file if it exists, otherwise the standard one. Either load
            // ends with SetFilterType.
            LoadFilterInit();

            FlexGridItem.LayoutUpdated += FlexGridItem_LayoutUpdated;
            FlexGridItem.SelectionChanging += FlexGridItem_SelectionChanging;
            FlexGridItem.SelectionChanged += FlexGridItem_SelectionChanged;
            FlexGridItem.ScrollPositionChanged += FlexGridItem_ScrollPositionChanged;
            FlexGridItem.SizeChanged += FlexGridItem_SizeChanged;

            FlexGridItem.ColumnHeaders.MouseLeave += this.ColumnHeaders_MouseLeave;
            FlexGridItem.ColumnHeaders.MouseMove += this.ColumnHeaders_MouseMove;
            FlexGridItem.ColumnHeaders.Loaded += this.ColumnHeaders_Loaded;
            _fGridFilter.EditorClosed += _fGridFilter_EditorClosed;
            _fGridFilter.EditorOpened += _fGridFilter_EditorOpened;
            headers.SizeChanged += this.ColumnHeaders_SizeChanged;
            FlexGridItem.ResizedColumn += FlexGridItem_ResizedColumn;
        }

        //カラム幅が変更された時
        private void FlexGridItem_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            // Column resizes, header resizes and opening or closing the filter editor all queue
            // ReCheckAllFilterMark, which redraws the filter marks afterwards.
            ReCheckAllFilterMark();
        }

        //ヘッダーサイズ変更時
        private void ColumnHeaders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ReCheckAllFilterMark();
        }

        //フィルターエリアを開いた時
        private void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }

        //フィルターエリアを閉じた時
        private void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }

        //Grid表示時
        private void ColumnHeaders_Loaded(object sender, RoutedEventArgs e)
        {
            // Draws the initial filter marks once header cells exist. It returns while the header
            // panel has fewer than two child elements, then marks every column whose filter type
            // is not None.
            if (FlexGridItem == null) return;
            GridPanel panel = FlexGridItem.ColumnHeaders;
            if (panel != null && panel.Children.Count < 2 ) return;

            for (int icol = 0; icol < FlexGridItem.Columns.Count; icol++)
            {
                C1.WPF.FlexGrid.ColumnFilter columnFilter = _fGridFilter.GetColumnFilter(FlexGridItem.Columns[icol]);

                if (columnFilter != null && columnFilter.FilterType != FilterType.None)
                {
                    AddFilterMark(icol);
                }
            }
        }

        //カラムヘッダーのマウス移動時処理
        private void ColumnHeaders_MouseMove(object sender, MouseEventArgs e)
        {
            if (FlexGridItem == null) return;
            GridPanel panel = FlexGridItem.ColumnHeaders;
            if (panel != null && panel.Children.Count < 3) return;

            // _ColumPositon remembers the column under the pointer from the previous move.
            // Example: moving from column 2 to column 5 redraws 2, then 5, and stores 5; moving
            // off every column stores -1.
            HitTestInfo hit = FlexGridItem.HitTest(e);
            if (hit != null)
            {

                if ((_ColumPositon > -1) && (_ColumPositon != hit.Column))
                {
                    AddFilterMark(_ColumPositon);
                }

                if (hit.Column > -1)
                {
                    AddFilterMark(hit.Column);
                }
                _ColumPositon = hit.Column;
            }
        }

        //カラムヘッダーのマウスが入った時処理
        private void ColumnHeaders_MouseEnter(object sender, MouseEventArgs e)
        {
            if (FlexGridItem == null) return;
            GridPanel panel = FlexGridItem.ColumnHeaders;
            if (panel != null && panel.Children.Count < 3) return;

            HitTestInfo hit = FlexGridItem.HitTest(e);
            if (hit != null && hit.Column > -1)
            {
                AddFilterMark(hit.Column);
            }
        }

        //カラムヘッダーのマウスが抜けた時処理
        private void ColumnHeaders_MouseLeave(object sender, MouseEventArgs e)
        {
            if (FlexGridItem == null) return;
            GridPanel panel = FlexGridItem.ColumnHeaders;
            if (panel != null && panel.Children.Count < 3) return;

            //ヘッダー外のイベントだった場合
            HitTestInfo hit = FlexGridItem.HitTest(e);
            // Leaving over a column redraws only that column. Otherwise every index from 0 to
            // Columns.Count-1 goes to AddFilterMark, which skips columns without a filter.
            if (hit != null && hit.Column > -1)
            {
                AddFilterMark(hit.Column);
                return;
            }

            //ヘッダー外でもイベントが来るので全ての列に対して処理
            for (int iCol = 0; iCol < FlexGridItem.Columns.Count; iCol++)
            {
                AddFilterMark(iCol);
            }
        }

        //列のフィルター状態がONならマーク付加する
        private void AddFilterMark(int iCol)
        {
            // Maps a grid column index to its header element and swaps the image inside it. Each
            // header child is expected to be a Border whose Child is a Grid holding an Image; only
            // the first Image is changed. It returns quietly when any part is missing, the index
            // is out of range, or the column's filter type is None.
            if (FlexGridItem == null) return;
            if (iCol >= FlexGridItem.Columns.Count) return;

            ColumnFilter colFilter = null;
            colFilter = _fGridFilter.GetColumnFilter(FlexGridItem.Columns[iCol]);
            if (colFilter == null || colFilter.FilterType == FilterType.None) return;

            GridPanel panel = FlexGridItem.ColumnHeaders;
            Border border = null;
            //列設定コンボでグリッド非表示にしているものは避ける
            if (_FilterColVisible == false) iCol = iCol - _fixColFiterVisible.Length;
            // Example with the two filter columns hidden: MonName (grid index 2) becomes header
            // child 0, while indices 0 and 1 turn negative and are skipped.
            if (iCol < 0 || panel.Children.Count < iCol + 1) return;
            border = panel.Children[iCol] as Border;
            
            if (border != null)
            {
                Grid grid = border.Child as Grid;
                if (grid != null)
                {
                    Image image = grid.Children.OfType<Image>().FirstOrDefault();
                    if (image == null) return;

                    // A column whose filter exists but has no active condition shows the off
                    // image.
                    if (colFilter.IsActive)
                    {
                        image.Source = GetImageSource(_FILTER_ON_MARK);
                    }
                    else
                    {
                        image.Source = GetImageSource(_FILTER_OFF_MARK);
                    }
                }
            }
        }


        //列のフィルターマークを再チェックする
        private void ReCheckAllFilterMark()
        {
            if (FlexGridItem == null) return;

            // Queued at Loaded priority, so it runs after pending layout work on the dispatcher.
            // Only the filterable columns are redrawn: ControlKindNm and IfKindNm when shown, and
            // MonName always. Any exception is swallowed, so a failure only leaves the marks as
            // they were.
            FlexGridItem.Dispatcher.BeginInvoke(
            new Action(() =>
            {
                try
                {
                    // Checked again because Dispose can null the grid between queuing and running.
                    if (FlexGridItem == null) return;

                    //列設定で非表示になっている列は処理しない
                    if (_FilterColVisible == true)
                    {
                        AddFilterMark(FlexGridItem.Columns["ControlKindNm"].Index);
                        AddFilterMark(FlexGridItem.Columns["IfKindNm"].Index);
                    }
                    AddFilterMark(FlexGridItem.Columns["MonName"].Index);
                }
                catch
                {
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }


        /// <summary>
        /// 画像の読み込み
        /// </summary>
        /// <param name="imageName">画像名</param>
        /// <returns></returns>
        private ImageSource GetImageSource(string imageName)
        {
            var converter = new ImageSourceConverter();
            // Images are resources of the NorroBex.Modules.Monitor assembly and are loaded by pack
            // URI on each call.
            var uri = string.Format("pack://application:,,,/NorroBex.Modules.Monitor;component/Images/{0}", imageName);

            return (ImageSource)converter.ConvertFromString(uri);
        }

        /// <summary>
        /// 初期フィルター設定の設定
        /// </summary>
        private void LoadFilterInit()
        {
            // Example: on first run no working file exists, so StandardFilterPath is read. After a
            // Close has saved FilterPath, that file is used on the next start.
            if (File.Exists(FilterPath))
            {
                LoadFilter(FilterPath);
                return;
            }

            LoadFilter(StandardFilterPath);
        }

        /// <summary>
        /// フィルター設定の保存
        /// </summary>
        private void SaveFilter()
        {
            // Called only from Close. XmlWriter.Create overwrites FilterPath inside the folder the
            // constructor created, indenting by four spaces.
            if (_fGridFilter == null) return;

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = @"    ";

            using (var xmlWriter = XmlWriter.Create(FilterPath, settings))
            {
                _fGridFilter.SaveFilterDefinition(xmlWriter);
            }
        }

        /// <summary>
        /// フィルターの読込み
        /// </summary>
        /// <param name="filterPath"></param>
        private void LoadFilter(string filterPath)
        {
            // Applies the loaded definition to the rows, then SetFilterType overwrites the filter
            // types the file carries for the item, unit and axis columns. A missing file raises
            // from XmlReader.Create, and nothing is applied.
            using (var xmlReader = XmlReader.Create(filterPath))
            {
                _fGridFilter.LoadFilterDefinition(xmlReader);
                _fGridFilter.Apply();
            }
            SetFilterType();
        }

        /// <summary>
        /// フィルターのクリア
        /// </summary>
        private void ClearFilter()
        {
            // Clears every condition and re-applies the filter. It then restores the fixed filter
            // types and resyncs monitoring with the rows now visible.
            _fGridFilter.Clear();
            _fGridFilter.Apply();
            SetFilterType();

            //フィルター設定の反映
            ChangeMonitorItem();
        }

        private void FlexGridItem_LayoutUpdated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps each row's RunFlg equal to its Row.Visible and restarts monitoring when any flag
        /// flipped or bAxisAdd is true. Example: the filter hides three running rows, so three
        /// flags go false. All timers then stop, the thread sleeps 500 ms for status or 1000 ms for
        /// I/O (motion does not wait), AllStartMonitor is called and the timers resume. With no
        /// flag change and bAxisAdd false, nothing restarts.
        /// </summary>
        private void ChangeMonitorItem(bool bAxisAdd = false)
        {
            if (FlexGridItem == null) return;

            C1FlexGrid grid = this.FlexGridItem;
            bool bRunFlg = false;

            // An empty grid leaves every flag and timer as it is.
            if (grid.Rows.Count() <= 0) return;

            foreach (var items in grid.Rows)
            {
                // Every row's DataItem is read as ItemMonDisp, so ItemsSource must hold only
                // ItemMonDisp items.
                ItemMonDisp itemDisp = items.DataItem as ItemMonDisp;
                if (items.Visible)
                {
                    if (itemDisp.RunFlg == false)
                    {
                        itemDisp.RunFlg = true;
                        bRunFlg = true;
                    }
                }
                else
                {
                    if (itemDisp.RunFlg == true)
                    {
                        itemDisp.RunFlg = false;
                        bRunFlg = true;
                    }
                }
            }
            if (bRunFlg | bAxisAdd)
            {
                // Timers are disabled and the flag is cleared first, so TimerTick issues no
                // updates while the model restarts.
                _MonitorRunFlg = false;
                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = false;
                    }
                }

                // Thread.Sleep blocks whichever thread called in. For the grid and filter-editor
                // handlers above, that is the grid's dispatcher thread.
                if (_categryId == Define.CATEGRY_STATUSMON)
                {
                    System.Threading.Thread.Sleep(500);
                }
                else if(_categryId == Define.CATEGRY_IOMON)
                {
                    System.Threading.Thread.Sleep(1000);
                }

                _MonitorModel.AllStartMonitor(_categryId);
                _MonitorRunFlg = true;

                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }

            }

        }

        //<summary>
        // //grid　サイズ変更時
        //</summary>
        private void FlexGridItem_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //フィルター設定の反映
            ChangeMonitorItem();
        }


        /// <summary>
        /// Cancels any selection that lands in the fixed columns, so _NowSelectCol only ever holds
        /// an axis column index or -1.
        /// </summary>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            if (e.Column < _fixColBindNm.Length)
            {
                e.Cancel = true;
                return;
            }
            _NowSelectCol = e.Column;
        }
        //grid　マウス選択処理
        private void FlexGridItem_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Highlights the selected axis column with _SELECTCOL_COLOR and resets the previously
            // highlighted column to RowBackground. Example: selecting column 6 after column 4
            // paints 6, restores 4 and stores 6 as the old column.
            if (FlexGridItem == null) return;
            if (_NowSelectCol < 0) return;

            C1FlexGrid grid = this.FlexGridItem;
            if (grid.Rows.Count() <= 0) return;
            // Guards against a remembered column index that no longer exists after axis columns
            // were removed.
            if (grid.Columns.Count() <= _NowSelectCol) return;

            grid.Columns[_NowSelectCol].Background = _SELECTCOL_COLOR;

            if (_NowSelectCol != _OldSelectCol)
            {
                if (grid.Columns.Count() > _OldSelectCol)
                {
                    if (_OldSelectCol > 0)
                    {
                        grid.Columns[_OldSelectCol].Background = grid.RowBackground;
                    }
                    _OldSelectCol = _NowSelectCol;
                }
            }
            else
            {
                //同じ列を再度選択
                grid.Columns[_NowSelectCol].Background = grid.RowBackground;
                grid.Columns[_NowSelectCol].Background = _SELECTCOL_COLOR;
            }

            ReCheckAllFilterMark();
        }

        //gridスクロールイベント
        private void FlexGridItem_ScrollPositionChanged(object sender, EventArgs e)
        {
            if (FlexGridItem == null) return;

            if (FlexGridItem.Rows.Count() <= 0) return;
        }

        /// <summary>
        /// フィルター条件の設定
        /// </summary>
        private void SetFilterType()
        {
            // Forces filter types by column name: value lists for ControlKindNm and IfKindNm,
            // Likeness for MonName, and None for the category's unit column and for every axis
            // column. SetGridInit, LoadFilter and ClearFilter call it, so these types hold after
            // each of them. The axis loop expects a column for every DictAxisInfo key.
            if (_fGridFilter == null) return;
            if (FlexGridItem == null) return;

            var colName = FlexGridItem.Columns;

            //文字列列
            var fCtrlKind = _fGridFilter.GetColumnFilter(colName["ControlKindNm"]);
            fCtrlKind.FilterType = FilterType.Value;
            var fIfKind = _fGridFilter.GetColumnFilter(colName["IfKindNm"]);
            fIfKind.FilterType = FilterType.Value;
            var fCntName = _fGridFilter.GetColumnFilter(colName["MonName"]);
            fCntName.FilterType = FilterType.Likeness;
            switch (_categryId)
            {
                case Define.CATEGRY_MOTIONMON:
                    var fMunit = _fGridFilter.GetColumnFilter(colName["MotionUnit"]);
                    fMunit.FilterType = FilterType.None;
                    break;
                case Define.CATEGRY_STATUSMON:
                    var fSunit = _fGridFilter.GetColumnFilter(colName["StatusUnit"]);
                    fSunit.FilterType = FilterType.None;
                    break;
                case Define.CATEGRY_IOMON:
                    var fIunit = _fGridFilter.GetColumnFilter(colName["Unit"]);
                    fIunit.FilterType = FilterType.None;
                    break;
                default:
                    break;

            }

            if (_MonitorModel.DictAxisInfo == null) return;

            foreach (var keyCompornent in _MonitorModel.DictAxisInfo.Keys)
            {
                //シリアル番号を渡して、列名を取得
                var fAxisName = _fGridFilter.GetColumnFilter(colName[_MonitorModel.GetAxisBindingName(keyCompornent)]);
                fAxisName.FilterType = FilterType.None;
            }

        }

        //実行対象の軸が登録しているかチェック
        private bool FindRuncompornent()
        {
            // Returns true as soon as one axis has VisibleFlg set, and false for an empty
            // DictAxisInfo. Callers use it to decide whether to restart the timers.
            bool bFind = false;
            //MakeCoreReset　の場合に、監視画面が緑マークなどが残った状態で処理を続けているので、対策を行う。
            foreach (var itemInfo in _MonitorModel.DictAxisInfo.Values)
            {
                if (itemInfo.VisibleFlg)
                {
                    bFind = true;
                    break;
                }
            }

            return bFind;

        }

        /// <summary>
        /// //DG側に列を追加する
        /// </summary>
        public void SetAxisCol()
        {
            // Synchronises the axis columns with DictAxisInfo in four passes. It drops columns
            // whose component is gone, adds a column and timer for each new axis, writes both
            // header rows for every axis, and turns off filtering on the axis columns. It then
            // rebinds the rows. When data exists and some axis is visible, it selects the first
            // axis column, enables the timers and forces a monitoring restart.
            if (FlexGridItem == null) return;
            C1FlexGrid grid = this.FlexGridItem;
            DispData = _MonitorModel.MonitorData;
            GridPanel headers = grid.ColumnHeaders;

            //サーボ軸が削除された場合の処理、グリッドの後ろから軸部分の列を削除
            if(headers.Columns.Count > _fixColBindNm.Length)
            {
                // Columns are collected first and removed afterwards, so the collection is not
                // changed while it is being indexed.
                List<Column> lstRemoveCol = new List<Column>();
                for (int icol = _fixColBindNm.Length; icol < headers.Columns.Count; icol++)
                {
                    var fixColName = headers.Columns[icol].Binding.Path.Path;
                    uint iCompornentId = 0;

                    if (_MonitorModel.GetAxisCompornentId(fixColName, out iCompornentId) &&
                        !_MonitorModel.DictAxisInfo.ContainsKey(iCompornentId))
                    {
                        lstRemoveCol.Add(headers.Columns[icol]);
                        //パラメータコンボボックスのバインド情報削除
                        _MonitorModel.DeleteAxisBindingKey(iCompornentId);
                    }
                }

                if (lstRemoveCol.Count > 0)
                {
                    foreach (var item in lstRemoveCol)
                    {
                        headers.Columns.Remove(item);
                    }
                }
            }


            string strDummyBindingName = string.Empty;

            //未登録の軸の列を追加
            foreach (var rec in _MonitorModel.DictAxisInfo)
            {

                uint iCompornentId = rec.Key;
                string strBindingName = _MonitorModel.GetAxisBindingName(iCompornentId);

                // A timer is created only together with a missing column, so an axis that keeps
                // its column keeps its timer.
                if (!headers.Columns.Contains(strBindingName))
                {
                    //タイマー初期定義
                    rec.Value.Timer = new DispatcherTimer(DispatcherPriority.Send);
                    rec.Value.Timer.Interval = _interval;
                    rec.Value.Timer.Tag = iCompornentId;　//軸情報を更新するためにIDを紐づけ
                    rec.Value.Timer.Tick += TimerTick;

                    //バインドキー
                    strBindingName = _MonitorModel.GetAxisBindingName(iCompornentId);

                    //リセット指令用ダミー列を隠すための列名をセット
                    if (strDummyBindingName.Equals(string.Empty))
                    {
                        // Only the first axis column added in this call is recorded. Whether it is
                        // set later decides if grid.Select runs.
                        strDummyBindingName = strBindingName;
                    }

                    Column column = new Column();
                    column.Binding = new Binding(strBindingName);
                    column.Width = new GridLength(80, GridUnitType.Pixel);
                    column.ColumnName = strBindingName;
                    // A hidden axis still gets a column, just an invisible one.
                    column.Visible = rec.Value.VisibleFlg;
                    column.Tag = rec.Value.ServoId;

                    headers.Columns.Add(column);
                }
            }

            foreach (var itemInfo in _MonitorModel.DictAxisInfo.Values)
            {
                string strBindingName = _MonitorModel.GetAxisBindingName(itemInfo.CompornentId);
                // Row 0 shows the servo name and row 1 the axis name. Both are rewritten for every
                // axis, not only new ones, so changed names appear here.
                headers[0, strBindingName] = itemInfo.ServoNm;
                headers[1, strBindingName] = itemInfo.AxisNm;
            }

            //軸列の絞込みを無効にする
            foreach (var keyCompornent in _MonitorModel.DictAxisInfo.Keys)
            {
                //シリアル番号を渡して、列名を取得
                var keyOrder = _MonitorModel.GetAxisBindingName(keyCompornent);
                // Axis columns get FilterType None here as well, so newly added columns are
                // covered before the next SetFilterType call.
                var fAxisName = _fGridFilter.GetColumnFilter(grid.Columns[keyOrder]);
                fAxisName.FilterType = FilterType.None;
            }

            grid.ItemsSource = DispData;

            // With no rows the selected column is forgotten and the timers are left as they are.
            if (grid.Rows.Count() <= 0)
            {
                _NowSelectCol = -1;
                return;
            }

            if (DispData != null && DispData.Count > 0 && FindRuncompornent())
            {
                if (!strDummyBindingName.Equals(string.Empty))
                {
                    // Selects row 0 at column index 4, the first axis column, only when this call
                    // added at least one axis column.
                    grid.Select(0, _fixHeaderNm_Up.Length);
                }

                // The timers are enabled here, and then ChangeMonitorItem(true) stops, waits for
                // and restarts them, so this path always ends in AllStartMonitor.
                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }

                //フィルター設定の反映
                ChangeMonitorItem(true);
            }
        }

        /// <summary>
        /// Connects the listed components while the timers are paused. Ids not in DictAxisInfo are
        /// ignored, the columns are rebuilt, the timers resume only if an axis is visible, and the
        /// view closes when no axis is visible. Example: an empty DictAxisInfo gives 0 hidden out
        /// of 0, which also closes the view.
        /// </summary>
        public void ConnectCompornent(List<uint> compIdList)
        {
            if (FlexGridItem == null) return;

            C1FlexGrid grid = this.FlexGridItem;

            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (rec.Value.Timer != null)
                {
                    rec.Value.Timer.IsEnabled = false;
                }
            }

            // The flag is cleared along with the timers, so a tick already queued returns without
            // updating.
            _MonitorRunFlg = false;

            foreach (var iCompId in compIdList)
            {
                if (_MonitorModel.DictAxisInfo.ContainsKey(iCompId))
                {
                    _MonitorModel.ConnectCompornent(iCompId, _categryId);
                }
            }

            SetAxisCol();

            // Timers restart here only if some axis is visible, as in DisconnectCompornent and
            // RemoveCompornent.
            if (FindRuncompornent())
            {
                _MonitorRunFlg = true;
                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }
            }

            //全ての軸のチェックをはずしていればビューを閉じる
            int Visiblecnt = 0;
            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (!_MonitorModel.DictAxisInfo[rec.Key].VisibleFlg)
                {
                    Visiblecnt += 1;
                }
            }
            if (_MonitorModel.DictAxisInfo.Count() == Visiblecnt)
            {
                //全て非活性の値だった場合
                CloseView();
            }
        }

        /// <summary>
        /// Follows the same sequence as ConnectCompornent, but returns before touching the timers
        /// when the model has no monitor rows.
        /// </summary>
        public void DisconnectCompornent(List<uint> compIdList)
        {


            if (_MonitorModel == null) return;
            if (_MonitorModel.MonitorData == null) return;
            if (_MonitorModel.MonitorData.Count <= 0) return;

            if (FlexGridItem == null) return;

            C1FlexGrid grid = this.FlexGridItem;

            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (rec.Value.Timer != null)
                {
                    rec.Value.Timer.IsEnabled = false;
                }
            }
            _MonitorRunFlg = false;

            foreach (var iCompId in compIdList)
            {
                if (_MonitorModel.DictAxisInfo.ContainsKey(iCompId))
                {
                    _MonitorModel.DisconnectCompornent(iCompId, _categryId);
                }
            }

            SetAxisCol();

            if (FindRuncompornent())        //MakeCoreReset　の場合に、監視画面が緑マークなどが残った状態で処理を続けているので、対策を行う。
            {
                _MonitorRunFlg = true;

                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }
            }

            //全ての軸のチェックをはずしていればビューを閉じる
            int Visiblecnt = 0;
            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (!_MonitorModel.DictAxisInfo[rec.Key].VisibleFlg)
                {
                    Visiblecnt += 1;
                }
            }
            if (_MonitorModel.DictAxisInfo.Count() == Visiblecnt)
            {
                //全て非活性の値だった場合
                CloseView();
            }
        }

        //モニタリングビューを閉じる
        private void CloseView()
        {
            // ViewCloseFlg is set before the handler is notified, so a Close called from that
            // handler returns at once.
            this.ViewCloseFlg = true;

            if (this.ViewCloseHandler != null)
            {
                this.ViewCloseHandler(this._categryId, null);
            }
        }

        /// <summary>
        /// 監視対象の軸を削除
        /// </summary>
        /// <param name="compIdList"></param>
        public void RemoveCompornent(List<uint> compIdList)
        {
            // Unlike connect and disconnect, this stops the removed components' timers, detaches
            // them from TimerTick and drops them, while the other timers are only disabled. The
            // whole list goes to the model without a DictAxisInfo check. SetAxisCol then deletes
            // the columns of ids no longer in DictAxisInfo.
            if (_MonitorModel == null) return;
            if (_MonitorModel.MonitorData == null) return;
            if (_MonitorModel.MonitorData.Count <= 0) return;

            if (FlexGridItem == null) return;

            C1FlexGrid grid = this.FlexGridItem;

            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (rec.Value.Timer != null)
                {
                    rec.Value.Timer.IsEnabled = false;

                    //対象コンポーネントのタイマー情報をクリアしてタイマー停止
                    if (compIdList.Contains(rec.Value.CompornentId))
                    {
                        // With the timer nulled, SetAxisCol creates a fresh one only if the axis
                        // gets a new column later.
                        rec.Value.Timer.Stop();
                        rec.Value.Timer.Tick -= TimerTick;
                        rec.Value.Timer = null;
                    }
                }
            }

            _MonitorRunFlg = false;

            _MonitorModel.RemoveCompornent(compIdList, _categryId);

            SetAxisCol();

            if (FindRuncompornent())        //MakeCoreReset　の場合に、監視画面が緑マークなどが残った状態で処理を続けているので、対策を行う。
            {
                _MonitorRunFlg = true;

                foreach (var rec in _MonitorModel.DictAxisInfo)
                {
                    if (rec.Value.Timer != null)
                    {
                        rec.Value.Timer.IsEnabled = true;
                    }
                }
            }

            //全ての軸のチェックをはずしていればビューを閉じる
            int Visiblecnt = 0;
            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (!_MonitorModel.DictAxisInfo[rec.Key].VisibleFlg)
                {
                    Visiblecnt += 1;
                }
            }
            if (_MonitorModel.DictAxisInfo.Count() == Visiblecnt)
            {
                //全て非活性の値だった場合
                CloseView();
            }
        }

        //フィルター列の表示設定変更
        public void ChangeFilterCol(object sender, bool? bFlg)
        {
            // Ignores a null check state. Otherwise it shows or hides columns 0 and 1, records the
            // choice for AddFilterMark's index shift, re-applies the filter and queues a mark
            // refresh.
            if (bFlg == null) return;

            if (FlexGridItem == null) return;

            _FilterColVisible = (bool)bFlg;

            for (int icol = 0; icol < _fixColFiterVisible.Length; icol++)
            {
                FlexGridItem.Columns[_fixColFiterVisible[icol]].Visible = (bool)bFlg;
            }
            _fGridFilter.Apply();

            ReCheckAllFilterMark();
        }

        //標準フィルター設定に戻す
        public void LoadStandardFilter(object sender, EventArgs e)
        {
            // Loads the standard file over the current filter. The working file stays untouched
            // until Close saves it.
            LoadFilter(StandardFilterPath);

            //フィルター設定の反映
            ChangeMonitorItem();

            //フィルターマークの更新
            ReCheckAllFilterMark();
        }

        //フィルター設定のクリア
        public void ClearFilter(object sender, EventArgs e)
        {
            // Delegates to the private ClearFilter, which also resyncs monitoring.
            ClearFilter();
        }

        //表示終了
        public void Close()
        {
            // Tears the view down: detaches the grid and header handlers, saves the filter to the
            // working file, stops and detaches every timer, and hides every axis. It then asks the
            // model to remove all of this category's components and closes the view. Because
            // CloseView sets ViewCloseFlg, a second Close does nothing.
            if (ViewCloseFlg == true) return;

            FlexGridItem.LayoutUpdated -= this.FlexGridItem_LayoutUpdated;
            FlexGridItem.SelectionChanging -= this.FlexGridItem_SelectionChanging;
            FlexGridItem.SelectionChanged -= this.FlexGridItem_SelectionChanged;
            FlexGridItem.ScrollPositionChanged -= this.FlexGridItem_ScrollPositionChanged;
            FlexGridItem.SizeChanged -= this.FlexGridItem_SizeChanged;
            FlexGridItem.ColumnHeaders.MouseLeave -= this.ColumnHeaders_MouseLeave;
            FlexGridItem.ColumnHeaders.MouseMove -= this.ColumnHeaders_MouseMove;
            FlexGridItem.ColumnHeaders.Loaded -= this.ColumnHeaders_Loaded;
            FlexGridItem.ColumnHeaders.SizeChanged -= this.ColumnHeaders_SizeChanged;
            FlexGridItem.ResizedColumn -= FlexGridItem_ResizedColumn;

            SaveFilter();

            //監視は停止できないため、監視対象を周りだけ削除
            List<uint> removeComponentList = new List<uint>();
            // Every component id is collected, whether or not its timer existed.
            foreach (var rec in _MonitorModel.DictAxisInfo)
            {
                if (rec.Value.Timer != null)
                {
                    //対象コンポーネントのタイマー情報をクリアしてタイマー停止
                    rec.Value.Timer.Stop();
                    rec.Value.Timer.Tick -= TimerTick;
                    rec.Value.Timer = null;
                }

                removeComponentList.Add(rec.Value.CompornentId);
            }

            //全ての軸の表示フラグを削除
            foreach (var itemInfo in _MonitorModel.DictAxisInfo.Values)
            {
                itemInfo.VisibleFlg = false;
            }

            _MonitorModel.RemoveCompornent(removeComponentList, _categryId);

            CloseView();
        }

        #region 軸情報取得

        /// <summary>
        /// 現在表示中の軸情報を取得する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public List<uint> GetAxisComponentIdList(object sender, EventArgs args)
        {
            // Answers GetMonitorComponentIdListEvent. It returns null when there is no model or
            // DictAxisInfo is empty, otherwise the CompornentId of every entry in dictionary
            // order.
            List<uint> lstAxisInfo = null;

            if(_MonitorModel != null && _MonitorModel.DictAxisInfo.Count > 0)
            {
                lstAxisInfo = new List<uint>();

                foreach (var keyId in _MonitorModel.DictAxisInfo.Keys)
                {
                    lstAxisInfo.Add(_MonitorModel.DictAxisInfo[keyId].CompornentId);
                }
            }

            return lstAxisInfo;
        }

        /// <summary>
        /// 複数画面立ち上げの内部通信イベント登録
        /// </summary>
        public void EventSet_GetAxisComponentIdList()
        {
            if (_interprocComService != null)
            {
                //監視画面から取得
                _interprocComService.GetMonitorComponentIdListEvent += GetAxisComponentIdList;
            }
        }


        /// <summary>
        /// 参照単位情報を追加する
        /// </summary>
        public void ChangeRefUnitInfo(bool RefUnitToggleCheck)
        {
            // Turning the option on sends one reference-unit request per monitored axis, and the
            // replies are handled in UpdateRefUnitInfo. Turning it off resets the model's
            // reference-unit data, rebinds the rows and resyncs monitoring.
            if (RefUnitToggleCheck)   //参照単位ボタン切替時
            {
                int servoNo = 0;      //追加：参照単位ボタン切替時にイベントを発行、機番を取得する
                int axisNo = 0;       //追加：参照単位ボタン切替時にイベントを発行、軸番号を取得する

                // With no model or no axes, no request is sent.
                if (_MonitorModel != null && _MonitorModel.DictAxisInfo.Count > 0)
                {
                    var lstAxisInfo = new List<uint>();

                    //監視している全ての軸に対して実行する
                    foreach (var keyId in _MonitorModel.DictAxisInfo.Keys)
                    {
                        //送信は直送
                        var compornentAxisInfo = _componentService.GetComponentAxisInfo(_MonitorModel.DictAxisInfo[keyId].CompornentId);
                        // axis_no packs the servo number in bits 8 to 15 and a zero-based axis
                        // number in bits 0 to 7. Example: 0x0203 gives servoNo 2 and axisNo 3 + 1
                        // = 4.
                        servoNo = (compornentAxisInfo.axis_no >> 8) & 0xFF;
                        axisNo = (compornentAxisInfo.axis_no & 0xFF) + 1;       //プログラム間通信で取得したデータは参照引数が0始まりなので+1する

                        //指令の送信
                        _interprocComService.SendGetRefUnitInfoReq(servoNo, axisNo);
                    }
                }
            }
            else   //ボタンOFF時
            {
                if (_MonitorModel != null)
                {
                    //画面表示のデータをRefUnitInfoをnullに戻す
                    _MonitorModel.ResetRefUnitInfo();

                    //差し換え
                    DispData = _MonitorModel.MonitorData;
                    //画面表示更新
                    FlexGridItem.ItemsSource = DispData;
                    //パラメータ変更通知
                    ChangeMonitorItem();
                }
            }
        }

        /// <summary>
        /// 参照単位受信時に実行
        /// </summary>
        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck)
        {
            // Does nothing without a grid. Otherwise the model applies the received data,
            // MonitorData is rebound, and ChangeMonitorItem makes each row's RunFlg match its
            // visibility again.
            if (FlexGridItem == null) return;
            //参照単位情報更新
            _MonitorModel.UpdateRefUnitInfo(e, RefUnitToggleCheck);

            //差し換え
            DispData = _MonitorModel.MonitorData;
            //画面表示更新
            FlexGridItem.ItemsSource = DispData;
            //パラメータ変更通知
            ChangeMonitorItem();
        }


        #endregion
        #endregion

        #region IDisposable support

        private bool _disposed;

        /// <summary>
        /// Runs once, since _disposed is set before any work. With disposing true it disposes and
        /// drops the model, detaches the grid handlers, and drops the grid, filter, cell factory,
        /// commands and close handler. It also leaves the interprocess event. After this, methods
        /// that check FlexGridItem or _MonitorModel for null return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;

            if (disposing)
            {
                _MonitorModel.Dispose();
                _MonitorModel = null;

                this.FlexGridItem.LayoutUpdated -= this.FlexGridItem_LayoutUpdated;
                this.FlexGridItem.SelectionChanging -= this.FlexGridItem_SelectionChanging;
                this.FlexGridItem.SelectionChanged -= this.FlexGridItem_SelectionChanged;
                this.FlexGridItem.ScrollPositionChanged -= this.FlexGridItem_ScrollPositionChanged;
                this.FlexGridItem.SizeChanged -= this.FlexGridItem_SizeChanged;
                this.ViewCloseHandler = null;
                this._fGridFilter = null;
                _gridCell = null;
                _flexGridItem = null;
                this.loadedCommand = null;
                this.unloadedCommand = null;

                if (_interprocComService != null)
                {
                    _interprocComService.GetMonitorComponentIdListEvent -= GetAxisComponentIdList;
                }
            }
        }

        /// <summary>
        /// Passes false, so the finalizer releases nothing beyond marking the object disposed.
        /// </summary>
        ~MonBaseGrid()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
