using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Monitor.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.Monitor.Interface
{
    /// <summary>
    /// モニタ
    /// </summary>
    public interface IObservableMonitorModel : IDisposable
    {
        /// <summary>
        /// チェック状態
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dispFlg"></param>
        void SetDispAxis(UInt32 axis, Boolean dispFlg);

        //　ステートで決まるカテゴリーID 
        UInt16 CategryId { get; set; }

        /// <summary>
        /// モニタ表示項
        /// </summary>
        ObservableCollection<ItemMonDisp> MonitorData { get; }
        /// <summary>
        /// モニタ表示軸情報（key : componentId）
        /// </summary>
        Dictionary<UInt32, ItemMonitorHeader> DictAxisInfo { get; }

        /// <summary>
        /// モニタ更新要求
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="categoryId"></param>
        void UpdateMonitor(UInt32 compornentId, UInt16 categoryId);

        /// <summary>
        /// モニタ更新通知
        /// </summary>
        /// <param name="monitorData"></param>
        void MonitorUpdated(IDictionary<Tuple<UInt32, UInt16, Int32>, ItemAxisValue> monitorData);

        /// <summary>
        /// 追加可能な軸かどうかを判断
        /// </summary>
        /// <param name="compornentList"></param>
        Boolean CanAddCompornent(List<UInt32> compornentList);
        /// <summary>
        /// コンポーネントを追加
        /// </summary>
        /// <param name="compornentList"></param>
        /// <param name="categoryId"></param>
        void AddCompornent(List<UInt32> compornentList, UInt16 categoryId);
        /// <summary>
        /// 指定するコンポーネントを削除
        /// </summary>
        /// <param name="compornentList"></param>
        /// <param name="categoryId"></param>
        void RemoveCompornent(List<UInt32> compornentList, UInt16 categoryId);

        /// <summary>
        /// 指定するコンポーネントを接続
        /// </summary>
        void ConnectCompornent(UInt32 compornentId, UInt16 categoryId);
        /// <summary>
        /// 指定するコンポーネントを切断
        /// </summary>
        void DisconnectCompornent(UInt32 compornentId, UInt16 categoryId);


        /// <summary>
        /// 個別コンポーネントのモニタ開始
        /// </summary>
        void StartMonitor(UInt32 compornentId, UInt16 categoryId);
        /// <summary>
        /// モニタ開始
        /// </summary>
        void AllStartMonitor(UInt16 categoryId);
        /// <summary>
        /// モニタ停止
        /// </summary>
        void AllStopMonitor(UInt16 categoryId);

        #region バインディングモニタのAPI
        /// <summary>
        /// バインディング名に変換するキーを追加する
        /// </summary>
        /// <param name="compornentId">追加する軸情報のコンポーネントID</param>
        /// <returns>バインディングのインデックス値</returns>
        Int16 AddAxisBindingKey(uint compornentId);
        /// <summary>
        /// バインディング名に変換するキーを削除する
        /// </summary>
        /// <param name="compornentId">削除する軸情報のコンポーネントID</param>
        void DeleteAxisBindingKey(uint compornentId);
        /// <summary>
        /// バインディングのインデックス値を取得する
        /// </summary>
        /// <param name="componentId">軸情報のコンポーネントID</param>
        /// <returns>バインディングのインデックス値（該当しない場合は-1）</returns>
        Int16 GetAxisBindingIndex(uint compornentId);
        /// <summary>
        /// 軸情報のコンポーネントIDを取得する
        /// </summary>
        /// <param name="bindingName">バインディング名</param>
        /// <param name="cmpId">コンポーネントID</param>
        /// <returns>コンポーネントID（該当しない場合は-1）</returns>
        bool GetAxisCompornentId(string bindingName, out uint cmpId);
        /// <summary>
        /// バインディング名（データ項目名に使用する）を取得する
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        string GetAxisBindingName(UInt32 compornentId);
        #endregion バインディングモニタのAPI

        // for ButtonUnit　2016/10/20
        void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck);

        /// <summary>
        /// Restores the default display unit for every axis in DictAxisInfo. It stops category 1
        /// monitoring on all axes, resets each component's unit toggle, rebuilds MonitorData and
        /// restarts category 1, regardless of CategryId. Unlike UpdateRefUnitInfo it takes no
        /// arguments, since the reset covers every axis shown. With no axes shown, the reset loop
        /// does nothing, but the rows are still rebuilt and a restart issued. MonitorData is
        /// replaced by a new collection, so holders of the old reference must read it again.
        /// CategryId, which MonitorUpdated uses to filter update events, is left unchanged.
        /// </summary>
        void ResetRefUnitInfo();
    }
}
