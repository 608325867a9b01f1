/*
 * Exposes the workspace's list of servo views.
 */
using System.Collections.Generic;

namespace NorroBex.Modules.Workspace.Interfaces
{
    public interface IWorkspaceViewModel
    {
        List<IWorkspaceServoView> Items { get; set; }
    }
}
