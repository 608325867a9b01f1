/*
 * Prism region adapter for an AvalonDock DockingManager: the region keeps only one active view,
 * matching the manager's single ActiveContent, and all syncing of views into the dock layout is
 * done by DockingManagerSyncBehavior.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using Xceed.Wpf.AvalonDock;

namespace NorroBex
{
    /// <summary>
    /// ドッキングマネージャ用リージョンアダプター
    /// </summary>
    internal class DockingManagerRegionAdapter : RegionAdapterBase<DockingManager>
    {
        public DockingManagerRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override IRegion CreateRegion()
        {
            // A single-active region deactivates the previous view when another is activated.
            return new SingleActiveRegion();
        }

        protected override void Adapt(IRegion region, DockingManager regionTarget)
        {
        }

        protected override void AttachBehaviors(IRegion region, DockingManager regionTarget)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            // Registered under DockingManagerSyncBehavior.BehaviorKey, with the docking manager as
            // host; Adapt stays empty because this behavior does the syncing.
            region.Behaviors.Add(DockingManagerSyncBehavior.BehaviorKey, new DockingManagerSyncBehavior()
            {
                HostControl = regionTarget
            });

            base.AttachBehaviors(region, regionTarget);
        }
    }
}
