// Stand-in for the servo drive's native library: the life assessment read (YeGetLifeAssessmentInfo).
// The simulated drive holds twenty readings per axis (SimAxis.Life); a read answers the items whose
// valid flag the caller set and clears the flags of the items the drive does not hold.
// The info arrives packed in field order (68 bytes, see EvlavanServoLIFEASSESSMENT_INFO):
// VERSION.1 values at 0-11 and their flags at 12-17, the extension mode at 18, VERSION.2 values at
// 20-23 and flags at 24-25, VERSION.3 values at 26-55 and flags at 56-67.
using System;

public static unsafe partial class Module1
{
    /// <summary>Byte offset of each reading, in the order of SimAxis.Life.</summary>
    private static readonly int[] lifeOffsets = { 0, 2, 4, 6, 8, 10, 20, 22, 26, 28, 32, 34, 36, 38, 42, 44, 48, 50, 52, 54 };

    /// <summary>Byte offset of each reading's valid flag.</summary>
    private static readonly int[] lifeFlags = { 12, 13, 14, 15, 16, 17, 24, 25, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67 };

    /// <summary>
    /// The readings of a new drive: servo and motor environment (deg C), fan, capacitor, inrush
    /// relay, DB relay and the two servomotor fan lives (0.01 %, 10000 = new), servo overheat
    /// margin, energizing time (0.1 s), encoder and link errors, motor overheat margin, power
    /// supplying time (0.1 s), LED lowering (0.1 %), total rotations, power voltage (V), battery
    /// voltage (0.1 V), bearing and oil seal life (0.01 %). 65535 in a life item: no estimate.
    /// </summary>
    public static uint[] LifeDefaults()
    {
        return new uint[] { 35, 30, 10000, 10000, 10000, 10000, 10000, 10000, 100, 0, 0, 0, 100, 0, 0, 0, 200, 36, 10000, 10000 };
    }

    /// <summary>Fills the requested items of the packed info from the axis's readings.</summary>
    private static uint ReadLife(SimAxis a, byte* info)
    {
        uint[] values = (uint[])a.Life.Clone();
        // Time runs while the drive is powered; the motor warms up while the servo is on.
        uint time = (uint)Environment.TickCount / 100;
        values[9] += time;
        values[13] += time;
        values[1] += a.ServoOn ? 5u : 0u;
        values[15] += (uint)(Math.Abs(a.Position) >> 20);
        for (int i = 0; i < values.Length; i++)
        {
            // A linear motor has no rotations, battery, bearing or oil seal to watch.
            bool held = a.Model.MotorType == 0 || (i != 15 && i != 17 && i != 18 && i != 19);
            if (info[lifeFlags[i]] == 0 || !held)
            {
                info[lifeFlags[i]] = 0;
                continue;
            }
            if (i == 9 || i == 13 || i == 15)
            {
                *(uint*)(info + lifeOffsets[i]) = values[i];
            }
            else
            {
                *(ushort*)(info + lifeOffsets[i]) = (ushort)values[i];
            }
        }
        return SimDrive.Ok();
    }
}
