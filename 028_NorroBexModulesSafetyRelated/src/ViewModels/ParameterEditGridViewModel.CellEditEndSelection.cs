/*
 * Handles the end of cell edits and the selection changes of the parameter edit grid.
 * SetParamEditable locks or unlocks rows through _ParamEditableTable, keyed by parameter id and a
 * masked header value. FlexGridItem_CellEditEnding checks the editor text, writes the converted
 * value into ItemParameterEditValue.AxisVal, keeps header and sub-field rows in step and flags the
 * component for saving. It then re-syncs the axis column and records the changed parameters.
 * _EditNGFlg passes a failed check from CellEditEnding to CellEditEnded, which reopens the editor,
 * and a mouse click lowers the flag again. SelectionChanged refills the name, unit and
 * user-constant columns from the edit list of the chosen column.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using System.Windows.Forms;
using SelectionMode = C1.WPF.FlexGrid.SelectionMode;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region 
        /// <summary>
        /// Looks up the head entry by parameter id and returns if there is none. The head's masked
        /// AxisVal becomes the second key part for _ParamEditableTable, and every table entry whose
        /// key matches a row's parameter id sets that row's edit state. The grid is invalidated
        /// once at the end.
        /// </summary>
        private void SetParamEditable(long editableKeyParamId, List<ItemParameterEditValue> axisData)
        {
            ItemParameterEditValue head = axisData.Find(p => p.ParameterId == editableKeyParamId);
            if (head == null) return;
            uint headAxisVal = head.AxisVal;
            // For id 8344 only the low four bits of the head value take part in the key, and for
            // any other id the low eight bits. For example, AxisVal 0x123 gives 0x3 for 8344 and
            // 0x23 otherwise.
            if (8344 == editableKeyParamId)
            {
                headAxisVal &= 0x0000000F;
            }
            else
            {
                headAxisVal &= 0x000000FF;
            }
            long searchCategory = head.CategoryNameId;
            // Each row in the head's category is visited. Rows without ClassFlg are matched
            // against the table by their own parameter id.
            foreach (var itemEdit in axisData.Where(p => (p.CategoryNameId == searchCategory)))
            {
                if (itemEdit.ClassFlg)
                {
                    // When a category row has ClassFlg, every ClassNo 0 entry in the whole
                    // axisData list is matched, not only the entries of this category. This is
                    // repeated once for each ClassFlg row found.
                    foreach (var item in axisData.Where(p => p.ClassNo == 0L))
                    {
                        foreach (var target in _ParamEditableTable.Where(p => p.Key.Item1 == item.ParameterId && p.Key.Item2 == headAxisVal))
                        {
                            SetEditReadOnly(item, target);
                        }
                    }
                }
                else
                {
                    foreach (var target in _ParamEditableTable.Where(p => p.Key.Item1 == itemEdit.ParameterId && p.Key.Item2 == headAxisVal))
                    {
                        SetEditReadOnly(itemEdit, target);
                    }
                }
            }
            // Redraws the grid so that the new read-only states show. FlexGridItem may still be
            // null, so the call is guarded.
            if (FlexGridItem != null) FlexGridItem.Invalidate(false);
        }

        /// <summary>
        /// Entries that CheckExceptEditData reports are left untouched. For all others the table
        /// value is handed to SetEditTypeReadOnly, which updates the entry by ref.
        /// </summary>
        private void SetEditReadOnly(ItemParameterEditValue item, KeyValuePair<Tuple<uint, uint>, bool> target)
        {
            ItemParameterEditValue safetyRelatedParamEdit = item;
            if (_SafetyRelatedParamEditableTable.CheckExceptEditData(safetyRelatedParamEdit))
            {
                return;
            }
            _SafetyRelatedParamEditableTable.SetEditTypeReadOnly(target.Value, ref safetyRelatedParamEdit);
            if (target.Value)
            {
                // When the table value is true, the entry's AxisVal is reset to its InitialValue,
                // so an edited value does not survive that state.
                safetyRelatedParamEdit.AxisVal = (uint)(safetyRelatedParamEdit.InitialValue);
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Commits the value an editor produced into the edit data before the grid closes the
        /// editor. The _CellEditEnding guard makes any nested call during this handler return at
        /// once. Each path that returns early after setting the guard has to clear it again, as the
        /// failed-check branches do.
        /// </summary>
        private void FlexGridItem_CellEditEnding(object sender, CellEditEventArgs e)
        {
            if (_CellEditEnding)
            {
                return;
            }
            _CellEditEnding = true;

            // A negative row or column means the edit did not belong to a data cell. Cancelled
            // edits skip all work but still reach the guard reset at the end.
            if (e.Column >= 0 && e.Row >= 0)
            {
                if (e.CancelEdits == false)
                {
                    var grid = FlexGridItem;//C1FlexGrid
                    // The column Tag holds that column's list of edit values. Columns whose Tag is
                    // not such a list are ignored.
                    var valCollection = grid.Columns[e.Column].Tag as List<ItemParameterEditValue>;
                    if (valCollection != null)
                    {
                        var editVal = GetCellParameterInfo(e.Column, e.Row);
                        if (editVal != null)
                        {
                            FrameworkElement edt = e.Editor;
                            // ClassNo 0 rows are whole parameters, edited by number, nibble or
                            // decimal editors. Other rows are sub-fields chosen in a combo box and
                            // written into their header value.
                            if (editVal.ClassNo == 0)
                            {
                                Type cast_type = edt.GetType();
                                // The editor type is compared for exact equality, so a derived
                                // editor type would not match any branch.
                                if (cast_type.Equals(typeof(ParaGridAxisNumberEditCells)))
                                {
                                    var editor = edt as ParaGridAxisNumberEditCells;
                                    // Work happens only when the editor text is non-empty and
                                    // differs from the current cell text. An unchanged value
                                    // commits nothing.
                                    string cell_val = ((string)grid[e.Row, e.Column]).ToUpper();
                                    if (string.IsNullOrEmpty(editor.EditValue) == false && cell_val != editor.EditValue)
                                    {
                                        // On a failed check, _EditNGFlg is set to 2 and focus goes
                                        // back to the editor. The guard is cleared before
                                        // returning, and CellEditEnded then sees the flag and
                                        // restarts editing of the same cell.
                                        if (CheckEditData(editor.EditValue, editVal) == false)
                                        {
                                            _EditNGFlg = 2;
                                            grid.Focus();
                                            editor.Focus();
                                            _CellEditEnding = false;
                                            return;
                                        }
                                        editVal.EditFlg = true;
                                        grid[e.Row, e.Column] = editor.EditValue;
                                        // Nibble display types are converted from text by
                                        // Convert_AxisVal. All other types are read as decimal
                                        // numbers.
                                        if (editVal.DispType == ParameterCommon.DISP_TYPE_NIBBLE)
                                        {
                                            editVal.AxisVal = ParameterCommon.Convert_AxisVal(editor.EditValue, editVal.DispType);
                                        }
                                        else
                                        {
                                            // With the reference unit on and RefUnitFlg set, the
                                            // typed value is in the converted unit. It is
                                            // multiplied by Formula to get the stored value, which
                                            // is then converted back and compared with the typed
                                            // text.
                                            if (_RefUnitSelectedFlg)
                                            {
                                                if (editVal.RefUnitFlg)
                                                {
                                                    string nv = string.Empty;
                                                    string pv = string.Empty;
                                                    uint pv_int;
                                                    switch (editVal.DispType)
                                                    {
                                                        case ParameterCommon.DISP_TYPE_SIGN:
                                                            // The product is rounded with decimal's default
                                                            // to-even mode. Example with Formula 10 and input
                                                            // "1.25": 12.5 becomes 12, and 12/10 rounded to zero
                                                            // places gives "1". That differs from "1.25", so a
                                                            // warning is shown and the cell shows 1.
                                                            long pv_lonv = (long)Math.Round(Convert.ToDecimal(editor.EditValue) * (decimal)editVal.Formula);
                                                            // For Size 2 the stored value is cut to a 16-bit
                                                            // signed value before converting back. In the
                                                            // default unchecked context this wraps, for example
                                                            // 40000 becomes -25536, so the shown value exposes
                                                            // the wrap.
                                                            if (editVal.Size == 2)
                                                            {
                                                                nv = Math.Round((short)pv_lonv / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper(); ;
                                                            }
                                                            else
                                                            {
                                                                nv = Math.Round((int)pv_lonv / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper(); ;
                                                            }
                                                            pv = pv_lonv.ToString();
                                                            break;
                                                        case ParameterCommon.DISP_TYPE_UNSIGN:
                                                            // The unsigned case works the same way. For Size 2
                                                            // the value is cut to 16 bits with ushort before
                                                            // converting back.
                                                            ulong pv_ulonv = (ulong)Math.Round(Convert.ToDecimal(editor.EditValue) * (decimal)editVal.Formula);
                                                            if (editVal.Size == 2)
                                                            {
                                                                nv = Math.Round((ushort)pv_ulonv / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper(); ;
                                                            }
                                                            else
                                                            {
                                                                nv = Math.Round(pv_ulonv / (decimal)editVal.Formula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper(); ;
                                                            }
                                                            pv = pv_ulonv.ToString();
                                                            break;
                                                    }
                                                    // The check is an exact string compare with nv,
                                                    // which never has a fractional part. An input such
                                                    // as "1.0" therefore also triggers the warning and
                                                    // is replaced by "1".
                                                    if (editor.EditValue.Equals(nv) == false)
                                                    {
                                                        string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_DIF_CONVERT_VAL");
                                                        this._msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                                        grid[e.Row, e.Column] = nv;
                                                    }
                                                    // The stored value is written only when
                                                    // TryParse_ParamVal accepts the raw string for this
                                                    // display type and size.
                                                    if (ParameterCommon.TryParse_ParamVal(pv, editVal.DispType, editVal.Size, out pv_int))
                                                    {
                                                        editVal.AxisVal = pv_int;
                                                    }
                                                }
                                                else
                                                {
                                                    // Without the reference-unit conversion, the text is
                                                    // parsed as Int64 and cast to uint, so negative
                                                    // input keeps its two's-complement bits. For
                                                    // example, -1 becomes 0xFFFFFFFF.
                                                    editVal.AxisVal = (uint)Convert.ToInt64(editor.EditValue);
                                                }
                                            }
                                            else
                                            {
                                                editVal.AxisVal = (uint)Convert.ToInt64(editor.EditValue);
                                            }
                                        }
                                        // Flags the component's project as changed and clears the
                                        // failure flag, which ends the reopen cycle in
                                        // CellEditEnded.
                                        SetProjectSaveMark(editVal.ComponentId, true);
                                        _EditNGFlg = 0;
                                    }
                                }
                                else if (cast_type.Equals(typeof(ParaGridAxisNibbleEditCells)))
                                {
                                    // For nibble editors the edited entry comes from the editor's
                                    // Tag rather than from editVal. Both the Tag and the text must
                                    // be present for anything to happen.
                                    var editor = edt as ParaGridAxisNibbleEditCells;
                                    var currentVal = editor.Tag as ItemParameterEditValue;
                                    if (editor.EditValue != null && string.IsNullOrEmpty(editor.EditValue) == false && currentVal != null)
                                    {
                                        string cell_val = ((string)grid[e.Row, e.Column]).ToUpper();
                                        string edit_val = editor.EditValue.ToUpper();
                                        if (cell_val != edit_val)
                                        {
                                            if (CheckEditData(edit_val, currentVal) == false)
                                            {
                                                _EditNGFlg = 2;
                                                grid.Focus();
                                                editor.Focus();
                                                _CellEditEnding = false;
                                                return;
                                            }
                                            // The conversion uses editVal.DispType, while padding
                                            // and the sub-field split below use currentVal.
                                            uint convVal = ParameterCommon.Convert_AxisVal(edit_val, editVal.DispType);
                                            currentVal.EditFlg = true;
                                            // Types that are not bit types are padded with zeros
                                            // to Size*2 characters, and bit types to Size
                                            // characters. For example, "A" with Size 2 becomes
                                            // "000A".
                                            if (!ParameterCommon.CHECK_BitType(currentVal.EditType))
                                            {
                                                grid[e.Row, e.Column] = edit_val.PadLeft(currentVal.Size * 2, '0');
                                            }
                                            else
                                            {
                                                grid[e.Row, e.Column] = edit_val.PadLeft(currentVal.Size, '0');
                                            }
                                            currentVal.AxisVal = convVal;
                                            // Rows of the same category are visited in ClassPos
                                            // order. For each sub-field row, its part of the new
                                            // header value is re-extracted at its ClassPos. Only
                                            // rows whose value changes are flagged as edited and
                                            // redrawn.
                                            var editGetAll = valCollection.Where(p => p.CategoryNameId == currentVal.CategoryNameId).OrderBy(p => p.ClassPos);
                                            foreach (var iv in editGetAll)
                                            {
                                                int rowNo;
                                                // FindClassPosRow looks for the row by editVal's
                                                // parameter id and the sub-field's ClassNo and
                                                // ClassPos. Sub-fields without a grid row are
                                                // skipped.
                                                if (FindClassPosRow(editVal.ParameterId, iv.ClassNo, iv.ClassPos, out rowNo))
                                                {
                                                    uint retVal = 0;
                                                    // Whether nibbles or bits are extracted follows
                                                    // currentVal.EditType, the same test that chose the
                                                    // padding width.
                                                    if (!ParameterCommon.CHECK_BitType(currentVal.EditType))
                                                    {
                                                        retVal = ParameterCommon.GET_nibbleValue(convVal, iv.Size, iv.ClassPos);
                                                    }
                                                    else
                                                    {
                                                        retVal = ParameterCommon.GET_bitValue(convVal, iv.Size, iv.ClassPos);
                                                    }
                                                    if (iv.AxisVal != retVal)
                                                    {
                                                        iv.EditFlg = true;
                                                        iv.AxisVal = retVal;
                                                        grid[rowNo, e.Column] = iv.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                                                    }
                                                }
                                            }
                                            SetProjectSaveMark(currentVal.ComponentId, true);
                                            _EditNGFlg = 0;
                                        }
                                    }
                                }
                                else if (edt is Border && (edt as Border).Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                                {
                                    var editor = (edt as Border).Child as ParaGridAxisDecEditCells;
                                    string cell_val = ((string)grid[e.Row, e.Column]).ToUpper();
                                    string edit_val = editor.Text.ToUpper();
                                    if (string.IsNullOrEmpty(edit_val) == false && cell_val != edit_val)
                                    {
                                        if (CheckEditData(edit_val, editVal) == false)
                                        {
                                            _EditNGFlg = 2;
                                            grid.Focus();
                                            editor.Focus();
                                            _CellEditEnding = false;
                                            return;
                                        }
                                        // Only the text before the first full-width colon is kept,
                                        // and " H" is removed from it. For example, "1F H：label"
                                        // becomes "1F", which Convert_AxisVal then reads.
                                        string pval = edit_val.Split("：".ToCharArray())[0].Replace(" H", string.Empty);
                                        editVal.AxisVal = ParameterCommon.Convert_AxisVal(pval, editVal.DispType);
                                        editVal.EditFlg = true;
                                        // The cell is rewritten from the stored value instead of
                                        // the typed text, so its display follows the current view
                                        // flags.
                                        grid[e.Row, e.Column] = editVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                                        SetProjectSaveMark(editVal.ComponentId, true);
                                        _EditNGFlg = 0;
                                    }
                                }
                            }
                            else
                            {
                                ItemParameterEditValue targetEdit = null;
                                // Sub-field rows are edited in a C1FlexComboBox hosted inside a
                                // Border. Any other editor on these rows commits nothing.
                                if (edt is Border && (edt as Border).Child != null && (edt as Border).Child.GetType().Equals(typeof(C1FlexComboBox)))
                                {
                                    var editor = (edt as Border).Child as C1FlexComboBox;
                                    if (editor == null) return;

                                    string cell_val = ((string)grid[e.Row, e.Column]).ToUpper();
                                    var currentVal = editor.Tag as ItemParameterEditValue;
                                    // The header for a sub-field edit is the first ClassNo 0 entry
                                    // of the same parameter in this column whose EditType is not negative.
                                    targetEdit = valCollection.Find(p => p.ParameterId == editVal.ParameterId && p.ClassNo == 0 && p.EditType >= 0);
                                    // With no header found or an empty combo text, the else branch
                                    // restores the cell from currentVal and puts the old cell text
                                    // back into the combo.
                                    if (targetEdit != null && !string.IsNullOrEmpty(editor.Text))
                                    {
                                        string cell_val_new = editor.Text;

                                        // Unlike the other branches, a failed content check
                                        // refocuses only the editor and not the grid.
                                        if (CheckContentEditData(cell_val_new, currentVal) == false)
                                        {
                                            _EditNGFlg = 2;
                                            editor.Focus();
                                            _CellEditEnding = false;
                                            return;
                                        }

                                        long retVal = targetEdit.AxisVal;
                                        // The code before the full-width colon is the sub-field
                                        // value. An empty code leaves all values unchanged.
                                        var cmpval_str = cell_val_new.Split("：".ToCharArray())[0];
                                        if (string.IsNullOrEmpty(cmpval_str))
                                        {
                                            _CellEditEnding = false;
                                            return;
                                        }
                                        uint cmpval = 0;
                                        // Types that are not bit types read the code as hex and
                                        // place it into the header value at ClassPos with
                                        // SET_nibbleValue. Bit types read it as binary, so "101"
                                        // gives 5, and place it with SET_bitValue.
                                        if (!ParameterCommon.CHECK_BitType(currentVal.EditType))
                                        {
                                            cmpval = Convert.ToUInt32(cmpval_str, 16);
                                            retVal = ParameterCommon.SET_nibbleValue((uint)retVal, editVal.Size, editVal.ClassPos, cmpval);
                                        }
                                        else
                                        {
                                            cmpval = Convert.ToUInt32(cmpval_str, 2);
                                            retVal = ParameterCommon.SET_bitValue((uint)retVal, editVal.Size, editVal.ClassPos, cmpval);
                                        }

                                        // Nothing is written unless the header value really
                                        // changes. If FindClassHeaderRow finds no header row, only
                                        // the sub-field itself is updated.
                                        if (targetEdit.AxisVal != retVal)
                                        {
                                            int targetRow;
                                            if (FindClassHeaderRow(editVal.ParameterId, targetEdit.Unit, out targetRow))
                                            {
                                                targetEdit.EditFlg = true;
                                                targetEdit.AxisVal = (uint)retVal;
                                                // The header row uses the one-argument GetDispVal
                                                // overload, which takes only the reference-unit
                                                // flag.
                                                grid[targetRow, e.Column] = targetEdit.GetDispVal(_RefUnitSelectedFlg);
                                            }
                                            currentVal.EditFlg = true;
                                            currentVal.AxisVal = cmpval;
                                            grid[e.Row, e.Column] = currentVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                                            // The save mark is set through the header's
                                            // ComponentId.
                                            SetProjectSaveMark(targetEdit.ComponentId, true);
                                        }
                                    }
                                    else
                                    {
                                        grid[e.Row, e.Column] = currentVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                                        editor.Text = cell_val;
                                    }
                                }
                            }
                            // setbinding
                            string bindingName = _observableParameterModel.GetAxisBindingName(editVal.ComponentId);
                            // Runs after every branch, even when nothing changed. The column whose
                            // name the model gives for this component passes its Tag list to
                            // SetAxisVal.
                            SetAxisVal(grid.Columns[bindingName].Tag as List<ItemParameterEditValue>, editVal.ComponentId);

                            // setparameter axis val
                            _ParameterCommitModel.SetChangedParameter(_selectItem.CategoryId, ref _CheckMemoryAxisData, valCollection);
                            // For the PC068 parameter at the PC08B_CPU_ErrorSafety class position,
                            // the value is also copied to PC094. This happens after the changed
                            // parameters have been recorded.
                            if ((editVal.ParameterId == PC068_PARAMETER_ID) && (editVal.ClassPos == (int)SafetyRelatedParamEditableTable.PC068_classpos.PC08B_CPU_ErrorSafety))
                            {
                                _ParameterCommitModel.CopyValuePc08BtoPc094(ref _CheckMemoryAxisData, valCollection);
                            }
                        }
                    }
                }
            }
            // Reached on every path that did not return early, so the next edit can run this
            // handler again.
            _CellEditEnding = false;
        }
        #endregion

        #region 
        /// <summary>
        /// While _EditNGFlg is above zero, a failed check reopens the same cell. For example, a
        /// failed check sets 2, this handler lowers it to 1, and a later click lowers it to 0.
        /// Otherwise the edit state is cleared and focus goes back to the grid.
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
                // The restart is queued on the dispatcher, so it runs after this handler and the
                // grid's own edit-end work have finished. Enter is set to start editing.
                FlexGridItem.Dispatcher.BeginInvoke(new Action(delegate
                {
                    FlexGridItem.KeyActionEnter = KeyAction.StartEdit;
                    FlexGridItem.StartEditing(true, e.Row, e.Column);
                }), new object[] { });
            }
            else
            {
                _EditFlg = false;
                _EditNGFlg = 0;
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// A click outside any cell finishes an active edit. A click on a cell lowers _EditNGFlg by
        /// one when it is 1 or 2, then sets the selection mode and the selection for that cell.
        /// </summary>
        private void FlexGridItem_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var grid = FlexGridItem;
            if (grid == null || grid.Rows.Count <= 0)
            {
                return;
            }

            var hittest = grid.HitTest(e);
            if (hittest == null || hittest.Column < 0 || hittest.Row < 0)
            {
                if (_EditFlg)
                {
                    grid.FinishEditing();
                }
                return;
            }

            if (_EditNGFlg == 2)
            {
                _EditNGFlg--;
            }
            else if (_EditNGFlg == 1)
            {
                _EditNGFlg--;
            }

            // A click on a column-header row below the first selects the whole column as a cell
            // range. Any other click selects a single cell.
            if (hittest.CellType.Equals(CellType.ColumnHeader) && hittest.Row > 0)
            {
                grid.SelectionMode = SelectionMode.CellRange;
                int col_no = hittest.CellRange.Column;
                int last_row = grid.Rows.Count - 1;
                // For example, with 50 rows a header click on column 5 selects rows 0 to 49 of
                // column 5.
                grid.Select(0, col_no, last_row, col_no, false);

            }
            else
            {
                grid.SelectionMode = SelectionMode.Cell;
                int row_no = hittest.CellRange.Row;
                grid.Select(row_no, hittest.CellRange.Column, false);
            }
        }

        /// <summary>
        /// Changes the selection mode for data rows and updates the menus for axis columns. It
        /// cancels selections on the name column and the fixed columns, and records the chosen
        /// column in _NowSelectCol for SelectionChanged.
        /// </summary>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            var grid = FlexGridItem;
            if (e.Column >= 0 && e.Row >= 0 && grid != null && grid.Rows.Count > 0 && grid.Columns.Count > e.Column)
            {
                if (e.Row > 0)
                {
                    grid.SelectionMode = SelectionMode.Cell;
                }

                uint componentId;
                // Menus change only for columns after the fixed columns whose header component id
                // is known to DictAxisInfo.
                if (e.Column >= _fixColBindNm.Length && GetHeaderComponentId(e.Column, out componentId) && _observableParameterModel.DictAxisInfo.ContainsKey(componentId))
                {
                    var axisHead = _observableParameterModel.DictAxisInfo[componentId];
                    ChangeMenuEnabled(axisHead, e.Column);
                }

                if (e.Column == 2)
                {
                    //namecolumn
                    if (_ClassSelectedFlg)
                    {
                        var rowItem = grid.Rows[e.Row].DataItem as ItemParameterDisp;

                        // The id falls back to SelectDecDataId when SelectNibbleDataId is not
                        // positive, for example the -1 that SelectionChanged sets for rows with no
                        // entry.
                        long retVal = rowItem.SelectNibbleDataId;
                        if (retVal <= 0)
                        {
                            retVal = rowItem.SelectDecDataId;
                        }

                        if (rowItem.ClassFlg)
                        {
                            int searchIndex = e.Row;
                            string headUserCons = rowItem.DispUserConstant;
                            grid.Rows[searchIndex]["DispUserConstant"] = headUserCons;

                            int checkIndex = 0;
                            int searchAdd = 0;
                            // Scans the rows after the class header until the last row, a row with
                            // a different SelectNibbleDataId, or the next ClassFlg row.
                            while (true)
                            {
                                searchAdd++;
                                checkIndex = searchIndex + searchAdd;
                                if (checkIndex >= grid.Rows.Count())
                                {
                                    break;
                                }
                                var checkRow = grid.Rows[checkIndex].DataItem as ItemParameterDisp;
                                if (retVal != checkRow.SelectNibbleDataId || checkRow.ClassFlg)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Selection of the name column is always cancelled, whether or not class
                    // selection is on.
                    e.Cancel = true;
                }
                else
                {
                    if (e.Column < _fixColBindNm.Length)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // Every branch here records the column in _NowSelectCol, which
                        // SelectionChanged later uses for colouring.
                        if (grid.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") <= -1)
                        {
                            if (GetCellParameterInfo(e.Column, e.Row) != null)
                            {
                                _NowSelectCol = e.Column;
                            }
                            else
                            {
                                _NowSelectCol = e.Column;
                            }
                        }
                        else
                        {
                            _NowSelectCol = e.Column;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the edit list for the selected column and refreshes the descriptive columns of
        /// each row from it. The list comes from the column's own Tag, or, for columns bound to a
        /// "Controller" path, from the Tag of the axis column for that header component.
        /// </summary>
        private void FlexGridItem_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            if (e.Column >= 0 && e.Row >= 0)
            {
                var grid = FlexGridItem;
                if (grid.Columns.Count() - 1 >= e.Column)
                {
                    IList<ItemParameterEditValue> targetEditItemList = null;
                    if (grid.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                    {
                        uint componentId = 0;
                        if (GetHeaderComponentId(e.Column, out componentId))
                        {
                            string checkcol = _observableParameterModel.GetAxisBindingName(componentId);
                            if (grid.Columns.Contains(checkcol) == true)
                            {
                                targetEditItemList = grid.Columns[checkcol].Tag as IList<ItemParameterEditValue>;
                            }
                        }
                    }
                    else
                    {
                        targetEditItemList = grid.Columns[e.Column].Tag as IList<ItemParameterEditValue>;
                    }
                    if (targetEditItemList != null)
                    {
                        // Each item in ItemsSource is cast to ItemParameterDisp by the foreach, so
                        // the source must hold only that type.
                        foreach (ItemParameterDisp rowItem in grid.ItemsSource)
                        {
                            if (rowItem.ClassNo == 0)
                            {
                                // A header row matches an entry only when ParameterId,
                                // BaseEditType and Unit all agree and the entry's ClassNo is 0.
                                ItemParameterEditValue targetEdit = targetEditItemList.FirstOrDefault(x => (x.ParameterId == rowItem.ParameterId && x.BaseEditType == rowItem.BaseEditType && x.Unit == rowItem.Unit && x.ClassNo == 0));
                                if (targetEdit == null)
                                {
                                    // Rows without a matching entry show dashes and get ids of -1.
                                    // Class rows keep their user constant while class selection is
                                    // on.
                                    if (!(rowItem.ClassFlg && _ClassSelectedFlg))
                                    {
                                        rowItem.DispUserConstant = "－";
                                    }
                                    rowItem.DispParameterName = "－";
                                    rowItem.DispUnit = "－";
                                    rowItem.SelectNibbleDataId = -1;
                                    rowItem.SelectDecDataId = -1;
                                }
                                else
                                {
                                    // While class selection is on, class header rows keep their
                                    // user-constant text. ClassHeadOpenFlg is set when that text
                                    // is non-empty and equals the entry's UserConstant, and it is
                                    // never cleared here.
                                    if (targetEdit.ClassFlg && _ClassSelectedFlg)
                                    {
                                        string displayUserCon = rowItem.DispUserConstant;
                                        string vutdcnvUserCon = targetEdit.UserConstant;
                                        if (!string.IsNullOrEmpty(displayUserCon) && displayUserCon.Equals(vutdcnvUserCon))
                                        {
                                            rowItem.ClassHeadOpenFlg = true;
                                        }
                                    }
                                    else
                                    {
                                        rowItem.DispUserConstant = targetEdit.UserConstant;
                                    }
                                    rowItem.DispParameterName = targetEdit.ParameterName;
                                    // The converted unit is shown only when the reference unit is
                                    // selected and the entry supports it. An empty unit shows a
                                    // dash.
                                    if (_RefUnitSelectedFlg && targetEdit.RefUnitFlg)
                                    {
                                        rowItem.DispUnit = string.IsNullOrEmpty(targetEdit.Unit_Conversion) ? "－" : targetEdit.Unit_Conversion;
                                    }
                                    else
                                    {
                                        rowItem.DispUnit = string.IsNullOrEmpty(targetEdit.Unit) ? "－" : targetEdit.Unit;
                                    }
                                    // These ids are the ones SelectionChanging reads when the name
                                    // column is clicked.
                                    rowItem.SelectNibbleDataId = targetEdit.NibbleDataId;
                                    rowItem.SelectDecDataId = targetEdit.DecDataId;
                                }
                            }
                            else
                            {
                                // Sub-field rows get their names from ChangeRowClassName using the
                                // same edit list.
                                ChangeRowClassName(rowItem, targetEditItemList);
                            }
                        }
                        // Colours the column stored in _NowSelectCol, which SelectionChanging sets
                        // only for columns after the fixed ones.
                        ChangeSelectColColor(_NowSelectCol);
                        ReCheckAllFilterMark();
                    }
                }
            }
        }
        #endregion
    }
}
