using System;

using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// 自動調整データ取得・設定を行うインターフェイスデータ提供側
    /// メカニカルチューニングのADM-PC-InterfacePC-Driver層へのアクセス毎に実装
    /// </summary>
    public interface IMultiTuningDataModelFunc : IDisposable
    {
        /// <summary>
        /// AATEX実行終了
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <returns></returns>
        bool AATExAbort(uint uiAxisCompID);
        /// <summary>
        /// The array is passed by ref so the implementation may replace it; callers should read
        /// list after the call, not before.
        /// </summary>
        bool GetAATEXPrmIDList(uint uiAxisCompID, uint num, ref uint[] list);
        bool GetServoOn(uint uiAxisCompID, bool setError = true);
        bool GetPrmInfo(uint uiAxisCompID, uint prmId, ref EvlavanServoPRMINFO prmInfo);
        bool GetPrmInfoValue(uint uiAxisCompID, uint prmId, ref uint prmVal);

        /// <summary>
        /// The two IntPtr outputs are buffers filled by the driver layer; they are meant to be
        /// passed on to GetPrmValueBatchCopy after the batch completes.
        /// </summary>
        bool GetPrmValueBatch(uint uiAxisCompID, ushort funcid, ushort target, ushort mode, ushort num, ref uint[] idList,
                                          ref IntPtr ptrParamIDList, ref IntPtr ptrValueList);


        /// <summary>
        /// Batchパラメータ設定state取得
        /// </summary>
        /// <param name="uiAxisCompID">Batch状態を知りたい軸コンポーネントID</param>
        /// <param name="funcid">処理を識別するために指定する機能ID</param>
        /// <param name="status">モニタステータス　Busyの間はParamの取得や設定は行えない</param>
        /// <param name="totalnum">処理対象全体に対する、処理済み数</param>
        /// <returns></returns>
        long GetPrmValueBatchComplete(uint uiAxisCompID, ushort funcid, ref EvlavanServoMONITOR_STATUS status, ref ushort totalnum);

        /// <summary>
        /// Copies results from the buffers returned by GetPrmValueBatch into valueList, so it must
        /// follow a completed batch for the same axis.
        /// </summary>
        bool GetPrmValueBatchCopy(uint uiAxisCompID, IntPtr ptrParamIDList, IntPtr ptrValueList, ref EvlavanServoPRMVALUEINFO[] valueList);


        /// <summary>
        /// 自動調整では使用しない次回起動データの保存処理が行えるか確認する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="save">次回起動データの保存処理</param>
        /// <returns></returns>
        bool AATExSaveAndCompleteIF(uint uiAxisCompID, ushort save = 1);

        /// <summary>
        /// オートパラメータの書き込みをdriverに依頼し、モニターの設定を行う
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <returns>TRUE:成功 FALSE:失敗</returns>
        bool ConnectMPWriteAutoParam(uint uiAxisCompID);

        /// <summary>
        /// 現在のパラメータを取得し変更履歴に保存
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="IC"></param>
        /// <param name="blReturnPrmType">各パラメータリターン時の表示単位についての情報反映(actual or physical)</param>
        /// <param name="Mode">tuningtype</param>
        /// <returns></returns>
        bool ReturnParamValue(uint uiAxisCompID, ItemCom IC, bool blReturnPrmType, ushort funcId,
                                                MultiTuningMode Mode, bool IsDirectiveInput);

        /// <summary>
        /// 指定された軸の指定されたパラメータを取得し、戻り値の情報をセットバックする
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="funcId">パラメータ機能ID</param>
        /// <param name="paramInfo">パラメータアドレス</param>
        /// <param name="PrmNum">パラメータ数</param>
        /// <param name="PrmIdList">パラメータID配列</param>
        /// <param name="blReturnPrmType">各パラメータリターン時の表示単位についての情報反映(actual or physical)</param>
        /// <returns></returns>
        bool ReturnParamValue(uint uiAxisCompID, EvlavanServoPRMVALUEINFO[] paramInfo, ushort PrmNum, uint[] PrmIdList,
                                                ushort funcId, bool blReturnPrmType, MultiTuningMode Mode, bool IsDirectiveInput);

        /// <summary>
        /// type is an output, written only through ref.
        /// </summary>
        bool GetFuncType(uint uiAxisCompID, uint funcID, ref ushort type);

        /// <summary>
        /// AATEXの実行を依頼する
        /// </summary>
        /// <returns></returns>
        bool AATExExecute(uint uiAxisCompID, ref uint status);

        /// <summary>
        /// AATEXの実行中であるかを確認する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="status">実行中であるかを返すためのポインタ</param>
        /// <returns></returns>
        bool AATExExecuteCompleteIF(uint uiAxisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status);

        /// <summary>
        /// 変更したチューニング設定をサーボパックに保存する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="mode">メカニカルチューニング調整モード</param>
        /// <returns></returns>
        bool SetMultiTuningSetting(uint uiAxisCompID, MultiTuningMode mode);

        /// <summary>
        /// AATEXの共用Prmの設定値を保存する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="usValue">指定されたパラメータの値</param>
        /// <returns></returns>
        bool SetModelFollowPrmValue(uint uiAxisCompID, ushort usValue);

        /// <summary>
        /// 調整モードを設定可能かどうか
        /// </summary>
        /// <param name="axisComponentID">軸コンポーネントID</param>
        /// <returns></returns>
        bool CanSetTuningMode(uint axisComponentID);

        /// <summary>
        /// メカニカルチューニングのステータスを取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="getVal">ステータス</param>
        /// <returns></returns>
        bool GetMultiTuningStatus(uint axisCompID, ref uint getVal);

        /// <summary>
        /// 制振制御チューニング用サーボOUTPUT    ON状態でOFFを指令する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="Monitor">処理結果</param>
        /// <returns></returns>
        bool AdvTune2ServoOff(uint axisCompID, ref uint Monitor);

        /// <summary>
        /// 制振制御チューニング実行依頼する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="move_setting">情報取得のときに使用するSet</param>
        /// <returns></returns>
        bool AdvTune2Execute(uint axisCompID, uint move_setting);

        /// <summary>
        /// 制振制御チューニングの実行が完了しているか確認する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="status">ステータス</param>
        /// <param name="notch_status">ノッチ振動検出状態</param>
        /// <returns></returns>
        bool AdvTune2ExecuteComplete(uint axisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status);

        /// <summary>
        /// 制振制御チューニングの実行を中止する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <returns></returns>
        bool AdvTune2Abort(uint axisCompID);

        /// <summary>
        /// 制振制御チューニングの実行対象パラメータ数分のIDリストを取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="num">Adv安定系用パラメータ数</param>
        /// <param name="list">IDアドレス保存用</param>
        /// <returns></returns>
        bool GetAdvTunePrmIDList(uint axisCompID, uint num, ref uint[] list);

        /// <summary>
        /// 制振制御チューニング中のサーボパック保存要求
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="save"></param>
        /// <returns></returns>
        bool AdvTune2SaveAndCompleteIF(uint axisCompID, ushort save = 1);

        /// <summary>
        /// 制振制御チューニングのサーボON処理
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="Monitor">処理結果</param>
        /// <returns></returns>
        bool AdvTuneServoOn(uint axisCompID, ref uint Monitor);

        /// <summary>
        /// パラメータ更新
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="paramInfo">パラメータ情報</param>
        /// <param name="prmNum">パラメータ数</param>
        /// <param name="prmIdList">パラメータID配列</param>
        /// <param name="funcId">機能ID</param>
        /// <param name="target">MP/ドライバ反映先設定</param>
        /// <returns></returns>
        bool WriteServoValue(uint axisCompID, EvlavanServoPRMVALUEINFO[] paramInfo, ushort prmNum, uint[] prmIdList, ushort funcId, ushort target);

        /// <summary>
        /// AATEXの共用Prmの設定値を保存する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="usValue">指定されたパラメータの値</param>
        /// <returns></returns>
        bool SetModelFollowingControlTypePrmValue(uint uiAxisCompID, ushort usValue);

        /// <summary>
        /// 振動検出アルゴリズムの使用可否情報を取得する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="isNotch">ノッチフィルタの使用可否</param>
        /// <param name="isTypeADamping">TypeDampingの使用可否</param>
        /// <param name="isVibSuppression">加減速補正の使用可否</param>
        void GetAvailabilityVibrationDetection(uint uiAxisCompID, ref bool isNotch, ref bool isTypeADamping, ref bool isVibSuppression);
    }
}
