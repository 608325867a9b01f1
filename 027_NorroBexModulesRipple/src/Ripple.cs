namespace NorroBex.Modules.Ripple
{
    /// <summary>
    /// These are the window's workflow states, listed in the order the tuning sequence moves
    /// through them.
    /// </summary>
    public enum RippleWindowStatus
    {
        /// <summary>初期状態</summary>
        INITIAL,

        /// <summary>動作可能範囲設定中</summary>
        SETTED_MOVABLERNG,

        /// <summary>サーボOFF</summary>
        SERVO_OFF,

        /// <summary>サーボON</summary>
        SERVO_ON,

        /// <summary>移動開始位置へ移動中</summary>
        MOVING_STARTPOINT,

        /// <summary>移動開始位置へ移動完了</summary>
        COMPLETE_STARTPOINT,

        /// <summary>計測移動指示中</summary>
        MOVING_MEASURE,

        /// <summary>計測移動指示完了</summary>
        COMPLETE_MEASURE,

        /// <summary>応答性設定書き込み完了</summary>
        WROTE_SERVO,

        /// <summary>検証用指令移動指示中</summary>
        MOVING_VERIFY,

        /// <summary>検証用指令移動指示完了</summary>
        COMPLETE_VERIFY,

        /// <summary>応答性設定値を書込前に戻す処理が完了</summary>
        RESTORE
    }

    /// <summary>
    /// These are the same first eight states as RippleWindowStatus, used for the movable range
    /// setting sequence.
    /// </summary>
    public enum MovableRangeSettingStatus
    {
        /// <summary>初期状態</summary>
        INITIAL,

        /// <summary>動作可能範囲を問合せ値で設定</summary>
        SETTED_MOVABLERNG,

        /// <summary>サーボOFF</summary>
        SERVO_OFF,

        /// <summary>サーボON</summary>
        SERVO_ON,

        /// <summary>移動開始位置へ移動中</summary>
        MOVING_STARTPOINT,

        /// <summary>移動開始位置へ移動完了</summary>
        COMPLETE_STARTPOINT,

        /// <summary>計測設定移動指示中</summary>
        MOVING_MEASURE,

        /// <summary>計測設定移動指示完了</summary>
        COMPLETE_MEASURE
    }
    /// <summary> トレーステータス 列挙定義 </summary>
    public enum TraceStatus : int
    {
        /// <summary> 開始要求待ち </summary>
        WAIT_TRACE = 0x1,

        /// <summary> トリガ取り込み開始待ち </summary>
        WAIT_TRIGGER = 0x2,

        /// <summary> トリガ検出中 </summary>
        DETECT_TRIGGER = 0x3,

        /// <summary> トレース正常終了 </summary>
        ENDOFEXECUTE_TRACE = 0x4,

        /// <summary> 対象取得中 </summary>
        TRANS_DATA = 0x5,

        /// <summary> 対象取得済み </summary>
        DONE_TRACE = 0x6,

        /// <summary> 連続トレース（トリガー待ち中） </summary>
        CONTINUOUS_TRACE = 10,

        /// <summary> トレースキャンセル </summary>
        CANCEL_TRACE = 20,

        /// <summary> トレース終了（異常終了を含む） </summary>
        FAILURE_TRACE = 99,
    }

    /// <summary> トレースタイプ </summary>
    public enum TraceType : int
    {
        /// <summary>
        /// Single is 0 and Succession is 1.
        /// </summary>
        Single = 0,
        Succession,
    }

    /// <summary>
    /// 移動ガイド実行モード
    /// </summary>
    public enum TableRunMode
    {
        /// <summary>移動開始位置へ移動</summary>
        MOVE_STARTINGPOINT = 1,

        /// <summary>往復移動</summary>
        MOVE_ROUNDTRIP,

        /// <summary>計測移動</summary>
        MOVE_MEASURE
    }

    /// <summary>
    /// 移動ガイド実行状態  MW移送想定
    /// </summary>
    public enum TableRunStatus
    {
        /// <summary>初期状態</summary>
        INITIAL = 0,

        /// <summary>移動中</summary>
        MOVING,

        /// <summary>移動完了</summary>
        COMPLETE,

        /// <summary>異常終了</summary>
        ABNORMAL
    }

    /// <summary>
    /// JOG方向 (RippleCommon.JOG_FORWARD / JOG_REVERSAL)</summary>
    public enum JOG_STATUS : uint
    {
        /// <summary>正転</summary>
        POSITIVE = RippleCommon.JOG_FORWARD,

        /// <summary>逆転</summary>
        NEGATIVE = RippleCommon.JOG_REVERSAL
    }

    /// <summary>
    /// トレース表示の共通定義</summary>
    public static class BaseData
    {
        /// <summary>
        /// 記録シーケンス番号 (SetOnProgressLEDEventの値: TraceStatus / RippleCommon.LED_*)</summary>
        public enum RECORD_SEQ_NO
        {
            /// <summary>初回処理(トレース待ち)</summary>
            NONE = RippleCommon.LED_WAIT_TRACE,

            /// <summary>トレーススタート(トリガ待機中)</summary>
            TRACE_START = RippleCommon.LED_WAIT_TRIGGER,

            /// <summary>計測処理開始(トリガ検出中)</summary>
            MEAS_START = RippleCommon.LED_DETECT_TRIGGER,

            /// <summary>計測処理停止(トレース実行終了)</summary>
            MEAS_STOP = RippleCommon.LED_ENDOFEXECUTE_TRACE,

            /// <summary>転送中</summary>
            TRACE_CTOP = RippleCommon.LED_TRANS_DATA,

            /// <summary>終了</summary>
            ALL_COMPLETE = RippleCommon.LED_DONE_TRACE
        }
    }

    /// <summary>
    /// モータ種別 (YeGetMotorCategoryIF: 0 回転型, 1 リニア, 2 DD(トルク))</summary>
    public enum MotorType
    {
        /// <summary>回転型</summary>
        ROTARY = 0,

        /// <summary>リニア</summary>
        LINEAR,

        /// <summary>DD(ダイレクトドライブ)</summary>
        TORQUE,

        /// <summary>適用外</summary>
        NONE
    }

    /// <summary>
    /// 計測方向</summary>
    public enum StateArrow
    {
        /// <summary>計測前半</summary>
        BFORE = 0,

        /// <summary>計測後半</summary>
        NEXT,

        /// <summary>検証</summary>
        AFTER
    }
}
