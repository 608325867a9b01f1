/*
 * Prism module whose initialization registers the connect offline view models and the PC network
 * restore function with the Unity container. Each view model is registered as a container
 * singleton under its concrete type, and then its interface is mapped to that type, so both
 * resolve to one shared instance.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.ViewModels;

namespace NorroBex.Modules.Connect
{
	public class ConnectModule : IModule
	{
		private readonly IRegionManager regionManager;
		private readonly IUnityContainer _container;
		public ConnectModule(IUnityContainer container, IRegionManager regionManager)
		{
			this.regionManager = regionManager;
			_container = container;
		}

		/// <summary>
		/// Only registers types with the container; no view is added to a region here.
		/// </summary>
		public void Initialize()
		{
			_container.RegisterType<ConnectOfflineViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IConnectOfflineViewModel, ConnectOfflineViewModel>();
			_container.RegisterType<SubOfflineSelectServoViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IConnectOfflineSelectServoViewModel, SubOfflineSelectServoViewModel>();
			_container.RegisterType<SubOfflineSelectDetailViewModel>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IConnectOfflineSelectDetailViewModel, SubOfflineSelectDetailViewModel>();
			// 終了時のPCネットワーク復元（シェルの終了確認から呼ぶ）
			_container.RegisterType<IFunctionPCNetworkBackup, FunctionPCNetworkBackup>(new ContainerControlledLifetimeManager());
		}
	}
}
