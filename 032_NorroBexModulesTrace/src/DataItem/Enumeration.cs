/*
 * Defines the enumerations for trace file spec versions, file kinds, data origin, option flags,
 * parameter types, trigger conditions and edges, data lengths and display categories. The enums
 * hold only values, with no state and no required call order. Each enum's underlying type is
 * fixed: ushort for TraceOption, TriggerCond and Option, and uint for the edge type and data
 * length.
 */
namespace NorroBex.Modules.Trace.DataItem
{
    // トレースファイル仕様バージョン情報
    public enum TraceFileSpec : int
    {
        SV_TRACE_FILE_SPEC                  = 1,                        // 仕様バージョン１
        SV_TRACE_FILE_SPEC_RGB              = 2,                        // 仕様バージョン２
        SV_TRACE_FILE_SPEC_SPEC_VER         = 3,                        // 仕様バージョン３
        SV_TRACE_FILE_SPEC_PRM_READ         = 4,                        // 仕様バージョン４
        SV_TRACE_FILE_SPEC_3POINTS          = 5,                        // 仕様バージョン５
        /// <summary>
        /// Versions jump from 5 to 10, so 6 to 9 have no member and casting one of those numbers
        /// gives an unnamed value.
        /// </summary>
        SV_TRACE_FILE_SPEC_USB              = 10,                       // 仕様バージョン１０
        SV_TRACE_FILE_SPEC_OPTION_EX        = 11,                       // 仕様バージョン１１
        SV_TRACE_FILE_SPEC_SINGLE_AXIS      = 12,                       // 仕様バージョン１２
        SV_TRACE_FILE_SPEC_MULTIPLE_AXIS    = 13,                       // 仕様バージョン１３
        SV_TRACE_FILE_SPEC_YMOD_TYPE        = 14,                       // 仕様バージョン１４
        SV_TRACE_FILE_SPEC_MULTIPLE_16AXIS  = 15,                       // 仕様バージョン１５
        SV_TRACE_FILE_SPEC_SERIAL_NO        = 16,                       // 仕様バージョン１６
        SV_TRACE_FILE_SPEC_TARGET4          = 17,                       // 仕様バージョン１７
        SV_TRACE_FILE_SPEC_MOTOR_SERIAL_NO  = 18,                       // 仕様バージョン１８
        /// <summary>
        /// LATEST is an alias equal to 18, so adding a newer version also means moving this alias;
        /// both names compare equal.
        /// </summary>
        SV_TRACE_FILE_SPEC_LATEST           = SV_TRACE_FILE_SPEC_MOTOR_SERIAL_NO,                        // 最新仕様バージョン
    }

    // トレースファイル種別
    public enum TraceFileType : int
    {
        /// <summary>
        /// Other is -1, outside the 1 to 2 range of recognized kinds, and 0 has no name, so
        /// default(TraceFileType) is unnamed.
        /// </summary>
        Other = -1, // その他
        STD = 1,    // RGボード標準データ
        STC = 2,    // RGボードカーブデータ
    }

    // ファイル読込生成データ識別(自分と相手)
    public enum TypeTraceData : int
    {
        /// <summary>
        /// NON is 0, the value an unassigned field of this type holds.
        /// </summary>
        NON = 0,        // 識別なし
        Servo = 1,      // サーボデータ
        Controller = 2, // コントローラデータ
        File = 3,       // ファイル読込データ
    }

    // オプション/状態フラグ
    public enum TraceOption : ushort
    {
        DEF_TRC_OPTION_NONE = 0x0000,   // オプションなし
        /// <summary>
        /// With no initializer this takes the previous value plus one, 0x0001, the same number as
        /// Option.SETTING_TIME.
        /// </summary>
        DEF_TRC_OPTION_SETTINGTIME      // サンプリング周期遅延があります

    }

    // サーボ試作ユーザパラメータのタイプ
    public enum TracePrmType: int
    {
        Analog = 0, // アナログ
        /// <summary>
        /// IO and Edit are implicitly 1 and 2.
        /// </summary>
        IO,         // デジタル
        Edit        // 編集パラメータ
    }

    // トリガ条件
    public enum TriggerCond : ushort
    {
        /// <summary>
        /// Values start at 1, so default(TriggerCond) names no condition.
        /// </summary>
        DEF_TRG_SINGLE = 0x0001,         // 単一トリガ
        DEF_TRG_AND    = 0x0002,         // ＡＮＤトリガ
        DEF_TRG_OR     = 0x0003          // ＯＲトリガ
    }

    //トリガエッジタイプ
    public enum TraceTriggerEdgeType : uint
    {
        Non = 0,
        /// <summary>
        /// Up through LvUnder are implicitly 1 through 5.
        /// </summary>
        Up,             //△ 
        Down,           //▽ 
        UpDown,         //▽△ 
        LvOver,         //＋＝ 
        LvUnder         //－＝ 
    }
    // データ長(Both = Normal | High)
    [System.Flags]
    public enum TraceDataDataLength : uint
    {
        Non = 0,        // なし
        Normal = 1,     // 通常
        High = 2,       // 拡張
        /// <summary>
        /// Both equals Normal | High (1 | 2 = 3), so HasFlag(Normal) is true for Both, and
        /// HasFlag(Non) is true for every value.
        /// </summary>
        Both = 3        // 両方
    }

    // 表示カテゴリ
    public enum DispDataType : int
    {
        ONLINE_SERVO = 0,   // オンラインサーボ
        FILE_VIEW = 1,      // ファイル表示
    }
    // 記録オプション(トレースファイルのOption値)
    public enum Option : ushort
    {
        /// <summary>
        /// A cast between this and TraceOption maps 1 to 1.
        /// </summary>
        NONE = 0,           // オプションなし
        SETTING_TIME = 1,   // 整定時間
    }
}
