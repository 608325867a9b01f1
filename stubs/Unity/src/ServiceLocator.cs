// Stand-in for Microsoft.Practices.ServiceLocation.ServiceLocator: hands on to CommonServiceLocator
// 2.0.5 (namespace CommonServiceLocator).
using System;

namespace Microsoft.Practices.ServiceLocation
{
    public static class ServiceLocator
    {
        /// <summary>
        /// Typed here as CommonServiceLocator's IServiceLocator, not as
        /// Microsoft.Practices.ServiceLocation.IServiceLocator as in the public library.
        /// </summary>
        public static CommonServiceLocator.IServiceLocator Current
        {
            get { return CommonServiceLocator.ServiceLocator.Current; }
        }

        public static void SetLocatorProvider(Func<CommonServiceLocator.IServiceLocator> newProvider)
        {
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => newProvider());
        }
    }
}
