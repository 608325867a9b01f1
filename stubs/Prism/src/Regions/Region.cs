// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions.Region, AllActiveRegion,
// SingleActiveRegion): the views of a region host and which of them are active.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    public class Region : IRegion
    {
        private readonly ObservableCollection<object> _views = new ObservableCollection<object>();
        private readonly ObservableCollection<object> _activeViews = new ObservableCollection<object>();

        public Region()
        {
            this.Views = new ViewsCollection(this._views);
            this.ActiveViews = new ViewsCollection(this._activeViews);
            this.Behaviors = new RegionBehaviorCollection(this);
            this.NavigationService = new RegionNavigationService(this);
        }

        public string Name { get; set; }

        public IViewsCollection Views { get; private set; }

        public IViewsCollection ActiveViews { get; private set; }

        public IRegionManager RegionManager { get; set; }

        public IRegionBehaviorCollection Behaviors { get; private set; }

        public IRegionNavigationService NavigationService { get; private set; }

        public IRegionManager Add(object view)
        {
            return this.Add(view, null, false);
        }

        /// <summary>The view name is not kept: nothing looks views up by it.</summary>
        public virtual IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            if (this._views.Contains(view))
            {
                throw new InvalidOperationException("The view is already in the region.");
            }
            IRegionManager manager = createRegionManagerScope ? this.RegionManager.CreateRegionManager() : this.RegionManager;
            // Region hosts inside the view find their manager on the view.
            var element = view as DependencyObject;
            if (element != null && manager != null)
            {
                Regions.RegionManager.SetRegionManager(element, manager);
            }
            this._views.Add(view);
            return manager;
        }

        public virtual void Remove(object view)
        {
            if (!this._views.Contains(view))
            {
                throw new ArgumentException("The view is not in the region.", "view");
            }
            this._views.Remove(view);
            if (this._activeViews.Remove(view))
            {
                SetIsActive(view, false);
            }
        }

        public virtual void Activate(object view)
        {
            if (!this._views.Contains(view))
            {
                throw new ArgumentException("The view is not in the region.", "view");
            }
            if (!this._activeViews.Contains(view))
            {
                this._activeViews.Add(view);
                SetIsActive(view, true);
            }
        }

        public virtual void Deactivate(object view)
        {
            if (this._activeViews.Remove(view))
            {
                SetIsActive(view, false);
            }
        }

        /// <summary>Tells an IActiveAware view, and an IActiveAware view model behind it, whether it is active.</summary>
        private static void SetIsActive(object view, bool isActive)
        {
            var element = view as FrameworkElement;
            foreach (IActiveAware aware in new[] { view, element?.DataContext }.OfType<IActiveAware>().Distinct())
            {
                aware.IsActive = isActive;
            }
        }

        private sealed class ViewsCollection : ReadOnlyObservableCollection<object>, IViewsCollection
        {
            public ViewsCollection(ObservableCollection<object> list)
                : base(list)
            {
            }
        }
    }

    /// <summary>Every view in the region is active; views cannot be deactivated.</summary>
    public class AllActiveRegion : Region
    {
        public override IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            IRegionManager manager = base.Add(view, viewName, createRegionManagerScope);
            this.Activate(view);
            return manager;
        }

        public override void Deactivate(object view)
        {
            throw new InvalidOperationException("Views in an AllActiveRegion cannot be deactivated.");
        }
    }

    /// <summary>At most one view is active: activating one deactivates the other.</summary>
    public class SingleActiveRegion : Region
    {
        public override void Activate(object view)
        {
            foreach (object active in this.ActiveViews.Where(v => v != view).ToList())
            {
                this.Deactivate(active);
            }
            base.Activate(view);
        }
    }

    internal sealed class RegionBehaviorCollection : IRegionBehaviorCollection
    {
        private readonly IRegion _region;
        private readonly Dictionary<string, IRegionBehavior> _behaviors = new Dictionary<string, IRegionBehavior>();

        public RegionBehaviorCollection(IRegion region)
        {
            this._region = region;
        }

        public void Add(string key, IRegionBehavior regionBehavior)
        {
            this._behaviors.Add(key, regionBehavior);
            regionBehavior.Region = this._region;
            regionBehavior.Attach();
        }

        public bool ContainsKey(string key)
        {
            return this._behaviors.ContainsKey(key);
        }
    }
}
