#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// サポートモデル追加結果オブジェクト
    /// </summary>
    public enum SupportModelStatus
    {
        /// <summary>済み</summary>
        BeenApplied = 0x2,

        /// <summary>適応が必要</summary>
        Rule = 0x1,

        /// <summary>再起動後に有効になる</summary>
        RebootEequired = 0x4
    }

    /// <summary>
    /// サポートモデル追加履歴ログを出力する際のメッセージ
    /// </summary>
    public enum SupportModelLogType
    {
        /// <summary>ファイルチェック開始</summary>
        FileCheckStart,
        /// <summary>開始</summary>
        Start,

        /// <summary>終了</summary>
        End,

        /// <summary>成功</summary>
        Success,

        /// <summary>失敗</summary>
        Failure,

        /// <summary>データベースに異常あり</summary>
        DatabaseFileError,

        /// <summary>SigmaWinのバージョンが異なる</summary>
        SigmaWinVersionError,

        /// <summary>データベースのバージョンが異なる</summary>
        DatabaseVersionError,

        /// <summary>古いデータベースバージョンが異なる</summary>
        DatabaseOldError,

        /// <summary>サポートモデル追加開始</summary>
        AddSupportModel,

        /// <summary>サポートモデルキャンセル開始</summary>
        CancelAddSupportModel
    }
}
