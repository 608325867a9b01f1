namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// Values run 0, 1, 2 in declaration order, so inserting a member shifts every later value.
    /// </summary>
    public enum ParamaterType
    {

        /// <summary>
        /// 0
        /// </summary>
        type1 = 0,

        /// <summary>
        /// 1
        /// </summary>
        type2,

        /// <summary>
        /// 2
        /// </summary>
        type3
    };
}
