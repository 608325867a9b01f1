/*
 * Defines what a servo view model offers: its component ID, display flag, status, an alarm-change
 * event, and Dispose.
 */
using System;
using NorroBex.Modules.Workspace.Models;

namespace NorroBex.Modules.Workspace.Interfaces
{
    public interface IWorkspaceServoViewModel
    {
        uint ServoCompornentId { get; set; }
        bool StatusDisp { get; set; }
        WorkspaceServoModel.Status Status { get; set; }

        event EventHandler AlarmChangeEvent;

        void Dispose();
    }
}
