namespace NorroBex.Infrastructure.ViewModels
{
    #region パラメータ　2301h,2302h,2303hについて

    /// <summary>
    /// 利用している単位フラグ
    /// </summary>
    public enum UserUnitsFlg : uint
    {
        /// <summary>
        /// 位置(M_UnitsFlg:2301h)
        /// </summary>
        Flg2301h = 0x00000001,

        /// <summary>
        /// 速度(M_UnitsFlg:2302h)
        /// </summary>
        Flg2302h = 0x00000002,

        /// <summary>
        /// 加速度(M_UnitsFlg:2303h)
        /// </summary>
        Flg2303h = 0x00000004,
    }

    #endregion パラメータ　2301h,2302h,2303hについて

}
