/*
 * Runs a device search for two kinds of connection and publishes whatever axes it finds.
 * SearchStartPCIExpress searches one PCI Express target in local mode, or searches each entry of
 * the user's edit list in remote mode. SearchStartPLC works through that same list with SearchPLC.
 * For each target the steps are the same: get a port from GetCMPortNo, fill 512-slot buffers, and
 * copy the slots with a nonzero status. The results are then packed into the shared MpOpenInfo,
 * MpAxisinfo, MpAxisName, StationComment and nMPSerchStatus fields and handed to
 * functionConnect.SetMPDetectInfo. Both methods reuse the m_MPSlotDataOut, ClientInfo and
 * m_ListCMAxisInfo fields, and a later search overwrites what an earlier one left there.
 */
namespace NorroBex.Modules.Connect.ViewModels
{
    using DataItem;
    using Interfaces;
    using NorroBex.Infrastructure.Interfaces;
    using Microsoft.Practices.Prism.Mvvm;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

    /// <summary>
    /// ConnectOnlineViewModelクラス
    /// </summary>
    internal partial class ConnectOnlineViewModel : BindableBase, IConnectViewModel
    {
        /// <summary>
        /// PCIExpress検索開始
        /// </summary>
        /// <param name="isRemote"></param>
        /// <returns></returns>
        private bool SearchStartPCIExpress(bool isRemote = false)
        {
            // Both branches assign these two values before any use: local mode takes them from the
            // single no-adapt entry, and remote mode takes them from each edit-list entry.
            int nSelectedCPU;
            int nSelectedOptionCPU;
            ushort nMpAxismaxnum = 512; //最大数を512にしておく

            int port = -1;
            bool flg = false;

            // One client object serves the whole call, so in remote mode each entry overwrites the
            // server address, port, CPU, password and kind that the previous entry set.
            EvlavanServoCMAP_CpcClient objClient = new EvlavanServoCMAP_CpcClient();

            if (isRemote == false)
            {
                // The `as` cast yields null if the DataContext is not an ISubViewInfo, and the
                // call on it then throws NullReferenceException.
                var info = (this._SubView.DataContext as ISubViewInfo).GetNoAdaptInfo();
                //UIで入力した情報を格納
                nSelectedCPU = info.SelectedCPUNo + 1;
                nSelectedOptionCPU = info.SelectedOptionCPU;
                //検索を開始する。
                objClient.nServerPortId = 14;
                port = this.GetCMPortNo("PCIExpress", objClient);
                // A result of -1 means no port was obtained: nothing is searched, flg stays false,
                // and the method returns false.
                if (port == -1)
                {
                    this._Connect_SetPortFail();
                }
                else
                {
                    // Fresh buffers are made for each search. SearchPCI fills them by slot index,
                    // and a nonzero entry in MPSerchStatus marks a slot that holds data.
                    EvlavanServoAXIS_INFO[] MPAxisInfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                    EvlavanServoAXIS_NAME[] MPAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                    string[] comment = new string[nMpAxismaxnum];
                    ushort[] MPSerchStatus = new ushort[nMpAxismaxnum];
                    EvlavanServoMP_OPEN_INFO[] mpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];

                    // ClientInfo keeps a clone of the client with its password blanked. This clone
                    // is what SetMPDetectInfo later receives.
                    this.ClientInfo = (EvlavanServoCMAP_CpcClient)objClient.Clone();
                    this.ClientInfo.Password = string.Empty;
                    // m_MPSlotDataOut is a shared field passed by ref, so it is reset before every
                    // search and holds nothing left over from an earlier one.
                    m_MPSlotDataOut.Initialize();

                    // A return of 0 means success. Any other code goes to the error service, and
                    // the method then returns false.
                    uint ret = functionConnect.SearchPCI(nSelectedCPU, nSelectedOptionCPU,
                    port, ref MPAxisInfo, ref MPAxisName,
                    ref comment, ref mpOpenInfo, ref MPSerchStatus, ref m_MPSlotDataOut);

                    if (ret == 0)
                    {
                        // The first pass copies each slot with a nonzero status into 512-element
                        // staging arrays at the same index, so the empty slots stay null or 0
                        // there.
                        DetectCMAxisInfo objDetectCMAx = new DetectCMAxisInfo();
                        objDetectCMAx.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];
                        objDetectCMAx.MpAxisinfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                        objDetectCMAx.MpAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                        objDetectCMAx.StationComment = new string[nMpAxismaxnum];
                        objDetectCMAx.MPSerchStatus = new ushort[nMpAxismaxnum];

                        // Example: if only slots 3 and 10 report a nonzero status, only staging
                        // slots 3 and 10 are filled, each with cloned open and axis info.
                        for (int i = 0; i < MPSerchStatus.Length; i++)
                        {
                            if (MPSerchStatus[i] != 0)
                            {
                                objDetectCMAx.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)mpOpenInfo[i].Clone();
                                objDetectCMAx.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)MPAxisInfo[i].Clone();
                                objDetectCMAx.MpAxisName[i] = MPAxisName[i];
                                objDetectCMAx.StationComment[i] = comment[i];
                                objDetectCMAx.MPSerchStatus[i] = MPSerchStatus[i];
                            }
                        }

                        if (objDetectCMAx.MPSerchStatus.Length != 0)
                        {
                            // The count of nonzero statuses sets the size of the packed arrays.
                            UInt16 nAllAxisNum = 0; //登録数の初期値

                            //登録数カウント
                            for (int i = 0; i < objDetectCMAx.MPSerchStatus.Length; i++)
                            {
                                if (objDetectCMAx.MPSerchStatus[i] != 0)
                                {
                                    nAllAxisNum++;
                                }
                            }

                            // When no slot has a nonzero status, the arrays still get one element, so they
                            // are never zero-length. That element stays null or 0.
                            if (nAllAxisNum == 0)
                            {
                                nAllAxisNum = 1;
                            }

                            // These class-level arrays are replaced, not cleared, so any earlier
                            // detection result held in them is dropped here.
                            MpAxisinfo = new EvlavanServoAXIS_INFO[nAllAxisNum];
                            MpAxisName = new EvlavanServoAXIS_NAME[nAllAxisNum];
                            StationComment = new string[nAllAxisNum];
                            nMPSerchStatus = new UInt16[nAllAxisNum];
                            MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nAllAxisNum];

                            // cnt packs the kept slots with no gaps. With slots 3 and 10 as above,
                            // slot 3 goes to index 0 and slot 10 to index 1.
                            int cnt = 0;
                            for (int i = 0; i < objDetectCMAx.MPSerchStatus.Length; i++)
                            {
                                if (objDetectCMAx.MPSerchStatus[i] != 0)
                                {
                                    MpOpenInfo[cnt] = (EvlavanServoMP_OPEN_INFO)objDetectCMAx.MPOpenInfo[i].Clone();
                                    MpAxisinfo[cnt] = (EvlavanServoAXIS_INFO)objDetectCMAx.MpAxisinfo[i].Clone();
                                    MpAxisName[cnt] = objDetectCMAx.MpAxisName[i];
                                    StationComment[cnt] = objDetectCMAx.StationComment[i];
                                    nMPSerchStatus[cnt] = objDetectCMAx.MPSerchStatus[i];
                                    cnt++;
                                }
                            }
                            // The packed arrays and the password-free ClientInfo are handed over
                            // together, tagged as the PCI Express device type.
                            this.functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, (CMDeviceTypeNum)(int)CMDeviceTypeNum.DEVICE_PCI_EX, this.ClientInfo);
                        }
                    }
                    else
                    {
                        // When the search fails, the shared result arrays are left as they were
                        // and nothing is handed to SetMPDetectInfo.
                        this._errorService.SetError(ret);
                        return flg;
                    }
                    flg = true; //正常に終了した場合は検出できたかどうかにかかわらずReturn値は「True」
                }
            }
            else
            {
                // The list is rebuilt on every call, so it holds results from this search only.
                this.m_ListCMAxisInfo = new List<DetectCMAxisInfo>();
                //ユーザー編集リストの数だけ検索を繰り返す
                int count = (this._SubView.DataContext as ISubViewInfo).GetAdaptInfo().Count;

                if (count != 0)
                {
                    // success[i] stays 0 unless entry i fails at some step, which sets it to 1.
                    // The loop below only restates the zeros that a new int array already holds.
                    int[] success = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        success[i] = 0;
                    }

                    int idx = -1;
                    // The client's starting kind is captured before the loop, so each entry that
                    // is not of the multiple-communication form can have it restored.
                    var defaultKind = objClient.nKind;
                    //アドプトリスト
                    foreach (var item in (this._SubView.DataContext as ISubViewInfo).GetAdaptInfo())
                    {
                        idx++;

                        // The entry supplies the PC-side address, the target address, port,
                        // password and communication form, and CPU numbers that are raised by one
                        // as in local mode.
                        string pciIP = item.PCIPAddress;
                        int communicationform = item.RemoteCommunicationform;
                        string dctIP = item.DectIPAddress;
                        int dctPort = item.RemotePort;
                        string dctPassword = item.RemotePassword;
                        nSelectedCPU = item.DectCPU + 1;
                        nSelectedOptionCPU = item.DectOptionCPU;
                        //Returnの値による処理分岐
                        //タイムアウトしなければ、リモートサーバ接続・リモート検出を実行する。
                        var ret = true;
                        try
                        {
                            //現状のncモジュールではCPCと同じPCIP、Portを指定して、AcceptSocka処理をすると、通信タイムアウトが発生する。
                            //暫定対応として、検出対象側のIPアドレスが自PCのIPアドレスいた場合は、エラーとする。
                            IPAddress ipServer = IPAddress.Parse(dctIP);
                            IPAddress ipLocal = IPAddress.Parse(pciIP);
                            // Equals compares the parsed address values, so a target whose address
                            // is the same as the PC-side address is rejected before any network
                            // change or ping.
                            if (ipServer.Equals(ipLocal))
                            {
                                this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "Online_ErrorMessage3"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                                success[idx] = 1;
                                continue;
                            }

                            //PCネットワーク変更
                            CMAP_NetworkAdapterInfo adapterInfo = new CMAP_NetworkAdapterInfo();
                            // The PC network is changed once per entry. A false result marks the
                            // entry as failed and moves on, with no message shown here.
                            if (!ConnectModuleCommon.ChangePCNetwork(this.functionConnect, this.messageBoxService, this._resourceService, ref adapterInfo))
                            {
                                success[idx] = 1;
                                continue;
                            }

                            //PING送信
                            Ping ping = new Ping();
                            if (ping.Send(ipServer).Status != IPStatus.Success)
                            {
                                ret = false;
                            }
                        }
                        catch
                        {
                            this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetRemoteSetting"),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error,
                              MessageBoxDefaultButton.Button1);
                            success[idx] = 1;
                            continue;
                        }

                        // An unreachable target gets its own message and is marked failed, so no
                        // port is requested for it.
                        if (ret == false)
                        {
                            this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                            success[idx] = 1;
                            continue;
                        }

                        //リモートサーバ接続を開始する。
                        objClient.ServerIPAddress = dctIP;
                        objClient.ServerPortNo = (ushort)dctPort;
                        objClient.nServerPortId = 14;

                        // Example: with DectCPU 1 the value is 2, which is 0x0002. ANDing with
                        // 0xFF8F clears bits 4 to 6, and ANDing with 0xC0FF clears bits 8 to 13.
                        // Both leave 0x0002 here.
                        objClient.nMachineCpu = (ushort)nSelectedCPU;
                        objClient.nMachineCpu &= 65423; // 0xFF8F
                        objClient.nMachineCpu |= (0x00); // 0x0000
                        objClient.nMachineCpu &= 49407; // 0xC0FF
                        //Table　7 連結CPUオプションスロット番号（オプションスロット数1～3（CPU毎に個別設定可））
                        objClient.nMachineCpu |= (ushort)((nSelectedOptionCPU << 8) & 16128);//0x3F00

                        //リモートサーバパスワードにユーザーエディット欄に指定したパスワードを入力する。
                        objClient.Password = dctPassword;

                        //ユーザーエディットが「中継3(PCIExpress)」である場合は、接続種別を変更する。
                        if (communicationform.Equals((int)eConnectRemoteCommunicationform.MultipleComunicationform))
                        {
                            // nKind is changed only for this form of communication, and other
                            // entries get the client's original value back.
                            objClient.nKind = 1;
                        }
                        else
                        {
                            objClient.nKind = defaultKind;
                        }

                        // Unlike local mode, the lookup gets the entry's PC-side address. A result
                        // of -1 marks the entry as failed, and the loop goes on to the next entry.
                        port = this.GetCMPortNo(pciIP, objClient);

                        if (port == -1)
                        {
                            this._Connect_SetPortFail();
                            success[idx] = 1;
                            continue; //コネクトオープンのLOOP
                        }

                        EvlavanServoAXIS_INFO[] MPAxisInfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                        EvlavanServoAXIS_NAME[] MPAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                        string[] comment = new string[nMpAxismaxnum];
                        ushort[] MPSerchStatus = new ushort[nMpAxismaxnum];
                        EvlavanServoMP_OPEN_INFO[] mpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];

                        // ClientInfo is overwritten for every entry that gets a port, before its
                        // search runs. After the loop it holds the last such entry's client,
                        // whether or not that entry's search then succeeded.
                        this.ClientInfo = (EvlavanServoCMAP_CpcClient)objClient.Clone();
                        this.ClientInfo.Password = string.Empty;
                        m_MPSlotDataOut.Initialize();

                        uint ret2 = functionConnect.SearchPCI(nSelectedCPU, nSelectedOptionCPU,
                        port, ref MPAxisInfo, ref MPAxisName,
                        ref comment, ref mpOpenInfo, ref MPSerchStatus, ref m_MPSlotDataOut);

                        // On success the staged 512-slot result is appended to m_ListCMAxisInfo.
                        // Packing waits until every entry has been tried.
                        if (ret2 == 0)
                        {
                            DetectCMAxisInfo objDetectCMAx = new DetectCMAxisInfo();
                            objDetectCMAx.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];
                            objDetectCMAx.MpAxisinfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                            objDetectCMAx.MpAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                            objDetectCMAx.StationComment = new string[nMpAxismaxnum];
                            objDetectCMAx.MPSerchStatus = new ushort[nMpAxismaxnum];

                            for (int i = 0; i < MPSerchStatus.Length; i++)
                            {
                                if (MPSerchStatus[i] != 0)
                                {
                                    objDetectCMAx.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)mpOpenInfo[i].Clone();
                                    objDetectCMAx.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)MPAxisInfo[i].Clone();
                                    objDetectCMAx.MpAxisName[i] = MPAxisName[i];
                                    objDetectCMAx.StationComment[i] = comment[i];
                                    objDetectCMAx.MPSerchStatus[i] = MPSerchStatus[i];
                                }
                            }
                            this.m_ListCMAxisInfo.Add(objDetectCMAx);
                        }
                        else
                        {
                            // A failed search records its error code and marks the entry, and the
                            // loop goes on, so one failing target does not stop the others.
                            this._errorService.SetError(ret2);
                            success[idx] = 1;
                            continue; //SearchPCIのLOOP
                        }
                    }

                    // The method returns true if at least one entry was never marked as failed,
                    // even when no axes were found.
                    for (int i = 0; i < count; i++)
                    {
                        if (success[i] == 0)
                        {
                            flg = true; //1つでも正常に終了した場合は検出できたかどうかにかかわらずReturn値は「True」
                            break;
                        }
                    }

                    // Axes from all successful entries are merged into one set of arrays in list
                    // order, and every nonzero status is counted for the size.
                    if (this.m_ListCMAxisInfo.Count > 0)
                    {
                        // Example: if entry A has nonzero statuses in slots 0 and 5, and entry B
                        // has one in slot 2, the count is 3.
                        UInt16 nAllAxisNum = 0; //登録数の初期値

                        //登録数カウント
                        foreach (var item in this.m_ListCMAxisInfo)
                        {
                            for (int i = 0; i < item.MPSerchStatus.Length; i++)
                            {
                                if (item.MPSerchStatus[i] != 0)
                                {
                                    nAllAxisNum++;
                                }
                            }
                        }

                        // When every status is zero, the arrays get one element, which stays null
                        // or 0, instead of zero elements.
                        if (nAllAxisNum == 0)
                        {
                            nAllAxisNum = 1;
                        }

                        this.MpAxisinfo = new EvlavanServoAXIS_INFO[nAllAxisNum];
                        this.MpAxisName = new EvlavanServoAXIS_NAME[nAllAxisNum];
                        this.StationComment = new string[nAllAxisNum];
                        this.nMPSerchStatus = new UInt16[nAllAxisNum];
                        this.MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nAllAxisNum];

                        // cnt runs on across entries without resetting. With A and B as above, A's
                        // slot 0 goes to index 0, A's slot 5 to index 1, and B's slot 2 to index
                        // 2.
                        int cnt = 0;
                        foreach (var item in this.m_ListCMAxisInfo)
                        {
                            for (int i = 0; i < item.MPSerchStatus.Length; i++)
                            {
                                if (item.MPSerchStatus[i] != 0)
                                {
                                    this.MpOpenInfo[cnt] = (EvlavanServoMP_OPEN_INFO)item.MPOpenInfo[i].Clone();
                                    this.MpAxisinfo[cnt] = (EvlavanServoAXIS_INFO)item.MpAxisinfo[i].Clone();
                                    this.MpAxisName[cnt] = item.MpAxisName[i];
                                    this.StationComment[cnt] = item.StationComment[i];
                                    this.nMPSerchStatus[cnt] = item.MPSerchStatus[i];
                                    cnt++;
                                }
                            }
                        }
                        // Only the merged result is handed over. It carries the ClientInfo from
                        // the last entry that reached a port.
                        this.functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, (CMDeviceTypeNum)(int)CMDeviceTypeNum.DEVICE_PCI_EX, this.ClientInfo);
                    }
                }
            }
            return flg;
        }

        /// <summary>
        /// プログラム通信、ネットワーク検索開始
        /// </summary>
        /// <returns></returns>
        private bool SearchStartPLC()
        {
            // The remote server address and the PC-side address are read fresh from each edit-list
            // entry.
            string strRemoteServer;
            string strJNIPAdrs;

            // Sets the size of every per-search buffer, as in the PCI Express search, with one
            // slot per index.
            ushort nMpAxismaxnum = 512; //最大数を512にしておく

            int port = -1;
            bool flg = false;

            #region 前回成功したユーザーエディットを再表示する場合
            // The list is rebuilt so that the packing step below sees only this call's results.
            this.m_ListCMAxisInfo = new List<DetectCMAxisInfo>();
            //ユーザー編集リストの数だけ検索を繰り返す
            int count = (this._SubView.DataContext as ISubViewInfo).GetAdaptInfo().Count;

            if (count != 0)
            {
                // 0 means not failed and 1 means failed. An entry the loop never reaches keeps its
                // 0.
                int[] success = new int[count];
                for (int i = 0; i < count; i++)
                {
                    success[i] = 0;
                }

                int idx = -1;
                //アドプトリスト
                foreach (var item in (this._SubView.DataContext as ISubViewInfo).GetAdaptInfo())
                {
                    idx++;

                    strRemoteServer = item.DectIPAddress;
                    strJNIPAdrs = item.PCIPAddress;
                    //Returnの値による処理分岐
                    //タイムアウトしなければ、リモートサーバ接続・リモート検出を実行する。
                    var ret = true;
                    try
                    {
                        // Both strings are parsed, so a malformed address of either kind lands in
                        // the catch, although only ipServer is used for the ping.
                        IPAddress ipServer = IPAddress.Parse(strRemoteServer);
                        IPAddress ipLocal = IPAddress.Parse(strJNIPAdrs);

                        //現状のncモジュールではCPCと同じPCIP、Portを指定して、AcceptSocka処理をすると、通信タイムアウトが発生する。
                        //暫定対応として、検出対象側のIPアドレスが自PCのIPアドレスいた場合は、エラーとする。
                        if (ipServer.ToString() == strJNIPAdrs)
                        {
                            this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "Online_ErrorMessage4"),
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Error,
                                                                    MessageBoxDefaultButton.Button1);
                            success[idx] = 1;
                            continue;
                        }

                        //PCネットワーク変更
                        CMAP_NetworkAdapterInfo adapterInfo = new CMAP_NetworkAdapterInfo();
                        // The network is changed once per entry. A false result marks the entry as
                        // failed with no message here.
                        if (!ConnectModuleCommon.ChangePCNetwork(this.functionConnect, this.messageBoxService, this._resourceService, ref adapterInfo))
                        {
                            success[idx] = 1;
                            continue;
                        }

                        //PING送信
                        Ping ping = new Ping();
                        // A ping status other than Success sets ret to false, and the entry is
                        // then reported and marked failed after the try block.
                        if (ping.Send(ipServer).Status != IPStatus.Success)
                        {
                            ret = false;
                        }
                    }
                    catch
                    {
                        // Every exception from the parse, the network change or the ping is
                        // reported with the PLC-settings message, and the entry is skipped.
                        this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "OnlineMPView_NeedtoSetPLCSetting"),
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Error,
                                                                MessageBoxDefaultButton.Button1);
                        success[idx] = 1;
                        continue;
                    }

                    if (ret == false)
                    {
                        this.messageBoxService.ShowMsg(this._resourceService.GetResourceString(strResouceName, "OnlineMPView_PingNG"),
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Error,
                                                                MessageBoxDefaultButton.Button1);
                        success[idx] = 1;
                        continue;
                    }

                    // A new default client is passed for each lookup, so nothing set for one entry
                    // carries over to the next one here.
                    port = this.GetCMPortNo(strJNIPAdrs, new EvlavanServoCMAP_CpcClient());
                    if (port == -1)
                    {
                        this._Connect_SetPortFail();
                        success[idx] = 1;
                        continue; //コネクトオープンのLOOP
                    }

                    EvlavanServoAXIS_INFO[] MPAxisInfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                    EvlavanServoAXIS_NAME[] MPAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                    string[] comment = new string[nMpAxismaxnum];
                    ushort[] MPSerchStatus = new ushort[nMpAxismaxnum];
                    EvlavanServoMP_OPEN_INFO[] mpOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];

                    // Sixteen slave-info entries are created and each one is constructed, but the
                    // loop below fills only the first.
                    EvlavanServoSLOT_SCAN_SLAVE_INFO[] pSlotScanSlaveInfo = new EvlavanServoSLOT_SCAN_SLAVE_INFO[16];
                    m_MPSlotDataOut.Initialize();
                    //スロットスキャン詳細情報初期化
                    for (int i = 0; i < pSlotScanSlaveInfo.Length; i++)
                    {
                        pSlotScanSlaveInfo[i] = new EvlavanServoSLOT_SCAN_SLAVE_INFO();
                    }
                    uint ret2 = 0;
                    uint pLineNumber = 0;
                    // The line number is read from the entry and passed to SearchPLC unchanged.
                    pLineNumber = item.PLCLineNumber;

                    int counterForStart;
                    int counterForEnd;
                    // The axis range is put in ascending order. Start 5 with end 2 scans 2 through
                    // 5, and equal values scan a single axis.
                    if (item.PLCAxisRangeStart <= item.PLCAxisRangeEnd)
                    {
                        counterForStart = item.PLCAxisRangeStart;
                        counterForEnd = item.PLCAxisRangeEnd;
                    }
                    else
                    {
                        counterForStart = item.PLCAxisRangeEnd;
                        counterForEnd = item.PLCAxisRangeStart;
                    }

                    uint PLCMechatorolinkType = 0;
                    // CSP maps to type 1, and every other link type maps to 0.
                    if (item.PLCMechatroLinkType == (int)eConnectPLCMechatroLinkType.CSP)
                    {
                        PLCMechatorolinkType = 1;
                    }
                    int num = 0;
                    // Each axis number in the range fills one cyclic slot, used as both the axis
                    // number and the address, with code 0 and state 1. The range 2 to 5 fills
                    // slots 0 to 3. The byte cast wraps values above 255, so 260 is written as 4.
                    for (int i = counterForStart; i <= counterForEnd; i++)
                    {
                        pSlotScanSlaveInfo[0].pCyclicSlaveAxisNo[num] = (byte)i;
                        pSlotScanSlaveInfo[0].pCyclicSlaveAdrs[num] = (byte)i;
                        pSlotScanSlaveInfo[0].pCyclicSlaveCode[num] = 0x00;
                        pSlotScanSlaveInfo[0].pCyclicSlaveState[num] = 1;
                        pSlotScanSlaveInfo[0].ulType[num] = PLCMechatorolinkType;
                        num++;
                    }

                    // The search goes to the entry's remote server address on the port obtained
                    // through the PC-side address, and 0 means success.
                    ret2 = functionConnect.SearchPLC(strRemoteServer, port, ref MPAxisInfo,
                                                         ref MPAxisName, ref comment, ref mpOpenInfo, ref MPSerchStatus,
                                                         ref m_MPSlotDataOut, pLineNumber, ref pSlotScanSlaveInfo);
                    if (ret2 == 0)
                    {
                        //軸絞込みをかける
                        if (mpOpenInfo[0] != null)
                        {
                            mpOpenInfo[0].nAxisRangeStart = (short)item.PLCAxisRangeStart;
                            mpOpenInfo[0].nAxisRangeEnd = (short)item.PLCAxisRangeEnd;
                        }
                        DetectCMAxisInfo objDetectCMAx = new DetectCMAxisInfo();
                        objDetectCMAx.MPOpenInfo = new EvlavanServoMP_OPEN_INFO[nMpAxismaxnum];
                        objDetectCMAx.MpAxisinfo = new EvlavanServoAXIS_INFO[nMpAxismaxnum];
                        objDetectCMAx.MpAxisName = new EvlavanServoAXIS_NAME[nMpAxismaxnum];
                        objDetectCMAx.StationComment = new string[nMpAxismaxnum];
                        objDetectCMAx.MPSerchStatus = new ushort[nMpAxismaxnum];

                        for (int i = 0; i < MPSerchStatus.Length; i++)
                        {
                            if (MPSerchStatus[i] != 0)
                            {
                                objDetectCMAx.MPOpenInfo[i] = (EvlavanServoMP_OPEN_INFO)mpOpenInfo[i].Clone();
                                objDetectCMAx.MpAxisinfo[i] = (EvlavanServoAXIS_INFO)MPAxisInfo[i].Clone();
                                objDetectCMAx.MpAxisName[i] = MPAxisName[i];
                                objDetectCMAx.StationComment[i] = comment[i];
                                objDetectCMAx.MPSerchStatus[i] = MPSerchStatus[i];
                            }
                        }
                        // The loop stops at the first entry whose search succeeds. Later entries
                        // are never tried and keep a success flag of 0.
                        this.m_ListCMAxisInfo.Add(objDetectCMAx);
                        break;
                    }
                    else
                    {
                        // The error code is recorded, the entry is marked failed, and the loop
                        // tries the next entry.
                        this._errorService.SetError(ret2);
                        success[idx] = 1;
                        continue; //SearchPLCのLOOP
                    }
                }

                // The result is true if any entry ended without a failure mark, including entries
                // the loop never reached after a success.
                for (int i = 0; i < count; i++)
                {
                    if (success[i] == 0)
                    {
                        flg = true; //1つでも正常に終了した場合は検出できたかどうかにかかわらずReturn値は「True」
                        break;
                    }
                }

                // Because of the break above, the list holds at most one result here, and packing
                // it works the same way as in the PCI Express search.
                if (this.m_ListCMAxisInfo.Count > 0)
                {
                    UInt16 nAllAxisNum = 0; //登録数の初期値

                    //登録数カウント
                    foreach (var item in this.m_ListCMAxisInfo)
                    {
                        for (int i = 0; i < item.MPSerchStatus.Length; i++)
                        {
                            if (item.MPSerchStatus[i] != 0)
                            {
                                nAllAxisNum++;
                            }
                        }
                    }

                    // When every status is zero, the arrays get one null or 0 element instead of
                    // zero elements.
                    if (nAllAxisNum == 0)
                    {
                        nAllAxisNum = 1;
                    }

                    this.MpAxisinfo = new EvlavanServoAXIS_INFO[nAllAxisNum];
                    this.MpAxisName = new EvlavanServoAXIS_NAME[nAllAxisNum];
                    this.StationComment = new string[nAllAxisNum];
                    this.nMPSerchStatus = new UInt16[nAllAxisNum];
                    this.MpOpenInfo = new EvlavanServoMP_OPEN_INFO[nAllAxisNum];

                    // cnt packs the kept slots in ascending slot order with no gaps between them.
                    int cnt = 0;
                    foreach (var item in this.m_ListCMAxisInfo)
                    {
                        for (int i = 0; i < item.MPSerchStatus.Length; i++)
                        {
                            if (item.MPSerchStatus[i] != 0)
                            {
                                this.MpOpenInfo[cnt] = (EvlavanServoMP_OPEN_INFO)item.MPOpenInfo[i].Clone();
                                this.MpAxisinfo[cnt] = (EvlavanServoAXIS_INFO)item.MpAxisinfo[i].Clone();
                                this.MpAxisName[cnt] = item.MpAxisName[i];
                                this.StationComment[cnt] = item.StationComment[i];
                                this.nMPSerchStatus[cnt] = item.MPSerchStatus[i];
                                cnt++;
                            }
                        }
                    }
                    // The packed arrays are handed over as the PLC device type, and, unlike the
                    // PCI Express calls, no client information is passed.
                    this.functionConnect.SetMPDetectInfo(MpOpenInfo, MpAxisinfo, MpAxisName, StationComment, nMPSerchStatus, (CMDeviceTypeNum)(int)CMDeviceTypeNum.DEVICE_PLC);
                }
            }

            #endregion 前回成功したユーザーエディットを再表示する場合

            return flg;
        }
    }
}
