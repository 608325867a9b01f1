/*
 * Static helpers shared by the connect screens: one formats an adapter for display, and the others
 * switch the PC network and report errors to the user. ChangePCNetwork reads the current PC
 * network data and validates it with CheckPCNetwork. It then applies the PC-side IP and reports
 * either failure through DispErrorMsg, using strings from the module's resources.
 */
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Forms;

namespace NorroBex.Modules.Connect
{
	internal static class ConnectModuleCommon
	{
		public static readonly string UNKOWN_PREFIX = " ? ";
		public static readonly string NETWORKADAPTER_FORMAT = "{0}{1}:{2}";
		public static readonly string NETWORKADAPTER_FORMAT_ONLYFRIENDLY = "{0}{1}";
		private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

		/// <summary>
		/// Prefixes UNKOWN_PREFIX when the adapter's IP info is not valid. For example, with
		/// friendly name "Ethernet" and description "LAN", full and valid gives "Ethernet:LAN",
		/// full and invalid gives " ? Ethernet:LAN", and short and invalid gives " ? Ethernet". If
		/// an exception occurs, the empty string is returned.
		/// </summary>
		internal static string GetNetWorkAdapterString(CMAP_NetworkAdapterInfo in_NetWorkAdapterInfo, bool in_bFullString = true)
		{
			string strInfo = "";
			string strFormat = "";
			try
			{
				if (in_bFullString)
				{
					strFormat = NETWORKADAPTER_FORMAT;
					if (!in_NetWorkAdapterInfo.IPInfo.IsValid)
					{
						strInfo = string.Format(strFormat, UNKOWN_PREFIX, in_NetWorkAdapterInfo.FriendlyName, in_NetWorkAdapterInfo.Description);
					}
					else
					{
						strInfo = string.Format(strFormat, "", in_NetWorkAdapterInfo.FriendlyName, in_NetWorkAdapterInfo.Description);
					}
				}
				else
				{
					strFormat = NETWORKADAPTER_FORMAT_ONLYFRIENDLY;
					if (!in_NetWorkAdapterInfo.IPInfo.IsValid)
					{
						strInfo = string.Format(strFormat, UNKOWN_PREFIX, in_NetWorkAdapterInfo.FriendlyName);
					}
					else
					{
						strInfo = string.Format(strFormat, "", in_NetWorkAdapterInfo.FriendlyName);
					}
				}
			}
			catch (System.Exception ex) { };
			return strInfo;
		}


		/// <summary>
		/// Returns true only when the network data passes CheckPCNetwork and ApplyPCSideIP returns
		/// SUCCESS; ApplyPCSideIP, the only call given out_adapter, is skipped when the check
		/// fails.
		/// </summary>
		internal static bool ChangePCNetwork(IFunctionConnect _functionConnect, IMessageBoxService _messageBoxService, IResourceService _resourceService, ref CMAP_NetworkAdapterInfo out_adapter)
		{
			bool bRet = false;
			string strMsg = "";

			PCNetworkInfoData pcNetwork = new PCNetworkInfoData();
			_functionConnect.GetPCNetwork(ref pcNetwork);
			if (!CheckPCNetwork(pcNetwork))
			{
				strMsg = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapter");
				DispErrorMsg(_messageBoxService, strMsg);
			}
			else if (_functionConnect.ApplyPCSideIP(ref out_adapter) != MAWErrorCode.SUCCESS)
			{
				strMsg = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkFailChange");
				DispErrorMsg(_messageBoxService, strMsg);
			}
			else
			{
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// True only when the target adapter has a non-blank name and the temporary setting has IP
		/// info with a non-blank address and subnet mask; a null part gives false instead of
		/// throwing.
		/// </summary>
		internal static bool CheckPCNetwork(PCNetworkInfoData in_networkInfo)
		{
			bool bRet = false;
			if (in_networkInfo.target != null &&
				in_networkInfo.temporary != null &&
				!string.IsNullOrWhiteSpace(in_networkInfo.target.AdapterName) &&
				in_networkInfo.temporary.IPInfo != null &&
				!string.IsNullOrWhiteSpace(in_networkInfo.temporary.IPInfo.IPAddress) &&
				!string.IsNullOrWhiteSpace(in_networkInfo.temporary.IPInfo.SubnetMask))
			{
				bRet = true;
			}
			return bRet;
		}

		internal static DialogResult DispErrorMsg(IMessageBoxService messageBoxService, string msg)
		{
			return messageBoxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
		}
	}
}
