/*
 * Holds the project-open, file-import compare, bulk servo read/write and controller-value menu
 * actions of the parameter edit grid view model. Each action sets _ProcessRunningFlg while it runs
 * and clears it at the end. Work against devices or files runs inside a progress window that a
 * finally block closes. Results are written back into the FlexGrid, where each axis or controller
 * column keeps its value list in the column Tag. The grid is then refreshed through SetAxisVal,
 * SetControllerVal and CompareCtrlVal. Importing a file moves _observableParameterModel.OpenMode
 * to file mode while the imported axes are set up, then back to memory mode.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using static C1.WPF.FlexGrid.SelectionMode;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// Interaction logic for ucParameterEditGrid
    /// </summary>
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        //パラメータロード開始
        private void Menu_ProjectOpen()
        {
            //tempフォルダからプロジェクト情報ファイルをオープン
            String strTempFolderPath = _functionProject.GetTempMpeFolderPath();
            // The security-check and axis-select steps below read from a YMW7 subfolder under the
            // temp folder. The open request itself is given the temp folder root.
            strTempFolderPath = strTempFolderPath + @"\YMW7";
            String resfullpath = String.Empty;

            // Set for the whole open sequence and cleared at the end, whatever result the open
            // produces.
            _ProcessRunningFlg = true;
            int ifirstCompornentId = 0;

            //20200720_1
            string warningMsg = "";
            string txtservolist = "";
            string skipParamMsg = "";
            //20200720_1

            long tmp = _mpeProjectFileService.OpenProjectFileReq(ref resfullpath, _functionProject.GetTempMpeFolderPath());
            // A result of -1 skips every following step, including the error message, so nothing
            // is shown to the user.
            if (tmp != -1)
            {
                //セキュリティチェック取得
                if (tmp != 0)
                {
                    // Only a nonzero open result triggers the wait. Its return code then replaces
                    // tmp. A zero open result goes straight to the axis selection below.
                    tmp = WaitCtrlSaveValueFileExistEx(strTempFolderPath + @"\TDEF\$pcdef", ref warningMsg, ref txtservolist, ref skipParamMsg);
                }
                // Only these four codes lead to the security check. Any other nonzero code falls
                // through to the open-error message.
                if (tmp == 0xA0A03104 ||
                    tmp == 0xA0A05465 ||
                    tmp == 0xA0A0546B ||
                    tmp == 0xA0A0546C)
                {
                    // The four codes form two pairs. The first pair selects component id 0 and the
                    // second pair selects 1 as the starting component for TakeSecurityCheck.
                    switch (tmp)
                    {
                        case 0xA0A03104:
                        case 0xA0A05465:
                            ifirstCompornentId = 0;
                            break;
                        case 0xA0A0546B:
                        case 0xA0A0546C:
                            ifirstCompornentId = 1;
                            break;
                        default:
                            break;
                    }
                    // The messages and servo list filled in by WaitCtrlSaveValueFileExistEx are
                    // passed on here. A return of 0 from the check counts as failure.
                    if (TakeSecurityCheck(resfullpath, strTempFolderPath, ifirstCompornentId, warningMsg, txtservolist, skipParamMsg) == 0)
                    {
                        // A nonzero tmp here blocks the axis dialog below. Because this branch is
                        // not the else-if, no open-error message is shown either.
                        tmp = 1;
                    }
                    else
                    {
                        //読み込みOK
                        tmp = 0;
                    }
                }
                else if (tmp != 0)
                {
                    // Reached for any nonzero code outside the four security codes. The axis
                    // dialog is then skipped because tmp stays nonzero.
                    string x = _resourceService.GetResourceString(_resxName, "MB_ERR_PROJECTFILE_OPEN");
                    _msgboxService.ShowMsg(x, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }

                // Reached with 0 either from a direct zero open result or from a passed security
                // check.
                if (tmp == 0)
                {
                    //軸選択ダイアログ表示
                    tmp = ShowAxisSelect(strTempFolderPath, 0);
                }
            }
            // Cleared on every path except an exception, because the method has no early return
            // after the flag is set.
            _ProcessRunningFlg = false;
        }


        /// <summary>
        /// 取込ファイルの文字サーボパラメータとファイルから取り込むの生成を行い、
        /// 比較画面への表示を行います。
        /// </summary>
        /// <param name="strUsrsFilePath">
        /// Usrsファイルパス
        /// </param>
        /// <param name="iMode">モード、2:ファイル指定モード</param>
        private void CompareUsrsFile(String strUsrsFilePath, int iMode)
        {
            // Receives the servo id that AddFileServoWithFile assigns to the imported file. Every
            // cancel path below uses it to remove that servo again.
            uint uiServoid = 0;
            bool bCompareMode220 = false;

            // OpenModeによって取りこんだパラメータ、取りこんでないパラメータを設定＆削除する
            //     0:ProjectFile(プロジェクト読み込み)
            //     1:USRS/YMW7File(ファイル取り込み) bID220サーボ
            //     2:USRS/YMW7File(ファイル取り込み) 通常サーボ
            //     3:mpePRM
            //     4:YMW7File(ファイル取り込み) YMW7サーボ
            //     8:dev File(MPT2000)

            bool bYmw7mode = false;

            // Mode 4 is the only one that passes YMW7 handling to the model calls and picks the
            // YMW7 dialog captions.
            if (iMode == 4)
            {
                bYmw7mode = true;
            }

            // Filled with the component ids of the imported axes to compare, either from the
            // selection dialog or as the single axis.
            List<uint> lstAxisIndex = new List<uint>();

            //ファイル指定モードかどうか
            if (iMode == 1 || iMode == 2)
            {
                // Modes 1 and 2 make SetCompMode work in its 220 compare mode. Modes 3, 4 and 0 do
                // not.
                bCompareMode220 = true;
            }

            {
                //進捗確認Windowオープン
                try
                {
                    // The progress window is only up while the file is added. The finally block
                    // closes it on both the normal path and the early return.
                    _pwService.CreateProgressWindow(
                        ProgressType.PC,
                        "",
                        false,
                         false,
                        false);
                    _pwService.ShowProgressWindow();
                    // A failed import returns before any axis or grid state has changed, so no
                    // cleanup is needed.
                    if (!_observableParameterModel.AddFileServoWithFile(strUsrsFilePath, ref uiServoid, bYmw7mode))
                        return;
                }
                finally
                {
                    _pwService.CloseProgressWindow();
                }


                //軸一覧
                List<uint> cmpid = _componentService.GetComponentList(uiServoid);

                //複数軸存在する場合は軸選択画面を表示
                if (cmpid.Count > 1)
                {
                    //取り込みパラメータ情報に格納されている一覧データを取得
                    ObservableCollection<SelectAxisItem> lstSelectAxis = new ObservableCollection<SelectAxisItem>();

                    // Builds one dialog row per imported axis, with the servo, axis name and
                    // comments read from the file header of that component.
                    foreach (uint compId in cmpid)
                    {
                        SelectAxisItem item = new SelectAxisItem();
                        // Passing false for the third argument reads the header from the file at
                        // strUsrsFilePath.
                        ItemParameterHeader itemParameterHeader = _observableParameterModel.GetImportFileParameterHeader(compId, strUsrsFilePath, false, bYmw7mode);
                        item.ServoNm = itemParameterHeader.ServoNm;
                        item.AxisNm = itemParameterHeader.AxisNm;
                        item.AxisComments = itemParameterHeader.AxisComments;
                        item.CompornentId = compId;
                        item.IsCheced = false;
                        lstSelectAxis.Add(item);
                    }
                    // The first axis is pre-checked so the dialog opens with one valid selection.
                    lstSelectAxis[0].IsCheced = true;
                    //ダイアログオープン
                    var viewModel = new ucImportFileAxisSelectWindowViewModel(_container, lstSelectAxis);
                    // The dialog is modal and owned by the grid's owner window. Its view model is
                    // read after ShowDialog returns.
                    using (ucImportFileAxisSelectWindow view = new ucImportFileAxisSelectWindow(viewModel))
                    {
                        view.Owner = _OwnerWindow;
                        view.ShowDialog();

                        //ダイアログOKの時は選択状態を保持
                        if (viewModel.ClickOK && viewModel.ListSelectCompId != null && viewModel.ListSelectCompId.Count > 0)
                        {
                            // The checked axes are copied in the order the dialog returns them.
                            // The first becomes the base axis further down.
                            foreach (uint compId in viewModel.ListSelectCompId)
                            {
                                lstAxisIndex.Add(compId);
                            }
                        }
                        else
                        {
                            // 取りこんだファイルを削除
                            _observableParameterModel.RemoveComponentImportFileServo(uiServoid);
                            // Cancel, or OK with nothing selected, removes only the imported
                            // servo. No axis has been added to the grid yet at this point.
                            return;
                        }
                    }
                }
                else
                {
                    // With a single imported axis, no dialog is shown and that axis is used
                    // directly.
                    lstAxisIndex.Add(cmpid[0]);
                }


                //EDITから起動した場合は、サーボ＆軸データがすでに格納されているため
                //追加せず、起動時の情報で表示情報を構築する


                //文字列比較モード有効
                _observableParameterModel.OpenMode = (int)Enum_PARAMETER_OPENMODE.OWNER_OPENMODE_FILE;
                // File mode and path stay set only through CategoryInit, ParameterEditInit and the
                // copy-target lookup. They are reset to memory mode once the targets are chosen.
                _observableParameterModel.OpenFilePath = strUsrsFilePath;

                //分類情報取得
                _observableParameterModel.CategoryInit(lstAxisIndex);

                //SvoParam側のサーボ一覧、Usrs側の情報の文字列描画
                _observableParameterModel.ParameterEditInit(lstAxisIndex, bYmw7mode);

                //列幅調整
                SetAxisCol();


                //----------
                //軸表示異常

                UInt32 uiBaseCmpId;

                //基本サーボ設定
                uiBaseCmpId = lstAxisIndex[0];

                // Refreshes the category view, if the command is bound, before the copy targets
                // are gathered.
                if (CategoryUpdateCommand != null) CategoryUpdateCommand.Execute();

                //対象軸情報を取得
                List<ItemAxisCopyToInfo> listItemAxisCopyToInfo = GetTargetCopyList(uiBaseCmpId);
                // With no axis to compare against, the imported axis columns are removed before
                // the servo, because ParameterEditInit has already added them.
                if (listItemAxisCopyToInfo.Count == 0)
                {
                    //軸データをすべて削除して比較処理終了
                    RemoveImportAxis(lstAxisIndex);

                    // 取りこんだファイルを削除
                    _observableParameterModel.RemoveComponentImportFileServo(uiServoid);
                    return;
                }


                //比較コピー先選択ダイアログ
                List<UInt32> lstTargetAxisIndex = new List<uint>();

                // Count is at least 1 here because zero returned above, so this branch means
                // exactly one target, and it is taken without a dialog.
                if (listItemAxisCopyToInfo.Count <= 1)
                {
                    //単数軸
                    lstTargetAxisIndex.Add(listItemAxisCopyToInfo[0].CompornentId);
                }
                else
                {
                    //複数軸

                    //対象コピー取得後に比較先画面起動
                    var viewModel = new AxisValueCopyWindowViewModel(
                        _container,
                        listItemAxisCopyToInfo,
                        _observableParameterModel
                        );

                    // The first selected import axis is the compare base. The dialog captions
                    // switch to the YMW7 wording in mode 4.
                    viewModel.BaseComponentID = uiBaseCmpId;
                    viewModel.WindowTitle = _resourceService.GetResourceString(_resxName, "AXISVALUECOPYWINDOW_IMPORT_TITLE");
                    // Mode 4 uses the YMW7 resource strings for the base caption and the
                    // difference list title. Every other mode uses the plain ones.
                    if (iMode == 4)
                    {
                        viewModel.BaseServoTitle = _resourceService.GetResourceString(_resxName, "AXISVALUECOPYWINDOW_IMPORT_BASE_TITLE_YMW7");
                        viewModel.DifferenceFileName = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_LISTTITLE_DIFF_YMW7");
                    }
                    else
                    {
                        viewModel.BaseServoTitle = _resourceService.GetResourceString(_resxName, "AXISVALUECOPYWINDOW_IMPORT_BASE_TITLE");
                        viewModel.DifferenceFileName = _resourceService.GetResourceString(_resxName, "AXISCOPYTO_LISTTITLE_DIFF");
                    }
                    viewModel.TargetServoTitle = _resourceService.GetResourceString(_resxName, "AXISVALUECOPYWINDOW_IMPORT_TARGET_TITLE");
                    // Servo and axis names are copied only when a grid header exists for the base
                    // component. Otherwise the dialog keeps its defaults.
                    ItemParameterHeader itemParam = _HeaderItem.FirstOrDefault(x => x.CompornentId == uiBaseCmpId);
                    if (itemParam != null)
                    {
                        viewModel.SrvoInfoName = itemParam.ServoNm;
                        viewModel.AxisInfoName = itemParam.AxisNm;
                    }
                    using (ucAxisValueCopyWindow view = new ucAxisValueCopyWindow(viewModel))
                    {
                        view.Owner = _OwnerWindow;
                        view.ShowDialog();


                        // Cancel, or a result with no targets, removes both the imported axis
                        // columns and the imported servo, the same as the no-target case.
                        if (!viewModel.ClickCancel && viewModel.ListTargetCompId != null && viewModel.ListTargetCompId.Count > 0)
                        {
                            // A new list is built from the dialog's ids so later changes in the
                            // dialog model do not affect it.
                            lstTargetAxisIndex = new List<uint>(viewModel.ListTargetCompId);
                        }
                        else
                        {
                            // Cleanup order matches the other late exits: axis columns first, then
                            // the imported servo.
                            RemoveImportAxis(lstAxisIndex);

                            // 取りこんだファイルを削除
                            _observableParameterModel.RemoveComponentImportFileServo(uiServoid);
                            return;
                        }
                    }

                }

                // Memory mode and an empty path are set before SetCompMode. Its failure path
                // therefore leaves the model in memory mode too.
                _observableParameterModel.OpenMode = (int)Enum_PARAMETER_OPENMODE.OWNER_OPENMODE_MEMORY;
                _observableParameterModel.OpenFilePath = String.Empty;


                //ヘッダーのサーボ名をセット
                if (!SetCompMode(uiBaseCmpId, lstTargetAxisIndex, bCompareMode220))
                {
                    //軸データをすべて削除して比較処理終了
                    RemoveImportAxis(lstAxisIndex);

                    //取りこんだファイルを削除
                    _observableParameterModel.RemoveComponentImportFileServo(uiServoid);
                    return;
                }

                // Builds the compare header row once SetCompMode has stored the base and target
                // axes.
                SetGridHeaderCompRow(true);

                //表示モードを決定する
                if (iMode == 3 || iMode == 4)
                {
                    //通常サーボ時は単数軸表示モード
                    _CompALLDispMode = false;
                }
                else
                {
                    //それ以外は複数表示モード
                    _CompALLDispMode = true;
                }

                //表示モード変更
                ChangeDispMode();

                //先頭セルを選択状態にして表示する
                SelectVisibleFirstCell();

                // The compare tab is made visible. Which tab is hidden depends on the execution
                // mode: the MPE720 tab under MPE, otherwise the servo tab.
                MenuEnabled.TabCompareItemVisibility = System.Windows.Visibility.Visible;

                //取込時はサーボコマンドタブの非表示
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    MenuEnabled.TabMPE720Visibility = Visibility.Collapsed;
                }
                else
                {
                    MenuEnabled.TabServoItemVisibility = Visibility.Collapsed;
                }
                // Remembers the base imported axis so later compare actions know which column came
                // from the file.
                _ImportTargetCompId = uiBaseCmpId;
            }
        }

        //20200720_1
        //secread----------------
        private void ClearEditFlg(uint compoId)
        {
            //軸選択ダイアログ取込時ポジション情報クリア用

            C1FlexGrid flexGrid = FlexGridItem;

            //履歴情報クリア
            if (flexGrid != null && flexGrid.Columns.Count > 0)
            {

                // Tracks whether any flag was cleared, so the grid is redrawn only when something
                // actually changed.
                bool isEditFg = false;

                List<ItemParameterEditValue> listItemValue = null;

                String strColname = _observableParameterModel.GetAxisBindingName(compoId);
                //サーボ軸列

                if (flexGrid.Columns.Contains(strColname))
                {
                    // The edit values live in the column Tag. If the Tag is missing or of another
                    // type, the method stops without changing anything.
                    listItemValue = flexGrid.Columns[strColname].Tag as List<ItemParameterEditValue>;
                    if (listItemValue == null)
                        return;

                    // Every value still marked as edited is reset, so the column no longer shows
                    // edit marks.
                    foreach (ItemParameterEditValue value in listItemValue.Where(x => x.EditFlg == true))
                    {
                        value.EditFlg = false;
                        isEditFg = true;
                    }
                    //編集状態がクリアされた場合は、再描画
                    if (isEditFg)
                    {
                        // Invalidate redraws the grid so the cleared flags disappear from the
                        // cells.
                        flexGrid.Invalidate();
                    }
                }
            }
        }




        //20210315 ADD_START NXSW-11250:全軸サーボパラメータ・取得処理時に進捗表示未修正（WPF）
        /// <summary>
        /// サーボパラメータ:取得（全軸一括）　メニュー
        /// </summary>
        private void Menu_Servo_All_Read_AllAxis()
        {
            // These early returns happen before _ProcessRunningFlg is set, so the flag is left as
            // it was.
            if (this.FlexGridItem == null) return;

            // Nothing is read when the grid has no header items.
            if (_HeaderItem == null || _HeaderItem.Count() == 0)
            {
                return;                
            }

            long lret = 0;
            // From here on the flag is cleared at the end on every normal path, including when the
            // user declines.
            _ProcessRunningFlg = true;

            //全軸選択時実行確認ダイアログ表示(バートナービュー時のみ)
            if (_interprocComService.AppExecMode != AppExecMode.MPE || ShowProcessingConfirmationWindow(14))
            {
                String strMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");

                // The No button is the default, so the read only proceeds on an explicit Yes.
                if (_msgboxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    UInt32 uiServoid = 0;
                    UInt32 uiCmpid = 0;
                    IEnumerable<uint> uiArrayServoid;
                    List<uint> uiArrayCmpid;
                    bool blnFirstOverlap = false;

                    //進捗確認Window制御準備
                    try
                    {
                        string progressTitel = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                        _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, progressTitel, true, true, false);

                        // The servo count for the progress window is the number of distinct servo
                        // ids among the headers. The first axis count comes from the first
                        // header's servo.
                        uiArrayServoid = _HeaderItem.Select(x => x.ServoId).Distinct();
                        uiArrayCmpid = _componentService.GetComponentList(_HeaderItem[0].ServoId);
                        // Worked example for headers with servo ids 5, 5, 7: the maximum is 2
                        // servos, and the axis maximum starts at the component count of servo 5.
                        _pwService.SetMaxCount(uiArrayServoid.Count(), uiArrayCmpid.Count, 1);
                        _pwService.ShowProgressWindow();

                        // Headers are processed in grid order. Each header reads its own component
                        // and then refreshes every axis column of its servo.
                        for (int i = 0, n = _HeaderItem.Count(); i < n; i++)
                        {
                            ItemParameterHeader header = _HeaderItem[i];
                            // ◆情報パネル設定
                            uiServoid = header.ServoId;
                            uiCmpid = header.CompornentId;

                            // 進捗
                            _pwService.StartServoID(uiServoid);
                            _pwService.StartAxisID(uiCmpid);
                            //サーボが重複する場合
                            if (blnFirstOverlap == true)
                            {
                                // Runs on the first header of a new servo, after the previous
                                // header raised the flag. The axis maximum is reset to this
                                // servo's component count.
                                uiArrayCmpid = _componentService.GetComponentList(uiServoid);
                                _pwService.SetAxisMaxCount(uiArrayCmpid.Count);
                                blnFirstOverlap = false;
                            }

                            //パラメータ読込処理 全軸
                            lret = _observableParameterModel.ReadAllParameter_ALLAXIS(uiCmpid);
                            // After each read, every axis column belonging to the same servo is
                            // reloaded from the model, not just the column of the header
                            // component.
                            foreach (var compId in _componentService.GetComponentList(header.ServoId))
                            {
                                string bindingName = _observableParameterModel.GetAxisBindingName(compId);

                                // The column is looked up by its binding name, and its Tag list is
                                // refreshed in place by SetAxisVal.
                                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, compId);
                            }

                            //コントローラモード
                            if (_interprocComService.AppExecMode == Infrastructure.Interfaces.AppExecMode.MPE)
                            {
                                //ブリッヂ起動時サーボ内容と制御側情報を比較
                                CompareCtrlVal(uiCmpid);
                            }

                            // Range information is updated for the header component even when the
                            // read failed. Only the check after it stops the loop.
                            ParamInfoRangeUpdate(uiCmpid);

                            //処理異常
                            if (lret != 1)
                            {
                                // Any result other than 1 stops the loop. The grid columns of the
                                // failing servo have already been refreshed, and headers after it
                                // are not read.
                                break;
                            }

                            // Advances the axis counter only after a successful read.
                            _pwService.AxisCountUp();

                            //最後のデータでない場合に、ServoIDが違う場合は軸進捗初期化(最後のデータの場合に配列アクセス違反に対応)
                            uint iindex = (uint)i + 1;
                            // Both ids are compared as strings, which for two uint values matches
                            // a numeric compare. For ids 5, 5, 7 the flag is raised after index 1
                            // and after the last index.
                            if (iindex < _HeaderItem.Count() && ( Convert.ToString(header.ServoId) == Convert.ToString(_HeaderItem[(int)iindex].ServoId))){ }
                            else
                            {
                                //サーボが重複した際に返ってくる配列がおかしい為の対応
                                blnFirstOverlap = true;
                            }
                        }
                    }
                    finally
                    {
                        // Closes the progress window even if an exception ends the loop.
                        _pwService.CloseProgressWindow();
                    }                
                }
            }

            _ProcessRunningFlg = false;
            // Focus goes back to the grid whether the read ran, was declined or was cancelled.
            if (this.FlexGridItem != null) FlexGridItem.Focus();
        }
        //20210315 ADD_END NXSW-11250:全軸サーボパラメータ・取得処理時に進捗表示未修正（WPF）

        //20210315 ADD_START NXSW-11250:全軸サーボパラメータ・取得処理時に進捗表示未修正（WPF）
        /// <summary>
        /// サーボパラメータ:転送（全軸一括）　メニュー
        /// </summary>
        private void Menu_Servo_All_Write_AllAxis()
        {
            if (this.FlexGridItem == null) return;

            if (_HeaderItem == null || _HeaderItem.Count() == 0)
            {
                return;                
            }

            // モータがオープン済みの場合ドライブモードなら転送しない EditGrid上でドライブモード状態を記憶しておく.
            List<string> noteWrite = new List<string>();

            // Servo names collected in these lists are shown once each in the summary messages
            // after the loop.
            List<string> flashWrite = new List<string>();

            // Filled by the model's write call and used as the text of the continue-or-stop
            // question when a write fails.
            string writeErrorMsg = string.Empty;

            bool blnChkFlashWrite = false;
            bool blnChkNoteWrite = false;
            bool blnErr_SetValue = false;

            long lret = 0;
            // Set only after the grid and header checks, so the early returns above leave it
            // untouched.
            _ProcessRunningFlg = true;

            //全軸選択時実行確認ダイアログ表示
            if (_interprocComService.AppExecMode != AppExecMode.MPE || ShowProcessingConfirmationWindow(25))
            {
                try
                {
                    string progressTitel = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");

                    _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, progressTitel, true, true, false);
                    
                    // Sets up the progress maximums the same way as the bulk read: distinct servo
                    // count, and the axis count of the first header's servo.
                    IEnumerable<uint> uiArrayServoid = _HeaderItem.Select(x => x.ServoId).Distinct();
                    List<uint> uiArrayCmpid = _componentService.GetComponentList(_HeaderItem[0].ServoId);
                    _pwService.SetMaxCount(uiArrayServoid.Count(), uiArrayCmpid.Count, 1);
                    _pwService.ShowProgressWindow();
                    // Set after the last header of a servo, or after an option module, so the next
                    // header resets the axis maximum for its servo.
                    bool blnFirstOverlap = false;                

                    for (int i = 0, n = _HeaderItem.Count(); i < n; i++)
                    {
                        ItemParameterHeader header = _HeaderItem[i];

                        // ◆情報パネル設定
                        uint uiServoid = header.ServoId;
                        uint uiCmpid = header.CompornentId;

                        // 進捗
                        _pwService.StartServoID(uiServoid);
                        _pwService.StartAxisID(uiCmpid);
                        //サーボが重複する場合
                        if (blnFirstOverlap == true)
                        {
                            uiArrayCmpid = _componentService.GetComponentList(uiServoid);
                            _pwService.SetAxisMaxCount(uiArrayCmpid.Count);
                            blnFirstOverlap = false;
                        }

                        //オプションコンポーネントの時は無条件に次インスタンスへ
                        if (_productInfoService.IsOptionModule(uiCmpid, 0))
                        {
                            // Option modules are counted as done without being written. Raising
                            // the flag makes the next header reload the axis maximum.
                            _pwService.AxisCountUp();

                            //インスタンス処理中フラグ
                            blnFirstOverlap = true;

                            // Skips the write and the refresh of the grid for this component.
                            continue;
                        }

                        //転送処理
                        blnChkFlashWrite = false;
                        // The three output flags are reset before every write so results from an
                        // earlier header do not carry over.
                        blnChkNoteWrite = false;
                        blnErr_SetValue = false;                    

                        // The write reports through ref flags: a flag-parameter change that was
                        // not written, a pending flash write, and a failure of the kind the user
                        // may continue past.
                        lret = _observableParameterModel.WriteAllParameter_ALLAXIS(uiCmpid,
                                                                               ref blnErr_SetValue,
                                                                               ref blnChkFlashWrite,
                                                                               ref blnChkNoteWrite,
                                                                               ref writeErrorMsg);

                        // Every axis column of this servo is refreshed from the model after the
                        // write, as in the bulk read.
                        foreach (var compId in _componentService.GetComponentList(header.ServoId))
                        {
                            string bindingName = _observableParameterModel.GetAxisBindingName(compId);

                            SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, compId);
                        }

                        // コントローラモード
                        if (_interprocComService.AppExecMode == AppExecMode.MPE)
                        {
                            //ブリッヂ起動時サーボ内容と制御側情報を比較
                            CompareCtrlVal(uiCmpid);
                            //フラグ値書き込み値と同じになるようにチェック画面更新
                            SetFlagParamNotWriteCtrlVal(uiCmpid, true);
                        }

                        //フラグパラメータ変更のため転送未実施の場合
                        if (blnErr_SetValue == true)
                        {
                            // Contains keeps each servo name once in the power-off notice, even
                            // when several of its axes report the flag.
                            if (!noteWrite.Contains(header.ServoNm))
                            {
                                noteWrite.Add(header.ServoNm);
                            }
                        }
                        //フラグパラメータ転送未実施 ModuleServiceだけでいいらしい
                        if (blnChkFlashWrite == true)
                        {
                            // Servo names needing a flash write are also collected once each. They
                            // are only shown in SW mode.
                            if (!flashWrite.Contains(header.ServoNm))
                            {                            
                                flashWrite.Add(header.ServoNm);
                            }
                        }
                        //転送処理結果
                        if (lret != 1)
                        {
                            //EEPROM書き込みエラーが発生した場合は、メッセージを表示して継続を確認する
                            if (blnChkNoteWrite == false || string.IsNullOrEmpty(writeErrorMsg))
                            {
                                // A failure stops the loop unless it comes with the continue flag
                                // and a nonempty message to show.
                                break;
                            }
                            // The user can continue past this failure with OK. Cancel or closing
                            // the box stops the loop.
                            if (_msgboxService.ShowMsg(writeErrorMsg, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.OK)
                            {                                
                                break;
                            }
                        }

                        // Counted for both written axes and failures the user chose to continue
                        // past.
                        _pwService.AxisCountUp();

                        //最後のデータでない場合に、ServoIDが違う場合は軸進捗初期化(最後のデータの場合に配列アクセス違反に対応)
                        uint iindex = (uint)i + 1;
                        // Same servo-boundary test as the bulk read. It raises the flag when the
                        // next header belongs to another servo or this is the last header.
                        if (iindex < _HeaderItem.Count() && (Convert.ToString(header.ServoId) == Convert.ToString(_HeaderItem[(int)iindex].ServoId))) { }
                        else
                        {
                            //サーボが重複した際に返ってくる配列がおかしい為の対応
                            blnFirstOverlap = true;
                        }                        
                    }
                }
                finally
                {
                    _pwService.CloseProgressWindow();
                }

                // Builds one message with the resource text, a blank line and then one servo name
                // per line.
                if (noteWrite.Count > 0)
                {
                    var notetFlashWriteCheck = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                    notetFlashWriteCheck += Environment.NewLine + Environment.NewLine;
                    foreach (var v in noteWrite)
                    {
                        notetFlashWriteCheck += v + Environment.NewLine;
                    }

                    _msgboxService.ShowMsg(notetFlashWriteCheck, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                // The flash-write notice is shown only in SW mode. The power-off notice above is
                // shown in every mode.
                if (_interprocComService.AppExecMode == AppExecMode.SW)
                {
                    if (flashWrite.Count > 0)
                    {
                        var messageFlashWriteCheck = _resourceService.GetResourceString(_resxName, "MB_WARNING_PARAMETER_FLASH_WRITE");
                        messageFlashWriteCheck += Environment.NewLine + Environment.NewLine;
                        foreach (var v in flashWrite)
                        {
                            messageFlashWriteCheck += v + Environment.NewLine;
                        }

                        _msgboxService.ShowMsg(messageFlashWriteCheck, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }

            // Reached after the user declines the confirmation as well, so the flag never stays
            // set on a normal path.
            _ProcessRunningFlg = false;
            if (this.FlexGridItem != null) FlexGridItem.Focus();
        }
        //20210315 ADD_END NXSW-11250:全軸サーボパラメータ・取得処理時に進捗表示未修正（WPF）

        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD START
        //fullread 制御側モード
        private void Menu_CtrlVal_Read_SelectAxis()
        {
            // The grid is read once into a local so every later access uses the same instance.
            C1FlexGrid flexGrid = FlexGridItem;
            if (flexGrid == null)
                return;

            //二重実行抑止フラグON
            _ProcessRunningFlg = true;

            // The && chain short-circuits. A hidden controller column or a declined confirmation
            // skips the header lookup, and cmpId is only assigned after it succeeds.
            UInt32 cmpId;

            //取得先確認
            if (CheckDispCtrlValCol() && ShowProcessingConfirmationWindow(101) && GetHeaderCompornentId(out cmpId))
            {
                try
                {
                    _pwService.CreateProgressWindow(ProgressType.PC);
                    _pwService.ShowProgressWindow();

                    //画面データ更新
                    List<ItemParameterEditValue> listCtrlVal = null;

                    //コントローラ値

                    String strColname = _observableParameterModel.GetControllerBindingName(cmpId);

                    //コントロール列がない場合は制御側処理はなし
                    if (flexGrid.Columns.Contains(strColname))
                    {
                        // The controller value list is filled by ref and then stored in the column
                        // Tag. Later refreshes and compares read it from there.
                        GetMPEControllerValue(cmpId, ref listCtrlVal);
                        // Replacing the Tag drops the previously loaded controller values for this
                        // column.
                        flexGrid.Columns[strColname].Tag = listCtrlVal;

                        //コントロールパラメータ更新
                        SetControllerVal(listCtrlVal, cmpId);

                        //制御側とパラメータサーボ内容を比較
                        CompareCtrlVal(cmpId);

                        //制御側が未定義の場合、メッセージを上げる
                        if (listCtrlVal.Count == 1)
                        {
                            // A list with exactly one entry is treated as the controller side
                            // having no definition for this axis.
                            string message = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTEXIST_CTRLVAL");
                            string tmpStr = String.Empty;
                            ItemParameterHeader itemParameterHeader = _HeaderItem.FirstOrDefault(x => x.CompornentId == cmpId);
                            if (itemParameterHeader != null)
                            {
                                tmpStr = itemParameterHeader.ServoNm + " : " + itemParameterHeader.AxisNm;
                            }
                            // The servo and axis name fill the placeholder in the resource text.
                            // The text is an empty string when no header matches cmpId.
                            message = string.Format(message, tmpStr);
                            _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                finally
                {
                    _pwService.CloseProgressWindow();
                }
            }

            // Cleared on every path, including when a check fails or the column is missing.
            _ProcessRunningFlg = false;
        }
        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD END

        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD START
        private void Menu_CtrlVal_Read_AllAxis()
        {
            C1FlexGrid flexGrid = FlexGridItem;
            if (flexGrid == null)
                return;

            // Collects "servo : axis" names of axes without controller values so they can be
            // reported in one message at the end.
            List<String> arrNotExistLog = new List<string>();

            //二重実行抑止フラグON
            _ProcessRunningFlg = true;

            // Unlike the single-axis version there is no header lookup. Every header is processed
            // once the checks pass.
            if (CheckDispCtrlValCol() && ShowProcessingConfirmationWindow(102))
            {
                //フタを開けたり閉じたりしてみる
                try
                {
                    _pwService.CreateProgressWindow(ProgressType.PC);
                    _pwService.ShowProgressWindow();

                    //全軸を取得する
                    foreach (var v in _HeaderItem)
                    {
                        List<ItemParameterEditValue> listCtrlVal = null;

                        //コントローラ値
                        String strColname = _observableParameterModel.GetControllerBindingName(v.CompornentId);

                        // Headers without a controller column are skipped without being logged.
                        if (!flexGrid.Columns.Contains(strColname))
                        {
                            //コントロール列がないので制御側処理はなし
                            continue;
                        }

                        // Same sequence as the single-axis read: fetch, store in the Tag, update
                        // the displayed values, then compare.
                        GetMPEControllerValue(v.CompornentId, ref listCtrlVal);
                        flexGrid.Columns[strColname].Tag = listCtrlVal;

                        //コントロールパラメータ更新
                        SetControllerVal(listCtrlVal, v.CompornentId);

                        //制御側とパラメータサーボ内容を比較
                        CompareCtrlVal(v.CompornentId);

                        //制御側が未定義の場合、メッセージを上げる
                        if (listCtrlVal.Count == 1)
                        {
                            // The same one-entry rule marks the axis as having no controller
                            // definition.
                            arrNotExistLog.Add(v.ServoNm + " : " + v.AxisNm);
                        }
                    }
                }
                finally
                {
                    _pwService.CloseProgressWindow();
                }

                if(arrNotExistLog.Count>0)
                {
                    // One message lists all such axes, one per line, in the placeholder of the
                    // resource text.
                    String strMessage = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTEXIST_CTRLVAL");

                    String strAxisName = String.Empty;
                    foreach (var v in arrNotExistLog)
                    {
                        strAxisName += v + Environment.NewLine;
                    }

                    // Only this formatted message is shown. Nothing is shown when every axis had
                    // controller values.
                    strMessage = String.Format(strMessage, strAxisName);


                    _msgboxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                }
            }

            _ProcessRunningFlg = false;
        }
        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD END

        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD START
        //wrtie 制御側モード
        private void Menu_ServoVal_WriteTo_CtrlVal_SelectAxis()
        {
            C1FlexGrid flexGrid = FlexGridItem;
            if (flexGrid == null)
                return;

            //二重実行抑止フラグON
            _ProcessRunningFlg = true;

            // Initialised because the out argument is only reached when the earlier checks pass.
            UInt32 cmpId = 0;

            //入力データがあるかチェック
            if (CheckDispCtrlValCol() && ShowProcessingConfirmationWindow(111) && GetHeaderCompornentId(out cmpId))
            {
                //編集中で情報を変更しており有効ボタンを押されていないときには警告メッセージを表示
                if (CheckEditingData(cmpId))
                {
                    // Pending edits that have not been confirmed block the write. Only the error
                    // is shown and nothing is sent.
                    String strMessage = _resourceService.GetResourceString(_resxName, "MB_ERR_EXIST_EDIT_SERVOVAL");
                    _msgboxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                else
                {
                    ItemParameterHeader itemParameterHeader0;
                    IComponent component0;
                    EvlavanServoMP_OPEN_INFO openInfo0;

                    // The component's open info and the grid header decide whether the extra
                    // warning below is shown.
                    component0 = _componentService.GetComponent(cmpId);
                    openInfo0 = component0.GetMpOpenInfo();

                    itemParameterHeader0 = _HeaderItem.FirstOrDefault(x => x.CompornentId == cmpId);

                    // An MPI_MOCON open type or a header with IsPnlCommandFlag set triggers the
                    // warning. The write still goes ahead afterwards.
                    if ((Enum_MPI_TYPE)openInfo0.ulType == Enum_MPI_TYPE.MPI_MOCON ||
                        itemParameterHeader0.IsPnlCommandFlag==true
                        )
                    {
                        //IDを読んでほしいPVAへ
                        String strMessage = _resourceService.GetResourceString(_resxName, "MB_WARNING_IDREAD");
                        // This warning is informational only. Whatever the user clicks, the code
                        // continues to the write.
                        _msgboxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }

                    // 2020/11/30 Ⅰ.NXSW-6001 ADD START
                    //確認文言OKなら進捗
                    try
                    {
                        // The progress window covers both the write and the reload of controller
                        // values.
                        _pwService.CreateProgressWindow(ProgressType.PC);
                        _pwService.ShowProgressWindow();

                        // Writes the servo values to the controller side first. The controller
                        // column is then reloaded so the grid shows what was written.
                        Mpfnc_SvpFileWriteReq(cmpId);

                        //画面データ更新
                        List<ItemParameterEditValue> listCtrlVal = null;

                        //コントローラ値

                        String strColname = _observableParameterModel.GetControllerBindingName(cmpId);

                        //コントロール列がない場合は制御側処理はなし
                        if (flexGrid.Columns.Contains(strColname))
                        {
                            // The reload runs only when the controller column exists, so the
                            // written values show up only in a displayed column.
                            GetMPEControllerValue(cmpId, ref listCtrlVal);
                            flexGrid.Columns[strColname].Tag = listCtrlVal;

                            //コントロールパラメータ更新
                            SetControllerVal(listCtrlVal, cmpId);

                            //制御側とパラメータサーボ内容を比較
                            CompareCtrlVal(cmpId);
                            //一時パラメータ禁止チェックフラグを変更しない
                            SetFlagParamNotWriteCtrlVal(cmpId, false);
                        }
                    }
                    finally
                    {
                        _pwService.CloseProgressWindow();
                    }
                    // 2020/11/30 Ⅰ.NXSW-6001 ADD END
                }
            }

            // Cleared on all paths, including when the edit check blocks the write.
            _ProcessRunningFlg = false;
        }
        //2020/12/23 Ⅰ.NXSW-10223 本体戻り_制御側パラメータ未実装 ADD END
        //secread---------------
    }
}
