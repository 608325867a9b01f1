/*
 * Validates typed parameter values, spreads a value copied between axes into a parameter's nibble
 * and bit sub-items and into sibling axes that share a common parameter, and moves parameter data
 * between user-file records and the in-memory parameter items. The Check* validators return pass
 * or fail and leave a stage code in iErr: 2 when characters are rejected, 3 for a size or range
 * failure, 5 for a value missing from the item's allowed-value table. Reading a user file starts
 * with CheckServoInfo, which compares model keys and then calls CheckVersions and CheckOptionCard;
 * these ask the user through message boxes whether to continue on a mismatch.
 * ReadUsrsFileParamData then applies each listed value through ChangeAxisVal or SetAxisVal.
 * Writing goes the other way: GetUsrsFileWriteData gathers servo, BTO, comment and per-axis
 * records, and GetUsrsFileParamData decides which parameters are written and how their values and
 * changed-from-default flags are formatted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.Properties;
using NorroBex.Modules.Parameter.ViewModels;

namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>
    /// パラメータデータモデル
    /// </summary>
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region メソッド

        #region インターフェース

        /// <summary>
        /// Accepts sCheckVal only if every character is a hex digit and the value fits the width
        /// chosen by iSize: 2 selects a 16-bit range and any other size a 32-bit range. iErr is
        /// left at 2 when a non-hex character is found and at 3 when parsing fails. An empty string
        /// passes the character loop but fails TryParse, so it also ends with 3. Example: "1FFFF"
        /// with iSize 2 overflows ushort and returns false with iErr 3; with iSize 4 it parses as
        /// 131071 and returns true.
        /// </summary>
        private bool CheckTypeHexStringAndSize(string sCheckVal, int iSize, ref int iErr)
        {
            bool bRes = false;
            char[] HexAry = "0123456789AaBbCcDdEeFf".ToCharArray();
            iErr = 2;
            char[] Target = sCheckVal.ToCharArray();
            for (int i = 0; i < Target.Length; i++)
            {
                if (!HexAry.Contains(Target[i]))
                {
                    return bRes;
                }
            }

            iErr = 3;
            // AllowHexSpecifier refuses a "0x" prefix and any sign, and the character loop above
            // has already excluded both.
            if (iSize == 2)
            {
                ushort outVal;
                if (!ushort.TryParse(sCheckVal,
                                    NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture,
                                    out outVal))
                {
                    return bRes;
                }
            }
            else// + 4
            {
                uint outVal;
                if (!uint.TryParse(sCheckVal,
                                    NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture,
                                    out outVal))
                {
                    return bRes;
                }
            }
            return true;
        }

        /// <summary>
        /// チェック DEC
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool CheckDec(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRes = false;
            char[] SignAry = "+-".ToCharArray();
            char[] DecAry = "0123456789".ToCharArray();
            // Split with these arguments always returns at least one element, so index 0 exists.
            // Input that begins with the colon yields an empty first part and fails with iErr 2.
            string[] csvHexAndInitialVal = sCheckVal.Split("：".ToCharArray());
            iErr = 2;
            if (string.IsNullOrEmpty(csvHexAndInitialVal[0]))
            {
                return bRes;
            }
            // Both switch branches below work on this suffix-free text.
            string sTargetValue = csvHexAndInitialVal[0].Replace(" H", string.Empty);
            uint nRealVal;
            switch (info.DispType)
            {
                case 1:
                case 2:
                    // A sign is accepted only as the first character; a sign in any later position
                    // fails the digit test.
                    char[] Target = sTargetValue.ToCharArray();
                    iErr = 2;
                    for (int i = 0; i < Target.Length; i++)
                    {
                        if ((i == 0) && (SignAry.Contains(Target[i])))
                        {
                            // 負の場合 DECOFFSET では許可しない
                            if ((Target[i] == '-') && (info.DispType == 2))
                            {
                                return bRes;
                            }
                            continue;
                        }
                        else if (!DecAry.Contains(Target[i]))
                        {
                            return bRes;
                        }
                    }
                    iErr = 3;
                    // TryParse_ParamVal decides whether the number fits DispType and Size, and
                    // iErr stays 3 if it does not. The parsed value is written back as plain
                    // decimal text so that the lookup below works on one normalized form.
                    if (!ParameterCommon.TryParse_ParamVal(sTargetValue, info.DispType, info.Size, out nRealVal))
                    {
                        return bRes;
                    }
                    sTargetValue = nRealVal.ToString();
                    break;
                default:
                    // CheckTypeHexStringAndSize sets iErr itself and leaves 2 or 3 on failure.
                    iErr = 2;
                    if (!CheckTypeHexStringAndSize(sTargetValue, info.Size, ref iErr))
                    {
                        return bRes;
                    }
                    break;
            }
            // Every path reaching here has text that has already parsed, so iErr 5 marks a
            // well-formed value that is simply not in the item's class table.
            iErr = 5;
            switch (info.DispType)
            {
                case 1:
                case 2:
                    nRealVal = uint.Parse(sTargetValue);
                    if (!info.ClassDecContent.ContainsKey(nRealVal))
                    {
                        return bRes;
                    }
                    break;
                default:
                    nRealVal = uint.Parse(sTargetValue, NumberStyles.AllowHexSpecifier);
                    if (!info.ClassDecContent.ContainsKey(nRealVal))
                    {
                        return bRes;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// チェック Nibble
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool CheckNibble(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRes = false;
            // iErrの値はこの関数を利用するときに修正しなければならない
            if (!CheckNumberDispNibble(sCheckVal, info, ref iErr))
            {
                iErr = 5;
                IList<ItemParameterEditValue> NibbleInfoList =
                                GetNibbleInfoList(info.CompornentId, (uint)info.ParameterId);
                foreach (ItemParameterEditValue NibbleInfo in NibbleInfoList)
                {
                    uint nRealVal = 0;
                    uint hexvalue = uint.Parse(sCheckVal, NumberStyles.AllowHexSpecifier);
                    if (!ParameterCommon.CHECK_BitType(info.EditType))
                    {
                        nRealVal = ParameterCommon.GET_nibbleValue(hexvalue, NibbleInfo.Size, NibbleInfo.ClassPos);
                    }
                    else
                    {
                        nRealVal = ParameterCommon.GET_bitValue(hexvalue, NibbleInfo.Size, NibbleInfo.ClassPos);
                    }
                    // The extracted value is cast to ushort to match the key type of
                    // ClassNibbleContent.
                    if (!NibbleInfo.ClassNibbleContent.ContainsKey((ushort)nRealVal))
                    {
                        return bRes;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// チェック NibbleContent
        /// </summary>
        /// <param name="sCheckVal"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool CheckNibbleContent(string sCheckVal, ItemParameterEditValue info, ref int iErr)
        {
            bool bRes = false;
            char[] HexAry = "0123456789AaBbCcDdEeFf".ToCharArray();
            string[] csvHexAndInitialVal = sCheckVal.Split("：".ToCharArray());
            string sTargetValue = csvHexAndInitialVal[0];
            iErr = 2;
            if (string.IsNullOrEmpty(sTargetValue))
            {
                return bRes;
            }
            char[] Target = sTargetValue.ToCharArray();
            for (int i = 0; i < Target.Length; i++)
            {
                if (!HexAry.Contains(Target[i]))
                {
                    return bRes;
                }
            }
            iErr = 3;
            if (info.Size < sTargetValue.Length)
            {
                return bRes;
            }
            iErr = 5;
            // The length check above limits the text to Size hex digits, which keeps this parse
            // within uint for any Size up to 8.
            uint nRealVal = uint.Parse(sTargetValue, NumberStyles.AllowHexSpecifier);
            if (!info.ClassNibbleContent.ContainsKey((ushort)nRealVal))
            {
                return bRes;
            }
            return true;
        }

        /// <summary>
        /// パラメータ画面で軸間コピーした値により値を変える
        /// </summary>
        /// <param name="targetCompId"></param>
        /// <param name="paramId"></param>
        /// <param name="copyVal"></param>
        private void ChangeAxisCopyVal(uint targetCompId, uint paramId, uint copyVal)
        {
            // A null result means the component has no such parameter, and the copied value is
            // dropped without notice.
            ItemParameterEditValue itemInfo = GetParameterInfo(targetCompId, paramId);
            if (itemInfo != null)
            {
                // ReadErrFlg forces the write even when the stored value already equals copyVal,
                // so an item that failed to read gets refreshed.
                if (itemInfo.ReadErrFlg || (itemInfo.AxisVal != copyVal))
                {
                    itemInfo.AxisVal = copyVal;
                    itemInfo.EditFlg = true;
                    if (1 == itemInfo.Flash)
                    {
                        // フラッシュ更新ありの場合
                        itemInfo.NeedFlashFlg = true;
                    }
                    // Sub-items are refreshed only when the parent itself changed.
                    if (itemInfo.ClassFlg)
                    {
                        IList<ItemParameterEditValue> NibbleInfoList = GetNibbleInfoList(targetCompId, paramId);
                        // A missing sub-item list returns at once, which also skips the
                        // common-parameter propagation further down.
                        if (NibbleInfoList == null)
                        {
                            return;
                        }
                        foreach (ItemParameterEditValue nibbleItemInfo in NibbleInfoList)
                        {
                            // Each sub-item chooses its extractor from its own EditType, so one
                            // parameter can mix nibble fields and bit fields.
                            if (!ParameterCommon.CHECK_BitType(nibbleItemInfo.EditType))
                            {
                                uint nibble = ParameterCommon.GET_nibbleValue(copyVal,
                                    nibbleItemInfo.Size, nibbleItemInfo.ClassPos);
                                // The rule matches the parent's: a sub-item is marked edited only
                                // when it had a read error or its extracted value differs.
                                if (nibbleItemInfo.ReadErrFlg || (nibbleItemInfo.AxisVal != nibble))
                                {
                                    nibbleItemInfo.AxisVal = nibble;
                                    nibbleItemInfo.EditFlg = true;
                                    if (1 == nibbleItemInfo.Flash)
                                    {
                                        // フラッシュ更新ありの場合
                                        nibbleItemInfo.NeedFlashFlg = true;
                                    }
                                }
                            }
                            else
                            {
                                uint bits = ParameterCommon.GET_bitValue(copyVal,
                                    nibbleItemInfo.Size, nibbleItemInfo.ClassPos);
                                if (nibbleItemInfo.ReadErrFlg || (nibbleItemInfo.AxisVal != bits))
                                {
                                    nibbleItemInfo.AxisVal = bits;
                                    nibbleItemInfo.EditFlg = true;
                                    if (1 == nibbleItemInfo.Flash)
                                    {
                                        // フラッシュ更新ありの場合
                                        nibbleItemInfo.NeedFlashFlg = true;
                                    }
                                }
                            }
                        }
                    }
                    // ※ローカルパラメータです
                    if (ParameterCommon.CHECK_Common(itemInfo.EditType))
                    {
                        // 共通パラメータ
                        ChangeAxisCopyValCommonParameter(targetCompId, paramId, copyVal);
                    }
                }
            }
        }

        /// <summary>
        /// パラメータ画面で軸間コピーした値により値を変える(共通パラメータ）
        /// </summary>
        /// <param name="targetCompId"></param>
        /// <param name="paramId"></param>
        /// <param name="copyVal"></param>
        private void ChangeAxisCopyValCommonParameter(uint targetCompId, uint paramId, uint copyVal)
        {
            uint compParentID = _componentService.GetComponentParentID(targetCompId);
            List<uint> compIDVals = _componentService.GetComponentList(compParentID);
            // With a single component under the parent there is no sibling to update.
            if (compIDVals.Count > 1)
            {
                // The digit comes from the source item, so that item must exist. ChangeAxisCopyVal
                // calls this method only after it has found the item.
                int digit = ParameterCommon.GET_Common_Digit(
                                        GetParameterInfo(targetCompId, paramId).EditType);
                foreach (uint targetComponentId in compIDVals)
                {
                    if (targetComponentId != targetCompId)
                    {
                        ItemParameterEditValue item = GetParameterInfo(targetComponentId, paramId);
                        if (item != null)
                        {
                            // ※ローカルパラメータ
                            if (!item.ReadErrFlg)
                            {
                                // 単一ビットとか
                                if (digit == 0)
                                {
                                    // In whole-value mode, sub-items are re-derived only when the
                                    // parent value changed, using the nibble extractor for every
                                    // sub-item.
                                    if (item.AxisVal != copyVal)
                                    {
                                        item.ReadErrFlg = false;
                                        item.AxisVal = copyVal;
                                        item.EditFlg = true;
                                        if (item.ClassFlg)
                                        {
                                            IList<ItemParameterEditValue> NibbleInfoList =
                                                                GetNibbleInfoList(targetComponentId, paramId);
                                            if (NibbleInfoList != null)
                                            {
                                                foreach (ItemParameterEditValue nibbleItemInfo in NibbleInfoList)
                                                {
                                                    uint nibble = ParameterCommon.GET_nibbleValue(copyVal,
                                                        nibbleItemInfo.Size, nibbleItemInfo.ClassPos);
                                                    if (nibbleItemInfo.AxisVal != nibble)
                                                    {
                                                        nibbleItemInfo.ReadErrFlg = false;
                                                        nibbleItemInfo.AxisVal = nibble;
                                                        nibbleItemInfo.EditFlg = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // 1とか3とか
                                else
                                {
                                    // ビットの場所
                                    // 下位nibbleのビット情報は、上位nibbleのビット情報ビットの左シフトする
                                    int[] ClassPosBit = { 1, 2, 4, 8, -1 };
                                    // itemは全てset
                                    uint bits = item.AxisVal;
                                    // bits starts from the sibling's current value, so nibbles
                                    // outside the mask keep their old contents when the value is
                                    // rebuilt below.
                                    IList<ItemParameterEditValue> NibbleInfoList =
                                        GetNibbleInfoList(targetComponentId, paramId);
                                    if (NibbleInfoList != null)
                                    {
                                        foreach (ItemParameterEditValue nibbleItemInfo in NibbleInfoList)
                                        {
                                            // ClassPosBit maps ClassPos 0 to 3 onto mask bits 1,
                                            // 2, 4 and 8. ClassPos 4 maps to -1, which has every
                                            // bit set, so it matches any non-zero digit. ClassPos
                                            // must lie in 0 to 4. Example: digit 3 shares the
                                            // sub-items at ClassPos 0 and 1, while those at 2 and
                                            // 3 keep the sibling's own values.
                                            if ((digit & ClassPosBit[nibbleItemInfo.ClassPos]) != 0)
                                            {
                                                uint nibble = ParameterCommon.GET_nibbleValue(copyVal,
                                                    nibbleItemInfo.Size, nibbleItemInfo.ClassPos);
                                                if (nibbleItemInfo.AxisVal != nibble)
                                                {
                                                    nibbleItemInfo.ReadErrFlg = false;
                                                    nibbleItemInfo.AxisVal = nibble;
                                                    nibbleItemInfo.EditFlg = true;
                                                    // Each copied nibble is written into bits at its
                                                    // position, so bits ends as the sibling's old value
                                                    // with only the shared nibbles replaced.
                                                    bits = ParameterCommon.SET_nibbleValue(bits,
                                                        nibbleItemInfo.Size, nibbleItemInfo.ClassPos, nibble);
                                                }
                                            }
                                        }
                                        // 割り当てない情報はそのままセットする
                                        if (item.AxisVal != bits)
                                        {
                                            // The parent is marked edited only when the splice
                                            // actually changed its value.
                                            item.ReadErrFlg = false;
                                            item.AxisVal = bits;
                                            item.EditFlg = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// ユーザファイル, パラメータデータをチェックを行う
        /// </summary>
        /// <param name="readData">ユーザファイルから読み込んだ情報</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>結果</returns>
        private int CheckServoInfo(List<UsrsFileData> readData, uint compornentId)
        {
            // Compares the model keys of a user file with the component's axis info, then checks
            // versions and option cards. It returns -1 when the component is unknown, or when a
            // mismatch or parse error happens before any servo key was seen. It returns 1 when the
            // user declines after a warning, 2 when CheckVersions cannot query versions, and 0 to
            // continue. Example: SERVO-ID "abc" sets bExistParam, then uint.Parse throws, so the
            // user is asked and answering No yields 1.
            int iRtn = 0;
            string[] iValue = null;

            bool bExistParam = false;            // パラメータがファイルに存在するか
            bool bAnyErr = false;
            uint servoVer = 0;
            uint opVer = 0;

            // Each of the three slots starts as a new EvlavanServoOPTION_INFO, so slots missing
            // from the file keep those defaults when compared later with the component's clsOption
            // entries.
            EvlavanServoOPTION_INFO[] opinfo = null;
            opinfo = new EvlavanServoOPTION_INFO[3];
            for (int i = 0; i < 3; i++)
            {
                opinfo[i] = new EvlavanServoOPTION_INFO();
            }

            // The axis info is fetched once and serves every model comparison below. Without it
            // the file cannot be judged, so the result is -1.
            EvlavanServoAXIS_INFO comp_info = _componentService.GetComponentAxisInfo(compornentId);
            if (comp_info == null)
            {
                return -1;
            }
            try
            {
                // The do-while(false) lets any model mismatch break straight to the result
                // handling, skipping all later keys, including the option data.
                do
                {
                    iValue = _fileService.GetValue("SERVO-ID", readData);
                    if (iValue != null)        // サーボ情報があるかどうか
                    {
                        bExistParam = true;
                        if (comp_info.servo != uint.Parse(iValue[0]))
                        {
                            bAnyErr = true;
                            break;
                        }
                    }

                    iValue = _fileService.GetValue("SERVO-YMOD", readData);
                    if (iValue != null)        // サーボ情報があるかどうか
                    {
                        bExistParam = true;
                        if (comp_info.y_mod != uint.Parse(iValue[0]))
                        {
                            bAnyErr = true;
                            break;
                        }
                    }

                    // SERVO-SPEC uses TryParse, so a value that does not parse is ignored instead
                    // of counting as an error, and it does not set bExistParam.
                    iValue = _fileService.GetValue("SERVO-SPEC", readData);
                    if (iValue != null && uint.TryParse(iValue[0], out uint ymod_type))
                    {
                        bExistParam = true;
                        if (comp_info.y_mod_type != ymod_type)
                        {
                            bAnyErr = true;
                            break;
                        }
                    }

                    // The software versions are only recorded here; CheckVersions judges them
                    // later.
                    iValue = _fileService.GetValue("SERVO-SOFT", readData);
                    if (iValue != null)        // サーボ情報があるかどうか
                    {
                        bExistParam = true;
                        servoVer = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("SERVO-CAPACITY", readData);
                    if (iValue != null)        // サーボ情報があるかどうか
                    {
                        bExistParam = true;
                        if (comp_info.capacity != uint.Parse(iValue[0]))
                        {
                            bAnyErr = true;
                            break;
                        }
                    }

                    // OP-ID and OP-YMOD are tested only for presence; their values are not
                    // compared.
                    iValue = _fileService.GetValue("OP-ID", readData);
                    if (iValue != null)        // 下位コンポの情報があるかどうか
                    {
                        bExistParam = true;
                    }

                    iValue = _fileService.GetValue("OP-YMOD", readData);
                    if (iValue != null)        // 下位コンポの情報があるかどうか
                    {
                        bExistParam = true;
                    }

                    iValue = _fileService.GetValue("OP-SOFT", readData);
                    if (iValue != null)        // 下位コンポの情報があるかどうか
                    {
                        bExistParam = true;
                        opVer = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP1-TYPE", readData);
                    if (iValue != null)
                    {
                        // Option type strings are cut to their first 40 characters before being
                        // stored, so the later comparison with the component's option_str uses the
                        // cut text.
                        if (40 < iValue[0].Length)
                        {
                            opinfo[0].option_str = iValue[0].Substring(0, 40);
                        }
                        else
                        {
                            opinfo[0].option_str = iValue[0];
                        }
                    }

                    iValue = _fileService.GetValue("OP1-TYPEID", readData);
                    if (iValue != null)
                    {
                        // TYPEID is parsed as ushort, so a value above 65535 raises
                        // OverflowException and ends in the catch below.
                        opinfo[0].nType = ushort.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP1-ID", readData);
                    if (iValue != null)
                    {
                        // CheckOptionId receives the parsed ID by reference, so the stored ID is
                        // whatever that call leaves in it.
                        opinfo[0].option = uint.Parse(iValue[0]);
                        // ユーザファイルの値をチェック
                        _fileService.CheckOptionId(ref opinfo[0].option);
                    }

                    iValue = _fileService.GetValue("OP1-YMOD", readData);
                    if (iValue != null)
                    {
                        opinfo[0].op_y_mod = uint.Parse(iValue[0]);
                        // A zero OP1-YMOD becomes DEF_OPTIONCARD_NONE only when the option ID lies
                        // strictly between 0 and DEF_OPTIONID.
                        if ((0 < opinfo[0].option) && (opinfo[0].option < DEF_OPTIONID) && (opinfo[0].op_y_mod == 0))
                        {
                            opinfo[0].op_y_mod = DEF_OPTIONCARD_NONE;
                        }
                    }

                    // With this default, a file without OP1-YMODTYPE matches only a component slot
                    // whose op_ymod_type equals DEF_OPTIONCARD_NONE. The second and third slots
                    // below follow the same rules.
                    opinfo[0].op_ymod_type = DEF_OPTIONCARD_NONE;
                    iValue = _fileService.GetValue("OP1-YMODTYPE", readData);
                    if (iValue != null)
                    {
                        opinfo[0].op_ymod_type = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP1-SOFT", readData);
                    if (iValue != null)
                    {
                        opinfo[0].op_version = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP2-TYPE", readData);
                    if (iValue != null)
                    {
                        if (40 < iValue[0].Length)
                        {
                            opinfo[1].option_str = iValue[0].Substring(0, 40);
                        }
                        else
                        {
                            opinfo[1].option_str = iValue[0];
                        }
                    }

                    iValue = _fileService.GetValue("OP2-TYPEID", readData);
                    if (iValue != null)
                    {
                        opinfo[1].nType = ushort.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP2-ID", readData);
                    if (iValue != null)
                    {
                        opinfo[1].option = uint.Parse(iValue[0]);
                        // ユーザファイルの値をチェック
                        _fileService.CheckOptionId(ref opinfo[1].option);
                    }

                    iValue = _fileService.GetValue("OP2-YMOD", readData);
                    if (iValue != null)
                    {
                        opinfo[1].op_y_mod = uint.Parse(iValue[0]);
                        if ((0 < opinfo[1].option) && (opinfo[1].option < DEF_OPTIONID) && (opinfo[1].op_y_mod == 0))
                        {
                            opinfo[1].op_y_mod = DEF_OPTIONCARD_NONE;
                        }
                    }

                    opinfo[1].op_ymod_type = DEF_OPTIONCARD_NONE;
                    iValue = _fileService.GetValue("OP2-YMODTYPE", readData);
                    if (iValue != null)
                    {
                        opinfo[1].op_ymod_type = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP2-SOFT", readData);
                    if (iValue != null)
                    {
                        opinfo[1].op_version = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP3-TYPE", readData);
                    if (iValue != null)
                    {
                        if (40 < iValue[0].Length)
                        {
                            opinfo[2].option_str = iValue[0].Substring(0, 40);
                        }
                        else
                        {
                            opinfo[2].option_str = iValue[0];
                        }
                    }

                    iValue = _fileService.GetValue("OP3-TYPEID", readData);
                    if (iValue != null)
                    {
                        opinfo[2].nType = ushort.Parse(iValue[0]);
                    }
                    iValue = _fileService.GetValue("OP3-ID", readData);
                    if (iValue != null)
                    {
                        opinfo[2].option = uint.Parse(iValue[0]);
                        // ユーザファイルの値をチェック
                        _fileService.CheckOptionId(ref opinfo[2].option);
                    }

                    iValue = _fileService.GetValue("OP3-YMOD", readData);
                    if (iValue != null)
                    {
                        opinfo[2].op_y_mod = uint.Parse(iValue[0]);
                        if ((0 < opinfo[2].option) && (opinfo[2].option < DEF_OPTIONID) && (opinfo[2].op_y_mod == 0))
                        {
                            opinfo[2].op_y_mod = DEF_OPTIONCARD_NONE;
                        }
                    }

                    opinfo[2].op_ymod_type = DEF_OPTIONCARD_NONE;
                    iValue = _fileService.GetValue("OP3-YMODTYPE", readData);
                    if (iValue != null)
                    {
                        opinfo[2].op_ymod_type = uint.Parse(iValue[0]);
                    }

                    iValue = _fileService.GetValue("OP3-SOFT", readData);
                    if (iValue != null)
                    {
                        opinfo[2].op_version = uint.Parse(iValue[0]);
                    }
                } while (false);
            }
            catch (FormatException)
            {
                // Any malformed or out-of-range number in the file counts as a mismatch. Whether
                // the user is asked depends on whether a servo key was read before the exception.
                bAnyErr = true;
            }
            catch (OverflowException)
            {
                bAnyErr = true;
            }

            if (bAnyErr == true)
            {
                // Without any servo key, reading stops with -1 and no prompt is shown.
                if (!bExistParam)
                {
                    iRtn = -1;
                }
                else
                {
                    string sMsg;
                    sMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_DIF_MODELS_EXP");
                    // Yes continues with 0 and skips both the version check and the option-card
                    // check; any other answer stops with 1.
                    if (System.Windows.Forms.DialogResult.Yes != _msgboxService.ShowMsg(sMsg,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Exclamation,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    {
                        iRtn = 1;
                    }
                    else
                    {
                        iRtn = 0;
                    }
                }
            }
            else
            {
                // Runs only when every compared key matched. CheckOptionCard is reached only if
                // CheckVersions returned 0, so once the user accepts a version warning (10) the
                // option cards are not checked. A 10 from either call is then folded into 0.
                iRtn = CheckVersions(compornentId, servoVer, opVer);
                if (iRtn == 0)
                {
                    iRtn = CheckOptionCard(compornentId, opinfo);
                }
                if (iRtn == 10)
                {
                    iRtn = 0;
                }
            }
            return iRtn;
        }

        /// <summary>
        /// バージョン情報を確認する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="servoVer">サーボVersion</param>
        /// <param name="optionVer">オプションVersion</param>
        /// <returns>継続:0/中断:-1/読み込んだパラメータで継続:1</returns>
        private int CheckVersions(uint compornentId, uint servoVer, uint optionVer)
        {
            // Asks the servo function layer whether the file's versions suit the component. A
            // return other than 1 from YeUserPrmCheckPrmSetIF gives 2. A non-zero usResult means
            // the versions differ and prompts the user, giving 10 for Yes and 1 otherwise. The 10
            // lets CheckServoInfo skip the option-card check after an accepted warning.
            int iRtn = 0;
            ushort usResult = 0;

            if (1 != _functionServo.YeUserPrmCheckPrmSetIF(compornentId, servoVer, optionVer, ref usResult))
            {
                iRtn = 2;
            }
            else if (usResult != 0)
            {
                // バージョンが異なる場合
                string sMsg;
                sMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_DIF_VERSION_EXP");
                if (System.Windows.Forms.DialogResult.Yes != _msgboxService.ShowMsg(sMsg,
                             System.Windows.Forms.MessageBoxButtons.YesNo,
                             System.Windows.Forms.MessageBoxIcon.Exclamation,
                             System.Windows.Forms.MessageBoxDefaultButton.Button1))
                {
                    iRtn = 1;
                }
                else
                {
                    iRtn = 10;
                }
            }
            return iRtn;
        }

        /// <summary>
        /// オプションカードの型式情報を確認する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="optionInfo">オプション</param>
        /// <returns>継続:0/中断:-1/読み込んだパラメータで継続:1</returns>
        private int CheckOptionCard(uint compornentId, EvlavanServoOPTION_INFO[] optionInfo)
        {
            // Compares the three option slots field by field with the component's clsOption
            // entries. A mismatch prompts the user, giving 10 for Yes and 1 otherwise. The result
            // is -1 if the component has no axis info. Components with lSeriesID 7 skip the
            // comparison and return 0. clsOption must hold at least three entries.
            int iRtn = 0;
            bool infoMatch = true;

            EvlavanServoAXIS_INFO compInfo = _componentService.GetComponentAxisInfo(compornentId);
            if (compInfo == null)
            {
                iRtn = -1;
            }
            else if (7 != compInfo.lSeriesID)
            {
                // Slots are compared in order 0 to 2, and the first differing field ends the loop,
                // so at most one prompt is shown.
                for (int i = 0; i < 3; i++)
                {
                    if (compInfo.clsOption[i].option_str != optionInfo[i].option_str)
                    {
                        infoMatch = false;
                        break;
                    }
                    if (compInfo.clsOption[i].nType != optionInfo[i].nType)
                    {
                        infoMatch = false;
                        break;
                    }
                    if (compInfo.clsOption[i].option != optionInfo[i].option)
                    {
                        infoMatch = false;
                        break;
                    }
                    if (compInfo.clsOption[i].op_y_mod != optionInfo[i].op_y_mod)
                    {
                        infoMatch = false;
                        break;
                    }
                    if (compInfo.clsOption[i].op_ymod_type != optionInfo[i].op_ymod_type)
                    {
                        infoMatch = false;
                        break;
                    }
                    if (compInfo.clsOption[i].op_version != optionInfo[i].op_version)
                    {
                        infoMatch = false;
                        break;
                    }
                }

                if (!infoMatch)
                {
                    // バージョンが異なる場合
                    string sMsg;
                    sMsg = _resourceService.GetResourceString(_resxName, "MB_WARN_DIF_VERSION_EXP");
                    if (System.Windows.Forms.DialogResult.Yes != _msgboxService.ShowMsg(sMsg,
                                 System.Windows.Forms.MessageBoxButtons.YesNo,
                                 System.Windows.Forms.MessageBoxIcon.Exclamation,
                                 System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    {
                        iRtn = 1;
                    }
                    else
                    {
                        iRtn = 10;
                    }
                }
            }
            return iRtn;
        }

        /// <summary>
        /// 軸情報を確認する
        /// </summary>
        /// <param name="readData">ユーザファイルのデータ</param>
        /// <param name="axisNum">軸数</param>
        /// <returns>継続:0/中断:-1/読み込んだパラメータで継続:1</returns>
        private int CheckAxisNum(List<UsrsFileData> readData, int axisNum)
        {
            // Returns -1 when the file has no AXIS-NUM key, 1 when its first value is not an
            // integer or differs from axisNum, and 0 when they match. Example: AXIS-NUM "2" with
            // axisNum 1 gives 1.
            int iRtn = -1;              // 結果

            string[] iValue = null;     // ユーザファイルの値を取得
            int iSvAxisIndex = 0;       // ユーザファイルの軸番号

            iValue = _fileService.GetValue("AXIS-NUM", readData);
            if (iValue != null)
            {
                if (!int.TryParse(iValue[0], out iSvAxisIndex))
                {
                    iRtn = 1;
                }
                else
                {
                    if (axisNum != iSvAxisIndex)
                    {
                        iRtn = 1;
                    }
                    else
                    {
                        iRtn = 0;
                    }
                }
            }

            return iRtn;
        }

        /// <summary>
        /// ユーザファイルのデータから軸情報を画面に設定する
        /// </summary>
        /// <param name="readData">ユーザファイルのデータ</param>
        /// <param name="axisIndex">ユーザファイルの軸No</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="editFlag">編集有無</param>
        /// <returns></returns>
        private bool ReadUsrsFileParamData(List<UsrsFileData> readData, ushort axisIndex, uint compornentId,
                                                                                            bool editFlag)
        {
            // Overload for callers that do not need the changed IDs; a throwaway list receives
            // them.
            List<uint> changeIdList = new List<uint>();
            return ReadUsrsFileParamData(readData, axisIndex, compornentId, editFlag, ref changeIdList);
        }

        /// <summary>
        /// ユーザファイルのデータから軸情報を設定する
        /// </summary>
        /// <param name="readData">ユーザファイルのデータ</param>
        /// <param name="axisIndex">ユーザファイルの軸No</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="editFlag">編集有無</param>
        /// <param name="changeIdList">チェック状態を保持したパラメータ</param>
        /// <returns></returns>
        private bool ReadUsrsFileParamData(List<UsrsFileData> readData, ushort axisIndex, uint compornentId,
                                                            bool editFlag, ref List<uint> changeIdList)
        {
            // Applies one axis's parameter list from the file. The UserPrm list and the UserPrmCnt
            // count for axisIndex must both exist and the count must parse, otherwise the result
            // is false and nothing is applied. True does not mean any entry matched. Each entry's
            // Value[0] holds the parameter ID and Value[1] its value. With editFlag, values go
            // through ChangeAxisVal, which records IDs in changeIdList. Otherwise SetAxisVal is
            // called with both flags false.
            bool bRes = true;
            string axisKey;
            uint paramId = 0;
            uint realVal = 0;
            string strCntKey = string.Empty;
            uint prmCnt = 0;
            uint cnt = 0;
            // Keys are built from the axis index, so each axis in a multi-axis file has its own
            // parameter list and count.
            axisKey = _fileService.GetAxisKey(axisIndex, "UserPrm");
            IList<UsrsFileData> prmReadData = _fileService.GetValueList(axisKey, readData);
            if (prmReadData == null)
            {
                bRes = false;
            }
            else
            {
                strCntKey = _fileService.GetAxisKey(axisIndex, "UserPrmCnt");
                string[] prmCntReadData = _fileService.GetValue(strCntKey, readData);
                if (prmCntReadData == null)
                {
                    bRes = false;
                }
                else if (!uint.TryParse(prmCntReadData[0], out prmCnt))
                {
                    bRes = false;
                }
                else
                {
                    // cnt counts every entry, matched or not, but the stop test runs only after a
                    // matched entry. Example: with prmCnt 3 and an unknown third entry, a known
                    // fourth entry is still applied and the loop stops at cnt 4.
                    foreach (UsrsFileData data in prmReadData)
                    {
                        // パラメータ数をカウント
                        cnt++;
                        ItemParameterEditValue itemInfo = new ItemParameterEditValue();

                        // The ID part ends at the first "(" if there is one. Example: "1A0(...)"
                        // gives "1A0", which is read as hex 416 and looked up by number. Text that
                        // is not hex is looked up by the full Value[0] through GetParameterInfo2.
                        int nSubPos = data.Value[0].IndexOf("(");

                        if (uint.TryParse(data.Value[0].Substring(0, (nSubPos == -1 ? data.Value[0].Length : nSubPos)),
                                          NumberStyles.AllowHexSpecifier,
                                          CultureInfo.InvariantCulture,
                                          out paramId))
                        {
                            itemInfo = GetParameterInfo(compornentId, paramId);
                        }
                        else
                        {
                            itemInfo = GetParameterInfo2(compornentId, data.Value[0]);
                            if (itemInfo != null)
                            {
                                paramId = (uint)itemInfo.ParameterId;
                            }
                        }

                        // itemInfo == null はペアパラメータによって出現する
                        if (itemInfo != null)
                        {
                            // Decoding depends on the item's DispType and Size. A failed parse
                            // applies 0 instead of skipping the entry.
                            if (!ParameterCommon.TryParse_ParamVal_Round(data.Value[1], itemInfo.DispType, itemInfo.Size, out realVal))
                            {
                                realVal = 0;
                            }
                            if (editFlag)
                            {
                                ChangeAxisVal(compornentId, paramId, realVal, ref changeIdList);
                            }
                            else
                            {
                                SetAxisVal(compornentId, paramId, realVal, false, false);
                            }
                            if (cnt >= prmCnt)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// ユーザファイルのデータから軸情報を設定する (MpFnc固有の数値を格納する)
        /// </summary>
        /// <param name="readData">ユーザファイルのデータ</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        private bool Mpfnc_ReadUsrsFileParamData(List<UsrsFileData> readData, uint compornentId)
        {
            // Variant that reads axis 0 and uses no count key, so every entry is visited. Value[0]
            // must be plain hex, with no "(" handling and no name lookup. Read-only edit types are
            // skipped, and values go through SetAxisVal without edit tracking. The result is false
            // only when the UserPrm list is absent.
            bool bRes = true;
            string axisKey;
            uint paramId = 0;
            uint realVal = 0;

            axisKey = _fileService.GetAxisKey(0, "UserPrm");
            IList<UsrsFileData> prmReadData = _fileService.GetValueList(axisKey, readData);
            if (prmReadData == null)
            {
                bRes = false;
            }
            else
            {
                foreach (UsrsFileData data in prmReadData)
                {
                    if (uint.TryParse(data.Value[0],
                                      NumberStyles.AllowHexSpecifier,
                                      CultureInfo.InvariantCulture,
                                      out paramId))
                    {
                        ItemParameterEditValue itemInfo = GetParameterInfo(compornentId, paramId);
                        if ((itemInfo != null) && (!ParameterCommon.CHECK_ReadOnlyType(itemInfo.EditType)))
                        {
                            if (!ParameterCommon.TryParse_ParamVal_Round(data.Value[1], itemInfo.DispType, itemInfo.Size, out realVal))
                            {
                                realVal = 0;
                            }
                            SetAxisVal(compornentId, paramId, realVal, false, false);
                        }
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// ユーザファイルに書き込む軸情報を取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="commentList">コメントリスト</param>
        /// <returns>ユーザファイルに書き込む軸情報</returns>
        private UsrsFileDataInfo GetUsrsFileWriteData(uint compornentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            // Builds the record written to a user file for the components returned by
            // GetComponentList(compornentId). The first component supplies servo info, the access
            // level (1 unless AxisInfoDict overrides it) and BTO info (an empty
            // EvlavanServoBTO_AXIS_INFO when none is stored). The axis count is the list length.
            // Each component that has axis info then adds its axis info, comments and parameter
            // list in list order. The list must not be empty, and a non-null commentList needs an
            // entry for each index.
            UsrsFileDataInfo userFileDataInfo = new UsrsFileDataInfo();
            List<uint> compList = null;

            // 単軸, 2軸のパラメータ情報取得
            compList = _componentService.GetComponentList(compornentId);

            // compList[0] is the axis whose servo, access-level and BTO data describe the whole
            // record.
            EvlavanServoAXIS_INFO sv_info = _componentService.GetComponentAxisInfo(compList[0]);
            userFileDataInfo.SetServoInfo(sv_info);
            userFileDataInfo.SetAccessLevel(1);

            if ((AxisInfoDict != null) && (AxisInfoDict.ContainsKey(compList[0])))
            {
                userFileDataInfo.SetAccessLevel(AxisInfoDict[compList[0]].AccessLevel);
            }

            userFileDataInfo.SetAxisCount((ushort)compList.Count());
            if ((AxisInfoDict != null) && (AxisInfoDict.ContainsKey(compList[0])))
            {
                if (AxisInfoDict[compList[0]].BTO_Info != null)
                {
                    userFileDataInfo.SetBTOInfo(AxisInfoDict[compList[0]].BTO_Info);
                }
                else
                {
                    userFileDataInfo.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                }
            }
            else
            {
                userFileDataInfo.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
            }

            userFileDataInfo.SetIsSupported(usIsSupported);
            userFileDataInfo.SetIsEdited(usIsEdited);

            // A component without axis info adds nothing for its index, though it still counts in
            // the axis count set above.
            for (ushort i = 0; i < compList.Count(); i++)
            {
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(compList[i]);
                if (axisInfo != null)
                {
                    string str = string.Empty;
                    // The product name string is stored in motor_serial_no before SetAxisInfo, so
                    // the written axis info carries it.
                    _functionServo.YeGetProductNameIF(compList[i], 26u, ref str);
                    axisInfo.motor_serial_no = str;


                    userFileDataInfo.SetAxisInfo(axisInfo);

                    ushort exist_safety = 0;
                    // When the safety flag is 1 and SafetyParamTarget is false,
                    // ClearSafetyOptionWriteInfo runs on the whole record, once for each such
                    // component.
                    GetExistSafetyPrm(compList[i], ref exist_safety);
                    // 安全パラメータ使用無し、かつスキップ項目対象ではない場合に安全関連のオプションカード情報をクリア
                    if (exist_safety == 1 && SafetyParamTarget == false)
                    {
                        ClearSafetyOptionWriteInfo(ref userFileDataInfo);
                    }

                    CommentInfoData commentData = new CommentInfoData();
                    commentData.Comment = string.Empty;
                    if ((AxisInfoDict != null) && (AxisInfoDict.ContainsKey(compList[i])))
                    {
                        commentData.AxisComment = AxisInfoDict[compList[i]].AxisComments;
                    }
                    else
                    {
                        commentData.AxisComment = string.Empty;
                    }
                    // コメントの設定
                    if (commentList != null)
                    {
                        // Comments are matched to components by position i.
                        commentData.Comment = commentList[i];
                    }
                    userFileDataInfo.SetAxisComment(commentData);


                    // bSkipFlg is false here, so the access-level filter in GetUsrsFileParamData
                    // does not apply; the safety rules there still do.
                    List<ParameterInfoData> paramInfo = GetUsrsFileParamData(compList[i], false, SafetyParamTarget);
                    userFileDataInfo.SetAxisParam(paramInfo);
                }
            }

            return userFileDataInfo;
        }

        /// <summary>
        /// ユーザファイルに書き込むパラメータ情報を取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>パラメータ情報</returns>
        private List<ParameterInfoData> GetUsrsFileParamData(uint compornentId, bool bSkipFlg = false, bool SafetyParamTarget = false)
        {

            // Turns a component's parameter items into user-file rows, or returns null when the
            // component has no parameter list. Safety parameter IDs are dropped when the safety
            // flag is 0, and when the flag is 1 they are kept only if SafetyParamTarget is set.
            // With bSkipFlg, only access level 15 items that are not read-only are written. Each
            // row carries the ID, the value as decimal text, the size, and a BTOFlag of "0" when
            // the value text equals the initial value text and "1" otherwise.
            List<ParameterInfoData> paramInfoList = null;
            ushort exist_safety = 0;
            bool bConvertFlg = false;
            uint xunit = 0;
            IList<ItemParameterEditValue> itemList = GetParameterList(compornentId);
            if (itemList != null)
            {
                // 安全パラメータ使用有無の取得
                GetExistSafetyPrm(compornentId, ref exist_safety);

                paramInfoList = new List<ParameterInfoData>();
                // The safety flag is fetched once before the loop, so every item of the component
                // is judged against the same flag.
                for (int i = 0; i < itemList.Count(); i++)
                {
                    // 安全パラメータ使用無し、かつ安全パラメータの場合は取り込まない
                    if (exist_safety != 0 || !CheckSafetyPrmID(itemList[i].ParameterId))
                    {
                        // スキップフラグ有り指定 かつ 軸構成以降のレベル15パラメータ
                        string str, str2;
                        bConvertFlg = false;

                        // This block runs when bSkipFlg is set and the ID is 2560 or more, or when
                        // the ID passes the SAFETY_PARAMETERID test. Inside it, an ID below 2560
                        // or a series other than 9 drops the parameter; otherwise the written
                        // value becomes the CommonPrmUnitConvertForMPE result.
                        if ((bSkipFlg && (2560 <= itemList[i].ParameterId)) ||
                            ((SAFETY_PARAMETERID_FIRST > itemList[i].ParameterId) && (SAFETY_PARAMETERID_END < itemList[i].ParameterId)))
                        {
                            EvlavanServoAXIS_INFO axisinfo = _componentService.GetComponentAxisInfo(compornentId);
                            if ((2560 > itemList[i].ParameterId) ||
                                (9 != axisinfo.lSeriesID))
                            {
                                continue;
                            }
                            xunit = itemList[i].AxisVal;
                            CommonPrmUnitConvertForMPE(ref xunit, (uint)itemList[i].ParameterId);
                            // bConvertFlg is reset for each parameter, so only this parameter
                            // is written with the converted xunit.
                            bConvertFlg = true;
                        }

                        // Without bSkipFlg every item reaching here is written; with it, only
                        // access level 15 items that are not read-only are written.
                        if (!bSkipFlg ||
                        ((15 == itemList[i].AccessLevel) && (!ParameterCommon.CHECK_ReadOnlyType(itemList[i].EditType))))
                        {
                            ParameterInfoData paramInfo = new ParameterInfoData();
                            // Items whose user constant contains "Pn" get the ID as at least three
                            // upper-case hex digits, e.g. ID 256 becomes "100" and ID 5 becomes
                            // "005". Other items keep their user-constant text.
                            if (itemList[i].UserConstant.Contains("Pn"))
                            {
                                paramInfo.No = itemList[i].ParameterId.ToString("X3");
                            }
                            else
                            {
                                paramInfo.No = itemList[i].UserConstant;
                            }

                            uint value = bConvertFlg ? xunit : itemList[i].AxisVal;
                            // DispType 1 writes the bits as a signed number, so AxisVal 4294967295
                            // becomes "-1"; other types write it unsigned.
                            if (1 == itemList[i].DispType)
                            {
                                str = ((int)value).ToString();
                            }
                            else
                            {
                                str = value.ToString();
                            }
                            paramInfo.Value = str;


                            paramInfo.Size = itemList[i].Size.ToString();

                            str2 = itemList[i].InitialValue.ToString();
                            // A negative initial value of a non-DispType-1 item is cast to uint so
                            // it is formatted like the value above, e.g. -1 becomes "4294967295"
                            // and then matches an unchanged value.
                            if ((1 != itemList[i].DispType) && (0 > itemList[i].InitialValue))
                            {
                                str2 = ((uint)itemList[i].InitialValue).ToString();
                            }

                            // The comparison is on text, so both strings must use the same signed
                            // or unsigned form. Example: DispType 1 value "-1" against initial -1
                            // gives "0".
                            if (str2.Equals(str))
                            {
                                str = "0";    // 標準と変更なし
                            }
                            else
                            {
                                str = "1";    // 標準と変更あり
                            }

                            paramInfo.BTOFlag = str;


                            // Reaching here with a safety ID means the flag is non-zero. With the
                            // flag at 1, such rows are added only for SafetyParamTarget, while any
                            // other non-zero flag adds them unconditionally.
                            if ((exist_safety == 1) && CheckSafetyPrmID(itemList[i].ParameterId))
                            {
                                // 安全パラメータ使用有りの場合 && 安全パラメータの場合のみ
                                if (SafetyParamTarget == true)
                                {
                                    paramInfoList.Add(paramInfo);
                                }
                            }
                            else
                            {
                                paramInfoList.Add(paramInfo);
                            }
                        }
                    }
                }
            }
            return paramInfoList;
        }

        #endregion

        #endregion

    }
}
