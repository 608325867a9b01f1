/*
 * Drives the Ethernet direct-connection panel of the online settings window. It builds a single
 * row of adapter data, fills it either from a saved component's connection settings or from the
 * PC's current network setup, and handles that row's PC-setting, MP-search, ping and
 * connection-type commands. The constructor resolves the services, then calls SetAdaptList to
 * create the row and its combo items, and only then picks saved settings for RestoreOnlineSetting,
 * falling back to DispPCNetworkInfo. Ping and search run synchronously under a wait cursor. A PC
 * network change clears the saved detection data and publishes NetworkInfoChangeEvents.
 * FixOnlineSetting and RestoreOnlineSetting let callers overwrite the row from a component's
 * ComponentInfo.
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
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// 在线设置窗口：Ethernet直接连接系的视图模型。
    /// </summary>
    public class SubOnlineEthernetDirectViewModel : BindableBase, ISubViewInfo
    {
        /// <summary>
        /// UnityContainer的实例
        /// </summary>
        private IUnityContainer _container;

        /// <summary>
        /// EventAggregator的实例
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// IFunctionConnect的实例
        /// </summary>
        private IFunctionConnect _functionConnect;

        /// <summary>
        /// 资源服务接口
        /// </summary>
        private IResourceService _resourceService;

        /// <summary>
        /// 消息提示框服务接口
        /// </summary>
        private IMessageBoxService _messageBoxService;

        /// <summary>
        /// 构件服务接口
        /// </summary>
        private IComponentService _componentService;

        /// <summary>
        /// 通讯连接模块资源名前缀
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// 获取或设置用于以太网直接连接类通讯显示的数据集合
        /// </summary>
        public ObservableCollection<ItemEthernetDirectInfo> AdaptListEthernetDirect
        {
            // Created empty in the constructor and filled only by SetAdaptList; replacing the
            // collection through this setter raises no change notification.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置本视图模型对应的UI界面
        /// </summary>
        public UserControl View
        {
            // Besides being the bound UI, this control is how the dialogs opened by MPSearch and
            // PCSetting find their owner window through Window.GetWindow.
            get;
            set;
        }

        /// <summary>
        /// 初始化 <see cref="SubOnlineEthernetDirectViewModel" /> 类实例。
        /// </summary>
        /// <param name="container">UnityContainer的实例</param>
        /// <param name="uc">本视图模型对应的UI界面</param>
        /// <param name="onlineCommunication">选择的通讯类型</param>
        /// <param name="selectCommunication">已有部件的通讯类型</param>
        public SubOnlineEthernetDirectViewModel(IUnityContainer container, UserControl uc, SelectType onlineCommunication, SelectType selectCommunication)
        {
            // 各接口服务的初始化
            _container = container;
            // Services are resolved once here and kept in fields; the command handlers below use
            // these fields rather than the container.
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _functionConnect = _container.Resolve<IFunctionConnect>();
            _resourceService = _container.Resolve<IResourceService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _componentService = _container.Resolve<IComponentService>();

            // 本视图模型对应的UI界面
            View = uc;

            // 界面显示用集合的初期化
            AdaptListEthernetDirect = new ObservableCollection<ItemEthernetDirectInfo>();

            // 调用设置网络适配器数据集合的方法
            SetAdaptList();

            // 构造参数里的通讯类型如果不是当前部件的通讯类型，就用这个类型的默认设置，相反使用通讯的保存设置
            ComponentInfo componentInfo = null;
            // Saved settings of the chosen type are used only when an existing component already
            // uses one of the two Ethernet direct types; otherwise the plain direct settings are
            // read. For example, an existing component of another communication type takes this
            // branch even if onlineCommunication names Ethernet direct.
            if (onlineCommunication == SelectType.communicationNull || ((selectCommunication != SelectType.communicationEthernetDirect) && (selectCommunication != SelectType.communicationEthernetDirect_SVD)))
            {
                // When there are no plain direct settings, the SVD variant is tried, so either
                // saved Ethernet direct flavour can seed the panel.
                componentInfo = _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT);
                if (componentInfo == null)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD);
                }
            }
            else
            {
                // Here the saved settings are read only for the exact type the existing component
                // uses; any other value would leave componentInfo null and fall through to the PC
                // display.
                if (selectCommunication == SelectType.communicationEthernetDirect)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT);
                }
                else if (selectCommunication == SelectType.communicationEthernetDirect_SVD)
                {
                    componentInfo = _functionConnect.GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD);
                }
            }

            // 如果取不到保存的值时，画面显示PC现有通讯方式
            if (componentInfo == null)
            {
                // 在各控制元素上显示PC的通讯方式
                DispPCNetworkInfo();
            }
            else
            {
                // 还原保存的通讯方式
                RestoreOnlineSetting(componentInfo);
            }
        }

        /// <summary>
        /// 网络适配器关联数据的初期化设置
        /// </summary>
        private void SetAdaptList()
        {
            // 初期化获取网卡列表
            List<CMAP_NetworkAdapterInfo> networkAdapterList = new List<CMAP_NetworkAdapterInfo>();

            // 网卡数据的获取
            if (_functionConnect.GetNetWorkAdapterList(ref networkAdapterList) != MAPErrorCode.NoError || networkAdapterList == null)
            {
                // A failed read and a null list are treated alike: the list becomes empty, which
                // sends control to the branch that builds a placeholder row.
                networkAdapterList = new List<CMAP_NetworkAdapterInfo>();
            }

            // 按名称进行排序
            networkAdapterList.Sort();

            // 暂时不考虑网卡数不只1，需要显示选择按钮的情况，后续根据对应追加
            bool needAdaptSelected = false;

            // 把网卡信息设定到界面数据集合中
            if (networkAdapterList.Count > 0)
            {
                // The loop returns right after adding its first non-duplicate adapter, so at most
                // one adapter row is created, and the name sort above decides which adapter that
                // is.
                foreach (CMAP_NetworkAdapterInfo networkInfo in networkAdapterList)
                {
                    // 初期化数据集合关联对象
                    ItemEthernetDirectInfo adapter = new ItemEthernetDirectInfo(_container);

                    // 数据关联处理
                    adapter.NetworkAdapterInfo = networkInfo.Clone();
                    // The search checkbox starts checked exactly when the adapter data is valid.
                    adapter.IsChkSearch = adapter.IsValid;
                    // needAdaptSelected is false here, so the checkbox keeps the visibility
                    // ItemEthernetDirectInfo gives it by default.
                    if (needAdaptSelected)
                    {
                        adapter.ChkSearchVisibility = Visibility.Visible;
                    }

                    // 不能添加重复网卡显示
                    if (AdaptListEthernetDirect.FirstOrDefault(x => (x.MacAddress.Equals(adapter.MacAddress))) != null)
                    {
                        // A row whose MAC address is already in the list is skipped, so no adapter
                        // appears twice.
                        continue;
                    }

                    // 控件的TabIndex设定为同样的值，TabIndex就无效了，只能使用列表当前的数量自动去重
                    adapter.TabIndex = AdaptListEthernetDirect.Count;

                    // Command和Enable的接続追加
                    adapter.BtnPCSettingCommand = new DelegateCommand<ItemEthernetDirectInfo>(PCSetting);
                    // Each button command receives the row itself as its parameter, so the shared
                    // handlers act on the row that raised them; ChangeEthernetTypeSelected instead
                    // receives an int? that it matches against TabIndex.
                    adapter.BtnMPSearchEthernetCommand = new DelegateCommand<ItemEthernetDirectInfo>(MPSearch);
                    adapter.BtnEthernetPingCommand = new DelegateCommand<ItemEthernetDirectInfo>(MPPing);
                    adapter.ChangeEthernetTypeSelected = new DelegateCommand<int?>(ChangeEthernetTypeSelected);

                    // 获取PC已经设定的网络信息
                    PCNetworkInfoData pcNetwork = new PCNetworkInfoData();
                    // The boolean result is not checked here; the shown PC address is whatever
                    // pcNetwork.temporary holds after the call.
                    _functionConnect.GetPCNetwork(ref pcNetwork);
                    if (pcNetwork != null)
                    {
                        // 显示PC基本设置的IP地址信息
                        adapter.DispPCIPAddress = pcNetwork.temporary.IPInfo.IPAddress;
                    }

                    // 相关下拉框的初期化
                    SetComb(adapter);

                    // 增加一个网卡显示数据
                    AdaptListEthernetDirect.Add(adapter);

                    // Raised in addition to the collection's own change notifications, because the
                    // auto-property setter raises none.
                    this.OnPropertyChanged("AdaptListEthernetDirect");

                    // Stops after the first added adapter; the remaining sorted adapters are not
                    // shown.
                    return;
                }
            }
            else
            {
                // 初期化一个网络设备信息
                CMAP_NetworkAdapterInfo networkInfo = new CMAP_NetworkAdapterInfo();

                // 初始化一个网卡数据集合对象
                ItemEthernetDirectInfo adapter = new ItemEthernetDirectInfo(_container);

                // 设置网卡数据集合关联对象
                adapter.NetworkAdapterInfo = networkInfo.Clone();
                // With no adapters found, a row is still built from an empty
                // CMAP_NetworkAdapterInfo, so the panel always has one row with working commands
                // and combo items.
                adapter.IsChkSearch = adapter.IsValid;

                // 控件的TabIndex设定为同样的值，TabIndex就无效了，只能使用列表当前的数量自动去重
                adapter.TabIndex = AdaptListEthernetDirect.Count;

                // Command和Enable的接続追加
                adapter.BtnPCSettingCommand = new DelegateCommand<ItemEthernetDirectInfo>(PCSetting);
                adapter.BtnMPSearchEthernetCommand = new DelegateCommand<ItemEthernetDirectInfo>(MPSearch);
                adapter.BtnEthernetPingCommand = new DelegateCommand<ItemEthernetDirectInfo>(MPPing);
                adapter.ChangeEthernetTypeSelected = new DelegateCommand<int?>(ChangeEthernetTypeSelected);

                // 获取PC已经设定的网络信息
                PCNetworkInfoData pcNetwork = new PCNetworkInfoData();
                _functionConnect.GetPCNetwork(ref pcNetwork);
                if (pcNetwork != null)
                {
                    // 显示PC基本设置的IP地址信息
                    adapter.DispPCIPAddress = pcNetwork.temporary.IPInfo.IPAddress;
                }

                // 相关下拉框的初期化
                SetComb(adapter);

                // 增加一个网卡显示数据
                AdaptListEthernetDirect.Add(adapter);

                // Same notification as in the adapter branch, so bindings refresh whichever path
                // created the row.
                this.OnPropertyChanged("AdaptListEthernetDirect");
            }
        }

        /// <summary>
        /// 显示当前PC通讯方式到界面上（对各UI元素赋值）
        /// </summary>
        private void DispPCNetworkInfo()
        {
            // IP地址是初始化的默认值本身其实也是一个配置值，所以不能用于读取配置的结果判断
            // 这个bool用于判断是否用当前PC的网卡设备信息赋值给界面数据显示用类对象
            bool bHaveNetInfo = false;

            // Holds the PC's current adapter record for the rows; it is read from
            // pcNetwork.temporary inside the loop.
            CMAP_NetworkAdapterInfo pcTempNetworkInfo = null;
            PCNetworkInfoData pcNetwork = new PCNetworkInfoData();
            // If the PC network cannot be read, every row keeps its current values and no enable
            // state is changed.
            if (!_functionConnect.GetPCNetwork(ref pcNetwork))
            {
                return;
            }

            foreach (ItemEthernetDirectInfo ediInfo in AdaptListEthernetDirect)
            {
                // Every row is given the same current PC adapter record; rows are not matched to
                // adapters by MAC here.
                pcTempNetworkInfo = pcNetwork.temporary;

                // 没有网卡名的情况，大部分情况都有一个
                if (!string.IsNullOrWhiteSpace(pcTempNetworkInfo.FriendlyName))
                {
                    // A non-blank friendly name is the only test for usable PC network data, since
                    // the IP address default is itself a valid-looking value.
                    bHaveNetInfo = true;
                }

                string adapterName = "";

                // 这个ip给搜索用，不显示只操作的，必须2段式IP地址，所以就算没有网卡名字显示不出来也可以计算正确的2段式IP；但第4段不一样计算不出来，所以显示只做参考
                // 能搜索的话，一般是搜索范围先赋值0.0.0.0，没分离出2段式前满足了搜索条件
                string IPAddress = "...";

                // With a named adapter, the row takes the PC adapter info, its address and
                // segment, and search and ping are enabled; without one, a placeholder name is
                // shown and both are disabled.
                if (bHaveNetInfo)
                {
                    // 为键盘操作显示用，所以只用于显示，算法修改时为了不修改搜索处已有算法，相同算法计算一次
                    adapterName = ConnectModuleCommon.GetNetWorkAdapterString(pcTempNetworkInfo, true);

                    // 将网卡设备信息赋值给界面显示用类对象
                    ediInfo.NetworkAdapterInfo = pcTempNetworkInfo;

                    // 这个ip给搜索用，不显示只操作的，必须2段式IP地址，所以就算没有网卡名字显示不出来也可以计算正确的2段式IP；但第4段不一样计算不出来，所以显示只做参考
                    // 能搜索的话，一般是搜索范围先赋值0.0.0.0，没分离出2段式前满足了搜索条件
                    IPAddress = pcTempNetworkInfo.IPInfo.IPAddress;

                    // 不因过滤原因而不可用时，设置以下搜索相关功能可用
                    ediInfo.MPSearchEnable = true;
                    // Both flags are set true first, and the range check below can then turn plain
                    // ping back off.
                    ediInfo.EthernetPingEnable = true;

                    // 直接连接且检索范围不止一个IP时，Ping不可用
                    if ((ediInfo.EthernetTypeSelected == 0) && (ediInfo.ToIP != ediInfo.FromIP))
                    {
                        // For the direct type (index 0), a search range spanning more than one
                        // host makes a single ping meaningless, so it is disabled.
                        ediInfo.PingEnable = false;
                    }

                    // Keeps everything up to and including the last dot. For example, an address
                    // A.B.C.D gives the segment "A.B.C.".
                    ediInfo.SegmentIP = IPAddress.Substring(0, IPAddress.LastIndexOf('.') + 1);

                    // 当不存在PC网络配置文件，即常任地址配置文件中无任何值时，获取PC物理网络信息NetworkAdapterInfo并显示；
                    // 如存在PC网络配置文件而无常任配置文件，则EthernetIPAddress在PC网络配置文件中取IP值（前提为能取对应网卡的MAC地址）并显示
                    if (string.IsNullOrEmpty(ediInfo.EthernetIPAddress) || ediInfo.EthernetIPAddress.Equals("..."))
                    {
                        // An empty or unset MP address is seeded with host 1 of the PC's segment,
                        // so "A.B.C." becomes "A.B.C.1"; an address already entered or restored is
                        // left alone.
                        ediInfo.EthernetIPAddress = ediInfo.SegmentIP + "1";
                    }
                }
                else
                {
                    // In this branch SegmentIP and EthernetIPAddress are not touched, and the PC
                    // address shown stays "...".
                    adapterName = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapterName");

                    // 因过滤原因而不可用时，设置以下搜索相关功能不可用
                    ediInfo.MPSearchEnable = false;
                    ediInfo.EthernetPingEnable = false;
                }

                // Set in both branches, so the row always shows either the formatted adapter name
                // or the no-adapter text.
                ediInfo.AdapterName = adapterName;

                // 有符合的网卡设备信息数据时
                ediInfo.DispPCIPAddress = IPAddress;
            }
        }

        /// <summary>
        /// MP的Ping命令
        /// </summary>
        /// <param name="edi">名称、IP地址等关联数据</param>
        private void MPPing(ItemEthernetDirectInfo edi)
        {
            string strResult = "";

            // The wait cursor covers the whole handler and is cleared at the end; EthernetIPSearch
            // also clears it when it finishes.
            Mouse.OverrideCursor = Cursors.Wait;

            // 根据输入框的内容是否正确判断是不是可以继续
            IPAddress localAddress = null;
            bool isValidAddress = true;
            try
            {
                // A value that does not parse as an address shows the settings error and skips
                // both ping and search, so the result text ends up blank.
                localAddress = IPAddress.Parse(edi.EthernetIPAddress);
            }
            catch
            {
                string errorMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                _messageBoxService.ShowMsg(errorMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                isValidAddress = false;
            }

            if (isValidAddress)
            {
                // 网卡信息获取和PC IP设定在该按钮下只做一次
                try
                {
                    // 截断，如果和PC IP设定不合法，不执行，否则按需变更PC侧IP地址，这里的网卡信息，是默认信息或者是保存后
                    CMAP_NetworkAdapterInfo networkAdapter = new CMAP_NetworkAdapterInfo();
                    // ChangePCNetwork decides whether the PC-side settings allow the operation and
                    // may change them; on false nothing runs. On true it fills networkAdapter,
                    // which the range search uses for the PC's own address.
                    if (ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref networkAdapter))
                    {
                        // An unchecked search box means a single ping of the entered address; a
                        // checked one means pinging the whole range through EthernetIPSearch.
                        if (!edi.SearchIPChecked)
                        {
                            Ping ping = new Ping();

                            // Only a successful reply sets the OK text; any other status shows an
                            // error box and leaves the result blank.
                            if (ping.Send(localAddress).Status == IPStatus.Success)
                            {
                                strResult = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                            }
                            else
                            {
                                string errorMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                                _messageBoxService.ShowMsg(errorMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                        }
                        else
                        {
                            // The range search writes its results to edi.SearchIPResults, so
                            // strResult stays empty in this path.
                            EthernetIPSearch(edi, networkAdapter);
                        }
                    }
                }
                catch
                {
                    // Any exception from the PC network change, the ping or the search is reported
                    // with the same settings message.
                    string errorMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                    _messageBoxService.ShowMsg(errorMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }

            // 测试Ping处理的结果在此赋值处理
            edi.EthernetPingResult = strResult;

            // Cleared unconditionally, so the normal cursor comes back even after an error box.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Search IP Ping执行画面的初始化
        /// </summary>
        /// <param name="edi">名称、IP地址等关联数据</param>
        /// <param name="adapter">网络适配器参照引数</param>
        private void EthernetIPSearch(ItemEthernetDirectInfo edi, CMAP_NetworkAdapterInfo adapter)
        {
            // The search is synchronous and one ping per address, so the UI is blocked for the
            // whole range under this cursor.
            Mouse.OverrideCursor = Cursors.Wait;

            // Any exception leaves SearchIPResults as it was, because the results are assigned
            // only after the whole loop completes; the exception is discarded and only the cursor
            // is reset.
            try
            {
                // 搜索Ping 初期化IP地址数据一览（为了简单实现，从数据一览获取的时候会检查格式，但这里创建IP地址一览时，由于已切割为2段式+范围IP，已经确定其是正确的了，不再检查）
                List<string> strIPAddressList = new List<string>();

                // 对IP地址切割处理：PC设定的IP地址
                string strPCIPAddress = adapter.IPInfo.IPAddress;

                // 对IP地址切割处理：MP设定的2段式IP
                string strMPIPAddress = edi.EthernetIPAddress.Substring(0, edi.EthernetIPAddress.LastIndexOf('.') + 1);

                // 对IP地址切割处理：检索范围
                int iFromIP, iToIP;
                // The range is normalised so that iFromIP is never greater than iToIP. For
                // example, From 20 and To 10 are swapped to 10..20.
                iFromIP = edi.FromIP;
                iToIP = edi.ToIP;
                if (iToIP < iFromIP)
                {
                    iFromIP = edi.ToIP;
                    iToIP = edi.FromIP;
                }

                // 创建一览然后pingに範囲内の（連続する）逐次ping実行
                for (int iSearchNum = iFromIP; iSearchNum <= iToIP; iSearchNum++)
                {
                    // Appends each host number to the MP's segment prefix. For example, prefix
                    // "A.B.C." with range 10..20 yields 11 addresses, ".10" through ".20".
                    strIPAddressList.Add(strMPIPAddress + iSearchNum.ToString());
                }

                // 画面显示用集合的初期化
                ObservableCollection<SearchIPResult> searchIPResults = new ObservableCollection<SearchIPResult>();

                // 逐次ping実行
                foreach (string addrList in strIPAddressList)
                {
                    // The PC's own address is left out, so the results never list the PC itself;
                    // the check is an exact string comparison.
                    if (!strPCIPAddress.Equals(addrList))
                    {
                        SearchIPResult searchResult = new SearchIPResult();

                        // Each result starts as NG with the checkbox cleared and disabled, and
                        // only a successful reply changes it.
                        searchResult.ResultIP = addrList.ToString();
                        searchResult.CheckState = false;
                        searchResult.CheckEnabled = false;
                        searchResult.ResultValue = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");

                        // 从目标串变换为IP地址类实例
                        IPAddress localAddress = IPAddress.Parse(addrList);

                        // Ping的实例
                        Ping ping = new Ping();
                        // The timeout argument is in milliseconds, so each host gets a 2 ms wait
                        // for a reply.
                        if (ping.Send(localAddress, 2).Status == IPStatus.Success)
                        {
                            searchResult.CheckState = true;
                            searchResult.CheckEnabled = true;
                            searchResult.ResultValue = "OK";
                        }

                        searchIPResults.Add(searchResult);
                    }
                }

                // The old results are replaced by a new collection in one assignment.
                edi.SearchIPResults = searchIPResults;
            }
            catch
            {
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// MP的搜索按钮命令
        /// </summary>
        /// <param name="edi">名称、IP地址等关联数据</param>
        private void MPSearch(ItemEthernetDirectInfo edi)
        {
            try
            {
                // The wait cursor covers only the ChangePCNetwork step and is cleared before the
                // result dialog opens.
                Mouse.OverrideCursor = Cursors.Wait;

                // 初期化网络设备信息
                CMAP_NetworkAdapterInfo networkAdapter = new CMAP_NetworkAdapterInfo();

                // 如果检索状态处于可用，需要进行PC IP状态判断
                // 截断，如果和PC IP设定不合法，不执行，否则按需变更PC侧IP地址，这里的网卡信息，是默认信息或者是保存后
                if (ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref networkAdapter))
                {
                    // 禁用等待标志
                    Mouse.OverrideCursor = null;

                    // 这以下的处理自基础检索有的设计差异，基础检索不确认网卡的可用状态且可以将检索结果IP地址附着在网卡的IP地址后，但基本构件检索将不合法的PC IP设定做了事前处理，且将检索结果直接作用在编辑对象的数据内

                    // 现在状态是网卡可用状态，将执行：初始化、提示画面构建、提示结果OK的情况下设定IP地址、提示结果None时不做任何处理
                    SubOnlineResultMPView win = new SubOnlineResultMPView(_functionConnect, _resourceService, _messageBoxService, networkAdapter);

                    // 设置对话框项目
                    win.Owner = Window.GetWindow(this.View);

                    // 开启并判断返回值
                    if (win.ShowDialog() == true)
                    {
                        // Only a dialog closed with true changes the row's MP address, and it
                        // takes the IP the dialog reports as selected; a cancel leaves the row
                        // unchanged.
                        edi.EthernetIPAddress = win.GetSelectedIPAddress();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Resets the cursor only if it is still the wait cursor, which happens when
                // ChangePCNetwork returned false or threw. Exceptions themselves are discarded
                // without a message.
                if (Mouse.OverrideCursor == Cursors.Wait)
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// 设定下拉框选项
        /// </summary>
        /// <param name="edInfo">本画面数据用集合的实例</param>
        private void SetComb(ItemEthernetDirectInfo edInfo)
        {
            // 以太网通信方式的设定
            edInfo.EthernetTypeItems.Add(new ConnectComboInfo { id = 0, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_EthernetType_Direct") });
            // The combo ids are the values stored in EthernetTypeSelected: 0 is direct and 1 is
            // SVD, which FixOnlineSetting, RestoreOnlineSetting and DispPCNetworkInfo compare
            // against.
            edInfo.EthernetTypeItems.Add(new ConnectComboInfo { id = 1, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_EthernetType_SVD") });

            // 选项板的设定
            string OptioinCPUCombo0 = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo0");
            // Option CPU id 0 uses its own format string with 0 as the argument.
            edInfo.EthernetOptionCPUItems.Add(new ConnectComboInfo { id = 0, Name = string.Format(OptioinCPUCombo0, 0) });

            string OptioinCPUCombo1 = _resourceService.GetResourceString(strResouceName, "OnlineMPView_OptioinCPUCombo1");
            // Ids 1 through 16 follow, so the list holds 17 entries; each passes its number twice
            // to the format string. Restored CPU numbers are matched against these ids.
            for (int i = 1; i <= 16; i++)
            {
                edInfo.EthernetOptionCPUItems.Add(new ConnectComboInfo { id = i, Name = string.Format(OptioinCPUCombo1, i, i) });
            }
        }

        /// <summary>
        /// PC网络设定ボタンの命令
        /// </summary>
        /// <param name="edi">名称、IP地址等关联数据</param>
        private void PCSetting(ItemEthernetDirectInfo edi)
        {
            // The previous ping result is cleared before the PC network dialog opens.
            edi.EthernetPingResult = "";

            // 初期化网络设备信息
            PCNetworkInfoData networkAdapterInfo = new PCNetworkInfoData();
            // Snapshots taken before and after the dialog are compared so that a change can be
            // detected.
            PCNetworkInfoData networkAdapterInfoAfter = new PCNetworkInfoData();

            // 读取网络设备信息
            _functionConnect.GetPCNetwork(ref networkAdapterInfo);

            // PC网络设定处理
            SubOnlinePCNetworkView win = new SubOnlinePCNetworkView(_functionConnect, _resourceService, _messageBoxService);

            // 设置对话框项目
            win.Owner = Window.GetWindow(this.View);

            // 开启
            win.ShowDialog();

            // The rows are refreshed from the PC's settings as they stand after the dialog,
            // whether or not anything was changed.
            DispPCNetworkInfo();

            // IP地址变更时，将PC的MPDetectInfo.xml文件内的检索数据清空
            _functionConnect.GetPCNetwork(ref networkAdapterInfoAfter);

            // 判断适配器名称或者IP地址是否变更
            if ((!networkAdapterInfo.temporary.AdapterName.Equals(networkAdapterInfoAfter.temporary.AdapterName)) ||
                (!networkAdapterInfo.temporary.IPInfo.DefaultGateway.Equals(networkAdapterInfoAfter.temporary.IPInfo.DefaultGateway)) ||
                (!networkAdapterInfo.temporary.IPInfo.IPAddress.Equals(networkAdapterInfoAfter.temporary.IPInfo.IPAddress)) ||
                (!networkAdapterInfo.temporary.IPInfo.SubnetMask.Equals(networkAdapterInfoAfter.temporary.IPInfo.SubnetMask)))
            {
                // A change to the adapter name, gateway, IP address or subnet mask of the current
                // adapter makes the saved MP detection data stale, so it is deleted; the event
                // below is published either way.
                _functionConnect.DeleteMPDetectInfoFromXML();
            }

            // 属性发生了变化，通知外部的PC通讯情况
            _eventAggregator.GetEvent<NetworkInfoChangeEvents>().Publish((int)NetworkInfoType.PCSetting);
        }

        /// <summary>
        /// 切换以太网通信方式
        /// </summary>
        /// <param name="index">选择的下拉框Index</param>
        private void ChangeEthernetTypeSelected(int? index)
        {
            // With fewer than two rows there are no other rows to synchronise, so nothing is done.
            if (AdaptListEthernetDirect.Count < 2)
            {
                return;
            }

            // index is read as a TabIndex, and TabIndex values are the row positions given in
            // SetAdaptList; a null index would throw here.
            int tabIndex = index.Value;

            // The row that raised the change supplies the type that the other rows copy.
            ItemEthernetDirectInfo editNetInfo = AdaptListEthernetDirect.FirstOrDefault(x => (x.TabIndex == tabIndex));
            int iEType = editNetInfo.EthernetTypeSelected;
            // Only the other rows whose type differs are updated, so setting a value never
            // triggers a command on the row that raised it.
            foreach (ItemEthernetDirectInfo edi in AdaptListEthernetDirect.Where(x => (((x.TabIndex != tabIndex) && (!x.EthernetTypeSelected.Equals(iEType))))))
            {
                edi.EthernetTypeSelected = iEType;
            }
        }

        /// <summary>
        /// UI界面显示用数据类实例列表
        /// </summary>
        /// <returns>数据的实例</returns>
        public List<ItemAdaptInfo> GetAdaptInfo()
        {
            // Returns a new list holding the same row objects, typed as their ItemAdaptInfo base.
            return AdaptListEthernetDirect.ToList<ItemAdaptInfo>();
        }

        /// <summary>
        /// 没有这种通信的实现
        /// </summary>
        /// <returns>数据的实例</returns>
        public ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // This panel has no no-adapter entry, so callers receive null.
            return null;
        }

        /// <summary>
        /// （对于在线部件）强制变成不能编辑的在线设置
        /// </summary>
        /// <param name="onlineServoComponentID">部件识别ID</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // UI数据为null时，不做任何处理
            if (AdaptListEthernetDirect == null || AdaptListEthernetDirect.Count == 0)
            {
                // With no rows there is nothing to lock, so the call is ignored.
                return;
            }

            // 部件编号是无效值时，不做任何处理
            if ((onlineServoComponentID == uint.MaxValue) || (onlineServoComponentID < 0))
            {
                // uint.MaxValue is treated as "no component"; a uint can never be below zero, so
                // the second test never matches.
                return;
            }

            // 部件不存在时，不做任何处理
            IComponent compObj = _componentService.GetComponent(onlineServoComponentID);
            // An unknown component id leaves the rows untouched.
            if (compObj == null)
            {
                return;
            }

            // 相应部件的部件信息
            ComponentInfo componentInfo = compObj.GetComponentInfo();

            // Only the two Ethernet direct device types are applied; a component of any other
            // communication type leaves the rows as they are.
            if ((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT) ||
                (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD))
            {
                // 向环状，设备信息数据写入对应的控制元素显示（提示：有时会出现空的时候，应该是初始化时处理也先放在这里），网卡信息跟内容资料里的相同
                if ((AdaptListEthernetDirect != null) && (AdaptListEthernetDirect.Count != 0))
                {
                    foreach (ItemEthernetDirectInfo edi in AdaptListEthernetDirect)
                    {
                        // 设备信息数据写入对应的控制元素显示（提示：有时会出现空的时候，应该是初始化时处理也先放在这里），网卡信息跟内容资料里的相同
                        if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                        {
                            // MP IP地址信息显示
                            edi.EthernetIPAddress = componentInfo.MDLConInfo.MP.IPAddress;

                            // Direct type: the saved MP address and range end are shown as they
                            // are. Unlike RestoreOnlineSetting, the last octet is not adjusted
                            // here.
                            edi.EthernetTypeSelected = 0;
                            // Only the range end is copied; FromIP keeps its current value.
                            edi.ToIP = componentInfo.MDLConInfo.MP.nAxisRangeEnd;
                        }
                        else if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                        {
                            edi.EthernetIPAddress = componentInfo.MDLConInfo.MP.IPAddress;

                            edi.EthernetTypeSelected = 1;

                            // The CPU number is bits 8 to 15 of nCpuNo. For example, nCpuNo 0x0305
                            // gives 3, which selects option CPU id 3 from SetComb's list.
                            int iCpuID = ((componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xFF);
                            edi.EthernetSelectedOptionCPU = iCpuID;
                        }

                        // A non-null MP open record is taken to mean the component is online; PC
                        // setting and MP search are then disabled so the live connection cannot be
                        // altered.
                        if (_componentService.GetComponentMpOpenInfo(onlineServoComponentID) != null)
                        {
                            // 在线时以太网通讯连接状态不可变更
                            edi.PCSettingEnable = false;
                            edi.MPSearchEnable = false;
                        }
                        else
                        {
                            // 非在线时以太网通讯连接状态可以变更
                            edi.PCSettingEnable = true;
                            edi.MPSearchEnable = true;
                        }

                        // In every case the connection type is locked, because the component's
                        // device type fixes it.
                        edi.EthernetTypeEnable = false;
                    }
                }
            }
        }

        /// <summary>
        /// 这个功能用于设定取消时恢复原值。
        /// </summary>
        /// <param name="componentInfo">部件信息</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            // 先在各控制元素上显示PC的通讯方式
            DispPCNetworkInfo();

            // 如果部件信息为null，不做任何处理
            if (componentInfo == null)
            {
                // DispPCNetworkInfo has already run, so even with no component the rows show the
                // PC's current network.
                return;
            }

            // UI数据为null或0件时，不做任何处理
            if (AdaptListEthernetDirect == null || AdaptListEthernetDirect.Count == 0)
            {
                // No rows means there is nothing to restore into.
                return;
            }

            // 还原已经保存的值
            if ((componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT) ||
                (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD))
            {
                // Saved values are written after the PC display above, so they override the
                // PC-derived address and type.
                foreach (ItemEthernetDirectInfo edi in AdaptListEthernetDirect)
                {
                    // 设备信息数据写入对应的控制元素显示
                    if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                    {
                        // The saved address is used as it is unless the range check below rewrites
                        // its last octet.
                        string ipAddressString = componentInfo.MDLConInfo.MP.IPAddress;

                        // 保存的IP地址第4段大于检索范围的开始值时，使用开始值作为第4段
                        if (componentInfo.MDLConInfo.MP.nAxisRangeEnd >= componentInfo.MDLConInfo.MP.nAxisRangeStart)
                        {
                            // 当前MP Ip地址
                            string fromIP = componentInfo.MDLConInfo.MP.IPAddress;

                            // 开始ip轴的值
                            string toIP = componentInfo.MDLConInfo.MP.nAxisRangeStart.ToString();

                            // 切割Ip地址
                            string[] result = fromIP.Split('.');

                            // 转换成整数
                            int fromIntIP, toIntIP;

                            // The last octet is replaced only when the range is ordered, the
                            // address has four parts, and both values are numeric with the octet
                            // greater than the range start. For example, a saved A.B.C.20 with
                            // range 10..30 becomes A.B.C.10, while A.B.C.5 is kept.
                            if ((result.Length == 4) && (!toIP.Equals(result[3])) && int.TryParse(result[3], out fromIntIP) && int.TryParse(toIP, out toIntIP) && (fromIntIP > toIntIP))
                            {
                                // 组合成现在的IP地址
                                ipAddressString = result[0] + "." + result[1] + "." + result[2] + "." + toIP;
                            }
                        }

                        // 显示Ip地址
                        edi.EthernetIPAddress = ipAddressString;

                        // Direct restores the type, address and range end; the option CPU
                        // selection is left as it was.
                        edi.EthernetTypeSelected = 0;

                        // 设置检索范围的结束值
                        edi.ToIP = componentInfo.MDLConInfo.MP.nAxisRangeEnd;
                    }
                    else if (componentInfo.CMDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                    {
                        // 显示Ip地址
                        edi.EthernetIPAddress = componentInfo.MDLConInfo.MP.IPAddress;

                        // SVD restores the address, type and CPU; the search range is left as it
                        // was.
                        edi.EthernetTypeSelected = 1;

                        // 取得CPU编号
                        int iCpuID = ((componentInfo.MDLConInfo.MP.nCpuNo >> 8) & 0xFF);
                        // Same bit extraction as in FixOnlineSetting: bits 8 to 15 of nCpuNo pick
                        // the option CPU id.
                        edi.EthernetSelectedOptionCPU = iCpuID;
                    }
                }
            }
        }
    }
}
