namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：CommandMethodでの構造体　SW_MSG_FUNCTIONEND_INFO で渡される
    /// TAG : #sw_msg_functionend_info
    /// </summary>
    public struct SW_MSG_FUNCTIONEND_INFO
    {
        /// <summary>
        /// Header first, with the result payload after it.
        /// </summary>
        public SW_MSG_HEADER header;
        public SW_FUNCTIONEND_INFO data;                                 //実行機能結果情報
    }
}
