// Stand-in for Unity 3 (Microsoft.Practices.Unity.IUnityContainer): the container interface in the
// form the code calls; the generic forms are the extension methods in UnityContainerExtensions.
using System;

namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer
    {
        /// <summary>Maps <paramref name="from"/> (null: <paramref name="to"/> itself) to <paramref name="to"/>.</summary>
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager);

        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetimeManager);

        /// <summary>Builds or looks up the object; unregistered concrete classes are built by constructor injection.</summary>
        object Resolve(Type t, string name);

        bool IsRegistered(Type t, string name);
    }
}
