/*
 * Handles the cell events of the parameter grids and keeps a floating cell menu window in step
 * with them. The grid in use is picked by the selected frame tab and the selected table tab inside
 * it, and each column's Tag holds the list of parameter edit values for that column. When an edit
 * ends, the new text is checked, turned into an axis value, written to the parameter and the cell,
 * and related class rows or the class header row are updated and the component is marked for
 * saving. A failed check sets _EditNGFlg so the edit-ended handler reopens the cell. Selection
 * events refresh each row's display texts and the column colours, and layout updates open or close
 * the cell menu from the shared flags _SubMenuVisibleFlg, _ColumnOnLineFlg, _EditFlg, _EditNGFlg
 * and _HeaderClickFlg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.ParaGridCellFactorys;
using NorroBex.Modules.TableEdit.Views;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public partial class TableEditGridViewModel : BindableBase,ITableEditGridViewModel, IDisposable
    {
        #region セルコントロールのイベント(パラグリッド固有の処理)
        /// <summary>
        /// セルの編集が終了する前のイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_CellEditEnding(object sender, CellEditEventArgs e)
        {

            // Re-entry guard: a CellEditEnding that arrives while this handler is still running
            // returns at once, so the same edit is not processed twice.
            if (_CellEditEnding)
            {
                return;
            }
            _CellEditEnding = true;

            // A cancelled edit or a header position (negative row or column) skips every check and
            // write, so the parameter data stays as it was.
            if ((e.Column >= 0) && (e.Row >= 0) && (!e.CancelEdits))
            {
                // _flexGridItem is indexed [frame, table], so the grid is found from the selected
                // frame tab and then the table tab that belongs to that frame.
                int frameNo = _frameTabControl.SelectedIndex;
                int tableNo = _tableTabControl[frameNo].SelectedIndex;
                C1FlexGrid g = this._flexGridItem[frameNo, tableNo];
                // The column Tag carries the edit values of this column; the list is used below to
                // find the class members and the class header of the edited parameter, and columns
                // without such a list are not handled.
                List<ItemParameterEditValue> pm = g.Columns[e.Column].Tag as List<ItemParameterEditValue>;
                //Generic
                if (pm != null)
                {
                    // Edit value behind the edited cell; a null result means the cell maps to no
                    // parameter and nothing is changed.
                    ItemParameterEditValue editVal = this.GetCellParameterInfo(e.Column, e.Row);
                    if (editVal != null)
                    {
                        FrameworkElement fe = e.Editor;
                        // ClassNo 0 rows are the top-level parameters (also the class headers, as
                        // the lookups below show) and are edited through one of the axis editors;
                        // other rows are class contents edited through a combo box in the branch
                        // further down.
                        if (editVal.ClassNo == 0)
                        {
                            // The type is compared exactly, so only this editor class itself takes
                            // the branch, not a type derived from it.
                            if (fe.GetType().Equals(typeof(NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNumberEditCells)))
                            {
                                NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNumberEditCells ctrl = fe as NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNumberEditCells;
                                // Empty input, or input equal to the upper-cased old text, leaves
                                // the cell and parameter untouched.
                                string strOldVlue = ((string)g[e.Row, e.Column]).ToUpper();
                                if (!string.IsNullOrEmpty(ctrl.EditValue) && !strOldVlue.Equals(ctrl.EditValue))
                                {
                                    //check data range
                                    if (!this.CheckEditData(ctrl.EditValue, editVal))
                                    {
                                        //check error is no input focus.
                                        this._EditNGFlg = 2;

                                        // On a failed range check _EditNGFlg is set to 2 and focus
                                        // goes to the grid and then back to the editor, so input
                                        // stays in the rejected cell; CellEditEnded then sees the
                                        // pending count and restarts editing on this cell.
                                        g.Focus();
                                        ctrl.Focus();
                                    }
                                    else
                                    {
                                        // On success the parameter is flagged as edited and the
                                        // accepted text is written to the cell as typed.
                                        editVal.EditFlg = true;
                                        g[e.Row, e.Column] = ctrl.EditValue;
                                        // With DispType 4 the text goes through Convert_AxisVal;
                                        // any other type parses it as a decimal integer and casts
                                        // it to uint, so "300" gives AxisVal 300.
                                        if (editVal.DispType == 4)
                                        {
                                            editVal.AxisVal = TableEditCommon.Convert_AxisVal(ctrl.EditValue, editVal.DispType);
                                        }
                                        else
                                        {
                                            editVal.AxisVal = (uint)Convert.ToInt64(ctrl.EditValue);
                                        }

                                        //Contororl Para
                                        if (TableEditCommon.CHECK_Common(editVal.EditType))
                                        {
                                            this.SetCommonVal(editVal, e.Row);
                                        }

                                        // Marks the owning component for a project save, then
                                        // clears the error count so CellEditEnded ends edit mode
                                        // normally.
                                        this.SetProjectSaveMark(editVal.ComponentId, true);

                                        this._EditNGFlg = 0;
                                    }
                                }
                            }
                            else if (fe.GetType().Equals(typeof(NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNibbleEditCells)))
                            {
                                // The nibble editor carries its own parameter in Tag; range check
                                // and writes in this branch use that pInfo, while the display type
                                // for the conversion comes from editVal.
                                NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNibbleEditCells ctrl = fe as NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisNibbleEditCells;
                                ItemParameterEditValue pInfo = ctrl.Tag as ItemParameterEditValue;
                                if (!string.IsNullOrEmpty(ctrl.EditValue) && pInfo != null)
                                {
                                    // Old and new text are both upper-cased, so hex input that
                                    // differs only in letter case, such as "1a" against "1A",
                                    // counts as unchanged.
                                    string strOldVlue = ((string)g[e.Row, e.Column]).ToUpper();
                                    string strNewVlue = ctrl.EditValue.ToUpper();
                                    if (!strOldVlue.Equals(strNewVlue))
                                    {
                                        //check data range
                                        if (!this.CheckEditData(strNewVlue, pInfo))
                                        {
                                            //check error is no input focus.
                                            this._EditNGFlg = 2;

                                            g.Focus();
                                            ctrl.Focus();
                                        }
                                        else
                                        {
                                            // The new axis value is computed once here and reused
                                            // both for pInfo and for slicing the class members
                                            // below.
                                            uint iNextAxisVal = TableEditCommon.Convert_AxisVal(strNewVlue, editVal.DispType);
                                            pInfo.EditFlg = true;
                                            // Non-bit types show two characters per Size unit and
                                            // bit types one, so with Size 2 the entry "1F" is
                                            // stored as "001F", while a bit type with Size 4
                                            // stores "1" as "0001".
                                            if (!TableEditCommon.CHECK_BitType(pInfo.EditType))
                                            {
                                                g[e.Row, e.Column] = strNewVlue.PadLeft(pInfo.Size * 2, '0');
                                            }
                                            else
                                            {
                                                g[e.Row, e.Column] = strNewVlue.PadLeft(pInfo.Size, '0');
                                            }

                                            pInfo.AxisVal = iNextAxisVal;

	                                        //Common RevOp
	                                        if (TableEditCommon.CHECK_Common(pInfo.EditType))
	                                        {
		                                        this.SetCommonVal(pInfo, e.Row);
	                                        }

                                            //Class
                                            List<ItemParameterEditValue> chgList = pm.Where(x => x.ParameterId == editVal.ParameterId && x.ClassNo > 0).OrderBy(x => x.ClassPos).ToList();
                                            // The class members of this parameter (same
                                            // ParameterId, ClassNo above 0) are visited in
                                            // ClassPos order, and each gets its own part of the
                                            // new axis value.
                                            foreach (ItemParameterEditValue piCh in chgList)
                                            {
                                                int iDispRow;
                                                // Members whose display row cannot be found are
                                                // skipped and keep their stored value.
                                                if (this.FindClassPosRow(editVal.ParameterId, piCh.ClassNo, piCh.ClassPos, out iDispRow))
                                                {
													uint iChgVal = 0;

													// The member's part is cut from the new axis value
													// with GET_nibbleValue or GET_bitValue, chosen by
													// the edited parameter's type, using the member's
													// Size and ClassPos.
													if (!TableEditCommon.CHECK_BitType(pInfo.EditType))
													{
														iChgVal = TableEditCommon.GET_nibbleValue(iNextAxisVal, piCh.Size, piCh.ClassPos);
													}
													else
													{
														iChgVal = TableEditCommon.GET_bitValue(iNextAxisVal, piCh.Size, piCh.ClassPos);
													}

													// Only members whose part actually changed are
													// flagged, redrawn and passed to SetCommonVal, so
													// unchanged members keep their EditFlg as it was.
													if (piCh.AxisVal != iChgVal)
                                                    {
	                                                    piCh.EditFlg            = true;
	                                                    piCh.AxisVal            = iChgVal;
	                                                    // The member cell is redrawn from its stored value
	                                                    // through GetDispVal with the current choice flags,
	                                                    // not from text.
	                                                    g[iDispRow, e.Column]   = piCh.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);

	                                                    //Contororl Class
	                                                    if (TableEditCommon.CHECK_Common(piCh.EditType))
	                                                    {
		                                                    this.SetCommonVal(piCh, iDispRow);
	                                                    }
                                                    }
                                                }
                                            }

                                            // The save mark uses the component of the editor's own
                                            // parameter, pInfo.
                                            this.SetProjectSaveMark(pInfo.ComponentId, true);

                                            this._EditNGFlg = 0;
                                        }

                                    }

                                }
                            }
                            else
                            {
                                // The decimal editor arrives wrapped in a Border, so the Border's
                                // Child is what is type-checked and read.
                                if (fe is System.Windows.Controls.Border)
                                {
                                    if (((System.Windows.Controls.Border)fe).Child.GetType().Equals(typeof(NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisDecEditCells)))
                                    {
                                        NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisDecEditCells ctrl = ((Border)fe).Child as NorroBex.Modules.TableEdit.ParaGridCellFactorys.ParaGridAxisDecEditCells;

                                        string strOldVlue = ((string)g[e.Row, e.Column]).ToUpper();
                                        string strNewVlue = ctrl.Text.ToUpper();
                                        if (!string.IsNullOrEmpty(strNewVlue) && !strOldVlue.Equals(strNewVlue))
                                        {
                                            //check data range
                                            if (!this.CheckEditData(strNewVlue, editVal))
                                            {
                                                //check error is no input focus.
                                                this._EditNGFlg = 2;

                                                g.Focus();
                                                ctrl.Focus();
                                            }
                                            else
                                            {
                                                // Only text before the first full-width colon is
                                                // kept and " H" is removed, so an entry like "10
                                                // H：ABC" becomes "10" before Convert_AxisVal.
                                                string strNew_DispVal = strNewVlue.Split("：".ToCharArray())[0].Replace(" H", string.Empty);

                                                editVal.AxisVal = TableEditCommon.Convert_AxisVal(strNew_DispVal, editVal.DispType);
                                                editVal.EditFlg = true;
                                                // The cell is redrawn from the parameter's
                                                // GetDispVal rather than the typed text, so the
                                                // shown format follows the stored value.
                                                g[e.Row, e.Column] = editVal.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);

                                                //Contororl Para
                                                if (TableEditCommon.CHECK_Common(editVal.EditType))
                                                {
                                                    this.SetCommonVal(editVal, e.Row);
                                                }
                                                this.SetProjectSaveMark(editVal.ComponentId, true);

                                                this._EditNGFlg = 0;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        //Contents
                        else if (fe is System.Windows.Controls.Border)
                        {
                            // Content rows (ClassNo not 0) are edited through a C1FlexComboBox
                            // placed inside a Border.
                            if (((System.Windows.Controls.Border)fe).Child.GetType().Equals(typeof(C1FlexComboBox)))
                            {
                                C1FlexComboBox ctrl = ((Border)fe).Child as C1FlexComboBox;
                                if (ctrl == null)
                                {
                                    return;
                                }

                                string strOldVlue = ((string)g[e.Row, e.Column]).ToUpper();

                                //Class Header
                                ItemParameterEditValue piContentsCh = ctrl.Tag as ItemParameterEditValue;
                                // The class header is the ClassNo 0 entry of this column with the
                                // same ParameterId and Unit; its AxisVal is the value that
                                // SET_nibbleValue or SET_bitValue updates at the content's
                                // position.
                                ItemParameterEditValue piHeader = pm.Find(x => (x.ParameterId == editVal.ParameterId) && (x.Unit == editVal.Unit) && (x.ClassNo == 0));
                                if (piHeader != null && !string.IsNullOrEmpty(ctrl.Text))
                                {
                                    string strNewVlue = ctrl.Text;

                                    //チェック追加
                                    if (!this.CheckContentEditData(strNewVlue, piContentsCh))
                                    {
                                        //check error is no input focus.
                                        this._EditNGFlg = 2;
                                        // A failed content check sets the error count to 2 and
                                        // keeps focus on the combo box; CellEditEnded then reopens
                                        // the cell.
                                        ctrl.Focus();
                                    }
                                    else
                                    {
                                        int iSet_Size;
                                        uint iSet_Val;
                                        long iNewAxisVal;
                                        string strNew_Disp;

                                        // Work starts from the header's current axis value, into
                                        // which the chosen content value is merged.
                                        iSet_Size = piHeader.Size;
                                        iNewAxisVal = piHeader.AxisVal;

                                        //Cell
                                        strNew_Disp = strNewVlue.Split("：".ToCharArray())[0];
                                        // Only the text before the first full-width colon is
                                        // parsed; an empty part changes nothing.
                                        if (!string.IsNullOrEmpty(strNew_Disp))
                                        {
                                            iSet_Val = 0;
                                            // Non-bit types parse the text as hex and merge it
                                            // with SET_nibbleValue, bit types parse it as binary
                                            // and merge with SET_bitValue; "1A：..." gives iSet_Val
                                            // 26 and "101：..." gives 5, placed using editVal's
                                            // Size and ClassPos.
                                            if (!TableEditCommon.CHECK_BitType(piContentsCh.EditType))
                                            {
                                                iSet_Val = Convert.ToUInt32(strNew_Disp, 16);
                                                iNewAxisVal = TableEditCommon.SET_nibbleValue((uint)iNewAxisVal, editVal.Size, editVal.ClassPos, iSet_Val);
                                            }
                                            else
                                            {
                                                iSet_Val = Convert.ToUInt32(strNew_Disp, 2);
                                                iNewAxisVal = TableEditCommon.SET_bitValue((uint)iNewAxisVal, editVal.Size, editVal.ClassPos, iSet_Val);
                                            }

                                            // When the merged value equals the header's current
                                            // one, nothing is flagged, redrawn or marked for
                                            // saving.
                                            if (piHeader.AxisVal != iNewAxisVal)
                                            {
                                                //Classコントロール編集フラグ変更
		                                        if (this.FindClassHeaderRow(editVal.ParameterId, piHeader.Unit, out int iDispRow))
		                                        {
			                                        // The header is updated only when its display row is
			                                        // found; the content row below is updated either way
			                                        // once the value differs.
			                                        piHeader.EditFlg = true;
			                                        piHeader.AxisVal = (uint)iNewAxisVal;
			                                        // The header is redrawn with the parameterless
			                                        // GetDispVal, whereas content cells use the choice
			                                        // flags.
			                                        g[iDispRow, e.Column] = piHeader.GetDispVal();

			                                        //Contororl Para
			                                        if (TableEditCommon.CHECK_Common(piHeader.EditType))
			                                        {
				                                        this.SetCommonVal(piHeader, iDispRow);
			                                        }
		                                        }

                                                //content
                                                piContentsCh.EditFlg = true;
                                                // The content keeps only its own part (iSet_Val),
                                                // while the header holds the merged value.
                                                piContentsCh.AxisVal = iSet_Val;
                                                g[e.Row, e.Column] = piContentsCh.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);

                                                //Contororl Para
                                                if (TableEditCommon.CHECK_Common(piContentsCh.EditType))
                                                {
                                                    this.SetCommonVal(piContentsCh, e.Row);
                                                }

                                                // The save mark goes to the header's component.
                                                this.SetProjectSaveMark(piHeader.ComponentId, true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a matching header or with empty combo text, the cell
                                    // is restored from the content's stored value and the combo
                                    // box gets the old, upper-cased cell text back.
                                    g[e.Row, e.Column] = piContentsCh.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);
                                    ctrl.Text = strOldVlue;
                                }
                            }
                        }
                    }
                }
            }
            // Releases the re-entry guard so the next edit is processed.
            _CellEditEnding = false;
        }

        /// <summary>
        /// セルの編集が終了した後に発生するイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_CellEditEnded(object sender, CellEditEventArgs e)
        {
            // Header positions are ignored.
            if ((e.Column < 0) || (e.Row < 0))
            {
                return;
            }

	        int frameNo = this._frameTabControl.SelectedIndex;
	        int tableNo = this._tableTabControl[frameNo].SelectedIndex;

            // A pending error count from CellEditEnding is lowered by one and the editor is
            // restarted on the same cell; BeginInvoke queues the restart on the grid's dispatcher
            // so it runs after the current event has finished.
            if (_EditNGFlg > 0)
            {
                _EditNGFlg--;
                this._flexGridItem[frameNo, tableNo].Dispatcher.BeginInvoke(new Action(() =>
                {
                    this._flexGridItem[frameNo, tableNo].KeyActionEnter = (KeyAction)4;
                    this._flexGridItem[frameNo, tableNo].StartEditing(true, e.Row, e.Column);
                }), null);
            }
            else
            {
                // With no pending error the edit mode ends: _EditFlg is cleared, the sub menu is
                // allowed again so LayoutUpdated can reopen it, and the grid is redrawn.
                this._EditFlg               = false;  //Edit NG Mode.
                this._EditNGFlg             = 0;
                this._SubMenuVisibleFlg     = true;

                this._flexGridItem[frameNo, tableNo].Invalidate();
            }
        }

        /// <summary>
        /// マウスで選択を行った際に発生するイベント(セルの編集開始前)
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //サブメニューの表示非表示制御をプロパティに置き換え
            int frameNo = this._frameTabControl.SelectedIndex;
            int tableNo = this._tableTabControl[frameNo].SelectedIndex;
            C1FlexGrid tableControl = this._flexGridItem[frameNo, tableNo];

            // An empty grid or a missing grid ignores the click.
            if (tableControl == null || tableControl.Rows.Count <= 0)
            {
                return;
            }
            //選択位置取得
            C1.WPF.FlexGrid.HitTestInfo ht = tableControl.HitTest(e);
            // A click outside the cell area ends an active edit through FinishEditing and stops
            // here without touching the error count.
            if (ht == null || ht.Column < 0 || ht.Row < 0)
            {
                if (this._EditFlg)
                {
                    //Edit NG Mode.
                    tableControl.FinishEditing();
                }
                return;
            }

            //check error is no input
            if (this._EditNGFlg == 2)
            {
                // Each click on a cell lowers a pending error count of 2 or 1 by one while 0 stays
                // 0; LayoutUpdated opens the cell menu only once the count is back at 0.
                this._EditNGFlg--;
            }
            else if (this._EditNGFlg == 1)
            {
                this._EditNGFlg--;
            }

            // _HeaderClickFlg 2 is later passed to OpenCellMenu as the cell type, which places the
            // menu by the marquee height.
            this._HeaderClickFlg = 2;
        }

        /// <summary>
        /// セルの選択前イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_SelectionChanging(object sender, CellRangeEventArgs e)
        {
            int frameNo = this._frameTabControl.SelectedIndex;
            int tableNo = this._tableTabControl[frameNo].SelectedIndex;
            C1FlexGrid g = this._flexGridItem[frameNo, tableNo];

            // Only real cells of a non-empty grid are checked; other positions let the selection
            // change go ahead.
            if (e.Column >= 0 && e.Row >= 0 && g != null && g.Rows.Count > 0)
            {
                ItemParameterEditValue pi = this.GetCellParameterInfo(e.Column, e.Row);
                if (pi == null)
                {
                    // Cells with no parameter cannot be selected: cancelling keeps the previous
                    // selection.
                    e.Cancel = true;
                    return;
                }

                //Write Error Disable Styleの場合は編集しない。
                if (TableEditCommon.CHECK_ReadOnlyType(pi.EditType) || pi.ReadErrFlg)
                {
                    // Read-only edit types and parameters with a read error are also not
                    // selectable.
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // While _ColumnOnLineFlg is set, selecting an editable cell allows the sub
                    // menu again; the selected column is then kept in _NowSelectCol for
                    // SelectionChanged and the column colouring.
                    if (this._ColumnOnLineFlg)
                    {
                        this._SubMenuVisibleFlg = true;
                    }

                    //計算用
                    this._NowSelectCol = e.Column;
                }
            }
        }

        /// <summary>
        /// セルの選択変更イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_SelectionChanged(object sender, CellRangeEventArgs e)
        {
			if (e.Column >= 0 && e.Row >= 0)
			{
				// Here the grid is found through the public properties rather than the fields used
				// by the other handlers.
				C1.WPF.FlexGrid.C1FlexGrid g = this.FlexGridItem[this.FrameTabControl.SelectedIndex, this.TableTabControl[this.FrameTabControl.SelectedIndex].SelectedIndex];

                if ((g.Columns.Count - 1) >= e.Column)
                {
                    ///Columnに格納されているパラメータ情報を取得
					IList<ItemParameterEditValue> pm = g.Columns[e.Column].Tag as IList<ItemParameterEditValue>;
					// Every row of ItemsSource gets its display texts from the selected column's
					// parameter list, so the name, unit and constant texts describe the selected
					// column.
					if (pm != null)
					{
						foreach (ItemParameterDisp rowItem in g.ItemsSource)
						{
							//Numberクラスの場合
							if (rowItem.ClassNo == 0)
							{
								// Top-level rows match the column entry by ParameterId, Unit and
								// ClassNo 0.
								var p = pm.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId && x.Unit == rowItem.Unit && x.ClassNo == 0);
								if (p == null)
								{
									// When the column has no matching parameter the row shows
									// dashes; a class row with class display on instead gets the
									// open or closed mark pattern.
									if (rowItem.ClassFlg && this._ClassSelectedFlg)
									{
                                        // _OldSelectCol is only updated by ChangeSelectColColor
                                        // after this loop, so this comparison still tells whether
                                        // the selected column changed; with the same column the
                                        // text is left as it is.
                                        if (this._NowSelectCol != this._OldSelectCol)
                                        {
                                            if (rowItem.ClassHeadOpenFlg)
                                            {
                                                rowItem.DispUserConstant = " －  －";
                                            }
                                            else
                                            {
                                                rowItem.DispUserConstant = " ＋  －";
                                            }
                                        }
                                    }
									else
									{
										rowItem.DispUserConstant = "－";
									}
									rowItem.DispParameterName = "－";
									rowItem.DispUnit = "－";
									// -1 clears the selected nibble and decimal data ids for rows
									// with no parameter in this column.
									rowItem.SelectNibbleDataId = -1;
									rowItem.SelectDecDataId = -1;
								}
								else
								{
									// For a class header with class display on: if the row still
									// shows the bare UserConstant, the open mark is added and the
									// row is marked open; otherwise, on a column change, the mark
									// follows ClassHeadOpenFlg.
									if (p.ClassFlg && this._ClassSelectedFlg)
									{
                                        string userConst = rowItem.DispUserConstant;
                                        string pString = p.UserConstant;
                                        if (!string.IsNullOrEmpty(userConst) && userConst.Equals(pString))
                                        {
                                            rowItem.DispUserConstant = _MARK_OPEN + p.UserConstant;
                                            rowItem.ClassHeadOpenFlg = true;
                                        }
                                        else if (this._NowSelectCol != this._OldSelectCol)
                                        {
                                            if (rowItem.ClassHeadOpenFlg)
                                            {
                                                rowItem.DispUserConstant = _MARK_OPEN + p.UserConstant;
                                            }
                                            else
                                            {
                                                rowItem.DispUserConstant = _MARK_CLOSE + p.UserConstant;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        rowItem.DispUserConstant = p.UserConstant;
									}

									rowItem.DispParameterName = p.ParameterName;
									// An empty unit is shown as a dash.
									rowItem.DispUnit = string.IsNullOrEmpty(p.Unit) ? "－" : p.Unit;
									rowItem.SelectNibbleDataId = p.NibbleDataId;
									rowItem.SelectDecDataId = p.DecDataId;
								}
							}
							else
							{
								// Class member rows are refreshed by ChangeRowClassName from the
								// same list.
								ChangeRowClassName(rowItem, pm);
							}
						}
						//選択セルのみ背景色変更
						this.ChangeSelectColColor(this._NowSelectCol);
						// Filter marks are rechecked after all rows and the column colours have
						// been updated.
						this.ReCheckAllFilterMark();
					}
				}
            }
        }

        /// <summary>
        /// レイアウト更新時イベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">パラメータ情報</param>
        private void FlexGridItem_LayoutUpdated(object sender, EventArgs e)
        {
            int frameNo = this._frameTabControl.SelectedIndex;
            // A missing grid array or no selected frame tab (index -1) ends here before any
            // lookup.
            if (this._flexGridItem == null || frameNo < 0)
            {
                return;
            }
            int tableNo = this._tableTabControl[frameNo].SelectedIndex;
            CellRange selection  = this._flexGridItem[frameNo, tableNo].Selection;
            
            try
            {
                // Without a selected cell there is nothing to anchor the menu to, so an open menu
                // is closed.
                if (selection.Row < 0 || selection.Column < 0)
                {
                    if (this._CellMenu != null)
                    {
                        this.CloseCellMenu();
                    }
                    return;
                }
                // The menu opens only when all flags agree: sub menu allowed, column online, not
                // editing, no running process, no pending edit error and _CompareFlg 0; any other
                // state closes it.
                if (
                        this._SubMenuVisibleFlg == true
                        && this._ColumnOnLineFlg
                        && !this._EditFlg
                        && !this._ProcessRunningFlg
                        && this._EditNGFlg == 0
                        && this._CompareFlg == 0
                   )
                {

	                    // LayoutUpdated fires often, so OpenCellMenu repositions an open menu each
	                    // time and shows the window only when it is not yet loaded.
	                    this.OpenCellMenu(this._HeaderClickFlg);

                }
                else
                {
                    if (this._CellMenu != null)
                    {
                        this.CloseCellMenu();
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// Selected Column Color変更
        /// </summary>
        /// <param name="iNowCol"></param>
        private void ChangeSelectColColor(int iNowCol)
        {
	        int frameNo = this._frameTabControl.SelectedIndex;
	        int tableNo = this._tableTabControl[frameNo].SelectedIndex;
	        C1FlexGrid grid = this._flexGridItem[frameNo, tableNo];

	        // The new column gets the selection brushes and a black header text.
	        grid.Columns[iNowCol].Background = this._SELECTCOL_COLOR;
	        grid.Columns[iNowCol].Foreground = this._SELECT_COLOR;
			grid.Columns[iNowCol].HeaderForeground = Brushes.Black;

	        uint iServoId;
            // Header items are flagged by whether their ServoId matches the servo of the grid's
            // current selection column; when no servo id is found, the flags are left as they
            // were.
            if (this.GetHeaderServoId(out iServoId))
            {
                foreach(var item in this._HeaderItem)
                {
                    if(item.ServoId == iServoId)
                    {
                        item.SelectFlg = true;
                    }
                    else
                    {
                        item.SelectFlg = false;
                    }
                }
            }

	        // When the column changed, the previous column is restyled and _OldSelectCol moves to
	        // the new one.
	        if (iNowCol != this._OldSelectCol)
	        {
	            // An old index at or past the column count is reset to 0.
	            if (grid.Columns.Count <= this._OldSelectCol)
	            {
		            this._OldSelectCol = 0;
	            }

	            // Only indexes above 0 are restyled as the old column; it keeps the same
	            // background and foreground brushes and only its header text turns white.
	            if (this._OldSelectCol>0)
	            {
		            grid.Columns[this._OldSelectCol].Background = this._SELECTCOL_COLOR;
		            grid.Columns[this._OldSelectCol].Foreground = this._SELECT_COLOR;
		            grid.Columns[this._OldSelectCol].HeaderForeground = Brushes.White;
	            }
	            this._OldSelectCol = iNowCol;
	        }
        }

        /// <summary>
        /// MenuEnabled設定
        /// </summary>
        /// <param name="bOnFlg"></param>
        private void ChangeMenuEnabled(bool bOnFlg)
        {
            // true enables the servo menus, except that with FunctionNo 4 edit-write and
            // flash-write stay off; otherwise flash-write follows CheckFlash. false leaves only
            // file import, file export and project save enabled.
            if (bOnFlg)
            {
                if ((this._observableTableEditModel.FunctionInfo != null) && (this._observableTableEditModel.FunctionInfo.FunctionNo == 4))
                {
                    //Servo Allread
                    MenuEnabled.ServoAllRead = true;

                    //Servo Editwrite disable
                    MenuEnabled.ServoEditWrite = false;

                    //Servo Allwrite
                    MenuEnabled.ServoAllWrite = true;

                    //Servo Flashwrite
                    MenuEnabled.ServoFlashWrite = false;

                    //FileImport
                    MenuEnabled.FileImport = true;

                    //FileExport
                    MenuEnabled.FileExport = true;

                    //Save
                    MenuEnabled.ProjectSave = true;

                    //Servo Method Menu
                    MenuEnabled.ServoInit = true;
                }
                else
                {
                    //Servo Allread
                    MenuEnabled.ServoAllRead = true;

                    //Servo Editwrite
                    MenuEnabled.ServoEditWrite = true;

                    //Servo Allwrite
                    MenuEnabled.ServoAllWrite = true;

                    //Servo Flashwrite
                    MenuEnabled.ServoFlashWrite = this._observableTableEditModel.CheckFlash();

                    //FileImport
                    MenuEnabled.FileImport = true;

                    //FileExport
                    MenuEnabled.FileExport = true;

                    //Save
                    MenuEnabled.ProjectSave = true;

                    //Servo Method Menu
                    MenuEnabled.ServoInit = true;
                }
            }
            else
            {
                //Servo Allread
                MenuEnabled.ServoAllRead = false;

                //Servo Editwrite disable
                MenuEnabled.ServoEditWrite = false;

                //Servo Allwrite disable
                MenuEnabled.ServoAllWrite = false;

                //Servo Flashwrite disable
                MenuEnabled.ServoFlashWrite = false;

                //FileImport enable
                MenuEnabled.FileImport = true;

                //FileExport enable
                MenuEnabled.FileExport = true;

                //Save
                MenuEnabled.ProjectSave = true;

                //Servo Method Menu
                MenuEnabled.ServoInit = false;
            }
        }

        /// <summary>
        /// Header Component ID Get
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool GetHeaderComponentId(out uint componentId)
        {
            bool rt = false;
            // uint.MaxValue and false are returned when the current selection column is past the
            // last column.
            componentId = uint.MaxValue;

			int frameNo = this._frameTabControl.SelectedIndex;
			int tableNo = this._tableTabControl[frameNo].SelectedIndex;
	        int iCol = this._flexGridItem[frameNo, tableNo].Selection.Column;
            rt = this.GetHeaderComponentId(iCol, out componentId);

            return (rt);
        }

        /// <summary>
        /// Header Component ID Get
        /// </summary>
        /// <param name="iCol"></param>
        /// <param name="componentId"></param>
        /// <returns></returns>
        private bool GetHeaderComponentId(int iCol, out uint componentId)
        {
            bool rt;

            rt = false;
            componentId = uint.MaxValue;
	        int frameNo = this._frameTabControl.SelectedIndex;
	        int tableNo = this._tableTabControl[frameNo].SelectedIndex;

            // Only the upper bound of iCol is checked; the component id is read from the first
            // entry of the column's Tag list.
            if ((this._flexGridItem[frameNo, tableNo].Columns.Count - 1) >= iCol)
            {
				//選択ColumnのViewModel取得
                List<ItemParameterEditValue> pm = this._flexGridItem[frameNo, tableNo].Columns[iCol].Tag as List<ItemParameterEditValue>;
                componentId = pm[0].ComponentId;
                rt = true;
            }

            return (rt);
        }

        /// <summary>
        /// Header Servo ID Get
        /// </summary>
        /// <param name="servoId"></param>
        /// <returns></returns>
        private bool GetHeaderServoId(out uint servoId)
        {
            bool rt;
            uint componentId;

            rt = false;
            // servoId stays 0 and false is returned when no component id is found or DictAxisInfo
            // has no header for it.
            servoId = 0;

            if (this.GetHeaderComponentId(out componentId))
            {
                Dictionary<uint, ItemParameterHeader> dicHeaderInfo = this._observableTableEditModel.DictAxisInfo;
                if (dicHeaderInfo.ContainsKey(componentId))
                {
                    ItemParameterHeader vm = dicHeaderInfo[componentId];

		            servoId = vm.ServoId;
	                rt = true;
                }
            }

            return (rt);
        }

        /// <summary>
        /// Header Servo Error Flg Get
        /// </summary>
        /// <returns></returns>
        private bool GetHeaderIsSupported(uint servoCmpId, ref string sServoNm)
        {
            // Returns true unless the header of the first component listed for servoCmpId has
            // IsSupported 0; then sServoNm receives that header's ServoNm. An empty list or a
            // missing header counts as supported.
            bool rt = true;
            Dictionary<uint, ItemParameterHeader> dicHeaderInfo = this._observableTableEditModel.DictAxisInfo;
            List<uint> componentIdList = this._componentService.GetComponentList(servoCmpId);
            if (componentIdList.Count > 0)
            {
                if (dicHeaderInfo.ContainsKey(componentIdList[0]))
                {
                    ItemParameterHeader vm = dicHeaderInfo[componentIdList[0]];
                    if (vm.IsSupported == 0)
                    {
                        sServoNm = vm.ServoNm;
                        rt = false;
                    }
                }
            }

            return (rt);
        }

        /// <summary>
        /// Header Servo On Flg Get
        /// </summary>
        /// <returns></returns>
        private bool GetHeaderOnFlg(uint servoCmpId)
        {
            // Returns the OnFlg of the header of the first component listed for servoCmpId; false
            // when the list is empty or no header exists.
            bool rt = false;
            Dictionary<uint, ItemParameterHeader> dicHeaderInfo = this._observableTableEditModel.DictAxisInfo;
            List<uint> componentIdList = this._componentService.GetComponentList(servoCmpId);
            if (componentIdList.Count > 0)
            {
                if (dicHeaderInfo.ContainsKey(componentIdList[0]))
                {
                    ItemParameterHeader vm = dicHeaderInfo[componentIdList[0]];
                    rt = vm.OnFlg;
                }
            }

            return (rt);
        }
        #endregion

        #region サブメニュー
       /// <summary>
        ///  セルメニューを開く
        /// </summary>
        /// <param name="celltype">セルタイプ</param>
        private void OpenCellMenu(int celltype)
        {
            try
            {
                // _ColumnOnLineFlg(オンライン時に列を選択していたか)がtrueの時に
                // ファンクション画面でセルメニューを表示しない
                if (this._EditFlg)
                {
                    // While a cell is being edited the menu is closed instead.
                    CloseCellMenu();
                    return;
                }
                // With the column not online, only cell type 0 may open the menu.
                if (!this._ColumnOnLineFlg && (celltype > 0))
                {
                    CloseCellMenu();
                    return;
                }
                
            	int frameNo = this._frameTabControl.SelectedIndex;
	            int tableNo = this._tableTabControl[frameNo].SelectedIndex;

	            C1.WPF.FlexGrid.C1FlexGrid ff = this._flexGridItem[frameNo, tableNo];
				ICellMenuWindowViewModel cellmenuwindowvm;

				// 選択セル
				Rectangle r = ff.Marquee;

                // The marquee marks the selected cell; without a visible one there is nothing to
                // place the menu by.
                if (r == null || r.Visibility != Visibility.Visible)
                {
                    CloseCellMenu();
                    return;
                }
				// システムがMultiScreenに対応していないせいかサブメニュー表示位置がおかしい。
				if (PresentationSource.FromVisual(r) == null)
				{
					// PointToScreen throws for a visual not connected to a presentation source, so
					// the menu is closed instead.
					CloseCellMenu();
					return;
				}
                // PointToScreen gives device pixels; the following step converts them through the
                // grid's composition target into device-independent units, the units of
                // Window.Left and Top.
                Point p = r.PointToScreen(new Point(0, 0));

				// 現在のデバイスのコントロールの座標に変換
				p = PresentationSource.FromVisual(ff).CompositionTarget.TransformFromDevice.Transform(p);

                // Window
                if (this._CellMenu == null)
                {
                    // The menu window is built once and kept in _CellMenu until CloseCellMenu
                    // clears it; it is not focusable, is owned by _OwnerWindow, and its Read and
                    // Write commands call SubMenuReadClick and SubMenuWriteClick.
                    this._CellMenu = new ucCellMenuWindow(this._resourceService);
                    this._CellMenu.Focusable = false;
                    this._CellMenu.Owner = this._OwnerWindow;

                    cellmenuwindowvm = this._CellMenu.CellMenuWindowVM;
					cellmenuwindowvm.ReadCommand = new DelegateCommand(this.SubMenuReadClick);
					cellmenuwindowvm.WriteCommand = new DelegateCommand(this.SubMenuWriteClick);
                }
                else
                {
					cellmenuwindowvm = this._CellMenu.CellMenuWindowVM;
				}
                // The cell type is passed on to the menu's view model.
                cellmenuwindowvm.DispCellType = celltype;

                // Windowの表示位置、サイズ WindowがPrismAppBaseウィンドウをはみ出さないように制限する。
                Window w = this._OwnerWindow;
                // Usable width is the owner's ActualWidth minus left and right padding, clamped at
                // 0.
                int width2 = (int)(w.ActualWidth - w.Padding.Left - w.Padding.Right);

				if (width2 < 0)  
				{
					width2 = 0;
				}
                // Marquee position relative to the owner window, used for the fit checks below.
                Point p2 = r.TranslatePoint(new Point(0, 0), w);

				// 長方形の選択時は親ウィンドウからはみ出る可能性があるので、セルメニューを非表示に
				if (r.ActualWidth <= 2 || width2 < p2.X + r.ActualWidth)
				{
					// A marquee 2 units wide or less, or one reaching past the usable width,
					// closes the menu; with width 1000, X 950 and marquee width 80 the right edge
					// is 1030, so the menu closes.
					CloseCellMenu();
					return;
				}

                // If the menu would not fit right of the marquee it goes left of the marquee's
                // left edge by the menu's width, or by half of _CELLMENU_ActWidth while that width
                // is still 0; otherwise it sits at the marquee's right edge. With width 1000, X
                // 700 and marquee width 100 it goes left once _CELLMENU_ActWidth exceeds 200.
                if (width2 < p2.X + r.ActualWidth + this._CELLMENU_ActWidth)
                {
					double ww = this._CellMenu.ActualWidth;

					if (ww <= 0)
					{
						ww = this._CELLMENU_ActWidth / 2;
					}
					this._CellMenu.Left = p.X - ww;
                }
                else
                {
					this._CellMenu.Left = p.X + r.ActualWidth;
                }

				// Vertical offset depends on cell type: 0 lifts the menu by 1.5 column-header
				// heights (30 for a 20-high header), 1 by one header height, any other value by
				// the marquee height.
				switch (celltype)
				{
				case 0:
					this._CellMenu.Top = p.Y - ff.ColumnHeaders.ActualHeight * 1.5;
					break;
				case 1:
					this._CellMenu.Top = p.Y - ff.ColumnHeaders.ActualHeight;
					break;
				default:
					this._CellMenu.Top = p.Y - r.ActualHeight;
					break;
				}

				if (this._CellMenu != null)
				{
					// Show runs only for a window not yet loaded; later calls just move it.
					// ClosedFlag false lets CloseCellMenu close it again, and focus goes back to
					// the grid.
					if (!this._CellMenu.IsLoaded)
					{
						this._CellMenu.Show();
						this._CellMenu.CellMenuWindowVM.ClosedFlag = false;
						ff.Focus();
					}
				}
			}
			catch
			{
			}
		}

        /// <summary>
        ///  セルメニューを閉じる
        /// </summary>
        private void CloseCellMenu()
        {
            try
            {
				if (this._CellMenu != null)
				{
                    // A menu already marked closed is not closed again, but the reference below is
                    // still released.
                    if (!this._CellMenu.CellMenuWindowVM.ClosedFlag)
					{
						// 先にフラグを立てておかないと、親がActiveになり再帰的に呼ばれる。
						this._CellMenu.CellMenuWindowVM.ClosedFlag = true;

                        if (this._CellMenu != null || this._CellMenu.IsActive)
                        {
                            this._CellMenu.Close();
                        }

					}

					// Releasing the reference makes the next OpenCellMenu build a new window.
					this._CellMenu = null;
				}
			}
			catch
            {
            }
        }
        #endregion
    }
}
