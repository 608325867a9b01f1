/*
 * Drives the safety-related parameter edit grid's display options and its menu actions. It
 * recolours the selected axis column and turns context-menu and main-menu items on or off
 * according to the axis state. It also filters or reformats rows when the user picks a category,
 * an I/O set, class display, choice format or reference-unit mode. A column is mapped to its axis
 * by reading the column's binding path and asking the parameter model for the component ID, and
 * each axis's parameter values are read from its column's Tag. Handlers set the column filter
 * values first, then adjust class rows' Visible and CompValFlg, and only then apply the shared
 * grid filter. Reading parameters from the servo resets every category's commit state and then
 * shows the container-file information dialog.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System.Collections.Generic;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using C1.WPF.FlexGrid;
using System.Collections.ObjectModel;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Models;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region イベント
        /// <summary>
        /// グリッド描画完了後通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_LayoutUpdated(object sender, EventArgs e)
        {
            CellRange cell = FlexGridItem.Selection;
            // Everything in this block runs on every layout pass, and any exception is caught and
            // ignored, so a layout update never raises an error out of this handler.
            try
            {
                uint uCompId;

                // コンテキストメニューの操作可否を更新
                if (_CellContextMenuItem != null)
                {
                    // The paste entry is re-evaluated on each layout pass and is enabled only
                    // while the clipboard holds text, so it follows clipboard changes made since
                    // the last pass.
                    ItemCellContextMenu item = _CellContextMenuItem.FirstOrDefault(x => x.ID.Equals(MenuItemID.CellMenu_Paste));
                    if (item != null)
                    {
                        if (System.Windows.Clipboard.ContainsText())
                        {
                            item.MenuEnabled = true;
                        }
                        else
                        {
                            item.MenuEnabled = false;
                        }
                    }
                }

                // Negative row or column indices are treated as no selection, so the axis lookup
                // is skipped.
                if (cell.Row < 0 || cell.Column < 0)
                    return;

                GetHeaderComponentId(cell.Column, out uCompId);
            }
            catch
            {
            }

        }

        /// <summary>
        /// 選択セクション色変更。
        /// </summary>
        /// <param name="iNowCol"></param>
        private void ChangeSelectColColor(int iNowCol)
        {
            // The new column is highlighted first, so when iNowCol equals _OldSelectCol the column
            // stays highlighted and the restore branch below is skipped.
            C1FlexGrid _grid = FlexGridItem;

            _grid.Columns[iNowCol].Background = _SELECTCOL_COLOR;
            _grid.Columns[iNowCol].Foreground = _SELECT_COLOR;
            _grid.Columns[iNowCol].HeaderForeground = Brushes.Black;

            uint uCompId;
            // Every header whose ServoId matches the selected column's header gets SelectFlg true
            // and all others get false, so all columns of the same servo are marked together, not
            // just the clicked one.
            if (GetHeaderComponentId(iNowCol, out uCompId))
            {
                ItemParameterHeader paraHeader = _HeaderItem.FirstOrDefault(x => x.ComponentId == uCompId);
                if (paraHeader != null)
                {
                    foreach(ItemParameterHeader header in _HeaderItem)
                    {
                        if (header.ServoId == paraHeader.ServoId)
                        {
                            header.SelectFlg = true;
                        }
                        else
                        {
                            header.SelectFlg = false;
                        }
                    }
                }
            }

            if (iNowCol != _OldSelectCol)
            {
                // _OldSelectCol can point past the last column if the column count has dropped
                // since the last selection; resetting it to 0 prevents an out-of-range index in
                // the restore below.
                if (_grid.Columns.Count <= _OldSelectCol)
                {
                    _OldSelectCol = 0;
                }

                // Column 0 is never restored by this branch, which also covers the reset value
                // above. For example, moving from column 3 to column 5 restores column 3's default
                // colours and stores 5.
                if (_OldSelectCol > 0)
                {
                    _grid.Columns[_OldSelectCol].Background = _DEFCOL_COLOR;
                    _grid.Columns[_OldSelectCol].Foreground = _NOSELECT_COLOR;
                    _grid.Columns[_OldSelectCol].HeaderForeground = Brushes.White;
                }
                // Remembered so the next call can give this column its default colours back.
                _OldSelectCol = iNowCol;
            }
        }
        #endregion


        #region メソッド
        /// <summary>
        /// read write import export compare メニュー動作可否制御。
        /// </summary>
        /// <param name="header">ヘッダ情報</param>
        /// <param name="ColIndex"></param>
        private void ChangeMenuEnabled(ItemParameterHeader header, int ColIndex)
        {
            // When OnFlg is set, every read, write, import, export and compare item is enabled,
            // and the mismatch comparison also depends on whether the axis option is an ASMX type.
            if (header.OnFlg == true)
            {
                MenuEnabled.ServoParamRead = true;
                MenuEnabled.ServoParamWrite = true;
                MenuEnabled.ImportParamFile = true;
                MenuEnabled.ImportContainerFile = true;
                MenuEnabled.ExportParamFile = true;
                MenuEnabled.ExportContainerFile = true;
                MenuEnabled.CompareParamFile = true;
                MenuEnabled.CompareASMXDefault = true;
                MenuEnabled.CompareASMXConnectedParam = true;

                // 選択された軸情報から、サーボのインスタンスを取得
                uint ID = header.ComponentId;
                // The header's ComponentId resolves the component, and that component's axis info
                // is what the ASMX service checks for the mismatch item.
                IComponent baseComponent = _componentService.GetComponent(ID);
                var iComponent_ServoShellInfo = baseComponent.GetAxisInfo();

                // 取得したモデルから、コンテナファイルをASMXタイプかオプションかを判定してメニューの入力不可を制御する
                bool bAsmx = _asmxComponentService.GetServoAxisOptionIsAsmx(iComponent_ServoShellInfo);

                if (bAsmx == true)
                {
                    MenuEnabled.CompareSafetyRelatedParamMismatch = true;
                }
                else
                {
                    MenuEnabled.CompareSafetyRelatedParamMismatch = false;
                }
            }
            else
            {
                // When OnFlg is off, servo read and write, the connected-ASMX comparison and the
                // mismatch comparison are disabled. The file import, export, file comparison and
                // default-ASMX comparison items stay enabled.
                MenuEnabled.ServoParamRead = false;
                MenuEnabled.ServoParamWrite = false;
                MenuEnabled.ImportParamFile = true;
                MenuEnabled.ImportContainerFile = true;
                MenuEnabled.ExportParamFile = true;
                MenuEnabled.ExportContainerFile = true;
                MenuEnabled.CompareParamFile = true;
                MenuEnabled.CompareASMXDefault = true;
                MenuEnabled.CompareASMXConnectedParam = false;
                MenuEnabled.CompareSafetyRelatedParamMismatch = false;
            }
        }

        /// <summary>
        /// 軸IDを取得。
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool GetHeaderComponentId(out uint componentId)
        {
            // Uses the column of the current selection, so with no selection the column index is
            // negative and the overload returns false.
            int iCol = this.FlexGridItem.Selection.Column;
            return GetHeaderComponentId(iCol, out componentId);
        }

        /// <summary>
        /// 指定列の軸IDを取得。
        /// </summary>
        /// <param name="iCol"></param>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool GetHeaderComponentId(int iCol, out uint componentId)
        {
            var result = false;
            // componentId starts at uint.MaxValue, so callers see that value whenever false is
            // returned because the column index is out of range.
            componentId = uint.MaxValue;
            // Only indices from 0 to Columns.Count - 1 are looked up. For example, with 10 columns
            // an index of 10 fails and the model is never consulted.
            if (iCol >= 0 && (FlexGridItem.Columns.Count() - 1) >= iCol)
            {
                // The column's binding path is the axis name the model knows, and the model maps
                // it back to the component ID and reports whether it found one.
                string bindingName = this.FlexGridItem.Columns[iCol].Binding.Path.Path;
                result = _observableParameterModel.GetAxisComponentId(bindingName, out componentId);
            }

            return result;
        }

        /// <summary>
        /// クラス行の変更判定。
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="axisdat"></param>
        private void ChangeRowClassName(ItemParameterDisp rowItem, IList<ItemParameterEditValue> axisdat)
        {
            // Finds this axis's value for the row's parameter at the row's class position, and
            // only entries with a positive ClassNo can match.
            ItemParameterEditValue param = axisdat.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId
                    && x.ClassNo > 0 && x.ClassPos == rowItem.ClassPos);

            // With no matching entry or no position name, every display text becomes a dash and
            // both selection IDs become -1, so ChangeRowChoiceName (which checks for IDs above 0)
            // leaves this row alone.
            if (param == null || string.IsNullOrEmpty(param.ClassPosNm))
            {
                rowItem.DispCategoryName = "－";
                rowItem.DispUserConstant = "－";
                rowItem.DispParameterName = "－";
                rowItem.DispUnit = "－";
                rowItem.SelectNibbleDataId = -1;
                rowItem.SelectDecDataId = -1;
                return;
            }

            // A size of 1 gives a single position label and a larger size gives a range. For
            // example, ClassPos 4 with Size 3 gives "4-6", so UserConstant "A" is shown as
            // "A.4-6".
            int pos = param.ClassPos;
            int size = param.Size;
            string classPos = pos.ToString();
            if (size > 1)
            {
                classPos = pos.ToString() + "-" + (pos + size - 1).ToString();
            }
            string constant = rowItem.UserConstant + "." + classPos;
            rowItem.DispUserConstant = constant;
            rowItem.DispParameterName = param.ClassPosNm;
            rowItem.ClassNo = param.ClassNo;
            // The converted unit is shown only when reference-unit display is on and this entry
            // has RefUnitFlg set. A row whose own Unit is empty shows a dash either way.
            if (_RefUnitSelectedFlg && param.RefUnitFlg)
            {
                rowItem.DispUnit = (string.IsNullOrEmpty(rowItem.Unit)) ? "－" : param.Unit_Conversion;
            }
            else
            {
                rowItem.DispUnit = (string.IsNullOrEmpty(rowItem.Unit)) ? "－" : param.Unit;
            }

            //基準単位値、単位行の為値内容は変更されない。

            rowItem.SelectNibbleDataId = param.ClassNo;
            // Both selection IDs take the class number, so for ClassNo > 0 ChangeRowChoiceName
            // takes its nibble branch, because it checks SelectNibbleDataId first.
            rowItem.SelectDecDataId = param.ClassNo;
        }

        /// <summary>
        /// クラス行の表示を、クラス選択状態に従い制御。
        /// </summary>
        private void ChangeClassRowVisible()
        {
            // Rows whose data item is not an ItemParameterDisp are skipped.
            foreach (C1.WPF.FlexGrid.Row row in FlexGridItem.Rows)
            {
                ItemParameterDisp rowItem = row.DataItem as ItemParameterDisp;
                if (rowItem == null)
                {
                    continue;
                }

                //クラスのヘッダ行でない。
                if (!rowItem.ClassFlg)
                {
                    // Non-class rows are made visible again, so hidings from an earlier pass are
                    // undone before the filter is applied later.
                    row.Visible = true;
                }
                else
                {
                    //ヘッダ行の表示をクラス選択状態へ。
                    row.Visible = _ClassSelectedFlg;
                    // Class rows follow the class-display flag, and while it is on each class row
                    // also gets ClassHeadOpenFlg set to true.
                    if (_ClassSelectedFlg == true)
                    {
                        rowItem.ClassHeadOpenFlg = true;
                        uint uCompId = 0;
                        string bindingName = string.Empty;
                        if (GetHeaderComponentId(out uCompId))
                        {
                            bindingName = _observableParameterModel.GetAxisBindingName(uCompId);
                        }
                        if (bindingName != string.Empty)
                        {
                            List<ItemParameterEditValue> list =
                                FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>;
                            if (list != null)
                            {
                                list.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId
                                    && x.Unit == rowItem.Unit && x.BaseEditType == rowItem.BaseEditType && x.ClassNo == 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// クラスヘッダ行の表示をクラス選択状態に従い制御。
        /// </summary>
        private void ChangeClassHeaderRowVisible()
        {
            foreach (C1.WPF.FlexGrid.Row row in FlexGridItem.Rows)
            {
                ItemParameterDisp rowItem = row.DataItem as ItemParameterDisp;
                if (rowItem == null)
                {
                    continue;
                }

                // Applies only to class rows with DecDataId 0 or less. With class display off they
                // are hidden and CompValFlg becomes 1. With it on, CompValFlg becomes 0 and
                // visibility is left as ChangeClassRowVisible set it.
                if (rowItem.ClassFlg == true && rowItem.DecDataId <= 0)
                {
                    if (!_ClassSelectedFlg)
                    {
                        row.Visible = false;
                        rowItem.CompValFlg = 1;
                    }
                    else
                    {
                        rowItem.CompValFlg = 0;
                    }
                }
            }
            //フィルタパターン3適用。
            _fGridFilter.Apply();
        }
        #endregion



        /// <summary>
        /// カテゴリ表示状態に従い表示を制御（名称行に対して）
        /// </summary>
        /// <param name="selectItem"></param>
        private void ChangeCategoryGridHeader(ItemParameterCategory selectItem)
        {
            if (selectItem == null)
            {
                return;
            }
            C1FlexGrid _grid = FlexGridItem;

            uint id = selectItem.CategoryId;
            // Only category IDs 1501 and 1504 show the DispCategoryName column, and any other ID
            // hides it.
            switch (id)
            {
                case 1501:
                case 1504:
                    // 説明項目をVisibleにする。
                    _grid.Columns["DispCategoryName"].Visible = true;
                    return;
                default:
                    // 説明項目をInvisibleにする。
                    _grid.Columns["DispCategoryName"].Visible = false;
                    return;
            }
        }

        /// <summary>
        /// カテゴリが選択された時の処理。
        /// </summary>
        /// <param name="selectItem"></param>
        internal void CategorySelected(ItemParameterCategory selectItem)
        {
            // A null item, a missing filter or a grid with no columns returns before SelectItem is
            // stored, so the previous selection stays in effect.
            if (selectItem == null)
            {
                return;
            }
            C1FlexGrid _grid = FlexGridItem;

            uint id = selectItem.CategoryId;
            if (_fGridFilter == null)
            {
                return;
            }

            if (_grid == null || _grid.Columns.Count <= 0)
            {
                return;
            }

            //保存
            SelectItem = selectItem;
            // Commit and release are mutually exclusive: a committed category offers only release,
            // and an uncommitted one offers only commit.
            if (selectItem.Commit_State == true)
            {
                CommitBtnEnabled = false;
                ReleaseCommitBtnEnabled = true;
            }
            else
            {
                CommitBtnEnabled = true;
                ReleaseCommitBtnEnabled = false;
            }


            // nameの異なるオブジェクトを取得
            int iNameIndex = _grid.Columns.IndexOf(_grid.Columns["CategoryNameId"]);
            // 指定したフィルタを取得
            ColumnFilter filter = _fGridFilter.GetColumnFilter(_grid.Columns[iNameIndex]);

            // 格納する値の取得
            if (id == 0u)
            {
                // IDs 0 and 65535 both clear the CategoryNameId filter so every category is shown;
                // any other ID narrows it to rows with that single ID.
                filter.Clear();
            }
            else if (id == 65535u)
            {
                filter.Clear();
            }
            else
            {
                uint outId = id;
                // The value list holds the single uint, so only rows whose CategoryNameId cell
                // equals it pass the filter.
                filter.ValueFilter.Values = new object[] { outId };
            }

            // 機能切替時の、パラメータ編集値の有効無効変更。
            // カテゴリが選択されるたびに実施しても問題なし
            Models.SafetyFunctionRelatedPc170Model.DisablePc089toPc0BE(_grid, _fGridFilter);

            //フィルタパターン1
            ChangeClassHeaderRowVisible();

            //フィルタパターン2、適用。
            _fGridFilter.Apply();

            //表示行の先頭セル位置をセット。
            SelectVisibleFirstCell();

            //説明項目をInvisibleにする。
            //グリッドの描画が完全ではない時にVisibleを実施するとチラついたままになる。
            //グリッドの描画と同一処理、VisibleParameterNameChange時にdispatcher処理にしてチラつき防止。
            _grid.Columns["DispCategoryName"].Visible = false;

            // Editing is enabled exactly when the category is not committed, the inverse of
            // Commit_State.
            ChangeEditGridEnable(!selectItem.Commit_State);

            ChangeCautionVisible(selectItem);
        }

        /// <summary>
        /// 入出力信号初期設定状態を選択した時。
        /// </summary>
        /// <param name="ioIdList">変更対象の入出力設定番号</param>
        public void IOCategorySelected(uint[] ioIdList)
        {
            C1FlexGrid _grid = FlexGridItem;

            // The same guards as CategorySelected: without a filter or columns, nothing is
            // changed.
            if (_fGridFilter == null)
            {
                return;
            }
            if (_grid == null || _grid.Columns.Count <= 0)
            {
                return;
            }
            // nameの異なるオブジェクトを取得
            int iNameIndex = _grid.Columns.IndexOf(_grid.Columns["DispUserConstant"]);
            // 指定したフィルタを取得
            ColumnFilter filter = _fGridFilter.GetColumnFilter(_grid.Columns[iNameIndex]);
            // The DispUserConstant filter is switched to value matching only for this call and set
            // back to None after the rows have been filtered and the first cell selected.
            filter.FilterType = FilterType.Value;
            // ID列の列フィルタのValueFilter項目を取得
            // 格納する値の取得
            if (ioIdList.Length == 0)
            {
                // An empty ID list clears the filter so no row is excluded by user constant.
                filter.Clear();
            }
            else
            {
                ValueFilter vFilter = filter.ValueFilter;
                List<object> listOutId = new List<object>();
                // Collects each distinct DispUserConstant of rows whose ParameterId is in the
                // list. For example, IDs {5, 7} with rows 5 showing "A.1", 5 showing "A.2" and 7
                // showing "B" give the values "A.1", "A.2" and "B".
                foreach (ItemParameterDisp dispData in DispData.ToList())
                {
                    for (int i = 0; i < ioIdList.Length; i++)
                    {
                        if (ioIdList[i] == dispData.ParameterId && listOutId.Contains(dispData.DispUserConstant) == false)
                        {
                            listOutId.Add(dispData.DispUserConstant);
                        }
                    }
                }

                // When no row matches, the value list is left as it was before this call.
                if (listOutId.Count != 0)
                {
                    vFilter.Values = listOutId;
                }
            }

            //フィルタパターン1
            ChangeClassHeaderRowVisible();

            //フィルタパターン2、適用。
            _fGridFilter.Apply();

            //表示行の先頭セル位置をセット。
            SelectVisibleFirstCell();

            // IDの列フィルタを初期化。
            filter.FilterType = FilterType.None;
        }

        /// <summary>
        /// クラス表示切替。
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbClassSelected(bool? bSelectFlg)
        {
            // A null (indeterminate) radio state is ignored and nothing changes.
            if (bSelectFlg == null)
            {
                return;
            }
            //選択状態保存。
            _ClassSelectedFlg = (bool)bSelectFlg;

            // The flag is stored even when the grid is empty, but the factory copy and the row
            // refresh below are then skipped.
            if (FlexGridItem == null || FlexGridItem.Rows.Count <= 0)
            {
                return;
            }

            //選択状態を変更用クラスに保存。
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;

            //クラスの行表示位置を変更。
            SetClassRowDisp();

            //クラス行、表示状態補正。
            //フィルタパターン1、
            ChangeClassRowVisible();

            //フィルタパターン2、
            //フィルタパターン3、適用。
            ChangeClassHeaderRowVisible();
            // The filter is applied after every per-row change, so it works on the final Visible
            // and CompValFlg states.
            _fGridFilter.Apply();
        }

        /// <summary>
        /// クラスの行表示位置を変更。
        /// </summary>
        private void SetClassRowDisp()
        {
            C1FlexGrid _grid = FlexGridItem;

            if (_grid == null || _grid.Rows.Count <= 0)
            {
                return;
            }

            // Only the currently selected column's axis is used, so without a selection or with an
            // unknown binding name the method returns unchanged.
            uint uCompId = 0;
            string bindingName = string.Empty;
            if (GetHeaderComponentId(out uCompId))
            {
                bindingName = _observableParameterModel.GetAxisBindingName(uCompId);
            }
            if (bindingName == string.Empty)
            {
                return;
            }

            //Entryしているグリッドの値に不整合が出るため再設定。
            //グリッドのTag取得。軸のパラメータリストを取得。
            List<ItemParameterEditValue> dispParams =
                _grid.Columns[bindingName].Tag as List<ItemParameterEditValue>;
            // The column Tag must hold that axis's List<ItemParameterEditValue>; any other Tag
            // ends the method.
            if (dispParams == null)
            {
                return;
            }

            //グリッドの各行のクラス表示を切り替え
            foreach (ItemParameterDisp rowItem in FlexGridItem.ItemsSource)
            {
                // Every item in ItemsSource must be an ItemParameterDisp because foreach casts it,
                // and only rows with a positive ClassNo are relabelled from the axis values.
                if (rowItem.ClassNo > 0)
                {
                    //クラス値の場所へ移動。（引数軸情報を書き換え、グリッド更新。
                    ChangeRowClassName(rowItem, dispParams);
                }
            }
        }

        /// <summary>
        /// クラスの表示方法を切り替える。
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbChoiceSelected(bool? bSelectFlg)
        {
            // A null radio state is ignored, and an empty grid keeps the flag but skips the
            // refresh.
            if (bSelectFlg == null)
            {
                return;
            }
            //選択状態保存。
            _ChoiceSelectedFlg = (bool)bSelectFlg;

            C1FlexGrid _grid = FlexGridItem;

            if (_grid == null || _grid.Rows.Count <= 0)
            {
                return;
            }

            //選択状態を変更用クラスに保存。
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;

            //軸行のクラス値、書式を変更する。
            ChangeRowChoiceName();
        }

        /// <summary>
        /// クラスの表示方法、軸行の表示方法を変更。
        /// </summary>
        private void ChangeRowChoiceName()
        {
            C1FlexGrid _grid = FlexGridItem;
            // For each row and each axis column, the cell is rewritten from that axis's value list
            // using the current choice, reference-unit and no-data settings.
            for (int row = 0; row < _grid.Rows.Count; row++)
            {
                ItemParameterDisp rowDat = _grid.Rows[row].DataItem as ItemParameterDisp;
                // Class header rows with DecDataId 0 have no choices to format, so they are
                // skipped.
                if (rowDat.ClassFlg && rowDat.DecDataId == 0)
                {
                    continue;    // 選択肢が存在しないヘッダ行
                }

                // Covers every axis in DictAxisInfo, not only the selected one, so all axis
                // columns show the same format.
                foreach (uint compId in _observableParameterModel.DictAxisInfo.Keys)
                {
                    string bindingName = _observableParameterModel.GetAxisBindingName(compId);
                    if (bindingName == string.Empty)
                    {
                        continue;
                    }

                    List<ItemParameterEditValue> dispDataList =
                        _grid.Columns[bindingName].Tag as List<ItemParameterEditValue>;

                    // Nibble rows match a non-class entry by parameter, base edit type and class
                    // position. Rows with neither selection ID above 0 keep their cell values.
                    if (rowDat.SelectNibbleDataId > 0)
                    {
                        ItemParameterEditValue values = dispDataList.Find(
                            x => x.ParameterId == rowDat.ParameterId
                            && !x.ClassFlg && x.BaseEditType == rowDat.BaseEditType && x.ClassPos == rowDat.ClassPos);

                        if (values != null)
                        {
                            // Indexing the grid by row and binding name writes the formatted value
                            // into that axis column's cell.
                            _grid[row, bindingName] = values.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                        }
                    }
                    else if (rowDat.SelectDecDataId > 0)
                    {
                        // Decimal rows match by parameter and DecDataId instead.
                        ItemParameterEditValue values = dispDataList.Find(
                            x => x.ParameterId == rowDat.ParameterId
                            && x.DecDataId == rowDat.DecDataId);

                        if (values != null)
                        {
                            _grid[row, bindingName] = values.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 基準単位値表示。
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbRefUnitSelected(bool? bSelectFlg)
        {
            if (bSelectFlg == null)
            {
                return;
            }
            //選択状態保存。
            _RefUnitSelectedFlg = (bool)bSelectFlg;

            C1FlexGrid _grid = FlexGridItem;
            // As with the other radio handlers, the flag is kept but an empty grid skips the
            // refresh and redraw.
            if (_grid == null || _grid.Rows.Count <= 0)
            {
                return;
            }

            //選択状態を変更用クラスに保存。
            _gridCell.RefUnitSelectedFlg = _RefUnitSelectedFlg;

            //単位行の単位値を変更。
            ChangeRowRefUnitDisp();

            //表示されているグリッド内容を再描画。
            _grid.Invalidate();
        }

        /// <summary>
        /// 単位行の単位値を変更。
        /// </summary>
        private void ChangeRowRefUnitDisp()
        {
            C1FlexGrid _grid = FlexGridItem;

            uint uCompId = 0;
            string bindingNameSelected = string.Empty;
            // Binding name of the selected axis, used below so that only that axis updates the
            // row's unit text; it stays empty with no selection, and then no DispUnit changes.
            if (GetHeaderComponentId(out uCompId))
            {
                bindingNameSelected = _observableParameterModel.GetAxisBindingName(uCompId);
            }

            for (int row = 0; row < _grid.Rows.Count; row++)
            {
                ItemParameterDisp rowDat = _grid.Rows[row].DataItem as ItemParameterDisp;
                // Rows without a unit of their own are skipped entirely.
                if (string.IsNullOrEmpty(rowDat.Unit))
                {
                    continue;    // 単位所有パラメータ以外
                }

                foreach (uint compId in _observableParameterModel.DictAxisInfo.Keys)
                {
                    string bindingName = _observableParameterModel.GetAxisBindingName(compId);
                    if (bindingName == string.Empty)
                    {
                        continue;
                    }

                    List<ItemParameterEditValue> dispDataList =
                        _grid.Columns[bindingName].Tag as List<ItemParameterEditValue>;

                    // Only plain rows with both selection IDs at 0 are updated; class and choice
                    // rows keep their values.
                    if (rowDat.SelectNibbleDataId == 0 && rowDat.SelectDecDataId == 0)
                    {
                        // The first entry of this parameter flagged RefUnitFlg supplies the cell
                        // value and unit.
                        ItemParameterEditValue values = dispDataList.Find(
                            x => x.ParameterId == rowDat.ParameterId
                            && x.RefUnitFlg);

                        if (values != null)
                        {
                            _grid[row, bindingName] = values.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                            // The unit column follows the selected axis only: the converted unit
                            // when reference-unit display is on, otherwise the base unit, and a
                            // dash when that text is empty.
                            if (bindingNameSelected.Equals(bindingName))
                            {
                                // 現在設定対象コンポーネントの単位行の表示の場合
                                if (_RefUnitSelectedFlg)
                                {
                                    rowDat.DispUnit = (string.IsNullOrEmpty(values.Unit_Conversion)) ? "－" : values.Unit_Conversion;
                                    continue;
                                }
                                else
                                {
                                    rowDat.DispUnit = (string.IsNullOrEmpty(values.Unit)) ? "－" : values.Unit;
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入力されたパラメータと同じパラメータ、単位のクラスヘッダの行番号を取得。
        /// </summary>
        /// <param name="paramId"></param>
        /// <param name="unit"></param>
        /// <param name="findRowNo"></param>
        /// <returns></returns>
        private bool FindClassHeaderRow(long paramId, string unit, out int findRowNo)
        {
            bool bRet = false;
            C1FlexGrid _grid = FlexGridItem;

            // Returns false with -1 when no row matches.
            findRowNo = -1;

            //ヘッダ行の検索。
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                ItemParameterDisp RowItem = _grid.Rows[i].DataItem as ItemParameterDisp;
                // The first row with the same parameter and unit and ClassNo 0 wins; every grid
                // row's item must be an ItemParameterDisp.
                if (RowItem.ParameterId == paramId && RowItem.Unit == unit && RowItem.ClassNo == 0)
                {
                    findRowNo = i;
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 入力されたパラメータと同じパラメータ、クラス№、クラス位置のクラス行の行番号を取得。
        /// </summary>
        /// <param name="paramId"></param>
        /// <param name="classNo"></param>
        /// <param name="classPos"></param>
        /// <param name="findRowNo"></param>
        /// <returns></returns>
        private bool FindClassPosRow(long paramId, long classNo, int classPos, out int findRowNo)
        {
            bool bRet = false;
            C1FlexGrid _grid = FlexGridItem;

            findRowNo = -1;

            //ヘッダ行の検索。
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                ItemParameterDisp RowItem = _grid.Rows[i].DataItem as ItemParameterDisp;
                // The first non-class row matching parameter, class number and class position
                // wins.
                if (RowItem.ParameterId == paramId && !RowItem.ClassFlg && RowItem.ClassNo == classNo && RowItem.ClassPos == classPos)
                {
                    findRowNo = i;
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// メニューのイベント処理
        /// </summary>
        /// <param name="menuID"></param>
        private void SelectMenu(int? menuID)
        {
            // A null menu ID does nothing.
            if (menuID == null)
            {
                return;
            }

            // IDs 11 to 20 each start one action, and any other value does nothing.
            switch (menuID)
            {
                // サーボパラメータリード
                case 11:
                    ReadServoParameter();
                    break;

                // サーボパラメータライト
                case 12:
                    WriteServoParameter();
                    break;

                // パラメータファイルImport
                case 13:
                    ImportPramaterInformation();
                    break;

                // コンテナファイルImport
                case 14:
                    ImportContainer();
                    break;

                // パラメータファイルExport
                case 15:
                    ExportPramaterInformation();
                    break;

                // コンテナファイルExport
                case 16:
                    ExportContainer();
                    break;

                // コンテナファイル比較
                case 17:
                    CompareParameterFile();
                    break;

                // ASMXデフォルトパラメータ比較
                case 18:
                    CompareAsmxDefault();
                    break;

                // 接続中のASMXパラメータ比較
                case 19:
                    CompareConnectedAsmxParameter();
                    break;

                // 安全関連パラメータミスマッチ比較
                case 20:
                    CompareSafetyReatedParameterMissmmatch();
                    break;
            }
        }

        /// <summary>
        /// サーボパラメータ　リード.
        /// </summary>
        private bool ReadServoParameter()
        {
            bool res = false;
            // _operateServoParamRead guards against overlapping reads. The first caller disables
            // the read menu and, through menuflg, restores it at the end. A call that finds the
            // flag already set still runs but leaves the restore to the first caller.
            bool menuflg = true;
            // 操作中のサーボパラメータのリード処理中でないなら
            if (_operateServoParamRead == false)
            {
                // サーボパラメータのリード処理中をセットし、リードメニューを選択できなくする
                _operateServoParamRead = true;
                MenuEnabled.ServoParamRead = false;
            }
            else
            {
                //リードメニュー制限なし、処理実施。
                menuflg = false;
            }

            // Nothing is read unless the user answers Yes; any other answer falls through to the
            // menu restore and returns false.
            DialogResult dialogResult =
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_CHECK_READ_PARAMETER")
                , MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.Yes)
            {
                // A fresh container is filled by UploadParameter on each read, and the grid is
                // updated only when the upload succeeds.
                _readParameterContainer = new ParameterContainer(_container);
                res = UploadParameter(_readParameterContainer);
                if (res == true)
                {
                    UpdateParameter();
                    _msgboxService.ShowMsg(
                        _resourceService.GetResourceString(_resxName, "INFORMATION_PARAMETER_READ_SUCCESS")
                        , MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                    // Signals the servo function that the upload has ended, only after the data
                    // has been applied and the success message shown.
                    _functionServo.YeParameterDownloadUploadEndIF(ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_UPLOAD);

                    // カテゴリ選択状態を払拭する
                    ObservableCollection<ItemParameterCategory> categoryList = _observableParameterModel.GetCategoryList();
                    // Every category's Commit_State is reset to false. The button states are the
                    // same on each pass, ending with commit enabled and release disabled, and an
                    // empty list leaves them unchanged.
                    for (int i = 0; i < categoryList.Count; i++)
                    {
                        categoryList[i].Commit_State = false;
                        //CAT_FIXED_NORMALに戻す
                        CommitBtnEnabled = true;
                        ReleaseCommitBtnEnabled = false;
                    }

                    // Editing is re-enabled because no category is committed any more.
                    ChangeEditGridEnable(true);

                    EvlavanServoAXIS_INFO targetAxisInfo;
                    // The selected axis info feeds the dialog's model and version. The version is
                    // shown as four lowercase hex digits; for example, 0x1A3 becomes "01a3".
                    GetSelectedAxisInfo(out targetAxisInfo);
                    var dialog = new Views.EditParameterViews.ContainerFileInfomationView(_container);
                    var viewModel = new ViewModels.EditParameterViewModels.ContainerFileInfomationViewModel(_container);
                    viewModel.KindFileAndRouteValue = ViewModels.EditParameterViewModels.ContainerFileInfomationViewModel.KindFileAndRoute.ContainerAndImport;
                    viewModel.ImportContainerFileModel = _asmxComponentService.GetAsmxAxisInfo(targetAxisInfo);
                    viewModel.ImportContainerFilePrmVer = _asmxComponentService.GetServoAxisOptionAsmxVersion(targetAxisInfo).ToString("x4");
                    viewModel.ImportContainerFileName = _readParameterContainer.Header.EngineeringInformation.ContainerFileName;
                    viewModel.ImportContainerFileVer = _readParameterContainer.Header.EngineeringInformation.ContainerFilever;
                    viewModel.OriginalFileName = _readParameterContainer.Header.EngineeringInformation.OriginalContainerFileName;
                    viewModel.OriginalFileVer = _readParameterContainer.Header.EngineeringInformation.OriginalContainerFilever;
                    // Resets the parameter information version and records the read container's
                    // file name and version as the import origin, which later imports or exports
                    // in this class can use.
                    _parameterInformationVersion = 0;
                    _importOriginalContainerFileVersion = _readParameterContainer.Header.EngineeringInformation.ContainerFilever;
                    _importOriginalContainerFilename = _readParameterContainer.Header.EngineeringInformation.ContainerFileName;
                    dialog.DataContext = viewModel;
                    dialog.Owner = System.Windows.Application.Current.MainWindow;
                    // ShowDialog blocks until the window closes, so the menu restore below runs
                    // only after the dialog has closed.
                    dialog.ShowDialog();
                }
                else
                {
                    // A failed upload shows an error and leaves the grid and the category states
                    // untouched.
                    _msgboxService.ShowMsg(
                        _resourceService.GetResourceString(_resxName, "WARNING_PARAMETER_READ_FAILURE")
                        , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            // 最後に実施リードメニューを操作可状態に戻す
            if (menuflg == true)
            {
                // Only the call that took the guard clears it and re-enables the read menu.
                MenuEnabled.ServoParamRead = true;
                _operateServoParamRead = false;
            }

            return res;
        }
    }
}
