/*
 * Declares three delegate types with one shared signature: sender and EventArgs in, a list of
 * UInt32 out.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    public class InterprocessComEvent
    {
        public delegate List<UInt32> CDOMonitorEventHandler(object sender, EventArgs args);
        public delegate List<UInt32> MoniorEventHandler(object sender, EventArgs args);
        public delegate List<UInt32> ParameterEventHandler(object sender, EventArgs args);
    }
}
