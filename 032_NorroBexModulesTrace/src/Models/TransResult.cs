/*
 * Defines uint codes naming a transfer's outcome, from the initial 0 through success, failure, API
 * error and cancel up to 7; as const fields they are inlined into callers.
 */
namespace NorroBex.Modules.Trace.Models
{
    // 転送処理の結果
    internal static class TransResult
    {
        public const uint defINIT           = 0;    // 初期状態
        public const uint defTRANSOK        = 1;    // 受信端
        public const uint defTRANSNG        = 2;    // 送信、受信（共通）
        public const uint defTRANSOK_FOR    = 3;    // 送信端
        public const uint defTRANSOK_REV    = 4;    // 送信端
        public const uint defTRANS_FINISH   = 5;    // リトライ処理中の本処理に対し完了通知が届いたとき(UIイベント仕様変更時のみ有効未定義のため)
        public const uint defAPIERROR       = 6;    // APIエラー
        public const uint defPUSHCANCEL     = 7;    // 中止
    }
}
