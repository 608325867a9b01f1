/*
 * Builds and maintains the per-axis value columns of a parameter-editing FlexGrid and decides how
 * its cells enter edit mode. SetAxisCol compares the grid's columns past the fixed set with the
 * model's axis dictionary. It removes columns whose axis is gone, adds missing ones under a
 * progress window, fills each new column through SetAxisVal, then rebinds the sorted rows and
 * restores a selection. The key and edit handlers share _EditFlg, _EditNGFlg and _Esc_Edit_Cancel.
 * PreviewKeyDown records Escape and decides whether Enter starts an edit, BeginningEdit cancels
 * edits on cells that cannot be changed, and PrepareCellForEdit wires focus and drop-down handlers
 * so that closing a drop-down ends the edit, discarding it when Escape was the last key.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.ParaGridCellFactorys;
using NorroBex.Modules.SafetyRelated.Views;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Data;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// グリッド表モデル
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// 軸情報列を作成・更新（補正者操作のタイミングは常時発生）
        /// </summary>
        public void SetAxisCol()
        {
            // DispData is reassigned on every call, so the rest of this method and SetAxisVal work
            // on the model's current ParameterData rather than an older list.
            C1.WPF.FlexGrid.C1FlexGrid fg = FlexGridItem;
            DispData = this._observableParameterModel.ParameterData;

            C1.WPF.FlexGrid.GridPanel headerPanel = fg.ColumnHeaders;

            // An open editor is closed with the cancel argument set, discarding its pending value,
            // so that columns are not removed or rebound underneath an active edit.
            if (_EditFlg)
            {
                fg.FinishEditing(true);
            }

            //不要な軸補正列の削除
            if (headerPanel.Columns.Count > _fixColBindNm.Length)
            {
                // Columns are collected here and removed after the loop, because removing inside
                // the indexed loop would shift later columns down and skip one on each removal.
                List<C1.WPF.FlexGrid.Column> removeCols = new List<C1.WPF.FlexGrid.Column>();
                for (int i = _fixColBindNm.Length; i < headerPanel.Columns.Count; i++)
                {
                    string bindName = headerPanel.Columns[i].Binding.Path.Path;
                    uint comID = 0;
                    // The column's binding path is mapped back to a component ID. A column whose
                    // path is not an axis binding fails this test and is kept.
                    if (_observableParameterModel.GetAxisComponentId(bindName, out comID))
                    {
                        // An axis that is no longer in DictAxisInfo loses its column, every header
                        // item carrying its component ID, and its binding key in the model.
                        if (!_observableParameterModel.DictAxisInfo.ContainsKey(comID))
                        {
                            string aryNm = _observableParameterModel.GetAxisBindingName(comID);
                            removeCols.Add(headerPanel.Columns[aryNm]);
                            headerPanel.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));

                            List<ItemParameterHeader> items = _HeaderItem.Where(x => x.ComponentId == comID).ToList();
                            if (items != null && items.Count() > 0)
                            {
                                foreach (ItemParameterHeader item in items)
                                {
                                    _HeaderItem.Remove(item);
                                    _observableParameterModel.DeleteAxisBindingKey(item.ComponentId);
                                }
                            }
                        }
                    }
                }

                //選択した軸情報の削除
                if (removeCols.Count > 0)
                {
                    foreach (var col in removeCols)
                    {
                        headerPanel.Columns.Remove(col);
                    }
                }
            }

            // This first pass only counts the axes that still lack a column, to size the progress
            // window. For example, with three axes in the dictionary and one already shown,
            // createCount is 2. When the count is 0, no window is opened.
            int createCount = 0;
            foreach (KeyValuePair<uint, ItemParameterHeader> axInf in this._observableParameterModel.DictAxisInfo)
            {
                uint acomID = axInf.Key;
                string bindNm = this._observableParameterModel.GetAxisBindingName(acomID);
                if (!headerPanel.Columns.Contains(bindNm))
                {
                    createCount += 1;
                }
            }

            if (createCount > 0)
            {
                string strTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                // The window's maximum is set to createCount, and AxisCountUp advances it once for
                // each column that is created successfully below.
                this._pwService.CreateProgressWindow(NorroBex.Infrastructure.Interfaces.ProgressType.SERVO_TO_PC, strTitle, true, true, false);
                this._pwService.SetMaxCount(1, createCount, 1);
            }

            // chkProject makes sure the project-data question is asked at most once per call.
            // projChkFlg keeps the answer and is passed to every later GetAxisParameterEditlist
            // call in this run. uBindNm holds the binding name of the first column created and
            // later decides which column is selected.
            bool chkProject = false;
            bool projChkFlg = false;
            string uBindNm = string.Empty;

            // Holds the IDs of the columns added in this call, so RemoveAxisCol can take all of
            // them back out if one axis yields no edit values.
            List<uint> prevAxisIds = new List<uint>();

            //項目情報の追加
            foreach (KeyValuePair<uint, ItemParameterHeader> axInf in this._observableParameterModel.DictAxisInfo)
            {
                uint comID = axInf.Key;
                string bindName = this._observableParameterModel.GetAxisBindingName(comID);
                if (!headerPanel.Columns.Contains(bindName))
                {
                    prevAxisIds.Add(comID);
                    // The axis is registered first, its returned index is stored in AxisIndex, and
                    // the binding name is then read again so the new column uses the name that
                    // belongs to the registered key.
                    axInf.Value.AxisIndex = this._observableParameterModel.AddAxisBindingKey(comID);
                    bindName = this._observableParameterModel.GetAxisBindingName(comID);

                    if (uBindNm.Equals(string.Empty))
                    {
                        uBindNm = bindName;
                    }

                    // The Yes/No question appears only for an axis whose OnFlg is false, only
                    // outside Linked execution mode, and only when CheckProjectSaveData is true
                    // for the axis's parent component. Yes makes this and all later axes in the
                    // call load their edit list with projChkFlg set.
                    if (!axInf.Value.OnFlg && !chkProject)
                    {
                        if (_interprocComService.AppExecMode != AppExecMode.Linked)
                        {
                            uint compParent = _componentService.GetComponentParentID(comID);
                            if (_observableParameterModel.CheckProjectSaveData(compParent))
                            {
                                string headerProject = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_DISP_EXP");
                                if (this._msgboxService.ShowMsg(headerProject, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    projChkFlg = true;
                                }
                                chkProject = true;
                            }
                        }
                    }
                    //新規の軸情報列のcreate
                    C1.WPF.FlexGrid.Column fgCol = new C1.WPF.FlexGrid.Column
                    {
                        Binding = new System.Windows.Data.Binding(bindName),
                        Width = new System.Windows.GridLength(_AxisColWidth, GridUnitType.Pixel),
                        ColumnName = bindName,
                        Foreground = _NOSELECT_COLOR,
                        Tag = this._observableParameterModel.GetAxisParameterEditlist(axInf.Value, projChkFlg)
                    };
                    headerPanel.Columns.Add(fgCol);

                    int axisColumn = headerPanel.Columns[bindName].Index;

                    // 選択した設定値を格納する機能
                    if (fgCol.Tag != null)
                    {
                        SetAxisVal(fgCol.Tag as List<ItemParameterEditValue>, comID);
                    }

                    _HeaderItem.Add(axInf.Value);

                    // A null list stops the whole call. Every column added in this call is
                    // removed, the progress window is closed, and the header text, filters,
                    // ItemsSource and selection steps below are skipped. The header item added
                    // just above is not taken back.
                    if (fgCol.Tag == null)
                    {
                        this.RemoveAxisCol(prevAxisIds);
                        this._pwService.CloseProgressWindow(0);
                        return;
                    }
                    this._pwService.AxisCountUp();
                }
            }
            this._pwService.CloseProgressWindow(0);

            //軸情報の抜けていたヘッダー文字を追加
            foreach (ItemParameterHeader iph in this._observableParameterModel.DictAxisInfo.Values)
            {
                string bindNm = this._observableParameterModel.GetAxisBindingName(iph.ComponentId);
                headerPanel[0, bindNm] = _resourceService.GetResourceString(_resxName, "GRID_COLNM_VALUE");
            }

            // Filtering is switched off on every axis column, so only the fixed columns can be
            // filtered.
            foreach (uint comID in this._observableParameterModel.DictAxisInfo.Keys)
            {
                string bindNm = this._observableParameterModel.GetAxisBindingName(comID);
                this._fGridFilter.GetColumnFilter(fg.Columns[bindNm]).FilterType = C1.WPF.FlexGrid.FilterType.None;
            }

            //全ての指定コンポーネントの表示項目取得
            if (DispData != null && DispData.Count() > 0)
            {
                fg.ItemsSource = DispData.OrderBy(x => x.ParameterId).ThenBy(x => x.BaseEditType).ThenBy(x => x.ClassNo).ThenBy(x => x.ClassPos);
            }
            else
            {
                fg.ItemsSource = DispData;
            }

            // With no rows there is nothing to select, so _NowSelectCol is set to -1 and the
            // method ends without calling Select or focusing the grid.
            if (fg.Rows.Count <= 0)
            {
                this._NowSelectCol = -1;
                return;
            }
            //選択カラムの状態
            if (this.DispData != null && this.DispData.Count > 0 && !uBindNm.Equals(string.Empty))
            {
                //新規取得時には基準か、現在選択しているカラムをそのまま使う
                this._NowSelectCol = fg.Columns[uBindNm].Index;

                rbClassSelected(_ClassSelectedFlg);
                rbChoiceSelected(_ChoiceSelectedFlg);
            }
            //基準設定値反映
            else
            {
                // Otherwise the first axis column is selected. For example, with three fixed
                // columns this is column index 3.
                this._NowSelectCol = _fixColBindNm.Length;
            }

            //先頭カラムはフォーカスしないので、ビジブルの先頭で決める
            C1.WPF.FlexGrid.Row fRow = fg.Rows.FirstOrDefault(x => x.Visible);
            int firstRowIndex = 0;
            if (fRow != null)
            {
                firstRowIndex = fRow.Index;
            }

            // After selecting the cell, the SelectionChanging handler is called directly with the
            // same row and column, so the state it keeps matches the new selection even if the
            // grid does not raise the event here. The grid then takes focus.
            fg.Select(firstRowIndex, this._NowSelectCol, true);
            this.FlexGridItem_SelectionChanging(fg, new C1.WPF.FlexGrid.CellRangeEventArgs(null, new CellRange(firstRowIndex, this._NowSelectCol)));
            fg.Focus();
        }

        #region ***GridSelectValue add @190813****************************Stt
        /// <summary>
        /// Writes one axis's edit values into the display rows. It first applies the editable
        /// setting for each key parameter ID from the editable table, then passes the list through
        /// ChangeValuePc08BtoPc094. After that, for each row it finds the matching edit value by
        /// one of four rules and stores its display text at the axis's binding index. Rows with no
        /// match keep their earlier value, and the grid is repainted once at the end.
        /// </summary>
        private void SetAxisVal(List<ItemParameterEditValue> axisData, uint icomponentId)
        {
            if (axisData != null)
            {
                foreach (long paramid in this._SafetyRelatedParamEditableTable.GetEditableKeyParamIdList())
                {
                    this.SetParamEditable(paramid, axisData);
                }
            }

            #region 押し替え機能
            SafetyFunctionRelatedPc170Model.ChangeValuePc08BtoPc094(axisData);
            #endregion

            // This is the binding index used inside the row data, not the grid's column index.
            short axColumn = this._observableParameterModel.GetAxisBindingIndex(icomponentId);

            // The loop walks a snapshot of DispData, so changes made through SetAxisValue do not
            // alter the sequence being enumerated.
            foreach (ItemParameterDisp rowDat in DispData.ToList())
            {
                ItemParameterEditValue edVal;
                string strVal = null;

                // A class member row matches a non-header class value with the same ParameterId
                // and ClassPos.
                if (rowDat.ClassNo > 0)
                {
                    edVal = axisData.Find(x => x.ParameterId == rowDat.ParameterId && x.ClassNo > 0 && !x.ClassFlg && x.ClassPos == rowDat.ClassPos);
                    if (edVal == null)
                    {
                        continue;
                    }
                    // GetDispVal receives the choice and reference-unit flags, so the same value
                    // can show as a choice label or in a different unit depending on the screen's
                    // current options. _Select_NoData is also passed in.
                    strVal = edVal.GetDispVal(this._ChoiceSelectedFlg, this._RefUnitSelectedFlg, _Select_NoData);
                }
                else if (rowDat.ClassFlg && !(rowDat.DecDataId > 0))
                {
                    edVal = axisData.Find(x => x.ParameterId == rowDat.ParameterId && x.ClassFlg && x.ClassPos == 0);
                    if (edVal == null)
                    {
                        continue;
                    }
                    strVal = edVal.GetDispVal(this._ChoiceSelectedFlg, this._RefUnitSelectedFlg, _Select_NoData);
                }
                else if (rowDat.ClassFlg && (rowDat.DecDataId > 0))
                {//デック型のとき
                    edVal = axisData.Find(x => x.ParameterId == rowDat.ParameterId && x.DecDataId == rowDat.DecDataId);
                    if (edVal == null)
                    {
                        continue;
                    }
                    strVal = edVal.GetDispVal(this._ChoiceSelectedFlg, this._RefUnitSelectedFlg, _Select_NoData);

                }
                else
                {
                    edVal = axisData.Find(x => x.ParameterId == rowDat.ParameterId && !x.ClassFlg && x.BaseEditType == rowDat.BaseEditType && x.Unit == rowDat.Unit);
                    if (edVal == null)
                    {
                        continue;
                    }
                    strVal = edVal.GetDispVal(this._ChoiceSelectedFlg, this._RefUnitSelectedFlg, _Select_NoData);
                }
                rowDat.SetAxisValue(axColumn, strVal);
            }
           
            //画面表示値の更新
            this.FlexGridItem.Invalidate(false);
        }
        #endregion ***GridSelectValue add @190813****************************End

        #region ***ボタン選択共通設定*********************************************

        #region Key変更動作（デフォルト編集時のYビュー）
        private void FlexGridItem_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        #endregion

        //グリッドのキープレス時のイベント
        private void FlexGridItem_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Every key press first clears the Escape flag, so a drop-down that closes cancels its
            // edit only when Escape was the most recent key.
            _Esc_Edit_Cancel = false;


            if (e.Key == Key.Escape)
            {
                // Escape also clears the editing flag and the NG count, so the next Enter press
                // does not restart an edit.
                _Esc_Edit_Cancel = true;
                _EditFlg = false;
                _EditNGFlg = 0;
            }
            else if (e.Key == Key.Return)
            {
                // While an edit is active or _EditNGFlg is nonzero, Enter is set to start editing
                // and the key is marked handled. Otherwise Enter is set to do nothing in the grid.
                if (_EditNGFlg > 0 || _EditFlg)
                {
                    FlexGridItem.KeyActionEnter = KeyAction.StartEdit;
                    e.Handled = true;
                }
                else
                {
                    FlexGridItem.KeyActionEnter = KeyAction.None;
                }
            }
        }

        //編集開始時のキャンセル判定
        private void FlexGridItem_BeginningEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            // 項目行かどうか
            if (e.Row >= 0)
            {
                C1.WPF.FlexGrid.C1FlexGrid fg = FlexGridItem;
                // Cells in columns whose binding path contains "Controller" are never editable.
                bool flg = fg.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1 ? true : false;
                if (flg)
                {
                    e.Cancel = true;
                    return;
                }

                //項目のプロパティを取得
                ItemParameterEditValue itemInfo = GetCellParameterInfo(e.Column, e.Row);

                // セルが編集不可
                if (itemInfo == null) //軸情報
                {
                    e.Cancel = true;
                    return;
                }
                if (ParameterCommon.CHECK_ReadOnlyType(itemInfo.EditType))
                {
                    e.Cancel = true;
                    return;
                }
                if (fg[e.Row, e.Column] == null || String.IsNullOrEmpty(fg[e.Row, e.Column].ToString()))
                {
                    e.Cancel = true;
                    return;
                }
                if (itemInfo.ReadErrFlg)
                {
                    e.Cancel = true;
                    return;
                }

                // Only an edit that passes every check sets Enter to start editing and sets
                // _EditFlg, which PreviewKeyDown and SetAxisCol then read.
                fg.KeyActionEnter = KeyAction.StartEdit;
                _EditFlg = true;
            }
        }

        //編集時の動作
        //https://msdn.microsoft.com/ja-jp/library/dd272683.aspx　ビジュアルツリー
        //https://msdn.microsoft.com/ja-jp/library/dd272684.aspx　ロジカルツリー
        //https://msdn.microsoft.com/ja-jp/library/bb613579.aspx　上記の違い
        private void FlexGridItem_PrepareCellForEdit(object sender, C1.WPF.FlexGrid.CellEditEventArgs e)
        {
            // 項目行かどうか
            if (e.Row >= 0)
            {
                C1.WPF.FlexGrid.C1FlexGrid fg = FlexGridItem;

                //項目のプロパティを取得
                ItemParameterEditValue itemInfo = GetCellParameterInfo(e.Column, e.Row);

                // セルが編集不可
                if (itemInfo == null)//軸情報
                {
                    return;
                }
                if (ParameterCommon.CHECK_ReadOnlyType(itemInfo.EditType))
                {
                    return;
                }

                #region *ここから

                // Cells with ClassNo 0 use this module's own editor cell types. Class member cells
                // use a C1FlexComboBox wrapped in a Border.
                if (e.Editor is FrameworkElement)
                {
                    if (itemInfo.ClassNo == 0)
                    {
                        if (e.Editor.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                        {
                            ParaGridAxisNumberEditCells txt = (e.Editor as ParaGridAxisNumberEditCells);
                            // The editor becomes its own focus scope and takes keyboard focus once
                            // loaded, so typed keys go to the editor rather than the grid.
                            FocusManager.SetIsFocusScope(txt, true);

                            txt.Loaded += (s, f) =>
                            {
                                txt.Focusable = true;
                                Keyboard.Focus(txt);
                            };

                            // On unload, _EditFlg is cleared only when _EditNGFlg is 0. While it
                            // is nonzero, the editing state stays set so that Enter in
                            // PreviewKeyDown starts the edit again.
                            txt.Unloaded += (s, f) =>
                            {
                                if (_EditNGFlg == 0)
                                {
                                    _EditFlg = false;
                                }
                                FocusManager.SetIsFocusScope(txt, false);
                            };

                            return;

                        }
                        else if (e.Editor.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                        {
                            ParaGridAxisNibbleEditCells txt = (e.Editor as ParaGridAxisNibbleEditCells);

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
                                }
                                FocusManager.SetIsFocusScope(txt, false);
                            };

                            return;
                        }
                        else
                        {
                            // The deck editor arrives wrapped in a Border. Once loaded, it takes
                            // focus and opens its drop-down straight away.
                            Border bdr = e.Editor as Border;
                            if (bdr != null && bdr.Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                            {
                                ParaGridAxisDecEditCells cmb = bdr.Child as ParaGridAxisDecEditCells;
                                FocusManager.SetIsFocusScope(cmb, true);
                                cmb.Loaded += (s, f) =>
                                {
                                    cmb.Focusable = true;
                                    Keyboard.Focus(cmb);
                                    if (!cmb.IsDroppedDown)
                                    {
                                        cmb.IsDroppedDown = true;
                                    }
                                };

                                // Closing the drop-down ends the edit. If Escape was the last key,
                                // the edit is discarded and the flag is reset. Otherwise the
                                // chosen value is committed.
                                cmb.IsDroppedDownChanged += (s, f) =>
                                {
                                    if (!cmb.IsDroppedDown)
                                    {
                                        if (this._Esc_Edit_Cancel)
                                        {
                                            fg.FinishEditing(this._Esc_Edit_Cancel);
                                            this._Esc_Edit_Cancel = false;
                                        }
                                        else
                                        {
                                            fg.FinishEditing();
                                        }
                                    }
                                };

                                cmb.ListBox.Loaded += (s, f) =>
                                {
                                    FocusManager.SetIsFocusScope(cmb.ListBox, true);
                                };

                                return;
                            }
                        }
                    }
                    else
                    {
                        Border bdr = e.Editor as Border;
                        if(bdr != null)
                        {
                            C1.WPF.FlexGrid.C1FlexComboBox cmb = bdr.Child as C1.WPF.FlexGrid.C1FlexComboBox;
                            if (cmb != null)
                            {
                                // The combo box is left-aligned with a small left padding, and the
                                // input method is turned off so key presses reach the list
                                // directly.
                                cmb.HorizontalAlignment = HorizontalAlignment.Left;
                                cmb.HorizontalContentAlignment = HorizontalAlignment.Left;
                                cmb.IsDropDownEnabled = true;
                                cmb.Padding = new Thickness(3, 0, 0, 0);

                                cmb.SetValue(InputMethod.IsInputMethodEnabledProperty, false);

                                cmb.Focusable = true;
                                FocusManager.SetIsFocusScope(cmb, true);

                                // The Escape flag is cleared here so that a key pressed before
                                // this edit cannot cancel it.
                                this._Esc_Edit_Cancel = false;
                                // For bit and nibble types, the list is built from
                                // ClassNibbleContent as "code：text" entries. The code is
                                // upper-case hex padded to Size digits, or binary padded to Size
                                // bits for bit types. For example, key 5 with Size 2 gives "05",
                                // and as a bit type with Size 4 it gives "0101".
                                if (ParameterCommon.CHECK_BitType(itemInfo.EditType) || ParameterCommon.CHECK_NibbleType(itemInfo.EditType) || ParameterCommon.CHECK_NibbleExType(itemInfo.EditType))
                                {
                                    string nowVal = itemInfo.GetDispVal(this._RefUnitSelectedFlg);
                                    int abc = -1;
                                    List<string> dp = new List<string>();
                                    foreach (KeyValuePair<uint, string> x in itemInfo.ClassNibbleContent)
                                    {
                                        string rets = string.Empty;
                                        string s = itemInfo.Size.ToString();

                                        string ras = x.Key.ToString("x" + s).ToUpper();
                                        if (ParameterCommon.CHECK_BitType(itemInfo.EditType))
                                        {
                                            ras = Convert.ToString(x.Key, 2).PadLeft(itemInfo.Size, '0');
                                        }
                                        rets = ras + "：" + x.Value;
                                        dp.Add(rets);
                                        // The entry whose code equals the current display value
                                        // becomes the preselected index. If none matches, it stays
                                        // -1 and nothing is selected.
                                        if (ras.Equals(nowVal))
                                        {
                                            abc = dp.Count - 1;
                                        }
                                    }
                                    cmb.DropDownItems = dp;
                                    cmb.Tag = itemInfo;

                                    cmb.SelectedIndex = abc;
                                    // The list opens as soon as the editor loads. When it closes,
                                    // the edit is committed or, after Escape, discarded, following
                                    // the same rule as the deck editor.
                                    cmb.Loaded += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            cmb.IsDroppedDown = true;
                                        }
                                    };

                                    cmb.IsDroppedDownChanged += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            if (this._Esc_Edit_Cancel)
                                            {
                                                fg.FinishEditing(this._Esc_Edit_Cancel);
                                                this._Esc_Edit_Cancel = false;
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

                                    // With _FloatFlg set, the scope is dropped only when keyboard
                                    // focus leaves, which lets Tab move on. Otherwise it is
                                    // dropped on any change of keyboard focus, and
                                    // GotKeyboardFocus sets it again when focus comes back.
                                    if (_FloatFlg)
                                    {
                                        //タブを押したときはスコープを外して、移動する
                                        cmb.LostKeyboardFocus += (s, f) =>
                                        {
                                            FocusManager.SetIsFocusScope(cmb, false);
                                        };
                                    }
                                    else
                                    {
                                        //Escを押したときはスコープを外して、移動する
                                        cmb.IsKeyboardFocusedChanged += (s, f) =>
                                        {
                                            FocusManager.SetIsFocusScope(cmb, false);
                                        };
                                    }

                                    cmb.Unloaded += (s, f) =>
                                    {
                                        FocusManager.SetIsFocusScope(cmb, false);
                                    };

                                    return;
                                }
                                else if (ParameterCommon.CHECK_DeckType(itemInfo.EditType))
                                {
                                    cmb.Loaded += (s, f) =>
                                    {
                                        cmb.Focusable = true;
                                        Keyboard.Focus(cmb);
                                    };

                                    cmb.IsDroppedDownChanged += (s, f) =>
                                    {
                                        if (!cmb.IsDroppedDown)
                                        {
                                            if (this._Esc_Edit_Cancel)
                                            {
                                                fg.FinishEditing(this._Esc_Edit_Cancel);
                                                this._Esc_Edit_Cancel = false;
                                            }
                                            else
                                            {
                                                fg.FinishEditing();
                                            }
                                        }
                                    };

                                    cmb.ListBox.Loaded += (s, f) =>
                                    {
                                        FocusManager.SetIsFocusScope(cmb.ListBox, true);
                                    };
                                }
                            }
                        }
                    }
                }
                #endregion

            }

        }

        #endregion
    }
}
