using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Monitor.DataItem;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Monitor.Interface
{
    /// <summary>
    /// モニタデータモデルクラスのインタフェース
    /// </summary>
    public interface IMonitorDataModel : IDisposable
    {
        /// <summary>
        /// 取得モニタカテゴリID
        /// </summary>
        ushort CategryId { get; set; }

        /// <summary>
        /// 編集で使用しているアイテムリスト
        /// </summary>
        List<ItemAxisInfo> ItemAxisInfoList { get; set; }

        /// <summary>
        /// 単位情報の更新
        /// </summary>
        /// <param name="e">更新情報イベント</param>
        /// <param name="RefUnitToggleCheck">単位の切替状態フラグ</param>
        void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck);

        /// <summary>
        /// 単位情報の復元
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        void ResetRefUnitInfo(uint compornentId);

        /// <summary>
        /// 軸表示のオン・オフ把握
        /// </summary>
        /// <param name="Axis">対象の軸</param>
        /// <param name="DispFlg">オン・オフ状態</param>
        void SetDispAxis(uint Axis, bool DispFlg);

        /// <summary>
        /// モニタリストの作成
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        /// <returns>モニタ画面に表示するデータリスト</returns>
        IList<ItemMonDispFixed> CreateMonPopulateItemKey(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo);

        /// <summary>
        /// 各軸のモニタ情報取得
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="categoryId">モニタカテゴリID</param>
        void SetAxisInfoList(uint compornentId, ushort categoryId);

        /// <summary>
        /// モニタヘッダ格納オブジェクトのセットを行う
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>モニタヘッダに紐づけされた軸情報格納オブジェクト</returns>
        ItemMonitorHeader GetMonitorHeader(uint compornentId);

        /// <summary>
        /// 全軸モニタの監視開始
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        /// <param name="monitorData">モニタ表示中のアイテム</param>
        void AllStartMonitor(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo, List<ItemMonDisp> monitorData);

        /// <summary>
        /// 全軸モニタの監視停止
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        void AllStopMonitor(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo);

        /// <summary>
        /// 軸のモニタ監視開始
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="monitorData">モニタ表示中のアイテム</param>
        void StartMonitor(ushort categoryId, uint compornentId, List<ItemMonDisp> monitorData);

        /// <summary>
        /// 軸のモニタ監視停止
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        /// <param name="bDelFlg">データ削除要求のフラグ</param>
        void StopMonitor(ushort categoryId, uint compornentId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo, bool bDelFlg);

        /// <summary>
        /// モニタ実行軸のバインド名登録処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>正常終了:バインド名に付与するインデックス／異常終了：-1</returns>
        short AddAxisBindingKey(uint compornentId);

        /// <summary>
        /// モニタ実行軸のバインド名削除処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        void DeleteAxisBindingKey(uint compornentId);

        /// <summary>
        /// 軸構成情報のバインド順序取得処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>正常処理：ディクショナリの順序、異常／データ無：-1</returns>
        short GetAxisBindingIndex(uint compornentId);

        /// <summary>
        /// 軸バインド情報から軸構成情報を特定する処理
        /// </summary>
        /// <param name="bindingName">バインド情報</param>
        /// <param name="cmpId">コンポーネントID</param>
        /// <returns>成功：true、失敗：false</returns>
        bool GetAxisCompornentId(string bindingName, out uint cmpId);

        /// <summary>
        /// 軸構成情報からバインド情報を取得する処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>軸バインド名</returns>
        string GetAxisBindingName(uint compornentId);
    }
}
