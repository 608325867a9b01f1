// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions navigation: NavigationParameters,
// NavigationContext, RegionNavigationService): show a view of a region by its class name, reusing
// an instance that accepts it or building a new one through the container, and tell INavigationAware
// views and view models.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    public class NavigationParameters
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>The value of the key, or null.</summary>
        public object this[string key]
        {
            get
            {
                object value;
                return this._values.TryGetValue(key, out value) ? value : null;
            }
        }

        public void Add(string key, object value)
        {
            this._values.Add(key, value);
        }
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, NavigationParameters parameters)
        {
            this.NavigationService = navigationService;
            this.Parameters = parameters;
        }

        public IRegionNavigationService NavigationService { get; private set; }

        public NavigationParameters Parameters { get; private set; }
    }

    public class RegionNavigationService : IRegionNavigationService
    {
        public RegionNavigationService(IRegion region)
        {
            this.Region = region;
        }

        public IRegion Region { get; private set; }

        public void RequestNavigate(string target)
        {
            this.RequestNavigate(target, null);
        }

        /// <summary>
        /// The active views are told they are left; then a view of the region whose class is named
        /// <paramref name="target"/> and that accepts the navigation is activated, or else the object
        /// registered under that name is built, added and activated, and told it is navigated to.
        /// </summary>
        public void RequestNavigate(string target, NavigationParameters navigationParameters)
        {
            var context = new NavigationContext(this, navigationParameters ?? new NavigationParameters());
            foreach (object active in this.Region.ActiveViews.ToList())
            {
                ForEachAware(active, aware => aware.OnNavigatedFrom(context));
            }
            object view = this.Region.Views.FirstOrDefault(v => (v.GetType().Name == target || v.GetType().FullName == target)
                && NavigationAwares(v).All(aware => aware.IsNavigationTarget(context)));
            if (view == null)
            {
                view = ServiceLocator.Current.GetInstance<object>(target);
                this.Region.Add(view);
            }
            this.Region.Activate(view);
            ForEachAware(view, aware => aware.OnNavigatedTo(context));
        }

        private static void ForEachAware(object view, Action<INavigationAware> action)
        {
            foreach (INavigationAware aware in NavigationAwares(view))
            {
                action(aware);
            }
        }

        /// <summary>The view and its view model (DataContext), where they are INavigationAware.</summary>
        private static IEnumerable<INavigationAware> NavigationAwares(object view)
        {
            var element = view as FrameworkElement;
            return new[] { view, element?.DataContext }.OfType<INavigationAware>().Distinct().ToList();
        }
    }
}
