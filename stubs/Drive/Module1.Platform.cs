// Stand-in for the communication platform of the drive library: the server through which the
// network controller ports are opened (started before a controller connection, shown when the
// PC's port setting fails). Here it runs inside the drive library itself, so it keeps no shared
// memory and no window of its own.
using System;

public static unsafe partial class Module1
{
    private static bool platformStarted;

    /// <summary>Starts the platform (A_0 = time-out in ms): 1 = running without shared memory, -1 = failed.</summary>
    public static int CmPlatformStartUp(int A_0)
    {
        lock (SimDrive.Sync)
        {
            if (A_0 < 0)
            {
                SimDrive.Fail(SimDrive.ERR_ARGUMENT);
                return -1;
            }
            platformStarted = true;
            SimDrive.Ok();
            return 1;
        }
    }

    /// <summary>Shows the platform's port list: 1 while it runs, 0 when it was never started.</summary>
    public static int CmPlatformDisplay()
    {
        lock (SimDrive.Sync)
        {
            return platformStarted ? 1 : 0;
        }
    }
}
