namespace NorroBex.Infrastructure
{
    /// <summary>
    /// プロセス名
    /// </summary>
    public static class ProcName
    {
        /// <summary>Signatプロセス名</summary>
        public const string PROCNAME_NORROBEX = "NORROBEX";
        /// <summary>Motion Programmerプロセス名</summary>
        public const string PROCNAME_PROGRAMMER = "FWXIDE";
        /// <summary>マニュアランチャープロセス名</summary>
        public const string PROCNAME_MCCONFIGURATOR = "MCConfigurator";
    }
}
