/*
 * Declares how this application exchanges messages with another process. It exposes shared state
 * properties, three events that ask for component ID lists, and Send methods that each return an
 * int. It also has one ReceiveProcMessage entry point that takes the raw wParam/lParam pair, plus
 * helpers that look up processes and window handles by name or ID. Circuit and station numbers
 * identify the target axis throughout, the same pair carried by SW_AXIS_DATA and
 * SW_MSG_AXISNO_INFO.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Every Send method returns an int status, and what each value means is left to the
    /// implementation.
    /// </summary>
    public interface IInterprocessComService
    {
        // プロパティ
        AppExecMode AppExecMode { get; set; }               // アプリケーションの実行モード
        AppProcState AppProcState { get; set; }             // アプリケーションの状態
        string SavePath { get; set; }                       // 取消時に戻すファイル名
        int MPEVersion { get; set; }                        // Programmerのバージョン情報
        // イベント
        /// <summary>
        /// Parameter画面表示依頼
        /// </summary>
        event InterprocessComEvent.ParameterEventHandler GetParameterComponentIdListEvent;
        /// <summary>
        /// Monitor画面表示依頼
        /// </summary>
        event InterprocessComEvent.MoniorEventHandler GetMonitorComponentIdListEvent;
        /// <summary>
        /// Third list-request event, alongside the Parameter and Monitor ones; each event uses its
        /// own delegate type from InterprocessComEvent.
        /// </summary>
        event InterprocessComEvent.CDOMonitorEventHandler GetCDOMonitorComponentIdListEvent;
        // Signa*Winへのメッセージ送信関数
        int SendApplicationEnd();
        /// <summary>
        /// The file path names the data, and circuit plus station pick the axis it belongs to.
        /// </summary>
        int SendSvpFileWriteReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo);
        int SendSvpFileSaveReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo);
        /// <summary>
        /// in_ArrayAxisInfo holds in_nAxisNum entries; SW_MSG_AXISNO_INFO_EX, with matching fields,
        /// marshals a fixed 32-entry array and a 260-character temp path.
        /// </summary>
        int SendConvertPrmReq(string in_strTempPath, SW_AXIS_DATA[] in_ArrayAxisInfo, int in_nAxisNum, int in_nType);
        int SendSvpDetailInfoSetEnd(EvlavanServoAXIS_INFO MpAxisinfo, SetCommandInfo in_setCommandInfo);
        /// <summary>
        /// Signa*Win非表示用に使用「OpenProjectReq」送信前にTempフォルダパスを保持しておく
        /// </summary>
        /// <param name="tempPath">Tempフォルダパス</param>
        void SetMPETempPath(string tempPath);
        /// <summary>
        /// Signa*Win非表示用に使用「OpenProjectReq」送信前に保持したTempフォルダパスの取得
        /// </summary>
        /// <returns>Tempフォルダパス</returns>
        string GetMPETempPath();
        /// <summary>
        /// Takes raw window-message parameters, the same pair ReceiveProcMessage accepts.
        /// </summary>
        int SendFunctionEnd(IntPtr wParam, IntPtr lParam);
        int SendGetRefUnitInfoReq(int in_nCirNo, int in_nStaionNo);
        int SendGetAutoParamInfoReq(int in_nCirNo, int in_nStaionNo);
        int SendAutoRefParamUpdateReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo);
        int SendCtrlSaveValueReq(string in_strUsrsFilePath, int in_nCirNo, int in_nStaionNo);
        /// <summary>
        /// Sends the project password and logon name and password together with the requesting
        /// process ID.
        /// </summary>
        int SendOpenProjectReq(string in_strYMW7FilePath, string strProjectPass, string strLogonName, string strLogonPass, int nReqProcessId, bool bRetry);
        /// <summary>
        /// Takes circuit, axis address, in_nExAddr and station; SW_AXISNO_CONTAIN_ADDAXISNO carries
        /// the circuit, station and added-axis address.
        /// </summary>
        int SendAddAxisReq(int in_nCirNo, int in_nAxisAddr, int in_nExAddr, int in_nStaionNo);
        int SendCheckOpenProjectReq(string in_strYMW7FilePath, string in_strTempFolderPath, int nReqProcessId);
        // MPE→SWへのメッセージ処理
        int ReceiveProcMessage(IntPtr wParam, IntPtr lParam);
        // プロパティ値の設定、取得関数
        void SetReqProcessId(int in_nReqProcessId);
        void SetMPEVersion(int in_nVersion);
        // SIGMA*WIN+のウィンドウハンドルを検索
        bool SetHwndByProcessName(string in_strProcessName);
        // プロセスIDから対象プロセスのウィンドウハンドルを取得
        IntPtr GetHwndByProcessId(int in_nProcessId);
        // 指定のプロセス名のプロセスを取得
        Process GetProcessByName(string in_strProcessName);
        /// <summary>
        /// Takes circuit and station as Int16, unlike the int used by the Send methods, and returns
        /// a uint component ID.
        /// </summary>
        uint GetAxisCompId(Int16 nCirNo, Int16 nStationNo);
        /// <summary>
        /// Fills the list passed by ref with process IDs instead of returning a single one.
        /// </summary>
        void GetProcessIdByName(string in_strProcName, ref List<int> idList);
        int GetReqProcessId();
    }
}
