/*
 * Supports a batch parameter write screen. It keeps an index-aligned comparison copy of per-axis
 * parameter values, copies edited values into it one category block at a time, and later checks
 * that values read back from the servo pack match that copy. A category block is the entry
 * carrying the category's CategoryNameId plus the following entries whose CategoryNameId is not
 * positive, so every list passed in must share one order and length. It also loads two
 * hash-checked XML check tables into two non-conformance checkers and runs both checkers on a
 * category. It turns a category's PC parameters into display rows, splitting class parameters into
 * nibble fields. GetAsmxXmlFileNonConformanceTableData reads its files through the same two
 * checker instances that CheckNonConfirmance later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// パラメータ一括書込みモデル
    /// </summary>
    class ParameterCommitModel
    {
        /// <summary>
        /// Resolved once from the container and used only to look up the two XML file names.
        /// </summary>
        private readonly IAsmxComponentService _asmxComponentService;

        /// <summary>
        /// 不整合一覧モデル（PA、PSカテゴリ用のxmlファイル解析モデル）
        /// </summary>
        private CheckNonConformanceReadXMLModel _checkNonConformanceModelReadXMLModel;
        /// <summary>
        /// 不整合一覧モデル（PCカテゴリ用のxmlファイル解析モデル）
        /// </summary>
        private CheckNonConformanceSafetyFuncSelectModelReadXML _checkNonConformanceSafetyFuncSelectModelReadXMLModel;

        /// <summary>
        /// P-C08B～P-C094を同じ値で登録するために必要なパラメーターID
        /// </summary>
        private readonly List<long> _pc08BToPc094PrmIDList = new List<long>() {
            7139, 7140, 7141, 7142, 7143,
            7144, 7145, 7146, 7147, 7148
        };

        /// <summary>
        /// Both checker models are built from the same container, so each ParameterCommitModel has
        /// its own pair of checker instances and loaded tables.
        /// </summary>
        public ParameterCommitModel(IUnityContainer container)
        {
            _asmxComponentService = container.Resolve<IAsmxComponentService>();
            // 不整合一覧モデル（PA、PSカテゴリ用のxmlファイル解析モデル）
            _checkNonConformanceModelReadXMLModel = new CheckNonConformanceReadXMLModel(container);
            // 不整合一覧モデル（PCカテゴリ用のxmlファイル解析モデル）
            _checkNonConformanceSafetyFuncSelectModelReadXMLModel = new CheckNonConformanceSafetyFuncSelectModelReadXML(container);
        }

        /// <summary>
        /// カテゴリを指定して、編集軸上の値を比較用変数に転記する
        /// </summary>
        /// <param name="selectCategoryId">対象カテゴリ</param>
        /// <param name="checkMemoryAxisData">比較用変数</param>
        /// <param name="axisData">編集軸上の値と書込み時刻</param>
        public void SetChangedParameter(ushort selectCategoryId, ref List<ItemParameterEditValue> checkMemoryAxisData, IList<ItemParameterEditValue> axisData)
        {
            // The lists are matched by index, so a length mismatch means they cannot describe the
            // same parameter set; the method then changes nothing.
            if (checkMemoryAxisData.Count() != axisData.Count())
            {
                return;
            }

            // Pairs each entry with its index so that the same position can be written in
            // checkMemoryAxisData.
            foreach (var val in axisData.Select((value, index) => new { value, index }))
            {
                // Every head entry with this category id is handled; there may be more than one
                // block for a category.
                if (val.value.CategoryNameId == selectCategoryId)
                {
                    checkMemoryAxisData[val.index].AxisVal = axisData[val.index].AxisVal;
                    // Walks the rest of the block until the next entry whose CategoryNameId is
                    // positive. Example: CategoryNameIds [3,0,0,5,0] with selectCategoryId 3 copy
                    // indices 0 to 2 and stop at index 3.
                    for (int i = val.index + 1; i < axisData.Count(); i++)
                    {
                        if (axisData[i].CategoryNameId > 0)
                        {
                            break;
                        }
                        // Only AxisVal is copied; every other member of the comparison entry keeps
                        // its earlier value.
                        checkMemoryAxisData[i].AxisVal = axisData[i].AxisVal;
                    }
                }
            }
        }

        /// <summary>
        /// P-C08B～P-C094の各パラメーターについて、編集軸上の値を比較用変数に転記する
        /// </summary>
        /// <param name="checkMemoryAxisData"></param>
        /// <param name="axisData"></param>
        public void CopyValuePc08BtoPc094(ref List<ItemParameterEditValue> checkMemoryAxisData, IList<ItemParameterEditValue> axisData)
        {
            // Same length guard as SetChangedParameter: unequal lists leave checkMemoryAxisData
            // untouched.
            if (checkMemoryAxisData.Count() != axisData.Count())
            {
                return;
            }

            foreach (var val in axisData.Select((value, index) => new { value, index }))
            {
                // The trigger here is membership in the ten IDs of _pc08BToPc094PrmIDList, not a
                // category, so these parameters are copied whatever category is being written.
                if (_pc08BToPc094PrmIDList.Contains(val.value.ParameterId))
                {
                    // Axis値をコピー
                    checkMemoryAxisData[val.index].AxisVal = axisData[val.index].AxisVal;
                    // Following entries are copied up to the next one with a positive
                    // CategoryNameId, the same block rule as for categories.
                    for (int i = val.index + 1; i < axisData.Count(); i++)
                    {
                        // カテゴリ登録済みのパラメーターで終了
                        if (axisData[i].CategoryNameId > 0)
                        {
                            break;
                        }
                        // Axis値をコピー
                        checkMemoryAxisData[i].AxisVal = axisData[i].AxisVal;
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリ単位のサーボパックからの値と比較用変数のAxis値の一致を判定する
        /// </summary>
        /// <param name="selectCategoryId">対象カテゴリ</param>
        /// <param name="checkMemoryAxisData">比較用変数</param>
        /// <param name="itemParamEditValList">サーボパックから読み出した値</param>
        /// <returns></returns>
        public bool CheckMatchMemory(ushort selectCategoryId, List<ItemParameterEditValue> checkMemoryAxisData, IList<ItemParameterEditValue> itemParamEditValList)
        {
            // Unequal lengths count as a mismatch.
            if (checkMemoryAxisData.Count() != itemParamEditValList.Count())
            {
                return false;
            }

            foreach (var val in itemParamEditValList.Select((value, index) => new { value, index }))
            {
                // Each head entry of this category is checked along with its block; if the list
                // has no entry of the category, the loop finds nothing and the method returns
                // true.
                if (val.value.CategoryNameId == selectCategoryId)
                {
                    // Only AxisVal is compared, and the first difference ends the check with
                    // false.
                    if(checkMemoryAxisData[val.index].AxisVal != val.value.AxisVal)
                    {
                        return false;
                    }
                    for (int i = val.index + 1; i < itemParamEditValList.Count(); i++)
                    {
                        // Block boundary, the same rule as in SetChangedParameter.
                        if (itemParamEditValList[i].CategoryNameId > 0)
                        {
                            break;
                        }
                        if (checkMemoryAxisData[i].AxisVal != itemParamEditValList[i].AxisVal)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// パラメータ一括書込みカテゴリリストの書込み状態を変更する
        /// </summary>
        /// <param name="selectItem">パラメータ一括書込みカテゴリリストクラス本体(ご参照で渡してください)</param>
        /// <param name="commitState">状態</param>
        public void ChangeParameterGroupCommitState(ref ItemParameterCategory selectItem, bool commitState)
        {
            if (commitState)
            {
                selectItem.Commit_State = true;
            }
            else
            {
                selectItem.Commit_State = false;
            }
        }

        /// <summary>
        /// パラメーター編集値のコピーして返す
        /// </summary>
        /// <param name="srcList">コピー元</param>
        /// <returns>コピー済みのItemParameterEditValueのリスト（Fullディープコピー）</returns>
        public List<ItemParameterEditValue> DeepCopyItemParameterEditValueList(IList<ItemParameterEditValue> srcList)
        {
            // Each source entry is rebuilt through the full constructor, so the result holds new
            // ItemParameterEditValue objects in source order, keeping indices aligned for the
            // compare methods. An empty source gives an empty list.
            var destList = new List<ItemParameterEditValue>();

            foreach (var param in srcList)
            {
                ItemParameterEditValue parameter = new ItemParameterEditValue(
                    param.ComponentId,
                    param.ParameterId,
                    param.UserConstant,
                    param.CategoryNameId,
                    param.CategoryName,
                    param.ParameterName,
                    param.NibbleDataId,
                    param.DecDataId,
                    param.DecdataNum,
                    param.NonvolatileAddress,
                    param.VolatileAddress,
                    param.Size,
                    param.Max,
                    param.Min,
                    param.MaxCheck,
                    param.MinCheck,
                    param.InitialValue,
                    param.Unit,
                    param.UnitMultiplier,
                    param.UnitName,
                    param.EditType,
                    param.DispType,
                    param.Flash,
                    param.UserLevel,
                    param.AccessLevel,
                    param.SvControlType,
                    param.ControlMode,
                    param.EffectiveTiming,
                    param.ParameterHelp,
                    param.AxisVal,
                    param.ClassFlg,
                    param.ClassNo,
                    param.ClassPos,
                    param.ClassPosNm,
                    param.ClassNibbleContent,
                    param.ClassDecContent,
                    param.RefUnitFlg,
                    param.Unit_Conversion,
                    param.UnitMultiplier_Conversion,
                    param.UnitName_Conversion,
                    param.Formula,
                    param.RefUnitBaseName,
                    param.EditFlg,
                    param.ReadErrFlg
                    );

                destList.Add(parameter);
            }

            return destList;
        }

        /// <summary>
        /// 不整合チェック
        /// </summary>
        /// <param name="selectCategoryID">対象カテゴリ</param>
        /// <param name="observableParameterModel">観測パラメータモデル</param>
        /// <param name="NonConformanceParamList">不整合となったパラメータリスト</param>
        public bool CheckNonConfirmance(
            ushort selectCategoryID,
            IObservableParameterModel observableParameterModel,
            ref List<ItemParameterEditValue> NonConformanceParamList
            )
        {
            // Both checkers always run, the second even if the first already found a problem, and
            // both add to the same NonConformanceParamList; Sort is called on it afterwards, so it
            // cannot be null.
            bool isNonConformance = false;
            // 機能選択
            bool isNonConformance1 = _checkNonConformanceSafetyFuncSelectModelReadXMLModel.CheckNonConformanceProc(
                    selectCategoryID,
                    observableParameterModel,
                    ref NonConformanceParamList
                    );
            // その他パラメーター
            bool isNonConformance2 = _checkNonConformanceModelReadXMLModel.CheckNonConformanceProc(
                                        selectCategoryID,
                                        observableParameterModel,
                                        ref NonConformanceParamList
                                        );

            //リストをパラメーターID順に並び変える
            NonConformanceParamList.Sort((a, b) =>
            {
                // Orders the merged entries by ParameterId, so results from the two checkers are
                // interleaved by ID instead of grouped by checker.
                return a.ParameterId.CompareTo(b.ParameterId);
            });

            // The result is true when either checker reported a non-conformance.
            if (isNonConformance1 || isNonConformance2)
            {
                isNonConformance = true;
            }
            return isNonConformance;
        }

        /// <summary>
        /// 不整合チェック用のXMLファイルを読み込む
        /// </summary>
        public bool GetAsmxXmlFileNonConformanceTableData(EvlavanServoAXIS_INFO axisInfo)
        {
            // Two files are loaded in a fixed order: the parameter-group table first, then the
            // safety-function table. Each goes through name lookup, hash check and parsing, and
            // the first failing step returns false.
            string fileName = string.Empty;
            string fileName2 = string.Empty;
            //File名取得(パラメータグループ)
            fileName =
                _asmxComponentService.GetAsmxXmlFileNonConformanceTableDataParameterGroup(axisInfo);
            // An empty name from the service is treated as no file, and nothing is loaded.
            if (fileName == string.Empty)
            {
                //ファイル読込失敗
                return false;
            }
            //HashListにあるファイル名とhashを読込、同じか判定
            if (!_checkNonConformanceModelReadXMLModel.CheckXmlFileHash(fileName))
            {
                //hashが一致しなかったらreturn
                return false;
            }
            //.xmlを読みこむ
            if(!_checkNonConformanceModelReadXMLModel.ReadXmlFileCheckTable(fileName))
            {
                //ファイル解析失敗
                return false;
            }
            //File名取得(安全機能選択)
            fileName2 =
                _asmxComponentService.GetAsmxXmlFileNonConformanceTableDataSafetyRelatedFunction(axisInfo);
            // If this second file fails, the first table has already been read into its checker
            // and stays there.
            if (fileName2 == string.Empty)
            {
                //ファイル読込失敗
                return false;
            }
            //HashListにあるファイル名とhashを読込、同じか判定
            if (!_checkNonConformanceSafetyFuncSelectModelReadXMLModel.CheckXmlFileHash(fileName2))
            {
                //hashが一致しなかったらreturn
                return false;
            }
            //.xmlを読みこむ
            if (!_checkNonConformanceSafetyFuncSelectModelReadXMLModel.ReadXmlFileCheckTable(fileName2))
            {
                return false;
            }
            // True only after both files passed their hash check and were parsed.
            return true;
        }

        /// <summary>
        /// パラメーター編集情報リスト→（カテゴリ単位で）表示用のリストに変換する
        /// </summary>
        /// <param name="selectCategoryId"></param>
        /// <param name="paramList"></param>
        /// <param name="dispList"></param>
        /// <returns></returns>
        public bool MakeDispParamList(
            ushort selectCategoryId,
            List<ItemParameterEditValue> paramList,
            out ObservableCollection<ItemCommitDisp> dispList
            )
        {
            // Stays true unless an exception is caught; then the rows built so far remain in
            // dispList and false is returned.
            bool result = true;
            string pcName = string.Empty;
            string dispVal = string.Empty;

            dispList = new ObservableCollection<ItemCommitDisp>();
            foreach (var itemParam in paramList)
            {
                try
                {
                    // Only entries of the selected category produce rows here; the block rule used
                    // by the compare methods is not applied.
                    if (itemParam.CategoryNameId != selectCategoryId)
                    {
                        continue;
                    }
                    // PC番号だけを抜き出し
                    if (
                        itemParam.UserConstant == null
                        || ("" != itemParam.UserConstant
                            && "PC" !=
                            itemParam.UserConstant.Substring(0, 2).ToUpper()))
                    {
                        // Entries with a null UserConstant are skipped, and a non-empty one must
                        // start with PC in any letter case. A one-character value makes Substring
                        // throw, which the catch below turns into a message box and a false
                        // result.
                        continue;
                    }
                    // 直値パラメーターの場合
                    if (itemParam.ClassFlg == false && itemParam.ClassNo == 0)
                    {
                        // 値を変換
                        ConvertParameterValue(
                            itemParam.DispType,
                            itemParam.AxisVal,
                            out dispVal
                            );
                        // dispVal comes from ConvertParameterValue, whose bool is ignored, so an
                        // unknown DispType leaves an empty value in the row.
                        ItemCommitDisp disp = new ItemCommitDisp(
                            itemParam.UserConstant,
                            itemParam.ParameterName,
                            dispVal
                            );

                        // 8軸目以降はサーボパックの能力制限により非表示対象のパラメータは除く
                        if (!SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(disp))
                        {
                            // Rows that
                            // SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170 flags
                            // are left out.
                            dispList.Add(disp);
                        }
                    }
                    // クラスパラメーターで、同じ親を持つ子（クラスパラメーター）が存在する場合
                    foreach (var childParam in paramList.Where(x =>
                        (x.ParameterId == itemParam.ParameterId)
                        && x.ClassFlg == false && x.ClassNo != 0
                        && x.NibbleDataId == itemParam.NibbleDataId)
                        .ToList())
                    {
                        // PC番号文字列変換
                        ConvertPCName(
                        itemParam.UserConstant,
                        (uint)childParam.ClassPos,
                        (uint)childParam.Size,
                        out pcName
                        );
                        // パラメーター値取得
                        uint axisVal = (uint)childParam.ClassPos;
                        // The value is cut from the current item's AxisVal, not the child's, using
                        // the child's ClassPos as the start nibble and its Size as the width. For
                        // example, AxisVal 0x1234 with ClassPos 1 and Size 2 gives "23".
                        ConvertNibbleValue(
                            itemParam.AxisVal,
                            axisVal,
                            (uint)childParam.Size,
                            out dispVal,
                            childParam.ClassNibbleContent
                            );

                        // The children matched above share the item's ParameterId and NibbleDataId
                        // and have ClassFlg false with a non-zero ClassNo. Each row takes its name
                        // from ConvertPCName and its label from the child's ClassPosNm.
                        ItemCommitDisp item = new ItemCommitDisp(pcName, childParam.ClassPosNm, dispVal);

                        // 8軸目以降はサーボパックの能力制限により非表示対象のパラメータは除く
                        if (SafetyFunctionRelatedPc170Model.IsDisableParameterRelatedPc170(item))
                        {
                            continue;
                        }

                        // The outer loop can reach the same field from several entries of one
                        // parameter. A row is added only if dispList has no row with the same
                        // ParameterNo, so the first one found is kept.
                        ItemCommitDisp oldItem =
                            dispList.Where(x => x.ParameterNo == item.ParameterNo)
                            .FirstOrDefault();
                        if (oldItem == null)
                        {
                            dispList.Add(item);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception in any entry shows its message and stops the whole conversion;
                    // later entries are not processed.
                    MessageBox.Show(e.Message, "exception error");
                    result = false;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Nibble値を変換
        /// </summary>
        /// <param name="val">pos変換前対象値</param>
        /// <param name="pos">nibblePos</param>
        /// <param name="size">nibbleSize</param>
        /// <returns>変換値</returns>
        private uint ConvertNibbleValue(uint val, uint pos, uint size)
        {
            // Stays 0 when the field would run past the fourth nibble.
            uint ret = 0;
            // The value is rendered as hex, padded to at least four digits, so nibble positions
            // can be counted from the right, with position 0 as the lowest digit.
            string hexVal = Convert.ToString(val, 16).PadLeft(4, '0');

            // The field must end within nibbles 0 to 3. For example, pos 3 with size 2 gives
            // 3+2-1=4, which fails and yields 0. With uint, pos 0 and size 0 wrap to a large
            // number and also yield 0.
            if (pos + size - 1 < 4)
            {
                // Takes size digits ending pos digits from the right. For example, val 0x1234 with
                // pos 1 and size 2 gives "1234".Substring(1, 2) = "23", parsed back as 0x23. Using
                // hexVal.Length keeps this right-anchored even when val has more than four hex
                // digits.
                hexVal = hexVal.Substring(hexVal.Length - (int)size - (int)pos, (int)size);
                ret = Convert.ToUInt32(hexVal, 16);
            }

            return ret;
        }

        /// <summary>
        /// Nibble値を変換（2進数テキストデータを表示用の16進数テキストに変換する）
        /// </summary>
        /// <param name="axisVal">pos変換前対象値</param>
        /// <param name="pos">nibblePos</param>
        /// <param name="size">nibbleSize</param>
        /// <param name="dispVal">表示用パラメーター値</param>
        /// <param name="classNibbleContent">クラスNibbleChoice</param>
        /// <returns>変換値</returns>
        private bool ConvertNibbleValue(
            uint axisVal,
            uint pos,
            uint size,
            out string dispVal,
            Dictionary<uint, string> classNibbleContent
            )
        {
            bool result = true;
            dispVal = "";

            // Extracts the field first; everything below only formats it.
            uint bit = ConvertNibbleValue(axisVal, pos, size);

            // 文字列フォーマット処理
            string format = string.Format("{{0:X{0}}}", size);
            // Builds a format such as "{0:X2}", so the field prints as size upper-case hex digits
            // with zero padding. For example, 0x3 with size 2 prints "03".
            string dVal = string.Format(format, bit);

            // When the extracted value is a key in classNibbleContent, its text is appended after
            // " : ". A null or non-matching dictionary leaves only the hex digits.
            if (classNibbleContent != null && classNibbleContent.ContainsKey(bit))
            {
                dVal = dVal + " : " + classNibbleContent[bit];
            }
            dispVal = dVal;

            return result;
        }

        /// <summary>
        /// クラス単位の表示用パラメーター値（T-REFE、T-LIM）を変換する
        /// </summary>
        /// <param name="dispType">表示形式（3桁毎カンマ、non、hex、4桁カンマ）</param>
        /// <param name="axisValue">Axisパラメーター値</param>
        /// <param name="paramDispValue">表示用パラメーター値</param>
        /// <returns></returns>
        private bool ConvertParameterValue(int dispType, uint axisValue, out string paramDispValue)
        {
            bool result = true;
            paramDispValue = "";
            // Any dispType other than 1 to 4 gives false and an empty string.
            switch (dispType)
            {
                // Cases 1 and 4 cast to int first, so values from 0x80000000 up show as negative;
                // 0xFFFFFFFF prints "-1". No separators are inserted.
                case 1:
                    // 1- 3桁毎にCMA付き小数（int型として変換）
                    paramDispValue = ((int)axisValue).ToString();
                    break;
                // Case 2 prints the unsigned value, so 0xFFFFFFFF prints "4294967295".
                case 2:
                    // 2- CMA無しの小数(%x != %Ｘ)
                    paramDispValue = axisValue.ToString();
                    break;
                // Case 3 prints at least four upper-case hex digits followed by H; 0x1A prints
                // "001AH".
                case 3:
                    // 3- CMA無しの16進数
                    paramDispValue = axisValue.ToString("X4") + "H";
                    break;
                case 4:
                    // 4- CMA無しの小数
                    paramDispValue = ((int)axisValue).ToString();
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// クラス単位のPC番号（PC1B.1-15）を変換する
        /// </summary>
        /// <param name="userConstant">userConstant(PC1B)</param>
        /// <param name="pos">開始Nibble位置</param>
        /// <param name="size">Nibbleサイズ</param>
        /// <param name="pcName">変換後のPC名</param>
        /// <returns></returns>
        private bool ConvertPCName(string userConstant, uint pos, uint size, out string pcName)
        {
            bool result = true;
            pcName = "";

            // A null or empty userConstant gives the fixed text なし, and the result is still true.
            if (userConstant == null || "" == userConstant)
            {
                pcName = "なし";
                return result;
            }
            // Size 1 gives a single position: PC1B with pos 3 gives "PC1B.3". Larger sizes give
            // the inclusive range from pos to pos+size-1: pos 1 with size 15 gives "PC1B.1-15".
            if (size == 1)
            {
                // Nibbleのサイズが1の場合
                pcName = userConstant + string.Format(".{0}", pos);
                return result;
            }
            else
            {
                // Nibbleのサイズが複数の場合
                pcName = userConstant + string.Format(".{0}-{1}", pos, pos + size - 1);
                return result;
            }
        }
    }
}
