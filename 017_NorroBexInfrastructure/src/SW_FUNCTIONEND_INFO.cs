namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：CommandMethodでの構造体　SW_MSG_FUNCTIONEND_INFO.data で渡される
    /// TAG : #sw_functionend_info
    /// </summary>
    public struct SW_FUNCTIONEND_INFO
    {
        /// <summary>
        /// The axis the finished function ran on, together with the function ID.
        /// </summary>
        public SW_AXIS_INFO axisinfo;                     // 軸情報（下位構造体）
        public uint funcID;						  // 機能ID（下位構造体）
    }
}
