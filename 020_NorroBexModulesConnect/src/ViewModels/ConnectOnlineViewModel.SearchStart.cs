/*
 * Lets the user pick an online communication route, decides whether searching may start, and runs
 * the search for the chosen route. Each selection method finds its sub view in ListSubView and
 * makes it SubView. It then sets SelectCommunicationType and tells the view, and either pins the
 * sub view to the current online component or restores the saved setting for that route. Each
 * selection method ends by recomputing BtnSearchStartEnabled, which drives the search command's
 * can-execute. SearchStart branches on SelectCommunicationType. When a search succeeds, it
 * reorders the shared parallel result arrays in place and passes them to the view in result mode.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using StartTypes = NorroBex.Modules.Connect.Interfaces.StartTypes;

namespace NorroBex.Modules.Connect.ViewModels
{
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        /// <summary>
        /// Selects the Ethernet direct route, unless the sub view's first adapter says the SVD
        /// variant applies, in which case the SVD selection method takes over.
        /// </summary>
        private void EthernetDirectSelect()
        {
            // Uses the first SubOnlineEthernetDirectView found; if ListSubView is null or holds no
            // such view, the method changes nothing.
            var subname = ListSubView?.OfType<SubOnlineEthernetDirectView>().FirstOrDefault();
            if (subname == null) return;
            SubView = subname;
            var ethernetview = ((ISubViewInfo)SubView.DataContext).GetAdaptInfo();
            // An EthernetOrPCIType of 1 on the first adapter entry hands over to the SVD variant.
            // SubView has already been switched by then, and the SVD method finds the same sub
            // view again. A null or empty adapter list stays on this route.
            if(ethernetview != null && ethernetview.Count > 0 && ethernetview[0].EthernetOrPCIType == 1)
            {
                EthernetDirectSelect_SVD();
                return;
            }
            SelectCommunicationType = SelectType.communicationEthernetDirect;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceEthernetDirect);
            SelectUIPropertyChange();
            // If the live connection already uses this route, the sub view is fixed to
            // OnlineServoComponentID. Otherwise it gets back the stored DEVICE_MP /
            // DEVICE_ETHERDIRECT setting.
            if (OnlineCommunicationType == SelectType.communicationEthernetDirect)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext)
                    .RestoreOnlineSetting(functionConnect
                    .GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP,
                    ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT));
            }
            // Runs last because it reads adapter addresses from the sub view, which may have just
            // been restored.
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Mirror of EthernetDirectSelect for the SVD route. It hands back only when the first
        /// adapter's EthernetOrPCIType is 0, so any value other than 0 or 1 stays on whichever
        /// route was asked for.
        /// </summary>
        private void EthernetDirectSelect_SVD()
        {
            var subname = ListSubView?.OfType<SubOnlineEthernetDirectView>().FirstOrDefault();
            if (subname == null) return;
            SubView = subname;
            var ethernetview = ((ISubViewInfo)SubView.DataContext).GetAdaptInfo();
            if (ethernetview != null && ethernetview.Count > 0 && ethernetview[0].EthernetOrPCIType == 0)
            {
                EthernetDirectSelect();
                return;
            }
            SelectCommunicationType = SelectType.communicationEthernetDirect_SVD;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceEthernetDirect_SVD);
            SelectUIPropertyChange();
            // Same pin-or-restore choice as the plain route, but the stored setting is looked up
            // with DEVICE_ETHERDIRECT_SVD.
            if (OnlineCommunicationType == SelectType.communicationEthernetDirect_SVD)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext)
                    .RestoreOnlineSetting(functionConnect
                    .GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP,
                    ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Switches between the two Ethernet routes from the sub view: 0 gives plain Ethernet
        /// direct, 1 gives SVD. Any other value keeps the current type, yet the guide texts are
        /// still refreshed and the search button is re-evaluated.
        /// </summary>
        private void OnChangeSelectEthernetType(int iType)
        {
            if(iType == 0)
            {
                SelectCommunicationType = SelectType.communicationEthernetDirect;
            }
            else if (iType == 1)
            {
                SelectCommunicationType = SelectType.communicationEthernetDirect_SVD;
            }
            OnPropertyChanged(nameof(guide1));
            OnPropertyChanged(nameof(guide2));
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Selects local PCI Express. When not called for the live connection and the sub view
        /// reports PCI series 0, PCISelect handles it instead. When bOnline is true, the route
        /// stays on PCI Express whatever the series.
        /// </summary>
        private void PCIExpressSelect(bool bOnline = false)
        {
            var subname = ListSubView?.OfType<SubOnlinePCIView>().FirstOrDefault();
            if (subname == null) return;
            SubView = subname;
            var sinfo = ((ISubViewInfo)_SubView.DataContext).GetNoAdaptInfo();
            if (sinfo != null && !bOnline && sinfo.SelectedPCISeries == 0)
            {
                PCISelect();
                return;
            }
            SelectCommunicationType = SelectType.communicationPCIExpress;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDevicePCIExpress);
            SelectUIPropertyChange();
            // Pins to the online component when the live connection is PCI Express; otherwise it
            // restores the stored DEVICE_PCI_EX setting.
            if (OnlineCommunicationType == SelectType.communicationPCIExpress)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect
                    .GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP,
                    ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Remote counterpart of PCIExpressSelect, using SubOnlineRemotePCIView and falling back to
        /// RemotePCISelect for series 0 under the same bOnline rule.
        /// </summary>
        private void RemotePCIExpressSelect(bool bOnline = false)
        {
            var subname = ListSubView?.OfType<SubOnlineRemotePCIView>().FirstOrDefault();
            if (subname == null) return;
            SubView = subname;
            var sinfo = ((ISubViewInfo)_SubView.DataContext).GetNoAdaptInfo();
            if (sinfo != null && !bOnline && sinfo.SelectedPCISeries == 0)
            {
                RemotePCISelect();
                return;
            }
            SelectCommunicationType = SelectType.communicationRemotePCIExpress;
            ((IConnectOnlineView)View).SetSelectDevice(SelectDevice.SelectDeviceRemotePCIExpress);
            SelectUIPropertyChange();
            if (OnlineCommunicationType == SelectType.communicationRemotePCIExpress)
            {
                ((ISubViewInfo)SubView.DataContext).FixOnlineSetting(OnlineServoComponentID);
            }
            else
            {
                ((ISubViewInfo)SubView.DataContext).RestoreOnlineSetting(functionConnect
                    .GetComSettingInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP,
                    ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX));
            }
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Maps the local PCI series choice to a route: 0 gives PCI, 1 gives PCI Express, and other
        /// values keep the current route.
        /// </summary>
        private void OnChangeSelectPCISeriesType(int iType)
        {
            if (iType == 0)
            {
                SelectCommunicationType = SelectType.communicationPCI;
            }
            else if (iType == 1)
            {
                SelectCommunicationType = SelectType.communicationPCIExpress;
            }
            OnPropertyChanged(nameof(guide1));
            OnPropertyChanged(nameof(guide2));
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Remote version of the series mapping: 0 gives remote PCI, 1 gives remote PCI Express.
        /// </summary>
        private void OnChangeSelectRemotePCISeriesType(int iType)
        {
            if (iType == 0)
            {
                SelectCommunicationType = SelectType.communicationRemotePCI;
            }
            else if (iType == 1)
            {
                SelectCommunicationType = SelectType.communicationRemotePCIExpress;
            }
            OnPropertyChanged(nameof(guide1));
            OnPropertyChanged(nameof(guide2));
            ChangeSearchStartEnable();
        }

        /// <summary>
        /// Recomputes whether searching may start. With no sub view the flag keeps its old value.
        /// </summary>
        private void ChangeSearchStartEnable()
        {
            if (_SubView == null) return;
            // For these network-style routes, searching needs at least one adapter entry with a
            // usable address. For example, entries with addresses "" and "..." leave the button
            // disabled, and adding one entry with a real address enables it.
            if (SelectCommunicationType == SelectType.communicationCM || SelectCommunicationType == SelectType.communicationEthernetDirect ||
                SelectCommunicationType == SelectType.communicationEthernetDirect_SVD ||
                SelectCommunicationType == SelectType.communicationRemotePCI || SelectCommunicationType == SelectType.communicationRemotePCIExpress ||
                SelectCommunicationType == SelectType.communicationPLC)
            {
                var bState = false;
                var monitorNo = "";

                bState = false;
                var info = ((ISubViewInfo)_SubView.DataContext).GetAdaptInfo();
                if (info != null)
                {
                    foreach (var item in info)
                    {
                        monitorNo = item.DispPCIPAddress;
                        // An address that is blank, whitespace or exactly "..." counts as not
                        // entered; the first usable one ends the scan.
                        if (!string.IsNullOrWhiteSpace(monitorNo) && !monitorNo.Equals("..."))
                        {
                            bState = true;
                            break;
                        }
                    }
                }
                // A null adapter list leaves bState false, so the button is disabled.
                BtnSearchStartEnabled = bState;
            }
            else if (SelectCommunicationType == SelectType.communicationPCI)
            {
                // Local PCI and PCI Express routes, and every route not listed above, can always
                // start a search.
                var bState = false;
                bState = true;
                BtnSearchStartEnabled = bState;
            }
            else if (SelectCommunicationType == SelectType.communicationPCIExpress)
            {
                var bState = false;
                bState = true;
                BtnSearchStartEnabled = bState;
            }
            else
            {
                BtnSearchStartEnabled = true;
            }
        }

        /// <summary>
        /// Every set, even with an unchanged value, raises CanExecuteChanged on the command. The
        /// getter of BtnSearchCommand creates that command if needed, so the cast to
        /// DelegateCommand holds.
        /// </summary>
        public bool BtnSearchStartEnabled
        {
            set { _btnSearchStartEnabled = value; ((DelegateCommand)BtnSearchCommand).RaiseCanExecuteChanged(); }
            get { return _btnSearchStartEnabled; }
        }
        /// <summary>
        /// Can-execute reads the backing field, so the command follows whatever
        /// ChangeSearchStartEnable last stored.
        /// </summary>
        private bool CanSearchStart()
        {
            return _btnSearchStartEnabled;
        }
        public ICommand BtnSearchCommand
        {
            get
            {
                // Created once on first access and reused afterwards, so the can-execute
                // notifications always target the bound instance.
                if (btnSearchCommand == null)
                    btnSearchCommand = new DelegateCommand(SearchStart, CanSearchStart);
                return btnSearchCommand;
            }
        }

        /// <summary>
        /// Runs the search for the selected route and shows its results. A wait cursor is set and
        /// then cleared after whichever branch runs, including when no branch matches.
        /// </summary>
        private void SearchStart()
        {
            m_LastSearchDirect = false;
            Mouse.OverrideCursor = Cursors.Wait;
            // USB switches to result mode and pushes its detection data whether or not
            // SearchStartUSB succeeded. It does not call SortSearchResult here. Every other route
            // shows results only when its search returns true.
            if (SelectCommunicationType == SelectType.communicationUSB)
            {
                SearchStartUSB();
                ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);
                ((IConnectOnlineView)View).UpdateDetectAxisInfo(USBDetectInfo, nUSBSerchStatus, _starttype,SelectCommunicationType);
            }
            else if (SelectCommunicationType == SelectType.communicationCM)
            {
                if (SearchStartMP())
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationPCI)
            {
                if (SearchStartPCI(false))
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_PCI,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationRemotePCI)
            {
                // Remote PCI uses the same search as local PCI, with true selecting the remote
                // variant, and reports DEVICE_PCI to the view.
                if (SearchStartPCI(true))
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_PCI,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationPLC)
            {
                if (SearchStartPLC())
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_PLC,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationEthernetDirect)
            {
                // Both Ethernet direct routes share SearchStartEthernetDirect. Only the plain
                // route uses UpdateDetectEthernetAxisInfo, while the SVD route below goes through
                // UpdateDetectAxisInfo with DEVICE_ETHERDIRECT_SVD.
                if (SearchStartEthernetDirect())
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectEthernetAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationEthernetDirect_SVD)
            {
                if (SearchStartEthernetDirect())
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD, SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationPCIExpress)
            {
                if (SearchStartPCIExpress(false))
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationRemotePCIExpress)
            {
                if (SearchStartPCIExpress(true))
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, _starttype,
                        ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX,SelectCommunicationType);
                }
            }
            else if (SelectCommunicationType == SelectType.communicationHD)
            {
                // The HD view gets the text of _Arg before its first '/', with trailing spaces
                // removed. For example, "ABC  /x" yields "ABC".
                if (SearchStartHD())
                {
                    SortSearchResult();
                    ((IConnectOnlineView)View).SetViewMode(Interfaces.ViewMode.ViewModeOnlineResult);

                    ((IConnectOnlineView)View).UpdateDetectAxisInfoHD(_Arg.Split('/')[0].TrimEnd(' '), MpOpenInfo, MpAxisinfo, MpAxisName,
                        StationComment, nMPSerchStatus, _starttype, ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER,SelectCommunicationType);
                }
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Reorders the search results in place while keeping the parallel arrays aligned index by
        /// index.
        /// </summary>
        private void SortSearchResult()
        {
            var selectType = SelectCommunicationType;
            if (selectType == SelectType.communicationUSB)
            {
                // For USB, each status is paired with its detect info and sorted by the pair
                // type's default comparison. The pairs are then written back to the same indices.
                // The loops run to nUSBSerchStatus.Length, so USBDetectInfo must be at least that
                // long; SearchStartUSB allocates both with 129 entries.
                var info_list = new List<EvlavanServoUSB_SEARCH_INFO>();
                var info = new EvlavanServoUSB_SEARCH_INFO();
                for (var i = 0; i < nUSBSerchStatus.Length; i++)
                {
                    info.USBDetectInfo = USBDetectInfo[i];
                    info.nSerchStatus = nUSBSerchStatus[i];
                    info_list.Add(info);
                }
                info_list.Sort();
                for (var i = 0; i < nUSBSerchStatus.Length; i++)
                {
                    USBDetectInfo[i] = info_list[i].USBDetectInfo;
                    nUSBSerchStatus[i] = info_list[i].nSerchStatus;
                }
                return;
            }

            // Other routes bundle the five parallel arrays, counted by nMPSerchStatus.Length, into
            // one record per entry so they can be sorted together. Each of the other four arrays
            // must be at least that long.
            var mpinfo_list = new List<EvlavanServoMP_SEARCH_INFO>();
            for (var i = 0; i < nMPSerchStatus.Length; i++)
            {
                var mpinfo = new EvlavanServoMP_SEARCH_INFO
                {
                    MPOpenInfo = MpOpenInfo[i],
                    info = MpAxisinfo[i],
                    axisName = MpAxisName[i],
                    stationComment = StationComment[i],
                    nSerchStatus = nMPSerchStatus[i],
                };
                mpinfo_list.Add(mpinfo);
            }
            // Sorting happens only when the first entry carries axis info. The keys are bits 8–15
            // of axis_no, then axis, then exaddr, then station number. For example, axis_no 0x0312
            // gives a first key of 0x03. OrderBy is stable, so entries with equal keys keep their
            // original order.
            if (mpinfo_list.FirstOrDefault().info!=null)
                mpinfo_list = mpinfo_list.OrderBy(x => (x.info.axis_no >> 8) & 0x00ff).ThenBy(x => x.info.axis).ThenBy(x => x.info.exaddr)
                .ThenBy(x => x.MPOpenInfo.nStationNo).ToList();
            // Writes the sorted records back across all five arrays, so index i still describes a
            // single detected axis.
            for (var i = 0; i < nMPSerchStatus.Length; i++)
            {
                MpOpenInfo[i] = mpinfo_list[i].MPOpenInfo;
                MpAxisinfo[i] = mpinfo_list[i].info;
                MpAxisName[i] = mpinfo_list[i].axisName;
                StationComment[i] = mpinfo_list[i].stationComment;
                nMPSerchStatus[i] = mpinfo_list[i].nSerchStatus;
            }
        }

        /// <summary>
        /// Starts a USB search with fresh 129-entry result arrays on every call. They are passed by
        /// ref, so SearchUSB fills or replaces them before they are used.
        /// </summary>
        private void SearchStartUSB()
        {
            nUSBSerchStatus = new ushort[129];
            USBDetectInfo = new EvlavanServoDETECT_INFO[129];
            var ret =functionConnect.SearchUSB(ref USBDetectInfo, ref nUSBSerchStatus);
            // A return of 0 means success, and the results are handed back through
            // SetUSBDetectInfo. Any other code goes to the error service, and the arrays keep
            // whatever the call left in them.
            if (ret == 0)
            {
                functionConnect.SetUSBDetectInfo(USBDetectInfo, nUSBSerchStatus);
                return;
            }
            _errorService.SetError(ret);
        }

    }
}
