/*
 * Backs the remote PCI and PCI Express connection settings view, exposing one ItemRemotePCIInfo
 * row in AdaptListRemotePCI. The constructor resolves its services from the Unity container and
 * builds the row. It then loads a stored PCI or PCI Express component setting, chosen from the
 * online and selected communication types, and either only shows the PC network or restores that
 * setting into the row. The row's two commands run PCSetting, which opens the PC network dialog
 * and broadcasts the change, and RemotPing, which switches the PC network and pings the entered
 * address. DispPCNetworkInfo refreshes the adapter name and IP on every row and is called from the
 * constructor path, from PCSetting and from RestoreOnlineSetting. The ISubViewInfo members hand
 * the rows to the caller and write stored settings back into them.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
    // リモートPCI設定ViewModel
    public class SubOnlineRemotePCIViewModel : BindableBase, ISubViewInfo
    {
        /// <summary>
        /// Kept after construction because SetAdaptList passes it to each new ItemRemotePCIInfo.
        /// </summary>
        private IUnityContainer _container;

        // イベントエレグリゲータ
        private IEventAggregator _eventAggregator;

        // 機能接続インターフェース
        private IFunctionConnect _functionConnect;

        // リソースサービス
        private IResourceService _resourceService;

        // メッセージボックスサービス
        private IMessageBoxService _messageBoxService;

        // コンポーネントサービス
        private IComponentService _componentService;

        // リソース名
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        // ベースコントロール
        public System.Windows.Controls.UserControl View { get; set; }

        // アダプタリスト
        public ObservableCollection<ItemRemotePCIInfo> AdaptListRemotePCI { get; set; }

        // コンストラクタ
        public SubOnlineRemotePCIViewModel(
            IUnityContainer container, System.Windows.Controls.UserControl uc, SelectType onlineCommunication, SelectType selectCommunication)
        {
            // パラメータ
            _container = container;
            // The services are resolved once here and reused by every command and restore call.
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionConnect = container.Resolve<IFunctionConnect>();
            _resourceService = container.Resolve<IResourceService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _componentService = container.Resolve<IComponentService>();
            this.View = uc;
            AdaptListRemotePCI = new ObservableCollection<ItemRemotePCIInfo>();

            // The row must exist before the restore steps below, because DispPCNetworkInfo and
            // RestoreOnlineSetting only iterate AdaptListRemotePCI and do nothing when it is
            // empty.
            SetAdaptList();

            // 初期表示
            ComponentInfo componentInfo = null;
            // Because && binds tighter than ||, this branch runs when online is Ethernet or the
            // selection is neither remote PCI type. For example, online Ethernet with selection
            // RemotePCI still comes here. It tries the PCI setting first and falls back to PCI
            // Express.
            if (onlineCommunication == SelectType.communicationEthernet ||
                selectCommunication != SelectType.communicationRemotePCI &&
                selectCommunication != SelectType.communicationRemotePCIExpress)
            {
                componentInfo =
                    _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI);
                if (componentInfo == null)
                {
                    componentInfo =
                        _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX);
                }
            }
            else
            {
                // Here online is not Ethernet and the selection is one of the two remote types, so
                // only the matching device type is looked up, with no fallback.
                if (selectCommunication == SelectType.communicationRemotePCI)
                {
                    componentInfo =
                    _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI);
                }
                else if (selectCommunication == SelectType.communicationRemotePCIExpress)
                {
                    componentInfo =
                    _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX);
                }
            }

            // Without a stored setting only the PC network is shown. RestoreOnlineSetting also
            // refreshes the PC network before it copies the stored values.
            if (componentInfo == null)
            {
                this.DispPCNetworkInfo();
            }
            else
            {
                this.RestoreOnlineSetting(componentInfo);
            }
        }
        #region privateメソッド

        /// <summary>
        /// Builds at most one row: the first adapter, in sorted order, whose MAC address is not
        /// already listed. A placeholder row is built from a blank adapter when none is reported.
        /// </summary>
        private void SetAdaptList()
        {
            List<CMAP_NetworkAdapterInfo> cMAP_NetworkAdapterInfoList = new List<CMAP_NetworkAdapterInfo>();

            // ネットワークアダプタ情報リストを取得(Win32_NetworkAdapterConfigurationクラス)
            if (MAPErrorCode.Success != _functionConnect.GetNetWorkAdapterList(ref cMAP_NetworkAdapterInfoList) || cMAP_NetworkAdapterInfoList == null)
            {
                // A failed call or a null list becomes an empty list, so the Count check below
                // takes the placeholder branch instead of throwing.
                cMAP_NetworkAdapterInfoList = new List<CMAP_NetworkAdapterInfo>();
            }

            // NorroBex.Modules.Connect使用準備 ネットワークアダプタ名をリストに追加する
            cMAP_NetworkAdapterInfoList.Sort();
            bool isFirst = false;

            // 取得件数ネットワークアダプタ情報件数設定されているはずなので0件以上
            if (cMAP_NetworkAdapterInfoList.Count > 0)
            {
                // ネットワークアダプタ情報分、追加する
                foreach (CMAP_NetworkAdapterInfo networkAdapterInfo in cMAP_NetworkAdapterInfoList)
                {
                    // ネットワークアダプタ名を1つずつ取り出す
                    ItemRemotePCIInfo itemRemotePCIInfo = new ItemRemotePCIInfo(_container);

                    // The row gets Clone() of the adapter entry, and IsChkSearch is read only
                    // after this assignment.
                    itemRemotePCIInfo.NetworkAdapterInfo = networkAdapterInfo.Clone();
                    itemRemotePCIInfo.IsChkSearch = itemRemotePCIInfo.IsValid;
                    if (isFirst)
                    {
                        itemRemotePCIInfo.ChkSearchVisibility = Visibility.Visible;
                    }

                    // リストにない名称だった場合、追加する
                    var result = AdaptListRemotePCI.FirstOrDefault(x =>
                            x.MacAddress.Equals(itemRemotePCIInfo.MacAddress));
                    // From the constructor the collection starts empty, so the first sorted
                    // adapter always passes this check, and the break below stops the loop after
                    // one row.
                    if (result == null)
                    {
                        // TabIndex is the row's position before it is added, so it is 0 for the
                        // first row.
                        itemRemotePCIInfo.TabIndex = this.AdaptListRemotePCI.Count;

                        // 情報の設定
                        itemRemotePCIInfo.BtnPCSettingCommand =
                            new DelegateCommand<ItemRemotePCIInfo>(PCSetting);
                        // Both commands receive the row as their parameter, so PCSetting and
                        // RemotPing work on the row whose button was pressed.
                        itemRemotePCIInfo.BtnRemotePingCommand =
                            new DelegateCommand<ItemRemotePCIInfo>(RemotPing);

                        PCNetworkInfoData data = new PCNetworkInfoData();
                        // The PC network is read once for each added row, and only its temporary
                        // entry supplies the displayed IP.
                        _functionConnect.GetPCNetwork(ref data);

                        if (data != null)
                        {
                            itemRemotePCIInfo.DispPCIPAddress = data.temporary.IPInfo.IPAddress;
                        }

                        // The drop-down lists are filled before the row is added, so the view
                        // never binds to an empty list.
                        SetComb(itemRemotePCIInfo);

                        AdaptListRemotePCI.Add(itemRemotePCIInfo);
                        OnPropertyChanged("AdaptListRemotePCI");

                        // 最初に追加したアダプタのみ登録し、ループから抜ける
                        break;
                    }
                }
            }
            else
            {
                // 別の場所で実装しているのでないことはないと思うが、対策しておく
                CMAP_NetworkAdapterInfo nonNetworkAdapterInfo = new CMAP_NetworkAdapterInfo();

                // The placeholder row is built the same way as a real one, so the view still has
                // one row with working commands and filled lists.
                ItemRemotePCIInfo itemRemotePCIInfo = new ItemRemotePCIInfo(_container);

                itemRemotePCIInfo.NetworkAdapterInfo = nonNetworkAdapterInfo.Clone();
                itemRemotePCIInfo.IsChkSearch = itemRemotePCIInfo.IsValid;
                itemRemotePCIInfo.TabIndex = this.AdaptListRemotePCI.Count;
                // 情報の設定
                itemRemotePCIInfo.BtnPCSettingCommand =
                    new DelegateCommand<ItemRemotePCIInfo>(PCSetting);
                itemRemotePCIInfo.BtnRemotePingCommand =
                    new DelegateCommand<ItemRemotePCIInfo>(RemotPing);

                PCNetworkInfoData data = new PCNetworkInfoData();
                _functionConnect.GetPCNetwork(ref data);

                if (data != null)
                {
                    itemRemotePCIInfo.DispPCIPAddress = data.temporary.IPInfo.IPAddress;
                }

                SetComb(itemRemotePCIInfo);

                AdaptListRemotePCI.Add(itemRemotePCIInfo);
                OnPropertyChanged("AdaptListRemotePCI");
            }
        }

        /// <summary>
        /// Parses the row's remote IP, switches the PC network through
        /// ConnectModuleCommon.ChangePCNetwork, then pings once. Only a successful reply fills
        /// RemotePingResult.
        /// </summary>
        private void RemotPing(ItemRemotePCIInfo rpci)
        {
            string result = "";
            // The wait cursor is cleared at the end of the method after both try blocks, so parse
            // and ping exceptions do not leave it set.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            System.Net.IPAddress targetServer = null;
            try
            {
                // IPアドレスを取得
                targetServer = System.Net.IPAddress.Parse(rpci.RemotePCIPAddress);
            }
            catch
            {
                // On a parse failure targetServer stays null, so the ping is skipped and the
                // result is cleared below.
                string noPCIPAddress = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                _messageBoxService.ShowMsg(noPCIPAddress, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            if (targetServer != null)
            {
                try
                {
                    CMAP_NetworkAdapterInfo adapter = new CMAP_NetworkAdapterInfo();
                    // Ping runs only when the network change returns true. A false return shows no
                    // message here and leaves the result empty.
                    if (ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref adapter))
                    {
                        // PCネットワーク情報 成功の場合PingSendを行う
                        Ping cmap_Ping = new Ping();
                        // Ping.Send is synchronous and runs on the calling UI thread until a reply
                        // or its timeout.
                        PingReply reply = cmap_Ping.Send(targetServer);

                        // Success sets the text shown in the row. Any other status shows an error
                        // box and leaves the result empty.
                        if (reply.Status == IPStatus.Success)
                        {
                            result = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                        }
                        else
                        {
                            string pingNG = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                            _messageBoxService.ShowMsg(pingNG, MessageBoxButtons.OK,
                      MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                catch
                {
                    // PCネットワーク情報取得失敗 リモートパラメータを取得に失敗しました。
                    string noNetwork = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetRemoteSetting");
                    // Any exception from ChangePCNetwork or Ping.Send lands here and shows the
                    // remote-setting error.
                    _messageBoxService.ShowMsg(noNetwork, MessageBoxButtons.OK,
                      MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            // The result is overwritten on every run, so a failed or skipped ping clears an
            // earlier OK.
            rpci.RemotePingResult = result;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the temporary PC network entry onto every row. If GetPCNetwork returns false, the
        /// rows keep their current values.
        /// </summary>
        private void DispPCNetworkInfo()
        {
            bool isAdapterName = false;
            CMAP_NetworkAdapterInfo cnai = null;

            // PC情報を取得
            PCNetworkInfoData data = new PCNetworkInfoData();
            if (_functionConnect.GetPCNetwork(ref data) == false)
            {
                return;
            }

            foreach (ItemRemotePCIInfo rpci in AdaptListRemotePCI)
            {
                // 情報を設定するのは暫定情報
                cnai = data.temporary;
                // Having an adapter means a non-blank FriendlyName. The same entry is used for
                // every row, so each row ends in the same state.
                if (!string.IsNullOrWhiteSpace(cnai.FriendlyName))
                {
                    isAdapterName = true;
                }

                string networkAdapter = "";
                // Without an adapter name the IP is shown as "..." and remote ping is disabled.
                string dispPCIPAddress = "...";

                // アダプタ名取得
                if (isAdapterName)
                {
                    // アダプタ名を保持する
                    rpci.NetworkAdapterInfo = cnai;
                    // A named adapter gives its formatted name, its IP address, and enables ping.
                    networkAdapter = ConnectModuleCommon.GetNetWorkAdapterString(cnai, true);
                    // IPアドレスを取得
                    dispPCIPAddress = cnai.IPInfo.IPAddress;
                    rpci.RemotePingEnable = true;
                }
                else
                {
                    networkAdapter = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapterName");
                    rpci.RemotePingEnable = false;
                }

                rpci.AdapterName = networkAdapter;
                rpci.DispPCIPAddress = dispPCIPAddress;
            }
        }

        /// <summary>
        /// Appends entries to the row's lists without clearing them, so it must run only once per
        /// row. The ids set here are the values the restore methods select.
        /// </summary>
        private void SetComb(ItemRemotePCIInfo rpci)
        {
            // ドロップリストの作成
            rpci.PCISeriesItems.Add(
                new ConnectComboInfo()
                {
                    id = 0,
                    Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP2000")
                });
            rpci.PCISeriesItems.Add(
                new ConnectComboInfo()
                {
                    id = 1,
                    Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCISeriesType_MP3000")
                });

            // CPU
            for (int i = 0; i < 4; i++)
            {
                // The ids run from 0 to 3 while the shown names run from 1 to 4. For example, i =
                // 2 gives id 2 named "3", which is why the restore methods subtract one from the
                // stored CPU number.
                rpci.RemoteCPUNoItems.Add(new ConnectComboInfo() { id = i, Name = (i + 1).ToString() });
            }

            // オプションCPU
            string optioinCPUCombo0 = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo0");
            // Option CPU id 0 is formatted from the Combo0 resource with 0.
            rpci.RemoteOptionCPUItems.Add(
                new ConnectComboInfo() { id = 0, Name = string.Format(optioinCPUCombo0, 0) });

            string optioinCPUCombo1 = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo1");
            // Ids 1 to 16 follow, each formatted with i passed for both placeholders, giving 17
            // option entries in all.
            for (int i = 1; i <= 16; i++)
            {
                rpci.RemoteOptionCPUItems.Add(
                    new ConnectComboInfo() { id = i, Name = string.Format(optioinCPUCombo1, i, i) });
            }

            // 通信形式
            rpci.RemoteCommunicationformItems.Add(new ConnectComboInfo()
            {
                id = 0,
                Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_CformVer7")
            });
            // Form id 0 is the Ver7 text and id 1 the Ver6 text. The restore methods map nKind 0
            // to id 0 and any other value to id 1.
            rpci.RemoteCommunicationformItems.Add(new ConnectComboInfo()
            {
                id = 1,
                Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_CformVer6")
            });

            // 通信ポート
            rpci.RemoteCommunicationPortItems.Add(new ConnectComboInfo() { id = 9, Name = "PCI[1]" });
        }

        /// <summary>
        /// Opens the PC network dialog modally and then refreshes the rows. Stored detection data
        /// is deleted if the adapter or its address changed, and NetworkInfoChangeEvents is
        /// published every time.
        /// </summary>
        private void PCSetting(ItemRemotePCIInfo rpci)
        {
            rpci.RemotePingResult = "";
            PCNetworkInfoData befData = new PCNetworkInfoData();
            PCNetworkInfoData aftData = new PCNetworkInfoData();
            // The snapshot is taken before the dialog so that changes made in it can be detected
            // afterwards.
            _functionConnect.GetPCNetwork(ref befData);

            SubOnlinePCNetworkView popup = new SubOnlinePCNetworkView(_functionConnect, _resourceService, _messageBoxService)
            {
                Owner = Window.GetWindow(View)
            };
            // ShowDialog blocks until the popup closes. Its owner is the window that contains
            // View.
            popup.ShowDialog();

            // PCネットワーク情報表示
            this.DispPCNetworkInfo();

            // The second snapshot is read after DispPCNetworkInfo, which reads the network again
            // itself.
            _functionConnect.GetPCNetwork(ref aftData);

            // Any difference in adapter name, default gateway, IP address or subnet mask of the
            // temporary entry counts as a change.
            if (!befData.temporary.AdapterName.Equals(aftData.temporary.AdapterName) ||
                !befData.temporary.IPInfo.DefaultGateway.Equals(aftData.temporary.IPInfo.DefaultGateway) ||
                !befData.temporary.IPInfo.IPAddress.Equals(aftData.temporary.IPInfo.IPAddress) ||
                !befData.temporary.IPInfo.SubnetMask.Equals(aftData.temporary.IPInfo.SubnetMask))
            {
                // Controller detection data saved for the old network is discarded when that
                // network changes.
                _functionConnect.DeleteMPDetectInfoFromXML();
            }

            // The event is published with 0 whether or not anything changed.
            _eventAggregator.GetEvent<NetworkInfoChangeEvents>().Publish(0);
        }
        #endregion privateメソッド

        #region ISubViewInfo 情報取得
        /// <summary>
        /// アダプタビュー情報取得
        /// </summary>
        /// <returns>アダプタビューの情報</returns>
        public List<ItemAdaptInfo> GetAdaptInfo()
        {
            // Returns a new list typed as ItemAdaptInfo, holding the current rows.
            return AdaptListRemotePCI.ToList<ItemAdaptInfo>();
        }

        /// <summary>
        /// ノーアダプタビュー情報取得
        /// </summary>
        /// <returns>ノーアダプタビューの情報（アダプタがない場合はnull）</returns>
        public ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // Returns null when there are no rows, otherwise carries only the first row's selected
            // PCI series.
            ItemNoAdaptInfo result = null;
            if (AdaptListRemotePCI != null && AdaptListRemotePCI.Count > 0)
            {
                result = new ItemNoAdaptInfo();
                result.SelectedPCISeries = this.AdaptListRemotePCI[0].SelectedRemotePCISeries;
            }
            return result;
        }

        /// <summary>
        /// オンライン設定復元
        /// </summary>
        /// <param name="onlineServoComponentID">リモートのコンポーネントID</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // uint.MaxValue, a null list or an empty list returns without changing anything.
            if (AdaptListRemotePCI == null || AdaptListRemotePCI.Count == 0 ||
                onlineServoComponentID == uint.MaxValue ||
                onlineServoComponentID < 0)
            {
                return;
            }

            // Unlike RestoreOnlineSetting, this looks the component up by ID, so an unknown ID
            // returns early.
            IComponent component = _componentService.GetComponent(onlineServoComponentID);
            if (component == null)
            {
                return;
            }

            ComponentInfo componentInfo = component.GetComponentInfo();

            // リモートPCI、リモートPCI Express以外は対象外とする
            if (!((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI) ||
                  (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)))
            {
                return;
            }

            // オンラインリモート情報が設定できるかリモート接続かどうか判断を行う
            if (!Interfaces.Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo))
            {
                // A port number that Remote.CheckRemote rejects leaves the rows unchanged.
                return;
            }

            // Writes the component's stored remote values into each row, then sets which controls
            // can still be edited.
            foreach (var rpci in AdaptListRemotePCI)
            {
                if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI)
                {
                    // nCpuNo packs the CPU in its low byte and the option CPU in its high byte.
                    // For example, 0x0302 gives cpu1 = 2 and cpu2 = 3, which select CPU id 1
                    // (shown "2") and option id 3.
                    Int32 cpu1 = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                    Int32 cpu2 = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;

                    // The form is set before the IP address and series, unlike
                    // RestoreOnlineSetting, which sets the IP first.
                    rpci.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                    rpci.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                    // A server port id of 6 selects the first series entry (id 0), and any other
                    // value selects the second. Series 1 resets the form and with it the port, so
                    // the stored port is written after it.
                    rpci.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                    rpci.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                    // nKind feeds both the form choice above and the port selection.
                    rpci.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                    rpci.SelectedRemoteCPUNo = cpu1 - 1;
                    rpci.SelectedRemoteOptionCPU = cpu2;
                }
                else if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    // The PCI Express branch repeats the PCI branch field for field.
                    Int32 cpu1 = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                    Int32 cpu2 = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;

                    rpci.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                    rpci.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                    rpci.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                    rpci.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                    rpci.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                    rpci.SelectedRemoteCPUNo = cpu1 - 1;
                    rpci.SelectedRemoteOptionCPU = cpu2;
                }

                // コンポーネントサービスからMP2300S/MP3300シリーズコンポーネントを取得する
                if (_componentService.GetComponentMpOpenInfo(onlineServoComponentID) != null)
                {
                    // When the component service returns MP open information for this ID, the PC
                    // setting, ping, CPU, option CPU and communication controls are locked.
                    rpci.PCSettingEnable = false;
                    rpci.RemotePingEnable = false;
                    rpci.RemoteCPUNoEnable = false;
                    rpci.RemoteOptionCPUEnable = false;
                    rpci.RemoteCommunicationEnable = false;
                }
                else
                {
                    // Without that information, those controls are enabled for editing.
                    rpci.PCSettingEnable = true;
                    rpci.RemotePingEnable = true;
                    rpci.RemoteCPUNoEnable = true;
                    rpci.RemoteOptionCPUEnable = true;
                    rpci.RemoteCommunicationEnable = true;
                }
                // Port, series and form are disabled in both cases once a setting has been
                // applied.
                rpci.RemoteCommunicationPortEnable = false;
                rpci.RemotePCISeriesEnable = false;
                rpci.RemoteCommunicationFormEnable = false;
            }
        }

        /// <summary>
        /// オンライン設定復元
        /// </summary>
        /// <param name="componentInfo">リモートのコンポーネント情報</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            // PCネットワーク情報を取得する
            DispPCNetworkInfo();

            // The guard comes after the PC network refresh, so the adapter display is updated even
            // when there is nothing to restore.
            if (componentInfo == null || AdaptListRemotePCI == null || AdaptListRemotePCI.Count == 0)
            {
                return;
            }

            // リモートPCI、リモートPCI Express以外は対象外とする
            if (!((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI) ||
                  (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)))
            {
                return;
            }

            // オンラインリモート情報が設定できるかリモート接続かどうか判断を行う
            if (!Interfaces.Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo))
            {
                // A port number that Remote.CheckRemote rejects leaves the rows with their current
                // values.
                return;
            }

            // Copies stored values the same way as FixOnlineSetting, but leaves every Enable flag
            // untouched.
            foreach (var rpci in AdaptListRemotePCI)
            {
                if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI)
                {
                    Int32 cpu1 = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                    Int32 cpu2 = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;

                    rpci.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                    rpci.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                    rpci.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                    // A stored port of 0 or less keeps the row's current port instead of
                    // overwriting it.
                    if (componentInfo.MDLConInfo.Client.ServerPortNo > 0)
                    {
                        rpci.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                    }
                    rpci.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                    rpci.SelectedRemoteCPUNo = cpu1 - 1;
                    rpci.SelectedRemoteOptionCPU = cpu2;
                }
                else if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX)
                {
                    // The PCI Express branch matches the PCI branch, including the same port
                    // guard.
                    Int32 cpu1 = componentInfo.MDLConInfo.MP.nCpuNo & 0x00FF;
                    Int32 cpu2 = (componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0x00FF;

                    rpci.RemotePCIPAddress = componentInfo.MDLConInfo.Client.ServerIPAddress;
                    rpci.SelectedRemoteCommunicationform = componentInfo.MDLConInfo.Client.nKind == 0 ? 0 : 1;
                    rpci.SelectedRemotePCISeries = componentInfo.MDLConInfo.Client.nServerPortId == 6 ? 0 : 1;
                    if (componentInfo.MDLConInfo.Client.ServerPortNo > 0)
                    {
                        rpci.RemotePCPort = componentInfo.MDLConInfo.Client.ServerPortNo;
                    }
                    rpci.SelectedRemoteCommunicationPort = componentInfo.MDLConInfo.Client.nKind;
                    rpci.SelectedRemoteCPUNo = cpu1 - 1;
                    rpci.SelectedRemoteOptionCPU = cpu2;
                }
            }
        }
        #endregion ISubViewInfo 情報取得
    }
}
