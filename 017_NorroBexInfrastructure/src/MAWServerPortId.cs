namespace NorroBex.Infrastructure
{
    /// <summary>
    /// ポートタイプ列挙型
    /// </summary>
    public enum MAWServerPortId : uint
    {
        /// <summary>
        /// シリアルコミニュケーションポート
        /// (R88D-KN***-ML2,MP2300,MP2300S,MP2200,MP2200S,MP910,MP920,MP930)
        /// </summary>
        MP2100 = 6,
        /// <summary>
        /// イーサネット通信ポート
        /// (MP3100,MP3200,MPX7)
        /// </summary>
        MP3100 = 14,
        /// <summary>
        /// イーサネット通信ポート
        /// (MP2100M,MP2300S,MP2200S)
        /// </summary>
        ETHERNET = 10
    }
}
