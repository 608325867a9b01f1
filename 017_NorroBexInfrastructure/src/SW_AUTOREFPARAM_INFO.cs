namespace NorroBex.Infrastructure
{
    /// <summary>
    /// 構造体：SVPから自動再設定情報取得　SW_MSG_GETAUTOREFPARAMINFO.data　で渡される
    /// TAG : #sw_autorefparam_info
    /// 2008-2018年
    /// </summary>
    public struct SW_AUTOREFPARAM_INFO
    {
        /// <summary>
        /// Circuit and station numbers identify the axis, as in the send requests.
        /// </summary>
        public int nCirNo;		//対象回路№
        public int nStationNo;	//対象局No
        public bool bAutoParam;	//自動再設定
        public uint nParamNum;	//パラメータ番号
    };
}
