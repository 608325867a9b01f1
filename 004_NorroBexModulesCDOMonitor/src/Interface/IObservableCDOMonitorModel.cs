using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    /// <summary>
    /// パラメーターモニタ監視モデルの抽象インターフェース
    /// </summary>
    public interface IObservableCDOMonitorModel : IDisposable
    {
        /// <summary>
        /// パラメーターカテゴリー一覧取得
        /// </summary>
        /// <returns>パラメーターカテゴリー情報</returns>
        ObservableCollection<ItemParameterCategory> GetCategoryList();

        /// <summary>
        /// 全軸パラメータ表示用リストの取得
        /// </summary>
        ObservableCollection<ItemParameterDisp> ParameterData { get; }

        /// <summary>
        /// Shared open mode that the view-models mirror through their own OpenMode property.
        /// </summary>
        int OpenMode { get; set; }

        /// <summary>
        /// 軸パラメータ編集用一覧取得
        /// </summary>
        /// <param name="itemHeader">ヘッダーデータ(CDOMonitor)</param>
        /// <param name="projectReadFlag">プロジェクトファイル読み込みフラグ(true:読み込み・false:接続中のサーボ)</param>
        /// <returns>軸パラメータ表示情報</returns>
        IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag);
        /// <summary>
        /// 軸パラメータ編集リスト初期化
        /// </summary>
        void ParameterEditInit(List<uint> list);

        /// <summary>
        /// カテゴリ表示用見出し初期化
        /// </summary>
        void CategoryInit(List<uint> list);

        /// <summary>
        /// カテゴリ情報再取得
        /// </summary>
        void ReloadCategory();
        /// <summary>
        /// 軸情報ディクショナリ
        /// </summary>
        Dictionary<uint, ItemParameterHeader> DictAxisInfo { get; }
        /// <summary>
        /// Starts a processing run for the listed component IDs with the given function ID; each
        /// run is meant to be closed by ParameterEnd with the same list.
        /// </summary>
        uint ParameterBegin(List<uint> list, SigmaFuncExecuteID nFuncID);

        /// <summary>
        /// Closes the run opened by ParameterBegin for this list.
        /// </summary>
        uint ParameterEnd(List<uint> list);
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// 軸パラメータ読込（全パラメータ）
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        long ReadAllParameter(uint compornentId);

        /// <summary>
        /// 軸パラメータ読込（編集対象パラメータのみ）
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        long ReadEditParameter(uint compornentId);

        /// <summary>
        /// 電源投入状態判定キーの登録
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>軸の並び順</returns>
        short AddAxisBindingKey(uint compornentId);

        /// <summary>
        /// 電源投入状態判定キーの削除
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        void DeleteAxisBindingKey(uint compornentId);
        /// <summary>
        /// 軸番号取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        short GetAxisBindingIndex(uint compornentId);
        /// <summary>
        /// Returns false when the binding name maps to no component; cmpId is then left at its
        /// default.
        /// </summary>
        bool GetAxisCompornentId(string bindingName, out uint cmpId);
        /// <summary>
        /// Reverse lookup of GetAxisCompornentId, from component ID to binding name.
        /// </summary>
        string GetAxisBindingName(uint compornentId);
        string GetControllerBindingName(uint compornentId);
        /// <summary>
        /// 全軸パラメータ読込（軸パラメータ一括出力用）
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns></returns>
        long ReadAllParameter_ALLAXIS(uint compornentId);
    }
}
