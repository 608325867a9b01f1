/*
 * Writes parameter values to a servo axis and then to its safety option, initializes drive and
 * safety-option parameters, resets edit values to their defaults, and manages numbered project
 * save files. Each drive operation starts with a call on _functionServo and then polls a matching
 * complete or monitor call. In that poll, execute_status 0 or 1 means keep polling, 2 means
 * finished, and any other value is a failure reported through a message box or _errorService.
 * Progress is shown through _pwService. After a servo write, the drive's per-parameter results are
 * copied back and counted, and some outcomes set shared flags such as IsWriteUserUnitVelocity and
 * IsErrorWriteUserUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Forms;

using NorroBex.Infrastructure.ViewModels;

namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>
    /// パラメータ処理
    /// </summary>
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        /// <summary>
        /// サーボへパラメータ値を書き込む
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramIDList"></param>
        /// <param name="valueInfo"></param>
        /// <param name="infoNonDispFg"></param>
        /// <param name="isContinue"></param>
        /// <returns></returns>
        private long WriteServoValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo, bool infoNonDispFg = false,bool isContinue = false)
        {
            // ret holds the drive-call result, where 1 means success; an empty ID list returns it
            // unchanged. It later becomes -2 when a completion poll call fails, -1 when the drive
            // reports an error status, or the safety-option result when that write fails.
            long ret = 1;
            uint errCode = 0;
            // safetyRet stays 1 unless the safety-option write actually runs, so the counting
            // logic below can tell a failed or cancelled safety write from one that never
            // happened.
            long safetyRet = 1;
            int prmCnt = 0;

            // mStatus keeps the last status polled from the servo batch; its execute_status and
            // data decide how many entries count as written after the loop.
            EvlavanServoMONITOR_STATUS mStatus = new EvlavanServoMONITOR_STATUS();
            // Receives the safety-option write's final status through WriteSafetyServoValue; it
            // keeps its fresh default when that write never runs.
            EvlavanServoMONITOR_STATUS mStatusSensorInfo = new EvlavanServoMONITOR_STATUS();
            uint[] ResultparamID;
            EvlavanServoPRMVALUEINFO[] infoList;
            // Filled by the start call and handed unchanged to the batch-copy call that reads the
            // per-parameter results back.
            IntPtr bufferAddress = IntPtr.Zero;
            IntPtr bufferSize = IntPtr.Zero;

            // moni is the poll-loop flag: nonzero keeps polling, zero stops. cnt is the drive's
            // count of parameters processed so far, used for the progress bar and as the upper
            // bound when counting written entries.
            ushort moni = 0x01;
            ushort cnt = 0;

            // Set by the completion poll; a value of 1 gates both the safety-option write and the
            // first counting branch below.
            ushort paramResultIF_writeState = 0x00;

            int length = paramIDList.Length;

            // An empty ID list does nothing: no drive call, no progress change, valueInfo
            // untouched, result 1.
            if (length < 1)
            {
                return ret;
            }

            // Each outgoing entry carries the current edit value from GetAxisVal in the same order
            // as paramIDList, so index i of infoList pairs with index i of paramIDList throughout
            // the method.
            ResultparamID = new uint[length];
            infoList = new EvlavanServoPRMVALUEINFO[length];
            for (int i = 0; i < length; i++)
            {
                infoList[i] = new EvlavanServoPRMVALUEINFO();
                infoList[i].lValue = GetAxisVal(compornentId, paramIDList[i]);
            }

            // Mode 0x02 is the continue mode chosen by isContinue; it changes the error texts, how
            // many entries count as written and which entries feed the power-cycle and flash
            // warnings.
            ushort writeMode = 0x00;
            if (isContinue)
            {
                writeMode = 0x02;
            }

            // 書込みパラメータの件数を設定
            _pwService.SetParamMaxCount(length);
            // 軸IDを設定
            _pwService.StartAxisID(compornentId);

            // パラメータ番号からパラメータ情報の受け取り
            ItemParameterEditValue itemParameterEditValue = GetParameterInfo(compornentId, paramIDList[0]);
            // パラメータ名を設定
            _pwService.StartParamName(string.Format("{0}:{1}", itemParameterEditValue.UserConstant, itemParameterEditValue.ParameterName));


            // 起動時設定の書き込みフラグ：true
            bool bflg = true;

            // Starts the batch write of all length entries; paramIDList and infoList go by ref,
            // and the returned buffer address and size are used later to read the results back.
            ret = _functionServo.YeSetPrmValueBatchIF(compornentId, 36151, 0, writeMode, (ushort)length, ref paramIDList, ref infoList, ref bufferAddress, ref bufferSize);
            if (ret != 1)
            {
                // SAFETY_CANCEL and the two listed codes are not logged and clear bflg, so no
                // results are copied back and ret keeps that code. Any other start failure is
                // logged but leaves bflg true.
                if (ret != SAFETY_CANCEL && ret != 0xFFFFFFFCL && ret != 0xFFFFFFFAL)
                {
                    _functionServo.YeGetLastErrorIF(ref errCode);
                    _errorService.SetError(compornentId, errCode);
                }
                else
                {
                    // 起動時設定の書き込みフラグをfalseに設定
                    bflg = false;
                }
            }
            else
            {
                // プログレス進捗ウィンドウの表示
                _pwService.ShowProgressWindow();

                // Polls until execute_status reaches 2, an error status appears or the poll call
                // itself fails.
                while (moni != 0)
                {
                    mStatus = null;
                    mStatus = new EvlavanServoMONITOR_STATUS();
                    // Each poll returns the latest status, the number of processed parameters in
                    // cnt and the write state checked after the loop.
                    ret = _functionServo.YeSetPrmValueBatchCompleteIF(compornentId, 36151, ref mStatus, ref cnt, ref paramResultIF_writeState);
                    // A failed poll call ends the loop with ret = -2 and logs the driver's last
                    // error; no message box is shown here.
                    if (ret != 1)
                    {
                        moni = 0x00;
                        ret = -2;
                        _functionServo.YeGetLastErrorIF(ref errCode);
                        _errorService.SetError(compornentId, errCode);
                        break;
                    }

                    switch (mStatus.execute_status)
                    {
                        case 0:
                        moni = 0x01;
                        break;

                        case 1:
                        // プログレスバー更新
                        if (0 < cnt)
                        {
                            // パラメータ数のカウントアップ
                            _pwService.ParamCountValue(cnt);
                            // cnt doubles as the index of the parameter now being written; the
                            // bounds check skips the name update once cnt reaches the list length,
                            // for example cnt = 5 on a five-entry list.
                            if (cnt < paramIDList.Length)
                            {
                                // パラメータ番号からパラメータ情報の受け取り
                                itemParameterEditValue = GetParameterInfo(compornentId, paramIDList[cnt]);
                                // パラメータ名を設定
                                _pwService.StartParamName(string.Format("{0}:{1}", itemParameterEditValue.UserConstant, itemParameterEditValue.ParameterName));
                            }
                        }
                        moni = 0x01;
                        break;

                        case 2:
                        // プログレスバー更新
                        if (0 < cnt)
                        {
                            // パラメータ数のカウントアップ
                            _pwService.ParamCountValue(cnt);
                        }
                        moni = 0x00;
                        break;
                        // ShowServoWriteErrorMessage decides from the status whether to show a
                        // message, set IsErrorWriteUserUnit or report a communication error; here
                        // the write is marked failed with ret = -1.
                        default:
                        // エラーメッセージ表示
                        ShowServoWriteErrorMessage(compornentId, mStatus, string.Empty, writeMode);
                        moni = 0x00;
                        ret = -1;
                        break;
                    }
                }

                // The safety-option write runs only when the write state is 1, polling ended
                // through status 2 or an error status, and ret is still 1. The servo progress
                // window is closed first because WriteSafetyServoValue creates its own.
                if (paramResultIF_writeState == 1 && moni == 0x00 && ret == 1)
                {
                    _pwService.CloseProgressWindow(1);

                    // 安全オプションの書き込み
                    safetyRet = WriteSafetyServoValue(compornentId, paramIDList, ref valueInfo, ref mStatusSensorInfo);
                    // SAFETY_CANCEL from the safety write is not passed on as a failure, so ret
                    // stays 1; any other non-success replaces ret.
                    if (safetyRet != 1 && safetyRet != SAFETY_CANCEL)
                    {
                        ret = safetyRet;
                    }
                }
                else
                {
                    // In continue mode, a write that stopped with write state 1 and a failed ret
                    // gets a dedicated abort message on top of the loop's own error handling.
                    if (paramResultIF_writeState == 1 && ret != 1 && 0x02 == writeMode)
                    {
                        // 「起動時設定適用中に中断しました」エラーメッセージ表示
                        string statusStr = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_ABORT_PCPARAM_WRITE");
                        _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            // bflg is false only for the cancel codes checked after the start call. In this block
            // the drive's per-parameter results are copied into infoList, and prmCnt is set to how
            // many leading entries count as written.
            if (bflg)
            {
                // 起動時設定の書き込みフラグが立っている場合
                // YeGetPrmValueBatchCopyIF：バッチコピーを実行する関数

                if (_productInfoService.IsOptionModule(compornentId, 0) )
                {
                    // On an option module where any telegram-map flag is set or user units are in
                    // use, the Profi copy also returns parameter IDs. These overwrite paramIDList,
                    // so later code pairs each result with the ID the drive reports for it.
                    if (IsWriteTeleMapNoTelegram || IsWriteTeleMapFreeTeleConf || IsWriteTeleMapStandardGeneralTelegramRequest || UserUnitValue > 0)
                    {
                        _functionServo.YeGetPrmValueBatchCopyProfiIF(bufferAddress, bufferSize, ref ResultparamID, ref infoList);
                        Array.Copy(ResultparamID, paramIDList, length);
                    }
                    else
                    {
                        _functionServo.YeGetPrmValueBatchCopyIF(bufferAddress, bufferSize, ref infoList);
                    }
                }
                else
                {
                    _functionServo.YeGetPrmValueBatchCopyIF(bufferAddress, bufferSize, ref infoList);
                }

                // prmCnt counts the leading entries of paramIDList and infoList treated as
                // written; if it stays 0, valueInfo is left unchanged and no warnings are shown.
                prmCnt = 0;
                // Write state 1 from the last poll selects between the safety-write outcome, full
                // completion and continue-mode partial counts; with none of these, prmCnt stays 0.
                if (paramResultIF_writeState == 1)
                {
                    // 安全オプションの書き込みがキャンセルまたは失敗した場合
                    if (safetyRet != 1)
                    {
                        // A cancelled or failed safety-option write after a fully completed servo
                        // batch keeps every servo entry the drive reported in cnt.
                        if (mStatus.execute_status == 2)
                        {
                            prmCnt = cnt;
                        }
                        else if (writeMode == 0x02)
                        {
                            prmCnt = cnt;
                        }
                        else
                        {
                            // Counts entries up to, but not including, the one whose ID matches
                            // the LOWORD part of mStatus.data. Example: cnt = 4, IDs {A, B, C, D}
                            // and a match on C give prmCnt = 2; no match gives prmCnt = cnt.
                            for (int i = 0; i < cnt; i++)
                            {
                                if (paramIDList[i] == ParameterCommon.LOWORD(mStatus.data))
                                {
                                    break;
                                }
                                prmCnt++;
                            }
                        }
                    }
                    // サーボと安全オプションの書き込みが完了した場合
                    else if (mStatus.execute_status == 2 && mStatusSensorInfo.execute_status == 2)
                    {
                        // Both the servo and safety-option writes ended with status 2, so every
                        // entry counts, even beyond cnt.
                        prmCnt = length;
                    }
                    else if (writeMode == 0x02)
                    {
                        // Continue mode keeps the partial count the drive reported.
                        prmCnt = cnt;
                    }
                }
                else if (mStatus.execute_status == 2)
                {
                    // The write state was not 1 but the servo batch still finished with status 2,
                    // so the cnt entries the drive reported are kept.
                    prmCnt = cnt;
                }
                else
                {

                    // On this error path the LOWORD part of mStatus.data serves as the detail
                    // code, and in the last branch as the ID where the write stopped.
                    uint detailErrorCode = ParameterCommon.LOWORD(mStatus.data);
                    // On an option module with detail code 2816, counting stops at the first of
                    // the even IDs 2818 to 2828, the same IDs that set the user-unit flags below.
                    // That ID and everything after it are not counted.
                    if ( _productInfoService.IsOptionModule(compornentId, 0) && detailErrorCode == 2816)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            if (paramIDList[i] == 2818 ||
                                paramIDList[i] == 2820 ||
                                paramIDList[i] == 2822 ||
                                paramIDList[i] == 2824 ||
                                paramIDList[i] == 2826 ||
                                paramIDList[i] == 2828)
                            {
                                break;
                            }
                            prmCnt++;
                        }
                    }
                    else if (IsWriteTeleMapFreeTeleConf && mStatus.execute_status == 41)
                    {
                        // With a free telegram configuration and status 41, counting stops at the
                        // first ID in 0xC00 to 0xC1F or equal to 0xC20. Example: IDs {0x100,
                        // 0xC05, 0x200} with cnt = 3 give prmCnt = 1.
                        for (int i = 0; i < cnt; i++)
                        {
                            if ((paramIDList[i] >= 0xc00 && paramIDList[i] <= 0xc0F) ||
                            (paramIDList[i] >= 0xc10 && paramIDList[i] <= 0xc1F) ||
                                paramIDList[i] == 0xc20)
                            {
                                break;
                            }
                            prmCnt++;
                        }
                    }
                    // 途中経過を反映した状態にしておくほうが良い
                    else if (0x02 == writeMode)
                    {
                        prmCnt = cnt;
                    }
                    else
                    {
                        // Otherwise counting stops at the entry whose ID equals the detail code,
                        // in the same way as the safety branch above.
                        for (int i = 0; i < cnt; i++)
                        {
                            if (paramIDList[i] == detailErrorCode)
                            {
                                break;
                            }
                            prmCnt++;
                        }
                    }
                }
            }

            if (0 < prmCnt)
            {
                bool TeleMap0 = false;
                // valueInfo is replaced only here, with exactly prmCnt entries, each built from a
                // paired ID and its returned info.
                valueInfo = new ItemParameterServoValue[prmCnt];
                List<ItemParameterEditValue> changeInitialIfList = new List<ItemParameterEditValue>();
                List<ItemParameterEditValue> flashList = new List<ItemParameterEditValue>();
                for (int i = 0; i < prmCnt; i++)
                {
                    valueInfo[i] = new ItemParameterServoValue(paramIDList[i], infoList[i]);
                    // In continue mode only entries the drive marks with nSuccess == 1 feed the
                    // warning lists; in other modes every counted entry does. Safety-option IDs
                    // are skipped in both modes.
                    if ((writeMode != 0x02) || (infoList[i].nSuccess == 1))
                    {
                        if (!CheckSafetyPrmID(valueInfo[i].ParamID))
                        {
                            itemParameterEditValue = GetParameterInfo(compornentId, paramIDList[i]);

                            // 電源再投入で有効になるパラメータのリスト作成
                            if (itemParameterEditValue.EffectiveTiming == 0)
                            {
                                changeInitialIfList.Add(itemParameterEditValue);
                            }
                            // フラッシュパラメータのリスト作成
                            if (1 == itemParameterEditValue.Flash)
                            {
                                flashList.Add(itemParameterEditValue);
                            }
                        }
                    }

                    // TeleMap0 records that parameter 0xC20 was written with 0 while
                    // IsWriteTeleMapNoTelegram is set; it triggers an information message after
                    // the loop.
                    if (IsWriteTeleMapNoTelegram && paramIDList[i] == 0xc20 && infoList[i].lValue == 0)
                    {
                        TeleMap0 = true;
                    }


                    // On an option module, writing 0xC20 with one of the listed values sets the
                    // shared IsWriteTeleMapStandardGeneralTelegram flag; nothing in this method
                    // clears it.
                    if (_productInfoService.IsOptionModule(compornentId, 0))
                    {
                        if (paramIDList[i] == 0xc20)
                        {
                            if (infoList[i].lValue == 0x01 || infoList[i].lValue == 0x02 || infoList[i].lValue == 0x07 || infoList[i].lValue == 0x09 || infoList[i].lValue == 0x64)
                            {
                                IsWriteTeleMapStandardGeneralTelegram = true;
                            }
                        }
                    }
                    // User-unit flags are set from the written IDs only when UserUnitValue is
                    // positive and the drive did not stop with status 39. They are shared state
                    // and are only ever set to true here.
                    if (UserUnitValue > 0 && mStatus.execute_status != 39)
                    {
                        if (paramIDList[i] == 2820 || paramIDList[i] == 2818)
                        {
                            IsWriteUserUnitPosition = true;
                        }
                        if (paramIDList[i] == 2824 || paramIDList[i] == 2822)
                        {
                            IsWriteUserUnitVelocity = true;
                        }
                        if (paramIDList[i] == 2828 || paramIDList[i] == 2826)
                        {
                            IsWriteUserUnitAcceleration = true;
                        }
                    }
                }

                // プログレスウィンドウを閉じる
                _pwService.CloseProgressWindow(1);

                // The user-unit dialog appears for the velocity, acceleration or error flag; the
                // position flag alone does not trigger it. Nothing is shown when
                // CreateUserUnitsParameterDataList returns null or an empty list.
                if ((IsWriteUserUnitVelocity || IsWriteUserUnitAcceleration || IsErrorWriteUserUnit) == true )
                {
                    var l = CreateUserUnitsParameterDataList(compornentId);
                    if(l != null && l.Count > 0)
                    {
                        _msgboxService.ShowUpdatedParameterMsg(string.Empty, _resourceService.GetResourceString(_resxName, "DIALOG_MSG_CHANGE_USER_UNITS"), IsErrorWriteUserUnit, l, MessageBoxButtons.OK, DialogResult.OK);
                    }
                }

                if (TeleMap0)
                {
                    // テレグラム選択への設定が有効になるのは制御電源オフ時～ との警告メッセージ表示
                    string statusStr = _resourceService.GetResourceString(_resxName, "INFO_TELEGRAM_SELECTION_SEETTING");
                    _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

                // infoNonDispFg suppresses only the power-cycle and flash warnings; the user-unit
                // and telegram messages above still appear.
                if (!infoNonDispFg)
                {
                    if (0 < changeInitialIfList.Count)
                    {
                        // 制御電源オフ時が有効になる設定項目を変更 との警告メッセージ表示
                        string statusStr = _resourceService.GetResourceString(_resxName, "MB_WARN_POWEROFF_EXP");
                        _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    if (0 < flashList.Count)
                    {
                        // フラッシュ書き込みの警告メッセージ表示
                        string statusStr = _resourceService.GetResourceString(_resxName, "MB_WARNING_PARAMETER_FLASH_WRITE");
                        _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
            }

            if (infoList != null)
            {
                infoList = null;
            }

            if (ret != 1)
            {
                // Any result other than 1 is passed with errCode to SetProfidriveStatusError,
                // including a cancel code from the start call, -1, -2 or a safety-write failure.
                // errCode stays 0 when no driver error was fetched.
                SetProfidriveStatusError(compornentId, ret, errCode);
            }

            return ret;
        }
        /// <summary>
        /// Writes the same parameter list to the safety option and returns 1, SAFETY_CANCEL, -1, -2
        /// or the start call's error code. Status receives the last polled status, which
        /// WriteServoValue reads when counting written entries.
        /// </summary>
        private long WriteSafetyServoValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo, ref EvlavanServoMONITOR_STATUS Status)
        {
            long ret = 1;
            uint errCode = 0;

            EvlavanServoPRMVALUEINFO[] infoList;
            IntPtr bufferAddress = IntPtr.Zero;
            IntPtr bufferSize = IntPtr.Zero;

            int length = paramIDList.Length;

            // An empty list returns 1 without resetting Status, so the caller's status object
            // keeps its prior value.
            if (length < 1)
            {
                return ret;
            }
            // Status is reset before any drive call, so a cancelled or failed start leaves the
            // caller a default status.
            Status = new EvlavanServoMONITOR_STATUS();

            infoList = new EvlavanServoPRMVALUEINFO[length];
            for (int i = 0; i < length; i++)
            {
                infoList[i] = new EvlavanServoPRMVALUEINFO();
                infoList[i].lValue = GetAxisVal(compornentId, paramIDList[i]);
            }

            // プログレス進捗ウィンドウの表示
            string dialogTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_WRITE_TITLE");
            // WriteServoValue has already closed its own progress window, so a new PC-to-servo
            // window is created here with the resource title.
            _pwService.CreateProgressWindow(ProgressType.PC_TO_SERVO, dialogTitle, true, true, false);
            // 書込みパラメータの件数を設定
            _pwService.SetParamMaxCount(length);
            // 軸IDを設定
            _pwService.StartAxisID(compornentId);

            // パラメータ番号からパラメータ情報の受け取り
            ItemParameterEditValue itemParameterEditValue = GetParameterInfo(compornentId, paramIDList[0]);
            // パラメータ名を設定
            _pwService.StartParamName(string.Format("{0}:{1}", itemParameterEditValue.UserConstant, itemParameterEditValue.ParameterName));

            // 書き込み中のパラメータ情報を格納するポインタを渡して関数を実行
            ret = _functionServo.YeSafetyOptionSetPrmValueBatchIF(compornentId, 0x00, (ushort)length, ref paramIDList, ref infoList, ref bufferAddress, ref bufferSize);
            // SAFETY_CANCEL from the start call is returned as is, with no logging and no polling.
            if (ret != SAFETY_CANCEL)
            {
                if (ret != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref errCode);
                    _errorService.SetError(compornentId, errCode);
                }
                else
                {
                    // プログレス進捗ウィンドウの表示
                    _pwService.ShowProgressWindow();

                    ushort moni = 0x01;
                    ushort cnt = 0;

                    while (moni != 0)
                    {
                        // Unlike the servo poll, a SAFETY_CANCEL result here does not end the
                        // loop; it falls through to the status switch.
                        ret = _functionServo.YeSafetyOptionSetPrmValueBatchCompleteIF(compornentId, ref Status, ref cnt);
                        if (ret != 1 && ret != SAFETY_CANCEL)
                        {
                            moni = 0x00;
                            ret = -2;
                            _functionServo.YeGetLastErrorIF(ref errCode);
                            _errorService.SetError(compornentId, errCode);
                            break;
                        }

                        switch (Status.execute_status)
                        {
                            case 0:
                            moni = 0x01;
                            break;

                            case 1:
                            // プログレスバー更新
                            if (0 < cnt)
                            {
                                // パラメータ数のカウントアップ
                                _pwService.ParamCountValue(cnt);
                                if (cnt < paramIDList.Length)
                                {
                                    // パラメータ番号からパラメータ情報の受け取り
                                    itemParameterEditValue = GetParameterInfo(compornentId, paramIDList[cnt]);
                                    // パラメータ名を設定
                                    _pwService.StartParamName(string.Format("{0}:{1}", itemParameterEditValue.UserConstant, itemParameterEditValue.ParameterName));
                                }
                            }
                            moni = 0x01;
                            break;

                            case 2:
                            // プログレスバー更新
                            if (0 < cnt)
                            {
                                // パラメータ数のカウントアップ
                                _pwService.ParamCountValue(cnt);
                            }
                            moni = 0x00;
                            break;
                            // Error statuses go to ShowServoSafetyWriteErrorMessage, which also
                            // closes the progress window when it has a message to show.
                            default:
                            // エラーメッセージ表示
                            ShowServoSafetyWriteErrorMessage(compornentId, Status, string.Empty, true);
                            moni = 0x00;
                            ret = -1;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        #region サブルーチン

        /// <summary>
        /// サーボサーバーからのプロパティ取得に失敗した場合、エラーメッセージを表示
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="status"></param>
        /// <param name="sServoAxisName"></param>
        /// <param name="isCloseProgress"></param>
        private void ShowServoSafetyWriteErrorMessage(uint compornentId, EvlavanServoMONITOR_STATUS status, string sServoAxisName = "", bool isCloseProgress = true)
        {
            // Statuses 6 and 36 name the parameters found at the LOWORD and HIWORD parts of
            // status.data by their user constants. Statuses 0 to 2 show nothing, and any other
            // value goes to SetCommStatusError without a message box.
            string message = string.Empty;
            switch (status.execute_status)
            {
                case 6:
                // パラメータ範囲外エラー
                ItemParameterEditValue drivePrm = GetParameterInfo(compornentId, ParameterCommon.LOWORD(status.data));
                ItemParameterEditValue drivePrm2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(status.data));
                // A null second lookup means one parameter is involved, so the single text shows
                // its user constant and name; otherwise the text shows both user constants.
                if (drivePrm2 == null)
                {
                    message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_SAFETYPARAM_OUTOFRANGE_SINGLE_EXP"), drivePrm.UserConstant, drivePrm.ParameterName);
                }
                else
                {
                    message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_SAFETYPARAM_OUTOFRANGE_MULTIPLE_EXP"), drivePrm.UserConstant, drivePrm2.UserConstant);
                }
                break;

                case 36:
                // データエラー
                ItemParameterEditValue drivePrmData = GetParameterInfo(compornentId, ParameterCommon.LOWORD(status.data));
                ItemParameterEditValue drivePrm2Data = GetParameterInfo(compornentId, ParameterCommon.HIWORD(status.data));
                if (drivePrm2Data == null)
                {
                    message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_SAFETYDATA_ERROR_SINGLE_EXP"), drivePrmData.UserConstant, drivePrmData.ParameterName);
                }
                else
                {
                    message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_SAFETYDATA_ERROR_MULTIPLE_EXP"), drivePrmData.UserConstant, drivePrm2Data.UserConstant);
                }
                break;

                case 0:
                case 1:
                case 2:
                break;

                // 以下は通信エラーで、報告先変更の対象
                default:
                _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)status.execute_status);
                break;
            }

            // message:Nullでなければメッセージボックス表示
            if (!string.IsNullOrEmpty(message))
            {
                // A non-empty axis name is appended after a blank line, so the message says which
                // axis failed.
                if (!string.IsNullOrEmpty(sServoAxisName))
                {
                    message = message + Environment.NewLine + Environment.NewLine;
                    message = message + sServoAxisName + Environment.NewLine;
                }
                // isCloseProgress lets a caller keep the progress window open;
                // WriteSafetyServoValue passes true.
                if (isCloseProgress)
                {
                    // プログレスウィンドウを閉じる
                    _pwService.CloseProgressWindow(1);
                }
                _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// サーボサーバーからのプロパティ取得に失敗した場合、エラーメッセージを表示
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="status"></param>
        /// <param name="sServoAxisName"></param>
        /// <param name="writeMode"></param>
        private void ShowServoWriteErrorMessage(uint compornentId, EvlavanServoMONITOR_STATUS status, string sServoAxisName = "", ushort writeMode = 0)
        {
            // Follows the safety version but identifies parameters by ParameterId, uses a generic
            // text in continue mode and adds telegram-map and user-unit statuses.
            string message = string.Empty;
            switch (status.execute_status)
            {
                case 6:
                // パラメータ範囲外エラー
                if (2 == writeMode)
                {
                    message = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_DATAERR");
                }
                else
                {
                    ItemParameterEditValue drivePrm = GetParameterInfo(compornentId, ParameterCommon.LOWORD(status.data));
                    ItemParameterEditValue drivePrm2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(status.data));
                    if (drivePrm2 == null)
                    {
                        message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_SINGLE_EXP"), drivePrm.ParameterId, drivePrm.ParameterName);
                    }
                    else
                    {
                        message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_MULTIPLE_EXP"), drivePrm.ParameterId, drivePrm2.ParameterId);
                    }
                }
                break;

                case 36:
                // データエラー

                // 起動時設定適用中に中断しました
                if (2 == writeMode)
                {
                    message = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_DATAERR");
                }
                else
                {

                    ItemParameterEditValue drivePrmData = GetParameterInfo(compornentId, ParameterCommon.LOWORD(status.data));
                    ItemParameterEditValue drivePrm2Data = GetParameterInfo(compornentId, ParameterCommon.HIWORD(status.data));
                    if (drivePrm2Data == null)
                    {
                        message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_SINGLE_EXP"), drivePrmData.ParameterId, drivePrmData.ParameterName);
                    }
                    else
                    {
                        message = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_MULTIPLE_EXP"), drivePrmData.ParameterId, drivePrm2Data.ParameterId);
                    }
                }
                break;
                // Statuses 37 and 41 share one telegram-map message; 38 and 39 each have their own
                // text.
                case 37:
                case 41:
                message = _resourceService.GetResourceString(_resxName, "MB_ERR_WRITE_TELEMAP");
                break;

                case 38:
                message = _resourceService.GetResourceString(_resxName, "MB_ERR_WRITE_TELEMAP_OUT_OF_RANGE");
                break;
                
                case 39:
                message = _resourceService.GetResourceString(_resxName, "MB_ERR_WRITE_USER_UNIT");
                break;
                // Status 0x28 (40) shows no message and closes no window. It only sets the shared
                // IsErrorWriteUserUnit flag, which WriteServoValue's user-unit dialog check reads
                // when any entries count as written.
                case 0X28:
                IsErrorWriteUserUnit = true;
                break;

                case 0:
                case 1:
                case 2:
                break;

                // 以下は通信エラーで、報告先変更の対象
                default:
                // Other statuses are passed to _errorService as an ExcutiveStatus value, with no
                // message box here.
                _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)status.execute_status);
                break;
            }

            // message:Nullでなければメッセージボックス表示
            if (!string.IsNullOrEmpty(message))
            {
                if (!string.IsNullOrEmpty(sServoAxisName))
                {
                    message = message + Environment.NewLine + Environment.NewLine;
                    message = message + sServoAxisName + Environment.NewLine;
                }
                // プログレスウィンドウを閉じる
                _pwService.CloseProgressWindow(1);
                _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="initializeType"></param>
        /// <returns></returns>
        private long InitializeServoValue(uint compornentId, uint initializeType)
        {
            // Returns 1 on success, the failing driver result when the start or monitor call
            // fails, or -1 when the drive reports a mode, prohibition or other error status. The
            // safety-option initialization's result does not change ret.
            long ret = 1;
            uint errCode = 0;
            EvlavanServoMONITOR_STATUS mStatus;
            {// 安全オプションを除くパラメータのパラメータ初期化

                ret = _functionServo.YeUserPrmInitialPrmIF(compornentId, (ushort)initializeType);
                if (ret != 1)
                {
                    if (ret != SAFETY_CANCEL)
                    {
                        _functionServo.YeGetLastErrorIF(ref errCode);
                        // Two driver error codes mean initialization is prohibited; they close the
                        // progress window and show a message instead of being logged.
                        // SAFETY_CANCEL from the start call is returned without any report.
                        if (errCode == 0x21000005u ||
                            errCode == 0x23000021u)
                        {
                            _pwService.CloseProgressWindow(1);
                            string statusStr = _resourceService.GetResourceString(_resxName, "MB_ERR_INIT_PROHIBITION_EXP");
                            _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            _errorService.SetError(compornentId, errCode);
                        }
                    }
                }
                else
                {
                    // resultFlag is filled by the monitor call; together with moni == 0 it decides
                    // whether the safety-option parameters are initialized next.
                    ushort moni = 0x01;

                    ushort resultFlag = 0;
                    while (moni != 0)
                    {
                        mStatus = null;
                        mStatus = new EvlavanServoMONITOR_STATUS();
                        ret = _functionServo.YeUserPrmInitialPrmMonitorIF(compornentId, ref mStatus, ref resultFlag);
                        // A failed monitor call breaks out with moni still 1, so the safety-option
                        // initialization is skipped and ret keeps the call's failure value.
                        if (ret != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref errCode);
                            _errorService.SetError(compornentId, errCode);
                            break;
                        }

                        // プログレスバー更新
                        switch (mStatus.execute_status)
                        {
                            case 0:
                            case 1:
                            moni = 0x01;
                            break;

                            case 2:
                            // Status 2 counts one finished axis in the progress window.
                            _pwService.AxisCountUp();
                            moni = 0x00;
                            break;

                            // Statuses 8 and 18 show the mode-error message and status 12 the
                            // prohibition message; each closes the progress window first and sets
                            // ret to -1.
                            case 8:
                            case 18:
                            _pwService.CloseProgressWindow(1);
                            string statusStr = _resourceService.GetResourceString(_resxName, "MB_ERR_MODE_ERROR_EXP");
                            _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            moni = 0x00;
                            ret = -1;
                            break;

                            case 12:
                            _pwService.CloseProgressWindow(1);
                            string statusStr2 = _resourceService.GetResourceString(_resxName, "MB_ERR_INIT_PROHIBITION_EXP");
                            _msgboxService.ShowMsg(statusStr2, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            moni = 0x00;
                            ret = -1;
                            break;

                            default:
                            // Any other status is reported as a communication error, and ret
                            // becomes -1.
                            moni = 0x00;
                            ret = -1;
                            _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)mStatus.execute_status);
                            break;
                        }
                    }

                    // Runs when resultFlag is 1 and the loop ended through a status case rather
                    // than a failed call; its return value is discarded.
                    if ((resultFlag == 1) && (moni == 0))
                    {
                        // 安全オプションのパラメータの初期化
                        InitializeSafetyServoValue(compornentId);
                    }

                }
            }
            return ret;
        }
        /// <summary>
        /// Initializes the safety-option parameters with the same start-then-monitor pattern and
        /// status handling as InitializeServoValue, returning 1, the failing driver result or -1.
        /// It has no SAFETY_CANCEL exception: any start failure fetches the last error.
        /// </summary>
        private long InitializeSafetyServoValue(uint compornentId)
        {
            long ret = 1;
            uint errCode = 0;
            EvlavanServoMONITOR_STATUS mStatus;
            {
                // 安全オプションのパラメータの初期化
                ret = _functionServo.YeSafetyOptionParamInitIF(compornentId);
                if (ret != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref errCode);

                    if (errCode == 0x21000005u ||
                        errCode == 0x23000021u)
                    {
                        _pwService.CloseProgressWindow(1);
                        string statusStr = _resourceService.GetResourceString(_resxName, "MB_ERR_INIT_PROHIBITION_EXP");
                        _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        _errorService.SetError(compornentId, errCode);
                    }
                }
                else
                {
                    ushort moni = 0x01;

                    while (moni != 0)
                    {
                        mStatus = null;
                        mStatus = new EvlavanServoMONITOR_STATUS();
                        ret = _functionServo.YeSafetyOptionParamInitCompleteIF(compornentId, ref mStatus);
                        // A failed completion call logs the driver error and leaves ret at that
                        // failure value.
                        if (ret != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref errCode);
                            _errorService.SetError(compornentId, errCode);
                            break;
                        }

                        // プログレスバー更新
                        switch (mStatus.execute_status)
                        {
                            case 0:
                            case 1:
                            moni = 0x01;
                            break;

                            case 2:
                            _pwService.AxisCountUp();
                            moni = 0x00;
                            break;

                            case 8:
                            case 18:
                            _pwService.CloseProgressWindow(1);
                            string statusStr = _resourceService.GetResourceString(_resxName, "MB_ERR_MODE_ERROR_EXP");
                            _msgboxService.ShowMsg(statusStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            moni = 0x00;
                            ret = -1;
                            break;

                            case 12:
                            _pwService.CloseProgressWindow(1);
                            string statusStr2 = _resourceService.GetResourceString(_resxName, "MB_ERR_INIT_PROHIBITION_EXP");
                            _msgboxService.ShowMsg(statusStr2, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            moni = 0x00;
                            ret = -1;
                            break;

                            default:
                            moni = 0x00;
                            ret = -1;
                            _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)mStatus.execute_status);
                            break;
                        }
                    }

                }
            }
            return ret;
        }
        /// <summary>
        /// 編集値をデフォルト値に戻します
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public long ReadDefaultValue(uint compornentId)
        {
            // Always returns 1; a null parameter list leaves every value unchanged.
            long ret = 1;

            //リストビューを初期値で更新
            IList<ItemParameterEditValue> Data = GetParameterList(compornentId);
            if (Data != null)
            {
                for (int i = 0; i < Data.Count(); i++)
                {
                    // Each parameter's InitialValue, cast to uint, is set as that parameter's
                    // value for this component through SetAxisVal.
                    SetAxisVal(compornentId, (uint)Data[i].ParameterId, (uint)Data[i].InitialValue, false, false);
                }
            }
            return ret;
        }

        /// <summary>
        /// Projectセーブ用 パス取得
        /// </summary>
        /// <param name="fileNo">ファイル番号</param>
        private string GetProjectSavePath(int fileNo)
        {
            string path = string.Empty;

            // The path is the PROJ_SAVEDATA_PATH prefix joined directly to the numbered file name,
            // with no separator added here.
            path = PROJ_SAVEDATA_PATH + GetProjectSaveDataName(fileNo);

            return path;
        }

        /// <summary>
        /// Projectセーブ用 ファイル名取得
        /// </summary>
        /// <param name="fileNo">ファイル番号</param>
        private string GetProjectSaveDataName(int fileNo)
        {
            string name = string.Empty;

            // fileNo is formatted into PROJ_SAVEDATA_NAME, so each slot number yields its own file
            // name.
            name = string.Format(PROJ_SAVEDATA_NAME, fileNo);

            return name;
        }

        /// <summary>
        /// Projectセーブデータを消す
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="deleteFileNo">消すファイル番号</param>
        public bool DeleteProjectSaveData(uint compornentId, int deleteFileNo)
        {
            // Returns false when the slot's file has size 0 and nothing is deleted; otherwise it
            // returns the delete result, or the result of the last copy when later files are
            // shifted.
            bool ret = false;

            string deletePath = string.Empty;
            string nextPath = string.Empty;

            deletePath = GetProjectSavePath(deleteFileNo);

            if (_functionProject.GetSizeTmpFile((int)compornentId, deletePath) != 0)
            {
                ret = _functionProject.DeleteTmpFile((int)compornentId, deletePath);

                if (ret == true)
                {
                    // 最新保存データから削除する場合でも最後のまで繰り返し実施
                    for (int i = deleteFileNo + 1; i <= 10; i++)
                    {
                        nextPath = GetProjectSavePath(i);

                        // 次のファイルがなくなればループを抜ける
                        if (_functionProject.GetSizeTmpFile((int)compornentId, nextPath) == 0)
                        {
                            break;
                        }

                        // 次のファイルを上に詰める
                        ret = CopyProjectSaveData(compornentId, i, i - 1);
                        if (ret == false)
                        {
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ProjectSave値の読込み
        /// </summary>
        /// <param name="fileNo">ファイル番号</param>
        public long ReadProjectSaveDataValue(uint compornentId, int fileNo)
        {
            // Always returns 1, even after a read error, a declined warning or a failed component
            // read; within this method failures are signalled only by message boxes.
            long ret = 1;

            string path = string.Empty;

            // ファイルパスを作る
            path = GetProjectSavePath(fileNo);

            // ファイル読み込み
            List<UsrsFileData> usrsFileDataList;
            // A failed read shows the project-read error and stops before any component is
            // touched.
            if (_fileService.ReadProjectData(compornentId, path, out usrsFileDataList) == false)
            {
                // エラーメッセージを出して終了する
                string message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return ret;
            }

            // サポート対象でないSVドライバの対象アクシスを含んでいる場合は、展開するかキャンセルするかを選択する
            if (CheckUnSupported(usrsFileDataList) == false)
            {
                // 開こうとしているファイルには、サポート対象外の製品が含まれています。\n製品やデータ内容によっては正しく動作しません。\n続行しますか？
                string message = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                // The default button is No, and any answer other than Yes stops before values are
                // loaded.
                if (_msgboxService.ShowMsg(message, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    // キャンセルが押されたら終了
                    return ret;
                }
            }


            // 見つかったコンポーネント毎にファイルの値を読み込む
            List<uint> componentList = _componentService.GetComponentList(compornentId);

            // Components under compornentId are loaded in list order, each with its index i and
            // ID. The first failure shows the error message and stops, leaving the components
            // already loaded as they are.
            for (ushort i = 0; i < componentList.Count; i++)
            {
                // PCが埋め込まれているかを考慮したデータをファイル読み込みに内包しているので、そのままコールする
                if (ReadUsrsFileParamData(usrsFileDataList, i, componentList[i], true) == false)
                {
                    // エラーメッセージを出して終了する
                    string message = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                    _msgboxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    break;
                }
            }
            return ret;
        }
        #endregion
    }
}
