/*
 * Contract for a disposable category view model. It receives a monitor model through a write-only
 * setter, exposes update and selection commands, refreshes categories on demand, and offers a
 * close check alongside Close.
 */
using System;
using NorroBex.Modules.CDOMonitor.DataItem;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    public interface ICDOMonitorCategoryViewModel : IDisposable
    {
        IObservableCDOMonitorModel ObservableParameterM { set; }

        DelegateCommand CategoryUpdateCommand { get; set; }

        ICommand CategorySelectedCommand { get; set; }

        ICommand ClassSelectedCommand { get; set; }

        ICommand ChoiceSelectedCommand { get; set; }

        void UpdateCategory();

        int OpenMode { get; set; }
        bool CanClose();
        void Close();
    }
}
