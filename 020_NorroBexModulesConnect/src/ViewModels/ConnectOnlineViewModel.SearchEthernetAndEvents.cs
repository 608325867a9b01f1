/*
 * Detects controllers over direct Ethernet or PCI links, lets the user connect the selected axes,
 * and manages how the connect window starts and closes. SearchStartEthernetDirect walks every
 * adapter entry of the sub view, checks the PC and target addresses, probes reachability, and runs
 * one search per target. It then flattens every occupied slot into the MpAxisinfo, MpAxisName,
 * StationComment, nMPSerchStatus and MpOpenInfo members. ConnectServoPLC later indexes those same
 * members with the user's selection to register a parent axis and its branch axes. ShowComponent
 * picks the start mode that the Edit and Cancel paths read later. Setting CloseWindow to true
 * removes the event subscriptions and stops the scroll timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;//ICommandで必要
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Threading;
using System.Collections.Concurrent;
using System.Net;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using DialogResult = System.Windows.Forms.DialogResult;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.Connect.Events.OnlineEvents;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.Views;


namespace NorroBex.Modules.Connect.ViewModels
{
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        #region メソッド

        /// <summary>
        /// 直結ラストサーチ
        /// </summary>
        /// <returns></returns>
        private bool SearchStartEthernetDirect()
        {
            string strDectIPAddress, strPCIPAddress;

            // These values are declared outside the adapter loop, so each entry sees what earlier
            // entries left: nOptionCPU is only reassigned for PCI entries, and nDeviceType ends up
            // as the type of the last entry that reached a search.
            int nDectType = -1;
            int nPort = -1;
            int nOptionCPU = -1;
            // A search returns 0 on success; any other value is handed to _errorService and marks
            // the entry as failed.
            UInt32 uError = 1;
            bool bDetect = false;

            ComponentInfo.CMDeviceTypeNum nDeviceType = default(ComponentInfo.CMDeviceTypeNum);
            UInt16 nMaxCh = 0;

            // Results from an earlier call are dropped; each element added below holds the result
            // of one successful search, one per found Ethernet address or per PCI entry.
            m_ListCMAxisInfo = new List<DetectCMAxisInfo>();
            
            // With no adapter entries nothing is searched, the member arrays keep their previous
            // contents, and the method returns false.
            int nCount = ((ISubViewInfo)_SubView.DataContext).GetAdaptInfo().Count;
            if (nCount != 0)
            {
                // エラー発生判定用
                int[] iDetectError = new int[nCount];
                // One flag per adapter entry, in enumeration order; 1 means that entry failed at
                // some step, and 0 means it got through every step.
                for (int j = 0; j < nCount; j++)
                {
                    iDetectError[j] = 0;
                }

                int iAdaptIndex = -1;

                foreach (NorroBex.Modules.Connect.DataItem.ItemAdaptInfo itemAdaptInfo in ((ISubViewInfo)_SubView.DataContext).GetAdaptInfo())
                {
                    // The index is advanced before any check, so every continue below still flags
                    // the entry it belongs to.
                    iAdaptIndex++;

                    // 接続検知条件

                    // ℃IPアドレス
                    strDectIPAddress = itemAdaptInfo.DectIPAddress;

                    // ＰＣのIPアドレスを取得
                    strPCIPAddress = itemAdaptInfo.PCIPAddress;

                    // ℃のＩ／Ｆタイプ
                    nDectType       = itemAdaptInfo.EthernetOrPCIType;
                    // Type 0 is Ethernet and type 1 is PCI or PCI Express; the CPU option is only
                    // read for type 1.
                    if (nDectType == 1)
                    {
                        // CPU種類
                        nOptionCPU = itemAdaptInfo.DectOptionCPU;
                    }

                    // For PCI entries sipinfo stays an empty object and ListFoundIP stays empty,
                    // because only the Ethernet branch fills them.
                    SearchIPInfo sipinfo = new SearchIPInfo();
                    List<IPAddress> ListFoundIP = new List<IPAddress>();

                    if (nDectType == 0) // Ethernet
                    {
                        sipinfo = itemAdaptInfo.GetSearchIPInfo();
                    }

                    // Cleared when no target answers; the check after the try block then flags the
                    // entry and shows the PingNG message.
                    bool bDeviceCommunication = true;

                    EvlavanServoAXIS_INFO[] MpAxisinfo;
                    EvlavanServoAXIS_NAME[] MpAxisName;
                    string[] StationComment;
                    UInt16[] nMPSerchStatus;
                    EvlavanServoMP_OPEN_INFO[] MpOpenInfo;

                    // Any exception from parsing an address, changing the PC network, pinging or
                    // reading the search list is caught below and reported as a missing PC
                    // communication setting.
                    try
                    {
                        #region 対向IP Check
                        if (nDectType == 0) // Ethernet
                        {
                            // The same-address check runs only when exactly one search address is
                            // configured; with several, EthernetIPSearch drops the one equal to
                            // the local address.
                            if (sipinfo.SearchIPList.Count == 1)
                            {
                                IPAddress OppositeIP = System.Net.IPAddress.Parse(sipinfo.SearchIPList[0]);
                                // PCIP is not used after parsing; the parse still throws
                                // FormatException for a malformed PC address, which sends the
                                // entry to the catch block.
                                IPAddress PCIP = System.Net.IPAddress.Parse(strPCIPAddress);
                                // The parsed target address is turned back into text and compared
                                // with the PC address string exactly as entered.
                                if (OppositeIP.ToString() == strPCIPAddress.ToString())
                                {
                                    // メッセージ出力
                                    this.messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_ErrorMessage5"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);// 対向相手のアドレスとＰＣのアドレスが同じになっています。
                                    iDetectError[iAdaptIndex] = 1;
                                    continue;
                                }
                            }

                            // Zero found addresses marks the target as unreachable, and one
                            // replaces strDectIPAddress. With two or more, each address is
                            // searched separately further down.
                            ListFoundIP = EthernetIPSearch(sipinfo);
                            if (ListFoundIP.Count == 0)
                            {
                                bDeviceCommunication = false;// 通信不可能として設定
                            }
                            else if (ListFoundIP.Count == 1)
                            {
                                strDectIPAddress = ListFoundIP[0].ToString();
                            }
                        }
                        else
                        {
                            IPAddress OppositeIP = System.Net.IPAddress.Parse(strDectIPAddress);
                            IPAddress PCIP = System.Net.IPAddress.Parse(strPCIPAddress);
                            if (OppositeIP.ToString() == strPCIPAddress.ToString())
                            {
                                // メッセージ出力
                                this.messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "Online_ErrorMessage5"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);// 対向相手のアドレスとＰＣのアドレスが同じになっています。
                                iDetectError[iAdaptIndex] = 1;
                                continue;
                            }
                            else
                            {
                                #region PING
                                CMAP_NetworkAdapterInfo info = new CMAP_NetworkAdapterInfo();
                                // On failure this entry is flagged and skipped without a ping.
                                if (!ConnectModuleCommon.ChangePCNetwork(functionConnect, messageBoxService, _resourceService, ref info))
                                {
                                    iDetectError[iAdaptIndex] = 1;
                                    continue;
                                }

                                System.Net.NetworkInformation.Ping pin = new System.Net.NetworkInformation.Ping();
                                // A synchronous ping with the default timeout; any status other
                                // than Success, such as TimedOut, counts as unreachable.
                                System.Net.NetworkInformation.PingReply reply = pin.Send(OppositeIP);
                                if (reply.Status != System.Net.NetworkInformation.IPStatus.Success)
                                {
                                    bDeviceCommunication = false;// 通信不可能として設定
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                    catch
                    {
                        // Shown for each entry that throws, so several bad entries produce several
                        // dialogs.
                        messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);//     接続の為、ＰＣ側の通信設定が必要です。OKボタン押下して、正しく通信設定を行って下さい。
                        iDetectError[iAdaptIndex] = 1;
                        continue;
                    }
                    // Reached with zero Ethernet addresses or a failed ping; the entry is flagged
                    // and no search runs for it.
                    if (!bDeviceCommunication)
                    {
                        //「    通信不可の為、未検出になりました。Bus Ｉ／Ｆ "Ethernet Direct" のIPネットワークの指定を見直して下さい。」
                        this.messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        iDetectError[iAdaptIndex] = 1;
                        continue;
                    }

                    // ポート番号が０以上だったら作業する！
                    nPort = GetCMPortNo(strPCIPAddress, new EvlavanServoCMAP_CpcClient());
                    // -1 signals that the port could not be obtained; _Connect_SetPortFail shows
                    // the network-setting message, so only the flag is set here.
                    if (nPort == -1)
                    {
                        _Connect_SetPortFail();

                        //「ネットワークアダプタの設定に失敗したため、検出を中断します。」
                        // メッセージ出力は処理中で実施済みなので、以下処理を行う
                        iDetectError[iAdaptIndex] = 1;
                        continue;
                    }

                    // 検知用引数
                    MpAxisinfo = null;
                    MpAxisName = null;
                    StationComment = null;
                    nMPSerchStatus = null;
                    MpOpenInfo = null;

                    if (nDectType == 0) // Ethernet
                    {
                        nDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER;
                        // Ethernet searches always use 32 slots, so every result array below has
                        // length 32.
                        nMaxCh = 32;         // Ethernet の場合32で固定

                        MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                        MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                        StationComment = new string[nMaxCh];
                        nMPSerchStatus = new UInt16[nMaxCh];
                        MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];

                        // Entries with zero addresses were skipped at the reachability check, so
                        // the else branch always has two or more addresses.
                        if (ListFoundIP.Count == 1)
                        {
                        #region IP Cal

                        // The slot output buffer is shared across searches and is reinitialised
                        // before each one.
                        m_MPSlotDataOut.Initialize();

                        // Station comments start as empty strings rather than null before being
                        // passed by reference to the search.
                        for (int j = 0; j < StationComment.Length; j++)
                        {
                            StationComment[j] = string.Empty;
                        }
                        uError = functionConnect.SearchEthernet(strDectIPAddress, nPort, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref MpOpenInfo, ref nMPSerchStatus, ref m_MPSlotDataOut, nOptionCPU);
                        if (uError == 0)
                        {
                            // In the single-address case only slot 0 of the raw result receives
                            // FromIP and ToIP as its axis range, and it does so before the copy
                            // below.
                            if (MpOpenInfo[0] != null)
                            {
                                MpOpenInfo[0].nAxisRangeStart = (short)itemAdaptInfo.FromIP;
                                MpOpenInfo[0].nAxisRangeEnd = (short)itemAdaptInfo.ToIP;
                            }

                            // The stored entry gets its own arrays of the same length, so slot
                            // positions match the search result.
                            DetectCMAxisInfo detectCMAxisInfo = new DetectCMAxisInfo();
                            detectCMAxisInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];
                            detectCMAxisInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                            detectCMAxisInfo.MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                            detectCMAxisInfo.StationComment = new string[nMaxCh];
                            detectCMAxisInfo.MPSerchStatus = new UInt16[nMaxCh];
                            // Only slots with a nonzero status are copied; the others stay null or
                            // 0. For example, statuses {0, 2, 0, …} leave only index 1 filled.
                            for (int i = 0; i < nMPSerchStatus.Length; i++)
                            {
                                if (nMPSerchStatus[i] != 0)
                                {
                                    detectCMAxisInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)(MpOpenInfo[i].Clone());
                                    detectCMAxisInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)(MpAxisinfo[i].Clone());
                                    detectCMAxisInfo.MpAxisName[i] = MpAxisName[i];
                                    detectCMAxisInfo.StationComment[i] = StationComment[i];
                                    detectCMAxisInfo.MPSerchStatus[i] = nMPSerchStatus[i];
                                }
                            }
                            m_ListCMAxisInfo.Add(detectCMAxisInfo);
                        }
                        else
                        {
                            // The error code is recorded and the entry is flagged, and nothing is
                            // added for this entry.
                            _errorService.SetError(uError);
                            iDetectError[iAdaptIndex] = 1;
                        }
                        #endregion
                    }
                    else
                        {
                            #region IP Cal 複数台

                            // Each found address gets a full search of its own, and each success
                            // adds a separate stored entry.
                            foreach (IPAddress ip in ListFoundIP)
                            {
                                strDectIPAddress = ip.ToString();

                                // Fresh arrays for every address keep one address's results out of
                                // the next one's search.
                                MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                                MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                                StationComment = new string[nMaxCh];
                                nMPSerchStatus = new UInt16[nMaxCh];
                                MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];

                                m_MPSlotDataOut.Initialize();

                                for (int j = 0; j < StationComment.Length; j++)
                                {
                                    StationComment[j] = string.Empty;
                                }

                                uError = functionConnect.SearchEthernet(strDectIPAddress, nPort, ref MpAxisinfo, ref MpAxisName, ref StationComment, ref MpOpenInfo, ref nMPSerchStatus, ref m_MPSlotDataOut, nOptionCPU);
                                if (uError == 0)
                                {
                                    DetectCMAxisInfo detectCMAxisInfo = new DetectCMAxisInfo();
                                    detectCMAxisInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];
                                    detectCMAxisInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                                    detectCMAxisInfo.MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                                    detectCMAxisInfo.StationComment = new string[nMaxCh];
                                    detectCMAxisInfo.MPSerchStatus = new UInt16[nMaxCh];
                                    for (int i = 0; i < nMPSerchStatus.Length; i++)
                                    {
                                        if (nMPSerchStatus[i] != 0)
                                        {
                                            detectCMAxisInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)(MpOpenInfo[i].Clone());
                                            // Here every copied slot gets FromIP and ToIP, not
                                            // just slot 0.
                                            detectCMAxisInfo.MPOpenInfo[i].nAxisRangeStart = (short)itemAdaptInfo.FromIP;
                                            detectCMAxisInfo.MPOpenInfo[i].nAxisRangeEnd = (short)itemAdaptInfo.ToIP;
                                            detectCMAxisInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)(MpAxisinfo[i].Clone());
                                            detectCMAxisInfo.MpAxisName[i] = MpAxisName[i];
                                            detectCMAxisInfo.StationComment[i] = StationComment[i];
                                            detectCMAxisInfo.MPSerchStatus[i] = nMPSerchStatus[i];
                                        }
                                    }
                                    m_ListCMAxisInfo.Add(detectCMAxisInfo);
                                }
                                else
                                {
                                    // One failing address flags the whole adapter entry, although
                                    // results from its other addresses stay in m_ListCMAxisInfo.
                                    _errorService.SetError(uError);
                                    iDetectError[iAdaptIndex] = 1;
                                }
                            #endregion
                            }
                        }
                    }
                    else if (nDectType == 1) // PCI or PCIExpress
                    {
                        // ℃InitialInfo初期化
                        nDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_PCI;
                        // PCI and PCI Express searches always use 512 slots.
                        nMaxCh = 512;          // PCI or PCIExpress の場合、512で固定

                        MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                        MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                        StationComment = new string[nMaxCh];
                        nMPSerchStatus = new UInt16[nMaxCh];
                        MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];

                        // ℃ClientInfo初期化
                        ClientInfo = null;

                        m_MPSlotDataOut.Initialize();

                        #region MOD#10_詳細条件入力(Ch初処理 Start)
                        // PCI entries use SearchMP with the address from the adapter entry, where
                        // Ethernet entries use SearchEthernet.
                        uError = functionConnect.SearchMP(strDectIPAddress, nPort, ref MpAxisinfo, ref MpAxisName, ref StationComment
                            , ref MpOpenInfo, ref nMPSerchStatus, ref m_MPSlotDataOut, nOptionCPU);
                        #endregion

                        if (uError == 0)
                        {
                            DetectCMAxisInfo detectCMAxisInfo = new DetectCMAxisInfo();
                            detectCMAxisInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMaxCh];
                            detectCMAxisInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[nMaxCh];
                            detectCMAxisInfo.MpAxisName = new EvlavanServoAXIS_NAME[nMaxCh];
                            detectCMAxisInfo.StationComment = new string[nMaxCh];
                            detectCMAxisInfo.MPSerchStatus = new UInt16[nMaxCh];
                            for (int i = 0; i < nMPSerchStatus.Length; i++)
                            {
                                if (nMPSerchStatus[i] != 0)
                                {
                                    detectCMAxisInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)(MpOpenInfo[i].Clone());
                                    detectCMAxisInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)(MpAxisinfo[i].Clone());
                                    detectCMAxisInfo.MpAxisName[i] = MpAxisName[i];
                                    detectCMAxisInfo.StationComment[i] = StationComment[i];
                                    detectCMAxisInfo.MPSerchStatus[i] = nMPSerchStatus[i];
                                }
                            }
                            m_ListCMAxisInfo.Add(detectCMAxisInfo);
                        }
                        else
                        {
                            _errorService.SetError(uError);
                            iDetectError[iAdaptIndex] = 1;
                        }
                    }
                }

                // 結果一件も検索にヒットしなかったものをチェック
                for (int j = 0; j < nCount; j++)
                {
                    // The result is true as soon as one entry has a 0 flag. For example, flags {1,
                    // 0, 1} give true. This is independent of whether m_ListCMAxisInfo holds
                    // anything.
                    if (iDetectError[j] == 0)
                    {
                        bDetect = true;//1件でも正しく検索できていることが条件！
                        break;
                    }
                }

                // Flattening runs only when at least one search succeeded; otherwise the member
                // arrays keep their previous contents.
                if (m_ListCMAxisInfo.Count > 0)
                {
                    // 含んでいる数を取得
                    UInt16 nMPCount = 0;
                    foreach (DetectCMAxisInfo detectCMAxisInfo in m_ListCMAxisInfo)
                    {
                        // Example: two stored entries with three and two slots at nonzero status
                        // give arrays of five elements.
                        for (int i = 0; i < detectCMAxisInfo.MPSerchStatus.Length; i++)
                        {
                            if (detectCMAxisInfo.MPSerchStatus[i] != 0)
                            {
                                nMPCount++;
                            }
                        }
                    }
                    // A count of 0, where every stored entry has only zero statuses, becomes 1, so
                    // the arrays passed on hold one null element instead of being empty.
                    if (nMPCount == 0) nMPCount = 1;

                    // ℃InitialInfo初期化
                    MpAxisinfo = new EvlavanServoAXIS_INFO[nMPCount];
                    MpAxisName = new EvlavanServoAXIS_NAME[nMPCount];
                    StationComment = new string[nMPCount];
                    nMPSerchStatus = new UInt16[nMPCount];
                    MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMPCount];

                    // Occupied slots are packed in list order and then slot order. An index that
                    // the user selects from this data therefore points into these packed arrays,
                    // not into the 32- or 512-slot layout.
                    int nIndex = 0;
                    foreach (DetectCMAxisInfo detectCMAxisInfo in m_ListCMAxisInfo)
                    {
                        for (int i = 0; i < detectCMAxisInfo.MPSerchStatus.Length; i++)
                        {
                            if (detectCMAxisInfo.MPSerchStatus[i] != 0)
                            {
                                MpOpenInfo[nIndex] = (EvlavanServoMP_OPEN_INFO)(detectCMAxisInfo.MPOpenInfo[i].Clone());
                                MpAxisinfo[nIndex] = (EvlavanServoAXIS_INFO)(detectCMAxisInfo.MpAxisinfo[i].Clone());
                                MpAxisName[nIndex] = detectCMAxisInfo.MpAxisName[i];
                                StationComment[nIndex] = detectCMAxisInfo.StationComment[i];
                                nMPSerchStatus[nIndex] = detectCMAxisInfo.MPSerchStatus[i];
                                nIndex++;
                            }
                        }
                    }

                    // nDeviceType is whatever the last searched entry set. For example, a PCI
                    // entry followed by an Ethernet entry passes DEVICE_MPCONTROLLER.
                    functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, nDeviceType, ClientInfo);
                }
            }

            return bDetect;
        }

        /// <summary>
        /// 対向相手のＩＰ取得
        /// </summary>
        /// <param name="sipinfo"></param>
        /// <returns></returns>
        private List<IPAddress> EthernetIPSearch(SearchIPInfo sipinfo)
        {
            // The returned list may be empty, and the caller treats an empty list as an
            // unreachable target.
            List<IPAddress> ListIpAddress = new List<IPAddress>();

            try
            {
                // ローカルＩＰ
                CMAP_NetworkAdapterInfo info = new CMAP_NetworkAdapterInfo();
                // If the PC network cannot be set, the empty list is returned and the local
                // address is never read.
                if (!ConnectModuleCommon.ChangePCNetwork(functionConnect, messageBoxService, _resourceService, ref info))
                {
                    return ListIpAddress;
                }
                string strlocalIP = info.IPInfo.IPAddress;

                // Entries are compared as text with the local address: an equal entry is skipped,
                // and an entry that does not parse is silently dropped. For example, three entries
                // where one equals the local address and one fails to parse yield one address.
                foreach (string searchIP in sipinfo.SearchIPList)
                {
                    // ローカルＩＰでないものを対象とする
                    if (!strlocalIP.Equals(searchIP))
                    {
                        IPAddress outvalueIPAddress;
                        if (IPAddress.TryParse(searchIP, out outvalueIPAddress))
                        {
                            ListIpAddress.Add(outvalueIPAddress);
                        }
                    }
                }
            }
            catch
            {
            }

            // Any exception ends the scan, and whatever was collected before it is returned.
            return ListIpAddress;
        }

        /// <summary>
        /// 選択された軸を接続
        /// </summary>
        /// <param name="aryIndex"></param>
        public void ConnectServoPLC(ArrayList aryIndex)
        {
            // If MpAxisinfo is null, nothing is registered and this stays true, so the window
            // still closes.
            bool bConnect = true;

            if (MpAxisinfo != null)
            {
                // Each selected index points into the packed member arrays built by
                // SearchStartEthernetDirect.
                foreach (int nIndex in aryIndex)
                {
                    EvlavanServoAXIS_INFO stairAxisInfo;
                    int nStairAxis = 0;

                    // 選択されたものをパックに登録
                    stairAxisInfo = MpAxisinfo[nIndex];
                    // A null slot stops the loop and keeps the window open, but indexes processed
                    // before it are already registered.
                    if (stairAxisInfo == null)
                    {
                        bConnect = false;
                        break;
                    }

                    List<ComponentInfo> ListComponentInfo = new List<ComponentInfo>();

                    // The first element describes the parent as an MP device of CM type PLC, and
                    // ModServoPack, AddServoPack and SetComSettingInfo receive it first.
                    ComponentInfo componentInfo = new ComponentInfo();
                    componentInfo.DeviceType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
                    componentInfo.CMDeviceType = ComponentInfo.CMDeviceTypeNum.DEVICE_PLC;

                    componentInfo.MDLConInfo.AxisAdrs = stairAxisInfo.axis;
                    componentInfo.MDLConInfo.AxisInfo = stairAxisInfo;
                    componentInfo.MDLConInfo.MP = MpOpenInfo[nIndex];

                    ListComponentInfo.Add(componentInfo);

                    // 枝軸の登録を行う
                    stairAxisInfo = MpAxisinfo[nIndex];

                    // The second element repeats the selected axis with its logical name; the
                    // branch walk below starts from this axis.
                    componentInfo = new ComponentInfo();
                    componentInfo.MDLConInfo.AxisAdrs = stairAxisInfo.axis;
                    componentInfo.MDLConInfo.AxisInfo = stairAxisInfo;
                    componentInfo.MDLConInfo.MP = MpOpenInfo[nIndex];
                    componentInfo.LogicalName = MpAxisName[nIndex].axis_name;
                    ListComponentInfo.Add(componentInfo);

                    //Stairはあくまで、枝軸のあるものだけ接続すればよいので、失敗した場合はDisconnectすればよい。
                    for (int i = nIndex + 1; i < MpAxisinfo.Length; i++)
                    {
                        // 親軸の枝軸を取得し登録する
                        if (stairAxisInfo.lSeriesID == 7)
                        {
                            // The series-ID test uses the axis added most recently, so a branch
                            // with ID 7 ends the walk after being added.
                            break;
                        }
                        // Following slots are added while they share the parent's axis value, have
                        // a nonzero axis_no and a strictly larger exaddr. For example, slots with
                        // exaddr 0, 1, 2 and then 1 add two branches and stop at the 1.
                        if (stairAxisInfo.axis != MpAxisinfo[i].axis) break;
                        if (MpAxisinfo[i].axis_no == 0) break;
                        if (stairAxisInfo.exaddr >= MpAxisinfo[i].exaddr) break;
                        // Advancing stairAxisInfo makes each exaddr comparison against the
                        // previously added branch, not against the parent.
                        stairAxisInfo = MpAxisinfo[i];

                        componentInfo = new ComponentInfo();
                        componentInfo.MDLConInfo.AxisAdrs = stairAxisInfo.axis;
                        componentInfo.MDLConInfo.AxisInfo = stairAxisInfo;
                        componentInfo.MDLConInfo.MP = MpOpenInfo[i];
                        componentInfo.LogicalName = MpAxisName[i].axis_name;

                        ListComponentInfo.Add(componentInfo);
                    }

                    // _starttype comes from ShowComponent; every mode other than Edit registers a
                    // new servo pack.
                    switch (_starttype)
                    {
                        case StartTypes.Edit:

                            // An existing component with a real device type must pass
                            // CheckEditAxisConnectInfo, which may adjust the list by reference,
                            // before it is modified.
                            if (componentInfoEdit != null && componentInfoEdit.DeviceType != ComponentInfo.DeviceTypeNum.DEVICE_NONE)
                            {
                                if (CheckEditAxisConnectInfo(ComponentInfo.DeviceTypeNum.DEVICE_MP, ComponentInfo.CMDeviceTypeNum.DEVICE_PLC, ComponentIDEdit, ref ListComponentInfo))
                                {
                                    functionProject.ModServoPack(ComponentIDEdit, ListComponentInfo, true);
                                }
                                else
                                {
                                    bConnect = false;
                                    // On a failed check the window stays open and the saved edit
                                    // state is restored.
                                    functionProject.ResumeServoPack(ComponentIDEdit);//Edit途中の退避情報を削除する
                                }
                                
                            }
                            else
                            {
                                // For an edit target without a device type, a failed count check
                                // restores the saved state but does not stop the window from
                                // closing.
                                if (!(ModServoPackCheckAxisCount(ComponentIDEdit, ListComponentInfo, true)))
                                {
                                    functionProject.ResumeServoPack(ComponentIDEdit);//Edit途中の退避情報を削除する
                                }

                            }

                            break;

                        default:

                            functionProject.AddServoPack(ListComponentInfo, ref nStairAxis, true);
                            // The communication settings are taken from the first element, the
                            // parent entry.
                            functionConnect.SetComSettingInfo(ListComponentInfo[0]);

                            break;
                    }
                }
            }

            if (bConnect)
            {
                // Openに成功したのでウィンドウを閉じる
                MpAxisinfo = null;
                // Clearing MpAxisinfo before closing means a later call registers nothing.
                CloseWindow = true;
            }
        }

        /// <summary>
        /// PC 通信設定失敗時１回だけの処理を実行
        /// </summary>
        private MAWErrorCode _Connect_SetPortFail()
        {
            // The same error code is returned on every path; exceptions while showing the platform
            // or the message are swallowed.
            MAWErrorCode err = MAWErrorCode.ERR_CONNECT_FAIL_SETPORT;

            try
            {
                // Shown before the message box.
                functionConnect.DisplayComminucationPlatform();
                //「ＰＣネットワーク設定に失敗しました。ＩＰアドレスやネットワーク設定を確認してください。
                messageBoxService.ShowMsg(_resourceService.GetResourceString(strResouceName, "OnlineMPView_PCNetworkFailSetPort"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception)
            {
            }
            return err;
        }
        #endregion

        #region デリゲードコマンド
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public ICommand BtnCancelCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                if (btnCancelCommand == null)
                {
                    btnCancelCommand = new DelegateCommand(CancelClick);
                }

                return btnCancelCommand;
            }
        }


        /// <summary>
        /// キャンセルボタンのイベント
        /// </summary>
        private void CancelClick()
        {
            //DetachComponentのキャンセル時に処理を行えないので、
            //ここでやっておく。
            if (_starttype == StartTypes.Edit)
            {
                // In Edit mode, cancelling restores the servo pack state saved while editing,
                // because the detach path cannot do this on cancel.
                functionProject.ResumeServoPack(ComponentIDEdit);
            }

            // Closing through this setter also removes the event subscriptions.
            CloseWindow = true;
        }
        #endregion
        
        
        
        /// <summary>
        /// 閉じるウィンドウリクエスト時
        /// </summary>
        public void CloseWindowRequest()
        {
            // Closing the window by request follows the same path as the Cancel button, including
            // the Edit-mode restore.
            CancelClick();
        }
        
        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        public bool CloseWindow
        {
            get { return this.closeWindow; }
            set
            {
                // Only true triggers cleanup; false is simply stored and raises a change
                // notification if it differs.
                if (value == true)
                {
                    // ウィンドウを閉じるときは購読解除する
                    this.eventAggregator.GetEvent<ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(ShowComponent);
                    this.eventAggregator.GetEvent<SetViewModeEvents>().Unsubscribe(this.OnSetViewMode);
                    this.eventAggregator.GetEvent<ConnectServoEvents>().Unsubscribe(this.OnConnectServo);
                    this.eventAggregator.GetEvent<NetworkInfoChangeEvents>().Unsubscribe(this.OnNetworkInfoChange);
                    this.eventAggregator.GetEvent<EthernetTypeChangeEvents>().Unsubscribe(this.OnChangeSelectEthernetType);
                    this.eventAggregator.GetEvent<PCISeriesTypeChangeEvents>().Unsubscribe(this.OnChangeSelectPCISeriesType);
                    this.eventAggregator.GetEvent<RemotePCISeriesTypeChangeEvents>().Unsubscribe(this.OnChangeSelectRemotePCISeriesType);
                    this.eventAggregator.GetEvent<InterprocessComEvents.CompareProjectFileEvents>().Unsubscribe(this.OnCompare);
                    this.eventAggregator.GetEvent<InterprocessComEvents.OpenProjectFileForViewerEvents>().Unsubscribe(this.OnOpenViewer);
                    this.eventAggregator.GetEvent<InterprocessComEvents.SendAddAxisReqEvents>().Unsubscribe(this.OnAddAxisReq);
                    // The null check and the reset to null let the timer be torn down only once,
                    // even if true is set again.
                    if (_scrollTimer != null)
                    {
                        _scrollTimer.Tick -= ScrollTimer_Tick;
						_scrollTimer.Stop();
						_scrollTimer = null;
                    }
                }
                // The subscriptions are removed before the change notification is raised.
                this.SetProperty(ref this.closeWindow, value);
            }

        }

        /// <summary>
        /// 構成要素を表示するメソッド
        /// </summary>
        /// <param name="args"></param>
        public void ShowComponent(AddFunctionEventArgs args)
        {
            // With an empty IDList the mode stays New.
            StartTypes starttype = StartTypes.New;
            uint nCompID = 0;

            if (args.IDList.Count > 0)
            {
                uint nID = args.IDList[0];

                //AddComponentで呼び出された場合(0xFFFFFFFF)
                if (nID == 0xFFFFFFFF)
                {
                    // An ID of 0xFFFFFFFF selects PlugAndPlay, which has no case in the switch
                    // below, so only _starttype is stored.
                    starttype = StartTypes.PlugAndPlay;

                }//EditComponentで呼び出された場合(編集対象のID)
                else
                {
                    // Any other ID is taken as the component to edit and is later read through
                    // ComponentIDEdit paths.
                    starttype = StartTypes.Edit;
                    nCompID = nID;
                }
            }

            // In MapViewer mode Arg overrides the mode derived from IDList.
            if(this._interprocessComService.AppExecMode == AppExecMode.MapViewer)
            {
               
                this._Arg = args.Arg;
                // A null or empty Arg forces New even if IDList named a component.
                if(string.IsNullOrEmpty(this._Arg))
                {
                    starttype = StartTypes.New;
                }else
                {
                    // The second '/'-separated field selects the mode. If it matches none of the
                    // three literals as written, the mode from IDList is kept.
                    string[] info = this._Arg.Split('/');
                    string mppara = info[1];
                    if(mppara == "Oepn")
                    {
                        starttype = StartTypes.MPEHDOpen;
                    }else if(mppara == "Compare")
                    {
                        starttype = StartTypes.MPEHDCompare;
                    }else if(mppara == "Add")
                    {
                        starttype = StartTypes.MPEHDAdd;
                    }
                }
            }
            // Stored before dispatch because ConnectServoPLC and CancelClick read it later.
            this._starttype = starttype;

            // The three MPEHD modes switch the communication type to HD and start a search
            // straight away.
            switch (starttype)
            {
                case StartTypes.New:
                    lastSearchChek();
                    break;
                case StartTypes.Edit:
                    
                    this.ShowComponentEdit((int)nCompID);
                    
                    break;
                case StartTypes.MPEHDOpen:
                case StartTypes.MPEHDCompare:
                case StartTypes.MPEHDAdd:
                    this.SelectCommunicationType    = SelectType.communicationHD;
                    this.SearchStart();     //探索開始処理
                    break;
            }

        }

        /// <summary>
        /// 表示モード変更
        /// </summary>
        private void OnSetViewMode(int nMode)
        {
            ((IConnectOnlineView)this.View).SetViewMode((ViewMode)nMode);
        }

        /// <summary>
        /// 軸の接続
        /// </summary>
        private void OnConnectServo(ArrayList aryIndex)
        {
            // 連続クリック禁止
            if (!this._bConnectServo)
            {
                // The flag turns away repeated clicks until this handler finishes.
                this._bConnectServo = true;

                // マウスカーソルを待機に変更
                Mouse.OverrideCursor = Cursors.Wait;

                bool bEtherFlg = true;
                // The PC network check runs only after a direct last search, and never for the
                // three USB, PCI and PCI Express types listed below.
                if (this.m_LastSearchDirect)    // 直結接続時（前回検索ボタン押下時）のみ更新可能
                {
                    if (this.SelectCommunicationType != SelectType.communicationUSB && this.SelectCommunicationType != SelectType.communicationPCI &&
                        this.SelectCommunicationType != SelectType.communicationPCIExpress)
                    {
                        PCNetworkInfoData bkup = new PCNetworkInfoData();
                        functionConnect.GetPCNetwork(ref bkup);
                        // The user is asked only if the saved target network differs from the
                        // temporary one in adapter or IP settings.
                        if ((bkup.target.CompareTo(bkup.temporary) != 0) || !(bkup.target.IPInfo.Equal(bkup.temporary.IPInfo)))
                        {
                            //「自動判定の為、以前の通信条件で変更しますか？」
                            String strMsg = _resourceService.GetResourceString(strResouceName, "Online_Msg_LastSearchDirect");

                            switch (messageBoxService.ShowMsg(strMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
                            {
                                case DialogResult.Yes:
                                    // Yes copies the target into the temporary settings and
                                    // applies them before connecting.
                                    bkup.temporary = bkup.target.Clone();
                                    functionConnect.SetPCNetwork(bkup);
                                    break;
                                case DialogResult.No:
                                default:
                                    // No, or any other result, cancels the connection, but the
                                    // cursor and the click flag are still reset below.
                                    bEtherFlg = false;
                                    break;
                            }
                        }
                    }
                }

                // Exactly one connect routine runs, chosen by the communication type; a type not
                // listed connects nothing.
                if (bEtherFlg)
                {
                    if (this.SelectCommunicationType == SelectType.communicationUSB)
                    {
                        // ***********************
                        //   USB接続
                        // ***********************
                        this.ConnectServoUSB(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationCM || this.SelectCommunicationType == SelectType.communicationRemoteCM)
                    {
                        // ***********************
                        //   ネットワーク(CM)接続
                        // ***********************
                        this.ConnectServoMP(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationPCI ||
                        this.SelectCommunicationType == SelectType.communicationRemotePCI)
                    {
                        // ***********************
                        //   PCI接続
                        // ***********************
                        this.ConnectServoPCI(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationPCIExpress ||
                        this.SelectCommunicationType == SelectType.communicationRemotePCIExpress)
                    {
                        // ***********************
                        //  PCI-Express接続
                        // ***********************
                        this.ConnectServoPCIExpress(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationPLC)
                    {
                        //***********************
                        //   PLC接続
                        //***********************
                        this.ConnectServoPLC(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationEthernetDirect)
                    {
                        //***********************
                        //   Ethernet Direct接続
                        //***********************
                        this.ConnectServoEthernet(aryIndex);
                    }
                    else if (this.SelectCommunicationType == SelectType.communicationEthernetDirect_SVD)
                    {
                        //***********************
                        //   Ethernet Direct接続（リモートＩ／Ｆ）
                        //***********************
                        this.ConnectServoEthernet_SVD(aryIndex);
                    }
                }

                // マウスカーソルを元に戻す
                Mouse.OverrideCursor = null;
                // Cleared last, so a new click is accepted only after the connect routine has
                // returned.
                this._bConnectServo = false;

            }
        }
    }
}
