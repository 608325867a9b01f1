/*
 * Collects the numeric constants the tuning module exchanges with the servo engine and its own
 * screens: return codes, access levels, page and view numbers, parameter, register and monitor
 * IDs, and status values. Several enums take their values from TuningCommon or SigmaFuncExecuteID
 * constants, so those numbers are defined once and only given names here. Static classes such as
 * ServoConst and YeConst only group nested enums under a common name. Where an enum declares
 * ushort or uint as its base type, its values cast to and from that type unchanged. A number with
 * no named member still casts and simply has no name.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning
{
    /// <summary>
    /// API戻り値（エンジンAPI）
    /// </summary>
    public static class ForEngineAPI
    {
        /// <summary>成功</summary>
        public const uint YE_OK = 0;
        /// <summary>ファンクション成功</summary>
        public const uint YE_FN_SUCCESS = 1;
    }

    /// <summary>
    /// API戻り値（インターフェース）
    /// </summary>
    public enum _Interface : uint
    {
        /// <summary>
        /// These two return enums use 0 for NG and 1 for OK, the reverse of YE_OK, where 0 means
        /// success.
        /// </summary>
        SET_NG = 0,
        SET_OK = 1,
    }

    /// <summary>
    /// API戻り値
    /// </summary>
    public enum YEFuncRtn : uint
    {
        /// <summary>
        /// Same numbering as _Interface: 0 is NG and 1 is OK, so a default value reads as NG.
        /// </summary>
        NG = 0,
        OK = 1,
    }

    /// <summary>
    /// ユーザーのアクセスレベル
    /// </summary>
    public enum ACCESS_LEVEL : ushort
    {
        /// <summary>
        /// SYSTEM is 0xFFFF, the largest ushort, so it ranks above USER1 and USER2 in any numeric
        /// comparison.
        /// </summary>
        USER1 = 1,
        USER2 = 2,
        SYSTEM = 0xFFFF,
    }

    /// <summary>
    /// ウィザードのビュー番号（TuningCommon.VIEW_ID_～と同じ番号）
    /// </summary>
    public enum ControlState
    {
        /// <summary>指令入力あり(AAT-EX) 条件画面</summary>
        Ari_Comm = TuningCommon.VIEW_ID_ADJUST_CONDITION_WITH,
        /// <summary>指令入力なし(アドバンストチューニングⅡ) 条件画面</summary>
        Nashi_Comm = TuningCommon.VIEW_ID_ADJUST_CONDITION_WITHOUT,
        /// <summary>移動量画面</summary>
        Nashi_ViewAuto = TuningCommon.VIEW_ID_ADJUST_CONDITION_MOVE,
        /// <summary>試運転動作設定画面</summary>
        Nashi_pattern = TuningCommon.VIEW_ID_ADJUST_CONDITION_DRIVE,
        /// <summary>詳細設定画面</summary>
        Nashi_Detail = TuningCommon.VIEW_ID_ADJUST_CONDITION_DETAIL,
        /// <summary>自動調整実行画面</summary>
        Ari_ViewAuto = TuningCommon.VIEW_ID_ADJUST_CONDITION_AUTO,
        /// <summary>イナーシャ値画面</summary>
        Inertia_Value = TuningCommon.VIEW_ID_ADJUST_CONDITION_INERTIA,
        /// <summary>指令入力あり(プログラムJOG) 条件画面</summary>
        Inertia_Edit = TuningCommon.VIEW_ID_ADJUST_CONDITION_PRGJOB,
    }

    /// <summary>
    /// ウィザードのページ番号
    /// </summary>
    public enum PageState
    {
        /// <summary>
        /// The numbers have gaps: 3 to 10 have no member, so casting one of them gives an unnamed
        /// value.
        /// </summary>
        Page0 = 0,
        Page1 = 1,
        Page2 = 2,
        Page11 = 11,
        Page12 = 12,
        Page13 = 13,
    }

    /// <summary>
    /// 注意事項画面の種類
    /// </summary>
    public enum TuneOption
    {
        W_START = 0,
        W_SELECT_COMBO = 1,
        W_CONNECTING = 2,
        W_AUTO_TUNING_STOP = 3,
        /// <summary>
        /// The last two members reuse ControlState values, so these kinds convert to the same
        /// numbers as the wizard view IDs and not to values from the 0 to 3 sequence above.
        /// </summary>
        W_AUTO_AJUST_WITHOUT = ControlState.Ari_Comm,
        W_AUTO_AJUST_WITH = ControlState.Nashi_ViewAuto,
    }

    /// <summary>
    /// カスタム調整のメニュー
    /// </summary>
    public enum MenuType
    {
        /// <summary>
        /// Values are the TuningCommon menu IDs, so casting a menu ID gives the matching member.
        /// </summary>
        Custom = TuningCommon.MENU_ID_CUSTOM_ADJUST,
        GainSw = TuningCommon.MENU_ID_GAIN_SW,
    }

    /// <summary>
    /// イナーシャ編集画面の呼び出し元
    /// </summary>
    public enum InertiaEditType
    {
        /// <summary>
        /// A default value is 0, which reads as InertiaEdit.
        /// </summary>
        InertiaEdit = 0,
        RealtimeEstimated = 1,
    }

    /// <summary>
    /// パラメータ変更チェックの機能ID（ニブルスイッチ機能ID）
    /// </summary>
    public enum ParamLoadedType : ushort
    {
        TUNE_RESS = 3,
    }

    /// <summary>
    /// 自動調整のアラームチェック
    /// </summary>
    public static class AutoAdjustAlarm
    {
        /// <summary>
        /// チェックモード（ニブルスイッチ機能ID）
        /// </summary>
        public enum DicCheckType : ushort
        {
            /// <summary>
            /// Check modes 1 and 2; no member has 0, so a default value names no mode.
            /// </summary>
            DIC_CHKMODE_AUTO_GAIN_WARNING = 1,
            DIC_CHKMODE_OPERATION_TUNING_WARNING = 2,
        }
    }

    /// <summary>
    /// 初期値書き込みのパラメータ編集権限
    /// </summary>
    public enum PrmEditPermission : ushort
    {
        /// <summary>
        /// The values form bit patterns: S2_3 is bit 0 and S2_3_AND_S3 is bits 0 and 1 (0x0003), so
        /// a test like (value &amp; S2_3) != 0 is true for both.
        /// </summary>
        S2_3 = 0x0001,
        S2_3_AND_S3 = 0x0003,
    }

    /// <summary>
    /// パラメータの表示形式
    /// </summary>
    public enum DisplayFormatConst : ushort
    {
        /// <summary>
        /// Formats start at 1, so a default value of 0 matches no format.
        /// </summary>
        DISP_ITEM_HEX = 1,
        DISP_ITEM_DECIMALSIGNED = 2,
        DISP_ITEM_DECIMALNONSIGNED = 3,
        DISP_ITEM_10MINUS7SIGNED_EX = 4,
    }

    /// <summary>
    /// 固定モニタID
    /// </summary>
    public enum ServoItemFixedMon : uint
    {
        FIXEDMONID_12_Rt_EstimateJ_old = 12,
    }

    /// <summary>
    /// プログラムJOGのサーボ状態
    /// </summary>
    public enum ProgramJog_ServoOperationStatus : uint
    {
        /// <summary>
        /// 0 is off, so a default value reads as ServoOFF.
        /// </summary>
        ServoOFF = 0,
        ServoON = 1,
    }

    /// <summary>
    /// 機能の実行状態
    /// </summary>
    public enum FuncExecuteStatus
    {
        /// <summary>
        /// 0 is Finished, so a default value reads as not running.
        /// </summary>
        Finished = 0,
        Running = 1,
    }

    /// <summary>
    /// チューニング画面の機能
    /// </summary>
    public static class SigmaFunc
    {
        /// <summary>
        /// 調整画面が実行するチェック機能
        /// </summary>
        public enum ExecuteID : uint
        {
            /// <summary>
            /// Each check ID takes its number from a SigmaFuncExecuteID constant, so the two names
            /// always share the same value.
            /// </summary>
            CHECK_MOTION_IM = SigmaFuncExecuteID.PRG_JOG,
            CHECK_TUNEESS_IM = SigmaFuncExecuteID.TuneLessParamID,
            CHECK_PARAM_IM = SigmaFuncExecuteID.USERCONST,
            CHECK_ALLPARAM_IM = SigmaFuncExecuteID.USERCONST_DIRECT,
        }
    }

    /// <summary>
    /// モニタステータス情報
    /// </summary>
    public static class MonitorStatusInfo
    {
        /// <summary>
        /// 実行ステータス（execute_status）
        /// </summary>
        public enum EXECUTE_STATUS : uint
        {
            /// <summary>
            /// The statuses run 0 to 4, with ERROR at 3 and STOPPING at 4, so a test like status
            /// &gt;= EXECUTED also matches error and stopping.
            /// </summary>
            RECEIVED = 0,
            EXECUTING = 1,
            EXECUTED = 2,
            ERROR = 3,
            STOPPING = 4,
        }
    }

    /// <summary>
    /// 固定パラメータID（機種によらない番号）
    /// </summary>
    public enum SigmaParameterNumber : uint
    {
        /// <summary>
        /// Each name carries its fixed parameter number as both prefix and value, for example
        /// _70_INERTIA is 70; the leading underscore lets a name begin with a digit.
        /// </summary>
        _66_SPEED_FEED_FORWARD = 66,
        _70_INERTIA = 70,
        _71_POSITION_GAIN = 71,
        _72_SPEED_GAIN = 72,
        _73_SPEED_INTEGRAL_TIME_CONSTANT = 73,
        _118_TORQUE_REFERENCE_FILTER_TIME_CONSTANT = 118,
        _119_NOTCH_FILTER_TUNING2_FREQUENCY = 119,
        _137_ADAPTIVE_MODE_SETTING = 137,
        _500_POSITIONING_COMPLETE_RANGE = 500,
        _504_NOTCH_FILTER_2_FREQUENCY = 504,
        _507_FF_FILTER_TIME_CONSTANT1 = 507,
        _508_POSITION_FEED_FORWARD = 508,
        _510_TORQUE_FEED_FORWARD = 510,
        _602_POSITION_GAIN = 602,
        _603_POST_SPEED_GAIN = 603,
        _604_POST_TORQUE_FEED_FORWARD = 604,
        _605_VIBRATION_SUPPRESSION_1_FREQUENCY = 605,
        _606_VIBRATION_SUPPRESSION_2_FREQUENCY = 606,
        _609_VIBRATION_CONTROL_1_FREQUENCY = 609,
        _610_VIBRATION_CONTROL_3_FREQUENCY = 610,
        _611_VIBRATION_CONTROL_1_SPEEDWAVE = 611,
    }

    /// <summary>
    /// サーボパラメータID
    /// </summary>
    public enum ParamID : uint
    {
        /// <summary>
        /// The ID is again part of the name; 36205 and 36212 still fit the range of a ushort, but
        /// the base type is uint.
        /// </summary>
        SERVOPRM_ID_267_POS_PROC = 267,
        SERVOPRM_ID_1344_GAIN_LIMIT = 1344,
        SERVOPRM_ID_1377_OVERSHOOT_FILT_ORDER = 1377,
        SERVOPRM_ID_36205_ADVANCE2INIT = 36205,
        SERVOPRM_ID_36212_SELECTPARAM = 36212,
    }

    /// <summary>
    /// レジスタの機能ID
    /// </summary>
    public enum ServoRegisters : uint
    {
        /// <summary>
        /// Register function IDs are consecutive, from 0x0100 (256) to 0x0105 (261).
        /// </summary>
        ConfigurationSwitchValue = 0x0100,
        IntegratedMTuningStatus = 0x0101,
        OpeConditionSetting2 = 0x0102,
        OpeConditionSetting3 = 0x0103,
        OpeConditionSetting101 = 0x0104,
        OpeConditionSetting201 = 0x0105,
    }

    /// <summary>
    /// サーボ定数
    /// </summary>
    public static class ServoConst
    {
        /// <summary>
        /// 詳細設定のパラメータ
        /// </summary>
        public enum SERVO_PRM : ushort
        {
            /// <summary>
            /// Consecutive IDs from 0x140 to 0x144, that is 320 to 324.
            /// </summary>
            fgnprmlvprmpgta = 0x140,
            fgnprmlvprmpost = 0x141,
            fgnprmlpmargin = 0x142,
            fgnprmlpindist = 0x143,
            fgnprmlvmodosw = 0x144,
        }

        /// <summary>
        /// パラメータ書き込み先
        /// </summary>
        public enum PRMATTR : ushort
        {
            /// <summary>
            /// 0x0010 is the single bit 4.
            /// </summary>
            SWIFTTUNE = 0x0010,
        }
    }

    /// <summary>
    /// エンジン定数
    /// </summary>
    public static class YeConst
    {
        /// <summary>
        /// プログラムJOGパラメータの機能ID
        /// </summary>
        public enum FormulaFunctionID
        {
            /// <summary>
            /// Eleven members numbered 0 to 10 with no gaps, in the order listed.
            /// </summary>
            MOV_DST = 0,
            MOV_SPD = 1,
            ACL_TIME = 2,
            WAIT_TIME = 3,
            JOG_COUNT = 4,
            OPE_PTN = 5,
            ELEC_PTN_AIN = 6,
            ELEC_PTN_BIN = 7,
            ELEC_PTN_SER_AIN = 8,
            ELEC_PTN_SER_BIN = 9,
            SCALE_PI = 10,
        }

        /// <summary>
        /// 回転方向
        /// </summary>
        public enum Rotation_Dir
        {
            /// <summary>
            /// CW is 0, so a default value reads as CW.
            /// </summary>
            CW = 0,
            CCW = 1,
        }

        /// <summary>
        /// パラメータのアクセス種類
        /// </summary>
        public enum EvlavanServoAccessPrmKind : ushort
        {
            EVLAVAN_SERVO_PRM_V_VALUE = 0,
        }
    }

    /// <summary>
    /// 真偽（サーボへの指定値）
    /// </summary>
    public enum SigmaBoolean : ushort
    {
        /// <summary>
        /// FALSE is 0 and TRUE is 1; any other ushort cast to this type has no name.
        /// </summary>
        FALSE = 0,
        TRUE = 1,
    }

    /// <summary>
    /// モータ種別（YeGetMotorCategoryの値）
    /// </summary>
    public enum MOTORTYPE : ushort
    {
        /// <summary>
        /// Three motor categories, numbered 0 to 2.
        /// </summary>
        ROTARY = 0,
        LINEAR = 1,
        ROTARY_TABLE = 2,
    }

    /// <summary>
    /// パラメータ書き込み先
    /// </summary>
    public enum ServoOperationTargetType : ushort
    {
        RAM = 0,
    }

    /// <summary>
    /// プログラムJOGパラメータの種類
    /// </summary>
    public enum EXE_PRM_TYPE : ushort
    {
        PARAM = 0,
    }

    /// <summary>
    /// 機能の使用状況（YeSettingStatCheckの状態）
    /// </summary>
    public enum EvlavanOpeStat
    {
        /// <summary>
        /// 0 is YEFNCECO_STAT_NONE, so a default value reads as unrestricted.
        /// </summary>
        YEFNCECO_STAT_NONE = 0,
        YEFNCECO_STAT_RESTRICED = 1,
    }

    /// <summary>
    /// アドバンストチューニングⅡのモード（慣性推定あり）
    /// </summary>
    public enum ForEngProcId : uint
    {
        PROCID_ADVANCED_TUNE2_MEIST_1 = 1,
    }

    /// <summary>
    /// エンコーダビット数
    /// </summary>
    public enum Encoder17bit : uint
    {
        /// <summary>
        /// Holds a bit count, not a mask: 17 bits give 2^17 = 131072 distinct values.
        /// </summary>
        EnableBit = 17,
    }

    /// <summary>
    /// 調整結果の保存指定
    /// </summary>
    public enum SaveAndCompleteServoParameter : ushort
    {
        /// <summary>
        /// NOT_SAVE is 0, so a default value does not save.
        /// </summary>
        NOT_SAVE = 0,
        SAVE = 1,
    }

    /// <summary>
    /// チューニングガイドへ通知する終了状態
    /// </summary>
    public enum ExecCtrlState : ushort
    {
        EXEC_CTRL_NORMAL_END = 0,
    }

    /// <summary>
    /// チューニングガイド通知の定義
    /// </summary>
    public static class DefineTypes
    {
        public enum _guideTuningFuncState : ushort
        {
            /// <summary>
            /// Execute is 1 and no member has 0, so a default value is unnamed.
            /// </summary>
            Execute = 1,
        }
    }

    /// <summary>
    /// 機能の終了コード
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// An exit code of 0 signals a normal end.
        /// </summary>
        public const uint SMB_EXIT_NORMAL = 0;
    }
}
