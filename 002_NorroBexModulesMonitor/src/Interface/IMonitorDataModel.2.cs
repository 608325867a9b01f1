using System;
using System.Collections.Generic;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Infrastructure.Events;

namespace NorroBex.Modules.Monitor.Interface
{
    /// <summary>
    /// モニタ表示用データ 
    /// </summary>
    public interface IMonitorDataModel : IDisposable
    {
        //　ステートで決まるカテゴリーID 
        UInt16 CategryId { get; set; }

        /// <summary>
        /// チェック状態
        /// </summary>
        /// <param name="Axis"></param>
        /// <param name="DispFlg"></param>
        void SetDispAxis(UInt32 Axis, Boolean DispFlg);

        /// <summary>
        /// 軸情報リスト（表示はこちらのリストで行う）
        /// </summary>
        List<ItemAxisInfo> ItemAxisInfoList { get; }
        /// <summary>
        /// AddCompornent calls this once per newly added component, right after storing the header
        /// from GetMonitorHeader in the dictionary, and with the category it has already assigned
        /// to CategryId. StopMonitor always receives the dictionary while the component is still in
        /// it. RemoveCompornent passes true for bDelFlg, while DisconnectCompornent passes false
        /// for the selected category. Monitoring calls receive the rows as a list copied by ToList,
        /// so rows added later are not in it.
        /// </summary>
        void SetAxisInfoList(UInt32 compornentId, UInt16 categoryId);

        /// <summary>
        /// モニタ項作成
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="dictAxisInfo"></param>
        /// <returns></returns>
        IList<ItemMonDispFixed> CreateMonPopulateItemKey(UInt16 categoryId, Dictionary<UInt32, ItemMonitorHeader> dictAxisInfo);

        // 指定するComponentのヘッダー情報取得
        ItemMonitorHeader GetMonitorHeader(UInt32 compornentId);

        // 軸情報に沿って、モニタ開始
        void AllStartMonitor(UInt16 categoryId, Dictionary<UInt32, ItemMonitorHeader> dictAxisInfo, List<ItemMonDisp> monitorData);

        // 軸情報に沿って、モニタ停止
        void AllStopMonitor(UInt16 categoryId, Dictionary<UInt32, ItemMonitorHeader> dictAxisInfo);

        // 指定する軸モニタ開始
        void StartMonitor(UInt16 categoryId, UInt32 compornentId, List<ItemMonDisp> monitorData);
        // 指定する軸モニタ停止
        void StopMonitor(UInt16 categoryId, UInt32 compornentId, Dictionary<UInt32, ItemMonitorHeader> dictAxisInfo, bool bDelFlg);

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
        Int16 GetAxisBindingIndex(UInt32 compornentId);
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

        // for ButtonUnit　2016/10/21
        void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck);

        // 表示単位の初期値をリセットする　2016/10/31
        void ResetRefUnitInfo(UInt32 compornentId);
        #endregion バインディングモニタのAPI
    }
}
