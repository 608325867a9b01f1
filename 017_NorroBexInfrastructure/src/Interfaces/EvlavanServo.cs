namespace NorroBex.Infrastructure.Interfaces
{
    #region オンライン調整指令値	ファンクション専用定義
    /// <summary>
    /// 2000サーボ系列ID
    /// SW 独自でサーボパックシリーズを定義するクラス。
    /// 赤外線通信、USB 通信時は、本製品がサーチすることはできない。
    /// しかし、内部で必要な場合もあり、追加した。
    /// </summary>
    public enum lSeriesID : uint
    {
        /// <summary>
        /// サーボパックＳＧＤ５シリーズ型番
        /// サーボパックの型式：種別外形1～4： SGD5
        /// </summary>
        SERIES_MODEL_SGD5 = 0x0006,

        /// <summary>
        /// サーボパックＣＡＣＲシリーズ型番
        /// サーボパックの型式：種別外形1～4： CACR
        /// </summary>
        SERIES_MODEL_CACR = 0x0007,

        /// <summary>
        /// サーボパックＳＧＤＶＭＤシリーズ型番
        /// サーボパックの型式：種別外形1～4： SGDV
        /// </summary>
        SERIES_MODEL_SGDVMD = 0x0009,

        /// <summary>
        /// サーボパックＳＧＤ７シリーズ型番
        /// サーボパックの型式：種別外形1： R
        /// </summary>
        SERIES_MODEL_SGD7 = 0x000a,

        /// <summary>
        /// モータ型式：種別MS：小型
        /// サーボモータ：SGMPMS型番：
        /// </summary>
        SERIES_MODEL_SGPMS = 0x000b,

        /// <summary>
        /// モータ型式：種別MS：中型
        /// サーボモータ：SGMPMM型番：
        /// </summary>
        SERIES_MODEL_SGPMM = 0x000c,

        /// <summary>
        /// サーボパックＳＧＤ１０シリーズ型番
        /// サーボパックの型式：種別外形1～4： ＳＧＤＲ
        /// </summary>
        SERIES_MODEL_SGD10 = 0x000d,

        /// <summary>
        /// モータ型式：種別MS：エンコーダ絶対値ＡＢＳ
        /// サーボモータ：SGMPMS型番：
        /// </summary>
        SERIES_MODEL_SGP10 = 0xe,

        /// <summary>
        /// MPE720（Programmer）から接続したコンポーネント
        /// </summary>
        MPE720 = 0x00ff
    }

    /// <summary>
    /// アドバンスチューニングモード情報取得実施時の条件書き込み
    /// </summary>
    public enum EvlavanServoADVTUNE2_CONDITION_WRITE_PATTERN : uint
    {
        /// <summary>
        /// 全パターン
        /// </summary>
        ALL = 0,

        /// <summary>
        /// 移動中のみ
        /// </summary>
        MOVEONLY,

        /// <summary>
        /// 移動中以外
        /// </summary>
        NOTMOVE,
    }
    #endregion
}
