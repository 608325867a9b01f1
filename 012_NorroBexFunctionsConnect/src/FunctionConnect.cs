/*
 * Manages the PC's connections to servo devices reached over USB, MP controllers, PLC circuits,
 * PCI boards, Ethernet converters or slot-scan results saved to a path, and the PC network adapter
 * settings those connections use. Each search method initializes the servo API through
 * m_funcServo, runs a scan, terminates the API and unpacks the scan result into parallel caller
 * arrays of axis info, axis name, station comment, open info and search status, which must stay
 * index-aligned. Connect dispatches to an online or offline connection, and Disconnect closes
 * per-axis links and then releases the USB mutex or MP ownership kept for the component. PC-side
 * IP handling keeps m_PCNetworkInfo, persisted to an XML file, plus m_PCNetworkBackup, which
 * ApplyPCSideIP fills and BackupPCSideIP restores from. CompareServoInfo decides whether stored
 * and live servo data match, and switches to a separate MPE rule set when the application runs in
 * MPE_RPC mode.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Generic;


namespace NorroBex.Functions.Connect
{
    public partial class FunctionConnect : IFunctionConnect
    {
        /// <summary>
        /// Servo API wrapper behind every Ye* call here. Each search pairs YeConnectInitializeIF,
        /// whose arguments are (channel, CPU, axis, operation) as the named locals in SearchUSB
        /// show, with a YeConnectTerminateIF whose arguments come in the order (axis, operation,
        /// channel) and carry the same axis, operation and channel values.
        /// </summary>
        private IFunctionServo m_funcServo;
        /// <summary>
        /// Source of per-component data: Disconnect and CompareAxisInfo read device type, axis
        /// index, MP open info and stored axis info from it, and Disconnect writes the component's
        /// online flag back through it.
        /// </summary>
        private IComponentService m_componentService;
        private IApplicationInfoService m_applicationInfoService;
        /// <summary>
        /// Supplies the localized servo names written over a scanned name when the slot-scan state
        /// of that entry is not the one value the switch statements accept.
        /// </summary>
        private IResourceService m_resourceService;
        private IMessageBoxService m_messageBoxService;
        private IFunctionProject m_funcProject;
        private IProductInfoService m_productInfoService;
        /// <summary>
        /// Kept so that CompareServoInfo can resolve IInterprocessComService on each call and
        /// choose the MPE rule set from the execution mode current at that moment.
        /// </summary>
        private IUnityContainer m_container;
        /// <summary>
        /// Handles MP (CM) connection bookkeeping: Disconnect closes and releases ownership through
        /// it, and IsInUseConnection asks it about MP devices. It is built with the same exclusive
        /// control service instance that this class uses for USB.
        /// </summary>
        OpenCMmgr m_OpenCmMgr;
        int m_nCMIDfromMPE = 0;
        /// <summary>
        /// Used for USB exclusivity: GetIdString turns an axis info into the key of
        /// m_dicUSBMutexInfoForConnection, and IsInUse answers whether a USB device is taken when
        /// this object holds no mutex entry for it.
        /// </summary>
        private IExclusiveControlService m_exclusiveControlService;

        /// <summary>
        /// 調査結果(USB)
        /// </summary>
        ConnectUSBDetectInfo[] m_USBDetectInfo;
        /// <summary>
        /// 調査結果(MP)
        /// </summary>
        ConnectMPDetectInfo[] m_MPDetectInfo;
        /// <summary>
        /// 調査時の接続情報
        /// </summary>
        EvlavanServoMP_OPEN_INFO[] m_MPOpeninfo;
        /// <summary>
        /// 取得したデバイスの種類
        /// </summary>
        ComponentInfo.DeviceTypeNum m_devType;
        /// <summary>
        /// 取得したデバイスの種類(CM通信)
        /// </summary>
        ComponentInfo.CMDeviceTypeNum m_cmdevType;
        /// <summary>
        /// PCネット情報の絶対パス
        /// </summary>
        string m_PCNetworkInfoPath;
        /// <summary>
        /// PCネット情報
        /// </summary>
        PCNetworkInfoData m_PCNetworkInfo;
        /// <summary>
        /// （PCSIDE IPを変更する時に）以前のネット情報
        /// </summary>
        CMAP_NetworkAdapterInfo m_PCNetworkBackup;
        /// <summary>
        /// PCSIDE IPを変更する時にUSB認識をブロックするハンドル
        /// </summary>
        IntPtr m_pUSBRegistHandle;
        /// <summary>
        /// USBの排他用ミューテックス
        /// </summary>
        Dictionary<string, Mutex> m_dicUSBMutexInfoForConnection;

        /// <summary>
        /// Raw unmanaged pointer kept across calls, which is why the declaration needs the unsafe
        /// modifier and the project needs unsafe compilation enabled.
        /// </summary>
        unsafe CMAPPortInfoManager* m_pPortInfoManager;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FunctionConnect(IUnityContainer container, IComponentService componentService, IFunctionServo funcServo, IApplicationInfoService applicationInfoService, IResourceService resourceService, IMessageBoxService messageBoxService, IFunctionProject funcProject)
        {
            // All service fields are stored before the network reconciliation further down,
            // because SetPCNetwork, called from that code, reads m_PCNetworkInfo and
            // m_PCNetworkInfoPath.
            m_componentService = componentService;

            // Resolved ahead of the next line because OpenCMmgr takes this service as its
            // constructor argument; swapping the two lines would hand the manager null.
            this.m_exclusiveControlService = container.Resolve<IExclusiveControlService>();
            this.m_OpenCmMgr = new OpenCMmgr(this.m_exclusiveControlService);
            this.m_funcServo = funcServo;
            this.m_applicationInfoService = applicationInfoService;
            this.m_resourceService = resourceService;
            this.m_messageBoxService = messageBoxService;
            this.m_funcProject = funcProject;
            // Product info and exclusive control come from the container rather than from
            // constructor parameters, so the container must already have them registered when this
            // class is built.
            this.m_productInfoService = container.Resolve<IProductInfoService>();
            this.m_container = container;

            // Cached detection results start empty. Device type fields start at the enum's zero
            // value, which GetDeviceType returns for as long as they keep it.
            this.m_USBDetectInfo = null;
            this.m_MPDetectInfo = null;
            this.m_MPOpeninfo = null;
            this.m_devType = 0;
            this.m_cmdevType = 0;

            // Starts empty; entries are keyed by the exclusive-control id string of a USB axis,
            // and Disconnect disposes and removes the entry for the component it closes.
            this.m_dicUSBMutexInfoForConnection = new Dictionary<string, Mutex>();

            // A fresh settings object is created first so that GetPCNetworkInfoFromXML fills an
            // existing instance by ref from the file at the path built on the next line.
            this.m_PCNetworkInfo = new PCNetworkInfoData();
            this.m_PCNetworkInfoPath = this.MakePCNetworkInfoPath();
            this.GetPCNetworkInfoFromXML(this.m_PCNetworkInfoPath, ref this.m_PCNetworkInfo);
            // Live adapters are listed so the saved selection can be checked against what the PC
            // has now.
            List<CMAP_NetworkAdapterInfo> out_AdapterList = new List<CMAP_NetworkAdapterInfo>();
            // Reconciliation runs only when the adapter query returns NONE and a list; otherwise
            // the settings stay exactly as they were read from XML.
            if (MAPErrorCode.NONE == this.GetNetWorkAdapterList(ref out_AdapterList) && out_AdapterList != null)
            {
                bool isFound = false;
                foreach (var adapter in out_AdapterList)
                {
                    // An adapter counts only when its IP info is valid and its MAC equals the
                    // saved temporary MAC; the loop stops at the first such adapter.
                    if (adapter.IPInfo.IsValid == true && adapter.MacAddress.Equals(this.m_PCNetworkInfo.temporary.MacAddress))
                    {
                        // With autoip set, both target and temporary take the live adapter's
                        // current settings; without it, only target is refreshed and the saved
                        // temporary settings the user chose are kept.
                        if (this.m_PCNetworkInfo.autoip == true)
                        {
                            this.m_PCNetworkInfo.target = adapter.Clone();
                            this.m_PCNetworkInfo.temporary = adapter.Clone();
                        }
                        else
                        {
                            this.m_PCNetworkInfo.target = adapter.Clone();
                        }
                        isFound = true;
                        break;
                    }
                }
                // No live adapter matched the saved MAC, so the saved selection is dropped and
                // replaced by a blank settings object.
                if (isFound == false)
                {
                    this.m_PCNetworkInfo = new PCNetworkInfoData();
                    foreach (var adapter in out_AdapterList)
                    {
                        // Takes the first adapter with a MAC and a valid IP, copies it into both
                        // target and temporary, and stores it through SetPCNetwork, which also
                        // rewrites the XML file. If no adapter qualifies, m_PCNetworkInfo stays
                        // the blank object made just above.
                        if (!string.IsNullOrEmpty(adapter.MacAddress) && adapter.IPInfo.IsValid == true)
                        {
                            var newadapter = new PCNetworkInfoData();
                            newadapter.target = adapter.Clone();
                            newadapter.temporary = adapter.Clone();
                            this.SetPCNetwork(newadapter);
                            break;
                        }
                    }
                }
            }
            // Until ApplyPCSideIP stores a backup, this blank object is what BackupPCSideIP and
            // GetPCNetworkBackup work from.
            this.m_PCNetworkBackup = new CMAP_NetworkAdapterInfo();

            // Called last, once every field above has been set.
            this.SubscribeConnectEvents();
        }

        #region IFunctionConnectメンバ

        /// <summary>
        /// 接続
        /// </summary>
        /// <param name="in_bOnline">オンラインフラグ</param>
        /// <param name="in_componentID">構成ID</param>
        /// <param name="bCheckRetry">リトライ有無</param>
        /// <param name="out_bRetry">out: リトライ有無</param>
        /// <param name="bSupportCheck">MECHATROLINK-III(MPE720対応接続) : CPU / ACF ロジカル対応コンポーネントチェック(LINEAR系対応)有無</param>
        /// <param name="bAddNewConnect"></param>
        /// <returns>結果番号</returns>
        public virtual uint Connect(
                            [MarshalAs(UnmanagedType.U1)] bool in_bOnline,
                            uint in_componentID,
                            [MarshalAs(UnmanagedType.U1)] bool bCheckRetry,
                            ref bool out_bRetry,
                            [MarshalAs(UnmanagedType.U1)] bool bSupportCheck,
                            [MarshalAs(UnmanagedType.U1)]bool bAddNewConnect)
        {
            // Compared against a named constant; any in_bOnline equal to true takes the online
            // path.
            const bool blonline = true;
            // Cleared first, so the offline path, which never touches it, always reports false.
            out_bRetry = false;
            if (in_bOnline == blonline)
            {
                // The online path passes a literal true, the retry flag and bAddNewConnect;
                // bSupportCheck is not forwarded to it.
                return ConnectOnline(true, in_componentID, bCheckRetry, ref out_bRetry, bAddNewConnect);
            }
            else
            {
                // The offline path receives in_bOnline, which is false here, together with
                // bSupportCheck; the retry and new-connection flags do not reach it.
                return ConnectOffline(in_bOnline, in_componentID, bSupportCheck);
            }
        }

        /// <summary>
        /// 切断
        /// </summary>
        /// <param name="in_componentID">構成ID</param>
        /// <returns>結果番号</returns>

        public virtual uint Disconnect(uint in_componentID)
        {
            EvlavanServoAXIS_INFO out_axisinfo = null;

            // Device type, CM device type and MP open info are read once from the parent component
            // and used for every sub component in the loop below.
            var in_mpOpenInfo = this.m_componentService.GetComponentMpOpenInfo(in_componentID);
            var in_devType = this.m_componentService.GetComponentDeviceType(in_componentID);

            var in_cmdevType = m_componentService.GetComponentCMDeviceType(in_componentID);

            uint ret = 0;
            out_axisinfo = null;
            // Each sub component is one axis. SwDisConnectF7IF runs for every axis whatever the
            // device type, and only MP and USB axes add further work.
            foreach (uint subId in m_componentService.GetComponentList(in_componentID))
            {
                UInt16 in_axisindex = (ushort)m_componentService.GetComponentAxisIndex(subId);
                Module1.SwDisConnectF7IF(in_axisindex);

                // MP axes are closed one by one through the manager, and the first axis info seen
                // is kept for the ownership release after the loop.
                if (in_devType == ComponentInfo.DeviceTypeNum.DEVICE_MP)
                {
                    EvlavanServoAXIS_INFO in_axisinfo;
                    in_axisinfo = m_componentService.GetComponentComponentInfo(subId).MDLConInfo.AxisInfo;
                    if(out_axisinfo == null)
                        out_axisinfo = in_axisinfo;
                    m_OpenCmMgr.CloseCM(in_mpOpenInfo, in_axisinfo, in_cmdevType);
                }
                else if (in_devType == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                {
                    // USB axes need no per-axis close here; only the first axis info is kept,
                    // because it provides the mutex key after the loop.
                    if (out_axisinfo == null)
                        out_axisinfo = m_componentService.GetComponentComponentInfo(subId).MDLConInfo.AxisInfo;
                }
                // The offline check below reads the parent's flag, and it still holds its state at
                // entry because SetComponentIsOnline(false) runs only after the loop. Moving that
                // call above the loop would send every component down the dummy-node release path.
                var temp = this.m_componentService.GetComponentAxisInfo(subId);
                //オフライン構成のとき
                if (m_componentService.GetComponentIsOnline(in_componentID) == false)
                {
                    //ダミーノード登録を解除する
                    m_funcServo.YeConnectReleaseDummyIF((UInt16)m_componentService.GetComponentAxisIndex(subId));
                }



            }
            // Marked offline for every device type, including types with no branch in the loop.
            m_componentService.SetComponentIsOnline(in_componentID, false);
            // out_axisinfo is set only in the MP and USB branches, so it stays null when there are
            // no sub components or the type is neither, and then nothing is released.
            if (out_axisinfo != null)
            {
                if (in_devType == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                {
                    // Only the first axis's key is released, so a USB component holds at most one
                    // mutex entry in the dictionary.
                    string idstr = m_exclusiveControlService.GetIdString(ExclusiveControlType.USB, out_axisinfo);
                    if (m_dicUSBMutexInfoForConnection.ContainsKey(idstr))
                    {
                        Mutex targetMutex = m_dicUSBMutexInfoForConnection[idstr];
                        if (targetMutex != null)
                        {
                            // Disposing the Mutex object frees its handle; the entry is then
                            // removed so IsInUseConnection falls back to asking the exclusive
                            // control service about this device.
                            targetMutex.Dispose();
                        }
                        m_dicUSBMutexInfoForConnection[idstr] = null;
                        m_dicUSBMutexInfoForConnection.Remove(idstr);
                    }
                }
                else
                {
                    // Reached only for MP, since that is the one other branch that sets
                    // out_axisinfo; ownership is released once per component, after all of its
                    // axes are closed.
                    this.m_OpenCmMgr.ReleaseOwnershipConnection(in_mpOpenInfo,out_axisinfo, in_cmdevType);
                }
            }

            // ret is never changed from 0, so the method reports 0 on every path that returns.
            return ret;
        }

        /// <summary>
        /// オープンチェック
        /// </summary>
        /// <param name="in_componentID">構成ID</param>
        /// <returns>接続(true:接続, false:切断)</returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool IsConnect(uint in_componentID)
        {
            bool out_bIsConnect = false;
            // Only the component's own axis index is checked, and the result reflects whatever
            // state the F7 interface holds for that index.
            UInt16 in_axisindex = (ushort)m_componentService.GetComponentAxisIndex(in_componentID);

            // Any nonzero result from SwIsConnectF7IF counts as connected.
            if (Module1.SwIsConnectF7IF(in_axisindex) == 0)
            {
                out_bIsConnect = false;
            }
            else
            {
                out_bIsConnect = true;
            }
            return out_bIsConnect;
        }

        /// <summary>
        /// オートサーチデバイス(接続先：USB[全ノード])
        /// </summary>
        /// <param name="aryDetectInfo">out: 調査結果内容</param>
        /// <param name="aryUSBSerchStatus">調査状態</param>
        /// <returns>結果番号</returns>
        public virtual uint SearchUSB(ref EvlavanServoDETECT_INFO[] aryDetectInfo, ref ushort[] aryUSBSerchStatus )
        { 
            // The result is 0 when initialization fails, when the port fails to open, and on
            // success; only a failed auto-detect returns a nonzero code, the API's last error.
            // Callers learn what was found from aryDetectInfo and aryUSBSerchStatus.
            uint ret = 0;
            // These four values are passed to YeConnectInitializeIF in the order channel, CPU,
            // axis, operation and reused for every later terminate and close on this path.
            ushort in_usChannel = 16;   //チャンネル
            ushort usCPU = 0;           //CPU番号
            ushort usAxis = 1;          //軸番号
            ushort usOperation = 4;     //オペレーション
            // Nonzero means initialized; a zero result skips everything and returns 0 without
            // terminating.
            UInt32 uRet = m_funcServo.YeConnectInitializeIF(in_usChannel, usCPU, usAxis, usOperation);
            //YeConnectInitializeIF ...API本体の初期化処理を行います。
            if(uRet!=0)
            {
                // 128 zeroed output records are prepared for the open call, which receives the
                // array by ref and may replace it.
                EvlavanServoUSB_OPEN_OUT[] ppOpenOut = new EvlavanServoUSB_OPEN_OUT[128];
                for(int i=0; i<128 ;i++ )
                {
                    ppOpenOut[i] = new EvlavanServoUSB_OPEN_OUT();
                    ppOpenOut[i].lAxis = 0;
                    ppOpenOut[i].lNodeID = 0;
                    ppOpenOut[i].nID = 0;
                }

                // Opens the USB channel; from here on both terminate and, once opened, close must
                // run on each exit.
                uRet = m_funcServo.YeConnectUSBOpenCommIF(in_usChannel,ref ppOpenOut);

                // The open failed, so only terminate runs; no channel exists yet to close.
                if (uRet == 0)
                {
                    m_funcServo.YeConnectTerminateIF(usAxis, usOperation, in_usChannel);
                    return ret;
                }

                // Passed by ref to the auto-detect call, which may change it.
                ushort in_usnMin = 0;
                // Every caller slot gets a fresh record with three option entries, so
                // aryDetectInfo must already be allocated to the wanted length, and a new record's
                // axis.clsOption must have room for three entries.
                for (int j = 0; j < aryDetectInfo.Length; j++)
                {
                    aryDetectInfo[j] = new EvlavanServoDETECT_INFO();
                    for (uint i = 0; i < 3; i++)
                    {
                        aryDetectInfo[j].axis.clsOption[i] = new EvlavanServoOPTION_INFO();
                    }
                }

                uint out_ulnFind = 0;
                //YeConnectUSBAutoDetectServoIF ...オートサーチを行います。通信ポート(Ch)に接続されている機器のID情報とサーボのモデル情報を取得します。
                if(m_funcServo.YeConnectUSBAutoDetectServoIF(
                                            ref aryDetectInfo,
                                            ref in_usnMin,
                                            ref aryUSBSerchStatus
                                            ) == 0)
                {
                    // On auto-detect failure the API's last error code becomes the result, and the
                    // channel is closed before terminate, the reverse of the open order.
                    m_funcServo.YeGetLastErrorIF(ref out_ulnFind);
                    ret = out_ulnFind;
                    m_funcServo.YeConnectUSBCloseCommIF(in_usChannel);
                    m_funcServo.YeConnectTerminateIF(usAxis, usOperation, in_usChannel);
                    return ret;
                }

                // Success path: close the channel, then terminate the API, in the same order as
                // the failure path above.
                m_funcServo.YeConnectUSBCloseCommIF(in_usChannel);
                m_funcServo.YeConnectTerminateIF(usAxis, usOperation, in_usChannel);
                // A successful search reports 0, the same value as the early exits above.
                ret = 0;
            }
            return ret;
        }



        /// <summary>
        /// オートサーチデバイス(接続先：MP[全ノード])
        /// </summary>
        /// <param name="strIPAddressMP">ＭＰビューＩＰアドレス</param>
        /// <param name="nPort">オートサーチ時のポート番号</param>
        /// <param name="aryAxisInfo">out: 軸情報</param>
        /// <param name="aryAxisName">out: 軸名称</param>
        /// <param name="aryStationComment">out: サーボ局備考</param>
        /// <param name="aryMpOpenInfo">out: 接続情報</param>
        /// <param name="aryMPSerchStatus">out: サーチ状態</param>
        /// <param name="dataout">out: スロットスキャンサーチ結果</param>
        /// <param name="nOptionCPU">Cpuオプション番号</param>
        /// <returns>結果番号</returns>
        public virtual uint SearchMP(
                                    string strIPAddressMP,
                                    int nPort,
                                    ref EvlavanServoAXIS_INFO[] aryAxisInfo,
                                    ref EvlavanServoAXIS_NAME[] aryAxisName,
                                    ref string[] aryStationComment,
                                    ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo,
                                    ref ushort[] aryMPSerchStatus,
                                    ref EvlavanServoMP_SLOT_DATA_OUT dataout,
                                    int nOptionCPU)
        {
            int i, j;

            EvlavanServoMP_OPEN_INFO pOpenInfo = null;
            // Same initialize layout as SearchUSB: channel 16, CPU 0, axis 1, operation 6.
            // Terminate below passes (1, 6, 16) to match.
            uint uRet = m_funcServo.YeConnectInitializeIF(16, 0, 1, 6);
                //YeConnectInitializeIF ...API本体の初期化処理を行います。
            if ( uRet != 0)
            {
                pOpenInfo = new EvlavanServoMP_OPEN_INFO();
                pOpenInfo.nPortNo = nPort;
                // The option CPU number goes in the high byte and CPU 1 in the low byte; for
                // nOptionCPU = 2 this gives 0x0201. Only the low 8 bits of nOptionCPU survive the
                // byte cast.
                pOpenInfo.nCpuNo = (UInt16)(((byte)nOptionCPU << 8) | 1);
                pOpenInfo.nNetworkNo = 0;
                pOpenInfo.nStationNo = 0;
                pOpenInfo.nUnitNo = 1;
                pOpenInfo.IPAddress = strIPAddressMP;
                pOpenInfo.nTimeOut = 10 * 1000;
                pOpenInfo.nCirNo = 0;
                pOpenInfo.nAxisNo = 0;
                pOpenInfo.ulType = 1;
                // This filled record is the template that every found axis copies before its own
                // axis, station, circuit and type fields are written.
                pOpenInfo.nMasterType = 0;

                //YeConnectCMSlotScanIF ...オートサーチを行います。MPシステムにおける軸ID情報を含め全ての軸を検出します。
                if ((uRet = m_funcServo.YeConnectCMSlotScanIF(
                                                    ref pOpenInfo,
                                                    ref dataout)) == 0)
                {
                    // The slot scan returned 0: the API is terminated and 0 returned, leaving the
                    // caller's arrays as they were.
                    m_funcServo.YeConnectTerminateIF(1, 6, 16);
                    return 0;
                }
                // Terminate comes before unpacking because the loop below reads only dataout, not
                // the API.
                m_funcServo.YeConnectTerminateIF(1, 6, 16);
                // All axis info and axis name slots are reset, so aryAxisName must be at least as
                // long as aryAxisInfo; the comment, open-info and status arrays are written only
                // at found indexes.
                for (i = 0; i < aryAxisInfo.Length; i++)
                {
                    aryAxisInfo[i] = new EvlavanServoAXIS_INFO();
                    aryAxisName[i] = new EvlavanServoAXIS_NAME();
                }

                // One flat index across all 16 circuit slots, so every output array must hold the
                // total number of cyclic slaves the scan reports.
                uint lindex = 0;

                // Slot i is circuit i + 1; circuits with no cyclic slaves add nothing.
                for(i=0; i<16; ++i)
                {
                    if (dataout.nCyclicSlaves[i] != 0)
                    {
                        for (j=0; j<dataout.nCyclicSlaves[i]; ++j)
                        {
                            // Status 1 marks a filled slot; the sort below counts only the leading
                            // run of such slots.
                            aryMPSerchStatus[lindex] = 1;
                            aryAxisInfo[lindex].axis = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryAxisInfo[lindex].search_cm_servoid = dataout.pSlaveInfo[i].ulServoID[j];
                            // Low byte is the slave's axis number minus 1 and high byte is the
                            // circuit number; slot i = 0 with axis number 3 gives 0x0102.
                            aryAxisInfo[lindex].axis_no = (ushort)((byte)(dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j] - 1) | ((byte)(i + 1) << 8));
                            aryAxisInfo[lindex].servo_str = dataout.pSlaveInfo[i].pCyclicSlaveName[j];
                            aryAxisInfo[lindex].exaddr = dataout.pSlaveInfo[i].pCyclicSlaveExAdrs[j];
                            aryAxisInfo[lindex].servo_state = dataout.pSlaveInfo[i].pCyclicSlaveState[j];
                            // Only the low 16 bits of the state decide the displayed name: 0x01
                            // keeps the scanned name, 0x05 and every other value replace it with
                            // one of two resource strings.
                            switch (aryAxisInfo[lindex].servo_state & 0x0000ffff)
                            {
                                case 0x01:
                                    break;
                                case 0x05:
                                    aryAxisInfo[lindex].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanOtherServo"); //"その他";
                                    break;
                                default:
                                    aryAxisInfo[lindex].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanUnSupprotServo"); //"非サポートサーボ";
                                    break;
                            }
                            aryAxisInfo[lindex].lSeriesID = dataout.pSlaveInfo[i].pCyclicSlaveSeriesID[j];
                            //ＭＰ接続情報はオートサーチのタイミングで一緒に設定する。
                            aryMpOpenInfo[lindex] = new EvlavanServoMP_OPEN_INFO();
                            // Copy the template first, then overwrite the per-axis fields;
                            // reversing the order would let the copy wipe out nAxisNo, nStationNo,
                            // nCirNo and ulType.
                            CopyMP_OPEN_INFO(ref aryMpOpenInfo[lindex], pOpenInfo);
                            aryMpOpenInfo[lindex].nAxisNo = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryMpOpenInfo[lindex].nStationNo = dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j];
                            // Circuit numbers are 1-based here, matching the high byte of axis_no
                            // above.
                            aryMpOpenInfo[lindex].nCirNo = (short)(i + 1);
                            aryMpOpenInfo[lindex].ulType = dataout.pSlaveInfo[i].ulType[j];
                            aryStationComment[lindex] = dataout.pSlaveInfo[i].pCyclicSlaveStationName[j];
                            lindex++;
                        }
                    }
                }
                //同じ軸の情報は拡張アドレス順に並べ替える。
                uint in_ulsearched_servo_num = 0;
                // Sort section: within each run of neighboring entries that share an axis, entries
                // are put in ascending extended-address order, moving all five parallel arrays
                // together so index k still describes one slave.
                int out_axissort;
                // Counts the leading entries with status 1 and stops at the first other value, so
                // a 1 after a gap is outside the sorted range.
                for (i = 0; i < aryMPSerchStatus.Length; ++i)
                {
                    if (aryMPSerchStatus[i] == 1)
                    {
                        in_ulsearched_servo_num++;
                    }
                    else
                    {
                        break;
                    }
                }
                // i walks every start position; a run found at i is sorted, and the later starts
                // inside the same run find it already ordered.
                for (i = 0; i < (int)in_ulsearched_servo_num - 1; i++)
                {
                    ushort axis = aryAxisInfo[i].axis;
                    if ((i + 1) < in_ulsearched_servo_num)
                    {
                        if (axis == aryAxisInfo[i + 1].axis)
                        {
                            //同じ軸の最後の位置
                            out_axissort = i;
                            // Finds the last index of the run that starts at i; for axes 5, 5, 5,
                            // 7 starting at 0, out_axissort ends at 2.
                            for (j = i; j < in_ulsearched_servo_num; ++j)
                            {
                                if (axis != aryAxisInfo[j].axis)
                                    break;
                                out_axissort = j;
                            }

                            // Bubble passes over i..out_axissort; exaddr values 2, 0, 1 first
                            // become 0, 2, 1 and then 0, 1, 2.
                            for (j = i; j < out_axissort; j++)
                            {

                                for (int k = out_axissort; k > j; k--)
                                {
                                    EvlavanServoAXIS_INFO targetAxisInfo = aryAxisInfo[k];
                                    EvlavanServoAXIS_INFO targetPreAxisInfo = aryAxisInfo[k - 1];

                                    // Strictly less, so entries with equal extended addresses keep
                                    // their scan order.
                                    if ((targetAxisInfo.exaddr < targetPreAxisInfo.exaddr))
                                    {

                                        // Every swap exchanges the same pair of indexes in all
                                        // five arrays; leaving one out would misalign names,
                                        // comments or open info with their axes.
                                        EvlavanServoAXIS_INFO lpW1 = aryAxisInfo[(k)];
                                        aryAxisInfo[(k)] = aryAxisInfo[(k) - 1];
                                        aryAxisInfo[(k) - 1] = lpW1;

                                        EvlavanServoAXIS_NAME lpW2 = aryAxisName[(k)];
                                        aryAxisName[(k)] = aryAxisName[(k) - 1];
                                        aryAxisName[(k) - 1] = lpW2;

                                        //伝達順の変更
                                        string strW1 = aryStationComment[(k)];
                                        aryStationComment[(k)] = aryStationComment[(k) - 1];
                                        aryStationComment[(k) - 1] = strW1;

                                        EvlavanServoMP_OPEN_INFO  pWN = aryMpOpenInfo[(k)];
                                        aryMpOpenInfo[(k)] = aryMpOpenInfo[(k) - 1];
                                        aryMpOpenInfo[(k) - 1] = pWN;

                                        ushort ushoSearchStatusTmp = aryMPSerchStatus[(k)];
                                        aryMPSerchStatus[(k)] = aryMPSerchStatus[(k) - 1];
                                        aryMPSerchStatus[(k) - 1] = ushoSearchStatusTmp;

                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Returns 0 on every path, including failed initialization or slot scan.
            return 0;
        }

        /// <summary>
        /// オートサーチデバイス(接続先：PLC[全ノード])
        /// </summary>
        /// <param name="strIPAddressMP">ＭＰビューＩＰアドレス</param>
        /// <param name="nPort">オートサーチ時のポート番号</param>
        /// <param name="aryAxisInfo">out: 軸情報</param>
        /// <param name="aryAxisName">out: 軸名称</param>
        /// <param name="aryStationComment">out: サーボ局備考</param>
        /// <param name="aryMpOpenInfo">out: 接続情報</param>
        /// <param name="aryMPSerchStatus">out: サーチ状態</param>
        /// <param name="dataout">out: スロットスキャンサーチ結果</param>
        /// <param name="ulCirNo">回路番号</param>
        /// <param name="arySlaveInfo"></param>
        /// <returns>結果番号</returns>
        public virtual uint SearchPLC(
                                    string strIPAddressMP,
                                    int nPort,
                                    ref EvlavanServoAXIS_INFO[] aryAxisInfo,
                                    ref EvlavanServoAXIS_NAME[] aryAxisName,
                                    ref string[] aryStationComment,
                                    ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo,
                                    ref ushort[] aryMPSerchStatus,
                                    ref EvlavanServoMP_SLOT_DATA_OUT
                                    dataout, uint ulCirNo,
                                    ref EvlavanServoSLOT_SCAN_SLAVE_INFO[] arySlaveInfo)
        {
            int i, j;
            long lLoop;


            EvlavanServoMP_OPEN_INFO pOpenInfo = null;
            // Initialize with channel 16, CPU 0, axis 257, operation 6; every terminate below
            // passes (257, 6, 16) to match.
            uint uRet = m_funcServo.YeConnectInitializeIF(16, 0, 257, 6);
            if (uRet !=0 )
            {
                // The scan header and the three spare entries are reset before dataout is filled
                // from the caller's slave list.
                dataout.C1 = 0;
                dataout.C1 = 1;
                dataout.BitRate = 0;
                dataout.szIField = 0;
                dataout.tTransCycle = 0;
                dataout.C2Slot = 0;
                dataout.tTimeSlot = 0;
                dataout.nRetrySlots = 0;
                for (lLoop = 0; lLoop < 3; lLoop++)
                {
                    dataout.Spare[lLoop].BitRate = 0;
                    dataout.Spare[lLoop].szIField = 0;
                    dataout.Spare[lLoop].nCyclicSlaves = 0;
                }

                lLoop = 0;

                // Copies up to 255 slaves from arySlaveInfo[0] into circuit slot 0, stopping at
                // the first zero address; arySlaveInfo must have an entry 0 whose arrays are that
                // long or end in a zero.
                for (i = 0; i < 255; ++i)
                {
                    /*局アドレスが0ならスロットの終わりなのでそこで終了する。*/
                    if (arySlaveInfo[0].pCyclicSlaveAdrs[i] != 0)
                    {

                        dataout.pSlaveInfo[0].pCyclicSlaveAxisNo[i] = arySlaveInfo[0].pCyclicSlaveAxisNo[i];
                        dataout.pSlaveInfo[0].pCyclicSlaveAdrs[i] = arySlaveInfo[0].pCyclicSlaveAdrs[i];
                        dataout.pSlaveInfo[0].pCyclicSlaveCode[i] = arySlaveInfo[0].pCyclicSlaveCode[i];
                        dataout.pSlaveInfo[0].pCyclicSlaveState[i] = arySlaveInfo[0].pCyclicSlaveState[i];
                        dataout.pSlaveInfo[0].ulType[i] = arySlaveInfo[0].ulType[i];
                    }
                    else
                    {
                        break;
                    }
                    // Counts copied slaves; a list whose first address is 0 leaves lLoop at 0, and
                    // the unpacking loop below then adds nothing.
                    lLoop++;
                }



                dataout.ulOtherCirNo = ulCirNo;                   //回路番号の結果を格納しておく
                // Only circuit slot 0 receives the slave count, so the later unpacking finds
                // slaves in that slot only, unless the dummy scan fills other slots.
                dataout.nCyclicSlaves[0] = (uint)lLoop;                 //サーボ局数
                // The slave type id of the first entry in slot 0 is cleared before the dummy scan.
                dataout.nSlaveTypeID[0][0] = 0;

                // Template for each found axis; nCirNo stays 0 here and the per-axis copies get
                // ulCirNo from the caller.
                pOpenInfo = new EvlavanServoMP_OPEN_INFO();
                pOpenInfo.nPortNo = nPort;
                pOpenInfo.nCpuNo = 1;
                pOpenInfo.nNetworkNo = 0;
                pOpenInfo.nStationNo = 0;
                pOpenInfo.nUnitNo = 1;
                pOpenInfo.IPAddress = strIPAddressMP;
                pOpenInfo.nTimeOut = 10 * 1000;
                pOpenInfo.nCirNo = 0;                                                   //<回路番号は上位から指示
                pOpenInfo.nAxisNo = 0;
                pOpenInfo.ulType = 1;
                pOpenInfo.nMasterType = 4;


                //YeConnectCMSlotScanDummyIF ...スロットスキャン終了後の状態でオートサーチを行います。MPシステムにおける軸ID情報を含め全ての軸を検出します。


                if ((uRet = m_funcServo.YeConnectCMSlotScanDummyIF(ref pOpenInfo, ref dataout)) == 0)
                {
                    // Dummy scan failure: terminate and return 0 with the output arrays untouched.
                    m_funcServo.YeConnectTerminateIF(257, 6, 16);
                    return 0;
                }
                m_funcServo.YeConnectTerminateIF(257, 6, 16);


                // Axis info and name slots are reset as in SearchMP, so aryAxisName must be at
                // least as long as aryAxisInfo.
                for (i = 0; i < aryAxisInfo.Length; i++)
                {
                    aryAxisInfo[i] = new EvlavanServoAXIS_INFO();
                    aryAxisName[i] = new EvlavanServoAXIS_NAME();
                }


                lLoop = 0;

                for (i = 0; i < 16; ++i)
                {
                    if (dataout.nCyclicSlaves[i] != 0)
                    {
                        for (j = 0; j < dataout.nCyclicSlaves[i]; j++)
                        {
                            aryMPSerchStatus[lLoop] = 1;
                            aryAxisInfo[lLoop].axis = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            // The circuit number goes in the high byte with a low byte of 0;
                            // ulCirNo = 3 gives 0x0300. Unlike SearchMP, the slave's axis number
                            // is not encoded.
                            aryAxisInfo[lLoop].axis_no = (ushort)(ulCirNo << 8);
                            aryAxisInfo[lLoop].servo_str = dataout.pSlaveInfo[i].pCyclicSlaveName[j];
                            aryAxisInfo[lLoop].exaddr = dataout.pSlaveInfo[i].pCyclicSlaveExAdrs[j];
                            aryAxisInfo[lLoop].lSeriesID = dataout.pSlaveInfo[i].pCyclicSlaveSeriesID[j];
                            // Serial data comes from the circuit slot, so every slave in one slot
                            // gets the same value.
                            aryAxisInfo[lLoop].cSerialNo = dataout.pSlaveInfo[i].pSerialNo;
                            aryMpOpenInfo[lLoop] = new EvlavanServoMP_OPEN_INFO();
                            CopyMP_OPEN_INFO(ref aryMpOpenInfo[lLoop], pOpenInfo);
                            aryMpOpenInfo[lLoop].nAxisNo = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            // Uses the caller's circuit number, not the slot index, and leaves
                            // nStationNo at the template value; no state check or sort follows
                            // here.
                            aryMpOpenInfo[lLoop].nCirNo = (short)ulCirNo;
                            aryMpOpenInfo[lLoop].ulType = dataout.pSlaveInfo[i].ulType[j];
                            aryStationComment[lLoop] = dataout.pSlaveInfo[i].pCyclicSlaveStationName[j];
                            lLoop++;
                        }
                    }
                }

            }
            // Returns 0 on every path; the status array shows what was found.
            return 0;
        }

        /// <summary>
        /// オートサーチデバイス(接続先：MP/PCI[全ノード])
        /// </summary>
        /// <param name="nCPUNo">オートサーチ時のCPU番号</param>
        /// <param name="nOptionCPU">Cpuオプション番号</param>
        /// <param name="nPort">ポート番号</param>
        /// <param name="aryAxisInfo">軸情報</param>
        /// <param name="aryAxisName">軸名称</param>
        /// <param name="aryStationComment">サーボ局備考</param>
        /// <param name="aryMpOpenInfo">接続情報</param>
        /// <param name="aryMPSerchStatus">サーチ状態</param>
        /// <param name="dataout">スロットスキャンサーチ結果</param>
        /// <returns>結果番号</returns>
        public virtual uint SearchPCI(
                                    int nCPUNo,
                                    int nOptionCPU,
                                    int nPort,
                                    ref EvlavanServoAXIS_INFO[] aryAxisInfo,
                                    ref EvlavanServoAXIS_NAME[] aryAxisName,
                                    ref string[] aryStationComment,
                                    ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo,
                                    ref ushort[] aryMPSerchStatus,
                                    ref EvlavanServoMP_SLOT_DATA_OUT dataout)
        {
            int i, j;
            long mlLoop = 0;

            EvlavanServoMP_OPEN_INFO pOpenInfo = null;
            // Same initialize and terminate values as SearchMP; only the open template differs.
            UInt32 uRet = m_funcServo.YeConnectInitializeIF(16, 0, 1, 6);

            //YeConnectInitializeIF ...API本体の初期化処理を行います。
            if (uRet !=0 )
            {
                pOpenInfo = new EvlavanServoMP_OPEN_INFO();
                pOpenInfo.nPortNo = nPort;
                // Option CPU in the high byte and the caller's CPU number in the low byte;
                // nOptionCPU = 1 with nCPUNo = 2 gives 0x0102.
                pOpenInfo.nCpuNo = (UInt16)(((byte)nOptionCPU << 8) | (byte)nCPUNo);
                pOpenInfo.nNetworkNo = 0;
                pOpenInfo.nStationNo = 0;
                // The unit number repeats the CPU number, unlike the network searches, which use
                // unit 1.
                pOpenInfo.nUnitNo = (UInt16)nCPUNo;
                pOpenInfo.IPAddress = "";
                pOpenInfo.nTimeOut = 10 * 1000;
                pOpenInfo.nCirNo = 0;
                pOpenInfo.nAxisNo = 0;
                pOpenInfo.ulType = 1;
                pOpenInfo.nMasterType = 0;


                //YeConnectCMSlotScanIF
                if ((uRet = m_funcServo.YeConnectCMSlotScanIF(
                                                    ref pOpenInfo,
                                                    ref dataout)) == 0)
                {
                    // Scan failure: terminate and return 0 with the caller's arrays untouched.
                    m_funcServo.YeConnectTerminateIF(1, 6, 16);
                    return 0;
                }
                m_funcServo.YeConnectTerminateIF(1, 6, 16);

                // Resets axis info and name slots as the other scans do; later indexes are written
                // only for found slaves.
                for (i = 0; i < aryAxisInfo.Length; ++i)
                {
                    aryAxisInfo[i] = new EvlavanServoAXIS_INFO();
                    aryAxisName[i] = new EvlavanServoAXIS_NAME();
                }

                mlLoop = 0L;

                // Same unpacking as SearchMP, with circuit i + 1 in both axis_no and nCirNo, but
                // without the extended-address sort.
                for (i = 0; i < 16; ++i)
                {
                    if (dataout.nCyclicSlaves[i] != 0)
                    {
                        for (j = 0; j < dataout.nCyclicSlaves[i]; ++j)
                        {
                            aryMPSerchStatus[mlLoop] = 1;
                            aryAxisInfo[mlLoop].axis = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryAxisInfo[mlLoop].axis_no = (ushort)((byte)(dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j] - 1) | ((byte)(i + 1) << 8));
                            aryAxisInfo[mlLoop].servo_str = dataout.pSlaveInfo[i].pCyclicSlaveName[j];
                            aryAxisInfo[mlLoop].exaddr = dataout.pSlaveInfo[i].pCyclicSlaveExAdrs[j];
                            aryAxisInfo[mlLoop].servo_state = dataout.pSlaveInfo[i].pCyclicSlaveState[j];
                            switch (aryAxisInfo[mlLoop].servo_state & 0x0000ffff)
                            {
                                case 0x01:
                                    break;
                                case 0x05:
                                    aryAxisInfo[mlLoop].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanOtherServo"); //"その他";
                                    break;
                                default:
                                    aryAxisInfo[mlLoop].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanUnSupprotServo"); //"非サポートサーボ";
                                    break;
                            }
                            aryAxisInfo[mlLoop].lSeriesID = dataout.pSlaveInfo[i].pCyclicSlaveSeriesID[j];
                            aryMpOpenInfo[mlLoop] = new EvlavanServoMP_OPEN_INFO();
                            CopyMP_OPEN_INFO(ref aryMpOpenInfo[mlLoop], pOpenInfo);
                            aryMpOpenInfo[mlLoop].nAxisNo = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryMpOpenInfo[mlLoop].nStationNo = dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j];
                            aryMpOpenInfo[mlLoop].nCirNo = (short)(i + 1);
                            aryMpOpenInfo[mlLoop].ulType = dataout.pSlaveInfo[i].ulType[j];
                            aryStationComment[mlLoop] = dataout.pSlaveInfo[i].pCyclicSlaveStationName[j];
                            ++mlLoop;
                        }
                    }
                }
            }
            // Returns 0 on every path.
            return 0;
        }

        /// <summary>
        /// オートサーチデバイス(接続先：ETHERNET[全ノード])
        /// </summary>
        /// <param name="strIPAddressEthernet">Ethernetコンバータ局側ＩＰアドレス</param>
        /// <param name="nPort">オートサーチ時のポート番号</param>
        /// <param name="aryAxisInfo">out: 軸情報</param>
        /// <param name="aryAxisName">out: 軸名称</param>
        /// <param name="aryStationComment">out: サーボ局備考</param>
        /// <param name="aryMpOpenInfo">out: 接続情報</param>
        /// <param name="aryMPSerchStatus">out: サーチ状態</param>
        /// <param name="dataout">out: スロットスキャンサーチ結果</param>
        /// <param name="nOptionCPU">未使用</param>
        /// <returns>結果番号</returns>
        public virtual uint SearchEthernet(
                                    string strIPAddressEthernet,
                                    int nPort,
                                    ref EvlavanServoAXIS_INFO[] aryAxisInfo,
                                    ref EvlavanServoAXIS_NAME[] aryAxisName,
                                    ref string[] aryStationComment,
                                    ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo,
                                    ref ushort[] aryMPSerchStatus,
                                    ref EvlavanServoMP_SLOT_DATA_OUT dataout,
                                    int nOptionCPU)
        {
            int i;
            long lLoop;

            uint ret = 0;
            EvlavanServoMP_OPEN_INFO pOpenInfo = null;
            EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT out_Data = null;
            // Initialize with channel 16, CPU 1, axis 257, operation 6; terminate passes (257, 6,
            // 16) on each exit.
            uint uRet = m_funcServo.YeConnectInitializeIF(16, 1, 257, 6);
            //YeConnectInitializeIF ...API本体の初期化処理を行います。
            if (uRet != 0)
            {
                // The scan header is cleared before one synthetic slave is written into slot 0
                // below.
                dataout.C1 = 0;
                dataout.C1 = 1;
                dataout.BitRate = 0;
                dataout.szIField = 0;
                dataout.tTransCycle = 0;
                dataout.C2Slot = 0;
                dataout.tTimeSlot = 0;
                dataout.nRetrySlots = 0;
                for (lLoop = 0; lLoop < 3; ++lLoop)
                {
                    dataout.Spare[lLoop].BitRate = 0;
                    dataout.Spare[lLoop].szIField = 0;
                    dataout.Spare[lLoop].nCyclicSlaves = 0;
                }

                // Takes the text after the last dot: for a 12-character string whose last dot sits
                // at index 9, the start is 10 and the length 12 + (-1 - 9) = 2. With no dot,
                // LastIndexOf gives -1 and the whole string is used.
                int dotPos = strIPAddressEthernet.LastIndexOf(".");
                int endPos = -1 - dotPos;
                string ethernetStation = strIPAddressEthernet.Substring(strIPAddressEthernet.LastIndexOf(".") + 1, strIPAddressEthernet.Length + endPos );

                // The last part becomes both the axis number and the address of the one synthetic
                // slave; Convert.ToByte throws FormatException or OverflowException unless it is a
                // number from 0 to 255.
                dataout.pSlaveInfo[0].pCyclicSlaveAxisNo[0] = Convert.ToByte(ethernetStation);
                dataout.pSlaveInfo[0].pCyclicSlaveAdrs[0] = Convert.ToByte(ethernetStation);
                dataout.pSlaveInfo[0].pCyclicSlaveCode[0] = 0;
                dataout.pSlaveInfo[0].pCyclicSlaveState[0] = 1;
                dataout.pSlaveInfo[0].pCyclicSlaveExAdrs[0] = 0;
                dataout.pSlaveInfo[0].ulType[0] = 1;
                dataout.ulOtherCirNo = 0;
                // Exactly one cyclic slave is declared, in circuit slot 0.
                dataout.nCyclicSlaves[0] = 1;
                dataout.nSlaveTypeID[0][0] = 0;
                pOpenInfo = new EvlavanServoMP_OPEN_INFO();
                pOpenInfo.nPortNo = nPort;
                pOpenInfo.nCpuNo = 1;
                pOpenInfo.nNetworkNo = 0;
                pOpenInfo.nStationNo = 0;
                pOpenInfo.nUnitNo = 1;
                pOpenInfo.IPAddress = strIPAddressEthernet;
                pOpenInfo.nTimeOut = 10 * 1000;
                pOpenInfo.nCirNo = 0;                                                   //<回路番号は上位から指示
                pOpenInfo.nAxisNo = 0;
                pOpenInfo.ulType = 1;
                pOpenInfo.nMasterType = 8;

                //YeConnectCMSlotScanDummyIF ...スロットスキャン終了後の状態でオートサーチを行います。MPシステムにおける軸ID情報を含め全ての軸を検出します。
                if ((uRet = m_funcServo.YeConnectCMSlotScanDummyIF(
                                                                ref pOpenInfo,
                                                                ref dataout)) == 0)
                {
                    m_funcServo.YeConnectTerminateIF(257, 6, 16);
                    // ret is still 0 at this point, so a dummy scan failure returns 0.
                    return ret;
                }

                //YeConnectCMOpenCommByOpenInfoIF ...Ethernet経由で指定局番のスレーブデバイスに対してメッセージ通信を行うためのチャンネルを確保します。
                out_Data = null;
                // Message-channel parameters copy bit rate, I-field size and transfer cycle from
                // dataout after the dummy scan has filled it.
                EvlavanServoMP_MESSAGE_MASTER_OPEN_IN in_masterData = new EvlavanServoMP_MESSAGE_MASTER_OPEN_IN();
                out_Data = new EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT();

                in_masterData.MasterType = 8;
                in_masterData.bOpenMode = 1;
                in_masterData.BitRate = dataout.BitRate;
                in_masterData.szIField = dataout.szIField;
                in_masterData.tTransCycle = dataout.tTransCycle;
                in_masterData.bC2SlotWhenC1 = 1;

                // The first 32 slave addresses of slot 0 are passed on, together with the slave
                // count and the template open info.
                for (i = 0; i < 32; ++i)
                {
                    in_masterData.pSlaveAdrs[i] = dataout.pSlaveInfo[0].pCyclicSlaveAdrs[i];
                }
                in_masterData.nSlaves = dataout.nCyclicSlaves[0];
                in_masterData.MpOpenInfo = pOpenInfo;

                // A failed channel open returns the API's last error code after terminate; no
                // close is needed because no channel was opened.
                if (m_funcServo.YeConnectCMOpenCommByOpenInfoIF(16, in_masterData, ref out_Data) == 0)
                {
                    uint out_ulLastError = 0;

                    m_funcServo.YeGetLastErrorIF(ref out_ulLastError);
                    ret = out_ulLastError;

                    // This failure path terminates with (257, 6, 16), the same axis and operation
                    // values that were passed to Initialize (16, 1, 257, 6).
                    m_funcServo.YeConnectTerminateIF(257, 6, 16);
                    return ret;
                }

                // The auto-detect writes the found slave count into this value and fills the axis
                // info, axis name and status arrays by ref.
                ushort usSlaveNum = 0;
                for (i = 0; i < aryAxisInfo.Length; i++)
                {
                    aryAxisInfo[i] = new EvlavanServoAXIS_INFO();
                    aryAxisName[i] = new EvlavanServoAXIS_NAME();
                }
                // A fresh 32-byte buffer, all zero, is passed with 0 as the first argument of the
                // auto-detect call.
                byte[] slaveAdrs = new byte[32];

                //YeConnectCMAutoDetectServoIF
                if (m_funcServo.YeConnectCMAutoDetectServoIF(0, slaveAdrs, ref aryAxisInfo, ref aryAxisName, ref usSlaveNum, ref aryMPSerchStatus) == 0)
                {
                    m_funcServo.YeConnectCMCloseCommIF(16);
                    m_funcServo.YeConnectTerminateIF(257, 6, 16);

                    return ret; // nMPSerchStatus は0のまま。
                }

                //YeConnectCMCloseCommIF
                m_funcServo.YeConnectCMCloseCommIF(16);

                //YeConnectTerminateIF ...API本体の終了処理を行います。
                m_funcServo.YeConnectTerminateIF(257, 6, 16);

                // Open info is written for every index of aryAxisInfo, found or not, so
                // aryMpOpenInfo must be at least as long; each entry copies the template and takes
                // the axis as nAxisNo, circuit 0 and type 1.
                for (i = 0; i < aryAxisInfo.Length; ++i)
                {
                    aryMpOpenInfo[i] = new EvlavanServoMP_OPEN_INFO();
                    CopyMP_OPEN_INFO(ref aryMpOpenInfo[i], pOpenInfo);
                    // axis_no is cleared for every entry, so no circuit or axis number is encoded
                    // for Ethernet results; no station comments are written on this path.
                    aryAxisInfo[i].axis_no = 0;
                    aryMpOpenInfo[i].nAxisNo = (short)aryAxisInfo[i].axis;
                    aryMpOpenInfo[i].nCirNo = 0;
                    aryMpOpenInfo[i].ulType = 1;

                }
                // Only entries marked found are checked; one whose servo name is exactly
                // "UNSUPPORTED" (case-sensitive) drops to status 0, while its axis data stays in
                // the arrays.
                for (i = 0; i < aryMPSerchStatus.Length; ++i)
                {
                    if ((aryMPSerchStatus[i] == 1) && aryAxisInfo[i].servo_str.Equals("UNSUPPORTED"))
                    {
                        aryMPSerchStatus[i] = 0;
                    }
                }
                // Success reports 0, the same value as a failed dummy scan.
                ret = 0;

            }

            return ret;
        }

        /// <summary>
        /// オートサーチデバイス（接続先：HD[軸ID情報のみ探索]）
        /// </summary>
        /// <param name="strTempPath">テンポラリパス</param>
        /// <param name="aryAxisInfo">out: 軸情報</param>
        /// <param name="aryAxisName">out: 軸名称</param>
        /// <param name="aryStationComment">out: サーボ局備考</param>
        /// <param name="aryMpOpenInfo">out: 接続情報</param>
        /// <param name="aryMPSerchStatus">out: サーチ状態</param>
        /// <param name="dataout">out: スロットスキャンサーチ結果</param>
        /// <returns>結果番号</returns>
        public virtual uint SearchHD(
                        string strTempPath,
                        ref EvlavanServoAXIS_INFO[] aryAxisInfo,
                        ref EvlavanServoAXIS_NAME[] aryAxisName,
                        ref string[] aryStationComment,
                        ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo,
                        ref ushort[] aryMPSerchStatus,
                        ref EvlavanServoMP_SLOT_DATA_OUT dataout)
        {
            // Initialize with channel 16, CPU 0, axis 257, operation 6; unlike the other scans,
            // terminate runs after unpacking and sorting, at the end of the block.
            uint uRet = m_funcServo.YeConnectInitializeIF(16, 0, 257, 6);
            if (uRet != 0)
            {
                //YeConnectCMSlotScanHDIF ...スロットスキャンの結果をテンポラリパスから取得する。
                if ((uRet = m_funcServo.YeConnectCMSlotScanHDIF(
                                                    ref strTempPath,
                                                    ref dataout)) == 0)
                {
                    // Reading the saved scan failed: terminate and return 0 with the caller's
                    // arrays untouched.
                    m_funcServo.YeConnectTerminateIF(257, 6, 16);

                    return 0;
                }

                int i, j;

                // Axis info and name slots are reset, so aryAxisName must be at least as long as
                // aryAxisInfo.
                for (i = 0; i < aryAxisInfo.Length; i++)
                {
                    aryAxisInfo[i] = new EvlavanServoAXIS_INFO();
                    aryAxisName[i] = new EvlavanServoAXIS_NAME();
                }

                uint lindex = 0;
                for (i = 0; i < 16; ++i)
                {
                    if (dataout.nCyclicSlaves[i] != 0)
                    {
                        for (j = 0; j < dataout.nCyclicSlaves[i]; ++j)
                        {
                            aryMPSerchStatus[lindex] = 1;
                            aryAxisInfo[lindex].axis = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryAxisInfo[lindex].axis_no = (ushort)((byte)(dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j] - 1) | ((byte)(i + 1) << 8));
                            aryAxisInfo[lindex].servo_str = dataout.pSlaveInfo[i].pCyclicSlaveName[j];
                            aryAxisInfo[lindex].exaddr = dataout.pSlaveInfo[i].pCyclicSlaveExAdrs[j];
                            aryAxisInfo[lindex].servo_state = dataout.pSlaveInfo[i].pCyclicSlaveState[j];
                            switch (aryAxisInfo[lindex].servo_state & 0x0000ffff)
                            {
                                case 0x01:
                                    break;
                                case 0x05:
                                    aryAxisInfo[lindex].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanOtherServo"); //"その他";
                                    break;
                                default:
                                    aryAxisInfo[lindex].servo_str = m_resourceService.GetResourceString("NorroBex.Modules.Connect.Properties.Resources", "Online_SlotScanUnSupprotServo"); //"非サポートサーボ";
                                    break;
                            }
                            aryAxisInfo[lindex].lSeriesID = dataout.pSlaveInfo[i].pCyclicSlaveSeriesID[j];
                            // No template is copied here, so port, CPU, unit, IP address and
                            // timeout keep the values a new open-info object starts with; only
                            // axis, station, circuit and type are set.
                            aryMpOpenInfo[lindex] = new EvlavanServoMP_OPEN_INFO();
                            aryMpOpenInfo[lindex].nAxisNo = dataout.pSlaveInfo[i].pCyclicSlaveAdrs[j];
                            aryMpOpenInfo[lindex].nStationNo = dataout.pSlaveInfo[i].pCyclicSlaveAxisNo[j];
                            aryMpOpenInfo[lindex].nCirNo = (short)(i + 1);
                            aryMpOpenInfo[lindex].ulType = dataout.pSlaveInfo[i].ulType[j];
                            // Unlike the live scans, the logical name of each slave is also
                            // carried into the axis info.
                            EvlavanServoSLOT_SCAN_SLAVE_INFO temp = dataout.pSlaveInfo[i];
                            string temp2 = temp.pCyclicSlaveStationName[j];
                            aryAxisInfo[lindex].logicalName = temp.pLogicaName[j];
                            aryStationComment[lindex] = temp2;
                            lindex++;
                        }
                    }
                }

                //同じ軸の情報は拡張アドレス順に並べ替える。
                uint in_ulsearched_servo_num = 0;
                // Same extended-address sort as SearchMP, swapping all five parallel arrays
                // together; axes 3, 3 with exaddr 1, 0 end as 0, 1.
                int out_axissort;
                for (i = 0; i < aryMPSerchStatus.Length; i++)
                {
                    if (aryMPSerchStatus[i] == 1)
                    {
                        in_ulsearched_servo_num++;
                    }
                    else
                    {
                        break;
                    }
                }

                for (i = 0; i < (int)in_ulsearched_servo_num - 1; i++)
                {
                    ushort axis = aryAxisInfo[i].axis;
                    if ((i + 1) < in_ulsearched_servo_num)
                    {
                        if (axis == aryAxisInfo[i + 1].axis)
                        {
                            //同じ軸の最後の位置
                            out_axissort = i;
                            for (j = i; j < in_ulsearched_servo_num; j++)
                            {
                                if (axis != aryAxisInfo[j].axis)
                                    break;
                                out_axissort = j;
                            }

                            for (j = i; j < out_axissort; j++)
                            {

                                for (int k = out_axissort; k > j; k--)
                                {
                                    if (aryAxisInfo[k].exaddr < aryAxisInfo[k - 1].exaddr)
                                    {
                                        EvlavanServoAXIS_INFO axisTmp = aryAxisInfo[k];
                                        aryAxisInfo[k] = aryAxisInfo[k - 1];
                                        aryAxisInfo[k - 1] = axisTmp;

                                        EvlavanServoAXIS_NAME axisNameTmp = aryAxisName[k];
                                        aryAxisName[k] = aryAxisName[k - 1];
                                        aryAxisName[k - 1] = axisNameTmp;

                                        //伝達順の変更
                                        String stringTmp = aryStationComment[k];
                                        aryStationComment[k] = aryStationComment[k - 1];
                                        aryStationComment[k - 1] = stringTmp;

                                        EvlavanServoMP_OPEN_INFO pOpenInfoTmp = aryMpOpenInfo[k];
                                        aryMpOpenInfo[k] = aryMpOpenInfo[k - 1];
                                        aryMpOpenInfo[k - 1] = pOpenInfoTmp;

                                        ushort ushoSearchStatusTmp = aryMPSerchStatus[k];
                                        aryMPSerchStatus[k] = aryMPSerchStatus[k - 1];
                                        aryMPSerchStatus[k - 1] = ushoSearchStatusTmp;
                                    }
                                }
                            }
                        }
                    }
                }
                // Terminate runs only after the results are unpacked and sorted.
                m_funcServo.YeConnectTerminateIF(257, 6, 16);

            }
            // Returns 0 on every path.
            return 0;
        }
        /// <summary>
        /// 製品側デバイス情報取得
        /// </summary>
        /// <param name="out_deviceType">製品側デバイスタイプ</param>
        /// <param name="out_cmdeviceType">製品側CM通信デバイスタイプ</param>
        /// <returns>製品側デバイス情報</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetDeviceType(ref ComponentInfo.DeviceTypeNum out_deviceType, ref ComponentInfo.CMDeviceTypeNum out_cmdeviceType)
        {
            // Hands back the cached device types and always returns true, whatever values the
            // fields hold.
            out_deviceType  = this.m_devType;
            out_cmdeviceType= this.m_cmdevType;
            return true;
        }

        /// <summary>
        /// PCサイドIPの設定（PCのネットワーク設定を変更します）
        /// </summary>
        /// <param name="o_changeNetwork">変更後のネットワーク情報</param>
        /// <returns></returns>
        public virtual MAWErrorCode ApplyPCSideIP(ref CMAP_NetworkAdapterInfo o_changeNetwork)
        {
            // Result rules: ERR_CONNECT_FAIL_SETADPIP when the adapter is missing or invalid, when
            // the PC's current settings disagree with the selected target, or when applying fails;
            // NOERROR when the temporary settings already match or were applied. The adapter is
            // looked up by the target MAC.
            bool boolTrue = true;
            MAWErrorCode er = MAWErrorCode.NOERROR;
            var targetAdapter = new CMAP_NetworkAdapterInfo();
            // Read before the try, so the finally block looks up the same adapter even if the
            // settings change during the call.
            string sMacAddress = m_PCNetworkInfo.target.MacAddress;
            try
            {
                    // No live adapter has the target MAC.
                    if (this.GetNetWorkAdapterByMacAddress(sMacAddress, ref targetAdapter) != MAPErrorCode.NONE)
                    {
                        er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;
                    }
                    else if (this.m_PCNetworkInfo.temporary.IPInfo.Equal(targetAdapter.IPInfo) == boolTrue)
                    {
                        //IPの変更は不要
                        er = MAWErrorCode.NOERROR;
                    }
                    else
                    {
                        CMAP_NetworkAdapterIPInfo orginalIPInfo = targetAdapter.IPInfo;
                        // The current settings must be valid. When either the target or the live
                        // settings are static, the live settings must equal the target, so a
                        // static target that differs is refused; when both are DHCP the addresses
                        // may differ.
                        if (orginalIPInfo.IsValid == false)
                        {
                            er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;
                        }
                        else if ((this.m_PCNetworkInfo.target.IPInfo.IsDHCP == false 
                                        || orginalIPInfo.IsDHCP == false)
                                    && this.m_PCNetworkInfo.target.IPInfo.Equal(orginalIPInfo) != boolTrue)
                        {
                            //今の接続のＩＰアドレス情報と今選択した接続情報が一致しない
                            er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;
                        }
                        else
                        {
                            //以前のネットワーク情報を格納しておく
                            CMAP_NetworkAdapterInfo backupNetwork = targetAdapter.Clone();

                            //一時的に設定
                            MAPErrorCode mapRet = MAPErrorCode.NONE;
                            // The adapter's live settings are kept as a clone before its IP info
                            // is replaced with the temporary settings and handed to
                            // SetNetworkAdapterIP.
                            targetAdapter.IPInfo = this.m_PCNetworkInfo.temporary.IPInfo.Clone();
                            //IP設定変更(temporary更新)
                            bool out_IsApply = false;
                            // out_IsApply is true only when the live settings differed and a
                            // change was attempted; a failing change still returns an error code,
                            // checked first below.
                            mapRet = this.SetNetworkAdapterIP(targetAdapter, ref out_IsApply);
                            if (mapRet != MAPErrorCode.NONE)
                            {
                                er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;
                            }
                            else if (out_IsApply == true)
                            {
                                // With DHCP, the address is assigned after the change, so the
                                // adapter list is read again and temporary takes the adapter's new
                                // state.
                                if(m_PCNetworkInfo.temporary.IPInfo.IsDHCP == true)
                                {
                                    List<CMAP_NetworkAdapterInfo> out_AdapterList = new List<CMAP_NetworkAdapterInfo>();
                                    if (this.GetNetWorkAdapterList(ref out_AdapterList) == MAPErrorCode.NONE && out_AdapterList != null)
                                    {
                                        foreach (var adapter in out_AdapterList)
                                        {
                                            if (adapter.MacAddress.Equals(m_PCNetworkInfo.target.MacAddress))
                                            {
                                                this.m_PCNetworkInfo.temporary = adapter.Clone();
                                                break;
                                            }
                                        }
                                    }
                                } 
                                //ネットワーク接続情報
                                if (m_PCNetworkInfo.backup == true)
                                {
                                    // The backup is stored only when the backup flag is set and a
                                    // change was actually applied; otherwise the previous backup
                                    // stays.
                                    m_PCNetworkBackup = backupNetwork.Clone();
                                }
                            }
                        }
                    }
                }
            catch (Exception)
            {
            }
            finally
            {
                // Whatever happened above, the caller gets a fresh read of the adapter. If the
                // adapter is not found, the lookup sets targetItemInfo to null and o_changeNetwork
                // keeps its old value.
                CMAP_NetworkAdapterInfo targetItemInfo = new CMAP_NetworkAdapterInfo();
                this.GetNetWorkAdapterByMacAddress(sMacAddress, ref targetItemInfo);
                if (targetItemInfo != null){
                    o_changeNetwork = targetItemInfo.Clone();
                }
            }

            // Any exception is caught above, and er keeps the value it held when the exception was
            // thrown.
            return er;
        }

        /// <summary>
        /// PCサイドIPのバックアップ（PCのネットワーク設定を以前の設定に戻します）
        /// </summary>
        /// <returns></returns>
        public virtual MAWErrorCode BackupPCSideIP()
        {
            bool boolTrue = true;
            // Starts as an error, and only the check in the finally block can change it to
            // NOERROR.
            MAWErrorCode er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;

            var targetAdapter = new CMAP_NetworkAdapterInfo();
            // MAC of the stored backup; until ApplyPCSideIP stores one, this comes from the blank
            // object made in the constructor.
            string strMac = m_PCNetworkBackup.MacAddress;
            try
            {
                // The backup is written back only when the adapter exists and its settings differ
                // from the backup; if they already match, no change is made and the check below
                // reports success.
                if (this.GetNetWorkAdapterByMacAddress(strMac, ref targetAdapter) == MAPErrorCode.NONE
                    && m_PCNetworkBackup.IPInfo.Equal(targetAdapter.IPInfo) != boolTrue)
                {
                    //アダプターが見つかった場合 IP情報を戻す
                        targetAdapter.IPInfo = m_PCNetworkBackup.IPInfo.Clone();
                    //IP設定変更
                    bool out_IsApply = false;
                    // The result of the change is not inspected; success is judged only by
                    // re-reading the adapter below.
                    var result = this.SetNetworkAdapterIP(targetAdapter, ref out_IsApply);

                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Re-reads the adapter; a missing adapter leaves targetIpInfo null, and er stays
                // an error.
                CMAP_NetworkAdapterInfo targetIpInfo = new CMAP_NetworkAdapterInfo();
                this.GetNetWorkAdapterByMacAddress(strMac, ref targetIpInfo);
                if (targetIpInfo != null)
                {
                    if (targetIpInfo.IPInfo != null)
                    {
                        // The backup's IsValid is copied onto the re-read info first, so that flag
                        // is the same on both sides before Equal runs.
                        targetIpInfo.IPInfo.IsValid = m_PCNetworkBackup.IPInfo.IsValid;
                        //復帰できたかどうか
                        if (m_PCNetworkBackup.IPInfo.Equal(targetIpInfo.IPInfo) == boolTrue)
                        {
                            er = MAWErrorCode.NOERROR;
                        }
                        else
                        {
                            er = MAWErrorCode.ERR_CONNECT_FAIL_SETADPIP;
                        }
                    }

                }
            }

            // NOERROR only when the adapter's settings now equal the backup.
            return er;
        }


        /// <summary>
        /// （必ず、PCサイドIPの設定を行った後に）PCのネットワーク情報を設定する。
        /// </summary>
        /// <param name="in_PCNetworkInfo">PC側SIP</param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetPCNetwork(PCNetworkInfoData in_PCNetworkInfo)
        {
            // A null argument returns false and changes nothing; otherwise the settings are copied
            // in and immediately written to the XML file.
            bool bRet = false;
            //要求
            if (in_PCNetworkInfo != null)
            {
                if (this.m_PCNetworkInfo == null)
                {
                    this.m_PCNetworkInfo = new PCNetworkInfoData();
                }

                // Target and temporary are cloned, so the argument must have both non-null and
                // later changes to it do not reach the stored settings.
                CopyPCNetworkInfo(ref this.m_PCNetworkInfo, in_PCNetworkInfo);
                SetPCNetworkInfoFromXML(this.m_PCNetworkInfoPath, this.m_PCNetworkInfo);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// PCのネットワーク情報を取得する。
        /// </summary>
        /// <param name="out_PCNetworkInfo">PC側SIP</param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetPCNetwork(ref PCNetworkInfoData out_PCNetworkInfo)
        {
            // The caller must pass an existing object, which is filled by copy; a null argument
            // returns false.
            bool bRet = false;
            if (out_PCNetworkInfo != null)
            {
                //変数
                PCNetworkInfoData tmp_pcNetworkInfo = this.m_PCNetworkInfo;
                if (tmp_pcNetworkInfo != null)
                {
                    //呼び出し元のオブジェクトにコピーする
                    CopyPCNetworkInfo(ref out_PCNetworkInfo, tmp_pcNetworkInfo);
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// PCのネットワーク情報のバックアップを取得する。
        /// </summary>
        /// <param name="out_PCNetworkBackupInfo">PC側SIPバックアップ</param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetPCNetworkBackup(ref CMAP_NetworkAdapterInfo out_PCNetworkBackupInfo)
        {
            bool bRet = false;

            // A clone is returned so the caller cannot change the stored backup; the result is
            // always true.
            out_PCNetworkBackupInfo = this.m_PCNetworkBackup.Clone();
            bRet = true;
            return bRet;
        }


        public virtual ResultNum CompareServoInfo([MarshalAs(UnmanagedType.U1)]bool in_bExistConnectInfo,
                                                    ComponentInfo.DeviceTypeNum in_deviceType,
                                                    EvlavanServoAXIS_INFO[] in_presentInfo,
                                                    EvlavanServoAXIS_INFO[] in_comparisonInfo,
                                                    ref string[] out_Error)
        {
            // Mismatches split into errors (servo, y_mod, option and option y_mod) and warnings
            // (version, capacity, motor, serial number, option version); any error gives
            // NOT_EQUAL, otherwise any warning gives CONDITIONALLY, otherwise EQUAL.
            bool boolTrue = true;
            //ワーニングと判定するフラグ
            bool isWarning = false;
            bool isErr = false;
            ResultNum out_errNum = ResultNum.EQUAL;
 
            // Debug.Assert checks only in debug builds; in release builds a null array fails at
            // the first access below.
            System.Diagnostics.Debug.Assert(in_presentInfo != null);
            System.Diagnostics.Debug.Assert(in_comparisonInfo != null);

            List<string> ControlOption = new List<string>();
            List<string> ControlWarning = new List<string>();


            // In MPE_RPC mode the MPE rule set decides, and none of the checks below run.
            if (((IInterprocessComService)this.m_container.Resolve(typeof(IInterprocessComService))).AppExecMode == AppExecMode.MPE_RPC)
            {
                return CompareServoInfo_MPE(in_bExistConnectInfo,
                                                    in_deviceType,
                                                    in_presentInfo,
                                                    in_comparisonInfo,
                                                    ref out_Error);
            }

            // Arrays of different length are one error, "servo", and no per-axis check runs.
            int lIndex = in_presentInfo.Length;
            if (lIndex != in_comparisonInfo.Length)
            {
                isErr = true;
                ControlOption.Add("servo");
            }
            else
            {
                // Names are added once per differing axis, so two axes with different servo codes
                // put "servo" in the list twice.
                for (int lLoop = 0; lLoop < lIndex; ++lLoop)
                {
                    if (in_presentInfo[lLoop].servo != in_comparisonInfo[lLoop].servo)
                    {
                        isErr = true;
                        ControlOption.Add("servo");
                    }

                    if (in_presentInfo[lLoop].y_mod != in_comparisonInfo[lLoop].y_mod)
                    {
                        isErr = true;
                        ControlOption.Add("y_mod");
                    }
                    // The version counts only when the present value is neither 0 nor 0xffff;
                    // 0x0102 against 0x0103 adds a "version" warning, while a present 0 skips the
                    // check.
                    UInt32 in_ulCmdVer = in_presentInfo[lLoop].version;
                    if (in_ulCmdVer != 0 && 0xffff != in_ulCmdVer)
                    {
                        if (in_ulCmdVer != in_comparisonInfo[lLoop].version)
                        {
                            isWarning = true;
                            ControlWarning.Add("version");
                        }
                    }
                    // A capacity difference is only a warning.
                    if (in_presentInfo[lLoop].capacity != in_comparisonInfo[lLoop].capacity)
                    {
                        isWarning = true;
                        ControlWarning.Add("capacity");
                    }


                    {
                        UInt32 out_ulMotorCode;
                        UInt32 out_ulTargetMotorCode;

                        out_ulMotorCode = in_presentInfo[lLoop].motor;
                        out_ulTargetMotorCode = in_comparisonInfo[lLoop].motor;
                        /*モータコードが0xffffの場合は0として比較する。*/
                        out_ulMotorCode = out_ulMotorCode == 0xffff ? 0 : out_ulMotorCode;
                        out_ulTargetMotorCode = out_ulTargetMotorCode == 0xffff ? 0 : out_ulTargetMotorCode;
                        if (out_ulMotorCode != out_ulTargetMotorCode)
                        {
                            isWarning = true;
                            ControlWarning.Add("motor");
                        }
                    }

                    // Serial numbers are compared only when the caller says connection information
                    // exists; CompareAxisInfo always passes true.
                    if (in_bExistConnectInfo == true)       // 接続情報は「シリアルナンバー」判定する。
                    {
                        if (in_presentInfo[lLoop].cSerialNo != in_comparisonInfo[lLoop].cSerialNo)
                        {
                            isWarning = true;
                            ControlWarning.Add("cSerialNo");
                        }
                    }


                    {
                        //オプションカードのチェック
                        for (int iLoop = 0; iLoop < 3; iLoop++)
                        {
                            // Three option slots are compared per axis, so both axis infos need
                            // clsOption arrays with at least three entries.
                            if (in_presentInfo[lLoop].clsOption[iLoop].option != in_comparisonInfo[lLoop].clsOption[iLoop].option)
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".option");
                            }

                            UInt32 in_ulnOptionYmod;

                            in_ulnOptionYmod = in_presentInfo[lLoop].clsOption[iLoop].op_y_mod;
                            if (in_ulnOptionYmod != in_comparisonInfo[lLoop].clsOption[iLoop].op_y_mod)
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".op_y_mod");
                            }
                            if (in_presentInfo[lLoop].clsOption[iLoop].op_version != in_comparisonInfo[lLoop].clsOption[iLoop].op_version)
                            {
                                isWarning = true;   //オプションカードは警告扱いにしておく
                                ControlWarning.Add("clsOption[" + iLoop + "]" + ".op_version");
                            }

                        }
                    }

                }
            }

            // out_Error is assigned only when the result is not EQUAL; on EQUAL the caller's array
            // is left as passed.
            if (isErr == boolTrue)
            {
                out_errNum = ResultNum.NOT_EQUAL;
                out_Error = ControlOption.ToArray();
            }
            else if (isWarning == boolTrue)
            {
                out_errNum = ResultNum.CONDITIONALLY;
                out_Error = ControlWarning.ToArray();
            }
            return out_errNum;
        }
        /// <summary>
        /// サーボ情報比較(MPE720対応接続)
        /// </summary>
        /// <param name="in_presentInfo">製品側本体情報</param>
        /// <param name="in_comparisonInfo">設定側(本体)情報</param>
        /// <param name="out_Error">出力結果項目(不一致項目)</param>
        /// <returns>設定値比較結果判定</returns>
        public virtual ResultNum CompareServoInfo_MPE([MarshalAs(UnmanagedType.U1)]bool in_bExistConnectInfo, ComponentInfo.DeviceTypeNum in_deviceType, EvlavanServoAXIS_INFO[] in_presentInfo, EvlavanServoAXIS_INFO[] in_comparisonInfo, ref string[] out_Error)
        {
            // Most mismatches return at once with a single-item list; only option mismatches and
            // the tolerated control-type difference are gathered, and the final block turns them
            // into NOT_PANELSUPPORT_MPE, NOT_EQUAL_MPE or CONDITIONALLY_MPE.
            ResultNum out_errNum = ResultNum.EQUAL;
            bool boolTrue = true;
            //エラーと判定するフラグ
            bool isErr = false;
            //制御タイプのワーニングと判定するフラグ
            bool isWarningOther = false;
            //Y型番が一致したかどうか
            bool isYmodMatch = true;
            bool ctrlSVbit = false;

            ushort out_usYmodNum = 0;
            EvlavanServoYMOF_INFO[] out_AyYMOF = null;
            EvlavanServoAXIS_INFO in_presentAxinfo;
            EvlavanServoAXIS_INFO in_comparsionAxinfo;
            EvlavanServoOPTION_INFO in_servoop;
            EvlavanServoOPTION_INFO in_servocompop;


            List<string> ControlOption = new List<string>();
            List<string> ControlWarningOther = new List<string>();
            // An empty present array returns EQUAL without touching out_Error.
            if (in_presentInfo.Length <= 0)
            {
                return out_errNum;
            }
            // in_comparisonInfo is indexed by the same loop, so it must be at least as long as
            // in_presentInfo.
            for (int lLoop = 0; lLoop < in_presentInfo.Length; ++lLoop)
            {
                // The flag comes from the comparison axis and selects the branch below; after the
                // loop it holds the flag of the last axis processed.
                ctrlSVbit = m_funcServo.YeConnectCMCheckPanelFlagIF(in_comparisonInfo[lLoop].axis);
                in_presentAxinfo = in_presentInfo[lLoop];
                in_comparsionAxinfo = in_comparisonInfo[lLoop];

                // A servo code mismatch ends the comparison at once with NOT_EQUAL_MPE.
                if (in_presentAxinfo.servo != in_comparsionAxinfo.servo)
                {
                    ControlWarningOther.Add("servo");
                    out_Error = ControlWarningOther.ToArray();
                    return ResultNum.NOT_EQUAL_MPE;
                }

                // Bits 0x800, 0x400 and 0x200 of the present control type are tested in that
                // order, and only the first one set is used. Present with none of the three always
                // fails.
                uint lSvMType = in_presentAxinfo.sv_control_type;
                if ((lSvMType & 0x800) != 0)
                {
                    if ((in_comparsionAxinfo.sv_control_type & 0x800) == 0)
                    {
                        ControlWarningOther.Add("sv_control_type");
                        if ((in_comparsionAxinfo.sv_control_type & 0x200) == 0)
                        {
                            out_Error = ControlWarningOther.ToArray();
                            return ResultNum.NOT_EQUAL_MPE;
                        }
                        isWarningOther = true;
                        // This break leaves the whole axis loop, not just this check, so later
                        // axes and this axis's y_mod and option checks are skipped. Present 0x800
                        // against a comparison with only 0x200 therefore ends as CONDITIONALLY_MPE
                        // unless an earlier axis set isErr.
                        break;
                    }
                }
                else if ((lSvMType & 0x400) != 0)
                {
                    // 0x400 has no tolerated pairing: the comparison must also have 0x400.
                    if ((in_comparsionAxinfo.sv_control_type & 0x400) == 0)
                    {
                        ControlWarningOther.Add("sv_control_type");
                        out_Error = ControlWarningOther.ToArray();
                        return ResultNum.NOT_EQUAL_MPE;
                    }
                }
                else if ((lSvMType & 0x200) != 0)
                {
                    if ((in_comparsionAxinfo.sv_control_type & 0x200) == 0)
                    {
                        ControlWarningOther.Add("sv_control_type");
                        if ((in_comparsionAxinfo.sv_control_type & 0x800) == 0)
                        {
                            out_Error = ControlWarningOther.ToArray();
                            return ResultNum.NOT_EQUAL_MPE;
                        }
                        isWarningOther = true;
                        // Same early exit from the axis loop as in the 0x800 case, for present
                        // 0x200 against a comparison with 0x800.
                        break;
                    }
                }
                else
                {
                    ControlWarningOther.Add("sv_control_type");
                    out_Error = ControlWarningOther.ToArray();
                    return ResultNum.NOT_EQUAL_MPE;
                }

                // Without the panel flag, the y_mod and option settings are checked against each
                // other.
                if (ctrlSVbit == false)
                {
                    // A nonzero comparison y_mod counts only if the API's y_mod list for that
                    // servo and option contains both its y_mod and its y_mod type.
                    if (in_comparsionAxinfo.y_mod != 0)
                    {
                        isYmodMatch = false;
                        // The list is fetched only when the API reports a count above zero;
                        // otherwise isYmodMatch stays false.
                        if (m_funcServo.YeGetYmodNumberIF(in_comparsionAxinfo.servo, in_comparsionAxinfo.option, ref out_usYmodNum) != 0 && out_usYmodNum > 0)
                        {
                            out_AyYMOF = new EvlavanServoYMOF_INFO[out_usYmodNum];
                            for (Int16 i = 0; i < out_usYmodNum; ++i)
                            {
                                out_AyYMOF[i] = new EvlavanServoYMOF_INFO();
                            }
                            EvlavanServoAXIS_INFO getYmodListServo = in_comparisonInfo[lLoop];
                            if (m_funcServo.YeGetYmodListIF(getYmodListServo.servo, getYmodListServo.option, 0, ref out_AyYMOF) != 0)
                            {
                                //取得したY型番一覧に設定側のY型番とY仕様番号があるか
                                for (int i = 0; i < out_AyYMOF.Length; i++)
                                {
                                    // Both the y_mod id and the y_mod type must match a list
                                    // entry.
                                    if ((out_AyYMOF[i].lYmodID == getYmodListServo.y_mod) && (out_AyYMOF[i].lYmofType == getYmodListServo.y_mod_type))
                                    {
                                        isYmodMatch = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // With a recognized or zero comparison y_mod, the present y_mod must be
                    // identical.
                    if (isYmodMatch == boolTrue)
                    {
                        if (in_presentAxinfo.y_mod != in_comparsionAxinfo.y_mod)
                        {
                            ControlOption.Add("y_mod");
                            out_Error = ControlOption.ToArray();
                            return ResultNum.NOT_EQUAL_MPE;
                        }
                    }
                    else if (in_presentAxinfo.y_mod != 0)
                    {
                        // With an unrecognized comparison y_mod, the present y_mod must be 0.
                        ControlOption.Add("y_mod");
                        out_Error = ControlOption.ToArray();
                        return ResultNum.NOT_EQUAL_MPE;
                    }

                    for (Int32 iLoop = 0; iLoop < 3; iLoop++)
                    {
                        in_servocompop = in_comparsionAxinfo.clsOption[iLoop];
                        in_servoop = in_presentAxinfo.clsOption[iLoop];
                        // op_support 0 means the slot is in use: a nonzero present option must
                        // equal the setting, and op_y_mod must always match. Each break ends only
                        // the option loop, so at most one option item is added per axis.
                        if (in_servocompop.op_support == 0) //該当コントロールオプションを使用
                        {
                            // 設定オプション⇔本体オプション比較
                            if ((0 != in_servoop.option) && (in_servoop.option != in_servocompop.option))//名称
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".option");
                                break;
                            }
                            if (in_servoop.op_y_mod != in_servocompop.op_y_mod)//型番
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".op_y_mod");
                                break;
                            }
                        }
                        else //該当コントロールオプションは使用しない
                        {
                            // An unused slot must be empty on the present side: option 0 and
                            // op_y_mod 0xFFFF.
                            if (in_servoop.option != 0)
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".option");
                                break;
                            }
                            if (in_servoop.op_y_mod != 0xFFFF)
                            {
                                isErr = true;
                                ControlOption.Add("clsOption[" + iLoop + "]" + ".op_y_mod");
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With the panel flag, any nonzero present y_mod returns NOT_PANELSUPPORT_MPE
                    // at once.
                    if (in_presentAxinfo.y_mod != 0)
                    {
                        ControlOption.Add("y_mod");
                        out_Error = ControlOption.ToArray();
                        return ResultNum.NOT_PANELSUPPORT_MPE;
                    }
                    // With the panel flag, every present option slot must be empty, option 0 and
                    // op_y_mod 0xFFFF; the first non-empty slot records an error.
                    for (Int32 iLoop = 0; iLoop < 3; iLoop++)
                    {
                        in_servoop = in_presentAxinfo.clsOption[iLoop];
                        if ((in_servoop.option != 0))
                        {
                            isErr = true;
                            ControlOption.Add("clsOption[" + iLoop + "]" + ".option");
                            break;
                        }
                        if ((in_servoop.op_y_mod != 0xFFFF)) //未定義はFFFF
                        {
                            isErr = true;
                            ControlOption.Add("clsOption[" + iLoop + "]" + ".op_y_mod");
                            break;
                        }
                    }
                }
            }

            // Option errors from any axis outrank the control-type warning. The error kind follows
            // the panel flag of the last axis processed, not of the axis that failed.
            if (isErr == boolTrue)
            {
                if (ctrlSVbit == boolTrue)
                {
                    out_errNum = ResultNum.NOT_PANELSUPPORT_MPE;
                }
                else
                {
                    out_errNum = ResultNum.NOT_EQUAL_MPE;
                }
                out_Error = ControlOption.ToArray();
            }
            else if (isWarningOther == boolTrue)
            {
                out_errNum = ResultNum.CONDITIONALLY_MPE;
                out_Error = ControlWarningOther.ToArray();
            }
            return out_errNum;
        }

        /// <summary>
        /// メーカー出荷状態のデバイス情報取得（XMLから）
        /// </summary>
        /// <param name="out_deviceType">メーカー出荷状態情報：デバイスタイプ</param>
        /// <param name="out_cmdeviceType">メーカー出荷状態情報：CM通信デバイスタイプ</param>
        /// <returns>メーカー出荷状態デバイス情報</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetDeviceTypeFromXML(ref ComponentInfo.DeviceTypeNum out_deviceType, ref ComponentInfo.CMDeviceTypeNum out_cmdeviceType)
        {
            // Outputs are written only when the saved detection info is read; on failure they keep
            // the caller's values and false is returned.
            ConnectDetectInfo detectInfo = null;
            bool ret = false;
            detectInfo = new ConnectDetectInfo();
            if (this.GetDetectInfoFromXML(ref detectInfo))
            {
                out_deviceType = detectInfo.devType;
                out_cmdeviceType = detectInfo.cmdevType;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// メーカー出荷状態のＭＰデバイス情報取得（XMLから）
        /// </summary>
        /// <param name="out_MPOpeninfo">メーカー出荷状態情報</param>
        /// <param name="out_MpAxisinfo">out:</param>
        /// <param name="out_MpAxisName">out:</param>
        /// <param name="out_StationComment">out:</param>
        /// <param name="out_SearchStatus">out:</param>
        /// <param name="out_Client">out:</param>
        /// <returns>メーカー出荷状態デバイス情報</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetMPDetectInfoFromXML(ref EvlavanServoMP_OPEN_INFO[] out_MPOpeninfo,
                                                            ref EvlavanServoAXIS_INFO[] out_MpAxisinfo,
                                                            ref EvlavanServoAXIS_NAME[] out_MpAxisName,
                                                            ref string[] out_StationComment,
                                                            ref ushort[] out_SearchStatus, ref EvlavanServoCMAP_CpcClient out_Client)
        {
            int i;
            ConnectDetectInfo detectInfo = null;
            int MPMax = 0;
            bool ret = false;

			
			detectInfo = new ConnectDetectInfo();
            if (this.GetDetectInfoFromXML(ref detectInfo))
            {
                // Output arrays are replaced with new ones sized by the saved detection count
                // before any further check, so a later false still leaves the caller with these
                // new arrays.
                MPMax = detectInfo.MPDetectInfo.Count;
                out_MpAxisinfo = new EvlavanServoAXIS_INFO[MPMax];
                out_MpAxisName = new EvlavanServoAXIS_NAME[MPMax];
                out_StationComment = new string[MPMax];
                out_SearchStatus = new ushort[MPMax];
                out_MPOpeninfo = new EvlavanServoMP_OPEN_INFO[MPMax];

                var tempClient = detectInfo.MPClientInfo;
                if (tempClient != null)
                {
                    // The client record is cloned only when one was saved; otherwise out_Client
                    // keeps the caller's value.
                    out_Client = (EvlavanServoCMAP_CpcClient)tempClient.Clone();
                }


                // A missing communication setting for the saved device types returns false after
                // the arrays above have been replaced.
                if ( this.GetComSettingInfo(detectInfo.devType,detectInfo.cmdevType) == null)
                {
                    return false;//異常終了
                }

                for (i = 0; i < MPMax; i++)
                {
                    out_MpAxisinfo[i] = new EvlavanServoAXIS_INFO();
                    out_MpAxisName[i] = new EvlavanServoAXIS_NAME();
                    out_StationComment[i] = "";

                    // Each saved entry is copied into freshly created objects, so the output does
                    // not share objects with the saved data.
                    this.GetOneMPDetectInfo(detectInfo.MPDetectInfo[i], ref out_MpAxisinfo[i], ref out_MpAxisName[i], ref out_StationComment[i], ref out_SearchStatus[i]);

                    out_MPOpeninfo[i] = new EvlavanServoMP_OPEN_INFO();
                    var lp2 = detectInfo.MPOpenInfo;
                    // Open info is copied only for indexes the saved list covers; with three
                    // detection entries and two open infos, the third stays a default object and
                    // the result is still true.
                    if (lp2 != null && i < lp2.Count)
                    {
                        /*[d] = [s]*/
                        CopyMP_OPEN_INFO(ref out_MPOpeninfo[i], detectInfo.MPOpenInfo[i]);
                        // true needs at least one open info copied; zero saved entries return
                        // false.
                        ret = true;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// メーカー出荷状態のＭＰデバイス情報取得（XMLから）
        /// </summary>
        /// <param name="out_MPOpeninfo">メーカー出荷状態情報</param>
        /// <param name="out_MpAxisinfo">out:</param>
        /// <param name="out_MpAxisName">out:</param>
        /// <param name="out_StationComment">out:</param>
        /// <param name="out_SearchStatus">out:</param>
        /// <param name="out_Client">out:</param>
        /// <returns>メーカー出荷状態デバイス情報</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetEthernetDetectInfoFromXML(
                                                    ref EvlavanServoMP_OPEN_INFO[] out_MPOpeninfo,
                                                    ref EvlavanServoAXIS_INFO[] out_MpAxisinfo,
                                                    ref EvlavanServoAXIS_NAME[] out_MpAxisName,
                                                    ref string[] out_StationComment,
                                                    ref ushort[] out_SearchStatus, 
                                                    ref EvlavanServoCMAP_CpcClient out_Client)
        {
            int i;
            ConnectDetectInfo detectInfo = null;
            int MPMax = 0;
            bool ret = false;
			
			detectInfo = new ConnectDetectInfo();
            // Same steps as GetMPDetectInfoFromXML: arrays sized by the saved count, optional
            // client clone, communication-setting check, then per-entry copies.
            if (this.GetDetectInfoFromXML(ref detectInfo))
            {
                MPMax = detectInfo.MPDetectInfo.Count;
                out_MpAxisinfo = new EvlavanServoAXIS_INFO[MPMax];
                out_MpAxisName = new EvlavanServoAXIS_NAME[MPMax];
                out_StationComment = new string[MPMax];
                out_SearchStatus = new ushort[MPMax];
                out_MPOpeninfo = new EvlavanServoMP_OPEN_INFO[MPMax];

                var tempClient = detectInfo.MPClientInfo;
                if (tempClient != null)
                {
                    out_Client = (EvlavanServoCMAP_CpcClient)tempClient.Clone();
                }


                if (this.GetComSettingInfo(detectInfo.devType, detectInfo.cmdevType) == null)
                {
                    return false;//異常終了
                }

                for (i = 0; i < MPMax; i++)
                {
                    out_MpAxisinfo[i] = new EvlavanServoAXIS_INFO();
                    out_MpAxisName[i] = new EvlavanServoAXIS_NAME();
                    out_StationComment[i] = "";

                    this.GetOneMPDetectInfo(detectInfo.MPDetectInfo[i], ref out_MpAxisinfo[i], ref out_MpAxisName[i], ref out_StationComment[i], ref out_SearchStatus[i]);

                    out_MPOpeninfo[i] = new EvlavanServoMP_OPEN_INFO();
                    var lp2 = detectInfo.MPOpenInfo;
                    if (lp2 != null && i < lp2.Count)
                    {
                        /*[d] = [s]*/
                        CopyMP_OPEN_INFO(ref out_MPOpeninfo[i], detectInfo.MPOpenInfo[i]);
                        // As in the MP version, true needs at least one open info copied.
                        ret = true;
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// 使用済み確認
        /// </summary>
        /// <param name="in_mpOpenInfo">接続情報</param>
        /// <param name="in_axisInfo">axisinfo</param>
        /// <returns>使用済み確認結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsInUseConnection(EvlavanServoMP_OPEN_INFO in_mpOpenInfo,EvlavanServoAXIS_INFO in_axisInfo,
            ComponentInfo.CMDeviceTypeNum cmType, ComponentInfo.DeviceTypeNum Type)
        {

            //共有メモリリネーム対応
            bool ret = false;
            // USB: an id already in this object's mutex dictionary reports false; any other id is
            // decided by the exclusive control service.
            if (Type == ComponentInfo.DeviceTypeNum.DEVICE_USB)
            {
                string idstr = this.m_exclusiveControlService.GetIdString(ExclusiveControlType.USB, in_axisInfo);
                if (this.m_dicUSBMutexInfoForConnection.ContainsKey(idstr))
                {
                    ret = false;
                }
                else
                {
                   ret  = this.m_exclusiveControlService.IsInUse(ExclusiveControlType.USB,in_axisInfo);
                }
            }
            else if (Type == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                // MP: the manager decides from the open info, axis and CM type. Any other device
                // type reports false.
                ret = this.m_OpenCmMgr.IsInUseConnection(in_mpOpenInfo,in_axisInfo, cmType);
            }
            return ret;
        }

        /// <summary>
        /// 共有メモリ対応
        /// </summary>
        /// <param name="in_Timeout">タイムアウト</param>
        /// <returns>
        /// 0以上	共有メモリのハンドル（↑こっち側では未使用）
        /// 1		共有メモリなし指定    
        /// -1		失敗
        /// </returns>
        private uint StartUpComminucationPlatform(int in_Timeout)
        {
            // Passes the timeout through and returns the manager's result unchanged.
            return this.m_OpenCmMgr.StartUpComminucationPlatform(in_Timeout);
        }

        /// <summary>
        /// ＳＤデバイス情報設定
        /// </summary>
        /// <param name="out_USBDetectInfo">out:ＳＤデバイス情報</param>
        /// <param name="in_ServoDetectInfo">オブジェクト変数</param>
        /// <param name="in_SearchStatus">No Use</param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SetOneUSBDetectInfo(ref ConnectUSBDetectInfo out_USBDetectInfo,
                            EvlavanServoDETECT_INFO in_ServoDetectInfo, ushort in_SearchStatus)
        {
            // Copies only when both objects exist; true is returned either way, so the result says
            // nothing about whether anything was copied.
            var targetInfo = out_USBDetectInfo;
            if ( targetInfo != null && in_ServoDetectInfo != null)
            {
                this.CopyServoDETECT_INFO(ref targetInfo.USBDetectInfo, in_ServoDetectInfo);
                out_USBDetectInfo.SearchStatus = in_SearchStatus;
            }
            return true;
        }

        /// <summary>
        /// USBデバイス情報取得
        /// </summary>
        /// <param name="in_USBDetectInfo">アクセス対象<see cref="ConnectUSBDetectInfo"/> </param>
        /// <param name="out_ServoDetectInfo">out:USBデバイス情報</param>
        /// <param name="out_SearchStatus">out:検出</param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetOneUSBDetectInfo(ConnectUSBDetectInfo in_USBDetectInfo,
                        ref EvlavanServoDETECT_INFO out_ServoDetectInfo, ref ushort out_SearchStatus)
        {
            // Fills the caller's existing record and search status; with a null argument nothing
            // is written and true is still returned.
            if (in_USBDetectInfo != null && out_ServoDetectInfo != null)
            {
                //callerのポインタにセット
                this.CopyServoDETECT_INFO(ref out_ServoDetectInfo, in_USBDetectInfo.USBDetectInfo);

                //出力変数セット
                out_SearchStatus = in_USBDetectInfo.SearchStatus;
            }
            return true;
        }

        /// <summary>
        /// MPデバイス情報追加(メモリ上のデータを変更)
        /// </summary>
        /// <param name="out_MPDetectInfo">Out:MPデバイス情報</param>
        /// <param name="in_MpAxisinfo"></param>
        /// <param name="in_MpAxisName"></param>
        /// <param name="in_StationComment"></param>
        /// <param name="in_SearchStatus"></param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool SetOneMPDetectInfo(ref ConnectMPDetectInfo out_MPDetectInfo, EvlavanServoAXIS_INFO in_MpAxisinfo,
                                        EvlavanServoAXIS_NAME in_MpAxisName, string in_StationComment, ushort in_SearchStatus)
        {
            // The axis info, name and comment must all be non-null for anything to change; the
            // axis name is copied only when the target already has a name object.
            if (out_MPDetectInfo != null
                && in_MpAxisinfo != null && in_MpAxisName != null && in_StationComment != null)
            {
                this.CopyAxisInfo(out_MPDetectInfo.MpAxisinfo, in_MpAxisinfo);
                var targetAxis = out_MPDetectInfo.MpAxisName;
                if (targetAxis != null)
                {
                    targetAxis.axis_name = in_MpAxisName.axis_name;
                }
                out_MPDetectInfo.StationComment = in_StationComment;
                out_MPDetectInfo.SearchStatus = in_SearchStatus;
            }
            return true;
        }


        /// <summary>
        /// MPデバイス情報取得
        /// </summary>
        /// <param name="in_MPDetectInfo">[o]送信元</param>
        /// <param name="out_MpAxisinfo"></param>
        /// <param name="out_MpAxisName"></param>
        /// <param name="out_StationComment"></param>
        /// <param name="out_SearchStatus"></param>
        /// <returns>結果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetOneMPDetectInfo(ConnectMPDetectInfo in_MPDetectInfo,
                        ref EvlavanServoAXIS_INFO out_MpAxisinfo,
                        ref EvlavanServoAXIS_NAME out_MpAxisName, ref string out_StationComment,
                        ref ushort out_SearchStatus)
        {
            // Writes into the caller's existing axis info and name objects; if either is null,
            // comment and status are not written either. Always returns true.
            if (in_MPDetectInfo != null)
            {
                //[o]送信元
                var targetAxis = out_MpAxisinfo;
                var targetAxisName = out_MpAxisName;
                if (targetAxis != null && targetAxisName != null)
                {
                    this.CopyAxisInfo(targetAxis, in_MPDetectInfo.MpAxisinfo);
                    var temp = in_MPDetectInfo.MpAxisName;
                    if (targetAxisName != null && temp != null)
                    {
                        targetAxisName.axis_name = temp.axis_name;
                    }
                    out_StationComment = in_MPDetectInfo.StationComment;
                    out_SearchStatus = in_MPDetectInfo.SearchStatus;
                }

            }
            return true;
        }


        /// <summary>
        /// EvlavanServoDETECT_INFO構造体コピー
        /// </summary>
        /// <param name="out_ServoDetectInfo">[d]コピー先</param>
        /// <param name="in_ServoDetectInfo">[s]コピー元</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CopyServoDETECT_INFO(ref EvlavanServoDETECT_INFO out_ServoDetectInfo, EvlavanServoDETECT_INFO in_ServoDetectInfo)
        {
            // Copies id, node id and the axis name field, with the axis copied field by field
            // through CopyAxisInfo; both records and their axis objects must exist.
            var targetInfo = out_ServoDetectInfo;
            if (targetInfo != null && in_ServoDetectInfo != null)
            {
                targetInfo.nID = in_ServoDetectInfo.nID;
                this.CopyAxisInfo(out_ServoDetectInfo.axis, in_ServoDetectInfo.axis);
                out_ServoDetectInfo.axis_name = in_ServoDetectInfo.axis_name;
                out_ServoDetectInfo.lNodeID = in_ServoDetectInfo.lNodeID;
            }
            return true;
        }

        /// <summary>
        /// EvlavanServoAXIS_NAME構造体コピー
        /// </summary>
        /// <param name="out_ServoAxisName"></param>
        /// <param name="in_ServoAxisName"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CopyServoAXIS_NAME(ref EvlavanServoAXIS_NAME out_ServoAxisName,
                                                EvlavanServoAXIS_NAME in_ServoAxisName)
        {
            // Copies only the name field and needs both objects to exist; always returns true.
            var targetInfo = out_ServoAxisName;
            if (targetInfo != null && in_ServoAxisName != null)
            {
                targetInfo.axis_name = in_ServoAxisName.axis_name;
            }
            return true;
        }

        /// <summary>
        /// EvlavanServoAXIS_INFO構造体コピー
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="src"></param>
        private void CopyAxisInfo(EvlavanServoAXIS_INFO dist, EvlavanServoAXIS_INFO src)
        {
            // Field-by-field copy into an existing object; a field added to the axis info type
            // must also be added here or copies will drop it.
            if (dist != null && src != null)
            {
                dist.axis = src.axis;
                dist.axis_no = src.axis_no;
                dist.servo = src.servo;
                dist.servo_str = src.servo_str;
                dist.y_mod = src.y_mod;
                dist.version = src.version;
                dist.devversion = src.devversion;
                dist.capacity = src.capacity;
                dist.option = src.option;
                dist.option_str = src.option_str;
                dist.op_y_mod = src.op_y_mod;
                dist.op_version = src.op_version;
                dist.motor = src.motor;
                dist.motor_str = src.motor_str;
                dist.encoder = src.encoder;
                dist.en_version = src.en_version;
                dist.spec_ver = src.spec_ver;
                dist.sv_control_type = src.sv_control_type;
                dist.cSerialNo = src.cSerialNo;
                dist.lSeriesID = src.lSeriesID;
                dist.nOptionNum = src.nOptionNum;
                // dist gets a new three-slot option array, so src.clsOption must have at most
                // three entries; with fewer, the later slots stay null.
                dist.clsOption = new EvlavanServoOPTION_INFO[3];
                for (int i = 0; i < src.clsOption.Length; i++)
                {
                    dist.clsOption[i] = new EvlavanServoOPTION_INFO();
                    dist.clsOption[i].nType = src.clsOption[i].nType;
                    dist.clsOption[i].option = src.clsOption[i].option;
                    dist.clsOption[i].option_str = src.clsOption[i].option_str;
                    dist.clsOption[i].op_y_mod = src.clsOption[i].op_y_mod;
                    dist.clsOption[i].op_version = src.clsOption[i].op_version;
                    dist.clsOption[i].nExtension = src.clsOption[i].nExtension;
                    dist.clsOption[i].op_support = src.clsOption[i].op_support;
                }
                dist.exaddr = src.exaddr;
                dist.inputMask = src.inputMask;
                dist.outputMask = src.outputMask;
                dist.servo_state = src.servo_state;
                dist.logicalName = src.logicalName;
                dist.search_cm_servoid = src.search_cm_servoid;
            }
        }

        /// <summary>
        /// EvlavanServoMP_OPEN_INFO構造体コピー
        /// </summary>
        /// <param name="out_MPOpenInfo"></param>
        /// <param name="in_MPOpenInfo"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CopyMP_OPEN_INFO(ref EvlavanServoMP_OPEN_INFO out_MPOpenInfo, EvlavanServoMP_OPEN_INFO in_MPOpenInfo)
        {
            // Copies all 13 connection fields into an existing object. The search methods call it
            // before writing per-axis fields so those fields are not overwritten.
            var targetInfo = out_MPOpenInfo;
            if (targetInfo != null && in_MPOpenInfo != null)
            {
                targetInfo.nPortNo = in_MPOpenInfo.nPortNo;
                out_MPOpenInfo.nCpuNo = in_MPOpenInfo.nCpuNo;
                out_MPOpenInfo.nNetworkNo = in_MPOpenInfo.nNetworkNo;
                out_MPOpenInfo.nStationNo = in_MPOpenInfo.nStationNo;
                out_MPOpenInfo.nUnitNo = in_MPOpenInfo.nUnitNo;
                out_MPOpenInfo.IPAddress = in_MPOpenInfo.IPAddress;
                out_MPOpenInfo.nTimeOut = in_MPOpenInfo.nTimeOut;
                out_MPOpenInfo.nCirNo = in_MPOpenInfo.nCirNo;
                out_MPOpenInfo.nAxisNo = in_MPOpenInfo.nAxisNo;
                out_MPOpenInfo.ulType = in_MPOpenInfo.ulType;
                out_MPOpenInfo.nMasterType = in_MPOpenInfo.nMasterType;
                out_MPOpenInfo.nAxisRangeStart = in_MPOpenInfo.nAxisRangeStart;
                out_MPOpenInfo.nAxisRangeEnd = in_MPOpenInfo.nAxisRangeEnd;
            }
            return true;
        }

        /// <summary>
        /// PCｻｲﾄﾞのIP変更(ネットワーク設定を変更する)
        /// </summary>
        /// <param name="messageBoxService"></param>
        /// <param name="out_adapter"></param>
        /// <returns></returns>

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ChangePCNetwork(IMessageBoxService messageBoxService,
                                    ref CMAP_NetworkAdapterInfo out_adapter)
        {
            // Applies the PC-side IP only when both target and temporary settings exist; true
            // means ApplyPCSideIP reported NOERROR, which also covers the case where no change was
            // needed.
            var targetInfo = this.m_PCNetworkInfo;
            //変更要求が合った場合
            bool bRet = false;
            if (targetInfo.target != null && targetInfo.temporary != null)
            {//アダプターの変更を要求する設定あり
                if (MAWErrorCode.NOERROR == this.ApplyPCSideIP(ref out_adapter))
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// PCSIDEIP設定(コピーコンストラクタ)
        /// </summary>
        /// <param name="out_PCNetworkInfo"></param>
        /// <param name="in_PCNetworkInfo"></param>
        private void CopyPCNetworkInfo(ref PCNetworkInfoData out_PCNetworkInfo, PCNetworkInfoData in_PCNetworkInfo)
        {
            // Target and temporary are cloned, so the source needs both non-null and the two
            // objects share no adapter records afterwards.
            out_PCNetworkInfo.target = in_PCNetworkInfo.target.Clone();
            out_PCNetworkInfo.temporary = in_PCNetworkInfo.temporary.Clone();
            out_PCNetworkInfo.backup = in_PCNetworkInfo.backup;
            out_PCNetworkInfo.autoip = in_PCNetworkInfo.autoip;
        }

        /// <summary>
        /// 軸情報の比較
        /// </summary>
        /// <param name="in_deviceType"></param>
        /// <param name="in_offlineComponentID"></param>
        /// <param name="in_onlineAxisindex"></param>
        /// <returns></returns>
        private ResultNum CompareAxisInfo(ComponentInfo.DeviceTypeNum in_deviceType, uint in_offlineComponentID, uint in_onlineAxisindex)
        {
            // Starts as NOT_EQUAL, so a failed read of the live axis info returns that without
            // comparing.
            EvlavanServoAXIS_INFO[] axis1 = null, axis2 = null;
            string[] strErrorNone = null;
            ResultNum retErr = ResultNum.NOT_EQUAL;
            EvlavanServoAXIS_INFO offlineAxisInfo = this.m_componentService.GetComponentComponentInfo(in_offlineComponentID).MDLConInfo.AxisInfo;
            EvlavanServoAXIS_INFO onlineAxisInfo = new EvlavanServoAXIS_INFO();
            // The live info is read by axis index; the stored offline info is passed as the
            // present side and the live info as the comparison side, with serial numbers checked.
            if (this.m_funcServo.YeGetConnectAxisInfoIF((UInt16)in_onlineAxisindex, ref onlineAxisInfo) != 0)
            {
                axis1 = new EvlavanServoAXIS_INFO[1];
                axis1[0] = offlineAxisInfo;
                axis2 = new EvlavanServoAXIS_INFO[1];
                axis2[0] = onlineAxisInfo;
                retErr = this.CompareServoInfo(true, in_deviceType, axis1, axis2, ref strErrorNone);
            }
            // The live info is disposed after the comparison, but only if its type implements
            // IDisposable.
            IDisposable disposable = (object)onlineAxisInfo as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            return retErr;
        }



		/// <summary>
        /// 初期化
        /// </summary>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode Initialize()
        {
            // Initialization only releases what an earlier use left and always reports NONE.
            this.Release();
            return MAPErrorCode.NONE;
        }

        /// <summary>
        /// 解放
        /// </summary>
        public virtual void Release()
        {
            this.DisConnect();
        }

        /// <summary>
        /// 切断
        /// </summary>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode DisConnect()
        {
            // This overload has no component argument and is separate from Disconnect(uint); it
            // only releases the port info manager and always reports NONE.
            this.ReleasePortInfoManager();
            return MAPErrorCode.NONE;
        }

        /// <summary>
        /// MACアドレスからネットワーク接続情報を取得
        /// </summary>
        /// <param name="in_MacAddress">MACアドレス</param>
        /// <param name="out_AdapterInfo">ネットワーク接続情報</param>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode GetNetWorkAdapterByMacAddress(string in_MacAddress,
            ref CMAP_NetworkAdapterInfo out_AdapterInfo)
        {
            MAPErrorCode ret = MAPErrorCode.NONE;
            List<CMAP_NetworkAdapterInfo> out_AdapterList = null;
            // Cleared first, so callers can test for null when the MAC is not found or the list
            // query fails.
            out_AdapterInfo = null;
            ret = this.GetNetWorkAdapterList(ref out_AdapterList);
            if (ret == MAPErrorCode.NONE)
            {
                // An empty list gives the same code as an unknown MAC below, and a null list would
                // throw in the foreach.
                if (out_AdapterList == null || out_AdapterList.Count <= 0)
                {
                    // An empty list sets the error here; the loop then runs zero times and the
                    // null check below sets the same code.
                    ret = MAPErrorCode.ERR_NOTHING_NETWORKADPTER;
                }
                foreach (var adapterInfo in out_AdapterList)
                {
                    // Exact, case-sensitive string match on the MAC; the caller gets a clone, not
                    // the list's object.
                    if (adapterInfo.MacAddress == in_MacAddress)
                    {
                        out_AdapterInfo = adapterInfo.Clone();
                        break;
                    }
                }
                if (out_AdapterInfo == null)
                {
                    ret = MAPErrorCode.ERR_NOTHING_NETWORKADPTER;
                }
            }
            return ret;

        }

        /// <summary>
        /// ネットワーク接続情報設定
        /// </summary>
        /// <param name="in_Adapter">ネットワーク接続情報</param>
        /// <param name="out_IsApply">設定可否フラグ</param>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode SetNetworkAdapterIP(CMAP_NetworkAdapterInfo in_Adapter, ref bool out_IsApply)
        {
            const bool bTrue = true;
            MAPErrorCode ret = MAPErrorCode.NONE;
            // Reset first; it becomes true only when the live settings differ and a change is
            // attempted, even if that change then fails.
            out_IsApply = false;
            if (in_Adapter == null)
            {
                ret = MAPErrorCode.ERR_INVALID_PRM;
            }
            else
            {
                CMAP_NetworkAdapterInfo getAdapter = null;
                // The live adapter is found by MAC, and a lookup failure code is returned
                // unchanged.
                ret = this.GetNetWorkAdapterByMacAddress(in_Adapter.MacAddress, ref getAdapter);
                if (ret == MAPErrorCode.NONE)
                {
                    var IpInfo = getAdapter.IPInfo;
                    // An adapter whose live IP info is invalid is refused before any comparison.
                    if (!IpInfo.IsValid)
                    {
                        ret = MAPErrorCode.ERR_INVALID_NETWORKADPTER;
                    }
                    else if (in_Adapter.IPInfo.Equal(IpInfo) != bTrue)
                    {
                        // Equal settings return NONE with out_IsApply false, so callers can tell
                        // that nothing was changed.
                        out_IsApply = true;
                        ret = this.ChangeNetworkAdapterIP(in_Adapter);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// サーチデバイス
        /// </summary>
        /// <param name="in_Adapter">ネットワーク接続情報</param>
        /// <param name="out_FindInfo">結果情報</param>
        /// <returns>結果番号</returns>
        public virtual MAPErrorCode FindMA(CMAP_NetworkAdapterInfo in_Adapter, List<CMAP_FindInfo> out_FindInfo)
        {
            // Broadcasts a search on the adapter with the given MAC and appends the answers to
            // out_FindInfo.
            MAPErrorCode mapRet = MAPErrorCode.NONE;
            CMAPUdpManager udpMgr = new CMAPUdpManager();
            List<CMAP_NetworkAdapterInfo> out_adapterList = null;
            mapRet = this.GetNetWorkAdapterList(ref out_adapterList);
            if (mapRet == MAPErrorCode.NONE)
            {
                // At most one adapter goes into the list; if no MAC matches, the empty list is
                // still handed to SendBroadCast.
                List<CMAP_NetworkAdapterInfo> in_adapterList = new List<CMAP_NetworkAdapterInfo>();
                foreach (var ipInfo in out_adapterList)
                {
                    if (in_Adapter.MacAddress == ipInfo.MacAddress)
                    {
                        in_adapterList.Add(ipInfo);
                        break;
                    }
                }
                // Any non-zero result from the broadcast becomes ERR_NOTFIND_MA.
                if (udpMgr.SendBroadCast(in_adapterList, out_FindInfo) != 0)
                {
                    mapRet = MAPErrorCode.ERR_NOTFIND_MA;
                }
            }
            // The UDP manager is disposed through an explicit IDisposable cast, since Dispose is
            // called through the interface.
            if (udpMgr != null)
            {
                ((IDisposable)udpMgr).Dispose();
            }
            return mapRet;
        }

        /// <summary>
        /// MACアドレスを文字列[-]区切りで取得
        /// </summary>
        /// <param name="in_Size">バイトサイズ</param>
        /// <param name="in_pAddress">アドレス</param>
        /// <returns>成形済み文字列</returns>
        private unsafe string GetMacAddressByByte(int in_Size, byte* in_pAddress)
        {
            // Formats in_Size bytes as two-digit uppercase hex joined by dashes; bytes 0x0A, 0xFF
            // give "0A-FF".
            int i;
            StringBuilder addressValue = new StringBuilder();
            // A null pointer or a size of 0 gives an empty string.
            if (in_pAddress != null)
            {
                for (i = 0; i < in_Size; ++i)
                {
                    if (i != 0)
                    {
                        addressValue.Append("-");
                    }
                    addressValue.AppendFormat("{0:X2}", in_pAddress[i]);
                }
            }
            return addressValue.ToString();

        }

        /// <summary>
        /// IPAddressを文字列デフォルト以外で返す
        /// </summary>
        /// <param name="in_IPAddress"></param>
        /// <returns>成形済み文字列</returns>
        private string GetIPAddressByString(string in_IPAddress)
        {
            string strRet = "";
            if (String.Compare(in_IPAddress, "0.0.0.0", true) != 0)
            {
                strRet = in_IPAddress;
            }
            return strRet;
        }

        #endregion
    }
}
