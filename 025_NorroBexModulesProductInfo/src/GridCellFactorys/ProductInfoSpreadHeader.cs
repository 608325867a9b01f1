namespace NorroBex.Modules.ProductInfo.GridCellFactorys
{
    /// <summary>
    /// グリッドの列定義
    /// </summary>
    public static class ProductInfoSpreadHeader
    {
        /// <summary>
        /// 列インデックス (0:軸名称, 1:基本名 の後に続く)
        /// </summary>
        public enum Spread_HeaderPosition
        {
            PRODUCT_NAME = 2,                   // 製品名
            SERIAL_NO = 3,                      // シリアル番号
            YEAR_MONTH = 4,                     // 製造年月
            SOFT_VERSION = 5,                   // ソフトバージョン
            REMARKS = 6,                        // 備考
        }
    }
}
