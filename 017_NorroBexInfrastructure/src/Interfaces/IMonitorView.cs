/*
 * Exposes the settable AvalonDock DockingManager behind a monitor view, plus AllDock, which resets
 * the whole area.
 */
using Xceed.Wpf.AvalonDock;

namespace NorroBex.Infrastructure.Interfaces
{
    public interface IMonitorView
    {
        /// <summary>
        /// 全体領域の再設定
        /// </summary>
        void AllDock();
        /// <summary>
        /// DockingManager
        /// </summary>
        DockingManager MonitorDockingManager { get; set; }
    }
}
