/*
 * Moves safety parameter values between the grid's selected axis and outside sources: parameter
 * information files, container files, an upload from the servo, the servo's mismatch list and CSV
 * text. Reads first build a dictionary keyed by PC number from the axis's whole-value edit rows,
 * let the parameter or container object fill it from the bytes, and then check the CRC and the
 * parameter version against the axis's ASMX. Values that come back are applied through
 * UpdateAxisValue, which imports them into the observable model, refreshes the axis column and
 * sets the project save flag. Helpers for edit validation messages, removing axis columns,
 * first-cell selection and closing the view are also kept here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {
        #region ファイル入出力
        /// <summary>
        /// パラメータ情報ファイルを読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="parameter">読込先</param>
        /// <param name="isUnderAsmxPrmVer">ファイルのパラメータバージョンがASMXより古い場合true</param>
        /// <returns>読込結果</returns>
        private bool ReadParameterInformaionFile(string path, ParameterInfomation parameter, ref bool isUnderAsmxPrmVer)
        {
            byte[] bytes = null;
            // Returns false at once when the file can't be read. This method shows no message for
            // that case.
            if (!LocalLib.ReadFile(path, ref bytes))
            {
                return false;
            }

            // 読込先のパラメータ一覧は編集中の軸から作る（一覧にない番号は読み飛ばす）
            uint axisId = 0;
            // The list is assigned before SetBytes so the byte data has entries to fill. If the
            // axis can't be resolved, the list is empty. axisId is only filled here and is not
            // checked.
            parameter.Data.DataList = CreateParameterDictionary(ref axisId);
            if (!parameter.SetBytes(bytes))
            {
                return false;
            }
            // A CRC mismatch shows a warning and rejects the whole file, even though SetBytes
            // succeeded.
            if (!parameter.CheckCRC)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_READ_FILE_CRC_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // パラメータバージョン確認（ヘッダは上下バイトを入れ替えて保持している）
            EvlavanServoAXIS_INFO axisInfo;
            if (!GetSelectedAxisInfo(out axisInfo))
            {
                return false;
            }
            int asmxVersion = _asmxComponentService.GetServoAxisOptionAsmxVersion(axisInfo);
            // Example: a header value of 0x0201 is compared as 0x0102, which is 258.
            int fileVersion = SwapUpperAndLowerByte(parameter.Header.ParameterVersion);
            // A file newer than the ASMX is refused. A file of equal or older version is accepted.
            if (fileVersion > asmxVersion)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_UNABLE_TO_READ_PARAMETER_VERSION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            // An older file still loads, and the flag tells the caller the file predates the ASMX
            // version. The flag is written only on success, so on any false return the caller's
            // value stays as it was.
            isUnderAsmxPrmVer = fileVersion < asmxVersion;
            return true;
        }

        /// <summary>
        /// コンテナファイルを読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="container">読込先</param>
        /// <returns>読込結果</returns>
        private bool ReadContainaFile(string path, ParameterContainer container)
        {
            byte[] bytes = null;
            if (!LocalLib.ReadFile(path, ref bytes))
            {
                return false;
            }

            uint axisId = 0;
            container.Data.DataList = CreateParameterDictionary(ref axisId);
            if (!container.SetBytes(bytes))
            {
                return false;
            }
            if (!container.CheckCRC)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_READ_FILE_CRC_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // コンテナのパラメータバージョンはASMXのバージョンと一致すること
            EvlavanServoAXIS_INFO axisInfo;
            if (!GetSelectedAxisInfo(out axisInfo))
            {
                return false;
            }
            // Unlike a parameter information file, an older container is refused too. Only an
            // exact version match after the byte swap loads.
            if (SwapUpperAndLowerByte(container.Header.ParameterVersion) != _asmxComponentService.GetServoAxisOptionAsmxVersion(axisInfo))
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_UNABLE_TO_READ_CONTAINER_VERSION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// パラメータ情報ファイルを書き込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="parameter">書込み内容</param>
        /// <returns>書込み結果</returns>
        private bool WriteParameterInformaionFile(string path, ParameterInfomation parameter)
        {
            string fileName = Path.GetFileName(path);
            // CheckFilenameFormat may rewrite fileName through ref. The file is written under the
            // resulting name in the original directory.
            if (!CheckFilenameFormat(ref fileName, PARAMETER_FILE_EXTENSION))
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_WRONG_PARAMETER_NAME"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return LocalLib.WriteFile(Path.Combine(Path.GetDirectoryName(path), fileName), parameter.GetBytes());
        }

        /// <summary>
        /// 選択中の軸のASMXからパラメータ（コンテナ）をアップロードする
        /// </summary>
        /// <param name="container">アップロード結果の格納先</param>
        /// <returns>アップロード結果</returns>
        private bool UploadParameter(ParameterContainer container)
        {
            uint componentId = 0;
            container.Data.DataList = CreateParameterDictionary(ref componentId);
            // uint.MaxValue means the axis couldn't be resolved. In that case nothing is sent to
            // the servo.
            if (componentId == uint.MaxValue)
            {
                return false;
            }
            ushort axisNumber = (ushort)_componentService.GetComponent(componentId).GetAxisIndex();

            // プロトコルの指定は書込み(WriteParameterModel)と同じ
            ComponentInfo.DeviceTypeNum device = (4 == _functionServo.YeGetDeviceIDIF()) ? ComponentInfo.DeviceTypeNum.II : ComponentInfo.DeviceTypeNum.SIII;

            // The upload session must be opened before YeParameterUploadIF is called. A failure
            // here leaves without opening one.
            if (_functionServo.YeParameterDownloadUploadBeginIF(ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_UPLOAD) == YE_FAILURE)
            {
                return false;
            }

            // The buffer is sized to the ushort maximum. fileSize goes in as that capacity and is
            // passed by ref, and only the first fileSize bytes are handed to SetBytes.
            ushort fileSize = 0xFFFF;
            string fileName = "UPLOAD" + CONTAINER_FILE_EXTENSION;
            byte[] bytes = new byte[fileSize];
            ushort progress = 0;
            YeRequestParameterUploadResponse response = new YeRequestParameterUploadResponse();
            // 転送先はサーボパック（書込みと同じ）
            uint ret = _functionServo.YeParameterUploadIF(axisNumber, (ushort)device, 0, ref fileSize, ref fileName, UPLOAD_PASSWORD, ref response, ref bytes, ref progress);
            // A failed call, a zero size, bytes the container can't parse, or a bad CRC each read
            // the last error and then end the upload session before returning false.
            if (ret == YE_FAILURE || fileSize == 0 || !container.SetBytes(bytes.Take(fileSize).ToArray()) || !container.CheckCRC)
            {
                uint lastErr = 0;
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _functionServo.YeParameterDownloadUploadEndIF(ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_UPLOAD);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 選択中の軸の編集値からパラメータ一覧（PC番号をキー）を作成する
        /// </summary>
        /// <param name="componentId">対象軸のコンポーネントID（取得できない場合uint.MaxValue）</param>
        /// <returns>パラメータ一覧</returns>
        private Dictionary<ushort, ParameterInfomationDataItem> CreateParameterDictionary(ref uint componentId)
        {
            Dictionary<ushort, ParameterInfomationDataItem> parameterDictionary = new Dictionary<ushort, ParameterInfomationDataItem>();
            // When the header axis can't be resolved, or the axis has no edit list, an empty
            // dictionary is returned, so a later SetBytes has no entries to fill.
            if (!GetHeaderComponentId(out componentId))
            {
                return parameterDictionary;
            }

            IList<ItemParameterEditValue> editList = GetParamEditValList();
            if (editList == null)
            {
                return parameterDictionary;
            }

            ushort pcNumber = 0;
            // クラス(ビット・ニブル)行は親と同じ値なので、値全体を持つ行だけ登録する
            foreach (var item in editList.Where(x => x.ClassNo == 0))
            {
                // Rows whose UserConstant doesn't parse as a PC number are skipped. If a PC number
                // repeats, the indexer overwrites, so the last row wins. Each entry starts from
                // the row's current AxisVal.
                if (ParameterInfomationDataItem.TryParsePcNumber(item.UserConstant, out pcNumber))
                {
                    parameterDictionary[pcNumber] = new ParameterInfomationDataItem(
                        (ushort)item.ParameterId, item.Size, item.ParameterName, item.UserConstant, pcNumber, item.AxisVal);
                }
            }
            return parameterDictionary;
        }

        /// <summary>
        /// 読み込んだパラメータ値を軸の編集値に反映する
        /// </summary>
        /// <param name="dataList">パラメータ値</param>
        /// <param name="componentId">反映先の軸コンポーネントID</param>
        private void UpdateAxisValue(List<ParameterInfomationDataItem> dataList, uint componentId)
        {
            List<uint> changeIdList = new List<uint>();
            // The model maps the component ID to the axis binding index. changeIdList comes back
            // non-empty only when the import changed values, and that is the only case that sets
            // the project save flag below.
            ushort axisIndex = (ushort)_observableParameterModel.GetAxisBindingIndex(componentId);
            _observableParameterModel.ParameterFileImport(dataList, axisIndex, componentId, true, ref changeIdList);

            string bindingName = _observableParameterModel.GetAxisBindingName(componentId);
            if (FlexGridItem.Columns.Contains(bindingName))
            {
                // The column's edit list is refreshed from the model only when that axis column is
                // currently in the grid.
                SetAxisVal(FlexGridItem.Columns[bindingName].Tag as List<ItemParameterEditValue>, componentId);
            }
            if (changeIdList.Count > 0)
            {
                SetProjectSaveMark(componentId, true);
            }
        }
        #endregion

        #region 軸情報
        /// <summary>
        /// 選択中の軸の軸情報を取得する
        /// </summary>
        private bool GetSelectedAxisInfo(out EvlavanServoAXIS_INFO axisInfo)
        {
            // Returns null and false when no header axis is selected, when the component can't be
            // found, or when it has no axis info.
            axisInfo = null;
            uint componentId;
            if (!GetHeaderComponentId(out componentId))
            {
                return false;
            }
            IComponent component = _componentService.GetComponent(componentId);
            if (component != null)
            {
                axisInfo = component.GetAxisInfo();
            }
            return axisInfo != null;
        }

        /// <summary>
        /// 軸情報からセイフティオプション(ASMX)の情報を取得する
        /// </summary>
        private bool GetSelectedAxisASMX(EvlavanServoAXIS_INFO axisInfo, out EvlavanServoOPTION_INFO optionInfo)
        {
            // オプション種別 2:セイフ
            optionInfo = axisInfo?.clsOption?.FirstOrDefault(x => x.nType == 2);
            // Returns false when axisInfo is null, has no option list, or has no option of that
            // type. Otherwise it takes the first matching option.
            return optionInfo != null;
        }
        #endregion

        #region 安全関連サーボパラメータ不一致
        /// <summary>
        /// 安全関連サーボパラメータの不一致一覧をサーボから読み出す
        /// </summary>
        /// <param name="parameterNumbers">不一致パラメータ番号</param>
        /// <param name="definedList">安全モジュール側の設定値</param>
        /// <param name="settingList">サーボ本体側の設定値</param>
        /// <returns>読出し結果</returns>
        private bool GetSafetyParameterMissmatch(out List<ushort> parameterNumbers, out List<uint> definedList, out List<uint> settingList)
        {
            // The lists are created before any check, so callers get empty, non-null lists on
            // every failure path.
            parameterNumbers = new List<ushort>();
            definedList = new List<uint>();
            settingList = new List<uint>();

            uint componentId;
            if (!GetHeaderComponentId(out componentId))
            {
                return false;
            }
            ushort axis = (ushort)_componentService.GetComponent(componentId).GetAxisIndex();
            byte[] data = new byte[sizeof(ushort)];

            // 比較モードで比較を実行
            if (_functionServo.YeCommandSetDataIF(axis, OPERATION_MODE_SETTING_REFERENCE, sizeof(ushort), SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_MODE, MESPRO_PRIORITY_HIGH) != YE_OK
                || _functionServo.YeCommandSetDataIF(axis, OPERATION_SETTING, sizeof(ushort), OPERATION_SETTING_RUNNING, MESPRO_PRIORITY_HIGH) != YE_OK)
            {
                return false;
            }

            // From here on the servo is in comparison mode. The finally block puts it back in
            // normal mode on every exit from the try, including the early returns inside it.
            bool result = false;
            try
            {
                // 比較完了待ち（100ms x 50回）
                ushort status = SAFETY_RELATED_SERVO_PARAMETER_COMPARISON00_INITIAL;
                // The loop leaves as soon as the status differs from the initial value. If the
                // status stays initial for all 50 reads, the completion check below fails. Each
                // Sleep blocks the calling thread.
                for (int i = 0; i < 50; i++)
                {
                    if (_functionServo.YeCommandGetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_COMPARISON, sizeof(ushort), ref data) != YE_OK)
                    {
                        return false;
                    }
                    status = BitConverter.ToUInt16(data, 0);
                    if (status != SAFETY_RELATED_SERVO_PARAMETER_COMPARISON00_INITIAL)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }
                // 比較中断、比較異常終了、タイムアウト
                if (status != SAFETY_RELATED_SERVO_PARAMETER_COMPARISON_COMPLETE)
                {
                    // Any status other than complete, including the initial value after a timeout,
                    // returns false with empty or partial lists.
                    return false;
                }

                if (_functionServo.YeCommandGetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_MISMATCHE_TOTAL_NUMBER, sizeof(ushort), ref data) != YE_OK)
                {
                    return false;
                }
                // total is the number of mismatch slots to scan. With zero, the lists stay empty
                // and the method succeeds.
                ushort total = BitConverter.ToUInt16(data, 0);

                byte[] value = new byte[sizeof(uint)];
                // For each slot, the index is written first, and the status, parameter number and
                // both values are then read. An unregistered slot adds nothing, so the three lists
                // grow together by one entry per registered slot.
                for (ushort index = 0; index < total; index++)
                {
                    // 不一致インデックスを指定して、登録済みのものだけ読み出す
                    if (_functionServo.YeCommandSetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_MISMATCHE_INDEX, sizeof(ushort), index, MESPRO_PRIORITY_HIGH) != YE_OK
                        || _functionServo.YeCommandGetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_MISMATCH_STATUS, sizeof(ushort), ref data) != YE_OK)
                    {
                        return false;
                    }
                    // A slot counts only when its status has the register-number bit set.
                    if ((BitConverter.ToUInt16(data, 0) & SAFETY_RELATED_SERVO_PARAMETER_MISMATCH_STATUS_REGISTER_NUMBER) == 0)
                    {
                        continue;
                    }

                    if (_functionServo.YeCommandGetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_NUMBER, sizeof(ushort), ref data) != YE_OK)
                    {
                        return false;
                    }
                    parameterNumbers.Add(BitConverter.ToUInt16(data, 0));

                    // The 4-byte value buffer is reused for both reads. Each value is converted
                    // before the next read overwrites it.
                    if (_functionServo.YeCommandGetDataIF(axis, SAFETY_RELATED_SERVO_PARAMETER_VALUES, sizeof(uint), ref value) != YE_OK)
                    {
                        return false;
                    }
                    definedList.Add(BitConverter.ToUInt32(value, 0));

                    if (_functionServo.YeCommandGetDataIF(axis, SERVO_BODY_PARAMETER_VALUES, sizeof(uint), ref value) != YE_OK)
                    {
                        return false;
                    }
                    settingList.Add(BitConverter.ToUInt32(value, 0));
                }
                // result turns true only after every slot has been read without a communication
                // error.
                result = true;
            }
            finally
            {
                // 通常モードに戻す
                _functionServo.YeCommandSetDataIF(axis, OPERATION_MODE_SETTING_REFERENCE, sizeof(ushort), SAFETY_RELATED_SERVO_PARAMETER_NOMAL_MODE, MESPRO_PRIORITY_HIGH);
            }
            return result;
        }

        /// <summary>
        /// 不一致一覧を表示し、適用が選ばれたらサーボ本体の値を編集値に反映する
        /// </summary>
        private bool ParameterMissmatchProcessing(List<ushort> parameterNumbers, List<uint> definedList, List<uint> settingList)
        {
            // The three lists are matched by position, so differing lengths are rejected with a
            // warning before any lookup.
            if (parameterNumbers.Count != definedList.Count || parameterNumbers.Count != settingList.Count)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_MISSMATCH_SAFETY_PARAMETER_LIST_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            uint componentId;
            if (!GetHeaderComponentId(out componentId))
            {
                return false;
            }
            IList<ItemParameterEditValue> editList = GetParamEditValList();
            var dataList = new ObservableCollection<ParameterDisagreementCompareDataGridDetail>();
            var applyList = new List<ParameterInfomationDataItem>();
            bool existDisablePrm = false;
            ushort pcNumber;
            for (int i = 0; i < parameterNumbers.Count; i++)
            {
                // Finds the whole-value edit row whose UserConstant parses to this PC number.
                // Mismatches with no such row are dropped without a message.
                var item = editList?.FirstOrDefault(x => x.ClassNo == 0
                    && ParameterInfomationDataItem.TryParsePcNumber(x.UserConstant, out pcNumber) && pcNumber == parameterNumbers[i]);
                if (item == null)
                {
                    continue;
                }
                string asmxValue, servoValue, editValue;
                // Each value is formatted by the row's display type: the safety-module value, the
                // servo-body value, and the value currently in the grid.
                ConvertParameterValue(item.DispType, definedList[i], out asmxValue);
                ConvertParameterValue(item.DispType, settingList[i], out servoValue);
                ConvertParameterValue(item.DispType, item.AxisVal, out editValue);
                var detail = new ParameterDisagreementCompareDataGridDetail(item.UserConstant, item.ParameterName, asmxValue, servoValue, "Right", editValue);
                // 安全機能選択で無効なパラメータは表示しない
                if (SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(detail))
                {
                    existDisablePrm = true;
                    continue;
                }
                dataList.Add(detail);
                // The apply entry carries the servo-body value (settingList), so applying copies
                // the servo body's value into the grid. dataList and applyList stay aligned by
                // index.
                applyList.Add(new ParameterInfomationDataItem((ushort)item.ParameterId, item.Size, item.ParameterName, item.UserConstant, parameterNumbers[i], settingList[i]));
            }

            if (dataList.Count == 0)
            {
                // When nothing is left to show, the message depends on whether at least one
                // mismatch was hidden as disabled. Both cases return true because they are not
                // errors.
                string key = existDisablePrm ? "EXIST_MISSMATCH_DESABLEPRM" : "NOT_EXIST_MISSMATCH_BETWEEN_EDITSCREEN_AND_SERVO";
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, key),
                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return true;
            }

            ResultParameterDisagreementComparisonView view = new ResultParameterDisagreementComparisonView(_container)
            {
                DataList = dataList,
                Owner = System.Windows.Application.Current.MainWindow
            };
            // Closing the result dialog without confirming changes nothing and still returns true.
            // False comes back only for a list-length error or an unresolved axis.
            if (view.ShowDialog() != true)
            {
                return true;
            }

            // 適用確認
            ConfirmationApplyView confirm = new ConfirmationApplyView(_container)
            {
                DataList = dataList,
                Owner = System.Windows.Application.Current.MainWindow
            };
            // Values are applied only after this second confirmation.
            if (confirm.ShowDialog() == true)
            {
                UpdateAxisValue(applyList, componentId);
            }
            return true;
        }
        #endregion

        #region 編集
        /// <summary>
        /// プロジェクト保存フラグをセットする
        /// </summary>
        /// <param name="compID">軸コンポーネントID</param>
        /// <param name="bSetFlg">プロジェクト保存フラグ</param>
        private void SetProjectSaveMark(uint compID, bool bSetFlg)
        {
            // 保存フラグはサーボ単位なので、同じサーボ配下のヘッダを全て更新する
            uint servoCmpId = _componentService.GetComponentParentID(compID);
            // Example: if axes A and B sit under the same servo, a change on A updates the flag on
            // both headers. Headers already at the value, and those whose column isn't in the
            // grid, are left unchanged.
            foreach (ItemParameterHeader setHeader in _HeaderItem.Where(x => x.ServoId == servoCmpId || x.ComponentId == compID).ToList())
            {
                if (setHeader.ProjectSaveFlg != bSetFlg
                    && FlexGridItem.Columns.Contains(_observableParameterModel.GetAxisBindingName(setHeader.ComponentId)))
                {
                    setHeader.ProjectSaveFlg = bSetFlg;
                }
            }
        }

        /// <summary>
        /// プロジェクト保存フラグを取得する
        /// </summary>
        private bool CheckProjectSaveFlg(uint compornentId)
        {
            ItemParameterHeader hederInfo;
            // A missing or null header reads as false.
            if (_observableParameterModel.DictAxisInfo.TryGetValue(compornentId, out hederInfo) && hederInfo != null)
            {
                return hederInfo.ProjectSaveFlg;
            }
            return false;
        }

        /// <summary>
        /// 編集データのチェック
        /// </summary>
        private bool CheckEditData(string sCheckVal, ItemParameterEditValue info)
        {
            int iErr;
            // The model checks the text using the current reference-unit flag. On failure it
            // returns an error code in iErr, which selects the message.
            bool ret = _observableParameterModel.CheckEditData(sCheckVal, info, _RefUnitSelectedFlg, out iErr);
            if (!ret)
            {
                ShowEditDataError(info, iErr);
            }
            // フォーカスリセット
            FlexGridItem.Focus();
            return ret;
        }

        /// <summary>
        /// 編集データのチェック（ビット・ニブル詳細）
        /// </summary>
        private bool CheckContentEditData(string sCheckVal, ItemParameterEditValue info)
        {
            // Uses the same check and messages as CheckEditData, but doesn't move focus back to
            // the grid.
            int iErr;
            bool ret = _observableParameterModel.CheckEditData(sCheckVal, info, _RefUnitSelectedFlg, out iErr);
            if (!ret)
            {
                ShowEditDataError(info, iErr);
            }
            return ret;
        }

        /// <summary>
        /// 編集データのエラーを表示する（安全パラメータは範囲外・選択肢外を受け付けない）
        /// </summary>
        private void ShowEditDataError(ItemParameterEditValue info, int iErr)
        {
            string key;
            // Codes 4 and 5 choose the out-of-range or data-error message, and the safety variant
            // is used when the row is a safety parameter. Any other code gets the general input
            // message. Example: iErr 4 on a safety parameter gives
            // MB_ERR_SAFETYPARAM_OUTOFRANGE_SINGLE_EXP.
            switch (iErr)
            {
                case 4:
                    key = info.CheckSafetyPrm() ? "MB_ERR_SAFETYPARAM_OUTOFRANGE_SINGLE_EXP" : "MB_ERR_PARAM_OUTOFRANGE_SINGLE_EXP";
                    break;
                case 5:
                    key = info.CheckSafetyPrm() ? "MB_ERR_SAFETYDATA_ERROR_SINGLE_EXP" : "MB_ERR_DATA_ERROR_SINGLE_EXP";
                    break;
                default:
                    key = "MB_ERR_INPUT_VALUE";
                    break;
            }
            _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, key),
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 表示している軸のカラムを削除する
        /// </summary>
        /// <param name="idList">軸コンポーネントIDリスト</param>
        private void RemoveAxisCol(List<uint> idList)
        {
            if (FlexGridItem == null)
            {
                return;
            }
            foreach (uint id in idList)
            {
                // The binding name and index are read from the model before DeleteAxisBindingKey
                // removes that mapping at the end of each pass. Reordering these steps would lose
                // the lookup.
                string colId = _observableParameterModel.GetAxisBindingName(id);
                if (FlexGridItem.Columns.Contains(colId))
                {
                    FlexGridItem.Columns.Remove(FlexGridItem.Columns[colId]);
                }
                // ToList takes a snapshot of the matches, so removing items from _HeaderItem
                // doesn't break the enumeration.
                foreach (ItemParameterHeader item in _HeaderItem.Where(x => x.ComponentId == id).ToList())
                {
                    _HeaderItem.Remove(item);
                }
                if (DispData != null)
                {
                    short axisIndex = _observableParameterModel.GetAxisBindingIndex(id);
                    // -1 means the axis has no binding slot, so the display rows are left
                    // untouched.
                    if (axisIndex != -1)
                    {
                        foreach (var disp in DispData)
                        {
                            disp.SetAxisValue(axisIndex, null);
                        }
                    }
                }
                _observableParameterModel.DeleteAxisBindingKey(id);
            }
            _observableParameterModel.DeleteServoList(idList);
            // Resetting to -1 makes SelectVisibleFirstCell do nothing until a column is selected
            // again.
            this._NowSelectCol = -1;
        }

        /// <summary>
        /// 表示行の先頭セルを選択する
        /// </summary>
        private void SelectVisibleFirstCell()
        {
            C1.WPF.FlexGrid.C1FlexGrid fg = FlexGridItem;
            // Does nothing when there are no rows or when the remembered column is out of range,
            // including -1.
            if (fg == null || fg.Rows.Count <= 0 || _NowSelectCol < 0 || fg.Columns.Count <= _NowSelectCol)
            {
                return;
            }
            // Hidden rows are skipped. The cell of the first visible row in the remembered column
            // is selected.
            C1.WPF.FlexGrid.Row fRow = fg.Rows.FirstOrDefault(x => x.Visible);
            if (fRow != null)
            {
                fg.Select(fRow.Index, _NowSelectCol, true);
            }
        }

        /// <summary>
        /// 画面を閉じる（EditParameterViewModelへ通知）
        /// </summary>
        private void CloseView()
        {
            // Both flags are set before the event is raised, so handlers already see ViewCloseFlg
            // as true.
            _isLoadedCancel = false;
            ViewCloseFlg = true;
            ViewCloseHandler?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region CSVコピー・貼付け
        /// <summary>
        /// 軸列のパラメータをCSV行データにする（値全体を持つ行のみ）
        /// </summary>
        private List<ItemParameterCsv> GetParameterCsvData(IList<ItemParameterEditValue> editList, int iCol)
        {
            var result = new List<ItemParameterCsv>();
            if (editList == null)
            {
                return result;
            }
            // Only whole-value rows that read without error and aren't read-only are used, in
            // ParameterId order. A repeated ParameterId keeps its first row. Values are written as
            // decimal text.
            foreach (var edit in editList.Where(x => x.ClassNo == 0 && !x.ReadErrFlg && !ParameterCommon.CHECK_ReadOnlyType(x.EditType)).OrderBy(x => x.ParameterId))
            {
                if (!result.Exists(x => x.ParameterId == edit.ParameterId))
                {
                    result.Add(new ItemParameterCsv { ParameterId = edit.ParameterId, ParameterName = edit.ParameterName, axisVal = edit.AxisVal.ToString(), Unit = edit.Unit });
                }
            }
            return result;
        }

        /// <summary>
        /// CSV行を読み取る（"ID(16進),名称,値,単位"）
        /// </summary>
        private bool GetPrmCsvItem(string line, out ItemParameterCsv csv)
        {
            csv = new ItemParameterCsv();
            // Example: "1A2,Name,100,mm" gives ID 0x1A2 = 418, value text "100" and unit "mm".
            // Fewer than three fields, an ID that isn't plain hex (a "0x" prefix is rejected by
            // HexNumber), or a value that isn't an unsigned decimal makes it fail. The unit is
            // optional.
            string[] items = line.Split(',');
            long id;
            uint value;
            if (items.Length < 3
                || !long.TryParse(items[0], System.Globalization.NumberStyles.HexNumber, null, out id)
                || !uint.TryParse(items[2], out value))
            {
                return false;
            }
            csv.ParameterId = id;
            csv.ParameterName = items[1];
            csv.axisVal = items[2];
            csv.Unit = items.Length > 3 ? items[3] : string.Empty;
            return true;
        }

        /// <summary>
        /// CSVの値を軸のパラメータへ設定する
        /// </summary>
        private void SetCSVCopyVal(IList<ItemParameterEditValue> editList, List<ItemParameterCsv> csvData, uint compId, bool bFileImport)
        {
            if (editList == null)
            {
                return;
            }
            var dataList = new List<ParameterInfomationDataItem>();
            foreach (var csv in csvData)
            {
                // CSV entries are matched by ParameterId against whole-value rows only. Unmatched
                // entries, read-only rows and values that fail the check are skipped without a
                // message.
                var edit = editList.FirstOrDefault(x => x.ParameterId == csv.ParameterId && x.ClassNo == 0);
                int iErr;
                if (edit == null || ParameterCommon.CHECK_ReadOnlyType(edit.EditType)
                    || !_observableParameterModel.CheckEditData(_observableParameterModel.GetConvertPasteVal(edit, uint.Parse(csv.axisVal), false), edit, false, out iErr))
                {
                    continue;
                }
                dataList.Add(new ParameterInfomationDataItem((ushort)edit.ParameterId, edit.Size, edit.ParameterName, edit.UserConstant, uint.Parse(csv.axisVal)));
            }
            // All accepted values are imported in one call, which also sets the project save flag
            // when the import changed anything.
            UpdateAxisValue(dataList, compId);
        }
        #endregion
    }
}
