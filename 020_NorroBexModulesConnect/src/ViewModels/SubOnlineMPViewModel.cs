/*
 * Backs the MP-side tab of the online connection settings. It shows the PC's network adapter,
 * holds addresses, CPU numbers and series choices for several device kinds, and runs ping and
 * search commands. The selectDevice setter is the central switch: it chooses the visible settings
 * panel and the bound range-search list. The PCI-series, remote-form and Ethernet-type setters
 * change selectDevice and publish aggregator events. Calls must come in this order: constructor,
 * SetUnityInterface to resolve services, then InitialiseView to build the combo lists and read the
 * PC network. FixOnlineSetting and RestoreOnlineSetting copy a stored component's connection data
 * into the properties, and FixOnlineSetting also disables editing.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
	// Connectビュー-オンライン設定-MP上タブのビューモデル
	// [Closed interface] 外部からの参照不可
	internal class SubOnlineMPViewModel : INotifyPropertyChanged, Interfaces.IConnectOnlineMPViewModel
	{
        /// <summary>
        /// These services stay null until SetUnityInterface resolves them. InitialItems,
        /// DispPCNetworkInfo and every command handler dereference them without checks, so none of
        /// those may run before that call.
        /// </summary>
        private IEventAggregator eventAggregator;
        private NorroBex.Infrastructure.Interfaces.IFunctionConnect functionConnect = null;
        private NorroBex.Infrastructure.Interfaces.IResourceService resourceService = null;
        private NorroBex.Infrastructure.Interfaces.IMessageBoxService messageBoxService = null;
        private NorroBex.Infrastructure.Interfaces.IComponentService componentService = null;
        /// <summary>
        /// Resource set name passed with each key to resourceService.GetResourceString for every
        /// caption, message and combo label in this class.
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// Combo lists built by InitialItems. Their properties have only getters, so InitialiseView
        /// raises their change notifications by name after rebuilding them.
        /// </summary>
        private List<Interfaces.ConnectComboInfo> _CPUNoItems;
        private List<Interfaces.ConnectComboInfo> _OptionCPUItems;
        /// <summary>
        /// The ...Enable flags are bound by the view. All of them start true in the constructor
        /// except the remote communication form flag, and FixOnlineSetting turns every one off to
        /// lock the settings.
        /// </summary>
        private bool _PCSettingEnable;
        private DelegateCommand btnPCSettingCommand;
        private bool _MPPingEnable;
        private DelegateCommand btnMPPingCommand;
        /// <summary>
        /// Separate from MPPingEnable: this flag feeds the ping command's CanExecute and follows
        /// whether DispPCNetworkInfo found a usable adapter.
        /// </summary>
        private bool _btnMPPingEnabled;
        private bool _MPSearchEnable;
        private DelegateCommand btnMPSearchCommand;
        private bool _btnMPSearchEnabled;
        private string adapterName;
        private string pingResult;
        private string pcIPAddress;
        private string pcSubnetMask;
        private string pcDefaultGateway;
        private bool _IPAddressMPEnable;
        private string _IPAddressMP;
        private List<Interfaces.ConnectComboInfo> _MPOptionCPUItems;
        private int _MPSelectedOptionCPU;
        private bool _MPOptionCPUEnable;
        private string _OnlineMPViewPLC;
        private Visibility _controllerViewVisible;
        private Visibility _pCIViewVisible;
        private int _SelectedCPUNo;
        private int _SelectedOptionCPU;
        private bool _CPUNoEnable;
        private bool _OptionCPUEnable;
        private Visibility _PLCSettingVisibility;
        private Visibility _EthernetDirectSettingVisibility;
        private Visibility _remoteSettingVisibility;
        private Visibility _rPCIViewVisible;
        private Visibility _rPCIVer7ViewVisible;
        private Visibility _rPCIVer6ViewVisible;
        private Visibility _rControllerViewVisible;
        private List<Interfaces.ConnectComboInfo> _remoteCommunicationformItems;
        private List<Interfaces.ConnectComboInfo> _remoteCommunicationPortItems;
        private List<Interfaces.ConnectComboInfo> _remoteCPUNoItems;
        private List<Interfaces.ConnectComboInfo> _remoteOptionCPUItems;
        private List<Interfaces.ConnectComboInfo> _MECHATROLINKItems;
        private int _selectedRemoteCommunicationform;
        private int _selectedRemoteCommunicationPort;
        private int _selectedRemoteCPUNo;
        private int _selectedRemoteOptionCPU;
        private int _selectedMECHATROLINK;
        private bool _remoteCommunicationEnable;
        private bool _PLCEnable;
        private bool _remoteCommunicationPortEnable;
        private bool _remoteCPUNoEnable;
        private bool _remoteOptionCPUEnable;
        private List<Interfaces.ConnectComboInfo> _EthernetTypeItems;
        private List<Interfaces.ConnectComboInfo> _EthernetOptionCPUItems;
        private int _EthernetTypeSelected;
        private bool _EthernetTypeEnable;
        private int _EthernetSelectedOptionCPU;
        private List<Interfaces.ConnectComboInfo> _PCISeriesItems;
        private bool _PCISeriesEnable;
        private bool _RemotePCISeriesEnable;
        private bool _remoteCommunicationFormEnable;
        /// <summary>
        /// Range-search lists keyed by the SelectDevice name text. CreateDictRangeSearchData only
        /// ever adds the PLC key, so lookups for other device kinds miss and leave
        /// RangeSearchConditionsData null.
        /// </summary>
        private Dictionary<string, ObservableCollection<DataItem.ItemRangeSearchConditions>> _dictSearchCondition =
            new Dictionary<string, ObservableCollection<DataItem.ItemRangeSearchConditions>>();
        /// <summary>
        /// Starts as an empty collection, but the selectDevice setter replaces it with the
        /// dictionary entry or null, so code that indexes it checks for null first.
        /// </summary>
        private ObservableCollection<DataItem.ItemRangeSearchConditions> _rangeSearchConditionsData =
            new ObservableCollection<DataItem.ItemRangeSearchConditions>();
        /// <summary>
        /// Both local and remote PCI series default to 1, the second entry of PCISeriesItems.
        /// </summary>
        private int _SelectedPCISeries = 1;
        private int _SelectedRemotePCISeries = 1;

        #region コンストラクタ
        /// <summary>
        /// Turns every enable flag on except RemoteCommunicationFormEnable, which only
        /// ChangeRemotePCISeriesType turns on, for series 0. No service is used here because
        /// SetUnityInterface has not run yet. The Ver7/Ver6 pair starts with the Ver7 panel shown,
        /// which is also the state RPCIViewVisible restores when it is hidden.
        /// </summary>
        public SubOnlineMPViewModel()
        {

            this.PCSettingEnable = true;
            this.MPPingEnable = true;
            this.MPSearchEnable = true;
            this.IPAddressMPEnable = true;
            this.CPUNoEnable = true;
            this.OptionCPUEnable = true;

            this.RemoteCPUNoEnable = true;
            this.RemoteOptionCPUEnable = true;
            this.RemoteCommunicationEnable = true;
            this.RemoteCommunicationPortEnable = true;
            this.PLCEnable = true;

            // Seeds the PLC entry of the search dictionary now, so selectDevice finds it the first
            // time PLC is chosen.
            this.CreateDictRangeSearchData();
            this.MPOptionCPUEnable = true;

            this.PLCPingEnable = true;
            this.RemotePingEnable = true;

            this.EthernetPingEnable = true;

            this.EthernetTypeEnable = true;
            this.PCISeriesEnable = true;
            this.RemotePCISeriesEnable = true;
            this.RemoteCommunicationFormEnable = false;
            this.RPCIVer7ViewVisible = Visibility.Visible;
            this.RPCIVer6ViewVisible = Visibility.Collapsed;
        }
        #endregion

        #region プロパティ

        // Viewインターフェース
        public System.Windows.Controls.UserControl View
        {
            get;
            set;
        }

        // プロパティ変更通知インターフェース
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Every setter below passes its
        /// own property name as a literal string, so renaming a property means editing that string
        /// too or the binding stops updating.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                // The sender is this view model and the event carries only the property name, so
                // bindings re-read the value through the getter.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// Resolves the five services from the container. This must precede InitialiseView and any
        /// command, since those call resourceService, functionConnect, messageBoxService and
        /// eventAggregator directly.
        /// </summary>
        public void SetUnityInterface(IUnityContainer container)
        {
            eventAggregator = container.Resolve<IEventAggregator>();
            functionConnect = container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionConnect>();
            resourceService = container.Resolve<NorroBex.Infrastructure.Interfaces.IResourceService>();
            messageBoxService = container.Resolve<NorroBex.Infrastructure.Interfaces.IMessageBoxService>();
            componentService = container.Resolve<NorroBex.Infrastructure.Interfaces.IComponentService>();
        }

        public void InitialiseView()
        {
            // InitialItems reads label text from resourceService, so SetUnityInterface must
            // already have run.
            InitialItems();
            // Goes through the setter, which reaches its default branch, hides all panels and
            // clears the bound search list until a real device is chosen.
            this.selectDevice = Interfaces.SelectDevice.SelectDeviceInitial;
            // The list properties have no setters, so the fresh lists built by InitialItems reach
            // the bindings only through these explicit notifications.
            this.OnPropertyChanged("CPUNoItems");
            this.OnPropertyChanged("OptionCPUItems");
            // Reads the adapter info, fills the PC address fields and decides which ping and
            // search commands can run.
            this.DispPCNetworkInfo();
            // Default target address for the MP controller. The setter also clears PingResult.
            this.IPAddressMP = "192.168.1.1";
            this.OnPropertyChanged("MECHATROLINKItems");
            this.OnPropertyChanged("RemoteCommunicationformItems");
            this.OnPropertyChanged("RemoteCommunicationPortItems");
            this.OnPropertyChanged("RemoteCPUNoItems");
            this.OnPropertyChanged("RemoteOptionCPUItems");
            this.OnPropertyChanged("MPOptionCPUItems");
            this.OnPropertyChanged("EthernetTypeItems");
            this.OnPropertyChanged("EthernetOptionCPUItems");
            this.OnPropertyChanged("PCISeriesItems");
        }
        #region PCネットワーク設定ボタン

        /// <summary>
        /// Gate for the PC network settings button, cleared by FixOnlineSetting.
        /// </summary>
        public bool PCSettingEnable
        {
            get
            {
                return this._PCSettingEnable;
            }

            set
            {
                // Same early return as the other bool flags: no notification when the value is
                // unchanged.
                if (this._PCSettingEnable == value) return;

                this._PCSettingEnable = value;
                OnPropertyChanged("PCSettingEnable");
            }
        }

        /// <summary>
        /// Created on first read and cached. This command has no CanExecute, so it is always
        /// runnable when the button is enabled.
        /// </summary>
        public ICommand BtnPCSettingCommand
        {
            get
            {
                if (this.btnPCSettingCommand == null)
                {
                    this.btnPCSettingCommand = new DelegateCommand(PCSetting);
                }
                return this.btnPCSettingCommand;
            }
        }

        /// <summary>
        /// Takes a snapshot of the PC network, opens the network dialog modally, then reads the
        /// network again. If the adapter name, default gateway, IP address or subnet mask changed,
        /// stored MP detection data is deleted through functionConnect. NetworkInfoChangeEvents is
        /// published with 0 whether or not anything changed.
        /// </summary>
        private void PCSetting()
        {
            // コマンド処理
            PingResult = "";
            // Two separate instances so the before and after readings can be compared field by
            // field.
            NorroBex.Infrastructure.Interfaces.PCNetworkInfoData tmpData = new NorroBex.Infrastructure.Interfaces.PCNetworkInfoData();
            NorroBex.Infrastructure.Interfaces.PCNetworkInfoData tmpNewData = new NorroBex.Infrastructure.Interfaces.PCNetworkInfoData();
            // The success result of this first read is not checked; the comparison below uses
            // whatever the call left in tmpData.
            functionConnect.GetPCNetwork(ref tmpData);
            var content = new Views.SubOnlinePCNetworkView(functionConnect, resourceService, messageBoxService);
            // Owner is the window hosting View, so View must be set before this command runs.
            content.Owner = Window.GetWindow(this.View);
            content.ShowDialog();

            // Refreshes the displayed adapter and the command states right after the dialog
            // closes, before the comparison, whatever the dialog did.
            DispPCNetworkInfo();
            functionConnect.GetPCNetwork(ref tmpNewData);
            // Any one differing field is enough. The comparison uses string Equals on the values
            // under temporary for both readings.
            if (!tmpData.temporary.AdapterName.Equals(tmpNewData.temporary.AdapterName)
                || !tmpData.temporary.IPInfo.DefaultGateway.Equals(tmpNewData.temporary.IPInfo.DefaultGateway)
                || !tmpData.temporary.IPInfo.IPAddress.Equals(tmpNewData.temporary.IPInfo.IPAddress)
                || !tmpData.temporary.IPInfo.SubnetMask.Equals(tmpNewData.temporary.IPInfo.SubnetMask))
            {
                // Removes the saved MP detection results, because they were found over the earlier
                // network settings.
                functionConnect.DeleteMPDetectInfoFromXML();
            }
            // Listeners are told on every close of the dialog, even when nothing changed.
            eventAggregator.GetEvent<Events.OnlineEvents.NetworkInfoChangeEvents>().Publish(0);
        }


        /// <summary>
        /// Treats the network as present only if GetPCNetwork succeeds, the temporary adapter entry
        /// exists and its FriendlyName is not blank. With an adapter, it shows the real addresses
        /// and enables the MP search and the MP, PLC, remote and Ethernet ping commands. Without
        /// one, it shows a resource message as the adapter name and "..." placeholders, and it
        /// disables those commands.
        /// </summary>
        private void DispPCNetworkInfo()
        {
            bool bNetwork = false;
            NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo netAdpaterInfo = null;
            NorroBex.Infrastructure.Interfaces.PCNetworkInfoData PCInfo = new NorroBex.Infrastructure.Interfaces.PCNetworkInfoData();
            if(functionConnect.GetPCNetwork(ref PCInfo))
            {
                netAdpaterInfo = PCInfo.temporary;
                // A null entry or a blank FriendlyName counts as no adapter, even when the call
                // itself succeeded.
                if (netAdpaterInfo != null && !string.IsNullOrWhiteSpace(netAdpaterInfo.FriendlyName))
                {
                    bNetwork = true;
                }
            }

            string adapterName = "";
            // Placeholder shown when no adapter is found; the gateway also falls back to it below.
            string ipAddress = "...";
            string subnetMask = "...";
            string defaultGateway = "...";

            if (bNetwork)
            {
                // Adapter label formatting is delegated to ConnectModuleCommon.
                adapterName = ConnectModuleCommon.GetNetWorkAdapterString(netAdpaterInfo, true);
                ipAddress = netAdpaterInfo.IPInfo.IPAddress;
                subnetMask = netAdpaterInfo.IPInfo.SubnetMask;
                defaultGateway = netAdpaterInfo.IPInfo.DefaultGateway;
                // Each Btn... setter raises CanExecuteChanged, so the bound buttons re-query right
                // away.
                this.BtnMPSearchEnabled = true;
                this.BtnMPPingEnabled = true;
                this.BtnPLCPingEnabled = true;
                this.BtnRemotePingEnabled = true;
                this.BtnEthernetPingEnable = true;

                this.SegmentIP = ipAddress.Substring(0, ipAddress.LastIndexOf('.') + 1);
            }
            else
            {
                // The adapter field shows a resource message instead of a name; SegmentIP keeps
                // its previous value on this path.
                adapterName = resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapterName");
                this.BtnMPSearchEnabled = false;
                this.BtnMPPingEnabled = false;
                this.BtnPLCPingEnabled = false;
                this.BtnRemotePingEnabled = false;
                this.BtnEthernetPingEnable = false;
            }

            this.AdapterName = adapterName;
            this.PCIPAddress = ipAddress;
            this.PCSubnetMask = subnetMask;
            // An all-zero gateway is shown as the same placeholder used when there is no adapter.
            if (defaultGateway == "0.0.0.0")
            {
                defaultGateway = "...";
            }
            this.PCDefaultGateway = defaultGateway;
        }
        #endregion

        #region MPのPINGボタン

        public bool MPPingEnable
        {
            get
            {
                return this._MPPingEnable;
            }

            set
            {
                if (this._MPPingEnable == value) return;

                this._MPPingEnable = value;
                OnPropertyChanged("MPPingEnable");
            }
        }

        /// <summary>
        /// Lazily created; CanExecute reads _btnMPPingEnabled through CanMPPing.
        /// </summary>
        public ICommand BtnMPPingCommand
        {
            get
            {
                if (this.btnMPPingCommand == null)
                {
                    this.btnMPPingCommand = new DelegateCommand(MPPing, CanMPPing);
                }
                return this.btnMPPingCommand;
            }
        }

        public bool BtnMPPingEnabled
        {
            get
            {
                return _btnMPPingEnabled;
            }
            set
            {
                // Storing the flag alone would not update the button, so the command is told to
                // re-query CanMPPing on every assignment, even when the value is unchanged.
                _btnMPPingEnabled = value;
                ((DelegateCommand)BtnMPPingCommand).RaiseCanExecuteChanged();
            }
        }
        private bool CanMPPing()
        {
            return _btnMPPingEnabled;
        }
        /// <summary>
        /// Pings IPAddressMP whatever selectDevice is. A parse failure shows the
        /// communication-settings message and skips the ping. Otherwise
        /// ConnectModuleCommon.ChangePCNetwork must succeed before a single Ping.Send is made. A
        /// success reply writes the OK text into PingResult; a failed reply or an exception shows
        /// an error box and leaves PingResult empty.
        /// </summary>
        private void MPPing()
        {
            // コマンド処理
            string strResult = "";
            // The wait cursor is set before parsing and cleared at the end. Both the parse and the
            // ping sit inside catch blocks, so control reaches the reset.
            Mouse.OverrideCursor = Cursors.Wait;
            IPAddress target = null;
            bool bValidIP = true;
            try
            {
                // IPAddress.Parse throws on null or malformed text, which sends control to the
                // catch below.
                target = IPAddress.Parse(IPAddressMP);
            }
            catch
            {
                string caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                messageBoxService.ShowMsg(caption,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                bValidIP = false;
            }
            if (bValidIP)
            {
                try
                {
                    NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo networkInfo = new NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo();
                    // When ChangePCNetwork returns false, nothing is pinged and no message is
                    // shown here, so PingResult ends up empty.
                    if (ConnectModuleCommon.ChangePCNetwork(functionConnect
                            ,messageBoxService
                            , resourceService
                            , ref networkInfo))
                    {
                        Ping tmppPing = new Ping();
                        // One synchronous ping with the library's default timeout; the UI thread
                        // waits for the reply.
                        PingReply pingReply = tmppPing.Send(target);
                        if (pingReply.Status == IPStatus.Success)
                        {
                            // Only a Success status produces the OK text; any other status shows
                            // the NG message box instead.
                            strResult = resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                        }
                        else
                        {
                            string caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                            messageBoxService.ShowMsg(caption,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error,
                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                catch
                {
                    // Exceptions from ChangePCNetwork or Ping.Send all show this one message.
                    string caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_InvalidIPAddress");
                    messageBoxService.ShowMsg(caption,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            // Written on every path, so a previous OK text is cleared by a failed attempt.
            this.PingResult = strResult;
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region MPのMP検索ボタン

        /// <summary>
        /// Gate for the MP search button, separate from BtnMPSearchEnabled, which drives
        /// CanExecute.
        /// </summary>
        public bool MPSearchEnable
        {
            get
            {
                return this._MPSearchEnable;
            }

            set
            {
                if (this._MPSearchEnable == value) return;

                this._MPSearchEnable = value;
                this.OnPropertyChanged("MPSearchEnable");
            }
        }

        /// <summary>
        /// Lazily created. It shares its gate _btnMPSearchEnabled with BtnMPSearchEthernetCommand,
        /// and both run MPSearch.
        /// </summary>
        public ICommand BtnMPSearchCommand
        {
            get
            {
                if (this.btnMPSearchCommand == null)
                {
                    this.btnMPSearchCommand = new DelegateCommand(MPSearch, CanMPSearch);
                }
                return this.btnMPSearchCommand;
            }
        }

        public bool BtnMPSearchEnabled
        {
            get
            {
                return _btnMPSearchEnabled;
            }
            set
            {
                // Both MP search commands read the same flag, so both must be told to re-query
                // CanExecute.
                _btnMPSearchEnabled = value;
                ((DelegateCommand)BtnMPSearchCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)BtnMPSearchEthernetCommand).RaiseCanExecuteChanged();
            }
        }
        private bool CanMPSearch()
        {
            return _btnMPSearchEnabled;
        }
        /// <summary>
        /// Confirms the PC network through ChangePCNetwork, then shows the MP result dialog with
        /// the adapter data that call returned. If the dialog closes with true, the selected
        /// address goes into EthernetIPAddress when the SVD Ethernet device is selected, and into
        /// IPAddressMP otherwise. Exceptions are swallowed and end the search silently.
        /// </summary>
        private void MPSearch()
        {
            try
            {
                // コマンド処理
                Mouse.OverrideCursor = Cursors.Wait;
                NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo networkInfo = new NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo();
                // On failure the method returns with the wait cursor still set; the finally block
                // clears it.
                if (!ConnectModuleCommon.ChangePCNetwork(functionConnect
                        , messageBoxService
                        , resourceService
                        ,ref networkInfo))
                {
                    return;
                }

                // Cleared before the dialog opens, so the dialog is not shown under a wait cursor.
                Mouse.OverrideCursor = null;
                // networkInfo is the adapter data filled by ChangePCNetwork, handed to the dialog
                // for its search.
                var content = new Views.SubOnlineResultMPView(functionConnect, resourceService, messageBoxService, networkInfo);
                content.Owner = Window.GetWindow(this.View);
                bool? dialgResult = content.ShowDialog();
                // A null dialog result counts as cancel.
                if (dialgResult ?? false)
                {
                    if (selectDevice.Equals(Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD))
                    {
                        this.EthernetIPAddress = content.GetSelectedIPAddress();
                    }
                    else
                    {
                        // Going through the setter also clears PingResult, since the target
                        // changed.
                        this.IPAddressMP = content.GetSelectedIPAddress();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Covers the early return and any exception thrown before the explicit reset. It
                // only clears the cursor if it is still the wait cursor.
                if (Mouse.OverrideCursor == Cursors.Wait)
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }
        #endregion

        public string AdapterName
        {
            get
            {
                return this.adapterName;
            }
            set
            {
                if (this.adapterName != value)
                {
                    this.adapterName = value;
                    OnPropertyChanged("AdapterName");
                }
            }
        }

        /// <summary>
        /// The setter raises a change on every assignment, even with the same text, unlike the PC
        /// address properties below.
        /// </summary>
        public string PingResult
        {
            get
            {
                return pingResult;
            }
            set
            {
                this.pingResult = value;
                OnPropertyChanged("PingResult");
            }
        }
        public string PCIPAddress
        {
            get
            {
                return pcIPAddress;
            }
            set
            {
                if (pcIPAddress != value)
                {
                    pcIPAddress = value;
                    OnPropertyChanged("PCIPAddress");
                }
            }
        }
        public string PCSubnetMask
        {
            get
            {
                return pcSubnetMask;
            }
            set
            {
                if (pcSubnetMask != value)
                {
                    pcSubnetMask = value;
                    OnPropertyChanged("PCSubnetMask");
                }
            }
        }
        public string PCDefaultGateway
        {
            get
            {
                return pcDefaultGateway;
            }
            set
            {
                if (pcDefaultGateway != value)
                {
                    pcDefaultGateway = value;
                    OnPropertyChanged("PCDefaultGateway");
                }
            }
        }

        #region MP関連

        public bool IPAddressMPEnable
        {
            get
            {
                return this._IPAddressMPEnable;
            }

            set
            {
                if (this._IPAddressMPEnable == value) return;

                this._IPAddressMPEnable = value;
                OnPropertyChanged("IPAddressMPEnable");
            }
        }

        /// <summary>
        /// Any assignment clears PingResult, so an earlier result does not stay next to a changed
        /// address.
        /// </summary>
        public string IPAddressMP
        {
            get
            {
                return _IPAddressMP;
            }
            set
            {
                _IPAddressMP = value;
                PingResult = "";
                OnPropertyChanged("IPAddressMP");
            }
        }
        /// <summary>
        /// Same 17-entry option CPU list as the others, filled by InitialItems; FixOnlineSetting
        /// and RestoreOnlineSetting select into it with MPSelectedOptionCPU.
        /// </summary>
        public List<Interfaces.ConnectComboInfo> MPOptionCPUItems
        {
            get
            {
                return this._MPOptionCPUItems;
            }
        }
        /// <summary>
        /// Holds an option CPU id; the restore code fills it from the second byte of nCpuNo.
        /// </summary>
        public int MPSelectedOptionCPU
        {
            get
            {
                return this._MPSelectedOptionCPU;
            }

            set
            {
                if (this._MPSelectedOptionCPU == value) return;

                this._MPSelectedOptionCPU = value;
                OnPropertyChanged("MPSelectedOptionCPU");
            }
        }

        public bool MPOptionCPUEnable
        {
            get
            {
                return this._MPOptionCPUEnable;
            }

            set
            {
                if (this._MPOptionCPUEnable == value) return;

                this._MPOptionCPUEnable = value;
                OnPropertyChanged("MPOptionCPUEnable");
            }
        }

        /// <summary>
        /// Label text for the tab, set to the MP or PLC resource string by RestoreOnlineSetting; it
        /// notifies on every assignment.
        /// </summary>
        public string OnlineMPViewPLC
        {
            get
            {
                return _OnlineMPViewPLC;
            }

            set
            {
                _OnlineMPViewPLC = value;
                OnPropertyChanged("OnlineMPViewPLC");
            }
        }


        #endregion

        #region 共通
        /// <summary>
        /// Builds each combo list from scratch. The CPU number lists hold ids 0 to 3 named 1 to 4,
        /// so id is the CPU number minus one. The four option CPU lists each get id 0 from one
        /// format string and ids 1 to 16 from another, 17 entries per list. The remote form,
        /// MECHATROLINK, Ethernet type and PCI series lists have ids 0 and 1, the values their
        /// selection setters test.
        /// </summary>
        private void InitialItems()
        {
            this._CPUNoItems = new List<Interfaces.ConnectComboInfo>();
            this._remoteCPUNoItems = new List<Interfaces.ConnectComboInfo>();
            // For i = 2 this adds id 2 with name "3", matching SelectedCPUNo = nCpuNo - 1 in
            // FixOnlineSetting and RestoreOnlineSetting.
            for (int i = 0; i < 4; ++i)
            {
                this._CPUNoItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = (i + 1).ToString()
                });
                this._remoteCPUNoItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = (i + 1).ToString()
                });
            }

            this._OptionCPUItems = new List<Interfaces.ConnectComboInfo>();
            this._remoteOptionCPUItems = new List<Interfaces.ConnectComboInfo>();
            this._MPOptionCPUItems = new List<Interfaces.ConnectComboInfo>();
            this._EthernetOptionCPUItems = new List<Interfaces.ConnectComboInfo>();
            // Format string for the id 0 entry, formatted with argument 0.
            string strOptionCPU0 = resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo0");
            this._OptionCPUItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = string.Format(strOptionCPU0, 0)
            });
            this._remoteOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = string.Format(strOptionCPU0, 0)
            });
            this._MPOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = string.Format(strOptionCPU0, 0)
            });
            this._EthernetOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = string.Format(strOptionCPU0, 0)
            });

            // CPU選択項目追加
            string strOptionCPU = resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo1");
            // The loop runs i = 1 to 16. The format gets i as both arguments, so for i = 5 all
            // four lists receive id 5 with the same label.
            for (int i = 1; i < 17; ++i)
            {
                this._OptionCPUItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = string.Format(strOptionCPU, i, i)
                });
                this._remoteOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = string.Format(strOptionCPU, i, i)
                });
                this._MPOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = string.Format(strOptionCPU, i, i)
                });
                this._EthernetOptionCPUItems.Add(new Interfaces.ConnectComboInfo()
                {
                    id = i,
                    Name = string.Format(strOptionCPU, i, i)
                });
            }

            // Id 0 is the form that ChangeDispType pairs with the Ver7 panel and port 15000; id 1
            // pairs with Ver6 and port 12000.
            this._remoteCommunicationformItems = new List<Interfaces.ConnectComboInfo>();
            this._remoteCommunicationformItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_CformVer7")
            });
            this._remoteCommunicationformItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 1,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_CformVer6")
            });

            // A single port choice whose id is 9 rather than 0.
            this._remoteCommunicationPortItems = new List<Interfaces.ConnectComboInfo>();
            // 通信ポート項目追加
            this._remoteCommunicationPortItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 9,
                Name = "PCI[1]"
            });

            this._MECHATROLINKItems = new List<Interfaces.ConnectComboInfo>();
            this._MECHATROLINKItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_MECHATROLINKType2")
            });
            this._MECHATROLINKItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 1,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_MECHATROLINKType3")
            });

            // In ChangeDispEthernetType, id 0 selects the direct device and id 1 the SVD device.
            this._EthernetTypeItems = new List<Interfaces.ConnectComboInfo>();
            this._EthernetTypeItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_EthernetType_Direct")
            });
            this._EthernetTypeItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 1,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_EthernetType_SVD")
            });

            // In ChangePCISeriesType, id 0 maps to SelectDevicePCI and id 1 to
            // SelectDevicePCIExpress. The remote series uses the same 0 and 1 values for its own
            // device pair.
            this._PCISeriesItems = new List<Interfaces.ConnectComboInfo>();
            this._PCISeriesItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 0,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP2000")
            });
            this._PCISeriesItems.Add(new Interfaces.ConnectComboInfo()
            {
                id = 1,
                Name = resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP3000")
            });
        }

        /// <summary>
        /// Backing field for the central device switch; only the setter below writes it.
        /// </summary>
        Interfaces.SelectDevice _selectDevice;
        /// <summary>
        /// The setter always runs, even for the same value, so reassigning refreshes the panels and
        /// the bound list. Each case shows one of the controller, PCI, PLC, remote or Ethernet
        /// panels and hides the others, then binds the dictionary list for that device kind, or
        /// null. Both Ethernet devices share one panel, and any unlisted value hides all panels.
        /// </summary>
        public Interfaces.SelectDevice selectDevice
        {
            get
            {
                return this._selectDevice;
            }
            set
            {
                this._selectDevice = value;
                switch (this._selectDevice)
                {
                    // Controller
                    case Interfaces.SelectDevice.SelectDeviceMP:
                        this.ControllerViewVisible = Visibility.Visible;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Hidden;
                        // Looks up by the enum name text, the same key CreateDictRangeSearchData
                        // uses.
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDeviceMP.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDeviceMP.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // PCI
                    case Interfaces.SelectDevice.SelectDevicePCI:
                    case Interfaces.SelectDevice.SelectDevicePCIExpress:
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Visible;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Hidden;
                        // PCI and PCI Express share the PCI key, so both see the same list.
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDevicePCI.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDevicePCI.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // PLC
                    case Interfaces.SelectDevice.SelectDevicePLC:
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Visible;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Hidden;
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDevicePLC.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDevicePLC.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // Remote
                    case Interfaces.SelectDevice.SelectDeviceRemoteCM:
                    case Interfaces.SelectDevice.SelectDeviceRemotePCI:
                    case Interfaces.SelectDevice.SelectDeviceRemotePCIExpress:
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Visible;
                        this.EthernetDirectSettingVisibility = Visibility.Hidden;
                        // All three remote kinds share the RemotePCI key.
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDeviceRemotePCI.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDeviceRemotePCI.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // Ethernet Direct
                    case Interfaces.SelectDevice.SelectDeviceEthernetDirect:
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Visible;
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDeviceEthernetDirect.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDeviceEthernetDirect.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // Ethernet SVD
                    case Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD:
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Visible;
                        if (this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD.ToString()))
                        {
                            this.RangeSearchConditionsData = this._dictSearchCondition[Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD.ToString()];
                        }
                        else
                        {
                            this.RangeSearchConditionsData = null;
                        }
                        break;
                    // Covers SelectDeviceInitial, which InitialiseView assigns, and any value not
                    // listed above.
                    default:
                        // 初期化　
                        this.ControllerViewVisible = Visibility.Hidden;
                        this.PCIViewVisible = Visibility.Hidden;
                        this.PLCSettingVisibility = Visibility.Hidden;
                        this.RemoteSettingVisibility = Visibility.Hidden;
                        this.EthernetDirectSettingVisibility = Visibility.Hidden;
                        this.RangeSearchConditionsData = null;
                        break;
                }
            }
        }

        /// <summary>
        /// The Visibility setters in this class always notify, without comparing old and new
        /// values.
        /// </summary>
        public Visibility ControllerViewVisible
        {
            get
            {
                return this._controllerViewVisible;
            }
            set
            {
                this._controllerViewVisible = value;
                this.OnPropertyChanged("ControllerViewVisible");
            }
        }

        public Visibility PCIViewVisible
        {
            get
            {
                return this._pCIViewVisible;
            }
            set
            {
                this._pCIViewVisible = value;
                this.OnPropertyChanged("PCIViewVisible");
            }
        }

        /// <summary>
        /// Lists have getters only; InitialiseView raises their change after InitialItems replaces
        /// the lists.
        /// </summary>
        public List<Interfaces.ConnectComboInfo> CPUNoItems
        {
            get
            {
                return this._CPUNoItems;
            }
        }

        public List<Interfaces.ConnectComboInfo> OptionCPUItems
        {
            get
            {
                return this._OptionCPUItems;
            }
        }

        /// <summary>
        /// Holds a zero-based CPU combo id; a stored CPU number of 1 becomes 0 here.
        /// </summary>
        public int SelectedCPUNo
        {
            get
            {
                return this._SelectedCPUNo;
            }

            set
            {
                if (this._SelectedCPUNo == value) return;

                this._SelectedCPUNo = value;
                OnPropertyChanged("SelectedCPUNo");
            }
        }

        public int SelectedOptionCPU
        {
            get
            {
                return this._SelectedOptionCPU;
            }

            set
            {
                if (this._SelectedOptionCPU == value) return;

                this._SelectedOptionCPU = value;
                OnPropertyChanged("SelectedOptionCPU");
            }
        }

        public bool CPUNoEnable
        {
            get
            {
                return this._CPUNoEnable;
            }

            set
            {
                if (this._CPUNoEnable == value) return;

                this._CPUNoEnable = value;
                OnPropertyChanged("CPUNoEnable");
            }
        }

        public bool OptionCPUEnable
        {
            get
            {
                return this._OptionCPUEnable;
            }

            set
            {
                if (this._OptionCPUEnable == value) return;

                this._OptionCPUEnable = value;
                OnPropertyChanged("OptionCPUEnable");
            }
        }


        /// <summary>
        /// オンライン設定有効化条件設定
        /// </summary>
        /// <param name="onlineServoComponentID"></param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // Locks the settings to a connected component; uint.MaxValue is taken as no component.
            // For a DEVICE_MP component, it copies the connection data for its CMDeviceType into
            // the matching properties. It then turns off every edit and ping enable flag, whether
            // or not one of the branches matched. Non-MP or missing components leave everything
            // unchanged.
            if (0 <= onlineServoComponentID && onlineServoComponentID != uint.MaxValue)
            {
                // A null result from componentService leaves the view untouched.
                NorroBex.Infrastructure.Interfaces.IComponent component = this.componentService.GetComponent(onlineServoComponentID);
                if (component != null)
                {
                    NorroBex.Infrastructure.Interfaces.ComponentInfo cInfo = component.GetComponentInfo();
                    if (cInfo.DeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.DeviceTypeNum.DEVICE_MP)
                    {
                        // The port number decides remote or local, and so which set of properties
                        // is filled.
                        bool bRemote = Modules.Connect.Interfaces.Remote.CheckRemote(cInfo.MDLConInfo.MP.nPortNo);
                        // Each CMDeviceType branch fills only the properties its panel shows; the
                        // remaining fields keep their values.
                        if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER)
                        {
                            if (!bRemote)
                            {
                                // Only a local MP controller sets the address and option CPU; a
                                // remote one fills nothing here.
                                this.IPAddressMP = cInfo.MDLConInfo.MP.IPAddress;
                                // nCpuNo packs two bytes: the low byte is the CPU number and the
                                // next byte the option CPU. For 0x0302, the option CPU is 3 and
                                // the CPU number is 2.
                                int nOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                                this.MPSelectedOptionCPU = nOptionCPU;
                            }
                        }
                        else if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PCI)
                        {
                            if (!bRemote)
                            {
                                int nCpuNo = (cInfo.MDLConInfo.MP.nCpuNo & 0xff);
                                int nOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                                // CPU numbers are stored from 1 but the combo ids start at 0, so
                                // CPU number 2 becomes selection 1.
                                this.SelectedCPUNo = nCpuNo - 1;
                                this.SelectedOptionCPU = nOptionCPU;
                                // The series here follows the device type, 0 for PCI and 1 for PCI
                                // Express. Setting it reruns ChangePCISeriesType, which may switch
                                // selectDevice and publish the series event.
                                this.SelectedPCISeries = 0;
                            }
                            else
                            {
                                // nKind 0 gives form 0 and any other value form 1. The form setter
                                // reruns ChangeDispType, which also writes RemotePCPort, so the
                                // stored port is applied after it.
                                this.SelectedRemoteCommunicationform = cInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                                this.RemotePCIPAddress = cInfo.MDLConInfo.Client.ServerIPAddress;
                                // Setting the series reruns ChangeRemotePCISeriesType. That can
                                // switch selectDevice between RemotePCI and RemotePCIExpress, and
                                // for series 1 it forces the form back to 0, which resets the port,
                                // so it too comes before RemotePCPort.
                                this.SelectedRemotePCISeries = cInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                                this.RemotePCPort = cInfo.MDLConInfo.Client.ServerPortNo;
                                // The raw nKind value is used as the port selection id.
                                this.SelectedRemoteCommunicationPort = cInfo.MDLConInfo.Client.nKind;
                                // Same byte split as the local case: the low byte minus one gives
                                // the CPU combo id, and the next byte gives the option CPU.
                                this.SelectedRemoteCPUNo = (cInfo.MDLConInfo.MP.nCpuNo & 0xff) - 1;
                                this.SelectedRemoteOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            }
                        }
                        else if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                        {
                            if (!bRemote)
                            {
                                int nCpuNo = (cInfo.MDLConInfo.MP.nCpuNo & 0xff);
                                int nOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                                this.SelectedCPUNo = nCpuNo - 1;
                                this.SelectedOptionCPU = nOptionCPU;
                                this.SelectedPCISeries = 1;
                            }
                            else
                            {
                                // Same order as the PCI remote branch: form, address, series, then
                                // port, because both the form and series setters can rewrite
                                // RemotePCPort.
                                this.SelectedRemoteCommunicationform = cInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                                this.RemotePCIPAddress = cInfo.MDLConInfo.Client.ServerIPAddress;
                                this.SelectedRemotePCISeries = cInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                                this.RemotePCPort = cInfo.MDLConInfo.Client.ServerPortNo;
                                this.SelectedRemoteCommunicationPort = cInfo.MDLConInfo.Client.nKind;
                                this.SelectedRemoteCPUNo = (cInfo.MDLConInfo.MP.nCpuNo & 0xff) - 1;
                                this.SelectedRemoteOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            }
                        }
                        else if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PLC)
                        {
                            this.PLCIPAddress = cInfo.MDLConInfo.MP.IPAddress;
                            // Only filled when a range-search list is bound. The values go into
                            // its first item, the single item CreateRangeSearchConditionList puts
                            // in the PLC list.
                            if (this.RangeSearchConditionsData != null)
                            {
                                // ulType 1 maps to MechatroLinkType 1; every other value maps to
                                // 0.
                                if (cInfo.MDLConInfo.MP.ulType == 1)
                                {
                                    this.RangeSearchConditionsData[0].MechatroLinkType = 1;
                                }
                                else
                                {
                                    this.RangeSearchConditionsData[0].MechatroLinkType = 0;
                                }
                                // The casts to ushort keep only the low 16 bits of each stored
                                // value.
                                this.RangeSearchConditionsData[0].LineNumber = (ushort)cInfo.MDLConInfo.MP.nCirNo;
                                this.RangeSearchConditionsData[0].AxisRangeStart = (ushort)cInfo.MDLConInfo.MP.nAxisRangeStart;
                                this.RangeSearchConditionsData[0].AxisRangeEnd = (ushort)cInfo.MDLConInfo.MP.nAxisRangeEnd;
                            }
                        }
                        else if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                        {
                            this.EthernetIPAddress = cInfo.MDLConInfo.MP.IPAddress;
                            // Setting the type reruns ChangeDispEthernetType only when it changes;
                            // that may switch selectDevice and publish the type event.
                            this.EthernetTypeSelected = 0;
                        }
                        else if (cInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                        {
                            this.EthernetIPAddress = cInfo.MDLConInfo.MP.IPAddress;
                            this.EthernetTypeSelected = 1;
                            // Only the SVD variant carries an option CPU, taken from the second
                            // byte of nCpuNo.
                            int nOptionCPU = (cInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            this.EthernetSelectedOptionCPU = nOptionCPU;
                        }
                        // From here every edit and ping flag is cleared, which disables the bound
                        // controls while the component is fixed.
                        this.PCSettingEnable = false;

                        this.MPPingEnable = false;
                        this.MPSearchEnable = false;
                        this.IPAddressMPEnable = false;
                        this.CPUNoEnable = false;
                        this.OptionCPUEnable = false;

                        this.RemoteCPUNoEnable = false;
                        this.RemoteOptionCPUEnable = false;
                        this.RemoteCommunicationEnable = false;
                        this.RemoteCommunicationPortEnable = false;
                        this.PLCEnable = false;

                        this.MPOptionCPUEnable = false;

                        this.PLCPingEnable = false;
                        this.RemotePingEnable = false;

                        this.EthernetTypeEnable = false;
                        this.PCISeriesEnable = false;
                        this.RemotePCISeriesEnable = false;
                        this.RemoteCommunicationFormEnable = false;
                    }
                }
            }
        }

        /// <summary>
        /// オンライン設定（前回設定値）を復元
        /// </summary>
        public void RestoreOnlineSetting(NorroBex.Infrastructure.Interfaces.ComponentInfo componentInfo)
        {
            // Refills the properties from a saved ComponentInfo without disabling anything. Null
            // or non-MP input is ignored. Unlike FixOnlineSetting, the local series is read from
            // nServerPortId, and a remote port of 0 or less keeps the current RemotePCPort. The
            // series and form are only set when the current selectDevice does not belong to the
            // other PCI family.
            if (componentInfo != null)
            {
                if (componentInfo.DeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.DeviceTypeNum.DEVICE_MP)
                {
                    // Same remote test as FixOnlineSetting; it picks the local or remote property
                    // set in the PCI branches.
                    bool bRemote = Modules.Connect.Interfaces.Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo);

                    // The label is set to the MP text first; the PLC branch replaces it.
                    this.OnlineMPViewPLC = resourceService.GetResourceString(strResouceName, "OnlineMPView_MP");
                    if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER)
                    {
                        if (!bRemote)
                        {
                            // The address setter also clears PingResult.
                            this.IPAddressMP = componentInfo.MDLConInfo.MP.IPAddress;
                            int nOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            this.MPSelectedOptionCPU = nOptionCPU;
                        }
                    }
                    else if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PCI)
                    {
                        if (!bRemote)
                        {
                            int nCpuNo = (componentInfo.MDLConInfo.MP.nCpuNo & 0xff);
                            int nOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            this.SelectedCPUNo = nCpuNo - 1;
                            this.SelectedOptionCPU = nOptionCPU;
                            // Left alone while a remote PCI device is selected, so the local
                            // series combo keeps its value.
                            if (selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCI 
                                && selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
                            {
                                // nServerPortId 6 gives series 0 and anything else series 1. The
                                // setter reruns ChangePCISeriesType, which may switch selectDevice
                                // between PCI and PCI Express and publish the series event.
                                this.SelectedPCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                            }
                        }
                        else
                        {
                            // The remote address is restored even when the form and series are
                            // skipped below.
                            this.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                            if (selectDevice != Interfaces.SelectDevice.SelectDevicePCI
                                && selectDevice != Interfaces.SelectDevice.SelectDevicePCIExpress)
                            {
                                // Setting form and series reruns ChangeDispType and
                                // ChangeRemotePCISeriesType. These rewrite RemotePCPort, switch
                                // selectDevice between the remote PCI kinds and publish the remote
                                // series event, so the saved port is applied after them.
                                this.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                                this.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                            }
                            // A saved port of zero or less keeps the current port; after the form
                            // setter above, that is 15000 for form 0 or 12000 for form 1.
                            if (componentInfo.MDLConInfo.Client.ServerPortNo > 0)
                            {
                                this.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                            }
                            this.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                            // Low byte minus one gives the remote CPU combo id, the same
                            // conversion as the local CPU number.
                            this.SelectedRemoteCPUNo = (componentInfo.MDLConInfo.MP.nCpuNo & 0xff) - 1;
                            this.SelectedRemoteOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                        }
                    }
                    else if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                    {
                        if (!bRemote)
                        {
                            int nCpuNo = (componentInfo.MDLConInfo.MP.nCpuNo & 0xff);
                            int nOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                            this.SelectedCPUNo = nCpuNo - 1;
                            this.SelectedOptionCPU = nOptionCPU;
                            if (selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCI
                                && selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
                            {
                                this.SelectedPCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                            }
                        }
                        else
                        {
                            this.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                            if (selectDevice != Interfaces.SelectDevice.SelectDevicePCI
                                && selectDevice != Interfaces.SelectDevice.SelectDevicePCIExpress)
                            {
                                // Same as the PCI case: form and series come first, since both
                                // setters rewrite RemotePCPort.
                                this.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                                this.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                            }
                            if (componentInfo.MDLConInfo.Client.ServerPortNo > 0)
                            {
                                this.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                            }
                            this.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                            this.SelectedRemoteCPUNo = (componentInfo.MDLConInfo.MP.nCpuNo & 0xff) - 1;
                            this.SelectedRemoteOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                        }
                    }
                    else if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_PLC)
                    {
                        // Overrides the MP label set at the start of the method.
                        this.OnlineMPViewPLC = resourceService.GetResourceString(strResouceName, "OnlineMPView_PLC");
                        this.PLCIPAddress = componentInfo.MDLConInfo.MP.IPAddress;
                        // Same first-item update as in FixOnlineSetting; it is skipped when no
                        // list is bound.
                        if (this.RangeSearchConditionsData != null)
                        {
                            if (componentInfo.MDLConInfo.MP.ulType == 1)
                            {
                                this.RangeSearchConditionsData[0].MechatroLinkType = 1;
                            }
                            else
                            {
                                this.RangeSearchConditionsData[0].MechatroLinkType = 0;
                            }
                            this.RangeSearchConditionsData[0].LineNumber = (ushort)componentInfo.MDLConInfo.MP.nCirNo;
                            this.RangeSearchConditionsData[0].AxisRangeStart = (ushort)componentInfo.MDLConInfo.MP.nAxisRangeStart;
                            this.RangeSearchConditionsData[0].AxisRangeEnd = (ushort)componentInfo.MDLConInfo.MP.nAxisRangeEnd;
                        }
                    }
                    else if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                    {
                        this.EthernetIPAddress = componentInfo.MDLConInfo.MP.IPAddress;
                        this.EthernetTypeSelected = 0;
                    }
                    else if (componentInfo.CMDeviceType == NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                    {
                        this.EthernetIPAddress = componentInfo.MDLConInfo.MP.IPAddress;
                        this.EthernetTypeSelected = 1;
                        int nOptionCPU = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff;
                        this.EthernetSelectedOptionCPU = nOptionCPU;
                    }
                }
            }
        }

        /// <summary>
        /// The setter raises the change twice, first with null and then with the new value, so
        /// bindings see a different value even when the same collection instance is assigned again.
        /// </summary>
        public ObservableCollection<DataItem.ItemRangeSearchConditions> RangeSearchConditionsData
        {
            get
            {
                return this._rangeSearchConditionsData;
            }
            set
            {
                this._rangeSearchConditionsData = null;
                this.OnPropertyChanged("RangeSearchConditionsData");
                this._rangeSearchConditionsData = value;
                this.OnPropertyChanged("RangeSearchConditionsData");
            }
        }

        public Visibility PLCSettingVisibility
        {
            get
            {
                return this._PLCSettingVisibility;
            }
            set
            {
                this._PLCSettingVisibility = value;
                OnPropertyChanged("PLCSettingVisibility");
            }
        }

        public Visibility EthernetDirectSettingVisibility
        {
            get
            {
                return this._EthernetDirectSettingVisibility;
            }
            set
            {
                this._EthernetDirectSettingVisibility = value;
                this.OnPropertyChanged("EthernetDirectSettingVisibility");
            }
        }

        public Visibility RemoteSettingVisibility
        {
            get
            {
                return this._remoteSettingVisibility;
            }
            set
            {
                this._remoteSettingVisibility = value;
                this.OnPropertyChanged("RemoteSettingVisibility");
            }
        }
        public Visibility RPCIViewVisible
        {
            get
            {
                return this._rPCIViewVisible;
            }
            set
            {
                this._rPCIViewVisible = value;
                this.OnPropertyChanged("RPCIViewVisible");
                // Hiding the remote PCI view resets the Ver7/Ver6 pair to the constructor's
                // default, with Ver7 shown.
                if (value != Visibility.Visible)
                {
                    this.RPCIVer7ViewVisible = Visibility.Visible;
                    this.RPCIVer6ViewVisible = Visibility.Collapsed;
                }
            }
        }

        public Visibility RPCIVer7ViewVisible
        {
            get
            {
                return this._rPCIVer7ViewVisible;
            }
            set
            {
                this._rPCIVer7ViewVisible = value;
                this.OnPropertyChanged("RPCIVer7ViewVisible");
            }
        }

        public Visibility RPCIVer6ViewVisible
        {
            get
            {
                return this._rPCIVer6ViewVisible;
            }
            set
            {
                this._rPCIVer6ViewVisible = value;
                this.OnPropertyChanged("RPCIVer6ViewVisible");
            }
        }

        public Visibility RControllerViewVisible
        {
            get
            {
                return this._rControllerViewVisible;
            }
            set
            {
                this._rControllerViewVisible = value;
                this.OnPropertyChanged("RControllerViewVisible");
            }
        }
        private string _remoteIPCheckMsg = string.Empty;
        /// <summary>
        /// Message text for the remote address check; it notifies on every assignment.
        /// </summary>
        public string RemoteIPCheckMsg
        {
            get
            {
                return this._remoteIPCheckMsg;
            }
            set
            {
                this._remoteIPCheckMsg = value;
                this.OnPropertyChanged("RemoteIPCheckMsg");
            }
        }

        /// <summary>
        /// Default remote server address, used until FixOnlineSetting or RestoreOnlineSetting
        /// writes one.
        /// </summary>
        private string _remotePCIPAddress = "192.168.1.200";
        public string RemotePCIPAddress
        {
            get
            {
                return this._remotePCIPAddress;
            }
            set
            {
                if (this._remotePCIPAddress != value)
                {
                    this._remotePCIPAddress = value;
                    OnPropertyChanged("RemotePCIPAddress");
                }
            }
        }

        private int _remotePCIPError;
        public int RemotePCIPError
        {
            get
            {
                return this._remotePCIPError;
            }
            set
            {
                if (this._remotePCIPError != value)
                {
                    this._remotePCIPError = value;
                    OnPropertyChanged("RemotePCIPError");
                }
            }
        }

        private string _remotePCPassword = string.Empty;
        public string RemotePCPassword
        {
            get
            {
                return this._remotePCPassword;
            }
            set
            {
                if (this._remotePCPassword != value)
                {
                    this._remotePCPassword = value;
                    OnPropertyChanged("RemotePCPassword");
                }
            }
        }
        /// <summary>
        /// 15000 is also the port ChangeDispType sets for form 0, the field default of the form
        /// selection.
        /// </summary>
        private int _remotePCPort = 15000;
        public int RemotePCPort
        {
            get
            {
                return this._remotePCPort;
            }
            set
            {
                if (this._remotePCPort != value)
                {
                    this._remotePCPort = value;
                    OnPropertyChanged("RemotePCPort");
                }
            }
        }

        /// <summary>
        /// Ids 0 and 1 of this list are the values SelectedRemoteCommunicationform passes to
        /// ChangeDispType.
        /// </summary>
        public List<Interfaces.ConnectComboInfo> RemoteCommunicationformItems
        {
            get
            {
                return this._remoteCommunicationformItems;
            }
        }

        public List<Interfaces.ConnectComboInfo> RemoteCommunicationPortItems
        {
            get
            {
                return this._remoteCommunicationPortItems;
            }
        }

        public List<Interfaces.ConnectComboInfo> RemoteCPUNoItems
        {
            get
            {
                return this._remoteCPUNoItems;
            }
        }

        public List<Interfaces.ConnectComboInfo> RemoteOptionCPUItems
        {
            get
            {
                return this._remoteOptionCPUItems;
            }
        }
        private string _PLCIPCheckMsg = string.Empty;
        public string PLCIPCheckMsg
        {
            get
            {
                return this._PLCIPCheckMsg;
            }
            set
            {
                this._PLCIPCheckMsg = value;
                this.OnPropertyChanged("PLCIPCheckMsg");
            }
        }
        private string _PLCIPAddress = string.Empty;
        /// <summary>
        /// Written by FixOnlineSetting and RestoreOnlineSetting, and read by PingExecute when PLC
        /// is selected.
        /// </summary>
        public string PLCIPAddress
        {
            get
            {
                return this._PLCIPAddress;
            }
            set
            {
                if (this._PLCIPAddress != value)
                {
                    this._PLCIPAddress = value;
                    OnPropertyChanged("PLCIPAddress");
                }
            }
        }

        private int _PLCIPError;
        public int PLCIPError
        {
            get
            {
                return this._PLCIPError;
            }
            set
            {
                if (this._PLCIPError != value)
                {
                    this._PLCIPError = value;
                    OnPropertyChanged("PLCIPError");
                }
            }
        }

        public List<Interfaces.ConnectComboInfo> MECHATROLINKItems
        {
            get
            {
                return this._MECHATROLINKItems;
            }
        }

        /// <summary>
        /// No equality check: every assignment reruns ChangeDispType, which may rewrite
        /// RemotePCPort and the series.
        /// </summary>
        public int SelectedRemoteCommunicationform
        {
            get
            {
                return this._selectedRemoteCommunicationform;
            }

            set
            {
                this._selectedRemoteCommunicationform = value;
                this.OnPropertyChanged("SelectedRemoteCommunicationform");
                // ChangeDispType returns early unless a remote PCI device is selected, so outside
                // that family only the stored value changes.
                ChangeDispType();
            }
        }

        public int SelectedRemoteCommunicationPort
        {
            get
            {
                return this._selectedRemoteCommunicationPort;
            }

            set
            {
                if (this._selectedRemoteCommunicationPort == value) return;

                this._selectedRemoteCommunicationPort = value;
                OnPropertyChanged("SelectedRemoteCommunicationPort");
            }
        }
        public int SelectedRemoteCPUNo
        {
            get
            {
                return this._selectedRemoteCPUNo;
            }

            set
            {
                if (this._selectedRemoteCPUNo == value) return;

                this._selectedRemoteCPUNo = value;
                OnPropertyChanged("SelectedRemoteCPUNo");
            }
        }

        public int SelectedRemoteOptionCPU
        {
            get
            {
                return this._selectedRemoteOptionCPU;
            }

            set
            {
                if (this._selectedRemoteOptionCPU == value) return;

                this._selectedRemoteOptionCPU = value;
                OnPropertyChanged("SelectedRemoteOptionCPU");
            }
        }
        public int SelectedMECHATROLINK
        {
            get
            {
                return this._selectedMECHATROLINK;
            }

            set
            {
                if (this._selectedMECHATROLINK == value) return;

                this._selectedMECHATROLINK = value;
                OnPropertyChanged("SelectedMECHATROLINK");
            }
        }
        /// <summary>
        /// When false, ChangeDispType no longer re-enables the remote series combo for form 0.
        /// </summary>
        public bool RemoteCommunicationEnable
        {
            get
            {
                return this._remoteCommunicationEnable;
            }

            set
            {
                if (this._remoteCommunicationEnable == value) return;

                this._remoteCommunicationEnable = value;
                OnPropertyChanged("RemoteCommunicationEnable");
            }
        }
        public bool PLCEnable
        {
            get
            {
                return this._PLCEnable;
            }

            set
            {
                if (this._PLCEnable == value) return;

                this._PLCEnable = value;
                OnPropertyChanged("PLCEnable");
            }
        }
        public bool RemoteCommunicationPortEnable
        {
            get
            {
                return this._remoteCommunicationPortEnable;
            }

            set
            {
                if (this._remoteCommunicationPortEnable == value) return;

                this._remoteCommunicationPortEnable = value;
                OnPropertyChanged("RemoteCommunicationPortEnable");
            }
        }

        public bool RemoteCPUNoEnable
        {
            get
            {
                return this._remoteCPUNoEnable;
            }

            set
            {
                if (this._remoteCPUNoEnable == value) return;

                this._remoteCPUNoEnable = value;
                OnPropertyChanged("RemoteCPUNoEnable");
            }
        }

        public bool RemoteOptionCPUEnable
        {
            get
            {
                return this._remoteOptionCPUEnable;
            }

            set
            {
                if (this._remoteOptionCPUEnable == value) return;

                this._remoteOptionCPUEnable = value;
                OnPropertyChanged("RemoteOptionCPUEnable");
            }
        }

        private string _EthernetIPAddress = string.Empty;
        /// <summary>
        /// Target of the Ethernet ping and the source SearchIPChecked derives the search prefix
        /// from; MPSearch writes it for the SVD device.
        /// </summary>
        public string EthernetIPAddress
        {
            get
            {
                return this._EthernetIPAddress;
            }
            set
            {
                if (this._EthernetIPAddress != value)
                {
                    this._EthernetIPAddress = value;
                    OnPropertyChanged("EthernetIPAddress");
                }
            }
        }

        private string _EthernetPingResult;
        public string EthernetPingResult
        {
            get
            {
                return this._EthernetPingResult;
            }
            set
            {
                this._EthernetPingResult = value;
                this.OnPropertyChanged("EthernetPingResult");
            }
        }

        /// <summary>
        /// Lazily created; it shares CanEthernetDirectPing with the IP search command.
        /// </summary>
        private DelegateCommand _btnEthernetPingCommand = null;
        public ICommand BtnEthernetPingCommand
        {
            get
            {
                if (this._btnEthernetPingCommand == null)
                {
                    this._btnEthernetPingCommand = new DelegateCommand(EthernetDirectPing, CanEthernetDirectPing);
                }
                return this._btnEthernetPingCommand;
            }
        }

        private bool _EthernetPingEnable;
        public bool EthernetPingEnable
        {
            get
            {
                return this._EthernetPingEnable;
            }
            set
            {
                if (this._EthernetPingEnable == value) return;
                this._EthernetPingEnable = value;
                this.OnPropertyChanged("EthernetPingEnable");
            }
        }
        private bool _btnEthernetPingEnable;
        public bool BtnEthernetPingEnable
        {
            get
            {
                return this._btnEthernetPingEnable;
            }
            set
            {
                // The ping and IP search commands both use CanEthernetDirectPing, so both are told
                // to re-query.
                this._btnEthernetPingEnable = value;
                ((DelegateCommand)this.BtnEthernetPingCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)this.BtnIPSearchEthernetCommand).RaiseCanExecuteChanged();
            }
        }
        private bool CanEthernetDirectPing()
        {
            return this._btnEthernetPingEnable;
        }
        /// <summary>
        /// Pings the address PingExecute picks from the current selectDevice and shows the returned
        /// text.
        /// </summary>
        private void EthernetDirectPing()
        {
            this.EthernetPingResult = this.PingExecute();
        }

        /// <summary>
        /// Chooses between the remote controller and remote PCI views from the current
        /// selectDevice. Setting RPCIViewVisible to Hidden also resets the Ver7/Ver6 pair. This
        /// class does not call it itself, so callers run it after changing selectDevice.
        /// </summary>
        public void ChangeConType()
        {
            if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemoteCM)
            {
                this.RControllerViewVisible = Visibility.Visible;
                this.RPCIViewVisible = Visibility.Hidden;
            }
            else if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemotePCI)
            {
                this.RControllerViewVisible = Visibility.Hidden;
                this.RPCIViewVisible = Visibility.Visible;
            }
            else if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
            {
                this.RControllerViewVisible = Visibility.Hidden;
                this.RPCIViewVisible = Visibility.Visible;
            }
            else
            {
                this.RControllerViewVisible = Visibility.Hidden;
                this.RPCIViewVisible = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Runs only for the remote PCI kinds. Form 0 shows the Ver7 panel, sets port 15000 and
        /// re-enables the series combo if remote communication is editable. Any other form shows
        /// Ver6, sets port 12000, forces series 0 and disables the series combo. Forcing series 0
        /// reruns ChangeRemotePCISeriesType, which selects RemotePCI and enables the form combo; it
        /// does not call back here, so there is no loop.
        /// </summary>
        public void ChangeDispType()
        {
            if (this.selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCI 
                && this.selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
            {
                return;
            }
            if (this.SelectedRemoteCommunicationform.Equals(0))
            {
                this.RPCIVer7ViewVisible = Visibility.Visible;
                this.RPCIVer6ViewVisible = Visibility.Collapsed;
                // This overwrites any port typed or restored earlier, which is why the restore
                // code applies the saved port after setting the form.
                this.RemotePCPort = 15000;
                if (this.RemoteCommunicationEnable)
                {
                    this.RemotePCISeriesEnable = true;
                }
            }
            else
            {
                this.RPCIVer7ViewVisible = Visibility.Collapsed;
                this.RPCIVer6ViewVisible = Visibility.Visible;
                this.RemotePCPort = 12000;
                // Example: choosing form 1 while RemotePCIExpress is selected switches
                // selectDevice to RemotePCI through the series setter.
                this.SelectedRemotePCISeries = 0;
                this.RemotePCISeriesEnable = false;
            }
        }

        /// <summary>
        /// Adds the PLC search list once; the ContainsKey check keeps a second call from throwing
        /// on a duplicate key.
        /// </summary>
        private void CreateDictRangeSearchData()
        {
            if (!this._dictSearchCondition.ContainsKey(Interfaces.SelectDevice.SelectDevicePLC.ToString()))
            {
                this._dictSearchCondition.Add(
                    Interfaces.SelectDevice.SelectDevicePLC.ToString(),
                    this.CreateRangeSearchConditionList(Interfaces.SelectDevice.SelectDevicePLC));
            }
        }

        private ObservableCollection<DataItem.ItemRangeSearchConditions> CreateRangeSearchConditionList(Interfaces.SelectDevice selectDevice)
        {
            ObservableCollection<DataItem.ItemRangeSearchConditions> rangeSearchConditions =
                new ObservableCollection<DataItem.ItemRangeSearchConditions>();
            switch (selectDevice)
            {
                case Interfaces.SelectDevice.SelectDevicePLC:
                    DataItem.ItemRangeSearchConditions rangeSearchConditionsItemPLC =
                        new DataItem.ItemRangeSearchConditions();
                    rangeSearchConditionsItemPLC.SearchOn = true;
                    rangeSearchConditionsItemPLC.LineNumber = 1;
                    rangeSearchConditionsItemPLC.MechatroLinkType = 1;
                    rangeSearchConditionsItemPLC.AxisRangeStart = 3;
                    rangeSearchConditionsItemPLC.AxisRangeEnd = 3;
                    rangeSearchConditions.Add(rangeSearchConditionsItemPLC);
                    break;
                case Interfaces.SelectDevice.SelectDeviceMP:
                    break;
                case Interfaces.SelectDevice.SelectDevicePCI:
                    break;
                case Interfaces.SelectDevice.SelectDeviceRemoteCM:
                    break;
                case Interfaces.SelectDevice.SelectDeviceRemotePCI:
                    break;
            }
            return rangeSearchConditions;
        }
        /// <summary>
        /// Returns true only when GetPCNetwork succeeds, a temporary adapter entry exists and its
        /// FriendlyName is not blank. This is the same test DispPCNetworkInfo uses to enable the
        /// network commands.
        /// </summary>
        private bool CheckPCNetworkInfoSet()
        {
            NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo netAdpaterInfo = null;
            NorroBex.Infrastructure.Interfaces.PCNetworkInfoData PCInfo = new NorroBex.Infrastructure.Interfaces.PCNetworkInfoData();
            if (!functionConnect.GetPCNetwork(ref PCInfo))
            {
                return false;
            }

            netAdpaterInfo = PCInfo.temporary;
            if (netAdpaterInfo == null)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(netAdpaterInfo.FriendlyName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gate for the PLC ping button, turned off by FixOnlineSetting.
        /// </summary>
        private bool _PLCPingEnable;
        public bool PLCPingEnable
        {
            get
            {
                return this._PLCPingEnable;
            }
            set
            {
                if (this._PLCPingEnable == value) return;
                this._PLCPingEnable = value;
                this.OnPropertyChanged("PLCPingEnable");
            }
        }

        private string _PLCPingResult;
        /// <summary>
        /// Notifies on every assignment, so a repeated identical result still refreshes.
        /// </summary>
        public string PLCPingResult
        {
            get
            {
                return this._PLCPingResult;
            }
            set
            {

                this._PLCPingResult = value;
                this.OnPropertyChanged("PLCPingResult");
            }
        }

        private DelegateCommand _btnPLCPingCommand = null;
        /// <summary>
        /// Lazily created; CanPLCPing reads the flag that DispPCNetworkInfo sets from the adapter
        /// check.
        /// </summary>
        public ICommand BtnPLCPingCommand
        {
            get
            {
                if (this._btnPLCPingCommand == null)
                {
                    this._btnPLCPingCommand = new DelegateCommand(PLCPing, CanPLCPing);
                }
                return this._btnPLCPingCommand;
            }
        }

        private bool _btnPLCPingEnabled;
        public bool BtnPLCPingEnabled
        {
            get
            {
                return _btnPLCPingEnabled;
            }
            set
            {
                // Raises CanExecuteChanged on each assignment so the PLC ping button follows at
                // once.
                _btnPLCPingEnabled = value;
                ((DelegateCommand)this.BtnPLCPingCommand).RaiseCanExecuteChanged();
            }
        }
        private bool CanPLCPing()
        {
            return _btnPLCPingEnabled;
        }
        private void PLCPing()
        {
            // PingExecute picks the PLC address only while PLC is the selected device.
            PLCPingResult = PingExecute();
        }

        private bool _RemotePingEnable;
        public bool RemotePingEnable
        {
            get
            {
                return this._RemotePingEnable;
            }
            set
            {
                if (this._RemotePingEnable == value) return;
                this._RemotePingEnable = value;
                this.OnPropertyChanged("RemotePingEnable");
            }
        }

        private string _RemotePingResult;
        public string RemotePingResult
        {
            get
            {
                return this._RemotePingResult;
            }
            set
            {

                this._RemotePingResult = value;
                this.OnPropertyChanged("RemotePingResult");
            }
        }

        /// <summary>
        /// Lazily created; its CanExecute follows the same adapter check as the other ping
        /// commands.
        /// </summary>
        private DelegateCommand _btnRemotePingCommand = null;
        public ICommand BtnRemotePingCommand
        {
            get
            {
                if (this._btnRemotePingCommand == null)
                {
                    this._btnRemotePingCommand = new DelegateCommand(RemotePing, CanRemotePing);
                }
                return this._btnRemotePingCommand;
            }
        }

        private bool _btnRemotePingEnabled;
        public bool BtnRemotePingEnabled
        {
            get
            {
                return _btnRemotePingEnabled;
            }
            set
            {
                _btnRemotePingEnabled = value;
                ((DelegateCommand)this.BtnRemotePingCommand).RaiseCanExecuteChanged();
            }
        }
        private bool CanRemotePing()
        {
            return _btnRemotePingEnabled;
        }
        private void RemotePing()
        {
            // PingExecute uses RemotePCIPAddress for both remote PCI kinds; for the remote
            // controller it returns empty without pinging.
            this.RemotePingResult = this.PingExecute();
        }
        /// <summary>
        /// Chooses the target from selectDevice: the MP address, the PLC address, the remote PCI
        /// address for both remote PCI kinds, or the Ethernet address for both Ethernet kinds. Any
        /// other device returns an empty string at once. After a successful parse and
        /// ChangePCNetwork, a single ping is sent. Only a success reply returns the OK text; every
        /// other path returns empty after any message box.
        /// </summary>
        private string PingExecute()
        {
            // コマンド処理
            string strResult = "";
            Mouse.OverrideCursor = Cursors.Wait;
            IPAddress target = null;
            bool bValidIP = true;
            try
            {
                if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceMP)
                {
                    target = IPAddress.Parse(this.IPAddressMP);
                }
                else if (this.selectDevice == Interfaces.SelectDevice.SelectDevicePLC)
                {
                    target = IPAddress.Parse(this.PLCIPAddress);
                }
                else if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemotePCI || this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
                {
                    target = IPAddress.Parse(this.RemotePCIPAddress);
                }
                else if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceEthernetDirect
                    || this.selectDevice == Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD)
                {
                    target = IPAddress.Parse(this.EthernetIPAddress);
                }
                else
                {
                    // This early return must clear the cursor itself, since the reset at the end
                    // is skipped.
                    Mouse.OverrideCursor = null;
                    return "";
                }
            }
            catch
            {
                string caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                messageBoxService.ShowMsg(caption,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                bValidIP = false;
            }
            if (bValidIP)
            {
                try
                {
                    NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo networkInfo = new NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo();
                    // When ChangePCNetwork returns false, no ping is sent and the result stays
                    // empty.
                    if (ConnectModuleCommon.ChangePCNetwork(functionConnect
                            , messageBoxService
                            , resourceService
                            , ref networkInfo))
                    {
                        Ping tmppPing = new Ping();
                        PingReply pingReply = tmppPing.Send(target);
                        if (pingReply.Status == IPStatus.Success)
                        {
                            strResult = resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                        }
                        else
                        {
                            string caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                            messageBoxService.ShowMsg(caption,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error,
                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                catch
                {
                    // The caption depends on the device: PLC and RemotePCI get their own setting
                    // messages, and all others, RemotePCIExpress included, get the general
                    // communication message.
                    string caption = "";
                    if (this.selectDevice == Interfaces.SelectDevice.SelectDevicePLC)
                    {
                        caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetPLCSetting");
                    }
                    else if (this.selectDevice == Interfaces.SelectDevice.SelectDeviceRemotePCI)
                    {
                        caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetRemoteSetting");
                    }
                    else
                    {
                        caption = resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                    }
                    messageBoxService.ShowMsg(caption,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            Mouse.OverrideCursor = null;
            return strResult;
        }
        /// <summary>
        /// Starts collapsed, so DirectSearchVisibility only becomes Visible after the first
        /// assignment here.
        /// </summary>
        private Visibility _SVDVisibility = Visibility.Collapsed;
        public Visibility SVDVisibility
        {
            get
            {
                return this._SVDVisibility;
            }
            set
            {
                this._SVDVisibility = value;
                this.OnPropertyChanged("SVDVisibility");
                // DirectSearchVisibility is always the opposite: a visible SVD area hides the
                // direct search area, and anything else shows it.
                if (this._SVDVisibility.Equals(Visibility.Visible))
                {
                    DirectSearchVisibility = Visibility.Collapsed;
                }
                else
                {
                    DirectSearchVisibility = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Address prefix ending in a dot. "..." is the placeholder until an adapter or Ethernet
        /// address supplies a real one.
        /// </summary>
        private string _SegmentIP = "...";
        public string SegmentIP
        {
            get
            {
                return _SegmentIP;
            }
            set
            {
                this._SegmentIP = value;
                this.OnPropertyChanged("SegmentIP");
            }
        }

        /// <summary>
        /// Last-octet bounds of the search range; either order works, because both callers swap
        /// them when ToIP is smaller.
        /// </summary>
        private int _FromIP = 1;
        public int FromIP
        {
            get
            {
                return this._FromIP;
            }
            set
            {
                this._FromIP = value;
                this.OnPropertyChanged("FromIP");
            }
        }

        private int _ToIP = 1;
        public int ToIP
        {
            get
            {
                return this._ToIP;
            }
            set
            {
                this._ToIP = value;
                this.OnPropertyChanged("ToIP");
            }
        }

        private Visibility _DirectSearchVisibility;
        public Visibility DirectSearchVisibility
        {
            get
            {
                return this._DirectSearchVisibility;
            }
            set
            {
                this._DirectSearchVisibility = value;
                this.OnPropertyChanged("DirectSearchVisibility");
            }
        }

        private bool _SearchIPChecked;
        public bool SearchIPChecked {
            get
            {
                IPAddress ip;
                if (IPAddress.TryParse(this.EthernetIPAddress, out ip))
                {
                    string strIP = ip.ToString();
                    this.SegmentIP = strIP.Substring(0, strIP.LastIndexOf('.') + 1);
                    int ipLastDigit;
                    // Stripping the prefix leaves the last octet as text.
                    if(Int32.TryParse(strIP.Replace(this.SegmentIP, string.Empty), out ipLastDigit))
                    {
                        if(ipLastDigit == this.ToIP)
                        {
                            _SearchIPChecked = false;
                        }
                        else
                        {
                            this.FromIP = ipLastDigit;
                            _SearchIPChecked = true;
                        }
                    }
                    else
                    {
                        _SearchIPChecked = false;
                    }
                }
                else
                {
                    _SearchIPChecked = false;
                }
                return this._SearchIPChecked;
            }
            set
            {
                this._SearchIPChecked = value;
                this.OnPropertyChanged("SearchIPChecked");
            }
        }

        private ObservableCollection<DataItem.SearchIPResult> _SearchIPResults = new ObservableCollection<DataItem.SearchIPResult>();
        public ObservableCollection<DataItem.SearchIPResult> SearchIPResults
        {
            get
            {
                return this._SearchIPResults;
            }
            set
            {
                this._SearchIPResults = value;
                this.OnPropertyChanged("SearchIPResults");
            }
        }
        /// <summary>
        /// Builds full addresses from SegmentIP and every last octet between FromIP and ToIP
        /// inclusive, in ascending order. With FromIP 20 and ToIP 10, the bounds are swapped and 11
        /// addresses, .10 to .20, are produced. Entries that do not parse as an address are
        /// skipped.
        /// </summary>
        public List<string> GetSearchIPList()
        {
            List<string> ipList = new List<string>();
            int fromValue = this.FromIP;
            int toValue = this.ToIP;
            if (toValue < fromValue)
            {
                fromValue = this.ToIP;
                toValue = this.FromIP;
            }
            for (int i = fromValue; i <= toValue; ++i)
            {
                IPAddress wk;
                if(IPAddress.TryParse(this.SegmentIP + i.ToString(), out wk))
                {
                    // ToString gives the parsed address in its normal text form.
                    ipList.Add(wk.ToString());
                }
            }
            return ipList;
        }

        private DelegateCommand _btnIPSearchEthernetCommand = null;
        public ICommand BtnIPSearchEthernetCommand
        {
            get
            {
                if (this._btnIPSearchEthernetCommand == null)
                {
                    // Shares CanEthernetDirectPing with the Ethernet ping command, so both follow
                    // BtnEthernetPingEnable.
                    this._btnIPSearchEthernetCommand = new DelegateCommand(EthernetIPSearch, CanEthernetDirectPing);
                }
                return this._btnIPSearchEthernetCommand;
            }
        }
        /// <summary>
        /// Scans the PC's own subnet: it confirms the network through ChangePCNetwork and pings
        /// each address in FromIP..ToIP except the PC's own. It then queries each responder through
        /// functionConnect.SearchEthernet and publishes the results as a new SearchIPResults
        /// collection. It returns early, leaving the previous results untouched, when the network
        /// check fails, nobody answers or no circuit is found. Exceptions are swallowed, and the
        /// cursor is reset in finally.
        /// </summary>
        private void EthernetIPSearch()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo networkInfo = new NorroBex.Infrastructure.Interfaces.CMAP_NetworkAdapterInfo();
                if (!ConnectModuleCommon.ChangePCNetwork(functionConnect
                        , messageBoxService
                        , resourceService
                        , ref networkInfo))
                {
                    return;
                }

                List<string> pingList = new List<string>();
                List<IPAddress> detectIPList = new List<IPAddress>();
                string currentIP = networkInfo.IPInfo.IPAddress;
                // The prefix comes from the PC adapter address and overwrites any prefix derived
                // from EthernetIPAddress.
                this.SegmentIP = currentIP.Substring(0, currentIP.LastIndexOf('.') + 1);
                int fromValue = this.FromIP;
                int toValue = this.ToIP;
                if (toValue < fromValue)
                {
                    fromValue = this.ToIP;
                    toValue = this.FromIP;
                }
                // For the range 1 to 254, this builds 254 addresses, pinged one after another on
                // this thread.
                for (int i = fromValue; i <= toValue; ++i)
                {
                    pingList.Add(this.SegmentIP + i.ToString());
                }
                foreach (string ip in pingList)
                {
                    // The PC's own address is skipped, so it is not reported as a device.
                    if (currentIP.Equals(ip))
                    {
                        continue;
                    }
                    IPAddress target = IPAddress.Parse(ip);
                    Ping tmppPing = new Ping();
                    // A timeout of 3 milliseconds per address keeps a large range quick; only
                    // hosts replying within it are kept.
                    PingReply pingReply = tmppPing.Send(target, 3);
                    if (pingReply.Status == IPStatus.Success)
                    {
                        detectIPList.Add(target);
                    }
                }
                if (detectIPList.Count == 0)
                {
                    return;
                }
                // SetEthernetPortInfoCheck fills nCircuit by reference. If -1 is left in place,
                // there is no circuit, and the scan stops without publishing results.
                int nCircuit = -1;
                functionConnect.SetEthernetPortInfoCheck(currentIP, new NorroBex.Infrastructure.Interfaces.EvlavanServoCMAP_CpcClient(), ref nCircuit);
                if (nCircuit == -1)
                {
                    return;
                }

                ObservableCollection<NorroBex.Modules.Connect.DataItem.SearchIPResult> tmpSearchIPResults = new ObservableCollection<NorroBex.Modules.Connect.DataItem.SearchIPResult>();
                foreach (IPAddress ip in detectIPList)
                {
                    // Fresh arrays of 32 entries per responder, filled by reference by
                    // SearchEthernet.
                    NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO[] axisInfo = new NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO[32];
                    NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_NAME[] axisName = new NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_NAME[32];
                    string[] slaveModel = new string[32];
                    UInt16[] slaveType = new UInt16[32];
                    NorroBex.Infrastructure.Interfaces.EvlavanServoMP_OPEN_INFO[] sv_dptype = new NorroBex.Infrastructure.Interfaces.EvlavanServoMP_OPEN_INFO[32];
                    NorroBex.Infrastructure.Interfaces.EvlavanServoMP_SLOT_DATA_OUT Mpyef_slot = new NorroBex.Infrastructure.Interfaces.EvlavanServoMP_SLOT_DATA_OUT();
                    Mpyef_slot.Initialize();

                    // Model strings start empty rather than null before the call.
                    for (int i = 0; i < slaveModel.Length; ++i)
                    {
                        slaveModel[i] = string.Empty;
                    }
                    // A return of 0 is treated as success; responders with any other return value
                    // are left out of the results.
                    if (functionConnect.SearchEthernet(ip.ToString(), nCircuit, ref axisInfo, ref axisName, ref slaveModel, ref sv_dptype, ref slaveType, ref Mpyef_slot, -1) == 0)
                    {
                        NorroBex.Modules.Connect.DataItem.SearchIPResult tmpResult = new NorroBex.Modules.Connect.DataItem.SearchIPResult();
                        tmpResult.ResultIP = ip.ToString();
                        tmpResult.CheckState = false;
                        tmpResult.CheckEnabled = false;
                        // Default for a responder with no slot of type 1: a fixed text literal,
                        // unchecked and disabled.
                        tmpResult.ResultValue = "接続できません";
                        // The first slot whose slave type is 1 makes the entry checked and
                        // checkable and shows that slot's servo_str; later slots are not examined.
                        for (int i = 0; i < slaveType.Length; ++i)
                        {
                            if(slaveType[i] == 1)
                            {
                                tmpResult.CheckState = true;
                                tmpResult.CheckEnabled = true;
                                tmpResult.ResultValue = axisInfo[i].servo_str;
                                break;
                            }
                        }
                        tmpSearchIPResults.Add(tmpResult);
                    }
                }
                // Replacing the whole collection raises one change notification for the bound
                // list.
                this.SearchIPResults = tmpSearchIPResults;
            }
            catch
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private DelegateCommand btnMPSearchEthernetCommand = null;
        public ICommand BtnMPSearchEthernetCommand
        {
            get
            {
                if (this.btnMPSearchEthernetCommand == null)
                {
                    // Runs the same MPSearch as BtnMPSearchCommand; MPSearch puts the result into
                    // EthernetIPAddress when the SVD device is selected.
                    this.btnMPSearchEthernetCommand = new DelegateCommand(MPSearch, CanMPEthernetSearch);
                }
                return this.btnMPSearchEthernetCommand;
            }
        }
        private bool CanMPEthernetSearch()
        {
            return _btnMPSearchEnabled;
        }

        public List<Interfaces.ConnectComboInfo> EthernetTypeItems
        {
            get
            {
                return this._EthernetTypeItems;
            }
        }
        public List<Interfaces.ConnectComboInfo> EthernetOptionCPUItems
        {
            get
            {
                return this._EthernetOptionCPUItems;
            }
        }
        public int EthernetTypeSelected
        {
            get
            {
                return this._EthernetTypeSelected;
            }
            set
            {
                if (this._EthernetTypeSelected == value) return;
                this._EthernetTypeSelected = value;
                this.OnPropertyChanged("EthernetTypeSelected");
                // Runs only on an actual change, because of the early return above.
                this.ChangeDispEthernetType();
            }
        }

        public bool EthernetTypeEnable
        {
            get
            {
                return this._EthernetTypeEnable;
            }

            set
            {
                if (this._EthernetTypeEnable == value) return;

                this._EthernetTypeEnable = value;
                OnPropertyChanged("EthernetTypeEnable");
            }
        }

        /// <summary>
        /// Option CPU id for the SVD device, filled from the second byte of nCpuNo by the restore
        /// code.
        /// </summary>
        public int EthernetSelectedOptionCPU
        {
            get
            {
                return this._EthernetSelectedOptionCPU;
            }
            set
            {
                if (this._EthernetSelectedOptionCPU == value) return;

                this._EthernetSelectedOptionCPU = value;
                OnPropertyChanged("EthernetSelectedOptionCPU");
            }
        }
        /// <summary>
        /// Ignored unless an Ethernet device is selected. Type 0 hides the SVD area and selects the
        /// direct device; type 1 shows it and selects the SVD device. Both then publish
        /// EthernetTypeChangeEvents with the type. Other values publish without changing the
        /// device.
        /// </summary>
        private void ChangeDispEthernetType()
        {
            if (this.selectDevice != Interfaces.SelectDevice.SelectDeviceEthernetDirect 
                && this.selectDevice != Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD)
            {
                return;
            }
            if (this.EthernetTypeSelected.Equals(0))
            { 
                this.SVDVisibility = Visibility.Collapsed;
                this.selectDevice = Interfaces.SelectDevice.SelectDeviceEthernetDirect;
            }
            else if (this.EthernetTypeSelected.Equals(1))
            {
                this.SVDVisibility = Visibility.Visible;
                this.selectDevice = Interfaces.SelectDevice.SelectDeviceEthernetDirect_SVD;
            }
            this.eventAggregator.GetEvent<Events.OnlineEvents.EthernetTypeChangeEvents>().Publish(this.EthernetTypeSelected);
        }
        public List<Interfaces.ConnectComboInfo> PCISeriesItems
        {
            get
            {
                return this._PCISeriesItems;
            }
        }
        public int SelectedPCISeries
        {
            get
            {
                return this._SelectedPCISeries;
            }
            set
            {
                // No equality check: every assignment reruns ChangePCISeriesType.
                this._SelectedPCISeries = value;
                this.OnPropertyChanged("SelectedPCISeries");
                this.ChangePCISeriesType();
            }
        }
        public int SelectedRemotePCISeries
        {
            get
            {
                return this._SelectedRemotePCISeries;
            }
            set
            {
                // No equality check: every assignment reruns ChangeRemotePCISeriesType.
                this._SelectedRemotePCISeries = value;
                this.OnPropertyChanged("SelectedRemotePCISeries");
                this.ChangeRemotePCISeriesType();
            }
        }

        /// <summary>
        /// Gate for the local series combo; the constructor turns it on and FixOnlineSetting turns
        /// it off.
        /// </summary>
        public bool PCISeriesEnable
        {
            get
            {
                return this._PCISeriesEnable;
            }

            set
            {
                if (this._PCISeriesEnable == value) return;

                this._PCISeriesEnable = value;
                OnPropertyChanged("PCISeriesEnable");
            }
        }
        /// <summary>
        /// Also written by ChangeDispType: form 1 turns it off, and form 0 turns it back on while
        /// remote communication is editable.
        /// </summary>
        public bool RemotePCISeriesEnable
        {
            get
            {
                return this._RemotePCISeriesEnable;
            }

            set
            {
                if (this._RemotePCISeriesEnable == value) return;

                this._RemotePCISeriesEnable = value;
                OnPropertyChanged("RemotePCISeriesEnable");
            }
        }
        /// <summary>
        /// Ignored unless a local PCI device is selected. Series 0 selects PCI and 1 selects PCI
        /// Express, then PCISeriesTypeChangeEvents is published with the series. The selectDevice
        /// setter treats both kinds the same, so the panels stay as they are.
        /// </summary>
        private void ChangePCISeriesType()
        {
            if (this.selectDevice != Interfaces.SelectDevice.SelectDevicePCI && this.selectDevice != Interfaces.SelectDevice.SelectDevicePCIExpress)
            {
                return;
            }
            if (this.SelectedPCISeries.Equals(0))
            {
                this.selectDevice = Interfaces.SelectDevice.SelectDevicePCI;
            }
            else if (this.SelectedPCISeries.Equals(1))
            {
                this.selectDevice = Interfaces.SelectDevice.SelectDevicePCIExpress;
            }
            this.eventAggregator.GetEvent<Events.OnlineEvents.PCISeriesTypeChangeEvents>().Publish(this.SelectedPCISeries);
        }
        /// <summary>
        /// Ignored unless a remote PCI device is selected. Series 0 selects RemotePCI and enables
        /// the form combo; series 1 selects RemotePCIExpress, forces form 0 and disables the form
        /// combo. Forcing form 0 reruns ChangeDispType, which sets port 15000 and the Ver7 panel
        /// but leaves the series alone.
        /// </summary>
        private void ChangeRemotePCISeriesType()
        {
            if (this.selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCI && this.selectDevice != Interfaces.SelectDevice.SelectDeviceRemotePCIExpress)
            {
                return;
            }
            if (this.SelectedRemotePCISeries.Equals(0))
            {
                this.selectDevice = Interfaces.SelectDevice.SelectDeviceRemotePCI;
                this.RemoteCommunicationFormEnable = true;
            }
            else if (this.SelectedRemotePCISeries.Equals(1))
            {
                this.selectDevice = Interfaces.SelectDevice.SelectDeviceRemotePCIExpress;
                this.SelectedRemoteCommunicationform = 0;
                this.RemoteCommunicationFormEnable = false;
            }
            // Published for every value, including ones other than 0 and 1 that changed nothing
            // above.
            this.eventAggregator.GetEvent<Events.OnlineEvents.RemotePCISeriesTypeChangeEvents>().Publish(this.SelectedRemotePCISeries);
        }
        /// <summary>
        /// Starts false in the constructor and is turned on only by choosing remote series 0.
        /// </summary>
        public bool RemoteCommunicationFormEnable
        {
            get
            {
                return this._remoteCommunicationFormEnable;
            }

            set
            {
                if (this._remoteCommunicationFormEnable == value) return;

                this._remoteCommunicationFormEnable = value;
                OnPropertyChanged("RemoteCommunicationFormEnable");
            }
        }
        #endregion
    }
}
