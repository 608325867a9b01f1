/*
 * Reads servo data through _functionServo and builds or applies UsrsFile data for one axis
 * component of the parameter model. Drive reads follow a fixed sequence: start a batch request,
 * poll its completion status, copy the results out through the begin and end pointers the start
 * call filled, then keep only the leading entries the status says arrived. Export takes header
 * fields from AxisInfoDict and _componentService, picks a live or stored parameter source, and
 * hands the list to _fileService. Import and comparison go the other way, matching file entries to
 * AxisEditDict parameters. The event handlers and the flash save update flags and unit text on
 * those same shared parameter objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>
    /// パラメータデータモデルクラス。
    /// </summary>
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region Method
        #region Private Method
        /// <summary>
        ///  BTO初期値の読み込み
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramIDList"></param>
        /// <param name="valueInfo"></param>
        /// <returns></returns>
        private long ReadBTOInitValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Starts at success, so an empty ID list returns success at once and leaves the
            // caller's valueInfo as it was. The drive-value reader below starts at eERROR instead.
            long funcRetVal = (int)CommonParameterConst.eYFUNC_RET.eSUCCESS;
            uint ErrorCode = 0;
            EvlavanServoMONITOR_STATUS status;
            EvlavanServoPRMVALUEINFO[] initialInfoArray;
            int paramCount = 0;
            int idx = 0;
            ushort processContinue = 1;
            ushort cycleCount = 0;
            IntPtr begeinPtr;
            begeinPtr = IntPtr.Zero;
            IntPtr endPtr;
            endPtr = IntPtr.Zero;
            // The parameter count sizes both the request to the drive and the buffer the results
            // are copied into, so the two always have the same length.
            paramCount = paramIDList.Length;
            if (paramCount < 1)
            {
                return funcRetVal;
            }
            status = new EvlavanServoMONITOR_STATUS();
            // Every slot gets its own element before the copy call fills the array by index.
            initialInfoArray = new EvlavanServoPRMVALUEINFO[paramCount];
            for (int i = 0; i < paramCount; i++)
            {
                initialInfoArray[i] = new EvlavanServoPRMVALUEINFO();
            }

            //パラメータ初期値の読み込み
            funcRetVal = _functionServo.YeGetPrmInitValueBatchIF(compornentId, 36151, 0, 0, (ushort)paramCount, ref paramIDList, ref begeinPtr, ref endPtr);
            if (funcRetVal == (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
            {
                // Polls until the loop is stopped. The loop ends only when the completion call
                // fails or the status is abnormal completion, a request error or a value not
                // listed. A not-yet or normal-completion status keeps it polling.
                while (processContinue == 1)
                {
                    status = null;
                    // A fresh status object is created on each pass, so fields from the previous
                    // poll cannot leak into this check.
                    status = new EvlavanServoMONITOR_STATUS();
                    //初期値読込の完了状態を取得
                    funcRetVal = _functionServo.YeGetPrmInitValueBatchCompleteIF(compornentId, 36151, ref status, ref cycleCount);
                    // A failed completion call returns -2 and records the drive's last error code
                    // against this component in _errorService.
                    if (funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
                    {
                        processContinue = 0;
                        funcRetVal = -2;
                        _functionServo.YeGetLastErrorIF(ref ErrorCode);
                        _errorService.SetError(compornentId, ErrorCode);
                        break;
                    }

                    switch(status.execute_status)
                    {
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_NOT_COMPLETION_YET:        //サーボからのデータがまだこのエリアに来ていない
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_NORMAL:          //今回のリクエスト対象のサーボからのデータが来た
                            processContinue = 1;
                            break;                                          
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_ABNORMAL:        //サーボからのデータは来ないことが確定(サーボがオフライン等)
                            processContinue = 0;
                            break;
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_REQUEST_ABNORMAL:           //リクエスト情報にエラーがある
                        default:
                            processContinue = 0;
                            // A request error or an unknown status returns eERROR, but the copy
                            // and counting steps below still run.
                            funcRetVal = (int)CommonParameterConst.eYFUNC_RET.eERROR;
                            break;
                    }
                }
            }

            // This copy runs on every path that gets past the empty-list check, including a failed
            // start, and uses whatever pointers the start call left.
            this._functionServo.YeGetPrmInitValueBatchCopyIF(begeinPtr, endPtr, ref initialInfoArray);

            //paramIDの並びの順番通りに、サーボからデータが取得できているとは限らないため、
            //取得できた件数を求める
            idx = 0;
            // Abnormal completion keeps all entries. Otherwise idx becomes the position of the
            // first ID equal to status.data, or paramCount if none matches. Example: IDs {0x100,
            // 0x101, 0x102} with status.data 0x102 gives idx 2, so only the first two values are
            // returned.
            if (status.execute_status == (int)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_ABNORMAL)
            {
                idx = paramCount;
            }
            else
            {
                for (int i = 0; i < paramCount; i++)
                {
                    if (paramIDList[i] == status.data)
                    {
                        break;
                    }
                    idx++;
                }
            }

            // valueInfo is replaced, not appended to. Each entry pairs paramIDList[i] with
            // initialInfoArray[i] by position, so the two arrays must share the same order.
            valueInfo = new ItemParameterServoValue[idx];
            for (int i = 0; i < idx; i++)
            {
                valueInfo[i] = new ItemParameterServoValue(paramIDList[i], initialInfoArray[i]);
            }

            return funcRetVal;
        }

        /// <summary>
        ///  BTO情報の読み込み
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private EvlavanServoBTO_AXIS_INFO ReadBTOInfo(uint compornentId, bool IsOnline, string filePath)
        {
            // The default-constructed value is returned unchanged when nothing can be read:
            // offline with no path or an unreadable file, or online with the conditions below not
            // met.
            EvlavanServoBTO_AXIS_INFO BTOInfo = new EvlavanServoBTO_AXIS_INFO();
            List<UsrsFileData> readData;
            uint ConnectStatus = 0;
            // Axis info is fetched on both paths but only checked on the online path.
            EvlavanServoAXIS_INFO AxisInfo = _componentService.GetComponentAxisInfo(compornentId);
            if (!IsOnline)
            {
                //オフライン時
                if (!string.IsNullOrEmpty(filePath))
                {
                    //読込データを追加
                    bool isRead = _fileService.ReadFileData(filePath, out readData);
                    // A failed read leaves every field of BTOInfo at its default.
                    if(isRead)
                    {
                        SetReadDataBTOInfo(readData, ref BTOInfo);
                    }
                }
            }
            else
            {
                //オンライン時
                _functionServo.YeGetServoConnectStatusIF(compornentId, ref ConnectStatus);
                // Reads from the drive only when it reports online, axis info exists, and the
                // series ID is not 10 or the version is at least 9. Example: series 10 with
                // version 8 is skipped, and series 10 with version 9 is read.
                if(ConnectStatus == (uint)CommonParameterConst.eEVLAVAN_SERVO_CONNECT_STATUS.eONLINE && AxisInfo != null
                    && (AxisInfo.lSeriesID != 10 || AxisInfo.version >= 9))
                {
                    // The return code is discarded, so a failed call returns whatever BTOInfo
                    // holds after it.
                    _ = (int)_functionServo.YeGetBtoAxisInfoIF(compornentId, ref BTOInfo);
                }
            }
            return BTOInfo;
        }

        /// <summary>
        /// 取得したユーザーズファイルデータをHeaderに格納
        /// </summary>
        /// <param name="readData"></param>
        /// <param name="btoinfo"></param>
        private void SetReadDataBTOInfo(List<UsrsFileData> readData, ref EvlavanServoBTO_AXIS_INFO btoinfo)
        {
            string[] value = null;
            // Each of the three keys is optional. A missing key or a value that does not parse
            // leaves that field as it was. Only the first value of each key is used.
            value = _fileService.GetValue("SERVO-SPEC", readData);
            // ushort.TryParse rejects text such as "70000" or "-1", and nSvoYmodClass-style fields
            // then keep their previous value.
            if(value != null && ushort.TryParse(value[0], out ushort ymodclass))
            {
                btoinfo.nServoYmodClass = ymodclass;
            }
            value = null;
            value = _fileService.GetValue("BTOFlag", readData);
            if (value != null && ushort.TryParse(value[0], out ushort btoflag))
            {
                btoinfo.nBtoFlag = btoflag;
            }
            value = null;
            value = _fileService.GetValue("BTO-ID", readData);
            if (value != null)
            {
                btoinfo.szServoBtoNo = value[0];
            }
        }
        

        /// <summary>
        ///  軸名称の読み込み
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string ReadAxisComents(uint compornentId, bool IsOnline, string filePath)
        {
            // Returns an empty string when offline with no path, an unreadable file or no
            // ServoNameComment key, and also when the drive is not online.
            string comments = string.Empty;
            bool axisNeme_forcecomment = false;
            List<UsrsFileData> readData;
            uint ConnectStatus = 0;
            if (!IsOnline)
            {
                //オフライン時
                if (!string.IsNullOrEmpty(filePath))
                {
                    bool isRead = _fileService.ReadFileData(filePath, out readData);
                    if(isRead)
                    {
                        string[] value = _fileService.GetValue("ServoNameComment", readData);
                        if (value != null)
                        {
                            comments = value[0];
                        }
                    }
                }
            }
            else
            {
                //オンライン時
                _functionServo.YeGetServoConnectStatusIF(compornentId, ref ConnectStatus);
                if (ConnectStatus == (uint)CommonParameterConst.eEVLAVAN_SERVO_CONNECT_STATUS.eONLINE)
                {
                    // A failed axis-name call clears comments, so text partly written by the call
                    // is not returned.
                    if (_functionServo.YeGetAxisNameIF(compornentId, ref comments, ref axisNeme_forcecomment) != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
                    {
                        comments = string.Empty;
                    }
                }
            }

            return comments;
        }

        /// <summary>
        /// 軸の対応状態取得
        /// </summary>
        /// <param name="axisInfo"></param>
        /// <returns></returns>
        private ushort GetUnSupportedState(EvlavanServoAXIS_INFO axisInfo)
        {
            // Starts at 1 and drops to 0 when any option check or the YMOD check below fails.
            ushort support_state = 1; // 0 対応 1 非対応
            ushort unResolutionCount;
            bool checkFlg;

            // Looks at exactly the first three clsOption entries, so the array must hold at least
            // three. Example: op_support values {0, 1, 2} set the state to 0 at the third entry,
            // and the YMOD check is then skipped.
            for (int index = 0; index < 3; index++)
            {
                if (axisInfo.clsOption[index].op_support != 0 && axisInfo.clsOption[index].op_support != 1)
                {
                    support_state = 0;
                    break;
                }
            }

            // YMOD分解能チェック
            if (support_state == 1 && axisInfo.y_mod != 0)
            {
                unResolutionCount = 0;
                checkFlg = false;
                // Unlike the eSUCCESS comparisons elsewhere, these two calls treat any nonzero
                // return as success. The count from the first call sizes the list that the second
                // call fills.
                if (_functionServo.YeGetYmodNumberIF(axisInfo.servo, axisInfo.option, ref unResolutionCount) != 0 &&
                    unResolutionCount > 0)
                {
                    EvlavanServoYMOF_INFO[] SupportList = new EvlavanServoYMOF_INFO[unResolutionCount];
                    for (int i = 0; i < unResolutionCount; i++)
                    {
                        SupportList[i] = new EvlavanServoYMOF_INFO();
                    }
                    if (_functionServo.YeGetYmodListIF(axisInfo.servo, axisInfo.option, (int)CommonParameterConst.eYE_YMOFTYPE.eYMOF1, ref SupportList) !=
                        0)
                    {
                        foreach (EvlavanServoYMOF_INFO Support in SupportList)
                        {
                            // A match needs both the YMOD ID and the YMOF type to agree with the
                            // axis.
                            if (Support.lYmodID == axisInfo.y_mod && Support.lYmofType == axisInfo.y_mod_type)
                            {
                                checkFlg = true;
                                break;
                            }
                        }
                    }
                }

                // checkFlg stays false when either call returns 0, when the count is 0, or when no
                // list entry matches. Any of these sets the state to 0.
                if (false == checkFlg)
                {
                    support_state = 0;
                }
            }

            return support_state;
        }

        /// <summary>
        ///  対応状態確認チェック処理です。
        /// </summary>
        /// <param name="readData"></param>
        /// <returns></returns>
        private bool CheckUnSupported(List<UsrsFileData> readData)
        {
            // Files without File-Spec, or whose first File-Spec value is below 2 (for example
            // "1"), count as supported with no further check.
            bool isSupported = true;
            string[] headerData = _fileService.GetValue("File-Spec", readData);
            // uint.Parse throws for non-numeric text. That exception is not caught here and goes
            // to the caller.
            if (headerData == null || (headerData != null && uint.Parse(headerData[0]) < 2))
            {
                return isSupported;
            }
            headerData = _fileService.GetValue("IS-SUPPORTED", readData);
            // Only an IS-SUPPORTED value equal to ERRUNSUP_NOREADJUDGMENT returns false. A missing
            // key or any other number returns true.
            if(headerData != null && uint.Parse(headerData[0]) == (int)CommonParameterConst.eERR_UNSUPPORTED.ERRUNSUP_NOREADJUDGMENT)  //ErrUnsup等の対応状態の判定を行っていないケースはスキップ
            {
                isSupported = false;
            }
            return isSupported;
        }

        #endregion

        #region UsrsFile
        /// <summary>
        /// ユーザーズファイルを作成します。
        /// </summary>
        /// <param name="bOnline">オンラインか</param>
        /// <param name="in_strUsrsFilePath">アウトプットするファイルパス</param>
        /// <param name="in_unAxisComponentId">対象サーボモジュールコンポーネントID</param>
        /// <param name="in_unIsSupported">軸の対応状態</param>
        /// <param name="in_unIsEdited">調整フラグ</param>
        /// <param name="bMPERead">MPE読み出しをする</param>
        /// <returns>正常終了:0 / 異常終了:それ以外</returns>
        public long Mpfnc_ExportUsrsFile(bool bOnline, string in_strUsrsFilePath, uint in_unAxisComponentId, ushort in_unIsSupported, ushort in_unIsEdited, bool bMPERead)
        {
            // Returns 0 on success and -1 for both failures: no write list, or a failed file
            // write.
            long lng_RetCode = 0;

            // A null write list means the axis info or the online parameter read was not available.
            // No file is written and no message is shown for that case.
            UsrsFileDataInfo writelist = Mpfnc_GetUsrsFileWriteData(bOnline, in_unAxisComponentId, in_unIsSupported, in_unIsEdited, bMPERead);
            if (null == writelist)
            {
                return (-1);
            }

            //UsrsFileを書き出す。
            var writeRet = this._fileService.WriteFileData(in_strUsrsFilePath, writelist);
            // Only the write failure shows a message, an error box whose text comes from the
            // MB_ERR_EXPORT_USRS_EXP resource.
            if (false == writeRet)
            {
                //失敗
                string mess = this._resourceService.GetResourceString(this._resxName, "MB_ERR_EXPORT_USRS_EXP");
                _ = this._msgboxService.ShowMsg(mess, MessageBoxButtons.OK,
                                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return (-1);
            }

            return lng_RetCode;
        }

        /// <summary>
        /// 書き出すUsrsFile用のライストを作成します。
        /// </summary>
        /// <param name="bOnline">オンラインか</param>
        /// <param name="in_unAxisComponentId"></param>
        /// <param name="in_unIsSupported"></param>
        /// <param name="in_unIsEdited"></param>
        /// <param name="bMPERead"></param>
        /// <returns></returns>
        private UsrsFileDataInfo Mpfnc_GetUsrsFileWriteData(bool bOnline, uint in_unAxisComponentId, ushort in_unIsSupported, ushort in_unIsEdited, bool bMPERead)
        {

            // Stays null when the axis component reports no axis info, and is reset to null when
            // the online parameter read fails.
            UsrsFileDataInfo result = null;
            List<uint> ParentComponents = null;
            CommentInfoData commentInfo;

            uint parentid;
            EvlavanServoAXIS_INFO infoAxis;
            EvlavanServoAXIS_INFO componentInfo;

            // The body builds the header fields and reads the axis component's axis info. A
            // component that does not report info yields no write list.
            do
            {
                // Moduleのコンポーネントを取得
                parentid = this._componentService.GetComponentParentID(in_unAxisComponentId);
                // The first component under the same parent supplies the header data: servo info,
                // access level, BTO info and axis comment. The list must hold at least one
                // component, or the index throws.
                ParentComponents = this._componentService.GetComponentList(parentid);
                result = new UsrsFileDataInfo();
                infoAxis = this._componentService.GetComponentAxisInfo(ParentComponents[0]);
                //-------------------------------------
                result.SetServoInfo(infoAxis);

                //アクセスレベル　初期値＝1
                result.SetAccessLevel(1);
                if (null != AxisInfoDict)
                {
                    if (AxisInfoDict.ContainsKey(ParentComponents[0]))
                    {
                        result.SetAccessLevel(AxisInfoDict[ParentComponents[0]].AccessLevel);
                    }
                }

                //軸数
                result.SetAxisCount(CommonComponetConst.DEF_MODULE_AXIS_COUNT);

                //BTO情報
                if (null != AxisInfoDict)
                {
                    if (AxisInfoDict.ContainsKey(ParentComponents[0]))
                    {
                        if (null != AxisInfoDict[ParentComponents[0]].BTO_Info)
                        {
                            result.SetBTOInfo(AxisInfoDict[ParentComponents[0]].BTO_Info);
                        }
                        else
                        {
                            result.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                        }
                    }
                    else
                    {
                        result.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                    }
                }
                else
                {
                    result.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                }

                //軸対応状態
                result.SetIsSupported(in_unIsSupported);
                //調整フラグ
                result.SetIsEdited(in_unIsEdited);

                // The axis section uses the target component's own axis info, not the first
                // sibling's that the header used.
                componentInfo = this._componentService.GetComponentAxisInfo(in_unAxisComponentId);
                if (null == componentInfo)
                {
                    return null;
                }
            }
            while (null == componentInfo);

            //軸情報を設定
            result.SetAxisInfo(componentInfo);

            //コメント
            commentInfo = new CommentInfoData();
            commentInfo.Comment = String.Empty;
            // The axis comment comes from the first component's AxisInfoDict entry and is empty
            // when there is no dictionary or no entry.
            if (null != AxisInfoDict)
            {
                if (AxisInfoDict.ContainsKey(ParentComponents[0]))
                {
                    commentInfo.AxisComment = AxisInfoDict[ParentComponents[0]].AxisComments;
                }
                else
                {
                    commentInfo.AxisComment = String.Empty;
                }
            }
            else
            {
                commentInfo.AxisComment = String.Empty;
            }
            commentInfo.Comment = String.Empty;
            result.SetAxisComment(commentInfo);

            //パラメータ情報を設定
            List<ParameterInfoData> LAxisParam;
            // Online with bMPERead reads live values from the drive. Online without it, and
            // offline, both use GetUsrsFileParamData with the same arguments.
            if (bOnline)
            {
                if (bMPERead)
                {
                    LAxisParam = Mpfnc_GetUsrsFileOnlineParamData(in_unAxisComponentId);
                }
                else
                {
                    LAxisParam = GetUsrsFileParamData(in_unAxisComponentId, true, false);
                }

                // Only the online path turns a null parameter list into a null result, which makes
                // the export return -1. The offline path passes its list on without a null check.
                if (null == LAxisParam)
                {
                    result = null;
                }
                else
                {
                    result.SetAxisParam(LAxisParam);
                }
            }
            else
            {
                LAxisParam = this.GetUsrsFileParamData(in_unAxisComponentId, true, false);
                result.SetAxisParam(LAxisParam);
            }
            return result;
        }     

        /// <summary>
        /// オンライン時ユーザーズファイル用のパラメーターデータを作成。
        /// </summary>
        /// <param name="compornentId">対象コンポーネントID</param>
        /// <returns></returns>
        private List<ParameterInfoData> Mpfnc_GetUsrsFileOnlineParamData(uint compornentId)
        {
            // Stays null, and so fails the export, when there is no parameter list, the drive read
            // fails, or fewer values come back than IDs were sent.
            List<ParameterInfoData> retList = null;

            //デバイスのパラメータリストを取得
            uint[] paramIdList = null;
            ItemParameterServoValue[] paramValList = null;
            ParameterInfoData paramInfoData;
            bool lngconvertflg = false;
            IList<ItemParameterEditValue> LCurrentParamList = this.GetParameterList(compornentId);
            if (null != LCurrentParamList)
            {
                //デバイスのパラメータ数と同じUint配列を作る。
                paramIdList = new uint[LCurrentParamList.Count()];
                for (int i = 0; i < LCurrentParamList.Count(); i++)
                {
                    paramIdList[i] = (uint)LCurrentParamList[i].ParameterId;
                }

                //デバイスから全パラメータ値を読み出す。
                var ret = this.Mpfnc_ReadServoValue(compornentId, paramIdList, ref paramValList);
                // The length check rejects reads that stopped early. The reader returns only the
                // entries before the ID named in the completion status, so a short array means
                // some values are missing. A failed read short-circuits before paramValList is
                // used.
                if (ret == (int)CommonParameterConst.eYFUNC_RET.eSUCCESS && paramIdList.Length == paramValList.Length)
                {
                    //データが正常に読み込めた場合

                    retList = new List<ParameterInfoData>();

                    EvlavanServoAXIS_INFO compAxisInfo = this._componentService.GetComponentAxisInfo(compornentId);

                    //UsrsFileデータを作る
                    for (int i = 0; i < paramIdList.Count(); i++)
                    {
                        uint ltmpParamvalue = 0;

                        //初期のパラメータ2560はパラメータの仕様が異なるため補正を行う
                        if (CommonParameterConst.DEF_SRVINV_PARAM_OLD_TRUTH_TESTVALUE <= LCurrentParamList[i].ParameterId)
                        {
                            if (compAxisInfo.lSeriesID != 9)
                            {
                                continue;
                            }

                            ltmpParamvalue = paramValList[i].Value;
                            CommonPrmUnitConvertForMPE(ref ltmpParamvalue, (uint)LCurrentParamList[i].ParameterId);
                            lngconvertflg = true;
                        }

                        // Only OPERATION_STAFF parameters whose edit type is not read-only are
                        // written. All others are read but skipped.
                        if (LCurrentParamList[i].AccessLevel == (int)CommonParameterConst.ePRM_ACCESS_LEVEL.OPERATION_STAFF)
                        {
                            if( !ParameterCommon.CHECK_ReadOnlyType(LCurrentParamList[i].EditType) )
                            {
                                paramInfoData = new ParameterInfoData();
                                // IDs are written as uppercase hex padded to three digits: 5
                                // becomes "005" and 0x1A3 becomes "1A3". IDs above 0xFFF get more
                                // digits.
                                paramInfoData.No = LCurrentParamList[i].ParameterId.ToString("X3");
                                // While lngconvertflg is set, the value text comes from
                                // ltmpParamvalue instead of the raw value read from the drive.
                                if (lngconvertflg)
                                {
                                    paramInfoData.Value = ltmpParamvalue.ToString();
                                }
                                else
                                {
                                    paramInfoData.Value = paramValList[i].Value.ToString();
                                }

                                paramInfoData.Size = LCurrentParamList[i].Size.ToString();
                                // Every entry written on this path carries BTOFlag "0".
                                paramInfoData.BTOFlag = "0";
                                retList.Add(paramInfoData);
                            }
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// MPE読出時の単位に戻す
        /// </summary>
        /// <param name="value">戻す値</param>
        /// <param name="paramId">パラメータID</param>
        private void CommonPrmUnitConvertForMPE(ref uint value, uint paramId)
        {

            // Integer division truncates. Example: 12345 for ID 2754 becomes 123, and 12345 for ID
            // 2756 becomes 1234. Any other ID is left unchanged.
            switch (paramId)
            {
                case 2754:
                case 2758:
                case 2762:
                case 2820:
                    value = value / 100;
                    break;

                case 2756:
                    value = value / 10;
                    break;
            }
        }

        /// <summary>
        /// MPE読出時の現在値データを読み込む
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramIDList"></param>
        /// <param name="valueInfo"></param>
        /// <returns></returns>
        private long Mpfnc_ReadServoValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Starts at eERROR, so an empty ID list returns failure and leaves valueInfo
            // untouched. The caller's length check then never reads it.
            long funcRetVal = (int)CommonParameterConst.eYFUNC_RET.eERROR;
            uint ErrorCode = 0;
            EvlavanServoMONITOR_STATUS status;
            EvlavanServoPRMVALUEINFO[] initialInfoArray;
            int paramCount = 0;
            int idx = 0;
            ushort processContinue = 1;
            ushort cycleCount = 0;
            IntPtr begeinPtr;
            begeinPtr = IntPtr.Zero;
            IntPtr endPtr;
            endPtr = IntPtr.Zero;


            paramCount = paramIDList.Length;
            if (paramCount < 1)
            {
                return funcRetVal;
            }

            status = new EvlavanServoMONITOR_STATUS();

            initialInfoArray = new EvlavanServoPRMVALUEINFO[paramCount];
            for (int i = 0; i < paramCount; i++)
            {
                initialInfoArray[i] = new EvlavanServoPRMVALUEINFO();
            }

            //パラメータ値の読み込み
            funcRetVal = this._functionServo.YeGetPrmValueBatchIF(compornentId, 36151, 0, 0, (ushort)paramCount, ref paramIDList, ref begeinPtr, ref endPtr);
            // A failed start records the drive error but still falls through to the copy and
            // counting steps, with status left as the fresh object created above.
            if(funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
            {
                this._functionServo.YeGetLastErrorIF(ref ErrorCode);
                this._errorService.SetError(compornentId, ErrorCode);
            }
            else
            {
                while (processContinue == 1)
                {

                    status = null;
                    status = new EvlavanServoMONITOR_STATUS();

                    //読込の完了状態を取得
                    funcRetVal = this._functionServo.YeGetPrmValueBatchCompleteIF(compornentId, 36151, ref status, ref cycleCount);

                    if (funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
                    {
                        processContinue = 0;
                        funcRetVal = -2;
                        this._functionServo.YeGetLastErrorIF(ref ErrorCode);
                        this._errorService.SetError(compornentId, ErrorCode);
                        break;
                    }

                    switch(status.execute_status)
                    {
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_NOT_COMPLETION_YET:        //サーボからのデータがまだこのエリアに来ていない
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_NORMAL:          //今回のリクエスト対象のサーボからのデータが来た
                            processContinue = 1;
                            break;                                          
                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_ABNORMAL:        //サーボからのデータは来ないことが確定(サーボがオフライン等)
                            processContinue = 0;
                            break;

                        case (uint)CommonParameterConst.eEXECUTE_STATUS.STATUS_REQUEST_ABNORMAL:           //リクエスト情報にエラーがある
                        default:
                            processContinue = 0;
                            funcRetVal = (int)CommonParameterConst.eYFUNC_RET.eERROR;
                            // Besides returning eERROR, a request error or unknown status is
                            // recorded against the component as a communication status error, cast
                            // to ExcutiveStatus.
                            this._errorService.SetCommStatusError(compornentId, (ExcutiveStatus)status.execute_status);
                            break;
                    }
                }
            }

            this._functionServo.YeGetPrmValueBatchCopyIF(begeinPtr, endPtr, ref initialInfoArray);

            idx = 0;
            // Abnormal completion keeps all entries. Otherwise the count stops at the first ID
            // equal to status.data, as in the initial-value reader.
            if (status.execute_status == (int)CommonParameterConst.eEXECUTE_STATUS.STATUS_COMPLETION_ABNORMAL)
            {
                idx = paramCount;
            }
            else
            {
                for (int i = 0; i < paramCount; i++)
                {
                    if (paramIDList[i] == status.data)
                    {
                        break;
                    }
                    idx++;
                }
            }

            valueInfo = new ItemParameterServoValue[idx];
            for (int i = 0; i < idx; i++)
            {
                valueInfo[i] = new ItemParameterServoValue(paramIDList[i], initialInfoArray[i]);
            }

            return funcRetVal;
        }
        #endregion

        #region UsrsFileImport

        /// <summary>
        /// ユーザーズファイルからデバイスに出力するパラメータのリストを取得します。
        /// </summary>
        /// <param name="in_unAxisCompId">対象コンポーネントID</param>
        /// <param name="filePath">ユーザーズファイルパス</param>
        /// <returns>送信予定のパラメータリスト</returns>
        public IList<ItemParameterEditValue> Mpfnc_GetAxisParameterEditlist(uint in_unAxisCompId,string filePath)
        {
            // Stays null when reading the file's parameter data fails. Otherwise it becomes the
            // filtered, sorted list below.
            List<ItemParameterEditValue> paramList = null;
            List<UsrsFileData> readData;
            IOrderedEnumerable<ItemParameterEditValue> readParamList;

            //All0Valueをセット
            foreach (var readParam in from param in this.AxisEditDict.Keys
                                      where this.AxisEditDict[param] == in_unAxisCompId
                                      orderby param.ParameterId
                                      select param)
            {
                //送信値

                readParam.AxisVal = (uint)readParam.InitialValue;
            }

            var filRet = this._fileService.ReadFileData(filePath, out readData);
            // Whether the file read succeeded is not checked here. Mpfnc_ReadUsrsFileParamData
            // receives readData either way and decides success.
            if (!Mpfnc_ReadUsrsFileParamData(readData, in_unAxisCompId))
            {
                // 読み込み失敗 ユーザーズファイルから軸情報と軸名称を取得
                string strFileName = Path.GetFileName(filePath);
                // The warning shows only the file name, not the full path, inserted into the
                // MB_WARN_FILE_NOTOPEN resource text.
                string resourceMessage = String.Format(this._resourceService.GetResourceString(this._resxName, "MB_WARN_FILE_NOTOPEN"), strFileName);
                _ = this._msgboxService.ShowMsg(resourceMessage, MessageBoxButtons.OK,
                                            MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else
            {
                //パラメータIdで名称順に整列
                readParamList = from readParam in this.AxisEditDict.Keys
                                where this.AxisEditDict[readParam] == in_unAxisCompId && string.Equals(readParam.NibbleContent, string.Empty)
                                orderby readParam.ParameterId
                                select readParam;

                // A LINQ query is never null, so a successful read always returns a list, which
                // can be empty.
                if (null != readParamList)
                {
                    paramList = new List<ItemParameterEditValue>(readParamList);
                }
            }

            return paramList;
        }
        #endregion

        /// <summary>
        /// 軸情報に基準単位名と単位の格納
        /// </summary>
        /// <param name="e"></param>
        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
        {
            short in_nCirNo = e.nCirNo;
            short in_Station = e.nStationNo;
            short in_DecimalPos = e.nDecimalPos;
            float in_Formula = e.fltFormula;
            string in_unit = e.strUnit;

            uint componentId = DEF_OPTIONCARD_NONE;
            bool unitBaseChange = false;

            // The component is looked up from the event's circuit number and station. A result of
            // DEF_OPTIONCARD_NONE makes the whole method do nothing.
            componentId = this._interprocComService.GetAxisCompId(in_nCirNo, in_Station);

            if (componentId != DEF_OPTIONCARD_NONE)
            {
                // A zero formula is stored as 1 and sets unitBaseChange. In that case only Formula
                // is updated, and the converted unit name, multiplier and text keep their old
                // values.
                if (in_Formula == 0)
                {
                    in_Formula = 1;
                    unitBaseChange = true;
                }

                if (null != this.AxisEditDict && this.AxisEditDict.ContainsValue(componentId))
                {
                    // Only parameters of this component with RefUnitFlg set are updated.
                    var EditParamlist = from param in this.AxisEditDict.Keys
                                        where this.AxisEditDict[param] == componentId && param.RefUnitFlg == true
                                        select param;
                    if (null != EditParamlist && EditParamlist.Count() > 0)
                    {
                        // The decimal position is used by magnitude, so -2 and 2 both scale by
                        // 0.01.
                        if (in_DecimalPos < 0)
                        {
                            in_DecimalPos *= -1;
                        }

                        foreach (var param in EditParamlist)
                        {
                            var baseName = param.RefUnitBaseName;
                            param.Formula = in_Formula;
                            if (!unitBaseChange)
                            {
                                param.UnitName_Conversion = param.UnitName.Replace(baseName, in_unit);
                                // Example: UnitMultiplier 1 with decimal position 2 gives 1 × 0.1²
                                // = 0.01. A decimal position of 0 keeps the multiplier as it is.
                                param.UnitMultiplier_Conversion = (float)(param.UnitMultiplier * (in_DecimalPos == 0 ? 1 : Math.Pow(0.1, in_DecimalPos)));
                                // Trailing zeros are trimmed from the decimal text, so 0.0100
                                // becomes "0.01". A whole value such as 10 keeps its zeros, because
                                // only text with a decimal separator is trimmed.
                                string multiplierText = ((decimal)param.UnitMultiplier_Conversion).ToString();
                                if (multiplierText.Contains(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
                                {
                                    multiplierText = multiplierText.TrimEnd('0');
                                }
                                // The displayed unit is the trimmed multiplier text followed by
                                // the converted unit name.
                                param.Unit_Conversion = multiplierText + param.UnitName_Conversion;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 軸情報に自動リフレクションの有無の格納
        /// </summary>
        /// <param name="e"></param>
        public void UpdateAutoRefParamInfo(UpdateAutoRefParamInfoEventArgs e)
        {

            short in_nCirNo = e.nCirNo;
            short in_Station = e.nStationNo;
            bool in_AutoRefEnbFlg = e.bAutoRefEnb;

            uint componentId = DEF_OPTIONCARD_NONE;

            ItemParameterEditValue editParam;

            List<uint> autoRefParamList = e.ParamIdList;

            // An unresolved circuit and station leaves every parameter unchanged.
            componentId = this._interprocComService.GetAxisCompId(in_nCirNo, in_Station);

            //リフレクション情報更新
            if (componentId != DEF_OPTIONCARD_NONE)
            {
                // IDs with no matching parameter for this component are skipped. Every match gets
                // the event's AutoReflectionFlg value.
                foreach (uint autoRefParamId in autoRefParamList)
                {
                    editParam = this.GetParameterInfo(componentId, autoRefParamId);
                    if (null != editParam)
                    {
                        editParam.AutoReflectionFlg = in_AutoRefEnbFlg;
                    }
                }
            }
        }

        /// <summary>
        /// パラメータ比較用のサーボ値を読み込む
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="filePath"></param>
        /// <param name="compControllerParamInfo"></param>
        /// <returns></returns>
        public long ReadCompareControllerParam(uint compornentId, string filePath, ref List<ItemParameterEditValue> compControllerParamInfo)
        {
            // Returns success on every path, because lngRetCode is never reassigned. Results are
            // only appended to compControllerParamInfo, which the caller must supply non-null and
            // which this method does not clear.
            long lngRetCode = (int)CommonParameterConst.eYFUNC_RET.eSUCCESS;
            List<UsrsFileData> readData;
            var fileret = this._fileService.ReadFileData(filePath, out readData);
            uint paramId = 0;
            uint sendVal = 0;

            // Entries are taken from the list found under the key that GetAxisKey builds from 0
            // and "UserPrm". If that key is missing, nothing is added.
            string axisKey = this._fileService.GetAxisKey(0, "UserPrm");

            IList<UsrsFileData> fileDatas = this._fileService.GetValueList(axisKey, readData);

            if (fileDatas != null)
            {
                foreach (UsrsFileData fileData in fileDatas)
                {
                    // The first value is the parameter ID in hex, so "1A3" is read as 0x1A3. Lines
                    // that do not parse, or IDs with no parameter for this component, are skipped.
                    if (uint.TryParse(fileData.Value[0], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out paramId))
                    {
                        ItemParameterEditValue paramInfo = GetParameterInfo(compornentId, paramId);
                        if (null != paramInfo)
                        {
                            // The file value is parsed using the parameter's DispType and Size.
                            // Text that does not parse is compared as 0.
                            if (!ParameterCommon.TryParse_ParamVal_Round(fileData.Value[1], paramInfo.DispType, paramInfo.Size, out sendVal))
                                sendVal = 0;

                            // The copy carries the parameter's definition fields, with EditFlg
                            // cleared and the file value placed in AxisVal, so the shared
                            // parameter objects are not changed.
                            ItemParameterEditValue compControllerParam = new ItemParameterEditValue();
                            compControllerParam.CompornentId        = paramInfo.CompornentId;
                            compControllerParam.ParameterId         = paramInfo.ParameterId;
                            compControllerParam.ClassFlg            = paramInfo.ClassFlg;
                            compControllerParam.ClassNo             = paramInfo.ClassNo;
                            compControllerParam.ClassPos            = paramInfo.ClassPos;
                            compControllerParam.NibbleDataId        = paramInfo.NibbleDataId;
                            compControllerParam.ClassNibbleContent  = paramInfo.ClassNibbleContent;
                            compControllerParam.DecDataId           = paramInfo.DecDataId;
                            compControllerParam.DecdataNum          = paramInfo.DecdataNum;
                            compControllerParam.ClassDecContent     = paramInfo.ClassDecContent;
                            compControllerParam.Size                = paramInfo.Size;
                            compControllerParam.Unit                = paramInfo.Unit;
                            compControllerParam.EditType            = paramInfo.EditType;
                            compControllerParam.DispType            = paramInfo.DispType;
                            compControllerParam.EditFlg             = false;
                            compControllerParam.AxisVal             = sendVal;
                            compControllerParamInfo.Add(compControllerParam);

                            // Bit-type parameters also add one entry per nibble item. Each item's
                            // value is cut out of the same file value using its Size and ClassPos.
                            if (paramInfo.DispType == (int)CommonParameterConst.eDATA_TYPE.DATA_TYPE_BIT)
                            {
                                IList<ItemParameterEditValue> nibbleInfoList = GetNibbleInfoList(compornentId, paramId);
                                foreach (ItemParameterEditValue nibbleParam in nibbleInfoList)
                                {
                                    ItemParameterEditValue compControllerNibbleParam = new ItemParameterEditValue();
                                    compControllerNibbleParam.CompornentId = nibbleParam.CompornentId;
                                    compControllerNibbleParam.ParameterId = nibbleParam.ParameterId;
                                    compControllerNibbleParam.ClassFlg = nibbleParam.ClassFlg;
                                    compControllerNibbleParam.ClassNo = nibbleParam.ClassNo;
                                    compControllerNibbleParam.ClassPos = nibbleParam.ClassPos;
                                    compControllerNibbleParam.NibbleDataId = nibbleParam.NibbleDataId;
                                    compControllerNibbleParam.ClassNibbleContent = nibbleParam.ClassNibbleContent;
                                    compControllerNibbleParam.DecDataId = nibbleParam.DecDataId;
                                    compControllerNibbleParam.DecdataNum = nibbleParam.DecdataNum;
                                    compControllerNibbleParam.ClassDecContent = nibbleParam.ClassDecContent;
                                    compControllerNibbleParam.Size = nibbleParam.Size;
                                    compControllerNibbleParam.Unit = nibbleParam.Unit;
                                    compControllerNibbleParam.EditType = nibbleParam.EditType;
                                    compControllerNibbleParam.DispType = nibbleParam.DispType;
                                    compControllerNibbleParam.EditFlg = false;

                                    // Hex-type items take a nibble-wide slice of the value, and
                                    // bit-type items take single bits. Both are positioned by
                                    // ClassPos.
                                    if (!ParameterCommon.CHECK_BitType(nibbleParam.EditType))
                                    {
                                        //16進数型
                                        uint lngWork = ParameterCommon.GET_nibbleValue(sendVal, nibbleParam.Size, nibbleParam.ClassPos);
                                        compControllerNibbleParam.AxisVal = lngWork;
                                    }
                                    else
                                    {
                                        //2進数型
                                        uint lngWork = ParameterCommon.GET_bitValue(sendVal, nibbleParam.Size, nibbleParam.ClassPos);
                                        compControllerNibbleParam.AxisVal = lngWork;
                                    }
                                    compControllerParamInfo.Add(compControllerNibbleParam);
                                }
                            }
                        }
                    }
                }
            }

            return lngRetCode;
        }

        /// <summary>
        /// 編集パラメータをフラッシュに書き込み、書き込み要フラグを更新します。
        /// </summary>
        /// <param name="componentId">対象コンポーネントID</param>
        /// <returns></returns>
        public long FlashWriteServoEditParam(uint componentId)
        {
            // Saves to flash first. Only after that succeeds does it fetch the drive's parameter
            // IDs and clear the pending-flash flags.
            long funcRetVal = (int)CommonParameterConst.eYFUNC_RET.eSUCCESS;
            uint ErrorCode = 0;
            ushort paramCount = 0;

            //フラッシュへの保存
            funcRetVal = this._functionServo.YePrmSaveFlashIF(componentId);
            if (funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
            {
                this._functionServo.YeGetLastErrorIF(ref ErrorCode);
                this._errorService.SetError(componentId, ErrorCode);
                return funcRetVal;
            }

            //パラメータ数の取得
            funcRetVal = this._functionServo.YeGetPrmNumberIF(componentId, ref paramCount);
            if (funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
            {
                this._functionServo.YeGetLastErrorIF(ref ErrorCode);
                this._errorService.SetError(componentId, ErrorCode);
            }
            else
            {
                uint[] paramIdList = new uint[paramCount];
                funcRetVal = this._functionServo.YeGetPrmIdListIF(componentId, ref paramIdList);
                if (funcRetVal != (int)CommonParameterConst.eYFUNC_RET.eSUCCESS)
                {
                    this._functionServo.YeGetLastErrorIF(ref ErrorCode);
                    this._errorService.SetError(componentId, ErrorCode);
                }
                else
                {
                    ItemParameterEditValue editParam;
                    foreach (uint paramId in paramIdList)
                    {
                        editParam = null;
                        editParam = GetParameterInfo(componentId, paramId);
                        if (null != editParam)
                        {
                            // Only parameters that are not being edited have NeedFlashFlg cleared.
                            // Entries with EditFlg set keep it.
                            if (!editParam.EditFlg && editParam.NeedFlashFlg)
                            {
                                editParam.NeedFlashFlg = false;
                            }

                            // For bit-type parameters, each nibble item follows the same rule as
                            // its parent, based on its own EditFlg.
                            if (editParam.DispType == (int)CommonParameterConst.eDATA_TYPE.DATA_TYPE_BIT)
                            {
                                foreach (ItemParameterEditValue nibbleParam in GetNibbleInfoList(componentId, paramId))
                                {
                                    if (!nibbleParam.EditFlg && nibbleParam.NeedFlashFlg)
                                    {
                                        nibbleParam.NeedFlashFlg = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A failed flash save returns its code at once; otherwise the return value reflects
            // the last drive call, the ID-list fetch or the count.
            return funcRetVal;
        }

        #endregion
    }
}
