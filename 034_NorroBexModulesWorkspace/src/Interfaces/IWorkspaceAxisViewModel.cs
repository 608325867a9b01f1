/*
 * Defines what an axis view model offers: its component ID, display flags and status values, a
 * status-change event, and Dispose for releasing it.
 */
using System;
using NorroBex.Modules.Workspace.Models;

namespace NorroBex.Modules.Workspace.Interfaces
{
    public interface IWorkspaceAxisViewModel
    {
        uint AxisCompornentId { get; set; }
        bool IsPnlCommandFlag { get; set; }
        bool StatusDisp { get; set; }
        WorkspaceAxisModel.Status TmpStatus { get; set; }
        WorkspaceServoModel.Status ForegroundConvertStatus { get; set; }

        event EventHandler StatusChangeEvent;

        void Dispose();

        bool DispAlarmClearFlag { get; set; }
    }
}
