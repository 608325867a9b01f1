/*
 * Declares a nested Prism pub-sub event whose payload is one string.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.TableEdit.Events
{
    public class TableEditEvents
    {
        public class AddTableEditViewerEvent : PubSubEvent<string> {}
    }
}
