using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.SafetyRelated.Models;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータ編集データモデル インターフェイス
    /// </summary>
    public interface IParameterDataModel : IDisposable
    {
        /// <summary>
        /// 区分情報取得
        /// </summary>
        /// <returns></returns>
        IList<ItemParameterCategory> GetCategorylist(uint componentId);

        /// <summary>
        /// 区分情報取得
        /// </summary>
        /// <returns></returns>
        List<ItemParameterCategory> GetCategoryList();

        /// <summary>
        /// パラメータ表示アイテム情報取得
        /// </summary>
        /// <returns></returns>
        IList<ItemParameterDispFixed> GetParameterDispFixedlist();

        /// <summary>
        /// ビット項目詳細情報取得
        /// </summary>
        /// <param name="parameterId">パラメータID</param>
        /// <returns></returns>
        IList<ItemParameterNibble> GetParameterNibblelist(long parameterId);

        /// <summary>
        /// 軸情報からパラメータ編集情報リストを取得
        /// </summary>
        /// <param name="itemHeader"></param>
        /// <returns></returns>
        IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag);


        /// <summary>
        /// パラメータ編集情報リストを取得する
        /// </summary>
        /// <param name="itemHeader"></param>
        /// <returns></returns>
        IList<ItemParameterEditValue> GetAxisParameterEditedlist(ItemParameterHeader itemHeader);

        /// <summary>
        /// 軸情報取得
        /// </summary>
        Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }

        /// <summary>
        /// 軸削除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// プロジェクト内に対象軸のパラメータ登録済み判定
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        bool CheckProjectSaveData(uint componentId);

        /// <summary>
        /// プロジェクトフォルダ内に保存されている対象軸のパラメータのファイル数を判定
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        int GetProjectSaveDataCount(uint componentId);

        /// <summary>
        /// 保存データから軸情報取得
        /// </summary>
        /// <param name="componentId">対象軸のコンポーネントID</param>
        /// <param name="filePath">保存データパス</param>
        /// <returns></returns>
        ItemParameterHeader GetParameterHeader(uint componentId, string filePath);

        /// <summary>
        /// パラメータ属性情報更新
        /// </summary>
        /// <param name="e"></param>
        void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e);

        /// <summary>
        /// パラメータ編集情報リスト取得インターフェイスを作成する
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        IList<ItemParameterEditValue> GetAxisEditDict(uint componentId);

        //変換が必要かどうかとDataItemParameterViewを返して、viewModelでコピー列用の値を処理する。
        string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg);

        /// <summary>
        /// Model-level copy that the observable model's CopyCompAxisData maps onto with the same
        /// arguments. Size and range failures are reported per axis through retListCheck, not by
        /// throwing. bReadOnlyChangedFlg defaults to false when it is omitted.
        /// </summary>
        bool CopyCompAxisData(
      int iDataSizeSkipMode,
         int iOutofRangeSkipMode,
      int iCompMode,
          List<ItemParameterEditValue> listEditVal,
          List<uint> listTargetCompId,
          ref List<ItemAxisCopyCheckInfo> retListCheck,
        bool bRefUnitSelectedFlg,
        bool bReadOnlyChangedFlg = false);

        /// <summary>
        /// 軸との接続可否チェック
        /// </summary>
        /// <param name="servoCmpId">対象軸のコンポーネントID</param>
        /// <returns></returns>
        uint CheckConnectServo(uint servoCmpId);


        /// <summary>
        /// 軸との接続開始指示
        /// </summary>
        /// <param name="axisCmpId">対象軸のコンポーネントID</param>
        /// <param name="errorCode">対象軸接続エラーコード</param>
        void SetConnectServoBegin(uint axisCmpId, uint errorCode);

        /// <summary>
        /// 軸との接続完了通知
        /// </summary>
        /// <param name="axisCmpId">対象軸のコンポーネントID</param>
        void SetConnectServoEnd(uint axisCmpId);

        /// <summary>
        /// 編集値の検証
        /// </summary>
        void CheckEditData(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, out int iErr);

        /// <summary>
        ///ファイルデータの編集
        /// </summary>
        /// <param name="parameterData">設定データ</param>
        /// <param name="axisIndex">軸情報のキー</param>
        /// <param name="componentId">対象軸のコンポーネントID</param>
        /// <param name="editFlag">保存する方針かどうか</param>
        /// <param name="changeIdList">ファイルインポートで編集が必要な軸</param>
        /// <returns>true：成功　false：失敗</returns>
        bool SetParameterData(List<ParameterInfomationDataItem> parameterData, ushort axisIndex, uint componentId, bool editFlag, ref List<uint> changeIdList);

    }

}
