namespace NorroBex.Modules.Ripple.Models
{
    /// <summary>転送結果 ([LookAheadTuning2]TransResultを流用)
    /// </summary>
    static class TransResult
    {
        /// <summary>初期値(TRANSINIT相当)</summary>
        public const uint defINIT = 0;
        /// <summary>転送成功(TRANSOK相当)</summary>
        public const uint defTRANSOK = 1;
        /// <summary>転送失敗(TRANSNG相当)</summary>
        public const uint defTRANSNG = 2;
        /// <summary>転送進行中の正方向(TRANSOK_FOR相当)</summary>
        public const uint defTRANSOK_FOR = 3;
        /// <summary>転送進行中の逆方向(TRANSOK_REV相当)</summary>
        public const uint defTRANSOK_REV = 4;
        /// <summary>転送正常終了(TRANS_FINISH相当)</summary>
        public const uint defTRANS_FINISH = 5;
        /// <summary>[API異常]転送結果(APIERROR相当)</summary>
        public const uint defAPIERROR = 6;
        /// <summary>転送処理中断(PUSHCANCEL相当)</summary>
        public const uint defPUSHCANCEL = 7;
    }
}
