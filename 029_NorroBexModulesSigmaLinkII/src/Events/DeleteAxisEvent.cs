/*
 * Prism pub/sub event whose payload is a single uint value.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.SigmaLinkII.ViewModels;

namespace NorroBex.Modules.SigmaLinkII.Events
{
    public class DeleteAxisEvent:PubSubEvent<uint>
    {
    }
}
