/*
 * Contract for the assistant menu view model: it accepts a write-only parameter model and exposes
 * the menu command, menu visibility, open mode and servo name, plus close checks and disposal.
 */
using System;
using NorroBex.Modules.Assistant.DataItem;
using NorroBex.Modules.Assistant.ViewModels;
using NorroBex.Modules.Parameter.Interface;
using System.Windows.Input;

namespace NorroBex.Modules.Assistant.Interface
{
    public interface IAssistantMenuViewModel : IDisposable
    {
        IObservableParameterModel ObservableParameterM { set; }
        ICommand MenuCommand { get; set; }
        AssistantItemMenuEnabled MenuEnabled { get; set; }

        int OpenMode { get; set; }
        string ServoName { get; set; }

        bool CanClose();
        void Close();
    }
}
