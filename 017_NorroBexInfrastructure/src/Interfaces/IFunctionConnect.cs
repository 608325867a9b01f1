/*
 * Declares the connection layer for servos. Each Search method fills caller-supplied ref arrays
 * that run in parallel, one entry per found axis or device, and returns a uint result code.
 * Connect and Disconnect then work on a registered component ID. Detected results and the last
 * connection settings are kept by Set methods and read back by the matching Get methods, and some
 * can also be read from XML. PC network work returns MAWErrorCode or MAPErrorCode, while the other
 * members return bool or uint.
 */
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Connecting to servos: search over USB, controller, PCI, PLC, Ethernet or a file, the PC
    /// network settings, and the remembered connection settings (implemented by FunctionConnect).
    /// </summary>
    public interface IFunctionConnect
    {
        /// <summary>
        /// The retry flag comes back through ref out_bRetry and is only asked for when bCheckRetry
        /// is true; the uint return carries the result.
        /// </summary>
        uint Connect(bool in_bOnline, uint in_componentID, bool bCheckRetry, ref bool out_bRetry, bool bSupportCheck, bool bAddNewConnect);
        uint Disconnect(uint in_componentID);
        uint SearchUSB(ref EvlavanServoDETECT_INFO[] aryDetectInfo, ref ushort[] aryUSBSerchStatus);
        /// <summary>
        /// The controller is reached by IP address and port, and nOptionCPU selects the CPU; slot
        /// data comes back in the ref dataout.
        /// </summary>
        uint SearchMP(string strIPAddressMP, int nPort, ref EvlavanServoAXIS_INFO[] aryAxisInfo, ref EvlavanServoAXIS_NAME[] aryAxisName, ref string[] aryStationComment, ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo, ref ushort[] aryMPSerchStatus, ref EvlavanServoMP_SLOT_DATA_OUT dataout, int nOptionCPU);
        /// <summary>
        /// Differs from SearchMP by taking a circuit number, ulCirNo, and filling an extra array of
        /// slave information.
        /// </summary>
        uint SearchPLC(string strIPAddressMP, int nPort, ref EvlavanServoAXIS_INFO[] aryAxisInfo, ref EvlavanServoAXIS_NAME[] aryAxisName, ref string[] aryStationComment, ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo, ref ushort[] aryMPSerchStatus, ref EvlavanServoMP_SLOT_DATA_OUT dataout, uint ulCirNo, ref EvlavanServoSLOT_SCAN_SLAVE_INFO[] arySlaveInfo);
        /// <summary>
        /// Addresses the controller by CPU number over PCI instead of by IP address, and fills the
        /// same arrays as SearchMP.
        /// </summary>
        uint SearchPCI(int nCPUNo, int nOptionCPU, int nPort, ref EvlavanServoAXIS_INFO[] aryAxisInfo, ref EvlavanServoAXIS_NAME[] aryAxisName, ref string[] aryStationComment, ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo, ref ushort[] aryMPSerchStatus, ref EvlavanServoMP_SLOT_DATA_OUT dataout);
        uint SearchEthernet(string strIPAddressEthernet, int nPort, ref EvlavanServoAXIS_INFO[] aryAxisInfo, ref EvlavanServoAXIS_NAME[] aryAxisName, ref string[] aryStationComment, ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo, ref ushort[] aryMPSerchStatus, ref EvlavanServoMP_SLOT_DATA_OUT dataout, int nOptionCPU);
        /// <summary>
        /// Takes a temporary folder path instead of an address; its outputs match those of the
        /// other controller searches.
        /// </summary>
        uint SearchHD(string strTempPath, ref EvlavanServoAXIS_INFO[] aryAxisInfo, ref EvlavanServoAXIS_NAME[] aryAxisName, ref string[] aryStationComment, ref EvlavanServoMP_OPEN_INFO[] aryMpOpenInfo, ref ushort[] aryMPSerchStatus, ref EvlavanServoMP_SLOT_DATA_OUT dataout);
        bool GetDeviceType(ref ComponentInfo.DeviceTypeNum out_deviceType, ref ComponentInfo.CMDeviceTypeNum out_cmdeviceType);
        /// <summary>
        /// Reads the same two device types as GetDeviceType but from XML; both report success as
        /// bool.
        /// </summary>
        bool GetDeviceTypeFromXML(ref ComponentInfo.DeviceTypeNum out_deviceType, ref ComponentInfo.CMDeviceTypeNum out_cmdeviceType);
        /// <summary>
        /// The adapter that was changed is handed back through the ref argument.
        /// </summary>
        MAWErrorCode ApplyPCSideIP(ref CMAP_NetworkAdapterInfo o_changeNetwork);
        MAWErrorCode BackupPCSideIP();
        bool SetPCNetwork(PCNetworkInfoData in_PCNetworkInfo);
        bool GetPCNetwork(ref PCNetworkInfoData out_PCNetworkInfo);
        bool GetPCNetworkBackup(ref CMAP_NetworkAdapterInfo out_PCNetworkBackupInfo);
        /// <summary>
        /// Compares present and stored axis info arrays for a device type; error texts come back in
        /// the ref string array and the verdict in ResultNum.
        /// </summary>
        ResultNum CompareServoInfo(bool in_bExistConnectInfo, ComponentInfo.DeviceTypeNum in_deviceType, EvlavanServoAXIS_INFO[] in_presentInfo, EvlavanServoAXIS_INFO[] in_comparisonInfo, ref string[] out_Error);
        bool GetEthernetDetectInfoFromXML(ref EvlavanServoMP_OPEN_INFO[] out_MPOpeninfo, ref EvlavanServoAXIS_INFO[] out_MpAxisinfo, ref EvlavanServoAXIS_NAME[] out_MpAxisName, ref string[] out_StationComment, ref ushort[] out_SearchStatus, ref EvlavanServoCMAP_CpcClient out_Client);
        /// <summary>
        /// Takes both the controller open info and the axis info together with both device type
        /// enums, so one check covers USB and controller connections.
        /// </summary>
        bool IsInUseConnection(EvlavanServoMP_OPEN_INFO in_mpOpenInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum cmType, ComponentInfo.DeviceTypeNum Type);
        /// <summary>
        /// The result list is passed by value and is filled in place, while GetNetWorkAdapterList
        /// takes its list by ref.
        /// </summary>
        MAPErrorCode FindMA(CMAP_NetworkAdapterInfo in_Adapter, List<CMAP_FindInfo> out_FindInfo);
        MAPErrorCode GetNetWorkAdapterList(ref List<CMAP_NetworkAdapterInfo> out_AdapterList);

        /// <summary>
        /// Connection settings kept for a device type (the settings of the last connection).
        /// </summary>
        ComponentInfo GetComSettingInfo(ComponentInfo.DeviceTypeNum in_deviceType, ComponentInfo.CMDeviceTypeNum in_cmDeviceType);
        /// <summary>
        /// Takes a whole ComponentInfo, whose own device types select the slot that
        /// GetComSettingInfo later reads.
        /// </summary>
        void SetComSettingInfo(ComponentInfo in_info);
        /// <summary>
        /// Result of the last controller search, kept for the next search dialog.
        /// </summary>
        bool GetMPDetectInfo(ref EvlavanServoMP_OPEN_INFO[] out_MPOpeninfo, ref EvlavanServoAXIS_INFO[] out_MpAxisinfo, ref EvlavanServoAXIS_NAME[] out_MpAxisName, ref string[] out_StationComment, ref ushort[] out_SearchStatus);
        /// <summary>
        /// The CpcClient argument defaults to null, so callers that search without a client can
        /// leave it out.
        /// </summary>
        void SetMPDetectInfo(EvlavanServoMP_OPEN_INFO[] in_MPOpeninfo, EvlavanServoAXIS_INFO[] in_MpAxisinfo, EvlavanServoAXIS_NAME[] in_MpAxisName, string[] in_StationComment, ushort[] in_SearchStatus, ComponentInfo.CMDeviceTypeNum in_cmDeviceType, EvlavanServoCMAP_CpcClient in_Client = null);
        void DeleteMPDetectInfoFromXML();
        /// <summary>
        /// USB results use EvlavanServoDETECT_INFO in place of the controller's axis, name and
        /// open-info arrays.
        /// </summary>
        bool GetUSBDetectInfo(ref EvlavanServoDETECT_INFO[] out_DetectInfo, ref ushort[] out_SearchStatus);
        void SetUSBDetectInfo(EvlavanServoDETECT_INFO[] in_DetectInfo, ushort[] in_SearchStatus);
        bool GetUSBDetectInfoFromXML(ref EvlavanServoDETECT_INFO[] out_DetectInfo, ref ushort[] out_SearchStatus);
        /// <summary>
        /// Port (circuit) number under which the controller at the address is reached.
        /// </summary>
        void SetEthernetPortInfoCheck(string in_strIPAddress, EvlavanServoCMAP_CpcClient in_Client, ref int out_nPortNo);
        /// <summary>
        /// Fills the ref open info for a controller ID (CMID) and returns a code through ref
        /// out_bpCode.
        /// </summary>
        void SetMpOpenInfoByCMID(ref EvlavanServoMP_OPEN_INFO out_MPOpenInfo, int in_nCMID, ref ushort out_bpCode, bool in_bOnline);
        uint GetConnectAxisInfo(int in_nCMID, uint in_componentID, EvlavanServoMP_OPEN_INFO in_MPOpenInfo, ref EvlavanServoAXIS_INFO out_AxisInfo);
        /// <summary>
        /// Unlike GetConnectAxisInfo, this takes only the device type and open info, with no
        /// component ID or CMID.
        /// </summary>
        uint GetPreConnectAxisInfo(ComponentInfo.CMDeviceTypeNum in_cmDeviceType, EvlavanServoMP_OPEN_INFO in_MPOpenInfo, ref EvlavanServoAXIS_INFO out_AxisInfo);
        void DisplayComminucationPlatform();
    }
}
