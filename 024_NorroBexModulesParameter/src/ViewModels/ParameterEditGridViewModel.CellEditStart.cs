/*
 * Runs the parameter grid's cell-editing lifecycle and copies an edited value to related columns.
 * PreviewKeyDown records Escape in _Esc_Edit_Cancel and keeps Enter in edit mode while _EditFlg or
 * _EditNGFlg shows an open edit. BeginningEdit refuses cells that are empty, read-only, imported,
 * flagged with a read error or in a "Controller" column; otherwise it sets _EditFlg.
 * PrepareCellForEdit then adds focus and drop-down handlers to the editor the grid built, and
 * those handlers end the edit through FinishEditing, cancelling it when Escape was the last key.
 * SetCommonVal writes a value, or single hex digits of it, into the matching parameter of each
 * sibling component and refreshes those cells in one row.
 */
namespace NorroBex.Modules.Parameter.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using C1.WPF.FlexGrid;
    using Microsoft.Practices.Prism.Mvvm;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.Parameter.Controls;
    using NorroBex.Modules.Parameter.DataItem;
    using NorroBex.Modules.Parameter.Interface;
    using NorroBex.Modules.Parameter.ParaGridCellFactorys;

    /// <summary>
    /// パラメータ編集グリッド対応のViewModel
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region event

        private void FlexGridItem_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Row Shortcut handling
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventInfo</param>
        private void FlexGridItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // ESCで編集中止
            _Esc_Edit_Cancel = false;
            // The flag is cleared on every key press just above, so it stays true only when Escape
            // was the most recent key; the drop-down handlers in PrepareCellForEdit read it to
            // choose between cancelling and committing.
            if (e.Key == Key.Escape)
            {
                // Escape also resets both edit flags, so the next Enter falls through to the
                // KeyAction.None branch instead of being held in edit mode.
                _Esc_Edit_Cancel = true;
                _EditFlg = false;
                _EditNGFlg = 0;
                // The key is not marked handled, so the grid still runs its own Escape handling
                // after this.
                return;
            }

            // Enter is only steered here: the grid's KeyActionEnter is switched before the grid
            // itself handles this key.
            if (e.Key == Key.Return)
            {
                // _EditNGFlg above zero means an earlier edit was left in a failed state; the
                // editor Unloaded handlers keep _EditFlg set in that case, so Enter keeps the cell
                // in edit mode rather than moving on.
                if (_EditNGFlg > 0 || _EditFlg)
                {
                    FlexGridItem.KeyActionEnter = KeyAction.Edit;
                    // Marking the key handled stops the grid from acting on this Enter again while
                    // the edit is open.
                    e.Handled = true;
                    return;
                }
                else
                {
                    // With no edit open, Enter takes no grid action at all, not even the default
                    // move to the next row.
                    FlexGridItem.KeyActionEnter = KeyAction.None;
                }
            }
        }

        /// <summary>
        /// 更新開始
        /// </summary>
        /// <param name="sender">disp</param>
        /// <param name="e">event args</param>
        private void FlexGridItem_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Negative rows are not data rows, so header cells fall through and the edit is not
            // cancelled here.
            if (e.Row >= 0)
            {
                C1FlexGrid fg = this.FlexGridItem;
                // Any column whose binding path contains the text "Controller" is never editable,
                // whatever the row holds.
                if (fg.Columns[e.Column].Binding.Path.Path.IndexOf("Controller") > -1)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Every check below cancels the edit and returns at once, so the edit state
                    // further down is set only when all of them pass.
                    ItemParameterEditValue iParaEV = this.GetCellParameterInfo(e.Column, e.Row);

                    // 取得内容がなければ
                    if (iParaEV == null)
                    {
                        // A cell with no parameter data behind it cannot be edited.
                        e.Cancel = true;
                        return;
                    }

                    // 編集対象外(Read/NoEdit以外かどうか)
                    if (ParameterCommon.IsReadOnlyParameterItem(iParaEV))
                    {
                        // Parameters that ParameterCommon rates as read-only or not editable are
                        // refused here; PrepareCellForEdit makes the same check before it touches
                        // the editor.
                        e.Cancel = true;
                        return;
                    }

                    // インポートデータの場合、編集不可
                    if (iParaEV.IsImportData)
                    {
                        // Imported data is shown but may not be changed in the grid.
                        e.Cancel = true;
                        return;
                    }

                    // A null cell value or one whose text is empty is treated as having no
                    // parameter in that position, so it cannot be edited.
                    if (fg[e.Row, e.Column] == null || string.IsNullOrEmpty(fg[e.Row, e.Column].ToString()))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A parameter whose value failed to read is never editable, so that value is
                    // not overwritten.
                    if (iParaEV.ReadErrFlg)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Setting Enter to Edit here means Enter stays in edit mode until an editor
                    // Unloaded handler or Escape clears _EditFlg.
                    fg.KeyActionEnter = KeyAction.Edit;
                    _EditFlg = true;
                    // The sub menu stays hidden while editing; the number and nibble editors set
                    // this flag back to true when they unload without a pending NG state.
                    _SubMenuVisibleFlg = false;
                    if (_CellMenu != null)
                    {
                        // Any open cell menu is closed so it does not sit over the editor.
                        CloseCellMenu();
                    }
                }
            }
        }

        /// <summary>
        /// 編集モードの入力欄設置直前
        /// </summary>
        /// <param name="sender">data</param>
        /// <param name="e">event args</param>
        private void FlexGridItem_PrepareCellForEdit(object sender, CellEditEventArgs e)
        {
            // Same row guard as BeginningEdit: only data rows get editor set-up.
            if (e.Row >= 0)
            {
                C1FlexGrid fg = this.FlexGridItem;

                // 取得内容がなければ
                ItemParameterEditValue iParaEV = this.GetCellParameterInfo(e.Column, e.Row);
                // These early returns repeat the BeginningEdit checks, so no handlers are ever
                // attached to an editor for a cell that cannot be edited.
                if (iParaEV == null)
                {
                    return;
                }

                // 編集対象外(Read/NoEdit以外かどうか)
                if (ParameterCommon.IsReadOnlyParameterItem(iParaEV))
                {
                    return;
                }

                // インポートデータの場合、編集不可
                if (iParaEV.IsImportData)
                {
                    // BeginningEdit also refuses editing on imported data, so no focus or
                    // drop-down handling is set up below.
                    return;
                }

                // 編集用のエディタを取得
                FrameworkElement editor = e.Editor;

                // Gridで制御しないエディタ、Comboを制御する
                if (iParaEV.ClassNo == 0)
                {
                    // 数値の場合(範囲チェック追加)
                    if (editor.GetType().Equals(typeof(ParaGridAxisNumberEditCells)))
                    {
                        // ClassNo 0 means the grid does not manage this editor itself, so focus
                        // and end-of-edit handling are added here, one block for each editor type
                        // the grid may supply.
                        ParaGridAxisNumberEditCells txt = editor as ParaGridAxisNumberEditCells;
                        // Making the editor its own focus scope keeps its keyboard focus apart
                        // from the grid's focus while it is open.
                        FocusManager.SetIsFocusScope(txt, true);
                        
                        // 編集セルのフォーカス取得
                        txt.Loaded += delegate (object s, RoutedEventArgs f)
                        {
                            // Focus is moved only once the editor is loaded, because an editor
                            // that is not yet in the visual tree cannot take keyboard focus.
                            txt.Focusable = true;
                            Keyboard.Focus(txt);
                        };
                        // Unloading is treated as the end of the edit for this editor.
                        txt.Unloaded += delegate (object s, RoutedEventArgs f)
                        {
                            // When _EditNGFlg is nonzero the edit flags are left set, so
                            // PreviewKeyDown keeps holding Enter in edit mode.
                            if(_EditNGFlg == 0)
                            {
                                _EditFlg = false;
                                _SubMenuVisibleFlg = true;
                            }
                            // The focus scope is removed on every unload, whether or not the NG
                            // state is pending.
                            FocusManager.SetIsFocusScope(txt, false);
                        };
                    }

                    // 軸16進数文字の場合(範囲チェック追加)
                    // 16進数文字のエディタ欄を取得
                    if (editor.GetType().Equals(typeof(ParaGridAxisNibbleEditCells)))
                    {
                        // Same handling as the number editor above, for hex-digit input.
                        ParaGridAxisNibbleEditCells txt = editor as ParaGridAxisNibbleEditCells;
                        // Own focus scope while editing, removed again in Unloaded.
                        FocusManager.SetIsFocusScope(txt, true);

                        // 編集セルのフォーカス取得
                        txt.Loaded += delegate (object s, RoutedEventArgs f)
                        {
                            txt.Focusable = true;
                            Keyboard.Focus(txt);
                        };
                        // As with the number editor, _EditFlg is cleared and the sub menu restored
                        // only when _EditNGFlg is zero.
                        txt.Unloaded += delegate (object s, RoutedEventArgs f)
                        {
                            if (_EditNGFlg == 0)
                            {
                                _EditFlg = false;
                                _SubMenuVisibleFlg = true;
                            }
                            FocusManager.SetIsFocusScope(txt, false);
                        };
                    }
                    // 軸の場合
                    if (editor is Border bd && bd.Child.GetType().Equals(typeof(ParaGridAxisDecEditCells)))
                    {
                        // Here the grid wraps the editor in a Border, so the control is taken from
                        // its Child.
                        ParaGridAxisDecEditCells txt = bd.Child as ParaGridAxisDecEditCells;
                        // This editor is a drop-down, and it gets its own focus scope like the
                        // other two.
                        FocusManager.SetIsFocusScope(txt, true);

                        // 編集セルのフォーカス取得
                        txt.Loaded += delegate (object s, RoutedEventArgs f)
                        {
                            // On load it takes focus and opens its list straight away, so one
                            // click or key press is enough to pick a value.
                            txt.Focusable = true;
                            Keyboard.Focus(txt);

                            // コンボボックスがクローズされているときは、ドロップダウン状態へ移行する。
                            if (!txt.IsDroppedDown)
                            {
                                // Opened only when still closed, so a list that is already open is
                                // left as it is.
                                txt.IsDroppedDown = true;
                            }
                        };

                        // 選択直後にセルの選択状態を同期させる為に、PrepareCellForEditにてイベントにフックする
                        txt.IsDroppedDownChanged += (s, f) =>
                        {
                            // Closing the list is taken as the end of the edit:
                            // FinishEditing(true) cancels it when Escape was the last key, and the
                            // plain call commits the chosen value.
                            if (!txt.IsDroppedDown)
                            {
                                // The flag is cleared after the cancel so that the next close of a
                                // list commits again.
                                if (_Esc_Edit_Cancel)
                                {
                                    fg.FinishEditing(_Esc_Edit_Cancel);
                                    _Esc_Edit_Cancel = false;
                                }
                                else
                                {
                                    // A close without Escape, such as a mouse pick or Enter,
                                    // commits the value.
                                    fg.FinishEditing();
                                }
                            }
                        };
                        // コンボリストにフォーカスが当たったら
                        txt.ListBox.Loaded += (s, f) =>
                        {
                            // The list gets its own focus scope once it is loaded, so focus inside
                            // the list stays there while it is open.
                            FocusManager.SetIsFocusScope(txt.ListBox, true);
                        };
                    }
                }
                else // Gridで制御
                {
                    // コンボボックスのエディタ欄を取得
                    if (editor is Border bd && bd.Child is C1FlexComboBox cmb)
                    {
                        //明示的に左寄せ指定（編集セルの表示が中央寄せになる現象の対応）
                        cmb.HorizontalAlignment = HorizontalAlignment.Left;
                        // Both the control and its content are set to left alignment; without this
                        // the text in the editing cell is shown centred.
                        cmb.HorizontalContentAlignment = HorizontalAlignment.Left;

                        // 表示欄をコンボボックスにする
                        cmb.IsDropDownEnabled = true;
                        // A small left padding of 3 keeps the text from touching the cell edge.
                        cmb.Padding = new System.Windows.Thickness(3, 0, 0, 0);
                        // IME無効
                        cmb.SetValue(InputMethod.IsInputMethodEnabledProperty, false);
                        // フォーカスを当てられる
                        cmb.Focusable = true;
                        // Clearing the Escape flag here means only an Escape pressed after this
                        // editor opened cancels its edit.
                        FocusManager.SetIsFocusScope(cmb, true);
                        
                        // ESCキー押下判定
                        _Esc_Edit_Cancel = false;

                        //ビットまたはニブル型の場合
                        if (ParameterCommon.CHECK_BitType(iParaEV.EditType) || ParameterCommon.CHECK_NibbleType(iParaEV.EditType) || ParameterCommon.CHECK_NibbleExType(iParaEV.EditType))
                        {
                            // 値内容を取得
                            string targetVal = iParaEV.GetDispVal(_RefUnitSelectedFlg);
                            //リストの選択状態を設定
                            int targetIndex = -1;
                            // 選択リストを取得
                            List<string> sels = new List<string>();
                            // 選択肢リストを取得
                            foreach (var keyValue in iParaEV.ClassNibbleContent)
                            {
                                // ビットかデックかの判定
                                string text = string.Empty;
                                // Size is used both as the number of hex digits and, for bit
                                // types, as the number of binary digits in each choice.
                                string nibbleSizeText = iParaEV.Size.ToString();
                                // Each choice key is written as upper-case hex padded to Size
                                // digits; for example Size 2 and key 10 gives "0A", so the line
                                // reads "0A：" followed by the key's text.
                                string nibbleText = keyValue.Key.ToString("x" + nibbleSizeText).ToUpper();
                                // Bit types replace the hex code with a binary one: Size 4 and key
                                // 5 gives "0101".
                                if (ParameterCommon.CHECK_BitType(iParaEV.EditType))
                                {
                                    // PadLeft fills to at least Size digits and never cuts a
                                    // longer binary string.
                                    var SelVal = Convert.ToString(keyValue.Key, 2).PadLeft(iParaEV.Size, '0');
                                    nibbleText = SelVal;
                                }
                                // The list text is the code, a full-width colon and the choice's
                                // value text.
                                text = nibbleText + "：" + keyValue.Value;

                                // List order follows ClassNibbleContent, so each index in sels
                                // lines up with one entry.
                                sels.Add(text);

                                // 判定値で合致したとき
                                if (nibbleText.Equals(targetVal))
                                {
                                    // 合致したときのインデックス
                                    targetIndex = sels.Count - 1;
                                }
                            }
                            // The list is built again each time an editor is prepared, so it
                            // always reflects the current ClassNibbleContent.
                            cmb.DropDownItems = sels;
                            // The parameter data is kept on the combo box's Tag, so later code can
                            // find which parameter the editor belongs to.
                            cmb.Tag = iParaEV;
                            // targetIndex is the last entry whose code text equals the cell's
                            // display value, or -1 when none matches, which leaves nothing
                            // selected.
                            cmb.SelectedIndex = targetIndex;

                            // コンボボックスのロードイベントでドロップダウン状態にする。ロードイベントが無いと編集状態にならない。
                            cmb.Loaded += delegate (object s, RoutedEventArgs f)
                            {
                                // コンボボックスがクローズされているときは、ドロップダウン状態へ移行する。
                                if (!cmb.IsDroppedDown)
                                {
                                    // Opened only when still closed, as with the custom drop-down
                                    // above.
                                    cmb.IsDroppedDown = true;
                                }
                            };

                            // 選択直後にセルの選択状態を同期させる為に、PrepareCellForEditにてイベントにフックする
                            cmb.IsDroppedDownChanged += (s, f) =>
                            {
                                // As above, closing the list ends the edit, and a preceding Escape
                                // turns it into a cancel.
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

                            // フォーカスを得たらスコープを設定
                            cmb.GotKeyboardFocus += (s, f) =>
                            {
                                // The focus scope is set again each time the combo box regains
                                // keyboard focus, because the handlers below clear it.
                                FocusManager.SetIsFocusScope(cmb, true);
                            };

                            // フォーカスを失った時のスコープ制御
                            if (_FloatFlg)
                            {
                                // With _FloatFlg set, the scope is cleared only when keyboard
                                // focus leaves the combo box.
                                cmb.LostKeyboardFocus += (s, f) =>
                                {
                                    FocusManager.SetIsFocusScope(cmb, false);
                                };
                            }
                            else
                            {
                                // Without _FloatFlg, the scope is cleared on any change of the
                                // keyboard-focus state, gaining focus as well as losing it.
                                cmb.IsKeyboardFocusedChanged += (s, f) =>
                                {
                                    FocusManager.SetIsFocusScope(cmb, false);
                                };
                            }

                            // アンロードで解除
                            cmb.Unloaded += (s, f) =>
                            {
                                // Unloading clears the scope in either mode, so a closed editor
                                // never keeps its own focus scope.
                                FocusManager.SetIsFocusScope(cmb, false);
                            };
                            // Returning here keeps bit and nibble editors out of the deck handling
                            // below.
                            return;
                        }

                        // デック型の場合
                        if (ParameterCommon.CHECK_DeckType(iParaEV.EditType))
                        {
                            // Deck editors only take focus on load; unlike the bit and nibble
                            // combo their list is not opened on its own.
                            cmb.Loaded += delegate (object s, RoutedEventArgs f)
                            {
                                cmb.Focusable = true;
                                Keyboard.Focus(cmb);
                            };

                            // 選択直後にセルの選択状態を同期させる為に、PrepareCellForEditにてイベントにフックする
                            cmb.IsDroppedDownChanged += (s, f) =>
                            {
                                // Same end-of-edit rule: closing the list commits, or cancels when
                                // Escape was the last key, and the flag is then cleared.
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
                            // The deck list gets its own focus scope once loaded, as for the
                            // custom drop-down editor.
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

        #region private method

        /// <summary>
        /// 統一/代表値反映対象
        /// </summary>
        /// <param name="iParaEV">インデックス</param>
        /// <param name="iRow">行番号</param>
        private void SetCommonVal(ItemParameterEditValue iParaEV, int iRow)
        {
            // 親値取得
            uint parentID = this._componentService.GetComponentParentID(iParaEV.CompornentId);
            // 兄弟ID取得
            List<uint> ChildIDList = this._componentService.GetComponentList(parentID);

            {
                // グリッドの列ヘッダー
                C1.WPF.FlexGrid.GridPanel pnlColumnHeaders = this.FlexGridItem.ColumnHeaders;

                // Siblings are the components that share the edited component's parent; the edited
                // component itself is skipped, as its own cell already holds the new value.
                foreach (uint cid in ChildIDList)
                {
                    if (cid != iParaEV.CompornentId)
                    {
                        // A sibling is updated only when a column bound to its axis is present in
                        // the grid.
                        string bingName = _observableParameterModel.GetAxisBindingName(cid);
                        if (pnlColumnHeaders.Columns.Contains(bingName))
                        {
                            // An index of -1 means the sibling has no axis slot in the row data,
                            // so it is skipped.
                            short AxisIndex = _observableParameterModel.GetAxisBindingIndex(cid);
                            if (AxisIndex != -1)
                            {
                                // dataFlg records whether this sibling's value actually changed,
                                // so only changed cells are refreshed.
                                bool dataFlg = false;
                                List<ItemParameterEditValue> iParaEVTag =
                                    pnlColumnHeaders.Columns[bingName].Tag as List<ItemParameterEditValue>;
                                if (iParaEVTag != null)
                                {
                                    // The match must agree on parameter ID, unit, class flag and
                                    // class position, so only the same parameter slot on the
                                    // sibling is changed.
                                    ItemParameterEditValue iParaEVSelected =
                                        iParaEVTag.Find(x => x.ParameterId == iParaEV.ParameterId && x.Unit == iParaEV.Unit && x.ClassFlg == iParaEV.ClassFlg && x.ClassPos == iParaEV.ClassPos);
                                    if (iParaEVSelected != null)
                                    {
                                        // GET_Common_Digit returns 0 when the whole value is
                                        // shared, otherwise a bit set naming which hex digits are
                                        // shared.
                                        int digitVal = ParameterCommon.GET_Common_Digit(iParaEV.EditType);
                                        if (digitVal == 0)
                                        {
                                            // With digitVal 0 the whole value is copied and the
                                            // sibling marked as edited, even when the two values
                                            // are already equal.
                                            iParaEVSelected.AxisVal = iParaEV.AxisVal;
                                            iParaEVSelected.EditFlg = true;
                                            dataFlg = true;
                                        }
                                        else if (ParameterCommon.CHECK_NibbleExType(iParaEV.EditType) || ParameterCommon.CHECK_NibbleType(iParaEV.EditType))
                                        {
                                            //16 進数文字を取得する (上限 0x000F)(上限 0x00F0)(上限 0x0F00)(上限 0xF000)(上限 0xFFFF)
                                            uint[] Crl16val = new uint[] {
                                            0x0000000F,
                                            0x000000F0,
                                            0x00000F00,
                                            0x0000F000,
                                            0x0000FFFF
                                        };

                                            // 16 進数文字取消(マスク値) (上限 0x000F)(上限 0x00F0)(上限 0x0F00)(上限 0xF000)(設定禁止 上限 0xFFFF)
                                            uint[] Crl16vals = new uint[] {
                                            0x0000FFF0,
                                            0x0000FF0F,
                                            0x0000F0FF,
                                            0x00000FFF,
                                            0x00000000
                                        };

                                            // Each of the four bits of digitVal is tested on its
                                            // own, so one call can merge several digits; digitVal
                                            // 3 merges digits 0 and 1.
                                            if ((digitVal & 1) != 0)
                                            {
                                                // With ClassFlg set only one hex digit is merged:
                                                // for digitVal 2, a sibling value 0x1234 and a new
                                                // value 0xABCD give (0x1234 & 0xFF0F) + (0xABCD &
                                                // 0x00F0) = 0x12C4.
                                                if (iParaEV.ClassFlg)
                                                {
                                                    // 上限 0x000F
                                                    if ((iParaEVSelected.AxisVal & Crl16val[0]) != (iParaEV.AxisVal & Crl16val[0]))
                                                    {
                                                        // The clear mask keeps only the lower 16 bits apart
                                                        // from the target digit, so any bits above 0xFFFF in
                                                        // the sibling's value become zero.
                                                        iParaEVSelected.AxisVal = (iParaEVSelected.AxisVal & Crl16vals[0]) + (iParaEV.AxisVal & Crl16val[0]);
                                                        iParaEVSelected.EditFlg = true;
                                                        dataFlg = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Without ClassFlg the whole value is copied, but
                                                    // only when the edited item's ClassPos equals the
                                                    // position of this digit bit.
                                                    if (iParaEV.ClassPos == 0)
                                                    {
                                                        if (iParaEVSelected.AxisVal != iParaEV.AxisVal)
                                                        {
                                                            iParaEVSelected.AxisVal = iParaEV.AxisVal;
                                                            iParaEVSelected.EditFlg = true;
                                                            dataFlg = true;
                                                        }
                                                    }
                                                }
                                            }

                                            // Digit 1 (mask 0x00F0), handled like digit 0.
                                            if ((digitVal & 2) != 0)
                                            {
                                                if (iParaEV.ClassFlg)
                                                {
                                                    // 上限 0x00F0
                                                    if ((iParaEVSelected.AxisVal & Crl16val[1]) != (iParaEV.AxisVal & Crl16val[1]))
                                                    {
                                                        // Digits 0, 2 and 3 of the sibling are kept, and
                                                        // digit 1 comes from the edited value.
                                                        iParaEVSelected.AxisVal = (iParaEVSelected.AxisVal & Crl16vals[1]) + (iParaEV.AxisVal & Crl16val[1]);
                                                        iParaEVSelected.EditFlg = true;
                                                        dataFlg = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Whole-value copy for ClassPos 1.
                                                    if (iParaEV.ClassPos == 1)
                                                    {
                                                        if (iParaEVSelected.AxisVal != iParaEV.AxisVal)
                                                        {
                                                            iParaEVSelected.AxisVal = iParaEV.AxisVal;
                                                            iParaEVSelected.EditFlg = true;
                                                            dataFlg = true;
                                                        }
                                                    }
                                                }
                                            }

                                            // Digit 2 (mask 0x0F00), same scheme.
                                            if ((digitVal & 4) != 0)
                                            {
                                                if (iParaEV.ClassFlg)
                                                {
                                                    // 上限 0x0F00
                                                    if ((iParaEVSelected.AxisVal & Crl16val[2]) != (iParaEV.AxisVal & Crl16val[2]))
                                                    {
                                                        // Only the third hex digit is taken from the edited
                                                        // value.
                                                        iParaEVSelected.AxisVal = (iParaEVSelected.AxisVal & Crl16vals[2]) + (iParaEV.AxisVal & Crl16val[2]);
                                                        iParaEVSelected.EditFlg = true;
                                                        dataFlg = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Whole-value copy for ClassPos 2.
                                                    if (iParaEV.ClassPos == 2)
                                                    {
                                                        if (iParaEVSelected.AxisVal != iParaEV.AxisVal)
                                                        {
                                                            iParaEVSelected.AxisVal = iParaEV.AxisVal;
                                                            iParaEVSelected.EditFlg = true;
                                                            dataFlg = true;
                                                        }
                                                    }
                                                }
                                            }

                                            // XXXX••••••••••••
                                            if ((digitVal & 8) != 0)
                                            {
                                                // Digit 3 (mask 0xF000), the highest digit in the
                                                // 16-bit range.
                                                if (iParaEV.ClassFlg)
                                                {
                                                    // 上限 0xF000
                                                    if ((iParaEVSelected.AxisVal & Crl16val[3]) != (iParaEV.AxisVal & Crl16val[3]))
                                                    {
                                                        // Only the top hex digit of the lower 16 bits is
                                                        // replaced.
                                                        iParaEVSelected.AxisVal = (iParaEVSelected.AxisVal & Crl16vals[3]) + (iParaEV.AxisVal & Crl16val[3]);
                                                        iParaEVSelected.EditFlg = true;
                                                        dataFlg = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // Whole-value copy for ClassPos 3.
                                                    if (iParaEV.ClassPos == 3)
                                                    {
                                                        if (iParaEVSelected.AxisVal != iParaEV.AxisVal)
                                                        {
                                                            iParaEVSelected.AxisVal = iParaEV.AxisVal;
                                                            iParaEVSelected.EditFlg = true;
                                                            dataFlg = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // A nonzero digitVal for a type that is neither nibble nor
                                        // extended nibble changes nothing, so no refresh happens.
                                        if (dataFlg)
                                        {
                                            // The sibling's cell is updated in the same row as the
                                            // edited cell, at the sibling's axis index.
                                            ItemParameterDisp d2 = this.FlexGridItem.Rows[iRow].DataItem as ItemParameterDisp;
                                            // Writing an empty string first means the cell value
                                            // really changes even when the new display text equals
                                            // the old one.
                                            d2.SetAxisValue(AxisIndex, string.Empty);
                                            // The display text comes from the merged value and
                                            // uses the grid's current choice, reference-unit and
                                            // no-data settings.
                                            d2.SetAxisValue(AxisIndex, iParaEVSelected.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
