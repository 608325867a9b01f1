#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// 共通定義
    /// </summary>
    public static class CommonDefine
    {
        /// <summary>
        /// 追加DB(IdeInfoAdd.mdb)のパスワード
        /// </summary>
        public const string GALROTRO_ADDBASE_PASSWORD = "<ADDBASE_PASSWORD>";
    }

    /// <summary>
    /// エラーコード定義
    /// </summary>
    public static class Jaltavianet
    {
        /// <summary>
        /// 処理グループに OR して使うエラー種別
        /// </summary>
        public static class ErrorCode
        {
            public const int ERR_DEFAULT = 0x01;    // 処理異常
            public const int ERR_AUTHORY = 0x02;    // DB接続(権限)エラー
        }
    }

    /// <summary>
    /// 追加DBコンパクト処理のエラーグループ
    /// </summary>
    public static class JaltaviaDBFilecompError
    {
        public const int JALTAVIA_FILECOMPERR = 0x2C0E0098;
    }
}
