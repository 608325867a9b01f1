namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// データ取得元プロセス処理種別
    /// </summary>
    public static class SrcProc
    {
        /// <summary>
        /// @brief SigmaWin+からの呼出し
        /// </summary>
        public const uint SW_SRCPROC_SIGMAWIN7 = 0x00000001;

        /// <summary>
        /// @brief Programmerからの呼出し
        /// </summary>
        public const uint SW_SRCPROC_PROGRAMMER = 0x00000002;

        /// <summary>
        /// @brief MCConfiguratorからの呼出し
        /// </summary>
        public const uint SW_SRCPROC_MCCONFIGURATOR = 0x00000003;
    }
}
