// Stand-in for Unity 3 (Microsoft.Practices.Unity.UnityContainerExtensions): the generic and short
// forms of RegisterType/RegisterInstance/Resolve/IsRegistered, mapped to the IUnityContainer members.
using System;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<T>(this IUnityContainer container, LifetimeManager lifetimeManager)
        {
            return container.RegisterType(null, typeof(T), null, lifetimeManager);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, null);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), name, null);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager);
        }

        public static IUnityContainer RegisterInstance<T>(this IUnityContainer container, T instance)
        {
            return container.RegisterInstance(typeof(T), null, instance, new ContainerControlledLifetimeManager());
        }

        public static T Resolve<T>(this IUnityContainer container)
        {
            return (T)container.Resolve(typeof(T), null);
        }

        public static object Resolve(this IUnityContainer container, Type t)
        {
            return container.Resolve(t, null);
        }

        public static bool IsRegistered(this IUnityContainer container, Type t)
        {
            return container.IsRegistered(t, null);
        }
    }
}
