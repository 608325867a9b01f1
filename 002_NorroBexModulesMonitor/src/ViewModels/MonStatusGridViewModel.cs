/*
 * Ties the shared base grid to the status grid kind by passing the observable monitor model,
 * E_MonGridType.Status cast to UInt16, and the Unity container to its constructor, adding no
 * behaviour of its own.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;
using System;

namespace NorroBex.Modules.Monitor.ViewModels
{
    public class MonStatusGridViewModel : MonBaseGrid, IMonStatusGridViewModel
    {
        public MonStatusGridViewModel(IUnityContainer unityContainer, IObservableMonitorModel observableMonitorModel) :
            base(observableMonitorModel, (UInt16)E_MonGridType.Status, unityContainer)
        {
        }
    }
}
