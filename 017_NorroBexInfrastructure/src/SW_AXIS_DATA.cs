namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：ConvertUsrs変換用　MSG_AXISNO_INFO　で渡される
    /// TAG : #sw_axis_data
    /// </summary>
    public struct SW_AXIS_DATA
    {
        /// <summary>
        /// One entry of the fixed-size axis array in SW_MSG_AXISNO_INFO_EX.
        /// </summary>
        public int nCirNo;      // 回路番号.
        public int nStationNo;  // 下位からの通信装置接続の局番号
    };
}
