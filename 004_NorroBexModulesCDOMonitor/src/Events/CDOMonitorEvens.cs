/*
 * Declares two Prism pub-sub events nested in one class: one carries a string, the other an int.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.Events
{
    public class CDOMonitorEvens
    {
        public class AddCDOMonitorViewerEvent : PubSubEvent<string> { }
        public class ModeChangeEvents : PubSubEvent<int> { }
    }
}
