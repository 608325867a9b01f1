/*
 * Declares a registry of device components that callers address only by uint access ID, together
 * with the component each ID resolves to. Components form a tree: AddComponent takes a parent ID
 * and returns the new ID, and GetComponentList and GetComponentParentID walk that tree. Most
 * service members are per-ID getters and setters that match the IComponent methods of the same
 * name. Callers such as the interprocess service walk GetAxisComponentIDList and read each axis's
 * info to find an axis by its number or index.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Registry of device components keyed by access ID (implemented by ComponentManager).
    /// </summary>
    public interface IComponentService
    {
        /// <summary>
        /// The returned value is the ID later passed to every per-component member; a servo is
        /// added under ComponentAccessId.RootID and its axes under the servo's ID.
        /// </summary>
        uint AddComponent(uint componentParentID);
        bool RemoveComponent(uint componentID);
        IComponent GetComponent(uint componentID);
        /// <summary>
        /// Lists the IDs of the children of one parent, such as the axes of a servo.
        /// </summary>
        List<uint> GetComponentList(uint componentParentID);
        /// <summary>
        /// The interprocess service uses this to go from an axis ID up to its servo before asking
        /// for the servo pack to be deleted.
        /// </summary>
        uint GetComponentParentID(uint componentID);
        /// <summary>
        /// Capacity is an Int32 count set apart from the components held, and GetComponentCapacity
        /// reads it back.
        /// </summary>
        void SetComponentCapacity(Int32 capacity);
        Int32 GetComponentCapacity();
        ComponentInfo GetComponentComponentInfo(uint componentID);
        void SetComponentComponentInfo(uint componentID, ComponentInfo infos);
        /// <summary>
        /// The DeviceType enum values PcIF and Slave are defined from this enum's DEVICE_USB and
        /// DEVICE_MP, so results can be compared with them.
        /// </summary>
        ComponentInfo.DeviceTypeNum GetComponentDeviceType(uint componentID);
        ComponentInfo.CMDeviceTypeNum GetComponentCMDeviceType(uint componentID);
        EvlavanServoMP_OPEN_INFO GetComponentMpOpenInfo(uint componentID);
        void SetComponentMpOpenInfo(uint componentID, EvlavanServoMP_OPEN_INFO infos);
        EvlavanServoAXIS_INFO GetComponentAxisInfo(uint componentID);
        void SetComponentAxisInfo(uint componentID, EvlavanServoAXIS_INFO infos);
        /// <summary>
        /// The service exposes the axis index as Int32, while IComponent.GetAxisIndex and
        /// SetAxisIndex use uint.
        /// </summary>
        Int32 GetComponentAxisIndex(uint componentID);
        void SetComponentAxisIndex(uint componentID, Int32 axisIndex);
        bool GetComponentIsOnline(uint componentID);
        void SetComponentIsOnline(uint componentID, bool isOnline);
        uint GetComponentBTONumber(uint componentID);
        void SetComponentBTONumber(uint componentID, uint btoNumber);
        uint GetComponentSpecialSpecType(uint componentID);
        void SetComponentSpecialSpecType(uint componentID, uint specType);
        string GetComponentFolderName(uint componentID);
        void SetComponentFolderName(uint componentID, string strFolderName);
        bool GetComponentIsGoonConnect(uint componentID);
        void SetComponentIsGoonConnect(uint componentID, bool isGoonConnect);
        /// <summary>
        /// Only axis components are listed; InterprocessComService searches this list by axis_no
        /// and by axis index.
        /// </summary>
        List<uint> GetAxisComponentIDList();
        bool GetComponentIsPnlCommandFlag(uint componentID);
        void SetComponentIsPnlCommandFlag(uint componentID, bool isPnlCommandFlag);
        /// <summary>
        /// Only a setter is declared here for the logical name; reading it back is not part of this
        /// interface.
        /// </summary>
        void SetComponentAxisLogicalName(uint componentID, string logicalName);
    }

    /// <summary>
    /// One device component held by IComponentService (implemented by ComponentBase).
    /// </summary>
    public interface IComponent
    {
        uint GetAxisIndex();
        void SetAxisIndex(uint axisIndex);
        ComponentInfo GetComponentInfo();
        void SetComponentInfo(ComponentInfo info);
        /// <summary>
        /// Takes both ComponentInfo objects as arguments instead of working on the component's own
        /// info.
        /// </summary>
        void CopyComponentInfo(ComponentInfo dist, ComponentInfo src);
        EvlavanServoAXIS_INFO GetAxisInfo();
        void SetAxisInfo(EvlavanServoAXIS_INFO info);
        ComponentInfo.DeviceTypeNum GetDeviceType();
        ComponentInfo.CMDeviceTypeNum GetCMDeviceType();
        EvlavanServoMP_OPEN_INFO GetMpOpenInfo();
        void SetMpOpenInfo(EvlavanServoMP_OPEN_INFO info);
        void CopyMDLConInfo(EvlavanServoMDL_CONINFO dist, EvlavanServoMDL_CONINFO src);
        void CopyMDLConInfo2(EvlavanServoMDL_CONINFOM2 dist, EvlavanServoMDL_CONINFOM2 src);
        void CopyMpOpenInfo(EvlavanServoMP_OPEN_INFO dist, EvlavanServoMP_OPEN_INFO src);
        void CopyClientInfo(EvlavanServoCMAP_CpcClient dist, EvlavanServoCMAP_CpcClient src);
        void CopyAxisInfo(EvlavanServoAXIS_INFO dist, EvlavanServoAXIS_INFO src);
        bool GetIsOnline();
        void SetIsOnline(bool isOnline);
        uint GetBTONumber();
        void SetBTONumber(uint btoNumber);
        uint GetSpecialSpecType();
        void SetSpecialSpecType(uint specType);
        string GetFolderName();
        void SetFolderName(string strFolderName);
        bool GetIsGoonConnect();
        void SetIsGoonConnect(bool isGoonConnect);
        bool GetIsPnlCommandFlag();
        void SetIsPnlCommandFlag(bool isPnlCommandFlag);
        void SetAxisLogicalName(string logicalName);
        /// <summary>
        /// The flag has a getter and a setter on IComponent only, not on the service.
        /// </summary>
        bool GetIsMPEDeletedFlag();
        void SetIsMPEDeletedFlag(bool bValue);
        /// <summary>
        /// Extra values are kept as object under a string key, and GetAdditionalInfo returns them
        /// untyped, so callers cast the result themselves.
        /// </summary>
        void SetAdditionalInfo(string sKey, object objectVal);
        object GetAdditionalInfo(string sKey);
    }

    /// <summary>
    /// Fixed component access IDs.
    /// </summary>
    public enum ComponentAccessId : uint
    {
        /// <summary>
        /// First ID handed out by AddComponent.
        /// </summary>
        FIRST_AXIS_NUMBER = 1,
        /// <summary>
        /// Last ID handed out before the IDs wrap to 0.
        /// </summary>
        FLASTAXISACCESSID = 0xFFFFFFFE,
        /// <summary>
        /// The application itself (no component); also the parent ID of a servo.
        /// </summary>
        RootID = 0xFFFFFFFF,
    }
}
