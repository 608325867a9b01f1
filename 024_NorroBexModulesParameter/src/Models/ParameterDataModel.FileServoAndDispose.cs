/*
 * Imports servo parameter files into the component tree, builds the editable parameter list for an
 * imported axis, writes parameter batches through the safety option, and tears imported components
 * down again. AddFileServoWithFile reads the file and creates a servo component with one child per
 * axis. It then connects the servo and opens a user-parameter session on each child;
 * RemoveComponentImportFileServo closes those sessions and removes the components when a step
 * fails. GetImportFileParameterHeader reads the same file again for each axis and collects the
 * parameter IDs listed there, and CreateImportParamInfo turns them into entries in the shared
 * AxisParaKeyDict and AxisEditDict. The smaller members check connections, hold the current UCS7
 * file data and release the shared collections on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Models
{
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region メソッド

        /// <summary>
        /// [安全系で全軸のパラメータ書き込み処理]
        /// </summary>
        /// <param name="paramIDList">対象パラメータID配列</param>
        /// <param name="valueInfo">パラメータ値情報パラメータ</param>
        /// <param name="Status">ステータス</param>
        /// <param name="sServoNm">サーボ名称</param>
        /// <param name="writeMode">書込みモード</param>
        /// <returns>正常終了コード</returns>
        private long WriteSafetyServoValue_ALLAXIS(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo, ref EvlavanServoMONITOR_STATUS Status, string sServoNm, ushort writeMode)
        {
            // Starts at 1, so an empty ID list returns 1 without touching the device. Later it
            // carries the batch result, the last completion result, -1 for a reported status
            // error, or -2 for a failed completion call.
            long ret = 1;
            uint errCode = 0;

            // Controls the completion poll: any nonzero value asks for another pass and 0 ends it.
            ushort procfunc_function = 1;
            ushort progress = 0;
            IntPtr WritePbloffline = new IntPtr();
            IntPtr WriteErrprmlist = new IntPtr();
            ItemParameterEditValue paraminfo = null;
            // The list length sets the size of the value array, the count passed to the batch call
            // and the progress maximum.
            int iWlen = paramIDList.Length;

            if (iWlen < 1)
            {
                return ret;
            }

            // Status is replaced before any device call, so the caller never sees a status left
            // from an earlier write, even when the batch call fails.
            Status = new EvlavanServoMONITOR_STATUS();
            EvlavanServoPRMVALUEINFO[] nValue = new EvlavanServoPRMVALUEINFO[iWlen];
            for (int i = 0; i < iWlen; i++)
            {
                nValue[i] = new EvlavanServoPRMVALUEINFO();
                // Each value entry takes the currently held value for the parameter ID at the same
                // index, so values and IDs stay aligned for the batch call.
                nValue[i].lValue = GetAxisVal(compornentId, paramIDList[i]);
            }

            // Resets the progress display to 0 of iWlen for this axis before the write begins.
            _pwService.ParamCountValue(0);
            _pwService.SetParamMaxCount(iWlen);
            _pwService.StartAxisID(compornentId);
            // The first parameter is shown as "UserConstant:ParameterName" while the batch is
            // handed over.
            paraminfo = GetParameterInfo(compornentId, paramIDList[0]);
            _pwService.StartParamName(string.Format("{0}:{1}", paraminfo.UserConstant, paraminfo.ParameterName));

            // Passes the whole list to the safety option in one call. A cancel result skips both
            // the polling and the error recording and is returned as it is.
            ret = _functionServo.YeSafetyOptionSetPrmValueBatchIF(compornentId, 0, (ushort)iWlen, ref paramIDList, ref nValue,
                                                                 ref WritePbloffline, ref WriteErrprmlist);
            if (ret != SAFETY_CANCEL)
            {
                if (ret == ParameterCommon.YECOMP_SUCCESS)
                {
                    do
                    {
                        // Each pass asks whether the batch has finished and how many parameters
                        // are done. A cancel result here does not count as a failure and goes on
                        // to the status check.
                        ret = _functionServo.YeSafetyOptionSetPrmValueBatchCompleteIF(compornentId, ref Status, ref progress);
                        if ((ret != ParameterCommon.YECOMP_SUCCESS) && (ret != SAFETY_CANCEL))
                        {
                            // A failed completion call ends the poll, returns -2 and records the
                            // driver's last error against the component.
                            procfunc_function = 0;
                            ret = -2;
                            _functionServo.YeGetLastErrorIF(ref errCode);
                            _errorService.SetError(compornentId, errCode);

                            break;
                        }

                        switch (Status.execute_status)
                        {
                            // No error keeps the loop polling.
                            case ParameterCommon.YE_PARERR_NONE:                //00:異常なし
                                procfunc_function = 1;
                                break;
                            // While the write is in progress, progress is the number of parameters
                            // written so far and also the index of the next one. For example,
                            // progress 3 of 10 shows 3 and names paramIDList[3]. The bound check
                            // stops the lookup once progress reaches the list length.
                            case ParameterCommon.YE_PARERR_INPROGRESS:          //01:処理進行中
                                if (0 < progress)
                                {
                                    _pwService.ParamCountValue(progress);
                                    if (progress < paramIDList.Length)
                                    {
                                        // Updates the name shown in the progress display to the
                                        // parameter now being written.
                                        paraminfo = GetParameterInfo(compornentId, paramIDList[progress]);
                                        _pwService.StartParamName(string.Format("{0}:{1}", paraminfo.UserConstant, paraminfo.ParameterName));
                                    }
                                }
                                procfunc_function = 1;
                                break;
                            // This status ends the loop, and ret keeps the result of the last
                            // completion call.
                            case ParameterCommon.YE_PARERR_PROGRESS_WAIT:       //02:処理進行中（完了待ち）
                                if (0 < progress)
                                {
                                    _pwService.ParamCountValue(progress);
                                }
                                procfunc_function = 0;
                                break;
                            // Any other status is an error: the message is shown, the poll ends
                            // and -1 is returned.
                            default:
                                {
                                    bool bVisibleTanject = true;
                                    if (2 == writeMode)
                                    {
                                        bVisibleTanject = false;
                                    }
                                    // Write mode 2 passes false for bVisibleTanject, and every
                                    // other mode passes true.
                                    ShowServoSafetyWriteErrorMessage(compornentId, Status, sServoNm, bVisibleTanject);

                                    procfunc_function = 0;
                                    ret = -1;
                                }
                                break;
                        }
                    } while (procfunc_function != 0);   //同期通信中
                }
                else
                {
                    // The batch call itself failed with a result other than cancel. That result is
                    // returned, and the driver's last error is recorded for the component.
                    _functionServo.YeGetLastErrorIF(ref errCode);
                    _errorService.SetError(compornentId, errCode);
                }
            }

            return ret;
        }

        /// <summary>
        /// 安全オプション Option側のname・valueをリバートする。
        /// </summary>
        /// <param name="wInfo">フォーマット情報</param>
        public void ClearSafetyOptionWriteInfo(ref UsrsFileDataInfo wInfo)
        {
            // Only entries whose nType is 2 are reset to the default option values, with nType set
            // back to 0. Other option entries stay as they are, and an empty clsOption array
            // leaves wInfo unchanged.
            for (int i = 0; i < wInfo.ServoInfo.clsOption.Length; i++)
            {
                if (wInfo.ServoInfo.clsOption[i].nType == 2)
                {
                    wInfo.ServoInfo.clsOption[i].nType = 0;
                    wInfo.ServoInfo.clsOption[i].option = DEF_OPTIONID;
                    wInfo.ServoInfo.clsOption[i].option_str = string.Empty;
                    wInfo.ServoInfo.clsOption[i].op_y_mod = DEF_OPTIONCARD_NONE;
                    wInfo.ServoInfo.clsOption[i].op_version = DEF_OPTIONCARD_NONE;
                    wInfo.ServoInfo.clsOption[i].op_ymod_type = DEF_OPTIONCARD_NONE;
                    wInfo.ServoInfo.clsOption[i].op_ymod_version = DEF_OPTIONCARD_NONE;
                    wInfo.ServoInfo.clsOption[i].nExtension = 0;
                    wInfo.ServoInfo.clsOption[i].op_support = 0;

                }
            }
        }

        /// <summary>
        /// ファイルからサーボコンポーネントと、そのサーボコンポーネントの子以下にある軸コンポーネントを作る
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="nParentID">サーボコンポーネント ID</param>
        /// <param name="bCoopYMW7">YMW7連携フラグ</param>
        /// <returns>処理状況</returns>
        public bool AddFileServoWithFile(string sFilePath, ref uint nParentID, bool bCoopYMW7)
        {
            // Stays false on every early return and failure path. It turns true only after the
            // connection succeeds and at least one axis child exists.
            bool bSucceeded = false;
            List<UsrsFileData> ParamInfo0 = null;
            UsrsFileDataInfo dataInfo;
            // Passed by reference to Connect, which may update it; nothing here reads it
            // afterwards.
            bool isOfflineMode = false;   // [Online=0,Offline=1]
            ComponentInfo[] compInfo = null;

            // ファイル読み込み
            if (_fileService.ReadFileData(sFilePath, out ParamInfo0))
            {
                // A file rejected by CheckUnSupported can still be opened if the user answers Yes.
                // No is the default button, and any answer other than Yes stops the import before
                // anything is created.
                if (!CheckUnSupported(ParamInfo0))
                {
                    string ids = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    if (_msgboxService.ShowMsg(ids, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return bSucceeded;
                    }
                }
                // ファイル情報取得
                if (!_fileService.GetFileDataInfo(ParamInfo0, out dataInfo) || (dataInfo.AxisInfoList.Count < 1))
                {
                    // Reached when the parsed data cannot be turned into file info or lists no
                    // axes. The short-circuit means AxisInfoList is read only after
                    // GetFileDataInfo succeeds.
                    string ids = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                    _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return bSucceeded;
                }

                if (!_functionProject.CheckAddComponentNum(dataInfo.AxisInfoList.Count))
                {
                    // The capacity check uses the axis count, and the message shows the total
                    // capacity reported by the component service.
                    string ids = string.Format(_resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_MAX_NG_EXP"), _componentService.GetComponentCapacity());
                    _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return bSucceeded;
                }

                // パラメータが空ならば、その旨のメッセージを出して追加はしない
                if (dataInfo.ParameterList[0].Count == 0) {
                    // Only the first parameter list is checked. If it is empty, no component is
                    // created, false is returned, and the message chosen by bCoopYMW7 shows the
                    // full file path.
                    string ids1 = bCoopYMW7
                        ? _resourceService.GetResourceString(_resxName, "MB_WARN_FILE_NOTOPEN_YMW7")
                        : _resourceService.GetResourceString(_resxName, "MB_WARN_FILE_NOTOPEN");
                    string ids = string.Format(ids1, sFilePath);
                    _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                } else {
                    // 軸情報取得
                    compInfo = new ComponentInfo[dataInfo.AxisInfoList.Count];

                    for (int i = 0; i < dataInfo.AxisInfoList.Count; i++)
                    {
                        // Each axis starts from a clone of the file's servo info. It then takes
                        // its own control type from the axis list and its position in the file as
                        // exaddr, for example 0, 1 and 2 for three axes.
                        compInfo[i] = new ComponentInfo();
                        compInfo[i].MDLConInfo.AxisInfo = (EvlavanServoAXIS_INFO)dataInfo.ServoInfo.Clone();
                        compInfo[i].MDLConInfo.AxisInfo.sv_control_type = dataInfo.AxisInfoList[i].sv_control_type;
                        compInfo[i].MDLConInfo.AxisInfo.exaddr = (ushort)i;
                    }

                    // The servo component is added with uint.MaxValue as its parent argument and
                    // takes the first axis's info. From here on nParentID holds this ID for the
                    // caller, even if a later step removes the component again.
                    nParentID = _componentService.AddComponent(uint.MaxValue);
                    _componentService.SetComponentComponentInfo(nParentID, compInfo[0]);

                    // 複数軸時対応
                    for (int i = 0; i < compInfo.Length; i++)
                    {
                        // Every axis, including the first, becomes a child of the servo component,
                        // so three axes give three children plus the parent.
                        uint nAddID = _componentService.AddComponent(nParentID);
                        _componentService.SetComponentComponentInfo(nAddID, compInfo[i]);
                    }

                    // Connects the new servo component. Any nonzero code undoes the whole import
                    // through RemoveComponentImportFileServo.
                    uint connectErrCode = _functionConnect.Connect(false, nParentID, false, ref isOfflineMode, true, false);

                    if (connectErrCode == 0x2BFF0844)
                    {
                        // One specific connect code selects the not-supported message, with the
                        // bCoopYMW7 variant, instead of the general import error.
                        string ids = bCoopYMW7
                            ? _resourceService.GetResourceString(_resxName, "MB_ERR_NOSUPPORT_NODEFINE_EXP")
                            : _resourceService.GetResourceString(_resxName, "MB_ERR_NOSUPPORT_EXP");
                        _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        // Removing here also ends the children's sessions and disconnects the
                        // servo, before anything was begun on them.
                        RemoveComponentImportFileServo(nParentID);
                    }
                    else if (connectErrCode != 0)
                    {
                        string ids = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        RemoveComponentImportFileServo(nParentID);
                    }
                    else
                    {
                        // サーボコンポーネントの下にあるコンポーネントのID取得
                        List<uint> lstCompAxisID = _componentService.GetComponentList(nParentID);

                        // 最低１つのコンポーネントと接続する必要がある
                        if (lstCompAxisID.Count > 0)
                        {
                            // Each child gets YeUserPrmBeginIF here.
                            // RemoveComponentImportFileServo pairs this with YeUserPrmEndIF when
                            // the servo is removed.
                            foreach (uint nCompAxisID in lstCompAxisID)
                            {
                                _functionServo.YeUserPrmBeginIF(nCompAxisID);
                            }
                            bSucceeded = true;
                        }
                        else
                        {
                            // 軸が無い場合は削除する
                            RemoveComponentImportFileServo(nParentID);
                        }
                    }
                }
            }
            else
            {
                // The file could not be read at all, so nothing was created and nothing needs
                // removing.
                string ids = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return bSucceeded;
        }

        /// <summary>
        /// パラメータ情報一覧のコンポーネントヘッダーを取得する。（インポートファイル用）
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="bDataCreate">データ作成(有/無)</param>
        /// <param name="bCoopYMW7">YMW7連携フラグ</param>
        /// <returns>serverInfoクラス</returns>
        public ItemParameterHeader GetImportFileParameterHeader(uint compornentId, string filePath, bool bDataCreate, bool bCoopYMW7)
        {
            // Builds the header for one imported axis. Without bDataCreate, only IDs, names and
            // flags are filled and the file is not read.
            ItemParameterHeader axisInfo = new ItemParameterHeader();

            axisInfo.CompornentId = compornentId;

            // The servo ID is the axis component's parent, as created by AddFileServoWithFile.
            uint id = _componentService.GetComponentParentID(compornentId);
            axisInfo.ServoId = id;

            string sServoNm = string.Empty;
            if (_productInfoService.GetDispServoName(id, ref sServoNm))
            {
                string s = _resourceService.GetResourceString(_resxName, "IMPORTFILE_HEADNAME");
                // Every "0000" in the display name is replaced by the import-file label from
                // resources. If no display name is found, ServoNm keeps its default.
                axisInfo.ServoNm = sServoNm.Replace("0000", s);
            }

            string sAxisNm = string.Empty;
            if (GetAxisName(compornentId, ref sAxisNm))
            {
                axisInfo.AxisNm = sAxisNm;
            }
            // Imported axes are always marked offline, and this false flag is also what the
            // file-based readers below receive.
            axisInfo.OnFlg = false; // オンライン、オフラインフラグ
            axisInfo.IsImportAxis = true;

            if (bDataCreate == true)
            {
                // Access level is read for the servo ID, while BTO info and comments are read for
                // the axis ID. The access level later filters which parameters
                // CreateImportParamInfo keeps.
                axisInfo.AccessLevel = ReadAccessLevel(id, axisInfo.OnFlg, filePath);
                axisInfo.ProjectSaveFlg = false;    // プロジェクト保存フラグ
                axisInfo.BTO_Info = ReadBTOInfo(compornentId, axisInfo.OnFlg, filePath);
                axisInfo.AxisComments = ReadAxisComents(compornentId, axisInfo.OnFlg, filePath);
                // The axis's position among its parent's children selects which axis section of
                // the file is read; for the second child the index is 1. FindIndex gives -1 when
                // the ID is absent, and the unchecked cast turns that into 65535.
                int axisIndex = _componentService.GetComponentList(id).FindIndex((uint x) => { return (x == compornentId); });    // コンポーネント追加順番
                List<UsrsFileData> ParamInfo;
                // The file is read again for this axis, and the result flag is not checked.
                _fileService.ReadFileData(filePath, out ParamInfo);
                // Only the IDs listed for this axis are returned, capped by that axis's stored
                // count.
                List<string> listSParamId = GetReadImportFileParamID(ParamInfo, (ushort)axisIndex); // パラメータIDリストを取得

                // パラメータがなかったらメッセージ
                if (listSParamId.Count == 0)
                {
                    // Only the file name, not the full path, is shown here, with no icon. The
                    // header is still built and returned.
                    string fileName0 = Path.GetFileName(filePath);
                    string ids1 = bCoopYMW7
                        ? _resourceService.GetResourceString(_resxName, "MB_WARN_FILE_NOTOPEN_YMW7")
                        : _resourceService.GetResourceString(_resxName, "MB_WARN_FILE_NOTOPEN");
                    string ids = string.Format(ids1, fileName0);
                    _msgboxService.ShowMsg(ids, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }

                // Runs even for an empty ID list, in which case no parameter entry matches and the
                // dictionaries gain nothing for this axis.
                CreateImportParamInfo(ref axisInfo, listSParamId);    // パラメータ情報作成
            }

            return axisInfo;
        }

        /// <summary>
        /// サーボコンポーネント以下にある軸コンポーネントを削除する
        /// </summary>
        /// <param name="servoCompId">サーボコンポーネント ID</param>
        public void RemoveComponentImportFileServo(uint servoCompId)
        {
            // サーボコンポーネントに含まれる軸コンポーネント
            foreach (uint nAxisCompId in _componentService.GetComponentList(servoCompId))
            {
                // Closes each axis's user-parameter session and clears its errors before the servo
                // itself is disconnected and removed.
                _functionServo.YeUserPrmEndIF(nAxisCompId);
                _errorService.DeleteAll(nAxisCompId);
            }
            // The servo component's own errors are cleared as well, so nothing recorded for the
            // removed IDs stays behind.
            _errorService.DeleteAll(servoCompId);

            // A disconnect failure is recorded without a component ID, and the servo component is
            // removed regardless.
            uint rep = _functionConnect.Disconnect(servoCompId);
            if (rep != 0)
            {
                _errorService.SetError(rep);
            }
            _componentService.RemoveComponent(servoCompId);
        }

        /// <summary>
        /// インポートファイルに記載されているパラメータIDを取得する
        /// </summary>
        /// <param name="readData">読み込みデータ</param>
        /// <param name="axisIndex">軸インデックス</param>
        /// <returns>パラメータIDリスト</returns>
        private List<string> GetReadImportFileParamID(List<UsrsFileData> readData, ushort axisIndex)
        {
            // Returns an empty list when the axis has no UserPrm entries or no UserPrmCnt entry,
            // or when its count is not an unsigned integer.
            List<string> listSParamIdImport = new List<string>();   // ファイルを読み込んでパラメータID保存リスト

            // Keys are built per axis, so axis 1 reads only its own UserPrm list and count.
            string key0 = _fileService.GetAxisKey(axisIndex, "UserPrm");
            IList<UsrsFileData> listParam = _fileService.GetValueList(key0, readData);

            if (listParam != null)
            {
                string key1 = _fileService.GetAxisKey(axisIndex, "UserPrmCnt");
                var resultSdataCnt = _fileService.GetValue(key1, readData);

                if (resultSdataCnt != null)
                {
                    uint paramCount = 0;

                    // Only the first value of the count entry is parsed.
                    if (uint.TryParse(resultSdataCnt[0], out paramCount))
                    {
                        uint read_it = 0;
                        // Takes the first value of each entry in list order and stops at the
                        // count. With a count of 3 and five entries, three IDs are returned. With
                        // fewer entries than the count, all of them are returned.
                        foreach (UsrsFileData it in listParam)
                        {
                            read_it++;
                            listSParamIdImport.Add(it.Value[0]);
                            if (read_it >= paramCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return listSParamIdImport;
        }


        /// <summary>
        /// パラメータ情報作成
        /// </summary>
        /// <param name="axisInfo">軸情報</param>
        /// <param name="listSParamId">読み込んだパラメータIDリスト</param>
        /// <returns>処理結果</returns>
        private bool CreateImportParamInfo(ref ItemParameterHeader axisInfo, List<string> listSParamId)
        {
            // Stays false when any driver query before the per-parameter loop fails, and when no
            // parameter info could be read at all. Each of these failures records the driver's
            // last error.
            bool ret = false;

            uint error = 0;
            uint compId = axisInfo.CompornentId;

            ushort wParamNumber = 0;
            // The number of parameters the driver reports for this axis sets the size of the ID
            // array that the next call fills.
            if (_functionServo.YeGetPrmNumberIF(compId, ref wParamNumber) != ParameterCommon.YECOMP_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref error);
                _errorService.SetError(compId, error);
                return ret;
            }

            // The array is passed by reference, so the driver fills this exact list of
            // wParamNumber IDs.
            uint[] paramIdList = new uint[wParamNumber];
            if (_functionServo.YeGetPrmIdListIF(compId, ref paramIdList) != ParameterCommon.YECOMP_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref error);
                _errorService.SetError(compId, error);
                return ret;
            }

            EvlavanServoPRMINFO[] nRefUnitParaminfo = null;
            string sRefStandardUnit = string.Empty;
            bool bCheckFlash = false;
            // Reference-unit data is fetched only in Inspection mode. In other modes
            // nRefUnitParaminfo stays null and every RefUnitFlg stays false.
            if (_interprocComService.AppExecMode == AppExecMode.Inspection)
            {
                ushort wRefUnitParamInfoNum = 0;
                EvlavanServoAXIS_INFO axisinfo = _componentService.GetComponentAxisInfo(compId);
                // The query uses the servo and option of the axis info held for this component.
                if (_functionServo.YeGetRefUnitParamInfoNumIF(compId, axisinfo.servo, axisinfo.option, ref wRefUnitParamInfoNum) != ParameterCommon.YECOMP_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref error);
                    _errorService.SetError(compId, error);
                    return ret;
                }
                // A count of 0 leaves nRefUnitParaminfo null, the same as outside Inspection mode.
                if (wRefUnitParamInfoNum > 0)
                {
                    // 物理単位パラメータ情報を格納できるよう、領域を確保
                    nRefUnitParaminfo = new EvlavanServoPRMINFO[wRefUnitParamInfoNum];
                    // Every slot holds an object before the driver call fills the array by
                    // reference.
                    for (int i = 0; i < wRefUnitParamInfoNum; i++)
                    {
                        nRefUnitParaminfo[i] = new EvlavanServoPRMINFO();
                    }

                    // After a successful fetch, the base unit name is the smallest unit_name by
                    // string comparison among the returned entries. It becomes RefUnitBaseName for
                    // every matching parameter.
                    if (_functionServo.YeGetRefUnitParamInfoIF(compId, wRefUnitParamInfoNum, axisinfo.servo, axisinfo.option, ref nRefUnitParaminfo) != ParameterCommon.YECOMP_SUCCESS)
                    {
                        _functionServo.YeGetLastErrorIF(ref error);
                        _errorService.SetError(compId, error);
                        return ret;
                    }

                    // 基準となる単位名称を取得
                    sRefStandardUnit = nRefUnitParaminfo.Min(x => x.unit_name);
                }
            }

            // パラメータ情報を取得する
            List<EvlavanServoPRMINFO> lstul = new List<EvlavanServoPRMINFO>();
            // Reads the driver's info for each parameter in order. The first failure records the
            // error and stops the loop, keeping the entries already read.
            foreach (uint nParamId in paramIdList)
            {
                EvlavanServoPRMINFO paraminfo = null;
                paraminfo = new EvlavanServoPRMINFO();
                if (_functionServo.YeGetPrmInfoIF(compId, nParamId, ref paraminfo) != ParameterCommon.YECOMP_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref error);
                    _errorService.SetError(compId, error);
                    break;
                }
                lstul.Add(paraminfo);
            }

            // Returns true whenever at least one parameter info was read, even if none of the file
            // IDs matched.
            if (lstul.Count != 0)
            {
                List<uint> listNumberID = new List<uint>();
                foreach (string sId in listSParamId)
                {
                    uint Id = 0;
                    // A file ID that parses as hexadecimal is taken as the parameter ID directly;
                    // for example, "0105" gives 0x105, which is 261. Any other ID is looked up by
                    // prm_number.
                    if (uint.TryParse(sId, System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Id))
                    {
                        listNumberID.Add(Id);
                    }
                    else
                    {
                        // UsrsはIDではなくNumberで書かれるので、ここで置き換える
                        List<EvlavanServoPRMINFO> lstFindInfo = lstul.Where(x => x.prm_number.CompareTo(sId) == 0).ToList();
                        // The number is used only when exactly one parameter has it. No match, or
                        // several matches, drops that file entry.
                        if (lstFindInfo != null)
                        {
                            if (lstFindInfo.Count == 1)
                            {
                                listNumberID.Add(lstFindInfo[0].id);
                            }
                        }
                    }
                }

                // Entries are created in driver order, not file order, and only for parameters
                // whose ID appeared in the file.
                foreach (EvlavanServoPRMINFO paraminfo in lstul)
                {
                    // A parameter is kept only if its edit type is not 100 and it shares at least
                    // one access bit with the header. For example, access_level 0x02 with header
                    // level 0x03 is kept, while 0x04 with 0x03 is skipped.
                    if (listNumberID.Exists((x => { return (x == paraminfo.id); })))
                    {
                        // 編集種別が見える化限定以外
                        if (paraminfo.edit_type != 100)
                        {
                            // 権限内のパラメータ
                            if ((paraminfo.access_level & axisInfo.AccessLevel) != 0)
                            {
                                // Each kept parameter gets a new edit record. Unit fields are
                                // copied twice: once as the shown values and once into the
                                // _Conversion fields.
                                ItemParameterEditValue axisParaInfo = new ItemParameterEditValue();

                                axisParaInfo.CompornentId = compId;  // コンポーネント
                                axisParaInfo.ParameterId = paraminfo.id; // パラメータＩＤ
                                axisParaInfo.UserConstant = paraminfo.prm_number; // パラメータ特定番号
                                axisParaInfo.CategoryNameId = GetCategoryID(compId, paraminfo.category); // カテゴリ名称ＩＤ
                                axisParaInfo.CategoryName = paraminfo.category; // カテゴリ名称
                                axisParaInfo.ParameterName = paraminfo.prm_name; // パラメータ名
                                axisParaInfo.NibbleDataId = paraminfo.nibble_id; // ニブルデータ番号
                                axisParaInfo.DecDataId = paraminfo.decdata_id; // 詳細データ番号
                                axisParaInfo.DecdataNum = paraminfo.decdata_num; // 詳細データ数
                                axisParaInfo.NonvolatileAddress = paraminfo.nonvolatile_addr;
                                axisParaInfo.VolatileAddress = paraminfo.volatile_addr; // 揮発性メモリ番地
                                axisParaInfo.Size = paraminfo.size; // 必要領域サイズ
                                axisParaInfo.Max = paraminfo.max; // 最大値
                                axisParaInfo.Min = paraminfo.min; // 最小値
                                axisParaInfo.MaxCheck = paraminfo.max_check;
                                axisParaInfo.MinCheck = paraminfo.min_check;
                                axisParaInfo.InitialValue = paraminfo.initial_value;
                                axisParaInfo.Unit = paraminfo.unit; // パラメータ単位
                                axisParaInfo.UnitMultiplier = paraminfo.unit_multiplier; // パラメータ単位倍率
                                axisParaInfo.UnitName = paraminfo.unit_name; // パラメータ単位名称
                                axisParaInfo.EditType = paraminfo.edit_type; // パラメータ編集種別
                                axisParaInfo.DispType = paraminfo.disp_type; // 数値表示制御（0：10進　1：16進　2～9：小数点桁数）
                                axisParaInfo.UserLevel = paraminfo.user_level; // ユーザレベル
                                axisParaInfo.AccessLevel = paraminfo.access_level;
                                axisParaInfo.SvControlType = paraminfo.sv_control_type; // サーボ制御方式
                                axisParaInfo.ControlMode = paraminfo.control_mode; // 適応制御モード
                                axisParaInfo.EffectiveTiming = paraminfo.effective_timing;
                                axisParaInfo.ParameterHelp = paraminfo.help_id;
                                axisParaInfo.IsImportData = true; // インポートファイル用
                                // ボード単体書込チェック（編集種別11～16）
                                if (axisParaInfo.EditType >= 11 && axisParaInfo.EditType <= 16)
                                {
                                    // ボード単体書込
                                    axisParaInfo.Flash = 1;

                                    // A kept parameter with edit type 11 to 16 gets Flash set to 1
                                    // and makes the header's IsFlashWriteFlg true after the loop.
                                    // Edit type 12 sets it; edit type 17 does not.
                                    if (!bCheckFlash)
                                    {
                                        //フラッシュメモリ書き込みか
                                        bCheckFlash = true;
                                    }
                                }
                                axisParaInfo.RefUnitFlg = false;
                                // In Inspection mode, a parameter listed in the reference-unit
                                // data is marked with RefUnitFlg and given the common base unit
                                // name.
                                if (_interprocComService.AppExecMode == AppExecMode.Inspection)
                                {
                                    if (nRefUnitParaminfo != null)
                                    {
                                        // Matching is by parameter ID only.
                                        EvlavanServoPRMINFO refParamInfo = nRefUnitParaminfo.FirstOrDefault(x => { return (x.id == paraminfo.id); });
                                        if (refParamInfo != null)
                                        {
                                            axisParaInfo.RefUnitFlg = true;
                                            axisParaInfo.RefUnitBaseName = sRefStandardUnit;
                                        }
                                    }
                                }

                                // 単位変換用
                                axisParaInfo.Unit_Conversion = paraminfo.unit;
                                axisParaInfo.UnitMultiplier_Conversion = paraminfo.unit_multiplier;
                                axisParaInfo.UnitName_Conversion = paraminfo.unit_name;

                                {   // 選択形編集 用データ取得
                                    // Selection-type edit values fetch DecdataNum choices,
                                    // starting at DecDataId.
                                    if (ParameterCommon.CHECK_DeckType(axisParaInfo.EditType))
                                    {
                                        EvlavanServoSELECTPRMINFO[] setData = new EvlavanServoSELECTPRMINFO[axisParaInfo.DecdataNum];
                                        for (int i = 0; i < axisParaInfo.DecdataNum; i++)
                                        {
                                            setData[i] = new EvlavanServoSELECTPRMINFO();
                                        }

                                        // If that fetch fails, the error is recorded and this
                                        // parameter is skipped entirely, so it never reaches the
                                        // dictionaries or the nibble data.
                                        if (_functionServo.YeGetSelectPrmInfoIF(compId, (uint)axisParaInfo.DecdataNum, (uint)axisParaInfo.DecDataId, ref setData) != ParameterCommon.YECOMP_SUCCESS)
                                        {
                                            _functionServo.YeGetLastErrorIF(ref error);
                                            _errorService.SetError(compId, error);
                                            continue;
                                        }
                                        else
                                        {
                                            // Choices are read until the first empty description.
                                            for (int i = 0; i < setData.Length; i++)
                                            {
                                                if (string.IsNullOrEmpty(setData[i].description))
                                                {
                                                    break;
                                                }

                                                // A value that is already present keeps its first
                                                // description, so duplicate choice values do not
                                                // throw.
                                                if (!axisParaInfo.ClassDecContent.ContainsKey(setData[i].value))
                                                {
                                                    axisParaInfo.ClassDecContent.Add(setData[i].value, setData[i].description);
                                                }
                                            }
                                        }
                                    }
                                }

                                // ニブル区切りの場合
                                if (axisParaInfo.NibbleDataId > 0)
                                {
                                    // A positive NibbleDataId marks the parameter as split.
                                    // ClassNo is 0 in both branches.
                                    axisParaInfo.ClassFlg = true;  // 分割フラグ
                                    axisParaInfo.ClassNo = 0; // 分割番号
                                }
                                else
                                {
                                    axisParaInfo.ClassFlg = false;  // 分割フラグ
                                    axisParaInfo.ClassNo = 0; // 分割番号
                                }

                                axisParaInfo.EditFlg = false; // 編集フラグ

                                // 固定値格納
                                ItemParameterDispFixed contsInfo = new ItemParameterDispFixed();

                                // The fixed display data mirrors the edit record. It is stored
                                // under a key made of component, parameter, split flag, split
                                // number and unit.
                                contsInfo.ParameterId = axisParaInfo.ParameterId; // パラメータＩＤ
                                contsInfo.UserConstant = axisParaInfo.UserConstant; // パラメータ特定番号
                                contsInfo.ClassFlg = axisParaInfo.ClassFlg;  // 分割フラグ
                                contsInfo.ClassNo = axisParaInfo.ClassNo; // 分割番号
                                contsInfo.CategoryNameId = axisParaInfo.CategoryNameId; // カテゴリ名称ＩＤ
                                contsInfo.CategoryName = axisParaInfo.CategoryName; // カテゴリ名称
                                contsInfo.ParameterName = axisParaInfo.ParameterName; // パラメータ名
                                contsInfo.NibbleDataId = axisParaInfo.NibbleDataId; // ニブルデータ番号
                                contsInfo.DecDataId = axisParaInfo.DecDataId; // 詳細データ番号
                                contsInfo.DecdataNum = axisParaInfo.DecdataNum; // 詳細データ数
                                contsInfo.Size = axisParaInfo.Size; // 必要サイズ
                                contsInfo.Unit = axisParaInfo.Unit; // パラメータ単位
                                contsInfo.EditType = axisParaInfo.EditType; // パラメータ編集種別
                                contsInfo.DispType = axisParaInfo.DispType; // 数値表示制御（0：10進　1：16進　2～9：小数点桁数）

                                // Key格納
                                ItemParameterKey contsInfoKey = new ItemParameterKey();

                                contsInfoKey.CompornentId = axisParaInfo.CompornentId; // コンポーネントＩＤ
                                contsInfoKey.ParameterId = axisParaInfo.ParameterId; // パラメータＩＤ
                                contsInfoKey.ClassFlg = axisParaInfo.ClassFlg;  // 分割フラグ
                                contsInfoKey.ClassNo = axisParaInfo.ClassNo; // 分割番号
                                contsInfoKey.Unit = axisParaInfo.Unit; // パラメータ単位

                                // If an equal key is already present, its value is replaced
                                // instead of being added again, so importing the same parameter a
                                // second time overwrites the earlier fixed data.
                                if (!AxisParaKeyDict.ContainsKey(contsInfoKey))
                                {
                                    AxisParaKeyDict.Add(contsInfoKey, contsInfo); // パラメータ編集固定項目
                                }
                                else
                                {
                                    AxisParaKeyDict[contsInfoKey] = contsInfo; // パラメータ編集固定項目
                                }
                                // The edit record itself is the key here, mapped to its component
                                // ID, with the same replace-on-duplicate rule.
                                if (!AxisEditDict.ContainsKey(axisParaInfo))
                                {
                                    AxisEditDict.Add(axisParaInfo, axisParaInfo.CompornentId); // パラメータ基本情報
                                }
                                else
                                {
                                    AxisEditDict[axisParaInfo] = axisParaInfo.CompornentId; // パラメータ基本情報
                                }

                                // ニブル区切りの場合
                                if (axisParaInfo.ClassFlg)
                                {
                                    // Split parameters also get their nibble entries, built from
                                    // the same edit record and header.
                                    CreateNibbleInfo(compId, axisParaInfo, axisInfo);  // ニブル情報
                                }
                            }
                        }
                    }
                }

                // Flash
                if (bCheckFlash)
                {
                    // Set once after the loop, only when some kept parameter needed flash writing;
                    // it is never cleared here.
                    axisInfo.IsFlashWriteFlg = true;
                }

                ret = true;
            }

            return ret;

        }



        /// <summary>
        /// ProfidriveのStatusからエラーを画面表示・ログ出力
        /// </summary>
        /// <param name="compornentId">サーボコンポーネントID</param>
        /// <param name="rc">関数実行結果</param>
        /// <param name="error">エラー情報</param>
        private void SetProfidriveStatusError(uint compornentId, long rc, uint error)
        {
            // 0xFFFFFFFA ～ 0xFFFFFFFC のステータスに対してメッセージを表示する
            string id = null;

            // The offset from 0xFFFFFFFA picks the case. An rc of 0xFFFFFFFA gives 0 and records
            // the driver's last error. 0xFFFFFFFB gives 1 and shows the limit-state message.
            // 0xFFFFFFFC gives 2 and shows the write-state message. Any other rc does nothing.
            switch (unchecked(rc - 0xFFFFFFFA))
            {
                case 0x02:
                    id = "MB_ERR_PROFINET_WRITE_STATE";
                    break;
                case 0x01:
                    id = "MB_ERR_PROFINET_WRITE_LIMIT_STATE";
                    break;
                // The error argument is only used as the value YeGetLastErrorIF fills, so its
                // incoming value is replaced.
                case 0x00:
                    // エラー要因を取得して登録する
                    _functionServo.YeGetLastErrorIF(ref error);
                    _errorService.SetError(compornentId, error);
                    break;
            }
            // Only the two message cases set id, so the error-recording case and unmatched values
            // show no message.
            if (id != null)
            {
                string text = _resourceService.GetResourceString(_resxName, id);
                _msgboxService.ShowMsg(text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// サーボコンポーネントとの接続状態を確認する
        /// </summary>
        /// <param name="servoCmpId">サーボコンポーネントID</param>
        /// <returns>エラーコード</returns>
        public uint CheckConnectServo(uint servoCmpId)
        {
            // Returns 0 when the servo is offline, when its device type is 4, or when the
            // connection check succeeds. Otherwise it returns the driver's last error code.
            uint error = 0;
            int devType = 0;
            devType = (int)_componentService.GetComponentDeviceType(servoCmpId);
            // Online state is read from the component object itself, so the servo ID must belong
            // to an existing component.
            bool isOnline01 = _componentService.GetComponent(servoCmpId).GetIsOnline();
            if (isOnline01 && (devType != 4))
            {
                if (_functionServo.YeCheckConnectServoIF(servoCmpId) != ParameterCommon.YECOMP_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref error);
                }
            }
            return error;
        }

        /// <summary>
        /// Passes the axis ID and an error code to the driver. SetConnectServoEnd is its
        /// counterpart for the same axis component.
        /// </summary>
        public void SetConnectServoBegin(uint axisCmpId, uint errorCode)
        {
            // サーボパック側へコンポーネント情報の設定を通知
            _functionServo.YeCheckConnectServoBeginIF(axisCmpId, errorCode);
        }

        /// <summary>
        /// Counterpart of SetConnectServoBegin for the same axis component.
        /// </summary>
        public void SetConnectServoEnd(uint axisCmpId)
        {
            // サーボパック側へコンポーネント情報の破棄を通知
            _functionServo.YeCheckConnectServoEndIF(axisCmpId);
        }

        /// <summary>
        /// UCS7ファイル取り込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="dataInfo">UCS7ファイル情報構造体</param>
        /// <returns>[処理ステータス ：処理成功した場合は0、エラーの場合は1になる]</returns>
        public long ImportUcs7File(string filePath, out Ucs7FileDataInfo dataInfo)
        {
            // A failed read sets the error status, but the parse step below still runs on whatever
            // the read produced.
            long result = ParameterCommon.RET_STATUS_SUCCESSFUL;

            List<Ucs7FileData> resultDate = null;
            if (!_ucs7FileService.ReadFileData(filePath, out resultDate))
            {
                result = ParameterCommon.RET_STATUS_ERROR;
            }

            // The out parameter comes from GetFileDataInfo. The stored copy falls back to a new
            // empty Ucs7FileDataInfo when it is null, so this method never leaves
            // _ucs7FileDataInfo null.
            _ucs7FileService.GetFileDataInfo(resultDate, out dataInfo);

            _ucs7FileDataInfo = new Ucs7FileDataInfo();
            if (dataInfo != null)
            {
                _ucs7FileDataInfo = dataInfo;
            }


            return result;
        }

        /// <summary>
        /// UCS7ファイルをコピーする
        /// </summary>
        /// <param name="copyInfo">UCS7ファイル情報構造体</param>
        /// <returns>[処理ステータス  0：処理成功、 1：エラー]</returns>
        public long Ucs7Copy(Ucs7FileDataInfo copyInfo)
        {
            long result = ParameterCommon.RET_STATUS_SUCCESSFUL;

            // Replaces the held UCS7 data with the given object itself, including null, and always
            // reports success.
            _ucs7FileDataInfo = copyInfo;

            return result;
        }

        #endregion

        #region Dispose処理

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing, including a finalizer run after an
            // explicit Dispose.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            // Collections are cleared and dropped only on an explicit Dispose; the finalizer path
            // only sets the flag.
            if (disposing)
            {
                // Each collection is cleared and then set to null, so any later use of these
                // members after Dispose fails rather than working on stale data.
                if (AxisParaKeyDict != null)
                {
                    AxisParaKeyDict.Clear();
                    AxisParaKeyDict = null;
                }
                if (AxisEditDict != null)
                {
                    AxisEditDict.Clear();
                    AxisEditDict = null;
                }
                if (AxisInfoDict != null)
                {
                    AxisInfoDict.Clear();
                    AxisInfoDict = null;
                }
                if (_paraFixelist != null)
                {
                    _paraFixelist.Clear();
                    _paraFixelist = null;
                }
                if (_nibbleList != null)
                {
                    _nibbleList.Clear();
                    _nibbleList = null;
                }
                if (_nibbleContentList != null)
                {
                    _nibbleContentList.Clear();
                    _nibbleContentList = null;
                }
                if (_decList != null)
                {
                    _decList.Clear();
                    _decList = null;
                }
                if (_categoryList != null)
                {
                    _categoryList.Clear();
                    _categoryList = null;
                }
                if (AxisPrmRangeDict != null)
                {
                    AxisPrmRangeDict.Clear();
                    AxisPrmRangeDict = null;
                }
                if (AxisPrmLimitDict != null)
                {
                    AxisPrmLimitDict.Clear();
                    AxisPrmLimitDict = null;
                }
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~ParameterDataModel()
        {
            Dispose(false);

        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after cleanup keeps the finalizer from running for this
            // object.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
