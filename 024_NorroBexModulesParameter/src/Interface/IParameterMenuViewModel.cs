/*
 * Declares a disposable menu view-model contract. Its MenuCommand is a plain ICommand, and it also
 * exposes menu-enabled state, OpenMode, CanClose/Close and SetInitializeButton for a component id.
 */
using System;
using System.Windows.Input;
using NorroBex.Modules.Parameter.DataItem;
using Microsoft.Practices.Prism.Commands;

namespace NorroBex.Modules.Parameter.Interface
{
    public interface IParameterMenuViewModel : IDisposable
    {
        IObservableParameterModel ObservableParameterM { set; }

        ICommand MenuCommand { get; set; }
        ItemMenuEnabled MenuEnabled { get; set; }
        int OpenMode { get; set; }

        bool CanClose();
        void Close();
        ICommand SelectOutOfRangeCommand { get; set; }

        void SetInitializeButton(uint componentId);
    }
}
