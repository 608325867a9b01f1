/*
 * Answers name, image, address and motor-type queries for one axis component id by calling the
 * product info service with that id. The services are resolved from the Unity container in the
 * constructor. A failed lookup gives an empty string instead of an error, and Dispose only sets a
 * flag.
 */
using System;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Function.Models
{
    internal class FunctionAxisModel : IDisposable
    {
        readonly IUnityContainer _container;
        readonly IProductInfoService _productInfoService;
        readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// The id passed to every query. It is a public field, so reassigning it redirects later
        /// queries.
        /// </summary>
        public UInt32 AxisCompornentId;

        bool _disposed = false;

        public FunctionAxisModel(IUnityContainer container, UInt32 axisCompornentId)
        {
            _container = container;
            _productInfoService = _container.Resolve<IProductInfoService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            this.AxisCompornentId = axisCompornentId;
        }

        // 個別軸名称の取得
        public string GetAxisName(bool isOnline)
        {
            string name = "";

            // When the service returns false, the result is forced to "" whatever it left in name.
            if(false == _productInfoService.GetAxisName(this.AxisCompornentId, isOnline, ref name) )
            {
                name = "";
            }

            return name;
        }
        // 軸画像の名称の取得
        public string GetAxisImagePath()
        {
            string path = "";

            // The service's result is not checked, so the path is whatever the service left, or ""
            // if it never wrote one.
            _productInfoService.GetAxisImagePath(this.AxisCompornentId, ref path);

            return path;
        }    

        // 拡張アドレスの取得
        public string GetExAddress()
        {
            string address = "";

            if(false == _productInfoService.GetExAddress(this.AxisCompornentId, ref address) )
            {
                address = "";
            }

            return address;
        }

        // 表示用・拡張アドレスの取得
        public string GetDispExAddress()
        {
            string address = "";

            if(false == _productInfoService.GetDispExAddress(this.AxisCompornentId, ref address) )
            {
                address = "";
            }

            return address;
        }

        public string GetMotorTypeNM()
        {
            // The motor type depends on the current execution mode from the interprocess service
            // as well as the axis.
            return _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, this.AxisCompornentId);
        }    

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing; there are no resources to release.
            if (_disposed)
                return;
   
            _disposed = true;
        }

        ~FunctionAxisModel()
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
