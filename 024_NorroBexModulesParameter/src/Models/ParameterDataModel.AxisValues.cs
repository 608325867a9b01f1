/*
 * Keeps per-axis parameter entries in AxisEditDict in step with values read from a servo or
 * entered by the user, and answers lookups over them. Each key of AxisEditDict is an
 * ItemParameterEditValue: the entry with ClassNo 0 is the parameter itself, and entries with a
 * non-zero ClassNo are its sub-fields under the same ParameterId. Device reads go through
 * SetAxisVal, or SetReadErrAxisVal when a read fails. User edits go through ChangeAxisVal. Both
 * refresh sub-fields and, for parameters flagged common, copy the value to the other axes under
 * the same parent component. The access level and servo or axis names come from a file, the servo
 * interface or the product-info service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Functions.Jaltavia;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Models
{
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        /// <summary>
        /// アクセス権情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private ushort ReadAccessLevel(uint compornentId, bool IsOnline, string filePath)
        {
            // Starts at 1, which is the level returned whenever neither the file nor the servo
            // gives a usable value.
            ushort accessLevel = 1;

            // Offline, the level is read from the file at filePath; online, the servo for
            // compornentId is asked.
            if (false == IsOnline)
            {
                List<UsrsFileData> dataList;
                // An empty path or a failed file read leaves the default level of 1.
                if ((true != string.IsNullOrEmpty(filePath))
                    && _fileService.ReadFileData(filePath, out dataList))
                {
                    // The key "ACCESS-LEVEL" is tried first, and "AccessLevel" only when the first
                    // lookup returns null; when both are null the default of 1 stays.
                    string[] valueparts = _fileService.GetValue("ACCESS-LEVEL", dataList);
                    if (null == valueparts)
                    {
                        valueparts = _fileService.GetValue("AccessLevel", dataList);
                    }
                    if (null != valueparts)
                    {
                        // Only the first element of the value is parsed. TryParse writes 0 to
                        // accessLevel when it fails, so the default of 1 has to be put back here.
                        // For example, "abc" or "70000" (above the ushort range) yields 1, not 0.
                        if (!ushort.TryParse(valueparts[0], out accessLevel))
                        {
                            accessLevel = 1;
                        }
                    }
                }
            }
            else
            {
                uint connectErrorCode = 0;

                // A non-zero connectErrorCode means the servo is not queried at all, which leaves
                // level 1.
                _functionServo.YeGetServoConnectStatusIF(compornentId, ref connectErrorCode);
                if (0 == connectErrorCode)
                {
                    // YePassBeginIF and YePassEndIF bracket the status query. The end call runs
                    // whether or not the query succeeded, so any change here must keep that
                    // pairing.
                    _functionServo.YePassBeginIF(compornentId);
                    // Any return value other than 1 counts as failure, and whatever level the call
                    // wrote is replaced by 1.
                    if (1 != _functionServo.YePassGetStatusIF(compornentId, ref accessLevel))
                    {
                        accessLevel = 1;
                    }
                    _functionServo.YePassEndIF(compornentId);
                }
            }

            return accessLevel;
        }

        /// <summary>
        /// 登録済み軸リスト削除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public long DeleteServoList(List<uint> list)
        {
            // Stays 0; nothing in the loop sets it, so callers always see 0.
            long errCode = 0;
            // Ids present in neither dictionary are passed over without error. A duplicate id in
            // list is harmless, because the second pass finds nothing left to remove.
            foreach (var id in list)
            {
                // Entries are matched by their dictionary value, not by their key. ToList takes a
                // snapshot, so removing from AxisEditDict inside the loop does not disturb the
                // enumeration.
                var dictAxisEdit = AxisEditDict.Where(x => x.Value == id).ToList();
                if (null != dictAxisEdit && dictAxisEdit.Count() > 0)
                {
                    foreach (var keyValue in dictAxisEdit)
                    {
                        AxisEditDict.Remove(keyValue.Key);
                        // The category list is removed under the same value that matched id, so
                        // deleting an axis also drops its categories.
                        _categoryList.Remove(keyValue.Value);
                    }
                }
                // Parameter-key entries are matched on the CompornentId of the key. Each match
                // removes its value from _paraFixelist and its key from AxisParaKeyDict.
                var dictparafix = AxisParaKeyDict.Where(x => x.Key.CompornentId == id).ToList();
                if (null != dictparafix && dictparafix.Count() > 0)
                {
                    foreach (var dictkeyValue in dictparafix)
                    {
                        _paraFixelist.Remove(dictkeyValue.Value);
                        AxisParaKeyDict.Remove(dictkeyValue.Key);
                    }
                }
            }
            return errCode;
        }

        /// <summary>
        /// サーボ名取得
        /// </summary>
        /// <param name="servoId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            bool flg = false;

            // Every execution mode other than Realtime asks for the display name; only Realtime
            // uses the plain servo name.
            if (AppExecMode.Realtime != _interprocComService.AppExecMode)
            {
                flg = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                flg = _productInfoService.GetServoName(servoId, ref name);
            }

            return flg;
        }

        /// <summary>
        /// 軸名称取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetAxisName(uint compornentId, ref string name)
        {
            // The result of the lookup is ignored and true is always returned, so callers cannot
            // tell a failed lookup from a successful one.
            _productInfoService.GetDispExAddress(compornentId, ref name);
            return true;
        }

        /// <summary>
        /// パラメータ数取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private int GetParameterCount(uint compornentId)
        {
            // Only ClassNo 0 entries are counted, so sub-fields do not add to the parameter count.
            int count = AxisEditDict.Keys.Count(x => (x.CompornentId == compornentId) && (x.ClassNo == 0));
            return count;
        }

        /// <summary>
        /// パラメータリスト取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private IList<ItemParameterEditValue> GetParameterList(uint compornentId)
        {
            List<ItemParameterEditValue> list = null;
            // Selects the main entries of the axis, in ascending ParameterId order.
            var dict = AxisEditDict.Keys.Where(x => (x.CompornentId == compornentId) && (x.ClassNo == 0)).OrderBy(y => y.ParameterId);

            // Returns null, not an empty list, when the axis has no main entries; SetAxisVal uses
            // ?? to cope with that.
            if ((null != dict) && (dict.Count() > 0))
            {
                // The ordered keys are copied into a new list, so callers can index it and later
                // dictionary removals do not change it.
                list = new List<ItemParameterEditValue>(dict);
            }
            return list;
        }

        /// <summary>
        /// Unlike GetParameterList, this includes sub-fields of every ClassNo. It returns an empty
        /// list rather than null when nothing matches. Entries sharing a ParameterId keep the
        /// dictionary's enumeration order, because OrderBy is stable.
        /// </summary>
        public IList<ItemParameterEditValue> GetEditParameterList(uint compornentId)
        {
            List<ItemParameterEditValue> list = null;
            var dict = AxisEditDict.Keys.Where(x => (x.CompornentId == compornentId)).OrderBy(y => y.ParameterId);

            if (dict != null)
            {
                list = new List<ItemParameterEditValue>(dict);
            }
            return list;
        }

        /// <summary>
        /// パラメータ情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramId"></param>
        /// <returns></returns>
        public ItemParameterEditValue GetParameterInfo(uint compornentId, uint paramId)
        {
            // Null is returned both when no entry matches and when more than one does.
            ItemParameterEditValue param = null;
            // Sub-fields (ClassNo > 0) share the ID of their parameter; the parameter's own entry has ClassNo 0.
            var dict = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ParameterId == paramId && x.ClassNo == 0);

            if (null != dict)
            {
                var list = new List<ItemParameterEditValue>(dict);
                // Returns null when the ID is unknown.
                if (1 == list.Count())
                {
                    param = list[0];
                }
            }
            return param;
        }

        /// <summary>
        /// Looks up an entry by ParameterName across all ClassNo values of the axis, so a sub-field
        /// with that name can be returned. As with GetParameterInfo, any count other than exactly
        /// one gives null.
        /// </summary>
        private ItemParameterEditValue GetParameterInfo2(uint compornentId, string paramName)
        {
            ItemParameterEditValue param = null;
            var dict = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ParameterName == paramName);

            if (null != dict)
            {
                var list = new List<ItemParameterEditValue>(dict);
                if (1 == list.Count())
                {
                    param = list[0];
                }
            }
            return param;

        }

        /// <summary>
        /// テレメファイル取込み不具合対応用
        /// </summary>
        public IList<ItemParameterEditValue> AddTeleMapNotEditParamToEditParamList(uint compornentId, ref IList<ItemParameterEditValue> paramList)
        {
            // Picks entries of the axis with a non-empty TelemapName, Region 0, Flash 1 and an
            // EditType other than 2, whatever their ClassNo.
            var dict = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && (null != x.TelemapName) && ("" != x.TelemapName) && x.Region == 0 && x.EditType != 2 && x.Flash == 1);
            // paramList must really be a List<ItemParameterEditValue>, since it is cast to that
            // type; any other IList implementation throws InvalidCastException. Matches are
            // appended without checking whether paramList already holds them.
            if (dict != null)
            {
                ((List<ItemParameterEditValue>)paramList).AddRange(dict);
                ((List<ItemParameterEditValue>)paramList).Sort((a, b) => {
                    // Orders the merged list by ParameterName using string.CompareTo, which
                    // compares by the current culture rather than ordinally.
                    if (a.ParameterName == b.ParameterName)
                        return 0;
                    else if (a.ParameterName.CompareTo(b.ParameterName) < 0)
                        return -1;
                    else
                        return 1;
                });
            }
            // The same list is both changed through the ref parameter and returned.
            return paramList;
        }

        private IList<ItemParameterEditValue> GetNibbleInfoList(uint compornentId, uint paramId)
        {
            List<ItemParameterEditValue> list = null;
            // The sub-fields only (ClassNo is the nibble data ID); the main entry has ClassNo 0.
            var dict = AxisEditDict.Keys.Where(x => (x.CompornentId == compornentId) && (x.ParameterId == paramId) && (x.ClassNo != 0)).OrderBy(y => y.ClassNo);

            // Results are sorted by ClassNo. A parameter with no sub-fields yields an empty list.
            if (null != dict)
            {
                list = new List<ItemParameterEditValue>(dict);
            }
            return list;
        }

        /// <summary>
        /// Stores a value read from the device into the main entry and refreshes its sub-fields.
        /// bSetFlashWriteFlg becomes NeedFlashFlg on entries with Flash 1, and bEditClearFlg drops
        /// pending edit marks.
        /// </summary>
        private void SetAxisVal(uint compornentId, uint paramId, uint value, bool bSetFlashWriteFlg, bool bEditClearFlg = false)
        {

            // The entry must exist, because the result is used without a null check.
            ItemParameterEditValue param = GetParameterInfo(compornentId, paramId);
            param.ReadErrFlg = false;
            if (bEditClearFlg)
            {
                param.EditFlg = false;
            }

            if (1 == param.Flash)
            {
                param.NeedFlashFlg = bSetFlashWriteFlg;
            }

            // Only parameter IDs 0x01 and 0x0B take part of their value from another axis under
            // the same parent before being stored.
            if (paramId == 0x00000001 || paramId == 0x0000000B)
            {
                ItemParameterServoValue[] pservoValueArray = new ItemParameterServoValue[0];
                // Component 1 is the source axis used when no sibling matches in the search below.
                uint tmpcompId = 1;
                uint componentId = _componentService.GetComponentParentID(compornentId);
                IComponent pcomp = _componentService.GetComponent(componentId);

                // The merge only happens when the parent is online and its servo ID is 182;
                // otherwise value is stored as given.
                if (pcomp.GetIsOnline())
                {
                    uint syxid = 0;
                    _productInfoService.GetServoID(componentId, ref syxid);
                    if (syxid == 182)
                    {
                        List<uint> list = _componentService.GetComponentList(componentId);
                        // For 0x0B the first sibling whose exaddr is 0 is chosen; for 0x01, the
                        // first with exaddr 1.
                        for (int i = 0; i < list.Count; i++)
                        {
                            ComponentInfo info = _componentService.GetComponent(list[i]).GetComponentInfo();
                            if (paramId == 0x0000000B && info.MDLConInfo.AxisInfo.exaddr == 0)
                            {
                                tmpcompId = list[i];
                                break;
                            }
                            if (paramId == 0x00000001 && info.MDLConInfo.AxisInfo.exaddr == 1)
                            {
                                tmpcompId = list[i];
                                break;
                            }
                        }
                        // GetParameterList returns null when the axis has no class-0 parameters;
                        // then nothing is read and no digit is taken over.
                        var plist = GetParameterList(tmpcompId) ?? new List<ItemParameterEditValue>();

                        // The IDs of every main entry of the chosen sibling are read in one call,
                        // and the result is then searched for paramId.
                        uint[] paraId = new uint[plist.Count<ItemParameterEditValue>()];

                        for (int i = 0; i < plist.Count<ItemParameterEditValue>(); i++)
                        {
                            paraId[i] = (uint)plist[i].ParameterId;
                        }
                        // If the read yields no element whose ParamID equals paramId, value is
                        // stored unchanged.
                        ReadServoValue(tmpcompId, paraId, ref pservoValueArray);
                        for (int i = 0; i < pservoValueArray.Length; i++)
                        {
                            if (pservoValueArray[i].ParamID == paramId)
                            {
                                // classFlgTable maps ClassPos 0 to 3 onto the bits 0x01, 0x02,
                                // 0x04 and 0x08 of nDigit. ClassPos 4 maps to -1, which matches
                                // any non-zero nDigit. ClassPos must stay within 0 to 4 to index
                                // the table.
                                int[] classFlgTable = new int[] { 0x01, 0x02, 0x04, 0x08, -1 };
                                var pnibleinfolist = GetNibbleInfoList(compornentId, paramId);

                                if (pnibleinfolist != null)
                                {
                                    // Only sub-fields whose bit is set in nDigit take the
                                    // sibling's live field. For example, nDigit 0x05 takes
                                    // ClassPos 0 and 2 from the read value and keeps ClassPos 1
                                    // and 3 from the incoming value. The sub-field layout comes
                                    // from compornentId, while the live value comes from the
                                    // sibling.
                                    int nDigit = ParameterCommon.GET_Common_Digit(param.EditType);
                                    foreach (var info in pnibleinfolist)
                                    {
                                        if (0 != ((nDigit & classFlgTable[info.ClassPos])))
                                        {
                                            uint readValue = ParameterCommon.GET_nibbleValue(pservoValueArray[i].Value, info.Size, info.ClassPos);
                                            // SET_nibbleValue returns the updated word, so value
                                            // is rebuilt one selected sub-field at a time.
                                            value = ParameterCommon.SET_nibbleValue(value, info.Size, info.ClassPos, readValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // テレメ切替え時に色表示更新に対応していない不具合対応用
            {
                // DispType 3 also splits the value into its sub-fields; every other DispType only
                // sets the main entry.
                int eval = param.DispType;
                switch (eval)
                {
                    case 3:
                        {
                            // Byte-type main entries keep only the low 8 bits; for example, 0x1234
                            // is stored as 0x34.
                            if (ParameterCommon.CHECK_ByteType(param.EditType))
                            {
                                // 1Byte参照対応
                                param.AxisVal = value & 0xFF;
                            }
                            else
                            {
                                param.AxisVal = value;
                            }

                            // Sub-fields are derived from the full value, not the masked one. Each
                            // uses the extractor that matches its EditType: bit, byte, or nibble
                            // for anything else.
                            var nibbleInfoList = GetNibbleInfoList(compornentId, paramId);
                            foreach (var info in nibbleInfoList)
                            {

                                if (ParameterCommon.CHECK_BitType(info.EditType))
                                {
                                    uint readValue = ParameterCommon.GET_bitValue(value, info.Size, info.ClassPos);
                                    info.AxisVal = readValue;
                                    // A successful read clears any earlier read error on the
                                    // sub-field.
                                    info.ReadErrFlg = false;
                                    if (bEditClearFlg)
                                    {
                                        info.EditFlg = false;
                                    }
                                }
                                else if (ParameterCommon.CHECK_ByteType(info.EditType))
                                {
                                    uint readValue = ParameterCommon.GET_byteValue(value, info.Size, info.ClassPos);
                                    info.AxisVal = readValue;
                                    info.ReadErrFlg = false;
                                    if (bEditClearFlg)
                                    {
                                        info.EditFlg = false;
                                    }
                                }
                                else
                                {
                                    uint readValue = ParameterCommon.GET_nibbleValue(value, info.Size, info.ClassPos);
                                    info.AxisVal = readValue;
                                    info.ReadErrFlg = false;
                                    if (bEditClearFlg)
                                    {
                                        info.EditFlg = false;
                                    }
                                }

                                // Only sub-fields with Flash 1 get NeedFlashFlg set to
                                // bSetFlashWriteFlg; the others keep theirs.
                                if (1 == info.Flash)
                                {
                                    info.NeedFlashFlg = bSetFlashWriteFlg;
                                }

                            }

                            break;
                        }

                    default:
                        {
                            if (ParameterCommon.CHECK_ByteType(param.EditType))
                            {
                                // 1Byte参照対応
                                param.AxisVal = value & 0xFF;
                            }
                            else
                            {
                                param.AxisVal = value;
                            }
                            break;
                        }
                }
            }

            //共通公演数のみ色表示が更新しない不具合対応・チーム間共通パラメータは差分を求めた上更新が必要。
            if (ParameterCommon.CHECK_Common(param.EditType))
            {
                // Runs after this entry is updated and passes the possibly merged value, so
                // siblings receive the same digits.
                SetAxisValCommonParameter(compornentId, paramId, value, bEditClearFlg);
            }
        }

        /// <summary>
        /// Copies a device-read value of a common parameter to the other axes under the same
        /// parent. Only axes whose entry exists and has been read without error are touched.
        /// </summary>
        private void SetAxisValCommonParameter(uint compornentId, uint paramId, uint value, bool bEditClearFlg)
        {

            // 他のチームが取得済みかどうかをチェック。
            var team = _componentService.GetComponentParentID(compornentId);
            List<uint> list = _componentService.GetComponentList(team);

            // With at most one axis under the parent, there is nothing to copy to.
            if (list.Count > 1)
            {
                var param = GetParameterInfo(compornentId, paramId);
                // An nDigit of 0 means the whole value is shared. A non-zero nDigit names which
                // sub-fields are shared, and the rest of each sibling's value is kept.
                int nDigit = ParameterCommon.GET_Common_Digit(param.EditType);

                foreach (uint iId in list)
                {
                    if (iId != compornentId)
                    {
                        // Siblings that do not have this parameter are skipped.
                        var readParam = GetParameterInfo(iId, paramId);
                        if (readParam != null)
                        {
                            // 取得済みであれば同じ値を入れる
                            if (!readParam.ReadErrFlg)
                            {
                                // For a whole-value share, the sibling's main entry is
                                // overwritten. If ClassFlg is set, every sub-field is also
                                // refilled using the nibble extractor, whatever the sub-field's
                                // EditType.
                                if (nDigit == 0)
                                {
                                    // 表示用の値を設定する。
                                    {
                                        readParam.ReadErrFlg = false;
                                        readParam.AxisVal = value;
                                        if (bEditClearFlg == true)
                                        {
                                            readParam.EditFlg = false;
                                        }
                                    }

                                    if (readParam.ClassFlg == true)
                                    {
                                        var nibbleInfoList = GetNibbleInfoList(iId, paramId);
                                        if (nibbleInfoList != null)
                                        {
                                            foreach (var nibbleInfo in nibbleInfoList)
                                            {
                                                nibbleInfo.ReadErrFlg = false;
                                                if (bEditClearFlg == true)
                                                {
                                                    nibbleInfo.EditFlg = false;
                                                }
                                                nibbleInfo.AxisVal =
                                                        ParameterCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //分割しないビットセット
                                    int[] classFlgTable = new int[] { 0x01, 0x02, 0x04, 0x08, -1 };
                                    // Starts from the sibling's own value, so digits not selected
                                    // by nDigit survive. For example, with nDigit 0x02 only the
                                    // ClassPos 1 field (and any ClassPos 4 field) of value is
                                    // written into it.
                                    uint oldValue = readParam.AxisVal;//後ほど使用するため元のデータ退避
                                    var nibbleInfoList = GetNibbleInfoList(iId, paramId);
                                    if (nibbleInfoList != null)
                                    {
                                        foreach (var nibbleInfo in nibbleInfoList)
                                        {
                                            ///チーム間共通パラ　共通公演数更新
                                            if (0 != (nDigit & (classFlgTable[nibbleInfo.ClassPos])))
                                            {
                                                //対象位置からデータ切り出し
                                                nibbleInfo.ReadErrFlg = false;
                                                if (bEditClearFlg == true)
                                                {
                                                    nibbleInfo.EditFlg = false;
                                                }
                                                uint settingValue = ParameterCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                                nibbleInfo.AxisVal = settingValue;
                                                //対象軸のValueにデータを埋め込みなおす
                                                oldValue = ParameterCommon.SET_nibbleValue(oldValue, nibbleInfo.Size, nibbleInfo.ClassPos, settingValue);
                                            }
                                        }
                                                // The rebuilt value is written back and the read
                                                // error cleared, even when no sub-field was
                                                // selected.
                                                readParam.AxisVal = oldValue;
                                                readParam.ReadErrFlg = false;
                                        if (bEditClearFlg == true)
                                        {
                                            // The sibling's main edit mark is cleared only when
                                            // none of its sub-fields still carries an edit mark,
                                            // including sub-fields outside nDigit that were left
                                            // untouched.
                                            bool bFlag = false;
                                            foreach (var nibbleInfo in nibbleInfoList)
                                            {
                                                if (nibbleInfo.EditFlg == true)
                                                {
                                                    bFlag = true;
                                                    break;
                                                }
                                            }
                                            if (bFlag == false)
                                            {
                                                readParam.EditFlg = false;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies a user-entered value. Nothing happens unless the entry is in read-error state or
        /// holds a different value, so re-entering the same value creates no edit. Each changed
        /// component is added to changeIdList once.
        /// </summary>
        private void ChangeAxisVal(uint compornentId, uint paramId, uint value, ref List<uint> changeIdList)
        {

            ItemParameterEditValue param = GetParameterInfo(compornentId, paramId);
            if (null != param)
            {
                if (param.ReadErrFlg || param.AxisVal != value)
                {
                    param.AxisVal = value;
                    param.EditFlg = true;

                    if (1 == param.Flash)
                    {
                        param.NeedFlashFlg = true;
                    }

                    if (!changeIdList.Contains(compornentId))
                    {
                        changeIdList.Add(compornentId);
                    }

                    if (true == param.ClassFlg)
                    {
                        // Sub-fields are re-derived only when ClassFlg is set. The early return on
                        // a null list also skips the common-parameter copy below.
                        var nibbleInfoList = GetNibbleInfoList(compornentId, paramId);
                        if (null == nibbleInfoList)
                        {
                            return;
                        }
                        foreach (var nibbleInfo in nibbleInfoList)
                        {
                            // Each sub-field is compared with its own extracted part. Only
                            // sub-fields whose part actually changed get EditFlg and, when Flash
                            // is 1, NeedFlashFlg.
                            if (ParameterCommon.CHECK_BitType(nibbleInfo.EditType))
                            {
                                uint readValue = ParameterCommon.GET_bitValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                if (nibbleInfo.ReadErrFlg || nibbleInfo.AxisVal != readValue)
                                {
                                    nibbleInfo.AxisVal = readValue;
                                    nibbleInfo.EditFlg = true;

                                    if (1 == nibbleInfo.Flash)
                                    {
                                        nibbleInfo.NeedFlashFlg = true;
                                    }
                                }
                            }
                            else if (ParameterCommon.CHECK_ByteType(nibbleInfo.EditType))
                            {
                                uint readValue = ParameterCommon.GET_byteValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                if (nibbleInfo.ReadErrFlg || nibbleInfo.AxisVal != readValue)
                                {
                                    nibbleInfo.AxisVal = readValue;
                                    nibbleInfo.EditFlg = true;

                                    if (1 == nibbleInfo.Flash)
                                    {
                                        nibbleInfo.NeedFlashFlg = true;
                                    }
                                }
                            }
                            else
                            {
                                uint readValue = ParameterCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                if (nibbleInfo.ReadErrFlg || nibbleInfo.AxisVal != readValue)
                                {
                                    nibbleInfo.AxisVal = readValue;
                                    nibbleInfo.EditFlg = true;

                                    if (1 == nibbleInfo.Flash)
                                    {
                                        nibbleInfo.NeedFlashFlg = true;
                                    }
                                }
                            }
                        }
                    }

                    //チーム間共通対象である場合、他のチームの値も更新する
                    if (ParameterCommon.CHECK_Common(param.EditType))
                    {
                        // Propagation runs only when this axis itself changed.
                        ChangeAxisValCommonParameter(compornentId, paramId, value, ref changeIdList);
                    }
                }
            }
        }

        /// <summary>
        /// Edit-time counterpart of SetAxisValCommonParameter. Siblings that were read successfully
        /// take the same value or digits; they are marked edited and added to changeIdList only
        /// when their value actually changes.
        /// </summary>
        private void ChangeAxisValCommonParameter(uint compornentId, uint paramId, uint value, ref List<uint> changeIdList)
        {
            // 他のチームが取得済みかどうかをチェック。
            var team = _componentService.GetComponentParentID(compornentId);
            List<uint> list = _componentService.GetComponentList(team);

            if (list.Count > 1)
            {
                var param = GetParameterInfo(compornentId, paramId);
                int nDigit = ParameterCommon.GET_Common_Digit(param.EditType);

                foreach (uint iId in list)
                {
                    if (iId != compornentId)
                    {
                        var readParam = GetParameterInfo(iId, paramId);
                        if (readParam != null)
                        {
                            // 取得済みであれば同じ値を入れる
                            if (!readParam.ReadErrFlg)
                            {
                                // For a whole-value share, a sibling already holding the same
                                // value is left untouched, and so are its sub-fields.
                                if (nDigit == 0)
                                {
                                    // 表示用の値を設定する。
                                    if (readParam.AxisVal != value)
                                    {
                                        readParam.ReadErrFlg = false;
                                        readParam.AxisVal = value;
                                        readParam.EditFlg = true;

                                        if (!changeIdList.Contains(iId))
                                        {
                                            changeIdList.Add(iId);
                                        }

                                        if (readParam.ClassFlg == true)
                                        {
                                            var nibbleInfoList = GetNibbleInfoList(iId, paramId);
                                            if (nibbleInfoList != null)
                                            {
                                                foreach (var nibbleInfo in nibbleInfoList)
                                                {
                                                    // Sub-fields are refreshed using the nibble
                                                    // extractor, and only those whose part differs are
                                                    // marked edited.
                                                    uint readValue =
                                                            ParameterCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                                    if (nibbleInfo.AxisVal != readValue)
                                                    {
                                                        nibbleInfo.ReadErrFlg = false;
                                                        nibbleInfo.AxisVal = readValue;
                                                        nibbleInfo.EditFlg = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    int[] classFlgTable = new int[] { 0x01, 0x02, 0x04, 0x08, -1 };
                                    // Only selected digits that differ are merged into oldValue.
                                    // The sibling is marked and listed only if the merged value
                                    // ends up different from its current AxisVal. For example, if
                                    // the selected sub-field already equals the new part, oldValue
                                    // stays equal and the sibling is neither marked nor listed.
                                    uint oldValue = readParam.AxisVal;//後ほど使用するため元のデータ退避
                                    var nibbleInfoList = GetNibbleInfoList(iId, paramId);
                                    if (nibbleInfoList != null)
                                    {
                                        foreach (var nibbleInfo in nibbleInfoList)
                                        {
                                            ///チーム間共通パラ　共通公演数更新
                                            if (0 != (nDigit & (classFlgTable[nibbleInfo.ClassPos])))
                                            {
                                                //対象位置からデータ切り出し
                                                uint settingValue = ParameterCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                                if (nibbleInfo.AxisVal != settingValue)
                                                {
                                                    nibbleInfo.ReadErrFlg = false;
                                                    nibbleInfo.AxisVal = settingValue;
                                                    nibbleInfo.EditFlg = true;
                                                    //対象軸のValueにデータを埋め込みなおす
                                                    oldValue = ParameterCommon.SET_nibbleValue(oldValue, nibbleInfo.Size, nibbleInfo.ClassPos, settingValue);
                                                }
                                            }
                                        }
                                        if (readParam.AxisVal != oldValue)
                                        {
                                            readParam.ReadErrFlg = false;
                                            readParam.AxisVal = oldValue;
                                            readParam.EditFlg = true;
                                            if (!changeIdList.Contains(iId))
                                            {
                                                changeIdList.Add(iId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the main entry, and each sub-field when ClassFlg is set, as failed to read, and
        /// drops pending edits; AxisVal is left as it was. Because ReadErrFlg is set,
        /// common-parameter propagation also skips this axis. The entry must exist, since no null
        /// check is made.
        /// </summary>
        private void SetReadErrAxisVal(uint compornentId, uint paramId)
        {
            ItemParameterEditValue param = GetParameterInfo(compornentId, paramId);
            param.ReadErrFlg = true;
            param.EditFlg = false;

            if (true == param.ClassFlg)
            {
                var nibbleInfoList = GetNibbleInfoList(compornentId, paramId);
                if (null != nibbleInfoList)
                {
                    foreach (var nibbleInfo in nibbleInfoList)
                    {
                        nibbleInfo.ReadErrFlg = true;
                        nibbleInfo.EditFlg = false;
                    }
                }
            }
        }

        private uint GetAxisVal(uint compornentId, uint paramId)
        {
            // Returns 0 for an unknown entry, which callers cannot tell apart from a stored value
            // of 0.
            uint value = 0;
            ItemParameterEditValue param = GetParameterInfo(compornentId, paramId);
            if (null != param)
            {
                value = param.AxisVal;
            }

            return value;
        }

        /// <summary>
        /// カテゴリID取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        private uint GetCategoryID(uint compornentId, string categoryName)
        {
            // Returns 0 when the axis has no category list, the list is null, or no category has
            // that name. Otherwise it returns the CategoryId of the first match in list order.
            uint id = 0;
            if (_categoryList.ContainsKey(compornentId))
            {
                List<ItemParameterCategory> list = _categoryList[compornentId];
                if (null != list)
                {
                    foreach (ItemParameterCategory category in list.Where(x => x.CategoryName == categoryName))
                    {
                        if (null == category)
                        {
                            break;
                        }

                        id = category.CategoryId;
                        break;
                    }
                }
            }
            return id;
        }
    }
}
