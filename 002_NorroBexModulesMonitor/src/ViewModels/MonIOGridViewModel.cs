/*
 * Ties the shared base grid to the IO grid kind by passing the observable monitor model,
 * E_MonGridType.IO cast to UInt16, and the Unity container to its constructor.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;
using System;

namespace NorroBex.Modules.Monitor.ViewModels
{
    public class MonIOGridViewModel : MonBaseGrid, IMonIOGridViewModel
    {
        public MonIOGridViewModel(IUnityContainer unityContainer, IObservableMonitorModel observableMonitorModel) :
            base(observableMonitorModel, (UInt16)E_MonGridType.IO, unityContainer)
        {
        }
    }
}
