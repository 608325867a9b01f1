namespace NorroBex.Infrastructure
{
    /// <summary>
    /// NICの設定情報を格納する
    /// </summary>
    public struct NetworkAdpterInfo
    {
        /// <summary>
        /// MACアドレス
        /// </summary>
        public string MacAddress;
        /// <summary>
        /// DHCP：true ／ static：false
        /// </summary>
        public bool IsDHCP;
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// サブネットマスク
        /// </summary>
        public string Subnetmask;
        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        public string Defaultgateway;
    }
}
