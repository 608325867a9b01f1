/*
 * Restores the PC network on exit. The constructor resolves IFunctionConnect once. PCNetworkBackup
 * uses it to read the current network data and, when a backup is flagged, the backup adapter
 * record, then shows a modal dialog built from a clone of the temporary setting and the backup.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.Views;

namespace NorroBex.Modules.Connect
{
	public class FunctionPCNetworkBackup : IFunctionPCNetworkBackup
	{
		private readonly IUnityContainer _container;
		private readonly IFunctionConnect _functionConnect;
		private CMAP_NetworkAdapterInfo networkInfo;
		private CMAP_NetworkAdapterInfo networkBackInfo;

		public FunctionPCNetworkBackup(IUnityContainer container)
		{
			_container = container;
			_functionConnect = container.Resolve<IFunctionConnect>();
		}

		/// <summary>
		/// Returns true, allowing exit, unless a backup is flagged and the backup record has IP
		/// info and a non-blank MAC address; in that case the dialog's CanExit decides.
		/// </summary>
		public bool PCNetworkBackup(IUnityContainer container)
		{
			bool bRet = true;
			PCNetworkInfoData pcNetwork = new PCNetworkInfoData();
			_functionConnect.GetPCNetwork(ref pcNetwork);
			if (pcNetwork != null)
			{
				if (pcNetwork.backup)
				{
					networkBackInfo = new CMAP_NetworkAdapterInfo();
					_functionConnect.GetPCNetworkBackup(ref networkBackInfo);
					if (networkBackInfo != null && networkBackInfo.IPInfo != null && !string.IsNullOrWhiteSpace(networkBackInfo.MacAddress))
					{
						networkInfo = new CMAP_NetworkAdapterInfo();
						networkInfo = pcNetwork.temporary.Clone();
						PCNetworkBackupView pcNetworkView = new PCNetworkBackupView(_container, networkInfo, networkBackInfo);
						pcNetworkView.ShowDialog();
						bRet = pcNetworkView.CanExit;
					}
				}
			}

			return bRet;
		}
	}
}
