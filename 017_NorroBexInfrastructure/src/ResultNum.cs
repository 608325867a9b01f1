namespace NorroBex.Infrastructure {
    /// <summary>
    /// 比較結果列挙型
    /// </summary>
    public enum ResultNum : ulong {
        // エラーチェック用
        /// <summary>
        /// 全て一致
        /// </summary>
        EQUAL = 0,
        /// <summary>
        /// 条件付で一致
        /// </summary>
        CONDITIONALLY,
        /// <summary>
        /// 不一致
        /// </summary>
        NOT_EQUAL,
        /// <summary>
        /// Programmerから移行データチェック用
        /// </summary>
        NOT_EQUAL_MPE,
        /// <summary>
        /// Programmerから移行データチェック用
        /// </summary>
        CONDITIONALLY_MPE, 
        /// <summary>
        /// Programmerから移行データチェック用
        /// </summary>
        NOT_PANELSUPPORT_MPE,//パネルオペレータ未サポート
        /// <summary>
        /// Programmerから移行データチェック用
        /// </summary>
        CONDITIONALLY_DDMOTOR_MPE
    }
}
