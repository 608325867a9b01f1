namespace NorroBex.Modules.AnomalyDetection
{
    /// <summary>
    /// 異常検知ステータス
    /// </summary>
    public enum AnomalyDetectionStatus : int
    {
        /// <summary>
        /// 初期化
        /// </summary>
        Init = 0,

        /// <summary>
        /// トレース開始指示待ち
        /// </summary>
        TriggerWait,

        /// <summary>
        /// トレース中
        /// </summary>
        Running,

        /// <summary>
        /// トレース正常
        /// </summary>
        TraceEnd
    };

    /// <summary>
    /// 異常検知ファンクションモニタ設定  
    /// </summary>
    public enum AnomalyDetectionFunctionSetting : int
    {
        /// <summary>
        /// 未設定
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// 有効値1(D002)
        /// </summary>
        Effectiveness = 1
    };

    /// <summary>
    /// 異常検知実行スイッチ
    /// </summary>
    public enum AnomalyDetectionTraceExecuteSwitch : int
    {
        /// <summary>
        /// 停止
        /// </summary>
        Stop = 0,

        /// <summary>
        /// 開始
        /// </summary>
        Run = 1
    };

    /// <summary>
    /// Each member's value is the number of those units in one second. For example, 2 s times MS
    /// (1000) is 2000 ms.
    /// </summary>
    public enum TimeUnit : uint
    {
        Sec = 1,
        MS = 1000,
        US = 1000000,
    }

    /// <summary>
    /// トリガエッジ種別（トリガ条件ワードのbit4～7）
    /// </summary>
    public enum AnomalyDetectionPrmTraceEdgeType : ushort
    {
        /// <summary>立上り</summary>
        Edge_Up = 1,
        /// <summary>立下り</summary>
        Edge_Down = 2,
        /// <summary>立上り・立下り</summary>
        Edge_UpDown = 3,
        /// <summary>レベル以上</summary>
        Edge_LvOver = 4,
        /// <summary>レベル以下</summary>
        Edge_UpUnder = 5
    };

    /// <summary>
    /// 結果書込み（停止要求）状態
    /// </summary>
    public enum AnomalyDetectionReqStop : ushort
    {
        /// <summary>
        /// 停止
        /// </summary>
        STOP = 0,

        /// <summary>
        /// 書込み中
        /// </summary>
        RUN = 1
    };
}
