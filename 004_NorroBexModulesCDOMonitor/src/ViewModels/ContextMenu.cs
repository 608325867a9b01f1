/*
 * Lists the menu command IDs passed as MenuCommand parameters; each aliases a CDOMonitorCommon
 * menu constant, so an int ID and the enum cast both ways without a table.
 */
namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    /// <summary>
    /// メニューコマンドのID（MenuCommand のパラメータ）
    /// CDOMonitorCommon.MENU_ID_* と同じ値
    /// </summary>
    public enum ContextMenu : int
    {
        SERVO_READ_EDIT = CDOMonitorCommon.MENU_ID_SERVO_EDIT_READ,
        /// <summary>
        /// Same value as AxisCopyType.ReadFromAxisToAllAxis, so this command casts straight to its
        /// processing type.
        /// </summary>
        SERVO_READ_ALL = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ,
        SERVO_READ_ALLAXIS = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ_ALLAXIS,
        SERVO_FILE_EXPORT_EXCEL = CDOMonitorCommon.MENU_ID_FILE_EXPORT_EXCEL,
        SERVO_DEL_LIST = CDOMonitorCommon.MENU_ID_DEL_LIST,
        SNAP_EXCEL = CDOMonitorCommon.MENU_ID_SNAP_EXCEL,
    }
}
