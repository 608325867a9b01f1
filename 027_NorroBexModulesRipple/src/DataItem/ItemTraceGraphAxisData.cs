/*
 * Holds a range, a scroll position and ComboIdx for one chart axis.
 */
namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceGraphAxisData
    {
        public ItemTraceGraphAxisData() : base() { }
        public double dRange { get; set; }
        public double lScrollPos { get; set; }
        public int ComboIdx { get; set; }
    }
}
