/*
 * Ties the shared base grid to the motion grid kind by passing the observable monitor model,
 * E_MonGridType.Motion cast to UInt16, and the Unity container to its constructor.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;
using System;

namespace NorroBex.Modules.Monitor.ViewModels
{
    public class MonMotionGridViewModel : MonBaseGrid, IMonMotionGridViewModel
    {
        public MonMotionGridViewModel(IUnityContainer unityContainer, IObservableMonitorModel observableMonitorModel) :
            base(observableMonitorModel, (UInt16)E_MonGridType.Motion, unityContainer)
        {
        }
    }
}
