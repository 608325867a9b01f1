/*
 * Groups two Prism pub-sub event types: one carries a string payload, the other an int.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Parameter.Events
{
    public class ParameterEvens
    {
        public class AddParameterViewerEvent : PubSubEvent<string>
        {
        }
        public class ModeChangeEvents : PubSubEvent<int>
        {
        }             
    }
}
