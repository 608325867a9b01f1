/*
 * Pairs an I/O trace type with its ItemTraceData; both start null.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceIoInfo
    {
        public EvlavanServoTRACEIOTYPE type { get; set; }     //I/Oトレース種別
        public ItemTraceData data { get; set; }
    }
}
