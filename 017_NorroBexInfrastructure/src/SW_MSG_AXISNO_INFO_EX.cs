/*
 * Lays out a message with a header, an axis count, a type switch and a temp path, each marshaled
 * at a fixed size.
 */
using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure
{
    public struct SW_MSG_AXISNO_INFO_EX
    {
        public SW_MSG_HEADER header;//ヘッダ情報
        public int nAxisNum;                        //軸の数
        /// <summary>
        /// Marshaled as exactly 32 entries, so an nAxisNum above 32 has no data behind it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public SW_AXIS_DATA[] arrayAxisInfo;               //軸情報
        public int nType;                           //ユニット軸用の変換モジュール切り替え
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strTempPath;        //一時ファイルパスの取得用
    };
}
