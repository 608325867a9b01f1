// Stand-in for the servo drive's native library (continued from Module1.Table.cs): the table
// edit save of all values to flash.

public static unsafe partial class Module1
{
    /// <summary>
    /// Stores every value of the table edit area in flash. The table edit batches write the
    /// parameters themselves, so the save needs only the open table edit (YeTableEditBegin).
    /// </summary>
    public static uint YeSetTableEditValueToFlashAll(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimAxis a = SimDrive.Axis(A_0);
            if (a == null)
            {
                return 0u;
            }
            if (!a.Modes.Contains("TableEdit"))
            {
                return SimDrive.Fail(SimDrive.ERR_NOT_STARTED);
            }
            return SimDrive.Ok();
        }
    }
}
