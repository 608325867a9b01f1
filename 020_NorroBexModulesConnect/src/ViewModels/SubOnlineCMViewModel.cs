/*
 * Backs the online MP controller connection panel, which is built around a single network adapter
 * row in AdaptListCM. The constructor fills that row from the sorted adapter list, or a blank
 * placeholder when none is found. It then either shows the PC's current temporary network or
 * restores a stored MP controller setting. Each row's buttons route back here: PCSetting opens the
 * PC network dialog and publishes a change event, while MPSearch and MPPing switch the PC network
 * through ConnectModuleCommon before searching for or pinging the controller. FixOnlineSetting and
 * RestoreOnlineSetting copy the IP address and CPU number from a component's connection info; only
 * FixOnlineSetting also locks the row's controls.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
    public class SubOnlineCMViewModel : BindableBase, ISubViewInfo
    {
        #region 変数
        /// <summary>
        /// Services resolved from the container in the constructor; none of them is replaced later.
        /// </summary>
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;
        private IFunctionConnect _functionConnect;
        private IResourceService _resourceService;
        private IMessageBoxService _messageBoxService;
        private IComponentService _componentService;
        #endregion

        #region 定数
        /// <summary>
        /// Resource base name used for every message and label lookup here.
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        #endregion

        #region プロパティ
        /// <summary>
        /// Holds exactly one row after construction, because each branch of SetAdaptList adds one
        /// item.
        /// </summary>
        public ObservableCollection<ItemCMInfo> AdaptListCM { get; set; }
        public UserControl View { get; set; }

        #endregion

        #region コンストラクター
        public SubOnlineCMViewModel(IUnityContainer container, UserControl uc)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _functionConnect = _container.Resolve<IFunctionConnect>();
            _resourceService = _container.Resolve<IResourceService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _componentService = _container.Resolve<IComponentService>();

            View = uc;
            AdaptListCM = new ObservableCollection<ItemCMInfo>();

            //NetworkAdapter情報の設定
            SetAdaptList();
            //接続情報の表示(Offline→New→Online)
            ComponentInfo cinfo = _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER);
            // On null only the PC side is shown. RestoreOnlineSetting calls DispPCNetworkInfo
            // itself, so both branches refresh the PC display.
            if (cinfo == null)
            {
                //次回オンライン可能な情報
                DispPCNetworkInfo();
            }
            else
            {
                RestoreOnlineSetting(cinfo);
            }
        }
        #endregion
        #region 
        /// <summary>
        /// NICの候補を取得し、１つでもあれば表示する
        /// </summary>
        private void SetAdaptList()
        {
            var lsAdaptInfo = new System.Collections.Generic.List<CMAP_NetworkAdapterInfo>();
            // A failed call or a null list is treated as no adapters, which leads to the
            // placeholder branch below.
            if (_functionConnect.GetNetWorkAdapterList(ref lsAdaptInfo) != MAPErrorCode.NoError || lsAdaptInfo == null)
                lsAdaptInfo = new System.Collections.Generic.List<CMAP_NetworkAdapterInfo>();

            // Sorts with the adapters' default ordering, which decides which adapter becomes the
            // single row.
            lsAdaptInfo.Sort();

            bool bchk = false;
            if (lsAdaptInfo.Count > 0)
            {
                foreach (CMAP_NetworkAdapterInfo adaptInfo in lsAdaptInfo)
                {
                    ItemCMInfo item = new ItemCMInfo(_container) { NetworkAdapterInfo = adaptInfo.Clone() };
                    // A row is checked for search only when its adapter info is valid.
                    item.IsChkSearch = item.IsValid;
                    if (bchk)
                        item.ChkSearchVisibility = Visibility.Visible;
                    item.TabIndex = AdaptListCM.Count;
                    // Default controller IP, shown until a search result, a restored setting or
                    // the user replaces it.
                    item.IPAddressMP = "192.168.1.1";

                    // Each command receives its row as the parameter, so one handler serves any
                    // row.
                    item.BtnPCSettingCommand = new DelegateCommand<ItemCMInfo>(PCSetting);
                    item.BtnMPSearchCommand = new DelegateCommand<ItemCMInfo>(MPSearch);
                    item.BtnMPPingCommand = new DelegateCommand<ItemCMInfo>(MPPing);

                    PCNetworkInfoData pcnetworkInfo = new PCNetworkInfoData();
                    _functionConnect.GetPCNetwork(ref pcnetworkInfo);

                    SetComb(item);

                    AdaptListCM.Add(item);
                    OnPropertyChanged("AdaptListCM");
                    // Leaves after the first adapter, so later adapters in the sorted list get no
                    // row.
                    break;
                }
            }
            //ないときはとりあえず空白表示
            else
            {
                // Placeholder row built from an empty adapter info, so the panel still has one row
                // to bind to. DispPCNetworkInfo later fills in its name text.
                CMAP_NetworkAdapterInfo adaptInfo = new CMAP_NetworkAdapterInfo();
                ItemCMInfo item = new ItemCMInfo(_container) { NetworkAdapterInfo = adaptInfo.Clone() };
                item.IsChkSearch = item.IsValid;
                item.TabIndex = AdaptListCM.Count;
                item.IPAddressMP = "192.168.1.1";

                item.BtnPCSettingCommand = new DelegateCommand<ItemCMInfo>(PCSetting);
                item.BtnMPSearchCommand = new DelegateCommand<ItemCMInfo>(MPSearch);
                item.BtnMPPingCommand = new DelegateCommand<ItemCMInfo>(MPPing);

                PCNetworkInfoData pcnetworkInfo = new PCNetworkInfoData();
                _functionConnect.GetPCNetwork(ref pcnetworkInfo);

                SetComb(item);

                AdaptListCM.Add(item);
                OnPropertyChanged("AdaptListCM");
            }
        }
        #region 現在の自身情報
        /// <summary>
        /// 今のアダプタから自身の情報をセットする
        /// </summary>
        private void DispPCNetworkInfo()
        {
            bool btemporary = false;
            CMAP_NetworkAdapterInfo networkAdapterInfo = null;

            var pcNetworkInfo = new PCNetworkInfoData();
            // If the PC network can't be read, the rows keep their current name and button state.
            if (! _functionConnect.GetPCNetwork(ref pcNetworkInfo))
                return;

            foreach (ItemCMInfo item in this.AdaptListCM)
            {
                networkAdapterInfo = pcNetworkInfo.temporary;
                // A non-blank FriendlyName on the temporary adapter counts as a usable adapter.
                // Otherwise the rows get the no-adapter text, the "..." IP placeholder, and
                // disabled search and ping.
                if (!string.IsNullOrWhiteSpace(networkAdapterInfo.FriendlyName))
                    btemporary = true;

                string str = "";
                string strIPAddress = "...";
                if (btemporary)
                {
                    // The row's adapter info is replaced by the temporary adapter, and every row
                    // gets the same object.
                    item.NetworkAdapterInfo = networkAdapterInfo;
                    str = ConnectModuleCommon.GetNetWorkAdapterString(networkAdapterInfo, true);
                    strIPAddress = networkAdapterInfo.IPInfo.IPAddress;
                    item.MPSearchEnable = true;
                    item.MPPingEnable = true;
                }
                else
                {
                    str = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapterName");
                    item.MPSearchEnable = false;
                    item.MPPingEnable = false;
                }
                item.AdapterName = str;
                item.DispPCIPAddress = strIPAddress;
            }
        }
        #endregion
        /// <summary>
        /// PING確認
        /// </summary>
        /// <param name="cmi">NICの情報</param>
        private void MPPing(ItemCMInfo cmi)
        {
            string pingResult = "";
            // The wait cursor stays up through any message box below and is cleared at the end.
            Mouse.OverrideCursor = Cursors.Wait;
            IPAddress ipAddress = null;
            bool bValidAddress = true;
            // A parse failure shows the comm-setting message and skips the ping, so PingResult
            // ends up empty.
            try
            {
                //IPアドレスを確認
                ipAddress = IPAddress.Parse(cmi.IPAddressMP);
            }
            catch
            {
                string strMassage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                _messageBoxService.ShowMsg(strMassage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                bValidAddress = false;
            }
            if (bValidAddress)
            {
                try
                {
                    //一時的にPCのを変更
                    CMAP_NetworkAdapterInfo adapterInfo = new CMAP_NetworkAdapterInfo();
                    // The PC network is switched first. If ChangePCNetwork returns false, no ping
                    // is sent and this method shows no further message.
                    if (ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref adapterInfo))
                    {
                        //PINGを送信す
                        Ping ping = new Ping();
                        // Ping.Send blocks the UI thread until a reply arrives or its default
                        // 5-second timeout passes. Only Success yields the OK text; any other
                        // status shows the NG message and leaves the result empty.
                        if (ping.Send(ipAddress).Status == IPStatus.Success)
                        {
                            //OK
                            pingResult = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                        }
                        else
                        {
                            //NG
                            string strMassage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                            _messageBoxService.ShowMsg(strMassage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                catch
                {
                    // Any exception from switching the network or sending the ping ends up here.
                    string strMassage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_InvalidIPAddress");
                    _messageBoxService.ShowMsg(strMassage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            // Written on every path, so a failed attempt clears an earlier OK result.
            cmi.PingResult = pingResult;
            cmi = null;
            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// サーチ確認
        /// </summary>
        /// <param name="cmi">NICの情報</param>
        private void MPSearch(ItemCMInfo cmi)
        {
            SubOnlineResultMPView v = null;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var networkAdapterInfo = new CMAP_NetworkAdapterInfo();
                if (ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref networkAdapterInfo))
                {
                    // The cursor is cleared before the modal search dialog so the user can work in
                    // it.
                    Mouse.OverrideCursor = null;
                    v = new SubOnlineResultMPView(_functionConnect, _resourceService, _messageBoxService, networkAdapterInfo);
                    v.Owner = System.Windows.Window.GetWindow(View);
                    var result = v.ShowDialog();
                    
                    // Only an OK close copies the chosen address into the row; cancelling leaves
                    // the IP unchanged.
                    if (result.HasValue && result == true)
                    {
                        cmi.IPAddressMP = v.GetSelectedIPAddress();
                    }
                }
            }
            catch
            {
            }
            finally
            {

                // Resets the wait cursor when ChangePCNetwork returned false or threw, because
                // only the success path clears it earlier.
                if (Mouse.OverrideCursor == Cursors.Wait)
                    Mouse.OverrideCursor = null;
                v = null;
            }
        }

        /// <summary>
        /// CPUIndexのコンボボックス情報作成
        /// </summary>
        /// <param name="cmInfo">NICの情報</param>
        private void SetComb(ItemCMInfo cmInfo)
        {
            // Builds 17 entries with ids 0 to 16. Id 0 uses the first format with 0; ids 1 to 16
            // use the second format with the number passed twice, so for id 5 both {0} and {1}
            // become 5. Items are appended, so calling this twice on one row would duplicate them.
            var strFormat = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo0");
            cmInfo.MPOptionCPUItems.Add(new ConnectComboInfo() { id = 0, Name = string.Format(strFormat, 0) });
            strFormat = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo1");
            for (int i = 1; i <= 16; i++)
                cmInfo.MPOptionCPUItems.Add(new ConnectComboInfo() { id = i, Name = string.Format(strFormat, i, i) });
        }
        /// <summary>
        /// PCの通信方法を設定
        /// </summary>
        /// <param name="cmi">NICの情報</param>
        private void PCSetting(ItemCMInfo cmi)
        {
            // Clears the old ping result because the PC network may change in the dialog.
            cmi.PingResult = "";

            // Snapshots taken before and after the dialog are compared to detect a change of the
            // temporary adapter.
            PCNetworkInfoData pcNetWorkInfoPre = new PCNetworkInfoData();
            PCNetworkInfoData pcNetWorkInfoPost = new PCNetworkInfoData();
            _functionConnect.GetPCNetwork(ref pcNetWorkInfoPre);
            SubOnlinePCNetworkView subOnlinePCNetworkView = new SubOnlinePCNetworkView(_functionConnect, _resourceService, _messageBoxService);
            subOnlinePCNetworkView.Owner = System.Windows.Window.GetWindow(View);
            subOnlinePCNetworkView.ShowDialog();

            DispPCNetworkInfo();

            _functionConnect.GetPCNetwork(ref pcNetWorkInfoPost);

            // A change in adapter name, gateway, IP address or subnet mask deletes the stored MP
            // detect info from XML; an unchanged network keeps it.
            if (!pcNetWorkInfoPre.temporary.AdapterName.Equals(pcNetWorkInfoPost.temporary.AdapterName) || !pcNetWorkInfoPre.temporary.IPInfo.DefaultGateway.Equals(pcNetWorkInfoPost.temporary.IPInfo.DefaultGateway)
                || !pcNetWorkInfoPre.temporary.IPInfo.IPAddress.Equals(pcNetWorkInfoPost.temporary.IPInfo.IPAddress) || !pcNetWorkInfoPre.temporary.IPInfo.SubnetMask.Equals(pcNetWorkInfoPost.temporary.IPInfo.SubnetMask))
            {
                _functionConnect.DeleteMPDetectInfoFromXML();
            }
            // Published after every dialog close, whether or not anything changed.
            _eventAggregator.GetEvent<NetworkInfoChangeEvents>().Publish((int)PCNetworkChange.Online);
        }

        #endregion

        #region メソッド
        /// <summary>
        /// ビューの情報を返す(Adapter情報のあるpanel)
        /// </summary>
        public System.Collections.Generic.List<ItemAdaptInfo> GetAdaptInfo()
        {
            // Cast requires every row to be an ItemAdaptInfo and throws InvalidCastException
            // otherwise. The list is new but holds the same row objects.
            return AdaptListCM.Cast<ItemAdaptInfo>().ToList();
        }

        /// <summary>
        /// ビューの情報を返す(Adapter情報のないpanel)
        /// </summary>
        public ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // Always returns null, so callers must handle the missing no-adapter panel.
            return null;
        }
        /// <summary>
        /// 情報の修正
        /// </summary>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // UInt32.MaxValue is treated as no component, and AdaptListCM must have a row for
            // anything to change.
            if (AdaptListCM != null && AdaptListCM.Count != 0 && onlineServoComponentID != UInt32.MaxValue && onlineServoComponentID >= 0)
            {
                IComponent iComponent = _componentService.GetComponent(onlineServoComponentID);
                if (iComponent != null)
                {
                    ComponentInfo componentInfo = iComponent.GetComponentInfo();
                    // Either an MP device type or an MP controller CM type is enough to proceed.
                    if (componentInfo.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_MP || componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER)
                    {
                        if (AdaptListCM != null && AdaptListCM.Count != 0)
                        {

                            bool bIsDiff;
                            bIsDiff = Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo);
                            foreach (ItemCMInfo cm in AdaptListCM)
                            {
                                // The IP address and CPU number are copied only for an MP
                                // controller whose port makes Remote.CheckRemote return false.
                                if ((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER) && !bIsDiff)
                                {
                                    cm.IPAddressMP = componentInfo.MDLConInfo.MP.IPAddress;
                                    // The CPU number sits in bits 8 to 15 of nCpuNo; e.g. 0x0305
                                    // >> 8 = 0x03, and & 0xff gives 3. Values 0 to 16 match
                                    // SetComb's combo entries.
                                    int cpuNum = (((componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff));
                                    cm.MPSelectedOptionCPU = cpuNum;
                                }

                                // PC settings stay editable only while the component has no MP
                                // open info.
                                if (_componentService.GetComponentMpOpenInfo(onlineServoComponentID) != null)
                                    cm.PCSettingEnable = false;
                                else
                                    cm.PCSettingEnable = true;
                                // Search, ping, IP and CPU controls are locked for every matching
                                // component, whether or not values were copied.
                                cm.MPPingEnable = false;
                                cm.MPSearchEnable = false;
                                cm.IPAddressMPEnable = false;
                                cm.MPOptionCPUEnable = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the PC display, then copies the IP address and CPU number the same way
        /// FixOnlineSetting does. It changes no enable flags beyond those set by DispPCNetworkInfo.
        /// </summary>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            DispPCNetworkInfo();
            if (componentInfo != null && AdaptListCM != null && AdaptListCM.Count != 0)
            {
                if ((componentInfo.DeviceType == ComponentInfo.DeviceTypeNum.DEVICE_MP) || (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER))
                {
                    bool bIsDiff;
                    bIsDiff = Remote.CheckRemote(componentInfo.MDLConInfo.MP.nPortNo);
                    foreach (ItemCMInfo cm in AdaptListCM)
                    {
                        if ((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER) && !bIsDiff)
                        {
                            cm.IPAddressMP = componentInfo.MDLConInfo.MP.IPAddress;
                            // Same bit 8 to 15 extraction as in FixOnlineSetting.
                            int cpuNum = (((componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xff));
                            cm.MPSelectedOptionCPU = cpuNum;
                        }
                    }
                }
            }
        }
        #endregion

    }
}
