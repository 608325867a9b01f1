/*
 * Wraps the servo function interface for the Sigma-Link II data model. It reads and writes
 * parameter batches by sending a request and then polling its completion status. It runs the servo
 * reset sequence (begin, execute, poll, end) and the MP reset steps for each component.
 * Feasibility checks combine servo-on readings, configuration status and save status to decide
 * whether self-configuration or a flash write may go ahead. GetSigmaLinkIIDBData fills
 * DICT_MEANING_S (function id to monitor id) and DICT_SLII_MON (function id to monitor
 * description); GetComNodeAlarm and GetConfigErrNm read these, so they find no entry until it has
 * run. Most failed interface calls are reported by fetching the last error code and passing it to
 * the error service.
 */
using Microsoft.Practices.Prism.Commands;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using NorroBex.Modules.SigmaLinkII.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Controls;
using System.Threading;
using System.Linq;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        /// <summary>
        /// 通信ノード状態アラーム取得
        /// </summary>
        /// <param name="axisCompId"></param>
        /// <param name="masterNo"></param>
        /// <param name="nodeAlarm"></param>
        /// <returns></returns>
        //PRQA S 1060 ++
        public bool GetComNodeAlarm(uint axisCompId,uint masterNo, ref ulong nodeAlarm)
        {
            // Returns true only when the function id has a registered monitor id and the interface
            // call ends normally. With no registered id it returns false without recording any
            // error, and nodeAlarm keeps the value the caller passed.
            bool result = false;
            uint lastErr = 0;

            if (DICT_MEANING_S.ContainsKey(SigmaLinkII_ID.MEANING_FUNCID_Com_Node_Alarm))
            {
                // The Where/FirstOrDefault lookup yields the key/value pair for the function id.
                // Its Value is the monitor id that GetSigmaLinkIIDBData stored, and it is passed
                // to the interface call together with the master number.
                var mInfo = (DICT_MEANING_S.Where(x => (x.Key == SigmaLinkII_ID.MEANING_FUNCID_Com_Node_Alarm))).ToList().FirstOrDefault();

                if (_functionServo.YeSigmaLinkIIGetComNodeAlarmIF(axisCompId, mInfo.Value,masterNo, ref nodeAlarm) == (uint)FUNCTION_STATUS.NORMAL_END)
                {
                    result = true;
                }
                else
                {
                    // On failure the last error code is fetched and recorded against the axis
                    // component, and result stays false.
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(axisCompId, lastErr);
                }
            }
            return result;
        }
        //PRQA S 1060 --

        /// <summary>
        /// パラメータ値を一括で読み出す関数
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramIDList"></param>
        /// <param name="valueInfo"></param>
        /// <returns></returns>
        private Int64 ReadServoValue(UInt32 compornentId, UInt32[] paramIDList, ref ItemParameterServoValue[] valueInfo) //PRQA S 2001,1840 // for FW 
        {
            // Sends one batch read request, polls its completion until the status leaves
            // WAIT/EXECUTION, then copies the returned values and builds valueInfo from the ids
            // that were read. The return value is NORMAL_END, the request's own error code,
            // ABORT_END after a failed completion poll, or FUNCTION_ERROR for any other execution
            // status.
            Int64 result = (Int64)FUNCTION_STATUS.NORMAL_END; ;
            UInt32 lastErr = 0;					// 最終エラー
            // valueFlag 1 keeps the polling loop running; each branch that ends polling sets it to
            // 0.
            ushort valueFlag = 1;

            EvlavanServoMONITOR_STATUS cmpStatus; 	//PRQA S 2001 // for FW
            EvlavanServoPRMVALUEINFO[] infoInf;
            Int32 datSize = 0;
            Int32 iDataCnt = 0;
            ushort cmpFlag = 0;
            // Both pointers start at zero and are filled by the request call; the later copy call
            // reads the results through them.
            IntPtr pUsrkeyPtr = IntPtr.Zero;
            IntPtr pValueInfoPtr = IntPtr.Zero;

            // サイズセット
            datSize = paramIDList.Length;
            // An empty id list returns NORMAL_END at once and leaves valueInfo as passed, not
            // replaced with an empty array.
            if (datSize < 1)
            {
                return result;
            }

            cmpStatus = new EvlavanServoMONITOR_STATUS();
            // YeGetPrmValueBatch function 用構造体初期化
            infoInf = new EvlavanServoPRMVALUEINFO[datSize];
            // Each slot gets a fresh structure, so the copy step has an object to write into for
            // every requested id.
            for (int i = 0; i < datSize; i++)
            {
                infoInf[i] = new EvlavanServoPRMVALUEINFO();
            }

            // パラメータ値一括取得要求
            result = _functionServo.YeGetPrmValueBatchIF(compornentId, 36241, (ushort)YeCmnAlmConnectType.NO_CONNECT_RESET_TIME, (ushort)YeCmnAlmMode.POLLING, (ushort)datSize, ref paramIDList, ref pUsrkeyPtr, ref pValueInfoPtr); //PRQA S 2040,0291

            // 初回実行が正常終了したときは完了確認が必要、
            // 異常終了の時はポーリング処理中断
            if (result != (Int64)FUNCTION_STATUS.NORMAL_END)
            {
                // A failed request is recorded and polling is skipped, but execution still goes on
                // to the copy and result-building steps below.
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _errorService.SetError(compornentId, lastErr); //PRQA S 1021 // for FW
            }
            else
            {
                //ポーリング処理

                while (valueFlag == 1) //PRQA S 1851
                {
                    // 7-4 正常終了時は最新のモーダル内容をクリア
                    cmpStatus = null;
                    cmpStatus = new EvlavanServoMONITOR_STATUS();

                    // ①指定した軸でステータス要求機能が完了しているかを確認する
                    result = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, 36241, ref cmpStatus, ref  cmpFlag); //PRQA S 1040,3109,0685

                    // 確認中に異常発生した場合はポーリング処理中断
                    if (result != (Int64)FUNCTION_STATUS.NORMAL_END)
                    {
                        // A failed completion call stops polling and replaces the interface's
                        // return code with ABORT_END.
                        valueFlag = 0;
                        result = (Int64)FUNCTION_STATUS.ABORT_END;

                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        _errorService.SetError(compornentId, lastErr);
                    }
                    else
                    {
                        // ポーリング状態判定
                        switch (cmpStatus.execute_status)
                        {
                            // ②正常終了
                            case (UInt32)ExcutiveStatus.WAIT:
                                // ③状態取得中
                                valueFlag = 1;
                                // WAIT and EXECUTION both keep polling. There is no delay between
                                // polls and no iteration limit, so the loop runs until a different
                                // status or a failed call appears.
                                break;
                            // ④ステータス取得中
                            case (UInt32)ExcutiveStatus.EXECUTION:
                                // ⑤状態取得中
                                valueFlag = 1;
                                break;
                            // ⑥データ未取得
                            case (UInt32)ExcutiveStatus.COMPLETION:
                                // ⑦中断終了
                                valueFlag = 0;
                                // COMPLETION ends polling with result still NORMAL_END, and the
                                // whole id list is later treated as read.
                                break;
                            // ⑧異常終了
                            default:
                                // ⑨ポーリング中断
                                valueFlag = 0;
                                // Any other status ends polling with FUNCTION_ERROR and is
                                // reported as a communication status error for this component.
                                result = (Int64)FUNCTION_STATUS.FUNCTION_ERROR;

                                _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)cmpStatus.execute_status); //PRQA S 1021
                                break;
                        }
                    }
                }
            }

            // The copy call runs on every path past the empty-list check, whatever result holds.
            _functionServo.YeGetPrmValueBatchCopyIF(pUsrkeyPtr, pValueInfoPtr, ref infoInf);

            // On COMPLETION every requested id is returned. Otherwise cmpStatus.data is compared
            // with the ids, and only the ids before the matching one are returned.
            if (cmpStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
            {
                iDataCnt = datSize;
            }
            else
            {
                iDataCnt = 0;
                // Example: ids {0x100, 0x101, 0x102} with cmpStatus.data 0x102 give iDataCnt 2, so
                // only the first two values are returned. If data matches no id, iDataCnt ends
                // equal to datSize and all values are returned.
                for (int i = 0; i < datSize; i++)
                {
                    if (paramIDList[i] == cmpStatus.data)
                    {
                        break;
                    }
                    iDataCnt++;
                }
            }

            //値を設定する
            valueInfo = new ItemParameterServoValue[iDataCnt];
            for (int i = 0; i < iDataCnt; i++)
            {
                // Values pair up by position: copied structure i belongs to paramIDList[i].
                valueInfo[i] = new ItemParameterServoValue(paramIDList[i], infoInf[i]);
            }

            if (infoInf != null)
            {
                infoInf = null;
            }
            return result;
        }

        /// <summary>
        /// Writes one batch of parameter values and polls the write's completion the same way
        /// ReadServoValue polls a read. It returns NORMAL_END, the request's error code, ABORT_END
        /// after a failed completion poll, or FUNCTION_ERROR for any other execution status. No
        /// values are copied back into valueInfo.
        /// </summary>
        private Int64 WriteServoValue(UInt32 compornentId, UInt32[] paramIDList, ref ItemParameterServoValue[] valueInfo, bool infoNonDispFg = false) //PRQA S 2001,1840 
        {

            Int64 result = (Int64)FUNCTION_STATUS.NORMAL_END; ;
            UInt32 lastErr = 0;					// 最終エラー
            ushort valueFlag = 1;

            EvlavanServoMONITOR_STATUS cmpStatus;	 //PRQA S 2001 // for FW
            EvlavanServoMONITOR_STATUS cmpStatusM;	 //PRQA S 2001 // for FW
            EvlavanServoPRMVALUEINFO[] infoList; //PRQA S 2001 // for FW
            Int32 datSize = 0;
            ushort cmpResult = 0;
            ushort cmpFlag = 0;

            IntPtr pUsrkeyPtr = IntPtr.Zero;
            IntPtr pInfoPtr = IntPtr.Zero;

            // サイズセット
            datSize = paramIDList.Length;
            // An empty id list or an empty value array returns NORMAL_END without any interface
            // call.
            if (datSize < 1)
            {
                return result;
            }

            if (valueInfo.Count() < 1)
            {
                return result;
            }

            cmpStatus = new EvlavanServoMONITOR_STATUS();
            cmpStatusM = new EvlavanServoMONITOR_STATUS();

            // YeSetPrmValueBatch function 用構造体初期化
            infoList = new EvlavanServoPRMVALUEINFO[datSize];
            // Values are matched to ids by position, so valueInfo needs at least as many entries
            // as paramIDList; a shorter array makes valueInfo[i] throw IndexOutOfRangeException.
            for (int i = 0; i < datSize; i++)
            {
                infoList[i] = new EvlavanServoPRMVALUEINFO();
                infoList[i].lValue = valueInfo[i].Value;
            }

            // The value structures go in by reference with the id list, and the call fills the two
            // pointers.
            result = _functionServo.YeSetPrmValueBatchIF(compornentId, 36241, (ushort)YeCmnAlmConnectType.NO_CONNECT_RESET_TIME, (ushort)YeCmnAlmMode.POLLING, (ushort)datSize, ref paramIDList, ref infoList, ref pUsrkeyPtr, ref pInfoPtr); //PRQA S 2040

            // 初回実行が正常終了したときは完了確認が必要
            // 異常終了の時はポーリング処理中断
            if (result != (Int64)FUNCTION_STATUS.NORMAL_END)
            {
                // A failed request is recorded and the polling loop is skipped; result keeps the
                // request's error code.
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _errorService.SetError(compornentId, lastErr); //PRQA S 1021 // for FW
            }
            else
            {
                while (valueFlag == 1) //PRQA S 1851
                {
                    // 7-4 正常終了時は最新のモーダル内容をクリア
                    cmpStatus = null;
                    cmpStatus = new EvlavanServoMONITOR_STATUS();

                    // ①指定した軸でステータス要求機能が完了しているかを確認する
                    result = _functionServo.YeSetPrmValueBatchCompleteIF(compornentId, 36241, ref cmpStatus, ref cmpResult, ref cmpFlag);

                    // 確認中に異常発生した場合はポーリング処理中断
                    if (result != (Int64)FUNCTION_STATUS.NORMAL_END)
                    {
                        // A failed completion call ends polling and turns the result into
                        // ABORT_END.
                        valueFlag = 0;
                        result = (Int64)FUNCTION_STATUS.ABORT_END;

                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        _errorService.SetError(compornentId, lastErr); //PRQA S 1021 // for FW
                    }
                    else
                    {
                        // ポーリング状態判定
                        switch (cmpStatus.execute_status)
                        {
                            // ②正常終了
                            case (UInt32)ExcutiveStatus.WAIT:
                                // 正常終了の場合は画面を再表示するためにチェックする。						
                                valueFlag = 1;
                                // WAIT and EXECUTION both poll again at once, with no sleep and no
                                // retry cap.
                                break;
                            // ③ステータス取得中
                            case (UInt32)ExcutiveStatus.EXECUTION:
                                // 実行中なので状態取得を続ける
                                valueFlag = 1;
                                break;
                            // ④データ未取得
                            case (UInt32)ExcutiveStatus.COMPLETION:
                                // ⑤中断終了
                                valueFlag = 0;
                                // COMPLETION stops polling with result left at NORMAL_END.
                                break;
                            // ⑥異常終了
                            default:
                                // ⑦ポーリング中断
                                valueFlag = 0;
                                // Any other status counts as a failure: polling stops with
                                // FUNCTION_ERROR and a communication status error is reported.
                                result = (Int64)FUNCTION_STATUS.FUNCTION_ERROR;

                                _errorService.SetCommStatusError(m_AxisCompID, (ExcutiveStatus)cmpStatus.execute_status); //PRQA S 1021
                                break;
                        }
                    }
                }
            }

            if (infoList != null)
            {
                infoList = null;
            }

            return result;
        }

        /// <summary>
        /// サーボリセット実行（完了まで待機）
        /// </summary>
        /// <param name="axisCmpId">軸コンポーネントID</param>
        /// <returns></returns>
        private bool SResetServo(UInt32 axisCmpId)
        {
            // Runs a full servo reset and waits for it: begin, execute, then poll the completion
            // status every 200 ms. Returns true only when a poll reports COMPLETION. A failed
            // begin, execute or completion call, or any status outside the three listed, returns
            // false.
            bool blRet = false;
            bool blErr = false;
            UInt32 lstatus = 0;
            UInt32 ldata = 0;

            try
            {
                // サーボリセット開始
                if (SResetBegin(axisCmpId) != true)
                {
                    // Returning from inside the try still runs the finally block, so SResetEnd is
                    // sent even when the begin call itself failed.
                    return blRet;
                }

                // サーボリセット実行要求
                if (SResetExecute(axisCmpId) != true)
                {
                    return blRet;
                }

                // 完了確認
                do
                {
                    // The 200 ms wait comes before every completion query, including the first, so
                    // even the fastest successful reset takes one wait.
                    Thread.Sleep(200);
                    if (SResetExecuteComplete(axisCmpId, ref lstatus, ref ldata) != true)
                    {
                        // A failed completion query returns false at once. No error is recorded
                        // for it, because SResetExecuteComplete does not record one.
                        return blRet;
                    }

                    switch (lstatus)
                    {
                        // For a servo reset, COMPLETION means finished. WAIT and
                        // EXECUTION mean it is still running.
                        case (UInt32)ExcutiveStatus.COMPLETION:
                            blRet = true;
                            break;
                        case (UInt32)ExcutiveStatus.WAIT:
                            break;
                        case (UInt32)ExcutiveStatus.EXECUTION:
                            break;
                        default:
                            // Any other status sets blErr, which ends the loop with blRet still
                            // false. While WAIT or EXECUTION keep coming back, the loop has no
                            // time limit.
                            blErr = true;
                            break;
                    }
                } while (!(blRet | blErr));
            }
            finally
            {
                // エラーのケースでもSReset 終端は投げておく
                SResetEnd(axisCmpId);
            }

            return blRet;
        }

        /// <summary>
        /// サーボリセット付き電源再投入サポートチェック
        /// </summary>
        /// <param name="ServoCompId">サーボid</param>
        /// <returns></returns>
        public bool SResetSupport(UInt32 ServoCompId) //PRQA S 2520 // for FW
        {

            // Returns whether the axis behind this servo component supports SRESET. The axis index
            // comes from the first entry of the component list for ServoCompId, so that list must
            // hold at least one id; the index is narrowed to ushort for the support query.
            bool blRet = true;
            UInt32 comId;
            UInt16 axis;


            //axis取得
            var ompIdList = _componentService.GetComponentList(ServoCompId);
            comId = ompIdList[0];
            uint axisIndex = _componentService.GetComponent(comId).GetAxisIndex();
            axis = (ushort)axisIndex;

            // 対応功チェック
            if (_functionCompatible.IsFunctionSupportIF(axis, SigmaFuncExecuteID.SRESET) != true)
            {
                blRet = false;
            }

            return blRet;
        }


        /// <summary>
        /// サーボリセット付き電源再投入機能のコンポーネント単位の実行可否を返す
        /// </summary>
        /// <param name="nComponentID"></param>
        /// <returns></returns>
        public bool CanSResetServo(uint nComponentID)
        {
            // Only SigmaReturnCode.SUCCESS from the function service counts as executable; any
            // other code gives false.
            bool blRet = true;

            if (_functionService.CanFuncExecute(SigmaFuncExecuteID.SRESET, nComponentID) != (int)SigmaReturnCode.SUCCESS)
            {
                blRet = false;
            }

            return blRet;
        }

        /// <summary>
        /// MP通信モードリセット付き電源投入機能要求機能の実行要件
        /// </summary>
        /// <param name="ServoCompId">サーボコンポーネントID</param>
        /// <returns></returns>
        // 対応機能あり＆再投入要否があるとき
        //PRQA S 1060 ++
        public bool CheckMpMlinkResetNecessary(uint ServoCompId) //PRQA S 2520 // for FW
        {

            // True only when the first listed component's axis supports SRESET and
            // CheckMPWriteAutoParamNecessary accepts the device. The device check is skipped when
            // support is absent.
            bool blRet = false;

            //axis取得
            var ompIdList = _componentService.GetComponentList(ServoCompId);
            uint comId = ompIdList[0];
            uint axisIndex = _componentService.GetComponent(comId).GetAxisIndex();
            ushort axisCur = (ushort)axisIndex;

            // 対応機能確認
            if (_functionCompatible.IsFunctionSupportIF(axisCur, SigmaFuncExecuteID.SRESET) == true)
            {
                // 再投入要否確認
                blRet = CheckMPWriteAutoParamNecessary(ServoCompId);
            }
            return blRet;
        }
        //PRQA S 1060 --

        /// <summary>
        /// MP通信モードリセット付き電源投入機能要求機能の実行要件
        /// </summary>
        /// <param name="ServoCompId">サーボコンポーネントID</param>
        /// <returns></returns>
        //PRQA S 1060 ++
        public bool CheckMPWriteAutoParamNecessary(uint ServoCompId)
        {
            bool blRet = false;
            EvlavanMONITOR_STATUS monSts = new EvlavanMONITOR_STATUS();


            // Only MP devices with one of the four Sigma-Link II CM types below need this
            // reset. Every other device type returns false.
            if (_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                ComponentInfo.CMDeviceTypeNum num = _componentService.GetComponentCMDeviceType(ServoCompId);
                switch (num)
                {
                    case ComponentInfo.CMDeviceTypeNum.INTERFACEMODULE_SIGMA_LINK_II:
                    case ComponentInfo.CMDeviceTypeNum.INTERFACEUNIT_SIGMA_LINK_II:
                    case ComponentInfo.CMDeviceTypeNum.CM_M3_SIGMA_LINK_II_HW_RESERVED:
                    case ComponentInfo.CMDeviceTypeNum.CM_MICRO_SIGMA_LINK_II_HW_RESERVED://PRQA S +2208 // for FW
                        // The four labels share one branch, so adding another accepted CM type
                        // means adding one more case label here.
                        blRet = true;
                        break;
                    default:
                        break;
                }
            }
            return blRet;
        }
        //PRQA S 1060 --

        /// <summary>
        /// サーボリセット機能開始
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool SResetBegin(UInt32 compId, bool setError = true)
        {
            // Opens the reset sequence that SResetExecute, SResetExecuteComplete and SResetEnd
            // continue for the same component id. With setError false a failure returns false
            // without fetching or recording the last error.
            UInt32 lastErr = 0;	// 最終エラー
            bool blRet = false;

            UInt32 result = _functionServo.YeSResetBeginIF(compId);
            if (result != (UInt32)FUNCTION_STATUS.NORMAL_END)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(compId, lastErr);
                }
            }
            else
            {
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// サーボリセット機能終了
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool SResetEnd(UInt32 compId, bool setError = true) //PRQA S 3206 // for FW
        {
            // Closes the reset sequence. A failure only yields false; no last error is fetched or
            // recorded.
            bool blRet = false;

            UInt32 result = _functionServo.YeSResetEndIF(compId);
            if (result == (UInt32)FUNCTION_STATUS.NORMAL_END)
            {
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// サーボリセット機能 サーボリセット実行要求
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool SResetExecute(UInt32 compId, bool setError = true) //PRQA S 3206 // for FW
        {
            // Requests the reset itself after SResetBegin; progress is read afterwards through
            // SResetExecuteComplete, as SResetServo does.
            UInt32 lastErr = 0;	// 最終エラー
            bool blRet = false;

            UInt32 result = _functionServo.YeSResetExecuteIF(compId);
            if (result != (UInt32)FUNCTION_STATUS.NORMAL_END)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(compId, lastErr);
                }
            }
            else
            {
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// サーボリセット機能 サーボリセット実行完了確認要求
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="lstatus">実行状態</param>
        /// <param name="ldata">処理対象パラメータ識別番号</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool SResetExecuteComplete(UInt32 compId, ref UInt32 lstatus, ref UInt32 ldata, bool setError = true) //PRQA S 3206 // for FW
        {
            // Queries the reset progress once. On a normal end it copies execute_status into
            // lstatus and data into ldata and returns true. On failure both ref values keep what
            // the caller passed and no error is recorded.
            bool blRet = false;

            EvlavanServoMONITOR_STATUS local = new EvlavanServoMONITOR_STATUS();

            //サーボリセット完了確認要求
            UInt32 result = _functionServo.YeSResetExecuteCompleteIF(compId, ref local);
            if (result == (UInt32)FUNCTION_STATUS.NORMAL_END)
            {
                lstatus = local.execute_status;
                ldata = local.data;
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// MP通信モードリセット付き電源投入機能 MP通信モードリセット付き電源投入機能要求
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool MPWriteAutoParam(UInt32 compId, bool setError = true)
        {
            // Success here is a zero return from the interface call, not a comparison with
            // FUNCTION_STATUS.NORMAL_END. Any nonzero value is a failure, recorded only when
            // setError is true.
            UInt32 lastErr = 0;	// 最終エラー
            bool blRet = false;

            UInt32 result = _functionServo.YeConnectMPWriteAutoParamIF(compId);
            if (result != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(compId, lastErr);
                }
            }
            else
            {
                blRet = true;
            }

            return blRet;
        }

        /// <summary>
        /// MP通信モードリセット付き電源再投入機能 MP通信モードリセット付き電源再投入機能要求
        /// </summary>
        /// <param name="compId">サーボ/モータ/軸/アブソデータ保存機構付きアブソエンコーダ/ユーザパラメータ格納機構付き軸/ユーザパラメータ格納機構付きアブソエンコーダ/ユーザパラメータ格納フラッシュ搭載モータ/ボディパラメータ格納機構付き軸のコンポーネントID</param>
        /// <param name="setError">エラー時に画面エラー情報をセットするかどうか(true:セット false:セットしない)</param>
        /// <returns></returns>
        public bool MPMechatroLinkReset(UInt32 compId, bool setError = true) //PRQA S 3206 // for FW
        {
            // Sends the link reset request for the component, the last step of MPlinkReset. Like
            // MPWriteAutoParam, it treats only zero as success.
            UInt32 lastErr = 0;	// 最終エラー
            bool blRet = false;

            UInt32 result = _functionServo.YeConnectMPMechatroLinkResetIF(compId);
            if (result != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(compId, lastErr);
                }
            }
            else
            {
                blRet = true;
            }
            return blRet;
        }

        /// <summary>
        /// MP通信モードリセット付き電源再投入機能 サーボリセット対象パラメータ再投入機能
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        private bool MPlinkReset(List<UInt32> idList) //PRQA S 2520 // for FW
        {
            // For each id in order, runs begin, write-auto-param and link reset, and sends
            // SResetEnd for every id attempted, even when its begin call failed. The first failure
            // stops the whole list: later ids are not touched and false is returned. An empty list
            // returns true.
            bool blRet = true;

            foreach (var setId in idList)
            {
                try
                {
                    //　a）[SCbResetBgn]
                    if (SResetBegin(setId) != true)
                    {
                        blRet = false;
                        break;
                    }

                    // b）[SCbMPWriteAutoParam]
                    if (MPWriteAutoParam(setId) != true)
                    {
                        blRet = false;
                        break;
                    }


                    // ｄ）[SCbMPResetMlinkII]
                    if (MPMechatroLinkReset(setId) != true)
                    {
                        blRet = false;
                        break;
                    }

                }
                finally
                {
                    // エラーのケースでもSReset 終端は投げておく
                    // e）[YeSResetEnd]
                    SResetEnd(setId);
                }
            }

            return blRet;
        }

        /// <summary>
        /// サーボON状態取得(実装状況は機種依存ver、次期FW対応予定)
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        //PRQA S 1060 ++
        public bool GetServoOn(uint compId,bool setError = true)
        {
            // Returns true only when the interface call ends normally and reports exactly 1. Other
            // nonzero values give false, as does a failed call.
            UInt32 lastErr = 0;	// 最終エラー
            bool blRet = false;
            UInt32 servoOn = 0;

            UInt32 result = _functionServo.YeGetServoOnIF(compId, ref servoOn);
            if (result != (UInt32)FUNCTION_STATUS.NORMAL_END)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(compId, lastErr);
                }
            }
            else
            {
                if (servoOn == 1)
                {
                    blRet = true;
                }
            }
            return blRet;
        }

        public bool IOSignalSupport(UInt32 ServoCompId)
        {

            // Uses the same first-component axis lookup as SResetSupport, but asks about MON_IO
            // support. This is a different id from the IO_SIGNAL id that CanIOSignal and
            // IOSignalExecute use.
            bool blRet = true;
            UInt32 comId;
            UInt16 axis;


            //axis取得
            var ompIdList = _componentService.GetComponentList(ServoCompId);
            comId = ompIdList[0];
            uint axisIndex = _componentService.GetComponent(comId).GetAxisIndex();
            axis = (ushort)axisIndex;

            // 対応功チェック
            if (_functionCompatible.IsFunctionSupportIF(axis, SigmaFuncExecuteID.MON_IO) != true)
            {
                blRet = false;
            }

            return blRet;
        }


        public bool CanIOSignal(uint nComponentID)
        {
            // Only SUCCESS from CanFuncExecute for IO_SIGNAL counts as executable.
            bool blRet = true;

            if (_functionService.CanFuncExecute(SigmaFuncExecuteID.IO_SIGNAL, nComponentID) != (int)SigmaReturnCode.SUCCESS)
            {
                blRet = false;
            }

            return blRet;

        }

        /// <summary>
        /// メカI/F入出力信号機能　メカI/F入出力信号機能　初期化の要求
        /// </summary>
        /// <returns></returns>
        public bool IOSignalExecute(UInt32 compId) //PRQA S 3206 // for FW
        {
            // Returns true whether or not the function ran. When CanIOSignal refuses, nothing is
            // executed and the result does not show it.
            bool blRet = true;

            if (CanIOSignal(compId)) //PRQA S 1502 // for FW
            {
                // The function service takes a list of component ids, so the single id is wrapped
                // in a one-element list.
                uint[] slots = { compId };

                _functionService.FuncExecute(SigmaFuncExecuteID.IO_SIGNAL, slots.ToList());
            }

            return blRet;
        }
        //PRQA S 1060 ++

        /// <summary>
        ///  設定エラー情報番号文字列取得する
        /// </summary>
        /// <returns></returns>
        public bool GetConfigErrNm(UInt32 axisCompId, ulong configErr, ref string configErrNm)
        {
            // Maps a configuration error number to its text through the ErrorCode monitor entry
            // that CreateSigmaLinkIIMonData built. Always returns true: a number with no text
            // falls back to the resource string ERR_CORE_NAME_XXXX.
            bool bRet = false;

            KeyValuePair<SigmaLinkII_ID, ItemSigmaLinkIIMon> mInfo;

            mInfo = (DICT_SLII_MON.Where(x => (x.Key == SigmaLinkII_ID.MEANING_FUNCID_ErrorCode))).ToList().FirstOrDefault();
            // FirstOrDefault on a missing number gives a pair whose Value is null, and the
            // empty-string test below sends that to the fallback. configErr is cast to uint for
            // the key, so only its low 32 bits are compared.
            var alarmInfo = (mInfo.Value.DecContent.Where(x => (x.Key == (uint)configErr))).ToList().FirstOrDefault();
            if (!string.IsNullOrEmpty(alarmInfo.Value))
            {
                configErrNm = alarmInfo.Value;
                bRet = true;

            }
            else
            {
                configErrNm = _resourceService.GetResourceString(_resxName, "ERR_CORE_NAME_XXXX");
                bRet = true;
            }

            return bRet;
        }
        //PRQA S 1060 --

        //PRQA S 1060 ++
        /// <summary>
        /// セルフコンフィグ実施可否チェック
        /// </summary>
        /// <param name="axisCompId"></param>
        /// <param name="masterNo"></param>
        /// <param name="chk"></param>
        /// <returns></returns>
        public bool CheckSelfconfig(uint axisCompId, uint masterNo, ref bool chk)
        {
            // Returns false when any status read fails. Otherwise it returns true and sets chk to
            // true only when all conditions below allow self-configuration. chk is never set to
            // false here, so the caller's initial value stands when a condition fails.
            bool bRet = false;
            uint lastErr = 0;	// 最終エラー

            uint servoOn = 0;
            uint servoOn_Tmp = 0;
            ulong configStatus;
            ulong comsetSaveStatus;

            // Servo-on is read for every component under the parent of the axis, not only for the
            // axis itself.
            uint compId = _componentService.GetComponentParentID(axisCompId);
            List<uint> ompIdList = _componentService.GetComponentList(compId);
            foreach (uint setId in ompIdList)
            {
                servoOn_Tmp = 0;
                //サーボON状態取得(実装状況は機種依存ver、次期FW対応予定)
                uint result = _functionServo.YeGetServoOnIF(setId, ref servoOn_Tmp);
                // Any nonzero reading overwrites servoOn, so one servo-on component anywhere in
                // the list blocks self-configuration.
                if (servoOn_Tmp != 0)
                {
                    servoOn = servoOn_Tmp;
                }
                if (result != (UInt32)FUNCTION_STATUS.NORMAL_END)
                {
                        // The first failed read records the error against the axis component and
                        // returns false at once, so later components are not read.
                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        _errorService.SetError(axisCompId, lastErr);
                        return bRet;
                }
            }

            configStatus = 0;
            //フラッシュ書き込み可否チェック（1）
            bRet = GetConfigStatus(axisCompId, masterNo, ref configStatus);
            if (!bRet) return bRet;

            comsetSaveStatus = 0;
            //フラッシュ書き込み可否チェック（2）
            bRet = GetComSetSaveStatus(axisCompId, masterNo, ref comsetSaveStatus);
            if (!bRet) return bRet;

            // ①S-ON状態判定 OFFのケース
            // ②構築設定中ステータス判定 0x00000001よりケース小とケース大
            // ③構築変更状態判定 通信設定保存(フラッシュ書込み不可状態)
            if ((servoOn == 0) && //Servo OFF
                (configStatus != (ulong)SigmaLinkIICommon.ConfigStatus.Running) && //not comconfig
                (comsetSaveStatus != (ulong)SigmaLinkIICommon.SaveStatus.Saving) && (comsetSaveStatus != (ulong)ENUM_MPSigmaLinkII_SaveStatus.COMSET_FORCESAVE_DLY)) //flash writable
            {
                // Example: servo off, config status not Running, and save status neither Saving
                // nor COMSET_FORCESAVE_DLY give chk true. Servo off with status Saving leaves chk
                // unchanged, while bRet is still true from the last status read.
                chk = true;
                bRet = true;
            }
            return bRet;
        }
        //PRQA S 1060 --

        //PRQA S 1060 ++
        /// <summary>
        /// フラッシュ書き込み可否チェック
        /// </summary>
        /// <param name="axisCompId"></param>
        /// <param name="masterNo"></param>
        /// <param name="chk"></param>
        /// <returns></returns>
        public bool CheckFlashWrite(uint axisCompId, uint masterNo, ref bool chk)
        {
            // Works like CheckSelfconfig without the servo-on reading. A failed status read
            // returns false. chk becomes true only for a config status of exactly 0 combined with
            // one of the three save states below; otherwise the method returns true with chk as
            // passed.
            bool bRet = false;
            ulong configStatus;
            ulong comsetSaveStatus;

            configStatus = 0;
            //フラッシュ書き込み可否チェック（1）
            bRet = GetConfigStatus(axisCompId, masterNo, ref configStatus);
            if (!bRet) return bRet;

            comsetSaveStatus = 0;
            //フラッシュ書き込み可否チェック（2）
            bRet = GetComSetSaveStatus(axisCompId, masterNo, ref comsetSaveStatus);
            if (!bRet) return bRet;

            //①構築変更状態/②構築設定中ステータス判定 OFFのケース
            //③通信設定保存状態判定 
            if (configStatus == 0)
            {
                // Only these three save status values are accepted; any other value leaves chk as
                // passed even when the config status is 0.
                if ((comsetSaveStatus == (ulong)ENUM_MPSigmaLinkII_SaveStatus.COMSET_SAVENONE) ||
                    (comsetSaveStatus == (ulong)ENUM_MPSigmaLinkII_SaveStatus.COMSET_SAVE_SCSS_OTHERAXIS) ||
                    (comsetSaveStatus == (ulong)ENUM_MPSigmaLinkII_SaveStatus.COMSET_SAVE_FAILED_OTHERAXIS))
                {
                    //S-ON状態は考慮しない
                    chk = true;
                    bRet = true;
                }
            }
            return bRet;

        }
        //PRQA S 1060 --
        /// <summary>
        /// S-ON/S-OFFの状態の取得
        /// </summary>
        /// <param name="axisCompId"></param>
        /// <param name="chk"></param>
        /// <returns></returns>
        public bool CheckServoOn(uint axisCompId, ref bool chk)
        {
            // Reads servo-on for every id in the m_CompList field, not a list derived from
            // axisCompId; axisCompId is used only to record errors. chk starts true and becomes
            // false if any component reports a nonzero value or any read fails. An empty
            // m_CompList yields chk true and a true return.
            bool bRet = false;
            uint lastErr = 0;	// 最終エラー

            uint servoOn_Tmp = 0;
            chk = true;

            foreach (uint setId in m_CompList)
            {
                servoOn_Tmp = 0;
                uint result = _functionServo.YeGetServoOnIF(setId, ref servoOn_Tmp);
                if (servoOn_Tmp != 0)
                {
                    //1つでも0以外の場合は合算する前に修正
                    chk = false;
                }
                if (result != (UInt32)FUNCTION_STATUS.NORMAL_END)
                {
                        // On a failed read the error is recorded, chk is forced false, and the
                        // method returns false without reading the remaining components.
                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        _errorService.SetError(axisCompId, lastErr);
                        chk = false;
                        return bRet;
                }
            }
            bRet = true; ;
            return bRet;
        }
        //PRQA S 1060 --

        /// <summary>
        /// sigmalinkIIのモニタ情報を取得して格納する
        /// </summary>
        public bool GetSigmaLinkIIDBData(uint componentId)
        {
            // Builds the function-id tables for the component. It asks how many entries monitor
            // group 18 holds, fetches that many entries, and for each recognized function id
            // stores its monitor id in DICT_MEANING_S and its monitor description in
            // DICT_SLII_MON. statusNum and meaningInfo are fields, so the last count and entries
            // stay on the instance after the call.
            UInt16 groupID = 18; //PRQA S 0639
            string funcName = string.Empty;

            // モニタ情報数取得要求 
            if (_functionServo.YeGetMeaningMonGrpNumIF(componentId, groupID, ref statusNum) != (ulong)FUNCTION_STATUS.NORMAL_END || statusNum == 0)
            {
                // A failed count call or a count of zero falls back to 15 entries, so the info
                // call below still gets a non-empty array.
                statusNum = 15;
            }

            meaningInfo = new EvlavanServoMEANINGMON_INFO[statusNum];
            for (int i = 0; i < statusNum; i++)
            {
                meaningInfo[i] = new EvlavanServoMEANINGMON_INFO();
            }

            // コンボボックス情報取得要求
            if (_functionServo.YeGetMeaningMonGrpInfoIF(componentId, groupID, ref meaningInfo) != (ulong)FUNCTION_STATUS.NORMAL_END)
            {
                // Only a failed info call returns false, and it does so before any table entry is
                // added.
                return false;
            }

            for (int i = 0; i < statusNum; i++)  //PRQA S 0685
            {
                // Entries whose func_id matches no case are ignored. Each match adds to both
                // dictionaries; if CreateSigmaLinkIIMonData fails, that id is left in
                // DICT_MEANING_S only, and the method still returns true.
                switch (meaningInfo[i].func_id)
                {
                    case MEANING_FUNCID_Operation:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Operation, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Operation, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Save:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Save, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Save, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Connect_num:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Connect_num, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Connect_num, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Status:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Status, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Status, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_SaveStatus:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_SaveStatus, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_SaveStatus, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_ErrorCode:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_ErrorCode, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_ErrorCode, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Com_Node_Alarm:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Com_Node_Alarm, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Com_Node_Alarm, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Node1_address:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Node1_address, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Node1_address, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Node1_format:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Node1_format, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Node1_format, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_Address:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Address, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Address, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_Vendor_Id:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Vendor_Id, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Vendor_Id, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_Product_Id:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Product_Id, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Product_Id, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_Product_Ver:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Product_Ver, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Product_Ver, meaningInfo[i].mon_id);

                        break;
                    case MEANING_FUNCID_Slv_Power_Consumption:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Power_Consumption, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Power_Consumption, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_Format:
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_Format, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_Format, meaningInfo[i].mon_id);
                        break;
                    case MEANING_FUNCID_Slv_DeviceType:  //PRQA S +2003 // for FW
                        DICT_MEANING_S.Add(SigmaLinkII_ID.MEANING_FUNCID_Slv_DeviceType, meaningInfo[i].mon_id);
                        CreateSigmaLinkIIMonData(componentId, SigmaLinkII_ID.MEANING_FUNCID_Slv_DeviceType, meaningInfo[i].mon_id);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// SigmaLink時の保存
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="nID"></param>
        /// <param name="mon_id"></param>
        /// <returns></returns>
        public bool CreateSigmaLinkIIMonData(uint componentId, SigmaLinkII_ID nID, uint mon_id)
        {
            // Reads one monitor's description and stores it in DICT_SLII_MON under nID. A failed
            // read returns false and stores nothing.
            bool bRet = false;

            // モニタ情報取得要求 モニタ情報構造体
            EvlavanServoMONINFO monInfo = new EvlavanServoMONINFO();
            if (_functionServo.YeGetMonitorInfoIF(componentId, mon_id, ref monInfo) == (uint)FUNCTION_STATUS.NORMAL_END)
            {
                ItemSigmaLinkIIMon item = new ItemSigmaLinkIIMon();
                item.CompornentId = componentId;
                item.MonId = monInfo.id;
                item.BitPosition = monInfo.bit_position;
                item.Size = monInfo.size;
                item.MonName = monInfo.mon_name;
                item.Unit = monInfo.unit;
                item.DispType = monInfo.disp_type;
                item.DecDataId = monInfo.decdata_id;
                item.DecDataNum = monInfo.decdata_num;
                // When DecDataId is above zero, DecDataNum selection entries are fetched into
                // preallocated structures and turned into a value-to-text table.
                if (item.DecDataId > 0)
                {
                    EvlavanServoSELECTPRMINFO[] selectPrmInfo = new EvlavanServoSELECTPRMINFO[item.DecDataNum];
                    for (int i = 0; i < item.DecDataNum; i++)
                    {
                        selectPrmInfo[i] = new EvlavanServoSELECTPRMINFO();
                    }
                    if (_functionServo.YeGetSelectPrmInfoIF(componentId, item.DecDataNum, item.DecDataId, ref selectPrmInfo) == (uint)FUNCTION_STATUS.NORMAL_END)
                    {
                        Dictionary<uint, string> dictSelect = new Dictionary<uint, string>();
                        for (int j = 0; j < selectPrmInfo.Length; j++)
                        {
                            // The first empty description ends the table, and a repeated value
                            // keeps its first description. Example: entries (0,"A"), (1,"B"),
                            // (1,"C"), (2,"") give DecContent {0:"A", 1:"B"}.
                            if (string.IsNullOrEmpty(selectPrmInfo[j].description))
                            {
                                break;
                            }
                            if (item.DecContent.ContainsKey(selectPrmInfo[j].value) == false)
                            {
                                item.DecContent.Add(selectPrmInfo[j].value, selectPrmInfo[j].description);
                            }
                        }
                    }
                }
                // The item is stored even when the selection fetch failed; its DecContent then
                // holds only what the new item started with.
                DICT_SLII_MON.Add(nID, item);
                bRet = true;
            }
            return bRet;
        }
    }
}
