/*
 * Loads nonconformance check rows from one XML file and applies them to edited servo parameters,
 * axis by axis, for safety-function categories 1600 to 1609. ReadXmlFileCheckTable turns each
 * ParamList node into a table row through ConvertStringListToNonConformanceCheckTable and appends
 * it to an in-memory list. That list must be filled before CheckNonConformanceProc can match
 * anything. For each axis, CheckNonConformanceProc derives the selected safety-function value,
 * picks the rows matching category and selection, and hands each row to
 * CheckNonConformanceParameter, which finds the source and target parameters and lets
 * JudgeNonConformanceParameter apply the row's mode. The mode-9 threshold reaches the judge
 * through the _p3Value field, not as an argument, and CheckXmlFileHash shares the same XML reader.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using NorroBex.Components.Asmx;
using System.Security.Cryptography;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary> 不適合チェックテーブル を Read*.xmlファイル(1つ)より読込むモデルクラス </summary>
	internal class CheckNonConformanceSafetyFuncSelectModelReadXML : ICheckNonConformanceReadXMLModel
    {

        /// <summary> XMLから取得する要素値リストのインデックス: カテゴリID </summary>
        private readonly int _IDX_CATEGOTY_ID = 0;
        /// <summary> XMLから取得する要素値リストのインデックス: 安全機能選択パラメータ設定値</summary>
        private readonly int _IDX_SAFETY_FUNC_SEL_VAL = 1;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック元パラメータID </summary>
        private readonly int _IDX_SRC_PARAMETER_ID = 2;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック元の多重化フラグ </summary>
        private readonly int _IDX_SRC_CLASS_FLG = 3;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック元の多重化バンク番号 </summary>
        private readonly int _IDX_SRC_CLASS_POS = 4;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック元の判定値 </summary>
        private readonly int _IDX_SRC_CHECK_VAL = 5;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック対象パラメータID </summary>
        private readonly int _IDX_TGT_PARAMETER_ID = 6;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック対象の多重化フラグ </summary>
        private readonly int _IDX_TGT_CLASS_FLG = 7;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック対象の多重化バンク番号 </summary>
        private readonly int _IDX_TGT_CLASS_POS = 8;
        /// <summary> XMLから取得する要素値リストのインデックス: 不適合チェック対象の判定値 </summary>
        private readonly int _IDX_TGT_CHECK_VAL = 9;
        /// <summary> XMLから取得する要素値リストのインデックス: 足切り番号</summary>
        private readonly int _IDX_CHECK_MODE = 10;

        /// <summary> 不適合チェック判定値の取得に使用する足切り番号=3のパラメータIDリスト </summary>
        private readonly List<long> P3_PRMIDLIST = new List<long>() { 7796, 7860, 7924, 7988, 8052, 8116, 8180, 8244, 8308 };

        /// <summary>
        /// 不適合チェック足切り値が"3"の場合の判定値
        /// </summary>
        private ItemParameterEditValue _p3Prm;
        /// <summary>
        /// 不適合チェック足切り値が"3"の場合の判定値
        /// </summary>
        private uint _p3Value;

        /// <summary> XMLファイル読込モデルクラスのインスタンス </summary>
        private ReadXMLModel _readXmlModel = new ReadXMLModel();

        /// <summary> 不適合チェックテーブルリスト </summary>
        private List<NonConformanceCheckTableBySafetyFunctionSelection> _nonConformanceCheckTableList;

        public CheckNonConformanceSafetyFuncSelectModelReadXML(IUnityContainer container)
        {
            // Starts with an empty check table, and every category check finds no rows until
            // ReadXmlFileCheckTable has added at least one.
            _nonConformanceCheckTableList = new List<NonConformanceCheckTableBySafetyFunctionSelection>();
        }

        /// <summary>
        /// 不適合チェック処理(安全機能選択)
        /// </summary>
        /// <param name="selectCategoryID">[in] チェックカテゴリID </param>
        /// <param name="observableParameterModel">[in] パラメータデータのインスタンス</param>
        /// <param name="NonConformanceParamList">[in,out] 不適合パラメータリスト</param>
        /// <returns>処理結果 true : 正常終了 false : 異常終了</returns>
        public bool CheckNonConformanceProc(ushort selectCategoryID, IObservableParameterModel observableParameterModel, ref List<ItemParameterEditValue> NonConformanceParamList)
        {
            // Becomes true once any row on any axis reports a nonconformance and is never set
            // back, so it tells whether anything was found, not whether the run succeeded.
            bool bResult = false;
            // Declared outside the axis loop, so it is not reset per axis: an axis with no
            // parameter in the category reuses the previous axis's selection, or 0 for the first
            // axis.
            uint selectSafetyFunctionVal = 0;

            // Each axis in DictAxisInfo is checked against the tables with its own edited list.
            IList<ItemParameterEditValue> parameList = null;

            // 軸情報をループ
            foreach (var axisInfo in observableParameterModel.DictAxisInfo)
            {
                // 編集中のパラメータ一覧を取得
                parameList = observableParameterModel.GetAxisParameterEditedlist(axisInfo.Value);
                // An axis with an empty or absent edited list is skipped before any table lookup.
                if (parameList == null || parameList.Count() == 0)
                {
                    continue;
                }

                // チェックカテゴリID: 1600 ～ 1609 以外はスキップ
                if (selectCategoryID < 1600 || 1609 < selectCategoryID)
                {
                    // The category range is tested only once an axis with a non-empty edited list
                    // is reached, and an out-of-range category returns false there, ending the
                    // whole call; if no axis has edited parameters the result is false as well.
                    return bResult;
                }

                // 選択されている安全機能の取得
                foreach (var prm in parameList.Where(x => x.CategoryNameId == selectCategoryID).Select((value, index) => new { value, index }))
                {
                    // 最初に見つかった安全機能を取得する
                    if (prm.index == 0)
                    {
                        // 安全機能選択
                        if (8344 == prm.value.ParameterId)
                        {
                            // Only the first parameter of the category counts. For parameter 8344
                            // the low 4 bits form the selection, otherwise the low 8 bits, so an
                            // AxisVal of 0x1234 gives 0x4 and 0x34 respectively.
                            selectSafetyFunctionVal = prm.value.AxisVal & 0x000f;
                        }
                        else
                        {
                            selectSafetyFunctionVal = prm.value.AxisVal & 0x00ff;
                        }

                    }
                }

                // Rows match on both category and the masked selection value; a selection with no rows
                // means there is nothing to check for that category on this axis.
                var checkTableList = _nonConformanceCheckTableList.Where(x => x.CategoryId == selectCategoryID &&
                                                                        x.SafetyFunctionSelectVal == selectSafetyFunctionVal);
                if (checkTableList.Count() == 0)
                {
                    continue;
                }


                //P3対象の時のみ
                if (selectCategoryID >= 1600 && selectCategoryID <= 1608)
                {
                    // Categories 1600 to 1608 map by offset into the nine-entry P3_PRMIDLIST, so
                    // category 1603 looks up parameter 7988; category 1609 has no entry and leaves
                    // _p3Prm and _p3Value as earlier calls set them.
                    _p3Prm = parameList.Where(x => x.ParameterId == P3_PRMIDLIST[selectCategoryID - 1600]).FirstOrDefault();
                    // Stored in a field so that JudgeNonConformanceParameter can use this axis's
                    // setting for mode 9 on every row checked below.
                    _p3Value = _p3Prm.AxisVal;
                }


                // チェックテーブルの内容によりチェック処理を実施する
                foreach (var checkTable in checkTableList)
                {
                    // 不適合パラメータチェック
                    if (CheckNonConformanceParameter(parameList, checkTable, ref NonConformanceParamList))
                    {
                        // Every row is checked even after a hit, so all nonconforming source
                        // parameters of the axis are collected into NonConformanceParamList.
                        bResult = true;
                    }
                }
            }

            return bResult;
        }
        /// <summary>
        /// 不適合パラメータチェック
        /// </summary>
        /// <param name="paramList">[in] パラメータリスト(編集データリスト)</param>
        /// <param name="checkTable">[in] 不適合チェックテーブル</param>
        /// <param name="nonConformanceParam">[in,out] 不適合パラメータリスト</param>
        /// <returns> true : 不適合あり false : 不適合無し </returns>
        private bool CheckNonConformanceParameter(IList<ItemParameterEditValue> paramList, NonConformanceCheckTableBySafetyFunctionSelection checkTable, ref List<ItemParameterEditValue> nonConformanceParam)
        {

            // A row names its source and target by parameter ID, multiplexing flag and bank
            // position; all three must match, and only the first match of each is used.
            var valueFilterdList = paramList.Where(x => (x.ParameterId == checkTable.SrcParameterId) &&
                                                    (x.ClassFlg == checkTable.SrcClassFlg) &&
                                                    (x.ClassPos == checkTable.SrcClassPos));
            // FirstOrDefault gives null when no edited entry matches the row's source.
            ItemParameterEditValue srcKey = new List<ItemParameterEditValue>(valueFilterdList).FirstOrDefault();
            var dataListTemp = paramList.Where(x => (x.ParameterId == checkTable.TargetParameterId) &&
                                                    (x.ClassFlg == checkTable.TargetClassFlg) &&
            (x.ClassPos == checkTable.TargetClassPos));
            ItemParameterEditValue targetKey = new List<ItemParameterEditValue>(dataListTemp).FirstOrDefault();

            // 判定
            bool result = JudgeNonConformanceParameter(srcKey, checkTable.SrcCheckVal, targetKey, checkTable.TargetCheckVal, checkTable.CheckMode);
            // A source parameter already in the list is not added again, so a source hit by
            // several rows appears once.
            if (result && (!nonConformanceParam.Contains(srcKey)))
            {

                //多重化されているパラメータにエラーがあった場合は、多重化されている個数分エラーデータを取得する
                if (srcKey.ClassFlg == false && srcKey.ClassNo != 0)
                {
                    //多重化のちからを取得する
                    ItemParameterEditValue prmRoot = paramList.Where(x => x.ParameterId == srcKey.ParameterId && x.ClassFlg == true).FirstOrDefault();

                    //多重化のつかみ値を追加する
                    nonConformanceParam.Add(prmRoot);
                }

                // When srcKey has ClassFlg false and a nonzero ClassNo, the entry with the same
                // ParameterId and ClassFlg true was added just before, so the list holds that
                // entry followed by srcKey.
                nonConformanceParam.Add(srcKey);
            }

            // Returned whether or not anything was added, so CheckNonConformanceProc counts a
            // repeat hit on an already listed parameter as a nonconformance too.
            return result;
        }

        /// <summary>
        /// 不適合パラメータの判定処理
        /// </summary>
        /// <param name="srcParam">[in] チェック元パラメータの編集データ</param>
        /// <param name="srcCheckVal">[in] チェック元の判定値</param>
        /// <param name="targetParam">[in] チェック対象パラメータの編集データ</param>
        /// <param name="targetCheckVal">[in] チェック対象の判定値</param>
        /// <param name="checkMode">[in] チェック判定モード</param>
        /// <returns> true : 不適合あり false : 不適合無し </returns>
        private bool JudgeNonConformanceParameter(ItemParameterEditValue srcParam, uint srcCheckVal, ItemParameterEditValue targetParam, uint targetCheckVal, CheckNonConformanceModeBySafetyFunctionSelection checkMode)
        {
            // Any mode value outside the listed cases falls through the switch and yields false,
            // meaning no nonconformance.
            bool ret = false;

            switch (checkMode)
            {
                /**
                 * モード : 0
                 * 初期値チェック
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckInitialValue:
                    // Mode 0 ignores the target and both check values: any source value other than
                    // its own initial value is a hit.
                    if (srcParam.AxisVal != srcParam.InitialValue)
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 1
                 * QSTO-1違反Slot選択チェック
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckViolationSlotSelect:
                    // Unsigned comparison: with srcCheckVal 3, an AxisVal of 3 or above is a hit.
                    if (srcParam.AxisVal >= srcCheckVal)   
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 2
                 * 無効化初期値のままの確認
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckInvalidInitialValueUpdate:
                    // Both conditions must hold: the source equals its check value and the target
                    // has moved from its initial value; targetCheckVal is not read.
                    if (srcParam.AxisVal == srcCheckVal && targetParam.AxisVal != targetParam.InitialValue)
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 3
                 * 設定値TとSの比較
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckTValCompare:
                    // Unsigned comparison of the two current values; source 5 against target 4 is
                    // a hit, equal values are not.
                    if (srcParam.AxisVal > targetParam.AxisVal) 
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 4
                 * 設定値SとTの比較
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckSValCompare:
                    // Mirror of mode 3: the target must exceed the source.
                    if (targetParam.AxisVal > srcParam.AxisVal)
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 5
                 * 設定値Pの規定数以下のチェック
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckPValCompare:
                    // The int cast makes the test signed, since int against uint is evaluated as
                    // long: AxisVal 0xFFFFFFFF reads as -1 and is below any check value, and
                    // AxisVal 2 with check value 3 is also a hit.
                    if ((int)srcParam.AxisVal < srcCheckVal)   // 設定値P - 規定値 < 0
                    {
                        ret = true;
                    }
                    break;

                /**
                 * モード : 6
                 * 設定値 Current Output()Invalid and All CMD NC(0)
                 */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckOutputInvalidSelect:
                    // A hit only when the source equals its check value exactly; the target is not
                    // read.
                    if (srcParam.AxisVal == srcCheckVal)  
                    {
                        ret = true;
                    }
                    break;

                /**
                * モード : 7
                * 設定値1P＜設定値2Pチェック;2Pが2未満であること
                */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckP12ValCompare:
                    // Both sides are compared as signed ints, so a target of 0xFFFFFFFF, read as
                    // -1, never exceeds a source of 0.
                    if ((int)targetParam.AxisVal > (int)srcParam.AxisVal)
                    {
                        ret = true;
                    }
                    break;
                /**
                * モード : 8
                * 設定値1P＜=設定値2Pチェック;2Pが2未満であること
                */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckP12ValIncludeEqualCompare:
                    // Same signed comparison as mode 7, but equal values also count as a hit.
                    if ((int)targetParam.AxisVal >= (int)srcParam.AxisVal)   
                    {
                        ret = true;
                    }
                    break;
                /**
                * モード : 9
                * {設定値1P - 設定値2P} / 2 >= 設定値3P
                */
                case CheckNonConformanceModeBySafetyFunctionSelection.CheckP123Compare:
                    // The source is read as a signed int and widened to long before subtracting,
                    // so the difference cannot overflow, and halving in double keeps the fraction.
                    // With source 10 and target 3 the difference is 7 and the bound 3.5, so a
                    // _p3Value of 4 is a hit and 3 is not.
                    var prm1 = srcParam.AxisVal;
                    var prm2 = (int)targetParam.AxisVal;
                    long diff = (long)(int)prm1 - prm2;
                    // _p3Value comes from CheckNonConformanceProc for the current axis rather than
                    // from the row, so neither check value is used in this mode.
                    if (_p3Value >= (diff / 2.0))
                    {
                        ret = true;
                    }
                    break;
            } // switch

            return ret;
        }

        /// <summary>
        /// 不適合チェックテーブルの追加
        /// </summary>
        /// <param name="tableList">[in] チェックテーブルのリスト</param>
        /// <param name="addTableData">[in] 追加するチェックテーブルデータ</param>
        private void AddNonConformanceCheckTable(List<NonConformanceCheckTableBySafetyFunctionSelection> tableList, NonConformanceCheckTableBySafetyFunctionSelection addTableData)
        {
            // Appends without a duplicate test, so rows with identical content are all kept and
            // each is checked.
            tableList.Add(addTableData);
        }


        /// <summary>
        /// 不適合チェックテーブルの取得
        /// </summary>
        /// <param name="xmlFilePath">XMLファイルへのパス</param>
        /// <returns>処理結果 true : 正常終了 false : 異常終了</returns>
        public bool ReadXmlFileCheckTable(string xmlFilePath)
        {
            bool bResult = false;
            // Starts true so that a file with zero ParamList nodes counts as success with no rows
            // added.
            bool bRet = true;
            List<string> xmlDataElement;
            string xmlTagParam = String.Empty;

            // XMLファイルを読込む
            bResult = _readXmlModel.ReadXmlFile(xmlFilePath);
            if (bResult == false)
            {
                // Nothing is added to the table when the file cannot be read.
                return false;
            }

            // 不適合チェックテーブル数(ノード数)の取得
            int nodeCount = 0;
            string xmlTagName = "ParamList";
            // nodeCount is the number of ParamList tags; the loop below expects their ParamNo
            // attributes to run from 0 to nodeCount-1.
            bResult = _readXmlModel.GetSpecifiedTag(xmlTagName, ref nodeCount);
            if (bResult == false)
            {
                return false;
            }

            //Read XMLのParamLIst毎のループ
            for (int i = 0; i < nodeCount; i++)
            {
                // A new row object per node, since the list keeps a reference to each one added.
                NonConformanceCheckTableBySafetyFunctionSelection nonConformanceCheckTable = new NonConformanceCheckTableBySafetyFunctionSelection();

                // XMLタグ ParamList 毎に xpath と ElementName[] を取得
                xmlTagParam = String.Format("Parameter/ParamList[@ParamNo='{0}']", i);
                // Selects the node by its ParamNo attribute rather than by position, so a gap in
                // the numbering makes the lookup fail and stops the loop.
                bResult = _readXmlModel.FindTagElement(xmlTagParam, out xmlDataElement);
                if (bResult == false)
                {
                    bRet = bResult;
                    // Stopping at the first bad node keeps the rows from earlier nodes in the
                    // table; the list is never cleared here, so a second call appends another copy
                    // of every row.
                    break;
                }

                // 要素リストから チェックテーブルデータに変換
                bResult = ConvertStringListToNonConformanceCheckTable(xmlDataElement, ref nonConformanceCheckTable);
                if (bResult == false)
                {
                    bRet = bResult;
                    break;
                }

                // チェックテーブルデータ をリストに追加
                AddNonConformanceCheckTable(_nonConformanceCheckTableList, nonConformanceCheckTable);
            }

            return bRet;
        }

        /// <summary>
        /// 要素リスト(string) → チェックテーブルデータ(int)への変換
        /// </summary>
        /// <param name="xmlDataElement">[in] XMLファイルのデータ（要素値）のリスト(xpathの発見した最初のタグのみ) </param>
        /// <param name="tableDataTemp">[out] チェックテーブルデータ </param>
        /// <returns>処理結果 true : 正常終了 false : 異常終了</returns >
        public bool ConvertStringListToNonConformanceCheckTable(List<string> xmlDataElement, ref NonConformanceCheckTableBySafetyFunctionSelection tableDataTemp)
        {
            // Every field is parsed as long and then cast without range checks, so out-of-range
            // numbers wrap: a category of 65537 becomes 1 as ushort, and -1 becomes 0xFFFFFFFF as
            // uint.
            long retLong = 0; 
            // The list must hold at least eleven values at indexes 0 to 10; a shorter list makes
            // the indexer throw instead of returning false.
            if (long.TryParse(xmlDataElement[_IDX_CATEGOTY_ID], out retLong) == false)
            {
                // Returning false partway leaves the fields already assigned on the passed object,
                // which ReadXmlFileCheckTable then does not add.
                return false;
            }
            tableDataTemp.CategoryId = (ushort)retLong;
            if (long.TryParse(xmlDataElement[_IDX_SAFETY_FUNC_SEL_VAL], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.SafetyFunctionSelectVal = (uint)retLong;

            if (long.TryParse(xmlDataElement[_IDX_SRC_PARAMETER_ID], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.SrcParameterId = retLong;
            if (long.TryParse(xmlDataElement[_IDX_SRC_CLASS_FLG], out retLong) == false)
            {
                return false;
            }
            // Convert.ToBoolean is true for any nonzero number, so 2 counts as multiplexed just
            // like 1.
            tableDataTemp.SrcClassFlg = Convert.ToBoolean(retLong);
            if (long.TryParse(xmlDataElement[_IDX_SRC_CLASS_POS], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.SrcClassPos = (int)retLong;
            if (long.TryParse(xmlDataElement[_IDX_SRC_CHECK_VAL], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.SrcCheckVal = (uint)retLong;

            if (long.TryParse(xmlDataElement[_IDX_TGT_PARAMETER_ID], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.TargetParameterId = retLong;
            if (long.TryParse(xmlDataElement[_IDX_TGT_CLASS_FLG], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.TargetClassFlg = Convert.ToBoolean(retLong);
            if (long.TryParse(xmlDataElement[_IDX_TGT_CLASS_POS], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.TargetClassPos = (int)retLong;
            if (long.TryParse(xmlDataElement[_IDX_TGT_CHECK_VAL], out retLong) == false)
            {
                return false;
            }
            tableDataTemp.TargetCheckVal = (uint)retLong;
            if (long.TryParse(xmlDataElement[_IDX_CHECK_MODE], out retLong) == false)
            {
                return false;
            }
            // The cast accepts any number, including values outside the defined modes; such rows
            // never report a hit in JudgeNonConformanceParameter.
            tableDataTemp.CheckMode = (CheckNonConformanceModeBySafetyFunctionSelection)retLong;


            return true;
        }

        /// <summary>
        /// Read*.xmlファイルのハッシュ を 正しいものか判定する
        /// </summary>
        /// <param name="xmlFilePath">XMLファイルへのパス</param>
        /// <returns>処理結果 true : 正常終了 false : 異常終了</returns>
        public bool CheckXmlFileHash(string xmlFilePath)
        {
            bool bResult;

            // Reuses the document already loaded by ReadXmlFileCheckTable when there is one, in
            // which case the path argument is not read.
            if (_readXmlModel.IsReadXmlFile == false)
            {
                // XMLファイルを読込む
                bResult = _readXmlModel.ReadXmlFile(xmlFilePath);
                if (bResult == false)
                {
                    return false;
                }
            }

            // Read*.xml ファイルのハッシュ を 正しいものか判定する
            return _readXmlModel.CheckXmlFileHash("Parameter/Hash");
        }
    }
}
