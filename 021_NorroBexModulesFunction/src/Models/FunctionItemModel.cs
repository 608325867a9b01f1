/*
 * Turns an image file name into a WPF ImageSource from the Images/Common folder of this assembly,
 * using a pack URI. A name that cannot be converted gives null instead of an exception.
 */
using System;
using System.Windows.Media;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Function.Models
{
    internal class FunctionItemModel : IDisposable
    {
        public const string assmResName = "NorroBex.Modules.Function";
        public const string assmResImageCommon = ".Images.Common.";

        public const string resImageCommon = "pack://application:,,,/" + assmResName + ";component/" + "Images/Common/{0}";

        readonly IUnityContainer _container;

        bool _disposed = false;

        public FunctionItemModel(IUnityContainer container)
        {
            _container = container;
        }

        public ImageSource GetResourceImageSource(string fileName)
        {
            var converter = new ImageSourceConverter();

            var uri = string.Format(resImageCommon, fileName);

            // Any conversion exception becomes null, so callers must handle a missing image.
            try
            {
                return (ImageSource)converter.ConvertFromString(uri);
            }
            catch (Exception)
            {
                return null;
            }
        }     

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // Only marks the object disposed; nothing is released.
            if (_disposed)
                return;
   
            _disposed = true;
        }

        ~FunctionItemModel()
        {
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
