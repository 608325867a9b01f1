/*
 * A conversion result message made of a header, an int result code and a file path marshaled as an
 * inline 260-character string.
 */
using System.Runtime.InteropServices;

namespace NorroBex.Infrastructure
{
    /// <summary>
    /// SW_CONVERT_USRS変換結果情報　SEND_CONVERTSVPTOUSERS_ENDで渡される
    /// TAG : #sw_msg_mpe_convert_result_info
    /// </summary>
    ///
    public struct SW_MSG_MPE_CONVERT_RESULT_INFO
    {
        public SW_MSG_HEADER header;   //ヘッダ情報
        public int resultCode; //変換結果
        /// <summary>
        /// ByValTStr fixes the buffer at 260 characters, so a longer path is cut short when
        /// marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string strFilePath; //変換したParameter.usrsの絶対パス(\0終端）
    };
}
