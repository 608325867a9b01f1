// Stand-in for Prism 5 (Microsoft.Practices.Prism.Regions.RegionBehavior, RegionBehaviorFactory):
// behaviors attached to a region, and the default ones every adapted region gets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;

namespace Microsoft.Practices.Prism.Regions
{
    public abstract class RegionBehavior : IRegionBehavior
    {
        public IRegion Region { get; set; }

        public void Attach()
        {
            this.OnAttach();
        }

        protected abstract void OnAttach();
    }

    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly IUnityContainer _container;
        private readonly List<KeyValuePair<string, Type>> _behaviors = new List<KeyValuePair<string, Type>>();

        public RegionBehaviorFactory(IUnityContainer container)
        {
            this._container = container;
        }

        public void AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (!this._behaviors.Any(b => b.Key == behaviorKey))
            {
                this._behaviors.Add(new KeyValuePair<string, Type>(behaviorKey, behaviorType));
            }
        }

        /// <summary>A new behavior of the key's type, built by the container.</summary>
        public IRegionBehavior CreateFromKey(string key)
        {
            return (IRegionBehavior)this._container.Resolve(this._behaviors.First(b => b.Key == key).Value);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return this._behaviors.Select(b => b.Key).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
