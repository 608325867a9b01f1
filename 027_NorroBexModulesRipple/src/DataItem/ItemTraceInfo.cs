/*
 * Pairs an analog trace type with its ItemTraceData; both start null.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceInfo
    {
        public EvlavanServoTRACEANALOGTYPE type { get; set; }             //アナログトレース種別
        public ItemTraceData data { get; set; }
    }

}
