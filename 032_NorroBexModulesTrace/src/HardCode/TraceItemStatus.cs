namespace NorroBex.Modules.Trace.HardCode
{
    /// <summary>
    /// トレース項目の状態フラグ
    /// </summary>
    [System.Flags]
    public enum TraceItemStatus : ushort
    {
        STATUS_ITEM_NONE = 0x0000,      // 無効
        STATUS_ITEM_ENABLE = 0x0001,    // 有効
        STATUS_ITEM_DISP = 0x0002,      // 表示
    }
}
