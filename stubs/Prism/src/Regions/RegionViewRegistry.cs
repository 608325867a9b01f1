// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions.RegionViewRegistry): which view types go
// into which region name; the views are built by the container when a region asks for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.Regions
{
    public class ViewRegisteredEventArgs : EventArgs
    {
        public ViewRegisteredEventArgs(string regionName, Func<object> getViewDelegate)
        {
            this.RegionName = regionName;
            this.GetView = getViewDelegate;
        }

        public string RegionName { get; private set; }

        public Func<object> GetView { get; private set; }
    }

    public class RegionViewRegistry : IRegionViewRegistry
    {
        private readonly IUnityContainer _container;
        private readonly List<KeyValuePair<string, Type>> _registrations = new List<KeyValuePair<string, Type>>();

        // ContentRegistered handlers are held weakly, so a region that is gone is not kept alive by it.
        private readonly List<KeyValuePair<WeakReference, MethodInfo>> _handlers = new List<KeyValuePair<WeakReference, MethodInfo>>();

        public RegionViewRegistry(IUnityContainer container)
        {
            this._container = container;
        }

        public event EventHandler<ViewRegisteredEventArgs> ContentRegistered
        {
            // A static handler has a null Target, so this stub drops it at the next registration
            // and never calls it; Prism keeps static handlers and calls them.
            add { this._handlers.Add(new KeyValuePair<WeakReference, MethodInfo>(new WeakReference(value.Target), value.Method)); }
            remove { this._handlers.RemoveAll(h => h.Key.Target == value.Target && h.Value == value.Method); }
        }

        public IEnumerable<object> GetContents(string regionName)
        {
            return this._registrations.Where(r => r.Key == regionName).Select(r => this._container.Resolve(r.Value)).ToList();
        }

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            this._registrations.Add(new KeyValuePair<string, Type>(regionName, viewType));
            var args = new ViewRegisteredEventArgs(regionName, () => this._container.Resolve(viewType));
            this._handlers.RemoveAll(h => h.Key.Target == null);
            // An exception from a handler leaves this method as thrown; Prism wraps it in a
            // ViewRegistrationException.
            foreach (var handler in this._handlers.ToList())
            {
                object target = handler.Key.Target;
                if (target != null)
                {
                    ((EventHandler<ViewRegisteredEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<ViewRegisteredEventArgs>), target, handler.Value))(this, args);
                }
            }
        }
    }
}
