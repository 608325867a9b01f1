/*
 * Code-behind for a user control that exposes the online-connection settings held by a
 * SubOnlineMPViewModel to outside callers as plain properties and methods. The constructor creates
 * the view model, gives it a reference back to the control, and then builds the XAML tree.
 * SetUnityContainer, InitialiseView, FixOnlineSetting and RestoreOnlineSetting hand their work to
 * the view model. Each member re-reads DataContext with an 'as' cast and forwards to the view
 * model, so all values live there. If DataContext has been replaced by another type, getters
 * return fixed defaults and setters, methods and handlers do nothing.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.ViewModels;
using NorroBex.Modules.Connect.DataItem;


namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// Interaction logic for SubOnlineMPView.xaml
	/// </summary>
	public partial class SubOnlineMPView : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// コンストラクター
		/// </summary>
		public SubOnlineMPView()
		{
			// ビューモデル作成
			this.DataContext = new SubOnlineMPViewModel();

			// ビューを設定
			((IConnectOnlineMPViewModel)DataContext).View = this;

			// The view model is assigned and given its View reference before InitializeComponent
			// runs, so bindings created while the XAML loads resolve against it from the start.
			// The direct cast above throws if SubOnlineMPViewModel does not implement
			// IConnectOnlineMPViewModel.
			InitializeComponent();
		}

		/// <summary>
		/// UnityContainer
		/// </summary>
		/// <param name="container"></param>
		public void SetUnityContainer(IUnityContainer container)
		{
			// The container is passed on only when DataContext is a SubOnlineMPViewModel; for any
			// other DataContext the call is silently ignored.
			SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
			if (viewModel != null)
			{
				viewModel.SetUnityInterface(container);
			}
		}

		/// <summary>
		/// 画面初期化
		/// </summary>
		public void InitialiseView()
		{
			// Screen initialisation is handed entirely to the view model; nothing happens if
			// DataContext is of another type.
			SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
			if (viewModel != null)
			{
				viewModel.InitialiseView();
			}
		}

		/// <summary>
		/// プロパティ(メカトロIPアドレスの取得/設定)
		/// </summary>
		public string IPAddressMP
		{
			get
			{
				string ipAddress = "0.0.0.0";
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					ipAddress = viewModel.IPAddressMP;
				}
				return ipAddress;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// The value is written straight into the view model without any checking here.
					viewModel.IPAddressMP = value;
				}
			}

		}

        /// <summary>
        /// プロパティ(メカトロオプションCPU)
        /// </summary>
        public int MPOptionCPU
        {
            get
            {
                // MPSelectedOptionCPU is a separate view-model property from SelectedOptionCPU
                // behind OptionCPU and EthernetSelectedOptionCPU behind EthernetDirectOptionCPU.
                // The getter returns 0 when no view model is bound.
                int cpu = 0;
                SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
                if (viewModel != null)
                {
                    cpu = viewModel.MPSelectedOptionCPU;
                }
                return cpu;
            }
            set
            {
                SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
                if (viewModel != null)
                {
                    viewModel.MPSelectedOptionCPU = value;
                }
            }
        }

        /// <summary>
        /// メカトロ側IPアドレステキストボックスからフォーカスが外れたとき
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void uiIPAddr_MPChg_IPAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            // IPAddressMP on the right is this control's property, which reads
            // viewModel.IPAddressMP. This line therefore writes the view model's current value
            // back into the same property, running its setter again with an unchanged value when
            // focus leaves the address box.
            SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
            if (viewModel != null)
            {
                viewModel.IPAddressMP = IPAddressMP;
            }
        }

        /// <summary>
        /// メカトロ側IPアドレステキストボックスにマウスがフォーカスしたとき
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベントデータ</param>
        private void uiIPAddr_MPChg_IPAddress_GotFocus(object sender, RoutedEventArgs e)
        {
            // Does the same write-back as the LostFocus handler, but when the address box gains
            // focus.
            SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
            if (viewModel != null)
            {
                viewModel.IPAddressMP = IPAddressMP;
            }
        }

		/// <summary>
		/// プロパティ（PCのIPアドレスの取得/設定）
		/// </summary>
		public string IPAddressPC
		{
			get
			{
				string ipAddress = "0.0.0.0";
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					ipAddress = viewModel.PCIPAddress;
				}
				return ipAddress;
			}
			set
			{
			}
		}

        /// <summary>
        /// プロパティ（対象機器情報の取得/設定）
        /// </summary>
        public SelectDevice selectDevice
		{
			get
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				// SelectDevice.SelectDeviceInitial is returned when no view model is bound.
				SelectDevice selectDev = SelectDevice.SelectDeviceInitial;
				if (viewModel != null)
				{
					selectDev = viewModel.selectDevice;
				}
				return selectDev;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.selectDevice = value;
				}
			}
		}

        /// <summary>
        /// プロパティ（CPUNoの取得/設定）
        /// </summary>
        public int CPUNo
		{
			get
			{
				// Maps to the view model's SelectedCPUNo, and returns 0 when none is bound.
				int cpu = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					cpu = viewModel.SelectedCPUNo;
				}
				return cpu;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedCPUNo = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（オプションCPUの取得/設定）
		/// </summary>
		public int OptionCPU
		{
			get
			{
				int cpu = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to SelectedOptionCPU. RemoteOptionCPU, MPOptionCPU and
					// EthernetDirectOptionCPU use other view-model properties, so each choice is
					// stored on its own.
					cpu = viewModel.SelectedOptionCPU;
				}
				return cpu;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedOptionCPU = value;
				}
			}
		}

        /// <summary>
        /// オンライン設定確定
        /// </summary>
        /// <param name="onlineServoComponentID">対象サーボコンポーネントID</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // The servo component ID is passed through unchanged; the view model decides what
            // fixing the setting means.
            SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
            if (viewModel != null)
            {
                viewModel.FixOnlineSetting(onlineServoComponentID);
            }
        }

        /// <summary>
        /// オンライン設定復元
        /// </summary>
        /// <param name="componentInfo">コンポーネント情報</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
            if (viewModel != null)
            {
                // The ComponentInfo is passed to the view model as is; no null check is made here.
                viewModel.RestoreOnlineSetting(componentInfo);
            }
        }

		/// <summary>
		/// プロパティ（遠隔通信形態の取得/設定）
		/// </summary>
		public int RemoteCommunicationformNo
		{
			get
			{
				// Maps to SelectedRemoteCommunicationform, and returns 0 when no view model is
				// bound.
				int communicationformNo = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					communicationformNo = viewModel.SelectedRemoteCommunicationform;
				}
				return communicationformNo;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedRemoteCommunicationform = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（相手先PCのIPアドレスの取得/設定）
		/// </summary>
		public string IPAddressRemotePC
		{
			get
			{
				string ipAddress = "0.0.0.0";
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					ipAddress = viewModel.RemotePCIPAddress;
				}
				return ipAddress;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.RemotePCIPAddress = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（相手先PCの通信ポート番号の取得/設定）
		/// </summary>
		public int RemotePCPortNo
		{
			get
			{
				// The getter returns 0 when no view model is bound.
				int remotePCPortNo = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					remotePCPortNo = viewModel.RemotePCPort;
				}
				return remotePCPortNo;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.RemotePCPort = value;
				}
			}
		}
        
		/// <summary>
		/// プロパティ（相手先PCのパスワード）
		/// </summary>
		public string RemotePCPassW
		{
			get
			{
				string remotePCPassW = string.Empty;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					remotePCPassW = viewModel.RemotePCPassword;
				}
				return remotePCPassW;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.RemotePCPassword = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（通信ポート番号の取得/設定）
		/// </summary>
		public int RemoteCommunicationPortNo
		{
			get
			{
				int portNo = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to SelectedRemoteCommunicationPort, which is a different view-model
					// property from RemotePCPort behind RemotePCPortNo.
					portNo = viewModel.SelectedRemoteCommunicationPort;
				}
				return portNo;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedRemoteCommunicationPort = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（CPUNoの取得/設定）
		/// </summary>
		public int RemoteCPUNo
		{
			get
			{
				// RemoteCPUNo mirrors CPUNo but reads the view model's SelectedRemoteCPUNo, so the
				// local and remote CPU numbers are held separately.
				int cpu = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					cpu = viewModel.SelectedRemoteCPUNo;
				}
				return cpu;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedRemoteCPUNo = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（オプションCPUの取得/設定）（遠隔）
		/// </summary>
		public int RemoteOptionCPU
		{
			get
			{
				int cpu = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to SelectedRemoteOptionCPU, which is stored apart from the local
					// SelectedOptionCPU.
					cpu = viewModel.SelectedRemoteOptionCPU;
				}
				return cpu;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedRemoteOptionCPU = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（相手先PCのIPアドレスの取得/設定）(PLC用)
		/// </summary>
		public string IPAddressPLC
		{
			get
			{
				string ipAddress = "0.0.0.0";
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					ipAddress = viewModel.PLCIPAddress;
				}
				return ipAddress;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.PLCIPAddress = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（範囲検索条件）
		/// </summary>
		public ObservableCollection<ItemRangeSearchConditions> RangeSearchConditions
		{
			get
			{
				// When no view model is bound, a fresh empty collection is returned on each read,
				// so items a caller adds to it are not kept anywhere.
				ObservableCollection<ItemRangeSearchConditions> collection = new ObservableCollection<ItemRangeSearchConditions>();

				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// The view model's own collection instance is returned, not a copy, so a
					// caller that adds or removes items changes the view model's data directly.
					collection = viewModel.RangeSearchConditionsData;
				}
				return collection;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Assigning replaces the whole collection reference in the view model instead
					// of merging items into it.
					viewModel.RangeSearchConditionsData = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（メカトロIPアドレスの取得/設定(Ethernet接続))
		/// </summary>
		public string IPAddressEthernetDirect
		{
			get
			{
				string ipAddress = "0.0.0.0";
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to EthernetIPAddress, the address used for direct Ethernet connection,
					// which is stored apart from IPAddressMP.
					ipAddress = viewModel.EthernetIPAddress;
				}
				return ipAddress;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.EthernetIPAddress = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（Ethernetタイプの取得/設定）
		/// </summary>
		public int EthernetType
		{
			get
			{
				int type = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to EthernetTypeSelected, and returns 0 when no view model is bound.
					type = viewModel.EthernetTypeSelected;
				}
				return type;
			}
			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.EthernetTypeSelected = value;
				}
			}
		}

        /// <summary>
        /// プロパティ（Ethernetオプションの取得/設定）
        /// </summary>
        public int EthernetDirectOptionCPU
        {
            get
            {
                int cpu = 0;
                SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
                if (viewModel != null)
                {
                    // Maps to EthernetSelectedOptionCPU, and returns 0 when no view model is
                    // bound.
                    cpu = viewModel.EthernetSelectedOptionCPU;
                }
                return cpu;
            }
            set
            {
                SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
                if (viewModel != null)
                {
                    viewModel.EthernetSelectedOptionCPU = value;
                }
            }
        }

        /// <summary>
        /// プロパティ（通信接続時のモーションプラットフォーム用ネットワーク)
        /// </summary>
        public int PCISeries
		{
			get
			{
				int pciseries = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to SelectedPCISeries. RemotePCISeries below keeps its own value in
					// SelectedRemotePCISeries.
					pciseries = viewModel.SelectedPCISeries;
				}
				return pciseries;

			}

			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedPCISeries = value;
				}
			}
		}

		/// <summary>
		/// プロパティ（通信接続時のモーションプラットフォーム用ネットワーク)
		/// </summary>
		public int RemotePCISeries
		{
			get
			{
				int pciseries = 0;
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// Maps to the remote selection SelectedRemotePCISeries, and returns 0 when no
					// view model is bound.
					pciseries = viewModel.SelectedRemotePCISeries;
				}
				return pciseries;

			}

			set
			{
				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					viewModel.SelectedRemotePCISeries = value;
				}
			}
		}

		/// <summary>
		/// プロパティ(メカトロ一覧表示検索範囲情報)
		/// </summary>
		public SearchIPInfo EthernetDirectSearchIPInfo
		{
			get
			{
				// A new SearchIPInfo is built on each read, so callers get a fresh object each
				// time. If no view model is bound, SearchIPList keeps whatever the SearchIPInfo
				// constructor gives it.
				var searchIPInfo = new SearchIPInfo();

				SubOnlineMPViewModel viewModel = DataContext as SubOnlineMPViewModel;
				if (viewModel != null)
				{
					// The list is produced by calling the view model's GetSearchIPList at read
					// time, not read from a stored field.
					searchIPInfo.SearchIPList = viewModel.GetSearchIPList();
				}
				return searchIPInfo;
			}
		}
	}
}
