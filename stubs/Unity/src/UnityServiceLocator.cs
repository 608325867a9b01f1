// Stand-in for Unity 3 (Microsoft.Practices.Unity.UnityServiceLocator): lets the service locator
// (CommonServiceLocator 2.0.5) look objects up in the container.
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Microsoft.Practices.Unity
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocator(IUnityContainer container)
        {
            this._container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return this._container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            // Throws here, unlike Unity's UnityServiceLocator, which resolves every registration
            // of the type.
            throw new NotSupportedException();
        }
    }
}
