/*
 * Builds the C1FlexGrid cell visuals and cell editors for a parameter list whose rows are
 * ItemParameterDisp items. Each editable column carries, in its Tag, a list of
 * ItemParameterEditValue entries that say how each row is shown and edited. CreateCellContent
 * looks up a row's edit value by RowNumber and puts a display control matched to its class fields
 * and edit type into the cell border. It then recolors the row frame borders held in
 * _RowBorderList according to the current selection and each row's class fields. CreateCellEditor
 * looks up the edit value by ParameterId, ClassFlg and ClassPos instead, and returns one of four
 * editors: a disabled default editor for read-only values, a number, nibble or hex-choice editor
 * for class number 0, or the grid's default editor otherwise. ClassSelectedFlg, ChoiceSelectedFlg
 * and SelectNoDataStr are read on every call, so changing them affects only cells and editors
 * created afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using System.Windows.Input;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// パラメータ一覧表示用のCellFactory
    /// </summary>
    class ParameterGridBaseCell : CellFactory
    {
        /// <summary>選択画面サポートdisp使用フラグ</summary>
        public bool ClassSelectedFlg { get; set; }
        /// <summary>Choice選択画面サポートdisp使用フラグ</summary>
        public bool ChoiceSelectedFlg { get; set; }
        /// <summary>選択窓内: "==None==" Display</summary>
        public string SelectNoDataStr { get; set; }
        /// <summary>パラメータ編集データ</summary>
        public IObservableTableEditModel _observableParameterModel = null;
        /// <summary>アイテム見出しデータリスト</summary>
        public ObservableCollection<ItemParameterHeader> _HeaderData = null;
        /// <summary>選択行枠のBorderオブジェクトリスト</summary>
        private Dictionary<CellRange, Border> _RowBorderList = new Dictionary<CellRange, Border>();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="hederItem"></param>
        public ParameterGridBaseCell(ObservableCollection<ItemParameterHeader> hederItem)
        {
            this._HeaderData = hederItem;
        }

        /// <summary>
        /// Cellを作成します。
        /// ("=="大見出行と"[]"中見出行を除く)行の先頭列編集値の背景色を着けます。
        /// また、Data項目の背景色又は編集フォームを作成します。
        /// </summary>
        /// <param name="grid">グリッドオブジェクト</param>
        /// <param name="bdr">ボーダーオブジェクト</param>
        /// <param name="rng">セルの範囲</param>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            int iRowCount = grid.Rows.Count;

            // An empty grid returns before any row or column is indexed and before the base
            // factory fills the border.
            if (iRowCount <= 0)
            {
                return;
            }
            // Row and column come from the range's top-left indices; rowDat is null when the row's
            // data item is not an ItemParameterDisp, which skips the edit-value controls below but
            // still runs the border recoloring.
            var rw = grid.Rows[rng.Row];
            var col = grid.Columns[rng.Column];
            var pi = col.PropertyInfo;
            var ptName = col.Binding.Path.Path;
            ItemParameterDisp rowDat = rw.DataItem as ItemParameterDisp;

            // The base factory fills the border first, so each assignment of bdr.Child below
            // replaces that default content for rows that have an edit value list.
            base.CreateCellContent(grid, bdr, rng);

            // One binding to the column's property is shared by whichever control is created, with
            // rowDat as its source, so the control follows this row's value for this column.
            var bind = new Binding(pi.Name);

            // パラメータ編集値の作成
            object objTag = col.Tag;
            // The column Tag must be a List<ItemParameterEditValue>; columns without a Tag keep
            // the base content.
            if (objTag != null && rowDat != null)
            {
                // Matches on RowNumber only, and Find returns the first match, so with duplicate
                // row numbers only the earliest entry is used here.
                ItemParameterEditValue parameterEditValue = ((List<ItemParameterEditValue>)objTag).Find(x => x.RowNumber == rowDat.RowNumber);
                // When an edit value is found but its class fields and edit type match none of the
                // branches below, the cell keeps the base factory's content.
                if (parameterEditValue != null)
                {
                    // A non-class value with a positive class number gets the nibble-cell display
                    // before any edit-type check, so this case wins even when the edit type is hex
                    // or text.
                    if (parameterEditValue.ClassFlg == false && parameterEditValue.ClassNo > 0)
                    {
                        #region Data項目編集フォーム作成
                        /*
                         * Data項目編集フォーム作成
                         */
                        // 選択ウインドウStateflag の状態でフォームを作成
                        ParaGridNibbleCells gridData = new ParaGridNibbleCells(ChoiceSelectedFlg, SelectNoDataStr);
                        gridData.Tag = parameterEditValue;
                        bdr.Child = gridData;
                        // Zero padding lets the control fill the whole cell.
                        bdr.Padding = new Thickness(0);

                        bind.Source = rowDat;
                        gridData.SetBinding(ParaGridNibbleCells.ValueProperty, bind);
                        gridData.SetForeground(col.Foreground);

                        // 読取専用時
                        if (TableEditCommon.CHECK_ReadOnlyType(parameterEditValue.EditType))
                        {
                            gridData.SetReadOnlyBack();
                        }

                        #endregion
                    }
                    else if (TableEditCommon.CHECK_HexType(parameterEditValue.EditType))
                    {
                        #region 16進Select編集フォーム作成
                        /*
                         * 16進Select編集フォーム作成
                         */
                        ParaGridDecCells gridData = new ParaGridDecCells(ChoiceSelectedFlg, SelectNoDataStr);
                        // Tag is set before the binding so the control can read the edit value
                        // when the bound value first arrives; ParaGridDecCells.ValueChanged leaves
                        // its text and colors untouched until its Tag holds an
                        // ItemParameterEditValue.
                        gridData.Tag = parameterEditValue;
                        bdr.Child = gridData;
                        bdr.Padding = new Thickness(0);

                        bind.Source = rowDat;
                        gridData.SetBinding(ParaGridDecCells.ValueProperty, bind);
                        gridData.SetForeground(col.Foreground);

                        // 読取専用時
                        if (TableEditCommon.CHECK_ReadOnlyType(parameterEditValue.EditType))
                        {
                            gridData.SetReadOnlyBack();
                        }

                        #endregion
                    }
                    else if (TableEditCommon.CHECK_NibbleType(parameterEditValue.EditType)
                        || TableEditCommon.CHECK_NibbleExType(parameterEditValue.EditType)
                        || TableEditCommon.CHECK_BitType(parameterEditValue.EditType)
                        || TableEditCommon.CHECK_NumberType(parameterEditValue.EditType))
                    {
                        #region 数値(Nibble.NibbleEx.Bit.Number)編集フォーム作成
                        /*
                         * 数値(Nibble.NibbleEx.Bit.Number)編集フォーム作成
                         */
                        ParaGridAxisCells gridData = new ParaGridAxisCells();
                        // Both branches set Tag only when ClassNo is 0, whatever ClassFlg is; with
                        // any other class number the axis cell gets no Tag.
                        if (parameterEditValue.ClassFlg && parameterEditValue.ClassNo == 0)
                        {
                            gridData.Tag = parameterEditValue;
                        }
                        else if (parameterEditValue.ClassFlg == false && parameterEditValue.ClassNo == 0)
                        {
                            gridData.Tag = parameterEditValue;
                        }
                        bdr.Child = gridData;
                        bdr.Padding = new Thickness(0);

                        bind.Source = rowDat;
                        gridData.SetBinding(ParaGridAxisCells.ValueProperty, bind);
                        gridData.SetForeground(col.Foreground);

                        // 読取専用時
                        if (TableEditCommon.CHECK_ReadOnlyType(parameterEditValue.EditType))
                        {
                            gridData.SetReadOnlyBack();
                        }

                        #endregion
                    }
                    else if (TableEditCommon.CHECK_TextType(parameterEditValue.EditType))
                    {
                        #region Textbox編集フォーム作成
                        /*
                         * Textbox編集フォーム作成
                         */
                        ParaGridDecCells gridData = new ParaGridDecCells(ChoiceSelectedFlg, SelectNoDataStr);
                        // Text values reuse ParaGridDecCells, the same display as hex values, so
                        // both show text produced by the edit value rather than the raw bound
                        // string.
                        gridData.Tag = parameterEditValue;
                        bdr.Child = gridData;
                        bdr.Padding = new Thickness(0);

                        bind.Source = rowDat;
                        gridData.SetBinding(ParaGridDecCells.ValueProperty, bind);
                        gridData.SetForeground(col.Foreground);

                        // 読取専用時
                        if (TableEditCommon.CHECK_ReadOnlyType(parameterEditValue.EditType))
                        {
                            gridData.SetReadOnlyBack();
                        }
                        #endregion
                    }
                }
                else
                {
                    // A row with no matching edit value still gets an axis cell bound to its
                    // value, but with no Tag and no read-only styling.
                    ParaGridAxisCells gridData = new ParaGridAxisCells();
                    bdr.Child = gridData;
                    bdr.Padding = new Thickness(0);

                    bind.Source = rowDat;
                    gridData.SetBinding(ParaGridAxisCells.ValueProperty, bind);
                    gridData.SetForeground(col.Foreground);
                }

            }

            #region Borderオブジェクトの作成
            // 選択行枠のBorderオブジェクトリストからBorderプロパティへAccess
            if (_RowBorderList.Count > 0)
            {
                // Every recorded frame border is recolored on each call, not only the one for rng,
                // so a selection change repaints the whole frame the next time any cell is built.
                foreach (var crnData in _RowBorderList.Keys)
                {
                    // Entries whose row index is at or past the current row count are skipped, for
                    // example after rows were removed; they remain in the dictionary.
                    if (grid.Rows.Count <= crnData.Row)
                    {
                        continue;
                    }
                    else
                    {
                        // The selected row's frame takes the column-header selection color, ahead
                        // of any class-based gray.
                        if (crnData.Row == grid.Selection.Row)
                        {
                            _RowBorderList[crnData].Background = grid.ColumnHeaderSelectedBackground;
                        }
                        else
                        {
                            ItemParameterDisp itemParameter = grid.Rows[crnData.Row].DataItem as ItemParameterDisp;
                            // Class rows with DecDataId 0 are grayed in every column except index
                            // 4; column 4 falls through to the checks below.
                            if (itemParameter.ClassFlg == true && itemParameter.DecDataId == 0 && crnData.Column != 4)
                            {
                                _RowBorderList[crnData].Background = Brushes.DarkGray;
                                continue;
                            }

                            // With ClassSelectedFlg set, rows with ClassNo 0 or a positive
                            // DecDataId are also grayed, again except in column 4.
                            if (ClassSelectedFlg == true)
                            {
                                //classflgがtrueで灰色にしている行より、thirdcol以外
                                if ((itemParameter.ClassNo == 0 || itemParameter.DecDataId > 0) && crnData.Column != 4)
                                {
                                    _RowBorderList[crnData].Background = Brushes.DarkGray;
                                    continue;
                                }
                            }

                            //改めてdataitemの背景色を背景の色を変える、他の行と同色背景 
                            _RowBorderList[crnData].Background = grid.Columns[0].Background;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Cell編集フォーム内容を作成します。
        /// </summary>
        /// <param name="grid">グリッドオブジェクト</param>
        /// <param name="cellType">セルタイプ</param>
        /// <param name="rng">セルの範囲</param>
        /// <returns>編集フォーム</returns>
        public override FrameworkElement CreateCellEditor(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            // 編集フォーム作成
            Row rw = grid.Rows[rng.Row];
            Column col = grid.Columns[rng.Column];
            // Only columns whose binding path contains "Column" get the custom editors; every
            // other column falls through to the grid's default editor at the end.
            PropertyInfo pi = col.PropertyInfo;

            // 編集可能な列の時
            if (col.Binding.Path.Path.IndexOf("Column") > -1)
            {
                Binding bind = new Binding(pi.Name);
                ItemParameterDisp rowDat = rw.DataItem as ItemParameterDisp;

                // パラメータ編集値の作成
                object objTag = col.Tag;
                // Unlike CreateCellContent, the edit value is matched by ParameterId, ClassFlg and
                // ClassPos rather than by RowNumber; with no Tag or a non-ItemParameterDisp row
                // the lookup is skipped and the value is null.
                ItemParameterEditValue parameterEditValue = (objTag == null || rowDat == null) ? null : ((List<ItemParameterEditValue>)objTag).Find(
                    x => x.ParameterId == rowDat.ParameterId && x.ClassFlg == rowDat.ClassFlg && x.ClassPos == rowDat.ClassPos);
                // 読取専用の時
                if (parameterEditValue != null && TableEditCommon.CHECK_ReadOnlyType(parameterEditValue.EditType))
                {
                    // Read-only values still get the grid's default editor, but disabled, so the
                    // cell enters edit mode without accepting input.
                    var editorCjsm = base.CreateCellEditor(grid, cellType, rng);
                    editorCjsm.IsEnabled = false;
                    return editorCjsm;
                }

                // Custom editors are built only for ClassNo 0; any other class number, or a
                // missing edit value, takes the default editor at the end.
                if (objTag != null && rowDat != null && parameterEditValue != null && parameterEditValue.ClassNo == 0)
                {
                    if (!parameterEditValue.ClassFlg &&
                        TableEditCommon.CHECK_NumberType(parameterEditValue.EditType))
                    {
                        // 数値(UnitMultiplier設定有)編集フォーム作成
                        if (parameterEditValue != null)
                        {
                            // Non-class number values get an editor whose side panel can show the
                            // typed value converted by the unit multiplier.
                            return new ParaGridAxisNumberEditCells(parameterEditValue);
                        }
                        else
                        {
                            // プルダウンなしの場合、テキストボックスのみ表示される暫定回避
                            var editor = base.CreateCellEditor(grid, cellType, rng);
                            editor.IsEnabled = false;
                            return editor;
                        }
                    }
                    else if (parameterEditValue.ClassFlg &&
                        (TableEditCommon.CHECK_NibbleType(parameterEditValue.EditType)
                        || TableEditCommon.CHECK_NibbleExType(parameterEditValue.EditType)
                        || TableEditCommon.CHECK_BitType(parameterEditValue.EditType)))
                    {
                        // 2進数NibbleNibbleex&ビット (UnitMultiplier設定無)編集フォーム作成
                        if (parameterEditValue != null)
                        {
                            // Class rows of nibble, nibble-ex or bit type get the nibble editor,
                            // which also carries the edit value in its Tag.
                            return new ParaGridAxisNibbleEditCells(parameterEditValue) { Tag = parameterEditValue };
                        }
                        else
                        {
                            // プルダウンなしの場合、テキストボックスのみ表示される暫定回避
                            var editor = base.CreateCellEditor(grid, cellType, rng);
                            editor.IsEnabled = false;
                            return editor;
                        }
                    }
                    else if (TableEditCommon.CHECK_HexType(parameterEditValue.EditType))
                    {
                        //selected choice Data inside, make ucgridhex El combobox
                        if (parameterEditValue != null)
                        {
                            // The hex choice list is placed inside the Border returned by the
                            // default editor, keeping the frame the grid created.
                            FrameworkElement editor = base.CreateCellEditor(grid, cellType, rng);
                            int columnNum = (short)rng.Column;
                            // column index 3=first, 4=second, 5=third, 6=forth
                            string structValue = rowDat.GetColumnValue((short)columnNum);
                            // A column with no stored value gets a disabled default editor instead
                            // of an empty choice list.
                            if (structValue == null)
                            {
                                editor.IsEnabled = false;
                                return editor;
                            }

                            // The cell text is reduced to its leading hex code: " H" is removed
                            // and the part before the full-width colon kept, so "001A H：label"
                            // becomes "001A".
                            string axis = structValue.Replace(" H", string.Empty).Split(new char[] { '：' })[0];
                            // selectedIndex stays -1, meaning no choice is selected, when no
                            // listed code equals the cell's code.
                            int selectedIndex = -1;

                            // 選択した面のハードウエアのBit幅
                            string hexNeedBit = (parameterEditValue.NonvolatileAddressValidBit / 4).ToString();
                            // 16進数文字列表示のFormat作成
                            List<string> listDisp = new List<string>();

                            // Each key is written in uppercase hex padded to ValidBit / 4 digits
                            // (integer division), so with 16 valid bits and key 26 the format is
                            // "x4" and the entry starts "001A："; the match is an exact string
                            // comparison, so the padding must agree with the cell text.
                            foreach (KeyValuePair<uint, string> content in parameterEditValue.ClassDecContent)
                            {
                                string hexNum = content.Key.ToString("x" + hexNeedBit).ToUpper();
                                listDisp.Add(hexNum + "：" + content.Value);

                                if (axis.Equals(hexNum))
                                {
                                    // The index is the position in listDisp, which follows the
                                    // enumeration order of ClassDecContent.
                                    selectedIndex = listDisp.Count - 1;
                                }
                            }
                            var gridData = new ParaGridAxisDecEditCells(listDisp, parameterEditValue);

                            gridData.SelectedIndex = selectedIndex;

                            var border = editor as Border;
                            border.Child = gridData;
                            return editor;
                        }
                        else
                        {
                            // プルダウンなしの場合、テキストボックスのみ表示される暫定回避
                            var editor = base.CreateCellEditor(grid, cellType, rng);
                            editor.IsEnabled = false;
                            return editor;
                        }

                    }
                }
            }

            // Editorの取得
            return base.CreateCellEditor(grid, cellType, rng);
        }
    }
}
