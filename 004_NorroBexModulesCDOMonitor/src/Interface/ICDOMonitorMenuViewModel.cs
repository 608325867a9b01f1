/*
 * Contract for the menu view model: a write-only monitor model setter, a menu command with its
 * enabled-state item, an open mode, close checks and an out-of-range selection command.
 */
using System;
using System.Security.Permissions;
using NorroBex.Modules.CDOMonitor.DataItem;
using System.Windows.Input;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    public interface ICDOMonitorMenuViewModel : IDisposable
    {
        IObservableCDOMonitorModel ObservableParameterM { set; }
        ICommand MenuCommand { get; set; }
        ItemMenuEnabled MenuEnabled { get; set; }
        int OpenMode { get; set; }
        bool CanClose();

        void Close();
        ICommand SelectOutOfRangeCommand { get; set; }
    }
}
