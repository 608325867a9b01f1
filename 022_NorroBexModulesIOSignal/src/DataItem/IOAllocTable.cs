namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// IO信号割付の定義テーブル
    /// </summary>
    public static class IOAllocTable
    {
        /// <summary>
        /// 割付タイプ（標準割付の割付モードにも同じ値を使う）
        /// </summary>
        public enum ALLOC_TYPE : uint
        {
            ALLOCTYPE_BASEBLOCK = 0,    // 標準割付
            ALLOCTYPE_BASEBLOCK7W = 2,  // Wカスタマイズ割付
        }

        /// <summary>
        /// Wカスタマイズ割付の軸毎の割付モード
        /// </summary>
        public enum ALLOCTYPE_BASEBLOCK7W : uint
        {
            BBSIGNALALLOC = 0,          // 信号割付（従来互換）
            INFORMATIONALLOC = 1,       // 情報割付（マルチ）
        }

        /// <summary>
        /// 入力信号の対応機能（modeのビット）
        /// </summary>
        public enum CAPABILITY : uint
        {
            CAPABILITY_OTHER = 0,               // 制御方式・回路に依らない
            CAPABILITY_ANALOG_VOLTAGE = 0x10000,// 200V回路
        }

        /// <summary>
        /// 入力信号リストのグループ
        /// </summary>
        public enum INPUTINFO_GROUP : ushort
        {
            SIGNAL = 0,             // 信号（通常）
            INFORMATION = 101,      // 情報
            PHY_SIGNAL = 0,         // 物理端子（通常）
            PHY_INFORMATION = 111,  // 物理端子（情報）
        }

        /// <summary>
        /// 入力信号割付パラメータの桁の値
        /// </summary>
        public enum INPUT_TABLEINDEX
        {
            DISTABLEINIT = 0,       // 端子割付（先頭）
            REVERSE_INV = 6,        // 端子割付（末尾）
            ALLWAYS_ENABLED = 7,    // 常時有効
            ALLWAYS_DISABLED = 8,   // 常時無効
            DISABLED_FORCE = 9,     // 反転端子割付（先頭）
            ENABLED_NONE = 15,      // 反転端子割付（末尾）
        }

        /// <summary>
        /// Wカスタマイズ割付（信号割付）の入力信号割付パラメータの桁の値
        /// </summary>
        public enum INPUT_TABLEINDEX7W
        {
            DISTABLEINIT = 0,
            REVERSE_INV = 6,
            ALLWAYS_ENABLED = 7,
            ALLWAYS_DISABLED = 8,
            DISABLED_FORCE = 9,
            ENABLED_NONE = 15,
        }

        /// <summary>
        /// 情報割付パラメータの極性（上位4ビット）
        /// </summary>
        public enum SIGNAL_POLARITY
        {
            IGNORE = 0,     // 無効
            ALLOC = 1,      // 正論理
            INVERT = 2,     // 負論理
            ALWAYS = 3,     // 常時有効
        }

        /// <summary>
        /// 他局監視信号の極性
        /// </summary>
        public enum IOSTATUSPOLAR
        {
            IOSTATUSPOLAR_ASON = 0,     // 常時無効
            IOSTATUSPOLAR_HOT = 1,      // 正論理
            IOSTATUSPOLAR_COLD = 2,     // 負論理
            IOSTATUSPOLAR_ALWAYS = 3,   // 常時有効
        }

        /// <summary>
        /// help_idの桁位置
        /// </summary>
        public enum HELPID_DEC
        {
            HELP = 0,       // 先頭：個別対応の識別
        }

        /// <summary>
        /// help_idの文字
        /// </summary>
        public enum HELPID_CHAR
        {
            OFFALLOW = '0',     // 割付不可
            SERVO_140 = '2',    // 個別対応あり
        }
    }

    /// <summary>
    /// 入力・出力の極性コンボの選択位置
    /// </summary>
    public enum IOSignalPolarityIndex
    {
        INDEX_ON = 0,
        INDEX_OFF = 1,
    }

    /// <summary>
    /// Wカスタマイズ割付の極性コンボの選択位置
    /// </summary>
    public enum IOSignalPolarityIndex7W
    {
        INDEX_INVALID = 0,
        INDEX_ON = 1,
        INDEX_OFF = 2,
        INDEX_ALWAYS = 3,
    }

    /// <summary>
    /// 入出力モード
    /// </summary>
    public enum IOMode_Info : uint
    {
        IN = 0,
        OUT = 1,
    }

    /// <summary>
    /// モニタの入出力種別（外部I/Oチェックのio_typeにも同じ値を使う）
    /// </summary>
    public enum YeServomonIOType : ushort
    {
        YE_SERVOMON_IO_IN = 0,
        YE_SERVOMON_IO_OUT = 1,
    }

    /// <summary>
    /// モニタのデータサイズ
    /// </summary>
    public enum YeServomonitorSize : uint
    {
        YE_SERVOMONITOR_W = 2,
    }

    /// <summary>
    /// 指定モニタの実行状態
    /// </summary>
    public enum YeServomonitorExecuteStatus : uint
    {
        YE_SERVOMONITOR_COMPLETE = 2,
    }

    /// <summary>
    /// 出力信号グリッドの列ヘッダ行
    /// </summary>
    public enum IOSignalNewRowType
    {
        ID_ROW_HILO = 2,    // 強制出力のHi/Lo選択行
    }

    /// <summary>
    /// 関数の戻り値
    /// </summary>
    public enum eYeReturnType : uint
    {
        YE_FNC_EXCUTE = 1,  // 正常終了
    }

    /// <summary>
    /// 外部I/Oチェックの取得種別
    /// </summary>
    public enum eYeIoChkType : ushort
    {
        IO_LVL = 1,         // 強制出力レベル
    }
}
