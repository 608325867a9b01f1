using System;
using System.Collections.Generic;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    /// <summary>
    /// パラメーターモニタデータモデルの抽象インターフェース
    /// </summary>
    public interface ICDOMonitorDataModel : IDisposable
    {
        /// <summary>
        /// パラメーターカテゴリー一覧取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>パラメーターカテゴリー一覧</returns>
        IList<ItemParameterCategory> GetCategorylist(uint compornentId);

        /// <summary>
        /// 全カテゴリー一覧取得
        /// </summary>
        /// <returns>カテゴリー一覧</returns>
        List<ItemParameterCategory> GetCategoryList();

        /// <summary>
        /// FR側軸パラメータ表示用一覧取得
        /// </summary>
        /// <returns>FR側の軸パラメータ表示用情報</returns>
        IList<ItemParameterDispFixed> GetParameterDispFixedlist();
        /// <summary>
        /// ニブル値一覧取得
        /// </summary>
        /// <param name="parameterId">軸ID</param>
        /// <returns>ニブル値一覧</returns>
        IList<ItemParameterNibble> GetParameterNibblelist(long parameterId);

        /// <summary>
        /// 軸パラメータ編集用一覧取得
        /// </summary>
        /// <param name="itemHeader">ヘッダーデータ(CDOMonitor)</param>
        /// <param name="projectReadFlag">プロジェクトファイル読み込みフラグ(true:読み込み・false:接続中のサーボ)</param>
        /// <returns>軸パラメータ表示情報</returns>
        IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag);

        /// <summary>
        /// 軸情報ディクショナリ
        /// </summary>
        Dictionary<uint, ItemParameterHeader> AxisInfoDict { set; get; }

        /// <summary>
        /// 軸パラメータ読込
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        long ReadServoAllParam(uint compornentId);

        /// <summary>
        /// 軸パラメータ編集読込
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        long ReadServoEditParam(uint compornentId);

        /// <summary>
        /// The list holds component IDs; the long result is returned as is and its meaning is set
        /// by the implementation.
        /// </summary>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// 軸情報の取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="filePath">プロジェクトファイルパス</param>
        /// <returns>ヘッダーデータ(オリジナルフォーマット)</returns>
        ItemParameterHeader GetParameterHeader(uint compornentId, string filePath);

        /// <summary>
        /// 軸パラメータ一括出力用の編集情報
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        IList<ItemParameterEditValue> GetEditParameterList(uint compornentId);

        /// <summary>
        /// 全軸パラメータ読込（軸パラメータ一括出力用）
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        long ReadServoAllParam_ALLAXIS(uint compornentId);
    }
}
