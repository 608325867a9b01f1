/*
 * Handles the parameter grid's edit and selection events. When an in-place edit ends, the typed
 * value is validated and converted into the parameter's stored AxisVal. The value is then written
 * back to the cell, passed between a class header parameter and its nibble or bit class rows, and
 * the owning component is marked for saving. A rejected value sets _EditNGFlg, which CellEditEnded
 * and the mouse-down handler each count down; CellEditEnded reopens the editor on the same cell
 * while the flag is still positive. Mouse presses choose single-cell or whole-column selection and
 * switch the CSV import and export menus, SelectionChanging toggles class rows on column 2 and
 * decides whether the cell submenu may show, and SelectionChanged refills each row's name, unit
 * and user constant from the parameter list held in the selected column's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ParaGridCellFactorys;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// Commits an in-place edit into the ItemParameterEditValue behind the cell, choosing the
        /// path by editor type. Rows with ClassNo 0 use a number editor, a nibble/bit editor or a
        /// Border around a decimal editor. Class rows use a Border around a combo box. Each
        /// accepted path sets EditFlg, rewrites the cell text and calls SetProjectSaveMark. A
        /// rejected value in the first three paths sets _EditNGFlg to 2 and returns focus to the
        /// editor.
        /// </summary>
        private void FlexGridItem_CellEditEnding(object sender, CellEditEventArgs e)
        {
            if (_CellEditEnding)
                return;

            // Set before any cell write or focus change below and cleared at the end, so a nested
            // call arriving meanwhile returns at once.
            _CellEditEnding = true;

            // Negative indices mean no data cell was edited; a cancelled edit leaves both the cell
            // and the stored value untouched.
            if (e.Column >= 0 && e.Row >= 0 && !e.CancelEdits)
            {
                C1FlexGrid flex = this.FlexGridItem;
                // The column's Tag holds the parameter values shown in this column; a column
                // without such a list is not handled here.
                var tagCol = flex.Columns[e.Column].Tag as List<ItemParameterEditValue>;
                if (tagCol != null)
                {
                    var editVal= GetCellParameterInfo(e.Column, e.Row);
                    // Entries flagged IsImportData are not written from the editor.
                    if (editVal != null && !editVal.IsImportData)
                    {
                        var element = e.Editor;

                        // ClassNo 0 is a parameter's own row, class headers included; any other
                        // ClassNo is a class row edited through the combo box branch further down.
                        if (editVal.ClassNo == 0)
                        {
                            // Exact type comparison, so a subclass of this editor would not take
                            // this path.
                            if (element.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                            {
                                ParaGridAxisNumberEditCells cell = element as ParaGridAxisNumberEditCells;

                                // Only the current cell text is upper-cased, not EditValue, so an
                                // entry differing only in letter case still counts as a change and
                                // is validated.
                                var currCellVal = ((string)flex[e.Row, e.Column]).ToUpper();

                                if (string.IsNullOrEmpty(cell.EditValue) == false && currCellVal.Equals(cell.EditValue) == false)
                                {
                                    // _EditNGFlg = 2 makes CellEditEnded restart editing on this
                                    // cell; focusing the grid first and then the editor keeps
                                    // input in the editor.
                                    if (CheckEditData(cell.EditValue, editVal) == false)
                                    {
                                        _EditNGFlg = 2;
                                        flex.Focus();
                                        cell.Focus();
                                    }
                                    else
                                    {
                                        editVal.EditFlg = true;
                                        // The typed text is written first; the reference-unit path
                                        // below may overwrite it with the value that is actually
                                        // stored.
                                        flex[e.Row, e.Column] = cell.EditValue;

                                        // DispType 3 goes through Convert_AxisVal. DispType 1
                                        // (signed) and 2 (unsigned) are scaled as fixed-point
                                        // values when reference units are shown. Every other case
                                        // parses the text as a decimal integer.
                                        if (editVal.DispType == 3)
                                        {
                                            editVal.AxisVal = ParameterCommon.Convert_AxisVal(cell.EditValue, editVal.DispType);
                                        }
                                        else if (_RefUnitSelectedFlg && editVal.RefUnitFlg)
                                        {
                                            //固定小数点方式
                                            string dispDumy = string.Empty;
                                            string paramDumy = string.Empty;
                                            switch (editVal.DispType)
                                            {
                                                case 1:
                                                    // Raw value = typed value times Formula, rounded to
                                                    // an integer (Math.Round on decimal rounds halves to
                                                    // even). Size 2 casts to short, which in the default
                                                    // unchecked context keeps the low 16 bits. Dividing
                                                    // back by Formula and rounding half away from zero
                                                    // gives the integer that will be shown. Example:
                                                    // "123" with Formula 0.1 gives raw 12 and display
                                                    // "120".
                                                    var signedVal = (long)Math.Round(Convert.ToDecimal(cell.EditValue) * (decimal)editVal.Formula);
                                                    if (editVal.Size == 2)
                                                    {
                                                        dispDumy = (Math.Round((short)signedVal / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString()).ToUpper();
                                                    }
                                                    else
                                                    {
                                                        dispDumy = (Math.Round((Int32)signedVal / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString()).ToUpper();
                                                    }
                                                    // paramDumy keeps the raw scaled integer for
                                                    // TryParse_ParamVal, while dispDumy is the text the
                                                    // user will see.
                                                    paramDumy = signedVal.ToString();
                                                    break;
                                                case 2:
                                                    // Unsigned counterpart of the step above: ulong
                                                    // scaling, and ushort for Size 2 before scaling
                                                    // back.
                                                    var unsignedVal = (ulong)Math.Round(Convert.ToDecimal(cell.EditValue) * (decimal)editVal.Formula);
                                                    if (editVal.Size == 2)
                                                    {
                                                        dispDumy = (Math.Round((ushort)unsignedVal / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString()).ToUpper();
                                                    }
                                                    else
                                                    {
                                                        dispDumy = (Math.Round(unsignedVal / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString()).ToUpper();
                                                    }
                                                    paramDumy = unsignedVal.ToString();
                                                    break;
                                            }

                                            // A typed value that does not survive the round trip,
                                            // such as "123" shown as "120", triggers the warning.
                                            // The cell is then overwritten with the display value.
                                            if (cell.EditValue.Equals(dispDumy) == false)
                                            {
                                                //表示差異メッセージ

                                                string stMes = _resourceService.GetResourceString(_resxName, "MB_INFO_DIF_CONVERT_VAL");
                                                _msgboxService.ShowMsg(stMes, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                                                flex[e.Row, e.Column] = dispDumy;
                                            }

                                            uint editValUInt = 0;
                                            // If paramDumy does not parse for this DispType and
                                            // Size, AxisVal keeps its previous value even though
                                            // EditFlg is already set.
                                            if (ParameterCommon.TryParse_ParamVal(paramDumy, editVal.DispType, editVal.Size, out editValUInt))
                                            {
                                                editVal.AxisVal = editValUInt;
                                            }
                                        }
                                        else
                                        {
                                            // The cast to uint keeps the low 32 bits, so in the
                                            // default unchecked context "-1" is stored as
                                            // 0xFFFFFFFF.
                                            editVal.AxisVal = (uint)Convert.ToInt64(cell.EditValue);
                                        }

                                        // Shared-format parameters also pass the new value on
                                        // through SetCommonVal for this row.
                                        if (ParameterCommon.CHECK_Common(editVal.EditType))
                                        {
                                            //フォーマットタイプ(共通)のパラメータなら更新
                                            SetCommonVal(editVal, e.Row);
                                        }

                                        // Marks the component as changed for saving; resetting
                                        // _EditNGFlg cancels any pending reopen of the editor.
                                        SetProjectSaveMark(editVal.CompornentId, true);
                                        _EditNGFlg = 0;

                                        // Of all the edit paths in this handler, only this
                                        // number-editor path calls ParamInfoRangeUpdate.
                                        ParamInfoRangeUpdate(editVal.CompornentId, editVal.ParameterId);
                                    }
                                }
                            }
                            else if (element.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                            {
                                ParaGridAxisNibbleEditCells cell = element as ParaGridAxisNibbleEditCells;

                                // The editor carries its own entry in Tag; validation, padding and
                                // the stored value use it. DispType and the ParameterId for the
                                // class search below come from editVal, the entry found by cell
                                // position.
                                ItemParameterEditValue argEditVal = cell.Tag as ItemParameterEditValue;

                                if (string.IsNullOrEmpty(cell.EditValue) == false && argEditVal != null)
                                {
                                    var currCellVal = ((string)flex[e.Row, e.Column]).ToUpper();
                                    // Both sides are upper-cased, so hex digits differing only in
                                    // case are not a change.
                                    var editCellVal = cell.EditValue.ToUpper();

                                    if (currCellVal.Equals(editCellVal) == false)
                                    {
                                        if (CheckEditData(editCellVal, argEditVal) == false)
                                        {
                                            _EditNGFlg = 2;
                                            flex.Focus();
                                            cell.Focus();
                                        }
                                        else
                                        {
                                            var axisVal = ParameterCommon.Convert_AxisVal(editCellVal, editVal.DispType);

                                            argEditVal.EditFlg = true;

                                            // Nibble types are padded to two hex digits per byte
                                            // of Size, bit types to one digit per unit of Size.
                                            // With Size 2, "1A" becomes "001A" as a nibble value
                                            // and "1" becomes "01" as a bit value.
                                            if (!ParameterCommon.CHECK_BitType(argEditVal.EditType))
                                            {
                                                flex[e.Row, e.Column] = editCellVal.PadLeft(argEditVal.Size * 2, '0');
                                            }
                                            else
                                            {
                                                flex[e.Row, e.Column] = editCellVal.PadLeft(argEditVal.Size, '0');
                                            }

                                            argEditVal.AxisVal = axisVal;

                                            if (ParameterCommon.CHECK_Common(argEditVal.EditType))
                                            {
                                                //フォーマットタイプ(共通)のパラメータなら更新
                                                SetCommonVal(argEditVal, e.Row);
                                            }

                                            //各クラス位置を更新
                                            foreach (var item in tagCol.Where(x => x.ParameterId == editVal.ParameterId && x.ClassNo != 0).OrderBy(x => x.ClassPos))
                                            {
                                                // Each class entry of this parameter (ClassNo not 0)
                                                // is visited in ClassPos order. Its row is located
                                                // and its field is cut out of axisVal with
                                                // GET_nibbleValue or GET_bitValue by its Size and
                                                // ClassPos. Entries whose row is not found are
                                                // skipped.
                                                int findRow = 0;
                                                if (FindClassPosRow(editVal.ParameterId, item.ClassNo, item.ClassPos, out findRow))
                                                {
                                                    uint val = 0;
                                                    if (!ParameterCommon.CHECK_BitType(argEditVal.EditType))
                                                    {
                                                        //ニブル
                                                        val = ParameterCommon.GET_nibbleValue(axisVal, item.Size, item.ClassPos);
                                                    }
                                                    else
                                                    {
                                                        //ビット
                                                        val = ParameterCommon.GET_bitValue(axisVal, item.Size, item.ClassPos);
                                                    }

                                                    // Only class entries whose field actually changed
                                                    // are flagged, redisplayed with GetDispVal and
                                                    // passed to SetCommonVal.
                                                    if (item.AxisVal != val)
                                                    {
                                                        item.EditFlg = true;
                                                        item.AxisVal = val;

                                                        flex[findRow, e.Column] = item.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

                                                        if (ParameterCommon.CHECK_Common(item.EditType))
                                                        {
                                                            //フォーマットタイプ(共通)のパラメータなら更新
                                                            SetCommonVal(item, findRow);
                                                        }
                                                    }
                                                }
                                            }

                                            SetProjectSaveMark(argEditVal.CompornentId, true);
                                            _EditNGFlg = 0;
                                        }
                                    }
                                }
                            }
                            else if (element is System.Windows.Controls.Border &&
                                    (element as System.Windows.Controls.Border).Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                            {
                                // Decimal editor wrapped in a Border; its text may carry a " H"
                                // suffix and a label after a full-width colon.
                                ParaGridAxisDecEditCells cell = (element as System.Windows.Controls.Border).Child as ParaGridAxisDecEditCells;

                                string currCellVal = ((string)flex[e.Row, e.Column]).ToUpper();
                                string editCellVal = cell.Text.ToUpper();

                                if (string.IsNullOrEmpty(editCellVal) == false && currCellVal.Equals(editCellVal) == false)
                                {
                                    if (CheckEditData(editCellVal, editVal) == false)
                                    {
                                        _EditNGFlg = 2;
                                        flex.Focus();
                                        cell.Focus();
                                    }
                                    else
                                    {
                                        // " H"は削除
                                        string cellval = editCellVal.Split("：".ToCharArray())[0].Replace(" H", string.Empty);

                                        // The text is cut at the first "：" and " H" is removed, so
                                        // "1A H：X" becomes "1A" before conversion. The cell then
                                        // shows GetDispVal's formatting rather than the typed
                                        // text.
                                        editVal.AxisVal = ParameterCommon.Convert_AxisVal(cellval, editVal.DispType);
                                        editVal.EditFlg = true;

                                        flex[e.Row, e.Column] = editVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

                                        if (ParameterCommon.CHECK_Common(editVal.EditType))
                                        {
                                            //フォーマットタイプ(共通)のパラメータなら更新
                                            SetCommonVal(editVal, e.Row);
                                        }

                                        SetProjectSaveMark(editVal.CompornentId, true);
                                        _EditNGFlg = 0;
                                    }
                                }
                            }
                        }
                        else{
                            // Class rows accept only a combo box wrapped in a Border; any other
                            // editor on such a row leaves the value unchanged.
                            if (element is System.Windows.Controls.Border &&
                                (element as System.Windows.Controls.Border).Child != null &&
                                (element as System.Windows.Controls.Border).Child.GetType().Equals(typeof(C1FlexComboBox)))
                            {
                                C1FlexComboBox cell = (element as System.Windows.Controls.Border).Child as C1FlexComboBox;

                                if (cell is null)
                                    return;

                                string currCellVal = ((string)flex[e.Row, e.Column]).ToUpper();
                                ItemParameterEditValue currCellEditVal = cell.Tag as ItemParameterEditValue;
                                // headVal is the ClassNo 0 entry of the same parameter in this
                                // column; its AxisVal packs the fields of all class rows.
                                ItemParameterEditValue headVal = tagCol.Find(x => x.ParameterId == editVal.ParameterId && x.ClassNo == 0);

                                if (headVal != null && string.IsNullOrEmpty(cell.Text) == false)
                                {
                                    string editCellVal = cell.Text;

                                    // Validation is against the combo's own entry. On failure only
                                    // the combo is focused, not the grid first.
                                    if (CheckContentEditData(editCellVal, currCellEditVal) == false)
                                    {
                                        _EditNGFlg = 2;
                                        cell.Focus();
                                    }
                                    else
                                    {
                                        long headValAxis = headVal.AxisVal;

                                        // Combo text has the form "value：label". The part before
                                        // the colon is parsed as hex for nibble types and as
                                        // binary for bit types, so "A：…" gives 10 and "1：…" gives
                                        // 1.
                                        string cellval = editCellVal.Split("：".ToCharArray())[0];

                                        if (!string.IsNullOrEmpty(cellval))
                                        {
                                            uint classVal = 0;

                                            if (!ParameterCommon.CHECK_BitType(currCellEditVal.EditType))
                                            {
                                                //ニブル
                                                classVal = Convert.ToUInt32(cellval, 16);
                                                // The new field is written into a copy of the header
                                                // value at editVal's ClassPos and Size, so the
                                                // header entry itself is not changed yet.
                                                headValAxis = ParameterCommon.SET_nibbleValue((uint)headValAxis, editVal.Size, editVal.ClassPos, classVal);
                                            }
                                            else
                                            {
                                                //ビット
                                                classVal = Convert.ToUInt32(cellval, 2);
                                                // Bit-type counterpart of the nibble write above.
                                                headValAxis = ParameterCommon.SET_bitValue((uint)headValAxis, editVal.Size, editVal.ClassPos, classVal);
                                            }

                                            // If the packed header value is unchanged, neither
                                            // entry is touched and no save mark is set.
                                            if (headVal.AxisVal != headValAxis)
                                            {
                                                int findRow = 0;
                                                // The header row is found by ParameterId and Unit.
                                                // If it is not found, the header keeps its old
                                                // AxisVal, but the class entry below is still
                                                // updated and the save mark still set.
                                                if (FindClassHeaderRow(editVal.ParameterId, headVal.Unit, out findRow))
                                                {
                                                    headVal.EditFlg = true;
                                                    headVal.AxisVal = (uint)headValAxis;

                                                    // The header is redrawn through the GetDispVal
                                                    // overload that takes only the reference-unit flag.
                                                    flex[findRow, e.Column] = headVal.GetDispVal(_RefUnitSelectedFlg);

                                                    if (ParameterCommon.CHECK_Common(headVal.EditType))
                                                    {
                                                        //フォーマットタイプ(共通)のパラメータなら更新
                                                        SetCommonVal(headVal, findRow);
                                                    }
                                                }

                                                currCellEditVal.EditFlg = true;
                                                // The class entry stores the bare field value, e.g.
                                                // 10 for "A", not the packed header value.
                                                currCellEditVal.AxisVal = classVal;

                                                flex[e.Row, e.Column] = currCellEditVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

                                                if (ParameterCommon.CHECK_Common(currCellEditVal.EditType))
                                                {
                                                    //フォーマットタイプ(共通)のパラメータなら更新
                                                    SetCommonVal(currCellEditVal, e.Row);
                                                }

                                                SetProjectSaveMark(headVal.CompornentId, true);
                                            }

                                        }

                                    }
                                }
                                else
                                {
                                    // With no header entry or an empty combo text, the cell is
                                    // redrawn from the class entry. The combo text is set back to
                                    // the previous cell text, upper-cased.
                                    flex[e.Row, e.Column] = (currCellEditVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData));
                                    cell.Text = currCellVal;

                                }

                            }
                        }
                    }
                }
            }

            _CellEditEnding = false;
        }

        /// <summary>
        /// Runs after the grid closes the editor. A positive _EditNGFlg means a rejected value: the
        /// flag drops by one and editing restarts on the same cell through Dispatcher.BeginInvoke,
        /// which queues the restart to run after this handler returns. Otherwise the editing flag
        /// is cleared, the submenu is allowed again and focus goes back to the grid.
        /// </summary>
        private void FlexGridItem_CellEditEnded(object sender, CellEditEventArgs e)
        {
            if (e.Column < 0 || e.Row < 0)
            {
                return;
            }

            if (_EditNGFlg > 0)
            {
                _EditNGFlg--;
                FlexGridItem.Dispatcher.BeginInvoke(() =>
                {
                    // Enter is set to start editing, then the editor is reopened on the rejected
                    // cell.
                    FlexGridItem.KeyActionEnter = KeyAction.StartEdit;
                    FlexGridItem.StartEditing(true, e.Row, e.Column);
                });
            }
            else
            {
                _EditFlg = false;
                _EditNGFlg = 0;

                //編集が落ち着いた段階でコンテキストメニューを表示できるように
                _SubMenuVisibleFlg = true;

                //編集後にセルの位置変更
                FlexGridItem.Focus();
            }

        }

        /// <summary>
        /// Chooses the selection from where the press lands. A column header row past the first
        /// selects the whole column; anything else selects one cell. Each press inside a cell also
        /// lowers a pending _EditNGFlg by one. _HeaderClickFlg ends as 1 after a column selection
        /// and 2 in every other case that passes the hit test.
        /// </summary>
        private void FlexGridItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            C1FlexGrid flex = this.FlexGridItem;
            if (flex is null || flex.Rows.Count <= 0)
                return;

            HitTestInfo hti = flex.HitTest(e);
            // A press outside any cell only finishes a pending edit and returns.
            if (hti is null || hti.Column < 0 || hti.Row < 0)
            {
                if (_EditFlg == true)
                {
                    // 編集しかけのセルがある場合にサブメニューの非表示
                    // 編集確定と共に、サブメニューの操作にて発生する
                    // 以下のエラーに対応といたす
                    // ハンドルされない例外(E:System.InvalidOperationException Message[GetValue cannot be called except on the main thread])
                    flex.FinishEditing();
                }

                return;
            }

            #region 編集中に発生する「編集完了イベント」を単発でスキップさせる

            // 未編集状態で必ず編集完了イベントは発生する
            // _EditNGFlgの加算をスキップ
            if (_EditNGFlg == 2)
            {
                // Values 2 and 1 each drop by one, so every press inside a cell uses up one
                // pending reopen of a rejected edit.
                _EditNGFlg--;
            }
            else if (_EditNGFlg == 1)
            {
                _EditNGFlg--;
            }

            #endregion

            _HeaderClickFlg = 2;

            // hti.Row > 0 leaves the first column-header row out; a press there falls through to
            // single-cell selection.
            if (hti.CellType.Equals(CellType.ColumnHeader) && hti.Row > 0)
            {
                #region フィルタ行封じ
                // While _CompareFlg is non-zero, header presses do nothing and _HeaderClickFlg
                // stays 2.
                if (_CompareFlg != 0)
                {
                    return;
                }

                Row row = flex.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag is not null && x.Tag.Equals("ctrlRow"));
                // In Compare mode, while the row tagged "ctrlRow" is visible, only a press on that
                // row selects a column, unless _ValSelectedFlg is 1.
                if (_interprocComService.AppExecMode == AppExecMode.Compare && row is not null && hti.Row != row.Index && row.Visible == true && _ValSelectedFlg != 1)
                {
                    return;
                }

                // Columns whose binding path contains "Controller" are never selected as a whole
                // column.
                if (flex.Columns[hti.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    return;
                }

                #endregion

                flex.SelectionMode = SelectionMode.CellRange;

                //列クリック
                var cellEnd = hti.CellRange;
                int lastRow = flex.Rows.Count - 1;

                _HeaderClickFlg = 1;
                // Selects rows 0 through the last data row of the clicked column in CellRange
                // mode; CSV import and export are then enabled.
                flex.Select(0, cellEnd.Column, lastRow, cellEnd.Column, false);

                MenuEnabled.FileImportCsv = true;
                MenuEnabled.FileExportCsv = true;
            }
            else
            {
                flex.SelectionMode = SelectionMode.Cell;

                var range = hti.CellRange;
                flex.Select(range.Row, range.Column, false);

                // In Compare mode, a single Controller cell disables CSV import and export; every
                // other single cell enables them.
                if (_interprocComService.AppExecMode == AppExecMode.Compare && flex.Columns[hti.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    MenuEnabled.FileImportCsv = false;
                    MenuEnabled.FileExportCsv = false;
                    return;
                }

                MenuEnabled.FileImportCsv = true;
                MenuEnabled.FileExportCsv = true;
            }
        }

        /// <summary>
        /// Runs before a selection is applied. It sets the CSV menus and axis state for the column,
        /// toggles class rows when column 2 is hit and cancels selection of the other fixed
        /// columns. For data columns it decides _SubMenuVisibleFlg and records _NowSelectCol.
        /// </summary>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            C1FlexGrid flex = this.FlexGridItem;
            if (e.Column >= 0 && e.Row >= 0 && flex != null && flex.Rows.Count > 0 && flex.Columns.Count > e.Column)
            {
                // Only selections past row 0 switch back to single-cell mode; one reported at row
                // 0 leaves the mode unchanged.
                if (e.Row > 0)
                {
                    flex.SelectionMode = SelectionMode.Cell;
                    _HeaderClickFlg = 2;
                }

                if (_interprocComService.AppExecMode == AppExecMode.Compare && this.FlexGridItem.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    MenuEnabled.FileImportCsv = false;
                    MenuEnabled.FileExportCsv = false;
                }
                else
                {
                    MenuEnabled.FileImportCsv = true;
                    MenuEnabled.FileExportCsv = true;
                }

                uint axisCompornentId;
                // Columns past the fixed ones that map to a known axis component refresh menu
                // colors, _ColumnOnLineFlg and the initialize button. An unknown component changes
                // none of these.
                if (e.Column >= this._fixColBindNm.Length  &&GetHeaderCompornentId(e.Column, out axisCompornentId))
                {
                    //軸情報列は非表示はなし

                    if (_observableParameterModel.DictAxisInfo.ContainsKey(axisCompornentId))
                    {
                        var axisInfo = _observableParameterModel.DictAxisInfo[axisCompornentId];

                        //表示色の設定
                        ChangeMenuEnabled(axisInfo, e.Column);

                        //オンライン列フラグ更新
                        _ColumnOnLineFlg = axisInfo.OnFlg;

                        ChangeInitializeButton(axisCompornentId);
                    }
                }

                // Column 2 is the class toggle column and its selection is always cancelled. With
                // _ClassSelectedFlg set, a press on a class header flips that class between open
                // and closed.
                if (e.Column == 2)
                {
                    //■ クラス行クリック時クラス展開

                    if(_ClassSelectedFlg == true)
                    {
                        ItemParameterDisp selectItem = (flex.Rows[e.Row].DataItem as ItemParameterDisp);
                        // The group key is the nibble data ID, or the decimal data ID when the
                        // nibble one is 0 or negative.
                        long nowLevelSelectId = selectItem.SelectNibbleDataId;

                        if (nowLevelSelectId <= 0)
                        {
                            nowLevelSelectId = selectItem.SelectDecDataId;
                        }

                            if (selectItem.ClassFlg)
                            {
                                int posRow = e.Row;
                                string dispText = selectItem.DispUserConstant;
                                if (selectItem.ClassHeadOpenFlg)
                                {
                                    // The mark at the start of DispUserConstant is swapped and
                                    // ClassHeadOpenFlg flipped to match.
                                    dispText = dispText.Replace(_MARK_OPEN, _MARK_CLOSE);
                                    selectItem.ClassHeadOpenFlg = false;
                                }
                                else
                                {
                                    dispText = dispText.Replace(_MARK_CLOSE, _MARK_OPEN);
                                    selectItem.ClassHeadOpenFlg = true;
                                }

                                flex.Rows[posRow]["DispUserConstant"] = dispText;

                                var i = 0;
                                // Child rows must follow the header directly. The loop stops at
                                // the first row whose SelectNibbleDataId differs from the key or
                                // that is itself a class header. Example: with key 5, rows with
                                // nibble ID 5 are toggled and the first row with 6 ends the loop.
                                for(i = posRow + 1; i < flex.Rows.Count(); i++)
                                {
                                    ItemParameterDisp item = (flex.Rows[i].DataItem as ItemParameterDisp);
                                    if (nowLevelSelectId == item.SelectNibbleDataId && !item.ClassFlg)
                                    {

                                        // Rows with CompValFlg 1 are skipped by the toggle and
                                        // keep their visibility.
                                        if (item.CompValFlg != 1)
                                        {
                                            //＋表記で非表示
                                            //閉じた時は、コンポーネント単体でグリッド上に存在しまた値の比較以外の行においてもTagが存在していたら2を代入しているのを
                                            //２の場合は編集行であるのでTagが存在したらはじかれてしまうので以下の条件を追加しました ・当問題は処理初期段階の問題ではありません
                                            if (selectItem.ClassHeadOpenFlg)
                                            {
                                                // Opening shows only rows tagged 2 and resets their
                                                // tag to 0, so rows hidden for another reason stay
                                                // hidden.
                                                if (flex.Rows[i].Tag is not null)
                                                {
                                                    if (flex.Rows[i].Tag.Equals(2))
                                                    {
                                                        flex.Rows[i].Tag = 0;
                                                        flex.Rows[i].Visible = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Closing hides the row and tags it 2, which marks
                                                // it for the next opening.
                                                flex.Rows[i].Tag = 2;
                                                flex.Rows[i].Visible = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                ChangeDispMode();
                            }

                    }

                    e.Cancel = true;
                    return;
                }
                else if (e.Column < _fixColBindNm.Length)
                {
                    //■ 編集列は処理スキップ
                    e.Cancel = true;
                    return;
                }
                else if (flex.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    //■ オンライン用情報列選択時

                    //Excel操作用
                    _SubMenuVisibleFlg = false;

                    if (_CellMenu is not null)
                    {
                        //異なる列が選ばれた時はメニューのクローズを行う
                        CloseCellMenu();
                    }

                    // Controller columns, cells with no parameter and column-range selections all
                    // hide the submenu and close an open cell menu. They record the column without
                    // checking read-only state.
                    _NowSelectCol = e.Column;
                    return;
                }

                var editParam = GetCellParameterInfo(e.Column, e.Row);
                if (editParam is null)
                {
                    //Excel操作用
                    _SubMenuVisibleFlg = false;

                    if (_CellMenu is not null)
                    {
                        //異なる列が選ばれた時はメニューのクローズを行う
                        CloseCellMenu();
                    }

                    _NowSelectCol = e.Column;
                    return;
                }

                if (flex.SelectionMode == SelectionMode.CellRange)
                {
                    //Excel操作用
                    _SubMenuVisibleFlg = false;

                    if (_CellMenu is not null)
                    {
                        //異なる列が選ばれた時はメニューのクローズを行う
                        CloseCellMenu();
                    }

                    _NowSelectCol = e.Column;
                    return;
                }

                //選択ができないセルは処理スキップ
                if (ParameterCommon.IsReadOnlyParameterItem(editParam) || editParam.ReadErrFlg)
                {
                    // Read-only or unreadable parameters hide the submenu. An editable cell turns
                    // it on only in an online column; otherwise _SubMenuVisibleFlg keeps its
                    // previous value.
                    _SubMenuVisibleFlg = false;

                    if (_CellMenu is not null)
                    {
                        //異なる列が選ばれた時はメニューのクローズを行う
                        CloseCellMenu();
                    }
                }
                else if (_ColumnOnLineFlg)
                {
                    _SubMenuVisibleFlg = true;
                }

                // SelectionChanged compares _NowSelectCol with _OldSelectCol to detect a column
                // change.
                _NowSelectCol = e.Column;
            }
        }

        /// <summary>
        /// 選択セルの変更処理
        /// クラス以外は今回の値を表示する
        /// クラスは既定値に対し今回の行も該当クラスが保持する値を表示する（一部例外あり）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Only acts when the column index is valid and a parameter list is found for it; every
            // item in ItemsSource is then refreshed.
            if (e.Column >= 0 && e.Row >= 0)
            {
                C1FlexGrid flex = this.FlexGridItem;
                if (flex.Columns.Count() - 1 >= e.Column)
                {
                    IList<ItemParameterEditValue> tagCol = null;

                    // Controller columns carry no parameter list. The axis component from the
                    // header gives the binding name of the matching axis column, whose Tag is used
                    // instead; if that column is missing, nothing is refreshed.
                    if (flex.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                    {
                        uint axisCompornentId = 0;
                        if (GetHeaderCompornentId(e.Column, out axisCompornentId))
                        {
                            string bindingNm = _observableParameterModel.GetAxisBindingName(axisCompornentId);

                            if (flex.Columns.Contains(bindingNm))
                            {
                                tagCol = flex.Columns[bindingNm].Tag as IList<ItemParameterEditValue>;
                            }
                        }
                    }
                    else
                    {
                        tagCol = flex.Columns[e.Column].Tag as IList<ItemParameterEditValue>;
                    }

                    if (tagCol != null)
                    {
                        foreach (var rowItem in flex.ItemsSource)
                        {
                            if ((rowItem as ItemParameterDisp).ClassNo == 0)
                            {
                                // A row matches on ParameterId, BaseEditType and Unit together,
                                // among header entries (ClassNo 0) only; the first match wins. The
                                // IDs copied from it become the group keys SelectionChanging uses
                                // to find child rows.
                                var paramData = tagCol.FirstOrDefault(x => x.ParameterId == (rowItem as ItemParameterDisp).ParameterId &&
                                                                            x.BaseEditType == (rowItem as ItemParameterDisp).BaseEditType &&
                                                                            x.Unit == (rowItem as ItemParameterDisp).Unit &&
                                                                            x.ClassNo == 0);

                                // With no match, name and unit show "－" and both select IDs become
                                // -1. A class header keeps its open or closed mark with a dash,
                                // redrawn only when the selected column changed.
                                if (paramData == null)
                                {
                                    if (((ItemParameterDisp)rowItem).ClassFlg && _ClassSelectedFlg)
                                    {
                                        //フラグが立っている場合
                                        if (_NowSelectCol != _OldSelectCol)
                                        {
                                            //新たなクラス情報は非表示で表示する
                                            if (((ItemParameterDisp)rowItem).ClassHeadOpenFlg)
                                            {
                                                ((ItemParameterDisp)rowItem).DispUserConstant = " －  －";
                                            }
                                            else
                                            {
                                                ((ItemParameterDisp)rowItem).DispUserConstant = " ＋  －";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ((ItemParameterDisp)rowItem).DispUserConstant = "－";
                                    }

                                    //該当項目なし
                                    ((ItemParameterDisp)rowItem).DispParameterName = "－";
                                    ((ItemParameterDisp)rowItem).DispUnit = "－";
                                    ((ItemParameterDisp)rowItem).SelectNibbleDataId = -1;
                                    ((ItemParameterDisp)rowItem).SelectDecDataId = -1;
                                }
                                else
                                {
                                    #region 選択切り替え時の編集線表示対応

                                    // Class headers keep the open or closed state across columns;
                                    // other parameters just take this column's user constant.
                                    if (paramData.ClassFlg && _ClassSelectedFlg)
                                    {
                                        //フラグが立っている場合
                                        var dispStr = ((ItemParameterDisp)rowItem).DispUserConstant;
                                        var classStr = paramData.UserConstant;
                                        // A display equal to the bare UserConstant has no mark
                                        // yet, so the header is shown opened. On a column change
                                        // the current open or closed mark is applied to this
                                        // column's constant.
                                        if (!string.IsNullOrEmpty(dispStr) && dispStr.Equals(classStr))
                                        {
                                            //初期表示の場合はリスの保持しているバッグを高速で表示させてます
                                            //Bagが多いと画面表示に時間がかかるので開いておきます
                                            ((ItemParameterDisp)rowItem).DispUserConstant = _MARK_OPEN + paramData.UserConstant;
                                            ((ItemParameterDisp)rowItem).ClassHeadOpenFlg = true;
                                        }
                                        else if (_NowSelectCol != _OldSelectCol)
                                        {
                                            //新たなクラス情報は非表示で表示する
                                            if (((ItemParameterDisp)rowItem).ClassHeadOpenFlg)
                                            {
                                                ((ItemParameterDisp)rowItem).DispUserConstant = _MARK_OPEN + paramData.UserConstant;
                                            }
                                            else
                                            {
                                                ((ItemParameterDisp)rowItem).DispUserConstant = _MARK_CLOSE + paramData.UserConstant;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //クラスパラメータ以外はクラスＩＤを変更するだけでよい。他は変更しない
                                        ((ItemParameterDisp)rowItem).DispUserConstant = paramData.UserConstant;
                                    }
                                    #endregion

                                    ((ItemParameterDisp)rowItem).DispParameterName = paramData.ParameterName;

                                    // The converted unit is shown only when reference units are
                                    // selected and the parameter supports them; an empty unit
                                    // shows "－".
                                    if (_RefUnitSelectedFlg && paramData.RefUnitFlg)
                                    {
                                        ((ItemParameterDisp)rowItem).DispUnit = string.IsNullOrEmpty(paramData.Unit_Conversion) == true ? "－" : paramData.Unit_Conversion;
                                    }
                                    else
                                    {
                                        ((ItemParameterDisp)rowItem).DispUnit = string.IsNullOrEmpty(paramData.Unit) == true ? "－" : paramData.Unit;
                                    }

                                    ((ItemParameterDisp)rowItem).SelectNibbleDataId = paramData.NibbleDataId;
                                    ((ItemParameterDisp)rowItem).SelectDecDataId = paramData.DecDataId;
                                }
                            }
                            else
                            {
                                //選択変更したクラスに行を合わせて入れ替える。
                                ChangeRowClassName(((ItemParameterDisp)rowItem), tagCol);
                            }
                        }

                        // After all rows are done, the column highlight, filter marks and
                        // customize values are each refreshed once.
                        ChangeSelectColColor(_NowSelectCol);

                        ReCheckAllFilterMark();

                        SetCustomizeValue();
                    }
                }

            }
        }
    }
}
