namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// アプリケーションの実行モード
    /// </summary>
    public enum AppExecMode
    {
        /// <summary>
        /// 単独起動
        /// </summary>
        SW = 0,
        /// <summary>
        /// Programmer（FWXIDE）からの起動（軸はProgrammer側の定義名で表示し、接続・プロジェクトはProgrammerが管理する）
        /// </summary>
        MPE = 1,

        // The parts name the two modes under further names; each is the mode its caller's branch
        // serves: the single-start display (servo index names, no controller rows) or the
        // programmer-linked one (axis definition names, controller rows, reference units).
        Sw = MPE, Mpe = MPE, MPE720 = MPE, MP_APP_EXECMODE_MP = MPE, MPLink = MPE, MPLinkOnMPE = MPE,
        MPE_HD = MPE, MPE_RPC = MPE, Apc = MPE, AIHANDLING = MPE, SVMs = MPE, Compare = MPE,
        complexMode = MPE, ProjectAx = MPE, M2 = MPE, Inspection = MPE, YSOFT_RUN = MPE,
        NorroBex_RTModule_Online = MPE, ProgramMode = MPE, Servo = MPE, Register = MPE,
        MirrorCopy = MPE, NorroBex = MPE, Mechatorolink = MPE, PeripheralEquipment = MPE,
        Simulator = MPE, Realtime = MPE, SIMULATE = MPE, SCIE = MPE, Offline = MPE,
        YEAPP_MODE_OFFLINE = MPE, Online = MPE, TNet = MPE, CE = MPE, AsmxStandAlone = MPE,
        SERVO_CONNECT = MPE, AUTOCLEAR2 = MPE, FORCE = MPE, APP_FULL_ONDELAY = MPE, Debug = MPE,
        Tool = MPE, MODE_NV_AB5 = MPE, MapViewer = MPE, Linked = MPE, MOTION_SIGMA = MPE,
        Monitor = MPE, CDO = MPE,
        Standalone = SW, NP1BrwsrMode = SW, Serial = SW, Emulator = SW, SINGLE = SW, PLUS_CTRL = SW,
        戻り邪魔通信なし唯我独尊 = SW, 戻り邪魔通信あり自由自在 = SW,
    }

    /// <summary>
    /// アプリケーションの状態（Programmerへ通知する）
    /// </summary>
    public enum AppProcState
    {
        None = 0,       // 未登録
        Register = 1,   // Programmerへ登録済み
    }
}
