namespace NorroBex.Infrastructure
{
    /// <summary>
    /// IDs for product information items; the values are not contiguous, so each one must match the
    /// ID used elsewhere.
    /// </summary>
    public enum ProductTypeId : uint
    {
        //--- サーボ形式・製造番号・製造年月
        GPN_SVTYPE   = 0x0001,	// サーボ形式
        GPV_SVVERSION= 0x0002,	// サーボ形式バージョン
        GPV_SVYNUMBER= 0x0003,	// サーボ形式Y番号
        GPN_SVHELPPATH=0x0004,	// サーボヘルプ表示
        GPN_SVSERIALNO=0x0005,	// サーボ製造番号
        GPN_SVDATE = 0x0006,    // サーボ製造年月
        GPN_SVYVERSION=0x0011,	// サーボ形式Yバージョン

        // エンコーダ形式
        GPN_MTTYPE   = 0x0015,	// エンコーダ形式
        /// <summary>
        /// The same groups of fields repeat for the built-in encoder and, further down, for the
        /// external encoder.
        /// </summary>
        GPV_PGPULSE  = 0x0017,	// エンコーダ：ｐｕｌｓｅ数
        GPN_PGTYPE   = 0x0018,	// エンコーダ：形式
        GPV_PGVERSION= 0x0019,	// エンコーダ：形式バージョン
        GPN_MTSERIALNO=0x001A,	// エンコーダ：製造番号
        GPN_MTDATE   = 0x001B,	// エンコーダ：製造年月
        GPN_PGSERIALNO=0x001C,	// エンコーダ：製造番号
        GPN_PGDATE   = 0x001D,	// エンコーダ：製造年月
        GPN_PGMODELTYPE= 0x0021,// エンコーダ：モデル形式
        
        //--- 通信製品形式
        GPN_OPTYPE_CM   = 0x0029,   // 通信製品形式
        /// <summary>
        /// IDs in the communication group end with _CM to tell them apart from the same fields in
        /// the other groups.
        /// </summary>
        GPN_OPSERIALNO_CM=0x002A,   // 製造番号
        GPN_OPDATE_CM   = 0x002B,   // 製造年月
        GPN_OPVERSION_CM= 0x002D,   // 形式バージョン
        GPN_OPYNUMBER_CM= 0x002E,   // 形式Y番号
        
        //--- 同期信号形式
        GPN_OPTYPE_SF   = 0x0033,   // 同期信号形式
        GPN_OPSERIALNO_SF=0x0034,   // 製造番号
        GPN_OPDATE_SF   = 0x0035,   // 製造年月
        GPN_OPVERSION_SF= 0x0037,   // 形式バージョン
        GPN_OPYNUMBER_SF= 0x0038,   // 形式Y番号
        
        //--- フルクローズドユニット形式
        GPN_OPTYPE_FB   = 0x003D,   // FB製品形式
        GPN_OPSERIALNO_FB=0x003E,   // 製造番号
        GPN_OPDATE_FB   = 0x003F,   // 製造年月
        GPN_OPVERSION_FB= 0x0041,   // 形式バージョン
        GPN_OPYNUMBER_FB= 0x0042,   // 形式Y番号
        
        //--- 外部エンコーダモータ形式
        GPN_OPMTTYPE_FB   = 0x0047,   // モータ形式
        GPN_OPPGPULSE_FB  = 0x0049,   // エンコーダ：ｐｕｌｓｅ数
        GPN_OPPGTYPE_FB   = 0x004A,   // エンコーダ：形式
        GPN_OPPGVER_FB    = 0x004B,   // エンコーダ：形式バージョン
        GPN_OPMTSERIALNO_FB=0x004C,   // エンコーダ：製造番号
        GPN_OPMTDATE_FB   = 0x004D,   // エンコーダ：製造年月
        GPN_OPPGSERIALNO_FB=0x004E,   // エンコーダ：製造番号
        GPN_OPPGDATE_FB   = 0x004F,   // エンコーダ：製造年月
        
        //--- パラメータ情報
        GPN_OPPGID_FB   = 0x0050,   // エンコーダ：製品ID
        GPN_OPPRMVER_FB = 0x0051,   // パラメータ情報 バージョン情報
        GPN_OPPRMMAKER_FB=0x0052,   // パラメータ情報 メーカー情報
    }
}
