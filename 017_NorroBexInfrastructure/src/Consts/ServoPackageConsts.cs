/*
 * Defines uint constants for servo library results: YE_NORMAL_END marks a successful call, and
 * YE_MONITOR_0 through YE_MONITOR_12 are the execute_status codes of MONITOR_STATUS.
 */
namespace NorroBex.Infrastructure.Consts
{
    /// <summary>
    /// サーボライブラリ戻り値・モニタ実行状態の定義
    /// </summary>
    public static class ServoPackageConsts
    {
        /// <summary>正常終了</summary>
        public const uint YE_NORMAL_END = 1;

        // モニタ実行状態（MONITOR_STATUS.execute_status）
        public const uint YE_MONITOR_0_DATANONE = 0;
        /// <summary>
        /// Status 1 means error here while YE_NORMAL_END is also 1, so a value must be checked
        /// against the set that matches the field it came from.
        /// </summary>
        public const uint YE_MONITOR_1_ERROR = 1;
        public const uint YE_MONITOR_2_NORMAL = 2;
        public const uint YE_MONITOR_3_WARNING = 3;
        public const uint YE_MONITOR_4_NORMAL_DISPLAY = 4;
        public const uint YE_MONITOR_5_EXECUTION_PROHIBITED = 5;
        public const uint YE_MONITOR_6_OUTSIDE_MEASUREMENT = 6;
        public const uint YE_MONITOR_7_OTHER_AXIS = 7;
        public const uint YE_MONITOR_8_SETTING_NOT_COMPLETED = 8;
        public const uint YE_MONITOR_9_UNSUPPORTED = 9;
        public const uint YE_MONITOR_10_ALARM = 10;
        public const uint YE_MONITOR_11_INDEXER = 11;
        public const uint YE_MONITOR_12_OTHER_ERROR = 12;
    }
}
