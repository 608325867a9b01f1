/*
 * Nests a Prism pub/sub end-of-scheduler event with an object payload.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Tuning.Events
{
    public class SchedulerEvents
    {
        public class SchedulerEndEvent : PubSubEvent<object>
        {
        }
    }
}
