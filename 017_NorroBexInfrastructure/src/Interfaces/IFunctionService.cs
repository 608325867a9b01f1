/*
 * Declares three service contracts. The first runs, locks and ends module functions by
 * SigmaFuncExecuteID for uint component ids, unlike the ushort axis index of IFunctionCompatible.
 * The second is polled before closing, and the third is consulted around connecting, disconnecting
 * and deleting a component.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Starts, locks and ends the functions (views) of the modules (implemented by FuncCallService).
    /// Results of type uint are 0 on success.
    /// </summary>
    public interface IFunctionService
    {
        /// <summary>
        /// The four overloads share the id and component list and differ only in the extra
        /// argument: none, an option string, a list of files to open, or Prism navigation
        /// parameters.
        /// </summary>
        uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList);
        uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, string option);
        uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, List<string> listOpenFile);
        uint FuncExecute(SigmaFuncExecuteID nID, List<uint> componentIDList, NavigationParameters parameters);
        uint CanFuncExecute(SigmaFuncExecuteID nID, uint nComponentID);
        uint FuncExit(SigmaFuncExecuteID nID, uint nComponentID);
        bool IsFuncEnable(SigmaFuncExecuteID nID, uint nComponentID);
        uint GetActiveFuncCount(uint nComponentID);
        uint GetActiveFuncCountIncludedSafety(uint nComponentID);
        uint FunctionLock(SigmaFuncExecuteID nID, uint nComponentID);
        uint FunctionUnlock(SigmaFuncExecuteID nID, uint nComponentID);
        void DockingRegionViewClose(string ViewTypeStr, object ViewContent);
        bool IsViewExist(SigmaFuncExecuteID nID);
        bool IsFunctionOperationStatus();
        /// <summary>
        /// Unlike the other checks, this one also takes the servo's axis info, and it returns a
        /// bool rather than a uint code.
        /// </summary>
        bool MPECanFuncExecute(EvlavanServoAXIS_INFO MPEServoInfo, uint nComponentID, SigmaFuncExecuteID nID);
        bool IsLaunchFunc(SigmaFuncExecuteID funcId, uint componentID);
    }

    /// <summary>
    /// Asked before the application or a view closes.
    /// </summary>
    public interface ICloseService
    {
        bool CanClose();
        void Close();
    }

    /// <summary>
    /// Asked around connecting, disconnecting and deleting a component.
    /// </summary>
    public interface IConnectService
    {
        bool CanConnect(uint nComponentID);
        void BeginConnect(uint nComponentID);
        void Connected(uint nComponentID);
        bool CanDisconnect(uint nComponentID);
        void BeginDisconnect(uint nComponentID);
        void Disconnected(uint nComponentID);
        /// <summary>
        /// A caller that omits bMsgVisible gets true, because the default value is compiled into
        /// each call site.
        /// </summary>
        bool CanDelete(uint nComponentID, bool bMsgVisible = true);
        void Delete(uint nComponentID);
        void Deleted(uint nComponentID);
    }
}
