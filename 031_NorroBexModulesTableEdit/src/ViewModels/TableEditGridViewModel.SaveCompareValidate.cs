/*
 * Handles saving, reading and deleting stored project data for the servo table editor, servo
 * initialization, reading or writing the single selected cell, filling and showing comparison
 * values, and checking entered values. Long operations are bracketed by _ProcessRunningFlg and the
 * progress window service. The grid they act on is picked by the selected frame tab and that
 * frame's table tab. For comparison, SetRowCompare* methods write text into each row's ServoVal,
 * and SetVisibleCompare then hides the rows equal to their comparison value. Input checks return a
 * bool plus an error code, which CheckEditData and CheckContentEditData turn into messages,
 * letting the user accept codes 4 and 5 anyway.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using static NorroBex.Infrastructure.Service.MessageBoxService;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    public partial class TableEditGridViewModel : BindableBase, ITableEditGridViewModel, IDisposable
    {
        #region メソッド
        /// <summary>
        /// プロジェクトを保存します
        /// </summary>
        /// <param name="componentIdList"></param>
        /// <returns></returns>
        private bool ProjectSave(List<uint> componentIdList)
        {
            // bRet also marks a refusal: a No on any unsupported component sets it false, and the
            // save block below runs only while it is still true, so one refusal skips saving every
            // component. _ProcessRunningFlg stays set until the end of the method on every path.
            bool bRet = true;
            _ProcessRunningFlg = true;

            // Components the user chose not to save; its count is compared with the input list to
            // tell whether anything is left to save.
            List<uint> unprocessedList = new List<uint>();

            // Receives text from GetHeaderIsSupported through ref, which is placed ahead of the
            // question in the message box.
            string resName = string.Empty;

            // 非対応機の場合
            foreach (var componentId in componentIdList)
            {
                // 非対応機のチェック
                if (!GetHeaderIsSupported(componentId, ref resName))
                {
                    // 「プロジェクトデータを作成しますか？」を問い合わせ
                    string sAsk = _resourceService.GetResourceString(_resxName,
                                                    "MB_WARN_UNSUPPORTED_PROJECT_SAVE_EXP");
                    // The default button is the second one (No), so only an explicit Yes keeps the
                    // component; any other result excludes it and clears bRet.
                    if (_msgboxService.ShowMsg(resName + Environment.NewLine + Environment.NewLine + sAsk,
                                            System.Windows.Forms.MessageBoxButtons.YesNo,
                                            System.Windows.Forms.MessageBoxIcon.Exclamation,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                    {
                        bRet = false;
                        unprocessedList.Add(componentId);
                    }
                }
            }

            // Edge case: an empty componentIdList gives 0 == 0, so nothing is saved and true is
            // returned. Example: three ids with one declined gives counts 1 and 3, but bRet is
            // already false, so the block inside is still skipped.
            if (unprocessedList.Count != componentIdList.Count)
            {
                if (bRet)
                {
                    // The progress window is opened once for the whole batch and is closed either
                    // on the first failed save or after the loop.
                    _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false, false);
                    _pwService.ShowProgressWindow();

                    // 保存処理
                    foreach (var componentId in componentIdList)
                    {
                        // 除外していない場合
                        if (!unprocessedList.Contains(componentId))
                        {
                            // The model receives 1 for a supported component and 0 for an
                            // unsupported one that the user agreed to save.
                            ushort obsolete = 1;
                            if (!GetHeaderIsSupported(componentId, ref resName))
                            {
                                obsolete = 0;
                            }

                            // flashFlg becomes 1 as soon as any frame of the model reports edited
                            // data through CheckEditingData, looked up by frame number; the scan
                            // stops at the first hit.
                            ushort flashFlg = 0;
                            // Flashの内容にパラメータ編集したかどうかのチェック
                            foreach (NorroBex.Modules.TableEdit.Models.TableEditModel.TableEditModel_Frame item in _observableTableEditModel.GetTableEditModel()._root._frames._frameList)
                            {
                                if (CheckEditingData((int)item._no))
                                {
                                    flashFlg = 1;             // Flash編集したので　
                                    break;
                                }
                            }

                            // The model returns 1 on success. Any other value closes the progress
                            // window, shows the save error and breaks out of the loop, so later
                            // components are not saved and keep their save marks.
                            if (_observableTableEditModel.ProjectSave(componentId, obsolete, flashFlg) != 1)
                            {
                                _pwService.CloseProgressWindow(1);
                                string strError = _resourceService.GetResourceString(this._resxName,
                                                                "MB_ERR_SAVE_EXP");
                                _msgboxService.ShowMsg(strError,
                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                        System.Windows.Forms.MessageBoxIcon.Hand,
                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                bRet = false;
                                break;
                            }

                            // 対象のTableEditProjectSaveMarkをクリアする
                            var list = _componentService.GetComponentList(componentId);
                            // After a successful save, the save mark is cleared for every
                            // component the component service lists for this id, not only for the
                            // id itself.
                            foreach (var info in list)
                            {
                                SetProjectSaveMark(info, false);
                            }
                        }
                    }
                    // bRet is still true here only when every save returned 1; the failure path
                    // has already closed the progress window and shown its own message.
                    if (bRet)
                    {
                        _pwService.CloseProgressWindow(1);
                        // 完了メッセージ
                        var msg = _resourceService.GetResourceString(_resxName,
                                                                "MB_INFO_COMPLETION_PROJSAVE_EXP");
                        _ = _msgboxService.ShowMsg(msg,
                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                }
            }
            _ProcessRunningFlg = false;
            return bRet;
        }
        /// <summary>
        /// "一覧登録"メニュー処理
        /// </summary>
        private void Menu_Para_SaveList()
        {
            // An existing window is reused; the Closed handler below sets the field back to null,
            // so a new window is built only after the previous one has closed.
            if (_ucListWindow == null)
            {
                _ucListWindow = new ucRegistrationListWindow();
            }

            // サーボ情報を作る Select→Distinct
            var tupl = _HeaderItem.Select(x => new { x.ServoId, x.ServoNm }).Distinct().ToList();

            // tupl holds one entry per distinct (ServoId, ServoNm) pair, because Distinct on an
            // anonymous type compares all its properties; for example header items (1,A), (1,A),
            // (2,B) yield two ItemSelectServo entries.
            List<ItemSelectServo> srvList = new List<ItemSelectServo>();
            foreach (var t in tupl)
            {
                ItemSelectServo info = new ItemSelectServo();
                info.ServoId = t.ServoId;
                info.ServoNm = t.ServoNm;
                srvList.Add(info);
            }

            // A new view model is created on every call, even when the window is reused; it gets
            // this view model as Owner and the servo list built above.
            RegistrationListWindowViewModel objContext = new RegistrationListWindowViewModel(this._container);
            //ウィンドウのデータコンテキストを作る
            objContext.Owner = this;
            objContext.ServoItem = srvList;

            // dataContext挿入
            _ucListWindow.RegistrationListWindowVM = objContext;

            // 親ウィンドウをセット
            _ucListWindow.Owner = this._OwnerWindow;

            // ヘッダからコンポーネントIDを得る
            uint servoId = 0;
            // Only when the header yields a servo id is that servo preselected and its saved
            // project list loaded through SetBackList; otherwise the window opens with no
            // selection.
            if (GetHeaderServoId(out servoId))
            {
                objContext.SelectServoVal = servoId;

                objContext.SetBackList(servoId);
            }

            // 閉じる直前に↑を破棄
            _ucListWindow.Closed += (s, e) =>
            {
                // Detaching the view model and nulling the field lets the next call create a fresh
                // window; the null check covers the field having been cleared already.
                if (_ucListWindow != null)
                {
                    _ucListWindow.RegistrationListWindowVM = null;
                    _ucListWindow = null;
                }
            };
            _ucListWindow.Show();
        }

        /// <summary>
        /// プロジェクトを読み込む
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="fileNo"></param>
        public void ReadBackList(uint componentId, int fileNo)
        {
            // The running flag and progress window are set for the read and are both cleared at
            // the end, whether or not the read succeeded.
            _ProcessRunningFlg = true;

            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false, false);
            _pwService.ShowProgressWindow();

            // The model reports success with 1; only then are save marks touched.
            bool ret = (_observableTableEditModel.ProjectRead(componentId, fileNo) == 1);
            if (ret)
            {
                // TableEditのリードデータを取得する
                var list = _componentService.GetComponentList(componentId);
                // Each component listed for this id gets its save mark cleared, since freshly read
                // data counts as not yet saved.
                foreach (var neededComponentId in list)
                {
                    // バインド名を逆引き
                    var bindName = _observableTableEditModel.GetColumnBindingName(neededComponentId);

                    //読み込み直後は未保存
                    SetProjectSaveMark(neededComponentId, false);
                }
            }

            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;
        }

        /// <summary>
        /// プロジェクトを削除する
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="fileNo"></param>
        public void DelBackList(uint componentId, int fileNo)
        {
            // Brackets the model delete with the running flag and progress window, closing both
            // after the call returns.
            _ProcessRunningFlg = true;

            _pwService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false, false);
            _pwService.ShowProgressWindow();

            // プロジェクトを削除する
            _observableTableEditModel.ProjectDataDelete(componentId, fileNo);

            _pwService.CloseProgressWindow(1);
            _ProcessRunningFlg = false;
        }
        /// <summary>
        /// プロジェクトの名称リストを取得する
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="nameList"></param>
        /// <param name="result"></param>
        public void GetProjectDataList(uint componentId, out List<string> nameList, out bool result)
        {
            // result is whatever the model returns, and nameList comes straight from the model's
            // out parameter.
            result = _observableTableEditModel.GetProjectDataList(componentId, out nameList);
        }
        /// <summary>
        /// サーボ初期化処理
        /// </summary>
        private void Menu_Servo_Init()
        {
            int nFrameIndex = _frameTabControl.SelectedIndex;

            // A selected index of -1 means no frame tab is selected, so there is nothing to
            // initialize.
            if (nFrameIndex < 0) return;

            // サーボの初期化をしますか？
            string sMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_SUMMARY");
            string sMsgBefore = _resourceService.GetResourceString(_resxName, "MB_WARN_INIT_BEFORE_EXP");
            // Cancel is passed as the default result, and only OK goes on to the initialization.
            var result = _msgboxService.ShowWarningMsg(sMsg, sMsgBefore,
                                        WarningType.Binary,
                                        System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.DialogResult.Cancel);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                _ProcessRunningFlg = true;

                // The progress window is created for a single step (max counts 1, 1, 1); the
                // running flag set above stays on unless InitServo returns something other than 1.
                _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, "", true, false, false);
                _pwService.SetMaxCount(1, 1, 1);

                //初期化実行
                if (_observableTableEditModel.InitServo(nFrameIndex, () =>
                {
                    // This callback is handed to the model; it calls FinishedReadWrite first and
                    // then shows at most one warning, because the flash warning returns before the
                    // power-off check.
                    FinishedReadWrite();

                    // Flash保存が必要な場合の警告
                    if (_observableTableEditModel.CheckFlash())
                    {
                        // Dispatcher.Invoke runs the message box on the thread that owns the owner
                        // window, whichever thread runs the callback.
                        _OwnerWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            string sFlashMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_SAVEFLASH_EXP");
                            _msgboxService.ShowWarningMsg(string.Empty, sFlashMsg,
                                                        WarningType.Binary,
                                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.DialogResult.None);
                        }));
                        return;
                    }

                    // 電源再投入が必要な場合の警告
                    if (_observableTableEditModel.CheckNeedPowerOff())
                    {
                        _OwnerWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            string sPowerOffMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                            _msgboxService.ShowWarningMsg(string.Empty, sPowerOffMsg,
                                                        WarningType.Binary,
                                                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.DialogResult.None);
                        }));
                    }
                }) != 1)
                {
                    // When InitServo does not return 1, the progress window and running flag are
                    // cleared here; when it returns 1, they are left for the callback path.
                    _pwService.CloseProgressWindow(1);
                    _ProcessRunningFlg = false;
                }
            }
        }
        /// <summary>
        /// 単一で読み込む
        /// </summary>
        private void SubMenuReadClick()
        {
            int nFrameIndex = _frameTabControl.SelectedIndex;

            if (nFrameIndex < 0) return;

            // The table tab controls are indexed per frame, so the table index comes from the
            // selected frame's tab control.
            int nTableIndex = _tableTabControl[nFrameIndex].SelectedIndex;

            // 現在選択されているフレーム、テーブルのデータを読み込みますか？
            string sMsg = _resourceService.GetResourceString(_resxName, "MB_CONF_SERVO_READ_EXP");
            // The default button is No, so the read starts only on an explicit Yes.
            if (_msgboxService.ShowMsg(sMsg,
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.None,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2
                                                            ) == System.Windows.Forms.DialogResult.Yes)
            {
                // 読み出す行列を取得
                C1.WPF.FlexGrid.C1FlexGrid flexGrid = _flexGridItem[nFrameIndex, nTableIndex];
                C1.WPF.FlexGrid.CellRange range = flexGrid.Selection;
                // Each grid column's Tag holds a list of ItemParameterEditValue indexed by grid
                // row, so the selected cell picks the parameter; for example a selection at row 5,
                // column 3 reads element 5 of column 3's list.
                ItemParameterEditValue _ParameterInfo = (flexGrid.Columns[range.Column].Tag as List<ItemParameterEditValue>)[range.Row];

                // A null entry skips the read without showing any message.
                if (_ParameterInfo != null)
                {
                    _ProcessRunningFlg = true;

                    string resName = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                    _pwService.CreateProgressWindow(ProgressType.SERVO_TO_PC, resName, true, true, false);
                    _pwService.SetMaxCount(1, 1, 1);
                    // The read runs in the model with FinishedReadWrite passed as its completion
                    // callback; the running flag set above is not cleared in this method.
                    _pwService.ShowProgressWindow();

                    // 読み込み
                    _observableTableEditModel.ReadParameter(nFrameIndex, _ParameterInfo, FinishedReadWrite);
                }
            }
        }

        /// <summary>
        /// 単一で書き込む
        /// </summary>
        private void SubMenuWriteClick()
        {
            int nFrameIndex = _frameTabControl.SelectedIndex;

            if (nFrameIndex < 0) return;

            int nTableIndex = _tableTabControl[nFrameIndex].SelectedIndex;

            // 書き出す行列を取得
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = _flexGridItem[nFrameIndex, nTableIndex];
            C1.WPF.FlexGrid.CellRange range = flexGrid.Selection;
            // Unlike the single read, the write asks for no confirmation before taking the
            // parameter from the selected cell's column list.
            ItemParameterEditValue _ParameterInfo = (flexGrid.Columns[range.Column].Tag as List<ItemParameterEditValue>)[range.Row];

            if (_ParameterInfo != null)
            {
                _ProcessRunningFlg = true;

                string resName = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
                _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, resName, true, true, false);
                _pwService.SetMaxCount(1, 1, 1);
                // WriteParameter is given FinishedReadWrite as its completion callback, the same
                // one the single read uses, and the running flag is left set here.
                _pwService.ShowProgressWindow();

                // 書き込み
                _observableTableEditModel.WriteParameter(nFrameIndex,
                                                        _ParameterInfo,
                                                        FinishedReadWrite);
            }
        }

        /// <summary>
        /// ViewModelが持つUIの要素が再設定され、比較データがあれば再設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PropertyChangedItemParameterEditValue(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            List<ItemParameterEditValue> iList = new List<ItemParameterEditValue>();
            iList.Add((ItemParameterEditValue)sender);
            // sender must be an ItemParameterEditValue or the cast throws; it is wrapped in a
            // one-element list and its ColumnNumber is passed as the axis value, so SetAxisVal
            // receives just that one item.
            SetAxisVal(iList, (uint)iList[0].ColumnNumber);
        }

        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        private void CloseView()
        {
            // The flag is set before the handler runs, so anything the handler does already sees
            // the view as closing; the handler receives null for both sender and arguments.
            ViewCloseFlg = true;

            if (ViewCloseHandler != null)
            {
                ViewCloseHandler(null, null);
            }
        }
        /// <summary>
        /// 表示横軸位置の最初のグリットセルを選択状態に遷移
        /// </summary>
        private void SelectVisibleFirstCell()
        {
            bool bExitFlag = false;

            // -1 means no frame tab is selected, so there is no grid to index.
            if (-1 == _frameTabControl.SelectedIndex)
            {
                return;
            }
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem[_frameTabControl.SelectedIndex, TableTabControl[_frameTabControl.SelectedIndex].SelectedIndex];

            // y軸ループ
            for (int j = 0; j < flexGrid.Rows.Count(); j++)
            {
                // x軸ループ
                for (int i = 0; i < flexGrid.Columns.Count(); i++)
                {
                    // The scan goes row by row, left to right within each row. The first cell that
                    // has parameter info, is not read-only and has no read error is selected.
                    // Example: if row 0 is all read-only and row 1 column 2 is editable, (1, 2) is
                    // selected. If no cell qualifies, the selection is left as it was.
                    var info = GetCellParameterInfo(i, j);
                    if ((info != null) && (!TableEditCommon.CHECK_ReadOnlyType(info.EditType)) && (!info.ReadErrFlg))
                    {
                        // Select takes the row first and then the column, hence (j, i).
                        flexGrid.Select(j, i, true);

                        // Flash編集画面に見えない選択になってしまうから
                        flexGrid.Focus();

                        bExitFlag = true;

                        break;
                    }
                }
                // bExitFlag carries the inner break out to the row loop.
                if (bExitFlag)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Shows or hides every axis column except the selected one; axis columns are those from
        /// index _fixColBindNm.Length upward. The fixed columns and the selected column are never
        /// changed. Example: with 3 fixed names, 6 columns and column 4 selected, bChangeFlg false
        /// hides columns 3 and 5. When the selection is inside the fixed columns, nothing changes.
        /// </summary>
        private void SetVisibleSelectAxisCol(bool bChangeFlg)
        {
            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex];
            int selectColNo = flexGrid.Selection.Column;

            // 固定行だったら、　処理しない
            if (selectColNo < this._fixColBindNm.Length)
            {
                return;
            }

            // 選択列以外の軸列の表示を切り替える
            for (int i = _fixColBindNm.Length; i < flexGrid.Columns.Count; i++)
            {
                //選択列だったら、　処理しない
                if (selectColNo != i)
                {
                    flexGrid.Columns[i].Visible = (bChangeFlg);
                }
            }
        }

        /// <summary>
        /// 比較データを一軸設定する
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="compServoParamInfo"></param>
        /// <returns></returns>
        private bool SetCompareServoList(uint componentId, List<ItemParameterEditValue> compServoParamInfo)
        {
            // Returns true only when at least one row differs. A null list, or any item with no
            // matching display row, returns false with no message and without calling
            // SetVisibleCompare, so row visibility is untouched.
            bool bSetAvil = false;

            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex];

            //空の時は処理を抜ける
            if (compServoParamInfo == null) return bSetAvil;

            // 比較するためデータをSetする
            foreach (var colData in compServoParamInfo)
            {
                // Items are written one at a time; the first one that SetRowCompareServoData
                // rejects stops the loop, and the items before it keep the ServoVal already
                // written.
                if (!SetRowCompareServoData(colData))
                {
                    return bSetAvil;
                }
            }

            // 比較している。　コントロールを表示可能に戻す
            bSetAvil = SetVisibleCompare(componentId);

            // データに変化がなかったときのメッセージ表示
            if (!bSetAvil)
            {
                // The progress window is closed only on this no-difference path; the other return
                // paths of this method leave it as it is.
                _pwService.CloseProgressWindow(1);

                // 比較するサーボデータが選択画面と比較機で同じです。
                string sError = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_SERVO_EXP");
                _ = _msgboxService.ShowMsg(sError,
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.None,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return bSetAvil;
        }

        /// <summary>
        /// 初期データとの比較を設定する
        /// </summary>
        private bool SetCompareInitList()
        {
            //戻り値
            bool bSetAvil = false;

            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex];

            uint componentId;
            // Without a header component id there is nothing to compare, and false is returned
            // without a message.
            if (!GetHeaderComponentId(out componentId))
            {
                return bSetAvil;
            }
            var bindName = _observableTableEditModel.GetColumnBindingName(componentId);
            // The column is found by the binding name the model gives for the component, and its
            // Tag list supplies the values whose initial text is compared.
            var infos = flexGrid.Columns[bindName].Tag as List<ItemParameterEditValue>;

            //空の時は処理を抜ける
            if (infos == null) return bSetAvil;

            // 比較するためデータをSetする
            foreach (var colData in infos)
            {
                // On a rejected item, an error message is shown and false is returned before
                // SetVisibleCompare runs.
                if (!SetRowCompareInitData(colData))
                {
                    // 標準サーボ比較対象なしに設定できませんでした。
                    string sErrorMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_COMP_DEFAULT_EXP");
                    _msgboxService.ShowMsg(sErrorMsg,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.None,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return bSetAvil;
                }
            }

            // 比較している。　コントロールを表示可能に戻す
            bSetAvil = SetVisibleCompare(componentId);

            // データに変化がなかったときのメッセージ表示
            if (!bSetAvil)
            {
                // 現在と初期データが同じです。。
                string sErrorMsg = _resourceService.GetResourceString(_resxName, "MB_INFO_NODIF_DEFAULT_EXP");
                // No row differed from its initial value, so only a message is shown and false is
                // returned.
                _msgboxService.ShowMsg(sErrorMsg,
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.None,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return bSetAvil;
        }

        /// <summary>
        /// サーボ比較データの一軸分を比較データと比較して、セルの表示を切り替える
        /// </summary>
        private bool SetVisibleCompare(uint componentId)
        {
            bool diff = false;

            C1.WPF.FlexGrid.C1FlexGrid flexGrid = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex];

            // コンポーネントより、None、サーボ１，サーボ２判定
            short bindingIndex = _observableTableEditModel.GetColumnBindingIndex(componentId);

            // バインド解除ならば、　比較行は非表示
            if (bindingIndex == -1)
            {
                // -1 marks a component with no binding; false is returned before any row is
                // visited, so row visibility and CompValFlg stay as they were.
                return false;
            }

            // 比較データを持つ列を比較 上から1行ずつ比較する
            foreach (var row in flexGrid.Rows)
            {
                // Each grid row's DataItem is used as an ItemParameterDisp; the comparison text is
                // read from its column at bindingIndex.
                ItemParameterDisp _rowData = row.DataItem as ItemParameterDisp;

                // 比較フラグの存在チェック
                var diffStr = _rowData.GetColumnValue(bindingIndex);
                // Rows with no comparison text are hidden and get CompValFlg 1, the same outcome
                // as an equal value.
                if (string.IsNullOrEmpty(diffStr))
                {
                    row.Visible = false;
                    _rowData.CompValFlg = 1;
                    continue;
                }

                // ヘッダー部分の頭の「:」までを切り出して比較する。
                string tmpDif = diffStr.Replace(" H", string.Empty).Split('：')[0];
                // Both sides are normalised the same way: every " H" is removed and only the text
                // before the first full-width colon is kept. Example: "001A H：Enable" becomes
                // "001A", so two values with the same leading part compare equal even if their
                // trailing text differs.
                string tmpServo = _rowData.ServoVal;
                if (string.IsNullOrEmpty(tmpServo))
                {
                    row.Visible = false;
                    _rowData.CompValFlg = 1;
                    continue;
                }
                string tmpR2 = tmpServo.Replace(" H", string.Empty).Split('：')[0];
                // 比較して同じだったら、非表示、違っていたら表示
                if (tmpR2.Equals(tmpDif))
                {
                    // Equal values hide the row and set CompValFlg to 1.
                    row.Visible = false;
                    _rowData.CompValFlg = 1;
                    continue;
                }

                // 変更がありました。
                diff = true;

                //ひとつでもデータに変更があれば表示
                // 注意：ServoVal=nullだと、flexGridの描画前に選択されて選択記憶が正しくされずエラーになる

                if (_rowData.ClassFlg && _rowData.ClassNo == 0)
                {
                    // A differing class header row (ClassFlg set with ClassNo 0) follows
                    // _ClassSelectedFlg: it is shown with CompValFlg 0 when the flag is set and
                    // hidden with 1 otherwise. Other differing rows are shown with 0.
                    row.Visible = _ClassSelectedFlg;
                    if (_ClassSelectedFlg)
                    {
                        _rowData.CompValFlg = 0;
                    }
                    else
                    {
                        _rowData.CompValFlg = 1;
                    }
                }
                else
                {
                    row.Visible = true;
                    _rowData.CompValFlg = 0;
                }
            }

            // diff is true if any row differed, even a class header row that stayed hidden.
            return diff;
        }

        /// <summary>
        /// サーボ比較データの一軸分を比較データと比較して、セルの表示を切り替える
        /// </summary>
        private bool SetRowCompareServoData(ItemParameterEditValue colData)
        {
            //戻り値
            bool bResult = false;

            // 比較列作る
            List<ItemParameterDisp> cmpList = DispData.ToList();

            // 比較データは空列
            if (cmpList == null) return bResult;

            // 対応する行がない場合は終了
            var alg = cmpList.Find(x => x.ParameterId == colData.ParameterId && x.ClassFlg == colData.ClassFlg && x.ClassNo == colData.ClassNo && x.ClassPos == colData.ClassPos);
            // The item must match a display row on ParameterId, ClassFlg, ClassNo and ClassPos;
            // with no match, false is returned and SetCompareServoList stops.
            if (alg == null) return bResult;

            // ビューデータを取る
            string sVal = null;
            int iRowNo = -1;
            // The text comes from GetDispVal under the current _ChoiceSelectedFlg and
            // _Select_NoData settings.
            sVal = colData.GetDispVal(_ChoiceSelectedFlg, _Select_NoData);

            // 行数を探す
            if (colData.ClassNo == 0)
            {
                // ユニットのヘッダー
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out iRowNo);
            }
            else
            {
                // 法則性のある行
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out iRowNo);
            }
            // A row index of -1 means the lookup found no grid row; the value is then not written,
            // yet true is still returned.
            if (iRowNo > -1)
            {
                // Written into the "ServoVal" column of the grid on the selected frame and table,
                // which SetVisibleCompare later reads through each row's ServoVal.
                FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex][iRowNo, "ServoVal"] = sVal;
            }
            bResult = true;

            return bResult;
        }

        /// <summary>
        /// サーボ比較データの一軸分を比較データと比較して、セルの表示を切り替える
        /// </summary>
        private bool SetRowCompareInitData(ItemParameterEditValue colData)
        {
            // ビューデータを取る
            string sVal = null;
            int iRowNo = -1;
            // Uses the same row lookup as SetRowCompareServoData, but the text comes from
            // GetInitialDispVal and there is no display-row match check; the method returns true
            // in every case.
            sVal = colData.GetInitialDispVal(_ChoiceSelectedFlg, _Select_NoData);

            // 行数を探す
            //柔軟性がないが、標準サーボ機を選択した時の処理
            if (colData.ClassNo == 0)
            {
                // ユニットのヘッダー
                FindClassHeaderRow(colData.ParameterId, colData.Unit, out iRowNo);
            }
            else
            {
                // 法則性のある行
                FindClassPosRow(colData.ParameterId, colData.ClassNo, colData.ClassPos, out iRowNo);
            }
            if (iRowNo > -1)
            {
                FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex][iRowNo, "ServoVal"] = sVal;
            }
            return true;
        }

        /// <summary>
        /// 標準比較データをクリアする
        /// </summary>
        private void ClearInitVal()
        {
            //初期状態 比較サーボ先・サーボ元共に<None>　
            //比較の前に消す
            List<ItemParameterDisp> cmpList = DispData.ToList();

            // 比較データは空列
            if (cmpList == null) return;

            // 比較データを初期化
            foreach (ItemParameterDisp x in cmpList)
            {
                // Every display row is reset to a null ServoVal and a CompValFlg of 0, so no
                // comparison text is left behind.
                x.ServoVal = null;
                x.CompValFlg = 0;
            }
        }

        /// <summary>
        /// 編集データのチェック
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool CheckEditData(string sCheckVal, ItemParameterEditValue info)
        {
            bool bRet = false;
            // The switch below maps codes 2, 3, 4 and 5 to messages. CheckNumber sets 2 for a bad
            // character, 3 for a value that does not convert or fit, and 4 for a value out of
            // range. CheckNibble sets 5 for an undefined bit-field value. 0 remains when no
            // checker ran.
            int iErr = 0;

            // 数値エリア
            if (TableEditCommon.CHECK_NumberType(info.EditType) && info.DispType != 4)
            {
                // Number edit types not shown as nibbles (DispType other than 4) are checked as
                // signed or unsigned decimal text.
                bRet = CheckNumber(sCheckVal, info, ref iErr);
            }

            //数値エリア + 0～Fのニブル表示の場合の処理
            if (TableEditCommon.CHECK_NumberType(info.EditType) && info.DispType == 4)
            {
                // Number edit types with DispType 4 are entered as hex but range-checked like
                // numbers; this if starts a chain, so the hex and bit-field branches below are
                // tried only when it does not hold.
                bRet = CheckNumberDispNibble(sCheckVal, info, ref iErr);
            }
            // 16進エリア
            else if (TableEditCommon.CHECK_HexType(info.EditType))
            {
                bRet = CheckDec(sCheckVal, info, ref iErr);
            }
            // ビットエリア（16進）
            else if (info.DispType == 4)
            {
                // Any remaining field with DispType 4 is checked against its defined bit-field
                // contents.
                bRet = CheckNibble(sCheckVal, info, ref iErr);
            }

            // エラー時の処理とエラーにならない時の選択処理
            if (!bRet)
            {
                // Only a failed check reaches the switch. For codes 4 and 5, OK lets the user
                // accept the value anyway, while 2 and 3 only report. Any other code, including 0
                // when no checker matched, returns false with no message.
                switch (iErr)
                {
                    case 2:
                        {
                            //0文字だったらここに来る
                            string sMsg = _resourceService.GetResourceString(_resxName, "MB_ERR_STRING_EXP");
                            _msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        break;

                    case 3:
                        {
                            //データ容量とはみ出した
                            string sMsg = _resourceService.GetResourceString(this._resxName, "MB_ERR_DATASIZE_EXP");
                            _msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        break;

                    // The range message is filled with the parameter's display minimum and
                    // maximum.
                    case 4:
                        {
                            //範囲外の警告
                            string sInfWarnMsg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP"),
                                                                                                info.GetDispMinVal(),
                                                                                                info.GetDispMaxVal());
                            //範囲に収まってないけど、よいか？
                            if (_msgboxService.ShowMsg(sInfWarnMsg,
                                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                            {
                                bRet = true;
                            }
                        }
                        break;

                    case 5:
                        {
                            string sMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_CHOICE_EXP");
                            if (_msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                            {
                                bRet = true;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            // Focus goes back to the grid of the selected frame and table after any message,
            // whatever the result.
            FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].Focus();

            return bRet;
        }

        /// <summary>
        /// ビットフィールドのチェック
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        private bool CheckContentEditData(string sCheckVal, ItemParameterEditValue info)
        {
            // Bit edit types go to CheckBitContent and nibble or extended nibble types go to
            // CheckNibbleContent; any other type leaves bRet false and iErr 0, so false is
            // returned with no message.
            bool bRet = false; // ここでの数値チェック結果
            int iErr = 0; // エラーの初期化、チェック

            // ビットエリア
            if (TableEditCommon.CHECK_BitType(info.EditType))
            {
                bRet = CheckBitContent(sCheckVal, info, ref iErr);
            }
            // ニブルエリア
            else if (TableEditCommon.CHECK_NibbleType(info.EditType) ||
                TableEditCommon.CHECK_NibbleExType(info.EditType))
            {
                bRet = CheckNibbleContent(sCheckVal, info, ref iErr);
            }

            // エラー時の処理とエラーにならない時の選択処理
            if (!bRet)
            {
                // Uses the same code-to-message mapping as CheckEditData, but the grid is not
                // refocused afterwards.
                switch (iErr)
                {
                    case 2:
                        {
                            //0文字だったらここに来る
                            string sMsg = _resourceService.GetResourceString(this._resxName, "MB_ERR_STRING_EXP");
                            _msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        break;

                    case 3:
                        {
                            //データ容量とはみ出した
                            string sMsg = _resourceService.GetResourceString(this._resxName, "MB_ERR_DATASIZE_EXP");
                            _msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        break;

                    case 4:
                        {
                            //範囲外の警告
                            string sInfWarnMsg = string.Format(_resourceService.GetResourceString(_resxName, "MB_WARN_SET_OUTOFRANGE_EXP"),
                                                                info.GetDispMinVal(),
                                                                info.GetDispMaxVal());
                            //範囲に収まってないけど、よいか？
                            if (_msgboxService.ShowMsg(sInfWarnMsg,
                                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                System.Windows.Forms.MessageBoxIcon.None,
                                                System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                            {
                                bRet = true;
                            }
                        }
                        break;

                    case 5:
                        {
                            string sMsg = _resourceService.GetResourceString(this._resxName, "MB_WARN_CHOICE_EXP");
                            if (_msgboxService.ShowMsg(sMsg,
                                                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                    System.Windows.Forms.MessageBoxIcon.None,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                            {
                                bRet = true;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            return bRet;                                    // シーケンスチェック終了処理
        }



        /// <summary>
        /// 数値を入力した場合のチェック処理
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private bool CheckNumber(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRet = false;
            char[] sign = "+-".ToCharArray();
            char[] num = "0123456789".ToCharArray();

            // チェック
            char[] c = sCheckVal.ToCharArray();
            // Code 2 covers any character that is not a digit or a leading sign. Example: "-12"
            // passes, while "1-2" and "12a" fail here.
            iErr = 2;
            for (int i = 0; i < c.Length; i++)
            {
                // +,-は最初の文字のみ許可
                if ((i == 0) && sign.Contains(c[i]))
                {
                    continue;
                }
                // 数字はOK
                else if (num.Contains(c[i]))
                {
                    continue;
                }
                // 不正文字
                else
                {
                    // 数値以外はダメって表示
                    return bRet;
                }
            }

            // 数値変換可能かどうか、データ型によって変換。
            iErr = 3;

            uint i2;
            // Code 3 applies from here on: TryParse_ParamVal converts the text into a uint
            // according to DispType and Size, and a failure returns with 3.
            if (!TableEditCommon.TryParse_ParamVal(sCheckVal, info.DispType, info.Size, out i2))
            {
                // 変換範囲内ではない
                return bRet;
            }

            // 有効ビット数を超える桁が使われていないかのチェック
            if (info.NonvolatileAddressValidBit != info.NonvolatileAddressOffset)
            {
                // 16進の桁数で確認する
                var ss = Convert.ToString(i2, 16).ToCharArray();
                // When ValidBit differs from Offset, the value may use at most ValidBit/4 hex
                // digits. Example: ValidBit 8 allows two digits, so 0xFF passes and 0x1FF ("1ff",
                // three digits) fails with code 3.
                if ((info.NonvolatileAddressValidBit / 4) < ss.Count())
                {
                    return bRet;
                }
            }

            // 設定範囲かどうかのチェック
            iErr = 4;
            // EditType 1, or a common edit type matching 1, is compared signed: the uint is cast
            // to int, so 0xFFFFFFFF counts as -1. Otherwise Min and Max are cast to uint and
            // compared unsigned. A value out of range returns with code 4.
            if (info.EditType == 1 || TableEditCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                if (!(info.Min <= (int)i2 && (int)i2 <= info.Max))
                {
                    return bRet;
                }
            }
            else if (!(((uint)info.Min <= i2) && (i2 <= (uint)info.Max)))
            {
                return bRet;
            }

            // ここまで来たことは、すべて条件クリア
            return true;
        }
        /// <summary>
        /// 数値入力エリア+ニブル表示のチェック
        /// データチェック自体は数値入力エリアの条件で
        /// 変換の条件はニブルエリアで行う
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private bool CheckNumberDispNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            // The hex text and size check runs first and sets its own code on failure; the range
            // check then uses code 4 with the same signed and unsigned rule as CheckNumber.
            bool bRet = false;

            // データ容量とはみ出たかどうかのチェック
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, ref iErr))
            {
                return bRet;
            }

            // 設定範囲かどうかのチェック
            //ニブルじゃわからないから、入力エリアのチェックをする
            iErr = 4;
            // Parsed as hex, so "1F" gives 31, which is then checked against Min and Max. This
            // relies on the check above having accepted the text, since uint.Parse throws on text
            // that is not hex.
            uint i2 = uint.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            if (info.EditType == 1 || TableEditCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                if (!(info.Min <= (int)i2 && (int)i2 <= info.Max))
                {
                    return bRet;
                }
            }
            else if (!(((uint)info.Min <= i2) && (i2 <= (uint)info.Max)))
            {
                return bRet;
            }
            return true;
        }


        /// <summary>
        /// 入力エリア+ビットフィールドの入力があった場合、値をビットフィールドで定義した場合に値が定義さてているかどうかのチェック
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private bool CheckNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRet = false;

            // ビットフィールドは16進でないと計算できない。
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, ref iErr))
            {
                return bRet;
            }

            // ビットフィールドに設定できる値かどうかのチェック
            iErr = 5;
            //ビットフィールド内容のロード
            var cc = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].Columns;
            var selection = FlexGridItem[FrameTabControl.SelectedIndex, TableTabControl[FrameTabControl.SelectedIndex].SelectedIndex].Selection;

            // The selected column's Tag lists the entries for that column; only entries with the
            // same EditType as info are checked, in ClassPos order.
            List<ItemParameterEditValue> infos = (List<ItemParameterEditValue>)(cc[selection.Column].Tag);
            foreach (var bit in infos.Where(x => x.EditType == info.EditType).OrderBy(x => x.ClassPos))
            {
                uint bitVal = 0;
                // The whole entered value is parsed as hex, and each field's bits are cut from it
                // at the entry's ClassPos and Size. Non-bit types use nibble extraction and bit
                // types use single-bit extraction.
                uint curVal = uint.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                //ビットエリア(4ビット単位)
                if (!TableEditCommon.CHECK_BitType(info.EditType))
                {
                    bitVal = TableEditCommon.GET_nibbleValue(curVal, bit.Size, bit.ClassPos);
                }
                //入力エリア(1ビット単位)
                else
                {
                    bitVal = TableEditCommon.GET_bitValue(curVal, bit.Size, bit.ClassPos);
                }

                // 存在チェック
                if (!(bit.ClassNibbleContent.ContainsKey((UInt16)bitVal)))
                {
                    // The first field whose extracted value is not a key of its ClassNibbleContent
                    // ends the check with code 5, which CheckEditData turns into an OK/Cancel
                    // prompt.
                    return bRet;
                }
            }
            // Reached when every field held a defined value, which includes the case of no
            // matching entries at all.
            return true;
        }
        #endregion
    }
}
