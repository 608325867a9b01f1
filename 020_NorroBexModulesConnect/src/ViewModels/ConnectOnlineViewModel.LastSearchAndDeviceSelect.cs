/*
 * Picks the communication-type button and sub view on the online connect screen, and can restore
 * the last search result into the result view. lastSearchChek first selects a button from
 * OnlineCommunicationType and refreshes the bound button properties. It then asks functionConnect
 * for the connected device type and, when that matches the current online type, shows the live
 * detect info. When the live query succeeds with a type other than USB or MP, it falls through to
 * loading a saved result from XML instead. The per-device select methods share SubView,
 * SelectCommunicationType and the view's selected-device state. Each of them ends with
 * SelectUIPropertyChange and ChangeSearchStartEnable, so bound controls follow the new choice.
 */
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;
using NorroBex.Modules.Connect.Views;
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using NorroBex.Modules.Connect.Interfaces;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Connect.ViewModels
{
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        /// <summary>
        /// 前回の通信種別に応じて選択状態を切り替え、検索結果を復元する
        /// </summary>
        private void lastSearchChek()
        {
            // Maps the current online type to a button and a ScrollPosition. CM uses 3, both
            // Ethernet direct types use 2, PCI and PCI Express use 4, the two remote PCI types use
            // 5, and PLC uses 6. Any other value, communicationInitialize and
            // communicationRemoteCM among them, goes to USBSelect and leaves ScrollPosition
            // unchanged.
            if (OnlineCommunicationType == SelectType.communicationCM)
            {
                MPSelect();
                ScrollPosition = 3;
            }
            else if (OnlineCommunicationType == SelectType.communicationPCI)
            {
                PCISelect();
                ScrollPosition = 4;
            }
            else if (OnlineCommunicationType == SelectType.communicationPLC)
            {
                PLCSelect();
                ScrollPosition = 6;
            }
            else if (OnlineCommunicationType == SelectType.communicationRemotePCI)
            {
                RemotePCISelect();
                ScrollPosition = 5;
            }
            else if (OnlineCommunicationType == SelectType.communicationEthernetDirect)
            {
                EthernetDirectSelect();
                ScrollPosition = 2;
            }
            else if (OnlineCommunicationType == SelectType.communicationEthernetDirect_SVD)
            {
                EthernetDirectSelect_SVD();
                ScrollPosition = 2;
            }
            else if (OnlineCommunicationType == SelectType.communicationPCIExpress)
            {
                // PCIExpressSelect and RemotePCIExpressSelect take true here; the PCI select
                // methods below pass false when they redirect to them.
                PCIExpressSelect(true);
                ScrollPosition = 4;
            }
            else if (OnlineCommunicationType == SelectType.communicationRemotePCIExpress)
            {
                RemotePCIExpressSelect(true);
                ScrollPosition = 5;
            }
            else
            {
                USBSelect();
            }
            // Raised after the selection so bindings re-read each button's enabled state and
            // effect radius, plus EthernetTypeEnable.
            OnPropertyChanged("USBButtonEnable");
            OnPropertyChanged("MPButtonEnable");
            OnPropertyChanged("USBButtonEfectRadius");
            OnPropertyChanged("MPButtonEfectRadius");
            OnPropertyChanged("PCIButtonEnable");
            OnPropertyChanged("PCIButtonEfectRadius");
            OnPropertyChanged("RemoteCMButtonEnable");
            OnPropertyChanged("RemotePCIButtonEnable");
            OnPropertyChanged("PLCButtonEnable");
            OnPropertyChanged("RemoteCMButtonEfectRadius");
            OnPropertyChanged("RemotePCIButtonEfectRadius");
            OnPropertyChanged("PLCButtonEfectRadius");
            OnPropertyChanged("EthernetDirectButtonEnable");
            OnPropertyChanged("EthernetDirectButtonEfectRadius");
            OnPropertyChanged("EthernetTypeEnable");

            // Both start at DEVICE_NONE and are filled by reference; the XML query further down
            // overwrites them again.
            DeviceTypeNum ConnectType = DeviceTypeNum.DEVICE_NONE;
            CMDeviceTypeNum CM_ConnectType = CMDeviceTypeNum.DEVICE_NONE;
            //OFFLINE→ONLINEの復帰時の思考ルーチンはこちら
            if (functionConnect.GetDeviceType(ref ConnectType, ref CM_ConnectType))
            {
                // Live-device phase. Every USB or MP outcome returns from the method, so only
                // other device types go on to the XML phase.
                switch (ConnectType)
                {
                    case DeviceTypeNum.DEVICE_USB:
		                // A USB device is shown only when the screen is already online over USB;
		                // in every other case this branch still returns without a view change.
		                if (OnlineCommunicationType == SelectType.communicationUSB) 
		                {
		                    // Refills the shared USBDetectInfo and nUSBSerchStatus fields; both
		                    // must be non-null before the view is switched.
		                    functionConnect.GetUSBDetectInfo(ref USBDetectInfo, ref nUSBSerchStatus);
		                    if (USBDetectInfo != null && nUSBSerchStatus != null)
		                    {
		                        // WelcomeWindowのView切り替え
		                        ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
		                        ((IConnectOnlineView)View).UpdateDetectAxisInfo(USBDetectInfo, nUSBSerchStatus, _starttype, OnlineCommunicationType);
		                        // SelectCommunicationType is set only when results were actually
		                        // shown.
		                        SelectCommunicationType = SelectType.communicationUSB;
		                    }
		                    return;
		                }
                        return;
                    // Each MP sub-type is accepted only with matching online types: MPCONTROLLER
                    // with CM or RemoteCM, PCI with PCI or RemotePCI, PCI_EX with PCIExpress or
                    // RemotePCIExpress, and PLC, ETHERDIRECT and ETHERDIRECT_SVD each with their
                    // own type.
                    case DeviceTypeNum.DEVICE_MP:
                        if (CM_ConnectType == CMDeviceTypeNum.DEVICE_MPCONTROLLER)
                        {
                            if (OnlineCommunicationType == SelectType.communicationCM || OnlineCommunicationType == SelectType.communicationRemoteCM)
                            {
                                // Fills the five shared MP fields by reference. The null check
                                // covers four of them, but MpOpenInfo is passed on unchecked.
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    // SortSearchResult runs before the fields are handed to the
                                    // view.
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    // Copies the online type as is. For communicationRemoteCM the
                                    // first chain had run USBSelect, so this assignment replaces
                                    // the USB value that USBSelect set.
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PCI)
                        {
                            if (OnlineCommunicationType == SelectType.communicationPCI || OnlineCommunicationType == SelectType.communicationRemotePCI)
                            {
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PCI_EX)
                        {
                            if (OnlineCommunicationType == SelectType.communicationPCIExpress || OnlineCommunicationType == SelectType.communicationRemotePCIExpress)
                            {
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PLC)
                        {
                            if (OnlineCommunicationType == SelectType.communicationPLC)
                            {
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                        {
                            if (OnlineCommunicationType == SelectType.communicationEthernetDirect)
                            {
                                // Only the plain Ethernet direct case calls
                                // UpdateDetectEthernetAxisInfo; the SVD case below uses
                                // UpdateDetectAxisInfo like the others.
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectEthernetAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                        {
                            if (OnlineCommunicationType == SelectType.communicationEthernetDirect_SVD)
                            {
                                functionConnect.GetMPDetectInfo(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus);
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, OnlineCommunicationType);
                                    SelectCommunicationType = OnlineCommunicationType;
                                }
                                return;
                            }
                        }
                        // An MP sub-type with no matching online type also ends here, with the
                        // button choice from the first chain left in place.
                        return;
                    // Only a device type other than USB or MP breaks out of the switch and reaches
                    // the XML phase.
                    default:
                        break;
                }
            }
            else
            {
                // If the live device type cannot be read, nothing is loaded from XML either.
                return;
            }

            //ONLINE→ONLINEの思考ルーチンはこちら
            if (functionConnect.GetDeviceTypeFromXML(ref ConnectType, ref CM_ConnectType))
            {
                // SearchType stays communicationInitialize unless a branch below assigns it.
                // m_LastSearchDirect is set before any XML data is read, so it stays true even
                // when nothing is restored.
                SelectType SearchType = SelectType.communicationInitialize;
                m_LastSearchDirect = true;

                switch (ConnectType)
                {
                    // The USB button is selected before the XML read, so the button changes even
                    // when no saved result exists.
                    case DeviceTypeNum.DEVICE_USB:
                        {
                            SearchType = SelectType.communicationUSB;
                            USBSelect();

                            // Both the XML load must report success and both results must be
                            // non-null before the result view is shown.
                            if (functionConnect.GetUSBDetectInfoFromXML(ref USBDetectInfo, ref nUSBSerchStatus))
                            {
                                if (USBDetectInfo != null && nUSBSerchStatus != null)
                                {
                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(USBDetectInfo, nUSBSerchStatus, _starttype, SearchType);
                                }
                            }
                        }
                        break;
                    case DeviceTypeNum.DEVICE_MP:
                        // The CM button and scroll position are applied first, whether or not
                        // GetEthernetDetectInfoFromXML succeeds.
                        if (CM_ConnectType == CMDeviceTypeNum.DEVICE_MPCONTROLLER)
                        {
                            SearchType = SelectType.communicationCM;
                            MPSelect();
                            ScrollPosition = 3;

                            // This XML read also fills ClientInfo, which the PCI branches use to
                            // choose between PCI and PCI Express.
                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                }
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PCI)
                        {
                            // nPortNo starts at 0xffff, but it is replaced from the first
                            // open-info entry before it is used.
                            UInt16 nPortNo = 0xffff;
                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    // Reads MpOpenInfo[0], so the XML result must hold at least
                                    // one open-info entry.
                                    nPortNo = (UInt16)MpOpenInfo[0].nPortNo;

                                    bool bRetermMode = false;

                                    // bRetermMode becomes true as soon as any status equals 1.
                                    // With no such entry, no button is selected and the view is
                                    // not updated.
                                    foreach (ushort state in nMPSerchStatus)
                                    {
                                        if (state == 1)
                                        {
                                            bRetermMode = true;
                                            break;
                                        }
                                    }

                                    if (bRetermMode)
                                    {
                                        // Remote.CheckRemote on the port picks the remote or local
                                        // button. nServerPortId equal to 14 then picks the Express
                                        // variant. For example, statuses [0, 1], CheckRemote true
                                        // and nServerPortId 14 give RemotePCIExpress,
                                        // RemotePCISelect and ScrollPosition 5.
                                        if (Remote.CheckRemote(nPortNo))
                                        {
                                            if (ClientInfo.nServerPortId == 14)
                                            {
                                                SearchType = SelectType.communicationRemotePCIExpress;
                                            }
                                            else
                                            {
                                                SearchType = SelectType.communicationRemotePCI;
                                            }
                                            // Both remote variants go through RemotePCISelect, and
                                            // both local variants through PCISelect; only
                                            // SearchType tells PCI and PCI Express apart here.
                                            RemotePCISelect();
                                            ScrollPosition = 5;
                                        }
                                        else
                                        {
                                            if (ClientInfo.nServerPortId == 14)
                                            {
                                                SearchType = SelectType.communicationPCIExpress;
                                            }
                                            else
                                            {
                                                SearchType = SelectType.communicationPCI;
                                            }
                                            PCISelect();
                                            ScrollPosition = 4;
                                        }

                                        SortSearchResult();

                                        // WelcomeWindowのView切り替え
                                        ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                        ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                    }
                                }
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PCI_EX)
                        {
                            // Same decision as the DEVICE_PCI branch; only the CM_ConnectType
                            // passed to the view differs.
                            UInt16 nPortNo = 0xffff;
                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    nPortNo = (UInt16)MpOpenInfo[0].nPortNo;

                                    bool bRetermMode = false;

                                    foreach (ushort state in nMPSerchStatus)
                                    {
                                        if (state == 1)
                                        {
                                            bRetermMode = true;
                                            break;
                                        }
                                    }

                                    if (bRetermMode)
                                    {
                                        if (Remote.CheckRemote(nPortNo))
                                        {
                                            if (ClientInfo.nServerPortId == 14)
                                            {
                                                SearchType = SelectType.communicationRemotePCIExpress;
                                            }
                                            else
                                            {
                                                SearchType = SelectType.communicationRemotePCI;
                                            }
                                            RemotePCISelect();
                                            ScrollPosition = 5;
                                        }
                                        else
                                        {
                                            if (ClientInfo.nServerPortId == 14)
                                            {
                                                SearchType = SelectType.communicationPCIExpress;
                                            }
                                            else
                                            {
                                                SearchType = SelectType.communicationPCI;
                                            }
                                            PCISelect();
                                            ScrollPosition = 4;
                                        }

                                        SortSearchResult();

                                        // WelcomeWindowのView切り替え
                                        ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                        ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                    }
                                }
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_PLC)
                        {
                            // PLC selects its button and scroll position up front, then shows the
                            // saved result only if the XML read succeeds.
                            SearchType = SelectType.communicationPLC;
                            PLCSelect();
                            ScrollPosition = 6;

                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo,MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                }
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_ETHERDIRECT)
                        {
                            // Plain Ethernet direct uses UpdateDetectEthernetAxisInfo, matching
                            // the live-device phase.
                            SearchType = SelectType.communicationEthernetDirect;
                            EthernetDirectSelect();
                            ScrollPosition = 2;

                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectEthernetAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                }
                            }
                        }
                        else if (CM_ConnectType == CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD)
                        {
                            // The SVD variant shares scroll position 2 with Ethernet direct but
                            // uses the general UpdateDetectAxisInfo.
                            SearchType = SelectType.communicationEthernetDirect_SVD;
                            EthernetDirectSelect_SVD();
                            ScrollPosition = 2;

                            if (functionConnect.GetEthernetDetectInfoFromXML(ref MpOpenInfo, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref nMPSerchStatus, ref ClientInfo))
                            {
                                if (MpAxisinfo != null && MpAxisName != null && StationComment != null && nMPSerchStatus != null)
                                {
                                    SortSearchResult();

                                    // WelcomeWindowのView切り替え
                                    ((IConnectOnlineView)View).SetViewMode(ViewMode.ViewModeOnlineResult);
                                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype, CM_ConnectType, SearchType);
                                }
                            }
                        }
                        break;
                    // Any other device type read from XML leaves the method without changing the
                    // selection.
                    default:
                        return;
                }
            }
            return;
        }

        /// <summary>
        /// Builds the title on every read. The online suffix resource is appended whenever
        /// OnlineCommunicationType is anything but communicationInitialize.
        /// </summary>
        public string OnlineSelectTitleText
        {
            get
            {
                string onlineSelectTitleText = _resourceService.GetResourceString(strResouceName, "Online_WindowSubTitle");
                if (OnlineCommunicationType != SelectType.communicationInitialize)
                {
                    onlineSelectTitleText += _resourceService.GetResourceString(strResouceName, "Online_WindowSubTitleOnline");
                }
                return onlineSelectTitleText;
            }
        }

        /// <summary>
        /// 　USBボタン選択時の処理
        /// </summary>
        public ICommand BtnUSBSelectCommand
        {
            // Creates the command on first access and caches it, so every binding gets the same
            // instance.
            get
            {
                if (btnUSBSelectCommand == null)
                {
                    btnUSBSelectCommand = new DelegateCommand(USBSelect);
                }
                return this.btnUSBSelectCommand;
            }
        }

        /// <summary>
        /// Unlike the PCI and PLC selects, USB sets SelectCommunicationType and the view's selected
        /// device before looking up its sub view. Those two changes remain even if no
        /// SubOnlineUSBView exists.
        /// </summary>
        private void USBSelect()
        {
            SelectCommunicationType = SelectType.communicationUSB;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceUSB);
            // Takes the first SubOnlineUSBView in ListSubView; without one, SubView and the
            // dependent UI refresh are skipped.
            var subView = ListSubView.OfType<SubOnlineUSBView>().FirstOrDefault();
            if (subView == null) return;
            
            SubView = subView;
            SelectUIPropertyChange();
            ChangeSearchStartEnable();
        }

        /// <summary>
        ///  ComponentProtocolボタン選択時の処理
        /// </summary>
        public ICommand BtnMPSelectCommand
        {
            get
            {
                if (btnMPSelectCommand == null)
                {
                    btnMPSelectCommand = new DelegateCommand(MPSelect);
                }
                return this.btnMPSelectCommand;
            }
        }

        /// <summary>
        /// Same order as USBSelect. Afterwards it configures the CM sub view's data context for
        /// either the live online state or the stored settings.
        /// </summary>
        private void MPSelect()
        {
            SelectCommunicationType = SelectType.communicationCM;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceMP);
            var subView = ListSubView.OfType<SubOnlineCMView>().FirstOrDefault();
            if (subView == null) return;
            
            SubView = subView;
            SelectUIPropertyChange();

            // When already online over CM, the sub view is fixed to OnlineServoComponentID.
            // Otherwise it is restored from the stored MP-controller communication settings.
            if (OnlineCommunicationType == SelectType.communicationCM)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_MPCONTROLLER));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// PCIボタン選択時の処理
        /// </summary>
        public ICommand BtnPCISelectCommand
        {
            get
            {
                if (btnPCISelectCommand == null)
                {
                    btnPCISelectCommand = new DelegateCommand(PCISelect);
                }
                return this.btnPCISelectCommand;
            }
        }

        /// <summary>
        /// The sub view is looked up first, so a missing SubOnlinePCIView leaves every selection
        /// state unchanged.
        /// </summary>
        private void PCISelect()
        {
            var subView = ListSubView.OfType<SubOnlinePCIView>().FirstOrDefault();
            if (subView == null) return;
            
            SubView = subView;

            // Queries the _SubView data context for its no-adapt info; a null result skips the
            // Express check.
            ItemNoAdaptInfo itemNoAdaptInfo = ((ISubViewInfo)_SubView.DataContext).GetNoAdaptInfo();
            if (itemNoAdaptInfo != null)
            {
                // When not yet online and SelectedPCISeries equals 1, control passes to
                // PCIExpressSelect(false). The PCI type and button are then never set here, though
                // SubView has already been switched.
                if ((OnlineCommunicationType == SelectType.communicationInitialize) && itemNoAdaptInfo.SelectedPCISeries == 1)
                {
                    PCIExpressSelect(false);
                    return;
                }
            }

            SelectCommunicationType = SelectType.communicationPCI;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDevicePCI);
            SelectUIPropertyChange();

            // Fixes the setting only when already online over PCI; otherwise it restores the
            // stored DEVICE_PCI settings.
            if (OnlineCommunicationType == SelectType.communicationPCI)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// リモート転送用PCIボタン選択時の処理
        /// </summary>
        private void RemotePCISelect()
        {
            // Mirrors PCISelect for the remote PCI sub view, redirecting to
            // RemotePCIExpressSelect(false) under the same series check.
            var subView = ListSubView.OfType<SubOnlineRemotePCIView>().FirstOrDefault();
            if (subView == null) return;
            
            SubView = subView;

            ItemNoAdaptInfo itemNoAdaptInfo = ((ISubViewInfo)_SubView.DataContext).GetNoAdaptInfo();
            if (itemNoAdaptInfo != null)
            {
                if ((OnlineCommunicationType == SelectType.communicationInitialize) && itemNoAdaptInfo.SelectedPCISeries == 1)
                {
                    RemotePCIExpressSelect(false);
                    return;
                }
            }
            // The restore below also reads the DEVICE_PCI settings, the same ones PCISelect uses,
            // because there is no separate remote entry.
            SelectCommunicationType = SelectType.communicationRemotePCI;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceRemotePCI);
            SelectUIPropertyChange();
            if (OnlineCommunicationType == SelectType.communicationRemotePCI)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PCI));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// PLCボタン選択時の処理
        /// </summary>
        private void PLCSelect()
        {
            // PLC has no series redirect: it selects the PLC type and button, then fixes or
            // restores the DEVICE_PLC settings.
            var subView = ListSubView.OfType<SubOnlinePLCView>().FirstOrDefault();
            if (subView == null) return;
            
            SubView = subView;
            
            SelectCommunicationType = SelectType.communicationPLC;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDevicePLC);
            SelectUIPropertyChange();

            if (OnlineCommunicationType == SelectType.communicationPLC)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect.GetComSettingInfo(DeviceTypeNum.DEVICE_MP, CMDeviceTypeNum.DEVICE_PLC));
            }
            ChangeSearchStartEnable();
        }
    }
}
