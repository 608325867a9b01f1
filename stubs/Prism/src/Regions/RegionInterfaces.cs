// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions): the region interfaces in the form the
// code and the stand-in's own classes call them.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        /// <summary>A new, empty region manager for a scope of its own.</summary>
        IRegionManager CreateRegionManager();

        /// <summary>Every region named <paramref name="regionName"/>, now or later, gets a view of this type.</summary>
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

        /// <summary>Shows the view named <paramref name="source"/> (its class name) in the region.</summary>
        void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>Throws KeyNotFoundException for a name the manager does not hold.</summary>
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }

    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }

    public interface IRegion
    {
        string Name { get; set; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        /// <summary>The manager the region is held by; the code may point it elsewhere for a while.</summary>
        IRegionManager RegionManager { get; set; }

        IRegionBehaviorCollection Behaviors { get; }

        IRegionNavigationService NavigationService { get; }

        IRegionManager Add(object view);

        /// <summary>Adds the view; with <paramref name="createRegionManagerScope"/> the view gets a new region manager, which is returned.</summary>
        IRegionManager Add(object view, string viewName, bool createRegionManagerScope);

        void Remove(object view);

        void Activate(object view);

        void Deactivate(object view);
    }

    public interface IRegionAdapter
    {
        IRegion Initialize(object regionTarget, string regionName);
    }

    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }

    public interface IRegionBehaviorCollection
    {
        /// <summary>Attaches the behavior to the region at once.</summary>
        void Add(string key, IRegionBehavior regionBehavior);

        bool ContainsKey(string key);
    }

    public interface IRegionBehaviorFactory : IEnumerable<string>
    {
        void AddIfMissing(string behaviorKey, Type behaviorType);

        IRegionBehavior CreateFromKey(string key);
    }

    public interface IRegionViewRegistry
    {
        event EventHandler<ViewRegisteredEventArgs> ContentRegistered;

        IEnumerable<object> GetContents(string regionName);

        void RegisterViewWithRegion(string regionName, Type viewType);
    }

    public interface IRegionNavigationService
    {
        IRegion Region { get; }

        void RequestNavigate(string target);

        void RequestNavigate(string target, NavigationParameters navigationParameters);
    }

    /// <summary>A view or view model told about navigation to and from it.</summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        /// <summary>True when this existing instance is to be shown, false when a new one is to be made.</summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }
}
