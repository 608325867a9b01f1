/*
 * Runs device searches for the online-connect view model in three forms: once per GetAdaptInfo
 * entry (SearchStartMP), once by the text in _Arg (SearchStartHD), and through PCI, either locally
 * or once per GetAdaptInfo entry (SearchStartPCI). Each search has functionConnect fill 512-slot
 * buffers, and the slots with a nonzero status are copied into a DetectCMAxisInfo, which is
 * usually stacked in m_ListCMAxisInfo. The detected slots are then packed into the shared
 * MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus and MpOpenInfo fields. Those fields are
 * handed, together with ClientInfo and a device type, to functionConnect.SetMPDetectInfo. Failures
 * show a message box or go to _errorService, and each method returns true only if at least one
 * search returned BL_NORMAL.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using NorroBex.Modules.Connect.Interfaces;

using IPAddress = System.Net.IPAddress;
using CMDeviceTypeNum = NorroBex.Infrastructure.Interfaces.ComponentInfo.CMDeviceTypeNum;

namespace NorroBex.Modules.Connect.ViewModels
{
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        /// <summary>
        /// 通信を使った各形態のサーチを実施します
        /// </summary>
        /// <returns>通信の実施結果</returns>
        private bool SearchStartMP()
        {
            // Stays false unless at least one entry of bGoodParam is still BL_NORMAL after the
            // loop, so an empty adapter list returns false.
            var isSerchStart = false;

            // A fresh list on every call keeps entries from an earlier search out of the packing
            // below.
            m_ListCMAxisInfo = new List<DetectCMAxisInfo>();

            //接続先の数
            var adapterInfoCount = ((ISubViewInfo) _SubView.DataContext).GetAdaptInfo().Count;

            //各接続先ごとに通信可能か判定したフラグ
            var bGoodParam = new int[adapterInfoCount];
            // Every target starts as BL_NORMAL, and each failure path below overwrites its slot,
            // so only targets whose SearchMP returned BL_NORMAL keep it.
            for (var j = 0; j < adapterInfoCount; j++)
                bGoodParam[j] = (int) BLResult.BL_NORMAL;

            //各接続先の接続情報毎にサーチを実施します
            var j2 = -1;
            foreach (var item in ((ISubViewInfo) _SubView.DataContext).GetAdaptInfo())
            {
                // j2 is raised before any check, so each continue still leaves it on the current
                // item's index; the first item gets 0.
                j2++;
                var mMPtargetIP = item.DectIPAddress;
                var mLOCALIP = item.PCIPAddress;
                var mOptionCPUNum = item.DectOptionCPU;

                var bPing = true;
                try
                {
                    // IPAddress.Parse throws on a null or malformed string; that lands in the
                    // catch below, which reports the communication setting as missing.
                    var address = IPAddress.Parse(mMPtargetIP);
                    // The parsed PC address is discarded; the call only makes a malformed PC
                    // address throw into the same catch.
                    IPAddress.Parse(mLOCALIP);

                    // The match is textual: the canonical string of the parsed target is compared
                    // with the PC address as entered. Equal addresses mark this target failed
                    // after an error message, and no network change or ping is tried.
                    if (address.ToString() == mLOCALIP.ToString())
                    {
                        messageBoxService.ShowMsg(
                            _resourceService.GetResourceString(strResouceName, "Online_ErrorMessage2"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                        continue;
                    }

                    var netInfo = new CMAP_NetworkAdapterInfo();

                    // ChangePCNetwork gets the message and resource services and netInfo by ref.
                    // When it returns false, the target is marked failed with no further message
                    // here and the loop moves on.
                    if (!ConnectModuleCommon.ChangePCNetwork(functionConnect, messageBoxService, _resourceService,
                        ref netInfo))
                    {
                        // こちらのエラーについては通信路の異常となるので、ここで終了に変更されない 工程能力向上調査ＮＯ７
                        bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                        continue;
                    }

                    // Ping.Send with only an address uses the class's default timeout. Exceptions
                    // it raises also reach the catch, while a reply with any status other than
                    // Success leads to the PingNG message below.
                    var pingSender = new Ping();
                    var status = pingSender.Send(address).Status;

                    if (status != IPStatus.Success) bPing = false;
                }
                catch
                {
                    messageBoxService.ShowMsg(
                        _resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetCommSetting"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    // One message covers whichever step threw (parsing, network change or ping),
                    // and the target is marked failed.
                    bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                    continue;
                }

                if (!bPing)
                {
                    messageBoxService.ShowMsg(
                        _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG"), MessageBoxButtons.OK,
                        MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                    continue;
                }

                //サーチ相手ごとの通信ポート番号を取り出す処理
                var iPortno = GetCMPortNo(mLOCALIP, new EvlavanServoCMAP_CpcClient());
                if (iPortno == -1)
                {
                    _Connect_SetPortFail();
                    bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                    continue;
                }

                //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                ushort LastMPNumber = 512;
                var tempMpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                var tempMpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                var tempStationComment = new string[LastMPNumber];
                var searchResults = new ushort[LastMPNumber];
                var MpOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];

                //クライアント情報は初期化
                ClientInfo = null;

                // The slot output is reset before each call and passed by ref, so after the loop
                // it holds what the last SearchMP call made left in it.
                m_MPSlotDataOut.Initialize();

                //検索実行
                var result = functionConnect.SearchMP(mMPtargetIP, iPortno, ref tempMpAxisinfo, ref tempMpAxisName,
                    ref tempStationComment,
                    ref MpOpenInfo, ref searchResults, ref m_MPSlotDataOut, mOptionCPUNum);

                // On BL_NORMAL the target keeps its flag and adds one entry to m_ListCMAxisInfo.
                if (result == (uint) BLResult.BL_NORMAL)
                {
                    var detectInfo = new DetectCMAxisInfo();

                    //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                    detectInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];
                    detectInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                    detectInfo.MpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                    detectInfo.StationComment = new string[LastMPNumber];
                    detectInfo.MPSerchStatus = new ushort[LastMPNumber];


                    // Slots keep their index: if only searchResults[3] is nonzero, detectInfo gets
                    // data at index 3 and its other 511 slots stay null or 0. Open and axis info
                    // are stored as Clone results rather than as the objects the search filled in.
                    for (var i = 0; i < searchResults.Length; i++)
                    {
                        if (searchResults[i] == 0)
                            continue;

                        detectInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO) MpOpenInfo[i].Clone();
                        detectInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO) tempMpAxisinfo[i].Clone();
                        detectInfo.MpAxisName[i] = tempMpAxisName[i];
                        detectInfo.StationComment[i] = tempStationComment[i];
                        detectInfo.MPSerchStatus[i] = searchResults[i];
                    }

                    //上記の情報を接続先ごとに積む
                    m_ListCMAxisInfo.Add(detectInfo);
                }
                else
                {
                    // The SearchMP error code goes to _errorService with no message box here, and
                    // the remaining targets are still searched.
                    _errorService.SetError(result);
                    bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                    continue;
                }
            }


            //上の処理で各接続先がサーチに成功した場合はtrueとする
            for (var i = 0; i < adapterInfoCount; i++)
            {
                // The first BL_NORMAL flag is enough to return true, and the break skips the rest.
                if (bGoodParam[i] == (int) BLResult.BL_NORMAL)
                {
                    isSerchStart = true;
                    break;
                }
            }


            //上の処理でサーチに成功したものがあるなら、子画面に表示するための情報を作る
            if (m_ListCMAxisInfo.Count > 0)
            {
                // Counts detected slots across every entry; for example, two targets with 3 and 5
                // nonzero statuses give 8.
                ushort nMPAxisCount = 0;
                //サーチ結果を孫から親へと積む作業
                foreach (var detectInfo in m_ListCMAxisInfo)
                {
                    for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                        if (detectInfo.MPSerchStatus[i] != 0)
                            nMPAxisCount++;
                }

                //アクティブ軸、使用不能軸が全数0の時対応
                if (nMPAxisCount == 0)
                    nMPAxisCount = 1;

                //後は使用する情報のみを抜き出している。
                MpAxisinfo = new EvlavanServoAXIS_INFO[nMPAxisCount];
                // After the zero check the count is at least 1. So when no slot was detected, all
                // five fields get one element left at its default (null or 0), and SetMPDetectInfo
                // still receives non-empty arrays.
                MpAxisName = new EvlavanServoAXIS_NAME[nMPAxisCount];
                StationComment = new string[nMPAxisCount];
                nMPSerchStatus = new ushort[nMPAxisCount];
                MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMPAxisCount];
                // Packs entries in list order and slots in index order. Entry A with slots 0 and 4
                // and entry B with slot 1 give positions 0, 1, 2 holding A0, A4, B1. count is the
                // next free position.
                var count = 0;
                //サーチ結果を孫から親へと積む作業
                foreach (var detectInfo in m_ListCMAxisInfo)
                {
                    for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                    {
                        if (detectInfo.MPSerchStatus[i] == 0)
                            continue;

                        MpOpenInfo[count] = (EvlavanServoMP_OPEN_INFO) detectInfo.MPOpenInfo[i].Clone();
                        MpAxisinfo[count] = (EvlavanServoAXIS_INFO) detectInfo.MpAxisinfo[i].Clone();
                        MpAxisName[count] = detectInfo.MpAxisName[i];
                        StationComment[count] = detectInfo.StationComment[i];
                        nMPSerchStatus[count] = detectInfo.MPSerchStatus[i];

                        count++;
                    }
                }

                // All MP targets are reported together under DEVICE_MPCONTROLLER, with ClientInfo
                // null as set in the loop.
                functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus,
                    CMDeviceTypeNum.DEVICE_MPCONTROLLER, ClientInfo);
            }

            // Can be true even when SetMPDetectInfo got default-only arrays, which happens when
            // the successful searches detected no slot.
            return isSerchStart;
        }

        /// <summary>
        /// Searches once through SearchHD using the text of _Arg before the first '/', then packs
        /// the detected slots the same way as SearchStartMP.
        /// </summary>
        private bool SearchStartHD()
        {
            var isSerchStart = false;
            uint blRes;
            // Every path through the loop body ends in break, so SearchHD is called exactly once;
            // the loop only gives both outcomes a common exit.
            while (true)
            {
                // The list is new on each call and receives at most one entry here.
                m_ListCMAxisInfo = new List<DetectCMAxisInfo>();

                //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                ushort LastHDNumber = 512;
                var tempMpAxisinfo = new EvlavanServoAXIS_INFO[LastHDNumber];
                var tempMpAxisName = new EvlavanServoAXIS_NAME[LastHDNumber];
                var tempStationComment = new string[LastHDNumber];
                var searchResults = new ushort[LastHDNumber];
                var MpOpenInfo = new EvlavanServoMP_OPEN_INFO[LastHDNumber];

                //クライアント情報は初期化
                ClientInfo = null;

                // Split('/')[0] is the text before the first '/', or all of _Arg if there is none,
                // with trailing spaces trimmed: "ab /cd" gives "ab".
                blRes = functionConnect.SearchHD(_Arg.Split('/')[0].TrimEnd(' '), ref tempMpAxisinfo, ref tempMpAxisName,
                    ref tempStationComment,
                    ref MpOpenInfo, ref searchResults, ref m_MPSlotDataOut);

                if (blRes == (uint) BLResult.BL_NORMAL)
                {
                    var detectInfo = new DetectCMAxisInfo();

                    //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                    detectInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[LastHDNumber];
                    detectInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[LastHDNumber];
                    detectInfo.MpAxisName = new EvlavanServoAXIS_NAME[LastHDNumber];
                    detectInfo.StationComment = new string[LastHDNumber];
                    detectInfo.MPSerchStatus = new ushort[LastHDNumber];


                    // Same index-preserving copy as in SearchStartMP; only slots with a nonzero
                    // status are filled.
                    for (var i = 0; i < searchResults.Length; i++)
                    {
                        if (searchResults[i] == 0)
                            continue;

                        detectInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO) MpOpenInfo[i].Clone();
                        detectInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO) tempMpAxisinfo[i].Clone();
                        detectInfo.MpAxisName[i] = tempMpAxisName[i];
                        detectInfo.StationComment[i] = tempStationComment[i];
                        detectInfo.MPSerchStatus[i] = searchResults[i];
                    }

                    //上記の情報を接続先ごとに積む
                    m_ListCMAxisInfo.Add(detectInfo);
                    break;
                }

                // Reached only when SearchHD did not return BL_NORMAL. The list stays empty, so
                // SetMPDetectInfo is not called and false is returned.
                _errorService.SetError(blRes);
                break;
            }

            // blRes is the only search result, so it alone decides the return value.
            if (blRes == (uint) BLResult.BL_NORMAL)
            {
                isSerchStart = true;
            }

            //上の処理でサーチに成功したものがあるなら、子画面に表示するための情報を作る
            if (m_ListCMAxisInfo.Count > 0)
            {
                // With at most one entry, this is the number of nonzero statuses from the single
                // SearchHD call, raised to 1 below when none was found.
                ushort nMPAxisCount = 0;
                //サーチ結果を孫から親へと積む作業
                foreach (var detectInfo in m_ListCMAxisInfo)
                {
                    for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                        if (detectInfo.MPSerchStatus[i] != 0)
                            nMPAxisCount++;
                }

                //アクティブ軸、使用不能軸が全数0の時対応
                if (nMPAxisCount == 0)
                    nMPAxisCount = 1;

                //後は使用する情報のみを抜き出している。
                MpAxisinfo = new EvlavanServoAXIS_INFO[nMPAxisCount];
                MpAxisName = new EvlavanServoAXIS_NAME[nMPAxisCount];
                StationComment = new string[nMPAxisCount];
                nMPSerchStatus = new ushort[nMPAxisCount];
                MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMPAxisCount];
                // Packs detected slots to consecutive positions; for example, slots 2 and 9 become
                // positions 0 and 1.
                var count = 0;
                //サーチ結果を孫から親へと積む作業
                foreach (var detectInfo in m_ListCMAxisInfo)
                {
                    for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                    {
                        if (detectInfo.MPSerchStatus[i] == 0)
                            continue;

                        MpOpenInfo[count] = (EvlavanServoMP_OPEN_INFO) detectInfo.MPOpenInfo[i].Clone();
                        MpAxisinfo[count] = (EvlavanServoAXIS_INFO) detectInfo.MpAxisinfo[i].Clone();
                        MpAxisName[count] = detectInfo.MpAxisName[i];
                        StationComment[count] = detectInfo.StationComment[i];
                        nMPSerchStatus[count] = detectInfo.MPSerchStatus[i];

                        count++;
                    }
                }

                // The HD result is reported as DEVICE_MPCONTROLLER with null ClientInfo, as in
                // SearchStartMP.
                functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus,
                    CMDeviceTypeNum.DEVICE_MPCONTROLLER, ClientInfo);
            }

            return isSerchStart;
        }

        /// <summary>
        /// With isRemote false, runs one search from the GetNoAdaptInfo selection. With isRemote
        /// true, runs one search per GetAdaptInfo entry, building a client object with address,
        /// port, CPU numbers and password for each.
        /// </summary>
        private bool SearchStartPCI(bool isRemote = false)
        {
            int iCPUNo;
            int iOptionCPUNo;

            // Starts at -1, the value treated as port failure below.
            var iPorno = -1;
            var isSerchStart = false;
            if (!isRemote)
            {
                var item = ((ISubViewInfo) _SubView.DataContext).GetNoAdaptInfo();

                // The selection index is raised by one, so selection 0 is searched as CPU number
                // 1; the option CPU value is used as selected.
                iCPUNo = item.SelectedCPUNo + 1;
                iOptionCPUNo = item.SelectedOptionCPU;

                var cmapinfo = new EvlavanServoCMAP_CpcClient();

                cmapinfo.nServerPortId = 6;

                //サーチ相手ごとの通信ポート番号を取り出す処理
                iPorno = GetCMPortNo("PCI", cmapinfo);
                if (iPorno == -1)
                {
                    _Connect_SetPortFail();
                }
                else
                {
                    //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                    ushort LastMPNumber = 512;
                    var tempMpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                    var tempMpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                    var tempStationComment = new string[LastMPNumber];
                    var searchResults = new ushort[LastMPNumber];
                    var MpOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];

                    //クライアント情報は初期化する。
                    ClientInfo = (EvlavanServoCMAP_CpcClient) cmapinfo.Clone();
                    ClientInfo.Password = string.Empty;

                    // Reset before the search, which fills it by ref.
                    m_MPSlotDataOut.Initialize();

                    //検索実行
                    var result = functionConnect.SearchPCI(iCPUNo, iOptionCPUNo, iPorno, ref tempMpAxisinfo,
                        ref tempMpAxisName, ref tempStationComment,
                        ref MpOpenInfo, ref searchResults, ref m_MPSlotDataOut);

                    if (result == (uint) BLResult.BL_NORMAL)
                    {
                        var detectInfo = new DetectCMAxisInfo();

                        detectInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];
                        detectInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                        detectInfo.MpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                        detectInfo.StationComment = new string[LastMPNumber];
                        detectInfo.MPSerchStatus = new ushort[LastMPNumber];


                        // The detected slots are copied at their own indexes as in the other
                        // searches; the local branch builds this entry without adding it to
                        // m_ListCMAxisInfo.
                        for (var i = 0; i < searchResults.Length; i++)
                        {
                            if (searchResults[i] == 0)
                                continue;

                            detectInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO) MpOpenInfo[i].Clone();
                            detectInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO) tempMpAxisinfo[i].Clone();
                            detectInfo.MpAxisName[i] = tempMpAxisName[i];
                            detectInfo.StationComment[i] = tempStationComment[i];
                            detectInfo.MPSerchStatus[i] = searchResults[i];
                        }

                        //上でサーチに成功したものがあるなら、親の子画面に表示するための情報を作っている
                        if (detectInfo.MPSerchStatus.Length != 0)
                        {
                            // Counts the nonzero statuses of the single local search. A count of 0
                            // is raised to 1, so the five fields then get one default element.
                            ushort nMPAxisCount = 0;

                            for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                                if (detectInfo.MPSerchStatus[i] != 0)
                                    nMPAxisCount++;

                            //アクティブ軸、使用不能軸が全数0の時対応           
                            if (nMPAxisCount == 0)
                                nMPAxisCount = 1;

                            MpAxisinfo = new EvlavanServoAXIS_INFO[nMPAxisCount];
                            MpAxisName = new EvlavanServoAXIS_NAME[nMPAxisCount];
                            StationComment = new string[nMPAxisCount];
                            nMPSerchStatus = new ushort[nMPAxisCount];
                            MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMPAxisCount];

                            var count = 0;
                            // Packs detected slots to consecutive positions; for example, nonzero
                            // statuses at slots 1 and 7 end up at positions 0 and 1.
                            for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                            {
                                if (detectInfo.MPSerchStatus[i] == 0)
                                    continue;

                                MpOpenInfo[count] = (EvlavanServoMP_OPEN_INFO) detectInfo.MPOpenInfo[i].Clone();
                                MpAxisinfo[count] = (EvlavanServoAXIS_INFO) detectInfo.MpAxisinfo[i].Clone();
                                MpAxisName[count] = detectInfo.MpAxisName[i];
                                StationComment[count] = detectInfo.StationComment[i];
                                nMPSerchStatus[count] = detectInfo.MPSerchStatus[i];

                                count++;
                            }

                            // Local results are reported under DEVICE_PCI together with the
                            // password-cleared ClientInfo.
                            functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment,
                                nMPSerchStatus,
                                CMDeviceTypeNum.DEVICE_PCI, ClientInfo);
                        }
                    }
                    else
                    {
                        // A failed SearchPCI goes to _errorService, and the method returns false
                        // at once, before isSerchStart is set.
                        _errorService.SetError(result);
                        return isSerchStart;
                    }

                    // Reached only after SearchPCI returned BL_NORMAL.
                    isSerchStart = true;
                }
            }
            else
            {
                // The remote branch collects one entry per successful target in a fresh list, as
                // SearchStartMP does.
                m_ListCMAxisInfo = new List<DetectCMAxisInfo>();

                var adaptInfo = ((ISubViewInfo) _SubView.DataContext).GetAdaptInfo();

                //接続先の数
                var adapterInfoCount = adaptInfo.Count;
                // With no adapter entries nothing is searched, and false is returned.
                if (adapterInfoCount != 0)
                {
                    //各接続先ごとに通信可能か判定したフラグ
                    var bGoodParam = new int[adapterInfoCount];
                    // Same flag scheme as in SearchStartMP: only targets whose SearchPCI returns
                    // BL_NORMAL keep BL_NORMAL.
                    for (var j = 0; j < adapterInfoCount; j++)
                        bGoodParam[j] = (int) BLResult.BL_NORMAL;

                    //各接続先の接続情報毎にサーチを実施します
                    var j2 = -1;
                    foreach (var item in adaptInfo)
                    {
                        j2++;
                        var mLOCALIP = item.PCIPAddress;

                        var remoteForm = item.RemoteCommunicationform;
                        var mMPtargetIP = item.DectIPAddress;
                        var mRemotePort = item.RemotePort;
                        var mPassword = item.RemotePassword;
                        // The entry's CPU number is raised by one, as the local selection is.
                        iCPUNo = item.DectCPU + 1;
                        iOptionCPUNo = item.DectOptionCPU;

                        var bPing = true;
                        try
                        {
                            var address = IPAddress.Parse(mMPtargetIP);
                            var localAddress = IPAddress.Parse(mLOCALIP);

                            // This compares the parsed address values, not their text; equal
                            // addresses mark the target failed after the ErrorMessage3 text.
                            if (address.Equals(localAddress))
                            {
                                messageBoxService.ShowMsg(
                                    _resourceService.GetResourceString(strResouceName, "Online_ErrorMessage3"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                                continue;
                            }

                            var netInfo = new CMAP_NetworkAdapterInfo();

                            if (!ConnectModuleCommon.ChangePCNetwork(functionConnect, messageBoxService,
                                _resourceService, ref netInfo))
                            {
                                // こちらのエラーについては通信路の異常となるので、ここで終了に変更されない 工程能力向上調査ＮＯ７
                                bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                                continue;
                            }

                            var pingSender = new Ping();
                            var status = pingSender.Send(address).Status;

                            if (status != IPStatus.Success) bPing = false;
                        }
                        catch
                        {
                            // Any exception from parsing, network change or ping reports the
                            // remote setting as missing and marks the target failed.
                            messageBoxService.ShowMsg(
                                _resourceService.GetResourceString(strResouceName,
                                    "OnlineMPView_NeedtoSetRemoteSetting"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                            continue;
                        }

                        if (!bPing)
                        {
                            messageBoxService.ShowMsg(
                                _resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                            continue;
                        }

                        // Only this object carries mMPtargetIP, the remote port and the password,
                        // since SearchPCI below takes no address.
                        EvlavanServoCMAP_CpcClient cmapinfo = new EvlavanServoCMAP_CpcClient();

                        cmapinfo.ServerIPAddress = mMPtargetIP;
                        cmapinfo.ServerPortNo = (ushort) mRemotePort;
                        cmapinfo.nServerPortId = 6;
                        // The CPU number fills the low bits, bits 4 to 6 are then cleared, and
                        // bits 8 to 13 are replaced by the low six bits of the option CPU number.
                        // For example, CPU 2 with option 1 gives 0x0002, then 0x0102. CPU 17
                        // (0x11) loses bit 4 and becomes 1, and option 0x41 contributes only
                        // 0x0100.
                        cmapinfo.nMachineCpu = (ushort) iCPUNo;         //リモートCPU番号入力用
                        cmapinfo.nMachineCpu &= 0xFF8F; //ビット4～6を消す
                        cmapinfo.nMachineCpu = (ushort) ((cmapinfo.nMachineCpu & 0xC0FF) |
                                                         ((iOptionCPUNo << 8) & 0x3F00));
                        cmapinfo.Password = mPassword;

                        // nKind is set to 1 only for the tcp form; for any other form it keeps the
                        // value the new object starts with.
                        if (remoteForm.Equals((int) RemoteCommunicationform.tcp))
                        {
                            cmapinfo.nKind = 1;
                        }

                        //サーチ相手ごとの通信ポート番号を取り出す処理
                        iPorno = GetCMPortNo(mLOCALIP, cmapinfo);
                        if (iPorno == -1)
                        {
                            _Connect_SetPortFail();
                            bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                            continue;
                        }

                        //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                        ushort LastMPNumber = 512;
                        var tempMpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                        var tempMpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                        var tempStationComment = new string[LastMPNumber];
                        var searchResults = new ushort[LastMPNumber];
                        var MpOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];

                        //クライアント情報
                        ClientInfo = (EvlavanServoCMAP_CpcClient) cmapinfo.Clone();
                        ClientInfo.Password = string.Empty;

                        m_MPSlotDataOut.Initialize();

                        //検索実行
                        var result = functionConnect.SearchPCI(iCPUNo, iOptionCPUNo, iPorno, ref tempMpAxisinfo,
                            ref tempMpAxisName, ref tempStationComment,
                            ref MpOpenInfo, ref searchResults, ref m_MPSlotDataOut);

                        // A successful target adds one entry; a failed one goes to _errorService
                        // and is flagged.
                        if (result == (uint) BLResult.BL_NORMAL)
                        {
                            var detectInfo = new DetectCMAxisInfo();

                            //後の子画面生成の時に必要となるサーチで検出された情報を取り出す
                            detectInfo.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[LastMPNumber];
                            detectInfo.MpAxisinfo = new EvlavanServoAXIS_INFO[LastMPNumber];
                            detectInfo.MpAxisName = new EvlavanServoAXIS_NAME[LastMPNumber];
                            detectInfo.StationComment = new string[LastMPNumber];
                            detectInfo.MPSerchStatus = new ushort[LastMPNumber];

                            for (var i = 0; i < searchResults.Length; i++)
                            {
                                if (searchResults[i] == 0)
                                    continue;

                                detectInfo.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO) MpOpenInfo[i].Clone();
                                detectInfo.MpAxisinfo[i] = (EvlavanServoAXIS_INFO) tempMpAxisinfo[i].Clone();
                                detectInfo.MpAxisName[i] = tempMpAxisName[i];
                                detectInfo.StationComment[i] = tempStationComment[i];
                                detectInfo.MPSerchStatus[i] = searchResults[i];
                            }

                            //上記の情報を接続先ごとに積む
                            m_ListCMAxisInfo.Add(detectInfo);
                        }
                        else
                        {
                            _errorService.SetError(result);
                            bGoodParam[j2] = (int) BLResult.BL_ERR_GENERAL;
                            continue;
                        }
                    }

                    //各接続先の内、一つでも通信可能なものがあればtrueとします
                    for (var i = 0; i < adapterInfoCount; i++)
                    {
                        if (bGoodParam[i] != (int) BLResult.BL_NORMAL)
                            continue;

                        isSerchStart = true;
                        break;
                    }

                    //上の処理でサーチに成功したものがあるなら、子画面に表示するための情報を作る
                    if (m_ListCMAxisInfo.Count > 0)
                    {
                        // Counts detected slots over every remote entry; for example, entries with
                        // 2 and 6 give 8, and 0 is raised to 1 below.
                        ushort nMPAxisCount = 0;
                        //サーチ結果を孫から親へと積む作業
                        foreach (var detectInfo in m_ListCMAxisInfo)
                        {
                            for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                                if (detectInfo.MPSerchStatus[i] != 0)
                                    nMPAxisCount++;
                        }

                        //アクティブ軸、使用不能軸が全数0の時対応           
                        if (nMPAxisCount == 0)
                            nMPAxisCount = 1;
                        //後は使用する情報のみを抜き出している。
                        MpAxisinfo = new EvlavanServoAXIS_INFO[nMPAxisCount];
                        MpAxisName = new EvlavanServoAXIS_NAME[nMPAxisCount];
                        StationComment = new string[nMPAxisCount];
                        nMPSerchStatus = new ushort[nMPAxisCount];
                        MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMPAxisCount];

                        // Packs entries in list order and slots in index order into consecutive
                        // positions, exactly as in SearchStartMP.
                        var count = 0;
                        //サーチ結果を孫から親へと積む作業
                        foreach (var detectInfo in m_ListCMAxisInfo)
                        {
                            for (var i = 0; i < detectInfo.MPSerchStatus.Length; i++)
                            {
                                if (detectInfo.MPSerchStatus[i] == 0)
                                    continue;

                                MpOpenInfo[count] = (EvlavanServoMP_OPEN_INFO) detectInfo.MPOpenInfo[i].Clone();
                                MpAxisinfo[count] = (EvlavanServoAXIS_INFO) detectInfo.MpAxisinfo[i].Clone();
                                MpAxisName[count] = detectInfo.MpAxisName[i];
                                StationComment[count] = detectInfo.StationComment[i];
                                nMPSerchStatus[count] = detectInfo.MPSerchStatus[i];

                                count++;
                            }
                        }

                        // All remote results are reported together under DEVICE_PCI with the
                        // ClientInfo of the last target that reached the search.
                        functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment,
                            nMPSerchStatus,
                            CMDeviceTypeNum.DEVICE_PCI, ClientInfo);
                    }
                }
            }

            // False when the local port lookup or search failed, when there are no adapter
            // entries, or when no remote target succeeded.
            return isSerchStart;
        }
    }
}
