namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// ユーザーレベル定義
    /// </summary>
    public enum AccessLevelParameter
    {
        /// <summary>
        /// 0:T0:
        /// </summary>
        USER_LEVEL_ONE = 0,

        /// <summary>
        /// 1:T1:
        /// </summary>
        USER_LEVEL_TWO,

        /// <summary>
        /// 0x0002
        /// </summary>
        USER_LEVEL_SYSTEM = 2,

        /// <summary>
        /// 0x0F
        /// </summary>
        USER_LEVEL_PROTECT = 15
    }

}
