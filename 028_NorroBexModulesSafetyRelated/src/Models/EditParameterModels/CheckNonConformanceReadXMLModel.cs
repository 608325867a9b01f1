/*
 * Loads a table of parameter nonconformance rules from an XML file and then checks each axis's
 * edited parameters against those rules. ReadXmlFileCheckTable parses every ParamList element into
 * a NonConformanceCheckTable row and appends it to _nonConformanceCheckTableList, so it must run
 * before CheckNonConformanceProc, which otherwise finds no rows and returns false. For each axis,
 * CheckNonConformanceProc first stores the encoder pulse count, encoder data format and speed
 * user-unit ratio in fields, because JudgeNonConformanceParameter reads those fields rather than
 * taking them as arguments. Each rule then goes through CheckNonConformanceParameter, which checks
 * commit states, asks JudgeNonConformanceParameter for a verdict and appends flagged parameters to
 * the caller's list.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// パラメータ不適合チェックテーブルをXMLファイルから読み込み、パラメータの不適合チェックを行います。
    /// </summary>
    internal class CheckNonConformanceReadXMLModel : ICheckNonConformanceReadXMLModel
    {
        /// <summary>
        /// Shared by ReadXmlFileCheckTable and CheckXmlFileHash; its IsReadXmlFile flag makes both
        /// skip reading once a file has been loaded.
        /// </summary>
        private ReadXMLModel _readXmlModel = new ReadXMLModel();

        // エンコーダデータ形式
        private enum EncoderDataFormat : int
        {
            /// <summary>
            /// Compared with bits 8 to 15 of PC068, which CheckNonConformanceProc extracts into
            /// _encoderDataFormat.
            /// </summary>
            SafetyEncoder = 0,
            NonsafetyRotaryEncoderSigmaLINKII = 1
        }

        // モータ最大回転速度
        private readonly long MOTOR_MAX_SPEED_PC062 = 0x1BBA;
        // エンコーダパルス数（標準）
        private readonly long ENCODER_PULSE_NUMBER_PC066 = 0x1BBE;
        // エンコーダパルス数
        private readonly long ENCODER_SETTING1_PC068 = 0x1BC0;
        // 安全機能アプリ選択
        private readonly long SAFETY_FUNC_APP_SELECTION_PC170 = 0x1CC8;
        // 速度系ユーザ単位（分子）
        private readonly long SPEED_USER_UNIT_NUMERATOR_PC188 = 0x1CE0;
        // 速度系ユーザ単位（分母）
        private readonly long SPEED_USER_UNIT_DENOMINATOR_PC18A = 0x1CE2;

        /// <summary>
        /// エンコーダパルス数指定（標準）
        /// </summary>
        private readonly uint PULSE_COUNT_NORMAL_MODE = 32768;
        /// <summary>
        /// エンコーダパルス数指定（制振制御）
        /// </summary>
        private readonly uint PULSE_COUNT_HIGH_RESO_MODE = 1048576;

        /// <summary>
        /// Its commit state must be true before a CheckMotorMaxSpeed or CheckSpeedLimit rule is
        /// judged.
        /// </summary>
        private readonly uint SAFETY_MODE_USER_UNIT_CATEGORYID = 0X05E0;
        /// <summary>
        /// Its commit state must be true before a CheckSafetymodeAndUserunit rule is judged.
        /// </summary>
        private readonly uint SAFETY_RELATED_PARAMETER_CATEGORYID = 0X05DC;

        /// <summary>
        /// Positions of the ten fields in the string list returned by FindTagElement, read in this
        /// order by ConvertStringListToNonConformanceCheckTable.
        /// </summary>
        private readonly int _IDX_CATEGOTY_ID = 0;
        private readonly int _IDX_SRC_PARAMETER_ID = 1;
        private readonly int _IDX_SRC_CLASS_FLG = 2;
        private readonly int _IDX_SRC_CLASS_POS = 3;
        private readonly int _IDX_SRC_CHECK_VAL = 4;
        private readonly int _IDX_TGT_PARAMETER_ID = 5;
        private readonly int _IDX_TGT_CLASS_FLG = 6;
        private readonly int _IDX_TGT_CLASS_POS = 7;
        private readonly int _IDX_TGT_CHECK_VAL = 8;
        private readonly int _IDX_CHECK_MODE = 9;

        //モータ最大回転速度　安全関連パラメータ
        private ItemParameterEditValue _motorMaxSpeedPrm;
        //速度系ユーザ単位（分子）　安全関連パラメータ
        private ItemParameterEditValue _userUnitNumeratorPrm;
        //速度系ユーザ単位（分子） 
        private uint _userUnitNumerator;

        //速度系ユーザ単位（分母）　安全関連パラメータ
        private ItemParameterEditValue _userUnitDenominatorPrm;
        //速度系ユーザ単位（分母）
        private uint _userUnitDenominator;

        //エンコーダパルス数　Normal or High Reso
        private uint _encoderPulseCount;

        //エンコーダパルス数（標準）
        private uint _encoderPulseCountPc066;

        //エンコーダパルス指定 Safety Encorder or Non-safety rotary encoder SigmaLINKII
        private uint _encoderDataFormat;

        // Xml読み込みリスト
        private List<NonConformanceCheckTable> _nonConformanceCheckTableList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public CheckNonConformanceReadXMLModel(IUnityContainer container)
        {
            // Starts empty and is filled only by ReadXmlFileCheckTable; nothing in this class
            // clears it.
            _nonConformanceCheckTableList = new List<NonConformanceCheckTable>();
        }

        /// <summary>
        /// 不適合チェック処理
        /// </summary>
        /// <param name="selectCategoryID">選択カテゴリID</param>
        /// <param name="observableParameterModel">パラメータデータモデルインスタンス</param>
        /// <param name="NonConformanceParamList">不適合パラメータリスト</param>
        public bool CheckNonConformanceProc(
            ushort selectCategoryID,
            IObservableParameterModel observableParameterModel,
            ref List<ItemParameterEditValue> NonConformanceParamList)
        {
            // Becomes true once any rule on any axis is judged nonconforming, and stays true for
            // the rest of the loop.
            bool retVal = false;
            IList<ItemParameterEditValue> paramList = null;
            uint encoderSetting1;

            //軸情報から編集済みパラメータリストを取得
            foreach (var axisInfo in observableParameterModel.DictAxisInfo)
            {
                // Each axis is checked with its own edited list.
                paramList = observableParameterModel.GetAxisParameterEditedlist(axisInfo.Value);

                // An axis with nothing edited has nothing to check, so it adds nothing to the
                // result or the output list.
                if (paramList == null || paramList.Count() == 0)
                {
                    continue;
                }

                //モータ最大回転速度 安全関連パラメータ
                _motorMaxSpeedPrm = paramList.Where(x => (x.ParameterId == MOTOR_MAX_SPEED_PC062)).FirstOrDefault();

                //速度系ユーザ単位の取得（分子） 安全関連パラメータ
                _userUnitNumeratorPrm = paramList.Where(x => (x.ParameterId == SPEED_USER_UNIT_NUMERATOR_PC188)).FirstOrDefault();
                //速度系ユーザ単位の取得（分子）
                _userUnitNumerator = _userUnitNumeratorPrm.AxisVal;

                //速度系ユーザ単位の取得（分母） 安全関連パラメータ
                _userUnitDenominatorPrm = paramList.Where(x => (x.ParameterId == SPEED_USER_UNIT_DENOMINATOR_PC18A)).FirstOrDefault();
                // 速度系ユーザ単位の取得（分母）
                _userUnitDenominator = _userUnitDenominatorPrm.AxisVal;

                //エンコーダパルス数の取得
                encoderSetting1 = paramList.Where(x => (x.ParameterId == ENCODER_SETTING1_PC068)).FirstOrDefault().AxisVal;
                // The encoder setting and unit values above come from lookups that are
                // dereferenced directly, so an edited list must hold PC068, PC188 and PC18A. Bits
                // 8 to 15 give the data format: 0x0100 becomes (0x0100 & 0xFF00) >> 8 = 1, the
                // non-safety rotary encoder.
                _encoderDataFormat = (encoderSetting1 & 0x0FF00) >> 8;

                //エンコーダパルス指定 Safety Encorderの場合
                if (_encoderDataFormat == (uint)EncoderDataFormat.SafetyEncoder)
                {
                    //安全機能選択
                    uint safetyFunctionSelect = paramList.Where(x => (x.ParameterId == SAFETY_FUNC_APP_SELECTION_PC170)).FirstOrDefault().AxisVal;

                    // Only the low nibble of PC170 matters. For example, 0x0010 gives 0 and
                    // selects 32768 pulses, while 0x0011 gives 1 and selects 1048576.
                    if ((safetyFunctionSelect & 0x000F) == 0x0000)
                    {
                        _encoderPulseCount = PULSE_COUNT_NORMAL_MODE;
                    }
                    else
                    {
                        _encoderPulseCount = PULSE_COUNT_HIGH_RESO_MODE;
                    }
                }
                //非安全RSEの場合
                else if (_encoderDataFormat == (uint)EncoderDataFormat.NonsafetyRotaryEncoderSigmaLINKII)
                {
                    //エンコーダパルス数（標準）
                    _encoderPulseCountPc066 = paramList.Where(x => (x.ParameterId == ENCODER_PULSE_NUMBER_PC066)).FirstOrDefault().AxisVal;

                    // PC066 is used as it stands below 1048576 and is capped at 1048576 otherwise.
                    // For example, 131072 stays 131072 and 2097152 becomes 1048576.
                    if (_encoderPulseCountPc066 < PULSE_COUNT_HIGH_RESO_MODE)
                    {
                        _encoderPulseCount = _encoderPulseCountPc066;
                    }
                    else
                    {
                        _encoderPulseCount = PULSE_COUNT_HIGH_RESO_MODE;
                    }
                }

                //カテゴリIDで対象行を絞る
                var filterCategoryList = _nonConformanceCheckTableList.Where(x => (x.CategoryId == selectCategoryID));
                // The filtered rules do not depend on the axis, so when no row has this category,
                // the first axis with edits returns false and later axes are never visited. For
                // any other data format, _encoderPulseCount keeps its earlier value, but the speed
                // modes in JudgeNonConformanceParameter only compute for formats 0 and 1.
                if (filterCategoryList.Count() == 0)
                {
                    return retVal;
                }

                //カテゴリリスト取得
                ObservableCollection<ItemParameterCategory> categoryList = observableParameterModel.GetCategoryList();
                // Every matching rule is evaluated even after one fails, so the output list
                // gathers all nonconforming parameters rather than only the first one found.
                foreach (var checkTable in filterCategoryList)
                {
                    // The output list is passed through by reference, so entries accumulate across
                    // rules and across axes.
                    if (CheckNonConformanceParameter(paramList, checkTable, categoryList, ref NonConformanceParamList))
                    {
                        // パラメータ不適合
                        retVal = true;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// CheckNonConformanceParameter:チェックテーブルと照らし合わせてパラメータ不適合をチェック
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="checkTable"></param>
        /// <param name="categoryList"></param>
        /// <param name="nonConformanceParam"></param>
        /// <returns></returns>
        private bool CheckNonConformanceParameter(
            IList<ItemParameterEditValue> paramList,
            NonConformanceCheckTable checkTable,
            ObservableCollection<ItemParameterCategory> categoryList,
            ref List<ItemParameterEditValue> nonConformanceParam)
        {
            // Key(parameterID)に対応する値(ItemParameterEditValue)を取得
            var srcKey = paramList.Where(x => (x.ParameterId == checkTable.SrcParameterId) &&
                                            (x.ClassFlg == checkTable.SrcClassFlg) &&
                                            (x.ClassPos == checkTable.SrcClassPos)).FirstOrDefault();

            // Lookups by ID, class flag and class position return null when the edited list lacks
            // that parameter; such a rule is skipped.
            var tgKey = paramList.Where(x => (x.ParameterId == checkTable.TargetParameterId) &&
                                            (x.ClassFlg == checkTable.TargetClassFlg) &&
                                            (x.ClassPos == checkTable.TargetClassPos)).FirstOrDefault();
            // When either parameter is missing, this rule neither flags nor adds anything.
            if (srcKey == null || tgKey == null)
            {
                return false;
            }

            //変更されたASearch2チェックテーブルのカテゴリを探す。
            var targetCategory = paramList.Where(x => (x.ParameterId == checkTable.TargetParameterId) && (x.CategoryName != null)).FirstOrDefault();
            //チェックテーブルにカテゴリが存在しない場合
            if (targetCategory == null)
            {
                // The category is taken from any entry with the target parameter ID, whatever its
                // class flag or position, as long as it carries a category name.
                return false;
            }

            //確定前のパラメータを比較しないように　確定済みのパラメータを取得
            var matchCategory = categoryList.Where(x => (x.CategoryId == targetCategory.CategoryNameId)).FirstOrDefault();
            // The parameter's CategoryNameId is matched against CategoryId in the category list;
            // if there is no match, the rule is skipped.
            if (matchCategory == null)
            {
                return false;
            }

            //編集データが未確定のパラメータの場合、比較しない
            if (matchCategory.Commit_State == false)
            {
                return false;
            }

            // The speed-based modes also require a second category to be committed.
            // CheckSrcTargetValueEqual and any unlisted mode go straight to judging.
            switch (checkTable.CheckMode)
            {
                case CheckNonConformanceMode.CheckMotorMaxSpeed:
                case CheckNonConformanceMode.CheckSpeedLimit:
                    //安全機能カテゴリ
                    var targetSafetyCategory = categoryList.Where(x => (x.CategoryId == SAFETY_MODE_USER_UNIT_CATEGORYID)).FirstOrDefault();
                    if (targetSafetyCategory == null)
                    {
                        return false;
                    }

                    //編集データが確定済みのパラメータかどうか
                    if (targetSafetyCategory.Commit_State == false)
                    {
                        return false;
                    }
                    break;
                case CheckNonConformanceMode.CheckSafetymodeAndUserunit:
                    //安全関連パラメータのカテゴリ
                    var targetRelatedCategory = categoryList.Where(x => (x.CategoryId == SAFETY_RELATED_PARAMETER_CATEGORYID)).FirstOrDefault();
                    if (targetRelatedCategory == null)
                    {
                        return false;
                    }

                    //編集データが確定済みのパラメータかどうか
                    if (targetRelatedCategory.Commit_State == false)
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            //不適合パラメータかどうかをスレショルド値と比較
            var source = JudgeNonConformanceParameter(
                srcKey, checkTable.SrcCheckVal,
                tgKey, checkTable.TargetCheckVal,
                checkTable.CheckMode);

            // パラメータが不適合の場合
            if (source)
            {
                // Only srcKey is tested for presence, so the class-flagged entry and the unit
                // parameters added below can appear more than once across rules.
                if (!(nonConformanceParam.Contains(srcKey)))
                {
                    // 多軸パラメータ配列、軸パラメータIDの場合、軸パラメータをArrayより除外
                    if ((!srcKey.ClassFlg) && (srcKey.ClassNo != 0))
                    {
                        // 軸番0の同じパラメータが含まれている場合、軸番0のパラメータを不適合リストへ設定
                        var targetParam = paramList.Where(x => (x.ParameterId == srcKey.ParameterId) && (x.ClassFlg == true)).FirstOrDefault();
                        // For a per-axis entry, the class-flagged entry of the same parameter ID
                        // is added ahead of it when there is one.
                        if (targetParam != null)
                        {
                            nonConformanceParam.Add(targetParam);
                        }
                    }

                    // For a per-axis entry, this comes after the class-flagged entry, which is
                    // added first when one exists.
                    nonConformanceParam.Add(srcKey);

                    // 検査モードが安全モードとユーザ単位
                    if (checkTable.CheckMode == CheckNonConformanceMode.CheckSafetymodeAndUserunit)
                    {
                        // These are the current axis's numerator and denominator entries, which
                        // were dereferenced earlier in CheckNonConformanceProc. They are flagged
                        // together with the source because they feed the speed limit used in the
                        // verdict.
                        nonConformanceParam.Add(_userUnitNumeratorPrm);
                        nonConformanceParam.Add(_userUnitDenominatorPrm);
                    }
                }
            }
            // Returns the verdict even when srcKey was already listed, so the caller still counts
            // the rule as a failure.
            return source;
        }

        /// <summary>
        /// JudgeNonConformanceParameter:チェックテーブルと照らし合わせてパラメータ不適合をチェック
        /// </summary>
        private bool JudgeNonConformanceParameter(
            ItemParameterEditValue srcParam,
            uint srcCheckVal,
            ItemParameterEditValue targetParam,
            uint targetCheckVal,
            CheckNonConformanceMode checkMode)
        {
            bool retVal = false;
            double p1 = 0;
            double p2 = 0;
            // A new instance is created on every call, and the computed values depend only on the
            // arguments and fields passed to it.
            ProcessMotorSpeedModel processMotorSpeed = new ProcessMotorSpeedModel();

            switch (checkMode)
            {
                // The source supplies the motor maximum speed, scaled by the current pulse count,
                // and the target supplies the speed limit, scaled by the unit ratio. The rule
                // fails when the maximum speed is below the limit. For any other encoder format
                // the result stays false.
                case CheckNonConformanceMode.CheckMotorMaxSpeed:
                    //^^^     チェックテーブルと照らし合わせてパラメータ不適合をチェック（モータ最大回転速度と速度制限値・回転型）
                    //^^^                モータ最大回転速度が速度制限値を満たさないならば、不適合
                    if ((_encoderDataFormat == (uint)EncoderDataFormat.SafetyEncoder) ||
                        (_encoderDataFormat == (uint)EncoderDataFormat.NonsafetyRotaryEncoderSigmaLINKII))
                    {
                        p1 = processMotorSpeed.GetMotorMaxRotateSpeed(srcParam, _encoderPulseCount);
                        p2 = processMotorSpeed.GetSpeedLimit(targetParam, _userUnitNumerator, _userUnitDenominator);
                        if (p1 < p2)
                        {
                            retVal = true;
                        }
                    }
                    break;
                // This mirrors the previous mode with the roles swapped: the source is the limit
                // and the target is the motor speed. The rule still fails when the motor speed is
                // below the limit.
                case CheckNonConformanceMode.CheckSpeedLimit:
                    //^^^     チェックテーブルと照らし合わせてパラメータ不適合をチェック（速度制限値・回転型とモータ最大回転速度）
                    //^^^                モータ最大回転速度が速度制限値を満たさないならば、不適合
                    if ((_encoderDataFormat == (uint)EncoderDataFormat.SafetyEncoder) ||
                        (_encoderDataFormat == (uint)EncoderDataFormat.NonsafetyRotaryEncoderSigmaLINKII))
                    {
                        p1 = processMotorSpeed.GetSpeedLimit(srcParam, _userUnitNumerator, _userUnitDenominator);
                        p2 = processMotorSpeed.GetMotorMaxRotateSpeed(targetParam, _encoderPulseCount);
                        if (p2 < p1)
                        {
                            retVal = true;
                        }
                    }
                    break;
                // The rule fails only when both values equal the table's values. For example, with
                // srcCheckVal 1 and targetCheckVal 0, it fails when the source is 1 and the target
                // is 0.
                case CheckNonConformanceMode.CheckSrcTargetValueEqual:
                    //^^^     チェックテーブルと照らし合わせてパラメータ不適合をチェック
                    //^^^         指定されたソース/ターゲット両方が指定値
                    if (srcParam.AxisVal == srcCheckVal && targetParam.AxisVal == targetCheckVal)
                    {
                        retVal = true;
                    }
                    break;
                // srcParam is ignored here; the motor speed comes from the axis's PC062 entry
                // stored in _motorMaxSpeedPrm.
                case CheckNonConformanceMode.CheckSafetymodeAndUserunit:
                    // モータ最大回転速度とユーザ単位速度上限値
                    if ((_encoderDataFormat == (uint)EncoderDataFormat.SafetyEncoder) ||
                        (_encoderDataFormat == (uint)EncoderDataFormat.NonsafetyRotaryEncoderSigmaLINKII))
                    {
                        // モータ最大回転速度が速度制限値を満たさないならば、不適合
                        p1 = processMotorSpeed.GetMotorMaxRotateSpeed(_motorMaxSpeedPrm, _encoderPulseCount);
                        p2 = processMotorSpeed.GetSpeedLimit(targetParam, _userUnitNumerator, _userUnitDenominator);

                        // パラメータ値比較
                        if (p1 < p2)
                        {
                            retVal = true;
                        }
                    }
                    break;

                // Any mode value not listed above, including one parsed from an unexpected number,
                // always counts as nonconforming.
                default:
                    retVal = true;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// 不適合チェックテーブルリストに変更により不適合になるパラメータを追加
        /// （ASearch2用）
        /// </summary>
        /// <param name="tableList"></param>
        /// <param name="addTableData"></param>
        private void AddNonConformanceCheckTable(List<NonConformanceCheckTable> tableList, NonConformanceCheckTable addTableData)
        {
            tableList.Add(addTableData);
        }

        /// <summary>
        ///  パラメータ不適合XMLファイルを読みこみ
        /// </summary>
        /// <param name="xmlFilePath">XMLファイルパス</param>
        public bool ReadXmlFileCheckTable(string xmlFilePath)
        {
            bool retVal = false;
            bool checkSts = true;
            List<string> xmlDataElement;
            string elementName = string.Empty;

            // ReadXMLファイル実行
            if (!_readXmlModel.IsReadXmlFile)
            {
                // XMLファイル読込
                retVal = _readXmlModel.ReadXmlFile(xmlFilePath);
                // When a file is already loaded, xmlFilePath is not read, and the loaded document
                // is used instead.
                if (!retVal)
                {
                    return false;
                }
            }

            int paramMax = 0;
            string tagName = "ParamList";

            // 要素取得
            retVal = _readXmlModel.GetSpecifiedTag(tagName, ref paramMax);
            if (!retVal)
            {
                return retVal;
            }

            //タグの数だけ回す
            for (int iLoop = 0; iLoop < paramMax; iLoop++)
            {
                // A new row is created for each element, so each list entry is a separate object.
                NonConformanceCheckTable tableDataTemp = new NonConformanceCheckTable();

                //ASearch2不適合チェックテーブル
                //ParamListのParamNoからTagをえる
                elementName = string.Format("Parameter/ParamList[@ParamNo='{0}']", iLoop);
                // For example, iLoop 2 looks up "Parameter/ParamList[@ParamNo='2']"; a gap in the
                // numbering stops the loop.
                retVal = _readXmlModel.FindTagElement(elementName, out xmlDataElement);
                if (!retVal)
                {
                    // The loop stops at the first bad element, rows already appended stay in the
                    // list, and the method returns false.
                    checkSts = retVal;
                    break;
                }

                //タグからデータを抜く
                retVal = ConvertStringListToNonConformanceCheckTable(xmlDataElement, ref tableDataTemp);
                if (!retVal)
                {
                    checkSts = retVal;
                    break;
                }

                //リストに追加
                AddNonConformanceCheckTable(_nonConformanceCheckTableList, tableDataTemp);
            }


            //成否を返す
            return checkSts;

        }

        /// <summary>
        ///  ElementタグからNonConformanceCheckTable用のリストに変換して返します
        /// </summary>
        /// <param name="xmlDataElement">連結させた文字列リスト</param>
        /// <param name="tableDataTemp">テーブル一時格納用</param>
        public bool ConvertStringListToNonConformanceCheckTable(
            List<string> xmlDataElement, ref NonConformanceCheckTable tableDataTemp)
        {
            // The list must hold at least ten strings. Each field is parsed as a long and then
            // cast down; in the default unchecked context only the low bits survive, so 70000
            // becomes 4464 as a ushort.
            long data = 0;

            // xmlDataElemtを整数の配列にして格納
            if (!long.TryParse(xmlDataElement[_IDX_CATEGOTY_ID], out data))
            {
                return false;
            }
            tableDataTemp.CategoryId = (ushort)data;

            if (!long.TryParse(xmlDataElement[_IDX_SRC_PARAMETER_ID], out data))
            {
                return false;
            }
            tableDataTemp.SrcParameterId = data;

            if (!long.TryParse(xmlDataElement[_IDX_SRC_CLASS_FLG], out data))
            {
                return false;
            }
            // Any nonzero number becomes true, and only 0 becomes false.
            tableDataTemp.SrcClassFlg = Convert.ToBoolean(data);

            if (!long.TryParse(xmlDataElement[_IDX_SRC_CLASS_POS], out data))
            {
                return false;
            }
            tableDataTemp.SrcClassPos = (int)data;

            if (!long.TryParse(xmlDataElement[_IDX_SRC_CHECK_VAL], out data))
            {
                return false;
            }
            tableDataTemp.SrcCheckVal = (uint)data;

            if (!long.TryParse(xmlDataElement[_IDX_TGT_PARAMETER_ID], out data))
            {
                return false;
            }
            tableDataTemp.TargetParameterId = data;

            if (!long.TryParse(xmlDataElement[_IDX_TGT_CLASS_FLG], out data))
            {
                return false;
            }
            tableDataTemp.TargetClassFlg = Convert.ToBoolean(data);

            if (!long.TryParse(xmlDataElement[_IDX_TGT_CLASS_POS], out data))
            {
                return false;
            }
            tableDataTemp.TargetClassPos = (int)data;

            if (!long.TryParse(xmlDataElement[_IDX_TGT_CHECK_VAL], out data))
            {
                return false;
            }
            tableDataTemp.TargetCheckVal = (uint)data;

            if (!long.TryParse(xmlDataElement[_IDX_CHECK_MODE], out data))
            {
                return false;
            }
            // There is no range check, so a number outside the enum reaches the default branches
            // and is always judged nonconforming.
            tableDataTemp.CheckMode = (CheckNonConformanceMode)(int)data;

            return true;
        }

        /// <summary>
        /// XMLファイルのハッシュ値をチェック
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public bool CheckXmlFileHash(string xmlFilePath)
        {
            // When a file is already loaded, xmlFilePath is ignored and the hash of the loaded
            // document is checked.
            if (!_readXmlModel.IsReadXmlFile)
            {
                // XMLファイル読込
                if (!_readXmlModel.ReadXmlFile(xmlFilePath))
                {
                    return false;
                }
            }

            // <Parameter>/<Hash>タグのハッシュ値を一致チェック
            string hash = "Parameter/Hash";
            // The comparison against the Parameter/Hash element is done entirely by ReadXMLModel,
            // and its result is returned as it stands.
            return _readXmlModel.CheckXmlFileHash(hash);
        }
    }
}
