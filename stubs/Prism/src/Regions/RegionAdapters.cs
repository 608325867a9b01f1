// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions.RegionAdapterBase<T>, RegionAdapterMappings,
// ContentControlRegionAdapter, ItemsControlRegionAdapter): make a region for a host control and tie
// the two together.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions.Behaviors;

namespace Microsoft.Practices.Prism.Regions
{
    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            this.RegionBehaviorFactory = regionBehaviorFactory;
        }

        protected IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

        public IRegion Initialize(T regionTarget, string regionName)
        {
            IRegion region = this.CreateRegion();
            region.Name = regionName;
            this.Adapt(region, regionTarget);
            this.AttachBehaviors(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            return this.Initialize((T)regionTarget, regionName);
        }

        protected abstract IRegion CreateRegion();

        protected abstract void Adapt(IRegion region, T regionTarget);

        /// <summary>Adds the default behaviors of the factory (host-aware ones get the host) that the region lacks.</summary>
        protected virtual void AttachBehaviors(IRegion region, T regionTarget)
        {
            foreach (string key in this.RegionBehaviorFactory.Where(k => !region.Behaviors.ContainsKey(k)))
            {
                IRegionBehavior behavior = this.RegionBehaviorFactory.CreateFromKey(key);
                var hostAware = behavior as IHostAwareRegionBehavior;
                if (hostAware != null)
                {
                    hostAware.HostControl = regionTarget as DependencyObject;
                }
                region.Behaviors.Add(key, behavior);
            }
        }
    }

    public class RegionAdapterMappings
    {
        private readonly Dictionary<Type, IRegionAdapter> _mappings = new Dictionary<Type, IRegionAdapter>();

        public void RegisterMapping(Type controlType, IRegionAdapter adapter)
        {
            this._mappings.Add(controlType, adapter);
        }

        /// <summary>The adapter of the type or of its nearest base type.</summary>
        public IRegionAdapter GetMapping(Type controlType)
        {
            for (Type type = controlType; type != null; type = type.BaseType)
            {
                IRegionAdapter adapter;
                if (this._mappings.TryGetValue(type, out adapter))
                {
                    return adapter;
                }
            }
            throw new KeyNotFoundException("No region adapter is registered for " + controlType.FullName + ".");
        }
    }

    /// <summary>Shows the region's one active view as the content; the first view added becomes active.</summary>
    public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }

        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            region.ActiveViews.CollectionChanged += (sender, e) => regionTarget.Content = region.ActiveViews.FirstOrDefault();
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (!region.ActiveViews.Any() && region.Views.Any())
                {
                    region.Activate(region.Views.First());
                }
            };
        }
    }

    /// <summary>Shows every view of the region as the items.</summary>
    public class ItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        public ItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override IRegion CreateRegion()
        {
            return new AllActiveRegion();
        }

        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            regionTarget.ItemsSource = region.Views;
        }
    }
}
