using System;

using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.LifeAssessment.Events
{
    /// <summary>
    /// This class only groups the module's two events. Both are published on the per-instance
    /// aggregator.
    /// </summary>
    internal class LifeAssessmentEvents
    {
        /// <summary>
        /// Event of life assessment monitor data request.
        /// </summary>
        internal class LifeAssessmentGetValueRequestEvent : PubSubEvent<bool>
        {
        }

        /// <summary>
        /// Event of life assessment monitor data update.
        /// </summary>
        internal class LifeAssessmentUpdateRequestEvent : PubSubEvent<Tuple<bool, EvlavanServoLIFEASSESSMENT_INFO>>
        {
        }
    }
}
