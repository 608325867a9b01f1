/*
 * Compares the parameter values shown in the grid with another value set and validates values
 * typed into the grid. The compare flows first write a formatted value into each matching row's
 * ServoVal cell: servo or controller values from a supplied list, or initial values from the
 * selected axis column's Tag list. They then mark every row as equal, different or without data in
 * CompValFlg. Equal and empty rows are hidden and the copy checkboxes are enabled or disabled, so
 * the grid shows only the differences. ClearInitVal resets this row state. CheckEditData and
 * CheckContentEditData run type-specific checks that report a numeric error code, then turn that
 * code into a message box or an OK/Cancel confirmation that can accept the value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Mvvm;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Linq;
using NorroBex.Modules.Parameter.DataItem;
using System.Windows;
using Microsoft.CodeAnalysis.CSharp.Scripting.Hosting;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Forms;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, Interface.IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        /// 比較対象の表示/非表示を制御する
        /// </summary>
        private void SetVisibleSelectAxisCol(bool bChangeFlg)
        {
            // The grid is read once into a local. Every later access in this method uses the same
            // instance.
            C1FlexGrid FlexGridItem = this.FlexGridItem;
            int iSelCol = FlexGridItem.Selection.Column;

            // Column indexes below _fixColBindNm.Length are the fixed columns. A selection there
            // has no component id, so visibility is left as it is.
            if (iSelCol < _fixColBindNm.Length)
            {
                // 固定列の場合は何もしない
                return;
            }
            uint iSelAxis;
            if (!GetHeaderCompornentId(iSelCol, out iSelAxis))
            {
                // 取得できない場合は何もしない
                return;
            }

            // Only non-fixed columns are scanned. Columns whose component id equals the selected
            // column's id never change here, so the selected component's columns keep their
            // current visibility.
            for (int iLp = _fixColBindNm.Length; iLp < FlexGridItem.Columns.Count; iLp++)
            {
                uint iCompAxis;
                if (!GetHeaderCompornentId(iLp, out iCompAxis))
                {
                    // A column whose header yields no component id is skipped and keeps its
                    // visibility.
                    continue;
                }
                if (iCompAxis != iSelAxis)
                {
                    // 列ヘッダのクリック状態の反転
                    if (_interprocComService.AppExecMode == AppExecMode.NP1BrwsrMode)
                    {
                        // In NP1BrwsrMode every other component's column takes bChangeFlg
                        // directly, and the Controller check below does not apply.
                        FlexGridItem.Columns[iLp].Visible = bChangeFlg;
                        continue;
                    }

                    // サーボ表示時
                    // チェックがついていたときは表示
                    if (_CtrlValSelectedFlg)
                    {
                        // With _CtrlValSelectedFlg set, Controller columns follow bChangeFlg like
                        // the rest.
                        FlexGridItem.Columns[iLp].Visible = bChangeFlg;
                        continue;
                    }

                    // チェックがついていない時表示
                    // 制御フラグが0の場合は必ず非表示にしておきチェックがついていた場合表示
                    if (FlexGridItem.Columns[iLp].ColumnName.IndexOf("Controller") > -1)
                    {
                        // Without that flag, any column whose ColumnName contains "Controller" is
                        // forced hidden. For example, with bChangeFlg true, such a column is
                        // hidden while the other components' columns are shown.
                        FlexGridItem.Columns[iLp].Visible = false;
                        continue;
                    }
                    FlexGridItem.Columns[iLp].Visible = bChangeFlg;
                }
            }
        }

        /// <summary>
        /// 比較用対象の列をセットする
        /// </summary>
        private bool SetCompareServoList(uint compornentId, List<ItemParameterEditValue> compServoParamInfo)
        {
            // The result is true only when the comparison step finds at least one differing row.
            bool retFlg = false;
            C1FlexGrid FlexGridItem = this.FlexGridItem;

            if (compServoParamInfo == null)
            {
                // A null list returns false without closing the progress window and without a
                // message.
                return retFlg;
            }

            // First pass: write every compared item into the ServoVal cell of its row. The
            // comparison below then reads those rows.
            foreach (ItemParameterEditValue info in compServoParamInfo)
            {
                // 行設定値列データをセットする
                if (!SetRowCompareServoData(info))
                {
                    // SetRowCompareServoData fails only when no matching display row exists. The
                    // loop stops at the first such item, so the rows filled before it keep their
                    // new ServoVal.
                    // ProgressBarを閉じる
                    _pwService.CloseProgressWindow();
                    return retFlg;
                }
            }

            // 表示対象のセット
            if (_interprocComService.AppExecMode == AppExecMode.NP1BrwsrMode)
            {
                // NP1BrwsrMode compares formatted display strings through SetVisibleCompare. Other
                // modes compare raw AxisVal entries of the column's Tag list against
                // compServoParamInfo.
                retFlg = SetVisibleCompare(compornentId, false);
            }
            else
            {
                retFlg = SetAxisValCompareForMPE(compornentId, compServoParamInfo, false);
            }

            // False here covers both "no row differs" and a failed axis or column lookup in the
            // compare method. In both cases the progress window is closed and the no-difference
            // message is shown.
            if (!retFlg)
            {
                // ProgressBarを閉じる
                _pwService.CloseProgressWindow();

                // 差分なしメッセージを表示
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_SERVO_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            // On true the progress window is not closed in this method.
            return retFlg;
        }

        /// <summary>
        /// 比較用対象の列をセットする
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="compControllerParamInfo"></param>
        private bool SetCompareControllerList(uint compornentId, List<ItemParameterEditValue> compControllerParamInfo)
        {
            // Follows the same two-pass flow as SetCompareServoList, but always compares through
            // SetAxisValCompareForMPE and uses its own no-difference message.
            bool retFlg = false;
            C1FlexGrid FlexGridItem = this.FlexGridItem;

            if (compControllerParamInfo == null)
            {
                return retFlg;
            }

            foreach (ItemParameterEditValue info in compControllerParamInfo)
            {
                // 行設定値列データをセットする
                if (!SetRowCompareServoData(info))
                {
                    // When an item has no matching row, this returns false without calling
                    // CloseProgressWindow and without a message.
                    return retFlg;
                }
            }

            retFlg = SetAxisValCompareForMPE(compornentId, compControllerParamInfo, false);
            if (!retFlg)
            {
                // ProgressBarを閉じる
                _pwService.CloseProgressWindow();

                // 差分なしメッセージを表示
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_CTRL_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            return retFlg;
        }

        /// <summary>
        /// 比較用初期値列をセットする
        /// </summary>
        private bool SetCompareInitList()
        {
            bool retFlg = false; ;
            C1FlexGrid FlexGridItem = this.FlexGridItem;

            uint iSelAxis;
            // This overload of GetHeaderCompornentId takes only the out parameter. Failure returns
            // false with no message.
            if (!GetHeaderCompornentId(out iSelAxis))
            {
                return retFlg;
            }

            // The axis column's Tag holds that column's List<ItemParameterEditValue>. The initial
            // values come from the same list that backs the column being compared.
            string pName = _observableParameterModel.GetAxisBindingName(iSelAxis);
            if (((List<ItemParameterEditValue>)FlexGridItem.Columns[pName].Tag) == null)
            {
                return retFlg;
            }

            // Each item's initial display value goes into its row's ServoVal cell. An item without
            // a row is passed over rather than reported.
            foreach (ItemParameterEditValue info in (List<ItemParameterEditValue>)FlexGridItem.Columns[pName].Tag)
            {
                // 行設定値列データをセットする
                if (!SetRowCompareInitData(info))
                {
                    // メッセージボックス出力
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_DEFAULT_EXP");
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    return retFlg;
                }
            }

            // Initial-value comparison always uses the string comparison of SetVisibleCompare,
            // whatever the execution mode.
            retFlg = SetVisibleCompare(iSelAxis, false);
            if (!retFlg)
            {
                // メッセージボックス出力
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_DEFAULT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            return retFlg;
        }

        /// <summary>
        /// 比較対象の表示を決定する
        /// </summary>
        private bool SetVisibleCompare(uint compornentId, bool bFirstComp = false)
        {
            // setFlg becomes true as soon as any row differs. Rows are classified and hidden
            // either way.
            bool setFlg = false;
            C1FlexGrid FlexGridItem = this.FlexGridItem;
            // An index of -1 means the component has no axis binding, so no row is touched and
            // false is returned.
            short iParameterAxis = _observableParameterModel.GetAxisBindingIndex(compornentId);
            if (iParameterAxis == -1)
            {
                return false;
            }

            foreach (Row grdRow in FlexGridItem.Rows)
            {
                // The as-cast result is used directly, so every grid row is expected to be bound
                // to an ItemParameterDisp.
                ItemParameterDisp rowDat = (grdRow.DataItem as ItemParameterDisp);
                // This is the row's current value for the compared axis, already in display form.
                string dispVal = rowDat.GetAxisValue(iParameterAxis);
                if (string.IsNullOrEmpty(dispVal))
                {
                    // 比較なし
                    grdRow.Visible = false;
                    rowDat.CompValFlg = ((int)CompValFlgEnum.NonData);
                    continue;
                }

                // 単位+数値取得バグ対応
                var sDispVal = dispVal.Replace(" H", string.Empty).Split('：')[0];
                var servoVal = rowDat.ServoVal;
                // ServoVal is empty for rows that received no compare value, for example after
                // ClearInitVal set it to null. Such rows are treated as having no data.
                if (string.IsNullOrEmpty(servoVal))
                {
                    // 比較なし
                    grdRow.Visible = false;
                    rowDat.CompValFlg = ((int)CompValFlgEnum.NonData);
                    continue;
                }

                //------------------------------
                // コピー制御
                //------------------------------
                string pName = _observableParameterModel.GetAxisBindingName(compornentId);

                // Copy control runs only when the axis column exists in the binding and has a Tag
                // list. Otherwise the row's copy flags keep their previous values.
                if (!string.IsNullOrEmpty(pName)
                    && ((List<ItemParameterEditValue>)FlexGridItem.Columns[pName].Tag) != null)
                {
                    // 同じデータが存在するか
                    ItemParameterEditValue info
                        = ((List<ItemParameterEditValue>)FlexGridItem.Columns[pName].Tag)
                        .FirstOrDefault(x => x.ParameterId == rowDat.ParameterId
                                                && x.ClassFlg == rowDat.ClassFlg
                                                && x.ClassPos == rowDat.ClassPos
                                                && x.BaseEditType == rowDat.BaseEditType
                                                && x.Unit == rowDat.Unit);
                    // The row's copy checkbox is disabled when no edit item matches on
                    // ParameterId, ClassFlg, ClassPos, BaseEditType and Unit, or when the item is
                    // read-only. An editable match enables the checkbox and clears both copy
                    // targets.
                    if ((info == null)
                        || ParameterCommon.IsReadOnlyParameterItem(info))
                    {
                        rowDat.IsCopyCheckBxEnabled = false;
                    }
                    else
                    {
                        rowDat.IsCopyCheckBxEnabled = true;
                        rowDat.IsCopyTarget = false;
                        rowDat.IsCopyParentTarget = false;
                    }
                }
                //------------------------------
                // コピー制御 END
                //------------------------------

                if ((servoVal.Replace(" H", string.Empty).Split('：')[0]).Equals(sDispVal))
                {
                    // 比較なし
                    grdRow.Visible = false;
                    // A row with ClassFlg set and ClassNo 0 gets the parent-class flag values. All
                    // other rows get the own-data values.
                    if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                    {
                        rowDat.CompValFlg = ((int)CompValFlgEnum.ParentClassDataEqual);
                    }
                    else
                    {
                        rowDat.CompValFlg = ((int)CompValFlgEnum.OwnDataEqual);
                    }

                    // bFirstComp only changes the copy target. Every call in this code passes
                    // false.
                    if (bFirstComp)
                    {
                        rowDat.IsCopyTarget = false;
                    }
                }
                else
                {
                    setFlg = true;
                    // ↓比較対象の値が内蔵値を選択した時は表示しない↓
                    if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                    {
                        // A differing parent-class row is shown only while _ClassSelectedFlg is
                        // set. The extra "&& true" does not change the result.
                        grdRow.Visible = _ClassSelectedFlg && true;
                        rowDat.CompValFlg = ((int)CompValFlgEnum.ParentClassDataDiff);
                    }
                    else
                    {
                        grdRow.Visible = true;
                        rowDat.CompValFlg = ((int)CompValFlgEnum.OwnDataDiff);
                    }
                    //↑比較対象の値が内蔵値を選択した時は表示しない↑
                    if (bFirstComp)
                    {
                        // With bFirstComp, each differing row is preselected as a copy target.
                        rowDat.IsCopyTarget = true;
                    }
                }
            }
            return setFlg;
        }


        /// <summary>
        /// 比較対象の表示を決定する For MP-e
        /// </summary>
        private bool SetAxisValCompareForMPE(uint compornentId, List<ItemParameterEditValue> compParamInfo, bool bFirstComp = false)
        {
            // Unlike SetVisibleCompare, this method compares raw AxisVal entries from two edit
            // lists instead of formatted strings. Rows are matched on ParameterId, ClassNo and
            // ClassPos, without ClassFlg.
            bool setFlg = false;
            C1FlexGrid FlexGridItem = this.FlexGridItem;

            if (_observableParameterModel.GetAxisBindingIndex(compornentId) == -1)
            {
                return false;
            }

            // ColumnBinding名を取得
            string pName = _observableParameterModel.GetAxisBindingName(compornentId);

            // The binding name must exist among the header columns and carry a Tag list. Otherwise
            // false is returned before any row is changed.
            if (!FlexGridItem.ColumnHeaders.Columns.Contains(pName))
            {
                return false;
            }

            if ((List<ItemParameterEditValue>)FlexGridItem.ColumnHeaders.Columns[pName].Tag == null)
            {
                return false;
            }

            // masterInfo is the current column's own list. compParamInfo is the list being
            // compared against it.
            List<ItemParameterEditValue> masterInfo = (List<ItemParameterEditValue>)FlexGridItem.ColumnHeaders.Columns[pName].Tag;

            foreach (Row grdRow in FlexGridItem.Rows)
            {
                ItemParameterDisp rowDat = (grdRow.DataItem as ItemParameterDisp);

                // Each row does a linear search in both lists, so the cost grows with rows times
                // items.
                ItemParameterEditValue masterData = masterInfo.FirstOrDefault(
                    x =>
                        x.ParameterId == rowDat.ParameterId
                        && x.ClassNo == rowDat.ClassNo
                        && x.ClassPos == rowDat.ClassPos
                );

                // A row missing from the column's list has no data and its copy checkbox is
                // disabled.
                if (masterData == null)
                {
                    // 比較なし
                    grdRow.Visible = false;
                    rowDat.CompValFlg = ((int)CompValFlgEnum.NonData);
                    rowDat.IsCopyCheckBxEnabled = false;
                    continue;
                }

                // compParamInfo must be non-null. Both callers return earlier when it is null.
                ItemParameterEditValue compData = compParamInfo.FirstOrDefault(
                    x =>
                        x.ParameterId == rowDat.ParameterId
                        && x.ClassNo == rowDat.ClassNo
                        && x.ClassPos == rowDat.ClassPos
                    );

                // A row that exists in the column but not in the compared list is also treated as
                // having no data.
                if (compData == null)
                {
                    // 比較なし
                    grdRow.Visible = false;
                    rowDat.CompValFlg = ((int)CompValFlgEnum.NonData);
                    rowDat.IsCopyCheckBxEnabled = false;
                    continue;
                }

                //------------------------------
                // コピー制御
                //------------------------------
                if (ParameterCommon.IsReadOnlyParameterItem(masterData))
                {
                    rowDat.IsCopyCheckBxEnabled = false;
                }
                else
                {
                    rowDat.IsCopyCheckBxEnabled = true;
                }
                //------------------------------
                // コピー制御 END
                //------------------------------

                if (masterData.AxisVal == compData.AxisVal)
                {
                    // 比較なし
                    grdRow.Visible = false;
                    if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                    {
                        rowDat.CompValFlg = ((int)CompValFlgEnum.ParentClassDataEqual);
                    }
                    else
                    {
                        rowDat.CompValFlg = ((int)CompValFlgEnum.OwnDataEqual);
                    }

                    if (bFirstComp)
                    {
                        rowDat.IsCopyTarget = false;
                    }
                }
                else
                {
                    setFlg = true;
                    // ↓比較対象の値が内蔵値を選択した時は表示しない↓
                    if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                    {
                        grdRow.Visible = _ClassSelectedFlg && true;
                        rowDat.CompValFlg = ((int)CompValFlgEnum.ParentClassDataDiff);
                    }
                    else
                    {
                        grdRow.Visible = true;
                        rowDat.CompValFlg = ((int)CompValFlgEnum.OwnDataDiff);
                    }
                    //↑比較対象の値が内蔵値を選択した時は表示しない↑
                    if (bFirstComp)
                    {
                        rowDat.IsCopyTarget = true;
                    }
                }
            }
            return setFlg;
        }

        /// <summary>
        /// 比較対象の列の行に対して値をセットする
        /// 行とコンポーネントから該当のセルを特定できる
        /// </summary>
        private bool SetRowCompareServoData(ItemParameterEditValue colData)
        {
            // This method returns false only when no display item matches. Callers stop their loop
            // at that point.
            bool ret = false;
            // 行設定値列データをセットする
            List<ItemParameterDisp> lstData = DispData.ToList<ItemParameterDisp>();
            if (lstData == null)
            {
                return ret;
            }

            // 検索する
            ItemParameterDisp info
                = lstData.Find(
                    x => x.ParameterId == colData.ParameterId
                    && x.ClassFlg == colData.ClassFlg
                    && x.ClassNo == colData.ClassNo
                    && x.ClassPos == colData.ClassPos
                );
            if (info == null)
            {
                return ret;
            }

            // 編集データから比較対象データを取得する
            string sDispVal = null;
            int iRowNo = -1;
            // The compare value is formatted with the current choice, reference-unit and no-data
            // settings. This keeps it in the same form as the row's display value that
            // SetVisibleCompare compares against.
            sDispVal = colData.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

            // 比較用の設定値を行に設定する
            if (colData.ClassNo == 0)
            {
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out iRowNo);
            }
            else
            {
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out iRowNo);
            }

            // If the grid row search gives -1, nothing is written but the result is still true,
            // because the display item was found.
            if (iRowNo > -1)
            {
                // The formatted value is written through the grid indexer into the row's
                // "ServoVal" column.
                FlexGridItem[iRowNo, "ServoVal"] = sDispVal;
            }
            ret = true;

            return ret;
        }

        /// <summary>
        /// 比較用初期値行に対して値をセットする
        /// 行から該当のセルを特定できる
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        private bool SetRowCompareInitData(ItemParameterEditValue colData)
        {
            // 編集データから比較対象データを取得する
            string sDispVal = null;
            // Unlike SetRowCompareServoData, this method does not search DispData first. It
            // returns true whether or not a grid row is found.
            int iRowNo = -1;

            // GetInitialDispVal formats the initial value with the same three display flags used
            // for compare values.
            sDispVal = colData.GetInitialDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);

            // 比較用の設定値を行に設定する
            if (colData.ClassNo == 0)
            {
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out iRowNo);
            }
            else
            {
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out iRowNo);
            }

            if (iRowNo > -1)
            {
                FlexGridItem[iRowNo, "ServoVal"] = sDispVal;
            }
            return true;
        }
        /// <summary>
        /// Clears comparison state on every display item. ServoVal becomes null, so a later
        /// SetVisibleCompare classifies unfilled rows as having no data. Copy checkboxes are
        /// re-enabled and both copy targets cleared.
        /// </summary>
        private void ClearInitVal()
        {
            List<ItemParameterDisp> lstData = DispData.ToList<ItemParameterDisp>();
            if (lstData == null)
            {
                return;
            }

            foreach (ItemParameterDisp row in lstData)
            {
                row.ServoVal = null;
                row.CompValFlg = 0;
                row.IsCopyCheckBxEnabled = true;
                row.IsCopyTarget = false;
                row.IsCopyParentTarget = false;
            }
        }

        /// <summary>
        /// 編集データのチェック
        /// </summary>
        private bool CheckEditData(string sCheckVal,  ItemParameterEditValue info)
        {
            // Check_flg starts false and iErr at 0. A value that no branch below checks is
            // rejected with no message.
            bool Check_flg = false;
            int iErr = 0;
            string sErrDetail = string.Empty;

            // A number type with DispType other than 3 goes through CheckNumber. The chain below
            // then leaves that result alone unless CHECK_DeckType also holds.
            if (ParameterCommon.CHECK_NumberType(info.EditType))
            {
                if (info.DispType != 3)
                {
                    Check_flg = CheckNumber(sCheckVal, info, ref iErr, ref sErrDetail);
                }
            }

            // DispType 3 on a number type means a hex-entered number. Decimal-display types use
            // CheckDec. Any other type with DispType 3 is checked nibble by nibble.
            if (ParameterCommon.CHECK_NumberType(info.EditType) && info.DispType == 3)
            {
                Check_flg = CheckNumberDispNibble(sCheckVal, info, ref iErr);
            }
            else if (ParameterCommon.CHECK_DeckType(info.EditType))
            {
                Check_flg = CheckDec(sCheckVal, info, ref iErr);
            }
            else
            {
                if (info.DispType == 3)
                {
                    Check_flg = CheckNibble(sCheckVal, info, ref iErr);
                }
            }

            // Error codes: 2 means bad characters, 3 too large for the size or unparsable, 4
            // outside Min/Max, and 5 a value missing from the allowed content. Codes 6 to 8 show
            // sErrDetail in their message.
            if (!Check_flg)
            {
                if (iErr == 2)
                {
                    // エラーメッセージ
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_STRING_EXP");
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 3)
                {
                    // エラーメッセージ
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_DATASIZE_EXP");
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 4)
                {
                    // For a parameter where CheckSafetyPrm is true, only an OK box is shown and
                    // the value stays rejected. Otherwise an OK/Cancel box lets the user accept
                    // the out-of-range value with OK.
                    if (info.CheckSafetyPrm())
                    {
                        // 確認ウィンドウ
                        string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP2"), info.GetDispMinVal(_RefUnitSelectedFlg), info.GetDispMaxVal(_RefUnitSelectedFlg));
                        DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                        // Check_flg is already false on this path, so OK only confirms the
                        // rejection.
                        if (result == DialogResult.OK)
                        {
                            // 無条件でエラーにする
                            Check_flg = false;
                        }
                    }
                    else
                    {
                        // 確認ウィンドウ
                        string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP"), info.GetDispMinVal(_RefUnitSelectedFlg), info.GetDispMaxVal(_RefUnitSelectedFlg));
                        DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK)
                        {
                            // ユーザー承認でエラーを無視
                            Check_flg = true;
                        }
                    }
                }
                else if (iErr == 5)
                {
                    // Choice errors follow the same rule: OK-only and rejected for CheckSafetyPrm
                    // items, OK/Cancel with acceptance on OK for the rest.
                    if (info.CheckSafetyPrm())
                    {
                        // 確認ウィンドウ
                        string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_CHOICE_EXP2");
                        DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK)
                        {
                            // 無条件でエラーにする
                            Check_flg = false;
                        }
                    }
                    else
                    {
                        // 確認ウィンドウ
                        string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_CHOICE_EXP");
                        DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.OK)
                        {
                            // ユーザー承認でエラーを無視
                            Check_flg = true;
                        }
                    }
                }
                else if (iErr == 6)
                {
                    // エラーメッセージ
                    string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP3"), sErrDetail);
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 7)
                {
                    // エラーメッセージ
                    string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFLIMIT_EXP"), sErrDetail);
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 8)
                {
                    // スクリプトの実行に失敗しました
                    string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_SCRIPTERR_EXP"), sErrDetail);
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            // フォーカスリセット
            FlexGridItem.Focus();        
            return Check_flg;
        }

        /// <summary>
        /// 編集データのチェック（ビット・ニブル詳細）
        /// </summary>
        private bool CheckContentEditData(string sCheckVal, ItemParameterEditValue info)
        {
            // Types that are neither bit nor nibble (or nibble-ex) are rejected here with no
            // message.
            bool Check_flg = false;
            int iErr = 0;

            if (ParameterCommon.CHECK_BitType(info.EditType))
            {
                Check_flg = CheckBitContent(sCheckVal, info, ref iErr);
            }
            else if (ParameterCommon.CHECK_NibbleType(info.EditType) || ParameterCommon.CHECK_NibbleExType(info.EditType))
            {
                Check_flg = CheckNibbleContent(sCheckVal, info, ref iErr);
            }

            // The same codes as CheckEditData are handled, but codes 4 and 5 always offer
            // OK/Cancel, with no CheckSafetyPrm distinction. Grid focus is not reset here.
            if (!Check_flg)
            {
                if (iErr == 2)
                {
                    // エラーメッセージ
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_STRING_EXP");
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 3)
                {
                    // エラーメッセージ
                    string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_DATASIZE_EXP");
                    _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else if (iErr == 4)
                {
                    // 確認ウィンドウ
                    string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP"), info.GetDispMinVal(_RefUnitSelectedFlg), info.GetDispMaxVal(_RefUnitSelectedFlg));
                    DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.OK)
                    {
                        // ユーザー承認でエラーを無視
                        Check_flg = true;
                    }
                }
                else if (iErr == 5)
                {
                    // 確認ウィンドウ
                    string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_CHOICE_EXP");
                    DialogResult result = _msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.OK)
                    {
                        // ユーザー承認でエラーを無視
                        Check_flg = true;
                    }
                }
            }
            return Check_flg;
        }

        /// <summary>
        /// 編集データのチェック（数値型）
        /// </summary>
        private bool CheckNumber(string sCheckVal, ItemParameterEditValue info, ref int iErr, ref string errDetail)
        {
            bool result_flg = false;
            char[] chkArray = "+-".ToCharArray();
            char[] chkNumber = "0123456789".ToCharArray();
            // sCheckVal is split into characters. An empty string passes the character check, and
            // a lone "+" or "-" also passes it.
            char[] chk_sCheckVal = sCheckVal.ToCharArray();

            // 文字列チェックと不要な文字でエラー
            iErr = 2;
            // A leading + or - is allowed, and every other character must be a digit. An empty
            // string passes this loop and is rejected later.
            for (int lpCnt = 0; lpCnt < chk_sCheckVal.Length; lpCnt++)
            {
                if (lpCnt == 0 && chkArray.Contains(chk_sCheckVal[lpCnt]))
                {
                    // +-は許容
                }
                else if (!(chkNumber.Contains(chk_sCheckVal[lpCnt])))
                {
                    return result_flg;
                }
            }

            // サイズ超過でエラー
            iErr = 3;
            uint u_CheckVal;

            // In reference-unit mode the typed number is scaled by Formula and rounded half away
            // from zero before the size check. For example, "3" with Formula 2.5 gives 7.5 and
            // then 8, and with DispType 1 "-3" gives -8.
            if (_RefUnitSelectedFlg && info.RefUnitFlg)
            {
                string cnvCheckVal = sCheckVal;
                decimal dCheckVal;
                // Strings such as "", "+" or "-" fail to parse here and are reported as code 3.
                if (!decimal.TryParse(sCheckVal, out dCheckVal))
                {
                    return result_flg;
                }
                switch (info.DispType)
                {
                    // 符号付き
                    case 1:
                        // DispType 1 is signed, so the scaled value is cast to long.
                        cnvCheckVal = ((long)Math.Round(System.Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                    // 符号無し
                    case 2:
                    default:
                        // マイナス値は設定不可
                        if (chk_sCheckVal[0].Equals('-'))
                        {
                            return result_flg;
                        }
                        cnvCheckVal = ((ulong)Math.Round(System.Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                }
                // TryParse_ParamVal must accept the scaled string for this DispType and Size and
                // yields the raw uint u_CheckVal.
                if (!ParameterCommon.TryParse_ParamVal(cnvCheckVal, System.Convert.ToInt16(info.DispType), 
                                                    info.Size, out u_CheckVal)) {
                    return result_flg;
                }
            }
            else
            {
                // Without reference units, the typed string itself goes to TryParse_ParamVal.
                if (!ParameterCommon.TryParse_ParamVal(sCheckVal, System.Convert.ToInt16(info.DispType), 
                                                    info.Size, out u_CheckVal)) {
                    return result_flg;
                }
            }

            //////////////////////////////////////
            // 汎用スクリプトのチェック
            if (!ParamInfoRangeCheck(sCheckVal, info, ref iErr, ref errDetail))
            {
                return result_flg;
            }
            if (!ParamInfoLimitCheck(sCheckVal, info, ref iErr, ref errDetail))
            {
                return result_flg;
            }

            // 上限下限範囲外でエラー
            iErr = 4;

            // Edit types 1, 201 and 11, and those where CHECK_CommonEditType(..., 1) holds, are
            // compared as signed values. The uint is reinterpreted as int, so 4294967295 becomes
            // -1 in the default unchecked context.
            if ((1 == info.EditType) || (201 == info.EditType) || (11 == info.EditType)
                || ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
                {
                if ((info.Min > (int)u_CheckVal)
                    || ((int)u_CheckVal > info.Max))
                {
                    return result_flg;
                }
            }
            else
            { 
                // All other types compare unsigned, with Min and Max cast to uint.
                if (((uint)info.Min > u_CheckVal)
                    || (u_CheckVal > (uint)info.Max))
                {
                    return result_flg;
                }
            }

            result_flg = true;

            return result_flg;
        }

        /// <summary>
        /// 編集データのチェック（数値値型 かつ 数値表示）
        /// </summary>
        private bool CheckNumberDispNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool result_flg = false;

            // 16進数サイズチェック
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, ref iErr))
            {
                return result_flg;
            }

            // 上限下限範囲外でエラー
            iErr = 4;
            // The string has passed the hex check, so it is parsed as hex. For example, "1A" gives
            // 26.
            uint u_sCheckVal = uint.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Only edit types 1 and 11, and those where CHECK_CommonEditType(..., 1) holds, are
            // treated as signed here. Type 201 is not in this list, unlike in CheckNumber.
            if ((1 == info.EditType) || (11 == info.EditType)
                || ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
                {
                if ((info.Min > (int)u_sCheckVal)
                    || ((int)u_sCheckVal > info.Max))
                {
                    return result_flg;
                }
            }
            else
            { 
                if (((uint)info.Min > u_sCheckVal)
                    || (u_sCheckVal > (uint)info.Max))
                {
                    return result_flg;
                }
            }

            result_flg = true;

            return result_flg;
        }

        /// <summary>
        /// 編集データのチェック（ニブル型）
        /// </summary>
        private bool CheckNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool result_flg=false;
            // 16進数サイズチェック
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, ref iErr))
            {
                return result_flg;
            }

            // 内包する詳細データがチェック
            iErr = 5;
            // The sub-items come from the Tag list of the currently selected column, so the grid
            // selection must be on the column being edited.
            C1.WPF.FlexGrid.ColumnCollection columns = FlexGridItem.Columns;
            C1.WPF.FlexGrid.CellRange cell = FlexGridItem.Selection;

            // Only entries with ClassFlg false are checked, in ClassPos order. If there are none,
            // the value passes.
            foreach (ItemParameterEditValue classInfo
                    in ((List<ItemParameterEditValue>)(columns[cell.Column].Tag)).Where(x => !(x.ClassFlg))
                    .OrderBy(x => x.ClassPos))
            {
                uint iChkSetVal = 0;
                uint u_sCheckVal = uint.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                if (!ParameterCommon.CHECK_BitType(info.EditType))
                {
                    // Each sub-item's field is cut out of the full value by its Size and ClassPos:
                    // bit extraction for bit types, nibble extraction otherwise.
                    iChkSetVal = ParameterCommon.GET_nibbleValue(u_sCheckVal, classInfo.Size, classInfo.ClassPos);
                }
                else
                {
                    iChkSetVal = ParameterCommon.GET_bitValue(u_sCheckVal, classInfo.Size, classInfo.ClassPos);
                }

                // Each extracted field, cast to ushort, must be a key of that sub-item's
                // ClassNibbleContent. The first field that is not a key rejects the whole value
                // with code 5.
                if (!classInfo.ClassNibbleContent.ContainsKey((ushort)iChkSetVal))
                {
                    return result_flg;
                }
            }

            result_flg = true;

            return result_flg;
        }

        /// <summary>
        /// 編集データのチェック（10進数表示型）
        /// </summary>
        private bool CheckDec(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool result_flg = false;
            char[] chkArray = "+-".ToCharArray();
            char[] chkNumber = "0123456789".ToCharArray();
            // Only the text before the full-width colon is checked. For example, "12：label" is
            // checked as "12". An empty leading part is code 2.
            string[] checkVal = sCheckVal.Split('：');

            iErr = 2;
            if (String.IsNullOrEmpty(checkVal[0]))
            {
                return result_flg;
            }

            // A trailing " H" is removed, so a value shown in hex form can be typed back as
            // displayed.
            string checkValTrim = checkVal[0].Replace(" H", string.Empty);

            uint u_checkVal;
            switch (info.DispType)
                {
                case 1:
                case 2:
                    {
                        char[] chk_auxNo = checkValTrim.ToCharArray();
                        {
                            // 文字列チェックと不要な文字でエラー
                            iErr = 2;
                            for (int lpCnt = 0; lpCnt < chk_auxNo.Length; lpCnt++)
                            {
                                if (lpCnt == 0 && chkArray.Contains(chk_auxNo[lpCnt]))
                                {
                                    // With DispType 2, a leading '-' is rejected as code 2, while
                                    // '+' is allowed. DispType 1 accepts both signs.
                                    if (chk_auxNo[lpCnt] == '-' && info.DispType == 2)
                                    {
                                        // 符号無しのマイナス値は設定不可
                                        return result_flg;
                                    }
                                    // +-は許容
                                }
                                else if (!(chkNumber.Contains(chk_auxNo[lpCnt])))
                                {
                                    return result_flg;
                                }
                            }

                            // サイズ確認
                            iErr = 3;
                            // The value must fit info.Size as parsed by TryParse_ParamVal.
                            // Otherwise it is code 3.
                            if (!ParameterCommon.TryParse_ParamVal(checkValTrim, System.Convert.ToInt16(info.DispType), 
                                                                info.Size, out u_checkVal))
                            {
                                return result_flg;
                            }
                            // The text is replaced by the parsed uint in decimal form, so a value
                            // like "+07" becomes "7" for the key lookup below.
                            checkValTrim = u_checkVal.ToString();
                        }
                    }
                    break;
                case 3:
                default:
                    // Hex entry is checked for valid hex digits and size. The helper sets iErr
                    // itself when it fails.
                    iErr = 2;
                    if (!CheckTypeHexStringAndSize(checkValTrim, info.Size, ref iErr))
                    {
                        return result_flg;
                    }
                    break;
            }

            // Passing the format checks leaves only the content check. A value that is not a key
            // of ClassDecContent is code 5.
            iErr = 5;

            switch (info.DispType)
            {
                case 1:
                case 2:
                    // Decimal display types look the key up from the normalised decimal string.
                    u_checkVal = uint.Parse(checkValTrim);
                    if (!info.ClassDecContent.ContainsKey(u_checkVal))
                    {
                        return result_flg;
                    }
                    break;
                case 3:
                default:
                    // Hex display types parse the trimmed text as hex. For example, "0A" looks up
                    // key 10.
                    u_checkVal = uint.Parse(checkValTrim, System.Globalization.NumberStyles.AllowHexSpecifier);
                    if (!info.ClassDecContent.ContainsKey(u_checkVal))
                    {
                        return result_flg;
                    }
                    break;
            }

            result_flg = true;

            return result_flg;
        }
    }
}
