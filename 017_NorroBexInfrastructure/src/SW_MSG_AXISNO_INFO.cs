namespace NorroBex.Infrastructure
{
    /// <summary>
    ///  構造体：CONVERT_SVPtoUSRS構造体　SEND_AXIS_INFOで渡される
    /// TAG : #sw_msg_axisno_info
    /// </summary>
    public struct SW_MSG_AXISNO_INFO
    {
        /// <summary>
        /// Every message starts with SW_MSG_HEADER.
        /// </summary>
        public SW_MSG_HEADER header;                                     //ヘッダ情報
        public int nCirNo;                         // 回路番号.
        public int nStationNo;                     // 通信装置接続の局番号
    };
}
