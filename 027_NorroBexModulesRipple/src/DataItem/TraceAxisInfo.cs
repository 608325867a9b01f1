/*
 * Describes one servo axis taking part in a trace: its ids, address, number, display name, user
 * parameter list, access level and EvlavanServoAXIS_INFO record. The constructor leaves no
 * reference null, so CloneOnlySetting can copy the parameter list and clone AxisInfo of a default
 * instance without a null check.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Collections.Generic;
using UserPrmItem = NorroBex.Modules.Trace.DataItem.UserPrmItem;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class TraceAxisInfo
    {
        /// <summary>Axis plot data series id number.</summary>
        public uint SeriesID { get; set; }
        /// <summary>AxisComponentId</summary>
        public uint AxisComponentId { get; set; }
        /// <summary>Axis Id</summary>
        public uint AxisId { get; set; }
        /// <summary>AxisEx_Addr</summary>
        public ushort AxisExAddr { get; set; }
        /// <summary>AxisNo</summary>
        public ushort AxisNo { get; set; }
        /// <summary>DisplayAxisName</summary>
        public string DisplayAxisName { get; set; }
        /// <summary>UserPrmInfo</summary>
        public List<UserPrmItem> UserPrmInfo { get; set; }

        /// <summary>Axis plot access level.</summary>
        public ushort AccessLevel { get; set; }

        /// <summary>Axis plot EVLAVAN_SERVO_AXIS_INFO.</summary>
        public EvlavanServoAXIS_INFO AxisInfo { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public TraceAxisInfo()
        {
            // AxisComponentId starts at uint.MaxValue rather than 0, while the other ids start at
            // 0 and AccessLevel starts at 1.
            this.AxisComponentId = uint.MaxValue;
            this.AxisId = 0;
            this.AxisExAddr = 0;
            this.AxisNo = 0;
            this.DisplayAxisName = string.Empty;
            this.UserPrmInfo = new List<UserPrmItem>();
            this.AccessLevel = 1;
            this.AxisInfo = new EvlavanServoAXIS_INFO();
            this.SeriesID = 0;
        }
    }

}
