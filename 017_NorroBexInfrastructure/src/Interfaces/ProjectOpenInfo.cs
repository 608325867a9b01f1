using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// プロジェクトオープン情報
    /// </summary>
    public struct YE_SIGMAWIN_MSG_PROJECTOPEN_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;

        /// <summary>
        /// プロジェクトファイルパス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strProjectFilePath;

        /// <summary>
        /// 一時フォルダパス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strTempFolderPath;

        /// <summary>
        /// セキュリティ
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string strSecurity;

        /// <summary>
        /// ユーザ名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string strUserName;

        /// <summary>
        /// パスワード
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string strPassWord;

        /// <summary>
        /// リトライ有無
        /// </summary>
        public bool bRetry;
    };

    /// <summary>
    /// プロジェクトオープン結果情報
    /// </summary>
    public struct YE_SIGMWIN_MSG_PROJECTOPEN_RESULT_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;

        /// <summary>
        /// 結果コード
        /// </summary>
        public int resultCode;

        /// <summary>
        /// プロジェクトファイルパス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strProjectFilePath;

        /// <summary>
        /// 一時フォルダパス
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strTempFolderPath;
    };
}
