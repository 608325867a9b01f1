/*
 * Enums for trace data length and trigger edge type, both stored as uint.
 */
using System;

namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// The values run 0 to 3 by default, so Both equals Normal | High.
    /// </summary>
    [FlagsAttribute]
    public enum TraceDataDataLength : uint
    {
        Non,
        Normal,
        High,
        Both
    }

    public enum TraceTriggerEdgeType : uint
    {
        Non,
        Up,
        Down,
        UpDown,
        LvOver,
        LvUnder
    }
}
