/*
 * Gives each executable function a fixed uint ID in one enum. Two ranges never overlap: small
 * explicit IDs up to 102, and a block from SIGMAWINFUNC_BASE (0x8D36 = 36150) upward. No two
 * members share a value. The upper block is mostly numbered implicitly, so a member's value
 * depends on its position.
 */
using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 実行する機能のID
    /// </summary>
    public enum SigmaFuncExecuteID : uint
    {
        /// <summary>
        /// Low-range IDs are all set explicitly, so reordering these lines changes nothing. The
        /// range has gaps: 12, 18 and 19 have no member.
        /// </summary>
        WorkSpace = 0,
        Home = 1,
        FuncCall = 2,
        Parameter = 3,
        Monitor = 4,
        Offline = 5,
        Online = 6,
        Version = 7,
        ParameterView = 8,
        LangSetting = 9,
        SWDAdd = 10,
        ProductInfo = 11,
        /// <summary>
        /// TableEdit is 74, not 12, so it falls in the 74 to 102 group rather than next to
        /// TableEditView (13).
        /// </summary>
        TableEdit = 74,
        TableEditView = 13,
        SystemTuning = 14,
        SupportModel = 15,
        IO_SIGNAL = 16,
        Assistant = 17,
        Tuning = 20,
        SwAdvTune2 = 21,
        SwAATEX = 22,
        UATrace = 82,
        UAMechaana = 83,
        UARippleCompensation = 84,
        CDOMonitor = 88,
        AnomalyDetection = 90,
        SigmaLinkII = 91,
        LifeAssessment = 92,
        Ripple = 93,
        MultiTuning = 94,
        SafetyRelated = 95,
        SafetyRelatedParam = 96,
        UserSettingView = 100,
        UserAddView = 101,
        UserLoginView = 102,

        /// <summary>
        /// 個別機能IDの基準値
        /// </summary>
        SIGMAWINFUNC_BASE = 0x8D36,
        /// <summary>
        /// From here each member takes the previous value plus one: USERCONST = base + 1 = 36151,
        /// STATUSMON = 36152, and so on. Inserting or removing a line shifts every later value up
        /// to CDO.
        /// </summary>
        USERCONST,
        STATUSMON,
        INSIGNMON,
        MOVEMENTMON,
        ALARM,
        PRODUCTINFO,
        ABSENCODER,
        HARDNESSSETTINGS,
        INERTIARATE,
        CONNECT,
        JOGOPERATION,
        ORIGINSEARCH,
        TRACE,
        MECHAANA,
        GAINTUNING,
        INERTIAIDENTIFY,
        ABOUT,
        OUTSIGNMON,
        AUTOINERTIA,
        DISCONNECT,
        EXIT,
        TOPIC,
        SERVOPACK,
        USERCONST_DIRECT,
        ADJ_ANALOG,
        ADJ_MONITOR,
        ADJ_MOTOR,
        TECH_SUPPORT,
        PASSWORD,
        INTRO,
        USER_WIZARD,
        DYNAMIC_SIM,
        REALTRACE,
        IDX_IDXEDT,
        IDX_JOGEDT,
        IDX_ZONEEDT,
        IDX_ALARM,
        IDX_ENCABS,
        APPMODULE_CLR,
        MULCHANGE,
        DIAGNOSTIC_WIZ,
        IDX_SERCMD_MON,
        IDX_SIM_IO,
        GATS,
        MON_SETTING,
        PRN_SETTING,
        ONE_PARA,
        NCT_ONE_PARA,
        DET_VIB,
        EASY_FFT,
        PRG_JOG,
        VIB_MON,
        ADV_TUNE,
        MOTOR_SCALE,
        ADV_TUNE2,
        DAMPING1,
        DAMPING2,
        BAUDRATE,
        TUNINGGUIDE,
        ZEROPOS,
        POLEDET,
        AATEX,
        AXISNAME,
        SRESET,
        RSLVLSET,
        USERCONST_CONVERT,
        MON_IO,
        SYSTEMMON,
        OPTION_CLEAR,
        GAIN_SW,
        MPMLINKRESET,
        SOMALARM_CLEAR,
        MODULE_RESET,
        ONE_PARAMULTI,
        LIFE_ASSESSMENT,
        RIPPLECOMPENSATION,
        MOTOR_ALARM_CLEAR,
        ALARMTRACE,
        MOTOR_SERVO,
        SupportModel_INSIGNAL,
        SupportModel_OUTSIGNAL,
        UniaxialTrace,
        UniaxialMechaana,
        /// <summary>
        /// The implicit run from USERCONST has 84 members and ends here at base + 84 = 36234.
        /// </summary>
        UniaxialRippleCompensation,
        /// <summary>
        /// CDO is pinned to base + 88, leaving base + 85 to base + 87 unused, so added implicit
        /// members above would not collide with it.
        /// </summary>
        CDO = SIGMAWINFUNC_BASE + 88,
        /// <summary>
        /// コントローラ側ツールの軸選択(パラメータのプロジェクトファイルを開く・比較する)
        /// </summary>
        eFuncExecuteID_CoRetool = SIGMAWINFUNC_BASE + 89,
        /// <summary>
        /// 機能メニュー(ModuleFunctions.xml・ダイナミックメニュー)とワークスペースから起動する個別機能。
        /// SIGMAWINFUNC_BASE 以上なのでレガシー機能として互換レイヤーで実行する。
        /// </summary>
        POPUP_SERVO_CUST_FUNC_ID = SIGMAWINFUNC_BASE + 0x100,
        /// <summary>
        /// Counting resumes from POPUP_SERVO_CUST_FUNC_ID (base + 0x100 = 36406), so
        /// POPUP_OPTION_ADJ_ID is 36407.
        /// </summary>
        POPUP_OPTION_ADJ_ID,
        POPUP_OPTION_SLOT1_ADJ_FUNC_ID,
        POPUP_OPTION_SLOT2_ADJ_ID,
        POPUP_OPTION_SLOT2_ADJ_FUNC_ID,
        POPUP_OPTION_SLOT3_ADJ_ID,
        POPUP_OPTION_SLOT3_ADJ_FUNC_ID,
        AUTO_BALANCE_ADJ_FUNC_ID,
        ELECTRIC_GEAR_NUM_DENOM,
        PACKET_SETUP,
        TuneLessParamID,
        GAINL_FILTNotchmNNA8,
        GAINL_FILTNotchmNCA8,
        GAINL_FILTNotchmNNA9,
        GAINL_FILTNotchmNCA9,
        GAINL_LOAD_DTCBA,
        GAINL_LOAD_DTCAA,
        FLTNotchmNNA8,
        FLTNotchmNNA9,
        TWIN_GAIN_LOAD_DTCBA,
        ReadCorrectionParam,
        EndCorrectionParam,
        OriginSet,
        InitSafety,
        AbsMPReset,
        SafetySettingRead,
        SafetySettingSetCheck,
        InitParameterChangeMonitoring,
        MonitoringSetValue,
        AxisRepalce,
        ID_OEM_FORM,
        /// <summary>
        /// This is the 31st member after the popup anchor, so its value is base + 287 = 36437.
        /// Adding members above it moves this value.
        /// </summary>
        SigmaFunctionChangeAlarmReset,
    }
}
