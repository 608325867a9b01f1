/*
 * Reads and writes servo parameter values for one component and copies the results into the edit
 * entries held as keys of AxisEditDict. Every read goes through ReadServoValue. It starts a batch
 * read on the servo, polls until the servo reports completion or failure while updating the
 * progress window, and returns results only for the leading IDs that were reached. The list
 * readers then store each value with SetAxisVal or mark it with SetReadErrAxisVal. The writers
 * filter IDs by ReadErrFlg and read-only type, choose the write-protect flag, call WriteServoValue
 * and store the returned values, while ReadCompareServoParam fills a caller-owned copy list and
 * decodes packed sub-fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Models
{
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        //-----------------------------------------------------------------------------
        public long ReadServoAllParam(uint compornentId)
        {
            // 1 is the success code throughout, and an empty or null parameter list leaves it
            // unchanged, so having nothing to read reports success.
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;

            IList<ItemParameterEditValue> paramList = GetParameterList(compornentId);
            if (paramList != null && paramList.Count() > 0)
            {
                // IDs are taken in list order, and that order is the index used below to match
                // results back to requested IDs.
                paramIDList = new uint[paramList.Count()];
                for (int index = 0; index < paramList.Count(); index++)
                {
                    paramIDList[index] = (uint)paramList[index].ParameterId;
                }

                // valueInfo can come back shorter than paramIDList when the batch stops early,
                // because ReadServoValue returns only the leading IDs that were reached, in
                // request order.
                funcRtn = ReadServoValue(compornentId, paramIDList, ref valueInfo);
                for (int index = 0; index < valueInfo.Length; index++)
                {
                    // Only Success == 1 counts as a good read. A good read is stored with the
                    // fourth SetAxisVal argument false, while the write paths pass true there.
                    if (1 == valueInfo[index].Success)
                    {
                        SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, false, true);
                    }
                    else
                    {
                        // The requested ID is used rather than the result's ParamID, so the error
                        // mark lands on the ID that was asked for.
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }

                // IDs the batch never reached also get the read-error mark. For example, 5
                // requested IDs with 3 results leave indices 3 and 4 to this loop.
                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int index = valueInfo.Length; index < paramIDList.Length; index++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }
            }
            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long ReadCompareServoParam(uint compornentId, ref List<ItemParameterEditValue> compServoParamInfo)
        {
            uint compoId = compornentId;
            long funcRtn = 1;

            ItemParameterServoValue[] paramValueInfo = null;

            // Nibble sub-entries are copied here as well. Each one shares a ParameterId and Unit
            // with its parent entry.
            IOrderedEnumerable<ItemParameterEditValue> readParamList = AxisEditDict.Keys.Where(sv => sv.CompornentId == compoId).OrderBy(pId => pId.ParameterId).ThenBy(digit => digit.ClassFlg).ThenBy(classNo => classNo.ClassNo);
            // When the component has no entries, nothing is copied or read and 1 is returned.
            if (readParamList != null && readParamList.Count() > 0)
            {
                foreach (var pList in readParamList)
                {
                    // Each entry is copied into a new object, so values decoded below land in the
                    // caller's list and not in the AxisEditDict keys. EditFlg is reset on every
                    // copy, and copies are appended to compServoParamInfo without clearing it
                    // first.
                    ItemParameterEditValue param = new ItemParameterEditValue();
                    param.CompornentId = pList.CompornentId;
                    param.ParameterId = pList.ParameterId;
                    param.ClassFlg = pList.ClassFlg;
                    param.ClassNo = pList.ClassNo;
                    param.ClassPos = pList.ClassPos;
                    param.NibbleDataId = pList.NibbleDataId;
                    param.ClassNibbleContent = pList.ClassNibbleContent;
                    param.DecDataId = pList.DecDataId;
                    param.DecdataNum = pList.DecdataNum;
                    param.ClassDecContent = pList.ClassDecContent;
                    param.Size = pList.Size;
                    param.Unit = pList.Unit;
                    param.EditType = pList.EditType;
                    param.DispType = pList.DispType;
                    param.EditFlg = false;

                    compServoParamInfo.Add(param);
                }

                // The IDs to read come from GetParameterList, not from the copies, so an ID with
                // no matching parent copy is skipped in the loop below.
                var paramList = GetParameterList(compoId);

                if (paramList != null && paramList.Count() > 0)
                {
                    uint[] paramIDList = new uint[paramList.Count()];
                    for (int index = 0; index < paramList.Count(); index++)
                    {
                        paramIDList[index] = (uint)paramList[index].ParameterId;
                    }

                    funcRtn = ReadServoValue(compoId, paramIDList, ref paramValueInfo);

                    // Values are applied only when the whole batch returned 1, and otherwise the
                    // copies keep only their copied fields. The per-result Success flag is not
                    // consulted, so every returned Value is applied.
                    if (funcRtn == 1)
                    {
                        // paramValueInfo[index] pairs with paramIDList[index] because
                        // ReadServoValue keeps request order and returns a leading prefix of the
                        // IDs.
                        for (int index = 0; index < paramValueInfo.Length; index++)
                        {
                            // Find returns the parent entry (ClassNo 0) with this ID rather than
                            // a nibble sub-entry.
                            ItemParameterEditValue readItemEditVal = compServoParamInfo.Find(item => item.ParameterId == paramIDList[index] && item.ClassNo == 0);
                            // A read ID that has no parent copy in the list is skipped without
                            // error.
                            if (readItemEditVal == null)
                            {
                                continue;
                            }

                            uint readValue = paramValueInfo[index].Value;

                            // Entries with DispType 3 hold packed sub-fields that are decoded
                            // below, and every other DispType just takes the raw value.
                            switch (readItemEditVal.DispType)
                            {
                                case 3:
                                    {
                                        // A byte-type entry keeps only the low 8 bits, so a read
                                        // value of 0x1234 is stored as 0x34.
                                        if (ParameterCommon.CHECK_ByteType(readItemEditVal.EditType))
                                        {
                                            readItemEditVal.AxisVal = readValue & 0xFF;
                                        }
                                        else
                                        {
                                            readItemEditVal.AxisVal = readValue;
                                        }

                                        // ニブル領域へ編集値を格納
                                        var nibbleDataList = from nibbleVal in compServoParamInfo
                                                             where nibbleVal.CompornentId == compoId &&
                                                                   nibbleVal.ParameterId == readItemEditVal.ParameterId &&
                                                                   nibbleVal.NibbleDataId == readItemEditVal.NibbleDataId &&
                                                                   nibbleVal.ClassNo != 0
                                                             orderby nibbleVal.ClassPos
                                                             select nibbleVal;
                                        // Sub-entries share the parent's ParameterId and
                                        // NibbleDataId and have a non-zero ClassNo, and they are
                                        // visited in ClassPos order. Each field is extracted from
                                        // the full readValue, not from the masked parent value.
                                        foreach (var nibbleData in nibbleDataList)
                                        {
                                            // Type checks run bit first, then byte, with nibble as
                                            // the fallback. The continue statements ensure each
                                            // sub-entry is decoded by exactly one of these
                                            // extractors.
                                            if (ParameterCommon.CHECK_BitType(nibbleData.EditType))
                                            {
                                                // Size and ClassPos give the width and the position
                                                // of the field inside readValue.
                                                uint bitValue = ParameterCommon.GET_bitValue(readValue, nibbleData.Size, nibbleData.ClassPos);
                                                nibbleData.AxisVal = bitValue;
                                                continue;
                                            }
                                            if (ParameterCommon.CHECK_ByteType(nibbleData.EditType))
                                            {
                                                uint byteValue = ParameterCommon.GET_byteValue(readValue, nibbleData.Size, nibbleData.ClassPos);
                                                nibbleData.AxisVal = byteValue;
                                                continue;
                                            }

                                            uint nibbleValue = ParameterCommon.GET_nibbleValue(readValue, nibbleData.Size, nibbleData.ClassPos);
                                            nibbleData.AxisVal = nibbleValue;
                                        }
                                    }
                                    break;

                                // Non-packed entries store the whole value, or only its low byte
                                // for byte-type entries.
                                default:
                                    if (ParameterCommon.CHECK_ByteType(readItemEditVal.EditType))
                                    {
                                        readItemEditVal.AxisVal = readValue & 0xFF;
                                    }
                                    else
                                    {
                                        readItemEditVal.AxisVal = readValue;
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long ReadServoEditParam(uint compornentId)
        {
            // Follows the same flow as ReadServoAllParam, but the IDs come from
            // GetEditParameterList.
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;

            IList<ItemParameterEditValue> paramList = GetEditParameterList(compornentId);
            if (paramList != null && paramList.Count() > 0)
            {
                paramIDList = new uint[paramList.Count()];
                for (int index = 0; index < paramList.Count(); index++)
                {
                    paramIDList[index] = (uint)paramList[index].ParameterId;
                }

                funcRtn = ReadServoValue(compornentId, paramIDList, ref valueInfo);
                for (int index = 0; index < valueInfo.Length; index++)
                {
                    if (1 == valueInfo[index].Success)
                    {
                        SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, false, true);
                    }
                    else
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }

                // As in ReadServoAllParam, any requested IDs beyond the returned results are
                // marked as read errors.
                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int index = valueInfo.Length; index < paramIDList.Length; index++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }
            }
            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long ReadServoProfinetParam(uint compornentId)
        {
            // Follows the same flow, with IDs from GetProfinetParameterList. That list is null
            // when no user-unit or telegram flag selects anything, so nothing is read and 1 is
            // returned.
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;

            IList<ItemParameterEditValue> paramList = GetProfinetParameterList(compornentId);
            if (paramList != null && paramList.Count() > 0)
            {
                paramIDList = new uint[paramList.Count()];
                for (int index = 0; index < paramList.Count(); index++)
                {
                    paramIDList[index] = (uint)paramList[index].ParameterId;
                }

                funcRtn = ReadServoValue(compornentId, paramIDList, ref valueInfo);
                for (int index = 0; index < valueInfo.Length; index++)
                {
                    if (1 == valueInfo[index].Success)
                    {
                        SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, false, true);
                    }
                    else
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }

                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int index = valueInfo.Length; index < paramIDList.Length; index++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[index]);
                    }
                }
            }

            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public IList<ItemParameterEditValue> GetProfinetParameterList(uint compornentId)
        {
            // Each IsWrite flag adds its own group of entries for this component. An entry that
            // matches several groups is added once for each group.
            List<ItemParameterEditValue> paramList = new List<ItemParameterEditValue>();

            if (IsWriteUserUnitVelocity)
            {
                // Selects velocity-unit entries, skipping any whose EditType has every bit of 1000
                // set.
                IEnumerable<ItemParameterEditValue> velPositionList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.UnitName == PRM_UNIT_NAME_VEL_UNIT && (x.EditType & 1000) != 1000);
                if (velPositionList != null)
                {
                    paramList.AddRange(velPositionList);
                }
            }

            if (IsWriteUserUnitAcceleration)
            {
                IEnumerable<ItemParameterEditValue> accPositionList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.UnitName == PRM_UNIT_NAME_ACC_UNIT && (x.EditType & 1000) != 1000);
                if (accPositionList != null)
                {
                    paramList.AddRange(accPositionList);
                }
            }

            if (IsWriteUserUnitPosition || IsWriteUserUnitVelocity || IsWriteUserUnitAcceleration)
            {
                // IDs 3056, 3058 and 3060 are read whenever any user-unit flag is set. These
                // queries are limited to parameters of the given component.
                IEnumerable<ItemParameterEditValue> specifiedPosList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && (x.ParameterId == 3056 || x.ParameterId == 3058 || x.ParameterId == 3060));
                if (specifiedPosList != null)
                {
                    paramList.AddRange(specifiedPosList);
                }
            }

            if (IsWriteTeleMapStandardGeneralTelegram)
            {
                // The two ranges are adjacent, so together they select IDs 3072 through 3103.
                IEnumerable<ItemParameterEditValue> TelegramsList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && ((x.ParameterId >= 3072 && x.ParameterId <= 3087) || (x.ParameterId >= 3088 && x.ParameterId <= 3103)));
                if (TelegramsList != null)
                {
                    paramList.AddRange(TelegramsList);
                }
            }

            // An empty result is returned as null rather than as an empty list, so callers must
            // test for null, as the Read methods do.
            if (paramList.Count <= 0)
            {
                paramList = null;
            }

            return paramList;
        }

        //-----------------------------------------------------------------------------
        public List<ParameterListItem> CreateUserUnitsParameterDataList(uint compoId)
        {
            List<ParameterListItem> paramList = null;
            // Always returns a list, which is empty when neither the velocity nor the acceleration
            // flag is set. Unlike GetProfinetParameterList, it omits the 3056, 3058 and 3060
            // entries and the telegram entries.
            paramList = new List<ParameterListItem>();

            if (IsWriteUserUnitVelocity)
            {
                var velParLists = AxisEditDict.Keys.Where(x => x.CompornentId == compoId && x.UnitName == PRM_UNIT_NAME_VEL_UNIT && (x.EditType & 1000) != 1000);
                if (velParLists != null && velParLists.Count() > 0)
                {
                    foreach (var list in velParLists)
                    {
                        // Each row takes the entry's UserConstant, ParameterName and Unit.
                        paramList.Add(new ParameterListItem(list.UserConstant, list.ParameterName, list.Unit));
                    }
                }
            }

            if (IsWriteUserUnitAcceleration)
            {
                var accParLists = AxisEditDict.Keys.Where(x => x.CompornentId == compoId && x.UnitName == PRM_UNIT_NAME_ACC_UNIT && (x.EditType & 1000) != 1000);
                if (accParLists != null && accParLists.Count() > 0)
                {
                    foreach (var list in accParLists)
                    {
                        paramList.Add(new ParameterListItem(list.UserConstant, list.ParameterName, list.Unit));
                    }
                }
            }
            return paramList;
        }

        //-----------------------------------------------------------------------------
        public long WriteServoAllParam(uint compornentId)
        {
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;
            bool accessWriteProtect;

            IList<ItemParameterEditValue> paramList = GetParameterList(compornentId);
            if (paramList != null && paramList.Count() > 0)
            {
                // Only IDs that pass the filters below are collected, so the array sent to
                // WriteServoValue has no empty slots.
                List<uint> writableParamIdList = new List<uint>();

                // ServoParamList の ReadErrFlg が false のもののみ書き込みを行う
                for (int index = 0; index < paramList.Count(); index++)
                {
                    // An entry flagged by a failed read is never written.
                    if (paramList[index].ReadErrFlg == false)
                    {
                        // For an option module with a telegram-map change pending, IDs 3072 and
                        // 3088 are written even when their EditType is read-only.
                        if (_productInfoService.IsOptionModule(compornentId, 0) == true)
                        {
                            // オプションモジュール
                            if (IsWriteTeleMapFreeTeleConf == true || IsWriteTeleMapNoTelegram == true)
                            {
                                // 変更ありの場合
                                if ((paramList[index].ParameterId  == 3072) ||
                                    (paramList[index].ParameterId  == 3088))
                                {
                                    // 受信テレグラム(3072) / 送信テレグラム(3088)は書き込みを行う
                                    writableParamIdList.Add((uint)paramList[index].ParameterId);
                                    continue; // 後の READONLY 考慮処理は行わずに次のパラメータに進む
                                }
                            }
                        }

                        if (!ParameterCommon.CHECK_ReadOnlyType(paramList[index].EditType))
                        {
                            // READONLY 以外のものは書き込みを行う
                            writableParamIdList.Add((uint)paramList[index].ParameterId);
                        }
                        // READONLY のものは書き込みを行わない
                    }
                }

                paramIDList = new uint[writableParamIdList.Count];
                writableParamIdList.CopyTo(paramIDList);

                // Write protection stays on only for a connection that is neither the emulator nor
                // an option module.
                accessWriteProtect = true;
                //接続先がエミュレータの場合は書き込みプロテクトをかける
                if (_interprocComService.AppExecMode == AppExecMode.Emulator)
                {
                    accessWriteProtect = false;
                }
                // オプションモジュール（IB/OB、VIO、Profiner、MBUS）の場合は書き込みプロテクトをかける
                else if (_productInfoService.IsOptionModule(compornentId, 0) == true)
                {
                    accessWriteProtect = false;
                }

                // The fourth argument is false, so the information dialog is not suppressed.
                funcRtn = WriteServoValue(compornentId, paramIDList, ref valueInfo, false, accessWriteProtect);

                // 成功失敗にかかわらず時は、強制的に緑(UItblGreen)にして返却する
                if (valueInfo != null)
                {
                    // A result is stored, with the written flag true, when protection is off, when
                    // the write reported a non-zero Success, or when the ID is a safety parameter.
                    // Any other result is left untouched here.
                    for (int index = 0; index < valueInfo.Length; index++)
                    {
                        // プロテクトモードがオフか、書き込み成功、Safetyパラメータの時に色を設定
                        if ((accessWriteProtect == false) ||
                            (valueInfo[index].Success != 0) ||
                            (CheckSafetyPrmID(valueInfo[index].ParamID) == true))
                        {
                            SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, true, true);
                        }
                    }
                }
            }

            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long WriteServoEditParam(uint compornentId, bool infoNonDispFg = false)
        {
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;
            bool accessWriteProtect;

            IList<ItemParameterEditValue> paramList = GetEditParameterList(compornentId);
            if (paramList != null && paramList.Count() > 0)
            {
                // オプションモジュール（IB/OB、VIO、Profiner、MBUS）の場合
                if (_productInfoService.IsOptionModule(compornentId, 0) == true)
                {
                    // The list is extended by ref before the ID array is sized, so entries added
                    // here are included in the write.
                    if (IsWriteTeleMapFreeTeleConf == true || IsWriteTeleMapNoTelegram == true)
                    {
                        // 非編集パラメータを編集パラメータに格納する
                        AddTeleMapNotEditParamToEditParamList(compornentId, ref paramList);
                    }
                }

                // The array has one slot per list entry and is filled by index, so slot i
                // corresponds to paramList[i].
                paramIDList = new uint[paramList.Count()];

                // ReadErrFlg が false のもののみ書き込みを行う
                for (int index = 0; index < paramList.Count(); index++)
                {
                    if (paramList[index].ReadErrFlg == false)
                    {
                        if (_productInfoService.IsOptionModule(compornentId, 0) == true)
                        {
                            // オプションモジュール
                            if (IsWriteTeleMapFreeTeleConf == true || IsWriteTeleMapNoTelegram == true)
                            {
                                // 変更ありの場合
                                if ((paramList[index].ParameterId  == 3072) ||
                                    (paramList[index].ParameterId  == 3088))
                                {
                                    // 受信テレグラム(3072) / 送信テレグラム(3088)は書き込みを行う
                                    paramIDList[index] = (uint)paramList[index].ParameterId;
                                    continue; // 後の READONLY 考慮処理は行わずに次のパラメータに進む
                                }
                            }
                        }

                        if (!ParameterCommon.CHECK_ReadOnlyType(paramList[index].EditType))
                        {
                            // READONLY以外のものは書き込みを行う
                            paramIDList[index] = (uint)paramList[index].ParameterId;
                        }
                        // READONLY のものは書き込みを行わない
                    }
                }

                    // Uses the same protect rule as WriteServoAllParam: protection is off for the
                    // emulator and for option modules.
                    accessWriteProtect = true;
                    //接続先がエミュレータの場合は書き込みプロテクトをかける
                    if (_interprocComService.AppExecMode == AppExecMode.Emulator)
                    {
                        accessWriteProtect = false;
                    }
                    // オプションモジュール（IB/OB、VIO、Profiner、MBUS）の場合は書き込みプロテクトをかける
                    else if (_productInfoService.IsOptionModule(compornentId, 0) == true)
                    {
                        accessWriteProtect = false;
                    }

                    //infoNonDispFgにtrueが入った場合、失敗した場合でも情報ダイアログは表示しない
                    funcRtn = WriteServoValue(compornentId, paramIDList, ref valueInfo, infoNonDispFg, accessWriteProtect);

                    // 成功失敗にかかわらず時は、強制的に緑(UItblGreen)にして返却する
                    if (valueInfo != null)
                    {
                        for (int index = 0; index < valueInfo.Length; index++)
                        {
                            // プロテクトモードがオフか、書き込み成功、Safetyパラメータの時に色を設定
                            if ((accessWriteProtect == false) ||
                                (valueInfo[index].Success != 0) ||
                                (CheckSafetyPrmID(valueInfo[index].ParamID) == true))
                            {
                                SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, true, true);
                            }
                        }
                    }
            }

            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long ReadCellParam(uint compornentId, uint paramId)
        {
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;

            // Performs a one-ID read through the same batch path. There is no tail loop, so if the
            // batch stops before this ID, valueInfo is empty and nothing is stored or marked.
            paramIDList = new uint[] { paramId };

            funcRtn = ReadServoValue(compornentId, paramIDList, ref valueInfo);
            for (int index = 0; index < valueInfo.Length; index++)
            {
                if (1 == valueInfo[index].Success)
                {
                    SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, false, true);
                }
                else
                {
                    SetReadErrAxisVal(compornentId, paramIDList[index]);
                }
            }
            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long WriteCellParam(uint compornentId, uint paramId)
        {
            long funcRtn = 1;
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;

            paramIDList = new uint[] { paramId };

            // Write protection is always off here and the information dialog is not suppressed.
            // Every returned result is stored whatever its Success value.
            funcRtn = WriteServoValue(compornentId, paramIDList, ref valueInfo, false, false);

            // 成功失敗にかかわらず時は、強制的に緑(UItblGreen)にして返却する
            if (valueInfo != null)
            {
                for (int index = 0; index < valueInfo.Length; index++)
                {
                    // 色付け
                    SetAxisVal(compornentId, valueInfo[index].ParamID, valueInfo[index].Value, true, true);
                }
            }
            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        public long InitServo(uint compornentId, uint initializeType)
        {
            long funcRtn = 1;
            string strProgressTitle = string.Empty;

            // The progress window is shown before initialization and retitled for reading
            // afterward, so the progress calls inside ReadServoValue update that same window.
            strProgressTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_INIT_TITLE");
            _pwService.ChangeProcessMessage(strProgressTitle);
            _pwService.ShowProgressWindow();

            funcRtn = InitializeServoValue(compornentId, initializeType);
            if (funcRtn == 1)
            {
                // パラメータ初期化後、全パラメータの編集値を取得に行く
                strProgressTitle = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
                _pwService.ChangeTypeProgressWindow(ProgressType.SERVO_TO_PC, strProgressTitle, true, true, false);

                // All values are read back only after initialization returns 1, and any other code
                // is returned unchanged.
                funcRtn = ReadServoAllParam(compornentId);
            }
            return funcRtn;
        }

        //-----------------------------------------------------------------------------
        private long ReadServoValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Returns 1 on success, -1 when the servo reports an unexpected execute_status, -2
            // when a completion poll fails, or the start call's own code when the batch does not
            // start.
            long funcRtn = 1;
            uint errorCode = 0;
            EvlavanServoMONITOR_STATUS monitorStatus;
            EvlavanServoPRMVALUEINFO[] prmValueInfo;
            int paramCount = 0;
            int readCount = 0;
            // continueFlg drives the polling loop, and any non-zero value means keep polling.
            ushort continueFlg = 1;
            ushort completeCount = 0;
            IntPtr valueBuffer = IntPtr.Zero;
            IntPtr statusBuffer = IntPtr.Zero;
            ItemParameterEditValue paramInfo = null;

            paramCount = paramIDList.Length;
            // An empty ID list returns 1 at once and leaves valueInfo exactly as it was passed in.
            if (paramCount < 1)
            {
                return funcRtn;
            }

            monitorStatus = new EvlavanServoMONITOR_STATUS();
            // One element is allocated per requested ID so that the buffer copy has a slot for
            // each.
            prmValueInfo = new EvlavanServoPRMVALUEINFO[paramCount];
            for (int index = 0; index < paramCount; index++)
            {
                prmValueInfo[index] = new EvlavanServoPRMVALUEINFO();
            }

            // The progress window gets the total ID count and the component before polling starts.
            _pwService.SetParamMaxCount(paramCount);
            _pwService.StartAxisID(compornentId);
            paramInfo = GetParameterInfo(compornentId, paramIDList[0]);
            _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));

            uint connectStatus = 0;
            // The batch runs only when the connect status is 0. Otherwise nothing is read,
            // prmValueInfo keeps its freshly constructed elements, and the result count depends on
            // the new monitorStatus.
            _functionServo.YeGetServoConnectStatusIF(compornentId, ref connectStatus);
            if (connectStatus == 0)
            {
                // The same 36151 is passed to both the start call and the completion call. The
                // servo fills valueBuffer and statusBuffer, which are copied out after polling
                // ends.
                funcRtn = _functionServo.YeGetPrmValueBatchIF(compornentId, 36151, 0, 0, (ushort)paramCount, ref paramIDList, ref valueBuffer, ref statusBuffer);
                if (funcRtn == 1)
                {
                    // The completion call is polled repeatedly until status 2, a failed poll, or
                    // an unknown status ends the loop.
                    while (continueFlg != 0)
                    {
                        monitorStatus = null;
                        monitorStatus = new EvlavanServoMONITOR_STATUS();
                        funcRtn = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, 36151, ref monitorStatus, ref completeCount);
                        // A failed poll stops the loop, returns -2 and records the servo's last
                        // error code for this component.
                        if (funcRtn != 1)
                        {
                            continueFlg = 0;
                            funcRtn = -2;
                            _functionServo.YeGetLastErrorIF(ref errorCode);
                            _errorService.SetError(compornentId, errorCode);
                            break;
                        }

                        switch (monitorStatus.execute_status)
                        {
                            // Statuses 0 and 1 mean the batch is still running. completeCount
                            // serves as both the progress count and the index of the next ID, so
                            // with 10 IDs and completeCount 4 the window shows the fifth ID's
                            // name.
                            case 0:
                            case 1:
                                if (0 < completeCount)
                                {
                                    _pwService.ParamCountValue(completeCount);
                                    if (completeCount < paramIDList.Length)
                                    {
                                        paramInfo = GetParameterInfo(compornentId, paramIDList[completeCount]);
                                        _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));
                                    }
                                }
                                continueFlg = 1;
                                break;

                            // Status 2 is the finished state, and below every ID is treated as
                            // read.
                            case 2:
                                if (0 < completeCount)
                                {
                                    _pwService.ParamCountValue(completeCount);
                                }
                                continueFlg = 0;
                                break;

                            // Any other status ends polling with -1 and is passed on as a
                            // communication status error.
                            default:
                                continueFlg = 0;
                                funcRtn = -1;
                                _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)(int)monitorStatus.execute_status);
                                break;
                        }
                    }
                }
                else if (funcRtn != SAFETY_CANCEL)
                {
                    // When the start call returns SAFETY_CANCEL, no last-error code is recorded,
                    // though the code is still returned.
                    _functionServo.YeGetLastErrorIF(ref errorCode);
                    _errorService.SetError(compornentId, errorCode);
                }

                // The copy runs whenever a batch was attempted, even after a failure, so
                // prmValueInfo holds whatever the buffers contain at that point.
                _functionServo.YeGetPrmValueBatchCopyIF(valueBuffer, statusBuffer, ref prmValueInfo);
            }

            readCount = 0;
            // When the batch finished, every ID counts as read. Otherwise monitorStatus.data holds
            // the ID where the batch stopped, and only the IDs before it count. For example, IDs
            // {100, 101, 102} with data 102 give readCount 2, and if no ID matches, readCount
            // becomes paramCount.
            if (monitorStatus.execute_status == 2)
            {
                readCount = paramCount;
            }
            else
            {
                for (int index = 0; index < paramCount; index++)
                {
                    if (paramIDList[index] == monitorStatus.data)
                    {
                        break;
                    }
                    readCount++;
                }
            }

            // Results are built from the leading readCount IDs in request order, which lets
            // callers pair valueInfo[i] with paramIDList[i] and treat the rest as unread.
            valueInfo = new ItemParameterServoValue[readCount];
            for (int index = 0; index < readCount; index++)
            {
                valueInfo[index] = new ItemParameterServoValue(paramIDList[index], prmValueInfo[index]);
            }

            return funcRtn;
        }
    }
}
