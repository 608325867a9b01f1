/*
 * Handles the class-row and choice-name display switches of the table edit grid, and the actions
 * of its servo, file and project menus. Each method works on the grid in _flexGridItem chosen by
 * the selected frame tab and that tab's selected table tab. The radio button handlers store their
 * flag, pass it to _gridCell, and then rewrite header texts, row visibility and cell values in a
 * fixed order before the filter is applied again. SelectMenu sends each menu id to a handler. The
 * servo handlers confirm with the user, set _ProcessRunningFlg, show a progress window and hand
 * FinishedReadWrite to the model as the completion callback. The file import and export handlers
 * close the progress window and clear the flag themselves.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using C1.WPF;
using C1.WPF.FlexGrid;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using System.Windows.Controls;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Models;
using static NorroBex.Modules.TableEdit.Models.TableEditModel;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.ParaGridCellFactorys;
using NorroBex.Modules.TableEdit.Controls;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public partial class TableEditGridViewModel : BindableBase, ITableEditGridViewModel, IDisposable
    {
        //クラス行の行ヘッダー表示値をクラス位置に合わせて切り替える
        private void ChangeRowClassName(ItemParameterDisp rowItem, IList<ItemParameterEditValue> axisdat)
        {
            //クラス位置と合致するものを探す
            ItemParameterEditValue axisDdata = axisdat.FirstOrDefault(
                x => x.ParameterId == rowItem.ParameterId &&
                x.ClassNo > 0 &&
                x.ClassPos == rowItem.ClassPos);

            // The lookup needs the same parameter, a class number above zero and the row's class
            // position. When nothing matches, or the match has no position name, the row shows
            // dash placeholders and both selection ids become -1. ChangeRowChoiceName only
            // refreshes rows whose ids are above zero, so it leaves this row's cells unchanged.
            if (axisDdata == null || String.IsNullOrEmpty(axisDdata.ClassPosNm))
            {
                rowItem.DispUserConstant = "－";
                rowItem.DispParameterName = "－";
                rowItem.DispUnit = "－";
                rowItem.SelectNibbleDataId = -1;
                rowItem.SelectDecDataId = -1;
                return;
            }

            // The label is a single number for a one-position class and a first-to-last range
            // otherwise. For example, ClassPos 4 with Size 3 gives "4-6", while Size 1 (or 0)
            // gives just "4".
            int classPos = axisDdata.ClassPos;
            int classSize = axisDdata.Size;
            string sClassPos = classPos.ToString();
            if (classSize > 1)
            {
                sClassPos = classPos.ToString() + "-" + (classPos + classSize - 1).ToString();
            }
            // The default header joins the row's user constant and the position label with a dot,
            // so a constant "X" at positions 4-6 reads "X.4-6".
            string userConst = rowItem.UserConstant + "." + sClassPos;
            // While class display is on, nibble and extended-nibble entries are replaced by an
            // indented label plus _DigitNm, and bit entries by an indented label plus _BitNm.
            // Other edit types keep the dotted form.
            if (_ClassSelectedFlg)
            {
                if (TableEditCommon.CHECK_NibbleType(axisDdata.EditType) || TableEditCommon.CHECK_NibbleExType(axisDdata.EditType))
                {
                    userConst = "  " + sClassPos + _DigitNm;
                }
                else if (TableEditCommon.CHECK_BitType(axisDdata.EditType))
                {
                    userConst = "  " + sClassPos + _BitNm;
                }
            }
            rowItem.DispUserConstant = userConst;
            rowItem.DispParameterName = axisDdata.ClassPosNm;
            // The class number is copied to both selection ids. A matched class row therefore has
            // SelectNibbleDataId above zero and takes the nibble branch in ChangeRowChoiceName.
            rowItem.ClassNo = axisDdata.ClassNo;
            // The row's own Unit only decides whether a unit is shown at all. The text shown comes
            // from the matched axis entry.
            rowItem.DispUnit = String.IsNullOrEmpty(rowItem.Unit) ? "－" : axisDdata.Unit;
            rowItem.SelectNibbleDataId = axisDdata.ClassNo;
            rowItem.SelectDecDataId = axisDdata.ClassNo;
        }

        /// <summary>
        /// クラス行非表示/表示
        /// </summary>
        private void ChangeClassRowVisible()
        {
            // The grid of the visible frame tab and its selected table tab.
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            foreach (Row row in grid.Rows)
            {
                ItemParameterDisp itemDat = row.DataItem as ItemParameterDisp;
                if (itemDat == null)
                {
                    continue;
                }
                // Non-class rows are always made visible. Class rows follow _ClassSelectedFlg, so
                // turning class display off hides them all.
                if (!itemDat.ClassFlg)
                {
                    row.Visible = true;
                    //クラスありのパラメータはツリー展開ボタンを表示する
                    if (itemDat.ClassNo > 0)
                    {
                        // Tag is written only for rows that carry a class number. Other rows keep
                        // their existing Tag.
                        row.Tag = 0;
                    }
                }
                else
                {
                    row.Visible = _ClassSelectedFlg;
                    if (_ClassSelectedFlg)
                    {
                        // ClassHeadOpenFlg is set only when class display turns on. Hiding class
                        // rows does not clear it.
                        itemDat.ClassHeadOpenFlg = true;

                        //リストを取得しクラス展開
                        IList<ItemParameterEditValue> axisdat = grid.Columns[_NowSelectCol].Tag as IList<ItemParameterEditValue>;
                        // The axis list is taken from the column at _NowSelectCol. If that
                        // column's Tag is not such a list, the header text is left unchanged.
                        if (axisdat != null)
                        {
                            // The header entry is matched by parameter, unit and class number 0.
                            // The cell gets _MARK_OPEN followed by that entry's user constant, or
                            // a pair of dashes when no entry matches. The value is written through
                            // the row indexer rather than the data item.
                            ItemParameterEditValue axisDdataHeader = axisdat.FirstOrDefault(
                            x => x.ParameterId == itemDat.ParameterId && x.Unit == itemDat.Unit && x.ClassNo == 0);
                            if (axisDdataHeader != null)
                            {
                                row["DispUserConstant"] = _MARK_OPEN + axisDdataHeader.UserConstant;
                            }
                            else
                            {
                                row["DispUserConstant"] = " －  －";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// クラス行(ヘッダー)非表示/表示
        /// </summary>
        private void ChangeClassHeaderRowVisible()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            // 0 means no comparison. 1 and 2 are the two comparison modes, and both share one
            // path.
            switch (_CompareFlg)
            {
                case 0:  //Off
                    foreach (Row row in grid.Rows)
                    {
                        ItemParameterDisp itemDat = row.DataItem as ItemParameterDisp;
                        if (itemDat == null)
                        {
                            continue;
                        }
                        // Only class rows whose DecDataId is zero or below are changed here. They
                        // are hidden with CompValFlg 1 while class display is off. When it is on,
                        // only CompValFlg is reset to 0 and visibility is left as
                        // ChangeClassRowVisible set it.
                        if (itemDat.ClassFlg)
                        {
                            if (!itemDat.ClassFlg || itemDat.DecDataId <= 0)
                            {
                                //クラスありの場合、クラス展開の状態によって非表示/表示切替
                                if (!_ClassSelectedFlg)
                                {
                                    row.Visible = false;
                                    itemDat.CompValFlg = 1;
                                }
                                else
                                {
                                    itemDat.CompValFlg = 0;
                                }
                            }
                        }
                    }
                    break;
                case 1:  //応答比較
                case 2:  //初期値比較
                    //比較切替時に行っている列選択変更時の処理を行い非表示/表示を変更する
                    UInt32 servoCmpId = new UInt32();
                    // In the comparison modes, visibility is handed to SetVisibleCompare with the
                    // header component id. If no id can be obtained, rows stay as they are.
                    if (GetHeaderComponentId(out servoCmpId))
                    {
                        SetVisibleCompare(servoCmpId);
                    }
                    break;
            }
        }

        //クラス識別ラジオボタンが押下されたときに行う処理
        //bSelectFlg：クラス名称
        private void rbClassSelected(bool? bSelectFlg)
        {
            // A null value from the nullable radio binding is ignored and the stored flag is kept.
            if(!bSelectFlg.HasValue)
            {
                return;
            }
            // The flag is stored before the grid check. An empty or missing grid still records the
            // new choice, but _gridCell and the rows are not updated.
            _ClassSelectedFlg = (bool)bSelectFlg;
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            if(grid == null || grid.Rows.Count <= 0)
            {
                return;
            }

            //行ヘッダーDispUserConstantの表示値をクラス展開/縮小状態で直接切り替え
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;

            //クラス展開の状態でクラス行の行ヘッダーDispUserConstant表示値を切り替え
            SetClassRowDisp();

            //クラス行の表示/非表示
            ChangeClassRowVisible();

            //クラス行(ヘッダー)の表示/非表示
            ChangeClassHeaderRowVisible();

            // The filter is applied only after all row visibility and cell text changes have been
            // made.
            _fGridFilter.Apply();

        }

        //クラス展開の状態でクラス行の行ヘッダーDispUserConstant表示値を切り替え
        private void SetClassRowDisp()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            // Returns when the grid is missing or has no rows.
            if (_flexGridItem[tabNo, frameNo] == null || _flexGridItem[tabNo, frameNo].Rows.Count <= 0)
            {
                return;
            }
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];

            //リストを取得
            IList<ItemParameterEditValue> axisdat = grid.Columns[grid.Selection.Column].Tag as IList<ItemParameterEditValue>;
            // Unlike ChangeClassRowVisible, this uses the column of the grid's current selection,
            // not _NowSelectCol. A column with no axis list ends the method.
            if (axisdat == null)
            {
                return;
            }

            //クラス行について、このタイミングでセットすれば良い値をセットしておく
            foreach (ItemParameterDisp row in grid.ItemsSource)
            {
                //Dateitemに行位置の判断ができるクラスNoがセットしてあるか・・・
                if (row.ClassNo > 0)
                {
                    // This walks ItemsSource, so hidden rows are included. Only rows with a class
                    // number above zero get new header text and selection ids.
                    ChangeRowClassName(row, axisdat);
                }
            }
        }


        //選択肢名称ラジオボタンが押下されたときに行う処理 
        //bSelectFlg：選択肢名称
        private void rbChoiceSelected(bool? bSelectFlg)
        {
            if(!bSelectFlg.HasValue)
            {
                return;
            }
            // As with the class switch, the flag is kept even when the grid is empty.
            _ChoiceSelectedFlg = (bool)bSelectFlg;
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            if (grid == null || grid.Rows.Count <= 0)
            {
                return;
            }

            // The cell factory gets the flag before the cell values are rewritten.
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            ChangeRowChoiceName();
        }


        //選択肢名称の表示／非表示切替で表示値を切り替える
        private void ChangeRowChoiceName()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            int i = 0;
            // Every row is matched against every axis component column. The cell is refilled from
            // the axis entry's display value, shown as a choice name or as the raw value depending
            // on _ChoiceSelectedFlg.
            for (i = 0; i < grid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = grid.Rows[i].DataItem as ItemParameterDisp;

                //クラスヘッダー行以外
                if (rowDat.ClassFlg && rowDat.DecDataId == 0)
                {
                    continue;
                }

                foreach (UInt32 componentId in _observableTableEditModel.DictAxisInfo.Keys)
                {
                    string sGridHeader = _observableTableEditModel.GetColumnBindingName(componentId);
                    if (sGridHeader == String.Empty)
                    {
                        // Components with no binding name have no column in this grid.
                        continue;
                    }
                    List<ItemParameterEditValue> lstAxis = grid.Columns[sGridHeader].Tag as List<ItemParameterEditValue>;

                    // Rows with a nibble selection id are matched by parameter, non-class entry
                    // and class position. Other rows are matched by parameter and DecDataId when
                    // their decimal selection id is above zero. Rows with both ids at or below
                    // zero keep their current text.
                    if (rowDat.SelectNibbleDataId > 0)
                    {
                        // Nibble/ExNibble
                        ItemParameterEditValue axis = lstAxis.Find(x =>
                            x.ParameterId == rowDat.ParameterId &&
                            x.ClassFlg == false &&
                            x.ClassPos == rowDat.ClassPos);
                        if (axis != null)
                        {
                            grid[i, sGridHeader] = axis.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);
                            // In initial-value comparison, the ServoVal column shows the entry's
                            // initial value, using the same choice-name setting.
                            if (_CompareFlg == 2)
                            {
                                // The initial value is written into the same grid row index i as
                                // the axis column value.
                                grid[i, "ServoVal"] = axis.GetInitialDispVal(_ChoiceSelectedFlg, _Select_NoData);
                            }
                        }
                    }
                    else
                    {
                        if (rowDat.SelectDecDataId > 0)
                        {
                            // 選択肢
                            ItemParameterEditValue axis = lstAxis.Find(x =>
                                x.ParameterId == rowDat.ParameterId &&
                                x.DecDataId == rowDat.DecDataId);
                            if (axis != null)
                            {
                                // Same update as the nibble branch, but the entry is found by
                                // DecDataId instead of class position.
                                grid[i, sGridHeader] = axis.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);
                                if (_CompareFlg == 2)
                                {
                                    grid[i, "ServoVal"] = axis.GetInitialDispVal(_ChoiceSelectedFlg, _Select_NoData);
                                }
                            }
                        }
                    }
                }
            }

            // 応答比較の場合、RA側の値も名称表示切替に対応する
            if (_CompareFlg == 1)
            {
                // In response comparison, the ServoVal column's Tag holds the values read back
                // from the device. Each one is redrawn through SetRowCompareServoData. If the
                // column has no list, nothing further changes.
                List<ItemParameterEditValue> lstAxis = grid.Columns["ServoVal"].Tag as List<ItemParameterEditValue>;
                if (lstAxis == null)
                {
                    return;
                }

                foreach (ItemParameterEditValue axis in lstAxis)
                {
                    SetRowCompareServoData(axis);
                }
            }
        }

        /// <summary>
        /// Scans the shown grid from the top for the first row with the given parameter id, unit
        /// and class number 0. It returns true with that index, or false with -1 when there is
        /// none.
        /// </summary>
        private bool FindClassHeaderRow(long paramId,string unit, out int findRowNo)
        {
            bool ret = false;
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            findRowNo = -1;
            for (int row = 0; row < grid.Rows.Count; row++)
            {
                ItemParameterDisp rowItem = grid.Rows[row].DataItem as ItemParameterDisp;
                if(rowItem.ParameterId == paramId && rowItem.Unit == unit && rowItem.ClassNo == 0)
                {
                    findRowNo = row;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first non-class row with the given parameter, class number and class
        /// position, or false with -1 when none matches.
        /// </summary>
        private bool FindClassPosRow(long paramId, long classNo,int classPos,out int findRowNo)
        {
            bool ret = false;
            int tabNo = _frameTabControl.SelectedIndex;
            int frameNo = _tableTabControl[tabNo].SelectedIndex;
            C1FlexGrid grid = _flexGridItem[tabNo, frameNo];
            findRowNo = -1;
            for (int row = 0; row < grid.Rows.Count; row++)
            {
                ItemParameterDisp rowItem = grid.Rows[row].DataItem as ItemParameterDisp;
                if (rowItem.ParameterId == paramId && 
                    !rowItem.ClassFlg &&
                    rowItem.ClassNo == classNo &&
                    rowItem.ClassPos == classPos)
                {
                    findRowNo = row;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        #region "Process"

        /// <summary>
        /// A null id does nothing. The SERVO, FILE and PROJECT top-level entries only open
        /// submenus, so they do nothing here. SERVO_INIT is a top-level entry that runs its action
        /// directly.
        /// </summary>
        private void SelectMenu(int? menuId)
        {
            if (!menuId.HasValue)
            {
                return;
            }
            switch (menuId)
            {
                //メニュー：サーボ通信
                case (int)TableEditCommon.TableEditMenuFirstDef.SERVO:
                    break;
                //メニュー：サーボ通信-全テーブル読込
                case (int)TableEditCommon.TableEditMenuSecondDef.SERVO_ALL_READ:
                    Menu_Servo_All_Read();
                    break;
                //メニュー：サーボ通信-選択テーブル書込
                case (int)TableEditCommon.TableEditMenuSecondDef.SERVO_EDIT_WRITE:
                    Menu_Servo_Edit_Write();
                    break;
                //メニュー：サーボ通信-全テーブル書込
                case (int)TableEditCommon.TableEditMenuSecondDef.SERVO_ALL_WRITE:
                    Menu_Servo_All_Write();
                    break;
                //メニュー：サーボ通信-フラッシュ書込
                case (int)TableEditCommon.TableEditMenuSecondDef.SERVO_FLASH_WRITE:
                    Menu_Servo_Flash_Write();
                    break;
                //メニュー：ファイル入出力
                case (int)TableEditCommon.TableEditMenuFirstDef.FILE:
                    break;
                //メニュー：ファイル入出力-ファイルインポート（ユーザ定数）
                case (int)TableEditCommon.TableEditMenuSecondDef.FILE_IMPORT_USRS:
                    Menu_File_Import_Usrs();
                    break;
                //メニュー：ファイル入出力-ファイルインポート（選択軸）
                case (int)TableEditCommon.TableEditMenuSecondDef.FILE_IMPORT_USR:
                    Menu_File_Import_Usr();
                    break;
                //メニュー：ファイル入出力-ファイルエクスポート（ユーザ定数）
                case (int)TableEditCommon.TableEditMenuSecondDef.FILE_EXPORT_USRS:
                    Menu_File_Export_Usrs();
                    break;
                //メニュー：プロジェクト操作
                case (int)TableEditCommon.TableEditMenuFirstDef.PROJECT:
                    break;
                //メニュー：プロジェクト操作-上書き保存
                case (int)TableEditCommon.TableEditMenuSecondDef.PROJECT_SAVE:
                    Menu_Project_Save();
                    break;
                //メニュー：伝達-サーバ初期化
                case (int)TableEditCommon.TableEditMenuFirstDef.SERVO_INIT:
                    Menu_Servo_Init();
                    break;
            }
        }

        //処理スレッド終了
        private void FinishedReadWrite()
        {
            // The model calls this when a read or write finishes. Dispatcher.Invoke runs the block
            // on the owner window's thread, which is needed because it touches controls, and the
            // caller waits until the block is done.
            _OwnerWindow.Dispatcher.Invoke(
                new Action(() => 
                {
                    // The tab indexes are read when the operation finishes, so the grid repainted
                    // is the one selected then. This can differ from the grid selected when the
                    // operation started.
                    int tabNo = _frameTabControl.SelectedIndex;
                    int frameNo = _tableTabControl[tabNo].SelectedIndex;
                    // The progress window is closed and _ProcessRunningFlg cleared before the grid
                    // is repainted and given focus.
                    _pwService.CloseProgressWindow(1);
                    _ProcessRunningFlg = false;

                    _flexGridItem[tabNo, frameNo].Invalidate();
                    _flexGridItem[tabNo, frameNo].Focus();
                })
            );
        }

        //ツールバーボタン「伝達-RA内全て表示」Read操作
        private void Menu_Servo_All_Read()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            // With no frame tab selected, nothing is read.
            if (tabNo < 0)
            {
                return;
            }
            string sMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");
            // The default button is Button2 (No). Any answer other than Yes cancels before the
            // busy flag is set.
            if (_msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            _ProcessRunningFlg = true;
            string sTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
            _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, sTitle, true, true);
            _pwService.SetMaxCount(1, 1, 1);
            _pwService.ShowProgressWindow();

            // _ProcessRunningFlg stays set until the model invokes FinishedReadWrite.
            _observableTableEditModel.ReadAllParameter(tabNo, FinishedReadWrite);
        }

        //ツールバーボタン「伝達-RA内編集値を表示」Write操作
        private void Menu_Servo_Edit_Write()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            if (tabNo < 0)
            {
                return;
            }
            // The write runs only if CheckEditingData finds edits in this tab. Otherwise an OK
            // message is shown, and no flag or progress window is created.
            if (!CheckEditingData(tabNo))
            {
                // 編集中のデータがありません。
                string sMsg;
                sMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_SERVOWRITE_EXP");
                _msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            _ProcessRunningFlg = true;

            string sTitle;
            sTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
            _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, sTitle, true, true);
            _pwService.SetMaxCount(1, 1, 1);
            _pwService.ShowProgressWindow();
            _observableTableEditModel.WriteEditParameter(tabNo, FinishedReadWrite);
        }


        //ツールバーボタン「伝達-RA内全て表示」Write操作
        private void Menu_Servo_All_Write()
        {
            int tabNo = _frameTabControl.SelectedIndex;
            if (tabNo < 0)
            {
                return;
            }
            // Unlike the edit write, writing all tables asks for no confirmation and does not
            // check for edits.
            _ProcessRunningFlg = true;

            string sTitle;
            sTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
            _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, sTitle, true, true);
            _pwService.SetMaxCount(1, 1, 1);
            _pwService.ShowProgressWindow();
            _observableTableEditModel.WriteAllParameter(tabNo, FinishedReadWrite);
        }

        //メニュー：サーボ通信-フラッシュ書込
        private void Menu_Servo_Flash_Write()
        {
            UInt32 servoCmpId = new UInt32();
            int tabNo = 0;

            // The flash write needs the header component id. Without it, the user is not asked
            // anything.
            if (!GetHeaderComponentId(out servoCmpId))
            {
                return;
            }

            string sMsg;

            // Frame tabs are checked in order, and only the first tab with edits raises the
            // warning. No cancels everything, and Yes stops the scan and goes on to the save
            // confirmation.
            for (tabNo = 0; tabNo < _frameTabControl.Items.Count; tabNo++)
            {
                if (CheckEditingData(tabNo))
                {
                    // 編集中のデータがあります。
                    sMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_FLASH_EDITED");
                    if (_msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // This second confirmation is shown whether or not any edits were found.
            sMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_FLASH_SAVE");
            if (_msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            _ProcessRunningFlg = true;

            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false);
            _pwService.ShowProgressWindow();

            // The flash write targets the header component itself, not its parent, and ends in
            // FinishedReadWrite.
            _observableTableEditModel.WriteTableData(servoCmpId, FinishedReadWrite);

        }


        //メニューボタン「ファイル-インポート（ユーザ定数）」
        private void Menu_File_Import_Usrs()
        {
            UInt32 servoCmpId = 0;
            string filePath = string.Empty;
            List<UInt32> lstFrameCmpId = new List<uint>();

            // The busy flag is set at the very start. Every path, including a failed id lookup, a
            // cancelled dialog, a wrong file type or a No answer, reaches the close and flag reset
            // at the end.
            _ProcessRunningFlg = true;

            int tabNo = 0;
            int frameNo = 0;

            if (GetHeaderComponentId(out servoCmpId))
            {
                // The import works on the parent of the header component, which is the same parent
                // used by export and project save.
                UInt32 parentCmpId = _componentService.GetComponentParentID(servoCmpId);
                List<UInt32> framelist = _componentService.GetComponentList(parentCmpId);

                // ファイルオープンダイアログOKで実行
                if (ShowFileOpenDialog(TableEditFileType.Default, ref filePath))
                {

                    // The file type is checked before the user is asked to confirm, and an error
                    // is shown for a rejected file.
                    if (!_observableTableEditModel.CheckImportFileType(filePath))
                    {
                        // 追加・変換対象外の拡張子です。
                        string sMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_DIF_EXTENSION_EXP");
                        _msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        string sMsg2 = _resourceService.GetResourceString(_resxName, "MB_CONF_IMPORT_EXP");
                        if (_msgboxService.ShowMsg(sMsg2, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false);
                            _pwService.ShowProgressWindow();
                            // UsrsImport fills lstFrameCmpId with the frame components it loaded.
                            // Only those frames lead to grid refreshes and save marks.
                            _observableTableEditModel.UsrsImport(filePath, parentCmpId, null, ref lstFrameCmpId);

                            // 読み込んだFlameのデータのみ再取得する。
                            foreach (UInt32 frameCmpId in lstFrameCmpId)
                            {
                                _observableTableEditModel.GetColumnBindingName(frameCmpId);

                                TableEditModel modelItem = _observableTableEditModel.GetTableEditModel();
                                TableEditModel_Frames tmpFrames = modelItem._root._frames;
                                // For each imported frame, every frame and table grid in the model
                                // is refreshed. DispData is reloaded, and each column with a Tag
                                // goes through SetAxisVal with its column index. With 2 imported
                                // frames and 3 frames of 2 tables each, that is 12 grid passes.
                                for (tabNo = 0; tabNo < tmpFrames._num; tabNo++)
                                {
                                    TableEditModel_Tables tmpTables = tmpFrames._frameList[tabNo]._tables;
                                    for (frameNo = 0; frameNo < tmpTables._num; frameNo++)
                                    {
                                        DispData = _observableTableEditModel.ParameterData[tabNo, frameNo];
                                        GridPanel gridPanel = _flexGridItem[tabNo, frameNo].ColumnHeaders;
                                        Column column = null;
                                        for (int index = 0; index < gridPanel.Columns.Count(); index++)
                                        {
                                            column = gridPanel.Columns[index];
                                            if (column.Tag != null)
                                            {
                                                SetAxisVal(column.Tag as List<ItemParameterEditValue>, (uint)index);
                                            }
                                        }
                                    }
                                }

                                // The frame is marked so that the project save sees it as changed.
                                SetProjectSaveMark(frameCmpId, true);
                            }
                        }
                    }
                }
            }
            // This runs on every path, including those where no progress window was created.
            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;

            // The visible grid is bound again to the model's parameter data, so the imported
            // values appear even if the loops above did not run.
            tabNo = _frameTabControl.SelectedIndex;
            frameNo = _tableTabControl[tabNo].SelectedIndex;
            DispData = _observableTableEditModel.ParameterData[tabNo, frameNo];
            _flexGridItem[tabNo, frameNo].ItemsSource = DispData;
            _flexGridItem[tabNo, frameNo].Invalidate();
        }

        /// <summary>
        /// Imports into the header component only. Unlike the multi-frame import, the grids are not
        /// refreshed here. Each returned component only gets its binding name looked up and a
        /// project save mark.
        /// </summary>
        private void Menu_File_Import_Usr()
        {
            UInt32 frameCmpId = 0;
            string filePath = string.Empty;
            List<UInt32> lstFrameCmpId = new List<uint>();

            _ProcessRunningFlg = true;

            if (GetHeaderComponentId(out frameCmpId))
            {
                // ファイルオープンダイアログOKで実行
                if (ShowFileOpenDialog(TableEditFileType.Default, ref filePath))
                {

                    if (!_observableTableEditModel.CheckImportFileType(filePath))
                    {
                        // 追加・変換対象外の拡張子です。
                        string sMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_DIF_EXTENSION_EXP");
                        _msgboxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        string sMsg2 = _resourceService.GetResourceString(_resxName, "MB_CONF_IMPORT_EXP");
                        if (_msgboxService.ShowMsg(sMsg2, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false);
                            _pwService.ShowProgressWindow();
                            // The header component id is passed straight in, together with an
                            // empty string, instead of the parent id used by the multi-frame
                            // import.
                            _observableTableEditModel.UsrImport(filePath, frameCmpId, string.Empty, ref lstFrameCmpId);

                            // 列を再設定するためにフレーム内の列ヘッダーをすべて取得
                            string sGridHeaderTmp;
                            foreach (UInt32 id in lstFrameCmpId)
                            {
                                sGridHeaderTmp = _observableTableEditModel.GetColumnBindingName(id);

                                SetProjectSaveMark(id, true);
                            }
                        }
                    }
                }
            }
            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;
        }

        //メニューボタン「ファイル-インポート（ユーザ定数）」のファイルオープンダイアログ
        private bool ShowFileOpenDialog(TableEditFileType fileType, ref string filePath)
        {
            // The filter is set only for the Default file type. True and the chosen path come back
            // only on OK, and otherwise filePath is left unchanged.
            bool retFlg = false;
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            if (fileType == TableEditFileType.Default)
            {
                ofd.Filter = _observableTableEditModel.FILEEXTENSION_FILTER;
            }
            ofd.Title = _resourceService.GetResourceString(_resxName, "DIALOG_SELECT_IMPORT_TITLE");
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                retFlg = true;
                filePath = ofd.FileName;
            }
            return retFlg;
        }


        //メニューボタン「ファイル-エクスポート（ユーザ定数）」
        private void Menu_File_Export_Usrs()
        {
            UInt32 servoCmpId  = 0;
            string filePath = string.Empty;
            List<string> commentList = null;

            _ProcessRunningFlg = true;

            if (GetHeaderComponentId(out servoCmpId))
            {
                // 該当のサーボが未対応のバージョンか？
                UInt32 parentCmpId = _componentService.GetComponentParentID(servoCmpId);
                // isUpFlg starts at 1 and becomes 0 when GetHeaderIsSupported reports no support.
                // If the user still continues, the 0 is passed to the export.
                ushort isUpFlg = 1;
                string warnMsg = String.Empty;
                bool continueFlg = true;
                if (!GetHeaderIsSupported(parentCmpId, ref warnMsg))
                {
                    isUpFlg = 0;
                    string msgText = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_FILE_EXPORT_USRS_EXP");
                    // The model's warning text is shown above the resource text, and the default
                    // button is No.
                    continueFlg = _msgboxService.ShowMsg(warnMsg + System.Environment.NewLine + System.Environment.NewLine + msgText, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
                }

                if (continueFlg)
                {
                    ushort editFlg = 0;
                    // Edits are looked for only when GetHeaderOnFlg is true. Each frame's _no is
                    // used as the tab index, and the first frame with edits sets editFlg to 1.
                    if (GetHeaderOnFlg(parentCmpId))
                    {
                        foreach (TableEditModel_Frame framelist in _observableTableEditModel.GetTableEditModel()._root._frames._frameList)
                        {
                            if (CheckEditingData((int)framelist._no) == true)
                            {
                                editFlg = 1;
                                break;
                            }
                        }
                    }
                    // 編集中のデータがあった場合、警告をだす
                    if (editFlg == 1)
                    {
                        string msgText = _resourceService.GetResourceString(_resxName, "MB_WARN_EDITTING_EXPORT_USRS_EXP");
                        // warnMsg is empty here unless the support check filled it, so this
                        // warning may show only the resource text.
                        continueFlg = _msgboxService.ShowMsg(warnMsg + System.Environment.NewLine + System.Environment.NewLine + msgText, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
                    }

                    // ファイルセーブダイアログOKで実行
                    if (continueFlg && ShowFileSaveDialog(TableEditFileType.Default, parentCmpId, out filePath, out commentList))
                    {
                        _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false);
                        _pwService.ShowProgressWindow();

                        // Both flags are passed on, so the exported file records whether the
                        // device was supported and whether edits were pending.
                        _observableTableEditModel.TableEditFileExport(filePath, parentCmpId, commentList, isUpFlg, editFlg);
                    }
                }
            }

            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;
        }

        //メニューボタン「ファイル-エクスポート（ユーザ定数）」のファイルセーブダイアログ
        private bool ShowFileSaveDialog(TableEditFileType fileType, uint servoCmpId, out string filePath, out List<string> commentList)
        {
            bool retFlg = false;
            // commentList is set before the dialog opens, so the out value is set even when the
            // user cancels.
            commentList = null;
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            filePath = string.Empty;

            commentList = new List<string>();
            List<uint> cmpIdList = _componentService.GetComponentList(servoCmpId);
            // There is one empty comment per child component of the given id. For example, 3
            // frames give 3 empty strings.
            foreach (uint tmpFrameId in cmpIdList)
            {
                commentList.Add(String.Empty);
            }


            if (fileType == TableEditFileType.Default)
            {
                sfd.Filter = _observableTableEditModel.FILEEXTENSION_FILTER;
            }
            sfd.Title = _resourceService.GetResourceString(_resxName, "DIALOG_SAVE_EXPORT_TITLE");
            sfd.RestoreDirectory = true;

            // Only OK sets the path and returns true.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                retFlg = true;
                filePath = sfd.FileName;
            }
            return retFlg;
        }


        //メニューボタン「プロジェクト-上書き保存」
        private void Menu_Project_Save()
        {
            UInt32 servoCmpId = new UInt32();

            // The save needs the header component id and saves its parent component.
            if (!GetHeaderComponentId(out servoCmpId))
            {
                return;
            }
            List<UInt32> lstSavedSeverCompId = new List<uint>() { _componentService.GetComponentParentID(servoCmpId) };
            // The list window is refreshed only when the save succeeds and that window exists.
            if (ProjectSave(lstSavedSeverCompId))
            {
                if (_ucListWindow != null)
                {
                    Menu_Para_SaveList();
                }
            }
        }

        #endregion

    }
}
