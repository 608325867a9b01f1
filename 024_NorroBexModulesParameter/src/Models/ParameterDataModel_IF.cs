/*
 * Builds the in-memory parameter tables for one servo component by querying the servo function
 * interface. GetParameterHeader first fills a header with names, online state, access level,
 * device-file data and editability. It then calls CreateParamInfo, CreateParamRangeInfo and
 * CreateParamLimitInfo in that order. CreateParamInfo fills AxisParaKeyDict and AxisEditDict, and
 * CreateNibbleInfo adds one extra edit entry per nibble. Range strings of the form kind:value:conv
 * are parsed by CreateParamRange, which needs the referenced parameters already in AxisEditDict;
 * GetRangeValue and ConvRangeValue later turn a parsed range into a number. Each failed interface
 * call reads the last error code and records it against the component through the error service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>
    /// サーボ・メータの制御Function I/F を呼び出し、主にパラメータ関連の機能を使用する際の中継クラスです。
    /// </summary>
    public partial class ParameterDataModel : NorroBex.Modules.Parameter.Interface.IParameterDataModel, IDisposable
    {
        /// <summary>
        /// 機器のパラメータ属性情報を取得し、辞書型のパラメータ属性情報を作成します。
        /// </summary>
        /// <param name="axisInfo">ヘッダーアイテム</param>
        /// <returns>作成結果(true:正常 false:異常)</returns>
        private bool CreateParamInfo(ref ItemParameterHeader axisInfo)
        {
            // The header is passed by ref so that the flash-write flag set at the end reaches the
            // caller's header.
            var bRet = false;
            EvlavanServoPRMINFO paraminfo;
            var uiError = 0u;
            var uiPrmRow = (ushort)0;

            // Every interface call and every dictionary entry below is tied to this one component
            // ID.
            var compornentId = axisInfo.CompornentId;

            // 使用されているパラメータの数を得る
            if (_functionServo.YeGetPrmNumberIF(compornentId, ref uiPrmRow) != 1)
            {
                // Each interface call reports success by returning 1. On any other value the last
                // error code is fetched and recorded, and the else branch is skipped, so nothing
                // is added for this component.
                _functionServo.YeGetLastErrorIF(ref uiError);
                // 失敗した理由を得る
                _errorService.SetError(compornentId, uiError);
            }
            else
            {
                // The array is sized by the count just read so the ID-list call can fill it by
                // ref. With a count of 0 the attribute loop below does nothing.
                var uiPrmInfo = new uint[uiPrmRow];

                // 使用されているパラメータのIDを得る
                if (_functionServo.YeGetPrmIdListIF(compornentId, ref uiPrmInfo) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref uiError);
                    // 失敗した理由を得る
                    _errorService.SetError(compornentId, uiError);
                }
                else
                {
                    // 基準パラメータリスト初期化
                    EvlavanServoPRMINFO[] refUnitParams = null;

                    // This stays empty unless program mode returns at least one reference-unit
                    // parameter.
                    string rutRefUnitBaseName = string.Empty;
                    // フラッシュ書き込み対象のパラメータが含まれているか
                    var isFlashWriteFlg = false;
                    // This holds the number of reference-unit parameters. It is only read in
                    // program mode; in other modes refUnitParams stays null and no entry gets
                    // RefUnitFlg.
                    ushort unitNum = 0;
                    // Only program mode asks the interface for reference-unit parameters, using
                    // the servo and option fields of the component's axis info.
                    if (_interprocComService.AppExecMode == AppExecMode.ProgramMode)
                    {
                        // パラメータ数取得
                        EvlavanServoAXIS_INFO axisInfoVal = _componentService.GetComponentAxisInfo(compornentId);
                        // A failure here returns at once, before the attribute loop, so no
                        // parameter of this component is added. A failure at the ID-list step also
                        // adds nothing.
                        if (_functionServo.YeGetRefUnitParamInfoNumIF(compornentId, axisInfoVal.servo, axisInfoVal.option, ref unitNum) != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref uiError);
                            _errorService.SetError(compornentId, uiError);
                            // Returning here also skips the flash-write flag update at the end.
                            return bRet;
                        }
                        else
                        {
                            // A count of zero leaves refUnitParams null. Otherwise the base name
                            // becomes the unit_name that sorts first under the default string
                            // comparer; for example, of "mm" and "deg", "deg" is chosen.
                            if (unitNum > 0) // 基準パラメータ情報が返ってきた場合
                            {
                                // The elements are created up front so the interface can fill each
                                // one through the ref array.
                                refUnitParams = new EvlavanServoPRMINFO[unitNum];
                                for (int i = 0; i < unitNum; i++)
                                {
                                    refUnitParams[i] = new EvlavanServoPRMINFO();
                                }
                                // 基準パラメータ情報を取得
                                if (_functionServo.YeGetRefUnitParamInfoIF(compornentId, unitNum, axisInfoVal.servo, axisInfoVal.option, ref refUnitParams) != 1)
                                {
                                    _functionServo.YeGetLastErrorIF(ref uiError);
                                    _errorService.SetError(compornentId, uiError);
                                    // A failure while reading the reference list aborts the whole
                                    // method in the same way as the count failure above.
                                    return bRet;
                                }
                                else
                                {
                                    // 返ってきたパラメータの中で、最小の単位を設定する
                                    rutRefUnitBaseName = refUnitParams.Min(x => x.unit_name);
                                }
                            }
                        }
                    }

                    // 属性番号から属性情報を得る
                    foreach (var refParamId in uiPrmInfo)
                    {
                        // A fresh object per ID means no field from the previous parameter
                        // survives into this one if the call fills it only partly.
                        paraminfo = null;
                        paraminfo = new EvlavanServoPRMINFO();
                        // A failed attribute read breaks out of the loop. Parameters already added
                        // stay in the dictionaries, the remaining IDs are skipped, and the
                        // flash-write flag is still applied.
                        if (_functionServo.YeGetPrmInfoIF(compornentId, refParamId, ref paraminfo) != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref uiError);
                            _errorService.SetError(compornentId, uiError);
                            break;
                        }

                        // オペレータはリストに加えない
                        if (paraminfo.edit_type != 100
                            && (paraminfo.access_level & axisInfo.AccessLevel) != 0)
                        {
                            // Reaching here requires an edit type other than 100 and at least one
                            // access-level bit shared with the header. For example, 0x02 & 0x06 =
                            // 0x02 passes, while 0x01 & 0x06 = 0 drops the parameter. A category
                            // ID of 0 also drops it.
                            var categoryId = GetCategoryID(compornentId, paraminfo.category);
                            // Category IDs 3000 through 3500 inclusive are left out of the
                            // dictionaries. For example, 3000 and 3500 are dropped, while 2999 and
                            // 3501 are kept.
                            if (categoryId != 0u)
                            {
                                //表示させる属性で無い場合は、辞書に格納しない
                                if (categoryId < 3000u
                                    || categoryId > 3500u)
                                {
                                    // This object becomes the key of its AxisEditDict entry and is
                                    // the source that the display record and search key below copy
                                    // from.
                                    var axis = new ItemParameterEditValue();
                                    axis.CompornentId = compornentId;
                                    axis.ParameterId = paraminfo.id;
                                    axis.UserConstant = paraminfo.prm_number;
                                    axis.CategoryNameId = GetCategoryID(compornentId, paraminfo.category);
                                    axis.CategoryName = paraminfo.category;
                                    axis.ParameterName = paraminfo.prm_name;
                                    axis.NibbleDataId = paraminfo.nibble_id;
                                    axis.DecDataId = paraminfo.decdata_id;
                                    axis.DecdataNum = paraminfo.decdata_num;
                                    axis.NonvolatileAddress = paraminfo.nonvolatile_addr;
                                    axis.VolatileAddress = paraminfo.volatile_addr;
                                    axis.Size = paraminfo.size;
                                    axis.Max = paraminfo.max;
                                    axis.Min = paraminfo.min;
                                    axis.MaxCheck = paraminfo.max_check;
                                    axis.MinCheck = paraminfo.min_check;
                                    axis.InitialValue = paraminfo.initial_value;
                                    axis.Unit = paraminfo.unit;
                                    axis.UnitMultiplier = paraminfo.unit_multiplier;
                                    axis.UnitName = paraminfo.unit_name;
                                    axis.EditType = paraminfo.edit_type;
                                    axis.DispType = paraminfo.disp_type;
                                    axis.UserLevel = paraminfo.user_level;
                                    axis.AccessLevel = paraminfo.access_level;
                                    axis.SvControlType = paraminfo.sv_control_type;
                                    axis.ControlMode = paraminfo.control_mode;
                                    axis.EffectiveTiming = paraminfo.effective_timing;
                                    axis.ParameterHelp = paraminfo.help_id;
                                    // Editability comes from the header, which GetParameterHeader
                                    // may already have set to true when no user is logged in.
                                    axis.IsUneditable = axisInfo.IsUneditable;
                                    if (axis.EditType >= 11
                                        && axis.EditType <= 16)
                                    {
                                        // Edit types 11 through 16 inclusive mark the parameter
                                        // for flash writing. The local flag only ever goes from
                                        // false to true.
                                        axis.Flash = 1;
                                        if (isFlashWriteFlg == false)
                                        {
                                            // フラッシュ書き込み対象のパラメータがある場合
                                            isFlashWriteFlg = true;
                                        }
                                    }

                                    // 基準パラメータかどうか
                                    axis.RefUnitFlg = false;
                                    // A parameter counts as a reference-unit parameter when its id
                                    // matches any entry of the reference list read above.
                                    if (_interprocComService.AppExecMode == AppExecMode.ProgramMode
                                        && refUnitParams != null)
                                    {
                                        EvlavanServoPRMINFO refUnitParamInfo = refUnitParams.FirstOrDefault(x => x.id == paraminfo.id);
                                        if (refUnitParamInfo != null)
                                        {
                                            axis.RefUnitFlg = true;
                                            // Every matched parameter receives the same base name,
                                            // chosen once from the whole reference list.
                                            axis.RefUnitBaseName = rutRefUnitBaseName;
                                        }
                                    }
                                    // The conversion fields start out equal to the raw unit,
                                    // multiplier and unit name.
                                    axis.Unit_Conversion = paraminfo.unit;
                                    axis.UnitMultiplier_Conversion = paraminfo.unit_multiplier;
                                    axis.UnitName_Conversion = paraminfo.unit_name;

                                    // Only when CHECK_DeckType accepts the edit type is the
                                    // selection list read into ClassDecContent.
                                    if (ParameterCommon.CHECK_DeckType(axis.EditType))
                                    {
                                        // 選択一覧情報を取得
                                        var selectArray = new EvlavanServoSELECTPRMINFO[axis.DecdataNum];
                                        // DecdataNum empty entries are created so the interface
                                        // can fill them by ref. With DecdataNum 0 the array is
                                        // empty.
                                        for (int idx = 0; idx < axis.DecdataNum; idx++)
                                        {
                                            selectArray[idx] = new EvlavanServoSELECTPRMINFO();
                                        }
                                        // A failure here uses continue rather than break. This
                                        // parameter is left out of both dictionaries, but the
                                        // following IDs are still processed, and the flash flag
                                        // set above stays set.
                                        if (_functionServo.YeGetSelectPrmInfoIF(compornentId, (uint)axis.DecdataNum, (uint)axis.DecDataId, ref selectArray) != 1)
                                        {
                                            _functionServo.YeGetLastErrorIF(ref uiError);
                                            _errorService.SetError(compornentId, uiError);
                                            continue;
                                        }
                                        for (int idx = 0; idx < selectArray.Length; idx++)
                                        {
                                            // The list ends at the first entry with an empty
                                            // description, so later entries are ignored. When a
                                            // value repeats, the first description is kept.
                                            if (string.IsNullOrEmpty(selectArray[idx].description))
                                            {
                                                break;
                                            }

                                            //選択肢.値が選択肢値に存在しない場合のみ値を追加
                                            if (!axis.ClassDecContent.ContainsKey(selectArray[idx].value))
                                            {
                                                //追加
                                                axis.ClassDecContent.Add(selectArray[idx].value, selectArray[idx].description);
                                            }
                                        }
                                    }

                                    // ニブル情報
                                    if (axis.NibbleDataId > 0) // ニブルあり
                                    {
                                        // ニブルやビット（クラス）情報
                                        axis.ClassFlg = true; // ニブルクラス化
                                        // ClassFlg is true exactly when the parameter has a nibble
                                        // data ID above 0. ClassNo is 0 in both branches for the
                                        // parent entry; nibble entries get their own ClassNo in
                                        // CreateNibbleInfo.
                                        axis.ClassNo = 0;
                                    }
                                    else
                                    {
                                        axis.ClassFlg = false; // ニブルをクラス化しない
                                        axis.ClassNo = 0;
                                    }

                                    // 編集フラグ
                                    axis.EditFlg = false;

                                    // 表示パラメータ情報
                                    var dispParamInfo = new ItemParameterDispFixed();
                                    // The display record is a reduced copy of the edit entry,
                                    // stored under the search key built next.
                                    dispParamInfo.ParameterId = axis.ParameterId;
                                    dispParamInfo.UserConstant = axis.UserConstant;
                                    dispParamInfo.ClassFlg = axis.ClassFlg;
                                    dispParamInfo.ClassNo = axis.ClassNo;
                                    dispParamInfo.CategoryNameId = axis.CategoryNameId;
                                    dispParamInfo.CategoryName = axis.CategoryName;
                                    dispParamInfo.ParameterName = axis.ParameterName;
                                    dispParamInfo.NibbleDataId = axis.NibbleDataId;
                                    dispParamInfo.DecDataId = axis.DecDataId;
                                    dispParamInfo.DecdataNum = axis.DecdataNum;
                                    dispParamInfo.Size = axis.Size;
                                    dispParamInfo.Unit = axis.Unit;
                                    dispParamInfo.EditType = axis.EditType;
                                    dispParamInfo.DispType = axis.DispType;

                                    // パラメータ情報検索キー
                                    ItemParameterKey DictParamKey = new ItemParameterKey();
                                    // The key combines component, parameter, class flag, class
                                    // number and unit. A later parameter producing an equal key
                                    // replaces the earlier display record.
                                    DictParamKey.CompornentId = axis.CompornentId;
                                    DictParamKey.ParameterId = axis.ParameterId;
                                    DictParamKey.ClassFlg = axis.ClassFlg;
                                    DictParamKey.ClassNo = axis.ClassNo;
                                    DictParamKey.Unit = axis.Unit;

                                    if (AxisParaKeyDict.ContainsKey(DictParamKey) != true)
                                    {
                                        AxisParaKeyDict.Add(DictParamKey, dispParamInfo);
                                    }
                                    else
                                    {
                                        // Assigning through the indexer replaces only the value
                                        // and keeps one entry per key.
                                        AxisParaKeyDict[DictParamKey] = dispParamInfo;
                                    }

                                    // パラメータ編集情報
                                    if (AxisEditDict.ContainsKey(axis) != true)
                                    {
                                        // When an equal key already exists, the indexer below
                                        // rewrites only the stored component ID. The key object
                                        // first stored stays in the dictionary.
                                        AxisEditDict.Add(axis, axis.CompornentId);
                                    }
                                    else
                                    {
                                        AxisEditDict[axis] = axis.CompornentId;
                                    }

                                    // クラス化対象ならニブル情報作成、ニブルデータを書き換える
                                    if (axis.ClassFlg)
                                    {
                                        // For class-flagged parameters, CreateNibbleInfo adds one
                                        // more AxisEditDict entry per nibble, sharing this
                                        // ParameterId. Its result is not checked.
                                        CreateNibbleInfo(compornentId, axis, axisInfo);
                                    }
                                }
                            }
                        }
                    }
                    // The header flag is only ever set here, never cleared. It covers every
                    // parameter that reached the edit-type check, including one later skipped by a
                    // selection-list failure.
                    if (isFlashWriteFlg)
                    {
                        axisInfo.IsFlashWriteFlg = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 機器のパラメータ範囲情報を取得し、辞書型のパラメータ範囲情報を作成します。
        /// </summary>
        /// <param name="axisInfo">ヘッダーアイテム</param>
        /// <returns>作成結果(true:正常 false:異常)</returns>
        private bool CreateParamRangeInfo(ref ItemParameterHeader axisInfo)
        {
            var bRet = false;
            var uiErrCode = 0u;
            var lRet = 1L;
            ushort rangeNum = 0;
            var compornentId = axisInfo.CompornentId;

            // The range count sizes the ID array below.
            lRet = _functionServo.YeGetPrmRangeNumberIF(compornentId, ref rangeNum);

            // A failed count records the error and leaves the result false.
            if (lRet != 1)
            {
                _functionServo.YeGetLastErrorIF(ref uiErrCode);
                _errorService.SetError(compornentId, uiErrCode);
            }
            else
            {
                // With a count of 0 the loop does nothing, and the result below is still true
                // because lRet then holds the ID-list result.
                var uiPrmRange = new uint[rangeNum];

                lRet = _functionServo.YeGetPrmRangeIdListIF(compornentId, ref uiPrmRange);

                if (lRet != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref uiErrCode);
                    _errorService.SetError(compornentId, uiErrCode);
                }
                else
                {
                    // Each range ID is read, parsed into min, max and initial values, and stored
                    // only if all three parse.
                    foreach (var uiParamRangeId in uiPrmRange)
                    {
                        var itemPrmRange = new EvlavanServoPRMRANGEINFO();

                        // On failure the loop breaks with lRet not equal to 1, so the method
                        // returns false. Ranges stored before the failure remain in
                        // AxisPrmRangeDict.
                        lRet = _functionServo.YeGetPrmRangeInfoIF(compornentId, uiParamRangeId, ref itemPrmRange);
                        if (lRet != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref uiErrCode);
                            _errorService.SetError(compornentId, uiErrCode);
                            break;
                        }

                        var singleItemParamRange = new ItemParameterRange()
                        {
                            CompornentId = compornentId,
                            ParameterId = itemPrmRange.id,
                            ExtAxis = itemPrmRange.extaxis,
                            SvControlType = itemPrmRange.sv_control_type,
                            RangeType = itemPrmRange.range_type,
                        };

                        // These temporaries are written by CreateParamRange and copied into the
                        // range item only when no parse fails.
                        var tempItemRangeMin = new ItemRange();
                        var tempItemRangeMax = new ItemRange();
                        var tempItemRangeIni = new ItemRange();

                        // 最小値、最大値、初期値
                        var isError = false;
                        // The online flag chooses between the min_on/max_on and min_off/max_off
                        // strings. The initial value string is the same in both modes.
                        if (axisInfo.OnFlg)
                        {
                            // Because of the short-circuit, once one parse fails the later
                            // CreateParamRange calls for this range are not made. For example, a
                            // bad min skips both the max and the initial-value parse.
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.min_on, ref tempItemRangeMin);
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.max_on, ref tempItemRangeMax);
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.initial_value, ref tempItemRangeIni);
                        }
                        else
                        {
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.min_off, ref tempItemRangeMin);
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.max_off, ref tempItemRangeMax);
                            isError = isError || !CreateParamRange(compornentId, itemPrmRange.initial_value, ref tempItemRangeIni);
                        }

                        // A range with an unparsable string is dropped without recording an error,
                        // and it does not change the method's result.
                        if (!isError)
                        {
                            singleItemParamRange.Min = tempItemRangeMin;
                            singleItemParamRange.Max = tempItemRangeMax;
                            singleItemParamRange.Ini = tempItemRangeIni;

                            // An equal key is added once. After that, the indexer rewrites only
                            // its component ID.
                            if (AxisPrmRangeDict.ContainsKey(singleItemParamRange) != true)
                            {
                                AxisPrmRangeDict.Add(singleItemParamRange, singleItemParamRange.CompornentId);
                            }
                            else
                            {
                                AxisPrmRangeDict[singleItemParamRange] = singleItemParamRange.CompornentId;
                            }
                        }
                    }

                    // True only when the loop ran to the end without an interface failure.
                    if (lRet == 1)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 機器のパラメータリミット情報を取得し、辞書型のパラメータリミット情報を作成します。
        /// </summary>
        /// <param name="axisInfo">ヘッダーアイテム</param>
        /// <returns>作成結果(true:正常 false:異常)</returns>
        private bool CreateParamLimitInfo(ref ItemParameterHeader axisInfo)
        {
            var bRet = false;
            var uiErrCode = 0u;
            var lRet = 1L;
            ushort limitNum = 0;
            var compornentId = axisInfo.CompornentId;

            // Same three-step pattern as the range table: count, ID list, then one info call per
            // ID.
            lRet = _functionServo.YeGetPrmLimitNumberIF(compornentId, ref limitNum);
            if (lRet != 1)
            {
                _functionServo.YeGetLastErrorIF(ref uiErrCode);
                _errorService.SetError(compornentId, uiErrCode);
            }
            else
            {
                // A count of 0 gives an empty array and, if the ID-list call succeeds, a true
                // result with no limits added.
                var uiPrmLimit = new uint[limitNum];

                lRet = _functionServo.YeGetPrmLimitIdListIF(compornentId, ref uiPrmLimit);

                if (lRet != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref uiErrCode);
                    _errorService.SetError(compornentId, uiErrCode);
                }
                else
                {
                    foreach (var uiParamLimitId in uiPrmLimit)
                    {
                        var itemPrmLimit = new EvlavanServoPRMLIMITINFO();

                        lRet = _functionServo.YeGetPrmLimitInfoIF(compornentId, uiParamLimitId, ref itemPrmLimit);
                        if (lRet != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref uiErrCode);
                            _errorService.SetError(compornentId, uiErrCode);
                            // Breaking here leaves lRet not equal to 1, so the method returns
                            // false while keeping the limits stored so far.
                            break;
                        }

                        // The limit script is stored as received and is not parsed or checked
                        // here.
                        var singleItemPramLimit = new ItemParameterLimit()
                        {
                            CompornentId = compornentId,
                            ParameterId = itemPrmLimit.id,
                            ExtAxis = itemPrmLimit.extaxis,
                            SvControlType = itemPrmLimit.sv_control_type,
                            Script = itemPrmLimit.script,
                        };

                        // An equal key is kept once, with its component ID rewritten on repeat.
                        if (AxisPrmLimitDict.ContainsKey(singleItemPramLimit) != true)
                        {
                            AxisPrmLimitDict.Add(singleItemPramLimit, singleItemPramLimit.CompornentId);
                        }
                        else
                        {
                            AxisPrmLimitDict[singleItemPramLimit] = singleItemPramLimit.CompornentId;
                        }
                    }

                    // The result is true only when every limit info call succeeded.
                    if (lRet == 1)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 対応関係にあるパラメータのデフォルト値を調整します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        private bool ParamInfoDefaultValueUpdate(uint compornentId)
        {
            // Nothing in this method changes the result, so it returns true even when no ranges
            // exist.
            var bRet = true;

            //****************************************
            //範囲情報から初期値を書き換え
            //****************************************
            var axisParamRangeList = GetAxisPrmRangeDict(compornentId) as List<ItemParameterRange>;
            // GetAxisPrmRangeDict returns null rather than an empty list when the component has no
            // ranges, so the null check covers that case.
            if (axisParamRangeList != null && axisParamRangeList.Count != 0)
            {
                // Only ranges with RangeType 1 are used, and they are visited in ascending
                // parameter ID so the writes happen in a fixed order.
                foreach (var axisParam in
                    axisParamRangeList.Where(x => x.RangeType == 1)
                    .OrderBy(x => x.ParameterId))
                {
                    // The resolved initial value is cast to uint in the default unchecked context,
                    // so a value of -1 is passed as 4294967295.
                    SetAxisVal(compornentId, (uint)axisParam.ParameterId, (uint)GetRangeValue(compornentId, axisParam.Ini), false, false);
                }
            }

            return bRet;
        }

        /// <summary>
        /// 範囲情報の文字列を解析し、範囲アイテムを作成します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="strRange">範囲情報</param>
        /// <param name="range">範囲アイテム</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool CreateParamRange(uint compornentId, string strRange, ref ItemRange range)
        {
            var bRet = false;
            long lVal = 0;
            // Spaces and double quotes are removed before splitting on the colon, so "\"1\" : 120
            // : 2" becomes the parts "1", "120" and "2". strRange must not be null, because
            // Replace is called on it.
            var m = Regex.Split(strRange.Replace(" ", "").Replace("\"", ""), ":");
            // Exactly three parts are required. Both "0:5" and "0:5:1:2" return false.
            if (m.Length == 3) // 「type:value:conv」があること
            {
                // Trim still strips tabs and line breaks, which the space replacement left in
                // place.
                m[0] = m[0].Trim();
                m[1] = m[1].Trim();
                m[2] = m[2].Trim();

                // 値は変換できること
                if (Int64.TryParse(m[1], out lVal))
                {
                    // 定数以外なら値に対応するパラメータがあること
                    if (m[0] != "0")
                    {
                        // Kinds other than "0", "1" and "2" are rejected. For kinds 1 and 2 the
                        // value is a parameter ID, which must already have an AxisEditDict entry
                        // for this component, so attribute info must be built before ranges.
                        if ((m[0] != "1")
                          && (m[0] != "2"))
                        {
                            return bRet;
                        }

                        // The count check rejects an ID with no matching edit entry. Nibble
                        // entries also match, because they carry the parent's ParameterId.
                        var axisParamList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ParameterId == lVal);
                        if (axisParamList == null || axisParamList.Count() <= 0)
                        {
                            return bRet;
                        }
                    }

                    // convが0,1,2以外はエラー
                    if (m[2] == "0"
                        || m[2] == "1"
                        || m[2] == "2")
                    {
                        // Reached only when conv is "0", "1" or "2". The range is written only on
                        // success; on any failure it keeps its previous contents. For example,
                        // "0:-300:1" gives Kind "0", Val -300 and Conv "1".
                        range.Kind = m[0];
                        range.Conv = m[2];
                        range.Val = lVal;
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 機器読み取りリストに記載されているパラメータ範囲の一覧を返します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>パラメータ範囲の一覧(該当なしの場合はnull)</returns>
        public IList<ItemParameterRange> GetAxisPrmRangeDict(uint compornentId)
        {
            // The result is null when the component has no ranges. Callers must check for null,
            // not for an empty list.
            List<ItemParameterRange> retRange = null;
            // The query is deferred: Count() enumerates it once and the list constructor
            // enumerates it again. Both runs give ranges in ascending ParameterId.
            var iOrderList = AxisPrmRangeDict.Keys.Where(x => x.CompornentId == compornentId).OrderBy(x => x.ParameterId);
            if (iOrderList != null && iOrderList.Count() > 0)
            {
                // A new list is made per call, holding the dictionary's own key items.
                retRange = new List<ItemParameterRange>(iOrderList);
            }
            return retRange;
        }

        /// <summary>
        /// 機器読み取りリストに記載されているパラメータリミットの一覧を返します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>パラメータリミットの一覧(該当なしの場合はnull)</returns>
        public IList<ItemParameterLimit> GetAxisPrmLimitDict(uint compornentId)
        {
            // Returns null when the component has no limits, otherwise the limits in ascending
            // ParameterId order.
            List<ItemParameterLimit> retLimit = null;
            var iOrderList = AxisPrmLimitDict.Keys.Where(x => x.CompornentId == compornentId).OrderBy(x => x.ParameterId);
            if (iOrderList != null && iOrderList.Count() > 0)
            {
                retLimit = new List<ItemParameterLimit>(iOrderList);
            }
            return retLimit;
        }
        /// <summary>
        /// 指定パラメータの範囲と初期値を変更します
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="ParameterId">パラメータID</param>
        /// <param name="min">Min</param>
        /// <param name="max">Max</param>
        /// <param name="ini">null以外なら、初期値を指定</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool SetPrmInfoRange(uint compornentId, long ParameterId, long min, long max, long? ini)
        {
            // This stays false when no edit entry matches the component and parameter ID.
            var result = false;

            //対象のパラメータ検索
            var sourceParamInfo = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ParameterId == ParameterId);
            // Several entries can match, because nibble entries share their parent's ParameterId.
            // Only the first in the dictionary's enumeration order is changed.
            if (sourceParamInfo != null && sourceParamInfo.Count() > 0)
            {
                //先頭の要素を対象とする
                var sourceParamList = new List<ItemParameterEditValue>(sourceParamInfo);

                //範囲のデフォルト値を修正
                sourceParamList[0].Min = min;
                sourceParamList[0].Max = max;
                if (ini != null)
                {
                    // The long initial value is cast to int, so a value outside the int range
                    // keeps only its low 32 bits.
                    sourceParamList[0].InitialValue = (int)ini;
                }

                //Keyとなる部分は変更しないため、要素を上書き
                AxisEditDict[sourceParamList[0]] = sourceParamList[0].CompornentId;

                result = true;
            }

            return result;
        }

        /// <summary>
        /// 範囲情報のデータ取得
        /// </summary>
        /// <param name="compornentId">コンポーネントId</param>
        /// <param name="range">範囲リスト</param>
        /// <returns>範囲の値</returns>
        public long GetRangeValue(uint compornentId, ItemRange range)
        {
            ItemParameterEditValue axis;
            // The out entry is discarded; callers that need the looked-up parameter use the
            // three-argument overload.
            return GetRangeValue(compornentId, range, out axis);
        }

        /// <summary>
        /// 範囲情報のデータ取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="range">範囲リスト</param>
        /// <param name="axis">パラメータ値データ</param>
        /// <returns>範囲の値</returns>
        public long GetRangeValue(uint compornentId, ItemRange range, out ItemParameterEditValue axis)
        {
            // An unknown kind leaves the value at 0, which then still goes through the conv step.
            long lRet = 0;
            axis = null;
            switch (range.Kind)
            {
                // Kind "0" means the range value is a literal number.
                case "0": //値
                    lRet = range.Val;
                    break;
                // For kinds "1" and "2", Val is a parameter ID and the current AxisVal of that
                // parameter is used.
                case "1": // 機器のパラメータ値、
                case "2":
                    axis = GetParameterInfo(compornentId, (uint)range.Val);
                    // A missing parameter yields 0 before conversion, and axis stays null for the
                    // caller.
                    if (axis == null)
                    {
                        axis = null;
                    }
                    else if (axis.EditType == 1
                        || 11 == axis.EditType
                        || ParameterCommon.CHECK_CommonEditType(axis.EditType, 1))
                    {
                        // For edit type 1, type 11, or types accepted by CHECK_CommonEditType with
                        // 1, the value is read as a signed 32-bit number. In the default unchecked
                        // context a stored 4294967295 becomes -1.
                        lRet = (int)axis.AxisVal;
                    }
                    else
                    {
                        // Other edit types use AxisVal as it is.
                        lRet = axis.AxisVal;
                    }
                    break;
            }

            //変換設定値の処理
            lRet = ConvRangeValue(range.Conv, lRet);

            return lRet;
        }

        /// <summary>
        /// 変換設定値の処理
        /// </summary>
        /// <param name="conv">変換設定値</param>
        /// <param name="value">処理値</param>
        /// <returns>変換した値</returns>
        public long ConvRangeValue(string conv, long value)
        {
            // Any conv other than "1" or "2", including "0", returns the value unchanged.
            long lRet = value;
            switch (conv)
            {
                case "1": //1=ABS
                    // Math.Abs throws OverflowException for long.MinValue. For -7 it returns 7.
                    lRet = Math.Abs(lRet);
                    break;
                case "2": //2=REVERSE(負の値に変換)
                    // Only positive values are negated, so ("2", 5) gives -5, while ("2", -5)
                    // stays -5 and 0 stays 0.
                    if (lRet > 0)
                    {
                        lRet = (lRet * -1);
                    }
                    break;
            }
            return lRet;
        }

        /// <summary>
        /// パラメータ属性情報に存在するニブル情報を作成します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="paramInfo">パラメータ属性情報</param>
        /// <param name="paramHeader">ヘッダー情報</param>
        /// <returns>作成結果 true:成功 false:失敗</returns>
        private bool CreateNibbleInfo(uint compornentId, ItemParameterEditValue paramInfo, ItemParameterHeader paramHeader)
        {
            var bRet = false;
            var uiErrCode = 0u;

            ushort nibbleNum = 0;

            // Nothing is read for a null entry or one without a nibble data ID. CreateParamInfo
            // only calls this for entries whose ClassFlg came from a nibble data ID above 0.
            if (paramInfo != null && paramInfo.NibbleDataId > 0)
            {
                // ニブル数取得
                if (_functionServo.YeGetPrmNibbleInfoNumIF(compornentId, (uint)paramInfo.NibbleDataId, ref nibbleNum) != 1)
                {
                    // A failed count read records the error, and no nibble entries are added.
                    _functionServo.YeGetLastErrorIF(ref uiErrCode);
                    _errorService.SetError(compornentId, uiErrCode);
                }
                else
                {
                    // The entries are created first because the base call fills them by ref,
                    // including each entry's element count num.
                    var tWebPrmNibbleInfo = new EvlavanServoNIBBLE_EX_INFO[nibbleNum];
                    for (int i = 0; i < nibbleNum; i++)
                    {
                        tWebPrmNibbleInfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                    }

                    // ニブルを別途読む
                    if (_functionServo.YeGetPrmNibbleInfoBaseIF(compornentId, (uint)paramInfo.NibbleDataId, ref tWebPrmNibbleInfo) != 1)
                    {
                        _functionServo.YeGetLastErrorIF(ref uiErrCode);
                        _errorService.SetError(compornentId, uiErrCode);
                    }
                    else
                    {
                        // Each entry's element array is sized from the num returned by the base
                        // call. This is why the base call must come before the full nibble info
                        // call, which fills these arrays.
                        for (int i = 0; i < nibbleNum; i++)
                        {
                            tWebPrmNibbleInfo[i].nibble = new EvlavanServoNIBBLE_ELEM[tWebPrmNibbleInfo[i].num];
                            for (int cnt = 0; cnt < tWebPrmNibbleInfo[i].num; cnt++)
                            {
                                tWebPrmNibbleInfo[i].nibble[cnt] = new EvlavanServoNIBBLE_ELEM();
                            }
                        }


                        // ニブル情報取得
                        if (_functionServo.YeGetPrmNibbleInfoIF(compornentId, (uint)paramInfo.NibbleDataId, ref tWebPrmNibbleInfo) != 1)
                        {
                            // If the full read fails, the error is recorded and no nibble entries
                            // are created.
                            _functionServo.YeGetLastErrorIF(ref uiErrCode);
                            _errorService.SetError(compornentId, uiErrCode);
                        }
                        else
                        {
                            for (int i = 0; i < nibbleNum; i++)
                            {
                                if (tWebPrmNibbleInfo[i] != null)
                                {
                                    var item = new ItemParameterNibble(
                                        paramInfo.ParameterId,
                                        paramInfo.NibbleDataId,
                                        tWebPrmNibbleInfo[i].pos,
                                        tWebPrmNibbleInfo[i].size,
                                        tWebPrmNibbleInfo[i].initial_value,
                                        tWebPrmNibbleInfo[i].nibble_name
                                        );
                                    // The nibble record list receives each record at most once, as
                                    // decided by its Contains check.
                                    if (!_nibbleList.Contains(item))
                                    {
                                        _nibbleList.Add(item);
                                    }

                                    // Each nibble becomes its own edit entry. ClassFlg is false,
                                    // ClassNo holds the nibble data ID, ClassPos holds the
                                    // position, and Size is the nibble's own size.
                                    var axis = new ItemParameterEditValue();
                                    axis.CompornentId = compornentId;
                                    axis.ClassFlg = false;
                                    axis.ClassNo = paramInfo.NibbleDataId;
                                    axis.ClassPos = tWebPrmNibbleInfo[i].pos;
                                    axis.ClassPosNm = tWebPrmNibbleInfo[i].nibble_name;
                                    axis.ParameterId = paramInfo.ParameterId;
                                    axis.Unit = paramInfo.Unit;
                                    axis.NibbleDataId = paramInfo.NibbleDataId;
                                    axis.DecDataId = paramInfo.DecDataId;
                                    axis.DecdataNum = paramInfo.DecdataNum;
                                    axis.Size = tWebPrmNibbleInfo[i].size;
                                    axis.Max = paramInfo.Max;
                                    axis.Min = paramInfo.Min;
                                    axis.MaxCheck = paramInfo.MaxCheck;
                                    axis.MinCheck = paramInfo.MinCheck;

                                    // BIT単位、BYTE単位、NIBBLE単位で処理を分岐
                                    if (ParameterCommon.CHECK_BitType(paramInfo.EditType))
                                    {
                                        // The nibble's initial value is cut from the parent's
                                        // initial value at this position and size. The bit, byte
                                        // or nibble helper is chosen by the parent's edit type,
                                        // with nibble as the fallback.
                                        axis.InitialValue = (int)ParameterCommon.GET_bitValue(
                                            (uint)paramInfo.InitialValue,
                                            tWebPrmNibbleInfo[i].size,
                                            tWebPrmNibbleInfo[i].pos);
                                    }
                                    else if(ParameterCommon.CHECK_ByteType(paramInfo.EditType))
                                    {
                                        axis.InitialValue = (int)ParameterCommon.GET_byteValue(
                                            (uint)paramInfo.InitialValue,
                                            tWebPrmNibbleInfo[i].size,
                                            tWebPrmNibbleInfo[i].pos
                                            );
                                    }
                                    else
                                    {
                                        axis.InitialValue = (int)ParameterCommon.GET_nibbleValue(
                                            (uint)paramInfo.InitialValue,
                                            tWebPrmNibbleInfo[i].size,
                                            tWebPrmNibbleInfo[i].pos
                                            );
                                    }

                                    axis.EditType = paramInfo.EditType;
                                    axis.DispType = paramInfo.DispType;
                                    axis.UserLevel = paramInfo.UserLevel;
                                    // The access level comes from the nibble itself, not from the
                                    // parent parameter.
                                    axis.AccessLevel = tWebPrmNibbleInfo[i].access_level;
                                    axis.SvControlType = paramInfo.SvControlType;
                                    axis.ControlMode = paramInfo.ControlMode;
                                    axis.EffectiveTiming = paramInfo.EffectiveTiming;
                                    axis.ParameterHelp = paramInfo.ParameterHelp;
                                    axis.EditFlg = false;
                                    axis.IsImportData = paramInfo.IsImportData;
                                    if (axis.EditType >= 11
                                       && axis.EditType <= 16)
                                    {
                                        // The same 11 through 16 edit-type rule as the parent
                                        // marks the nibble for flash writing.
                                        axis.Flash = 1;
                                    }
                                    Dictionary<uint, string> ClassNibbleContent = new Dictionary<uint, string>();
                                    for (int cnt = 0; cnt < tWebPrmNibbleInfo[i].num; cnt++)
                                    {
                                        // Dictionary.Add throws ArgumentException if two elements
                                        // of one nibble share a value.
                                        ClassNibbleContent.Add(tWebPrmNibbleInfo[i].nibble[cnt].value, tWebPrmNibbleInfo[i].nibble[cnt].nibble_val_name);

                                    }
                                    axis.ClassNibbleContent = ClassNibbleContent;


                                    var paramRecord = paramHeader;
                                    // Nibble entries follow the header's editability, like their
                                    // parent.
                                    axis.IsUneditable = paramRecord.IsUneditable;

                                    // Unlike parent entries, an existing equal nibble entry is
                                    // left as it is and not overwritten.
                                    if (AxisEditDict.ContainsKey(axis) != true)
                                    {
                                        AxisEditDict.Add(axis, compornentId);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 機器読み取りリストに記載されているパラメータ属性情報のヘッダーを返します。
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">ファイルパス(機器読込時は'')</param>
        /// <returns>ヘッダーアイテム</returns>
        public ItemParameterHeader GetParameterHeader(uint compornentId, string filePath)
        {
            var header = new ItemParameterHeader();
            header.CompornentId = compornentId;

            // サーボユニットのコンポーネントID
            var servoUnitId = _componentService.GetComponentParentID(compornentId);
            // The parent of the component is used as the servo unit. Its ID feeds the servo name
            // and the access level.
            header.ServoId = servoUnitId;

            // サーボユニット名
            var servoName = string.Empty;
            if (GetServoName(servoUnitId, ref servoName))
            {
                // The servo name is set only when GetServoName succeeds; otherwise it keeps the
                // header's default.
                header.ServoNm = servoName;
            }

            // 機器名
            string axisName = string.Empty;

            // In program mode the axis name is the motor type name from product info. In other
            // modes it is set only when GetAxisName succeeds.
            if (_interprocComService.AppExecMode == AppExecMode.ProgramMode)
            {
                // 製品情報からモータ形式名を取得する
                header.AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
            }
            else
            {
                if (GetAxisName(compornentId, ref axisName))
                {
                    header.AxisNm = axisName;
                }
            }
            // オンライン／オフライン
            var component = _componentService.GetComponent(_componentService.GetComponentParentID(compornentId));
            // Online state is read from the parent component. It must be set before the
            // access-level, BTO and comment reads that take it, and it later chooses the on or off
            // range strings.
            header.OnFlg = component.GetIsOnline();

            // アクセスレベル
            header.AccessLevel = ReadAccessLevel(servoUnitId, header.OnFlg, filePath);

            // プロジェクト保存フラグ
            header.ProjectSaveFlg = false;

            // 機器情報ファイルに記載されているBTO情報
            header.BTO_Info = ReadBTOInfo(compornentId, header.OnFlg, filePath);
            // 機器情報ファイルに記載されているコメント
            header.AxisComments = ReadAxisComents(compornentId, header.OnFlg, filePath);

            // The support state is derived from the parent component's axis info.
            header.IsSupported = GetUnSupportedState(component.GetAxisInfo());

            header.IsPnlCommandFlag = _componentService.GetComponentIsPnlCommandFlag(compornentId);

            // Only for an online component whose axis info passes the option check does a missing
            // logged-in user make the header uneditable.
            if (_AsmxComponentService.GetServoAxisOptionIsAsmx(component.GetAxisInfo()) == true && header.OnFlg == true)
            {
                // 該当オプション付きの機器のオンライン時

                bool isExistLoggedInUser = false;
                // ログインユーザーが存在するかどうか
                JaltaviaUserInfoManager.Instance.IsExistLoggedInUser(ref isExistLoggedInUser);
                // This runs before CreateParamInfo, so the uneditable flag is copied into every
                // parameter and nibble entry built next.
                if (isExistLoggedInUser == false)
                {
                    // ログインユーザーが存在しない場合は編集不可にする
                    header.IsUneditable = true;
                }
            }

            // サーボユニット・機器別性能パラメータ属性情報
            CreateParamInfo(ref header);
            // Ranges are built after attribute info because CreateParamRange looks up referenced
            // parameters in AxisEditDict. None of the three results is checked; failures surface
            // only through the error service.
            CreateParamRangeInfo(ref header);
            CreateParamLimitInfo(ref header);

            // The header carries the flash-write flag set by CreateParamInfo along with the fields
            // filled above.
            return header;
        }
    }
}
