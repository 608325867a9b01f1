/*
 * Builds and maintains the FlexGrid layouts for table editing, one grid per frame and table held
 * in _flexGridItem. Setup runs in two stages. InitFlexGrid_ColumnLayout or InitFlexGrid_RowLayout
 * first prepares the header panel. SetTableEditData then walks every frame and table: it creates
 * or reads tagged columns for each axis entry, copies edit values into the ParameterData rows
 * through SetAxisVal, binds the grid, writes header labels and selects a first editable cell. The
 * column-header load, mouse, resize and filter handlers act on the grid of the selected frame and
 * table tabs, keeping the filter image in each header cell in step with that column's
 * ColumnFilter.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using static NorroBex.Modules.TableEdit.Models.TableEditModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    /// <summary>
    /// テーブル編集グリッドビューモデルクラス
    /// </summary>
    public partial class TableEditGridViewModel : BindableBase, ITableEditGridViewModel, IDisposable
    {
        /// <summary>
        /// テーブル編集グリッドの列レイアウトを初期化
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        private void InitFlexGrid_ColumnLayout(int frameNo, int tableNo)
        {
            // テーブル情報を取得
            var tmpTableInf = this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            // グリッドを取得
            var tmpFlexGrid = this._flexGridItem[frameNo, tableNo];

            // Only column headers are shown here; adding one Row gives the header panel the second
            // row that SetColumnHeader later fills with sub-column labels under the area labels.
            tmpFlexGrid.HeadersVisibility = HeadersVisibility.Column;
            var tmpCol = tmpFlexGrid.ColumnHeaders;
            tmpCol.Rows.Add(new Row());

            var columnInfs = tmpTableInf._columnsList;
            var columnSize = tmpTableInf._columnsNum;

            var colNum = 0u;
            // 列数を集計する
            for (int i = 0; i < columnSize; i++)
            {
                colNum += columnInfs[i]._num;
            }

            // 軸情報を取得
            var axisInfo = this._observableTableEditModel.DictAxisInfo.FirstOrDefault();

            // カラム数分ループ
            int intCount = 0;
            // objAxis is passed by ref to SetBindColumn for every column, and whatever it holds
            // afterwards becomes that column's Tag, which later code reads as a
            // List<ItemParameterEditValue>.
            object objAxis = new object();
            // intCount runs on across areas, so areas with _num of 2 and 3 give five columns with
            // binding indexes 0 to 4; axisInfo is only the first DictAxisInfo entry, and its
            // AxisIndex is overwritten for each column.
            for (int iArea = 0; iArea < columnSize; iArea++)
            {
                for (int jJikuNum = 0; jJikuNum < columnInfs[iArea]._num; jJikuNum++)
                {
                    // The key for this index is added before its binding name is read on the next
                    // line, so the Binding uses the name for the key just added.
                    axisInfo.Value.AxisIndex = this._observableTableEditModel.AddColumnBindingKey((uint)intCount);

                    string bindingKey = this._observableTableEditModel.GetColumnBindingName((uint)intCount);
                    Column flexColumn = new Column();
                    flexColumn.Binding = new Binding(bindingKey);
                    // A blank header for now; SetColumnHeader writes the real labels into the
                    // header cells by position.
                    flexColumn.Header = " ";
                    flexColumn.Width = new GridLength(150, GridUnitType.Pixel);

                    // Every column starts in _FIXCOL_COLOR; ChangeInitialColColor later repaints
                    // those whose first edit value is not read-only.
                    flexColumn.Background = this._FIXCOL_COLOR;
                    flexColumn.Foreground = Brushes.Black;
                    flexColumn.IsReadOnly = false;

                    // 列方向をバインド
                    this._observableTableEditModel.SetBindColumn(axisInfo.Value.ComponentId, frameNo, tableNo, intCount, ref objAxis);

                    flexColumn.Tag = objAxis;

                    tmpCol.Columns.Add(flexColumn);

                    intCount++;
                }
            }
        }

        /// <summary>
        /// テーブル編集グリッドの行レイアウトを初期化
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        private void InitFlexGrid_RowLayout(int frameNo, int tableNo)
        {
            // テーブル情報を取得
            var tmpTableInf =
                this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            // グリッドを取得
            var tmpFlexGrid = this._flexGridItem[frameNo, tableNo];

            // Only row headers are shown in this layout; the added Column gives RowHeaders the
            // second column that SetRowHeader fills, so Columns[1] below exists only after this
            // Add.
            tmpFlexGrid.HeadersVisibility = HeadersVisibility.Row;
            var tmpRow = tmpFlexGrid.RowHeaders;
            tmpRow.Columns.Add(new Column());

            tmpRow.Columns[0].Width = new GridLength(100);
            tmpRow.Columns[1].Width = new GridLength(200);
        }

        #region ----- イベント


        /// <summary>
        /// テーブル編集列をドラッグリサイズした場合
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">セルイベント引数</param>
        private void FlexGridItem_ResizedColumn(object sender, CellRangeEventArgs e)
        {

            // Resizing and the filter editor opening or closing all share this one call to
            // ReCheckAllFilterMark.
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// テーブル編集列ヘッダをドラッグリサイズした場合
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">サイズ変更イベント引数</param>
        private void ColumnHeaders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// テーブル編集列フィルタの編集を開始した場合
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _fGridFilter_EditorOpened(object sender, EventArgs e)
        {
            this.ReCheckAllFilterMark();
        }

        /// <summary>
        /// テーブル編集列フィルタの編集を終了した場合
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _fGridFilter_EditorClosed(object sender, EventArgs e)
        {
            this.ReCheckAllFilterMark();
        }


        /// <summary>
        /// 列ヘッダロード完了時イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">ルートイベント引数</param>
        private void ColumnHeaders_Loaded(object sender, RoutedEventArgs e)
        {
            // Every header handler ignores sender and resolves the grid from the selected frame
            // tab and that frame's selected table tab.
            int intFrameNo = this._frameTabControl.SelectedIndex;
            int intTableNo = this._tableTabControl[intFrameNo].SelectedIndex;

            if (this._flexGridItem[intFrameNo, intTableNo] == null)
            {
                return;
            }

            var columnHeaders = this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders;
            // A header panel with fewer than two child elements is left untouched.
            if (columnHeaders != null &&
                columnHeaders.Children.Count < 2)
            {
                return;
            }

            // Each header child is cast to a Border wrapping a Grid; the first Image in that Grid
            // is the filter mark, reset here to the off image whether or not a filter is set, and
            // children lacking a Grid or an Image are skipped.
            foreach (Border uiElement in this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders.Children)
            {
                if (uiElement == null)
                {
                    continue;
                }

                Grid tmpElmGrid = uiElement.Child as Grid;
                if (tmpElmGrid == null)
                {
                    continue;
                }

                Image tmpElmImage = tmpElmGrid.Children.OfType<Image>().FirstOrDefault();
                if (tmpElmImage == null)
                {
                    continue;
                }

                tmpElmImage.Source = this.GetImageSource(_FILTER_OFF_MARK);
            }
        }

        /// <summary>
        /// 列ヘッダを移動した場合
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void ColumnHeaders_MouseMove(object sender, MouseEventArgs e)
        {
            int intFrameNo = this._frameTabControl.SelectedIndex;
            int intTableNo = this._tableTabControl[intFrameNo].SelectedIndex;

            if (this._flexGridItem[intFrameNo, intTableNo] == null)
            {
                return;
            }

            var columnHeaders = this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders;
            if (columnHeaders != null &&
                columnHeaders.Children.Count < 2)
            {
                return;
            }

            // The code treats a hit Column of -1 as the mouse being over no data column.
            var hitInfo = this._flexGridItem[intFrameNo, intTableNo].HitTest(e);
            if (hitInfo != null)
            {
                // _ColumnPosition remembers the column hit on the last move: crossing from column
                // 2 to 3 redraws 2, then 3, and stores 3; moving off every column redraws 2 and
                // stores -1.
                if (this._ColumnPosition > -1)
                {
                    if (this._ColumnPosition != hitInfo.Column)
                    {
                        this.AddFilterMark(this._ColumnPosition);
                    }
                }

                if (hitInfo.Column > -1)
                {
                    this.AddFilterMark(hitInfo.Column);
                }

                this._ColumnPosition = hitInfo.Column;
            }
        }

        /// <summary>
        /// 列ヘッダ離脱時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void ColumnHeaders_MouseLeave(object sender, MouseEventArgs e)
        {
            int intFrameNo = this._frameTabControl.SelectedIndex;
            int intTableNo = this._tableTabControl[intFrameNo].SelectedIndex;

            if (this._flexGridItem[intFrameNo, intTableNo] == null)
            {
                return;
            }

            var columnHeaders = this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders;
            if (columnHeaders != null &&
                columnHeaders.Children.Count < 2)
            {
                return;
            }

            var hitInfo = this._flexGridItem[intFrameNo, intTableNo].HitTest(e);
            // Over a column only that column is redrawn; otherwise AddFilterMark runs for every
            // column, and columns without a filter are skipped inside it.
            if (hitInfo != null && hitInfo.Column > -1)
            {
                this.AddFilterMark(hitInfo.Column);
            }
            else
            {
                for (int i = 0; i < this._flexGridItem[intFrameNo, intTableNo].Columns.Count; i++)
                {
                    this.AddFilterMark(i);
                }
            }
        }

        /// <summary>
        /// 列ヘッダ訪問時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void ColumnHeaders_MouseEnter(object sender, MouseEventArgs e)
        {
            int intFrameNo = this._frameTabControl.SelectedIndex;
            int intTableNo = this._tableTabControl[intFrameNo].SelectedIndex;

            if (this._flexGridItem[intFrameNo, intTableNo] == null)
            {
                return;
            }

            var columnHeaders = this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders;
            if (columnHeaders != null &&
                columnHeaders.Children.Count < 2)
            {
                return;
            }

            // Only the entered column is redrawn; _ColumnPosition is left for the next MouseMove
            // to set.
            var hitInfo = this._flexGridItem[intFrameNo, intTableNo].HitTest(e);
            if (hitInfo != null && hitInfo.Column > -1)
            {
                this.AddFilterMark(hitInfo.Column);
            }
        }

        /// <summary>
        /// フィルターマークを再描画
        /// </summary>
        /// <param name="iCol">グリッドの列番号</param>
        private void AddFilterMark(int iCol)
        {
            int intFrameNo = this._frameTabControl.SelectedIndex;
            int intTableNo = this._tableTabControl[intFrameNo].SelectedIndex;

            // A missing grid or an index at or past Columns.Count returns early, so callers may
            // pass any index up to the last column.
            if (this._flexGridItem[intFrameNo, intTableNo] == null || this._flexGridItem[intFrameNo, intTableNo].Columns.Count <= iCol)
            {
                return;
            }

            // フィルタ―表示
            ColumnFilter tmpColumnFilter = null;
            tmpColumnFilter = this._fGridFilter.GetColumnFilter(this._flexGridItem[intFrameNo, intTableNo].Columns[iCol]);
            // Columns without a ColumnFilter, or whose FilterType is None, keep whatever image
            // they already show.
            if (tmpColumnFilter == null ||
                tmpColumnFilter.FilterType == FilterType.None)
            {
                return;
            }

            var columnHeaders = this._flexGridItem[intFrameNo, intTableNo].ColumnHeaders;
            Border columnFilterBorder = null;
            // The header child at the same index as the grid column is taken to be that column's
            // header cell; if there are fewer than iCol + 1 children, nothing is drawn.
            if (iCol < 0 || columnHeaders.Children.Count < iCol + 1)
            {
                return;
            }

            columnFilterBorder = columnHeaders.Children[iCol] as Border;
            if (columnFilterBorder != null)
            {
                Grid columnFilterGrid = columnFilterBorder.Child as Grid;
                if (columnFilterGrid != null)
                {
                    // 現在の境界内にフィルタマークがあれば、取得
                    Image imageElm = columnFilterGrid.Children.OfType<Image>().FirstOrDefault();
                    if (imageElm == null)
                    {
                        return;
                    }

                    // Both branches set the source, so a column whose filter stops being active
                    // switches back from the on image to the off image.
                    if (tmpColumnFilter.IsActive)
                    {
                        imageElm.Source = this.GetImageSource(_FILTER_ON_MARK);
                    }
                    else
                    {
                        imageElm.Source = this.GetImageSource(_FILTER_OFF_MARK);
                    }

                }
            }
        }

        /// <summary>
        /// 列ヘッダの境界をチェックし再表示
        /// </summary>
        private void ReCheckAllFilterMark()
        {
            // frameNo and tableNo are read now and captured by the delegate, so it looks up the
            // grid selected when the work was queued, even if the tabs change before it runs.
            int frameNo = this._frameTabControl.SelectedIndex;
            int tableNo = this._tableTabControl[frameNo].SelectedIndex;

            if (this._flexGridItem[frameNo, tableNo] == null)
            {
                return;
            }

            // コントロールの描画完了後
            // ディスパッチ
            this._flexGridItem[frameNo, tableNo].Dispatcher.BeginInvoke(
                new Action(delegate ()
                {
                    // The queued delegate runs on the grid's dispatcher at Loaded priority; it
                    // only reads the grid entry, and any exception from that lookup is swallowed.
                    try
                    {
                        var tmpFlexGrid = this._flexGridItem[frameNo, tableNo];
                    }
                    catch
                    {
                        return;
                    }
                    return;
                }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// 画像をファイルから取得
        /// </summary>
        /// <param name="imageName">ファイル名</param>
        /// <returns>画像のソース</returns>
        private ImageSource GetImageSource(string imageName)
        {
            // Each call creates a new converter and returns a newly loaded ImageSource for the
            // given file name, such as _FILTER_ON_MARK or _FILTER_OFF_MARK.
            ImageSourceConverter tmpImgConv = new ImageSourceConverter();
            // The pack URI points at the Images folder compiled as a resource into the
            // NorroBex.Modules.TableEdit assembly. imageName is only the file name.
            string tmpPackUri = string.Format("pack://application:,,,/NorroBex.Modules.TableEdit;component/Images/{0}", imageName);
            return (ImageSource)tmpImgConv.ConvertFromString(tmpPackUri);
        }

        /// <summary>
        /// フィルターが適用された時発生
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void _fGridFilter_FilterApplied(object sender, EventArgs e)
        {
            // Nothing is done for a missing grid or a grid with no rows; the grid is reached here
            // through the public FlexGridItem, FrameTabControl and TableTabControl properties.
            if (this.FlexGridItem[this.FrameTabControl.SelectedIndex, this.TableTabControl[this.FrameTabControl.SelectedIndex].SelectedIndex] == null ||
                this.FlexGridItem[this.FrameTabControl.SelectedIndex, this.TableTabControl[this.FrameTabControl.SelectedIndex].SelectedIndex].Rows.Count() <= 0)
            {
                return;
            }

            var tmpGrid = this.FlexGridItem[this.FrameTabControl.SelectedIndex, this.TableTabControl[this.FrameTabControl.SelectedIndex].SelectedIndex];
            // With _ClassSelectedFlg set, rows with ClassNo above 0 whose Tag is the boxed int 2
            // are hidden again after the filter runs; Tag.Equals(2) matches only an int, not a
            // string or long, and every DataItem is cast to ItemParameterDisp.
            if (this._ClassSelectedFlg)
            {
                // クラス画面の属性列を非表示にする
                foreach (var row in tmpGrid.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassNo > 0))
                {
                    if (row.Visible && row.Tag != null && row.Tag.Equals(2))
                    {
                        row.Visible = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// テーブル編集用のデータ格納
        /// </summary>
        public void SetTableEditData()
        {
            // タグ列取得
            var tmpForm = this._observableTableEditModel.GetTableEditModel()._root;
            // フレーム分ループ

            for (int frameNo = 0; frameNo < tmpForm._frames._num; frameNo++)
            {
                // Frames and tables are walked by their _num counts, and each table's grid gets
                // its data, headers and initial selection in turn.
                var tmpFrame = tmpForm._frames._frameList[frameNo];
                // テーブル数分ループ
                for (int tableNo = 0; tableNo < tmpFrame._tables._num; tableNo++)
                {
                    // テーブル情報(基本情報)
                    var tmpTable = tmpFrame._tables._tableList[tableNo];

                    // 初期行番
                    int iRow = 0;
                    // バインド列名
                    string bindNm = string.Empty;

                    // DispData is reassigned for each table, so after the loops it holds the
                    // ParameterData of the last table; in the meantime it becomes this table's
                    // ItemsSource.
                    this.DispData = this._observableTableEditModel.ParameterData[frameNo, tableNo];
                    var tmpGrid = this._flexGridItem[frameNo, tableNo];

                    // 軸情報を取得
                    foreach (var item in this._observableTableEditModel.DictAxisInfo)
                    {
                        // iRow and bindNm go by ref to the helper for every axis entry, and both
                        // helpers set them only while bindNm is still empty, so the first editable
                        // column found wins; a layout other than velocity or parameter leaves both
                        // unset.
                        switch (tmpTable._layout)
                        {
                            case "velocity":
                                // ※縦が編集軸
                                this.SetTableEditData_ColumnLayout(frameNo, tableNo, item.Value, ref iRow, ref bindNm);
                                break;
                            case "parameter":
                                // ※横が編集軸
                                this.SetTableEditData_RowLayout(frameNo, tableNo, item.Value, ref iRow, ref bindNm);
                                break;
                            default:
                                break;
                        }
                    }

                    // 編集列が存在しない場合
                    if (bindNm.Equals(string.Empty))
                    {
                        // 0は画面の先頭表示行
                        bindNm = this._observableTableEditModel.GetColumnBindingName(0);
                    }

                    // _NowSelectCol is the grid index of the column named bindNm, which falls back
                    // to the name for binding index 0 when no editable column was found.
                    this._NowSelectCol = tmpGrid.Columns[bindNm].Index;
                    tmpGrid.ItemsSource = this.DispData;
                    tmpGrid.AutoGenerateColumns = false;

                    // The same layout string picks the header writer: velocity labels the two
                    // column-header rows, parameter the two row-header columns, and any other
                    // layout gets no labels.
                    switch (tmpTable._layout)
                    {
                        case "velocity":
                            // ※縦が編集軸
                            this.SetColumnHeader(frameNo, tableNo);
                            break;
                        case "parameter":
                            // ※横が編集軸
                            this.SetRowHeader(frameNo, tableNo);
                            break;
                        default:
                            break;
                    }

                    // 編集不可列の色を変更
                    this.ChangeInitialColColor();

                    // デフォルト編集列を指定
                    tmpGrid.Select(iRow, this._NowSelectCol, true);

                    // 現在編集行、列を設定
                    this.FlexGridItem_SelectionChanging(tmpGrid, new CellRangeEventArgs(null, new CellRange(iRow, this._NowSelectCol)));

                    // 先頭データ列にフォーカス
                    tmpGrid.Focus();
                }
            }
        }

        /// <summary>
        /// テーブル編集データを設定(レイアウト：velocity)
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        /// <param name="axisInfo">軸情報</param>
        /// <param name="iRow">データ列番</param>
        /// <param name="bindNm">テーブル編集列名</param>
        private void SetTableEditData_ColumnLayout(int frameNo, int tableNo, ItemParameterHeader axisInfo, ref int iRow, ref string bindNm)
        {
            // テーブル情報を取得
            var tmpTableInf = this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            // Walks the header columns already present, in order, so colCount matches the running
            // binding index given to them when InitFlexGrid_ColumnLayout created them.
            var tmpGrid = this._flexGridItem[frameNo, tableNo];
            var columnHeaders = tmpGrid.ColumnHeaders;
            Column tmpColumn = null;

            for (int colCount = 0; colCount < columnHeaders.Columns.Count(); colCount++)
            {
                tmpColumn = columnHeaders.Columns[colCount];

                // SetAxisVal copies this column's edit values into the matching data rows.
                if (tmpColumn.Tag != null)
                {
                    this.SetAxisVal(tmpColumn.Tag as List<ItemParameterEditValue>, (uint)colCount);
                }

                // 初期表示列が未設定の場合
                if (bindNm.Equals(string.Empty))
                {
                    // The first column whose first Tag entry is not read-only becomes the starting
                    // column, with iRow set to 0; a column with an empty Tag list is passed over.
                    var tmpEditVal = (tmpColumn.Tag as List<ItemParameterEditValue>);
                    if (0 < tmpEditVal.Count &&
                        !TableEditCommon.CHECK_ReadOnlyType(tmpEditVal[0].EditType))
                    {
                        bindNm = this._observableTableEditModel.GetColumnBindingName((uint)tmpEditVal[0].ColumnNumber);
                        // テーブル編集可能範囲ではない場合も実施(金具詳細には座標があるため、全て範囲外とは限らない。)
                        iRow = 0;
                    }
                }

                // axisInfo is added once per column on every call, so two axis entries over five
                // columns add ten items.
                this._HeaderItem.Add(axisInfo);
            }
        }

        /// <summary>
        /// テーブル編集データを設定(レイアウト：parameter)
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        /// <param name="axisInfo">軸情報</param>
        /// <param name="iRow">データ列番</param>
        /// <param name="bindNm">テーブル編集列名</param>
        private void SetTableEditData_RowLayout(int frameNo, int tableNo, ItemParameterHeader axisInfo, ref int iRow, ref string bindNm)
        {
            // テーブル情報を取得
            var tmpTableInf = this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            var tmpGrid = this._flexGridItem[frameNo, tableNo];
            var columnHeaders = tmpGrid.ColumnHeaders;

            // One column per area index up to _columnsNum; unlike InitFlexGrid_ColumnLayout, the
            // areas' _num counts are not summed.
            uint colNum = tmpTableInf._columnsNum;
            object objAxis = new object();
            for (int iArea = 0; iArea < colNum; iArea++)
            {
                string bindingKey = this._observableTableEditModel.GetColumnBindingName((uint)iArea);
                // Only indexes whose binding name is not yet a header column get a new column; the
                // name is fetched again after AddColumnBindingKey, and that second name is the one
                // bound.
                if (!columnHeaders.Columns.Contains(bindingKey))
                {
                    axisInfo.AxisIndex = this._observableTableEditModel.AddColumnBindingKey((uint)iArea);
                    bindingKey = this._observableTableEditModel.GetColumnBindingName((uint)iArea);
                    Column flexColumn = new Column();
                    flexColumn.Binding = new Binding(bindingKey);
                    flexColumn.Width = new GridLength(150, GridUnitType.Pixel);

                    // Columns made here get _SELECT_COLOR text and no explicit background;
                    // ChangeInitialColColor may repaint them later.
                    flexColumn.Foreground = this._SELECT_COLOR;

                    // 列方向をバインド
                    this._observableTableEditModel.SetBindColumn(axisInfo.ComponentId, frameNo, tableNo, iArea, ref objAxis);

                    flexColumn.Tag = objAxis;

                    columnHeaders.Columns.Add(flexColumn);

                    if (flexColumn.Tag != null)
                    {
                        this.SetAxisVal(flexColumn.Tag as List<ItemParameterEditValue>, (uint)iArea);
                    }

                    // 初期表示列が未設定の場合
                    if (bindNm.Equals(string.Empty))
                    {
                        // Scans the whole Tag list for the first entry that is not read-only and
                        // uses its position as iRow, so an editable third entry gives iRow 2,
                        // whereas the velocity path sets row 0.
                        var tmpEditVal = (flexColumn.Tag as List<ItemParameterEditValue>);
                        for (int iEditVar = 0; iEditVar < tmpEditVal.Count; iEditVar++)
                        {
                            if (!TableEditCommon.CHECK_ReadOnlyType(tmpEditVal[iEditVar].EditType))
                            {
                                bindNm = this._observableTableEditModel.GetColumnBindingName((uint)tmpEditVal[iEditVar].ColumnNumber);
                                iRow = iEditVar;
                                break;
                            }
                        }
                    }

                    // _HeaderItem grows only for columns created in this call.
                    this._HeaderItem.Add(axisInfo);
                }
            }
        }

        /// <summary>
        /// ヘッダ設定(列レイアウト)
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        private void SetColumnHeader(int frameNo, int tableNo)
        {
            // テーブル情報を取得
            var tmpTableInf =
                this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            var tmpFlex = this._flexGridItem[frameNo, tableNo];

            // ヘッダセット
            int iColRow = 0;
            var tmpCntrl = tmpFlex.ColumnHeaders;

            var columns = tmpTableInf._columnsList;
            // 列方向情報作成

            // 第1底以降
            for (int i = 0; i < tmpTableInf._columnsNum; i++)
            {
                for (int j = 0; j < columns[i]._num; j++)
                {
                    // Header row 0 gets the area label repeated for each of its sub-columns and
                    // row 1 each sub-column's own label; row 1 is the one added by
                    // InitFlexGrid_ColumnLayout.
                    tmpCntrl[0, iColRow] = columns[i]._label;
                    tmpCntrl[1, iColRow] = columns[i]._columnList[j]._label;

                    iColRow++;
                }
            }
            // With merging on for row 0 and each labelled column, equal neighbouring labels merge:
            // areas A with sub-columns x, y and B with z give row 0 as A A B, shown as one A cell
            // over two columns, and row 1 as x y z.
            tmpFlex.AllowMerging = AllowMerging.ColumnHeaders;
            tmpCntrl.Rows[0].AllowMerging = true;
            for (int i = 0; i < iColRow; i++)
            {
                tmpCntrl.Columns[i].AllowMerging = true;
            }

            tmpCntrl.Rows[0].TextWrapping = true;
            tmpCntrl.Rows[1].TextWrapping = true;

            // ヘッダ行の高さの最適化
            tmpCntrl.Grid.AutoSizeFixedRows(0, 1, 30, true);

        }

        /// <summary>
        /// ヘッダ設定(行レイアウト)
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="tableNo">テーブル番号</param>
        private void SetRowHeader(int frameNo, int tableNo)
        {
            var tmpTableInf =
                this._observableTableEditModel.GetTableEditModel()._root._frames._frameList[frameNo]._tables._tableList[tableNo];

            // ヘッダ列用セル作成
            var tmpFlex = this._flexGridItem[frameNo, tableNo];

            // ヘッダ列章書式変更
            tmpFlex.RowHeaderBackground = (SolidColorBrush)Application.Current.FindResource("BaseLightBrush");
            // FindResource throws when a key is missing, so BaseLightBrush, WhiteBrush and
            // OrangeBrush must be present in the application resources.
            tmpFlex.RowHeaderForeground = (SolidColorBrush)Application.Current.FindResource("WhiteBrush");
            tmpFlex.RowHeaderSelectedBackground = (SolidColorBrush)Application.Current.FindResource("OrangeBrush");

            // ヘッダセット
            int iColRow = 0;
            var tmpCntrl = tmpFlex.RowHeaders;

            var rows = tmpTableInf._rowsList;

            // 列方向情報作成
            // 第1底以降
            for (int i = 0; i < tmpTableInf._rowsNum; i++)
            {
                for (int j = 0; j < rows[i]._num; j++)
                {
                    // Same scheme turned sideways: column 0 holds the group label repeated for
                    // each of its rows and column 1 each row's own label, in the two row-header
                    // columns from InitFlexGrid_RowLayout.
                    tmpCntrl[iColRow, 0] = rows[i]._label;
                    tmpCntrl[iColRow, 1] = rows[i]._rowList[j]._label;
                    iColRow++;
                }
            }
            // Merging is enabled on row-header column 0 and on each labelled row, so runs of the
            // same group label in column 0 merge vertically.
            tmpFlex.AllowMerging = AllowMerging.RowHeaders;
            tmpCntrl.Columns[0].AllowMerging = true;
            for (int i = 0; i < iColRow; i++)
            {
                tmpCntrl.Rows[i].AllowMerging = true;
            }

            // Only wrapping is turned on here; unlike SetColumnHeader, no header auto-size pass
            // follows.
            tmpCntrl.Columns[0].TextWrapping = true;
            tmpCntrl.Columns[1].TextWrapping = true;
        }


        /// <summary>
        /// 編集列の背景色を変更
        /// </summary>
        private void ChangeInitialColColor()
        {
            // Walks every frame and table slot of _flexGridItem, not just one table; since
            // SetTableEditData calls this per table, earlier grids are repainted on each later
            // pass.
            for (var frameNo = 0; frameNo < this._flexGridItem.GetLength(0); frameNo++)
            {
                for (var tableNo = 0; tableNo < this._flexGridItem.GetLength(1); tableNo++)
                {
                    var _fGrid = this._flexGridItem[frameNo, tableNo];
                    var columnHeaders = _fGrid.ColumnHeaders;
                    for (int i = 0; i < columnHeaders.Columns.Count(); i++)
                    {
                        // A column counts as editable when its Tag list is non-empty and the first
                        // entry's EditType is not read-only; the header column index i is used
                        // directly as the grid column index, and other columns keep their colors.
                        var tmpEditVal = (columnHeaders.Columns[i].Tag as List<ItemParameterEditValue>);
                        if (0 < tmpEditVal.Count &&
                            !TableEditCommon.CHECK_ReadOnlyType(tmpEditVal[0].EditType))
                        {
                            _fGrid.Columns[i].Background = this._SELECTCOL_COLOR;
                            _fGrid.Columns[i].Foreground = this._SELECT_COLOR;
                            _fGrid.Columns[i].HeaderForeground = Brushes.White;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 編集対象セルに値を設定
        /// </summary>
        /// <param name="axisData">軸データ</param>
        /// <param name="icomponentId">コンポーネントID</param>
        private void SetAxisVal(List<ItemParameterEditValue> axisData, uint icomponentId)
        {
            // icomponentId receives the callers' running column index, which is mapped here to the
            // data column index that SetColumnValue writes to.
            var iDataColumnIndex = this._observableTableEditModel.GetColumnBindingIndex(icomponentId);

            try
            {
                // Frame and table come from the first entry of axisData; the rows are read from a
                // ToList copy, and since ToList throws ArgumentNullException on a null source, a
                // missing table leaves every row untouched via the catch below.
                foreach (var rowDat in this._observableTableEditModel.ParameterData[axisData[0].FrameNumber, axisData[0].TableNumber].ToList())
                {
                    ItemParameterEditValue editValue = null;
                    string setVal = null;
                    // Class rows (ClassNo above 0) and class attribute rows (ClassFlg) need both
                    // ColumnNumber and RowNumber to match; other rows match on RowNumber alone,
                    // taking the first such entry, and rows without a match keep their value.
                    if (rowDat.ClassNo > 0)
                    {
                        // クラス
                        editValue = axisData.Find(x => x.ColumnNumber == rowDat.ColumnNumber && x.RowNumber == rowDat.RowNumber);
                        if (editValue == null)
                        {
                            continue;
                        }

                        setVal = editValue.GetDispVal(this._ChoiceSelectedFlg, this._Select_NoData);
                    }
                    else if (rowDat.ClassFlg)
                    {
                        // クラス属性
                        editValue = axisData.Find(x => x.ColumnNumber == rowDat.ColumnNumber && x.RowNumber == rowDat.RowNumber);
                        if (editValue == null)
                        {
                            continue;
                        }

                        setVal = editValue.GetDispVal(this._ChoiceSelectedFlg, this._Select_NoData);
                    }
                    else
                    {
                        // 強度データ
                        editValue = axisData.Find(x => x.RowNumber == rowDat.RowNumber);
                        if (editValue == null)
                        {
                            continue;
                        }

                        // All three branches format the value the same way, through GetDispVal
                        // with _ChoiceSelectedFlg and _Select_NoData.
                        setVal = editValue.GetDispVal(this._ChoiceSelectedFlg, this._Select_NoData);
                    }

                    // The cell is written twice, first empty and then with the display value, so
                    // it ends as setVal.
                    rowDat.SetColumnValue(iDataColumnIndex, string.Empty);
                    rowDat.SetColumnValue(iDataColumnIndex, setVal);
                }
            }
            catch (ArgumentNullException)
            {
            }
        }
    }
}
