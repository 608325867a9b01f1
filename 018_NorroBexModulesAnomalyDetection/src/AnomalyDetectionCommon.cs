/*
 * Shared constants for the module and three stateless helpers. The helpers convert a value between
 * units by ratio, offset a chart Y-axis value, and format a counter split across two 16-bit words
 * as hours:minutes:seconds.tenths. The constants cover resource lookup, page and state codes,
 * fixed table IDs and trace-source selection codes. The helpers keep no state and depend only on
 * their arguments, so they can be called in any order.
 */
using System;

namespace NorroBex.Modules.AnomalyDetection
{
    /// <summary>
    /// 振動抑制モジュール 共通定数
    /// </summary>
    static class AnomalyDetectionCommon
    {
        /// <summary>リソースファイル名前</summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.AnomalyDetection.Properties.Resources";

        /// <summary>エラーなし</summary>
        public const UInt32 YE_OK = 1;

        /// <summary>パラメータ設定コマンド可能なSetting[0]の値</summary>
        public const Int32 BASE_SETTINGPOINT = 1000;

        /// <summary>パラメータ設定コマンド可能なSetting[0]の値</summary>
        public const Int32 REGIST_SETTINGPOINT = 1024;

        /// <summary>Trace登録数</summary>
        public const Int32 MAX_TRACE_DATA = 4;

        /// <summary> NameIDに未設定</summary>
        public const UInt32 UNSET_NAMEID = 32767;

        /// <summary>アドレス8050固定の警報ID</summary>
        public const ushort DISP_ALARM_ID = 0x905;
        /// <summary>データなし表現</summary>
        public const string NODATA_MARK = "---";

        //サブ画面共通用
        public const int PAGE_ID_MAIN = 10;
        public const int PAGE_ID_SELECT = 0;
        public const int PAGE_ID_EDIT = 1;
        public const int PAGE_ID_MON = 2;
        /// <summary>
        /// State codes are not contiguous (STATE_ABNORMAL is 9), so compare against the named
        /// constants rather than treating the values as a range.
        /// </summary>
        public const int STATE_INIT = 0;
        public const int STATE_NORMAL = 1;
        public const int STATE_ABNORMAL = 9;

        // SW振動抑制 テーブル関連
        public const ushort FixedID_Setting = 2100;
        /// <summary>
        /// Index 0, 1 and 2 of each array match the Data1, Data2 and Data3 constants below. Within
        /// a slot the IDs run Warn1, Lv1, Warn2, Lv2 one apart, and each slot starts 4 above the
        /// previous one.
        /// </summary>
        public static readonly ushort[] FixedID_Data_Warn1 = new ushort[] { 2101, 2105, 2109 };
        public static readonly ushort[] FixedID_Data_Warn2 = new ushort[] { 2103, 2107, 2111 };
        public static readonly ushort[] FixedID_Data_Lv1 = new ushort[] { 2102, 2106, 2110 };
        public static readonly ushort[] FixedID_Data_Lv2 = new ushort[] { 2104, 2108, 2112 };
        /// <summary>
        /// Named copies of the array entries above; an ID changed in one place must be changed in
        /// the other to keep them equal.
        /// </summary>
        public const ushort FixedID_Data1_Warn1 = 2101;
        public const ushort FixedID_Data1_Warn2 = 2103;
        public const ushort FixedID_Data2_Warn1 = 2105;
        public const ushort FixedID_Data2_Warn2 = 2107;
        public const ushort FixedID_Data3_Warn1 = 2109;
        public const ushort FixedID_Data3_Warn2 = 2111;
        public const ushort FixedID_Data1_Lv1 = 2102;
        public const ushort FixedID_Data1_Lv2 = 2104;
        public const ushort FixedID_Data2_Lv1 = 2106;
        public const ushort FixedID_Data2_Lv2 = 2108;
        public const ushort FixedID_Data3_Lv1 = 2110;
        public const ushort FixedID_Data3_Lv2 = 2112;

        public const ushort Mon_FixedID_Select_SpecimenData = 8016;

        public const ushort Mon_FixedID_Maxtrqc = 0x1;
        public const ushort Mon_FixedID_Osvelcc = 0x2;
        public const ushort Mon_FixedID_Maxcur = 8019;
        public const ushort Mon_FixedID_Alarm = 10;
        public const ushort Mon_FixedID_AccSensor = 8048;

        public const ushort NibbleSWFuncID_Setting = 0x214;
        public const ushort NibbleSWFuncID_TraceExecuteSwitch_Run = 0x215;
        public const ushort NibbleSWFuncID_TraceExecuteSwitch_Stop = 0x216;

        public const double CHART_MAH_YAXIS_MAX = 170;

        public const ushort SPECIMEN_SWITCH_VER = 7;


        /// <summary>設定なし</summary>
        public const ushort SELECT_Non = 0;
        /// <summary>出力トルク</summary>
        public const ushort SELECT_Torque = 1;
        /// <summary>速度指令</summary>
        public const ushort SELECT_VRef = 2;
        /// <summary>速度フィードフォワード</summary>
        public const ushort SELECT_CFV = 3;
        /// <summary>位置偏差</summary>
        public const ushort SELECT_POSErr = 4;
        /// <summary>5</summary>
        public const ushort SELECT_5 = 5;
        /// <summary>6</summary>
        public const ushort SELECT_6 = 6;
        /// <summary>推力指令</summary>
        public const ushort SELECT_Thrust = 7;
        /// <summary>速度指令2</summary>
        public const ushort SELECT_VRef2 = 8;
        /// <summary>速度フィードフォワード2</summary>
        public const ushort SELECT_CFV2 = 9;
        /// <summary>回転角度</summary>
        public const ushort SELECT_Deg = 10;
        /// <summary>回転角度</summary>
        public const ushort SELECT_Current = 11;
        /// <summary>出力トルクx10</summary>
        public const ushort SELECT_10Times = 12;
        /// <summary>ゲイン切換多段Aのレベル</summary>
        public const ushort SELECT_Gain = 13;
        /// <summary>負荷率</summary>
        public const ushort SELECT_LoadFactor = 14;
        /// <summary>出力トルク反転</summary>
        public const ushort SELECT_TorqueReverse = 15;
        /// <summary>電流現在値</summary>
        public const ushort SELECT_Current2 = 16;
        /// <summary>実効トルク</summary>
        public const ushort SELECT_Current3 = 17;
        /// <summary>加速度センサ情報</summary>
        public const ushort SELECT_AccSensor = 18;

        /// <summary>Binary収集データ:ACCURACY</summary>
        public const ushort SELECT_Accuracy = 100;
        /// <summary>Binary収集データ：アドレス指定（符号付変換）</summary>
        public const ushort SELECT_AddressingSigned = 1000;
        /// <summary>Binary収集データ：アドレス指定（符号なし変換）</summary>
        public const ushort SELECT_AddressingUnSigned = 1001;


        /// <summary>
        /// Same names as the Mon_FixedID_ constants above but different values (0x7 versus 0x1 and
        /// so on), so the two sets cannot stand in for each other.
        /// </summary>
        public const ushort MAXTRQC = 0x7;
        public const ushort OSVELCC = 0x8;
        public const ushort MAXCUR = 0x12;
        public const ushort ACCSENSOR = 0x13;


        /// <summary>
        /// 時間単位変換
        /// </summary>
        /// <param name="time"></param>
        /// <param name="curUnit"></param>
        /// <param name="newUnit"></param>
        /// <returns></returns>
        public static decimal ConvertTimeUnit(decimal time, decimal curUnit, decimal newUnit)
        {
            // Scales by the ratio newUnit / curUnit; for example time 5 with curUnit 1 and newUnit
            // 1000 gives 5000. A curUnit of zero makes the decimal division throw
            // DivideByZeroException.
            return (time * (newUnit / curUnit));
        }

        /// <summary>
        /// 目盛り左始点から換算後の値
        /// </summary>
        /// <param name="val">変換する数値</param>
        /// <param name="iSliderLeftPos">目盛り左始点値</param>
        /// <param name="dUnit">目もり間隔</param>
        /// <returns></returns>
        public static double ConvertAxisYValue(double val, int iSliderLeftPos, double dUnit)
        {
            // NaN inputs are replaced before use: a NaN value counts as 0 and a NaN interval as 1.
            if (double.IsNaN(val))
            {
                val = 0;
            }
            if (double.IsNaN(dUnit))
            {
                dUnit = 1;
            }

            // The left start is divided by the interval here and multiplied back below, so the
            // result equals val * dUnit + iSliderLeftPos; for example val 3, start 10, interval 2
            // gives (3 + 5) * 2 = 16. An interval of 0 yields NaN.
            double dSliderLeftPos = iSliderLeftPos / dUnit;

            return (val + dSliderLeftPos) * dUnit;
        }

        public static string CREATE_OperationTime(ushort uTL, ushort uTH)
        {
            // Starts as the no-data marker so that any exception in the block below returns "---"
            // instead of propagating.
            string ret = AnomalyDetectionCommon.NODATA_MARK;

            try
            {
                // The low word fills bits 0-15 and the high word bits 16-31; a uTH of 0x8000 or
                // more sets the sign bit, so the count is negative and the derived parts can come
                // out negative.
                Int32 iOpTime = uTL | (uTH << 16);

                // The count is split as tenths of a second: 36000 per hour, 600 per minute, 10 per
                // second. For example 37234 gives 1 hour, 1234 / 600 = 2 minutes, 34 / 10 = 3
                // seconds and 4 tenths, formatted as 1:02:03.4.
                Int32 safeOpTime_hour = iOpTime / 36000;
                Int32 safeOpTime_minute = ((iOpTime % 36000) / 600);
                Int32 safeOpTime_second = ((iOpTime % 600) / 10);
                Int32 safeOpTime_ms = iOpTime % 10;

                // Hours are unpadded and unbounded, minutes and seconds are padded to two digits,
                // and tenths take one digit.
                ret = String.Format(
                            "{0:#0}:{1:D2}:{2:D2}.{3:D1}"
                            , safeOpTime_hour
                            , safeOpTime_minute
                            , safeOpTime_second
                            , safeOpTime_ms);
            }
            catch
            {
            }

            return ret;

        }


    }
}
