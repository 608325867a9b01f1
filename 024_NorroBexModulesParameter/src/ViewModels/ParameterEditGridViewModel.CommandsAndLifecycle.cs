/*
 * Handles the command properties, save confirmation and teardown for the parameter edit grid view
 * model. Before axes are connected, disconnected or deleted, or the view closes, the Can* methods
 * choose a confirmation by execution mode. MPLink mode uses ConfirmProjectSave and every other
 * mode uses ConfirmClose_MPE, and either one returns false to stop the operation. Connected,
 * Disconnected, Deleted and Close then drop the affected axis columns through RemoveAxisCol.
 * Dispose removes the grid, filter, event-aggregator, window-message and interprocess
 * subscriptions and clears command references, and a flag makes it run only once.
 */
using C1.WPF.FlexGrid;
using C1.WPF.FlexGridFilter;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ParaGridCellFactorys;
using NorroBex.Modules.Parameter.Views;
using Microsoft.Win32;
using System.Windows.Interactivity;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Functions.Jaltavia;
using System.Windows.Forms;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region ViewModelプロパティ

        #region Command
        #region CategoryUpdateCommand
        /// <summary>
        /// The command properties are auto-properties with public setters, so they can be assigned
        /// from outside this file. Dispose sets most of them back to null so the view no longer
        /// reaches the view model through them.
        /// </summary>
        public DelegateCommand CategoryUpdateCommand
        {
            get;set;
        }
        #endregion
        #region CategorySelectedCommand
        public DelegateCommand<ItemParameterCategory> CategorySelectedCommand
        {
            get; set;
        }
        #endregion
        #region ClassSelectedCommand
        /// <summary>
        /// This command and the checkbox-style selection commands below take a nullable bool
        /// parameter, so a null state can reach the handler as well as true or false.
        /// </summary>
        public DelegateCommand<bool?> ClassSelectedCommand
        {
            get;set;
        }
        #endregion
        #region ChoiceSelectedCommand
        public DelegateCommand<bool?> ChoiceSelectedCommand
        {
            get; set;
        }
        #endregion
        #region RefUnitSelectedCommand
        public DelegateCommand<bool?> RefUnitSelectedCommand
        {
            get; set;
        }
        #endregion
        #region CtrlValSelectedCommand
        public DelegateCommand<bool?> CtrlValSelectedCommand
        {
            get; set;
        }
        #endregion
        #region SetCtrlValOnIsCheckedCommand
        public ICommand SetCtrlValOnIsCheckedCommand
        {
            get; set;
        }
        #endregion
        #region ServoValSelectedCommand
        public DelegateCommand<bool?> ServoValSelectedCommand
        {
            get;set;
        }
        #endregion
        #region SetServoValOnIsCheckedCommand
        public ICommand SetServoValOnIsCheckedCommand
        {
            get; set;
        }
        #endregion
        #region BothValSelectedCommand
        public DelegateCommand<bool?> BothValSelectedCommand
        {
            get; set;
        }
        #endregion
        #region SetBothValOnIsCheckedCommand
        public ICommand SetBothValOnIsCheckedCommand
        {
            get; set;
        }
        #endregion
        #region ValSelectedCommand
        /// <summary>
        /// Unlike the bool? selection commands, this one and SelectOutOfRangeCommand take a
        /// nullable int parameter.
        /// </summary>
        public DelegateCommand<int?> ValSelectedCommand
        {
            get;set;
        }
        #endregion
        #region SetValOnIsCheckedCommand
        public ICommand SetValOnIsCheckedCommand
        {
            get; set;
        }
        #endregion
        #region SelectOutOfRangeCommand
        public DelegateCommand<int?> SelectOutOfRangeCommand
        {
            get; set;
        }
        #endregion
        #region CompSelectedCommand
        public DelegateCommand<bool?> CompSelectedCommand
        {
            get; set;
        }
        #endregion
        #region SetCompDiffIsCheckedCommand
        public ICommand SetCompDiffIsCheckedCommand
        {
            get; set;
        }
        #endregion

        /// <summary>
        //チェックボックスOnIsChecked
        /// </summary>
        public ICommand CopyCheckCommand
        {
            get
            {
                // The command is created on first read and then cached, so every binding shares
                // one instance that forwards the clicked row item to CompCopyChecked.
                if (_CopyCheckCommand == null)
                {
                    _CopyCheckCommand = new DelegateCommand<ItemParameterDisp>((prm) => CompCopyChecked(prm));
                }
                return _CopyCheckCommand;
            }
        }
        /// <summary>
        /// 比較元ヘッダーチェックボックス
        /// </summary>
        public bool? CopyHeadIsChecked
        {
            get
            {
                return _CopyHeadIsChecked;
            }
            set
            {
                // bHead guards against re-entry. Menu_Copy_AllCheckBox may update row checkboxes
                // that write back to this header property, and this check makes those nested sets
                // return at once instead of recursing.
                if (bHead)
                {
                    return;
                }
                bHead = true;
                // change is worked out before null is turned into false, so it compares the raw
                // incoming value. For example, if the header is false and null arrives, change is
                // true, the stored value stays false, and Menu_Copy_AllCheckBox(false) still runs
                // and applies the state to every row again.
                bool change = _CopyHeadIsChecked != value;
                // The header never stores the indeterminate state. Null becomes false before it is
                // stored, so the HasValue test below always passes once a value has been set here.
                if (!value.HasValue) value = false;
                this.SetProperty(ref _CopyHeadIsChecked, value);
                if (_CopyHeadIsChecked.HasValue && change)
                {
                    Menu_Copy_AllCheckBox((bool)_CopyHeadIsChecked);
                }
                // The guard is released only after the bulk update finishes, so the next user
                // click on the header is handled normally.
                bHead = false;
            }
        }
        /// <summary>
        /// プロジェクトのセーブ確認
        /// </summary>
        /// <param name="compIdList">取外和軸のアドレス</param>
        /// <returns>チェック項目</returns>
        private bool ConfirmProjectSave(List<uint> compIdList)
        {
            // Returns true to let the caller go on (saved, or the user chose not to save) and
            // false when the user cancels at either the flash-write question or the save prompt.
            bool bResult = true;
            List<string> strDispItem = new List<string>();
            List<string> strFlashItem = new List<string>();
            string strMsgBoxString = "";
            string strMsg = string.Empty;
            List<uint> parentIdList = null;
            List<uint> mpeAxisList = new List<uint>();
            bool bExistSafetyParameter = false;
            bool bConfirmInit = false;
            DialogResult result = DialogResult.No;

            /*************例外処理**********************************/
            if (_interprocComService.AppExecMode == AppExecMode.MPLinkOnMPE && _ColumnOnLineFlg)
                return true;


            // With open mode 1 the check is skipped and the operation is allowed at once.
            if (_openMode == 1) return true;

            // One pass sorts the components into two lists: servo names whose project needs
            // saving, and servo names whose data needs a flash write. Both lists hold each name
            // once. mpeAxisList gets only the first component ID found for each servo name, so if
            // components 5 and 6 share one servo name, only 5 is queued for the MPE file write.
            foreach (uint nCompId in compIdList)
            {
                //プロジェクトを保存する確認
                if (CheckProjectSaveFlg(nCompId))
                {
                    ItemParameterHeader pt = _HeaderItem.FirstOrDefault(x => x.CompornentId == nCompId);
                    // A component with no matching header row is skipped for the save list,
                    // because the prompt has no name to show for it.
                    if (pt == null) continue;
                    if (!strDispItem.Contains(pt.ServoNm))
                    {
                        strDispItem.Add(pt.ServoNm);
                        mpeAxisList.Add(nCompId);
                    }
                }
                //フラッシュ書き込みの確認
                if (CheckNeedFlashData(nCompId))
                {
                    ItemParameterHeader pt = _HeaderItem.FirstOrDefault(x => x.CompornentId == nCompId);
                    if (pt != null)
                    {
                        if (!strFlashItem.Contains(pt.ServoNm))
                        {
                            strFlashItem.Add(pt.ServoNm);
                        }
                    }
                }
            }

            // If neither list has an entry, no dialog appears and the method returns true.
            if (strDispItem.Count > 0 || strFlashItem.Count > 0)
            {
                strMsgBoxString = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_EXP");
                // MPLinkOnMPE mode swaps in its own message text. Both texts are format strings
                // whose placeholder is filled with the newline-separated servo names below.
                if (_interprocComService.AppExecMode == AppExecMode.MPLinkOnMPE)
                {
                    strMsgBoxString = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_EXP_MPE");
                }

                foreach (string sAxisnm in strDispItem)
                {
                    strMsg += sAxisnm;
                    strMsg += "\r\n";
                }
                // Only the servo names that need a project save go into the message. Servo names
                // that need a flash write lead only to the separate question that follows.
                string confMsg = string.Format(strMsgBoxString, strMsg);

                // The flash-write question comes before the save prompt, and its default button is
                // No. Any answer other than Yes returns false at once, so nothing is saved and the
                // operation stops.
                if (0 < strFlashItem.Count)
                {
                    string strFlow = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_NOT_FLASH_WRITE");
                    DialogResult resultFlash = _msgboxService.ShowMsg(strFlow, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (DialogResult.Yes != resultFlash)
                    {
                        bResult = false;   //Cancel
                        return bResult;
                    }
                }


                // The scan stops at the first component that reports the safety-parameter flag as
                // 1. One such component is enough to switch to the safety dialog.
                foreach (uint id in compIdList)
                {
                    ushort bOn = 0;
                    _observableParameterModel.GetExistSafetyParameter(id, ref bOn);
                    if (bOn == 1)
                    {
                        bExistSafetyParameter = true;
                        break;
                    }
                }
                if (bExistSafetyParameter)
                {
                    string strMessage = _resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");
                    // The safety dialog can set bConfirmInit through its ref argument. That value
                    // reaches ProjectSave only on the non-MPE path below.
                    result = _msgboxService.SafetyShowMsg(strMessage, confMsg, ref bConfirmInit, MessageBoxIcon.None, MessageBoxButtons.YesNoCancel, DialogResult.Yes);
                }
                else
                {
                    // Without safety parameters a plain Yes/No/Cancel box is shown with Yes as the
                    // default. Yes saves, No goes on without saving, and Cancel or closing the box
                    // stops the operation.
                    result = _msgboxService.ShowMsg(confMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                if (result == DialogResult.Yes)
                {
                    // The selected components are reduced to their distinct parent IDs, so a
                    // project shared by several axes is saved once. For example, axes 3 and 4
                    // under parent 1 give the list {1}.
                    parentIdList = new List<uint>();
                    foreach (uint id in compIdList)
                    {
                        uint uiParentid = _componentService.GetComponentParentID(id);
                        if (!parentIdList.Contains(uiParentid))
                            parentIdList.Add(uiParentid);
                    }

                    // 安全パラ機能
                    if (_interprocComService.AppExecMode == AppExecMode.MPLinkOnMPE)
                    {
                        // In MPLinkOnMPE mode the save is done as one file-write request per
                        // queued axis, inside a progress window. The window is closed after the
                        // loop, so it stays open for the whole batch.
                        _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                        _pwService.ShowProgressWindow();

                        foreach (uint mpeChangeAxis in mpeAxisList)
                        {
                            Mpfnc_SvpFileWriteReq(mpeChangeAxis);
                        }
                        _pwService.CloseProgressWindow(1);
                    }
                    else
                    {
                        // In every other mode the distinct parent projects are saved together,
                        // along with the initialization choice from the safety dialog.
                        ProjectSave(parentIdList, bConfirmInit);

                    }
                    bResult = true;
                }
                else if (result == DialogResult.No)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }

            return bResult;
        }

        /// <summary>
        /// セーブされていません、保存してください
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        private bool ConfirmClose_MPE(List<uint> compIdList,bool bRemoveList = false)
        {
            // Starts as false so that every early return caused by a declined warning tells the
            // caller to stop.
            bool bResult = false;
            string strMsgBoxString = string.Empty;
            string strMsg = string.Empty;
            string strMsgBoxInfo = string.Empty;
            DialogResult result = DialogResult.No;
            List<string> strDispAxisItem = new List<string>();
            List<uint> modifiedAxisList = new List<uint>();

            // Collects the axes present in DictAxisInfo that CheckEditingData reports as being
            // edited, labeled "servo : axis" for the message. IDs missing from the dictionary, or
            // with a null header, are left out.
            foreach (uint id in compIdList)
            {
                Dictionary<uint, ItemParameterHeader> dictHeader = _observableParameterModel.DictAxisInfo;

                if (dictHeader.ContainsKey(id))
                {
                    ItemParameterHeader itemHeader = dictHeader[id];
                    if (itemHeader != null && CheckEditingData(id))
                    {
                        strDispAxisItem.Add(itemHeader.ServoNm + " : " + itemHeader.AxisNm);
                        modifiedAxisList.Add(id);
                    }
                }
            }

            // Only when at least one axis is being edited does the dialog depend on whether the
            // columns are online.
            if (strDispAxisItem.Count > 0)
            {
                strMsgBoxInfo = string.Empty;
                strMsg = string.Empty;
                foreach (string sAxisBagNm in strDispAxisItem)
                {
                    strMsg += sAxisBagNm;
                    strMsg += System.Environment.NewLine;
                }

                //セーブされていません、保存してください
                if (_ColumnOnLineFlg)
                {
                    // bRemoveList is true only when called from CanDelete, and it picks the
                    // remove-list version of each message.
                    if (!bRemoveList)
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_WARN_EDITTING_SERVOVAL");
                    }
                    else
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_WARN_REMOVE_LIST_EDITTING_SERVOVAL");
                    }
                    strMsgBoxString = string.Format(strMsgBoxInfo, strMsg);
                    result = _msgboxService.ShowMsg(strMsgBoxString, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.Yes)
                    {
                        return bResult;
                    }
                }
                else
                {
                    // Offline, the user can save first. Yes writes each edited axis, then clears
                    // its edit flag and its project-save mark, so it is not reported as modified
                    // again.
                    if (!bRemoveList)
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_SAVE_EXP_MPE");
                    }
                    else
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_WARN_REMOVE_LIST_PROJECT_SAVE_EXP_MPE");
                    }
                    strMsgBoxString = string.Format(strMsgBoxInfo, strMsg);
                    result = _msgboxService.ShowMsg(strMsgBoxString, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                        _pwService.ShowProgressWindow();

                        foreach (uint mpeChangeAxis in modifiedAxisList)
                        {
                            Mpfnc_SvpFileWriteReq(mpeChangeAxis);
                            ClearEditFlg(mpeChangeAxis);
                            SetProjectSaveMark(mpeChangeAxis, false);
                        }

                        _pwService.CloseProgressWindow(1);
                        bResult = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                    }
                    // The offline branch always returns here, so the online-only control-value
                    // check below never runs after it.
                    return bResult;
                }

            }

            // When online, a second warning lists axes whose ParamNotWriteCtrlValFlg is set. The
            // user again has to answer Yes, the default being No, or the method returns false.
            if (_ColumnOnLineFlg)
            {
                List<string> strDispNoCtrlValItem = new List<string>();
                //コントロール値を書き込んでいない軸のチェック
                foreach (uint nCompId in compIdList)
                {
                    Dictionary<uint, ItemParameterHeader> dictHeader = _observableParameterModel.DictAxisInfo;

                    if (dictHeader.ContainsKey(nCompId))
                    {
                        ItemParameterHeader itemHeader = dictHeader[nCompId];
                        if (itemHeader != null)
                        {
                            if (itemHeader.ParamNotWriteCtrlValFlg)
                            {
                                strDispNoCtrlValItem.Add(itemHeader.ServoNm + " : " + itemHeader.AxisNm);
                            }
                        }
                    }
                }
                if (strDispNoCtrlValItem.Count > 0)
                {
                    strMsgBoxInfo = string.Empty;
                    strMsg = string.Empty;
                    foreach (string sAxisBagNm in strDispNoCtrlValItem)
                    {
                        strMsg = strMsg + sAxisBagNm + System.Environment.NewLine;
                    }
                    if (!bRemoveList)
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_WARN_NOTWRITE_CTRLVAL");
                    }
                    else
                    {
                        strMsgBoxInfo = _resourceService.GetResourceString(_resxName, "MB_WARN_REMOVE_LIST_NOTWRITE_CTRLVAL");
                    }
                    strMsgBoxString = string.Format(strMsgBoxInfo, strMsg);
                    result = _msgboxService.ShowMsg(strMsgBoxString, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.Yes)
                    {
                        return bResult;
                    }
                }
            }
                
            // Reached when nothing was being edited and no warning was declined, or when the user
            // said Yes to every warning shown.
            bResult = true;

            return bResult;
        }

        /// <summary>
        /// 保存確認
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        public bool CanConnect(List<uint> compIdList)
        {
            bool result = false;
            // Only MPLink mode uses the project-save confirmation, and every other execution mode
            // uses the MPE close confirmation. CanDisconnect follows the same rule.
            if (_interprocComService.AppExecMode == AppExecMode.MPLink)
            {
                result = ConfirmProjectSave(compIdList);
            }
            else
            {
                result = ConfirmClose_MPE(compIdList);
            }

            return result;
        }
        public void Connected(List<uint> compIdList)
        {
            // Removes the grid columns of the given axes. The same call follows a disconnect or a
            // delete.
            RemoveAxisCol(compIdList);
        }

        public bool CanDisconnect(List<uint> compIdList)
        {
            bool result = false;
            if (_interprocComService.AppExecMode == AppExecMode.MPLink)
            {
                result = ConfirmProjectSave(compIdList);
            }
            else
            {
                result = ConfirmClose_MPE(compIdList);
            }

            return result;
        }
        public void Disconnected(List<uint> compIdList)
        {
            //切断した軸
            RemoveAxisCol(compIdList);
        }

        /// <summary>
        /// Same dispatch as CanConnect, except that the MPE path is told the axes are being removed
        /// from the list, which changes only the message wording.
        /// </summary>
        public bool CanDelete(List<uint> compIdList)
        {
            bool result = false;
            if (_interprocComService.AppExecMode == AppExecMode.MPLink)
            {
                result = ConfirmProjectSave(compIdList);
            }
            else
            {
                result = ConfirmClose_MPE(compIdList, true);
            }
            return result;
        }
        public void Deleted(List<uint> compIdList)
        {
            RemoveAxisCol(compIdList);
        }

        /// <summary>
        /// Several header rows can carry the same component ID, so the IDs are made distinct before
        /// asking. With no headers the list is empty, and both confirmations then return true
        /// without a dialog.
        /// </summary>
        public bool CanClose()
        {
            List<uint> UseCompIdData = new List<uint>();
            foreach (ItemParameterHeader header in _HeaderItem)
            {
                if (!UseCompIdData.Contains(header.CompornentId))
                {
                    UseCompIdData.Add(header.CompornentId);
                }
            }
            if (_interprocComService.AppExecMode == AppExecMode.MPLink)
            {
                return ConfirmProjectSave(UseCompIdData);
            }
            else
            {
                return ConfirmClose_MPE(UseCompIdData);
            }
        }

        public void Close()
        {
            // Detaches the grid layout and column-header handlers first, so none of them fire
            // while the columns are being removed below.
            if (FlexGridItem != null)
            {
                FlexGridItem.LayoutUpdated -= FlexGridItem_LayoutUpdated;
                FlexGridItem.ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                FlexGridItem.ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                FlexGridItem.ColumnHeaders.Loaded -= ColumnHeaders_Loaded;
                FlexGridItem.ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;
                FlexGridItem.ResizedColumn -= FlexGridItem_ResizedColumn;
            }

            if (_CellMenu != null)
            {
                CloseCellMenu();
            }
            // The list window is closed and its reference cleared, so a later Close finds nothing
            // left to close.
            if (_ucListWindow != null)
            {
                _ucListWindow.Close();
                _ucListWindow = null;
            }

            // The keys are copied into a separate list before removal, so RemoveAxisCol gets a
            // list that does not change if DictAxisInfo changes while the columns are removed.
            List<uint> keys = new List<uint>();
            foreach (var key in _observableParameterModel.DictAxisInfo.Keys)
            {
                keys.Add(key);
            }

            // When no axes are loaded, RemoveAxisCol is not called.
            if (0 < keys.Count)
            {
                RemoveAxisCol(keys);
            }
        }
        /// <summary>
        /// 表示リスト生成で指定した比較対象と表示制御を取得する。
        /// </summary>
        /// <param name="targetCompId">取得対象コンポーネント</param>
        public int GetHeaderItemCompState(uint targetCompId)
        {
            // Returns -1 when there are no header rows or no row has the component ID. Otherwise
            // it returns IsDiffOtherAxisTarget of the first matching row.
            var index=-1;
            if (_HeaderItem != null)
            {
                var item = _HeaderItem.FirstOrDefault(x => x.CompornentId == targetCompId);

                if (item!=null)
                {
                    index=item.IsDiffOtherAxisTarget;
                }
            }


            return index;
        }

        #endregion

        #endregion

        #region ユーザー メソッド

        /// <summary>
        /// Runs the security-check open request. If the request returns 0, that 0 is returned at
        /// once with no waiting and no dialog.
        /// </summary>
        private long TakeSecurityCheck(string strYMW7FilePath, string strTempFolderPath, int nType, string strDefName, string strDefPass, string strReProjectPass)
        {
            string sError = "";
            long result = 0;

            //resultが失敗処理判定
            result = _mpeProjectFileService.OpenProjectFileReqFromSecurityCheck(strYMW7FilePath, nType, strDefName, strDefPass, strReProjectPass);

            if (result != 0)
            {
                long nRes = 0;
                // This one code is kept aside before the wait, because the wait overwrites result,
                // and this code has to survive both for the message choice and for the error icon.
                if (result == 0xA0A0546DL)
                {
                    nRes = result;
                }

                // 初期設定確認ファイル待ち
                result = WaitCtrlSaveValueFileExistEx(strTempFolderPath + @"\TDEF\$pcdef", ref strDefName, ref strDefPass, ref strReProjectPass);

                // When the kept code is set, it replaces whatever the wait returned, though the
                // wait has still run and may have updated the ref strings.
                if (nRes != 0)
                {
                    result = nRes;
                }

                // エラー内容
                switch (result)
                {
                    case 0xA0A03104L:
                    case 0xA0A0546BL:
                    case 0xA0A0546CL:
                    case 0xA0A0546DL:
                        sError = _resourceService.GetResourceString(_resxName, "MB_ERR_PROJECTFILE_LOGIN_LOGININFO");
                        break;
                    case 0xA0A05465L:
                        sError = _resourceService.GetResourceString(_resxName, "MB_ERR_PROJECTFILE_LOGIN_SECURITYKEY");
                        break;
                    default:
                        break;
                }

                if (sError == "")
                {
                    // A code with no message is turned into 1 and returned without a dialog, as
                    // the original comment says, so it is not treated as an error.
                    result = 1;  // エラーにはしない
                }
                else
                {
                    MessageBoxIcon msgicon = MessageBoxIcon.Question;
                    // The code kept before the wait is shown with an error icon, and the other
                    // listed codes with a question icon.
                    if (result == 0xA0A0546DL)
                    {
                        msgicon = MessageBoxIcon.Error;
                    }
                    DialogResult dlg = _msgboxService.ShowMsg(sError, MessageBoxButtons.RetryCancel, msgicon, MessageBoxDefaultButton.Button1);
                    if (dlg == DialogResult.Retry)
                    {

                        // Retry calls the method again with the current name and passwords,
                        // repeating the open request, the wait and this dialog until the result is
                        // not a listed code or the user cancels.
                        result = TakeSecurityCheck(strYMW7FilePath, strTempFolderPath, nType, strDefName, strDefPass, strReProjectPass);
                    }
                    else
                    {
                        // Cancel returns 0, the same value the method returns when the first open
                        // request gives 0.
                        result = 0;
                    }
                }
            }

            return result;
        }  

        #endregion

        #region initializeButtonのデリゲートを定義する。
        /// <summary>
        /// 初期化ボタンのイベントを公開
        /// </summary>
        public EventHandler InitializeButtonChangeHandler
        {
            get;set;
        }
        #endregion

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // _disposed is set before any cleanup, so a second call, whether from Dispose or the
            // finalizer, returns here at once.
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // Cleanup runs only on the explicit Dispose path. When the finalizer calls with false,
            // this method only marks the object disposed.
            if (disposing)
            {
                // マネージドなリソースは明示的に解放

                FlexGridItem.SelectionChanging -= FlexGridItem_SelectionChanging;
                FlexGridItem.SelectionChanged -= FlexGridItem_SelectionChanged;
                FlexGridItem.PreviewMouseLeftButtonDown -= FlexGridItem_PreviewMouseLeftButtonDown;
                FlexGridItem.LayoutUpdated -= FlexGridItem_LayoutUpdated;
                FlexGridItem.PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
                FlexGridItem.BeginningEdit -= FlexGridItem_BeginningEdit;
                FlexGridItem.CellEditEnding -= FlexGridItem_CellEditEnding;
                FlexGridItem.CellEditEnded -= FlexGridItem_CellEditEnded;
                FlexGridItem.KeyUp -= FlexGridItem_KeyUp;
                FlexGridItem.PreviewKeyDown -= FlexGridItem_PreviewKeyDown;

                FlexGridItem.ColumnHeaders.MouseLeave -= ColumnHeaders_MouseLeave;
                FlexGridItem.ColumnHeaders.MouseMove -= ColumnHeaders_MouseMove;
                FlexGridItem.ColumnHeaders.SizeChanged -= ColumnHeaders_SizeChanged;
                FlexGridItem.ColumnHeaders.Loaded -= ColumnHeaders_Loaded;
                FlexGridItem.ResizedColumn -= FlexGridItem_ResizedColumn;

                // The cell factory and command bindings are dropped together with the handlers, so
                // the grid keeps no references back into this view model.
                FlexGridItem.CellFactory = null;
                FlexGridItem.CommandBindings.Clear();
                if (_CellContextMenuItem != null)
                {
                    _CellContextMenuItem.Clear();
                }

                if (_CellCM != null)
                {
                    _CellCM.Items.Clear();
                }

                // The filter handlers are removed only if a filter exists, but the reference is
                // cleared either way.
                if (_fGridFilter != null)
                {
                    _fGridFilter.FilterApplied -= _fGridFilter_FilterApplied;
                    _fGridFilter.EditorClosed -= _fGridFilter_EditorClosed;
                    _fGridFilter.EditorOpened -= _fGridFilter_EditorOpened;
                }
                _fGridFilter = null;

                _gridCell = null;
                if (_dispData != null)
                {
                    _dispData.Clear();
                    _dispData = null;
                }

                // Each Unsubscribe names the same handler the subscription used. Without these
                // calls the event aggregator could keep delivering locale, reference-unit, viewer,
                // comparison and security-check events to a disposed instance.
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.ApplicationEvents.LocaleChangedEvent>().Unsubscribe(LocaleChanged);
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.InterprocessComEvents.UpdateRefUnitInfoEvents>().Unsubscribe(UpdateRefUnitInfo);
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.InterprocessComEvents.UpdateAutoRefParamInfoEvents>().Unsubscribe(UpdateAutoRefParamInfo);

                /* Viewer */
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.InterprocessComEvents.OpenProjectFileForViewerEvents>().Unsubscribe(OpenProjectFileForViewer);
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.InterprocessComEvents.CompareProjectFileEvents>().Unsubscribe(CompareProjectFile);
                /* SecurityCheck*/
                _eventAggregator.GetEvent<NorroBex.Infrastructure.Events.InterprocessComEvents.OpenProjectFileFromSecurityCheckEvents>().Unsubscribe(OpenProjectFileFromSecurityCheck);

                // Clearing the command and menu references lets bindings release the delegates
                // that point into this view model.
                loadedCommand = null;
                unloadedCommand = null;
                ViewCloseHandler = null;
                MenuCommand = null;
                MenuEnabled = null;
                CategorySelectedCommand = null;
                ClassSelectedCommand = null;
                ChoiceSelectedCommand = null;
                RefUnitSelectedCommand = null;
                CtrlValSelectedCommand = null;
                ServoValSelectedCommand = null;
                ValSelectedCommand = null;
                CategoryUpdateCommand = null;
                SetCtrlValOnIsCheckedCommand = null;
                SelectOutOfRangeCommand = null;
                CompSelectedCommand = null;

                /******************************** Ver.02.51.00 start ****************************/
                //このウィンドウのメッセージへのフック解除
                if (_hwndSource != null)
                {
                    // The WndProc hook is removed before the source reference is cleared, because
                    // once the reference is null the hook can no longer be detached.
                    _hwndSource.RemoveHook(WndProc);
                    _hwndSource = null;
                }
                /******************************** Ver.02.51.00 end   ****************************/
                ThisSourceHandle = IntPtr.Zero;
                FlexGridItem = null;
                if (_interprocComService != null)
                {
                    // The interprocess service is the one dependency checked for null here, and
                    // the component-ID callback is detached only when the service exists.
                    _interprocComService.GetParameterComponentIdListEvent -= GetAxisComponentIdList;
                }

                InitializeButtonChangeHandler = null;
                
            }
        }

        // ファイナライザ

        ~ParameterEditGridViewModel()
        {
            // 不要になったガベージを取得するようにガベージ コレクタに依頼し、
            // インスタンスが解放されるようにします
            Dispose(false);
        }

        // IDisposable
        public void Dispose()
        {
            // SuppressFinalize follows the explicit cleanup so the finalizer does not run later,
            // since its Dispose(false) call would only hit the disposed guard.
            Dispose(true);

            // ファイナライザを抑止
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
