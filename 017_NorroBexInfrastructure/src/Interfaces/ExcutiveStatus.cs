namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 処理実行状態（サーボとの通信処理の状態）
    /// </summary>
    public enum ExcutiveStatus : uint
    {
        WAIT = 0,           // 待機
        EXECUTION = 1,      // 実行中
        COMPLETION = 2,     // 完了
        ERROR = 3,          // 異常終了
        DATA_RANGE_ERR = 6, // パラメータ範囲外エラー
        DATA_ERR = 7,       // パラメータデータエラー
        // テーブル編集の一括読み書き通知（YeTableEditRWNotify）
        Ready = 0,          // 準備
        Execute = 1,        // 読み書き中
        End = 2,            // 終了
        Error = 3,          // 接続していない
        Busy = 4,           // 接続しているが通信できない
        Invalid = 5,        // コンポーネントの情報がない
        // 三点シーケンスの実行状態（ソフトリセット）
        YECMN_EXEC_NOT_SUPPORTED = 8, // 未サポート
        YECMN_EXEC_NO_MXCMD = 9,      // 実行コマンドなし
        // テーブル編集の書き込み
        ERR_TABLEEDIT_MODE = 10,      // 標準モードでない
    }
}
