/*
 * Prism event requesting data for a component ID and category ID.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using System;

namespace NorroBex.Modules.Monitor.Events
{
    internal class MonitorGridGetDataEvent : PubSubEvent<Tuple<UInt32, UInt16>>
    {
    }
}
