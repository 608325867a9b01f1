namespace NorroBex.Infrastructure
{
     /// <summary>
    /// 構造体：AddAxisPortNoRequest　アドレス部含ASK回路No、ステーションNo. 
    /// TAG : #sw_axisno_contain_addaxisno
    /// </summary>
    public struct SW_AXISNO_CONTAIN_ADDAXISNO
    {
        /// <summary>
        /// Circuit, station and axis address, matching the arguments of SendAddAxisReq.
        /// </summary>
        public int nCirNo;      // 回路番号.
        public int nStationNo;  // 下位からの通信装置接続の局番号
        public int nAddAxisNo;  // 軸追加の軸アドレス
    };
}
