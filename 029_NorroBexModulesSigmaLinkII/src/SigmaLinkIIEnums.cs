namespace NorroBex.Modules.SigmaLinkII
{
  /// <summary>
  /// ﾄﾞﾗｲﾌﾞ関数の処理結果（関数の戻り値 1 が正常終了）
  /// </summary>
  public enum FUNCTION_STATUS : uint
  {
    NORMAL_END = 1,       // 正常終了
    ABORT_END = 2,        // 中断終了（完了確認の失敗）
    FUNCTION_ERROR = 3    // 異常終了（実行状態の異常）
  }

  /// <summary>
  /// ﾊﾟﾗﾒｰﾀ一括読み書きの接続種別（ｱﾗｰﾑ時のﾘｾｯﾄ待ちなし）
  /// </summary>
  public enum YeCmnAlmConnectType : ushort
  {
    NO_CONNECT_RESET_TIME = 0
  }

  /// <summary>
  /// ﾊﾟﾗﾒｰﾀ一括読み書きのﾓｰﾄﾞ（指定したIDを完了確認のﾎﾟｰﾘﾝｸﾞで読み書き）
  /// </summary>
  public enum YeCmnAlmMode : ushort
  {
    POLLING = 0
  }

  /// <summary>
  /// ｺﾝﾎﾞﾎﾞｯｸｽの選択肢ID（ﾊﾟﾗﾒｰﾀ番号の選択肢は番号そのもの）
  /// </summary>
  public enum ComboDataId : uint
  {
    COMBO_VAL_NODATA = 0x0000,              // 未設定
    COMBO_NO_SENSOR = 0x0000,               // ｾﾝｻ未接続
    COMBO_UNUSED = 0x0000,                  // 未使用
    INPTPRM_AB_NORMAL = 0x8010,             // ﾃﾞｼﾞﾀﾙｾﾝｻﾊﾌﾞ 入力
    INPTPRM_AB_ALARM_IN = 0x8030,           // ﾃﾞｼﾞﾀﾙｾﾝｻﾊﾌﾞ ｱﾗｰﾑ入力
    INPTPRM_AB_ALARM_STT = 0x8120,          // ﾃﾞｼﾞﾀﾙｾﾝｻﾊﾌﾞ 入力状態
    INPTPRM_AB_ALARM_DRV = 0x8130,          // ﾃﾞｼﾞﾀﾙｾﾝｻﾊﾌﾞ 出力状態
    INPTPRM_AA_NORMAL = 0x8010,             // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 入力
    INPTPRM_AA_CONTACTSALARM = 0x9020,      // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 接点ｱﾗｰﾑ付き
    INPTPRM_AA_NO_CONTACTS_ALARM = 0x9120,  // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 接点ｱﾗｰﾑなし
    INPTPRM_AA_LP_SW = 0x9220,              // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 下限ｽｲｯﾁ
    INPTPRM_AA_HP_SW = 0x9320,              // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 上限ｽｲｯﾁ
    OUTPUTCMD_AB_NORMAL = 0x8122,           // ﾃﾞｼﾞﾀﾙｾﾝｻﾊﾌﾞ 出力指令
    OUTPUTCMD_AA_NORMAL = 0x8130            // ｱﾅﾛｸﾞｾﾝｻﾊﾌﾞ 出力指令
  }

  /// <summary>
  /// ｽﾚｰﾌﾞのﾃﾞｰﾀ形式（AdjustNodeFormat後の値）
  /// </summary>
  public enum SIGMALINKII_NODEFORMAT : uint
  {
    YS_SIGMALINKII_NODEFORMAT_NONE = 0x0000,         // なし（ｴﾝｺｰﾀﾞ 3ﾊﾞｲﾄ）
    YS_SIGMALINKII_NODEFORMAT_MPLINK = 0x0010,       // ｴﾝｺｰﾀﾞ（5ﾊﾞｲﾄ）
    YS_SIGMALINKII_NODEFORMAT_GATEWAY = 0x0020,      // ｾﾝｻﾊﾌﾞ（IO）
    YS_SIGMALINKII_NODEFORMAT_UNSUPPORTED = 0xFFFF   // 任意ﾃﾞｰﾀ長（特殊）
  }

  /// <summary>
  /// ｴﾝｺｰﾀﾞﾉｰﾄﾞのｱﾄﾞﾚｽ（軸のﾓｰﾀｴﾝｺｰﾀﾞ）
  /// </summary>
  public enum SIGMALINKII_MPLINKADDRESS : uint
  {
    YS_SIGMALINKII_MPLINKADDRESS1 = 0x01
  }

  /// <summary>
  /// ｽﾚｰﾌﾞのﾃﾞﾊﾞｲｽﾀｲﾌﾟ
  /// </summary>
  public enum SIGMALINKII_NODEDEVICETYPE : uint
  {
    YS_SIGMALINKII_NODEDEVICETYPE_BOOSTER = SigmaLinkIICommon.DEVICETYPE_RIPETER_BOOSTERUNIT,  // ﾘﾋﾟｰﾀ、ﾌﾞｰｽﾀﾕﾆｯﾄ
    YS_SIGMALINKII_NODEDEVICETYPE_FLAMESENSOR = 0x00000020                                      // ﾌﾚｰﾑｾﾝｻ
  }

  /// <summary>
  /// 通信設定保存状態（SigmaLinkIICommon.SaveStatus 以外の値）
  /// </summary>
  public enum ENUM_MPSigmaLinkII_SaveStatus : uint
  {
    COMSET_SAVENONE = 0x0000,                // 保存なし
    COMSET_SAVE_SCSS_OTHERAXIS = 0x0011,     // 他軸からの保存 正常終了
    COMSET_SAVE_FAILED_OTHERAXIS = 0x0012,   // 他軸からの保存 異常終了
    COMSET_FORCESAVE_DLY = 0x0020            // 強制保存待ち
  }
}
