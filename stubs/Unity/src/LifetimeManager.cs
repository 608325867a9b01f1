// Stand-in for Unity 3 (Microsoft.Practices.Unity.LifetimeManager, ContainerControlledLifetimeManager):
// each one hands on to a Unity 5 lifetime manager made for the one registration it is given to.
namespace Microsoft.Practices.Unity
{
    public abstract class LifetimeManager
    {
        private global::Unity.Lifetime.LifetimeManager _inner;

        internal global::Unity.Lifetime.LifetimeManager Inner
        {
            get { return this._inner ?? (this._inner = this.CreateInner()); }
        }

        protected abstract global::Unity.Lifetime.LifetimeManager CreateInner();
    }

    /// <summary>One instance per container (a singleton), made on first resolve.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        protected override global::Unity.Lifetime.LifetimeManager CreateInner()
        {
            return new global::Unity.Lifetime.ContainerControlledLifetimeManager();
        }
    }
}
