// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions.Behaviors: IHostAwareRegionBehavior,
// AutoPopulateRegionBehavior): a behavior that is handed the host control, and the default behavior
// that fills a region with the views registered for its name.
using System.Windows;

namespace Microsoft.Practices.Prism.Regions.Behaviors
{
    public interface IHostAwareRegionBehavior : IRegionBehavior
    {
        DependencyObject HostControl { get; set; }
    }

    public class AutoPopulateRegionBehavior : RegionBehavior
    {
        public const string BehaviorKey = "AutoPopulate";

        private readonly IRegionViewRegistry _regionViewRegistry;

        public AutoPopulateRegionBehavior(IRegionViewRegistry regionViewRegistry)
        {
            this._regionViewRegistry = regionViewRegistry;
        }

        /// <summary>Adds the views already registered for the region's name, then each one registered later.</summary>
        protected override void OnAttach()
        {
            foreach (object view in this._regionViewRegistry.GetContents(this.Region.Name))
            {
                this.AddView(view);
            }
            this._regionViewRegistry.ContentRegistered += this.OnContentRegistered;
        }

        private void OnContentRegistered(object sender, ViewRegisteredEventArgs e)
        {
            if (e.RegionName == this.Region.Name)
            {
                this.AddView(e.GetView());
            }
        }

        private void AddView(object view)
        {
            if (!this.Region.Views.Contains(view))
            {
                this.Region.Add(view);
            }
        }
    }
}
