/*
 * Builds the parameter edit grid and gives it clipboard copy and paste for a single cell or a
 * whole column. SetGridInit creates a new C1FlexGrid in FlexGridItem and sets up its header rows,
 * fixed columns, filters, merging and context menu. It binds Ctrl+C and Ctrl+V as routed commands
 * and adds a right-click handler that picks the selection mode. Both the menu path
 * (CellCopy/CellPaste) and the key path (CellCopyHandler/CellPasteHandler) branch on that mode. In
 * Cell mode, one value moves through the clipboard as plain text. In CellRange mode, entered by
 * right-clicking a column header, the column is copied as comma-separated lines and pasted back by
 * parameter ID. The handlers read FlexGridItem, _CellCM and the selection, so SetGridInit must run
 * before any of them.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.ParaGridCellFactorys;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;       // SolidColorBrush
using System.Windows.Input;
using Image = System.Windows.Controls.Image;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Documents;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// パラメータ一覧 表示ビューのバインド用ViewModel
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// Each call replaces FlexGridItem with a fresh grid. Every binding, handler and filter
        /// below is attached to that new instance, and the right-click lambda captures the local
        /// _FlexGridItem as well as reading the FlexGridItem property.
        /// </summary>
        private void SetGridInit()
        {
            FlexGridItem = new C1FlexGrid();
            C1FlexGrid _FlexGridItem = FlexGridItem;

            _FlexGridItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Single-cell selection is the default. The right-click handler switches to CellRange
            // for header clicks, and that mode is what sends copy and paste to the column-range
            // methods.
            _FlexGridItem.SelectionMode = SelectionMode.Cell;
            _FlexGridItem.ShowSort = false;
            _FlexGridItem.AllowSorting = false;
            _FlexGridItem.AutoGenerateColumns = false;
            _FlexGridItem.HeadersVisibility = HeadersVisibility.Column;
            _FlexGridItem.AllowDragging = C1.WPF.FlexGrid.AllowDragging.None;
            _FlexGridItem.IsReadOnly = false;
            // The grid's built-in clipboard handling is switched off so Ctrl+C and Ctrl+V are
            // handled only by the routed commands bound further down.
            _FlexGridItem.ClipboardCopyMode = ClipboardCopyMode.None;
            _FlexGridItem.ClipboardPasteMode = ClipboardCopyMode.None;

            // Both row brushes get the same colour, so alternating rows look the same.
            _FlexGridItem.RowBackground = _DEFCOL_COLOR;
            _FlexGridItem.AlternatingRowBackground = _DEFCOL_COLOR;

            // This replaces the Left alignment set a few lines above.
            _FlexGridItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            _FlexGridItem.VerticalAlignment = VerticalAlignment.Stretch;

            _FlexGridItem.Background = Brushes.DimGray;
            _FlexGridItem.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0xA3, 0xAE, 0xB9));
            _FlexGridItem.BorderThickness = new Thickness(1);
            _FlexGridItem.GridLinesVisibility = GridLinesVisibility.All;
            _FlexGridItem.ShowMarquee = true;

            _FlexGridItem.GridLinesBrush = Brushes.LightSteelBlue;
            _FlexGridItem.HeaderGridLinesBrush =
                    new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0x9E, 0xB6, 0xCE));

            // ヘッダーの設定
            GridPanel cp = _FlexGridItem.ColumnHeaders;
            // The header texts below are written to rows 0 and 1, and also to row 2 in SVMs mode,
            // so the header panel must hold that many rows once these adds are done.
            cp.Rows.Add(new Row());
            // 2023/06/21 Normal 対策 Start
            if (_interprocComService.AppExecMode == AppExecMode.SVMs) {
                // The right-click handler finds this extra SVMs header row by the exact tag string
                // "ctrlRow", so the tag and that lookup must stay the same.
                Row _row2 = new Row();
                _row2.Tag = "ctrlRow";
                cp.Rows.Add(_row2);
            }
            // 2023/06/21 Normal 対策 End
            for (int _cnt = 0; _cnt < _fixColBindNm.Length; _cnt++)
            {
                // One fixed column is made per entry of _fixColBindNm. _fixColWidth,
                // _fixHeaderNm_Up and _fixHeaderNm_Dn are indexed with the same counter, so each
                // must have at least that many entries.
                Column setCol = new Column();

                // とりあえずDataContext(IList<ItemParameterEditValue>) String をバインドパスとする
                setCol.Binding = new System.Windows.Data.Binding(_fixColBindNm[_cnt]);
                setCol.Header = " ";     // ヘッダー行は2行あるのでここは何もしない
                setCol.Width = new GridLength(_fixColWidth[_cnt], GridUnitType.Pixel);

                setCol.Background = _FIXCOL_COLOR;
                setCol.Foreground = Brushes.Black;
                // Fixed columns are read-only. Both copy/paste key handlers also refuse any
                // selection whose column index is below _fixColBindNm.Length.
                setCol.IsReadOnly = true;

                cp.Columns.Add(setCol);
            }

            for (int _cnt = 0; _cnt < _fixColBindNm.Length; _cnt++)
            {
                // ヘッダーの設定
                cp[0, _cnt] = _fixHeaderNm_Up[_cnt];
                // The upper label goes in header row 0 and the lower label in row 1. In SVMs mode
                // the lower label is repeated in the tagged extra row.
                cp[1, _cnt] = _fixHeaderNm_Dn[_cnt];
                // 2023/06/21 Normal対策 Start
                if (_interprocComService.AppExecMode == AppExecMode.SVMs) {
                    cp[2, _cnt] = _fixHeaderNm_Dn[_cnt];
                }
                // 2023/06/21 Normal対策 End
            }

            // サーボ値　桁は右寄せ
            _FlexGridItem.Columns["ServoVal"].HorizontalAlignment = HorizontalAlignment.Right;

            // データ領域のセルスタイル
            _gridCell = new ParameterGridBaseCell(_HeaderItem, _container);

            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            _gridCell.RefUnitSelectedFlg = _RefUnitSelectedFlg;
            _gridCell.SelectNoDataStr = _Select_NoData;
            _gridCell.CopyCheckBoxDispFlg = false;
            // The cell factory gets a reference back to this view model.
            _gridCell._parameterEditGridVM = this;  // 自分自身を渡す

            // セルのコンテキストメニュー
            _CellCM = new ContextMenu();

            // Each menu item binds its header, enabled state and command to an ItemCellContextMenu
            // object. That object is also kept in _CellContextMenuItem, so the text, enabled flag
            // or command can be changed later through the bindings.
            MenuItem mi = new MenuItem();
            _CellContextMenuItem = new ObservableCollection<ItemCellContextMenu>();
            ItemCellContextMenu tmpItemCellContextMenu = new ItemCellContextMenu();
            tmpItemCellContextMenu.ID = MenuItemID.CellMenu_Copy;
            tmpItemCellContextMenu.MenuNm = _resourceService.GetResourceString(_resxName, "CONTEXT_MENU_COPY");
            tmpItemCellContextMenu.MenuEnabled = true;
            // The Copy entry runs CellCopy, which works from FlexGridItem's current selection
            // because no sender is passed.
            tmpItemCellContextMenu.MenuCommand = new DelegateCommand(CellCopy);

            mi.SetBinding(MenuItem.HeaderProperty, new System.Windows.Data.Binding("MenuNm") { Source = tmpItemCellContextMenu });
            mi.SetBinding(MenuItem.IsEnabledProperty, new System.Windows.Data.Binding("MenuEnabled") { Source = tmpItemCellContextMenu });
            mi.SetBinding(MenuItem.CommandProperty, new System.Windows.Data.Binding("MenuCommand") { Source = tmpItemCellContextMenu });

            _CellContextMenuItem.Add(tmpItemCellContextMenu);
            _CellCM.Items.Add(mi);

            mi = new MenuItem();
            tmpItemCellContextMenu = new ItemCellContextMenu();
            tmpItemCellContextMenu.ID = MenuItemID.CellMenu_Paste;
            tmpItemCellContextMenu.MenuNm = _resourceService.GetResourceString(_resxName, "CONTEXT_MENU_PASTE");
            tmpItemCellContextMenu.MenuEnabled = true;
            tmpItemCellContextMenu.MenuCommand = new DelegateCommand(CellPaste);
            
            mi.SetBinding(MenuItem.HeaderProperty, new System.Windows.Data.Binding("MenuNm") { Source = tmpItemCellContextMenu });
            mi.SetBinding(MenuItem.IsEnabledProperty, new System.Windows.Data.Binding("MenuEnabled") { Source = tmpItemCellContextMenu });
            mi.SetBinding(MenuItem.CommandProperty, new System.Windows.Data.Binding("MenuCommand") { Source = tmpItemCellContextMenu });
            
            _CellContextMenuItem.Add(tmpItemCellContextMenu);
            _CellCM.Items.Add(mi);
            // The menu is handed to the cell factory instead of being set on the grid here. The
            // right-click handler hands it over again after each click.
            _gridCell._CellContextMenu = _CellCM;

            // Ctrl+C is bound as a routed command on the grid. CellCopyHandler receives the grid
            // as sender and uses that object's selection.
            RoutedCommand cellCopyCommand = new RoutedCommand("CellCopy", typeof(C1FlexGrid));
            cellCopyCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control, "CellCopy"));
            _FlexGridItem.CommandBindings.Add(new CommandBinding(cellCopyCommand, CellCopyHandler));
            
            RoutedCommand cellPasteCommand = new RoutedCommand("CellPaste", typeof(C1FlexGrid));
            cellPasteCommand.InputGestures.Add(new KeyGesture(Key.V, ModifierKeys.Control, "CellPaste"));
            _FlexGridItem.CommandBindings.Add(new CommandBinding(cellPasteCommand, CellPasteHandler));

            // On right-click, the handler hit-tests the click and closes the menu. It then either
            // selects a whole column (a header row below the top one) or selects the single
            // clicked cell, and updates the CSV import/export menu flags.
            _FlexGridItem.MouseRightButtonDown += (s, e) =>
            {
                if (FlexGridItem == null)
                {
                    return;
                }

                HitTestInfo _htInfo = FlexGridItem.HitTest(e);
                _CellCM.IsOpen = false;

                // A click outside any cell, where the row or column is negative, changes neither
                // the selection nor the mode.
                if (_htInfo.Column < 0 || _htInfo.Row < 0)
                {
                    return;
                }

                // 列ヘッダー領域（2行目以降）の場合は列全体を選択する
                if (_htInfo.CellType.Equals(CellType.ColumnHeader) && _htInfo.Row > 0)
                {
                    // _CompareFlg：　パラメータ比較機能の時
                    if (_CompareFlg != 0)
                    {
                        // While the compare mode flag is non-zero, header clicks select nothing,
                        // so CellRange mode cannot be entered from here.
                        return;
                    }

                    // 2023/06/21 Normal対策 Start
                    Row ctrlRow = _FlexGridItem.ColumnHeaders.Rows.FirstOrDefault(
                          x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));
                    // With the tagged control row visible in SVMs mode, a click on any other
                    // header row selects a column only when _ValSelectedFlg is 1. For example,
                    // with the control row at index 2, a click on row 1 while _ValSelectedFlg is 0
                    // returns here.
                    if (_interprocComService.AppExecMode == AppExecMode.SVMs && ctrlRow !=null && _htInfo.Row != ctrlRow.Index && ctrlRow.Visible == true) {
                        // コントローラー行以外の場合は表示値の種別によって何もしない
                        if ( _ValSelectedFlg != 1 )
                            return;
                    }
                    // 2023/06/21 Normal対策 End
                    // コントローラの場合はコピー、貼り付けは何もしない
                    if (FlexGridItem.Columns[_htInfo.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                    {
                        return;
                    }

                    // Switching to CellRange is what makes the copy and paste entry points call
                    // the range methods. The else branch switches back to Cell.
                    _FlexGridItem.SelectionMode = SelectionMode.CellRange;
                    // 1行目から最終行までCell選択
                    int lastRow = _FlexGridItem.Rows.Count - 1;

                    int firstCol = _htInfo.CellRange.Column;
                    int lastCol = firstCol;

                    _HeaderClickFlg = 1;
                    // The whole column is selected from the first to the last data row. For
                    // example, with 120 rows and a click over column 7, the range is (0,7) to
                    // (119,7). _HeaderClickFlg is set before Select, so the selection events this
                    // raises can already read it.
                    _FlexGridItem.Select(0, firstCol, lastRow, lastCol, false);

                    // 2023/06/21 各パラメータ表示/非表示で Start
                    MenuEnabled.FileImportCsv = true;
                    MenuEnabled.FileExportCsv = true;
                    // 2023/06/21 各パラメータ表示/非表示で End
                }
                else
                {
                    // An ordinary cell click goes back to single-cell mode and selects exactly the
                    // clicked cell.
                    _FlexGridItem.SelectionMode = SelectionMode.Cell;
                    int _htInfoRow = _htInfo.Row;
                    _FlexGridItem.Select(_htInfoRow, _htInfo.Column, true);

                    if (_htInfo.Column > -1)
                    {
                        // コントローラ列選択したときはファイルメニューを無効にする
                        if (_interprocComService.AppExecMode == AppExecMode.SVMs && FlexGridItem.Columns[_htInfo.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                        {
                            MenuEnabled.FileImportCsv = false;
                            MenuEnabled.FileExportCsv = false;
                        }
                        else
                        {
                            MenuEnabled.FileImportCsv = true;
                            MenuEnabled.FileExportCsv = true;
                        }
                    }
                }
                // The menu is closed again and handed to the cell factory on every path that gets
                // this far.
                _CellCM.IsOpen = false;
                _gridCell._CellContextMenu = _CellCM;
                return;
            };
            _FlexGridItem.CellFactory = _gridCell;
            // The filter works on the grid itself, not through a collection view, because
            // UseCollectionView is false.
            _fGridFilter = new C1.WPF.FlexGrid.C1FlexGridFilter(FlexGridItem);
            _fGridFilter.UseCollectionView = false;


            //　フィルタの設定を取得
            ColumnFilter _f1 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["DispParameterName"]);
            ColumnFilter _f2 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["DispSafetyLock"]);
            ColumnFilter _f3 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["DispUserConstant"]);
            ColumnFilter _f4 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["DispUnit"]);
            ColumnFilter _f5 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["ServoVal"]);
            ColumnFilter _f6 = _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["CompValFlg"]);

            // フィルタ種別の設定
            _f1.FilterType = FilterType.Both;
            _f2.FilterType = FilterType.None;
            _f3.FilterType = FilterType.None;
            _f4.FilterType = FilterType.None;
            _f5.FilterType = FilterType.None;

            // CompValFlg列は比較値に差分があるか判定するフラグ列。
            _f6.ValueFilter.Values = new object[] { 0 };

            _fGridFilter.GetColumnFilter(_FlexGridItem.Columns["CustomizeVal"]);

            // In SVMs mode, a custom merge manager decides merging across the whole grid.
            // Otherwise only header merging is enabled: header row 0 and the columns listed in
            // _fixColMerge.
            if (_interprocComService.AppExecMode == AppExecMode.SVMs)
            {
                _FlexGridItem.AllowMerging = AllowMerging.All;
                _FlexGridItem.MergeManager = new ParaGridMergeManagerForMPE(_componentService, this);
            }
            else
            {

                _FlexGridItem.AllowMerging = AllowMerging.ColumnHeaders | AllowMerging.None;
                cp.Rows[0].AllowMerging = true;
                for (int _cnt = 0; _cnt < _fixColMerge.Length; _cnt++)
                {
                    cp.Columns[_fixColMerge[_cnt]].AllowMerging = true;
                }
            }

            // 編集不可のセルは常に左端に Frozenしておく
            _FlexGridItem.FrozenColumns = _fixColBindNm.Length;

            // 初期状態で非表示の列
            for (int _cnt = 0; _cnt < _fixColInitNoVisible.Length; _cnt++)
            {
                // _fixColInitNoVisible holds column indexes, not names, so it must match the order
                // in which the fixed columns were added above.
                cp.Columns[_fixColInitNoVisible[_cnt]].Visible = false;
            }

            // The selection events fire during the Select calls in the right-click handler. This
            // is why _HeaderClickFlg is set before those calls.
            _FlexGridItem.SelectionChanging += new EventHandler<CellRangeEventArgs>(FlexGridItem_SelectionChanging);
            _FlexGridItem.SelectionChanged += new EventHandler<C1.WPF.FlexGrid.CellRangeEventArgs>(FlexGridItem_SelectionChanged);

            //  フレキシブルの左マウスボタンプッシュダウン
            _FlexGridItem.PreviewMouseLeftButtonDown += FlexGridItem_PreviewMouseLeftButtonDown;

            //  フレキシブルの マウスレイアウト更新
            _FlexGridItem.LayoutUpdated += FlexGridItem_LayoutUpdated;

            // フレキシブルの編集前準備
            _FlexGridItem.PrepareCellForEdit += FlexGridItem_PrepareCellForEdit;

            // フレキシブルの編集開始
            _FlexGridItem.BeginningEdit += FlexGridItem_BeginningEdit;

            // フレキシブルの編集中
            _FlexGridItem.CellEditEnding += FlexGridItem_CellEditEnding;
            // The paste methods finish editing through FinishEditing, so pasted values also go
            // through these edit-end handlers.
            _FlexGridItem.CellEditEnded += FlexGridItem_CellEditEnded;

            _FlexGridItem.KeyUp += FlexGridItem_KeyUp;
            _FlexGridItem.PreviewKeyDown += FlexGridItem_PreviewKeyDown;

            // カラムヘッダーのフィルタマークチェック
            _fGridFilter.FilterApplied += _fGridFilter_FilterApplied;

            // _FlexGridItemのみ
            _FlexGridItem.ColumnHeaders.MouseLeave += ColumnHeaders_MouseLeave;
            _FlexGridItem.ColumnHeaders.MouseMove += ColumnHeaders_MouseMove;
            _FlexGridItem.ColumnHeaders.Loaded += ColumnHeaders_Loaded;
            _fGridFilter.EditorClosed += _fGridFilter_EditorClosed;
            _fGridFilter.EditorOpened += _fGridFilter_EditorOpened;
            _FlexGridItem.ColumnHeaders.SizeChanged += ColumnHeaders_SizeChanged;
            _FlexGridItem.ResizedColumn += FlexGridItem_ResizedColumn;
        }

        /// <summary>
        /// The Ctrl+C path refuses fixed columns by the selection's column index, then branches on
        /// the selection mode. Any mode other than Cell or CellRange copies nothing.
        /// </summary>
        private void CellCopyHandler(object sender, ExecutedRoutedEventArgs e)
        {
            C1FlexGrid _flexGrid = sender as C1FlexGrid;
            if (_flexGrid == null)
            {
                return;
            }

            // 固定列の場合は、コピペ出来ないので
            if (_flexGrid.Selection.Column < _fixColBindNm.Length)
            {
                return;
            }

            if (_flexGrid.SelectionMode == SelectionMode.Cell)
            {
                ClipboardCellCopy(_flexGrid.Selection.Column, _flexGrid.Selection.Row);
            } 
            else if (_flexGrid.SelectionMode == SelectionMode.CellRange)
            {
                ClipboardCellRangeCopy(_flexGrid.Selection.Column, _flexGrid.Selection.Row);
            }
            return;
        }

        /// <summary>
        /// The context-menu path uses FlexGridItem's selection and closes the menu once the copy is
        /// done.
        /// </summary>
        private void CellCopy()
        {
            if (FlexGridItem == null)
            {
                return;
            }

            if (FlexGridItem.SelectionMode == SelectionMode.Cell)
            {
                ClipboardCellCopy(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }
            else if (FlexGridItem.SelectionMode == SelectionMode.CellRange)
            {
                ClipboardCellRangeCopy(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }
            _CellCM.IsOpen = false;
            return;
        }

        /// <summary>
        /// Copyを実行する
        /// </summary>
        /// <param name="iCol">カラム番号</param>
        /// <param name="iRow">行番号</param>
        private void ClipboardCellCopy(int iCol, int iRow)
        {
            // Nothing reaches the clipboard when the cell has no item, its edit type is read-only,
            // its displayed value is empty, or the item has a read error. Otherwise the item's
            // AxisVal is copied as plain text, not the text shown in the cell.
            ItemParameterEditValue _copyParameterValue = GetCellParameterInfo(iCol, iRow);
            if (_copyParameterValue == null || ParameterCommon.CHECK_ReadOnlyType(_copyParameterValue.EditType))
            {
                return;
            }
            if (FlexGridItem[iRow, iCol] == null || string.IsNullOrEmpty(FlexGridItem[iRow, iCol].ToString()))
            {
                return;
            }
            if (_copyParameterValue.ReadErrFlg)
            {
                return;
            }
            Clipboard.SetText(_copyParameterValue.AxisVal.ToString());
        }

        /// <summary>
        /// Range copy does nothing while the ServoVal column is visible. Otherwise it builds CSV
        /// items from the list stored in the selected column's Tag, drops parameters whose grid row
        /// is hidden, and writes one line per remaining parameter.
        /// </summary>
        private void ClipboardCellRangeCopy(int iCol, int iRow)
        {
            if (FlexGridItem.Columns["ServoVal"].Visible == true)
            {
                return;
            }

            List<ItemParameterCsv> _copyCsvData = GetParameterCsvData(FlexGridItem.Columns[iCol].Tag as IList<ItemParameterEditValue>, iCol);
            bool delflg = false;
            // The loop runs over a copy of the list, so removing items from _copyCsvData inside it
            // does not break the enumeration.
            foreach (ItemParameterCsv csv in new List<ItemParameterCsv>(_copyCsvData))
            {
                // Each grid row's DispUserConstant text is turned into a parameter ID and compared
                // with this CSV item. When several rows match, the visibility of the last matching
                // row decides whether the item is dropped.
                foreach (C1.WPF.FlexGrid.Row row in FlexGridItem.Rows)
                {
                    string str = row["DispUserConstant"].ToString();
                    if (str == "－")
                    {
                        continue;
                    }
                    long paramID = 0;
                    var retcode = GetParameterIdRelatedRow(str, out paramID);
                    // A single row whose code is found but is not valid hex stops the whole copy
                    // with a message, and the clipboard is left unchanged.
                    if (retcode == ErrCodeCellRangeCopy.NonNumeric)
                    {
                        string _errMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_CLIPBOARD_COPY_AXIS");
                        _msgboxService.ShowMsg(
                            _errMsg,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Rows with neither a "Pn" nor a "Pc" code are ignored and cannot cause an
                    // item to be dropped.
                    if (retcode == ErrCodeCellRangeCopy.NoHitParamNumber)
                    {
                        continue;
                    }
                    if (csv.ParameterId == paramID)
                    {
                        if (row.IsVisible == false)
                        {
                            // 非表示の行はコピー対象にしない。
                            delflg = true;
                        }
                        else
                        {
                            delflg = false;
                        }
                    }
                }
                if (delflg == true)
                {
                    _copyCsvData.Remove(csv);
                }
            }

            //改行で　区切る
            string strClipboard = string.Empty;
            // Each line is made of the ID as four uppercase hex digits, then the name, value and
            // unit, separated by commas and ended with CRLF. For example, ParameterId 26 becomes
            // "001A,<name>,<value>,<unit>" plus "\r\n". ClipboardCellRangePaste splits the
            // clipboard on that same CRLF.
            foreach (ItemParameterCsv csv in _copyCsvData)
            {
                string strAnalizeMotor = string.Empty;
                strAnalizeMotor = csv.ParameterId.ToString("X4");
                strAnalizeMotor += ",";
                strAnalizeMotor += csv.ParameterName;
                strAnalizeMotor += ",";
                strAnalizeMotor += csv.axisVal;
                strAnalizeMotor += ",";
                strAnalizeMotor += csv.Unit;
                strAnalizeMotor += "\r\n";

                strClipboard += strAnalizeMotor;
            }
            Clipboard.SetText(strClipboard);

            return;
        }

        /// <summary>
        /// This searches first for "Pn" and reads the three characters after it as hex. Only if
        /// "Pn" is absent does it search for "Pc", read two hex characters and add
        /// SAFETY_PARAMETERID_OFFSET. For example, "Pn10A" gives 0x10A = 266. If a text contains
        /// both prefixes, the Pn code wins.
        /// </summary>
        private ErrCodeCellRangeCopy GetParameterIdRelatedRow(string paramData, out long parameterId)
        {
            // Pn + 3桁 又は Pc + 2桁の16進数文字列を探す

            parameterId = 0;
            bool isSafetyParameter = false;

            int find = paramData.IndexOf("Pn");
            int len = "Pn".Length;
            int hexLen = 3;
            if (find == -1)
            {
                find = paramData.IndexOf("Pc");
                len = "Pc".Length;
                hexLen = 2;
                if (find == -1)
                {
                    return ErrCodeCellRangeCopy.NoHitParamNumber;
                }
                isSafetyParameter = true;
            }

            long findVal;
            // NumberStyles.HexNumber allows leading and trailing white space but no "0x" prefix.
            // So "Pn 1A" reads " 1A" as 0x1A, while a non-hex character such as "G" gives
            // NonNumeric.
            if (!long.TryParse(paramData.Substring(find + len, hexLen), NumberStyles.HexNumber, null, out findVal))
            {
                return ErrCodeCellRangeCopy.NonNumeric;
            }

            if (isSafetyParameter)
            {
                // safetyParameter はオフセットを加算する
                findVal += SAFETY_PARAMETERID_OFFSET;
            }

            parameterId = findVal;

            return ErrCodeCellRangeCopy.ErrNone;
        }

        /// <summary>
        /// External Clipboard Paste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellPasteHandler(object sender, ExecutedRoutedEventArgs e)
        {
            C1FlexGrid _flexGrid = sender as C1FlexGrid;
            if (_flexGrid == null)
            {
                return;
            }

            // 固定列の場合は、コピペ出来ないので
            if (_flexGrid.Selection.Column < _fixColBindNm.Length)
            {
                return;
            }

            if (_flexGrid.SelectionMode == SelectionMode.Cell)
            {
                ClipboardCellPaste(_flexGrid.Selection.Column, _flexGrid.Selection.Row);
            }
            else if (_flexGrid.SelectionMode == SelectionMode.CellRange)
            {
                ClipboardCellRangePaste(_flexGrid.Selection.Column, _flexGrid.Selection.Row);
            }
            return;
        }

        /// <summary>
        /// The context-menu paste uses FlexGridItem's selection and closes the menu afterwards.
        /// </summary>
        private void CellPaste()
        {
            if (FlexGridItem == null)
            {
                return;
            }

            if (FlexGridItem.SelectionMode == SelectionMode.Cell)
            {
                ClipboardCellPaste(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }
            else if (FlexGridItem.SelectionMode == SelectionMode.CellRange)
            {
                ClipboardCellRangePaste(FlexGridItem.Selection.Column, FlexGridItem.Selection.Row);
            }
            _CellCM.IsOpen = false;
            return;
        }

        /// <summary>
        /// Pasteを実行する
        /// </summary>
        /// <param name="iCol">カラム番号</param>
        /// <param name="iRow">行番号</param>
        private void ClipboardCellPaste(int iCol, int iRow)
        {
            // Paste is skipped for a missing item, a read-only item, an empty displayed cell or a
            // read-error row. The clipboard text must then parse as a uint: "123" is accepted,
            // while "1.5", "abc" or a hex line copied from a range are not.
            ItemParameterEditValue editVal = GetCellParameterInfo(iCol, iRow);
            if (editVal == null || ParameterCommon.IsReadOnlyParameterItem(editVal))
            {
                // Itemがnullの時 = 範囲外参照
                // 読取専用項目の場合は貼り付けしない
                return;
            }
            if (FlexGridItem[iRow, iCol] == null || string.IsNullOrEmpty(FlexGridItem[iRow, iCol].ToString()))
            {
                return;
            }
            if (editVal.ReadErrFlg)
            {
                // 読込エラー行は読取専用になっているので　貼り付けしない
                return;
            }
            string sPasteVal = Clipboard.GetText();
            uint _value;
            if (!uint.TryParse(sPasteVal, out _value))
            {
                // 数値以外は反映しない
                return;
            }
            // The raw number is turned into the editor's text according to the current unit
            // selection. An empty result means nothing is pasted.
            sPasteVal = _observableParameterModel.GetConvertPasteVal(
                        editVal, _value, _RefUnitSelectedFlg);

            // 編集状態にしてエディターへ値を設定する
            if (!string.IsNullOrEmpty(sPasteVal))
            {
                    // The edit is queued on the dispatcher, so it starts after the current key or
                    // menu handling has returned. The lambda uses the row, column and value that
                    // were current when it was queued.
                    FlexGridItem.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        FlexGridItem.KeyActionEnter = KeyAction.Custom;
                        FlexGridItem.StartEditing(true, iRow, iCol);
                        // If no editor opens for the cell, the lambda returns before
                        // FinishEditing, so no value is written.
                        var elem = FlexGridItem.ActiveEditor;
                        if (elem == null)
                        {
                            return;
                        }

                        // For ClassNo 0 the editor is matched by exact type, so a subclass of
                        // these editor types would not be filled. The decimal editor is found as
                        // the child of a Border, while the other two are the editor element
                        // itself.
                        if (editVal.ClassNo == 0)
                        {
                            // エディターがテキストタイプの場合は設定されている文字列
                            if (elem.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                            {
                                ParaGridAxisNumberEditCells editer = elem as ParaGridAxisNumberEditCells;
                                if (editer == null)
                                {
                                    return;
                                }
                                else
                                {
                                    editer._txtVal.Text = sPasteVal;
                                }
                            }
                            else if (elem.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                            {
                                ParaGridAxisNibbleEditCells editer = elem as ParaGridAxisNibbleEditCells;
                                if (editer == null)
                                {
                                    return;
                                }
                                else
                                {
                                    editer._txtVal.Text = sPasteVal;
                                }
                            }
                            else if (elem is Border
                                && (elem as Border).Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                            {
                                ParaGridAxisDecEditCells editer =
                                                         (elem as Border).Child as ParaGridAxisDecEditCells;
                                if (editer == null)
                                {
                                    return;
                                }
                                else
                                {
                                    editer.Text = sPasteVal;
                                }
                            }
                        }
                        else if (elem is Border
                            && (elem as Border).Child.GetType().Equals(typeof(C1.WPF.FlexGrid.C1FlexComboBox)))
                        {
                            //　エディターがコンボタイプの場合
                            C1.WPF.FlexGrid.C1FlexComboBox editer =
                                                           (elem as Border).Child as C1.WPF.FlexGrid.C1FlexComboBox;
                            if (editer == null)
                            {
                                return;
                            }
                            else
                            {
                                // For ClassNo values other than 0, a combo box editor inside a
                                // Border gets the converted string as its text.
                                editer.Text = sPasteVal;
                            }
                        }
                        // FinishEditing still runs when no editor type matched, and then ends the
                        // edit with the editor's existing text.
                        FlexGridItem.FinishEditing(); //バリデーションとか必要なのよ
                        return;
                    }), null);
            }

            return;
        }

        /// <summary>
        /// Enter Paste
        /// </summary>
        /// <param name="iCol"></param>
        /// <param name="iRow"></param>
        private void ClipboardCellRangePaste(int iCol, int iRow)
        {
            // _ProcessRunningFlg stays true for the whole range paste. The paste itself runs only
            // while ServoVal is hidden and a header component ID is found.
            uint paraCompId = 0;
            List<ItemParameterCsv> csvData = new List<ItemParameterCsv>();
            _ProcessRunningFlg = true;

            if (FlexGridItem.Columns["ServoVal"].Visible == false && GetHeaderCompornentId(out paraCompId))
            {
                string clipBoard = Clipboard.GetText();
                // Splitting on CRLF with None keeps the empty string after a final CRLF, as in
                // text from the range copy. That piece, like every other line, is kept only if
                // GetPrmCsvItem accepts it.
                string[] rowParam = clipBoard.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                foreach (string sParam in rowParam)
                {
                    ItemParameterCsv tmpCsv = new ItemParameterCsv();
                    if (GetPrmCsvItem(sParam, out tmpCsv))
                    {
                        csvData.Add(tmpCsv);
                    }
                }
                //生成
                _pwService.CreateProgressWindow(
                   ProgressType.PC,
                   "",
                   false,
                   false,
                   false
                   );

                //表示
                _pwService.ShowProgressWindow();

                // The target list comes from the Tag of the current selection's column, not from
                // the iCol argument. Both callers pass that same selection anyway.
                SetCSVCopyVal(FlexGridItem.Columns[FlexGridItem.Selection.Column].Tag as IList<ItemParameterEditValue>, csvData, paraCompId, false);
            }
            // CloseProgressWindow and the reset of _ProcessRunningFlg run whether or not the
            // guarded block above ran.
            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// After a column resize, the header filter marks are checked again.
        /// </summary>
        private void FlexGridItem_ResizedColumn(object sender, CellRangeEventArgs e)
        {
            ReCheckAllFilterMark();
        }

        private void ColumnHeaders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // ウインドやタブの表示/非表示で何度もSizeChangedが来るので、フィルター記号の再チェック
            ReCheckAllFilterMark();
        }

        private void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            // フィルターを開いた場合
            ReCheckAllFilterMark();
        }

        private void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            // フィルターを閉じた場合
            ReCheckAllFilterMark();
        }

        /// <summary>
        /// When the header panel loads, every header cell that holds an Image inside a Grid is
        /// reset to the "filter off" image. The reset is skipped while the panel has fewer than two
        /// children.
        /// </summary>
        private void ColumnHeaders_Loaded(object sender, RoutedEventArgs e)
        {
            if (FlexGridItem == null)
                return;     // 無いとは思うけど

            GridPanel _grdPanel = FlexGridItem.ColumnHeaders;
            if (_grdPanel != null)
            {
                if (_grdPanel.Children.Count < 2)
                {
                    return;
                }
            }

            // ここで ColumnHeaders にあるフィルターマークを設定する
            foreach (Border child in FlexGridItem.ColumnHeaders.Children)
            {
                // Grid 以外取る
                if (child == null)
                    continue;
                if (!(child.Child is Grid))
                    continue;

                // フィルターマーク（Image）を置いてるGrid
                Grid _grd = child.Child as Grid;

                // Only the first Image in each header Grid is changed.
                Image _img = System.Linq.Enumerable.OfType<Image>(_grd.Children).FirstOrDefault();

                // フィルターマークにはOffイメージを置く。
                if (_img != null)
                    _img.Source = GetImageSource(_FILTER_OFF_MARK);
            }
        }
    }
}
