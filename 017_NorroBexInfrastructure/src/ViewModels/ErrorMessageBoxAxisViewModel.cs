/*
 * Presents one axis row in an error message box. Setting AxisCompornentId asks the product info
 * service for the axis name, type image path and extended address, then publishes them through
 * bindable properties. The constructor resolves the service from the Unity container, so it must
 * run before the id is set.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.ViewModels
{
	public class ErrorMessageBoxAxisViewModel : BindableBase, IErrorMessageBoxAxisViewModel
	{
		private IUnityContainer container;

		private IProductInfoService productInfoService;

		private string _axisName = "";

		private uint _AxisCompornentId;

		public uint AxisCompornentId
		{
			get
			{
				return _AxisCompornentId;
			}
			set
			{
				_AxisCompornentId = value;
				// Every assignment reloads, even when the id is unchanged.
				Load();
			}
		}

		public string AxisName
		{
			get
			{
				return _axisName;
			}
			set
			{
				SetProperty(ref _axisName, value, "AxisName");
			}
		}

		private string _axisTypeImagePath;
		public string AxisTypeImagePath
		{
			get
			{
				return _axisTypeImagePath;
			}
			set
			{
				SetProperty(ref _axisTypeImagePath, value, "AxisTypeImagePath");
			}
		}

		private string _exAddress = "";
		public string ExAddress
		{
			get
			{
				return _exAddress;
			}
			set
			{
				SetProperty(ref _exAddress, value, "ExAddress");
			}
		}

		public ErrorMessageBoxAxisViewModel(IUnityContainer container)
		{
			this.container = container;
			productInfoService = container.Resolve<IProductInfoService>();
		}

		private void Load()
		{
			string imagePath = "";
			// The name is first requested with the flag set to true; only an empty result leads to
			// a second request with false.
			productInfoService.GetAxisName(_AxisCompornentId, true, ref imagePath);
			if (imagePath == "")
			{
				productInfoService.GetAxisName(_AxisCompornentId, false, ref imagePath);
			}

			AxisName = imagePath;
			string imagePath2 = "";
			productInfoService.GetAxisImagePath(_AxisCompornentId, ref imagePath2);
			AxisTypeImagePath = imagePath2;
			string exAddress = "";
			// When the service returns false, ExAddress keeps its previous value.
			if (productInfoService.GetExAddress(_AxisCompornentId, ref exAddress))
			{
				ExAddress = exAddress;
			}
		}
	}
}
