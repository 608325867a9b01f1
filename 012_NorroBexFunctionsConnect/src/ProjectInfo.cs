/*
 * Data classes for detected devices. USB detect entries and MP axis entries each carry a search
 * status and can be cloned, and ConnectDetectInfo is an XML root that groups the device types, the
 * client info and the lists of detected and open entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using System.Net.NetworkInformation;

namespace NorroBex.Functions.Connect
{
    public class ConnectUSBDetectInfo : ICloneable
    {
        public EvlavanServoDETECT_INFO USBDetectInfo;
        public UInt16 SearchStatus;

        public ConnectUSBDetectInfo()
        {
            USBDetectInfo = new EvlavanServoDETECT_INFO();

            SearchStatus = 0;
        }

        #region ICloneable メンバ

        /// <summary>
        /// Builds a new detect record and copies axis, axis_name and lNodeID. nID is not copied but
        /// set from lNodeID cast to UInt16, so an lNodeID of 70000 gives 4464. Fields that are not
        /// listed keep the new record's defaults.
        /// </summary>
        public virtual object Clone()
        {
            ConnectUSBDetectInfo clone = new ConnectUSBDetectInfo();
            clone.USBDetectInfo = new EvlavanServoDETECT_INFO();
            clone.USBDetectInfo.axis = this.USBDetectInfo.axis;
            clone.USBDetectInfo.axis_name = this.USBDetectInfo.axis_name;
            clone.USBDetectInfo.lNodeID = this.USBDetectInfo.lNodeID;
            clone.USBDetectInfo.nID = (UInt16)this.USBDetectInfo.lNodeID;
            clone.SearchStatus = this.SearchStatus;

            return clone;
        }

        #endregion
    }

    public class ConnectMPDetectInfo : ICloneable
    {
        public EvlavanServoAXIS_INFO MpAxisinfo;
        public EvlavanServoAXIS_NAME MpAxisName;
        public string StationComment;
        public UInt16 SearchStatus;

        public ConnectMPDetectInfo()
        {
            this.MpAxisinfo = new EvlavanServoAXIS_INFO();
            this.MpAxisName = new EvlavanServoAXIS_NAME();
            this.SearchStatus = 0;
        }

        #region ICloneable メンバ

        /// <summary>
        /// Assigns MpAxisinfo and MpAxisName as they are, instead of rebuilding them field by field
        /// as the USB clone does.
        /// </summary>
        public virtual object Clone()
        {
            ConnectMPDetectInfo clone = new ConnectMPDetectInfo();
            clone.MpAxisinfo = this.MpAxisinfo;
            clone.MpAxisName = this.MpAxisName;
            clone.StationComment = this.StationComment;
            clone.SearchStatus = this.SearchStatus;

            return clone;
        }

        #endregion
    }

    [XmlRoot("ConnectDetectInfo")]
    public class ConnectDetectInfo
    {
        [XmlElement("DeviceTypeNum")]
        public ComponentInfo.DeviceTypeNum devType;

        [XmlElement("CMDeviceTypeNum")]
        public ComponentInfo.CMDeviceTypeNum cmdevType;

        [XmlElement("ConnectMPClientInfo")]
        public EvlavanServoCMAP_CpcClient MPClientInfo;

        [XmlElement("ConnectUSBDetectInfo")]
        public List<ConnectUSBDetectInfo> USBDetectInfo;

        [XmlElement("ConnectMPDetectInfo")]
        public List<ConnectMPDetectInfo> MPDetectInfo;

        [XmlElement("ConnectMPOpenInfo")]
        public List<EvlavanServoMP_OPEN_INFO> MPOpenInfo;

        /// <summary>
        /// Both device types start at DEVICE_NONE, and every list and the client info start null,
        /// so code that reads them must check for null first.
        /// </summary>
        public ConnectDetectInfo()
        {
            this.devType = ComponentInfo.DeviceTypeNum.DEVICE_NONE;
            this.cmdevType = ComponentInfo.CMDeviceTypeNum.DEVICE_NONE;
            this.USBDetectInfo = null;
            this.MPDetectInfo = null;
            this.MPOpenInfo = null;
            this.MPClientInfo = null;
        }
    }
}
