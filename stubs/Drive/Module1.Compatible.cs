// Stand-in for the drive library's legacy function layer (the Sw*F7IF calls behind
// IFunctionCompatible): which functions an axis supports, running them, and the functions locked
// on it. Each call answers a result code (0 = success, else a FUNC_RESULT_* code), as the legacy
// layer does; the Is* calls answer nonzero for yes.
using System.Collections.Generic;

public static unsafe partial class Module1
{
    /// <summary>The function is not supported by the axis.</summary>
    public const uint FUNC_RESULT_CAN_NOT_EXECUTE = 0xA0A30002u;
    /// <summary>No axis is connected at the index.</summary>
    public const uint FUNC_RESULT_NOT_AXIS_ACTIVE = 0xA0A30003u;
    /// <summary>The function is already running (locked) on the axis.</summary>
    public const uint FUNC_RESULT_STILL_RUNNING = 0xA0A30007u;

    /// <summary>Per axis: the functions locked (one entry per lock).</summary>
    private static readonly Dictionary<SimAxis, List<uint>> runningFunctions = new Dictionary<SimAxis, List<uint>>();

    /// <summary>Per axis: the ID of the caller side set for the next launch.</summary>
    private static readonly Dictionary<SimAxis, uint> callSideIds = new Dictionary<SimAxis, uint>();

    /// <summary>The functions running on the connected axis at A_0, or null when none is connected.</summary>
    private static List<uint> Running(ushort A_0)
    {
        SimAxis axis = SimDrive.IsConnected(A_0) ? SimDrive.Axis(A_0) : null;
        if (axis == null)
        {
            return null;
        }
        List<uint> list;
        if (!runningFunctions.TryGetValue(axis, out list))
        {
            list = new List<uint>();
            runningFunctions[axis] = list;
        }
        return list;
    }

    /// <summary>Nonzero when the axis supports the function: every function on a drive, none on a dummy (offline) axis.</summary>
    public static int SwIsFunctionSupportF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.IsConnected(A_0) && !SimDrive.Axis(A_0).Dummy ? 1 : 0;
        }
    }

    /// <summary>Sets the caller side of the next launch on the axis.</summary>
    public static int SwSetCallSideIDF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            if (!SimDrive.IsConnected(A_0))
            {
                return unchecked((int)FUNC_RESULT_NOT_AXIS_ACTIVE);
            }
            callSideIds[SimDrive.Axis(A_0)] = A_1;
            return 0;
        }
    }

    /// <summary>Whether the function can be launched on the axis now.</summary>
    public static int SwCanFuncExecuteF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            List<uint> running = Running(A_0);
            if (running == null)
            {
                return unchecked((int)FUNC_RESULT_NOT_AXIS_ACTIVE);
            }
            if (SwIsFunctionSupportF7IF(A_0, A_1) == 0)
            {
                return unchecked((int)FUNC_RESULT_CAN_NOT_EXECUTE);
            }
            return running.Contains(A_1) ? unchecked((int)FUNC_RESULT_STILL_RUNNING) : 0;
        }
    }

    /// <summary>Runs the function on the axis when it can run; the stand-in has no legacy screens, so it ends at once.
    /// The caller side set before is used up.</summary>
    public static int SigmaFuncExecuteF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            int result = SwCanFuncExecuteF7IF(A_0, A_1);
            if (result == 0)
            {
                callSideIds.Remove(SimDrive.Axis(A_0));
            }
            return result;
        }
    }

    /// <summary>Locks the function on the axis (it counts as running until unlocked).</summary>
    public static int SwFunctionLockF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            List<uint> running = Running(A_0);
            if (running == null)
            {
                return unchecked((int)FUNC_RESULT_NOT_AXIS_ACTIVE);
            }
            running.Add(A_1);
            return 0;
        }
    }

    /// <summary>Unlocks (ends) one lock of the function on the axis.</summary>
    public static int SwFunctionUnlockF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            List<uint> running = Running(A_0);
            if (running == null)
            {
                return unchecked((int)FUNC_RESULT_NOT_AXIS_ACTIVE);
            }
            return running.Remove(A_1) ? 0 : unchecked((int)FUNC_RESULT_CAN_NOT_EXECUTE);
        }
    }

    /// <summary>Nonzero while the function is locked on the axis.</summary>
    public static int SwIsLaunchFuncF7IF(ushort A_0, uint A_1)
    {
        lock (SimDrive.Sync)
        {
            List<uint> running = Running(A_0);
            return running != null && running.Contains(A_1) ? 1 : 0;
        }
    }

    /// <summary>The number of locks on the axis (0 when none is connected).</summary>
    public static int SwGetFunctionCountF7IF(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            List<uint> running = Running(A_0);
            return running == null ? 0 : running.Count;
        }
    }

    /// <summary>Takes up the axis information again after it changed (the axis must be connected).</summary>
    public static int SwUpdateAxisInfoF7IF(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            return Running(A_0) == null ? unchecked((int)FUNC_RESULT_NOT_AXIS_ACTIVE) : 0;
        }
    }
}
