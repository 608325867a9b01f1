/*
 * Declares a Prism pub/sub event whose payload is a uint.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Tuning.Events
{
    public class DeleteAjstAxisEvent : PubSubEvent<uint>
    {
    }
}
