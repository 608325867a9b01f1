/*
 * Connects a component's axes to servos, either online through USB or a controller or offline as
 * dummy nodes, and answers the application's connect, disconnect, add and update events by
 * disconnecting and reconnecting components through Connect and Disconnect. Each connection pass
 * clears the component's axis indexes, takes a free index per axis, and only after every axis
 * succeeds marks the component and its axes online or offline. Alongside this it lists the PC's
 * IPv4 network adapters, changes an adapter's address through an elevated netsh process, and hands
 * out Ethernet port numbers per controller address, counting them in m_pPortInfoManager and
 * remembering them in m_dicEthernetPortNo. Communication settings and detection results are kept
 * as XML files under the temp folder; detection results are also mirrored in memory fields, which
 * SetDetectInfo and ClearDetectInfo keep together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Connect
{
    public partial class FunctionConnect
    {
        /// <summary>
        /// Resource base name passed to the resource service for every message box text here; keys
        /// such as "Online_CompareNotEqual" are appended with "USB" or "MP" in
        /// CheckOfflineAxisInfo.
        /// </summary>
        private const string RESOURCE_CONNECT = "NorroBex.Modules.Connect.Properties.Resources";
        /// <summary>
        /// File names only; MakeSettingFilePath combines each with the temp folder path before any
        /// read or write.
        /// </summary>
        private const string FILE_PCNETWORKINFO = "PCNetworkInfo.xml";      // PCネット情報
        private const string FILE_DETECTINFO = "ConnectDetectInfo.xml";     // 調査結果
        private const string FILE_COMSETTINGINFO = "ComSettingInfo.xml";    // 通信設定
        /// <summary>
        /// Passed as the channel to every YeConnectInitializeIF, open, close and
        /// YeConnectTerminateIF call, and as usDeviceIndex when a CM is opened, so initialize and
        /// terminate always pair on the same channel.
        /// </summary>
        private const ushort CHANNEL = 16;                                  // チャンネル
        /// <summary>
        /// The USB operation code is also used for offline dummy registration in ConnectOffline,
        /// not just for real USB servos.
        /// </summary>
        private const ushort OPERATION_USB = 4;                             // オペレーション(USB・オフライン)
        private const ushort OPERATION_CM = 6;                              // オペレーション(コントローラ)
        /// <summary>
        /// Exclusive upper bound of the scan in GetFreeAxisIndex, so indexes 1 to 255 are
        /// candidates and 0 means none was free.
        /// </summary>
        private const ushort MAX_AXIS_INDEX = 256;                          // 軸Indexの上限
        /// <summary>
        /// 10,000 ms wait handed to StartUpComminucationPlatform by both the controller connect
        /// path and DisplayComminucationPlatform.
        /// </summary>
        private const int PLATFORM_TIMEOUT = 10 * 1000;                     // 通信プラットフォーム起動待ち[ms]

        /// <summary>
        /// Ethernetポート番号(IPアドレス毎)
        /// </summary>
        Dictionary<string, int> m_dicEthernetPortNo = new Dictionary<string, int>();

        #region 接続・切断

        /// <summary>
        /// オンライン接続: 構成の全軸を、USBまたはコントローラ経由で製品側のサーボに接続する
        /// </summary>
        /// <returns>0:正常、以外:エラーコード</returns>
        private uint ConnectOnline(bool in_bOnline, uint in_componentID, bool bCheckRetry, ref bool out_bRetry, bool bAddNewConnect)
        {
            // Device type and CM device type come from the parent component; the axis list holds
            // the sub-component ids that are connected one by one.
            var devType = m_componentService.GetComponentDeviceType(in_componentID);
            var cmdevType = m_componentService.GetComponentCMDeviceType(in_componentID);
            List<uint> subIds = m_componentService.GetComponentList(in_componentID);
            // An empty axis list or a device type other than USB or MP fails at once, before any
            // ownership is taken.
            if (subIds.Count == 0 || (devType != ComponentInfo.DeviceTypeNum.DEVICE_USB && devType != ComponentInfo.DeviceTypeNum.DEVICE_MP))
            {
                return (uint)MAWErrorCode.ERR_CONNECT_FAIL;
            }

            // 接続の所有権(他のアプリケーションが接続中でないこと)
            EvlavanServoAXIS_INFO firstAxis = m_componentService.GetComponentComponentInfo(subIds[0]).MDLConInfo.AxisInfo;
            // Starts true so a USB device whose id string already has a mutex in
            // m_dicUSBMutexInfoForConnection is treated as owned without asking again.
            bool isOwner = true;
            if (devType == ComponentInfo.DeviceTypeNum.DEVICE_USB)
            {
                // The id string built from the first axis is the key for the held mutex, so all
                // axes of the component share one ownership check.
                string idstr = m_exclusiveControlService.GetIdString(ExclusiveControlType.USB, firstAxis);
                if (!m_dicUSBMutexInfoForConnection.ContainsKey(idstr))
                {
                    int errorCode = 0;
                    Mutex mutex = m_exclusiveControlService.GetOwnership(ExclusiveControlType.USB, firstAxis, ref errorCode);
                    // A null mutex from GetOwnership means another holder has the device;
                    // errorCode is filled but not used further here.
                    isOwner = mutex != null;
                    if (isOwner)
                    {
                        // Keeping the mutex in the dictionary is what lets later connects of the
                        // same USB device skip acquisition.
                        m_dicUSBMutexInfoForConnection[idstr] = mutex;
                    }
                }
            }
            else
            {
                // The controller path needs the communication platform running first; a return of
                // 0xFFFFFFFF is reported as the platform start timeout instead of a connect
                // failure.
                if (this.StartUpComminucationPlatform(PLATFORM_TIMEOUT) == 0xFFFFFFFF)
                {
                    return (uint)MAWErrorCode.ERR_TMOUT_CMSVR_STUP;
                }
                // Ownership for a controller is decided by m_OpenCmMgr from the component's open
                // information, the first axis and the CM device type.
                isOwner = m_OpenCmMgr.GetOwnershipConnection(m_componentService.GetComponentMpOpenInfo(in_componentID), firstAxis, cmdevType);
            }
            // Ownership failure returns ERR_CONNECT_FAIL_ALREADY without touching axis indexes,
            // and out_bRetry is never set on this path.
            if (!isOwner)
            {
                if (bCheckRetry)
                {
                    // The duplicate-connection message is only shown when bCheckRetry is true;
                    // otherwise the failure is silent.
                    m_messageBoxService.ShowMsg(m_resourceService.GetResourceString(RESOURCE_CONNECT, "OnlineMPView_ConnectMutexDup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return (uint)MAWErrorCode.ERR_CONNECT_FAIL_ALREADY;
            }

            // 接続できた軸だけに軸Indexを振り直す
            this.ResetAxisIndex(in_componentID, subIds);
            // Holds the result of the last axis attempted; a non-zero value ends the loop and
            // triggers the cleanup below.
            uint ret = 0;
            foreach (uint subId in subIds)
            {
                ComponentInfo info = m_componentService.GetComponentComponentInfo(subId);
                // Each axis asks for a free index at the moment it is connected, after
                // ResetAxisIndex has cleared the old ones.
                ushort axisIndex = this.GetFreeAxisIndex();
                ret = (devType == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                    ? this.SelectUSBServo(axisIndex, info.MDLConInfo.AxisInfo)
                    : this.SelectCMServo(axisIndex, info.MDLConInfo.MP, info.MDLConInfo.AxisInfo, cmdevType);
                // The first failing axis stops the loop, so later axes are never attempted and the
                // whole component is disconnected below.
                if (ret != 0)
                {
                    break;
                }
                // The index is stored before the offline comparison, so the axis keeps it even
                // when the comparison ends the loop.
                m_componentService.SetComponentAxisIndex(subId, axisIndex);

                // 既存(オフライン)の構成は、接続したサーボと一致するか確認する
                if (!bAddNewConnect && !this.CheckOfflineAxisInfo(devType, subId, axisIndex))
                {
                    ret = (uint)MAWErrorCode.ERR_CONNECT_FAIL;
                    break;
                }

                // 接続したサーボの軸情報を持つ(軸Noは接続に使ったコントローラ側の番号のまま)
                EvlavanServoAXIS_INFO connected = new EvlavanServoAXIS_INFO();
                // The stored axis information is replaced only when the read reports success
                // (non-zero), and its axis_no is overwritten with the stored one so the
                // controller-side number stays.
                if (m_funcServo.YeGetConnectAxisInfoIF(axisIndex, ref connected) != 0)
                {
                    connected.axis_no = info.MDLConInfo.AxisInfo.axis_no;
                    m_componentService.SetComponentAxisInfo(subId, connected);
                }
            }

            // Any failure undoes the whole component with Disconnect, so a partly connected
            // component is never left marked online.
            if (ret != 0)
            {
                this.Disconnect(in_componentID);
                if (bCheckRetry)
                {
                    // out_bRetry is only written when bCheckRetry is true: Retry sets it true,
                    // Cancel sets it false.
                    out_bRetry = m_messageBoxService.ShowMsg(m_resourceService.GetResourceString(RESOURCE_CONNECT, "Online_ConnectRetry"),
                                                MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry;
                }
                return ret;
            }
            // Online state is set only after every axis succeeded; the component's own index is
            // taken from its first axis.
            this.SetComponentOnline(in_componentID, subIds, in_bOnline);
            return ret;
        }

        /// <summary>
        /// オフライン接続: 構成の全軸を、軸情報どおりのダミーノードとして登録する
        /// </summary>
        /// <param name="bSupportCheck">サーボとオプションの組合せを確認する</param>
        /// <returns>0:正常、以外:エラーコード</returns>
        private uint ConnectOffline(bool in_bOnline, uint in_componentID, bool bSupportCheck)
        {
            // Offline connection registers each axis as a dummy node under a fresh index, using
            // the USB operation code.
            uint ret = 0;
            List<uint> subIds = m_componentService.GetComponentList(in_componentID);
            this.ResetAxisIndex(in_componentID, subIds);
            foreach (uint subId in subIds)
            {
                // The ref calls below receive the object returned by Clone rather than the
                // component's stored axis information.
                EvlavanServoAXIS_INFO axisInfo = (EvlavanServoAXIS_INFO)m_componentService.GetComponentComponentInfo(subId).MDLConInfo.AxisInfo.Clone();
                ushort axisIndex = this.GetFreeAxisIndex();
                // The three steps short-circuit: once initialize, the optional option-combination
                // check or dummy selection returns 0, the remaining steps are skipped and the
                // library's last error becomes the result.
                if (m_funcServo.YeConnectInitializeIF(CHANNEL, 0, axisIndex, OPERATION_USB) == 0
                    || (bSupportCheck && m_funcServo.YeConnectCheckOptionConbiInfoIF(ref axisInfo) == 0)
                    || m_funcServo.YeConnectSelectDummyIF(ref axisInfo) == 0)
                {
                    ret = this.GetConnectErrorCode();
                }
                // Terminate runs for every axis whether or not the steps succeeded, so each
                // initialize is always paired with a terminate.
                m_funcServo.YeConnectTerminateIF(axisIndex, OPERATION_USB, CHANNEL);
                if (ret != 0)
                {
                    break;
                }
                // Only successfully registered axes get their index stored; the failing axis keeps
                // the 0 set by ResetAxisIndex.
                m_componentService.SetComponentAxisIndex(subId, axisIndex);
            }
            // Online state is written for the component and all axes before the failure check, and
            // Disconnect then runs on any failure.
            this.SetComponentOnline(in_componentID, subIds, in_bOnline);
            if (ret != 0)
            {
                this.Disconnect(in_componentID);
            }
            return ret;
        }

        /// <summary>
        /// USBで見つけたサーボ(同じシリアル番号・拡張アドレス)を軸Indexに接続する
        /// </summary>
        private uint SelectUSBServo(ushort in_axisIndex, EvlavanServoAXIS_INFO in_axisInfo)
        {
            // Stays ERR_CONNECT_FAIL when no detected servo matches, for example when detection
            // reports three servos and none has the same serial number and extended address.
            uint ret = (uint)MAWErrorCode.ERR_CONNECT_FAIL;
            // A failed initialize returns at once, so no terminate is issued for an index that was
            // never initialized.
            if (m_funcServo.YeConnectInitializeIF(CHANNEL, 0, in_axisIndex, OPERATION_USB) == 0)
            {
                return this.GetConnectErrorCode();
            }
            // Up to 128 open results; the detection and status arrays are sized to match.
            EvlavanServoUSB_OPEN_OUT[] openOut = new EvlavanServoUSB_OPEN_OUT[128];
            if (m_funcServo.YeConnectUSBOpenCommIF(CHANNEL, ref openOut) == 0)
            {
                ret = this.GetConnectErrorCode();
            }
            else
            {
                EvlavanServoDETECT_INFO[] detect = new EvlavanServoDETECT_INFO[openOut.Length];
                ushort[] status = new ushort[detect.Length];
                ushort nDetect = 0;
                // A failed detection records the library error, but the loop below still runs over
                // whatever count nDetect holds.
                if (m_funcServo.YeConnectUSBAutoDetectServoIF(ref detect, ref nDetect, ref status) == 0)
                {
                    ret = this.GetConnectErrorCode();
                }
                // Only the first nDetect entries are valid, and the first entry matching both
                // serial number and extended address is selected.
                for (int i = 0; i < nDetect; i++)
                {
                    if (detect[i].axis.cSerialNo == in_axisInfo.cSerialNo && detect[i].axis.exaddr == in_axisInfo.exaddr)
                    {
                        // A non-zero select result means success and gives 0; otherwise the
                        // library's last error is returned.
                        ret = (m_funcServo.YeConnectSelectServoIF(ref detect[i]) != 0) ? 0 : this.GetConnectErrorCode();
                        break;
                    }
                }
                // The USB communication is closed only on the branch where it was opened.
                m_funcServo.YeConnectUSBCloseCommIF(CHANNEL);
            }
            // Terminate runs on every path after a successful initialize, including when nothing
            // matched.
            m_funcServo.YeConnectTerminateIF(in_axisIndex, OPERATION_USB, CHANNEL);
            return ret;
        }

        /// <summary>
        /// コントローラのCMを開き、局アドレスのサーボを軸Indexに接続する。開いたCMは切断時に閉じる。
        /// </summary>
        private unsafe uint SelectCMServo(ushort in_axisIndex, EvlavanServoMP_OPEN_INFO in_mpOpenInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_cmdevType)
        {
            // Stays ERR_CONNECT_FAIL only if no later step assigns a result.
            uint ret = (uint)MAWErrorCode.ERR_CONNECT_FAIL;
            if (m_funcServo.YeConnectInitializeIF(CHANNEL, 0, in_axisIndex, OPERATION_CM) == 0)
            {
                return this.GetConnectErrorCode();
            }
            var openIn = new EvlavanServoCM_MESSAGE_MASTER_OPEN_IN();
            var openOut = new EvlavanServoCM_MESSAGE_MASTER_OPEN_OUT();
            openIn.usDeviceIndex = CHANNEL;
            // The CM id comes from m_nCMIDfromMPE, which SetMpOpenInfoByCMID and
            // GetConnectAxisInfo set, so one of them must run before connecting through a
            // controller.
            openIn.nCMID = (uint)this.m_nCMIDfromMPE;
            // The axis number of the stored axis information is used as the slave address to open.
            openIn.SlaveAddr = in_axisInfo.axis;
            if (m_funcServo.YeConnectCMOpenCommIF(ref openIn, ref openOut) == 0)
            {
                ret = this.GetConnectErrorCode();
            }
            else
            {
                // The opened CM handle and id are registered with m_OpenCmMgr and are not closed
                // here; the CM stays open after this method returns.
                m_OpenCmMgr.OpenCM(in_mpOpenInfo, in_axisInfo, in_cmdevType, (void*)openOut.pHandle, openOut.nCMID);
                EvlavanServoAXIS_INFO found = null;
                // The search uses the low byte of the axis number as station address plus the
                // stored extended address.
                if (!this.DetectCMServo((byte)in_axisInfo.axis, in_axisInfo.exaddr, ref found))
                {
                    ret = this.GetConnectErrorCode();
                }
                else
                {
                    // A detection record is built from the found axis, with the node id set to its
                    // axis number, because select expects a detection record rather than axis
                    // information.
                    var detect = new EvlavanServoDETECT_INFO();
                    detect.axis = found;
                    detect.lNodeID = found.axis;
                    ret = (m_funcServo.YeConnectSelectServoIF(ref detect) != 0) ? 0 : this.GetConnectErrorCode();
                }
            }
            // Terminate runs after a successful initialize whether or not the CM opened or the
            // servo was found.
            m_funcServo.YeConnectTerminateIF(in_axisIndex, OPERATION_CM, CHANNEL);
            return ret;
        }

        /// <summary>
        /// 開いているコントローラで、局アドレスと拡張アドレスが一致するサーボの軸情報を探す
        /// </summary>
        private bool DetectCMServo(byte in_address, ushort in_exaddr, ref EvlavanServoAXIS_INFO out_AxisInfo)
        {
            // Fixed 32-slot arrays for the library to fill, although only one station address is
            // requested.
            EvlavanServoAXIS_INFO[] axisInfo = new EvlavanServoAXIS_INFO[32];
            EvlavanServoAXIS_NAME[] axisName = new EvlavanServoAXIS_NAME[32];
            ushort[] status = new ushort[32];
            ushort nDetect = 0;
            // Asks for exactly one address; a zero return skips the search and gives false.
            if (m_funcServo.YeConnectCMAutoDetectServoIF(1, new byte[] { in_address }, ref axisInfo, ref axisName, ref nDetect, ref status) != 0)
            {
                for (int i = 0; i < nDetect; i++)
                {
                    // Only entries with status 1 count, and the first with the matching extended
                    // address is returned; out_AxisInfo is left unchanged when false is returned.
                    if (status[i] == 1 && axisInfo[i].exaddr == in_exaddr)
                    {
                        out_AxisInfo = axisInfo[i];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// オフラインの軸情報と接続したサーボを比較し、不一致なら知らせる(条件付き一致は確認する)
        /// </summary>
        /// <returns>接続を続ける:true</returns>
        private bool CheckOfflineAxisInfo(ComponentInfo.DeviceTypeNum in_devType, uint in_componentID, ushort in_axisIndex)
        {
            // Suffix appended to the resource keys so USB and controller connections get their own
            // message texts.
            string strType = (in_devType == ComponentInfo.DeviceTypeNum.DEVICE_USB) ? "USB" : "MP";
            ResultNum result = this.CompareAxisInfo(in_devType, in_componentID, in_axisIndex);
            // An exact match continues silently with no message.
            if (result == ResultNum.EQUAL)
            {
                return true;
            }
            // Either conditional result asks Yes/No, and only Yes lets the connection continue.
            if (result == ResultNum.CONDITIONALLY || result == ResultNum.CONDITIONALLY_MPE)
            {
                return m_messageBoxService.ShowMsg(m_resourceService.GetResourceString(RESOURCE_CONNECT, "Online_CompareConditiionally" + strType),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }
            // Any other result shows an error and stops the connection.
            m_messageBoxService.ShowMsg(m_resourceService.GetResourceString(RESOURCE_CONNECT, "Online_CompareNotEqual" + strType),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// 軸Indexを外す(前回の軸Indexは他の構成が使っているかもしれない)
        /// </summary>
        private void ResetAxisIndex(uint in_componentID, List<uint> in_subIds)
        {
            // Clears the component's and every axis's index so none keeps a value that may now
            // belong to another component; fresh ones are assigned afterwards.
            m_componentService.SetComponentAxisIndex(in_componentID, 0);
            foreach (uint subId in in_subIds)
            {
                m_componentService.SetComponentAxisIndex(subId, 0);
            }
        }

        /// <summary>
        /// 構成と全軸の接続状態を設定する。構成(サーボパック)の軸Indexは先頭軸のもの。
        /// </summary>
        private void SetComponentOnline(uint in_componentID, List<uint> in_subIds, bool in_bOnline)
        {
            // With an empty list the component's index is left as it was, but the online flag is
            // still written.
            if (in_subIds.Count > 0)
            {
                // The component's index copies the first axis's index, so it is 0 if that axis
                // failed to get one.
                m_componentService.SetComponentAxisIndex(in_componentID, m_componentService.GetComponentAxisIndex(in_subIds[0]));
            }
            m_componentService.SetComponentIsOnline(in_componentID, in_bOnline);
            foreach (uint subId in in_subIds)
            {
                m_componentService.SetComponentIsOnline(subId, in_bOnline);
            }
        }

        /// <summary>
        /// 空いている(何も登録されていない)軸Index
        /// </summary>
        private ushort GetFreeAxisIndex()
        {
            // Scans from 1 upward and returns the lowest index for which SwIsConnectF7IF reports
            // 0; for example, with 1 and 2 taken it returns 3.
            for (ushort index = 1; index < MAX_AXIS_INDEX; index++)
            {
                if (Module1.SwIsConnectF7IF(index) == 0)
                {
                    return index;
                }
            }
            // 0 means all 255 candidates were taken.
            return 0;
        }

        /// <summary>
        /// 失敗した呼び出しのエラーコード(ライブラリがコードを持たないときは接続失敗)
        /// </summary>
        private uint GetConnectErrorCode()
        {
            // The library's last error is read after a failed call; a zero code is replaced by
            // ERR_CONNECT_FAIL, so callers never get 0 for a failure.
            uint error = 0;
            m_funcServo.YeGetLastErrorIF(ref error);
            return (error != 0) ? error : (uint)MAWErrorCode.ERR_CONNECT_FAIL;
        }

        #endregion

        #region 接続要求イベント

        /// <summary>
        /// 構成の追加・更新、ワークスペースの接続・切断の要求を接続・切断へつなぐ
        /// </summary>
        private void SubscribeConnectEvents()
        {
            // The second Subscribe argument true keeps a strong reference to each handler in
            // Prism, so the subscriptions stay alive until explicitly removed.
            IEventAggregator eventAggregator = m_container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<ApplicationEvents.AddComponentEvents>().Subscribe(this.OnAddComponent, true);
            eventAggregator.GetEvent<ApplicationEvents.ConnectEvents>().Subscribe(this.OnConnect, true);
            eventAggregator.GetEvent<ApplicationEvents.DisConnectEvents>().Subscribe(this.OnDisConnect, true);
            eventAggregator.GetEvent<ApplicationEvents.UpdateComponentEvents>().Subscribe(this.OnUpdateComponent, true);
        }

        /// <summary>
        /// 構成更新: 構成を切断し、連続接続中ならオンライン、それ以外はオフラインで接続し直す
        /// </summary>
        private void OnUpdateComponent(uint in_componentID)
        {
            // The goon-connect flag decides whether the updated component reconnects online or
            // offline.
            bool bOnline = m_componentService.GetComponentIsGoonConnect(in_componentID);
            bool bRetry = false;
            // Disconnect always runs first, and bRetry is not examined afterwards, so a failed
            // reconnect is not retried here.
            this.Disconnect(in_componentID);
            this.Connect(bOnline, in_componentID, false, ref bRetry, true, true);
        }

        /// <summary>
        /// 構成追加: 接続画面の連続接続中に追加された構成はオンライン、それ以外(オフライン選択、
        /// プロジェクト)はオフラインで接続する。接続できなかった構成は削除する(追加元は失敗を返す)。
        /// </summary>
        private void OnAddComponent(uint in_componentID)
        {
            // The goon-connect flag selects online or offline and also controls whether the retry
            // prompt can be answered.
            bool bOnline = m_componentService.GetComponentIsGoonConnect(in_componentID);
            bool bRetry = false;
            uint errCode;
            // Repeats only while the connect fails and bRetry came back true, that is while the
            // user keeps choosing Retry.
            do
            {
                errCode = this.Connect(bOnline, in_componentID, bOnline, ref bRetry, true, true);
            } while (errCode != 0 && bRetry);

            // A component that could not be connected is removed and no AddComponented event is
            // published.
            if (errCode != 0)
            {
                m_componentService.RemoveComponent(in_componentID);
                return;
            }
            // Published only on success, so ErrCode in these arguments is always 0.
            AddComponentedEventArgs args = new AddComponentedEventArgs();
            args.ServoCompornentId = in_componentID;
            args.ErrCode = errCode;
            args.isOnline = bOnline;
            m_container.Resolve<IEventAggregator>().GetEvent<ApplicationEvents.AddComponentedEvents>().Publish(args);
        }

        /// <summary>
        /// 接続: オフラインの構成をサーボに接続し直す。接続できなければオフラインに戻す。
        /// </summary>
        private void OnConnect(uint in_componentID)
        {
            // The connect service gates the request: when CanConnect refuses, nothing is
            // disconnected and no event is published.
            IConnectService connectService = (IConnectService)m_container.Resolve<IFunctionService>();
            if (!connectService.CanConnect(in_componentID))
            {
                return;
            }
            // BeginConnect here is paired with Connected below on every path past the gate.
            connectService.BeginConnect(in_componentID);
            // The component is disconnected from its offline state before connecting online.
            this.Disconnect(in_componentID);

            bool bRetry = false;
            uint errCode;
            do
            {
                // Online attempts repeat while they fail and the user chooses Retry.
                errCode = this.Connect(true, in_componentID, true, ref bRetry, false, false);
            } while (errCode != 0 && bRetry);
            // After a final online failure the component is connected offline again so it stays
            // usable; the result of that offline connect is not checked.
            if (errCode != 0)
            {
                this.Connect(false, in_componentID, false, ref bRetry, false, false);
            }

            connectService.Connected(in_componentID);
            ConnectedEventArgs args = new ConnectedEventArgs();
            args.ServoCompornentId = in_componentID;
            // The published code is the online attempt's result, so subscribers see the failure
            // even though the offline reconnect ran.
            args.ErrCode = errCode;
            m_container.Resolve<IEventAggregator>().GetEvent<ApplicationEvents.ConnectedEvents>().Publish(args);
        }

        /// <summary>
        /// 切断: サーボから切断し、構成はオフラインで続ける
        /// </summary>
        private void OnDisConnect(uint in_componentID)
        {
            // CanDisconnect gates the request; when refused nothing changes and no event is
            // published.
            IConnectService connectService = (IConnectService)m_container.Resolve<IFunctionService>();
            if (!connectService.CanDisconnect(in_componentID))
            {
                return;
            }
            IEventAggregator eventAggregator = m_container.Resolve<IEventAggregator>();
            connectService.BeginDisconnect(in_componentID);
            // BeginDisconnectEvents is published before Disconnect runs, so subscribers are
            // notified while the component is still connected.
            eventAggregator.GetEvent<ApplicationEvents.BeginDisconnectEvents>().Publish(in_componentID);

            ConnectedEventArgs args = new ConnectedEventArgs();
            args.ServoCompornentId = in_componentID;
            // The reported error code is Disconnect's result, not that of the offline reconnect
            // that follows.
            args.ErrCode = this.Disconnect(in_componentID);
            bool bRetry = false;
            // The component is reconnected offline right after disconnecting; that result is
            // ignored.
            this.Connect(false, in_componentID, false, ref bRetry, false, false);

            // Disconnected pairs with BeginDisconnect above and runs before DisConnectedEvents is
            // published.
            connectService.Disconnected(in_componentID);
            eventAggregator.GetEvent<ApplicationEvents.DisConnectedEvents>().Publish(args);
        }

        #endregion

        #region PCネットワーク

        /// <summary>
        /// PCのネットワーク接続の一覧(IFIndex順)
        /// </summary>
        /// <param name="out_AdapterList">out:ネットワーク接続情報</param>
        /// <returns>結果番号</returns>
        public virtual unsafe MAPErrorCode GetNetWorkAdapterList(ref List<CMAP_NetworkAdapterInfo> out_AdapterList)
        {
            // Built locally so out_AdapterList is only replaced when enumeration finishes without
            // a NetworkInformationException.
            List<CMAP_NetworkAdapterInfo> adapterList = new List<CMAP_NetworkAdapterInfo>();
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Adapters without IPv4 support are left out; every other adapter is listed,
                    // including ones marked invalid below.
                    if (!adapter.Supports(NetworkInterfaceComponent.IPv4))
                    {
                        continue;
                    }
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    IPv4InterfaceProperties ipv4 = properties.GetIPv4Properties();
                    CMAP_NetworkAdapterInfo info = new CMAP_NetworkAdapterInfo();
                    // The interface index comes from the IPv4 properties.
                    info.IFIndex = (uint)ipv4.Index;
                    byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
                    // The MAC byte array is pinned so its pointer can be passed to
                    // GetMacAddressByByte.
                    fixed (byte* pMac = mac)
                    {
                        info.MacAddress = this.GetMacAddressByByte(mac.Length, pMac);
                    }
                    info.AdapterName = adapter.Id;
                    info.FriendlyName = adapter.Name;
                    info.Description = adapter.Description;
                    info.IPInfo.IsDHCP = ipv4.IsDhcpEnabled;
                    // Only the first IPv4 unicast address is used; its mask becomes an empty
                    // string when the mask is null.
                    foreach (UnicastIPAddressInformation address in properties.UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            info.IPInfo.IPAddress = this.GetIPAddressByString(address.Address.ToString());
                            info.IPInfo.SubnetMask = (address.IPv4Mask != null) ? this.GetIPAddressByString(address.IPv4Mask.ToString()) : "";
                            break;
                        }
                    }
                    // Only the first IPv4 gateway is taken; without one DefaultGateway is left as
                    // the new object has it.
                    foreach (GatewayIPAddressInformation gateway in properties.GatewayAddresses)
                    {
                        if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            info.IPInfo.DefaultGateway = this.GetIPAddressByString(gateway.Address.ToString());
                            break;
                        }
                    }
                    // 使えるのは、接続されていて(状態不明を含む)IPアドレスを持つ接続
                    info.IPInfo.IsValid = (adapter.OperationalStatus == OperationalStatus.Up || adapter.OperationalStatus == OperationalStatus.Unknown)
                                          && info.IPInfo.IPAddress != "";
                    adapterList.Add(info);
                }
            }
            catch (NetworkInformationException)
            {
                // On enumeration failure the caller's list is left untouched and the
                // adapter-missing code is returned.
                return MAPErrorCode.ERR_NOTHING_NETWORKADPTER;
            }
            // Sort relies on the element type's own comparison.
            adapterList.Sort();
            out_AdapterList = adapterList;
            return MAPErrorCode.NONE;
        }

        /// <summary>
        /// ネットワーク接続のIPを変更する(netsh、管理者権限)。変更が反映されるまで待つ。
        /// </summary>
        /// <param name="in_Adapter">変更後のネットワーク接続情報</param>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode ChangeNetworkAdapterIP(CMAP_NetworkAdapterInfo in_Adapter)
        {
            CMAP_NetworkAdapterIPInfo ipInfo = in_Adapter.IPInfo;
            // The netsh arguments either switch the named connection to DHCP or set a static
            // address, mask and gateway, with the word none when no gateway is given.
            string strArgs = ipInfo.IsDHCP
                ? string.Format("interface ipv4 set address name=\"{0}\" source=dhcp", in_Adapter.FriendlyName)
                : string.Format("interface ipv4 set address name=\"{0}\" static {1} {2} {3}", in_Adapter.FriendlyName,
                                ipInfo.IPAddress, ipInfo.SubnetMask, string.IsNullOrEmpty(ipInfo.DefaultGateway) ? "none" : ipInfo.DefaultGateway);
            ProcessStartInfo startInfo = new ProcessStartInfo("netsh", strArgs);
            // runas with UseShellExecute asks for elevation; declining the prompt raises the
            // Win32Exception caught below.
            startInfo.Verb = "runas";
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    // Waits for netsh to finish, and any non-zero exit code is reported as an
                    // invalid adapter.
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        return MAPErrorCode.ERR_INVALID_NETWORKADPTER;
                    }
                }
            }
            catch (Win32Exception)
            {
                // 管理者権限の確認で取り消された
                return MAPErrorCode.ERR_CANCEL_SETADPTERIP;
            }

            // 反映待ち(DHCPはアドレスが決まるまで分からないので、DHCPになったことだけ確認する)
            for (int nLoop = 0; nLoop < 20; nLoop++)
            {
                CMAP_NetworkAdapterInfo current = null;
                // The short-circuit ensures current is read only after a successful lookup; a DHCP
                // change only needs the DHCP flag, a static change also needs the matching
                // address.
                if (this.GetNetWorkAdapterByMacAddress(in_Adapter.MacAddress, ref current) == MAPErrorCode.NONE
                    && current.IPInfo.IsDHCP == ipInfo.IsDHCP && (ipInfo.IsDHCP || current.IPInfo.IPAddress == ipInfo.IPAddress))
                {
                    return MAPErrorCode.NONE;
                }
                Thread.Sleep(500);
            }
            // Reached when the change did not appear within the polling window, even though netsh
            // exited with 0.
            return MAPErrorCode.ERR_INVALID_NETWORKADPTER;
        }

        /// <summary>
        /// PCネット情報の絶対パス
        /// </summary>
        private string MakePCNetworkInfoPath()
        {
            return this.MakeSettingFilePath(FILE_PCNETWORKINFO);
        }

        /// <summary>
        /// PCネット情報の読込み
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool GetPCNetworkInfoFromXML(string in_strPath, ref PCNetworkInfoData out_PCNetworkInfo)
        {
            // out_PCNetworkInfo is only replaced when the file exists and deserializes; on false
            // it keeps the caller's value.
            PCNetworkInfoData info = ReadXML<PCNetworkInfoData>(in_strPath);
            if (info != null)
            {
                out_PCNetworkInfo = info;
            }
            return info != null;
        }

        /// <summary>
        /// PCネット情報の保存
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool SetPCNetworkInfoFromXML(string in_strPath, PCNetworkInfoData in_PCNetworkInfo)
        {
            // Returns false when the file cannot be created or written; the file is replaced, not
            // merged.
            return WriteXML(in_strPath, in_PCNetworkInfo);
        }

        /// <summary>
        /// Ethernetのポート番号: コントローラのIPアドレス(リモートの場合は中継PCとの組)毎に番号を割り当てる
        /// </summary>
        /// <param name="in_strIPAddress">コントローラのIPアドレス</param>
        /// <param name="in_Client">CPC通信クライアント情報</param>
        /// <param name="out_nPortNo">out:ポート番号(IPアドレスが不正なら変更しない)</param>
        public virtual unsafe void SetEthernetPortInfoCheck(string in_strIPAddress, EvlavanServoCMAP_CpcClient in_Client, ref int out_nPortNo)
        {
            System.Net.IPAddress address;
            // An unparsable address returns early and leaves out_nPortNo as the caller passed it.
            if (!System.Net.IPAddress.TryParse(in_strIPAddress, out address))
            {
                return;
            }
            // The port manager pointer is set once, on the first call after construction or after
            // ReleasePortInfoManager.
            if (this.m_pPortInfoManager == null)
            {
                this.m_pPortInfoManager = (CMAPPortInfoManager*)Module1.il((uint)sizeof(CMAPPortInfoManager));
            }
            // The key is the parsed address's string form, so different spellings of one address
            // share a port number.
            string strKey = address.ToString();
            if (in_Client != null && !string.IsNullOrEmpty(in_Client.ServerIPAddress))
            {
                // For a remote client with a server address the key also carries that server's
                // address and port, so one controller reached through two relays gets two port
                // numbers.
                strKey = string.Format("{0}_{1}:{2}", strKey, in_Client.ServerIPAddress, in_Client.ServerPortNo);
            }
            // A new key increments the shared counter and takes its new value; a repeated key
            // returns its stored number, so two distinct keys get consecutive numbers.
            if (!this.m_dicEthernetPortNo.ContainsKey(strKey))
            {
                this.m_pPortInfoManager->nPortCount++;
                this.m_dicEthernetPortNo[strKey] = this.m_pPortInfoManager->nPortCount;
            }
            out_nPortNo = this.m_dicEthernetPortNo[strKey];
        }

        /// <summary>
        /// ポート情報の解放
        /// </summary>
        private unsafe void ReleasePortInfoManager()
        {
            // The pointer is set to null after release so the next SetEthernetPortInfoCheck sets
            // it again.
            if (this.m_pPortInfoManager != null)
            {
                Module1.delete(this.m_pPortInfoManager, (uint)sizeof(CMAPPortInfoManager));
                this.m_pPortInfoManager = null;
            }
            // Clearing the dictionary means every address gets a new number on its next request.
            this.m_dicEthernetPortNo.Clear();
        }

        /// <summary>
        /// 通信プラットフォームを起動して表示する(PC側の通信設定に失敗したとき)
        /// </summary>
        public virtual void DisplayComminucationPlatform()
        {
            // The start result is ignored; the platform display is requested whether or not
            // start-up finished in time.
            this.StartUpComminucationPlatform(PLATFORM_TIMEOUT);
            Module1.CmPlatformDisplay();
        }

        #endregion

        #region 通信設定・調査結果

        /// <summary>
        /// 前回の通信設定(デバイス種別毎)
        /// </summary>
        /// <returns>通信設定、なければnull</returns>
        public virtual ComponentInfo GetComSettingInfo(ComponentInfo.DeviceTypeNum in_deviceType, ComponentInfo.CMDeviceTypeNum in_cmDeviceType)
        {
            // Returns null when the file is missing or unreadable, or when no entry matches both
            // device types.
            ComSettingInfo settings = ReadXML<ComSettingInfo>(this.MakeSettingFilePath(FILE_COMSETTINGINFO));
            if (settings != null && settings.Component != null)
            {
                foreach (ComponentInfo info in settings.Component)
                {
                    if (info.DeviceType == in_deviceType && info.CMDeviceType == in_cmDeviceType)
                    {
                        // The first entry matching both types is returned as a clone, so callers
                        // can change it without changing the loaded settings.
                        return (ComponentInfo)info.Clone();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 通信設定の保存(同じデバイス種別の設定を置き換える)
        /// </summary>
        public virtual void SetComSettingInfo(ComponentInfo in_info)
        {
            string strPath = this.MakeSettingFilePath(FILE_COMSETTINGINFO);
            // Read-modify-write: a missing or unreadable file starts a new empty settings object.
            ComSettingInfo settings = ReadXML<ComSettingInfo>(strPath) ?? new ComSettingInfo();
            if (settings.Component == null)
            {
                settings.Component = new List<ComponentInfo>();
            }
            // Every entry with the same device type pair is removed before the clone is added, so
            // at most one entry per pair remains.
            settings.Component.RemoveAll(info => info.DeviceType == in_info.DeviceType && info.CMDeviceType == in_info.CMDeviceType);
            settings.Component.Add((ComponentInfo)in_info.Clone());
            // The write result is ignored, so a failed save is not reported.
            WriteXML(strPath, settings);
        }

        /// <summary>
        /// 調査結果(USB)の設定。nullなら調査結果を破棄する。
        /// </summary>
        public virtual void SetUSBDetectInfo(EvlavanServoDETECT_INFO[] in_DetectInfo, ushort[] in_SearchStatus)
        {
            // Either array being null clears only the in-memory results; the saved file stays as
            // it was.
            if (in_DetectInfo == null || in_SearchStatus == null)
            {
                this.ClearDetectInfo();
                return;
            }
            ConnectDetectInfo detectInfo = new ConnectDetectInfo();
            detectInfo.devType = ComponentInfo.DeviceTypeNum.DEVICE_USB;
            detectInfo.USBDetectInfo = new List<ConnectUSBDetectInfo>();
            for (int i = 0; i < in_DetectInfo.Length; i++)
            {
                ConnectUSBDetectInfo usbInfo = new ConnectUSBDetectInfo();
                // A status array shorter than the detection array pads missing statuses with 0.
                this.SetOneUSBDetectInfo(ref usbInfo, in_DetectInfo[i], (i < in_SearchStatus.Length) ? in_SearchStatus[i] : (ushort)0);
                detectInfo.USBDetectInfo.Add(usbInfo);
            }
            // Both the memory fields and the XML file are replaced by these USB results.
            this.SetDetectInfo(detectInfo);
        }

        /// <summary>
        /// 調査結果(USB)の取得
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool GetUSBDetectInfo(ref EvlavanServoDETECT_INFO[] out_DetectInfo, ref ushort[] out_SearchStatus)
        {
            // Reads from memory and returns false when no USB results are held, for example after
            // controller results were set.
            return this.GetUSBDetectInfo(this.m_USBDetectInfo, ref out_DetectInfo, ref out_SearchStatus);
        }

        /// <summary>
        /// 前回の調査結果(USB)の取得（XMLから）
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool GetUSBDetectInfoFromXML(ref EvlavanServoDETECT_INFO[] out_DetectInfo, ref ushort[] out_SearchStatus)
        {
            ConnectDetectInfo detectInfo = new ConnectDetectInfo();
            // Short-circuits to false when the file is missing, unreadable or holds no USB list.
            return this.GetDetectInfoFromXML(ref detectInfo) && detectInfo.USBDetectInfo != null
                && this.GetUSBDetectInfo(detectInfo.USBDetectInfo.ToArray(), ref out_DetectInfo, ref out_SearchStatus);
        }

        /// <summary>
        /// Rebuilds parallel output arrays of the same length as the stored entries, one detection
        /// record and status per entry.
        /// </summary>
        private bool GetUSBDetectInfo(ConnectUSBDetectInfo[] in_USBDetectInfo, ref EvlavanServoDETECT_INFO[] out_DetectInfo, ref ushort[] out_SearchStatus)
        {
            if (in_USBDetectInfo == null)
            {
                return false;
            }
            out_DetectInfo = new EvlavanServoDETECT_INFO[in_USBDetectInfo.Length];
            out_SearchStatus = new ushort[in_USBDetectInfo.Length];
            for (int i = 0; i < in_USBDetectInfo.Length; i++)
            {
                out_DetectInfo[i] = new EvlavanServoDETECT_INFO();
                this.GetOneUSBDetectInfo(in_USBDetectInfo[i], ref out_DetectInfo[i], ref out_SearchStatus[i]);
            }
            return true;
        }

        /// <summary>
        /// 調査結果(コントローラ)の設定。軸情報がnullなら調査結果を破棄する。
        /// </summary>
        public virtual void SetMPDetectInfo(EvlavanServoMP_OPEN_INFO[] in_MPOpeninfo, EvlavanServoAXIS_INFO[] in_MpAxisinfo, EvlavanServoAXIS_NAME[] in_MpAxisName,
                                            string[] in_StationComment, ushort[] in_SearchStatus, ComponentInfo.CMDeviceTypeNum in_cmDeviceType, EvlavanServoCMAP_CpcClient in_Client = null)
        {
            // Any of these four arrays being null clears the in-memory results only; they are
            // indexed together, so each must be at least as long as the axis array.
            if (in_MpAxisinfo == null || in_MpAxisName == null || in_StationComment == null || in_SearchStatus == null)
            {
                this.ClearDetectInfo();
                return;
            }
            ConnectDetectInfo detectInfo = new ConnectDetectInfo();
            detectInfo.devType = ComponentInfo.DeviceTypeNum.DEVICE_MP;
            detectInfo.cmdevType = in_cmDeviceType;
            // The relay client is cloned so later changes by the caller do not alter the stored
            // results.
            detectInfo.MPClientInfo = (in_Client != null) ? (EvlavanServoCMAP_CpcClient)in_Client.Clone() : null;
            detectInfo.MPDetectInfo = new List<ConnectMPDetectInfo>();
            detectInfo.MPOpenInfo = new List<EvlavanServoMP_OPEN_INFO>();
            for (int i = 0; i < in_MpAxisinfo.Length; i++)
            {
                ConnectMPDetectInfo mpInfo = new ConnectMPDetectInfo();
                // A null station comment is stored as an empty string.
                this.SetOneMPDetectInfo(ref mpInfo, in_MpAxisinfo[i], in_MpAxisName[i], in_StationComment[i] ?? "", in_SearchStatus[i]);
                detectInfo.MPDetectInfo.Add(mpInfo);
                EvlavanServoMP_OPEN_INFO openInfo = new EvlavanServoMP_OPEN_INFO();
                // Open information may be null or shorter than the axis array; missing entries
                // pass null to CopyMP_OPEN_INFO.
                this.CopyMP_OPEN_INFO(ref openInfo, (in_MPOpeninfo != null && i < in_MPOpeninfo.Length) ? in_MPOpeninfo[i] : null);
                detectInfo.MPOpenInfo.Add(openInfo);
            }
            // One open-information entry is added per axis, which keeps the two lists equal in
            // length when they are turned into arrays.
            this.SetDetectInfo(detectInfo);
        }

        /// <summary>
        /// 調査結果(コントローラ)の取得
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool GetMPDetectInfo(ref EvlavanServoMP_OPEN_INFO[] out_MPOpeninfo, ref EvlavanServoAXIS_INFO[] out_MpAxisinfo, ref EvlavanServoAXIS_NAME[] out_MpAxisName,
                                            ref string[] out_StationComment, ref ushort[] out_SearchStatus)
        {
            // False when no controller results are held in memory; the output arrays are then left
            // unchanged.
            if (this.m_MPDetectInfo == null)
            {
                return false;
            }
            int nCount = this.m_MPDetectInfo.Length;
            out_MPOpeninfo = new EvlavanServoMP_OPEN_INFO[nCount];
            out_MpAxisinfo = new EvlavanServoAXIS_INFO[nCount];
            out_MpAxisName = new EvlavanServoAXIS_NAME[nCount];
            out_StationComment = new string[nCount];
            out_SearchStatus = new ushort[nCount];
            for (int i = 0; i < nCount; i++)
            {
                out_MpAxisinfo[i] = new EvlavanServoAXIS_INFO();
                out_MpAxisName[i] = new EvlavanServoAXIS_NAME();
                this.GetOneMPDetectInfo(this.m_MPDetectInfo[i], ref out_MpAxisinfo[i], ref out_MpAxisName[i], ref out_StationComment[i], ref out_SearchStatus[i]);
                out_MPOpeninfo[i] = new EvlavanServoMP_OPEN_INFO();
                // Indexes m_MPOpeninfo with the same index, relying on SetMPDetectInfo having
                // stored one open-information entry per axis.
                this.CopyMP_OPEN_INFO(ref out_MPOpeninfo[i], this.m_MPOpeninfo[i]);
            }
            return true;
        }

        /// <summary>
        /// 保存した調査結果からコントローラの分を削除する(PC側のネットワークを変えたとき)
        /// </summary>
        public virtual void DeleteMPDetectInfoFromXML()
        {
            ConnectDetectInfo detectInfo = new ConnectDetectInfo();
            // The file is only overwritten when the saved results are for a controller; USB
            // results and the in-memory fields are left alone.
            if (this.GetDetectInfoFromXML(ref detectInfo) && detectInfo.devType == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                // An empty results object is written rather than the file being deleted.
                WriteXML(this.MakeSettingFilePath(FILE_DETECTINFO), new ConnectDetectInfo());
            }
        }

        /// <summary>
        /// 調査結果の読込み（XMLから）
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool GetDetectInfoFromXML(ref ConnectDetectInfo out_DetectInfo)
        {
            // On a missing or unreadable file the caller's object is left unchanged and false is
            // returned.
            ConnectDetectInfo detectInfo = ReadXML<ConnectDetectInfo>(this.MakeSettingFilePath(FILE_DETECTINFO));
            if (detectInfo != null)
            {
                out_DetectInfo = detectInfo;
            }
            return detectInfo != null;
        }

        /// <summary>
        /// 調査結果をメモリに持ち、XMLに保存する
        /// </summary>
        private void SetDetectInfo(ConnectDetectInfo in_DetectInfo)
        {
            // All five memory fields are replaced together so the device type always describes the
            // held lists.
            this.m_devType = in_DetectInfo.devType;
            this.m_cmdevType = in_DetectInfo.cmdevType;
            // Each list becomes an array, or null when absent, so the getters can test for null.
            this.m_USBDetectInfo = (in_DetectInfo.USBDetectInfo != null) ? in_DetectInfo.USBDetectInfo.ToArray() : null;
            this.m_MPDetectInfo = (in_DetectInfo.MPDetectInfo != null) ? in_DetectInfo.MPDetectInfo.ToArray() : null;
            this.m_MPOpeninfo = (in_DetectInfo.MPOpenInfo != null) ? in_DetectInfo.MPOpenInfo.ToArray() : null;
            // The XML write result is ignored; memory is updated even if the file cannot be
            // written.
            WriteXML(this.MakeSettingFilePath(FILE_DETECTINFO), in_DetectInfo);
        }

        /// <summary>
        /// メモリ上の調査結果を破棄する(保存した調査結果は残す)
        /// </summary>
        private void ClearDetectInfo()
        {
            // Resets the device types to DEVICE_NONE and drops every array; the XML file is not
            // touched.
            this.m_devType = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
            this.m_cmdevType = ComponentInfo.CMDeviceTypeNum.DEVICE_NONE;
            this.m_USBDetectInfo = null;
            this.m_MPDetectInfo = null;
            this.m_MPOpeninfo = null;
        }

        #endregion

        #region 軸情報(MPE720対応接続)

        /// <summary>
        /// CM IDでコントローラと通信する接続情報
        /// </summary>
        /// <param name="out_MPOpenInfo">接続情報(CPU番号=CM ID)</param>
        /// <param name="in_nCMID">CM ID</param>
        /// <param name="out_bpCode">out:パネル指定コード(CM ID経由はなし:0)</param>
        /// <param name="in_bOnline">オンライン(CM ID経由では接続情報は同じ)</param>
        public virtual void SetMpOpenInfoByCMID(ref EvlavanServoMP_OPEN_INFO out_MPOpenInfo, int in_nCMID, ref ushort out_bpCode, bool in_bOnline)
        {
            // Stored for the next CM open in SelectCMServo.
            this.m_nCMIDfromMPE = in_nCMID;
            // A null reference gets a new object so the fields below can be written.
            if (out_MPOpenInfo == null)
            {
                out_MPOpenInfo = new EvlavanServoMP_OPEN_INFO();
            }
            // The CPU number carries the CM id; unit number, timeout of 10,000 ms and type are
            // fixed values for this route.
            out_MPOpenInfo.nCpuNo = in_nCMID;
            out_MPOpenInfo.nUnitNo = 1;
            out_MPOpenInfo.nTimeOut = 10 * 1000;
            out_MPOpenInfo.ulType = 1;
            // No panel code applies on this route, so it is always 0.
            out_bpCode = 0;
        }

        /// <summary>
        /// 軸情報の取得: 接続中の構成ならその軸、それ以外はCM IDのコントローラから読む
        /// </summary>
        /// <returns>0:正常、以外:エラーコード</returns>
        public virtual uint GetConnectAxisInfo(int in_nCMID, uint in_componentID, EvlavanServoMP_OPEN_INFO in_MPOpenInfo, ref EvlavanServoAXIS_INFO out_AxisInfo)
        {
            // A known, connected component is read directly through its stored axis index without
            // opening anything.
            if (m_componentService.GetComponent(in_componentID) != null && this.IsConnect(in_componentID))
            {
                ushort axisIndex = (ushort)m_componentService.GetComponentAxisIndex(in_componentID);
                // A non-zero read result means success and gives 0.
                return (m_funcServo.YeGetConnectAxisInfoIF(axisIndex, ref out_AxisInfo) != 0) ? 0 : this.GetConnectErrorCode();
            }
            // Otherwise the CM id is stored and the axis is read before connecting, using the CM
            // device type from the last detection results.
            this.m_nCMIDfromMPE = in_nCMID;
            return this.GetPreConnectAxisInfo(this.m_cmdevType, in_MPOpenInfo, ref out_AxisInfo);
        }

        /// <summary>
        /// 接続前の軸情報: 接続情報でコントローラを開き、局アドレス・拡張アドレスのサーボを読む
        /// </summary>
        /// <returns>0:正常、以外:エラーコード</returns>
        public virtual uint GetPreConnectAxisInfo(ComponentInfo.CMDeviceTypeNum in_cmDeviceType, EvlavanServoMP_OPEN_INFO in_MPOpenInfo, ref EvlavanServoAXIS_INFO out_AxisInfo)
        {
            // Axis index 1 is used for this temporary initialize and the matching terminate at the
            // end.
            if (m_funcServo.YeConnectInitializeIF(CHANNEL, 0, 1, OPERATION_CM) == 0)
            {
                return this.GetConnectErrorCode();
            }
            uint ret;
            EvlavanServoMP_MESSAGE_MASTER_OPEN_IN masterIn = new EvlavanServoMP_MESSAGE_MASTER_OPEN_IN();
            EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT masterOut = new EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT();
            // Opens as master with exactly one slave, the axis number from the open information.
            masterIn.MasterType = (uint)in_MPOpenInfo.nMasterType;
            masterIn.bOpenMode = 1;
            masterIn.nSlaves = 1;
            masterIn.pSlaveAdrs[0] = (byte)in_MPOpenInfo.nAxisNo;
            masterIn.MpOpenInfo = in_MPOpenInfo;
            if (m_funcServo.YeConnectCMOpenCommByOpenInfoIF(CHANNEL, masterIn, ref masterOut) == 0)
            {
                ret = this.GetConnectErrorCode();
            }
            else
            {
                EvlavanServoAXIS_INFO found = null;
                // The extended address to match comes from the caller's axis information, or 0
                // when none was passed.
                ushort exaddr = (out_AxisInfo != null) ? out_AxisInfo.exaddr : (ushort)0;
                // A found servo gives 0; otherwise the library's last error is returned.
                ret = this.DetectCMServo((byte)in_MPOpenInfo.nAxisNo, exaddr, ref found) ? 0 : this.GetConnectErrorCode();
                if (ret == 0)
                {
                    // out_AxisInfo is only replaced when the servo was found.
                    out_AxisInfo = found;
                }
                // Communication is closed only on the branch where it was opened; terminate
                // follows on every path after a successful initialize.
                m_funcServo.YeConnectCMCloseCommIF(CHANNEL);
            }
            m_funcServo.YeConnectTerminateIF(1, OPERATION_CM, CHANNEL);
            return ret;
        }

        #endregion

        #region XML

        /// <summary>
        /// 設定ファイルの絶対パス(データフォルダ直下)
        /// </summary>
        private string MakeSettingFilePath(string in_strFileName)
        {
            // A null temp folder path gives just the file name, which then resolves against the
            // current directory.
            return Path.Combine(m_applicationInfoService.GetTempFolderPath() ?? string.Empty, in_strFileName);
        }

        /// <summary>
        /// XMLファイルの読込み(ファイルがない・読めないときはnull)
        /// </summary>
        private static T ReadXML<T>(string in_strPath) where T : class
        {
            // A missing file gives null without an exception.
            if (!File.Exists(in_strPath))
            {
                return null;
            }
            try
            {
                using (FileStream stream = new FileStream(in_strPath, FileMode.Open, FileAccess.Read))
                {
                    // XmlSerializer reports malformed or mismatching content as
                    // InvalidOperationException, which the filter below turns into null.
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                // Only I/O, content and access errors give null; other exceptions propagate to the
                // caller.
                return null;
            }
        }

        /// <summary>
        /// XMLファイルの書込み
        /// </summary>
        private static bool WriteXML<T>(string in_strPath, T in_data)
        {
            try
            {
                // FileMode.Create truncates an existing file, so the whole content is replaced.
                using (FileStream stream = new FileStream(in_strPath, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, in_data);
                }
                // True only after serialization finished and the stream was closed.
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // I/O and access errors give false; other exceptions, including serialization
                // failures, propagate.
                return false;
            }
        }

        #endregion
    }
}
