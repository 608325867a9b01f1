namespace NorroBex.Modules.SOMPrmConfig.DataItem
{
    /// <summary>
    /// 安全パラメータ不適合情報
    /// </summary>
    public class ItemSOMPrmConfigSafetyUnconformityInfo
    {
        /// <summary>
        /// 不適合件数
        /// </summary>
        public ushort nCount;

        /// <summary>
        /// パラメータＮＯ配列格納用
        /// </summary>
        public ushort[] nParamNo;

        /// <summary>
        /// セーフティモジュールのパラメータ値配列格納用
        /// </summary>
        public uint[] nSafetyParamValue;

        /// <summary>
        /// サーボドライバのパラメータ値配列格納用
        /// </summary>
        public uint[] nServoParamValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSOMPrmConfigSafetyUnconformityInfo()
        {
            // The three arrays hold 16 entries each, as the drive's unconformity info does.
            nCount = 0;
            nParamNo = new ushort[16];
            nSafetyParamValue = new uint[16];
            nServoParamValue = new uint[16];
        }
    }
}
