/*
 * Holds an option's name and unit plus id and lValue lists, both created empty and not kept equal
 * in length.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceOptionData
    {
        public String name { get; set; }
        public List<UInt64> id { get; set; } = new List<UInt64>();
        public List<UInt64> lValue { get; set; } = new List<UInt64>();
        public String unit_name { get; set; }
    }

}
