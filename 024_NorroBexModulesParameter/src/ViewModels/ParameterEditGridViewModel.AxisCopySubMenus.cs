/*
 * Handles the parameter grid's context-menu actions for axis comparison, axis value copy, servo
 * read and write, list removal, and export with a follow-up update request. During axis comparison
 * the base axis column, and sometimes the column just left of it, is moved into the slots right
 * after the fixed columns and frozen there. Later steps depend on that layout:
 * SetVisibleCompare_OtherAxis reads the base values from the first slot after the fixed columns.
 * CompAxisSetUpCol undoes the moves using the index that Menu_Axis_ValueCopy saved in
 * _CompAxisOriginColIndex, so a comparison must be started before it is ended. _CompareFlg carries
 * the current comparison mode between these handlers. _ProcessRunningFlg is set while the longer
 * servo operations run.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NorroBex.Modules.Parameter.ViewModels
{
    //194-1 2018/03/23 SWPJ-827 ↓ 
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region Method

        #region Visible

        /// <summary>
        /// 軸値比較でコントローラ値を除く差分メニュー選択時の動作
        /// </summary>
        void SetVisibleCompare_OtherAxis()
        {
            C1FlexGrid FlexGrid = FlexGridItem;

            // The first column after the fixed columns holds the base axis while an axis
            // comparison is active, so its Tag supplies the reference values. If that Tag is not a
            // list of ItemParameterEditValue, no row is touched.
            List<ItemParameterEditValue> CompValues = FlexGrid.Columns[_fixColBindNm.Length].Tag as List<ItemParameterEditValue>;
            if (CompValues != null)
            {
                // Only visible columns to the right of the base slot are compared. For example,
                // with three fixed columns the base sits at index 3 and the scan starts at index
                // 4, so hidden axis columns never make a row count as different.
                List<string> AxisCols = new List<string>();

                for (int c = _fixColBindNm.Length + 1; c < FlexGridItem.Columns.Count; c++)
                {
                    if (FlexGridItem.Columns[c].Visible)
                        AxisCols.Add(FlexGridItem.Columns[c].ColumnName);
                }

                // Only class rows whose ClassNo is 0 are evaluated. All other rows keep their
                // current visibility and CompValFlg.
                var result = FlexGrid.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassFlg == true && ((ItemParameterDisp)x.DataItem).ClassNo == 0);
                foreach (Row row in result)
                {
                    bool isDiff = false;
                    ItemParameterDisp rowDat = row.DataItem as ItemParameterDisp;

                    // A base entry matches a row only when all five fields agree: ParameterId,
                    // ClassFlg, ClassPos, BaseEditType and Unit. A row with no matching base entry
                    // is skipped and left unchanged.
                    ItemParameterEditValue CompValDat = CompValues.FirstOrDefault(x => x.ParameterId == rowDat.ParameterId && x.ClassFlg == rowDat.ClassFlg &&
                                                                      x.ClassPos == rowDat.ClassPos && x.BaseEditType == rowDat.BaseEditType &&
                                                                      x.Unit == rowDat.Unit);

                    if (CompValDat != null)
                    {
                        foreach (string c in AxisCols)
                        {
                            // Axis columns are looked up by name here, so a column moved during
                            // comparison is still found.
                            List<ItemParameterEditValue> AxisValues = FlexGrid.Columns[c].Tag as List<ItemParameterEditValue>;
                            if (AxisValues != null)
                            {
                                ItemParameterEditValue AxisValDat = AxisValues.FirstOrDefault(x => x.ParameterId == rowDat.ParameterId && x.ClassFlg == rowDat.ClassFlg &&
                                                                      x.ClassPos == rowDat.ClassPos && x.BaseEditType == rowDat.BaseEditType &&
                                                                      x.Unit == rowDat.Unit);
                                // A column that has no matching entry does not count as a
                                // difference. The first column whose AxisVal differs from the base
                                // ends the scan for this row.
                                if (AxisValDat != null && CompValDat.AxisVal != AxisValDat.AxisVal)
                                {
                                    isDiff = true;
                                    break;
                                }
                            }
                        }

                        // A row whose value equals the base in every compared column is hidden and
                        // marked with CompValFlg 1.
                        if (!isDiff)
                        {
                            row.Visible = false;
                            rowDat.CompValFlg = 1;
                        }
                        else
                        {
                            // A row that differs is shown only while _ClassSelectedFlg is set.
                            // Across all three outcomes, CompValFlg is 0 exactly when the row
                            // stays visible and 1 when it is hidden.
                            row.Visible = _ClassSelectedFlg;
                            if (_ClassSelectedFlg)
                            {
                                rowDat.CompValFlg = 0;
                            }
                            else
                            {
                                rowDat.CompValFlg = 1;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Menu event

        /// <summary>
        /// モデルへ補助テーブル出力＆NC反映
        /// </summary>
        void Menu_AutoRefParamUpdate()
        {
            // These defaults stay in place when no header component is found; in that case the
            // method only sets and clears the running flag.
            uint CompornentId = 0;
            string filePath = "";
            string msg = "";

            // The running flag is cleared on both exits: the Cancel return below and the end of
            // the method.
            _ProcessRunningFlg = true;
            if (GetHeaderCompornentId(out CompornentId))
            {
                int iAxis = 0;
                int iServo = 0;

                // Pending edits are written to the servo first, but only when data is being edited
                // and the column is online. Cancel on this prompt abandons the whole operation,
                // including the export step below.
                if (CheckEditingData(CompornentId) && _ColumnOnLineFlg)
                {
                    //728 start
                    //2018/06/26-1 変更中データがあり、オンライン接続の場合のメッセージを編集中データがありメッセージに修正。
                    msg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_AUTOREFPARAM_EXP");

                    if (_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.None,
                                                     System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Cancel)
                    //728 end
                    {
                        _ProcessRunningFlg = false;
                        return;
                    }
                    //▼#3007
                    string ttl = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                    _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, ttl,true,true);
                    // A single unit is set as the maximum for each counter, because only one write
                    // is performed.
                    _pwService.SetMaxCount(1, 1, 1);
                    _pwService.ShowProgressWindow();
                    //3007 end
                    Servo_Edit_Write(CompornentId, false);
                    _pwService.CloseProgressWindow();
                    // The grid gets focus back once the progress window has closed.
                    FlexGridItem.Focus();
                }

                // This second prompt appears whether or not the write step ran. Any answer other
                // than No continues with the export.
                msg = _resourceService.GetResourceString(_resxName, "MB_ERR_WARNING_AUTOREFPARAM_EXP");

                if (_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.No)
                {
                    //▼task#3055  2018/06/26-1
                    string folderPath = _functionProject.GetTempMpeFolderPath();
                    // An empty temporary folder path skips the export and the update request
                    // without showing a message.
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        EvlavanServoAXIS_INFO servoInfo = _componentService.GetComponentAxisInfo(CompornentId);
                        // The file name is "Para" plus axis_no + 1 as four uppercase hex digits.
                        // For example, axis_no 0x0102 gives Para0103.usrs in the temporary folder.
                        filePath = string.Format("{0}\\Para{1:X4}.usrs", folderPath, servoInfo.axis_no + 1);

                        bool ret = this.Mpfnc_UsrsFileExport(filePath, CompornentId, true);
                        // Both values are taken from axis_no: iAxis is bits 8 to 15 and iServo is
                        // the low byte plus one. For axis_no 0x0102, iAxis is 1 and iServo is 3.
                        iAxis = (servoInfo.axis_no >> 8) & 0xFF;
                        iServo = ((servoInfo.axis_no & 0xFF) + 1);

                        // The update request is sent only if Mpfnc_UsrsFileExport reports success,
                        // so a failed export leaves the other process untouched.
                        if (ret)
                        {
                            _interprocComService.SendAutoRefParamUpdateReq(filePath, iAxis, iServo);
                        }
                    }
                    //▲task#3055  2018/06/26-1

                }
            }
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 登録リスト一括削除
        /// </summary>
        void Menu_Del_List()
        {
            uint CompornentId;
            if (!GetHeaderCompornentId(out CompornentId))
                return;

            // The list covers every component that shares the header component's parent, so all of
            // them are removed, not just the selected one. A null or empty list ends the method
            // with no prompt.
            uint parentId = _componentService.GetComponentParentID(CompornentId);
            List<uint> lstCompornentId = _componentService.GetComponentList(parentId);
            if (lstCompornentId == null || lstCompornentId.Count() <= 0)
                return;

            // In Mechatorolink mode a Yes/No prompt with the servo name is shown, defaulting to
            // No. Any other mode defers the decision to ConfirmClose_MPE.
            if(_interprocComService.AppExecMode == AppExecMode.Mechatorolink)
            {
                string servoNm = string.Empty;
                string msg = _resourceService.GetResourceString(_resxName, "MB_CONF_REMOVE_LIST_SERVO_EXP");

                ItemParameterHeader headersDat = _HeaderItem.FirstOrDefault(x => x.CompornentId == CompornentId);
                // If no header matches, the prompt is formatted with an empty servo name.
                if (headersDat != null)
                {
                    servoNm = headersDat.ServoNm;
                }

                msg = string.Format(msg, servoNm);
                if (_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }
            else
            {
                if (!ConfirmClose_MPE(lstCompornentId, true))
                    return;
            }
            // The axis columns are removed only after the confirmation succeeds.
            RemoveAxisCol(lstCompornentId);

            // The saved list is updated only while the list window exists.
            if (_ucListWindow != null)
                Menu_Para_SaveList();
        }

        /// <summary>
        /// 軸値コピー
        /// </summary>
        void Menu_Axis_ValueCopy()
        {
            //コピー元情報取得
            uint baseCmpId;

            if (!GetHeaderCompornentId(out baseCmpId))
                return;

            //コピー可能なコピー先リストを取得する
            List<ItemAxisCopyToInfo> defaultCopyTargetList = GetTargetCopyList(baseCmpId);
            
            // When no component can receive the copy, an information message is shown and the grid
            // is left as it is.
            if (defaultCopyTargetList.Count == 0)
            {
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_COPYWINDOW_COPY_NA");
                _msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            List<uint> listNewWinCmpId = new List<uint>();

            // The dialog model receives the container, the allowed targets and the shared
            // parameter model. BaseComponentID tells it which component the values are copied
            // from.
            AxisValueCopyWindowViewModel dlgModel = new AxisValueCopyWindowViewModel(_container, defaultCopyTargetList, _observableParameterModel);
            dlgModel.BaseComponentID = baseCmpId;

            dlgModel.WindowTitle = _resourceService.GetResourceString(_resxName, "COPYWINDOW_TITLE");
            dlgModel.BaseServoTitle = _resourceService.GetResourceString(_resxName, "COPYWINDOW_TITLE_AXIS_BASE");
            dlgModel.TargetServoTitle = _resourceService.GetResourceString(_resxName, "COPYWINDOW_TITLE_COPY_TO");

            // The servo and axis names are filled in only when a header exists for the base
            // component; otherwise the dialog shows whatever defaults its model has.
            ItemParameterHeader headersDat = _HeaderItem.FirstOrDefault(x => x.CompornentId == baseCmpId);
            if(headersDat != null)
            {
                dlgModel.SrvoInfoName =  headersDat.ServoNm;
                dlgModel.AxisInfoName = headersDat.AxisNm;
            }

            // The dialog is modal, and the using block disposes it once its result has been read.
            using (ucAxisValueCopyWindow dialog = new ucAxisValueCopyWindow(dlgModel))  //161-1
            {
                dialog.Owner = _OwnerWindow;//2017/12/01-1
                dialog.ShowDialog();

                // The method continues only if the dialog was not cancelled and at least one
                // target was chosen. The target IDs are copied into a new list before the dialog
                // is disposed.
                if (!dlgModel.ClickCancel && dlgModel.ListTargetCompId != null && dlgModel.ListTargetCompId.Count > 0)
                    listNewWinCmpId = new List<uint>(dlgModel.ListTargetCompId);
                else
                    return;
            }

            //process progress start
            _pwService.CreateProgressWindow(ProgressType.PC, "");
            _pwService.ShowProgressWindow();

            // The finally block closes the progress window on every path, including the early
            // returns inside the try.
            try
            {
                // If the base has no binding name, the method returns before any column has been
                // moved.
                string baseBindNm = _observableParameterModel.GetAxisBindingName(baseCmpId);
                if (string.IsNullOrEmpty(baseBindNm))
                    return;

                // The original index is saved so that CompAxisSetUpCol can move the base column
                // back when the comparison ends.
                _CompAxisOriginColIndex = FlexGridItem.Columns[baseBindNm].Index;
                // The base column now occupies the first slot after the fixed columns, which is
                // where SetVisibleCompare_OtherAxis reads its reference values.
                FlexGridItem.Columns.Move(_CompAxisOriginColIndex, _fixColBindNm.Length);//#161-1

                int iChkMove = 1;
                // While the header row tagged "ctrlRow" is visible, a second move is made. Example
                // with three fixed columns and the base at 7: the first move puts the base at 3,
                // and the column now at 7 (originally at 6) is then moved to 3, pushing the base
                // to 4. FrozenColumns then becomes 5.
                Row ctrlValHeader = FlexGridItem.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));
                if (ctrlValHeader != null && ctrlValHeader.Visible == true)
                {
                    iChkMove = 2;
                    FlexGridItem.Columns.Move(_CompAxisOriginColIndex, _fixColBindNm.Length);
                }

                // Row 0 of the base column is selected, wherever that column now sits.
                FlexGridItem.Select(0, FlexGridItem.Columns[baseBindNm].Index, true);
                FlexGridItem.FrozenColumns = _fixColBindNm.Length + iChkMove;

                //差分チェック
                List<string> targetBindingNms = new List<string>();

                // Targets without a binding name are skipped in this loop. Each remaining target
                // is marked with flag 1.
                foreach (uint id in listNewWinCmpId)
                {
                    string targetBindNm = _observableParameterModel.GetAxisBindingName(id);
                    if (!string.IsNullOrEmpty(targetBindNm))
                    {
                        targetBindingNms.Add(targetBindNm);
                        SetFlagIsDiffOtherAxisTarget(id, 1);
                    }
                }

                // The mode is switched to CompOtherAxis. The base is marked 0 and every chosen
                // target is marked 1 again, including targets that were skipped above.
                _CompareFlg = (int)CompareMode.CompOtherAxis;
                SetFlagIsDiffOtherAxisTarget(baseCmpId, 0);

                foreach (uint id in listNewWinCmpId)
                {
                    SetFlagIsDiffOtherAxisTarget(id, 1);
                }

                // The cell factory is told to highlight comparison results against the base
                // column.
                SetCellFactoryCompFlg(true, baseBindNm);

                //軸値比較実施
                if (CompTargetAxis(baseBindNm, true, false) == -1)
                {
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_AXISVALCOPY_EXP");
                    _msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    SetCellFactoryCompFlg(false, string.Empty);

                    CompAxisSetUpCol();
                    _CompareFlg = (int)CompareMode.Normal;
                    ClearInitVal();
                    ChangeClassRowVisible();
                    ChangeClassHeaderRowVisible();
                    SelectVisibleFirstCell();
                    SetVisibleSelectAxisCol(true);

                    return;
                }

            }
            finally
            {
                //10/17
                _pwService.CloseProgressWindow();
            }

            // The following steps run only after a successful comparison. They switch to show-all
            // mode and show the compare tab.
            _CompALLDispMode = true;//175

            ChangeDispMode();
         
            SelectVisibleFirstCell();

            MenuEnabled.TabCompareItemVisibility = Visibility.Visible;//2017/12/01-1

            //2017/12/01-1
            //軸値比較経由のNO移行ケースはMPE側の項目を非表示にする
            if (_interprocComService.AppExecMode == AppExecMode.MPE720)
            {
                //2018/2/9 #218
                MenuEnabled.TabMPE720Visibility = Visibility.Collapsed;
            }
            else
            {
                MenuEnabled.TabServoItemVisibility = Visibility.Collapsed;//2018/2/9 #218
            }
        }

        /// <summary>
        /// The model copies the original edit values to every target component. The two skip modes
        /// are passed as ints, and per-item check results are returned through retListCheck.
        /// Afterwards, each target column is refreshed and that target's save mark is set. Each
        /// target must have a column under its binding name, because the Tag lookup indexes the
        /// grid by that name.
        /// </summary>
        public void Axis_ValueCopy(DataSizeErrOptType dDataSizeSkipMode, OutOfRengeErrOptType oOutofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal,
                                                                 List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck)
        {

            _observableParameterModel.CopyAxisData((int)dDataSizeSkipMode, (int)oOutofRangeSkipMode,
                                                                                  listOriginalEditVal,
                                                                                  listTargetCompId, ref retListCheck, _RefUnitSelectedFlg);

            //Axis値を更新
            foreach (uint item in listTargetCompId)
            {
                string bindNm = _observableParameterModel.GetAxisBindingName(item);

                SetAxisVal(FlexGridItem.Columns[bindNm].Tag as List<ItemParameterEditValue>, item);

                SetProjectSaveMark(item, true);//740

            }
        }

        /// <summary>
        /// The snapshot menu item delegates to the same Excel export used by the file menu.
        /// </summary>
        void Menu_Snap_Excel()
        {
            Menu_File_Export_Excel();
        }
        #endregion


        #region Method(Coparison process)

        /// <summary>
        /// 軸値コピー(補足) 個別比較解除
        /// </summary>
        void CompAxisSetUpCol()
        {
            // Every column from the first non-fixed slot onward has its values reset to DiffFlg 1
            // and CtrlValCompDiffColorFlg -1, which clears the comparison markings.
            int iChkIndex = _fixColBindNm.Length;
            foreach (Column col in FlexGridItem.Columns.Where(x => x.Index >= iChkIndex))
            {
                List<ItemParameterEditValue> itemParameter = col.Tag as List<ItemParameterEditValue>;
                if (itemParameter != null)
                {
                    foreach (ItemParameterEditValue item in itemParameter)
                    {
                        item.DiffFlg = 1;
                        item.CtrlValCompDiffColorFlg = -1;//206参考(⑥：常にクリアを追加)
                    }
                }
            }

            // This reverses the moves made in Menu_Axis_ValueCopy. With the example where the base
            // started at 7, the column at slot 3 goes back to 7. If the "ctrlRow" header is
            // visible and the mode is not CompFile, a second move from slot 3 to 7 completes the
            // restore.
            FlexGridItem.Columns.Move(_fixColBindNm.Length, _CompAxisOriginColIndex);//#161-1

            Row ctrlValHeader = FlexGridItem.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));
            if (ctrlValHeader != null && ctrlValHeader.Visible == true && _CompareFlg != (int)CompareMode.CompFile)
            {
                FlexGridItem.Columns.Move(_fixColBindNm.Length, _CompAxisOriginColIndex);
            }

            // The other-axis target flags set during the copy are cleared.
            ClearIsDiffOtherAxisTarget();

            // Freezing returns to only the fixed columns, and row 0 of the base column's original
            // index is selected.
            FlexGridItem.FrozenColumns = _fixColBindNm.Length;
            FlexGridItem.Select(0, _CompAxisOriginColIndex, true);
        }

        /// <summary>
        /// 比較終了
        /// </summary>
        void Menu_Compare_End()
        {
            // The cell factory stops highlighting and the ServoVal column is hidden before the
            // mode is checked.
            SetCellFactoryCompFlg(false, string.Empty);
            FlexGridItem.Columns["ServoVal"].Visible = false;          

            bool impCompFlg = false;
            // The column layout is restored only in the three comparison modes that moved columns.
            // File comparison also records that its imported axis must be removed afterwards.
            if (_CompareFlg == (int)CompareMode.CompOtherAxis || _CompareFlg == (int)CompareMode.CompFile || _CompareFlg == (int)CompareMode.CompOtherAxisCtrlVal)
            {
                CompAxisSetUpCol();
                if (_CompareFlg == (int)CompareMode.CompFile)
                {
                    impCompFlg = true;
                }
            }

            //比較モード終了時況を解除
            _CompareFlg = (int)CompareMode.Normal;
            // These calls run in the same order as in the failure path of Menu_Axis_ValueCopy.
            ClearInitVal();
            ChangeClassRowVisible();
            ChangeClassHeaderRowVisible();
            SelectVisibleFirstCell();
            SetVisibleSelectAxisCol(true);

            //閲覧モード機能制限解除
            if (_interprocComService.AppExecMode == AppExecMode.MPE720)
            {
                MenuEnabled.TabMPE720Visibility = Visibility.Visible;
            }
            else
            {
                MenuEnabled.TabServoItemVisibility = Visibility.Visible;
            }

            MenuEnabled.TabCompareItemVisibility = Visibility.Collapsed;

            // The ServoVal column's Tag is cleared, so it no longer holds comparison data.
            FlexGridItem.Columns["ServoVal"].Tag = null;

            //全部表示モードに戻す
            _CompALLDispMode = true;

            ChangeDispMode();



            // After a file comparison, the imported axis column and the model's import servo under
            // that project are removed, and _ImportTargetCompId is cleared. Otherwise only the
            // selection is refreshed.
            if (impCompFlg == true && _ImportTargetCompId.HasValue)  //179-1
            {
                RemoveImportAxis(new List<uint> { _ImportTargetCompId.Value });
                uint projectId = _componentService.GetComponentParentID(_ImportTargetCompId.Value);
                _observableParameterModel.RemoveComponentImportFileServo(projectId);
                _ImportTargetCompId = null;
            }
            else
            {
                //セルが選択解除された場合に備えて初期選択
                SelectVisibleFirstCell();
            }

            // The comparison header row is switched off last, after the display mode has changed.
            SetGridHeaderCompRow(false);
        }

        #endregion

        #region sbumenu click event

        /// <summary>
        /// 読出操作のサブメニューハンドラ
        /// </summary>
        void SubMenuReadClick()
        {
            // The running flag is cleared at the end of the method on every path.
            _ProcessRunningFlg = true;

            //2017/12/01-1
            //パラメータ編集動作確認アプリの動作モードが以下の場合は、接続確認メッセージを出す
            if (_interprocComService.AppExecMode != AppExecMode.MPE720
                        || ShowProcessingConfirmationWindow((int)SubMenuCallFunctionType.Read))//2018/2/20 #219追加 軸情報読込確認メッセージ
            {
                uint CompornentId;
                string msg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");

                // The Yes/No prompt defaults to No. The header component is looked up only after
                // Yes is chosen.
                if (_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes &&
                         GetHeaderCompornentId(out CompornentId))
                {
                    C1FlexGrid FlexGrid = FlexGridItem;
                    // Only the selected row's parameter is read. If no ItemParameterDisp row is
                    // selected, nothing is read.
                    ItemParameterDisp parameterInfo = FlexGrid.SelectedItem as ItemParameterDisp;

                    if (parameterInfo != null)
                    {
                        //process progress start
                        string ttl = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                        _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, ttl, true, true);
                        _pwService.SetMaxCount(1, 1, 1);
                        _pwService.ShowProgressWindow();

                        // After one parameter is read, every component under the same parent has
                        // its column values and range information refreshed.
                        _observableParameterModel.ReadParameter(CompornentId, (uint)parameterInfo.ParameterId);
                        uint projId = _componentService.GetComponentParentID(CompornentId);
                        foreach (uint id in _componentService.GetComponentList(projId))
                        {
                            string bindNm = _observableParameterModel.GetAxisBindingName(id);
                            SetAxisVal(FlexGrid.Columns[bindNm].Tag as List<ItemParameterEditValue>, id);
                            ParamInfoRangeUpdate(id);//#178-1
                        }

                        // In MPE720 mode the parameter just read is also compared against its
                        // controller value.
                        if (_interprocComService.AppExecMode == AppExecMode.MPE720)//2017/12/01-1
                        {
                            CompareCtrlVal(CompornentId, (uint)parameterInfo.ParameterId);
                        }

                    }
                }
            }

            // The progress window is closed on every path, including paths where none was created.
            _pwService.CloseProgressWindow();//10/17

            _ProcessRunningFlg = false;
            //#3353 ↓
            if (FlexGridItem != null)
                FlexGridItem.Focus();
        }

        /// <summary>
        /// 書込操作のサブメニューハンドラ
        /// </summary>
        void SubMenuWriteClick()
        {
            _ProcessRunningFlg = true;

            //2017/12/01-1
            //パラメータ編集動作確認アプリの動作モードが以下の場合は、接続確認メッセージを出す
            if (_interprocComService.AppExecMode != AppExecMode.MPE720
                        || ShowProcessingConfirmationWindow((int)SubMenuCallFunctionType.Write))//2018/2/20 #219追加 軸情報書込確認メッセージ
            {
                uint CompornentId;
                // Unlike the read handler, writing asks for no Yes/No confirmation beyond the
                // optional confirmation window.
                if (GetHeaderCompornentId(out CompornentId))
                {
                    C1FlexGrid FlexGrid = FlexGridItem;
                    ItemParameterDisp parameterInfo = FlexGrid.SelectedItem as ItemParameterDisp;


                    // Only the selected row's parameter is written. Without a selected
                    // ItemParameterDisp row, nothing happens.
                    if (parameterInfo != null)
                    {
                        //▼edit#1136
                        string ttl = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                        _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, ttl,true,true);
                        _pwService.SetMaxCount(1, 1, 1);
                        _pwService.ShowProgressWindow();
                        //▲edit#1136


                        _observableParameterModel.WriteParameter(CompornentId, (uint)parameterInfo.ParameterId);
                        uint projId = _componentService.GetComponentParentID(CompornentId);
                        // Columns for every component under the same parent are refreshed after
                        // the write; range information is not updated here.
                        foreach (uint id in _componentService.GetComponentList(projId))
                        {
                            string bindNm = _observableParameterModel.GetAxisBindingName(id);
                            SetAxisVal(FlexGrid.Columns[bindNm].Tag as List<ItemParameterEditValue>, id);
                        }

                        // In MPE720 mode the written parameter is compared with its controller
                        // value, and the not-written flag for the controller value is set for this
                        // component.
                        if (_interprocComService.AppExecMode == AppExecMode.MPE720)//2017/12/01-1
                        {
                            CompareCtrlVal(CompornentId, (uint)parameterInfo.ParameterId);
                            SetFlagParamNotWriteCtrlVal(CompornentId, true);//201-7
                        }

                    }
                }
            }

            // The progress window is closed on every path, as in the read handler.
            _pwService.CloseProgressWindow();//10/17
            _ProcessRunningFlg = false;
            //#3388 ↓
            if (FlexGridItem != null)
                FlexGridItem.Focus();
        }
        #endregion

        #region common

        /// <summary>「閉じる」　#110</summary>
        void CloseView()
        {
            // The flag is set before ViewCloseHandler runs, so it is already true when subscribers
            // are called.
            ViewCloseFlg = true;   //#3224
            if (ViewCloseHandler != null)
                ViewCloseHandler(null, null);
        }

        /// <summary>初期化ボタン変更時のイベント</summary>
        void ChangeInitializeButton(uint componentId)
        {
            // The component ID is passed as the sender, and the event args are null.
            if (InitializeButtonChangeHandler != null)
                InitializeButtonChangeHandler(componentId, null);
        }

        /// <summary>
        /// アクティブセルを更新、1行目の任意のセルを選択
        /// </summary>
        void SelectVisibleFirstCell()
        {
            // Without a grid there is nothing to select.
            if (FlexGridItem == null)
                return;

            C1FlexGrid FlexGrid = FlexGridItem;
            // The default target is the first column after the fixed ones. It is used when the
            // current selection lies in the fixed area or when no better visible column is found.
            int colIndex = _fixColBindNm.Length;

            if (FlexGrid.Selection.Column >= colIndex)
            {
                int curCol = FlexGrid.Selection.Column;
                // A current column that is still visible keeps the selection.
                if (FlexGrid.Columns[curCol].Visible == true)
                {
                    colIndex = FlexGrid.Selection.Column;
                }
                else
                {

                    bool isChg = false;
                    // In Mechatorolink mode the nearest visible column to the left is chosen, down
                    // to the first non-fixed column, and otherwise the nearest one to the right.
                    // Example with three fixed columns: current column 6 is hidden and 5 is
                    // visible, so 5 is chosen. If 3 to 5 are all hidden, the scan continues from
                    // 7. If nothing is visible, the selection stays at 3.
                    if (_interprocComService.AppExecMode == AppExecMode.Mechatorolink) //2017/12/01-1
                    {
                        // 0312 start
                        //左にある表示セルを選択
                        for (int i = curCol - 1; i >= colIndex; i--)
                        {
                            if (FlexGrid.Columns[i].Visible == true) //172-148
                            {
                                colIndex = FlexGrid.Columns[i].Index;
                                isChg = true;
                                break;
                            }
                        }
                        //左に表示セルがない場合、右にある表示セルを選択
                        if (!isChg)
                        {
                            for (int j = curCol + 1; j < FlexGrid.Columns.Count; j++)
                            {
                                if (FlexGrid.Columns[j].Visible == true) //172-148
                                {
                                    colIndex = FlexGrid.Columns[j].Index;
                                    break;
                                }
                            }
                        }
                        // 0312 end
                    }
                    else ////2017/12/01-1
                    {
                        // In other modes, if no component ID can be resolved from the current
                        // column's name, colIndex keeps its default.
                        string axisBindingName = FlexGrid.Columns[curCol].ColumnName;

                        //201-5 ↓
                        uint id = 0;
                        if (_observableParameterModel.GetAxisCompornentId(axisBindingName, out id))
                        {
                            // When controller values are selected, an axis column switches to its
                            // paired controller column, provided that column is visible.
                            if (_CtrlValSelectedFlg == true)
                            {
                                //対応するコントローラ列選択
                                if (true == axisBindingName.Contains("Axis"))
                                {
                                    string controllerBindingName = _observableParameterModel.GetControllerBindingName(id);
                                    if (!string.IsNullOrEmpty(controllerBindingName)
                                        && FlexGrid.Columns[controllerBindingName].Visible == true)
                                    {
                                        colIndex = FlexGrid.Columns[controllerBindingName].Index;
                                        isChg = true;
                                    }
                                }
                                //左にある表示セルを選択
                                if (!isChg)
                                {
                                    // The fallback scans exclude every column whose name contains
                                    // "Controller" and otherwise follow the same left-then-right
                                    // order.
                                    for (int i = curCol - 1; i >= colIndex; i--)
                                    {
                                        if (FlexGrid.Columns[i].ColumnName.IndexOf("Controller") <= -1//対象外排除
                                            && FlexGrid.Columns[i].Visible == true) //172-148
                                        {
                                            colIndex = FlexGrid.Columns[i].Index;
                                            isChg = true;
                                            break;
                                        }
                                    }
                                    //左に表示セルがない場合、右にある表示セルを選択
                                    if (!isChg)
                                    {
                                        for (int j = curCol + 1; j < FlexGrid.Columns.Count; j++)
                                        {
                                            if (FlexGrid.Columns[j].ColumnName.IndexOf("Controller") <= -1//対象外排除
                                                 && FlexGrid.Columns[j].Visible == true) 
                                            {
                                                colIndex = FlexGrid.Columns[j].Index;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //対応軸選択
                                if (true == axisBindingName.Contains("Controller"))
                                {
                                    string axisBindingName2 = _observableParameterModel.GetAxisBindingName(id);
                                    if (!string.IsNullOrEmpty(axisBindingName2)
                                        && FlexGrid.Columns[axisBindingName2].Visible == true)
                                    {
                                        colIndex = FlexGrid.Columns[axisBindingName2].Index;
                                        isChg = true;
                                    }
                                }
                                //左にある表示セルを選択
                                for (int i = curCol - 1; i >= colIndex; i--)
                                {
                                    if (FlexGrid.Columns[i].Visible == true) 
                                    {
                                        colIndex = FlexGrid.Columns[i].Index;
                                        isChg = true;
                                        break;
                                    }
                                }
                                //左に表示セルがない場合、右にある表示セルを選択
                                if (!isChg)
                                {
                                    for (int j = curCol + 1; j < FlexGrid.Columns.Count; j++)
                                    {
                                        if (FlexGrid.Columns[j].Visible == true)
                                        {
                                            colIndex = FlexGrid.Columns[j].Index;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        
                        //201-5 ↑
                    }
                }
            }

            // The first visible row is chosen. If every row is hidden, the selection is left
            // unchanged.
            Row targetRow = FlexGrid.Rows.FirstOrDefault(x => x.Visible == true);

            if (targetRow != null)
            {
                FlexGrid.Select(targetRow.Index, colIndex, true);
                // The selection-changed handler is called directly with a range for the new cell,
                // so its follow-up work runs for this selection.
                FlexGridItem_SelectionChanged(FlexGrid, new CellRangeEventArgs(null, new CellRange(targetRow.Index, colIndex)));//170-1
                FlexGrid.Focus();
            }
        }
        #endregion
        #endregion
    }
    //194-2 2018/03/23 SWPJ-827 ↑
}
