/*
 * Runs the comparison features of the parameter edit grid and the related file handling. The user
 * can compare the grid against a parameter file they pick, or compare the base axis's
 * controller-variable column with other axes. The project-file compare hands off to an external
 * tool, and svp files are converted to usrs through interprocess requests before they are shown or
 * compared. Other methods set the grid filter for the comparison display and tick or untick copy
 * checks on all rows. `_ProcessRunningFlg` is raised during long operations, and `_CompareFlg`
 * records the comparison kind so that a later re-compare repeats it.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// パラメータ編集グリッドクラス
    /// </summary>
	public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        /// <summary>	
        /// ファイルメニュー押下(比較開く)	
        /// </summary>	
        private void Menu_Compare_UsrsFile()
        {
            // `uCompId` receives, by ref, the component id that `AddFileServoWithFile` assigns to
            // the loaded file. `uCompIds` collects the axes of that file that will actually be
            // compared.
            uint uCompId = 0;
            string FolderPath = string.Empty;
            List<uint> uCompIds = new List<uint>();
            // The busy flag is cleared again on each `return` path in this method and at the end.
            _ProcessRunningFlg = true;
            // The only id in this list is the currently displayed header component, and the list
            // is passed to `SetCompMode` as the ids to omit.
            List<uint> omitCompIds = new List<uint>();
            uint currentCompId;
            // If the grid has no header component, no dialog opens and only the busy flag is
            // reset.
            if (GetHeaderCompornentId(out currentCompId))
            {
                omitCompIds.Add(currentCompId);
                //インポートファイルを開くダイアログ表示
                if (ShowFileOpenDialog(ParameterFileType.Usrs, ref FolderPath))
                {
                    //選択したUSRSファイルを開く
                    try
                    {
                        //プログレス表示
                        _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                        // The progress window is closed in the `finally` block, so it also closes
                        // when loading fails and the method returns early.
                        _pwService.ShowProgressWindow();

                        //ファイルを調査してパラメータを読み込む
                        if (!_observableParameterModel.AddFileServoWithFile(FolderPath, ref uCompId, false))
                        {
                            _ProcessRunningFlg = false;
                            return;
                        }
                    }
                    finally
                    {
                        //プログレス終了処理
                        _pwService.CloseProgressWindow(1);
                    }

                    // Component indexes under the loaded file's component; more than one entry
                    // means the file holds several axes, and the user must choose among them.
                    List<uint> uCompIndexLst = _componentService.GetComponentList(uCompId);

                    // 付加軸と偏芯軸はダイアログ表示	
                    if (uCompIndexLst.Count > 1)
                    {
                        #region 軸選択

                        // One selection row is built per component, filled from the header that
                        // `GetImportFileParameterHeader` reads from the same file path.
                        ObservableCollection<SelectAxisItem> lstSelectAxis = new ObservableCollection<SelectAxisItem>();
                        foreach (uint i in uCompIndexLst)
                        {
                            SelectAxisItem item = new SelectAxisItem();
                            ItemParameterHeader header = _observableParameterModel.GetImportFileParameterHeader(i, FolderPath, false, false);
                            item.ServoNm = header.ServoNm;
                            item.AxisNm = header.AxisNm;
                            item.AxisComments = header.AxisComments;
                            item.CompornentId = i;
                            item.IsCheced = false;
                            lstSelectAxis.Add(item);
                        }
                        // The first axis is pre-checked so the dialog opens with a default choice.
                        lstSelectAxis[0].IsCheced = true;

                        var viewModel = new ucImportFileAxisSelectWindowViewModel(_container, lstSelectAxis);
                        // The window is created directly rather than through the container, and
                        // `using` disposes it after `ShowDialog` returns.
                        using (var win = new ucImportFileAxisSelectWindow(viewModel)) //コンテナ管理外
                        {
                            win.Owner = _OwnerWindow;
                            win.ShowDialog();
                            // Cancel, a null list or an empty selection are all treated as abort:
                            // the component loaded from the file is removed again and the method
                            // ends.
                            if (viewModel.ClickOK && viewModel.ListSelectCompId != null && viewModel.ListSelectCompId.Count > 0)
                            {
                                foreach (var selectCompId in viewModel.ListSelectCompId)
                                {
                                    uCompIds.Add(selectCompId);
                                }
                            }
                            else
                            {
                                //軸が選択されなかった場合は読み込んだ軸を削除して終了
                                _observableParameterModel.RemoveComponentImportFileServo(uCompId);
                                _ProcessRunningFlg = false;
                                return;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // With a single component no dialog is shown and that component is
                        // compared directly.
                        uCompIds.Add(uCompIndexLst[0]);
                    }

                    // `OpenMode` 2 and the file path are set only across the category init, grid
                    // init, axis column setup and category refresh, then reset to 0 and an empty
                    // string.
                    _observableParameterModel.OpenMode = 2;
                    _observableParameterModel.OpenFilePath = FolderPath;
                    _observableParameterModel.CategoryInit(uCompIds);
                    // グリッド生成	
                    _observableParameterModel.ParameterEditInit(uCompIds, false);
                    SetAxisCol();
                    // Only the first selected axis is handed to `SetCompMode` and remembered in
                    // `_ImportTargetCompId`.
                    uint compId = uCompIds[0];
                    // カテゴリコンボを初期化	
                    if (CategoryUpdateCommand != null)
                        CategoryUpdateCommand.Execute();
                    _observableParameterModel.OpenMode = 0;
                    _observableParameterModel.OpenFilePath = String.Empty;

                    // CompornentIDかmPEのどちらかが見つからないとき、比較モードに移行しない	
                    if (!SetCompMode(compId, omitCompIds, false))
                    {
                        // When comparison mode cannot be entered, both the imported axis columns
                        // and the loaded file component are removed, so the grid no longer shows
                        // the file's axes.
                        RemoveImportAxis(uCompIds);
                        _observableParameterModel.RemoveComponentImportFileServo(uCompId);
                    }
                    else
                    {
                        // Param編集（可）→Usrs（可）→比較対象（可）ここから比較モードに入る	
                        SetGridHeaderCompRow(true);
                        // Comparison mode starts in the normal (not all-errors) display;
                        // `Menu_Copy_DispMode` mode 0 uses the same setting.
                        _CompALLDispMode = false;
                        ChangeDispMode();
                        SelectVisibleFirstCell();
                        // The compare tab is shown; in Serial execution mode the MPE720 tab is
                        // hidden, otherwise the servo tab is hidden.
                        MenuEnabled.TabCompareItemVisibility = Visibility.Visible;
                        if (_interprocComService.AppExecMode == AppExecMode.Serial)
                        {
                            MenuEnabled.TabMPE720Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            MenuEnabled.TabServoItemVisibility = Visibility.Collapsed;
                        }
                        // Recorded only on success, after the tabs have been switched.
                        _ImportTargetCompId = compId;
                    }
                }
            }

            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// ファイルメニュー押下(他軸の制御対象変数表示を比較)
        /// </summary>
        private void Menu_Compare_OtherAxisControllerVal()
        {
            // 他軸のControllerVariable
            // 比較「他軸のControllerVariable」選択時
            if (FlexGridItem == null)
            {
                // Without a grid the method returns before touching the busy flag.
                return;
            }

            uint ucBaseCompId = 0;  //表示対象コンポネントID

            string baseAxisBindNm = string.Empty;
            string baseCrtlValBindNm = string.Empty;

            //他サーボ軸が無い場合メッセージ表示
            //複数軸がないと比較できない
            var distinctComplst = _HeaderItem.Select(x => x.CompornentId).Distinct().ToList();

            // 比較対象軸が存在しない場合、抜ける	
            if (distinctComplst.Count == 1)
            {
                // Exactly one distinct component among the header items means there is no other
                // axis to compare against, so an info message is shown.
                string Msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTEXISTCOMPAXIS");
                _msgboxService.ShowMsg(Msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            // The busy flag is raised only after the single-axis check has passed.
            _ProcessRunningFlg = true;
            // 必要な処理
            // ①グリッドが作られているか？

            if (CheckDispCtrlValCol())
            {
                // ②基準軸と他軸のゲインを取得する、他軸の制御、基準軸はリストから除外する→選択軸に設定しない
                // 表示列情報取得
                if (GetHeaderCompornentId(out ucBaseCompId))
                {
                    // Binding names of the base axis column and its controller-variable column;
                    // both stay empty when no header component is found.
                    baseAxisBindNm = _observableParameterModel.GetAxisBindingName(ucBaseCompId);
                    baseCrtlValBindNm = _observableParameterModel.GetControllerBindingName(ucBaseCompId);
                }
                // If either name is empty the columns cannot be located, so the method stops
                // without a progress window.
                if (string.IsNullOrEmpty(baseAxisBindNm) | string.IsNullOrEmpty(baseCrtlValBindNm))
                {
                    _ProcessRunningFlg = false;
                    return;
                }

                // 偏芯付加軸設定
                List<uint> listSelectCompId = new List<uint>();

                // ③付加軸・偏芯軸が3軸以上であればダイアログで選択する
                if (distinctComplst.Count > 2)
                {
                    // ダイアログを表示（対象の軸を選択）
                    //ParameterEditWindow下での処理
                    var viewModel = new ucAxisSelectWindowViewModel(_container, _HeaderItem, ucBaseCompId);
                    // With more than two distinct components the user picks the target axes in a
                    // dialog titled from resources. With exactly two, the first header item whose
                    // component differs from the base becomes the single target without a dialog.
                    viewModel.WindowTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_TITLE");
                    viewModel.BaseServoTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_BASE_TITLE");
                    viewModel.TargetServoTitle = _resourceService.GetResourceString(_resxName, "AXISSELECTWINDOW_TARGET_TITLE");
                    using (var win = new ucAxisSelectWindow(viewModel)) //コンテナ管理外
                    {
                        win.Owner = _OwnerWindow;
                        win.ShowDialog();
                        //選択軸リストを取得
                        if (viewModel.ClickOK && viewModel.ListSelectCompId != null && viewModel.ListSelectCompId.Count > 0)
                        {
                            // Copies the dialog's selection; if the dialog is cancelled or nothing
                            // is chosen, the method returns before any grid change.
                            foreach (var compId in viewModel.ListSelectCompId)
                            {
                                listSelectCompId.Add(compId);
                            }
                        }
                        else
                        {
                            _ProcessRunningFlg = false;
                            return;
                        }
                    }
                }
                else
                {
                    //基準軸以外の軸を選択する
                    var dif = _HeaderItem.FirstOrDefault(x => x.CompornentId != ucBaseCompId);
                    //選択軸リストに保存
                    listSelectCompId.Add(dif.CompornentId);
                }

                //プログレス表示
                _pwService.CreateProgressWindow(ProgressType.PC, "", false, false, false);
                // Closed in the `finally` block below, including on the rollback `return` inside
                // the `try`.
                _pwService.ShowProgressWindow();

                //選択軸をActiveにする
                _ProcessRunningFlg = true;
                try
                {
                    //---比較モード連携---

                    // 1 毎回初期化する処理	
                    //COLUMNの移動を行う。	
                    _CompAxisOriginColIndex = FlexGridItem.Columns[baseAxisBindNm].Index;
                    // The origin index is stored in a field. Both moves use the same source index,
                    // so the second call moves whichever column occupies that index after the
                    // first move, placing it right after the fixed columns.
                    FlexGridItem.Columns.Move(_CompAxisOriginColIndex, _fixColBindNm.Length);
                    FlexGridItem.Columns.Move(_CompAxisOriginColIndex, _fixColBindNm.Length);
                    // Selects row 0 in the base axis's controller-variable column.
                    FlexGridItem.Select(0, FlexGridItem.Columns[baseCrtlValBindNm].Index, true);
                    // フリーズセル調整	
                    FlexGridItem.FrozenColumns = _fixColBindNm.Length + 2;

                    // 列の表示非表示は、基準軸と、選択軸を除き、非表示にする	
                    foreach (Column col in FlexGridItem.Columns)
                    {
                        // Fixed columns keep their current visibility.
                        if (Array.IndexOf(_fixColBindNm, col.ColumnName) > -1)
                            continue;
                        // A column stays visible only if its component is the base axis or one of
                        // the selected axes; columns with no component id are hidden.
                        if (GetHeaderCompornentId(col.Index, out uint colCId))
                        {
                            if (ucBaseCompId == colCId || listSelectCompId.Exists(x => x == colCId))
                            {
                                col.Visible = true;
                            }
                            else
                            {
                                col.Visible = false;
                            }
                        }
                        else
                        {
                            col.Visible = false;
                        }
                    }
                    // 2 基準軸・選択軸の比較状態を設定する	
                    _CompareFlg = 5;  // 他軸設定値	
                    // `_CompareFlg` 5 marks this comparison kind, so a re-compare from
                    // `Menu_Copy_DispMode` calls `CompTargetAxisCtrlVal` again. The base axis gets
                    // the base state, and each selected axis gets the target state.
                    SetFlagIsDiffOtherAxisTarget(ucBaseCompId, (int)Enum_DiffCellState.BaseOtherAxisState);
                    foreach (var compId in listSelectCompId)
                    {
                        SetFlagIsDiffOtherAxisTarget(compId, (int)Enum_DiffCellState.TargetOtherAxisState);
                    }
                    // 3 基準値設定 ここを通ったら比較モードになる	
                    SetCellFactoryCompFlg(false, baseCrtlValBindNm);    // セルファクトリ設定
                    // A result of 1 keeps comparison mode. -1 shows the comparison error message
                    // and any other value shows the no-difference message. Both of these undo the
                    // setup: the cell factory is cleared, columns are restored, the flag goes back
                    // to 0, the compare rows are hidden, and the axis columns are shown normally.
                    var rCompAxisVal = CompTargetAxisCtrlVal(baseCrtlValBindNm, true, false);   // 比較処理	
                    if (rCompAxisVal != 1)
                    {
                        string Msg = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_OTHERAXIS_EXP");
                        if (rCompAxisVal == -1)
                        {
                            Msg = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_OTHERAXIS_EXP");
                        }
                        _msgboxService.ShowMsg(Msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                        SetCellFactoryCompFlg(false, String.Empty);
                        // フリーズセル調整	
                        CompAxisSetUpCol();
                        _CompareFlg = 0;  // 通常設定値 ここに入って通常状態へ移行	
                        ClearInitVal();
                        //比較列を非表示する	
                        ChangeClassRowVisible();
                        ChangeClassHeaderRowVisible();
                        SelectVisibleFirstCell();
                        SetVisibleSelectAxisCol(true);  // 通常表示	
                        _ProcessRunningFlg = false;
                        return;
                    }
                }
                finally
                {
                    //プログレス終了処理
                    _pwService.CloseProgressWindow(1);
                }
                // Reached only after a successful comparison, once the progress window has closed;
                // it switches the UI into comparison view the same way the file comparison does.
                SetGridHeaderCompRow(true);
                _CompALLDispMode = false;
                ChangeDispMode();
                SelectVisibleFirstCell();
                MenuEnabled.TabCompareItemVisibility = Visibility.Visible;
                if (_interprocComService.AppExecMode == AppExecMode.Serial)
                {
                    MenuEnabled.TabMPE720Visibility = Visibility.Collapsed;
                }
                else
                {
                    MenuEnabled.TabServoItemVisibility = Visibility.Collapsed;
                }
            }

            // Also reached when `CheckDispCtrlValCol` returns false, in which case nothing on the
            // grid changes.
            _ProcessRunningFlg = false;

            return;
        }
        /// <summary>
        /// ファイルメニュー押下(比較MPE720ーYSV7)
        /// </summary>
        private void Menu_Compare_ProjectFile()
        {
            long err = 0;
            // The YMW7 subfolder of the MPE temp folder is where the project data is expected; it
            // is passed to the file wait, the security check and the axis selection.
            string strTempFolderPath = _functionProject.GetTempMpeFolderPath();
            strTempFolderPath += "\\YMW7";
            string strProjectFilePath = string.Empty;

            _ProcessRunningFlg = true;

            int nMode = 0;
            string strArchive = "";
            string strAppVer = "";
            string strPreVer = "";
            // Any answer other than Cancel continues.
            string msg = _resourceService.GetResourceString(_resxName, "MB_CONF_COMP_PROJECTFILE_EXP");
            if (_msgboxService.ShowMsg(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                         MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Cancel)
            {
                //MPEプロジェクトデータ取得
                err = _mpeProjectFileService.OpenProjectFileReq(ref strProjectFilePath, _functionProject.GetTempMpeFolderPath());

                //エラーなし
                if (err != -1)
                {
                    // -1 from the open request stops the flow. 0 goes straight to axis selection.
                    // Any other value triggers a wait for the TDEF `$pcdef` file, which also fills
                    // the archive and version strings, and that wait's result replaces `err`.
                    if (err != 0)
                    {
                        err = WaitCtrlSaveValueFileExistEx(strTempFolderPath + "\\TDEF\\$pcdef", ref strArchive, ref strAppVer, ref strPreVer);
                    }

                    //セキュリティチェック
                    if (err != 0)
                    {
                        bool bSecurityCheck = true;
                        // Only the four listed codes lead to a security check, two with mode 0 and
                        // two with mode 1. Every other code shows the open error and leaves `err`
                        // nonzero, so axis selection is skipped.
                        switch (err)
                        {
                            //特定エラー時
                            case 2694852868L:
                            case 2694861925L:
                                nMode = 0;
                                break;
                            case 2694861931L:
                            case 2694861932L:
                                nMode = 1;
                                break;

                            //上記以外のエラー
                            default:
                                bSecurityCheck = false;
                                msg = _resourceService.GetResourceString(_resxName, "MB_ERR_PROJECTFILE_OPEN");
                                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                break;
                        }

                        if (bSecurityCheck)
                        {
                            // A security check result of 0 sets `err` to 1, which skips axis
                            // selection; any other result sets `err` to 0, so the comparison tool
                            // is launched.
                            if (TakeSecurityCheck(strProjectFilePath, strTempFolderPath, nMode, strArchive, strAppVer, strPreVer) == 0)
                            {
                                err = 1;
                            }
                            else
                            {
                                err = 0;
                            }
                        }
                    }

                    if (err == 0)
                    {
                        // Mode 1 launches the external tool in comparison mode on the temp folder.
                        err = ShowAxisSelect(strTempFolderPath, 1);
                    }
                }
            }
            _ProcessRunningFlg = false;
        }
        
        /// <summary>
        /// MPE上でサーボパラメータタブを開いたときに
        /// svpファイルをusrsファイルに変換してパラメータを表示するための処理
        /// </summary>
        /// <param name="e">
        /// e.strTempFolderPathは対象のファイルを開いているMPEフォルダのパス
        /// e.TypeListとe.Type2Listは変換種別と付加軸偏心軸の種類
        /// e.AxisNoList,e.CirNoList,e.LogicalNameListは軸情報
        /// </param>
        private void OpenProjectFileForViewer(OpenProjectFileForViewerEventsArgs e)
        {
            // If the folder is missing or empty the method returns without publishing anything and
            // without deleting the folder.
            string StrTempFolderPath = e.strTempFolderPath;

            //対象フォルダが存在しない場合は処理終了。
            if (!Directory.Exists(StrTempFolderPath))
            {
                return;
            }

            //対象フォルダ中にファイルが存在しない場合は処理終了。
            if (!Directory.EnumerateFileSystemEntries(StrTempFolderPath).Any())
            {
                return;
            }

            string strPrmFilePath;

            //paramListは複数サーボファイル開くのに使うメソッドに渡す引数
            List<OpenProjectFileForViewerEventsArgs> paramList = new List<OpenProjectFileForViewerEventsArgs>();
            // `nAxisNum` counts the entries in the current group of additional or eccentric axes.
            // `arrayAxisInfo` holds their circuit and station numbers in at most 32 slots, and the
            // temp lists gather their axis numbers, circuit numbers and logical names.
            int nAxisNum = 0;
            SW_AXIS_DATA[] arrayAxisInfo = new SW_AXIS_DATA[32];//付加軸偏心軸情報一時保持
            List<int> tempAxisNoList = new List<int>();
            List<int> tempCirNoList = new List<int>();
            List<string> tempLogicalNameList = new List<string>();

            int typeAll = 0;
            // The loop walks the parallel lists by the same index. An entry with `Type2List` 0 is
            // converted on its own. Consecutive nonzero entries, whatever their value, are
            // collected and converted together once the run ends.
            for (typeAll = 0; typeAll < e.TypeList.Count; typeAll++)
            {
                //付加軸偏心軸の次に通常ファイルが来た時
                if ((typeAll > 0) && (e.Type2List[typeAll - 1] != 0) && (e.Type2List[typeAll] == 0))
                {
                    // The group's conversion type is taken from its first entry. Example: with
                    // `Type2List` [0,1,1,0] at `typeAll` 3, `nAxisNum` is 2, so `TypeList[1]` is
                    // used. The file is named from the first axis, e.g. circuit 1 station 3 gives
                    // `Axis0103.usrs`.
                    int nType = e.TypeList[typeAll - nAxisNum];
                    ConvertSvpFileToUsrsFile(arrayAxisInfo, nAxisNum, nType, StrTempFolderPath);
                    strPrmFilePath = string.Format("{0}\\Axis{1:D2}{2:D2}.usrs",
                                                StrTempFolderPath, arrayAxisInfo[0].nCirNo, arrayAxisInfo[0].nStationNo);
                    // New lists are copied, so clearing the temp lists afterwards does not empty
                    // the published arguments.
                    paramList.Add(new OpenProjectFileForViewerEventsArgs
                    {
                        strFilePath = strPrmFilePath,
                        AxisNoList = new List<int>(tempAxisNoList),
                        CirNoList = new List<int>(tempCirNoList),
                        LogicalNameList = new List<string>(tempLogicalNameList)
                    });
                    tempAxisNoList.Clear();
                    tempCirNoList.Clear();
                    tempLogicalNameList.Clear();
                    // All 32 slots are zeroed before the next group starts filling from index 0.
                    for (int count = 0; count < 32; count++)
                    {
                        arrayAxisInfo[count].nCirNo = 0;
                        arrayAxisInfo[count].nStationNo = 0;
                    }

                    nAxisNum = 0;
                }

                //通常ファイル
                if (e.Type2List[typeAll] == 0)
                {
                    int iType = e.TypeList[typeAll];
                    // A standalone file uses a fresh array with a single axis and a count of 1.
                    SW_AXIS_DATA[] arrayAxis = new SW_AXIS_DATA[32];
                    arrayAxis[0].nCirNo = e.CirNoList[typeAll];
                    arrayAxis[0].nStationNo = e.AxisNoList[typeAll];
                    ConvertSvpFileToUsrsFile(arrayAxis, 1, iType, StrTempFolderPath);

                    strPrmFilePath = string.Format("{0}\\Axis{1:D2}{2:D2}.usrs",
                                                StrTempFolderPath, arrayAxis[0].nCirNo, arrayAxis[0].nStationNo);
                    // The temp lists are empty here, because a preceding group has just been
                    // flushed and a preceding standalone entry cleared them. Each standalone
                    // argument therefore carries only its own axis.
                    tempAxisNoList.Add(e.AxisNoList[typeAll]);
                    tempCirNoList.Add(e.CirNoList[typeAll]);
                    tempLogicalNameList.Add(e.LogicalNameList[typeAll]);
                    paramList.Add(new OpenProjectFileForViewerEventsArgs
                    {
                        strFilePath = strPrmFilePath,
                        AxisNoList = new List<int>(tempAxisNoList),
                        CirNoList = new List<int>(tempCirNoList),
                        LogicalNameList = new List<string>(tempLogicalNameList)
                    });
                    tempAxisNoList.Clear();
                    tempCirNoList.Clear();
                    tempLogicalNameList.Clear();
                }
                //付加軸偏心軸ファイル
                else
                {
                    // A group member is only recorded here; its conversion waits until the group
                    // ends.
                    arrayAxisInfo[nAxisNum].nCirNo = e.CirNoList[typeAll];
                    arrayAxisInfo[nAxisNum].nStationNo = e.AxisNoList[typeAll];
                    tempAxisNoList.Add(e.AxisNoList[typeAll]);
                    tempCirNoList.Add(e.CirNoList[typeAll]);
                    tempLogicalNameList.Add(e.LogicalNameList[typeAll]);
                    nAxisNum++;
                }
            }

            //付加軸偏心軸ファイルで終わった場合、nAxisNumが0でない時、下記処理。
            if (nAxisNum != 0)
            {
                // Flushes a group that runs to the end of the lists. After the loop `typeAll`
                // equals `TypeList.Count`. Example: 5 entries ending in a 2-axis group give
                // `TypeList[3]`.
                int iType = e.TypeList[typeAll - nAxisNum];
                ConvertSvpFileToUsrsFile(arrayAxisInfo, nAxisNum, iType, StrTempFolderPath);
                strPrmFilePath = string.Format("{0}\\Axis{1:D2}{2:D2}.usrs",
                                            StrTempFolderPath, arrayAxisInfo[0].nCirNo, arrayAxisInfo[0].nStationNo);
                paramList.Add(new OpenProjectFileForViewerEventsArgs
                {
                    strFilePath = strPrmFilePath,
                    AxisNoList = new List<int>(tempAxisNoList),
                    CirNoList = new List<int>(tempCirNoList),
                    LogicalNameList = new List<string>(tempLogicalNameList)
                });
                tempAxisNoList.Clear();
                tempCirNoList.Clear();
                tempLogicalNameList.Clear();
                nAxisNum = 0;
            }

            // Every converted file is published in one event. Afterwards the temp folder is
            // deleted and recreated empty.
            _eventAggregator.GetEvent<OpenDateFileEvent>().Publish(paramList);

            //フォルダ中のファイルは全て不要な為消す。
            Directory.Delete(e.strTempFolderPath, true);
            Directory.CreateDirectory(e.strTempFolderPath);
        }
        /// <summary>
        /// MPE上でサーボパラメータタブを開いたときに
        /// svpファイルをusrsファイルに変換してパラメータを比較するための処理
        /// </summary>
        /// <param name="e">
        /// e.strTempFolderPathは対象のファイルを開いているMPEフォルダのパス
        /// e.TypeListは変換種別
        /// e.ServoAxisInfoListに付加軸偏心軸情報
        /// </param>
        private void CompareProjectFile(CompareProjectFileEventsArgs e)
        {
            string strTempFolderPath = e.strTempFolderPath;

            //対象フォルダが存在しない場合は処理終了。
            if (!Directory.Exists(strTempFolderPath))
            {
                return;
            }

            //対象フォルダ中にファイルが存在しない場合は処理終了。
            if (!Directory.EnumerateFileSystemEntries(strTempFolderPath).Any())
            {
                return;
            }

            string strPrmFilePath;
            // Only the first conversion type and the first axis array from the event are used.
            int nType = e.TypeList[0];
            SW_AXIS_DATA[] arrayAxisInfo = new SW_AXIS_DATA[32];
            // The first axis array's length becomes the axis count, and its circuit and station
            // numbers are copied into the 32-slot array.
            int nAxisNum2 = e.ServoAxisInfoList[0].Length;
            for (int i = 0; i < nAxisNum2; i++)
            {
                arrayAxisInfo[i].nCirNo = e.ServoAxisInfoList[0][i].nCirNo;
                arrayAxisInfo[i].nStationNo = e.ServoAxisInfoList[0][i].nStationNo;
            }

            //対象ファイルをMPE上でsvp→usrsに変換する。
            if (ConvertSvpFileToUsrsFile(arrayAxisInfo, nAxisNum2, nType, strTempFolderPath) == 0)
            {
                // The comparison runs only when the conversion returns 0. The folder is cleared
                // and recreated in either case once the existence checks have passed.
                strPrmFilePath = string.Format("{0}\\Axis{1:D2}{2:D2}.usrs",
                    strTempFolderPath, arrayAxisInfo[0].nCirNo, arrayAxisInfo[0].nStationNo);
                CompareUsrsFile(strPrmFilePath, 4);
            }

            //フォルダ中のファイルは全て不要な為消す。
            Directory.Delete(e.strTempFolderPath, true);
            Directory.CreateDirectory(e.strTempFolderPath);
        }

        /// <summary>
        /// YSV7で開く又は比較を行う前に軸選択画面を開く。
        /// </summary>
        /// <param name="strTempFolderPath">USRS化したファイルを保持するフォルダ</param>
        /// <param name="mode">0:開く,1:比較</param>
        /// <returns>実行結果</returns>
        private long ShowAxisSelect(string strTempFolderPath, int mode)
        {
            // A one-element list holding 0 is passed as the argument list to the function call.
            List<uint> ans = new List<uint>();
            ans.Add(0);

            // Mode 1 appends ` /Compare` after a space and mode 0 appends ` /Oepn`. Any other
            // value passes the path unchanged.
            switch (mode)
            {
                case 0:
                    strTempFolderPath += " /Oepn";
                    break;
                case 1:
                    strTempFolderPath += " /Compare";
                    break;
                default:
                    break;
            }

            // The return value is whatever the function-call service returns for the tool launch.
            return _funcCallService.FuncExecute(SigmaFuncExecuteID.eFuncExecuteID_CoRetool, ans, strTempFolderPath);
        }

        /// <summary>
        /// セキュリティチェック後にプロジェクトファイルを開く
        /// </summary>
        /// <param name="e"></param>
        private void OpenProjectFileFromSecurityCheck(OpenProjectFileFromSecurityCheckEventArgs e)
        {
            // Reopens the project file with mode 0 and empty archive and version strings.
            _mpeProjectFileService.OpenProjectFileReqFromSecurityCheck(e.strYMW7FilePath, 0, "", "", "");
        }

        /// <summary>
        /// 対象ファイルをMPE上でsvp→usrsに変換する。
        /// </summary>
        /// <param name="arrayAxisInfo">軸情報</param>
        /// <param name="nAxisNum">軸数</param>
        /// <param name="nType">変換種別</param>
        /// <param name="strTempFolderPath">フォルダパス</param>
        /// <returns>エラーコード（0:正常）</returns>
        private long ConvertSvpFileToUsrsFile(SW_AXIS_DATA[] arrayAxisInfo, int nAxisNum, int nType, string strTempFolderPath)
        {
            long err = 0;
            FileInfo fileInfo = null;
            // The output file expected from the conversion is named after the first axis, the same
            // way callers build the path.
            string strPrmFilePath = string.Format("{0}\\Axis{1:D2}{2:D2}.usrs",
                                        strTempFolderPath, arrayAxisInfo[0].nCirNo, arrayAxisInfo[0].nStationNo);
            // A zero result from the conversion request is treated as failure: a warning is shown
            // and 1 is returned without waiting. A nonzero result leads to waiting for the output
            // file, and that wait's result becomes the error code.
            err = _interprocComService.SendConvertPrmReq(strTempFolderPath, arrayAxisInfo, nAxisNum, nType);
            if (err != 0)
            {
                //結果ファイルが生成されるまで待つ
                err = WaitCtrlSaveValueFileExist(strPrmFilePath);
            }
            else
            {
                err = 1;
                string Msg = _resourceService.GetResourceString(_resxName, "MB_WARNING_CONVERT_SVPFILE");
                _msgboxService.ShowMsg(Msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return err;
            }

            try
            {
                string Msg = String.Empty;
                // When the wait reports an error, a warning is shown and any output file already
                // present is deleted.
                if (err != 0)
                {
                    Msg = _resourceService.GetResourceString(_resxName, "MB_WARNING_CONVERT_SVPFILE");
                }
                fileInfo = new FileInfo(strPrmFilePath);
                //戻り値エラーなし以外の時
                if (err != 0)
                {
                    _msgboxService.ShowMsg(Msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    //ファイルが存在する場合は削除を行う。
                    if (fileInfo.Exists)
                    {
                        //ReadOnlyの場合は例外はでないが削除されないため解除してから削除を行う。
                        if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                        }
                        fileInfo.Delete();
                    }
                }
            }
            catch
            {
            }

            // Exceptions from the cleanup are swallowed, so the wait's code is still returned. 0
            // means the file was produced.
            return err;
        }

        /// <summary>
        /// 比較表示モードをグリッドのフィルタに反映
        /// </summary>
        /// <param name="iMode">0:通常モード,1:比較モード</param>
        /// <param name="bReCompare">再比較するか</param>
        private void Menu_Copy_DispMode(int iMode, bool bReCompare = false)
        {
            // If the `CompValFlg` column has no column filter or value filter, the method returns
            // with no re-compare and no filter change.
            ColumnFilter columnFilter = _fGridFilter.GetColumnFilter(FlexGridItem.Columns["CompValFlg"]);
            if (columnFilter == null)
            {
                return;
            }
            ValueFilter valueFilter = columnFilter.ValueFilter;
            if (valueFilter == null)
            {
                return;
            }

            //再比較モード
            if (bReCompare)
            {
                // Re-compare depends on `_CompareFlg`. For 1 and 2 the comparison state of the
                // header component is cleared. For 3 and 4 `CompTargetAxis` is rerun, and for 5
                // `CompTargetAxisCtrlVal` is rerun, both with `_CompTargetBindNm`. Any other value
                // returns without touching the filter.
                switch (_CompareFlg)
                {
                    case 1:
                    case 2:
                        // 基準軸値を取り直すため、比較実行状態をクリア	
                        if (GetHeaderCompornentId(out uint uCId))
                        {
                            SetVisibleCompare(uCId, false);
                        }
                        break;
                    case 3:
                    case 4:
                        // 比較モード中に他軸ゲインを、選択して比較する場合	
                        CompTargetAxis(_CompTargetBindNm, true, false);
                        break;
                    case 5:
                        // 比較モード中に他軸の制御対象変数を、選択して比較する場合	
                        CompTargetAxisCtrlVal(_CompTargetBindNm, true, false);
                        break;
                    default:
                        return;
                }
            }

            // 表示モードに応じてフィルタを設定する	
            switch (iMode)
            {
                // Mode 0 shows rows whose `CompValFlg` is 0, plus 7 when a class is selected. Mode
                // 1 adds 9, and with a class selected also 8 and 7. Any other mode returns without
                // applying the filter.
                case 0:
                    // 通常比較モード	
                    _CompALLDispMode = false;
                    if (_ClassSelectedFlg)
                    {
                        valueFilter.Values = new object[] { 0, 7 };
                    }
                    else
                    {
                        valueFilter.Values = new object[] { 0 };
                    }
                    break;
                case 1:
                    // 比較エラー  	
                    _CompALLDispMode = true;
                    if (_ClassSelectedFlg)
                    {
                        valueFilter.Values = new object[] { 0, 9, 8, 7 };
                    }
                    else
                    {
                        //クラスが選択されてないときクラスを描画しない
                        valueFilter.Values = new object[] { 0, 9 };
                    }
                    break;
                default:
                    return;
            }

            // The filter is applied first, then the selection moves to the first visible cell.
            _fGridFilter.Apply();

            // 先頭の表示セルを選択する	
            SelectVisibleFirstCell();
        }

        /// <summary>
        /// 全てのコピーチェック状態を変更する	
        /// </summary>	
        /// <param name="bChecked"></param>	
        private void Menu_Copy_AllCheckBox(bool bChecked)
        {
            // Only visible rows that have a data item and a `CompValFlg` other than 1 are touched.
            // When ticking, the targets are non-class rows not yet marked as copy targets and
            // class rows whose `IsCopyParentTarget` is not true.
            if (bChecked)
            {
                foreach (var row in FlexGridItem.Rows.Where(x => x.Visible == true && x.DataItem != null &&
                                                (((ItemParameterDisp)x.DataItem).IsCopyTarget == false && ((ItemParameterDisp)x.DataItem).ClassFlg == false ||
                                                 ((ItemParameterDisp)x.DataItem).IsCopyParentTarget != true && ((ItemParameterDisp)x.DataItem).ClassFlg == true) &&
                                                ((ItemParameterDisp)x.DataItem).CompValFlg != 1))
                {
                    // Rows lacking a checkbox command get `CopyCheckCommand` before their state
                    // changes.
                    if (((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand == null)
                        ((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand = CopyCheckCommand;

                    // Non-class rows use `IsCopyTarget` and class rows use `IsCopyParentTarget`.
                    if (((ItemParameterDisp)row.DataItem).ClassFlg == false)
                    {
                        ((ItemParameterDisp)row.DataItem).IsCopyTarget = bChecked;
                    }
                    else
                    {
                        ((ItemParameterDisp)row.DataItem).IsCopyParentTarget = bChecked;
                    }
                    //メニュー押下で全ての対象のチェックを外すか付けるかだけだから、改めて制限しない	
                }
            }
            else
            {
                // When unticking, the targets are non-class rows that are copy targets and class
                // rows whose `IsCopyParentTarget` is not false, with the same visibility and
                // `CompValFlg` rules as when ticking.
                foreach (var row in FlexGridItem.Rows.Where(x => x.Visible == true && x.DataItem != null &&
                                                (((ItemParameterDisp)x.DataItem).IsCopyTarget == true && ((ItemParameterDisp)x.DataItem).ClassFlg == false ||
                                                 ((ItemParameterDisp)x.DataItem).IsCopyParentTarget != false && ((ItemParameterDisp)x.DataItem).ClassFlg == true) &&
                                                ((ItemParameterDisp)x.DataItem).CompValFlg != 1))
                {
                    // The same command assignment as in the ticking branch.
                    if (((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand == null)
                        ((ItemParameterDisp)row.DataItem).ChangeCheckBoxCommand = CopyCheckCommand;

                    // Same split as above: `IsCopyTarget` for plain rows, `IsCopyParentTarget` for
                    // class rows.
                    if (((ItemParameterDisp)row.DataItem).ClassFlg == false)
                    {
                        ((ItemParameterDisp)row.DataItem).IsCopyTarget = bChecked;
                    }
                    else
                    {
                        ((ItemParameterDisp)row.DataItem).IsCopyParentTarget = bChecked;
                    }
                    //メニュー押下で全ての対象のチェックを外すか付けるかだけだから、改めて制限しない	
                }
            }
        }
    }
}
