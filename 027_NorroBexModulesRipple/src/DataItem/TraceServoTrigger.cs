/*
 * Holds one trigger: the axis and parameter it watches, a level and an edge type. The default
 * constructor leaves Axis and Prm null and sets EdgeType to Non.
 */
namespace NorroBex.Modules.Ripple.DataItem
{
    public class TraceServoTrigger
    {
        /// <summary>Servo Axis.</summary>
        public TraceAxisInfo Axis { get; set; }

        /// <summary>Param.</summary>
        public TraceDataPrm Prm { get; set; }

        /// <summary>Trigger level.</summary>
        public int Level { get; set; }

        /// <summary>Trigger edge.</summary>
        public TraceTriggerEdgeType EdgeType { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TraceServoTrigger()
        {
            Axis = null;
            Prm = null;
            Level = 0;
            EdgeType = TraceTriggerEdgeType.Non;
        }

        /// <summary>
        /// This is a shallow copy: Axis and Prm still point to src's objects, and src must not be
        /// null.
        /// </summary>
        public TraceServoTrigger(TraceServoTrigger src)
        {
            Axis = src.Axis;
            Prm = src.Prm;
            Level = src.Level;
            EdgeType = src.EdgeType;
        }
    }
}
