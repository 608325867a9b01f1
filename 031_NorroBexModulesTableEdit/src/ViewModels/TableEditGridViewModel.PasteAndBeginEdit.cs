/*
 * Handles keyboard input, clipboard paste and in-cell editing for the parameter grid of the
 * selected frame tab and table tab, `_flexGridItem[frame, page]`. Each grid column's `Tag` holds a
 * `List<ItemParameterEditValue>` that the paste code indexes by grid row. `PreviewKeyDown` sets
 * `_Esc_Edit_Cancel`, `_EditFlg` and `_EditNGFlg`. The editor handlers wired in
 * `PrepareCellForEdit` read these flags later to decide whether closing a drop-down commits or
 * cancels. Ctrl+V turns the clipboard text into a 2D array through `GetValues` and writes the
 * values into those lists. Left and Right skip over read-only cells and cells with a read error.
 * `SetCommonVal` copies an edited value into the matching parameters of other components that
 * share the same parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Microsoft.Practices.Prism.Mvvm;
using C1.WPF.FlexGrid;
using C1.WPF;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.ParaGridCellFactorys;
using NorroBex.Infrastructure.Interfaces;
#pragma warning disable CS1591
namespace NorroBex.Modules.TableEdit.ViewModels
{
    /// <summary>
    /// グリッドリージョンビューモデル
    /// </summary>
    public partial class TableEditGridViewModel : BindableBase, Interface.ITableEditGridViewModel, IDisposable
    {
        /// <summary>
        /// Copies the value of `iParaEV` into every other component under the same parent that has
        /// a column on the current page. A target is found by looking in that column's `Tag` list
        /// for an entry with the same `ParameterId`, `Unit`, `ClassFlg` and `ClassPos`. Only the
        /// cell in row `iRow` of each changed column is refreshed.
        /// </summary>
        private void SetCommonVal(ItemParameterEditValue iParaEV, int iRow)
        {
            uint Common_ParentId = _componentService.GetComponentParentID(iParaEV.ComponentId);
            List<uint> ComponentId = _componentService.GetComponentList(Common_ParentId);
            // The frame tab and the table tab together pick which of the grids in `_flexGridItem`
            // is read and refreshed.
            int FrameIndex = _frameTabControl.SelectedIndex;
            int FramePageIndex = _tableTabControl[FrameIndex].SelectedIndex;
            GridPanel columnHeader = _flexGridItem[FrameIndex, FramePageIndex].ColumnHeaders;

            foreach (uint v in ComponentId)
            {
                // The source component is skipped so its own value is not overwritten or
                // redisplayed here.
                if (v == iParaEV.ComponentId)
                {
                    continue;
                }
                // `Chk` records whether this sibling's value was actually changed, so the cell is
                // only redrawn when something was written.
                bool Chk = false;
                string ColumnBindingName = _observableTableEditModel.GetColumnBindingName(v);
                // Siblings whose column is not on the current page are skipped, so their values
                // are left unchanged by this method.
                if (columnHeader.Columns.Contains(ColumnBindingName))
                {
                    short ColumnBindingIndex = _observableTableEditModel.GetColumnBindingIndex(v);
                    // An index of -1 means the component has no column binding, and the sibling is
                    // skipped.
                    if (ColumnBindingIndex != -1)
                    {
                        List<ItemParameterEditValue> paraEV = columnHeader.Columns[ColumnBindingName].Tag as List<ItemParameterEditValue>;
                        if (paraEV != null)
                        {
                            // All four keys must match. An entry with the same parameter but a
                            // different unit or class position is not touched.
                            ItemParameterEditValue paraEv = paraEV.Find(x => x.ParameterId == iParaEV.ParameterId &&
                                                                                x.Unit == iParaEV.Unit &&
                                                                                x.ClassFlg == iParaEV.ClassFlg &&
                                                                                x.ClassPos == iParaEV.ClassPos);
                            if (paraEv != null)
                            {
                                // `AllDigit` is a bit mask of digit positions: bit 0x1 selects the
                                // lowest nibble, 0x2 the next, up to 0x8. Zero means the whole
                                // value is shared, so it is copied and flagged as edited even if
                                // it is already equal.
                                int AllDigit = TableEditCommon.GET_Common_Digit(iParaEV.EditType);

                                if (AllDigit == 0)
                                {
                                    paraEv.AxisVal = iParaEV.AxisVal;
                                    paraEv.EditFlg = true;
                                    Chk = true;
                                }
                                else if (TableEditCommon.CHECK_NibbleExType(iParaEV.EditType) || TableEditCommon.CHECK_NibbleType(iParaEV.EditType))
                                {
                                    // Entry i of `and_ope` keeps only nibble i, and the same entry
                                    // of `clear_ope` zeroes only nibble i. Because the clear masks
                                    // are 16-bit values, any target bits above bit 15 are cleared
                                    // as well.
                                    uint[] and_ope = { 0x000f,
                                                0x00f0,
                                                0x0f00,
                                                0xf000,
                                                0xffff};

                                    uint[] clear_ope = { 0xfff0,
                                                0xff0f,
                                                0xf0ff,
                                                0x0fff,
                                                0x0000};

                                    // Nibble 0. With `ClassFlg` set, only that digit is merged.
                                    // For example, a target of 0x1234 and a source of 0xABCD give
                                    // (0x1234 & 0xfff0) + (0xABCD & 0x000f) = 0x1230 + 0xD =
                                    // 0x123D. Addition acts like OR here because the cleared and
                                    // kept bits never overlap.
                                    if ((AllDigit & 0x0001) != 0)
                                    {

                                        if (iParaEV.ClassFlg == true)
                                        {
                                            if ((paraEv.AxisVal & and_ope[0]) != (iParaEV.AxisVal & and_ope[0]))
                                            {
                                                //bit演算
                                                paraEv.AxisVal = (paraEv.AxisVal & clear_ope[0]) + (iParaEV.AxisVal & and_ope[0]);
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                        else
                                        {
                                            // Without `ClassFlg`, the whole value is copied, but
                                            // only by the digit block whose index equals
                                            // `ClassPos`, and only when the values differ. Several
                                            // mask bits therefore still give at most one copy.
                                            if ((iParaEV.ClassPos == 0) && (paraEv.AxisVal != iParaEV.AxisVal))
                                            {
                                                //値設定
                                                paraEv.AxisVal = iParaEV.AxisVal;
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                    }
                                    // Nibble 1 uses mask 0x00f0. For example, 0x1234 merged with
                                    // 0xABCD gives 0x12C4.
                                    if ((AllDigit & 0x0002) != 0)
                                    {
                                        if (iParaEV.ClassFlg == true)
                                        {
                                            if ((paraEv.AxisVal & and_ope[1]) != (iParaEV.AxisVal & and_ope[1]))
                                            {
                                                //bit演算
                                                paraEv.AxisVal = (paraEv.AxisVal & clear_ope[1]) + (iParaEV.AxisVal & and_ope[1]);
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((iParaEV.ClassPos == 1) && (paraEv.AxisVal != iParaEV.AxisVal))
                                            {
                                                //値設定
                                                paraEv.AxisVal = iParaEV.AxisVal;
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                    }
                                    // Nibble 2 uses mask 0x0f00. For example, 0x1234 merged with
                                    // 0xABCD gives 0x1B34.
                                    if ((AllDigit & 0x0004) != 0)
                                    {
                                        if (iParaEV.ClassFlg == true)
                                        {
                                            if ((paraEv.AxisVal & and_ope[2]) != (iParaEV.AxisVal & and_ope[2]))
                                            {
                                                //bit演算
                                                paraEv.AxisVal = (paraEv.AxisVal & clear_ope[2]) + (iParaEV.AxisVal & and_ope[2]);
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((iParaEV.ClassPos == 2) && (paraEv.AxisVal != iParaEV.AxisVal))
                                            {
                                                //値設定
                                                paraEv.AxisVal = iParaEV.AxisVal;
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                    }
                                    // Nibble 3 uses mask 0xf000. For example, 0x1234 merged with
                                    // 0xABCD gives 0xA234.
                                    if ((AllDigit & 0x0008) != 0)
                                    {
                                        if (iParaEV.ClassFlg == true)
                                        {
                                            if ((paraEv.AxisVal & and_ope[3]) != (iParaEV.AxisVal & and_ope[3]))
                                            {
                                                //bit演算
                                                paraEv.AxisVal = (paraEv.AxisVal & clear_ope[3]) + (iParaEV.AxisVal & and_ope[3]);
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((iParaEV.ClassPos == 3) && (paraEv.AxisVal != iParaEV.AxisVal))
                                            {
                                                //値設定
                                                paraEv.AxisVal = iParaEV.AxisVal;
                                                paraEv.EditFlg = true;
                                                Chk = true;
                                            }
                                        }
                                    }
                                }
                                // Only a changed sibling's cell is rewritten. The display row is
                                // `iRow` of the current grid, and the sibling's column is found by
                                // its binding index.
                                if (Chk == true)
                                {
                                    ItemParameterDisp itemParameterDisp = (_flexGridItem[FrameIndex, FramePageIndex].Rows[iRow].DataItem as ItemParameterDisp);
                                    // The cell is first set to an empty string and then to the
                                    // formatted value, so it always passes through a different
                                    // value before the new text is set.
                                    itemParameterDisp.SetColumnValue(ColumnBindingIndex, string.Empty);
                                    // `_ChoiceSelectedFlg` and `_Select_NoData` control how
                                    // `GetDispVal` formats the text, so the refreshed cell matches
                                    // how other cells are shown.
                                    itemParameterDisp.SetColumnValue(ColumnBindingIndex, paraEv.GetDispVal(_ChoiceSelectedFlg, _Select_NoData));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void FlexGridItem_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The order of the checks matters. The Escape flag is reset on every key, Escape and
        /// Return return early, and only then are paste and arrow navigation handled.
        /// </summary>
        private void FlexGridItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Cleared on every key press, so only an Escape pressed right before a drop-down
            // closes makes the `IsDroppedDownChanged` handlers cancel the edit.
            _Esc_Edit_Cancel = false;

            if (e.Key == Key.Escape)
            {
                // The flag is read by the drop-down close handlers in `PrepareCellForEdit`.
                // Clearing `_EditFlg` and `_EditNGFlg` lets the next Return start editing again.
                // The event is not marked handled, so the grid still sees Escape.
                _Esc_Edit_Cancel = true;
                _EditFlg = false;
                _EditNGFlg = 0;
                return;
            }

            if (e.Key == Key.Return)
            {
                int FrameIndex = _frameTabControl.SelectedIndex;
                int FramePageIndex = _tableTabControl[FrameIndex].SelectedIndex;
                // While an edit is open, or while `_EditNGFlg` is above zero, Enter is disabled on
                // the grid and the key is swallowed. Otherwise Enter is set to open the editor.
                // The current-tab grid is changed, not `sender`.
                if (_EditNGFlg > 0 || _EditFlg == true)
                {
                    _flexGridItem[FrameIndex, FramePageIndex].KeyActionEnter = KeyAction.None;
                    e.Handled = true;
                    return;
                }
                _flexGridItem[FrameIndex, FramePageIndex].KeyActionEnter = KeyAction.Edit;
                return;
            }

            // The modifier check only tests that Control is down, so Ctrl+Shift+V and similar
            // combinations also paste.
            if (e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                if (sender is C1FlexGrid)
                {
                    C1FlexGrid fg = sender as C1FlexGrid;
                    GridPanel gridPanel = fg.ColumnHeaders;

                    // ここでクリップボードの文字列を取得してます。
                    // ここからは 表計算ソフトからコピーした際の形式している場合です。
                    // たぶんコードから ちょっと考えれば」メモ帳などからの入力形式はわかる
                    string[,] values = GetValues(Clipboard.GetText());
                    // The paste anchor is the first cell of the selection. With an empty selection
                    // it stays at row 0, column 0.
                    int colStart = 0;
                    int rowStart = 0;

                    // データをセットする始まりのセルの位置を調べます
                    foreach (var range in fg.Selection.Cells)
                    {
                        colStart = range.Column;
                        rowStart = range.Row;
                        break;
                    }

                    List<ItemParameterEditValue> ParaEV = null;
                    // Clipboard row r goes to grid row `rowStart + r`. Clipboard column c goes to
                    // grid column `colStart + c`, and columns past the grid's last column are
                    // dropped.
                    for (int rowCount = 0; rowCount < values.GetLength(0); rowCount++)
                    {
                        // シート（グリッド）の範囲内なら
                        for (int colCount = 0; (colCount < values.GetLength(1)) && ((colStart + colCount) < gridPanel.Columns.Count); colCount++)
                        {
                            ParaEV = gridPanel.Columns[colStart + colCount].Tag as List<ItemParameterEditValue>;
                            // When the column's list has no entry for this row, `colCount` is
                            // pushed to the column count, which ends the inner loop for this
                            // clipboard row. The outer loop still runs on.
                            if (ParaEV.Count() <= rowStart + rowCount)
                            {
                                colCount = gridPanel.Columns.Count();
                            }
                            else
                            {
                                string iVal = values[rowCount, colCount];
                                ItemParameterEditValue iParaEV = ParaEV[rowStart + rowCount];

                                // Empty cells, read-only cells and cells with a read error are
                                // skipped without a message, and values rejected by CheckEditData
                                // are skipped too. The rest of the block is still pasted.
                                if (!string.IsNullOrEmpty(iVal) &&
                                    !TableEditCommon.CHECK_ReadOnlyType(iParaEV.EditType) &&
                                    !iParaEV.ReadErrFlg &&
                                    CheckEditData(iVal, iParaEV))
                                {
                                    // Text is cut at the full-width colon and only the part before
                                    // it is converted. This lets a pasted "code：label" entry, in
                                    // the same form as the combo items built in
                                    // `PrepareCellForEdit`, store just the code.
                                    string[] v = iVal.Split("：".ToCharArray());
                                    iParaEV.AxisVal = TableEditCommon.Convert_AxisVal(v[0], iParaEV.DispType);
                                    iParaEV.EditFlg = true;
                                    // Called after each pasted cell with the whole column list and
                                    // that cell's grid column index.
                                    SetAxisVal(ParaEV, (uint)(colStart + colCount));
                                    // Marks the pasted value's component for the project save
                                    // mark.
                                    SetProjectSaveMark(iParaEV.ComponentId, true);//プロジェクト保存マーク
                                }
                            }
                        }
                    }
                    DispData = null;
                    // The same collection is assigned to `ItemsSource` again and the grid is
                    // invalidated, so the cells written above are redrawn. The key is then marked
                    // handled so it goes no further.
                    DispData = fg.ItemsSource as ObservableCollection<ItemParameterDisp>;
                    fg.ItemsSource = DispData;
                    fg.Invalidate();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Right || e.Key == Key.Left)
            {
                if (sender is C1FlexGrid)
                {
                    // `Direction` is the column offset from the anchor cell, +1 for Right and -1
                    // for Left.
                    int Direction = 0;
                    if (e.Key == Key.Right)
                    {
                        Direction = 1;
                    }
                    else
                    {
                        Direction = -1;
                    }

                    C1FlexGrid fg = sender as C1FlexGrid;

                    int colStart = 0;
                    int rowStart = 0;

                    // データをセットする始まりのセルの位置を調べます
                    foreach (var range in fg.Selection.Cells)
                    {
                        colStart = range.Column;
                        rowStart = range.Row;
                        break;
                    }
                    // If the neighbouring cell is editable, the key is not handled and the grid
                    // moves the selection itself.
                    ItemParameterEditValue iParaEV = GetCellParameterInfo(colStart + Direction, rowStart);
                    if (iParaEV != null)
                    {
                        // A read-only neighbour or one with a read error starts a scan further in
                        // the same direction. For example, with the anchor at column 2, Right,
                        // column 3 read-only and column 4 editable, `Direction` becomes 2 and
                        // column 4 is selected.
                        if (TableEditCommon.CHECK_ReadOnlyType(iParaEV.EditType) || iParaEV.ReadErrFlg)
                        {
                            bool fRet = false;
                            if (e.Key == Key.Right)
                            {
                                Direction++;
                            }
                            else
                            {
                                Direction--;
                            }
                            // The scan stops at the grid edge. If no editable cell is found,
                            // `fRet` stays false and the event is left to the grid, which moves
                            // onto the neighbouring cell.
                            while (0 <= colStart + Direction && colStart + Direction < fg.Columns.Count)
                            {
                                iParaEV = GetCellParameterInfo(colStart + Direction, rowStart);
                                if (iParaEV != null && !TableEditCommon.CHECK_ReadOnlyType(iParaEV.EditType) && !iParaEV.ReadErrFlg)
                                {
                                    fg.Select(rowStart, colStart + Direction, true);
                                    fRet = true;
                                    break;
                                }

                                if (e.Key == Key.Right)
                                {
                                    Direction++;
                                }
                                else
                                {
                                    Direction--;
                                }
                            }
                            if (fRet == true)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // When the neighbour has no parameter info, the key is swallowed and the
                        // selection stays where it is.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Turns tab-separated clipboard text into a rectangular array. The number of columns is
        /// fixed by the first line, even if that line later turns out to be tabs only.
        /// </summary>
        private static string[,] GetValues(string clipboard)
        {
            string[] work;
            // Blank lines are dropped here. On Windows, `Environment.NewLine` is "\r\n", so lines
            // separated by a bare "\n" are not split and stay one row.
            string[] rows = clipboard.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0)
            {
                // An empty clipboard gives a 0 by 0 array, so the paste loops run no iterations.
                return new string[0, 0];
            }
            // Empty cells are kept. For example, "a\t\tb" gives three columns,
            // "a", "" and "b", so later values stay in their columns.
            string[] cols = rows[0].Split(new string[] { "\t" }, StringSplitOptions.None);
            List<string> elms = new List<string>();

            // 雑な回避方法です。
            // 本当に悩みすぎて悩みすぎて もう悩みたくなかったので雑に回避させていただきました。
            // こんな雑でごめんなさい。
            for (int i = 0; i < rows.Length; i++)
            {
                // A row that has only tabs becomes empty once the tabs are removed, so it is left
                // out of the array.
                string temp = rows[i].Replace("\t", string.Empty);
                if (temp.Length > 0)
                {
                    elms.Add(rows[i]);
                }
            }

            // 上の方で タブのみの行は排除しているため このままでもコードはうまくいく。
            work = elms.ToArray();

            // 2 重配列を初期化（確保と初期化？）
            string[,] aryValues = new string[work.Length, cols.Length];

            // 行単位で 2 重配列に代入する
            for (int i = 0; i < work.Length; i++)
            {
                cols = work[i].Split(new string[] { "\t" }, StringSplitOptions.None);

                // Rows longer than the first row are cut to its width. Shorter rows leave null in
                // their remaining slots. For example, "1\t2\r\n\t\r\n3" gives the rows "1\t2" and
                // "3" with the values 1, 2 in the first and 3, null in the second.
                for (int j = 0; j < cols.Length && j < aryValues.GetLength(1); j++)
                {
                    aryValues[i, j] = cols[j];
                }
            }

            return aryValues;
        }

        /// <summary>
        /// Decides whether an edit may start. Edits are cancelled for cells without parameter info,
        /// read-only types, cells whose current text is empty, and cells with a read error. Rows
        /// below 0 are left alone.
        /// </summary>
        private void FlexGridItem_BeginningEdit(object sender, CellEditEventArgs e)
        {
            if (e.Row >= 0)
            {
                int FrameIndex = _frameTabControl.SelectedIndex;
                int FramePageIndex = _tableTabControl[FrameIndex].SelectedIndex;
                C1FlexGrid fg = _flexGridItem[FrameIndex, FramePageIndex];

                ItemParameterEditValue iParaEV = GetCellParameterInfo(e.Column, e.Row);
                if (iParaEV == null)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (TableEditCommon.CHECK_ReadOnlyType(iParaEV.EditType))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The text checked is the cell's current grid value. A blank cell therefore
                    // cannot be opened for editing even if its parameter is editable.
                    string tmp = _flexGridItem[FrameIndex, FramePageIndex][e.Row, e.Column].ToString();
                    if (string.IsNullOrEmpty(tmp))
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (iParaEV.ReadErrFlg)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // While the editor is open, Enter no longer acts as an edit key. `_EditFlg`
                    // makes `PreviewKeyDown` swallow Return until the editor's `Unloaded` handler
                    // clears it. `_SubMenuVisibleFlg` is cleared and any open cell menu is closed.
                    fg.KeyActionEnter = C1.WPF.FlexGrid.KeyAction.None;
                    _EditFlg = true;
                    _SubMenuVisibleFlg = false;
                    if (_CellMenu != null)
                    {
                        CloseCellMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Wires focus and drop-down behaviour into the editor the grid created. The handlers
        /// chosen depend on whether the parameter is numeric (`ClassNo` 0) and on the editor's
        /// exact type. Read-only cells and cells without parameter info get nothing.
        /// </summary>
        private void FlexGridItem_PrepareCellForEdit(object sender, CellEditEventArgs e)
        {
            if (e.Row >= 0)
            {
                int FrameIndex = _frameTabControl.SelectedIndex;
                int FramePageIndex = _tableTabControl[FrameIndex].SelectedIndex;
                var fg = _flexGridItem[FrameIndex, FramePageIndex];
                ItemParameterEditValue iParaEV = GetCellParameterInfo(e.Column, e.Row);

                if (iParaEV != null && !TableEditCommon.CHECK_ReadOnlyType(iParaEV.EditType))
                {
                    FrameworkElement editor = e.Editor;

                    if (iParaEV.ClassNo == 0) /* Numeric */
                    {
                        // An exact type match is used, so a subclass of
                        // `ParaGridAxisNumberEditCells` would not get these handlers.
                        if (editor.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                        {
                            ParaGridAxisNumberEditCells txt = editor as ParaGridAxisNumberEditCells;
                            // The editor becomes its own focus scope while open, so keyboard focus
                            // can stay inside it. The scope is removed again in `Unloaded`.
                            FocusManager.SetIsFocusScope(txt, true);

                            txt.Loaded += (s, f) =>
                            {
                                txt.Focusable = true;
                                Keyboard.Focus(txt);
                            };

                            // When the editor closes, the edit state is reset only if `_EditNGFlg`
                            // is 0. A nonzero value keeps `_EditFlg` set, so Return stays blocked
                            // in `PreviewKeyDown`.
                            txt.Unloaded += (s, f) =>
                            {
                                if (_EditNGFlg == 0)
                                {
                                    _EditFlg = false;
                                    _SubMenuVisibleFlg = true;
                                }

                                FocusManager.SetIsFocusScope(txt, false);
                            };
                        }
                        else if(editor.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                        {
                            // Same handling as the number editor: focus on load, and the same
                            // conditional reset on unload.
                            ParaGridAxisNibbleEditCells txt = editor as ParaGridAxisNibbleEditCells;
                            FocusManager.SetIsFocusScope(txt, true);

                            txt.Loaded += (s, f) =>
                            {
                                txt.Focusable = true;
                                Keyboard.Focus(txt);
                            };

                            txt.Unloaded += (s, f) =>
                            {
                                if (_EditNGFlg == 0)
                                {
                                    _EditFlg = false;
                                    _SubMenuVisibleFlg = true;
                                }

                                FocusManager.SetIsFocusScope(txt, false);
                            };
                        }
                        else if (editor as Border != null && (editor as Border).Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                        {
                            // This editor is matched as the child of a `Border`, not as the editor
                            // itself.
                            ParaGridAxisDecEditCells dec = ((editor as Border).Child as ParaGridAxisDecEditCells);
                            FocusManager.SetIsFocusScope(dec, true);

                            // The drop-down opens as soon as the editor loads, so the user chooses
                            // from the list at once.
                            dec.Loaded += (s, f) =>
                            {
                                dec.Focusable = true;
                                Keyboard.Focus(dec);
                                if (!dec.IsDroppedDown)
                                {
                                    dec.IsDroppedDown = true;
                                }
                            };

                            // Closing the drop-down ends the edit. It cancels if Escape set
                            // `_Esc_Edit_Cancel` and commits otherwise. The flag is cleared after
                            // a cancel so the next edit commits normally.
                            dec.IsDroppedDownChanged += (s, f) =>
                            {
                                if (!dec.IsDroppedDown)
                                {
                                    if (_Esc_Edit_Cancel)
                                    {
                                        fg.FinishEditing(_Esc_Edit_Cancel);
                                        _Esc_Edit_Cancel = false;
                                    }
                                    else
                                    {
                                        fg.FinishEditing();
                                    }
                                }
                            };

                            // The drop-down list box gets its own focus scope when it loads.
                            dec.ListBox.Loaded += (s, f) =>
                            {
                                FocusManager.SetIsFocusScope(dec.ListBox, true);
                            };
                        }
                    }
                    else
                    {
                        // Non-numeric parameters are edited with a `C1FlexComboBox` inside a
                        // `Border`. Any other editor gets no extra setup.
                        Border bdr = editor as Border;
                        if (bdr != null)
                        {
                            C1FlexComboBox cmb = bdr.Child as C1FlexComboBox;
                            if (cmb != null)
                            {
                                cmb.HorizontalAlignment = HorizontalAlignment.Left;
                                cmb.HorizontalContentAlignment = HorizontalAlignment.Left;
                                cmb.IsDropDownEnabled = true;
                                cmb.Padding = new Thickness(3, 0, 0, 0);
                                // The input method is turned off for the combo box, so typed keys
                                // go straight in as characters.
                                cmb.SetValue(System.Windows.Input.InputMethod.IsInputMethodEnabledProperty, false);
                                cmb.Focusable = true;
                                FocusManager.SetIsFocusScope(cmb, true);
                                // Cleared when the combo editor is prepared, so an Escape pressed
                                // before this edit does not cancel it.
                                _Esc_Edit_Cancel = false;

                                if (TableEditCommon.CHECK_BitType(iParaEV.EditType) ||
                                    TableEditCommon.CHECK_NibbleType(iParaEV.EditType) ||
                                    TableEditCommon.CHECK_NibbleExType(iParaEV.EditType))
                                {
                                    // `strVal` is the parameter's current code text. It is
                                    // compared with each formatted key below to find which item to
                                    // preselect.
                                    string strVal = iParaEV.GetDispVal();
                                    int selectCnt = -1;
                                    List<string> nibbleTable = new List<string>();

                                    // One item is built per `ClassNibbleContent` entry, in the
                                    // form "code：label". For hex types the code is the key in
                                    // upper-case hex padded to `Size` digits, for example `Size` 2
                                    // and key 10 give "0A". For bit types it is binary padded to
                                    // `Size` bits, for example key 5 with `Size` 4 gives "0101".
                                    foreach (KeyValuePair<uint, string> item in iParaEV.ClassNibbleContent)
                                    {
                                        string str = string.Empty;
                                        string digit = iParaEV.Size.ToString();
                                        string disp = item.Key.ToString("x" + digit).ToUpper();
                                        if (TableEditCommon.CHECK_BitType(iParaEV.EditType))
                                        {
                                            disp = Convert.ToString(item.Key, 2).PadLeft(iParaEV.Size, '0');
                                        }
                                        str = disp + "：" + item.Value;
                                        nibbleTable.Add(str);
                                        // If several items match, the last one wins. If none
                                        // match, `selectCnt` stays -1 and no item is selected.
                                        if (disp.Equals(strVal))
                                        {
                                            selectCnt = nibbleTable.Count - 1;
                                        }
                                    }
                                    cmb.DropDownItems = nibbleTable;
                                    // The parameter is stored on the combo box's `Tag`.
                                    cmb.Tag = iParaEV;

                                    cmb.SelectedIndex = selectCnt;

                                    // The list opens as soon as the editor loads.
                                    cmb.Loaded += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            cmb.IsDroppedDown = true;
                                        }
                                    };

                                    // The same close-means-finish rule as the dec editor: the edit
                                    // is cancelled after Escape and committed otherwise.
                                    cmb.IsDroppedDownChanged += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            if (_Esc_Edit_Cancel)
                                            {
                                                fg.FinishEditing(_Esc_Edit_Cancel);
                                                _Esc_Edit_Cancel = false;
                                            }
                                            else
                                            {
                                                fg.FinishEditing();
                                            }
                                        }
                                    };

                                    cmb.GotKeyboardFocus += (s, f) =>
                                    {
                                        FocusManager.SetIsFocusScope(cmb, true);
                                    };

                                    // `_FloatFlg` decides when the focus scope is removed. With it
                                    // set, the scope is removed only on `LostKeyboardFocus`.
                                    // Without it, the scope is removed on every
                                    // `IsKeyboardFocusedChanged`, which also fires when focus is
                                    // gained.
                                    if (_FloatFlg == true)
                                    {
                                        cmb.LostKeyboardFocus += (s, f) =>
                                        {
                                            FocusManager.SetIsFocusScope(cmb, false);
                                        };
                                    }
                                    else
                                    {
                                        cmb.IsKeyboardFocusedChanged += (s, f) =>
                                        {
                                            FocusManager.SetIsFocusScope(cmb, false);
                                        };
                                    }

                                    // Unloading always removes the focus scope, whichever focus
                                    // handler was attached.
                                    cmb.Unloaded += (s, f) =>
                                    {
                                        FocusManager.SetIsFocusScope(cmb, false);
                                    };

                                }
                                else if (TableEditCommon.CHECK_HexType(iParaEV.EditType))
                                {
                                    // Hex combo boxes get keyboard focus when they load but do not
                                    // open their list. Finishing is still tied to closing the
                                    // list.
                                    cmb.Loaded += (s, f) =>
                                    {
                                        cmb.Focusable = true;
                                        Keyboard.Focus(cmb);
                                    };

                                    cmb.IsDroppedDownChanged += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            if (_Esc_Edit_Cancel)
                                            {
                                                fg.FinishEditing(_Esc_Edit_Cancel);
                                                _Esc_Edit_Cancel = false;
                                            }
                                            else
                                            {
                                                fg.FinishEditing();
                                            }
                                        }
                                    };

                                    // As with the dec editor, the list box gets its own focus
                                    // scope once it has loaded.
                                    cmb.ListBox.Loaded += (s, f) =>
                                    {
                                        FocusManager.SetIsFocusScope(cmb.ListBox, true);
                                    };
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
