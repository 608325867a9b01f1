using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Monitor.DataItem;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Monitor.Events
{
    /// <summary>
    /// モニタ更新通知
    /// </summary>
    internal class MonitorGridUpdatedEvent : PubSubEvent<IDictionary<Tuple<UInt32, UInt16, Int32>, ItemAxisValue>>
    { 
    }
}
