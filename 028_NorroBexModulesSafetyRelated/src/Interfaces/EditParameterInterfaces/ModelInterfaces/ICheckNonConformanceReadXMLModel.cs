using NorroBex.Modules.SafetyRelated.DataItem;
using System.Collections.Generic;

namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces
{
    /// <summary>
    /// 不適合項目ＸＭＬ読込の機能
    /// </summary>
    public interface ICheckNonConformanceReadXMLModel
    {
        /// <summary>
        /// 不適合項目のチェックを行い、結果に応じて目安差異情報リストを作成
        /// </summary>
        /// <param name="selectCategoryID">選択カテゴリーＩＤ</param>
        /// <param name="observableParameterModel">パラメータ観測クラス</param>
        /// <param name="NonConformanceParamList">目安差異情報リスト</param>
        /// <returns></returns>
        bool CheckNonConformanceProc(
            ushort selectCategoryID,
            IObservableParameterModel observableParameterModel,
            ref List<ItemParameterEditValue> NonConformanceParamList);
    }
}
