/*
 * Exchanges WM_COPYDATA messages with the programmer process. Outgoing requests build a header-led
 * struct, Send<T> marshals it into unmanaged memory and SendMessage passes it to _hwndPeer,
 * returning the peer's reply. Incoming messages enter at ReceiveProcMessage, which reads the
 * header, adopts the sender's window as the peer, and either answers directly or publishes an
 * event through the event aggregator. The peer window is learned from the command line, from
 * SetReqProcessId or SetHwndByProcessName, or from any received message, so a request sent before
 * any of these returns RESULT_NO_PEER. Setting AppExecMode also pushes the value into
 * IApplicationInfoService.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;

namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// プロセス間通信サービス
    /// Programmer(FWXIDE)とWM_COPYDATAでメッセージを交換する。
    /// 送信データはヘッダ(SW_MSG_HEADER)とそれに続くメッセージ別の構造体で、COPYDATASTRUCT.dwDataにもメッセージIDを入れる。
    /// Send系の戻り値は相手の応答値、相手のウィンドウが見つからない場合は -1。
    /// </summary>
    public class InterprocessComService : IInterprocessComService
    {
        #region 定義
        /// <summary>
        /// Windows copies the lpData block into the receiving process only for this message, which
        /// is why a local buffer can carry the payload.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Written into every outgoing header; the peer's own version arrives in incoming headers
        /// and is kept in MPEVersion.
        /// </summary>
        private const uint PROTOCOL_VERSION = 1;
        /// <summary>
        /// SendOpenProjectReq also returns this value when the shell cannot start the file.
        /// </summary>
        private const int RESULT_NO_PEER = -1;

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT: dwData is pointer-sized, so IntPtr keeps the layout
        /// right in both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>ファイルパス付き要求（SVPファイル書込み・戻し、自動再設定値更新、CTRL定数保存、セキュリティチェック）</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SW_MSG_FILE_INFO
        {
            /// <summary>
            /// The header comes first so the receiver can read it at the start of lpData before it
            /// knows the message type.
            /// </summary>
            public SW_MSG_HEADER header;
            public int nCirNo;
            public int nStationNo;
            /// <summary>
            /// With the Unicode charset this is a fixed 260-character buffer placed inline in the
            /// struct; the marshaller cuts longer strings.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string strFilePath;
        }

        /// <summary>プロジェクトオープン要求／オープン可否チェック要求</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SW_MSG_OPENPROJECT_INFO
        {
            public SW_MSG_HEADER header;
            /// <summary>
            /// Carries the process ID given by the caller, the same one SendOpenProjectReq uses to
            /// choose its target window.
            /// </summary>
            public int nReqProcessId;
            /// <summary>
            /// The bool retry flag travels as an int, 1 for true and 0 for false.
            /// </summary>
            public int nRetry;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string strFilePath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string strTempPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string strProjectPass;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string strLogonName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string strLogonPass;
        }

        /// <summary>軸追加要求</summary>
        private struct SW_MSG_ADDAXIS_INFO
        {
            /// <summary>
            /// No StructLayout attribute is given, but C# structs lay out sequentially by default,
            /// so the header still leads.
            /// </summary>
            public SW_MSG_HEADER header;
            public SW_AXISNO_CONTAIN_ADDAXISNO data;
            /// <summary>
            /// Sent after the nested data block, so the receiver reads it after the circuit,
            /// station and axis numbers.
            /// </summary>
            public int nExAddr;
        }

        /// <summary>SVP詳細情報表示要求（Programmer⇒本アプリ）</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct MC_MSG_SVPDETAILINFO_SHOW
        {
            /// <summary>
            /// Only received, never sent: ReceiveProcMessage reads it for
            /// MCMSG_SVPDETAILINFO_SHOW_REQ.
            /// </summary>
            public SW_MSG_HEADER header;
            public int nCMID;
            public uint ulType;
            public uint nPanelFlag;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string strModelName;
            /// <summary>
            /// ToAxisInfo turns this into an EvlavanServoAXIS_INFO before it is published.
            /// </summary>
            public SW_AXIS_INFO axisinfo;
        }

        /// <summary>
        /// SendMessage is synchronous: it returns only after the peer's window procedure has
        /// handled the message, so its return value is the peer's reply and the buffer must stay
        /// alive until then.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        #endregion

        #region メンバ
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Stays SW until the command line names the programmer or a connect message arrives.
        /// </summary>
        private AppExecMode _appExecMode = AppExecMode.SW;
        /// <summary>
        /// IntPtr.Zero means no peer is known yet; Send treats it as that case.
        /// </summary>
        private IntPtr _hwndPeer = IntPtr.Zero;
        /// <summary>
        /// -1 means no requesting process ID has been set.
        /// </summary>
        private int _reqProcessId = -1;
        private string _mpeTempPath = string.Empty;
        #endregion

        public InterprocessComService(IUnityContainer container)
        {
            _container = container;
            // Resolved once here, while other services are resolved from the container at each
            // use.
            _eventAggregator = container.Resolve<IEventAggregator>();
            AppProcState = AppProcState.None;
            SavePath = string.Empty;
            // 起動パラメータにProgrammerのプロセス名があればProgrammerからの起動（続く数値はProgrammerのプロセスID）
            _eventAggregator.GetEvent<ExecuteCommandLineEvents>().Subscribe(OnCommandLine);
        }

        #region プロパティ・イベント
        public AppExecMode AppExecMode
        {
            get { return _appExecMode; }
            set
            {
                // The local field is stored first, then the same value goes to the application
                // info service, so both report the same mode.
                _appExecMode = value;
                // タイトル・軸名称の表示はアプリ情報サービスの実行モードで切り替わる
                _container.Resolve<IApplicationInfoService>().AppExecMode = value;
            }
        }

        /// <summary>
        /// None at construction, Register after a connect message; the peer reads it back with
        /// MCMSG_SWPROCSTATE_CHK.
        /// </summary>
        public AppProcState AppProcState { get; set; }

        public string SavePath { get; set; }

        /// <summary>
        /// Holds the unVersion of the header of the last connect message.
        /// </summary>
        public int MPEVersion { get; set; }

        /// <summary>
        /// IsAxisDisplayed calls these handlers one by one with (this, EventArgs.Empty) and reads
        /// each one's result as a List&lt;uint&gt; of displayed component IDs.
        /// </summary>
        public event InterprocessComEvent.ParameterEventHandler GetParameterComponentIdListEvent;
        public event InterprocessComEvent.MoniorEventHandler GetMonitorComponentIdListEvent;
        public event InterprocessComEvent.CDOMonitorEventHandler GetCDOMonitorComponentIdListEvent;
        #endregion

        #region 本アプリ⇒Programmer
        public int SendApplicationEnd()
        {
            // The message is only a header, so the peer learns all it needs from the message ID.
            return Send(ProcMsg.SWMSG_APPLICATION_END, Header(ProcMsg.SWMSG_APPLICATION_END));
        }

        /// <summary>
        /// The four file requests share one struct and SendFile; they differ only in the message
        /// ID.
        /// </summary>
        public int SendSvpFileWriteReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo)
        {
            return SendFile(ProcMsg.SWMSG_SVPFILE_WRITE_REQ, in_strUsrsFilePath, in_nCirNo, in_nStaionNo);
        }

        public int SendSvpFileSaveReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo)
        {
            return SendFile(ProcMsg.SWMSG_SVPFILE_SAVE_REQ, in_strUsrsFilePath, in_nCirNo, in_nStaionNo);
        }

        public int SendAutoRefParamUpdateReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo)
        {
            return SendFile(ProcMsg.SWMSG_AUTOREFPRM_UPDATE_REQ, in_strUsrsFilePath, in_nCirNo, in_nStaionNo);
        }

        public int SendCtrlSaveValueReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo)
        {
            return SendFile(ProcMsg.SWMSG_CTRLSAVEVALUE_REQ, in_strUsrsFilePath, in_nCirNo, in_nStaionNo);
        }

        public int SendConvertPrmReq(string in_strTempPath, SW_AXIS_DATA[] in_ArrayAxisInfo, int in_nAxisNum, int in_nType)
        {
            SW_MSG_AXISNO_INFO_EX msg = new SW_MSG_AXISNO_INFO_EX();
            msg.header = Header(ProcMsg.SWMSG_CONVERTSVPTOUSERS_REQ);
            msg.nAxisNum = in_nAxisNum;
            // The array is always allocated with 32 entries, whatever count is given.
            msg.arrayAxisInfo = new SW_AXIS_DATA[32];
            // At most 32 entries are copied: for in_nAxisNum 40 the first 32 go out while nAxisNum
            // still says 40. If the source array is shorter than the count copied, Array.Copy
            // throws.
            Array.Copy(in_ArrayAxisInfo, msg.arrayAxisInfo, Math.Min(in_nAxisNum, msg.arrayAxisInfo.Length));
            msg.nType = in_nType;
            msg.strTempPath = in_strTempPath;
            return Send(ProcMsg.SWMSG_CONVERTSVPTOUSERS_REQ, msg);
        }

        public int SendSvpDetailInfoSetEnd(EvlavanServoAXIS_INFO MpAxisinfo, SetCommandInfo in_setCommandInfo)
        {
            SW_MSG_OFFLINE_SELECTDETAIL_INFO msg = new SW_MSG_OFFLINE_SELECTDETAIL_INFO();
            msg.header = Header(ProcMsg.SWMSG_SVPDETAILINFO_SET_END);
            // The SetCommandInfo enum travels as its uint value.
            msg.data.nSetInfo = (uint)in_setCommandInfo;
            // A null axis info still sends a valid entry with empty strings, through ToSwAxisInfo.
            msg.data.axisinfo = ToSwAxisInfo(MpAxisinfo);
            return Send(ProcMsg.SWMSG_SVPDETAILINFO_SET_END, msg);
        }

        /// <summary>
        /// 機能終了送信（wParam：軸インデックス、lParam：機能ID）
        /// </summary>
        public int SendFunctionEnd(IntPtr wParam, IntPtr lParam)
        {
            // The function ID comes from lParam, and the axis is found by matching wParam against
            // each axis component's index.
            SW_MSG_FUNCTIONEND_INFO msg = new SW_MSG_FUNCTIONEND_INFO();
            msg.header = Header(ProcMsg.SWMSG_SWFUNCTION_END);
            msg.data.funcID = (uint)lParam.ToInt64();
            IComponentService componentService = _container.Resolve<IComponentService>();
            foreach (uint compId in componentService.GetAxisComponentIDList())
            {
                // wParam is compared as a uint, so axis index 3 matches a component whose
                // GetAxisIndex returns 3. If no component matches, axisinfo is left as the message
                // constructor made it.
                if (componentService.GetComponent(compId).GetAxisIndex() == (uint)wParam.ToInt64())
                {
                    msg.data.axisinfo = ToSwAxisInfo(componentService.GetComponentAxisInfo(compId));
                    break;
                }
            }
            return Send(ProcMsg.SWMSG_SWFUNCTION_END, msg);
        }

        public int SendGetRefUnitInfoReq(int in_nCirNo, int in_nStaionNo)
        {
            return SendAxisNo(ProcMsg.SWMSG_GETREFUNITINFO_REQ, in_nCirNo, in_nStaionNo);
        }

        public int SendGetAutoParamInfoReq(int in_nCirNo, int in_nStaionNo)
        {
            return SendAxisNo(ProcMsg.SWMSG_GETAUTOREFPRMINFO_REQ, in_nCirNo, in_nStaionNo);
        }

        /// <summary>
        /// プロジェクトオープン要求。要求先のProgrammerがない(nReqProcessId = -1)場合はファイルを関連付けで開いてProgrammerを起動する。
        /// </summary>
        public int SendOpenProjectReq(string in_strYMW7FilePath, string strProjectPass, string strLogonName, string strLogonPass, int nReqProcessId, bool bRetry)
        {
            // Only a first attempt with no requesting process (-1) goes through the shell; a retry
            // with -1 falls through and sends to the current peer.
            if (nReqProcessId == -1 && !bRetry)
            {
                try
                {
                    // UseShellExecute opens the file with the program associated with its type;
                    // success returns 0 without waiting for that program.
                    Process.Start(new ProcessStartInfo(in_strYMW7FilePath) { UseShellExecute = true });
                    return 0;
                }
                catch (Exception)
                {
                    return RESULT_NO_PEER;
                }
            }
            SW_MSG_OPENPROJECT_INFO msg = new SW_MSG_OPENPROJECT_INFO();
            msg.header = Header(ProcMsg.SWMSG_OPENMPEPROJECT_REQ);
            msg.nReqProcessId = nReqProcessId;
            msg.nRetry = bRetry ? 1 : 0;
            msg.strFilePath = in_strYMW7FilePath;
            msg.strProjectPass = strProjectPass;
            msg.strLogonName = strLogonName;
            msg.strLogonPass = strLogonPass;
            // With a real process ID the message goes to that process's main window, which may be
            // zero and then yields RESULT_NO_PEER.
            return Send(ProcMsg.SWMSG_OPENMPEPROJECT_REQ, msg, nReqProcessId == -1 ? _hwndPeer : GetHwndByProcessId(nReqProcessId));
        }

        public int SendAddAxisReq(int in_nCirNo, int in_nAxisAddr, int in_nExAddr, int in_nStaionNo)
        {
            SW_MSG_ADDAXIS_INFO msg = new SW_MSG_ADDAXIS_INFO();
            msg.header = Header(ProcMsg.SWMSG_ADDAXIS_REQ);
            msg.data.nCirNo = in_nCirNo;
            msg.data.nStationNo = in_nStaionNo;
            // The axis address argument goes into the nAddAxisNo field.
            msg.data.nAddAxisNo = in_nAxisAddr;
            msg.nExAddr = in_nExAddr;
            return Send(ProcMsg.SWMSG_ADDAXIS_REQ, msg);
        }

        /// <summary>
        /// プロジェクトファイルを開けるかチェック要求（結果は相手がin_strTempFolderPathのファイルに書く）
        /// </summary>
        public int SendCheckOpenProjectReq(string in_strYMW7FilePath, string in_strTempFolderPath, int nReqProcessId)
        {
            // Uses the same struct as the open request, but nRetry stays 0 and the password and
            // logon fields are not set.
            SW_MSG_OPENPROJECT_INFO msg = new SW_MSG_OPENPROJECT_INFO();
            msg.header = Header(ProcMsg.SWMSG_CHECKPROJECTFILE_REQ);
            msg.nReqProcessId = nReqProcessId;
            msg.strFilePath = in_strYMW7FilePath;
            msg.strTempPath = in_strTempFolderPath;
            // Always addresses the given process directly, never _hwndPeer.
            return Send(ProcMsg.SWMSG_CHECKPROJECTFILE_REQ, msg, GetHwndByProcessId(nReqProcessId));
        }
        #endregion

        #region Programmer⇒本アプリ
        /// <summary>
        /// WM_COPYDATA受信処理（ShellViewのWndProcから呼ばれる）。戻り値は送信元への応答値。
        /// </summary>
        public int ReceiveProcMessage(IntPtr wParam, IntPtr lParam)
        {
            // lParam points to the COPYDATASTRUCT that Windows built in this process; the data
            // block it names is valid only during this call.
            COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
            // Messages too short to hold a header are answered with 0 and not handled.
            if (cds.lpData == IntPtr.Zero || cds.cbData < Marshal.SizeOf(typeof(SW_MSG_HEADER)))
            {
                return 0;
            }
            SW_MSG_HEADER header = (SW_MSG_HEADER)Marshal.PtrToStructure(cds.lpData, typeof(SW_MSG_HEADER));
            // wParamは送信元のウィンドウハンドル（以後の送信先）
            if (wParam != IntPtr.Zero)
            {
                // Every message with a sender window moves the peer to that sender, so replies and
                // later requests go to whichever process wrote last.
                _hwndPeer = wParam;
            }

            // Dispatch uses the message ID inside the header, not cds.dwData.
            switch (header.unMessageId)
            {
                case ProcMsg.MCMSG_CONNECT_REQ:
                case ProcMsg.MCMSG_PROCESSCOM_START_REQ:
                    // The programmer's process ID is read only when the payload is large enough;
                    // the mode and state change even without it.
                    if (cds.cbData >= Marshal.SizeOf(typeof(SW_MSG_PROCESSCOM_INFO)))
                    {
                        SetReqProcessId(Read<SW_MSG_PROCESSCOM_INFO>(cds).nPgProcId);
                    }
                    SetMPEVersion((int)header.unVersion);
                    // Setting the property also switches the application info service to MPE.
                    AppExecMode = AppExecMode.MPE;
                    AppProcState = AppProcState.Register;
                    return 0;

                case ProcMsg.MCMSG_APPLICATION_END:
                    CloseApplication();
                    return 0;

                case ProcMsg.MCMSG_SWPROCSTATE_CHK:
                    // Answers 0 for None and 1 for Register.
                    return (int)AppProcState;

                case ProcMsg.MCMSG_AXISCOMPID_REQ:
                    {
                        SW_MSG_AXISNO_INFO info = Read<SW_MSG_AXISNO_INFO>(cds);
                        // The uint ID is returned as an int, so 0 means not found and an ID above
                        // int.MaxValue such as 0xFFFFFFFE arrives as -2.
                        return (int)GetAxisCompId((short)info.nCirNo, (short)info.nStationNo);
                    }

                case ProcMsg.MCMSG_AXISDISP_CHK:
                    {
                        SW_MSG_AXISNO_INFO info = Read<SW_MSG_AXISNO_INFO>(cds);
                        return IsAxisDisplayed(GetAxisCompId((short)info.nCirNo, (short)info.nStationNo)) ? 1 : 0;
                    }

                case ProcMsg.MCMSG_REFUNITINFO_NOTICE:
                    {
                        SW_REFUNIT_INFO info = Read<SW_MSG_REFUNIT_INFO>(cds).data;
                        _eventAggregator.GetEvent<UpdateRefUnitInfoEvents>().Publish(new UpdateRefUnitInfoEventArgs
                        {
                            nCirNo = (short)info.nCirNo,
                            nStationNo = (short)info.nStationNo,
                            nDecimalPos = (short)info.nDecimalPos,
                            fltFormula = info.fltFormula,
                            strUnit = info.strUnit,
                        });
                        return 0;
                    }

                case ProcMsg.MCMSG_AUTOREFPRMINFO_NOTICE:
                    {
                        // The payload is read directly after the header rather than through an
                        // envelope struct; Marshal.SizeOf gives the header size used as the
                        // offset.
                        SW_AUTOREFPARAM_INFO info = (SW_AUTOREFPARAM_INFO)Marshal.PtrToStructure(
                            cds.lpData + Marshal.SizeOf(typeof(SW_MSG_HEADER)), typeof(SW_AUTOREFPARAM_INFO));
                        // ParamIdList always holds the one parameter number from the message.
                        _eventAggregator.GetEvent<UpdateAutoRefParamInfoEvents>().Publish(new UpdateAutoRefParamInfoEventArgs
                        {
                            nCirNo = (short)info.nCirNo,
                            nStationNo = (short)info.nStationNo,
                            bAutoRefEnb = info.bAutoParam,
                            ParamIdList = new List<uint> { info.nParamNum },
                        });
                        return 0;
                    }

                case ProcMsg.MCMSG_DELETESERVOPACK_REQ:
                    {
                        SW_MSG_AXISNO_INFO info = Read<SW_MSG_AXISNO_INFO>(cds);
                        uint axisCompId = GetAxisCompId((short)info.nCirNo, (short)info.nStationNo);
                        // ID 0 means no axis matched, and then nothing is published.
                        if (axisCompId != 0)
                        {
                            // The servo's ID, the axis's parent, is published, so the whole servo
                            // pack is what gets removed.
                            _eventAggregator.GetEvent<DeleteServoPackReqEvents>().Publish(new DeleteServoPackReqEventArgs
                            {
                                unServonCmpoId = _container.Resolve<IComponentService>().GetComponentParentID(axisCompId),
                            });
                        }
                        return 0;
                    }

                case ProcMsg.MCMSG_SVPDETAILINFO_SHOW_REQ:
                    {
                        MC_MSG_SVPDETAILINFO_SHOW info = Read<MC_MSG_SVPDETAILINFO_SHOW>(cds);
                        _eventAggregator.GetEvent<SetMpAxisInfoEvents>().Publish(new SetMpAxisInfoEventArgs
                        {
                            nCMID = info.nCMID,
                            ulType = info.ulType,
                            nPanelFlag = info.nPanelFlag,
                            strModelName = info.strModelName,
                            MpAxisinfo = ToAxisInfo(info.axisinfo),
                        });
                        return 0;
                    }

                case ProcMsg.MCMSG_SECURITYCHECK_REQ:
                    // Only the file path is used; the circuit and station numbers in the struct
                    // are ignored.
                    _eventAggregator.GetEvent<OpenProjectFileFromSecurityCheckEvents>().Publish(new OpenProjectFileFromSecurityCheckEventArgs
                    {
                        strYMW7FilePath = Read<SW_MSG_FILE_INFO>(cds).strFilePath,
                    });
                    return 0;

                default:
                    // Unknown message IDs are answered with 0.
                    return 0;
            }
        }
        #endregion

        #region プロパティ値の設定、取得
        public void SetMPETempPath(string tempPath)
        {
            _mpeTempPath = tempPath;
        }

        public string GetMPETempPath()
        {
            return _mpeTempPath;
        }

        public void SetReqProcessId(int in_nReqProcessId)
        {
            // The ID is kept even when the process has no window, but the peer changes only if a
            // window is found.
            _reqProcessId = in_nReqProcessId;
            IntPtr hwnd = GetHwndByProcessId(in_nReqProcessId);
            if (hwnd != IntPtr.Zero)
            {
                _hwndPeer = hwnd;
            }
        }

        public int GetReqProcessId()
        {
            return _reqProcessId;
        }

        public void SetMPEVersion(int in_nVersion)
        {
            MPEVersion = in_nVersion;
        }

        /// <summary>
        /// 指定名のプロセスのウィンドウハンドルを送信先にする（要求元プロセスIDが設定済みならそのプロセスを優先）
        /// </summary>
        public bool SetHwndByProcessName(string in_strProcessName)
        {
            List<int> idList = new List<int>();
            GetProcessIdByName(in_strProcessName, ref idList);
            // Prefers the requesting process when it runs under that name. For example, processes
            // [120, 340] with _reqProcessId 340 pick 340; otherwise 120. An empty list gives 0 and
            // then false.
            int id = idList.Contains(_reqProcessId) ? _reqProcessId : idList.FirstOrDefault();
            IntPtr hwnd = id == 0 ? IntPtr.Zero : GetHwndByProcessId(id);
            if (hwnd == IntPtr.Zero)
            {
                return false;
            }
            _hwndPeer = hwnd;
            return true;
        }

        public IntPtr GetHwndByProcessId(int in_nProcessId)
        {
            try
            {
                // GetProcessById throws when no such process runs, which becomes IntPtr.Zero, as
                // does a process without a main window.
                return Process.GetProcessById(in_nProcessId).MainWindowHandle;
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        public Process GetProcessByName(string in_strProcessName)
        {
            // Returns null when no process has that name.
            return Process.GetProcessesByName(in_strProcessName).FirstOrDefault();
        }

        public void GetProcessIdByName(string in_strProcName, ref List<int> idList)
        {
            // IDs are appended, so a list the caller passes in keeps its earlier entries.
            foreach (Process process in Process.GetProcessesByName(in_strProcName))
            {
                idList.Add(process.Id);
            }
        }

        /// <summary>
        /// 回路番号と局番号から軸コンポーネントIDを取得する（axis_no = 回路番号 &lt;&lt; 8 | 局番号 - 1）。見つからない場合は 0。
        /// </summary>
        public uint GetAxisCompId(Int16 nCirNo, Int16 nStationNo)
        {
            IComponentService componentService = _container.Resolve<IComponentService>();
            // For example, circuit 2 and station 5 give (2 << 8) | 4 = 0x204; station 0 wraps to
            // 0xFF in the low byte.
            uint axisNo = (uint)(((nCirNo & 0xFF) << 8) | ((nStationNo - 1) & 0xFF));
            foreach (uint compId in componentService.GetAxisComponentIDList())
            {
                EvlavanServoAXIS_INFO info = componentService.GetComponentAxisInfo(compId);
                // Axis components without axis info are skipped.
                if (info != null && info.axis_no == axisNo)
                {
                    return compId;
                }
            }
            return 0;
        }
        #endregion

        #region 内部処理
        private void OnCommandLine(ExecuteCommandLineEventArgs args)
        {
            // A null command line is treated as empty, so no match is found.
            string[] commandLine = args.CommandLine ?? new string[0];
            int index = Array.FindIndex(commandLine, s => string.Equals(s, ProcName.PROCNAME_PROGRAMMER, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                return;
            }
            // Only the mode changes here; AppProcState stays None until a connect message arrives.
            AppExecMode = AppExecMode.MPE;
            int processId;
            // The argument after the process name is taken as the programmer's process ID; if it
            // is missing or not a number, the window is found by the process name instead.
            if (index + 1 < commandLine.Length && int.TryParse(commandLine[index + 1], out processId))
            {
                SetReqProcessId(processId);
            }
            else
            {
                SetHwndByProcessName(ProcName.PROCNAME_PROGRAMMER);
            }
        }

        /// <summary>
        /// 軸がパラメータ・モニタ・CDOモニタのいずれかの画面に表示中か
        /// </summary>
        private bool IsAxisDisplayed(uint axisCompId)
        {
            // Handlers of all three events are gathered and called in order; the first list that
            // holds the ID ends the search, so later handlers are not called.
            var handlers = new List<Delegate>();
            if (GetParameterComponentIdListEvent != null) handlers.AddRange(GetParameterComponentIdListEvent.GetInvocationList());
            if (GetMonitorComponentIdListEvent != null) handlers.AddRange(GetMonitorComponentIdListEvent.GetInvocationList());
            if (GetCDOMonitorComponentIdListEvent != null) handlers.AddRange(GetCDOMonitorComponentIdListEvent.GetInvocationList());
            foreach (Delegate handler in handlers)
            {
                // Results that are not a List<uint> count as not displayed.
                List<uint> idList = handler.DynamicInvoke(this, EventArgs.Empty) as List<uint>;
                if (idList != null && idList.Contains(axisCompId))
                {
                    return true;
                }
            }
            return false;
        }

        private static void CloseApplication()
        {
            // Does nothing when there is no application or main window.
            System.Windows.Application.Current?.MainWindow?.Close();
        }

        private SW_MSG_HEADER Header(uint messageId)
        {
            // Every outgoing message names this process as the source and carries the same
            // protocol version.
            return new SW_MSG_HEADER { unMessageId = messageId, unVersion = PROTOCOL_VERSION, unSrcProcess = SrcProc.SW_SRCPROC_SIGMAWIN7, strDummy = string.Empty };
        }

        private int SendAxisNo(uint messageId, int nCirNo, int nStationNo)
        {
            return Send(messageId, new SW_MSG_AXISNO_INFO { header = Header(messageId), nCirNo = nCirNo, nStationNo = nStationNo });
        }

        private int SendFile(uint messageId, string filePath, int nCirNo, int nStationNo)
        {
            return Send(messageId, new SW_MSG_FILE_INFO { header = Header(messageId), nCirNo = nCirNo, nStationNo = nStationNo, strFilePath = filePath });
        }

        private int Send<T>(uint messageId, T data)
        {
            // Requests without an explicit target go to the last known peer.
            return Send(messageId, data, _hwndPeer);
        }

        private int Send<T>(uint messageId, T data, IntPtr hwnd)
        {
            // With no target window nothing is allocated and RESULT_NO_PEER is returned.
            if (hwnd == IntPtr.Zero)
            {
                return RESULT_NO_PEER;
            }
            // The marshalled size of T is used both for the buffer and as cbData, so the receiver
            // sees exactly one struct.
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // fDeleteOld is false because the buffer is freshly allocated and holds nothing to
                // release.
                Marshal.StructureToPtr(data, buffer, false);
                // The message ID also goes into dwData, alongside the one in the header.
                COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = new IntPtr(messageId), cbData = size, lpData = buffer };
                // This process's main window handle goes as wParam, which the peer can use as its
                // reply target. In a 64-bit process ToInt32 throws if the reply does not fit in 32
                // bits.
                return SendMessage(hwnd, WM_COPYDATA, Process.GetCurrentProcess().MainWindowHandle, ref cds).ToInt32();
            }
            finally
            {
                // The buffer is freed even when marshalling or sending throws; by then the peer
                // has had its own copy.
                Marshal.FreeHGlobal(buffer);
            }
        }

        private static T Read<T>(COPYDATASTRUCT cds)
        {
            // Reads T from the start of lpData, so T must begin with the header; the size is not
            // checked against cbData here.
            return (T)Marshal.PtrToStructure(cds.lpData, typeof(T));
        }

        private static SW_AXIS_INFO ToSwAxisInfo(EvlavanServoAXIS_INFO info)
        {
            // The string fields start empty, so a null input still yields a struct with no null
            // strings.
            SW_AXIS_INFO sw = new SW_AXIS_INFO { servo_str = string.Empty, option_str = string.Empty, motor_str = string.Empty, cSerialNo = string.Empty };
            if (info == null)
            {
                return sw;
            }
            sw.axis = info.axis;
            sw.axis_no = info.axis_no;
            sw.servo = info.servo;
            sw.servo_str = info.servo_str;
            sw.y_mod = info.y_mod;
            sw.version = info.version;
            sw.capacity = info.capacity;
            sw.option = info.option;
            sw.option_str = info.option_str;
            sw.op_y_mod = info.op_y_mod;
            sw.op_version = info.op_version;
            sw.motor = info.motor;
            sw.motor_str = info.motor_str;
            sw.encoder = info.encoder;
            sw.en_version = info.en_version;
            sw.spec_ver = info.spec_ver;
            sw.sv_control_type = info.sv_control_type;
            sw.cSerialNo = info.cSerialNo;
            sw.lSeriesID = info.lSeriesID;
            sw.nOptionNum = info.nOptionNum;
            sw.exaddr = info.exaddr;
            sw.inputMask = info.inputMask;
            sw.outputMask = info.outputMask;
            sw.y_mod_version = info.y_mod_version;
            sw.y_mod_type = info.y_mod_type;
            return sw;
        }

        private static EvlavanServoAXIS_INFO ToAxisInfo(SW_AXIS_INFO sw)
        {
            // Copies field for field the fields ToSwAxisInfo writes, so a field added to one
            // conversion must be added to the other.
            EvlavanServoAXIS_INFO info = new EvlavanServoAXIS_INFO();
            info.axis = sw.axis;
            info.axis_no = sw.axis_no;
            info.servo = sw.servo;
            info.servo_str = sw.servo_str;
            info.y_mod = sw.y_mod;
            info.version = sw.version;
            info.capacity = sw.capacity;
            info.option = sw.option;
            info.option_str = sw.option_str;
            info.op_y_mod = sw.op_y_mod;
            info.op_version = sw.op_version;
            info.motor = sw.motor;
            info.motor_str = sw.motor_str;
            info.encoder = sw.encoder;
            info.en_version = sw.en_version;
            info.spec_ver = sw.spec_ver;
            info.sv_control_type = sw.sv_control_type;
            info.cSerialNo = sw.cSerialNo;
            info.lSeriesID = sw.lSeriesID;
            info.nOptionNum = sw.nOptionNum;
            info.exaddr = sw.exaddr;
            info.inputMask = sw.inputMask;
            info.outputMask = sw.outputMask;
            info.y_mod_version = sw.y_mod_version;
            info.y_mod_type = sw.y_mod_type;
            return info;
        }
        #endregion
    }
}
