namespace NorroBex.Infrastructure
{
    /// <summary>
    /// Parameter.usrsファイル形式の取得
    /// </summary>
    public enum ParameterFileType : int
    {
        /// <summary>
        /// 未知のファイル
        /// </summary>
        Other = -1,

        /// <summary>
        /// Axis用Parameter
        /// </summary>
        Usrs = 1,

        /// <summary>
        /// Servopack用Parameter
        /// </summary>
        Usr = 2,

        /// <summary>
        /// 表形式エクスポートファイル
        /// </summary>
        Csv = 3,
    }
}
