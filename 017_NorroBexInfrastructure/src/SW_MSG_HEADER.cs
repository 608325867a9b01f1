using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：　Header部分の構造40bty
    /// TAG : #sw_msg_header
    /// 2008-2018年
    /// </summary>
    public struct SW_MSG_HEADER
    {
        /// <summary>
        /// Offsets follow the field order: ID at 0x00, version at 0x04, process ID at 0x08 and
        /// padding from 0x0C.
        /// </summary>
        public uint unMessageId; // 0x00[--]メッセージID
        public uint unVersion;   // 0x04[--]プロトコルバージョン
        public uint unSrcProcess;// 0x08[00]送信プロセスID
        /// <summary>
        /// Inline padding that fills out the fixed header size; its content is not used as data.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string strDummy;  // 0x0C[20]パディング
    };
}
