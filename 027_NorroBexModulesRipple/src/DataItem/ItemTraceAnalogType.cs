/*
 * A plain property bag for one analog trace type, with no constructor, checks or defaults, so
 * every string starts null and every number zero.
 */
using System;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceAnalogType
    {
        public UInt16 data { get; set; }
        public String trace_str { get; set; }
        public String unit_str { get; set; }
        public UInt64 limit { get; set; }
        public UInt64 max_level { get; set; }
        public UInt64 min_level { get; set; }
        public UInt16 default_flag { get; set; }
        public UInt16 size { get; set; }
        public UInt16 access_level { get; set; }
        public UInt64 info { get; set; }
        public UInt16 conversion_type { get; set; }
    }
}
