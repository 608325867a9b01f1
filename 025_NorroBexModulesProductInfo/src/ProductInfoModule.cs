/*
 * Prism module that plugs the product-info views and view models into the application. The
 * constructor ties the grid view to its named region. Initialize then maps each view-model and
 * model interface to its concrete class in the Unity container, so resolving an interface yields a
 * new instance by Unity's default lifetime.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.Models;
using NorroBex.Modules.ProductInfo.ViewModels;
using NorroBex.Modules.ProductInfo.Views;

namespace NorroBex.Modules.ProductInfo
{
	internal class ProductInfoModule : IModule
	{
		private readonly IUnityContainer _container;
		private readonly IRegionManager _regionManager;

		public ProductInfoModule(IUnityContainer container, IRegionManager regionManager)
		{
			_container = container;
			_regionManager = regionManager;

			// Prism creates ProductInfoGridView when a region with exactly this name appears, so
			// the string must match that region's name.
			_regionManager.RegisterViewWithRegion("ProductInfoGridViewRegion", typeof(ProductInfoGridView));
		}

		public void Initialize()
		{
			_container.RegisterType<IProductInfoViewModel, ProductInfoViewModel>();
			_container.RegisterType<IProductInfoGridViewModel, ProductInfoGridViewModel>();
			_container.RegisterType<IProductInfoQRCodeViewModel, ProductInfoQRCodeViewModel>();
			_container.RegisterType<IObservableProductInfoModel, ObservableProductInfoModel>();
		}
	}
}
