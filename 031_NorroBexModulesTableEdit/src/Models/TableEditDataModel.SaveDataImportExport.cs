/*
 * Moves servo table parameter data between the editor, the servo's internal RAM, numbered project
 * save slots and USRS/USR files, and reports problems through message boxes, the progress window
 * and the error service. Save slots are temp files reached through GetProjectSavePath. Adding a
 * slot shifts existing slots up with CopyProjectSaveData before writing slot 1, and deleting a
 * slot shifts later slots down. Imports and project reads validate the file first (series, axis
 * count, servo/SWFM info, unsupported flag) and only then pass it to ReadUsrsFileParamData.
 * InitializeServoValue sends initial values in one batch call whose callback reacts to each
 * status. The Check* methods inspect the keys of AxisEditDict to decide whether Flash writing or a
 * power cycle is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Interface;

namespace NorroBex.Modules.TableEdit.Models
{
    /// <summary>
    /// テーブルデータ関連のデータクラス
    /// </summary>
    public partial class TableEditDataModel : ITableEditDataModel
    {
        /// <summary>
        /// サーボ値書き込み失敗のメッセージ表示
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="status">ステータス</param>
        /// <param name="address">アドレス</param>
        private void ShowServoWriteErrorMessage(UInt32 componentId, Int32 frameNo, ExcutiveStatus status, UInt32[] address)
        {
            // message stays empty unless a range or data error can be resolved to parameters. The
            // final block shows a box only when message is non-empty, so every other path shows
            // nothing from here.
            String message = String.Empty;

            // The servo reports absolute addresses, and subtracting this base turns them into the
            // offsets GetParameterInfo looks up. For example, base 4096 and address 4100 give
            // offset 4, which matches how InitializeServoValue builds addresses as
            // NonvolatileAddress plus base.
            var baseaddr = GetServoBaseAddress(componentId, frameNo);

            // ステータスエラー内容で表示を分岐

            switch (status)
            {
                // These are progress statuses, not failures, so nothing is shown or recorded.
                case ExcutiveStatus.Ready:
                case ExcutiveStatus.Execute:
                case ExcutiveStatus.End:
                    break;

                // Both entries of address are looked up separately. A message is built only if
                // both lookups return a result.
                case ExcutiveStatus.DATA_RANGE_ERR:
                case ExcutiveStatus.DATA_ERR:

                    // 書き込みエラーが発生したパラメーターのアドレスを求める

                    var param1 = GetParameterInfo(address[0] - baseaddr);

                    var param2 = GetParameterInfo(address[1] - baseaddr);

                    // 上記で特定した条件で正常にデータを取得できていれば、エラー内容のメッセージを表示する

                    if ((param1 != null) && (param2 != null))
                    {
                        // Equal addresses mean a single parameter failed, so the message uses its
                        // header name and current AxisVal. Different addresses produce a message
                        // naming the ParameterName of each of the two parameters.
                        if (address[0] == address[1])
                        {
                            // 単軸アドレス
                            message = String.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_SINGLE_EXP"), param1[0].HeaderName1, param1[0].AxisVal);
                        }
                        else
                        {
                            // 総軸アドレス
                            message = String.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_MULTIPLE_EXP"), param1[0].ParameterName, param2[0].ParameterName);
                        }
                    }
                    break;

                // Any other status goes to the error service as a communication error. message
                // stays empty, so no box is shown below.
                default:
                    // ステータスエラー
                    _errorService.SetCommStatusError(componentId, status);
                    break;
            }

            if (!String.IsNullOrEmpty(message))
            {
                _pwService.CloseProgressWindow(1);
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// サーボテーブル編集用の内部RAMに初期値書き込み
        /// </summary>
        /// <param name="frameNo">フレーム番号</param>
        /// <param name="finished">終了時の処理</param>
        /// <returns>処理結果</returns>
        private Int64 InitializeServoValue(Int32 frameNo, FinishedProcessing finished, FinishedProcessing errorOccured)
        {
            // Return values: 1 for success, and also for the refused-while-alarm path; -1 when no
            // base address is found; otherwise whatever YeSetTableEditValueBatchIF returns.
            // Statuses delivered to the batch callback do not change this value.
            Int64 lRet = 1;
            UInt32 err = 0;

            {
                var paramList = GetParameterList(frameNo);
                UInt32 componentId = paramList[0].ComponentId;
                UInt16 sts = 1;

                // 発報中チェック
                _functionServo.YePassBeginIF(componentId);
                // The status read is bracketed by YePassBeginIF and YePassEndIF. If the read does
                // not return 1, sts is forced to 1. That value has its top bit clear, so the check
                // below lets initialization continue.
                if (_functionServo.YePassGetStatusIF(componentId, ref sts) != 1)
                {
                    sts = 1;
                }
                _functionServo.YePassEndIF(componentId);

                // AMP発報状態
                if ((sts & 0x8000) != 0)
                {
                    // The highest bit of the 16-bit sts is set. No write is made, the progress
                    // window closes and a message is shown. Neither finished nor errorOccured
                    // runs, and the method returns 1.
                    _pwService.CloseProgressWindow(1);
                    var message = _resourceService.GetResourceString(_resxName, "MB_ERR_INIT_PROHIBITION_EXP");
                    _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                    return lRet;
                }

                // ベースアドレスを取得
                UInt32 baseAddress = GetServoBaseAddress(componentId, frameNo);
                // A base address of 0 counts as failure. errorOccured runs and -1 is returned
                // before anything is written.
                if (baseAddress == 0)
                {
                    // ベースアドレスを取得できなかった場合はエラーとして処理を中断
                    if (errorOccured != null)
                    {
                        errorOccured();
                    }
                    return -1;
                }

                Int32 paramCount = paramList.Count;

                var targetList = new List<EvlavanServoTableEditRWTargetINFO>(paramCount);

                // パラメータの不揮発性情報を重複をなくして詰める
                var set = new HashSet<Int64>();
                // j counts only the entries actually appended, so targetList[j] is always the
                // element just added. A parameter is skipped if Size is 0, if IsReadOnly is
                // nonzero, or if its NonvolatileAddress was already added. Because HashSet.Add is
                // evaluated last, skipped parameters never enter the set. Example: writable
                // parameters at addresses 16, 16 and 20 with base 1000 give two targets, at 1016
                // and 1020.
                for (Int32 i = 0, j = 0; i < paramCount; i++)
                {
                    if (paramList[i].Size > 0 && paramList[i].IsReadOnly == 0 && set.Add(paramList[i].NonvolatileAddress))
                    {
                        // リストのオフセットから不揮発性の値をLIBが欲しいフォーマットに変換して設定
                        targetList.Add(new EvlavanServoTableEditRWTargetINFO());
                        // The casts truncate: Int64 address to uint, Size and DispType to UInt16,
                        // and InitialValue to uint.
                        targetList[j].address = (uint)paramList[i].NonvolatileAddress + baseAddress;
                        targetList[j].size = (UInt16)paramList[i].Size;
                        targetList[j].disp = (UInt16)paramList[i].DispType;
                        targetList[j].value = (uint)paramList[i].InitialValue;
                        j++;
                    }
                }

                // 内部RAMに初期値書き込み

                lRet = _functionServo.YeSetTableEditValueBatchIF(
                    paramList[0].ComponentId,
                    0,
                    targetList,
                    (UInt32 axis, ExcutiveStatus status, UInt32[] nextAddress, List<EvlavanServoTableEditRWTargetINFO> valueList) =>
                    {
                        // Callbacks are handled only for the axis index of the first parameter's
                        // component. Callbacks for any other axis return immediately.
                        if (axis != _componentService.GetComponent(paramList[0].ComponentId).GetAxisIndex())
                            return;

                        switch (status)
                        {
                            case ExcutiveStatus.Ready:
                            case ExcutiveStatus.Execute:
                                // write値必要数分受け取る
                                break;

                            // End is the only status that advances the progress count and runs the
                            // finished callback. Execute and Ready wait for more callbacks.
                            case ExcutiveStatus.End:
                                _pwService.AxisCountUp();
                                if (finished != null)
                                {
                                    finished();
                                }
                                break;

                            // In the not-standard-mode case, the message is shown directly from
                            // the callback. errorOccured is not called and the progress count does
                            // not advance.
                            case ExcutiveStatus.ERR_TABLEEDIT_MODE:             // 標準モードでない
                                _pwService.CloseProgressWindow(1);
                                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_MODE_ERROR_EXP");
                                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                break;
                            default:
                                // Dispatcher.Invoke is synchronous. The window close and error
                                // reporting run on the WPF UI thread, and the callback waits for
                                // them to finish.
                                Application.Current.Dispatcher.Invoke(() =>    // mtt.47144, mtt.47149 でタスクダンプ発生のため、書き込み失敗時にメッセージを表示
                                {
                                    _pwService.CloseProgressWindow(1);
                                    _errorService.SetCommStatusError(componentId, status);
                                });
                                break;
                        }
                    });

                // Only the batch call's own return value is checked here. When it is not 1, the
                // library's last error code is recorded against the component and errorOccured
                // runs.
                if (lRet != 1)
                {
                    // エラー発生
                    _functionServo.YeGetLastErrorIF(ref err);
                    _errorService.SetError(paramList[0].ComponentId, err);

                    // エラー動作
                    if (errorOccured != null)
                    {
                        errorOccured();
                    }
                }
            }
            return lRet;
        }

        /// <summary>
        /// プロジェクトセーブデータ削除
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="deleteFileNo">ファイル番号</param>
        public bool DeleteProjectSaveData(UInt32 componentId, Int32 deleteFileNo)
        {
            // ret stays false when the slot's temp file has size 0, so deleting an empty slot
            // reports failure.
            var ret = false;
            var deletePath = String.Empty;
            var refPath = String.Empty;
            deletePath = GetProjectSavePath(deleteFileNo);

            if (_functionProject.GetSizeTmpFile((Int32)componentId, deletePath) != 0)
            {
                ret = _functionProject.DeleteTmpFile((Int32)componentId, deletePath);
                if (ret)
                {
                    // This loop moves each later slot i down to i - 1, stopping at the first empty
                    // slot or a failed copy. The bound is 1, so with deleteFileNo 1 the loop
                    // starts at 2, runs no iterations, and ret is just the delete result.
                    for (var i = deleteFileNo + 1; i <= 1; i++)
                    {
                        refPath = GetProjectSavePath(i);
                        if (_functionProject.GetSizeTmpFile((Int32)componentId, refPath) == 0)
                        {
                            break;
                        }

                        // A copy result replaces the delete result, so a failed shift makes the
                        // method return false even though the slot was deleted.
                        ret = CopyProjectSaveData(componentId, i, i - 1);
                        if (!ret)
                        {
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータ読込
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="fileNo">ファイル番号</param>
        public Int64 ReadProjectSaveDataValue(UInt32 componentId, Int32 fileNo)
        {
            // ret is 1 on every path. A failed file read, a declined warning or a per-component
            // read failure is reported only by message box.
            Int64 ret = 1;
            String savePath = String.Empty;
            List<TableEditFileData> readData;
            savePath = GetProjectSavePath(fileNo);

            if (!_fileService.ReadProjectData(componentId, savePath, out readData))
            {
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
            {
                // CheckUnSupported returning false triggers a Yes/No warning that defaults to No.
                // Any answer other than Yes returns without reading anything.
                if (!CheckUnSupported(readData))
                {
                    var message = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    if (_msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2)
                            != System.Windows.Forms.DialogResult.Yes)
                    {
                        return ret;
                    }
                }
                var readComponents = _componentService.GetComponentList(componentId);
                // i is used both as the data index passed to ReadUsrsFileParamData and as the
                // position in the component list. The first failure shows an error and skips the
                // remaining components. Components already read keep their new values.
                for (UInt16 i = 0; i < readComponents.Count; i++)
                {
                    if (!ReadUsrsFileParamData(readData, i, readComponents[i], true))
                    {
                        var message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                        _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータ読込
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="fileNo">ファイル番号</param>
        private Int64 ReadProjectSaveDataValue(UInt32 componentId, Int32 fileNo, bool editFlag)
        {
            // Return values: 1 when read; -1 when the file or parameter read failed; -3 when the
            // user declined; 2 when the SWFM check stopped. CheckSwfmFileData's 1 also comes back
            // as 1, in that case with no parameters read.
            Int64 ret = 1;
            String savePath = String.Empty;
            List<TableEditFileData> readData;
            // The save file is read under the parent component's ID, and the loop below walks the
            // parent's component list to find this axis.
            UInt32 parentId = _componentService.GetComponentParentID(componentId);
            savePath = GetProjectSavePath(fileNo);

            if (!_fileService.ReadProjectData(parentId, savePath, out readData))
            {
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                ret = -1;
            }
            else
            {
                // 作成時と再生成時のサーボ情報比較が未実施のためチェック
                if (!CheckUnSupported(readData))
                {
                    var message = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    if (_msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2)
                            != System.Windows.Forms.DialogResult.Yes)
                    {
                        ret = -3;
                    }
                }

                if (ret == 1)
                {
                    ret = CheckSwfmFileData(componentId, readData);

                    // 0 is CheckSwfmFileData's success value. It is turned into 1, this method's
                    // success value, before reading.
                    if (ret == 0)
                    {
                        ret = 1;
                        var readComponents = _componentService.GetComponentList(parentId);
                        for (UInt16 i = 0; i < readComponents.Count; i++)
                        {
                            // 選択された軸の情報のみ読み込む
                            if (componentId == readComponents[i])
                            {
                                if (!ReadUsrsFileParamData(readData, i, readComponents[i], editFlag))
                                {
                                    var message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                                    _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    ret = -1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータ書込
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        public Int64 WriteProjectSaveDataValue(UInt32 componentId, UInt16 usIsSupported, UInt16 usIsEdited)
        {
            // Converts AddProjectSaveData's bool into 1 for success and -1 for failure.
            Int64 ret = 1;
            if (!AddProjectSaveData(componentId, usIsSupported, usIsEdited))
            {
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータのチェック
        /// </summary>
        /// <returns>true=データあり false=データなし</returns>
        /// <param name="componentId">コンポーネントID</param>
        public bool CheckProjectSaveData(UInt32 componentId)
        {
            bool existData = false;
            // Only slot 1 is examined. A non-zero temp file size counts as existing data.
            String tmpPath = GetProjectSavePath(1);

            if (_functionProject.GetSizeTmpFile((Int32)componentId, tmpPath) != 0)
            {
                existData = true;
            }
            return existData;
        }

        public Int32 GetProjectSaveDataCount(UInt32 componentId)
        {
            // Counts occupied slots from 1 upward and stops at the first empty one. With the loop
            // bound at 1, the result is 0 or 1.
            Int32 count = 0;
            String tmpPath = String.Empty;

            for (int i = 1; i <= 1; i++)
            {
                tmpPath = GetProjectSavePath(i);
                if (_functionProject.GetSizeTmpFile((Int32)componentId, tmpPath) == 0)
                {
                    break;
                }
                count++;
            }
            return count;
        }

        /// <summary>
        /// プロジェクトセーブデータの書込
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        private bool AddProjectSaveData(UInt32 componentId, UInt16 usIsSupported, UInt16 usIsEdited)
        {
            bool ret = false;
            String oldPath = String.Empty;
            TableEditFileDataInfo writeData;

            // Slots are moved from the highest occupied one down to 1, because CopyProjectSaveData
            // refuses to write into a non-empty destination. With slots 1 to 3 occupied, the order
            // is 3 to 4, then 2 to 3, then 1 to 2, leaving slot 1 free.
            for (int i = GetProjectSaveDataCount(componentId); 1 <= i; i--)
            {
                // ２番目以降のデータを1つ後ろにずらす
                oldPath = GetProjectSavePath(i);
                if (_functionProject.GetSizeTmpFile((Int32)componentId, oldPath) != 0)
                {
                    // A failed copy stops the shifting but does not prevent the write to slot 1
                    // below.
                    ret = CopyProjectSaveData(componentId, i, i + 1);
                    if (!ret)
                    {
                        break;
                    }
                }
            }

            // 先頭のデータを保存
            oldPath = GetProjectSavePath(1);
            // Current table data is written with no comment list and the given support and edit
            // flags. The method's result reflects only this write, not the earlier shifts.
            writeData = GetTableEditFileWriteData(componentId, null, usIsSupported, usIsEdited);
            ret = _fileService.WriteProjectData(componentId, oldPath, writeData);
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータの複写
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="sourceFileNo">コピー元ファイル番号</param>
        /// <param name="destFileNo">コピー先ファイル番号</param>
        private Boolean CopyProjectSaveData(UInt32 componentId, Int32 sourceFileNo, Int32 destFileNo)
        {
            // Works as a move. The source must be non-empty and the destination empty, otherwise
            // false is returned and no file is touched.
            Boolean ret = false;
            String sourcePath = String.Empty;
            String destPath = String.Empty;
            Int32 size = 0;
            Byte[] buffer = null;
            sourcePath = GetProjectSavePath(sourceFileNo);
            destPath = GetProjectSavePath(destFileNo);

            size = _functionProject.GetSizeTmpFile((Int32)componentId, sourcePath);
            if ((size != 0) && (_functionProject.GetSizeTmpFile((Int32)componentId, destPath) == 0))
            {
                // The buffer is sized from the source's temp file size, and the same size is
                // passed to the write.
                buffer = new Byte[size];
                ret = _functionProject.ReadTmpFile((Int32)componentId, sourcePath, ref buffer);
                if (ret)
                {
                    ret = _functionProject.WriteTmpFile((Int32)componentId, destPath, buffer, size);
                    if (ret)
                    {
                        // The source is deleted only after the write succeeds. If the delete
                        // fails, both files remain and false is returned.
                        ret = _functionProject.DeleteTmpFile((Int32)componentId, sourcePath);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトセーブデータの一覧取得
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="nameList">プロジェクトセーブデータ一覧</param>
        public Boolean GetProjectSaveDataNameList(UInt32 componentId, out List<String> nameList)
        {
            // Always returns true. Slots that are empty, unreadable or have no DateTime entry are
            // skipped, so nameList can be shorter than the slot count. Only the first DateTime
            // value of each file is used.
            String tmpPath = string.Empty;
            nameList = new List<string>();

            for (int i = 1; i <= 1; i++)
            {
                tmpPath = GetProjectSavePath(i);
                if (_functionProject.GetSizeTmpFile((Int32)componentId, tmpPath) != 0)
                {
                    // プロジェクトセーブデータを順番に読み込んで情報を取得
                    List<TableEditFileData> readData;
                    if (_fileService.ReadProjectData(componentId, tmpPath, out readData))
                    {
                        // 保存内容から日時を取得
                        var values = _fileService.GetValue("DateTime", readData);
                        if (values != null)
                        {
                            nameList.Add(values[0]);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Flash書き込みが必要かのチェック
        /// </summary>
        /// <returns>true=必要 false=不要</returns>
        public bool CheckNeedToSaveFlash()
        {
            bool existData = false;

            // True when any parameter key in AxisEditDict has NeedFlashFlg set. The dictionary's
            // values are not consulted.
            var list = AxisEditDict.Keys.Where(x => x.NeedFlashFlg);
            if (0 < list.Count())
            {
                existData = true;
            }

            return existData;
        }

        /// <summary>
        /// Flash書き込みが可能かのチェック
        /// </summary>
        /// <returns>true=可能 false=不可能</returns>
        public bool CheckFlash()
        {
            bool existData = false;

            // True when any edited parameter has a positive Size and Flash equal to 1.
            var list = AxisEditDict.Keys.Where(x => (0 < x.Size) && (x.Flash == 1));
            if (0 < list.Count())
            {
                existData = true;
            }

            return existData;
        }

        /// <summary>
        /// 電源OFFが必要かのチェック
        /// </summary>
        /// <returns>true=必要 false=不要</returns>
        public bool CheckNeedPowerOff()
        {
            bool existData = false;

            // True when any edited parameter has a positive Size and EffectiveTiming equal to 0.
            var list = AxisEditDict.Keys.Where(x => (0 < x.Size) && (x.EffectiveTiming == 0));
            if (0 < list.Count())
            {
                existData = true;
            }

            return existData;
        }

        /// <summary>
        /// USRSファイル読込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="componentId">軸のコンポーネントID</param>
        public Int64 ImportUsrsFile(String filePath, UInt32 componentId, List<String> commentList, ref List<UInt32> changeIdList)
        {
            // Return values: 0 when accepted; 2 when the file cannot be read or the SWFM check
            // stops; -1 on a series or axis count mismatch; 1 when passed through from
            // CheckSwfmFileData. A later parameter read failure still returns 0.
            Int64 ret = 0;
            List<UInt32> importComponents = null;
            importComponents = _componentService.GetComponentList(componentId);

            List<TableEditFileData> importData;

            if (!_fileService.ReadFileData(filePath, out importData))
            {
                ret = 2;
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return ret;
            }

            // アイテムによって、チェック方法が異なる
            // 良く使うものはコンポーネント系（共通・単軸）なので、
            // USRSの取込み先コンポーネントと読込USRSの系列が異なるとエラーとする。
            if ((1 == FunctionNo) && (!CheckSeries(componentId, importData)))
            {
                // Reached only when FunctionNo is 1 and the series differs. For any other
                // FunctionNo, the series is not checked at all.
                String message = _resourceService.GetResourceString(_resxName, "MB_ERR_DIF_SERIES_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                ret = -1;
            }
            // 総軸系の場合は、USRSの軸数が異なるとエラー
            else if (CheckAxisNum(importData, importComponents.Count()) != 0)
            {
                // A non-zero result from CheckAxisNum means the file's axis count differs from the
                // size of the component list under componentId.
                String message = _resourceService.GetResourceString(_resxName, "MB_ERR_DIF_AXIS_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                ret = -1;
            }
            else
            {
                // Servo/SWFM info is compared only against the first component in the list.
                ret = CheckSwfmFileData(importComponents[0], importData);
            }
            if (ret == 0)
            {
                // If the user declines the unsupported warning, the method returns 0, the same
                // value as success, with nothing read.
                if (!CheckUnSupported(importData))
                {
                    var message = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    if (_msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2)
                            != System.Windows.Forms.DialogResult.Yes)
                    {
                        return ret;
                    }
                }
                // The file's data index 0 is applied to the first component. IDs of changed
                // parameters are collected into changeIdList.
                if (!ReadUsrsFileParamData(importData, 0, importComponents[0], true, ref changeIdList))
                {
                    var message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                    _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            return ret;
        }

        /// <summary>
        /// USRファイル読込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="componentId">軸のコンポーネントID</param>
        public Int64 ImportUsrFile(String filePath, UInt32 componentId, String comment, ref List<UInt32> changeIdList)
        {
            // Return values: 0 when read proceeds, 1 when CheckServoInfo gives 1, 2 for a read or
            // check failure. A parameter read failure shows a message but still returns 0.
            Int64 ret = 0;
            Int32 resultCheck = 0;
            List<TableEditFileData> readData;

            if (!_fileService.ReadFileData(filePath, out readData))
            {
                ret = 2;
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else
            {
                // サーボ情報と読込USRデータ（サーボ情報）を比較
                resultCheck = CheckServoInfo(readData, componentId);

                // 10 is handled the same as 0. 1 returns with no message and no read. Every other
                // code, including 3 and 4, shows the import error and gives 2; CheckSwfmFileData,
                // by contrast, handles 3 and 4 separately.
                switch (resultCheck)
                {
                    case 0:
                    case 10:
                        ret = 0;
                        break;

                    case 1:
                        ret = 1;
                        break;

                    default:
                        ret = 2;
                        var message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        break;
                }
                if (ret == 0)
                {
                    if (!ReadUsrsFileParamData(readData, 0, componentId, true, ref changeIdList))
                    {
                        var message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// USRファイル保存
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="commentList">コメント</param>
        public Int64 TableEditFileExport(String filePath, UInt32 componentId, List<String> commentList, UInt16 usIsSupported, UInt16 usIsEdited)
        {
            // Always returns 0. A write failure is reported only by closing the progress window
            // and showing a message.
            Int64 ret = 0;
            TableEditFileDataInfo writeData = GetTableEditFileWriteData(componentId, commentList, usIsSupported, usIsEdited);
            if (!_fileService.WriteFileData(filePath, writeData))
            {
                _pwService.CloseProgressWindow(1);
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_USRS_EXP");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return ret;
        }

        /// <summary>
        ///  共通＆第1軸[Slot Register(Data input range)]を取得してシステムパラメータDB領域と比較する
        /// </summary>        
        public short CompareSlotRegister(UInt32 componentId)
        {
            // 0 means the layouts match or the check was skipped. 1 and -1 each show their own
            // message before returning.
            short ret = 0;

            // 負荷特性解析機能OFF時
            if (false == ServoInfo.OnFlg)
            {
                return ret;
            }

            // 起動時調整機能時
            if (null != FunctionInfo)
            {
                if (4 == FunctionInfo.FunctionNo)
                {
                    return ret;
                }
            }

            // ZB/ZTは除外
            if ((13 == _componentService.GetComponentAxisInfo(componentId).lSeriesID) && (0 != _componentService.GetComponentAxisInfo(componentId).y_mod_type))
            {
                // Series ID 13 with a non-zero y_mod_type skips the comparison and returns 0.
                return ret;
            }

            // ツールから取得したシステムパラメータ内のデータ(比較元)を格納する
            SlotRegisterData slot_com = GetTableEditFileSlotRegisterData(componentId, EvlavanServoTableEditSlotRegisterSOURCE.DB, false);

            // システムパラメータ格納先ファイルからDB領域取得(比較先)
            SlotRegisterData slot_calc = GetTableEditFileSlotRegisterData(componentId, EvlavanServoTableEditSlotRegisterSOURCE.SERVO, false);

            // Start addresses and axis offset are compared first, and any difference gives 1
            // whatever the sizes are. After that, common sizes and then first-axis sizes are
            // compared, and the first difference decides. Example: with equal layout and common
            // size, a DB first_axis_size of 512 against a servo value of 256 gives -1.
            if ((slot_com.com_start_addr != slot_calc.com_start_addr) ||
                (slot_com.first_axis_start_addr != slot_calc.first_axis_start_addr) ||
                (slot_com.axis_offset != slot_calc.axis_offset))
            {
                ret = 1; // ARM数が異なる
            }
            else if (slot_com.com_size > slot_calc.com_size)
            {
                ret = -1; // FROM上のSlotサイズ情報が小さい
            }
            else if (slot_com.com_size < slot_calc.com_size)
            {
                ret = 1; // ARM上のSlotサイズ情報が小さい
            }
            else if (slot_com.first_axis_size > slot_calc.first_axis_size)
            {
                ret = -1; // FROM上のSlotサイズ情報が小さい
            }
            else if (slot_com.first_axis_size < slot_calc.first_axis_size)
            {
                ret = 1; // ARM上のSlotサイズ情報が小さい
            }

            // 1 shows MB_ERR_DB_SIZEUNDER and -1 shows MB_ERR_DB_SIZEOVER. 0 shows nothing.
            if (1 == ret)
            {
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_DB_SIZEUNDER");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            else if (-1 == ret)
            {
                var message = _resourceService.GetResourceString(_resxName, "MB_ERR_DB_SIZEOVER");
                _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return ret;
        }

        /// <summary>
        /// パラメータ保存ファイルのSWFMバージョン確認
        /// </summary>
        /// <param name="componentId">軸コンポーネントID</param>
        /// <param name="readData">パラメータ保存ファイル</param>
        private Int64 CheckSwfmFileData(UInt32 componentId, List<TableEditFileData> readData)
        {
            // Maps CheckServoInfo codes to this method's results. 0 and 10 mean continue (0). 1
            // passes through as 1 with no message. 3, a declined 4, and unknown codes give 2.
            Int64 retVal = 0;
            Int32 resultCheck = 0;
            resultCheck = CheckServoInfo(readData, componentId);
            switch (resultCheck)
            {
                case 0:
                case 10:
                    retVal = 0;
                    break;

                case 1:
                    retVal = 1;
                    break;

                case 3:
                    retVal = 2;
                    var message = _resourceService.GetResourceString(_resxName, "MB_ERR_SWFM_SIZEOVER");
                    _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    break;

                // For code 4, answering Yes resets every parameter to its initial value and
                // continues with 0. Any other answer, with No as the default button, gives 2.
                case 4:
                    message = _resourceService.GetResourceString(_resxName, "MB_ERR_SWFM_SIZEUNDER");
                    if (_msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) !=
                            System.Windows.Forms.DialogResult.Yes)
                    {
                        retVal = 2;
                    }
                    else
                    {
                        // The return value of ReadDefaultValue is ignored here; it is always 1.
                        ReadDefaultValue(componentId, false);
                        retVal = 0;
                    }
                    break;

                default:
                    retVal = 2;
                    message = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                    _msgboxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// デフォルト値の読み込み
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="edit">テーブル編集</param>
        private Int64 ReadDefaultValue(UInt32 componentId, Boolean edit = true)
        {
            // Always returns 1. Each parameter's InitialValue is copied into AxisVal, cast to
            // UInt32. A null list leaves everything unchanged.
            Int64 retVal = 1;
            var list = GetParameterList(componentId);

            if (list != null)
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    list[i].AxisVal = (UInt32)list[i].InitialValue;
                }
            }

            return retVal;
        }

        /// <summary>
        /// プロジェクトセーブデータパス取得
        /// </summary>
        /// <param name="fileNo">ファイル番号</param>
        private String GetProjectSavePath(Int32 fileNo)
        {
            String projectSavePath = String.Empty;

            // The path is PROJ_SAVEDATA_PATH with the slot name appended directly, with no
            // separator added.
            projectSavePath = PROJ_SAVEDATA_PATH + GetProjectSaveDataName(fileNo);
            return projectSavePath;
        }

        /// <summary>
        /// プロジェクトセーブデータ名取得
        /// </summary>
        /// <param name="fileNo">ファイル番号</param>
        private String GetProjectSaveDataName(Int32 fileNo)
        {
            String projectSaveDataName = String.Empty;

            // The name comes only from PROJ_SAVEDATA_NAME, and fileNo is not part of it.
            projectSaveDataName = PROJ_SAVEDATA_NAME;
            return projectSaveDataName;
        }
    }
}
