// Stand-in for Unity 3 (Microsoft.Practices.Unity.UnityContainer): a thin wrapper that hands every
// call on to the Unity 5 container (package Unity 5.11.10, namespace Unity).
using System;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer : IUnityContainer
    {
        private readonly global::Unity.IUnityContainer _inner = new global::Unity.UnityContainer();

        public UnityContainer()
        {
            // Classes that take IUnityContainer in their constructor get this wrapper.
            this._inner.RegisterInstance(typeof(IUnityContainer), null, this, null);
        }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager)
        {
            this._inner.RegisterType(from ?? to, to, name, (global::Unity.Lifetime.ITypeLifetimeManager)lifetimeManager?.Inner);
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetimeManager)
        {
            this._inner.RegisterInstance(t, name, instance, (global::Unity.Lifetime.IInstanceLifetimeManager)lifetimeManager?.Inner);
            return this;
        }

        public object Resolve(Type t, string name)
        {
            return this._inner.Resolve(t, name);
        }

        public bool IsRegistered(Type t, string name)
        {
            return this._inner.IsRegistered(t, name);
        }
    }
}
