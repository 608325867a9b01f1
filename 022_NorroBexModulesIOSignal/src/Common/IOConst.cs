/*
 * Holds numeric constants for IO signal calls and grid column widths. The success values differ
 * per API, 1 for some and 0 for others, so each result must be compared with the constant for the
 * API that produced it.
 */
namespace NorroBex.Modules.IOSignal
{
    /// <summary>
    /// IO信号機能の定数
    /// </summary>
    public static class Constants
    {
        public const long SFALIB_EXECUTE_SUCCESS = 1;       // 機能実行成功
        public const uint YE_SERVO_OK = 1;                  // サーボ関数成功
        public const uint ID_WIN32_NO_ERROR = 0;            // エラーなし
        public const uint YE_IO_MONITOR_LOADCNCT_RET_OK = 0;// モニタ信号ID取得成功
        public const uint ID_TRUE = 1;
        public const uint ID_FALSE = 0;
        public const uint ID_ALLOCTYPE_USER = 2;            // Wカスタマイズ割付
        /// <summary>
        /// The two voltages use separate bits, 0x10000 and 0x20000, so a mode word can be tested
        /// with a bitwise AND. 0x10000 equals IOAllocTable.CAPABILITY.CAPABILITY_ANALOG_VOLTAGE.
        /// </summary>
        public const uint ID_AMP_VOLTAGE_200V = 0x10000;    // 200V回路
        public const uint ID_AMP_VOLTAGE_400V = 0x20000;    // 400V回路
        public const uint ID_POSITION_MODE = 0;             // 位置制御（従来互換）
        public const uint ID_EXT_POSITION_MODE = 1;         // 拡張位置制御（マルチ）
        public const ushort ID_POSITION = 0;                // 出力信号グループ：位置制御（拡張位置制御オプション以外）
        public const ushort ID_USRASSIGN_POSITION = 0;      // 出力物理端子グループ：位置制御（拡張位置制御オプション以外）
        public const ushort ID_MONITOR_CONNECTOR_GROUP = 3; // I/Oモニタのカテゴリ
        /// <summary>
        /// This is a signed int because -1, meaning no terminal selected, cannot be held by the
        /// uint and ushort types used by the other constants here.
        /// </summary>
        public const int ID_NO_SELECT_CODE_7W = -1;         // 端子未選択
    }

    /// <summary>
    /// IO信号グリッドの定数
    /// </summary>
    public static class IOConst
    {
        public const double COLUMN_WIDTH50 = 50;
        public const double COLUMN_WIDTH60 = 60;
        public const double COLUMN_WIDTH80 = 80;
        public const double COLUMN_WIDTH100 = 100;
        public const ushort IO_DISPLAY_TIMER_INPUT = 1;     // 入力信号の表示タイマ
    }
}
