/*
 * Handles the parameter edit grid's display refreshes, its context-menu dispatch and its servo
 * parameter read and write commands. When the reference-unit or choice-name display changes, each
 * axis column's value is recomputed from the ItemParameterEditValue list stored in that column's
 * Tag. Row lookups match on parameter id, unit, class number and class position. Servo reads and
 * writes go through the observable parameter model. Afterwards, every component sharing the target
 * axis's parent is redrawn with SetAxisVal, and in online mode the result is compared with
 * controller values. Each command sets _ProcessRunningFlg, shows a progress window, clears the
 * flag, closes the window and returns focus to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// Class ParameterEditGridViewModel
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region RbRefUnitSelected

        /// <summary>
        /// Recomputes the displayed value of every row that selects a nibble or decimal data entry,
        /// for every axis column, using the current choice, reference-unit and no-data flags. Rows
        /// whose two select ids are both zero pass through the loop unchanged. In own-axis compare
        /// mode (_CompareFlg 1), the ServoVal column is then rebuilt from its own value list.
        /// </summary>
        private void ChangeRowChoiceName()
        {
            var flexgrid = FlexGridItem;
            for (int i = 0; i < flexgrid.Rows.Count; i++)
            {
                var rowDat = flexgrid.Rows[i].DataItem as ItemParameterDisp;
                // Class header rows with no decimal data id carry no value of their own, so no
                // axis cell is written for them.
                if (rowDat.ClassFlg == true && rowDat.DecDataId == 0L)
                {
                    continue;
                }
                // Each axis component known to the model maps to at most one grid column through
                // its binding name.
                foreach (var compornentId in _observableParameterModel.DictAxisInfo.Keys)
                {
                    var bindingName = _observableParameterModel.GetAxisBindingName(compornentId);
                    // A component with no binding name has no column, so it is skipped rather than
                    // looked up.
                    if (bindingName == string.Empty)
                    {
                        continue;
                    }

                    // The values for an axis live in the column's Tag, not in the row, so each
                    // row's value is found by searching this list.
                    var values = flexgrid.Columns[bindingName].Tag as List<ItemParameterEditValue>;

                    // A nibble-select row takes precedence when both select ids are set. It
                    // matches a non-class entry on parameter id, base edit type and class
                    // position, while a decimal-select row matches on parameter id and DecDataId
                    // only.
                    if (rowDat.SelectNibbleDataId > 0)
                    {
                        var item = values.Find(x =>
                            x.ParameterId == rowDat.ParameterId &&
                            x.ClassFlg == false &&
                            x.BaseEditType == rowDat.BaseEditType &&
                            x.ClassPos == rowDat.ClassPos);
                        if (item != null)
                        {
                            // GetDispVal builds the text from the three flags, so a flag changed
                            // before this call is what changes the cell's text.
                            flexgrid[i, bindingName] = item.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                            // In compare mode 2, ServoVal shows the item's initial value. It is
                            // written once per axis column, so when several axes match, the last
                            // axis enumerated from DictAxisInfo decides what ServoVal shows.
                            if (_CompareFlg == 2)
                            {
                                flexgrid[i, "ServoVal"] = item.GetInitialDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                            }
                        }
                    }
                    else if (rowDat.SelectDecDataId > 0)
                    {
                        var item = values.Find(x => x.ParameterId == rowDat.ParameterId && x.DecDataId == rowDat.DecDataId);
                        if (item != null)
                        {
                            flexgrid[i, bindingName] = item.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                            if (_CompareFlg == 2)
                            {
                                flexgrid[i, "ServoVal"] = item.GetInitialDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                            }
                        }
                    }
                }
            }

            //自軸比較用の場合
            if (_CompareFlg == 1)
            {
                // For own-axis comparison, every entry in the ServoVal column's own list is
                // replayed through SetRowCompareServoData. If that column has no list, the method
                // ends here with the axis cells already updated.
                var values = flexgrid.Columns["ServoVal"].Tag as List<ItemParameterEditValue>;
                if (values == null) return;

                foreach (var value in values)
                {
                    SetRowCompareServoData(value);
                }
            }
            return;
        }


        /// <summary>
        /// Applies a reference-unit toggle. A null argument leaves everything unchanged. Example:
        /// true with a 10-row grid stores the flag, passes it to _gridCell, refreshes the unit rows
        /// and repaints.
        /// </summary>
        private void rbRefUnitSelected(bool? bSelectFlg)
        {
            if (bSelectFlg == null)
            {
                return;
            }
            // The flag is stored before the grid check, so an empty or missing grid still keeps
            // the new setting for later refreshes, although _gridCell is then not updated.
            _RefUnitSelectedFlg = bSelectFlg.Value;

            var flexgrid = FlexGridItem;
            if (flexgrid == null || flexgrid.Rows.Count <= 0)
            {
                return;
            }
            _gridCell.RefUnitSelectedFlg = _RefUnitSelectedFlg;

            ChangeRowRefUnitDisp();

            // Invalidate(false) repaints the grid without invalidating its child controls.
            flexgrid.Invalidate(false);
        }

        /// <summary>
        /// Refreshes only rows that have a unit and select neither a nibble nor a decimal entry.
        /// For each axis, the value is taken from the entry flagged RefUnitFlg. For the axis shown
        /// in the header, the row's DispUnit is also switched between the converted unit and the
        /// plain unit. Own-axis compare data is then rebuilt as in ChangeRowChoiceName.
        /// </summary>
        private void ChangeRowRefUnitDisp()
        {
            var flexgrid = FlexGridItem;

            // If no header component is found, headerBindingName stays empty and never equals a
            // real binding name, so no row's DispUnit is changed.
            uint unAxisCompornentId = 0;
            string headerBindingName = string.Empty;
            if (GetHeaderCompornentId(out unAxisCompornentId) == true)
            {
                headerBindingName = _observableParameterModel.GetAxisBindingName(unAxisCompornentId);
            }

            for (int i = 0; i < flexgrid.Rows.Count; i++)
            {
                var rowDat = flexgrid.Rows[i].DataItem as ItemParameterDisp;

                // Rows without a unit have no reference-unit form and are left as they are.
                if (string.IsNullOrEmpty(rowDat.Unit) == false)
                {
                    foreach (var compornentId in _observableParameterModel.DictAxisInfo.Keys)
                    {
                        var bindingName = _observableParameterModel.GetAxisBindingName(compornentId);
                        if (bindingName == string.Empty)
                        {
                            continue;
                        }

                        var values = flexgrid.Columns[bindingName].Tag as List<ItemParameterEditValue>;

                        if (rowDat.SelectNibbleDataId == 0L && rowDat.SelectDecDataId == 0L)
                        {
                            // Only entries flagged RefUnitFlg are candidates, and the first one in
                            // list order with the row's parameter id is used.
                            var item = values.Find(x => x.ParameterId == rowDat.ParameterId && x.RefUnitFlg == true);
                            if (item != null)
                            {
                                flexgrid[i, bindingName] = item.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

                                //ヘッダ行は対象パラメータを表示
                                if (headerBindingName.Equals(bindingName))
                                {
                                    // DispUnit follows the header axis only. For example, with the
                                    // flag true and an empty Unit_Conversion, the unit shown is
                                    // "－"; with the flag false, Unit is shown, or "－" when it is
                                    // empty.
                                    if (_RefUnitSelectedFlg == true)
                                    {
                                        rowDat.DispUnit = string.IsNullOrEmpty(item.Unit_Conversion) == true ? "－" : item.Unit_Conversion;
                                    }
                                    else
                                    {
                                        rowDat.DispUnit = string.IsNullOrEmpty(item.Unit) == true ? "－" : item.Unit;
                                    }
                                }

                                // As in the choice-name refresh, ServoVal is overwritten once per
                                // matching axis, so the last axis enumerated decides its value.
                                if (_CompareFlg == 2)
                                {
                                    flexgrid[i, "ServoVal"] = item.GetInitialDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
                                }
                            }
                        }
                    }
                }
            }
            //自軸比較用の場合
            if (_CompareFlg == 1)
            {
                // Rebuilds the own-axis compare rows from the ServoVal column's list after the
                // unit text has changed, and stops quietly if that list is absent.
                var values = flexgrid.Columns["ServoVal"].Tag as List<ItemParameterEditValue>;
                if (values == null) return;

                foreach (var value in values)
                {
                    SetRowCompareServoData(value);
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns the first row whose parameter id and unit both match and whose ClassNo is 0,
        /// which marks a class header row. The unit uses string equality, so a null unit matches
        /// only a null unit. With no match, findRowNo is -1 and the result is false.
        /// </summary>
        private bool FindClassHeaderRow(long paramId, string unit, out int findRowNo)
        {
            bool findFlg = false;

            var flexgrid = FlexGridItem;

            findRowNo = -1;

            for (int i = 0; i < flexgrid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = flexgrid.Rows[i].DataItem as ItemParameterDisp;
                if (rowDat.ParameterId == paramId)
                {
                    if (rowDat.Unit == unit)
                    {
                        if (rowDat.ClassNo == 0L)
                        {
                            //クラスヘッダ行
                            findRowNo = i;
                            findFlg = true;
                            break;
                        }
                    }
                }
            }
            return findFlg;
        }

        /// <summary>
        /// Returns the first non-class row matching all of parameter id, class number and class
        /// position. For example, paramId 100, classNo 2 and classPos 3 match only a row holding
        /// all three values with ClassFlg false. Otherwise findRowNo is -1 and the result is false.
        /// </summary>
        private bool FindClassPosRow(long paramId, long classNo, int classPos, out int findRowNo)
        {
            bool findFlg = false;

            var flexgrid = FlexGridItem;

            findRowNo = -1;

            for (int i = 0; i < flexgrid.Rows.Count; i++)
            {
                ItemParameterDisp rowDat = flexgrid.Rows[i].DataItem as ItemParameterDisp;
                if (rowDat.ParameterId == paramId)
                {
                    if (rowDat.ClassFlg == false)
                    {
                        if (rowDat.ClassNo == classNo)
                        {
                            if (rowDat.ClassPos == classPos)
                            {
                                findRowNo = i;
                                findFlg = true;
                                break;
                            }
                        }
                    }
                }
            }
            return findFlg;
        }

        #region NotificationImpl

        /// <summary>
        /// Maps a context-menu id to its handler. Each branch returns after its call, so at most
        /// one handler runs, and a null or unlisted id does nothing. Several ids share a handler
        /// and differ only in the argument passed.
        /// </summary>
        private void SelectMenu(int? menuId)
        {
            if (menuId == null) { return; }

            var chkId = menuId.Value;

            //サーボパラメータ編集読込
            if (chkId == 11)
            {
                Menu_Servo_Edit_Read();
                return;
            }

            //サーボパラメータ全軸読込(選択軸)
            if (chkId == 12)
            {
                Menu_Servo_All_Read();
                return;
            }

            //サーボパラメータ全軸読込(全軸)
            if (chkId == 14)
            {
                Menu_Servo_All_Read_AllAxis();
                return;
            }

            //サーボパラメータ編集書込
            if (chkId == 21 || chkId == 1003)
            {
                // Ids 21 and 1003 both run the single-axis edit write.
                Menu_Servo_Edit_Write();
                return;
            }
           
            //サーボパラメータ全軸書込(選択軸)
            if (chkId == 22)
            {
                Menu_Servo_All_Write();
                return;
            }
            //サーボパラメータ全軸書込(全軸)
            if (chkId == 25)
            {
                Menu_Servo_All_Write_AllAxis();
                return;
            }

            //サーボパラメータフラッシュ書込
            if (chkId == 23)
            {
                Menu_Servo_Flash_Write();
                return;
            }

            //ユーザー定義ファイルインポート(一括)
            if (chkId == 31)
            {
                Menu_File_Import_Usrs();
                return;
            }

            //ユーザー定義ファイルインポート(個別)
            if (chkId == 32)
            {
                Menu_File_Import_Usr();
                return;
            }

            //全軸の一括ファイルインポートする機能の実装
            if (chkId == 33)
            {
                // Ids 33, 34 and 60 call the same confirmed import with the arguments 0, 1 and 3.
                Menu_File_ImportWithConfirmation_Usrs(0);
                return;
            }

            //選択軸の一括ファイルインポートする機能の実装
            if (chkId == 34)
            {
                Menu_File_ImportWithConfirmation_Usrs(1);
                return;
            }

            //CSVファイルインポート機能の実装
            if (chkId == 38)
            {
                Menu_File_Import_Csv();
                return;
            }

            //ユーザ定義ファイルエクスポートポート(一括)
            if (chkId == 36)
            {
                Menu_File_Export_Usrs();
                return;
            }

            //EXCELファイルエクスポート機能
            if (chkId == 37)
            {
                Menu_File_Export_Excel();
                return;
            }

            //CSVファイルエクスポート機能
            if (chkId == 39)
            {
                Menu_File_Export_Csv();
                return;
            }

            //プロジェクト情報保存
            if (chkId == 41)
            {
                Menu_Project_Save();
                return;
            }

            //パラメータ情報保存(新規ファイル保存)
            if (chkId == 42)
            {
                Menu_Para_SaveList();
                return;
            }

            //パラメータ情報保存(選択軸)
            if (chkId == 44)
            {
                Menu_Param_Save_SelectAxis();
                return;
            }

            //パラメータ情報保存(全軸)
            if (chkId == 45)
            {
                Menu_Param_Save_AllAxis();
                return;
            }

            //サーボパラメータ初期化
            if (chkId == 51 || chkId == 62 || chkId == 63 || chkId == 64)
            {
                // The four initialization ids are passed through, so Menu_Servo_Init decides what
                // each one does.
                Menu_Servo_Init(chkId);
                return;
            }

            //基準量・換算単位(自動更新)
            if (chkId == 52)
            {
                Menu_AutoRefParamUpdate();
                return;
            }

            //ユーザー定義ファイル一括削除
            if (chkId == 61)
            {
                Menu_Del_List();
                return;
            }

            //コンペア中断
            if (chkId == 81)
            {
                Menu_Compare_End();
                return;
            }

            //コントローラー比較
            if (chkId == 56)
            {
                Menu_Compare_Servo();
                return;
            }

            //コントローラー内比較(初期化)
            if (chkId == 57)
            {
                Menu_Compare_Init();
                return;
            }

            //他軸コントローラー内比較(設定値)
            if (chkId == 58)
            {
                Menu_Compare_OtherAxisControllerVal();
                return;
            }

            //他軸比較(サーボパック情報)
            if (chkId == 59)
            {
                Menu_Compare_OtherAxis();
                return;
            }

            //ドロップダウン表示(設定値用)
            if (chkId == 71)
            {
                Menu_Snap_Excel();
                return;
            }

            //データ連続貼り付け(データコピー)
            if (chkId == 72)
            {
                // Ids 72 and 73 share one handler and differ only in the mode argument, 0 or 1.
                Menu_Copy_DispMode(0, false);
                return;
            }

            //データ連続貼り付け(パラメータコピー)
            if (chkId == 73)
            {
                Menu_Copy_DispMode(1, false);
                return;
            }

            //全て選択
            if (chkId == 74)
            {
                // Ids 74 and 75 set every copy check box to true or to false.
                Menu_Copy_AllCheckBox(true);
                return;
            }

            //選択解除
            if (chkId == 75)
            {
                Menu_Copy_AllCheckBox(false);
                return;
            }

            #region パラメータ貼付
            if (chkId == 76)
            {
                Menu_Copy_Param();
                return;
            }

            #endregion

            if (chkId == 46)
            {
                Menu_ProjectOpen();
                return;
            }

            if (chkId == 66)
            {
                Menu_Compare_ProjectFile();
                return;
            }

            if (chkId == 60)
            {
                Menu_File_ImportWithConfirmation_Usrs(3);
                return;
            }

            //制御パラメータ読込
            if (chkId == 101)
            {
                Menu_CtrlVal_Read_SelectAxis();
                return;
            }

            //制御パラメータ読込 (全軸)
            if (chkId == 102)
            {
                Menu_CtrlVal_Read_AllAxis();
                return;
            }

            //サーボ値をコントローラー値へ書込(選択軸)
            if (chkId == 111)
            {
                Menu_ServoVal_WriteTo_CtrlVal_SelectAxis();
                return;
            }

            //サーボ値をコントローラー値へ書込(全軸)
            if (chkId == 112)
            {
                Menu_ServoVal_WriteTo_CtrlVal_AllAxis();
                return;
            }

            //コントローラー値をサーボ値へ書込(選択軸)
            if (chkId == 121)
            {
                Menu_CtrlVal_WriteTo_ServoVal_SelectAxis();
                return;
            }

            //コントローラー値をサーボ値へ書込(全軸)
            if (chkId == 122)
            {
                Menu_CtrlVal_WriteTo_ServoVal_AllAxis();
                return;
            }
 
            //軸列コピー
            if (chkId == 131)
            {
                Menu_Axis_ValueCopy();
                return;
            }
            //「ユーザ定義パラメータ表示」の自動更新
            if (chkId == 1005)
            {
                Menu_Customize_setting();
                return;
            }
            //「サーボパラメータEDIT書込」の確認ダイアログ
            if (chkId == 1004)
            {
                MenuServoEditWriteAll();
                return;
            }
        }

        /// <summary>
        /// サーボパラメータ編集読込
        /// </summary>
        private void Menu_Servo_Edit_Read()
        {
            // _ProcessRunningFlg stays true until the end of the method. The method has no early
            // return, so the flag is cleared on every path, whether the user confirmed or
            // declined.
            this._ProcessRunningFlg = true;

            // Offline mode skips the processing confirmation. Online, the read runs only when the
            // confirmation window, called with this command's menu id, returns true.
            if (_interprocComService.AppExecMode != AppExecMode.Online || ShowProcessingConfirmationWindow(11) == true)
            {
                uint unAxisCompornentId;

                if (GetHeaderCompornentId(out unAxisCompornentId) == true)
                {
                    // When the header axis has no editing data, only an error message is shown and
                    // nothing is read.
                    if (CheckEditingData(unAxisCompornentId) == false)
                    {
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_SERVOREAD_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        var msg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");
                        // The Yes/No prompt defaults to its second button, so pressing Enter
                        // declines the read.
                        if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            var title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                            this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true, false);
                            // The progress counts are set to one servo, one axis and one step,
                            // because only the header axis is read.
                            this._pwService.SetMaxCount(1, 1, 1);
                            this._pwService.ShowProgressWindow();

                            // After the model read, every component under the same parent as the
                            // header axis gets its column values and its parameter ranges
                            // refreshed, not only the header axis.
                            _observableParameterModel.ReadEditParameter(unAxisCompornentId);

                            var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(unAxisCompornentId));
                            foreach (var unComponentId in complist)
                            {
                                var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
                                ParamInfoRangeUpdate(unComponentId);
                            }

                            if (this._interprocComService.AppExecMode == AppExecMode.Online)
                            {
                                // Online, the freshly read values are compared with controller
                                // values for the header axis.
                                CompareCtrlVal(unAxisCompornentId);
                            }
                        }
                    }
                }
            }
            // Closing runs on every path, including paths where no progress window was created
            // because the user declined or there was no data.
            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;

            // Focus returns to the grid when it exists, so keyboard work continues there after the
            // dialogs close.
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// サーボパラメータ全軸読み込み(選択軸)
        /// </summary>
        private void Menu_Servo_All_Read()
        {
            // Follows the same flow as the edit read, but asks for Yes/No confirmation before
            // resolving the header axis, reads all parameters through ReadAllParameter, and skips
            // the editing-data check.
            this._ProcessRunningFlg = true;

            if (_interprocComService.AppExecMode != AppExecMode.Online || ShowProcessingConfirmationWindow(12) == true)
            {
                uint unAxisCompornentId;

                var msg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");
                if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    if (GetHeaderCompornentId(out unAxisCompornentId) == true)
                    {
                        var title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                        this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true, false);
                        this._pwService.SetMaxCount(1, 1, 1);
                        this._pwService.ShowProgressWindow();

                        _observableParameterModel.ReadAllParameter(unAxisCompornentId);

                        var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(unAxisCompornentId));
                        foreach (var unComponentId in complist)
                        {
                            var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                            SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
                            ParamInfoRangeUpdate(unComponentId);
                        }

                        if (this._interprocComService.AppExecMode == AppExecMode.Online)
                        {
                            CompareCtrlVal(unAxisCompornentId);
                        }
                    }
                }
            }

            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;

            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }

        }

        /// <summary>
        /// Writes pending edits for every header entry, servo by servo. Progress is tracked per
        /// servo and per axis. It collects the display keys of axes holding an edited parameter
        /// with EffectiveTiming 0, and separately those with Flash 1, then shows each non-empty
        /// list under its resource message. Afterwards, the Profinet parameters are re-read if the
        /// model reports a telegram-map or user-unit write.
        /// </summary>
        private void MenuServoEditWriteAll()
        {
            this._ProcessRunningFlg = true;
            //プロフィネットのパラメータの書込みは Active な軸ならば通常の書込みにも保存しないようにFLAGで抑止する
            InitProfinetWriteFlg();

            uint unAxisCompornentId;
            var updateTitleFlg = false;

            var nNextIndex = 0;
            if (_interprocComService.AppExecMode != AppExecMode.Online || ShowProcessingConfirmationWindow(1004) == true)
            {
                if (GetHeaderCompornentId(out unAxisCompornentId) == true)
                {
                    // For an option module, the user-unit flags and the telegram-map write flag
                    // are prepared before any write, so the model writes those items too.
                    if (_productInfoService.IsOptionModule(unAxisCompornentId, 0))
                    {
                        _observableParameterModel.UserUnitValue = GetUserUnitDataFlg(unAxisCompornentId, _observableParameterModel.UserUnitValue, true);
                        SetTelegramMapWriteFlg(unAxisCompornentId, true);
                    }

                    var listNotExist = new List<string>();
                    var listFlshWrt = new List<string>();

                    //サーボ数カウント
                    int nServoCount = _HeaderItem.Select(x => x.ServoId).Distinct().Count();

                    //軸数カウント
                    var axislist = _componentService.GetComponentList(_HeaderItem[0].ServoId);
                    // _HeaderItem must hold at least one entry, since the first one is read here.
                    // Example: two axes on servo A and one on servo B give a servo count of 2 and
                    // a starting axis maximum equal to A's component count.
                    int nAxisCount = axislist.Count;

                    //プログレスウインドウ作成
                    this._pwService.SetMaxCount(nServoCount, nAxisCount, 1);

                    // Counts the headers skipped for having no edits. Headers with OnFlg false are
                    // not counted. So with 3 headers, 1 off and 2 without edits, index ends at 2,
                    // not 3, and the "nothing to write" message does not appear.
                    int index = 0;

                    //通信中フレームにて該当サーボの存在しないサーボと軸のオープンフラグをクローズに変更
                    for (int i = 0; i < _HeaderItem.Count(); i++)
                    {
                        // The progress window is created and shown again on every iteration,
                        // before the servo and axis ids are started for that header.
                        var title = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                        this._pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, title, true, true, false);
                        this._pwService.ShowProgressWindow();

                        var head = _HeaderItem[i];
                        this._pwService.StartServoID(head.ServoId);
                        this._pwService.StartAxisID(head.CompornentId);

                        // Set after the last header of a servo, so the first header of the next
                        // servo resets the axis bar maximum to that servo's component count.
                        if (updateTitleFlg == true)
                        {
                            //サーボ変更時に軸プログレスバーの最大数を変更
                            axislist = _componentService.GetComponentList(head.ServoId);
                            this._pwService.SetAxisMaxCount(axislist.Count);
                            updateTitleFlg = false;
                        }

                        // Sets nNextIndex and returns true only when a next header exists with the
                        // same ServoId, compared as strings. At the last header, or at a servo
                        // boundary, it returns false.
                        Func<int, bool> nextActiveFind = (x) =>
                        {
                            nNextIndex = x + 1;

                            if (nNextIndex < _HeaderItem.Count())
                            {
                                var nextHead = _HeaderItem[nNextIndex];
                                if (head.ServoId.ToString().Equals(nextHead.ServoId.ToString()))
                                {
                                    return true;
                                }
                            }

                            return false;
                        };

                        // Headers that are switched off still advance the axis progress but are
                        // not written.
                        if (head.OnFlg == false)
                        {
                            this._pwService.AxisCountUp();

                            if (nextActiveFind(i) == false)
                            {
                                updateTitleFlg = true;
                            }
                            continue;
                        }

                        // An axis with no editing data is counted in index, advances progress and
                        // is skipped.
                        if (CheckEditingData(head.CompornentId) == false)
                        {
                            index++;
                            this._pwService.AxisCountUp();

                            if (nextActiveFind(i) == false)
                            {
                                updateTitleFlg = true;
                            }
                            continue;
                        }

                        // The edit list is fetched before the write call and scanned afterwards to
                        // build the warning lists. The true argument marks this as part of an
                        // all-axis write.
                        var items = _observableParameterModel.GetEditParameterList(head.CompornentId);
                        this.Servo_Edit_Write(head.CompornentId, true);

                        foreach (var _item in items)
                        {
                            var editVal = _observableParameterModel.GetParameterInfo(head.CompornentId, (uint)_item.ParameterId);
                            // Offline, the key is the servo name alone, so axes of one servo share
                            // a single entry. Online it becomes, for example, "X - S1" for axis X
                            // on servo S1.
                            var key = head.ServoNm;

                            //通信中フレーム
                            if (_interprocComService.AppExecMode == AppExecMode.Online)
                            {
                                key = head.AxisNm + " - " + head.ServoNm;
                            }

                            // Contains keeps each key once, however many of that axis's parameters
                            // qualify.
                            if (editVal.EffectiveTiming == 0 && listNotExist.Contains(key) == false)
                            {
                                listNotExist.Add(key);
                            }

                            if (editVal.Flash == 1 && listFlshWrt.Contains(key) == false)
                            {
                                listFlshWrt.Add(key);
                            }
                        }

                        this._pwService.AxisCountUp();

                        if (nextActiveFind(i) == false)
                        {
                            updateTitleFlg = true;
                        }
                    }

                    // Equality holds only when every header was switched on and had no edits. In
                    // that case the error message is shown instead of the warnings.
                    if (index == _HeaderItem.Count())
                    {
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_SERVOREAD_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        // Each warning message is its resource text, then a blank line, then one
                        // key per line.
                        if (0 < listNotExist.Count)
                        {
                            var str = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                            str = str + Environment.NewLine + Environment.NewLine;
                            foreach (var item in listNotExist)
                            {
                                str = str + item + Environment.NewLine;
                            }

                            _msgboxService.ShowMsg(str, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }

                        if (0 < listFlshWrt.Count)
                        {
                            var str = _resourceService.GetResourceString(_resxName, "MB_WARNING_PARAMETER_FLASH_WRITE");
                            str = str + Environment.NewLine + Environment.NewLine;
                            foreach (var item in listFlshWrt)
                            {
                                str = str + item + Environment.NewLine;
                            }

                            _msgboxService.ShowMsg(str, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }

            // The write flags checked next are read from the model after the writes.
            // GetHeaderCompornentId's result is ignored, and its out value is then used for the
            // re-read.
            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;
            // ヘッダー情報 or ユーザーユニット
            if(_observableParameterModel.IsWriteTeleMapStandardGeneralTelegram == true
                || _observableParameterModel.IsWriteUserUnitPosition == true
                || _observableParameterModel.IsWriteUserUnitVelocity == true
                || _observableParameterModel.IsWriteUserUnitAcceleration == true)
            {
                GetHeaderCompornentId(out unAxisCompornentId);
                ReadProfinetPrameter(unAxisCompornentId);
            }
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// サーボパラメータ編集書込
        /// </summary>
        private void Menu_Servo_Edit_Write()
        {
            // Single-axis counterpart of the all-header write. It checks editing data, prepares
            // the option-module flags, writes through Servo_Edit_Write and re-reads the Profinet
            // parameters if the model reports a telegram-map or user-unit write.
            this._ProcessRunningFlg = true;
            //プロフィネットのパラメータの書込みは Active な軸ならば通常の書込みにも保存しないようにFLAGで抑止する
            InitProfinetWriteFlg();

            uint unAxisCompornentId;

            if (_interprocComService.AppExecMode != AppExecMode.Online || ShowProcessingConfirmationWindow(21) == true)
            {
                if (GetHeaderCompornentId(out unAxisCompornentId) == true)
                {
                    // When the header axis has no editing data, only an error message is shown and
                    // nothing is written.
                    if (CheckEditingData(unAxisCompornentId) == false)
                    {
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_SERVOWRITE_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        if (_productInfoService.IsOptionModule(unAxisCompornentId, 0))
                        {
                            _observableParameterModel.UserUnitValue = GetUserUnitDataFlg(unAxisCompornentId, _observableParameterModel.UserUnitValue, true);
                            SetTelegramMapWriteFlg(unAxisCompornentId, true);
                        }
                        var title = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                        this._pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, title, true, true, false);
                        this._pwService.SetMaxCount(1, 1, 1);
                        this._pwService.ShowProgressWindow();

                        // The value returned by the model's write is not used here.
                        Servo_Edit_Write(unAxisCompornentId);

                    }
                }
            }
            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;

            // ヘッダー情報 or ユーザーユニット
            if (_observableParameterModel.IsWriteTeleMapStandardGeneralTelegram == true
                || _observableParameterModel.IsWriteUserUnitPosition == true
                || _observableParameterModel.IsWriteUserUnitVelocity == true
                || _observableParameterModel.IsWriteUserUnitAcceleration == true)
            {
                // Re-reads the Profinet parameters for the current header axis after the progress
                // window is closed, so that read can open its own window.
                GetHeaderCompornentId(out unAxisCompornentId);
                ReadProfinetPrameter(unAxisCompornentId);
            }
            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// Reads the Profinet parameters for one component with no confirmation, then redraws every
        /// sibling axis column. Unlike the full reads, it does not refresh parameter ranges or
        /// compare with controller values.
        /// </summary>
        private void Servo_Profinet_Parameter_Read(uint compornentId)
        {
            this._ProcessRunningFlg = true;

            var title = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
            this._pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, title, true, true, false);
            this._pwService.SetMaxCount(1, 1, 1);
            this._pwService.ShowProgressWindow();

            _observableParameterModel.ReadProfinetParameter(compornentId);
            var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(compornentId));
            foreach (var unComponentId in complist)
            {
                var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
            }

            this._pwService.CloseProgressWindow(1);
            this._ProcessRunningFlg = false;

            if (FlexGridItem != null)
            {
                FlexGridItem.Focus();
            }
        }

        /// <summary>
        /// ユーザーユニットパラメータの最小値/最大値を更新
        /// </summary>
        /// <param name="compornentId"></param>
        private void SetUserUnitParameterMinMax(uint compornentId)
        {
            // Refreshes the stored minimum and maximum for these three parameter ids on the given
            // component.
            ParamInfoRangeUpdate(compornentId, 3056L);
            ParamInfoRangeUpdate(compornentId, 3058L);
            ParamInfoRangeUpdate(compornentId, 3060L);
        }

        /// <summary>
        /// Writes the model's pending edits for the axis, redraws every component sharing its
        /// parent, and compares with controller values when online. It returns the model's long
        /// result. The shown callers ignore that value.
        /// </summary>
        private long Servo_Edit_Write(uint unAxisCompId, bool allAxisWriteFlg = false)
        {
            // The zero start value is always replaced by the result of the model's write on the
            // next line.
            long longUserunit = 0;
            longUserunit = _observableParameterModel.WriteEditParameter(unAxisCompId, allAxisWriteFlg);

            var complist = _componentService.GetComponentList(_componentService.GetComponentParentID(unAxisCompId));
            foreach (var unComponentId in complist)
            {
                //一軸分のパラメータ情報を再表示
                var bindingName = _observableParameterModel.GetAxisBindingName(unComponentId);
                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, unComponentId);
            }
            if (_interprocComService.AppExecMode == AppExecMode.Online)
            {
                CompareCtrlVal(unAxisCompId);
            }
            return longUserunit;
        }
        #endregion
    }
}
