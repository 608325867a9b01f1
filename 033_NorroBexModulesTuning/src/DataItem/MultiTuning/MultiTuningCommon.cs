/*
 * Defines the tuning status and parameter-write status enums for multi-axis tuning, plus four
 * predicates that sort a tuning status into groups. Each predicate is a switch over listed members
 * with one fallback, so any status it does not name gets the fallback: false for the error,
 * in-progress and abort checks, and true for the result-button check. The groups overlap in uneven
 * ways. Abort and ErrGain count as errors but not as abort errors, and Initialize counts as in
 * progress while still enabling the result button.
 */
namespace NorroBex.Modules.Tuning.DataItem.MultiTuning
{
    public static class MultiTuningCommon
    {
        /// <summary>
        /// チューニング状態列挙型
        /// </summary>
        public enum MultiTuningStatus : uint
        {
            /// <summary>
            /// Values run from 0 in declaration order, so inserting a member shifts the number of
            /// every later one. Any stored or compared numeric status depends on this order.
            /// </summary>
            Initialize = 0,     // 初期状態(未完了)
            AllComplete,        // 全て完了
            Complete,           // 完了済み(エラー等で途中打切りになったものの中でチューニング完了したデータ)
            Abort,              // 中断
            Waitting,           // 待機中
            Vibration,          // 加振中
            SearchGain,         // パラメータ算出中
            Estimation,         // 目付け中           
            Error,              // なんらか異常あり
            ErrCOIN,            // COIN関係のエラー発生
            ErrGain,            // ゲイン算出関係のエラー発生 
            ErrMotion,          // モータ動作関係のエラー
            ErrEstimation,      // 目付け関係のエラー
            ErrConnect,         // 切断
        }

        /// <summary>
        /// パラメータ書き込み状態列挙型
        /// </summary>
        public enum MultiParamWriteStatus : uint
        {
            /// <summary>
            /// None is 0, so a newly declared field of this type reads as not yet written.
            /// </summary>
            None = 0,           // 未実施状態
            Writting,           // 書き込み中
            Complete,           // 書き込み完了
            Fail                // 書き込み失敗
        }

        /// <summary>
        /// 内部状態がエラー状態を表す状態かを判定する
        /// </summary>
        /// <param name="stat"></param>
        /// <returns></returns>
        public static bool IsErrTuningStatus(MultiTuningStatus stat)
        {
            // True for Abort, Error and every Err member. Initialize, AllComplete, Complete and
            // the four running states give false.
            switch (stat)
            {
                case MultiTuningStatus.Abort:
                case MultiTuningStatus.Error:
                case MultiTuningStatus.ErrCOIN:
                case MultiTuningStatus.ErrGain:
                case MultiTuningStatus.ErrMotion:
                case MultiTuningStatus.ErrEstimation:
                case MultiTuningStatus.ErrConnect:
                    return true;
                default: break;
            }

            return false;
        }

        /// <summary>
        /// 内部処理状態がリザルトボタン押下可能かを判定する
        /// </summary>
        /// <param name="stat"></param>
        /// <returns></returns>
        public static bool IsResultBtnEnableStatus(MultiTuningStatus stat)
        {
            // False while waiting, vibrating, searching gain or estimating, and also for Complete.
            // Initialize, AllComplete, Abort and every error state give true, and so would any
            // member added to the enum without a case here.
            switch (stat)
            {
                case MultiTuningStatus.Complete:
                case MultiTuningStatus.Waitting:
                case MultiTuningStatus.Vibration:
                case MultiTuningStatus.SearchGain:
                case MultiTuningStatus.Estimation:
                    return false;
                default: break;
            }

            return true;    // 中断(Abort)も押下可能とする
        }

        /// <summary>
        /// 内部状態がチューニング開始中かを判定する
        /// </summary>
        /// <param name="stat"></param>
        /// <returns></returns>
        public static bool IsProcTuningStatus(MultiTuningStatus stat)
        {
            // Initialize counts as in progress together with the four running states. Finished,
            // aborted and error states give false.
            switch (stat)
            {
                case MultiTuningStatus.Initialize:
                case MultiTuningStatus.Waitting:
                case MultiTuningStatus.Vibration:
                case MultiTuningStatus.SearchGain:
                case MultiTuningStatus.Estimation:
                    return true;
                default: break;
            }

            return false;
        }

        /// <summary>
        /// 内部状態が中断エラー状態かを判定する(エラーは含まない)
        /// </summary>
        /// <param name="stat"></param>
        /// <returns></returns>
        public static bool IsAbortTuningStatus(MultiTuningStatus stat)
        {
            // Unlike IsErrTuningStatus, this leaves out Abort and ErrGain. For example, ErrGain
            // gives true from IsErrTuningStatus but false here.
            switch (stat)
            {
                case MultiTuningStatus.Error:
                case MultiTuningStatus.ErrCOIN:
                case MultiTuningStatus.ErrMotion:
                case MultiTuningStatus.ErrEstimation:
                case MultiTuningStatus.ErrConnect:
                    return true;
                default: break;
            }

            return false;
        }
    }
}
