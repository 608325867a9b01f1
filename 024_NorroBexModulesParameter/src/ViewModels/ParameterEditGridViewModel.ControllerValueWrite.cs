/*
 * Command handlers for the parameter-edit grid that move values between its per-component
 * controller-value columns, its axis (servo) value columns, the controller and SVP files. Each
 * column is found through a binding name from _observableParameterModel for a component ID, and
 * its Tag holds a List<ItemParameterEditValue>; that Tag list is the state that the write, compare
 * and check helpers all read and replace. Most write commands raise _ProcessRunningFlg, then
 * require the needed column to be shown and a confirmation dialog to be accepted. They then run a
 * per-axis loop over _HeaderItem inside a progress window that a finally block closes, and clear
 * the flag at the end. Smaller helpers detect pending edits, add or remove the comparison header
 * row, switch the copy display mode and start a file import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Forms;

using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm; // C#6.0 Visual Studio2015
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Controls;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>
        ///  全軸 編集中PRM(サーボ値)データをCTRLへ書込みコマンド
        ///          変更サーボ値をコントローラRAMへ書込みを
        /// </summary>
        private void Menu_ServoVal_WriteTo_CtrlVal_AllAxis()
        {
            // The null grid check returns before _ProcessRunningFlg is raised, so this early exit
            // leaves the flag untouched.
            if (FlexGridItem == null)
                return;

            //処理中フラグ
            _ProcessRunningFlg = true;


            //UC処理確認表示____________________
            if (CheckDispCtrlValCol())
                if (ShowProcessingConfirmationWindow((int)ProcessConfirmationType.SERVO_TO_CTRLALL))
                {
                    // Set when at least one header's component reports ulType 0 in its open info
                    // or has IsPnlCommandFlag set; the loop stops at the first such header.
                    bool bSelectAxis = false;

                    foreach (var headerItem in _HeaderItem)
                    {
                        IComponent compoInfo = _componentService.GetComponent(headerItem.CompornentId);
                        if (compoInfo.GetMpOpenInfo().ulType == 0)
                        {
                            bSelectAxis = true;
                            break;
                        }
                        else if (headerItem.IsPnlCommandFlag)
                        {
                            bSelectAxis = true;
                            break;
                        }
                    }

                    // The warning is shown only once, however many axes match, and is
                    // informational only: the write loop below runs either way.
                    if (bSelectAxis == true)
                    {
                        string msg = _resourceService.GetResourceString(_resxName, "MB_WARNING_IDREAD");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }

                    try
                    {
                        // The progress window is closed in the finally block, so it also goes away
                        // if a step inside the loop throws.
                        _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                        _pwService.ShowProgressWindow();

                        foreach (var headerItem in _HeaderItem)
                        {
                            // 編集中はWriteしない。
                            if (CheckEditingData(headerItem.CompornentId) == true)
                            {
                                // An axis with pending edits is never written. OK skips just this
                                // axis and goes on with the next one, while Cancel stops the loop
                                // for all remaining axes.
                                string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_EXIST_EDIT_SERVOVAL_ALLAXIS")
                                        , headerItem.ServoNm, headerItem.AxisNm);

                                if (_msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                                    == DialogResult.OK)
                                {
                                    continue;
                                }
                                break;
                            }

                            // SVPファイル書込み
                            Mpfnc_SvpFileWriteReq(headerItem.CompornentId);

                            // 変更サーボ値をコントローラRAMに書込み
                            List<ItemParameterEditValue> paramEditValueList = null;
                            // The SVP write request above happens before this lookup, so an axis
                            // without a controller column in the grid still gets its SVP file
                            // written and is then skipped at the continue below.
                            string ctrlBindingName = _observableParameterModel.GetControllerBindingName(headerItem.CompornentId);

                            if (FlexGridItem.Columns.Contains(ctrlBindingName) == false)
                            {
                                continue;
                            }
                            // サーボ値取得
                            GetMPEControllerValue(headerItem.CompornentId, ref paramEditValueList);

                            // サーボ値をコントローラ列に反映する。
                            FlexGridItem.Columns[ctrlBindingName].Tag = paramEditValueList;

                            // サーボ値をコントローラ群へ書込み
                            SetControllerVal(paramEditValueList, headerItem.CompornentId);

                            // コントローラ値、サーボ値　比較処理
                            CompareCtrlVal(headerItem.CompornentId);

                            // The axis is marked as written only after its values reach the
                            // controller and have been compared; skipped axes keep their previous
                            // flag.
                            SetFlagParamNotWriteCtrlVal(headerItem.CompornentId, false);


                        }
                    }
                    finally
                    {
                        _pwService.CloseProgressWindow(1);
                    }
                }

            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 軸選択 編集中PRM(コントローラ値)データをPCへ書込みコマンド
        /// </summary>
        private void Menu_CtrlVal_WriteTo_ServoVal_SelectAxis()
        {
            // compornentId is filled by GetHeaderCompornentId in the guard below; msg,
            // paramGetShareError and bVisibilityFlg are passed by ref to WriteCtrlValToServo,
            // which reports through them.
            uint compornentId;
            string msg = String.Empty;
            bool paramGetShareError = false;
            bool bVisibilityFlg = false;

            _ProcessRunningFlg = true;

            // Short-circuit order matters: the confirmation dialog only appears when the
            // controller column is visible, and the header component is only read after the dialog
            // is accepted. Every early return clears _ProcessRunningFlg itself.
            if (!CheckDispCtrlValCol()
                || !ShowProcessingConfirmationWindow((int)ProcessConfirmationType.CTRLALL_TO_SERVO)
                || GetHeaderCompornentId(out compornentId) == false)
            {
                _ProcessRunningFlg = false;
                return;
            }


            // コントローラ通常編集フラグ確認
            if (!CheckExistControllerValData(compornentId))
            {
                // CheckExistControllerValData needs at least two entries in the controller
                // column's list, so an empty column or one with a single entry also ends up here.
                msg = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_CTRLVAL");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                _ProcessRunningFlg = false;
                return;
            }

            // サーボ値に編集データが存在する場合の処理
            if (CheckExistEdittingServoVal(compornentId))
            {
                // Writing controller values replaces the servo values, so any answer other than
                // Yes keeps the pending edits and cancels the whole command.
                string confirmMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_EDITTING_SERVOVAL");
                if (_msgboxService.ShowMsg(confirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    _ProcessRunningFlg = false;
                    return;
                }
            }

            try
            {
                // 変更コントローラ値をサーボへ書込み
                string Title = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                // All three counts passed to SetMaxCount are 1, because this command writes a
                // single axis.
                _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, Title, true, true, false);

                // 全ステップ数を設定する。
                _pwService.SetMaxCount(1, 1, 1);
                _pwService.ShowProgressWindow();

                string ctrlBindingName = _observableParameterModel.GetControllerBindingName(compornentId);

                // Only class-0 entries are sent, sorted by ParameterId. The query builds a new
                // list, so the list stored in the column Tag keeps its own order and contents.
                List<ItemParameterEditValue> paramEditValueList =
                    new List<ItemParameterEditValue>((FlexGridItem.Columns[ctrlBindingName].Tag as List<ItemParameterEditValue>)
                                                        .Where(x => x.ClassNo == 0)
                                                        .OrderBy(x => x.ParameterId));

                paramGetShareError = false;

                // The return code is not checked here; success or failure is seen only through the
                // compare step and the paramGetShareError flag.
                _observableParameterModel.WriteCtrlValToServo(compornentId, paramEditValueList,
                                                            false, ref paramGetShareError, ref bVisibilityFlg, ref msg);

                // After the write, every component under the same parent as the written one gets
                // its axis column reloaded and its user upper/lower limits updated, not just the
                // selected axis.
                uint parentId = _componentService.GetComponentParentID(compornentId);
                IEnumerable<uint> compList =_componentService.GetComponentList(parentId);

                foreach (uint comp in compList)
                {
                    string axisBindingName = _observableParameterModel.GetAxisBindingName(comp);
                    SetAxisVal(FlexGridItem.Columns[axisBindingName].Tag as List<ItemParameterEditValue>, comp);

                    // ユーザー上下限値更新
                    ParamInfoRangeUpdate(comp);
                }

                // 変更したパラメータをSvp書き込み
                Mpfnc_SvpFileSaveReq(compornentId, false);

                // コントローラ値、サーボ値　比較処理
                CompareCtrlVal(compornentId);

                // paramGetShareError is reset to false just before the write, so this message
                // reflects only this write.
                if (paramGetShareError)
                {
                    string warnMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                    _msgboxService.ShowMsg(warnMsg, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            finally
            {
                _pwService.CloseProgressWindow(1);
            }

            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// 全軸 編集中PRM(コントローラ値)データをPCへ書込みコマンド
        /// </summary>
        private void Menu_CtrlVal_WriteTo_ServoVal_AllAxis()
        {
            if (FlexGridItem == null)
                return;

            // Beyond the null grid, an empty header list also returns before _ProcessRunningFlg is
            // raised.
            if (_HeaderItem == null || _HeaderItem.Count() == 0)
                return;

            // Holds "servo : axis" labels of axes with pending servo edits, so a single Yes/No
            // dialog can list them all.
            List<string> ediCtrlNames = new List<string>();
            // Servo names whose write reported paramGetShareError, each stored once, shown
            // together in one message after the progress window closes.
            List<string> visibilityNames = new List<string>();
            string msg = string.Empty;
            bool paramGetShareError = false;
            bool bVisibilityFlg = false;
            // Return code of the last WriteCtrlValToServo call; only 1 lets the loop go on without
            // a prompt.
            long result = 0;

            //処理中フラグ
            _ProcessRunningFlg = true;

            if (CheckDispCtrlValCol())
                if (ShowProcessingConfirmationWindow((int)ProcessConfirmationType.CTRLALL_TO_SERVO))
                {
                    // 編集中の確認メッセージ
                    foreach (var headerItem in _HeaderItem)
                    {
                        if (CheckExistEdittingServoVal(headerItem.CompornentId))
                        {
                            ediCtrlNames.Add(headerItem.ServoNm + " : " + headerItem.AxisNm);
                        }
                    }

                    // One combined confirmation covers all axes: answering No cancels the command
                    // for every axis, even those without edits.
                    if (ediCtrlNames.Count() > 0)
                    {
                        string confirmMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_EDITTING_SERVOVAL");
                        confirmMsg += Environment.NewLine + Environment.NewLine;
                        foreach (string ediCtrl in ediCtrlNames)
                        {
                            confirmMsg += ediCtrl + Environment.NewLine;
                        }
                        confirmMsg += Environment.NewLine;
                        if (_msgboxService.ShowMsg(confirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                            != DialogResult.Yes)
                        {
                            // 書込み編集中のいずれかが「いいえ」を選択した場合。
                            _ProcessRunningFlg = false;
                            return;
                        }
                    }

                    try
                    {
                        // 変更コントローラ値をサーボへ書込み
                        string Title = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                        _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, Title, true, true, false);

                        // The progress totals come from the number of distinct servos and the
                        // component count of the first header's servo. For example, headers (servo
                        // 1, axis A), (servo 1, axis B), (servo 2, axis C) give 2 servos and the
                        // components of servo 1 as the first axis total.
                        IEnumerable<uint> servoIdList = _HeaderItem.Select(x => x.ServoId).Distinct();

                        List<uint> compList = _componentService.GetComponentList(_HeaderItem[0].ServoId);

                        // 全ステップ数を設定する。
                        _pwService.SetMaxCount(servoIdList.Count(), compList.Count, 1);
                        _pwService.ShowProgressWindow();

                        // Set when the current header is the last one or the next header has
                        // another ServoId. The next iteration then reloads compList for the new
                        // servo and resets the axis total, which relies on headers of one servo
                        // being adjacent.
                        bool bAxisSet = false;
                        for (int headerItemIdx = 0; headerItemIdx < _HeaderItem.Count(); headerItemIdx++)
                        {
                            var headerItem = _HeaderItem[headerItemIdx];

                            // 自軸No 設定
                            _pwService.StartServoID(headerItem.ServoId);
                            _pwService.StartAxisID(headerItem.CompornentId);

                            if (bAxisSet == true)
                            {
                                compList = _componentService.GetComponentList(headerItem.ServoId);
                                _pwService.SetAxisMaxCount(compList.Count);
                                bAxisSet = false;
                            }

                            // コントローラ編集データ存在チェック
                            if (!CheckExistControllerValData(headerItem.CompornentId))
                            {
                                string errMsg = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_CTRLVAL_ALLAXIS")
                                    , headerItem.ServoNm, headerItem.AxisNm);

                                if (_msgboxService.ShowMsg(errMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1)
                                != DialogResult.OK)
                                {
                                    break;
                                }
                                _pwService.AxisCountUp();

                                int iCurrentIndex = headerItemIdx + 1;

                                if (iCurrentIndex < _HeaderItem.Count())
                                {
                                    var nextHeaderItem = _HeaderItem[iCurrentIndex];
                                    // Comparing the ServoId strings gives the same result as
                                    // comparing the uint values, since each uint has a single
                                    // decimal text.
                                    if (headerItem.ServoId.ToString().Equals(nextHeaderItem.ServoId.ToString()))
                                    {
                                        continue;
                                    }
                                }

                                bAxisSet = true;

                                continue;
                            }

                            // This reads the controller column of the grid currently shown; the
                            // copy below keeps the Tag list itself unchanged.
                            string ctrlBindingName = _observableParameterModel.GetControllerBindingName(headerItem.CompornentId);

                            // コントローラー通常編集データを対象とする
                            // 下記処理で現在表示しているデータを変更している。
                            List<ItemParameterEditValue> paramEditValueList =
                                new List<ItemParameterEditValue>((FlexGridItem.Columns[ctrlBindingName].Tag as List<ItemParameterEditValue>)
                                                                    .Where(x => x.ClassNo == 0)
                                                                    .OrderBy(x => x.ParameterId));

                            paramGetShareError = false;
                            bVisibilityFlg = false;
                            // Both out-flags are reset before each call, so their values here
                            // belong to this axis only; msg is not reset and keeps the text of
                            // earlier calls unless the call replaces it.
                            result = _observableParameterModel.WriteCtrlValToServo(headerItem.CompornentId, paramEditValueList, true, ref paramGetShareError, ref bVisibilityFlg, ref msg);

                            // サーボ値取得
                            IEnumerable<uint> servoCompList = _componentService.GetComponentList(headerItem.ServoId);

                            foreach (uint comp in servoCompList)
                            {
                                string axisBindingName = _observableParameterModel.GetAxisBindingName(comp);
                                SetAxisVal(FlexGridItem.Columns[axisBindingName].Tag as List<ItemParameterEditValue>, comp);

                                // ユーザー上下限値更新
                                ParamInfoRangeUpdate(comp);
                            }
                            // 変更したパラメータをSvp書き込み
                            Mpfnc_SvpFileSaveReq(headerItem.CompornentId, false);

                            // コントローラ値、サーボ値　比較処理
                            CompareCtrlVal(headerItem.CompornentId);


                            // Contains keeps a servo listed only once when several of its axes
                            // report the error.
                            if (paramGetShareError && !visibilityNames.Contains(headerItem.ServoNm))
                            {
                                visibilityNames.Add(headerItem.ServoNm);
                            }

                            // A failing result stops the loop unless the call set bVisibilityFlg
                            // and gave a message. In that case the message is shown as a warning:
                            // OK goes on with the next axis and Cancel stops.
                            if (result != 1)
                            {
                                // DPRIGREE取得エラー以外の場合、処理を終了する。
                                if (!bVisibilityFlg || string.IsNullOrEmpty(msg))
                                {
                                    break;
                                }

                                // DPRIGREE取得エラーの場合
                                DialogResult errResult = _msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                                if (errResult != DialogResult.OK)
                                {
                                    break;  // 処理を終了する。
                                }
                            }

                            // Reached after a successful write or an accepted warning; a break
                            // above leaves the counter where it was.
                            _pwService.AxisCountUp();

                            int iIndex = headerItemIdx + 1;

                            if (iIndex < _HeaderItem.Count())
                            {
                                var nextHeaderItem = _HeaderItem[iIndex];
                                if (headerItem.ServoId.ToString().Equals(nextHeaderItem.ServoId.ToString()))
                                {
                                    continue;
                                }
                            }

                            bAxisSet = true;
                        }
                    }
                    finally
                    {
                        _pwService.CloseProgressWindow(1);
                    }

                    // Shown only after the finally block has closed the progress window, so the
                    // dialog does not compete with it.
                    if (visibilityNames.Count > 0)
                    {
                        msg = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                        msg += Environment.NewLine + Environment.NewLine;
                        foreach (string visibility in visibilityNames)
                        {
                            msg += visibility + Environment.NewLine;
                        }
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            _ProcessRunningFlg = false;
        }


        /// <summary>
        /// 「編集中のPRMデータを読込む」を押下
        /// </summary>
        private void Menu_Param_Save_SelectAxis()
        {
            // Nothing is written or cleared unless a header component can be resolved.
            uint compornentId = 0;

            if (GetHeaderCompornentId(out compornentId))
            {
                // The SVP file is written first, then edit flags are cleared, then the project
                // save mark is set, so the edit marks go away only after the file request has been
                // issued.
                _pwService.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
                _pwService.ShowProgressWindow();
                // SVPファイル書込み 処理を追加
                Mpfnc_SvpFileWriteReq(compornentId);

                // 編集フラグクリア
                ClearEditFlg(compornentId);

                // プロジェクト保存マークを付ける。
                SetProjectSaveMark(compornentId, false);

                _pwService.CloseProgressWindow(1);
            }
        }

        /// <summary>
        /// 全軸 編集中PRM(サーボ値)データをSVPファイルへ反映しPCへ保持コマンド
        /// </summary>
        private void Menu_Param_Save_AllAxis()
        {
            // Same three steps as the single-axis save, run for each header in list order, under
            // one progress window opened before the loop and closed after it.
            _pwService.CreateProgressWindow(ProgressType.SERVO, "", false, false, false);
            _pwService.ShowProgressWindow();

            foreach (var headerItem in _HeaderItem)
            {
                // SVPファイル書込み 処理を追加
                Mpfnc_SvpFileWriteReq(headerItem.CompornentId);

                // 編集フラグクリア
                ClearEditFlg(headerItem.CompornentId);

                // プロジェクト保存マークを付ける。
                SetProjectSaveMark(headerItem.CompornentId, false);
            }

            _pwService.CloseProgressWindow(1);
        }


        #region [パラメータ編集の処理確認の表示 マルチ確認画面]

        /// <summary>
        /// M800設定支援ツール相当のために マルチ画面確認確認ダイアログを呼びたして処理を行う
        /// </summary>
        private bool ShowProcessingConfirmationWindow(int pcType)
        {
            // The command goes ahead (true) when the dialog is suppressed or accepted, and stops
            // (false) only on cancel.
            bool retFlg = true;

            //再起動メッセージを表示させない設定になっていたら、表示しない
            if (_appInfoService.GetParameterConfirmNotDispFlag())
            {
                // Once the user has ticked the do-not-show option, every later command skips the
                // dialog and proceeds.
                return retFlg;
            }

            // The using block disposes the window after the modal dialog returns and its view
            // model has been read.
            using (ucProcessingConfirmationWindow processingConfirmationWindow = new ucProcessingConfirmationWindow())
            {
                // View_ProcessingConfirmationWindowとViewModel_ProcessingConfirmationWindowをつなげる
                processingConfirmationWindow.ProcessingConfirmationWindowVM = new ProcessingConfirmationWindowViewModel(_container, pcType);

                processingConfirmationWindow.Owner = _OwnerWindow;
                processingConfirmationWindow.ShowDialog();

                // Only an OK answer stores the checkbox state, so cancelling never changes whether
                // the dialog appears next time.
                if (processingConfirmationWindow.ProcessingConfirmationWindowVM.OKFlg)
                {
                    bool flg = processingConfirmationWindow.ProcessingConfirmationWindowVM.RestartChecked;
                    // M800設定支援ツール相当：再起動しない（「次回から表示しない」チェックボックスにチェック）
                    _appInfoService.SetParameterConfirmNotDispFlag(flg);
                }
                else
                {
                    // キャンセル
                    retFlg = false;
                }
            }
            return retFlg;
        }

        #endregion

        #region [Private メソッド_表示・編集状態確認]

        /// <summary>
        /// コントローラ値データが存在するか確認する
        /// </summary>
        private bool CheckExistControllerValData(uint compoId)
        {
            // Reads the column collection through the column-header grid.
            var flxGrdHeader = FlexGridItem.ColumnHeaders;
            bool bExist = false;

            string ctrlBindingName = _observableParameterModel.GetControllerBindingName(compoId);
            if (!flxGrdHeader.Columns.Contains(ctrlBindingName))
            {
                return bExist;
            }

            List<ItemParameterEditValue> ctrlValList = flxGrdHeader.Columns[ctrlBindingName].Tag as List<ItemParameterEditValue>;
            if (ctrlValList == null)
            {
                return bExist;
            }

            // A list needs at least two entries to count as data: 0 or 1 entries return false, 2
            // or more return true.
            if (ctrlValList.Count() > 1)
            {
                bExist = true;
            }
            return bExist;
        }

        /// <summary>
        /// コントローラ値列が表示されているか確認する
        /// 非表示の場合はメッセージを表示し、コントローラ値列を表示する
        /// </summary>
        private bool CheckDispCtrlValCol()
        {
            bool bDisp = false;

            // True only when the controller column is already shown. Otherwise the column is
            // turned on and false is returned, so the calling command stops and must be run again;
            // with a null command nothing is shown and false is returned silently.
            if (_CtrlValSelectedFlg)
            {
                bDisp = true;
            }
            else if (CtrlValSelectedCommand != null)
            {
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTDISP_CTRLVALCOL");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                CtrlValSelectedCommand.Execute(true);
                SetCtrlValOnIsCheckedCommand.Execute(true);
            }
            return bDisp;
        }

        /// <summary>
        /// 値列が表示されているか確認する
        /// 非表示の場合はメッセージを表示し、値列を表示する
        /// </summary>
        private bool CheckDispValCol()
        {
            bool bDisp = false;

            // Here 0 means the value column is shown; any other value shows the message and
            // selects mode 0 through ValSelectedCommand.
            if (_ValSelectedFlg == 0)
            {
                bDisp = true;
            }
            else if (ValSelectedCommand != null)
            {
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTDISP_CTRLVALCOL");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                ValSelectedCommand.Execute(0);
                SetValOnIsCheckedCommand.Execute(true);
            }
            return bDisp;
        }

        /// <summary>
        /// サーボ値列が表示されているか確認する
        /// 非表示の場合はメッセージを表示し、サーボ値列を表示する
        /// </summary>
        private bool CheckDispServoValCol()
        {
            bool bDisp = false;

            // Same pattern as CheckDispCtrlValCol, but it turns on the servo value column and also
            // runs SetCtrlValOnIsCheckedCommand.
            if (_ServoValSelectedFlg)
            {
                bDisp = true;
            }
            else if (ServoValSelectedCommand != null)
            {
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTDISP_CTRLVALCOL");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                ServoValSelectedCommand.Execute(true);
                SetCtrlValOnIsCheckedCommand.Execute(true);
            }
            return bDisp;
        }

        /// <summary>
        /// 両方の値列が表示されているか確認する
        /// 非表示の場合はメッセージを表示し、両方の値列を表示する
        /// </summary>
        private bool CheckDispBothValCol()
        {
            bool bDisp = false;

            // Same pattern for the mode that shows both value columns; false is returned after
            // switching, so the caller stops this run.
            if (_BothValSelectedFlg)
            {
                bDisp = true;
            }
            else if (BothValSelectedCommand != null)
            {
                string msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTDISP_CTRLVALCOL");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                BothValSelectedCommand.Execute(true);
                SetCtrlValOnIsCheckedCommand.Execute(true);
            }
            return bDisp;
        }

        /// <summary>
        /// サーボ値に編集中のデータが存在するか確認する
        /// </summary>
        private bool CheckExistEdittingServoVal(uint compoId)
        {
            var flxGrd = FlexGridItem;
            bool bExist = false;
            List<ItemParameterEditValue> ctrlValList = null;
            List<ItemParameterEditValue> axisValList = null;

            string ctrlBindingName = _observableParameterModel.GetControllerBindingName(compoId);
            string axisBindingName = _observableParameterModel.GetAxisBindingName(compoId);

            // Both columns and both Tag lists must exist; otherwise the result is false, i.e. no
            // pending edits.
            if (flxGrd.Columns.Contains(ctrlBindingName) && flxGrd.Columns.Contains(axisBindingName))
            {
                ctrlValList = flxGrd.Columns[ctrlBindingName].Tag as List<ItemParameterEditValue>;
                axisValList = flxGrd.Columns[axisBindingName].Tag as List<ItemParameterEditValue>;

                if (ctrlValList != null && axisValList != null)
                {
                    foreach (var ctrlVal in ctrlValList)
                    {
                        // Entries are matched by ParameterId, ClassNo and ClassPos together. Only
                        // axis entries that have a controller counterpart are looked at, and the
                        // first match with EditFlg set ends the search.
                        var axisVal = axisValList.FirstOrDefault(x => x.ParameterId == ctrlVal.ParameterId
                                                                    && x.ClassNo == ctrlVal.ClassNo
                                                                    && x.ClassPos == ctrlVal.ClassPos);
                        if (axisVal != null && axisVal.EditFlg)
                        {
                            bExist = true;
                            break;
                        }
                    }
                }
            }
            return bExist;
        }

        /// <summary>
        /// コントローラ値未書込みフラグを設定する
        /// </summary>
        private void SetFlagParamNotWriteCtrlVal(uint compoId, bool bVal)
        {
            var flxGrd = FlexGridItem;
            if (flxGrd == null || flxGrd.Columns.Count <= 0)
                return;

            if (_HeaderItem == null || _HeaderItem.Count() == 0)
                return;

            // Only the first header with this component ID is updated; an unknown ID, an empty
            // header list or an empty grid change nothing.
            var headerItem = _HeaderItem.FirstOrDefault(x => x.CompornentId == compoId);
            if (headerItem == null)
                return;

            headerItem.ParamNotWriteCtrlValFlg = bVal;
        }

        #endregion

        #region [Public メソッド_アシスタント]

        /// <summary>
        /// Public entry points so an outside assistant can run the same read, write and refresh
        /// steps as the menu commands.
        /// </summary>
        public void Assistant_Menu_Servo_Edit_Read()
        {
            Menu_Servo_Edit_Read();
        }

        public long Assistant_Menu_Servo_Edit_Write(uint compornentId)
        {
            // Passes the model's return code straight to the caller without showing any message.
            return _observableParameterModel.WriteEditParameter(compornentId, true);
        }

        public void AssistantSetAxisValue(uint compornentId)
        {
            string axisBindingName = _observableParameterModel.GetAxisBindingName(compornentId);
            // Reloads the axis column from its Tag list, then sets the project save mark with
            // true, unlike the save commands, which pass false.
            SetAxisVal(FlexGridItem.Columns[axisBindingName].Tag as List<ItemParameterEditValue>, compornentId);

            // プロジェクト保存マークを付ける。
            SetProjectSaveMark(compornentId, true);
        }

        #endregion

        #region [Private メソッド_軸選択データ変更読み込み]


        /// <summary>
        /// 軸スタイル等設定時処理向け
        /// 行ヘッダ(非固定グリッド)　項目名ヘッダ(固定グリッド)　の制御を行います。
        /// </summary>
        private void SetGridHeaderCompRow(bool bDisp)
        {
            if (FlexGridItem == null)
                return;

            var flxGrd = FlexGridItem;
            var flxGrdHeader = flxGrd.ColumnHeaders;

            if (bDisp)
            {
                // 正常比較なら
                Row row = new Row();
                // The comparison row is tagged "compRow" so the remove branch can find it again by
                // tag; each call with true appends one more such row.
                row.Height = 20.0;
                row.Tag = "compRow";
                flxGrdHeader.Rows.Add(row);

                int addrow = flxGrdHeader.Rows.Count - 1;


                // Only the fixed columns, indexes 0 to _fixColBindNm.Length - 1, get captions from
                // _fixHeaderNm_Dn; the other cells of the new row stay empty.
                for (int i = 0; i < _fixColBindNm.Length; i++)
                {
                    flxGrdHeader[addrow, i] = _fixHeaderNm_Dn[i];
                }
            }
            else
            {
                // Rows without a tag are passed over, and only the first row tagged "compRow" is
                // removed.
                var headRow = flxGrdHeader.Rows.FirstOrDefault(x => (string)x.Tag != null && ((string)x.Tag).Equals("compRow"));
                if (headRow != null)
                    flxGrdHeader.Rows.Remove(headRow);
            }

            //C1通知
            flxGrd.Invalidate(true);
        }


        private void rbCompDiffSelected(bool? bSelectFlg)
        {
            // A null selection, an empty grid or compare mode COMPARE_ALL leave the display as it
            // is.
            if (bSelectFlg == null) return;

            if (FlexGridItem == null || FlexGridItem.Rows.Count <= 0)
                return;

            // ラジオボタンが「全表示」か、「共通PRMのみ」か、
            var bRbFlg = (bool)bSelectFlg;

            if (_CompareFlg == (int)AxisSelectedType.COMPARE_ALL)
                return;



            // 比較NGではない場合は、全軸表示に戻される
            _CompALLDispMode = !bRbFlg;

            // A true selection returns to the master (all-axis) display and a false one switches
            // to the copy destination display. _CompALLDispMode is set to the opposite of the
            // selection before the switch, and the header check states are refreshed afterwards.
            if (bRbFlg)
            {
                // 全軸表示
                Menu_Copy_DispMode((int)CopyDispModeType.Master, false);
            }
            else
            {
                // コピー軸表示
                Menu_Copy_DispMode((int)CopyDispModeType.Dest, false);
            }

            // チェック状態の更新
            ChangeCopyHeadCheckedState();
        }
        #endregion

        #region [Private メソッド_データ読み込み]

        private void Menu_File_ImportWithConfirmation_Usrs(int iMode)
        {
            string importPath = string.Empty;

            // 処理中フラグをオンにする
            _ProcessRunningFlg = true;

            // USRファイルのインポート
            if (iMode == (int)DataIOType.USR)
            {
                // USR mode uses its own open dialog. FFX mode opens the generic dialog with
                // ParameterFileType.Usr, and any other mode falls back to Csv; cancelling a dialog
                // clears _ProcessRunningFlg and returns before importing.
                if (!this.ShowUsrsUsrFileOpenDialog(ref importPath))
                {
                    _ProcessRunningFlg = false;
                    return;
                }
            }
            else
            {
                ParameterFileType paramFileType = 0;

                if (iMode == (int)DataIOType.FFX)
                    paramFileType = ParameterFileType.Usr;
                else
                    paramFileType = ParameterFileType.Csv;

                if (!this.ShowFileOpenDialog(paramFileType, ref importPath))
                {
                    _ProcessRunningFlg = false;
                    return;
                }
            }

            // インポート＆変更点を表示する
            CompareUsrsFile(importPath, iMode);


            _ProcessRunningFlg = false;
        }

        #endregion


    }
}
