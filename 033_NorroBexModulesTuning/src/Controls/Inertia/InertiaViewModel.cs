/*
 * Declares an empty view model class that holds no state and whose constructor does nothing.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Serialization;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.Controls.Inertia
{
    class InertiaViewModel
    {
        /// <summary>
        /// Parameterless and empty, so a new instance carries no data.
        /// </summary>
        public InertiaViewModel()
        {
        }
    }
}
