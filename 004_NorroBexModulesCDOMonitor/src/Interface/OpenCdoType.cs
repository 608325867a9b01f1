namespace NorroBex.Modules.CDOMonitor.Interface
{
    /// <summary>
    /// CDOMonitor画面の起動種別（モデルのOpenModeに設定する）
    /// Monitor は CDOMonitorCommon.OPEN_MODE_USUALLY と同じ値で、起動時にファンクションロックを行う
    /// </summary>
    public enum OpenCdoType : int
    {
        Monitor = CDOMonitorCommon.OPEN_MODE_USUALLY,
    }
}
