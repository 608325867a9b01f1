/*
 * Prism region adapter for a Popup host: every view in the region stays active, Adapt does
 * nothing, and the PopupOpenBehavior attached under key "PopupOpen", with the popup as host,
 * handles opening.
 */
using Microsoft.Practices.Prism.Regions;
using NorroBex.Behaviors;
using System;
using System.Windows.Controls.Primitives;

namespace NorroBex
{
    /// <summary>
    /// エクスプローラーメニュー用リージョンアダプター
    /// </summary>
    internal class PopupRegionAdapter : RegionAdapterBase<Popup>
    {
        public PopupRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }

        protected override void Adapt(IRegion region, Popup regionTarget)
        {
        }

        protected override void AttachBehaviors(IRegion region, Popup regionTarget)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            // Added before the base behaviors, with the target popup as host control, after the
            // region is checked for null.
            region.Behaviors.Add("PopupOpen", new PopupOpenBehavior()
            {
                HostControl = regionTarget
            });

            base.AttachBehaviors(region, regionTarget);
        }
    }
}
