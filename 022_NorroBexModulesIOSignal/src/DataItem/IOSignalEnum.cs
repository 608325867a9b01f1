namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// IO信号割付選択画面で扱うデータセルの種別です。
    /// </summary>
    public enum CellDataType
    {
        /// <summary>
        /// データセルがInfoを扱います。
        /// </summary>
        INFO = 0,

        /// <summary>
        /// データセルがコネクタを扱います。
        /// </summary>
        CONNECTER,

        /// <summary>
        /// データセルがコネクタ（共通行）を扱います。
        /// </summary>
        CONNECTER_COMMON,

        /// <summary>
        /// データセルが信号状態を扱います。
        /// </summary>
        SIGNAL_STATUS,

        /// <summary>
        /// データセルがコネクタの状態を扱います。
        /// </summary>
        CONNECTER_STATUS,

        /// <summary>
        /// データセルがピン番号を扱います。
        /// </summary>
        PIN_NUMBER,

        /// <summary>
        /// データセルが極性情報を扱います。
        /// </summary>
        POLARITY,

        /// <summary>
        /// データセルがモニタ情報を扱います。
        /// </summary>
        MONITOR_STATUS,

        /// <summary>
        /// データセルが備考を扱います。
        /// </summary>
        NOTE,

        /// <summary>
        /// データセルを扱いません。
        /// </summary>
        NONE
    }

    /// <summary>
    /// Members after the first take implicit consecutive values, so OTHERSTATION is 0 and NONE is
    /// 9. Inserting or reordering a member renumbers every later one, along with any stored or
    /// compared integer. POLARITY and MONITOR_STATUS also appear in CellDataType with different
    /// values: POLARITY is 3 here but 6 there, and MONITOR_STATUS is 4 here but 7 there. Values of
    /// the two enums are therefore not interchangeable, even where the names match. NONE is last in
    /// both enums, so adding a kind before it also raises NONE's value.
    /// </summary>
    public enum OSCellDataType 
    {
        /// <summary>
        /// データセルがその他のステータスを扱います。
        /// </summary>
        OTHERSTATION = 0,

        /// <summary>
        /// データセルが配置ビット記号を扱います。
        /// </summary>
        BIT_POSITION,

        /// <summary>
        /// データセルがサーボエリア記号を扱います。
        /// </summary>
        SERVO_AREA,

        /// <summary>
        /// データセルが極性信号を扱います。
        /// </summary>
        POLARITY,

        /// <summary>
        /// データセルがモニタ記号を扱います。
        /// </summary>
        MONITOR_STATUS,

        /// <summary>
        /// データセルが局番アドレスを扱います。
        /// </summary>
        STATIONADDRESS,

        /// <summary>
        /// データセルが送受信バイト数を扱います。
        /// </summary>
        NUM_TRANS_BYTE,

        /// <summary>
        /// データセルがオフセットアドレスを扱います。
        /// </summary>
        OFFSETADDRESS,

        /// <summary>
        /// データセルがデータサイズを扱います。
        /// </summary>
        DATASIZE,

        /// <summary>
        /// データセルを扱いません。
        /// </summary>
        NONE
    }

    /// <summary>
    /// IO信号割付選択画面で選択可能となる信号状態を表します
    /// </summary>
    public enum SignalLayoutStatus
    {
        /// <summary>
        /// ID_IO_SIGNALONのみ選択可能
        /// </summary>
        ID_IO_SIGNALON = 0,

        /// <summary>
        /// ID_IO_SIGNALOFFのみ選択可能
        /// </summary>
        ID_IO_SIGNALOFF,

        /// <summary>
        /// ID_IO_ALLOC、ID_IO_REVERS、ID_IO_INVVALIDいずれか選択可能
        /// </summary>
        ID_IO_ALLOC,

        /// <summary>
        /// ID_IO_ALLOC、ID_IO_REVERS、ID_IO_INVVALIDいずれか選択可能
        /// </summary>
        ID_IO_REVERS,

        /// <summary>
        /// ID_IO_ALLOC、ID_IO_REVERS、ID_IO_INVVALIDいずれか選択不可
        /// </summary>
        ID_IO_INVALID
    }

    /// <summary>
    /// IO信号割付選択画面を開いた時に選択可能となる極性を表します
    /// </summary>
    public enum SignalPolarityStatus
    {
        /// <summary>
        /// ID_IO_ON_ENABLEDのみ選択可能
        /// </summary>
        ID_IO_ON_ENABLED = 0,

        /// <summary>
        /// ID_IO_OFF_ENABLEDのみ選択可能
        /// </summary>
        ID_IO_OFF_ENABLED,

        /// <summary>
        /// ID_IO_ALLWAYS_ENABLEDのみ選択可能
        /// </summary>
        ID_IO_ALLWAYS_ENABLED,

        /// <summary>
        /// ID_IO_ALLWAYS_DISABLEDのみ選択可能
        /// </summary>
        ID_IO_ALLWAYS_DISABLED,

        /// <summary>
        /// すべて選択可能
        /// </summary>
        ID_IO_INVALID
    }
}
