/*
 * Moves USRS parameter data between a component's editing state and three places: up to ten
 * numbered project save slots kept as temporary files, external USRS and UCS7 files, and other
 * axes of the same model. Saving shifts the existing slots one number up, dropping slot 10 when
 * all ten are filled, and writes the newest data into slot 1; loading reads one slot back through
 * ReadUsrsFileParamData. Imports read a file, check its axis count and servo revision, then hand
 * each axis to ReadUsrsFileParamData, while exports write data built by GetUsrsFileWriteData or
 * the held _ucs7FileDataInfo. The axis copy methods turn each source value into the target
 * parameter's display text, validate it through CheckCopyVal, CheckEditData and the number checks,
 * and only then write it with ChangeAxisCopyVal. Failures are reported to the user through message
 * boxes built from resource strings, and each method has its own return codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using static NorroBex.Modules.Parameter.DataItem.ParameterDataDefine;

namespace NorroBex.Modules.Parameter.Models
{
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region プロジェクトファイル保存データ読込み

        /// <summary>
        /// プロジェクトファイル保存データ読込み
        /// </summary>
        /// <param name="compornentId">対象コンポーネントID</param>
        /// <returns>処理結果(-1:NG/1:OK/-3:読み込みキャンセル)</returns>
        private long ReadProjectSaveDataValue(uint compornentId, int fileNo, bool editFlag)
        {
            long rt = RESULT_OK;
            var fileName = string.Empty;
            List<UsrsFileData> retData;
            // The slot file is read under the parent component's ID, but the values are applied to
            // compornentId alone; the parent is also used below to find this component's axis
            // position.
            var parentCmpNo = _componentService.GetComponentParentID(compornentId);

            // fileNo selects the slot; AddProjectSaveData keeps slots in the range 1 to 10, with
            // slot 1 holding the newest save.
            fileName = GetProjectSavePath(fileNo);

            // 指定順番のファイル読込
            if(! _fileService.ReadProjectData(parentCmpNo, fileName, out retData))
            {
                // エラー応答(パラメータ共通)
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                // A read failure shows the generic project-read error and returns RESULT_ERROR
                // before any parameter value is touched.
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                rt = RESULT_ERROR;
            }
            else
            {
                //読込対象JOBのUSRSファイル情報にExternalCodeが設定されているか判定
                if (!CheckUnSupported(retData))
                {
                    // The warning's default button is No, so pressing Enter cancels the load.
                    var msg = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        // -3 marks a load the user cancelled, distinct from RESULT_ERROR; no
                        // values have been changed at this point.
                        rt = -3;
                        return rt;
                    }
                }

                // The axis number passed to ReadUsrsFileParamData is this component's index in its
                // parent's component list, e.g. the third child of the parent is read as axis 2 of
                // the slot data.
                var cmpList = _componentService.GetComponentList(parentCmpNo);
                for (ushort axis = 0; axis < cmpList.Count; axis++)
                {
                    //対象コンポーネントが一致したなら値を設定
                    if (compornentId == cmpList[axis])
                    {
                        // 該当サーボの情報を取得
                        if (!ReadUsrsFileParamData(retData, axis, cmpList[axis], editFlag))
                        {
                            // エラー応答(パラメータ共通)
                            var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                            // A failed read of the matching axis shows the same error as a failed
                            // file read and ends the loop.
                            _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            rt = RESULT_ERROR;
                            break;
                        }
                    }
                }
            }

            // RESULT_OK when the slot was read and the component was either loaded or not found
            // among the parent's children, RESULT_ERROR on a read or load failure, -3 on cancel.
            return rt;
        }

        #endregion

        /// <summary>
        /// プロジェクトファイル保存データ更新
        /// </summary>
        /// <param name="compornentId">対象コンポーネントID</param>
        /// <param name="usIsSupported">ツールサポート状態</param>
        /// <param name="usIsEdited">個別編集状態</param>
        /// <returns>処理結果(-1:NG/1:OK)</returns>
        public long WriteProjectSaveDataValue(uint compornentId, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            long rt = RESULT_OK;

            // Only the bool from AddProjectSaveData is translated into RESULT_OK or RESULT_ERROR;
            // the slot rotation and the write both happen there.
            if (!AddProjectSaveData(compornentId, usIsSupported, usIsEdited, SafetyParamTarget))
            {
                rt = RESULT_ERROR;
            }
            return rt;
        }

        /// <summary>
        /// プロジェクトファイル保存データ確認
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public bool CheckProjectSaveData(uint compornentId)
        {
            var blRt = false;
            var fileName = string.Empty;

            //保存データにデータが存在するかチェック
            fileName = GetProjectSavePath(1);
            // Slot 1 receives every new save from AddProjectSaveData, so a non-zero size there is
            // taken to mean at least one save exists.
            if (_functionProject.GetSizeTmpFile((int)compornentId, fileName) != 0)
            {
                blRt = true;
            }

            return blRt;
        }

        /// <summary>
        /// プロジェクトファイル保存データ数取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public int GetProjectSaveDataCount(uint compornentId)
        {
            var iCount = 0;
            var fileName = string.Empty;

            //保存データにデータがいくつ存在するか返す処理
            for (int i = 1; i <= 10; i++)
            {
                fileName = GetProjectSavePath(i);
                // Counting stops at the first empty slot, so the result is the unbroken run from
                // slot 1: with slots 1 to 3 filled and 4 empty the count is 3, even if slot 5
                // holds data. At most 10 is returned.
                if (_functionProject.GetSizeTmpFile((int)compornentId, fileName) == 0)
                {
                    break;
                }
                iCount++;
            }

            return iCount;
        }

        private bool AddProjectSaveData(uint compornentId, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            var blRt = false;
            var fileName = string.Empty;

            // The count decides how many slots must move up one number before slot 1 can take the
            // new save.
            var saveCount = GetProjectSaveDataCount(compornentId);
            if (saveCount >= 10)
            {
                // With all ten slots filled, the oldest save in slot 10 is deleted and the shift
                // starts at slot 9, so nothing is ever moved past slot 10.
                _functionProject.DeleteTmpFile((int)compornentId, GetProjectSavePath(10));
                saveCount = 9;
            }
            // Slots move from the highest number down because CopyProjectSaveData will not write
            // over a non-empty destination; with three saves the order is 3 to 4, 2 to 3, 1 to 2,
            // each destination having just been emptied.
            for (int i = saveCount; (1 <= i); i--)
            {
                fileName = GetProjectSavePath(i);
                if (_functionProject.GetSizeTmpFile((int)compornentId, fileName) != 0)
                {
                    // Each move deletes its source, freeing slot i for the next step; the loop
                    // stops at the first failed move, and blRt is then replaced by the result of
                    // the write below.
                    blRt = CopyProjectSaveData(compornentId, i, i + 1);
                    if (!blRt)
                    {
                        break;
                    }
                }
            }

            fileName = GetProjectSavePath(1);
            // The new save has no comment list and carries the given support, edit and
            // safety-target flags; it goes to slot 1, which the shift above emptied when every
            // move succeeded.
            UsrsFileDataInfo writeData = GetUsrsFileWriteData(compornentId, null, usIsSupported, usIsEdited, SafetyParamTarget);
            // The method's result is the result of this write alone.
            blRt = _fileService.WriteProjectData(compornentId, fileName, writeData);

            return blRt;
        }



        /// <summary>
        /// プロジェクトファイル保存データコピー
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="sourceFileNo"></param>
        /// <param name="destFileNo"></param>
        /// <returns></returns>
        private bool CopyProjectSaveData(uint compornentId, int sourceFileNo, int destFileNo)
        {
            // Works as a move: the source is deleted after the destination is written. Nothing
            // happens and false is returned when the source is empty or the destination already
            // holds data.
            var blRt = false;
            var sourcePath = string.Empty;
            var destPath = string.Empty;
            var size = 0;
            byte[] fileData = null;

            //ファイルパス取得
            sourcePath = GetProjectSavePath(sourceFileNo);
            destPath = GetProjectSavePath(destFileNo);

            //ファイルサイズ取得,0の場合はコピーを行わない
            size = _functionProject.GetSizeTmpFile((int)compornentId, sourcePath);
            if (size != 0 && _functionProject.GetSizeTmpFile((int)compornentId, destPath) == 0)
            {
                //ファイル中身取得
                fileData = new byte[size];
                // The buffer is sized from the source size read above and filled by ReadTmpFile.
                blRt = _functionProject.ReadTmpFile((int)compornentId, sourcePath, ref fileData);
                if (blRt)
                {
                    //ファイルへ書込
                    blRt = _functionProject.WriteTmpFile((int)compornentId, destPath, fileData, size);
                    // The source is deleted only after a successful write, so a failed write
                    // leaves the data in its original slot; the delete's result becomes the
                    // method's result.
                    if (blRt)
                    {
                        //元のファイルは削除しておく
                        blRt = _functionProject.DeleteTmpFile((int)compornentId, sourcePath);
                    }
                }
            }

            return blRt;
        }

        /// <summary>
        /// プロジェクトファイル保存データ取得(日時)
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="nameList">日時リスト</param>
        /// <returns></returns>
        public bool GetProjectSaveDataNameList(uint compornentId, out List<string> nameList)
        {
            var fileName = string.Empty;
            // Unlike GetProjectSaveDataCount, all ten slots are scanned and empty ones are skipped
            // instead of ending the scan.
            nameList = new List<string>();

            //保存データにデータがいくつ存在するか返す処理
            for (int i = 1; i <= 10; i++)
            {
                fileName = GetProjectSavePath(i);
                if (_functionProject.GetSizeTmpFile((int)compornentId, fileName) != 0)
                {
                    List<UsrsFileData> retData;
                    // Unreadable slots and slots without a DateTime value add nothing, so list
                    // positions need not match slot numbers: if slot 2 is empty, slot 3's entry
                    // sits at index 1.
                    if (_fileService.ReadProjectData(compornentId, fileName, out retData))
                    {
                        // Only the first DateTime value of each slot becomes its name.
                        var valueList = _fileService.GetValue("DateTime", retData);
                        if (valueList != null)
                        {
                            nameList.Add(valueList[0]);
                        }
                    }
                }
            }

            // Always true; an empty list means no readable saves were found.
            return true;
        }
        #region Impor処理

        /// <summary>
        /// Import[一括インポート]
        /// </summary>
        /// <param name="filePath">インポートファイルパス</param>
        /// <param name="compornentId">対象コンポーネントNO</param>
        /// <returns></returns>
        public long ImportUsrsFile(string filePath, uint compornentId, List<string> commentList, ref List<uint> changeIdList)
        {
            // Results: 2 for an unreadable file or a rejected revision, RESULT_ERROR for too many
            // axes, RESULT_OK when CheckServoInfo returns 1, and 0 when the import went ahead or
            // the user declined the unsupported-content warning.
            var ret = 0L;
            var selectValue = 0;
            List<uint> targetCompIdList = null;

            // compornentId is used as a parent here: its child components are the axes the file's
            // data is spread over, and their order gives the axis numbers.
            targetCompIdList = _componentService.GetComponentList(compornentId);

            // USRSファイル読込み
            List<UsrsFileData> retData;
            if(! _fileService.ReadFileData(filePath, out retData))
            {
                // [一括インポート]エラー応答
                ret = 2;
                // An unreadable file returns 2 and shows the import error.
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            // 操作対象コンポーネントの軸台数より、Usrsファイルの軸台数が多い場合エラー
            else if (CheckAxisNum(retData, targetCompIdList.Count()) != 0)
            {
                // Reached when CheckAxisNum, given the number of child components, returns
                // non-zero; nothing is read.
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_DIF_AXIS_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                ret = RESULT_ERROR;
            }
            else 
            {
                //リビジョン判定
                selectValue = CheckServoInfo(retData, targetCompIdList[0]);

                // The revision check is made against the first child component only, and its
                // result decides whether the import goes on.
                switch (selectValue)
                {
                    // 0 and 10 both continue to the import with ret 0.
                    case 0:
                    case 10:
                        // [一括インポート]続行(貼り付け)
                        ret = 0;
                        break;
                    // 1 ends with RESULT_OK without reading any values from the file.
                    case 1:
                        ret = RESULT_OK;
                        break;
                    // Any other result is handled like an unreadable file: ret 2 and the import
                    // error.
                    default:
                        // その他 [一括インポート]エラー応答
                        ret = 2;
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                }

                if(ret == 0)
                {
                    //読込対象JOBのUSRSファイル情報にExternalCodeが設定されているか判定
                    if (!CheckUnSupported(retData))
                    {
                        var msg = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                        if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        { 
                            // Declining returns ret, still 0 here, before any axis is read.
                            return ret;
                        }
                    }

                    // 該当サーボの情報を取得
                    var componentCount = (uint)targetCompIdList.Count();
                    // Each child is read as the axis with its own index, with editFlag true and
                    // changeIdList passed on by reference.
                    for (ushort axisNo = 0x0000; axisNo < componentCount; axisNo++)
                    {
                        // [一括インポート]共通処理　★Usrs読出し共通
                        bool rt = ReadUsrsFileParamData(retData, axisNo, targetCompIdList[axisNo], true, ref changeIdList);
                        // The first failing axis shows the import error and ends the loop; ret
                        // stays 0.
                        if (!rt)
                        {
                            // [一括インポート]エラー応答
                            var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                            _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            break;
                        }
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Import
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public long ImportUsrFile(string filePath, uint compornentId, string comment, ref List<uint> changeIdList)
        {
            // Single-component form of ImportUsrsFile: no axis-count check and no
            // unsupported-content warning, and axis 0 of the file is always read into
            // compornentId.
            var ret = 0L;
            var selectValue = 0;
            List<UsrsFileData> retData;

            // USRSファイル読込み
            if (! _fileService.ReadFileData(filePath, out retData))
            {
                ret = 2;
                // [指定インポート]エラー応答
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // リビジョン判定
                selectValue = CheckServoInfo(retData, compornentId);
                // Same mapping as the batch import: 0 or 10 continue with ret 0, 1 returns
                // RESULT_OK without reading, anything else returns 2 with the import error.
                switch (selectValue)
                {
                    case 0:
                    case 10:
                        // [指定インポート]続行(貼り付け)
                        ret = 0;
                        break;
                    case 1:
                        ret = RESULT_OK;
                        break;
                    default:
                        // その他 [指定インポート]エラー応答
                        ret = 2;
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                }

                if (ret == 0)
                {
                    // 該当サーボの情報を取得
                    bool rt = ReadUsrsFileParamData(retData, 0x0000, compornentId, true, ref changeIdList);
                    // A failed read shows the import error but ret stays 0.
                    if (!rt)
                    {
                        // [指定インポート]エラー応答
                        var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_IMPORT_EXP");
                        _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Export
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public long ExportUsrsFile(string filePath, uint compornentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            var ret = 0L;

            // The file contents are built from compornentId's current values together with the
            // given comment list and flags.
            UsrsFileDataInfo retData = GetUsrsFileWriteData(compornentId, commentList, usIsSupported, usIsEdited, SafetyParamTarget);

            if(! _fileService.WriteFileData(filePath, retData))
            {
                // On a failed write, progress window 1 is closed before the error is shown.
                _pwService.CloseProgressWindow(1);
                // エラー応答(パラメータ共通)
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_USRS_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // ret is never changed, so 0 is returned whether or not the write succeeded.
            return ret;
        }


        public long ExportUcs7File(string filePath)
        {
            var ret = 0L;

            // Writes the UCS7 data held in _ucs7FileDataInfo; 1 is returned on failure and 0
            // otherwise.
            if (!_ucs7FileService.WriteFileData(filePath, _ucs7FileDataInfo))
            {
                ret = 1;

                _pwService.CloseProgressWindow(1);
                // エラー応答(パラメータ共通)
                var msg = _resourceService.GetResourceString(_resxName, "MB_ERR_EXPORT_UCS7_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return ret;
        }

        public Ucs7FileDataInfo GetUcs7FileDataInfo()
        {
            // Exposes the same field that ExportUcs7File writes.
            return _ucs7FileDataInfo;
        }

        /// <summary>
        /// 軸コピー処理
        /// </summary>
        /// <param name="iDataSizeSkipMode">サイズ不一致時の動作モード</param>
        /// <param name="iOutofRangeSkipMode">パラメータ値エラー時の動作モード</param>
        /// <param name="listOriginalEditVal">コピー元コンポーネントのパラメータ編集情報</param>
        /// <param name="listTargetCompId">コピー先コンポーネントID</param>
        /// <param name="retListCheck">値矛盾・サイズ不一致チェックリスト</param>
        /// <param name="bRefUnitSelectedFlg">機械単位系表示情報</param>
        /// <returns>処理結果</returns>
        public bool CopyAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg)
        {
            // The result is always true; skipped or rejected values are reported only through
            // retListCheck and the dialogs.
            var bRet = false;
            var iRet = 0;

            // retListCheck is replaced with a new list, so entries from an earlier call are
            // discarded.
            retListCheck = new List<ItemAxisCopyCheckInfo>();

            //軸間コピー元情報より、クラスNo.0（6ビットタイプ）の項目のみ抽出、パラメータNo順にソート
            var listEditVal = listOriginalEditVal.Where(x => x.ClassNo == 0).OrderBy(x => x.ParameterId);

            //対象コンポーネント毎
            foreach (uint cmpId in listTargetCompId)
            {
                //抽出したコピー元情報毎
                foreach (ItemParameterEditValue dataEditInfo in listEditVal)
                {
                    //コピー先コンポーネントのパラメータ情報を取得
                    ItemParameterEditValue targetInfo = GetParameterInfo(cmpId, (uint)dataEditInfo.ParameterId);

                    //指令軸OFFなどで表示していないコンポーネントの場合は無視
                    if (targetInfo == null)
                        continue;

                    //コピー不可サーボは無視
                    if (ParameterCommon.CHECK_ReadOnlyType(targetInfo.EditType))
                    {
                        // Read-only targets are skipped without a check or a retListCheck entry.
                        continue;
                    }

                    //軸間コピーデータ作成
                    uint iCopyParamNo = (uint)dataEditInfo.ParameterId;
                    // The source's raw axis value is copied; CheckCopyVal converts it into the
                    // target's display text before validating it.
                    uint iCopyVal = dataEditInfo.AxisVal;

                    iRet = CheckCopyVal(iDataSizeSkipMode, iOutofRangeSkipMode, cmpId, targetInfo, iCopyVal, ref retListCheck, bRefUnitSelectedFlg);
                    // 1 and 2 skip this parameter (its problem may already be in retListCheck), 0
                    // goes straight to the write, 3 asks the user first, and -1 ends the whole
                    // copy.
                    if (iRet == 1 || iRet == 2)
                    {
                        continue;
                    }
                    else if (iRet == 3)
                    {
                        // The servo name comes from the target's parent component and the axis
                        // name from the target itself.
                        uint axisServoID = _componentService.GetComponentParentID(cmpId);

                        string strAxisName = string.Empty;
                        string strAxisCommentName = string.Empty;

                        GetServoName(axisServoID, ref strAxisName);
                        GetAxisName(cmpId, ref strAxisCommentName);

                        //[軸間コピー]対象のサーボ、軸名称、パラメータユーザー定数、パラメータ名称、コピー／上書きを確認応答する。
                        string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_CONF_COPYWINDOW_COPY_MODE"),
                            strAxisName,		//サーボ名称
                            strAxisCommentName, //軸名称
                            targetInfo.UserConstant,  //ユーザー定数
                            targetInfo.ParameterName  //名称
                            );
                        //確認応答
                        if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            //貼り付けしない で処理
                            continue;
                        }
                    }
                    else if (iRet == -1)
                    {
                        // -1 leaves the inner loop; the check after it then leaves the outer loop,
                        // so no further components are processed.
                        break;
                    }

                    // Nothing is written unless both modes are non-zero, so with either mode 0 the
                    // call only fills retListCheck; e.g. size mode 0 with range mode 0 lists both
                    // size and range problems without changing any axis.
                    if (iDataSizeSkipMode != 0 && iOutofRangeSkipMode != 0)
                    {
                        ChangeAxisCopyVal(cmpId, iCopyParamNo, iCopyVal);
                    }
                }
                // Values are written one by one as they pass, so parameters handled before an
                // abort keep their copied values.
                if (iRet == -1)
                {
                    break;
                }
            }
            bRet = true;

            return bRet;

        }
        /// <summary>
        /// 全軸コピー処理
        /// </summary>
        /// <param name="iDataSizeSkipMode">サイズ不一致時の動作モード</param>
        /// <param name="iOutofRangeSkipMode">パラメータ値エラー時の動作モード</param>
        /// <param name="iCompMode">全軸コピーモード</param>
        /// <param name="listEditVal">コピー元コンポーネントのパラメータ編集情報</param>
        /// <param name="listTargetCompId">コピー先コンポーネントID</param>
        /// <param name="retListCheck">値矛盾・サイズ不一致チェックリスト</param>
        /// <param name="bRefUnitSelectedFlg">機械単位系表示情報</param>
        /// <param name="bReadOnlyChangedFlg"></param>
        /// <returns>処理結果</returns>
        public bool CopyCompAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, int iCompMode, List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg, bool bReadOnlyChangedFlg = false)
        {
            var bRet = false;
            var iRet = 0;

            // As in CopyAxisData, entries from earlier calls are discarded.
            retListCheck = new List<ItemAxisCopyCheckInfo>();

            //対象コンポーネント毎
            foreach (uint cmpId in listTargetCompId)
            {
                //抽出したコピー元情報毎
                foreach (ItemParameterEditValue dataEditInfo in listEditVal)
                {
                    //AxisEditDictにある情報からコピー先の編集情報を取得
                    var enumerableInfo = AxisEditDict.Keys.Where(x => (x.CompornentId == cmpId
                                                                   && x.ParameterId == dataEditInfo.ParameterId
                                                                   && x.ClassFlg == dataEditInfo.ClassFlg
                                                                   && x.ClassPos == dataEditInfo.ClassPos));

                    // The target is matched on component, parameter ID, ClassFlg and ClassPos, so
                    // a part of a parameter pairs with the same part on the target; the copy goes
                    // on only when exactly one key matches.
                    if (enumerableInfo != null)
                    {
                        //IEnumerableを扱いやすいようListにしておく
                        var listInfo = new List<ItemParameterEditValue>(enumerableInfo);
                        //コピー先にパラメータ情報が存在する場合処理継続
                        if (listInfo.Count() == 1)
                        {
                            //データ保持(コピー先情報)
                            ItemParameterEditValue targetInfo = listInfo[0];

                            if (targetInfo != null)
                            {
                                //コピー不可サーボは無視
                                if (!bReadOnlyChangedFlg && ParameterCommon.IsReadOnlyParameterItem(targetInfo))
                                {
                                    // Read-only items are skipped unless bReadOnlyChangedFlg is
                                    // set, in which case they are copied like any other.
                                    continue;
                                }

                                //軸間コピーデータ作成
                                uint iCopyParamNo = (uint)dataEditInfo.ParameterId;
                                uint iCopyVal = dataEditInfo.AxisVal;
                                // 機械モード時には軸番から維持値に変更する
                                if (iCompMode == 2)
                                {
                                    // With iCompMode 2 the source's InitialValue, taken through
                                    // its string form, replaces AxisVal; e.g. an InitialValue of
                                    // 100 copies 100 whatever the axis value is.
                                    if (!uint.TryParse(dataEditInfo.InitialValue.ToString(), out iCopyVal))
                                    {
                                        // A value that does not parse as uint ends the whole copy,
                                        // just as a -1 from CheckCopyVal does.
                                        iRet = -1;
                                        break;
                                    }
                                }
                                iRet = CheckCopyVal(iDataSizeSkipMode, iOutofRangeSkipMode, cmpId, targetInfo, iCopyVal, ref retListCheck, bRefUnitSelectedFlg);
                                // CheckCopyVal results are handled as in CopyAxisData.
                                if (iRet == 1 || iRet == 2)
                                {
                                    continue;
                                }
                                else if (iRet == 3)
                                {
                                    uint axisServoID = _componentService.GetComponentParentID(cmpId);

                                    string strAxisName = string.Empty;
                                    string strAxisCommentName = string.Empty;

                                    GetServoName(axisServoID, ref strAxisName);
                                    GetAxisName(cmpId, ref strAxisCommentName);

                                    var addInfo = GetParameterInfo(cmpId, (uint)targetInfo.ParameterId);

                                    // The prompt takes the name from GetParameterInfo and shows
                                    // the ID as Pn plus at least three upper-case hex digits, e.g.
                                    // 0x20 gives Pn020 and 0x1000 gives Pn1000.
                                    string strParameterNo = addInfo.ParameterName;

                                    // Pn表記
                                    string strParameterHex = string.Format("Pn{0,0:X3}", (uint)addInfo.ParameterId);

                                    //[全軸コピー]対象のサーボ、軸名称、パラメータユーザー定数、パラメータ名称、コピー／上書きを確認応答する。
                                    string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_CONF_COPYWINDOW_COPY_MODE"),
                                        strAxisName,		//サーボ名称
                                        strAxisCommentName, //軸名称
                                        strParameterHex,    //ユーザー定数
                                        strParameterNo  //名称
                                        );
                                    //確認応答
                                    if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                    {
                                        //貼り付けしないで処理
                                        continue;
                                    }
                                }
                                else if (iRet == -1)
                                {
                                    break;
                                }

                                if (iDataSizeSkipMode != 0 && iOutofRangeSkipMode != 0)
                                {
                                    // An item with ClassFlg false and a non-zero ClassNo holds
                                    // only the part at ClassPos; its text is merged by
                                    // SET_nibbleValue into the target's current full value, and
                                    // that merged value is written.
                                    if (!dataEditInfo.ClassFlg && dataEditInfo.ClassNo != 0)
                                    {
                                        ItemParameterEditValue data = GetParameterInfo(cmpId, iCopyParamNo);
                                        string rangChkVal = GetConvertPasteVal(targetInfo, iCopyVal, bRefUnitSelectedFlg);
                                        iCopyVal = ParameterCommon.SET_nibbleValue(data.AxisVal, dataEditInfo.Size, dataEditInfo.ClassPos, ParameterCommon.Convert_AxisVal(rangChkVal, targetInfo.DispType));
                                    }
                                    ChangeAxisCopyVal(cmpId, iCopyParamNo, iCopyVal);
                                }
                            }
                        }
                    }
                }
                if (iRet == -1)
                {
                    break;
                }
            }
            // Always true, as in CopyAxisData.
            bRet = true;
            return bRet;
        }
        /// <summary>
        /// 貼り付け可能な値に変換して返す
        /// </summary>
        /// <param name="target"></param>
        /// <param name="uAxisVal"></param>
        /// <param name="bRefUnitSelectedFlg"></param>
        /// <returns></returns>
        public string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg)
        {
            string rt = string.Empty;

            // ClassNo 0 is a whole parameter, formatted by its display type; other classes are a
            // part of one, shown as a bit string for bit types or as hex digits for nibble types.
            if (target.ClassNo == 0)
            {
                rt = CreateParamPasteVal(uAxisVal, target.EditType, target.DispType, target.Size, target.RefUnitFlg, target.Formula, bRefUnitSelectedFlg);
            }
            else
            {
                if (ParameterCommon.CHECK_BitType(target.EditType))
                {
                    // E.g. 5 with Size 8 gives 00000101; Size here is a count of digits, not
                    // bytes.
                    rt = CreateBitDispVal(uAxisVal, target.Size);
                }
                else
                {
                    // A part that is neither a bit nor a nibble type gives an empty string, which
                    // CheckCopyVal answers with -1.
                    rt = CreateNibblePasteVal(uAxisVal, target.EditType, target.Size);
                }

            }
            return rt;
        }
        /// <summary>
        /// 貼り付け用データを作成
        /// </summary>
        /// <param name="uAxisVal"></param>
        /// <param name="iEditType"></param>
        /// <param name="iDispType"></param>
        /// <param name="iSize"></param>
        /// <returns></returns>
        private string CreateParamPasteVal(uint uAxisVal, int iEditType, int iDispType, int iSize, bool bRefUnitFlg, float fFormula, bool bRefUnitSelectedFlg)
        {
            string rt = string.Empty;

            // DispType 1 is signed decimal, 2 unsigned decimal, 3 and 4 hexadecimal; any other
            // type gives an empty string.
            switch (iDispType)
            {

                //10進数符号付き
                case 1:
                    // RefUnit scaling applies only when both the display setting and the
                    // parameter's RefUnitFlg are set.
                    if (!bRefUnitSelectedFlg || !bRefUnitFlg)
                    {
                        if (iSize == 2)
                        {
                            // Size 2 reads the low 16 bits as signed, e.g. 0xFFFF gives -1; other
                            // sizes use all 32 bits, where 0xFFFFFFFF gives -1.
                            rt = ((short)uAxisVal).ToString().ToUpper();
                        }
                        else
                        {
                            rt = ((int)uAxisVal).ToString().ToUpper();
                        }
                    }
                    else
                    {
                        if (iSize == 2)
                        {
                            // The raw value is divided by Formula and rounded half away from zero,
                            // e.g. 1001 with Formula 2 gives 501; CheckNumber multiplies back.
                            // Formula must be non-zero, since decimal division by zero throws.
                            rt = Math.Round((short)uAxisVal / (decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                        else
                        {
                            rt = Math.Round((int)uAxisVal / (decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                    }
                    break;
                //10進数符号なし
                case 2:
                    if (!bRefUnitSelectedFlg || !bRefUnitFlg)
                    {
                        if (iSize == 2)
                        {
                            // Size 2 keeps only the low 16 bits, e.g. 0x12345 gives 9029 (0x2345).
                            rt = ((ushort)uAxisVal).ToString().ToUpper();
                        }
                        else
                        {
                            rt = uAxisVal.ToString().ToUpper();
                        }
                    }
                    else
                    {
                        if (iSize == 2)
                        {
                            rt = Math.Round((ushort)uAxisVal / (decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                        else
                        {
                            rt = Math.Round(uAxisVal / (decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                    }
                    break;

                //16現数(サイズ1.5/2.5考慮)
                case 3:
                case 4:
                    {
                        // Each byte of Size is two hex digits, so Size 2 pads to four, e.g. 0x1A
                        // gives 001A; the X format only pads, so a wider value prints all its
                        // digits.
                        var sType = (iSize * 2).ToString();
                        // Nibble types print the full 32-bit value; other types of Size 2 are cut
                        // to 16 bits first.
                        if (ParameterCommon.CHECK_NibbleExType(iEditType) || ParameterCommon.CHECK_NibbleType(iEditType))
                        {
                            rt = uAxisVal.ToString("X" + sType).ToUpper();
                        }
                        else
                        {
                            if (iSize == 2)
                            {
                                rt = ((ushort)uAxisVal).ToString("X" + sType).ToUpper();
                            }
                            else
                            {
                                rt = uAxisVal.ToString("X" + sType).ToUpper();
                            }
                        }
                        //デッキタイプの場合
                        if (ParameterCommon.CHECK_DeckType(iEditType))
                        {
                            // Deck types get a trailing " H", e.g. 001A H.
                            rt = rt + " H";
                        }
                    }
                    break;

                default:
                    rt = string.Empty;
                    break;
            }

            return rt;
        }

        /// <summary>
        /// 貼り付け用データを作成：ニブリング
        /// </summary>
        /// <param name="uAxisVal"></param>
        /// <param name="iEditType"></param>
        /// <param name="isize"></param>
        /// <returns></returns>
        private string CreateNibblePasteVal(uint uAxisVal, int iEditType, int iSize)
        {

            string rt = string.Empty;

            //ニブリングタイプ
            if (ParameterCommon.CHECK_NibbleType(iEditType) || ParameterCommon.CHECK_NibbleExType(iEditType))
            {
                string sSize = iSize.ToString();
                // Parts use Size itself as the digit count, unlike CreateParamPasteVal, which
                // doubles it: 3 with Size 1 gives 3, with Size 2 gives 03. Non-nibble types return
                // an empty string.
                rt = uAxisVal.ToString("X" + sSize).ToUpper();
            }

            return rt;
        }

        /// <summary>
        /// Bit 表示用文字列作成
        /// </summary>
        /// <returns></returns>
        private string CreateBitDispVal(uint uAxisVal, int iSize)
        {
            string rt = string.Empty;

            rt = Convert.ToString(uAxisVal, 2).PadLeft(iSize, '0');

            return rt;
        }

        /// <summary>
        /// データチェックを行う
        /// </summary>
        /// <param name="iDataSizeSkipMode">サイズ不一致時の動作モード</param>
        /// <param name="iOutofRangeSkipMode">パラメータ値エラー時の動作モード</param>
        /// <param name="targetCompId">対象コンポーネントID</param>
        /// <param name="targetInfo">対象コンポーネントの編集情報</param>
        /// <param name="copyVal">コピー値の情報</param>
        /// <param name="retListCheck">値矛盾・サイズ不一致チェックリスト</param>
        /// <param name="bRefUnitSelectedFlg">機械単位系表示情報</param>
        /// <returns>処理結果([-1]NG/[0]OK/[1]値矛盾/[2]サイズ不一致(警告なし)/[3]サイズ不一致(警告あり))</returns>
        private int CheckCopyVal(int iDataSizeSkipMode, int iOutofRangeSkipMode, uint targetCompId, ItemParameterEditValue targetInfo, uint copyVal, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg)
        {
            // -1 is also the result when the conversion gives no text, when CheckEditData reports
            // a code other than 0, 3, 4 or 5, or when a mode value falls outside the cases below.
            int iRet = -1;

            //コピー先の形式に変換
            string strCopyVal = GetConvertPasteVal(targetInfo, copyVal, bRefUnitSelectedFlg);

            if (!string.IsNullOrEmpty(strCopyVal))
            {
                int iErr = -1;
                // サイズチェック、範囲チェックを行う
                CheckEditData(strCopyVal, targetInfo, bRefUnitSelectedFlg, ref iErr);
                ItemAxisCopyCheckInfo dataCheck = null;
                // Only codes 0, 3, 4 and 5 are handled; CheckNumber also sets 2 for invalid
                // characters, which falls through to -1.
                switch (iErr)
                {
                    //OK時はどちらも処理に関わらないので正常として返す
                    case 0:
                        iRet = 0;
                        break;

                    //DataSize
                    case 3:
                        // The record names the target parameter by name and Pn code, e.g. ID 0x20
                        // as Pn020.
                        dataCheck = new ItemAxisCopyCheckInfo();
                        dataCheck.ErrType = AxisCopyErrType.Err_DataSize;
                        dataCheck.CompornentId = targetCompId;
                        ItemParameterEditValue copyParaInfo = GetParameterInfo(targetCompId, (uint)targetInfo.ParameterId);
                        dataCheck.ParameterName = copyParaInfo.ParameterName;

                        //Pn表記
                        dataCheck.UserConstant = string.Format("Pn{0,0:X3}", (uint)copyParaInfo.ParameterId);

                        // Size modes 0 and 1 both record the problem, returning 1 and 2, and both
                        // make the callers skip the value; mode 2 returns 2 without recording it;
                        // any other mode leaves -1 and ends the copy.
                        if (iDataSizeSkipMode == 0)
                        {
                            iRet = 1;
                            retListCheck.Add(dataCheck);
                            break;
                        }
                        else if (iDataSizeSkipMode == 1)
                        {
                            iRet = 2;
                            retListCheck.Add(dataCheck);
                            break;
                        }
                        else if (iDataSizeSkipMode == 2)
                        {
                            iRet = 2;
                            break;
                        }
                        break;

                    //コピー値に設定出来ない値
                    case 4:
                    //コピー値に一致する値が見つからない
                    case 5:
                        //検知用のデータを作成
                        dataCheck = new ItemAxisCopyCheckInfo();
                        dataCheck.ErrType = AxisCopyErrType.Err_OutofRange;
                        dataCheck.CompornentId = targetCompId;
                        ItemParameterEditValue copyParaInfo2 = GetParameterInfo(targetCompId, (uint)targetInfo.ParameterId);
                        dataCheck.ParameterName = copyParaInfo2.ParameterName;

                        //Pn表記
                        dataCheck.UserConstant = string.Format("Pn{0,0:X3}", (uint)copyParaInfo2.ParameterId);

                        // With size mode 0, range mode 0 records and skips (1); any other range
                        // mode lets the value through (0) unrecorded.
                        if (iDataSizeSkipMode == 0)
                        {
                            if (iOutofRangeSkipMode == 0)
                            {
                                iRet = 1;
                                retListCheck.Add(dataCheck);
                            }
                            else
                            {
                                iRet = 0;
                            }
                        }

                        // With size mode non-zero: range mode 1 lets the value through, 2 records
                        // and skips, 3 returns 3 so the caller asks the user, and 0 or any other
                        // value leaves -1, ending the copy.
                        if (iDataSizeSkipMode != 0)
                        {
                            // パラメータ記入値エラー
                            if (iOutofRangeSkipMode == 1)
                            {
                                iRet = 0;
                            }
                            // パラメータ記入値警告表示
                            else if (iOutofRangeSkipMode == 2)
                            {
                                iRet = 2;
                                retListCheck.Add(dataCheck);
                            }
                            // パラメータ記入値エラー表示
                            else if (iOutofRangeSkipMode == 3)
                            {
                                iRet = 3;
                            }
                        }

                        break;
                }
            }
            return iRet;
        }

        /// <summary>
        /// データサイズをチェックする
        /// 各タイプでチェック項目がかなり異なっていたが
        /// サイズ、範囲のチェックのみ必要と思われるのでそれ以外は無視する
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private void CheckEditData(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, ref int iErr)
        {
            // The checker is chosen by EditType and DispType; the first test stands alone and the
            // if/else-if chain after it is evaluated separately, so a later match there replaces
            // bRet and iRetErr.
            bool bRet = false;		// チェック関数の動作結果
            int iRetErr = -1;		// チェック関数の応答情報
                                    // サイズチェック、範囲チェックを行う

            if (ParameterCommon.CHECK_NumberType(info.EditType) && (info.DispType != 3))
            {
                bRet = CheckNumber(sCheckVal, info, bRefUnitSelectedFlg, ref iRetErr);
            }
            // Number types shown as hex (DispType 3) are checked as hex text against the range.
            if (ParameterCommon.CHECK_NumberType(info.EditType) && (info.DispType == 3))
            {
                bRet = CheckNumberDispNibble(sCheckVal, info, ref iRetErr);
            }
            else if (ParameterCommon.CHECK_DeckType(info.EditType))
            {
                bRet = CheckDec(sCheckVal, info, ref iRetErr);
            }
            else if (info.DispType == 3)
            {
                if (info.ClassNo == 0)
                {
                    // A whole parameter shown as hex goes to CheckNibble; a part of one goes to
                    // CheckNibbleContent first.
                    bRet = CheckNibble(sCheckVal, info, ref iRetErr);
                }
                else
                {
                    bRet = CheckNibbleContent(sCheckVal, info, ref iRetErr);
                    // When the part's text matches no allowed value (code 5), it is merged into
                    // the parameter's current full value, turned into that parameter's paste text,
                    // and the whole value is checked instead; that check decides.
                    if (!bRet && iRetErr == 5)
                    {
                        ItemParameterEditValue data = GetParameterInfo(info.CompornentId, (uint)info.ParameterId);
                        uint iVal = ParameterCommon.SET_nibbleValue(data.AxisVal, info.Size, info.ClassPos, ParameterCommon.Convert_AxisVal(sCheckVal, info.DispType));
                        string pasteVal = GetConvertPasteVal(data, iVal, bRefUnitSelectedFlg);
                        bRet = CheckNibble(pasteVal, data, ref iRetErr);
                    }
                }
            }
            //チェックOKの場合は応答情報をOKに変更しておく
            if (bRet)
            {
                iErr = 0;
            }
            else
            {
                // No matching branch leaves iRetErr at -1, which CheckCopyVal turns into an abort.
                iErr = iRetErr;
            }
        }

        /// <summary>
        /// 数値型のサイズチェック、範囲チェックを行う
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private bool CheckNumber(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, ref int iErr)
        {
            bool bRet = false;
            char[] sePlus_sign_cam = "+-".ToCharArray();
            char[] seNumber_cam = "0123456789".ToCharArray();
            char[] seCheck_cmp = sCheckVal.ToCharArray();
            uint uiCompVal;
            // iErr is raised before each stage, so an early return reports the stage that failed:
            // 2 for characters, 3 for conversion or size, 4 for range.
            iErr = 2;

            //値と判定
            for (int i = 0; i < seCheck_cmp.Length; i++)
            {
                //先頭の+-は許可する
                if (i == 0 && sePlus_sign_cam.Contains(seCheck_cmp[i]))
                {
                    // One leading sign is allowed; +12 and -12 pass, while 1-2 and 1.5 fail with
                    // 2.
                    continue;
                }
                //入力値に0-9では無い文字が入力された場合ERROR
                if (!seNumber_cam.Contains(seCheck_cmp[i]))
                {
                    return bRet;
                }
            }

            iErr = 3;

            // 2015-02-26 単位系の計算を行う
            if (bRefUnitSelectedFlg && info.RefUnitFlg)
            {
                // The typed value is multiplied by Formula and rounded half away from zero to get
                // back to raw units before the size check, e.g. 250 with Formula 4 gives 1000.
                string valCalcation = sCheckVal;
                switch (info.DispType)
                {
                    //10進数符号付き
                    case 1:
                        valCalcation = Convert.ToInt64(Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                    default:
                        // Types other than signed decimal reject a leading minus with code 3.
                        if (seCheck_cmp[0].Equals('-'))
                        {
                            return bRet;
                        }
                        valCalcation = Convert.ToUInt64(Math.Round(Convert.ToDecimal(sCheckVal) * (decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                }

                //サイズチェック (2015-02-26 単位系の結果を元に判定する)
                if (!ParameterCommon.TryParse_ParamVal(valCalcation, info.DispType, info.Size, out uiCompVal))
                {
                    // A value that TryParse_ParamVal does not accept for this DispType and Size
                    // returns code 3.
                    return bRet;
                }
            }
            else if (!ParameterCommon.TryParse_ParamVal(sCheckVal, info.DispType, info.Size, out uiCompVal))
            {
                return bRet;
            }

            // Types treated as signed compare Min and Max with the value as int, e.g. 0xFFFFFF9C
            // is -100 and passes Min -100, Max 100; others compare as uint, with Min and Max cast
            // to uint.
            iErr = 4;
            //符号付き
            if (info.EditType == 1 || 11 == info.EditType || ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                if ((info.Min > (int)uiCompVal) || ((int)uiCompVal > info.Max))
                {
                    return bRet;
                }
            }
            else
            {
                if (((uint)info.Min > uiCompVal) || (uiCompVal > (uint)info.Max))
                {
                    return bRet;
                }
            }

            // All three stages passed; CheckEditData then sets iErr to 0.
            return true;
        }

        /// <summary>
        /// 数値型のサイズチェック、範囲チェックを行う
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <param name="iErr"></param>
        /// <returns></returns>
        private bool CheckNumberDispNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRet = false;
            uint uiCompVal;

            //16進数の確認とサイズ確認
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, ref iErr))
            {
                // CheckTypeHexStringAndSize sets iErr itself when the text is not hex or does not
                // fit Size.
                return bRet;
            }

            // Only the range stage remains; the text is parsed as plain hex digits without a
            // prefix.
            iErr = 4;

            //ここまで来れば変換しても大丈夫なのでuintへ変換
            uiCompVal = uint.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);

            //符号付き
            if (info.EditType == 1 || 11 == info.EditType || ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                // Same signed and unsigned range rules as CheckNumber.
                if ((info.Min > (int)uiCompVal) || ((int)uiCompVal > info.Max))
                {
                    return bRet;
                }
            }
            else
            {
                if (((uint)info.Min > uiCompVal) || (uiCompVal > (uint)info.Max))
                {
                    return bRet;
                }
            }

            return true;
        }
    }
}
