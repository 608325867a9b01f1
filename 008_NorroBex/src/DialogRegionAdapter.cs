/*
 * Prism region adapter for Window hosts: every view in the region is active at once, Adapt does
 * nothing, and the attached DialogActivationBehavior, with the window as its host, handles how
 * views appear.
 */
using Microsoft.Practices.Prism.Regions;
using NorroBex.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex
{
    /// <summary>
    /// ダイアログ用リージョンアダプター
    /// </summary>
    internal class DialogRegionAdapter : RegionAdapterBase<Window>
    {
        public DialogRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }

        protected override void Adapt(IRegion region, Window regionTarget)
        {
        }

        protected override void AttachBehaviors(IRegion region, Window regionTarget)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            // Registered under the fixed key "DialogActivation" before the base behaviors, with
            // the target window as host control.
            region.Behaviors.Add("DialogActivation", new DialogActivationBehavior()
            {
                HostControl = regionTarget
            });

            base.AttachBehaviors(region, regionTarget);
        }
    }
}
