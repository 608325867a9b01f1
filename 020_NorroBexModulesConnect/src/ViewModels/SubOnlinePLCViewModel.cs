/*
 * Backs the PLC connection sub-view. The view holds a collection of ItemPLCInfo rows, each
 * carrying the PC adapter, PLC address, MECHATROLINK type, line number and axis range, plus
 * commands that edit the PC network or ping the PLC. The constructor builds the rows through
 * SetAdaptList, then either restores the saved PLC setting or, when none exists, fills in only the
 * current PC network. DispPCNetworkInfo rewrites each row's adapter name, PC address and ping
 * state from the PC's current network, and it runs again after the PC settings dialog closes.
 * FixOnlineSetting and RestoreOnlineSetting copy a component's stored values onto every row, and
 * GetAdaptInfo hands the rows back to the host.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using System;
using System.Linq;
using NorroBex.Modules.Connect.Views;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

namespace NorroBex.Modules.Connect.ViewModels
{
    public class SubOnlinePLCViewModel : BindableBase, ISubViewInfo
    {
        #region field-method

        /// <summary>
        /// Set only in the constructor. SetAdaptList and the restore path use these services, so
        /// they are resolved before either runs.
        /// </summary>
        private IUnityContainer _container = null;
        private IEventAggregator _eventAggregator = null;
        private IFunctionConnect _functionConnect = null;
        private IResourceService _resourceService = null;
        private IMessageBoxService _messageBoxService = null;
        private IComponentService _componentService = null;
        /// <summary>
        /// Resource set name used for every combo label and message text in this class.
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";
        #endregion

        #region プロパティ

        /// <summary>
        /// 通信ポートのアイテム
        /// </summary>
        public ObservableCollection<ItemPLCInfo> AdaptListPLC { get; set; }

        /// <summary>
        /// ビュー
        /// </summary>
        public UserControl View { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubOnlinePLCViewModel(IUnityContainer container, UserControl uc)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _functionConnect = _container.Resolve<IFunctionConnect>();
            _resourceService = _container.Resolve<IResourceService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _componentService = _container.Resolve<IComponentService>();

            View = uc;

            // Created before SetAdaptList, which appends to it and checks it for duplicate MAC
            // addresses.
            AdaptListPLC = new ObservableCollection<ItemPLCInfo>();

            SetAdaptList();

            ComponentInfo componentInfo = null;

            // 前回保存した実行時の設定値を取得して画面に設定
            componentInfo = _functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PLC);
            // With no saved PLC entry, only the PC network side is shown. The RestoreOnlineSetting
            // branch calls DispPCNetworkInfo itself before it copies the saved values.
            if (componentInfo == null)
            {
                DispPCNetworkInfo();
            }
            else
            {
                RestoreOnlineSetting(componentInfo);
            }
        }

        /// <summary>
        /// 通信ポートのリスト生成
        /// </summary>
        private void SetAdaptList()
        {
            List<CMAP_NetworkAdapterInfo> nis = new List<CMAP_NetworkAdapterInfo>();

            // A failed call and a null list both fall back to an empty list. That list takes the
            // else branch below and still yields one placeholder row.
            if (_functionConnect.GetNetWorkAdapterList(ref nis) != MAPErrorCode.MP_SUCCESS || nis == null)
            {
                nis = new List<CMAP_NetworkAdapterInfo>();
            }
            // Sorting decides which adapter becomes the row, because the loop stops after the
            // first row is added.
            nis.Sort();

            bool isFound = false;
            if (nis.Count > 0)
            {
                // Despite the loop, exactly one row is added. The collection is empty on
                // construction, so the MAC check cannot skip the first adapter, and the break then
                // ends the loop.
                foreach (var item in nis)
                {
                    var plcInfo = new ItemPLCInfo(_container);
                    plcInfo.NetworkAdapterInfo = item.Clone();
                    // The search check starts out matching the adapter's validity.
                    plcInfo.IsChkSearch = plcInfo.IsValid;
                    if (isFound)
                    {
                        plcInfo.ChkSearchVisibility = Visibility.Visible;
                    }

                    //  すでに登録済みの場合には、追加しない。
                    ItemPLCInfo obj = AdaptListPLC.FirstOrDefault(x => x.MacAddress.Equals(plcInfo.MacAddress));
                    if ((obj != null))
                    {
                        continue;
                    }

                    // TabIndex is the row's position, which is 0 for this first row.
                    plcInfo.TabIndex = AdaptListPLC.Count;
                    plcInfo.BtnPCSettingCommand = new DelegateCommand<ItemPLCInfo>(PCSetting);
                    plcInfo.BtnPLCPingCommand = new DelegateCommand<ItemPLCInfo>(PLCPing);

                    PCNetworkInfoData pNWInfo = new PCNetworkInfoData();
                    // The PC address shown comes from the PC network's current adapter, not from
                    // the adapter stored in this row.
                    _functionConnect.GetPCNetwork(ref pNWInfo);
                    if(pNWInfo != null)
                    {
                        plcInfo.DispPCIPAddress = pNWInfo.temporary.IPInfo.IPAddress;
                    }

                    SetComb(plcInfo);

                    plcInfo.LineNumber = 1;
                    plcInfo.MechatroLinkType = 1;
                    plcInfo.AxisRangeStart = 3;
                    plcInfo.AxisRangeEnd = 3;

                    AdaptListPLC.Add(plcInfo);
                    OnPropertyChanged(nameof(AdaptListPLC));

                    break;
                }
            }
            else
            {
                // With no adapters, a default-constructed adapter still produces one row with the
                // same commands and defaults, so the view always has a row to edit.
                var item = new CMAP_NetworkAdapterInfo();
                var plcInfo = new ItemPLCInfo(_container);
                plcInfo.NetworkAdapterInfo = item.Clone();
                plcInfo.IsChkSearch = plcInfo.IsValid;
                plcInfo.TabIndex = AdaptListPLC.Count;
                plcInfo.BtnPCSettingCommand = new DelegateCommand<ItemPLCInfo>(PCSetting);
                plcInfo.BtnPLCPingCommand = new DelegateCommand<ItemPLCInfo>(PLCPing);

                PCNetworkInfoData pNWInfo = new PCNetworkInfoData();
                _functionConnect.GetPCNetwork(ref pNWInfo);
                if (pNWInfo != null)
                {
                    plcInfo.DispPCIPAddress = pNWInfo.temporary.IPInfo.IPAddress;
                }

                SetComb(plcInfo);

                plcInfo.LineNumber = 1;
                plcInfo.MechatroLinkType = 1;
                plcInfo.AxisRangeStart = 3;
                plcInfo.AxisRangeEnd = 3;

                AdaptListPLC.Add(plcInfo);
                OnPropertyChanged(nameof(AdaptListPLC));
            }
        }

        /// <summary>
        /// PLCのPING処理
        /// </summary>
        /// <param name="plcInfo">項目</param>
        private void PLCPing(ItemPLCInfo plcInfo)
        {
            string strResult = "";
            // The wait cursor covers the whole ping, and every return path below resets it to
            // null.
            Mouse.OverrideCursor = Cursors.Wait;

            IPAddress ip;
            try
            {
                // An address that does not parse shows the communication-setting message, leaves
                // the result empty and ends the method.
                ip = IPAddress.Parse(plcInfo.PLCIPAddress);
            }
            catch
            {
                // PLC設定が未設定
                string strMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting");
                _messageBoxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                plcInfo.PLCPingResult = strResult;
                Mouse.OverrideCursor = null;
                return;
            }

            try
            {
                CMAP_NetworkAdapterInfo pNetworkAdapterInfo = new CMAP_NetworkAdapterInfo();
                // The PC network has to switch successfully before the ping. On failure the result
                // stays empty and this method shows nothing further.
                if (!ConnectModuleCommon.ChangePCNetwork(_functionConnect, _messageBoxService, _resourceService, ref pNetworkAdapterInfo))
                {
                    plcInfo.PLCPingResult = strResult;
                    Mouse.OverrideCursor = null;
                    return;
                }

                // PING実行
                Ping ping = new Ping();
                // Ping.Send without a timeout argument waits on the calling thread until a reply
                // arrives or the default timeout expires.
                PingReply pingReply = ping.Send(ip);

                // Only a successful reply sets the result text. Any other status shows a message
                // box and leaves the result empty.
                if (pingReply.Status == IPStatus.Success)
                {
                    // 接続ＯＫ！
                    strResult = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingOK");
                }
                else
                {
                    // 接続NG
                    string strMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG");
                    _messageBoxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                // PLC設定が未設定
                string strMessage = _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetPLCSetting");
                // Any exception from the network switch or the ping ends here, shows the
                // PLC-setting message and leaves the result empty.
                _messageBoxService.ShowMsg(strMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            plcInfo.PLCPingResult = strResult;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// PC設定処理
        /// </summary>
        /// <param name="plcInfo">項目</param>
        private void PCSetting(ItemPLCInfo plcInfo)
        {
            // The old ping result is cleared because the dialog may change the PC network.
            plcInfo.PLCPingResult = "";
            PCNetworkInfoData pNWDataFrom = new PCNetworkInfoData();
            PCNetworkInfoData pNWDataTo = new PCNetworkInfoData();
            // This snapshot is taken before the modal dialog and is compared with the one taken
            // after the dialog closes.
            _functionConnect.GetPCNetwork(ref pNWDataFrom);
            var newForm = new SubOnlinePCNetworkView(_functionConnect, _resourceService, _messageBoxService);
            // The dialog is owned by the window that hosts this view, and ShowDialog blocks until
            // the dialog closes.
            newForm.Owner = Window.GetWindow(this.View);
            newForm.ShowDialog();
            // Refreshes the rows from whatever PC network the dialog left in place.
            DispPCNetworkInfo();
            _functionConnect.GetPCNetwork(ref pNWDataTo);

            // A change in adapter name, default gateway, IP address or subnet mask discards the
            // stored MP detection data. An unchanged network keeps that data.
            if (!pNWDataFrom.temporary.AdapterName.Equals(pNWDataTo.temporary.AdapterName) || 
                !pNWDataFrom.temporary.IPInfo.DefaultGateway.Equals(pNWDataTo.temporary.IPInfo.DefaultGateway) ||
                !pNWDataFrom.temporary.IPInfo.IPAddress.Equals(pNWDataTo.temporary.IPInfo.IPAddress) ||
                !pNWDataFrom.temporary.IPInfo.SubnetMask.Equals(pNWDataTo.temporary.IPInfo.SubnetMask))
            {
                _functionConnect.DeleteMPDetectInfoFromXML();
            }

            // Published with 0 after every dialog, whether or not the network changed.
            _eventAggregator.GetEvent<NetworkInfoChangeEvents>().Publish(0);
        }

        /// <summary>
        /// PC情報表示
        /// </summary>
        private void DispPCNetworkInfo()
        {
            bool isFound = false;
            CMAP_NetworkAdapterInfo pNetworkAdapterInfo = null;
            PCNetworkInfoData pNWData = new PCNetworkInfoData();
            // If the PC network cannot be read, the rows keep their current adapter and address.
            if (!_functionConnect.GetPCNetwork(ref pNWData))
            {
                return;
            }

            foreach (var item in AdaptListPLC)
            {
                // Every row gets the same temporary adapter. isFound becomes true once a non-blank
                // FriendlyName is seen and is never reset, so all rows share one outcome.
                pNetworkAdapterInfo = pNWData.temporary;

                if (!(string.IsNullOrWhiteSpace(pNetworkAdapterInfo.FriendlyName)))
                {
                    isFound = true;
                }
                string adapterName = "";
                // Without an adapter, the row keeps this placeholder address, shows the no-adapter
                // text and has ping disabled.
                string iPAddress = "...";

                if (isFound)
                {
                    item.NetworkAdapterInfo = pNetworkAdapterInfo;
                    // The adapter's display text comes from ConnectModuleCommon, and ping becomes
                    // available only in this found case.
                    adapterName = ConnectModuleCommon.GetNetWorkAdapterString(pNetworkAdapterInfo, true);
                    iPAddress = pNetworkAdapterInfo.IPInfo.IPAddress;
                    item.PLCPingEnable = true;
                }
                else
                {
                    adapterName = _resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkNoAdapterName");
                    item.PLCPingEnable = false;
                }

                item.AdapterName = adapterName;
                item.DispPCIPAddress = iPAddress;
            }
        }

        /// <summary>
        /// コンボボックス作成
        /// </summary>
        private void SetComb(ItemPLCInfo plc)
        {
            // MECHATROLINK種類
            plc.MECHATROLINKItems.Add(new ConnectComboInfo { id = 0, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_MECHATROLINKType2") });
            // Ids 0 and 1 match the MechatroLinkType values written elsewhere in this class. The
            // method adds entries without clearing the list, and each row is passed to it once.
            plc.MECHATROLINKItems.Add(new ConnectComboInfo { id = 1, Name = _resourceService.GetResourceString(strResouceName, "OnlineMPView_MECHATROLINKType3") });
        }

        #region ISubViewInfoメンバー
        /// <summary>
        /// 項目情報（チェック有り）取得
        /// </summary>
        /// <returns>項目情報かnull</returns>
        public List<ItemAdaptInfo> GetAdaptInfo()
        {
            // Returns a new list that holds every row as ItemAdaptInfo; the row objects are the
            // same ones shown in the view.
            return AdaptListPLC.ToList<ItemAdaptInfo>();
        }

        /// <summary>
        /// 項目情報（チェック無し）取得
        /// </summary>
        /// <returns>項目情報</returns>
        public ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // The PLC view supplies no unchecked-item data.
            return null;
        }

        /// <summary>
        /// 編集中のコンポーネントIDの通信先へ設定値を戻す
        /// </summary>
        /// <param name="onlineServoComponentID">編集中のコンポーネントID</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {
            // Acts only when rows exist and the ID is not UInt32.MaxValue. A missing component or
            // a non-PLC component leaves the rows unchanged.
            if (AdaptListPLC != null)
            {
                if (AdaptListPLC.Count != 0)
                {
                    if (onlineServoComponentID != UInt32.MaxValue && onlineServoComponentID >= 0)
                    {
                        // コンポーネントIDからコンポーネント情報を取得
                        IComponent iComponent = _componentService.GetComponent(onlineServoComponentID);
                        if (iComponent != null)
                        {
                            ComponentInfo propComponentInfo = iComponent.GetComponentInfo();
                            if (propComponentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PLC)
                            {
                                foreach (var item in AdaptListPLC)
                                {
                                    // Every row receives the same stored values, because one
                                    // component describes the connection.
                                    item.PLCIPAddress = propComponentInfo.MDLConInfo.MP.IPAddress;
                                    // A stored ulType of 1 selects combo index 1, and every other
                                    // value maps to 0.
                                    if(propComponentInfo.MDLConInfo.MP.ulType == 1)
                                    {
                                        item.MechatroLinkType = 1;
                                    }
                                    else
                                    {
                                        item.MechatroLinkType = 0;
                                    }
                                    // In an unchecked context these casts keep only the low 16
                                    // bits, so a stored 70000 would show as 4464.
                                    item.LineNumber = (UInt16)propComponentInfo.MDLConInfo.MP.nCirNo;
                                    item.AxisRangeStart = (UInt16)propComponentInfo.MDLConInfo.MP.nAxisRangeStart;
                                    item.AxisRangeEnd = (UInt16)propComponentInfo.MDLConInfo.MP.nAxisRangeEnd;

                                    // サーボが実行中なら使用不可にする
                                    if (_componentService.GetComponentMpOpenInfo(onlineServoComponentID) != null)
                                    {
                                        // Both the PC settings button and the ping are switched on
                                        // or off on every call, so a later call for a component
                                        // without open MP info re-enables them.
                                        item.PCSettingEnable = false;
                                        item.PLCPingEnable = false;
                                    }
                                    else
                                    {
                                        item.PCSettingEnable = true;
                                        item.PLCPingEnable = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 前回保存した実行時の設定値を現在の画面に戻す
        /// </summary>
        /// <param name="componentInfo">呼び出しの前回保存データ</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
            // Refreshes the PC adapter side first and then overwrites each row's PLC fields. The
            // enabled flags stay as they are, and a null or non-PLC setting stops after the
            // refresh.
            DispPCNetworkInfo();

            if (AdaptListPLC != null)
            {
                if (AdaptListPLC.Count != 0)
                {
                    if (componentInfo != null)
                    {
                        if (componentInfo.CMDeviceType == CMDeviceTypeNum.DEVICE_PLC)
                        {
                            foreach (var item in AdaptListPLC)
                            {
                                item.PLCIPAddress = componentInfo.MDLConInfo.MP.IPAddress;
                                // Uses the same mapping as FixOnlineSetting: ulType 1 gives index
                                // 1, and anything else gives 0.
                                if (componentInfo.MDLConInfo.MP.ulType == 1)
                                {
                                    item.MechatroLinkType = 1;
                                }
                                else
                                {
                                    item.MechatroLinkType = 0;
                                }
                                // The same 16-bit truncation applies here, so these values fit the
                                // row's UInt16 fields.
                                item.LineNumber = (UInt16)componentInfo.MDLConInfo.MP.nCirNo;
                                item.AxisRangeStart = (UInt16)componentInfo.MDLConInfo.MP.nAxisRangeStart;
                                item.AxisRangeEnd = (UInt16)componentInfo.MDLConInfo.MP.nAxisRangeEnd;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
