using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータ観測クラス インターフェイス
    /// </summary>
    public interface IObservableParameterModel : IDisposable
    {
        /// <summary>
        /// 区分情報取得
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ItemParameterCategory> GetCategoryList();

        /// <summary>
        /// パラメータ表示データ
        /// </summary>
        ObservableCollection<ItemParameterDisp> ParameterData { get; }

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
        /// パラメータ編集情報初期化
        /// </summary>
        void ParameterEditInit(List<uint> list);

        /// <summary>
        ///区分情報初期化
        /// </summary>
        void CategoryInit(List<uint> list);

        /// <summary>
        ///区分情報再構築
        /// </summary>
        void ReloadCategory();

        /// <summary>
        /// 軸情報取得
        /// </summary>
        Dictionary<uint, ItemParameterHeader> DictAxisInfo { get; }

        /// <summary>
        /// サーボパラメータ取得開始チェック
        /// </summary>
        /// <param name="list">取込先軸リスト</param>
        /// <param name="nFuncID">サーボドライバ処理ID</param>
        /// <returns></returns>
        uint ParameterBegin(List<uint> list, SigmaFuncExecuteID nFuncID);


        /// <summary>
        /// サーボパラメータ取得終了
        /// </summary>
        /// <param name="list">取込先軸リスト</param>
        /// <returns></returns>
        uint ParameterEnd(List<uint> list);

        /// <summary>
        /// 軸削除
        /// </summary>
        /// <param name="list"></param>
        /// <returns>エラーコード</returns>
        long DeleteServoList(List<uint> list);

        /// <summary>
        /// プロジェクト内に対象軸のパラメータ登録済み判定
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        bool CheckProjectSaveData(uint componentId);

        /// <summary>
        /// プロジェクト自動保存への登録作業
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        short AddAxisBindingKey(uint componentId);

        /// <summary>
        /// プロジェクト自動保存への登録削除作業
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        void DeleteAxisBindingKey(uint componentId);

        /// <summary>
        /// 対象軸のバインディングインデックスを取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        short GetAxisBindingIndex(uint componentId);

        /// <summary>
        /// 対象軸名からコンポーネントIDを取得
        /// </summary>
        /// <param name="bindingName">バインディング名</param>
        /// <param name="cmpId">コンポーネントID</param>
        /// <returns></returns>
        bool GetAxisComponentId(string bindingName, out uint cmpId);

        /// <summary>
        /// 対象軸のバインディング名を取得
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        string GetAxisBindingName(uint componentId);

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
        IList<ItemParameterEditValue> GetDataModelAxisEditDict(uint componentId);

        //変換が必要かどうかとDataItemParameterViewを返して、viewModelでコピー列用の値を処理する。
        string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg);

        /// <summary>
        /// Copies the values in listEditVal to every axis in listTargetCompId. The two skip-mode
        /// ints decide what happens when a value's data size does not fit or is out of range (see
        /// DataSizeErrOptType and OutOfRengeErrOptType). Each skipped or overwritten case is added
        /// to retListCheck, which is passed by ref so the caller can list the failing axes
        /// afterwards.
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
        /// 編集値の検証（iErr 2:形式不正 3:範囲外 4:値不正 5:コンテンツNG）
        /// </summary>
        bool CheckEditData(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, out int iErr);

        /// <summary>
        ///ファイルデータの編集
        /// </summary>
        /// <param name="parameterData">設定データ</param>
        /// <param name="axisIndex">軸情報のキー</param>
        /// <param name="componentId">対象軸のコンポーネントID</param>
        /// <param name="editFlag">保存する方針かどうか</param>
        /// <param name="changeIdList">ファイルインポートで編集が必要な軸</param>
        /// <returns>true：成功　false：失敗</returns>
        bool ParameterFileImport(List<ParameterInfomationDataItem> parameterData, ushort axisIndex, uint componentId, bool editFlag, ref List<uint> changeIdList);

    }

}
