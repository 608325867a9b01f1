/*
 * A plain property bag for one I/O trace type with no constructor or checks; strings start null
 * and numbers zero.
 */
using System;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceIoType
    {
        public UInt16 data { get; set; }
        public String trace_str { get; set; }
        public UInt16 default_flag { get; set; }
        public UInt16 access_level { get; set; }
        public UInt64 info { get; set; }
        public UInt64 value { get; set; }
        public UInt16 reverse { get; set; }
    }

}
