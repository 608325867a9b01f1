/*
 * Int-backed option and ID enumerations: axis copy error kinds, the data-size and out-of-range
 * error options, and cell menu item IDs.
 */
namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public enum AxisCopyErrType : int
    {
        Err_DataSize = 0,
        Err_OutofRange = 1,
    }

    public enum DataSizeErrOptType : int
    {
        PriorConf = 0,
        PostConf = 1,
        NotConf = 2,
    }

    public enum MenuItemID : int
    {
        CellMenu_Copy = 0,
        CellMenu_Paste = 1,
    }

    public enum OutOfRengeErrOptType : int
    {
        PriorConf = 0,
        Overwrite = 1,
        Skip = 2,
        Whenever = 3,
    }
}
