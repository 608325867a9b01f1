/*
 * Builds and wires up the parameter-edit C1FlexGrid, and lets users copy and paste parameter
 * values through the clipboard. SetGridInit must run first: it creates FlexGridItem, the cell
 * factory in _gridCell, the context menu in _CellCM and the filter in _fGridFilter, and the other
 * methods here read all of these. Copy and paste arrive either from Ctrl+C/Ctrl+V routed commands
 * or from the context menu. Both paths branch on the grid's SelectionMode: Cell mode works on one
 * value, and CellRange mode (set by right-clicking a merged header) moves a whole column as
 * comma-separated lines. The header event handlers funnel into AddFilterMark, mostly deferred
 * through ReCheckAllFilterMark.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// RXC GRID用ViewModel
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region メソッド
        /// <summary>
        /// グリッドの初期化処理
        /// </summary>
        private void SetGridInit()
        {
            #region 外観系初期化
            // A new grid instance is created on every call, so any handlers attached to an earlier
            // FlexGridItem stay on that old object and are not carried over.
            FlexGridItem = new C1FlexGrid();
            // This Left alignment is overwritten a few lines below by Stretch, so only the later
            // value takes effect.
            FlexGridItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Cell is the normal mode; the right-click handler switches between Cell and
            // CellRange, and the copy and paste methods read this mode to decide between
            // single-value and whole-column behaviour.
            FlexGridItem.SelectionMode = SelectionMode.Cell;                                    // 固
            FlexGridItem.ShowSort = false;                                                      // 固
            FlexGridItem.AllowSorting = false;                                                  // 固
            FlexGridItem.AutoGenerateColumns = false;                                           // 固
            FlexGridItem.HeadersVisibility = HeadersVisibility.Column;                          // 固
            FlexGridItem.AllowDragging = AllowDragging.None;                                    // 固
            FlexGridItem.IsReadOnly = false;                                                    // グリッドのIsReadOnlyを×にし、セル名毎の入力可否はFlexGridItem_PrepareCellForEditで制御する
            // The grid's built-in clipboard support is turned off in both directions, so the only
            // clipboard traffic comes from the CellCopy/CellPaste routed commands and the context
            // menu registered below.
            FlexGridItem.ClipboardCopyMode = ClipboardCopyMode.None;
            FlexGridItem.ClipboardPasteMode = ClipboardCopyMode.None;
            FlexGridItem.RowBackground = _DEFCOL_COLOR;                                          // グリッドのDefault色
            FlexGridItem.AlternatingRowBackground = _DEFCOL_COLOR;                              // グリッドのDefault色
            FlexGridItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            FlexGridItem.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            FlexGridItem.Background = Brushes.DimGray;                                          // 下地Default色
            FlexGridItem.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 163, 174, 185)); // 枠ブラシ
            FlexGridItem.BorderThickness = new Thickness(1d);                                   // 枠
            FlexGridItem.GridLinesVisibility = GridLinesVisibility.All;                         // 罫線
            FlexGridItem.ShowMarquee = true;                                                    // マーキー
            FlexGridItem.GridLinesBrush = Brushes.LightSteelBlue;                               // 罫線ブラシ
            FlexGridItem.HeaderGridLinesBrush = new SolidColorBrush(Color.FromArgb(255, 158, 182, 206)); // ヘッダ部罫線ブラシ
            #endregion

            #region カラムヘッダ初期化
            // The column headers panel is a separate GridPanel; its Columns collection is shared
            // with the grid's body, so columns added here also appear as data columns.
            GridPanel fheader = FlexGridItem.ColumnHeaders;

            // 位置固定カラム追加
            for (int columnCnt = 0; columnCnt < _fixColBindNm.Length; columnCnt++)
            {
                // Each fixed column is bound by name from _fixColBindNm and sized from
                // _fixColWidth at the same index, so the two arrays must be at least as long as
                // each other; the column is read-only independently of the grid-wide IsReadOnly.
                Column cmnHeader = new Column()
                {
                    Binding = new System.Windows.Data.Binding(_fixColBindNm[columnCnt]),
                    Header = " ",
                    Width = new System.Windows.GridLength(_fixColWidth[columnCnt], System.Windows.GridUnitType.Pixel),
                    Background = _FIXCOL_COLOR,
                    Foreground = Brushes.Black,
                    IsReadOnly = true,
                };
                // Because these columns are added first, they occupy indexes 0 to
                // _fixColBindNm.Length - 1; the copy and paste handlers rely on that when they
                // reject any selection column below that length.
                fheader.Columns.Add(cmnHeader);
            }

            // ヘッダ部文字列設定
            for (int k = 0; k < _fixColBindNm.Length; k++)
            {
                // Only header row 0 receives text here, taken from _fixHeaderNm_Up; header rows
                // beyond 0 are the ones the right-click handler treats as merged header cells.
                fheader[0, k] = _fixHeaderNm_Up[k];
            }

            //  SERVO値列のHAlignment初期化
            FlexGridItem.Columns["ServoVal"].HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            #endregion

            #region セル制御初期化
            // セル制御作成
            _gridCell = new NorroBex.Modules.SafetyRelated.ParaGridCellFactorys.ParameterGridBaseCell(_HeaderItem, _container);
            // The cell factory gets copies of the current selection flags and the no-data string
            // at creation time, plus a back-reference to this view model so it can call back into
            // it.
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            _gridCell.RefUnitSelectedFlg = _RefUnitSelectedFlg;
            _gridCell.SelectNoDataStr = _Select_NoData;
            // The cell factory starts with the copy-selection check boxes hidden.
            _gridCell.CopyCheckBoxDispFlg = false;                                              //  コピー選択CheckBoxの表示/非表示を"表示しない"で初期化
            _gridCell._parameterEditGridVM = this;

            //  セルのContextMenu初期化処理
            _CellCM = new System.Windows.Controls.ContextMenu();
            // These are the visible WPF menu items; their header, enabled state and command are
            // not set directly but bound to the ItemCellContextMenu data objects created below.
            System.Windows.Controls.MenuItem MenuItemCopy = new System.Windows.Controls.MenuItem();
            System.Windows.Controls.MenuItem MenuItemPaste = new System.Windows.Controls.MenuItem();

            // _CellContextMenuItem holds the data side of the menu, in the same order as
            // _CellCM.Items: copy first, then paste.
            _CellContextMenuItem = new ObservableCollection<ItemCellContextMenu>();

            //  コピー
            ItemCellContextMenu menuItemCopy = new ItemCellContextMenu();
            menuItemCopy.ID = MenuItemID.CellMenu_Copy;
            menuItemCopy.MenuNm = _resourceService.GetResourceString(_resxName, "CONTEXT_MENU_COPY");
            menuItemCopy.MenuEnabled = true;
            // The menu's copy command runs CellCopy, which reads FlexGridItem directly instead of
            // a sender, and then closes the menu itself.
            menuItemCopy.MenuCommand = new DelegateCommand(CellCopy);

            // The binding Source is the data item itself, so the menu item's text, enabled state
            // and command are read from menuItemCopy through the binding rather than assigned
            // once.
            var BindingMenuItemCopyHeader = new System.Windows.Data.Binding("MenuNm");
            BindingMenuItemCopyHeader.Source = menuItemCopy;
            MenuItemCopy.SetBinding(System.Windows.Controls.MenuItem.HeaderProperty, BindingMenuItemCopyHeader);
            var BindingMenuItemCopyEnabled = new System.Windows.Data.Binding("MenuEnabled");
            BindingMenuItemCopyEnabled.Source = menuItemCopy;
            MenuItemCopy.SetBinding(System.Windows.Controls.MenuItem.IsEnabledProperty, BindingMenuItemCopyEnabled);
            var BindingMenuItemCopyCommand = new System.Windows.Data.Binding("MenuCommand");
            BindingMenuItemCopyCommand.Source = menuItemCopy;
            MenuItemCopy.SetBinding(System.Windows.Controls.MenuItem.CommandProperty, BindingMenuItemCopyCommand);

            _CellContextMenuItem.Add(menuItemCopy);
            _CellCM.Items.Add(MenuItemCopy);

            //  貼り付け
            ItemCellContextMenu menuItemPaste = new ItemCellContextMenu();
            menuItemPaste.ID = MenuItemID.CellMenu_Paste;
            menuItemPaste.MenuNm = _resourceService.GetResourceString(_resxName, "CONTEXT_MENU_PASTE");
            menuItemPaste.MenuEnabled = true;
            // Paste is wired the same way as copy: menu text from resources, enabled by default,
            // and CellPaste as the command.
            menuItemPaste.MenuCommand = new DelegateCommand(CellPaste);

            var BindingMenuItemPasteHeader = new System.Windows.Data.Binding("MenuNm");
            BindingMenuItemPasteHeader.Source = menuItemPaste;
            MenuItemPaste.SetBinding(System.Windows.Controls.MenuItem.HeaderProperty, BindingMenuItemPasteHeader);
            var BindingMenuItemPasteEnabled = new System.Windows.Data.Binding("MenuEnabled");
            BindingMenuItemPasteEnabled.Source = menuItemPaste;
            MenuItemPaste.SetBinding(System.Windows.Controls.MenuItem.IsEnabledProperty, BindingMenuItemPasteEnabled);
            var BindingMenuItemPasteCommand = new System.Windows.Data.Binding("MenuCommand");
            BindingMenuItemPasteCommand.Source = menuItemPaste;
            MenuItemPaste.SetBinding(System.Windows.Controls.MenuItem.CommandProperty, BindingMenuItemPasteCommand);

            _CellContextMenuItem.Add(menuItemPaste);
            _CellCM.Items.Add(MenuItemPaste);

            // The cell factory keeps a reference to the shared menu; the right-click handler
            // assigns it again after changing the selection.
            _gridCell._CellContextMenu = _CellCM;

            // Ctrl+C is defined as a routed command whose binding sits on the grid, so the
            // shortcut fires only when keyboard focus is inside the grid; CellCopyHandler receives
            // the grid as sender.
            RoutedCommand copyRoutedCommand = new RoutedCommand("CellCopy", typeof(C1FlexGrid));
            copyRoutedCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control, "CellCopy"));
            FlexGridItem.CommandBindings.Add(new CommandBinding(copyRoutedCommand, CellCopyHandler));

            // Ctrl+V is registered the same way and is handled by CellPasteHandler.
            RoutedCommand pasteRoutedCommand = new RoutedCommand("CellPaste", typeof(C1FlexGrid));
            pasteRoutedCommand.InputGestures.Add(new KeyGesture(Key.V, ModifierKeys.Control, "CellPaste"));
            FlexGridItem.CommandBindings.Add(new CommandBinding(pasteRoutedCommand, CellPasteHandler));

            // A right-click first chooses the selection mode and range, so that the copy or paste
            // started from the menu afterwards acts on the correct cells.
            FlexGridItem.MouseRightButtonDown += (s, e) =>
            {
                // The handler is a closure over this view model, so it checks FlexGridItem for
                // null because it can still fire after the grid reference has been cleared.
                if (FlexGridItem == null) { return; }

                //  右クリックのカーソルHITチェック
                C1.WPF.FlexGrid.HitTestInfo hitTestInfo = FlexGridItem.HitTest(e);

                // Any menu that is already open is closed before the new selection is made, and
                // closed again after it.
                _CellCM.IsOpen = false;

                //  ヘッダorヘッダ罫線の場合は何もしない
                if (hitTestInfo.Column < 0 || hitTestInfo.Row < 0) { return; }

                //  マージセルをクリック時
                if (hitTestInfo.CellType.Equals(CellType.ColumnHeader) && hitTestInfo.Row > 0)
                {
                    // A right-click on a column-header cell below header row 0 switches the grid
                    // to CellRange mode; from then on, copy and paste act on the whole column.
                    FlexGridItem.SelectionMode = SelectionMode.CellRange;

                    // Despite the variable names, bgnRow holds the clicked header's column index.
                    // Select then covers rows 0 to Rows.Count - 1 in that one column; with 50 rows
                    // and column 8, the range is (0,8) to (49,8).
                    var bgnRow = hitTestInfo.CellRange.Column;
                    var endRow = FlexGridItem.Rows.Count - 1;

                    // The final false argument asks the grid not to scroll the selection into
                    // view, so a column-wide selection leaves the view where it is.
                    FlexGridItem.Select(0, bgnRow, endRow, bgnRow, false);
                }
                else
                {
                    // Any other cell returns the grid to single-cell mode and selects just the
                    // clicked cell, scrolling it into view.
                    FlexGridItem.SelectionMode = SelectionMode.Cell;

                    var rowIndex = hitTestInfo.Row;
                    FlexGridItem.Select(rowIndex, hitTestInfo.Column, true);
                }

                _CellCM.IsOpen = false;

                _gridCell._CellContextMenu = _CellCM;
            };
            // セル制御アタッチ
            FlexGridItem.CellFactory = _gridCell;
            #endregion

            #region カラムフィルタ初期化
            // カラムフィルタ
            // ①パラメタ名
            // ②上位カテゴリ名
            // ③パラメタID
            // ④ユーザー定数No
            // ⑤単位
            _fGridFilter = new C1FlexGridFilter(FlexGridItem);
            // UseCollectionView is false, so the filter is applied by the grid's own filtering and
            // not pushed into a collection view.
            _fGridFilter.UseCollectionView = false;
            // Only the parameter-name column offers a filter editor to the user; the other listed
            // columns have FilterType None, and AddFilterMark exits early for those.
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["DispParameterName"]).FilterType = FilterType.Both;
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["DispCategoryName"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["ParameterId"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["DispUserConstant"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["DispUnit"]).FilterType = FilterType.None;
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["ServoVal"]).FilterType = FilterType.None;
            //  CompValFlg(比較値枠外し)が0のみ表示
            _fGridFilter.GetColumnFilter(FlexGridItem.Columns["CompValFlg"]).ValueFilter.Values = new object[] { 0 };
            #endregion

            #region マージ関連
            // ヘッダ部のセル結合可
            fheader.Rows[0].AllowMerging = true;

            // 上部結合
            FlexGridItem.AllowMerging = AllowMerging.ColumnHeaders;
            // Header cells merge only where both the header row and the column allow it;
            // _fixColMerge lists the column indexes that may merge.
            for (int k = 0; k < _fixColMerge.Length; k++)
            {
                fheader.Columns[_fixColMerge[k]].AllowMerging = true;
            }

            // 上部、固定値上部結合
            FlexGridItem.AllowMerging = AllowMerging.All;
            // Column indexes 1, 3, 4 and 5 are hard-coded and assume the fixed columns are added
            // in _fixColBindNm order; reordering that array changes which columns these lines
            // affect.
            FlexGridItem.Columns[1].AllowMerging = true;                                            // パラメータ名         上下両方マージ
            FlexGridItem.Columns[3].AllowMerging = false;                                           // 上位カテゴリ名       上下両方マージしない
            FlexGridItem.Columns[4].AllowMerging = false;                                           // 各パラメータID       上下両方マージしない
            FlexGridItem.Columns[5].AllowMerging = false;                                           // ユーザー定数No.      上下両方マージしない
            #endregion

            #region その他初期化
            // 位置固定
            FlexGridItem.FrozenColumns = _fixColBindNm.Length;

            // 初期から画面更新を走らせるカラム郡が変わる可能性があるので、カラム可視化はイベントハンドラアタッチ後とする
            for (int k = 0; k < _fixColInitNoVisible.Length; k++)
            {
                // _fixColInitNoVisible holds column indexes to hide at start-up; hidden columns
                // still keep their index, so the column-index checks elsewhere are unaffected.
                fheader.Columns[_fixColInitNoVisible[k]].Visible = false;
            }
            #endregion

            #region イベント登録
            // Each handler is attached to the new grid instance created above; the handlers for
            // selection, editing and keys are defined elsewhere in this class.
            FlexGridItem.SelectionChanging += new EventHandler<CellRangeEventArgs>(FlexGridItem_SelectionChanging);
            FlexGridItem.SelectionChanged += new EventHandler<CellRangeEventArgs>(FlexGridItem_SelectionChanged);
            FlexGridItem.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(FlexGridItem_PreviewMouseLeftButtonDown);
            FlexGridItem.LayoutUpdated += new EventHandler(FlexGridItem_LayoutUpdated);         // 先頭行機能ビットの最新データ取り込みの為＆試験パラファイル出力時の最新捕捉するために、一行目機能ビットが見える度に内部データ更新する
            FlexGridItem.PrepareCellForEdit += new EventHandler<CellEditEventArgs>(FlexGridItem_PrepareCellForEdit);            // セル編集初期化処理
            FlexGridItem.BeginningEdit += new EventHandler<CellEditEventArgs>(FlexGridItem_BeginningEdit);                      // セル編集開始処理（Ex.Enterキー押下時とか）
            FlexGridItem.CellEditEnding += new EventHandler<CellEditEventArgs>(FlexGridItem_CellEditEnding);                    // 編集中セルからフォーカス移動直前のタイミング
            FlexGridItem.CellEditEnded += new EventHandler<CellEditEventArgs>(FlexGridItem_CellEditEnded);                      // 編集中セルからフォーカス移動した直後のタイミング
            FlexGridItem.KeyUp += new System.Windows.Input.KeyEventHandler(FlexGridItem_KeyUp);                    // キーアップ発生時
            FlexGridItem.PreviewKeyDown += new KeyEventHandler(FlexGridItem_PreviewKeyDown);                       // キーダウン発生時
            // The header MouseMove and MouseLeave handlers, together with SizeChanged,
            // ResizedColumn and the filter editor's Opened/Closed events below, all end in
            // AddFilterMark, either directly or through ReCheckAllFilterMark.
            FlexGridItem.ColumnHeaders.MouseLeave += new System.Windows.Input.MouseEventHandler(ColumnHeaders_MouseLeave);                    // ヘッダマウス移動時(↑外に出た時のハンドラ)
            FlexGridItem.ColumnHeaders.MouseMove += new System.Windows.Input.MouseEventHandler(ColumnHeaders_MouseMove);                      // ヘッダマウス移動時
            FlexGridItem.ColumnHeaders.Loaded += new RoutedEventHandler(ColumnHeaders_Loaded);
            _fGridFilter.EditorClosed += new EventHandler(_fGridFilter_EditorClosed);                                                       // ヘッダフィルタリング画面Closedイベントハンドラ
            _fGridFilter.EditorOpened += new EventHandler(_fGridFilter_EditorOpened);                                                       // ヘッダフィルタリング画面Openedイベントハンドラ
            FlexGridItem.ColumnHeaders.SizeChanged += new SizeChangedEventHandler(ColumnHeaders_SizeChanged);                               // ヘッダ幅の変更ＥＶＴ
            FlexGridItem.ResizedColumn += new EventHandler<CellRangeEventArgs>(FlexGridItem_ResizedColumn);                                 // カラム幅の変更ＥＶＴ
            #endregion
        }

        /// <summary>
        /// Keyboard entry point for Ctrl+C; the grid arrives as sender, so a command routed from
        /// anything that is not a C1FlexGrid is ignored.
        /// </summary>
        private void CellCopyHandler(object sender, ExecutedRoutedEventArgs e)
        {
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = sender as C1.WPF.FlexGrid.C1FlexGrid;
            if (flexGrid == null) { return; }

            //  位置固定カラムにいる場合は何もしない
            if (flexGrid.Selection.Column < _fixColBindNm.Length) { return; }

            if (flexGrid.SelectionMode == SelectionMode.Cell)               //  セルコピー
            {
                // The two mode checks are separate ifs, but the grid has only one SelectionMode at
                // a time, so at most one copy runs; any other mode copies nothing.
                ClipboardCellCopy(flexGrid.Selection.Column, flexGrid.Selection.Row);
            }

            if (flexGrid.SelectionMode == SelectionMode.CellRange)          //  対象セル名列の全変数値コピー
            {
                ClipboardCellRangeCopy(flexGrid.Selection.Column, flexGrid.Selection.Row);
            }
        }

        /// <summary>
        /// Context-menu entry point for copy; it acts on FlexGridItem's current selection, which
        /// the right-click handler has just set, and closes the menu when it is done.
        /// </summary>
        private void CellCopy()
        {
            if (FlexGridItem == null) { return; }

            if (FlexGridItem.SelectionMode == SelectionMode.Cell)               //  セルコピー
            {
                ClipboardCellCopy(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }

            if (FlexGridItem.SelectionMode == SelectionMode.CellRange)          //  対象セル名列の全変数値コピー
            {
                ClipboardCellRangeCopy(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }

            _CellCM.IsOpen = false;
        }

        /// <summary>
        /// Copies one parameter value as text. GetCellParameterInfo maps the grid position to its
        /// ItemParameterEditValue, and nothing is copied when that result is null.
        /// </summary>
        private void ClipboardCellCopy(int iCol, int iRow)
        {
            ItemParameterEditValue editVal = GetCellParameterInfo(iCol, iRow);

            //  READ_ONLY_TYPE_TEXT以外のセルはreturn
            if (editVal != null && !ParameterCommon.CHECK_ReadOnlyType(editVal.EditType))
            {
                // The displayed cell must hold non-empty text, yet the clipboard receives
                // editVal.AxisVal rather than the displayed text, so a formatted display value is
                // not what gets copied.
                if (FlexGridItem[iRow, iCol] != null && !string.IsNullOrEmpty(FlexGridItem[iRow, iCol].ToString()))
                {
                    //  判定正常な時のみクリップボードにコピー
                    if (!editVal.ReadErrFlg)
                    {
                        // Clipboard.SetText replaces whatever the clipboard held; when any check
                        // above fails, the clipboard is left untouched.
                        Clipboard.SetText(editVal.AxisVal.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Copies a whole value column as text, one line per parameter, in the same comma-separated
        /// form that GetPrmCsvItem parses on paste.
        /// </summary>
        private void ClipboardCellRangeCopy(int iCol, int iRow)
        {
            //  SV値表示状態以外でのみ利用可能
            if (FlexGridItem.Columns["ServoVal"].Visible != false)
            {
                return;
            }

            object obj = FlexGridItem.Columns[iCol].Tag;                    //　プロパティ取得
            // The column's Tag is expected to hold that column's list of ItemParameterEditValue;
            // GetParameterCsvData turns it, together with the column index, into the rows to copy.
            List<ItemParameterCsv> csvData = GetParameterCsvData(FlexGridItem.Columns[iCol].Tag as IList<ItemParameterEditValue>, iCol);

            // The result is built by repeated string concatenation, one line per entry in csvData;
            // an empty csvData places an empty string on the clipboard.
            string Str = String.Empty;

            foreach (ItemParameterCsv csvItem in csvData)
            {
                string lineStr = string.Empty;      // 行文字列
                //  パラメータID
                lineStr = csvItem.ParameterId.ToString("X4");
                lineStr += ",";
                //  パラメータ名
                lineStr += csvItem.ParameterName;
                lineStr += ",";
                //  axis値
                lineStr += csvItem.axisVal;
                lineStr += ",";
                //  単位
                lineStr += csvItem.Unit;
                // Each line, including the last, ends in CRLF; for example ID 26 with name N,
                // value 5 and unit U becomes "001A,N,5,U" followed by CRLF.
                lineStr += "\r\n";
                Str += lineStr;
            }

            Clipboard.SetText(Str);
        }

        /// <summary>
        /// Keyboard entry point for Ctrl+V; it mirrors CellCopyHandler, with the same sender check
        /// and the same fixed-column guard.
        /// </summary>
        private void CellPasteHandler(object sender, ExecutedRoutedEventArgs e)
        {
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = sender as C1.WPF.FlexGrid.C1FlexGrid;
            if (flexGrid == null) { return; }

            //  位置固定カラムにいる場合は何もしない
            if (flexGrid.Selection.Column < _fixColBindNm.Length) { return; }

            // As with copy, the single grid mode means only one of these branches can run.
            if (flexGrid.SelectionMode == SelectionMode.Cell)               //  セル貼り付け
            {
                ClipboardCellPaste(flexGrid.Selection.Column, flexGrid.Selection.Row);
            }

            if (flexGrid.SelectionMode == SelectionMode.CellRange)          //  対象セル名列の全変数値貼り付け
            {
                ClipboardCellRangePaste(flexGrid.Selection.Column, flexGrid.Selection.Row);
            }
        }

        /// <summary>
        /// Context-menu entry point for paste; it uses FlexGridItem's current selection and closes
        /// the menu afterwards.
        /// </summary>
        private void CellPaste()
        {
            if (FlexGridItem == null) { return; }

            if (FlexGridItem.SelectionMode == SelectionMode.Cell)               //  セル貼り付け
            {
                ClipboardCellPaste(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }

            if (FlexGridItem.SelectionMode == SelectionMode.CellRange)          //  対象セル名列の全変数値貼り付け
            {
                ClipboardCellRangePaste(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }

            _CellCM.IsOpen = false;
        }

        /// <summary>
        /// Pastes one clipboard value into a cell. It goes through the grid's normal editor rather
        /// than writing the data directly, so the edit handlers registered in SetGridInit run on
        /// the pasted value.
        /// </summary>
        private void ClipboardCellPaste(int iCol, int iRow)
        {
            ItemParameterEditValue editVal = GetCellParameterInfo(iCol, iRow);

            //  READ_ONLY_TYPE_TEXT以外のセルはreturn
            if (editVal != null && !ParameterCommon.CHECK_ReadOnlyType(editVal.EditType) )
            {
                // The same eligibility checks as ClipboardCellCopy apply: known parameter,
                // editable type, non-empty display and no read error.
                if (FlexGridItem[iRow, iCol] != null && !string.IsNullOrEmpty(FlexGridItem[iRow, iCol].ToString()))
                {
                    //  判定正常な時のみ貼り付け
                    if (!editVal.ReadErrFlg)
                    {
                        string PasteVal = String.Empty;
                        PasteVal = Clipboard.GetText();
                        uint res;
                        // Only unsigned integer text is accepted; "42" parses, while "-5", "1.5",
                        // "0x2A" or text with a trailing line break fail, and then nothing is
                        // pasted.
                        if (uint.TryParse(PasteVal, out res))
                        {
                            // The raw number is converted into the text the cell editor expects,
                            // based on the parameter and the current unit-display flag; an empty
                            // result cancels the paste.
                            PasteVal = _observableParameterModel.GetConvertPasteVal(editVal, res, _RefUnitSelectedFlg);

                            if (!string.IsNullOrEmpty(PasteVal))
                            {
                                // The edit is queued on the dispatcher instead of running inline,
                                // so it starts after the current input or menu command has
                                // finished being processed.
                                FlexGridItem.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    // Setting KeyActionEnter to StartEdit changes the grid's
                                    // Enter-key behaviour and is not restored afterwards.
                                    // StartEditing(true, ...) opens the editor on the target cell,
                                    // and ActiveEditor is null when no editor opened.
                                    FlexGridItem.KeyActionEnter = KeyAction.StartEdit;
                                    FlexGridItem.StartEditing(true, iRow, iCol);

                                    var edit = FlexGridItem.ActiveEditor;
                                    if (edit == null) { return; }

                                    // ClassNo 0 cells use one of three numeric editors, two of
                                    // them matched by exact type and one wrapped in a Border;
                                    // other ClassNo values use a combo box inside a Border. An
                                    // editor that matches none of these is still finished, but
                                    // without the pasted text.
                                    if (editVal.ClassNo == 0)
                                    {
                                        if (edit.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                                        {
                                            ParaGridAxisNumberEditCells ctrl = edit as ParaGridAxisNumberEditCells;
                                            if (ctrl == null) { return; }
                                            // Only the editor's text box is changed here; the
                                            // converted value is committed by the FinishEditing
                                            // call below.
                                            ctrl._txtVal.Text = PasteVal;
                                        }
                                        else if (edit.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                                        {
                                            ParaGridAxisNibbleEditCells ctrl = edit as ParaGridAxisNibbleEditCells;
                                            if (ctrl == null) { return; }
                                            ctrl._txtVal.Text = PasteVal;
                                        }else if(edit  is Border && (edit as System.Windows.Controls.Border).Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                                        {
                                            ParaGridAxisDecEditCells ctrl = ((edit as System.Windows.Controls.Border).Child as ParaGridAxisDecEditCells);
                                            if (ctrl == null) { return; }
                                            ctrl.Text = PasteVal;
                                        }
                                    }
                                    else
                                    {
                                        // Setting the combo box Text to the converted string
                                        // relies on that text matching one of the combo box's
                                        // entries.
                                        if (edit is Border && (edit as System.Windows.Controls.Border).Child.GetType().Equals(typeof(C1.WPF.FlexGrid.C1FlexComboBox)))
                                        {
                                            C1.WPF.FlexGrid.C1FlexComboBox ctrl = ((edit as System.Windows.Controls.Border).Child as C1.WPF.FlexGrid.C1FlexComboBox);
                                            if (ctrl == null) { return; }
                                            ctrl.Text = PasteVal;
                                        }
                                    }

                                    // FinishEditing ends the edit and commits the text that was
                                    // placed in the editor.
                                    FlexGridItem.FinishEditing();
                                }));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pastes CRLF-separated lines onto the selected column. It parses every clipboard line
        /// into ItemParameterCsv records and hands the whole list to SetCSVCopyVal inside a
        /// progress window.
        /// </summary>
        private void ClipboardCellRangePaste(int iCol, int iRow)
        {
            uint headerComponentId = 0;
            List <ItemParameterCsv> prmCsvDatas = new List<ItemParameterCsv>();

            //　対象カラムが属するFuncIndex,ComponentNoを取得
            if (FlexGridItem.Columns["ServoVal"].Visible == false && GetHeaderComponentId(out headerComponentId))
            {
                string bufString = Clipboard.GetText();

                string[] LinetoString = { "\r\n" };
                // StringSplitOptions.None keeps empty pieces, so text ending in CRLF yields a
                // final empty line; that line and any other line GetPrmCsvItem rejects are simply
                // not added.
                string[] lineData = bufString.Split(LinetoString, StringSplitOptions.None);
                foreach (string line in lineData)
                {
                    ItemParameterCsv prmCsvInfo = new ItemParameterCsv();
                    if (GetPrmCsvItem(line, out prmCsvInfo))
                    {
                        prmCsvDatas.Add(prmCsvInfo);
                    }
                }

                //　PWオープン
                _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                _pwService.ShowProgressWindow();

                // The target list comes from the selected column's Tag; this is the same column as
                // iCol, because both callers pass Selection.Column.
                SetCSVCopyVal(FlexGridItem.Columns[FlexGridItem.Selection.Column].Tag as IList<ItemParameterEditValue>, prmCsvDatas, headerComponentId, false);
            }

            //　PWクローズ
            _pwService.CloseProgressWindow(1);
        }
        /// <summary>
        /// グリッドのカラムのサイズが変更されたら
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_ResizedColumn(object sender, C1.WPF.FlexGrid.CellRangeEventArgs e)
        {
            // ヘッダフィルタ状態出力
            ReCheckAllFilterMark();
        }

        /// <summary>
        /// A change in header size can move header cells, so the filter marks are checked again
        /// after layout.
        /// </summary>
        private void ColumnHeaders_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            ReCheckAllFilterMark();
        }

        /// <summary>
        /// Opening the filter editor also triggers the deferred re-check.
        /// </summary>
        private void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }
        /// <summary>
        /// フィルタ編集画面クローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            ReCheckAllFilterMark();
        }
        /// <summary>
        /// ロードされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnHeaders_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs when the header panel loads; it returns early when the grid is gone or the
            // panel has fewer than two children, meaning the header cells have not been created
            // yet.
            if (FlexGridItem == null) { return; }

            // ヘッダ部取得
            GridPanel cheader = FlexGridItem.ColumnHeaders;
            if (cheader != null && cheader.Children.Count < 2) { return; }

            // The foreach casts every header child to Border, so it assumes the header panel
            // contains only Border elements.
            foreach (System.Windows.Controls.Border obj in this.FlexGridItem.ColumnHeaders.Children)
            {
                if (obj != null)
                {
                    var border = obj;
                    if (border != null)
                    {
                        var grid = border.Child as System.Windows.Controls.Grid;
                        if (grid != null)
                        {
                            var img = grid.Children.OfType<Image>().FirstOrDefault();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tracks the header column under the mouse in _ColumPositon so that both the column just
        /// left and the column now hovered are refreshed.
        /// </summary>
        private void ColumnHeaders_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (FlexGridItem == null) { return; }

            // ヘッダ部取得
            GridPanel cheader = FlexGridItem.ColumnHeaders;
            // Returns early when the header panel has fewer than two children, meaning the header
            // cells have not been created yet.
            if (cheader != null && cheader.Children.Count < 2) { return; }

            HitTestInfo hitTestInfo = FlexGridItem.HitTest(e);

            if (hitTestInfo != null)
            {
                // When the hovered column changes, the previous one is refreshed first; moving
                // from column 2 to column 3 calls AddFilterMark(2), then AddFilterMark(3), and
                // stores 3.
                if (this._ColumPositon > -1 && this._ColumPositon != hitTestInfo.Column)
                {
                    this.AddFilterMark(this._ColumPositon);
                }

                if (hitTestInfo.Column > -1)
                {
                    this.AddFilterMark(hitTestInfo.Column);
                }

                // A hit outside any column stores -1, so the next move refreshes only the new
                // column.
                this._ColumPositon = hitTestInfo.Column;
            }
        }

        /// <summary>
        /// When the mouse leaves the header, a hit still on a column refreshes just that column;
        /// otherwise every column is passed to AddFilterMark.
        /// </summary>
        private void ColumnHeaders_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (FlexGridItem == null) { return; }

            // ヘッダ部取得
            GridPanel cheader = FlexGridItem.ColumnHeaders;
            if (cheader != null && cheader.Children.Count < 2) { return; }

            HitTestInfo hitTestInfo = FlexGridItem.HitTest(e);

            if (hitTestInfo != null)
            {
                if (hitTestInfo.Column > -1)
                {
                    this.AddFilterMark(hitTestInfo.Column);
                    return;
                }
            }

            for (int i = 0; i < FlexGridItem.Columns.Count; i++)
            {
                this.AddFilterMark(i);
            }
        }

        /// <summary>
        ///         フィルタアイコンの追加
        /// </summary>
        /// <param name="col">指定列</param>
        private void AddFilterMark(int col)
        {
            // Guards against an index past the last column; negative indexes are rejected a few
            // lines below.
            if (FlexGridItem == null || FlexGridItem.Columns.Count <= col) { return; }

            ColumnFilter columnFilter = null;

            columnFilter = this._fGridFilter.GetColumnFilter(FlexGridItem.Columns[col]);
            // Columns without a filter, or whose filter type is None, are skipped; with the setup
            // in SetGridInit, that leaves only the parameter-name column.
            if (columnFilter == null || columnFilter.FilterType == FilterType.None) { return; }

            // ヘッダ部取得
            GridPanel cheader = FlexGridItem.ColumnHeaders;

            // The header cell is looked up by position in the header panel's Children, so this
            // assumes those children line up one-to-one with column indexes.
            if (col < 0 || cheader.Children.Count < col + 1) { return; }

            var column1HeaderBoard = cheader.Children[col] as System.Windows.Controls.Border;

            if (column1HeaderBoard != null)
            {
                var grid = column1HeaderBoard.Child as System.Windows.Controls.Grid;
                if (grid != null)
                {
                    var img = grid.Children.OfType<Image>().FirstOrDefault();
                }
            }
        }

        /// <summary>
        ///         フィルタアイコンの再チェック
        /// </summary>
        private void ReCheckAllFilterMark()
        {
            // Defers the filter-mark check to Loaded priority on the dispatcher, so it runs after
            // pending layout work from a resize or a filter editor change.
            if (FlexGridItem == null) { return; }

            FlexGridItem.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The grid is checked again inside the callback because it may have been
                    // cleared between queuing and execution.
                    if (FlexGridItem == null) { return; }

                    // Only the parameter-name column is checked, since it is the only column given
                    // a filter. The surrounding try/catch discards any exception, including one
                    // from a missing column lookup.
                    this.AddFilterMark(FlexGridItem.Columns["DispParameterName"].Index);
                }
                catch
                {
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded, null);
        }
        #endregion

    }
}
