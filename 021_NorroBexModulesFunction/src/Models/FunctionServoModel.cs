/*
 * Wraps one servo component id and answers display queries about it through the product info
 * service, substituting a fallback value when a lookup reports failure. The interprocess service
 * only decides whether the name gets the display index as a prefix. Dispose only marks the object
 * disposed.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Function.Models
{
    class FunctionServoModel 
    {
        private readonly IUnityContainer _container;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// This id is the key for every lookup in this class.
        /// </summary>
        public UInt32 CompornentId;

        public FunctionServoModel(IUnityContainer container, UInt32 servoCompornentId)
        {
            _container = container;
            _productInfoService = container.Resolve<IProductInfoService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            CompornentId = servoCompornentId;
        }

        public string GetServoName()
        {
            string servoName = "";
            string servoIndexStr = "";
            // A failed index lookup leaves an empty index, so in PLUS_CTRL mode the name then
            // begins with "-".
            if(!_productInfoService.GetDispServoIndex(CompornentId, ref servoIndexStr, false))
            {
                servoIndexStr = "";
            }
            // Falls back to a fixed text when the lookup fails, so the else branch below runs only
            // when the service succeeds but returns an empty name.
            if(!_productInfoService.GetServoName(CompornentId, ref servoName))
            {
                servoName = "Unknown servo name";
            }
            if (_interprocComService.AppExecMode == AppExecMode.PLUS_CTRL)
            {
                if (!string.IsNullOrEmpty(servoName))
                {
                    // For example, index "3" and name "Axis" give "3-Axis".
                    servoName = servoIndexStr + "-" + servoName;
                }
                else
                {
                    servoName = servoIndexStr;
                }
            }
            return servoName;
        }

        public string GetStationNo()
        {
            string stationNo = "";
            if(!_productInfoService.GetStationNo(CompornentId, ref stationNo))
            {
                stationNo = "";
            }
            return stationNo;
        }

        public ComponentInfo.DeviceTypeNum GetComType()
        {
            var comType = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
            // A failed lookup always yields DEVICE_NONE, whatever the service wrote into the ref
            // value.
            if(!_productInfoService.GetComType(CompornentId, ref comType))
            {
                comType = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
            }
            return comType;
        }
        public string GetImagePath()
        {
            string nortonImagePath = "";
            // The success flag is ignored, so the result is whatever the service left in a string
            // that started empty.
            _productInfoService.GetServoImagePath(CompornentId, ref nortonImagePath);
            return nortonImagePath;
        }

        public string GetComTypeImagePath()
        {
            string combornentImagePath = "";
            _productInfoService.GetComTypeImagePath(CompornentId, ref combornentImagePath);
            return combornentImagePath;
        }

		#region IDisposableインターフェースメンバ
		private bool _disposed = false;

		/// <summary>
		/// Only records the disposal; no fields are released.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (_disposed)
			{
				return;
			}
			_disposed = true;


		}

		//アンマネージリソース解放用のデストラクタを定義する。
		~FunctionServoModel()
		{
			// パブリックでないDisposeメソッドから、Protectedなオーバーロードされたバージョンを呼ぶ
			Dispose(false);
		}

		// Implement IDisposable.
		// パブリックなDisposeメソッドを作る。
		public void Dispose()
		{
			Dispose(true);
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
		#endregion

	}
}
