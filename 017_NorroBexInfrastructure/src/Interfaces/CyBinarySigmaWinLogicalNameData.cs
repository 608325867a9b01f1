using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    ///  ロジカル名情報
    /// </summary>
    public struct YE_SIGMAWIN_MSG_LOGICALNAME_INFO
    {
        /// <summary>
        ///     情報構造体共通ヘッダ
        /// </summary>
        public SW_MSG_HEADER header;
    };

    /// <summary>
    /// SWデータからロジカル名を取得するための構造体
    /// </summary>
    public struct YE_SIGMAWIN_LOGICALNAME_DATA
    {
        /// <summary>
        /// 重複ノード番号
        /// </summary>
        public int nCirNo;

        /// <summary>
        /// SLAVE局番号
        /// </summary>
        public int nStationNo;

        /// <summary>
        /// ロジカル名称情報
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string strLogicalName;
    };

}
