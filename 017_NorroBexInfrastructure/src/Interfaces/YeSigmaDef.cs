namespace NorroBex.Infrastructure.Interfaces
{
    #region 定義

    /// <summary>
    /// YeSigmaDefインターフェース
    /// </summary>
    public enum YeSigmaDef : uint
    {
        /// <summary>
        /// 重複軸(最大) のインタフェース
        /// which access to any axis, do not use
        /// </summary>
        SLAVE_CIR_NUM = 16,

        /// <summary>
        /// 最大軸数
        /// </summary>
        SLAVE_MAX = (SLAVE_CIR_NUM * 16 - 1),
    }
     #endregion
}
