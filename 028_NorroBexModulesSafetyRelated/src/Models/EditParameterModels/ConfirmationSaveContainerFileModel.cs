/*
 * Decides, for each parameter category, whether it is committed or, if not, whether a safety
 * function is selected in it. CheckCommitStatus builds a category-to-state dictionary, calling
 * CheckSafetyFunctionSetting only for uncommitted categories, and JudgeCommitState then asks
 * whether any category has a given state.
 */
using System;
using System.Collections.Generic;
using NorroBex.Modules.SafetyRelated.DataItem;
using System.Collections.ObjectModel;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using System.Security.Cryptography;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Linq;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    internal class ConfirmationSaveContainerFileModel
	{
        /// <summary> 安全関連パラメータ編集可能テーブル </summary>
        private SafetyRelatedParamEditableTable _safetyRelatedParamEditableTable;

        public ConfirmationSaveContainerFileModel()
        {
            // The editable table supplies the list of key parameter IDs that hold a category's
            // safety-function selection.
            _safetyRelatedParamEditableTable = new SafetyRelatedParamEditableTable();
        }

        /// <summary>
        /// 安全機能設定の有無判定
        /// </summary>
        /// <param name="categoryId">カテゴリーID</param>
        /// <param name="parameterList">編集中のパラメータデータ</param>
        /// <returns></returns>
        private CommitStateRelatedSafetyFunc CheckSafetyFunctionSetting(ushort categoryId,IList<ItemParameterEditValue> parameterList)
        {
            // Only the category's own parameters are searched, and the first one whose ID is in
            // the key list is taken.
            var paramList = parameterList.Where(x => x.CategoryNameId == categoryId);
            // 安全機能選択数を取得し、有無の判定を行う
            var safetyFunctionSelectionParams = _safetyRelatedParamEditableTable.GetEditableKeyParamIdList();
            //対象カテゴリーパラメータから、安全機能選択数を取得する
            var selectParam = paramList.Where(x => safetyFunctionSelectionParams.Contains(x.ParameterId)).FirstOrDefault();
            if (selectParam == null)
            {
                // No selection parameter in the category gives plain UnCommit, distinct from the
                // two selection-based states.
                return CommitStateRelatedSafetyFunc.UnCommit;
            }

            uint val = 0;
            // The last key ID uses only the low 4 bits and every other one the low 8 bits: AxisVal
            // 0x30 gives 0, so no function selected, under the 4-bit mask, but 0x30 under the
            // 8-bit mask.
            if(selectParam.ParameterId == safetyFunctionSelectionParams.Last())
            {
                // 安全機能選択：Option する為のビットマスク
                val = selectParam.AxisVal & 0xF;
            }
            else
            {
                val = selectParam.AxisVal & 0xFF;
            }

            if (val != 0)
            {
                return CommitStateRelatedSafetyFunc.UnCommitBySafetyFuncSelected;
            }
            return CommitStateRelatedSafetyFunc.UnCommitBySafetyFuncNone;
        }


        /// <summary>
        /// 保存条件判定処理
        /// </summary>
        /// <param name="commitStatDictionary">カテゴリとその状態のディクショナリ</param>
        /// <param name="returnCondition">判定する状態</param>
        /// <returns></returns>
        public bool JudgeCommitState(Dictionary<ushort, CommitStateRelatedSafetyFunc> commitStatDictionary,CommitStateRelatedSafetyFunc returnCondition)
        {
            bool ret = false;
            var countList = commitStatDictionary.Where(x => x.Value == returnCondition);
            // True as soon as one category has the requested state; an empty dictionary gives
            // false.
            if(countList.Count() != 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 未コミットの確認
        /// </summary>
        /// <param name="categoryList">カテゴリデータ</param>
        /// <param name="parameterList">パラメータデータ</param>
        /// <returns></returns>
        public Dictionary<ushort, CommitStateRelatedSafetyFunc> CheckCommitStatus(ObservableCollection<ItemParameterCategory> categoryList,IList<ItemParameterEditValue> parameterList)
        {
            CommitStateRelatedSafetyFunc returnCommitState = CommitStateRelatedSafetyFunc.UnCommit;
            //返す為のカテゴリとその状態を示すディクショナリのインスタンス
            Dictionary<ushort, CommitStateRelatedSafetyFunc> dic = new Dictionary<ushort, CommitStateRelatedSafetyFunc>();

            // Category IDs must be unique in categoryList, since Dictionary.Add throws on a
            // duplicate key.
            foreach(var item in categoryList)
            {
                //安全機能設定時にのみカテゴリウィンドウを生成する仕組みに仕様変更した為、
                //カテゴリウィンドウが含まれている場合は判定処理の必要がないため、Commit状態であること
                //全褒めを表現するディクショナリの要素を追加する
                if (item.Commit_State == false)
                {
                    returnCommitState = this.CheckSafetyFunctionSetting(item.CategoryId, parameterList);
                    dic.Add(item.CategoryId, returnCommitState);
                }
                else
                {
                    // A committed category is recorded as Committed without examining its
                    // parameters.
                    dic.Add(item.CategoryId, CommitStateRelatedSafetyFunc.Committed);
                }
            }

            return dic;
        }
    }
}
